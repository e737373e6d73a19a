using System;
using System.Net;
using System.Text.RegularExpressions;

namespace Utility
{
    /// <summary>
    /// HTMLや文字列を正規表現で切り出し・整形するヘルパー。
    /// A null input is treated as "" so callers can pass unchecked page fragments.
    /// </summary>
    public static class HTMLParser
    {
        /// <summary>
        /// 最初のマッチのグループ1を返す。グループのないパターンならマッチ全体。マッチしなければ ""。
        /// </summary>
        static public string capture1(string src, string pattern)
        {
            return capture1(src, pattern, RegexOptions.None);
        }

        /// <summary>
        /// 最初のマッチのグループ1を返す。グループのないパターンならマッチ全体。マッチしなければ ""。
        /// </summary>
        static public string capture1(string src, string pattern, RegexOptions options)
        {
            if (src == null)
            {
                return "";
            }
            Match m = Regex.Match(src, pattern, options);
            if (!m.Success)
            {
                return "";
            }
            return m.Groups.Count > 1 ? m.Groups[1].Value : m.Value;
        }

        /// <summary>
        /// Returns group 1 of the first match and cuts the whole match out of src. When nothing
        /// matches, src is left as it is and "" is returned.
        /// </summary>
        static public string takeCapture1(ref string src, string pattern)
        {
            if (src == null)
            {
                return "";
            }
            Match m = Regex.Match(src, pattern);
            if (!m.Success)
            {
                return "";
            }
            src = src.Remove(m.Index, m.Length);
            return m.Groups[1].Value;
        }

        /// <summary>
        /// Returns the text between the first match of startPattern and the next match of
        /// endPattern after it; neither match is kept. Returns "" when either is not found.
        /// Matching is case-sensitive and "." also matches newlines.
        /// </summary>
        static public string triming(string src, string startPattern, string endPattern)
        {
            if (string.IsNullOrEmpty(src))
            {
                return "";
            }
            Match start = Regex.Match(src, startPattern, RegexOptions.Singleline);
            if (!start.Success)
            {
                return "";
            }
            int begin = start.Index + start.Length;
            Match end = new Regex(endPattern, RegexOptions.Singleline).Match(src, begin);
            if (!end.Success)
            {
                return "";
            }
            return src.Substring(begin, end.Index - begin);
        }

        /// <summary>
        /// baseUrl を基準に相対URLを絶対URLにする。解決できなければ url をそのまま返す。
        /// </summary>
        static public string getAbsoluteURL(string baseUrl, string url)
        {
            try
            {
                return new Uri(new Uri(baseUrl), url ?? "").AbsoluteUri;
            }
            catch (Exception)
            {
                return url ?? "";
            }
        }

        /// <summary>
        /// Returns the href of the first &lt;a&gt; whose inner HTML matches linkTextRegex, with
        /// character entities decoded (e.g. &amp;amp; becomes &amp;); "" when there is none.
        /// </summary>
        static public string getLinkUrl(string html, string linkTextRegex)
        {
            if (html == null)
            {
                return "";
            }
            MatchCollection links = Regex.Matches(html,
                @"<a\s(?:[^>]*?\s)?href\s*=\s*(?:""([^""]*)""|'([^']*)'|([^\s>]+))[^>]*>(.*?)</a>",
                RegexOptions.IgnoreCase | RegexOptions.Singleline);
            foreach (Match link in links)
            {
                if (Regex.IsMatch(link.Groups[4].Value, linkTextRegex, RegexOptions.IgnoreCase | RegexOptions.Singleline))
                {
                    string href = link.Groups[1].Value + link.Groups[2].Value + link.Groups[3].Value;
                    return htmlDecode(href);
                }
            }
            return "";
        }

        /// <summary>
        /// タグを取り除く
        /// </summary>
        static public string removeTag(string src)
        {
            if (src == null)
            {
                return "";
            }
            return Regex.Replace(src, "<[^>]*>", "");
        }

        /// <summary>
        /// 改行コード(\r, \n)を取り除く
        /// </summary>
        static public string removeNewline(string src)
        {
            if (src == null)
            {
                return "";
            }
            return Regex.Replace(src, "[\r\n]", "");
        }

        /// <summary>
        /// タグと改行コードを取り除く
        /// </summary>
        static public string removeTagAndNewline(string src)
        {
            return removeNewline(removeTag(src));
        }

