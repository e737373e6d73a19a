using System.Windows.Forms;
using CommonTypes;
using DataGetter;

namespace Views
{
    /// <summary>
    /// ぐるなび取得画面
    /// </summary>
    public class DataGetterPanelForGnavi : DataGetterPanelBaseAddress, IDataGetterPanel
    {
        public override SourceWebSite targetSite { get { return SourceWebSite.Gnavi; } }

        public DataGetterPanelForGnavi()
        {
            initializeSitePanel();
        }

        protected override DataRequest createTreeRequest(DataType type)
        {
            // Tree requests report progress through blockPanelGettingTree1.
            return new DataRequestGnavi(blockPanelGettingTree1, this, type);
        }

        protected override DataRequest createCompanyRequest(TreeNode node)
        {
            // node.Tag must be a string key; any other Tag type throws InvalidCastException, and a
            // null Tag passes as null.
            return new DataRequestGnavi(this, DataType.CompanyInfo, (string)node.Tag, node.Text);
        }
    }
}
