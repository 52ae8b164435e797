/*
 * Starts a session of the accounting application. Login resolves the license control type,
 * possibly switching it to dongle licensing, and then creates the module control and validates the
 * database. It loads plug-ins, publishes the DBSetting application-wide and authenticates the
 * user, showing a login form when no user ID is given. It then enforces password expiry and can
 * register the user with the network controller. Initialize does one-time setup: OEM, static
 * registrations, exception handlers, skin and thread-form setup, message filters and the icon.
 * Login reports each failure by returning false, often after showing a message.
 */
using CYDETOR.Application;
using System;
using System.Text;

namespace CYDETOR.TelroNex.MainEntry
{
    /// <summary>
    /// Entry point (Application.Run()) of TelroNex Accounting System. Use this class in connection to your own win start up routine.
    /// Call your custom class inherits from Startup class to start TelroNex Accounting System.
    /// </summary>
    public partial class Startup
    {
        /// <summary>
        /// To start TelroNex Accounting System log in user.
        /// </summary>
        /// <param name="dbSetting">Database connection setting <see cref="CYDETOR.Data.DBSetting"/>.</param>
        /// <param name="userID">User ID. If user id specified is null or empty string, TelroNex Accounting System will show up the login form and let user input userid and password.</param>
        /// <param name="password">User password.</param>
        /// <param name="slcType">License control type <see cref="StartupLicenseControlType"/>.</param>
        /// <param name="dgServerName">Dongle server name that the TelroNex Accounting System should connect to if using dongle license.</param>
        /// <param name="dgServerPort">Dongle server port that the TelroNex Accounting System should connect to if using dongle license.</param>
        /// <param name="loadPlugInOption">PlugIn loading option <see cref="StartupPlugInOption"/>.</param>
        /// <param name="enableConcurrentNetworkUserChecking">Whether to enable the concurrent network user checking for end user's TelroNex Accounting System.</param>
        /// <param name="isAccountantLicense">Whether the license being used by accountant or end user.</param>
        /// <param name="checkDongleLicense">Whether to check on Dongle license if the selected license is managed by TelroNex Accounting Database License.</param>
        
        #region internal bool Login(...)
        
