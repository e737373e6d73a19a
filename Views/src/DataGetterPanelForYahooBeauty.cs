/*
 * A Yahoo Beauty data-getter panel built on the address-tree base. It fills the address tree
 * through a queued request and turns the checked nodes into company-info requests on the shared
 * DataGetAgent. Unlike the Rakutan Travel panel, its node list is unfiltered, and it skips
 * children of checked, tagged parents while queueing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CommonTypes;
using Utility;
using DataGetter;
using Data;
using BasicWidget;


namespace Views
{
    public partial class DataGetterPanelForYahooBeauty : DataGetterPanelBaseAddress
    {
        public override SourceWebSite targetSite { get { return SourceWebSite.YahooBeauty; } }

        /// <summary>
        /// Returns every checked node, at any level, with no filtering.
        /// </summary>
        public List<TreeNode> selectedAddressNodes
        {
            get
            {
                return TreeNodeUtl.getCheckedNode(tree1.Nodes);
            }
        }

        public DataGetterPanelForYahooBeauty()
        {
            InitializeComponent();
            tree1.checkSubNodeAfterCheck = true;
        }


        /// <summary>
        /// Only Address is fetched. btnGetTree1 is disabled and blockPanelGettingTree1 is shown
        /// while the request runs.
        /// </summary>
        protected override void getTreeData(DataType type)
        {
            if(type == DataType.Address)
            {
                DataRequest req = new DataRequestYahooBeauty(blockPanelGettingTree1,this,DataType.Address);
                req.unableControlOnProcess = btnGetTree1;
                req.visibleControlOnProcess = blockPanelGettingTree1;
                DataGetAgent.instance.enqueueDataRequest(req);
            }
        }

        /// <summary>
        /// A tagged node is queued only if its parent is unchecked or has no Tag. For example,
        /// checked, tagged parent P with checked, tagged child C queues only P; if P has no Tag, C
        /// is queued. The loop stops with false at the first refused enqueue.
        /// </summary>
        protected override bool onDataGetButtonClicked()
        {   
            foreach (TreeNode node in selectedAddressNodes)
            {
                if (node.Tag != null)
                {
                    if (node.Parent.Checked == false || node.Parent.Tag == null)
                    {
                        var success = DataGetAgent.instance.enqueueDataRequest(new DataRequestYahooBeauty(this, DataType.CompanyInfo, (String)node.Tag, node.Text));
                        if (success == false)
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Any type other than Address throws NotImplementedException.
        /// </summary>
        public override void setTreeNodeData(TreeNodeCollection data, SourceWebSite site, DataType type)
        {
            switch (type)
            {
                case DataType.Address:
                    {
                        setTree1Node(data);
                        break;
                    }
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Returns the live tree nodes for Address and null for every other type.
        /// </summary>
        public override TreeNodeCollection getTreeNodeData(DataType type)
        {
            switch (type)
            {
                case DataType.Address:
                    {
                        return tree1.Nodes;
                    }
            }
            return null;
        }
    }
}
