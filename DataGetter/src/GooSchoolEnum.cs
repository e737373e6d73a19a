/*
 * Enumerations for employment type, keyword joining (and/or) and working hours; each has an
 * explicit zero default: None, and, Normal.
 */
namespace DataGetter
{
    /// <summary>
    /// 勤務形態
    /// </summary>
    public enum EmployType
    {
        None            = 0,
        Regular,
        NonRegular,
        RegistDispatch,
        DailyDispatch,
        Part,
        RegistDispatchPart,
        DailyDispatchPart,
    }

    /// <summary>
    /// キーワード結合方法
    /// </summary>
    public enum KeywordJoin
    {
        and     = 0,
        or      = 1,
    }

    /// <summary>
    /// 勤務時間
    /// </summary>
    public enum WorkType
    {
        Normal  = 0,
        Part    = 1
    }
}
