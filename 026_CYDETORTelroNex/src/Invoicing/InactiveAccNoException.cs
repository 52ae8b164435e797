/*
 * Exception naming an inactive account number, built from a shared common string rather than an
 * invoicing one.
 */
namespace CYDETOR.TelroNex.Invoicing
{
    using System;
    using System.Runtime.Serialization;
    using CYDETOR.Application;
    using CYDETOR.Localization;

    [Serializable]
    public class InactiveAccNoException : AppException
    {
        /// <summary>
        /// The accNo is passed as a format argument to the localized message text.
        /// </summary>
        public InactiveAccNoException(string accNo)
            : base(Localizer.GetString(CommonStringId.ErrorMessage_AccNoInactive, accNo))
        { }

        protected InactiveAccNoException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        { }
    }
}
