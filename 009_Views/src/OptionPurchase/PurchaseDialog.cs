// billing stand-in: payment is the vendor's outside billing service, which can't be reached from
// here. This dialog only shows the vendor's payment page and answers unpaid: nothing in the program
// sets completed to true (its setter is internal, so only a call from this assembly can).
namespace OptionPurchase
{
	using System;
	using System.Text;
	using System.Windows.Forms;

	using Data;
	using Utility;

	//----------------------------------------------------------------
	// Class
	//----------------------------------------------------------------
	/// <summary>
	/// FAX・メールオプションの購入ダイアログ
	/// </summary>
	public partial class PurchaseDialog : Form
	{
		//----------------------------------------------------------------
		// 独自定義プロパティ
		//----------------------------------------------------------------
		/// <summary>
		/// The caller sets this before ShowDialog.
		/// </summary>
		public	TransactionValue	transactionValue { get; set; }
		/// <summary>
		/// True only when the purchase is paid. The billing stand-in answers unpaid, so it stays false.
		/// </summary>
		public	bool				completed { get; internal set; }

		public PurchaseDialog()
		{
			InitializeComponent();
		}

		//----------------------------------------------------------------
		// 独自定義メソッド
		//----------------------------------------------------------------
		private void PurchaseDialog_Load(object sender, EventArgs e)
		{
			string	url	= DataAPI.instance.appDefines.purchaseOptionUrl
						+ "?userName="		+ TextUtl.UrlEncode(transactionValue.userName, Encoding.UTF8)
						+ "&optionFax="		+ (transactionValue.optionFax ? "true" : "false")
						+ "&optionMail="	+ (transactionValue.optionMail ? "true" : "false");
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