        /// <summary>
        /// script要素を中身ごと取り除く
        /// </summary>
        static public string removeScriptTag(string src)
        {
            if (src == null)
            {
                return "";
            }
            return Regex.Replace(src, @"<script\b.*?</script\s*>", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        }

        /// <summary>
        /// &lt;br&gt;, &lt;br/&gt;, &lt;br /&gt; を改行(\n)にする
        /// </summary>
        static public void replaceNewlineTag(ref string src)
        {
            if (src == null)
            {
                return;
            }
            src = Regex.Replace(src, @"<br\s*/?>", "\n", RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// 先頭と末尾の空白(全角を含む)と改行を取り除く
        /// </summary>
        static public string removeFirstEndSpaceAndNewLineCode(string src)
        {
            if (src == null)
            {
                return "";
            }
            return src.Trim();
        }

        /// <summary>
        /// 先頭と末尾の空白(全角を含む)と改行を取り除く
        /// </summary>
        static public void removeFirstEndSpaceAndNewLineCode(ref string src)
        {
            src = removeFirstEndSpaceAndNewLineCode(src);
        }

        /// <summary>
        /// 先頭と末尾の星印(*, ＊, ★, ☆)を取り除く
        /// </summary>
        static public string removeFirstEndStar(string src)
        {
            if (src == null)
            {
                return "";
            }
            return Regex.Replace(src, "^[*＊★☆]+|[*＊★☆]+$", "");
        }

        /// <summary>
        /// 先頭の開き括弧と末尾の閉じ括弧を1つずつ取り除く。例: "[住所]" → "住所"
        /// </summary>
        static public string removeFirstEndBracket(string src)
        {
            if (src == null)
            {
                return "";
            }
            src = Regex.Replace(src, @"^[\[［(（【「〔]", "");
            return Regex.Replace(src, @"[\]］)）】」〕]$", "");
        }

        /// <summary>
        /// Replaces every half- or full-width parenthesised part whose whole content matches
        /// innerPattern, e.g. replaceBracket("東京都(12件)", ".*?件", "") gives "東京都".
        /// </summary>
        static public string replaceBracket(string src, string innerPattern, string replacement)
        {
            if (src == null)
            {
                return "";
            }
            Regex inner = new Regex("^(?:" + innerPattern + ")$", RegexOptions.Singleline);
            return Regex.Replace(src, "[(（]([^()（）]*)[)）]",
                m => inner.IsMatch(m.Groups[1].Value) ? replacement : m.Value);
        }

        /// <summary>
        /// 文字参照(&amp;amp;, &amp;#12354; など)を文字にする
        /// </summary>
        static public string htmlDecode(string src)
        {
            if (src == null)
            {
                return "";
            }
            return WebUtility.HtmlDecode(src);
        }

        /// <summary>
        /// 文字参照を文字にする (htmlDecode と同じ)
        /// </summary>
        static public string codeToStr(string src)
        {
            return htmlDecode(src);
        }

        /// <summary>
        /// Decodes the character entities of a URL taken from raw markup, e.g. "&amp;amp;" in
        /// an href becomes "&amp;", so the URL can be requested.
        /// </summary>
        static public string removeUrlEscapeString(string url)
        {
            return htmlDecode(url);
        }

        /// <summary>
        /// CSV出力で壊れる文字(ダブルクォート)を取り除く
        /// </summary>
        static public string removeCsvInvalidCharactor(string src)
        {
            if (src == null)
            {
                return "";
            }
            return src.Replace("\"", "");
        }

        /// <summary>
        /// maxLength 文字を超える部分を切り捨てる
        /// </summary>
        static public string limitLength(string src, int maxLength)
        {
            if (src == null)
            {
                return "";
            }
            return src.Length > maxLength ? src.Substring(0, maxLength) : src;
        }

        /// <summary>
        /// Returns the first line that names a prefecture followed by a city, ward, town or
        /// village (e.g. "東京都千代田区丸の内1-1"), trimmed; "" when no line does.
        /// </summary>
        static public string getAddressCandidate(string[] lines)
        {
            if (lines == null)
            {
                return "";
            }
            foreach (string line in lines)
            {
                if (line != null && Regex.IsMatch(line, @"(北海道|東京都|京都府|大阪府|\S{2,3}県).*?[市区町村郡]"))
                {
                    return removeFirstEndSpaceAndNewLineCode(line);
                }
            }
            return "";
        }

        /// <summary>
        /// Returns the first phone number (e.g. "03-1234-5678", "0120-123-456", "0312345678")
        /// found on a line that is not a FAX-only line; "" when none.
        /// </summary>
        static public string getTelCandidate(string src)
        {
            if (src == null)
            {
                return "";
            }
            foreach (string line in src.Split('\n'))
            {
                if (Regex.IsMatch(line, "FAX|ＦＡＸ", RegexOptions.IgnoreCase) && !Regex.IsMatch(line, "TEL|ＴＥＬ|電話", RegexOptions.IgnoreCase))
                {
                    continue;
                }
                Match m = Regex.Match(line, @"(?<![0-9])0[0-9]{1,4}-[0-9]{1,4}-[0-9]{3,4}(?![0-9])|(?<![0-9])0[0-9]{9,10}(?![0-9])");
                if (m.Success)
                {
                    return m.Value;
                }
            }
            return "";
        }
    }
}
