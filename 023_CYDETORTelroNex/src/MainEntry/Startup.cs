/*
 * Starts the application, either the full program or a sub-system, by loading the database
 * management file, running the account-book login form, checking the license and then running the
 * main form. Each public entry point calls Initialize before touching a database. Start and
 * ManagementStudioStartup also show a splash screen, which is disposed before the login dialog
 * appears. After a successful standard login, worker threads try to upgrade a temporary license
 * and, for accountant sessions, report the session to a web service. The splash-screen field is
 * shared by ShowSplashScreen and DisposeSplashScreen, and Shutdown undoes the process-wide message
 * filters and exception handlers.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using System.Reflection;
using System.IO;
using System.Threading;
using System.ServiceModel;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.InteropServices;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;

using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.MainEntry.AccountantLicenseService;

using CYDETOR.TelroNex.LicenseControl; 

using CYDETOR.Utils;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.MainEntry
{
    /// <summary>
    /// 啟動應用程式，用來採用標準方式啟動應用程式。
    /// </summary>
    public partial class Startup
    {
        /// <summary>
        /// Holds the splash form while one is shown; DisposeSplashScreen resets it to null, so null
        /// means there is nothing to dispose.
        /// </summary>
        private FormSplashScreen mySplashScreen = null;
        /// <summary>
        /// Backing store for ProgramStartupArgs; it is only stored and returned here.
        /// </summary>
        private string[] myProgramStartupArgs;
        private bool myInitialized = false;
        
        /// <summary>
        /// 採用標準方式啟動應用程式的類別
        /// </summary>
        public static Startup Default
        {
            get
            {
                // Returns the shared instance kept in the static myDefault field, so callers use
                // one Startup object rather than constructing their own.
                return Startup.myDefault;
            }
        }
        /// <summary>
        /// 啟動應用程式拿入的命令列傳數
        /// </summary>
        public string[] ProgramStartupArgs
        {
            get
            {
                return this.myProgramStartupArgs;
            }
            set
            {
                this.myProgramStartupArgs = value;
            }
        }
        
        /// <summary>
        /// Only code in this assembly or a derived class can create a Startup, and a derived class
        /// can override the virtual hooks such as DoWhenNoAccountBook, SupportAccountantMode,
        /// RunLoginForm and RunMainForm.
        /// </summary>
        protected internal Startup()
        {
        }

        #region SubProject Start Up Functions
        /// <summary>
        /// 標準子系統啟動設定
        /// 
        /// 不再載入任何 Plug-In 如Pre-Process, General Function 等等
        /// </summary>
        /// <param name="dbSetting">資料庫連線設定</param>
        public void SubProjectStartup(DBSetting dbSetting)
        {
            // Same as the fuller overload with plug-in loading turned off and the license type
            // left to the account book's registry.
            this.SubProjectStartup(dbSetting, StartupPlugInOption.NoLoad);
        }
        /// <summary>
        /// 標準子系統啟動設定
        /// </summary>
        /// <param name="dbSetting">資料庫連線設定</param>
        /// <param name="loadPlugInOption">是否載入Plug-In (如Pre-Process, General Function 等等)</param>
        public void SubProjectStartup(DBSetting dbSetting, StartupPlugInOption loadPlugInOption)
        {
            // Passes Default as the license type, so the type is later read from the database
            // registry.
            this.SubProjectStartup(dbSetting, loadPlugInOption, StartupLicenseControlType.Default);
        }
        /// <summary>
        /// 標準子系統啟動設定
        /// </summary>
        /// <param name="dbSetting">資料庫連線設定</param>
        /// <param name="loadPlugInOption">是否載入Plug-In (如Pre-Process, General Function 等等)</param>
        /// <param name="slcType">授權碼類型</param>
        public void SubProjectStartup(DBSetting dbSetting, StartupPlugInOption loadPlugInOption, StartupLicenseControlType slcType)
        {
            // Reads the dongle server name and port stored in the account book's own registry and
            // forwards them, so callers without their own dongle settings use the stored ones.
            DBRegistry reg = DBRegistry.Create(dbSetting);
            string dgServerName = reg.GetString(new CYDETOR.TelroNex.RegistryID.Misc.DongleServerName());
            int dgServerPort = reg.GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.DongleServerPort());
            this.SubProjectStartup(dbSetting, loadPlugInOption, slcType, dgServerName, dgServerPort);
        }
        /// <summary>
        /// 標準子系統啟動設定
        /// </summary>
        /// <param name="dbSetting">資料庫連線設定</param>
        /// <param name="loadPlugInOption">是否載入Plug-In (如Pre-Process, General Function 等等)</param>
        /// <param name="slcType">授權碼類型</param>
        public void SubProjectStartup(DBSetting dbSetting, StartupPlugInOption loadPlugInOption, StartupLicenseControlType slcType, string dgServerName, int dgServerPort)
        {
            // Initialize must run before license or plug-in work, because every other overload
            // ends up in this one.
            this.Initialize();

            // Resolves Default into a concrete type from the registry; for a dongle it also makes
            // sure a default dongle server name is set.
            LicenseControlType checkingLCType = GetLicenseControlTypeFromStartupLicenseControlType(dbSetting, slcType);

            ModuleControl moduleControl = ModuleControl.Get (dbSetting);
            // A cached ModuleControl is reused only when its license type matches the one
            // requested; otherwise a new one is created for this database and fetched again.
            if (moduleControl == null || moduleControl.LicenseControlType != checkingLCType)
            {
                ModuleControl.Create(dbSetting, checkingLCType, dgServerName, dgServerPort, false);
                moduleControl = ModuleControl.Get(dbSetting);
            }

            // When the license reports the express edition, plug-ins are never loaded, whatever
            // option the caller passed.
            if (moduleControl.ModuleController.ExpressEdition.Has)
                this.LoadPlugIns(dbSetting, StartupPlugInOption.NoLoad);
            else
                this.LoadPlugIns(dbSetting, loadPlugInOption);

            // Runs last, after the module license and plug-ins for this database are in place.
            this.InitializeDBSetting(dbSetting);
        }
        
        /// <summary>
        /// 標準子系統登入啟動設定
        /// </summary>
        /// <param name="dmfPath">資料庫管理檔路徑</param>
        public DBSetting SubProjectStartupWithLogin(string dmfPath, string loginTitle)
        {
            // Unlike Start, no splash screen is shown; CustomStartup runs the login with
            // year-end-closing checking turned on and no plug-ins, and returns null on any failure
            // or cancel.
            this.Initialize();

            return this.CustomStartup(dmfPath, loginTitle, true);
        }
        #endregion

        #region YearEndClosingStartup
        private DBSetting YearEndClosingStartup()
        {
            // Uses the default management file (empty path) and turns off the
            // year-end-closing-in-progress check.
            this.Initialize();

            return this.CustomStartup("", Localizer.GetString(MainEntryStringId.YearEndClosing), false);
        }
        #endregion
        
        /// <summary>
        /// 標準應用程式啟動動作
        /// </summary>
        public void Start()
        {
            // An empty path makes EnsureDMFLoaded fall back to the default management file.
            this.Start("", false);
        }
        /// <summary>
        /// 標準應用程式啟動動作
        /// </summary>
        /// <param name="allowUpgradeMode">是否允許進入升級模式</param>
        public void Start(bool allowUpgradeMode)
        {
            this.Start("", allowUpgradeMode);
        }
        /// <summary>
        /// 標準帳套啟動動作
        /// </summary>
        /// <param name="dmfPath">自定義資料庫管理檔路徑</param>
        /// <param name="allowUpgradeMode">是否允許進入升級模式</param>
        public void Start(string dmfPath, bool allowUpgradeMode)
        {
            // Stays null on any failure or cancel, which is what stops RunMainForm from being
            // reached below.
            DBSetting dbSetting = null;

            // Shown before Initialize so something is on screen during the slow start-up work;
            // RunLoginForm disposes it before opening its dialog.
            this.ShowSplashScreen();
            
            try
            {
                this.Initialize();

                dbSetting = this.A2006StandardStartup(dmfPath, allowUpgradeMode);
            }
            catch (AppException ex)
            {
                // The splash is removed before the error box so the message is not hidden behind
                // it; the finally block then calls DisposeSplashScreen again, which returns early
                // because the field is already null.
                this.DisposeSplashScreen();
                AppMessage.ShowErrorMessage(ex.Message);
            }
            finally
            {
                this.DisposeSplashScreen();
            }

            // The main form runs outside the try, so an AppException thrown while the main form is
            // running is not caught here.
            if (dbSetting != null)
                this.RunMainForm(dbSetting);
        }

        #region StartWithStartupInfo
        /// <summary>
        /// 採用用將鍵進入帳套的設定進入帳套。
        /// </summary>
        /// <param name="startInfo">鍵入帳套的設定</param>
        /// <param name="slcType">授權碼類型</param>
        /// <returns>回應是否進入帳套成功</returns>
        public bool StartWithStartupInfo(StartupInfo startInfo, StartupLicenseControlType slcType)
        {
            this.Initialize();

            // Registers the caller's SQL server, credentials and database as a database entry,
            // then reads the entry at index 0 to build the connection setting and mark it active.
            DatabaseManagement.Default.DatabaseManager.AddDatabaseInfo(startInfo.ServerName, startInfo.SqlUser, startInfo.SqlPassword, startInfo.DatabaseName, "", "", "", "", Color.White.ToArgb(), "1.0.9.78", false);
            Configuration.DatabaseInfo dbInfo = DatabaseManagement.Default.DatabaseManager.GetDatabaseInfo(0);

            DBSetting dbSetting = new DBSetting(DBServerType.SQLServer, dbInfo.ServerName, dbInfo.SAName, dbInfo.SAPassword, dbInfo.DatabaseName);
            DatabaseManagement.ActiveDatabaseInfo = dbInfo;

            DBRegistry reg = DBRegistry.Create(dbSetting);
            string dgServerName = reg.GetString(new CYDETOR.TelroNex.RegistryID.Misc.DongleServerName());
            int dgServerPort = reg.GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.DongleServerPort());
            // The dongle server comes from the database registry here, whereas the next overload
            // takes it from the caller. The main form runs only after a successful login, and it
            // blocks until it closes, so true is returned after the application window has been
            // closed.
            if (this.Login(dbSetting, startInfo.UserId, startInfo.Password, slcType, dgServerName, dgServerPort, StartupPlugInOption.LoadStandardPlugIn, true, false, false))
            {
                this.RunMainForm(dbSetting);
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// 採用用將鍵進入帳套的設定進入帳套。
        /// </summary>
        /// <param name="startInfo">鍵入帳套的設定</param>
        /// <param name="slcType">授權碼類型</param>
        /// <returns>回應是否進入帳套成功</returns>
        public bool StartWithStartupInfo(StartupInfo startInfo, StartupLicenseControlType slcType, string dgServerName, int dgServerPort)
        {
            this.Initialize();

            // Same as the overload above except that the registry is not read for the dongle
            // server; the caller's name and port are used as given.
            DatabaseManagement.Default.DatabaseManager.AddDatabaseInfo(startInfo.ServerName, startInfo.SqlUser, startInfo.SqlPassword, startInfo.DatabaseName, "", "", "", "", Color.White.ToArgb(), "1.0.9.78", false);
            Configuration.DatabaseInfo dbInfo = DatabaseManagement.Default.DatabaseManager.GetDatabaseInfo(0);

            DBSetting dbSetting = new DBSetting(DBServerType.SQLServer, dbInfo.ServerName, dbInfo.SAName, dbInfo.SAPassword, dbInfo.DatabaseName);
            DatabaseManagement.ActiveDatabaseInfo = dbInfo;

            if (this.Login(dbSetting, startInfo.UserId, startInfo.Password, slcType, dgServerName, dgServerPort, StartupPlugInOption.LoadStandardPlugIn, true, false, false))
            {
                this.RunMainForm(dbSetting);
                return true;
            }
            return false;
        }
        #endregion
        
        #region ManagementStudioStartup
        public DBSetting ManagementStudioStartup(string dmfPath)
        {
            // Any AppException becomes an error message and a null result; the splash is disposed
            // on every path by the finally block.
            this.ShowSplashScreen();

            try
            {
                this.Initialize();

                return A2006ManagementStudioStartup(dmfPath);
            }
            catch (AppException ex)
            {
                this.DisposeSplashScreen();
                AppMessage.ShowErrorMessage(ex.Message);
                return null;
            }
            finally
            {
                this.DisposeSplashScreen();
            }
        }
        #endregion

        #region A2006StandardStartup
        /// <summary>
        /// dmfPath must not be null, because its Length is read; an empty string means "use the
        /// default file".
        /// </summary>
        private bool EnsureDMFLoaded(string dmfPath)
        {
            if (dmfPath.Length > 0)
            {
                // When a given path cannot be loaded, an error naming the path is shown and the
                // default file is tried instead; false only when that default cannot be set up
                // either.
                if (!DatabaseManagement.Default.LoadDatabaseManagementFile (dmfPath, false))
                {
                    AppMessage.ShowErrorMessage (Localizer.GetString(
                        MainEntryStringId.ErrorMsg_CannotFindDMFFile,
                        dmfPath));
                    if (!DMFHelper.InitializeDefaultDatabaseManagementFile ())
                        return false;
                }
            }
            else
            {
                if (!DMFHelper.InitializeDefaultDatabaseManagementFile ())
                    return false;
            }
            return true;
        }

        public bool EnsureDefaultDatabaseManagementFileLoaded()
        {
            return DMFHelper.InitializeDefaultDatabaseManagementFile();
        }

        /// <summary>
        /// Hook for an empty management file; the default creates a first account book and always
        /// returns true. An override returning false ends the startup with no login.
        /// </summary>
        protected virtual bool DoWhenNoAccountBook()
        {
            DMFHelper.FirstTimeCreateAccountBook();

            return true;
        }

        /// <summary>
        /// Hook deciding whether the login form offers accountant login during a standard start.
        /// </summary>
        protected virtual bool SupportAccountantMode()
        {
            return true;
        }

        private DBSetting A2006StandardStartup(string dmfPath, bool allowUpgradeMode)
        {
            if (!this.EnsureDMFLoaded(dmfPath))
                return null;

            // The count is checked again afterwards because DoWhenNoAccountBook may have added an
            // account book; if it still has none, null is returned without showing a login.
            if (DatabaseManagement.Default.DatabaseManager.Count == 0)
            {
                if (!this.DoWhenNoAccountBook())
                    return null;
            }

            DBSetting dbSetting = null;
            if (DatabaseManagement.Default.DatabaseManager.Count > 0)
            {
                string dgServerName;
                int dgServerPort;

                string userId = "";
                string password = "";

                Nullable<long> accountantSessionID = null;

                LicenseControlType lcType;
                // Every out and ref value is filled by the login form, and the chosen license type
                // is converted for Login, where anything other than LicenseCode becomes Dongle.
                dbSetting = this.RunLoginForm(Localizer.GetString(MainEntryStringId.MainLogin, CYDETOR.Application.OEM.GetCurrentOEM().ProductName), ref userId, ref password, ref accountantSessionID, out lcType, out dgServerName, out dgServerPort, true, this.SupportAccountantMode(), allowUpgradeMode);
                StartupLicenseControlType slcType = this.LicenseControlTypeToStartupLicenseControlType(lcType);

                // A non-null accountantSessionID means the user chose accountant login; that fact
                // is passed to Login as a flag.
                if (dbSetting != null && this.Login(dbSetting, userId, password, slcType, dgServerName, dgServerPort, StartupPlugInOption.LoadStandardPlugIn, true, accountantSessionID != null, true))
                {
                    // The license upgrade runs on its own thread so the main form can open at
                    // once; the delegate captures dbSetting, slcType and the dongle server values
                    // from this call.
                    Thread checkAndUpgradeToNewTempLicenseThread = new Thread(delegate()
                    {
                        this.CheckAndUpgradeToNewTempLicense(dbSetting, slcType, dgServerName, dgServerPort);
                    });
                    checkAndUpgradeToNewTempLicenseThread.Name = "CheckAndUpgradeToNewTempLicense";
                    checkAndUpgradeToNewTempLicenseThread.Start();


                    // The history report is sent only for accountant logins, also on a separate
                    // thread so it does not delay start-up.
                    if (accountantSessionID != null)
                    {
                        Thread startSaveAccountantHistoryThread = new Thread(delegate()
                        {
                            this.StartSaveAccountantHistory(accountantSessionID, dbSetting);
                        });

                        startSaveAccountantHistoryThread.Name = "StartSaveAccountantHistory";
                        startSaveAccountantHistoryThread.Start();
                    }
                }
                else
                {
                    // A failed or cancelled login clears the setting, so the caller does not run
                    // the main form.
                    dbSetting = null;
                }
            }

            return dbSetting;
        }

        private void CheckAndUpgradeToNewTempLicense(DBSetting dbSetting, StartupLicenseControlType slcType, string serverName, int port)
        {
            ThreadForm.ApplySkin();
            
            // Ends as 0, 1, 2 or 3: 1 for a code the older decrypter accepts, 2 or 3 for one the
            // newer decrypter accepts, or the version read from a dongle. Only 0, 1 and 2 go on to
            // the license service.
            int lcpVersion = 0;

            DBRegistry reg = DBRegistry.Create(dbSetting);
            string productId = string.Empty;
            string regCode = string.Empty;
            string companyName = string.Empty;
            string address = string.Empty;
            bool isDG = false;

            LicenseControlType lcType = this.GetLicenseControlTypeFromStartupLicenseControlType(dbSetting, slcType);

            try
            {
                if (lcType == LicenseControlType.Dongle)
                {
                    isDG = true;
                    lcpVersion = this.LoadDongleInfo(reg, serverName, port, out productId, out regCode);
                }
                else
                {
                    isDG = false;

                    // The company name and first address from Profile form the identity that the
                    // registration code is decrypted against, so they must match what the code was
                    // issued for.
                    DataRow dr = dbSetting.GetFirstDataRow("SELECT CompanyName, Address1 FROM Profile");
                    if (dr != null)
                    {
                        if (dr["CompanyName"] != null)
                            companyName = dr["CompanyName"].ToString ();
                        
                        if (dr["Address1"] != null)
                            address = dr["Address1"].ToString ();
                    }
                    
                    productId = reg.GetString (new CYDETOR.TelroNex.RegistryID.AccountBookControl.ProductID ()) ;
                    regCode = reg.GetString (new CYDETOR.TelroNex.RegistryID.AccountBookControl.RegistrationCode ()) ;

                    // Only the first eight characters of the stored product ID are used, for
                    // example "ABCDEFGHIJ" becomes "ABCDEFGH".
                    if (productId.Length > 8)
                        productId = productId.Substring (0, 8);

                    // The older format decrypts against the plain concatenation of name and
                    // address; if it is valid the version is 1 and the newer decrypter is skipped.
                    LCP.LCPModule lcpModule = LCP.LCPDecrypter1_5.Decrypt(companyName + address, regCode);

                    if (lcpModule != null && lcpModule.IsValid)
                        lcpVersion = 1;

                    if (lcpVersion != 1)
                    {
                        lcpModule = LCP.LCPDecrypter.Decrypt(LCP.LCPDecrypter.CreateNewLCPIdentity(companyName, address), regCode);
                        if (lcpModule != null && lcpModule.IsValid)
                        {
                            int numOfSetPlatformModule = 0;
                            int setPlatformID = 1;
                            // Builds a bit mask from thirteen module IDs starting at 86, with bit
                            // i set when module 86+i is enabled. Example: if only module 88 is
                            // enabled, i is 2 and the mask is 4, so the version is 2. With none of
                            // them enabled the mask stays 0 and the version is 3.
                            for (int i = 0; i < 13; i++)
                            {
                                if (lcpModule.IsModuleEnable(86 + i))
                                    numOfSetPlatformModule |= setPlatformID;
                                setPlatformID = setPlatformID << 1;
                            }
                            if (numOfSetPlatformModule == 0)
                                lcpVersion = 3;
                            else
                                lcpVersion = 2;
                        }
                    }
                }

                // Version 3 skips the service entirely; version 0 (no valid code or dongle data)
                // still asks the service to extend a temporary license.
                if (lcpVersion == 0 || lcpVersion == 1 || lcpVersion == 2)
                { 
                    // Both service hosts come from the application settings, with built-in
                    // fallbacks when a key is missing.
                    LicenseServiceProxy proxy = new LicenseServiceProxy(System.Configuration.ConfigurationManager.AppSettings["LicenseServiceHost"] ?? "license-a.example:3311", System.Configuration.ConfigurationManager.AppSettings["LicenseServiceHost2"] ?? "license-b.example:3311");
                    byte[] newLicenseArray = null;
                    // Version 1 asks for a replacement license, every other version asks for an
                    // extension; both use the same product, company, address and code.
                    if (lcpVersion == 1)
                        newLicenseArray = proxy.GetTempLicenseForVersion1_8(productId, companyName, address, regCode);
                    else
                        newLicenseArray = proxy.ExtendTempLicense(productId, companyName, address, regCode);

                    // A null reply is treated as no connection; each rejection from here on is
                    // written to the upgrade error log and ends the thread without changing
                    // anything.
                    if (newLicenseArray == null)
                    {
                        ErrorLog.WriteUpgradeLicenseError("Upgrade License: Unable to connect to server.");
                        return;
                    }

                    BaseLicenseInfo newLicenseInfo = LicenseInfoHelper.GetLicenseInfoFromByteArray(newLicenseArray);

                    // A reply parsed as the LicenseInfo type is rejected as the older format that
                    // this upgrade does not install.
                    if (newLicenseInfo is LicenseInfo)
                    {
                        ErrorLog.WriteUpgradeLicenseError("Upgrade License: Invalid license info, it is for TelroNex Accounting version 1.5/1.6.");
                        return;
                    }

                    // Codes shorter than 39 characters are refused before any decryption is tried.
                    if (newLicenseInfo.LicenseCode.Length < 39)
                    {
                        ErrorLog.WriteUpgradeLicenseError("Upgrade License: Incomplete license code.");
                        return;
                    }

                    string lcpIdentity;
                    // For license-code installs the reply must carry exactly the same company name
                    // and first address as Profile, because these form the identity the new code
                    // is checked against. A dongle install uses the product ID instead.
                    if (!isDG)
                    {
                        if (newLicenseInfo.CompanyName != companyName)
                        {
                            ErrorLog.WriteUpgradeLicenseError(String.Format("Upgrade License: The company name [{0}] in the license file does not match the company name in this form.", newLicenseInfo.CompanyName));
                            return;
                        }
                        else if (newLicenseInfo.Address1 != address)
                        {
                            ErrorLog.WriteUpgradeLicenseError(String.Format("Upgrade License: The address 1 [{0}] in the license file does not match the address 1 in this form.", newLicenseInfo.Address1));
                            return;
                        }
                        else
                            lcpIdentity = LCP.LCPDecrypter.CreateNewLCPIdentity(newLicenseInfo.CompanyName, newLicenseInfo.Address1);
                    }
                    else
                        lcpIdentity = productId;

                    // The new code is stored only if it decrypts to a valid module set for that
                    // identity.
                    if (!LCP.LCPDecrypter.Decrypt(lcpIdentity, newLicenseInfo.LicenseCode).IsValid)
                    {
                        ErrorLog.WriteUpgradeLicenseError("Upgrade License: Invalid Registration Code.");
                        return;
                    }

                    LicenseControlType lcTypeForLoadingLCPModule;
                    if (isDG)
                    {
                        CYDETOR.TelroNex.DG.DGHelper dgHelper = new CYDETOR.TelroNex.DG.DGHelper(serverName, port);
                        // The product ID built by LoadDongleInfo begins with "DG", which
                        // Substring(2) drops. The write is retried until it succeeds or the user
                        // picks anything other than Retry; the dialog gets true when no dongle
                        // server name is set and false otherwise.
                        while (!dgHelper.WriteAllToUSBKey(newLicenseInfo.LicenseCode, productId.Substring(2)))
                        {
                            if (serverName == null)
                            {
                                using (CYDETOR.TelroNex.MainEntry.FormDownloadUSBKeyServerAndRetry form = new CYDETOR.TelroNex.MainEntry.FormDownloadUSBKeyServerAndRetry(true))
                                {
                                    if (form.ShowDialog() != DialogResult.Retry)
                                        return;
                                }
                                continue;
                            }

                            using (CYDETOR.TelroNex.MainEntry.FormDownloadUSBKeyServerAndRetry form = new CYDETOR.TelroNex.MainEntry.FormDownloadUSBKeyServerAndRetry(false))
                            {
                                if (form.ShowDialog() != DialogResult.Retry)
                                    return;
                            }
                        }
                        lcTypeForLoadingLCPModule = LicenseControlType.Dongle;
                    }
                    else
                    {
                        // For license-code installs the new code replaces the registration code in
                        // the database registry.
                        BaseRegistryID regID = new CYDETOR.TelroNex.RegistryID.AccountBookControl.RegistrationCode();
                        regID.NewValue = newLicenseInfo.LicenseCode;
                        reg.SetValue(regID);
                        lcTypeForLoadingLCPModule = LicenseControlType.LicenseCode;
                    }
                    
                    try
                    {
                        // Reloads the module license through a non-public instance method found by
                        // reflection with the signature (license type, string, int), so the
                        // running session picks up the new code without restarting.
                        ModuleControl moduleControl = ModuleControl.GetOrCreate(dbSetting);

                        typeof(ModuleControl).GetMethod("LoadModuleLicense", BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] { lcTypeForLoadingLCPModule.GetType(), typeof(string), typeof(int) }, null)
                            .Invoke(moduleControl, new object[] { lcTypeForLoadingLCPModule, serverName, port });
                    }
                    catch (TargetInvocationException ex)
                    {
                        // Reflection wraps the method's own exception, so the inner message is
                        // logged when there is one.
                        if (ex.InnerException != null)
                            ErrorLog.WriteUpgradeLicenseError("Upgrade License: " + ex.InnerException.Message);
                        else
                            ErrorLog.WriteUpgradeLicenseError("Upgrade License: " + ex.Message);
                        return;
                    }
                }
            }
            catch
            {
            }
        }



        /// <summary>
        /// Convenience overload for callers that need only the version and not the product ID or
        /// code.
        /// </summary>
        private int LoadDongleInfo(DBRegistry reg, string serverName, int port)
        {
            string productID;
            string regCode;
            return this.LoadDongleInfo(reg, serverName, port, out productID, out regCode);
        }
        private int LoadDongleInfo(DBRegistry reg, string serverName, int port, out string productID, out string regCode)
        {
            int lcpVersion = 0;
            productID = string.Empty;
            regCode = string.Empty;

            // A null server name is treated as empty and so counts as the local machine.
            if (serverName == null)
                serverName = string.Empty;

            bool hasDongle = false;

            //Determine if it is a local server name
            bool isLocalServer = (serverName.Length == 0 ||
                String.Compare(serverName, "(local)", true, CultureInfo.InvariantCulture) == 0 ||
                String.Compare(serverName, "localhost", true, CultureInfo.InvariantCulture) == 0 ||
                String.Compare(serverName, "127.0.0.1", true, CultureInfo.InvariantCulture) == 0);

            // Raw serial bytes from the dongle; only a 3-byte result is turned into a product ID.
            byte[] handwareModifiedSerialNumberArray = null;

            if (isLocalServer)
            {
                // For a local dongle the server name becomes null and the port 0; DGHelper is
                // built with those values below.
                serverName = null;
                port = 0;
            }
            int dgErrorCode = 0;

            try
            {
                // Any exception while finding the dongle, reading its serial or reading its module
                // data sets the error code to -1, which makes this method return 0.
                hasDongle = isLocalServer ? CYDETOR.TelroNex.DG.Dongle.FindLocalDongle() : CYDETOR.TelroNex.DG.Dongle.FindServerDongle(serverName, port);

                handwareModifiedSerialNumberArray = isLocalServer ? CYDETOR.TelroNex.DG.Dongle.GetLocalDongleSerialNumber() : CYDETOR.TelroNex.DG.Dongle.GetServerDongleSerialNumber(serverName, port);

                CYDETOR.TelroNex.DG.DGHelper dgHelper = new CYDETOR.TelroNex.DG.DGHelper(serverName, port);
                dgErrorCode = dgHelper.ReadLCPModule(out regCode, out lcpVersion);
            }
            catch
            {
                dgErrorCode = -1;
            }

            // Builds "DG" plus two uppercase hex digits per byte, for example bytes 0x1A, 0x02,
            // 0xFF give "DG1A02FF".
            if (hasDongle && handwareModifiedSerialNumberArray != null && handwareModifiedSerialNumberArray.Length == 3)
            {
                StringBuilder sn = new StringBuilder();
                sn.Append("DG");
                foreach (byte b in handwareModifiedSerialNumberArray)
                    sn.Append(b.ToString("X2"));
                productID = sn.ToString();
            }

            // A version is returned only when the read reported no error and a product ID, a code
            // and a non-zero version were all found; in every other case the result is 0.
            if (dgErrorCode == 0 && productID.Length != 0 && regCode.Length != 0 && lcpVersion != 0)
            {
                return lcpVersion;
            }
            return 0;
        }

        #endregion 

        #region A2006ManagementStudioStartup

        private DBSetting A2006ManagementStudioStartup(string dmfPath)
        {
            if (!this.EnsureDMFLoaded(dmfPath))
                return null;

            // Unlike the standard start, an empty management file is an error here and no account
            // book is created.
            if (DatabaseManagement.Default.DatabaseManager.Count == 0)
            {
                AppMessage.ShowErrorMessage (Localizer.GetString(
                    MainEntryStringId.NoAccountBook,
                    CYDETOR.Application.OEM.GetCurrentOEM().ProductName));
                return null;
            }

            DBSetting dbSetting = null;
            if (DatabaseManagement.Default.DatabaseManager.Count > 0)
            {
                Nullable<long> accountantSessionID = null;

                string userId = "";
                string password = "";
                LicenseControlType lcType;
                string dgServerName;
                int dgServerPort;

                // Year-end-closing checking is off and accountant and upgrade modes are both
                // allowed; Login loads the data-consistency plug-in instead of the standard set.
                dbSetting = this.RunLoginForm(Localizer.GetString(MainEntryStringId.ManagementStudioLogin, CYDETOR.Application.OEM.GetCurrentOEM().ProductName), ref userId, ref password, ref accountantSessionID, out lcType, out dgServerName, out dgServerPort, false, true, true);
                StartupLicenseControlType slcType = this.LicenseControlTypeToStartupLicenseControlType(lcType);
                if (dbSetting != null && userId != null && password != null)
                {
                    if (this.Login(dbSetting, userId, password, slcType, dgServerName, dgServerPort, StartupPlugInOption.LoadDataConsistencyPlugIn, true, accountantSessionID != null, false))
                    {
                        // Only the accountant history is reported here; this path does not start
                        // the temporary-license upgrade thread.
                        if (accountantSessionID != null)
                        {
                            Thread startSaveAccountantHistoryThread = new Thread(delegate()
                            {
                                this.StartSaveAccountantHistory(accountantSessionID, dbSetting);
                            });

                            startSaveAccountantHistoryThread.Name = "StartSaveAccountantHistory";
                            startSaveAccountantHistoryThread.Start();
                        }
                    }
                    else
                    {
                        dbSetting = null;
                    }
                }
            }

            return dbSetting;
        }
        #endregion

        #region CustomStartup
        /// <summary>
        /// Shared by sub-system and year-end-closing starts; accountant and upgrade modes are never
        /// offered and no plug-ins are loaded.
        /// </summary>
        protected DBSetting CustomStartup(string dmfPath, string loginTitle, bool enableYearEndClosingInProgressChecking)
        {
            if (!this.EnsureDMFLoaded(dmfPath))
                return null;

            if (DatabaseManagement.Default.DatabaseManager.Count == 0)
            {
                AppMessage.ShowErrorMessage (Localizer.GetString(
                    MainEntryStringId.NoAccountBook,
                    CYDETOR.Application.OEM.GetCurrentOEM().ProductName));
                return null;
            }

            string userId = "";
            string password = "";

            Nullable<long> accountantSessionID = null;

            LicenseControlType lcType;
            string dgServerName;
            int dgServerPort;

            // The caller's title is formatted into the login caption together with the product
            // name.
            DBSetting dbSetting = this.RunLoginForm(Localizer.GetString(MainEntryStringId.CustomStartupLogin, CYDETOR.Application.OEM.GetCurrentOEM().ProductName, loginTitle), ref userId, ref password, ref accountantSessionID, out lcType, out dgServerName, out dgServerPort, enableYearEndClosingInProgressChecking, false, false);
            if (dbSetting != null && userId != null && password != null)
            {
                StartupLicenseControlType slcType = this.LicenseControlTypeToStartupLicenseControlType(lcType);
                if (this.Login(dbSetting, userId, password, slcType, dgServerName, dgServerPort, StartupPlugInOption.NoLoad, true, false, false))
                {
                    return dbSetting;
                }
            }
            return null;
        }
        #endregion

        private void StartSaveAccountantHistory(Nullable<long> sessionID, DBSetting dbSetting)
        {
            // Up to three attempts; an attempt ends early only when the service reports success,
            // and any exception just moves on to the next attempt.
            for (int i = 0; i < 3; i++)
            {
                try
                {
                    DBRegistry reg = DBRegistry.Create(dbSetting);
                    ModuleControl mc = ModuleControl.GetOrCreate(dbSetting);
                    // Value is read without a null check; both callers start this thread only when
                    // the session ID is not null.
                    long accountantSessionID = sessionID.Value;
                    string databaseGuid = reg.GetString(new CYDETOR.TelroNex.RegistryID.DatabaseGuid());
                    string productName = CYDETOR.Application.OEM.GetCurrentOEM().ProductName;
                    string productVersion = CYDETOR.Application.ProductVersion.GetFullProductVersion();
                    string productId = reg.GetString(new CYDETOR.TelroNex.RegistryID.AccountBookControl.ProductID());
                    string productEdition = Enum.GetName(typeof(ApplicationEdition), CurrentApplicationEdition.RegisteredEdition);
                    string companyName = "";
                    string companyAddress = "";

                    if (productId.Length > 8)
                        productId = productId.Substring(0, 8);

                    // When the module control holds a USB key serial, the product ID is replaced
                    // by "DG" plus the hex of each serial byte, in the same form LoadDongleInfo
                    // builds.
                    if (mc.USBKeySerialNumber != null)
                    {
                        StringBuilder sn = new StringBuilder(productId.Length);
                        sn.Append("DG");
                        foreach (byte b in mc.USBKeySerialNumber)
                            sn.Append(b.ToString("X2"));
                        productId = sn.ToString();
                    }

                    // A failure reading Profile leaves the company fields empty rather than
                    // failing the attempt.
                    try
                    {
                        DataRow dr = dbSetting.GetFirstDataRow("SELECT CompanyName, Address1 FROM Profile");
                        if (dr != null)
                        {
                            if (dr["CompanyName"] != null)
                                companyName = dr["CompanyName"].ToString();

                            if (dr["Address1"] != null)
                                companyAddress = dr["Address1"].ToString();
                        }
                    }
                    catch
                    {
                    }

                    AccountantLicense al = new AccountantLicense();
                    // The service URL comes from the application settings when present, otherwise
                    // from a built-in fallback.
                    al.Url = System.Configuration.ConfigurationManager.AppSettings["AccountantLicenseServiceUrl"] ?? "http://accountant-service.example/webservices/AccountantLicense.asmx";
                    if (al.SaveAccountantHistory(accountantSessionID, databaseGuid, productName, productVersion, productId, productEdition, companyName, companyAddress, dbSetting.ServerName))
                        break;
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Hook for a custom login background; null keeps the form's own image.
        /// </summary>
        protected virtual Image GetLoginFormBackgroundImage()
        {
            return null;
        }

        protected virtual bool ShowLoginFormEdition()
        {
            return true;
        }
        
        /// <summary>
        /// On cancel, or when no database is selected, this returns null with the license type left
        /// as LicenseCode, an empty dongle server and port 0.
        /// </summary>
        protected virtual DBSetting RunLoginForm(string caption, ref string userID, ref string password, ref Nullable<long> accountantSessionID, out LicenseControlType lcType, out string dgServerName, out int dgServerPort, bool enableYearEndClosingInProgressChecking, bool allowAccountantMode, bool allowUpgradeMode)
        {
            DBSetting result = null;
            lcType = LicenseControlType.LicenseCode;
            dgServerName = "";
            dgServerPort = 0;

            using (FormLoginAccountBook frm = new FormLoginAccountBook (allowAccountantMode, allowUpgradeMode))
            {
                frm.Text = caption;
                frm.EnableYearEndClosingInProgressChecking = enableYearEndClosingInProgressChecking;
                frm.ShowEdition = this.ShowLoginFormEdition();
                Image img = this.GetLoginFormBackgroundImage();
                if (img != null)
                    frm.SetBackgroundImage(img);
                
                // The splash is removed just before the modal dialog so it cannot cover the login
                // form.
                this.DisposeSplashScreen();

                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // Accountant credentials and session are used only when the caller allows
                    // accountant mode and the user turned it on; otherwise the session is cleared
                    // to null.
                    if (allowAccountantMode && frm.EnableAccountantLogin)
                    {
                        userID = frm.AccountantUserID;
                        password = frm.AccountantUserPassword;
                        accountantSessionID = frm.AccountantSessionId;
                    }
                    else
                    {
                        userID = frm.UserID;
                        password = frm.Password;
                        accountantSessionID = null;
                    }

                    lcType = frm.LicenseControlType;
                    dgServerName = frm.DGServerName;
                    dgServerPort = frm.DGServerPort;

                    Configuration.DatabaseInfo dbInfo = frm.SelectedDatabaseInfo;
                    if (dbInfo != null)
                    {
                        // Makes the chosen database the active one as well as returning its
                        // connection setting.
                        result = new DBSetting(DBServerType.SQLServer, dbInfo.ServerName, dbInfo.SAName, dbInfo.SAPassword, dbInfo.DatabaseName);
                        DatabaseManagement.ActiveDatabaseInfo = dbInfo;
                    }
                }
            }
            return result;
        }

        private StartupLicenseControlType LicenseControlTypeToStartupLicenseControlType(LicenseControlType lcType)
        {
            // Only LicenseCode maps to LicenseCode; every other value maps to Dongle.
            if (lcType == LicenseControlType.LicenseCode)
                return StartupLicenseControlType.LicenseCode;
            else
                return StartupLicenseControlType.Dongle;
        }

        private LicenseControlType GetLicenseControlTypeFromStartupLicenseControlType(DBSetting dbSetting, StartupLicenseControlType slcType)
        {
            LicenseControlType lcType;
            if (slcType == StartupLicenseControlType.Default)
            {
                DBRegistry reg = DBRegistry.Create(dbSetting);

                // Stored values outside 0 to 1 are reset to 0 before the cast, for example 5
                // becomes 0, so only 0 or 1 is ever cast.
                int tmpTypeValue = (int)reg.GetInt32(new CYDETOR.TelroNex.RegistryID.AccountBookControl.LicenseControlType());
                if (tmpTypeValue < 0 || tmpTypeValue > 1)
                    tmpTypeValue = 0; //Make invalid license control type to default license code
                lcType = (LicenseControlType)tmpTypeValue;
            }
            else
            {
                if (slcType == StartupLicenseControlType.Dongle)
                    lcType = LicenseControlType.Dongle;
                else
                    lcType = LicenseControlType.LicenseCode;
            }

            // Runs for both stored and explicit dongle types, before the type is returned to the
            // caller.
            if (lcType == LicenseControlType.Dongle)
                FormLoginAccountBook.CheckAndSetDefaultToDongleServerName(dbSetting);

            return lcType;
        }

        protected virtual void ShowSplashScreen()
        {
            this.mySplashScreen = new FormSplashScreen();
            this.mySplashScreen.Show();

            // Processes pending window messages so the splash paints before the blocking start-up
            // work begins.
            System.Windows.Forms.Application.DoEvents();
        }

        protected internal virtual void DisposeSplashScreen()
        {
            // Can be called any number of times; after the first call the field is null and the
            // method returns at once.
            if (this.mySplashScreen == null) return;

            try
            {
                this.mySplashScreen.Dispose();
            }
            catch
            {
            }
            this.mySplashScreen = null;
        }
        
        public virtual void RunMainForm(DBSetting dbSetting)
        {
            FormMain frm = new FormMain(dbSetting);

            // The filter and the function registration are set up before Application.Run, which
            // blocks until the main form closes.
            OpenMainPageMessageFilter.MainForm = frm;
            frm.RegisterExecuteFunctions();
            ThreadForm.AddForm(frm);
            System.Windows.Forms.Application.Run(frm);
        }
        public void Shutdown()
        {
            // Removing the handlers with new delegate instances works because delegates compare
            // equal when they share a target and method.
            System.Windows.Forms.Application.RemoveMessageFilter(myEnterKeyMessageFilter);
            System.Windows.Forms.Application.RemoveMessageFilter(mySubmitErrorMessageFilter);
            System.Windows.Forms.Application.RemoveMessageFilter(myMainPageFilter);
            System.Windows.Forms.Application.ThreadException -= new System.Threading.ThreadExceptionEventHandler(StandardExceptionHandler.OnThreadException);
            AppDomain.CurrentDomain.UnhandledException -= new UnhandledExceptionEventHandler(StandardExceptionHandler.UnhandledExceptionEventHandler);

            // Each teardown step has its own try block so that one failure does not skip the
            // remaining steps.
            try
            {
                UserAuthentication.LogoutAll();
            }
            catch
            {
            }
            try
            {
                CacheFormManager.Exit();
            }
            catch
            {
            }
            try
            {
                if (NetworkController.DefaultNetworkController != null)
                    NetworkController.DefaultNetworkController.Logout();

            }
            catch
            {
            }
            // Runs last and outside any try block, so an exception here reaches the caller.
            ModuleControl.StopAllDGChecker();
        }
    }
}
