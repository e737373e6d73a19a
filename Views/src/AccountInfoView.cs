namespace Views
{
	using System.Drawing;
	using System.Windows.Forms;

	using Data;
	using Utility;
	using Activation;

	//----------------------------------------------------------------
	// Class
	//----------------------------------------------------------------
	/// <summary>
	/// TopSideView に表示するアカウント情報
	/// </summary>
	public partial class AccountInfoView : UserControl
	{
		public AccountInfoView()
		{
			InitializeComponent();
			// The course and the remaining count change after the side view is shown (activation from
			// the menu, a collection's report, a purchase), so the view follows both events too.
			ActivationValuesBase.instance.activationStateChanged		+= (sender, e) => activationValuesChanged();
			ActivationValuesBase.instance.remainGettableNumChanged	+= (sender, e) => activationValuesChanged();
		}

		//----------------------------------------------------------------
		// 独自定義メソッド
		//----------------------------------------------------------------
		/// <summary>
		/// TopSideView.preparePageView calls this each time the side view is shown.
		/// </summary>
		public void updateDisplay()
		{
			IActivationValues	values	= DataAPI.instance.activationValues;

			lblUserName.Text	= "ユーザー名: " + DataAPI.instance.userName;

			// The trial is shown as 無料版 instead of the course name, as in MainWindow's title bar.
			string	strState	= EnumUtl.getDisplayName(values.activateState);
			if (values.isTrial) {
				strState	= "無料版";
			}
			lblCourse.Text		= "コース: " + strState;

			// A negative remaining count is left out, as in MainWindow's title bar.
			if (values.remainGettableNum >= 0) {
				lblRemainNum.Text	= "今月取得可能件数: 残り" + TextUtl.convertNumericString(values.remainGettableNum) + "件";
			}
			else {
				lblRemainNum.Text	= "";
			}

			this.BackgroundImage	= values.isTrial ? Properties.Resources.account_info_trial : Properties.Resources.account_info;
			picPlan.Image			= getPlanImage(values);
		}

		/// <summary>
		/// The events come from worker threads too (the activation, a collection's report), so the
		/// update runs on the view's own thread once it has a window.
		/// </summary>
		private void	activationValuesChanged()
		{
			if (InvokeRequired) {
				BeginInvoke(new MethodInvoker(updateDisplay));
				return;
			}
			updateDisplay();
		}

		private static Image	getPlanImage(IActivationValues values)
		{
			if (values.isTrial) { return Properties.Resources.plan_trial; }

			switch (values.activateState) {
				case ActivationState.basic:		return Properties.Resources.plan_basic;
				case ActivationState.standard:	return Properties.Resources.plan_standard;
				case ActivationState.premium:	return Properties.Resources.plan_premium;
				case ActivationState.super:		return Properties.Resources.plan_super;
			}
			// The other states have no plan image; the course label still names them.
			return null;
		}
	}
}
