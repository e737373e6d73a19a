using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Activation;
using BasicWidget;
using CommonTypes;
using Data;
using Views;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The pages of the main window, opened behind the activation as the start opens them.
    /// </summary>
    public class ViewsTests
    {
        /// <summary>
        /// The sites MainWindow registers at start: every site with a collector.
        /// </summary>
        static readonly SourceWebSite[] collectorSites = Enum.GetValues(typeof(SourceWebSite)).Cast<object>().Select(s => (SourceWebSite)s)
            .Where(s => s != SourceWebSite.Nothing && s != SourceWebSite.rocket).ToArray();

        static void start()
        {
            TestEnv.init();
            // ToArray finishes the Except before addVisibleSite changes visibleSites, and only
            // sites not yet visible are added, so none is registered twice.
            foreach (var site in collectorSites.Except(DataAPI.visibleSites).ToArray()) DataAPI.addVisibleSite(site);
        }

        [Fact]
        public void MainPagesOpenInTheirAreas()
        {
            start();
            foreach (var page in new[] { PageView.TopMain, PageView.SiteSelect, PageView.LocalSearch, PageView.DataGetStarted })
            {
                var view = (Control)ViewAPI.instance.showMainView(page);
                // Finding the main window as the form shows the page was placed inside it.
                Assert.Same(TestEnv.mainWindow, view.FindForm());
            }
            Assert.Same(TestEnv.mainWindow, ((Control)ViewAPI.instance.showSideTopView(PageView.TopSide)).FindForm());
            Assert.Same(TestEnv.mainWindow, ((Control)ViewAPI.instance.showSideBottomView(PageView.AgentMonitor)).FindForm());
        }

        [Fact]
        public void SiteSelectionListsEveryCollectorSiteAndItsButtonOpensThatSitesPanel()
        {
            start();
            var page = (Control)ViewAPI.instance.showMainView(PageView.SiteSelect);
            var grid = descendants(page).OfType<DataGridView>().Single();
            // Rows are compared sorted by their site tag, so grid order doesn't matter.
            Assert.Equal(string.Join(",", collectorSites), string.Join(",", grid.Rows.Cast<DataGridViewRow>().Select(r => (SourceWebSite)r.Tag).OrderBy(s => s)));
            foreach (var site in collectorSites)
            {
                Assert.Equal(site, DataGetterPanelFactory.createDataGetterPanel(site).targetSite);
            }

            // An option site that isn't bought: its panel opens and fetches nothing.
            int row = grid.Rows.Cast<DataGridViewRow>().Single(r => (SourceWebSite)r.Tag == SourceWebSite.Yumex).Index;
            int button = grid.Columns.OfType<DataGridViewButtonColumn>().Single().Index;
            typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(grid, new object[] { new DataGridViewCellEventArgs(button, row) });
            var panel = (Control)DataGetterPanelFactory.createDataGetterPanel(SourceWebSite.Yumex);
            Assert.Same(TestEnv.mainWindow, panel.FindForm());
            // Opening the panel records the site selection page as the previous main page.
            Assert.Same(page, ViewAPI.instance.prevMainAreaPageView);
        }

        [Fact]
        public void AboutDialogShowsTheVersion()
        {
            start();
            using (var about = new AboutDialog())
            {
                Assert.Contains(descendants(about), c => c.Text.Contains(ViewAPI.instance.appVersion));
            }
        }

        [Fact]
        public void SettingsDialogWritesTheEditedLimitOnOk()
        {
            start();
            var settings = DataAPI.instance.applicationSettings;
            using (var dialog = new ApplicationSettingsDialog(settings))
            {
                var grid = descendants(dialog).OfType<DataGridView>().Single();
                var row = grid.Rows.Cast<DataGridViewRow>().Single(r => (SourceWebSite)r.Tag == SourceWebSite.Yumex);
                // The last column holds the per-site limit.
                row.Cells[grid.Columns.Count - 1].Value = 50;
                click(LicenceTests.field(dialog, "btnOK"));
            }
            Assert.Equal(50, settings.getSettingLimitNum(SourceWebSite.Yumex));
            // A site that wasn't edited stays at 1000000, the no-limit value.
            Assert.Equal(1000000, settings.getSettingLimitNum(SourceWebSite.Alzo));
        }

        internal static void click(object button)
        {
            // OnClick is protected, so it is invoked by reflection to raise Click without showing
            // the dialog.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(button, new object[] { EventArgs.Empty });
        }

        internal static System.Collections.Generic.IEnumerable<Control> descendants(Control c)
        {
            // Depth-first: each control comes before its own children.
            return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(descendants(x)));
        }

        [Fact]
        public void ActivationRefusedByUnreachableLicenceServerLeavesInvalidUser()
        {
            var api = TestEnv.init();
            var values = api.activationValues;
            // State and user name are restored in finally, so the refused activation doesn't carry
            // over into other tests.
            var state = values.activateState;
            var user = values.userName;
            try
            {
                using (var dialog = new ActivationDialog())
                {
                    // The private activation step is called directly with a dummy progress dialog,
                    // so no dialog is shown.
                    typeof(ActivationDialog).GetMethod("applicationActivate", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(dialog, new object[] { new ProgressDialogDummy() });
                }
                Assert.Equal(ActivationState.InvalidUser, values.activateState);
            }
            finally
            {
                values.activateState = state;
                values.userName = user;
            }
        }
    }
}
