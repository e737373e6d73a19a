namespace Views
{
	partial class DataGetterPanelForCalamel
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
			// DataGetterPanelForCalamel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "DataGetterPanelForCalamel";
			this.Size = new System.Drawing.Size(492, 513);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
