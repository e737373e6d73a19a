namespace Views {
  partial class DataGetterPanelForAlzo {
    /// <summary> 
    /// 必要なデザイナ変数です。
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// 使用中のリソースをすべてクリーンアップします。
    /// </summary>
    /// <param name="disposing">マネージ リソースを破棄する場合は true、破棄しない場合は false です。</param>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows フォーム デザイナで生成されたコード

    /// <summary> 
    /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
    /// コード エディタで変更しないでください。
    /// </summary>
    private void InitializeComponent() {
      this.SuspendLayout();
      // 
      // DataGetterPanelForAlzo
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.blockPanelGettingTree1);
      this.Controls.Add(this.blockPanelByCource1);
      this.Name = "DataGetterPanelForAlzo";
      this.Size = new System.Drawing.Size(492, 513);
      this.ResumeLayout(false);

    }

    #endregion
  }
}
