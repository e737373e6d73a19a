using Activation;
using CommonTypes;
using Data;

namespace Views
{
    /// <summary>
    /// 収集するサイトを選ぶページ
    /// </summary>
    public partial class SiteSelectPageView : MainViewBase
    {
        public SiteSelectPageView()
        {
            InitializeComponent();
        }

        public override void preparePageView()
        {
            base.preparePageView();

            //サイト一覧を作り直す
            siteListDataGridView1.clearRows();
            foreach (SourceWebSite site in DataAPI.visibleSites)
            {
                // Nothing (リストアップ業者) has no row, as in the other loops over visibleSites.
                if (site == SourceWebSite.Nothing) { continue; }

                siteListDataGridView1.addRow(site);
            }

            //メールアドレス列は体験版とメールアドレスを取らないエディションでは非表示
            TorvotiaEdition edition = DataAPI.instance.activationValues.edition;
            siteListDataGridView1.setMailColumnVisible(edition != TorvotiaEdition.Trial && edition != TorvotiaEdition.LIGHTPLUS);

            // Selects the first row, which shows its site in the info panel.
            siteListDataGridView1.clearSelection();
        }

        /// <summary>
        /// サイトが選択された
        /// </summary>
        private void siteListDataGridView1_siteSelected(object sender, SiteListEventArgs e)
        {
            siteInfoPanel1.displaySite = e.site;
        }

        /// <summary>
        /// 収集するボタンが押された
        /// </summary>
        private void siteListDataGridView1_dataGetButtonClicked(object sender, SiteListEventArgs e)
        {
            ViewAPI.instance.showMainView(PageView.DataGetterView, e.site);
        }
    }
}
