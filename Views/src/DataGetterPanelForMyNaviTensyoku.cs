/*
 * Collection panel for SourceWebSite.MyNaviTensyoku, built the same way as the MyNaviBaito panel.
 * tree1's address tree is requested through DataGetAgent, and each checked, tagged node it yields
 * becomes a CompanyInfo request carrying the node's Tag string and Text.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using CommonTypes;
using DataGetter;

namespace Views
{
    public partial class DataGetterPanelForMyNaviTensyoku : DataGetterPanelBaseAddress
    {
        #region IDataGetterPanel members
        public override SourceWebSite targetSite
        {
            get { return SourceWebSite.MyNaviTensyoku; }
        }

        public List<TreeNode> selectedAddressNodes
        {
            get
            {
                // Uses getCheckedBottomNode, not getCheckedNode, and reads tree1 afresh on every
                // access.
                return Utility.TreeNodeUtl.getCheckedBottomNode(tree1.Nodes);
            }
        }
     
        #endregion

        public DataGetterPanelForMyNaviTensyoku()
        {
            InitializeComponent();
            //住所選べるので
            tree1.checkSubNodeAfterCheck = true;
        }

        #region 派生元から派生先へのメソッドオーバーライド

        /// <summary>
        /// 木情報関連フィールド::木情報をＷｅｂから取得する処理
        /// </summary>
        /// <param name="type"></param>
        protected override void getTreeData(DataType type)
        {
            // Only Address is handled; other types queue nothing, and the queue result is ignored.
            if (type == DataType.Address)
            {
                DataRequest request = new DataRequestMyNaviTensyoku(blockPanelGettingTree1, this, DataType.Address);
                request.unableControlOnProcess = btnGetTree1;
                request.visibleControlOnProcess = blockPanelGettingTree1;
                DataGetAgent.instance.enqueueDataRequest(request);
            }
        }

        /// <summary>
        /// 収集ボタンクリック時処理
        /// </summary>
        /// <returns></returns>
        protected override bool onDataGetButtonClicked()
        {
            //ユーザー選択した情報を選択
            foreach (TreeNode node in selectedAddressNodes)
            {
                //子供店舗
                if (node.Tag != null)
                {
                    //収集リクエストに登録
                    bool success = DataGetAgent.instance.enqueueDataRequest(
                        new DataRequestMyNaviTensyoku(this, DataType.CompanyInfo, (string)node.Tag, node.Text));
                    // Every tagged node is queued with no parent check, and untagged nodes are
                    // skipped. A non-string Tag throws InvalidCastException at the cast. The loop
                    // stops at the first rejected request, returning false with earlier requests
                    // still queued.
                    if (!success) return false;
                }
            }
            return true;
        }

        #endregion
 
    }
}
