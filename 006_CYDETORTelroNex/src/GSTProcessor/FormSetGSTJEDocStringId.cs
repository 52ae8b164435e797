/*
 * Holds localizable prompts asking for the journal entry document number to generate. There is one
 * prompt for each of four cases: GST DO, its reverse, GST payment and its reverse. None of them
 * take format arguments.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GSTProcessor
{
    [LocalizableString]
    public enum FormSetGSTJEDocStringId
    {
        [DefaultString("Please specify the Journal Entry Doc No. which will be generated for the GST DO:")]
        GeneratedGSTDO,

        [DefaultString("Please specify the Journal Entry Doc No. which will be generated for the Reverse GST DO:")]
        GeneratedReverseGSTDO,

        [DefaultString("Please specify the Journal Entry Doc No. which will be generated for the GST Payment:")]
        GeneratedGSTPayment,

        [DefaultString("Please specify the Journal Entry Doc No. which will be generated for the Reverse GST Payment:")]
        GeneratedReverseGSTPayment
    }
}
