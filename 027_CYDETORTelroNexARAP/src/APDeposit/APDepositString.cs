/*
 * Enumerates the localizable texts for A/P deposit work: captions, activity lines and bank charge
 * tax validation messages. Each member's DefaultString attribute holds its English text, with {0}
 * and {1} as positional slots for whoever formats it. Only AP_Deposit is pinned to 0, and each
 * later member counts up by one from there.
 */
using System.Collections.Generic;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.APDeposit
{
    [LocalizableString]
    public enum APDepositString
    {
        [DefaultString("A/P Deposit")]
        AP_Deposit = 0,

        [DefaultString("GL Transaction ID")]
        GLTransactionID,

        /// <summary>
        /// Activity lines put whoever acted in {0} before the verb; those that also have {1} take
        /// the deposit acted on after the document name, so both arguments are needed in that
        /// order.
        /// </summary>
        [DefaultString("{0} opened A/P Deposit List window.")]
        OpenedAPDepositListWindow,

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
        /// The two bank charge tax messages mark the allowed range from zero up to the bank charge,
        /// e.g. a charge of 10 allows tax from 0 to 10.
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
