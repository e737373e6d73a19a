namespace Views
{
	using System;
	using System.Windows.Forms;

	//----------------------------------------------------------------
	// Class
	//----------------------------------------------------------------
	/// <summary>
	/// 無料版のアクティベーション失敗のメッセージダイアログ
	/// </summary>
	public partial class ActivationErrorDialog : Form
	{
		public ActivationErrorDialog()
		{
			InitializeComponent();
		}

		//----------------------------------------------------------------
		// 独自定義メソッド
		//----------------------------------------------------------------
		private void btnOK_Click(object sender, EventArgs e)
		{
			// No DialogResult is set, so a ShowDialog caller gets Cancel; this dialog only reports
			// the failure and offers no choice.
			Close();
		}
	}
}
