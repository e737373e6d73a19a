/*
 * Carries one scraping request from the UI to a scraper and brings the result back. A subclass
 * fixes the target site, picks the scraper for the data type through usingGetter and fills gotData
 * in getDataFunc. getData wraps that call with the fetch-limit check, progress forwarding, the
 * allowance handed to company scrapers and error reporting. postGetData must run afterwards to
 * hand company lists to the main data store, or a tree's child nodes to the client panel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Utility;
using CommonTypes;
using Data;
using System.Windows.Forms;
using Views;

namespace DataGetter {
    /// <summary>
    /// PresenterからDataGetAgentを呼び出す用のクラス
    /// </summary>
    public abstract class DataRequest : IDataRequest {

        /// <summary>
        /// DataGetAgent からデフォルトで見る
        /// </summary>
        public static IAgentMonitor defaultAgentMonitor { get; set; }

        /// <summary>
        /// エージェントモニターへの参照
        /// </summary>
        private IAgentMonitor m_agentMontior;
        /// <summary>
        /// 取得したデータの統計を参照
        /// </summary>
        public DataGetResult result { get; protected set; }
        /// <summary>
        /// DataGetterPanel への参照
        /// </summary>
        public IDataGetterPanel clientPanel { get; private set; }
        /// <summary>
        /// リクエストタイプ
        /// </summary>
        public DataType dataType { get; set; }
        /// <summary>
        /// 文字列パラメータ１
        /// </summary>
        public string str1 { get; set; }
        /// <summary>
        /// 文字列パラメータ２
        /// </summary>
        public string str2 { get; set; }
        /// <summary>
        /// ツリーノードパラメータ１
        /// </summary>
        public TreeNode node1 { get; private set; }
        /// <summary>
        /// ツリーノードパラメータ２
        /// </summary>
        public TreeNode node2 { get; private set; }
        /// <summary>
        /// 取得したデータ
        /// </summary>
        public object gotData { get; set; }
        /// <summary>
        /// オプション：FAXのみ
        /// </summary>
        public bool optionFax { get; set; }
        /// <summary>
        /// オプション：メールのみ
        /// </summary>
        public bool optionMail { get; set; }
        /// <summary>
        /// 取得中に可視かされるコントロールへの参照
        /// </summary>
        public Control visibleControlOnProcess { get; set; }
        /// <summary>
        /// 取得中に操作不可になるコントロールへの参照
        /// </summary>
        public Control unableControlOnProcess { get; set; }

        /// <summary>
        /// リクエスト式
        /// </summary>
        public string reqExpression {
            get {
                if (dataType == DataType.CompanyInfo) {
                    string ret = "";
                    if (null != node1) {
                        ret += (node1.FullPath + ", ");
                    }
                    if (!string.IsNullOrEmpty(str1) && !System.Text.RegularExpressions.Regex.IsMatch(str1, "http://")) {
                        ret += str1;
                    }
                    if (!string.IsNullOrEmpty(str2) && !System.Text.RegularExpressions.Regex.IsMatch(str2, "http://")) {
                        if (!string.IsNullOrEmpty(ret)) ret += ", ";
                        ret += str2;
                    }
                    if (optionFax == true) {
                        ret += ", FAXのみ";
                    }
                    if (optionMail == true) {
                        ret += ", メールのみ";
                    }
                    return ret;
                } else {
                    switch (dataType) {
                        case DataType.Address:
                            return "地域リスト";
                        case DataType.Industry:
                            return "業種リスト";
                        case DataType.Job:
                            return "職種リスト";
                        case DataType.Genre:
                            return "ジャンルリスト";
                        default: return "";
                    }
                }
            }
        }
        /// <summary>
        /// ログにも使うより詳細なリクエスト式
        /// </summary>
        public string fullReqExpression {
            get { return targetSite.getDisplayName() + ": " + reqExpression; }
        }

        /// <summary>
        /// 対象サイト
        /// </summary>
        public abstract SourceWebSite targetSite { get; }
        /// <summary>
        /// 取得を中止するか
        /// </summary>
        public bool isCanceled {
            get {
                // With no getter nothing counts as canceled; otherwise the scraper's own flag is
                // reported.
                if (null == usingGetter) return false;
                return usingGetter.cancel;
            }
        }
        /// <summary>
        /// 今使っているDataGetter
        /// </summary>
        protected abstract DataGetter usingGetter { get; }
        /// <summary>
        /// 実際にデータを取得する処理
        /// </summary>
        protected abstract void getDataFunc();
        /// <summary>
        /// 取得可能な残りの件数
        /// </summary>
        protected int dataLimitNum {
            get {
                // A negative remainder is clamped to 0, so limitNum is never set negative.
                int d = DataAPI.instance.remainGettableNum(targetSite);
                if (d < 0) d = 0;
                return d;
            }
        }
        /// <summary>
        /// エージェントモニター
        /// </summary>
        public IAgentMonitor agentMontior {
            get {
                // Requests built without a monitor fall back to the static default, and that
                // includes every constructor without a monitor parameter, since they pass null.
                if (null != m_agentMontior) return m_agentMontior;
                return defaultAgentMonitor;
            }
            private set {
                m_agentMontior = value;
            }
        }
        /// <summary>
        /// 全パラメーター指定
        /// </summary>
        /// <param name="monitor"></param>
        /// <param name="client"></param>
        /// <param name="type"></param>
        public DataRequest(IAgentMonitor monitor, IDataGetterPanel client, DataType type) {
            agentMontior = monitor;
            clientPanel = client;
            dataType = type;
            optionFax = false;
            optionMail = false;
        }
        /// <summary>
        /// The constructors chain from most to fewest parameters down to the first one, and only
        /// the last one sets the tree node parameters.
        /// </summary>
        public DataRequest(IDataGetterPanel client, DataType type, string str)
            : this(null, client, type) {
            str1 = str;
        }
        public DataRequest(IDataGetterPanel client, DataType type, string s1, string s2)
            : this(client, type, s1) {
            str2 = s2;
        }
        public DataRequest(IDataGetterPanel client, DataType type, string s1, string s2, TreeNode t1, TreeNode t2)
            : this(client, type, s1, s2) {
            node1 = t1; node2 = t2;
        }
        /// <summary>
        /// 取得中は表示/消去され、使えないコントロールを使えないようにする
        /// </summary>
        /// <param name="isGetting"></param>
        public void updateCotrolState(bool isGetting) {
            // Both controls are required. Calls from a worker thread are re-sent to the UI thread
            // with Invoke, which waits for the update.
            if (null == visibleControlOnProcess || null == unableControlOnProcess) { return; } // どちらか片方がnullならなにもしない
            if (unableControlOnProcess.InvokeRequired) {
                unableControlOnProcess.Invoke(new DelegateBool(updateCotrolState), new object[] { isGetting });
                return;
            }
            // While getting, the progress control is shown and the other control is disabled;
            // afterwards this is reversed.
            visibleControlOnProcess.Visible = isGetting;
            unableControlOnProcess.Enabled = !isGetting;
        }
        /// <summary>
        /// DataGetterを使ってデータを取得する
        /// </summary>
        public void getData() {

            if (dataType == DataType.CompanyInfo) {
                // At the site's fetch limit, a company request is logged, its scraper is told to
                // cancel and nothing is fetched, so gotData is not filled.
                if (DataAPI.instance.isLimitGetNum(targetSite)) { // 取得上限だから取得しない
                    DataGetAgent.instance.outputAgentMonitorLog(targetSite.getDisplayName() + "のデータ取得：　" + reqExpression + "　は行われませんでした（取得上限に達しました）");
                    cancel();
                    return;
                }
            }

            agentMontior.outputLog(fullReqExpression + "のデータ取得を開始");

            // usingGetter returns shared instances, so the handler is removed after the run;
            // otherwise later runs of the same getter would also report to this request's monitor.
            usingGetter.progressed += new DelegateProgressInfo(sendProgressMessage);

            try {
                // Company scrapers receive the site's remaining allowance before they run.
                if (usingGetter is DataGetterBaseForCompanyInfo) {
                    ((DataGetterBaseForCompanyInfo)usingGetter).limitNum = dataLimitNum;
                }
                getDataFunc();
            } catch (Exception e) {
                string err = targetSite.getDisplayName() + "からのデータ取得でエラー発生：" + e.Message;
                DataGetAgent.instance.outputAgentMonitorLog(err);
                DataAPI.instance.reportSender.sendReport(DataAPI.instance.userName, DataAPI.instance.userPass, ReportLevel.Error, err + ":" + e.StackTrace, false);
            }

            // A new delegate with the same target and method is equal to the one added, so this
            // removes it.
            usingGetter.progressed -= new DelegateProgressInfo(sendProgressMessage);
        }
        /// <summary>
        /// DataGetterに中止を命令
        /// </summary>
        public void cancel() {
            usingGetter.cancel = true;
        }
        /// <summary>
        /// DataGetterから取得したデータをフォームに渡す
        /// </summary>
        public void postGetData() {
            switch (dataType) {
                case DataType.CompanyInfo:
                    // info is passed by ref, so the merge may replace the list. Every remaining
                    // entry is then flagged and, under a trial activation, sorted by score.
                    List<CompanyInfo> info = (List<CompanyInfo>)gotData;
                    CompanyInfoUtl.innerMergeInfoList(ref info);
                    foreach (CompanyInfo i in info) { i.flag = true; }
                    if (DataAPI.instance.activationValues.isTrial) {
                        CompanyInfoUtl.sortByScore(info);
                    }
                    int newDataNum;
                    // An empty result that was not canceled is reported as an error, since it may
                    // mean the site's format changed.
                    if (!isCanceled && 0 == info.Count) {
                        DataAPI.instance.reportSender.sendReport(DataAPI.instance.userName, DataAPI.instance.userPass, ReportLevel.Error, "取得0件。サイトのフォーマット変更の可能性あり。 - " + fullReqExpression);
                    }
                    // addData reports how many entries were new, and the log, the DataGetResult
                    // and the results collection all use the merged count.
                    DataAPI.instance.mainData.addData(info, out newDataNum, true, this);
                    string mes = targetSite.getDisplayName() + "から" + info.Count + "件のデータを取得 (" + reqExpression + ") 新規データ" + newDataNum + "件";
                    DataGetAgent.instance.outputAgentMonitorLog(mes);
                    result = new DataGetResult(targetSite, reqExpression, info.Count, newDataNum);
                    DataAPI.instance.dataGetResultCollection.add(result);
                    break;
                case DataType.Address:
                case DataType.Industry:
                case DataType.Job:
                case DataType.Genre:
                    // For list types gotData holds a root node, and its children, not the root
                    // itself, go to the panel.
                    TreeNode root = (TreeNode)gotData;
                    clientPanel.setTreeNodeData(root.Nodes, targetSite, dataType);
                    agentMontior.outputLog(targetSite.getDisplayName() + "のリストを取得完了");
                    break;
            }
        }
        /// <summary>
        /// DataGetter内で発生した進捗通知イベントを受け取る
        /// </summary>
        /// <param name="info"></param>
        protected void sendProgressMessage(ProgressInfo info) {
            // Each progress event is passed on together with this request's target site.
            agentMontior.setProgress(targetSite, info);
        }
    }
    public class DataRequestCalamel : DataRequest {
        /// <summary>
        /// このリクエストが集めるサイト
        /// </summary>
        public override SourceWebSite targetSite {
            get { return SourceWebSite.Calamel; }
        }
        /// <summary>
        /// Each data type maps to its own shared scraper. Other types throw, which also makes
        /// isCanceled, cancel and getData throw for them.
        /// </summary>
        protected override DataGetter usingGetter {
            get {
                switch (dataType) {
                    case DataType.CompanyInfo:
                        return DataGetterForCalamel.instance;
                    case DataType.Address:
                        return DataGetterForCalamelAddress.instance;
                    default:
                        throw new InvalidOperationException();
                }
            }
        }
        public DataRequestCalamel(IAgentMonitor monitor, IDataGetterPanel client, DataType type)
            : base(monitor, client, type) {
        }
        public DataRequestCalamel(IDataGetterPanel client, DataType type, string url, string AddressName)
            : base(client, type, url, AddressName) {
        }
        protected override void getDataFunc() {
            switch (dataType) {
                case DataType.CompanyInfo:
                    IList<CompanyInfo> info = null;
                    try {
                        // str1 is the URL and str2 the area name, as the second constructor passes
                        // them. The finally keeps whatever list the call had assigned through out
                        // before an exception, or null if none was assigned.
                        DataGetterForCalamel.instance.getData(str1, str2, out info);
                    } finally {
                        gotData = info;
                    }
                    break;
                case DataType.Address:
                    TreeNode AddressRootNode;
                    DataGetterForCalamelAddress.instance.getAddress(out AddressRootNode);
                    gotData = AddressRootNode;
                    break;
                default:
                    // Types other than company info and address are rejected here as well as in
                    // usingGetter.
                    throw new ArgumentException();
            }
        }
    }
    /// <summary>
    /// アンにリクエストを送るクラス
    /// </summary>
    public class DataRequestAnSelect : DataRequest {
        /// <summary>
        /// 対象サイト
        /// </summary>
        public override SourceWebSite targetSite {
            get { return SourceWebSite.AnSelect; }
        }

        protected override DataGetter usingGetter {
            get {
                switch (dataType) {
                    case DataType.CompanyInfo:
                        return DataGetterForAnSelect.instance;
                    case DataType.Address:
                        return DataGetterForAnSelectAddress.instance;
                    default:
                        throw new InvalidOperationException();
                }
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="monitor"></param>
        /// <param name="client"></param>
        /// <param name="type"></param>
        public DataRequestAnSelect(IAgentMonitor monitor, IDataGetterPanel client, DataType type)
            : base(monitor, client, type) {
        }
        public DataRequestAnSelect(IDataGetterPanel client, DataType type, string url, string AddressName)
            : base(client, type, url, AddressName) {
        }
        /// <summary>
        /// Follows the same flow as the other site: str1 is the URL, str2 the area name, and the
        /// finally stores any list assigned before an exception.
        /// </summary>
        protected override void getDataFunc() {
            switch (dataType) {
                case DataType.CompanyInfo:
                    IList<CompanyInfo> info = null;
                    try {
                        DataGetterForAnSelect.instance.getData(str1, str2, out info);
                    } finally {
                        gotData = info;
                    }
                    break;
                case DataType.Address:
                    TreeNode AddressRootNode;
                    DataGetterForAnSelectAddress.instance.getAddress(out AddressRootNode);
                    gotData = AddressRootNode;
                    break;
                default:
                    throw new ArgumentException();
            }
        }
    }
}
