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
    public class DocumentIsCancelledWhenSOToPOTransferException : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        /// <summary>
        /// Shares its string id with the AOToPO and FullTransfer cancelled-document exceptions, so
        /// the text alone does not show which of the three was thrown.
        /// </summary>
        public DocumentIsCancelledWhenSOToPOTransferException(string docNoFrom)
            : base(Localizer.GetString((Enum)CommonStringId.ErrorMessage_UnableFullTransferCauseCancelled, docNoFrom))
        {
        }

        /// <summary>
        /// Restores a serialized instance by forwarding to the base.
        /// </summary>
        protected DocumentIsCancelledWhenSOToPOTransferException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }
}
