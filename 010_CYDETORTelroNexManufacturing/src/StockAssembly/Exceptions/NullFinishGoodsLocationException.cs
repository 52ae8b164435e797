/*
 * Defines a serializable application exception that takes no arguments and always carries the
 * localized StockAssemblyString text for a blank finished-goods location.
 */
using System;
using System.Runtime.Serialization;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Manufacturing.StockAssembly.Exceptions
{
    [Serializable]
	public class NullFinishGoodsLocationException : StandardApplicationException
    {
        public NullFinishGoodsLocationException()
            : base(Localizer.GetString(StockAssemblyString.FinishGoodsLocationShouldNotBlank))
        {
        }

        /// <summary>
        /// Deserialization constructor, kept protected like the others; the saved data goes
        /// unchanged to the base class.
        /// </summary>
        protected NullFinishGoodsLocationException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }
}
