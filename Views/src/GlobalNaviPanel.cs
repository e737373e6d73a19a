/*
 * Holds the row of navigation buttons, and the designer wiring decides what each one does.
 * btnDataGet and btnSearch have no Click handler and carry the pageView values TopMain and
 * LocalSearch. The other buttons use pageView Nothing and the handlers here, which open a dialog,
 * a URL or a purchase dialog through ViewAPI.instance.
 */
using System;

using DataGetter;
using CommonTypes;
using Utility;
using Data;
using BasicWidget;

namespace Views
{
  /// <summary>
  /// グローバルメニュー
  /// </summary>
  public partial class GlobalNaviPanel : System.Windows.Forms.UserControl
  {
    private Views.Widget.ShowPageViewButtonFixed btnDataGet;
    private Views.Widget.ShowPageViewButtonFixed btnSearch;
    private Views.Widget.ShowPageViewButtonFixed btnAddSite;
    private Views.Widget.ShowPageViewButtonFixed btnAddGettableNum;
    private Views.Widget.ShowPageViewButtonFixed btnManual;
    private Views.Widget.ShowPageViewButtonFixed btnFaq;
    private Views.Widget.ShowPageViewButtonFixed btnInquire;

    public GlobalNaviPanel()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Shows the inquiry button only when activationValues.isTrial is true. Nothing in this class
    /// calls this method, so until a caller does, the button keeps its designer visibility.
    /// </summary>
    public void updateWidget()
    {
      this.btnInquire.Visible = DataAPI.instance.activationValues.isTrial;
    }


    private void btnInquire_Click(object sender, EventArgs e)
    {
      InquireDialog dialog = new InquireDialog();
      dialog.ShowDialog();
    }

    private void btnFaq_Click(object sender, EventArgs e)
    {
      System.Diagnostics.Process.Start(DataAPI.instance.appDefines.faqUrl);
    }

    private void btnManual_Click(object sender, EventArgs e)
    {
      System.Diagnostics.Process.Start(DataAPI.instance.appDefines.manualURL);
    }

    private void btnAddSite_Click(object sender, EventArgs e)
    {
      ViewAPI.instance.showPurchaseOptionSiteDialog(0);
    }

    private void btnAddGettableNum_Click(object sender, EventArgs e)
    {
      ViewAPI.instance.showGettableNumPurchaseDialog();
    }
  }

}
