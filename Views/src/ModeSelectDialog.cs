/*
 * Start-up dialog asking whether to run the product or the trial. Each button records its mode in
 * selectedMode, sets DialogResult.OK and closes, so a caller reads selectedMode after ShowDialog.
 */
namespace Views
{
	using System;
	using System.Windows.Forms;

	using Utility;
	using Activation;

	//----------------------------------------------------------------
	// Class
	//----------------------------------------------------------------
	public partial class ModeSelectDialog : Form
	{
		//----------------------------------------------------------------
		// 独自定義プロパティ
		//----------------------------------------------------------------
		public	ApplicationMode	selectedMode { get; set; }

		public ModeSelectDialog()
		{
			InitializeComponent();

			// None remains the answer unless a button is pressed.
			selectedMode = ApplicationMode.None;
			// Replaces the designer's title with the product name.
			Text = Application.ProductName;
		}

		//----------------------------------------------------------------
		// 独自定義メソッド
		//----------------------------------------------------------------
		private void btnProduct_Click(object sender, EventArgs e)
		{
			selectedMode = ApplicationMode.Product;
			DialogResult = DialogResult.OK;
			Close();
		}

		private void btnTrial_Click(object sender, EventArgs e)
		{
			selectedMode = ApplicationMode.Trial;
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
