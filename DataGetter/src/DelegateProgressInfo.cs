using CommonTypes;

namespace DataGetter
{
    /// <summary>
    /// データ取得の進捗状況を伝えるデリゲート。
    /// </summary>
    /// <param name="info"></param>
    public delegate void DelegateProgressInfo( ProgressInfo info );
}
