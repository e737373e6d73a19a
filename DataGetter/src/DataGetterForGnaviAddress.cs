/*
 * Builds a tree of area names from a site's area navigation, nesting as deep as its drill-down
 * pages go. getAddress resets state and calls parseHTMLFirstPage, which reads the top page's dl
 * list. Each dt becomes a top node, and each link in the following dd becomes an area node whose
 * page is fetched and passed to parseSecondPage. That method adds city nodes and hands each one to
 * parseThirdPage, which recursively adds and follows the links of the current drill-down list.
 * Nodes below the area level keep their absolute URL in Tag, and the shared cancel flag stops
 * further fetching.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Utility;
using System.Windows.Forms;
using HtmlDocument;



namespace DataGetter
{
    /// <summary>
    /// ぐるなびネットから住所データを取得するクラス
    /// シングルトン
    /// </summary>
    public class DataGetterForGnaviAddress : DataGetter
    {
        #region プロパティ

        /// <summary>
        /// 本クラスのインスタンスを取得
        /// </summary>
        public static DataGetterForGnaviAddress instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new DataGetterForGnaviAddress();
                }
                return m_instance;
            }
        }

        #endregion

        #region フィールド

        private const string kBaseUrl = "http://rds.gnavi.co.jp";
        private static DataGetterForGnaviAddress m_instance;
        private TreeNode m_node;
        private Dictionary<string, string> m_addrToUrl; //地域名とそのURLを保持する辞書

        private int targetNum;
        private int finished;

        #endregion


        #region 非パブリックメソッド

        private DataGetterForGnaviAddress()
        {
            m_addrToUrl = new Dictionary<string, string>();
        }

        #endregion


        #region パブリックメソッド

        /// <summary>
        /// 住所データをネットから取得する
        /// </summary>
        /// <param name="AddressNode">取得したデータの格納先</param>
        public void getAddress(out System.Windows.Forms.TreeNode AddressNode)
        {
            m_node = new TreeNode();
            targetNum = 0;
            finished = 0;
            // A cancel from an earlier run is cleared so this run fetches pages again.
            cancel = false;
            m_node.Nodes.Clear();
            parseHTMLFirstPage();
            AddressNode = m_node;
        }

        #endregion



        #region 非パブリックメソッド

        private void parseHTMLFirstPage()
        {
            string html = htmlGetter.getHTML("http://www.gnavi.co.jp/", "UTF-8");

            var doc = new HtmlDom(html);
            // The dl inside the div with id mp-l-txt holds alternating dt headings and dd link
            // lists.
            var tag = doc.searchTag("div", "id", "mp-l-txt").searchTag("dl");

            TreeNode prefNode = null;
            // Progress counts dt and dd children alike: with 20 children, the report shows
            // 5*100/20 = 25 after 5 have been handled.
            targetNum = tag.childrenTags.Count;
            finished = 0;

            // Read once before the loop, so every area link resolves against the top page even
            // though the loop fetches other pages.
            Uri pageUri = htmlGetter.pageUri;

            foreach (var t in tag.childrenTags)
            {
                if (t.tagName == "dt")
                {
                    string ret = t.innerPlainText;
                    if (Regex.IsMatch(ret, @"(海外|上海|北京)"))
                    {
                        // An excluded heading sets prefNode to null, so the links in its dd are
                        // skipped instead of attaching to the previous heading.
                        prefNode = null;
                        continue;
                    }
                    prefNode = m_node.Nodes.Add(ret);
                }
                else if (t.tagName == "dd")
                {
                    foreach (var t2 in t.searchTags("a"))
                    {
                        string areaUrl = t2.tryGetAttribute("href");
                        string txt = t2.innerPlainText;

                        if (Regex.IsMatch(txt, @"(海外|上海|北京)"))
                        {
                            continue;
                        }
                        if (prefNode == null)
                        {
                            continue;
                        }

                        // The area node is added before the cancel check, so after a cancel the
                        // remaining areas still appear, as empty nodes that are never fetched.
                        TreeNode areaNode = prefNode.Nodes.Add(txt);

                        emitProgressed(finished * 100 / targetNum, txt);

                        if (cancel) continue;

                        string areapage = htmlGetter.getHTML(new Uri(pageUri, areaUrl).ToString(), "UTF-8");

                        parseSecondPage(areaNode, areapage);
                    }
                }
                // finished advances once per dt or dd child, after all the links of a dd have been
                // processed.
                finished++;
            }

            const int maxProgress = 100;
            emitProgressed(maxProgress, "終了処理");
        }

        /// <summary>
        /// ネットから取得したデータから、箕面市（マルチ）・守口市（シングル）を処理する
        /// </summary>
        /// <param name="areaNode">都道府県名・市名を格納しているノード</param>
        private void parseSecondPage(TreeNode areaNode, string html)
        {
            var doc = new HtmlDom(html);
            var tag = doc.searchTag("div", "id", "maincontent").searchTag("div", "id", "subcontent");
            // Captured before the loop, because parseThirdPage fetches further pages while this
            // loop is still running.
            Uri pageUri = htmlGetter.pageUri;

            // When maincontent holds a subcontent div, each li whose class matches
            // cle-area-list-area supplies one city. Otherwise the p children of maincontent are
            // searched for エリア一覧, and the links in the tag after that p become the cities.
            if(!tag.isEmpty) {
                foreach(Tag tag2 in tag.searchTags("li")) {
                    if(Regex.IsMatch(tag2.tryGetAttribute("class"), @"cle-area-list-area", RegexOptions.None)) {
                        // Only the first anchor in each matching li is used.
                        var cityTag = tag2.searchTag("a");
                        string ccUrl = new Uri(pageUri, cityTag.tryGetAttribute("href")).ToString();
                        string cityname = cityTag.innerPlainText;
                        var cityNode = areaNode.Nodes.Add(cityname);
                        cityNode.Tag = ccUrl;

                        // The URL is resolved against the area page's URI before being passed on.
                        parseThirdPage(cityNode, ccUrl);
                    }
                }
            }
            else {
                foreach (Tag tag2 in doc.searchTag("div", "id", "maincontent").searchTagsInChildren("p"))
                {//箕面市・箕面市箕面
                    if (tag2.innerPlainText.Contains("エリア一覧"))
                    {
                        // getNextTag gives the element that follows the matched p, and its anchors
                        // are the city links.
                        foreach (Tag tag3 in doc.getNextTag(tag2).searchTags("a"))
                        {
                            //area/20/bgH020101
                            string ccUrl = new Uri(pageUri, tag3.tryGetAttribute("href")).ToString();
                            string cityname = tag3.innerPlainText;
                            TreeNode cityNode = areaNode.Nodes.Add(cityname);
                            cityNode.Tag = ccUrl;

                            emitProgressed(cityname);
                            parseThirdPage(cityNode, ccUrl);
                        }
                    }
                }
            
            }



        }

        /// <summary>
        /// ネットから取得したデータから、東京都や新宿（マルチ）、
        /// 新宿東（シングル）を処理する
        /// </summary>
        /// <param name="prefNode">都道府県名・市名を格納しているノード</param>
        private void parseThirdPage(TreeNode prefNode, string url)
        {
            if (cancel) return;

            var html = htmlGetter.getHTML(url, "UTF-8");

            // Only the part between the drill-down start and end markers is parsed, so other lists
            // on the page are ignored.
            html = HTMLParser.triming(html, "<!-- ▼エリアドリルダウン -->", "<!-- ▲エリアドリルダウン -->");
            var doc = new HtmlDom(html);
            foreach (Tag tag in doc.searchTags("ul"))
            {
                // A ul counts as the current-area list only when its first li has a strong child;
                // its anchors are then the next level down.
                Tag tag2 = tag.searchTagInChildren("li").searchTagInChildren("strong");

                if (!tag2.isEmpty)
                {//現在の検索エリア
                    foreach (Tag t in tag.searchTags("a"))
                    {
                        if (t != null)
                        {
                            string ccUrl = t.tryGetAttribute("href");
                            // Resolved against this page's own url, so each recursion level
                            // resolves links relative to the page they were found on.
                            ccUrl = HTMLParser.getAbsoluteURL(url, ccUrl);
                            string cityname = t.innerPlainText;
                            if (Regex.IsMatch(cityname, "宿情報"))//ぐるなび温泉
                            {
                                continue;
                            }
                            emitProgressed(cityname);
                            TreeNode cityNode = prefNode.Nodes.Add(cityname);
                            cityNode.Tag = ccUrl;
                            // Each link adds one level of recursion, which ends where a fetched
                            // page has no such list or once cancel is set.
                            parseThirdPage(cityNode, ccUrl);
                        }
                    }
                }
            }
        }

        #endregion

    }

}
