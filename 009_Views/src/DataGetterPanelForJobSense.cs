using System.Collections.Generic;
using System.Windows.Forms;
using CommonTypes;
using DataGetter;
using Utility;

namespace Views
{
    /// <summary>
    /// ジョブセンス取得画面
    /// </summary>
    public class DataGetterPanelForJobSense : DataGetterPanelBaseAddress, IDataGetterPanel
    {
        public override SourceWebSite targetSite { get { return SourceWebSite.JobSense; } }

        public List<TreeNode> selectedAddressNodes
        {
            get { return TreeNodeUtl.getCheckedBottomNode(tree1.Nodes); }
        }

        public DataGetterPanelForJobSense()
        {
            InitializeComponent();
            tree1.checkSubNodeAfterCheck = true;
        }

        protected override void getTreeData(DataType type)
        {
            if (type == DataType.Address)
            {
                DataRequest request = new DataRequestJobSense(blockPanelGettingTree1, this, DataType.Address);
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
                    // ノード自体も渡す（取得側が親ノードのテキストを使う）
                    bool success = DataGetAgent.instance.enqueueDataRequest(
                        new DataRequestJobSense(this, DataType.CompanyInfo, (string)node.Tag, node.Text, node));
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
            // DataGetterPanelForJobSense
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DataGetterPanelForJobSense";
            this.Size = new System.Drawing.Size(492, 513);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
