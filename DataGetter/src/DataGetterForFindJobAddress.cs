/*
 * Fetches the fixed area index page and builds a TreeNode tree of areas, with leaves holding
 * absolute list-page URLs in Tag. getAddress resets the shared fields, runs parseHTMLFirstPage and
 * hands out the root m_node. parseHTMLFirstPage scans every div, turns each area section into a
 * top-level node, and either stores a city's URL directly or calls parseSecondPage.
 * parseSecondPage fetches that city page and adds its featured areas as leaves under the city
 * node. Progress goes out through emitProgressed while the divs are scanned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Data;
using CommonTypes;
using HtmlDocument;
using Utility;

namespace DataGetter
{
    /// <summary>
    /// Builds the area tree for the find-job site. Leaves carry list-page URLs in Tag.
    /// </summary>
    public class DataGetterForFindJobAddress : DataGetter
    {
        /// <summary>
        /// Created on the first read of instance. The private constructor leaves that property as
        /// the only way to get an object.
        /// </summary>
        private static DataGetterForFindJobAddress m_instance;

        public static DataGetterForFindJobAddress instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new DataGetterForFindJobAddress();
                }
                return m_instance;
            }
        }

        private DataGetterForFindJobAddress()
        {
        }

        /// <summary>
        /// Root of the tree being built. Each getAddress call replaces it, so a tree handed out
        /// earlier is not changed by later calls.
        /// </summary>
        private TreeNode m_node;

        public void getAddress(out TreeNode AddressNode)
        {
            m_node = new TreeNode();
            targetNum = 0;
            finished = 0;
            // Cleared so a cancel from an earlier run does not stop this one. Only parseSecondPage
            // checks it, so after a cancel the first page still adds its area and city nodes.
            this.cancel = false;
            m_node.Nodes.Clear();
            parseHTMLFirstPage();

            AddressNode = this.m_node;
        }


        private int targetNum;
        private int finished;
        private void parseHTMLFirstPage() 
        {

            finished = 0;
            // This value is never used for progress, because it is overwritten by the div count
            // before the first division.
            targetNum = 7;

            string inputPageUrl = "http://www.find-job.net/list/area/";
            string html = htmlGetter.getHTML(inputPageUrl,"euc-jp");
            HtmlDom dom = new HtmlDom(html);

            List<Tag> divTags= dom.searchTags("div");
            // Progress runs over every div on the page, not only area sections, e.g. 50 of 200
            // shows 25.
            targetNum = divTags.Count;
            // With no divs the loop body never runs, so targetNum being 0 causes no division by
            // zero.
            foreach (Tag divTag in divTags)
            {
                finished++;
                emitProgressed(finished * 100 / targetNum, "ページ解析中");
                if (System.Text.RegularExpressions.Regex.IsMatch(divTag.tryGetAttribute("class"), "select_from_area_detail"))
                {
                    Tag titleTag = divTag.searchTag("h2");
                    // For example, "関東の求人情報をさがす" gives "関東". An h2 that does not match leaves the
                    // title empty, and that section is skipped.
                    string AreaTitle = HTMLParser.capture1(titleTag.innerPlainText , "^(.+)の求人情報をさがす");
                    if (!string.IsNullOrEmpty(AreaTitle))
                    {
                        // "Other" sections hold sub-regions, each with an h3 title. Their cities
                        // are added directly as leaves.
                        if (AreaTitle.Contains("その他"))
                        {
                            foreach (Tag div2Tag in divTag.searchTags("div"))
                            {
                                if (System.Text.RegularExpressions.Regex.IsMatch(div2Tag.tryGetAttribute("class"), "area_name_n2"))
                                {
                                    Tag titleTag2 = div2Tag.searchTag("h3");
                                    AreaTitle = titleTag2.innerPlainText;
                                    // Sub-region nodes go at the top level, beside the ordinary
                                    // areas, not under an "other" node.
                                    TreeNode tn = m_node.Nodes.Add(AreaTitle);

                                    Tag ulTag = div2Tag.searchTag("ul");
                                    foreach (Tag aTag in ulTag.searchTags("a"))
                                    {
                                        string CityName = aTag.innerPlainText;
                                        TreeNode tn2 = tn.Nodes.Add(CityName);
                                        string DetailPageUrl = aTag.tryGetAttribute("href");
                                        // Relative hrefs are resolved against the area index URL.
                                        DetailPageUrl = HTMLParser.getAbsoluteURL(inputPageUrl, DetailPageUrl);
                                        tn2.Tag = DetailPageUrl;
                                    }
                                }
                            }
                        }
                        else
                        {
                            emitProgressed(finished * 100 / targetNum, AreaTitle);
                            TreeNode tn = m_node.Nodes.Add(AreaTitle);

                            Tag areaBoxTag = divTag.searchTag("div","class","area_detail_box");
                            // Only ul elements that are direct children of the area box are read.
                            foreach (Tag tag in areaBoxTag.childrenTags)
                            {
                                if (tag.tagName == "ul")
                                {
                                    foreach (Tag SHLiTag in tag.searchTags("li"))
                                    {
                                        Tag aTag = SHLiTag.searchTag("a");
                                        // List items without a link get no node.
                                        if (!aTag.isEmpty)
                                        {
                                            string CityName = SHLiTag.innerPlainText;
                                            TreeNode tn2 = tn.Nodes.Add(CityName);
                                            string DetailPageUrl = aTag.tryGetAttribute("href");
                                            DetailPageUrl = HTMLParser.getAbsoluteURL(inputPageUrl, DetailPageUrl);
                                            // Links ending in /1-1-1/ become leaves as they are.
                                            // Other links lead to a second page, whose featured
                                            // areas become children of the city node.
                                            if (System.Text.RegularExpressions.Regex.IsMatch(DetailPageUrl, "/1-1-1/$"))
                                            {
                                                tn2.Tag = DetailPageUrl;
                                            }
                                            else
                                            {
                                                // The city node itself gets no Tag here. Only the
                                                // featured-area children added by parseSecondPage
                                                // carry URLs.
                                                parseSecondPage(tn2, DetailPageUrl);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Reported even after a cancel, because the loop above always runs to its end.
            emitProgressed(100, "終了処理");
        }


        /// <summary>
        /// Adds one leaf per link in the featured block. If the city page has no such block, the
        /// city node is left with no children and no URL.
        /// </summary>
        private void parseSecondPage(TreeNode areaNode, string pageUrl)
        {
            if (cancel) return;

            string html = htmlGetter.getHTML(pageUrl,"euc-jp");
            HtmlDom dom = new HtmlDom(html);
            foreach (Tag AreaTag in dom.searchTags("div","class","area_detail"))
            {
                // Only the 注目エリア block supplies areas.
                if (System.Text.RegularExpressions.Regex.IsMatch(AreaTag.innerPlainText, "注目エリア"))
                {
                    foreach (Tag area_tag in AreaTag.searchTags("a"))
                    {
                        string str = area_tag.innerPlainText;
                        string detailPageUrl = area_tag.tryGetAttribute("href");
                        // Resolved against this second page, not against the area index.
                        detailPageUrl = HTMLParser.getAbsoluteURL(pageUrl, detailPageUrl);
                        TreeNode detailNode = areaNode.Nodes.Add(str);
                        detailNode.Tag = detailPageUrl;
                        emitProgressed(str);
                    }
                }
            }
        }
    }
}
