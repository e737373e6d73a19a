/*
 * Shared search and text helpers for HtmlDom and Tag. Every search walks the allTags list that the
 * subclass supplies, in document order, against the lowercased tag names and attribute keys that
 * TagHead stores. The single-result forms return the first match or a new empty Tag.
 * innerPlainText derives display text from the subclass's innerText through the Utility.HTMLParser
 * helpers, and innerPlainTextLines splits that text on '\n'.
 */
namespace HtmlDocument
{
    using System;
    using System.Collections.Generic;
    using System.Text.RegularExpressions;

    /// <summary>
    /// タグの基本クラス
    /// </summary>
    public abstract class TagBase : HtmlPart
    {
        /// <summary>
        /// 自身も含んだすべてのタグ情報
        /// </summary>
        public abstract List<Tag> allTags
        {
            get;
        }

        /// <summary>
        /// 内包する文字列
        /// </summary>
        public abstract string innerText
        {
            get;
        }

        /// <summary>
        /// 不要な文字を除去した文字列
        /// </summary>
        public string innerPlainText
        {
            get
            {
                string s;

                // Order matters: the '\n' for closing p and li tags (in any case, e.g. </P>) is
                // inserted after removeNewline and before removeTag and htmlDecode run.
                s = innerText;
                s = Utility.HTMLParser.removeNewline(s);
                s = Utility.HTMLParser.removeScriptTag(s);
                Utility.HTMLParser.replaceNewlineTag(ref s);
                s = Regex.Replace(s, @"</(p|li)>", "\n", RegexOptions.IgnoreCase);
                return Utility.HTMLParser.htmlDecode(Utility.HTMLParser.removeTag(s));
            }
        }

        /// <summary>
        /// 表示用文字列の行データ
        /// </summary>
        public string[] innerPlainTextLines
        {
            get
            {
                // Splits on '\n' only; a trailing break yields an empty last element.
                return innerPlainText.Split('\n');
            }
        }

        /// <summary>
        /// 指定したタグ名にマッチするタグ情報を返す
        /// </summary>
        /// <param name="tagName"></param>
        /// <returns></returns>
        public List<Tag> searchTags(string tagName)
        {
            // Stored names are lowercase, so the query is lowercased to match any case; tagName
            // must not be null.
            tagName = tagName.ToLower();
            var list = new List<Tag>();
            foreach (var tag in this.allTags)
            {
                if (tag.tagName == tagName)
                {
                    list.Add(tag);
                }
            }
            return list;
        }

        /// <summary>
        /// 指定したタグ名、属性の値でマッチングしたタグ情報を返す
        /// </summary>
        /// <param name="tagName"></param>
        /// <param name="attribute"></param>
        /// <param name="attributeValue"></param>
        /// <returns></returns>
        public List<Tag> searchTags(string tagName, string attribute, string attributeValue)
        {
            var list = new List<Tag>();
            foreach (var tag in this.allTags)
            {
                // Unlike the one-argument form, tagName is compared as given and must be
                // lowercase; the value must match exactly, and "" also matches tags lacking the
                // attribute.
                if (tag.tagName == tagName && tag.tryGetAttribute(attribute) == attributeValue)
                {
                    list.Add(tag);
                }
            }
            return list;
        }

        /// <summary>
        /// 指定したタグ名、属性の値でマッチングしたタグ情報を返す
        /// </summary>
        /// <param name="tagName"></param>
        /// <param name="attribute"></param>
        /// <param name="attributeValueReg"></param>
        /// <returns></returns>
        public List<Tag> searchTagsByReg(string tagName, string attribute, string attributeValueReg)
        {
            var list = new List<Tag>();
            foreach (var tag in this.allTags)
            {
                // The pattern is unanchored, so it may match any part of the value; a missing
                // attribute is tested as "", while a null or empty attribute name passes null to
                // Regex.IsMatch, which throws.
                if (tag.tagName == tagName && Regex.IsMatch(tag.tryGetAttribute(attribute), attributeValueReg))
                {
                    list.Add(tag);
                }
            }
            return list;
        }

        /// <summary>
        /// 指定したタグ名にマッチするタグ情報を返す
        /// </summary>
        /// <param name="tagName"></param>
        /// <returns></returns>
        public Tag searchTag(string tagName)
        {
            // Gives the first match in document order; for a Tag this may be the tag itself, since
            // its allTags includes it.
            var list = searchTags(tagName);
            if (list.Count == 0)
            {
                return Tag.emptyTag;
            }
            return list[0];
        }

        /// <summary>
        /// 指定したタグ名、属性の値でマッチングしたタグ情報を返す
        /// </summary>
        /// <param name="tagName"></param>
        /// <param name="attribute"></param>
        /// <param name="attributeValue"></param>
        /// <returns></returns>
        public Tag searchTag(string tagName, string attribute, string attributeValue)
        {
            var list = searchTags(tagName, attribute, attributeValue);
            if (list.Count == 0)
            {
                return Tag.emptyTag;
            }
            return list[0];
        }

        /// <summary>
        /// 指定したタグ名、属性の値でマッチングしたタグ情報を返す
        /// </summary>
        /// <param name="tagName"></param>
        /// <param name="attribute"></param>
        /// <param name="attributeValueReg"></param>
        /// <returns></returns>
        public Tag searchTagByReg(string tagName, string attribute, string attributeValueReg)
        {
            var list = searchTagsByReg(tagName, attribute, attributeValueReg);
            if (list.Count == 0)
            {
                return Tag.emptyTag;
            }
            return list[0];
        }

        /// <summary>
        /// ヘッダ情報の文字列マッチングで最初に存在したタグを返す
        /// </summary>
        /// <param name="reg"></param>
        /// <param name="option"></param>
        /// <returns></returns>
        public Tag searchTagByHeadTextMatch(string reg, RegexOptions option)
        {
            foreach (var tag in allTags)
            {
                // Tests the whole opening-tag text, attributes included, so a pattern such as
                // class="main" can select a tag directly.
                if (Regex.IsMatch(tag.tagHeadText, reg, option))
                {
                    return tag;
                }
            }
            return Tag.emptyTag;
        }

        /// <summary>
        /// 指定したタグ名、属性の値でマッチングしたタグ情報が存在するかどうかを返す
        /// </summary>
        /// <param name="tagName"></param>
        /// <param name="attribute"></param>
        /// <param name="attributeValue"></param>
        /// <returns></returns>
        public bool existsTag(string tagName, string attribute, string attributeValue)
        {
            // tagName is compared as given here, unlike existsTag(tagName), which lowercases it.
            return searchTags(tagName, attribute, attributeValue).Count > 0;
        }

        /// <summary>
        /// 指定したタグ名にマッチするタグ情報が存在するかどうかを返す
        /// </summary>
        /// <param name="tagName"></param>
        /// <returns></returns>
        public bool existsTag(string tagName)
        {
            return searchTags(tagName).Count > 0;
        }
    }
}
