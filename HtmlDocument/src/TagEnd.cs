namespace HtmlDocument
{
    using System;
    using Utility;

    /// <summary>
    /// タグの終り
    /// </summary>
    public class TagEnd : HtmlPart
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
        /// コンストラクタ
        /// </summary>
        /// <param name="source"></param>
        internal TagEnd(string source)
        {
            this.sourceText = source;
            // The name allows only ASCII letters, digits, "-" and "_", in lower case, so it can be
            // compared with TagHead.name.
            this.name = HTMLParser.capture1(source, @"</([-_a-zA-Z0-9]+)").ToLower();
        }
    }
}
