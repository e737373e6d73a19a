/*
 * Crawls a Gurunavi restaurant search result and records each shop that has a phone number as a
 * CompanyInfo of industry 飲食業. getData reads the hit count with parseFirst, then walks the result
 * pages. parseListPage extracts shop links from comment-delimited blocks and falls back to
 * parseListPage_2 for pages laid out as an ol list; each returns the 次を表示 URL for the next pass.
 * parseShopPage fetches a shop page, maps its th/td rows onto the record and reports progress from
 * the shared m_finishedNum and m_allTaskNum counters. Pages are fetched as UTF-8.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using HtmlDocument;
using Utility;
using Data;
using CommonTypes;

namespace DataGetter
{
    public class DataGetterForGnavi : DataGetterBaseForCompanyInfo
    {
        // Site
        protected override SourceWebSite site { get { return SourceWebSite.Gnavi; } }
        // URL定数
        const string kBaseURL = @"http://rds.gnavi.co.jp/search/";

        // シングルトンパターン
        static DataGetterForGnavi m_instance;
        public static DataGetterForGnavi instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new DataGetterForGnavi();
                }

                return m_instance;
            }
        }
        private DataGetterForGnavi()
        {
        }

        /// <summary>
        /// データを取得する
        /// </summary>
        /// <param name="url">ターゲットサイトのURL</param>
        /// <param name="addr">住所情報</param>
        /// <param name="ret">取得した会社情報一覧</param>
        public void getData(string url, string addr, out IList<CompanyInfo> ret)
        {
            emitProgressed(0, addr + @"　会社一覧を取得中");

            m_gettingAddress = addr;
            ret = this.companyData;
            this.cancel = false;
            m_finishedNum = 0;
            // Placeholder until parseFirst sets the hit count.
            m_allTaskNum = 2;
            this.clearGotCompanyInfo();

            var html = this.htmlGetter.getHTML(url, "utf-8");

            this.parseFirst(html);
            while (true)
            {

                // The loop ends when the list parser returns null, on cancel or when there is no
                // next link.
                url = this.parseListPage(html);

                if (string.IsNullOrEmpty(url))
                {
                    break;
                }

                html = this.htmlGetter.getHTML(url, "utf-8");
            }

            emitProgressed(100, addr + @"　終了処理中");

        }

        // 取得した店舗数
        int m_allTaskNum;
        int m_finishedNum;
        string m_gettingAddress;

        /// <summary>
        /// 一覧ページから総取得件数の取得
        /// </summary>
        /// <param name="html"></param>
        void parseFirst(string html)
        {
            var dom = new HtmlDocument.HtmlDom(html);
            var node = dom.searchTag("div", "id", "boxh1");

            // The first source is the number before 件 in the boxh1 div, with commas removed:
            // 2,345件 gives 2345. A missing or unconvertible value leaves 0, and only then is the
            // second source tried.
            var num = Utility.HTMLParser.capture1(node.innerPlainText, "([,0-9]+)件", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            try
            {
                num = Regex.Replace(num, ",", "");
                m_allTaskNum = Convert.ToInt32(num);
            }
            catch (Exception)
            {
                m_allTaskNum = 0;
            }
            if (m_allTaskNum != 0)
                return;

            // The second source searches each <dt>, stripped of tags, for 検索結果：N件が該当しました. Every
            // matching dt overwrites the count, so the last one wins, and a bad number resets it
            // to 0.
            var matches = Regex.Matches(html, @"<dt>(.+?)</dt>");

            foreach (Match match in matches)
            {
                var strippedHtml = Utility.HTMLParser.removeTagAndNewline(match.Groups[1].Value);
                var n = Utility.HTMLParser.capture1(strippedHtml, @"検索結果：(.+?)件が該当しました");

                if (!string.IsNullOrEmpty(n))
                {
                    try
                    {
                        n = Regex.Replace(n, ",", "");
                        m_allTaskNum = Convert.ToInt32(n);
                    }
                    catch (Exception)
                    {
                        m_allTaskNum = 0;
                    }
                }
            }
        }

        /// <summary>
        /// 一覧ページから店舗ページURLを取得する
        /// </summary>
        /// <param name="html"></param>
        /// <returns></returns>
        string parseListPage(string html)
        {
            // The base URL for relative links is read before any shop page is fetched through
            // htmlGetter.
            var url = this.htmlGetter.pageUri.ToString();

            // The DOM is built from the HTML before the PR blocks are removed; it is used only to
            // find the next-page link.
            var dom = new HtmlDocument.HtmlDom(html);

            // PRの部分を消す
            html = Regex.Replace(html, @"<!-- - - - - - - - - - - - PR - - - - - - - - - - - - -->.+?<!-- - - - - - - - - - - - PR - - - - - - - - - - - - -->", @"", RegexOptions.Singleline);

            // Shop entries are the text between <!--1件--> and <!--/1件--> after the PR blocks are
            // removed, so shops inside PR blocks are not crawled. When there is no such block, the
            // page is handed to parseListPage_2 with the stripped HTML.
            var matches = Regex.Matches(html, @"<!--1件-->(.+?)<!--/1件-->", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            if (matches.Count == 0)
            {
                return parseListPage_2(html);
            }

            foreach (System.Text.RegularExpressions.Match match in matches)
            {
                var m = match.Groups[1].Value;
                // Only the part from the ShopName marker to the closing td is searched, and its
                // first link is taken as the shop page.
                m = Utility.HTMLParser.triming(m, "<!--ShopName-->", @"</td>");
                var m2 = Regex.Match(m, @"<a href=""(.+?)"".*?>(.+?)</a>", RegexOptions.IgnoreCase);
                // A failed Regex.Match reports a single group, so only an entry with a link
                // reaches parseShopPage.
                if (m2.Groups.Count == 3)
                {
                    var href = m2.Groups[1].Value;
                    href = Utility.HTMLParser.getAbsoluteURL(url, href);
                    this.parseShopPage(href);

                    // Incremented after the shop is parsed, so parseShopPage reports the count of
                    // shops finished before it.
                    m_finishedNum++;
                }
            }

            if (this.cancel)
                return null;

            // 次ページがあるかを判定
            string nextUrl = null;
            {
                // Only the first link whose text is exactly 次を表示 in the rihead div counts; without
                // one, null is returned and paging stops.
                var node = dom.searchTag("div", "id", "rihead");
                foreach (var tag in node.searchTags("a"))
                {
                    if (tag.innerPlainText == "次を表示")
                    {
                        nextUrl = tag.tryGetAttribute("href");
                        nextUrl = Utility.HTMLParser.getAbsoluteURL(url, nextUrl);
                        break;
                    }
                }

                return nextUrl;
            }
        }

        /// <summary>
        /// 一覧ページ(jQueryとか使ってないページ用)から店舗ページURLを取得する
        /// </summary>
        /// <param name="html"></param>
        /// <returns></returns>
        string parseListPage_2(string html)
        {
            var dom = new HtmlDocument.HtmlDom(html);

            var url = this.htmlGetter.pageUri.ToString();

            // Each li of the ol with id ri is one shop, and the link in its p with class name is
            // the shop page; items without that link are skipped.
            var node11 = dom.searchTag("ol", "id", "ri");
            foreach (var node22 in node11.searchTags("li"))
            {
                var node33 = node22.searchTag("p", "class", "name").searchTag("a");
                if (!node33.isEmpty)
                {
                    var href = node33.tryGetAttribute("href");
                    href = Utility.HTMLParser.getAbsoluteURL(url, href);
                    this.parseShopPage(href);

                    m_finishedNum++;
                }
            }

            if (this.cancel)
                return null;


            // 次ページがあるかを判定
            string nextUrl = null;
            {
                var node = dom.searchTag("div", "id", "rihead");
                foreach (var tag in node.searchTags("a"))
                {
                    if (tag.innerPlainText == "次を表示")
                    {
                        nextUrl = tag.tryGetAttribute("href");
                        nextUrl = Utility.HTMLParser.getAbsoluteURL(url, nextUrl);
                        break;
                    }
                }

                return nextUrl;
            }
        }

        /// <summary>
        /// 店舗ページから情報を抽出する
        /// </summary>
        /// <param name="url"></param>
        void parseShopPage(string url)
        {
            int progs = 0;
            if (cancel) return;

            var html = this.htmlGetter.getHTML(url, "utf-8");
            var dom = new HtmlDocument.HtmlDom(html);

            var c = new CompanyInfo(this.site);
            // The industry is fixed for every shop from this site.
            c.industry = "飲食業";

            // Each row's th is the label and its td the value; rows without a label are skipped,
            // and unlisted labels store nothing.
            foreach (var node in dom.searchTags("tr"))
            {
                var name = node.searchTagInChildren("th").innerPlainText;
                var value = node.searchTagInChildren("td").innerPlainText;
                if (string.IsNullOrEmpty(name))
                    continue;

                if (name == "店名")
                {
                    c.name = value;
                }
                else if (name == "住所")
                {
                    c.address = value;
                }
                else if (Regex.IsMatch(name, @"(TEL|ＴＥＬ)"))
                {
                    // A label containing half- or full-width TEL takes the first digit run with
                    // hyphens from the value: 03-1234-5678（予約専用） gives 03-1234-5678. FAX works the
                    // same way.
                    c.tel = Utility.HTMLParser.capture1(value, @"([0-9][-0-9]+)");
                }
                else if (Regex.IsMatch(name, @"(FAX|ＦＡＸ)"))
                {
                    c.fax = Utility.HTMLParser.capture1(value, @"([0-9][-0-9]+)");
                }
                else if (name == "ホームページ")
                {
                    c.url = value;
                }
                else if (name == "メールアドレス")
                {
                    c.mail = value;
                }
                else if (Regex.IsMatch(name, @"^(アクセス|営業時間|総席数|平均予算|駐車場|クレジットカード|飲み放題|定休日|設備・サービス)$"))
                {
                    continue;
                }
            }

            // Without a homepage row, the shop page itself becomes the URL.
            if (string.IsNullOrEmpty(c.url))
                c.url = url;

            // Example: with 50 hits and two shops already done, 2 * 100 / 50 = 4 percent, shown
            // with the text 2/50 followed by the name.
            if (m_allTaskNum > 0)
            {
                progs = m_finishedNum * 100 / m_allTaskNum;
                this.emitProgressed(progs, m_finishedNum + "/" + m_allTaskNum + " " + c.name + @"　取得中");
            }
            else
            {
                this.emitProgressed(progs, c.name + @"　取得中");
            }
            if (!string.IsNullOrEmpty(c.tel) /*電話番号がないと他サイトとの照合ができないので*/)
            {
                if (string.IsNullOrEmpty(c.zipCode))
                {
                    c.zipCode = Utility.ZipCodeGetter.getZipCode(c.address);
                }
                this.addGetCompanyInfo(c);
            }
        }

    }
}
