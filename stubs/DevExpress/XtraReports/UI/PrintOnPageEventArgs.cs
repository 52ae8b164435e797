// Stand-in for DevExpress PrintOnPageEventArgs: the page a control's brick has been placed on.
using System;

namespace DevExpress.XtraReports.UI
{
    public class PrintOnPageEventArgs : EventArgs
    {
        public PrintOnPageEventArgs(int pageIndex, int pageCount)
        {
            PageIndex = pageIndex;
            PageCount = pageCount;
        }

        /// <summary>Zero-based index of the page.</summary>
        public int PageIndex { get; private set; }
        public int PageCount { get; private set; }
        public bool Cancel { get; set; }
    }
}
