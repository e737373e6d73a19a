/*
 * Collects lodging records for one search result URL. getData resets the shared singleton's list
 * and counters, fetches the first page as Shift_JIS and reads the total hit count from its paging
 * block. parseListPage then fetches each entry's detail page through parseShopPage and follows the
 * next-page link recursively. The list handed back through ret is the same instance reused by
 * every call, so a later getData clears what an earlier caller holds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Utility;
using Data;
using CommonTypes;
using HtmlDocument;

namespace DataGetter {
    /// <summary>
    /// 楽天のガイドから取得するクラス
    /// </summary>
    public class DataGetterForRakutenTravel : DataGetterBaseForCompanyInfo {
        /// <summary>
        /// 楽天のベースURL
        /// </summary>
        private const string kBaseURL = "http://rds.RakutenTravel.co.jp/search/";
        /// <summary>
        /// サングルトン用
        /// </summary>
        private static DataGetterForRakutenTravel m_instance;
        /// <summary>
        /// サングルトン用
        /// </summary>
        public static DataGetterForRakutenTravel instance {
            get {
                if (null == m_instance) m_instance = new DataGetterForRakutenTravel();
                return m_instance;
            }
        }
        /// <summary>
        /// 取得したデータ
        /// </summary>
        private List<CompanyInfo> m_data;
        /// <summary>
        /// 全件数
        /// </summary>
        private int m_allTaskNum;
        /// <summary>
        /// 処理済み件数
        /// </summary>
        private int m_finishedNum;
        /// <summary>
        /// 取得中の地域
        /// </summary>
        private string m_gettingAddress;
        /// <summary>
        /// constractor
        /// </summary>
        private DataGetterForRakutenTravel() {
            m_data = new List<CompanyInfo>();
        }
        /// <summary>
        /// 楽天からデータを取得
        /// </summary>
        /// <param name="url"></param>
        /// <param name="addr"></param>
        /// <param name="ret"></param>
        public void getData(string url, string addr, out List<CompanyInfo> ret) {
            emitProgressed(0, addr + "　会社一覧を取得中");
            m_gettingAddress = addr;
            // ret is assigned before anything is fetched, so the caller keeps whatever was
            // collected even if a fetch throws partway.
            ret = m_data;
            cancel = false;
            m_finishedNum = 0;
            m_allTaskNum = 2;
            m_data.Clear();
            string html = htmlGetter.getHTML(url, "SJIS");
            parseFirst(html);
            parseListPage(html);
            emitProgressed(100, addr + "　終了処理中");
        }

        protected override SourceWebSite site {
            get { return SourceWebSite.RakutenTravel; }
        }

        /// <summary>
        /// 最初のページを取得し件数を判定
        /// </summary>
        private void parseFirst(string html) {
            // Only the paging block is searched, and the digits before 件中 become the denominator
            // for progress.
            html = HTMLParser.triming(html, @"<!--\*+?paging start\*+?-->", @"<!--\*+?paging end\*+?-->");
            string str = HTMLParser.capture1(html, "<em>([0-9]+)</em>件中", RegexOptions.IgnoreCase);
            try {
                str = Regex.Replace(str, ",", "");
                m_allTaskNum = Convert.ToInt32(str);
            } catch (Exception) {
                m_allTaskNum = 0;
            }
        }
        /// <summary>
        /// 検索結果を解析し、詳細ページを解析
        /// </summary>
        /// <param name="html"></param>
        private void parseListPage(string html) {
            HtmlDom dom = new HtmlDom(html);
            foreach (Tag div in dom.searchTags("div", "class", "listBox")) {
                Tag aTag = div.searchTag("a", "class", "hotelName");
                // Premium listings carry a different class, so the plain class is tried first and
                // the premium one second.
                if (aTag.isEmpty) aTag = div.searchTag("a", "class", "hotelName premium");
                string name = aTag.innerPlainText;
                Tag pCharacter = div.searchTag("p", "class", "hotelCharacter");
                string shopURL = aTag.tryGetAttribute("href");
                // The detail URL is switched to its _std variant, so 123.html becomes
                // 123_std.html.
                shopURL = Regex.Replace(shopURL, ".html", "_std.html");
                string comment = "";
                comment = pCharacter.innerPlainText;
                parseShopPage(shopURL, name, comment);
                // The counter advances even when parseShopPage returned early on cancel or kept no
                // record.
                m_finishedNum++;
            }
            // Cancel is only checked once all of a page's entries are done, and no further result
            // page is fetched after it.
            if (cancel) return;
            html = HTMLParser.triming(html, @"<!--\*+?paging start\*+?-->", @"<!--\*+?paging end\*+?-->");

            // Group 1 is the link of the 次のN件 anchor inside the paging block, and each next page
            // is parsed by a nested call.
            Match m = Regex.Match(html, @"<a href=""(.+?)"".*?>次の[0-9]+件</a>", RegexOptions.IgnoreCase);
            if (2 != m.Groups.Count) return;
            string nextpage = m.Groups[1].Value;
            string nexthtml = htmlGetter.getHTML(nextpage, "SJIS");
            parseListPage(nexthtml);
        }
        /// <summary>
        /// 店舗ページを解析
        /// </summary>
        /// <param name="url"></param>
        /// <param name="name"></param>
        /// <param name="comment"></param>
        private void parseShopPage(string url, string shopName, string comment) {
            if (cancel) return;
            int progressValue = 0;
            if (0 < m_allTaskNum) {
                // For example, 30 of 120 done gives 30*100/120 = 25% with the message "30/120 name
                // 取得中".
                progressValue = m_finishedNum * 100 / m_allTaskNum;
                emitProgressed(progressValue, m_finishedNum + "/" + m_allTaskNum + " " + shopName + "　取得中");
            } else {
                emitProgressed(0, shopName + "　取得中");
            }
            string html = htmlGetter.getHTML(url, "SJIS");
            string htmlInfo = HTMLParser.triming(html, "<div class=\"hotelInfo\">", "<!--/hotelInfo-->");
            CompanyInfo ret = new CompanyInfo(SourceWebSite.RakutenTravel);
            ret.name = shopName;
            ret.comment = comment;
            ret.industry = "宿泊施設";
            if (!string.IsNullOrEmpty(htmlInfo)) {
                // Each dt/dd pair in the info block is read after tags and newlines are stripped.
                // Keys other than the handled ones are ignored, and a later pair with the same key
                // overwrites an earlier one.
                MatchCollection matches = Regex.Matches(htmlInfo, @"<dt>(.+?)</dt>[^<]*?<dd>(.+?)</dd>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                foreach (Match match in matches) {
                    string key = match.Groups[1].Value;
                    string value = match.Groups[2].Value;
                    key = HTMLParser.removeTagAndNewline(key);
                    value = HTMLParser.removeTagAndNewline(value);
                    if ("住所" == key) {
                        ret.address = value;
                    } else if ("TEL" == key || "連絡先" == key) {
                        // Only the first run of a digit followed by digits or hyphens is kept, so
                        // "TEL 03-0000-0000 (代表)" yields 03-0000-0000.
                        ret.tel = HTMLParser.capture1(value, "([0-9][-0-9]+)");
                    } else if ("FAX" == key) {
                        ret.fax = HTMLParser.capture1(value, "([0-9][-0-9]+)");
                    } else if ("ホームページ" == key) {
                        ret.url = value;
                    }
                }
            }
            // Without a homepage entry, the detail page itself becomes the URL, turned back from
            // _std.html to .html.
            if (string.IsNullOrEmpty(ret.url)) {
                url = Regex.Replace(url, "_std.html", ".html");
                ret.url = url;
            }
            // Records without a phone number are dropped.
            if (!string.IsNullOrEmpty(ret.tel)) {
                m_data.Add(ret);
            }
        }
    }
}
