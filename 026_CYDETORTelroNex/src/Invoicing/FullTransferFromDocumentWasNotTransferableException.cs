/*
 * Defines the error for a full transfer whose source document is not transferable, passing the
 * document number to the localized message.
 */
using System;

namespace CYDETOR.TelroNex.Invoicing
{
    [Serializable()]
    public class FullTransferFromDocumentWasNotTransferableException : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        public FullTransferFromDocumentWasNotTransferableException(string docNo)
            : base(Localization.Localizer.GetString(InvoicingStringId.ErrorMessage_FromDocNotTransferable, docNo))
        {
        }
    }
}
