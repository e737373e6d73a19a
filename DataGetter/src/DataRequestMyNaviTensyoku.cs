/*
 * Request for the MyNaviTensyoku site that picks either the company-list getter or the
 * address-tree getter by dataType, runs it, and leaves the result in gotData.
 */
using System;
using System.Collections.Generic;
using CommonTypes;
using System.Windows.Forms;

namespace DataGetter {
    public class DataRequestMyNaviTensyoku : DataRequest {
        public override SourceWebSite targetSite {
            get { return SourceWebSite.MyNaviTensyoku; }
        }
        protected override DataGetter usingGetter {
            get {
                switch (dataType) {
                    case DataType.CompanyInfo:
                        return DataGetterForMyNaviTensyoku.instance;
                    case DataType.Address:
                        return DataGetterForMyNaviTensyokuAddress.instance;
                    default:
                        throw new InvalidOperationException();
                }
            }
        }
        public DataRequestMyNaviTensyoku(IAgentMonitor monitor, Views.IDataGetterPanel client, DataType type)
            : base(monitor, client, type) {
        }

        public DataRequestMyNaviTensyoku(Views.IDataGetterPanel client, DataType type, string url, string AddressName)
            : base(client, type, url, AddressName) {
        }

        /// <summary>
        /// ここでサーバーからデータを取ってます
        /// </summary>
        protected override void getDataFunc() {
            // For company data, gotData is assigned in finally, so it receives whatever ret_a
            // holds even when getData throws, or null if nothing was assigned. The address branch
            // has no such guard. Any other dataType throws here, just as usingGetter does.
            switch (dataType) {
                case DataType.CompanyInfo:
                    IList<Data.CompanyInfo> ret_a = null;
                    try {
                        DataGetterForMyNaviTensyoku.instance.getData(str1, str2, out ret_a);
                    } finally {
                        gotData = ret_a;
                    }
                    break;
                case DataType.Address:
                    TreeNode ret_b;
                    DataGetterForMyNaviTensyokuAddress.instance.getAddress(out ret_b);
                    gotData = ret_b;
                    break;
                default:
                    throw new ArgumentException();
            }
        }
    }
}
