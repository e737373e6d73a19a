/*
 * Builds a two-level TreeNode of goo school prefectures and their cities from 47 numbered
 * prefecture pages. getAddress makes a fresh root, and parseHTMLFirstPage visits ken01.html to
 * ken47.html, passing each to parsePrefecturePage. That method trims the HTML to the school list
 * table and adds a node named by its headline cell. Under it, it adds one child per linked name
 * cell, whose Tag holds the city URL. Pages are read as EUC-JP.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Utility;
using Activation;
using CommonTypes;

namespace DataGetter
{
    /// <summary>
    /// グーの学校の地域情報を取得するクラス
    /// gooschool.jp
    /// </summary>
    public class DataGetterForGooSchoolAddress : DataGetter
    {
        // 内部処理用のURL
        const string kBaseUrl = @"http://gooschool.jp/";

        // シングルトンパターン
        static DataGetterForGooSchoolAddress m_instance;
        public static DataGetterForGooSchoolAddress instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new DataGetterForGooSchoolAddress();
                }

                return m_instance;
            }
        }
        private DataGetterForGooSchoolAddress()
        {
            m_addrToUrl = new Dictionary<string, string>();
        }

        /// <summary>
        /// 地域リストを取得する
        /// </summary>
        /// <param name="AddressNode">取得した地域情報が格納されたノード</param>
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
        #region privates
        // 取得したHTML群を格納するツリーノード
        System.Windows.Forms.TreeNode m_node;
        // 現在パース中の参照用
        Dictionary<string, string> m_addrToUrl;
        // 取得対象の地域数
        int targetNum;
        // 最終的に取得完了した地域数
        int finished;

        /// <summary>
        /// 最初のページから全都道府県のURLを取得する
        /// </summary>
        void parseHTMLFirstPage()
        {
            targetNum = 47;
            finished = 0;

            for (int i = 1; i <= this.targetNum; i++)
            {
                // d2 pads the index to two digits, so 1 gives ken01.html and 47 gives ken47.html.
                var url = @"http://gooschool.jp/school/ken" + i.ToString("d2") + ".html";
                this.parsePrefecturePage(url);
                // finished counts every index, including pages skipped by cancel or lacking a
                // headline.
                finished++;
            }

            emitProgressed(100, "終了処理");

        }
        /// <summary>
        /// 都道府県ページから全市区町村のURLを取得する
        /// </summary>
        /// <param name="url"></param>
        void parsePrefecturePage(string url)
        {
            // On cancel, the remaining indexes still run but return here without fetching.
            if (cancel) return;

            var html = this.htmlGetter.getHTML(url, "EUC-JP");

            // The HTML is narrowed with HTMLParser.triming to the table inside the school list
            // block before the regexes run.
            html = HTMLParser.triming(html, "<div class=\"school_list\">", "<!--フッター-->");
            html = HTMLParser.triming(html, "<table.*?>", "</table>");
            var prefName = HTMLParser.capture1(html, "<td class=\"headline\">(.+?)</td>");

            // A page without a headline cell adds no prefecture node.
            if (string.IsNullOrEmpty(prefName))
                return;

            // Example: the 10th page runs with finished at 9, giving 9 * 100 / 47 = 19 percent.
            emitProgressed(finished * 100 / targetNum, prefName);

            var prefNode = this.m_node.Nodes.Add(prefName);

            var matches = Regex.Matches(html, "<td class=\"name\">(.+?)</td>");

            foreach (Match match in matches)
            {
                var matches2 = Regex.Match(match.Groups[1].Value, @"<a href=""([^""]+?)""[^>]*?>([^<]+?)</a>");
                // A failed match has only group 0, so a cell without a link adds no city.
                if (matches2.Groups.Count == 3)
                {
                    // City links are resolved against the site root rather than the page URL.
                    var cityUrl = HTMLParser.getAbsoluteURL(kBaseUrl, matches2.Groups[1].Value);
                    var cityName = matches2.Groups[2].Value;
                    var cityNode = prefNode.Nodes.Add(cityName);
                    cityNode.Tag = cityUrl;
                }
            }
        }
        #endregion
    }
}
