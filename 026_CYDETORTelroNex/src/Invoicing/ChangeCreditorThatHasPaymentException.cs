/*
 * Exception type carrying the localized ErrorMessage_NotAllowChangeCreditorCode text, looked up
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
    public class ChangeCreditorThatHasPaymentException : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        /// <summary>
        /// No parameters are taken, so nothing varies between instances except what Localizer
        /// returns.
        /// </summary>
        public ChangeCreditorThatHasPaymentException()
            : base(Localizer.GetString((Enum)CommonStringId.ErrorMessage_NotAllowChangeCreditorCode))
        {
        }

        /// <summary>
        /// Deserialization constructor used by .NET serialization; it only forwards to the base.
        /// </summary>
        protected ChangeCreditorThatHasPaymentException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }
}
