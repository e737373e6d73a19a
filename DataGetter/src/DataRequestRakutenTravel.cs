/*
 * Routes Rakuten Travel requests by dataType: CompanyInfo goes to DataGetterForRakutenTravel and
 * Address to DataGetterForRakutenTravelAddress, both in usingGetter and in getDataFunc. Any other
 * type throws.
 */
using System;
using System.Collections.Generic;
using CommonTypes;
using Data;
using System.Windows.Forms;
using Utility;

namespace DataGetter
{
	/// <summary>
	/// 楽天トラベルから会社情報を取得する
	/// </summary>
	public class DataRequestRakutenTravel : DataRequest
	{
		public override SourceWebSite targetSite { get { return SourceWebSite.RakutenTravel; } }

		protected override DataGetter usingGetter
		{
			get
			{
				switch(dataType)
				{
				case DataType.CompanyInfo:
					return DataGetterForRakutenTravel.instance;
				case DataType.Address:
					return DataGetterForRakutenTravelAddress.instance;
				default:
					throw new System.InvalidOperationException();
				}
			}
		}

		public DataRequestRakutenTravel(IAgentMonitor monitor , Views.IDataGetterPanel client , DataType type):base(monitor , client , type)
		{
		}
		/// <summary>
		/// エリアを指定する場合のオブジェクトを作成する
		/// </summary>
		/// <param name="url"></param>
		/// <param name="AddressName"></param>
		public DataRequestRakutenTravel(Views.IDataGetterPanel client, DataType type, string url , string AddressName) : base(client, type, url, AddressName)
		{
		}

		protected override void getDataFunc()
		{
			//エリア情報を取得するモード
			switch (dataType)
			{
			case DataType.CompanyInfo:
				List< CompanyInfo > results = null;
				try
				{
					DataGetterForRakutenTravel.instance.getData(str1, str2, out results);
				}
				finally
				{
					// Assigned in finally, so gotData is set even when getData throws. The out
					// argument is written by reference, so it holds whatever getData assigned
					// before failing, and null otherwise.
					gotData = results;
				}
				break;

			case DataType.Address:
				TreeNode node;
				DataGetterForRakutenTravelAddress.instance.getAddress(out node);
				gotData = node;
				break;
				
			default:
				throw new System.ArgumentException();
			}
			return;
		}
	}
}
