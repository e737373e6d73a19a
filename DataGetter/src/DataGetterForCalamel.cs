/*
 * Collects company records from a shop directory site. getData fetches a listing page, reads the
 * total hit count, then walks the listing pages in turn. For each shop link it opens the shop
 * page, follows the shop's own site link to a detail page with ?mode=sk appended, and maps th/td
 * table rows onto a Data.CompanyInfo. Records with a name and a phone number are added through
 * addGetCompanyInfo, and progress is reported against the total count. The cancel flag is checked
 * in the parsing steps, so setting it stops further shop and page fetches.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using System.Text.RegularExpressions;
using HtmlDocument;
using Utility;
using DataGetter;

namespace DataGetter
{
    /// <summary>
    /// 株式会社カラミエル（http://carameru.com/）から会社情報を取得する
    /// </summary>
    public class DataGetterForCalamel : DataGetterBaseForCompanyInfo
    {
        protected override CommonTypes.SourceWebSite site { get { return CommonTypes.SourceWebSite.Calamel; } }

        private static DataGetterForCalamel m_instance;
        public static DataGetterForCalamel instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new DataGetterForCalamel();
                }
                return m_instance;
            }
        }

        private int m_allTaskNum;
        private int m_finishedNum;

        protected override HTMLGetter createHTMLGetter()
        {
            return new Utility.HTMLGetterWithCookie();
        }

        private DataGetterForCalamel()
            : base()
        {
        }

        /// <summary>
        /// ret is assigned first, so the out parameter is set before any page is fetched, while the
        /// records themselves are added later through addGetCompanyInfo.
        /// </summary>
        public void getData(string url, string addr, out IList<Data.CompanyInfo> ret)
        {
            emitProgressed(0, addr + "　会社一覧を取得中");
            ret = companyData;

            cancel = false;
            m_finishedNum = 0;

            // This value is overwritten by parseFirst right after the first page is read, which
            // sets the real total or 0.
            m_allTaskNum = 2;  //なにか適当な数

            clearGotCompanyInfo();

            string content = "";
            content = htmlGetter.getHTMLWithGet(url, "EUC-JP", new Dictionary<string, string>());
            parseFirst(content);

            // Each pass parses the current page, fetching every shop on it, and returns the next
            // page's URL. A null or empty URL ends the loop, which happens on cancel, on a page
            // with no shops, or when no next-page link exists.
            while (true)
            {
                url = parseListPage(content);
                if (String.IsNullOrEmpty(url))
                {
                    break;
                }
                content = htmlGetter.getHTMLWithGet(url, "EUC-JP", new Dictionary<string, string>());
            }

            emitProgressed(100, addr + "　終了処理中");
        }

        private void parseFirst(string html)
        {
            m_allTaskNum = 0;

            HtmlDom dom = new HtmlDom(html);
            // The hit count is read from text such as "1,234 件中". The digits and commas before 件中
            // give "1,234", which becomes 1234 once the commas are removed.
            Tag tag = dom.searchTag("span", "class", "kensu");

            try
            {
                string text = HTMLParser.capture1(tag.innerPlainText, "([,0-9]+)\\s?件中");
                text = Regex.Replace(text, ",", "");

                m_allTaskNum = Convert.ToInt32(text);
            }
            catch (Exception)
            {
                m_allTaskNum = 0;
            }
        }

        private string parseListPage(string html)
        {
            if (cancel) return null;

            bool proc_flag = false;
            string url;
            string baseUrl = htmlGetter.pageUri.ToString();

            HtmlDom dom = new HtmlDom(html);
            // Shop links appear in either li.shop or dd.shop elements, and both kinds are
            // processed. Each one fetches its shop and detail pages before the loop moves on.
            foreach (Tag li in dom.searchTags("li", "class", "shop"))
            {
                url = li.searchTag("a").tryGetAttribute("href");
                parseSecondPage(url);
                proc_flag = true;
            }

            foreach (Tag dd in dom.searchTags("dd", "class", "shop"))
            {
                url = dd.searchTag("a").tryGetAttribute("href");
                parseSecondPage(url);
                proc_flag = true;
            }

            if (cancel) return null;
            // A page without any shop entries ends paging, even if a next link is present.
            if (!proc_flag) return null;

            foreach (Tag div in dom.searchTags("div", "id", "pagenate_top"))
            {
                foreach (Tag a in div.searchTags("a"))
                {
                    // The next-page link is chosen by its text 次のページ (next page) and made absolute
                    // against the current page's URI.
                    if (Regex.IsMatch(a.innerPlainText, "次のページ"))
                    {
                        url = a.tryGetAttribute("href");
                        url = HTMLParser.getAbsoluteURL(baseUrl, url);
                        return url;
                    }
                }
            }
            return null;
        }

        private void parseSecondPage(string url)
        {
            if (cancel) return;

            //企業HPを開く
            string html = htmlGetter.getHTML(url, "EUC-JP");
            HtmlDom dom = new HtmlDom(html);
            Tag a = dom.searchTag("a", "id", "shoplink1");
            string name = a.innerPlainText;
            string url2 = a.tryGetAttribute("href");

            // An href that carries url=http is a redirect link. The part after url= is URL-decoded
            // to get the shop's own site address.
            if (url2.Contains("url=http"))
            {
                url2 = HTMLParser.capture1(url2, "url=(.+)");
                url2 = TextUtl.UrlDecode(url2, Encoding.ASCII);
            }

            // A trailing slash is added if missing before the query, so a site address ending
            // ".../shop" yields ".../shop/?mode=sk".
            if (!Regex.IsMatch(url2, @"/$"))
            {
                url2 = url2 + "/";
            }

            url2 = url2 + "?mode=sk"; //詳細情報ページのアドレス
            Data.CompanyInfo info = new Data.CompanyInfo(CommonTypes.SourceWebSite.Calamel);
            info.name = name;
            parseDetailInfoPage(info, url2);
        }

        private void parseDetailInfoPage(Data.CompanyInfo info, string pageUrl)
        {
            if (cancel) return;
            string html = htmlGetter.getHTML(pageUrl, "EUC-JP");
            HtmlDom dom = new HtmlDom(html);

            // Every tr on the page is passed with its direct th and td children. Rows whose header
            // the helper does not recognise leave info unchanged.
            List<Tag> trList = dom.searchTags("tr");
            foreach (Tag tr in trList)
            {
                parseDetailInfoHelper(info, tr.searchTagInChildren("th"), tr.searchTagInChildren("td"));
            }

            {
                int progress = 0;
                // Each visited detail page counts toward progress, whether or not it is kept. For
                // example, with a total of 40, the 3rd page reports 3 * 100 / 40 = 7 percent.
                m_finishedNum++;
                if (m_allTaskNum > 0)
                {
                    progress = m_finishedNum * 100 / m_allTaskNum;
                    emitProgressed(progress, m_finishedNum + "/" + m_allTaskNum + " " + info.name + "　取得");
                }
                else
                {
                    emitProgressed(progress, info.name + "　取得中");
                }

                // Only records with both a name and a phone number are kept. A missing postal code
                // is then looked up from the address with ZipCodeGetter.
                if (!String.IsNullOrEmpty(info.name) &&
                    !String.IsNullOrEmpty(info.tel))
                {
                    if (String.IsNullOrEmpty(info.zipCode))
                    {
                        info.zipCode = ZipCodeGetter.getZipCode(info.address);
                    }

                    addGetCompanyInfo(info);
                }
            }
        }

        /// <summary>
        /// 詳細情報ページのth,tdタグから情報を取得する。
        /// thが空でない場合だけ特別な処理を行いたい場合などのために
        /// parseDetailInfoPageから処理を切り分けています。
        /// </summary>
        protected void parseDetailInfoHelper(Data.CompanyInfo info, Tag th, Tag td)
        {
            string header = th.innerPlainText;
            string value = td.innerPlainText;

            if (String.IsNullOrEmpty(header)) return; //なにもタグがない場合はこうなる

            // Headers are matched exactly. A later row with the same header replaces the earlier
            // value.
            if (header == "企業名" || header == "販売業者")
            {
                info.name = value;
            }
            else if (header == "URL" || header == "ホームページアドレス")
            {
                info.url = value;
            }
            else if (header == "設立")
            {
                info.foundationDate = value;
            }
            else if (header == "代表者" || header == "運営統括責任者名")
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
            else if (header == "郵便番号")
            {
                info.zipCode = value;
            }
            else if (header == "本社所在地" || header == "本社" || header == "所在地" || header == "住所")
            {
                // Text from ※ to the end of that line is dropped, because Regex . does not match a
                // newline.
                value = Regex.Replace(value, @"※.+", "");
                info.address = value;
            }
            else if (header == "電話番号" || header == "お問合せ先")
            {
                info.tel = HTMLParser.removeTagAndNewline(value);
                // When the phone cell says the number also serves as fax, the same number is
                // copied into fax.
                if (Regex.IsMatch(value, @"TEL／FAX") || Regex.IsMatch(value, @"FAX同じ"))
                {
                    info.fax = info.tel;
                }
            }
            else if (header.Contains("メールアドレス"))
            {
                info.mail = value;
            }
            else if (header == "事業内容")
            {
                // Each line of the business description becomes one comma-separated entry. For
                // example, "A\nB" is added as "A, B".
                value = Regex.Replace(value, "\n", ", ");
                info.addIndustry(value);
            }
            else if (header == "担当")
            {
                info.managerName = value;
            }
        }
    }
}
