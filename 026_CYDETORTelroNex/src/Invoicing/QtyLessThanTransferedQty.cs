/*
 * Obsolete error built from the same string id and item code as
 * PartialTransferQtyLessThanTransferedQtyException, so the two give the same localized message.
 */
using System;

namespace CYDETOR.TelroNex.Invoicing
{
    [Serializable()]
    [Obsolete("Should change to PartialTransferQtyLessThanTransferedQtyException.")]
    public class QtyLessThanTransferedQty : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        public QtyLessThanTransferedQty(string itemCode)
            : base(Localization.Localizer.GetString(InvoicingStringId.ErrorMessage_ItemCodeQtyLessThanPartiallyTransferredQty, itemCode))
        {
        }
    }
}
