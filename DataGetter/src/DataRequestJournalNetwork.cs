/*
 * Routes job-site data requests to the matching singleton getter by data type: company lists go to
 * DataGetterForJournalNetwork and address trees to DataGetterForJournalNetworkAddress. getDataFunc
 * runs the fetch and stores the result in gotData, and usingGetter exposes the same choice to the
 * base class.
 */
using System;
using System.Collections.Generic;
using CommonTypes;
using Views;

namespace DataGetter
{
    ///-------------------------------------------------------------------------------
    /// JournalNetworkのデータ取得要求を処理するクラス
    ///-------------------------------------------------------------------------------
    public class DataRequestJournalNetwork : DataRequest {
        //--------------------------------------------------------------
        // IDataRequest実装
        //--------------------------------------------------------------
        public override SourceWebSite targetSite { get { return SourceWebSite.JournalNetwork; } }

        protected override DataGetter usingGetter {
            get
            {
                switch (dataType)
                {
                    case CommonTypes.DataType.CompanyInfo:
                        return DataGetterForJournalNetwork.instance;
                    case CommonTypes.DataType.Address:
                        return DataGetterForJournalNetworkAddress.instance;
                }
                // Any data type other than the two handled has no getter and raises
                // InvalidOperationException.
                throw new InvalidOperationException();
            }
        }

        public DataRequestJournalNetwork(IAgentMonitor monitor, IDataGetterPanel client, DataType type)
            : base(monitor, client, type)
        { }

        public DataRequestJournalNetwork(IDataGetterPanel client, DataType type, string url, string AddressName)
            : base(client, type, url, AddressName)
        { }

        protected override void getDataFunc()
        {
            switch (dataType)
            {
                case DataType.CompanyInfo:
                    IList<Data.CompanyInfo> retVal_info = null;
                    try
                    {

                        // Out arguments are passed by reference, so if getData has assigned
                        // retVal_info before throwing, the finally still publishes that value to
                        // gotData while the exception propagates. Otherwise gotData becomes null.
                        DataGetterForJournalNetwork.instance.getData(str1, str2, out retVal_info);
                    }
                    finally
                    {
                        gotData = retVal_info;
                    }
                    break;
                case DataType.Address:
                    System.Windows.Forms.TreeNode retVal_address;
                    // The tree is stored in gotData only after the whole crawl returns; an
                    // exception leaves gotData unchanged.
                    DataGetterForJournalNetworkAddress.instance.getAddress(out retVal_address);
                    gotData = retVal_address;
                    break;
                default:
                    // Types other than the two above are rejected here as well, with
                    // ArgumentException.
                    throw new ArgumentException();
            }
        }
    }
}
