/*
 * Builds a TreeNode of search areas for two job sites. getAddress resets the tree and counters,
 * then parseHTMLFirstPage fetches each site's top page as UTF-8. It adds one child per site and,
 * under it, one node per area link, with the absolute area URL in Tag. parseSecondPage expands a
 * given area node from an EUC-JP page into prefecture and city nodes, again storing URLs in Tag.
 * targetNum and finished turn the per-site loop into progress percentages, and cancel stops that
 * loop between sites.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using HtmlDocument;
using Utility;

using System.Windows.Forms;
using DataGetter;

namespace DataGetter
{
    public class DataGetterForCreateAddress : DataGetter
    {
        private static DataGetterForCreateAddress m_instance;

        // 取得した住所
        private TreeNode m_node;

        // 対象総数
        private int targetNum;

        // 解析した件数
        private int finished;

        /// <summary>
        /// インスタンス取得
        /// </summary>
        public static DataGetterForCreateAddress instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new DataGetterForCreateAddress();
                }
                return m_instance;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private DataGetterForCreateAddress() { }

        /// <summary>
        /// 取得処理(住所のみ)
        /// </summary>
        /// <param name="AddressNode">取得結果</param>
        public void getAddress(out TreeNode AddressNode)
        {
            // 入れ物を初期化
            m_node = new TreeNode();
            // The counters are reset per run because every caller shares the same object through
            // instance.
            targetNum = 0;
            finished = 0;

            // 取得継続
            cancel = false;

            // ノードクリア
            m_node.Nodes.Clear();

            // 解析
            parseHTMLFirstPage();

            // 入れ物を設定
           AddressNode = m_node;
        }

        /// <summary>
        /// 初期ページを解析
        /// </summary>
        private void parseHTMLFirstPage()
        {
            // 結果を初期化
            finished = 0;
            
            // ページ情報の入れ物作成
            string[] WebSite = { @"http://www.job-terminal.com/", @"http://www.arbeit-jungle.com/" };
            string[] WebSiteName = { @"社員(ジョブターミナル)", @"バイト(バイトジャングル)" };
            // With two sites, targetNum is 2, so the two per-site reports show 0 and 50 percent.
            targetNum = WebSite.Length;

            // 取得するページ情報順に、ページを取得・解析
            for (int i = 0; i < WebSite.Length; ++i)
            {
                // Cancel is checked only between sites, so a cancelled run still returns the nodes
                // added so far.
                if (cancel)
                {
                    break;
                }
                string url = WebSite[i];
                string html = htmlGetter.getHTML(url, "utf-8");
                HtmlDom dom = new HtmlDom(html);

                // The index picks the parsing rule, so WebSite, WebSiteName and these cases must
                // stay in the same order.
                switch (i)
                {
                    // 社員
                    case 0:
                        // エリア
                        Tag area_list = dom.searchTag("div", "id", "tabSearch02");
                        // finished is read before it is incremented: the first site reports 0 *
                        // 100 / 2 = 0 and the second 1 * 100 / 2 = 50.
                        emitProgressed(finished++ * 100 / targetNum, "ページ解析中");
                        TreeNode syain_AreaNode = m_node.Nodes.Add(WebSiteName[i]);

						// 初期エリアページ
                        foreach (Tag a in area_list.searchTag("div", "class", "mapLink").searchTags("a"))
                        {
                            // エリア
                            string areaUrl = a.tryGetAttribute("href");
                            // Relative hrefs are resolved against the site's top URL, so the Tag
                            // can later be fetched on its own.
                            areaUrl = HTMLParser.getAbsoluteURL(url, areaUrl);
                            // Area names here come from the link image's alt text, while the
                            // second site's areas use the link text.
                            TreeNode pref_node = syain_AreaNode.Nodes.Add(a.searchTag("img").tryGetAttribute("alt"));
                            pref_node.Tag = areaUrl;
                        }
                        break;

                    // バイト
                    case 1:
                        // エリア
                        Tag area_list_baito = dom.searchTag("div", "id", "searchMap");
                        emitProgressed(finished++ * 100 / targetNum, "ページ解析中");
                        TreeNode baito_AreaNode = m_node.Nodes.Add(WebSiteName[i]);

                        // 初期エリアページ
                        foreach (Tag a in area_list_baito.searchTags("a"))
                        {
                            // エリア
                            string areaUrl = a.tryGetAttribute("href");
                            areaUrl = HTMLParser.getAbsoluteURL(url, areaUrl);
                            // Each area node stores its absolute URL in Tag just as the first
                            // site's nodes do, so later code can treat both kinds alike.
                            TreeNode pref_node = baito_AreaNode.Nodes.Add(a.innerPlainText);
                            pref_node.Tag = areaUrl;
                        }
                        break;
                    
                    default:
                        break;
                }


            }

            emitProgressed(100, "終了処理");
        }

        /// <summary>
        /// 該当カテゴリの中身を検索
        /// </summary>
        /// <param name="areaNode">エリアノード</param>
        /// <param name="pageUrl">ページURL</param>
        private void parseSecondPage(TreeNode areaNode, string pageUrl)
        {
            if (cancel)
            {
                return;
            }

            // Area pages are decoded as EUC-JP, unlike the UTF-8 top pages.
            string html = htmlGetter.getHTML(pageUrl, "euc-jp");
            HtmlDom dom = new HtmlDom(html);

            // 都道府県
            foreach (Tag form in dom.searchTagsByReg("form", "name", "frm_search_area_"))
            {
                // Every form whose name matches the pattern frm_search_area_ is one prefecture,
                // named by its h4 heading.
                TreeNode prefectureNode = areaNode.Nodes.Add(form.searchTag("h4").innerPlainText);

                // 市区
                foreach (Tag li in form.searchTags("li"))
                {
                    Tag a = li.searchTag("a");
                    // List items without a link are skipped, so only linked cities become nodes.
                    if (!a.isEmpty)
                    {
                        string cityName = li.innerPlainText;
                        string cityUrl = a.tryGetAttribute("href");
                        cityUrl = HTMLParser.getAbsoluteURL(pageUrl, cityUrl);

                        TreeNode cityNode = prefectureNode.Nodes.Add(cityName);
                        cityNode.Tag = cityUrl;

                        emitProgressed(cityName);
                    }
                }

                // 市区ない場合、直接その下から検索
                if (prefectureNode.Nodes.Count == 0)
                {
                    // When a prefecture has no cities, the form's first link becomes the
                    // prefecture's own URL. This happens only if that link contains a 検索 image and
                    // is not a javascript link.
                    Tag a = form.searchTag("a");
                    if (a.existsTag("img", "alt", "検索"))
                    {
                        string cityUrl = a.tryGetAttribute("href");
                        cityUrl = HTMLParser.getAbsoluteURL(pageUrl, cityUrl);

                        if (!cityUrl.Contains("javascript"))
                        {
                            prefectureNode.Tag = cityUrl;
                        }
                    }

                    if (prefectureNode.Tag == null)
                    {
                        // A prefecture with neither cities nor a URL is removed, so every
                        // remaining prefecture node has children or a Tag URL.
                        prefectureNode.Remove();
                    }
                }

            }
        }
    }
}
