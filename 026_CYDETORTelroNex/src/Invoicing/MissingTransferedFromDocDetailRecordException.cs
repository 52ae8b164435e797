/*
 * Exception type whose text is the localized ErrorMessage_UnableCancelCauseModified string,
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
    public class MissingTransferedFromDocDetailRecordException : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        /// <summary>
        /// Takes no input; the string id alone decides the text, so no record details appear in it.
        /// </summary>
        public MissingTransferedFromDocDetailRecordException()
            : base(Localizer.GetString((Enum)CommonStringId.ErrorMessage_UnableCancelCauseModified))
        {   
        }

        /// <summary>
        /// Protected constructor for .NET deserialization; it forwards to the base.
        /// </summary>
        protected MissingTransferedFromDocDetailRecordException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }
}
