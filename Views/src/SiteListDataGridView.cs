/*
 * Lists source web sites in a read-only grid, one row per addRow call, and turns row selection and
 * clicks on each row's button into siteSelected and dataGetButtonClicked events that carry the
 * row's SourceWebSite in a SiteListEventArgs. The constructor builds a fixed table from each site
 * to its genre and ranks. addRow looks the site up in that table and writes display text for each
 * field into the row's cells. Each row's Tag keeps the site value, which both handlers cast back.
 * The host empties and refills the list through clearRows and addRow, and on Load the control
 * widens itself to fit its columns.
 */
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
            // Must run before anything else here: it creates dataGridView1 and its eight columns
            // and wires SelectionChanged, CellContentClick and Load to this class's handlers, and
            // every later member reads those fields.
            InitializeComponent();

            // Turns on self-painted, double-buffered drawing for this UserControl's own surface;
            // SetStyle applies per control, so the child grid's painting is not changed by it.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            //サイト情報を作成
            m_siteInfoDic = new Dictionary<SourceWebSite, SiteInfo>
            {
                // General
                { 
                    SourceWebSite.BizFile, 
                    new SiteInfo(
                        SiteGenre.general, 
                        SiteInfoRank.excellent, 
                        SiteInfoRank.good, 
                        SiteInfoRank.excellent,
                        SiteInfoRank.excellent
                    ) 
                    
                },

                //中古車
                {
                    SourceWebSite.GooNet, 
                    new SiteInfo(
                        SiteGenre.usedCarSale, 
                        SiteInfoRank.excellent, 
                        SiteInfoRank.excellent, 
                        SiteInfoRank.bad,
                        SiteInfoRank.excellent)
                },

                //美容室・理髪店
                { 
                    SourceWebSite.HotpepperBeauty, 
                    new SiteInfo(
                        SiteGenre.beauty, 
                        SiteInfoRank.excellent, 
                        SiteInfoRank.soso, 
                        SiteInfoRank.bad,
                        SiteInfoRank.excellent) 
                    
                },

                //レストラン
                {
                    SourceWebSite.FooMoo, 
                    new SiteInfo(
                        SiteGenre.restaurant, 
                        SiteInfoRank.excellent, 
                        SiteInfoRank.bad, 
                        SiteInfoRank.bad,
                        SiteInfoRank.excellent)
                },             

                //General
                {
                    SourceWebSite.Itp, 
                    new SiteInfo(
                        SiteGenre.general, 
                        SiteInfoRank.excellent, 
                        SiteInfoRank.soso, 
                        SiteInfoRank.bad,
                        SiteInfoRank.soso) 
                    
                },

                //美容室・理髪店
                { 
                    SourceWebSite.YahooBeauty, 
                    new SiteInfo(
                        SiteGenre.beauty, 
                        SiteInfoRank.excellent, 
                        SiteInfoRank.soso, 
                        SiteInfoRank.bad,
                        SiteInfoRank.bad) 
                    
                },

                //ECサイト
                { 
                    SourceWebSite.Rakuten, 
                    new SiteInfo(
                        SiteGenre.ecSite, 
                        SiteInfoRank.excellent, 
                        SiteInfoRank.excellent, 
                        SiteInfoRank.excellent,
                        SiteInfoRank.soso) 
                    
                },

                //不動産
                {
                    SourceWebSite.AtHome, 
                    new SiteInfo(
                        SiteGenre.estate, 
                        SiteInfoRank.excellent, 
                        SiteInfoRank.good,
                        SiteInfoRank.bad,
                        SiteInfoRank.good)
                },

                //各種学校
                {
                    SourceWebSite.VeeSchool, 
                    new SiteInfo(
                        SiteGenre.licenseSchool, 
                        SiteInfoRank.excellent, 
                        SiteInfoRank.good, 
                        SiteInfoRank.bad,
                        SiteInfoRank.good) 
                    
                },

                //レストラン
                {
                    SourceWebSite.Gnavi, 
                    new SiteInfo(
                        SiteGenre.restaurant, 
                        SiteInfoRank.excellent, 
                        SiteInfoRank.excellent, 
                        SiteInfoRank.excellent,
                        SiteInfoRank.excellent) 
                    
                },

                //General
                {
                    SourceWebSite.BusinessMall, 
                    new SiteInfo(
                        SiteGenre.general, 
                        SiteInfoRank.excellent, 
                        SiteInfoRank.good, 
                        SiteInfoRank.bad,
                        SiteInfoRank.excellent) 
                    
                },

                //General
                {
                    SourceWebSite.GoogleMaps, 
                    new SiteInfo(
                        SiteGenre.general, 
                        SiteInfoRank.excellent, 
                        SiteInfoRank.excellent,
                        SiteInfoRank.bad,
                        SiteInfoRank.bad)
                },

                //ECサイト
                { 
                    SourceWebSite.YahooShopping, 
                    new SiteInfo(
                        SiteGenre.ecSite, 
                        SiteInfoRank.excellent, 
                        SiteInfoRank.excellent,
                        SiteInfoRank.excellent,
                        SiteInfoRank.excellent) 
                    
                },                

                //ECサイト
                { 
                    SourceWebSite.YahooAuction, 
                    new SiteInfo(
                        SiteGenre.ecSite, 
                        SiteInfoRank.excellent, 
                        SiteInfoRank.excellent,
                        SiteInfoRank.excellent,
                        SiteInfoRank.excellent) 
                    
                },

                //ECサイト
                { 
                    SourceWebSite.Calamel, 
                    new SiteInfo(
                        SiteGenre.ecSite, 
                        SiteInfoRank.excellent, 
                        SiteInfoRank.soso,
                        SiteInfoRank.excellent,
                        SiteInfoRank.excellent) 
                    
                },

                //ホテル・旅館
                {
                    SourceWebSite.RakutenTravel, 
                    new SiteInfo(
                        SiteGenre.lodging, 
                        SiteInfoRank.excellent, 
                        SiteInfoRank.excellent, 
                        SiteInfoRank.bad,
                        SiteInfoRank.excellent) 
                    
                },

                 //転職1
                 {
                    SourceWebSite.Doda, 
                    new SiteInfo(
                        SiteGenre.jobInfo, 
                        SiteInfoRank.excellent, 
                        SiteInfoRank.bad, 
                        SiteInfoRank.bad,
                        SiteInfoRank.good) 
                    
                },

                 //転職2
                 {
                    SourceWebSite.EnJapanEmployment, 
                    new SiteInfo(
                        SiteGenre.jobInfo, 
                        SiteInfoRank.excellent,
                        SiteInfoRank.bad, 
                        SiteInfoRank.bad,
                        SiteInfoRank.good) 
                    
                },

                 //転職3
                 {
                    SourceWebSite.Townwork, 
                    new SiteInfo(
                        SiteGenre.jobInfo, 
                        SiteInfoRank.excellent, 
                        SiteInfoRank.bad, 
                        SiteInfoRank.bad,
                        SiteInfoRank.good) 
                    
                },

                 //転職4
                 {
                    SourceWebSite.MyNaviTensyoku, 
                    new SiteInfo(
                        SiteGenre.jobInfo, 
                        SiteInfoRank.excellent, 
                        SiteInfoRank.soso, 
                        SiteInfoRank.bad,
                        SiteInfoRank.good) 
                    
                },

                 //転職5
                 {
                    SourceWebSite.RikuNaviNext, 
                    new SiteInfo(
                        SiteGenre.jobInfo, 
                        SiteInfoRank.excellent, 
                        SiteInfoRank.bad, 
                        SiteInfoRank.bad,
                        SiteInfoRank.good) 
                    
                },

                 //転職6
                 {
                    SourceWebSite.EAidem, 
                    new SiteInfo(
                        SiteGenre.jobInfo, 
                        SiteInfoRank.excellent, 
                        SiteInfoRank.soso, 
                        SiteInfoRank.soso,
                        SiteInfoRank.good) 
                    
                },

                 //求人ジャーナルネット
                 {
                    SourceWebSite.JournalNetwork, 
                    new SiteInfo(
                        SiteGenre.jobInfo, 
                        SiteInfoRank.excellent, 
                        SiteInfoRank.good,
                        SiteInfoRank.soso,
                        SiteInfoRank.excellent) 
                    
                },
                
                 //enチャレンジはたらく
                 {
                    SourceWebSite.EnJapanBaito, 
                    new SiteInfo(
                        SiteGenre.jobInfo, 
                        SiteInfoRank.excellent, 
                        SiteInfoRank.soso,
                        SiteInfoRank.good,
                        SiteInfoRank.good) 
                    
                },

                 //Find Job!
                 {
                    SourceWebSite.FindJob, 
                    new SiteInfo(
                        SiteGenre.jobInfo, 
                        SiteInfoRank.excellent, 
                        SiteInfoRank.soso,
                        SiteInfoRank.soso,
                        SiteInfoRank.excellent) 
                    
                },

                 //DOMO! NET
                 {
                    SourceWebSite.DomoNet, 
                    new SiteInfo(
                        SiteGenre.jobInfo, 
                        SiteInfoRank.excellent, 
                        SiteInfoRank.soso,
                        SiteInfoRank.soso,
                        SiteInfoRank.excellent) 
                    
                },

                 //FromA navi
                 {
                    SourceWebSite.FromANavi, 
                    new SiteInfo(
                        SiteGenre.jobInfo, 
                        SiteInfoRank.excellent,
                        SiteInfoRank.bad,
                        SiteInfoRank.bad,
                        SiteInfoRank.excellent) 
                    
                },

                 //ユメックス(ロコドコ)
                 {
                    SourceWebSite.Yumex, 
                    new SiteInfo(
                        SiteGenre.jobInfo, 
                        SiteInfoRank.excellent,
                        SiteInfoRank.soso,
                        SiteInfoRank.soso,
                        SiteInfoRank.excellent) 
                    
                },

                 //求人アルゾ
                 {
                    SourceWebSite.Alzo, 
                    new SiteInfo(
                        SiteGenre.jobInfo, 
                        SiteInfoRank.excellent, 
                        SiteInfoRank.excellent,
                        SiteInfoRank.excellent,
                        SiteInfoRank.excellent) 
                    
                },

                 //ジョブセンス
                 {
                    SourceWebSite.JobSense, 
                    new SiteInfo(
                        SiteGenre.jobInfo, 
                        SiteInfoRank.excellent,
                        SiteInfoRank.soso,
                        SiteInfoRank.bad,
                        SiteInfoRank.excellent) 
                    
                },

                 //anセレクト
                 {
                    SourceWebSite.AnSelect, 
                    new SiteInfo(
                        SiteGenre.jobInfo, 
                        SiteInfoRank.excellent,
                        SiteInfoRank.soso,
                        SiteInfoRank.bad,
                        SiteInfoRank.excellent) 
                    
                },

                 //anエリア
                 {
                    SourceWebSite.AnArea, 
                    new SiteInfo(
                        SiteGenre.jobInfo, 
                        SiteInfoRank.excellent,
                        SiteInfoRank.soso,
                        SiteInfoRank.bad,
                        SiteInfoRank.excellent) 
                    
                },

                 //anレギュラー
                 {
                    SourceWebSite.AnRegular, 
                    new SiteInfo(
                        SiteGenre.jobInfo, 
                        SiteInfoRank.excellent,
                        SiteInfoRank.soso,
                        SiteInfoRank.bad,
                        SiteInfoRank.excellent) 
                    
                },

                 //マイナビバイト
                 {
                    SourceWebSite.MyNaviBaito, 
                    new SiteInfo(
                        SiteGenre.jobInfo, 
                        SiteInfoRank.excellent,
                        SiteInfoRank.soso,
                        SiteInfoRank.bad,
                        SiteInfoRank.excellent) 
                    
                },

                 //ハローワーク
                 {
                    SourceWebSite.Hellowork, 
                    new SiteInfo(
                        SiteGenre.jobInfo, 
                        SiteInfoRank.excellent,
                        SiteInfoRank.excellent,
                        SiteInfoRank.bad,
                        SiteInfoRank.bad) 
                    
                },

                 //クリエイト
                 {
                    SourceWebSite.Create, 
                    new SiteInfo(
                        SiteGenre.jobInfo, 
                        SiteInfoRank.excellent,
                        SiteInfoRank.excellent,
                        SiteInfoRank.soso,
                        SiteInfoRank.excellent) 
                    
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
            // Sums every column in the grid, including one hidden by setMailColumnVisible, since
            // Visible is not checked; with the designer widths that is 120+110+55+55+55+60+55+70 =
            // 580.
            foreach (DataGridViewColumn col in dataGridView1.Columns)
            {
                width += col.Width;
            }
            // Adds the 4-pixel row header, giving 584 with the designer values.
            width += dataGridView1.RowHeadersWidth;
            // Room for a vertical scroll bar is always reserved, whether or not enough rows are
            // added to show one; the width comes from the system setting, so at 17 pixels the
            // running total becomes 601.
            width += SystemInformation.VerticalScrollBarWidth;
            width += 2;//枠

            // Only the width is set; the height stays as the designer or the parent gives it. With
            // a 17-pixel scroll bar and the 2-pixel border the result is 603. Because this runs
            // once on Load, later changes to column width or visibility do not resize the control.
            this.Width = width;
        }

        #region SiteListDataGridView 関連のイベント
        /// <summary>
        /// グリッドのボタンセルがクリックされた場合
        /// </summary>
        private void SiteListDataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // The handler is wired only to dataGridView1, so sender is that grid; the cast would
            // throw if it were attached to a control of another type.
            DataGridView dgv = (DataGridView)sender;
            // Compares against the button column's current index rather than a fixed number, so
            // the check still holds if columns are reordered or added; clicks in the text columns
            // are ignored.
            if (e.ColumnIndex == clmDataGetButton.Index)
            {
                // A click on the column header reports RowIndex -1 and has no row to read, so it
                // is skipped; with no subscriber nothing is raised.
                if (this.dataGetButtonClicked != null && e.RowIndex >= 0)
                {                    
                    // Unboxes the row's Tag, which addRow sets to the site, so every row added
                    // through addRow yields its SourceWebSite here.
                    this.dataGetButtonClicked(this, new SiteListEventArgs((SourceWebSite)dgv.Rows[e.RowIndex].Tag));
                }
            }
        }

        /// <summary>
        /// グリッドの選択行が変更された場合
        /// </summary>
        private void SiteListDataGridView_SelectionChanged(object sender, EventArgs e)
        {
            // Clearing the grid or its selection can raise SelectionChanged with nothing selected;
            // there is then no row to report, so no event is raised.
            if (dataGridView1.SelectedRows.Count == 0)
            {
                return;
            }  
      
            // MultiSelect is off, so at most one row is selected and index 0 is that row. A row
            // whose Tag is still null, such as one just created by Rows.Add in addRow before its
            // Tag is set, is skipped rather than cast.
            if (this.siteSelected != null && dataGridView1.SelectedRows[0].Tag != null)
            {
                // Raised on each change of selected row, including the one made when
                // clearSelection selects the first row.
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
            // Only hides or shows the column; the cell values written by addRow stay, and the
            // width set on Load is not recomputed.
            clmEmail.Visible = visible;
        }

        /// <summary>
        /// ソースのサイトを行に追加する
        /// </summary>
        public void addRow(SourceWebSite site)
        {
            // Rows.Add with no arguments appends an empty row built from the row template and
            // returns its index, which is read back to reach the row object.
            int index = dataGridView1.Rows.Add();
            DataGridViewRow row = dataGridView1.Rows[index];
            // The site must be a key of the table built in the constructor; the dictionary indexer
            // throws KeyNotFoundException for any other value. Calling this twice with the same
            // site adds two rows with the same Tag.
            SiteInfo siteInfo = m_siteInfoDic[site];

            // Tag is the link back to the site for both event handlers, so it must be set on every
            // row they may read.
            row.Tag = site;
            // Cells are addressed by column Name, so these strings must match the Name values set
            // in the designer; the site name and genre cells show the display names of the enum
            // values.
            row.Cells["clmSiteName"].Value = Utility.EnumUtl.getDisplayName(site);
            row.Cells["clmGenre"].Value = Utility.EnumUtl.getDisplayName(siteInfo.genre);
            // The contact and URL columns show display text for the rank SiteInfo holds for each
            // field; the cells are written in a different order than the columns appear, which
            // does not matter because each lookup is by name.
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
            // Removes every row; the grid may raise SelectionChanged on the way, which the
            // empty-selection check in the handler ignores.
            dataGridView1.Rows.Clear();
        }

        /// <summary>
        /// 選択を解除する
        /// </summary>
        public void clearSelection()
        {
            // Deselects every row and then selects the first one, so the method leaves row 0
            // selected rather than nothing; at least one row must exist, since Rows[0] is indexed
            // directly.
            dataGridView1.ClearSelection();
            // Because ClearSelection just emptied the selection, this raises SelectionChanged
            // again, and siteSelected fires for the first row's site.
            dataGridView1.Rows[0].Selected = true;
        }
        #endregion
    }
}
