/*
 * A request for one site that chooses its getter by data type: company info uses
 * DataGetterForAnRegular and address trees use DataGetterForAnRegularAddress, both through their
 * singletons. getDataFunc runs the matching fetch and stores the result in gotData. Any other data
 * type throws.
 */
using System;
using System.Collections.Generic;
using CommonTypes;
using System.Windows.Forms;
using Data;

namespace DataGetter
{
    public class DataRequestAnRegular:DataRequest
    {

        public override SourceWebSite targetSite
        {
            get { return SourceWebSite.AnRegular; }
        }

        protected override DataGetter usingGetter
        {
            get
            {
                switch (dataType)
                { 
                    case DataType.CompanyInfo:
                        return DataGetterForAnRegular.instance;
                    case DataType.Address:
                        return DataGetterForAnRegularAddress.instance;
                    default:
                        throw new InvalidOperationException();
                }
            }
        }

        public DataRequestAnRegular(IAgentMonitor monitor, Views.IDataGetterPanel client, DataType type)
            : base(monitor, client, type)
        { 
        
        }

        public DataRequestAnRegular(Views.IDataGetterPanel client, DataType type, string url, string AddressName)
            : base(client, type, url, AddressName)
        { 

        }

        protected override void getDataFunc()
        {
            switch (dataType)
            { 
                case DataType.CompanyInfo:
                    IList<CompanyInfo> ret = null;
                    // The finally block stores whatever ret holds, possibly null, even when
                    // getData throws; the exception still propagates afterward.
                    try
                    {
                        DataGetterForAnRegular.instance.getData(str1, str2, out ret);
                    }
                    finally
                    {
                        gotData = ret;
                    }
                    break;
                case DataType.Address:
                    TreeNode ret2 = null;
                    // This branch has no finally, so gotData stays unchanged if getAddress throws.
                    DataGetterForAnRegularAddress.instance.getAddress(out ret2);
                    gotData = ret2;
                    break;
                default:
                    throw new ArgumentException();                    
            }
        }
    }
}
