/*
 * Defines the error for a full transfer whose source document already has partial transfers,
 * passing the document number to the localized message.
 */
using System;

namespace CYDETOR.TelroNex.Invoicing
{
    [Serializable()]
    public class FullTransferFromDocumentWasPartialTransferredException : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        public FullTransferFromDocumentWasPartialTransferredException(string docNo)
            : base(Localization.Localizer.GetString(InvoicingStringId.ErrorMessage_FromDocHasPartialTransferred, docNo))
        {
        }
    }
}
