/*
 * Builds a TreeNode hierarchy of the site's work-location regions and sub-areas from the image
 * maps on its pages. getAddress creates a fresh root. parseHTMLFirstPage adds a node for each area
 * of the top page's KinmuchiMap whose alt text lacks "海外". parseSecondPage then adds each area of
 * that region's map as a leaf whose Tag holds the absolute page URL. Progress is reported per
 * top-level area.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Data;
using CommonTypes;
using Utility;
using HtmlDocument;

namespace DataGetter
{
    public class DataGetterForRikuNaviNextAddress : DataGetter
    {
        private static DataGetterForRikuNaviNextAddress m_instance;

        public static DataGetterForRikuNaviNextAddress instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new DataGetterForRikuNaviNextAddress();
                }
                return m_instance;
            }
        }

        private DataGetterForRikuNaviNextAddress()
        {
        }

        /// <summary>
        /// Pages are fetched through a cookie-keeping getter; getAddress here does not clear its
        /// cookies between runs.
        /// </summary>
        protected override HTMLGetter createHTMLGetter()
        {
            return new HTMLGetterWithCookie();
        }

        private TreeNode m_node;

        public void getAddress(out TreeNode AddressNode)
        {
            m_node = new TreeNode();
            targetNum = 0;
            finished = 0;
            this.cancel = false;
            m_node.Nodes.Clear();
            parseHTMLFirstPage();

            AddressNode = this.m_node;
        }


        private int targetNum;
        private int finished;
        private void parseHTMLFirstPage() 
        {
            finished = 0;
            // Replaced below by the number of area tags found.
            targetNum = 7;
            string inputPageUrl = "http://rikunabi-next.yahoo.co.jp/rnc/";
            string html = htmlGetter.getHTML(inputPageUrl,"SJIS");
            HtmlDom dom = new HtmlDom(html);
            Tag map_tag = dom.searchTag("map", "id", "KinmuchiMap");
            List<Tag> area_tags = map_tag.searchTags("area");
            targetNum = area_tags.Count;
            foreach (Tag area_tag in area_tags)
            {
                // Incremented before reporting and also for skipped areas, e.g. the 4th of 10
                // areas reports 40. With no areas the loop body never runs, so nothing is divided
                // by zero.
                finished++;
                emitProgressed(finished * 100 / targetNum, "ページ解析中");
                string strAreaName = area_tag.tryGetAttribute("alt");
                // Areas whose alt text contains "海外" get no node.
                if (!Regex.IsMatch(strAreaName,"海外"))
                {
                    TreeNode tn = m_node.Nodes.Add(strAreaName);
                    string detailPageUrl = area_tag.tryGetAttribute("href");
                    detailPageUrl = HTMLParser.getAbsoluteURL(inputPageUrl, detailPageUrl);
                    emitProgressed(strAreaName);
                    parseSecondPage(tn,detailPageUrl);
                }
            }
            emitProgressed(100, "終了処理");
        }


        private void parseSecondPage(TreeNode areaNode, string pageUrl)
        {
            // Once cancel is set, remaining regions keep their node but get no children.
            if (cancel) return;

            string html = htmlGetter.getHTML(pageUrl,"SJIS");
            HtmlDom dom = new HtmlDom(html);
            Tag map_tag = dom.searchTag("map", "id", "KinmuchiMap");
            foreach (Tag area_tag in map_tag.searchTags("area"))
            {
                string str = area_tag.tryGetAttribute("alt");
                // Areas whose alt contains "すべて" are skipped, so only individual sub-areas become
                // leaves.
                if (!Regex.IsMatch(str, "すべて"))
                {
                    string detailPageUrl = area_tag.tryGetAttribute("href");
                    detailPageUrl = HTMLParser.getAbsoluteURL(pageUrl, detailPageUrl);
                    TreeNode detailNode = areaNode.Nodes.Add(str);
                    detailNode.Tag = detailPageUrl;
                    emitProgressed(str);
                }
            }
        }
    }

}
