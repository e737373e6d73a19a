/*
 * Tree view with checkboxes that, after a node's check changes, either spreads the new state to
 * all child nodes or clears them, depending on checkSubNodeAfterCheck. It then unchecks the
 * ancestors when the parent has an unchecked node below it, and shows bold text on any node that
 * has a checked node. Setting Checked inside the handler raises AfterCheck again, so m_firstCall
 * lets only the outermost call do the cascading.
 */
using System.Windows.Forms;
using System.Drawing;
using Utility;

namespace BasicWidget
{
    /// <summary>
    /// ツリーノードにチェックボックスが付いたツリービュー。
    ///</summary>
    public class TreeViewWithCheckBox : TreeView
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// チェックを付けた時は子ノードも全てチェックされるかどうか
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public bool checkSubNodeAfterCheck { get; set; }

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public TreeViewWithCheckBox()
        {
            InitializeComponent();
            checkSubNodeAfterCheck = false;
        }

        // AfterCheckのイベントハンドラーが再帰呼び出しになることがあるため、
        // 再帰呼び出しに対しては、そのイベントハンドラー処理を行わないようにするための
        // フラグ。
        private bool m_firstCall = true;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // TreeViewWithCheckBox
            //
            this.CheckBoxes = true;
            this.AfterCheck += new TreeViewEventHandler(TreeViewWithCheckBox_AfterCheck);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// AfterCheckのハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TreeViewWithCheckBox_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // この時のみイベントハンドラーにつづく処理を実行する。
            bool do_this_time = m_firstCall; m_firstCall = false;

            // Nested calls, raised by the Checked assignments below, see do_this_time as false and
            // skip this block, so changes do not spread recursively.
            if (do_this_time)
            {
                if (checkSubNodeAfterCheck)
                {
                    // 子ノードも含めてチェックする
                    TreeNodeUtl.checkSubNodes(e.Node, e.Node.Checked);
                }
                else
                {
                    // 自分がチェックが付けられたかどうかのみ
                    bool keep_checked = e.Node.Checked;
                    // 子ノードのチェックを全て外す
                    TreeNodeUtl.checkSubNodes(e.Node, false);
                    // 発火しそうな再帰を抑止しつつ元の状態を反映
                    e.Node.Checked = keep_checked;
                }
            }
            // Unchecking an ancestor raises AfterCheck again. Those nested calls skip this step
            // but still run the font loop for their own node.
            if (do_this_time && e.Node.Parent != null && TreeNodeUtl.existUncheckedNode(e.Node.Parent))
            {
                // チェックが外された子がいた場合は親ノード達は全てチェックを外す
                foreach (TreeNode ancestor in TreeNodeUtl.getAncestorNode(e.Node))
                {
                    ancestor.Checked = false;
                }
            }

            //チェックが入っていたらボールド表示
            for (TreeNode node = e.Node; node != null; node = node.Parent)
            {
                Font new_font;
                // The loop walks from the changed node up to the root. Each node on that path
                // becomes bold when the helper finds a checked node for it, and regular otherwise.
                // A new Font is created for each node.
                if (TreeNodeUtl.existCheckedNode(node))
                {
                    new_font = new Font(this.Font, FontStyle.Bold);
                }
                else
                {
                    new_font = new Font(this.Font, FontStyle.Regular);
                }
                node.NodeFont = new_font;
            }
            // Only the outermost call resets the flag, after all nested calls have returned, so
            // the next user check is handled in full.
            if (do_this_time) { m_firstCall = true; }
        }
    }
}
