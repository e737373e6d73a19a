/*
 * Sets up the top page each time preparePageView runs. The trial flag decides whether the purchase
 * button shows and how high the buttons sit. The welcome line gets the user's name, and the
 * information page loads. Button clicks open the Itp data getter view or the purchase URL.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Data;

namespace Views
{
    public partial class TopMainView : MainViewBase
    {
        public TopMainView()
        {
            InitializeComponent();
        }

        public override void preparePageView()
        {
            base.preparePageView();

            //購入ボタンに関して
            btnPurchase.Visible = DataAPI.instance.activationValues.isTrial;
            
            //収集ボタンの場所をレイアウト変更
            if (DataAPI.instance.activationValues.isTrial)
            {
                btnGet.Top = btnGetItp.Top = 150; 
            }
            else
            {
                btnGet.Top = btnGetItp.Top = 120;
            }

            // Search sits 120 below the get buttons: 270 for trials, matching the designer,
            // otherwise 240.
            btnSearch.Top = btnGet.Top + 120;

            lblWelcome.Text = string.Format(
                "{0}様、いつもご利用頂きありがとうございます。\r\nぜひ本日もUrizo（ウリゾウ）を御社営業活動にご活用ください。",
                DataAPI.instance.activationValues.userName);           


            //情報表示をリセット
            if (webBrowserForInformation.Url == null || webBrowserForInformation.Url.ToString() != DataAPI.instance.appDefines.infomationURL)
            {
                // Navigates only when the page differs, so repeated calls don't reload it; Url is
                // null before the first navigation.
                webBrowserForInformation.Navigate(DataAPI.instance.appDefines.infomationURL);
            }
        }

        private void btnGetItp_Click(object sender, EventArgs e)
        {
            ViewAPI.instance.showMainView(PageView.DataGetterView, CommonTypes.SourceWebSite.Itp);
        }

        /// <summary>
        /// 購入ボタンがクリックされた
        /// </summary>
        private void btnPurchase_Click(object sender, EventArgs e)
        {
            #region 購入処理

            System.Diagnostics.Process.Start(DataAPI.instance.appDefines.purchaseUrl("AppTopMainView"));
            #endregion
        }
    }
}
