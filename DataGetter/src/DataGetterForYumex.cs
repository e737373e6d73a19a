/*
 * Gathers company records from a job listing site for one area. getData fetches the first list
 * page, reads the hit total with parseFirst, and then loops. In each pass, parseListPage opens
 * every detail link whose image alt contains 詳細を見る and returns the next page URL, or null to stop.
 * parseDetailInfoPage takes the company name from the page title, maps every table row through
 * parseDetailInfoHelper, fills a missing postal code from the address, and stores records that
 * have a name. The shared cancel flag ends the loop between pages and skips any further detail
 * requests.
 */
using System;
using System.Collections.Generic;
using Data;
using System.Text.RegularExpressions;
using Utility;
using CommonTypes;
using HtmlDocument;

namespace DataGetter
{
    public class DataGetterForYumex : DataGetterBaseForCompanyInfo
    {
        #region Constructor

        private DataGetterForYumex()
        {
        }

        public static DataGetterForYumex instance
        {
            get
            {
                if (m_instance == null) m_instance = new DataGetterForYumex();
                return m_instance;
            }
        }
        private static DataGetterForYumex m_instance;

        #endregion

        #region Properties

        protected override SourceWebSite site { get { return SourceWebSite.Yumex; } }

        #endregion

        #region Variables

        private int m_allTaskNum;
        private int m_finishedNum;

        #endregion

        #region Methods
        /// <summary>
        /// Pages are decoded as SJIS, and the loop stops when parseListPage returns null because of
        /// cancel, no detail links, or no next link.
        /// </summary>
        public void getData(string url, string addr, out IList<CompanyInfo> ret)
        {
            emitProgressed(0, addr + "　会社一覧を取得中");
            ret = this.companyData;
            cancel = false;

            m_finishedNum = 0;
            // 2 is only a starting value, because parseFirst replaces it.
            m_allTaskNum = 2;

            clearGotCompanyInfo();

            string html = htmlGetter.getHTML(url, "SJIS");
            this.parseFirst(html);

            for (; ; )
            {
                url = this.parseListPage(html);
                if (string.IsNullOrEmpty(url)) break;
                html = htmlGetter.getHTML(url, "SJIS");
            }

            emitProgressed(100, addr + "　終了処理中");
        }

        private void parseFirst(string html)
        {
            m_allTaskNum = 0;
            HtmlDom dom = new HtmlDom(html);
            try
            {
                // The total sits in span#total inside h3#hitnumber, and commas are removed, so
                // "1,250" gives 1250; any failure leaves 0, which switches progress to messages
                // that show only the name.
                string num = dom.searchTag("h3", "id", "hitnumber").searchTag("span", "id", "total").innerPlainText;
                num = Regex.Replace(num, ",", "");
                m_allTaskNum = Convert.ToInt32(num);
            }
            catch (Exception)
            {
                m_allTaskNum = 0;
            }

        }

        private string parseListPage(string html)
        {
            if (cancel) return null;

            bool hasGotOne = false;

            // The address of the page just fetched is the base for resolving relative detail and
            // next links.
            string pageUrl = htmlGetter.pageUri.ToString();

            HtmlDom dom = new HtmlDom(html);
            foreach (Tag aTag in dom.searchTags("a"))
            {
                if (!Regex.IsMatch(aTag.searchTag("img").tryGetAttribute("alt"), "詳細を見る"))
                {
                    continue;
                }
                string url = aTag.tryGetAttribute("href");
                url = HTMLParser.getAbsoluteURL(pageUrl, url);
                parseDetailInfoPage(url);
                hasGotOne = true;
            }
            if (cancel) return null;
            // A page with no detail links is treated as the last page, even if it has a next link.
            if (hasGotOne == false) return null;

            string nextPageURL = null;
            {
                // The next link is the anchor inside the li with class matching next under
                // ul.pagination, and it is accepted only when its text contains 次の.
                Tag nextTag = dom.searchTag("ul", "class", "pagination").searchTagByReg("li", "class", "next").searchTag("a");
                if (Regex.IsMatch(nextTag.innerPlainText, "次の"))
                {
                    nextPageURL = nextTag.tryGetAttribute("href");
                    nextPageURL = HTMLParser.getAbsoluteURL(pageUrl, nextPageURL);
                }
            }
            return nextPageURL;

        }

