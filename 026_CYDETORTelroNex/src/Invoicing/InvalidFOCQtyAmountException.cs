/*
 * Defines a serializable application exception whose message is the localized invalid FOC quantity
 * error text.
 */
namespace CYDETOR.TelroNex.Invoicing
{
    using CYDETOR.Localization;
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    public class InvalidFOCQtyAmountException : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        /// <summary>
        /// The message comes from Localizer with an empty argument array.
        /// </summary>
        public InvalidFOCQtyAmountException() : base(Localizer.GetString(CommonStringId.ErrorMessage_InvalidFOCQty, new object[0]))
        {
        }

        /// <summary>
        /// Deserialization constructor that hands all state restoration to the base class.
        /// </summary>
        protected InvalidFOCQtyAmountException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
        }
    }
}
