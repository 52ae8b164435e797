/*
 * Exception whose message is the localized ChangeSerialNumberString.FailedDtlUpdate text with the
 * given table name filled in, plus the protected constructor that lets a [Serializable] exception
 * be rebuilt from serialized data.
 */
using System;
using System.Data;
using System.Runtime.Serialization;

using CYDETOR.Localization;
using CYDETOR.TelroNex.ContextException;


namespace CYDETOR.TelroNex.Tools.ChangeCode
{
    [Serializable]
    public class FailedDtlUpdateException : StandardApplicationException
    {
        public FailedDtlUpdateException(String table)
            : base(Localizer.GetString((Enum)ChangeSerialNumberString.FailedDtlUpdate, new object[] { table }))
        {

        }

        #region Serialization Constructor

        protected FailedDtlUpdateException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }

        #endregion
    }
}
