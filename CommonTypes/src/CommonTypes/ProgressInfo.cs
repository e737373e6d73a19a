/*
 * Pairs a percent value with a message; IAgentMonitor.setProgress receives it alongside a
 * SourceWebSite.
 */
namespace CommonTypes
{
    public struct ProgressInfo
    {
        public int percent { get; set; }
        public string message { get; set;}
        public ProgressInfo(int p,string msg) : this()
        {
            percent = p;
            message = msg;
        }
    }
}
