/*
 * Exception type whose text is the localized ErrorMessage_NetTotalMustPositive string, passed to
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
    public class NetTotalMustPositiveException : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        /// <summary>
        /// Takes no input, so the offending total is not part of the text.
        /// </summary>
        public NetTotalMustPositiveException()
            : base(Localizer.GetString((Enum)CommonStringId.ErrorMessage_NetTotalMustPositive))
        {
        }

        /// <summary>
        /// Deserialization constructor; it forwards to the base.
        /// </summary>
        protected NetTotalMustPositiveException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }
}
