/*
 * Builds a group, city and sub-area tree from one site's area pages using regular expressions and
 * DOM searches. The first-page parse cuts the page down to the area section, pairs each dt label
 * with the dd after it, and adds every list link in that dd as a city node. The second-page parse
 * then fills each city node from its sub-region links. A link for 東京２３区内 becomes a node that is
 * parsed again recursively, and a link for the whole parent area gives its URL to the parent node.
 * Any other link becomes a child with its URL.
 */
using System.Windows.Forms;

using Utility;
using HtmlDocument;
using System.Text.RegularExpressions;
using CommonTypes;

namespace DataGetter
{
    public class DataGetterForRakutenTravelAddress : DataGetter
    {
        private const string kFirstUrl = "http://travel.rakuten.co.jp/group/tiku/japan.html";

        private static DataGetterForRakutenTravelAddress m_instance;

        private TreeNode m_node;

        private int targetNum;
        private int finished;

        public static DataGetterForRakutenTravelAddress instance {
            get {
                if (m_instance == null) {
                    m_instance = new DataGetterForRakutenTravelAddress();
                }
                return m_instance;
            }
        }

        private DataGetterForRakutenTravelAddress() { }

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
            string html = htmlGetter.getHTML(kFirstUrl, "SJIS");

            html = HTMLParser.triming(html, "<div id=\"areaJapan\">", "<!--/conditionArea-->");


	        //<dt class="ft12 bdr_dot_gray_b mb10" id="accesible24">新千歳空港発</dt>
	        //<dd>
		    //    <ul class="cf">
	        //    <li><a href="http://travel.rakuten.co.jp/group/ap_citys/a127_24.html">北海道</a></li>
	        //    </ul>
	        //</dd>
	        //<dt class="ft12 bdr_dot_gray_b mb10" id="accesible20">中部国際空港発</dt>
	        //<dd>
		    //    <ul class="cf">
	        //    <li><a href="http://travel.rakuten.co.jp/group/ap_citys/a029_20.html">岐阜県</a></li>
	        //    </ul>
	        //</dd>
            MatchCollection prefs = Regex.Matches(html, 
                "<dt.+?>(.+?)</dt>.*?<dd>(.+?)</dd>",
                RegexOptions.IgnoreCase | RegexOptions.Singleline);
            
            // The denominator is fixed, not taken from the page: after 12 cities, progress is 12 *
            // 100 / 47 = 25.
            targetNum = 47;
            finished = 0;

            // With Singleline and lazy quantifiers, each match spans from one dt to the nearest dd
            // after it, even across lines.
            foreach (Match match in prefs) {
                if (match.Groups.Count != 3) continue;

                string prefTitle = match.Groups[1].Value;
                TreeNode preNode = m_node.Nodes.Add(prefTitle);

                MatchCollection mc_loc = Regex.Matches(match.Groups[2].Value,
                    "<li><a href=\"(.+?)\">(.+?)</a></li>",
                    RegexOptions.IgnoreCase);
                foreach (Match m in mc_loc) {
                    string city_url = HTMLParser.getAbsoluteURL(kFirstUrl, m.Groups[1].Value);
                    string city = m.Groups[2].Value;

                    TreeNode node = preNode.Nodes.Add(city);

                    emitProgressed(finished * 100 / targetNum, city);
                    // On cancel, the remaining cities still get nodes but no sub-areas.
                    // parseSecondPage has no check of its own, so cancel is tested before each
                    // call.
                    if (!cancel) {
                        parseSecondPage(node, city_url);
                    }

                    finished++;
                }
            }

            emitProgressed(100, "終了処理");
        }

        private void parseSecondPage(TreeNode prefNode, string url)
        {
            string html = htmlGetter.getHTML(url, "SJIS");

            html = HTMLParser.triming(html, "<!-- map area -->", "<!-- /map area -->");

            HtmlDom dom = new HtmlDom(html);

            // sub-upper-regionals
            /*
            <div id="selRegional">
                <ul class="cf">
		            <li><a href="/hotel/pypl0000013521f001002.html">横浜駅周辺</a></li>
                </ul>
            </div>
	        */
	        Tag mapTag = dom.searchTag("div", "id", "selRegional");
	        if (!mapTag.isEmpty) {
                foreach (Tag tag in mapTag.searchTags("a")) {
                    string area_url = HTMLParser.getAbsoluteURL(url, tag.tryGetAttribute("href"));
                    string areaName = tag.innerPlainText;

                    // Under any parent other than 東京２３区内, a link containing that name becomes a
                    // child node whose page is parsed again. In that inner call, if the child's
                    // text equals 東京２３区内, such links bind their URL to it instead. A link like
                    // 北海道全域 under 北海道 matches the second test and sets the parent's Tag rather
                    // than adding a child.
                    if (prefNode.Text != "東京２３区内" && Regex.IsMatch(areaName, "東京２３区内")) {
                        // Branch to Tokyo NODE
                        TreeNode tn = prefNode.Nodes.Add(areaName);
                        tn.Tag = area_url;
                        if (! cancel) {
                            parseSecondPage(tn, area_url);
                        }
                    } else if (Regex.IsMatch(areaName, prefNode.Text + ".*全域$") || (prefNode.Text=="東京２３区内" && Regex.IsMatch(areaName, "東京２３区内"))) {
                        // Bind URL - AreaNode
                        prefNode.Tag = area_url;
                    } else {
                        TreeNode n = prefNode.Nodes.Add(areaName);
                        n.Tag = area_url;
                    }
                    // finished does not change in this method, so every link on one page repeats
                    // the same percentage.
                    emitProgressed(finished * 100 / targetNum, areaName);
                }
            }
        }
    }
}
