/*
 * Defines a serializable application exception with no inputs, whose message is always the
 * localized text for the StockAssemblyStringId dismantled-quantity key.
 */
using System;
using System.Runtime.Serialization;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Manufacturing.StockAssembly.Exceptions
{
    [Serializable]
    public class DismantledQtyCannotGreaterThanQtyException : StandardApplicationException
    {
        public DismantledQtyCannotGreaterThanQtyException()
            : base(Localizer.GetString(StockAssemblyStringId.ErrorMessage_DismantledQtyCannotGreaterThanQty))
        {
        }

        /// <summary>
        /// Deserialization constructor for the [Serializable] pattern; it hands stored data to the
        /// base class.
        /// </summary>
        protected DismantledQtyCannotGreaterThanQtyException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }
}
