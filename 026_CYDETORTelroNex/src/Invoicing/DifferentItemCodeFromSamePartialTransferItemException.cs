/*
 * Defines the error for a different item code found on the same partial transfer item, its message
 * taken from the localizer with no arguments.
 */
using System;

namespace CYDETOR.TelroNex.Invoicing
{
    [Serializable()]
    public class DifferentItemCodeFromSamePartialTransferItemException : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        public DifferentItemCodeFromSamePartialTransferItemException()
            : base(Localization.Localizer.GetString(InvoicingStringId.ErrorMessage_DifferentItemCode))
        {
        }
    }
}
