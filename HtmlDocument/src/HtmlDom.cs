/*
 * Turns an HTML string into a tree of Tag objects in two passes. parse first splits the source
 * into a flat list of parts: TagHead, TagEnd, and HtmlPartText for text, comments, declarations
 * and script bodies. It then keeps handing that list to Tag.createTag, which consumes parts from
 * the front and returns one top-level tag per call. Each Tag builds its own children, so the DOM
 * holds only topLevelTags, and allTags and innerText are recomputed from them on every access.
 */
namespace HtmlDocument
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;

	/// <summary>
	/// テキストデータをパースし、階層データとして解析する
	/// </summary>
    public class HtmlDom : TagBase
    {
        /// <summary>
        /// すべてのタグ情報
        /// </summary>
        /// <returns></returns>
        public override List<Tag> allTags
        {
            get
            {
                // Flattens each top-level tag with its descendants in document order; the list is
                // rebuilt on every access, so callers that loop over it should keep a copy.
                var list = new List<Tag>();
                foreach (var tag in topLevelTags)
                {
                    list.AddRange(tag.allTags);
                }
                return list;
            }
        }

        /// <summary>
        /// ルート要素となるタグ情報
        /// </summary>
        public List<Tag> topLevelTags
        {
            get;
            private set;
        }

        public override string innerText
        {
            get
            {
                // Joins the full source (head, inner parts, end) of each top-level tag; text lying
                // between or outside top-level tags is discarded by createTag and never appears
                // here.
                var s = "";
                foreach (var tag in topLevelTags)
                {
                    s += tag.allText;
                }
                return s;
            }
        }

        /// <summary>
        /// パース処理中のデータ
        /// </summary>
        private List<HtmlPart> m_parsingParts;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public HtmlDom()
        {
            m_parsingParts = new List<HtmlPart>();
            topLevelTags = new List<Tag>();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="source"></param>
        public HtmlDom(string source)
            : this()
        {
            // Parsing runs at once; an instance made with the parameterless constructor stays
            // empty until parse is called.
            parse(source);
        }

        /// <summary>
        /// 指定したタグの次のタグを返す
        /// </summary>
        /// <param name="tag"></param>
        /// <returns></returns>
        public Tag getNextTag(Tag tag)
        {
            // IndexOf compares by reference, so tag must be an instance taken from this DOM; each
            // allTags access here rebuilds the whole list.
            var i = allTags.IndexOf(tag);
            if (i >= 0 && i + 1 < allTags.Count)
            {
                return allTags[i + 1];
            }
            // An unknown or last tag gives a new empty tag, so test the result with isEmpty rather
            // than comparing it to Tag.emptyTag.
            return Tag.emptyTag;
        }

        /// <summary>
        /// パース処理
        /// </summary>
        /// <param name="source"></param>
        public void parse(string source)
        {
            // Only the part buffer is reset; topLevelTags is not cleared, so a second parse call
            // appends its tags after those of the first.
            m_parsingParts.Clear();

            //タグ系の文末は>で閉じる
            //<で始まったら読み込みモードへ変更
            //"'が来たら、tagGroupで性質を記憶しておく。
            //tagGroup中は>が来ても終〆タグとして認識しない。
            var temp = new StringBuilder();
            int i = 0;
            while (i < source.Length)
            {
                if (source[i] == '<')
                {
                    // The buffer may still hold the previous tag, so it is emptied before the tag
                    // starting at this '<' is collected.
                    if (temp.Length > 0)
                    {
                        temp.Remove(0, temp.Length);
                    }
                    char tagGroup = '\0';
                    string v = null;
                    var isHead = false;
                    while (i < source.Length)
                    {
                        char charactor = source[i];
                        temp.Append(charactor);
                        i++;
                        if (charactor == '\"' || charactor == '\'')
                        {
                            if (tagGroup == charactor)
                            {
                                tagGroup = '\0';
                            }
                            else if (tagGroup == '\0')
                            {
                                // A quote opens a value only right after '=' and optional spaces,
                                // so an apostrophe in <p don't> starts nothing; in <a href="x>y">
                                // the quote after href= opens the group and the inner '>' is kept.
                                if (Regex.IsMatch(temp.ToString(), @"=\s*[\""\']$"))
                                {
                                    tagGroup = charactor;
                                }
                            }
                        }
                        else if (charactor == '>' && tagGroup == '\0')
                        {
                            v = temp.ToString();
                            // A slash right after '<' marks an end tag; v has at least two
                            // characters because it starts with '<' and ends with '>'.
                            if (v[1] == '/')
                            {
                                m_parsingParts.Add(new TagEnd(v));
                                break;
                            }
                            if (Regex.IsMatch(v, @"^<!--"))
                            {
                                // A '>' inside a comment does not end it: reading goes on until
                                // the buffer ends with "-->", so <!-- a > b --> stays one text
                                // part.
                                if (!Regex.IsMatch(v, @"-->$"))
                                {
                                    continue;
                                }
                                m_parsingParts.Add(new HtmlPartText(v));
                                break;
                            }
                            //</... は見送ってここに到達してきているのでヘッダの終了を表す
                            isHead = true;
                            break;
                        }
                    }
                    // isHead stays false for end tags and comments, which are already stored, and
                    // when the source ends before a closing '>', in which case the unfinished text
                    // is dropped.
                    if (!isHead)
                    {
                        continue;
                    }

                    // Other '<!' constructs, such as a DOCTYPE, are kept as plain text rather than
                    // tags.
                    if (Regex.IsMatch(v, @"^<!"))
                    {
                        m_parsingParts.Add(new HtmlPartText(v));
                    }
                    else
                    {
                        m_parsingParts.Add(new TagHead(v));

                        // The script body is read raw so '<' and quotes in it are not parsed as
                        // tags; it ends at the first "</script>" in any case, tested only when a
                        // '>' is read.
                        if (Regex.IsMatch(v, @"^<script", RegexOptions.IgnoreCase))
                        {
                            //Javascript対策
                            var script = new StringBuilder();
                            for (; i < source.Length; i++)
                            {
                                script.Append(source[i]);
                                if (source[i] == '>')
                                {
                                    if (Regex.IsMatch(script.ToString(), @"</script>$", RegexOptions.IgnoreCase))
                                    {
                                        break;
                                    }
                                }
                            }
                            // The loop stops on the '>' of </script>, so this steps past it; if no
                            // end was found, i is already past the source and the outer loop
                            // exits.
                            i++;
                            var scriptString = Regex.Replace(script.ToString(), @"</script>", "", RegexOptions.IgnoreCase);
                            // The end tag was cut from the body, so a TagEnd is synthesized; the
                            // script tag gets an end part even when the source lacks one.
                            m_parsingParts.Add(new HtmlPartText(scriptString));
                            m_parsingParts.Add(new TagEnd("</script>"));
                        }
                    }
                }
                else
                {
                    //<の手前まで進める
                    temp = new StringBuilder();
                    // A text run takes at least one character, then everything up to the next '<'
                    // or the end of the source.
                    do
                    {
                        temp.Append(source[i]);
                        i++;
                    }
                    while (i < source.Length && source[i] != '<');
                    m_parsingParts.Add(new HtmlPartText(temp.ToString()));
                }
            }

            //ここからタグを作る
            while (m_parsingParts.Count > 0)
            {
                // createTag removes what it consumes from the front of the list, so this loop ends
                // once the list is empty; null means only non-tag parts were left, and they were
                // dropped.
                var tag = Tag.createTag(m_parsingParts);
                if (tag != null)
                {
                    topLevelTags.Add(tag);
                }
            }
        }
    }
}
