/*
 * Exception type whose text is the localized ErrorMessage_UnableCancelCauseCancelled string,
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
    public class TransferedFromDocIsCancelledException : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        /// <summary>
        /// Takes no input, so the cancelled document is not named in the text.
        /// </summary>
        public TransferedFromDocIsCancelledException()
            : base(Localizer.GetString((Enum)CommonStringId.ErrorMessage_UnableCancelCauseCancelled))
        {
        }

        /// <summary>
        /// Deserialization constructor; it forwards to the base.
        /// </summary>
        protected TransferedFromDocIsCancelledException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }
}
