/*
 * Crawls a JobSense search result into CompanyInfo records. getData fetches the first UTF-8 list
 * page and parseFirst reads the hit count. parseListPage is then repeated until it returns no next
 * URL; each call opens the detail links inside search result boxes and parses them through
 * parseDetailInfoPage. Detail pages are read as Shift-JIS and pass their header/value pairs to
 * parseDetailInfoHelper. The tree node handed to getData is kept in m_node so that jobCategory can
 * report an ancestor node's text during the crawl.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Data;
using CommonTypes;
using Utility;
using HtmlDocument;

namespace DataGetter
{
    public class DataGetterForJobSense : DataGetterBaseForCompanyInfo
    {
        /// <summary>
        /// Lazily created once and reused, so m_node, the counters and m_postData persist between
        /// getData calls until the next getData resets them.
        /// </summary>
        private static DataGetterForJobSense m_instance;

        public static DataGetterForJobSense instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new DataGetterForJobSense();
                }
                return m_instance;
            }
        }

        protected override SourceWebSite site
        {
            get
            {
                return SourceWebSite.JobSense;
            }
        }




        private Dictionary<string, string> m_postData;
        /// <summary>
        /// Hit count from the first page; when above 0 it also caps how many detail pages are
        /// parsed.
        /// </summary>
        private int m_allTaskNum;
        private int m_finishedNum;
        private string m_gettingAddress;
        private TreeNode m_node;

        /// <summary>
        /// Text of the node TreeNodeUtl.getParentNode returns for m_node with depth 2, or "" when
        /// there is none; meaningful only after getData has set m_node.
        /// </summary>
        public string jobCategory
        {
            get
            {
                TreeNode parentNode = TreeNodeUtl.getParentNode(m_node, 2);
                if (parentNode == null)
                {
                    return "";
                }
                return parentNode.Text;
            }
        }

        private DataGetterForJobSense()
        {
            m_postData = new Dictionary<string, string>();
        }
        /// <summary>
        /// ret is bound to the inherited companyData before clearGotCompanyInfo and the crawl; the
        /// loop ends on a null or empty URL from parseListPage.
        /// </summary>
        public void getData(string url, string addr,TreeNode tn, out IList<CompanyInfo> ret)
        {
            emitProgressed(0, addr + "　会社一覧を取得中");
            m_node = tn;
            m_gettingAddress = addr;
            ret = companyData;
            cancel = false;
            m_finishedNum = 0;
            m_allTaskNum = 2;
            clearGotCompanyInfo();

            m_postData.Clear();
            string html = htmlGetter.getHTML(url, "utf-8");
            parseFirst(html);
            while (true)
            {
                url = parseListPage(html);
                if (string.IsNullOrEmpty(url))
                {
                    break;
                }
                html = htmlGetter.getHTML(url, "utf-8");
            }
            emitProgressed(100, addr + "　終了処理中");
        }


        /// <summary>
        /// Scans every strong tag in the pageNaviAll div, and the last one containing a
        /// "&lt;digits&gt;件" count wins, e.g. "1,234件" gives 1234. Any exception resets the count
        /// to 0.
        /// </summary>
        private void parseFirst(string html)
        {
            m_allTaskNum = 0;
            HtmlDom dom = new HtmlDom(html);
            Tag searchResult_tag = dom.searchTag("div", "class", "pageNaviAll");

            try
            {
                foreach(Tag tag in searchResult_tag.searchTags("strong") )
                {
                    if (Regex.IsMatch(tag.innerPlainText, @"[,0-9]+件"))
                    {
                        string str = HTMLParser.capture1(tag.innerPlainText, "([,0-9]+)件");
                        str = Regex.Replace(str, ",", "");
                        m_allTaskNum = Convert.ToInt32(str);
                    }
                }
            }
            catch (Exception)
            {
                m_allTaskNum = 0;
            }
        }

        /// <summary>
        /// Only divs with class searchResultBox are searched for btnShowdetail anchors. The scan
        /// stops at the div with id moreSearchTTL, so boxes after it are not crawled.
        /// </summary>
        private string parseListPage(string html)
        {
            if (cancel) return null;
            bool flag = false;

            string inputPageUrl = htmlGetter.pageUri.ToString();
            HtmlDom dom = new HtmlDom(html);
            foreach (Tag tag in dom.searchTags("div"))
            {
                if (tag.tryGetAttribute("class") == "searchResultBox")
                {
                    foreach (Tag aTag in tag.searchTags("a", "class", "btnShowdetail"))
                    {
                        // Stops opening detail pages once companyData holds as many records as the
                        // hit count; with a count of 0 there is no cap. The break leaves only the
                        // inner loop.
                        if (m_allTaskNum > 0 && companyData.Count == m_allTaskNum)
                        {
                            break;
                        }
                        
                        string detailPageUrl = aTag.tryGetAttribute("href");
                        detailPageUrl = HTMLParser.getAbsoluteURL(inputPageUrl, detailPageUrl);
                        parseDetailInfoPage(detailPageUrl);
                        flag = true;
                    }
                    continue;
                }

                if (tag.tryGetAttribute("id") == "moreSearchTTL")
                {
                    break;
                }
            }

            // Null on cancel, or when no detail link was opened, ends paging in getData.
            if (cancel) return null;
            if (!flag) return null;
            string nextPageUrl = null;
            {
                // The next link sits in either a span or an li with class next. It is followed
                // only when its text matches "次の<digits>件"; otherwise null ends paging.
                Tag span_tag = dom.searchTag("span", "class", "next");
                if (span_tag.isEmpty)
                {
                    span_tag = dom.searchTag("li", "class", "next");
                }
                Tag navi_tag = span_tag.searchTag("a");
                if (Regex.IsMatch(navi_tag.innerPlainText, "次の[0-9]+件"))
                {
                    nextPageUrl = navi_tag.tryGetAttribute("href");
                    nextPageUrl = HTMLParser.getAbsoluteURL(inputPageUrl, nextPageUrl);
                }
                return nextPageUrl;
            }
        }


        private void parseDetailInfoPage(string url)
        {
            if (cancel) return;

            string html = htmlGetter.getHTML(url, "SJIS");
            HtmlDom dom = new HtmlDom(html);
            CompanyInfo info = new CompanyInfo(site);

            // First pass: within each tr, the i-th th is paired with the i-th td by position, e.g.
            // a row with two th and two td yields two pairs; a th without a matching td is
            // skipped.
            foreach (Tag company_tr in dom.searchTags("tr"))
            {
                List<Tag> ths = company_tr.searchTagsInChildren("th");
                List<Tag> tds = company_tr.searchTagsInChildren("td");
                for (int i = 0; i < ths.Count; i++)
                {
                    if (i < tds.Count)
                    {
                        Tag th = ths[i];
                        string header = th.innerPlainText;
                        Tag td = tds[i];
                        string value = td.innerPlainText;
                        parseDetailInfoHelper(info, header, value);
                    }
                }
            }

            // Second pass: for each tr of each table, the first th and first td are paired, so a
            // header may be applied twice, with the later call overwriting.
            foreach (Tag table_tag in dom.searchTags("table"))
            {
                foreach (Tag tr_tag in table_tag.searchTags("tr"))
                {
                    string header = tr_tag.searchTagInChildren("th").innerPlainText;
                    string value = tr_tag.searchTagInChildren("td").innerPlainText;
                    parseDetailInfoHelper(info, header, value);
                }

            }

            //進捗の表示
            m_finishedNum++;
            int progressed = 0;
            if (m_allTaskNum > 0)
            {
                // For example, 3 of 12 finished gives 25; with no known total the else branch
                // avoids dividing by zero.
                progressed = m_finishedNum * 100 / m_allTaskNum;
                emitProgressed(progressed, m_finishedNum + "/" + m_allTaskNum + " " + info.name + "　取得");
            }
            else
            {
                emitProgressed(progressed, info.name + "　取得中");
            }

            // Without a 会社番号 row, the id falls back to the URL segment before "/y", without the
            // site-name prefix that the 会社番号 branch adds.
            if (String.IsNullOrEmpty(info.uniqueId))
            {
                info.uniqueId= HTMLParser.capture1(url, @"http://j-sen\.jp/([^/]+)/y");

            }
            // Records missing a name or an id are dropped; the zip code is looked up from the
            // address only when none was parsed.
            if (!string.IsNullOrEmpty(info.name) && !string.IsNullOrEmpty(info.uniqueId))
            {
                if (String.IsNullOrEmpty(info.zipCode))
                {
                    info.zipCode = ZipCodeGetter.getZipCode(info.address);
                }

                addGetCompanyInfo(info);
            }
        }

        /// <summary>
        /// Sets one field by exact header text; unmatched headers are ignored.
        /// </summary>
        protected void parseDetailInfoHelper(CompanyInfo info, string header, string value)
        {
            if (header == "店舗・企業名")
            {
                info.name = value;
            }
            else if (header == "住所")
            {
                // Removes each blank-line gap together with the line after it, then everything
                // from each "※" to the end of its line.
                value = Regex.Replace(value, @"\n\s*\n.+", "");
                value = Regex.Replace(value, "※.+", "");
                info.address = value;
            }
            else if (header == "電話番号")
            {
                info.tel = HTMLParser.removeTagAndNewline(value);
                if (Regex.IsMatch(value, "TEL／FAX") || Regex.IsMatch(value, "FAX同じ"))
                {
                    info.fax = info.tel;
                }
            }
            else if (header == "ホームページ")
            {
                // For a value containing "makelink", the URL is the text after the first ");",
                // e.g. "makelink(x);site" gives "site".
                if (Regex.IsMatch(value, "makelink"))
                {
                    info.url = HTMLParser.capture1(value, @"\);(.+)");
                }
                else
                {
                    info.url = value;
                }
            }
            else if (header == "業界")
            {
                value = Regex.Replace(value, "\n", ", ");
                info.addIndustry(value);
            }
            else if (header == "会社番号")
            {
                // Prefixed with the site name, e.g. value "123" gives "JobSense123".
                info.uniqueId = site.ToString() + value;
            }

        }
    }
}
