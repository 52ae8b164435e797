/*
 * Exception type whose text is the localized ErrorMessage_UnableCancelInvoice string, resolved
 * through Localizer and passed to the StandardApplicationException constructor.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

using CYDETOR.TelroNex;

using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing
{
    [global::System.Serializable]
    public class CancelInvoiceHasPaymentException : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        /// <summary>
        /// Takes no input, so the text comes only from the string id.
        /// </summary>
        public CancelInvoiceHasPaymentException()
            : base(Localizer.GetString((Enum)CommonStringId.ErrorMessage_UnableCancelInvoice))
        {
        }

        /// <summary>
        /// Protected constructor that .NET serialization calls to rebuild an instance; it only
        /// forwards to the base.
        /// </summary>
        protected CancelInvoiceHasPaymentException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }
}
