/*
 * Builds a region tree from one site's footer list and, for some entries, from per-area tables.
 * The first-page parse walks the tags of the footer's first dl in order: each dt opens a region
 * node, and the links in the following dd become child nodes when they pass a name filter.
 * Children whose URL contains search-area- go to the second-page parse. That parse turns table
 * header rows into prefecture nodes and the links in the rows below them into their children, each
 * with its absolute URL in Tag. getAddress resets the shared state before the walk and returns the
 * root.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using Utility;
using HtmlDocument;
using System.Text.RegularExpressions;
using CommonTypes;

namespace DataGetter
{
    public class DataGetterForDomoNetAddress : DataGetter
    {
        private static DataGetterForDomoNetAddress m_instance;

        private TreeNode m_node;

        private int targetNum;
        private int finished;

        public static DataGetterForDomoNetAddress instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new DataGetterForDomoNetAddress();                
                }
                return m_instance;
            }
        }

        private DataGetterForDomoNetAddress()
        {
        }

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
            targetNum = 7; //全体の進捗を報告するため、初期値を設定しておく

            string baseUrl = "http://domonet.jp/";

            string html = htmlGetter.getHTML(baseUrl, "SJIS");

            HtmlDom dom = new HtmlDom(html);
            Tag divTag = dom.searchTag("div", "id", "contentFoot").searchTag("dl");            
            List<Tag> tags = divTag.searchTags("a");
            targetNum = tags.Count;
            TreeNode node = null;

            // finished advances once per tag in allTags while targetNum counts only a tags, so the
            // two counts need not match.
            foreach (Tag tag in divTag.allTags)
            {
                finished++;
                emitProgressed(finished * 100 / targetNum, "ページ解析中");

                // node keeps the latest dt region, so each dd attaches to the nearest dt above it;
                // a dd that comes before any dt is skipped.
                if (tag.tagName == "dt")
                {
                    string areaName = tag.innerPlainText;
                    node = m_node.Nodes.Add(areaName);
                }
                else if (tag.tagName == "dd" && node != null)
                {
                    List<Tag> alist = tag.searchTags("a");
                    foreach (Tag subtag in alist)
                    {
                        string area = subtag.innerPlainText;
                        string url = subtag.tryGetAttribute("href");
                        url = HTMLParser.getAbsoluteURL(baseUrl, url);

                        // [都道府県] is a character class, so any link text holding one of those four
                        // characters passes, such as a name ending in 県. Under a region whose text
                        // contains 静岡, every link passes.
                        if (Regex.IsMatch(node.Text, "静岡") || Regex.IsMatch(area, "[都道府県]"))
                        {
                            TreeNode tn = node.Nodes.Add(area);
                            tn.Tag = url;

                            if (Regex.IsMatch(url, "search-area-")) {
                                parseSecondPage(tn, url);
                            }
                        }
                    }
                }
            }

            emitProgressed(100, "終了処理");
        }

        private void parseSecondPage(TreeNode areaNode, string pageUrl)
        {
            if (cancel) return;

            string html = htmlGetter.getHTML(pageUrl, "SJIS");
            HtmlDom dom = new HtmlDom(html);

            Tag divTag = dom.searchTag("table", "class", "tableA");

            List<Tag> list = divTag.searchTags("tr");

            TreeNode node = null;
            foreach (Tag tag in list)
            {
                // A header row with no link leaves node on the previous prefecture, so the rows
                // after it attach there; rows before the first header are skipped while node is
                // null.
                if (tag.existsTag("th", "class", "txtAlignL"))
                {
                    Tag inputTag = tag.searchTag("a");
                    if (!inputTag.isEmpty)
                    {
                        string prefture = inputTag.innerPlainText;
                        string url = inputTag.tryGetAttribute("href");
                        url = HTMLParser.getAbsoluteURL(pageUrl, url);

                        node = areaNode.Nodes.Add(prefture);
                        node.Tag = url;
                    }
                }
                else if (node != null)
                {
                    List<Tag> alist = tag.searchTags("a");

                    foreach (Tag subtag in alist)
                    {
                        string crreaName = subtag.innerPlainText;
                        string url = subtag.tryGetAttribute("href");
                        url = HTMLParser.getAbsoluteURL(pageUrl, url);

                        TreeNode tn = node.Nodes.Add(crreaName);
                        tn.Tag = url;
                        emitProgressed(crreaName);
                    }
                }
            }
        }
    }
}
