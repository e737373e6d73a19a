/*
 * Collects company records for one genre and one prefecture from a store listing site. getData
 * widens the listing URL to 200 entries per page, adds the prefecture, and reads the total count
 * through parseFirst. parseListPage then visits each store-info link and follows the next-page
 * link recursively. parseShopInfoPage reads the company-profile table into a CompanyInfo, sets the
 * genre as its industry, and stores it through addGetCompanyInfo when both a name and an address
 * are present. Progress is shown as a share of the total, and cancel stops any further store and
 * page requests.
 */
using System;
using System.Collections.Generic;
using Data;
using Utility;
using System.Text.RegularExpressions;
using CommonTypes;
using HtmlDocument;

namespace DataGetter
{
    public class DataGetterForYahooAuction : DataGetterBaseForCompanyInfo
    {
        #region Constructor

        private DataGetterForYahooAuction()
        {
            this.m_detailPageURLs = new List<string>();
        }

        /// <summary>
        /// Creates the one shared instance on first access, so the list of URLs and the progress
        /// counters are shared by every caller.
        /// </summary>
        public static DataGetterForYahooAuction instance
        {
            get
            {
                if (DataGetterForYahooAuction.m_instance == null)
                {
                    DataGetterForYahooAuction.m_instance = new DataGetterForYahooAuction();
                }
                return DataGetterForYahooAuction.m_instance;
            }
        }

        private static DataGetterForYahooAuction m_instance;
        #endregion

        #region Properties

        protected override SourceWebSite site { get { return SourceWebSite.YahooAuction; } }

        #endregion

        #region Variables

        private List<string> m_detailPageURLs;

        #endregion

        #region Methods

        public void getData(string url, string genreName, string prefId, string prefName, out IList<CompanyInfo> ret)
        {
            emitProgressed(0, genreName + prefName + "　会社一覧を取得中");
            // A trailing part in full-width brackets is removed from the genre name, so
            // "Books（123）" becomes "Books"; the result is stored as each record's industry.
            this.m_gettingGenre = Regex.Replace(genreName, "（.+?）$", "");
            ret = this.companyData;
            cancel = false;

            m_finishedNum = 0;
            // 2 is only a starting value, because parseFirst replaces it with the page's total or
            // with 0.
            m_allTaskNum = 2;

            clearGotCompanyInfo();
            m_detailPageURLs.Clear();

            // Raising displayNum from 10 to 200 reduces the number of list pages to fetch; this
            // happens only if the URL contains displayNum=10.
            url = Regex.Replace(url, "displayNum=10", "displayNum=200");
            url += "&pref=" + prefId;

            string html = htmlGetter.getHTML(kURLBase + url, "EUC-JP");
            this.parseFirst(html);
            this.parseListPage(html);

            emitProgressed(100, genreName + "　終了処理中");
        }

        private int m_allTaskNum;
        private int m_finishedNum;
        private const string kURLBase = "http://store.auctions.yahoo.co.jp/jp/show/";
        private string m_gettingGenre;


        private void parseFirst(string html)
        {
            // The total is captured from the phrase around 合計; if the phrase is missing or not a
            // number, the catch sets 0, and progress messages then show no percentage.
            string text = HTMLParser.capture1(html, "ページ目を表示（合計：([0-9]+)件）");
            try
            {
                text = Regex.Replace(text, ",", "");
                m_allTaskNum = Convert.ToInt32(text);
            }
            catch (Exception)
            {
                m_allTaskNum = 0;
            }
        }

        /// <summary>
        /// All store-info links on a page are processed before the next page is requested; paging
        /// recurses once per page, so the call depth grows with the number of pages.
        /// </summary>
        private void parseListPage(string html)
        {
            MatchCollection mc = Regex.Matches(html, "<a href=([^>]*)>ストア情報</a>",
                RegexOptions.IgnoreCase);
            string url;
            foreach (Match m in mc)
            {
                url = m.Groups[1].Value;
                parseShopInfoPage(url);
                m_finishedNum++;
            }

            if (cancel) return;

            // The next page is found by link text matching 次の…件 and is resolved against kURLBase,
            // not against the current page.
            string nextPageURL = HTMLParser.getLinkUrl(html, "次の.+?件");
            if (string.IsNullOrEmpty(nextPageURL)) return;//もう無い
            nextPageURL = HTMLParser.getAbsoluteURL(kURLBase, nextPageURL);

            string nextHTML = htmlGetter.getHTML(nextPageURL, "EUC-JP");
            parseListPage(nextHTML);
        }

        private void parseShopInfoPage(string shopURL)
        {
            if (cancel) return;

            string html = htmlGetter.getHTML(shopURL, "EUC-JP");
            // Only the company-profile block between the marker comments is parsed.
            html = HTMLParser.triming(html, "<!--会社概要 -->", "<!--/会社概要 -->");

            HtmlDom dom = new HtmlDom(html);
            CompanyInfo tmp = new CompanyInfo(SourceWebSite.YahooAuction);
            foreach (Tag tag in dom.searchTags("tr"))
            {
                // Only rows with exactly two direct td children are read as heading/value pairs.
                Tag[] tds = tag.searchTagsInChildren("td").ToArray();
                if (tds.Length == 2)
                {
                    string header = tds[0].innerPlainText;
                    string body = tds[1].innerPlainText;

                    parseDetailInfoHelper(tmp, header, body);
                }
            }
            tmp.industry = this.m_gettingGenre;

            int num = 0;
            if (m_allTaskNum > 0)
            {
                // For example, 50 stores done out of 400 gives 12.
                num = m_finishedNum * 100 / m_allTaskNum;
                emitProgressed(num, m_finishedNum + "/" + m_allTaskNum + " " + tmp.name + "　取得中");
            }
            else
            {
                emitProgressed(num, tmp.name + "　取得中");
            }

            if (!string.IsNullOrEmpty(tmp.name) && !string.IsNullOrEmpty(tmp.address))
            {
                this.addGetCompanyInfo(tmp);
            }
        }

        private void parseDetailInfoHelper(CompanyInfo info, string header, string body)
        {
            if (header == "会社名")
            {
                info.name = body;
                return;
            }
            if (header == "代表者")
            {
                info.presidentName = body;
                return;
            }
            // The text is trimmed first; its leading run of digits and hyphens becomes the postal
            // code, and removing that text leaves the address, so "100-0001 Chiyoda" gives the zip
            // "100-0001".
            if (header == "本店住所")
            {
                HTMLParser.removeFirstEndSpaceAndNewLineCode(ref body);
                string zip = HTMLParser.capture1(body, "^([-0-9]+)");
                info.zipCode = zip;
                info.address = Regex.Replace(body, zip, "");
                return;
            }
            if (header == "電話")
            {
                info.tel = body;
                return;
            }
            if (header == "ファックス")
            {
                info.fax = body;
                return;
            }
            if (header == "メール")
            {
                info.mail = body;
                return;
            }
            if (header == "URL")
            {
                info.url = body;
                return;
            }
            if (header == "担当者")
            {
                info.managerName = body;
                return;
            }
        }
        #endregion
    }
}
