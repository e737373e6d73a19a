/*
 * A small dialog: its link opens the inquiry URL built by DataAPI with "popup", and its button
 * closes it.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using Data;
using BasicWidget;

namespace Views
{
	public partial class InquireDialog : Form
	{
		public InquireDialog()
		{
			InitializeComponent();
		}

		private void linkInquire_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			Process.Start(DataAPI.instance.appDefines.inquiryUrl("popup"));
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
