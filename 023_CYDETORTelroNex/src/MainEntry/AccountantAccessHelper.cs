/*
 * Stores an accountant's licence sign-in state on disk, checks accountant logins against their
 * schedules, and drives first-run setup of the database management file. AccountantLicenseHelper
 * loads its AccountantSetting in the constructor by peeling encryption layers keyed by slices of
 * the current user's SID. It writes the setting back the same way whenever a web-service sign-in
 * or sign-out changes it. DMFHelper registers a default management file, then offers to create,
 * attach, restore or install an account book.
 */
#region Using Directives
using System;
using System.IO;
using System.Data;
using System.Globalization;
using System.Net;
using System.Security.Principal;
using System.Threading;
using CYDETOR.TelroNex.Option;
using CYDETOR.TelroNex.Tools;
using CYDETOR.TelroNex.Tools.BackupRestore;
using CYDETOR.Data;
using CYDETOR.Localization;
#endregion

namespace CYDETOR.TelroNex.MainEntry
{
  public class AccountantLicenseHelper
  {
    /// <summary>
    /// Never null after the constructor, because LoadAccountantSetting falls back to a new instance
    /// when reading fails.
    /// </summary>
    private AccountantSetting myAccountantSetting;
    public AccountantSetting AccountantSetting { get { return myAccountantSetting; } }
    private String myFilePath = PersistenceUtil.UserSettingDataPath;
    private String myClientUserSID = "";
    private String myClientUserSIDVersion = "";
    private String myClientHostName = "";
    private String myClientUserName = "";
    private BackupRestoreHelper myBackupRestoreHelper;

    public AccountantLicenseHelper()
    {
      this.myClientUserSID = CYDETOR.TelroNex.HQService.HQServiceHelper.GetCurrentUserSID();
      // This string keys every encryption layer. The "_2" suffix makes it at least two characters
      // long, so saving always writes at least one layer, even when the SID is empty.
      this.myClientUserSIDVersion = String.Format("{0}{1}", this.myClientUserSID, "_2");
      this.myClientHostName = Dns.GetHostName().ToUpper();
      this.myClientUserName = WindowsIdentity.GetCurrent().Name;
      this.myBackupRestoreHelper = new BackupRestoreHelper(null);
      LoadAccountantSetting();
    }

    /// <summary>
    /// Reverses SaveAccountantSetting. DecryptAccountantFile removes the layers from
    /// AccountantLogin.A06 and leaves the plain file's name in accountantSettingFileName, which is
    /// then loaded. Any failure is swallowed and leaves an empty AccountantSetting.
    /// </summary>
    public void LoadAccountantSetting()
    {
      string accountantSettingFileName = "AccountantLogin.A06";
      string zipFileName = String.Empty;
      int userSIDLength = this.myClientUserSIDVersion.Length;
      int loadingCounts = 0;
      try
      {
        DecryptAccountantFile(ref accountantSettingFileName, userSIDLength, loadingCounts);

        zipFileName = Path.Combine(myFilePath, accountantSettingFileName);
        this.myAccountantSetting = (AccountantSetting)PersistenceUtil.LoadSetting(zipFileName);
      }
      catch { }
      finally
      {
        // Runs even after a failure and deletes whatever file the name holds at that point; after
        // a full decrypt, that is the plain copy just loaded.
        if (accountantSettingFileName.Length > 0)
        {
          try
          {
            zipFileName = Path.Combine(myFilePath, accountantSettingFileName);
            File.Delete(zipFileName);
          }
          catch { }
        }
      }

      if (this.myAccountantSetting == null)
        this.myAccountantSetting = new AccountantSetting();
    }

