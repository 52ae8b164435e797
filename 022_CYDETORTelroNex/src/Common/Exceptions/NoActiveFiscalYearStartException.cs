/*
 * Raised when no fiscal year is active; its message is the localized NoActiveFiscalYear string
 * with no arguments, and the protected constructor rebuilds the exception from serialized data.
 */
namespace CYDETOR.TelroNex.Common.Exceptions
{
    using CYDETOR.TelroNex.ContextException;
    using CYDETOR.Localization;
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    public class NoActiveFiscalYearStartException : StandardApplicationException
    {
        public NoActiveFiscalYearStartException() : base(Localizer.GetString(FiscalYearStringId.NoActiveFiscalYear, new object[0]))
        {
        }

        protected NoActiveFiscalYearStartException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
        }
    }
}
