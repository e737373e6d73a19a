using System;
using System.Windows.Forms;

namespace Views
{
    using CommonTypes;

    /// <summary>
    /// Single-tree panel whose tree1 is the genre list of the site.
    /// </summary>
    public partial class DataGetterPanelBaseGenre : DataGetterPanelBaseSingleTree, IDataGetterPanel
    {
        public DataGetterPanelBaseGenre()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DataGetterPanelBaseGenre";
            this.tree1description = "ジャンル";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        protected override void btnGetTree1_Click(object sender, EventArgs e)
        {
            getTreeData(DataType.Genre);
        }

        public override void setTreeNodeData(TreeNodeCollection data, SourceWebSite site, DataType type)
        {
            if (type == DataType.Genre) setTree1Node(data);
        }

        public override TreeNodeCollection getTreeNodeData(DataType type)
        {
            return type == DataType.Genre ? tree1.Nodes : null;
        }
    }
}
