/*
 * A panel for another source site that works the same way: it requests the address tree through
 * DataGetAgent and, on the get button, queues a company-info request for each checked leaf node
 * that carries a key.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using CommonTypes;
using DataGetter;
using Data;
using Utility;

namespace Views
{
	public partial class DataGetterPanelForFindJob : DataGetterPanelBaseAddress, IDataGetterPanel, IPageView
	{
		public DataGetterPanelForFindJob()
		{
			InitializeComponent();
			// Parent checks cascade to sub-nodes so that picking a region selects its leaves.
			tree1.checkSubNodeAfterCheck = true;
		}

		public override SourceWebSite targetSite { get { return SourceWebSite.FindJob; } }

		public List<TreeNode> selectedAddressNodes
		{
			get { return tree1.Nodes.getCheckedBottomNode(); }
		}


		#region ----Get Managed DataGroup/Info----
		/// <summary>
		/// Types other than Address do nothing; the request disables btnGetTree1 and shows the
		/// blocking panel while it runs.
		/// </summary>
		protected override void getTreeData(DataType type)
		{
			if (type == DataType.Address)
			{
				DataRequest req = new DataRequestFindJob(blockPanelGettingTree1, this, DataType.Address);
				req.unableControlOnProcess = btnGetTree1;
				req.visibleControlOnProcess = blockPanelGettingTree1;
				DataGetAgent.instance.enqueueDataRequest(req);
			}
		}

		protected override bool onDataGetButtonClicked()
		{
			// The node Tag, cast to string, is the request key and the node Text its label. The
			// method stops at the first refusal and returns false; with nothing selected it
			// returns true.
			foreach (var node in selectedAddressNodes)
			{
				if (node.Tag != null)
				{
					if (!DataGetAgent.instance.enqueueDataRequest(new DataRequestFindJob(this, DataType.CompanyInfo, (string)node.Tag, node.Text)))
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
