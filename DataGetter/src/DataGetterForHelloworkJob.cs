/*
 * Builds two-level category trees of classification codes by scraping web pages. The job flow
 * reads top-level categories from a listing page and then each category's sub-page. The industry
 * flow posts a form once per top-level option and reads the detail options in each reply. Both
 * flows run synchronously on the shared instance, reset cancel and the progress counter, fill
 * m_node, and hand it back through the out parameter. Each node's Tag joins a parent code and a
 * child code with an underscore, and "_00" marks a top-level node. Cancel is checked only before
 * requests, so after a cancel the remaining top-level nodes are still added but get no children.
 */
using System;
using System.Collections.Generic;
using System.Text;
using CommonTypes;
using Utility;
using HtmlDocument;
using System.Windows.Forms;

namespace DataGetter
{
    class DataGetterForHelloworkJob : DataGetter
    {
        // Web site constants

        const string kFirstUrl = "https://www.hellowork.go.jp/kensaku/servlet/kensaku?pageid=001";

        const string kBaseUrl = "https://www.hellowork.go.jp/kensaku/servlet/kensaku";

        /// <summary>
        /// Created on first access through instance, so every caller shares it together with m_node
        /// and m_postData; a second getJob or getIndustry started during a run replaces m_node
        /// under the first.
        /// </summary>
        static DataGetterForHelloworkJob m_instance;

        DataGetterForHelloworkJob()
        {
            m_addrToUrl = new Dictionary<string, string>();
            m_postData = new Dictionary<string, string>();
        }

