using System;
using System.Collections.Generic;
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
    /// The licence at start and from the ⚙ menu, the purchase dialogs, the account display, the
    /// course-gated cover and the window controls, each from its control. The licence server can't
    /// be reached, so every activation is refused; a test goes behind the licence by its own call,
    /// as TestEnv does, and only a test's own call marks a purchase paid.
    /// </summary>
    public class LicenceTests
    {
        internal static object field(object o, string name)
        {
            for (var t = o.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
                if (f != null) return f.GetValue(o);
            }
            throw new MissingFieldException(name);
        }

        /// <summary>
        /// The page a purchase dialog shows: the URL its payment browser was sent to.
        /// </summary>
        static string purchasePage(Form dialog)
        {
            var browser = field(dialog, "webBrowser");
            return (string)browser.GetType().GetProperty("firstPageURL").GetValue(browser, null);
        }

        /// <summary>
        /// Runs act while a user answers each window it opens: every 100 ms each new visible form is
        /// handed to user (posted, so an answer may open a modal dialog of its own). Application.Exit,
        /// by which the program ends, is counted and held back, so it closes no other test's window.
        /// A run still open after 60 s ends the test process. The forms the run opened, but keep,
        /// are disposed at the end. Returns the number of exits.
        /// </summary>
        internal static int withUser(Action act, Action<Form> user, Form keep = null)
        {
            var before = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            int exits = 0;
            FormClosingEventHandler holdExit = (s, e) =>
            {
                if (e.CloseReason != CloseReason.ApplicationExitCall) return;
                exits++;
                e.Cancel = true;
            };
            var deadline = DateTime.Now.AddSeconds(60);
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // A dialog nobody answers would hold the run for ever: end it with the forms named.
                if (DateTime.Now > deadline)
                    Environment.FailFast("left open: " + string.Join(", ", Application.OpenForms.Cast<Form>().Select(f => f.Text)));
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                {
                    f.FormClosing -= holdExit;
                    f.FormClosing += holdExit;
                    if (f.Visible && !before.Contains(f))
                        f.BeginInvoke(new Action(() => { if (f.Visible) user(f); }));
                }
            };
            timer.Start();
            try
            {
                act();
            }
            finally
            {
                timer.Dispose();
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                {
                    f.FormClosing -= holdExit;
                    if (!before.Contains(f) && f != keep) f.Dispose();
                }
            }
            return exits;
        }

        /// <summary>
        /// A new main window whose Load has run the start, as Application.Run runs it, with user
        /// answering its dialogs. Disposing it detaches what the start attached.
        /// </summary>
        sealed class Started : IDisposable
        {
            public readonly MainWindow window = new MainWindow();
            public readonly int exits;

            public Started(Action<Form> user)
            {
                exits = withUser(() => window.Show(), user, window);
            }

            public void Dispose()
            {
                var values = DataAPI.instance.activationValues;
                values.activationStateChanged -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), window, "activationValues_activationStateChanged");
                values.remainGettableNumChanged -= (EventHandler<RemainGettableNumChangedEventArgs>)Delegate.CreateDelegate(
                    typeof(EventHandler<RemainGettableNumChangedEventArgs>), window, "activationValues_remainGettableNumChanged");
                MainData.instance.dataChanged -= (delegateNoArg)Delegate.CreateDelegate(typeof(delegateNoArg), window, "updateTitleBar");
                window.Dispose();
            }
        }

        /// <summary>
        /// The start with the stored user and password, refused: the user closes the message and
        /// then the activation dialog.
        /// </summary>
        static Started startRefused()
        {
            var values = TestEnv.init().activationValues;
            string pass = values.userPass;
            bool refused = false;
            values.userPass = "secret";
            try
            {
                return new Started(f =>
                {
                    if (f.Text == "アクティベーション失敗") { refused = true; f.Close(); }
                    else if (f is ActivationDialog && refused) f.Close();
                });
            }
            finally
            {
                values.userPass = pass;
            }
        }

        [Fact]
        public void StartWithStoredCredentialsIsRefusedAndEndsTheProgramUnlessTheDialogReturnsRetry()
        {
            var values = TestEnv.init().activationValues;
            var state = values.activateState;
            string pass = values.userPass;
            int refusals = 0, answered = 0;
            try
            {
                values.userPass = "secret";
                using (var start = new Started(f =>
                {
                    if (f.Text == "アクティベーション失敗") { refusals++; f.Close(); }
                    else if (f is ActivationDialog && refusals > answered)
                    {
                        // The first refusal is answered with 戻る (Retry), the second by closing.
                        answered = refusals;
                        if (refusals == 1) ViewsTests.click(field(f, "btnBack"));
                        else f.Close();
                    }
                }))
                {
                    Assert.Equal(2, refusals);
                    Assert.Equal(1, start.exits);
                    Assert.Equal(ActivationState.InvalidUser, values.activateState);
                }
            }
            finally
            {
                values.userPass = pass;
                values.activateState = state;
            }
        }

        [Fact]
        public void ActivationFromTheMenuRefusedRestoresThePreviousState()
        {
            var values = TestEnv.init().activationValues;
            var state = values.activateState;
            try
            {
                using (var start = startRefused())
                {
                    // Behind the licence by the test's own call, as TestEnv goes.
                    values.activateState = ActivationState.premium;
                    bool clicked = false;
                    int refusals = 0;
                    withUser(() => ((ToolStripMenuItem)field(start.window, "menuActivation")).PerformClick(), f =>
                    {
                        if (f.Text == "アクティベーション失敗") { refusals++; f.Close(); }
                        else if (f is ActivationDialog && !clicked) { clicked = true; ViewsTests.click(field(f, "btnActivation")); }
                        else if (f is ActivationDialog && refusals == 1) f.Close();
                    });
                    Assert.Equal(1, refusals);
                    Assert.Equal(ActivationState.premium, values.activateState);
                    Assert.Contains("[プレミアムコース]", start.window.Text);
                }
            }
            finally
            {
                values.activateState = state;
            }
        }

        [Fact]
        public void OptionCheckboxWithoutTheOptionOpensItsPaymentPageAndAPaidOneRereadsTheRefusedOptions()
        {
            var api = TestEnv.init();
            var fax = (CheckBox)field(DataGetterPanelFactory.createDataGetterPanel(SourceWebSite.Itp), "chbxOptionFax");
            string page = null, reread = null;
            withUser(() =>
            {
                fax.Checked = true;
                reread = ((Label)field(ProgressDialog.instance, "lblMessage")).Text;
            }, f =>
            {
                if (!(f is OptionPurchase.PurchaseDialog)) return;
                page = purchasePage(f);
                // The test's own call marks it paid; the billing stand-in never does.
                typeof(PurchaseDialogBase).GetProperty("completed").SetValue(f, true, null);
                f.Close();
            });
            Assert.Equal(api.appDefines.purchaseOptionUrl + "?userName=" + Uri.EscapeDataString(api.userName) + "&optionFax=true&optionMail=false", page);
            Assert.Equal("オプション機能の確認と準備をしています", reread);
            Assert.False(api.activationValues.availableOptionFax);
            Assert.False(fax.Checked);
            Assert.False(api.applicationSettings.enableOptionFax);
        }

        [Fact]
        public void AddSiteButtonOpensTheSitePaymentPageAndUnpaidChangesNothing()
        {
            var api = TestEnv.init();
            string enabled = string.Join(",", DataAPI.enableOptionSites), page = null;
            withUser(() => ViewsTests.click(field(field(TestEnv.mainWindow, "globalNaviPanel1"), "btnAddSite")), f =>
            {
                if (f is OptionSitePurchase.PurchaseDialog) { page = purchasePage(f); f.Close(); }
            });
            Assert.Equal(api.appDefines.purchaseOptionSiteUrl + "?userName=" + Uri.EscapeDataString(api.userName) + "&sites=", page);
            Assert.Equal(enabled, string.Join(",", DataAPI.enableOptionSites));
        }

        [Fact]
        public void AddGettableNumButtonShowsThePaymentPageOfTheChosenPackage()
        {
            var api = TestEnv.init();
            int remain = api.activationValues.remainGettableNum;
            var pages = new List<string>();
            withUser(() => ViewsTests.click(field(field(TestEnv.mainWindow, "globalNaviPanel1"), "btnAddGettableNum")), f =>
            {
                if (!(f is GettableNumPurchase.PurchaseDialog)) return;
                pages.Add(purchasePage(f));
                ((ComboBox)field(f, "cmbNum")).SelectedIndex = 1;
                pages.Add(purchasePage(f));
                f.Close();
            });
            string page = api.appDefines.purchaseGettableNum + "?userName=" + Uri.EscapeDataString(api.userName);
            Assert.Equal(new[] { page + "&num=10000&price=10500", page + "&num=30000&price=27000" }, pages);
            Assert.Equal(remain, api.activationValues.remainGettableNum);
        }

        /// <summary>
        /// The inquiry button opens InquireDialog, whose OK closes it. Its link, like FAQ, the manual
        /// and the purchase buttons, goes to Process.Start, which Mono can't hand to a browser.
        /// </summary>
        [Fact]
        public void InquiryButtonOpensTheInquiryDialog()
        {
            TestEnv.init();
            int shown = 0;
            withUser(() => ViewsTests.click(field(field(TestEnv.mainWindow, "globalNaviPanel1"), "btnInquire")), f =>
            {
                if (f is InquireDialog) { shown++; ViewsTests.click(field(f, "btnOK")); }
            });
            Assert.Equal(1, shown);
        }

        [Fact]
        public void TitleBarAndAccountViewFollowTheCourseAndTheRemainingCountAndALowCountOffersMore()
        {
            var values = TestEnv.init().activationValues;
            var state = values.activateState;
            int remain = values.remainGettableNum;
            var account = ViewsTests.descendants((Control)ViewAPI.instance.showSideTopView(PageView.TopSide)).OfType<AccountInfoView>().Single();
            try
            {
                using (var start = startRefused())
                {
                    values.activateState = ActivationState.premium;
                    Assert.Contains("[プレミアムコース]", start.window.Text);
                    Assert.Contains(account.Controls.Cast<Control>(), c => c.Text == "コース: プレミアムコース");

                    // A server course offers more records when the count first drops under 1,500.
                    values.activateState = ActivationState.StandardServerA;
                    values.remainGettableNum = 2000;
                    string page = null;
                    withUser(() => values.remainGettableNum = 1400, f =>
                    {
                        if (f.Text == start.window.kCaption) f.Controls.OfType<Button>().Single(b => b.Text == "Yes").PerformClick();
                        else if (f is GettableNumPurchase.PurchaseDialog) { page = purchasePage(f); f.Close(); }
                    });
                    Assert.Contains("残り1400件", start.window.Text);
                    Assert.Contains(account.Controls.Cast<Control>(), c => c.Text == "今月取得可能件数: 残り1,400件");
                    Assert.StartsWith(DataAPI.instance.appDefines.purchaseGettableNum + "?", page);
                }
            }
            finally
            {
                values.activateState = state;
                values.remainGettableNum = remain;
            }
        }

        [Fact]
        public void CourseCoverLiftsAtItsCourseAndOptionSitesStayCoveredUnlessTheLicenceEnablesThem()
        {
            TestEnv.init();
            var values = ActivationValuesBase.instance;
            var state = values.activateState;
            string enabled = string.Join(",", DataAPI.enableOptionSites);
            // The cover of a panel, updated as preparePageView updates it.
            Func<DataGetterPanelBase, bool> covered = p =>
            {
                var cover = (BlockPanelByCource)p.blockPanel;
                cover.updateVisible();
                return cover.Visible;
            };
            try
            {
                // The licence's AvailableSites enables Yumex; Create stays a site to buy.
                DataAPI.setEnableSitesOnCustom("Yumex");
                using (var itp = new DataGetterPanelForItp())
                using (var yumex = new DataGetterPanelForYumex())
                using (var create = new DataGetterPanelForCreate())
                {
                    values.activateState = ActivationState.standard;
                    Assert.True(covered(itp));
                    values.activateState = ActivationState.premium;
                    Assert.False(covered(itp));
                    Assert.False(covered(yumex));
                    Assert.True(covered(create));
                }
            }
            finally
            {
                values.activateState = state;
                DataAPI.setEnableSitesOnCustom(enabled);
            }
        }

        [Fact]
        public void WindowControlsMinimiseOpenTheMenuAndGoHome()
        {
            TestEnv.init();
            using (var window = new MainWindow())
            {
                ViewsTests.click(field(window, "btnMinimum"));
                Assert.Equal(FormWindowState.Minimized, window.WindowState);
                var menu = (ContextMenuStrip)field(window, "menuStrip1");
                ViewsTests.click(field(window, "btnMenu"));
                Assert.True(menu.Visible);
                menu.Close();
            }
            ViewAPI.instance.showMainView(PageView.DataGetStarted);
            ViewsTests.click(field(TestEnv.mainWindow, "btnHome"));
            var main = ((SplitContainer)field(TestEnv.mainWindow, "scBase")).Panel1;
            Assert.IsType<TopMainView>(main.Controls.Cast<Control>().Single());
        }
    }
}
