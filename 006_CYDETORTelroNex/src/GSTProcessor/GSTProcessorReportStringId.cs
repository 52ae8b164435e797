/*
 * Declares the report title text. With no access modifier, this enum is internal and visible only
 * inside its own assembly.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GSTProcessor
{
    [LocalizableString]
    enum GSTProcessorReportStringId
    {
        [DefaultString("GST Processor Report")]
        GSTProcessorReport
    }
}
