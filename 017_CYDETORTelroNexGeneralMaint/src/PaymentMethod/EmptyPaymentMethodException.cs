/*
 * Signals an empty payment method with a localized message; the attribute and protected
 * constructor let it pass through runtime serialization.
 */
using System;
using System.Runtime.Serialization;
using System.Text;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GeneralMaint.PaymentMethod
{
    [Serializable]
    public class EmptyPaymentMethodException : StandardApplicationException
    {
        /// <summary>
        /// Takes no message argument; the text is looked up through Localizer by string id.
        /// </summary>
        public EmptyPaymentMethodException()
            : base(Localizer.GetString(GeneralMaintStringId.ErrorEmptyPaymentMethod))
        {
        }

        // Serialize functions
        protected EmptyPaymentMethodException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }
}
