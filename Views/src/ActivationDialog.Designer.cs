namespace Views
{
	partial class ActivationDialog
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActivationDialog));
			this.lblPassword = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.txtUserName = new System.Windows.Forms.TextBox();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.btnActivation = new BasicWidget.SSButtonSizable();
			this.lblExplain = new System.Windows.Forms.Label();
			this.btnBack = new BasicWidget.SSButtonSizable();
			this.panelFree = new System.Windows.Forms.Panel();
			this.linkFree = new System.Windows.Forms.LinkLabel();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.panelFree.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblPassword
			// 
			this.lblPassword.AutoSize = true;
			this.lblPassword.Location = new System.Drawing.Point(12, 62);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(52, 12);
			this.lblPassword.TabIndex = 5;
			this.lblPassword.Text = "パスワード";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 37);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(69, 12);
			this.label2.TabIndex = 4;
			this.label2.Text = "メールアドレス";
			// 
			// txtUserName
			// 
			this.txtUserName.Location = new System.Drawing.Point(87, 34);
			this.txtUserName.Name = "txtUserName";
			this.txtUserName.Size = new System.Drawing.Size(209, 19);
			this.txtUserName.TabIndex = 0;
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new System.Drawing.Point(87, 59);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(209, 19);
			this.txtPassword.TabIndex = 1;
			// 
			// btnActivation
			// 
			this.btnActivation.ForeColor = System.Drawing.Color.White;
			this.btnActivation.Location = new System.Drawing.Point(87, 89);
			this.btnActivation.m_imgDisableLeft = ((System.Drawing.Bitmap)(resources.GetObject("btnActivation.m_imgDisableLeft")));
			this.btnActivation.m_imgDisableMid = ((System.Drawing.Bitmap)(resources.GetObject("btnActivation.m_imgDisableMid")));
			this.btnActivation.m_imgDisableRight = ((System.Drawing.Bitmap)(resources.GetObject("btnActivation.m_imgDisableRight")));
			this.btnActivation.m_imgMouseDownLeft = ((System.Drawing.Bitmap)(resources.GetObject("btnActivation.m_imgMouseDownLeft")));
			this.btnActivation.m_imgMouseDownMid = ((System.Drawing.Bitmap)(resources.GetObject("btnActivation.m_imgMouseDownMid")));
			this.btnActivation.m_imgMouseDownRight = ((System.Drawing.Bitmap)(resources.GetObject("btnActivation.m_imgMouseDownRight")));
			this.btnActivation.m_imgMouseOverLeft = ((System.Drawing.Bitmap)(resources.GetObject("btnActivation.m_imgMouseOverLeft")));
			this.btnActivation.m_imgMouseOverMid = ((System.Drawing.Bitmap)(resources.GetObject("btnActivation.m_imgMouseOverMid")));
			this.btnActivation.m_imgMouseOverRight = ((System.Drawing.Bitmap)(resources.GetObject("btnActivation.m_imgMouseOverRight")));
			this.btnActivation.m_imgNormalLeft = ((System.Drawing.Bitmap)(resources.GetObject("btnActivation.m_imgNormalLeft")));
			this.btnActivation.m_imgNormalMid = ((System.Drawing.Bitmap)(resources.GetObject("btnActivation.m_imgNormalMid")));
			this.btnActivation.m_imgNormalRight = ((System.Drawing.Bitmap)(resources.GetObject("btnActivation.m_imgNormalRight")));
			this.btnActivation.MinimumSize = new System.Drawing.Size(0, 28);
			this.btnActivation.mouseOveredColor = System.Drawing.Color.FromArgb(233, 233, 101);
			this.btnActivation.Name = "btnActivation";
			this.btnActivation.Size = new System.Drawing.Size(209, 28);
			this.btnActivation.TabIndex = 2;
			this.btnActivation.Text = "アクティベーション";
			this.btnActivation.textOffsetHeight = 8;
			this.btnActivation.UseVisualStyleBackColor = true;
			this.btnActivation.Click += new System.EventHandler(this.btnActivation_Click);
			// 
			// lblExplain
			// 
			this.lblExplain.AutoSize = true;
			this.lblExplain.Location = new System.Drawing.Point(11, 9);
			this.lblExplain.Name = "lblExplain";
			this.lblExplain.Size = new System.Drawing.Size(324, 12);
			this.lblExplain.TabIndex = 6;
			this.lblExplain.Text = "お申込み時に登録したメールアドレスとパスワードを入力してください。";
			// 
			// btnBack
			// 
			this.btnBack.ForeColor = System.Drawing.Color.White;
			this.btnBack.Location = new System.Drawing.Point(14, 89);
			this.btnBack.m_imgDisableLeft = ((System.Drawing.Bitmap)(resources.GetObject("btnBack.m_imgDisableLeft")));
			this.btnBack.m_imgDisableMid = ((System.Drawing.Bitmap)(resources.GetObject("btnBack.m_imgDisableMid")));
			this.btnBack.m_imgDisableRight = ((System.Drawing.Bitmap)(resources.GetObject("btnBack.m_imgDisableRight")));
			this.btnBack.m_imgMouseDownLeft = ((System.Drawing.Bitmap)(resources.GetObject("btnBack.m_imgMouseDownLeft")));
			this.btnBack.m_imgMouseDownMid = ((System.Drawing.Bitmap)(resources.GetObject("btnBack.m_imgMouseDownMid")));
			this.btnBack.m_imgMouseDownRight = ((System.Drawing.Bitmap)(resources.GetObject("btnBack.m_imgMouseDownRight")));
			this.btnBack.m_imgMouseOverLeft = ((System.Drawing.Bitmap)(resources.GetObject("btnBack.m_imgMouseOverLeft")));
			this.btnBack.m_imgMouseOverMid = ((System.Drawing.Bitmap)(resources.GetObject("btnBack.m_imgMouseOverMid")));
			this.btnBack.m_imgMouseOverRight = ((System.Drawing.Bitmap)(resources.GetObject("btnBack.m_imgMouseOverRight")));
			this.btnBack.m_imgNormalLeft = ((System.Drawing.Bitmap)(resources.GetObject("btnBack.m_imgNormalLeft")));
			this.btnBack.m_imgNormalMid = ((System.Drawing.Bitmap)(resources.GetObject("btnBack.m_imgNormalMid")));
			this.btnBack.m_imgNormalRight = ((System.Drawing.Bitmap)(resources.GetObject("btnBack.m_imgNormalRight")));
			this.btnBack.MinimumSize = new System.Drawing.Size(0, 28);
			this.btnBack.mouseOveredColor = System.Drawing.Color.FromArgb(233, 233, 101);
			this.btnBack.Name = "btnBack";
			this.btnBack.Size = new System.Drawing.Size(50, 28);
			this.btnBack.TabIndex = 3;
			this.btnBack.Text = "戻る";
			this.btnBack.textOffsetHeight = 8;
			this.btnBack.UseVisualStyleBackColor = true;
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			// 
			// panelFree
			// 
			this.panelFree.Controls.Add(this.linkFree);
			this.panelFree.Controls.Add(this.label4);
			this.panelFree.Controls.Add(this.label3);
			this.panelFree.Controls.Add(this.label1);
			this.panelFree.Location = new System.Drawing.Point(87, 114);
			this.panelFree.Name = "panelFree";
			this.panelFree.Size = new System.Drawing.Size(260, 37);
			this.panelFree.TabIndex = 7;
			// 
			// linkFree
			// 
			this.linkFree.AutoSize = true;
			this.linkFree.Location = new System.Drawing.Point(17, 4);
			this.linkFree.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.linkFree.Name = "linkFree";
			this.linkFree.Size = new System.Drawing.Size(178, 12);
			this.linkFree.TabIndex = 7;
			this.linkFree.TabStop = true;
			this.linkFree.Text = "Vector、窓の杜からDLした方はこちら";
			this.linkFree.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkFree_LinkClicked);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(193, 4);
			this.label4.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(23, 12);
			this.label4.TabIndex = 6;
			this.label4.Text = "から";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(17, 21);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(228, 12);
			this.label3.TabIndex = 6;
			this.label3.Text = "無料版の利用登録（10秒程度）をお願いします";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(1, 4);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(17, 12);
			this.label1.TabIndex = 6;
			this.label1.Text = "※";
			// 
			// ActivationDialog
			// 
			this.AcceptButton = this.btnActivation;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoSize = true;
			this.ClientSize = new System.Drawing.Size(349, 153);
			this.Controls.Add(this.panelFree);
			this.Controls.Add(this.lblExplain);
			this.Controls.Add(this.btnBack);
			this.Controls.Add(this.btnActivation);
			this.Controls.Add(this.txtPassword);
			this.Controls.Add(this.txtUserName);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.lblPassword);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ActivationDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Torvotia アクティベーション";
			this.VisibleChanged += new System.EventHandler(this.ActivationDialog_VisibleChanged);
			this.panelFree.ResumeLayout(false);
			this.panelFree.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Label lblPassword;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtUserName;
		private System.Windows.Forms.TextBox txtPassword;
		private BasicWidget.SSButtonSizable btnActivation;
		private System.Windows.Forms.Label lblExplain;
		private BasicWidget.SSButtonSizable btnBack;
		private System.Windows.Forms.Panel panelFree;
		private System.Windows.Forms.LinkLabel linkFree;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
	}
}
