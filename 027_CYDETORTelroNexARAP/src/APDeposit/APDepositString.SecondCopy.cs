/*
 * Gives every A/P deposit caption, activity line and validation message its own member of one
 * enum, with DefaultString holding the default English text. Slots such as {0} and {1} follow .NET
 * composite formatting and are filled by index from the caller's arguments. Members take implicit
 * values from 0 in declaration order, so inserting one shifts the value of every member after it.
 */
namespace CYDETOR.TelroNex.ARAP.APDeposit
{

using CYDETOR.Localization;

    [LocalizableString]
    public enum APDepositString
    {
        [DefaultString("A/P Deposit")]
        AP_Deposit,
        [DefaultString("GL Transaction ID")]
        GLTransactionID,
        /// <summary>
        /// Only this activity line and the Print Listing ones carry just {0}; the others also take
        /// a {1} slot after the document wording.
        /// </summary>
        [DefaultString("{0} opened A/P Deposit List window.")]
        OpenedAPDepositListWindow,
        /// <summary>
        /// Differs from AP_Deposit only by the {0} slot after the caption, e.g. "D-1" gives "A/P
        /// Deposit D-1".
        /// </summary>
        [DefaultString("A/P Deposit {0}")]
        APDeposit,
        [DefaultString("{0} viewed A/P Deposit {1} in edit mode.")]
        ViewAPDepositInEditMode,
        [DefaultString("{0} viewed A/P Deposit {1}.")]
        ViewAPDeposit,
        [DefaultString("{0} cancels A/P Deposit {1}.")]
        CancelAPDeposit,
        [DefaultString("{0} un-cancels A/P Deposit {1}.")]
        UncancelAPDeposit,
        [DefaultString("{0} edited A/P Deposit {1}.")]
        EditedAPDeposit,
        [DefaultString("{0} opened Print A/P Deposit Listing window.")]
        OpenedPrintAPDepositListingWindow,
        [DefaultString("{0} inquired on Print A/P Deposit Listing.")]
        InquiredPrintAPDepositListing,
        [DefaultString("Batch Print A/P Deposit")]
        BatchPrintAPDeposit,
        [DefaultString("Print A/P Deposit Listing")]
        PrintAPDepositListing,
        [DefaultString("{0} created new A/P Deposit {1}.")]
        CreateNewAPDeposit,
        [DefaultString("{0} updated A/P Deposit {1}.")]
        UpdatedAPDeposit,
        [DefaultString("{0} deleted A/P Deposit {1}.")]
        DeleteAPDeposit,
        /// <summary>
        /// These validation texts have no slots, so they read complete as written.
        /// </summary>
        [DefaultString("Bank charge tax < 0")]
        BankChargeTaxSmallerThanZero,
        [DefaultString("Bank charge tax > Bank charge")]
        BankChargeTaxLargerThanBankCharge,
        [DefaultString("Can't set tax without a BankChargeTaxType in detail record.")]
        UnableSetTaxWithoutBankChargeTaxTypeInDtl,
        [DefaultString("TaxType must be selected.")]
        BankChargeTaxTypeMustBeSelected,
    }
}
