namespace Views
{
	partial class AccountInfoView
	{
		/// <summary> 
		/// 必要なデザイナー変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.Label lblUserName;
		private System.Windows.Forms.Label lblCourse;
		private System.Windows.Forms.Label lblRemainNum;
		private System.Windows.Forms.PictureBox picPlan;

		/// <summary> 
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region コンポーネント デザイナーで生成されたコード

		/// <summary> 
		/// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディターで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.lblUserName = new System.Windows.Forms.Label();
			this.lblCourse = new System.Windows.Forms.Label();
			this.lblRemainNum = new System.Windows.Forms.Label();
			this.picPlan = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.picPlan)).BeginInit();
			this.SuspendLayout();
			// 
			// lblUserName
			// 
			this.lblUserName.AutoEllipsis = true;
			this.lblUserName.BackColor = System.Drawing.Color.Transparent;
			this.lblUserName.Location = new System.Drawing.Point(12, 40);
			this.lblUserName.Name = "lblUserName";
			this.lblUserName.Size = new System.Drawing.Size(346, 20);
			this.lblUserName.TabIndex = 0;
			// 
			// lblCourse
			// 
			this.lblCourse.AutoEllipsis = true;
			this.lblCourse.BackColor = System.Drawing.Color.Transparent;
			this.lblCourse.Location = new System.Drawing.Point(12, 70);
			this.lblCourse.Name = "lblCourse";
			this.lblCourse.Size = new System.Drawing.Size(226, 20);
			this.lblCourse.TabIndex = 1;
			// 
			// lblRemainNum
			// 
			this.lblRemainNum.AutoEllipsis = true;
			this.lblRemainNum.BackColor = System.Drawing.Color.Transparent;
			this.lblRemainNum.Location = new System.Drawing.Point(12, 100);
			this.lblRemainNum.Name = "lblRemainNum";
			this.lblRemainNum.Size = new System.Drawing.Size(346, 20);
			this.lblRemainNum.TabIndex = 2;
			// 
			// picPlan
			// 
			this.picPlan.BackColor = System.Drawing.Color.Transparent;
			this.picPlan.Location = new System.Drawing.Point(248, 64);
			this.picPlan.Name = "picPlan";
			this.picPlan.Size = new System.Drawing.Size(110, 32);
			this.picPlan.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.picPlan.TabIndex = 3;
			this.picPlan.TabStop = false;
			// 
			// AccountInfoView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.Controls.Add(this.picPlan);
			this.Controls.Add(this.lblRemainNum);
			this.Controls.Add(this.lblCourse);
			this.Controls.Add(this.lblUserName);
			this.Name = "AccountInfoView";
			this.Size = new System.Drawing.Size(370, 155);
			((System.ComponentModel.ISupportInitialize)(this.picPlan)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
