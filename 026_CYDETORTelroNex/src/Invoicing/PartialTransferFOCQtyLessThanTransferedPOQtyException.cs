/*
 * Defines the error for an item whose FOC quantity is less than its quantity partially transferred
 * to PO, passing the item code to the localized message.
 */
using System;

namespace CYDETOR.TelroNex.Invoicing {
    [Serializable()]
    public class PartialTransferFOCQtyLessThanTransferedPOQtyException : CYDETOR.TelroNex.ContextException.StandardApplicationException {
        public PartialTransferFOCQtyLessThanTransferedPOQtyException(string itemCode)
            : base(Localization.Localizer.GetString(InvoicingStringId.ErrorMessage_FOCQtyLessThanPartiallyTransferredQtyToPO, itemCode))
        {
        }
    }
}
