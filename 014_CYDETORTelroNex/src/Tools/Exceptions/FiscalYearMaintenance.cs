/*
 * Defines seven serializable exception types for fiscal-year maintenance, all deriving from
 * StandardApplicationException. Each gets its message from Localizer.GetString with a
 * FiscalYearStringId value. Each also has a protected constructor that passes SerializationInfo
 * and StreamingContext to the base class, so the exception can be rebuilt after it is serialized.
 * CannotDeleteFiscalYearException is the only type that takes an argument: the fiscal year name,
 * which is passed on for the message.
 */
using System;
using System.Runtime.Serialization;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Tools.Exceptions
{
    // The fiscal-year maintenance checks ManageFiscalYear throws that FiscalYear.cs beside it lacks;
    // each message is FiscalYearStringId's text of the same name.
    [Serializable()]
    public class NoActiveFiscalYearException : StandardApplicationException
    {
        /// <summary>
        /// The message text is fixed when the exception is created, because Localizer.GetString
        /// runs inside the constructor call.
        /// </summary>
        public NoActiveFiscalYearException()
            : base(Localizer.GetString(FiscalYearStringId.NoActiveFiscalYear)) { }

        /// <summary>
        /// Serialization uses this constructor to rebuild the exception. Because it is protected,
        /// subclasses can chain to it and other callers cannot use it directly.
        /// </summary>
        protected NoActiveFiscalYearException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt) { }
    }

    [Serializable()]
    public class CannotDeleteActiveFiscalYearException : StandardApplicationException
    {
        /// <summary>
        /// Takes no arguments. The string id alone decides the message.
        /// </summary>
        public CannotDeleteActiveFiscalYearException()
            : base(Localizer.GetString(FiscalYearStringId.CannotDeleteActiveFiscalYear)) { }

        protected CannotDeleteActiveFiscalYearException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt) { }
    }

    [Serializable()]
    public class CannotDeleteFiscalYearException : StandardApplicationException
    {
        /// <summary>
        /// fiscalYearName goes to Localizer.GetString together with the string id, so the message
        /// can name the year that was refused.
        /// </summary>
        public CannotDeleteFiscalYearException(string fiscalYearName)
            : base(Localizer.GetString(FiscalYearStringId.CannotDeleteFiscalYear, fiscalYearName)) { }

        protected CannotDeleteFiscalYearException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt) { }
    }

    [Serializable()]
    public class CannotChangeFiscalYearStartDateDueToOtherFiscalYearsBeforeActiveFiscalYearException : StandardApplicationException
    {
        /// <summary>
        /// Takes no arguments. The exception's type name and string id describe the rule that
        /// blocked the start-date change.
        /// </summary>
        public CannotChangeFiscalYearStartDateDueToOtherFiscalYearsBeforeActiveFiscalYearException()
            : base(Localizer.GetString(FiscalYearStringId.CannotChangeFiscalYearStartDateDueToOtherFiscalYearsBeforeActiveFiscalYear)) { }

        protected CannotChangeFiscalYearStartDateDueToOtherFiscalYearsBeforeActiveFiscalYearException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt) { }
    }

    [Serializable()]
    public class CannotChangeFiscalYearEndDateDueToOtherFiscalYearsAfterActiveFiscalYearException : StandardApplicationException
    {
        /// <summary>
        /// Mirrors the start-date exception for the end date. The check concerns other fiscal years
        /// that come after the active one.
        /// </summary>
        public CannotChangeFiscalYearEndDateDueToOtherFiscalYearsAfterActiveFiscalYearException()
            : base(Localizer.GetString(FiscalYearStringId.CannotChangeFiscalYearEndDateDueToOtherFiscalYearsAfterActiveFiscalYear)) { }

        protected CannotChangeFiscalYearEndDateDueToOtherFiscalYearsAfterActiveFiscalYearException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt) { }
    }

    [Serializable()]
    public class CannotChangeFiscalYearEndDateToBeforeCurrentFiscalYearStartDateException : StandardApplicationException
    {
        /// <summary>
        /// Also covers the end date. This message is the one chosen when the new end date would
        /// fall before the current fiscal year's start date.
        /// </summary>
        public CannotChangeFiscalYearEndDateToBeforeCurrentFiscalYearStartDateException()
            : base(Localizer.GetString(FiscalYearStringId.CannotChangeFiscalYearEndDateToBeforeCurrentFiscalYearStartDate)) { }

        protected CannotChangeFiscalYearEndDateToBeforeCurrentFiscalYearStartDateException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt) { }
    }

    [Serializable()]
    public class CannotChangeFiscalYearEndDateToBeforeActualDataStartDateException : StandardApplicationException
    {
        /// <summary>
        /// Chosen when the new end date would fall before the start date of actual data, as the
        /// string id names it.
        /// </summary>
        public CannotChangeFiscalYearEndDateToBeforeActualDataStartDateException()
            : base(Localizer.GetString(FiscalYearStringId.CannotChangeFiscalYearEndDateToBeforeActualDataStartDate)) { }

        protected CannotChangeFiscalYearEndDateToBeforeActualDataStartDateException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt) { }
    }
}
