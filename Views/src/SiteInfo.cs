using System.Windows.Forms;
using CommonTypes;
using DataGetter;
using BasicWidget;
using Data;



namespace Views
{
    /// <summary>
    /// サイトのジャンルと各項目の検索精度
    /// </summary>
    class SiteInfo
    {
        /// <summary>
        /// サイトジャンル
        /// </summary>
        public SiteGenre genre { get; set; }
        /// <summary>
        /// 電話番号の検索精度
        /// </summary>
        public SiteInfoRank tel { get; set; }
        /// <summary>
        /// FAXの検索精度
        /// </summary>
        public SiteInfoRank fax { get; set; }
        /// <summary>
        /// 住所の検索精度
        /// </summary>
        public SiteInfoRank address { get { return SiteInfoRank.excellent; } }
        /// <summary>
        /// メールアドレスの検索精度
        /// </summary>
        public SiteInfoRank email { get; set; }
        /// <summary>
        ///  URLの検索精度
        /// </summary>
        public SiteInfoRank url { get; set; }
        /// <summary>
        /// Address is not a parameter, because its rank is fixed at excellent for every site. The
        /// other ranks keep whatever is passed here.
        /// </summary>
        public SiteInfo(SiteGenre genre, SiteInfoRank tel, SiteInfoRank fax, SiteInfoRank email, SiteInfoRank url)
        {
            this.tel = tel;this.genre = genre;this.fax=fax;this.email=email;this.url=url;
        }
    }
}
