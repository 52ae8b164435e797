/*
 * Exception type whose text is the localized ErrorMessage_QtyLargerThan0 string, passed to the
 * base at construction.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

using CYDETOR.TelroNex;

using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing
{
    [global::System.Serializable]
    public class InvalidQtyException : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        /// <summary>
        /// Takes no input, so the rejected quantity is not part of the text.
        /// </summary>
        public InvalidQtyException()
            : base(Localizer.GetString((Enum)CommonStringId.ErrorMessage_QtyLargerThan0))
        {
        }

        /// <summary>
        /// Deserialization constructor; it forwards to the base.
        /// </summary>
        protected InvalidQtyException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }
}
