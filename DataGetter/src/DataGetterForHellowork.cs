/*
 * Searches a public job-listing service by posting form fields built from the caller's criteria,
 * then walks through every result page and each detail page to gather company records. getData
 * fills m_postData, posts the first search, and reads the total count from the result header;
 * above 5000, it asks the user whether to continue. Each result page goes to parseResultPageHTML,
 * which calls parseCompanyPage for each linked row. That method maps the row headings into a
 * CompanyInfo through parseCompanyPageOneRow and keeps the record unless it matches one already in
 * m_data. Paging reposts the page's hidden inputs plus a next-button field, and it stops when no
 * next button remains or cancel is set.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Data;
using Utility;
using System.Collections.Specialized;
using HtmlDocument;
using CommonTypes;


namespace DataGetter
{
    /// <summary>
    /// ハローワーク
    /// </summary>
    class DataGetterForHellowork : DataGetterBaseForCompanyInfo
    {
        #region Constructor

        private DataGetterForHellowork()
        {
            this.m_postData = new NameValueCollection();
            this.m_data = new List<CompanyInfo>();
        }
        /// <summary>
        /// There is a single shared instance, so m_data and m_postData are reused by every call to
        /// getData.
        /// </summary>
        public static DataGetterForHellowork instance
        {
            get
            {
                if (m_instance == null) m_instance = new DataGetterForHellowork();
                return m_instance;
            }
        }
        private static DataGetterForHellowork m_instance;
        #endregion

        #region Properties
        protected override SourceWebSite site { get { return SourceWebSite.Hellowork; } }
        #endregion

        #region Variables

        private const string kPreURL ="https://www.hellowork.go.jp/kensaku/servlet/kensaku?pageid=001";
        private const string kURL = "https://www.hellowork.go.jp/kensaku/servlet/kensaku";
        private NameValueCollection m_postData;
        private List<CompanyInfo> m_data;

        #endregion

        #region Methods
        protected override HTMLGetter createHTMLGetter()
        {
            return new HTMLGetterWithCookie();
        }

        /// <summary>
        /// Runs the whole search synchronously and returns m_data, which is the same list handed
        /// out through retData, so a later call clears the list that earlier callers hold.
        /// </summary>
        public List<CompanyInfo> getData(WorkType workType, string salary,
            string job_kVal,
            string job_dVal,
            string industry_kVal,
            string industry_dVal,
            string areaVal,
            bool fresh,
            string keyword,
            List<EmployType> employTypes,
            out List<CompanyInfo> retData)
        {
            emitProgressed(0, "データ取得の準備中");

            // retData is assigned before any request, so a caller that catches an exception can
            // still see the records gathered up to that point.
            retData = m_data;
            cancel = false;
            m_finishedAllPageNum = 0;
            m_allNum = 0;

            m_data.Clear();
            m_postData.Clear();
            m_postData.Clear();

            // Employment types are added rather than set, so each one is posted as its own
            // koyoKeitai field carrying the enum's integer value.
            foreach (EmployType employ in employTypes)
            {
                m_postData.Add("koyoKeitai", Convert.ToInt32(employ).ToString());
            }

            m_postData["kyushokuUmuHidden"] = "2";//希望条件を満たす　求人票のみ
            switch (workType)
            {
                case WorkType.Normal:
                    m_postData["kyujinShuruiHidden"] = "1";//一般求人
                    // A monthly salary is given in units of ten thousand, so "25" is posted as
                    // "250000"; an hourly wage is posted exactly as given.
                    m_postData["gekkyuKagenHidden"] = salary + "0000";
                    break;
                case WorkType.Part:
                    m_postData["kyujinShuruiHidden"] = "2";//パート求人
                    m_postData["jikyuKagenHidden"] = salary;
                    break;
                default:
                    // Any other work type stops the search before a request is sent.
                    throw new ArgumentOutOfRangeException("workType");
            }
            // The values Z and 00 mean all, and for them the field is left out of the post.
            if (job_kVal != "Z")//全て以外なら
            {
                m_postData["kiboShokushuHidden"] = job_kVal;//大分類1の職業、エンコードいらない
            }
            if (job_dVal != "00")
            {
                m_postData["kiboShokushuDetail"] = job_dVal;//大分類2の職業
            }
            if (areaVal != "00")
            {
                m_postData["todofuken1Hidden"] = areaVal;//カンマ区切り複数指定可
            }

            if (fresh) m_postData["shinchakuKyujinHidden"] = "1";//新着求人

            if (industry_kVal != "Z")//全て以外なら
            {
                m_postData["kiboSangyoHidden"] = industry_kVal;//大分類1の産業
                // The detailed industry is sent only when a main industry is also chosen.
                if (industry_dVal != "00")
                {
                    m_postData["kiboSangyoDetail"] = industry_dVal;//大分類2の産業
                }
            }
            // Only the keyword is URL-encoded here; the other encoded values below are already
            // written in encoded form.
            m_postData["freeWord"] = TextUtl.UrlEncode(keyword, System.Text.Encoding.GetEncoding("UTF-8"));
            m_postData["commonSearch"] = "%E6%A4%9C%E7%B4%A2";
            m_postData["rdoJkgi"] = "9";

            m_postData["screenId"] = "130030";
            m_postData["xab_vrbs"] = "commonNextScreen%2CcommonSearch";


            string fromUrl = "https://www.hellowork.go.jp/servicef/130030.do";
            string html = htmlGetter.getHTMLWithPost(fromUrl, "UTF-8", m_postData);

            HtmlDom dom = new HtmlDom(html);

            //最初のページの件数
            m_allNum = getResultPageNum(dom);
            // If the user answers No, cancel is set and the loop below ends before any page is
            // parsed, so m_data stays empty.
            if (m_allNum > 5000)
            {
                string question = string.Format(
                    "ハローワークの指定条件では{0}件のデータが存在します。ターゲットを絞った\n確度の高い営業リストを作成する為、条件をより詳細に指定する事をお勧めします。\n\nこのまま続行しますか？\n", m_allNum);
                if (showMessageBox(question, "Torvotia", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                {
                    cancel = true;
                }
            }




            for (; ; )
            {
                if (cancel) break;

                this.parseResultPageHTML(dom);

                bool hasNextPage = false;
                // A submit input whose value contains 次へ means there is a following page.
                foreach (Tag inputTag in dom.searchTags("input", "type", "submit"))
                {
                    if (inputTag.tryGetAttribute("value").Contains("次へ"))
                    {
                        hasNextPage = true;
                        break;
                    }
                }
                if (!hasNextPage) break;
                // The search fields from the first request are dropped; later pages are requested
                // only with the hidden inputs that the current page carries, plus the next-button
                // field.
                m_postData.Clear();
                //他のページに行く場合、必要なパラメータを取得してやらんといかんみたいなので・・・
                foreach (Tag inputTag in dom.searchTags("input", "type", "hidden"))
                {
                    string name = inputTag.tryGetAttribute("name");

                    string val = inputTag.tryGetAttribute("value");

                    // A hidden input whose name and value both repeat is posted once, while the
                    // same name with different values is kept as repeated fields.
                    bool isExists = false;
                    string[] existsVal = m_postData.GetValues(name);
                    if (existsVal != null)
                    {
                        foreach (string v in existsVal)
                        {
                            if (v == val)
                            {
                                isExists = true;
                                break;
                            }
                        }
                    }
                    if (!isExists) m_postData.Add(name, val);


                }
                m_postData["fwListNaviBtnNext"] = "%E6%AC%A1%E3%81%B8%3E%3E";
                fromUrl = "https://www.hellowork.go.jp/servicef/130050.do";
                html = htmlGetter.getHTMLWithPost(fromUrl, "UTF-8", m_postData);
                dom = new HtmlDom(html);
            }

            emitProgressed(100, "終了処理中");
            return m_data;
        }

        private int m_allNum;
        private int m_finishedAllPageNum;
        private int m_onePageTaskNum;
        private int m_finishedOnePageTaskNum;

        /// <summary>
        /// Reads the total hit count from the number-link-top block: for example, "1,234件中 1 ～ 20
        /// 件目" yields 1234 once the comma is removed.
        /// </summary>
        private int getResultPageNum(HtmlDom dom)
        {
            /*
             * <div class="number-link-top">1件中 1 ～ 1 件目　
             * <br />
             * (求人数 23 件、求人者 16 件)
             * </div>
             */
            Tag resultTag = dom.searchTag("div", "class", "number-link-top");
            string resultStr = HTMLParser.htmlDecode(resultTag.innerPlainText);
            string numText = HTMLParser.capture1(resultStr, @"([0-9,]+)\s*件中");

            try
            {
                // If the count pattern is not found, numText is null and Convert returns 0; text
                // that is not a number throws and is rethrown with a message saying no matching
                // job may exist.
                int ret = Convert.ToInt32(numText == null ? null : numText.Replace(",", ""));
                return ret;
            }
            catch (Exception)
            {
                throw new Exception("ページ数の取得に失敗しました。該当する求人情報がない可能性があります。");
            }
        }



        private void parseResultPageHTML(HtmlDom dom)
        {
            // The address of the page just fetched is the base for resolving relative detail
            // links, and rows with no link are skipped.
            string url = htmlGetter.pageUri.ToString();

            Tag tableTag = dom.searchTag("table", "class", "sole-small");

            List<Tag> trTags = tableTag.searchTags("tr");
            this.m_onePageTaskNum = trTags.Count;

            foreach (Tag trTag in trTags)
            {
                Tag aTag = trTag.searchTag("a");
                if (aTag.isEmpty) continue;

                string detailURL = aTag.tryGetAttribute("href");
                detailURL = HTMLParser.htmlDecode(detailURL);
                detailURL = HTMLParser.getAbsoluteURL(url, detailURL);
                parseCompanyPage(detailURL);
                // m_finishedAllPageNum counts every visited row, whether its record is kept or
                // not, and it drives the progress percentage.
                m_finishedAllPageNum++;

            }

        }

        private void parseCompanyPage(string url)
        {
            // Once cancel is set, each remaining row returns here without making a request.
            if (cancel) return;

            string html = htmlGetter.getHTML(url, "UTF-8", "https://www.hellowork.go.jp/servicef/B01050.do");

            HtmlDom dom = new HtmlDom(html);
            CompanyInfo comp = new CompanyInfo(SourceWebSite.Hellowork);
            // Every tr on the detail page is read as a heading/value pair, and headings that
            // parseCompanyPageOneRow does not know are ignored.
            foreach (Tag trTag in dom.searchTags("tr"))
            {
                string title = trTag.searchTag("th").innerPlainText;
                string val = trTag.searchTag("td").innerPlainText;
                this.parseCompanyPageOneRow(comp, title, val);
            }
            // A record is kept if it has a name or a phone number and isSameCompany matches none
            // of the records gathered so far, which takes one comparison per stored record.
            if (!string.IsNullOrEmpty(comp.name) || !string.IsNullOrEmpty(comp.tel))
            {
                bool isDup = false;
                foreach (CompanyInfo info in this.m_data)
                {
                    if (info.isSameCompany(comp))
                    {
                        isDup = true;
                        break;
                    }
                }
                if (!isDup)
                {
                    this.m_data.Add(comp);
                    // For each company, progress is reported only when a record is added: 30 rows
                    // visited out of 120 gives 25.
                    emitProgressed(m_finishedAllPageNum * 100 / m_allNum, comp.name + "　取得中");

                }
            }
        }

        /// <summary>
        /// Each known heading fills one field, and a later row with the same heading overwrites the
        /// earlier value.
        /// </summary>
        private void parseCompanyPageOneRow(CompanyInfo info, string title, string value)
        {
            if (title == "事業所名")
            {
                info.name = value;
                return;
            }
            if (title == "所在地")
            {
                info.address = value;
                return;
            }
            if (title == "電話番号")
            {
                info.tel = value;
                return;
            }
            if (title == "FAX番号")
            {
                info.fax = value;
                return;
            }
            if (title == "産業")
            {
                info.industry=value;
                return;
            }
            if (title == "事業内容")
            {
                info.comment = value;
                return;
            }
            if (title == "従業員数")
            {
                info.employeeNum = value;
                return;
            }

        }

        #endregion
    }
}
