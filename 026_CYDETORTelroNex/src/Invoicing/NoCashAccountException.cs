/*
 * Exception type whose text is the localized ErrorMessage_PaymentTypeAsCash string, resolved when
 * the instance is created.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

using CYDETOR.TelroNex;

using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing
{
    [global::System.Serializable]
    public class NoCashAccountException : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        /// <summary>
        /// The string id, not the class name, decides the text shown.
        /// </summary>
        public NoCashAccountException()
            : base(Localizer.GetString((Enum)CommonStringId.ErrorMessage_PaymentTypeAsCash))
        {
        }

        /// <summary>
        /// Deserialization constructor; it forwards to the base.
        /// </summary>
        protected NoCashAccountException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }
}
