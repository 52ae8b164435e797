/*
 * Defines the error for an item that cannot be partially transferred because its FOC quantity was
 * over transferred, passing the item code to the message.
 */
using System;

namespace CYDETOR.TelroNex.Invoicing {
    [Serializable()]
    public class PartialTransferFOCQtyOverTransferredException : CYDETOR.TelroNex.ContextException.StandardApplicationException {
        public PartialTransferFOCQtyOverTransferredException(string itemCode)
            : base(Localization.Localizer.GetString(InvoicingStringId.ErrorMessage_ItemCodeCannotPartialCauseFOCQtyOverTransferred, itemCode))
        {
        }
    }
}
