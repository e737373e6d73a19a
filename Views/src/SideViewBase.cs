/*
 * Base for side-area views: an empty 400x575 UserControl implementing IPageView. Its
 * preparePageView does nothing until a subclass such as TopSideView overrides it, and child
 * scaling is turned off so designer positions hold.
 */
namespace Views
{
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	using CommonTypes;
	using Data;

	//----------------------------------------------------------------
	// Class
	//----------------------------------------------------------------
	public class SideViewBase : UserControl, IPageView
	{
		private System.ComponentModel.IContainer components;

		public SideViewBase()
		{
			InitializeComponent();
		}

		public virtual void preparePageView()
		{
		}

		/// <summary>
		/// Side views keep the places their designers gave their controls, as MainViewBase's pages do.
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
			// SideViewBase
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "SideViewBase";
			this.Size = new System.Drawing.Size(400, 575);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
