/*
 * Exception type, though its name lacks the Exception suffix, that reports the localized
 * ErrorMessage_DocumentNotFound text filled with docNoFrom.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

using CYDETOR.TelroNex;

using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing
{
    [global::System.Serializable]
    public class DocumentNotFoundWhileFullTransfer : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        /// <summary>
        /// The string id is the general document-not-found one.
        /// </summary>
        public DocumentNotFoundWhileFullTransfer(string docNoFrom)
            : base(Localizer.GetString((Enum)CommonStringId.ErrorMessage_DocumentNotFound, docNoFrom))
        {
        }

        /// <summary>
        /// Restores a serialized instance by forwarding to the base.
        /// </summary>
        protected DocumentNotFoundWhileFullTransfer(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }
}
