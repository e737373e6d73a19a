/*
 * Yahoo Auction panel with genres in tree1 and addresses in tree2. Each fetch button queues a
 * DataRequestYahooAuction that gets that tree's busy panel and button to manage while it runs. The
 * data button queues one company-info request for every pair of a checked address node and a
 * checked genre node. Returned trees are sent to tree1 or tree2 by data type.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Views
{
    using Utility;
    using CommonTypes;
    using Data;
    


    public partial class DataGetterPanelForYahooAuction : DataGetterPanelBaseGenreAddress, IDataGetterPanel
    {

        public override SourceWebSite targetSite { get { return SourceWebSite.YahooAuction; } }

        /// <summary>
        /// Every checked node from getCheckedNode, while the genre side uses getCheckedBottomNode.
        /// </summary>
        public List<TreeNode> selectedAddressNodes { get { return tree2.Nodes.getCheckedNode(); } }

        public List<TreeNode> selectedWordNodes
        {
            get
            {
                List<TreeNode> result = tree1.Nodes.getCheckedBottomNode();
                return result;
            }
        }

        public TreeNode wordNode
        {
            get { return tree1.TopNode; }
            set { tree1.TopNode = value; }
        }

        public DataGetterPanelForYahooAuction()
        {
            InitializeComponent();
            // Checking a genre node checks its sub-nodes too; address nodes are checked one by
            // one.
            tree1.checkSubNodeAfterCheck = true;
            tree2.checkSubNodeAfterCheck = false;
        }

        /// <summary>
        /// Types other than Genre and Address queue nothing.
        /// </summary>
        protected override void getTreeData(DataType type)
        {
            if (type == DataType.Genre)
            {
                var req1 = new global::DataGetter.DataRequestYahooAuction(blockPanelGettingTree1, this, DataType.Genre);
                req1.unableControlOnProcess = btnGetTree1;
                req1.visibleControlOnProcess = blockPanelGettingTree1;
                global::DataGetter.DataGetAgent.instance.enqueueDataRequest(req1);
            }
            else if(type == DataType.Address)
            {
                var req2 = new global::DataGetter.DataRequestYahooAuction(blockPanelGettingTree2, this, DataType.Address);
                req2.unableControlOnProcess = btnGetTree2;
                req2.visibleControlOnProcess = blockPanelGettingTree2;
                global::DataGetter.DataGetAgent.instance.enqueueDataRequest(req2);
            }
        }

        protected override bool onDataGetButtonClicked()
        {
            // Both trees need a selection; otherwise the user is asked to pick both and nothing is
            // queued.
            if (selectedAddressNodes.Count == 0 || selectedWordNodes.Count == 0)
            {
                MessageBox.Show("カテゴリと住所、両方選択してください", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            var dataGetter = global::DataGetter.DataGetterForYahooAuction.instance;

            foreach (var addressNode in selectedAddressNodes)
            {
                // Queues the cross product, so 2 addresses and 3 genres give 6 requests. Each
                // node's Tag is cast to string and passed with its Text.
                foreach (var wordNode in selectedWordNodes)
                {
                    bool result = global::DataGetter.DataGetAgent.instance.enqueueDataRequest(new global::DataGetter.DataRequestYahooAuction(
                        this, DataType.CompanyInfo, (string)wordNode.Tag, wordNode.Text, (string)addressNode.Tag,
                        addressNode.Text));
                    // Stops at the first request the agent refuses and returns false; requests
                    // queued before it stay queued.
                    if(!result){
                        return false;
                    }
                }
            }
            return true;
        }

        private void btnGetGenre_Click(object sender, EventArgs e)
        {
            getTreeData(DataType.Genre);
        }

        private void btnGetAddr_Click(object sender, EventArgs e)
        {
            getTreeData(DataType.Address);
        }
       
        public override void setTreeNodeData(TreeNodeCollection data, SourceWebSite site, DataType type)
        {
            switch (type)
            {
                case DataType.Address:
                    setTree2Node(data);
                    break;
                case DataType.Genre:
                    setTree1Node(data);
                    break;
                default:
                    // Unlike the single-tree base, which ignores unknown types, an unexpected type
                    // throws here.
                    throw new NotImplementedException();
            }
        }

        public override TreeNodeCollection getTreeNodeData(CommonTypes.DataType type)
        {
            switch (type)
            {
                case DataType.Address:
                    return tree2.Nodes;
                case DataType.Genre:
                    return tree1.Nodes;
                default:
                    // Any other type has no tree here, so callers get null.
                    return null;
            }
        }
    }
}
