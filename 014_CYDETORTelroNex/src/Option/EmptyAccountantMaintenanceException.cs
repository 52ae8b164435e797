/*
 * Exception for an empty accountant ID; it derives from StandardApplicationException and takes its
 * message from the string OptionStringId.ErrorMsg_EmptyAccountantID via Localizer.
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
    public class EmptyAccountantMaintenanceException : StandardApplicationException
    {
        public EmptyAccountantMaintenanceException()
            : base(Localizer.GetString(OptionStringId.ErrorMsg_EmptyAccountantID))
        { }

        /// <summary>
        /// Deserialization constructor that lets the serializable type be rebuilt; the base class
        /// restores all state.
        /// </summary>
        protected EmptyAccountantMaintenanceException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {

        }
    }
}
