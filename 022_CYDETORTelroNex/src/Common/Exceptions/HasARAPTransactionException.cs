/*
 * Defines four serializable exceptions that report broken fiscal-year rules. Each one builds its
 * message from a localized string looked up by a FiscalYearStringId. Two of them also format dates
 * through the given GeneralSetting, so the dates in the message follow the application's date
 * format. Each class has a protected serialization constructor that passes the stored data to the
 * base exception.
 */
using System;
using System.Text;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Common.Exceptions
{
    /// <summary>
    /// The Serializable attribute and the protected (info, ctxt) constructor together let this
    /// exception be serialized and rebuilt.
    /// </summary>
    [Serializable]
    public class FiscalYearStartDateNotOnDay1Exception : ContextException.StandardApplicationException
    {
        /// <summary>
        /// Takes no arguments, so the message is just the localized text for this string id.
        /// </summary>
        public FiscalYearStartDateNotOnDay1Exception()
            : base(Localizer.GetString(FiscalYearStringId.FiscalYearStartDateNotDay1))
        { }

        protected FiscalYearStartDateNotOnDay1Exception(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
            : base(info, ctxt) { }
    }

    [Serializable]
    public class NewFiscalYearLaterThanActiveFiscalYearEndDateException : ContextException.StandardApplicationException
    {
        public NewFiscalYearLaterThanActiveFiscalYearEndDateException()
            : base(Localizer.GetString(FiscalYearStringId.NewFiscalYearLaterThanActiveFiscalYearEndDate))
        { }

        protected NewFiscalYearLaterThanActiveFiscalYearEndDateException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
            : base(info, ctxt) { }
    }

    [Serializable]
    public class HasARAPTransactionException : ContextException.StandardApplicationException
    {
        /// <summary>
        /// The formatted newDate fills the first argument of the localized text and oldDate the
        /// second, so the two are never swapped.
        /// </summary>
        public HasARAPTransactionException(GeneralSetting generalSetting, DateTime newDate, DateTime oldDate)
            : base(Localizer.GetString(FiscalYearStringId.HasPastARAPTransactions, generalSetting.FormatDate(newDate), generalSetting.FormatDate(oldDate)))
        { }

        protected HasARAPTransactionException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
            : base(info, ctxt) { }
    }

    [Serializable]
    public class HasGLTransactionException : ContextException.StandardApplicationException
    {
        /// <summary>
        /// Unlike the AR/AP exception, this constructor takes oldDate first and passes it as the
        /// first argument, with newDate second.
        /// </summary>
        public HasGLTransactionException(GeneralSetting generalSetting, DateTime oldDate, DateTime newDate)
            : base(Localizer.GetString(FiscalYearStringId.HasGLTransaction, generalSetting.FormatDate(oldDate), generalSetting.FormatDate(newDate)))
        { }

        protected HasGLTransactionException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
            : base(info, ctxt) { }
    }
}
