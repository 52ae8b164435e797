/*
 * Signals that a transaction date falls in a period under GST processing: the date is formatted by
 * the given GeneralSetting and passed as the only argument of the localized message, and the
 * protected constructor restores the exception from serialized data.
 */
namespace CYDETOR.TelroNex.Common.Exceptions
{
    using CYDETOR.TelroNex.ContextException;
    using CYDETOR.TelroNex.Settings;
    using CYDETOR.Localization;
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    public class TransactionDateIsUnderGSTProcessingException : StandardApplicationException
    {
        public TransactionDateIsUnderGSTProcessingException(GeneralSetting generalSetting, DateTime d) : base(Localizer.GetString(FiscalYearStringId.TransactionDateIsUnderGSTProcessing, new object[] { generalSetting.FormatDate(d) }))
        {
        }

        protected TransactionDateIsUnderGSTProcessingException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
        }
    }
}
