namespace Views
{
	using System;
	using System.Windows.Forms;

	//----------------------------------------------------------------
	// Class
	//----------------------------------------------------------------
	/// <summary>
	/// バージョン情報ダイアログ
	/// </summary>
	public partial class AboutDialog : Form
	{
		public AboutDialog()
		{
			InitializeComponent();

			// MainWindow creates this dialog once and shows it again on later clicks, so the text is
			// set here only.
			lblProductName.Text	= Application.ProductName;
			lblVersion.Text		= "バージョン " + ViewAPI.instance.appVersion;
		}

		//----------------------------------------------------------------
		// 独自定義メソッド
		//----------------------------------------------------------------
		private void btnOK_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
