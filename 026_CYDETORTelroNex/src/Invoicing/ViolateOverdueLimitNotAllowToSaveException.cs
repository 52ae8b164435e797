/*
 * Exception type whose text is the localized ErrorMessage_UnableSaveCauseViolatedOverdueLimit
 * string, resolved when the instance is created.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

using CYDETOR.TelroNex;

using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing
{
    [global::System.Serializable]
    public class ViolateOverdueLimitNotAllowToSaveException : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        /// <summary>
        /// Takes no input, so neither the limit nor the overdue amount appears in the text.
        /// </summary>
        public ViolateOverdueLimitNotAllowToSaveException()
            : base(Localizer.GetString((Enum)CommonStringId.ErrorMessage_UnableSaveCauseViolatedOverdueLimit))
        {
        }

        /// <summary>
        /// Protected constructor for .NET deserialization; it forwards to the base.
        /// </summary>
        protected ViolateOverdueLimitNotAllowToSaveException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }
}
