/*
 * Holds localizable text for the GST Instant Info window: activity-log lines, a close confirmation
 * shown while calculation runs, progress and status captions, and an out-of-memory help message.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GSTProcessor
{
    [LocalizableString]
    internal enum FormGSTInstantInfoStringId
    {
        [DefaultString("{0} opened GST Instant Info window.")]
        OpenedGSTInstantInfoWindow,

        [DefaultString("{0} generated on GST Audit File.")]
        GeneratedGSTAuditFile,

        [DefaultString("GST Instant Info is calculating the result. Are you sure you want to close this window?")]
        ConfirmOnClosing,

        /// <summary>
        /// Lines are split with \r\n, and a blank line separates the intro from the two options.
        /// {0} takes the name placed before '64-bit'.
        /// </summary>
        [DefaultString("Out of memory error.\r\nTo avoid this error, you can do one of the following two options.\r\n\r\nOption 1: Re-login again and straight go to run this function.\r\nOption 2: Install {0} 64-bit and re-run this function.")]
        OutOfMemorySolution,

        [DefaultString("GST Tax Code")]
        GSTTaxCode,

        [DefaultString("Please wait while calculating GST information...")]
        WaitCalculatingGSTInfo,

        /// <summary>
        /// {0} takes the time shown after 'Last Updated:'.
        /// </summary>
        [DefaultString("Last Updated: {0}")]
        LastUpdated,

        [DefaultString("Error: {0}")]
        ErrorMassage_LastUpdated,

        [DefaultString("MSIC Code(s) are more than five. Some of MISC Code(s) will under Others code category.")]
        MSICCodeMoreThanFive,
    }
}
