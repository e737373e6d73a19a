/*
 * Lets the user check nodes in tree1 for the BusinessMall site and queues requests for them on
 * DataGetAgent.instance. getTreeData queues a fetch of the Address tree. onDataGetButtonClicked
 * reads checked nodes through getCheckedNode rather than getCheckedBottomNode, so parents and
 * children can both appear, and it drops children whose parent already gets a request.
 */
using System.Collections.Generic;

using DataGetter;
using CommonTypes;
using Utility;
using Data;

using BasicWidget;

namespace Views
{
  /// <summary>
  /// BusinessMall取得画面
  /// </summary>
  public partial class DataGetterPanelForBusinessMall : DataGetterPanelBaseAddress
  {
    public override SourceWebSite targetSite { get { return SourceWebSite.BusinessMall; } }

    public List<System.Windows.Forms.TreeNode> selectedAddressNodes
    {
      // Rebuilt from tree1's current check state on every read.
      get { return TreeNodeUtl.getCheckedNode(tree1.Nodes); }
    }

    /// <summary>ctor</summary>
    public DataGetterPanelForBusinessMall()
    {
      InitializeComponent();
      tree1.checkSubNodeAfterCheck = true;
    }

    protected override void getTreeData(DataType type)
    {
      // Only Address is handled; any other type queues nothing.
      if (type == DataType.Address)
      {
        var request = new DataRequestBusinessMall(
          this.blockPanelGettingTree1,
          this, DataType.Address);
        request.unableControlOnProcess = this.btnGetTree1;
        request.visibleControlOnProcess = this.blockPanelGettingTree1;
        DataGetAgent.instance.enqueueDataRequest(request);
      }
    }

    /// <summary>
    /// データ取得ボタンが押されたとき
    /// </summary>
    /// <returns>追加失敗</returns>
    protected override bool onDataGetButtonClicked()
    {
      foreach (var node in selectedAddressNodes)
      {
        if (node.Tag != null)
        {
          // A tagged node is sent only if it has no parent, its parent is unchecked, or its parent
          // has no Tag. For example, a checked and tagged parent with two checked, tagged children
          // yields one request, for the parent alone.
          if (node.Parent == null || !node.Parent.Checked || node.Parent.Tag == null)
          {
            bool success = DataGetAgent.instance.enqueueDataRequest(new DataRequestBusinessMall(
              this, DataType.CompanyInfo, (string)node.Tag, node.Text));
            if (!success)
            {
              // Stops at the first failed enqueue; earlier requests stay queued, and an empty
              // selection returns true.
              return false;
            }
          }
        }
      }
      return true;
    }

  }
}
