using System.Collections.Generic;
using System.Windows.Forms;
using CommonTypes;
using DataGetter;
using Utility;

namespace Views
{
    /// <summary>
    /// en〔社会人の転職情報〕取得画面
    /// </summary>
    public class DataGetterPanelForEnJapanEmployment : DataGetterPanelBaseAddress, IDataGetterPanel
    {
        public override SourceWebSite targetSite { get { return SourceWebSite.EnJapanEmployment; } }

        public List<TreeNode> selectedAddressNodes
        {
            get { return TreeNodeUtl.getCheckedBottomNode(tree1.Nodes); }
        }

        public DataGetterPanelForEnJapanEmployment()
        {
            InitializeComponent();
            tree1.checkSubNodeAfterCheck = true;
        }

        protected override void getTreeData(DataType type)
        {
            if (type == DataType.Address)
            {
                DataRequest request = new DataRequestEnJapanEmployment(blockPanelGettingTree1, this, DataType.Address);
                request.unableControlOnProcess = btnGetTree1;
                request.visibleControlOnProcess = blockPanelGettingTree1;
                DataGetAgent.instance.enqueueDataRequest(request);
            }
        }

        protected override bool onDataGetButtonClicked()
        {
            foreach (TreeNode node in selectedAddressNodes)
            {
                if (node.Tag != null)
                {
                    bool success = DataGetAgent.instance.enqueueDataRequest(
                        new DataRequestEnJapanEmployment(this, DataType.CompanyInfo, (string)node.Tag, node.Text));
                    if (!success)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DataGetterPanelForEnJapanEmployment
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DataGetterPanelForEnJapanEmployment";
            this.Size = new System.Drawing.Size(492, 513);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
