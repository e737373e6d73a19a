/*
 * Drives a job-search panel for the Hellowork site: an industry tree (tree1) and an address tree
 * (tree2) are filled from embedded resource text, and search options come from radio buttons,
 * checkboxes, numeric boxes and a keyword box. When the data-get button is pressed, every checked
 * address is paired with every checked industry, and each pair becomes one CompanyInfo request on
 * DataGetAgent. The work-type radio buttons decide which employment checkbox panel is shown, and
 * which salary box and which checkbox set feed each request.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Activation;
using CommonTypes;
using DataGetter;
using Utility;

namespace Views
{
    /// <summary>
    /// 業種/地域（都道府県）/職種を指定する求人情報用パネル
    /// </summary>
    public partial class DataGetterPanelForHellowork : DataGetterPanelBaseIndustryAddress
    {
        public override SourceWebSite targetSite
        {
            get { return SourceWebSite.Hellowork; }
        }


        /// <summary>
        /// 選択された地域のノードのリストを返します
        /// </summary>
        public List<TreeNode> selectedAddressNodes
        {
            get { return TreeNodeUtl.getCheckedNode(tree2.Nodes); }
        }

        /// <summary>
        /// 選択された業種のノードのリストを返します
        /// </summary>
        public List<TreeNode> selectedIndustryNodes
        {
            get { return TreeNodeUtl.getCheckedNode(tree1.Nodes); }
        }

        /// <summary>
        /// 選択された就業形態を返します
        /// </summary>
        public WorkType selectedWorkType
        {
            // Falls back to Part whenever the normal radio button is not checked.
            get
            {
                if (rdbtnJobNormal.Checked)
                    return WorkType.Normal;

                return WorkType.Part;
            }
        }

        /// <summary>
        /// チェックされた雇用形態を取得します
        /// </summary>
        public List<EmployType> checkedEmployTypes
        {
            get
            {
                var ret = new List<EmployType>();

                // Only the checkboxes for the chosen work type are read, so ticks left on the
                // other panel are ignored; if none are ticked the list is empty.
                switch (selectedWorkType)
                {
                    case WorkType.Normal:
                        if (chbxRegular.Checked)
                            ret.Add(EmployType.Regular);
                        if (chbxNonRegular.Checked)
                            ret.Add(EmployType.NonRegular);
                        if (chbxRegistDispatch.Checked)
                            ret.Add(EmployType.RegistDispatch);
                        if (chbxDailyDispatch.Checked)
                            ret.Add(EmployType.DailyDispatch);
                        break;
                    case WorkType.Part:
                        if (chbxPart.Checked)
                            ret.Add(EmployType.Part);
                        if (chbxRegistDispatchPart.Checked)
                            ret.Add(EmployType.RegistDispatchPart);
                        if (chbxDailyDispatchPart.Checked)
                            ret.Add(EmployType.DailyDispatchPart);
                        break;
                }

                return ret;
            }
        }

        /// <summary>
        ///  コンストラクタ
        /// </summary>
        public DataGetterPanelForHellowork()
        {
            InitializeComponent();

            //地域テキスト生成
            var nodesForAddress = TreeNodeUtl.createNodeFromSimpleText(Properties.Resources.Hellowork_Address);
            foreach (TreeNode node in nodesForAddress)
            {
                tree2.Nodes.Add(node);
            }

            //業種テキスト生成
            var nodesForIndustry = TreeNodeUtl.createNodeFromSimpleText(Properties.Resources.Hellowork_Industry);
            foreach (TreeNode node in nodesForIndustry)
            {
                tree1.Nodes.Add(node);
            }

            // Called once here so the shown employment panel matches the radio button that is
            // checked at start-up.
            updateCheckBoxPanelVisible();
        }

        protected override void init()
        {
            base.init();
            m_lastSequenceControls.Add(this.panel1);
        }

        /// <summary>
        /// TreeNodeの情報を取得する
        /// </summary>
        /// <param name="type">取得する情報の種類</param>
        protected override void getTreeData(DataType type)
        {
            // Only Industry queues a request; any other type, such as the Job passed by
            // btnGetJob_Click, matches no case and does nothing.
            switch (type)
            {
                case DataType.Industry:
                    {
                        DataRequestHellowork request = new DataRequestHellowork(blockPanelGettingTree1, this, DataType.Industry);
                        request.visibleControlOnProcess = blockPanelGettingTree1;
                        request.unableControlOnProcess = btnGetTree1;
                        DataGetAgent.instance.enqueueDataRequest(request);
                    }

                    break;
            }
        }

        // 就業形態に従って、雇用形態の表示を切り替えます
        private void updateCheckBoxPanelVisible()
        {
            panelFullTime.Visible = rdbtnJobNormal.Checked;
            panelPart.Visible = rdbtnJobPart.Checked;
        }



        /// <summary>
        /// リクエストにパラメータを設定してキュー追加
        /// </summary>
        protected override bool onDataGetButtonClicked()
        {
            // Address is checked before industry, so when both trees are empty only the address
            // message shows; either failure returns false before anything is queued.
            if (!TreeNodeUtl.existCheckedNode(tree2))
            {
                MessageBox.Show("地域が選択されていません", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            if (!TreeNodeUtl.existCheckedNode(tree1))
            {
                MessageBox.Show("産業が選択されていません", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            string[] jobKindPram;
            string[] industryPram;

            //addressでループ
            foreach (TreeNode addressNode in selectedAddressNodes)
            {
                //industryでループ
                foreach (TreeNode industryNode in selectedIndustryNodes)
                {
                    // Splitting the fixed text "Z_00" gives jobKindPram = ["Z", "00"], which is
                    // sent as the job major and detail values in every request.
                    jobKindPram = "Z_00".Split('_');  //職業大分類_職業詳細分類
                    // Each checked industry node's Tag must be a string containing an underscore:
                    // a tag "X_Y" gives industryVal "X" and industryDetailVal "Y", while a tag
                    // without one leaves no index 1 and throws.
                    industryPram = ((string)industryNode.Tag).Split('_');  //産業大分類_産業詳細分類

                    // The request count is addresses times industries, e.g. 3 checked addresses
                    // and 2 checked industries queue 6 requests.
                    var request = new DataRequestHellowork(null, this, DataType.CompanyInfo);
                    request.str1 = industryNode.Text;
                    request.str2 = addressNode.Text;
                    request.areaVal = (string)addressNode.Tag;
                    request.fresh = chbxNew.Checked;    //新着求人のみ
                    request.industryVal = industryPram[0];         //大分類
                    request.industryDetailVal = industryPram[1];   //詳細
                    request.jobKndVal = jobKindPram[0];    //大分類
                    request.jobDetailVal = jobKindPram[1]; //詳細
                    request.keyword = txtKeyword.Text; //フリーワード
                    request.employTypes = checkedEmployTypes; // 雇用形態
                    if (rdbtnJobNormal.Checked)
                    {
                        request.workType = WorkType.Normal;
                        // The salary is sent as the control's decimal value in text form, e.g. 20
                        // in numSalaryNormal becomes "20".
                        request.salary = numSalaryNormal.Value.ToString();
                    }
                    else
                    {
                        request.workType = WorkType.Part;
                        request.salary = numSalaryPart.Value.ToString();
                    }

                    // A refused enqueue ends both loops and returns false; requests already queued
                    // for earlier pairs remain.
                    bool addResult = DataGetAgent.instance.enqueueDataRequest(request);
                    if (!addResult)
                        return false;
                }
            }

            return true;
        }

        private void btnGetJob_Click(object sender, EventArgs e)
        {
            getTreeData(DataType.Job);
        }

        private void btnGetIndustry_Click(object sender, EventArgs e)
        {
            getTreeData(DataType.Industry);
        }

        /// <summary>
        /// Wired to both rdbtnJobNormal and rdbtnJobPart, so it runs for the button being cleared
        /// as well as for the one being set.
        /// </summary>
        private void rdbtnJobNormal_CheckedChanged(object sender, EventArgs e)
        {
            updateCheckBoxPanelVisible();
        }
        public override void setTreeNodeData(TreeNodeCollection data, SourceWebSite site, DataType type)
        {

        }

        public override TreeNodeCollection getTreeNodeData(DataType type)
        {
            return null;
        }

    }
}
