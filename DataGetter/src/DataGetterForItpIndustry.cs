/*
 * Builds a category tree from a directory site's genre pages. getIndustry resets progress and the
 * root node, then parseHTMLFirstPage starts parseGyousyuPage at the top genre page. That method
 * turns each li in the box-tab-01-inner div into a node named by its link text, with the href's
 * trailing number in Tag. It follows any btn-class link recursively to fill that node's children
 * before attaching it. Only the top-level call reports percentages; deeper calls report category
 * names.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using HtmlDocument;
using CommonTypes;
using Data;
using Utility;

namespace DataGetter
{
    /// <summary>
    /// 職種を取得クラス
    /// </summary>
    public class DataGetterForItpIndustry : DataGetter
    {
        private const string kBaseUrl = @"http://itp.ne.jp/servlet/jp.ne.itp.sear.SGSSVWebDspCtrl";

        private static DataGetterForItpIndustry m_instance;

        /// <summary>
        /// インスタンス取得
        /// </summary>
        public static DataGetterForItpIndustry instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new DataGetterForItpIndustry();
                }
                return m_instance;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private DataGetterForItpIndustry()
        {
            // Set once on the shared instance, so every fetch in the recursive walk uses a
            // waitTimeMsec of 1000.
            htmlGetter.waitTimeMsec = 1000;
        }

        private int m_progressPercent;
        private TreeNode m_node;

        /// <summary>
        /// 取得処理
        /// </summary>
        /// <returns>職種</returns>
        public TreeNode getIndustry()
        {
            m_progressPercent = 0;
            cancel = false;

            m_node = new TreeNode();
            m_node.Nodes.Clear();
            emitProgressed(0, "");

            parseHTMLFirstPage();

            return m_node;
        }

        /// <summary>
        /// 初期ページを解析し、リストを作成
        /// </summary>
        private void parseHTMLFirstPage()
        {
            string firstUrl = @"http://itp.ne.jp/genre/";

            // 職種一覧を再帰的に解析・ツリーを作成
            parseGyousyuPage(firstUrl, m_node, true);

            emitProgressed(100, "完了");
        }

        /// <summary>
        /// 職種解析
        /// </summary>
        /// <param name="url">ページURL</param>
        /// <param name="parentCatNode">親カテゴリのノード</param>
        /// <param name="first">最上位のページか</param>
        private void parseGyousyuPage(string url, TreeNode parentCatNode, bool first)
        {
            if (cancel)
            {
                return;
            }

            string html = htmlGetter.getHTML(url, "SJIS");
            HtmlDom dom = new HtmlDom(html);

            Tag article = dom.searchTag("div", "class", "box-tab-01-inner");
            List<Tag> liList = article.searchTags("li");

            int totalCatCount;
            int retCatCount = 0;
            totalCatCount = liList.Count;


            TreeNode catNode;
            foreach (Tag li in liList)
            {
                catNode = new TreeNode();
                foreach (Tag a in li.searchTags("a"))
                {
                    string catName = a.innerPlainText;
                    string catUrl = a.tryGetAttribute("href");

                    // Tag keeps only the trailing number of the href, so "/genre/123/" gives
                    // "123".
                    catUrl = HTMLParser.capture1(catUrl, @"([0-9]+)/?$");

                    // Links with empty text, such as image-only buttons, do not overwrite a name
                    // already set on catNode.
                    if (!string.IsNullOrEmpty(catName))
                    {
                        catNode.Text = catName;
                        catNode.Tag = catUrl;
                        emitProgressed(catName);
                    }

                    // A btn link leads to a sub-genre page; the nodes found there go under catNode
                    // before catNode itself is attached.
                    if (a.tryGetAttribute("class") == "btn")
                    {
                        string nextUrl = a.tryGetAttribute("href");
                        nextUrl = HTMLParser.getAbsoluteURL(url, nextUrl);
                        parseGyousyuPage(nextUrl, catNode, false);
                    }

                }

                // An li whose links all had empty text is dropped together with any children found
                // for it.
                if (!string.IsNullOrEmpty(catNode.Text))
                {
                    parentCatNode.Nodes.Add(catNode);
                }

                // 一つのカテゴリを取得完了
                if (first)
                {
                    // Reported before incrementing, so 10 top categories give reports of 0, 10 …
                    // 90, and parseHTMLFirstPage sends 100 at the end.
                    m_progressPercent = retCatCount * 100 / totalCatCount;
                    emitProgressed(m_progressPercent, "ページ遷移中");
                    retCatCount++;
                }
            }
        }
    }
}
