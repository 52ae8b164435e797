/*
 * Lists the two sort choices, document number (0) and document date (1), with their display text.
 */
namespace CYDETOR.TelroNex.GL {
    using CYDETOR.Localization;

    [LocalizableString]
    public enum SortByOption {
        [DefaultString("Document No")]
        DocumentNo,
        [DefaultString("Document Date")]
        DocumentDate,
    }
}
