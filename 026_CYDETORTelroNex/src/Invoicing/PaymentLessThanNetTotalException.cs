/*
 * Exception type whose text is the localized ErrorMessage_PaymentLessThanNetTotal string, passed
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
    public class PaymentLessThanNetTotalException : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        /// <summary>
        /// Takes no input, so neither amount appears in the text.
        /// </summary>
        public PaymentLessThanNetTotalException()
            : base(Localizer.GetString((Enum)CommonStringId.ErrorMessage_PaymentLessThanNetTotal))
        {
        }

        /// <summary>
        /// Deserialization constructor; it forwards to the base.
        /// </summary>
        protected PaymentLessThanNetTotalException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }
}
