/*
 * Site panel for FooMoo that fetches an address tree and turns checked nodes into company-info
 * requests. getTreeData queues one Address request that drives the tree-loading panel.
 * onDataGetButtonClicked queues one CompanyInfo request per qualifying checked node on tree1. Both
 * go through the shared DataGetAgent.instance queue.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using CommonTypes;
using DataGetter;
using Utility;

namespace Views
{
    public partial class DataGetterPanelForFooMoo : DataGetterPanelBaseAddress, IDataGetterPanel, IPageView
    {
        public override SourceWebSite targetSite
        {
            get { return SourceWebSite.FooMoo; }
        }

        public List<TreeNode> selectedAddressNodes
        {
            get { return TreeNodeUtl.getCheckedBottomNode(tree1.Nodes); }
        }


        public DataGetterPanelForFooMoo()
        {
            InitializeComponent();
            this.tree1.checkSubNodeAfterCheck = true;
        }


        #region DataGetterPanelBase メソッド

        protected override void getTreeData(DataType type)
        {
            // Only DataType.Address is handled; any other type falls through and queues nothing.
            switch (type)
            {
                case DataType.Address:
                    {
                        var data = new DataRequestFooMoo(this.blockPanelGettingTree1, this, DataType.Address)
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
                // Only depth-2 nodes (roots are level 0) that carry a tag qualify; being at level
                // 2 guarantees a parent, whose tag is read as the category ID.
                if (node.Level == 2 && node.Tag != null)
                {
                    string categoryID = (string)node.Parent.Tag;
                    // The first refused request ends the loop with false; requests queued before
                    // it are not withdrawn here.
                    if (
                        !DataGetAgent.instance.enqueueDataRequest(new DataRequestFooMoo(this, DataType.CompanyInfo, categoryID, (string)node.Tag, node.Text)))
                            return false;
                }
            }
            return true;
        }

        #endregion
    }
}
