/*
 * Represents one element as its head part, its optional end part and the flat list of parts
 * between them, built from the part list that HtmlDom.parse produces. createTag consumes a head
 * and everything up to its matching end from the front of a shared list, pairing end tags with a
 * stack of open nested heads. parseInnerTag then runs createTag on a copy of the inner parts to
 * build direct children, recursing down the tree. Text members are recomputed from these parts on
 * each access, and failed lookups return a fresh Tag whose isEmpty is true.
 */
namespace HtmlDocument
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

	/// <summary>
	/// タグを表現する
	/// </summary>
    public class Tag : TagBase
    {
        /// <summary>
        /// タグ名
        /// </summary>
        public string tagName
        {
            get
            {
                // m_head is null only for instances made by emptyTag, so an empty name marks a
                // failed search.
                if (m_head == null)
                {
                    return "";
                }
                return m_head.name;
            }
        }

        /// <summary>
        /// 属性
        /// </summary>
        public Dictionary<string, string> attributes
        {
            get
            {
                if (m_head == null)
                {
                    // Empty tags get a new dictionary on each access, so changes to it are lost;
                    // otherwise the head's own dictionary is returned, keyed by lowercased names.
                    return new Dictionary<string, string>();
                }
                return m_head.attributes;
            }
        }

        /// <summary>
        /// すべてのテキスト
        /// </summary>
        public string allText
        {
            get
            {
                // Rebuilds the element's markup from head text, inner parts and end text; for a
                // head-only tag this is just the head, since such tags keep no inner parts.
                var s = "";
                if (m_head != null)
                {
                    s += m_head.sourceText;
                }
                s += innerText;
                if (m_end != null)
                {
                    s += m_end.sourceText;
                }
                return s;
            }
        }

        /// <summary>
        /// タグ頭のテキスト
        /// </summary>
        public string tagHeadText
        {
            get
            {
                if (m_head == null)
                {
                    return "";
                }
                return m_head.sourceText;
            }
        }

        /// <summary>
        /// タグ内の文字列
        /// </summary>
        public override string innerText
        {
            get
            {
                // Inner parts include nested heads and ends, so this is the raw markup between the
                // tags, not only text.
                var s = "";
                foreach (var part in m_innerParts)
                {
                    s += part.sourceText;
                }
                return s;
            }
        }

        /// <summary>
        /// 直下の子要素
        /// </summary>
        public List<Tag> childrenTags
        {
            get;
            private set;
        }

        /// <summary>
        /// すべてのタグ情報
        /// </summary>
        /// <returns></returns>
        public override List<Tag> allTags
        {
            get
            {
                // The tag itself comes first, then its descendants in depth-first pre-order.
                var list = new List<Tag>();
                list.Add(this);
                list.AddRange(descendentTags);
                return list;
            }
        }

        /// <summary>
        /// 子孫のタグ情報
        /// </summary>
        public List<Tag> descendentTags
        {
            get
            {
                // Each child is followed by its whole subtree before the next child, giving the
                // heads in document order; the list is rebuilt recursively on every access.
                var list = new List<Tag>();
                foreach (var tag in childrenTags)
                {
                    list.Add(tag);
                    list.AddRange(tag.descendentTags);
                }
                return list;
            }
        }

        /// <summary>
        /// ヘッドタグだけの情報か
        /// </summary>
        public bool isHeadOnly
        {
            get
            {
                // True when createTag found no matching end, as with <br> or an unclosed element;
                // such tags have no inner parts and no children.
                return m_end == null;
            }
        }

        /// <summary>
        /// データが空
        /// </summary>
        public bool isEmpty
        {
            get
            {
                return m_head == null;
            }
        }

        /// <summary>
        /// ヘッドタグ
        /// </summary>
        public TagHead m_head
        {
            get;
            private set;
        }

        /// <summary>
        /// エンドタグ
        /// </summary>
        public TagEnd m_end
        {
            get;
            private set;
        }

        /// <summary>
        /// タグ内の構成要素
        /// </summary>
        public List<HtmlPart> m_innerParts
        {
            get;
            private set;
        }

        /// <summary>
        /// 新しいタグを作成する
        /// </summary>
        /// <returns></returns>
        public static Tag emptyTag
        {
            get
            {
                // A new instance on every access, so compare results with isEmpty and never by
                // reference to emptyTag.
                return new Tag();
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private Tag()
        {
            m_innerParts = new List<HtmlPart>();
            childrenTags = new List<Tag>();
        }

        /// <summary>
        /// 指定した属性を取得する
        /// 属性名が空ならnull、属性が存在しなければ空文字を返す
        /// </summary>
        /// <param name="attr"></param>
        /// <returns></returns>
        public string tryGetAttribute(string attr)
        {
            // Attribute keys are stored lowercase, so attr must be lowercase to match.
            if (String.IsNullOrEmpty(attr))
            {
                return null;
            }
            if (attributes.ContainsKey(attr))
            {
                return attributes[attr];
            }
            return "";
        }

        /// <summary>
        /// 子要素からタグを検索する
        /// </summary>
        /// <param name="tagName"></param>
        /// <returns></returns>
        public Tag searchTagInChildren(string tagName)
        {
            var list = searchTagsInChildren(tagName);
            if (list.Count == 0)
            {
                return emptyTag;
            }
            return list[0];
        }

        /// <summary>
        /// 子要素からタグを検索する
        /// </summary>
        /// <param name="tagName"></param>
        /// <param name="attr"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public Tag searchTagInChildren(string tagName, string attr, string value)
        {
            var list = searchTagsInChildren(tagName, attr, value);
            if (list.Count == 0)
            {
                return emptyTag;
            }
            return list[0];
        }

        /// <summary>
        /// 子要素からタグを検索する
        /// </summary>
        /// <param name="tagName"></param>
        /// <returns></returns>
        public List<Tag> searchTagsInChildren(string tagName)
        {
            // Only direct children are searched, and tagName is compared as given, so it must be
            // lowercase to match stored names.
            var list = new List<Tag>();
            foreach (var tag in childrenTags)
            {
                if (tag.tagName == tagName)
                {
                    list.Add(tag);
                }
            }
            return list;
        }

        /// <summary>
        /// 子要素からタグを検索する
        /// </summary>
        /// <param name="tagName"></param>
        /// <param name="attr"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public List<Tag> searchTagsInChildren(string tagName, string attr, string value)
        {
            var list = new List<Tag>();
            foreach (var tag in childrenTags)
            {
                // tryGetAttribute returns "" for a missing attribute, so a value of "" also
                // matches children that lack it.
                if (tag.tagName == tagName && tag.tryGetAttribute(attr) == value)
                {
                    list.Add(tag);
                }
            }
            return list;
        }

        /// <summary>
        /// 子要素から次のタグ要素を取得する
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        public Tag getNextTagInChildren(Tag t)
        {
            // Gives the following sibling; a tag that is not a direct child of this one, or is the
            // last child, gives a new empty tag.
            var i = childrenTags.IndexOf(t);
            if (i < 0)
            {
                return emptyTag;
            }

            if (i >= childrenTags.Count - 1)
            {
                return emptyTag;
            }
            return childrenTags[i + 1];
        }

        /// <summary>
        /// 指定したタグ名、属性の値でマッチングしたタグ情報が存在するかどうかを返す
        /// </summary>
        /// <param name="tagName"></param>
        /// <param name="attribute"></param>
        /// <param name="attributeValue"></param>
        /// <returns></returns>
        public bool existsTagInChildren(string tagName, string attribute, string attributeValue)
        {
            return searchTagsInChildren(tagName, attribute, attributeValue).Count > 0;
        }

        /// <summary>
        /// パースした情報からタグを作成する
        /// </summary>
        /// <param name="parts"></param>
        /// <returns></returns>
        public static Tag createTag(List<HtmlPart> parts)
        {
            // Leading parts that are not heads (text, comments, leftover ends) are discarded; if
            // nothing is left, the list is empty and null is returned. parts must not be empty on
            // entry.
            while (!(parts[0] is TagHead))
            {
                parts.RemoveAt(0);
                if (parts.Count == 0)
                {
                    return null;
                }
            }

            var tag = new Tag();
            tag.m_head = (TagHead)parts[0];

            var find = false;
            // Holds nested heads opened inside this tag that no end has closed yet.
            var head_stack = new Stack<TagHead>();
            for (int i = 1; i < parts.Count; i++)
            {
                tag.m_innerParts.Add(parts[i]);
                if (parts[i] is TagHead)
                {
                    head_stack.Push((TagHead)parts[i]);
                }
                else if (parts[i] is TagEnd)
                {
                    // Resolves one end tag by popping open heads until one with its name is
                    // popped, closing any unclosed heads above it; e.g. in <div><p>x</div>, </div>
                    // pops p, then with the stack empty it matches this tag and becomes m_end.
                    while (true)
                    {
                        if (head_stack.Count == 0)
                        {
                            if (((TagEnd)parts[i]).name == tag.tagName)
                            {
                                tag.m_end = (TagEnd)parts[i];
                                // The end was added to innerParts at the top of this iteration, so
                                // it is taken back out.
                                tag.m_innerParts.Remove(tag.m_innerParts.Last());
                                find = true;
                            }
                            break;
                        }
                        var r = tag.tagName == ((TagEnd)parts[i]).name;
                        if (!r)
                        {
                            foreach (var item in head_stack)
                            {
                                if (item.name == ((TagEnd)parts[i]).name)
                                {
                                    r = true;
                                    break;
                                }
                            }
                        }
                        // An end matching neither this tag nor any open nested head is left in
                        // innerParts as an ordinary part.
                        if (!r)
                        {
                            break;
                        }
                        var it = head_stack.Pop();
                        if (it.name == ((TagEnd)parts[i]).name)
                        {
                            break;
                        }
                    }
                }
                if (find)
                {
                    break;
                }
                // Reaching the last part without a matching end makes this a head-only tag with no
                // inner parts.
                if (i == parts.Count - 1)
                {
                    tag.m_innerParts.Clear();
                }
            }

            // A head-only tag consumes just its head, so the parts after it become its siblings;
            // otherwise everything before m_end is removed, and m_end is left at the front for the
            // next createTag call to skip.
            if (tag.isHeadOnly)
            {
                parts.RemoveAt(0);
            }
            else
            {
                while (parts.Count > 0)
                {
                    if (parts[0] == tag.m_end)
                    {
                        break;
                    }
                    parts.RemoveAt(0);
                }
            }
            tag.parseInnerTag();
            return tag;
        }

        /// <summary>
        /// 自身が持つ情報から子要素を解析する
        /// </summary>
        private void parseInnerTag()
        {
            // Works on a copy because createTag empties the list it is given, while m_innerParts
            // must stay intact for innerText.
            var list = new List<HtmlPart>();
            foreach (var v in m_innerParts)
            {
                list.Add(v);
            }
            while (list.Count > 0)
            {
                // Each child's createTag runs its own parseInnerTag, so the whole subtree is built
                // here and nested parts are scanned once per enclosing level.
                var child = Tag.createTag(list);
                if (child != null)
                {
                    childrenTags.Add(child);
                }
            }
        }
	}
}
