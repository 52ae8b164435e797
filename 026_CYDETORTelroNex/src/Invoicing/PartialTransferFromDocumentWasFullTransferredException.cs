/*
 * Defines the error for an item that cannot be partially transferred because its source document
 * was fully transferred, and the message receives itemCode first, then docNo.
 */
using System;

namespace CYDETOR.TelroNex.Invoicing
{
    [Serializable()]
    public class PartialTransferFromDocumentWasFullTransferredException : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        public PartialTransferFromDocumentWasFullTransferredException(string docNo, string itemCode)
            : base(Localization.Localizer.GetString(InvoicingStringId.ErrorMessage_ItemCodeCannotPartialCauseFullTransferable, itemCode, docNo))
        {
        }
    }
}
