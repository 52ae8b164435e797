/*
 * Defines the error for a partial transfer between item codes that differ, and the localized
 * message receives toItemCode first, then fromItemCode.
 */
using System;

namespace CYDETOR.TelroNex.Invoicing
{
    [Serializable()]
    public class PartialTransferDifferentItemCodeException : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        public PartialTransferDifferentItemCodeException(string fromItemCode, string toItemCode)
            : base(Localization.Localizer.GetString(InvoicingStringId.ErrorMessage_ItemCodeNotSame, toItemCode, fromItemCode))
        {
        }
    }
}
