/*
 * Builds a TreeNode hierarchy of JobSense regions and towns for choosing a search area. getAddress
 * creates a fresh root and clears the cookie getter. parseHTMLFirstPage then reads the area guide
 * page: each h3 becomes a region node, and each link in the following guideList1 list is opened by
 * parseSecondPage. There, h3 headings add sub-area nodes and guideList4 links become leaf nodes
 * whose Tag holds a search URL. The finished and targetNum fields only drive the progress
 * percentage.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Data;
using CommonTypes;
using Utility;
using HtmlDocument;

namespace DataGetter
{
    public class DataGetterForJobSenseAddress : DataGetter
    {
        private static DataGetterForJobSenseAddress m_instance;

        public static DataGetterForJobSenseAddress instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new DataGetterForJobSenseAddress();
                }
                return m_instance;
            }
        }

        private DataGetterForJobSenseAddress()
        {
        }

        /// <summary>
        /// getAddress casts htmlGetter to HTMLGetterWithCookie, so that cast depends on this
        /// override.
        /// </summary>
        protected override HTMLGetter createHTMLGetter()
        {
            return new HTMLGetterWithCookie();
        }

        private TreeNode m_node;

        public void getAddress(out TreeNode AddressNode)
        {
            m_node = new TreeNode();
            targetNum = 0;
            finished = 0;
            this.cancel = false;
            m_node.Nodes.Clear();
            ((HTMLGetterWithCookie)htmlGetter).clearCookie();
            parseHTMLFirstPage();

            AddressNode = this.m_node;
        }


        private int targetNum;
        private int finished;
        private void parseHTMLFirstPage() 
        {
            finished = 0;
            // The total is fixed at 7, e.g. after 3 finished lists progress is 3 * 100 / 7 = 42.
            targetNum = 7;
            string inputPageUrl = "http://j-sen.jp/guide_area.htm";
            string html = htmlGetter.getHTML(inputPageUrl,"UTF-8");
            HtmlDom dom = new HtmlDom(html);
            Tag map_tag = dom.searchTag("div", "id", "guideBox").searchTag("div","class","inner");

            // Lists that come before any h3 attach their areas to the root node.
            TreeNode curAreaNode = m_node;
            foreach(Tag tag in map_tag.childrenTags)
            {

                if (tag.tagName == "h3")
                {
                    curAreaNode = m_node.Nodes.Add(tag.innerPlainText);
                    emitProgressed(finished * 100 / targetNum, tag.innerPlainText);
                }
                else if (tag.tagName == "ul" && tag.tryGetAttribute("class") == "guideList1")
                {
                    foreach (Tag aTag in tag.searchTags("a"))
                    {
                        string areaName = aTag.innerPlainText;
                        string detailPageUrl = aTag.tryGetAttribute("href");
                        detailPageUrl = HTMLParser.getAbsoluteURL(inputPageUrl, detailPageUrl);
                        parseSecondPage(curAreaNode, detailPageUrl);
                    }
                    // Counted once per guideList1 list, not per link.
                    finished++;
                }
            }
            emitProgressed(100, "終了処理");
        }


        private void parseSecondPage(TreeNode areaNode, string pageUrl)
        {
            // Once cancel is set each remaining call returns at once, so regions added later stay
            // without children.
            if (cancel) return;

            string html = htmlGetter.getHTML(pageUrl,"UTF-8");
            HtmlDom dom = new HtmlDom(html);
            Tag form_tag = dom.searchTag("form", "id", "searchForm");


            // Links before the first h3 in the form attach directly to the region node.
            TreeNode curAreaNode = areaNode;
            foreach (Tag tag in form_tag.childrenTags)
            {
                if (tag.tagName == "h3")
                {
                    curAreaNode = areaNode.Nodes.Add(tag.innerPlainText);
                }
                else if (tag.tagName == "ul" && tag.tryGetAttribute("class") == "guideList4")
                {
                    foreach (Tag liTag in tag.searchTags("li"))
                    {
                        Tag aTag = liTag.searchTag("a");
                        if (!aTag.isEmpty)
                        {
                            string areaName = liTag.innerPlainText;
                            string detailPageUrl = aTag.tryGetAttribute("href");
                            detailPageUrl = HTMLParser.getAbsoluteURL(pageUrl, detailPageUrl);

                            //町名の求人一覧のページへ飛ぶようにしちゃいます
                            Match m = Regex.Match(detailPageUrl,@"http://j-sen.jp/([\w]+)/city_([\d]+).htm");
                            if (m.Groups.Count == 3)
                            {
                                // Town pages matching ".../<area>/city_<digits>.htm" are turned
                                // into a search URL carrying both captured values; %5B%5D is the
                                // URL-encoded "[]" of the city parameter.
                                detailPageUrl = String.Format("http://j-sen.jp/search/?area={0}&city%5B%5D={1}&except_medical=0", m.Groups[1].Value, m.Groups[2].Value);
                            }

                            TreeNode detailNode = curAreaNode.Nodes.Add(areaName);
                            // Only leaf nodes carry a URL in Tag; region and heading nodes have
                            // none.
                            detailNode.Tag = detailPageUrl;
                        }
                    }
                }
            }
        }
        private void parseThirdPage(TreeNode areaNode, string pageUrl)
        {
        }
    }

}
