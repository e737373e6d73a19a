/*
 * Builds a tree of category links from a category index page. Each link in the footer category
 * block becomes a top-level node. Each linked page's category list is then walked recursively,
 * adding one child node per link with its absolute URL stored in Tag. The tree under construction
 * lives in the singleton's m_node field, so two runs at once would share it. getAddress resets the
 * counters and the cancel flag before parsing and returns the finished root.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Utility;
using HtmlDocument;

namespace DataGetter {
    public class DataGetterForCalamelAddress : DataGetter {
        #region シングルトンパターン作法
        static DataGetterForCalamelAddress m_instance = null;

        public static DataGetterForCalamelAddress instance {
            get {
                if (m_instance == null) {
                    m_instance = new DataGetterForCalamelAddress();
                }
                return m_instance;
            }
        }
        #endregion
        #region 初期化処理
        private DataGetterForCalamelAddress() { }
        #endregion
        #region 状態とか
        private TreeNode m_node;
        #endregion
        #region 汎用メソッド
        /// <summary>
        /// Returns a new root whose children are the categories. The out value is the same node
        /// that the parse calls fill, so it is complete only once parseHTMLFirstPage returns.
        /// </summary>
        public void getAddress(out TreeNode AddressNode) {
            m_node = new TreeNode();
            targetNum = 0;
            finished = 0;
            cancel = false;
            m_node.Nodes.Clear();
            parseHTMLFirstPage();
            AddressNode = m_node;
        }
        int targetNum;
        private int finished;

        #endregion
        #region ページ解析 《ダウンロードとか》
        //           http://calamel.jp/?act=scat
        private void parseHTMLFirstPage() {
            finished = 0;
            targetNum = 7;

            string baseUrl = "http://calamel.jp/?act=scat";
            string html = htmlGetter.getHTML(baseUrl, TextContentsEncodingJapanese.EUC_JP);
            html = HTMLParser.triming(html,
                    @"<!-- \*+ FOOTER_カテゴリー \*+ -->",
                    @"<!-- \*+ //FOOTER_カテゴリー \*+ -->");
            HtmlDom dom = new HtmlDom(html);
            Tag div = dom.searchTag("dl", "class", "clearfix");
            List<Tag> tags = div.searchTags("a");

            // The real link count replaces the preset value. With 12 links, the third one reports
            // 3 * 100 / 12 = 25. An empty list skips the loop, so no division by zero occurs.
            targetNum = tags.Count;
            foreach (Tag tag in tags) {
                finished ++;
                emitProgressed(finished * 100 / targetNum,
                    "ページ解析中");
                string title = tag.innerPlainText;
                string nextUrl = tag.tryGetAttribute("href");
                nextUrl = HTMLParser.getAbsoluteURL(baseUrl, nextUrl);
                // Links whose title contains ワード一覧 are skipped after being counted, so progress
                // still climbs across them.
                if (System.Text.RegularExpressions.Regex.IsMatch(title, "ワード一覧") == true) { continue; }
                TreeNode node = m_node.Nodes.Add(title);
                node.Tag = nextUrl;
                parseSecondPage(node, nextUrl, true);
            }
            emitProgressed(100, "終了処理");
        }

        /// <summary>
        /// Adds each link in the page's cate_list block as a child and recurses into it. Below the
        /// top level (first is false), a page is expanded only if its cate2 heading appears in the
        /// parent node's text. That check runs after the page is fetched. Cancellation is checked
        /// on entry, so a cancelled run stops descending but keeps the nodes already added.
        /// </summary>
        private void parseSecondPage(TreeNode areaNode, string pageUrl, bool first) {
            if (cancel == true) { return; }
            string html = htmlGetter.getHTML(pageUrl, TextContentsEncodingJapanese.EUC_JP);
            HtmlDom dom = new HtmlDom(html);

            Tag div = dom.searchTag("div", "class", "cate2");
            string areaName = HTMLParser.removeTagAndNewline(div.innerPlainText);
            if (first == false) {
                if (areaNode.Text.Contains(areaName) == false) { return; }
            }

            Tag div2 = dom.searchTag("div", "class", "cate_list");
            List<Tag> tags = div2.searchTags("a");

            foreach (Tag tag in tags) {
                string title = HTMLParser.removeTagAndNewline(tag.innerPlainText);
                string nextUrl = tag.tryGetAttribute("href");
                nextUrl = HTMLParser.getAbsoluteURL(pageUrl, nextUrl);
                TreeNode node = areaNode.Nodes.Add(title);
                node.Tag = nextUrl;
                emitProgressed(title);
                parseSecondPage(node, nextUrl, false);
            }
        }
        #endregion
    }
}
