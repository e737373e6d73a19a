using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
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
                ViewsTests.click(LicenceTests.field(monitor, "btnCancel"));

                pump(() => finished >= 2 && !agent.existBusyThread);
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
    
        /// <summary>
        /// Runs the test thread's message loop until the condition holds, as the program's own
        /// loop runs while a shown window waits for its workers.
        /// </summary>
        internal static void pump(Func<bool> until)
        {
            var deadline = DateTime.Now.AddSeconds(30);
            while (!until() && DateTime.Now < deadline)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(until(), "the panel did not get there");
        }

        [Fact]
        public void ItpCountPreviewShowsWhatTheVendorCountsForTheTickedConditions()
        {
            TestEnv.init();
            using (var host = new Form())
            {
                // An iタウンページ panel shown in a window, as the main window shows the site's.
                var panel = new DataGetterPanelForItp();
                host.Controls.Add(panel);
                host.Show();
                panel.preparePageView();
                TreeNodeCollection industries = panel.getTreeNodeData(DataType.Industry);
                pump(() => industries.Count > 0);

                industries[0].Nodes[0].Checked = true;                  // 飲食店/ラーメン
                panel.treeViews[1].Nodes[0].Nodes[0].Checked = true;    // 東京都/千代田区

                // Two companies in stubs/sites/203.0.113.10/companies.csv lie there; one has a
                // web address that its site doesn't show.
                var display = LicenceTests.field(panel, "companyInfoCountDisplay1");
                Func<string, string> label = name => ((Control)LicenceTests.field(display, name)).Text;
                pump(() => label("lblCount") == "2");
                Assert.Equal("1", label("lblPureWeb"));
                Assert.Equal("うち1件増強", label("lblAddWeb"));
                Assert.Equal("うち0件増強", label("lblAddFax"));
                host.Controls.Remove(panel);
            }
        }
    
        [Fact]
        public void EnhancementOptionFillsACollectedCompanysMissingFaxFromTheVendor()
        {
            var api = TestEnv.init();
            var values = api.activationValues;
            bool enhance = values.withEnhance;
            // The licence's enhancement option, as the activation answer sets it.
            values.withEnhance = true;
            try
            {
                // The request Find Job's start button makes for 東京都.
                var panel = sitePanel(SourceWebSite.FindJob);
                run(() => DataGetAgent.instance.enqueueDataRequest(new DataRequestFindJob(panel, DataType.CompanyInfo, "http://www.find-job.net/list/tokyo/1-1-1/", "東京都")));

                // The site shows no fax for this company; the vendor's file has one.
                string csv = collectedCsv(api, SourceWebSite.FindJob, 2);
                Assert.Contains("\"03-2901-2222\",\"03-2901-2223\"", line(csv, "有限会社銀座ジョブ企画"));
                Assert.Contains(TestEnv.logs, l => l.Contains("FAX増強機能により1件のFAX番号を増強"));
            }
            finally
            {
                values.withEnhance = enhance;
            }
        }
    }
}
