/*
 * Fixed-size notice that automatic fetching of each site's address and industry lists has begun
 * and that progress shows on each page and on the right of the screen; it keeps no state.
 */
namespace Views
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	using BasicWidget;

	//----------------------------------------------------------------
	// Class
	//----------------------------------------------------------------
	public class MessageBoxListAutoGetting : Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private SSButtonSizable btnOK;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.btnOK = new BasicWidget.SSButtonSizable();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(14, 40);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(389, 60);
			this.label1.TabIndex = 0;
			this.label1.Text = "データの取得に必要な各サイトの住所や業種のリストを自動的に取得開始します。\r\nこれ" +
				"は初回の起動や、リストの情報が失われてしまった場合に行われます。\r\n\r\n各ページの「○○取" +
				"得中」というパネルが消えるまでしばらくお待ちください。\r\nまた画面右の部分でも進捗状況が" +
				"確認できます。\r\n";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("MS UI Gothic", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label2.ForeColor = System.Drawing.Color.Blue;
			this.label2.Location = new System.Drawing.Point(12, 9);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(319, 22);
			this.label2.TabIndex = 1;
			this.label2.Text = "住所・業種リスト自動取得を開始";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.ForeColor = System.Drawing.Color.Red;
			this.label3.Location = new System.Drawing.Point(14, 110);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(298, 12);
			this.label3.TabIndex = 2;
			this.label3.Text = "※リストの取得が完了したサイトから順次名簿作成が可能です";
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(175, 139);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 3;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// MessageBoxListAutoGetting
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(416, 174);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MessageBoxListAutoGetting";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "リスト自動取得";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		public MessageBoxListAutoGetting()
		{
			InitializeComponent();
		}

		/// <summary>
		/// OK closes the form. It is also the AcceptButton, so Enter does the same.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
