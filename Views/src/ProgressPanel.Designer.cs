namespace Views {
  partial class ProgressPanel {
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

    #region コンポーネント デザイナで生成されたコード

    /// <summary> 
    /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
    /// コード エディタで変更しないでください。
    /// </summary>
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressPanel));
      this.lblProgress = new System.Windows.Forms.Label();
      this.groupBox = new System.Windows.Forms.GroupBox();
      this.barTaskNum = new BasicWidget.SSProgressBarSmall();
      this.lblTaskNum = new System.Windows.Forms.Label();
      this.txtTaskNum = new System.Windows.Forms.TextBox();
      this.btnCancel = new BasicWidget.SSButtonSizable();
      this.barProgress = new BasicWidget.SSProgressBarLarge();
      this.groupBox.SuspendLayout();
      this.SuspendLayout();
      // 
      // lblProgress
      // 
      this.lblProgress.AutoSize = true;
      this.lblProgress.Location = new System.Drawing.Point(6, 15);
      this.lblProgress.Name = "lblProgress";
      this.lblProgress.Size = new System.Drawing.Size(0, 12);
      this.lblProgress.TabIndex = 4;
      // 
      // groupBox
      // 
      this.groupBox.Controls.Add(this.barTaskNum);
      this.groupBox.Controls.Add(this.lblTaskNum);
      this.groupBox.Controls.Add(this.txtTaskNum);
      this.groupBox.Controls.Add(this.lblProgress);
      this.groupBox.Controls.Add(this.btnCancel);
      this.groupBox.Controls.Add(this.barProgress);
      this.groupBox.Dock = System.Windows.Forms.DockStyle.Fill;
      this.groupBox.Location = new System.Drawing.Point(0, 0);
      this.groupBox.Name = "groupBox";
      this.groupBox.Size = new System.Drawing.Size(370, 85);
      this.groupBox.TabIndex = 6;
      this.groupBox.TabStop = false;
      this.groupBox.Text = "サイト名";
      // 
      // barTaskNum
      // 
      this.barTaskNum.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("barTaskNum.BackgroundImage")));
      this.barTaskNum.imgOff = ((System.Drawing.Image)(resources.GetObject("barTaskNum.imgOff")));
      this.barTaskNum.imgOn = ((System.Drawing.Image)(resources.GetObject("barTaskNum.imgOn")));
      this.barTaskNum.Location = new System.Drawing.Point(176, 62);
      this.barTaskNum.Name = "barTaskNum";
      this.barTaskNum.Size = new System.Drawing.Size(188, 12);
      this.barTaskNum.TabIndex = 8;
      // 
      // lblTaskNum
      // 
      this.lblTaskNum.AutoSize = true;
      this.lblTaskNum.Location = new System.Drawing.Point(68, 62);
      this.lblTaskNum.Name = "lblTaskNum";
      this.lblTaskNum.Size = new System.Drawing.Size(66, 12);
      this.lblTaskNum.TabIndex = 7;
      this.lblTaskNum.Text = "残りリクエスト";
      // 
      // txtTaskNum
      // 
      this.txtTaskNum.Location = new System.Drawing.Point(134, 59);
      this.txtTaskNum.Name = "txtTaskNum";
      this.txtTaskNum.ReadOnly = true;
      this.txtTaskNum.Size = new System.Drawing.Size(40, 19);
      this.txtTaskNum.TabIndex = 6;
      // 
      // btnCancel
      // 
      this.btnCancel.ForeColor = System.Drawing.Color.White;
      this.btnCancel.Location = new System.Drawing.Point(3, 54);
      this.btnCancel.m_imgDisableLeft = ((System.Drawing.Bitmap)(resources.GetObject("btnCancel.m_imgDisableLeft")));
      this.btnCancel.m_imgDisableMid = ((System.Drawing.Bitmap)(resources.GetObject("btnCancel.m_imgDisableMid")));
      this.btnCancel.m_imgDisableRight = ((System.Drawing.Bitmap)(resources.GetObject("btnCancel.m_imgDisableRight")));
      this.btnCancel.m_imgMouseDownLeft = ((System.Drawing.Bitmap)(resources.GetObject("btnCancel.m_imgMouseDownLeft")));
      this.btnCancel.m_imgMouseDownMid = ((System.Drawing.Bitmap)(resources.GetObject("btnCancel.m_imgMouseDownMid")));
      this.btnCancel.m_imgMouseDownRight = ((System.Drawing.Bitmap)(resources.GetObject("btnCancel.m_imgMouseDownRight")));
      this.btnCancel.m_imgMouseOverLeft = ((System.Drawing.Bitmap)(resources.GetObject("btnCancel.m_imgMouseOverLeft")));
      this.btnCancel.m_imgMouseOverMid = ((System.Drawing.Bitmap)(resources.GetObject("btnCancel.m_imgMouseOverMid")));
      this.btnCancel.m_imgMouseOverRight = ((System.Drawing.Bitmap)(resources.GetObject("btnCancel.m_imgMouseOverRight")));
      this.btnCancel.m_imgNormalLeft = ((System.Drawing.Bitmap)(resources.GetObject("btnCancel.m_imgNormalLeft")));
      this.btnCancel.m_imgNormalMid = ((System.Drawing.Bitmap)(resources.GetObject("btnCancel.m_imgNormalMid")));
      this.btnCancel.m_imgNormalRight = ((System.Drawing.Bitmap)(resources.GetObject("btnCancel.m_imgNormalRight")));
      this.btnCancel.MinimumSize = new System.Drawing.Size(0, 28);
      this.btnCancel.mouseOveredColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(101)))));
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(59, 28);
      this.btnCancel.TabIndex = 5;
      this.btnCancel.Text = "キャンセル";
      this.btnCancel.textOffsetHeight = 8;
      this.btnCancel.UseVisualStyleBackColor = true;
      this.btnCancel.Visible = false;
      // 
      // barProgress
      // 
      this.barProgress.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("barProgress.BackgroundImage")));
      this.barProgress.imgOff = ((System.Drawing.Image)(resources.GetObject("barProgress.imgOff")));
      this.barProgress.imgOn = ((System.Drawing.Image)(resources.GetObject("barProgress.imgOn")));
      this.barProgress.Location = new System.Drawing.Point(3, 30);
      this.barProgress.Name = "barProgress";
      this.barProgress.Size = new System.Drawing.Size(361, 23);
      this.barProgress.TabIndex = 3;
      // 
      // ProgressPanel
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.groupBox);
      this.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
      this.Name = "ProgressPanel";
      this.Size = new System.Drawing.Size(370, 85);
      this.groupBox.ResumeLayout(false);
      this.groupBox.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion

    private BasicWidget.SSButtonSizable btnCancel;
    private System.Windows.Forms.Label lblProgress;
    private BasicWidget.SSProgressBarLarge barProgress;
    private System.Windows.Forms.GroupBox groupBox;
    private BasicWidget.SSProgressBarSmall barTaskNum;
    private System.Windows.Forms.Label lblTaskNum;
    private System.Windows.Forms.TextBox txtTaskNum;
  }
}
