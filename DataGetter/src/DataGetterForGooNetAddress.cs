/*
 * Builds a TreeNode tree of regions and prefectures from the goo-net area search page. getAddress
 * resets the tree and counters and then calls parseHTMLFirstPage, which fetches the page as
 * Shift-JIS and trims it to the map section. It then walks the table cells in page order. The
 * current region node carries from cell to cell, so prefecture links are filed under the last
 * region seen. Progress is reported per linked cell through emitProgressed.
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
    /// グーネットから地域＋都道府県の選択肢を得るクラス
    /// </summary>
    public class DataGetterForGooNetAddress : DataGetter
    {
        #region Constructor

        /// <summary>
        /// Created on first access; later calls get the same instance, so the tree and counters are
        /// shared by every caller.
        /// </summary>
        public static DataGetterForGooNetAddress instance
        {
            get
            {
                if (m_instance == null) m_instance = new DataGetterForGooNetAddress();
                return m_instance;
            }
        }


        private DataGetterForGooNetAddress()
        {
            this.m_addrToUrl = new Dictionary<string, string>();
        }

        #endregion

        #region Methods

        protected override HTMLGetter createHTMLGetter()
        {
            return new HTMLGetterWithCookie();
        }

        public void getAddress(out TreeNode AddressNode)
        {
            // Each call builds a new root, so a tree handed out by an earlier call is not changed
            // by later calls.
            this.m_node = new TreeNode();

            this.targetNum = 0;
            this.finished = 0;

            this.cancel = false;
            this.m_node.Nodes.Clear();

            parseHTMLFirstPage();
            // The caller receives the root only after parsing finishes.
            AddressNode = this.m_node;
        }
        private void parseHTMLFirstPage()
        {
            /*
	<td>               
		<b>関東<SPAN class=fs_10>（１都６県）</SPAN></b>
	</td>        
	<td><A href="../../I/I_10050/">東京都</A></td>、
	<td><A href="../../I/I_10060/">神奈川県</A></td>、
	<td><A href="../../I/I_10070/">埼玉県</A></td>、
	<td><A href="../../I/I_10080/">千葉県</A></td>、
	<td><A href="../../I/I_10100/">茨城県</A></td>、
	<td><A href="../../I/I_10110/">栃木県</A></td>、
	<td><A href="../../I/I_10120/">群馬県</A></td>
</tr>

<tr>
</tr>  

<tr>
	<td>
		<b><A href="../../I/I_20150/">北海道</A></b></td>
</tr>  

             */
            String html = this.htmlGetter.getHTML("http://www.goo-net.com/used/search/area_search1.html", "SJIS");
            // Keeps only the text between the nationwide marker and the map end comment, so links
            // elsewhere on the page are not matched.
            html = HTMLParser.triming(html, "<!--全国-->", "<!-- //マップ -->");

            // Singleline lets a cell span lines, and the lazy match stops at the first closing td,
            // so each match is one cell.
            MatchCollection mc = Regex.Matches(html, "<td>.+?</td>", RegexOptions.IgnoreCase | RegexOptions.Singleline);

            // Every matched cell counts toward progress, including cells with no link.
            this.targetNum = mc.Count;
            this.finished = 0;
            // Stays null until the first region, and prefecture links seen before it are not
            // added.
            TreeNode prefNode = null;

            foreach (Match m in mc)
            {
                Match mItem = Regex.Match(m.Groups[0].Value, "<a href=\"(.+?)\">(.+?)</a>", RegexOptions.IgnoreCase);
                if (mItem.Groups.Count == 3)
                {
                    //地域の場合http://www.goo-net.com/used/search/area_search1.html
                    //都道府県の場合はarea_search2


                    string url = mItem.Groups[1].Value;
                    // Strips the leading relative "../../" from the link.
                    url = Regex.Replace(url, "^../../", "");
                    string prefName = mItem.Groups[2].Value;
                    if (prefName == "北海道")
                    {
                        // "北海道" becomes a top-level node carrying its own URL, and later
                        // prefectures are filed under it until the next bold region.
                        prefNode = this.m_node.Nodes.Add(prefName);
                        prefNode.Tag = url;
                    }
                    else if (Regex.IsMatch(m.Groups[0].Value, "<b>.+?</b>", RegexOptions.IgnoreCase))
                    {
                        // Bold links start a region node.
                        prefNode = this.m_node.Nodes.Add(prefName);//chubuが一つしかない
                    }
                    else if (prefNode != null)
                    {
                        TreeNode node = prefNode.Nodes.Add(prefName);
                        node.Tag = url;
                    }
                    // Example: with 40 cells, the tenth link (finished 9) reports 9*100/40 = 22.
                    this.emitProgressed(finished * 100 / this.targetNum, prefName);
                    // Incremented after reporting, so the first report is 0 percent.
                    finished++;
                }
            }
            // Reports completion even when no link was found.
            this.emitProgressed(100, "終了処理");
        }

        #endregion

        #region Variables

        private const string kBaseUrl = "";
        private static DataGetterForGooNetAddress m_instance;
        private TreeNode m_node;
        private Dictionary<string, string> m_addrToUrl;
        private int targetNum;
        private int finished;

        #endregion
    }
}
