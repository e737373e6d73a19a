using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using CommonTypes;
using Data;
using DataGetter;
using Views;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The collection monitor in the side area, and the vendor's data server (its stand-in in
    /// stubs/sites/vendor.py) behind the count preview and the enhancement.
    /// </summary>
    public partial class DataGetterTests
    {
        [Fact]
        public void MonitorCancelStopsTwoSitesRunningRequestsAndLeavesNothingBusy()
        {
            var api = TestEnv.init();
            var agent = DataGetAgent.instance;
            var journal = DataGetterPanelFactory.createDataGetterPanel(SourceWebSite.JournalNetwork);
            var alzo = DataGetterPanelFactory.createDataGetterPanel(SourceWebSite.Alzo);
            int results = api.dataGetResultCollection.dataGetResults.Count;
            int finished = 0;
            EventHandler<DataGetThreadEventArgs> count = (s, e) => Interlocked.Increment(ref finished);
            agent.finishingOneThread += count;
            try
            {
                // Pages the stand-in doesn't have: each fetch retries before it gives up, so the
                // twenty requests of each site would keep its thread busy for seconds.
                for (int i = 0; i < 20; i++)
                {
                    agent.enqueueDataRequest(new DataRequestJournalNetwork(journal, DataType.CompanyInfo, "http://cancel.example/j" + i, "j" + i));
                    agent.enqueueDataRequest(new DataRequestAlzo(alzo, DataType.CompanyInfo, "cancel" + i, "a" + i));
                }
                Assert.True(agent.isThreadBusy(SourceWebSite.JournalNetwork) && agent.isThreadBusy(SourceWebSite.Alzo));

                // The side panel the first request brought up, and its cancel button.
                var monitor = (AgentMonitorPanel)ViewAPI.instance.showSideBottomView(PageView.AgentMonitor);
                ViewsTests.click(typeof(AgentMonitorPanel).GetField("btnCancel", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(monitor));

                var deadline = DateTime.Now.AddSeconds(5);
                while ((finished < 2 || agent.existBusyThread) && DateTime.Now < deadline) Thread.Sleep(50);
                Assert.Equal(2, finished);
                Assert.False(agent.existBusyThread);
                // The queues were dropped: at most the request each thread was running finished.
                Assert.InRange(api.dataGetResultCollection.dataGetResults.Count - results, 0, 2);
            }
            finally
            {
                agent.finishingOneThread -= count;
            }
        }
    }
}
