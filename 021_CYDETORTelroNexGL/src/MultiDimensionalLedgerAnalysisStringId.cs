/*
 * Holds the text for the Multi-Dimensional Ledger Analysis window: one validation error, two
 * confirmations, option captions and activity strings.
 */
namespace CYDETOR.TelroNex.GL {
    using CYDETOR.Localization;

    [LocalizableString]
    public enum MultiDimensionalLedgerAnalysisStringId {
        [DefaultString("You must choose at least one of the Data Area options.")]
        ErrorMessage_ChooseDataAreaOption,

        /// <summary>
        /// The 10,000 figure is literal text, not a placeholder, so the message keeps saying 10,000
        /// whatever value a caller compares against.
        /// </summary>
        [DefaultString("Total Cells is more than 10,000, the system may take longer to process, do you still want to continue?")]
        ConfirmMessage_TotalCellMoreThan10000,
        /// <summary>
        /// {0} names what would be opened.
        /// </summary>
        [DefaultString("Do you want to open {0}?")]
        ConfirmMessage_Open,

        [DefaultString("Hide &Options")]
        Code_HideOptions,
        [DefaultString("Show &Options")]
        Code_ShowOptions,

        [DefaultString("{0} opened Multi-Dimensional Ledger Analysis window.")]
        OpenedMultiDimensionalLedgerAnalysisWindow,
        [DefaultString("{0} inquired on Multi-Dimensional Ledger Analysis.")]
        InquiredMultiDimensionalLedgerAnalysis,
    }
}
