/*
 * Exception type whose text is the localized ErrorMessage_UpdatingError string, filled with a
 * processing type.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

using CYDETOR.TelroNex;

using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing
{
    [global::System.Serializable]
    public class UpdateProcessingException : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        /// <summary>
        /// processingType is passed unchanged to Localizer.GetString as the only argument.
        /// </summary>
        public UpdateProcessingException(string processingType)
            : base(Localizer.GetString((Enum)CommonStringId.ErrorMessage_UpdatingError, processingType))
        {
        }

        /// <summary>
        /// Deserialization constructor; it forwards to the base.
        /// </summary>
        protected UpdateProcessingException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }
}
