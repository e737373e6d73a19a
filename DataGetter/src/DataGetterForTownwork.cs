/*
 * Collects company records from job listing search results. getData fetches the first result page,
 * parseFirst reads the total hit count used for progress, and parseListPage follows each 詳細を見る
 * detail link, then recurses through the 次へ page links. Each detail URL is routed by host to one
 * of four parsers. Each parser builds a CompanyInfo, fills a missing zip code from the address,
 * and stores the record through addGetCompanyInfo only when a name was found. The progress
 * counters and the second getter are singleton instance state, shared by any runs made at the same
 * time.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Utility;
using HtmlDocument;
using System.Text.RegularExpressions;
using Data;

namespace DataGetter {
    /// <summary>
    /// タウンワーク求人ジャパンからデータを取得
    /// 使用上の注意：並行処理はできません。
    /// </summary>
    public class DataGetterForTownwork : DataGetterBaseForCompanyInfo {
        #region シングルトンパターン作法
        const string kBaseURL = @"http://townwork.net/h/r/";
        static DataGetterForTownwork m_instance = null;
        protected override CommonTypes.SourceWebSite site {
            get { return CommonTypes.SourceWebSite.Townwork; }
        }
        /// <summary>
        /// ここから作ったインスタンスを使用してください
        /// </summary>
        public static DataGetterForTownwork instance {
            get {
                if (m_instance == null) {
                    m_instance = new DataGetterForTownwork();
                }
                return m_instance;
            }
        }

        private DataGetterForTownwork() {
            // Partner-site detail pages are fetched through this second getter instance, so those
            // requests leave htmlGetter and its pageUri untouched.
            this.m_getterForHatalike = new HTMLGetterWithCookie();
        }

        /// <summary>
        /// Overrides the base factory so the getter it creates is an HTMLGetterWithCookie.
        /// </summary>
        protected override HTMLGetter createHTMLGetter() {
            return new HTMLGetterWithCookie();
        }
        #endregion

        #region 企業情報取得
        public void getData(string url, string addr, out IList<CompanyInfo> ret) {
            emitProgressed(0, addr + "　会社一覧を取得中");
            m_gettingAddress = addr;
            ret = companyData;
            cancel = false;
            m_finishedNum = 0;
            m_allTaskNum = 2;
            clearGotCompanyInfo();

            // The same first-page HTML feeds both parseFirst (hit count) and parseListPage (first
            // batch of detail links), so that page is requested only once.
            string html = htmlGetter.getHTML(url, TextContentsEncodingJapanese.SJIS);
            this.parseFirst(html);
            this.parseListPage(html);

            emitProgressed(100, addr + "　終了処理中");
        }
        private int m_allTaskNum;
        private int m_finishedNum;
        private string m_gettingAddress;
        private HTMLGetter m_getterForHatalike;
        /// <summary>
        /// はじめのページから取れる情報取って、各種必要な初期化をします。
        /// </summary>
        /// <param name="html"></param>
        private void parseFirst(string html) {
            html = HTMLParser.triming(html, "<!-- Main Contents Start -->", "<!-- 求人情報 -->");
            // Reads a hit count written with commas; for example 1,234 becomes 1234 once the
            // commas are removed. If the capture or the conversion fails, m_allTaskNum becomes 0
            // and progress messages then show names without a percentage.
            string numStr = HTMLParser.capture1(html, @"<span class=""case"">([,0-9]+)</span>件あります");
            try {
                numStr = Regex.Replace(numStr, ",", "");
                this.m_allTaskNum = Convert.ToInt32(numStr);
            } catch (Exception) {
                this.m_allTaskNum = 0;
            }
        }

        /// <summary>
        /// Handles one result page, then recurses into the next, adding one level of recursion per
        /// page. m_finishedNum is incremented only after a detail parser returns, so while the
        /// fifth of 20 entries is parsed the percentage shown is 4 * 100 / 20 = 20. Relative detail
        /// links are resolved against the page URI captured here, before any detail fetch made
        /// through htmlGetter.
        /// </summary>
        private void parseListPage(string html) {
            string pageUrl = htmlGetter.pageUri.ToString();
            HtmlDom dom = new HtmlDom(html);
            foreach (Tag pBtnDetail in dom.searchTags("p", "class", "btn_detail")) {
                Tag a = pBtnDetail.searchTag("a");
                if(a.existsTag("img", "alt", "詳細を見る") == true) {
                    string url = a.tryGetAttribute("href");
                    if (string.IsNullOrEmpty(url) == false) {
                        url = HTMLParser.getAbsoluteURL(pageUrl, url);
                        // Hosts are matched against the link itself here. Links to any other host
                        // go to the generic parser, which routes again by the URI its fetch
                        // reports.
                        if (Regex.IsMatch(url, @"http://www.hatalike.jp/h/r/") == true) {
                            this.parseDetailInfoPage_hatalike(url);
                        } else if (Regex.IsMatch(url, @"http://www.froma.com") == true) {
                            this.parseDetailInfoPage_froma(url);
                        } else {
                            this.parseDetailInfoPage(url);
                        }
                        this.m_finishedNum++;
                    }
                }
            }
            // Cancellation is checked before pagination, so a cancelled run stops after the
            // current page. Each detail parser also returns early on cancel.
            if (cancel) { return; }

            // 次ページへのリンク
            {
                Match m = Regex.Match(html, @"<a href=""(.+?)"".*?><img.*?次へ.*?></a>", RegexOptions.IgnoreCase);
                if (m.Groups.Count == 2) {
                    string url = m.Groups[1].Value;
                    // The next-page href is resolved against the fixed kBaseURL, not the current
                    // page URI.
                    url = HTMLParser.getAbsoluteURL(kBaseURL, url);
                    string nextHtml = htmlGetter.getHTML(url, TextContentsEncodingJapanese.SJIS);
                    this.parseListPage(nextHtml);
                }
            }
        }

        /// <summary>
        /// Fetches the detail page with htmlGetter and decides what to do from the URI that the
        /// getter reports. Pages on the three partner hosts are handed to their own parsers, which
        /// fetch the same url again through m_getterForHatalike. Any other page is read row by row
        /// from its tables.
        /// </summary>
        private void parseDetailInfoPage(string url) {
            if (cancel) { return; }
            string html = htmlGetter.getHTML(url, TextContentsEncodingJapanese.SJIS);
            string pageUrl = htmlGetter.pageUri.ToString();

            if (pageUrl.Contains(@"http://hatalike.yahoo.co.jp")) {
                this.parseDetailInfoPage_hatalike(url);
                return;
            }
            if (pageUrl.Contains(@"http://froma.yahoo.co.jp")) {
                this.parseDetailInfoPage_froma(url);
                return;
            }
            if (pageUrl.Contains(@"http://toranet.yahoo.co.jp")) {
                this.parseDetailInfoPage_toranet(url);
                return;
            }

            HtmlDom dom = new HtmlDom(html);


            html = HTMLParser.triming(html,
                    @"<h3>仕事情報</h3>",
                    @"<!-- Contents End -->");


            CompanyInfo info = new CompanyInfo(CommonTypes.SourceWebSite.Townwork);
            foreach (Tag tr in dom.searchTags("tr")) {
                string trText = tr.innerPlainText;
                // Only rows with exactly one full-width colon are split, key before it and value
                // after. For example, 資本金：1000万円 gives key 資本金 and value 1000万円. Rows with no
                // colon or several colons are skipped.
                if (Regex.Matches(trText, "：").Count == 1) {
                    trText = HTMLParser.removeFirstEndSpaceAndNewLineCode(trText);
                    trText = Regex.Replace(trText, "\\t", "");
                    string key = HTMLParser.capture1(trText, @"(.+)：");
                    string val = HTMLParser.capture1(trText, @"：(.+)");
                    this.parseDetailInfoPage_toranet_helper(info, key, val);
                }
            }

            // The percentage is computed only when a hit count is known, which avoids dividing by
            // zero after parseFirst fell back to 0.
            int percent = 0;
            if (m_allTaskNum > 0) {
                percent = m_finishedNum * 100 / m_allTaskNum;
                emitProgressed(percent, m_finishedNum + "/" + m_allTaskNum + " " + info.name + "　取得");
            } else {
                emitProgressed(percent, info.name + "　取得中");
            }
            // Records without a name are dropped. A missing zip code is looked up from the address
            // before the record is stored.
            if (string.IsNullOrEmpty(info.name) == false) {
                if (string.IsNullOrEmpty(info.zipCode)) {
                    info.zipCode = ZipCodeGetter.getZipCode(info.address);
                }
                this.addGetCompanyInfo(info);
            }
        }

        /// <summary>
        /// ハタラくらしから
        /// </summary>
        /// <param name="url"></param>
        private void parseDetailInfoPage_hatalike(string url) {
            if (cancel) { return; }
            string fullHtml = m_getterForHatalike.getHTML(url, TextContentsEncodingJapanese.SJIS);
            // Most fields come from the rightCol block, cut at its first closing div, and are
            // matched as dt/dd pairs. The contact row is a th/td pair, so it is searched for in
            // fullHtml instead.
            string html = HTMLParser.triming(fullHtml, @"<div class=""rightCol"">", @"</div>");


            CompanyInfo info = new CompanyInfo(CommonTypes.SourceWebSite.Townwork);
            info.name = HTMLParser.capture1(html, @"<dt>会社名</dt>[^<]*<dd>([^<]+?)</dd>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            string trStaff = HTMLParser.capture1(html, @"<dt>代表者</dt>[^<]*<dd>([^<]+?)</dd>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            string stock = HTMLParser.capture1(html, @"<dt>資本金</dt>[^<]*<dd>([^<]+?)</dd>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            string trEmp = HTMLParser.capture1(html, @"<dt>従業員数</dt>[^<]*<dd>([^<]+?)</dd>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            info.address = HTMLParser.capture1(html, @"<dt>所在住所</dt>[^<]*<dd>(.+?)</dd>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            string item = HTMLParser.capture1(html, @"<dt>事業内容</dt>[^<]*<dd>(.+?)</dd>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            info.industry = item;
            string a = HTMLParser.capture1(html, @"<dt>ホームページ</dt>[^<]*<dd>(.+?)</dd>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            // Of the homepage field, only the href of its first link is kept.
            a = HTMLParser.capture1(a, @"<a href=""(.+?)""", RegexOptions.IgnoreCase);
            info.url = a;
            string tel = HTMLParser.capture1(fullHtml, @"<th>連絡先/担当者</th>[^<]*<td>([^<]+?)</td>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            info.tel = tel;
            int percent = 0;
            if (m_allTaskNum > 0) {
                percent = m_finishedNum * 100 / m_allTaskNum;
                emitProgressed(percent, m_finishedNum + "/" + m_allTaskNum + " " + info.name + "　取得");
            } else {
                emitProgressed(percent, info.name + "　取得中");
            }
            if (string.IsNullOrEmpty(info.name) == false) {
                if (string.IsNullOrEmpty(info.zipCode)) {
                    info.zipCode = ZipCodeGetter.getZipCode(info.address);
                }
                this.addGetCompanyInfo(info);
            }
        }

        /// <summary>
        /// はたらき放題から
        /// </summary>
        /// <param name="url"></param>
        private void parseDetailInfoPage_froma(string url) {
            if (cancel) { return; }
            string html = m_getterForHatalike.getHTML(url, TextContentsEncodingJapanese.SJIS);
            CompanyInfo info = new CompanyInfo(CommonTypes.SourceWebSite.Townwork);
            // One pattern captures three things: the shop title paragraph as the name, an optional
            // anchor beside it, and the text after the closing div up to the end of the cell as
            // the address.
            Match m =  Regex.Match(html,
                    @"<div class=""k_shop_title_sec k_clr"">[^<]*" +
                    @"<p>(.*?)</p>[^<]*" +
                    @"(<a.+?</a>)?[^<]*" +
                    @"</div>(.+?)</td>",
                 RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (m.Groups.Count == 4) {
                info.name = m.Groups[1].Value;
                info.address = m.Groups[3].Value;
                // When the anchor exists, it is loaded with m_getterForHatalike. info.url is then
                // set to the URI the getter reports for the loaded page, not to the href itself.
                if (string.IsNullOrEmpty(m.Groups[2].Value) == false) {
                    string a = HTMLParser.capture1(m.Groups[2].Value, @"<a href=""(.+?)""", RegexOptions.IgnoreCase);
                    a = HTMLParser.getAbsoluteURL(m_getterForHatalike.pageUri.ToString(), a);
                    string html2 = m_getterForHatalike.getHTML(a, TextContentsEncodingJapanese.SJIS);
                    a = m_getterForHatalike.pageUri.ToString();
                    info.url = a;
                }
            }
            // Industry is the text that opens the paragraph after the 事業内容 heading, up to the next
            // tag. The phone number comes from the 代表問い合わせ先 row.
            string item = HTMLParser.capture1(html, @"<h2 class=""k_h_lv1"">事業内容</h2>[^<]*" +
                     @"<p>(.+?)<", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            info.industry = item;
            string tel = HTMLParser.capture1(html, @"<th>代表問い合わせ先</th>[^<]*<td>(.+?)</td>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            info.tel = tel;

            int percent = 0;
            if (m_allTaskNum > 0) {
                percent = m_finishedNum * 100 / m_allTaskNum;
                emitProgressed(percent, m_finishedNum + "/" + m_allTaskNum + " " + info.name + "　取得");
            } else {
                emitProgressed(percent, info.name + "　取得中");
            }
            if (string.IsNullOrEmpty(info.name) == false) {
                if (string.IsNullOrEmpty(info.zipCode)) {
                    info.zipCode = ZipCodeGetter.getZipCode(info.address);
                }
                this.addGetCompanyInfo(info);
            }
        }
        
        /// <summary>
        /// Reads two layouts from the same page. The first is the table whose opening row says only
        /// 企業情報; its second row holds blank-line-separated blocks, each a label line followed by
        /// the value. The second is every table row without a nested table, whose first two cells
        /// act as label and value. Both feed the same helper, so a field found in the second pass
        /// overwrites one found in the first.
        /// </summary>
        private void parseDetailInfoPage_toranet(string url) {
            if (cancel) { return; }
            string html = m_getterForHatalike.getHTML(url, TextContentsEncodingJapanese.SJIS);
            HtmlDom dom = new HtmlDom(html);
            // 大きいテーブルが企業情報
            CompanyInfo info = new CompanyInfo(CommonTypes.SourceWebSite.Townwork);
            dom.searchTag("td", "class", "fs-m fh-l");
            foreach (Tag table in dom.searchTags("table")) {
                List<Tag> trs = table.searchTagsInChildren("tr");
                if (trs.Count >= 2 && Regex.IsMatch(trs[0].innerPlainText, @"^\s*企業情報\s*$")) {
                    string onlyTr = trs[1].innerPlainText;
                    // タブを消す
                    onlyTr = Regex.Replace(onlyTr, "\\t", "");
                    // For example, 資本金\n1000万円\n\n従業員数\n50名 splits into two blocks. Each block
                    // gives its first line as the key and the rest as the value.
                    string[] lines = Regex.Split(onlyTr, "\\n\\s*\\n");
                    foreach (string line in lines) {
                        Match m = Regex.Match(line, @"^([^\n]+)\n(.+)$", RegexOptions.Singleline);
                        if (m.Success) {
                            string key = HTMLParser.removeFirstEndSpaceAndNewLineCode(m.Groups[1].Value);
                            string val = m.Groups[2].Value;
                            this.parseDetailInfoPage_toranet_helper(info, key, val);
                        }
                    }
                    // Only the first matching table is read.
                    break;
                }
            }

            // trタグでTeamぽいのある
            foreach (Tag tr in dom.searchTags("tr")) {
                // Rows that wrap a nested table are skipped, so only the innermost rows are read
                // as label/value pairs.
                if (tr.existsTag("table") == true) {
                    continue;
                }
                List<Tag> tds = tr.searchTagsInChildren("td");
                if (tds.Count >= 2) {
                    string key = HTMLParser.removeFirstEndSpaceAndNewLineCode(tds[0].innerPlainText);
                    string val = tds[1].innerPlainText;
                    this.parseDetailInfoPage_toranet_helper(info, key, val);
                }
            }

            int percent = 0;
            if (m_allTaskNum > 0) {
                percent = m_finishedNum * 100 / m_allTaskNum;
                emitProgressed(percent, m_finishedNum + "/" + m_allTaskNum + " " + info.name + "　取得");
            } else {
                emitProgressed(percent, info.name + "　取得中");
            }
            if (string.IsNullOrEmpty(info.name) == false) {
                if (string.IsNullOrEmpty(info.zipCode)) {
                    info.zipCode = ZipCodeGetter.getZipCode(info.address);
                }
                this.addGetCompanyInfo(info);
            }
        }
        /// <summary>
        /// Maps one label to a CompanyInfo field. Whitespace, full-width spaces and the | character
        /// are first removed from the key, so 会 社 名 matches 会社名. Most labels must match exactly,
        /// but any label containing 住所 counts as an address. The first matching rule wins, unknown
        /// labels are ignored, and a later call with the same label replaces the earlier value.
        /// </summary>
        private void parseDetailInfoPage_toranet_helper(CompanyInfo info, string key, string val) {
            if (string.IsNullOrEmpty(key)) { return; }
            key = Regex.Replace(key, @"[\s|　]+", "");
            if (key == "会社名" || key == "社名") {
                info.name = val;
                return;
            }
            if (key == "連絡先/担当者" || key == "連絡先") {
                info.tel = val;
                return;
            }
            if (key.Contains("住所") || key == "本院事務所") {
                info.address = val;
                return;
            }
            if (key == "ホームページ") {
                info.url = val;
                return;
            }
            if (key == "設立") {
                info.foundationDate = val;
                return;
            }
            if (key == "資本金") {
                info.stock = val;
                return;
            }
            if (key == "事業内容") {
                info.industry = val;
                return;
            }
            if (key == "代表者") {
                info.presidentName = val;
                return;
            }
            if (key == "従業員数") {
                info.employeeNum = val;
                return;
            }
            if (key == "売上高") {
                info.sales = val;
                return;
            }
            return;
        }
        #endregion
    }
}
