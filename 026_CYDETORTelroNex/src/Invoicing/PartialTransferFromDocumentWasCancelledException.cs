/*
 * Defines the error for an item that cannot be partially transferred because its source document
 * was cancelled, and the localized message receives itemCode first, then docNo.
 */
using System;

namespace CYDETOR.TelroNex.Invoicing
{
    [Serializable()]
    public class PartialTransferFromDocumentWasCancelledException : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        public PartialTransferFromDocumentWasCancelledException(string docNo, string itemCode)
            : base(Localization.Localizer.GetString(InvoicingStringId.ErrorMessage_ItemCodeCannotPartialTransferDueToSourceDocumentWasCancelled, itemCode, docNo))
        {
        }
    }
}
