namespace Views
{
    partial class DataGetterPanelForHellowork
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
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

        #region コンポーネント デザイナーで生成されたコード

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.panelFullTime = new System.Windows.Forms.Panel();
            this.panelPart = new System.Windows.Forms.Panel();
            this.chbxPart = new System.Windows.Forms.CheckBox();
            this.chbxDailyDispatchPart = new System.Windows.Forms.CheckBox();
            this.chbxRegistDispatchPart = new System.Windows.Forms.CheckBox();
            this.chbxRegular = new System.Windows.Forms.CheckBox();
            this.chbxDailyDispatch = new System.Windows.Forms.CheckBox();
            this.chbxRegistDispatch = new System.Windows.Forms.CheckBox();
            this.chbxNonRegular = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.numSalaryNormal = new System.Windows.Forms.NumericUpDown();
            this.numSalaryPart = new System.Windows.Forms.NumericUpDown();
            this.rdbtnJobPart = new System.Windows.Forms.RadioButton();
            this.rdbtnJobNormal = new System.Windows.Forms.RadioButton();
            this.txtKeyword = new System.Windows.Forms.TextBox();
            this.chbxNew = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.panelFullTime.SuspendLayout();
            this.panelPart.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSalaryNormal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSalaryPart)).BeginInit();
            this.SuspendLayout();
            this.btnGetTree2.Location = new System.Drawing.Point(309, 400);
            this.blockPanelGettingTree2.Location = new System.Drawing.Point(645, 122);
            this.tree2.LineColor = System.Drawing.Color.Black;
            this.tree2.Size = new System.Drawing.Size(300, 354);
            this.tree1.LineColor = System.Drawing.Color.Black;
            this.tree1.Size = new System.Drawing.Size(300, 354);
            this.blockPanelGettingTree1.Location = new System.Drawing.Point(645, 40);
            this.btnGetTree1.Location = new System.Drawing.Point(3, 400);
            this.blockPanelByCource1.labelText = "この機能はプレミアムコース以上のご購入でご利用いただけます";
            this.blockPanelByCource1.Location = new System.Drawing.Point(645, 194);
            this.blockPanelByCource1.thresholdState = Activation.ActivationState.premium;
            this.btnGetData.Location = new System.Drawing.Point(165, 556);
            this.btnGetData.TabIndex = 4;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupBox3);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.txtKeyword);
            this.panel1.Controls.Add(this.chbxNew);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Location = new System.Drawing.Point(3, 414);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(496, 92);
            this.panel1.TabIndex = 7;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.panelFullTime);
            this.groupBox3.Location = new System.Drawing.Point(0, 51);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(329, 41);
            this.groupBox3.TabIndex = 13;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "雇用形態（チェックしなければ指定なし）";
            // 
            // panelFullTime
            // 
            this.panelFullTime.Controls.Add(this.panelPart);
            this.panelFullTime.Controls.Add(this.chbxRegular);
            this.panelFullTime.Controls.Add(this.chbxDailyDispatch);
            this.panelFullTime.Controls.Add(this.chbxRegistDispatch);
            this.panelFullTime.Controls.Add(this.chbxNonRegular);
            this.panelFullTime.Location = new System.Drawing.Point(3, 15);
            this.panelFullTime.Margin = new System.Windows.Forms.Padding(0);
            this.panelFullTime.Name = "panelFullTime";
            this.panelFullTime.Size = new System.Drawing.Size(323, 23);
            this.panelFullTime.TabIndex = 1;
            // 
            // panelPart
            // 
            this.panelPart.Controls.Add(this.chbxPart);
            this.panelPart.Controls.Add(this.chbxDailyDispatchPart);
            this.panelPart.Controls.Add(this.chbxRegistDispatchPart);
            this.panelPart.Location = new System.Drawing.Point(0, 0);
            this.panelPart.Margin = new System.Windows.Forms.Padding(0);
            this.panelPart.Name = "panelPart";
            this.panelPart.Size = new System.Drawing.Size(237, 23);
            this.panelPart.TabIndex = 1;
            // 
            // chbxPart
            // 
            this.chbxPart.AutoSize = true;
            this.chbxPart.Location = new System.Drawing.Point(0, 0);
            this.chbxPart.Name = "chbxPart";
            this.chbxPart.Size = new System.Drawing.Size(52, 16);
            this.chbxPart.TabIndex = 0;
            this.chbxPart.Text = "パート";
            this.chbxPart.UseVisualStyleBackColor = true;
            // 
            // chbxDailyDispatchPart
            // 
            this.chbxDailyDispatchPart.AutoSize = true;
            this.chbxDailyDispatchPart.Location = new System.Drawing.Point(146, 0);
            this.chbxDailyDispatchPart.Name = "chbxDailyDispatchPart";
            this.chbxDailyDispatchPart.Size = new System.Drawing.Size(84, 16);
            this.chbxDailyDispatchPart.TabIndex = 0;
            this.chbxDailyDispatchPart.Text = "常用型派遣";
            this.chbxDailyDispatchPart.UseVisualStyleBackColor = true;
            // 
            // chbxRegistDispatchPart
            // 
            this.chbxRegistDispatchPart.AutoSize = true;
            this.chbxRegistDispatchPart.Location = new System.Drawing.Point(64, 0);
            this.chbxRegistDispatchPart.Name = "chbxRegistDispatchPart";
            this.chbxRegistDispatchPart.Size = new System.Drawing.Size(84, 16);
            this.chbxRegistDispatchPart.TabIndex = 0;
            this.chbxRegistDispatchPart.Text = "登録型派遣";
            this.chbxRegistDispatchPart.UseVisualStyleBackColor = true;
            // 
            // chbxRegular
            // 
            this.chbxRegular.AutoSize = true;
            this.chbxRegular.Location = new System.Drawing.Point(0, 0);
            this.chbxRegular.Name = "chbxRegular";
            this.chbxRegular.Size = new System.Drawing.Size(60, 16);
            this.chbxRegular.TabIndex = 0;
            this.chbxRegular.Text = "正社員";
            this.chbxRegular.UseVisualStyleBackColor = true;
            // 
            // chbxDailyDispatch
            // 
            this.chbxDailyDispatch.AutoSize = true;
            this.chbxDailyDispatch.Location = new System.Drawing.Point(236, 0);
            this.chbxDailyDispatch.Name = "chbxDailyDispatch";
            this.chbxDailyDispatch.Size = new System.Drawing.Size(84, 16);
            this.chbxDailyDispatch.TabIndex = 0;
            this.chbxDailyDispatch.Text = "常用型派遣";
            this.chbxDailyDispatch.UseVisualStyleBackColor = true;
            // 
            // chbxRegistDispatch
            // 
            this.chbxRegistDispatch.AutoSize = true;
            this.chbxRegistDispatch.Location = new System.Drawing.Point(147, 0);
            this.chbxRegistDispatch.Name = "chbxRegistDispatch";
            this.chbxRegistDispatch.Size = new System.Drawing.Size(84, 16);
            this.chbxRegistDispatch.TabIndex = 0;
            this.chbxRegistDispatch.Text = "登録型派遣";
            this.chbxRegistDispatch.UseVisualStyleBackColor = true;
            // 
            // chbxNonRegular
            // 
            this.chbxNonRegular.AutoSize = true;
            this.chbxNonRegular.Location = new System.Drawing.Point(64, 0);
            this.chbxNonRegular.Name = "chbxNonRegular";
            this.chbxNonRegular.Size = new System.Drawing.Size(84, 16);
            this.chbxNonRegular.TabIndex = 0;
            this.chbxNonRegular.Text = "正社員以外";
            this.chbxNonRegular.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.numSalaryNormal);
            this.groupBox1.Controls.Add(this.numSalaryPart);
            this.groupBox1.Controls.Add(this.rdbtnJobPart);
            this.groupBox1.Controls.Add(this.rdbtnJobNormal);
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(190, 51);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "就業形態";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(123, 33);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 8;
            this.label5.Text = "円（時給）";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(123, 14);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 8;
            this.label4.Text = "万円（月給）";
            // 
            // numSalaryNormal
            // 
            this.numSalaryNormal.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numSalaryNormal.Location = new System.Drawing.Point(56, 9);
            this.numSalaryNormal.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.numSalaryNormal.Name = "numSalaryNormal";
            this.numSalaryNormal.Size = new System.Drawing.Size(61, 19);
            this.numSalaryNormal.TabIndex = 8;
            // 
            // numSalaryPart
            // 
            this.numSalaryPart.Location = new System.Drawing.Point(56, 29);
            this.numSalaryPart.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.numSalaryPart.Name = "numSalaryPart";
            this.numSalaryPart.Size = new System.Drawing.Size(61, 19);
            this.numSalaryPart.TabIndex = 8;
            // 
            // rdbtnJobPart
            // 
            this.rdbtnJobPart.AutoSize = true;
            this.rdbtnJobPart.Location = new System.Drawing.Point(3, 29);
            this.rdbtnJobPart.Name = "rdbtnJobPart";
            this.rdbtnJobPart.Size = new System.Drawing.Size(51, 16);
            this.rdbtnJobPart.TabIndex = 8;
            this.rdbtnJobPart.TabStop = true;
            this.rdbtnJobPart.Text = "パート";
            this.rdbtnJobPart.UseVisualStyleBackColor = true;
            this.rdbtnJobPart.CheckedChanged += new System.EventHandler(this.rdbtnJobNormal_CheckedChanged);
            // 
            // rdbtnJobNormal
            // 
            this.rdbtnJobNormal.AutoSize = true;
            this.rdbtnJobNormal.Checked = true;
            this.rdbtnJobNormal.Location = new System.Drawing.Point(3, 12);
            this.rdbtnJobNormal.Name = "rdbtnJobNormal";
            this.rdbtnJobNormal.Size = new System.Drawing.Size(47, 16);
            this.rdbtnJobNormal.TabIndex = 8;
            this.rdbtnJobNormal.TabStop = true;
            this.rdbtnJobNormal.Text = "一般";
            this.rdbtnJobNormal.UseVisualStyleBackColor = true;
            this.rdbtnJobNormal.CheckedChanged += new System.EventHandler(this.rdbtnJobNormal_CheckedChanged);
            // 
            // txtKeyword
            // 
            this.txtKeyword.Location = new System.Drawing.Point(261, 7);
            this.txtKeyword.Name = "txtKeyword";
            this.txtKeyword.Size = new System.Drawing.Size(222, 19);
            this.txtKeyword.TabIndex = 11;
            // 
            // chbxNew
            // 
            this.chbxNew.AutoSize = true;
            this.chbxNew.Location = new System.Drawing.Point(196, 30);
            this.chbxNew.Name = "chbxNew";
            this.chbxNew.Size = new System.Drawing.Size(93, 16);
            this.chbxNew.TabIndex = 8;
            this.chbxNew.Text = "新着求人のみ";
            this.chbxNew.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(197, 11);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(58, 12);
            this.label6.TabIndex = 9;
            this.label6.Text = "フリーワード";
            // 
            // DataGetterPanelForHellowork
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "DataGetterPanelForHellowork";
            this.visibleTree1Button = false;
            this.visibleTree2Button = false;
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.companyInfoCountDisplay1, 0);
            this.Controls.SetChildIndex(this.btnGetTree1, 0);
            this.Controls.SetChildIndex(this.btnGetTree2, 0);
            this.Controls.SetChildIndex(this.btnGetData, 0);
            this.Controls.SetChildIndex(this.panelStep1, 0);
            this.Controls.SetChildIndex(this.panelStep2, 0);
            this.Controls.SetChildIndex(this.lblStep2, 0);
            this.Controls.SetChildIndex(this.lblStep1, 0);
            this.Controls.SetChildIndex(this.tree2, 0);
            this.Controls.SetChildIndex(this.tree1, 0);
            this.Controls.SetChildIndex(this.blockPanelGettingTree2, 0);
            this.Controls.SetChildIndex(this.blockPanelGettingTree1, 0);
            this.Controls.SetChildIndex(this.blockPanelByCource1, 0);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.panelFullTime.ResumeLayout(false);
            this.panelFullTime.PerformLayout();
            this.panelPart.ResumeLayout(false);
            this.panelPart.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSalaryNormal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSalaryPart)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown numSalaryNormal;
        private System.Windows.Forms.NumericUpDown numSalaryPart;
        private System.Windows.Forms.RadioButton rdbtnJobPart;
        private System.Windows.Forms.RadioButton rdbtnJobNormal;
        private System.Windows.Forms.CheckBox chbxNew;
        private System.Windows.Forms.TextBox txtKeyword;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panelPart;
        private System.Windows.Forms.CheckBox chbxPart;
        private System.Windows.Forms.CheckBox chbxDailyDispatchPart;
        private System.Windows.Forms.CheckBox chbxRegistDispatchPart;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Panel panelFullTime;
        private System.Windows.Forms.CheckBox chbxRegular;
        private System.Windows.Forms.CheckBox chbxDailyDispatch;
        private System.Windows.Forms.CheckBox chbxRegistDispatch;
        private System.Windows.Forms.CheckBox chbxNonRegular;
    }
    
}
