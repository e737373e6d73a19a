/*
 * A BizFile data-getter panel. It fills the industry tree through a queued request and, when the
 * get button is pressed, queues one company-info request for each checked industry node on the
 * shared DataGetAgent.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CommonTypes;

using Data;
using DataGetter;
using Utility;

namespace Views
{
    public partial class DataGetterPanelForBizFile : DataGetterPanelBaseIndustry,IDataGetterPanel,IPageView
    {
        public override SourceWebSite targetSite { get { return SourceWebSite.BizFile; } }

        public List<TreeNode> selectedIndustryNodes
        {
            get
            {
                return TreeNodeUtl.getCheckedNode(tree1.Nodes);
            }
        }

        public DataGetterPanelForBizFile()
        {
            InitializeComponent();
        }
        

        /// <summary>
        /// Only the Industry tree is fetched here, and other types do nothing. While the request
        /// runs, btnGetTree1 is disabled and blockPanelGettingTree1 is shown.
        /// </summary>
        protected override void getTreeData(DataType type)
        {
            if(type == DataType.Industry)
            {
                DataRequest req = new DataRequestBizFile(blockPanelGettingTree1, this, DataType.Industry);
                req.unableControlOnProcess = btnGetTree1;
                req.visibleControlOnProcess = blockPanelGettingTree1;
                DataGetAgent.instance.enqueueDataRequest(req);
            }

        }

        /// <summary>
        /// Checked nodes without a Tag are skipped. The first refused enqueue returns false at
        /// once, and requests already queued stay queued.
        /// </summary>
        protected override bool onDataGetButtonClicked()
        {
            foreach (var node in selectedIndustryNodes)
            {
                if (node.Tag != null)
                {
                    var success = DataGetAgent.instance.enqueueDataRequest(new DataRequestBizFile(this, DataType.CompanyInfo, (String)node.Tag, node.Text));
                    if (success == false)
                    {
                        return false;
                    }
                }
            }

            return true;
        }
    }
}
