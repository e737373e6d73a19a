/*
 * A sizable button that, when clicked, asks ViewAPI to show its assigned page view in its target
 * area, which defaults to the main area.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Forms;
using BasicWidget;
using OptionPurchase;   

namespace Views.Widget
{
    internal class ShowPageViewButtonSizable : SSButtonSizable
    {
        [DefaultValue(ViewArea.MainArea)]
        public ViewArea targetArea { get; set; }
        public PageView pageView { get; set; }

        public ShowPageViewButtonSizable()
        {
            InitializeComponent();
            // Set here because DefaultValue only informs the designer and does not initialize the
            // property.
            targetArea = ViewArea.MainArea;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Click += new System.EventHandler(this.ShowPageButton_Click);
            this.ResumeLayout(false);
        }
        private void ShowPageButton_Click(object sender, EventArgs e)
        {
            ViewAPI.instance.showPageView( targetArea, pageView );

        }
    }
}
