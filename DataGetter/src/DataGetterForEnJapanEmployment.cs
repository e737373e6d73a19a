/*
 * Collects company records from a job-listing site's search results into companyData. getData
 * fetches the first result page, and parseFirst reads the total hit count used for progress.
 * parseListPage then handles every detail link on a page and returns the absolute URL of the next
 * page; getData fetches that URL and repeats until null comes back. parseDetailInfoPage builds one
 * CompanyInfo per detail page from its th/td rows and adds it only when a name was found. The
 * cancel flag and the m_finishedNum/m_allTaskNum counters are shared across these calls.
 */
using CommonTypes;
using Data;
using HtmlDocument;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Utility;


namespace DataGetter
{

    /// <summary>
    /// en-japan.comから会社データを取得するクラス
    /// シングルトン
    /// </summary>
    public class DataGetterForEnJapanEmployment : DataGetterBaseForCompanyInfo
    {

        private static DataGetterForEnJapanEmployment m_instance;

        /// <summary>
        /// 求人情報検索用のHTTP POSTで使うデータ
        /// </summary>
        private Dictionary<string, string> m_postData;

        /// <summary>
        /// 会社情報取得数の目測値
        /// </summary>
        private int m_allTaskNum;

        /// <summary>
        /// 終了した作業数
        /// </summary>
        private int m_finishedNum;
        private string m_gettingAddress;


        protected override SourceWebSite site
        {
            get { return SourceWebSite.EnJapanEmployment; }
        }


