using System;
using System.CodeDom.Compiler;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.MainEntry
{
    #region Custom Delegate Type

    public delegate void InitializeDBSettingDelegate(CYDETOR.Data.DBSetting dbSetting);

    #endregion 

    #region StartupLicenseControlType Enum

    public enum StartupLicenseControlType
    {
        Default,
        LicenseCode,
        Dongle
    }

    #endregion StartupLicenseControlType Enum

    #region StartupPlugInOption Enum

    public enum StartupPlugInOption
    {
        NoLoad,
        LoadStandardPlugIn,
        LoadDataConsistencyPlugIn
    }

    #endregion StartupPlugInOption Enum

    #region Form Login Class

    [CYDETOR.Localization.LocalizableString]
    public enum LoginStringId
    {
        [CYDETOR.Localization.DefaultStringAttribute("User {0} fails to login.")]
        ErrorMessage_UserFailsToLogin,

        [CYDETOR.Localization.DefaultStringAttribute("User {0} fails to sign out.")]
        ErrorMessage_UserFailsToSignOut,
        
        [CYDETOR.Localization.DefaultStringAttribute("Invalid User ID or Password.")]
        ErrorMessage_InvalidUserIDOrPassword,

        [CYDETOR.Localization.DefaultStringAttribute("Invalid Accountant ID or Password.")]
        ErrorMessage_InvalidAccountantIDOrPassword,

        [CYDETOR.Localization.DefaultStringAttribute("Accountant ID does not exist in this account book's accountant setting.\r\nPlease use User ID to login and go to Options | Miscellaneous | Accountant Setting.")]
        ErrorMessage_AccountantIDDoesNotExistInAccountBook,

        [CYDETOR.Localization.DefaultStringAttribute("Accountant ID does not match with this account book's accountant setting.\r\nLocal Current Server DateTime: {0}.")]
        ErrorMessage_AccountantIDDoesNotMatchWithScheduleSetting,

        [CYDETOR.Localization.DefaultStringAttribute("Fail to verify Accountant Scheduler.\r\nError Msg: {0}")]
        ErrorMessage_AccountantSchedulerErrorMessage,

        [CYDETOR.Localization.DefaultStringAttribute("Your accountant session has expired. Please sign in again.")]
        ErrorMessage_AccountantSessionExpired,
        
        [CYDETOR.Localization.DefaultStringAttribute("You have reached the Maximum Login Tries. This Login window will close now.")]
        ErrorMessage_MaximumLoginTries,

        [CYDETOR.Localization.DefaultStringAttribute("Invalid Reset Password Key!")]
        ErrorMessage_InvalidResetPasswordKey,

        [CYDETOR.Localization.DefaultStringAttribute("Unable to add a new record for ADMIN user. Fail to reset password.")]
        ErrorMessage_UnableToAddNewADMINRecord,
        
        [CYDETOR.Localization.DefaultStringAttribute("The user ADMIN's password is successfully reset to 'ADMIN'.")]
        ShowMessage_SuccessfullyResetADMINPassword,

        [CYDETOR.Localization.DefaultStringAttribute("{0} Request Reset ADMIN's Password Form")]
        Code_RequestResetADMINPasswordForm,

        [CYDETOR.Localization.DefaultStringAttribute("(Program version: {0})")]
        Code_ProgramVersion,

        [CYDETOR.Localization.DefaultStringAttribute("Root Login fails. Remote error message is {0}.")]
        ErrorMessage_RootLoginFail,

        [CYDETOR.Localization.DefaultStringAttribute("You can use Root Login in TelroNex Office only.")]
        ErrorMessage_InvalidRootLogin,

        [CYDETOR.Localization.DefaultStringAttribute("Remote server is unavailable.")]
        ErrorMessage_RemoteServerUnavailable,

        [CYDETOR.Localization.DefaultStringAttribute("Invalid server name {0} in DBSetting.")]
        ErrorMessage_InvalidServerName,

        [CYDETOR.Localization.DefaultStringAttribute("Unable to connect to server {0} at port {1}. It might be blocked by firewall or the destination PC does not run {2} USB Key Server.")]
        ErrorMessage_UnableConnectToServer,

        [CYDETOR.Localization.DefaultStringAttribute("USB Key not found in this PC. Do you still want to login with License Code control?")]
        ErrorMessage_LocalUSBKeyNotFound_LoginWithLicenseCodeControl,

        [CYDETOR.Localization.DefaultStringAttribute("USB Key not found in server {0}. Do you still want to login with License Code control?")]
        ErrorMessage_RemoteUSBKeyNotFound_LoginWithLicenseCodeControl,

        [CYDETOR.Localization.DefaultStringAttribute("Due to the changes of Password Strength in Security Policy, please kindly provide your new password.")]
        ShowMessage_NewPassword,

        [DefaultString("This account book was either in progress of Year End Closing or failed during Year End Closing. It is not allowed to login to this account book.")]
        ShowMessage_ProgressOrFailedDuringYearEndClosing,
        
        [DefaultString("You access right setting does not allow you to login from Internet.")]
        ShowMessage_NotAllowLoginFromInternet,

        [DefaultString("This account book does not allowed Accountant Login.")]
        ShowMessage_NotAllowAccountantLogin,

        [DefaultString("Setup file {0} with version {1} is newer than current application version {2}, do you want to run the setup file to upgrade to same version?")]
        ShowMessage_SetupFileVersionDifferent,

        [DefaultString("This account book has been marked as 'Old Version', do you still want to login?")]
        ConfirmMessage_MarkAsOldVersion,

        [DefaultString("You access right setting does not allow you to login to this 'Old Version' account book.")]
        ShowMessage_NotAllowLoginToOldVersion,

        [DefaultString("User {0} login to 'Old Version' account book.")]
        ShowMessage_UserLoginToOldVersionAccountBook,

        [DefaultString("A shortcut name '{0}' to open the specific DMF file was created on your desktop.")]
        ShowMessage_ShortcutName,

        [DefaultString("Unable to load LCP Module result.")]
        ErrorMessage_UnableLoadLCPModule
    }

    #endregion Form Login Class

    #region Form First Time Class

    public enum FirstTimeAction
    {
        CreateAccountBook,
        AttachAccountBook,
        RestoreAccountBook,
        InstallSampleAccountBook
    }

    #endregion Form First Time Class

    #region From New Version Class

    [CYDETOR.Localization.LocalizableString]
    internal enum FormUpgradeBrowserVersion2StringId
    {
        [CYDETOR.Localization.DefaultStringAttribute("Download")]
        DownloadAction,

        [CYDETOR.Localization.DefaultStringAttribute("More Actions")]
        MoreActions,

        [CYDETOR.Localization.DefaultStringAttribute("Downloaded")]
        DownloadedStatus,

        [CYDETOR.Localization.DefaultStringAttribute("Not Yet Download")]
        NotYetDownloadStatus,

        [CYDETOR.Localization.DefaultStringAttribute("Fail to get upgrade download link.\r\n{0}")]
        FailToGetUpgradeDownloadLink,

        [CYDETOR.Localization.DefaultStringAttribute("Error on getting upgrade download link.\r\n{0}")]
        ErrorOnGettingUpgradeDownloadLink
    }

    #endregion

    #region  Remote USBKey Setting

    [CYDETOR.Localization.LocalizableString]
    public enum FormRemoteUSBKeySettingStringId
    {
        [CYDETOR.Localization.DefaultStringAttribute("Server name is empty.")]
        ErrorMessage_EmptyServerName,

        [CYDETOR.Localization.DefaultStringAttribute("Invalid port number.")]
        ErrorMessage_InvalidPortNumber
    }

    #endregion
}

