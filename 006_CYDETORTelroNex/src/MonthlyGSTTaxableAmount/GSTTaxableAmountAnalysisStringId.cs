/*
 * Supplies localizable error messages, option toggle captions, audit-log lines and the report
 * title for the monthly GST taxable amount analysis, each with an English default in a
 * DefaultStringAttribute.
 */
namespace CYDETOR.TelroNex.MonthlyGSTTaxableAmount
{
    [CYDETOR.Localization.LocalizableStringAttribute]
    public enum GSTTaxableAmountAnalysisStringId
    {
        /// <summary>
        /// Its {0} puts the earliest allowed From date into the message, so formatting needs one
        /// argument.
        /// </summary>
        [CYDETOR.Localization.DefaultStringAttribute("The date range is set incorrectly, 'From' date must be equal or larger than {0}.\nPlease set it again.")]
        ErrorMessage_DataRangeIncorrect_MustEqualOrLarger,

        [CYDETOR.Localization.DefaultStringAttribute("The date range is set incorrectly, 'From' date is larger than 'To' date.\nPlease set it again.")]
        ErrorMessage_DataRangeIncorrect_MustLarger,

        /// <summary>
        /// The twelve-month limit is only stated here as text; this enum holds no check of the
        /// range.
        /// </summary>
        [CYDETOR.Localization.DefaultStringAttribute("The date range cannot exceed 12 months.")]   
        ErrorMsg_DateRangeCannotExceed12Months,

        [CYDETOR.Localization.DefaultStringAttribute("Must specify show Taxable Amount or Tax Amount.")]   
        ErrorMsg_SpecifyShowTaxableOrTaxAmount,

        /// <summary>
        /// These captions repeat the HideOptions and ShowOptions texts in IrasString under Code_
        /// names.
        /// </summary>
        [CYDETOR.Localization.DefaultStringAttribute("Hide &Options")]   
        Code_HideOptions,

        [CYDETOR.Localization.DefaultStringAttribute("Show &Options")]   
        Code_ShowOptions,

        [CYDETOR.Localization.DefaultStringAttribute("{0} opened Monthly GST Taxable Amount Analysis window.")]
        OpenedGSTTaxableAmountAnalysisWindow,

        [CYDETOR.Localization.DefaultStringAttribute("{0} inquired on Monthly GST Taxable Amount Analysis.")]
        InquiredGSTTaxableAmountAnalysis,

        [CYDETOR.Localization.DefaultStringAttribute("Monthly GST Taxable Amount Analysis Report")]   
        MonthlyGSTTaxableAmountAnalysisAnalysisReport,
    }
}
