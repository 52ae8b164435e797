using System;

namespace CYDETOR.TelroNex.Notification
{
    /// <summary>
    /// A hyperlink clicked in a notification's detail: the href that NotifHelper.BuildHyperlink
    /// wrote ("javascript:app://type|method|parameters").
    /// </summary>
    class HyperlinkEventArgs : EventArgs
    {
        private readonly string myHref;

        public HyperlinkEventArgs(string href)
        {
            myHref = href ?? "";
        }

        public string Href
        {
            get { return myHref; }
        }
    }
}
