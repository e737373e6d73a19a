using System;
using System.Windows.Forms;

namespace Views
{
    using CommonTypes;
    using DataGetter;
    using Utility;

    /// <summary>
    /// Single-tree panel whose tree1 is the area list of the site.
    /// </summary>
    public partial class DataGetterPanelBaseAddress : DataGetterPanelBaseSingleTree, IDataGetterPanel
    {
        public DataGetterPanelBaseAddress()
        {
            InitializeComponent();
            // Most sites fetch the area list as Address; a panel whose site answers it under
            // another type sets tree1DataType in its constructor.
            tree1DataType = DataType.Address;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DataGetterPanelBaseAddress";
            this.tree1description = "地域";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// The site's request that fetches tree1 as type (tree1DataType). null: the panel fetches no tree
        /// here, as a panel that overrides getTreeData itself.
        /// </summary>
        protected virtual DataRequest createTreeRequest(DataType type)
        {
            return null;
        }

        /// <summary>
        /// The site's company request for one checked bottom node of tree1 that has a Tag.
        /// null: the panel collects nothing here, as a panel that overrides onDataGetButtonClicked itself.
        /// </summary>
        protected virtual DataRequest createCompanyRequest(TreeNode node)
        {
            return null;
        }

        protected override void getTreeData(DataType type)
        {
            if (type == tree1DataType)
            {
                DataRequest request = createTreeRequest(type);
                if (request == null)
                {
                    return;
                }
                request.unableControlOnProcess = btnGetTree1;
                request.visibleControlOnProcess = blockPanelGettingTree1;
                DataGetAgent.instance.enqueueDataRequest(request);
            }
        }

        /// <summary>
        /// One company request per checked bottom node with a Tag; stops at the first one refused.
        /// </summary>
        protected override bool onDataGetButtonClicked()
        {
            foreach (TreeNode node in TreeNodeUtl.getCheckedBottomNode(tree1.Nodes))
            {
                if (node.Tag != null)
                {
                    DataRequest request = createCompanyRequest(node);
                    if (request == null || !DataGetAgent.instance.enqueueDataRequest(request))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// The layout a site panel on this base had in its own InitializeComponent: named after its
        /// class, 492x513, and checking a node checks its sub nodes.
        /// </summary>
        protected void initializeSitePanel()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = GetType().Name;
            this.Size = new System.Drawing.Size(492, 513);
            this.ResumeLayout(false);
            this.PerformLayout();
            tree1.checkSubNodeAfterCheck = true;
        }
    }
}
