/*
 * Searches a directory site for companies by keyword or numeric code within an address, collecting
 * each result as a Data.CompanyInfo. getData builds a Shift_JIS-encoded search URL, reads the
 * total hit count, and refuses large result sets unless forced. It then repeatedly parses a result
 * page and follows its next link. Each result's detail page is mapped through
 * parseDetailInfoHelper and kept only with a name, a phone or fax key, and an address containing
 * the requested one. The cancel flag ends paging and skips remaining detail fetches.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using System.Text.RegularExpressions;
using HtmlDocument;
using Utility;
using DataGetter;

namespace DataGetter
{
    /// <summary>
    /// iタウンページ（http://itp.ne.jp/）から会社情報を取得する
    /// </summary>
    public class DataGetterForItp : DataGetterBaseForCompanyInfo
    {
        protected override CommonTypes.SourceWebSite site { get { return CommonTypes.SourceWebSite.Itp; } }

        const int kDataPageMax = 50;

        private static DataGetterForItp m_instance;
        public static DataGetterForItp instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new DataGetterForItp();
                }
                return m_instance;
            }
        }

        private int m_allTaskNum;
        private int m_finishedNum;
        /// <summary>
        /// The requested address with all whitespace removed, including full-width spaces.
        /// parseDetailPage keeps only records whose address contains it.
        /// </summary>
        private string m_targetAddress;

        private DataGetterForItp()
            : base()
        {
            // This is set once here, so the 1000 ms waitTimeMsec applies to every fetch this
            // singleton makes across all getData calls.
            htmlGetter.waitTimeMsec = 1000;
        }

        public DataRequestResult getData(string word, string address, out IList<Data.CompanyInfo> ret, bool forceGet)
        {
            m_targetAddress = Regex.Replace(address, @"[　\t\s]", "");

            // ret is set before the argument check, so the out parameter is assigned on every
            // return path, as C# requires.
            ret = companyData;

            clearGotCompanyInfo();

            cancel = false;
            m_allTaskNum = 0;
            m_finishedNum = 0;

            string url = "";

            if (String.IsNullOrEmpty(word) || String.IsNullOrEmpty(address))
            {
                return DataRequestResult.InvalidArgument;
            }

            // A word made only of digits is sent as the gr parameter, with the address alone as
            // kw. Any other word is joined with the address in kw. The choice uses the word before
            // its parentheses are removed.
            if (Regex.IsMatch(word, @"^[0-9]+$"))
            {
                url = "http://itp.ne.jp/result/?num=50&gr=<word>&kw=<addr>";
            }
            else
            {
                url = "http://itp.ne.jp/result/?num=50&kw=<word>+<addr>";
            }

            // The greedy match removes everything from the first ( to the last ). For example,
            // "a(b)c(d)" becomes "a".
            word = Regex.Replace(word, @"\(.+\)", "");

            Encoding enc = Encoding.GetEncoding("Shift_JIS");
            string urlEncondedWord = TextUtl.UrlEncode(word, enc);
            // The raw address, not m_targetAddress, is encoded into the query.
            string urlEncodedAddr = TextUtl.UrlEncode(address, enc);

            url = url.Replace("<word>", urlEncondedWord);
            url = url.Replace("<addr>", urlEncodedAddr);

            emitProgressed(0, "取得準備中");

            string content = htmlGetter.getHTML(url, "SJIS");
            parseFirst(content);

            // More than 5000 hits returns DataTooMany before any detail page is fetched, unless
            // forceGet is true.
            if (!forceGet && m_allTaskNum > 5000)
            {
                return DataRequestResult.DataTooMany;
            }
            // parseListPage handles every result on the current page and returns the next page's
            // URL. An empty result ends the loop, as does cancel.
            while (!cancel)
            {
                url = parseListPage(content);

                if (!String.IsNullOrEmpty(url))
                {
                    content = htmlGetter.getHTML(url, "SJIS");
                }

                if (String.IsNullOrEmpty(url))
                {
                    break;
                }
            }

            emitProgressed(95, "終了処理中");
            return DataRequestResult.None;
        }

        private void parseFirst(string html)
        {
            HtmlDom dom = new HtmlDom(html);
            Tag p = dom.searchTag("p", "class", "number");

            try
            {
                // For text such as "1-20/1,234件", the capture is "1,234", which becomes 1234 once
                // the commas are removed.
                string text = HTMLParser.capture1(p.innerPlainText, "/([,0-9]+)件");
                text = Regex.Replace(text, ",", "");

                m_allTaskNum = Convert.ToInt32(text);
            }
            catch (Exception)
            {
                // Any exception while reading the count leaves the total at 0. The 5000 check then
                // passes, and progress reports 0.
                m_allTaskNum = 0;
                return;
            }
        }

        private string parseListPage(string html)
        {
            if (cancel) return null;

            string baseUrl = htmlGetter.pageUri.ToString();

            HtmlDom dom = new HtmlDom(html);
            foreach (Tag div in dom.searchTags("div", "class", "heading"))
            {
                // Each result heading's h2 link gives both the detail URL and the company name.
                // Headings without an href are skipped.
                Tag a = div.searchTag("h2").searchTag("a");

                string url = a.tryGetAttribute("href");
                if (!String.IsNullOrEmpty(url))
                {
                    url = HTMLParser.getAbsoluteURL(baseUrl, url);

                    Data.CompanyInfo info = new Data.CompanyInfo(site);
                    info.name = a.innerPlainText;
                    parseDetailPage(url, info);
                    m_finishedNum++;

                    // Divides by the total from parseFirst; a zero total reports progress as 0.
                    emitProgressed(m_allTaskNum > 0 ? m_finishedNum * 100 / m_allTaskNum : 0, string.Format("{0} / {1} {2} 取得中", m_finishedNum, m_allTaskNum, info.name));
                }
            }

            Tag li = dom.searchTag("li", "class", "next");
            Tag nextA = li.searchTag("a");

            string nextUrl = nextA.tryGetAttribute("href");
            nextUrl = HTMLParser.htmlDecode(nextUrl);
            // The next link is HTML-decoded first, e.g. "&amp;" becomes "&", so its query string
            // is kept whole.
            if (String.IsNullOrEmpty(nextUrl)) return null;
            nextUrl = HTMLParser.getAbsoluteURL(baseUrl, nextUrl);

            return nextUrl;
        }

        private void parseDetailPage(string url, Data.CompanyInfo info)
        {
            if (cancel) return;

            string html = htmlGetter.getHTML(url, "SJIS");
            HtmlDom dom = new HtmlDom(html);


            List<Tag> trList = dom.searchTags("tr");
            foreach (Tag tr in trList)
            {
                // A row with a th uses it as the header and its first td as the value. A row
                // without a th needs at least two td cells, the first being the header and the
                // second the value.
                if (tr.existsTag("th"))
                {
                    string header = tr.searchTag("th").innerPlainText;
                    Tag td = tr.searchTag("td");
                    string value = td.innerPlainText;

                    parseDetailInfoHelper(info, header, value, td);
                }
                else
                {
                    List<Tag> tdList = tr.searchTags("td");
                    if (tdList.Count < 2) continue;

                    string header = tdList[0].innerPlainText;
                    string value = tdList[1].innerPlainText;
                    parseDetailInfoHelper(info, header, value, tdList[1]);
                }
            }

            // A record is kept only if it has a name, either a phone number or a fax-only key in
            // uniqueId, and an address containing the whitespace-free target address.
            if (String.IsNullOrEmpty(info.name)) return;
            if (String.IsNullOrEmpty(info.tel) && String.IsNullOrEmpty(info.uniqueId)) return; //FAX番号 FAX only の場合
            if (!info.address.Contains(m_targetAddress)) return; //都道府県まで指定したものだけ

            // An address starting 東京都府 contains 京都府 as a substring, so such Tokyo addresses are
            // excluded when the target is 京都府.
            if (info.address.Contains("東京都") && m_targetAddress == "京都府")
            {
                return;
            }

            addGetCompanyInfo(info);
        }

        protected void parseDetailInfoHelper(Data.CompanyInfo info, string header, string value, Tag valueTag)
        {
            // The header is trimmed before matching, but the value is used as given. Empty headers
            // or values are ignored.
            header = HTMLParser.removeFirstEndSpaceAndNewLineCode(header);

            if (String.IsNullOrEmpty(header) || String.IsNullOrEmpty(value)) return;

            if (header == "住所")
            {
                // This removes a blank-line gap and the line after it, so "addr\n\nnote" becomes
                // "addr". Text from ※ to the end of its line is then removed.
                value = Regex.Replace(value, @"\n\s*\n.+", ""); //地図の下に場所情報がはいっているので消す
                value = Regex.Replace(value, @"※.+", "");
                info.address = value;
            }
            else if (header == "電話番号" || header == "TEL")
            {
                bool faxOnly = false;
                // An img in the phone cell marks the number type. A src containing faxonly stores
                // the number only as fax and uniqueId, leaving tel unset, while faxcombined stores
                // it as both fax and tel.
                if (valueTag.existsTag("img"))
                {
                    string imgSrc = valueTag.searchTag("img").tryGetAttribute("src");
                    if (!String.IsNullOrEmpty(imgSrc))
                    {
                        if (imgSrc.Contains("faxonly"))
                        {
                            info.fax = HTMLParser.removeTagAndNewline(value);
                            faxOnly = true;
                            info.uniqueId = info.fax; //FAX番号で唯一化
                        }
                        else if (imgSrc.Contains("faxcombined"))
                        {
                            info.fax = HTMLParser.removeTagAndNewline(value);
                        }
                    }
                }

                if (!faxOnly)
                {
                    info.tel = HTMLParser.removeTagAndNewline(value);
                }
            }
            else if (header == "FAX番号")
            {
                info.fax = value;
            }
            else if (header == "ホームページ" || header == "ＵＲＬ" || header == "URL")
            {
                // A value containing makelink keeps only the text after the first ");" up to the
                // end of that line. For example, "makelink(x);abc" gives "abc".
                if (Regex.IsMatch(value, @"makelink"))
                {
                    info.url = HTMLParser.capture1(value, @"\);(.+)");
                }
                else
                {
                    info.url = value;
                }
            }
            else if (header == "E-mail")
            {
                info.mail = value;
            }
            else if (header == "業界")
            {
                // Each line of the industry text becomes a comma-separated part before it is
                // passed to addIndustry.
                value = Regex.Replace(value, "\n", ", ");
                info.addIndustry(value);
            }
        }
    }
}
