/*
 * Builds a TreeNode hierarchy of regions and their areas for one job site, without collecting any
 * job data. getAddress starts a fresh root and clears cookies, and parseHTMLFirstPage adds one
 * node per top navigation link. parseSecondPage then follows that page's search-by-area link, and
 * parseThirdPage adds area groups and their area links, keeping each href in the node's Tag.
 * Requests go through the cookie-keeping getter from createHTMLGetter, which getAddress relies on
 * when it casts htmlGetter.
 */
using System;
using System.Windows.Forms;
using Utility;
using HTMLParser = Utility.HTMLParser;
using HtmlDocument;

namespace DataGetter
{
    public class DataGetterForAnRegularAddress : DataGetter
    {
        /// <summary>
        /// シングルトン用に、シンプルにスレッドセーフをメインにしています
        /// </summary>
        private static DataGetterForAnRegularAddress m_instance;
        public static DataGetterForAnRegularAddress instance
        {
            get
            {
                if ( m_instance == null )
                {
                    m_instance = new DataGetterForAnRegularAddress();
                }
                return m_instance;
            }
        }

        private DataGetterForAnRegularAddress() { }

        protected override HTMLGetter createHTMLGetter()
        {
            // getAddress casts htmlGetter to HTMLGetterWithCookie, so this override must keep
            // returning that type.
            return new HTMLGetterWithCookie();
        }

        /// <summary>
        /// Root of the tree being built; a new node is created on every getAddress call, so roots
        /// handed out earlier are not modified.
        /// </summary>
        TreeNode m_node = null;
        public void getAddress( out TreeNode AddressNode )
        {
            m_node = new TreeNode();

            ( ( HTMLGetterWithCookie )htmlGetter ).clearCookie();

            targetNum = 0;
            finished = 0;

            cancel = false;

            m_node.Nodes.Clear();

            parseHTMLFirstPage();

            AddressNode = m_node;
        }

        int targetNum;
        int finished;

        void parseHTMLFirstPage()
        {
            string html = htmlGetter.getHTML( "http://regular-shigoto.weban.jp/", "SJIS" );
            var dom = new HtmlDom( html );

            // The top links are the anchors of the navigation list whose id matches
            // GlobalNav_201112; each anchor's image alt text names its node.
            var ul = dom.searchTagByReg( "ul", "id", "GlobalNav_201112" );
            var toplinks = ul.searchTags( "a" );
            targetNum = toplinks.Count;
            finished = 0;

            string baseUrl = htmlGetter.pageUri.ToString();
            foreach (Tag l in toplinks)
            {
                string url = l.tryGetAttribute("href");
                url = HTMLParser.getAbsoluteURL( baseUrl, url );

                string titleImg = l.searchTag("img").tryGetAttribute("alt");

                TreeNode area = m_node.Nodes.Add( titleImg );

                // Reported before the region is parsed. Example: with 4 links, messages show 0,
                // 25, 50 and 75 percent, then 100 after the loop.
                emitProgressed( finished * 100 / targetNum, titleImg );

                parseSecondPage( area, url );

                finished++;
            }

            emitProgressed( 100, "終了処理" );
        }

        void parseSecondPage( TreeNode areaNode, string pageUrl )
        {
            // Only this level checks cancel; after a cancel, the remaining top links still get
            // nodes, but no further pages are fetched.
            if ( cancel )
            {
                return;
            }

            string html = htmlGetter.getHTML( pageUrl, "SJIS" );
            var dom = new HtmlDom( html );
            foreach ( Tag s in dom.searchTags( "div", "class", "search_box" ) )
            {
                // エリアから探す
                if ( s.existsTag( "img", "alt", "エリアから探す" ) )
                {
                    // Only the first anchor inside a matching search box is followed.
                    string url = s.searchTag( "a" ).tryGetAttribute( "href" );
                    if ( !String.IsNullOrEmpty( url ) )
                    {
                        url = HTMLParser.getAbsoluteURL( pageUrl, url );
                        parseThirdPage( areaNode, url );
                    }
                }
            }
        }

        void parseThirdPage( TreeNode areaNode, string pageUrl )
        {
            string html = htmlGetter.getHTML( pageUrl, "SJIS" );
            var dom = new HtmlDom( html );
            var current = areaNode;
            // Inside each td.alignT cell, nested td cells are read in order. One with p > strong >
            // a opens a new group under areaNode, and a plain link goes under the most recent
            // group, or under areaNode itself before any group appears.
            foreach ( Tag tdTag in dom.searchTags( "td", "class", "alignT" ) )
            {
                foreach ( Tag d in tdTag.searchTags( "td" ) )
                {
                    Tag strong = d.searchTagInChildren( "p" ).searchTagInChildren( "strong" );
                    if ( !strong.isEmpty )
                    {
                        Tag link = strong.searchTag( "a" );
                        string url = link.tryGetAttribute( "href" );
                        string name = link.innerPlainText;

                        current = areaNode.Nodes.Add( name );
                        // The href is kept as written on the page, not made absolute.
                        current.Tag = url;
                    }
                    else
                    {
                        Tag link = d.searchTagInChildren( "a" );
                        if ( !link.isEmpty )
                        {
                            string url = link.tryGetAttribute( "href" );
                            string name = link.innerPlainText;

                            TreeNode n3 = current.Nodes.Add( name );
                            n3.Tag = url;
                        }
                    }
                }
            }
        }

    }
}
