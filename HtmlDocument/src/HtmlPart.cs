namespace HtmlDocument
{
    /// <summary>
    /// HTMLの要素
    /// </summary>
    public abstract class HtmlPart
    {
        /// <summary>
        /// ソーステキスト
        /// </summary>
        public string sourceText
        {
            get;
            // Set only by derived constructors; the text is fixed once the part is built.
            protected set;
        }

        /// <summary>
        /// デバッグ用文字列
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Prints the runtime type name first, so parts with the same text can still be told
            // apart.
            return base.ToString() + ":" + sourceText;
        }
    }
}
