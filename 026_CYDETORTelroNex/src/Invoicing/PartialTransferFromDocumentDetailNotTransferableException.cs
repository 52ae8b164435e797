/*
 * Defines the error for an item that cannot be partially transferred because its source detail
 * record is not transferable, passing the item code to the localized message.
 */
using System;

namespace CYDETOR.TelroNex.Invoicing
{
    [Serializable()]
    public class PartialTransferFromDocumentDetailNotTransferableException : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        public PartialTransferFromDocumentDetailNotTransferableException(string itemCode)
            : base(Localization.Localizer.GetString(InvoicingStringId.ErrorMessage_ItemCodeCannotPartialCauseDetailRecordNotTransferable, itemCode))
        {
        }
    }
}
