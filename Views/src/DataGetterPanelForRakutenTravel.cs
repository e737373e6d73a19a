/*
 * A Rakuten Travel data-getter panel built on the address-tree base. It fills the address tree
 * through a queued request, then turns the checked address nodes into company-info requests on the
 * shared DataGetAgent. Only the Address data type is supported, both for filling and for reading
 * the tree.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;
using CommonTypes;
using Utility;
using DataGetter;
using Data;
using BasicWidget;

namespace Views
{
    public partial class DataGetterPanelForRakutenTravel : DataGetterPanelBaseAddress
    {

        public DataGetterPanelForRakutenTravel()
        {
            InitializeComponent();
        }
        public override SourceWebSite targetSite { get { return SourceWebSite.RakutenTravel; } }

        /// <summary>
        /// Yields checked nodes, except that a node at level 2 or deeper is dropped when its
        /// level-1 ancestor is also checked. For example, a checked level-1 node A with checked
        /// children A1 and A2 yields only A. The iterator is lazy, so it reads the tree again on
        /// each enumeration.
        /// </summary>
        public IEnumerable<TreeNode> selectedAddressNodes
        {
            get
            {
                foreach(var node in TreeNodeUtl.getCheckedNode(tree1.Nodes))
                {
                    if (node.Level >= 2)
                    {
                        var lv1 = TreeNodeUtl.getParentNode(node, 1);
                        if (lv1.Checked == false)
                        {
                            yield return node;
                        }
                    }
                    else
                    {
                        yield return node;
                    }
                }
            }
        }
        /// <summary>
        /// Other data types are ignored. The request disables btnGetTree1 and shows
        /// blockPanelGettingTree1 while it runs.
        /// </summary>
        protected override void getTreeData(DataType type)
        {
            if (type == DataType.Address)
            {
                DataRequest req = new DataRequestRakutenTravel(blockPanelGettingTree1, this, DataType.Address);
                req.unableControlOnProcess = btnGetTree1;
                req.visibleControlOnProcess = blockPanelGettingTree1;
                DataGetAgent.instance.enqueueDataRequest(req);
            }
        }

        /// <summary>
        /// One request per tagged node, with the Tag as its key and the Text as its label. It stops
        /// with false at the first enqueue the agent refuses.
        /// </summary>
        protected override bool onDataGetButtonClicked()
        {
            foreach (var node in selectedAddressNodes)
            {
                if (node.Tag != null)
                {
                    var success = DataGetAgent.instance.enqueueDataRequest(new DataRequestRakutenTravel(this, DataType.CompanyInfo, (String)node.Tag, node.Text));
                    if (success == false)
                    {
                        return false;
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
        /// Returns the live Nodes collection, so callers change the tree itself. Other types get
        /// null.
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
