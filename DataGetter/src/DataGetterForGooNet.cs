/*
 * Builds company records for used-car dealers from one list page of the site. getData downloads
 * the page for the given path, and parseListPage extracts each shop row with regular expressions.
 * A row with a name gets its zip code from its address, or from the shop's own page when that
 * lookup is empty, and is then appended to m_data. The same m_data list is cleared and refilled on
 * each call, and it is what getData hands back.
 */
using System;
using System.Collections.Generic;
using CommonTypes;
using Utility;
using System.Text.RegularExpressions;
using HtmlDocument;
using Data;

namespace DataGetter
{
    /// <summary>
    /// Goo-net会社一覧取得
    /// </summary>
    public class DataGetterForGooNet : DataGetterBaseForCompanyInfo
    {
        /// <summary>
        /// 対象サイト
        /// </summary>
        protected override SourceWebSite site
        {
            get { return SourceWebSite.GooNet; }
        }
        /// <summary>
        /// 生成済みのインスタンスを返す。
        /// </summary>
        public static DataGetterForGooNet instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new DataGetterForGooNet();
                }
                return m_instance;
            }
        }
        /// <summary>
        /// ベースURL
        /// </summary>
        private const string kBaseURL = "http://www.goo-net.com/";
        private static DataGetterForGooNet m_instance;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        private DataGetterForGooNet()
        {
            // This list lives as long as the object. getData clears it rather than replacing it,
            // so a list handed out earlier is emptied by the next call.
            this.m_data = new List<CompanyInfo>();
        }
        /// <summary>
        /// HTMLGetter生成
        /// </summary>
        /// <returns>HTMLGetter</returns>
        protected override HTMLGetter createHTMLGetter()
        {
            return new HTMLGetterWithCookie();
        }
        /// <summary>
        /// データ取得
        /// </summary>
        /// <param name="url">起点とするURL</param>
        /// <param name="ret">取得結果</param>
        public void getData(string url, string addr, out List<CompanyInfo> ret)
        {
            this.emitProgressed(0, addr + "　会社一覧を取得中");
            this.m_gettingAddress = addr;
            // ret is bound before any download, so the caller gets the list with whatever was
            // added even if a later step throws.
            ret = this.m_data;
            this.cancel = false;
            this.m_finishedNum = 0;
            this.m_allTaskNum = 0;
            this.m_data.Clear();

            // url is a path relative to the site root and is joined by plain concatenation.
            url = kBaseURL + url;
            string resTxt = htmlGetter.getHTML(url, "SJIS");
            this.parseListPage(resTxt);
            this.emitProgressed(100, addr + "　終了処理中");
        }
        private void parseListPage(string html)
        {
            html = HTMLParser.triming(html, "<!--_________________________店舗一覧_______________________________________-->",
                 "<!--_________________________//店舗一覧_______________________________________-->");
            // Singleline lets a row span several lines, and the lazy .+? ends each match at the
            // first </tr>, so each match is one row.
            MatchCollection results = Regex.Matches(html, "<tr class='shoplist_d'>(.+?)</tr>", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            // The row count is the progress total, and it includes rows that are later skipped.
            this.m_allTaskNum = results.Count;
            foreach (Match x in results)
            {
                CompanyInfo info = new CompanyInfo(SourceWebSite.GooNet);
                Match nameMatch = Regex.Match(x.Groups[0].Value, "<td class='shop_name textm'>(.+?)</td>", RegexOptions.Singleline | RegexOptions.IgnoreCase);
                // The anchor is searched inside the whole name cell. Three groups (the whole
                // match, href and link text) mean the anchor was found.
                Match urlMatch = Regex.Match(nameMatch.Groups[0].Value, "<a href='(.+?)'>(.+?)</a>", RegexOptions.IgnoreCase);
                if (urlMatch.Groups.Count == 3)
                {
                    info.name = urlMatch.Groups[2].Value;
                    // The host is put in front of the href value to form the shop's URL.
                    info.url = "http://www.goo-net.com" + urlMatch.Groups[1].Value;
                }
                else if(nameMatch.Groups.Count == 2)
                {
                    // Without a link, the cell's inner text, with any markup it holds, is used as
                    // the name.
                    info.name = nameMatch.Groups[1].Value;
                }
                else
                {
                    continue;
                }
                // The address is the cell text up to its first <br>. Phone and fax take only the
                // digits and hyphens after their labels.
                info.address = HTMLParser.capture1(x.Groups[0].Value, "<td class='shop_ad texts'>(.+?)<br>", RegexOptions.IgnoreCase);
                info.tel = HTMLParser.capture1(x.Groups[0].Value, @"TEL：([0-9-]+)", RegexOptions.IgnoreCase);
                info.fax = HTMLParser.capture1(x.Groups[0].Value, @"FAX：([0-9-]+)", RegexOptions.IgnoreCase);

                //追加項目
                info.industry = "中古車販売";

                // Cancel is checked after a row is parsed but before any lookup. Rows collected so
                // far stay in m_data.
                if (this.cancel)
                {
                    return;
                }

                if (!String.IsNullOrEmpty(info.name))
                {
                    info.zipCode = ZipCodeGetter.getZipCode(info.address);

                    // A second download is made only when the address gave no zip code and the
                    // shop has a link.
                    if (String.IsNullOrEmpty(info.zipCode) && !String.IsNullOrEmpty(info.url))
                    {
                        info.zipCode = this.getZipCodeFromDetailPage(info.url);
                    }

                    
                    this.m_data.Add(info);
                }

                // Rows skipped by continue are not counted, so the percentage can stay below 100
                // until the final emitProgressed.
                this.m_finishedNum++;
                int prog = 0;
                if (this.m_allTaskNum > 0)
                {
                    prog = this.m_finishedNum * 100 / (this.m_allTaskNum);
                    this.emitProgressed(prog, this.m_finishedNum + "/" + this.m_allTaskNum + " " + info.name + "　取得");
                }
                else
                {
                    this.emitProgressed(prog, info.name + "　取得中");
                }
            }
        }

        private string getZipCodeFromDetailPage(string url)
        {
            string html = this.htmlGetter.getHTML(url, "EUC-JP");
            // The search is limited to the text that triming returns for the shop summary markers.
            html = HTMLParser.triming(html, "<div id=\"shopsummary\"", "<!-- //#shopsummary -->");

            Match res_Match;
            // Returns the match together with its 〒 mark, for example "〒123-4567".
            res_Match = Regex.Match(html, "〒[0-9-]+");
            if (res_Match.Groups.Count == 1)
            {
                return res_Match.Groups[0].Value;
            }

            return "";
        }

        private string m_gettingAddress;

        /// <summary>
        /// 取得データ
        /// </summary>
        private List<CompanyInfo> m_data;
        /// <summary>
        /// 全体のタスク数
        /// </summary>
        private int m_allTaskNum;
        /// <summary>
        /// 処理済みのタスク数
        /// </summary>
        private int m_finishedNum;
    }
}
