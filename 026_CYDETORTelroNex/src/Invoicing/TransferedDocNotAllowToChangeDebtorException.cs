/*
 * Defines the error for changing the debtor of a transferred document, with a localized message
 * that takes no arguments.
 */
using System;

namespace CYDETOR.TelroNex.Invoicing {
    [Serializable()]
    public class TransferedDocNotAllowToChangeDebtorException : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        public TransferedDocNotAllowToChangeDebtorException()
            : base(Localization.Localizer.GetString(InvoicingStringId.ErrorMessage_TransferedDocNotAllowChangeDebtor))
        {
        }
    }
}
