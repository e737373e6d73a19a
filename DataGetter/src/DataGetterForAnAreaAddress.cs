/*
 * Builds a tree of place names and their link URLs by crawling a job site's area pages with a
 * cookie-keeping HTML getter. getAddress resets the shared state and runs a three-level crawl.
 * parseHTMLFirstPage visits eight numbered area pages. parseSecondPage adds one node per page
 * title and follows every area link of the page's image map. parseThirdPage adds headings, linked
 * entries and sub-entries beneath each area. The root node, the page counters and the cancel flag
 * are fields shared by all three steps, and getAddress reinitializes them on each call.
 */
using Utility;
using HtmlDocument;
using System.Windows.Forms;

namespace DataGetter
{
    ///-------------------------------------------------------------------------------
    /// アンエリア住所を取得するクラス
    ///-------------------------------------------------------------------------------
    public class DataGetterForAnAreaAddress : DataGetter {

        /// <summary>
        /// Single shared instance, created on first access to instance.
        /// </summary>
        private static DataGetterForAnAreaAddress m_instance;

        private TreeNode m_node;
        private int targetNum;
        private int finished;

        public static DataGetterForAnAreaAddress instance{
            get{
                if (m_instance == null) { m_instance = new DataGetterForAnAreaAddress(); }
                return m_instance;
            }
        }

        private DataGetterForAnAreaAddress(){}

        /// <summary>
        /// Supplies the getter used by the base class; parseHTMLFirstPage casts htmlGetter to
        /// HTMLGetterWithCookie, so this override must keep returning that type.
        /// </summary>
        protected override HTMLGetter createHTMLGetter()
        {
            return new HTMLGetterWithCookie();
        }

        public void getAddress(out TreeNode AddressNode) {

            // A fresh root on every call, so a tree handed out earlier is not changed by a later
            // crawl.
            m_node = new TreeNode();
            targetNum = 0;
            finished = 0;
            cancel = false;

            m_node.Nodes.Clear();
            parseHTMLFirstPage();
            AddressNode = m_node;
        }

        private void parseHTMLFirstPage() {
            ((HTMLGetterWithCookie)htmlGetter).clearCookie();

            emitProgressed(0, "解析中");

            //POSTしているページに対してGETでアクセスしたときは403エラーが起こるので
            //先にトップページのURLにアクセスしセッション情報を取得しておく
            htmlGetter.getHTML("http://area-baito.weban.jp/", "SJIS");
            
            // The loop below fetches pages numbered 1 through 8, and finished counts the pages
            // done. That count feeds the percentage parseThirdPage reports: while page 3 is
            // parsed, finished is 2 and progress is 2*100/8 = 25.
            targetNum = 8;
            finished = 0;

            for (int i = 1; i <= targetNum;i++){
                string pageUrl = string.Format(
                    "http://area-baito.weban.jp/web_area0{0}/CMD_100_FID_100.html",i);
                parseSecondPage(pageUrl);
                finished++;
            }
            emitProgressed(100, "終了処理");
        }

        private void parseSecondPage(string pageUrl) {
            // Once cancel is set, the remaining pages are skipped without fetching, but the loop
            // still runs to the end and reports 100.
            if (cancel) { return; }

            string html = htmlGetter.getHTML(pageUrl, "SJIS");
            

            HtmlDom dom = new HtmlDom(html);

            TreeNode	parentNode = null;
            // One child of the root per page, labelled with the page title; every area of that
            // page hangs below it.
            parentNode = m_node.Nodes.Add(dom.searchTag("title").innerPlainText);

            // Each area element of the map with id areamap has its href resolved against the page
            // URL and is crawled in turn.
            foreach (Tag a in dom.searchTag("map", "id", "areamap").searchTags("area")) {
                string href = a.tryGetAttribute("href");
                href = HTMLParser.getAbsoluteURL(pageUrl, href);
                parseThirdPage(parentNode, href);
            }
        }

        private void parseThirdPage(TreeNode areaNode, string pageUrl) {
            if (cancel) { return; }

            string html = htmlGetter.getHTML(pageUrl, "SJIS");


            HtmlDom dom = new HtmlDom (html);
            Tag tag = dom.searchTag("form");

            // Only direct children of the form that come after the element with id select_city are
            // read; started flips once and stays set.
            bool started = false;
            TreeNode parentNode = null;
            TreeNode node = null;

            foreach (Tag childTag in tag.childrenTags) {
                if (started)
                {
                    if (childTag.tagName == "table") {
                        foreach (Tag trtag in childTag.searchTagsInChildren("tr")) {
                            foreach (Tag tdtag in trtag.searchTagsInChildren("td")) {
                                Tag strongtag = tdtag.searchTag("strong");
                                Tag atag = tdtag.searchTag("a");
                                // A cell with strong text and no link opens a new heading under
                                // the area node. Strong text with a link becomes an entry under
                                // the latest heading, with its absolute URL stored in Tag. Such an
                                // entry is dropped if no heading has been seen yet.
                                if(!strongtag.isEmpty) {
                                    string text = strongtag.innerPlainText;
                                    emitProgressed(finished * 100 / targetNum, text);
                                    if (atag.isEmpty) {
                                        parentNode = areaNode.Nodes.Add(text);
                                    }else if(parentNode!=null){

                                        node = parentNode.Nodes.Add(text);

                                        string href=atag.tryGetAttribute("href");
                                        href = HTMLParser.getAbsoluteURL(pageUrl, href);
                                        node.Tag=(object)href;
                                    }
                                } else if(!atag.isEmpty){
                                     // A cell with only a link becomes a sub-entry of the most
                                     // recent linked entry, with its text trimmed of leading and
                                     // trailing spaces and newlines; without such an entry it is
                                     // dropped.
                                     string href=atag.tryGetAttribute("href");
                                    href = HTMLParser.getAbsoluteURL(pageUrl, href);

                                    string text = atag.innerPlainText;
                                    HTMLParser.removeFirstEndSpaceAndNewLineCode(ref text);

                                    if(node!=null){
                                        TreeNode tmpnode = node.Nodes.Add(text);
                                        tmpnode.Tag = (object)href;
                                    }
                                }
                            }
                        }
                    }
                }
                else if (childTag.tryGetAttribute("id") == "select_city") 
                {
                    started = true;
                }
            }
        }


    }
}
