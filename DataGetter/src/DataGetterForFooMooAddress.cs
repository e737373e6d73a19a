/*
 * Builds a three-level TreeNode tree of regions, prefectures and areas by scraping one top page
 * and then one page for each prefecture link found on it. getAddress resets the shared root node
 * and the progress counters, then runs parseHTMLFirstPage. That method reads the region blocks
 * and, for each prefecture link, calls parseSecondPage, which adds that prefecture's area leaves
 * before the next link is fetched. Prefecture nodes keep a code cut from their URL in Tag, and
 * area nodes keep a form input value there. Progress is reported through emitProgressed as a share
 * of a fixed count of 47.
 */
using System;
using System.Collections.Generic;
using Utility;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Data;

namespace DataGetter
{
    /// <summary>
    /// ホットペッパーから地域＋都道府県＋エリアの選択肢を得るクラス
    /// </summary>
    public class DataGetterForFooMooAddress : DataGetter
    {
        #region Constructor

        /// <summary>
        /// Creates the one shared instance on first access and returns it on every later access, so
        /// all callers share m_node and the progress counters.
        /// </summary>
        public static DataGetterForFooMooAddress instance
        {
            get
            {
                if (m_instance == null) m_instance = new DataGetterForFooMooAddress();
                return m_instance;
            }
        }
        

        private DataGetterForFooMooAddress()
        {
            this.m_addrToUrl = new Dictionary<string, string>();
        }

        #endregion

        #region Methods

        protected override HTMLGetter createHTMLGetter()
        {
            return new HTMLGetterWithCookie();
        }

        /// <summary>
        /// A new root replaces m_node on each call, so a tree returned by an earlier call is not
        /// changed by a later one; the root has no text and only holds region nodes.
        /// </summary>
        public void getAddress(out TreeNode AddressNode)
        {
            this.m_node = new TreeNode();

            this.targetNum = 0;
            this.finished = 0;

            this.cancel = false;
            this.m_node.Nodes.Clear();

            // Runs synchronously, so the out parameter is set only after every page has been
            // fetched; if a fetch throws, AddressNode is not assigned.
            parseHTMLFirstPage();
            AddressNode = this.m_node;
        }

        private void parseHTMLFirstPage()
        {
            String html = this.htmlGetter.getHTML("http://www.hotpepper.jp/index.html", "UTF-8");
            // Cuts the page down to the block between the two marker comments so that the region
            // regex below sees only the region links.
            html = HTMLParser.triming(html, "<!-- ▼ SAリンク start ▼-->", "<!-- ▲ SAリンク end ▲-->");

            // Each match spans one dt header plus the following dd list; Singleline lets .+? cross
            // line breaks, and the lazy match stops at the first closing dd, so two regions are
            // not merged into one match.
            MatchCollection mc = Regex.Matches(html, "(<dt>.+?</dt>.+?<dd>.+?</dd>)", RegexOptions.IgnoreCase | RegexOptions.Singleline);

            // Progress is scaled against a fixed 47: when finished is 10, the reported value is 10
            // * 100 / 47 = 21.
            this.targetNum = 47;
            this.finished = 0;

            foreach (Match m in mc)
            {
                if (m.Groups.Count != 2) continue;

                // The region name comes from the alt text of the header image, and blocks without
                // one are skipped.
                string areaName = HTMLParser.triming(m.Groups[1].Value, "<img.+?alt=\"", "\"");
                if (string.IsNullOrEmpty(areaName)) continue;

                TreeNode areaNode = this.m_node.Nodes.Add(areaName);
                // Prefecture links are read from the same region match; because Singleline is not
                // set here, each li element has to sit on a single line to be matched.
                MatchCollection prefMatches = Regex.Matches(m.Groups[1].Value, "<li>(<a.+?</a>)</li>", RegexOptions.IgnoreCase);
                foreach (Match prefMatch in prefMatches)
                {
                    if (prefMatch.Groups.Count != 2) continue;

                    string prefName = HTMLParser.triming(prefMatch.Groups[1].Value, "<a.+?>", "</a>");
                    string url = HTMLParser.triming(prefMatch.Groups[1].Value, "href=\"", "\">");
                    url = Regex.Replace(url, "A_30300", "A_40400");
                    url = kBaseUrl + url;

                    TreeNode prefNode = areaNode.Nodes.Add(prefName);
                    // The part of the URL between svc and .html becomes the prefecture node's Tag.
                    prefNode.Tag = HTMLParser.triming(url, "svc", ".html");
                    this.emitProgressed(finished * 100 / this.targetNum, prefName);
                    // Each prefecture page is fetched and parsed before moving on, so a run makes
                    // one request for the top page plus one request per prefecture link.
                    parseSecondPage(prefNode, url);
                    finished++;
                }
                finished++;
            }
            this.emitProgressed(100, "終了処理");
        }

        private void parseSecondPage(TreeNode prefNode, string url)
        {
            string html = this.htmlGetter.getHTML(url, "UTF-8");
            html = HTMLParser.triming(html, "<div id=\"mainContentsWrapSecond\">", "<!-- /mainContentsWrapSecond -->");
            // Two trims narrow the page, first to the main content wrapper and then to the list
            // after the area heading, which ends at its first closing ul.
            html = HTMLParser.triming(html, "<h2><span>エリア</span></h2>", "</ul>");

            // Each match pairs an input's value with the text of the label that follows it, with
            // only non-tag text allowed between them; the label becomes the area node's text and
            // the value becomes its Tag.
            MatchCollection mc = Regex.Matches(html, "<input .+?value=\"(.+?)\"[^>]*/>[^<]*?<label[^>]*>(.+?)</label>");
            foreach (Match m in mc)
            {
                if (m.Groups.Count == 3)
                {
                    string value = m.Groups[1].Value;
                    string areaName = m.Groups[2].Value;
                    TreeNode node = prefNode.Nodes.Add(areaName);
                    node.Tag = value;
                }
            }
        }

        #endregion

        #region Variables

        private const string kBaseUrl = "http://www.hotpepper.jp";
        private static DataGetterForFooMooAddress m_instance;
        private TreeNode m_node;
        private Dictionary<string, string> m_addrToUrl;
        private int targetNum;
        private int finished;

        #endregion
    }
}
