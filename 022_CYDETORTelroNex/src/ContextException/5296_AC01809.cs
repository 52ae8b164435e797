/*
 * Defines the exception types thrown for business-rule and data failures. Each type builds its
 * message from the localizer using a ContextExceptionStringId key, sometimes with one argument
 * such as a document, account or file name. Most derive from StandardApplicationException, so one
 * catch of that type covers them. DuplicateDocumentNoException and MissingMasterDataException
 * instead extend the data layer's key exceptions, and ApplicationFileCorruptedException extends
 * AppException directly. Every type is marked serializable and has a protected constructor taking
 * SerializationInfo and StreamingContext that hands both to its base; that is the constructor .NET
 * serialization calls when it rebuilds the exception.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.ContextException
{
    /// <summary>
    /// Extends PrimaryKeyException, so code that catches primary-key failures from the data layer
    /// also catches this one.
    /// </summary>
    [Serializable]
    public class DuplicateDocumentNoException : CYDETOR.Data.PrimaryKeyException
    {
        /// <summary>
        /// Uses the generic DuplicateDocumentNo key when no document name is available.
        /// </summary>
        public DuplicateDocumentNoException()
            : base(CYDETOR.Localization.Localizer.GetString(ContextExceptionStringId.DuplicateDocumentNo))
        {
        }

        /// <summary>
        /// Switches to the DuplicateAnyDocumentNo key and passes documentName to GetString along
        /// with it, so the text can name the kind of document.
        /// </summary>
        public DuplicateDocumentNoException(string documentName)
            : base(CYDETOR.Localization.Localizer.GetString(ContextExceptionStringId.DuplicateAnyDocumentNo, documentName))
        {
        }

        /// <summary>
        /// Serialization constructor; it adds nothing beyond what the base restores.
        /// </summary>
        protected DuplicateDocumentNoException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }

    /// <summary>
    /// Extends ForeignKeyException and also keeps the column and table names as read-only
    /// properties, so a handler can tell which value had no master record without parsing the
    /// message.
    /// </summary>
    [Serializable]
    public class MissingMasterDataException : CYDETOR.Data.ForeignKeyException, ISerializable
    {
        /// <summary>
        /// Set only by the public constructor; there is no setter, so the name is fixed once the
        /// exception exists.
        /// </summary>
        private string myDepentByTableName;

        public string DepentByTableName
        {
            get { return myDepentByTableName; }
        }

        /// <summary>
        /// Like the table name, assigned once in the public constructor and exposed without a
        /// setter.
        /// </summary>
        private string myColumnName;

        public string ColumnName
        {
            get { return myColumnName; }
        }

        /// <summary>
        /// Passes columnName and tableName to GetString with the
        /// ValueOfColumnNotExistInItsMasterFile key, then keeps both so they stay readable after
        /// the throw.
        /// </summary>
        public MissingMasterDataException(string columnName, string tableName)
            : base(CYDETOR.Localization.Localizer.GetString(ContextExceptionStringId.ValueOfColumnNotExistInItsMasterFile, columnName, tableName))
        {
            myColumnName = columnName;
            myDepentByTableName = tableName;
        }

        protected MissingMasterDataException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }

        /// <summary>
        /// Implemented explicitly, so it is reached through the ISerializable interface, which is
        /// the route formatters use.
        /// </summary>
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Base data is written first, so the message and other base fields are stored before
            // the two extra values.
            base.GetObjectData(info, context);
            // Stored under these key names; anything that reads the values back has to use the
            // same strings.
            info.AddValue("DepentByTableName", myDepentByTableName);
            info.AddValue("ColumnName", myColumnName);
        }
    }

    /// <summary>
    /// Common base for most exceptions in this file; it only forwards a ready message to
    /// AppException, so each subclass resolves its localized text before calling it.
    /// </summary>
    [Serializable]
    public class StandardApplicationException : CYDETOR.Application.AppException
    {
        /// <summary>
        /// msg is passed on as given; no localization happens at this level.
        /// </summary>
        public StandardApplicationException(string msg) : base(msg) { }

        protected StandardApplicationException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }

    /// <summary>
    /// Parameterless, so the message comes only from the InvalidCurrencyCode key and cannot name
    /// the offending code.
    /// </summary>
    [Serializable]
    public class InvalidCurrencyCodeException : StandardApplicationException
    {
        public InvalidCurrencyCodeException()
            : base(CYDETOR.Localization.Localizer.GetString(ContextExceptionStringId.InvalidCurrencyCode))
        {

        }
        protected InvalidCurrencyCodeException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }

    /// <summary>
    /// Fixed message from the NoDetailRecordsFound key, with no argument.
    /// </summary>
    [Serializable]
    public class NoDetailRecordFoundException : StandardApplicationException
    {
        public NoDetailRecordFoundException()
            : base(CYDETOR.Localization.Localizer.GetString(ContextExceptionStringId.NoDetailRecordsFound))
        {

        }
        protected NoDetailRecordFoundException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }

    /// <summary>
    /// Fixed message from the NoPaymentRecordsFound key, built the same way as the detail-record
    /// exception above.
    /// </summary>
    [Serializable]
    public class NoPaymentRecordFoundException : StandardApplicationException
    {
        public NoPaymentRecordFoundException()
            : base(CYDETOR.Localization.Localizer.GetString(ContextExceptionStringId.NoPaymentRecordsFound))
        {

        }
        protected NoPaymentRecordFoundException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }
    /// <summary>
    /// Kept apart from NotAllowNegativeFOCQuantityException below, which has its own key, so the
    /// two report with different messages.
    /// </summary>
    [Serializable]
    public class NotAllowNegativeQuantityException : StandardApplicationException
    {
        public NotAllowNegativeQuantityException()
            : base(CYDETOR.Localization.Localizer.GetString(ContextExceptionStringId.NotAllowNegativeQuantity))
        {

        }
        protected NotAllowNegativeQuantityException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }

    /// <summary>
    /// Uses the NotAllowNegativeFOCQuantity key; a caller that catches only the plain
    /// negative-quantity type does not catch this one.
    /// </summary>
    [Serializable]
    public class NotAllowNegativeFOCQuantityException : StandardApplicationException
    {
        public NotAllowNegativeFOCQuantityException()
            : base(CYDETOR.Localization.Localizer.GetString(ContextExceptionStringId.NotAllowNegativeFOCQuantity))
        {

        }
        protected NotAllowNegativeFOCQuantityException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }

    /// <summary>
    /// Same parameterless pattern written on one line, keyed by
    /// InvalidCurrencyRateForLocalCurrency.
    /// </summary>
    [Serializable]
    public class InvalidCurrencyRateForLocalCurrencyCodeException : StandardApplicationException
    {
        public InvalidCurrencyRateForLocalCurrencyCodeException() : base(CYDETOR.Localization.Localizer.GetString(ContextExceptionStringId.InvalidCurrencyRateForLocalCurrency)) { }

        protected InvalidCurrencyRateForLocalCurrencyCodeException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }

    /// <summary>
    /// Separate from the negative-quantity types, so a caller can report zero and negative
    /// quantities with different texts.
    /// </summary>
    [Serializable]
    public class NotAllowZeroQuantityException : StandardApplicationException
    {
        public NotAllowZeroQuantityException()
            : base(CYDETOR.Localization.Localizer.GetString(ContextExceptionStringId.NotAllowZeroQuantity))
        {

        }
        protected NotAllowZeroQuantityException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }

    /// <summary>
    /// Parameterless, so the message carries no discount value, only the InvalidDiscount text.
    /// </summary>
    [Serializable]
    public class InvalidDiscountException : StandardApplicationException
    {
        public InvalidDiscountException()
            : base(CYDETOR.Localization.Localizer.GetString(ContextExceptionStringId.InvalidDiscount))
        {

        }
        protected InvalidDiscountException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }

    /// <summary>
    /// Takes the account number and passes it to GetString with the NonLeafAccount key; the project
    /// and department types below follow the same shape.
    /// </summary>
    [Serializable]
    public class NonLeafAccountException : StandardApplicationException
    {
        public NonLeafAccountException(string accNo)
            : base(CYDETOR.Localization.Localizer.GetString(ContextExceptionStringId.NonLeafAccount, accNo))
        {

        }
        protected NonLeafAccountException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }

    /// <summary>
    /// Project counterpart of NonLeafAccountException; projNo goes to GetString with the
    /// NonLeafProject key.
    /// </summary>
    [Serializable]
    public class NonLeafProjectException : StandardApplicationException
    {
        public NonLeafProjectException(string projNo)
            : base(CYDETOR.Localization.Localizer.GetString(ContextExceptionStringId.NonLeafProject, projNo))
        {

        }
        protected NonLeafProjectException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }

    /// <summary>
    /// Department counterpart; deptNo goes to GetString with the NonLeafDepartment key.
    /// </summary>
    [Serializable]
    public class NonLeafDepartmentException : StandardApplicationException
    {
        public NonLeafDepartmentException(string deptNo)
            : base(CYDETOR.Localization.Localizer.GetString(ContextExceptionStringId.NonLeafDepartment, deptNo))
        {

        }
        protected NonLeafDepartmentException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }

    /// <summary>
    /// Uses a different key from NegativeCurrencyRateException below, so the two give separate
    /// messages; name is passed to GetString with it.
    /// </summary>
    [Serializable]
    public class ZeroNegativeCurrencyRateException : StandardApplicationException
    {
        public ZeroNegativeCurrencyRateException(string name)
            : base(CYDETOR.Localization.Localizer.GetString(ContextExceptionStringId.ZeroNegativeCurrencyRate, name))
        {

        }
        protected ZeroNegativeCurrencyRateException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }

    [Serializable]
    public class NegativeCurrencyRateException : StandardApplicationException
    {
        public NegativeCurrencyRateException(string name)
            : base(CYDETOR.Localization.Localizer.GetString(ContextExceptionStringId.NegativeCurrencyRate, name))
        {

        }
        protected NegativeCurrencyRateException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }

    /// <summary>
    /// General form that takes the name of the value and passes it to GetString with the
    /// NotAllowNegativeValue key.
    /// </summary>
    [Serializable]
    public class NotAllowNegativeValueException : StandardApplicationException
    {
        public NotAllowNegativeValueException(string name)
            : base(CYDETOR.Localization.Localizer.GetString(ContextExceptionStringId.NotAllowNegativeValue, name))
        {

        }
        protected NotAllowNegativeValueException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }

    /// <summary>
    /// docNames is one string passed as a single argument, so a caller naming several documents has
    /// to join them into that string first.
    /// </summary>
    [Serializable]
    public class DeleteTransferedDepositException : StandardApplicationException
    {
        public DeleteTransferedDepositException(string docNames)
            : base(CYDETOR.Localization.Localizer.GetString(ContextExceptionStringId.DeleteTransferedDeposit, docNames))
        {
        }

        protected DeleteTransferedDepositException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }

    /// <summary>
    /// Cancel counterpart of DeleteTransferedDepositException, taking the same single docNames
    /// string.
    /// </summary>
    [Serializable]
    public class CancelTransferedDepositException : StandardApplicationException
    {
        public CancelTransferedDepositException(string docNames)
            : base(CYDETOR.Localization.Localizer.GetString(ContextExceptionStringId.CancelTransferedDeposit, docNames))
        {
        }

        protected CancelTransferedDepositException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }

    /// <summary>
    /// Derives from AppException directly, not from StandardApplicationException, so handlers
    /// catching StandardApplicationException miss it; it is also the only type here that carries an
    /// inner exception.
    /// </summary>
    [Serializable]
    public class ApplicationFileCorruptedException : CYDETOR.Application.AppException
    {
        /// <summary>
        /// The underlying error goes to the base as innerException, and fileName goes to GetString
        /// with the ApplicationFileCorrupted key.
        /// </summary>
        public ApplicationFileCorruptedException(Exception innerException, string fileName)
            : base(CYDETOR.Localization.Localizer.GetString(ContextExceptionStringId.ApplicationFileCorrupted, fileName), innerException)
        {
        }

        protected ApplicationFileCorruptedException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }

    /// <summary>
    /// Parameterless; the text comes only from the NegativeBankCharge key.
    /// </summary>
    [Serializable]
    public class NegativeBankChargeException : StandardApplicationException
    {
        public NegativeBankChargeException()
            : base(CYDETOR.Localization.Localizer.GetString(ContextExceptionStringId.NegativeBankCharge))
        {

        }
        protected NegativeBankChargeException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }

    /// <summary>
    /// Carries neither the charge nor the payment amount, only the BankChargeGreaterThanPayment
    /// text.
    /// </summary>
    [Serializable]
    public class BankChargeGreaterThanPaymentAmountException : StandardApplicationException
    {
        public BankChargeGreaterThanPaymentAmountException()
            : base(CYDETOR.Localization.Localizer.GetString(ContextExceptionStringId.BankChargeGreaterThanPayment))
        {

        }
        protected BankChargeGreaterThanPaymentAmountException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }

    /// <summary>
    /// Its message is the only one here that depends on a database setting as well as the
    /// localizer.
    /// </summary>
    [Serializable]
    public class BeforeActualDataStartDateException : StandardApplicationException
    {
        /// <summary>
        /// The date is formatted before the base constructor runs.
        /// GeneralSetting.GetOrCreate(dbSetting) supplies FormatDate, and the formatted text
        /// becomes the argument to GetString.
        /// </summary>
        public BeforeActualDataStartDateException(CYDETOR.Data.DBSetting dbSetting, DateTime actualDataStartDate)
            : base(CYDETOR.Localization.Localizer.GetString(ContextExceptionStringId.BeforeActualDataStartDate, TelroNex.Settings.GeneralSetting.GetOrCreate(dbSetting).FormatDate(actualDataStartDate)))
        {

        }
        protected BeforeActualDataStartDateException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }

    /// <summary>
    /// One of three parameterless null-value exceptions, for payment method, location and account,
    /// each with its own key.
    /// </summary>
    [Serializable]
    public class NullPaymentMethodException : StandardApplicationException
    {
        public NullPaymentMethodException()
            : base(CYDETOR.Localization.Localizer.GetString(ContextExceptionStringId.NullPaymentMethod))
        {

        }
        protected NullPaymentMethodException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }

    [Serializable]
    public class NullLocationException : StandardApplicationException
    {
        public NullLocationException()
            : base(CYDETOR.Localization.Localizer.GetString(ContextExceptionStringId.NullLocation))
        {

        }
        protected NullLocationException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }

    [Serializable]
    public class NullAccountException : StandardApplicationException
    {
        public NullAccountException()
            : base(CYDETOR.Localization.Localizer.GetString(ContextExceptionStringId.NullAccount))
        {

        }
        protected NullAccountException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }

    /// <summary>
    /// Passes an empty string as the message instead of a localized text.
    /// </summary>
    [Serializable]
    public class AbortException : StandardApplicationException
    {
        public AbortException() : base("") { }

        protected AbortException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }
}
