/*
 * Collects company records from the site's listing for one address. getData first reads the total
 * hit count, then walks the list pages one at a time, and each detail link it finds is downloaded
 * and turned into a CompanyInfo. parseListPage returns the next page's URL, so the loop in getData
 * goes on until no page is left or cancel is set. m_allTaskNum and m_finishedNum are shared by
 * these steps to compute the percentage sent with each emitProgressed call. A record is added
 * through addGetCompanyInfo only when a company name was found.
 */
using System;
using System.Collections.Generic;
using CommonTypes;
using Utility;
using HtmlDocument;
using Data;
using System.Text.RegularExpressions;

namespace DataGetter
{
    /// <summary>
    /// DomoNet会社情報取得
    /// </summary>
    public class DataGetterForDomoNet : DataGetterBaseForCompanyInfo
    {
        /// <summary>
        /// 対象サイト
        /// </summary>
        protected override SourceWebSite site
        {
            get { return SourceWebSite.DomoNet; }
        }
        /// <summary>
        /// 生成済みのインスタンスを返す。
        /// </summary>
        public static DataGetterForDomoNet instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new DataGetterForDomoNet();
                }
                return m_instance;
            }
        }
        /// <summary>
        /// HTMLGetter生成
        /// </summary>
        /// <returns>HTMLGetter</returns>
        protected override HTMLGetter createHTMLGetter()
        {
            // Overrides the getter factory, so every request made here goes through
            // HTMLGetterWithCookie.
            return new HTMLGetterWithCookie();
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        private DataGetterForDomoNet()
        {
        }

        /// <summary>
        /// データ取得
        /// </summary>
        /// <param name="url">返却先URL</param>
        /// <param name="addr">住所</param>
        /// <param name="ret">取得結果</param>
        public void getData(string url, string addr, out IList<CompanyInfo> ret)
        {
            this.emitProgressed(0, addr + "　会社一覧を取得中");
            // ret is bound to companyData before any request, so the caller holds the result
            // collection even if a later download throws.
            ret = this.companyData;
            this.cancel = false;
            this.m_finishedNum = 0;
            this.m_allTaskNum = 2;
            // Each call starts from an empty result set; results for a previous address are
            // dropped here.
            this.clearGotCompanyInfo();

            string tmp2_url = "";
            // Makes up to five tries. Each try requests a page numbered by r (formatted as two
            // digits), then reloads the list URL and reads its hit count. The loop stops at the
            // first try that yields a count above zero. If all five give zero, m_allTaskNum stays
            // 0 and progress is shown without a total.
            for (int r = 1; r <= 5; r++)
            {
                string request_url = "http://domonet.jp/area_" + r.ToString("D2") + ".html";
                string html = this.htmlGetter.getHTMLWithGet(request_url, "SJIS", new Dictionary<string, string>());
                // tmp2_url holds the downloaded HTML of the list page, not a URL; this HTML is
                // what parseListPage reads next.
                tmp2_url = this.htmlGetter.getHTMLWithGet(url, "SJIS", new Dictionary<string, string>());
                this.parseFirst(tmp2_url);
                if (m_allTaskNum > 0)
                {
                    break;
                }
            }
            // Runs once per list page. parseListPage handles the current HTML and returns the next
            // page's URL, or null or empty to end the loop.
            while (true)
            {
                //一覧を取得
                url = this.parseListPage(tmp2_url);
                if (String.IsNullOrEmpty(url))
                {
                    break;
                }
                tmp2_url = this.htmlGetter.getHTMLWithGet(url, "SJIS", new Dictionary<string, string>());
            }
            this.emitProgressed(100, addr + "　終了処理中");
        }
        /// <summary>
        /// 何件集めるか調査する
        /// </summary>
        /// <param name="html"></param>
        private void parseFirst(string html)
        {
            // The count is reset first, so a page without a readable count leaves 0 rather than
            // the previous value.
            this.m_allTaskNum = 0;
            HtmlDom dom_root = new HtmlDom(html);
            //div属性クラス（クラスblockL）を探す
            Tag info_div = dom_root.searchTag("div", "class", "blockL");
            //strong属性タグを探す
            Tag info_str = info_div.searchTag("strong");
            //数値を得る
            try
            {
                // Example: the strong text "1,234件" gives "1,234", the commas are removed to leave
                // "1234", and the count becomes 1234.
                String get_c = HTMLParser.capture1(info_str.innerPlainText, @"([,0-9]+)件");
                get_c = Regex.Replace(get_c, ",", "");
                this.m_allTaskNum = Convert.ToInt32(get_c);
            }
            catch (Exception)
            {
                // Any failure while extracting or converting the number falls back to 0, which
                // getData treats as "count not found yet".
                this.m_allTaskNum = 0;
            }
        }

        /// <summary>
        /// 一覧ページをパースする
        /// </summary>
        /// <param name="html">解析するHTML</param>
        private String parseListPage(string html)
        {
            // Cancel is checked both before and after the detail downloads; returning null stops
            // getData's loop.
            if (this.cancel)
            {
                return null;
            }

            bool b_updated = false;
            // The base URL is read before any detail page is fetched. Every link on this list page
            // therefore resolves against the same base, even though the loop sends further
            // requests through the same getter.
            string baseUrl = this.htmlGetter.pageUri.ToString();

            HtmlDom dom_root = new HtmlDom(html);

            foreach (Tag a in dom_root.searchTags("a"))
            {
                // Only anchors that wrap an image whose alt text contains 詳細 are treated as detail
                // links.
                if (Regex.IsMatch((a.searchTag("img").tryGetAttribute("alt")), @"詳細"))
                {
                    string url = a.tryGetAttribute("href");
                    url = HTMLParser.getAbsoluteURL(baseUrl, url);

                    this.parseDetailInfoPage(url);
                    b_updated = true;
                }
            }

            if (this.cancel)
            {
                return null;
            }
            // A page without any detail link ends the walk, even if it has a next link.
            if (!b_updated)
            {
                return null;
            }

            //次ページを探す
            foreach (Tag tmp_div in dom_root.searchTags("div", "class", "ChangeArea"))
            {
                foreach (Tag tmp_a in tmp_div.searchTags("a"))
                {
                    // The first anchor inside a ChangeArea div whose text contains 次へ gives the
                    // next page. Its href is made absolute against the list page.
                    if (Regex.IsMatch(tmp_a.innerPlainText, @"次へ"))
                    {
                        //リンクを取得
                        string href = tmp_a.tryGetAttribute("href");
                        href = HTMLParser.getAbsoluteURL(baseUrl, href);
                        return href;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 情報取得
        /// </summary>
        /// <param name="pageUrl"></param>
        private void parseDetailInfoPage(string pageUrl)
        {
            if (this.cancel)
            {
                return;
            }

            string html = this.htmlGetter.getHTML(pageUrl, "SJIS");
            HtmlDom dom = new HtmlDom(html);
            CompanyInfo info = new CompanyInfo(this.site);

            //それぞれのテーブル
            foreach (Tag table in dom.searchTags("table"))
            {
                //それぞれの行
                foreach (Tag tr in table.searchTags("tr"))
                {
                    // Every row of every table is passed to the helper as a header/value pair.
                    // Rows with an unknown header change nothing.
                    this.parseDetailInfoHelper(info, tr.searchTag("th"), tr.searchTag("td"));
                }
            }

            int prog = 0;
            // This counter goes up for every detail page, including pages later dropped for
            // lacking a name.
            this.m_finishedNum++;
            if (this.m_allTaskNum > 0)
            {
                // Multiplying before dividing keeps integer precision. For example, 10 pages done
                // out of 40 gives 10*100/40 = 25.
                prog = this.m_finishedNum * 100 / (this.m_allTaskNum);
                this.emitProgressed(prog, this.m_finishedNum + "/" + this.m_allTaskNum + " " + info.name + "　取得");
            }
            else
            {
                this.emitProgressed(prog, info.name + "　取得中");
            }

            // Pages that yielded no company name are not added.
            if (!String.IsNullOrEmpty(info.name))
            {
                if (String.IsNullOrEmpty(info.zipCode))
                {
                    // The zip code is looked up from the address only when the page did not give
                    // one.
                    info.zipCode = ZipCodeGetter.getZipCode(info.address);
                }
                this.addGetCompanyInfo(info);
            }
        }

        /// <summary>
        /// Compares the header text exactly against the known labels and writes the cell text into
        /// the matching field. A later row with the same label overwrites an earlier one.
        /// </summary>
        protected void parseDetailInfoHelper(CompanyInfo info, HtmlDocument.Tag th, HtmlDocument.Tag td)
        {
            string key = th.innerPlainText;
            string val = td.innerPlainText;

            if (key == "企業名")
            {
                info.name = val;
                return;
            }
            else if (key == "URL")
            {
                info.url = val;
                return;
            }
            else if (key == "設立")
            {
                info.foundationDate = val;
                return;
            }
            else if (key == "代表者")
            {
                info.presidentName = val;
                return;
            }
            else if (key == "資本金")
            {
                info.stock = val;
                return;
            }
            else if (key == "従業員数")
            {
                info.employeeNum = val;
                return;
            }
            else if (key == "売上高" ||  key == "年間売上")
            {
                info.sales = val;
                return;
            }
            else if (key == "本社所在地" || key == "本社" || key == "所在地")
            {
                // Cuts from the first ※ to the end of that line. For example, "千代田区1-1※地図" becomes
                // "千代田区1-1".
                val = Regex.Replace(val, "※.+" , "");
                info.address = val;
                return;
            }
            else if (key == "電話番号" || key == "お問合せ先")
            {
                // Tags and newlines are removed from the phone text. The fax is copied from it
                // when the raw cell says one number serves as both TEL and FAX.
                info.tel = HTMLParser.removeTagAndNewline(val);
                if (Regex.IsMatch(val, "TEL／FAX") ||
                    Regex.IsMatch(val, "FAX同じ"))
                {
                    info.fax = info.tel;
                }
                return;
            }
            else if (key == "事業内容")
            {
                // Each line break becomes ", ", so a multi-line description is passed to
                // addIndustry as one string.
                val = Regex.Replace(val, "\n", ", ");
                info.addIndustry(val);
                return;
            }
            else if (key == "選考プロセス")
            {
                // Each line is searched separately for the mail, phone and contact labels. A match
                // on a later line overwrites an earlier one, and a TEL found here also replaces a
                // phone set by an earlier row. For example, the line "TEL：12-34 担当：X" sets tel to
                // 12-34 and managerName to X.
                String[] lines = Regex.Split(val, "\n");
                foreach (string line in lines)
                {
                    //メールか
                    string mail = HTMLParser.capture1(line, @"Mail：([^\s]+)");
                    if (!String.IsNullOrEmpty(mail))
                    {
                        info.mail = mail;
                    }
                    //TELあるか
                    string tel = HTMLParser.capture1(line, @"TEL：([-0-9]+)");
                    if (!String.IsNullOrEmpty(tel))
                    {
                        info.tel = tel;
                    }
                    //担当者あるか
                    string manager = HTMLParser.capture1(line, @"担当：([^\s]+)");
                    if (!String.IsNullOrEmpty(manager))
                    {
                        info.managerName = manager;
                    }
                }
                return;
            }
            else if (key == "担当")
            {
                info.managerName = val;
            }
        }

        private static DataGetterForDomoNet m_instance;
        /// <summary>
        /// Total hits read by parseFirst. A value of 0 means unknown and switches progress to
        /// messages without a count.
        /// </summary>
        private int m_allTaskNum;
        private int m_finishedNum;
    }
}
