/*
 * Exception with no arguments whose message comes from the NotAllowZeroOrNegativeRate invoicing
 * string, fetched when the exception is created.
 */
namespace CYDETOR.TelroNex.Invoicing
{
    using System;
    using System.Runtime.Serialization;
    using CYDETOR.Application;
    using CYDETOR.Localization;

    [Serializable]
    public class ZeroNegativeCurrencyRateException : AppException
    {
        public ZeroNegativeCurrencyRateException()
            : base(Localizer.GetString(InvoicingStringId.NotAllowZeroOrNegativeRate))
        { }

        /// <summary>
        /// Deserialization constructor; because the message is already stored, it is not looked up
        /// again.
        /// </summary>
        protected ZeroNegativeCurrencyRateException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        { }
    }
}
