/*
 * Exception type whose text is the localized ErrorMessage_UnableCancelCausePartialTransfered
 * string, resolved when the instance is created and passed to the base.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

using CYDETOR.TelroNex;

using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing
{
    [global::System.Serializable]
    public class TransferedFromDocIsPartialTransferedToOtherDocException : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        /// <summary>
        /// Takes no input, so the other document involved is not named in the text.
        /// </summary>
        public TransferedFromDocIsPartialTransferedToOtherDocException()
            : base(Localizer.GetString((Enum)CommonStringId.ErrorMessage_UnableCancelCausePartialTransfered))
        {
        }

        /// <summary>
        /// Protected constructor for .NET deserialization; it forwards to the base.
        /// </summary>
        protected TransferedFromDocIsPartialTransferedToOtherDocException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }
}
