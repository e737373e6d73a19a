/*
 * Builds a TreeNode hierarchy of areas for a listing site by scraping one index page and then one
 * page per area. Each index row with a th heading becomes a node, each linked area name becomes
 * its child, and each link on that area's page becomes a grandchild whose Tag holds an absolute
 * URL. Progress is reported through emitProgressed while pages are fetched. Setting cancel stops
 * further area page fetches, but area nodes are still added.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using HtmlDocument;
using Utility;
using CommonTypes;

namespace DataGetter
{
    public class DataGetterForAtHomeAddress : DataGetter
    {
        private const string kBaseUrl = "http://www.athome.co.jp";
        
        private static DataGetterForAtHomeAddress m_instance;
        /// <summary>
        /// Lazily created single instance, so every caller shares the same m_node and cancel state.
        /// </summary>
        public static DataGetterForAtHomeAddress instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new DataGetterForAtHomeAddress();
                }
                return m_instance;
            }
        }

        private System.Windows.Forms.TreeNode m_node;
        private Dictionary<string, string> m_addrToUrl;

        private DataGetterForAtHomeAddress()
        {
            m_addrToUrl = new Dictionary<string, string>();
        }

        /// <summary>
        /// Each call starts a new root node, so trees returned by earlier calls are not touched.
        /// The tree is filled synchronously before it is handed back through addrNode.
        /// </summary>
        public void getAddress(out System.Windows.Forms.TreeNode addrNode)
        {
            m_node = new System.Windows.Forms.TreeNode();
            cancel = false;
            m_node.Nodes.Clear();
            parseHTMLFirstPage();
            addrNode = m_node;
        }

        private void parseHTMLFirstPage()
        {
            string url = "http://www.athome.co.jp/estate/";
            string content = htmlGetter.getHTML(url, "UTF-8", "http://www.athome.co.jp/");

            content = HTMLParser.triming(content, "<!-- 地域で探す -->", "<!-- END class:prefSelectTbl -->");
            // Each table row is one area group. RegexOptions.Singleline lets a row span several
            // lines.
            MatchCollection mathces1 = Regex.Matches(content, "<tr>(.*?)</tr>", RegexOptions.Singleline | RegexOptions.IgnoreCase);

            // Progress is counted per row, including rows without a th, so every area in one row
            // reports the same percent. For example, with 8 rows, areas in the third row (cur 2)
            // report 2 * 100 / 8 = 25.
            int allCount = mathces1.Count;
            int cur = 0;
            foreach (Match match in mathces1)
            {
                string str = match.Groups[1].Value;

                string areaType = HTMLParser.capture1(str, "<th scope=\"row\">(.*?)</th>", RegexOptions.IgnoreCase);
                if (areaType != "")
                {
                    TreeNode areaTypeNode = m_node.Nodes.Add(areaType);

                    MatchCollection areaMatches = Regex.Matches(str, "<li><a href=\"(.*?)\">(.*?)</a>");
                    foreach (Match areaMatch in areaMatches)
                    {
                        // The href is treated as a site-relative path, and kBaseUrl is prefixed to
                        // form the URL fetched next.
                        string areaUrl = kBaseUrl + areaMatch.Groups[1].Value;
                        string areaName = areaMatch.Groups[2].Value;

                        emitProgressed(cur * 100 / allCount, areaName);

                        if (areaName != "")
                        {
                            TreeNode areaNameNode = areaTypeNode.Nodes.Add(areaName);

                            if (!cancel)
                            {
                                parsePrefecturePage(areaUrl, areaNameNode); 
                            }
                        }
                    }
                }

                cur++;
            }

            emitProgressed(100, "完了");
        }

        private void parsePrefecturePage(string url, TreeNode parentNode)
        {
            string content = htmlGetter.getHTML(url, "UTF-8", "http://www.athome.co.jp/");

            content = HTMLParser.triming(content, "<!-- 市区郡選択テーブル -->", "<!-- END class:prefSelectTbl -->");
            // Every link inside the trimmed section becomes a child node. Links with empty text
            // are skipped.
            MatchCollection mathces = Regex.Matches(content, "<a .*?href=\"(.*?)\">(.*?)</a>", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            foreach (Match m in mathces)
            {
                string cityUrl = kBaseUrl + m.Groups[1].Value;
                string text = m.Groups[2].Value;
                if (text == "") continue;

                TreeNode node = parentNode.Nodes.Add(text);
                // The absolute URL is stored in Tag, and the link text is the node label.
                node.Tag = cityUrl;
            }
        }
    }
}
