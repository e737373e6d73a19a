namespace HtmlDocument
{
    /// <summary>
    /// ソーステキストを保持するだけのクラス
    /// </summary>
    class HtmlPartText : HtmlPart
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="source"></param>
        public HtmlPartText(string source)
        {
            // Kept word for word; text, comments and declarations are never parsed further.
            this.sourceText = source;
        }
    }
}
