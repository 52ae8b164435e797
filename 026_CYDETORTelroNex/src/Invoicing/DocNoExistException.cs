/*
 * Exception type whose localized ErrorMessage_DocumentNoExist text is filled with a document
 * number and a readable form of a document type.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

using CYDETOR.TelroNex;

using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing
{
    [global::System.Serializable]
    public class DocNoExistException : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        /// <summary>
        /// docType passes through DocumentType.DocTypeToString before it reaches Localizer, while
        /// docNo is passed unchanged; the two go in that order.
        /// </summary>
        public DocNoExistException(string docNo, string docType)
            : base(Localizer.GetString((Enum)CommonStringId.ErrorMessage_DocumentNoExist, docNo, CYDETOR.TelroNex.Document.DocumentType.DocTypeToString(docType)))
        {
        }

        /// <summary>
        /// Protected constructor that .NET serialization calls; it only forwards to the base.
        /// </summary>
        protected DocNoExistException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }
}
