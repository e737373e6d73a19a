using System.Collections.Generic;

using CommonTypes;

namespace OptionSitePurchase
{
    /// <summary>
    /// オプションサイトの購入内容
    /// </summary>
    public class TransactionValue
    {
        public string userName { get; set; }
        /// <summary>
        /// Starts empty; ViewAPI.showPurchaseOptionSiteDialog adds the preselected option site.
        /// </summary>
        public List<SourceWebSite> sites { get; private set; }

        public TransactionValue()
        {
            sites = new List<SourceWebSite>();
        }
    }
}
