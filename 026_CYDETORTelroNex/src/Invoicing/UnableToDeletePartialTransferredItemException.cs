/*
 * Exception for a blocked deletion of a partially transferred item, built in the same way as the
 * full-transfer variant but with its own string id.
 */
namespace CYDETOR.TelroNex.Invoicing
{
    using System;
    using System.Runtime.Serialization;
    using CYDETOR.Application;
    using CYDETOR.TelroNex.Document;
    using CYDETOR.Localization;

    [Serializable]
    public class UnableToDeletePartialTransferredItemException : AppException
    {
        public UnableToDeletePartialTransferredItemException(string toDocType)
            : base(Localizer.GetString(InvoicingStringId.ErrorMessage_UnableToDeletePartialTransferredItem, DocumentType.ToLocalizedString(toDocType)))
        { }

        protected UnableToDeletePartialTransferredItemException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        { }
    }
}
