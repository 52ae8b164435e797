/*
 * Defines the exception types raised for fiscal year and actual-data start-date rules. Each is a
 * serializable subclass of StandardApplicationException whose message comes from
 * Localizer.GetString with a FiscalYearStringId key. Most carry no data of their own, so the
 * parameterless constructor fixes the message on construction. The four transaction-related types
 * also take a GeneralSetting and two dates, format both dates through it and pass them to the
 * lookup along with the key. Every type pairs its public constructor with a protected
 * serialization constructor that hands SerializationInfo and StreamingContext straight to the
 * base.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using System.Text;
using System.Xml.Serialization;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.ContextException;
using ICSharpCode.SharpZipLib.Zip;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Tools.Exceptions
{
	/// <summary>
	/// The Serializable attribute together with the protected (SerializationInfo, StreamingContext)
	/// constructor lets the runtime rebuild this exception when it is deserialized. Each type below
	/// repeats the same pair, and dropping either half breaks that round trip.
	/// </summary>
	[Serializable()]
	public class FiscalYearEndDateNotOnLastDayOfTheMonthException : StandardApplicationException
	{
		/// <summary>
		/// The message is resolved once, here, from the string id alone; no value from the caller
		/// goes into it.
		/// </summary>
		public FiscalYearEndDateNotOnLastDayOfTheMonthException()
            : base(Localizer.GetString(FiscalYearStringId.FiscalYearEndDateNotOnLastDayOfTheMonth)) { }

        /// <summary>
        /// Only forwards to the base; any restored state lives in StandardApplicationException,
        /// since this type declares no fields.
        /// </summary>
        protected FiscalYearEndDateNotOnLastDayOfTheMonthException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt) { }
	}

    [Serializable()]
    public class StartDateCannotGreaterThanEndDateException : StandardApplicationException
    {
        public StartDateCannotGreaterThanEndDateException()
            : base(Localizer.GetString(FiscalYearStringId.StartDateCannotGreaterThanEndDate)) { }

        protected StartDateCannotGreaterThanEndDateException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt) { }
    }
    [Serializable()]
    public class EndDateNotContinueToFirstFiscalYearStartDateException : StandardApplicationException
    {
        public EndDateNotContinueToFirstFiscalYearStartDateException()
            : base(Localizer.GetString(FiscalYearStringId.EndDateNotContinueToFirstFiscalYearStartDate)) { }

        protected EndDateNotContinueToFirstFiscalYearStartDateException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt) { }
    }
    [Serializable()]
    public class StartDateNotContinueFromLastFiscalYearEndDateException : StandardApplicationException
    {
        public StartDateNotContinueFromLastFiscalYearEndDateException()
            : base(Localizer.GetString(FiscalYearStringId.StartDateNotContinueFromLastFiscalYearEndDate)) { }

        protected StartDateNotContinueFromLastFiscalYearEndDateException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt) { }
    }
    [Serializable()]
    public class NewFiscalYearLaterThanActiveFiscalYearEndDateException : StandardApplicationException
    {
        public NewFiscalYearLaterThanActiveFiscalYearEndDateException()
            : base(Localizer.GetString(FiscalYearStringId.NewFiscalYearLaterThanActiveFiscalYearEndDate)) { }

        protected NewFiscalYearLaterThanActiveFiscalYearEndDateException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt) { }
    }
    [Serializable()]
    public class ActualDataStartDateNotOnDay1Exception : StandardApplicationException
    {
        /// <summary>
        /// The string id here is ActualDataStartDateNotDay1, which does not match the class name,
        /// so searching by the class name alone will not find the resource key.
        /// </summary>
        public ActualDataStartDateNotOnDay1Exception()
            : base(Localizer.GetString(FiscalYearStringId.ActualDataStartDateNotDay1)) { }

        protected ActualDataStartDateNotOnDay1Exception(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt) { }
    }
    [Serializable()]
    public class ActualStartDateMustWithinActiveFiscalYearException : StandardApplicationException
    {
        public ActualStartDateMustWithinActiveFiscalYearException()
            : base(Localizer.GetString(FiscalYearStringId.ActualDataStartDateMustWithinActiveFiscalYear)) { }

        protected ActualStartDateMustWithinActiveFiscalYearException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt) { }
    }
    [Serializable()]
    public class HasYTDARAPTransactionException : StandardApplicationException
    {
        /// <summary>
        /// The dates reach the lookup as new date, then old date, each formatted through
        /// generalSetting.FormatDate first, so the message shows the configured date format rather
        /// than DateTime's default text.
        /// </summary>
        public HasYTDARAPTransactionException(GeneralSetting generalSetting, DateTime newDate, DateTime oldDate)
            : base(Localizer.GetString(FiscalYearStringId.HasYTDARAPTransactions,
                generalSetting.FormatDate(newDate), generalSetting.FormatDate(oldDate)))
        { }

        protected HasYTDARAPTransactionException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt) { }
    }
    [Serializable()]
    public class UnableToChangeActualDataStartDate_HasGLTransactionsException : StandardApplicationException
    {
        /// <summary>
        /// Same shape as HasYTDARAPTransactionException, with the new date first, but keyed to the
        /// GL-transactions string.
        /// </summary>
        public UnableToChangeActualDataStartDate_HasGLTransactionsException(GeneralSetting generalSetting, DateTime newDate, DateTime oldDate)
            : base(Localizer.GetString(FiscalYearStringId.UnableToChangeActualDataStartDate_HasGLTransactions,
                generalSetting.FormatDate(newDate), generalSetting.FormatDate(oldDate)))
        { }

        protected UnableToChangeActualDataStartDate_HasGLTransactionsException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt) { }
    }
    [Serializable()]
    public class HasARAPTransactionException : StandardApplicationException
    {
        /// <summary>
        /// Keyed to HasPastARAPTransactions rather than a string named after the class.
        /// </summary>
        public HasARAPTransactionException(GeneralSetting generalSetting, DateTime newDate, DateTime oldDate)
            : base(Localizer.GetString(FiscalYearStringId.HasPastARAPTransactions,
                generalSetting.FormatDate(newDate), generalSetting.FormatDate(oldDate)))
        { }

        protected HasARAPTransactionException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt) { }
    }
    [Serializable()]
    public class HasGLTransactionException : StandardApplicationException
    {
        /// <summary>
        /// The parameter order is reversed from the three types above: oldDate comes first and is
        /// also formatted first. Passing the dates in the new-then-old order used elsewhere swaps
        /// the dates shown in the message.
        /// </summary>
        public HasGLTransactionException(GeneralSetting generalSetting, DateTime oldDate, DateTime newDate)
            : base(Localizer.GetString(FiscalYearStringId.HasGLTransaction,
                generalSetting.FormatDate(oldDate), generalSetting.FormatDate(newDate)))
        { }

        protected HasGLTransactionException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt) { }
    }
}
