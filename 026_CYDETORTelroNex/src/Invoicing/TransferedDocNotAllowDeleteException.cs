/*
 * Defines the error for deleting a document that was transferred, with a localized message that
 * takes no arguments.
 */
using System;

namespace CYDETOR.TelroNex.Invoicing {
    [Serializable()]
    public class TransferedDocNotAllowDeleteException : CYDETOR.TelroNex.ContextException.StandardApplicationException {
        public TransferedDocNotAllowDeleteException() :
            base(Localization.Localizer.GetString(InvoicingStringId.ErrorMessage_UnableDeleteCauseDocWasTransfered)) {
        }
    }
}
