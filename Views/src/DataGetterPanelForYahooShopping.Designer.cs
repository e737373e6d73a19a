namespace Views
{
    using System.Windows.Forms;
    using System.Drawing;

    using DataGetter;
    using CommonTypes;

    public partial class DataGetterPanelForYahooShopping : DataGetterPanelBaseGenre, IPageView
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            this.SuspendLayout();
            // 
            // DataGetterPanelForYahooShopping
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.blockPanelByCource1);
            this.Name = "DataGetterPanelForYahooShopping";
            this.Size = new System.Drawing.Size(492, 513);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
