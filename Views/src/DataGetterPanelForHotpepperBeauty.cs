/*
 * Site panel for HotpepperBeauty with the same two-step flow as the other address panels.
 * getTreeData queues an Address request and passes it the tree-loading panel and fetch button as
 * unableControlOnProcess and visibleControlOnProcess. onDataGetButtonClicked turns checked tree1
 * nodes into CompanyInfo requests.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using CommonTypes;
using DataGetter;
using Utility;

namespace Views
{
    public partial class DataGetterPanelForHotpepperBeauty : DataGetterPanelBaseAddress
    {
        public override SourceWebSite targetSite
        {
            get { return SourceWebSite.HotpepperBeauty; }
        }

        public List<TreeNode> selectedAddressNodes
        {
            get { return TreeNodeUtl.getCheckedBottomNode(tree1.Nodes); }
        }


        public DataGetterPanelForHotpepperBeauty()
        {
            InitializeComponent();
            tree1.checkSubNodeAfterCheck = true;
        }



        protected override void getTreeData(DataType type)
        {
            // Types other than Address are ignored and queue nothing.
            switch (type)
            {
                case DataType.Address:
                    {
                        var data = new DataRequestHotpepperBeauty(this.blockPanelGettingTree1, this, DataType.Address)
                                       {
                                           unableControlOnProcess = this.btnGetTree1,
                                           visibleControlOnProcess = this.blockPanelGettingTree1
                                       };
                        DataGetAgent.instance.enqueueDataRequest(data);
                    }
                    break;
            }
        }

        protected override bool onDataGetButtonClicked()
        {
            foreach (TreeNode node in this.selectedAddressNodes)
            {
                // Each tagged checked node yields one request keyed by its tag and text; the first
                // refused enqueue returns false and stops the loop, leaving the remaining nodes
                // unqueued.
                if (node.Tag != null)
                {
                    if (!DataGetAgent.instance.enqueueDataRequest(
                        new DataRequestHotpepperBeauty(this, DataType.CompanyInfo, (string)node.Tag, node.Text)))
                        return false;
                }
            }
            return true;
        }
    }
}
