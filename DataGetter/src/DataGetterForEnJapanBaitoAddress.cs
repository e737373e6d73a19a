/*
 * Builds a two-level TreeNode of en-japan baito regions. getAddress creates a fresh root, and
 * parseHTMLFirstPage fetches the search page for each of four fixed area codes and adds one child
 * per area. Under each area it adds one grandchild per district link, whose Tag holds the absolute
 * district URL. Pages are fetched as SJIS through HTMLGetterWithCookie, and progress is reported
 * per area.
 */
using System;
using HtmlDocument;
using Utility;
using System.Windows.Forms;

namespace DataGetter
{
    public class DataGetterForEnJapanBaitoAddress : DataGetter
    {
        // シングルトンパターン
        static DataGetterForEnJapanBaitoAddress m_instance;
        public static DataGetterForEnJapanBaitoAddress instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new DataGetterForEnJapanBaitoAddress();
                }
                return m_instance;
            }
        }
        private DataGetterForEnJapanBaitoAddress()
        {
        }

        /// <summary>
        /// HTMLGetterWithCookieインスタンスを返す。
        /// </summary>
        /// <returns></returns>
        protected override HTMLGetter createHTMLGetter()
        {
            // Returns a HTMLGetterWithCookie to serve as this getter's HTMLGetter.
            return new HTMLGetterWithCookie();
        }

        /// <summary>
        /// 地域リストを取得する
        /// </summary>
        /// <param name="AddressNode">取得した地域情報が格納されたノード</param>
        public void getAddress(out TreeNode AddressNode)
        {
            // A new root is created on every call because m_node is a field of the singleton; the
            // caller receives it through AddressNode.
            m_node = new TreeNode();
            targetNum = 0;
            finished = 0;
            cancel = false;
            m_node.Nodes.Clear();

            parseHTMLFirstPage();

            AddressNode = m_node;
        }

        // 取得したHTML群を格納するツリーノード
        System.Windows.Forms.TreeNode m_node;
        // 取得対象の地域数
        int targetNum;
        // 最終的に取得完了した地域数
        int finished;

        /// <summary>
        /// 最初のページから全都道府県のURLを取得する
        /// </summary>
        void parseHTMLFirstPage()
        {
            finished = 0;
            // Fixed at the four area codes below, so progress steps through 0, 25, 50 and 75
            // percent before the final 100.
            targetNum = 4;

            int[] areas = { 1, 2, 3, 9 };
            // cancel is reset but not checked in this loop, so all four areas are fetched.
            foreach (int i in areas)
            {
                var areaName = i.ToString();
                // Every code in the array has a case, so the numeric string is only a default.
                switch (i)
                {
                    case 1: areaName = "関東"; break;
                    case 2: areaName = "関西"; break;
                    case 3: areaName = "東海"; break;
                    case 9: areaName = "その他の地域"; break;
                }

                var areaNode = this.m_node.Nodes.Add(areaName);
                emitProgressed(this.finished * 100 / targetNum, areaName);

                string url = "http://hataraku.en-japan.com/?area=" + i;
                var html = htmlGetter.getHTML(url, "SJIS");
                var dom = new HtmlDom(html);
                var node = dom.searchTag("div", "id", "allSearchArea");
                foreach (var anode in node.searchTags("a"))
                {
                    var districtName = anode.innerPlainText;
                    // Links about travel time from the nearest station are not districts and are
                    // skipped.
                    if (districtName.Contains("最寄駅からの所要時間"))
                        continue;
                    var districtNode = areaNode.Nodes.Add(districtName);
                    var districtUrl = anode.tryGetAttribute("href");
                    districtUrl = Utility.HTMLParser.getAbsoluteURL(url, districtUrl);
                    districtNode.Tag = districtUrl;
                }

                finished++;
            }

            this.emitProgressed(100, "終了処理");
        }
    }
}
