using System;
using CommonTypes;

namespace BasicWidget
{
	/// <summary>
	/// リスト（ツリー）の取得中にそのリストを覆うパネル.
	/// 取得リクエストのエージェントモニターとして、進捗をバーと文字で表示する.
	///</summary>
	public class BlockPanelForList : BlockPanel, IAgentMonitor
	{
		private SSProgressBarSmall barProgress;
		private System.Windows.Forms.Label lblProgress;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public BlockPanelForList()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.barProgress = new BasicWidget.SSProgressBarSmall();
			this.lblProgress = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblProgress
			// 
			this.lblProgress.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.lblProgress.Name = "lblProgress";
			this.lblProgress.Size = new System.Drawing.Size(100, 36);
			this.lblProgress.TabIndex = 2;
			this.lblProgress.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// barProgress
			// 
			this.barProgress.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.barProgress.Name = "barProgress";
			this.barProgress.TabIndex = 3;
			// 
			// BlockPanelForList
			// 
			// 後に追加したものほど下に来る: バー、進捗文字、リンク、メッセージの順に下から並ぶ.
			this.Controls.Add(this.lblProgress);
			this.Controls.Add(this.barProgress);
			this.ResumeLayout(false);
		}

		#region IAgentMonitor
		/// <summary>
		/// ログの文字列を進捗文字として表示する.
		/// </summary>
		public void outputLog(string txt)
		{
			// The monitor is called from the fetch thread, so every label or bar update goes
			// through runOnGuiThread.
			runOnGuiThread(() => lblProgress.Text = txt);
		}

		/// <summary>
		/// 進捗の割合と文字を表示する. siteは1つのリストしか覆わないので使わない.
		/// </summary>
		public void setProgress(SourceWebSite site, ProgressInfo info)
		{
			runOnGuiThread(() =>
			{
				// The bar's maximum defaults to 100. Percentages outside 0 to 100 are drawn
				// clamped.
				barProgress.value = info.percent;
				lblProgress.Text = info.message;
			});
		}
		#endregion

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			// 取得を始めるたびに前回の進捗を消す.
			if (Visible)
			{
				// This runs after the base call has already resized the panel and brought it to
				// the front.
				barProgress.value = 0;
				lblProgress.Text = "";
			}
		}

		/// <summary>
		/// 取得スレッドから呼ばれるので、GUIスレッドへ回す. 取得スレッドは待たせない.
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
