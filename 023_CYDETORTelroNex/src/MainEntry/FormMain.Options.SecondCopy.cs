/*
 * Holds the main form's private helpers for menu bar appearance, the active database, installer
 * upgrade checks, access checks, the window caption and the options dialogs. Assigning DBSetting
 * drives SetMainFunction and UpdateDatabaseInfo, so one assignment switches bar buttons and
 * retitles the window. StartCheckingSetupFileThread polls with sleeps until the form has a handle,
 * then passes the newest installer it found to PromptUpgrade through BeginInvoke. When an options
 * dialog returns OK, the timer interval is reapplied, SetFunctionVisibility starts on a background
 * thread and the options tracker notifies its listeners.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Media;
using System.Runtime.Remoting;
using System.ServiceModel;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Tools;
using CYDETOR.TelroNex.Invoicing.Sales.Invoice;
using CYDETOR.TelroNex.Invoicing.Sales.Quotation;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder;
using CYDETOR.TelroNex.Invoicing.Sales.CreditNote;
using CYDETOR.TelroNex.BusinessFlow;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.GL.AccountMaintenance;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Misc;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.GL.FinancialReport;
using DevExpress.XtraTab;

namespace CYDETOR.TelroNex.MainEntry
{
    public partial class FormMain : DevExpress.XtraEditors.XtraForm
    {
        #region Private Members

        private void LoadBarManagerSetting(DBSetting dbSetting)
        {
            // The full path is kept in the field for other members, while the load and save below
            // pass only the bare file name to PersistenceUtil.
            myBarManagerSettingFileName = dbSetting.PrivateCriteriaDataPath + Path.DirectorySeparatorChar + "MainFormBarManager.setting";
            try
            {
                // Any load failure, such as a missing or unreadable file, is swallowed and leaves
                // the field unchanged, so the null check below can supply defaults.
                myBarManagerSetting = (BarManagerSetting)PersistenceUtil.LoadUserSetting("MainFormBarManager.setting");
            }
            catch { }
            if (myBarManagerSetting == null)
            {
                // Version 0 makes the version check further down save this fresh instance whenever
                // the current default Version is not 0.
                myBarManagerSetting = new BarManagerSetting();
                myBarManagerSetting.Version = 0;
            }
            else
            {
                // Only a loaded setting is checked: a MenuGap outside 4 to 8, such as 0 or 12, is
                // reset to 4. A fresh default keeps its own MenuGap.
                if (myBarManagerSetting.MenuGap < 4 || myBarManagerSetting.MenuGap > 8)
                    myBarManagerSetting.MenuGap = 4;
            }

            //V1.7073: support larger menu
            CYDETOR.Application.ThreadForm.UseLargeMenuFontSize = myBarManagerSetting.UseLargeMenuFontSize;
            System.Drawing.Font font;
            // The large-font flag picks 12pt Tahoma over 8pt and is also copied to ThreadForm
            // above, so other forms can read the same choice.
            if (myBarManagerSetting.UseLargeMenuFontSize)
                font = new System.Drawing.Font("Tahoma", 12, FontStyle.Regular, GraphicsUnit.Point,((byte)(0)));
            else
                font = new System.Drawing.Font("Tahoma", 8.0F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));

            // Bar, main menu and submenu appearances come from the shared default controller, so
            // the font reaches every bar that uses that controller.
            DevExpress.XtraBars.BarAndDockingController.Default.AppearancesBar.BarAppearance.SetFont(font);
            DevExpress.XtraBars.BarAndDockingController.Default.AppearancesBar.MainMenuAppearance.SetFont(font);
            DevExpress.XtraBars.BarAndDockingController.Default.AppearancesBar.SubMenu.AppearanceMenu.SetFont(font);
            
            this.bar1.BarItemHorzIndent = myBarManagerSetting.MenuGap;
            // A stored Version that differs from a new instance's Version is stamped with the
            // current one and saved once. A failed save is ignored, so startup goes on with the
            // settings in memory.
            if (myBarManagerSetting.Version != new BarManagerSetting().Version)
            {
                myBarManagerSetting.Version = new BarManagerSetting().Version;
                try
                {
                    PersistenceUtil.SaveUserSetting(myBarManagerSetting, "MainFormBarManager.setting");
                }
                catch { }
            }

            // Full menus are forced for the Express edition, and for POS when the main module is
            // not enabled.
            if (myModuleControl.ModuleController.ExpressEdition.Has
                || (myModuleControl.ModuleController.POS.Enable && !myModuleControl.ModuleController.IsMainModuleEnable()))
                this.myBarManager.ShowFullMenus = true;
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
            // A null setting enables only buttons tagged "ABM", and only when at least one
            // database configuration exists. A non-null setting enables all plain and ABM buttons
            // and retitles the window.
            set
            {
                myDBSetting = value;
                if (myDBSetting == null)
                {
                    SetMainFunction(false, DatabaseManagement.Default.AppConfig.Count > 0);
                }
                else
                {
                    SetMainFunction(true, true);
                    UpdateDatabaseInfo();
                }
            }
        }

        void CheckNetworkHighestAppVersion()
        {
            try
            {
                string highestVersion;
                // When the check returns true, a non-empty version picks the message that quotes
                // it, and an empty one picks the message that quotes only the running version. Any
                // exception is swallowed, so this check never stops the caller.
                if (NetworkController.DefaultNetworkController.CheckApplicatonVersion(out highestVersion))
                {
                    if (highestVersion.Length > 0)
                        TaskbarNotifier.ShowStatic(Localizer.GetString(MainEntryStringId.ShowMsg_AppVersionLowerThanNetworkHighestAppVersion, Application.ProductVersion.GetFullProductVersion(), highestVersion));
                    else
                        TaskbarNotifier.ShowStatic(Localizer.GetString(MainEntryStringId.ShowMsg_FoundOtherLowerAppVersion, Application.ProductVersion.GetFullProductVersion()));
                }
            }
            catch { }
        }

        void StartCheckingSetupFileThread()
        {
            try
            {
                // The stored path may name a file or a folder. A file is reduced to its folder,
                // and a missing folder ends the search silently.
                string setupFilePath = DBRegistry.Create(myDBSetting).GetString(new TelroNex.RegistryID.Misc.SetupFilePath());
                if (setupFilePath.Length > 0)
                {
                    if (File.Exists(setupFilePath))
                        setupFilePath = Path.GetDirectoryName(setupFilePath);
                    if (Directory.Exists(setupFilePath))
                    {
                        string fileSpec;
                        #region fileSpec
                        // IntPtr.Size of 8 means a 64-bit process, so the x64 installer pattern is
                        // used. A null ModuleController falls back to the Acc pattern.
                        if (IntPtr.Size == 8)
                        {
                            if (myModuleControl.ModuleController != null
                                && myModuleControl.ModuleController.ExpressEdition.Has)
                                fileSpec = "TelroNex Express x64 Setup*.exe";
                            else
                                fileSpec = "TelroNex Acc x64 Setup*.exe";
                        }
                        else
                        {
                            if (myModuleControl.ModuleController != null
                                && myModuleControl.ModuleController.ExpressEdition.Has)
                                fileSpec = "TelroNex Express Setup*.exe";
                            else
                                fileSpec = "TelroNex Acc Setup*.exe";
                        }
                        #endregion

                        string latestSetupFilePath = "";
                        string latestVersion = Application.ProductVersion.GetFullProductVersion();

                        foreach (string file in Directory.GetFiles(setupFilePath, fileSpec, SearchOption.TopDirectoryOnly))
                        {
                            // The file is checked again because it can vanish between the listing
                            // and the version read.
                            if (File.Exists(file))
                            {
                                FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(file);
                                if (StringHelper.CompareVersionString(fvi.FileVersion, latestVersion) > 0)
                                {
                                    latestVersion = fvi.FileVersion;
                                    latestSetupFilePath = file;
                                }
                            }
                        }

                        if (latestSetupFilePath.Length > 0)
                        {
                            // Waits at most 200 × 50 ms, about 10 seconds, for the window handle
                            // that BeginInvoke needs, stopping early if the form is disposed.
                            for (int i = 0; i < 200 && (!IsHandleCreated && !IsDisposed); i++)
                            {
                                System.Threading.Thread.Sleep(50);
                                if (IsHandleCreated || IsDisposed)
                                    break;
                            }
                            // With no handle yet, or a disposed form, the prompt is dropped rather
                            // than marshalled.
                            if (IsHandleCreated && !IsDisposed)
                                BeginInvoke(new PromptUpgradeDelegate(PromptUpgrade), new object[] { latestSetupFilePath, latestVersion });
                        }
                    }
                }
            }
            catch { }
        }

        void PromptUpgrade(string setupFilePath, string setupFileversion)
        {
            // On confirmation the installer is started and the main form is then closed. A
            // Win32Exception, such as a file that cannot be started, is shown, and the form stays
            // open.
            if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(LoginStringId.ShowMessage_SetupFileVersionDifferent, setupFilePath, setupFileversion, Application.ProductVersion.GetFullProductVersion())))
            {
                try
                {
                    Process.Start(setupFilePath);
                    BeginInvokeCloseForm();
                }
                catch (Win32Exception ex)
                {
                    AppMessage.ShowErrorMessage(ex.Message);
                }
            }
        }

        /// <summary>
        /// With no access right loaded, both CanAccess and CanShow deny. CanAccess passes this form
        /// to the check and reports only an AppException, so other exceptions reach the caller.
        /// </summary>
        bool CanAccess(string cmdID)
        {
            if (myUserAuthentication.AccessRight == null)
                return false;
            else
            {
                try
                {
                    return myUserAuthentication.AccessRight.IsAccessible(cmdID, this);
                }
                catch (AppException ex)
                {
                    AppMessage.ShowErrorMessage(ex.Message);
                    return false;
                }
            }
        }

        /// <summary>
        /// CanShow runs the check without the form and turns any exception into a quiet false,
        /// which suits deciding visibility.
        /// </summary>
        bool CanShow(string cmdID)
        {
            if (myUserAuthentication.AccessRight == null)
                return false;
            else
            {
                try
                {
                    return myUserAuthentication.AccessRight.IsAccessible(cmdID);
                }
                catch { return false; }
            }
        }

        void UpdateDatabaseInfo()
        {
            Configuration.DatabaseInfo dbInfo = DatabaseManagement.ActiveDatabaseInfo;
            if (dbInfo != null)
            {
                string consName = "";
                #region consName
                string[] prodVersions = Application.ProductVersion.GetFullProductVersion().Split('.');
                if (prodVersions.Length >= 4)
                {
                    this.Text = String.Format("{0} - {1} (Ver: {2}){3} (Rev: {4})",
                        dbInfo.FullCompanyName, Application.OEM.GetCurrentOEM().ProductName,
                        Application.ProductVersion.GetMajorMinorProductVersion(), consName, prodVersions[3]);
                }
                else
                #endregion
                    this.Text = String.Format("{0} - {1} (Ver: {2}){3}",
                        dbInfo.FullCompanyName, Application.OEM.GetCurrentOEM().ProductName,
                        Application.ProductVersion.GetMajorMinorProductVersion(), consName);
            }
        }

        void Options()
        {
            // Without the option right nothing opens. Cancel leaves the timer, the visibility and
            // the listeners untouched.
            if (!CanAccess("TOOLS_OPTION_OPEN"))
                return;

            DialogResult result = DialogResult.Cancel;
            using (TelroNex.Option.FormOptions form = new TelroNex.Option.FormOptions(myDBSetting))
            {
                result = form.ShowDialog();
            }
            if (result == DialogResult.OK)
            {
                // The polling interval is read again because the dialog may have changed it.
                timer1.Interval = myGeneralSetting.RemoteCreditControlPoolingInterval;

                // Visibility is recomputed on a background thread, so the UI returns as soon as
                // the dialog closes.
                new System.Threading.Thread(new ThreadStart(SetFunctionVisibility)) { IsBackground = true }.Start();

                ((OptionsChangedTracker)TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting)).NotifyListener();
            }
        }

        /// <summary>
        /// Works like Options, but the dialog opens at the given parent and child nodes.
        /// </summary>
        void InitializeOptions(Option.ParentNodesId initParentNode, Option.ChildNodesId initChildNode)
        {
            if (!CanAccess("TOOLS_OPTION_OPEN"))
                return;

            DialogResult result = DialogResult.Cancel;
            using (TelroNex.Option.FormOptions form = new TelroNex.Option.FormOptions(myDBSetting))
            {
                form.InitParentNode = initParentNode;
                form.InitChildNode = initChildNode;
                result = form.ShowDialog();
            }
            if (result == DialogResult.OK)
            {
                timer1.Interval = myGeneralSetting.RemoteCreditControlPoolingInterval;

                new System.Threading.Thread(new ThreadStart(SetFunctionVisibility)) { IsBackground = true }.Start();

                ((OptionsChangedTracker)TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting)).NotifyListener();
            }
        }

        void SystemOptionPolicy()
        {
            // Needs its own right, separate from Options, and after OK it only notifies the
            // listeners, with no timer or visibility refresh.
            if (!CanAccess("TOOLS_SOP_OPEN"))
                return;

            using (FormSystemOptionPolicy form = new FormSystemOptionPolicy(myDBSetting))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    ((OptionsChangedTracker)TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting)).NotifyListener();
                }
            }
        }

        void SetMainFunction(bool enable, bool openedABM)
        {
            // Only BarButtonItems are touched. Untagged buttons follow enable, buttons tagged
            // "ABM" follow openedABM, and any other tag keeps its current state.
            foreach (DevExpress.XtraBars.BarItem i in myBarManager.Items)
            {
                if (i is DevExpress.XtraBars.BarButtonItem)
                {
                    if (i.Tag == null)
                        i.Enabled = enable;
                    else if (i.Tag.ToString() == "ABM")
                        i.Enabled = openedABM;
                }
            }
        }

        #endregion
    }
}
