/*
 * Scrapes a paged part-time job site into CompanyInfo records. getData fetches the first results
 * page as UTF-8, parseFirst reads the total count, and the loop hands each page to parseListPage.
 * That method sends every detail link to parseDetailInfoPage and returns the pager's next link or
 * null. Each detail page yields employment-type and PR options from its header block, fields that
 * parseDetailInfoPage_helper maps from table rows, and a URL-based uniqueId when no phone number
 * was found. m_allTaskNum and m_finishedNum carry progress between the calls, and cancel is
 * checked at page and detail boundaries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Data;
using Utility;
using CommonTypes;
using HtmlDocument;

namespace DataGetter
{
    /// <summary>
    /// マイナビ-検索用クラス
    /// </summary>
    public class DataGetterForMyNaviBaito : DataGetterBaseForCompanyInfo
    {
        private static DataGetterForMyNaviBaito m_instance;

        // 全体数
        private int m_allTaskNum;

        // 解析済み数
        private int m_finishedNum;

        protected override SourceWebSite site
        {
            get
            {
                return SourceWebSite.MyNaviBaito;
            }
        }

        /// <summary>
        /// インスタンス取得
        /// </summary>
        public static DataGetterForMyNaviBaito instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new DataGetterForMyNaviBaito();
                }
                return m_instance;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private DataGetterForMyNaviBaito() { }

        /// <summary>
        /// データ取得
        /// </summary>
        /// <param name="url">URL</param>
        /// <param name="addr">取得アドレス名</param>
        /// <param name="ret">結果用テーブル</param>
        public void getData(string url, string addr, out IList<CompanyInfo> ret)
        {
            emitProgressed(0, addr + "　会社一覧を取得中");

            // 帰り値初期化
            ret = companyData;

            // フィールド変数初期化
            cancel = false;
            m_finishedNum = 0;
            // parseFirst replaces this value right after the first fetch.
            m_allTaskNum = 2;

            // Earlier results are cleared before any new record is added.
            clearGotCompanyInfo();

            // 1ページ目
            string html = htmlGetter.getHTML(url, "UTF-8");
            parseFirst(html);

            // 求人一覧及び詳細
            while (true)
            {
                // 求人一覧
                url = parseListPage(html);

                // The loop ends on cancel, on a page without detail links, or when the pager has
                // no 次 link.
                if (string.IsNullOrEmpty(url))
                {
                    break;
                }

                // 次の一覧ページを取得
                html = htmlGetter.getHTML(url, "UTF-8");
            }

            emitProgressed(100, addr + "　終了処理中");
        }

        /// <summary>
        /// 検索結果の件数取得
        /// </summary>
        /// <param name="html">html情報</param>
        private void parseFirst(string html)
        {
            // 取得件数を初期化
            m_allTaskNum = 0;

            // トップページ解析
            HtmlDom dom = new HtmlDom(html);
            try
            {
                // Example: "1,234件" loses 件 and the comma and becomes 1234. Any failure leaves
                // m_allTaskNum at 0, and progress is then reported without a percentage.
                string str = dom.searchTag("p", "class", "txtNum").searchTag("strong").innerPlainText;
                str = Regex.Replace(str, @"件", "");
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
            if (cancel)
            {
                return null;
            }

            bool haveAnythingGot = false;
            htmlGetter.pageUri.ToString();
            HtmlDom dom = new HtmlDom(html);

            // 求人情報を解析
            foreach (Tag li in dom.searchTags("div", "class", "lstKyujin"))
            {
                foreach (Tag a in li.searchTags("a"))
                {
                    // Only anchors whose image alt contains 詳細をみる are detail links, and their href
                    // is fetched as written.
                    if (a.searchTag("img").tryGetAttribute("alt").Contains("詳細をみる"))
                    {
                        parseDetailInfoPage(a.tryGetAttribute("href"));
                        haveAnythingGot = true;
                    }
                }
            }

            // キャンセル確認
            if (cancel)
            {
                return null;
            }

            // 一個も取得していなかったら中断
            if (!haveAnythingGot)
            {
                // With no detail link, the pager is not read and paging stops.
                return null;
            }


            string rtn = null;
            // The pager list is found by a class pattern rather than an exact class match.
            Tag pageChange = dom.searchTagByReg("ul", "class", "lstPager");
            foreach (Tag li in pageChange.searchTags("a"))
            {
                // The first pager link whose text contains "次" is taken as the next page. Its href
                // is HTML-decoded so entities such as "&amp;" become real URL characters.
                if (li.innerPlainText.Contains("次"))
                {
                    rtn = li.tryGetAttribute("href");
                    rtn = HTMLParser.htmlDecode(rtn);
                    break;
                }
            
            }

            // rtn stays null when no pager link mentions 次, which ends getData's loop.
            return rtn;
        }

        /// <summary>
        /// 情報解析(詳細ページ)
        /// </summary>
        private void parseDetailInfoPage(string url)
        {
            if (cancel)
            {
                return;
            }

            // パース
            string html = htmlGetter.getHTML(url, "UTF-8");

            // 取得先
            CompanyInfo info = new CompanyInfo(SourceWebSite.MyNaviBaito);
            info.srcUrl = url;

            // 日付
            info.appearanceDateStr = DateTime.Today.ToString();

            // 情報取得
            HtmlDom detailDom = new HtmlDom(html);

            // オプション
            Tag optionroup = detailDom.searchTag("div", "class", "boxDtlHead").searchTag("span", "class", "koy");
            // The koy span inside the header block holds employment types as image alt texts. The
            // short form ア・パ is expanded, and exact NEW badges are skipped.
            foreach (Tag li in optionroup.searchTags("img"))
            {
                string option = li.tryGetAttribute("alt");

                if (option == "ア・パ")
                    option = "アルバイト・パート";

                if (!String.IsNullOrEmpty(option) && option != "NEW")
                    info.options1.Add(option);
            }

            // 雇用形態・PR項目読み取り
            Tag optionRegion = detailDom.searchTag("div", "class", "boxDtlHead");
            // Spans whose class matches ico or sho hold PR items; here any alt that contains NEW
            // is skipped, not only an exact NEW.
            foreach (Tag scope in optionRegion.searchTagsByReg("span", "class", "(ico|sho)"))
            {
                foreach (Tag li in scope.searchTags("img"))
                {
                    string option = li.tryGetAttribute("alt");

                    if (!String.IsNullOrEmpty(option) && !option.Contains("NEW"))
                        info.options2.Add(option);
                }
            }


            // 求人情報エリア
            foreach (Tag tr in detailDom.searchTags("tr"))
            {
                // Each row's first th and td are searched at any depth, and their plain texts are
                // passed to the helper.
                String details_key = tr.searchTag("th").innerPlainText;
                String details_value = tr.searchTag("td").innerPlainText;

                parseDetailInfoPage_helper(info, details_key, details_value);
            }

            // 電話番号が無い場合のみ
            if (String.IsNullOrEmpty(info.tel))
            {
                // Only records without a phone get a uniqueId, built from a fixed prefix and the
                // job number; ".../job/12345/" appends "12345".
                info.uniqueId = "MyNaviBaito" + HTMLParser.capture1(url, @"job/([0-9]+)/$");
            }

            // 解析終了
            int percent = 0;
            m_finishedNum++;
            if (m_allTaskNum > 0)
            {
                // Example: 30 done of 600 reports 30 * 100 / 600 = 5 percent.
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
                // The postal code is looked up from the address only when the page gave none.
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
        /// <param name="header">ヘッダー部</param>
        /// <param name="value">追加する内容</param>
        private void parseDetailInfoPage_helper(CompanyInfo info, String header, String value)
        {
            // 空白文字とか削除
            header = HTMLParser.removeFirstEndSpaceAndNewLineCode(header);
            // Both strings are trimmed first, so a header made only of whitespace is rejected as
            // empty.
            value = HTMLParser.removeFirstEndSpaceAndNewLineCode(value);

            if (String.IsNullOrEmpty(header))
            {
                return;
            }

            // 解析
            if (header == "会社・店舗名")
            {
                info.name = value;
                return;
            }
            else if (header == "所在地")
            {
                // Cuts a blank line together with the one line after it, then everything from ※ to
                // the end of its line. "Addr 1-2\n\nNear station" becomes "Addr 1-2".
                value = Regex.Replace(value, @"\n\s*\n.+", "");
                value = Regex.Replace(value, @"※.+", "");
                info.address = value;
                return;
            }
            else if (header == "電話番号")
            {
                info.tel = HTMLParser.removeTagAndNewline(value);

                // When the text says TEL／FAX or FAX同じ, the phone number is reused as the fax.
                if (Regex.IsMatch(value, @"TEL／FAX") ||
                    Regex.IsMatch(value, @"FAX同じ"))
                {
                    info.fax = info.tel;
                    return;
                }
            }
            else if (header == "URL")
            {
                info.url = value;
                return;
            }
            else if (header == "事業内容")
            {
                info.enterprise = value;
                // enterprise keeps the line breaks, while addIndustry gets them as commas, so
                // "Retail\nFood" gives "Retail, Food".
                value = Regex.Replace(value, @"\n", ", ");
                info.addIndustry(value);
                return;
            }
            else if (header == "職種名")
            {
                info.jobKind = value;
                return;
            }

            // 会社情報
            // 定期一覧には存在せず
            else if (Regex.IsMatch(header, @"^(勤務できる曜日|勤務地|応募後の流れ|応募専用ダイヤル|応募方法|待遇・福利厚生|お仕事内容|給与|アクセス|勤務期間|シフト・勤務時間|応募資格)$")
                )
            {
                // These headers must match exactly and are not stored; any other unlisted header
                // is dropped the same way.
                return;
            }
        }

    }
}