        public static DataGetterForHelloworkJob instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new DataGetterForHelloworkJob();
                }
                return m_instance;
            }
        }

        // Fields

        #region Job

        TreeNode m_node;

        Dictionary<string, string> m_addrToUrl;

        /// <summary>
        /// Counts every tr in the top-level job table, including rows without a link that are never
        /// fetched, so finished work can stay below this total.
        /// </summary>
        int m_allTaskNum;

        /// <summary>
        /// Counts top-level job categories fetched so far; job_parseDetailJobHTML reports progress
        /// with this same value, so the percentage only moves between top-level categories.
        /// </summary>
        int m_finishedTaskNum;

        #endregion

        #region Industry

        /// <summary>
        /// Holds values already URL-encoded: hidden inputs are encoded as they are collected, and
        /// the fixed entries are written in encoded form.
        /// </summary>
        Dictionary<string, string> m_postData;

		/// <summary>
		/// m_chsh and m_touch are filled from the reply in getHTMLFirstPage and copied into the
		/// post data by preparePostData, so that method has to run after it.
		/// </summary>
		string m_chsh;

		string m_touch;

		#endregion

        #region DataGetterBase overrides

        /// <summary>
        /// httpアクセスのための道具を紐付けます。派生クラスによって異なった httpGetter を使用できます。
        /// </summary>
        /// <returns></returns>
        protected override HTMLGetter createHTMLGetter()
        {
            return new HTMLGetterWithCookie();
        }
         #endregion

        // Public methods

        public void getJob(out TreeNode retNode)
        {
            // Reset first, so a cancel left over from an earlier run does not stop this one.
            cancel = false;

            // Each call gets a fresh root, so a tree returned by an earlier call is left
            // unchanged.
            m_node = new TreeNode();
            m_node.Nodes.Clear();

            m_finishedTaskNum = 0;

            // retNode is set only after every request has returned, with either the whole tree or
            // the part built before a cancel.
            job_parseHTMLFirstPage();

            retNode = m_node;
        }

        public void getIndustry(out TreeNode retNode)
        {
            cancel = false;

            m_node = new TreeNode();
            m_node.Nodes.Clear();

            m_finishedTaskNum = 0;

            industry_parseHTMLFirstPage();

            retNode = m_node;
        }


        // Private methods

        #region Industry

        void industry_parseHTMLFirstPage()
        {
            emitProgressed(0, "分類一覧取得中");

            if (cancel) return;

            string url = @"https://www.hellowork.go.jp/servicef/B01020.do?action=initDisp&screenId=B01020";

            // Read as UTF-8, unlike the job pages, which are read as SJIS.
            string html = htmlGetter.getHTML(url, "UTF-8");
            HtmlDom dom = new HtmlDom(html);

            // Cleared so that fields from an earlier run are not posted again.
            m_postData.Clear();

            TreeNode node;

            #region collect Hidden values

            // Every hidden input is sent back keyed by its name; a later input with the same name
            // overwrites an earlier one.
            foreach (Tag inputTag in dom.searchTags("input", "type","hidden"))
            {
                string name = inputTag.tryGetAttribute("name");
                string value = inputTag.tryGetAttribute("value");

                m_postData[name] = TextUtl.UrlEncode(value, Encoding.UTF8);
            }

            m_postData["commonNextScreen"] = @"%E8%A9%B3%E7%B4%B0%E6%9D%A1%E4%BB%B6%E5%85%A5%E5%8A%9B";// UTF-8 : "詳細条件入力"
            #endregion

            // kiboSangyoエリアから各要素のIDを調べる
            Tag overTableTag = dom.searchTag("select", "id", "ID_kiboSangyo");

            // Options with an empty value are skipped; every other option becomes a top-level node
            // tagged with its value plus "_00", so code "A" gives "A_00".
            foreach (Tag kiboSangyoOptionTag in overTableTag.searchTags("option"))
            {
                string id = kiboSangyoOptionTag.tryGetAttribute("value");
                string innerText = kiboSangyoOptionTag.innerPlainText;

                if (!String.IsNullOrEmpty(id))
                {
                    node = m_node.Nodes.Add(innerText);
                    node.Tag = id + "_00";
                    this.emitProgressed(innerText + "取得中");

                    // "その他"には詳細が無いので回避

                    if (id != "Z")
                    {
                        // Only kiboSangyo changes from one option to the next, so each post
                        // differs from the previous one only in the selected top-level code.
                        m_postData["kiboSangyo"] = id;

                        industry_parseDetailHTML(node, id);
                    }
                }
            }
        }

        /// <summary>
        /// Posts the prepared form and reads the detail select from the reply; ind_k is used only
        /// to build Tags, because the caller has already put the selected code into m_postData.
        /// </summary>
        void industry_parseDetailHTML(TreeNode node, string ind_k)
        {
            if (cancel) return;

            string html = htmlGetter.getHTMLWithPost(@"https://www.hellowork.go.jp/servicef/B01020.do", 
                "UTF-8",m_postData);

            HtmlDom dom = new HtmlDom(html);

            Tag overDetailTag = dom.searchTag("select", "id", "ID_kiboSangyoDetail");

            foreach (Tag detailTag in overDetailTag.searchTags("option"))
            {
                string id = detailTag.tryGetAttribute("value");
                string innerText = detailTag.innerPlainText;

                // The "00" option is skipped because the parent already carries that suffix; child
                // "01" under "A" gets the Tag "A_01".
                if (!String.IsNullOrEmpty(id) && id != "00")
                {
                    TreeNode detailNode = node.Nodes.Add(innerText);
                    detailNode.Tag = ind_k + "_" + id;
                }
            }
        }

        #endregion

        #region Job

        void job_parseHTMLFirstPage()
        {
            emitProgressed(0, "分類一覧取得中");

            if (cancel) return;

            // firstUrl is also the base used to resolve the relative links found below.
            string firstUrl = @"http://cmx.vrsys.net/JS/CCS_js_09.php?sysmode=s&mylistframe=&jobframe=&";
            string html = htmlGetter.getHTML(firstUrl, "SJIS");

            HtmlDom dom = new HtmlDom(html);

            Tag tagTd = dom.searchTag("td", "class", "js_esco_tbody1");

            // すべきリクエストがこれぐらいある
            m_allTaskNum = tagTd.searchTags("tr").Count; 

            // Only rows containing a link are fetched and counted as finished; the percentage
            // below cannot divide by zero, since reaching it means at least one tr was counted.
            foreach (Tag tagTrOfTd in tagTd.searchTags("tr"))
            {
                if (tagTrOfTd.existsTag("a") == true)
                {
                    // 「製造・組立２（５２）」などの「（５２）」で囲まれた部分だけを取得する
                    string jobCode = tagTrOfTd.searchTag("strong").innerPlainText;

                    Tag tagATag = tagTrOfTd.searchTag("a");

                    string text = tagATag.innerPlainText;

                    string href = tagATag.tryGetAttribute("href");

                    href = HTMLParser.getAbsoluteURL(firstUrl, href);


                    TreeNode node = m_node.Nodes.Add(text);

                    node.Tag = jobCode + "_00";

                    // For example, 3 categories done out of 12 rows gives 3 * 100 / 12 = 25;
                    // integer division rounds down.
                    emitProgressed(m_finishedTaskNum * 100 / m_allTaskNum, text + "取得中");

                    job_parseDetailJobHTML(href, node, jobCode);

                    // Incremented after the sub-page is read, so the percentage shown for a
                    // category counts only the categories before it.
                    m_finishedTaskNum++;
                }
            }
        }

        /// <summary>
        ///  中分類ページを取得する
        /// </summary>
        void job_parseDetailJobHTML(string url, TreeNode node, string job_k)
        {
            if (cancel) return; 

            string html = htmlGetter.getHTML(url, "SJIS");

            HtmlDom dom = new HtmlDom(html);

            // A child's Tag joins the parent's code and the row's strong text; parent "52" and row
            // "01" give "52_01".
            foreach (Tag tagTrOfTbody in dom.searchTag("td",  "class", "js_esco_tbody2").searchTags("tr"))
            {
                // <table>を含む<tr>は除外
                // <a>要素を含まない<tr>も除外

                if (tagTrOfTbody.existsTag("table") == false)
                {
                    if (tagTrOfTbody.existsTag("a") == true)
                    {
                        string jobCode = tagTrOfTbody.searchTag("strong").innerPlainText;

                        Tag tagAInTr = tagTrOfTbody.searchTag("a");

                        string text = tagAInTr.innerPlainText;

                        string href = tagAInTr.tryGetAttribute("href");

                        href = HTMLParser.getAbsoluteURL(url, href);

                        TreeNode node2 = node.Nodes.Add(text);
                        node2.Tag = job_k + "_" + jobCode;

                        // Uses the parent's unchanged m_finishedTaskNum, so the percentage holds
                        // steady while the children are listed.
                        emitProgressed(m_finishedTaskNum * 100 / m_allTaskNum, text + "取得中");
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Posts pageid=001 to the base URL, also passing that URL as the last argument, then pulls
        /// the touch and chsh values from the reply into fields; on cancel it returns an empty
        /// string without making the request.
        /// </summary>
        string getHTMLFirstPage()
        {
            m_postData.Clear();
            m_postData["pageid"] = "001";

            if (cancel) return "";

            emitProgressed(0, "分類一覧取得中");

            string html = htmlGetter.getHTMLWithPost(kBaseUrl, "SJIS", m_postData, kBaseUrl);

            DataGetterForHellowork_Helper.getTouchChshFromHTML(html, out m_touch, out m_chsh);

            return html;
        }

        /// <summary>
        /// Overwrites the shared form fields with a fixed search form; touch and chsh come from the
        /// last getHTMLFirstPage call and are still null if that call has not run.
        /// </summary>
        void preparePostData()
        {
            m_postData["searcher"] = "3";
            m_postData["searcherNo"] = "";
            m_postData["searcherName"] = "";
            m_postData["hk"] = "20";
            m_postData["work"] = "1";
            m_postData["m_sara"] = "";
            m_postData["t_sara"] = "";
            m_postData["age"] = "";
            m_postData["area"] = "";
            m_postData["job_k"] = "Z";
            m_postData["ind_k"] = "Z";
            m_postData["space"] = "%81@";
            m_postData["work_detail"] = "";
            m_postData["pageid"] = "002";
            m_postData["ksi"] = "001";
            m_postData["touch"] = m_touch;
            m_postData["chsh"] = m_chsh;
            m_postData["button"] = @"%81@%8f%da%8d%d7%8f%f0%8c%8f%93%fc%97%cd%81@";
        }

    }
}
