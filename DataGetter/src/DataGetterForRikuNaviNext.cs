/*
 * Collects company records from a job site by paging through search results, opening every job
 * detail page and filling a CompanyInfo from it. getData runs two passes: first the main result
 * list, then the list reached through the link whose image alt text contains のみで募集中. parseListPage
 * walks each list until no next-page link remains. parseDetailInfoPage follows an overview link
 * when one exists, then reads dt/dd pairs, font-styled table cells and the 連絡先 row into the
 * record. A record is kept only when it has both a name and a phone number; progress, running
 * totals and the first-pass flag are shared fields that getData resets at each start.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Data;
using Utility;
using HtmlDocument;

namespace DataGetter
{
    /**
     *  リクナビからデータを取得する
     */
    public class DataGetterForRikuNaviNext : DataGetterBaseForCompanyInfo
    {
        private static DataGetterForRikuNaviNext m_instance;
        private Dictionary<string, string> m_postData;
        /// <summary>
        /// Total hit count read by parseFirst; it grows across both passes.
        /// </summary>
        private int m_allTaskNum;
        private int m_finishedNum;
        /// <summary>
        /// True during the first pass; parseDetailInfoPage uses it to scale progress into the first
        /// half.
        /// </summary>
        private bool m_firstHalf;

        /// <summary>
        /// Node set by the caller for the current run; bigCate and smallCate read it through
        /// TreeNodeUtl.getParentNode.
        /// </summary>
        private TreeNode m_node;

        protected override CommonTypes.SourceWebSite site
        {
            get { return CommonTypes.SourceWebSite.RikuNaviNext; }
        }
        public static DataGetterForRikuNaviNext instance
        {
            get
            {
                if (m_instance == null) { m_instance = new DataGetterForRikuNaviNext(); }
                return m_instance;
            }
        }

        /// <summary>
        /// Supplies the getter the base class uses: a cookie-keeping one, so the session carries
        /// across the list and detail requests.
        /// </summary>
        protected override Utility.HTMLGetter createHTMLGetter()
        {
            return new HTMLGetterWithCookie();
        }

        public string bigCate
        {
            get
            {
                // Text of the node TreeNodeUtl.getParentNode returns for level 0 of the current
                // node, or an empty string when it returns null.
                var ret = TreeNodeUtl.getParentNode(m_node, 0);
                if (ret == null) { return ""; }
                return ret.Text;

            }

        }

        public string smallCate
        {
            get
            {
                var ret = TreeNodeUtl.getParentNode(m_node, 1);
                if (ret == null) { return ""; }
                return ret.Text;

            }
        }

        private DataGetterForRikuNaviNext()
        {
            m_postData = new Dictionary<string, string>();
        }

        public void getData(string url, string addr, TreeNode tn, out IList<CompanyInfo> ret)
        {
            emitProgressed(0, addr + "　会社一覧を取得中");

            m_node = tn;

            // The out argument is set to the inherited companyData before any request, so the
            // caller holds it even if a fetch throws.
            ret = companyData;

            cancel = false;
            m_finishedNum = 0;
            m_allTaskNum = 0;

            clearGotCompanyInfo();

            m_postData.Clear();
            m_firstHalf = true;

            //最初の一覧をパースする
            string html1 = htmlGetter.getHTML(url, "SJIS");
            // The page address the getter reports after this request serves as the base for the
            // relative links read from the last list page below.
            string listPageUrl = htmlGetter.pageUri.ToString();

            parseFirst(html1); //全体の件数を調べておく

            // Each call parses one list page and returns the next page's URL. The loop ends on
            // null or empty, which also happens after cancel or on a page without detail links, so
            // html1 ends up holding the last list page fetched.
            while (true)
            {
                url = parseListPage(html1);
                if (string.IsNullOrEmpty(url)) { break; }

                html1 = htmlGetter.getHTML(url, "SJIS");
                listPageUrl = htmlGetter.pageUri.ToString();
            }


            HtmlDom dom1 = new HtmlDom(html1);
            // The second-pass link is looked for on that last page only. url is still null or
            // empty from the loop above, so if no anchor's image alt contains のみで募集中, the second
            // pass is skipped.
            foreach(Tag a in dom1.searchTags("a"))
            {
                var imgTag = a.searchTag("img");
                if (Regex.IsMatch(imgTag.tryGetAttribute("alt"), "のみで募集中"))
                {
                    url = a.tryGetAttribute("href");
                    url = HTMLParser.getAbsoluteURL(listPageUrl, url);
                    break;
                }
            }
            m_firstHalf = false;

            //次に「のみで募集中」の一覧をパースする
            if (!cancel && !string.IsNullOrEmpty(url))
            {
                html1 = htmlGetter.getHTML(url, "SJIS");

                // Adds the second list's hit count to the running total, so second-pass progress
                // is measured against both lists together.
                parseFirst(html1); //全体の件数を調べておく

                while (true)
                {
                    url = parseListPage(html1);
                    if (string.IsNullOrEmpty(url)) { break; }

                    html1 = htmlGetter.getHTML(url, "SJIS");
                }
            }

            emitProgressed(100, addr + "　終了処理中");
        }

        private void parseFirst(string html)
        {
            HtmlDom dom = new HtmlDom(html);

            // Only the first span of class hit_number whose text converts to an integer after
            // removing commas is added; for example, "1,234" adds 1234. A span that fails to
            // convert resets the total to 0, and the next span is tried.
            foreach (Tag span in dom.searchTags("span", "class", "hit_number"))
            {
                try
                {
                    string txt = Regex.Replace(span.innerPlainText, ",", "");
                    m_allTaskNum += Convert.ToInt32(txt);
                    return;
                }
                catch (Exception)
                {
                    m_allTaskNum = 0;
                }
            }
        }

        private string parseListPage(string html)
        {
            if (cancel) { return null; }

            bool hit = false;
            // Read before parseDetailInfoPage issues further requests through the same getter, so
            // the links here resolve against this list page.
            string currUrl = htmlGetter.pageUri.ToString();

            HtmlDom dom = new HtmlDom(html);

            foreach (Tag a in dom.searchTags("a"))
            {
                // Detail links are anchors whose image alt contains 詳しく見る; each is fetched and
                // parsed right away.
                if (Regex.IsMatch(a.searchTag("img").tryGetAttribute("alt"), "詳しく見る"))
                {
                    string infoUrl = a.tryGetAttribute("href");
                    infoUrl = HTMLParser.getAbsoluteURL(currUrl, infoUrl);
                    parseDetailInfoPage(infoUrl, false);
                    hit = true;
                }
            }
            if (cancel) { return null; }
            // A page without detail links ends paging even if it has a next-page link.
            if (!hit)
            {
                return null;
            }
            else
            {
                string nextPageUrl = null;
                // Takes the first anchor whose text contains 次のページ; the result is null when there
                // is none, which ends the loop in getData.
                foreach (Tag a in dom.searchTags("a"))
                {
                    if (Regex.IsMatch(a.innerPlainText, "次のページ"))
                    {
                        nextPageUrl = a.tryGetAttribute("href");
                        nextPageUrl = HTMLParser.getAbsoluteURL(currUrl, nextPageUrl);
                        break;
                    }
                }
                return nextPageUrl;
            }
        }

        /**
         *  求人詳細情報のページ
         */
        public void parseDetailInfoPage(string pageUrl, bool tabExists)
        {
            if (cancel) { return; }

            string html = htmlGetter.getHTML(pageUrl, "SJIS");

            HtmlDom dom = new HtmlDom(html);
            // When the page links to an overview page through an image with alt 求人概要を見る, that page
            // is parsed instead and this one contributes nothing. The recursive call repeats the
            // check on the linked page.
            foreach (Tag a in dom.searchTags("a"))
            {
                if (a.existsTag("img", "alt", "求人概要を見る"))
                {
                    string href = a.tryGetAttribute("href");
                    href = HTMLParser.getAbsoluteURL(pageUrl, href);
                    parseDetailInfoPage(href, true);
                    return;
                }
            }
            CompanyInfo info = new CompanyInfo(site);

            // The name is the part of the h1 text before の求人概要, or the whole h1 text when that
            // pattern is absent; a 企業名 field found below overrides it.
            string biko = dom.searchTag("h1").innerPlainText;
            info.name = HTMLParser.capture1(biko, @"(.+)の求人概要");
            if (string.IsNullOrEmpty(info.name))
            {
                info.name = biko;
            }

            foreach (Tag dt in dom.searchTags("dt"))
            {
                // Pairs each dt with the tag getNextTag returns for it, and skips the pair unless
                // that tag is a dd.
                Tag dd = dom.getNextTag(dt);
                if (dd.tagName != "dd") { continue; }

                string header = dt.innerPlainText;
                string value = dd.innerPlainText;

                parseDetailInfoHelper(info, header, value);
            }

            foreach(Tag td in dom.searchTags("td"))
            {
                string header = null;
                string value = null;

                // Within each cell, fonts of class QWZ10-130 are read: color #5e492b, in any
                // letter case, gives the label, and exactly #555555 gives the value. When several
                // match, the last one wins, and a pair is used only if both were found.
                foreach (Tag font in td.searchTagsInChildren("font", "class", "QWZ10-130"))
                {
                    if (Regex.IsMatch(font.tryGetAttribute("color"),
                        "#5e492b", RegexOptions.IgnoreCase))
                    {
                        header = font.innerPlainText;
                        header = Regex.Replace(header, @"[■：]", "");
                        header = Regex.Replace(header, @"&nbsp;", "");
                    }
                    else if (font.tryGetAttribute("color") == "#555555")
                    {
                        value = font.innerPlainText;
                    }
                }

                if (!string.IsNullOrEmpty(header) && value != null)
                {
                    parseDetailInfoHelper(info, header, value);
                }
            }


            foreach (Tag tr in dom.searchTags("tr"))
            {
                Tag th = tr.searchTagInChildren("th");
                Tag td = tr.searchTagInChildren("td");

                // The contact block is the td beside a th whose text is exactly 連絡先.
                if (th.innerPlainText == "連絡先")
                {
                    parseContact(info, td);
                }
            }

            int progress = 0;

            // Suppose a first list of 40 hits: it reaches 40*50/40 = 50 at its end. If the second
            // list adds 20, the total becomes 60, the next record reports 41*100/60 = 68, and the
            // run ends at 60*100/60 = 100. With no known total, the percentage stays 0.
            m_finishedNum++;
            if (m_allTaskNum > 0)
            {
                if (m_firstHalf)
                {
                    progress = m_finishedNum * 50 / m_allTaskNum;
                }
                else
                {
                    progress = m_finishedNum * 100 / m_allTaskNum;
                }
                emitProgressed(progress, m_finishedNum.ToString() + " " + info.name + "　取得");
            }
            else
            {
                emitProgressed(progress, info.name + "　取得中");
            }


            // Records without both a name and a phone number are dropped; the zip code is looked
            // up from the address only when the page gave none.
            if (!string.IsNullOrEmpty(info.name) && !string.IsNullOrEmpty(info.tel))
            {
                if (string.IsNullOrEmpty(info.zipCode))
                {
                    info.zipCode = ZipCodeGetter.getZipCode(info.address);
                }

                addGetCompanyInfo(info);
            }
        }

        protected void parseDetailInfoHelper(CompanyInfo info, string header, string value)
        {
            // Labels are normalised by trimming and removing ■, ： and &nbsp;, so "■企業名：" matches
            // 企業名. The first matching label sets its field and returns.
            HTMLParser.removeFirstEndSpaceAndNewLineCode(ref header);
            header = Regex.Replace(header, @"[■：]", "");
            header = Regex.Replace(header, @"&nbsp;", "");

            if (header == "企業名") { info.name = value; return; }
            if (header == "URL") { info.url = value; return; }
            if (header == "設立") { info.foundationDate = value; return; }
            if (header == "代表者") { info.presidentName = value; return; }
            if (header == "資本金") { info.stock = value; return; }
            if (header == "従業員数") { info.employeeNum = value; return; }
            if (header == "売上高" || header == "年間売上") { info.sales = value; return; }
            if (header == "本社所在地" || header == "本社" || header == "所在地" || header == "事業所")
            {
                // Everything from ※ to the end of that line is removed, so a value like
                // "大阪府大阪市北区1-1 ※転勤なし" keeps only the part before ※.
                value = Regex.Replace(value, "※.+", "");
                info.address = value;
                return;
            }
            if (header == "電話番号" || header == "お問合せ先")
            {
                info.tel = HTMLParser.removeTagAndNewline(value);
                // When the value marks the number as shared by phone and fax, the same number is
                // copied to fax.
                if (Regex.IsMatch(value, "TEL／FAX") || Regex.IsMatch(value, "FAX同じ"))
                {
                    info.fax = info.tel;
                }
                return;
            }
            if (header == "事業内容")
            {
                value = Regex.Replace(value, "\n", ", ");
                info.addIndustry(value);
                return;
            }
            if (header == "選考プロセス")
            {
                // Each line may carry a mail address, phone number or contact name after the
                // full-width colon. A later line overrides an earlier one, and a phone found here
                // replaces any set before.
                foreach (string line in Regex.Split(value, "\n"))
                {
                    string mail = HTMLParser.capture1(line, @"Mail：([\S]+)");
                    if (!string.IsNullOrEmpty(mail)){ info.mail = mail; }

                    string tel = HTMLParser.capture1(line, @"TEL：([-0-9]+)");
                    if (!string.IsNullOrEmpty(tel)){ info.tel = tel; }

                    string manager = HTMLParser.capture1(line, @"担当：([\S]+)");
                    if (!string.IsNullOrEmpty(manager)){ info.managerName= manager; }
                }
                return;
            }
            if (header == "担当")
            {
                info.managerName = value;
                return;
            }
            // These labels carry nothing to store; they end the method the same way as any unknown
            // label.
            if (Regex.IsMatch(header, @"^(勤務地|仕事の内容|業種|休日・休暇|給与|待遇(・福利厚生)?|勤務時間|募集の背景|対象となる方)$")) { return; }
        }

        private void parseContact(CompanyInfo info, Tag tag)
        {
            string ret = tag.innerPlainText;
            HTMLParser.removeFirstEndSpaceAndNewLineCode(ref ret);

            // Later matching lines override earlier ones. A run of at least nine half- or
            // full-width digits or hyphens sets tel, any line with @ sets mail, and 〒 followed by
            // six or more digits or hyphens sets address.
            string[] lines = Regex.Split(ret, "\n");
            foreach (string line in lines)
            {
                if (Regex.IsMatch(line, "[-0-9０-９]{9,}"))
                {
                    info.tel = line;
                }

                if (line.Contains("@")) { info.mail = line; }

                if (Regex.IsMatch(line, @"〒[-0-9]{6,}")) { info.address = line; }
            }
            // Only when no postal-code line was found is an address guessed from all lines by
            // getAddressCandidate.
            if (string.IsNullOrEmpty(info.address)) { info.address = HTMLParser.getAddressCandidate(lines); }

            Tag a = tag.searchTag("a");
            // Only the first anchor of the block is checked. If its text is ホームページ, the linked
            // page is fetched, and the href of its first anchor with text こちら becomes the company
            // URL as written, without resolving.
            if (a.innerPlainText == "ホームページ")
            {
                string url = a.tryGetAttribute("href");
                // Resolved through the getter rather than against the detail page URL passed to
                // parseDetailInfoPage.
                url = htmlGetter.relativeToAbsolute(url).ToString();
                string html = htmlGetter.getHTML(url, "SJIS");

                HtmlDom dom = new HtmlDom(html);
                foreach (Tag aa in dom.searchTags("a"))
                {
                    if (aa.innerPlainText == "こちら")
                    {
                        info.url = aa.tryGetAttribute("href");
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the index in dom.allTags of the first table containing a QWZ12-130-B font whose
        /// text is exactly 募集要項, or -1 when there is none.
        /// </summary>
        private int getIdxBoshuYoko(HtmlDom dom)
        {
            foreach (Tag table in dom.searchTags("table"))
            {
                foreach (Tag font in table.searchTags("font", "class", "QWZ12-130-B"))
                {
                    if (font.innerPlainText == "募集要項")
                    {
                        return dom.allTags.IndexOf(table);
                    }
                }
            }
            return -1;
        }
    }
}
