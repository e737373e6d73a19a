/*
 * Sets up a single-tree getter panel for industry data: the constructor marks its tree as
 * Industry, and the tree button passes Industry to getTreeData, which subclasses override to queue
 * the request.
 */
using System;
using System.Windows.Forms;

using Data;
using DataGetter;
using CommonTypes;

namespace Views
{
    public partial class DataGetterPanelBaseIndustry : DataGetterPanelBaseSingleTree
    {
        public DataGetterPanelBaseIndustry()
        {
            InitializeComponent();
            tree1DataType = DataType.Industry;
        }
        /// <summary>
        /// This always loads the industry tree, whatever the subclass.
        /// </summary>
        protected override void btnGetTree1_Click(object sender, EventArgs e)
        {
            getTreeData(DataType.Industry);
        }
    }
}
