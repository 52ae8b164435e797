/*
 * Exception type whose text is the localized ErrorMessage_UnableFullTransferCauseCancelled string,
 * filled with docNoFrom.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

using CYDETOR.TelroNex;

using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing
{
    [global::System.Serializable]
    public class DocumentIsCancelledWhenAOToPOTransferException : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        /// <summary>
        /// Uses the same string id as DocumentIsCancelledWhenFullTransferException and
        /// DocumentIsCancelledWhenSOToPOTransferException, so only the exception type tells these
        /// apart to a catch block.
        /// </summary>
        public DocumentIsCancelledWhenAOToPOTransferException(string docNoFrom)
            : base(Localizer.GetString((Enum)CommonStringId.ErrorMessage_UnableFullTransferCauseCancelled, docNoFrom))
        {
        }

        /// <summary>
        /// Restores a serialized instance by forwarding to the base.
        /// </summary>
        protected DocumentIsCancelledWhenAOToPOTransferException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }
}
