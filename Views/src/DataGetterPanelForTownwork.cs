using System.Windows.Forms;
using CommonTypes;
using DataGetter;

namespace Views
{
    /// <summary>
    /// タウンワーク取得画面
    /// </summary>
    public class DataGetterPanelForTownwork : DataGetterPanelBaseAddress, IDataGetterPanel
    {
        public override SourceWebSite targetSite { get { return SourceWebSite.Townwork; } }

        public DataGetterPanelForTownwork()
        {
            initializeSitePanel();
        }

        protected override DataRequest createTreeRequest(DataType type)
        {
            // Tree requests get blockPanelGettingTree1 as well as this panel; company requests get
            // only the panel.
            return new DataRequestTownwork(blockPanelGettingTree1, this, type);
        }

        protected override DataRequest createCompanyRequest(TreeNode node)
        {
            // The cast throws if the node's Tag holds anything but a string; a null Tag is passed
            // on as null. The node's Text goes along with it.
            return new DataRequestTownwork(this, DataType.CompanyInfo, (string)node.Tag, node.Text);
        }
    }
}
