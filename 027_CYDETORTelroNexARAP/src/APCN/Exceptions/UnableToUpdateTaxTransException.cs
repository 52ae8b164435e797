/*
 * Parameterless exception whose message is the localized text for a failed tax transaction update.
 */
using System;
using System.Text;
using CYDETOR.Localization;
using CYDETOR.Application;
using System.Runtime.Serialization;

namespace CYDETOR.TelroNex.ARAP.APCN.Exceptions
{
    [Serializable]
    public class UnableToUpdateTaxTransException : AppException
    {
        public UnableToUpdateTaxTransException() : base(Localizer.GetString(ARAPStringId.ErrorMessage_UnableToUpdateTaxTrans))
        {
        }

        /// <summary>
        /// Deserialization constructor, letting the [Serializable] exception be rebuilt from
        /// serialized data.
        /// </summary>
        protected UnableToUpdateTaxTransException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }
}
