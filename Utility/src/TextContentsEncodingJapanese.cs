namespace Utility
{
    /// <summary>
    /// Names of the Japanese text encodings, as passed to HTMLGetter.getHTML.
    /// </summary>
    public static class TextContentsEncodingJapanese
    {
        public const string SJIS = "SJIS";
        public const string EUC_JP = "EUC-JP";
    }
}
