/*
 * Adds a second checkable tree, tree2, to the single-tree panel and makes it the second step of
 * the base class's step sequence. init appends tree2, and its fetch button if enabled, after the
 * base steps, so a check in tree1 reveals tree2 and a check in tree2 reveals btnGetData.
 * tree2description feeds the shared updateDescription override, which sets the tree2 button and
 * block-panel texts after the base sets tree1's. Unchecking clears both trees, and
 * selectedConditionNodes2 exposes tree2's checked nodes.
 */
using System;
using System.Collections.Generic;
using Activation;
using DataGetter;
using System.Windows.Forms;
using System.Deployment.Application;

namespace Views
{
    using Data;
    using Utility;
    using CommonTypes;
    using Properties;
    using BasicWidget;
    
    public partial class DataGetterPanelBaseDoubleTree : DataGetterPanelBaseSingleTree
    {
        private System.ComponentModel.IContainer components = null;

        protected SSButtonFixed btnGetTree2;
        protected BlockPanelForList blockPanelGettingTree2;
        protected TreeViewWithCheckBox tree2;
        private System.Windows.Forms.Label lblStep3;
        private System.Windows.Forms.Panel panel3;

        /// <summary>
        /// Starts null until the property is set, and null concatenates as an empty string, so the
        /// button text would read just "を取得".
        /// </summary>
        private string m_tree2description;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataGetterPanelBaseDoubleTree));
            this.blockPanelGettingTree2 = new BasicWidget.BlockPanelForList();
            this.btnGetTree2 = new BasicWidget.SSButtonFixed();
            this.tree2 = new BasicWidget.TreeViewWithCheckBox();
            this.lblStep3 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // blockPanelGettingTree1
            // 
            this.blockPanelGettingTree1.Location = new System.Drawing.Point(534, 587);
            this.lblStep2.Size = new System.Drawing.Size(135, 16);
            this.lblStep2.Text = "ツリー２を選択します";
            this.blockPanelByCource1.labelText = "この機能はpremium以上のご購入でご利用いただけます";
            this.blockPanelByCource1.Location = new System.Drawing.Point(534, 550);
            // 
            // blockPanelGettingTree2
            // 
            this.blockPanelGettingTree2.ajustSizeTarget = this.tree2;
            this.blockPanelGettingTree2.color = System.Drawing.Color.Empty;
            this.blockPanelGettingTree2.labelText = "テキスト";
            this.blockPanelGettingTree2.linkText = "";
            this.blockPanelGettingTree2.linkUrl = null;
            this.blockPanelGettingTree2.Location = new System.Drawing.Point(598, 85);
            this.blockPanelGettingTree2.Name = "blockPanelGettingTree2";
            this.blockPanelGettingTree2.Size = new System.Drawing.Size(79, 81);
            this.blockPanelGettingTree2.TabIndex = 5;
            this.blockPanelGettingTree2.Visible = false;
            // 
            // btnGetTree2
            // 
            this.btnGetTree2.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.btnGetTree2.ForeColor = System.Drawing.Color.Blue;
            this.btnGetTree2.imgDisable = ((System.Drawing.Bitmap)(resources.GetObject("btnGetTree2.imgDisable")));
            this.btnGetTree2.imgMouseDown = global::Views.Properties.Resources.btn_updatetree_normal;
            this.btnGetTree2.imgMouseOver = global::Views.Properties.Resources.btn_updatetree_mouseover;
            this.btnGetTree2.imgNormal = global::Views.Properties.Resources.btn_updatetree_normal;
            this.btnGetTree2.Location = new System.Drawing.Point(309, 476);
            this.btnGetTree2.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.btnGetTree2.MinimumSize = new System.Drawing.Size(0, 28);
            this.btnGetTree2.mouseOveredColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(101)))));
            this.btnGetTree2.Name = "btnGetTree2";
            this.btnGetTree2.Size = new System.Drawing.Size(300, 33);
            this.btnGetTree2.TabIndex = 6;
            this.btnGetTree2.Text = "ツリー２を取得";
            this.btnGetTree2.textOffsetHeight = 8;
            this.btnGetTree2.UseVisualStyleBackColor = true;
            this.btnGetTree2.Click += new System.EventHandler(this.btnGetTree2_Click);
            // 
            // tree2
            // 
            this.tree2.CheckBoxes = true;
            this.tree2.Location = new System.Drawing.Point(309, 46);
            this.tree2.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.tree2.Name = "tree2";
            this.tree2.Size = new System.Drawing.Size(300, 430);
            this.tree2.TabIndex = 4;
            this.tree2.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tree2_AfterCheck);
            // 
            // lblStep3
            // 
            this.lblStep3.AutoSize = true;
            this.lblStep3.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.lblStep3.Location = new System.Drawing.Point(422, 490);
            this.lblStep3.Name = "lblStep3";
            this.lblStep3.Size = new System.Drawing.Size(168, 16);
            this.lblStep3.TabIndex = 15;
            this.lblStep3.Text = "スタートボタンで収集開始";
            this.lblStep3.Visible = false;
            // 
            // panel3
            // 
            this.panel3.BackgroundImage = global::Views.Properties.Resources.step3_on;
            this.panel3.Location = new System.Drawing.Point(310, 481);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(140, 33);
            this.panel3.TabIndex = 14;
            this.panel3.Visible = false;
            // 
            // DataGetterPanelBaseDoubleTree
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblStep3);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.btnGetTree2);
            this.Controls.Add(this.blockPanelGettingTree2);
            this.Controls.Add(this.tree2);
            this.Name = "DataGetterPanelBaseDoubleTree";
            this.Controls.SetChildIndex(this.btnGetData, 0);
            this.Controls.SetChildIndex(this.companyInfoCountDisplay1, 0);
            this.Controls.SetChildIndex(this.btnGetTree1, 0);
            this.Controls.SetChildIndex(this.tree2, 0);
            this.Controls.SetChildIndex(this.blockPanelGettingTree1, 0);
            this.Controls.SetChildIndex(this.blockPanelByCource1, 0);
            this.Controls.SetChildIndex(this.blockPanelGettingTree2, 0);
            this.Controls.SetChildIndex(this.panelStep1, 0);
            this.Controls.SetChildIndex(this.panelStep2, 0);
            this.Controls.SetChildIndex(this.lblStep2, 0);
            this.Controls.SetChildIndex(this.lblStep1, 0);
            this.Controls.SetChildIndex(this.tree1, 0);
            this.Controls.SetChildIndex(this.btnGetTree2, 0);
            this.Controls.SetChildIndex(this.panel3, 0);
            this.Controls.SetChildIndex(this.lblStep3, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// DefaultValue only guides designer serialization and does not set m_tree2description.
        /// </summary>
        [System.ComponentModel.DefaultValue("ツリー２")]
        public string tree2description 
        {
            get { return m_tree2description;}
            set
            {
                // Recomputes both buttons' "取得/更新" texts and the block panel labels from the
                // descriptions.
                m_tree2description = value;
                updateDescription();
            }
        }

        /// <summary>
        /// Read only in init, so it has to be set before the first preparePageView to take effect.
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        public bool visibleTree2Button { get; set; }
        
        protected override System.Collections.Generic.IEnumerable<TreeNode> selectedConditionNodes2
        {
            get { return tree2.Nodes.getCheckedNode(); }
        }

        /// <summary>
        /// Builds a new array on each call, with tree1 first and tree2 second.
        /// </summary>
        public override TreeView[] treeViews { get { return new[] { tree1, tree2 }; } }

        public DataGetterPanelBaseDoubleTree()
        {
            InitializeComponent();
            visibleTree2Button = true;
        }

        /// <summary>
        /// Appended after base.init, so tree2 is step 1, which is what tree2_AfterCheck tests for.
        /// With two steps, currentSequence 2 shows btnGetData.
        /// </summary>
        protected override void init()
        {
            base.init();
            var sequence2 = new List<Control>();
            sequence2.Add(tree2);
            if (visibleTree2Button)
            {
                sequence2.Add(btnGetTree2);
            }
            else
            {
                // Hidden here because resetSequence hides only controls in the step lists, so a
                // button left out of them would keep the visibility the designer gave it.
                btnGetTree2.Visible = false;
            }
            m_sequenceControls.Add(sequence2);
        }

        public override void updateDescription()
        {
            base.updateDescription();
            // For the description "ツリー２", an empty tree gives "ツリー２を取得" and a filled one gives
            // "ツリー２を更新".
            if (tree2.Nodes.Count == 0)
            {
                btnGetTree2.Text = tree2description + "を取得";
            }
            else
            {
                btnGetTree2.Text = tree2description + "を更新";
            }
            blockPanelGettingTree2.labelText = tree2description + "取得中";
        }

        public override void preparePageView()
        {
            // base.preparePageView resets the steps and sets lblStep1. The tree2 and lblStep2
            // changes below must come after it.
            base.preparePageView();
            if (!DesignMode) tree2.BringToFront();
            // The base class sets only lblStep1, so the second label is filled in here.
            lblStep2.Text = tree2description + "を選択";
        }

        /// <summary>
        /// Does nothing here, and unlike btnGetTree1_Click it has no data-type lookup, so a
        /// subclass must supply the fetch for tree2.
        /// </summary>
        protected virtual void btnGetTree2_Click(System.Object sender, System.EventArgs e)
        {
        }

        protected override void btnUncheck_Click(object sender, EventArgs e)
        {
            tree1.Nodes.checkAllNodes(false);
            tree2.Nodes.checkAllNodes(false);
        }

        protected void setTree2Node(TreeNodeCollection nodes)
        {
            // Same thread rule as setTree1Node. The call returns before tree2 is filled when
            // invoked off the UI thread.
            if (InvokeRequired) { BeginInvoke(new CommonTypes.DelegateTreeNodeCollection(setTree2Node), nodes); return; }
            // Clearing first makes a refresh replace the old nodes instead of appending to them.
            // The updateDescription call then switches the button text to "を更新".
            tree2.Nodes.Clear();
            foreach (TreeNode node in nodes) tree2.Nodes.Add(node);
            updateDescription();
        }

        protected override void updateCompanyInfoCount()
        {
            base.updateCompanyInfoCount();
        }

        private void tree2_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Advances only while step 1 is current, which means tree1 has already been checked.
            // Unlike tree1_AfterCheck, this handler has no freeze check.
            if (currentSequence == 1)
            {
                stepNextSequence();
            }
            // The count refreshes on every check or uncheck, at any step.
            updateCompanyInfoCount();
        }
 
    }
}
