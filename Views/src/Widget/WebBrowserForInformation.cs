/*
 * Shows one configured information page in an embedded browser: every other navigation is
 * cancelled, and http or https links open in the default browser instead. The control starts
 * hidden and is shown only after a page loads whose title lacks "404".
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Views.Widget {
	/// <summary>
	/// インフォメーション用
	/// </summary>
	public class WebBrowserForInformation : WebBrowser {
		#region 変数
		/// <summary>デザイナサポート用</summary>
		private IContainer components = null;
		#endregion

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public WebBrowserForInformation() {
			// Wires both event handlers; without this call no navigation is filtered and the
			// control never becomes visible.
			InitializeComponent();
		}
		#endregion

		#region メソッド
		/// <summary>
		/// 各ナビゲーション開始前に発生する
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void WebBrowserForInformation_Navigating(object sender, WebBrowserNavigatingEventArgs e) {
			// リンク先がないページへのアクセスは必ず取り消し
			if (string.IsNullOrEmpty(e.Url.ToString())) {
				e.Cancel = true;
				return;
			}

			// 指定外アドレスへのアクセスは取り消し、かつ既定のブラウザで開く
			if (e.Url.ToString() != Data.DataAPI.instance.appDefines.infomationURL) {
				// The comparison is exact string equality, so the same address with a different
				// query or trailing slash is also cancelled.
				e.Cancel = true;
				if (e.Url.Scheme == Uri.UriSchemeHttp || e.Url.Scheme == Uri.UriSchemeHttps) {
					// Other schemes, such as mailto or file, are cancelled without being opened
					// anywhere.
					Process.Start(e.Url.ToString());
				}
			}
		}

		/// <summary>
		/// ドキュメントの解析を完了時に発生する
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void WebBrowserForInformation_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e) {

			// 404ページでなければ、Visibleをtrueとする
			if (!Regex.IsMatch(this.DocumentTitle, "404")) {
				// "404" is matched anywhere in the title, so a title like "Error 404 Not Found"
				// keeps the control hidden.
				this.Visible = true;
			}
		}
		#endregion

		#region コンポーネント デザイナで生成されたコード
		/// <summary>
		///  デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent() {
			this.SuspendLayout();
			// 
			// WebBrowserForInformation
			// 
			this.AllowWebBrowserDrop = false;
			this.IsWebBrowserContextMenuEnabled = false;
			this.ScriptErrorsSuppressed = true;
			this.ScrollBarsEnabled = false;
			this.Size = new System.Drawing.Size(373, 100);
			this.Visible = false;
			this.WebBrowserShortcutsEnabled = false;
			this.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.WebBrowserForInformation_Navigating);
			this.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.WebBrowserForInformation_DocumentCompleted);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
