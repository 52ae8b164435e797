/*
 * Defines the error for cancelling a document that was transferred, with a localized message that
 * takes no arguments.
 */
using System;

namespace CYDETOR.TelroNex.Invoicing
{
    [Serializable()]
    public class TransferedDocNotAllowToCancelException : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        public TransferedDocNotAllowToCancelException()
            : base(Localization.Localizer.GetString(InvoicingStringId.ErrorMessage_UnableCancelCauseDocWasTransfered))
        {
        }
    }
}
