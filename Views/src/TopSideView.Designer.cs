namespace Views
{
	partial class TopSideView
	{
		/// <summary> 
		/// 必要なデザイナー変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private AccountInfoView accountInfoView1;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TopSideView));
			this.accountInfoView1 = new Views.AccountInfoView();
			this.SuspendLayout();
			// 
			// accountInfoView1
			// 
			this.accountInfoView1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.accountInfoView1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("accountInfoView1.BackgroundImage")));
			this.accountInfoView1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.accountInfoView1.Font = new System.Drawing.Font("MS UI Gothic", 11F);
			this.accountInfoView1.Location = new System.Drawing.Point(0, 20);
			this.accountInfoView1.Margin = new System.Windows.Forms.Padding(4);
			this.accountInfoView1.Name = "accountInfoView1";
			this.accountInfoView1.Size = new System.Drawing.Size(370, 155);
			this.accountInfoView1.TabIndex = 0;
			// 
			// TopSideView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.accountInfoView1);
			this.Name = "TopSideView";
			this.Size = new System.Drawing.Size(400, 182);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
