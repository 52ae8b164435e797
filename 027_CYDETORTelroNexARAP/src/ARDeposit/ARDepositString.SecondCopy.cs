/*
 * Lists the English default texts for A/R deposit activity-log lines, window captions and bank
 * charge tax errors as a localizable enum. It also declares two bool-returning delegates for tax
 * code confirmations. No member sets a value, so each takes its position counting from 0:
 * OpenedARDepositListWindow is 0, DeleteARDeposit is 13 and BankChargeTaxTypeMustBeSelected is 17.
 */
using System.Collections.Generic;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Tax;

namespace CYDETOR.TelroNex.ARAP.ARDeposit
{
    [LocalizableString()]
    public enum ARDepositString
    {
        /// <summary>
        /// In the log sentences, {0} is the sentence subject and {1} names the deposit; texts
        /// without slots take no argument.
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
        /// The two bank charge texts mark the bounds of a valid bank charge tax, from 0 up to the
        /// bank charge itself. Like the two texts after them, they have no slot.
        /// </summary>
        [DefaultString("Bank charge tax < 0")]
        BankChargeTaxSmallerThanZero,
        [DefaultString("Bank charge tax > Bank charge")]
        BankChargeTaxLargerThanBankCharge,
        [DefaultString("Can't set tax without a BankChargeTaxType in detail record.")]
        UnableSetTaxWithoutBankChargeTaxTypeInDtl,
        [DefaultString("TaxType must be selected.")]
        BankChargeTaxTypeMustBeSelected
    }

    /// <summary>
    /// This delegate takes no arguments and returns the handler's yes/no answer. With several
    /// handlers attached, only the last result comes back.
    /// </summary>
    public delegate bool ConfirmApplyDefaultTaxCodeEventHandler();

    /// <summary>
    /// The handler receives the database setting, a DataTable and a TaxTransSeverity, which is why
    /// the Data and Tax namespaces are imported above.
    /// </summary>
    public delegate bool ConfirmChangeTaxTransFormEventHandler(DBSetting dbSetting, DataTable table, TaxTransSeverity taxTransSeverity);
}
