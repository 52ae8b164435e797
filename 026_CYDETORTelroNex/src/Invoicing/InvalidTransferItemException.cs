/*
 * Exception type carrying the localized ErrorMessage_InvalidTransferItem text, resolved when the
 * instance is created.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

using CYDETOR.TelroNex;

using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing
{
    [global::System.Serializable]
    public class InvalidTransferItemException : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        /// <summary>
        /// Takes no input, so the item involved is not named in the text.
        /// </summary>
        public InvalidTransferItemException()
            : base(Localizer.GetString((Enum)CommonStringId.ErrorMessage_InvalidTransferItem))
        {
        }

        /// <summary>
        /// Deserialization constructor; it forwards to the base.
        /// </summary>
        protected InvalidTransferItemException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }
}
