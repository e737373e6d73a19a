namespace Views
{
	partial class PurchaseDialogBase
	{
		private System.ComponentModel.IContainer components = null;

		private Views.WebBrowserForPurchase webBrowser;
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
			this.pnlBottom = new System.Windows.Forms.Panel();
			this.btnClose = new BasicWidget.SSButtonSizable();
			this.pnlBottom.SuspendLayout();
			this.SuspendLayout();
			// 
			// webBrowser
			// 
			this.webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
			this.webBrowser.Location = new System.Drawing.Point(0, 0);
			this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
			this.webBrowser.Name = "webBrowser";
			this.webBrowser.Size = new System.Drawing.Size(784, 512);
			// TabIndex 0 is left to the panel GettableNumPurchase adds above the page (pnlTop).
			this.webBrowser.TabIndex = 1;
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
			// PurchaseDialogBase
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(784, 562);
			this.Controls.Add(this.webBrowser);
			this.Controls.Add(this.pnlBottom);
			this.MinimizeBox = false;
			this.Name = "PurchaseDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.pnlBottom.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
