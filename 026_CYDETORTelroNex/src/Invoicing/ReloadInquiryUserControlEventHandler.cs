using System;

namespace CYDETOR.TelroNex.Invoicing
{
    /// <summary>
    /// Raised by a document (InvoicingDocument.ReloadInquiryUserControlEvent) when the entry form
    /// should reload its inquiry panel; the handlers take no arguments.
    /// </summary>
    public delegate void ReloadInquiryUserControlEventHandler();
}
