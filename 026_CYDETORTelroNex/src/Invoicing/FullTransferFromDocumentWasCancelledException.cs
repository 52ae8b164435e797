/*
 * Defines the error for a full transfer whose source document was cancelled, passing the document
 * number to the localized message.
 */
using System;

namespace CYDETOR.TelroNex.Invoicing
{
    [Serializable()]
    public class FullTransferFromDocumentWasCancelledException : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        public FullTransferFromDocumentWasCancelledException(string docNo)
            : base(Localization.Localizer.GetString(InvoicingStringId.ErrorMessage_FromDocTransferredWasCancelled, docNo))
        {
        }
    }
}
