/*
 * Shows a fixed message with two links and a close button. The links open the purchase and inquiry
 * URLs from appDefines, each built with the argument "popup".
 */
using System;
using CommonTypes;
using Data;
using Utility;
using BasicWidget;

namespace Views
{
  /// <summary>
  /// トライアル終了のメッセージダイアログ
  /// </summary>
  public partial class TrialClosingDialog : System.Windows.Forms.Form
  {
    /// <summary>
    /// ctor
    /// </summary>
    public TrialClosingDialog()
    {
      InitializeComponent();
    }

    private void linkPurchase_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
    {
      System.Diagnostics.Process.Start(DataAPI.instance.appDefines.purchaseUrl("popup"));
    }

    private void linkInquire_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
    {
      System.Diagnostics.Process.Start(DataAPI.instance.appDefines.inquiryUrl("popup"));
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
      // The designer sets ControlBox to false, so this button is the form's own way to close.
      Close();
    }
  }
}
