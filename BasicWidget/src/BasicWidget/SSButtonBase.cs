/*
 * Base button that hooks its own Click handler and exposes an address string built from the
 * nearest enclosing page view or form plus the button's own name. The constructor runs
 * InitializeComponent and then sets sendDeskMetricsEvent to true, matching the designer default.
 */
using System;
using System.Windows.Forms;
using Utility;

namespace BasicWidget
{
	/// <summary>
	/// S&S内で使用するボタンの基底. ClickでActionを起動できるようにする事を中心に.
	///</summary>
	public class SSButtonBase : Button
	{
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.Click += new System.EventHandler(SSButtonBase_Click);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// デスクメトリクスイベントを送るか否か
		/// </summary>
		[System.ComponentModel.DefaultValue(true)]
		public bool sendDeskMetricsEvent { get; set; }

		private string m_address;
		/// <summary>
		/// アドレス
		/// </summary>
		public virtual string address
		{
			get
			{
				// The value is built on first read and then cached. Because "/" + Name is always
				// appended, m_address is never empty afterwards, so later reads reuse it even if
				// the parent changes. Example: button okButton inside form MainForm gives
				// "MainForm/okButton". If no page view or form ancestor exists, or the button has
				// no parent yet, the cached value is just "/okButton".
				if (string.IsNullOrEmpty(m_address))
				{
					for (Control p = Parent; p != null; p = p.Parent)
					{
						if (p is CommonTypes.IPageView || p is Form)
						{
							m_address += p.Name;
							break;
						}
					}
					m_address += "/" + Name;
				}
				return m_address;
			}
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SSButtonBase()
		{
			InitializeComponent();
			sendDeskMetricsEvent = true;
		}

		private void SSButtonBase_Click(object sender, EventArgs e)
		{
		}
	}
}
