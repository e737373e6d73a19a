namespace GettableNumPurchase
{
	partial class PurchaseDialog
	{
		private System.ComponentModel.IContainer components = null;

		private Views.WebBrowserForPurchase webBrowser;
		private System.Windows.Forms.Panel pnlTop;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cmbNum;
		private System.Windows.Forms.Panel pnlBottom;
		private BasicWidget.SSButtonSizable btnClose;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.webBrowser = new Views.WebBrowserForPurchase();
			this.pnlTop = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.cmbNum = new System.Windows.Forms.ComboBox();
			this.pnlBottom = new System.Windows.Forms.Panel();
			this.btnClose = new BasicWidget.SSButtonSizable();
			this.pnlTop.SuspendLayout();
			this.pnlBottom.SuspendLayout();
			this.SuspendLayout();
			// 
			// webBrowser
			// 
			this.webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
			this.webBrowser.Location = new System.Drawing.Point(0, 40);
			this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
			this.webBrowser.Name = "webBrowser";
			this.webBrowser.Size = new System.Drawing.Size(784, 472);
			this.webBrowser.TabIndex = 1;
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
			// pnlBottom
			// 
			this.pnlBottom.Controls.Add(this.btnClose);
			this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBottom.Location = new System.Drawing.Point(0, 512);
			this.pnlBottom.Name = "pnlBottom";
			this.pnlBottom.Size = new System.Drawing.Size(784, 50);
			this.pnlBottom.TabIndex = 2;
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.ForeColor = System.Drawing.Color.White;
			this.btnClose.Location = new System.Drawing.Point(697, 11);
			this.btnClose.MinimumSize = new System.Drawing.Size(0, 28);
			this.btnClose.mouseOveredColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(101)))));
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 28);
			this.btnClose.TabIndex = 0;
			this.btnClose.Text = "閉じる";
			this.btnClose.textOffsetHeight = 8;
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// PurchaseDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(784, 562);
			this.Controls.Add(this.webBrowser);
			this.Controls.Add(this.pnlTop);
			this.Controls.Add(this.pnlBottom);
			this.MinimizeBox = false;
			this.Name = "PurchaseDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "取得数追加申込み";
			this.Load += new System.EventHandler(this.PurchaseDialog_Load);
			this.pnlTop.ResumeLayout(false);
			this.pnlTop.PerformLayout();
			this.pnlBottom.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
