/*
 * Scrapes a paged job-listing site into CompanyInfo records tagged with the source a subclass
 * returns from site. getData fetches the first list page as Shift-JIS, lets parseFirst read the
 * total hit count, then loops on parseListPage until it returns null. parseListPage sends every
 * detail link on the page to parseDetailInfoPage and returns the next list URL. Each detail page
 * yields one CompanyInfo: its posting start date, an advertisement type chosen from topic blocks
 * and image sizes, and fields that parseDetailInfoPage_helper maps from table rows. m_allTaskNum
 * and m_finishedNum carry progress across these calls, and cancel is checked at page and detail
 * boundaries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

using HtmlDocument;
using Utility;
using Data;
using CommonTypes;

namespace DataGetter
{
    /// <summary>
    /// Agent求人検索用クラス
    /// </summary>
    public abstract class DataGetterForAnBase : DataGetterBaseForCompanyInfo
    {
        // 求人検索ボタンPostリクエスト用データ
        private Dictionary<string, string> m_postData;

        // 全体数
        private int m_allTaskNum;

        // 解析済み数
        private int m_finishedNum;

        // 取得中のアドレス名
        private string m_gettingAddress;

        /// <summary>
        /// protected constructor.
        /// </summary>
        protected DataGetterForAnBase()
        {
            // Created once per instance; getData clears it at the start of every run instead of
            // replacing it.
            m_postData = new Dictionary<string, string>();
        }
    

        /// <summary>
        /// HTML取得クラスを作成
        /// </summary>
        /// <returns>HTML取得クラス</returns>
        protected override HTMLGetter createHTMLGetter()
        {
            // Overrides the base factory so that htmlGetter, which does every list and detail
            // fetch in this class, is an HTMLGetterWithCookie.
            return new HTMLGetterWithCookie();
        }

        /// <summary>
        /// データ取得
        /// </summary>
        /// <param name="url">URL</param>
        /// <param name="addr">取得アドレス名</param>
        /// <param name="ret">結果用テーブル</param>
        public void getData(string url, string addr, out IList<CompanyInfo> ret)
        {
            // Progress starts at 0 before any page is fetched; addr only labels the messages and
            // is kept in m_gettingAddress.
            emitProgressed(0, addr + "　会社一覧を取得中");
            m_gettingAddress = addr;

            // 帰り値初期化
            ret = companyData;

            // フィールド変数初期化
            cancel = false;
            // parseFirst sets m_allTaskNum again right after the first fetch, so this value of 2
            // only lasts until then.
            m_finishedNum = 0;
            m_allTaskNum = 2;

            // Records from an earlier run are cleared before this run adds any through
            // addGetCompanyInfo.
            clearGotCompanyInfo();

            //求人一覧をゲットしたらさっそく解析
            m_postData.Clear();
            // The first list page is used twice: parseFirst reads the hit count from it, and the
            // loop below parses its detail links.
            string html = htmlGetter.getHTML(url, "SJIS");
            parseFirst(html);

            // 求人一覧及び詳細
            while (true)
            {
                // 求人一覧
                url = parseListPage(html);

                // parseListPage builds a non-empty URL whenever it found detail links, so the loop
                // ends only on cancel or on a list page without detail links.
                if (string.IsNullOrEmpty(url))
                {
                    break;
                }

                // 次の一覧ページを取得
                html = htmlGetter.getHTML(url, "SJIS");
            }

            // Reported once paging stops, whether the pages ran out or the run was cancelled.
            emitProgressed(100, addr + "　終了処理中");
        }

        /// <summary>
        /// 最初のページを解析。件数取得
        /// </summary>
        /// <param name="html">html情報</param>
        private void parseFirst(string html)
        {
            // 取得件数を初期化
            m_allTaskNum = 0;

            // トップページ解析
            HtmlDom dom = new HtmlDom(html);
            // Any failure here, such as a missing hit-count span or non-numeric text, leaves
            // m_allTaskNum at 0, and parseDetailInfoPage then reports progress without a
            // percentage.
            try
            {
                string str = dom.searchTag("span", "class", "hitNumber_201112").innerPlainText;
                // Thousands separators are removed before conversion, so "1,234" becomes 1234.
                str = Regex.Replace(str, @",", "");
                m_allTaskNum = Convert.ToInt32(str);
            }
            catch (Exception)
            {
                m_allTaskNum = 0;
            }
        }

        /// <summary>
        /// リスト解析
        /// </summary>
        /// <param name="html">html情報</param>
        /// <returns>次の一覧ページのURL</returns>
        private string parseListPage(string html)
        {
            // A cancelled run returns null before any detail page is fetched, which ends the loop
            // in getData.
            if (cancel)
            {
                return null;
            }

            bool haveAnythingGot = false;
            String next_url;

            //--求人情報ページの解析
            //解析
            next_url = htmlGetter.pageUri.ToString();

            // Detail links are anchors whose opening tag is directly followed by an img with alt
            // 詳細を見る; the captured href is fetched exactly as written.
            MatchCollection mc = Regex.Matches(html, @"<a[^>]*href=""([^""]+)""[^>]*><img[^>]*alt=""詳細を見る""", RegexOptions.IgnoreCase);
            foreach (Match m in mc)
            {
                string url = m.Groups[1].Value;
                parseDetailInfoPage(url);
                haveAnythingGot = true;
            }

            // キャンセル確認
            if (cancel)
            {
                return null;
            }

            // 一個も取得していなかったら中断
            if (!haveAnythingGot)
            {
                // A page without any detail link ends paging even if it still has a next() script.
                return null;
            }

            // 次の求人一覧ページの取得
            {
                // The next page comes from the page's script, read in three steps: first the body
                // of function next() up to its first closing brace, then its var url string, then
                // that URL's V4 value.
                string t = HTMLParser.capture1(html, @"function next\(\)([^}]+)", RegexOptions.Singleline);
                string url = HTMLParser.capture1(t, @"var url = ""([^""]+)""");
                string page = HTMLParser.capture1(url, @"V4=([^&]*)(&?)");

                if (!String.IsNullOrEmpty(page))
                {
                    // Example: url "...?A=1&V4=3&B=2" gives page "3", offset 4 and
                    // "...?A=1&V4=4&B=2". A non-numeric V4 makes Convert.ToInt32 throw, and
                    // nothing here catches it.
                    int offset = Convert.ToInt32(page) + 1;
                    string next_url_final = Regex.Replace(url, @"V4=[^&]*", "V4=" + offset);
                    return next_url_final;
                }
                else
                {
                    // Without a V4 parameter the current page counts as page 1, so "&V4=2" is
                    // appended to request the second.
                    return url + "&V4=2";
                }
            }
        }

        /// <summary>
        /// 情報解析
        /// </summary>
        private void parseDetailInfoPage(string url)
        {
            // A cancelled call returns before fetching, so m_finishedNum is not incremented for
            // it.
            if (cancel)
            {
                return;
            }


            // パース
            string html = htmlGetter.getHTML(url, "SJIS");
            HtmlDom dom = new HtmlDom(html);

            // 取得先
            CompanyInfo info = new CompanyInfo(site);
            info.srcUrl = url;

            // 掲載期間
            string sinji = dom.searchTag("p", "class", "period_201112").innerPlainText;
            // Keeps only the start of the period, made of digits plus 月 and 日: "掲載期間：
            // 12月1日～12月31日" gives "12月1日". Without a match, appearanceDateStr is left untouched.
            sinji = HTMLParser.capture1(sinji, @"掲載期間：[\s]*([0-9月日]+)～");
            if (!String.IsNullOrEmpty(sinji))
            {
                info.appearanceDateStr = sinji;
            }

            //--広告枠取得
            int newsCount = 0;
            if (dom.existsTag("img", "alt", "プラスTOPICS"))
            {
                // Topic blocks are counted only when the プラスTOPICS image is present; otherwise
                // newsCount stays 0.
                newsCount = dom.searchTags("div", "class", "bg_color pa1").Count;
            }

            int normalImgCount = 0;
            int kodawari = 0;
            foreach (Tag img_ in dom.searchTags("img"))
            {
                // A missing or non-numeric width or height, or a missing src, throws, and the
                // empty catch skips that image.
                try
                {
                    string srcUrl = img_.tryGetAttribute("src");
                    int width = Convert.ToInt32(img_.tryGetAttribute("width"));
                    int height = Convert.ToInt32(img_.tryGetAttribute("height"));

                    // Only images whose src contains "/webapp/" count. One of at least 320×240 is
                    // a kodawari image, one of at least 150×110 a normal one, and anything smaller
                    // is ignored.
                    if (srcUrl.Contains("/webapp/"))
                    {
                        if (width >= 320 && height >= 240)
                            kodawari++;
                        else if (width >= 150 && height >= 110)
                            normalImgCount++;
                    }
                }
                catch (Exception)
                {
                }
            }



            // The checks run in priority order: topic count, then no images, two kodawari, three
            // normal, one kodawari, zero kodawari. Example: 0 topics, 1 kodawari and 3 normal
            // images hit the three-normal branch first and get WHITE_WITH_2LOGOS. Four or more
            // topics add no advertise space, and neither do three or more kodawari unless there
            // are exactly three normal images.
            if (newsCount > 0)
            {
                switch (newsCount)
                {
                    case 1:
                        info.addAdvertiseSpace(AdvertiseType.WHITE_WITH_NEW_LOGOS);
                        break;

                    case 2:
                        info.addAdvertiseSpace(AdvertiseType.WHITE_WITH_NEW_BLUE_LOGOS);
                        break;

                    case 3:
                        info.addAdvertiseSpace(AdvertiseType.WHITE_WITH_NEW_RED_LOGOS);
                        break;

                    default:
                        break;
                }
            }
            else if (kodawari + normalImgCount == 0)
            {
                info.addAdvertiseSpace(AdvertiseType.WHITE_WITH_1LOGOS);
            }
            else if (kodawari == 2)
            {
                info.addAdvertiseSpace(AdvertiseType.WHITE_WITH_NEW_LOGOS);
            }
            else if (normalImgCount == 3)
            {
                info.addAdvertiseSpace(AdvertiseType.WHITE_WITH_2LOGOS);
            }
            else if (kodawari == 1)
            {
                info.addAdvertiseSpace(AdvertiseType.WHITE_WITH_3LOGOS);
            }
            else if (kodawari == 0)
            {
                info.addAdvertiseSpace(AdvertiseType.WHITE_WITH_2LOGOS);
            }

            // 求人情報エリア
            foreach (Tag tr in dom.searchTags("tr"))
            {
                // Each row passes only its first th and td children to the helper, which ignores
                // rows whose header text is empty.
                Tag details_key = tr.searchTagInChildren("th");
                Tag details_value = tr.searchTagInChildren("td");

                parseDetailInfoPage_helper(info, details_key, details_value);
            }

            // 解析終了
            int percent = 0;
            // m_finishedNum counts every parsed detail page, including ones later dropped for
            // having no company name.
            m_finishedNum++;
            if (m_allTaskNum > 0)
            {
                // Example: the 5th detail of 200 hits reports 5 * 100 / 200 = 2 percent; integer
                // division rounds down.
                percent = m_finishedNum * 100 / m_allTaskNum;
                emitProgressed(percent, m_finishedNum + "/" + m_allTaskNum + " " + info.name + "　取得");
            }
            else
            {
                emitProgressed(percent, info.name + "　取得中");
            }

            // 情報追加
            // 会社名が無い場合数に数えない
            if (!String.IsNullOrEmpty(info.name))
            {
                // The postal code is looked up from the address only when none was read from the
                // page.
                if (String.IsNullOrEmpty(info.zipCode))
                {
                    // 情報追加
                    info.zipCode = ZipCodeGetter.getZipCode(info.address);
                }

                // 取得した会社情報を追加
                addGetCompanyInfo(info);
            }
        }

        /// <summary>
        /// 登録処理のヘルパー
        /// </summary>
        /// <param name="info">追加先の会社情報</param>
        /// <param name="th">th部</param>
        /// <param name="td">td部</param>
        private void parseDetailInfoPage_helper(CompanyInfo info, Tag th, Tag td)
        {
            // Header and value are trimmed separately, so a row with an empty header is dropped
            // before its value is touched.
            string header = th.innerPlainText;
            string value = td.innerPlainText;
            // 空白文字とか削除
            HTMLParser.removeFirstEndSpaceAndNewLineCode(ref header);

            if (String.IsNullOrEmpty(header))
            {
                return;
            }

            HTMLParser.removeFirstEndSpaceAndNewLineCode(ref value);

            // 解析
            if (header == "会社名")
            {
                // The company name is the last line of the value, so "Group Holdings\nSample Shop"
                // gives "Sample Shop"; the whole value is used when nothing is captured.
                string tName = HTMLParser.capture1(value, @"\n?([^\n]+)$");
                if (!String.IsNullOrEmpty(tName))
                {
                    info.name = tName;
                }
                else
                {
                    info.name = value;
                }

                return;
            }
            else if (header == "所在地")
            {
                info.address = value;
                return;
            }
            else if (header.Contains("電話番号"))
            {
                // tel gets the value with tags and newlines removed, but the FAX check reads the
                // trimmed value. When that value says TEL／FAX or FAX同じ, the same number is stored
                // as fax. Unlike the other branches this one does not return, so it reaches the
                // final header check.
                info.tel = HTMLParser.removeTagAndNewline(value);

                if (Regex.IsMatch(value, @"TEL／FAX") ||
                    Regex.IsMatch(value, @"FAX同じ"))
                {
                    info.fax = info.tel;
                }
            }
            else if (header == "担当")
            {
                // 空白文字とか削除
                info.managerName = HTMLParser.removeTagAndNewline(value);
                return;
            }
            else if (header == "関連URL")
            {
                info.url = HTMLParser.removeTagAndNewline(value);
                return;
            }
            else if (header == "備考")
            {
                info.comment = HTMLParser.removeTagAndNewline(value);
                return;
            }
            else if (header == "事業内容")
            {
                info.enterprise = value;
                // enterprise keeps the trimmed text as shown, while addIndustry receives it with
                // tags and newlines removed.
                info.addIndustry(HTMLParser.removeTagAndNewline(value));
                return;
            }
            else if (header == "職種")
            {
                info.jobKind = value;
                return;
            }

            // 会社情報
            // オプション
            else if (header == "雇用形態")
            {
                // Employment types come from the alt text of each img in the cell, not from the
                // cell's text.
                foreach (Tag img in td.searchTags("img"))
                {
                    info.options1.Add(img.tryGetAttribute("alt"));
                }
            }

            // オプション2
            else if (header == "PRポイント")
            {
                foreach (Tag img in td.searchTags("img"))
                {
                    info.options2.Add(img.tryGetAttribute("alt"));
                }
            }

            // 会社情報
            // 定期一覧には存在せず
            if (Regex.IsMatch(header, @"(募集背景|研修内容|アクセス|応募資格|休日|給与|待遇|仕事内容|勤務(時間|期間))")
                )
            {
                // Rows such as 給与, 休日 or アクセス are not stored, and headers that match no branch
                // above also end here with nothing recorded.
                return;
            }
        }
    }
}
