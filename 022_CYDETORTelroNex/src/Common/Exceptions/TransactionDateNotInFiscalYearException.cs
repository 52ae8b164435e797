/*
 * Signals that a transaction date lies outside the fiscal year: the date, then the period's start
 * and end dates, are each formatted by GeneralSetting and passed in that order as the three
 * message arguments, so the localized string's placeholders must follow that order.
 */
namespace CYDETOR.TelroNex.Common.Exceptions
{
    using CYDETOR.TelroNex.ContextException;
    using CYDETOR.TelroNex.Settings;
    using CYDETOR.Localization;
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    public class TransactionDateNotInFiscalYearException : StandardApplicationException
    {
        public TransactionDateNotInFiscalYearException(GeneralSetting generalSetting, DateTime d, DateTime fromDate, DateTime toDate) : base(Localizer.GetString(FiscalYearStringId.TransactionDateNotInFiscalYear, new object[] { generalSetting.FormatDate(d), generalSetting.FormatDate(fromDate), generalSetting.FormatDate(toDate) }))
        {
        }

        protected TransactionDateNotInFiscalYearException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
        }
    }
}
