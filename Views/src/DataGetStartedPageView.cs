/*
 * Confirms that collection has started. It names the site of the previous main-area page when that
 * page is an IDataGetterPanel. In trial mode it also shows the purchase button and moves the get
 * buttons down below it.
 */
using System;
using System.Windows.Forms;

namespace Views {
  public partial class DataGetStartedPageView : MainViewBase {
    public DataGetStartedPageView() {
      InitializeComponent();
    }
    //元になった画面
    public override void preparePageView() {
      IDataGetterPanel panel = ViewAPI.instance.prevMainAreaPageView as IDataGetterPanel;
      // Any other previous page leaves the label and layout as the designer set them.
      if (panel == null) {
        return;
      }
      label1.Text = Utility.EnumUtl.getDisplayName(panel.targetSite) + "からの収集を開始しました。";
      this.btnPurchase.Visible = Data.DataAPI.instance.activationValues.isTrial;
      if (Data.DataAPI.instance.activationValues.isTrial) {
        btnGet.Top = this.btnGetItp.Top = 230;
      } else {
        btnGet.Top = this.btnGetItp.Top = 180;
      }
      // Search stays 120 below the get buttons: at 350 in trial mode and at 300 otherwise.
      btnSearch.Top = btnGet.Top + 120;
    }
    private void btnGetItp_Click(object sender, EventArgs e) {
      ViewAPI.instance.showMainView(PageView.DataGetterView, CommonTypes.SourceWebSite.Itp);
    }

    private void btnPurchase_Click(object sender, EventArgs e) {
      System.Diagnostics.Process.Start(Data.DataAPI.instance.appDefines.purchaseUrl("AppDataGetStartedPage"));
    }
  }
}
