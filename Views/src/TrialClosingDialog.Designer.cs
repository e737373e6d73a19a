using System;
using System.ComponentModel;
using System.Drawing;
using BasicWidget;

namespace Views
{
  partial class TrialClosingDialog
  {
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

    #region Windows フォーム デザイナで生成されたコード

    /// <summary>
    /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
    /// コード エディタで変更しないでください。
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrialClosingDialog));
      this.btnOK = new BasicWidget.SSButtonSizable();
      this.linkPurchase = new System.Windows.Forms.LinkLabel();
      this.label1 = new System.Windows.Forms.Label();
      this.linkInquire = new System.Windows.Forms.LinkLabel();
      this.label2 = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // btnOK
      // 
      this.btnOK.ForeColor = System.Drawing.Color.White;
      this.btnOK.Location = new System.Drawing.Point(402, 149);
      this.btnOK.m_imgDisableLeft = ((System.Drawing.Bitmap)(resources.GetObject("btnOK.m_imgDisableLeft")));
      this.btnOK.m_imgDisableMid = ((System.Drawing.Bitmap)(resources.GetObject("btnOK.m_imgDisableMid")));
      this.btnOK.m_imgDisableRight = ((System.Drawing.Bitmap)(resources.GetObject("btnOK.m_imgDisableRight")));
      this.btnOK.m_imgMouseDownLeft = ((System.Drawing.Bitmap)(resources.GetObject("btnOK.m_imgMouseDownLeft")));
      this.btnOK.m_imgMouseDownMid = ((System.Drawing.Bitmap)(resources.GetObject("btnOK.m_imgMouseDownMid")));
      this.btnOK.m_imgMouseDownRight = ((System.Drawing.Bitmap)(resources.GetObject("btnOK.m_imgMouseDownRight")));
      this.btnOK.m_imgMouseOverLeft = ((System.Drawing.Bitmap)(resources.GetObject("btnOK.m_imgMouseOverLeft")));
      this.btnOK.m_imgMouseOverMid = ((System.Drawing.Bitmap)(resources.GetObject("btnOK.m_imgMouseOverMid")));
      this.btnOK.m_imgMouseOverRight = ((System.Drawing.Bitmap)(resources.GetObject("btnOK.m_imgMouseOverRight")));
      this.btnOK.m_imgNormalLeft = ((System.Drawing.Bitmap)(resources.GetObject("btnOK.m_imgNormalLeft")));
      this.btnOK.m_imgNormalMid = ((System.Drawing.Bitmap)(resources.GetObject("btnOK.m_imgNormalMid")));
      this.btnOK.m_imgNormalRight = ((System.Drawing.Bitmap)(resources.GetObject("btnOK.m_imgNormalRight")));
      this.btnOK.MinimumSize = new System.Drawing.Size(0, 28);
      this.btnOK.mouseOveredColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(101)))));
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(75, 28);
      this.btnOK.TabIndex = 0;
      this.btnOK.Text = "閉じる";
      this.btnOK.textOffsetHeight = 8;
      this.btnOK.UseVisualStyleBackColor = true;
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // linkPurchase
      // 
      this.linkPurchase.AutoSize = true;
      this.linkPurchase.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.linkPurchase.Location = new System.Drawing.Point(11, 81);
      this.linkPurchase.Name = "linkPurchase";
      this.linkPurchase.Size = new System.Drawing.Size(414, 16);
      this.linkPurchase.TabIndex = 1;
      this.linkPurchase.TabStop = true;
      this.linkPurchase.Text = "たった３分で利用を開始出来ます！製品版のお申し込みはこちら";
      this.linkPurchase.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkPurchase_LinkClicked);
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.label1.Location = new System.Drawing.Point(11, 9);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(290, 16);
      this.label1.TabIndex = 2;
      this.label1.Text = "Urizoをご利用いただきありがとうございました。";
      // 
      // linkInquire
      // 
      this.linkInquire.AutoSize = true;
      this.linkInquire.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.linkInquire.Location = new System.Drawing.Point(11, 117);
      this.linkInquire.Name = "linkInquire";
      this.linkInquire.Size = new System.Drawing.Size(343, 16);
      this.linkInquire.TabIndex = 1;
      this.linkInquire.TabStop = true;
      this.linkInquire.Text = "疑問点などはこちらからお気軽にお問い合わせください";
      this.linkInquire.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkInquire_LinkClicked);
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(12, 34);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(254, 24);
      this.label2.TabIndex = 2;
      this.label2.Text = "お客様のご要望にお答えできましたでしょうか。\r\nより高機能な製品版のご利用も是非ご検討ください。";
      // 
      // TrialClosingDialog
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(489, 184);
      this.ControlBox = false;
      this.Controls.Add(this.label2);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.linkInquire);
      this.Controls.Add(this.linkPurchase);
      this.Controls.Add(this.btnOK);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Name = "TrialClosingDialog";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Torvotia";
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion

    private SSButtonSizable btnOK;
    private System.Windows.Forms.LinkLabel linkPurchase;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.LinkLabel linkInquire;
    private System.Windows.Forms.Label label2;

  }
}
