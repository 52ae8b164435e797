/*
 * Exception type whose text is the localized ErrorMessage_UnableFullTransferCauseNotYetApproved
 * string, filled with docNoFrom.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

using CYDETOR.TelroNex;

using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing
{
    [global::System.Serializable]
    public class DocumentNoYetApproveWhenFullTransferException : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        /// <summary>
        /// docNoFrom is passed to Localizer.GetString unchanged; no null check or formatting
        /// happens here.
        /// </summary>
        public DocumentNoYetApproveWhenFullTransferException(string docNoFrom)
            : base(Localizer.GetString((Enum)CommonStringId.ErrorMessage_UnableFullTransferCauseNotYetApproved, docNoFrom))
        {
        }

        /// <summary>
        /// Deserialization constructor used by .NET serialization; it forwards to the base.
        /// </summary>
        protected DocumentNoYetApproveWhenFullTransferException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }
}
