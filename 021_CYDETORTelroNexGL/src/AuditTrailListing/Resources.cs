/*
 * Localizable texts for the audit trail listing: its report title, log and error messages, the
 * option toggle labels, and the criteria labels and document type names shown with the report.
 * Texts with placeholders use composite-format syntax, so {0} marks where a value goes.
 */
using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL.AuditTrailListing
{
    [LocalizableString]
    public enum AuditTrailListingStringId
    {        
        [DefaultString("Audit Trail Listing Report")]
        AuditTrailListingReport,
        [DefaultString("{0} opened Audit Trail Listing window.")]
        OpenedAuditTrailListingWindow,

        /// <summary>
        /// {0} takes the earliest date the From date may have, and the \n splits the message onto
        /// two lines.
        /// </summary>
        [DefaultString("The date range is set incorrectly, 'From' date must be equal or larger than {0}.\nPlease set it again.")]
        ErrorMessage_FromDateEqualOrLarger,
        [DefaultString("The date range is set incorrectly, 'From' date is larger than 'To' date.\nPlease set it again.")]
        ErrorMessage_FromDateLargerThanToDate,

        /// <summary>
        /// The two toggle labels differ only in the verb and keep the ampersand before the same
        /// letter.
        /// </summary>
        [DefaultString("Hide &Options")]
        Code_HideOptions,
        [DefaultString("Show &Options")]
        Code_ShowOptions,
        [DefaultString("{0} inquired on Audit Trail Listing.")]
        InquiredAuditTrailListing,

        /// <summary>
        /// Unlike the other messages, this text ends with a line break, so any text appended after
        /// it starts on a new line.
        /// </summary>
        [DefaultString("No Document Type be selected, please select at least one.\n")]
        ErrorMessage_DocTypeNotSelected
    }

    [LocalizableString]
    public enum AuditTrailListingCriteriaStringId
    {
        /// <summary>
        /// Each criteria label carries one {0} for its value, and None and the document type names
        /// below are texts that can stand in that slot.
        /// </summary>
        [DefaultString("Doc. Type: {0}")]
        DocType,

        [DefaultString("None")]
        None,

        [DefaultString("From Date: {0}")]
        FromDate,

        [DefaultString("To Date: {0}")]
        ToDate,

        [DefaultString("Cash Book Entry")]
        CashBookEntry,

        [DefaultString("Journal Entry")]
        JournalEntry,

        [DefaultString("A/R Invoice")]
        ARInvoice,

        [DefaultString("A/R Debit Note")]
        ARDN,
        
        [DefaultString("A/R Credit Note")]
        ARCN,

        [DefaultString("A/R and A/P Contra")]
        ARAPContra,

        [DefaultString("A/P Invoice")]
        APInvoice,

        [DefaultString("A/P Debit Note")]
        APDN,

        [DefaultString("A/P Credit Note")]
        APCN,

        [DefaultString("A/R Payment")]
        ARPayment,

        [DefaultString("A/R Refund")]
        ARRefund,

        [DefaultString("A/R Deposit")]
        ARDeposit,

        [DefaultString("A/P Payment")]
        APPayment,

        [DefaultString("A/P Refund")]
        APRefund,

        [DefaultString("A/P Deposit")]
        APDeposit,

        [DefaultString("Foreign Currency Revalue")]
        ForeignCurrencyRevalue,

        [DefaultString("Unrealized Gain Loss")]
        UnrealizedGainLoss
    }
}
