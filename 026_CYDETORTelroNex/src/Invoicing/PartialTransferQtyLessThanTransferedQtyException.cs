/*
 * Defines the error for an item whose quantity is less than its partially transferred quantity,
 * passing the item code to the localized message.
 */
using System;

namespace CYDETOR.TelroNex.Invoicing {
    [Serializable()]
    public class PartialTransferQtyLessThanTransferedQtyException : CYDETOR.TelroNex.ContextException.StandardApplicationException {
        public PartialTransferQtyLessThanTransferedQtyException(string itemCode)
            : base(Localization.Localizer.GetString(InvoicingStringId.ErrorMessage_ItemCodeQtyLessThanPartiallyTransferredQty, itemCode))
        {
        }
    }
}
