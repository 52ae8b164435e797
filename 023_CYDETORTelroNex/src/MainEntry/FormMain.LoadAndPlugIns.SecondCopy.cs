/*
 * Builds the main screen when it loads, attaches plug-in menus to the menu bar, and manages
 * shutdown and logout. FormMain_Load creates the home page and runs the module controller's
 * startup step. It loads system reports and, outside the Express edition, installs plug-in menus
 * through PlugInManager events. It then shows licence, module and policy notices. Plug-in menus
 * are inserted in front of a moving anchor link, which the install and uninstall handlers keep up
 * to date. Visibility for plug-in menus comes from PlugInInfo, IMenuItem access rights or
 * MenuItemAttribute data. Inquiry requests open or reuse an inquiry form and then pass it the code
 * to look up.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.ServiceModel;
using System.Diagnostics;
using System.Windows.Forms;
using CYDETOR.TelroNex.Controller;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.HomePage;
using CYDETOR.TelroNex.Notification;
using DevExpress.XtraBars;
using CYDETOR.TelroNex.PlugIn;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Stock.ItemInquiry;
using CYDETOR.TelroNex.GL.AccountInquiry;
using CYDETOR.TelroNex.Tools;
using CYDETOR.TelroNex.GL;
using CYDETOR.Misc;
using CYDETOR.Application;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.RegistryID.AccountBookControl;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.RegistryID.SystemOptionPolicy;
using DevExpress.XtraEditors;
using System.Runtime.Remoting;
using MenuItem = CYDETOR.TelroNex.PlugIn.MenuItem;

namespace CYDETOR.TelroNex.MainEntry {
    /// <summary>
    /// TelroNex Main Program's Main Screen
    /// </summary>
    public partial class FormMain : DevExpress.XtraEditors.XtraForm {
        /// <summary>
        /// Handle the visibility of the plugin menu
        /// </summary>
        /// <param name="plugInsMenu"></param>
        private void SetPlugInsMenuVisibility(BarSubItem plugInsMenu) {
            // Only the top-level plug-in submenus built by InstallPlugInMenu carry a PlugInInfo
            // tag, so nested submenus built by InstallMenu skip this step and keep their own
            // visibility.
            if (plugInsMenu.Tag is PlugInInfo) {
                PlugInInfo plugInInfo = (PlugInInfo)plugInsMenu.Tag;
                plugInsMenu.Visibility = XtraBarsUtils.ToBarItemVisibility(plugInInfo.Visible);
            }
            // Walks every link and recurses into nested submenus, so a whole plug-in tree is
            // refreshed in one call.
            for (int i = 0; i < plugInsMenu.ItemLinks.Count; i++) {
                if (plugInsMenu.ItemLinks[i].Item is BarSubItem) {
                    SetPlugInsMenuVisibility((BarSubItem)plugInsMenu.ItemLinks[i].Item);
                } else {
                    // Every link that is not a BarSubItem must be a BarButtonItem, or this cast
                    // throws. InstallMenu always builds one of these two kinds.
                    BarButtonItem barBtnPlugIn = (BarButtonItem)plugInsMenu.ItemLinks[i].Item;
                    MenuItem menuItem = (MenuItem)barBtnPlugIn.Tag;
                    // Buttons with no MenuItem tag or no ReferenceType are left as they are.
                    if (menuItem != null && menuItem.ReferenceType != null) {
                        if (menuItem.IMenuItem != null) {
                            // An empty VisibleAccessRight means there is no restriction, so the
                            // button is always shown. Otherwise the current user's access right
                            // decides.
                            if (menuItem.IMenuItem.VisibleAccessRight.Length > 0) {
                                barBtnPlugIn.Visibility = XtraBarsUtils.ToBarItemVisibility(myUserAuthentication.AccessRight.IsAccessible(menuItem.IMenuItem.VisibleAccessRight));
                            } else {
                                barBtnPlugIn.Visibility = BarItemVisibility.Always;
                            }
                        } else {
                            // For attribute-based plug-ins, a public static parameterless
                            // GetTelroNexMenuItemVisibility returning bool takes precedence over
                            // the attribute's access right. Types without MenuItemAttribute keep
                            // their current visibility.
                            Type t = menuItem.ReferenceType;
                            Type attributeType = typeof(MenuItemAttribute);
                            object[] attributes = t.GetCustomAttributes(attributeType, false);
                            if (attributes.Length > 0) {
                                MethodInfo mi = t.GetMethod("GetTelroNexMenuItemVisibility", BindingFlags.Static | BindingFlags.Public);
                                // The method is used only if it has exactly this shape: bool
                                // return type and no parameters. If any part differs, the
                                // attribute's access right is used instead.
                                if (mi != null && mi.ReturnType == typeof(bool) && mi.GetParameters().Length == 0) {
                                    barBtnPlugIn.Visibility = XtraBarsUtils.ToBarItemVisibility((bool)(mi.Invoke(null, null)));
                                } else {
                                    // Only the first MenuItemAttribute is read, because the lookup
                                    // ignores inherited attributes and takes index 0.
                                    MenuItemAttribute att = (MenuItemAttribute)attributes[0];
                                    if (att.VisibleAccessRight.Length > 0) {
                                        barBtnPlugIn.Visibility = XtraBarsUtils.ToBarItemVisibility(myUserAuthentication.AccessRight.IsAccessible(att.VisibleAccessRight));
                                    } else {
                                        barBtnPlugIn.Visibility = BarItemVisibility.Always;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Register Execute Functions
        /// </summary>
        public void RegisterExecuteFunctions() {
            // The helper registers its functions first, and then the form registers its own
            // handlers. Through CommandCenter, other parts of the program can exit, open options
            // or start an inquiry without a reference to this form.
            myMainFormHelper.RegisterExecuteFunctions();
            CommandCenter.RegisterExitApplicationDelegate(new ExecuteCommandDelegate(ExitApplication));
            CommandCenter.RegisterOptionsDelegate(new ExecuteCommandDelegate(Options));
            CommandCenter.RegisterInitializeOptionsDelegate(new ExecuteOptionsNodeCommandDelegate(InitializeOptions));
            CommandCenter.RegisterInquireStockItemDelegate(new ExecuteInquiryDelegate(InquireStockItem));
            CommandCenter.RegisterInquireAccountDelegate(new ExecuteInquiryDelegate(InquireAccount));
        }

        private void FormMain_Load(object sender, System.EventArgs e) {
            // Every ThreadForm opened from now on is initialised by the helper's InitForm unless
            // it supplies its own init function.
            ThreadForm.DefaultInitFormFunc = new ThreadForm.InitForm(myMainFormHelper.InitForm);
            // Access-right caching is on only while the home page is built. The finally block
            // turns it off even if construction throws, so later checks read current rights.
            myUserAuthentication.AccessRight.UseCache = true;
            try {
                // The home page receives the helper's New, List and Report functions as callbacks.
                // Its panel is then placed inside pnlMain.
                myHomePage = new FormHome(myDBSetting, new Execute(myMainFormHelper.NewFunction), new Execute(myMainFormHelper.ListFunction), new Execute(myMainFormHelper.ReportFunction));
                myHomePage.Initialize();
                myHomePage.MainPanel.Parent = pnlMain;
            } finally {
                myUserAuthentication.AccessRight.UseCache = false;
            }

            ModuleController mc = ModuleControl.GetOrCreate(myDBSetting).ModuleController;
            // Registers InvokeModuleFeature so that module changes re-run SetFunctionVisibility on
            // the UI thread.
            mc.AddListener(new ModuleControllerListenerDelegate(InvokeModuleFeature), this);
            // The name of a non-public instance method on the module controller is decrypted at
            // run time and then called through reflection.
            string realInvokeFunctionName = DBUtils.DecryptDDL(new byte[] { 47, 8, 118, 10, 168, 152, 123, 167, 55, 172, 156, 9, 59, 225, 58, 15, 53, 185, 20, 131, 208, 210, 25, 89, 55, 223, 125, 249, 232, 236, 182, 129, 117, 57, 173, 26, 232, 57, 182, 181, 38, 145, 155, 75, 117, 76, 107, 208 });
            MethodInfo realInvokeFunction = mc.GetType().GetMethod(realInvokeFunctionName, BindingFlags.Instance | BindingFlags.NonPublic);
            try {
                // Reflection wraps any exception the method throws in a TargetInvocationException.
                // The handler logs the inner exception, emails the error log, and rethrows the
                // inner exception, which stops loading.
                realInvokeFunction.Invoke(mc, null);
            } catch (TargetInvocationException ex) {
                if (ex.InnerException != null) {
                    StandardExceptionHandler.WriteExceptionToErrorLog(ex.InnerException, "CYDETOR.TelroNex.MainEntry.FormMain:TargetInvocationException");
                    ErrorLog.EmailErrorLogToTelroNexError("TargetInvocationException at CYDETOR.TelroNex.MainEntry.FormMain", "See the attachment.");
                    throw ex.InnerException;
                } else {
                    throw;
                }
            }
            notifyIcon1.Icon = Icon;
            try {
                // Every .asr file directly in the startup folder, not in subfolders, is registered
                // as a system report. Any failure here is swallowed so that loading continues.
                foreach (string fileName in Directory.GetFiles(PathHelper.GetStartupFile(""), "*.asr", SearchOption.TopDirectoryOnly)) {
                    PlugInManager.AddSystemReport(fileName);
                }
            } catch {
            }
            if (mc.IsRegistered) {
                ApplicationEdition regEdition = CurrentApplicationEdition.Edition;
                // Debug builds are compared as if they were Professional.
                if (regEdition == ApplicationEdition.Debug)
                    regEdition = ApplicationEdition.Professional;
                // The notice appears only when the running edition is Express and the registered
                // edition differs. Example: running Express with a Professional registration gives
                // regEdition Express, which differs from Professional, so the user is told the
                // program opened as Express.
                if (regEdition != CurrentApplicationEdition.RegisteredEdition && CurrentApplicationEdition.Edition == ApplicationEdition.Express) {
                    string reg = Enum.GetName(typeof(ApplicationEdition), CurrentApplicationEdition.RegisteredEdition);
                    AppMessage.ShowInformationMessage(Localizer.GetString(MainEntryStringId.ShowMsg_OpenAsExpressEdition, reg));
                }
            }
            // Plug-ins are not loaded in the Express edition. Errors collected while loading
            // plug-in assemblies are shown together in one message.
            if (!mc.ExpressEdition.Has) {
                string loadPluErrors = PlugInManager.DefaultPlugInManager.LoadPlugInAssemblyErrors;
                if (loadPluErrors.Length > 0) {
                    AppMessage.ShowErrorMessage(loadPluErrors);
                }
                // The anchor defaults to the first bar link and is replaced by the General
                // Maintenance link if that menu is found. If it is found more than once, the last
                // match wins.
                myPlugInDefaultBeforeLink = bar1.LinksPersistInfo[0].Link;
                for (int i = 0; i < bar1.LinksPersistInfo.Count; i++) {
                    if (bar1.LinksPersistInfo[i].Item == barMenuGeneralMaintenance) {
                        myPlugInDefaultBeforeLink = bar1.LinksPersistInfo[i].Link;
                    }
                }
                myPlugInBeforeLink = myPlugInDefaultBeforeLink;
                // Both handlers are subscribed before InstallAllPlugInMenu runs, so every plug-in
                // that gets installed reaches InstallPlugInMenu.
                PlugInManager.DefaultPlugInManager.InstallMenuEvent += new InstallMenuEventHandler(InstallPlugInMenu);
                PlugInManager.DefaultPlugInManager.UninstallMenuEvent += new UninstallMenuEventHandler(UninstallPlugInMenu);
                PlugInManager.DefaultPlugInManager.InstallAllPlugInMenu();
            }
            // Runs after plug-in menus are installed, so the new menus exist when function
            // visibility is set.
            SetFunctionVisibility();

            try {
                // A failure while checking temporary documents is ignored so that startup is not
                // blocked.
                FormTempDocument.CheckTempDocument(myDBSetting);
            } catch {
            }

            TransactionControl.ShowTransactionCountNotifier(myDBSetting);
            myNotifMonitor = new NotifMonitor(myDBSetting);
            myNotifMonitor.Interval = 15;
            myNotifMonitor.Callback += new CallbackEventHandler(notifMonitor_Callback);
            // The monitor starts only after its interval and callback are set.
            myNotifMonitor.Start();

            // When the database version check reports that the document numbering format was
            // upgraded, the user is told and the maintenance screen opens.
            if (DBVersionChecker.OpenDocNoFormatMaint) {
                AppMessage.ShowMessage(Localizer.GetString(MainEntryStringId.ShowMsg_AutomaticallyUpgradedDocumentNumberingFormat));
                myMainFormHelper.DocumentNumberFormatMaintenance();
            }
            // If the account book holds UDF rows but the UDF module is not licensed, the user gets
            // a warning. The query result is cast to int, and any failure, including the query, is
            // ignored.
            if (!myModuleControl.ModuleController.UDF.Has) {
                try {
                    if ((int)myDBSetting.ExecuteScalar("SELECT COUNT(*) FROM UDF") > 0) {
                        AppMessage.ShowInformationMessage(OEM.GetCurrentOEM().ProductName + " has found some User Defined Fields (UDF) in this account book, however, this account book does not has UDF module. So all UDF function will not work properly.");
                    }
                } catch {
                }
            }
            // Works the same way as the UDF check, this time for UserScript rows when the
            // Scripting module is absent.
            if (!myModuleControl.ModuleController.Scripting.Has) {
                try {
                    if ((int)myDBSetting.ExecuteScalar("SELECT COUNT(*) FROM UserScript") > 0) {
                        AppMessage.ShowInformationMessage(OEM.GetCurrentOEM().ProductName + " has found some Scripting code in this account book, however, this account book does not has Scripting module. So all Scripting logic will not function.");
                    }
                } catch {
                }
            }
            // Stops the startup profiler and reports the first-time start entry.
            myProfiler.Stop(Localizer.GetString(MainEntryStringId.Code_FirstTimeStart));
            // Runs only for registered copies whose licensed country is not Malaysia. A negative
            // countryIndex means the local currency maps to no country, and any other index must
            // equal the country enum value.
            if (myModuleControl.ModuleController.IsRegistered && myModuleControl.ModuleController.Country != CountryOption.CO_Malaysia) {
                int countryIndex = SystemCurrency.GetCountryOptionIndex(myGeneralSetting.LocalCurrencyCode);
                if (countryIndex < 0 || countryIndex != (int)myModuleControl.ModuleController.Country) {
                    AppMessage.ShowInformationMessage(Localizer.GetString(MainEntryStringId.InvalidLicenseOnSystemCurrency, CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode));
                    int licenseControlType = DBRegistry.Create(myDBSetting).GetInt32(new LicenseControlType());
                    // A licence control type outside 0 to 1 is treated as 0. The registration
                    // wizard opens only for type 0 and only for users with
                    // TOOLS_REGISTRATION_OPEN.
                    if (licenseControlType < 0 || licenseControlType > 1)
                        licenseControlType = 0;
                    if (licenseControlType == 0 && myUserAuthentication.AccessRight.IsAccessible("TOOLS_REGISTRATION_OPEN")) {
                        using (FormRegistrationWizard frmRegWizard = new FormRegistrationWizard(myDBSetting, true)) {
                            frmRegWizard.ShowDialog();
                        }
                    }
                }
            }
            if (!myModuleControl.ModuleController.ExpressEdition.Has) {
                // Skipped in the Express edition, and skipped for POS setups that lack the main
                // module.
                if (!myModuleControl.ModuleController.POS.Enable || myModuleControl.ModuleController.IsMainModuleEnable()) {
                    // BeginInvoke posts the policy check to the message queue, so it runs after
                    // Load returns and the main form is up.
                    this.BeginInvoke(new MethodInvoker(FirstTimeCheckSystemOptionPolicy));
                }
            }
            AccessRightMap.RefreshAccessRightMap();
            // Background threads start last, after all startup dialogs have been handled.
            myMainFormThreadHelper.StartPeriodicallyCheckDatabaseInScheduledBackupThread();
            myMainFormThreadHelper.StartCheckUnknownTaxRegisteredDebtorThread();
        }

        /// <summary>
        /// Uninstall plug in menu, this function should be invoked by PlugInManager
        /// </summary>
        /// <param name="piInfo">plug info structure</param>
        private void UninstallPlugInMenu(PlugInInfo piInfo) {
            // With no anchor link there is no plug-in bar to search, so nothing is removed.
            if (myPlugInBeforeLink != null) {
                // Searches the bar's links from the end for the first one whose item is tagged
                // with this PlugInInfo. Only that one link is removed.
                for (int i = myPlugInBeforeLink.Bar.LinksPersistInfo.Count - 1; i >= 0; i--) {
                    if (myPlugInBeforeLink.Bar.LinksPersistInfo[i].Item != null) {
                        if (myPlugInBeforeLink.Bar.LinksPersistInfo[i].Item.Tag == piInfo) {
                            // If the link being removed is the current anchor, the anchor moves to
                            // the next link first. If it is the last link, the anchor resets to
                            // the default.
                            if (myPlugInBeforeLink.Equals(myPlugInBeforeLink.Bar.LinksPersistInfo[i].Link)) {
                                if (i < myPlugInBeforeLink.Bar.LinksPersistInfo.Count - 1) {
                                    myPlugInBeforeLink = myPlugInBeforeLink.Bar.LinksPersistInfo[i + 1].Link;
                                } else {
                                    myPlugInBeforeLink = myPlugInDefaultBeforeLink;
                                }
                            }
                            myPlugInBeforeLink.Bar.RemoveLink(myPlugInBeforeLink.Bar.LinksPersistInfo[i].Link);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Install plug in menu, this function is for PlugInManager delegate only
        /// </summary>
        /// <param name="piInfo">plug in infomation structure</param>
        private void InstallPlugInMenu(PlugInInfo piInfo) {
            BarSubItem barBtnPlugInSubMenu = new BarSubItem();
            barBtnPlugInSubMenu.Caption = piInfo.MenuCaption;
            barBtnPlugInSubMenu.Tag = piInfo;
            // The new submenu is inserted before the current anchor. The link returned becomes the
            // anchor for the next plug-in's menu.
            myPlugInBeforeLink = bar1.InsertItem(myPlugInBeforeLink, barBtnPlugInSubMenu);
            MenuItem[] items = piInfo.MenuItems.ToArray();
            InstallMenu(barBtnPlugInSubMenu, items);
        }

        /// <summary>
        /// Recursively Install Plug in Item/SubMenu into MenuBar
        /// </summary>
        /// <param name="menu">The Main Menu</param>
        /// <param name="mItems">Sub Menu items</param>
        private void InstallMenu(BarSubItem menu, MenuItem[] mItems) {
            // Array.Sort reorders mItems in place, in the order MenuItemComparer defines. Each
            // nesting level is sorted on its own.
            MenuItemComparer mic = new MenuItemComparer();
            Array.Sort(mItems, mic);
            foreach (MenuItem i in mItems) {
                // Sub-menus get a fresh item id from the bar manager and are filled recursively.
                // They carry no Tag, so SetPlugInsMenuVisibility does not apply PlugInInfo
                // visibility to them.
                if (i.IsSubMenu) {
                    BarSubItem barBtnPlugInSubMenu = new BarSubItem();
                    barBtnPlugInSubMenu.Caption = i.MenuCaption;
                    barBtnPlugInSubMenu.Id = menu.Manager.GetNewItemId();
                    MenuItem[] subItems = i.SubItems.ToArray();
                    menu.AddItem(barBtnPlugInSubMenu).BeginGroup = i.BeginNewGroup;
                    // Adding any child makes the parent visible, so an empty parent keeps its old
                    // visibility.
                    if (menu.Visibility != BarItemVisibility.Always) {
                        menu.Visibility = BarItemVisibility.Always;
                    }
                    InstallMenu(barBtnPlugInSubMenu, subItems);
                } else {
                    BarButtonItem barBtnPlugIn = new BarButtonItem();
                    barBtnPlugIn.Caption = i.MenuCaption;
                    barBtnPlugIn.Id = menu.Manager.GetNewItemId();
                    // The MenuItem is stored in Tag, and both the click handlers and
                    // SetPlugInsMenuVisibility read it from there.
                    barBtnPlugIn.Tag = i;
                    // The click handler depends on the item type. Items without an IMenuItem are
                    // handled by the helper. Items with one are handled by the interface handler,
                    // which checks access first.
                    if (i.IMenuItem == null) {
                        barBtnPlugIn.ItemClick += new ItemClickEventHandler(PlugInsMenu_ItemClick);
                    } else {
                        barBtnPlugIn.ItemClick += new ItemClickEventHandler(PlugInsMenuInterfaceType_ItemClick);
                    }
                    menu.AddItem(barBtnPlugIn).BeginGroup = i.BeginNewGroup;
                    if (menu.Visibility != BarItemVisibility.Always) {
                        menu.Visibility = BarItemVisibility.Always;
                    }
                }
            }
        }

        /// <summary>
        /// Handle Click Event for Non-IMenuItem style
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Items event argument</param>
        private void PlugInsMenu_ItemClick(object sender, ItemClickEventArgs e) {
            // The helper reads the clicked item's MenuItem from the event arguments.
            myMainFormHelper.InvokePlugInsMenuItem(e);
        }

        /// <summary>
        /// Handle Click Event for IMenuItem style
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Items event argument</param>
        private void PlugInsMenuInterfaceType_ItemClick(object sender, ItemClickEventArgs e) {
            if (e.Item.Tag != null && e.Item.Tag is MenuItem) {
                MenuItem plugInMenuItem = (MenuItem)e.Item.Tag;
                if (plugInMenuItem != null && plugInMenuItem.IMenuItem != null) {
                    // An empty OpenAccessRight skips the check. If the user fails the check,
                    // nothing runs. The second argument, true, is passed to the access check with
                    // the right.
                    if (plugInMenuItem.IMenuItem.OpenAccessRight.Length > 0) {
                        if (!myUserAuthentication.AccessRight.IsAccessible(plugInMenuItem.IMenuItem.OpenAccessRight, true))
                            return;
                    }
                    // The plug-in receives the helper and the database setting so it can use
                    // main-screen functions and data.
                    plugInMenuItem.IMenuItem.MenuItemClick(myMainFormHelper, this.myDBSetting);
                }
            }
        }

        private void FirstTimeCheckSystemOptionPolicy() {
            // The form may close before this posted call runs, or authentication may not exist, so
            // a null access right ends it.
            if (myUserAuthentication.AccessRight == null) {
                return;
            }
            try {
                // Skipped entirely when a ForAcademic file sits in the startup folder.
                if (!File.Exists(PathHelper.GetStartupFile("ForAcademic"))) {
                    if (myUserAuthentication.AccessRight.IsAccessible("TOOLS_SOP_OPEN", false)) {
                        SetSystemOptionPolicy id = new SetSystemOptionPolicy();
                        DBRegistry registry = DBRegistry.Create(myDBSetting);
                        if (!registry.GetBoolean(id)) {
                            AppMessage.ShowInformationMessage(Localizer.GetString(MainEntryStringId.ShowMsg_SystemOptionPolicyNotYetSet, OEM.GetCurrentOEM().ProductName));
                            // The flag is saved as true before the policy screen opens, so the
                            // notice appears at most once per account book even if the user
                            // cancels.
                            id.NewValue = true;
                            registry.SetValue(id);
                            this.SystemOptionPolicy();
                        }
                    }
                }
            } catch (AppException x) {
                AppMessage.ShowErrorMessage(x.Message);
            }
        }

        private void InvokeAccessRightChanged() {
            // Does nothing before the window handle exists or after disposal. Calls from other
            // threads are posted to the UI thread.
            if (this.IsHandleCreated && !this.IsDisposed) {
                if (this.InvokeRequired) {
                    this.BeginInvoke(new MethodInvoker(SetFunctionVisibility));
                } else {
                    SetFunctionVisibility();
                }
            }
        }

        private void InvokeModuleFeature(ModuleController controller) {
            // This is the module controller listener registered in FormMain_Load. It marshals to
            // the UI thread in the same way as InvokeAccessRightChanged.
            if (this.IsHandleCreated && !this.IsDisposed) {
                if (this.InvokeRequired) {
                    this.BeginInvoke(new MethodInvoker(SetFunctionVisibility));
                } else {
                    SetFunctionVisibility();
                }
            }
        }

        private void FormMain_FormClosing(object sender, FormClosingEventArgs e) {
            // During a Windows shutdown every prompt is skipped and the code goes straight to
            // closing the child forms.
            if (e.CloseReason != CloseReason.WindowsShutDown) {
                if (myAskExitConfirmation) {
                    bool promptBackupBeforeExit = false;
                    try {
                        // If the registry read fails, promptBackupBeforeExit stays false and the
                        // plain exit confirmation is used.
                        promptBackupBeforeExit = DBRegistry.Create(myDBSetting).GetBoolean(new PromptBackupBeforeExit());
                    } catch {
                    }
                    this.Activate();
                    if (promptBackupBeforeExit && myUserAuthentication.AccessRight.IsAccessible("TOOLS_BACKUP_OPEN", false)) {
                        FormExitPrompt formExitPrompt = new FormExitPrompt(myDBSetting);
                        // Cancelling the backup prompt, or declining the confirmation, keeps the
                        // application open.
                        if (formExitPrompt.ShowDialog() == DialogResult.Cancel) {
                            e.Cancel = true;
                            return;
                        }
                    } else {
                        if (!AppMessage.ShowConfirmMessage(Localizer.GetString(MainEntryStringId.ConfirmMsg_ExitApplication))) {
                            e.Cancel = true;
                            return;
                        }
                    }
                }
                // Users of an accountant licence are offered a sign-out. A failed sign-out, or an
                // exception, cancels the close.
                if (ModuleControl.GetOrCreate(myDBSetting).IsAccountantLicense) {
                    if (AppMessage.ShowConfirmMessage(Localizer.GetString(MainEntryStringId.ConfirmMsg_SignOutAccountantLicense))) {
                        try {
                            AccountantLicenseHelper helper = new AccountantLicenseHelper();
                            if (!helper.SignOutAccountant()) {
                                e.Cancel = true;
                                return;
                            }
                            try {
                                // After sign-out, accountant login is switched off in the saved
                                // Login.setting. Errors here are ignored because sign-out has
                                // already succeeded.
                                LoginSetting setting = (LoginSetting)PersistenceUtil.LoadUserSetting("Login.setting");
                                if (setting != null) {
                                    setting.EnableAccountantLogin = false;
                                    PersistenceUtil.SaveUserSetting(setting, "Login.setting");
                                }
                            } catch {
                            }
                        } catch (Exception ex) {
                            AppMessage.ShowErrorMessage(ex.Message);
                            e.Cancel = true;
                            return;
                        }
                    }
                }
            }

            // Closing continues only if every ThreadForm agrees to close. The notification monitor
            // is then stopped and startup services are shut down.
            e.Cancel = !ThreadForm.CloseAllForms(this);
            if (!e.Cancel) {
                if (myNotifMonitor != null) myNotifMonitor.Stop();
                Startup.Default.Shutdown();
            } else {
                // After a refused close, the next attempt asks for confirmation again.
                myAskExitConfirmation = true;
            }
        }

        private void FormMain_Closed(object sender, EventArgs e) {
            // Logout happens if it was already requested, if the user holds SYS_SEC_ALWAYS_LOGOUT,
            // or if that access check throws.
            if (!myNeedLogout) {
                if (myUserAuthentication.AccessRight != null) {
                    if (myUserAuthentication != null) {
                        try {
                            if (myUserAuthentication.AccessRight.IsAccessible("SYS_SEC_ALWAYS_LOGOUT")) {
                                myNeedLogout = true;
                            }
                        } catch {
                            myNeedLogout = true;
                        }
                    }
                }
            }

            if (myNeedLogout) {
                try {
                    // Errors during logout are ignored because the form is already closed.
                    myUserAuthentication.Logout();
                } catch {
                }
            }
        }

        private void FormMain_KeyUp(object sender, KeyEventArgs e) {
            // F9 moves focus to the home page inquiry box and marks the key as handled. F1 opens
            // the main-screen help topic.
            if (e.KeyCode == Keys.F9) {
                myHomePage.FocusInquiry();
                e.Handled = true;
            } else if (e.KeyCode == Keys.F1) {
                CYDETOR.TelroNex.Help.HelpProvider.ShowHelp(this, "Welcome_To_The_Main_Screen.htm");
            }
        }

        /// <summary>
        /// Go to Stock Inquiry
        /// </summary>
        /// <param name="itemCode">The stock item code to inquire</param>
        private void InquireStockItem(string itemCode) {
            Form formStockInquiry = ThreadForm.FindForm(typeof(FormItemInquiry));
            // If no inquiry form is open, one is started. The code then polls up to 20 times at
            // 500 ms, blocking this thread for up to about 10 seconds until the form exists with a
            // handle.
            if (formStockInquiry == null) {
                myMainFormHelper.StockItemInquiry();
                for (int i = 0; i < 20; i++) {
                    System.Threading.Thread.Sleep(500);
                    formStockInquiry = ThreadForm.FindForm(typeof(FormItemInquiry));
                    if (formStockInquiry != null && formStockInquiry.IsHandleCreated)
                        break;
                }
            }
            // If the form never appears, the request is dropped. Otherwise the form and code are
            // kept in fields for ShowFormItemInquiry, which runs later through BeginInvoke.
            if (formStockInquiry != null) {
                myFormItemInquiry = (FormItemInquiry)formStockInquiry;
                myInquiredItemCode = itemCode;
                this.BeginInvoke(new MethodInvoker(ShowFormItemInquiry));
            }
        }

        private void ShowFormItemInquiry() {
            // Inquire runs on the inquiry form's own thread through Invoke, with the item code
            // saved by InquireStockItem.
            myFormItemInquiry.Invoke(new ExecuteInquiryDelegate(myFormItemInquiry.Inquire), myInquiredItemCode);
            myFormItemInquiry.Show();
            myFormItemInquiry.BringToFront();
        }

        /// <summary>
        /// Go to Account Inquiry
        /// </summary>
        /// <param name="accNo">The Account No to inquire</param>
        private void InquireAccount(string accNo) {
            // Follows the same open-then-poll pattern as InquireStockItem, at most 20 tries of 500
            // ms, here for the account inquiry form.
            Form formStockInquiry = ThreadForm.FindForm(typeof(FormAccountInquiry));
            if (formStockInquiry == null) {
                myMainFormHelper.AccountInquiry();
                for (int i = 0; i < 20; i++) {
                    System.Threading.Thread.Sleep(500);
                    formStockInquiry = ThreadForm.FindForm(typeof(FormAccountInquiry));
                    if (formStockInquiry != null && formStockInquiry.IsHandleCreated)
                        break;
                }
            }
            if (formStockInquiry != null) {
                myFormAccountInquiry = (FormAccountInquiry)formStockInquiry;
                myInquiredAccNo = accNo;
                this.BeginInvoke(new MethodInvoker(ShowFormAccountInquiry));
            }
        }

        private void ShowFormAccountInquiry() {
            // Uses the account number saved by InquireAccount, running Inquire on the inquiry
            // form's thread.
            myFormAccountInquiry.Invoke(new ExecuteInquiryDelegate(myFormAccountInquiry.Inquire), myInquiredAccNo);
            myFormAccountInquiry.Show();
            myFormAccountInquiry.BringToFront();
        }

        /// <summary>
        /// Exit Application
        /// </summary>
        private void ExitApplication() {
            // BeginInvoke posts CloseForm, so the caller returns before closing starts, and the
            // close runs on the UI thread.
            this.BeginInvoke(new MethodInvoker(CloseForm));
        }

        #region MenuItem Event Handler

        /// <summary>
        /// Each menu handler below forwards to the matching helper function, which opens its
        /// screen.
        /// </summary>
        private void barDebtorAging_ItemClick(object sender, ItemClickEventArgs e) {
            myMainFormHelper.DebtorAging();
        }

        private void barDebtorBalance_ItemClick(object sender, ItemClickEventArgs e) {
            myMainFormHelper.DebtorBalance();
        }

        private void barDebtorStatement_ItemClick(object sender, ItemClickEventArgs e) {
            myMainFormHelper.DebtorStatement();
        }

        private void barDebtorCollection_ItemClick(object sender, ItemClickEventArgs e) {
            myMainFormHelper.DebtorCollection();
        }

        private void barButtonItem15_ItemClick(object sender, ItemClickEventArgs e) {
            myMainFormHelper.CompanyProfileMaintenance();
            // After company profile maintenance, the database information shown on the main screen
            // is refreshed synchronously.
            this.Invoke(new MethodInvoker(UpdateDatabaseInfo));
        }

        private void barButtonItem21_ItemClick(object sender, ItemClickEventArgs e) {
            myMainFormHelper.AccountTypeMaintenance();
        }

        private void barButtonItem2_ItemClick(object sender, ItemClickEventArgs e) {
            myMainFormHelper.JournalTypeMaintenance();
        }

        private void barButtonItem3_ItemClick(object sender, ItemClickEventArgs e) {
            myMainFormHelper.AreaMaintenance();
        }

        private void barButtonItem4_ItemClick(object sender, ItemClickEventArgs e) {
            myMainFormHelper.CurrencyMaintenance();
        }

        private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e) {
            myMainFormHelper.CashBookEntry();
        }

        private void barButtonItem5_ItemClick(object sender, ItemClickEventArgs e) {
            myMainFormHelper.JournalEntry();
        }

        private void barButtonItem76_ItemClick(object sender, ItemClickEventArgs e) {
            myMainFormHelper.BankReconciliation();
        }

        private void barButtonItem6_ItemClick(object sender, ItemClickEventArgs e) {
            myMainFormHelper.Quotation();
        }

        private void barButtonItem8_ItemClick(object sender, ItemClickEventArgs e) {
            myMainFormHelper.SalesAgentMaintenance();
        }

        private void barButtonItem34_ItemClick(object sender, ItemClickEventArgs e) {
            myMainFormHelper.PurchaseAgentMaintenance();
        }

        private void barButtonItem7_ItemClick(object sender, ItemClickEventArgs e) {
            myMainFormHelper.ItemMaintenance();
        }

        private void barButtonItem9_ItemClick(object sender, ItemClickEventArgs e) {
            myMainFormHelper.DebtorMaint();
        }

        private void barButtonItem10_ItemClick(object sender, ItemClickEventArgs e) {
            myMainFormHelper.CreditorMaint();
        }

        private void barBtnFooterMaintenance_ItemClick(object sender, ItemClickEventArgs e) {
            myMainFormHelper.FooterMaintenance();
        }

        private void barButtonItem17_ItemClick(object sender, ItemClickEventArgs e) {
            myMainFormHelper.ItemGroupMaintenance();
        }

        private void barButtonItem51_ItemClick(object sender, ItemClickEventArgs e) {
            myMainFormHelper.ItemTypeMaintenance();
        }

        private void barButtonItem18_ItemClick(object sender, ItemClickEventArgs e) {
            myMainFormHelper.LocationMaintenance();
        }
        #endregion

    }
}
