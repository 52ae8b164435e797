/*
 * Defines the error for cancelling a document when the SO was transferred, passing the document
 * name to the localized message.
 */
using System;

namespace CYDETOR.TelroNex.Invoicing {
    [Serializable()]
    public class SOTransferedToDocumentNotAllowToCancelException : CYDETOR.TelroNex.ContextException.StandardApplicationException {
        public SOTransferedToDocumentNotAllowToCancelException(string docName)
            : base(Localization.Localizer.GetString(InvoicingStringId.ErrorMessage_UnableCancelCauseSalesOrderWasTransfered, docName))
        {
        }
    }
}
