using System.Windows.Forms;
using CommonTypes;
using DataGetter;

namespace Views
{
    /// <summary>
    /// en〔社会人の転職情報〕取得画面
    /// </summary>
    public class DataGetterPanelForEnJapanEmployment : DataGetterPanelBaseAddress, IDataGetterPanel
    {
        public override SourceWebSite targetSite { get { return SourceWebSite.EnJapanEmployment; } }

        public DataGetterPanelForEnJapanEmployment()
        {
            initializeSitePanel();
        }

        protected override DataRequest createTreeRequest(DataType type)
        {
            // Tree requests report progress through blockPanelGettingTree1.
            return new DataRequestEnJapanEmployment(blockPanelGettingTree1, this, type);
        }

        protected override DataRequest createCompanyRequest(TreeNode node)
        {
            // The node's Tag is the key and its Text the label; a non-string Tag throws
            // InvalidCastException here.
            return new DataRequestEnJapanEmployment(this, DataType.CompanyInfo, (string)node.Tag, node.Text);
        }
    }
}
