/*
 * Exception type whose text is the localized ErrorMessage_NotPaymentMethodEntered string, resolved
 * when the instance is created.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

using CYDETOR.TelroNex;

using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing
{
    [global::System.Serializable]
    public class PaymentNotEnteredException : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        /// <summary>
        /// Takes no input; the text comes only from the string id.
        /// </summary>
        public PaymentNotEnteredException()
            : base(Localizer.GetString((Enum)CommonStringId.ErrorMessage_NotPaymentMethodEntered))
        {
        }

        /// <summary>
        /// Deserialization constructor; it forwards to the base.
        /// </summary>
        protected PaymentNotEnteredException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }
}
