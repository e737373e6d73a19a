    namespace Views {
        partial class DataGetterPanelForItp {
            private System.ComponentModel.IContainer components = null;

            protected override void Dispose(bool disposing) {
                if (disposing && (components != null)) {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }

            private void InitializeComponent() {
                this.SuspendLayout();
                this.btnGetTree2.Location = new System.Drawing.Point(309, 381);
                this.tree2.LineColor = System.Drawing.Color.Black;
                this.tree2.Size = new System.Drawing.Size(300, 335);
                this.tree1.checkSubNodeAfterCheck = true;
                this.tree1.LineColor = System.Drawing.Color.Black;
                this.tree1.Size = new System.Drawing.Size(300, 335);
                this.btnGetTree1.Location = new System.Drawing.Point(3, 381);
                this.blockPanelByCource1.labelText = "この機能はプレミアムコース以上のご購入でご利用いただけます";
                this.blockPanelByCource1.thresholdState = Activation.ActivationState.premium;
                this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.Name = "DataGetterPanelForItp";
                this.visibleTree2Button = false;
                this.ResumeLayout(false);
                this.PerformLayout();
            }
        }
    }
