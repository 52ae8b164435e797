/*
 * Default English texts for document validation and data-integrity messages: duplicate numbers,
 * missing master values, bad currency and currency rates, quantities and discounts, non-leaf
 * codes, transferred deposits, corrupted application files, bank charges, early document dates and
 * empty required fields. Members whose text holds {0} or {1} expect the caller to supply those
 * values in order.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ContextException
{
    [LocalizableString()]
    internal enum ContextExceptionStringId
    {
        /// <summary>
        /// The fixed form; DuplicateAnyDocumentNo fills {0} with the kind of number instead.
        /// </summary>
        [DefaultString("Duplicate Document No.")]
        DuplicateDocumentNo,

        [DefaultString("Duplicate {0} No.")]
        DuplicateAnyDocumentNo,

        /// <summary>
        /// {0} is the column and {1} the table whose value has no master record.
        /// </summary>
        [DefaultString("The value of column {0} in table {1} does not exist in its master file.")]
        ValueOfColumnNotExistInItsMasterFile,

        [DefaultString("Invalid Currency Code")]
        InvalidCurrencyCode,

        [DefaultString("No detail records found")]
        NoDetailRecordsFound,

        [DefaultString("No payment records found")]
        NoPaymentRecordsFound,

        [DefaultString("Quantity cannot be negative")]
        NotAllowNegativeQuantity,

        [DefaultString("FOC Quantity cannot be negative")]
        NotAllowNegativeFOCQuantity,

        [DefaultString("Invalid currency rate for local currency code. (You can set 1 to currency rate of local currency code only)")]
        InvalidCurrencyRateForLocalCurrency,

        [DefaultString("Quantity cannot be zero")]
        NotAllowZeroQuantity,

        [DefaultString("Invalid Discount")]
        InvalidDiscount,

        /// <summary>
        /// Account, project and department each take the offending code in {0}.
        /// </summary>
        [DefaultString("Account Code {0} is not a leaf account")]
        NonLeafAccount,

        [DefaultString("Project Code {0} is not a leaf project")]
        NonLeafProject,

        [DefaultString("Department Code {0} is not a leaf department")]
        NonLeafDepartment,
        
        /// <summary>
        /// ZeroNegativeCurrencyRate rejects zero as well as negatives; NegativeCurrencyRate and
        /// NotAllowNegativeValue share one text, with {0} naming the value.
        /// </summary>
        [DefaultString("Zero or negative {0} is not allow.")]
        ZeroNegativeCurrencyRate,
        
        [DefaultString("Negative {0} is not allow.")]
        NegativeCurrencyRate,
        
        [DefaultString("Negative {0} is not allow.")]
        NotAllowNegativeValue,

        /// <summary>
        /// {0} takes the deposits concerned in both the delete text and the cancel text.
        /// </summary>
        [DefaultString("The following Deposit {0} have been transfered to payment, they are not allowed to delete.")]
        DeleteTransferedDeposit,

        [DefaultString("The Deposit {0} have been transfered to payment, they are not allowed to cancel.")]
        CancelTransferedDeposit,

        [DefaultString("One of the System Application File {0} is missing or corrupted, please reinstall the application to solve the problem")]
        ApplicationFileCorrupted,

        [DefaultString("Negative Bank Charge is not allowed.")]
        NegativeBankCharge,

        [DefaultString("Bank Charge is not allowed to greater than payment amount.")]
        BankChargeGreaterThanPayment,

        /// <summary>
        /// {0} is the actual data start date; a document date before it is refused.
        /// </summary>
        [DefaultString("Document Date must be on or after Actual Data Start Date {0}")]
        BeforeActualDataStartDate,

        [DefaultString("Empty Payment Method is not allowed.")]
        NullPaymentMethod,

        [DefaultString("Empty Location is not allowed.")]
        NullLocation,

        [DefaultString("Empty Account No. is not allowed.")]
        NullAccount
    }
}
