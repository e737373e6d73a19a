/*
 * Event data carrying a single SourceWebSite, fixed at construction because its setter is private.
 */
using System;
using System.Windows.Forms;
using CommonTypes;
using BasicWidget;


namespace Views
{
    public class SiteListEventArgs : EventArgs
    {
        public SourceWebSite site { get; private set; }
        public SiteListEventArgs(SourceWebSite s)
        {
            site = s;
        }
    };
}
