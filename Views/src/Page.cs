/*
 * Defines enums for the application's run mode (none, trial, product), its page views and the
 * window areas those views occupy.
 */
using System.Windows.Forms;
using CommonTypes;

namespace Views
{
    public enum ApplicationMode
    {
        None, Trial, Product
    }

    public enum PageView
    {
        Nothing,
        TopMain,
        SiteSelect,
        DataGetterView,
        DataGetStarted,
        LocalSearch,
        TopSide,
        AgentMonitor
    }

    public enum ViewArea{
        MainArea,
        SideAreaTop,
        SideAreaBottom
    }
}
