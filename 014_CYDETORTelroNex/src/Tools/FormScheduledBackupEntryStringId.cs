/*
 * Internal message keys for a scheduled-backup entry form, each tagged with default English text.
 * Most report a required field left empty. The others cover an out-of-range port, an invalid file
 * prefix, a password mismatch or length problem, and a successful add.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Localization;
using System.IO;
using System.Management;
using CYDETOR.Data;
using CYDETOR.Utils;
using System.Data.Common;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.Tools
{
    [LocalizableString]
    internal enum FormScheduledBackupEntryStringId
    {
        /// <summary>
        /// {0} is the host shown in the success message.
        /// </summary>
        [DefaultString("This account book has been added successfully to the Scheduled Backup at host {0}.")]
        AddSuccessfulAtHost,
        [DefaultString("Password is not match. Please enter your password again.")]
        PasswordNotMatch,
        [DefaultString("Please enter a Task Name.")]
        MissingTaskname,
        [DefaultString("Please specify a Server Port.")]
        MissingServerPort,
        /// <summary>
        /// {0} and {1} take the lower and upper port limits, in that order.
        /// </summary>
        [DefaultString("Port number must be a number between {0} and {1}.")]
        PortNumberRange,
        [DefaultString("Please specify a Backup Directory.")]
        MissingBackupDirectory,
        [DefaultString("Please specify a Backup File Prefix.")]
        MissingBackupFilePrefix,
        [DefaultString("Backup File Prefix must contain all valid filename character.")]
        InvalidBackupFilePrefix,
        [DefaultString("Please specify a backup start date.")]
        MissingBackupStartDate,
        [DefaultString("Please specify a backup start time.")]
        MissingBackupStartTime,
        [DefaultString("Please select a repeat type.")]
        MissingRepeatType,
        [DefaultString("Please enter an Email address.")]
        MissingEmailAddress,
        /// <summary>
        /// The \n characters split the message across lines; the limit of 16 is written into the
        /// text rather than passed as a placeholder.
        /// </summary>
        [DefaultString("Password character must be less than or equal to 16 charactes only.\nPlease enter again.")]
        InvalidPasswordLength,
        [DefaultString("Password not match.\nPassword is CASE SENSITIVE.\nPlease enter again.")]
        PasswordNotMatchItIsCaseSensitive,
    }
}
