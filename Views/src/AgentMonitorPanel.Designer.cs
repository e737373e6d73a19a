namespace Views
{
    partial class AgentMonitorPanel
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AgentMonitorPanel));
            this.txtLog = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnCancel = new BasicWidget.SSButtonSizable();
            this.barAllTaskNum = new BasicWidget.SSProgressBarSmall();
            this.lblTaskNum = new System.Windows.Forms.Label();
            this.txtAllTaskNum = new System.Windows.Forms.TextBox();
            this.panelProgresses = new System.Windows.Forms.FlowLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtLog
            // 
            this.txtLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtLog.Location = new System.Drawing.Point(0, 39);
            this.txtLog.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.txtLog.MaximumSize = new System.Drawing.Size(371, 114);
            this.txtLog.MinimumSize = new System.Drawing.Size(371, 114);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;
            this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtLog.Size = new System.Drawing.Size(371, 114);
            this.txtLog.TabIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.txtLog, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panelProgresses, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(371, 499);
            this.tableLayoutPanel1.TabIndex = 3;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.barAllTaskNum);
            this.panel1.Controls.Add(this.lblTaskNum);
            this.panel1.Controls.Add(this.txtAllTaskNum);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(365, 30);
            this.panel1.TabIndex = 2;
            // 
            // btnCancel
            // 
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(312, 1);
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
            this.btnCancel.Size = new System.Drawing.Size(56, 28);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.textOffsetHeight = 8;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // barAllTaskNum
            // 
            this.barAllTaskNum.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("barAllTaskNum.BackgroundImage")));
            this.barAllTaskNum.imgOff = ((System.Drawing.Image)(resources.GetObject("barAllTaskNum.imgOff")));
            this.barAllTaskNum.imgOn = ((System.Drawing.Image)(resources.GetObject("barAllTaskNum.imgOn")));
            this.barAllTaskNum.Location = new System.Drawing.Point(123, 9);
            this.barAllTaskNum.Name = "barAllTaskNum";
            this.barAllTaskNum.Size = new System.Drawing.Size(188, 12);
            this.barAllTaskNum.TabIndex = 2;
            // 
            // lblTaskNum
            // 
            this.lblTaskNum.AutoSize = true;
            this.lblTaskNum.Location = new System.Drawing.Point(1, 9);
            this.lblTaskNum.Name = "lblTaskNum";
            this.lblTaskNum.Size = new System.Drawing.Size(78, 12);
            this.lblTaskNum.TabIndex = 1;
            this.lblTaskNum.Text = "全残りリクエスト";
            // 
            // txtAllTaskNum
            // 
            this.txtAllTaskNum.Location = new System.Drawing.Point(80, 6);
            this.txtAllTaskNum.Name = "txtAllTaskNum";
            this.txtAllTaskNum.ReadOnly = true;
            this.txtAllTaskNum.Size = new System.Drawing.Size(42, 19);
            this.txtAllTaskNum.TabIndex = 0;
            // 
            // panelProgresses
            // 
            this.panelProgresses.AutoScroll = true;
            this.panelProgresses.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelProgresses.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.panelProgresses.Location = new System.Drawing.Point(0, 166);
            this.panelProgresses.Margin = new System.Windows.Forms.Padding(0, 10, 0, 3);
            this.panelProgresses.MaximumSize = new System.Drawing.Size(370, 2000);
            this.panelProgresses.Name = "panelProgresses";
            this.panelProgresses.Size = new System.Drawing.Size(370, 330);
            this.panelProgresses.TabIndex = 3;
            this.panelProgresses.WrapContents = false;
            // 
            // AgentMonitorPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.Name = "AgentMonitorPanel";
            this.Size = new System.Drawing.Size(371, 499);
            this.Load += new System.EventHandler(this.AgentMonitorPanel_Load);
            this.SizeChanged += new System.EventHandler(this.AgentMonitorPanel_SizeChanged);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TextBox txtLog;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private BasicWidget.SSProgressBarSmall barAllTaskNum;
        private System.Windows.Forms.Label lblTaskNum;
        private System.Windows.Forms.TextBox txtAllTaskNum;
        private BasicWidget.SSButtonSizable btnCancel;
        private System.Windows.Forms.FlowLayoutPanel panelProgresses;
    }
}
