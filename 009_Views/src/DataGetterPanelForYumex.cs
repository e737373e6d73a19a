using System.Collections.Generic;
using System.Windows.Forms;
using CommonTypes;
using DataGetter;
using Utility;

namespace Views
{
    /// <summary>
    /// ユメックス(ロコドコ)取得画面
    /// </summary>
    public class DataGetterPanelForYumex : DataGetterPanelBaseAddress, IDataGetterPanel
    {
        public override SourceWebSite targetSite { get { return SourceWebSite.Yumex; } }

        public List<TreeNode> selectedAddressNodes
        {
            get { return TreeNodeUtl.getCheckedBottomNode(tree1.Nodes); }
        }

        public DataGetterPanelForYumex()
        {
            InitializeComponent();
            tree1.checkSubNodeAfterCheck = true;
            // DataRequestYumex は地域ツリーを DataType.Industry で取得する
            tree1DataType = DataType.Industry;
        }

        protected override void getTreeData(DataType type)
        {
            if (type == DataType.Industry)
            {
                DataRequest request = new DataRequestYumex(blockPanelGettingTree1, this, DataType.Industry);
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
                        new DataRequestYumex(this, DataType.CompanyInfo, (string)node.Tag, node.Text));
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
            // DataGetterPanelForYumex
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DataGetterPanelForYumex";
            this.Size = new System.Drawing.Size(492, 513);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
