/*
 * Collects an e-mail address, plus a password in product mode, posts them to the activation URL
 * and turns the reply into the shared activation values held by DataAPI. Showing the dialog loads
 * the stored credentials and, on startup with both fields filled, clicks the activation button by
 * itself. The click handler disables the controls, runs applicationActivate either directly or
 * through the progress dialog, re-enables the controls, then either saves the credentials and
 * closes or shows an error. applicationActivate reports back only through activationState,
 * m_lastMessage and m_errorOnTrial, which the click handler reads after that call.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using CommonTypes;
using Utility;
using BasicWidget;
using Activation;
using Data;

namespace Views
{
	public partial class ActivationDialog : Form
	{
		/// <summary>
		/// Set directly by the constructor to Product, so the designer layout is kept and the
		/// setter's layout changes do not run.
		/// </summary>
		private ApplicationMode m_appMode;
		private HTMLGetterSimple m_htmlGetter;
		/// <summary>
		/// Reused for every attempt and cleared before each request is built.
		/// </summary>
		private Dictionary<string, string> m_postData;
		/// <summary>
		/// Message shown on failure; if it is still empty, the click handler swaps in a generic
		/// connection error.
		/// </summary>
		private string m_lastMessage;
		/// <summary>
		/// True whenever the reply marks a trial, even one that succeeds; on failure it routes the
		/// message to ActivationErrorDialog instead of a message box.
		/// </summary>
		private bool m_errorOnTrial;

		/// <summary>
		/// Reads and writes the shared value in DataAPI, so other code sees the result; InvalidUser
		/// is the failure marker throughout this class.
		/// </summary>
		private ActivationState activationState
		{
			get { return DataAPI.instance.activationValues.activateState; }
			set { DataAPI.instance.activationValues.activateState = value; }
		}

		public ApplicationMode appMode
		{
			// Trial hides and empties the password, moves the button up to 59 and shows the
			// free-use panel at 89; Product restores the designer layout; any other value throws
			// ArgumentException.
			set
			{
				m_appMode = value;
				switch (m_appMode)
				{
				case ApplicationMode.Trial:
					this.Text = "無料版の利用";
					txtPassword.Text = "";
					txtPassword.Visible = false;
					lblPassword.Visible = false;
					lblExplain.Text = "無料版DL時にご登録いただいたメールアドレスを入力してください。";
					btnActivation.Top = 59;
					btnActivation.Text = "無料版を利用";
					panelFree.Top = 89;
					panelFree.Visible = true;
					break;
				case ApplicationMode.Product:
					this.Text = "製品版のアクティベーション";
					txtPassword.Visible = true;
					lblPassword.Visible = true;
					lblExplain.Text = "お申込み時に登録したメールアドレスとパスワードを入力してください。";
					btnActivation.Top = 89;
					btnActivation.Text = "アクティベーション";
					panelFree.Visible = false;
					break;
				default: throw new ArgumentException();
				}
			}
			get { return m_appMode; }
		}

		/// <summary>
		/// Set by the caller before showing; it shows the back button and allows the automatic
		/// activation.
		/// </summary>
		public bool onStartUp { get; set; }

		/// <summary>
		/// True only while a startup auto-click is running; it skips the progress dialog and the
		/// success message box.
		/// </summary>
		public bool autoStart { get; private set; }

		public ActivationDialog()
		{
			InitializeComponent();
			m_appMode = ApplicationMode.Product;
			m_postData = new Dictionary<string, string>();
			m_htmlGetter = new HTMLGetterSimple();
		}

		private void applicationActivate(IProgressDialog progress)
		{
			// Starts from a failed state with the default edition, so a cancel, an empty reply or
			// an exception all leave InvalidUser.
			DataAPI.instance.activationValues.edition = TorvotiaEdition.torvotia;
			activationState = ActivationState.InvalidUser;
			m_lastMessage = "";
			m_errorOnTrial = false;

			try
			{
				m_postData.Clear();
				m_postData["email"] = txtUserName.Text;
				m_postData["password"] = txtPassword.Text;
				if (progress.isCancelButtonClicked) { return; }

				string retVal = m_htmlGetter.getHTMLWithPost(DataAPI.instance.appDefines.activationUrl, "UTF-8", m_postData);
				if (progress.isCancelButtonClicked) { return; }

				// An empty reply leaves m_lastMessage empty, so the generic connection message is
				// shown.
				if (string.IsNullOrEmpty(retVal)) { return; }

				Dictionary<string, string> retValues = TextUtl.jsonToDic(retVal);
				if (retValues.ContainsKey("Name"))
				{
					DataAPI.instance.activationValues.userName = retValues["Name"];
				}
				else
				{
					DataAPI.instance.activationValues.userName = txtUserName.Text;
				}

				if (retValues.ContainsKey("Msg"))
				{
					m_lastMessage = retValues["Msg"];
				}

				// The state comes from the Course value's enum member name; a name that matches no
				// member makes Enum.Parse throw, and the catch below turns that into InvalidUser.
				if (retValues.ContainsKey("Course"))
				{
					if (retValues.ContainsKey("AvailableSites"))
					{
						DataAPI.setEnableSitesOnCustom(retValues["AvailableSites"]);
					}

					activationState = (ActivationState)Enum.Parse(typeof(ActivationState), retValues["Course"]);
				}

				if (retValues.ContainsKey("Trial"))
				{
					// Edition lookup failures are ignored, leaving the default edition set above.
					if (Convert.ToBoolean(retValues["Trial"]))
					{
						if (retValues.ContainsKey("Edition"))
						{
							string value = retValues["Edition"];
							try
							{
								TorvotiaEdition edition = (TorvotiaEdition)EnumUtl.getValueFromDisplayName(typeof(TorvotiaEdition), value);
								DataAPI.instance.activationValues.edition = edition;
							}
							catch { }
						}

						m_errorOnTrial = true;
						DataAPI.instance.activationValues.isTrial = true;
						// The first trial e-mail is remembered; a later trial reply for another
						// address, for example stored a@x and typed b@x, overrides the message and
						// forces InvalidUser.
						string trialUserName = DataAPI.instance.activationValues.trialUserName;
						if (string.IsNullOrEmpty(trialUserName))
						{
							DataAPI.instance.activationValues.trialUserName = txtUserName.Text;
						}
						else if (trialUserName != txtUserName.Text)
						{
							m_lastMessage = "無料版は1人のお客様につき1度までのご利用とさせて頂いております。\r\nぜひ製品版の導入をご検討ください。";
							activationState = ActivationState.InvalidUser;
						}
					}
					else
					{
						DataAPI.instance.activationValues.isTrial = false;
					}
				}

				DataAPI.instance.activationGetter.parseOption(retValues);
			}
			catch(Exception)
			{
				activationState = ActivationState.InvalidUser;
				m_lastMessage = "";
			}
		}

		/// <summary>
		/// Only the e-mail is required; an empty password is still sent.
		/// </summary>
		public bool isActivatable()
		{
			if (string.IsNullOrEmpty(txtUserName.Text)) { return false; }
			return true;
		}

		private void reflectUserDataFromRegistry()
		{
			this.txtUserName.Text = DataAPI.instance.userName;
			this.txtPassword.Text = DataAPI.instance.userPass;
		}

		/// <summary>
		/// A trial stores a null password. A first-time or changed e-mail sends an Info report; an
		/// unchanged one sends none.
		/// </summary>
		private void reflectUserDataToRegistry()
		{
			string oldUserName = DataAPI.instance.userName;
			DataAPI.instance.userName = txtUserName.Text;
			if (DataAPI.instance.activationValues.isTrial)
			{
				DataAPI.instance.userPass = null;
			}
			else
			{
				DataAPI.instance.userPass = txtPassword.Text;
			}

			if (string.IsNullOrEmpty(oldUserName))
			{
				string mes = "UserName input: " + txtUserName.Text;
				DataAPI.instance.reportSender.sendReport(txtUserName.Text, txtPassword.Text, ReportLevel.Info, mes, true);
			}
			else if (oldUserName != txtUserName.Text)
			{
				string mes = "UserName changed: " + oldUserName + " => " + txtUserName.Text;
				DataAPI.instance.reportSender.sendReport(txtUserName.Text, txtPassword.Text, ReportLevel.Info, mes, true);
			}
		}


		#region ----event handler----
		private void ActivationDialog_VisibleChanged(object sender, EventArgs e)
		{
			if (this.Visible)
			{
				reflectUserDataFromRegistry();
				btnBack.Visible = onStartUp;
				
				autoStart = onStartUp;
				// Auto-activation needs onStartUp, an e-mail and a password; DoEvents lets the
				// dialog paint before the simulated click.
				if (autoStart && isActivatable() && !string.IsNullOrEmpty(txtPassword.Text))
				{
					Application.DoEvents();
					btnActivation.PerformClick();
				}
				else
				{
					autoStart = false;
				}
			}
		}

		private void btnActivation_Click(object sender, EventArgs e)
		{
			if (!isActivatable())
			{
				MessageBox.Show("ユーザー名（メールアドレス）を入力してください。", "アクティベーション", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// Disables only the form's direct children; the panel's children stay inside their
			// disabled panel.
			foreach (Control ctrl in this.Controls)
			{
				ctrl.Enabled = false;
			}

			if (autoStart)
			{
				applicationActivate(new ProgressDialogDummy());
			}
			else
			{
				ProgressDialog.instance.setMessage("アクティベーション処理中・・・");
				ProgressDialog.instance.showAsyncNonGuiThread(() =>
				{
					applicationActivate(ProgressDialog.instance);
				}, false, false);
			}

			foreach (Control ctrl in this.Controls)
			{
				ctrl.Enabled = true;
			}

			// Any state other than InvalidUser counts as success.
			if (activationState != ActivationState.InvalidUser)
			{
				reflectUserDataToRegistry();
				activationSucceeded();
			}
			else
			{
				if (string.IsNullOrEmpty(m_lastMessage))
				{
					m_lastMessage = "サーバーに到達できませんでした。ファイアーウォールなどで接続がブロックされていないかご確認ください。";
				}

				// A trial failure shows the message alone; other failures append the resource
				// error text.
				if (m_errorOnTrial)
				{
					string mes = m_lastMessage;
					ActivationErrorDialog dlg = new ActivationErrorDialog();
					dlg.lblMessage.Text = mes;
					dlg.ShowDialog();
				}
				else
				{
					string mes = m_lastMessage + "\n\n" + Properties.Resources.ActivationErrorMessage;
					MessageBox.Show(mes, "アクティベーション失敗", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				// Later attempts are manual and get the progress dialog.
				autoStart = false;
			}
		}

		private void activationSucceeded()
		{
			if (!autoStart)
			{
				// Trial replies use a fixed free-version label instead of the state's display
				// name.
				string mes = EnumUtl.getDisplayName(activationState) + "として起動します。\r\nご使用ありがとうございます。";
				if (DataAPI.instance.activationValues.isTrial)
				{
					mes = "無料版" + "として起動します。\r\nご使用ありがとうございます。";
				}
				MessageBox.Show(mes, "アクティベーション成功", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			Close();
		}

		private void btnBack_Click(object sender, EventArgs e)
		{
			// Retry plus InvalidUser tells the caller no activation happened.
			DialogResult = DialogResult.Retry;
			activationState = ActivationState.InvalidUser;
			Close();
		}
		#endregion ----event handler----

		private void linkFree_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Opens the page in the default handler through Process.Start.
			Process.Start(DataAPI.instance.appDefines.baseUrlSsl + "free_from_app?utm_source=vector&utm_medium=download");
		}
	}
}
