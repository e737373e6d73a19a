/*
 * Page view that loads tree data from a source website, stores and returns node collections per
 * DataType, and exposes its trees.
 */
using System.Windows.Forms;
using BasicWidget;
using CommonTypes;

namespace Views {
    public interface IDataGetterPanel : IPageView {
        SourceWebSite targetSite {get;}
        void startGettingTreeData();
        void setTreeNodeData(TreeNodeCollection data, SourceWebSite site, DataType type);
        TreeNodeCollection getTreeNodeData(DataType type);

        BlockPanel blockPanel {get;}
        TreeView[] treeViews { get; }
    }
}
