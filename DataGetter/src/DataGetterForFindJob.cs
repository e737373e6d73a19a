/*
 * Crawls a FindJob search result and its job detail pages into CompanyInfo records. getData
 * fetches the first list page and parseFirst reads the total hit count for progress. parseListPage
 * is then called repeatedly: it opens every detail link on the page through parseDetailInfoPage
 * and returns the next page URL, and a null ends the loop. parseDetailInfoPage fills one
 * CompanyInfo from the page title and from every th/td row via parseDetailInfoHelper, then reports
 * progress and stores the record. The counters m_allTaskNum and m_finishedNum are shared by these
 * steps and reset at the start of each getData call, and the inherited cancel flag is checked
 * before each page.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using CommonTypes;
using Data;
using Utility;
using HtmlDocument;

namespace DataGetter
{
    public class DataGetterForFindJob : DataGetterBaseForCompanyInfo
    {
        /// <summary>
        /// Created lazily by instance on first access and reused afterwards, so the counter fields
        /// below keep their values between getData calls until getData resets them.
        /// </summary>
        private static DataGetterForFindJob m_instance;

        public static DataGetterForFindJob instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new DataGetterForFindJob();
                }
                return m_instance;
            }
        }

        protected override SourceWebSite site
        {
            get
            {
                return SourceWebSite.FindJob;
            }
        }




        private DataGetterForFindJob()
        {
        }

        /// <summary>
        /// Total hits reported by the first list page, used as the progress denominator; 0 means
        /// the count could not be read.
        /// </summary>
        int m_allTaskNum;
        /// <summary>
        /// Detail pages parsed so far in the current getData call.
        /// </summary>
        int m_finishedNum;
        /// <summary>
        /// Pages are fetched as EUC-JP. ret is bound to the inherited companyData before the crawl.
        /// The loop ends when parseListPage returns null or an empty string, which happens on
        /// cancel, on a page with no detail links or on a page without a next link.
        /// </summary>
        public void getData(string url,string addr, out IList<CompanyInfo> ret)
        {
            emitProgressed(0, addr +"　会社一覧を取得中");
            ret = companyData;
            cancel = false;
            m_finishedNum = 0;
            // parseFirst overwrites this value with the hit count read from the first page.
            m_allTaskNum = 2;
            clearGotCompanyInfo();

            string html = htmlGetter.getHTML(url, "euc-jp");
            parseFirst(html);
            while (true)
            {
                url = parseListPage(html);
                if (string.IsNullOrEmpty(url))
                {
                    break;
                }
                html = htmlGetter.getHTML(url, "euc-jp");
            }
            emitProgressed(100, addr +"　終了処理中");
        }

        private void parseFirst(string html)
        {
            m_allTaskNum = 0;
            HtmlDom dom = new HtmlDom(html);
            Tag searchResult_tag = dom.searchTag("div", "id", "search_result_hitdata");
            Tag p_tag = searchResult_tag.searchTag("p", "class", "info_hitdata");

            try
            {
                // For example, "1,234件が該当しました" captures "1,234", the comma is removed and the
                // result is 1234.
                string str = HTMLParser.capture1(p_tag.innerPlainText, "([,0-9]+)件が該当しました");
                str = Regex.Replace(str, ",", "");
                m_allTaskNum = Convert.ToInt32(str);
            }
            catch (Exception)
            {
                // Any failure, such as missing count text or a non-number, leaves the count at 0,
                // which switches progress to the message without a total.
                m_allTaskNum = 0;
            }
        }


        /// <summary>
        /// Detail links are anchors whose img alt text contains "求人情報を見る". Each one is fetched and
        /// parsed before the next-page link is looked for, so one call handles a whole list page.
        /// </summary>
        private string parseListPage(string html)
        {
            if (cancel) return null;
            bool flag = false;

            string inputPageUrl = htmlGetter.pageUri.ToString();
            HtmlDom dom = new HtmlDom(html);
            foreach (Tag aTag in dom.searchTags("a"))
            {
                string alt_str = aTag.searchTag("img").tryGetAttribute("alt");
                if (Regex.IsMatch(alt_str, "求人情報を見る"))
                {
                    string detailPageUrl = aTag.tryGetAttribute("href");
                    detailPageUrl = HTMLParser.getAbsoluteURL(inputPageUrl, detailPageUrl);
                    parseDetailInfoPage(detailPageUrl);
                    flag = true;
                }
            }

            // Returning null on cancel, or when no detail link was found, stops the paging loop in
            // getData even if a next link exists.
            if (cancel) return null;
            if (!flag) return null;
            string nextPageUrl = null;
            {
                Tag navi_tag = dom.searchTag("p", "id", "itemlist_paging_navi_a");
                foreach (Tag aTag in navi_tag.searchTags("a"))
                {
                    // If several anchors contain "次のページ", the last one wins; with none the method
                    // returns null.
                    if (Regex.IsMatch(aTag.innerPlainText, "次のページ"))
                    {
                        nextPageUrl = aTag.tryGetAttribute("href");
                        nextPageUrl = HTMLParser.getAbsoluteURL(inputPageUrl, nextPageUrl);
                    }
                }
                return nextPageUrl;
            }
        }


        private void parseDetailInfoPage(string pageUrl)
        {
            if (cancel) return;

            string html = htmlGetter.getHTML(pageUrl, "euc-jp");
            HtmlDom dom = new HtmlDom(html);


            CompanyInfo info = new CompanyInfo(site);
            Tag title_tag = dom.searchTag("title");
            // The name is first taken from the title text up to the first " -", e.g. "Example Ltd
            // - jobs" gives "Example Ltd"; a later 企業名 row replaces it.
            info.name = HTMLParser.capture1(title_tag.innerPlainText, "^(.+?) -");
            foreach (Tag table_tag in dom.searchTags("table") )
            {
                foreach (Tag tr_tag in table_tag.searchTags("tr"))
                {
                    Tag th_tag = tr_tag.searchTag("th");
                    Tag td_tag = tr_tag.searchTag("td");
                    parseDetailInfoHelper(info, th_tag, td_tag);
                }

            }

            //進捗の表示
            m_finishedNum++;
            int progressed = 0;
            if (m_allTaskNum > 0)
            {
                // Integer percent, e.g. 3 of 12 finished gives 3 * 100 / 12 = 25; the else branch
                // covers a total of 0 so nothing is divided by zero.
                progressed = m_finishedNum * 100 / m_allTaskNum;
                emitProgressed(progressed, m_finishedNum + "/" + m_allTaskNum + " " + info.name + "　取得");
            }
            else
            {
                emitProgressed(progressed, info.name + "　取得中");
            }

            // uniqueId is taken from the detail URL only when no phone number was found, as site
            // name plus page key, e.g. ".../list/ab12.html" gives "FindJobab12".
            if (String.IsNullOrEmpty(info.tel))
            {
                string str= HTMLParser.capture1(pageUrl, @"http://www\.find-job\.net/list/([\w\d]+)\.html");
                if (!string.IsNullOrEmpty(str))
                {
                    info.uniqueId = site.ToString() + str;
                }
            }
            // Records without a name are dropped; the zip code is looked up from the address only
            // when no row supplied one.
            if (!string.IsNullOrEmpty(info.name))
            {
                if (String.IsNullOrEmpty(info.zipCode))
                {
                    info.zipCode = ZipCodeGetter.getZipCode(info.address);
                }
                addGetCompanyInfo(info);
            }
        }


        /// <summary>
        /// Maps one detail-table row onto info by exact header text; unknown headers are ignored
        /// and a repeated header overwrites the earlier value.
        /// </summary>
        protected void parseDetailInfoHelper(CompanyInfo info, Tag th, Tag td)
        {
            string header = th.innerPlainText;
            string value = td.innerPlainText;
            if (header == "企業名")
            {
                info.name = value;
            }
            else if (header == "ホームページ")
            {
                info.url = value;
            }
            else if (header == "設立")
            {
                info.foundationDate = value;
            }
            else if (header == "代表者")
            {
                info.presidentName = value;
            }
            else if (header == "資本金")
            {
                info.stock = value;
            }
            else if (header == "従業員数")
            {
                info.employeeNum = value;
            }
            else if (header == "売上高" || header == "年間売上")
            {
                info.sales = value;
            }
            else if (header == "本社所在地" || header == "本社")
            {
                // Removes text from each "※" to the end of its line.
                value = Regex.Replace(value, "※.+", "");
                info.address = value;
            }
            else if (header == "電話番号")
            {
                info.tel = HTMLParser.removeTagAndNewline(value);
                // A value mentioning "TEL／FAX" or "FAX同じ" also sets the fax to the same number.
                if (Regex.IsMatch(value, "TEL／FAX") || Regex.IsMatch(value, "FAX同じ"))
                {
                    info.fax = info.tel;
                }
            }
            else if (header == "事業内容")
            {
                // Each line of the business description becomes a comma-separated part of one
                // industry entry.
                value= Regex.Replace(value,"\n",", ");
                info.addIndustry(value);
            }
            else if (header == "選考プロセス")
            {
                // Each line is scanned for Mail：, TEL： and 担当： entries, and a match overwrites the
                // field. So a TEL here replaces the 電話番号 row's number if this row comes later, and
                // the last matching line wins.
                foreach (string line in Regex.Split(value, "\n"))
                {
                    string mailFootPrint = HTMLParser.capture1(line, @"Mail：([\S]+)");
                    if (!string.IsNullOrEmpty(mailFootPrint))
                    {
                        info.mail = mailFootPrint;
                    }
                    string telFootPrint = HTMLParser.capture1(line, @"TEL：([-0-9]+)");
                    if (!string.IsNullOrEmpty(telFootPrint))
                    {
                        info.tel = telFootPrint;
                    }
                    string tantouFootPrint = HTMLParser.capture1(line, @"担当：([\S]+)");
                    if (!string.IsNullOrEmpty(tantouFootPrint))
                    {
                        info.managerName = tantouFootPrint;
                    }
                }
            }
            else if (header == "担当")
            {
                info.managerName = value;
            }
        }
    }

}
