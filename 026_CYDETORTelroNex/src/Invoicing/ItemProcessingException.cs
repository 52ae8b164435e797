/*
 * Exception type whose text is the localized ErrorMessage_UnableDeleteCauseBusinessFlowProcessing
 * string, filled with an item code.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

using CYDETOR.TelroNex;

using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing
{
    [global::System.Serializable]
    public class ItemProcessingException : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        /// <summary>
        /// itemCode is passed unchanged to Localizer.GetString as the only argument.
        /// </summary>
        public ItemProcessingException(string itemCode)
            : base(Localizer.GetString((Enum)CommonStringId.ErrorMessage_UnableDeleteCauseBusinessFlowProcessing, itemCode))
        {
        }

        /// <summary>
        /// Deserialization constructor; it forwards to the base.
        /// </summary>
        protected ItemProcessingException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }
}
