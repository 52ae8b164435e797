/*
 * Exception type whose text is the localized ErrorMessage_AssignedLocation string, resolved when
 * the instance is created.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

using CYDETOR.TelroNex;

using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing
{
    [global::System.Serializable]
    public class LocationNotAllowDBNullException : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        /// <summary>
        /// The string id, not the class name, decides the text shown; no input is taken.
        /// </summary>
        public LocationNotAllowDBNullException()
            : base(Localizer.GetString((Enum)CommonStringId.ErrorMessage_AssignedLocation))
        {
        }

        /// <summary>
        /// Deserialization constructor; it forwards to the base.
        /// </summary>
        protected LocationNotAllowDBNullException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }
}
