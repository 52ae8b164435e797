/*
 * Exception for refusing to delete an item whose value was transferred, with a message that names
 * the target document type in localized form.
 */
namespace CYDETOR.TelroNex.Invoicing
{
    using System;
    using System.Runtime.Serialization;
    using CYDETOR.Application;
    using CYDETOR.TelroNex.Document;
    using CYDETOR.Localization;

    [Serializable]
    public class UnableToDeleteValueTransferredItemException : AppException
    {
        /// <summary>
        /// The message is built once in this constructor; the localized document type name fills
        /// the string's format argument.
        /// </summary>
        public UnableToDeleteValueTransferredItemException(string toDocType)
            : base(Localizer.GetString(InvoicingStringId.ErrorMessage_UnableToDeleteValueTransferredItem, DocumentType.ToLocalizedString(toDocType)))
        { }

        protected UnableToDeleteValueTransferredItemException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        { }
    }
}
