/*
 * Builds a two-level TreeNode tree of region names from 47 numbered area-search pages, fetched in
 * Shift-JIS one per loop pass. getAddress resets the shared cancel flag and m_node, then calls
 * parseHTMLFirstPage to fill m_node. Each page adds one top node named from its first <strong>
 * text. Under that node goes one child per link whose id contains the child-region list marker,
 * with the link's href kept in the child's Tag. Progress is reported after each page and once more
 * at 100 when the loop ends.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text.RegularExpressions;

using Utility;
using HtmlDocument;


namespace DataGetter
{
    public class DataGetterForBusinessMallAddress : DataGetter
    {
        #region プロパティ

        /// <summary>
        /// Creates the one shared instance on first read and returns that same object on every
        /// later read.
        /// </summary>
        public static DataGetterForBusinessMallAddress instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new DataGetterForBusinessMallAddress();
                }
                return m_instance;
            }
        }

        #endregion

        #region フィールド

        private const string kBaseUrl = "http://rds.gnavi.co.jp";
        private static DataGetterForBusinessMallAddress m_instance;
        private TreeNode m_node;
        private Dictionary<string, string> m_addrToUrl; //地域名とそのURLを保持する辞書

        private int targetNum;
        private int finished;

        #endregion


        #region 非パブリックメソッド

        private DataGetterForBusinessMallAddress()
        {
            m_addrToUrl = new Dictionary<string, string>();
        }

        #endregion


        #region パブリックメソッド

        public void getAddress(out System.Windows.Forms.TreeNode AddressNode)
        {
            m_node = new TreeNode();
            this.targetNum = 0;
            this.finished = 0;
            // Cleared here so a cancel left over from an earlier run does not stop this run at its
            // first page.
            this.cancel = false;
            m_node.Nodes.Clear();
            parseHTMLFirstPage();
            // The tree is handed back only after the loop has finished every page or was
            // cancelled.
            AddressNode = m_node;
        }

        #endregion

        #region 非パブリックメソッド

        private void parseHTMLFirstPage()
        {
            for (int i = 1; i <= 47; i++)
            {
                // A cancel stops the loop before the next page is fetched; pages already added
                // stay in m_node.
                if (cancel) break;

                // D2 pads the counter to two digits, so pass 1 requests area01 and pass 13
                // requests area13.
                string baseUrl = @"http://www.b-mall.ne.jp/companysearch_area" + i.ToString("D2") + ".aspx";
                //http://www.b-mall.ne.jp/companysearch_area13.aspx
                string src = htmlGetter.getHTML(baseUrl, "SJIS");

                const string triP = @"<tr id=""ctl04_TodouhukenRow""";
                const string triS = @"</tr>";
                // Only the text from the region row's opening tr up to the next </tr> is kept, so
                // the <strong> and link searches below see just that row.
                src = Utility.HTMLParser.triming(src, triP, triS);

                string topNode = Utility.HTMLParser.capture1(src, @"<strong>(.+?)</strong>", RegexOptions.IgnoreCase|RegexOptions.Singleline);
                topNode = Utility.HTMLParser.removeTagAndNewline(topNode);
                TreeNode tn = m_node.Nodes.Add(topNode);
                MatchCollection mc = Regex.Matches(src, @"<a ([^>]+?)>([^<]+?)</a>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                foreach (Match m in mc)
                {
                    //<li><a id="ctl04__tiikiSearchSelect_ChildRegionList_ctl05_LinkButton1" href="javascript:__doPostBack('ctl04$_tiikiSearchSelect$ChildRegionList$ctl05$LinkButton1','')">千代田区</a></li>
                    string id = Utility.HTMLParser.capture1(m.Groups[1].Value, "id=\"(.+?)\"", RegexOptions.IgnoreCase);
                    // Anchors whose id lacks this fragment are skipped; the id is read from the
                    // anchor's attribute text captured as group 1.
                    if (Regex.IsMatch(id, @"ctl04__tiikiSearchSelect_ChildRegionList"))
                    {
                        string href = Utility.HTMLParser.capture1(m.Groups[1].Value, @"href=""(.+?)""", RegexOptions.IgnoreCase);
                        string city = m.Groups[2].Value;

                        TreeNode innerNode = tn.Nodes.Add(city);
                        // The href is a postback script call rather than a page URL, and it is
                        // stored unchanged in Tag.
                        innerNode.Tag = href;
                    }
                }
                // Integer division gives the percent done: it is 2 after page 1, 51 after page 24
                // and 100 after page 47.
                emitProgressed(i * 100 / 47, topNode);

            }
            
            const int maxProgress = 100;
            emitProgressed(maxProgress, "終了処理");
        }
 
        #endregion
    }
}
