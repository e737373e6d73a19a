/*
 * Builds a region tree for one site from three levels of pages. The top page's rectangular
 * image-map areas each lead to a prefecture page. That page's title gives the prefecture node
 * name, and its own rectangular areas lead to area pages. Each area page's first form label
 * becomes a child node with that page's URL in Tag. getAddress resets the shared root, counters
 * and cancel flag, and both deeper parses return early once cancel is set.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using Utility;
using HtmlDocument;
using CommonTypes;

namespace DataGetter
{
    public class DataGetterForMyNaviTensyokuAddress : DataGetter
    {
        private static DataGetterForMyNaviTensyokuAddress m_instance;

        private TreeNode m_node;

        private int targetNum;
        private int finished;

        public static DataGetterForMyNaviTensyokuAddress instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new DataGetterForMyNaviTensyokuAddress();                
                }
                return m_instance;
            }
        }

        private DataGetterForMyNaviTensyokuAddress()
        {
        }

        /// <summary>
        /// Overrides the getter factory so this site's pages are fetched with the cookie-keeping
        /// getter.
        /// </summary>
        protected override HTMLGetter createHTMLGetter()
        {
            return new HTMLGetterWithCookie();
        }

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
            finished = 0;
            targetNum = 7; //全体の進捗を報告するため、初期値を設定しておく

            string baseUrl = "http://tenshoku.mynavi.jp/";

            //GetHtmlString.
            string html = htmlGetter.getHTML(baseUrl, "SJIS");

            HtmlDom dom = new HtmlDom(html);
            Tag mapTag = dom.searchTag("map", "name", "Map");

            List<Tag> list = mapTag.searchTags("area", "shape", "rect");
            targetNum = list.Count;

            foreach (Tag tag in list)
            {
                string area_url = tag.tryGetAttribute("href");
                area_url = HTMLParser.getAbsoluteURL(baseUrl, area_url);

                // The message is empty because the prefecture name is only known after its page
                // loads.
                emitProgressed(finished * 100 / targetNum, "");

                parseSecondPage(area_url);
                finished++;
            }

            emitProgressed(100, "終了処理");
        }

        private void parseSecondPage(string pageUrl)
        {
            if (cancel) return;

            string html = htmlGetter.getHTML(pageUrl, "SJIS");
            HtmlDom dom = new HtmlDom(html);

            //Prefectureを取得.
            Tag titleTag = dom.searchTag("title");
            string titleTxt = titleTag.innerPlainText;
            // Takes the text between the first hyphen and the last 版 in the title; for 求人-東京版 that
            // is 東京.
            string preName = HTMLParser.capture1(titleTxt, "-(.+)版");
            // Returning here also skips that page's sub-areas.
            if (preName == "海外") return;

            // Prefecture nodes go straight under the shared root, not under the page that linked
            // here.
            TreeNode preNode = m_node.Nodes.Add(preName);
            emitProgressed(preName);

            Tag mapTag = dom.searchTag("map", "name", "Map");
            foreach (Tag tag in mapTag.searchTags("area", "shape", "rect")) {

                string area_url = tag.tryGetAttribute("href");
                area_url = HTMLParser.getAbsoluteURL(pageUrl, area_url);

                parseThirdPage(preNode, area_url);
            }
        }

        private void parseThirdPage(TreeNode areaNode, string pageUrl)
        {
            if (cancel) return;

            string html = htmlGetter.getHTML(pageUrl, "SJIS");
            HtmlDom dom = new HtmlDom(html);

            Tag divTag = dom.searchTag("table", "class", "reSearchFormTable");
            string areaName = divTag.searchTag("label").innerPlainText;

            if (string.IsNullOrEmpty(areaName)) return;
            // A page with no label, or whose label repeats the prefecture name, adds no node.
            if (areaNode.Text == areaName) return;

            TreeNode node = areaNode.Nodes.Add(areaName);
            node.Tag = pageUrl;
            emitProgressed(areaName);
        }

    }
}
