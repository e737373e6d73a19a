// billing stand-in: see PurchaseDialogBase.cs (the payment page only; completed stays false, unpaid).
namespace OptionPurchase
{
	using System;
	using System.Text;

	using Data;
	using Utility;

	//----------------------------------------------------------------
	// Class
	//----------------------------------------------------------------
	/// <summary>
	/// FAX・メールオプションの購入ダイアログ
	/// </summary>
	public class PurchaseDialog : Views.PurchaseDialogBase
	{
		//----------------------------------------------------------------
		// 独自定義プロパティ
		//----------------------------------------------------------------
		/// <summary>
		/// The caller sets this before ShowDialog.
		/// </summary>
		public	TransactionValue	transactionValue { get; set; }

		public PurchaseDialog()
		{
		}

		/// <summary>
		/// Runs from the base constructor, before this class's constructor body, so it only sets
		/// the caption and hooks Load; transactionValue is not read yet.
		/// </summary>
		protected override void initializeDialog()
		{
			this.Text	= "オプション申込み";
			// Load fires at ShowDialog, after the caller has set transactionValue, so the URL is
			// built there.
			this.Load	+= new System.EventHandler(this.PurchaseDialog_Load);
		}

		//----------------------------------------------------------------
		// 独自定義メソッド
		//----------------------------------------------------------------
		private void PurchaseDialog_Load(object sender, EventArgs e)
		{
			// Requires transactionValue to be set, or this throws. Each flag is sent as the
			// literal text, e.g. fax only gives "&optionFax=true&optionMail=false".
			string	url	= DataAPI.instance.appDefines.purchaseOptionUrl
						+ "?userName="		+ TextUtl.UrlEncode(transactionValue.userName, Encoding.UTF8)
						+ "&optionFax="		+ (transactionValue.optionFax ? "true" : "false")
						+ "&optionMail="	+ (transactionValue.optionMail ? "true" : "false");
			showPurchasePage(url);
		}
	}
}
