namespace Views
{
    partial class DataGetResultDialog
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースは破棄する場合は true、破棄しない場合は false です。</param>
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
            this.listView1 = new System.Windows.Forms.ListView();
            this.clmDateTime = new System.Windows.Forms.ColumnHeader();
            this.clmSite = new System.Windows.Forms.ColumnHeader();
            this.clmRequest = new System.Windows.Forms.ColumnHeader();
            this.clmGetNum = new System.Windows.Forms.ColumnHeader();
            this.clmNewNum = new System.Windows.Forms.ColumnHeader();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clmDateTime,
            this.clmSite,
            this.clmRequest,
            this.clmGetNum,
            this.clmNewNum});
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.Location = new System.Drawing.Point(3, 3);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(760, 490);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // clmDateTime
            // 
            this.clmDateTime.Text = "日時";
            this.clmDateTime.Width = 131;
            // 
            // clmSite
            // 
            this.clmSite.Text = "サイト";
            this.clmSite.Width = 86;
            // 
            // clmRequest
            // 
            this.clmRequest.Text = "収集内容";
            this.clmRequest.Width = 377;
            // 
            // clmGetNum
            // 
            this.clmGetNum.Text = "取得数";
            this.clmGetNum.Width = 73;
            // 
            // clmNewNum
            // 
            this.clmNewNum.Text = "新規獲得数";
            this.clmNewNum.Width = 86;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.listView1, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(766, 546);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // DataGetResultDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(766, 546);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "DataGetResultDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "収集履歴";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader clmDateTime;
        private System.Windows.Forms.ColumnHeader clmSite;
        private System.Windows.Forms.ColumnHeader clmRequest;
        private System.Windows.Forms.ColumnHeader clmGetNum;
        private System.Windows.Forms.ColumnHeader clmNewNum;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;


    }
}
