/*
 * Collects company records from a paged listing. The first page gives the total count, each list
 * page's detail links are followed one by one, and paging continues through the next-page link.
 * Each detail page's table rows are mapped by header text onto a CompanyInfo, which is kept only
 * if it has a name. getData drives the loop and first resets the shared state (cancel flag,
 * counters, collected records). The detail parse updates m_finishedNum for progress and adds
 * records, while the list parse returns the next URL, or null to stop.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using Utility;
using HtmlDocument;

using Data;

namespace DataGetter
{
    public class DataGetterForJournalNetwork : DataGetterBaseForCompanyInfo
    {
        private static DataGetterForJournalNetwork m_instance;

        private int m_allTaskNum;
        private int m_finishedNum;

        protected override CommonTypes.SourceWebSite site
        {
            get { return CommonTypes.SourceWebSite.JournalNetwork; }
        }

        public static DataGetterForJournalNetwork instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new DataGetterForJournalNetwork();
                }
                return m_instance;
            }
        }
        
        private DataGetterForJournalNetwork() {
        }

        public void getData(string url, string addr, out IList<CompanyInfo> ret)
        {
            emitProgressed(0, addr+"　会社一覧を取得中");

            //Get Data.
            ret = companyData;
            cancel = false;
            m_finishedNum = 0;

            // parseFirst replaces this start value before any detail page is counted.
            m_allTaskNum = 2; //初期値
            clearGotCompanyInfo();

            string html = htmlGetter.getHTML(url, "EUC-JP");

            parseFirst(html);

            // Ends when parseListPage returns null: on cancel, when a page has no detail links, or
            // when it has no next link.
            while (true)
            {
                url = parseListPage(html);
                if (String.IsNullOrEmpty(url)) break;
                html = htmlGetter.getHTML(url, "EUC-JP");
            }

            emitProgressed(100, addr + "　終了処理中");
        }

        private void parseFirst(string html)
        {
            m_allTaskNum = 0;

            HtmlDom dom = new HtmlDom(html);
            Tag tag = dom.searchTag("li", "id", "counter").searchTag("span");
            try
            {
                // Example: counter text 1,234件 captures 1,234, which becomes 1234 once the commas
                // are removed and sets the total. Any exception leaves 0, which switches detail
                // progress to the message without a count.
                string num_text = HTMLParser.capture1(tag.innerPlainText, "([,0-9]+)");
                num_text = Regex.Replace(num_text, ",", "");
                m_allTaskNum = Convert.ToInt32(num_text);
            }
            catch (Exception) {
                m_allTaskNum = 0;
            }
        }

        private string parseListPage(string html)
        {
            if (cancel) return null;
            bool foundNext = false;

            // Taken once before any detail page is fetched, so every link on this list page
            // resolves against the same base.
            string baseUrl = htmlGetter.pageUri.ToString();

            HtmlDom dom = new HtmlDom(html);
            foreach (Tag tag in dom.searchTags("a"))
            {
                if (tag.innerPlainText == "詳細を見る")
                {
                    string url = tag.tryGetAttribute("href");
                    url = HTMLParser.getAbsoluteURL(baseUrl, url);
                    parseDetailInfoPage(url);
                    foundNext = true;
                    
                }
            }

            if (cancel) return null;
            // A page without detail links ends paging even if it has a next link.
            if (!foundNext) return null;
            
            foreach (Tag tag in dom.searchTags("a"))
            {
                // Text like 次の20件 marks the next page; the first such link wins.
                if (Regex.IsMatch(tag.innerPlainText, "次の[0-9]+件"))
                {
                    string url = tag.tryGetAttribute("href");
                    url = HTMLParser.getAbsoluteURL(baseUrl, url);
                    
                    return url;
                }
            }

            return null;
        }

        private void parseDetailInfoPage(string pageUrl)
        {
            if (cancel) return;

            string html = htmlGetter.getHTML(pageUrl, "EUC-JP");
            HtmlDom dom = new HtmlDom(html);

            CompanyInfo info = new CompanyInfo(site);

            foreach (Tag row in dom.searchTags("tr"))
            {
                string header_txt = row.searchTag("th").innerPlainText;
                string value_txt = row.searchTag("td").innerPlainText;
                parseDetailInfoHelper(info, header_txt, value_txt);
            }

            // Falls back to the page heading when no 応募先 row set the name.
            if (String.IsNullOrEmpty(info.name)) {
                info.name = dom.searchTag("div", "id", "company-title").searchTag("h4").innerPlainText;
            }

            int progress = 0;
            m_finishedNum += 1;

            // Example: the 3rd record of 120 reports 3 * 100 / 120 = 2 with the text 3/120 plus
            // the name; with no total the percentage stays 0.
            if (m_allTaskNum > 0)
            {
                progress = m_finishedNum * 100 / m_allTaskNum;
                emitProgressed(progress, m_finishedNum + "/" + m_allTaskNum + " " + info.name + "　取得");
            }
            else {
                emitProgressed(progress, info.name + "　取得中");
            }
            

            // Nameless records are counted in progress above but not stored.
            if (!String.IsNullOrEmpty(info.name))
            {
                // The row parse never fills zipCode, so this lookup from the address runs whenever
                // the record has none yet.
                if (String.IsNullOrEmpty(info.zipCode))
                {
                    info.zipCode = ZipCodeGetter.getZipCode(info.address);
                }

                addGetCompanyInfo(info);
            }
        }

        protected void parseDetailInfoHelper(CompanyInfo info, string header, string value)
        {
            // Only the header is trimmed; value is stored as given, and unmatched headers are
            // ignored.
            HTMLParser.removeFirstEndSpaceAndNewLineCode(ref header);
            if (String.IsNullOrEmpty(header)) return;

            if (header == "応募先")
            {
                info.name = value;
            }
            else if (header == "仕事内容")
            {
            }
            else if (header == "URL")
            {
                info.url = value;
            }
            else if (header == "創業・設立")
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
            else if (header == "所在地")
            {
                // The first line is the address; any line with TEL. or FAX. yields the text after
                // it, up to the next whitespace.
                string[] values = Regex.Split(value, "\n");
                info.address = values[0];
                foreach (string str in values)
                {
                    if (str.Contains("TEL."))
                    {
                        info.tel = HTMLParser.capture1(str, "TEL\\.([^\\s]+)");
                    }
                    if (str.Contains("FAX."))
                    {
                        info.fax = HTMLParser.capture1(str, "FAX\\.([^\\s]+)");
                    }
                }
            }
            else if ((header == "電話番号" || header == "連絡先") && String.IsNullOrEmpty(info.tel))
            {
                info.tel = value;
            }
            else if (header == "事業内容")
            {
                value = Regex.Replace(value, "\n", ", ");
                info.addIndustry(value);
            }
            else if (header == "選考プロセス")
            {
                // Each line is searched for Mail：, TEL： and 担当： with full-width colons, and each
                // nonempty capture overwrites its field.
                foreach (string str in Regex.Split(value, "\n"))
                {
                    string mail = HTMLParser.capture1(str, "Mail：([^\\s]+)");
                    if (!String.IsNullOrEmpty(mail))
                    {
                        info.mail = mail;
                    }
                    string tel = HTMLParser.capture1(str, "TEL：([-0-9]+)");
                    if (!String.IsNullOrEmpty(tel))
                    {
                        info.tel = tel;
                    }
                    string tanton = HTMLParser.capture1(str, "担当：([^\\s]+)");
                    if (!String.IsNullOrEmpty(tanton))
                    {
                        info.managerName = tanton;
                    }
                }
            }
            else if (header == "担当" && String.IsNullOrEmpty(info.managerName))
            {
                info.managerName = value;
            }
        }
    }
}
