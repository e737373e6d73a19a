/*
 * Builds a two-level tree of regions and their sub-areas from a job site's EUC-JP pages, with each
 * node carrying its absolute link URL in Tag. getAddress resets the root, the counters and the
 * cancel flag, then calls parseHTMLFirstPage. That method adds a node per region link and lets
 * parseSecondPage add the region's sub-areas.
 */
using System.Collections.Generic;
using Utility;
using HtmlDocument;
using System.Windows.Forms;

namespace DataGetter {
    ///-------------------------------------------------------------------------------
    /// JournalNetworkの住所を取得するクラス
    ///-------------------------------------------------------------------------------
    public class DataGetterForJournalNetworkAddress : DataGetter {


        private static DataGetterForJournalNetworkAddress m_instance;

        private TreeNode m_node;
        private int targetNum;
        private int finished;

        public static DataGetterForJournalNetworkAddress instance{
            get{
                if (m_instance == null) { m_instance = new DataGetterForJournalNetworkAddress(); }
                return m_instance;
            }
        }

        private DataGetterForJournalNetworkAddress(){}


        public void getAddress(out TreeNode AddressNode) {

            m_node = new TreeNode();
            targetNum = 0;
            finished = 0;
            cancel = false;

            m_node.Nodes.Clear();
            parseHTMLFirstPage();

            AddressNode = m_node;
        }

        private void parseHTMLFirstPage() {

            finished = 0;
            // Replaced by the actual number of region links before any progress is reported.
            targetNum = 7 ;

            string url = "http://www.job-j.net/";
            string html = htmlGetter.getHTML(url, "EUC-JP");

            HtmlDom dom = new HtmlDom(html);
            Tag areaNodeTag = dom.searchTag("div", "id", "at-select2-inner");
            // Region links are all anchors inside the div with id at-select2-inner; if there are
            // none, the loop does not run and only the final 100 is reported.
            List<Tag> sList = areaNodeTag.searchTags("a");

            targetNum = sList.Count;
            foreach (Tag a in sList) {
                // Counted before the region is processed, so each report includes the current
                // region: with 8 regions, the second reports 2*100/8 = 25.
                finished++;
            
                string text = a.innerPlainText;
                string href = a.tryGetAttribute("href");
                href = HTMLParser.getAbsoluteURL(url, href);

                TreeNode node = m_node.Nodes.Add(text);
                node.Tag = href;
                parseSecondPage(node, href);


                emitProgressed(finished * 100 / targetNum, text);
            }
            emitProgressed(100, "終了処理");
        }

        private void parseSecondPage(TreeNode areaNode, string pageUrl) {
            // Cancellation only stops the sub-area fetch; the remaining region nodes are still
            // added, without children.
            if (cancel) { return; }

            string html = htmlGetter.getHTML(pageUrl, "EUC-JP");

            HtmlDom dom = new HtmlDom(html);
            Tag tag = dom.searchTag("div", "id", "search-area1");

            // Each th in the div with id search-area1 contributes its direct-child link; headers
            // without one are skipped.
            foreach (Tag kenAll in tag.searchTags("th")) {
                Tag kenA = kenAll.searchTagInChildren("a");
                if (kenA.isEmpty) { continue; }

                string text = kenA.innerPlainText;
                string href = kenA.tryGetAttribute("href");
                href = HTMLParser.getAbsoluteURL(pageUrl, href);

                TreeNode node = areaNode.Nodes.Add(text);
                node.Tag = href;
            }
        }
    }
}
