/*
 * Crawls a Doda job search result listing and turns each posting into a CompanyInfo. getData
 * fetches the first list page, and parseFirst reads the total hit count for progress.
 * parseListPage is then called once per list page. For each posting link it goes through
 * parseSecondPage, which prefers the linked 募集要項 page, to parseDetailInfoPage, and it returns the
 * 次へ URL for the next pass until none is left or cancel is set. parseDetailInfoPage feeds every
 * th/td row to parseDetailInfoHelper, which maps row labels onto CompanyInfo fields. Pages are
 * read as SJIS, and m_finishedNum and m_allTaskNum are shared across the whole crawl for progress
 * messages.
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
    public class DataGetterForDoda : DataGetterBaseForCompanyInfo
    {
        // Site
        protected override SourceWebSite site { get { return SourceWebSite.Doda; } }

        // シングルトンパターン
        static DataGetterForDoda m_instance;
        /// <summary>
        /// Creates the single instance on first read; the constructor is private, so every caller
        /// shares the same counters and fields.
        /// </summary>
        public static DataGetterForDoda instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new DataGetterForDoda();
                }
                return m_instance;
            }
        }
        private DataGetterForDoda()
        {
            this.m_postData = new Dictionary<string, string>();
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

            // The counters are reset here because the singleton keeps them from any earlier
            // getData call; m_allTaskNum gets a placeholder that parseFirst replaces with the
            // site's hit count, or with 0 when that can't be read.
            m_startPage = 0;
            // ret is bound before any fetch, so the caller's variable is assigned even if a later
            // getHTML call throws.
            ret = companyData;
            this.cancel = false;
            m_finishedNum = 0;
            m_allTaskNum = 2;    // 適当な値
            this.clearGotCompanyInfo();

            m_postData.Clear();

            var html = this.htmlGetter.getHTML(url, "SJIS");

            // parseFirst only reads the count; the same first-page HTML is then processed as the
            // first list page inside the loop.
            this.parseFirst(html);
            // Each pass handles one list page; parseListPage returns null on cancel and null or
            // empty when the page has no 次へ link, which ends the loop.
            while (true)
            {

                url = this.parseListPage(html);

                if (string.IsNullOrEmpty(url))
                {
                    break;
                }

                html = this.htmlGetter.getHTML(url, "SJIS");
            }


            emitProgressed(100, addr + @"　終了処理中");
        }

        Dictionary<string, string> m_postData;
        // 取得した数
        int m_allTaskNum;
        int m_finishedNum;
        int m_startPage;

        /// <summary>
        /// 一覧ページから総取得件数を取得する
        /// </summary>
        /// <param name="html"></param>
        /// <returns></returns>
        void parseFirst(string html)
        {
            // Any failure in the lookup or conversion leaves 0, which makes parseDetailInfoPage
            // report progress without a percentage. Example: a red_kensu text of 1,234 loses its
            // comma and becomes 1234.
            m_allTaskNum = 0;
            var dom = new HtmlDocument.HtmlDom(html);
            try
            {
                var node1 = dom.searchTag("div", "class", "site_kensu");
                var children1 = node1.searchTag("span", "class", "red_kensu");
                var num = children1.innerPlainText;
                num = Regex.Replace(num, ",", "");
                m_allTaskNum = Convert.ToInt32(num);
            }
            catch (Exception)
            {
                m_allTaskNum = 0;
            }
        }
        /// <summary>
        /// 一覧ページから詳細ページURLを取得する
        /// </summary>
        /// <param name="html"></param>
        /// <returns></returns>
        string parseListPage(string html)
        {
            if (this.cancel)
                return null;

            // The list page address is captured before the loop because parseSecondPage fetches
            // further pages through the same htmlGetter; relative links on this page are resolved
            // against it.
            var url = this.htmlGetter.pageUri.ToString();

            var dom = new HtmlDocument.HtmlDom(html);
            // Each h2 with class ttl that contains a link is one posting; headings without an a
            // tag are skipped.
            foreach (var node1 in dom.searchTags("h2", "class", "ttl"))
            {
                var node11 = node1.searchTag("a");
                if (!node11.isEmpty)
                {
                    var href = node11.tryGetAttribute("href");
                    href = Utility.HTMLParser.getAbsoluteURL(url, href);
                    this.parseSecondPage(href);
                }
            }

            // Checked again after the postings, so a cancel raised while they were parsed stops
            // paging instead of fetching the next list page.
            if (this.cancel)
                return null;

            // 次ページがあるかを判定
            string nextUrl = null;
            {
                // Only the first link whose text is exactly 次へ counts; when there is none, or its
                // href is empty, the null or empty value ends getData's loop.
                var node = dom.searchTag("div", "class", "number_list");
                foreach (var tag in node.searchTags("a"))
                {
                    if (tag.innerPlainText == "次へ")
                    {
                        // This href is made absolute, like the detail links above.
                        nextUrl = tag.tryGetAttribute("href");
                        if (!string.IsNullOrEmpty(nextUrl))
                        {
                            nextUrl = Utility.HTMLParser.getAbsoluteURL(url, nextUrl);
                        }
                        break;
                    }
                }
                return nextUrl;
            }
        }

        /// <summary>
        /// 検索結果の詳細ページからドキュメント一覧ページURLを取得して、更に詳細情報ページに飛ぶ
        /// </summary>
        /// <param name="pageUrl"></param>
        void parseSecondPage(string pageUrl)
        {
            if (cancel) return;

            var html = this.htmlGetter.getHTML(pageUrl, "SJIS");
            var dom = new HtmlDocument.HtmlDom(html);

            var bFound = false;

            // The first link wrapping an image whose alt is 募集要項 is fetched and parsed instead of
            // this page, and the break stops after that one link.
            foreach (var node1 in dom.searchTags("a"))
            {
                var node2 = node1.searchTag("img");
                var alt = node2.tryGetAttribute("alt");
                if (alt == "募集要項")
                {
                    var url11 = node1.tryGetAttribute("href");
                    url11 = Utility.HTMLParser.getAbsoluteURL(pageUrl, url11);

                    if (cancel) return;
                    var html11 = this.htmlGetter.getHTML(url11, "SJIS");
                    this.parseDetailInfoPage(html11);
                    bFound = true;
                    break;
                }
            }

            // "募集要項"ページが見つからない場合は、そのページから直接抽出する
            if (!bFound)
            {
                this.parseDetailInfoPage(html);
            }
        }

        /// <summary>
        /// 詳細情報ページから情報抽出する
        /// </summary>
        /// <param name="html"></param>
        void parseDetailInfoPage(string html)
        {
            if (cancel) return;
            var dom = new HtmlDocument.HtmlDom(html);

            var c = new CompanyInfo(this.site);

            // 企業名が無いと何もとれない
            {
                // The h2 under the div whose class matches main_ttl_box gives a first name; a 企業名
                // row handled later in parseDetailInfoHelper overwrites it.
                var node1 = dom.searchTagByReg("div", "class", "main_ttl_box");
                var node11 = node1.searchTag("h2");
                var name = node11.innerPlainText;
                c.name = name;
            }

            {
                // The id is taken from the current page URI: an address containing jid__12345
                // yields the uniqueId Doda:12345. This runs before the row loop, where a 企業名 row
                // calls getHTML again.
                string url = this.htmlGetter.pageUri.ToString();
                string jid = Utility.HTMLParser.capture1(url, @"jid__([0-9]+)");
                if (!string.IsNullOrEmpty(jid))
                {
                    c.uniqueId = this.site.ToString() + ':' + jid;
                }
                else
                {
                    DataAPI.instance.sendReport(ReportLevel.Warning, ReportType.Logic, "UniqueID取得失敗:" + url, false);
                }
            }

            // Rows are collected per parent tag so that the rowspan case below can look for the
            // value among the same parent's children.
            foreach (var node2 in dom.allTags)
            {
                foreach (var node3 in node2.searchTagsInChildren("tr"))
                {
                    var th = node3.searchTagInChildren("th");
                    var td = node3.searchTagInChildren("td");

                    //特殊パターン処理
                    if (th.tryGetAttribute("rowspan") == "2" && td.isEmpty)
                    {
                        td = node2.getNextTagInChildren(node3);
                    }

                    this.parseDetailInfoHelper(c, th, td);
                }
            }

            // 警告：パース処理としてはここが終了位置です。この下に情報解析は書いてはいけない。

            // 画面表示
            {
                // m_finishedNum counts every detail page parsed, stored or not. Example: with 120
                // hits, the 3rd page gives 3 * 100 / 120 = 2 by integer division; with
                // m_allTaskNum 0 the message has no count and progs stays 0.
                var progs = 0;
                m_finishedNum++;
                if (m_allTaskNum > 0)
                {
                    progs = m_finishedNum * 100 / m_allTaskNum;
                    this.emitProgressed(progs, m_finishedNum + "/" + m_allTaskNum + " " + c.name + @"　取得");
                }
                else
                {
                    this.emitProgressed(progs, c.name + @"　取得中");
                }

                // Only records with a name are stored; a missing zip code is derived from the
                // address just before the record is added.
                if (!string.IsNullOrEmpty(c.name))
                {
                    if (string.IsNullOrEmpty(c.zipCode))
                    {
                        c.zipCode = Utility.ZipCodeGetter.getZipCode(c.address);
                    }

                    this.addGetCompanyInfo(c);
                }
            }
        }

        protected void parseDetailInfoHelper(CompanyInfo info, Tag th, Tag td)
        {
            var name = th.innerPlainText;
            var value = td.innerPlainText;

            // Character references in the label are decoded and the surrounding spaces and
            // newlines removed, so it compares equal to the literal labels below; a label that
            // ends up empty is ignored.
            name = Utility.HTMLParser.codeToStr(name);

            name = Utility.HTMLParser.removeFirstEndSpaceAndNewLineCode(name);

            if (string.IsNullOrEmpty(name))
            {
                return;
            }

            if (name == "企業名")
            {
                // The link text 企業ホームページ inside the cell is removed from the name. The homepage
                // link's target is fetched, and the first quoted href in its HTML becomes
                // info.url, rather than the link's own address.
                info.name = Regex.Replace(value, @"企業ホームページ", "");
                {
                    var URLNode = td.searchTagByReg("a", "id", "_hlHomePageTopFront");
                    var href = URLNode.tryGetAttribute("href");
                    if (!string.IsNullOrEmpty(href))
                    {
                        href = Utility.HTMLParser.getAbsoluteURL(this.htmlGetter.pageUri.ToString(), href);
                        // The href is HTML-decoded after being made absolute, so entities such as
                        // &amp; in its query string become plain characters before the request.
                        href = Utility.HTMLParser.htmlDecode(href);
                        var subHtml = this.htmlGetter.getHTML(href, "SJIS");
                        var URL = Utility.HTMLParser.capture1(subHtml, "href=[\"'](.+?)[\"']");
                        info.url = URL;
                    }
                }
            }
            else if (name == "設立")
            {
                info.foundationDate = value;
            }
            else if (name == "代表者")
            {
                info.presidentName = value;
            }
            else if (name == "資本金")
            {
                info.stock = value;
            }
            else if (name == "従業員数")
            {
                info.employeeNum = value;
            }
            else if (name == "売上高")
            {
                info.sales = value;
            }
            else if (name == "本社所在地" || name == "所在地")
            {
                // Removes a ※ note and the rest of its line; . does not match a newline, so later
                // lines stay. Example: 東京都港区1-1 ※最寄駅 becomes 東京都港区1-1 followed by a space.
                value = Regex.Replace(value, "※.+", "");
                info.address = value;
            }
            else if (name == "電話番号")
            {
                // The 電話番号 row always replaces tel, even one filled earlier from a contact row.
                // fax is copied from tel when the raw cell says the number serves both, via
                // TEL／FAX or FAX同じ.
                info.tel = Utility.HTMLParser.removeTagAndNewline(value);

                if (Regex.IsMatch(value, "TEL／FAX") || Regex.IsMatch(value, "FAX同じ"))
                {
                    info.fax = info.tel;
                }
            }
            else if (name == "事業内容")
            {
                // Line breaks become a comma and space, so a multi-line description is stored as
                // one entry: A\nB becomes A, B.
                value = Regex.Replace(value, "\n", ", ");
                info.addIndustry(value);
            }
            else if (name == "選考プロセス" || name == "連絡先")
            {
                // Each line is scanned on its own. Mail and manager name take the last matching
                // line, while a TEL or フリーダイヤル number is taken only while tel is still empty.
                // Example: TEL：03-1234-5678 gives 03-1234-5678.
                foreach (var l in Regex.Split(value, "\n"))
                {
                    {   // E-Mail
                        var ss = Utility.HTMLParser.capture1(l, @"Mail[:：]([^\s]+)");
                        if (!string.IsNullOrEmpty(ss))
                        {
                            info.mail = ss;
                        }
                    }
                    {   // TEL
                        var ss = Utility.HTMLParser.capture1(l, "(?:フリーダイヤル|TEL)[:：\\s\u3000]([-0-9]+)");
                        if (!string.IsNullOrEmpty(ss) && string.IsNullOrEmpty(info.tel))
                        {
                            info.tel = ss;
                        }
                    }
                    {   // 担当者
                        var ss = Utility.HTMLParser.capture1(l, @"担当：([^\s]+)");

                        if (string.IsNullOrEmpty(ss))
                        {
                            ss = Utility.HTMLParser.capture1(l, @"採用担当([^\s]+)");
                        }
                        if (!string.IsNullOrEmpty(ss))
                        {
                            info.managerName = ss;
                        }
                    }
                }
                // These fallbacks run over the whole cell after the line scan: getTelCandidate for
                // tel, and getAddressCandidate over the lines for address, each only if that field
                // is still empty.
                if (string.IsNullOrEmpty(info.tel))
                {
                    info.tel = Utility.HTMLParser.getTelCandidate(value);
                }

                if (string.IsNullOrEmpty(info.address))
                {
                    info.address = Utility.HTMLParser.getAddressCandidate(Regex.Split(value, "\n"));
                }
            }
            else if (name == "上場市場名")
            {
            }
            else if (name == "企業の特徴")
            {
            }
            else if (name == "待遇・福利厚生")
            {
            }
            else if (name == "企業HP")
            {
                // The 企業HP row's plain text is taken as the URL and replaces a value set from the
                // 企業名 row if this row comes later.
                info.url = value;
            }
            else if (Regex.IsMatch(name, "^(募集背景|仕事内容|勤務地)$"))
            {
                // 抽出しない項目
            }
        }
    }
}