    /// <summary>
    /// Removes one layer per 16-character slice of the SID string, recursing first so the last
    /// slice (the outermost layer) is undone first. Each level decrypts the file named by
    /// zipFileName, which DecryptFile updates by ref, and then deletes the deeper level's output.
    /// Example: a 46-character key gives slices 0–15, 16–31 and 32–45; the deepest call decrypts
    /// AccountantLogin.A06 with 32–45 and the top call with 0–15.
    /// </summary>
    private void DecryptAccountantFile(ref string zipFileName, int userSIDLength, int i)
    {
      string password = String.Empty;
      string lastZipFilePath = String.Empty;

      // The last slice may be shorter than 16. With exactly 16 characters left, the whole
      // remainder is taken and no deeper call is made.
      if (userSIDLength >= 16)
        password = this.myClientUserSIDVersion.Substring(i * 16, 16);
      else
        password = this.myClientUserSIDVersion.Substring(i * 16, userSIDLength);
      userSIDLength -= 16;
      i++;

      if (userSIDLength > 0)
      {
        DecryptAccountantFile(ref zipFileName, userSIDLength, i);
        lastZipFilePath = Path.Combine(myFilePath, zipFileName);
      }

      this.myBackupRestoreHelper.DecryptFile(Path.Combine(myFilePath, zipFileName), password, myFilePath, ref zipFileName, false, true);

      // Set only after a deeper call, so this removes intermediate outputs and never the original
      // AccountantLogin.A06.
      if (lastZipFilePath.Length > 0)
        File.Delete(lastZipFilePath);

      // i has already been incremented, so the top call (i == 1) keeps DecryptFile's output name
      // for LoadAccountantSetting. Deeper levels rename their output to the name plus i plus .A06
      // so the level above can find it.
      if (i > 1)
      {
        string previousZipFileName = zipFileName;
        if (zipFileName.Substring(zipFileName.Length - 4).ToUpper() == ".ZIP")
          zipFileName = zipFileName.Remove(zipFileName.Length - 4, 4);
        zipFileName = String.Format("{0}{1}.A06", zipFileName, i);
        File.Delete(Path.Combine(myFilePath, zipFileName));
        File.Move(Path.Combine(myFilePath, previousZipFileName), Path.Combine(myFilePath, zipFileName));
        File.Delete(Path.Combine(myFilePath, previousZipFileName));
      }
    }

    /// <summary>
    /// Serialises the setting to AccountantLogin and encrypts it repeatedly, first with characters
    /// 0–15 of the SID string, then with 16–31, and so on. LoadAccountantSetting must therefore
    /// undo the layers in reverse order. Errors are swallowed, so the caller gets no signal that a
    /// save failed.
    /// </summary>
    public void SaveAccountantSetting()
    {
      string password = String.Empty;
      string sourceFileName = Path.Combine(myFilePath, "AccountantLogin");
      int userSIDLength = this.myClientUserSIDVersion.Length;
      int savingCounts = 0;
      try
      {
        PersistenceUtil.SaveSetting(this.myAccountantSetting, sourceFileName);

        while (userSIDLength > 0)
        {
          if (userSIDLength > 16)
            password = this.myClientUserSIDVersion.Substring(savingCounts * 16, 16);
          else
            password = this.myClientUserSIDVersion.Substring(savingCounts * 16, userSIDLength);

          this.myBackupRestoreHelper.EncryptFile(sourceFileName, password, myFilePath, false, true);
          // EncryptFile's output is expected beside its input with .A06 appended. It is moved to
          // the current name plus the layer counter, so with three layers the intermediate names
          // end in 0, 01 and 012.
          string zipFile = sourceFileName + ".A06";
          File.Delete(sourceFileName);
          sourceFileName = Path.Combine(myFilePath, sourceFileName + savingCounts.ToString());
          File.Delete(sourceFileName);
          File.Move(zipFile, sourceFileName);
          File.Delete(zipFile);
          userSIDLength -= 16;
          savingCounts++;
        }

        File.Move(sourceFileName, Path.Combine(myFilePath, "AccountantLogin.A06"));
      }
      catch { }
      finally
      {
        // Removes the last intermediate file if an error stopped the loop; after a successful
        // final move the file is already gone.
        if (sourceFileName.Length > 0)
          File.Delete(sourceFileName);
      }
    }

