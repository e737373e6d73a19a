/*
 * Sends a HotpepperBeauty request to one of two singleton getters, chosen by data type. Company
 * info goes through getData with str1 and str2, and address data through getAddress, which yields
 * a tree node. Both the getter choice and the fetch throw on any other data type.
 */
using System.Windows.Forms;
using Data;
using System.Collections.Generic;
using CommonTypes;
using Views;

#pragma warning disable 1591

namespace DataGetter
{
	public class DataRequestHotpepperBeauty: DataRequest
	{
		public override SourceWebSite targetSite{
			get { return CommonTypes.SourceWebSite.HotpepperBeauty; }
		}
		protected override DataGetter usingGetter
		{
			get {
				// Chooses the singleton getter that matches the requested data type; any other
				// type throws.
				switch(dataType){
				case DataType.CompanyInfo:
					return DataGetterForHotpepperBeauty.instance;
				case DataType.Address:
					return DataGetterForHotpepperBeautyAddress.instance;
				default:
					throw new System.InvalidOperationException();
				}
			}
		}

		public DataRequestHotpepperBeauty(CommonTypes.IAgentMonitor monitor, IDataGetterPanel client, DataType type)
			:base(monitor, client, type)
		{
		}

		public DataRequestHotpepperBeauty(IDataGetterPanel client, DataType type, string url, string AddressName)
			:base(client, type, url, AddressName)
		{
		}

		protected override void getDataFunc()
		{
			switch(dataType){
			case DataType.CompanyInfo:
				IList<CompanyInfo> _gotData = null;
				// gotData is set even when getData throws, so a list already assigned to the out
				// argument is kept; otherwise it stays null.
				try {
					DataGetterForHotpepperBeauty.instance.getData(str1, str2, out _gotData);
				} finally {
					gotData = _gotData;
				}
				break;
			case DataType.Address:
				TreeNode _addressNode;
				// With no finally here, a failure leaves gotData unchanged.
				DataGetterForHotpepperBeautyAddress.instance.getAddress(out _addressNode);
				gotData = _addressNode;
				break;
			default:
				throw new System.ArgumentException();
			}
		}
	}

#pragma warning restore 1591
}
