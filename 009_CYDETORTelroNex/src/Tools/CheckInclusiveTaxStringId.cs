/*
 * Supplies default texts for reporting documents that mix inclusive and exclusive tax codes, plus
 * a log-file permission error. Braced numbers are slots the caller fills.
 */
namespace CYDETOR.TelroNex.Tools
{
    using CYDETOR.Localization;

    [LocalizableString]
    public enum CheckInclusiveTaxStringId
    {
        [DefaultString("Your windows security does not allow you to create this log file {0}. Please specify another folder.")]
        WindowSecurityDoesNotAllowToCreateLogFile,
        [DefaultString("There are total {0} documents found to have both Inclusive and Exclusive Tax Code, you can ignore it or fix it manually, press OK to show the details.")]
        TotalDocumentsHaveBothInclusiveAndExclusive,
        [DefaultString("There are {0} documents in {1} that have both Inclusive and Exclusive Tax Code.")]
        DocumentsHaveBothInclusiveAndExclusive,
        /// <summary>
        /// Fills {0}, {1} and {2} from three caller arguments.
        /// </summary>
        [DefaultString("Line {0}: {1}, {2}")]
        Line012
    }
}
