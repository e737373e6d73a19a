using System;
using System.Windows.Forms;

using Data;
using DataGetter;
using CommonTypes;

namespace Views
{
    public partial class DataGetterPanelBaseIndustry : DataGetterPanelBaseSingleTree
    {
        public DataGetterPanelBaseIndustry()
        {
            InitializeComponent();
        }
        /// <summary>
        /// This always loads the industry tree, whatever the subclass.
        /// </summary>
        protected override void btnGetTree1_Click(object sender, EventArgs e)
        {
            getTreeData(DataType.Industry);
        }

        public override void setTreeNodeData(TreeNodeCollection data, SourceWebSite site, DataType type)
        {
            if (type == DataType.Industry) setTree1Node(data);
        }

        public override TreeNodeCollection getTreeNodeData(DataType type)
        {
            return type == DataType.Industry ? tree1.Nodes : null;
        }
    }
}
