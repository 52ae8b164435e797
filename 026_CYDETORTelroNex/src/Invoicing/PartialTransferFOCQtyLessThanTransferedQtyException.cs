/*
 * Defines the error for an item whose FOC quantity is less than its partially transferred
 * quantity, passing the item code to the localized message.
 */
using System;

namespace CYDETOR.TelroNex.Invoicing {
    [Serializable()]
    public class PartialTransferFOCQtyLessThanTransferedQtyException : CYDETOR.TelroNex.ContextException.StandardApplicationException {
        public PartialTransferFOCQtyLessThanTransferedQtyException(string itemCode)
            : base(Localization.Localizer.GetString(InvoicingStringId.ErrorMessage_FOCQtyLessThanPartiallyTransferredQty, itemCode))
        {
        }
    }
}
