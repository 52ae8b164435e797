/*
 * Exception type whose text is the localized
 * ErrorMessage_UnableCancelCauseDetailRecordNotTransferable string, resolved when the instance is
 * created.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

using CYDETOR.TelroNex;

using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing
{
    [global::System.Serializable]
    public class TransferedFromDocDetailTransferableIsFalseException : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        /// <summary>
        /// Takes no input, so the detail record involved is not identified in the text.
        /// </summary>
        public TransferedFromDocDetailTransferableIsFalseException()
            : base(Localizer.GetString((Enum)CommonStringId.ErrorMessage_UnableCancelCauseDetailRecordNotTransferable))
        {
        }

        /// <summary>
        /// Protected constructor for .NET deserialization; it forwards to the base.
        /// </summary>
        protected TransferedFromDocDetailTransferableIsFalseException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }
}
