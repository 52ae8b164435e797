/*
 * Holds the texts for a document report's detail format settings: a Sample caption, and errors for
 * an incorrect, empty or wordless Detail or Package Detail format. The two Incorrect Format texts
 * take one argument, {0}, placed after the colon; the rest take none.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing
{
    [LocalizableString]
    public enum DocumentReportControlStringId
    {
        [DefaultString("Sample")]
        Sample,

        [DefaultString("Incorrect Format for Detail: {0}")]
        ErrorMsg_DetailIncorrectFormat,

        [DefaultString("Incorrect Format for Package Detail: {0}")]
        ErrorMsg_PackageDetailIncorrectFormat,

        [DefaultString("Detail Format cannot be empty.")]
        ErrorMsg_DetailFormatCannotEmpty,

        [DefaultString("Package Detail Format cannot be empty")]
        ErrorMsg_PackageDetailFormatCannotEmpty,

        [DefaultString("Detail Format must contain word")]
        ErrorMsg_DetailFormatMustContainWord,

        [DefaultString("Package Detail Format must contain word")]
        ErrorMsg_PackageDetailFormatMustContainWord
    }
}
