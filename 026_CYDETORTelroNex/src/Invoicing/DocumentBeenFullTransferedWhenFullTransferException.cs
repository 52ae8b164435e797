/*
 * Exception type with two text forms: the fixed ErrorMessage_DocumentTransferedByOthers string, or
 * ErrorMessage_UnableFullTransferCauseFullyTransferred filled with a document number.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

using CYDETOR.TelroNex;

using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing
{
    [global::System.Serializable]
    public class DocumentBeenFullTransferedWhenFullTransferException : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        /// <summary>
        /// The parameterless form uses a different string id from the docNoFrom overload, not the
        /// same text with the number left out.
        /// </summary>
        public DocumentBeenFullTransferedWhenFullTransferException()
            : base(Localizer.GetString((Enum)CommonStringId.ErrorMessage_DocumentTransferedByOthers))
        {
        }

        /// <summary>
        /// Passes docNoFrom to Localizer.GetString together with the string id.
        /// </summary>
        public DocumentBeenFullTransferedWhenFullTransferException(string docNoFrom)
            : base(Localizer.GetString((Enum)CommonStringId.ErrorMessage_UnableFullTransferCauseFullyTransferred, docNoFrom))
        {
        }

        /// <summary>
        /// Protected constructor that .NET serialization calls to restore an instance; it only
        /// forwards to the base.
        /// </summary>
        protected DocumentBeenFullTransferedWhenFullTransferException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }
}
