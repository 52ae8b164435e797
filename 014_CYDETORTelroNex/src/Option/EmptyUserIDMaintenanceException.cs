/*
 * Exception for an empty user ID; it extends StandardApplicationException and fetches its message
 * through Localizer with OptionStringId.ErrorMsg_EmptyUserID.
 */
using System;
using System.Text;
using System.Runtime;
using System.Runtime.Serialization;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Option
{
    [Serializable]
    public class EmptyUserIDMaintenanceException : StandardApplicationException
    {
        public EmptyUserIDMaintenanceException()
            : base(Localizer.GetString(OptionStringId.ErrorMsg_EmptyUserID))
        { }

        /// <summary>
        /// Used when a serialized instance is read back; all fields come from the base constructor.
        /// </summary>
        protected EmptyUserIDMaintenanceException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {

        }
    }
}
