	/*
	 * Lets the user fetch Yahoo Shopping data through the shared DataGetAgent queue. getTreeData
	 * queues a genre-tree request, and onDataGetButtonClicked queues one company-info request for
	 * each checked genre node.
	 */
	namespace Views
{
    using System.Collections.Generic;
    using System.Windows.Forms;

    using DataGetter;
    using CommonTypes;
    using Utility;

    public partial class DataGetterPanelForYahooShopping : DataGetterPanelBaseGenre, IDataGetterPanel, IPageView
    {
        public override CommonTypes.SourceWebSite targetSite { get { return SourceWebSite.YahooShopping; } }
        /// <summary>
        /// Rebuilt from the checked nodes of tree1 on every access.
        /// </summary>
        public List<TreeNode> selectedGenreNodes { get { return TreeNodeUtl.getCheckedNode(tree1.Nodes); } }

        public DataGetterPanelForYahooShopping()
        {
            InitializeComponent();
            blockPanelByCource1.ajustParentSize = true; 
        }


        protected override void getTreeData(CommonTypes.DataType type)
        {
            // Any other data type is ignored, so nothing is queued for it.
            if (type == CommonTypes.DataType.Genre)
            {
                DataRequest req = new DataRequestYahooShopping(this.blockPanelGettingTree1, this, CommonTypes.DataType.Genre);
                req.unableControlOnProcess = this.btnGetTree1;
                req.visibleControlOnProcess = this.blockPanelGettingTree1;

                DataGetAgent.instance.enqueueDataRequest(req);
            }
        }

        protected override bool onDataGetButtonClicked()
        {
            // Nodes without a Tag are skipped.
            foreach (TreeNode node in selectedGenreNodes)
            {
                if (node.Tag != null)
                {
                    var r = DataGetAgent.instance.enqueueDataRequest(new DataRequestYahooShopping(this, CommonTypes.DataType.CompanyInfo, (string)node.Tag, node.Text));
                    // A rejected request stops the loop and nothing further is queued, but
                    // requests already queued for earlier nodes stay in the queue.
                    if (r == false)
                        return false;
                }
            }

            return true;
        }
    }
}
