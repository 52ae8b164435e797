/*
 * Exception type carrying the localized ErrorMessage_InvalidAccountNoWhenPostGL text, passed to
 * the base at construction.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

using CYDETOR.TelroNex;

using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing
{
    [global::System.Serializable]
    public class InvalidAccNoWhenPostToGLException : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        /// <summary>
        /// Uses a different string id from InvalidAccNoException, so the two give different texts.
        /// </summary>
        public InvalidAccNoWhenPostToGLException()
            : base(Localizer.GetString((Enum)CommonStringId.ErrorMessage_InvalidAccountNoWhenPostGL))
        {
        }

        /// <summary>
        /// Deserialization constructor; it forwards to the base.
        /// </summary>
        protected InvalidAccNoWhenPostToGLException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }
}
