/*
 * Collects store operator records from shopping search results. getData fetches the first page by
 * GET, and parseFirst reads the total hit count from the first MdHead block that yields one. The
 * loop then calls parseListPage, which processes every ストア情報 link and returns the next page's URL
 * or null. Each store's info.html page is read row by row through parseDetailInfoHelper, and a
 * record is stored only when it has both a name and a phone number. The counters are singleton
 * instance state, shared by any runs made at the same time.
 */
using System;
using System.Collections.Generic;
using Utility;
using System.Text.RegularExpressions;
using HtmlDocument;
using Data;

namespace DataGetter {
    /// <summary>
    /// Yahooショッピングからデータを取得します。
    /// 使用上の注意：並行処理はできません。
    /// </summary>
    public class DataGetterForYahooShopping : DataGetterBaseForCompanyInfo {
        #region シングルトンパターン作法
        static DataGetterForYahooShopping m_instance = null;
        protected override CommonTypes.SourceWebSite site {
            get { return CommonTypes.SourceWebSite.YahooShopping; }
        }

        public static DataGetterForYahooShopping instance {
            get {
                if (m_instance == null) {
                    m_instance = new DataGetterForYahooShopping();
                }
                return m_instance;
            }
        }

        protected override HTMLGetter createHTMLGetter() {
            return new HTMLGetterWithCookie();
        }

        private DataGetterForYahooShopping() { }
        #endregion
        #region 汎用メソッド

        public void getData(string url, string addr, out IList<CompanyInfo> ret) {
            emitProgressed(0, addr + "　会社一覧を取得中");
            ret = companyData;
            cancel = false;
            m_finishedNum = 0;
            m_allTaskNum = 2;
            clearGotCompanyInfo();

            string html = "";

            // Getの時
            Dictionary<string, string> Parameters = new Dictionary<string, string>();
            html = htmlGetter.getHTMLWithGet(url, TextContentsEncodingJapanese.EUC_JP, Parameters);
            this.parseFirst(html);

            // Paging is a loop, not recursion. It ends when parseListPage returns null, which
            // happens on cancel, on a page with no ストア情報 link (even if a next link exists), or
            // when no dvPts2 block holds a 次のページ link.
            while (true) {
                url = parseListPage(html);
                if (string.IsNullOrEmpty(url)) { break; }
                html = htmlGetter.getHTMLWithGet(url, TextContentsEncodingJapanese.EUC_JP, new Dictionary<string, string>());
            }
            emitProgressed(100, addr + "　終了処理中");
        }
        private int m_allTaskNum;
        private int m_finishedNum;
        /// <summary>
        /// はじめのページから取れる情報取って、各種必要な初期化をします。
        /// </summary>
        /// <param name="html"></param>
        private void parseFirst(string html) {
            m_allTaskNum = 0;
            HtmlDom dom = new HtmlDom(html);
            foreach (Tag mdHead in dom.searchTags("div", "class", "MdHead")) {
                try {
                    // Accepts a count such as 1,234件中 or 1,234 件中. A block that fails to parse
                    // sets 0 and the scan moves on, stopping at the first positive count.
                    string numStr = HTMLParser.capture1(mdHead.innerPlainText, @"([,0-9]+)\s?件中");
                    numStr = Regex.Replace(numStr, ",", "");
                    this.m_allTaskNum = Convert.ToInt32(numStr);
                } catch (Exception) {
                    m_allTaskNum = 0;
                }
                if (m_allTaskNum > 0) { break; }
            }
        }

        private string parseListPage(string html) {
            if (this.cancel) { return null; }

            bool findInfo = false;

            // Store links go to parseDetailInfoPage as raw hrefs. Only the next-page link is
            // resolved against this page's URI.
            string pageUrl = this.htmlGetter.pageUri.ToString();
            HtmlDom dom = new HtmlDom(html);
            foreach (Tag a in dom.searchTags("a")) {
                if (a.innerPlainText == "ストア情報") {
                    string url = a.tryGetAttribute("href");
                    this.parseDetailInfoPage(url);
                    findInfo = true;
                }
            }
            if (cancel) { return null; }
            if (findInfo == false) { return null; }

            // 次ページへのリンク
            foreach (Tag mdHead in dom.searchTags("div", "class", "dvPts2")) {
                foreach (Tag a in mdHead.searchTags("a")) {
                    if (Regex.IsMatch(a.innerPlainText, "次のページ") == true) {
                        string url = a.tryGetAttribute("href");
                        url = HTMLParser.getAbsoluteURL(pageUrl, url);
                        return url;
                    }
                }
            }
            return null;
        }

