/*
 * Fetches either business listings from Google Maps or an industry list, chosen by the DataType
 * given at construction. usingGetter and getDataFunc switch on the same dataType, pairing
 * CompanyInfo with the Maps getter and Industry with the industry getter, and other types throw.
 * The four-argument constructor stores the search industry and address through private properties
 * that write the base class's str1 and str2, and getDataFunc reads them back for the Maps scrape.
 */
using System;
using System.Collections.Generic;

using Data;
using Views;
using CommonTypes;

namespace DataGetter
{
    /// <summary>
    /// Request for Google Maps business search, or for the industry list that the search uses.
    /// </summary>
    public class DataRequestGoogleMaps : DataRequest
    {
        public override SourceWebSite targetSite
        {
            get { return SourceWebSite.GoogleMaps; }
        }

        protected override DataGetter usingGetter
        {
            get { 
                switch (dataType) {
                    case DataType.CompanyInfo:
                        return DataGetterForGoogleMaps.instance;
                    case DataType.Industry:
                        return DataGetterForItpIndustry.instance;
                    default:
                        throw new InvalidOperationException();
                }
            }
        }

        /// <summary>
        /// industry and address are stored in the base class's str1 and str2 slots.
        /// </summary>
        private string industry {
            set {  str1 = value; }
            get { return str1; }
        }
        private string address {
            set {  str2 = value; }
            get { return str2; }
        }

        public DataRequestGoogleMaps(IAgentMonitor monitor, IDataGetterPanel client, DataType type) : 
            base(monitor, client, type)
		{
		}

        /// <summary>
        /// Gives the base a null monitor, then fills str1 and str2 through the properties below.
        /// </summary>
        public DataRequestGoogleMaps(IDataGetterPanel client, DataType type, string industry, string addr) : 
            base(null, client, type)
        {
            this.industry = industry;
            this.address = addr;
        }
        
        protected override void getDataFunc()
        {
            switch (dataType) {
                case DataType.CompanyInfo:
                    // The null start lets the finally assign gotData even when the search throws
                    // before the out parameter is set.
                    IList<CompanyInfo> info = null;
                    try { DataGetterForGoogleMaps.instance.getData(this.industry, this.address, out info); }
                    finally { gotData = info; }
                    break;
                case DataType.Industry:
                    // The industry list needs no search inputs, so industry and address are
                    // ignored for this type.
                    gotData = DataGetterForItpIndustry.instance.getIndustry();
                    break;
                default:
                    throw new ArgumentException();
            }
        }
    }
}
