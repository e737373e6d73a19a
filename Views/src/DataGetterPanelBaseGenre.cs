namespace Views
{
    using CommonTypes;

    /// <summary>
    /// Single-tree panel whose tree1 is the genre list of the site.
    /// </summary>
    public partial class DataGetterPanelBaseGenre : DataGetterPanelBaseSingleTree, IDataGetterPanel
    {
        public DataGetterPanelBaseGenre()
        {
            InitializeComponent();
            // Set after InitializeComponent, so tree 1 is requested as the site's genre list.
            tree1DataType = DataType.Genre;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DataGetterPanelBaseGenre";
            this.tree1description = "ジャンル";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
