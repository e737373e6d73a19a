/*
 * Site panel for FromANavi. The address button queues an Address request that fills tree1. The
 * data button queues one CompanyInfo request per checked tree1 node that carries a tag, passing
 * the tag, the text and the node itself.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CommonTypes;
using DataGetter;
using Utility;

namespace Views
{
	public partial class DataGetterPanelForFromANavi : DataGetterPanelBaseAddress
	{
		public override SourceWebSite targetSite
		{
			get { return SourceWebSite.FromANavi; }
		}

		public List<TreeNode> selectedAddressNodes
		{
			get { return TreeNodeUtl.getCheckedBottomNode(tree1.Nodes); }
		}


		public DataGetterPanelForFromANavi()
		{
			InitializeComponent();
			tree1.checkSubNodeAfterCheck = true;
		}


		protected override void getTreeData(CommonTypes.DataType type)
		{
			switch (type)
			{
				case DataType.Address:
					{
						var data = new DataRequestFromANavi(this.blockPanelGettingTree1, this, DataType.Address)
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
				// Any tree level qualifies, unlike the depth-2 filter in the FooMoo panel;
				// untagged nodes are skipped.
				if (node.Tag != null)
				{
					if (!DataGetAgent.instance.enqueueDataRequest(
						new DataRequestFromANavi(this, DataType.CompanyInfo, (string)node.Tag, node.Text,node)))
						return false;
				}
			}
			// Also true when nothing is checked, since no request was refused.
			return true;
		}

		private void btnGetAddress_Click(object sender, EventArgs e)
		{
			getTreeData(DataType.Address);
		}
	}


}
