/*
 * Defines a serializable application exception with a fixed localized message, looked up through
 * the StockAssemblyString key for a blank finished-goods item code.
 */
using System;
using System.Runtime.Serialization;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Manufacturing.StockAssembly.Exceptions
{
    [Serializable]
	public class NullFinishGoodsItemCodeException : StandardApplicationException
    {
        public NullFinishGoodsItemCodeException()
            : base(Localizer.GetString(StockAssemblyString.FinishGoodsItemCodeShouldNotBlank))
        {
        }

        /// <summary>
        /// Called by the serializer when the exception is rebuilt; it passes the stored data
        /// straight to the base constructor.
        /// </summary>
        protected NullFinishGoodsItemCodeException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }
}
