/*
 * Result codes of a data request; None is the zero default and Success the only good outcome.
 */
namespace DataGetter
{
    /// <summary>
    /// DataRequestクラスが返す取得結果。失敗したら、Success以外になる。
    /// </summary>
    public enum DataRequestResult
    {
        None,
        Success,
        DataTooMany,
        InvalidArgument,
    }      
}
