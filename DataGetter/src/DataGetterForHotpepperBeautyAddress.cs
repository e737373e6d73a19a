/*
 * Crawls the salon site's top page and builds an area tree under one root: two category headings,
 * then regions, sub-areas (with an extra middle level for Kanto) and leaf areas. getAddress resets
 * the shared counters and cancel flag, creates a fresh root in m_node and runs the whole crawl
 * synchronously before handing the root back. parseHTMLFirstPage walks the hair region links and
 * then the relaxation region links. It sends each link to a second-page parser, which adds
 * sub-area nodes and passes each one to a third-page parser that adds the leaf links. Each
 * page-fetching parser checks cancel before fetching, so after a cancel the top-level loops still
 * add region nodes but fetch nothing more.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using HtmlDocument;
using Utility;
using CommonTypes;

namespace DataGetter
{
    /// <summary>
    /// Builds a tree of hair and relaxation salon areas; the leaf nodes carry their absolute URLs
    /// in Tag.
    /// </summary>
    public class DataGetterForHotpepperBeautyAddress : DataGetter
    {
        /// <summary>
        /// Created on first access and reused afterwards, so m_node and the counters are shared by
        /// every caller of instance.
        /// </summary>
        private static DataGetterForHotpepperBeautyAddress m_instance;
        public static DataGetterForHotpepperBeautyAddress instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new DataGetterForHotpepperBeautyAddress();
                }
                return m_instance;
            }
        }

        /// <summary>
        /// Root of the tree being built; getAddress replaces it with a new node on each call, so a
        /// root handed out earlier is not reused.
        /// </summary>
        private System.Windows.Forms.TreeNode m_node;

        /// <summary>
        /// Count of region links in the block being walked and how many are done; both are reset
        /// for each of the two blocks and only feed the progress value.
        /// </summary>
        private int targetNum;
        private int finished;

        private DataGetterForHotpepperBeautyAddress()
        {
        }

        protected override HTMLGetter createHTMLGetter()
        {
            return new Utility.HTMLGetterSimple();
        }

        /// <summary>
        /// Blocks until the crawl ends; AddressNode gets the root even after a cancel, holding
        /// whatever was added up to that point.
        /// </summary>
        public void getAddress(out System.Windows.Forms.TreeNode AddressNode)
        {
            m_node = new System.Windows.Forms.TreeNode();
            targetNum = 0;
            finished = 0;
            cancel = false;
            m_node.Nodes.Clear();
            parseHTMLFirstPage();
            AddressNode = m_node;
        }

        private void parseHTMLFirstPage()
        {
            // Region links are resolved against pageUri as read after this fetch, not against this
            // literal URL.
            string content = htmlGetter.getHTML("http://beauty.hotpepper.jp/", "utf-8");
            HtmlDom dom = new HtmlDom(content);

            //左側の部分の地域
            Tag tag = dom.searchTag("div", "class", "fl w371");
            TreeNode hairNode = m_node.Nodes.Add("ヘアサロン");
            // The category node is added even when the area block is missing, so the tree always
            // has this heading.
            if (tag.isEmpty) return;

            List<Tag> tds = tag.searchTags("a");
            targetNum = tds.Count;
            finished = 0;

            // Read once, right after the top page; the deeper parsers fetch more pages but resolve
            // links against their own pageUrl, so this value is only used for region links.
            string baseUrl = htmlGetter.pageUri.ToString();

            foreach (Tag a in tds)
            {
                string text = a.innerPlainText;
                // Links with no visible text are skipped without advancing finished, so this half
                // may stop short of 50 before the relaxation half begins.
                if (String.IsNullOrEmpty(text)) continue;

                TreeNode node = hairNode.Nodes.Add(text);
                // Hair regions fill 0–50 of the progress and relaxation regions fill 50–100, e.g.
                // 3 of 10 gives 15 here and 65 below.
                emitProgressed(finished * 50 / targetNum, text);

                string url = a.tryGetAttribute("href");
                url = HTMLParser.getAbsoluteURL(baseUrl, url);
                // The Kanto page has an extra middle level of sub-areas, so it uses its own
                // parser.
                if (text == "関東")
                {
                    parseSecondPage_hair_kanto(node, url);
                }
                else
                {
                    parseSecondPage_hair(node, url);
                }
                finished++;
            }

            //右側の部分の地域
            Tag tag2 = dom.searchTag("div", "class", "fr w371");
            // If the left block was missing the method has already returned, so in that case this
            // heading and every relaxation region are absent from the tree.
            TreeNode relaxNode = m_node.Nodes.Add("リラク・ビューティーサロン");
            if (tag2.isEmpty) return;

            List<Tag> tds2 = tag2.searchTags("a");
            targetNum = tds2.Count;
            finished = 0;

            foreach (Tag a in tds2)
            {
                // Relaxation region names come from a printtext('...') script call, not from the
                // link text.
                string text = HTMLParser.capture1(a.innerText, "printtext\\('([^']+)'");
                if (String.IsNullOrEmpty(text)) continue;

                TreeNode node = relaxNode.Nodes.Add(text);
                // targetNum counts every link, including those skipped, so this half may not reach
                // 100 before the final report.
                emitProgressed(50 + finished * 50 / targetNum, text);

                string url = a.tryGetAttribute("href");
                url = HTMLParser.getAbsoluteURL(baseUrl, url);
                if (text == "関東")
                {
                    parseSecondPage_relax_kanto(node, url);
                }
                else
                {
                    parseSecondPage_relax(node, url);
                }
                finished++;

            }

            // Sent only when both blocks were found; an early return for a missing block skips
            // this final report.
            emitProgressed(100, "終了処理");
        }

        private void parseSecondPage_hair(TreeNode areaNode, string pageUrl)
        {
            if (cancel) return;
            string content = htmlGetter.getHTML(pageUrl, "utf-8");
            HtmlDom dom = new HtmlDom(content);

            // Each sub-area is stored with its URL and then expanded into its stations and areas.
            Tag tag2 = dom.searchTag("div", "class", "routeMap");

            foreach (Tag li in tag2.searchTags("li"))
            {
                Tag a = li.searchTag("a");
                if (a.isEmpty) continue;

                string text = a.innerPlainText;
                string url = a.tryGetAttribute("href");
                url = HTMLParser.getAbsoluteURL(pageUrl, url);

                // Sub-areas keep their own URL in Tag as well as getting children, so on this path
                // non-leaf nodes carry URLs too.
                TreeNode node = areaNode.Nodes.Add(text);
                node.Tag = url;

                emitProgressed(text);

                parseThirdPage_hair(node, url);
            }
        }

        private void parseSecondPage_hair_kanto(TreeNode areaNode, string pageUrl)
        {
            if (cancel) return;
            string content = htmlGetter.getHTML(pageUrl, "utf-8");
            HtmlDom dom = new HtmlDom(content);

            // Each Kanto cassette gives one middle node named from the span in its dt, and every
            // link in the cassette becomes a sub-area under that node.
            foreach (Tag li in dom.searchTags("li", "class", "routeMapListCassette"))
            {
                Tag dt = li.searchTag("dt");
                string midAreaText = dt.searchTag("span").innerPlainText;
                // A cassette whose dt span has no text is skipped whole, its links included.
                if (String.IsNullOrEmpty(midAreaText)) continue;

                TreeNode midAreaNode = areaNode.Nodes.Add(midAreaText);

                foreach (Tag a in li.searchTags("a"))
                {
                    string text = a.innerPlainText;
                    string url = a.tryGetAttribute("href");
                    url = HTMLParser.getAbsoluteURL(pageUrl, url);

                    // Unlike the non-Kanto path, these sub-area nodes get no URL in Tag; only
                    // their children from the third page carry one.
                    TreeNode node = midAreaNode.Nodes.Add(text);

                    emitProgressed(text);

                    parseThirdPage_hair(node, url);
                }
            }
        }

        private void parseThirdPage_hair(TreeNode midAreaNode, string pageUrl)
        {
            if (cancel) return;
            string content = htmlGetter.getHTML(pageUrl, "UTF-8");
            HtmlDom dom = new HtmlDom(content);

            Tag tempTag = null;
            // Finds the heading by both its class and its text; if it is not there the node is
            // left with no children.
            foreach (Tag temp in dom.searchTags("h3", "class", "bgWRed p5 fgWhite b fs14"))
            {
                if (temp.innerPlainText == "エリア・駅・路線から探す")
                {
                    tempTag = temp;
                    break;
                }
            }
            if (tempTag == null) return;

            // The link list is taken to be the tag right after the heading.
            Tag tag2 = dom.getNextTag(tempTag);

            // An a tag with no href still gets a node; its Tag is whatever getAbsoluteURL returns
            // for that value.
            foreach (Tag ta in tag2.searchTags("a"))
            {
                string text = ta.innerPlainText;

                // The "すべて" (all) links are left out so each leaf is a single area.
                if (!Regex.IsMatch(text, @"すべて$"))
                {
                    string href = ta.tryGetAttribute("href");
                    TreeNode node = midAreaNode.Nodes.Add(text);
                    node.Tag = HTMLParser.getAbsoluteURL(pageUrl, href);
                }
            }
        }

        private void parseSecondPage_relax(TreeNode areaNode, string pageUrl)
        {
            if (cancel) return;
            string content = htmlGetter.getHTML(pageUrl, "utf-8");
            HtmlDom dom = new HtmlDom(content);

            Tag tag2 = dom.searchTag("div", "class", "routeMap y2S");
            // The class name is tried again with a double space, because the site uses both
            // spellings.
            if (tag2.isEmpty)
            {
                tag2 = dom.searchTag("div", "class", "routeMap  y2S");
            }

            // Only the first link in each li is used, and an li with no link is skipped.
            foreach (Tag li in tag2.searchTags("li"))
            {
                Tag a = li.searchTag("a");
                if (a.isEmpty) continue;

                string text = a.innerPlainText;
                string url = a.tryGetAttribute("href");
                url = HTMLParser.getAbsoluteURL(pageUrl, url);

                TreeNode node = areaNode.Nodes.Add(text);
                node.Tag = url;

                emitProgressed(text);

                parseThirdPage_relax(node, url);
            }
        }

        /// <summary>
        /// Same flow as parseSecondPage_relax, with the same two class spellings tried, but the
        /// list items are filtered by class.
        /// </summary>
        private void parseSecondPage_relax_kanto(TreeNode areaNode, string pageUrl)
        {
            if (cancel) return;
            string content = htmlGetter.getHTML(pageUrl, "utf-8");
            HtmlDom dom = new HtmlDom(content);

            Tag tag2 = dom.searchTag("div", "class", "routeMap y2S");
            if (tag2.isEmpty)
            {
                tag2 = dom.searchTag("div", "class", "routeMap  y2S");
            }

            // In Kanto only li.di items are read, which skips other list items.
            foreach (Tag li in tag2.searchTags("li", "class", "di"))
            {
                Tag a = li.searchTag("a");
                if (a.isEmpty) continue;

                string text = a.innerPlainText;
                string url = a.tryGetAttribute("href");
                url = HTMLParser.getAbsoluteURL(pageUrl, url);

                TreeNode node = areaNode.Nodes.Add(text);
                node.Tag = url;

                emitProgressed(text);

                parseThirdPage_relax(node, url);
            }
        }

        /// <summary>
        /// Mirrors parseThirdPage_hair except that the heading is an h2 with a different class; the
        /// heading text is compared with == to innerPlainText, so any other text means no match and
        /// no children.
        /// </summary>
        private void parseThirdPage_relax(TreeNode midAreaNode, string pageUrl)
        {
            if (cancel) return;
            string content = htmlGetter.getHTML(pageUrl, "UTF-8");
            HtmlDom dom = new HtmlDom(content);

            Tag tempTag = null;
            foreach (Tag temp in dom.searchTags("h2", "class", "bgBlue p5 fgWhite b fs14"))
            {
                if (temp.innerPlainText == "エリア・駅・路線から探す")
                {
                    tempTag = temp;
                    break;
                }
            }
            if (tempTag == null) return;

            // As in the hair parser, the links are read from the tag right after the heading, and
            // links ending in すべて are dropped.
            Tag tag2 = dom.getNextTag(tempTag);

            foreach (Tag ta in tag2.searchTags("a"))
            {
                string text = ta.innerPlainText;

                if (!Regex.IsMatch(text, @"すべて$"))
                {
                    string href = ta.tryGetAttribute("href");
                    TreeNode node = midAreaNode.Nodes.Add(text);
                    node.Tag = HTMLParser.getAbsoluteURL(pageUrl, href);
                }
            }
        }
    }
}
