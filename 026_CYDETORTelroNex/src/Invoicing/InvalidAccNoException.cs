/*
 * Exception type carrying the localized ErrorMessage_InvalidAccountNo text, passed to the base at
 * construction.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

using CYDETOR.TelroNex;

using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing
{
    [global::System.Serializable]
    public class InvalidAccNoException : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        /// <summary>
        /// Takes no input, so the account number is not part of the text.
        /// </summary>
        public InvalidAccNoException()
            : base(Localizer.GetString((Enum)CommonStringId.ErrorMessage_InvalidAccountNo))
        {
        }

        /// <summary>
        /// Deserialization constructor; it forwards to the base.
        /// </summary>
        protected InvalidAccNoException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }
}
