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
			tree1.checkSubNodeAfterCheck = true;
		}

		public override SourceWebSite targetSite { get { return SourceWebSite.XFindJob; } }

		public List<TreeNode> selectedAddressNodes
		{
			get { return tree1.Nodes.getCheckedBottomNode(); }
		}


		#region ----Get Managed DataGroup/Info----
		protected override void getTreeData(DataType type)
		{
			if (type == DataType.Tree1)
			{
				DataRequest req = new DataRequestFindJob(blockPanelGettingTree1, this, DataType.Tree1);
				req.unableControlOnProcess = btnGetTree1;
				req.visibleControlOnProcess = blockPanelGettingTree1;
				DataGetAgent.instance.enqueueDataRequest(req);
			}
		}

		protected override bool onDataGetButtonClicked()
		{
			foreach (var node in selectedAddressNodes)
			{
				if (node.Tag != null)
				{
					if (!DataGetAgent.instance.enqueueDataRequest(new DataRequestFindJob(this, DataType.Address, (string)node.Tag, node.Text)))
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
