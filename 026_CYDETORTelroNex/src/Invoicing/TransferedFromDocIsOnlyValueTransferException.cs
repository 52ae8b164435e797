/*
 * Exception type whose text is the localized ErrorMessage_UnableCancelCauseValueTransfer string,
 * resolved when the instance is created.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

using CYDETOR.TelroNex;

using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing
{
    [global::System.Serializable]
    public class TransferedFromDocIsOnlyValueTransferException : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        /// <summary>
        /// Paired with TransferedFromDocIsNotValueTransferException, which uses the
        /// not-value-transfer string id instead.
        /// </summary>
        public TransferedFromDocIsOnlyValueTransferException()
            : base(Localizer.GetString((Enum)CommonStringId.ErrorMessage_UnableCancelCauseValueTransfer))
        {
        }

        /// <summary>
        /// Deserialization constructor; it forwards to the base.
        /// </summary>
        protected TransferedFromDocIsOnlyValueTransferException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }
}
