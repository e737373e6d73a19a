/*
 * Builds a one-level genre tree from a single store category list page fetched as EUC-JP. getGenre
 * resets the shared singleton's root node and cancel flag. parseHTMLFirstPage trims the page to
 * the block between two markers and turns each link plus its following small text into a child
 * node that holds the link in Tag. The filled root is returned through the out parameter.
 */
using System.Text.RegularExpressions;
using Utility;
using CommonTypes;
using System.Windows.Forms;

namespace DataGetter {
    public class DataGetterForYahooAuctionGenre : DataGetter {
        /// <summary>
        /// ジャンルのベースのURL
        /// </summary>
        private const string kBaseUrl = "http://store.auctions.yahoo.co.jp/jp/show/store_category_list";
        /// <summary>
        /// m_instance はサングルトン用
        /// </summary>
        private static DataGetterForYahooAuctionGenre m_instance;
        /// <summary>
        /// m_instance はサングルトン用
        /// </summary>
        public static DataGetterForYahooAuctionGenre instance {
            get {
                if (null == m_instance) m_instance = new DataGetterForYahooAuctionGenre();
                return m_instance;
            }
        }
        /// <summary>
        /// root に登録するノード
        /// </summary>
        private TreeNode m_node;
        /// <summary>
        /// constractor
        /// </summary>
        private DataGetterForYahooAuctionGenre() {
        }
        /// <summary>
        /// ジャンルを取得（その１）
        /// </summary>
        /// <param name="genreNode"></param>
        public void getGenre(out TreeNode genreNode) {
            m_node = new TreeNode();
            cancel = false;
            m_node.Nodes.Clear();
            parseHTMLFirstPage();
            genreNode = m_node;
        }

        /// <summary>
        /// 最初のページを取得
        /// </summary>
        private void parseHTMLFirstPage() {
            string html = htmlGetter.getHTML(kBaseUrl, "EUC-JP");

            html = HTMLParser.triming(html, "五十音順</A>", "ページ目を表示");

            // Without Singleline, .* stays on one line, so each match pairs a link with the last
            // small element on that line. The name is the link text followed by the small text, so
            // A and B give AB.
            MatchCollection matches = Regex.Matches(html, "<a href=([^>]+?)>(.*?)</a>.*<small>(.+?)</small>", RegexOptions.IgnoreCase);
            int numTotal = matches.Count;
            int num = 0;
            string str = "";
            foreach (Match match in matches) {
                if (match.Groups.Count != 4) continue;
                string url = match.Groups[1].Value;
                string name = match.Groups[2].Value + match.Groups[3].Value;
                TreeNode node = m_node.Nodes.Add(name);
                node.Tag = url;
                // With no matches the loop never runs, so numTotal is never 0 as a divisor. The
                // 10th of 50 matches reports 9*100/50 = 18%. Cancel is not checked here.
                emitProgressed(num * 100 / numTotal, str);
                num++;
            }
            emitProgressed(100, "完了");
        }
    }
}
