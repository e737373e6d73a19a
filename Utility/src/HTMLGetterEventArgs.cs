/*
 * Event data that carries one URL string, which only the constructor can set.
 */
using System;

namespace Utility
{
    public class HTMLGetterEventArgs : EventArgs
    {
        public String url { get; private set; }
        public HTMLGetterEventArgs(String url)
        {
            this.url = url;
        }
    }
}