        private void parseDetailInfoPage(string pageUrl) {
            if (cancel) { return; }
            CompanyInfo info = new CompanyInfo(CommonTypes.SourceWebSite.YahooShopping);
            // レヴューのページがデフォなので"info.html"に変更
            pageUrl = HTMLParser.getAbsoluteURL(pageUrl, @"info.html");
            string html = htmlGetter.getHTML(pageUrl, TextContentsEncodingJapanese.EUC_JP);
            HtmlDom dom = new HtmlDom(html);
            // trタグ内ある
            foreach (Tag tr in dom.searchTags("tr")) {
                parseDetailInfoHelper(info, tr.searchTagInChildren("th"), tr.searchTagInChildren("td"));
            }

            int percent = 0;
            // The counter is advanced before reporting, so the fifth of 20 stores shows 5 * 100 /
            // 20 = 25.
            m_finishedNum++;
            if (m_allTaskNum > 0) {
                percent = m_finishedNum * 100 / m_allTaskNum;
                emitProgressed(percent, m_finishedNum + "/" + m_allTaskNum + " " + info.name + "　取得");
            } else {
                emitProgressed(percent, info.name + "　取得中");
            }
            // Stores without a phone number are dropped, as are nameless ones.
            if (string.IsNullOrEmpty(info.name) == false && string.IsNullOrEmpty(info.tel) == false) {
                if (string.IsNullOrEmpty(info.zipCode)) {
                    info.zipCode = ZipCodeGetter.getZipCode(info.address);
                }

                this.addGetCompanyInfo(info);
            }
        }
        /// <summary>
        /// Compares the th text as a label against the td text as its value. Each matched label
        /// sets one field and returns, and a repeated label overwrites the earlier value. The
        /// exceptions are the inquiry phone and inquiry fax labels, which fill tel and fax only
        /// when these are still empty.
        /// </summary>
        protected void parseDetailInfoHelper(CompanyInfo info, Tag th, Tag td) {
            string item = th.innerPlainText;
            string val = td.innerPlainText;

            if (string.IsNullOrEmpty(item)) { return; }
            if (item == "企業名" || item == "販売業者" || item.Contains("会社名")) {
                info.name = val; return;
            }
            if (item == "URL" || item == "ホームページアドレス") {
                info.url = val; return;
            }
            if (item == "設立") {
                info.foundationDate = val; return;
            }
            if (item == "代表者" || item == "運営統括責任者名" || item == "販売責任者") {
                info.presidentName = val; return;
            }
            if (item == "資本金") {
                info.stock = val; return;
            }
            if (item == "従業員数") {
                info.employeeNum = val; return;
            }
            if (item == "売上高" || item == "年間売上") {
                info.sales = val; return;
            }
            if (item == "郵便番号") {
                info.zipCode = val; return;
            }
            if (item == "本社所在地" || item == "本社" ||
                item == "所在地" || item == "住所") {
                // Everything from a ※ note to the end of that line is removed from the address.
                val = Regex.Replace(val, "※.+", "");
                info.address = val;
                return;
            }
            if (item == "電話番号" || item == "お問合せ先") {
                // tel has tags and newlines removed. If the raw text says TEL／FAX or FAX同じ, the
                // same number is copied to fax.
                info.tel = HTMLParser.removeTagAndNewline(val);
                if (Regex.IsMatch(val, "TEL／FAX") || Regex.IsMatch(val, "FAX同じ")) {
                    info.fax = info.tel;
                }
                return;
            }
            if (item == "お問い合わせ電話番号") {
                if (string.IsNullOrEmpty(info.tel)) {
                    info.tel = val;
                }
                return;
            }
            if (item == "ファックス番号") {
                info.fax = val;
                return;
            }
            if (item == "お問い合わせファックス番号") {
                if (string.IsNullOrEmpty(info.fax)) {
                    info.fax = val;
                }
                return;
            }
            if (item.Contains("メールアドレス")) {
                info.mail = val; return;
            }
            if (item == "事業内容") {
                // A multi-line business description becomes one comma-separated line before
                // addIndustry.
                val = Regex.Replace(val, "\n", ", ");
                info.addIndustry(val);
                return;
            }
            if (item == "担当" || item == "お問い合わせ窓口") {
                info.managerName = val; return;
            }
            if (item == "ストア紹介") {
                info.comment = val; 
            }
        }
        #endregion
    }
}
