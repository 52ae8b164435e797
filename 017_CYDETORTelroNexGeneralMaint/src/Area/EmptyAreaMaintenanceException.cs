using System;
using System.Runtime.Serialization;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GeneralMaint.Area
{
    /// <summary>
    /// Thrown by AreaCommand.SaveArea when the area code is empty or only blanks.
    /// </summary>
    [Serializable]
    public class EmptyAreaMaintenanceException : StandardApplicationException
    {
        /// <summary>
        /// Message text is localized when the exception is constructed.
        /// </summary>
        public EmptyAreaMaintenanceException() : base(Localizer.GetString(GeneralMaintStringId.ErrorMsg_EmptyAreaCode)) { }
        /// <summary>
        /// Required to rebuild this exception when deserialized, such as across AppDomain
        /// boundaries.
        /// </summary>
        public EmptyAreaMaintenanceException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }
}
