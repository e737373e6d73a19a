// billing stand-in: payment is the vendor's outside billing service, which can't be reached from
// here. This dialog only shows the vendor's payment page and answers unpaid: nothing in the program
// sets completed to true (its setter is internal, so only a call from this assembly can).
namespace Views
{
	using System;
	using System.Windows.Forms;

	//----------------------------------------------------------------
	// Class
	//----------------------------------------------------------------
	/// <summary>
	/// 購入ダイアログの共通部分（支払いページと閉じるボタン）。
	/// OptionPurchase, OptionSitePurchase, GettableNumPurchase の PurchaseDialog が継承する
	/// </summary>
	public partial class PurchaseDialogBase : Form
	{
		//----------------------------------------------------------------
		// 独自定義プロパティ
		//----------------------------------------------------------------
		/// <summary>
		/// True only when the purchase is paid. The billing stand-in answers unpaid, so it stays false.
		/// </summary>
		public	bool	completed { get; internal set; }

		public PurchaseDialogBase()
		{
			// The dialog's own controls join while the layout is still suspended, so the form scales
			// them together with the page and the close button, once. (Mono scales the base controls
			// a second time if a subclass sets AutoScaleDimensions again after this constructor.)
			this.SuspendLayout();
			InitializeComponent();
			initializeDialog();
			this.ResumeLayout(false);
		}

		//----------------------------------------------------------------
		// 子クラスでオーバーライド
		//----------------------------------------------------------------
		/// <summary>
		/// Sets the dialog's caption, its Load handler and any controls of its own. It runs in this
		/// constructor, before the subclass constructor body, so it must not read fields that body sets.
		/// </summary>
		protected virtual void initializeDialog()
		{
		}

		//----------------------------------------------------------------
		// 独自定義メソッド
		//----------------------------------------------------------------
		/// <summary>
		/// Shows the payment page at url.
		/// </summary>
		protected void showPurchasePage(string url)
		{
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
