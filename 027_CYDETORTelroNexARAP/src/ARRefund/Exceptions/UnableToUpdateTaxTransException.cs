/*
 * Serializable application exception with a fixed message, fetched through Localizer by its string
 * id each time the parameterless constructor runs.
 */
using System;
using System.Text;
using System.Runtime.Serialization;
using CYDETOR.Application;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.ARRefund.Exceptions
{
    [Serializable]
    public class UnableToUpdateTaxTransException : AppException
    {
        public UnableToUpdateTaxTransException()
            : base(Localizer.GetString(ARAPStringId.ErrorMessage_UnableToUpdateTaxTrans))
        {
        }

        /// <summary>
        /// Restores a serialized exception through the base class; this path does not call
        /// Localizer.
        /// </summary>
        protected UnableToUpdateTaxTransException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }
}
