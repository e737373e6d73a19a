using System.Collections.Generic;
using System.Windows.Forms;
using CommonTypes;
using DataGetter;
using Utility;

namespace Views
{
    /// <summary>
    /// enチャレンジはたらく取得画面
    /// </summary>
    public class DataGetterPanelForEnJapanBaito : DataGetterPanelBaseAddress, IDataGetterPanel
    {
        public override SourceWebSite targetSite { get { return SourceWebSite.EnJapanBaito; } }

        public List<TreeNode> selectedAddressNodes
        {
            get { return TreeNodeUtl.getCheckedBottomNode(tree1.Nodes); }
        }

        public DataGetterPanelForEnJapanBaito()
        {
            InitializeComponent();
            tree1.checkSubNodeAfterCheck = true;
        }

        protected override void getTreeData(DataType type)
        {
            if (type == DataType.Address)
            {
                DataRequest request = new DataRequestEnJapanBaito(blockPanelGettingTree1, this, DataType.Address);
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
                        new DataRequestEnJapanBaito(this, DataType.CompanyInfo, (string)node.Tag, node.Text));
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
            // DataGetterPanelForEnJapanBaito
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DataGetterPanelForEnJapanBaito";
            this.Size = new System.Drawing.Size(492, 513);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
