/*
 * Defines the error for an item that cannot be partially transferred because its source document
 * is not transferable, and the localized message receives itemCode first, then docNo.
 */
using System;

namespace CYDETOR.TelroNex.Invoicing
{
    [Serializable()]
    public class PartialTransferFromDocumentNotTransferableException : CYDETOR.TelroNex.ContextException.StandardApplicationException {
        public PartialTransferFromDocumentNotTransferableException(string docNo, string itemCode)
            : base(Localization.Localizer.GetString(InvoicingStringId.ErrorMessage_ItemCodeCannotPartialCauseNotTransferable, itemCode, docNo))
        {
        }
    }
}
