using CommonTypes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Views
{
    public partial class SiteListDataGridView : UserControl
    {
        #region イベント定義

        /// <summary>
        /// 収集するボタンが押されたときのイベント
        /// </summary>
        public event EventHandler<SiteListEventArgs> dataGetButtonClicked;

        /// <summary>
        /// サイトが選択された時のイベント
        /// </summary>
        public event EventHandler<SiteListEventArgs> siteSelected;

        #endregion

        /// <summary>
        /// サイト情報の辞書
        /// </summary>
        private Dictionary<SourceWebSite, SiteInfo> m_siteInfoDic;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SiteListDataGridView()
            : base()
        {
            InitializeComponent();

            // Double buffering on this control only. OptimizedDoubleBuffer takes effect only
            // together with UserPaint and AllPaintingInWmPaint, so all three are set in one call.
            // The docked dataGridView1 keeps its own painting settings.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            //サイト情報を作成
            m_siteInfoDic = new Dictionary<SourceWebSite, SiteInfo>
            {
                // General
                { 
                    SourceWebSite.amazon, 
                    new SiteInfo(
                        SiteGenre.general, 
                        SiteInfoRank.excellent, 
                        SiteInfoRank.good, 
                        SiteInfoRank.soso,
                        SiteInfoRank.excellent
                    ) 
                    
                },

                //中古車
                {
                    SourceWebSite.goonet, 
                    new SiteInfo(
                        SiteGenre.usedCarSale, 
                        SiteInfoRank.excellent, 
                        SiteInfoRank.excellent, 
                        SiteInfoRank.bad,
                        SiteInfoRank.excellent)
                },

                //美容室・理髪店
                { 
                    SourceWebSite.cutsPlus, 
                    new SiteInfo(
                        SiteGenre.beauty, 
                        SiteInfoRank.excellent, 
                        SiteInfoRank.bad, 
                        SiteInfoRank.bad,
                        SiteInfoRank.bad) 
                    
                },

                //レストラン
                {
                    SourceWebSite.hotpepper, 
                    new SiteInfo(
                        SiteGenre.restaurant, 
                        SiteInfoRank.excellent, 
                        SiteInfoRank.bad, 
                        SiteInfoRank.bad,
                        SiteInfoRank.excellent)
                },             

                //General
                {
                    SourceWebSite.iタウンページ, 
                    new SiteInfo(
                        SiteGenre.general, 
                        SiteInfoRank.excellent, 
                        SiteInfoRank.soso, 
                        SiteInfoRank.bad,
                        SiteInfoRank.soso) 
                    
                },

                //美容室・理髪店
                { 
                    SourceWebSite.HOTWORD, 
                    new SiteInfo(
                        SiteGenre.beauty, 
                        SiteInfoRank.excellent, 
                        SiteInfoRank.bad, 
                        SiteInfoRank.bad,
                        SiteInfoRank.bad) 
                    
                },

                //ECサイト
                { 
                    SourceWebSite.楽天, 
                    new SiteInfo(
                        SiteGenre.ecSite, 
                        SiteInfoRank.excellent, 
                        SiteInfoRank.excellent, 
                        SiteInfoRank.excellent,
                        SiteInfoRank.soso) 
                    
                },

                //不動産
                {
                    SourceWebSite.homes, 
                    new SiteInfo(
                        SiteGenre.estate, 
                        SiteInfoRank.excellent, 
                        SiteInfoRank.good,
                        SiteInfoRank.bad,
                        SiteInfoRank.good)
                },

                //各種学校
                {
                    SourceWebSite.口コミ指名ナビ, 
                    new SiteInfo(
                        SiteGenre.licenseSchool, 
                        SiteInfoRank.excellent, 
                        SiteInfoRank.good, 
                        SiteInfoRank.bad,
                        SiteInfoRank.good) 
                    
                },

                //レストラン
                {
                    SourceWebSite.食べログ, 
                    new SiteInfo(
                        SiteGenre.restaurant, 
                        SiteInfoRank.excellent, 
                        SiteInfoRank.bad, 
                        SiteInfoRank.bad,
                        SiteInfoRank.excellent) 
                    
                },

                //General
                {
                    SourceWebSite.Google検索, 
                    new SiteInfo(
                        SiteGenre.general, 
                        SiteInfoRank.excellent, 
                        SiteInfoRank.soso, 
                        SiteInfoRank.bad,
                        SiteInfoRank.bad) 
                    
                },

                //General
                {
                    SourceWebSite.Google地図, 
                    new SiteInfo(
                        SiteGenre.general, 
                        SiteInfoRank.excellent, 
                        SiteInfoRank.excellent,
                        SiteInfoRank.bad,
                        SiteInfoRank.bad)
                },

                //ECサイト
                { 
                    SourceWebSite.Yahooショッピング, 
                    new SiteInfo(
                        SiteGenre.ecSite, 
                        SiteInfoRank.excellent, 
                        SiteInfoRank.excellent,
                        SiteInfoRank.excellent,
                        SiteInfoRank.excellent) 
                    
                },                

                //ホテル・旅館
                {
                    SourceWebSite.じゃらん, 
                    new SiteInfo(
                        SiteGenre.lodging, 
                        SiteInfoRank.excellent, 
                        SiteInfoRank.excellent, 
                        SiteInfoRank.bad,
                        SiteInfoRank.excellent) 
                    
                },

                 //転職1
                 {
                    SourceWebSite.doda, 
                    new SiteInfo(
                        SiteGenre.jobInfo, 
                        SiteInfoRank.excellent, 
                        SiteInfoRank.bad, 
                        SiteInfoRank.bad,
                        SiteInfoRank.good) 
                    
                },

                 //転職2
                 {
                    SourceWebSite.エン転職, 
                    new SiteInfo(
                        SiteGenre.jobInfo, 
                        SiteInfoRank.excellent,
                        SiteInfoRank.bad, 
                        SiteInfoRank.bad,
                        SiteInfoRank.good) 
                    
                },

                 //転職3
                 {
                    SourceWebSite.Gaccom, 
                    new SiteInfo(
                        SiteGenre.jobInfo, 
                        SiteInfoRank.excellent, 
                        SiteInfoRank.bad, 
                        SiteInfoRank.bad,
                        SiteInfoRank.good) 
                    
                },

                 //転職4
                 {
                    SourceWebSite.マイナビ転職, 
                    new SiteInfo(
                        SiteGenre.jobInfo, 
                        SiteInfoRank.excellent, 
                        SiteInfoRank.soso, 
                        SiteInfoRank.bad,
                        SiteInfoRank.good) 
                    
                },

                 //転職5
                 {
                    SourceWebSite.リクナビNEXT, 
                    new SiteInfo(
                        SiteGenre.jobInfo, 
                        SiteInfoRank.excellent, 
                        SiteInfoRank.bad, 
                        SiteInfoRank.bad,
                        SiteInfoRank.good) 
                    
                },

                 //転職6
                 {
                    SourceWebSite.Re就活, 
                    new SiteInfo(
                        SiteGenre.jobInfo, 
                        SiteInfoRank.excellent, 
                        SiteInfoRank.bad, 
                        SiteInfoRank.soso,
                        SiteInfoRank.good) 
                    
                },

                 //Web連絡帳EX
                 {
                    SourceWebSite.Web連絡帳EX, 
                    new SiteInfo(
                        SiteGenre.jobInfo, 
                        SiteInfoRank.bad, 
                        SiteInfoRank.bad,
                        SiteInfoRank.bad,
                        SiteInfoRank.excellent) 
                    
                },
                
                 //キャリア就職お仕事ガイド２１
                 {
                    SourceWebSite.キャリア就職, 
                    new SiteInfo(
                        SiteGenre.jobInfo, 
                        SiteInfoRank.bad, 
                        SiteInfoRank.bad,
                        SiteInfoRank.bad,
                        SiteInfoRank.good) 
                    
                },

                 //自分の就職ストア
                 {
                    SourceWebSite.自分の就職ストア, 
                    new SiteInfo(
                        SiteGenre.jobInfo, 
                        SiteInfoRank.excellent, 
                        SiteInfoRank.bad,
                        SiteInfoRank.soso,
                        SiteInfoRank.excellent) 
                    
                },

                 //日経就職ナビ2012
                 {
                    SourceWebSite.日経ナビ, 
                    new SiteInfo(
                        SiteGenre.jobInfo, 
                        SiteInfoRank.excellent, 
                        SiteInfoRank.bad,
                        SiteInfoRank.soso,
                        SiteInfoRank.excellent) 
                    
                },

                 //文系就職プラス
                 {
                    SourceWebSite.文系ナビ, 
                    new SiteInfo(
                        SiteGenre.jobInfo, 
                        SiteInfoRank.excellent,
                        SiteInfoRank.bad,
                        SiteInfoRank.bad,
                        SiteInfoRank.excellent) 
                    
                },

                 //リクマッチ
                 {
                    SourceWebSite.リクマッチ, 
                    new SiteInfo(
                        SiteGenre.jobInfo, 
                        SiteInfoRank.soso,
                        SiteInfoRank.bad,
                        SiteInfoRank.bad,
                        SiteInfoRank.excellent) 
                    
                },

                 //アクセス就職
                 {
                    SourceWebSite.アクセス, 
                    new SiteInfo(
                        SiteGenre.jobInfo, 
                        SiteInfoRank.bad, 
                        SiteInfoRank.bad,
                        SiteInfoRank.bad,
                        SiteInfoRank.excellent) 
                    
                },

                 //We卒
                 {
                    SourceWebSite.Weウィー, 
                    new SiteInfo(
                        SiteGenre.jobInfo, 
                        SiteInfoRank.excellent,
                        SiteInfoRank.bad,
                        SiteInfoRank.bad,
                        SiteInfoRank.soso) 
                    
                },

                 //toukeigaku_set
                 {
                    SourceWebSite.toukeigaku_set, 
                    new SiteInfo(
                        SiteGenre.jobInfo, 
                        SiteInfoRank.excellent,
                        SiteInfoRank.soso,
                        SiteInfoRank.bad,
                        SiteInfoRank.soso) 
                    
                },

                 //あさがくナビ
                 {
                    SourceWebSite.あさがくナビ, 
                    new SiteInfo(
                        SiteGenre.jobInfo, 
                        SiteInfoRank.excellent,
                        SiteInfoRank.soso,
                        SiteInfoRank.bad,
                        SiteInfoRank.soso) 
                    
                },

                 //ベネッセ就活
                 {
                    SourceWebSite.ベネッセ, 
                    new SiteInfo(
                        SiteGenre.jobInfo, 
                        SiteInfoRank.excellent,
                        SiteInfoRank.soso,
                        SiteInfoRank.bad,
                        SiteInfoRank.bad) 
                    
                },

                 //理系ナビ
                 {
                    SourceWebSite.理系ナビ, 
                    new SiteInfo(
                        SiteGenre.jobInfo, 
                        SiteInfoRank.excellent,
                        SiteInfoRank.soso,
                        SiteInfoRank.bad,
                        SiteInfoRank.bad) 
                    
                }
            };
        }

        #region イベントハンドラ

        /// <summary>
        /// コントロールロード時の処理
        /// </summary>
        private void SiteListDataGridView_Load(object sender, EventArgs e)
        {
            //コントロールの幅をセルの幅に合わせる
            int width = 0;
            // Sums the designer column widths so the control exactly fits the grid. With the
            // designer values: 120+110+55+55+55+60+55+70 = 580, plus the 4 px row header = 584,
            // plus the scroll bar width (17 at the default 96 DPI) and 2 for the border gives 603.
            foreach (DataGridViewColumn col in dataGridView1.Columns)
            {
                width += col.Width;
            }
            width += dataGridView1.RowHeadersWidth;
            // The scroll bar width is reserved whether or not a scroll bar is showing, so no
            // column gets covered once the rows overflow the height.
            width += SystemInformation.VerticalScrollBarWidth;
            // One pixel of border on each side.
            width += 2;//枠

            // dataGridView1 is docked Fill, so it follows this width.
            this.Width = width;
        }

        #region SiteListDataGridView 関連のイベント
        /// <summary>
        /// グリッドのボタンセルがクリックされた場合
        /// </summary>
        private void SiteListDataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // sender is dataGridView1, the only grid wired to this handler.
            DataGridView dgv = (DataGridView)sender;
            // CellContentClick fires for content in any cell; only the button column starts
            // collection.
            if (e.ColumnIndex == clmDataGetButton.Index)
            {
                // RowIndex is -1 for the column header, which has no site behind it.
                if (this.dataGetButtonClicked != null && e.RowIndex >= 0)
                {                    
                    // The Tag cast relies on every row coming from addRow. AllowUserToAddRows is
                    // false, so there is no untagged new-row placeholder.
                    this.dataGetButtonClicked(this, new SiteListEventArgs((SourceWebSite)dgv.Rows[e.RowIndex].Tag));
                }
            }
        }

        /// <summary>
        /// グリッドの選択行が変更された場合
        /// </summary>
        private void SiteListDataGridView_SelectionChanged(object sender, EventArgs e)
        {
            // Clearing the rows or the selection raises SelectionChanged with nothing selected.
            if (dataGridView1.SelectedRows.Count == 0)
            {
                return;
            }  
      
            // MultiSelect is off, so SelectedRows[0] is the only selected row. Tag can be null if
            // the event fires during Rows.Add in addRow, before the Tag is assigned.
            if (this.siteSelected != null && dataGridView1.SelectedRows[0].Tag != null)
            {
                this.siteSelected(this, new SiteListEventArgs((SourceWebSite)dataGridView1.SelectedRows[0].Tag));
            }
        }
        #endregion

        #endregion

        #region 公開関数
        /// <summary>
        /// メールアドレス列を表示するかどうか
        /// </summary>
        public void setMailColumnVisible(bool visible)
        {
            // Applies to rows already in the grid as well as to rows added later.
            clmEmail.Visible = visible;
        }

        /// <summary>
        /// ソースのサイトを行に追加する
        /// </summary>
        public void addRow(SourceWebSite site)
        {
            // Rows.Add returns the new row's index. The row is then filled through Rows[index].
            int index = dataGridView1.Rows.Add();
            DataGridViewRow row = dataGridView1.Rows[index];
            // Throws KeyNotFoundException for a site with no entry in m_siteInfoDic. Every site
            // passed here needs an entry in the constructor table.
            SiteInfo siteInfo = m_siteInfoDic[site];

            // Both grid handlers get the SourceWebSite back through this Tag, so it must be set
            // for every row.
            row.Tag = site;
            // Cells are looked up by the designer's column Name strings. Renaming a column there
            // makes these lookups fail at run time.
            row.Cells["clmSiteName"].Value = Utility.EnumUtl.getDisplayName(site);
            // The genre and each rank are shown as their display names, not as raw enum values.
            row.Cells["clmGenre"].Value = Utility.EnumUtl.getDisplayName(siteInfo.genre);
            row.Cells["clmTel"].Value = Utility.EnumUtl.getDisplayName(siteInfo.tel);
            row.Cells["clmAddress"].Value = Utility.EnumUtl.getDisplayName(siteInfo.address);
            row.Cells["clmFax"].Value = Utility.EnumUtl.getDisplayName(siteInfo.fax);
            row.Cells["clmEmail"].Value = Utility.EnumUtl.getDisplayName(siteInfo.email);
            row.Cells["clmUrl"].Value = Utility.EnumUtl.getDisplayName(siteInfo.url); 
        }

        /// <summary>
        /// 行を削除
        /// </summary>
        public void clearRows()
        {
            // This leaves nothing selected, and the SelectionChanged handler returns early in that
            // case.
            dataGridView1.Rows.Clear();
        }

        /// <summary>
        /// 選択を解除する
        /// </summary>
        public void clearSelection()
        {
            // Ends with the first row selected rather than none. That raises siteSelected for the
            // first row's site.
            dataGridView1.ClearSelection();
            // Needs at least one row. Rows[0] throws ArgumentOutOfRangeException on an empty grid.
            dataGridView1.Rows[0].Selected = true;
        }
        #endregion
    }
}
