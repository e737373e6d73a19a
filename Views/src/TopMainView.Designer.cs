namespace Views
{
    partial class TopMainView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TopMainView));
            this.btnGet = new Views.Widget.ShowPageViewButtonFixed();
            this.btnSearch = new Views.Widget.ShowPageViewButtonFixed();
            this.webBrowserForInformation = new Views.Widget.WebBrowserForInformation();
            this.lblWelcome = new System.Windows.Forms.Label();
            this.panelTorvotiaNews = new System.Windows.Forms.Panel();
            this.btnGetItp = new Views.Widget.ShowPageViewButtonFixed();
            this.btnPurchase = new BasicWidget.SSButtonFixed();
            this.panelTorvotiaNews.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnGet
            // 
            this.btnGet.ForeColor = System.Drawing.Color.White;
            this.btnGet.imgDisable = null;
            this.btnGet.imgMouseDown = null;
            this.btnGet.imgMouseOver = global::Views.Properties.Resources.btn_topPage01_get_mouseover;
            this.btnGet.imgNormal = global::Views.Properties.Resources.btn_topPage01_get_normal;
            this.btnGet.Location = new System.Drawing.Point(317, 150);
            this.btnGet.mouseOveredColor = System.Drawing.Color.FromArgb(233, 233, 101);
            this.btnGet.Name = "btnGet";
            this.btnGet.pageView = PageView.SiteSelect;
            this.btnGet.Size = new System.Drawing.Size(285, 110);
            this.btnGet.TabIndex = 1;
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
            this.btnSearch.Location = new System.Drawing.Point(20, 270);
            this.btnSearch.mouseOveredColor = System.Drawing.Color.FromArgb(233, 233, 101);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.pageView = PageView.LocalSearch;
            this.btnSearch.Size = new System.Drawing.Size(403, 110);
            this.btnSearch.TabIndex = 1;
            this.btnSearch.textOffsetHeight = 8;
            this.btnSearch.UseVisualStyleBackColor = true;
            // 
            // webBrowserForInformation
            // 
            this.webBrowserForInformation.AllowWebBrowserDrop = false;
            this.webBrowserForInformation.IsWebBrowserContextMenuEnabled = false;
            this.webBrowserForInformation.Location = new System.Drawing.Point(5, 42);
            this.webBrowserForInformation.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowserForInformation.Name = "webBrowserForInformation";
            this.webBrowserForInformation.ScriptErrorsSuppressed = true;
            this.webBrowserForInformation.ScrollBarsEnabled = false;
            this.webBrowserForInformation.Size = new System.Drawing.Size(570, 119);
            this.webBrowserForInformation.TabIndex = 2;
            this.webBrowserForInformation.Visible = false;
            this.webBrowserForInformation.WebBrowserShortcutsEnabled = false;
            // 
            // lblWelcome
            // 
            this.lblWelcome.AutoSize = true;
            this.lblWelcome.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.lblWelcome.Location = new System.Drawing.Point(18, 25);
            this.lblWelcome.Name = "lblWelcome";
            this.lblWelcome.Size = new System.Drawing.Size(137, 16);
            this.lblWelcome.TabIndex = 4;
            this.lblWelcome.Text = "XXさん、こんにちは。";
            // 
            // panelTorvotiaNews
            // 
            this.panelTorvotiaNews.BackgroundImage = global::Views.Properties.Resources.caption_torvotiaNews;
            this.panelTorvotiaNews.Controls.Add(this.webBrowserForInformation);
            this.panelTorvotiaNews.Location = new System.Drawing.Point(21, 400);
            this.panelTorvotiaNews.Name = "panelTorvotiaNews";
            this.panelTorvotiaNews.Size = new System.Drawing.Size(581, 166);
            this.panelTorvotiaNews.TabIndex = 5;
            // 
            // btnGetItp
            // 
            this.btnGetItp.ForeColor = System.Drawing.Color.White;
            this.btnGetItp.imgDisable = null;
            this.btnGetItp.imgMouseDown = null;
            this.btnGetItp.imgMouseOver = global::Views.Properties.Resources.btn_topPage03_itp_mouseover;
            this.btnGetItp.imgNormal = global::Views.Properties.Resources.btn_topPage03_itp_normal;
            this.btnGetItp.Location = new System.Drawing.Point(21, 150);
            this.btnGetItp.mouseOveredColor = System.Drawing.Color.FromArgb(233, 233, 101);
            this.btnGetItp.Name = "btnGetItp";
            this.btnGetItp.pageView = PageView.Nothing;
            this.btnGetItp.Size = new System.Drawing.Size(285, 110);
            this.btnGetItp.TabIndex = 1;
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
            this.btnPurchase.Location = new System.Drawing.Point(20, 72);
            this.btnPurchase.mouseOveredColor = System.Drawing.Color.FromArgb(233, 233, 101);
            this.btnPurchase.Name = "btnPurchase";
            this.btnPurchase.Size = new System.Drawing.Size(582, 57);
            this.btnPurchase.TabIndex = 6;
            this.btnPurchase.textOffsetHeight = 8;
            this.btnPurchase.UseVisualStyleBackColor = true;
            this.btnPurchase.Visible = false;
            this.btnPurchase.Click += new System.EventHandler(this.btnPurchase_Click);
            // 
            // TopMainView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelTorvotiaNews);
            this.Controls.Add(this.lblWelcome);
            this.Controls.Add(this.btnPurchase);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.btnGet);
            this.Controls.Add(this.btnGetItp);
            this.Name = "TopMainView";
            this.Size = new System.Drawing.Size(690, 575);
            this.panelTorvotiaNews.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Views.Widget.ShowPageViewButtonFixed btnGet;
        private Views.Widget.ShowPageViewButtonFixed btnSearch;
        private Views.Widget.WebBrowserForInformation webBrowserForInformation;
        private System.Windows.Forms.Label lblWelcome;
        private System.Windows.Forms.Panel panelTorvotiaNews;
        private Views.Widget.ShowPageViewButtonFixed btnGetItp;
        private BasicWidget.SSButtonFixed btnPurchase;
    }
}
