/*
 * Signals that a transaction date falls in a locked period: the date is formatted by the given
 * GeneralSetting and passed as the only argument of the localized TransactionDateIsLock message,
 * and the protected constructor supports deserialization.
 */
namespace CYDETOR.TelroNex.Common.Exceptions
{
    using CYDETOR.TelroNex.ContextException;
    using CYDETOR.TelroNex.Settings;
    using CYDETOR.Localization;
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    public class TransactionDateIsLockException : StandardApplicationException
    {
        public TransactionDateIsLockException(GeneralSetting generalSetting, DateTime d) : base(Localizer.GetString(FiscalYearStringId.TransactionDateIsLock, new object[] { generalSetting.FormatDate(d) }))
        {
        }

        protected TransactionDateIsLockException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
        }
    }
}
