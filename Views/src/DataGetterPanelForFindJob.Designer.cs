namespace Views
{
	partial class DataGetterPanelForFindJob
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

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// DataGetterPanelForFindJob
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.blockPanelGettingTree1);
			this.Controls.Add(this.blockPanelByCource1);
			this.Name = "DataGetterPanelForFindJob";
			this.Size = new System.Drawing.Size(492, 513);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
