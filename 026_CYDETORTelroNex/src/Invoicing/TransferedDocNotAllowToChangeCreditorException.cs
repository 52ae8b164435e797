/*
 * Defines the error for changing the creditor of a transferred document, with a localized message
 * that takes no arguments.
 */
using System;

namespace CYDETOR.TelroNex.Invoicing {
    [Serializable()]
    public class TransferedDocNotAllowToChangeCreditorException : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        public TransferedDocNotAllowToChangeCreditorException()
            : base(Localization.Localizer.GetString(InvoicingStringId.ErrorMessage_TransferedDocNotAllowChangeCreditor))
        {
        }
    }
}
