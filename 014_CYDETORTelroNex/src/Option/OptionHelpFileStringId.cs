using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Option
{
    /// <summary>
    /// LocalHelpFileLastModifiedDT takes three arguments: the location as {0}, then the date as {1}
    /// and the time as {2}. OnlineHelpFileLastModifiedDT takes only two, the date and the time, so
    /// the two messages cannot share one argument list. Texts that say "Unable to locate" and
    /// "Unable to access" are separate keys, so they can report different failures.
    /// </summary>
    [LocalizableString]
    public enum OptionHelpFileStringId
    {
        /// <summary>
        /// Local help file is downloaded successfully.
        /// </summary>
        [DefaultString("Local help file is downloaded successfully.")]
        ShowMessage_LocalHelpFileDownloaded,

        /// <summary>
        /// Fail to download local help file.
        /// </summary>
        [DefaultString("Fail to download local help file.")]
        ShowMessage_FailToDownloadLocalHelpFile,

        /// <summary>
        /// Local Help File is in {0} with last modified date time {1} {2}.
        /// </summary>
        [DefaultString("Local Help File is in {0} with last modified date time {1} {2}.")]
        LocalHelpFileLastModifiedDT,

        /// <summary>
        /// The last modified date time of the online help file is {0} {1}.
        /// </summary>
        [DefaultString("The last modified date time of the online help file is {0} {1}.")]
        OnlineHelpFileLastModifiedDT,

        /// <summary>
        /// Local Help File is not found.
        /// </summary>
        [DefaultString("Local Help File is not found.")]
        LocalHelpFileNotFound,

        /// <summary>
        /// Unable to access to local help file.
        /// </summary>
        [DefaultString("Unable to access to local help file.")]
        UnableAccessLocalHelpFile,

        /// <summary>
        /// Unable to locate online help file.
        /// </summary>
        [DefaultString("Unable to locate online help file.")]
        UnableLocateOnlineHelpFile,

        /// <summary>
        /// Unable to access to online help file.
        /// </summary>
        [DefaultString("Unable to access to online help file.")]
        UnableAccessOnlineHelpFile,
    }
}
