/*
 * Sets up a job-data panel for the DomoNet site with one tree that is filled as Industry data, and
 * turns the checked nodes of that tree into CompanyInfo requests on the shared DataGetAgent. The
 * constructor fixes the tree's data type, getTreeData queues the request that fetches its nodes,
 * and the data-get button handler walks the checked nodes, queueing one request per node.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using CommonTypes;
using DataGetter;
using Utility;

namespace Views
{
    public partial class DataGetterPanelForDomoNet : DataGetterPanelBaseAddress
    {
        public override SourceWebSite targetSite
        {
            get { return SourceWebSite.DomoNet; }
        }

        /// <summary>
        /// 選択された地域のノードのリストを返します
        /// </summary>
        public List<TreeNode> selectedAddressNodes
        {
            // Recomputed from tree1's current check states on every read, so each call reflects
            // the latest clicks.
            get { return TreeNodeUtl.getCheckedBottomNode(tree1.Nodes); }
        }
        
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DataGetterPanelForDomoNet()
        {
            InitializeComponent();

            tree1.checkSubNodeAfterCheck = true;
            // getTreeData below only acts on Industry, so this is the only type the tree can be
            // filled with.
            tree1DataType = DataType.Industry;
        }

        /// <summary>
        /// TreeNodeの情報を取得する
        /// </summary>
        /// <param name="type">取得する情報の種類</param>
        protected override void getTreeData(DataType type)
        {
            if (type != DataType.Industry)
                return;

            var request = new DataRequestDomoNet(blockPanelGettingTree1, this, DataType.Industry);
            request.unableControlOnProcess = btnGetTree1;
            request.visibleControlOnProcess = blockPanelGettingTree1;
            DataGetAgent.instance.enqueueDataRequest(request);
        }

        /// <summary>
        /// 検索ボタンが押された
        /// </summary>
        protected override bool onDataGetButtonClicked()
        {
            // チェックボックスをつけた地域を元に、求人情報データを取得
            foreach (var addressNode in selectedAddressNodes)
            {
                // Nodes without a Tag have no code to send and are skipped instead of cast.
                if (addressNode.Tag == null) continue;
                bool addResult = DataGetAgent.instance.enqueueDataRequest(new DataRequestDomoNet(this,
                                                                           DataType.CompanyInfo,
                                                                           (string)addressNode.Tag,
                                                                           addressNode.Text));
                // Stops at the first request the agent refuses; requests already queued for
                // earlier nodes stay queued.
                if (!addResult)
                        return false;
            }

            return true;
        }




    }
}
