/*
 * Exception for a blocked deletion of a fully transferred item, with a message that names the
 * target document type in localized form.
 */
namespace CYDETOR.TelroNex.Invoicing
{
    using System;
    using System.Runtime.Serialization;
    using CYDETOR.Application;
    using CYDETOR.TelroNex.Document;
    using CYDETOR.Localization;

    [Serializable]
    public class UnableToDeleteFullTransferredItemException : AppException
    {
        public UnableToDeleteFullTransferredItemException(string toDocType)
            : base(Localizer.GetString(InvoicingStringId.ErrorMessage_UnableToDeleteFullTransferredItem, DocumentType.ToLocalizedString(toDocType)))
        { }

        protected UnableToDeleteFullTransferredItemException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        { }
    }
}
