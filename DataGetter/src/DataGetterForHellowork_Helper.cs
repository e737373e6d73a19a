/*
 * Pulls the touch and chsh values needed for the next listing request out of a search page's HTML,
 * using one regular expression each.
 */
using Utility;
using System.Text.RegularExpressions;

namespace DataGetter
{
    class DataGetterForHellowork_Helper
    {
        /// <summary>
        /// 検索キーワードページから、次の列挙ページのURLを生成するのに必要な情報を取得する。
        /// 厚労省のおかげで「検索キーワードなしでの検索」でも列挙ページへのリンクは提供されず、
        /// JavaScriptの引数を含んだPOST先URLが提供される。
        /// 
        /// 次の列挙ページを生成するのにはtouchおよびchshの二つの数値が必要だが、
        /// これを一つのHTMLページから取得する。
        /// </summary>
        /// <param name="html">検索キーワードページのHTML</param>
        public static void getTouchChshFromHTML( string html,out string touch, out string chsh )
        {
            // Matching is case-insensitive, but value must come before name with one space between
            // them. Example: <INPUT type=hidden value="5" name="touch"> yields touch 5.
            touch = HTMLParser.capture1( html, @"<input.*?value=""(.*?)"" name=""touch"">", RegexOptions.IgnoreCase );
            chsh = HTMLParser.capture1( html, @"<input.*?value=""(.*?)"" name=""chsh"">", RegexOptions.IgnoreCase );
        }
    }
}
