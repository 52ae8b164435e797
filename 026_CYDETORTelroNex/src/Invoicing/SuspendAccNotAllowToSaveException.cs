/*
 * Exception type whose text is the localized ErrorMessage_SaveAborted string, filled with a
 * caller-supplied reason.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

using CYDETOR.TelroNex;

using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing
{
    [global::System.Serializable]
    public class SuspendAccNotAllowToSaveException : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        /// <summary>
        /// reason is passed unchanged to Localizer.GetString, so the caller decides what
        /// explanation the text carries.
        /// </summary>
        public SuspendAccNotAllowToSaveException(string reason)
            : base(Localizer.GetString((Enum)CommonStringId.ErrorMessage_SaveAborted, reason))
        {
        }

        /// <summary>
        /// Deserialization constructor; it forwards to the base.
        /// </summary>
        protected SuspendAccNotAllowToSaveException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }
}
