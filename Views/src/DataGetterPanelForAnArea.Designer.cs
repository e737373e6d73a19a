using System.Drawing;

using DataGetter;
using CommonTypes;
using Utility;
using Data;
using BasicWidget;

namespace Views
{
  /// <summary>
  /// 地域指定取得画面
  /// </summary>
  partial class DataGetterPanelForAnArea
  {
    /// <summary> 
    /// 必要なデザイナ変数です。
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// 使用中のリソースをすべてクリーンアップします。
    /// </summary>
    /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region コンポーネント デザイナで生成されたコード

    /// <summary> 
    /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
    /// コード エディタで変更しないでください。
    /// </summary>
    private void InitializeComponent()
    {
      this.SuspendLayout();
      // 
      // blockPanelByCource1
      // 
      this.blockPanelByCource1.labelText = "この機能はプレミアムコース以上のご購入でご利用いただけます";
      // 
      // DataGetterPanelForAnArea
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "DataGetterPanelForAnArea";
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion
  }
}
