/*
 * Collects salon records from HotPepper Beauty search results. getData fetches the first list
 * page, parseFirst reads the hit count and picks the industry text, and then parseListPage
 * repeatedly visits every detail link on the current page and returns the next page's URL.
 * parseDetailInfoPage builds one CompanyInfo per detail page through the row helper, which may
 * follow a phone link into parseTelPage; that method feeds its rows back into the same helper and
 * the same object. The cancel flag, the counters, the site kind and the industry text are shared
 * across a run and reset at the start of getData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonTypes;
using HtmlDocument;
using Data;
using Utility;
using System.Text.RegularExpressions;

namespace DataGetter
{
    /// <summary>
    /// Collects salon details from HotPepper Beauty listing and detail pages. The pages are read as
    /// UTF-8.
    /// </summary>
    public class DataGetterForHotpepperBeauty : DataGetterBaseForCompanyInfo
    {
        /// <summary>
        /// Passed to every new CompanyInfo as its source site.
        /// </summary>
        protected override SourceWebSite site
        {
            get { return SourceWebSite.HotpepperBeauty; }
        }

        private static DataGetterForHotpepperBeauty m_instance;
        /// <summary>
        /// Created on first access and reused after that, with no locking around creation.
        /// </summary>
        public static DataGetterForHotpepperBeauty instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new DataGetterForHotpepperBeauty();
                }
                return m_instance;
            }
        }

        private DataGetterForHotpepperBeauty()
        { 
        
        }

        /// <summary>
        /// ret is bound to companyData before any page is read, and all counters and collected
        /// entries are reset so that nothing carries over from an earlier run.
        /// </summary>
        public void getData(string url, string addr, out IList<CompanyInfo> ret)
        {
            emitProgressed(0, addr + "　会社一覧を取得中");
            ret = companyData;
            cancel = false;
            m_finishedNum = 0;
            // Overwritten by parseFirst before any detail page is counted.
            m_allTaskNum = 2;
            clearGotCompanyInfo();

            // Must be set before parseFirst, which reads it to choose the industry text.
            m_siteKind = SiteKind.HairSalon;
            // URLs under /kr/ are treated as relaxation salons, and this choice sets the industry
            // text given to every entry.
            if(Regex.IsMatch(url, @"http://beauty.hotpepper.jp/kr/"))
            {
                m_siteKind = SiteKind.RelaxSalon; 
            }

            string html = htmlGetter.getHTML(url, "utf-8");
            HtmlDom dom = new HtmlDom(html);

            // Runs on the first page only; later pages are parsed just for detail and next links.
            parseFirst(dom);

            // Each pass handles a page that has already been fetched, and the loop ends when
            // parseListPage returns null or an empty URL.
            while (true)
            {
                url = parseListPage(dom);

                if (String.IsNullOrEmpty(url))
                {
                    break;
                }
                //次のページを取得
                html = htmlGetter.getHTML(url, "utf-8");
                dom = new HtmlDom(html);
            }

            emitProgressed(100, addr + "　終了処理中");
        }

        private int m_allTaskNum;
        private int m_finishedNum;
        private string m_industry;
        private enum SiteKind
        { 
            HairSalon,
            RelaxSalon
        }
        /// <summary>
        /// Set by getData from the starting URL.
        /// </summary>
        private SiteKind m_siteKind;
        private void parseFirst(HtmlDom dom)
        {
            // Zero means the total is unknown, and progress then shows only the salon name.
            m_allTaskNum = 0;
            // Default industry text, kept if anything below throws before the salon-kind branch.
            m_industry = "美容室, 美容院";
            try
            {
                if (m_siteKind == SiteKind.HairSalon)
                {
                    m_industry = "美容院,美容室,ヘアサロン";
                }
                else
                {
                    m_industry = "美容室, 美容院, リラク＆ビューティーサロン";
                }
                // Commas are stripped, so "12,345" converts to 12345; a missing tag or non-numeric
                // text falls to the catch and leaves 0.
                string nums = dom.searchTag("span", "class", "numberOfResult").innerPlainText;
                string temp = Regex.Replace(nums, @",", "");
                m_allTaskNum = Convert.ToInt32(temp);
            }
            catch (Exception)
            {
                m_allTaskNum = 0;
            }
        }

        /// <summary>
        /// All detail pages of this list page are fetched before the next link is looked up, so
        /// paging advances only after a page is fully processed.
        /// </summary>
        private string parseListPage( HtmlDom dom)
        {
            if (cancel)
            {
                return null;
            }

            string url = htmlGetter.pageUri.ToString();
            //詳細ボタンを取得
            foreach (Tag tag in dom.searchTags("a"))
            {
                // Only anchors whose whole plain text is exactly "詳細を見る" count as detail links.
                if (tag.innerPlainText != "詳細を見る")
                {
                    continue;
                }

                string link = tag.tryGetAttribute("href");
                link = HTMLParser.getAbsoluteURL(url, link);

                //詳細を見る
                parseDetailInfoPage(link);
            }

            // Checked again because cancel may be set while detail pages are being fetched; in
            // that case no next page is returned.
            if (cancel)
            {
                return null;
            }

            // The first link with the text "次へ" is the next page. Without one, paging ends.
            foreach (Tag tag in dom.searchTags("a"))
            {
                if (tag.innerPlainText != "次へ")
                {
                    continue;
                }
                string nextUrl = tag.tryGetAttribute("href");

                //リンクの処理
                nextUrl = HTMLParser.getAbsoluteURL(url, nextUrl);

                return nextUrl;
            }

            // No "次へ" link means this was the last page.
            return null;
        }

        private void parseDetailInfoPage(string url)
        {
            if (cancel)
            {
                return;
            }
            string html = htmlGetter.getHTML(url, "UTF-8");
            HtmlDom dom = new HtmlDom(html);

            // An empty name here still counts toward progress, but the entry is dropped below.
            string name = dom.searchTag("h1", "id", "headSummary").innerPlainText;

            CompanyInfo info = new CompanyInfo(site);
            // The same industry text from parseFirst is given to every salon in the run.
            info.industry = m_industry;
            info.name = name;

            // Every table row on the page is tried. Rows that have no th header are skipped in the
            // helper.
            foreach (Tag child in dom.searchTags("tr"))
            {
                Tag th = child.searchTagInChildren("th");
                Tag td = child.searchTagInChildren("td");
                parseDetailInfoPage_helper(info, th, td);
            }

            // With a known total, for example 30 done out of 120 gives 30*100/120 = 25%.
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

            if (String.IsNullOrEmpty(info.name))
            {
                return;
            }

            // The zip code is looked up from the address only when no row supplied it.
            if (String.IsNullOrEmpty(info.zipCode))
            {
                info.zipCode = ZipCodeGetter.getZipCode(info.address);
            }

            addGetCompanyInfo(info);
        }

        /// <summary>
        /// Some phone numbers sit behind a separate page. Its rows are parsed into the same info
        /// object through the same helper.
        /// </summary>
        private void parseTelPage(string url, CompanyInfo info)
        {
            if (cancel)
            {
                return;
            }
            // An empty link, such as a missing href, means nothing is fetched.
            if (String.IsNullOrEmpty(url))
            {
                return;
            }
            string html = htmlGetter.getHTML(url, "UTF-8");
            HtmlDom dom = new HtmlDom(html);

            // The phone page's rows go through the same helper, so a "電話番号" row there sets tel on
            // this same object.
            foreach (Tag child in dom.searchTags("tr"))
            {
                Tag th = child.searchTagInChildren("th");
                Tag td = child.searchTagInChildren("td");
                parseDetailInfoPage_helper(info, th, td);
            }
        }

        private void parseDetailInfoPage_helper(CompanyInfo info, Tag th, Tag td)
        {
            // Only the header is trimmed; a header that is empty after trimming marks a row to
            // skip.
            string header = th.innerPlainText;
            string value = td.innerPlainText;
            header = HTMLParser.removeFirstEndSpaceAndNewLineCode(header);

            if (String.IsNullOrEmpty(header))
            {
                return;
            }

            // A later "住所" row overwrites an earlier one.
            if (header == "住所")
            {
                info.address = HTMLParser.removeTagAndNewline(value);
            }
            else if(header == "電話番号")
            {
                Tag tag = td.searchTag("a");
                // When the cell only links to "番号を表示", the number is fetched from the linked page
                // and no TEL/FAX check is done here.
                if(tag.innerPlainText.Contains("番号を表示"))
                {
                    string link = tag.tryGetAttribute("href");
                    if (!String.IsNullOrEmpty(link))
                    {
                        // The link is resolved against the page currently loaded in the getter,
                        // which is the detail page at this point.
                        link = HTMLParser.getAbsoluteURL(htmlGetter.pageUri.ToString(), link);
                    }
                    parseTelPage(link, info);
                    return;
                }

                info.tel = HTMLParser.removeTagAndNewline(value);
                // The fax number copies the phone number when the cell says "TEL／FAX" or "FAX同じ".
                if (Regex.IsMatch(value, "TEL／FAX") || Regex.IsMatch(value, "FAX同じ"))
                {
                    info.fax = info.tel;
                }
            }
            else if(header == "お店のホームページ")
            {
                info.url = HTMLParser.removeTagAndNewline(value);
            }
            else if (header == "備考")
            {
                info.comment = HTMLParser.removeTagAndNewline(value);
            } 
        }
    }
}
