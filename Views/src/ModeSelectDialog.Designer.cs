namespace Views
{
	partial class ModeSelectDialog
	{
		private System.ComponentModel.IContainer components = null;

		private BasicWidget.SSButtonFixed btnProduct;
		private BasicWidget.SSButtonFixed btnTrial;
		private System.Windows.Forms.Label label1;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModeSelectDialog));
			this.btnProduct = new BasicWidget.SSButtonFixed();
			this.btnTrial = new BasicWidget.SSButtonFixed();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// btnProduct
			// 
			this.btnProduct.ForeColor = System.Drawing.Color.White;
			this.btnProduct.imgDisable = ((System.Drawing.Bitmap)(resources.GetObject("btnProduct.imgDisable")));
			this.btnProduct.imgMouseDown = Views.Properties.Resources.btn_modeselect02_product_normal;
			this.btnProduct.imgMouseOver = Views.Properties.Resources.btn_modeselect02_product_mouseover;
			this.btnProduct.imgNormal = Views.Properties.Resources.btn_modeselect02_product_normal;
			this.btnProduct.Location = new System.Drawing.Point(154, 49);
			this.btnProduct.MinimumSize = new System.Drawing.Size(0, 28);
			this.btnProduct.mouseOveredColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(101)))));
			this.btnProduct.Name = "btnProduct";
			this.btnProduct.Size = new System.Drawing.Size(107, 31);
			this.btnProduct.TabIndex = 0;
			this.btnProduct.textOffsetHeight = 8;
			this.btnProduct.UseVisualStyleBackColor = true;
			this.btnProduct.Click += new System.EventHandler(this.btnProduct_Click);
			// 
			// btnTrial
			// 
			this.btnTrial.ForeColor = System.Drawing.Color.White;
			this.btnTrial.imgDisable = ((System.Drawing.Bitmap)(resources.GetObject("btnTrial.imgDisable")));
			this.btnTrial.imgMouseDown = Views.Properties.Resources.btn_modeselect01_free_normal;
			this.btnTrial.imgMouseOver = Views.Properties.Resources.btn_modeselect01_free_mouseover;
			this.btnTrial.imgNormal = Views.Properties.Resources.btn_modeselect01_free_normal;
			this.btnTrial.Location = new System.Drawing.Point(41, 49);
			this.btnTrial.MinimumSize = new System.Drawing.Size(0, 28);
			this.btnTrial.mouseOveredColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(101)))));
			this.btnTrial.Name = "btnTrial";
			this.btnTrial.Size = new System.Drawing.Size(107, 31);
			this.btnTrial.TabIndex = 0;
			this.btnTrial.textOffsetHeight = 8;
			this.btnTrial.UseVisualStyleBackColor = true;
			this.btnTrial.Click += new System.EventHandler(this.btnTrial_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(286, 24);
			this.label1.TabIndex = 1;
			this.label1.Text = "どちらのUrizoをご使用になりますか？\r\n※製品版をご利用になるには事前に購入手続きが必要です";
			// 
			// ModeSelectDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(306, 98);
			this.ControlBox = false;
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnTrial);
			this.Controls.Add(this.btnProduct);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "ModeSelectDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Torvotia";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
