/*
 * Reads the prefecture drop-down of a store category page and returns it as a flat TreeNode list,
 * one node per option, with the option's numeric value in Tag.
 */
using System.Windows.Forms;
using System.Text.RegularExpressions;
using CommonTypes;
using Utility;
using HtmlDocument;

namespace DataGetter
{
    public class DataGetterForYahooAuctionAddress : DataGetter
    {
        /// <summary>
        /// ネットショップの市区町村一覧のベースURL
        /// </summary>
        const string kBaseUrl = "http://store.auctions.yahoo.co.jp/jp/show/store_category_list";

        /// <summary>
        /// シングルトン用に、シンプルにスレッドセーフをメインにしています
        /// </summary>
        private static DataGetterForYahooAuctionAddress m_instance;
        public static DataGetterForYahooAuctionAddress instance
        {
            get
            {
                if ( m_instance == null )
                {
                    m_instance = new DataGetterForYahooAuctionAddress();
                }
                return m_instance;
            }
        }

        private DataGetterForYahooAuctionAddress() { }

        TreeNode m_node = null;
        public void getAddress( out TreeNode addrNode )
        {
            m_node = new TreeNode();

            cancel = false;

            m_node.Nodes.Clear();

            parseHTMLFirstPage();

            addrNode = m_node;
        }

        void parseHTMLFirstPage()
        {
           string html = htmlGetter.getHTML( kBaseUrl, "EUC-JP" );
            // Only the pref select is parsed, so options of other drop-downs on the page are
            // ignored.
            html = HTMLParser.triming( html, "<SELECT NAME=pref>", "</SELECT>" );

            // VALUE must be unquoted digits; an option written as VALUE="13" does not match.
            MatchCollection matchs = Regex.Matches( html, @"<OPTION.*?VALUE=([0-9]+)>(.+?)</OPTION>"
               , RegexOptions.IgnoreCase);
            int all = matchs.Count;
            int count = 0; 
            string target = "";
            
            foreach ( Match mch in matchs )
            {   
                if ( mch.Groups.Count == 3 )
                {
                    string area_val = mch.Groups[1].Value;
                    string area_name = mch.Groups[2].Value;

                    TreeNode n = m_node.Nodes.Add( area_name );
                    n.Tag = area_val;

                    // Example: with 20 options, the eleventh (count 10) reports 10 * 100 / 20 = 50
                    // percent.
                    emitProgressed( count * 100 / all, target );

                    count++;
                }

            }

            emitProgressed( 100, "完了" );
        }
    }
}
