/*
 * Request for the Itp site that handles three data types: company info, the address tree and the
 * industry tree. Company info is fetched per address node by getDataFuncHelper, which recurses
 * into a node's children when the getter reports that the node has too many records. Every result
 * is gathered in m_gotComapnyInfos. After the run, each record's industry is overwritten with the
 * category path computed in the TreeNode constructor, and the list is stored in gotData. The
 * address and industry trees are taken directly from their getters.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using CommonTypes;
using Data;
using Utility;
using Views;

namespace DataGetter
{
    /// <summary>
    /// いつもPCネット(http://itp-net.com/pc/ps/)
    /// </summary>
    public class DataRequestItp : DataRequest
    {
        /// <summary>
        /// 対象サイト
        /// </summary>
        public override SourceWebSite targetSite
        {
            get { return SourceWebSite.Itp; }
        }

        /// <summary>
        /// 利用しているDataGetter
        /// </summary>
        protected override DataGetter usingGetter
        {
            get
            {
                // Must match getDataFunc's switch. Other types throw here but are silently ignored
                // by getDataFunc.
                switch (this.dataType)
                {
                    case DataType.CompanyInfo:
                        return DataGetterForItp.instance;
                    case DataType.Address:
                        return DataGetterForItpAddress.instance;
                    case DataType.Industry:
                        return DataGetterForItpIndustry.instance;
                    default:
                        throw new InvalidOperationException();
                }
            }
        }
        /// <summary>
        /// 生成
        /// </summary>
        /// <param name="monitor">監視画面</param>
        /// <param name="client">依頼元</param>
        /// <param name="type">取得内容</param>
        public DataRequestItp(IAgentMonitor monitor, IDataGetterPanel client, DataType type) :
            base(monitor, client, type)
        {
        }

        /// <summary>
        /// 絞込データ取得依頼を作る
        /// </summary>
        /// <param name="client">依頼をした人</param>
        /// <param name="type">取得するデータの種類</param>
        /// <param name="str">目的</param>
        public DataRequestItp(IDataGetterPanel client, DataType type, string str) :
            base(client, type, str)
        {
        }

        /// <summary>
        /// いつもPCネット用の依頼を作る
        /// </summary>
        /// <param name="client">依頼をした人</param>
        /// <param name="type">取得するデータの種類</param>
        /// <param name="s1">(未使用)</param>
        /// <param name="s2">(未使用)</param>
        public DataRequestItp(IDataGetterPanel client, DataType type, string s1, string s2) :
            base(client, type, s1, s2)
        {
        }
        /// <summary>
        /// 絞込データ取得依頼を作る
        /// </summary>
        /// <param name="client">依頼をした人</param>
        /// <param name="type">取得するデータの種類</param>
        /// <param name="wordNode">絞込検索条件の大カテゴリ</param>
        /// <param name="addrNode">住所検索条件のトップノード</param>
        public DataRequestItp(IDataGetterPanel client, DataType type, TreeNode wordNode, TreeNode addrNode) :
            base(client, type, wordNode.Text, "", wordNode, addrNode)
        {
            // Keeps the address node's full path with every backslash removed, so nested levels
            // are joined with no separator.
            this.str2 = Utility.TreeNodeUtl.getTreeNodeFullPath(addrNode).Replace(@"\", "");
            //いつもPCネットのComanyInfo取得はカテゴリ型から行う
            try
            {
                // FullPath needs the node to belong to a TreeView, so it is read only for an
                // attached node; otherwise m_industry stays null.
                if (wordNode != null && wordNode.TreeView != null)
                {
                    // Example: the category path "IT\ソフト(12件)" becomes "IT, ソフト(12件)", and the
                    // next line strips "(12件)" to leave "IT, ソフト".
                    this.m_industry = wordNode.FullPath.Replace(@"\", ", ");
                    this.m_industry = System.Text.RegularExpressions.Regex.Replace(m_industry, @"\(.+?件\)", "");
                }
            }
            catch (Exception e)
            {
                // Any exception here is reported as a logic error and does not stop construction.
                DataAPI.instance.sendReport(ReportLevel.Error, ReportType.Logic,
                    "DataRequestItpのコンストラクタ:" + e.Message, false);
            }
        }

        protected override void getDataFunc()
        {
            switch (this.dataType)
            {
                case DataType.CompanyInfo:
                    //取得
                    this.usingGetter.cancel = false;
                    // A new list is made for each run, so records from a previous run are not
                    // carried over.
                    this.m_gotComapnyInfos = new List<CompanyInfo>();
                    //実行
                    try
                    {
                        //アドレス
                        string addr_s = this.str1;
                        // The first argument starts as str1 and is replaced by node1's Tag when
                        // that is set. The as operator gives null if the Tag is not a string.
                        TreeNode addrNode = this.node1;
                        if (addrNode != null && addrNode.Tag != null)
                        {
                            addr_s = addrNode.Tag as string;
                        }
                        // node2 is the root of the recursive walk over address nodes.
                        this.getDataFuncHelper(addr_s, this.node2);
                    }
                    finally
                    {
                        //結果通知
                        foreach (CompanyInfo d in this.m_gotComapnyInfos)
                            d.industry = this.m_industry;

                        // Every record's industry has just been overwritten with m_industry,
                        // replacing any value the getter set. The list is stored even when the
                        // walk threw.
                        this.gotData = this.m_gotComapnyInfos;
                    }
                    break;
                case DataType.Address:
                    {
                        this.gotData = DataGetterForItpAddress.instance.getAddress();
                    }
                    break;
                case DataType.Industry:
                    {
                        this.gotData = DataGetterForItpIndustry.instance.getIndustry();
                    }
                    break;
                // Other data types leave gotData unchanged.
                default:
                    break;
            }
        }
        /// <summary>
        /// Fetches the records for one address node and, when the getter reports DataTooMany,
        /// repeats the fetch for each child node, depth first. For example, a prefecture node with
        /// too many hits is fetched again one sub-area at a time.
        /// </summary>
        private void getDataFuncHelper(string ind, TreeNode addrNode)
        {
            // Checked at the start of each recursion step, so a cancel stops the walk before the
            // next node's request.
            if (this.isCanceled)
            {
                return;
            }

            IList<CompanyInfo> infos = null;
            // The node's full path, without backslashes, is the address string sent to the getter.
            string addr_s = Utility.TreeNodeUtl.getTreeNodeFullPath(addrNode).Replace(@"\", "");
            // The last argument is true only for leaf nodes, where no further split is possible.
            DataRequestResult reqRet = DataGetterForItp.instance.getData(ind, addr_s, out infos, (addrNode.Nodes.Count == 0));
            // Records returned for a node that is then split are kept as well, ahead of the
            // records its children add.
            this.m_gotComapnyInfos.AddRange(infos);

            if (reqRet == DataRequestResult.DataTooMany)
            {
                foreach (TreeNode x in addrNode.Nodes)
                {
                    // Each split is logged to the monitor before its child node is fetched.
                    this.agentMontior.outputLog(Utility.EnumUtl.getDisplayName(this.targetSite) +
                        ":" + addrNode.Text + "のデータ数が多いので分割して取得を行っています。\r\n" + x.Text + "を取得開始");

                    this.getDataFuncHelper(ind, x);
                }
            }

        }
        /// <summary>
        /// 業種
        /// </summary>
        private string m_industry;

        /// <summary>
        /// Records collected during the current run; the list is replaced at the start of each
        /// company-info run.
        /// </summary>
        private List<CompanyInfo> m_gotComapnyInfos;
    }
}