        /// <summary>
        /// DataGetterForEnJapanEmploymentのインスタンスを取得する
        /// </summary>
        public static DataGetterForEnJapanEmployment instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new DataGetterForEnJapanEmployment();
                }
                return m_instance;
            }
        }


        private DataGetterForEnJapanEmployment()
        {
            m_postData = new Dictionary<string, string>();
        }


        /// <summary>
        /// 求人情報検索結果の企業情報を取得する
        /// </summary>
        /// <param name="url">求人情報検索結果の先頭ページのURL</param>
        /// <param name="addr">データ取得対象住所</param>
        /// <param name="ret">結果を格納するCompanyInfoList</param>
        public void getData(string url, string addr, out IList<CompanyInfo> ret)
        {
            emitProgressed(0, addr + "　会社一覧を取得中");
            this.m_gettingAddress = addr;
            // ret is bound to companyData before any fetch, so it is assigned even when a later
            // request throws.
            ret = this.companyData;
            this.cancel = false;
            this.m_finishedNum = 0;
            // parseFirst overwrites this value at once; the divisor used for progress comes from
            // the page's hit count.
            this.m_allTaskNum = 2;

            //旧データのクリア
            clearGotCompanyInfo();
            m_postData.Clear();

            var html = htmlGetter.getHTML(url, "SJIS");
            // This must run on the first page before the loop so that progress percentages have
            // their divisor.
            this.parseFirst(html);

            //検索結果リストの先頭ページをパース
            while (true)
            {
                // parseListPage returns null on cancel, when the page has no detail link, or when
                // no next link is found; otherwise the loop fetches the returned URL and parses it
                // in turn.
                url = parseListPage(html);
                if (string.IsNullOrEmpty(url))
                {
                    break;
                }
                html = htmlGetter.getHTML(url, "SJIS");
            }

            const int maxProgress = 100;
            emitProgressed(maxProgress, addr + "　終了処理中");
        }


        private void parseFirst(string html)
        {
            // Reads the hit count from the em with id selecterRecordcount after removing commas,
            // so 1,234 becomes 1234. Any exception is swallowed and leaves 0, which makes progress
            // reports fall back to name-only messages at 0 percent.
            m_allTaskNum = 0;

            var doc = new HtmlDom(html);
            var tag = doc.searchTag("em", "id", "selecterRecordcount");
            try
            {
                string countText = tag.innerText;
                countText = Regex.Replace(countText, ",", "");
                m_allTaskNum = Convert.ToInt32(countText);
            }
            catch (Exception)
            {
            }
        }


        private string parseListPage(string html)
        {
            // Parses every detail page linked from one result page, then finds the next result
            // page. Only anchors whose plain text is exactly 詳細を見る count as detail links. Each one
            // is handled at once, so all detail pages are fetched before the next list page.
            if (cancel) return null;

            bool hit = false;
            // Taken before any detail page is fetched, so relative links on this list page resolve
            // against the list page itself.
            var uri = htmlGetter.pageUri.ToString();
            var doc = new HtmlDom(html);
            foreach (Tag tag in doc.searchTags("a"))
            {
                if (tag.innerPlainText != "詳細を見る")
                {
                    continue;
                }
                string href = tag.tryGetAttribute("href");
                if (!string.IsNullOrEmpty(href))
                {
                    href = HTMLParser.getAbsoluteURL(uri, href);
                    this.parseDetailInfoPage(href);
                    hit = true;
                }
            }

            if (cancel) return null;
            // A page without any detail link ends paging even if it has a next link.
            if (!hit) return null;

            //つぎのリストページを見つける
            {
                string url = null;
                {
                    // Only anchors inside the selecternext div are checked; the first whose text
                    // matches 次の…件 gives the next URL, and if none matches url stays null and
                    // paging ends.
                    Tag div = doc.searchTag("div", "id", "selecternext");
                    foreach (Tag tag in div.searchTags("a"))
                    {
                        if (!Regex.IsMatch(tag.innerText, @"次の.+?件"))
                        {
                            continue;
                        }
                        url = tag.tryGetAttribute("href");
                        url = HTMLParser.getAbsoluteURL(uri, url);
                        break;
                    }
                    return url;
                }
            }
        }


        private void parseDetailInfoPage(string url)
        {
            // Builds a CompanyInfo from one detail page. The name is the title text before the
            // first ／. A row is used only when both its first th child and its first td child have
            // text, and the header selects which field is set.
            if (cancel) return;

            string html = htmlGetter.getHTML(url, "SJIS");
            var info = new CompanyInfo(SourceWebSite.EnJapanEmployment);

            HtmlDom doc = new HtmlDom(html);
            string title = doc.searchTag("title").innerPlainText;
            info.name = HTMLParser.capture1(title, "^(.+?)／");

            foreach (Tag tr in doc.searchTags("tr"))
            {
                string headerStr = tr.searchTagInChildren("th").innerPlainText;
                HTMLParser.removeFirstEndSpaceAndNewLineCode(ref headerStr);
                string dataStr = tr.searchTagInChildren("td").innerPlainText;

                if (string.IsNullOrEmpty(headerStr) || string.IsNullOrEmpty(dataStr))
                {
                    continue;
                }

                // If both 事業所 and a 連絡先 block containing 〒 are present, whichever row comes later
                // sets address.
                if (headerStr == "事業所")
                {
                    info.address = dataStr;
                }
                else if (headerStr == "連絡先")
                {
                    // Lines are scanned one by one, so a later line with a number overwrites an
                    // earlier tel or fax. For example, TEL／03-1234-5678 gives 03-1234-5678. The
                    // fax pattern is lowercase and case-sensitive.
                    var lines = Regex.Split(dataStr, "\n");
                    foreach (var l in lines)
                    {
                        string tel = HTMLParser.capture1(l, "TEL.+?([-0-9]+)");
                        if (!string.IsNullOrEmpty(tel))
                        {
                            info.tel = tel;
                        }
                        string fax = HTMLParser.capture1(l, "fax.+?([-0-9]+)");
                        if (!string.IsNullOrEmpty(fax))
                        {
                            info.fax = fax;
                        }
                    }

                    if (dataStr.Contains("〒"))
                    {
                        string addr = "";
                        // Address lines run from the line containing 〒 up to, but not including,
                        // the first line with 担当／ or TEL／. They are joined with single spaces; a
                        // line holding both 〒 and TEL／ is not added.
                        bool start = false;
                        Match m;

                        lines = Regex.Split(dataStr, "\n");
                        foreach (var l in lines)
                        {
                            if (l.Contains("〒"))
                            {
                                start = true;
                            }
                            m = Regex.Match(l, "(担当|TEL)／");
                            if (m.Success)
                            {
                                start = false;
                            }

                            if (start)
                            {
                                addr += l + " ";
                            }
                        }

                        addr = HTMLParser.removeFirstEndSpaceAndNewLineCode(addr);
                        addr = Regex.Replace(addr, @"^\s*?\n.+", "　", RegexOptions.Singleline | RegexOptions.Multiline);//tagありなので\s*を入れる必要
                        info.address = addr;
                    }
                }
                else if (headerStr == "ホームページ")
                {
                    info.url = dataStr;
                }
                else if (headerStr == "事業内容")
                {
                    info.addIndustry(dataStr);
                }
                else if (headerStr == "設立" || headerStr == "創業")
                {
                    info.foundationDate = dataStr;
                }
                else if (headerStr == "代表者")
                {
                    info.presidentName = dataStr;
                }
                else if (headerStr == "従業員数")
                {
                    info.employeeNum = dataStr;
                }
                else if (headerStr == "売上高")
                {
                    info.sales = dataStr;
                }
                else if (headerStr == "資本金")
                {
                    info.stock = dataStr;
                }
            }


            {//進捗状況の報告
                int percent = 0;
                // Every parsed detail page counts, named or not. With 120 hits the third page
                // reports 3*100/120 = 2 percent; with no known total the percent stays 0.
                m_finishedNum++;
                if (m_allTaskNum > 0)
                {
                    percent = m_finishedNum * 100 / m_allTaskNum;
                    emitProgressed(percent, string.Format("{0}/{1} {2}　取得", this.m_finishedNum, this.m_allTaskNum, info.name));
                }
                else
                {
                    emitProgressed(percent, info.name + "　取得中");
                }
            }

            // Pages without a name are counted for progress but not stored. A missing zip code is
            // looked up from the address before the record is added.
            if (!string.IsNullOrEmpty(info.name))
            {
                if (string.IsNullOrEmpty(info.zipCode))
                {
                    info.zipCode = ZipCodeGetter.getZipCode(info.address);
                }
                addGetCompanyInfo(info);
            }
        }



    }
}
