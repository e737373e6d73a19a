// billing stand-in: see PurchaseDialogBase.cs (the payment page only; completed stays false, unpaid).
namespace GettableNumPurchase
{
	using System;
	using System.Collections.Generic;
	using System.Text;

	using Data;
	using Utility;

	//----------------------------------------------------------------
	// Class
	//----------------------------------------------------------------
	/// <summary>
	/// 取得件数追加の購入ダイアログ
	/// </summary>
	public partial class PurchaseDialog : Views.PurchaseDialogBase
	{
		TransactionValue	m_transactionValue;
		/// <summary>
		/// The package sizes of TransactionValue.prices, in the order of the combo box items.
		/// </summary>
		List<int>			m_nums;

		public PurchaseDialog(TransactionValue transactionValue)
		{
			m_transactionValue	= transactionValue;
		}

		protected override void initializeDialog()
		{
			InitializeComponent();
		}

		//----------------------------------------------------------------
		// 独自定義メソッド
		//----------------------------------------------------------------
		private void PurchaseDialog_Load(object sender, EventArgs e)
		{
			// The caller leaves num at the smallest package; the user picks one of the packages here.
			m_nums	= new List<int>(TransactionValue.prices.Keys);
			foreach (int num in m_nums) {
				cmbNum.Items.Add(TextUtl.convertNumericString(num) + "件（" + TextUtl.convertNumericString(TransactionValue.prices[num]) + "円）");
			}
			// Selecting raises SelectedIndexChanged, which shows the payment page.
			cmbNum.SelectedIndex	= m_nums.IndexOf(m_transactionValue.num);
		}

		private void cmbNum_SelectedIndexChanged(object sender, EventArgs e)
		{
			m_transactionValue.num	= m_nums[cmbNum.SelectedIndex];

			string	url	= DataAPI.instance.appDefines.purchaseGettableNum
						+ "?userName="	+ TextUtl.UrlEncode(m_transactionValue.userName, Encoding.UTF8)
						+ "&num="		+ m_transactionValue.num
						+ "&price="		+ m_transactionValue.price;
			showPurchasePage(url);
		}
	}
}
