namespace Utility
{
    /// <summary>
    /// HTMLGetterのイベントハンドラ
    /// </summary>
    public delegate void HTMLGetterEventHandler(object o, HTMLGetterEventArgs e);
}
