/*
 * Defines application exceptions whose messages are localized when constructed, from a document
 * type or from a number-format name and its maximum. DocumentType throws the duplicate one from
 * its Register methods.
 */
using System;
using System.Text;

using CYDETOR.Localization;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.Document
{
    [Serializable]
    public class InvalidDocumentTypeException : AppException
    {
        public InvalidDocumentTypeException(string docType)
            : base(Localizer.GetString(DocumentStringId.InvalidDocumentType, docType))
        { }
    }

    [Serializable]
    public class DuplicateDocumentTypeException : AppException
    {
        public DuplicateDocumentTypeException(string docType)
            : base(Localizer.GetString(DocumentStringId.DuplicateDocumentType, docType))
        { }
    }

    [Serializable]
    public class NextNumberGreaterThanMaximumNumberException : AppException
    {
        /// <summary>
        /// The maximum is passed into the localized message along with the format name.
        /// </summary>
        public NextNumberGreaterThanMaximumNumberException(string docNoFormatName, int maxNumber)
            : base(Localizer.GetString(DocumentStringId.NextNumberGreaterThanMaximumNumber, docNoFormatName, maxNumber))
        { }
    }
}
