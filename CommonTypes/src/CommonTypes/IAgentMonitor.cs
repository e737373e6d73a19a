/*
 * Receives log text and per-site progress updates from a single running agent.
 */
namespace CommonTypes
{
    /// <summary>
    /// 単一エージェントを監視するインターフェース
    /// </summary>
    public interface IAgentMonitor
    {
        void outputLog(string txt);
        void setProgress(SourceWebSite site, ProgressInfo info);
    }
}
