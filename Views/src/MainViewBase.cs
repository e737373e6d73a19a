namespace Views
{
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	using CommonTypes;

	public class MainViewBase : UserControl, IPageView
	{
		private System.ComponentModel.IContainer components;

		public MainViewBase()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Called before the page is shown. The base does nothing, so overrides need not call it.
		/// </summary>
		public virtual void preparePageView()
		{
		}

		/// <summary>
		/// Pages fill the main window's area, which is laid out in pixels and never scaled. Each
		/// InitializeComponent down a page's base classes sets AutoScaleDimensions again, and where
		/// the font measures other than 6x12 (Mono) every level scaled all controls once more, so
		/// they slid out of the page. The controls keep the places their designers gave them.
		/// </summary>
		protected override bool ScaleChildren
		{
			get { return false; }
		}

		#region Component Designer generated code

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// MainViewBase
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "MainViewBase";
			this.Size = new System.Drawing.Size(620, 610);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
