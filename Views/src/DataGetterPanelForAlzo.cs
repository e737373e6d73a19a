/*
 * Alzo data-getter panel. An Address fetch queues one request for the address tree, with
 * btnGetTree1 disabled and blockPanelGettingTree1 shown while it runs. The get button then queues
 * one CompanyInfo request for each checked bottom node.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using CommonTypes;
using DataGetter;
using Data;
using Utility;

namespace Views {
  //オルツ
  public partial class DataGetterPanelForAlzo : DataGetterPanelBaseAddress, IDataGetterPanel {
    public override SourceWebSite targetSite { get { return SourceWebSite.Alzo; } }
    public DataGetterPanelForAlzo() {
      InitializeComponent();
      tree1.checkSubNodeAfterCheck = true;
    }
    protected override void getTreeData(DataType type) {
      // Other data types are ignored here.
      if (type == DataType.Address) {
        DataRequest request = new DataRequestAlzo(blockPanelGettingTree1, this, DataType.Address);
        request.unableControlOnProcess = btnGetTree1;
        request.visibleControlOnProcess = blockPanelGettingTree1;
        DataGetAgent.instance.enqueueDataRequest(request);
      }
    }
    public List<TreeNode> selectedAddressNodes {
      get { return TreeNodeUtl.getCheckedBottomNode(tree1.Nodes); }
    }
    protected override bool onDataGetButtonClicked() {
      foreach (var node in this.selectedAddressNodes) {
        // Nodes without a Tag are skipped. For the rest, the Tag, cast to string, and the node
        // text go into the request.
        if (node.Tag != null) {
          var success = DataGetAgent.instance.enqueueDataRequest(
            new DataRequestAlzo(this, DataType.CompanyInfo, (string)node.Tag, node.Text));
          // Returns false at the first rejected request; requests already queued are not
          // withdrawn.
          if (!success) {
            return false;
          }
        }
      }
      return true;
    }
  }
}
