/*
 * General exception for refusing to delete a transferred item, with a message that includes the
 * localized name of the document type it was transferred to.
 */
namespace CYDETOR.TelroNex.Invoicing
{
    using System;
    using System.Runtime.Serialization;
    using CYDETOR.Application;
    using CYDETOR.TelroNex.Document;
    using CYDETOR.Localization;

    [Serializable]
    public class UnableToDeleteTransferredItemException : AppException
    {
        public UnableToDeleteTransferredItemException(string toDocType)
            : base(Localizer.GetString(InvoicingStringId.ErrorMessage_UnableToDeleteTransferredItem, DocumentType.ToLocalizedString(toDocType)))
        { }

        protected UnableToDeleteTransferredItemException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        { }
    }
}
