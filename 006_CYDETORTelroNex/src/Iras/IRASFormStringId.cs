/*
 * Holds the localizable prompts and audit-log lines for the IRAS audit file generator window, each
 * member carrying its English default text in a DefaultStringAttribute.
 */
namespace CYDETOR.TelroNex.Iras
{
    [CYDETOR.Localization.LocalizableString]
    public enum IRASFormStringId
    {
        [CYDETOR.Localization.DefaultStringAttribute("Note: This report is not designed for Partial Exempt Trader.")]
        InfoMessage_NoDesignedForPartExemptTrader,

        [CYDETOR.Localization.DefaultStringAttribute("Are you want to include Purchase Exempted from GST (Tax Code: EP) in BOX 5?")]
        ConfirmMessage_IncludePurchaseExemptInBox5,

        [CYDETOR.Localization.DefaultStringAttribute("Where do you want to save the IRAS file?")]
        SaveIRASFile,

        /// <summary>
        /// The last three members each take a single {0} argument placed at the start of the
        /// sentence.
        /// </summary>
        [CYDETOR.Localization.DefaultStringAttribute("{0} opened IRAS Audit File Generator window.")]
        OpenedIRASAuditFileGeneratorWindow,

        [CYDETOR.Localization.DefaultStringAttribute("{0} inquired on IRAS Audit File Generator.")]
        InquiredIRASAuditFileGenerator,

        [CYDETOR.Localization.DefaultStringAttribute("{0} generated on IRAS Audit File.")]
        GeneratedIRASAuditFile,
    }
}