    /// <summary>
    /// Returns true and sets accountantUserID only when the accountant exists, is active, has
    /// scheduler rows, and has a row that covers the current moment. On every other path errorMsg
    /// says which check failed, and exceptions become a message instead of propagating.
    /// </summary>
    public bool VerifyAccountantLoginScheduler(DBSetting dbSetting, String accountantID, ref string accountantUserID, ref String errorMsg)
    {
      try
      {
				AccountantEntity accountant = AccountantCommand.Create(dbSetting).GetAccountantBeforeLogin(accountantID);

        if (accountant != null && accountant.IsActive && accountant.SchedulerTable.Rows.Count > 0)
        {
          DataTable schedulerTable = accountant.SchedulerTable;
          DateTime currentDateTime = DateTime.Now;
          // The database server's clock takes precedence over the local clock whenever the query
          // returns a value.
          object dbCurrentDateTime = dbSetting.ExecuteScalar("Select GETDATE ()");
          if (dbCurrentDateTime != null)
            currentDateTime = (DateTime)dbCurrentDateTime;

          foreach (DataRow row in schedulerTable.Rows)
          {
            SchedulerType schedulerType = (SchedulerType)row["SchedulerType"];
            DayOfWeek dayOfWeek = currentDateTime.DayOfWeek;
            // A row applies on any day when its type is one of the three general kinds. Otherwise
            // its numeric value must equal DayOfWeek, where Sunday is 0 and Saturday is 6.
            if (!(schedulerType == SchedulerType.SchedulerAfterDay
                  || schedulerType == SchedulerType.SchedulerAfterNight
                  || schedulerType == SchedulerType.SchedulerAnyDay
                  || (int)schedulerType == (int)dayOfWeek))
              continue;
            // All four bounds are inclusive, and times are compared by time of day only. A row
            // from 08:00 to 17:00 still matches at 17:00:00, while a row whose FromTime is later
            // than its ToTime matches no time. The first matching row wins.
            if (((DateTime)row["FromDate"]).CompareTo(currentDateTime.Date) <= 0)
              if (((DateTime)row["ToDate"]).CompareTo(currentDateTime.Date) >= 0)
                if (((DateTime)row["FromTime"]).TimeOfDay.CompareTo(currentDateTime.TimeOfDay) <= 0)
                  if (((DateTime)row["ToTime"]).TimeOfDay.CompareTo(currentDateTime.TimeOfDay) >= 0)
                  {
                    accountantUserID = accountant.UserID;
                    return true;
                  }
          }

          errorMsg = Localizer.GetString(LoginStringId.ErrorMessage_AccountantIDDoesNotMatchWithScheduleSetting,
            currentDateTime.ToString("dd MMMM yyyy, dddd h:mm:ss tt", CultureInfo.InvariantCulture));
          return false;
        }

        errorMsg = Localizer.GetString(LoginStringId.ErrorMessage_AccountantIDDoesNotExistInAccountBook);
        return false;
      }
      catch (Exception ex)
      {
        errorMsg = Localizer.GetString(LoginStringId.ErrorMessage_AccountantSchedulerErrorMessage, ex.Message);
        return false;
      }
    }

    /// <summary>
    /// Without a stored session, the credentials go to the licensing web service and a successful
    /// sign-in is saved to disk. With a stored session, the check runs offline against the saved
    /// setting. Every failure returns false with errorMsg set.
    /// </summary>
    public bool VerifyToSignInAccountant(String accountantID, String password, ref String errorMsg)
    {
      #region Call Webservice
      if (!this.myAccountantSetting.SessionId.HasValue)
      {
        try
        {
          String encryptedAccountantID = BackupRestoreHelper.EncryptAccountantContent(accountantID);
          String encryptedEncryptedPwd = BackupRestoreHelper.EncryptAccountantContent(password);
          String encryptedClientUserSID = BackupRestoreHelper.EncryptAccountantContent(this.myClientUserSID);
          String encryptedClientHostName = BackupRestoreHelper.EncryptAccountantContent(this.myClientHostName);
          String encyrytedClientUserName = BackupRestoreHelper.EncryptAccountantContent(this.myClientUserName);
          long? sessionID = null;
          AccountantLicenseService.AccountantLicense webService = new AccountantLicenseService.AccountantLicense();
          webService.Url = "http://licensing.example/webservices/AccountantLicense.asmx";
          if (webService.SignInAccountantVersion2(encryptedAccountantID, encryptedEncryptedPwd, encryptedClientUserSID,
            encryptedClientHostName, encyrytedClientUserName, out sessionID, out errorMsg))
          {
            this.myAccountantSetting.AccountantId = accountantID;
            this.myAccountantSetting.Password = password;
            // Only the date is stored, and the seven-day expiry check below compares against that
            // date.
            this.myAccountantSetting.SignInTime = DateTime.Today;
            this.myAccountantSetting.SessionId = sessionID;
            this.SaveAccountantSetting();
          }
          else
          {
            // The service may report failure without any text; a generic invalid-credentials
            // message is used in that case.
            if (errorMsg.Length == 0)
              errorMsg = Localizer.GetString(LoginStringId.ErrorMessage_InvalidAccountantIDOrPassword);
            return false;
          }
        }
        catch (Exception ex)
        {
          errorMsg = ex.Message;
          return false;
        }
      }
      else
      {
        // In the offline path only the password is compared, case-sensitively; the accountantID
        // argument is not consulted.
        if (String.Compare(password, this.myAccountantSetting.Password, false) != 0)
        {
          errorMsg = Localizer.GetString(LoginStringId.ErrorMessage_InvalidAccountantIDOrPassword);
          return false;
        }

        // A session stays valid from its sign-in date through the sixth day after it. Signed in on
        // the 1st, it passes on the 7th and expires on the 8th; a sign-in date later than today
        // also fails.
        if (DateTime.Compare(DateTime.Today, this.myAccountantSetting.SignInTime) < 0 ||
               DateTime.Compare(DateTime.Today.AddDays(-7), this.myAccountantSetting.SignInTime) >= 0)
        {
          errorMsg = Localizer.GetString(LoginStringId.ErrorMessage_AccountantSessionExpired);
          return false;
        }
      }
      #endregion

      return true;
    }

