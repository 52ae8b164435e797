/*
 * Exception type whose text is the localized ErrorMessage_TempDocIsOlderVersion string, resolved
 * when the instance is created.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

using CYDETOR.TelroNex;

using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing
{
    [global::System.Serializable]
    public class InvalidDocStructureException : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        /// <summary>
        /// The string id, not the class name, decides the text the user sees.
        /// </summary>
        public InvalidDocStructureException()
            : base(Localizer.GetString((Enum)CommonStringId.ErrorMessage_TempDocIsOlderVersion))
        {
        }

        /// <summary>
        /// Deserialization constructor; it forwards to the base.
        /// </summary>
        protected InvalidDocStructureException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }
}
