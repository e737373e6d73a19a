/*
 * Builds a tree of areas and their municipalities by crawling three page levels of one job site.
 * getAddress resets the shared singleton's state and clears cancel. The first page's header links
 * then become area nodes, and each area page's footer link with a given image alt leads to a
 * sitemap. The sitemap lists become child nodes that carry their page URL in Tag. A cookie-keeping
 * HTML getter replaces the default one.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Utility;
using CommonTypes;
using System.Windows.Forms;
using HtmlDocument;

namespace DataGetter {
    public class DataGetterForMyNaviBaitoAddress : DataGetter {
        private static DataGetterForMyNaviBaitoAddress m_instance;
        private TreeNode m_node;
        private int targetNum;
        private int finished;

        public static DataGetterForMyNaviBaitoAddress instance {
            get {
                if (null == m_instance) m_instance = new DataGetterForMyNaviBaitoAddress();
                return m_instance;
            }
        }

        private DataGetterForMyNaviBaitoAddress() {
        }

        protected override HTMLGetter createHTMLGetter() {
            return new HTMLGetterWithCookie();
        }

        public void getAddress(out TreeNode AddressNode) {
            m_node = new TreeNode();
            targetNum = 0;
            finished = 0;
            cancel = false;
            m_node.Nodes.Clear();
            parseHTMLFirstPage();
            // After a cancel, the remaining areas are still added as nodes but without children,
            // since only the second and third levels check the flag.
            AddressNode = m_node;
        }

        private void parseHTMLFirstPage() {
            finished = 0;
            targetNum = 7;
            string html = htmlGetter.getHTML("http://baito.mynavi.jp/kanto/", "UTF-8");
            HtmlDom dom = new HtmlDom(html);

            Tag ul = dom.searchTag("div", "id", "header").searchTag("ul", "class", "btnarea clearFix");
            List<Tag> aList = ul.searchTags("a");
            // The progress denominator counts every link, including skipped ones. With 7 links,
            // the third processed area reports 2*100/7 = 28%. With no links the loop never runs,
            // so there is no division by zero.
            targetNum = aList.Count;
            foreach (Tag aTag in aList) {
                Tag imgTag = aTag.searchTag("img");
                // Links without an image, and the one whose alt is リゾート, are passed over without
                // advancing finished.
                if (!imgTag.isEmpty) {
                    string alt = imgTag.tryGetAttribute("alt");
                    string url = aTag.tryGetAttribute("href");
                    if ("リゾート" == alt) continue; // 要らぬ
                    TreeNode node = m_node.Nodes.Add(alt);
                    emitProgressed(finished * 100 / targetNum, alt);
                    parseSecondPage(node, url);
                    finished++;
                }
            }
            emitProgressed(100, "終了処理");
        }
        /// <summary>
        /// サイトマップを探して解析
        /// </summary>
        private void parseSecondPage(TreeNode areaNode, string pageUrl) {
            if (cancel) return;
            string html = htmlGetter.getHTML(pageUrl, "UTF-8");
            HtmlDom dom = new HtmlDom(html);

            Tag footer = dom.searchTag("div", "id", "footer");
            List<Tag> aList = footer.searchTags("a");
            foreach (Tag a in aList) {
                // Only the first footer link that wraps the matching image is followed, and an
                // area page without one gets no children.
                if (a.existsTag("img", "alt", "エリアから探す")) {
                    string url = a.tryGetAttribute("href");
                    url = HTMLParser.getAbsoluteURL(pageUrl, url);
                    parseThirdPage(areaNode, url);
                    break;
                }
            }
        }
        /// <summary>
        /// 市区町村の名前とURLを取得
        /// </summary>
        /// <param name="areaNode"></param>
        /// <param name="pageUrl"></param>
        private void parseThirdPage(TreeNode areaNode, string pageUrl) {
            if (cancel) return;
            string html = htmlGetter.getHTML(pageUrl, "UTF-8");
            HtmlDom dom = new HtmlDom(html);
            // Every div whose id matches the pattern is read, and each link in its first list
            // becomes a child node of the area.
            List<Tag> divList = dom.searchTagsByReg("div", "id", "dsitemap");
            foreach (Tag div in divList) {
                Tag ul = div.searchTag("ul");
                List<Tag> aList = ul.searchTags("a");
                foreach (Tag a in aList) {
                    string name = a.innerPlainText;
                    string url = a.tryGetAttribute("href");
                    url = HTMLParser.getAbsoluteURL(pageUrl, url);
                    // Every /sitemap segment is removed from the absolute link before it is stored
                    // in Tag, so a path ending in /abc/sitemap/ becomes /abc/.
                    url = Regex.Replace(url, "/sitemap", "");
                    TreeNode node = areaNode.Nodes.Add(name);
                    node.Tag = url;
                    // The message-only progress call keeps the percent already set for the current
                    // area.
                    emitProgressed(name);
                }
            }
        }
    }
}