    /// <summary>
    /// With no stored accountant there is nothing to release, so it returns true without calling
    /// the service. Local state is cleared and saved only when the service confirms the sign-out.
    /// </summary>
    public bool SignOutAccountant()
    {
      if (this.myAccountantSetting.AccountantId.Length > 0)
      {
        String encryptedAccountantID = BackupRestoreHelper.EncryptAccountantContent(this.myAccountantSetting.AccountantId);

        AccountantLicenseService.AccountantLicense webService = new AccountantLicenseService.AccountantLicense();
        webService.Url = "http://licensing.example/webservices/AccountantLicense.asmx";
        if (webService.SignOutAccountant(encryptedAccountantID, CYDETOR.Data.Convert.ToInt64(this.myAccountantSetting.SessionId)))
        {
          this.myAccountantSetting.AccountantId = "";
          this.myAccountantSetting.Password = "";
          this.myAccountantSetting.SessionId = null;
          this.SaveAccountantSetting();
          return true;
        }
      }
      else
        return true;

      return false;
    }
  }

  class DMFHelper
  {
    /// <summary>
    /// Returns true at once when the default file already has configuration entries. Otherwise it
    /// may let the user pick an edition, then creates and registers A2006.dmf in the common
    /// application data folder. It returns the result of reloading the default file.
    /// </summary>
    internal static bool InitializeDefaultDatabaseManagementFile()
    {
      DatabaseManagement.Default.LoadDefaultDatabaseManagementFile();
      if (DatabaseManagement.Default.AppConfig.Count == 0)
      {
        Startup.Default.DisposeSplashScreen();
        if (CYDETOR.TelroNex.Controller.CurrentApplicationEdition.CanChangeEdition)
        {
          // Cancelling the edition dialog, or failing to apply the chosen edition, aborts setup
          // with false.
          using (CYDETOR.TelroNex.LicenseControl.FormChooseEdition formChooseEdition = new CYDETOR.TelroNex.LicenseControl.FormChooseEdition(TelroNex.Controller.ApplicationEdition.SQLStandard))
            if (formChooseEdition.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
              String errorMsg;
              if (!CYDETOR.TelroNex.Controller.CurrentApplicationEdition.SetApplicationEdition(formChooseEdition.SelectedEdition, out errorMsg))
              {
                CYDETOR.Application.AppMessage.ShowErrorMessage(errorMsg);
                return false;
              }
            }
            else
              return false;
        }

        // Only IOException is retried, up to five tries 100 ms apart; access and security errors
        // fail at once. The last failed try shows the error and returns false, so the loop ends
        // normally only through break.
        int attemptCount = 5;
        for (int attempt = 0; attempt < attemptCount; attempt++)
        {
          try
          {
            string file = System.IO.Path.Combine(CYDETOR.Application.PathHelper.CommonApplicationDataPath, "A2006.dmf");
            // An existing file is reused rather than overwritten. Either way its path is recorded
            // under the "File" key and the config is saved.
            if (!System.IO.File.Exists(file))
              DatabaseManagement.Default.DatabaseManager.Save(file);
            DatabaseManagement.Default.AppConfig.AddConfigInfo("File", file);
            DatabaseManagement.Default.SaveAppConfig();
            break;
          }
          catch (UnauthorizedAccessException)
          {
            CYDETOR.Application.AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.CreateDeniedToDMF,
                                                          CYDETOR.Application.PathHelper.CommonApplicationDataPath));
            return false;
          }
          catch (System.Security.SecurityException)
          {
            CYDETOR.Application.AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.CreateDeniedToDMF,
                                                          CYDETOR.Application.PathHelper.CommonApplicationDataPath));
            return false;
          }
          catch (System.IO.IOException e)
          {
            if (attempt == attemptCount - 1)
            {
              CYDETOR.Application.AppMessage.ShowErrorMessage(e.Message);
              return false;
            }

            System.Threading.Thread.Sleep(100);
            continue;
          }
        }

        return DatabaseManagement.Default.LoadDefaultDatabaseManagementFile();
      }
      else
        return true;
    }

    /// <summary>
    /// Saves the database manager first. If that is refused or fails, a warning is shown and the
    /// first-run dialog is skipped. Cancelling the dialog does nothing.
    /// </summary>
    internal static void FirstTimeCreateAccountBook()
    {
      try
      {
        DatabaseManagement.Default.DatabaseManager.Save();
      }
      catch (UnauthorizedAccessException)
      {
        CYDETOR.Application.AppMessage.ShowWarningMessage(Localizer.GetString(MainEntryStringId.ModifyDeniedToDMF,
                                                        CYDETOR.Application.PathHelper.CommonApplicationDataPath));
        return;
      }
      catch (System.Security.SecurityException)
      {
        CYDETOR.Application.AppMessage.ShowWarningMessage(Localizer.GetString(MainEntryStringId.ModifyDeniedToDMF,
                                                        CYDETOR.Application.PathHelper.CommonApplicationDataPath));
        return;
      }
      catch (System.IO.IOException e)
      {
        CYDETOR.Application.AppMessage.ShowWarningMessage(e.Message);
        return;
      }

      Startup.Default.DisposeSplashScreen();

      using (FormFirstTimeStart frm = new FormFirstTimeStart())
      {
        if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
        {
          switch (frm.StartAction)
          {
            case FirstTimeAction.CreateAccountBook:
              CreateAccountBook();
              return;
            case FirstTimeAction.AttachAccountBook:
              AttachAccountBook();
              return;
            case FirstTimeAction.RestoreAccountBook:
              RestoreAccountBook();
              return;
            // Any action other than the three handled above installs the sample account book.
            default:
              InstallSampleAccountBook();
              return;
          }
        }
      }
    }

    internal static void CreateAccountBook()
    {
      using (CYDETOR.TelroNex.ManageAccountBook.FormCreateAccountBookWizard form = new CYDETOR.TelroNex.ManageAccountBook.FormCreateAccountBookWizard(null))
      {
        form.ShowInTaskbar = true;
        form.ShowDialog();
      }
    }
    private static void AttachAccountBook()
    {
      // The try/finally disposes the form, as a using block would.
      CYDETOR.TelroNex.ManageAccountBook.FormAttachAccountBook form = new CYDETOR.TelroNex.ManageAccountBook.FormAttachAccountBook();
      try
      {
        form.ShowInTaskbar = true;
        form.ShowDialog();
      }
      finally
      {
        form.Dispose();
      }
    }
    private static void RestoreAccountBook()
    {
      using (CYDETOR.TelroNex.Tools.BackupRestore.FormRestoreWizard form = new CYDETOR.TelroNex.Tools.BackupRestore.FormRestoreWizard(null))
      {
        form.ShowAfterRestoreDialog = false;
        form.ShowDialog();
      }
    }
    private static void InstallSampleAccountBook()
    {
      using (CYDETOR.TelroNex.Tools.AccountBookInstaller.FormInstallerOption form = new CYDETOR.TelroNex.Tools.AccountBookInstaller.FormInstallerOption(null))
      {
        form.ShowDialog();
      }
    }
  }
}
