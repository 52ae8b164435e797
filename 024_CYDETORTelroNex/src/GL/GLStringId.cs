/*
 * Localizable captions and messages for the GL screens, covering column headers, ledger type
 * names, filter and date summaries, option toggles, and activity messages. Entries containing {n}
 * placeholders are format strings whose arguments the caller supplies. The aliases near the end
 * carry no text of their own: each shares the value of the entry it names, so any lookup by value
 * returns that entry's text.
 */
using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL
{
    [LocalizableString]
    public enum GLStringId
    {
        [DefaultString("Account No.")]
        AccountNo,

        [DefaultString("Control Account No.")]
        ControlAccountNo,

        [DefaultString("Project")]
        Project,

        [DefaultString("Department")]
        Department,

        [DefaultString("Batch:")]
        Batch,

        /// <summary>
        /// {0} takes the filter summary, while NoFilter below is a complete text with no
        /// placeholder.
        /// </summary>
        [DefaultString("Filter Options: {0}")]
        FilterOptions,

        [DefaultString("Filter Options: No Filter")]
        NoFilter,

        [DefaultString("Show Department")]
        ShowDepartment,

        [DefaultString("Show Project")]
        ShowProject,

        [DefaultString("All Ledger")]
        AllLedger,

        [DefaultString("All Ledger (Show Debtor/Creditor Control Account Only)")]
        AllLedgerShowDebtorCreditorControlAccount,

        [DefaultString("Purchase Ledger")]
        PurchaseLedger,

        [DefaultString("Sales Ledger")]
        SalesLedger,

        [DefaultString("General Ledger")]
        GeneralLedger,

        [DefaultString("Ledger Type: {0}")]
        LedgerType,

        /// <summary>
        /// {0} is the start date and {1} the end date; the DateRange and
        /// ReportForPeriodFromDateToDate aliases resolve to this same text.
        /// </summary>
        [DefaultString("From Date: {0} to {1}")]
        DateFromTo,
        /// <summary>The name 006's monthly GST taxable amount criteria read (alias, same text).</summary>
        DateRange = DateFromTo,

        /// <summary>
        /// This text takes three arguments in order: journal type, year, month.
        /// </summary>
        [DefaultString("Journal Type: {0}, Year: {1}, Month: {2}")]
        ShowMessage_JournalType,

        /// <summary>
        /// The &amp; marks the access-key letter; this entry and the next also answer to the
        /// HideCriteria/ShowCriteria and HideSearchPanel/ShowSearchPanel aliases.
        /// </summary>
        [DefaultString("Hide &Options")]
        Code_HideOptions,

        [DefaultString("Show &Options")]
        Code_ShowOptions,

        [DefaultString("{0} opened Journal Transaction Details window.")]
        OpenedJournalTransactionDetailsWindow,

        [DefaultString("{0} inquired on Journal Transaction Details.")]
        InquiredJournalTransactionDetails,

        [DefaultString("Journal Transaction Details")]
        JournalTransactionDetails,

        [DefaultString("Advanced Search:")]
        AdvancedSearch,

        // The tax drill-down's criteria toggle (021) reads these names (aliases, same texts).
        HideCriteria = Code_HideOptions, ShowCriteria = Code_ShowOptions,
        // Part 006's tax transaction audit trail and changed tracking criteria and its drill-down
        // windows' option toggle (aliases, same texts).
        Account = AccountNo, AccountCombine = AccountNo, ReportForPeriodFromDateToDate = DateFromTo,
        /// <summary>
        /// Because these aliases duplicate values, Enum.ToString on such a value may return either
        /// name, so compare values rather than names.
        /// </summary>
        HideSearchPanel = Code_HideOptions, ShowSearchPanel = Code_ShowOptions
    }

}
