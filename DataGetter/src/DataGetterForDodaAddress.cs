/*
 * Builds a two-level tree of regions and sub-areas from one site. Links in an image map on the top
 * page become region nodes, and each region page's link block yields child nodes whose Tag holds
 * the absolute link URL. getAddress resets the shared root node, counters and cancel flag, then
 * runs the first-page parse, which calls the second-page parse once per region in page order.
 * Because the class is a lazily created singleton, every call reuses these fields.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using Utility;
using HtmlDocument;
using System.Text.RegularExpressions;
using CommonTypes;

namespace DataGetter
{
    public class DataGetterForDodaAddress : DataGetter
    {
        private static DataGetterForDodaAddress m_instance;

        private TreeNode m_node;

        private int targetNum;
        private int finished;

        public static DataGetterForDodaAddress instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new DataGetterForDodaAddress();                
                }
                return m_instance;
            }
        }

        private DataGetterForDodaAddress()
        {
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

            string baseUrl = "http://doda.jp/";

            //GetHtmlString.
            string html = htmlGetter.getHTML(baseUrl, "SJIS");

            HtmlDom dom = new HtmlDom(html);
            Tag mapTag = dom.searchTag("map", "name", "MapOverMap");

            List<Tag> list = mapTag.searchTags("area");
            // The percentage denominator is the real area count: with 8 areas, the report before
            // the third one is 2 * 100 / 8 = 25.
            targetNum = list.Count;

            foreach (Tag tag in list)
            {
                string area_url = tag.tryGetAttribute("href");
                area_url = HTMLParser.getAbsoluteURL(baseUrl, area_url);

                string area = tag.tryGetAttribute("alt");

                // A skipped entry still counts in targetNum, so progress inside the loop stays
                // below 100 until the final report.
                if (area == "海外") continue;

                TreeNode newNode = m_node.Nodes.Add(area);
                emitProgressed(finished * 100 / targetNum, area);

                parseSecondPage(newNode, area_url);
                finished++;
            }

            emitProgressed(100, "終了処理");
        }

        private void parseSecondPage(TreeNode areaNode, string pageUrl)
        {
            // Once cancel is set, later regions still get a node but no children.
            if (cancel) return;

            string html = htmlGetter.getHTML(pageUrl, "SJIS");
            HtmlDom dom = new HtmlDom(html);

            Tag divTag = dom.searchTag("div", "id", "areaLink");

            foreach (Tag tag in divTag.searchTags("a"))
            {
                string areaName = tag.innerPlainText;
                string url = tag.tryGetAttribute("href");
                url = HTMLParser.getAbsoluteURL(pageUrl, url);

                if (Regex.IsMatch(areaName, "すべて")) continue;

                TreeNode node = areaNode.Nodes.Add(areaName);
                // Only child nodes carry a URL; region nodes keep a null Tag.
                node.Tag = url;

                emitProgressed(areaName);
            }
        }
    }
}
