/*
 * Exception type carrying the localized ErrorMessage_UnablePartialTransferCauseCancelled text,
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
    public class DocumentIsCancelledWhenPartialTransferException : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        /// <summary>
        /// Unlike the three cancelled-document exceptions for full transfers, this one uses the
        /// partial-transfer string id.
        /// </summary>
        public DocumentIsCancelledWhenPartialTransferException(string docNoFrom)
            : base(Localizer.GetString((Enum)CommonStringId.ErrorMessage_UnablePartialTransferCauseCancelled, docNoFrom))
        {
        }

        /// <summary>
        /// Deserialization constructor; it only forwards to the base.
        /// </summary>
        protected DocumentIsCancelledWhenPartialTransferException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }
}
