namespace Views
{
    partial class DataGetterPanelForGoogleMaps
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を、破棄しない場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panelFreeWord = new System.Windows.Forms.Panel();
            this.txtFreeWord = new System.Windows.Forms.TextBox();
            this.chbxFreeWord = new System.Windows.Forms.CheckBox();
            this.panelFreeWord.SuspendLayout();
            this.SuspendLayout();
            // 
            // tree2
            // 
            this.tree2.LineColor = System.Drawing.Color.Black;
            // 
            // tree1
            // 
            this.tree1.LineColor = System.Drawing.Color.Black;
            // 
            // blockPanelByCource1
            // 
            this.blockPanelByCource1.labelText = "この機能はプレミアムコース以上のご購入でご利用いただけます";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(3, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(85, 12);
            this.label5.TabIndex = 2;
            this.label5.Text = "キーワード(業種)";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(229, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(29, 12);
            this.label6.TabIndex = 2;
            this.label6.Text = "住所";
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(200, 100);
            this.panel1.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(200, 100);
            this.panel2.TabIndex = 0;
            // 
            // panelFreeWord
            // 
            this.panelFreeWord.Controls.Add(this.txtFreeWord);
            this.panelFreeWord.Controls.Add(this.chbxFreeWord);
            this.panelFreeWord.Location = new System.Drawing.Point(5, 481);
            this.panelFreeWord.Name = "panelFreeWord";
            this.panelFreeWord.Size = new System.Drawing.Size(227, 28);
            this.panelFreeWord.TabIndex = 7;
            // 
            // txtFreeWord
            // 
            this.txtFreeWord.Enabled = false;
            this.txtFreeWord.Location = new System.Drawing.Point(88, 0);
            this.txtFreeWord.Name = "txtFreeWord";
            this.txtFreeWord.Size = new System.Drawing.Size(129, 19);
            this.txtFreeWord.TabIndex = 1;
            this.txtFreeWord.TextChanged += new System.EventHandler(this.txtFreeWord_TextChanged);
            // 
            // chbxFreeWord
            // 
            this.chbxFreeWord.AutoSize = true;
            this.chbxFreeWord.Location = new System.Drawing.Point(0, 2);
            this.chbxFreeWord.Name = "chbxFreeWord";
            this.chbxFreeWord.Size = new System.Drawing.Size(77, 16);
            this.chbxFreeWord.TabIndex = 0;
            this.chbxFreeWord.Text = "フリーワード";
            this.chbxFreeWord.UseVisualStyleBackColor = true;
            this.chbxFreeWord.CheckedChanged += new System.EventHandler(this.chbxFreeWord_CheckedChanged);
            // 
            // DataGetterPanelForGoogleMaps
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelFreeWord);
            this.Name = "DataGetterPanelForGoogleMaps";
            this.visibleTree1Button = false;
            this.visibleTree2Button = false;
            this.Controls.SetChildIndex(this.panelFreeWord, 0);
            this.Controls.SetChildIndex(this.companyInfoCountDisplay1, 0);
            this.Controls.SetChildIndex(this.btnGetTree1, 0);
            this.Controls.SetChildIndex(this.btnGetData, 0);
            this.Controls.SetChildIndex(this.btnGetTree2, 0);
            this.Controls.SetChildIndex(this.tree2, 0);
            this.Controls.SetChildIndex(this.blockPanelByCource1, 0);
            this.Controls.SetChildIndex(this.blockPanelGettingTree1, 0);
            this.Controls.SetChildIndex(this.blockPanelGettingTree2, 0);
            this.Controls.SetChildIndex(this.panelStep1, 0);
            this.Controls.SetChildIndex(this.panelStep2, 0);
            this.Controls.SetChildIndex(this.lblStep2, 0);
            this.Controls.SetChildIndex(this.lblStep1, 0);
            this.Controls.SetChildIndex(this.tree1, 0);
            this.panelFreeWord.ResumeLayout(false);
            this.panelFreeWord.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panelFreeWord;
        private System.Windows.Forms.TextBox txtFreeWord;
        private System.Windows.Forms.CheckBox chbxFreeWord;
    }
}
