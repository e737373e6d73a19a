/*
 * Specializes the two-tree data-getter panel for genres in the first tree and regions in the
 * second. It sets the Japanese button captions, busy-panel texts and tree descriptions for each
 * tree. It also sends each tree's fetch button to getTreeData with DataType.Genre or
 * DataType.Address.
 */
using System;
using System.Windows.Forms;

namespace Views
{
    using Utility;
    using CommonTypes;
    using Data;
    
    public partial class DataGetterPanelBaseGenreAddress : DataGetterPanelBaseDoubleTree, IDataGetterPanel
    {
        private System.ComponentModel.IContainer components = null;

        public DataGetterPanelBaseGenreAddress()
        {
            InitializeComponent();
            // These message texts are set after InitializeComponent, so they replace whatever the
            // designer gave the two busy panels.
            blockPanelGettingTree1.lblMessage.Text = "ジャンル取得中";
            blockPanelGettingTree2.lblMessage.Text = "地域取得中";
        }

        protected override void Dispose(bool disposing)
        {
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
            // btnGetTree2
            //
            this.btnGetTree2.Text = "地域を取得";
            //
            // blockPanelGettingTree2
            //
            this.blockPanelGettingTree2.labelText = "地域取得中";
            //
            // blockPanelGettingTree1
            //
            this.blockPanelGettingTree1.labelText = "ジャンル取得中";
            //
            // btnGetTree1
            //
            this.btnGetTree1.Text = "ジャンルを取得";
            //
            // DataGetterPanelBaseGenreAddress
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DataGetterPanelBaseGenreAddress";
            tree1description = "ジャンル";
            tree2description = "地域";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Only picks the data type; the request itself is built by getTreeData, which a
        /// site-specific subclass overrides.
        /// </summary>
        protected override void btnGetTree1_Click(object sender, EventArgs e)
        {
            getTreeData(DataType.Genre);
        }

        protected override void btnGetTree2_Click(object sender, EventArgs e)
        {
            getTreeData(DataType.Address);
        }
    }
}
