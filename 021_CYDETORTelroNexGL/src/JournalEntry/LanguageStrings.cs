/*
 * Localizable string tables for journal entries, covering grid status text, column and detail
 * captions, short amount labels, audit-log messages and a line-level validation error. Each
 * [DefaultString] gives the fallback text for its enum member. Audit templates take the user in
 * {0} and usually the document in {1}, so callers must supply arguments in that order.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;

using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils;

namespace CYDETOR.TelroNex.GL.JournalEntry
{
    /// <summary>
    /// Holds only the label shown for a cancelled entry.
    /// </summary>
    [LocalizableString]
    public enum JournalEntryGridStringId
    {
        [DefaultString("Cancelled")]
        Cancelled
    }

    /// <summary>
    /// Captions for the journal entry header columns, one member per column.
    /// </summary>
    [LocalizableString]
    public enum JournalEntryColumnStringId
    {
        [DefaultString("Journal Voucher")]
        JournalVoucher,

        [DefaultString("GL Transaction ID")]
        GLTransactionID,

        [DefaultString("Document No.")]
        DocumentNo,

        [DefaultString("Date")]
        Date,

        [DefaultString("Tax Date")]
        TaxDate,

        [DefaultString("Description")]
        Description,

        [DefaultString("Journal Type")]
        JournalType,

        [DefaultString("Currency Code")]
        CurrencyCode,

        [DefaultString("Currency Rate")]
        CurrencyRate,

        [DefaultString("Post Detail Description")]
        PostDetailDescription,
        
        [DefaultString("Rounding Method")]
        RoundingMethod
    }

    /// <summary>
    /// Captions for detail-row columns, from account and tax fields down to the sales agent.
    /// </summary>
    [LocalizableString]
    public enum JournalEntryDetailStringId
    {
        [DefaultString("Detail")]
        Detail,

        [DefaultString("Account No.")]
        AccountNo,

        [DefaultString("To Account Rate")]
        ToAccountRate,
        
        [DefaultString("Project No.")]
        ProjectNo,
        
        [DefaultString("Department No.")]
        DepartmentNo,

        /// <summary>
        /// The member is named TaxType but its displayed text is "Tax Code". Lookups must use the
        /// member name, not the caption.
        /// </summary>
        [DefaultString("Tax Code")]
        TaxType,
        
        [DefaultString("Tax Rate")]
        TaxRate,
        
        [DefaultString("Description")]
        Description,
        
        [DefaultString("Debit")]
        Debit,
        
        [DefaultString("Credit")]
        Credit,

        [DefaultString("Supply/Purchase")]
        SupplyPurchase,

        [DefaultString("Tax Debit")]
        TaxDebit,

        [DefaultString("Tax Credit")]
        TaxCredit,
        
        [DefaultString("Taxable Debit")]
        TaxableDebit,

        [DefaultString("Taxable Credit")]
        TaxableCredit,

        [DefaultString("Tax Adjustment")]
        TaxAdjustment,

        [DefaultString("Local Tax Adjustment")]
        LocalTaxAdjustment,

        [DefaultString("Sales Agent")]
        SalesAgent
    }

    /// <summary>
    /// Mixes short amount-side codes with report titles, audit-log templates and one error message.
    /// </summary>
    [LocalizableString]
    public enum JournalEntryString
    {
        /// <summary>
        /// DR and CR, together with the Taxable and Tax variants below, default to their own names
        /// as text.
        /// </summary>
        [DefaultString("DR")]
        DR,

        [DefaultString("CR")]
        CR,
        
        [DefaultString("TaxableDR")]
        TaxableDR,

        [DefaultString("TaxableCR")]
        TaxableCR,

        [DefaultString("TaxDR")]
        TaxDR,

        [DefaultString("TaxCR")]
        TaxCR,

        [DefaultString("Currency Rate")]
        CurrencyRate,

        [DefaultString("To Tax Currency Rate")]
        ToTaxCurrencyRate,

        /// <summary>
        /// {0} takes the journal entry identifier. For example, formatting with 12 yields "Journal
        /// Entry 12".
        /// </summary>
        [DefaultString("Journal Entry {0}")]
        JournalEntry,

        /// <summary>
        /// Takes only the user in {0}, unlike the per-entry templates that follow, which also take
        /// the entry in {1}.
        /// </summary>
        [DefaultString("{0} opened Journal Entry List window.")]
        OpenJournalEntry,
        
        [DefaultString("{0} viewed Journal Entry {1} in edit mode.")]
        ViewJournalEntryInEditMode,

        [DefaultString("{0} viewed Journal Entry {1}.")]
        ViewJournalEntry,

        [DefaultString("{0} cancels Journal Entry {1}.")]
        CancelJournalEntry,

        [DefaultString("{0} un-cancels Journal Entry {1}.")]
        UncancelJournalEntry,

        [DefaultString("{0} edited Journal Entry {1}.")]
        EditedJournalEntry,

        [DefaultString("{0} created new Journal Entry {1}.")]
        CreatedNewJournalEntry,

        [DefaultString("{0} updated Journal Entry {1}.")]
        UpdatedJournalEntry,

        [DefaultString("{0} deleted Journal Entry {1}.")]
        DeletedJournalEntry,

        [DefaultString("{0} opened Print Journal Voucher Listing window.")]
        OpenedPrintJournalVoucherListing,

        [DefaultString("{0} inquired on Print Journal Voucher Listing.")]
        InquiredPrintJournalVoucherListing,

        [DefaultString("{0} inquired on Print Batch Journal Voucher.")]
        InquiredPrintBatchJournalVoucher,

        [DefaultString("Batch Journal Voucher")]
        BatchJournalVoucher,
        
        [DefaultString("Journal Voucher Listing")]
        JournalVoucherListing,
        
        /// <summary>
        /// {0} is the line and {1} the account number, which is quoted in the output. The trailing
        /// comma after this member is legal in C#.
        /// </summary>
        [DefaultString("Line {0}: Invalid Account No. '{1}'.")]
        ErrorMessage_InvalidAccNoAtLine,
    }
}
