/*
 * Exception type whose text is the localized ErrorMessage_UnableCancelCauseDeleted string, passed
 * to the base at construction.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

using CYDETOR.TelroNex;

using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing
{
    [global::System.Serializable]
    public class MissingTransferedDocException : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        /// <summary>
        /// Takes no input, so the affected document is not named in the text.
        /// </summary>
        public MissingTransferedDocException()
            : base(Localizer.GetString((Enum)CommonStringId.ErrorMessage_UnableCancelCauseDeleted))
        {
        }

        /// <summary>
        /// Deserialization constructor; it forwards to the base.
        /// </summary>
        protected MissingTransferedDocException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }
}
