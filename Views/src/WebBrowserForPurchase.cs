/*
 * Browser control locked to one page: setting firstPageURL navigates there, and every other
 * navigation is cancelled, with http and https targets handed to the system's default handler
 * instead.
 */
namespace Views
{
	using System;
	using System.Windows.Forms;
	using System.ComponentModel;

	using BasicWidget;
	using Data;
	using CommonTypes;
	using Utility;
	using Activation;
	using OptionPurchase;

	//----------------------------------------------------------------
	// Class
	//----------------------------------------------------------------
	internal class WebBrowserForPurchase : WebBrowser 
	{
		string	m_firstPageURL;

		[DefaultValue((string)null)]
		public	string	firstPageURL
		{
			get { return m_firstPageURL; }
			set
			{
				m_firstPageURL = value;
				displayFirstPage();
			}
		}

		public WebBrowserForPurchase()
		{
			InitializeComponent();
		}

		void	displayFirstPage()
		{
			Navigate(firstPageURL);
		}

		void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// webBrowser
			// 
			this.AllowWebBrowserDrop = false;
			this.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(WebBrowserForPurchase_Navigating);
			this.ResumeLayout(false);
		}

		private void	WebBrowserForPurchase_Navigating(object sender, WebBrowserNavigatingEventArgs e)
		{
			// In the designer, no navigation is blocked.
			if (DesignMode) { return; }

			// Exact string comparison with the absolute URI. For example, a link to another https
			// page is cancelled here and opened outside, while a mailto link is cancelled and
			// dropped.
			if (e.Url.AbsoluteUri != firstPageURL  &&
				!string.IsNullOrEmpty(e.Url.AbsoluteUri)
			) {
				e.Cancel = true;
				if (isWebUrl(e.Url)) {
					System.Diagnostics.Process.Start(e.Url.AbsoluteUri);
				}
			}
		}

		private static bool	isWebUrl(Uri url)
		{
			return url != null  &&  url.IsAbsoluteUri  &&
				(url.Scheme == Uri.UriSchemeHttp  ||  url.Scheme == Uri.UriSchemeHttps);
		}
	}
}
