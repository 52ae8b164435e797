/*
 * Loads the main window and runs its startup steps: it builds the home page, listens for module
 * changes, calls a module-controller routine found by reflection, loads system report templates,
 * installs plug-in menus, and warns about edition, currency, UDF and scripting mismatches. Plug-in
 * menus go into bar1 before a remembered link, myPlugInBeforeLink, which InstallPlugInMenu moves
 * to each new menu and UninstallPlugInMenu moves off a removed one. SetPlugInsMenuVisibility walks
 * that menu tree and sets each item's visibility from access rights or from the plug-in's own
 * static method. Closing asks for confirmation, an optional backup and an accountant sign-out,
 * then closes every thread form and shuts down. Stock and account inquiry requests open or reuse
 * an inquiry form and pass the code to it on the UI thread.
 */
using System;
using System.Data;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.HomePage;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Misc;
using CYDETOR.XtraUtils;
using DevExpress.XtraBars;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.GL.AccountInquiry;
using CYDETOR.TelroNex.Notification;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.RegistryID.AccountBookControl;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.RegistryID.SystemOptionPolicy;
using CYDETOR.TelroNex.PlugIn;
using System.IO;
using System.Threading;
using CYDETOR.TelroNex.Stock.ItemInquiry;
using CYDETOR.TelroNex.Tools;
using ApplicationEdition = CYDETOR.TelroNex.Controller.ApplicationEdition;
using LicenseControlType = CYDETOR.TelroNex.RegistryID.AccountBookControl.LicenseControlType;
using LicenseUpgradeType = CYDETOR.TelroNex.LicenseControl.LicenseControlType;

