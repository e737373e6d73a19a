using System;
using System.Windows.Forms;

namespace Views
{
    using CommonTypes;

    /// <summary>
    /// Single-tree panel whose tree1 is the area list of the site.
    /// </summary>
    public partial class DataGetterPanelBaseAddress : DataGetterPanelBaseSingleTree, IDataGetterPanel
    {
        /// <summary>
        /// The data type the site's request class fetches tree1 with. Most sites use Address;
        /// a panel whose site answers the area list under another type sets it in its constructor.
        /// </summary>
        protected DataType tree1DataType = DataType.Address;

        public DataGetterPanelBaseAddress()
        {
            InitializeComponent();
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

        protected override void btnGetTree1_Click(object sender, EventArgs e)
        {
            getTreeData(tree1DataType);
        }

        public override void setTreeNodeData(TreeNodeCollection data, SourceWebSite site, DataType type)
        {
            if (type == tree1DataType) setTree1Node(data);
        }

        public override TreeNodeCollection getTreeNodeData(DataType type)
        {
            return type == tree1DataType ? tree1.Nodes : null;
        }
    }
}