        private void parseDetailInfoPage(string pageUrl)
        {
            if (cancel) return;

            string html = htmlGetter.getHTML(pageUrl, "SJIS");

            HtmlDom dom = new HtmlDom(html);
            CompanyInfo comp = new CompanyInfo(this.site);

            Tag titleTag = dom.searchTag("title");
            // The name is the title text before の求人なら; a table row headed 企業名 or 社名 overwrites it
            // later.
            comp.name = HTMLParser.capture1(titleTag.innerPlainText, "^(.+?)の求人なら");

            foreach (Tag infoTableTag in dom.searchTags("table"))
            {
                foreach (Tag trTag in infoTableTag.searchTags("tr"))
                {
                    this.parseDetailInfoHelper(comp,
                        trTag.searchTag("th"), trTag.searchTag("td"));
                }
            }

            int rate=0;
            // The counter rises for every detail page visited, whether its record is kept or not:
            // 45 out of 300 gives 15.
            m_finishedNum++;
            if (m_allTaskNum > 0)
            {
                rate = m_finishedNum * 100 / m_allTaskNum;
                emitProgressed(rate, m_finishedNum + "/" + m_allTaskNum + " " + comp.name + "　取得");
            }
            else
            {
                emitProgressed(rate, comp.name + "　取得中");
            }

            string uniqueId;
            // When no phone number was found, the site name plus the page id taken from the detail
            // URL becomes the record's uniqueId.
            if (string.IsNullOrEmpty(comp.tel))
            {
                uniqueId = HTMLParser.capture1(pageUrl, @"http://www\.find-job\.net/list/([\w\d]+)\.html");
                if (!string.IsNullOrEmpty(uniqueId))
                {
                    comp.uniqueId = site.ToString() + uniqueId;
                }
            }


            if (!string.IsNullOrEmpty(comp.name))
            {
                // A missing postal code is looked up from the address before the record is stored.
                if (string.IsNullOrEmpty(comp.zipCode))
                {
                    comp.zipCode = ZipCodeGetter.getZipCode(comp.address);
                }

                this.addGetCompanyInfo(comp);
            }

        }

        protected void parseDetailInfoHelper(CompanyInfo info, Tag th, Tag td)
        {
            string header = th.innerPlainText;
            string body = td.innerPlainText;

            if (string.IsNullOrEmpty(header)) return;
            // Half-width and full-width colons are removed, so "住所：" and "住所" reach the same case;
            // rows with an empty heading were already skipped.
            header = Regex.Replace(header, "[：:]", "");

            if (header == "企業名" || header == "社名")
            {
                info.name = body;
                return;
            }
            if (header == "ホームページ")
            {
                info.url = body;
                return;
            }
            if (header == "設立")
            {
                info.foundationDate = body;
                return;
            }
            if (header == "代表者")
            {
                info.presidentName = body;
                return;
            }
            if (header == "資本金")
            {
                info.stock = body;
                return;
            }
            if (header == "従業員数")
            {
                info.employeeNum = body;
                return;
            }
            if (header == "売上高" || header == "年間売上")
            {
                info.sales = body;
                return;
            }
            if (header == "住所")
            {
                // Text from ※ to the end of its line is dropped from the address.
                body = Regex.Replace(body, "※.+", "");
                info.address = body;
                return;
            }
            if (header == "勤務地")
            {
                // 勤務地 fills the address only when no address has been set yet.
                if (string.IsNullOrEmpty(info.address))
                {
                    info.address = body;
                    return;
                }
            }
            if (header == "電話番号")
            {
                // Tags and line breaks are stripped from the phone number; if the text says
                // TEL／FAX or FAX同じ, the same number is also used as the fax.
                info.tel = HTMLParser.removeTagAndNewline(body);
                if (Regex.IsMatch(body, "TEL／FAX") || Regex.IsMatch(body, "FAX同じ"))
                {
                    info.fax = info.tel;
                }
                return;
            }

            if (header == "事業内容")
            {
                // Line breaks become comma separators before the text is passed to addIndustry.
                body = Regex.Replace(body, "\n", ", ");
                info.addIndustry(body);
                return;

            }
            if (header == "選考プロセス")
            {
                // Each line may hold Mail：, TEL： or 担当： entries, and every match overwrites its
                // field, so a TEL here replaces any phone number read from an earlier row.
                string[] something = Regex.Split(body, "\n");
                foreach (string str in something)
                {

                    string tmp = HTMLParser.capture1(str, "Mail：([\\S]+)");
                    if (!string.IsNullOrEmpty(tmp)) info.mail = tmp;

                    tmp = HTMLParser.capture1(str, "TEL：([-0-9]+)");
                    if (!string.IsNullOrEmpty(tmp)) info.tel = tmp;

                    tmp = HTMLParser.capture1(str, "担当：([\\S]+)");
                    if (!string.IsNullOrEmpty(tmp)) info.managerName = tmp;
                }

                return;
            }
            if (header == "連絡先")
            {
                info.tel = body;
                return;
            }
            if (header == "担当")
            {
                info.managerName = body;
                return;
            }

            // Nothing is stored for the headings listed here.
            if (Regex.IsMatch(header, @"^(PR|職種|仕事内容|勤務時間|待遇|応募|マップ(タイトル|住所)|雇用形態|資格|休日|勤務地|給与)$"))
            {
                return;
            }
        }
        #endregion
    }
}