namespace CYDETOR.TelroNex.MainEntry
{
    public partial class FormMain : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Walks a plug-in menu recursively. Submenus are visited depth-first, and each button gets
        /// its visibility from the rights of its plug-in. A button whose tag is null, or whose
        /// MenuItem has no ReferenceType, keeps whatever visibility it already has, which
        /// InstallMenu leaves at its default.
        /// </summary>
        private void SetPlugInsMenuVisibility(BarSubItem plugInsMenu)
        {
            // InstallPlugInMenu tags only the top-level menu with PlugInInfo; nested submenus from
            // InstallMenu have no tag, so only the top level follows PlugInInfo.Visible.
            if (plugInsMenu.Tag is PlugIn.PlugInInfo)
            {
                PlugIn.PlugInInfo piInfo = (PlugIn.PlugInInfo)plugInsMenu.Tag;
                plugInsMenu.Visibility = piInfo.Visible.ToBarItemVisibility();
            }
            for (int i = 0; i < plugInsMenu.ItemLinks.Count; i++)
            {
                if (plugInsMenu.ItemLinks[i].Item is BarSubItem)
                {
                    SetPlugInsMenuVisibility((BarSubItem)plugInsMenu.ItemLinks[i].Item);
                }
                else
                {
                    // Every link that is not a BarSubItem is treated as a BarButtonItem, the only
                    // other kind InstallMenu adds.
                    BarButtonItem barItem = (BarButtonItem)plugInsMenu.ItemLinks[i].Item;
                    PlugIn.MenuItem mItem = (PlugIn.MenuItem)barItem.Tag;
                    if (mItem != null && mItem.ReferenceType != null)
                    {
                        // A menu item that implements the interface carries its own access right,
                        // so no reflection on ReferenceType is needed.
                        if (mItem.IMenuItem != null)
                        {
                            // An empty access-right string means the item has no restriction and
                            // is always shown.
                            if (mItem.IMenuItem.VisibleAccessRight.Length > 0)
                            {
                                barItem.Visibility = myUserAuthentication.AccessRight.IsAccessible(mItem.IMenuItem.VisibleAccessRight).ToBarItemVisibility();
                            }
                            else
                            {
                                barItem.Visibility = BarItemVisibility.Always;
                            }
                        }
                        else
                        {
                            Type t = mItem.ReferenceType;
                            Type attrType = typeof(PlugIn.MenuItemAttribute);
                            // Passing inherit=false means only an attribute declared on the
                            // plug-in type itself counts. A type without one leaves the button's
                            // visibility unchanged.
                            Object[] attributes = t.GetCustomAttributes(attrType, false);
                            if (attributes.Length > 0)
                            {
                                // A public static parameterless bool GetTelroNexMenuItemVisibility
                                // on the plug-in type overrides the attribute's access right. A
                                // method with any other signature is ignored and the attribute is
                                // used.
                                MethodInfo mi = t.GetMethod("GetTelroNexMenuItemVisibility", BindingFlags.Static | BindingFlags.Public);
                                if (mi != null && mi.ReturnType == typeof(bool) && mi.GetParameters().Length == 0)
                                {
                                    barItem.Visibility = ((bool)mi.Invoke(null, null)).ToBarItemVisibility();
                                }
                                else
                                {
                                    // Only the first MenuItemAttribute is read if the type
                                    // declares several.
                                    PlugIn.MenuItemAttribute attr = (PlugIn.MenuItemAttribute)attributes[0];
                                    if (attr.VisibleAccessRight.Length > 0)
                                    {
                                        barItem.Visibility = myUserAuthentication.AccessRight.IsAccessible(attr.VisibleAccessRight).ToBarItemVisibility();
                                    }
                                    else
                                    {
                                        barItem.Visibility = BarItemVisibility.Always;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The helper registers its own delegates first. The form then registers its exit, options
        /// and inquiry handlers, so CommandCenter routes these commands back to this form.
        /// </summary>
        public void RegisterExecuteFunctions()
        {
            myMainFormHelper.RegisterExecuteFunctions();
            CommandCenter.RegisterExitApplicationDelegate(new ExecuteCommandDelegate(this.ExitApplication));
            CommandCenter.RegisterOptionsDelegate(new ExecuteCommandDelegate(this.Options));
            CommandCenter.RegisterInitializeOptionsDelegate(new ExecuteOptionsNodeCommandDelegate(this.InitializeOptions));
            CommandCenter.RegisterInquireStockItemDelegate(new ExecuteInquiryDelegate(this.InquireStockItem));
            CommandCenter.RegisterInquireAccountDelegate(new ExecuteInquiryDelegate(this.InquireAccount));
        }

        /// <summary>
        /// Startup work runs in a fixed order. Plug-in menus must exist before
        /// SetFunctionVisibility runs, and the system option policy check is queued only after
        /// everything else.
        /// </summary>
        private void FormMain_Load(object sender, EventArgs e)
        {
            ThreadForm.DefaultInitFormFunc = myMainFormHelper.InitForm;
            // The access-right cache is on only while the home page is built. The finally block
            // turns it off even when building fails, so later checks read current rights.
            myUserAuthentication.AccessRight.UseCache = true;
            try
            {
                myHomePage = new FormHome(myDBSetting, new Execute(myMainFormHelper.NewFunction),
                    new Execute(myMainFormHelper.ListFunction), new Execute(myMainFormHelper.ReportFunction));
                myHomePage.Initialize();
                myHomePage.MainPanel.Parent = pnlMain;
            }
            finally
            {
                myUserAuthentication.AccessRight.UseCache = false;
            }
            ModuleController mc = ModuleControl.GetOrCreate(myDBSetting).ModuleController;
            // The listener calls InvokeModuleFeature whenever modules change, and that method
            // refreshes which menu functions are visible.
            mc.AddListener(new ModuleControllerListenerDelegate(this.InvokeModuleFeature), this);

            // The method name is not written in the source. DBUtils.DecryptDDL produces it at
            // runtime from the byte array.
            String ddlMethod = DBUtils.DecryptDDL(new byte[] { 0x2F, 0x08, 0x76, 0x0A, 0xA8, 0x98, 0x7B, 0xA7, 0x37, 0xAC, 0x9C, 0x09, 0x3B, 0xE1, 0x3A, 0x0F, 0x35, 0xB9, 0x14, 0x83, 0xD0, 0xD2, 0x19, 0x59, 0x37, 0xDF, 0x7D, 0xF9, 0xE8, 0xEC, 0xB6, 0x81, 0x75, 0x39, 0xAD, 0x1A, 0xE8, 0x39, 0xB6, 0xB5, 0x26, 0x91, 0x9B, 0x4B, 0x75, 0x4C, 0x6B, 0xD0 });

            // The lookup uses the controller's runtime type and binds only to a non-public
            // instance method, which is then invoked with no arguments.
            MethodInfo mi = mc.GetType().GetMethod(ddlMethod, BindingFlags.Instance | BindingFlags.NonPublic);
            try
            {
                mi.Invoke(mc, null);
            }
            catch (TargetInvocationException tx)
            {

                // Exceptions thrown inside the reflected call arrive wrapped. The inner exception
                // is logged, sent by ErrorLog.EmailErrorLogToTelroNexError and rethrown, so Load
                // stops with the original exception type.
                if (tx.InnerException != null)
                {
                    StandardExceptionHandler.WriteExceptionToErrorLog(tx.InnerException, "CYDETOR.TelroNex.MainEntry.FormMain:TargetInvocationException");
                    ErrorLog.EmailErrorLogToTelroNexError("TargetInvocationException at CYDETOR.TelroNex.MainEntry.FormMain", "See the attachment.");

                    throw tx.InnerException;
                }
                // A wrapper with no inner exception is rethrown as it is.
                throw;
            }
            notifyIcon1.Icon = Icon;

            //Load system report template files
            try
            {
                // The search covers only the top level of the startup folder. Because the try
                // surrounds the whole loop, one failing template skips all templates after it
                // without any message.
                foreach (String fName in Directory.GetFiles(PathHelper.GetStartupFile(""), "*.asr"
                    , SearchOption.TopDirectoryOnly))
                {
                    PlugInManager.AddSystemReport(fName);
                }
            }
            catch
            {
            }

            if (mc.IsRegistered)
            {
                // Accountant is mapped to Original before the comparison. The message appears only
                // when the app runs as Express and the registered edition differs: for example,
                // running Express with Original registered shows the name "Original".
                ApplicationEdition targetEdition = CurrentApplicationEdition.Edition;
                if (targetEdition == ApplicationEdition.Accountant)
                {
                    targetEdition = ApplicationEdition.Original;
                }
                if (targetEdition != CurrentApplicationEdition.RegisteredEdition &&
                    CurrentApplicationEdition.Edition == ApplicationEdition.Express)
                {
                    String targetEditionStr = Enum.GetName(typeof(ApplicationEdition), CurrentApplicationEdition.RegisteredEdition);
                    AppMessage.ShowInformationMessage(Localizer.GetString(MainEntryStringId.ShowMsg_OpenAsExpressEdition, targetEditionStr));
                }
            }

            // Plug-in menus are installed only outside the Express edition. In Express,
            // myPlugInBeforeLink stays null and UninstallPlugInMenu does nothing.
            if (!mc.ExpressEdition.Has)
            {
                // Errors collected while plug-in assemblies loaded are shown once here, as a
                // single message.
                String errorMessage = PlugInManager.DefaultPlugInManager.LoadPlugInAssemblyErrors;
                if (errorMessage.Length > 0)
                {
                    AppMessage.ShowErrorMessage(errorMessage);
                }
                // By default, plug-in menus are inserted before bar1's first link. If
                // barMenuGeneralMaintenance is on the bar, its link is used instead, and the last
                // match wins.
                myPlugInDefaultBeforeLink= bar1.LinksPersistInfo[0].Link;
                for (int i = 0; i < bar1.LinksPersistInfo.Count; i++)
                {
                    if (bar1.LinksPersistInfo[i].Item == barMenuGeneralMaintenance)
                    {
                        myPlugInDefaultBeforeLink = bar1.LinksPersistInfo[i].Link;
                    }
                }                
                myPlugInBeforeLink = myPlugInDefaultBeforeLink;


                // Both handlers are attached before InstallAllPlugInMenu, so the install events
                // that call raises reach InstallPlugInMenu.
                PlugInManager.DefaultPlugInManager.InstallMenuEvent += new InstallMenuEventHandler(this.InstallPlugInMenu);
                PlugInManager.DefaultPlugInManager.UninstallMenuEvent += new UninstallMenuEventHandler(this.UninstallPlugInMenu);
                PlugInManager.DefaultPlugInManager.InstallAllPlugInMenu();
                
            }

            // Runs after the plug-in menus exist, so its visibility rules can also reach the newly
            // added items.
            SetFunctionVisibility();

            try
            {
                // Failures while checking temporary documents are ignored so they cannot stop
                // startup.
                FormTempDocument.CheckTempDocument(this.myDBSetting);
            }
            catch
            {
            }

            TransactionControl.ShowTransactionCountNotifier(this.myDBSetting);

            // The monitor gets an interval of 15 and its callback before it starts.
            // FormMain_FormClosing stops it once closing goes ahead.
            myNotifMonitor = new NotifMonitor(myDBSetting);
            myNotifMonitor.Interval = 15;
            myNotifMonitor.Callback += new CallbackEventHandler(notifMonitor_Callback);
            myNotifMonitor.Start();

            if (DBVersionChecker.OpenDocNoFormatMaint)
            {
                AppMessage.ShowMessage(Localizer.GetString(MainEntryStringId.ShowMsg_AutomaticallyUpgradedDocumentNumberingFormat));
                // The user is told first, then the numbering maintenance form opens.
                myMainFormHelper.DocumentNumberFormatMaintenance();
            }

            // The scalar is cast straight to int. Any failure, such as a missing UDF table, is
            // ignored, and no warning is shown.
            if (!myModuleControl.ModuleController.UDF.Has)
            {
                try
                {
                    if ((int)myDBSetting.ExecuteScalar("SELECT COUNT(*) FROM UDF") > 0)
                    {
                        AppMessage.ShowInformationMessage(OEM.GetCurrentOEM().ProductName + " has found some User Defined Fields (UDF) in this account book, however, this account book does not has UDF module. So all UDF function will not work properly.");
                    }
                }
                catch
                {
                }
            }

            if (!myModuleControl.ModuleController.Scripting.Has)
            {
                //Check if Scripting is used.
                try
                {
                    // Same check as for UDF, but against UserScript. Query failures are ignored in
                    // the same way.
                    int count = (int)myDBSetting.ExecuteScalar("SELECT COUNT(*) FROM UserScript");
                    if (count > 0)
                    {
                        AppMessage.ShowInformationMessage(OEM.GetCurrentOEM().ProductName + " has found some Scripting code in this account book, however, this account book does not has Scripting module. So all Scripting logic will not function.");
                    }
                }
                catch
                {
                }
            }

            myProfiler.Stop(Localizer.GetString(MainEntryStringId.Code_FirstTimeStart));

            // For a registered licence tied to a country, the local currency must map to that
            // country's index. A negative index (unknown currency) also counts as a mismatch.
            if (myModuleControl.ModuleController.IsRegistered)
            {
                if (myModuleControl.ModuleController.Country != CountryOption.None)
                {
                    int countryOptionIndex = SystemCurrency.GetCountryOptionIndex(myGeneralSetting.LocalCurrencyCode);
                    if (countryOptionIndex < 0 || countryOptionIndex != (int)myModuleControl.ModuleController.Country)
                    {
                        AppMessage.ShowInformationMessage(Localizer.GetString(MainEntryStringId.InvalidLicenseOnSystemCurrency , CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode ));
                        // Any stored licence type other than 0 or 1 falls back to Default. For
                        // example, a value of 5 becomes Default, and the registration wizard opens
                        // if the user may open registration.
                        int luType = DBRegistry.Create(myDBSetting).GetInt32(new LicenseControlType());
                        if (luType < 0 || luType > 1)
                        {
                            luType = (int)LicenseUpgradeType.Default;
                        }
                        if (luType == (int)LicenseUpgradeType.Default &&
                            myUserAuthentication.AccessRight.IsAccessible("TOOLS_REGISTRATION_OPEN"))
                        {
                            using (FormRegistrationWizard f = new FormRegistrationWizard(myDBSetting, true))
                            {
                                f.ShowDialog();
                            }
                        }
                    }
                }
            }

            // Skipped for Express. It is also skipped when POS is enabled but the main module is
            // not, so POS-only setups are never asked.
            if (!myModuleControl.ModuleController.ExpressEdition.Has)
            {
                if (!myModuleControl.ModuleController.POS.Enable || myModuleControl.ModuleController.IsMainModuleEnable())
                {
                    // BeginInvoke queues the check to run after Load returns, so its message
                    // appears over a fully built window.
                    BeginInvoke(new MethodInvoker(FirstTimeCheckSystemOptionPolicy));
                }
            }

            AccessRightMap.RefreshAccessRightMap();
            // Called last, once every menu and monitor above is in place.
            myMainFormThreadHelper.StartPeriodicallyCheckDatabaseInScheduledBackupThread();
        }

        /// <summary>
        /// Scans the bar from its last link backwards for the top-level menu whose Tag is this
        /// PlugInInfo. It removes only the first match found and then returns.
        /// </summary>
        private void UninstallPlugInMenu(PlugInInfo piInfo)
        {
            // A null insertion point means no plug-in menus were ever installed, so there is
            // nothing to remove.
            if (myPlugInBeforeLink != null )
            {
                for (int i = myPlugInBeforeLink.Bar.LinksPersistInfo.Count-1; i >=0 ; i--)
                {
                    if (myPlugInBeforeLink.Bar.LinksPersistInfo[i].Item != null &&
                        myPlugInBeforeLink.Bar.LinksPersistInfo[i].Item.Tag == piInfo)
                    {
                        //Set myPlugInBeforeLink to noe plugin, or next plugin
                        if(myPlugInBeforeLink.Equals(myPlugInBeforeLink.Bar.LinksPersistInfo[i].Link)){
                            // If the removed link is the insertion point, that point moves to the
                            // following link. If it was the last link, the point goes back to the
                            // default link, so later installs never insert before a removed link.
                            if (i < myPlugInBeforeLink.Bar.LinksPersistInfo.Count-1)
                            {
                                myPlugInBeforeLink = myPlugInBeforeLink.Bar.LinksPersistInfo[i + 1].Link;
                            }
                            else
                            {
                                myPlugInBeforeLink = myPlugInDefaultBeforeLink;
                            }
                        }
                        myPlugInBeforeLink.Bar.RemoveLink(myPlugInBeforeLink.Bar.LinksPersistInfo[i].Link);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Creates the plug-in's top-level menu tagged with its PlugInInfo, the tag both
        /// SetPlugInsMenuVisibility and UninstallPlugInMenu look for.
        /// </summary>
        private void InstallPlugInMenu(PlugInInfo piInfo)
        {
            BarSubItem biMenu = new BarSubItem();
            biMenu.Caption = piInfo.MenuCaption;
            biMenu.Tag = piInfo;
            // InsertItem places the new menu before the current insertion point, and the returned
            // link becomes the new point. Each later plug-in therefore lands just before the one
            // installed previously.
            myPlugInBeforeLink = bar1.InsertItem(myPlugInBeforeLink, biMenu);
            PlugIn.MenuItem[] items = piInfo.MenuItems.ToArray();
            InstallMenu(biMenu, items);
        }

        /// <summary>
        /// Sorts the items with MenuItemComparer and builds them in that order. Submenus recurse,
        /// while leaf items become buttons tagged with their MenuItem. The array is sorted in
        /// place, but callers pass a fresh ToArray copy.
        /// </summary>
        private void InstallMenu(BarSubItem menu, PlugIn.MenuItem[] mItems)
        {
            MenuItemComparer comparer = new MenuItemComparer();
            Array.Sort(mItems, comparer);
            foreach (PlugIn.MenuItem mItem in mItems)
            {
                if (mItem.IsSubMenu)
                {
                    BarSubItem subMenu = new BarSubItem();
                    subMenu.Caption = mItem.MenuCaption;                    
                    // Each new item takes an id from the bar manager, so ids stay unique across
                    // all installed plug-ins.
                    subMenu.Id = menu.Manager.GetNewItemId();
                    PlugIn.MenuItem[] subItems = mItem.SubItems.ToArray();
                    menu.AddItem(subMenu).BeginGroup = mItem.BeginNewGroup;
                    // A menu that gets a child is forced to Always visible.
                    // SetPlugInsMenuVisibility later narrows this from PlugInInfo.Visible and the
                    // access rights.
                    if (menu.Visibility != BarItemVisibility.Always)
                    {
                        menu.Visibility = BarItemVisibility.Always;
                    }

                    InstallMenu(subMenu, subItems);
                }
                else
                {
                    BarButtonItem biMenuItem = new BarButtonItem();
                    biMenuItem.Caption = mItem.MenuCaption;
                    biMenuItem.Id = menu.Manager.GetNewItemId();
                    biMenuItem.Tag = mItem;
                    // Items without IMenuItem are handled by the helper through their reflected
                    // type. Interface items are run by PlugInsMenuInterfaceType_ItemClick, which
                    // checks their open right first.
                    if (mItem.IMenuItem == null)
                    {
                        biMenuItem.ItemClick += new ItemClickEventHandler(PlugInsMenu_ItemClick);
                    }
                    else
                    {
                        biMenuItem.ItemClick += new ItemClickEventHandler(PlugInsMenuInterfaceType_ItemClick);
                    }
                    menu.AddItem(biMenuItem).BeginGroup = mItem.BeginNewGroup;
                    if (menu.Visibility != BarItemVisibility.Always)
                    {
                        menu.Visibility = BarItemVisibility.Always;
                    }
                }
            }
        }

        private void PlugInsMenu_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The helper reads the clicked item's MenuItem tag from the event args.
            myMainFormHelper.InvokePlugInsMenuItem(e);
        }

        private void PlugInsMenuInterfaceType_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (e.Item.Tag != null && e.Item.Tag is PlugIn.MenuItem)
            {
                PlugIn.MenuItem mItem = (PlugIn.MenuItem)e.Item.Tag;
                if (mItem != null && mItem.IMenuItem != null)
                {
                    if (mItem.IMenuItem.OpenAccessRight.Length > 0)
                    {
                        // The open right is checked with the second argument set to true. When
                        // access is denied, the click ends here without calling the plug-in.
                        if (!this.myUserAuthentication.AccessRight.IsAccessible(mItem.IMenuItem.OpenAccessRight, true))
                        {
                            return;
                        }
                    }
                    // The plug-in receives the main form helper and the database setting, so it
                    // can open forms and query the same account book.
                    mItem.IMenuItem.MenuItemClick(this.myMainFormHelper, myDBSetting);
                }
            }
        }

        /// <summary>
        /// Runs at most once per account book. The registry flag is written before the policy form
        /// opens, so even if the user cancels, the notice is not shown again.
        /// </summary>
        private void FirstTimeCheckSystemOptionPolicy()
        {
            if (this.myUserAuthentication.AccessRight == null)
            {
                return;
            }
            try
            {
                // A ForAcademic file in the startup folder turns the check off. So does a user
                // without the TOOLS_SOP_OPEN right.
                if (!File.Exists(PathHelper.GetStartupFile("ForAcademic")) &&
                    myUserAuthentication.AccessRight.IsAccessible("TOOLS_SOP_OPEN", false))
                {
                    SetSystemOptionPolicy closingRegistryId = new SetSystemOptionPolicy();
                    DBRegistry registry = DBRegistry.Create(myDBSetting);
                    if (!registry.GetBoolean(closingRegistryId))
                    {
                        AppMessage.ShowInformationMessage(Localizer.GetString(MainEntryStringId.ShowMsg_SystemOptionPolicyNotYetSet, CYDETOR.Application.OEM.GetCurrentOEM().ProductName));
                        closingRegistryId.NewValue = true;
                        registry.SetValue(closingRegistryId);
                        this.SystemOptionPolicy();
                    }
                }
            }
            catch (AppException x)
            {
                // Only AppException is caught and shown. Any other exception escapes from the
                // queued call.
                AppMessage.ShowErrorMessage(x.Message);
                return;
            }
        }

        private void InvokeAccessRightChanged()
        {
            // Does nothing before the window handle exists or after disposal, because BeginInvoke
            // needs a live handle.
            if (IsHandleCreated && !IsDisposed)
            {
                if (InvokeRequired)
                {
                    // When called from another thread, the refresh is queued on the UI thread. The
                    // caller does not wait for it.
                    BeginInvoke(new MethodInvoker(this.SetFunctionVisibility));
                }
                else
                {
                    this.SetFunctionVisibility();
                }
            }

        }

        private void InvokeModuleFeature(ModuleController controller)
        {
            // Same marshalling as InvokeAccessRightChanged. This one is reached through the
            // ModuleController listener registered in FormMain_Load.
            if (IsHandleCreated && !IsDisposed)
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new MethodInvoker(this.SetFunctionVisibility));
                }
                else
                {
                    SetFunctionVisibility();
                }
            }
        }

        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // During a Windows shutdown, all prompts and the accountant sign-out are skipped, and
            // only the forms are closed.
            if (e.CloseReason != CloseReason.WindowsShutDown )
            {
                if (myAskExitConfirmation)
                {
                    bool promptBackup = false;
                    try
                    {
                        // If reading the backup flag fails, it stays false and the plain exit
                        // confirmation is used instead.
                        promptBackup = DBRegistry.Create(myDBSetting).GetBoolean(new PromptBackupBeforeExit());
                    }
                    catch
                    {
                    }
                    // Activate brings the main window to the front before the modal prompt opens
                    // over it.
                    Activate();
                    if (promptBackup && myUserAuthentication.AccessRight.IsAccessible("TOOLS_BACKUP_OPEN", false))
                    {
                        FormExitPrompt exitPrompt = new FormExitPrompt(myDBSetting);
                        if (exitPrompt.ShowDialog() == DialogResult.Cancel)
                        {
                            e.Cancel = true;
                            return;
                        }
                    }
                    else if (!AppMessage.ShowConfirmMessage(Localizer.GetString(MainEntryStringId.ConfirmMsg_ExitApplication)))
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                // This sign-out question is asked even when exit confirmation is off. A failed
                // sign-out or any exception cancels the close.
                if (ModuleControl.GetOrCreate(myDBSetting).IsAccountantLicense &&
                    AppMessage.ShowConfirmMessage(Localizer.GetString(MainEntryStringId.ConfirmMsg_SignOutAccountantLicense)))
                {
                    try
                    {
                        AccountantLicenseHelper helper = new AccountantLicenseHelper();
                        if (!helper.SignOutAccountant())
                        {
                            e.Cancel = true;
                            return;
                        }
                        try
                        {
                            // Turning off accountant login in the saved login settings is
                            // best-effort. A failure here does not stop the exit.
                            LoginSetting setting = (LoginSetting)PersistenceUtil.LoadUserSetting("Login.setting");
                            if (setting != null)
                            {
                                setting.EnableAccountantLogin = false;
                                PersistenceUtil.SaveUserSetting(setting, "Login.setting");
                            }
                        }
                        catch
                        {
                        }
                    }
                    catch (Exception x)
                    {
                        AppMessage.ShowErrorMessage(x.Message);
                        e.Cancel = true;
                        return;
                    }
                }
            }

            // Each thread form may refuse to close. When any does, exit is cancelled and
            // confirmation is turned back on, so the next attempt asks again.
            e.Cancel = !ThreadForm.CloseAllForms(this);
            if (!e.Cancel)
            {
                if (myNotifMonitor != null)
                {
                    myNotifMonitor.Stop();
                }
                Startup.Default.Shutdown();
            }
            else
            {
                myAskExitConfirmation = true;
            }
        }

        private void FormMain_Closed(object sender, EventArgs e)
        {
            // A user with SYS_SEC_ALWAYS_LOGOUT is logged out on close. An error while checking
            // that right also forces a logout.
            if (!myNeedLogout && this.myUserAuthentication.AccessRight != null && this.myUserAuthentication != null)
            {
                try
                {
                    if (myUserAuthentication.AccessRight.IsAccessible("SYS_SEC_ALWAYS_LOGOUT"))
                    {
                        myNeedLogout = true;
                    }
                }
                catch
                {
                    myNeedLogout = true;
                }
            }
            if (myNeedLogout)
            {
                try
                {
                    // Logout errors are ignored because the form is already closed.
                    myUserAuthentication.Logout();
                }
                catch
                {
                }
            }
        }

        private void FormMain_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F9)
            {
                // F9 focuses the home page inquiry box and marks the key as handled. F1 opens the
                // main screen help topic and leaves the key unhandled.
                myHomePage.FocusInquiry();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.F1)
            {
                CYDETOR.TelroNex.Help.HelpProvider.ShowHelp(this, "Welcome_To_The_Main_Screen.htm");
            }
        }

        /// <summary>
        /// Reuses an open FormItemInquiry if there is one. Otherwise it asks the helper to open one
        /// and polls every 500 ms, up to 20 times (about 10 seconds), until the form has a handle.
        /// If none appears, the request is dropped.
        /// </summary>
        private void InquireStockItem(String itemCode)
        {
            Form form = ThreadForm.FindForm(typeof(FormItemInquiry));
            if (form == null)
            {
                myMainFormHelper.StockItemInquiry();
                for (int i = 0; i < 20; i++)
                {
                    System.Threading.Thread.Sleep(500);
                    form = ThreadForm.FindForm(typeof(FormItemInquiry));
                    if (form != null && form.IsHandleCreated)
                        break;
                }
            }
            if (form != null)
            {
                myFormItemInquiry = (FormItemInquiry)form;
                // The form and code are kept in fields because the queued ShowFormItemInquiry
                // takes no arguments. It reads whatever the fields hold when it runs.
                myInquiredItemCode = itemCode;
                BeginInvoke(new MethodInvoker(this.ShowFormItemInquiry));
            }
        }

        private void ShowFormItemInquiry()
        {
            // Inquire is invoked through the inquiry form itself, so it runs on that form's own UI
            // thread, before the form is shown and brought forward.
            myFormItemInquiry.Invoke(new ExecuteInquiryDelegate(myFormItemInquiry.Inquire), myInquiredItemCode);
            myFormItemInquiry.Show();
            myFormItemInquiry.BringToFront();
        }

        /// <summary>
        /// Same open-or-reuse and polling steps as InquireStockItem, but for FormAccountInquiry and
        /// an account number.
        /// </summary>
        private void InquireAccount(String accNo)
        {
            Form form = ThreadForm.FindForm(typeof(FormAccountInquiry));
            if (form == null)
            {
                myMainFormHelper.AccountInquiry();
                for (int i = 0; i < 20; i++)
                {
                    System.Threading.Thread.Sleep(500);
                    form = ThreadForm.FindForm(typeof(FormAccountInquiry));
                    if (form != null && form.IsHandleCreated)
                        break;
                }
            }
            if (form != null)
            {
                myFormAccountInquiry = (FormAccountInquiry)form;
                myInquiredAccNo = accNo;
                BeginInvoke(new MethodInvoker(this.ShowFormAccountInquiry));
            }
        }

        private void ShowFormAccountInquiry()
        {
            // The account number goes to Inquire on the inquiry form's own thread, before the form
            // is shown.
            myFormAccountInquiry.Invoke(new ExecuteInquiryDelegate(myFormAccountInquiry.Inquire), myInquiredAccNo);
            myFormAccountInquiry.Show();
            myFormAccountInquiry.BringToFront();
        }

        private void ExitApplication()
        {
            // Queued with BeginInvoke, so a caller on any thread returns before closing starts.
            // Closing then runs through FormMain_FormClosing.
            BeginInvoke(new MethodInvoker(this.CloseForm));
        }

        /// <summary>
        /// This handler and those below only forward the click to the matching myMainFormHelper
        /// method; the event args are not used.
        /// </summary>
        private void barDebtorAging_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.DebtorAging();
        }

        private void barDebtorBalance_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.DebtorBalance();
        }

        private void barDebtorStatement_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.DebtorStatement();
        }

        private void barDebtorCollection_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.DebtorCollection();
        }

        private void barButtonItem15_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.myMainFormHelper.CompanyProfileMaintenance();
            // After the company profile form returns, UpdateDatabaseInfo runs on this form's
            // thread so the displayed database details are refreshed.
            this.Invoke(new MethodInvoker(UpdateDatabaseInfo));
        }

        private void barButtonItem21_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.AccountTypeMaintenance();
        }

        private void barButtonItem2_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.JournalTypeMaintenance();
        }

        private void barButtonItem3_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.AreaMaintenance();
        }

        private void barButtonItem4_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.CurrencyMaintenance();
        }

        private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.myMainFormHelper.CashBookEntry();
        }

        private void barButtonItem5_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.myMainFormHelper.JournalEntry();
        }

        private void barButtonItem76_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.myMainFormHelper.BankReconciliation();
        }

        private void barButtonItem6_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.Quotation();
        }

        private void barButtonItem8_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.SalesAgentMaintenance();
        }

        private void barButtonItem34_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.PurchaseAgentMaintenance();
        }

        private void barButtonItem7_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.myMainFormHelper.ItemMaintenance();
        }

        private void barButtonItem9_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.DebtorMaint();
        }

        private void barButtonItem10_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.CreditorMaint();
        }

        private void barBtnFooterMaintenance_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.FooterMaintenance();
        }

        private void barButtonItem17_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ItemGroupMaintenance();
        }

        private void barButtonItem51_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.ItemTypeMaintenance();
        }
        private void barButtonItem18_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMainFormHelper.LocationMaintenance();
        }
    }
}
