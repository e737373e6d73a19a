namespace Views
{
    /// <summary>
    /// A pair of values; DataGetterPanelBase.selectedConditions names it and nothing reads one.
    /// </summary>
    public class Pair<TFirst, TSecond>
    {
    }
}
