/*
 * Provides one shared object through which the UI shows views, opens purchase dialogs and loads
 * and saves UI settings. The instance stays null until one of the init overloads runs the private
 * constructor. The constructor builds a table of page views keyed by PageView and gives the agent
 * monitor to DataGetter. Each show method looks up a view, or builds a data getter panel for a
 * site, and passes it to the main window for one screen area. Purchase dialogs re-fetch available
 * options after a completed purchase, and the load and save methods read and write UI data through
 * DataAPI.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Deployment.Application;

using CommonTypes;
using Data;

namespace Views
{
    public class ViewAPI
    {
        private static ViewAPI m_instance = null;

        private string m_presetFilePath="data\\presetdata.dat";

        /// <summary>
        /// 生成コンストラクタ
        /// </summary>
        /// <param name="wnd">IMainWindow</param>
        /// <param name="monitor">IAgentMonitor</param>
        private ViewAPI(IMainWindow wnd,IAgentMonitor monitor){
            // The relative preset path gets the startup folder as a prefix, giving startup
            // folder\data\presetdata.dat. This runs once for each new instance.
            m_presetFilePath = Application.StartupPath + "\\" + m_presetFilePath;
            
            m_mainWindow = wnd;
            m_pageViews = new Dictionary<PageView, IPageView>();
            m_dataGetterViews = new Dictionary<SourceWebSite, IPageView>();

            // PageView.Nothing maps to null, so showing Nothing passes a null view to the main
            // window.
            m_pageViews[PageView.Nothing] = null;
            m_pageViews.Add(PageView.TopMain, new TopMainView());
            m_pageViews.Add(PageView.SiteSelect, new SiteSelectPageView());
            m_pageViews.Add(PageView.LocalSearch, new LocalSearchPageView());
            m_pageViews.Add(PageView.DataGetStarted, new DataGetStartedPageView());
            m_pageViews.Add(PageView.AgentMonitor, new AgentMonitorPanel());
            m_pageViews.Add(PageView.TopSide, new TopSideView());

            // When no monitor is supplied, the monitor panel built just above is used, so views
            // and DataGetter report to the same object.
            if (monitor == null)
            {
                monitor = m_pageViews[PageView.AgentMonitor] as IAgentMonitor;
            }
            agentMonitor = monitor;
            // agentMonitor is set first because both DataGetter calls read it. The subscription
            // comes after DataGetAgent.init because it goes through DataGetAgent.instance.
            DataGetter.DataRequest.defaultAgentMonitor = agentMonitor;
            DataGetter.DataGetAgent.init(agentMonitor);
            DataGetter.DataGetAgent.instance.startingOneThread += new EventHandler<DataGetter.DataGetThreadEventArgs>(instance_startingOneThread);
        }
        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="wnd"></param>
        public static void init(IMainWindow wnd)
        {
            // Each call builds a new set of views and replaces the shared instance.
            m_instance = new ViewAPI(wnd,null);
        }
        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="wnd"></param>
        /// <param name="monitor"></param>
        public static void init(IMainWindow wnd, IAgentMonitor monitor)
        {
            m_instance = new ViewAPI(wnd,monitor);
        }
        /// <summary>
        /// メインウィンドウのInvokeユーティリティ
        /// </summary>
        /// <param name="method"></param>
        /// <returns></returns>
        public object invoke(Delegate method)
        {
            // The main window must be a Control, or the cast throws. Control.Invoke runs the
            // delegate on the window's UI thread and returns its result.
            return ((Control)m_mainWindow).Invoke(method);
        }

        #region プロパティ
        public static ViewAPI instance
        {
            get
            {
                return m_instance;
            }
        }

        private Dictionary<PageView, IPageView> m_pageViews;
        private Dictionary<SourceWebSite, IPageView> m_dataGetterViews;

        public IMainWindow m_mainWindow { get; private set; }
        /// <summary>
        /// 検索結果モニターインターフェイス
        /// </summary>
        public IAgentMonitor agentMonitor { get; private set; }
        /// <summary>
        /// メインエリアに前回表示したビュー
        /// </summary>
        public IPageView prevMainAreaPageView
        {
            get
            {
                return m_mainWindow.getPrevPageView(ViewArea.MainArea);
            }
        }

        /// <summary>
        /// メインウィンドウを触る場合のスレッドセーフ
        /// </summary>
        public bool invokeRequired
        {
            get
            {
                return m_mainWindow.InvokeRequired;
            }
        }
        /// <summary>
        /// アプリケーションのバージョン（文字列）をかえす
        /// </summary>
        public string appVersion
        {
            get
            {
                // A network-deployed (ClickOnce) install reports its deployment version. Otherwise
                // the assembly's product version is used.
                if (ApplicationDeployment.IsNetworkDeployed)
                {
                    ApplicationDeployment ad = ApplicationDeployment.CurrentDeployment;
                    return ad.CurrentVersion.ToString();
                }
                else
                {
                    return Application.ProductVersion;
                }
            }
        }
 
        #endregion
        #region 表示関連
        /// <summary>
        /// 指定エリアに指定ビューを表示
        /// </summary>
        /// <param name="area">領域</param>
        /// <param name="pv">領域に表示するビュー</param>
        /// <returns></returns>
        public IPageView showPageView(ViewArea area,PageView pv)
        {
            // The indexer throws KeyNotFoundException for a PageView that is not in the table.
            // DataGetterView is not registered, so only the two-argument showMainView can show it.
            IPageView view = m_pageViews[pv];

            m_mainWindow.showPageView(area, view);

            return view;
        }
        /// <summary>
        /// メインエリアに表示
        /// </summary>
        /// <param name="pv">エリアに表示するビュー</param>
        /// <returns></returns>
        public IPageView showMainView(PageView pv)
        {
            return showPageView(ViewArea.MainArea, pv);
        }
        /// <summary>
        /// ビューをメインエリアに表示（データ取得ビューの場合は指定サイトのデータ取得パネル）
        /// </summary>
        /// <param name="pv">表示するビュー</param>
        /// <param name="site">取得サイト</param>
        /// <returns></returns>
        public IPageView showMainView(PageView pv, SourceWebSite site)
        {
            IPageView view = null;
            // Data getter views are not taken from the table. A panel for the given site comes
            // from DataGetterPanelFactory, the same call used after an option purchase.
            if (pv == PageView.DataGetterView)
            {
                view=DataGetterPanelFactory.createDataGetterPanel(site);
                m_mainWindow.showPageView(ViewArea.MainArea, view);
            }
            else
            {
                view = m_pageViews[pv];
                m_mainWindow.showPageView(ViewArea.MainArea, m_pageViews[pv]);
            }

            return view;
        }
        /// <summary>
        /// サイドエリアの上に表示
        /// </summary>
        /// <param name="pv">ビュー</param>
        /// <returns></returns>
        public IPageView showSideTopView(PageView pv)
        {
            IPageView view = m_pageViews[pv];

            m_mainWindow.showPageView(ViewArea.SideAreaTop, m_pageViews[pv]);

            return view;
        }
        /// <summary>
        /// サイドエリアの下に表示
        /// </summary>
        /// <param name="pv">ビュー</param>
        /// <returns></returns>
        public IPageView showSideBottomView(PageView pv)
        {
            IPageView view = m_pageViews[pv];
            
            m_mainWindow.showPageView(ViewArea.SideAreaBottom, m_pageViews[pv]);

            return view;
        }
        /// <summary>
        /// サイトの購入ダイアログを表示。
        /// 購入後自動的にオプションデータを再取得し、有効なオプションサイトのDataGetterPanelを更新する
        /// </summary>
        /// <param name="initSite"></param>
        public void showPurchaseOptionSiteDialog(SourceWebSite initSite)
        {
            //購入リストを作成
            OptionSitePurchase.TransactionValue trv = new OptionSitePurchase.TransactionValue();
            trv.userName = DataAPI.instance.userName;

            // Only an option site is placed in the purchase list in advance. For any other site
            // the dialog opens with just the user name filled in.
            if(DataAPI.isOptionSite(initSite))
            {
                trv.sites.Add(initSite);
            }

            using (OptionSitePurchase.PurchaseDialog ds = new OptionSitePurchase.PurchaseDialog(trv))
            {
                // ShowDialog blocks until the dialog closes. completed is read before the using
                // block disposes the dialog.
                ds.ShowDialog();

                //購入が終わったらオプションデータを再取得
                if (ds.completed)
                {
                    // The options are fetched again before the loop, so enableOptionSites is read
                    // only after the refresh.
                    DataAPI.instance.activationGetter.getAvailableOptions();

                    foreach (SourceWebSite site in DataAPI.enableOptionSites)
                    {
                        //有効なオプションサイトのGetterPanelでツリーデータを取得し直す
                        DataGetterPanelFactory.createDataGetterPanel(site).startGettingTreeData();
                    }
                }
            }
        }
        /// <summary>
        /// 取得件数拡大の購入ダイアログを表示。
        /// 購入後自動的にオプションデータを再取得する
        /// </summary>
        public void showGettableNumPurchaseDialog()
        {
            //購入リストを作成
            GettableNumPurchase.TransactionValue trv = new GettableNumPurchase.TransactionValue();
            trv.userName = DataAPI.instance.userName;
            
            using (GettableNumPurchase.PurchaseDialog ds = new GettableNumPurchase.PurchaseDialog(trv))
            {
                ds.ShowDialog();

                //購入が終わったらオプションデータを再取得
                if (ds.completed)
                {
                    // Options are re-fetched only when the dialog reports completion. A cancelled
                    // dialog changes nothing.
                    DataAPI.instance.activationGetter.getAvailableOptions();
                }
            }
        }
        #endregion
        #region UI情報のファイル入出力絡み

        /// <summary>
        /// アプリケーションデータの復帰
        /// </summary>
        public void loadUIFile()
        {
            try
            {
                // The preset file is always loaded first as the base. The saved user file, when it
                // exists, is loaded over it.
                DataAPI.instance.loadData_UI(m_presetFilePath);
                if (System.IO.File.Exists(DataAPI.instance.appDefines.saveUIFilePath))
                {
                    DataAPI.instance.loadData_UI(DataAPI.instance.appDefines.saveUIFilePath);
                }
            }
            catch (Exception)
            {
                MessageBox.Show("各サイトの取得に必要なリストデータの読み込みに失敗しました。");
                // After any failure the preset is loaded again. If this second load throws, the
                // exception reaches the caller.
                DataAPI.instance.loadData_UI(m_presetFilePath);
            }
        }
        /// <summary>
        /// アプリケーションにデータを保存
        /// </summary>
        public void saveUIFile()
        {
            //データの保存
            if (!System.IO.Directory.Exists(DataAPI.instance.appDefines.saveUIFilePath))
            {
                // CreateDirectory makes the parent folder of the save file and does nothing when
                // that folder already exists.
                System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(DataAPI.instance.appDefines.saveUIFilePath));
            }

            try
            {
                // Panels write their current tree settings back first, so the saved file holds the
                // latest state.
                DataGetterPanelFactory.reflectTreeDataFromGetterPanles(); //存在するパネルから最新の設定をリフレクタに反映させる              
                DataAPI.instance.saveData_UI(DataAPI.instance.appDefines.saveUIFilePath);
            }
            catch (Exception e)
            {
                // Save errors are only reported, not rethrown, so the caller cannot see that the
                // save failed.
                DataAPI.instance.sendReport(
                        ReportLevel.Error, ReportType.Logic,
                        "SaveUIFile:" + e.Message + " " + e.StackTrace, false);
            }
        }
        #endregion

        /// <summary>
        /// データ取得処理が始まったら、部分ビューAgentMonitorを表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void instance_startingOneThread(object sender, DataGetter.DataGetThreadEventArgs e)
        {
            // This handler was subscribed in the constructor. It goes through the static instance,
            // so after a later init the monitor appears on the newest instance.
            instance.showSideBottomView(PageView.AgentMonitor);
        }
    }
}
