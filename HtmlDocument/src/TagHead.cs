/*
 * Parses the text of one opening tag into its lowercased name, its source text and a dictionary of
 * quoted attributes. The raw string is trimmed first, then each value is taken with regular
 * expressions.
 */
namespace HtmlDocument
{
    using System;
    using System.Collections.Generic;
    using System.Text.RegularExpressions;

    /// <summary>
    /// タグの始まりを表す
    /// </summary>
    public class TagHead : HtmlPart
    {
        /// <summary>
        /// タグ名
        /// </summary>
        public string name
        {
            get;
            private set;
        }

        /// <summary>
        /// 属性
        /// </summary>
        public Dictionary<string, string> attributes
        {
            get;
            private set;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="source"></param>
        internal TagHead(string source)
        {
            attributes = new Dictionary<string, string>();

            //空文字、行末の余白などを除去
            Utility.HTMLParser.removeFirstEndSpaceAndNewLineCode(ref source);

            //ソースコード
            this.sourceText = Utility.HTMLParser.capture1(source, @"(<.+?>)", RegexOptions.Singleline);
            //タグ名
            this.name = Utility.HTMLParser.capture1(source, @"^</?(.+?)(?:\s|/?>)").ToLower();

            //タグ部分を除去
            source = Utility.HTMLParser.capture1(source, @"<(.+?)>", RegexOptions.Singleline);

            //属性の解析
            foreach (Match attr in Regex.Matches(source, @"([^\s=]+)\s*=\s*([""'])(.*?)\2"))
            {
                // Only name="value" and name='value' pairs are collected, with the backreference
                // requiring the same closing quote; bare or unquoted attributes are skipped.
                var key = attr.Groups[1].Value.ToLower();
                // Strips one quote left at the end of the captured value, e.g. title="x'" gives x.
                var val = Regex.Replace(attr.Groups[3].Value, @"[""']$", "");
                // For a repeated key the first occurrence wins, e.g. <a HREF="x" href='y'> gives
                // href = x.
                if (!attributes.ContainsKey(key))
                {
                    attributes.Add(attr.Groups[1].Value.ToLower(), val);
                }
            }
        }
    }
}
