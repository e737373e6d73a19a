// billing stand-in: payment is the vendor's outside billing service, which can't be reached from
// here. This dialog only shows the vendor's payment page and answers unpaid: nothing in the program
// sets completed to true (its setter is internal, so only a call from this assembly can).
namespace GettableNumPurchase
{
	using System;
	using System.Collections.Generic;
	using System.Text;
	using System.Windows.Forms;

	using Data;
	using Utility;

	//----------------------------------------------------------------
	// Class
	//----------------------------------------------------------------
	/// <summary>
	/// 取得件数追加の購入ダイアログ
	/// </summary>
	public partial class PurchaseDialog : Form
	{
		TransactionValue	m_transactionValue;
		/// <summary>
		/// The package sizes of TransactionValue.prices, in the order of the combo box items.
		/// </summary>
		List<int>			m_nums;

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
