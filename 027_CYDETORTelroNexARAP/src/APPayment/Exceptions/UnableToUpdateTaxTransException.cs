/*
 * Signals a failed tax transaction update. The message is always the localized text for a fixed
 * string id, so callers supply no arguments; the protected constructor supports deserialization.
 */
using System;
using System.Text;
using CYDETOR.Application;
using System.Resources;
using CYDETOR.Data;
using System.Data.SqlClient;
using System.Runtime.Serialization;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.APPayment.Exceptions
{
    #region UnableToUpdateTaxTransException
    [Serializable]
    public class UnableToUpdateTaxTransException : AppException
    {
        public UnableToUpdateTaxTransException()
            : base(Localizer.GetString(ARAPStringId.ErrorMessage_UnableToUpdateTaxTrans))
        {

        }

        protected UnableToUpdateTaxTransException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }
    #endregion
}
