namespace Views
{
    partial class SiteSelectPageView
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

        #region コンポーネント デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.siteInfoPanel1 = new Views.Widget.SiteInfoPanel();
            this.siteListDataGridView1 = new Views.SiteListDataGridView();
            this.SuspendLayout();
            // 
            // siteInfoPanel1
            // 
            this.siteInfoPanel1.Location = new System.Drawing.Point(5, 5);
            this.siteInfoPanel1.Name = "siteInfoPanel1";
            this.siteInfoPanel1.Size = new System.Drawing.Size(331, 150);
            this.siteInfoPanel1.TabIndex = 0;
            // 
            // siteListDataGridView1
            // 
            this.siteListDataGridView1.Location = new System.Drawing.Point(5, 165);
            this.siteListDataGridView1.Name = "siteListDataGridView1";
            this.siteListDataGridView1.Size = new System.Drawing.Size(586, 340);
            this.siteListDataGridView1.TabIndex = 1;
            this.siteListDataGridView1.siteSelected += new System.EventHandler<Views.SiteListEventArgs>(this.siteListDataGridView1_siteSelected);
            this.siteListDataGridView1.dataGetButtonClicked += new System.EventHandler<Views.SiteListEventArgs>(this.siteListDataGridView1_dataGetButtonClicked);
            // 
            // SiteSelectPageView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.siteListDataGridView1);
            this.Controls.Add(this.siteInfoPanel1);
            this.Name = "SiteSelectPageView";
            this.Size = new System.Drawing.Size(620, 610);
            this.ResumeLayout(false);
        }

        #endregion

        private Views.Widget.SiteInfoPanel siteInfoPanel1;
        private Views.SiteListDataGridView siteListDataGridView1;
    }
}
