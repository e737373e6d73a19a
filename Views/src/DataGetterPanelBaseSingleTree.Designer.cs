namespace Views
{
    partial class DataGetterPanelBaseSingleTree
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected BasicWidget.TreeViewWithCheckBox tree1;
        protected BasicWidget.BlockPanelForList blockPanelGettingTree1;
        protected System.Windows.Forms.Label lblStep1;
        protected System.Windows.Forms.Label lblStep2;
        protected System.Windows.Forms.Panel panelStep1;
        protected System.Windows.Forms.Panel panelStep2;
        protected BasicWidget.SSButtonFixed btnGetTree1;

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

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataGetterPanelBaseSingleTree));
            this.tree1 = new BasicWidget.TreeViewWithCheckBox();
            this.btnGetTree1 = new BasicWidget.SSButtonFixed();
            this.blockPanelGettingTree1 = new BasicWidget.BlockPanelForList();
            this.panelStep1 = new System.Windows.Forms.Panel();
            this.panelStep2 = new System.Windows.Forms.Panel();
            this.lblStep1 = new System.Windows.Forms.Label();
            this.lblStep2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // blockPanelByCource1
            // 
            this.blockPanelByCource1.Location = new System.Drawing.Point(408, 538);
            this.blockPanelByCource1.Size = new System.Drawing.Size(123, 31);
            // 
            // companyInfoCountDisplay1
            // 
            this.companyInfoCountDisplay1.Location = new System.Drawing.Point(5, 420);
            // 
            // tree1
            // 
            this.tree1.CheckBoxes = true;
            this.tree1.Location = new System.Drawing.Point(3, 46);
            this.tree1.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.tree1.Name = "tree1";
            this.tree1.Size = new System.Drawing.Size(300, 430);
            this.tree1.TabIndex = 5;
            this.tree1.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tree1_AfterCheck);
            // 
            // btnGetTree1
            // 
            this.btnGetTree1.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGetTree1.ForeColor = System.Drawing.Color.Blue;
            this.btnGetTree1.imgDisable = ((System.Drawing.Bitmap)(resources.GetObject("btnGetTree1.imgDisable")));
            this.btnGetTree1.imgMouseDown = global::Views.Properties.Resources.btn_updatetree_normal;
            this.btnGetTree1.imgMouseOver = global::Views.Properties.Resources.btn_updatetree_mouseover;
            this.btnGetTree1.imgNormal = global::Views.Properties.Resources.btn_updatetree_normal;
            this.btnGetTree1.Location = new System.Drawing.Point(3, 476);
            this.btnGetTree1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.btnGetTree1.MinimumSize = new System.Drawing.Size(0, 28);
            this.btnGetTree1.mouseOveredColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(101)))));
            this.btnGetTree1.Name = "btnGetTree1";
            this.btnGetTree1.Size = new System.Drawing.Size(300, 33);
            this.btnGetTree1.TabIndex = 6;
            this.btnGetTree1.Text = "ツリー１を取得";
            this.btnGetTree1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnGetTree1.textOffsetHeight = 8;
            this.btnGetTree1.UseVisualStyleBackColor = true;
            this.btnGetTree1.Click += new System.EventHandler(this.btnGetTree1_Click);
            // 
            // blockPanelGettingTree1
            // 
            this.blockPanelGettingTree1.ajustSizeTarget = this.tree1;
            this.blockPanelGettingTree1.color = System.Drawing.Color.Empty;
            this.blockPanelGettingTree1.labelText = "テキスト";
            this.blockPanelGettingTree1.linkText = "";
            this.blockPanelGettingTree1.linkUrl = null;
            this.blockPanelGettingTree1.Location = new System.Drawing.Point(309, 538);
            this.blockPanelGettingTree1.Name = "blockPanelGettingTree1";
            this.blockPanelGettingTree1.Size = new System.Drawing.Size(83, 22);
            this.blockPanelGettingTree1.TabIndex = 11;
            this.blockPanelGettingTree1.Visible = false;
            // 
            // panelStep1
            // 
            this.panelStep1.BackgroundImage = global::Views.Properties.Resources.step1_on;
            this.panelStep1.Location = new System.Drawing.Point(5, 18);
            this.panelStep1.Name = "panelStep1";
            this.panelStep1.Size = new System.Drawing.Size(140, 33);
            this.panelStep1.TabIndex = 12;
            // 
            // panelStep2
            // 
            this.panelStep2.BackgroundImage = global::Views.Properties.Resources.step2_on;
            this.panelStep2.Location = new System.Drawing.Point(310, 18);
            this.panelStep2.Name = "panelStep2";
            this.panelStep2.Size = new System.Drawing.Size(140, 30);
            this.panelStep2.TabIndex = 12;
            // 
            // lblStep1
            // 
            this.lblStep1.AutoSize = true;
            this.lblStep1.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.lblStep1.Location = new System.Drawing.Point(118, 27);
            this.lblStep1.Name = "lblStep1";
            this.lblStep1.Size = new System.Drawing.Size(97, 16);
            this.lblStep1.TabIndex = 13;
            this.lblStep1.Text = "ツリー１を選択";
            // 
            // lblStep2
            // 
            this.lblStep2.AutoSize = true;
            this.lblStep2.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.lblStep2.Location = new System.Drawing.Point(422, 27);
            this.lblStep2.Name = "lblStep2";
            this.lblStep2.Size = new System.Drawing.Size(168, 16);
            this.lblStep2.TabIndex = 13;
            this.lblStep2.Text = "スタートボタンで収集開始";
            // 
            // DataGetterPanelBaseSingleTree
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnGetTree1);
            this.Controls.Add(this.tree1);
            this.Controls.Add(this.lblStep2);
            this.Controls.Add(this.lblStep1);
            this.Controls.Add(this.panelStep2);
            this.Controls.Add(this.panelStep1);
            this.Controls.Add(this.blockPanelGettingTree1);
            this.Name = "DataGetterPanelBaseSingleTree";
            this.Size = new System.Drawing.Size(620, 612);
            this.Controls.SetChildIndex(this.btnGetData, 0);
            this.Controls.SetChildIndex(this.companyInfoCountDisplay1, 0);
            this.Controls.SetChildIndex(this.blockPanelGettingTree1, 0);
            this.Controls.SetChildIndex(this.panelStep1, 0);
            this.Controls.SetChildIndex(this.panelStep2, 0);
            this.Controls.SetChildIndex(this.lblStep1, 0);
            this.Controls.SetChildIndex(this.lblStep2, 0);
            this.Controls.SetChildIndex(this.tree1, 0);
            this.Controls.SetChildIndex(this.blockPanelByCource1, 0);
            this.Controls.SetChildIndex(this.btnGetTree1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        #endregion

    }
}
