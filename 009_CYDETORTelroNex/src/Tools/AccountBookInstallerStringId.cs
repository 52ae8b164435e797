/*
 * Supplies English default texts for the sample account book installer and the database upgrade
 * checks: loading and download progress, CDROM lookup errors, version mismatches and upgrade
 * confirmations. Each member's DefaultString attribute holds the text, and the enum's
 * LocalizableString attribute exposes it to the localization layer. Braced numbers are positional
 * slots that the caller fills by index, not in the order they appear in the sentence.
 */
namespace CYDETOR.TelroNex.Tools
{
    using CYDETOR.Localization;

    [LocalizableString]
    public enum AccountBookInstallerStringId
    {
        [DefaultString("Loading....")]
        Loading,
        [DefaultString("Done")]
        Done,
        [DefaultString("This file is not a valid {0} Sample Account Book file. Please select again.")]
        ErrorMessage_InvalidSampleAccountBook,
        [DefaultString("The file does not exist.")]
        ErrorMessage_FileNotExist,
        [DefaultString("A download does not appear to be in progress.")]
        ErrorMessage_DoesNotAppear,
        [DefaultString("Either there is no CDROM drive installed in this PC or no disk inserted in the drive.")]
        ErrorMessage_NoCDROMOrDisk,
        /// <summary>
        /// {0} appears twice, so one argument fills both places.
        /// </summary>
        [DefaultString("Unable to locate {0} sample account book from CDROM, please insert {0} CDROM.")]
        ErrorMessage_InsertToCDROM,
        [DefaultString("This is not a valid {0} Sample Account Book List. Please select again.")]
        ErrorMessage_InvalidSampleAccountBookList,
        [DefaultString("Your database does not allow to upgrade to new Foreign Key schema, please backup the file and send to CYDETOR for manually repair, during this period, please do not enter any data until CYDETOR send back the data.")]
        ErrorMessage_DatabaseCannotUpgradeToNewForeignKeySchema,
        [DefaultString("This is not {0}.")]
        ErrorMessage_CheckDBVersion,
        [DefaultString("Unknown Database version {0}.")]
        ErrorMessage_UnknownDBVersion,
        [DefaultString("The sample account book download has not completed. Are you sure you want to exit?")]
        ConfirmMessage_DownloadNotComplete_Exit,
        /// <summary>
        /// Only the count goes in {0}. The years 2006 and 2007 are literal text, so this prompt
        /// names those years whatever the current date is.
        /// </summary>
        [DefaultString("There are {0} 'Document Numbering Format with each month different running number set' have been set to Year 2006,\ndo you want to copy the numbering of Year 2006 to year 2007?\n(Note: If you want to let the number start from 1 for year 2007, then please choose No.)")]
        ConfirmMessage_DocumentNumberingFormat,
        [DefaultString("Do you really want to upgrade?\n(Note: Once upgraded, other users on the network must also upgrade their program to this version.)")]
        ConfirmMessage_Upgrade,
        [DefaultString("Install sample account book successfully.")]
        ShowMessage_InstallSuccessfully,
        /// <summary>
        /// {0} is the database's version and {1} the highest version the application supports.
        /// </summary>
        [DefaultString("Your current database version {0} is later than the database version supported by this application (Version: {1}), please acquire and install latest application.")]
        ShowMessage_InstallLatestVersion,
        /// <summary>
        /// {1} comes before {0} in the sentence. {1} holds the plug-in list, and {0} is the product
        /// name, which is used twice.
        /// </summary>
        [DefaultString("This account book contains plug-in(s): {1} that will not work with {0} version 1.8.8 or later. Before continue with the upgrade,\nyou should contact your dealer or software vendor to obtain a newer version of the plug-in(s) that are compatible with {0} version 1.8.8 or later.\nDo you still want to continue with the upgrade?\n\n(Caution: If you continue upgrade and you don't have the newer version of the plug-in(s), your system will not run properly immediately.)")]
        ShowMessage_UpgradePlugin,
        [DefaultString("This account book contains TelroNex POS Back-end plug-in that will not work with {0} version 1.8.8 or later. Before continue with the upgrade,\nyou should contact your dealer or software vendor to obtain a newer version of TelroNex POS version 3.0.4 or later.\nDo you still want to continue with the upgrade?\n\n(Caution: If you continue upgrade and you don't have the correct version of TelroNex POS, your POS Back-end will not run properly immediately.)")]
        ShowMessage_UpgradePOSPlugin,
        [DefaultString("The system has detected your system currency is neither RM nor MYR. If you continue upgrade to this version, you have to get new license code from software vendor. Do you still want to continue?")]
        ShowMessage_NeitherRMNorMYR,
        [DefaultString("Download starting...")]
        Progress_DownloadStarting,
        /// <summary>
        /// There are three slots: {0} is the amount downloaded, {1} the total and {2} the
        /// percentage. For example, the arguments 25, 100 and 25 give "Downloaded 25 out of 100
        /// (25%)".
        /// </summary>
        [DefaultString("Downloaded {0} out of {1} ({2}%)")]
        Progress_DownloadOutOfPercentage,
        [DefaultString("Download stopped")]
        Progress_DownloadStopped,
        [DefaultString("Download Resuming")]
        Progress_DownloadResuming,
        [DefaultString("Pause")]
        Code_Pause,
        [DefaultString("Resume")]
        Code_Resume,
        [DefaultString("Install from {0} &CDROM")]
        Code_InstallFromCDROM, 
        /// <summary>
        /// The slots are out of sentence order: {3} is the product, {0} the running program's
        /// version, {1} the book's current version and {2} the version it upgrades to. A caller
        /// therefore passes them as program version, current version, target version and product.
        /// </summary>
        [DefaultString("To allow this version of {3} (ver: {0}) to run on this Account Book, the system needs to upgrade your current Account Book from version {1} to version {2}, do you want to upgrade?\n(Note: You can backup a set of current Account Book if needed)")]
        Code_VersionInfo
    }
}
