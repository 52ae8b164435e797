/*
 * Defines the error for a full transfer whose source document was already fully transferred,
 * passing the document number to the localized message.
 */
using System;

namespace CYDETOR.TelroNex.Invoicing
{
    [Serializable()]
    public class FullTransferFromDocumentWasFullTransferredException : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        public FullTransferFromDocumentWasFullTransferredException(string docNo)
            : base(Localization.Localizer.GetString(InvoicingStringId.ErrorMessage_FromDocTransferred, docNo))
        {
        }
    }
}