        internal bool Login(CYDETOR.Data.DBSetting dbSetting, 
                            string userID, 
                            string password, 
                            StartupLicenseControlType slcType, 
                            string dgServerName, 
                            int dgServerPort, 
                            StartupPlugInOption loadPlugInOption, 
                            bool enableConcurrentNetworkUserChecking, 
                            bool isAccountantLicense,
                            bool checkDongleLicense)
        {
            // Converts the caller's startup license choice into the internal license control type;
            // the dongle check below can only change it when the result is ByDatabase.
            CYDETOR.TelroNex.LicenseControl.LicenseControlType lct = GetLicenseControlTypeFromStartupLicenseControlType(dbSetting, slcType);
            //check whether we should try to check the dongle or not
            if (checkDongleLicense && lct == CYDETOR.TelroNex.LicenseControl.LicenseControlType.ByDatabase)
            {
                CYDETOR.Data.DBRegistry dbReg = CYDETOR.Data.DBRegistry.Create(dbSetting);
                // A return value of 1 from LoadDongleInfo switches licensing to the dongle; any
                // other value keeps the database license, so a missing dongle does not stop login
                // here.
                if (LoadDongleInfo(dbReg, dgServerName, dgServerPort) == 1)
                    lct = CYDETOR.TelroNex.LicenseControl.LicenseControlType.ByDongle;
            }

            //ensure ModuleControl.Create(...) is called, if not, it will casue problem because many other class use the module control and expect it be loaded accurately.
            
            CYDETOR.TelroNex.LicenseControl.ModuleControl mc;
            // If ModuleControl.Create throws, its message is shown and login returns false before
            // the database is validated or any plug-in is loaded.
            try
            {
                mc = CYDETOR.TelroNex.LicenseControl.ModuleControl.Create(dbSetting,
                                                                      lct,
                                                                      dgServerName,
                                                                      dgServerPort,
                                                                      isAccountantLicense);
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return false;
            }

            // A failed validation returns false with no message shown by this method.
            if (!ValidateDB(dbSetting))
                return false;

            //because calling failure function will throw an exception so we need this off to avoid stopping here.
            CYDETOR.TelroNex.Scripting.ScriptObject.ThrowScriptErrorException = false;

            // Express edition overrides the caller's plug-in option, so no plug-ins are loaded
            // whatever loadPlugInOption says.
            if (mc.ModuleController.ExpressEdition.Has)
                LoadPlugIns(dbSetting, StartupPlugInOption.NoLoad);
            else
                LoadPlugIns(dbSetting, loadPlugInOption);

            // The setting is initialised before it is published as the application-wide DBSetting,
            // so code reading Application.DBSetting sees the prepared instance.
            InitializeDBSetting(dbSetting);
            CYDETOR.Application.Application.DBSetting = dbSetting;

            // The user type check runs before authentication, on the user ID as passed in. When
            // the login form will be shown, the ID is still null or empty, so the ADMIN adjustment
            // does not run for IDs typed into the form.
            CheckLoginUserType(dbSetting, userID, mc);

            try
            {
                // A null or empty userID means interactive login. The flag is kept because it also
                // decides whether a failed login shows an error message.
                bool showLoginForm = userID == null || userID.Length == 0;

                if (showLoginForm)
                {
                    using (CYDETOR.TelroNex.Authentication.FormLogin loginFrm = new CYDETOR.TelroNex.Authentication.FormLogin())
                    {
                        // Cancelling or closing the dialog returns false before any authentication
                        // attempt; the using block disposes the form either way.
                        if (loginFrm.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                            return false;

                        userID = loginFrm.UserID;
                        password = loginFrm.Password;
                    }
                }

                // LoginToNetworkController later reads LoginUserID through GetOrCreate with the
                // same setting.
                CYDETOR.TelroNex.Authentication.UserAuthentication userAuth = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);

                // For an accountant license, the user ID __ROOT (compared case-insensitively)
                // enables root login and then goes through the ordinary Login call in the else
                // branch.
                if (isAccountantLicense && string.Compare(userID, "__ROOT", true) == 0)
                    userAuth.AllowRootLogin = true;

                if (isAccountantLicense && string.Compare(userID, "__ROOT", true) != 0)
                {
                    // Other accountant-license users are authenticated through the non-public
                    // instance method LoginWithEncryptedPassword(string, string), found by
                    // reflection. Its bool result decides success, and no error message is shown
                    // on failure.
                    if (!(bool)userAuth.GetType().GetMethod("LoginWithEncryptedPassword", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, new Type[] { typeof(string), typeof(string) }, null).Invoke(userAuth, new object[]{ userID, password }))
                        return false;
                }
                else
                {
                    // End-user licenses and the __ROOT accountant path use the public Login. The
                    // invalid user/password message appears only for form logins, so callers that
                    // pass credentials just get false.
                    if(!userAuth.Login(userID, password))
                    {
                        if (showLoginForm)
                            AppMessage.ShowErrorMessage(CYDETOR.Localization.Localizer.GetString(LoginStringId.ErrorMessage_InvalidUserIDOrPassword));
                        return false;
                    }
                }

                // Even after successful authentication, a password that has expired and is not
                // reset, or a failure reading the user row, still aborts the login.
                if (!CheckPasswordExpired(dbSetting, userID))
                    return false;
                
                // Network controller registration is skipped for accountant licenses and when the
                // caller disables concurrent user checking.
                if (!isAccountantLicense && enableConcurrentNetworkUserChecking)
                    LoginToNetworkController(dbSetting, true);
            }
            catch (CYDETOR.Application.AppException ex)
            {
                // Only AppException is caught here; its message is shown and false is returned.
                AppMessage.ShowErrorMessage(ex.Message);
                return false;
            }

            return true;
        }

        #endregion

