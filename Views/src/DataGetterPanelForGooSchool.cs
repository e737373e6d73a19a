/*
 * Collection panel that reports SourceWebSite.VeeSchool as its site and works from one address
 * tree in tree1. getTreeData queues a web request for that tree through DataGetAgent, and the
 * finished tree comes back through setTreeNodeData into tree1. When the collect button is pressed,
 * onDataGetButtonClicked turns checked, tagged address nodes into CompanyInfo requests carrying
 * the node's Tag string and Text.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CommonTypes;
using DataGetter;

namespace Views
{
    public partial class DataGetterPanelForGooSchool : DataGetterPanelBaseAddress,IDataGetterPanel,IPageView
    {
        #region IDataGetterPanel members
        public override SourceWebSite targetSite
        {
            get { return SourceWebSite.VeeSchool; }
        }

        /// <summary>
        /// Recomputed from tree1 on every read, so it reflects the check state at the moment it is
        /// used.
        /// </summary>
        public List<TreeNode> selectedAddressNodes
        {
            get
            {
                return Utility.TreeNodeUtl.getCheckedNode(tree1.Nodes);
            }
        }
     
        #endregion

        public DataGetterPanelForGooSchool()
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
            // Only Address is handled; any other DataType queues nothing. The request gets
            // btnGetTree1 and blockPanelGettingTree1 as its on-process controls, and the queue
            // result is not checked.
            if (type == DataType.Address)
            {
                DataRequest request = new DataRequestGooSchool(blockPanelGettingTree1, this, DataType.Address);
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
                    //親店舗がチェックされていないか　親にタグがないなら
                    if (!node.Parent.Checked || node.Parent.Tag == null)
                    {
                        //収集リクエストに登録
                        bool success = DataGetAgent.instance.enqueueDataRequest(
                            new DataRequestGooSchool(this, DataType.CompanyInfo, (string)node.Tag, node.Text));
                        // A tagged node is queued only when its parent is unchecked or untagged,
                        // so a checked, tagged parent suppresses requests for its tagged children.
                        // The loop stops at the first request DataGetAgent rejects and returns
                        // false, leaving requests queued earlier in the loop in place.
                        if (!success) return false;
                    }
                }
            }
            return true;
        }

        #endregion

        #region SetTreenodeData//WebSiteEngineから呼ばれる

        /// <summary>
        /// 木情報をセットする(TreeManager)
        /// </summary>
        /// <param name="data"></param>
        /// <param name="site"></param>
        /// <param name="type"></param>
        public override void setTreeNodeData(TreeNodeCollection data, SourceWebSite site, DataType type)
        {
            // Any type other than Address throws NotImplementedException.
            if (type == DataType.Address)
            {
                this.setTree1Node(data);
            }
            else throw new NotImplementedException();
        }

        public override System.Windows.Forms.TreeNodeCollection getTreeNodeData(DataType type)
        {
            if (type == DataType.Address)
            {
                // Hands back the control's live node collection; every other type gives null.
                return tree1.Nodes;
            }
            else return null;
        }

        #endregion

    }
}
