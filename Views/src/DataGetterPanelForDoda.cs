using System.Windows.Forms;
using CommonTypes;
using DataGetter;

namespace Views
{
    /// <summary>
    /// DODA取得画面
    /// </summary>
    public class DataGetterPanelForDoda : DataGetterPanelBaseAddress, IDataGetterPanel
    {
        public override SourceWebSite targetSite { get { return SourceWebSite.Doda; } }

        public DataGetterPanelForDoda()
        {
            initializeSitePanel();
            // DataRequestDoda は地域ツリーを DataType.Industry で取得する
            tree1DataType = DataType.Industry;
        }

        protected override DataRequest createTreeRequest(DataType type)
        {
            // The type is passed through unchanged, so an Industry request here yields the area
            // tree.
            return new DataRequestDoda(blockPanelGettingTree1, this, type);
        }

        protected override DataRequest createCompanyRequest(TreeNode node)
        {
            // node.Tag must be a string key; a Tag of another type throws InvalidCastException
            // before the request is built.
            return new DataRequestDoda(this, DataType.CompanyInfo, (string)node.Tag, node.Text);
        }
    }
}
