/*
 * Collects company records from a job-listing site whose result pages are paged by posting a form.
 * getData fetches the first page and parseFirst reads the total count. parseListPage handles the
 * page's detail links, refills m_postData with the form's inputs and the next row offset, and
 * returns the form's action URL. For each company page, parseSecondPage follows its job-info links
 * and parseDetailInfoPage builds a CompanyInfo, with parseDetailInfoHelper mapping each table
 * header to a field. cancel, the progress counters and m_postData are shared across these calls.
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
    /// マイナビ転職から会社データを取得するクラス
    /// シングルトン
    /// </summary>
    public class DataGetterForMyNaviTensyoku : DataGetterBaseForCompanyInfo
    {

        private static DataGetterForMyNaviTensyoku m_instance;

        /// <summary>
        /// 会社情報取得数の目測値
        /// </summary>
        private int m_allTaskNum;

        /// <summary>
        /// 終了した作業数
        /// </summary>
        private int m_finishedNum;

        /// <summary>
        /// 求人情報検索用のHTTP POSTで使うデータ
        /// </summary>
        private Dictionary<string, string> m_postData;


        protected override SourceWebSite site
        {
            get { return SourceWebSite.MyNaviTensyoku; }
        }


        /// <summary>
        /// DataGetterForMyNaviTensyokuのインスタンスを取得する
        /// </summary>
        public static DataGetterForMyNaviTensyoku instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new DataGetterForMyNaviTensyoku();
                }
                return m_instance;
            }
        }


        private DataGetterForMyNaviTensyoku()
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
            // ret is bound to companyData before any fetch, so it is assigned even if a request
            // later throws.
            ret = this.companyData;
            this.cancel = false;
            m_finishedNum = 0;
            m_allTaskNum = 2;

            //旧データのクリア
            clearGotCompanyInfo();
            // Cleared so the first page is fetched by GET, since the loop below picks the method
            // by whether post data exists.
            m_postData.Clear();

            const string khtmlEncode = "SJIS";
            string html = htmlGetter.getHTML(url, khtmlEncode);

            parseFirst(html);

            //検索結果リストの先頭ページをパース
            while (true)
            {
                url = parseListPage(html);
                if (string.IsNullOrEmpty(url))
                {
                    break;
                }
                // Whenever parseListPage returns a URL, it has just refilled m_postData with at
                // least s_row, so pages after the first are posted.
                if (m_postData.Count == 0)
                {
                    html = htmlGetter.getHTML(url, khtmlEncode);
                }
                else
                {
                    html = htmlGetter.getHTMLWithPost(url, khtmlEncode, m_postData);
                }
            }

            const int maxProgress = 100;
            emitProgressed(maxProgress, addr + "　終了処理中");
        }


        private void parseFirst(string html)
        {
            // Takes the count from the text 全N件 in div.nowDisp; for example, 全1,250件 gives 1250.
            // Any failure leaves 0, which switches progress reports to name-only messages.
            m_allTaskNum = 0;

            var doc = new HtmlDom(html);
            var tag = doc.searchTag("div", "class", "nowDisp");
            try
            {
                string countText = HTMLParser.capture1(tag.innerPlainText, "全([,0-9]+)件");
                countText = Regex.Replace(countText, ",", "");
                m_allTaskNum = Convert.ToInt32(countText);
            }
            catch (Exception)
            {
                m_allTaskNum = 0;
            }
        }


        private string parseListPage(string html)
        {
            if (cancel) return null;

            bool hit = false;
            var uri = htmlGetter.pageUri.ToString();
            var doc = new HtmlDom(html);
            // Anchors that wrap an img with alt 詳細を見る are detail links; every company on this page
            // is processed before the next list page is looked for.
            foreach (Tag tag in doc.searchTags("a"))
            {
                if (cancel) return null;
                string href;
                if (tag.existsTag("img", "alt", "詳細を見る"))
                {
                    href = tag.tryGetAttribute("href");
                    href = HTMLParser.getAbsoluteURL(uri, href);
                    this.parseSecondPage(href);
                    hit = true;
                }
            }//各企業の詳細ページを処理して全て会社リストにadd

            if (cancel) return null;
            if (!hit) return null;


            //つぎのリストページを見つける
            string sCParam = "";
            // The first anchor whose text is 次のN件 decides the next page. The digits after its
            // opening parenthesis, quoted or not, become the row offset: pagingMethod('3',…) gives
            // 3. An href of # yields nothing, and paging ends.
            foreach (Tag tag in doc.searchTags("a"))
            {
                if (!Regex.IsMatch(tag.innerPlainText, @"次の[0-9]+件"))
                {
                    continue;
                }
                string href = tag.tryGetAttribute("href");
                //javascript:pagingMethod('3','main_keyword','chk_listPageNum',nlist),かもしれないし、href="#">次の50件</a>な、かもしれない
                sCParam = HTMLParser.capture1(href, @"\('?([0-9]+)'?[,)]");
                break;
            }

            if (string.IsNullOrEmpty(sCParam))
            {
                return null;
            }

            // The post data is rebuilt from every input of pageNavi_form, with later inputs of the
            // same name overwriting earlier ones, and s_row is then set to the offset.
            m_postData.Clear();
            Tag form = doc.searchTag("form", "name", "pageNavi_form");
            string action = form.tryGetAttribute("action");
            var inputTags = form.searchTags("input");
            foreach (Tag t in inputTags)
            {
                m_postData[t.tryGetAttribute("name")] = t.tryGetAttribute("value");
            }
            m_postData["s_row"] = sCParam;

            // The relative action is resolved against the list page URI so that getData can post
            // to it.
            action = HTMLParser.getAbsoluteURL(uri, action);

            return action;
        }

        private void parseSecondPage(string pageUrl)
        {
            // Each page linked through an img with alt 求人情報 is parsed as a separate detail page,
            // so one company page can yield several records. If there is no such link, the company
            // page itself is parsed.
            if (cancel) return;

            const string khtmlEncode = "SJIS";
            var html = htmlGetter.getHTML(pageUrl, khtmlEncode);

            var doc = new HtmlDom(html);

            bool hit = false;
            foreach (Tag tag in doc.searchTags("a"))
            {
                if (!tag.existsTag("img", "alt", "求人情報"))
                {
                    continue;
                }
                string href = tag.tryGetAttribute("href");
                // Relative links are resolved against the company page URL passed in.
                string uri = HTMLParser.getAbsoluteURL(pageUrl, href);
                if (cancel) return;
                string html2 = htmlGetter.getHTML(uri, khtmlEncode);
                this.parseDetailInfoPage(html2);
                hit = true;

            }
            if (!hit)
            {//ページ追加によって求人情報ページが無くなるパターンへの対応
                this.parseDetailInfoPage(html);
            }
        }
        private void parseDetailInfoPage(string html)
        {
            // Fields are filled in two passes: first from the rows of every dataGridTable div,
            // then from the addressData div. The second pass runs last, so its values replace
            // those set for the same header, and the name comes only from its comName paragraph.
            if (cancel) return;
            CompanyInfo info = new CompanyInfo(this.site);

            HtmlDom doc = new HtmlDom(html);
            foreach (Tag divTag in doc.searchTags("div", "class", "dataGridTable"))
            {
                foreach (Tag trTag in divTag.searchTags("tr"))
                {
                    string headerStr = trTag.searchTag("th").innerPlainText;
                    string dataStr = trTag.searchTag("td").innerPlainText;
                    parseDetailInfoHelper(info, headerStr, dataStr);
                }
            }

            {//2008 03 17 追加ページで<div class="dataGridTable">が見つからない問題に対応
                var tag = doc.searchTag("div", "class", "addressData");
                info.name = tag.searchTag("p", "class", "comName").innerPlainText;
                foreach (Tag trTag in tag.searchTags("tr"))
                {
                    string headerStr = trTag.searchTag("th").innerPlainText;
                    string dataStr = trTag.searchTag("td").innerPlainText;
                    parseDetailInfoHelper(info, headerStr, dataStr);
                }
            }



            {//進捗状況の報告
                int percent = 0;
                // With 120 total, the fifth record reports 5*100/120 = 4 percent; with an unknown
                // total the percent stays 0.
                m_finishedNum++;
                if (m_allTaskNum > 0)
                {
                    percent = m_finishedNum * 100 / m_allTaskNum;
                    emitProgressed(percent, string.Format("{0}/{1} {2}　取得", m_finishedNum, m_allTaskNum, info.name));
                }
                else
                {
                    emitProgressed(percent, info.name + "　取得中");
                }
            }


            {//====== angel_id
                // Only when no phone was found, the digits after client_id= in htmlGetter.pageUri
                // are appended to the site name to form uniqueId. If no digits are found, a
                // warning carrying that URL is sent instead.
                if (string.IsNullOrEmpty(info.tel))
                {//電話番号が取れなかったときだけClientIDチェックをすることに。毎回やると無茶苦茶時間かかる。
                    string url2 = htmlGetter.pageUri.ToString();
                    string angelId = HTMLParser.capture1(url2, "client_id=(\\d+)");
                    //2008.03.17? ClientID活用
                    if (!string.IsNullOrEmpty(angelId))
                    {
                        info.uniqueId = this.site.ToString() + angelId;
                    }
                    else
                    {
                        DataAPI.instance.reportSender.sendReport(DataAPI.instance.userName, DataAPI.instance.userPass,
                            Data.ReportLevel.Warning, this.site.ToString() + "のClientID取れず:" + url2, false);
                    }
                }
                //===ここまで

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

        private void parseDetailInfoHelper(CompanyInfo info, string header, string value)
        {
            // Both strings are trimmed before the exact header comparisons below; a header
            // matching no branch leaves info unchanged.
            HTMLParser.removeFirstEndSpaceAndNewLineCode(ref header);
            HTMLParser.removeFirstEndSpaceAndNewLineCode(ref value);


            if (Regex.IsMatch(header, "^(住所|本社所在地)$"))
            {
                // Without Singleline, .+ stops at a line end. For lines A, blank, update, B this
                // leaves A and B; the ※ replacement likewise cuts only from ※ to the end of its
                // line.
                value = Regex.Replace(value, @"\n\s*\n.+", "");//update,modified,adviceなどがあったら、それを削除する
                value = Regex.Replace(value, @"※.+", "");//update,modified,adviceなどがあったら、それを削除する 
                info.address = value;
            }
            else if (header == "電話番号")
            {
                // tel is stored without tags and newlines. If the raw text contains TEL／FAX or
                // FAX同じ, the same number is also copied to fax.
                info.tel = HTMLParser.removeTagAndNewline(value);
                if (Regex.IsMatch(value, @"TEL／FAX") || Regex.IsMatch(value, @"FAX同じ"))
                {
                    info.fax = info.tel;
                }
            }
            else if (header == "E-mail")
            {
                info.mail = value;
            }
            else if (header == "企業ホームページ")
            {
                info.url = value;
            }
            else if (header == "事業内容")
            {
                // For example, lines X and Y become X, Y in a single addIndustry call.
                value = Regex.Replace(value, "\n", ", ");//同じカテゴリの中に複数項目ある場合
                info.addIndustry(value);
            }
            else if (header == "設立")
            {
                info.foundationDate = value;
            }
            else if (header == "代表者")
            {
                info.presidentName = value;
            }
            else if (header == "従業員")
            {
                info.employeeNum = value;
            }
            else if (header == "資本金")
            {
                info.stock = value;
            }
            else if (header == "売上高")
            {
                info.sales = value;
            }
            else if (header == "採用担当") 
            {
                info.managerName = value;
            }
            else if (Regex.IsMatch(header, "^(採用プロセス|備考|福利厚生|仕事内容|求める人材|勤務時間|給与|昇給.*|諸手当|研修制度)$"))
            {
                //無視
            }
        }
 }
}
