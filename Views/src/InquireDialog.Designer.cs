namespace Views
{
	partial class InquireDialog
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

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InquireDialog));
			this.btnOK = new BasicWidget.SSButtonSizable();
			this.linkInquire = new System.Windows.Forms.LinkLabel();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.ForeColor = System.Drawing.Color.White;
			this.btnOK.Location = new System.Drawing.Point(242, 77);
			this.btnOK.m_imgDisableLeft = ((System.Drawing.Bitmap)(resources.GetObject("btnOK.m_imgDisableLeft")));
			this.btnOK.m_imgDisableMid = ((System.Drawing.Bitmap)(resources.GetObject("btnOK.m_imgDisableMid")));
			this.btnOK.m_imgDisableRight = ((System.Drawing.Bitmap)(resources.GetObject("btnOK.m_imgDisableRight")));
			this.btnOK.m_imgMouseDownLeft = ((System.Drawing.Bitmap)(resources.GetObject("btnOK.m_imgMouseDownLeft")));
			this.btnOK.m_imgMouseDownMid = ((System.Drawing.Bitmap)(resources.GetObject("btnOK.m_imgMouseDownMid")));
			this.btnOK.m_imgMouseDownRight = ((System.Drawing.Bitmap)(resources.GetObject("btnOK.m_imgMouseDownRight")));
			this.btnOK.m_imgMouseOverLeft = ((System.Drawing.Bitmap)(resources.GetObject("btnOK.m_imgMouseOverLeft")));
			this.btnOK.m_imgMouseOverMid = ((System.Drawing.Bitmap)(resources.GetObject("btnOK.m_imgMouseOverMid")));
			this.btnOK.m_imgMouseOverRight = ((System.Drawing.Bitmap)(resources.GetObject("btnOK.m_imgMouseOverRight")));
			this.btnOK.m_imgNormalLeft = ((System.Drawing.Bitmap)(resources.GetObject("btnOK.m_imgNormalLeft")));
			this.btnOK.m_imgNormalMid = ((System.Drawing.Bitmap)(resources.GetObject("btnOK.m_imgNormalMid")));
			this.btnOK.m_imgNormalRight = ((System.Drawing.Bitmap)(resources.GetObject("btnOK.m_imgNormalRight")));
			this.btnOK.MinimumSize = new System.Drawing.Size(0, 28);
			this.btnOK.mouseOveredColor = System.Drawing.Color.FromArgb(233, 233, 101);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 28);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "閉じる";
			this.btnOK.textOffsetHeight = 8;
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// linkInquire
			// 
			this.linkInquire.AutoSize = true;
			this.linkInquire.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.linkInquire.Location = new System.Drawing.Point(12, 30);
			this.linkInquire.Name = "linkInquire";
			this.linkInquire.Size = new System.Drawing.Size(305, 16);
			this.linkInquire.TabIndex = 1;
			this.linkInquire.TabStop = true;
			this.linkInquire.Text = "詳しくはこちらからお気軽にお問い合わせください";
			this.linkInquire.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkInquire_LinkClicked);
			// 
			// InquireDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(337, 131);
			this.Controls.Add(this.linkInquire);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "InquireDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Torvotia";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private BasicWidget.SSButtonSizable btnOK;
		protected System.Windows.Forms.LinkLabel linkInquire;
	}
}
