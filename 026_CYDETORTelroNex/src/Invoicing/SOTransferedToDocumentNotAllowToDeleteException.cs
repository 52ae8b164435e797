/*
 * Defines the error for deleting a document when the SO was transferred, passing the document name
 * to the localized message.
 */
using System;

namespace CYDETOR.TelroNex.Invoicing {
    [Serializable()]
    public class SOTransferedToDocumentNotAllowToDeleteException : CYDETOR.TelroNex.ContextException.StandardApplicationException {
        public SOTransferedToDocumentNotAllowToDeleteException(string docName)
            : base(Localization.Localizer.GetString(InvoicingStringId.ErrorMessage_UnableDeleteCauseSalesOrderWasTransfered, docName))
        {
        }
    }
}
