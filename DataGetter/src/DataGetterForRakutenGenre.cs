/*
 * Builds a two-level TreeNode tree of shop genres from one page. Each table cell with a bold link
 * becomes a parent genre, and each later plain link becomes a child of the latest parent, with the
 * link's href kept in Tag. Progress is reported once per cell.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using CommonTypes;
using Utility;
using HtmlDocument;

namespace DataGetter
{
    public class DataGetterForRakutenGenre : DataGetter
    {
        /// <summary>
        /// ネットショップのジャンル一覧のベースURL
        /// </summary>
        const string kBaseUrl = "http://www.rakuten.co.jp/shop/";

        /// <summary>
        /// シングルトン用に、シンプルにスレッドセーフをメインにしています
        /// </summary>
        private static DataGetterForRakutenGenre m_instance;
        public static DataGetterForRakutenGenre instance
        {
            get
            {
                if ( m_instance == null )
                {
                    m_instance = new DataGetterForRakutenGenre();
                }
                return m_instance;
            }
        }

        private Dictionary<string, string> m_addrToUrl;
        private DataGetterForRakutenGenre() 
        {
            m_addrToUrl = new Dictionary<string, string>();
        }

        TreeNode m_node = null;
        /// <summary>
        /// Each call returns a new root, so trees from earlier calls are not changed.
        /// </summary>
        public void getGenre( out TreeNode genreNode )
        {
            m_node = new TreeNode();

            cancel = false;

            m_node.Nodes.Clear();

            parseHTMLFirstPage();

            genreNode = m_node;
        }


        void parseHTMLFirstPage()
        {
            string html = htmlGetter.getHTML( kBaseUrl, "EUC-JP" );
            // Parsing is limited to the part between the /shop_top comment and the next <div>.
            html = HTMLParser.triming( html, @"<!-- /shop_top:[^>]*?>", @"<div>" );

            // Singleline lets a cell span lines; the link patterns inside a cell lack it, so a
            // link split across lines is not matched.
            MatchCollection matchs = Regex.Matches( html, @"<td>(.*?)</td>"
                ,RegexOptions.IgnoreCase|RegexOptions.Singleline );
            int all = matchs.Count;
            int count = 0;
            string target = "";
            TreeNode currentGenreNode = null;
            foreach ( Match mch in matchs )
            {
                string block = mch.Groups[1].Value;
                Match mch2 = Regex.Match( block, @"<b><a href=""(.+?)""><font.+?>(.+?)</font>",
                                RegexOptions.IgnoreCase );
                // A failed match has only group 0, so cells without a bold link go to the child
                // branch below.
                if ( mch2.Groups.Count == 3 )
                {
                    //親ジャンル

                    TreeNode n = m_node.Nodes.Add( mch2.Groups[2].Value );
                    n.Tag = mch2.Groups[1].Value;

                    currentGenreNode = n;
                    target = n.Text;
                }
                else if ( currentGenreNode != null )
                {
                    //子ジャンル

                    Match mch3 = Regex.Match( block, @"<a href=""(.+?)""><font.+?>(.+?)</font>",
                                RegexOptions.IgnoreCase );
                    // Only the first plain link of a child cell is used; cells seen before any
                    // parent add nothing.
                    if ( mch3.Groups.Count == 3 )
                    {
                        TreeNode n2 = currentGenreNode.Nodes.Add( mch3.Groups[2].Value );
                        n2.Tag = mch3.Groups[1].Value;

                        target = n2.Text;
                    }
                }

                // target keeps the last added name, so a cell without a link repeats it. Example:
                // with 40 cells, the tenth (count 9) reports 900 / 40 = 22 percent.
                emitProgressed( count * 100 / all, target );

                count++;
            }

            emitProgressed( 100, "完了" );
        }
    }
}
