using System;
using System.Drawing;

using DataGetter;
using CommonTypes;
using Utility;
using Data;
using BasicWidget;

namespace Views
{
  partial class GlobalNaviPanel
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GlobalNaviPanel));
      this.btnInquire = new Widget.ShowPageViewButtonFixed();
      this.btnFaq = new Widget.ShowPageViewButtonFixed();
      this.btnManual = new Widget.ShowPageViewButtonFixed();
      this.btnAddGettableNum = new Widget.ShowPageViewButtonFixed();
      this.btnAddSite = new Widget.ShowPageViewButtonFixed();
      this.btnSearch = new Widget.ShowPageViewButtonFixed();
      this.btnDataGet = new Widget.ShowPageViewButtonFixed();
      this.SuspendLayout();
      // 
      // btnInquire
      // 
      this.btnInquire.ForeColor = System.Drawing.Color.White;
      this.btnInquire.imgDisable = null;
      this.btnInquire.imgMouseDown = null;
      this.btnInquire.imgMouseOver = global::Views.Properties.Resources.btn_globalNavi07_inquiry_mouseover;
      this.btnInquire.imgNormal = ((System.Drawing.Bitmap)(resources.GetObject("btnInquire.imgNormal")));
      this.btnInquire.Location = new System.Drawing.Point(531, 0);
      this.btnInquire.MinimumSize = new System.Drawing.Size(0, 28);
      this.btnInquire.mouseOveredColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(101)))));
      this.btnInquire.Name = "btnInquire";
      this.btnInquire.pageView = Views.PageView.Nothing;
      this.btnInquire.Size = new System.Drawing.Size(73, 69);
      this.btnInquire.TabIndex = 1;
      this.btnInquire.textOffsetHeight = 8;
      this.btnInquire.UseVisualStyleBackColor = true;
      this.btnInquire.Click += new System.EventHandler(this.btnInquire_Click);
      // 
      // btnFaq
      // 
      this.btnFaq.ForeColor = System.Drawing.Color.White;
      this.btnFaq.imgDisable = null;
      this.btnFaq.imgMouseDown = null;
      this.btnFaq.imgMouseOver = global::Views.Properties.Resources.btn_GlobalNavi06_faq_mouseover;
      this.btnFaq.imgNormal = ((System.Drawing.Bitmap)(resources.GetObject("btnFaq.imgNormal")));
      this.btnFaq.Location = new System.Drawing.Point(443, 0);
      this.btnFaq.MinimumSize = new System.Drawing.Size(0, 28);
      this.btnFaq.mouseOveredColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(101)))));
      this.btnFaq.Name = "btnFaq";
      this.btnFaq.pageView = Views.PageView.Nothing;
      this.btnFaq.Size = new System.Drawing.Size(73, 69);
      this.btnFaq.TabIndex = 1;
      this.btnFaq.textOffsetHeight = 8;
      this.btnFaq.UseVisualStyleBackColor = true;
      this.btnFaq.Click += new System.EventHandler(this.btnFaq_Click);
      // 
      // btnManual
      // 
      this.btnManual.ForeColor = System.Drawing.Color.White;
      this.btnManual.imgDisable = null;
      this.btnManual.imgMouseDown = null;
      this.btnManual.imgMouseOver = global::Views.Properties.Resources.btn_globalNavi05_manual_mouseover;
      this.btnManual.imgNormal = ((System.Drawing.Bitmap)(resources.GetObject("btnManual.imgNormal")));
      this.btnManual.Location = new System.Drawing.Point(355, 0);
      this.btnManual.MinimumSize = new System.Drawing.Size(0, 28);
      this.btnManual.mouseOveredColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(101)))));
      this.btnManual.Name = "btnManual";
      this.btnManual.pageView = Views.PageView.Nothing;
      this.btnManual.Size = new System.Drawing.Size(73, 69);
      this.btnManual.TabIndex = 1;
      this.btnManual.textOffsetHeight = 8;
      this.btnManual.UseVisualStyleBackColor = true;
      this.btnManual.Click += new System.EventHandler(this.btnManual_Click);
      // 
      // btnAddGettableNum
      // 
      this.btnAddGettableNum.ForeColor = System.Drawing.Color.White;
      this.btnAddGettableNum.imgDisable = null;
      this.btnAddGettableNum.imgMouseDown = null;
      this.btnAddGettableNum.imgMouseOver = global::Views.Properties.Resources.btn_globalNavi04_numAdd_mouseover;
      this.btnAddGettableNum.imgNormal = ((System.Drawing.Bitmap)(resources.GetObject("btnAddGettableNum.imgNormal")));
      this.btnAddGettableNum.Location = new System.Drawing.Point(267, 0);
      this.btnAddGettableNum.MinimumSize = new System.Drawing.Size(0, 28);
      this.btnAddGettableNum.mouseOveredColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(101)))));
      this.btnAddGettableNum.Name = "btnAddGettableNum";
      this.btnAddGettableNum.pageView = Views.PageView.Nothing;
      this.btnAddGettableNum.Size = new System.Drawing.Size(73, 69);
      this.btnAddGettableNum.TabIndex = 1;
      this.btnAddGettableNum.textOffsetHeight = 8;
      this.btnAddGettableNum.UseVisualStyleBackColor = true;
      this.btnAddGettableNum.Click += new System.EventHandler(this.btnAddGettableNum_Click);
      // 
      // btnAddSite
      // 
      this.btnAddSite.ForeColor = System.Drawing.Color.White;
      this.btnAddSite.imgDisable = null;
      this.btnAddSite.imgMouseDown = null;
      this.btnAddSite.imgMouseOver = global::Views.Properties.Resources.btn_globalNavi03_siteAdd_mouseover;
      this.btnAddSite.imgNormal = ((System.Drawing.Bitmap)(resources.GetObject("btnAddSite.imgNormal")));
      this.btnAddSite.Location = new System.Drawing.Point(179, 0);
      this.btnAddSite.MinimumSize = new System.Drawing.Size(0, 28);
      this.btnAddSite.mouseOveredColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(101)))));
      this.btnAddSite.Name = "btnAddSite";
      this.btnAddSite.pageView = Views.PageView.Nothing;
      this.btnAddSite.Size = new System.Drawing.Size(73, 69);
      this.btnAddSite.TabIndex = 1;
      this.btnAddSite.textOffsetHeight = 8;
      this.btnAddSite.UseVisualStyleBackColor = true;
      this.btnAddSite.Click += new System.EventHandler(this.btnAddSite_Click);
      // 
      // btnSearch
      // 
      this.btnSearch.ForeColor = System.Drawing.Color.White;
      this.btnSearch.imgDisable = null;
      this.btnSearch.imgMouseDown = null;
      this.btnSearch.imgMouseOver = global::Views.Properties.Resources.btn_globalNavi02_search_mouseover;
      this.btnSearch.imgNormal = ((System.Drawing.Bitmap)(resources.GetObject("btnSearch.imgNormal")));
      this.btnSearch.Location = new System.Drawing.Point(91, 0);
      this.btnSearch.MinimumSize = new System.Drawing.Size(0, 28);
      this.btnSearch.mouseOveredColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(101)))));
      this.btnSearch.Name = "btnSearch";
      this.btnSearch.pageView = Views.PageView.LocalSearch;
      this.btnSearch.Size = new System.Drawing.Size(73, 69);
      this.btnSearch.TabIndex = 1;
      this.btnSearch.textOffsetHeight = 8;
      this.btnSearch.UseVisualStyleBackColor = true;
      // 
      // btnDataGet
      // 
      this.btnDataGet.ForeColor = System.Drawing.Color.White;
      this.btnDataGet.imgDisable = null;
      this.btnDataGet.imgMouseDown = null;
      this.btnDataGet.imgMouseOver = global::Views.Properties.Resources.btn_globalNavi01_get_mouseover;
      this.btnDataGet.imgNormal = ((System.Drawing.Bitmap)(resources.GetObject("btnDataGet.imgNormal")));
      this.btnDataGet.Location = new System.Drawing.Point(3, 0);
      this.btnDataGet.MinimumSize = new System.Drawing.Size(0, 28);
      this.btnDataGet.mouseOveredColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(101)))));
      this.btnDataGet.Name = "btnDataGet";
      this.btnDataGet.pageView = Views.PageView.TopMain;
      this.btnDataGet.Size = new System.Drawing.Size(73, 69);
      this.btnDataGet.TabIndex = 1;
      this.btnDataGet.textOffsetHeight = 8;
      this.btnDataGet.UseVisualStyleBackColor = true;
      // 
      // GlobalNaviPanel
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.Transparent;
      this.Controls.Add(this.btnInquire);
      this.Controls.Add(this.btnManual);
      this.Controls.Add(this.btnAddSite);
      this.Controls.Add(this.btnDataGet);
      this.Controls.Add(this.btnFaq);
      this.Controls.Add(this.btnSearch);
      this.Controls.Add(this.btnAddGettableNum);
      this.Margin = new System.Windows.Forms.Padding(0);
      this.Name = "GlobalNaviPanel";
      this.Size = new System.Drawing.Size(654, 69);
      this.ResumeLayout(false);

    }

    #endregion
  }

}
