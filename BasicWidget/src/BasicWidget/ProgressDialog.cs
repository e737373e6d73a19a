using System;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

namespace BasicWidget
{
	/// <summary>
	/// 時間のかかる処理を非GUIスレッドで実行し、その間モーダルで表示する進捗ダイアログ.
	///</summary>
	public partial class ProgressDialog : Form, IProgressDialog
	{
		#region instance
		private static ProgressDialog m_instance;
		/// <summary>
		/// 共有インスタンス. 最初の参照時（閉じて破棄された後も）に作る.
		/// </summary>
		public static ProgressDialog instance
		{
			get
			{
				if (m_instance == null || m_instance.IsDisposed)
				{
					m_instance = new ProgressDialog();
				}
				return m_instance;
			}
		}
		#endregion

		/// <summary>
		/// キャンセルボタンが押されたか. showAsyncNonGuiThreadの開始ごとにfalseへ戻る.
		/// </summary>
		private volatile bool m_cancelButtonClicked;

		/// <summary>
		/// 実行中の処理. 処理中はnull以外で、その間ユーザー操作では閉じない.
		/// </summary>
		private Action m_work;
		private Exception m_workException;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ProgressDialog()
		{
			InitializeComponent();
		}

		#region IProgressDialog
		///<see cref="IProgressDialog.isCancelButtonClicked"/>
		public bool isCancelButtonClicked
		{
			get { return m_cancelButtonClicked; }
		}

		///<see cref="IProgressDialog.setMessage"/>
		public void setMessage(string message)
		{
			runOnGuiThread(() => lblMessage.Text = message);
		}

		///<see cref="IProgressDialog.progress"/>
		public void progress(int percent)
		{
			runOnGuiThread(() =>
			{
				// ProgressBarは範囲外の値で例外を投げるので範囲内に収める.
				barProgress.Value = Math.Max(barProgress.Minimum, Math.Min(barProgress.Maximum, percent));
			});
		}

		///<see cref="IProgressDialog.progress(int,string)"/>
		public void progress(int percent, string message)
		{
			progress(percent);
			setMessage(message);
		}
		#endregion

		/// <summary>
		/// workを非GUIスレッドで実行し、終わるまでこのダイアログをモーダルで表示する.
		/// 処理が終わるとダイアログは閉じ、このメソッドから戻る. 処理内の例外は呼び出し元のスレッドで投げ直す.
		/// </summary>
		/// <param name="work">実行する処理. isCancelButtonClickedを見て途中で終わってよい.</param>
		/// <param name="cancelable">キャンセルボタンを表示するか</param>
		/// <param name="showProgress">進捗（progressで渡す割合）をバーで表示するか. falseなら処理中であることだけを示す.</param>
		public void showAsyncNonGuiThread(Action work, bool cancelable, bool showProgress)
		{
			// Reset before showing, so a cancel or exception from the previous run does not carry
			// over.
			m_cancelButtonClicked = false;
			m_workException = null;
			m_work = work;

			btnCancel.Visible = cancelable;
			// Re-enabled because btnCancel_Click disabled it in an earlier run.
			btnCancel.Enabled = true;
			barProgress.Style = showProgress ? ProgressBarStyle.Blocks : ProgressBarStyle.Marquee;
			barProgress.Value = 0;

			try
			{
				// 処理の開始をメッセージとして積んでからShowDialogする. 開始はダイアログの
				// メッセージループの中になるので、処理がすぐ終わってもCloseが確実に届く.
				if (!IsHandleCreated) { CreateHandle(); }
				BeginInvoke((Action)startWork);
				ShowDialog();
			}
			finally
			{
				// Cleared even if ShowDialog throws, so FormClosing no longer blocks the user from
				// closing.
				m_work = null;
			}

			if (m_workException != null)
			{
				// Rethrown on the calling thread while keeping the worker's stack trace.
				ExceptionDispatchInfo.Capture(m_workException).Throw();
			}
		}

		/// <summary>
		/// m_workを非GUIスレッドで開始する. 終わったらダイアログを閉じる.
		/// </summary>
		private void startWork()
		{
			Action work = m_work;
			// Reads m_work once and does nothing if no work is set.
			if (work == null) { return; }

			Thread thread = new Thread(() =>
			{
				try
				{
					work();
				}
				catch (Exception ex)
				{
					// Stored before the closing BeginInvoke, so it is set by the time ShowDialog
					// returns.
					m_workException = ex;
				}
				// BeginInvokeなので、処理中に投げたsetMessage等の後に閉じる.
				BeginInvoke((Action)(() =>
				{
					m_work = null;
					Close();
				}));
			});
			// A background thread does not keep the process alive if the work never finishes.
			thread.IsBackground = true;
			// Excel出力などCOMを使う処理があるのでSTAにする.
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
		}

		#region Event
		private void ProgressDialog_FormClosing(object sender, FormClosingEventArgs e)
		{
			// 処理中はユーザー操作（Alt+F4等）では閉じない. キャンセル可能ならキャンセル扱い.
			if (m_work != null && e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				// A user close counts as cancel only when the cancel button is shown. Otherwise it
				// is ignored.
				if (btnCancel.Visible) { btnCancel_Click(this, EventArgs.Empty); }
			}
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			// This only sets the flag. The work has to poll isCancelButtonClicked to stop.
			m_cancelButtonClicked = true;
			btnCancel.Enabled = false;
		}
		#endregion

		/// <summary>
		/// GUIスレッドで実行する. 処理スレッドを待たせないようにBeginInvokeを使う.
		/// </summary>
		private void runOnGuiThread(Action action)
		{
			if (InvokeRequired)
			{
				BeginInvoke(action);
			}
			else
			{
				action();
			}
		}
	}
}
