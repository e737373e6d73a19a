/*
 * Builds a tree of search areas from the site's top page. getAddress gives the shared m_node a new
 * root, and parseHTMLFirstPage downloads the page and adds one child per area option. Each child's
 * label is the option's text, and its Tag holds the option's value attribute. Progress goes out
 * through emitProgressed at 0 and at 100. A form without an action attribute is reported as an
 * error and leaves the tree empty.
 */
using System;
using System.Windows.Forms;
using HtmlDocument;
using Utility;
using Views;
using Data;

namespace DataGetter
{ 
    /// <summary>
    /// Alzo住所情報取得処理
    /// </summary>
    public class DataGetterForAlzoAddress : DataGetter
    {
        /// <summary>
        /// 生成済みのインスタンスを返す。
        /// </summary>
        public static DataGetterForAlzoAddress instance
        {
            // Creates the object on the first read and returns that same object on every later
            // read.
            get
            {
                if (m_instance == null)
                {
                    m_instance = new DataGetterForAlzoAddress();
                }
                return m_instance;
            }
        }
        /// <summary>
        /// The constructor is private, so the instance property is the only way to get an object.
        /// </summary>
        private DataGetterForAlzoAddress()
        {
        }
        /// <summary>
        /// 取得開始
        /// </summary>
        public void getAddress(out TreeNode AddressNode)
        {
            // A new root is made on each call, so a tree handed out earlier is not changed by a
            // later call.
            this.m_node = new TreeNode();
            this.targetNum = 0;
            this.finished = 0;
            this.cancel = false;

            this.m_node.Nodes.Clear();
            this.parseHTMLFirstPage();

            // The root is handed out even when parsing stopped early; it then has no children.
            AddressNode = this.m_node;
        }
        /// <summary>
        /// 都道府県解析
        /// </summary>
        private void parseHTMLFirstPage()
        {
            this.emitProgressed(0, "ページ解析中");

            this.finished = 0;
            this.targetNum = 7;

            //ページをパース
            string s_addr_base = "http://alzo.jp/";
            string resTxt = this.htmlGetter.getHTML(s_addr_base, "EUC-JP");
            HtmlDom dom = new HtmlDom(resTxt);
            Tag formTag = dom.searchTag("form", "name", "job_form");
            string s_url = formTag.tryGetAttribute("action");
            // Without the form's action attribute the page is treated as unparseable. The error is
            // reported and the method returns before it adds any node or emits 100.
            if (String.IsNullOrEmpty(s_url))
            {
                DataAPI.instance.sendReport(ReportLevel.Error, ReportType.Logic,
                    "Alzoアドレス取得エラー", false);
                return;
            }
            s_url = HTMLParser.getAbsoluteURL(s_addr_base, s_url);

            //全国版
            //全国のみ、大阪、京都、名古屋、福岡、仙台、
            Tag areaTag = dom.searchTag("select", "name", "area");
            foreach (Tag option in areaTag.searchTags("option"))
            {
                TreeNode x = this.m_node.Nodes.Add(option.innerPlainText);
                string val = option.tryGetAttribute("value");
                // The option's value attribute is stored in Tag, beside the display text used as
                // the node label.
                x.Tag = val;
            }
            this.emitProgressed(100, "終了処理");
        }
        private TreeNode m_node;
        /// <summary>
        /// インスタンス
        /// </summary>
        private static DataGetterForAlzoAddress m_instance;
        
        private int targetNum;
        private int finished;
    }
}
