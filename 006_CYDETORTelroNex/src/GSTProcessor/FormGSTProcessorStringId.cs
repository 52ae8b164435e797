/*
 * Holds localizable keys for the GST Processor window. These cover activity-log lines for opening
 * it and for each generated file, captions for amendment, return and journal entry actions, local
 * amount column headers, a commit confirmation and two warnings.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GSTProcessor
{
    [LocalizableString]
    internal enum FormGSTProcessorStringId
    {
        [DefaultString("{0} opened GST Processor window.")]
        OpenedGSTProcessorWindow,

        /// <summary>
        /// The four Generated entries differ only in the file type they name. Each takes {0} as the
        /// subject of the logged sentence.
        /// </summary>
        [DefaultString("{0} generated on GST Audit File.")]
        GeneratedGSTAuditFile,

        [DefaultString("{0} generated on GST Return File.")]
        GeneratedGSTReturnFile,

        [DefaultString("{0} generated on GST Attachment 2 File.")]
        GeneratedGSTAttachment2File,

        [DefaultString("{0} generated on GST Attachment B-0 (ATS) File.")]
        GeneratedGSTAttachmentB_0_ATSFile,

        [DefaultString("New GST Amendment")]
        NewGSTAmendment,

        [DefaultString("View GST Amendment")]
        ViewGSTAmendment,

        [DefaultString("GST Amendment")]
        GSTAmendment,

        [DefaultString("New GST Return")]
        NewGSTReturn,

        [DefaultString("View GST Return")]
        ViewGSTReturn,

        [DefaultString("GST Tax Code")]
        GSTTaxCode,

        [DefaultString("View Journal Entry")]
        ViewJournalEntry,

        [DefaultString("Generate Journal Entry")]
        GenerateJournalEntry,

        /// <summary>
        /// The committed variants sit beside the plain journal entry captions, giving four distinct
        /// view and generate labels.
        /// </summary>
        [DefaultString("View Committed Journal Entry")]
        ViewCommittedJournalEntry,

        [DefaultString("Generate Committed Journal Entry")]
        GenerateCommittedJournalEntry,

        [DefaultString("Commit")]
        Commit,

        [DefaultString("Local Taxable Amt")]
        LocalTaxableAmt,

        [DefaultString("Local Tax")]
        LocalTax,

        /// <summary>
        /// {0} fills the quoted name of the GST Processor being committed.
        /// </summary>
        [DefaultString("Do you really want to commit this GST Processor '{0}'?")]
        ComfirmMessage_CommitGSTProcessor,

        [DefaultString("MSIC Code(s) are more than five. Some of MISC Code(s) will under Others code category.")]
        MSICCodeMoreThanFive,

        [DefaultString("Please fill in GST - 03 Info before commit.")]
        FillInGSTBeforeCommit,
    }
}
