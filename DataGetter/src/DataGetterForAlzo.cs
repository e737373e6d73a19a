/*
 * Scrapes company contact records for one area from a single site: getData posts the area code to
 * the list page, parseFirst reads the advertised total for progress reporting, then parseListPage
 * walks each result page, calling parseDetailInfoPage for every detail link and returning the next
 * page URL or null. parseDetailInfoPage turns the body text of a detail page into a CompanyInfo
 * through parseDetailInfoHelper and hands named records to addGetCompanyInfo. The counters
 * m_allTaskNum and m_finishedNum are shared by these methods and reset at the start of each run.
 * The inherited cancel flag is checked before each detail page and before moving to the next list
 * page.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Text.RegularExpressions;
using Utility;
using Data;
using CommonTypes;
using HtmlDocument;

namespace DataGetter
{
    public class DataGetterForAlzo : DataGetterBaseForCompanyInfo
    {
        #region シングルトン用

        /// <summary>
        /// シングルトン用に、シンプルにスレッドセーフをメインにしています
        /// </summary>
        private static DataGetterForAlzo m_instance;
        /// <summary>
        /// Created on first read and reused afterwards, so every run shares one object and its
        /// counters.
        /// </summary>
        public static DataGetterForAlzo instance
        {
            get
            {
                if ( m_instance == null )
                {
                    m_instance = new DataGetterForAlzo();
                }
                return m_instance;
            }
        }

        #endregion

        /// <summary>
        /// Total number of companies, used as the denominator of the progress percentage; 0 means
        /// the total is unknown.
        /// </summary>
        private int m_allTaskNum;
        /// <summary>
        /// Detail pages handled so far in the current run; incremented once per parsed detail page,
        /// whether or not its record is kept.
        /// </summary>
        private int m_finishedNum;

        private DataGetterForAlzo() { }

        public void getData( string areaVal, string areaName,
                            out IList<CompanyInfo> ret )
        {
            emitProgressed( 0, "会社一覧を取得中" );

            // ret receives the inherited companyData reference before clearGotCompanyInfo runs and
            // before records are added through addGetCompanyInfo.
            ret = companyData;

            cancel = false;

            m_finishedNum = 0;
            // parseFirst below replaces this with the count read from the first page, or with 0 if
            // none is found.
            m_allTaskNum = 2; // 開始時の右上に表示する数値。詳細が取れたら個別に変更。

            clearGotCompanyInfo();

            string url = "http://alzo.jp/list.php";
            // The area is sent as the form field area in a POST; this and every later page is
            // decoded as EUC-JP.
            string html = htmlGetter.getHTMLWithPost( url, "euc-jp", new NameValueCollection() {
                {"area",areaVal}
            } );

            // 最初の結果数取得
            parseFirst( html );

            // Each pass parses the current list page, fetching all its detail pages, and gets the
            // next page URL; a null or empty URL ends the crawl. That happens on cancellation, on
            // a page with no detail links, or when there is no next link.
            while ( true )
            {
                // HTML解析
                url = parseListPage( html );
                if ( String.IsNullOrEmpty( url ) ) { break; }

                // 次のリストページへ
                html = htmlGetter.getHTML( url, "euc-jp" );
            }

            emitProgressed( 100, "終了処理中" );
        }

        protected override CommonTypes.SourceWebSite site
        {
            get { return CommonTypes.SourceWebSite.Alzo; }
        }

        private void parseFirst( string html )
        {
            // Reset first so that a page without the total, or a parse failure, leaves 0, and
            // progress falls back to name-only messages.
            m_allTaskNum = 0;
            // ここでは全何件か調べている。
            // 最後にemitProgress()によるユーザ報告で何件中の何件目という表示にしたいからだ。
            // 事前に全何件か調べておかないと途中で外部的な要因で中断した場合に
            // それが分からなくなってしまう
            var dom = new HtmlDom( html );
            try
            {
                foreach ( var divTag in dom.searchTags( "div" ) )
                {
                    var innerText = divTag.innerPlainText;
                    // Looks for text such as ◆全1,234件 (1,234 items in total) in each div; the
                    // first div that yields a count wins. Example: capture 1,234, commas stripped
                    // to 1234, m_allTaskNum = 1234.
                    string countStr = HTMLParser.capture1( innerText, "◆全([0-9,]+)件" );
                    if ( !String.IsNullOrEmpty( countStr ) )
                    {
                        // カンマ区切りを削除
                        countStr = Regex.Replace( countStr, ",", "" );
                        m_allTaskNum = int.Parse( countStr );
                        break;
                    }
                }
            }
            catch ( Exception )
            {
                // A count that int.Parse cannot handle, such as one beyond the int range, is
                // treated as unknown rather than aborting the run.
                m_allTaskNum = 0;
            }
        }

        /// <summary>
        /// 列挙ページからURLとURLと住所の取得解析をまとめて行うメソッド
        /// </summary>
        private string parseListPage( string html )
        {
            // Checked before any detail request, so a cancelled run stops without parsing this
            // page.
            if ( cancel )
            {
                return null;
            }

            // （１）URLと住所の取得

            bool exists = false;
            // Captured once, before the loop issues detail requests through the same htmlGetter,
            // and used to resolve the relative links on this list page.
            string baseUrl = htmlGetter.pageUri.ToString();
            var dom = new HtmlDom( html );
            foreach ( var aTag in dom.searchTags( "a" ) )
            {
                // Only anchors whose whole text is 詳細 (details) count as detail links; each detail
                // page is fetched and parsed at once, in page order.
                if ( aTag.innerPlainText == "詳細" )
                {
                    string url = aTag.tryGetAttribute( "href" );
                    url = HTMLParser.getAbsoluteURL( baseUrl, url );
                    parseDetailInfoPage( url );

                    exists = true;
                }
            }

            // キャンセルを検査
            if ( cancel )
            {
                // A cancel raised while detail pages were being read ends the crawl here, even if
                // a next link exists.
                return null;
            }

            // URLが存在しない場合は終了する
            if ( !exists ) { return null; }

            // 次のページへのリンクを取得する
            string nextListUrl = null;
            foreach ( var aTag in dom.searchTags( "a" ) )
            {
                // The next-page anchor is recognised by text such as 次の20件 (next 20 items); only
                // the first such anchor is used.
                if ( Regex.IsMatch( aTag.innerPlainText, @"次の[0-9]+件" ) )
                {
                    // The href is read from the raw start tag, and the pattern only captures an
                    // unquoted value, since a quote character cannot begin the capture.
                    nextListUrl = HTMLParser.capture1( aTag.tagHeadText,
                        @"href\s*=\s*([^""\s>]+)", RegexOptions.IgnoreCase );
                    nextListUrl = HTMLParser.getAbsoluteURL( baseUrl, nextListUrl );
                    break;
                }
            }
            // Stays null when no next-page anchor exists, which ends the loop in getData.
            return nextListUrl;
        }

        /// <summary>
        /// 個別の詳細ページを解析するメソッド
        ///【internal】
        /// </summary>
        /// <param name="pageUrl">企業ページのURL</param>
        private void parseDetailInfoPage( string pageUrl )
        {
            // Skipped entirely when cancelled, so the page is neither fetched nor counted in
            // m_finishedNum.
            if ( cancel )
            {
                return;
            }

            // 詳細情報ページを取得
            string html = htmlGetter.getHTML( pageUrl, "euc-jp" );

            // データマイニング
            var detailDom = new HtmlDom( html );
            var info = new CompanyInfo( CommonTypes.SourceWebSite.Alzo );

            // Lines before the first line containing ☆連絡先 (contact) are ignored. From that line
            // on, every line goes to the helper, including the marker line itself, which sets the
            // name.
            bool start = false;
            var lines = detailDom.searchTag( "body" ).innerPlainTextLines;
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i];

                if ( line.Contains( "☆連絡先" ) )
                {
                    start = true;
                }
                if ( start )
                {
                    // The helper gets two lines of lookahead, with empty strings past the end.
                    // Example: with 5 lines, i = 3 passes lines[4] and "", and i = 4 passes "" and
                    // "".
                    parseDetailInfoHelper( info, line
                                        , i < lines.Length - 1 ? lines[i + 1] : ""
                                        , i < lines.Length - 2 ? lines[i + 2] : "" );
                }

            }
            // Data への挿入

            // emitProgressedで通知する進み具合（パーセント）
            int progressPercent = 0;

            m_finishedNum ++;
            if ( m_allTaskNum > 0 )
            {
                // Integer percentage of the advertised total. Example: 3 of 1234 gives 300 / 1234
                // = 0, and 617 of 1234 gives 61700 / 1234 = 50.
                progressPercent = m_finishedNum * 100 / m_allTaskNum;
                emitProgressed( progressPercent, String.Format( "{0}/{1} {2}　取得",
                                                    m_finishedNum, m_allTaskNum, info.name ) );
            }
            else
            {
                // Without a known total, only the company name is reported, at 0 percent.
                emitProgressed( progressPercent, info.name + "　取得中" );
            }

            // The page carries no id field, so when no phone number was found, the id value from
            // the detail URL is used. Example: a URL ending detail.php?id=123 gives uniqueId
            // Alzo123.
            if ( String.IsNullOrEmpty( info.tel ) )
            {
                // uniqueIdは存在しない。
                // URLから作る
                string id = HTMLParser.capture1( pageUrl, @"http://alzo.jp/detail.php\?id=([-0-9]+)" );
                if ( !String.IsNullOrEmpty( id ) )
                {
                    info.uniqueId = site.ToString() + id;
                }
            }

            // Records without a name are discarded; a missing postal code is looked up from the
            // address before the record is stored.
            if ( !String.IsNullOrEmpty( info.name ) )
            {
                if ( String.IsNullOrEmpty( info.zipCode ) )
                {
                    info.zipCode = ZipCodeGetter.getZipCode( info.address );
                }

                addGetCompanyInfo( info );
            }
        }

        /// <summary>
        /// Classifies one line of the contact block and sets at most one field of info; the else-if
        /// order decides which rule wins when a line matches several. line and nextLine are trimmed
        /// of surrounding spaces and newlines, while nextLine2 is used as given.
        /// </summary>
        protected void parseDetailInfoHelper( CompanyInfo info, string line, string nextLine,
                                              string nextLine2 )
        {
            line = HTMLParser.removeFirstEndSpaceAndNewLineCode( line );
            nextLine = HTMLParser.removeFirstEndSpaceAndNewLineCode( nextLine );

            if ( line.Contains( "☆連絡先" ) )
            {
                // The company name is normally the line after the marker, but the line two below
                // is used when it contains 株式会社 or (株), the corporate suffixes.
                if ( Regex.IsMatch( nextLine2, @"(株式会社|\(株\))" ) )
                {
                    info.name = nextLine2;
                }
                else
                {
                    info.name = nextLine;
                }
            }
            else if ( Regex.IsMatch( line, @"〒[-0-9]{3,}" ) )
            {
                // A postal-code line such as 〒123-4567 is joined with the following line to form
                // the address; a later [住所] (address) line replaces it.
                info.address = line + nextLine;
            }
            else if ( line.Contains( "http://" ) )
            {
                info.url = line;
            }
            else if ( Regex.IsMatch( line, @"[\[［]" ) )
            {
                string name = line;
                // name starts as the whole line; the first bracketed label, in ASCII or full-width
                // brackets, is captured into tag, and the remaining name becomes the field value.
                string tag = HTMLParser.takeCapture1( ref name, @"([\[［].+?[\]］])" );
                tag = HTMLParser.removeFirstEndBracket( tag );

                // Labels are tested in order with Contains, so a label such as 携帯電話 (mobile phone)
                // matches 電話 (phone) here and is stored as tel.
                if ( tag.Contains( "住所" ) )
                {
                    info.address = name;
                }
                else if ( tag.Contains( "電話" ) )
                {
                    info.tel = name;
                }
                else if ( Regex.IsMatch( tag, @"(フリーダイヤル|携帯|フリーコール)" ) )
                {
                    // Toll-free, mobile and free-call numbers are only a fallback: they fill tel
                    // when it is empty, while a later 電話 label overwrites them.
                    if ( String.IsNullOrEmpty( info.tel ) )
                    {
                        info.tel = name;
                    }
                }
                else if ( tag.Contains( "FAX" ) )
                {
                    info.fax = name;
                }
                else if ( tag.Contains( "MAIL" ) )
                {
                    info.mail = name;
                }
                else if ( tag.Contains( "担当" ) )
                {
                    info.managerName = name;
                }
                else if ( Regex.IsMatch( line, "(検索結果一覧へ|TOPへもどる)" ) )
                {
                    return;
                }
            }
            else if ( Regex.IsMatch( line, "(検索結果一覧へ|TOPへもどる)" ) )
            {
                return;
            }
        }
    }

}
