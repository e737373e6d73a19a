using System;
using System.Windows.Forms;

namespace Views
{
    using CommonTypes;

    /// <summary>
    /// Double-tree panel: tree1 holds the industries and tree2 the areas of the site.
    /// </summary>
    public partial class DataGetterPanelBaseIndustryAddress : DataGetterPanelBaseDoubleTree, IDataGetterPanel
    {
        public DataGetterPanelBaseIndustryAddress()
        {
            InitializeComponent();
            // The tree-loading panels show these captions while each tree is fetched, so set them
            // after InitializeComponent.
            blockPanelGettingTree1.lblMessage.Text = "業種取得中";
            blockPanelGettingTree2.lblMessage.Text = "地域取得中";
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DataGetterPanelBaseIndustryAddress";
            tree1description = "業種";
            tree2description = "地域";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        protected override void btnGetTree1_Click(object sender, EventArgs e)
        {
            // Each button fetches its own tree with a fixed type.
            getTreeData(DataType.Industry);
        }

        protected override void btnGetTree2_Click(object sender, EventArgs e)
        {
            getTreeData(DataType.Address);
        }
    }
}
