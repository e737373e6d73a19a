/*
 * Collection panel for SourceWebSite.GoogleMaps that pairs keywords with addresses. The
 * constructor builds both trees locally from embedded text resources: industry keywords in tree1
 * and addresses in tree2. The user either checks keywords or switches to a single free word, and
 * checks addresses. onDataGetButtonClicked then queues one CompanyInfo request for each address
 * and keyword pair. Turning on the free word disables tree1, and once text is present it advances
 * the base class's step sequence from its first step.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CommonTypes;
using DataGetter;

namespace Views
{
    public partial class DataGetterPanelForGoogleMaps : DataGetterPanelBaseIndustryAddress
    {
        #region IDataGetterPanel members
        public override SourceWebSite targetSite
        {
            get { return SourceWebSite.GoogleMaps; }
        }

        public List<string> selectedAddresses
        {
            get
            {
                List<TreeNode> nodes = Utility.TreeNodeUtl.getCheckedNode(tree2.Nodes);
                List<string> adds = new List<string>();
                foreach (TreeNode node in nodes)
                {
                    //住所パスの区切り文字を外す
                    string fullPath = node.FullPath;
                    // TreeView's default PathSeparator is a backslash, so removing it joins the
                    // levels: a checked node 千代田区 under 東京都 has FullPath 東京都\千代田区 and yields
                    // 東京都千代田区.
                    fullPath = fullPath.Replace("\\", "");
                    adds.Add(fullPath);
                }
                return adds;
            }
        }

        /// <summary>
        /// checkされてるワードのリスト
        /// </summary>
        public List<string> selectedWordNodes
        {
            get
            {
                // Computed again from tree1's check state on every read.
                List<string> words = Utility.TreeNodeUtl.getCheckedNodeText(tree1.Nodes);
                return words;
            }
        }

        /// <summary>
        /// キーワードの最上位ノード
        /// </summary>
        public TreeNode wordNode
        {
            // TopNode is the first fully visible node of tree1, so the setter scrolls the tree
            // rather than replacing a root.
            get { return tree1.TopNode; }
            set { tree1.TopNode = value; }
        }
     
        #endregion


        public DataGetterPanelForGoogleMaps()
        {
            InitializeComponent();
            //住所最下層だけ有効にするので
            btnGetTree2.Visible = false;

            // Both trees are filled here from resources rather than through getTreeData.
            TreeNodeCollection nodes = Utility.TreeNodeUtl.createNodeFromSimpleText(Views.Properties.Resources.GoogleMaps_Industry);
            setTree1Node(nodes);
            TreeNodeCollection adds = Utility.TreeNodeUtl.createNodeFromSimpleText(Views.Properties.Resources.ITP_Address);
            setTree2Node(adds);
                        
        }

        public override void preparePageView()
        {
            // Clearing the checkbox raises CheckedChanged only if it was checked; that handler
            // re-enables tree1 and disables txtFreeWord.
            base.preparePageView();
            //フリーワードチェクを外す
            chbxFreeWord.Checked = false;
        }
       
        #region 派生元から派生先へのメソッドオーバーライド
        protected override void getTreeData(CommonTypes.DataType type)
        {
            if (type == DataType.Address)
            {
                // The address request gets btnGetTree1 and blockPanelGettingTree1 as its
                // on-process controls, while the Industry request below gets a null panel and no
                // controls.
                DataRequest request = new DataRequestGoogleMaps(blockPanelGettingTree1, this, DataType.Address);
                request.unableControlOnProcess = btnGetTree1;
                request.visibleControlOnProcess = blockPanelGettingTree1;
                DataGetAgent.instance.enqueueDataRequest(request);
            }
            else if (type == DataType.Industry)
            {
                DataGetAgent.instance.enqueueDataRequest(
                    new DataRequestGoogleMaps(null, this, DataType.Industry));
             }
        }

        /// <summary>
        /// 収集ボタンクリック時処理
        /// </summary>
        /// <returns></returns>
        protected override bool onDataGetButtonClicked()
        {
            // target stays null when the free-word box is checked but its text is empty, even if
            // keywords are checked in tree1, and also when nothing is checked. Either case, or
            // having no checked address, shows the message and queues nothing.
            List<string> target = null;
            //フリーワードの場合
            if (chbxFreeWord.Checked)
            {
                //空でないなら
                if (!string.IsNullOrEmpty(txtFreeWord.Text))
                {
                    target = new List<string>();
                    target.Add(txtFreeWord.Text);
                }
            }
            //チェク業種を探す
            else if (selectedWordNodes.Count > 0)
            {
                target = selectedWordNodes;
            }
            //何も指定されていない
            if (selectedAddresses.Count == 0 || target == null)
            {
                MessageBox.Show("キーワードと住所、両方選択してください", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            DataGetterForGoogleMaps getter = DataGetterForGoogleMaps.instance;
            //住所
            foreach (string add in selectedAddresses)
            {
                //キーワード
                foreach (string word in target)
                {
                    //収集リクエストに登録
                    bool success = DataGetAgent.instance.enqueueDataRequest(
                    new DataRequestGoogleMaps(this, DataType.CompanyInfo, word, add));
                    // Addresses are the outer loop, so 2 addresses and 3 keywords queue 6 requests
                    // grouped by address. The first rejected request returns false, and the ones
                    // queued before it stay queued.
                    if (!success) return false;
                }
            }

            return true;
        }

        #endregion

        private void btnTreeUncheck_Click(object sender, EventArgs e)
        {
            // Unchecks every node in both trees.
            Utility.TreeNodeUtl.checkAllNodes(tree2.Nodes, false);
            Utility.TreeNodeUtl.checkAllNodes(tree1.Nodes, false);
        }

        #region フリーワードの処理

        private void chbxFreeWord_CheckedChanged(object sender, EventArgs e)
        {
            //treeのコントロールを切り変える
            tree1.Enabled = !chbxFreeWord.Checked;
            //txtFreeWordの状態を変更
            txtFreeWord.Enabled = chbxFreeWord.Checked;
            //ローダーが進んでいたらキーワード選択まで戻る
            updateSequenceByFreeword();
        }

        private void txtFreeWord_TextChanged(object sender, EventArgs e)
        {
            //ローダーが進んでいたらキーワード選択まで戻る
            updateSequenceByFreeword();
        }

        private void updateSequenceByFreeword()
        {
            // Advances only from currentSequence 0, and only while free-word mode is on with text
            // present. Unchecking the box or clearing the text never moves the sequence back.
            if (chbxFreeWord.Checked && !string.IsNullOrEmpty(txtFreeWord.Text) && currentSequence == 0)
            {
                stepNextSequence();
            }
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
            // Address and Industry data are accepted without touching either tree, which keep
            // their resource-built nodes; any other type throws NotImplementedException.
            switch (type)
            {
                case DataType.Address:
                    break;
                case DataType.Industry:
                    break;
                default: throw new NotImplementedException();
            }
        }

        public override System.Windows.Forms.TreeNodeCollection getTreeNodeData(DataType type)
        {
            // Returns null for every type.
            return null;                    
        }

        #endregion

    }
}
