/*
 * Builds a tree of areas from two fixed regional pages. Each page adds a region node. Inside the
 * arealink block, each ul forms a group: its first li becomes the group node, and every later li
 * with a link becomes a leaf whose Tag holds the link's absolute URL. getAddress resets the root
 * and the counters, scans both pages, and returns the root.
 */
using HtmlDocument;
using CommonTypes;
using Utility;
using System.Windows.Forms;

namespace DataGetter
{
    public class DataGetterForYumexAddress : DataGetter
    {
        private static DataGetterForYumexAddress m_instance;

        public static DataGetterForYumexAddress instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new DataGetterForYumexAddress();
                }
                return m_instance;
            }
        }


        private DataGetterForYumexAddress()
        { 

        }

        private TreeNode m_node;

        private int targetNum;

        private int finished;

        public void getAddress(out TreeNode AddressNode)
        {
            m_node = new TreeNode();

            targetNum = 0;
            finished = 0;

            cancel = false;
            m_node.Nodes.Clear();
            parseHTMLFirstPage();

            AddressNode = m_node;
        }

        private void parseHTMLFirstPage()
        {
            finished = 0;
            targetNum = 2;

            // urls and addrs are parallel arrays: index i pairs a URL path segment with the
            // display name of its region node.
            string[] urls = new string[2]{"kanto", "kansai"};
            string[] addrs = new string[2] { "関東", "関西" };

            for (int i = 0; i < 2; i++)
            {
                string url = "http://locodoconet.jp/" + urls[i] + "/";
                string html = htmlGetter.getHTML(url, "SJIS");

                HtmlDom dom = new HtmlDom(html);
                Tag parentTag = dom.searchTag("div", "id", "arealink");

                finished++;
                // Progress is reported right after each page is fetched, so it reads 50 and then
                // 100, before the final 100.
                emitProgressed(finished * 100 / targetNum,"ページ解析中");

                TreeNode KantoNode = m_node.Nodes.Add(addrs[i]);

                foreach (Tag t in parentTag.searchTags("ul"))
                {
                    TreeNode henjiNode = null;
                    foreach (Tag n in t.searchTags("li"))
                    {
                        // The first li of each list is its heading. henjiNode is reset for each
                        // ul, so each list starts a new group.
                        if (henjiNode == null)
                        {
                            henjiNode = KantoNode.Nodes.Add(n.innerPlainText);
                        }
                        else
                        {
                            Tag text = n.searchTag("a");
                            if (!text.isEmpty)
                            {
                                string detailHenji = text.tryGetAttribute("href");
                                detailHenji = HTMLParser.getAbsoluteURL(url, detailHenji);
                                TreeNode jouhouNode = henjiNode.Nodes.Add(text.innerPlainText);
                                jouhouNode.Tag = detailHenji;
                            }
                        }
                    }
                }
            }
            emitProgressed(100, "終了処理");
        }
    }
}
