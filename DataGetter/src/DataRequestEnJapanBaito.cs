/*
 * Two request types for job sites, each choosing a singleton getter by data type and running it.
 * usingGetter and getDataFunc map CompanyInfo to the company getter and Address to the address
 * getter; any other type throws. Company results go to gotData as a list of records, and address
 * results as a TreeNode.
 */
using System;
using System.Collections.Generic;

using Data;
using Views;
using CommonTypes;

namespace DataGetter
{
    public class DataRequestEnJapanBaito : DataRequest
    {
        public override SourceWebSite targetSite
        {
            get { return SourceWebSite.EnJapanBaito; }
        }

        /// <summary>
        /// Other data types throw InvalidOperationException here but ArgumentException in
        /// getDataFunc.
        /// </summary>
        protected override DataGetter usingGetter
        {
            get
            {
                switch (dataType) {
                    case DataType.CompanyInfo:
                        return DataGetterForEnJapanBaito.instance;
                    case DataType.Address:
                        return DataGetterForEnJapanBaitoAddress.instance;
                    default:
                        throw new InvalidOperationException();
                }
            }
        }

        public DataRequestEnJapanBaito(IAgentMonitor monitor, IDataGetterPanel client, DataType type) : 
            base(monitor, client, type)
		{
		}

        public DataRequestEnJapanBaito(IDataGetterPanel client, DataType type, string url, string AddressName) : 
            base(client, type, url, AddressName)
        {

        }
        
        protected override void getDataFunc()
        {
            switch (dataType) {
                case DataType.CompanyInfo:
                    IList<CompanyInfo> info = null;
                    // Because info is an out variable, whatever getData assigned before throwing
                    // is still published to gotData in finally, or null if nothing was. The
                    // exception still propagates.
                    try { DataGetterForEnJapanBaito.instance.getData(str1, str2, out info); }
                    finally { gotData = info; }
                    break;

                case DataType.Address: {
                        System.Windows.Forms.TreeNode node;
                        // This branch has no finally, so if getAddress throws, gotData is not set.
                        DataGetterForEnJapanBaitoAddress.instance.getAddress(out node);
                        gotData = node;
                    } break;
                default:
                    throw new ArgumentException();
            }

        }
    }

    /// <summary>
    /// Same pattern for another site: the same type mapping, the same finally on the company
    /// branch, and a TreeNode result for addresses.
    /// </summary>
    public class DataRequestMyNaviBaito : DataRequest
    {
        public override SourceWebSite targetSite
        {
            get { return SourceWebSite.MyNaviBaito; }
        }

        protected override DataGetter usingGetter
        {
            get
            {
                switch (dataType) {
                    case DataType.CompanyInfo:
                        return DataGetterForMyNaviBaito.instance;
                    case DataType.Address:
                        return DataGetterForMyNaviBaitoAddress.instance;
                    default:
                        throw new InvalidOperationException();
                }
            }
        }

        public DataRequestMyNaviBaito(IAgentMonitor monitor, IDataGetterPanel client, DataType type) : 
            base(monitor, client, type)
		{
		}

        public DataRequestMyNaviBaito(IDataGetterPanel client, DataType type, string url, string AddressName) : 
            base(client, type, url, AddressName)
        {

        }
        
        protected override void getDataFunc()
        {
            switch (dataType) {
                case DataType.CompanyInfo:
                    IList<CompanyInfo> info = null;
                    // As above, gotData gets any list that getData assigned before an exception.
                    try { DataGetterForMyNaviBaito.instance.getData(str1, str2, out info); }
                    finally { gotData = info; }
                    break;

                case DataType.Address: {
                        System.Windows.Forms.TreeNode node;
                        // As in the first class, a throw here leaves gotData unset.
                        DataGetterForMyNaviBaitoAddress.instance.getAddress(out node);
                        gotData = node;
                    } break;
                default:
                    throw new ArgumentException();
            }

        }
    }
}
