/*
 * Builds a tree of place names by walking an address directory whose drill-down links are
 * JavaScript calls, replaying each call as a GET request. getAddress resets the progress, the
 * cancel flag and the root. parseHTMLFirstPage reads the top list and hands each table cell to
 * parseAddressPart, which adds a node per link. For names that do not end in 市, 区, 町 or 村,
 * parseAddressPart rebuilds the request through emulate_linkbutton and parses the returned page
 * with parsePrefecturePage, which feeds back into parseAddressPart. The recursion descends until
 * each branch reaches such a name, a page without the expected table, or cancellation;
 * m_progressPercent is set per top-level row and reused by every nested report.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Utility;
using HtmlDocument;
using System.Windows.Forms;

namespace DataGetter
{
    ///-------------------------------------------------------------------------------
    /// ITPの住所を取得するクラス
    ///-------------------------------------------------------------------------------
    public class DataGetterForItpAddress:DataGetter {

        private const string kBaseUrl = "http://itp.ne.jp/servlet/jp.ne.itp.sear.SGSSVWebDspCtrl";

        private static DataGetterForItpAddress m_instance;

        private int m_progressPercent;

        private TreeNode m_node;

        public static DataGetterForItpAddress instance{
            get{
                if (m_instance == null) { m_instance = new DataGetterForItpAddress(); }
                return m_instance;
            }
        }

        private DataGetterForItpAddress(){
            m_node = new TreeNode();
            // Sets waitTimeMsec to 1000 once on the getter the base provides, for every later
            // request made by this singleton.
            htmlGetter.waitTimeMsec = 1000;
        }

        public TreeNode getAddress() {
            m_progressPercent = 0;
            cancel = false;

            m_node = new TreeNode();
            parseHTMLFirstPage();
            return m_node;
        }

        private void parseHTMLFirstPage() {
            string url = "http://itp.ne.jp/servlet/jp.ne.itp.sear.SGSSVWebDspCtrl?Gyoumu_cate=6&as=1&Media_cate=populer&cont_id=a00&svc=1201&proc_id=a1";
            string html = htmlGetter.getHTML(url, "SJIS", "http://itp.ne.jp/");
            
            // Cuts the page down to the list section between the two marker comments and then to
            // the form inside it, so the row regex only sees list rows.
            html = HTMLParser.triming(html, "<!-- リスト部分 ↓ -->", "<!-- ↑ リスト部分 -->");
            html = HTMLParser.triming(html, "<form.*?>", "</form>");
            
            // Singleline lets a row span several lines, and the lazy group stops each match at the
            // first closing tr.
            MatchCollection ms = Regex.Matches(html, @"<tr>(.*?)</tr>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            int finished = 0;
            int target = ms.Count;
            foreach (Match m in ms) {
                string text = m.Groups[1].Value;
                // Progress counts the rows before the current one: with 47 rows, the 10th row
                // reports 9*100/47 = 19. Rows without an area name still advance the count.
                m_progressPercent = finished * 100 / target;
                string area_name = HTMLParser.capture1(text, @"<strong><a.*?>(.*?)</a></strong>", RegexOptions.IgnoreCase);

                if (area_name != "")
                {
                    TreeNode parentNode = m_node.Nodes.Add(area_name);

                    if (!cancel)
                    {
                        // Without Singleline, a cell whose content spans lines does not match and
                        // its links are skipped; the class attribute must appear exactly as
                        // written.
                        MatchCollection ms2 = Regex.Matches(text, @"<td class=""s3"">(.*?)</td>");
                        foreach (Match m2 in ms2)
                        {
                            string text2 = m2.Groups[1].Value;

                            parseAddressPart(text2, parentNode);
                        }
                    }
                }
                finished++;
            }
            emitProgressed(100, "完了");
        }

        private void parsePrefecturePage(string html, TreeNode parentNode) {

            html = HTMLParser.triming(html, "<!-- リスト部分 ↓ -->", "<!-- ↑ リスト部分 -->");
            // Keeps only the contents of the second table with width=670 in the list section; when
            // it is missing, the method returns and the node stays a leaf.
            html = HTMLParser.capture1(html, "<table width=670.*?>.*?</table>.*?<table width=670.*?>(.*?)</table>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (html == "") { return; }

            parseAddressPart(html, parentNode);
            
        }

        private void parseAddressPart(string html , TreeNode parentNode ) {

            MatchCollection ms;
            // Group 1 is the argument list of the linkbutton call and group 2 the link text used
            // as the node name.
            ms = Regex.Matches(html, "<a href=\"javascript:linkbutton\\((.*?)\\).*?>(.*?)</a>", RegexOptions.IgnoreCase);
            foreach (Match m in ms)
            {
                bool isEnd = false;

                string name = m.Groups[2].Value;
                TreeNode current = parentNode.Nodes.Add(name);
                emitProgressed(m_progressPercent, name);
                // A name ending in 市, 区, 町 or 村 is treated as the lowest level and not followed.
                // For example, 札幌市 stays a leaf, while a name ending otherwise is expanded.
                isEnd = Regex.IsMatch(name, @"[市区町村]$");

                if (!cancel && !isEnd)
                {
                    // Collects every single-quoted argument in order; unquoted arguments are not
                    // captured, which changes the count emulate_linkbutton switches on.
                    MatchCollection ms2 = Regex.Matches(m.Groups[1].Value, @"'(.*?)'");

                    List<string> args = new List<string>();
                    foreach (Match m2 in ms2)
                    {
                        args.Add(m2.Groups[1].Value);
                    }
                    string html2 = emulate_linkbutton(args);
                    parsePrefecturePage(html2, current);
                }

            }
        }

        private string emulate_linkbutton(List<string> args) {
            // Only argument lists of 7 or 13 values are replayed; any other count returns an empty
            // string instead of a page.
            if (args.Count == 7) {
                return emulate_linkbutton_arg7(args);
            } else if (args.Count == 13) {
                return emulate_linkbutton_arg13(args);
            }
            return "";
        }

        private string emulate_linkbutton_arg13(List<string> args) {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            // Maps the 13 positional arguments to query parameters; init_addr and Location_fix
            // both take the last value, and action is fixed.
            dic["proc_id"] = args[0];
            dic["jsy_level"] = args[1];
            dic["jsy_pref_code"] = args[2];
            dic["jsy_shiku_code"] = args[3];
            dic["jsy_shiku_name"] = args[4];
            dic["jb_code"] = args[5];
            dic["taishi"] = args[6];
            dic["jsy_cho_code"] = args[7];
            dic["jsy_cho_name"] = args[8];
            dic["jsy_chome_code"] = args[9];
            dic["jsy_chome_name"] = args[10];
            dic["cont_id"] = args[11];
            dic["init_addr"] = args[12];
            dic["Location_fix"] = args[12];
            dic["action"] = "/servlet/jp.ne.itp.sear.SGSSVWebDspCtrl";

            string html = htmlGetter.getHTMLWithGet(kBaseUrl, "SJIS", dic);

            return html;
        }

        private string emulate_linkbutton_arg7(List<string> args) {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            // Same for the 7-argument form: cont_id comes from position 5, and both init_addr and
            // Location_fix come from position 6.
            dic["proc_id"] = args[0];
            dic["district"] = args[1];
            dic["jsy_pref_code"] = args[2];
            dic["jsy_pref_name"] = args[3];
            dic["jsy_level"] = args[4];
            dic["init_addr"] = args[6];
            dic["cont_id"] = args[5];
            dic["Location_fix"] = args[6];
            dic["action"] = "/servlet/jp.ne.itp.sear.SGSSVWebDspCtrl";

            string html = htmlGetter.getHTMLWithGet(kBaseUrl, "SJIS", dic);

            return html;
        }
    }
}
