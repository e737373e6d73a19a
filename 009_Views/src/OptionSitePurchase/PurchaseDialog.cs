// billing stand-in: payment is the vendor's outside billing service, which can't be reached from
// here. This dialog only shows the vendor's payment page and answers unpaid: nothing in the program
// sets completed to true (its setter is internal, so only a call from this assembly can).
namespace OptionSitePurchase
{
	using System;
	using System.Collections.Generic;
	using System.Text;
	using System.Windows.Forms;

	using CommonTypes;
	using Data;
	using Utility;

	//----------------------------------------------------------------
	// Class
	//----------------------------------------------------------------
	/// <summary>
	/// オプションサイトの購入ダイアログ
	/// </summary>
	public partial class PurchaseDialog : Form
	{
		TransactionValue	m_transactionValue;

		//----------------------------------------------------------------
		// 独自定義プロパティ
		//----------------------------------------------------------------
		/// <summary>
		/// True only when the purchase is paid. The billing stand-in answers unpaid, so it stays false.
		/// </summary>
		public	bool	completed { get; internal set; }

		public PurchaseDialog(TransactionValue transactionValue)
		{
			InitializeComponent();

			m_transactionValue	= transactionValue;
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
			// WebBrowserForPurchase keeps only the page whose AbsoluteUri equals firstPageURL, so the
			// URL is given in that form (escapes such as %e5 become %E5).
			webBrowser.firstPageURL	= new Uri(url).AbsoluteUri;
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
