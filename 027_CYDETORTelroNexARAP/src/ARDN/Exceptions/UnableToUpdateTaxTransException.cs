/*
 * Defines a serializable AppException with a parameterless constructor that takes its message from
 * Localizer for one fixed string id.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

using CYDETOR.Application;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.ARDN.Exceptions
{
    [Serializable]
    public class UnableToUpdateTaxTransException : AppException
    {
        public UnableToUpdateTaxTransException()
            : base(Localizer.GetString(ARAPStringId.ErrorMessage_UnableToUpdateTaxTrans))
        {
        }
        /// <summary>
        /// Serialization constructor that passes its data straight to the base.
        /// </summary>
        protected UnableToUpdateTaxTransException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }
}
