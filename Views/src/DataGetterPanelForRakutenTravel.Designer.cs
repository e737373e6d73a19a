namespace Views
{
    partial class DataGetterPanelForRakutenTravel
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // tree1
            // 
            this.tree1.checkSubNodeAfterCheck = true;
            this.tree1.LineColor = System.Drawing.Color.Black;
            // 
            // DataGetterPanelForRakutenTravel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DataGetterPanelForRakutenTravel";
            this.Size = new System.Drawing.Size(492, 513);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
