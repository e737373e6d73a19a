namespace GettableNumPurchase
{
	partial class PurchaseDialog
	{
		private System.Windows.Forms.Panel pnlTop;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cmbNum;

		#region Windows Form Designer generated code

		/// <summary>
		/// The payment page and the close button come from PurchaseDialogBase; this adds the package
		/// combo box above the page (called from its initializeDialog, inside its layout).
		/// </summary>
		private void InitializeComponent()
		{
			this.pnlTop = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.cmbNum = new System.Windows.Forms.ComboBox();
			this.pnlTop.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlTop
			// 
			this.pnlTop.Controls.Add(this.cmbNum);
			this.pnlTop.Controls.Add(this.label1);
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTop.Location = new System.Drawing.Point(0, 0);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Size = new System.Drawing.Size(784, 40);
			this.pnlTop.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 14);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(89, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "追加する取得件数";
			// 
			// cmbNum
			// 
			this.cmbNum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbNum.FormattingEnabled = true;
			this.cmbNum.Location = new System.Drawing.Point(120, 10);
			this.cmbNum.Name = "cmbNum";
			this.cmbNum.Size = new System.Drawing.Size(180, 20);
			this.cmbNum.TabIndex = 1;
			this.cmbNum.SelectedIndexChanged += new System.EventHandler(this.cmbNum_SelectedIndexChanged);
			// 
			// PurchaseDialog
			// 
			this.Controls.Add(this.pnlTop);
			this.Text = "取得数追加申込み";
			this.Load += new System.EventHandler(this.PurchaseDialog_Load);
			this.pnlTop.ResumeLayout(false);
			this.pnlTop.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
