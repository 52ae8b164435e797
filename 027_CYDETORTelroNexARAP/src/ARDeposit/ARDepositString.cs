/*
 * Lists the English default texts for A/R deposit log lines, captions and bank charge tax errors
 * as a localizable enum. Members count from 0 in declaration order, so the last,
 * BankChargeTaxTypeMustBeSelected, is 17. Inserting or reordering a member renumbers every member
 * after it.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.ARDeposit
{
    [LocalizableString]
    public enum ARDepositString
    {
        /// <summary>
        /// In the log sentences, {0} is the sentence subject and {1} names the deposit, so those
        /// texts need two arguments.
        /// </summary>
        [DefaultString("{0} opened A/R Deposit List window.")]
        OpenedARDepositListWindow,

        [DefaultString("A/R Deposit {0}")]
        ARDeposit,

        [DefaultString("{0} viewed A/R Deposit {1} in edit mode.")]
        ViewARDepositInEditMode,

        [DefaultString("{0} viewed A/R Deposit {1}.")]
        ViewARDeposit,

        [DefaultString("{0} cancels A/R Deposit {1}.")]
        CancelARDeposit,

        [DefaultString("{0} un-cancels A/R Deposit {1}.")]
        UncancelARDeposit,

        [DefaultString("{0} edited A/R Deposit {1}.")]
        EditedARDeposit,

        [DefaultString("{0} opened Print A/R Deposit Listing window.")]
        OpenedPrintARDepositListingWindow,

        [DefaultString("{0} inquired on Print A/R Deposit Listing.")]
        InquiredPrintARDepositListing,

        [DefaultString("Batch Print A/R Deposit")]
        BatchPrintARDeposit,

        [DefaultString("Print A/R Deposit Listing")]
        PrintARDepositListing,

        [DefaultString("{0} created new A/R Deposit {1}.")]
        CreateNewARDeposit,

        [DefaultString("{0} updated A/R Deposit {1}.")]
        UpdatedARDeposit,

        [DefaultString("{0} deleted A/R Deposit {1}.")]
        DeleteARDeposit,

        /// <summary>
        /// These two texts bound a valid bank charge tax to the range from 0 to the bank charge.
        /// Neither has a slot.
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
