/*
 * Lets the user check nodes in tree1 for the AnArea site and queues requests for them on
 * DataGetAgent.instance. btnGetAddress_Click calls getTreeData to queue a fetch of the Industry
 * tree, and onDataGetButtonClicked then queues one CompanyInfo request for each tagged node in
 * selectedAddressNodes.
 */
using System;
using System.Collections.Generic;

using DataGetter;
using CommonTypes;
using Utility;
using Data;
using BasicWidget;

namespace Views
{
  /// <summary>
  /// 地域指定取得画面
  /// </summary>
  public partial class DataGetterPanelForAnArea : DataGetterPanelBaseAddress
  {
    public override SourceWebSite targetSite { get { return SourceWebSite.AnArea; } }

    public List<System.Windows.Forms.TreeNode> selectedAddressNodes
    {
      // Rebuilt from tree1's current check state on every read, so each call returns a fresh list.
      get { return TreeNodeUtl.getCheckedBottomNode(tree1.Nodes); }
    }

    /// <summary>ctor</summary>
    public DataGetterPanelForAnArea()
    {
      InitializeComponent();
      tree1.checkSubNodeAfterCheck = true;
      tree1DataType = DataType.Industry;
    }

    protected override void getTreeData(DataType type)
    {
      // Any other type falls through and queues nothing.
      if (type == DataType.Industry)
      {
        var request = new DataRequestAnArea(
          this.blockPanelGettingTree1,
          this, DataType.Industry);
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
        // Untagged nodes are skipped; a Tag that is not a string makes the cast throw
        // InvalidCastException.
        if (node.Tag != null)
        {
          bool success = DataGetAgent.instance.enqueueDataRequest(new DataRequestAnArea(
            this, DataType.CompanyInfo, (string)node.Tag, node.Text));
          if (!success)
          {
            // Returns at the first failed enqueue, and requests already queued for earlier nodes
            // are not withdrawn here; an empty selection queues nothing and returns true.
            return false;
          }
        }
      }
      return true;
    }

    private void btnGetAddress_Click(object sender, EventArgs e)
    {
      getTreeData(DataType.Industry);
    }
  }
}
