using CYDETOR.Localization;

namespace Schematrix
{
    /// <summary>
    /// The activity stream texts of the backup and restore windows, under the name FormBackup and
    /// FormRestoreWizard give them. {0} is the user's login ID, {1} the backup file.
    /// </summary>
    [LocalizableString]
    public enum UnrarStringId
    {
        [DefaultString("{0} opened Backup window.")]
        OpenedBackupWindow,
        [DefaultString("{0} backed up the account book to {1}.")]
        BackupAtLocation,
        [DefaultString("{0} opened Restore window.")]
        OpenedRestoreWindow
    }
}
