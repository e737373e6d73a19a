/*
 * Builds a tree of search areas by visiting a fixed set of eight regional area pages. Each page
 * adds a region node, named from its title, unless the title matches the resort pattern. Under
 * that node, each h2 heading in the area search form becomes a group node, and each th cell with a
 * link becomes a leaf whose Tag holds the absolute URL of that area's listing. getAddress resets
 * the state, runs the scan, and returns the root node.
 */
using System;
using HtmlDocument;
using CommonTypes;
using System.Text.RegularExpressions;
using Utility;
using System.Windows.Forms;

namespace DataGetter
{
    public class DataGetterForFromANaviAddress:DataGetter
    {
        private static DataGetterForFromANaviAddress m_instance;

        public static DataGetterForFromANaviAddress instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new DataGetterForFromANaviAddress();
                }
                return m_instance;
            }
        }

        protected override HTMLGetter createHTMLGetter()
        {
            return new HTMLGetterWithCookie();
        }

        private DataGetterForFromANaviAddress()
        { 

        }

        private TreeNode m_node;

        private int targetNum;

        private int finished;

        public void getAddress(out TreeNode AddressNode)
        {
            // A new root is created on every call, so a tree returned earlier is not changed by
            // later calls.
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
            targetNum = 8;

            for (int i = 1; i <= targetNum; i++)
            {
                // Region pages are numbered 1 to 8 in the URL path; for example, i = 3 requests
                // the P03 page.
                string url = String.Format("http://froma.yahoo.co.jp/P0{0}/AREA/", i);
                string html = htmlGetter.getHTML(url, "SJIS");

                HtmlDom dom = new HtmlDom(html);
                string areaName = dom.searchTag("title").innerPlainText;
                // The region name is the shortest text between ｜ and の in the page title.
                areaName = HTMLParser.capture1(areaName, @"｜(.+?)の");
                if (Regex.IsMatch(areaName, @"リゾート"))
                {
                    continue;
                }

                TreeNode areaNode = m_node.Nodes.Add(areaName);
                // Progress is reported before the region is parsed, so region i shows (i-1)*100/8;
                // for example, the third region shows 25 percent.
                emitProgressed((i-1) * 100 / targetNum, areaName);

                Tag parentTag = dom.searchTag("form", "id", "area_search_checkbox");
                foreach (Tag t in parentTag.searchTagsInChildren("h2"))
                {
                    string classic = HTMLParser.removeFirstEndStar(t.innerPlainText);
                    TreeNode classicNode = areaNode.Nodes.Add(classic);
                    // The area list for a heading is the element that follows that h2 among the
                    // form's children.
                    Tag areaListTag = parentTag.getNextTagInChildren(t);
                    foreach (Tag aTag in areaListTag.searchTags("th"))
                    {
                        TreeNode n = null;
                        Tag child = aTag.searchTag("a");
                        // A th cell without a link adds no node.
                        if (!child.isEmpty)
                        {
                            string areaText = child.innerPlainText;
                            string addressUrl = child.tryGetAttribute("href");
                            addressUrl = HTMLParser.getAbsoluteURL(url, addressUrl);
                            n = classicNode.Nodes.Add(areaText);
                            n.Tag = addressUrl;
                        }
                    }                    
                }

                finished++;
            }            

            emitProgressed(100, "終了処理");
        }        
    }
}
