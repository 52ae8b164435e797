/*
 * Exception type whose text is the localized
 * ErrorMessage_UnableFullTransferCauseTransferablePropertyFalse string, filled with docNoFrom.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

using CYDETOR.TelroNex;

using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing
{
    [global::System.Serializable]
    public class TransferableIsFalseWhenFullTransferException : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        /// <summary>
        /// docNoFrom is passed unchanged to Localizer.GetString and is the only value inserted into
        /// the text.
        /// </summary>
        public TransferableIsFalseWhenFullTransferException(string docNoFrom)
            : base(Localizer.GetString((Enum)CommonStringId.ErrorMessage_UnableFullTransferCauseTransferablePropertyFalse, docNoFrom))
        {
        }

        /// <summary>
        /// Protected constructor for .NET deserialization; it forwards to the base.
        /// </summary>
        protected TransferableIsFalseWhenFullTransferException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }
}
