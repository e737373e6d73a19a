// billing stand-in: see PurchaseDialogBase.cs (the payment page only; completed stays false, unpaid).
namespace OptionSitePurchase
{
	using System;
	using System.Collections.Generic;
	using System.Text;

	using CommonTypes;
	using Data;
	using Utility;

	//----------------------------------------------------------------
	// Class
	//----------------------------------------------------------------
	/// <summary>
	/// オプションサイトの購入ダイアログ
	/// </summary>
	public class PurchaseDialog : Views.PurchaseDialogBase
	{
		TransactionValue	m_transactionValue;

		public PurchaseDialog(TransactionValue transactionValue)
		{
			m_transactionValue	= transactionValue;
		}

		protected override void initializeDialog()
		{
			this.Text	= "サイト追加申込み";
			this.Load	+= new System.EventHandler(this.PurchaseDialog_Load);
		}

		//----------------------------------------------------------------
		// 独自定義メソッド
		//----------------------------------------------------------------
		private void PurchaseDialog_Load(object sender, EventArgs e)
		{
			// The sites go as their SourceWebSite names joined by commas, the form in which the
			// server sends OptionSite back (DataAPI.setEnableSitesOnCustom). The list may be empty.
			List<string>	siteNames	= new List<string>();
			foreach (SourceWebSite site in m_transactionValue.sites) {
				siteNames.Add(site.ToString());
			}
			string	url	= DataAPI.instance.appDefines.purchaseOptionSiteUrl
						+ "?userName="	+ TextUtl.UrlEncode(m_transactionValue.userName, Encoding.UTF8)
						+ "&sites="		+ TextUtl.UrlEncode(string.Join(",", siteNames), Encoding.UTF8);
			showPurchasePage(url);
		}
	}
}
