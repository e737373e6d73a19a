/*
 * A data-getter panel with one checkable tree whose controls appear step by step.
 * m_sequenceControls holds the groups of controls to reveal, and currentSequence says which group
 * is showing. When currentSequence equals the group count, the final controls in
 * m_lastSequenceControls, the data button, are shown. init builds the groups once, on the first
 * preparePageView, and that call then resets to step 0. Checking a node in step 0 moves to the
 * next step. Tree data for tree1DataType comes in through setTreeNodeData and is marshalled onto
 * the UI thread.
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
    using System.Linq;
    using BasicWidget;

    public partial class DataGetterPanelBaseSingleTree : DataGetterPanelBase
    {
        /// <summary>
        /// Index of the revealed step, from 0 up to m_sequenceControls.Count; the upper value means
        /// the final controls are showing. Only resetSequence and stepNextSequence change it.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int currentSequence { get; private set; }

        /// <summary>
        /// Read only inside init, so setting it after the first preparePageView no longer changes
        /// which controls join step 1.
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        public bool visibleTree1Button { get; set; }
        
        private string m_tree1description;

        [System.ComponentModel.DefaultValue("ツリー１")]
        public string tree1description
        {
            get { return m_tree1description; }
            set{
                m_tree1description = value;
                updateDescription();
            }
        }
        
        /// <summary>
        /// Builds a new one-element array on every call.
        /// </summary>
        public override TreeView[] treeViews { get { return new[] { tree1 }; } }

        protected override System.Collections.Generic.IEnumerable<TreeNode> selectedConditionNodes1
        {
            get { return tree1.Nodes.getCheckedNode(); }
        }

        public DataGetterPanelBaseSingleTree()
        {
            InitializeComponent();
            visibleTree1Button = true;
            m_sequenceControls = new List<List<Control>>();
        }

        #region sequence

        protected List<List<Control>> m_sequenceControls;

        protected List<Control> m_lastSequenceControls;
        
        private bool m_initialized;

        /// <summary>
        /// With visibleTree1Button true this gives m_sequenceControls = [[tree1, btnGetTree1]] and
        /// m_lastSequenceControls = [btnGetData], so one step comes before the final one. An
        /// override that adds steps should call this. The m_initialized flag stops the groups from
        /// being added twice.
        /// </summary>
        protected virtual void init()
        {
            m_initialized = true;
            var sequence1 = new List<Control>();
            sequence1.Add(tree1);
            if (visibleTree1Button)
            {
                sequence1.Add(btnGetTree1);
            }
            else
            {
                btnGetTree1.Visible = false;
            }
            m_sequenceControls.Add(sequence1);
            m_lastSequenceControls = new List<Control>() { btnGetData };
        }

        public override void preparePageView()
        {
            base.preparePageView();
            // init must run before resetSequence, because resetSequence walks
            // m_lastSequenceControls, which is null until init sets it.
            if (!m_initialized) init();
            updateDescription();
            resetSequence();
            lblStep1.Text = tree1description + "を選択";  
        }

        /// <summary>
        /// The caption reads "取得" while tree1 is empty and "更新" once it has nodes. setTree1Node
        /// calls this again after loading so the caption follows.
        /// </summary>
        public virtual void updateDescription()
        {
            if (tree1.Nodes.Count == 0)
            {
                btnGetTree1.Text = tree1description + "を取得";
            }
            else
            {
                btnGetTree1.Text = tree1description + "を更新";
            }
            blockPanelGettingTree1.labelText = tree1description + "取得中";
        }

        protected void stepNextSequence()
        {
            // Caps currentSequence at the group count. With one group, the first call moves 0→1
            // and shows btnGetData, and later calls do nothing.
            if (currentSequence >= m_sequenceControls.Count) return;
            ++currentSequence;
            updateSequenceControlsVisible();
        }

        /// <summary>
        /// Hides every control in all groups and the final group, then shows only step 0.
        /// </summary>
        protected void resetSequence()
        {
            foreach (var seq in m_sequenceControls)
            {
                foreach (var c in seq) c.Visible = false;
            }
            foreach (var c in m_lastSequenceControls) c.Visible = false;
            currentSequence = 0;
            updateSequenceControlsVisible();
        }

        /// <summary>
        /// Only shows controls and never hides them, so earlier steps stay visible as later ones
        /// appear. BringToFront keeps the newly shown controls above the ones they overlap.
        /// </summary>
        private void updateSequenceControlsVisible()
        {
            if (currentSequence > m_sequenceControls.Count) return;
            if (currentSequence == m_sequenceControls.Count)
            {
                foreach (var c in m_lastSequenceControls)
                {
                    c.Visible = true;
                    c.BringToFront();
                }
            }
            else
            {
                foreach (var c in m_sequenceControls[currentSequence])
                {
                    c.Visible = true;
                    c.BringToFront();
                }
            }
        }

        #endregion

        protected override void btnUncheck_Click(object sender, EventArgs e)
        {
            tree1.Nodes.checkAllNodes(false);
        }

        /// <summary>
        /// The data type tree1 is requested and stored under, which is the one the site's request
        /// class fetches it with. Each single-tree base sets it; a panel that keeps its trees
        /// itself leaves it null.
        /// </summary>
        protected DataType? tree1DataType;

        /// <summary>
        /// Does nothing when tree1DataType is null.
        /// </summary>
        protected virtual void btnGetTree1_Click(System.Object sender, System.EventArgs e)
        {
            if (tree1DataType.HasValue) getTreeData(tree1DataType.Value);
        }

        public override void setTreeNodeData(TreeNodeCollection data, SourceWebSite site, DataType type)
        {
            // A null tree1DataType never equals a concrete type, so a panel that leaves it null
            // ignores all incoming data here.
            if (type == tree1DataType) setTree1Node(data);
        }

        public override TreeNodeCollection getTreeNodeData(DataType type)
        {
            return type == tree1DataType ? tree1.Nodes : null;
        }

        protected void setTree1Node(TreeNodeCollection nodes)
        {
            // When called off the UI thread, it queues itself with BeginInvoke and returns at
            // once, so the tree is filled later on the UI thread.
            if (InvokeRequired) { BeginInvoke(new CommonTypes.DelegateTreeNodeCollection(setTree1Node), nodes); return; }
            tree1.Nodes.Clear();
            foreach (TreeNode node in nodes) tree1.Nodes.Add(node);
            updateDescription();
        }

        private void tree1_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // A frozen activation state ignores checks entirely: no step change and no count
            // update.
            if (DataAPI.instance.activationValues.activateState == ActivationState.freeze) return;
            // Only the first check moves the panel on; later checks just refresh the count.
            if (currentSequence == 0)
            {
                stepNextSequence();
            }
            updateCompanyInfoCount();
        }
    }
}
