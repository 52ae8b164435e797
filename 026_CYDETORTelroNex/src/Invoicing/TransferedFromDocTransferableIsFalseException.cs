/*
 * Exception type whose text is the localized ErrorMessage_UnableCancelCauseNotTransferable string,
 * passed to the base at construction.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

using CYDETOR.TelroNex;

using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing
{
    [global::System.Serializable]
    public class TransferedFromDocTransferableIsFalseException : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        /// <summary>
        /// Differs from the detail-level variant only in its string id, which refers to the whole
        /// document rather than a detail record.
        /// </summary>
        public TransferedFromDocTransferableIsFalseException()
            : base(Localizer.GetString((Enum)CommonStringId.ErrorMessage_UnableCancelCauseNotTransferable))
        {
        }

        /// <summary>
        /// Deserialization constructor; it forwards to the base.
        /// </summary>
        protected TransferedFromDocTransferableIsFalseException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }
}
