namespace Views
{
    partial class DataGetterPanelBaseIndustry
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
            // blockPanelByCource1
            // 
            this.blockPanelByCource1.labelText = "この機能はpremium以上のご購入でご利用いただけます";
            // 
            // DataGetterPanelBaseIndustry
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DataGetterPanelBaseIndustry";
            this.tree1description = "業種";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
