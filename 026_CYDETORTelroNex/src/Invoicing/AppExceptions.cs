/*
 * Defines the invoicing module's AppException subclasses. Each one builds its message in its
 * constructor by passing a string id, plus any arguments, to Localizer.GetString, so a thrower
 * supplies only the type and the data and the text comes out localized. The four delete-transfer
 * types take a document type string and run it through DocumentType.ToLocalizedString before it is
 * formatted into the message. The first eight types also declare a protected SerializationInfo
 * constructor that forwards to the base, following the standard pattern for rebuilding an
 * exception from serialized data; the later types declare only message constructors.
 */
using System;
using System.Text;
using CYDETOR.Application;
using System.Runtime.Serialization;
using CYDETOR.TelroNex.GeneralLedger;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.UniqueValue;
using CYDETOR.Data;
using CYDETOR.TelroNex.CommonDataService;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing
{
    /// <summary>
    /// Carries a fixed localized message from InvoicingStringId.DetailItemDeleted; it holds no key
    /// or other data about which detail row was involved.
    /// </summary>
    [Serializable]
    public class DetailItemDeletedException : AppException
    {
        #region Constructor

        public DetailItemDeletedException()
            : base(Localizer.GetString(InvoicingStringId.DetailItemDeleted))
        {
        }

        #endregion

        #region Serialization Constructor

        /// <summary>
        /// Serialization constructor: hands the stored state straight to AppException. It is
        /// protected, so only the serialization machinery and subclasses call it.
        /// </summary>
        protected DetailItemDeletedException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }

        #endregion
    }

    [Serializable]
    public class DetailItemNotFoundException : AppException
    {
        #region Constructor

        /// <summary>
        /// Same fixed-message pattern as the deleted case, using
        /// InvoicingStringId.DetailItemNotFound.
        /// </summary>
        public DetailItemNotFoundException()
            : base(Localizer.GetString(InvoicingStringId.DetailItemNotFound))
        {
        }

        #endregion

        #region Serialization Constructor

        protected DetailItemNotFoundException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }

        #endregion
    }

    /// <summary>
    /// The message is fixed and does not include the rejected rate value.
    /// </summary>
    [Serializable]
    public class ZeroNegativeCurrencyRateException : AppException
    {
        #region Constructor

        public ZeroNegativeCurrencyRateException()
            : base(Localizer.GetString(InvoicingStringId.NotAllowZeroOrNegativeRate))
        {
        }

        #endregion

        #region Serialization Constructor

        protected ZeroNegativeCurrencyRateException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }

        #endregion
    }

    [Serializable]
    public class UnableToDeleteFullTransferredItemException : AppException
    {
        #region Constructor

        public UnableToDeleteFullTransferredItemException(string toDocType)
            : base(Localizer.GetString(InvoicingStringId.ErrorMessage_UnableToDeleteFullTransferredItem, DocumentType.ToLocalizedString(toDocType)))
        {
        }

        #endregion

        #region Serialization Constructor

        protected UnableToDeleteFullTransferredItemException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }

        #endregion
    }

    [Serializable]
    public class UnableToDeletePartialTransferredItemException : AppException
    {
        #region Constructor

        /// <summary>
        /// DeleteDetail and DeletePackageDetail pass the non-empty string returned by
        /// DocumentTransferHelper.IsDetailPartialTransfered, and it goes through
        /// DocumentType.ToLocalizedString like the other delete-transfer types.
        /// </summary>
        public UnableToDeletePartialTransferredItemException(string toDocType)
            : base(Localizer.GetString(InvoicingStringId.ErrorMessage_UnableToDeletePartialTransferredItem, DocumentType.ToLocalizedString(toDocType)))
        {
        }

        #endregion

        #region Serialization Constructor

        protected UnableToDeletePartialTransferredItemException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }

        #endregion
    }

    [Serializable]
    public class UnableToDeleteValueTransferredItemException : AppException
    {
        #region Constructor

        /// <summary>
        /// Follows the same argument handling as the full and partial transfer types, with its own
        /// string id.
        /// </summary>
        public UnableToDeleteValueTransferredItemException(string toDocType)
            : base(Localizer.GetString(InvoicingStringId.ErrorMessage_UnableToDeleteValueTransferredItem, DocumentType.ToLocalizedString(toDocType)))
        {
        }

        #endregion

        #region Serialization Constructor

        protected UnableToDeleteValueTransferredItemException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }

        #endregion
    }

    [Serializable]
    public class UnableToDeleteTransferredItemException : AppException
    {
        #region Constructor

        /// <summary>
        /// DeleteDetail and DeletePackageDetail throw this for "SO" documents with the literal "PO"
        /// or "AO", depending on which transfer lookup matched.
        /// </summary>
        public UnableToDeleteTransferredItemException(string toDocType)
            : base(Localizer.GetString(InvoicingStringId.ErrorMessage_UnableToDeleteTransferredItem, DocumentType.ToLocalizedString(toDocType)))
        {
        }

        #endregion

        #region Serialization Constructor

        protected UnableToDeleteTransferredItemException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }

        #endregion
    }

    [Serializable]
    public class InactiveAccNoException : AppException
    {
        #region Constructor

        /// <summary>
        /// The account number is inserted into the CommonStringId message as given, without any
        /// localization of its own.
        /// </summary>
        public InactiveAccNoException(string accNo)
            : base(Localizer.GetString(CommonStringId.ErrorMessage_AccNoInactive, accNo))
        {
        }

        #endregion

        #region Serialization Constructor

        protected InactiveAccNoException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }

        #endregion
    }

    [Serializable]
    public class ErrorTaxDocumentNumberException : AppException
    {
        #region Constructor

        /// <summary>
        /// Three constructors choose between three messages. This one takes no data and uses the
        /// TaxDocumentCantUse text.
        /// </summary>
        public ErrorTaxDocumentNumberException()
            : base(Localizer.GetString(CommonStringId.ErrorMessage_TaxDocumentCantUse))
        {
        }

        /// <summary>
        /// Puts the given tax document number into the TaxDocumentNoExist message.
        /// </summary>
        public ErrorTaxDocumentNumberException(string taxNo)
            : base(Localizer.GetString(CommonStringId.ErrorMessage_TaxDocumentNoExist, taxNo))
        {
        }

        /// <summary>
        /// Both dates use the custom format dd/MM/yyyy: day and month padded to two digits, a
        /// four-digit year, and each '/' replaced by the current culture's date separator.
        /// </summary>
        public ErrorTaxDocumentNumberException(DateTime fromDate, DateTime toDate)
            : base(Localizer.GetString(CommonStringId.ErrorMessage_InvalidTaxDocumentNo, string.Format("{0:dd/MM/yyyy}", fromDate), string.Format("{0:dd/MM/yyyy}", toDate)))
        {
        }
        #endregion
    }

    [Serializable]
    public class UnableToGenerateTaxDocumentNumberException : AppException
    {
        #region Constructor

        /// <summary>
        /// Uses the CommonStringId text for the case where no default tax document number is found.
        /// </summary>
        public UnableToGenerateTaxDocumentNumberException()
            : base(Localizer.GetString(CommonStringId.ErrorMessage_NoDefaultTaxDocumentNoFound))
        {
        }

        #endregion
    }

    [Serializable]
    public class RequiredGenerateNewTaxDocumentNumberException : AppException
    {
        #region Constructor

        /// <summary>
        /// Fixed CommonStringId message with no arguments.
        /// </summary>
        public RequiredGenerateNewTaxDocumentNumberException()
            : base(Localizer.GetString(CommonStringId.ErrorMessage_RequiredGenerateNewTaxDocumentNo))
        {
        }

        #endregion
    }

    [Serializable]
    public class UnableUncancelException : AppException
    {
        #region Constructor

        /// <summary>
        /// Fixed CommonStringId message for a rejected uncancel; it carries no document data.
        /// </summary>
        public UnableUncancelException()
            : base(Localizer.GetString(CommonStringId.ErrorMessage_UnableUncancel))
        {
        }

        #endregion
    }

    [Serializable]
    public class UnableCancelException : AppException
    {
        #region Constructor

        /// <summary>
        /// Counterpart of UnableUncancelException, built from its own CommonStringId message.
        /// </summary>
        public UnableCancelException()
            : base(Localizer.GetString(CommonStringId.ErrorMessage_UnableCancel))
        {
        }
        #endregion
    }

    [Serializable]
    public class UnableToUpdateTaxTransException : AppException
    {
        #region Constructor

        /// <summary>
        /// Fixed CommonStringId message with no arguments.
        /// </summary>
        public UnableToUpdateTaxTransException()
            : base(Localizer.GetString(CommonStringId.ErrorMessage_UnableToUpdateTaxTrans))
        {
        }
        #endregion
    }

    [Serializable]
    public class GSTOnDeliveryOrderNotAllowToDeleteException : AppException
    {
        #region Constructor

        /// <summary>
        /// Takes its text from InvoicingStringId rather than CommonStringId; like the types around
        /// it, it has no arguments.
        /// </summary>
        public GSTOnDeliveryOrderNotAllowToDeleteException()
            : base(Localizer.GetString(InvoicingStringId.ErrorMessage_UnableDeleteCauseGSTOnDeliveryOrder))
        {
        }
        #endregion
    }

}
