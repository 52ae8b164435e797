/*
 * Exception type carrying the localized ErrorMessage_NotAllowChangeDebtorCode text, looked up
 * through Localizer when the instance is created and handed to the base.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

using CYDETOR.TelroNex;

using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing
{
    [global::System.Serializable]
    public class ChangeDebtorThatHasPaymentException : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        /// <summary>
        /// Takes no input, so the text depends only on the string id and on Localizer.
        /// </summary>
        public ChangeDebtorThatHasPaymentException()
            : base(Localizer.GetString((Enum)CommonStringId.ErrorMessage_NotAllowChangeDebtorCode))
        {
        }

        /// <summary>
        /// Deserialization constructor used by .NET serialization; it only forwards to the base.
        /// </summary>
        protected ChangeDebtorThatHasPaymentException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }
}
