/*
 * Exception for an empty scheduler rule; it subclasses StandardApplicationException and gets its
 * message from the string OptionStringId.ErrorMsg_EmptySchedulerRule via Localizer.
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
    public class EmptySchedulerRuleMaintenanceException : StandardApplicationException
    {
        /// <summary>
        /// Takes no arguments, so the message never names the rule or value that failed.
        /// </summary>
        public EmptySchedulerRuleMaintenanceException()
            : base(Localizer.GetString(OptionStringId.ErrorMsg_EmptySchedulerRule))
        { }

        protected EmptySchedulerRuleMaintenanceException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {

        }
    }
}
