using System.Windows.Forms;
namespace Views {
  partial class DataGetStartedPageView {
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataGetStartedPageView));
      this.btnGet = new Views.Widget.ShowPageViewButtonFixed();
      this.btnSearch = new Views.Widget.ShowPageViewButtonFixed();
      this.label1 = new System.Windows.Forms.Label();
      this.panel1 = new System.Windows.Forms.Panel();
      this.btnGetItp = new Views.Widget.ShowPageViewButtonFixed();
      this.btnPurchase = new BasicWidget.SSButtonFixed();
      this.SuspendLayout();
      // 
      // btnGet
      // 
      this.btnGet.ForeColor = System.Drawing.Color.White;
      this.btnGet.imgDisable = ((System.Drawing.Bitmap)(resources.GetObject("btnGet.imgDisable")));
      this.btnGet.imgMouseDown = global::Views.Properties.Resources.btn_topPage01_get_normal;
      this.btnGet.imgMouseOver = global::Views.Properties.Resources.btn_topPage01_get_mouseover;
      this.btnGet.imgNormal = global::Views.Properties.Resources.btn_topPage01_get_normal;
      this.btnGet.Location = new System.Drawing.Point(316, 230);
      this.btnGet.MinimumSize = new System.Drawing.Size(0, 28);
      this.btnGet.mouseOveredColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(101)))));
      this.btnGet.Name = "btnGet";
      this.btnGet.pageView = Views.PageView.SiteSelect;
      this.btnGet.Size = new System.Drawing.Size(285, 110);
      this.btnGet.TabIndex = 0;
      this.btnGet.textOffsetHeight = 8;
      this.btnGet.UseVisualStyleBackColor = true;
      // 
      // btnSearch
      // 
      this.btnSearch.ForeColor = System.Drawing.Color.White;
      this.btnSearch.imgDisable = ((System.Drawing.Bitmap)(resources.GetObject("btnSearch.imgDisable")));
      this.btnSearch.imgMouseDown = global::Views.Properties.Resources.btn_topPage02_search_normal;
      this.btnSearch.imgMouseOver = global::Views.Properties.Resources.btn_topPage02_search_mouseover;
      this.btnSearch.imgNormal = global::Views.Properties.Resources.btn_topPage02_search_normal;
      this.btnSearch.Location = new System.Drawing.Point(20, 350);
      this.btnSearch.MinimumSize = new System.Drawing.Size(0, 28);
      this.btnSearch.mouseOveredColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(101)))));
      this.btnSearch.Name = "btnSearch";
      this.btnSearch.pageView = Views.PageView.LocalSearch;
      this.btnSearch.Size = new System.Drawing.Size(403, 110);
      this.btnSearch.TabIndex = 0;
      this.btnSearch.textOffsetHeight = 8;
      this.btnSearch.UseVisualStyleBackColor = true;
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold);
      this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(48)))), ((int)(((byte)(146)))));
      this.label1.Location = new System.Drawing.Point(17, 35);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(142, 16);
      this.label1.TabIndex = 1;
      this.label1.Text = "収集を開始しました";
      // 
      // panel1
      // 
      this.panel1.BackgroundImage = global::Views.Properties.Resources.str_datagetstarted_01;
      this.panel1.Location = new System.Drawing.Point(20, 80);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(560, 59);
      this.panel1.TabIndex = 2;
      // 
      // btnGetItp
      // 
      this.btnGetItp.ForeColor = System.Drawing.Color.White;
      this.btnGetItp.imgDisable = null;
      this.btnGetItp.imgMouseDown = null;
      this.btnGetItp.imgMouseOver = global::Views.Properties.Resources.btn_topPage03_itp_mouseover;
      this.btnGetItp.imgNormal = global::Views.Properties.Resources.btn_topPage03_itp_normal;
      this.btnGetItp.Location = new System.Drawing.Point(20, 230);
      this.btnGetItp.mouseOveredColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(101)))));
      this.btnGetItp.Name = "btnGetItp";
      this.btnGetItp.pageView = Views.PageView.Nothing;
      this.btnGetItp.Size = new System.Drawing.Size(285, 110);
      this.btnGetItp.TabIndex = 3;
      this.btnGetItp.textOffsetHeight = 8;
      this.btnGetItp.UseVisualStyleBackColor = true;
      this.btnGetItp.Click += new System.EventHandler(this.btnGetItp_Click);
      // 
      // btnPurchase
      // 
      this.btnPurchase.ForeColor = System.Drawing.Color.White;
      this.btnPurchase.imgDisable = ((System.Drawing.Bitmap)(resources.GetObject("btnPurchase.imgDisable")));
      this.btnPurchase.imgMouseDown = ((System.Drawing.Bitmap)(resources.GetObject("btnPurchase.imgMouseDown")));
      this.btnPurchase.imgMouseOver = global::Views.Properties.Resources.btn_topPage04_kounyu_mouseover;
      this.btnPurchase.imgNormal = global::Views.Properties.Resources.btn_topPage04_kounyu_normal;
      this.btnPurchase.Location = new System.Drawing.Point(20, 155);
      this.btnPurchase.mouseOveredColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(101)))));
      this.btnPurchase.Name = "btnPurchase";
      this.btnPurchase.Size = new System.Drawing.Size(582, 57);
      this.btnPurchase.TabIndex = 7;
      this.btnPurchase.textOffsetHeight = 8;
      this.btnPurchase.UseVisualStyleBackColor = true;
      this.btnPurchase.Visible = false;
      this.btnPurchase.Click += new System.EventHandler(this.btnPurchase_Click);
      // 
      // DataGetStartedPageView
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.btnGetItp);
      this.Controls.Add(this.btnSearch);
      this.Controls.Add(this.btnGet);
      this.Controls.Add(this.btnPurchase);
      this.Name = "DataGetStartedPageView";
      this.Size = new System.Drawing.Size(637, 482);
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private Widget.ShowPageViewButtonFixed btnGet;
    private Widget.ShowPageViewButtonFixed btnSearch;
    private Label label1;
    private Panel panel1;
    private Widget.ShowPageViewButtonFixed btnGetItp;
    private BasicWidget.SSButtonFixed btnPurchase;
  }
}
