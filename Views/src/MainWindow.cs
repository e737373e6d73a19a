/*
 * Runs the main application window: it clips away the standard frame, checks activation at
 * start-up, loads saved data and the UI layout, and then fills a main area and two stacked side
 * areas with page views. MainWindow_Load is the start-up path; it must run before the menus are
 * used, because it creates the activation dialog that menuActivation_Click reuses. The title bar
 * text is rebuilt whenever activation values or the main data change, by events subscribed in
 * Load. On closing, running collection threads are cancelled and waited for before the optional
 * CSV backup and the UI layout save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Diagnostics;

using BasicWidget;
using Data;
using Communication;
using DataGetter;
using DataGetLog;
using Activation;
using CommonTypes;
using Utility;
using System.Security.Permissions;
using System.Drawing.Drawing2D;

namespace Views
{
    public partial class MainWindow : Form, ICommandReciever, IMainWindow
    {
        private ActivationDialog m_activationDialog;
        private AboutDialog m_aboutDialog;
        private StartUpDisplayDialog m_startUpDisplayDialog;
        /// <summary>
        /// History log used by the history-clear and data-folder menu items; it is not assigned
        /// anywhere in this class.
        /// </summary>
        internal DataGetLogAPI m_dataGetLog = null;

        /// <summary>
        /// Per-area record of the view shown before the current one, filled by showPageView and
        /// read through getPrevPageView.
        /// </summary>
        private Dictionary<ViewArea, IPageView> m_prevPageViews;
        private Dictionary<ViewArea, IPageView> m_currentPageViews;

        private bool btnHomeBringed;

        /// <summary>
        /// Shown at the front of the title bar built by updateTitleBar and used as the caption of
        /// prompts.
        /// </summary>
        public string kCaption { get { return Application.ProductName; }}        //メインウインドウのCaption
        public AppDefinesBase appDefines { get { return DataAPI.instance.appDefines; } }

        //--------------------------------------------------------------------
        // コンストラクタ
        //--------------------------------------------------------------------
        public MainWindow()
        {
            InitializeComponent();

            m_prevPageViews = new Dictionary<ViewArea, IPageView>();
            m_currentPageViews = new Dictionary<ViewArea, IPageView>();
            // Seeds every ViewArea key with null, so the indexers in showPageView and
            // getPrevPageView never meet a missing key for an enum value.
            foreach (ViewArea area in Enum.GetValues(typeof(ViewArea)))
            {
                m_prevPageViews[area] = null;
                m_currentPageViews[area] = null;
            }

            // The development submenu stays hidden, so its handlers cannot be reached from the
            // menu.
            menuDebug.Visible = false;
        }

        //--------------------------------------------------------------------
        // 取得
        //--------------------------------------------------------------------
        public IPageView getPrevPageView(ViewArea area)
        {
            // Returns null until a second view has been shown in that area.
            return m_prevPageViews[area];
        }

        private void updateTitleBar()
        {
            // Events can call this from worker threads; the call is passed to the UI thread and
            // the method runs again there.
            if (this.InvokeRequired == true)
            {
                this.Invoke(new delegateNoArg(this.updateTitleBar));
                return;
            }

            string strState = EnumUtl.getDisplayName(DataAPI.instance.activationValues.activateState);
            if (DataAPI.instance.activationValues.isTrial)
            {
                strState = "無料版";
            }
            // Example: 120 companies and a remaining count of 35 give "caption[state] - 全収集データ数:
            // 120社 今月取得可能件数:残り35件"; a negative remaining count leaves the suffix off.
            this.Text = kCaption + "[" + strState + "]"
                        + " - 全収集データ数: " + MainData.instance.companyInfos.Count + "社";
            if (DataAPI.instance.activationValues.remainGettableNum >= 0)
            {
                this.Text += " 今月取得可能件数:残り" + DataAPI.instance.activationValues.remainGettableNum + "件";
            }
        }

        //--------------------------------------------------------------------
        // MainWindowハンドラー
        //--------------------------------------------------------------------
        private void MainWindow_Load(object sender, EventArgs e)
        {
            // Subscribed before the activation check, so the title and side layout follow any
            // change made while the dialogs are open.
            DataAPI.instance.activationValues.activationStateChanged += activationValues_activationStateChanged;
            DataAPI.instance.activationValues.remainGettableNumChanged += activationValues_remainGettableNumChanged;
            MainData.instance.dataChanged += updateTitleBar;

            //登録作業
            CommandPort.regist(this);

            // PointToClient of the window's own location gives the negative offset of the client
            // area, for example (-8,-31); shifting the client rectangle by (8,31) gives the client
            // area in window coordinates, and the region clips the border and title bar off. The
            // window is then moved to the top of the screen.
            Point pt = this.PointToClient(this.Location);
            Rectangle rect = this.ClientRectangle;
            rect.Offset(-pt.X, -pt.Y);
            this.Region = new Region(rect);
            this.Location = new Point(this.Left, 0);

            //動きをごまかすためのダイアログを表示する
            m_startUpDisplayDialog = new StartUpDisplayDialog();
            m_startUpDisplayDialog.StartPosition = FormStartPosition.CenterScreen;
            m_startUpDisplayDialog.targetForm = this;
            m_startUpDisplayDialog.Show();

            //起動準備
            if (!Directory.Exists(this.appDefines.saveUIFilePath))
            {
                // CreateDirectory does nothing when the folder already exists, so this is harmless
                // on later start-ups.
                Directory.CreateDirectory(Path.GetDirectoryName(this.appDefines.saveUIFilePath));
            }
            m_activationDialog = new ActivationDialog();
            // Repeats until activation succeeds or the application exits. A blank user name or
            // password asks for a mode; a stored pair goes straight to product mode. When the
            // result is an invalid user and the dialog closed with Retry, the loop reads the
            // credentials again.
            while (true)
            {
                ApplicationMode selectedMode = ApplicationMode.None;

                #region アクティベーションモード
                string userName = DataAPI.instance.userName;
                string userPass = DataAPI.instance.userPass;
                if (string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(userPass))
                {
                    //明示したユーザ名が空はじめての起動
                    ModeSelectDialog dlg = new ModeSelectDialog();
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        selectedMode = dlg.selectedMode;
                    }
                }
                else
                {
                    //それ以外は製品版モード
                    selectedMode = ApplicationMode.Product;
                }
                #endregion

                switch (selectedMode)
                {
                    // Reached when the mode dialog is closed without OK.
                    case ApplicationMode.None:
                        Application.Exit();
                        return;

                    case ApplicationMode.Trial:
                    case ApplicationMode.Product:
                        m_activationDialog.appMode = selectedMode;
                        m_activationDialog.onStartUp = true;
                        // Mono's ShowDialog keeps the result of the previous pass (Retry), which
                        // .NET resets; without this, closing the dialog later would loop again.
                        m_activationDialog.DialogResult = DialogResult.None;
                        m_activationDialog.ShowDialog();
                        break;
                }
                if (DataAPI.instance.activationValues.activateState == ActivationState.InvalidUser)
                {
                    if (m_activationDialog.DialogResult == DialogResult.Retry)
                    {
                        continue;
                    }

                    Application.Exit();
                    return;
                }

                // Any state other than an invalid user ends the loop and start-up continues.
                break;
            }

            //収集サイトの表示
            DataAPI.addVisibleSite(SourceWebSite.Itp);
            DataAPI.addVisibleSite(SourceWebSite.AtHome);
            DataAPI.addVisibleSite(SourceWebSite.Hellowork);
            DataAPI.addVisibleSite(SourceWebSite.Rakuten);
            DataAPI.addVisibleSite(SourceWebSite.Townwork);
            DataAPI.addVisibleSite(SourceWebSite.Gnavi);
            DataAPI.addVisibleSite(SourceWebSite.RakutenTravel);
            DataAPI.addVisibleSite(SourceWebSite.GooNet);
            DataAPI.addVisibleSite(SourceWebSite.FooMoo);
            DataAPI.addVisibleSite(SourceWebSite.GoogleMaps);
            DataAPI.addVisibleSite(SourceWebSite.YahooAuction);
            DataAPI.addVisibleSite(SourceWebSite.VeeSchool);
            DataAPI.addVisibleSite(SourceWebSite.BusinessMall);
            DataAPI.addVisibleSite(SourceWebSite.BizFile);
            DataAPI.addVisibleSite(SourceWebSite.YahooBeauty);
            DataAPI.addVisibleSite(SourceWebSite.HotpepperBeauty);
            DataAPI.addVisibleSite(SourceWebSite.AnSelect);
            DataAPI.addVisibleSite(SourceWebSite.AnArea);
            DataAPI.addVisibleSite(SourceWebSite.AnRegular);
            DataAPI.addVisibleSite(SourceWebSite.EAidem);
            DataAPI.addVisibleSite(SourceWebSite.FromANavi);
            DataAPI.addVisibleSite(SourceWebSite.EnJapanBaito);
            DataAPI.addVisibleSite(SourceWebSite.MyNaviBaito);
            DataAPI.addVisibleSite(SourceWebSite.JobSense);
            DataAPI.addVisibleSite(SourceWebSite.RikuNaviNext);
            DataAPI.addVisibleSite(SourceWebSite.EnJapanEmployment);
            DataAPI.addVisibleSite(SourceWebSite.MyNaviTensyoku);
            DataAPI.addVisibleSite(SourceWebSite.Doda);
            DataAPI.addVisibleSite(SourceWebSite.FindJob);
            DataAPI.addVisibleSite(SourceWebSite.DomoNet);
            DataAPI.addVisibleSite(SourceWebSite.JournalNetwork);
            DataAPI.addVisibleSite(SourceWebSite.Alzo);
            DataAPI.addVisibleSite(SourceWebSite.Yumex);
            DataAPI.addVisibleSite(SourceWebSite.Create);
            DataAPI.addVisibleSite(SourceWebSite.Calamel);
            DataAPI.addVisibleSite(SourceWebSite.YahooShopping);

            //起動
            try
            {
                // A false result (no saved company data) offers a CSV import through the same
                // handler as the menu item. A load exception is only reported and does not stop
                // start-up.
                bool loadCSVed = DataAPI.instance.loadCompanyInfosData();
                if (!loadCSVed)
                {
                    //自動生成企業データ管理ファイルが存在しない場合、起動時CSV読み込みを行うか聞く。
                    if (MessageBox.Show("保存したバックアップデータ（CSV）を読み込むことができます。読み込みますか。", "バックアップデータの読み込み",
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        this.menuLoadCSV_Click(null, null);
                    }
                }
            }
            catch (Exception ex)
            {
                DataAPI.instance.reportSender.sendReport(DataAPI.instance.userName, DataAPI.instance.userPass,
                                                          ReportLevel.Error, ReportType.Logic
                                                        , "DataLoad:" + ex.Message + ": " + ex.StackTrace, false );
            }
            DataAPI.instance.reportSender.sendReport(DataAPI.instance.userName, DataAPI.instance.userPass,
                                                      ReportType.AppStart, "起動 V" + DataAPI.instance.appVersion, MainData.instance.companyInfos.Count, false);

            // The UI file is loaded before the tree data is reflected into the getter panels and
            // before the first views are shown.
            ViewAPI.instance.loadUIFile();

            //データ収集用制御木データをパネルに反映させる
            DataGetterPanelFactory.reflectTreeDataToGetterPanels();

            //月をまたいだら直接取得可能企業のステータスを初期化
            string strLastDate = DataAPI.instance.activationValues.lastStartUpDateStr;
            // When the stored last start-up date falls in a different year or month from today,
            // the got count of each visible site is reset to 0. A date that fails to parse is
            // ignored, and the stored date is updated in either case.
            if (!string.IsNullOrEmpty(strLastDate))
            {
                try
                {
                    DateTime lastStartDate = DateTime.Parse(strLastDate);
                    if (DateTime.Today.Year != lastStartDate.Year
                        || DateTime.Today.Month != lastStartDate.Month)
                    {
                        foreach (SourceWebSite srcSite in DataAPI.visibleSites)
                        {
                            //リストアップ業者は対象外
                            if (srcSite == SourceWebSite.Nothing) { continue; }

                            DataAPI.instance.activationValues.setGotNum(srcSite, 0);
                        }
                    }
                }
                catch (Exception)
                {
                    //nop
                }
            }
            DataAPI.instance.activationValues.updateLastStartUpDate();

            updateTitleBar();

            globalNaviPanel1.updateWidget();

            // Fills the main area and both side areas. The side-top splitter is then set from the
            // trial state, overriding the height set by showPageView.
            ViewAPI.instance.showPageView(ViewArea.MainArea, PageView.TopMain);
            ViewAPI.instance.showSideTopView(PageView.TopSide);
            ViewAPI.instance.showSideBottomView(PageView.AgentMonitor);
            updateTopSideViewSize();

            // Getter panels are created only for enabled option sites other than Nothing. Tree
            // data collection then starts on every panel, including any created earlier.
            foreach (SourceWebSite srcSite in DataAPI.enableOptionSites)
            {
                //linkページを使用しているものは初期化できない
                if (srcSite == SourceWebSite.Nothing) { continue; }

                DataGetterPanelFactory.createDataGetterPanel(srcSite);
            }
            foreach (IDataGetterPanel panel in DataGetterPanelFactory.allPanels)
            {
                panel.startGettingTreeData();
            }
            if (DataGetAgent.instance.existBusyThread)
            {
                //収集中のデータがあったらリクエストを再発行させる
                new MessageBoxListAutoGetting() { StartPosition = FormStartPosition.CenterParent }.ShowDialog();
            }

            // btnHome spans y 26 to 96 and scBase starts at y 86, so the button must stay above
            // the panel for that 10-pixel overlap.
            this.btnHome.BringToFront();
            this.scBase.SendToBack();

            ZipCodeGetter.init();
        }

        //--------------------------------------------------------------------
        // ビュー処理API
        //--------------------------------------------------------------------
        public void showPageView(ViewArea area, IPageView pv)
        {
            // A null view is ignored, and the previous and current records stay as they were.
            if (pv == null) { return; }

            // The current view becomes the previous one before it is replaced, so getPrevPageView
            // can return to it.
            m_prevPageViews[area] = m_currentPageViews[area];
            m_currentPageViews[area] = pv;

            // The view is prepared before it is placed in a panel, which clears that panel's
            // former content.
            pv.preparePageView();

            Control control = pv as Control;
            switch (area)
            {
                case ViewArea.MainArea:
                    this.scBase.Panel1.Controls.Clear();
                    this.scBase.Panel1.Controls.Add(control);
                    break;
                case ViewArea.SideAreaTop:
                    this.scSide.Panel1.Controls.Clear();
                    // The splitter is moved to the new control's height so the top side panel fits
                    // it; updateTopSideViewSize can set it again later.
                    this.scSide.SplitterDistance = control.Height;
                    this.scSide.Panel1.Controls.Add(control);
                    break;
                case ViewArea.SideAreaBottom:
                    this.scSide.Panel2.Controls.Clear();
                    this.scSide.Panel2.Controls.Add(control);
                    break;
            }
            control.Dock = DockStyle.Fill;

            // Placing new content can cover the home button, which overlaps the main panel.
            btnHome.BringToFront();
        }

        /// <summary>
        /// Yes writes a CSV backup first, and clearing goes ahead only when a file path is returned
        /// and that file exists. No clears without a backup, and Cancel does nothing.
        /// </summary>
        private void clearLoaclData()
        {
            DialogResult ret = MessageBox.Show("データをクリアする前に現在保存されている全企業データをエクセルデータ（CSV）に保存しますか？\n", "確認",
                                              MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (ret == DialogResult.Cancel) { return; }

            if (ret == DialogResult.Yes)
            {
                string[] wk = FileAPI.instance.saveAllCompanyInfoToCSV(50000);
                if (wk.Length == 0) { return; }
                if (!File.Exists(wk[0])) { return; }
            }
            MainData.instance.clearData();

            MessageBox.Show("ローカルデータをクリアしました。", "完了", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void updateTopSideViewSize()
        {
            // Invoke is called unconditionally; trial mode uses a 218-pixel top side panel and
            // other modes use 185.
            this.Invoke(new Action(() =>
                {
                    if (DataAPI.instance.activationValues.isTrial == true)
                    {
                        this.scSide.SplitterDistance = 218;
                        return;
                    }
                    this.scSide.SplitterDistance = 185;

                }));
        }


        private void activationValues_activationStateChanged(object sender, EventArgs e)
        {
            updateTopSideViewSize();
            updateTitleBar();

        }
        /// <summary>
        /// The title is always refreshed. For non-trial states, a prompt offering to add more items
        /// appears once, when the remaining count crosses the plan limit. Example: StandardServerA
        /// with the count going from 1501 to 1500 shows the 1,500 prompt; 1500 to 1499 does not,
        /// because the previous count is no longer above the limit.
        /// </summary>
        private void activationValues_remainGettableNumChanged(object sender, RemainGettableNumChangedEventArgs e)
        {
            updateTitleBar();
            Action act = null;
            {
                if (DataAPI.instance.activationValues.isTrial) { return; }

                // States not listed keep a limit of 0, so for them the prompt appears only when
                // the count drops from a positive number to exactly 0.
                int limit = 0;
                switch (DataAPI.instance.activationValues.activateState)
	            {
                    case ActivationState.StandardServerA: 				//StandardServerA 取得件数1500（１日）
                        limit = 1500;
                        break;
                    case ActivationState.DeluxeServerA:		    		// DeluxeServerA   取得件数2000（２日）
                        limit = 2000;
                        break;
                    case ActivationState.StandardServerB:				//StandardServerB 取得件数3000（１か月）
                    case ActivationState.DeluxeServerB:					//DeluxeServerB   取得件数3000（２か月）
                        limit = 3000;
                        break;
		        }

                //件数がリミットを初めて下回ったならテキストで示す。
                if (e.prevNum > limit && e.curNum <= limit && e.curNum >= 0)
                {
                    if (act == null) {
                        act = new Action(() =>
                            {
                                DialogResult ret = MessageBox.Show(  string.Format("残り件数が {0}件を切りました。件数追加を行いますか？"
                                                                        , Utility.TextUtl.convertNumericString(limit))
                                                                    , this.kCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                                if (ret == DialogResult.Yes)
                                {
                                    ViewAPI.instance.showGettableNumPurchaseDialog();
                                }
                            });
                    }
                    // The message box is shown on the UI thread, since the event may be raised
                    // from another thread.
                    this.Invoke(act);
                }
            }

        }

        private void menuActivation_Click(object sender, EventArgs e)
        {
            // The state is saved because an invalid-user result is treated as a cancel and is
            // rolled back to it.
            ActivationState orgState = DataAPI.instance.activationValues.activateState;
            // Uses the dialog created during Load in non-start-up product mode.
            m_activationDialog.onStartUp = false;
            m_activationDialog.appMode = ApplicationMode.Product;
            m_activationDialog.ShowDialog();

            //アクティベーションが無効はキャンセルだから前の状態を復元
            if (DataAPI.instance.activationValues.activateState == ActivationState.InvalidUser)
            {
                DataAPI.instance.activationValues.activateState = orgState;
            }
            updateTitleBar();
        }

        private void MainWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            // An invalid user closes without prompts and without saving the UI layout.
            if (DataAPI.instance.activationValues.activateState == ActivationState.InvalidUser)
            {
                return;
            }

            //トライアルの終了ダイアログ
            if (DataAPI.instance.activationValues.isTrial)
            {
                TrialClosingDialog dlg = new TrialClosingDialog();
                dlg.ShowDialog();
            }
            else
            {
                //業者オプション購入者はエクセルに全件出力
                DialogResult ret = MessageBox.Show("終了する前に現在保存されている全企業データをエクセルデータ（CSV）に保存しますか？\n※Urizo内にもデータは保持されますが、バックアップのために保存することをお勧めします。",
                                                    "確認", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                // Cancel keeps the window open, and nothing further is done.
                if (ret == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }

                this.Text = kCaption + " 終了処理中・・・";

                ProgressDialog dlg = ProgressDialog.instance;
                dlg.setMessage("終了処理中。処理中のリクエストを終了しています。\nしばらくお待ちください。データ数により数分かかることがあります。");
                // Collection threads are stopped through the progress dialog before the CSV save,
                // so the saved data no longer changes during the write.
                dlg.showAsyncNonGuiThread(() =>
                {
                    this.closeDataGetAgentThread();
                }, false, false);

                if ( ret == DialogResult.Yes)
                {
                    FileAPI.instance.saveAllCompanyInfoToCSV(0);
                }
            }

            //UIの保存
            ViewAPI.instance.saveUIFile();
        }

        private void closeDataGetAgentThread()
        {
            // Cancellation is only requested; the loop polls every 100 ms until no thread reports
            // busy, and pumps messages between checks.
            DataGetAgent.instance.cancelAllThread();

            while (DataGetAgent.instance.existBusyThread)
            {
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(100);
            }
        }

        //--------------------------------------------------------------------
        // コマンド処理系
        //--------------------------------------------------------------------
        public string name { get { return("MainWindow"); } }
        /// <summary>
        /// The command handler ignores every command it receives.
        /// </summary>
        public void commandRecieve(ref Command cmd) {}

        //--------------------------------------------------------------------
        //メニュー
        //--------------------------------------------------------------------
        //バージョン情報
        private void バージョン情報AToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Created on first use and reused for later openings.
            if(m_aboutDialog == null)
            {
                m_aboutDialog = new AboutDialog();
            }
            m_aboutDialog.ShowDialog();
        }
        //CSVロードメニュー
        private void menuLoadCSV_Click(object sender, EventArgs e)
        {
            // Also called from Load with null arguments; closing the file dialog without OK loads
            // nothing.
            OpenFileDialog dlg = new OpenFileDialog();

            dlg.FileName = "";
            dlg.DefaultExt = "csv";
            dlg.Filter = "CSVファイル (*.csv)|*.csv";

            if (dlg.ShowDialog() != DialogResult.OK) { return; }

            ProgressDialog progress = ProgressDialog.instance;
            // The chosen file is loaded away from the GUI thread, and the progress dialog is
            // passed in so the loader can report to it.
            progress.showAsyncNonGuiThread(() =>
            {
                DataAPI.instance.loadCompanyInfosFromCSV(dlg.FileName, progress);
            }, false, true);
        }
        //アプリケーション設定
        private void アプリケーション設定AToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ApplicationSettingsDialog dlg = new ApplicationSettingsDialog(DataAPI.instance.applicationSettings);

            dlg.ShowDialog();
        }
        //データ取得履歴
        private void 収集履歴RToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataGetResultDialog dlg = new DataGetResultDialog();
            dlg.updateView();
            dlg.ShowDialog();
        }
        //履歴データクリア
        private void 履歴データのクリアCToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The default button is Cancel, so pressing Enter does not clear the log.
            DialogResult ret = MessageBox.Show("過去に収集したデータの出力が行えなくなりますがよろしいですか？", "データクリア", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (ret != DialogResult.OK) { return; }

            m_dataGetLog.clearAll();
            MessageBox.Show("履歴データをクリアしました", "データクリア", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        //データフォルダを開く
        private void データフォルダを開くToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens two folders through the shell: the company data folder and the CSV folder of
            // the history log.
            Process.Start(DataAPI.instance.appDefines.companyInfosSaveFolder);
            Process.Start(m_dataGetLog.csvFolderPath);
        }

        //--------------------------------------------------------------------
        // カスタムウインドウコントロールの実装
        //--------------------------------------------------------------------
        const int WM_NCHITTEST = 132;//マウスポインタの位置判定を検知する
        const int HTCLIENT = 1;  // マウスポインタがクライアント領域上にあることを示す
        const int HTCAPTION = 2; // マウスポインタがタイトルバー上にあることを示す

        /// <summary>
        /// A left-button press on the top 26 client pixels of the form is reported as a title bar
        /// hit, so the frameless window can be dragged there. For example, y = 20 drags the window
        /// while y = 27 behaves normally. Only HTCLIENT results from the default handler are
        /// changed.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            base.WndProc(ref m);

            switch (m.Msg)
            {
                case WM_NCHITTEST:
                    if (m.Result.ToInt32() == HTCLIENT)
                    {
                        //ウインドウのドラッグ領域
                        if (this.PointToClient(System.Windows.Forms.Control.MousePosition).Y <= 26)
                        {
                            m.Result = (IntPtr)HTCAPTION;
                        }
                    }
                    break;
	        }
        }


        private void btnMinimum_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        private void btnFormClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnMenu_Click(object sender, EventArgs e)
        {
            // The context menu opens at the top-left corner of the menu button.
            menuStrip1.Show(this.btnMenu, Point.Empty);
        }

        private void MainWindow_Activated(object sender, EventArgs e)
        {
            // While the flag is false, each activation brings the home button back above the
            // panels.
            if (btnHomeBringed) { return; }
            this.btnHome.BringToFront();
        }

        private void MainWindow_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        private void ダミーデータ追加ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<CompanyInfo> companyInfos = new List<CompanyInfo>();

            // Builds 10,000 entries named dummy00000 to dummy09999, using D5 zero-padding, and
            // adds them through the no-check path.
            for (int i = 0; i < 10000; i++)
            {
                companyInfos.Add(new CompanyInfo()
                {
                    name = "dummy" + i.ToString("D5")
                });
            }
            MainData.instance.addDataWithNoCheck(companyInfos);
        }

        private void btnDataClear_Click(object sender, EventArgs e)
        {
            DialogResult ret = MessageBox.Show("Urizoに保存されているデータを本当にクリアしてよろしいですか？（※削除したデータは復元できません）",
                                               "確認",
                                               MessageBoxButtons.YesNo, 
                                               MessageBoxIcon.Warning,
                                               MessageBoxDefaultButton.Button2
                                               );
            // No is the default button, so Enter keeps the data.
            if (ret != DialogResult.Yes) { return; }

            Cursor orgCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            // The cleared state is saved at once, so the stored company file is emptied too.
            MainData.instance.clearData();
            DataAPI.instance.saveData_CompanyInfos();
            Cursor.Current = orgCursor;
            
            MessageBox.Show("データをクリアしました。", "完了", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void 残り件数変更アプリ上ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The step starts at +100 or -100. Each No in the loop multiplies it by 10, each Yes
            // applies it to the remaining count, and Cancel ends the loop. Example: decrease, then
            // No twice, then Yes subtracts 10,000.
            int diff = 1;
            if (MessageBox.Show("件数変更 YES:増加 NO:減少", this.kCaption, MessageBoxButtons.YesNo) == DialogResult.No)
            {
                diff = -1;
            }
            diff *= 100;

            while (true)
            {
                DialogResult ret
                    = MessageBox.Show(
                        string.Format("件数変更\r\nYES: 変更{0}件 NO: 桁UP Cancel:終了", diff)
                         , this.kCaption, MessageBoxButtons.YesNoCancel);
                switch (ret)
                {
                    case DialogResult.Cancel:   return;
                    case DialogResult.Yes:      break;
                    case DialogResult.No:       diff = diff * 10;
                        continue;
                }
                DataAPI.instance.activationValues.remainGettableNum = DataAPI.instance.activationValues.remainGettableNum + diff;
            }
        }

        private void データ最登録ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The entries are copied into a new list first, so they are still available after
            // clearData.
            List<CompanyInfo> companyInfos = new List<CompanyInfo>(MainData.instance.companyInfos);
            MainData.instance.clearData();

            #region 電話番号やurlを残すバージョン
            // Only the fax value is removed; the other fields of each entry are re-added
            // unchanged.
            foreach(CompanyInfo info in companyInfos)
            {
                //info.telephoneは残しておく
                info.fax = null;
            }
            {
                int addNum;
                // The count of added entries is discarded.
                DataAPI.instance.mainData.addData(companyInfos, out addNum, true, null);
            }
            #endregion
        }
    }
}
