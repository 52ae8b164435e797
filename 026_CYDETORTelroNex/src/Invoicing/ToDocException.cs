/*
 * Defines two serializable application exceptions for a document import that fails because the
 * document was already transferred, either fully or partially. Each builds its message from a
 * localized template filled with the document number.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

using CYDETOR.TelroNex.ContextException;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing
{
    [Serializable()]
    public class ToDocFullTransferException : StandardApplicationException
    {
        /// <summary>
        /// The document number is passed into the localized full-transfer template.
        /// </summary>
        public ToDocFullTransferException(string docNo)
            : base(Localizer.GetString(CommonStringId.ErrorMessage_ImportingErrorCauseFullTransfered, docNo))
        {
        }

        protected ToDocFullTransferException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }

    [Serializable()]
    public class ToDocPartialTransferException : StandardApplicationException
    {
        public ToDocPartialTransferException(string docNo)
            : base(Localizer.GetString(CommonStringId.ErrorMessage_ImportingErrorCausePartialTransfered, docNo))
        {
        }

        /// <summary>
        /// Needed so that deserialization can rebuild the exception.
        /// </summary>
        protected ToDocPartialTransferException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }
}
