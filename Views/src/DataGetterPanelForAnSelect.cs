using System.Windows.Forms;
using CommonTypes;
using DataGetter;

namespace Views
{
    /// <summary>
    /// anセレクト取得画面
    /// </summary>
    public class DataGetterPanelForAnSelect : DataGetterPanelBaseAddress, IDataGetterPanel
    {
        public override SourceWebSite targetSite { get { return SourceWebSite.AnSelect; } }

        public DataGetterPanelForAnSelect()
        {
            initializeSitePanel();
        }

        protected override DataRequest createTreeRequest(DataType type)
        {
            // Tree requests report progress through blockPanelGettingTree1.
            return new DataRequestAnSelect(blockPanelGettingTree1, this, type);
        }

        protected override DataRequest createCompanyRequest(TreeNode node)
        {
            // The node's Tag is the key and its Text is the label; a non-string Tag throws
            // InvalidCastException here.
            return new DataRequestAnSelect(this, DataType.CompanyInfo, (string)node.Tag, node.Text);
        }
    }
}
