/*
 * An application exception whose message is fetched from the localizer, and which can be rebuilt
 * from serialized data.
 */
using System;
using System.Text;

using CYDETOR.Localization;
using CYDETOR.TelroNex.ContextException;

namespace CYDETOR.TelroNex.GeneralMaint.CreditorType
{
    #region Exceptions
    [Serializable]
    public class EmptyCreditorTypeException : StandardApplicationException
    {
        /// <summary>
        /// Fetches the localized message each time an instance is created.
        /// </summary>
        public EmptyCreditorTypeException()
            : base(Localizer.GetString(GeneralMaintStringId.ErrorEmptyCreditorType)) { }
        /// <summary>
        /// Deserialization constructor; hands the stored data to the base class.
        /// </summary>
        public EmptyCreditorTypeException(
          System.Runtime.Serialization.SerializationInfo info,
          System.Runtime.Serialization.StreamingContext ctxt)
                : base(info, ctxt) { }
    }
    #endregion
}