namespace CYDETOR.TelroNex.MainEntry.LatestNewsService
{
    [GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    public delegate void GetAccountingHelpFileTimeStampCompletedEventHandler(object sender, GetAccountingHelpFileTimeStampCompletedEventArgs e);

    [GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    public delegate void GetOtherLanguageAccountingHelpFileTimeStampCompletedEventHandler(object sender, GetOtherLanguageAccountingHelpFileTimeStampCompletedEventArgs e);

    [GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    public delegate void GetAccountingV2VersionCompletedEventHandler(object sender, GetAccountingV2VersionCompletedEventArgs e);

    [GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    public delegate void GetAccountingV2SizeCompletedEventHandler(object sender, GetAccountingV2SizeCompletedEventArgs e);

    [GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    public delegate void GetServerServiceV2VersionCompletedEventHandler(object sender, GetServerServiceV2VersionCompletedEventArgs e);

    [GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    public delegate void GetServerServiceV2SizeCompletedEventHandler(object sender, GetServerServiceV2SizeCompletedEventArgs e);

    [GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    public delegate void GetNews2RowCountCompletedEventHandler(object sender, GetNews2RowCountCompletedEventArgs e);

    [GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    public delegate void GetNews2TableCompletedEventHandler(object sender, GetNews2TableCompletedEventArgs e);
}

namespace CYDETOR.TelroNex.MainEntry.UpgradeNoticeService
{
	[GeneratedCodeAttribute("System.Web.Services", "4.7.2046.0")]
	public delegate void CheckForUpgradeCompletedEventHandler(object sender, CheckForUpgradeCompletedEventArgs e);

	[GeneratedCodeAttribute("System.Web.Services", "4.7.2046.0")]
	public delegate void DealerConsoleCheckForUpgradeCompletedEventHandler(object sender, DealerConsoleCheckForUpgradeCompletedEventArgs e);

	[GeneratedCodeAttribute("System.Web.Services", "4.7.2046.0")]
	public delegate void GetUpgradeDownloadLinkCompletedEventHandler(object sender, GetUpgradeDownloadLinkCompletedEventArgs e);

	[GeneratedCodeAttribute("System.Web.Services", "4.7.2046.0")]
	public delegate void CheckForUpgradeVersion2CompletedEventHandler(object sender, CheckForUpgradeVersion2CompletedEventArgs e);

	[GeneratedCodeAttribute("System.Web.Services", "4.7.2046.0")]
	public delegate void NeedUpgradeAuthenticationCompletedEventHandler(object sender, NeedUpgradeAuthenticationCompletedEventArgs e);
}

namespace CYDETOR.TelroNex.MainEntry.AccountantLicenseService
{
	[GeneratedCodeAttribute("System.Web.Services", "4.7.2046.0")]
	public delegate void SignInAccountantCompletedEventHandler(object sender, SignInAccountantCompletedEventArgs e);

	[GeneratedCodeAttribute("System.Web.Services", "4.7.2046.0")]
	public delegate void SignInAccountantVersion2CompletedEventHandler(object sender, SignInAccountantVersion2CompletedEventArgs e);

	[GeneratedCodeAttribute("System.Web.Services", "4.7.2046.0")]
	public delegate void SaveAccountantHistoryCompletedEventHandler(object sender, SaveAccountantHistoryCompletedEventArgs e);

	[GeneratedCodeAttribute("System.Web.Services", "4.7.2046.0")]
	public delegate void SignOutAccountantCompletedEventHandler(object sender, SignOutAccountantCompletedEventArgs e);
}
