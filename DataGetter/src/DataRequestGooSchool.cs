/*
 * Request wrapper that routes a request for one school job site to the matching getter by data
 * type. CompanyInfo requests call getData with the two inherited string values, Address requests
 * call getAddress, and the result is stored in gotData.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Data;
using CommonTypes;
using Views;

namespace DataGetter
{
    /// <summary>
    /// goo学校サイトから求人情報を取得するリクエスト．
    /// ※別スレッドで動くデータ取得オブジェクトのラッパー
    /// </summary>
    public class DataRequestGooSchool : DataRequest
    {
        public override CommonTypes.SourceWebSite targetSite
        {
            get
            {
                return CommonTypes.SourceWebSite.VeeSchool;
            }
        }

        protected override DataGetter usingGetter
        {
            get
            {
                switch ( dataType )
                {
                    case CommonTypes.DataType.CompanyInfo:
                        return DataGetterForGooSchool.instance;
                    case CommonTypes.DataType.Address:
                        return DataGetterForGooSchoolAddress.instance;
                    default:
                        // usingGetter rejects other data types with InvalidOperationException,
                        // while getDataFunc uses ArgumentException.
                        throw new InvalidOperationException();
                }
            }
        }

        public DataRequestGooSchool( IAgentMonitor monitor, IDataGetterPanel client, DataType type )
            :
            base( monitor, client, type )
        {
        }

        public DataRequestGooSchool( IDataGetterPanel client, CommonTypes.DataType type,
                                  string url, string AddressName )
            : base( client, type, url, AddressName )
        {
        }

        protected override void getDataFunc()
        {
            switch ( dataType )
            {
                case CommonTypes.DataType.CompanyInfo:
                    IList<CompanyInfo> ret = null;
                    try
                    {
                        DataGetterForGooSchool.instance
                            .getData( str1, str2, out ret );
                    }
                    finally
                    {
                        // Runs even if getData throws; because ret is an out argument, gotData
                        // gets whatever getData assigned before failing, or null.
                        gotData = ret;
                    }
                    break;
                case DataType.Address:

                    TreeNode Address;
                    // There is no finally here, so an exception leaves gotData unset.
                    DataGetterForGooSchoolAddress.instance
                        .getAddress( out Address );
                    gotData = Address;
                    break;
                default:
                    throw new ArgumentException();
            }
        }

    }

}
