/*
 * Exception type whose text is the localized ErrorMessage_UnableCancelCauseNotValueTransfer
 * string, resolved when the instance is created.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

using CYDETOR.TelroNex;

using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing
{
    [global::System.Serializable]
    public class TransferedFromDocIsNotValueTransferException : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        /// <summary>
        /// Paired with TransferedFromDocIsOnlyValueTransferException, which uses the opposite
        /// value-transfer string id.
        /// </summary>
        public TransferedFromDocIsNotValueTransferException()
            : base(Localizer.GetString((Enum)CommonStringId.ErrorMessage_UnableCancelCauseNotValueTransfer))
        {
        }

        /// <summary>
        /// Deserialization constructor; it forwards to the base.
        /// </summary>
        protected TransferedFromDocIsNotValueTransferException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }
}
