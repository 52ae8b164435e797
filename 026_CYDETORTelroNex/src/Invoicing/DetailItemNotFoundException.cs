/*
 * Exception for a detail item that was not found, with its message taken from the localizer when
 * the exception is created.
 */
namespace CYDETOR.TelroNex.Invoicing
{
    using System;
    using System.Runtime.Serialization;
    using CYDETOR.Application;
    using CYDETOR.Localization;

    [Serializable]
    public class DetailItemNotFoundException : AppException
    {
        public DetailItemNotFoundException()
            : base(Localizer.GetString(InvoicingStringId.DetailItemNotFound))
        { }

        /// <summary>
        /// Deserialization constructor that restores the state AppException saved.
        /// </summary>
        protected DetailItemNotFoundException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        { }
    }
}
