/*
 * Exception type built from the localized ErrorMessage_UnableFullTransferCauseCancelled string,
 * with docNoFrom passed to Localizer.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

using CYDETOR.TelroNex;

using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing
{
    [global::System.Serializable]
    public class DocumentIsCancelledWhenFullTransferException : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        /// <summary>
        /// The text matches the AOToPO and SOToPO cancelled-document exceptions; the type is the
        /// only difference between them.
        /// </summary>
        public DocumentIsCancelledWhenFullTransferException(string docNoFrom)
            : base(Localizer.GetString((Enum)CommonStringId.ErrorMessage_UnableFullTransferCauseCancelled, docNoFrom))
        {
        }

        /// <summary>
        /// Restores a serialized instance by forwarding to the base.
        /// </summary>
        protected DocumentIsCancelledWhenFullTransferException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }
}
