/*
 * Logs a user into a company database and performs the process-wide setup that must run before any
 * screen opens. Login runs a fixed chain: resolve license control, create ModuleControl, validate
 * the database, load plug-ins, initialize and publish the DBSetting, adjust ADMIN's user type,
 * authenticate (showing a dialog if no ID was given), enforce password age and optionally register
 * with the network controller. Any failed step returns false, usually after showing a message.
 * Initialize and StaticInitialize each run their body at most once, guarded by myInitialized and
 * myStaticInitialized. CheckLoginUserType and LoginToNetworkController read the same
 * Users.UserType code, where "A" means account-only, "S" stock-only and anything else a full user.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Data;

using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Tools;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.Sales.Invoice;
using CYDETOR.TelroNex.Invoicing.Sales.DeliveryOrder;
using CYDETOR.TelroNex.Invoicing.Sales.CreditNote;
using CYDETOR.TelroNex.Invoicing.Sales.Quotation;
using CYDETOR.TelroNex.Invoicing.Sales.SalesOrder;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder;
using CYDETOR.TelroNex.UDF;
using DevExpress.XtraBars;
using CYDETOR.TelroNex.PlugIn;
using CYDETOR.TelroNex.BusinessFlow;
using CYDETOR.TelroNex.MainEntry;
using CYDETOR.Localization;
using System.Reflection;
using CYDETOR.TelroNex.GeneralMaint;
using DevExpress.Skins;
using CYDETOR.TelroNex.ARAP;
using System.Threading;
using DevExpress.UserSkins;
using DevExpress.Utils;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.GL;


namespace CYDETOR.TelroNex.MainEntry
{
	public partial class Startup
	{
        #region Methods
        /// <summary>
        /// Returns true only when every step passes; a false result means the chain stopped at the
        /// first failure, and some earlier steps such as plug-in loading and setting
        /// Application.DBSetting have already taken effect.
        /// </summary>
        internal bool Login(DBSetting dbSetting, string userID, string password, StartupLicenseControlType slcType, string dgServerName, int dgServerPort,
                            StartupPlugInOption loadPlugInOption, bool enableConcurrentNetworkUserChecking, bool isAccountantLicense, bool checkDongleLicense)
        {
            CYDETOR.TelroNex.LicenseControl.LicenseControlType licenseControl = GetLicenseControlTypeFromStartupLicenseControlType(dbSetting, slcType);
            // The dongle is consulted only when the caller asks for it and the resolved control is
            // standard; a LoadDongleInfo result of 1 switches license control off for the
            // ModuleControl created below.
            if (checkDongleLicense && licenseControl == LicenseControlType.StandardLicenseControl)
            {
                if (LoadDongleInfo(DBRegistry.Create(dbSetting), dgServerName, dgServerPort) == 1)
                {
                    licenseControl = LicenseControlType.NotLicenseControl;
                }
            }

            ModuleControl mc;
            // A failure to build ModuleControl ends the login before the database is validated or
            // any plug-in is loaded.
            try
            {
                mc = ModuleControl.Create(dbSetting, licenseControl, dgServerName, dgServerPort, isAccountantLicense);
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return false;
            }

            if (!ValidateDB(dbSetting))
                return false;

            // Set before plug-ins load, so script errors raised during loading or later are not
            // thrown as exceptions.
            Scripting.ScriptObject.ThrowScriptErrorException = false;
            // An express edition never loads plug-ins, whatever the caller passed in
            // loadPlugInOption.
            if (mc.ModuleController.ExpressEdition.Has)
            {
                LoadPlugIns(dbSetting, StartupPlugInOption.NoLoad);
            }
            else
            {
                LoadPlugIns(dbSetting, loadPlugInOption);
            }

            InitializeDBSetting(dbSetting);

            // Published before authentication, so the global setting stays assigned even if the
            // login is later refused.
            Application.DBSetting = dbSetting;
            // Uses the ID passed in, before any dialog; an empty ID skips the adjustment, because
            // only "ADMIN" is handled.
            CheckLoginUserType(dbSetting, userID, mc);
            try
            {
                // Remembers that the credentials came from the dialog: only then does a refused
                // login show a message, while a caller that supplied credentials just gets false.
                bool isAnonymous = userID == null || userID.Length == 0;
                if (userID == null || userID.Length == 0)
                {
                    using (CYDETOR.TelroNex.Authentication.FormLogin dlg = new CYDETOR.TelroNex.Authentication.FormLogin())
                    {
                        if (dlg.ShowDialog() != DialogResult.OK)
                        {
                            return false;
                        }
                        userID = dlg.UserID;
                        password = dlg.Password;
                    }
                }
                UserAuthentication userAuthentication = UserAuthentication.GetOrCreate(dbSetting);
                // Under an accountant license, "__ROOT" (any letter case) is allowed root access
                // and then goes through the normal Login call below; every other user under that
                // license is checked through the next branch instead.
                if (isAccountantLicense && string.Compare(userID, "__ROOT", true) == 0)
                {
                    userAuthentication.AllowRootLogin = true;
                }

                if (isAccountantLicense && string.Compare(userID, "__ROOT", true) != 0)
                {
                    // Calls the non-public instance method LoginWithEncryptedPassword(string,
                    // string) through reflection with the same ID and password, and treats a false
                    // result as a refused login, with no message.
                    if (!(bool)userAuthentication.GetType().GetMethod("LoginWithEncryptedPassword", BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] { typeof(string), typeof(string) }, null).Invoke(userAuthentication, new object[] { userID, password }))
                        return false;
                }
                else if (!userAuthentication.Login(userID, password))
                {
                    if (isAnonymous)
                    {
                        AppMessage.ShowErrorMessage(Localizer.GetString(LoginStringId.ErrorMessage_InvalidUserIDOrPassword));
                    }
                    return false;
                }
                // Runs only after a successful authentication; a false result, including one from
                // setting a new password, refuses the login.
                if (!CheckPasswordExpired(dbSetting, userID))
                    return false;

                // Network registration is skipped for accountant licenses and whenever concurrent
                // user checking is off.
                if (!isAccountantLicense && enableConcurrentNetworkUserChecking)
                    LoginToNetworkController(dbSetting, true);
            }
            catch (CYDETOR.Application.AppException ex)
            {
                // Only AppException is turned into a message and false here; any other exception
                // type propagates to the caller.
                AppMessage.ShowErrorMessage(ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// For the user "ADMIN" (any letter case), moves its stored type to one the license has
        /// seats for. Each branch fires only when the current type has zero seats, then tries the
        /// other two types in the order full, account-only, stock-only. Example: stored "F",
        /// NetworkUsers 0, AccountOnlyNetworkUsers 2 gives UPDATE to 'A' and an information
        /// message. If no other type has seats, nothing changes and no message is shown.
        /// </summary>
        private void CheckLoginUserType(DBSetting dbSetting, string userID, ModuleControl mc)
        {
            if (string.Compare(userID, "ADMIN", true) == 0)
            {
                try
                {
                    object userTypeObj = dbSetting.ExecuteScalar("SELECT UserType FROM Users WHERE UserID=?", new object[] { userID });
                    // A missing Users row leaves everything unchanged.
                    if (userTypeObj != null)
                    {
                        NetworkUserType userType;
                        // Any value other than "A" or "S", including "F", counts as a full user.
                        if (userTypeObj.ToString() == "A")
                            userType = NetworkUserType.AccountOnlyUser;
                        else if (userTypeObj.ToString() == "S")
                            userType = NetworkUserType.StockOnlyUser;
                        else
                            userType = NetworkUserType.FullUser;

                        bool changed = false;
                        // userType has exactly one value, so at most one of these three branches
                        // runs.
                        if (mc.ModuleController.NetworkUsers == 0 && userType == NetworkUserType.FullUser)
                        {
                            if (mc.ModuleController.AccountOnlyNetworkUsers > 0)
                            {
                                dbSetting.ExecuteNonQuery("UPDATE Users SET UserType='A' WHERE UserID=?", new object[] { userID });
                                changed = true;
                            }
                            else if (mc.ModuleController.StockOnlyNetworkUsers > 0)
                            {
                                dbSetting.ExecuteNonQuery("UPDATE Users SET UserType='S' WHERE UserID=?", new object[] { userID });
                                changed = true;
                            }
                            if (changed)
                            {
                                AppMessage.ShowInformationMessage(Localizer.GetString(MainEntryStringId.SwitchADMINFullUserType));
                            }
                        }
                        else if (mc.ModuleController.AccountOnlyNetworkUsers == 0 && userType == NetworkUserType.AccountOnlyUser)
                        {
                            if (mc.ModuleController.NetworkUsers > 0)
                            {
                                dbSetting.ExecuteNonQuery("UPDATE Users SET UserType='F' WHERE UserID=?", new object[] { userID });
                                changed = true;
                            }
                            else if (mc.ModuleController.StockOnlyNetworkUsers > 0)
                            {
                                dbSetting.ExecuteNonQuery("UPDATE Users SET UserType='S' WHERE UserID=?", new object[] { userID });
                                changed = true;
                            }
                            if (changed)
                            {
                                AppMessage.ShowInformationMessage(Localizer.GetString(MainEntryStringId.SwitchADMINAccountOnlyUserType));
                            }
                        }
                        else if (mc.ModuleController.StockOnlyNetworkUsers == 0 && userType == NetworkUserType.StockOnlyUser)
                        {
                            if (mc.ModuleController.NetworkUsers > 0)
                            {
                                dbSetting.ExecuteNonQuery("UPDATE Users SET UserType='F' WHERE UserID=?", new object[] { userID });
                                changed = true;
                            }
                            else if (mc.ModuleController.AccountOnlyNetworkUsers > 0)
                            {
                                dbSetting.ExecuteNonQuery("UPDATE Users SET UserType='A' WHERE UserID=?", new object[] { userID });
                                changed = true;
                            }
                            if (changed)
                            {
                                AppMessage.ShowInformationMessage(Localizer.GetString(MainEntryStringId.SwitchADMINStockOnlyUserType));
                            }
                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Maps the startup option onto the plug-in manager's option; any value other than the two
        /// tested here loads everything.
        /// </summary>
        private void LoadPlugIns(DBSetting dbSetting, StartupPlugInOption loadPlugInOption)
        {
            PlugInLoadOption loadOption = PlugInLoadOption.Full;
            if (loadPlugInOption == StartupPlugInOption.LoadDataConsistencyPlugIn)
            {
                loadOption = PlugInLoadOption.DataConsistencyChecking;
            }
            else if (loadPlugInOption == StartupPlugInOption.NoLoad)
            {
                loadOption = PlugInLoadOption.None;
            }
            PlugInManager.DefaultPlugInManager.Initialize(dbSetting, loadOption);
        }

        /// <summary>
        /// Forces a password change when the user's password is older than PasswordAge days. It
        /// returns true when there is no row or PasswordAge is zero or less. A null
        /// LastPasswordDate counts as expired. Whole days between today's midnight and the stored
        /// value are compared, so with age 30 a date 30 days back at midnight gives 30 and expires.
        /// A stored time of 10:00 on that date gives 29 days 14 hours, which counts as 29 and does
        /// not expire. Any exception returns false and so refuses the login.
        /// </summary>
        private bool CheckPasswordExpired(DBSetting dbSetting, string userID)
        {
            try
            {
                DataRow d = dbSetting.GetFirstDataRow("SELECT PasswordAge, LastPasswordDate FROM Users WHERE UserID=@UserID",
                    new System.Data.SqlClient.SqlParameter("@UserID", userID));
                if (d != null)
                {
                    int passwordAge = CYDETOR.Data.Convert.ToInt32(d["PasswordAge"]);
                    if (passwordAge > 0)
                    {
                        bool isPasswordExpired = false;
                        if (d["LastPasswordDate"] == DBNull.Value)
                        {
                            isPasswordExpired = true;
                        }
                        else
                        {
                            DateTime lastPasswordDate = CYDETOR.Data.Convert.ToDateTime(d["LastPasswordDate"]);
                            TimeSpan ts = DateTime.Today.Subtract(lastPasswordDate);
                            if (ts.Days >= passwordAge)
                            {
                                isPasswordExpired = true;
                            }
                        }
                        if (isPasswordExpired)
                        {
                            AppMessage.ShowMessage(Localizer.GetString(MainEntryStringId.ShowMsg_PasswordExpired));
                            // The result of the set-password form decides the login outcome.
                            return CYDETOR.TelroNex.GeneralMaint.UsersMaintenance.FormSetPassword.SetPassword(dbSetting, userID);
                        }
                    }
                    return true;
                }
                else
                {
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Replaces the process-wide network controller: any existing one is logged out first, then
        /// a new one is created for this database. When performLogin is set, it registers the
        /// currently authenticated user with the type read from Users, falling back to a full user
        /// when no row is found.
        /// </summary>
        private void LoginToNetworkController(DBSetting dbSetting, bool performLogin)
        {
            if (NetworkController.DefaultNetworkController != null)
            {
                NetworkController.DefaultNetworkController.Logout();
            }

            NetworkController.DefaultNetworkController = NetworkController.Create(dbSetting);

            if (performLogin)
            {
                NetworkUserType userType = NetworkUserType.FullUser;
                object userTypeObj = dbSetting.ExecuteScalar("SELECT UserType FROM Users WHERE UserId=?", new object[] { UserAuthentication.GetOrCreate(dbSetting).LoginUserID });
                if (userTypeObj != null)
                {
                    if (userTypeObj.ToString() == "A")
                        userType = NetworkUserType.AccountOnlyUser;
                    else if (userTypeObj.ToString() == "S")
                        userType = NetworkUserType.StockOnlyUser;
                    else
                        userType = NetworkUserType.FullUser;
                }

                NetworkController.DefaultNetworkController.Login(UserAuthentication.GetOrCreate(dbSetting).LoginUserID, userType);
            }
        }

        /// <summary>
        /// One-time process setup: UDF and access-right maps, report, document, UDF and
        /// business-flow registrations, data-error routing, skins, the thread form and global
        /// exception handlers. The flag is set first, so a later call skips everything even if a
        /// step here threw.
        /// </summary>
        private static void StaticInitialize()
        {
            if (!myStaticInitialized)
            {
                myStaticInitialized = true;
                AccountingUDFUtil.StaticInitialize();
                DefaultAccessRightMap.StaticInitialize();

                RegisterSystemReports();
                RegisterDocumentDispatcher();
                RegisterEditTempDocument();
                RegisterAfterSaveUDF();

                RegisterBusinessFlow();

                // Routes data-layer exceptions to this application's DataError.ExceptionHandler.
                CYDETOR.Data.DataError.AddExceptionHandler(new CYDETOR.Data.ExceptionHandlerDelegate(CYDETOR.TelroNex.Data.DataError.ExceptionHandler));
                SkinManager.EnableFormSkins();

                InitializeThreadForm();

                // Covers both UI-thread exceptions and unhandled exceptions from any thread in the
                // AppDomain.
                System.Windows.Forms.Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(StandardExceptionHandler.OnThreadException);
                AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(StandardExceptionHandler.UnhandledExceptionEventHandler);

                TelroNexReport.FixReportScriptEvent += new FixReportScriptEventHandler(TelroNexReport_FixReportScriptEvent);
            }
        }

        /// <summary>
        /// Sets the OEM before the static setup so the registrations run after it is in place, then
        /// adds the message filters and the icon; the instance flag prevents the filters from being
        /// added twice through this method.
        /// </summary>
        public void Initialize()
        {
            if (!myInitialized)
            {
                myInitialized = true;
                SetCurrentOEM();
                StaticInitialize();
                EnableDefaultMessageFilter(true);
                SetDefaultApplicationIcon();
            }
        }

        /// <summary>
        /// Virtual so a derived startup can supply a different OEM before the static setup runs.
        /// </summary>
        protected virtual void SetCurrentOEM()
        {
            OEM.SetCurrentOEM(new OEM("TelroNex", "TelroNex Accounting", "Accounting"));
        }

        protected virtual void SetDefaultApplicationIcon()
        {
            SetApplicationIcon(GetDefaultTelroNexAccountingIcon());
        }

        /// <summary>
        /// Reads the saved skin from the user setting "Skin.setting"; a load error, a missing file
        /// or a null result all fall back to a new LoginSetting. The per-thread font handler is
        /// subscribed before ThreadForm.Initialize is called.
        /// </summary>
        private static void InitializeThreadForm()
        {
            LoginSetting skinSetting = null;
            try
            {
                skinSetting = (LoginSetting)PersistenceUtil.LoadUserSetting("Skin.setting");
            }
            catch
            {
            }
            if (skinSetting == null)
            {
                skinSetting = new LoginSetting();
            }

            ThreadForm.InitThreadStatic += new MethodInvoker(ThreadForm_InitThreadStatic);
            ThreadForm.SkinName = skinSetting.SkinName;
            ThreadForm.Initialize();
        }

        private static void ThreadForm_InitThreadStatic()
        {
            // A Chinese UI culture keeps Control.DefaultFont for bars and menus, while all other
            // cultures get Tahoma 8 pt.
            if (System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "zh")
            {
                DevExpress.XtraBars.BarAndDockingController.Default.AppearancesBar.BarAppearance.SetFont(Control.DefaultFont);
                DevExpress.XtraBars.BarAndDockingController.Default.AppearancesBar.MainMenuAppearance.SetFont(Control.DefaultFont);
                DevExpress.XtraBars.BarAndDockingController.Default.AppearancesBar.SubMenu.AppearanceMenu.SetFont(Control.DefaultFont);
            }
            else
            {
                Font font = new Font("Tahoma", 8.0f, FontStyle.Regular, GraphicsUnit.Point, 0);
                DevExpress.XtraBars.BarAndDockingController.Default.AppearancesBar.BarAppearance.SetFont(font);
                DevExpress.XtraBars.BarAndDockingController.Default.AppearancesBar.MainMenuAppearance.SetFont(font);
                DevExpress.XtraBars.BarAndDockingController.Default.AppearancesBar.SubMenu.AppearanceMenu.SetFont(font);
            }
            // Applied in both cases, so DevExpress appearances default to Tahoma even when the
            // bars keep the system font.
            AppearanceObject.DefaultFont = new Font("Tahoma", 8.0f, FontStyle.Regular, GraphicsUnit.Point, 0);
        }

        /// <summary>
        /// Sets the icon in both Application holders, so both see the same icon.
        /// </summary>
        protected internal void SetApplicationIcon(Icon applicationIcon)
        {
            Application.Icon = applicationIcon;
            CYDETOR.Application.Properties.Icon = applicationIcon;
        }

        /// <summary>
        /// Adds or removes all three filters together; the enter-key, submit-error and main-page
        /// filters are never toggled separately here.
        /// </summary>
        public static void EnableDefaultMessageFilter(bool enable)
        {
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
        #endregion
        

        /// <summary>
        /// Loads the icon embedded as "CYDETOR.TelroNex.MainEntry.Accounting.ico"; a missing
        /// resource or unreadable stream yields null, which SetDefaultApplicationIcon then assigns
        /// as the icon.
        /// </summary>
        private static Icon GetDefaultTelroNexAccountingIcon()
        {
            Icon icon = null;
            try
            {
                System.IO.Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("CYDETOR.TelroNex.MainEntry.Accounting.ico");
                if (stream != null)
                {
                    icon = new Icon(stream);
                }
            }
            catch
            {
            }
            return icon;
        }
    }
}
