/*
 * A data-getter panel bound to one source site. It asks the shared DataGetAgent queue for the
 * address tree and, when the get button is clicked, enqueues one company-info request for each
 * checked leaf address node. The base class decides when getTreeData and onDataGetButtonClicked
 * run.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using CommonTypes;
using DataGetter;
using Data;
using Utility;

namespace Views
{
	public partial class DataGetterPanelForCalamel : DataGetterPanelBaseAddress, IDataGetterPanel, IPageView
	{
		public DataGetterPanelForCalamel()
		{
			InitializeComponent();
			// Checking a parent also checks its sub-nodes, so the leaf selection follows.
			tree1.checkSubNodeAfterCheck = true;
		}

		public override SourceWebSite targetSite { get { return SourceWebSite.Calamel; } }

		public List<TreeNode> selectedAddressNodes
		{
			get { return tree1.Nodes.getCheckedBottomNode(); }
		}


		#region ----Get Managed DataGroup/Info----
		/// <summary>
		/// Only Address is handled; other types are ignored. While the request runs, btnGetTree1 is
		/// disabled and blockPanelGettingTree1 is shown.
		/// </summary>
		protected override void getTreeData(DataType type)
		{
			if (type == DataType.Address)
			{
				DataRequest req = new DataRequestCalamel(blockPanelGettingTree1, this, DataType.Address);
				req.unableControlOnProcess = btnGetTree1;
				req.visibleControlOnProcess = blockPanelGettingTree1;
				DataGetAgent.instance.enqueueDataRequest(req);
			}
		}

		protected override bool onDataGetButtonClicked()
		{
			// Nodes without a Tag are skipped. The first refused enqueue returns false, and
			// earlier requests stay queued; an empty selection returns true.
			foreach (var node in selectedAddressNodes)
			{
				if (node.Tag != null)
				{
					if (!DataGetAgent.instance.enqueueDataRequest(new DataRequestCalamel(this, DataType.CompanyInfo, (string)node.Tag, node.Text)))
					{
						return false;
					}
				}
			}
			return true;
		}
		#endregion  ----Get Managed DataGroup/Info----

	} // class
} // namespace
