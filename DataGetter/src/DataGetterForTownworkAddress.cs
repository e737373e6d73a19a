/*
 * Builds a TreeNode of Townwork regions from the site's area page. parseHTMLFirstPage reads the
 * links in the ztopAreaBlock div and adds one node per link, with its href as Tag. It then fetches
 * that page and hands it to parseSecondPage, which walks the search panel's td cells. A cell
 * marked searchPnl_topic opens a new prefecture node, and the linked cells after it become its
 * cities. Pages are read as SJIS through HTMLGetterWithCookie.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Utility;
using HtmlDocument;

namespace DataGetter
{
    /// <summary>
    /// タウンワークの地域情報を取得するクラス
    /// </summary>
    public class DataGetterForTownworkAddress : DataGetter
    {
        const string kBaseUrl = @"http://townwork.net/h/r/";

        // シングルトンパターン
        static DataGetterForTownworkAddress m_instance;
        public static DataGetterForTownworkAddress instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new DataGetterForTownworkAddress();
                }

                return m_instance;
            }
        }
        private DataGetterForTownworkAddress()
        {
            m_addrToUrl = new Dictionary<string, string>();
        }

        /// <summary>
        /// HTMLGetterWithCookieインスタンスを返す。
        /// </summary>
        /// <returns></returns>
        protected override HTMLGetter createHTMLGetter()
        {
            return new HTMLGetterWithCookie();
        }

        /// <summary>
        /// 地域リストを取得する
        /// </summary>
        /// <param name="AddressNode">取得した地域情報が格納されたノード</param>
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
        #region privates
        // 取得したHTML群を格納するツリーノード
        System.Windows.Forms.TreeNode m_node;
        // 現在パース中の参照用
        Dictionary<string, string> m_addrToUrl;
        // 取得対象の地域数
        int targetNum;
        // 最終的に取得完了した地域数
        int finished;

        /// <summary>
        /// 最初のページから全都道府県のURLを取得する
        /// </summary>
        void parseHTMLFirstPage()
        {
            var html = this.htmlGetter.getHTML(@"http://townwork.net/h/r/Fh00000s_arc_1", "SJIS");
            var dom = new HtmlDocument.HtmlDom(html);
            var node = dom.searchTag("div", "class", "ztopAreaBlock");

            var prefNodes = node.searchTags("a");
            // The link count drives progress; when it is zero, the loop body and its division
            // never run.
            this.targetNum = prefNodes.Count;

            foreach (HtmlDocument.Tag prefTag in prefNodes)
            {
                var prefUrl = prefTag.tryGetAttribute("href");
                var prefName = prefTag.innerPlainText;
                var prefNode = m_node.Nodes.Add(prefName);
                // This href is stored and fetched as found, without getAbsoluteURL.
                prefNode.Tag = prefUrl;

                this.emitProgressed(this.finished * 100 / targetNum, prefName);

                // After cancel, the remaining areas still get a node, but no page is fetched and
                // no children are added.
                if (!this.cancel)
                {
                    var html2 = this.htmlGetter.getHTML(prefUrl, "SJIS");
                    this.parseSecondPage(prefNode, html2);
                }

                finished++;
            }

            this.emitProgressed(100, "終了処理");
        }

        /// <summary>
        /// 都道府県以下の地域のURLを取得する
        /// </summary>
        /// <param name="areaNode"></param>
        /// <param name="html"></param>
        void parseSecondPage(TreeNode areaNode, string html)
        {
            var dom = new HtmlDocument.HtmlDom(html);
            var node7 = dom.searchTag("div", "class", "searchPanel_wrap");

            // prefNode is the current heading, carried across cells so that each city attaches to
            // the last heading seen.
            TreeNode prefNode = null;

            foreach (var node8 in node7.searchTags("td"))
            {
                var node9 = node8.searchTag("a");
                var className = node8.tryGetAttribute("class");

                // A heading cell with a link starts a new prefecture node. One without a link
                // clears the heading, so the cities after it go straight under the area. A heading
                // whose link has an empty href changes nothing.
                if (className.Contains("searchPnl_topic"))
                {   // 都道府県のタグ
                    if (!node9.isEmpty)
                    {
                        var href = node9.tryGetAttribute("href");
                        if (!string.IsNullOrEmpty(href))
                        {
                            // Relative links are resolved against htmlGetter.pageUri, read after
                            // parseHTMLFirstPage fetched this area page.
                            href = Utility.HTMLParser.getAbsoluteURL(this.htmlGetter.pageUri.ToString(), href);

                            prefNode = areaNode.Nodes.Add(node9.innerPlainText);

                            prefNode.Tag = href;
                        }
                    }
                    else
                    {
                        prefNode = null;
                    }
                }
                else
                {   // 市区町村のタグ
                    // City cells without a link or an href are skipped.
                    if (!node9.isEmpty)
                    {
                        var href = node9.tryGetAttribute("href");
                        if (!string.IsNullOrEmpty(href))
                        {
                            href = Utility.HTMLParser.getAbsoluteURL(this.htmlGetter.pageUri.ToString(), href);

                            if (prefNode != null)
                            {
                                var node61 = prefNode.Nodes.Add(node9.innerPlainText);
                                node61.Tag = href;
                            }
                            else    // 政令指定都市に区のデータは無いが一応
                            {
                                var node62 = areaNode.Nodes.Add(node9.innerPlainText);
                                node62.Tag = href;
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