        /// <summary>
        /// Adjusts only the ADMIN account, compared case-insensitively. When the license grants no
        /// seats of ADMIN's stored user type, it rewrites UserType to a type that has seats and
        /// tells the user. Stored 'A' maps to Accounting, 'S' to Stock, and anything else to Full.
        /// For example, a Full ADMIN with NetworkUsers 0 and AccountOnlyNetworkUsers 2 becomes 'A'.
        /// With both of those at 0 and StockOnlyNetworkUsers 1, it becomes 'S'.
        /// </summary>
        private void CheckLoginUserType(CYDETOR.Data.DBSetting dbSetting, string userID, CYDETOR.TelroNex.LicenseControl.ModuleControl mc)
        {
            if (string.Compare(userID, "ADMIN", true) == 0)
            {
                // Any database or conversion error in this block is swallowed, so this adjustment
                // never blocks login.
                try
                {
                    object obj = dbSetting.ExecuteScalar("SELECT UserType FROM Users WHERE UserID=?", userID);
                    // No Users row for ADMIN leaves everything unchanged.
                    if (obj != null)
                    {
                        CYDETOR.TelroNex.LicenseControl.NetworkUserType userType;

                        if (obj.ToString() == "A")
                            userType = CYDETOR.TelroNex.LicenseControl.NetworkUserType.Accounting;
                        else if (obj.ToString() == "S")
                            userType = CYDETOR.TelroNex.LicenseControl.NetworkUserType.Stock;
                        else
                            userType = CYDETOR.TelroNex.LicenseControl.NetworkUserType.Full;

                        // chg records whether an UPDATE ran. If no other seat type has seats
                        // either, the type stays as it is and no message is shown.
                        bool chg = false;
                        // Full users fall back to account-only seats first, then stock-only.
                        if (mc.ModuleController.NetworkUsers == 0 && userType == CYDETOR.TelroNex.LicenseControl.NetworkUserType.Full)
                        {
                            if (mc.ModuleController.AccountOnlyNetworkUsers > 0)
                            {
                                dbSetting.ExecuteNonQuery("UPDATE Users SET UserType='A' WHERE UserID=?", userID);
                                chg = true;
                            }
                            else if (mc.ModuleController.StockOnlyNetworkUsers > 0)
                            {
                                dbSetting.ExecuteNonQuery("UPDATE Users SET UserType='S' WHERE UserID=?", userID);
                                chg = true;
                            }

                            if (chg)
                                AppMessage.ShowInformationMessage(CYDETOR.Localization.Localizer.GetString(MainEntry01.MainEntryStringId.SwitchADMINFullUserType));
                        }
                        else if (mc.ModuleController.AccountOnlyNetworkUsers == 0 && userType == CYDETOR.TelroNex.LicenseControl.NetworkUserType.Accounting)
                        {
                            // Account-only users fall back to full seats first, then stock-only.
                            if (mc.ModuleController.NetworkUsers > 0)
                            {
                                dbSetting.ExecuteNonQuery("UPDATE Users SET UserType='F' WHERE UserID=?", userID);
                                chg = true;
                            }
                            else if (mc.ModuleController.StockOnlyNetworkUsers > 0)
                            {
                                dbSetting.ExecuteNonQuery("UPDATE Users SET UserType='S' WHERE UserID=?", userID);
                                chg = true;
                            }

                            if (chg)
                                AppMessage.ShowInformationMessage(CYDETOR.Localization.Localizer.GetString(MainEntry01.MainEntryStringId.SwitchADMINAccountOnlyUserType));
                        }
                        else if (mc.ModuleController.StockOnlyNetworkUsers == 0 && userType == CYDETOR.TelroNex.LicenseControl.NetworkUserType.Stock)
                        {
                            // Stock-only users fall back to full seats first, then account-only.
                            if (mc.ModuleController.NetworkUsers > 0)
                            {
                                dbSetting.ExecuteNonQuery("UPDATE Users SET UserType='F' WHERE UserID=?", userID);
                                chg = true;
                            }
                            else if (mc.ModuleController.AccountOnlyNetworkUsers > 0)
                            {
                                dbSetting.ExecuteNonQuery("UPDATE Users SET UserType='A' WHERE UserID=?", userID);
                                chg = true;
                            }

                            if (chg)
                                AppMessage.ShowInformationMessage(CYDETOR.Localization.Localizer.GetString(MainEntry01.MainEntryStringId.SwitchADMINStockOnlyUserType));
                        }
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Maps the startup plug-in option onto the plug-in manager's option; any value other than
        /// the two handled explicitly loads all plug-ins. The default manager is then initialised
        /// with the result.
        /// </summary>
        private void LoadPlugIns(CYDETOR.Data.DBSetting dbSetting, StartupPlugInOption loadPlugInOption)
        {
            CYDETOR.TelroNex.PlugIn.PlugInLoadOption option = CYDETOR.TelroNex.PlugIn.PlugInLoadOption.LoadAllPlugIn;

            if (loadPlugInOption == StartupPlugInOption.LoadDataConsistencyPlugIn)
                option = CYDETOR.TelroNex.PlugIn.PlugInLoadOption.LoadDataConsistencyPlugIn;
            else if (loadPlugInOption == StartupPlugInOption.NoLoad)
                option = CYDETOR.TelroNex.PlugIn.PlugInLoadOption.NoLoad;
            CYDETOR.TelroNex.PlugIn.PlugInManager.DefaultPlugInManager.Initialize(dbSetting, option);
        }

        /// <summary>
        /// Returns true when the user has no row, has no password age (0 or less), or has a
        /// password younger than that age in days. An exception while reading returns false, which
        /// makes Login fail.
        /// </summary>
        private bool CheckPasswordExpired(CYDETOR.Data.DBSetting dbSetting, string userID)
        {
            try
            {
                System.Data.DataRow row = dbSetting.GetFirstDataRow("SELECT PasswordAge, LastPasswordDate FROM Users WHERE UserID=@UserID", new System.Data.SqlClient.SqlParameter("@UserID", userID));
                if (row != null)
                {
                    int passwordAge = CYDETOR.Data.Convert.ToInt32(row["PasswordAge"]);
                    if (passwordAge > 0)
                    {
                        bool expired = false;
                        // When a password age applies but no change date is recorded, the password
                        // counts as expired and a new one is required.
                        if (row["LastPasswordDate"] == DBNull.Value)
                            expired = true;
                        else
                        {
                            DateTime lastPasswordDate = CYDETOR.Data.Convert.ToDateTime(row["LastPasswordDate"]);
                            // Counts whole days from the last change to today's midnight, and Days
                            // truncates. With PasswordAge 30, a change recorded at midnight 30
                            // days ago gives 30 and is expired. A change at 10:00 thirty days ago
                            // gives 29 and still passes.
                            TimeSpan ts = DateTime.Today.Subtract(lastPasswordDate);
                            if (ts.Days >= passwordAge)
                                expired = true;
                        }

                        if (expired)
                        {
                            AppMessage.ShowMessage(CYDETOR.Localization.Localizer.GetString(MainEntry01.MainEntryStringId.ShowMsg_PasswordExpired));
                            // The result of FormSetPassword.SetPassword becomes the result here,
                            // so login continues only if it returns true.
                            return TelroNex.GeneralMaint.UsersMaintenance.FormSetPassword.SetPassword(dbSetting, userID);
                        }
                    }
                    return true;
                }
                else
                    return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Replaces any existing default network controller: the old one is logged out before a new
        /// one is created for dbSetting. With performLogin, the user that UserAuthentication
        /// reports as logged in is logged in to the new controller with their stored user type.
        /// </summary>
        private void LoginToNetworkController(CYDETOR.Data.DBSetting dbSetting, bool performLogin)
        {
            if (CYDETOR.TelroNex.LicenseControl.NetworkController.DefaultNetworkController != null)
                CYDETOR.TelroNex.LicenseControl.NetworkController.DefaultNetworkController.Logout();

            CYDETOR.TelroNex.LicenseControl.NetworkController.DefaultNetworkController = CYDETOR.TelroNex.LicenseControl.NetworkController.Create(dbSetting);
            if (performLogin)
            {
                // Full is the default when the user has no row; 'A' and 'S' map to Accounting and
                // Stock as in CheckLoginUserType.
                CYDETOR.TelroNex.LicenseControl.NetworkUserType userType = CYDETOR.TelroNex.LicenseControl.NetworkUserType.Full;
                object obj = dbSetting.ExecuteScalar("SELECT UserType FROM Users WHERE UserId=?", CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).LoginUserID);
                if (obj != null)
                {
                    if (obj.ToString() == "A")
                        userType = CYDETOR.TelroNex.LicenseControl.NetworkUserType.Accounting;
                    else if (obj.ToString() == "S")
                        userType = CYDETOR.TelroNex.LicenseControl.NetworkUserType.Stock;
                    else
                        userType = CYDETOR.TelroNex.LicenseControl.NetworkUserType.Full;
                }
                CYDETOR.TelroNex.LicenseControl.NetworkController.DefaultNetworkController.Login(CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).LoginUserID, userType);
            }
        }

        /// <summary>
        /// Runs once per process, guarded by the static flag. The flag is set before the work, so a
        /// nested or repeated call returns at once, and it stays set even if a later step throws.
        /// </summary>
        private static void StaticInitialize()
        {
            if (myStaticInitialized)
                return;
            myStaticInitialized = true;

            CYDETOR.TelroNex.UDF.AccountingUDFUtil.StaticInitialize();
            CYDETOR.TelroNex.Authentication.DefaultAccessRightMap.StaticInitialize();
            RegisterSystemReports();
            RegisterDocumentDispatcher();
            RegisterEditTempDocument();
            RegisterAfterSaveUDF();
            RegisterBusinessFlow();

            // Routes data-layer exceptions to the accounting data error handler.
            CYDETOR.Data.DataError.AddExceptionHandler(new CYDETOR.Data.ExceptionHandlerDelegate(CYDETOR.TelroNex.Data.DataError.ExceptionHandler));
            // Form skins are enabled before InitializeThreadForm applies the saved skin name.
            DevExpress.Skins.SkinManager.EnableFormSkins();
            DevExpress.XtraEditors.Popup.PopupBaseForm.ForceRemotingCompatibilityMode = true;

            InitializeThreadForm();

            // UI-thread exceptions and unhandled exceptions on any thread are both handed to
            // StandardExceptionHandler.
            System.Windows.Forms.Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(CYDETOR.Application.StandardExceptionHandler.OnThreadException);
            System.AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CYDETOR.Application.StandardExceptionHandler.UnhandledExceptionEventHandler);

            // Hooks report script fix-up events to the handler on this class.
            Report.TelroNexReport.FixReportScriptEvent += new CYDETOR.TelroNex.Report.FixReportScriptEventHandler(TelroNexReport_FixReportScriptEvent);
        }

        /// <summary>
        /// Initialize the <see cref="Startup"/> class to prepare TelroNex Accounting System to use.
        /// </summary>
        public void Initialize()
        {
            // Guarded by myInitialized, so repeated calls do nothing. SetCurrentOEM runs first, so
            // an override is in effect before the static registrations.
            if (myInitialized)
                return;
            myInitialized = true;

            SetCurrentOEM();
            StaticInitialize();
            EnableDefaultMessageFilter(true);
            SetDefaultApplicationIcon();
        }

        /// <summary>
        /// Override this method to customized default OEM setup before call to Login method.
        /// </summary>
        protected virtual void SetCurrentOEM()
        {
            OEM.SetCurrentOEM(new OEM("TelroNex", "TelroNex Accounting", "Accounting"));
        }

        /// <summary>
        /// Override this method to customized the application icon used by TelroNex Accounting System forms.
        /// </summary>
        protected virtual void SetDefaultApplicationIcon()
        {
            // If the embedded icon cannot be loaded, the default icon method returns null and null
            // is assigned as the icon.
            SetApplicationIcon(GetDefaultTelroNexAccountingIcon());
        }

        /// <summary>
        /// Loads the saved skin choice. A missing or unreadable setting, or one of the wrong type,
        /// is ignored, and the defaults of a new LoginSetting are used. The static-init handler is
        /// attached before ThreadForm.Initialize, so it is in place when Initialize runs.
        /// </summary>
        private static void InitializeThreadForm()
        {
            LoginSetting l = null;

            try
            {
                #region implementation
                l = (LoginSetting)PersistenceUtil.LoadUserSetting("Skin.setting");
                #endregion
            }
            catch { }

            if (l == null)
                l = new LoginSetting();

            ThreadForm.InitThreadStatic += new System.Windows.Forms.MethodInvoker(ThreadForm_InitThreadStatic);
            ThreadForm.SkinName = l.SkinName;
            ThreadForm.Initialize();
        }

        private static void ThreadForm_InitThreadStatic()
        {
            #region Implementation
            // Chinese UI cultures keep the system default control font for bars and menus; other
            // languages get Tahoma 8 pt.
            if (System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "zh")
            {
                DevExpress.XtraBars.BarAndDockingController.Default.AppearancesBar.BarAppearance.SetFont(System.Windows.Forms.Control.DefaultFont);
                DevExpress.XtraBars.BarAndDockingController.Default.AppearancesBar.MainMenuAppearance.SetFont(System.Windows.Forms.Control.DefaultFont);
                DevExpress.XtraBars.BarAndDockingController.Default.AppearancesBar.SubMenu.AppearanceMenu.SetFont(System.Windows.Forms.Control.DefaultFont);
            }
            else
            {
                System.Drawing.Font font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
                DevExpress.XtraBars.BarAndDockingController.Default.AppearancesBar.BarAppearance.SetFont(font);
                DevExpress.XtraBars.BarAndDockingController.Default.AppearancesBar.MainMenuAppearance.SetFont(font);
                DevExpress.XtraBars.BarAndDockingController.Default.AppearancesBar.SubMenu.AppearanceMenu.SetFont(font);
            }

            // The general appearance default font is Tahoma 8 pt whatever the UI language, and a
            // new Font is created each time this handler runs.
            DevExpress.Utils.AppearanceObject.DefaultFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            #endregion
        }

        /// <summary>
        /// Set TelroNex Accounting System application icon on its forms.
        /// </summary>
        /// <param name="applicationIcon"></param>
        protected internal void SetApplicationIcon(System.Drawing.Icon applicationIcon)
        {
            // Sets both the application-level icon and the Properties icon to the same value; a
            // null icon is passed through unchanged.
            CYDETOR.Application.Application.Icon = applicationIcon;
            CYDETOR.Application.Properties.Icon = applicationIcon;
        }

        /// <summary>
        /// Set user defined event for Application.OnEnterKey and Application.OnSubmitError
        /// </summary>
        public static void EnableDefaultMessageFilter(bool enable)
        {
            // True adds the Enter key, submit-error and main-page filters; false removes those
            // same three instances.
            if (enable)
            {
                System.Windows.Forms.Application.AddMessageFilter(myEnterKeyMessageFilter);
                System.Windows.Forms.Application.AddMessageFilter(mySubmitErrorMessageFilter);
                System.Windows.Forms.Application.AddMessageFilter(myMainPageFilter);
            }
            else
            {
                System.Windows.Forms.Application.RemoveMessageFilter(myEnterKeyMessageFilter);
                System.Windows.Forms.Application.RemoveMessageFilter(mySubmitErrorMessageFilter);
                System.Windows.Forms.Application.RemoveMessageFilter(myMainPageFilter);
            }
        }

        /// <summary>
        /// Reads the embedded Accounting.ico resource from this assembly. A missing resource, or a
        /// failure while building the icon, yields null rather than an exception.
        /// </summary>
        private static System.Drawing.Icon GetDefaultTelroNexAccountingIcon()
        {
            System.Drawing.Icon result = null;
            try
            {
                System.IO.Stream iconStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("CYDETOR.TelroNex.MainEntry.Accounting.ico");
                if (iconStream != null)
                    result = new System.Drawing.Icon(iconStream);
            }
            catch { }

            return result;
        }
    }
}
