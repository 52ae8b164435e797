/*
 * Defines the login-related text catalogs and a callback shape for DBSetting setup. Each
 * LocalizableString enum member names one message and carries its default wording through
 * DefaultString, so callers refer to messages by member rather than by literal text. Placeholders
 * such as {0} must be filled with matching arguments when the text is formatted.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CYDETOR.TelroNex.Common;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Utils;

namespace CYDETOR.TelroNex.MainEntry {
    /// <summary>
    /// Any void method taking one DBSetting fits this signature, so a caller can pass in its own
    /// step to run against a DBSetting.
    /// </summary>
    public delegate void InitializeDBSettingDelegate(DBSetting dbSetting);

    /// <summary>
    /// Members take implicit values 0, 1, 2 and so on in declaration order, so inserting one shifts
    /// the numeric value of every member after it.
    /// </summary>
    [LocalizableString]
    public enum LoginStringId {
        /// <summary>
        /// {0} is placed right after the word User; the sign-out message below uses the same slot.
        /// </summary>
        [DefaultString("User {0} fails to login.")]
        ErrorMessage_UserFailsToLogin,

        [DefaultString("User {0} fails to sign out.")]
        ErrorMessage_UserFailsToSignOut,

        [DefaultString("Invalid User ID or Password.")]
        ErrorMessage_InvalidUserIDOrPassword,

        [DefaultString("Invalid Accountant ID or Password.")]
        ErrorMessage_InvalidAccountantIDOrPassword,

        /// <summary>
        /// The \r\n breaks the text into two lines, the second pointing the user to the menu path
        /// where the accountant setting is kept.
        /// </summary>
        [DefaultString("Accountant ID does not exist in this account book's accountant setting.\r\nPlease use User ID to login and go to Options | Miscellaneous | Accountant Setting.")]
        ErrorMessage_AccountantIDDoesNotExistInAccountBook,

        /// <summary>
        /// {0} receives the local current server date and time, shown after the line break.
        /// </summary>
        [DefaultString("Accountant ID does not match with this account book's accountant setting.\r\nLocal Current Server DateTime: {0}.")]
        ErrorMessage_AccountantIDDoesNotMatchWithScheduleSetting,

        [DefaultString("Fail to verify Accountant Scheduler.\r\nError Msg: {0}")]
        ErrorMessage_AccountantSchedulerErrorMessage,

        [DefaultString("Your accountant session has expired. Please sign in again.")]
        ErrorMessage_AccountantSessionExpired,

        [DefaultString("You have reached the Maximum Login Tries. This Login window will close now.")]
        ErrorMessage_MaximumLoginTries,

        [DefaultString("Invalid Reset Password Key!")]
        ErrorMessage_InvalidResetPasswordKey,

        [DefaultString("Unable to add a new record for ADMIN user. Fail to reset password.")]
        ErrorMessage_UnableToAddNewADMINRecord,

        [DefaultString("The user ADMIN's password is successfully reset to 'ADMIN'.")]
        ShowMessage_SuccessfullyResetADMINPassword,

        [DefaultString("{0} Request Reset ADMIN's Password Form")]
        Code_RequestResetADMINPasswordForm,

        [DefaultString("(Program version: {0})")]
        Code_ProgramVersion,

        [DefaultString("Root Login fails. Remote error message is {0}.")]
        ErrorMessage_RootLoginFail,

        [DefaultString("You can use Root Login in TelroNex Office only.")]
        ErrorMessage_InvalidRootLogin,

        [DefaultString("Remote server is unavailable.")]
        ErrorMessage_RemoteServerUnavailable,

        [DefaultString("Invalid server name {0} in DBSetting.")]
        ErrorMessage_InvalidServerName,

        /// <summary>
        /// Three slots: {0} the server name, {1} the port and {2} the word placed before USB Key
        /// Server, so all three arguments must be supplied in that order.
        /// </summary>
        [DefaultString("Unable to connect to server {0} at port {1}. It might be blocked by firewall or the destination PC does not run {2} USB Key Server.")]
        ErrorMessage_UnableConnectToServer,

        /// <summary>
        /// Worded as a yes/no question; the remote variant below adds {0} for the server name.
        /// </summary>
        [DefaultString("USB Key not found in this PC. Do you still want to login with License Code control?")]
        ErrorMessage_LocalUSBKeyNotFound_LoginWithLicenseCodeControl,

        [DefaultString("USB Key not found in server {0}. Do you still want to login with License Code control?")]
        ErrorMessage_RemoteUSBKeyNotFound_LoginWithLicenseCodeControl,

        [DefaultString("Due to the changes of Password Strength in Security Policy, please kindly provide your new password.")]
        ShowMessage_NewPassword,

        [DefaultString("This account book was either in progress of Year End Closing or failed during Year End Closing. It is not allowed to login to this account book.")]
        ShowMessage_ProgressOrFailedDuringYearEndClosing,

        [DefaultString("You access right setting does not allow you to login from Internet.")]
        ShowMessage_NotAllowLoginFromInternet,

        [DefaultString("This account book does not allowed Accountant Login.")]
        ShowMessage_NotAllowAccountantLogin,

        /// <summary>
        /// Takes three arguments: {0} the setup file, {1} its version and {2} the running
        /// application's version.
        /// </summary>
        [DefaultString("Setup file {0} with version {1} is newer than current application version {2}, do you want to run the setup file to upgrade to same version?")]
        ShowMessage_SetupFileVersionDifferent,

        [DefaultString("This account book has been marked as 'Old Version', do you still want to login?")]
        ConfirmMessage_MarkAsOldVersion,

        [DefaultString("You access right setting does not allow you to login to this 'Old Version' account book.")]
        ShowMessage_NotAllowLoginToOldVersion,

        [DefaultString("User {0} login to 'Old Version' account book.")]
        ShowMessage_UserLoginToOldVersionAccountBook,

        /// <summary>
        /// {0} is the shortcut name, shown inside single quotes.
        /// </summary>
        [DefaultString("A shortcut name '{0}' to open the specific DMF file was created on your desktop.")]
        ShowMessage_ShortcutName,

        [DefaultString("Unable to load LCP Module result.")]
        ErrorMessage_UnableLoadLCPModule
    }

    /// <summary>
    /// Holds the two validation texts for a remote USB key server name and port entry.
    /// </summary>
    [LocalizableString]
    public enum FormRemoteUSBKeySettingStringId {
        [DefaultString("Server name is empty.")]
        ErrorMessage_EmptyServerName,

        [DefaultString("Invalid port number.")]
        ErrorMessage_InvalidPortNumber
    }
}
