using System.Windows.Forms;
using CommonTypes;
using DataGetter;

namespace Views
{
    /// <summary>
    /// Goo-net取得画面
    /// </summary>
    public class DataGetterPanelForGooNet : DataGetterPanelBaseAddress, IDataGetterPanel
    {
        public override SourceWebSite targetSite { get { return SourceWebSite.GooNet; } }

        public DataGetterPanelForGooNet()
        {
            initializeSitePanel();
        }

        protected override DataRequest createTreeRequest(DataType type)
        {
            // Tree requests show blockPanelGettingTree1 while they run.
            return new DataRequestGooNet(blockPanelGettingTree1, this, type);
        }

        protected override DataRequest createCompanyRequest(TreeNode node)
        {
            // node.Tag must be a string key; any other Tag type throws InvalidCastException, and a
            // null Tag passes as null.
            return new DataRequestGooNet(this, DataType.CompanyInfo, (string)node.Tag, node.Text);
        }
    }
}
