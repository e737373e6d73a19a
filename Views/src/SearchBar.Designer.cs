namespace Views
{
    partial class SearchBar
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
            this.cmbTragetProperty = new System.Windows.Forms.ComboBox();
            this.cmbLogicType = new System.Windows.Forms.ComboBox();
            this.txtKeyword = new System.Windows.Forms.TextBox();
            this.cmbCompareType = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // cmbTragetProperty
            // 
            this.cmbTragetProperty.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTragetProperty.FormattingEnabled = true;
            this.cmbTragetProperty.Location = new System.Drawing.Point(130, 3);
            this.cmbTragetProperty.Name = "cmbTragetProperty";
            this.cmbTragetProperty.Size = new System.Drawing.Size(121, 20);
            this.cmbTragetProperty.TabIndex = 1;
            // 
            // cmbLogicType
            // 
            this.cmbLogicType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLogicType.FormattingEnabled = true;
            this.cmbLogicType.Location = new System.Drawing.Point(3, 3);
            this.cmbLogicType.Name = "cmbLogicType";
            this.cmbLogicType.Size = new System.Drawing.Size(121, 20);
            this.cmbLogicType.TabIndex = 0;
            // 
            // txtKeyword
            // 
            this.txtKeyword.Location = new System.Drawing.Point(257, 3);
            this.txtKeyword.Name = "txtKeyword";
            this.txtKeyword.Size = new System.Drawing.Size(192, 19);
            this.txtKeyword.TabIndex = 2;
            // 
            // cmbCompareType
            // 
            this.cmbCompareType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCompareType.FormattingEnabled = true;
            this.cmbCompareType.Location = new System.Drawing.Point(455, 3);
            this.cmbCompareType.Name = "cmbCompareType";
            this.cmbCompareType.Size = new System.Drawing.Size(121, 20);
            this.cmbCompareType.TabIndex = 3;
            // 
            // SearchBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtKeyword);
            this.Controls.Add(this.cmbCompareType);
            this.Controls.Add(this.cmbLogicType);
            this.Controls.Add(this.cmbTragetProperty);
            this.Name = "SearchBar";
            this.Size = new System.Drawing.Size(581, 34);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ComboBox cmbTragetProperty;
        private System.Windows.Forms.ComboBox cmbLogicType;
        private System.Windows.Forms.TextBox txtKeyword;
        private System.Windows.Forms.ComboBox cmbCompareType;
    }
}
