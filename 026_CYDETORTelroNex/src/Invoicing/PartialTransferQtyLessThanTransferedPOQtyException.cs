/*
 * Defines the error for an item whose quantity is less than its quantity partially transferred to
 * PO, passing the item code to the localized message.
 */
using System;

namespace CYDETOR.TelroNex.Invoicing {
    [Serializable()]
    public class PartialTransferQtyLessThanTransferedPOQtyException : CYDETOR.TelroNex.ContextException.StandardApplicationException {
        public PartialTransferQtyLessThanTransferedPOQtyException(string itemCode)
            : base(Localization.Localizer.GetString(InvoicingStringId.ErrorMessage_ItemCodeQtyLessThanPartiallyTransferredQtyToPO, itemCode))
        {
        }
    }
}
