/*
 * Side view holding the account information panel, which it redraws each time the page is prepared
 * for display.
 */
namespace Views
{
	using System.Windows.Forms;

	//----------------------------------------------------------------
	// Class
	//----------------------------------------------------------------
	public partial class TopSideView : SideViewBase
	{
		public TopSideView()
		{
			InitializeComponent();
		}

		public override void preparePageView()
		{
			base.preparePageView();
			accountInfoView1.updateDisplay();
		}
	}
}
