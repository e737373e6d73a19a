/*
 * Builds a TreeNode tree of job-search areas for one site in two branches, one for casual and
 * part-time work and one for full-time employees. Each branch reads the heading list of a start
 * page and adds a node for each region heading and for each area link under it. It then fetches
 * each area's page and adds its menu links as leaves carrying the absolute URL in Tag. Both
 * branches run the same steps against different start pages and share the progress counters, and
 * the cookie store is cleared between them.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Utility;
using HTMLParser = Utility.HTMLParser;
using System.Text.RegularExpressions;
using HtmlDocument;

namespace DataGetter
{
    public class DataGetterForEAidemAddress : DataGetter
    {
        /// <summary>
        /// シングルトン用に、シンプルにスレッドセーフをメインにしています
        /// </summary>
        private static DataGetterForEAidemAddress m_instance;
        public static DataGetterForEAidemAddress instance
        {
            get
            {
                if ( m_instance == null )
                {
                    m_instance = new DataGetterForEAidemAddress();
                }
                return m_instance;
            }
        }

        private DataGetterForEAidemAddress() { }

        protected override HTMLGetter createHTMLGetter()
        {
            // getAddress casts htmlGetter to HTMLGetterWithCookie to clear cookies, which relies
            // on this override.
            return new HTMLGetterWithCookie();
        }

        TreeNode m_node = null;
        public void getAddress( out TreeNode AddressNode )
        {
            m_node = new TreeNode();

            targetNum = 0;
            finished = 0;

            cancel = false;

            m_node.Nodes.Clear();

            // The first branch is filled while cookies from earlier requests are still present;
            // the second starts after they are cleared.
            TreeNode parttimeNode = m_node.Nodes.Add( "アルバイト・パート・社員" );
            parseHTMLFirstPage( parttimeNode );

            ( (HTMLGetterWithCookie)htmlGetter ).clearCookie();

            // Cookies from the first pass are dropped before the full-time pass starts.
            TreeNode fulltimeNode = m_node.Nodes.Add( "正社員" );
            parseHTMLFirstPage_shain( fulltimeNode );

            AddressNode = m_node;
        }

        int targetNum;
        int finished;

        void parseHTMLFirstPage( TreeNode rootNode )
        {
            finished = 0;
            // A fixed estimate of the number of region headings, not a count taken from the page.
            // Example: the third heading (finished 2) reports 2 * 100 / 7 = 28 percent.
            targetNum = 7;

            string html = htmlGetter.getHTML( "http://www.e-aidem.com", "utf-8" );
            var dom = new HtmlDom( html );
            var tag = dom.searchTag( "div", "id", "userLink" );
            foreach ( Tag dtTag in tag.searchTags( "dt" ) )
            {
                // Headings for popular areas and featured sites are skipped, and they do not
                // advance finished.
                if ( !Regex.IsMatch( dtTag.innerPlainText, "(人気のエリア|注目のサイト)" ) )
                {
                    var dtNode = rootNode.Nodes.Add( dtTag.innerPlainText );

                    emitProgressed( finished * 100 / targetNum, dtNode.Text );

                    // A region's links come from the tag following its dt, taken as the matching
                    // dd.
                    var ddTag = dom.getNextTag( dtTag );
                    foreach ( Tag aTag in ddTag.searchTags( "a" ) )
                    {

                        string url = aTag.tryGetAttribute( "href" );
                        string text = aTag.innerPlainText;

                        var area = dtNode.Nodes.Add( text );

                        // The area href is passed on as written; parseSecondPage resolves its own
                        // links against it.
                        parseSecondPage( area, url );
                    }

                    finished++;
                }
            }

            emitProgressed( 100, "終了処理" );
        }


        void parseSecondPage( TreeNode areaNode, string pageUrl )
        {
            // A cancelled run stops fetching area pages but still adds the remaining region and
            // area nodes.
            if ( cancel )
            {
                return;
            }

            // Fetched with GET and no extra query parameters.
            string html = htmlGetter.getHTMLWithGet( pageUrl, "utf-8",
                                                    new Dictionary<string, string>() );

            var dom = new HtmlDom( html );
            // Leaves are the anchors of list items in the menu inside div#serch_column; items
            // without an anchor are skipped.
            var menu = dom.searchTag( "div", "id", "serch_column" ).searchTag( "menu" );
            foreach ( Tag litag in menu.searchTags( "li" ) )
            {
                Tag atag = litag.searchTag( "a" );
                if ( !atag.isEmpty )
                {
                    string url = atag.tryGetAttribute( "href" );
                    url = HTMLParser.getAbsoluteURL( pageUrl, url );
                    string text = atag.innerPlainText;
                    // The text is trimmed of surrounding spaces and newlines before it becomes the
                    // node label.
                    HTMLParser.removeFirstEndSpaceAndNewLineCode( ref text );
                    TreeNode node = areaNode.Nodes.Add( text );
                    node.Tag = url;
                }
            }
        }

        void parseHTMLFirstPage_shain( TreeNode rootNode )
        {
            // The counters restart for the second branch, so its progress runs from 0 to 100
            // again.
            finished = 0;
            targetNum = 7;

            string html = htmlGetter.getHTML( "http://www.e-aidem.com/shain/", "utf-8" );
            var dom = new HtmlDom( html );
            var tag = dom.searchTag( "div", "id", "userLink" );
            foreach ( Tag dtTag in tag.searchTags( "dt" ) )
            {
                if ( !Regex.IsMatch( dtTag.innerPlainText, "(人気のエリア|注目のサイト)" ) )
                {
                    var dtNode = rootNode.Nodes.Add( dtTag.innerPlainText );

                    emitProgressed( finished * 100 / targetNum, dtNode.Text );

                    var ddTag = dom.getNextTag( dtTag );
                    foreach ( Tag aTag in ddTag.searchTags( "a" ) )
                    {

                        string url = aTag.tryGetAttribute( "href" );
                        string text = aTag.innerPlainText;

                        var area = dtNode.Nodes.Add( text );

                        parseSecondPage_shain( area, url );
                    }

                    finished++;
                }
            }

            emitProgressed( 100, "終了処理" );
        }



        /// <summary>
        /// Same steps as parseSecondPage, applied to the full-time branch.
        /// </summary>
        void parseSecondPage_shain( TreeNode areaNode, string pageUrl )
        {
            if ( cancel )
            {
                return;
            }

            string html = htmlGetter.getHTMLWithGet( pageUrl, "utf-8",
                                                    new Dictionary<string, string>() );

            var dom = new HtmlDom( html );
            var menu = dom.searchTag( "div", "id", "serch_column" ).searchTag( "menu" );
            foreach ( Tag litag in menu.searchTags( "li" ) )
            {
                Tag atag = litag.searchTag( "a" );
                if ( !atag.isEmpty )
                {
                    string url = atag.tryGetAttribute( "href" );
                    url = HTMLParser.getAbsoluteURL( pageUrl, url );
                    string text = atag.innerPlainText;
                    HTMLParser.removeFirstEndSpaceAndNewLineCode( ref text );
                    TreeNode node = areaNode.Nodes.Add( text );
                    node.Tag = url;
                }
            }
        }


    }
}
