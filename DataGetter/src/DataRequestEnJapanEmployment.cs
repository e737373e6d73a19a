/*
 * Fetches data from EnJapan's employment site for a request whose DataType is fixed at
 * construction. The usingGetter property and getDataFunc switch on the same dataType: CompanyInfo
 * maps to the listing getter and Address to the region-tree getter in both places, so adding a
 * type means changing both switches. getDataFunc passes the base class's str1 and str2 to the
 * listing scrape and stores the outcome in gotData, either a list of CompanyInfo or a TreeNode.
 */
using System;
using System.Collections.Generic;

using Data;
using Views;
using CommonTypes;

namespace DataGetter
{
    /// <summary>
    /// Request for EnJapan's employment site; same dispatch as the part-time request classes.
    /// </summary>
    public class DataRequestEnJapanEmployment : DataRequest
    {
        public override SourceWebSite targetSite
        {
            get { return SourceWebSite.EnJapanEmployment; }
        }

        /// <summary>
        /// Unsupported types throw InvalidOperationException here, while getDataFunc throws
        /// ArgumentException for them.
        /// </summary>
        protected override DataGetter usingGetter
        {
            get
            {
                switch (dataType)
                {
                    case DataType.CompanyInfo:
                        return DataGetterForEnJapanEmployment.instance;
                    case DataType.Address:
                        return DataGetterForEnJapanEmploymentAddress.instance;
                    default:
                        throw new InvalidOperationException();
                }
            }
        }

        public DataRequestEnJapanEmployment(IAgentMonitor monitor, IDataGetterPanel client, DataType type) :
            base(monitor, client, type)
		{
		}

        public DataRequestEnJapanEmployment(IDataGetterPanel client, DataType type, string url, string AddressName):
            base(client, type, url, AddressName)
        {

        }
        
        protected override void getDataFunc()
        {
            switch (dataType)
            {
                case DataType.CompanyInfo:
                    // Set to null so the finally can read it; if getData throws before assigning
                    // the out parameter, gotData becomes null.
                    IList<CompanyInfo> info = null;
                    // The finally stores the partial list even when getData throws.
                    try { DataGetterForEnJapanEmployment.instance.getData(str1, str2, out info); }
                    finally { gotData = info; }
                    break;

                // The Address scrape takes no inputs, so str1 and str2 are not used for this type.
                case DataType.Address:
                    {
                        System.Windows.Forms.TreeNode node;
                        // The region tree built by the address scraper becomes the request result.
                        DataGetterForEnJapanEmploymentAddress.instance.getAddress(out node);
                        gotData = node;
                    }
                    break;
                default:
                    throw new ArgumentException();
            }

        }
    }
}
