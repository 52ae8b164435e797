/*
 * Exception type whose text is the localized
 * ErrorMessage_UnableFullTransferCausePartiallyTransferred string, with docNoFrom handed to
 * Localizer alongside the id.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

using CYDETOR.TelroNex;

using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing
{
    [global::System.Serializable]
    public class DocumentBeenPartialTransferWhenFullTransferException : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        /// <summary>
        /// docNoFrom is required; this exception has no parameterless public constructor.
        /// </summary>
        public DocumentBeenPartialTransferWhenFullTransferException(string docNoFrom)
            : base(Localizer.GetString((Enum)CommonStringId.ErrorMessage_UnableFullTransferCausePartiallyTransferred, docNoFrom))
        {
        }

        /// <summary>
        /// Deserialization constructor for .NET serialization; it only forwards to the base.
        /// </summary>
        protected DocumentBeenPartialTransferWhenFullTransferException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }
}
