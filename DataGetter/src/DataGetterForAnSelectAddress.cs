/*
 * Builds the area tree in three levels of page fetches through one cookie-keeping getter.
 * getAddress resets the shared state (a new root, cookies, counters and cancel) and parses the top
 * page. Each top-level area page is then searched for "エリアから探す" links, and each linked page's
 * table cells become big and small category nodes. The root node, counters and cancel flag are
 * fields of the singleton, so calls share them. When cancel is set, pages not yet fetched are
 * skipped but top-level nodes are still added.
 */
using System;
using System.Windows.Forms;
using Utility;
using HTMLParser = Utility.HTMLParser;
using System.Text.RegularExpressions;
using CommonTypes;
using HtmlDocument;

namespace DataGetter
{
    /// <summary>
    /// Builds the area tree for the select part-time site; categories whose title contains "リゾート"
    /// are left out.
    /// </summary>
    public class DataGetterForAnSelectAddress : DataGetter
    {
        /// <summary>
        /// シングルトン用に、シンプルにスレッドセーフをメインにしています
        /// </summary>
        private static DataGetterForAnSelectAddress m_instance;
        /// <summary>
        /// Created on first access; the private constructor keeps other code from making another
        /// instance.
        /// </summary>
        public static DataGetterForAnSelectAddress instance
        {
            get
            {
                if ( m_instance == null )
                {
                    m_instance = new DataGetterForAnSelectAddress();
                }
                return m_instance;
            }
        }

        private DataGetterForAnSelectAddress() { }

        /// <summary>
        /// getAddress casts htmlGetter to HTMLGetterWithCookie, so this override must keep
        /// returning that type or the cast throws.
        /// </summary>
        protected override HTMLGetter createHTMLGetter()
        {
            return new HTMLGetterWithCookie();
        }

        TreeNode m_node = null;
        /// <summary>
        /// The returned root has no text of its own; its children are the top-level areas.
        /// </summary>
        public void getAddress( out TreeNode AddressNode )
        {
            m_node = new TreeNode();

            ( (HTMLGetterWithCookie)htmlGetter ).clearCookie();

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
            string html = htmlGetter.getHTML( "http://select-baito.weban.jp/", "SJIS" );

            HtmlDom dom = new HtmlDom( html );

            // Every anchor in the global navigation list counts as a top-level area, including
            // resort ones.
            var toplevelcate = dom.searchTagByReg( "ul", "id", "GlobalNav_201112" );
            var toplinks = toplevelcate.searchTags( "a" );
            // Includes the skipped resort links, so progress can end below 100 until the final
            // report.
            targetNum = toplinks.Count;
            finished = 0;

            // Read after getHTML so relative hrefs resolve against the page just fetched.
            string baseUrl = htmlGetter.pageUri.ToString();
            foreach ( Tag l in toplinks )
            {
                string url = l.tryGetAttribute( "href" );
                url = HTMLParser.getAbsoluteURL( baseUrl, url );

                string titleImg = l.searchTag( "img" ).tryGetAttribute( "alt" );

                // Resort categories get no node, and they do not add to finished.
                if ( !Regex.IsMatch( titleImg, "リゾート" ) )
                {

                    TreeNode area = m_node.Nodes.Add( titleImg );

                    // With targetNum 5 and finished 2, this reports 40 before the area's pages are
                    // parsed.
                    emitProgressed( finished * 100 / targetNum, titleImg );

                    parseSecondPage( area, url );

                    // Counted only after the area's lower pages are done, so each report shows
                    // areas already completed.
                    finished++;
                }
            }

            // Sent even when cancel stopped the walk early.
            emitProgressed( 100, "終了処理" );
        }


        void parseSecondPage( TreeNode areaNode, string pageUrl )
        {
            // Leaves the area node already added with no children.
            if ( cancel )
            {
                return;
            }

            string html = htmlGetter.getHTML( pageUrl, "SJIS" );

            string baseUrl = htmlGetter.pageUri.ToString();
            HtmlDom dom = new HtmlDom( html );
            foreach ( Tag s in dom.searchTags( "a" ) )
            {
                // Follows every link that wraps the "エリアから探す" image; the href is made
                // absolute against this page before it is passed on.
                if ( !s.searchTag( "img", "alt", "エリアから探す" ).isEmpty )
                {
                    string url = s.tryGetAttribute( "href" );

                    if ( !String.IsNullOrEmpty( url ) )
                    {
                        // Each followed link adds its categories under the same area node, so two
                        // such links merge into one subtree.
                        parseThirdPage( areaNode, HTMLParser.getAbsoluteURL( baseUrl, url ) );
                    }
                }
            }

        }


        void parseThirdPage( TreeNode bigCateNode, string pageUrl )
        {
            if ( cancel )
            {
                return;
            }

            string html = htmlGetter.getHTML( pageUrl, "SJIS" );

            var dom = new HtmlDom( html );
            var tblTag = dom.searchTag( "div", "id", "wrapper" );
            // Tracks the latest big category so that later small categories attach to it.
            var currentNode = bigCateNode;

            foreach ( Tag trTag in tblTag.searchTags( "tr" ) )
            {
                // Only direct td children are visited so that nested table cells are not handled
                // twice.
                foreach ( Tag tdTag in trTag.searchTagsInChildren( "td" ) )
                {
                    // strong で表していたら大カテゴリ
                    // <li>で表していたら小カテゴリ

                    Tag strongTag = tdTag.searchTagInChildren( "strong" );
                    if ( !strongTag.isEmpty )
                    {
                        //大カテゴリ
                        var s_a = strongTag.searchTag("a");
                        var url = s_a.tryGetAttribute( "href" );
                        // Unlike small-category names, this text is not trimmed of surrounding
                        // spaces and newlines.
                        var name = s_a.innerPlainText;

                        // Small categories that come before any bold heading go directly under
                        // bigCateNode.
                        currentNode = bigCateNode.Nodes.Add(name);
                        // Tag keeps the raw href as written in the page, not made absolute like
                        // the links followed above.
                        currentNode.Tag = url;
                    }
                    else
                    {
                        // 小カテゴリ
                        var aTag = tdTag.searchTagInChildren("a");
                        if ( !aTag.isEmpty )
                        {
                            var url = aTag.tryGetAttribute( "href" );
                            var name = HTMLParser.removeFirstEndSpaceAndNewLineCode(
                                aTag.innerPlainText );

                            // Cells with neither a bold heading nor a direct link add no node.
                            var smallNode = currentNode.Nodes.Add( name );
                            smallNode.Tag = url;
                        }
                    }
                }

            }
        }
    }

}
