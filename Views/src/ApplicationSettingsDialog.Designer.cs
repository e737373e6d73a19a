namespace Views
{
	partial class ApplicationSettingsDialog
	{
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.DataGridView dgvLimits;
		private System.Windows.Forms.DataGridViewTextBoxColumn clmSite;
		private System.Windows.Forms.DataGridViewTextBoxColumn clmLimit;
		private System.Windows.Forms.CheckBox chbxOptionFax;
		private System.Windows.Forms.CheckBox chbxOptionMail;
		private BasicWidget.SSButtonSizable btnOK;
		private BasicWidget.SSButtonSizable btnCancel;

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
			this.label1 = new System.Windows.Forms.Label();
			this.dgvLimits = new System.Windows.Forms.DataGridView();
			this.clmSite = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.clmLimit = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.chbxOptionFax = new System.Windows.Forms.CheckBox();
			this.chbxOptionMail = new System.Windows.Forms.CheckBox();
			this.btnOK = new BasicWidget.SSButtonSizable();
			this.btnCancel = new BasicWidget.SSButtonSizable();
			((System.ComponentModel.ISupportInitialize)(this.dgvLimits)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(137, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "サイトごとの収集上限数";
			// 
			// dgvLimits
			// 
			this.dgvLimits.AllowUserToAddRows = false;
			this.dgvLimits.AllowUserToDeleteRows = false;
			this.dgvLimits.AllowUserToResizeRows = false;
			this.dgvLimits.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvLimits.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.clmSite,
			this.clmLimit});
			this.dgvLimits.Location = new System.Drawing.Point(12, 30);
			this.dgvLimits.MultiSelect = false;
			this.dgvLimits.Name = "dgvLimits";
			this.dgvLimits.RowHeadersVisible = false;
			this.dgvLimits.RowTemplate.Height = 21;
			this.dgvLimits.Size = new System.Drawing.Size(376, 300);
			this.dgvLimits.TabIndex = 1;
			this.dgvLimits.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvLimits_DataError);
			// 
			// clmSite
			// 
			this.clmSite.HeaderText = "サイト";
			this.clmSite.Name = "clmSite";
			this.clmSite.ReadOnly = true;
			this.clmSite.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.clmSite.Width = 240;
			// 
			// clmLimit
			// 
			this.clmLimit.HeaderText = "上限数";
			this.clmLimit.Name = "clmLimit";
			this.clmLimit.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.clmLimit.ValueType = typeof(int);
			this.clmLimit.Width = 115;
			// 
			// chbxOptionFax
			// 
			this.chbxOptionFax.AutoSize = true;
			this.chbxOptionFax.Location = new System.Drawing.Point(12, 342);
			this.chbxOptionFax.Name = "chbxOptionFax";
			this.chbxOptionFax.Size = new System.Drawing.Size(221, 16);
			this.chbxOptionFax.TabIndex = 2;
			this.chbxOptionFax.Text = "FAX番号が含まれる企業情報のみ収集";
			this.chbxOptionFax.UseVisualStyleBackColor = true;
			// 
			// chbxOptionMail
			// 
			this.chbxOptionMail.AutoSize = true;
			this.chbxOptionMail.Location = new System.Drawing.Point(12, 366);
			this.chbxOptionMail.Name = "chbxOptionMail";
			this.chbxOptionMail.Size = new System.Drawing.Size(249, 16);
			this.chbxOptionMail.TabIndex = 3;
			this.chbxOptionMail.Text = "メールアドレスが含まれる企業情報のみ収集";
			this.chbxOptionMail.UseVisualStyleBackColor = true;
			// 
			// btnOK
			// 
			this.btnOK.ForeColor = System.Drawing.Color.White;
			this.btnOK.Location = new System.Drawing.Point(232, 398);
			this.btnOK.MinimumSize = new System.Drawing.Size(0, 28);
			this.btnOK.mouseOveredColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(101)))));
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 28);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "OK";
			this.btnOK.textOffsetHeight = 8;
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.ForeColor = System.Drawing.Color.White;
			this.btnCancel.Location = new System.Drawing.Point(313, 398);
			this.btnCancel.MinimumSize = new System.Drawing.Size(0, 28);
			this.btnCancel.mouseOveredColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(101)))));
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 28);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "キャンセル";
			this.btnCancel.textOffsetHeight = 8;
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// ApplicationSettingsDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(400, 438);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.chbxOptionMail);
			this.Controls.Add(this.chbxOptionFax);
			this.Controls.Add(this.dgvLimits);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ApplicationSettingsDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "アプリケーション設定";
			((System.ComponentModel.ISupportInitialize)(this.dgvLimits)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
