/*
 * Puts the Rakuten genre tree to work as a source of data requests queued on DataGetAgent.
 * getTreeData queues a genre fetch that disables btnGetTree1 and shows blockPanelGettingTree1
 * while it runs. setTreeNodeData loads genre nodes into tree1. The data-get button queues one
 * company-info request for each node returned by selectedGenreNodes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DataGetter;
using Utility;
using CommonTypes;

namespace Views
{
    public class DataGetterPanelForRakuten : DataGetterPanelBaseGenre, IDataGetterPanel, IPageView
    {
        private System.ComponentModel.IContainer components;

        public override SourceWebSite targetSite { get { return SourceWebSite.Rakuten; } }

        /// <summary>
        /// Recomputed from tree1's current check state on every read, so it is never cached.
        /// </summary>
        public List<TreeNode> selectedGenreNodes
        {
            get
            {
                return TreeNodeUtl.getCheckedBottomNode(tree1.Nodes);
            }
        }

        public DataGetterPanelForRakuten()
        {
            InitializeComponent();

            tree1.checkSubNodeAfterCheck = true;
        }

        protected override void getTreeData(DataType type)
        {
            if (type == DataType.Genre)
            {
                // ジャンル取得
                DataRequest request = new DataRequestRakuten(this.blockPanelGettingTree1, this, DataType.Genre);
                // Both controls are attached to the request so the button stays unusable and the
                // block panel visible until the request completes.
                request.unableControlOnProcess = this.btnGetTree1;
                request.visibleControlOnProcess = this.blockPanelGettingTree1;
                DataGetAgent.instance.enqueueDataRequest(request);
            }
        }

        protected override bool onDataGetButtonClicked()
        {
            foreach (TreeNode node in this.selectedGenreNodes)
            {
                // Nodes without a Tag are skipped, since the Tag string is the request key and the
                // node text is sent alongside it.
                if (node.Tag != null)
                {
                    bool isKick = DataGetAgent.instance.enqueueDataRequest(new DataRequestRakuten(this, DataType.CompanyInfo, (string)node.Tag, node.Text));
                    // The first rejected request stops the loop and returns false, while requests
                    // already queued in earlier iterations remain queued.
                    if (!isKick)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        public override void setTreeNodeData(TreeNodeCollection data, SourceWebSite site, DataType type)
        {
            switch (type)
            {
                case DataType.Genre: setTree1Node(data); break;
				// Only genre data is accepted; any other type throws.
				default: throw new System.NotImplementedException();
            }
        }

        public override System.Windows.Forms.TreeNodeCollection getTreeNodeData(DataType type)
        {
            switch (type)
            {
                case DataType.Genre: return this.tree1.Nodes;
                case DataType.genre2:
                case DataType.category:
                // genre2 and category share the default branch, so they return null just like
                // unknown types.
                default: return null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is never assigned in InitializeComponent, so it stays null here and only
            // base disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // blockPanelByCource1
            // 
            this.blockPanelByCource1.labelText = "この機能はプレミアムコース以上のご購入でご利用いただけます";
            this.blockPanelByCource1.thresholdState = Activation.ActivationState.premium;
            // 
            // DataGetterPanelForRakuten
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DataGetterPanelForRakuten";
            this.Size = new System.Drawing.Size(492, 513);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
