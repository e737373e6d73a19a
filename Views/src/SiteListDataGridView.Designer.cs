namespace Views
{
    partial class SiteListDataGridView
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
            System.Windows.Forms.DataGridViewCellStyle addressCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle telCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle faxCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle emailCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle urlCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.clmSiteName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmGenre = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmTel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmFax = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmEmail = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmUrl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmDataGetButton = new System.Windows.Forms.DataGridViewButtonColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmSiteName,
            this.clmGenre,
            this.clmAddress,
            this.clmTel,
            this.clmFax,
            this.clmEmail,
            this.clmUrl,
            this.clmDataGetButton});
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.Margin = new System.Windows.Forms.Padding(0);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersWidth = 4;
            this.dataGridView1.RowTemplate.Height = 21;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(586, 340);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.SelectionChanged += new System.EventHandler(this.SiteListDataGridView_SelectionChanged);
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.SiteListDataGridView_CellContentClick);
            // 
            // clmSiteName
            // 
            this.clmSiteName.HeaderText = "サイト名";
            this.clmSiteName.Name = "clmSiteName";
            this.clmSiteName.ReadOnly = true;
            this.clmSiteName.Width = 120;
            // 
            // clmGenre
            // 
            this.clmGenre.HeaderText = "ジャンル";
            this.clmGenre.Name = "clmGenre";
            this.clmGenre.ReadOnly = true;
            this.clmGenre.Width = 110;
            // 
            // clmAddress
            // 
            addressCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.clmAddress.DefaultCellStyle = addressCellStyle;
            this.clmAddress.HeaderText = "住所";
            this.clmAddress.Name = "clmAddress";
            this.clmAddress.ReadOnly = true;
            this.clmAddress.Width = 55;
            // 
            // clmTel
            // 
            telCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.clmTel.DefaultCellStyle = telCellStyle;
            this.clmTel.HeaderText = "TEL";
            this.clmTel.Name = "clmTel";
            this.clmTel.ReadOnly = true;
            this.clmTel.Width = 55;
            // 
            // clmFax
            // 
            faxCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.clmFax.DefaultCellStyle = faxCellStyle;
            this.clmFax.HeaderText = "FAX";
            this.clmFax.Name = "clmFax";
            this.clmFax.ReadOnly = true;
            this.clmFax.Width = 55;
            // 
            // clmEmail
            // 
            emailCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.clmEmail.DefaultCellStyle = emailCellStyle;
            this.clmEmail.HeaderText = "メール";
            this.clmEmail.Name = "clmEmail";
            this.clmEmail.ReadOnly = true;
            this.clmEmail.Width = 60;
            // 
            // clmUrl
            // 
            urlCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.clmUrl.DefaultCellStyle = urlCellStyle;
            this.clmUrl.HeaderText = "URL";
            this.clmUrl.Name = "clmUrl";
            this.clmUrl.ReadOnly = true;
            this.clmUrl.Width = 55;
            // 
            // clmDataGetButton
            // 
            this.clmDataGetButton.HeaderText = "収集";
            this.clmDataGetButton.Name = "clmDataGetButton";
            this.clmDataGetButton.ReadOnly = true;
            this.clmDataGetButton.Text = "収集する";
            this.clmDataGetButton.UseColumnTextForButtonValue = true;
            this.clmDataGetButton.Width = 70;
            // 
            // SiteListDataGridView
            // 
            this.Controls.Add(this.dataGridView1);
            this.Name = "SiteListDataGridView";
            this.Size = new System.Drawing.Size(586, 340);
            this.Load += new System.EventHandler(this.SiteListDataGridView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmSiteName;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmGenre;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmTel;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmFax;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmEmail;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmUrl;
        private System.Windows.Forms.DataGridViewButtonColumn clmDataGetButton;
    }
}
