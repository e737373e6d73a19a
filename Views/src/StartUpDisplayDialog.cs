namespace Views
{
	using System;
	using System.Windows.Forms;

	//----------------------------------------------------------------
	// Class
	//----------------------------------------------------------------
	/// <summary>
	/// 起動時の動きをごまかすためのダイアログ.
	/// MainWindow_Load shows it modeless before the activation and data loading and never closes
	/// it, so it closes itself once targetForm is first shown, which is after targetForm's Load has
	/// finished.
	/// </summary>
	public partial class StartUpDisplayDialog : Form
	{
		//----------------------------------------------------------------
		// 独自定義プロパティ
		//----------------------------------------------------------------
		/// <summary>
		/// The form this dialog covers. It must be set before Show.
		/// </summary>
		public	Form	targetForm { get; set; }

		public StartUpDisplayDialog()
		{
			InitializeComponent();
		}

		//----------------------------------------------------------------
		// 独自定義メソッド
		//----------------------------------------------------------------
		private void StartUpDisplayDialog_Load(object sender, EventArgs e)
		{
			targetForm.Shown += targetForm_Shown;
		}

		private void targetForm_Shown(object sender, EventArgs e)
		{
			targetForm.Shown -= targetForm_Shown;
			Close();
		}
	}
}
