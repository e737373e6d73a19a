/*
 * Collects company records from one area's job-search results on a listing site. getData resets
 * the progress counters and the cookie session, fetches the first results page, and reads the
 * total hit count for progress. It then loops: parseListPage opens each listing's detail page
 * through parseDetailInfoPage and returns the absolute URL of the next page, or null to stop.
 * parseDetailInfoPage maps each header and value row of the job tables onto a CompanyInfo through
 * the two helper overloads, fills in a missing zip code from the address, and stores the record
 * only if it has a name. The cancel flag is checked before and after each list page and before
 * each detail page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using CommonTypes;
using Data;
using HtmlDocument;
using Utility;
using System.Windows.Forms;

namespace DataGetter
{
    public class DataGetterForEnJapanBaito : DataGetterBaseForCompanyInfo
    {
        /// <summary>
        /// Single shared instance, created on first access through instance; the constructor is
        /// private.
        /// </summary>
        private static DataGetterForEnJapanBaito m_instance;

        protected override SourceWebSite site
        {
            get { return SourceWebSite.EnJapanBaito; }
        }

        public static DataGetterForEnJapanBaito instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new DataGetterForEnJapanBaito();
                }
                return m_instance;
            }
        }

        protected override HTMLGetter createHTMLGetter()
        {
            return new HTMLGetterWithCookie();
        }

        /// <summary>
        /// Form data passed with every GET. It is cleared before each search and is not filled
        /// anywhere in this class.
        /// </summary>
        private Dictionary<string, string> m_postData;
        private DataGetterForEnJapanBaito()
        {
            m_postData = new Dictionary<string, string>();
        }

        public void getData(string url, string addr, out IList<CompanyInfo> ret)
        {
            emitProgressed(0, addr + "　会社一覧を取得中");
            m_gettingAddress = addr;
            // ret is given the base class's companyData before clearGotCompanyInfo runs and before
            // scraping starts.
            ret = companyData;
            cancel = false;
            m_finishedNum = 0;
            // This placeholder total is replaced by parseFirst with the hit count read from the
            // first page.
            m_allTaskNum = 2;
            clearGotCompanyInfo();

            // Cookies from an earlier search are dropped so each search starts a new session. The
            // cast depends on createHTMLGetter returning a cookie-aware getter.
            m_postData.Clear();
            ((HTMLGetterWithCookie)htmlGetter).clearCookie();

            string html = htmlGetter.getHTMLWithGet(url, "SJIS", m_postData);

            parseFirst(html);

            while (true)
            {
                // parseListPage scrapes the current page and also returns the next URL. A null or
                // empty result ends the loop, whether the cause is cancellation, a page with no
                // listings, or the last page.
                url = parseListPage(html);

                if (String.IsNullOrEmpty(url))
                {
                    break;
                }
                //次のページを取得
                html = htmlGetter.getHTMLWithGet(url, "SJIS", m_postData);
            }
            emitProgressed(100, addr + "　終了処理中");
        }
        private int m_allTaskNum;
        private int m_finishedNum;
        private string m_gettingAddress;
        private void parseFirst(string html)
        {
            HtmlDom dom = new HtmlDom(html);
            // The hit count is the denominator for progress; for example, the text "1,234" becomes
            // 1234. If the element is missing or the text is not a number, the count stays 0, and
            // progress then reports names without a percentage.
            m_allTaskNum = 0;
            try
            {
                string nums = dom.searchTag("em", "class", "number").innerPlainText;
                nums = Regex.Replace(nums, ",", "");
                m_allTaskNum = Convert.ToInt32(nums);
            }
            catch (Exception)
            {
                m_allTaskNum = 0;
            }
        }

        private string parseListPage(string html)
        {
            if (cancel)
            {
                return null;
            }

            bool found = false;
            // Relative links are resolved against the URL of the page that was just fetched.
            string url = htmlGetter.pageUri.ToString();
            HtmlDom dom = new HtmlDom(html);

            foreach (Tag t in dom.searchTags("div", "class", "jobName"))
            {
                Tag aTag = t.searchTag("a");
                string link = aTag.tryGetAttribute("href");
                link = HTMLParser.getAbsoluteURL(url, link);

                //詳細を見る
                parseDetailInfoPage(link);

                found = true;
            }

            if (cancel)
            {
                return null;
            }

            // A page with no listings ends paging, even if it still has a next link.
            if (!found)
            {
                return null;
            }

            Tag tag = dom.searchTag("div", "class", "navi");
            Tag nextTag = tag.searchTag("a", "class", "linknext");
            string nextUrl = nextTag.tryGetAttribute("href");

            //次のページがなかったら終わり
            if (String.IsNullOrEmpty(nextUrl))
            {
                return null;
            }

            //リンクの処理
            nextUrl = HTMLParser.getAbsoluteURL(url, nextUrl);

            return nextUrl;
        }

        private void parseDetailInfoPage(string url)
        {
            if (cancel)
            {
                return;
            }
            string html = htmlGetter.getHTML(url, "SJIS");
            HtmlDom dom = new HtmlDom(html);
            CompanyInfo info = new CompanyInfo(site);

            // The name taken from the header cell is only a first value; a company-name row or the
            // registration block can replace it or fill it in.
            info.name = dom.searchTag("th", "class", "companyName").searchTag("div", "class", "name").innerPlainText;

            foreach (Tag table in dom.searchTags("div", "class", "jobDescData"))
            {
                foreach (Tag row in table.searchTags("tr"))
                {
                    string th = row.searchTag("th").innerPlainText;
                    parseDetailInfoPage_helper(info, th, row.searchTag("td"));
                }
            }

            // Progress counts every detail page visited, including pages later dropped for having
            // no name. For example, the 30th of 120 listings reports 30*100/120 = 25 percent.
            int per;
            m_finishedNum++;
            if(m_allTaskNum > 0)
            {
                per = m_finishedNum * 100 / m_allTaskNum;
                emitProgressed(per, m_finishedNum + "/" + m_allTaskNum + " " + info.name + "　取得");
            }
            else
            {
                per = 0;
                emitProgressed(per, info.name + "　取得中");
            }

            // When no phone number was found, uniqueId is built from the site name plus the
            // numeric id in the detail URL. If the URL does not match the pattern, uniqueId is
            // left unchanged.
            if (String.IsNullOrEmpty(info.tel))
            {
                string temp = HTMLParser.capture1(url, @"http://hataraku\.en-japan\.com/[\w]+/desc_([\d]+)/");
                if (!String.IsNullOrEmpty(temp))
                {
                    info.uniqueId = site.ToString() + temp;
                }
            }

            // Records without a name are dropped, but only after they have been counted for
            // progress.
            if (String.IsNullOrEmpty(info.name))
            {
                return;
            }

            if (String.IsNullOrEmpty(info.zipCode))
            {
                info.zipCode = ZipCodeGetter.getZipCode(info.address);
            }

            addGetCompanyInfo(info);
        }

        /// <summary>
        /// Maps one row onto CompanyInfo fields by its exact header text and ignores unknown
        /// headers. Several headers write the same field, so the last matching row in page order
        /// wins, except for fields that are only filled while still empty.
        /// </summary>
        private void parseDetailInfoPage_helper(CompanyInfo info, string header, string value)
        {
            if (header == "会社名")
            {
                info.name = value;
                return;
            }
            if (header == "事業所")
            {
                // In the office block, a line containing TEL gives the phone number: the first run
                // of nine or more digits, hyphens or parentheses. The first line that contains a
                // prefecture or municipality character becomes the address, but only if none is
                // set.
                foreach (string block in value.Split('\n'))
                {
                    if (block.Contains("TEL"))
                    {
                        info.tel = HTMLParser.capture1(block, "[-\\(\\)0-9]{9,}");
                        continue;
                    }
                    if (Regex.IsMatch(block, "[都道府県市区町村]") && String.IsNullOrEmpty(info.address))
                    {
                        info.address = block;
                        continue;
                    }
                }
                return;
            }
            if (header == "電話番号")
            {
                info.tel = HTMLParser.removeTagAndNewline(value);
                // If the text says the fax uses the same number, the phone number is copied to
                // fax.
                if (Regex.IsMatch(value, "TEL／FAX") || Regex.IsMatch(value, "FAX同じ"))
                {
                    info.fax = info.tel;
                }
            }
            else if (header == "URL" || header == "ホームページ")
            {
                info.url = HTMLParser.removeTagAndNewline(value);
            }
            else if (header == "担当")
            {
                info.managerName = HTMLParser.removeTagAndNewline(value);
            }
            else if (header == "関連URL")
            {
                info.url = HTMLParser.removeTagAndNewline(value);
            }
            else if (header == "備考")
            {
                info.comment = HTMLParser.removeTagAndNewline(value);
            }
            else if (header == "事業内容")
            {
                // Industries are added line by line, stopping at the first blank or
                // whitespace-only line; the lines after it are ignored.
                foreach (string str in Regex.Split(value, "\n"))
                {
                    if (Regex.IsMatch(str, @"^[\s\t　]*$"))
                    {
                        return;
                    }
                    info.addIndustry(HTMLParser.removeTagAndNewline(str));
                }
            }
            else if (header == "設立")
            {
                info.foundationDate = HTMLParser.removeTagAndNewline(value);
            }
            else if (header == "代表者")
            {
                info.presidentName = HTMLParser.removeTagAndNewline(value);
            }
            else if (header == "資本金")
            {
                info.stock = HTMLParser.removeTagAndNewline(value);
            }
            else if (header == "売上高")
            {
                info.sales = HTMLParser.removeTagAndNewline(value);
            }
            else if (header == "従業員数")
            {
                info.employeeNum = HTMLParser.removeTagAndNewline(value);
            }
            else if (header == "応募連絡先")
            {
                // In the application contact, the first phone-like number becomes tel. The text
                // after 担当： on a line fills managerName, but only when no manager is set yet.
                MatchCollection matchCollection = Regex.Matches(value, "[-\\(\\)0-9]{9,}");
                if (matchCollection.Count > 0)
                {
                    info.tel = matchCollection[0].Groups[0].Value;
                }
                if (matchCollection.Count > 1)
                {
                    info.tel = matchCollection[0].Groups[0].Value;
                }

                if (String.IsNullOrEmpty(info.managerName))
                {
                    string temp = HTMLParser.capture1(value, "担当：(.*)$", RegexOptions.Multiline);
                    info.managerName = HTMLParser.removeTag(temp);
                }
            }
            else if (header == "面接地")
            {
                // For the interview place, tags are removed first. The first line naming a
                // prefecture or municipality becomes the address only when none is set, and the
                // search stops at that line in either case.
                value = HTMLParser.removeTag(value);
                foreach (string str in value.Split('\n'))
                {
                    if (Regex.IsMatch(str, "[都道府県市区町村]"))
                    {
                        if (String.IsNullOrEmpty(info.address))
                        {
                            info.address = str;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// The registration block is parsed here because it needs its element structure. Every
        /// other header is passed as plain text to the string overload.
        /// </summary>
        private void parseDetailInfoPage_helper(CompanyInfo info, string header, Tag value)
        {
            if (header == "登録について")
            {
                foreach (Tag tag in value.searchTags("div", "class", "registarea"))
                {
                    if (String.IsNullOrEmpty(info.name))
                    {
                        info.name = tag.searchTag("div", "class", "name").innerPlainText;
                    }
                    // In each registration area, entries begin with ●. The first entry is always
                    // taken as the address, replacing any earlier one. Later entries are matched
                    // for TEL, for a manager name while none is set, and for E-mail.
                    int i = 0;
                    foreach (Match m in Regex.Matches(tag.innerPlainText, "●[^\n●]+"))
                    {
                        string text = m.Groups[0].Value;
                        text = Regex.Replace(text, "^●", "");
                        if (i == 0)
                        {
                            info.address = text;
                        }
                        else if (Regex.IsMatch(text, @"TEL："))
                        {
                            info.tel = HTMLParser.capture1(text, "([-0-9\\(\\)]{9,})");
                        }
                        else if (String.IsNullOrEmpty(info.managerName) && Regex.IsMatch(text, "担当"))
                        {
                            info.managerName = text;
                        }
                        else if (Regex.IsMatch(text, "E-mail："))
                        {
                            info.mail = Regex.Replace(text, "E-mail：", "");
                        }
                        i++;
                    }
                }
                // As a fallback when the areas gave no phone number, the first line of the whole
                // cell with ●TEL： followed by a number is used.
                if (String.IsNullOrEmpty(info.tel))
                {
                    foreach (string text in value.innerPlainTextLines)
                    {
                        string tel = HTMLParser.capture1(text, "●TEL：([-0-9\\(\\)]{9,})");
                        if(!String.IsNullOrEmpty(tel))
                        {
                            info.tel = tel;
                            break;
                        }
                    }
                }
            }
            else
            {
                parseDetailInfoPage_helper(info, header, value.innerPlainText);
            }
        }
    }
}
