namespace Views
{
    partial class MainWindow
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainWindow));
            this.menuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuLoadCSV = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.収集履歴RToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.アプリケーション設定AToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuActivation = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.バージョン情報AToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDebug = new System.Windows.Forms.ToolStripMenuItem();
            this.データフォルダを開くToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ダミーデータ追加ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.残り件数変更アプリ上ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.ファイルFToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.履歴データのクリアCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.終了XToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.ヘルプHToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.アクティベーションToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.バージョン情報AToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.scBase = new System.Windows.Forms.SplitContainer();
            this.scSide = new System.Windows.Forms.SplitContainer();
            this.btnFormClose = new BasicWidget.SSButtonFixed();
            this.btnMinimum = new BasicWidget.SSButtonFixed();
            this.btnMenu = new BasicWidget.SSButtonFixed();
            this.btnDataClear = new BasicWidget.SSButtonFixed();
            this.globalNaviPanel1 = new Views.GlobalNaviPanel();
            this.btnHome = new Widget.ShowPageViewButtonFixed();
            this.データ最登録ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.scBase.Panel2.SuspendLayout();
            this.scBase.SuspendLayout();
            this.scSide.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuLoadCSV,
            this.toolStripSeparator2,
            this.収集履歴RToolStripMenuItem,
            this.アプリケーション設定AToolStripMenuItem,
            this.menuActivation,
            this.toolStripSeparator1,
            this.バージョン情報AToolStripMenuItem,
            this.menuDebug,
            this.ファイルFToolStripMenuItem1});
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(271, 170);
            this.menuStrip1.Text = "menuStrip1";
            // 
            // menuLoadCSV
            // 
            this.menuLoadCSV.Name = "menuLoadCSV";
            this.menuLoadCSV.Size = new System.Drawing.Size(270, 22);
            this.menuLoadCSV.Text = "エクセルデータ（CSV）からデータを読み込む";
            this.menuLoadCSV.Click += new System.EventHandler(this.menuLoadCSV_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(267, 6);
            // 
            // 収集履歴RToolStripMenuItem
            // 
            this.収集履歴RToolStripMenuItem.Name = "収集履歴RToolStripMenuItem";
            this.収集履歴RToolStripMenuItem.Size = new System.Drawing.Size(270, 22);
            this.収集履歴RToolStripMenuItem.Text = "収集履歴(&R)";
            this.収集履歴RToolStripMenuItem.Click += new System.EventHandler(this.収集履歴RToolStripMenuItem_Click);
            // 
            // アプリケーション設定AToolStripMenuItem
            // 
            this.アプリケーション設定AToolStripMenuItem.Name = "アプリケーション設定AToolStripMenuItem";
            this.アプリケーション設定AToolStripMenuItem.Size = new System.Drawing.Size(270, 22);
            this.アプリケーション設定AToolStripMenuItem.Text = "設定(&S)";
            this.アプリケーション設定AToolStripMenuItem.Click += new System.EventHandler(this.アプリケーション設定AToolStripMenuItem_Click);
            // 
            // menuActivation
            // 
            this.menuActivation.Name = "menuActivation";
            this.menuActivation.Size = new System.Drawing.Size(270, 22);
            this.menuActivation.Text = "アクティベーション(&C)";
            this.menuActivation.Click += new System.EventHandler(this.menuActivation_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(267, 6);
            // 
            // バージョン情報AToolStripMenuItem
            // 
            this.バージョン情報AToolStripMenuItem.Name = "バージョン情報AToolStripMenuItem";
            this.バージョン情報AToolStripMenuItem.Size = new System.Drawing.Size(270, 22);
            this.バージョン情報AToolStripMenuItem.Text = "バージョン情報(&A)...";
            this.バージョン情報AToolStripMenuItem.Click += new System.EventHandler(this.バージョン情報AToolStripMenuItem_Click);
            // 
            // menuDebug
            // 
            this.menuDebug.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.データフォルダを開くToolStripMenuItem,
            this.ダミーデータ追加ToolStripMenuItem,
            this.残り件数変更アプリ上ToolStripMenuItem,
            this.データ最登録ToolStripMenuItem});
            this.menuDebug.Name = "menuDebug";
            this.menuDebug.Size = new System.Drawing.Size(270, 22);
            this.menuDebug.Text = "開発(&D)";
            // 
            // データフォルダを開くToolStripMenuItem
            // 
            this.データフォルダを開くToolStripMenuItem.Name = "データフォルダを開くToolStripMenuItem";
            this.データフォルダを開くToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.データフォルダを開くToolStripMenuItem.Text = "データフォルダを開く";
            this.データフォルダを開くToolStripMenuItem.Click += new System.EventHandler(this.データフォルダを開くToolStripMenuItem_Click);
            // 
            // ダミーデータ追加ToolStripMenuItem
            // 
            this.ダミーデータ追加ToolStripMenuItem.Name = "ダミーデータ追加ToolStripMenuItem";
            this.ダミーデータ追加ToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.ダミーデータ追加ToolStripMenuItem.Text = "ダミーデータ追加";
            this.ダミーデータ追加ToolStripMenuItem.Click += new System.EventHandler(this.ダミーデータ追加ToolStripMenuItem_Click);
            // 
            // 残り件数変更アプリ上ToolStripMenuItem
            // 
            this.残り件数変更アプリ上ToolStripMenuItem.Name = "残り件数変更アプリ上ToolStripMenuItem";
            this.残り件数変更アプリ上ToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.残り件数変更アプリ上ToolStripMenuItem.Text = "残り件数変更（アプリ上）";
            this.残り件数変更アプリ上ToolStripMenuItem.Click += new System.EventHandler(this.残り件数変更アプリ上ToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 6);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 6);
            // 
            // ファイルFToolStripMenuItem1
            // 
            this.ファイルFToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.履歴データのクリアCToolStripMenuItem,
            this.toolStripSeparator7,
            this.終了XToolStripMenuItem1});
            this.ファイルFToolStripMenuItem1.Name = "ファイルFToolStripMenuItem1";
            this.ファイルFToolStripMenuItem1.Size = new System.Drawing.Size(119, 22);
            this.ファイルFToolStripMenuItem1.Text = "ファイル(&F)";
            // 
            // 履歴データのクリアCToolStripMenuItem
            // 
            this.履歴データのクリアCToolStripMenuItem.Name = "履歴データのクリアCToolStripMenuItem";
            this.履歴データのクリアCToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.履歴データのクリアCToolStripMenuItem.Text = "履歴データのクリア(&C)";
            this.履歴データのクリアCToolStripMenuItem.Click += new System.EventHandler(this.履歴データのクリアCToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(169, 6);
            // 
            // 終了XToolStripMenuItem1
            // 
            this.終了XToolStripMenuItem1.Name = "終了XToolStripMenuItem1";
            this.終了XToolStripMenuItem1.Size = new System.Drawing.Size(172, 22);
            this.終了XToolStripMenuItem1.Text = "終了(&X)";
            this.終了XToolStripMenuItem1.Click += new System.EventHandler(this.btnFormClose_Click);
            // 
            // ヘルプHToolStripMenuItem1
            // 
            this.ヘルプHToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.アクティベーションToolStripMenuItem,
            this.toolStripSeparator8,
            this.バージョン情報AToolStripMenuItem1});
            this.ヘルプHToolStripMenuItem1.Name = "ヘルプHToolStripMenuItem1";
            this.ヘルプHToolStripMenuItem1.Size = new System.Drawing.Size(119, 22);
            this.ヘルプHToolStripMenuItem1.Text = "ヘルプ(&H)";
            // 
            // アクティベーションToolStripMenuItem
            // 
            this.アクティベーションToolStripMenuItem.Name = "アクティベーションToolStripMenuItem";
            this.アクティベーションToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.アクティベーションToolStripMenuItem.Text = "アクティベーション(&C)";
            this.アクティベーションToolStripMenuItem.Click += new System.EventHandler(this.menuActivation_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(161, 6);
            // 
            // バージョン情報AToolStripMenuItem1
            // 
            this.バージョン情報AToolStripMenuItem1.Name = "バージョン情報AToolStripMenuItem1";
            this.バージョン情報AToolStripMenuItem1.Size = new System.Drawing.Size(164, 22);
            this.バージョン情報AToolStripMenuItem1.Text = "バージョン情報(&A)";
            this.バージョン情報AToolStripMenuItem1.Click += new System.EventHandler(this.バージョン情報AToolStripMenuItem_Click);
            // 
            // scBase
            // 
            this.scBase.BackColor = System.Drawing.Color.Transparent;
            this.scBase.IsSplitterFixed = true;
            this.scBase.Location = new System.Drawing.Point(0, 86);
            this.scBase.Name = "scBase";
            // 
            // scBase.Panel2
            // 
            this.scBase.Panel2.Controls.Add(this.scSide);
            this.scBase.Size = new System.Drawing.Size(1021, 610);
            this.scBase.SplitterDistance = 620;
            this.scBase.TabIndex = 11;
            // 
            // scSide
            // 
            this.scSide.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scSide.IsSplitterFixed = true;
            this.scSide.Location = new System.Drawing.Point(0, 0);
            this.scSide.Margin = new System.Windows.Forms.Padding(0);
            this.scSide.Name = "scSide";
            this.scSide.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.scSide.Size = new System.Drawing.Size(397, 610);
            this.scSide.SplitterDistance = 204;
            this.scSide.TabIndex = 0;
            // 
            // btnFormClose
            // 
            this.btnFormClose.ForeColor = System.Drawing.Color.White;
            this.btnFormClose.imgDisable = ((System.Drawing.Bitmap)(resources.GetObject("btnFormClose.imgDisable")));
            this.btnFormClose.imgMouseDown = global::Views.Properties.Resources.btn_controlBox03_close_normal;
            this.btnFormClose.imgMouseOver = ((System.Drawing.Bitmap)(resources.GetObject("btnFormClose.imgMouseOver")));
            this.btnFormClose.imgNormal = ((System.Drawing.Bitmap)(resources.GetObject("btnFormClose.imgNormal")));
            this.btnFormClose.Location = new System.Drawing.Point(1002, 7);
            this.btnFormClose.mouseOveredColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(101)))));
            this.btnFormClose.Name = "btnFormClose";
            this.btnFormClose.Size = new System.Drawing.Size(14, 14);
            this.btnFormClose.TabIndex = 14;
            this.btnFormClose.textOffsetHeight = 8;
            this.btnFormClose.UseVisualStyleBackColor = true;
            this.btnFormClose.Click += new System.EventHandler(this.btnFormClose_Click);
            // 
            // btnMinimum
            // 
            this.btnMinimum.ForeColor = System.Drawing.Color.White;
            this.btnMinimum.imgDisable = ((System.Drawing.Bitmap)(resources.GetObject("btnMinimum.imgDisable")));
            this.btnMinimum.imgMouseDown = global::Views.Properties.Resources.btn_controlBox01_minimum_normal;
            this.btnMinimum.imgMouseOver = ((System.Drawing.Bitmap)(resources.GetObject("btnMinimum.imgMouseOver")));
            this.btnMinimum.imgNormal = ((System.Drawing.Bitmap)(resources.GetObject("btnMinimum.imgNormal")));
            this.btnMinimum.Location = new System.Drawing.Point(984, 8);
            this.btnMinimum.mouseOveredColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(101)))));
            this.btnMinimum.Name = "btnMinimum";
            this.btnMinimum.Size = new System.Drawing.Size(14, 14);
            this.btnMinimum.TabIndex = 14;
            this.btnMinimum.textOffsetHeight = 8;
            this.btnMinimum.UseVisualStyleBackColor = true;
            this.btnMinimum.Click += new System.EventHandler(this.btnMinimum_Click);
            // 
            // btnMenu
            // 
            this.btnMenu.ForeColor = System.Drawing.Color.White;
            this.btnMenu.imgDisable = ((System.Drawing.Bitmap)(resources.GetObject("btnMenu.imgDisable")));
            this.btnMenu.imgMouseDown = global::Views.Properties.Resources.btn_footer01_setting_normal;
            this.btnMenu.imgMouseOver = global::Views.Properties.Resources.btn_footer01_setting_mouseover;
            this.btnMenu.imgNormal = global::Views.Properties.Resources.btn_footer01_setting_normal;
            this.btnMenu.Location = new System.Drawing.Point(966, 709);
            this.btnMenu.mouseOveredColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(101)))));
            this.btnMenu.Name = "btnMenu";
            this.btnMenu.Size = new System.Drawing.Size(46, 16);
            this.btnMenu.TabIndex = 15;
            this.btnMenu.textOffsetHeight = 8;
            this.btnMenu.UseVisualStyleBackColor = true;
            this.btnMenu.Click += new System.EventHandler(this.btnMenu_Click);
            // 
            // btnDataClear
            // 
            this.btnDataClear.FlatAppearance.BorderSize = 0;
            this.btnDataClear.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnDataClear.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnDataClear.ForeColor = System.Drawing.Color.White;
            this.btnDataClear.imgDisable = ((System.Drawing.Bitmap)(resources.GetObject("btnDataClear.imgDisable")));
            this.btnDataClear.imgMouseDown = global::Views.Properties.Resources.btn_data_clear_normal;
            this.btnDataClear.imgMouseOver = global::Views.Properties.Resources.btn_data_clear_mouseover;
            this.btnDataClear.imgNormal = global::Views.Properties.Resources.btn_data_clear_normal;
            this.btnDataClear.Location = new System.Drawing.Point(802, 704);
            this.btnDataClear.mouseOveredColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(101)))));
            this.btnDataClear.Name = "btnDataClear";
            this.btnDataClear.Size = new System.Drawing.Size(146, 23);
            this.btnDataClear.TabIndex = 17;
            this.btnDataClear.textOffsetHeight = 8;
            this.btnDataClear.UseVisualStyleBackColor = false;
            this.btnDataClear.Click += new System.EventHandler(this.btnDataClear_Click);
            // 
            // globalNaviPanel1
            // 
            this.globalNaviPanel1.BackColor = System.Drawing.Color.Transparent;
            this.globalNaviPanel1.Location = new System.Drawing.Point(79, 14);
            this.globalNaviPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.globalNaviPanel1.Name = "globalNaviPanel1";
            this.globalNaviPanel1.Size = new System.Drawing.Size(654, 72);
            this.globalNaviPanel1.TabIndex = 13;
            // 
            // btnHome
            // 
            this.btnHome.ForeColor = System.Drawing.Color.White;
            this.btnHome.imgDisable = ((System.Drawing.Bitmap)(resources.GetObject("btnHome.imgDisable")));
            this.btnHome.imgMouseDown = global::Views.Properties.Resources.btn_home_normal;
            this.btnHome.imgMouseOver = global::Views.Properties.Resources.btn_home_normal;
            this.btnHome.imgNormal = global::Views.Properties.Resources.btn_home_normal;
            this.btnHome.Location = new System.Drawing.Point(830, 26);
            this.btnHome.mouseOveredColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(101)))));
            this.btnHome.Name = "btnHome";
            this.btnHome.pageView = Views.PageView.TopMain;
            this.btnHome.Size = new System.Drawing.Size(170, 70);
            this.btnHome.TabIndex = 16;
            this.btnHome.textOffsetHeight = 8;
            this.btnHome.UseVisualStyleBackColor = true;
            // 
            // データ最登録ToolStripMenuItem
            // 
            this.データ最登録ToolStripMenuItem.Name = "データ最登録ToolStripMenuItem";
            this.データ最登録ToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.データ最登録ToolStripMenuItem.Text = "データ再登録";
            this.データ最登録ToolStripMenuItem.Click += new System.EventHandler(this.データ最登録ToolStripMenuItem_Click);
            // 
            // MainWindow
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackgroundImage = global::Views.Properties.Resources.bk_topPage;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(1024, 730);
            this.Controls.Add(this.globalNaviPanel1);
            this.Controls.Add(this.scBase);
            this.Controls.Add(this.btnHome);
            this.Controls.Add(this.btnFormClose);
            this.Controls.Add(this.btnMinimum);
            this.Controls.Add(this.btnMenu);
            this.Controls.Add(this.btnDataClear);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(1024, 27);
            this.Name = "MainWindow";
            this.Text = "MainWindow";
            this.Load += new System.EventHandler(this.MainWindow_Load);
            this.Activated += new System.EventHandler(this.MainWindow_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainWindow_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainWindow_FormClosing);
            this.menuStrip1.ResumeLayout(false);
            this.scBase.Panel2.ResumeLayout(false);
            this.scBase.ResumeLayout(false);
            this.scSide.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem バージョン情報AToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuActivation;
        private System.Windows.Forms.ToolStripMenuItem menuLoadCSV;
        private System.Windows.Forms.ToolStripMenuItem アプリケーション設定AToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 収集履歴RToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ファイルFToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 終了XToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem ヘルプHToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem バージョン情報AToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem 履歴データのクリアCToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem アクティベーションToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem menuDebug;
        private System.Windows.Forms.ToolStripMenuItem データフォルダを開くToolStripMenuItem;
        private System.Windows.Forms.SplitContainer scBase;
        private Views.GlobalNaviPanel globalNaviPanel1;
        private BasicWidget.SSButtonFixed btnMinimum;
        private BasicWidget.SSButtonFixed btnFormClose;
        private BasicWidget.SSButtonFixed btnMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.SplitContainer scSide;
        private Widget.ShowPageViewButtonFixed btnHome;
        private System.Windows.Forms.ToolStripMenuItem ダミーデータ追加ToolStripMenuItem;
        private BasicWidget.SSButtonFixed btnDataClear;
        private System.Windows.Forms.ToolStripMenuItem 残り件数変更アプリ上ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem データ最登録ToolStripMenuItem;

    }
}
