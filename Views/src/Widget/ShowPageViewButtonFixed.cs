using System;
using System.ComponentModel;
using System.Windows.Forms;
using BasicWidget;

namespace Views.Widget
{
    /// <summary>
    /// ShowPageViewButtonSizable on the fixed-size button: a click shows pageView in targetArea.
    /// </summary>
    public class ShowPageViewButtonFixed : SSButtonFixed
    {
        /// <summary>
        /// DefaultValue only tells the designer what to leave unserialized. The constructor sets
        /// the same value so the two agree.
        /// </summary>
        [DefaultValue(ViewArea.MainArea)]
        public ViewArea targetArea { get; set; }
        public PageView pageView { get; set; }

        public ShowPageViewButtonFixed()
        {
            targetArea = ViewArea.MainArea;
            this.Click += new System.EventHandler(this.ShowPageButton_Click);
        }

        private void ShowPageButton_Click(object sender, EventArgs e)
        {
            // pageView is passed on as is, including null if it was never assigned.
            ViewAPI.instance.showPageView( targetArea, pageView );
        }
    }
}
