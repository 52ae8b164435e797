/*
 * Runs the main window of a database management studio. Its menus open tools, data-consistency
 * fixes, imports and plug-in commands, and every one of them works on the single DBSetting given
 * to the constructor. A menu click does one of two things. It either opens a modal dialog that is
 * disposed when the dialog returns, or it starts a ThreadForm that builds a form from an
 * assembly-qualified type name and calls InitForm back, which merges this window's main menu into
 * that form or gives it a window menu. During Load, plug-in menu items are added under the data
 * consistency menu through plug-in manager events, and Dispose removes them again. Closing the
 * window asks for confirmation, closes all thread forms and shuts the startup down;
 * FormStudio_Closed then decides from flags set along the way whether to log the user out.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Text;
using System.Globalization;

using DevExpress.XtraEditors;
using DevExpress.XtraBars;

using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ImportExport.ImportFromExcel2.Member;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.PlugIn;
using CYDETOR.TelroNex.Scripting.UI;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.UDF.UI;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Configuration;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Utils;
using System.Collections.Generic;
using CYDETOR.TelroNex.Tools.BackupRestore;
using MenuItem = CYDETOR.TelroNex.PlugIn.MenuItem;

namespace CYDETOR.TelroNex.Studio {
	/// <summary>
	/// Main studio window. Through the three Launch methods it also acts as the
	/// ISimpleThreadFormLauncher, opening forms by type name with this window's DBSetting.
	/// </summary>
	public class FormStudio : XtraForm, ISimpleThreadFormLauncher {

		/// <summary>
		/// Connection settings for the open account book. They are handed to every tool form and
		/// plug-in. Assign them through the DBSetting property so the window caption is refreshed
		/// as well.
		/// </summary>
		private DBSetting myDBSetting;
		/// <summary>
		/// Set by CloseForm, or by FormStudio_Closed when the always-logout right applies or cannot
		/// be checked. When it is true at the end of FormStudio_Closed, Logout is called.
		/// </summary>
		private bool myNeedLogout = false;
		/// <summary>
		/// Authentication state for the account book. It is used for the access-right checks on
		/// tools and plug-ins and for the logout on close.
		/// </summary>
		protected UserAuthentication myUserAuthentication;
        private IContainer components;
        private Bar bar1;
        private BarButtonItem barBtnBackup;
        private BarButtonItem barBtnCheckFullTransferStatus;
        private BarButtonItem barBtnCopyData;
        private BarButtonItem barBtnDatabaseMaintenance;
        private BarButtonItem barBtnExitLogout;
        private BarButtonItem barBtnExportUDFAndScripting;
        private BarButtonItem barBtnFixAOTransferQty;
        private BarButtonItem barBtnFixAPInvoice;
        private BarButtonItem barBtnFixARAP;
        private BarButtonItem barBtnFixBankTransactions;
        private BarButtonItem barBtnFixBrokenGLLinks;
        private BarButtonItem barBtnFixCashSalePaymentNo;
        private BarButtonItem barBtnFixDeletedTransferDocBug;
        private BarButtonItem barBtnFixDuplicateGuidProblem;
        private BarButtonItem barBtnFixFCRevalue;
        private BarButtonItem barBtnFixFullTransferLinkMissing;
        private BarButtonItem barBtnFixInconsistentBalQty;
        private BarButtonItem barBtnFixIncorrectUOMRateProblem;
        private BarButtonItem barBtnFixInternalItemKeyProblem;
        private BarButtonItem barBtnFixItemOpening;
        private BarButtonItem barBtnFixItemOpeningAfterMergeItemCode;
        private BarButtonItem barBtnFixItemPackageDetailSubTotalExTax;
        private BarButtonItem barBtnFixItemPrinting;
        private BarButtonItem barBtnFixLocalSubTotal;
        private BarButtonItem barBtnFixNullItemCode;
        private BarButtonItem barBtnFixPartialTransfer;
        private BarButtonItem barBtnFixPartialTransferIncorrectFromDocNo;
        private BarButtonItem barBtnFixPartialTransferIncorrectTransferedQty;
        private BarButtonItem barBtnFixPlainTextProblem;
        private BarButtonItem barBtnFixStockAdjustmentSerialNumberProblem;
        private BarButtonItem barBtnFixStockInputCostProblem;
        private BarButtonItem barBtnFixUserReports;
        private BarButtonItem barBtnFixZeroProblem;
        private BarButtonItem barBtnImportAPCN;
        private BarButtonItem barBtnImportAPDN;
        private BarButtonItem barBtnImportAPInvoice;
        private BarButtonItem barBtnImportAPPayment;
        private BarButtonItem barBtnImportARCN;
        private BarButtonItem barBtnImportARDN;
        private BarButtonItem barBtnImportARInvoice;
        private BarButtonItem barBtnImportARPayment;
        private BarButtonItem barBtnImportBranch;
        private BarButtonItem barBtnImportBudget;
        private BarButtonItem barBtnImportCashBook;
        private BarButtonItem barBtnImportCreditor;
        private BarButtonItem barBtnImportDebtor;
        private BarButtonItem barBtnImportItemPricebyLocation;
        private BarButtonItem barBtnImportJournalEntry;
        private BarButtonItem barBtnImportMember;
        private BarButtonItem barBtnImportPastYearPriceHistory;
        private BarButtonItem barBtnImportPriceBookRule;
        private BarButtonItem barBtnImportStockItem;
        private BarButtonItem barBtnImportStockItemOpening;
        private BarButtonItem barBtnImportStockItemPriceBook;
        private BarButtonItem barBtnImportUBSAcc;
        private BarButtonItem barBtnImportUBSStock;
        private BarButtonItem barBtnImportUDFAndScripting;
        private BarButtonItem barBtnLicenseControl;
        private BarButtonItem barBtnLoginToNewAccountBook;
        private BarButtonItem barBtnManageAccountBook;
        private BarButtonItem barBtnRearrangeGLDTL;
        private BarButtonItem barBtnRebuildGLTrans;
        private BarButtonItem barBtnRebuildSerialNumberTable;
        private BarButtonItem barBtnRebuildSNCost;
        private BarButtonItem barBtnRepostGLARAP;
        private BarButtonItem barBtnRepostSalesAndPurchaseTransactions;
        private BarButtonItem barBtnResetForeignCurrencyRevaluation;
        private BarButtonItem barBtnResetStockBalanceQty;
        private BarButtonItem barBtnResetYearEndClosing;
        private BarButtonItem barBtnRestore;
        private BarButtonItem barBtnScripting;
        private BarButtonItem barBtnSetEmptyRtfToNULL;
        private BarButtonItem barBtnSQLQuery;
        private BarButtonItem barBtnUpgradeDataTypes;
        private BarButtonItem barBtnUpgradeFromTelroNexPremier35;
        private BarButtonItem barBtnUpgradeFromTelroNexXP;
        private BarButtonItem barBtnUserDefinedField;
        private BarButtonItem barBtnYearEndClosing;
        private BarButtonItem barButtonItem1;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarDockControl barDockControlTop;
        private BarManager barManager1;
        private BarSubItem barMenuDataConsistency;
        private BarSubItem barSubItem2;
        private BarSubItem barSubItem3;
        private BarSubItem barSubItem4;
        private BarSubItem barSubItem5;
        private BarSubItem barSubItem6;
        private BarButtonItem barBtnCheckInconsistentPeriodBalance;
        private BarButtonItem barBtnCheckKODateConsistency;
        private BarButtonItem barBtnResetGSTProcessor;
        private BarButtonItem barBtnResetLatestGSTProcessor;
        private BarButtonItem barBtnRecompressGLTranIDTrash;
        private BarButtonItem barBtnChangeUDDTSize;
        private BarButtonItem barBtnFixInternalKeyProblem;

        /// <summary>
        /// True for a close the user starts from the window itself. CloseForm clears it so that an
        /// Exit/Logout or account book switch does not ask for exit confirmation a second time.
        /// </summary>
        private bool myAskExitConfirmation = true;

		/// <summary>
		/// InitializeComponent must run first because the bar items this constructor hides only
		/// exist after it. Express edition hides the UDF, scripting, UDF import/export and member
		/// import buttons. Member import is also hidden when bonus points are disabled and the POS
		/// table is not installed and enabled, so it stays visible if either feature is available.
		/// </summary>
		public FormStudio(DBSetting dbSetting) {
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			this.DBSetting = dbSetting;
			myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            CYDETOR.TelroNex.Controller.ModuleController mc = ModuleControl.GetOrCreate(dbSetting).ModuleController;
			if (mc.ExpressEdition.Has) {
				barBtnUserDefinedField.Visibility = BarItemVisibility.Never;
				barBtnScripting.Visibility = BarItemVisibility.Never;
				barBtnImportUDFAndScripting.Visibility = BarItemVisibility.Never;
				barBtnExportUDFAndScripting.Visibility = BarItemVisibility.Never;
				barBtnImportMember.Visibility = BarItemVisibility.Never;
			}
			if (!mc.BonusPoint.Enable && !POSHelper.IsPOSTableInstalledAndEnable(dbSetting)) {
				barBtnImportMember.Visibility = BarItemVisibility.Never;
			}
		}

        private void MergeMainMenu(Form frm)
        {
            BarManager mainFormBarManager = null;
            foreach (Control ctrl in frm.Controls)
            {
                if (ctrl is BarDockControl)
                {
                    if (((BarDockControl)ctrl).Manager != null)
                        if (((BarDockControl)ctrl).Manager.MainMenu != null)
                        {
                            mainFormBarManager = ((BarDockControl)ctrl).Manager;
                            break;
                        }
                }
            }

            if (mainFormBarManager == null)
            {
                mainFormBarManager = new BarManager();
                BarDockControl barDockControlTop = new BarDockControl();
                BarDockControl barDockControlBottom = new BarDockControl();
                BarDockControl barDockControlLeft = new BarDockControl();
                BarDockControl barDockControlRight = new BarDockControl();
                Bar bar1 = new Bar();
                

                ((System.ComponentModel.ISupportInitialize)(mainFormBarManager)).BeginInit();
                frm.SuspendLayout();
                // 
                // mainFormBarManager
                // 

                mainFormBarManager.Bars.AddRange(new Bar[] { bar1 });
                mainFormBarManager.DockControls.Add(barDockControlTop);
                mainFormBarManager.DockControls.Add(barDockControlBottom);
                mainFormBarManager.DockControls.Add(barDockControlLeft);
                mainFormBarManager.DockControls.Add(barDockControlRight);
                mainFormBarManager.Form = frm;
                mainFormBarManager.MainMenu = bar1;

                // 
                // bar1
                // 
                bar1.BarName = "MainMenu";
                bar1.DockCol = 0;
                bar1.DockRow = 0;
                bar1.DockStyle = BarDockStyle.Top;
                bar1.FloatLocation = new Point(15, 270);
                bar1.OptionsBar.MultiLine = true;
                bar1.OptionsBar.UseWholeRow = true;
                bar1.Text = "Main Menu";

                frm.Controls.Add(barDockControlLeft);
                frm.Controls.Add(barDockControlRight);
                frm.Controls.Add(barDockControlBottom);
                frm.Controls.Add(barDockControlTop);


                frm.ResumeLayout();
                ((System.ComponentModel.ISupportInitialize)(mainFormBarManager)).EndInit();
            }

            if (mainFormBarManager.MainMenu != null)
            {
                Bar theMainMenu = mainFormBarManager.MainMenu;
                theMainMenu.BarItemHorzIndent = 4;
                theMainMenu.OptionsBar.AllowQuickCustomization = false;
                theMainMenu.OptionsBar.DrawDragBorder = false;

                theMainMenu.Merge(barManager1.MainMenu);

            }

            frm.Text += " - " + this.Text;
        }

        private void AddWindowMenu(Form frm)
        {
           
            foreach (Control ctrl in frm.Controls)
            {
                if (ctrl is BarDockControl)
                {
                    if (((BarDockControl)ctrl).Manager != null)
                    {
                        ThreadForm.AddWindowMenu(((BarDockControl)ctrl).Manager);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Callback that ThreadForm runs on each form it creates. The window state defaults to
        /// maximized. A form that carries SingleInstanceThreadFormAttribute, or implements an
        /// interface named IAppForm, gets this window's main menu merged into its own, captioned
        /// with this window's title. When the attribute is present, its WindowState replaces the
        /// default. Any other form only gets a window menu added.
        /// </summary>
        private void InitForm(Form form)
        {
            FormWindowState windowState = FormWindowState.Maximized;

            Type typeForm = form.GetType();
            object[] attrs1 = typeForm.GetCustomAttributes(typeof(SingleInstanceThreadFormAttribute), false);

            if (attrs1.Length > 0 || typeForm.GetInterface("IAppForm") != null)
            {                
                if (attrs1.Length > 0)
                {
                    windowState = ((SingleInstanceThreadFormAttribute)attrs1[0]).WindowState;        
                }

                XtraBarUtil.MergeMainMenu(form, barManager1, this.Text);
            }
            else
            {
                XtraBarUtil.AddWindowMenu(form);
            }

            form.WindowState = windowState;
        }

        /// <summary>
        /// Opens the named form on a ThreadForm, passing the DBSetting, this window's caption and
        /// barManager1, each with its runtime type, so the form can reach this window's menu.
        /// myDBSetting must be non-null, because GetType is called on it.
        /// </summary>
        public void LaunchAppFormWithBarManager(string className)
        {
            new ThreadForm(className,
                new Type[] { myDBSetting.GetType(), this.Text.GetType(), barManager1.GetType() },
                new object[] { myDBSetting, this.Text, barManager1 }, new ThreadForm.InitForm(InitForm)).Show();
        }

		/// <summary>
		/// Same as LaunchAppFormWithBarManager, but the form receives only the DBSetting. InitForm
		/// still merges the menu or adds a window menu.
		/// </summary>
		public void LaunchAppForm(string className) {
            new ThreadForm(className, new Type[] { myDBSetting.GetType() }, new object[] { myDBSetting }, new ThreadForm.InitForm(InitForm)).Show();
		}

		/// <summary>
		/// Launches a form that receives no arguments. The empty type and value arrays are passed
		/// instead, and InitForm is still applied.
		/// </summary>
		public void LaunchNoArgumentAppForm(string className) {
            new ThreadForm(className, new Type[0], new object[0], new ThreadForm.InitForm(InitForm)).Show();
		}

		/// <summary>
		/// The setter refreshes the caption only for a non-null value. Setting null leaves the
		/// previous caption in place.
		/// </summary>
		public CYDETOR.Data.DBSetting DBSetting {
			get {
				return myDBSetting;
			}
			set {
				myDBSetting = value;
				if (myDBSetting != null) {
					UpdateDatabaseInfo();
				}
			}
		}

		/// <summary>
		/// The UDF, scripting and UDF import/export commands open as thread forms, not dialogs, so
		/// they stay open alongside the studio.
		/// </summary>
		private void barBtnUserDefinedField_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            LaunchAppForm(typeof(FormUDFCmd).AssemblyQualifiedName);
		}

		/// <summary>
		/// The fix commands below share one pattern: build the fix dialog for the current
		/// DBSetting, show it modally, and let the using block dispose it when the dialog closes.
		/// </summary>
		private void barBtnFixBankTransactions_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			using (CYDETOR.TelroNex.Fixes.FormFixBankTrans frm = new CYDETOR.TelroNex.Fixes.FormFixBankTrans(myDBSetting)) {
				frm.ShowDialog();
			}
		}

		private void barBtnRepostSalesAndPurchaseTransactions_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			using (CYDETOR.TelroNex.Fixes.FormRepostSalesPurchaseStockTrans frm = new CYDETOR.TelroNex.Fixes.FormRepostSalesPurchaseStockTrans(myDBSetting)) {
				frm.ShowDialog();
			}
		}

		/// <summary>
		/// IntPtr.Size is 8 only in a 64-bit process. That case shows the not-supported message
		/// with the product name and stops, so the upgrade dialog only opens in a 32-bit process.
		/// </summary>
		private void barBtnUpgradeFromTelroNexXP_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			if (IntPtr.Size == 8) {
				AppMessage.ShowInformationMessage(Localizer.GetString(StudioFormStringId.InfoMessage_NotSupport64Bit, OEM.GetCurrentOEM().ProductName));
				return;
			}
			// The true flag selects this menu entry's path in FormUpgradeP35. After the dialog
			// closes, the caption is rebuilt from the active database info.
			using (CYDETOR.TelroNex.DataUpgrade.FormUpgradeP35 frm = new CYDETOR.TelroNex.DataUpgrade.FormUpgradeP35(myDBSetting, true)) {
				frm.ShowDialog();
			}
			UpdateDatabaseInfo();
		}

		/// <summary>
		/// Uses the same 64-bit check and the same FormUpgradeP35 dialog as the entry above, with
		/// false for its second argument.
		/// </summary>
		private void barBtnUpgradeFromTelroNexPremier35_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			if (IntPtr.Size == 8) {
				AppMessage.ShowInformationMessage(Localizer.GetString(StudioFormStringId.InfoMessage_NotSupport64Bit, OEM.GetCurrentOEM().ProductName));
				return;
			}
			using (CYDETOR.TelroNex.DataUpgrade.FormUpgradeP35 frm = new CYDETOR.TelroNex.DataUpgrade.FormUpgradeP35(myDBSetting, false)) {
				frm.ShowDialog();
			}
			UpdateDatabaseInfo();
		}

		/// <summary>
		/// Builds the caption from the active database's company name, the OEM product name and the
		/// major.minor version. With no active database info the caption is left unchanged.
		/// </summary>
		private void UpdateDatabaseInfo() {
			DatabaseInfo di = DatabaseManagement.ActiveDatabaseInfo;
			if (di != null) {
				this.Text = Localizer.GetString(StudioFormStringId.ManagementStudio, di.FullCompanyName, OEM.GetCurrentOEM().ProductName, CYDETOR.Application.ProductVersion.GetMajorMinorProductVersion());
			}
		}

		/// <summary>
		/// BeginInvoke queues CloseForm on the window's message loop, so the form closes only after
		/// this click handler has returned.
		/// </summary>
		private void barBtnExitLogout_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			BeginInvoke(new System.Windows.Forms.MethodInvoker(CloseForm));
		}

		/// <summary>
		/// Order matters here. Both flags must be set before Close so that FormStudio_FormClosing
		/// skips the confirmation and FormStudio_Closed logs out.
		/// </summary>
		private void CloseForm() {
			myAskExitConfirmation = false;
			myNeedLogout = true;
			this.Close();
		}

		/// <summary>
		/// The confirmation is skipped for a Windows shutdown and for closes started by CloseForm;
		/// declining it cancels the close. Next, CloseAllForms must succeed for the close to
		/// proceed. If any thread form refuses, e.Cancel stays true and Shutdown is not called.
		/// </summary>
		private void FormStudio_FormClosing(object sender, FormClosingEventArgs e) {
			if (e.CloseReason != CloseReason.WindowsShutDown) {
				if (myAskExitConfirmation) {
					if (!AppMessage.ShowConfirmMessage(Localizer.GetString(StudioFormStringId.ConfirmMessage_ExitApplication))) {
						e.Cancel = true;
						return;
					}
				}
			}
			e.Cancel = !ThreadForm.CloseAllForms(this);
			if (!e.Cancel) {
				CYDETOR.TelroNex.MainEntry.Startup.Default.Shutdown();
			}
		}

		/// <summary>
		/// Runs after the window has closed. If no logout was requested yet, a user with the
		/// SYS_SEC_ALWAYS_LOGOUT right is logged out anyway, and an exception from that check also
		/// forces the logout. Exceptions from Logout itself are swallowed so the close always
		/// completes.
		/// </summary>
		private void FormStudio_Closed(object sender, EventArgs e) {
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
					myUserAuthentication.Logout();
				} catch {
				}
			}
		}

		private void barBtnFixCashSalePaymentNo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			using (CYDETOR.TelroNex.Fixes.FormFixORNoFromCashSale frm = new CYDETOR.TelroNex.Fixes.FormFixORNoFromCashSale(myDBSetting)) {
				frm.ShowDialog();
			}
		}

		private void barBtnScripting_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            LaunchAppForm(typeof(FormScriptCmd).AssemblyQualifiedName);
		}

		private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			using (CYDETOR.TelroNex.Fixes.FormFixPostToDetailProblem frm = new CYDETOR.TelroNex.Fixes.FormFixPostToDetailProblem(myDBSetting)) {
				frm.ShowDialog();
			}
		}

		private void barBtnFixPartialTransfer_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			using (CYDETOR.TelroNex.Fixes.FormFixPartialTransfer frm = new CYDETOR.TelroNex.Fixes.FormFixPartialTransfer(myDBSetting)) {
				frm.ShowDialog();
			}
		}

		/// <summary>
		/// For every edition except Express: plug-in assembly load errors are shown, the install
		/// and uninstall menu events are subscribed, and all plug-in menus are installed through
		/// InstallPlugInMenu. The reflective call that follows runs for every edition.
		/// </summary>
		private void FormStudio_Load(object sender, EventArgs e) {
			CYDETOR.TelroNex.Controller.ModuleController mc = ModuleControl.GetOrCreate(myDBSetting).ModuleController;
			if (!mc.ExpressEdition.Has) {
				string loadPlugInErrMsg = PlugInManager.DefaultPlugInManager.LoadPlugInAssemblyErrors;
				if (loadPlugInErrMsg.Length > 0) {
					AppMessage.ShowErrorMessage(loadPlugInErrMsg);
				}
				PlugInManager.DefaultPlugInManager.InstallMenuEvent += new InstallMenuEventHandler(InstallPlugInMenu);
				PlugInManager.DefaultPlugInManager.UninstallMenuEvent += new UninstallMenuEventHandler(UninstallPlugInMenu);
				PlugInManager.DefaultPlugInManager.InstallAllPlugInMenu();
			}

			// The method name is produced at run time by DBUtils.DecryptDDL and looked up as a
			// non-public instance method of the module controller. When that method throws, the
			// inner exception is written to the error log, ErrorLog.EmailErrorLogToTelroNexError
			// is called, and the inner exception is rethrown out of Load. A
			// TargetInvocationException with no inner exception is rethrown as is.
			string methodName = DBUtils.DecryptDDL(new byte[] { 47, 8, 118, 10, 168, 152, 123, 167, 55, 172, 156, 9, 59, 225, 58, 15, 53, 185, 20, 131, 208, 210, 25, 89, 55, 223, 125, 249, 232, 236, 182, 129, 117, 57, 173, 26, 232, 57, 182, 181, 38, 145, 155, 75, 117, 76, 107, 208 });
			BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
			MethodInfo mi = mc.GetType().GetMethod(methodName, flags);
			try {
				mi.Invoke(mc, null);
			} catch (System.Reflection.TargetInvocationException ex) {
				if (ex.InnerException != null) {
					StandardExceptionHandler.WriteExceptionToErrorLog(ex.InnerException, "CYDETOR.TelroNex.MainEntry.FormMain:TargetInvocationException");
					ErrorLog.EmailErrorLogToTelroNexError("TargetInvocationException at CYDETOR.TelroNex.MainEntry.FormMain", "See the attachment.");
					throw ex.InnerException;
				} else {
					throw;
				}
			}
		}

		/// <summary>
		/// Handler for the plug-in manager's uninstall event. It walks the data consistency menu's
		/// links from last to first, so removing a link does not shift the indexes still to be
		/// visited. A link is removed only when its item's Tag is a MenuItem whose PlugInInfo
		/// equals piInfo. Built-in items have no MenuItem tag and are never touched.
		/// </summary>
		private void UninstallPlugInMenu(PlugInInfo piInfo) {
			for (int i = barMenuDataConsistency.LinksPersistInfo.Count - 1; i >= 0; i--) {
				if (barMenuDataConsistency.LinksPersistInfo[i].Item != null) {
					if (barMenuDataConsistency.LinksPersistInfo[i].Item.Tag is MenuItem) {
						if (((MenuItem) barMenuDataConsistency.LinksPersistInfo[i].Item.Tag).PlugInInfo.Equals(piInfo)) {
							barMenuDataConsistency.RemoveLink(barMenuDataConsistency.LinksPersistInfo[i].Link);
						}
					}
				}
			}
		}

		/// <summary>
		/// Handler for the plug-in manager's install event. It adds every menu item of the plug-in
		/// under the data consistency menu.
		/// </summary>
		private void InstallPlugInMenu(PlugInInfo piInfo) {
			// Merge data consistency menu item
			MenuItem[] mItems = piInfo.MenuItems.ToArray();
			InstallMenu(barMenuDataConsistency, mItems);
		}

		/// <summary>
		/// Sorts mItems in place with MenuItemComparer, so the caller's array is reordered too. It
		/// then adds one link per item in that order. A sub-menu becomes a BarSubItem that is
		/// filled by a recursive call with its own sub-items. A leaf becomes a BarButtonItem. An
		/// empty mItems adds nothing and leaves the menu's visibility as it was.
		/// </summary>
		private void InstallMenu(BarSubItem menu, MenuItem[] mItems) {
			MenuItemComparer comparer = new MenuItemComparer();
			Array.Sort(mItems, comparer);

			foreach (MenuItem theMenu in mItems) {
				if (theMenu.IsSubMenu) {
					BarSubItem barSubItem = new BarSubItem();
					barSubItem.Caption = theMenu.MenuCaption;
					// Ids come from menu.Manager.GetNewItemId. That avoids clashing with the
					// designer Ids, which run up to 100 with MaxItemId 101, and works for nested
					// sub-menus because they share the same manager.
					barSubItem.Id = menu.Manager.GetNewItemId();
					MenuItem[] subItems = theMenu.SubItems.ToArray();
					menu.AddItem(barSubItem).BeginGroup = theMenu.BeginNewGroup;
					// Once at least one item has been added, the menu is forced visible, in case
					// it was hidden or empty until now.
					if (menu.Visibility != BarItemVisibility.Always) {
						menu.Visibility = BarItemVisibility.Always;
					}

					InstallMenu(barSubItem, subItems);

				} else {
					DevExpress.XtraBars.BarButtonItem barButtonItem = new BarButtonItem();
					barButtonItem.Caption = theMenu.MenuCaption;
					barButtonItem.Id = menu.Manager.GetNewItemId();
					// The MenuItem stored in Tag is what the click handlers and
					// UninstallPlugInMenu read back. Items that provide an IMenuItem call into it
					// directly; all others get PlugInsMenu_ItemClick, which builds their
					// ReferenceType by reflection.
					barButtonItem.Tag = theMenu;
					if (theMenu.IMenuItem == null) {
						barButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.PlugInsMenu_ItemClick);
					} else {
						barButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.PlugInsMenuInterfaceType_ItemClick);
					}
					menu.AddItem(barButtonItem).BeginGroup = theMenu.BeginNewGroup;
					if (menu.Visibility != BarItemVisibility.Always) {
						menu.Visibility = BarItemVisibility.Always;
					}
				}
			}
		}

		/// <summary>
		/// Runs the plug-in's own MenuItemClick with this window and the DBSetting. If
		/// OpenAccessRight is non-empty and IsAccessible(right, true) denies it, the click does
		/// nothing.
		/// </summary>
		private void PlugInsMenuInterfaceType_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			if (e.Item.Tag != null) {
				if (e.Item.Tag is MenuItem) {
					MenuItem theMenuItem = (MenuItem) e.Item.Tag;
					if (theMenuItem != null && theMenuItem.IMenuItem != null) {
						if (theMenuItem.IMenuItem.OpenAccessRight.Length > 0 && !myUserAuthentication.AccessRight.IsAccessible(theMenuItem.IMenuItem.OpenAccessRight, true)) {
							return;
						}
						theMenuItem.IMenuItem.MenuItemClick(this, myDBSetting);
						return;
					}
				}
			}
		}

		/// <summary>
		/// Builds the plug-in's ReferenceType by reflection. A MenuItemAttribute on the type
		/// supplies an optional OpenAccessRight, checked first, and the ShowAsDialog choice. The
		/// type must have a public constructor that takes the DBSetting's type; otherwise an error
		/// message is shown and nothing is created.
		/// </summary>
		private void PlugInsMenu_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			Type pluginType = ((MenuItem) e.Item.Tag).ReferenceType;
			MenuItemAttribute menuItemAttribute = null;
			Type menuItemType = typeof(MenuItemAttribute);
			object[] attrs = pluginType.GetCustomAttributes(menuItemType, false);
			if (attrs.Length > 0) {
				menuItemAttribute = ((MenuItemAttribute) attrs[0]);
				if (menuItemAttribute.OpenAccessRight.Length > 0 && !myUserAuthentication.AccessRight.IsAccessible(menuItemAttribute.OpenAccessRight, true)) {
					return;
				}
			}
			ConstructorInfo ci = pluginType.GetConstructor(new Type[] { myDBSetting.GetType() });
			if (ci == null) {
				AppMessage.ShowErrorMessage(Localizer.GetString(StudioFormStringId.ErrorMessage_NoValidConstructorFound));
				return;
			}

			Type superType = typeof(XtraForm);
			Type baseType = typeof(Form);

			// Climbs the base-type chain until it reaches Form or XtraForm, or null for a type
			// that is not a form. XtraForm derives from Form, so an XtraForm subclass stops at
			// XtraForm. For example, class MyTool : XtraForm gives XtraForm, while class MyTool :
			// Form gives Form.
			Type parentTypeCheck = pluginType;
			while (parentTypeCheck != null && (!parentTypeCheck.Equals(baseType) && (parentTypeCheck.Equals(superType) == false))) {
				parentTypeCheck = parentTypeCheck.BaseType;
			}

			// A form type opens modally when the attribute asks for a dialog; otherwise it opens
			// as a thread form through LaunchAppForm, which builds it again from its type name. A
			// non-form type is only constructed, so its constructor does all its work.
			if (parentTypeCheck != null) {
				if (menuItemAttribute != null && menuItemAttribute.ShowAsDialog) {
					if (parentTypeCheck.Equals(baseType)) {
						Form frm = ((Form) ci.Invoke(new object[] { myDBSetting }));
						frm.ShowDialog();
					} else if (parentTypeCheck.Equals(superType)) {
						Form frm = ((XtraForm) ci.Invoke(new object[] { myDBSetting }));
						frm.ShowDialog();
					}
				} else {
					LaunchAppForm(pluginType.AssemblyQualifiedName);
				}
			} else {
				// Non-form plug-in types: constructing the object with the DBSetting is the entire
				// action. The result is discarded.
				ci.Invoke(new object[] { myDBSetting });
			}
		}

		private void barBtnImportUDFAndScripting_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			LaunchAppForm(typeof(FormImportUDFCmd).AssemblyQualifiedName);
		}

		private void barBtnExportUDFAndScripting_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            LaunchAppForm(typeof(FormExportUDFCmd).AssemblyQualifiedName);
		}

		private void barBtnFixPartialTransferIncorrectTransferedQty_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			using (CYDETOR.TelroNex.Fixes.FormFixPartialTransferedQtyRounding frm = new CYDETOR.TelroNex.Fixes.FormFixPartialTransferedQtyRounding(myDBSetting)) {
				frm.ShowDialog();
			}
		}

		private void barBtnCheckFullTransferStatus_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			using (CYDETOR.TelroNex.Fixes.FormFixTransferToCancelledDocument frm = new CYDETOR.TelroNex.Fixes.FormFixTransferToCancelledDocument(myDBSetting)) {
				frm.ShowDialog();
			}
		}

		private void barBtnFixPartialTransferIncorrectFromDocNo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			using (CYDETOR.TelroNex.Fixes.FormFixPartialTransferedIncorrectDocNo frm = new CYDETOR.TelroNex.Fixes.FormFixPartialTransferedIncorrectDocNo(myDBSetting)) {
				frm.ShowDialog();
			}
		}

		private void barBtnImportUBSAcc_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			using (CYDETOR.TelroNex.ImportExport.ImportUBS.FormImportUBSAcc frm = new CYDETOR.TelroNex.ImportExport.ImportUBS.FormImportUBSAcc(myDBSetting)) {
				frm.ShowDialog();
			}
		}

		private void barBtnImportUBSStock_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			using (CYDETOR.TelroNex.ImportExport.ImportUBS.FormImportUBSStock frm = new CYDETOR.TelroNex.ImportExport.ImportUBS.FormImportUBSStock(myDBSetting)) {
				frm.ShowDialog();
			}
		}

		private void barBtnFixLocalSubTotal_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			using (CYDETOR.TelroNex.Fixes.FormFixLocalSubTotal frm = new CYDETOR.TelroNex.Fixes.FormFixLocalSubTotal(myDBSetting)) {
				frm.ShowDialog();
			}
		}

		/// <summary>
		/// FormManageAccountBook receives this window as well as the DBSetting.
		/// </summary>
		private void barBtnManageAccountBook_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			using (CYDETOR.TelroNex.ManageAccountBook.FormManageAccountBook frm = new CYDETOR.TelroNex.ManageAccountBook.FormManageAccountBook(this, myDBSetting)) {
				frm.ShowDialog();
			}
		}

		/// <summary>
		/// Returns false when no access right is loaded. An AppException thrown by the check is
		/// shown to the user and treated as a denial. Passing this lets IsAccessible use the window
		/// for its own prompts.
		/// </summary>
		private bool CanAccess(string cmdID) {
			if (myUserAuthentication.AccessRight == null)
				return false;

			try {
				return myUserAuthentication.AccessRight.IsAccessible(cmdID, this);
			} catch (AppException ex) {
				CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
				return false;
			}
		}

		/// <summary>
		/// Backup needs the TOOLS_BACKUP_OPEN right and an active database. FormBackup receives
		/// that database's info together with the DBSetting.
		/// </summary>
		private void barBtnBackup_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			if (!CanAccess("TOOLS_BACKUP_OPEN"))
				return;

			if (DatabaseManagement.ActiveDatabaseInfo == null) {
				CYDETOR.Application.AppMessage.ShowErrorMessage(this, Localizer.GetString(MainEntryStringId.ActiveDatabaseInfoIsNotSet));
				return;
			}

            using (FormBackup frm = new FormBackup(myDBSetting, DatabaseManagement.ActiveDatabaseInfo))
            {
                frm.ShowDialog();
			}
		}

		/// <summary>
		/// Restore checks only TOOLS_RESTORE_OPEN. The restore wizard receives just the DBSetting,
		/// with no active-database check.
		/// </summary>
		private void barBtnRestore_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			if (!CanAccess("TOOLS_RESTORE_OPEN"))
				return;

			using (CYDETOR.TelroNex.Tools.BackupRestore.FormRestoreWizard frm = new CYDETOR.TelroNex.Tools.BackupRestore.FormRestoreWizard(myDBSetting)) {
				frm.ShowDialog();
			}
		}

		/// <summary>
		/// Every Excel import opens as a thread form through LaunchAppFormWithBarManager, which
		/// hands it this window's caption and bar manager so it can merge the studio menu.
		/// </summary>
		private void barBtnImportDebtor_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            LaunchAppFormWithBarManager(typeof(CYDETOR.TelroNex.ImportExport.ImportFromExcel2.Debtor.FormImportDebtor).AssemblyQualifiedName);
		}

		private void barBtnImportCreditor_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            LaunchAppFormWithBarManager(typeof(CYDETOR.TelroNex.ImportExport.ImportFromExcel2.Creditor.FormImportCreditor).AssemblyQualifiedName);
		}

		private void barBtnImportStockItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            LaunchAppFormWithBarManager(typeof(CYDETOR.TelroNex.ImportExport.ImportFromExcel2.Item.FormImportStock).AssemblyQualifiedName);
		}

		private void barBtnImportPastYearPriceHistory_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            LaunchAppFormWithBarManager(typeof(CYDETOR.TelroNex.ImportExport.ImportFromExcel2.PastYearPriceHistory.FormImportPastYearPriceHistory).AssemblyQualifiedName);
		}

		private void barBtnImportPriceBookRule_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            LaunchAppFormWithBarManager(typeof(CYDETOR.TelroNex.ImportExport.ImportFromExcel2.PriceBookRule.FormPriceBookRule).AssemblyQualifiedName);
		}

		private void barBtnImportARInvoice_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            LaunchAppFormWithBarManager(typeof(CYDETOR.TelroNex.ImportExport.ImportFromExcel2.ARInvoice.FormImportARInvoice).AssemblyQualifiedName);
		}

		private void barBtnImportARDN_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            LaunchAppFormWithBarManager(typeof(CYDETOR.TelroNex.ImportExport.ImportFromExcel2.ARDN.FormImportARDN).AssemblyQualifiedName);
		}

		private void barBtnImportARCN_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            LaunchAppFormWithBarManager(typeof(CYDETOR.TelroNex.ImportExport.ImportFromExcel2.ARCN.FormImportARCN).AssemblyQualifiedName);
		}

		private void barBtnImportAPInvoice_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            LaunchAppFormWithBarManager(typeof(CYDETOR.TelroNex.ImportExport.ImportFromExcel2.APInvoice.FormImportAPInvoice).AssemblyQualifiedName);
		}

		private void barBtnImportAPDN_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            LaunchAppFormWithBarManager(typeof(CYDETOR.TelroNex.ImportExport.ImportFromExcel2.APDN.FormImportAPDN).AssemblyQualifiedName);
		}

		private void barBtnImportAPCN_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            LaunchAppFormWithBarManager(typeof(CYDETOR.TelroNex.ImportExport.ImportFromExcel2.APCN.FormImportAPCN).AssemblyQualifiedName);
		}

		private void barBtnFixPlainTextProblem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			using (CYDETOR.TelroNex.Invoicing.FormFixFurtherDesriptionNoteBug frm = new CYDETOR.TelroNex.Invoicing.FormFixFurtherDesriptionNoteBug(myDBSetting)) {
				frm.ShowDialog();
			}
		}

		private void barBtnFixNullItemCode_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			using (CYDETOR.TelroNex.Invoicing.FormFixItemCodeNullUOMBug frm = new CYDETOR.TelroNex.Invoicing.FormFixItemCodeNullUOMBug(myDBSetting)) {
				frm.ShowDialog();
			}
		}

		private void barBtnRebuildGLTrans_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			using (CYDETOR.TelroNex.Fixes.FormRebuildGLTrans frm = new CYDETOR.TelroNex.Fixes.FormRebuildGLTrans(myDBSetting)) {
				frm.ShowDialog();
			}
		}

		/// <summary>
		/// Answering yes queues CloseForm, so the current window logs out without asking again. The
		/// relaunch below is outside the if, so it runs whatever the answer is.
		/// </summary>
		private void barBtnLoginToNewAccountBook_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			if (AppMessage.ShowConfirmMessage(Localizer.GetString(StudioFormStringId.ConfirmMessage_ExitAccountBook))) {
				BeginInvoke(new System.Windows.Forms.MethodInvoker(CloseForm));
			}

			// Rebuilds the command line from the original startup arguments, each wrapped in
			// double quotes and separated by one space. The arguments a and b c become "a" "b c",
			// so an argument containing spaces reaches the new process whole.
			StringBuilder programArgBuilder = new StringBuilder(100);
			foreach (string arg in CYDETOR.TelroNex.MainEntry.Startup.Default.ProgramStartupArgs) {
				if (programArgBuilder.Length > 0) programArgBuilder.Append(" ");
				programArgBuilder.AppendFormat("\"{0}\"", arg);
			}
			System.Diagnostics.Process.Start(System.Windows.Forms.Application.ExecutablePath, programArgBuilder.ToString());
		}

		private void barBtnImportStockItemOpening_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            LaunchAppFormWithBarManager(typeof(CYDETOR.TelroNex.ImportExport.ImportFromExcel2.ItemOpening.FormImportItemOpening).AssemblyQualifiedName);
		}

		private void barBtnFixFullTransferLinkMissing_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			using (CYDETOR.TelroNex.Invoicing.FormFixFullTransferLinkMissingBug frm = new CYDETOR.TelroNex.Invoicing.FormFixFullTransferLinkMissingBug(myDBSetting)) {
				frm.ShowDialog();
			}
		}

		private void barBtnFixBrokenGLLinks_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			using (CYDETOR.TelroNex.Fixes.FormFixBrokenGLLink frm = new CYDETOR.TelroNex.Fixes.FormFixBrokenGLLink(myDBSetting)) {
				frm.ShowDialog();
			}
		}

		private void barBtnFixInconsistentBalQty_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			using (CYDETOR.TelroNex.Fixes.FormFixInconsistentBalanceQuantityProblem frm = new CYDETOR.TelroNex.Fixes.FormFixInconsistentBalanceQuantityProblem(myDBSetting)) {
				frm.ShowDialog();
			}
		}

		private void barBtnFixItemOpening_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			using (CYDETOR.TelroNex.Tools.FixItemOpening.FormFixItemOpening frm = new CYDETOR.TelroNex.Tools.FixItemOpening.FormFixItemOpening(myDBSetting)) {
				frm.ShowDialog();
			}
		}

		private void barBtnFixItemOpeningAfterMergeItemCode_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			using (CYDETOR.TelroNex.Tools.FixItemOpening.FormFixItemOpeningAfterMergeCode frm = new CYDETOR.TelroNex.Tools.FixItemOpening.FormFixItemOpeningAfterMergeCode(myDBSetting)) {
				frm.ShowDialog();
			}
		}

		private void barBtnImportStockItemPriceBook_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            LaunchAppFormWithBarManager(typeof(CYDETOR.TelroNex.ImportExport.ImportFromExcel2.PriceBook.FormImportPriceBook).AssemblyQualifiedName);
		}

		private void barBtnImportItemPricebyLocation_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            LaunchAppFormWithBarManager(typeof(CYDETOR.TelroNex.ImportExport.ImportFromExcel2.ItemLocationPrice.FormImportItemLocationPrice).AssemblyQualifiedName);
		}

		private void barBtnFixItemPrinting_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			using (CYDETOR.TelroNex.Tools.FixItemPrinting.FormFixItemPrinting frm = new CYDETOR.TelroNex.Tools.FixItemPrinting.FormFixItemPrinting(myDBSetting)) {
				frm.ShowDialog();
			}
		}

		private void barBtnRepostGLARAP_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			using (CYDETOR.TelroNex.Fixes.FormRepostGLARAPTrans frm = new CYDETOR.TelroNex.Fixes.FormRepostGLARAPTrans(myDBSetting)) {
				frm.ShowDialog();
			}
		}
		/// <summary>
		/// SQL Query opens only after an explicit confirmation. It starts as a ThreadForm without
		/// the InitForm callback, so the studio menu is not merged into it and its window state is
		/// not set by InitForm.
		/// </summary>
		private void barBtnSQLQuery_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {

			if (!AppMessage.ShowConfirmMessage(Localizer.GetString(StudioFormStringId.ConfirmMessage_OpenSQLQuery, OEM.GetCurrentOEM().ProductName))) {
				return;
			}

			CYDETOR.Application.ThreadForm frm = new CYDETOR.Application.ThreadForm(typeof(FormSQLQuery).AssemblyQualifiedName,
				new Type[] { myDBSetting.GetType() }, new object[] { myDBSetting });
			frm.Show();

		}

		private void barBtnFixARAP_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			using (CYDETOR.TelroNex.Fixes.FormFixARAP frm = new CYDETOR.TelroNex.Fixes.FormFixARAP(myDBSetting)) {
				frm.ShowDialog();
			}
		}

		private void barBtnFixDeletedTransferDocBug_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			using (CYDETOR.TelroNex.Invoicing.FormFixDeletedTransferDocBug frm = new CYDETOR.TelroNex.Invoicing.FormFixDeletedTransferDocBug(myDBSetting)) {
				frm.ShowDialog();
			}
		}

		private void barBtnImportARPayment_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            LaunchAppFormWithBarManager(typeof(CYDETOR.TelroNex.ImportExport.ImportFromExcel2.ARPayment.FormImportARPayment).AssemblyQualifiedName);
		}

		private void barBtnImportAPPayment_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            LaunchAppFormWithBarManager(typeof(CYDETOR.TelroNex.ImportExport.ImportFromExcel2.APPayment.FormImportAPPayment).AssemblyQualifiedName);
		}

		private void barBtnImportCashBook_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            LaunchAppFormWithBarManager(typeof(CYDETOR.TelroNex.ImportExport.ImportFromExcel2.CashBook.FormImportCashBook).AssemblyQualifiedName);
		}

		private void barBtnImportJournalEntry_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            LaunchAppFormWithBarManager(typeof(CYDETOR.TelroNex.ImportExport.ImportFromExcel2.JournalEntry.FormImportJournalEntry).AssemblyQualifiedName);
        }

		/// <summary>
		/// From here on, most dialogs pass this window to ShowDialog as their owner, so they stay
		/// above the studio. The earlier ones call ShowDialog without an owner.
		/// </summary>
		private void barBtnCopyData_ItemClick(object sender, ItemClickEventArgs e) {
			using (FormCopyData frm = new FormCopyData(myDBSetting)) {
				frm.ShowDialog(this);
            }
        }

		private void barBtnFixIncorrectUOMRateProblem_ItemClick(object sender, ItemClickEventArgs e) {
			using (CYDETOR.TelroNex.Invoicing.FormFixIncorrectRateBug frm = new CYDETOR.TelroNex.Invoicing.FormFixIncorrectRateBug(myDBSetting)) {
				frm.ShowDialog(this);
            }
        }

		private void barBtnFixAOTransferQty_ItemClick(object sender, ItemClickEventArgs e) {
			using (CYDETOR.TelroNex.Invoicing.FormFixAOTransferQtyBug frm = new CYDETOR.TelroNex.Invoicing.FormFixAOTransferQtyBug(myDBSetting)) {
				frm.ShowDialog(this);
			}
        }

		private void barBtnFixBonusPointTrans_ItemClick(object sender, ItemClickEventArgs e) {
			using (CYDETOR.TelroNex.Invoicing.FormFixBonusPointTransBug frm = new CYDETOR.TelroNex.Invoicing.FormFixBonusPointTransBug(myDBSetting)) {
				frm.ShowDialog(this);
			}
		}

		private void barBtnFixInternalItemKeyProblem_ItemClick(object sender, ItemClickEventArgs e) {
			using (CYDETOR.TelroNex.Tools.FixItemDocKey.FormFixItemDocKey frm = new CYDETOR.TelroNex.Tools.FixItemDocKey.FormFixItemDocKey(myDBSetting)) {
				frm.ShowDialog(this);
            }
        }

		private void barBtnFixStockAdjustmentSerialNumberProblem_ItemClick(object sender, ItemClickEventArgs e) {
			using (CYDETOR.TelroNex.Fixes.FormFixSerialNumberAdjustmentProblem frm = new CYDETOR.TelroNex.Fixes.FormFixSerialNumberAdjustmentProblem(myDBSetting)) {
				frm.ShowDialog(this);
            }
        }

		private void barBtnFixStockInputCostProblem_ItemClick(object sender, ItemClickEventArgs e) {
			using (CYDETOR.TelroNex.Fixes.FormFixStockInputCostProblem frm = new CYDETOR.TelroNex.Fixes.FormFixStockInputCostProblem(myDBSetting)) {
				frm.ShowDialog(this);
            }
        }

		private void barBtnFixFCRevalue_ItemClick(object sender, ItemClickEventArgs e) {
			using (CYDETOR.TelroNex.Fixes.FormFixFCRevalue frm = new CYDETOR.TelroNex.Fixes.FormFixFCRevalue(myDBSetting)) {
				frm.ShowDialog(this);
			}
		}

		/// <summary>
		/// Runs the embedded SQL.ChangePriceAndCostDataType.SQL script inside a transaction on a
		/// transactional copy of the settings. The commit happens only when the script reports
		/// success; a false result returns before the commit. EndTransaction in the finally block
		/// releases the transaction on every path. A SqlException is passed to
		/// DataError.HandleSqlException.
		/// </summary>
		private void barBtnUpgradeDataTypes_ItemClick(object sender, ItemClickEventArgs e) {
			DBSetting dbSetting = myDBSetting.StartTransaction();
			try {
				if (!CYDETOR.TelroNex.Tools.DBVersionChecker.RunEmbeddedDatabaseSchema(dbSetting, "SQL.ChangePriceAndCostDataType.SQL")) {
					return;
				}
				dbSetting.Commit();
			} catch (SqlException ex) {
				DataError.HandleSqlException(ex);
			} finally {
				dbSetting.EndTransaction();
			}
			AppMessage.ShowInformationMessage(Localizer.GetString(StudioFormStringId.InfoMessage_UpgradeDataTypes));
		}

        private void barBtnDatabaseMaintenance_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (CYDETOR.TelroNex.Tools.FormSQLDatabaseMaintenance frm = new CYDETOR.TelroNex.Tools.FormSQLDatabaseMaintenance(myDBSetting))
            {
                frm.ShowDialog(this);
            }
        }

		private void barBtnRearrangeGLDTL_ItemClick(object sender, ItemClickEventArgs e) {
			using (CYDETOR.TelroNex.Fixes.FormRearrangeGLDTL frm = new CYDETOR.TelroNex.Fixes.FormRearrangeGLDTL(myDBSetting)) {
				frm.ShowDialog(this);
			}
		}

		/// <summary>
		/// Year-end closing starts as a ThreadForm without the InitForm callback, so it neither
		/// gets the merged menu nor has its window state set by InitForm.
		/// </summary>
		private void barBtnYearEndClosing_ItemClick(object sender, ItemClickEventArgs e) {
            CYDETOR.Application.ThreadForm frm = new CYDETOR.Application.ThreadForm(typeof(CYDETOR.TelroNex.Tools.FormYearEndClosing).AssemblyQualifiedName,
                new Type[] { myDBSetting.GetType() }, new object[] { myDBSetting });
            frm.Show();
		}

		private void barBtnImportBranch_ItemClick(object sender, ItemClickEventArgs e) {
            this.LaunchAppFormWithBarManager(typeof(CYDETOR.TelroNex.ImportExport.ImportFromExcel2.Branch.FormImportBranch).AssemblyQualifiedName);
        }

		private void barBtnFixDuplicateGuidProblem_ItemClick(object sender, ItemClickEventArgs e) {
			using (CYDETOR.TelroNex.Fixes.FormFixDuplicateGuidProblem frm = new CYDETOR.TelroNex.Fixes.FormFixDuplicateGuidProblem(myDBSetting)) {
				frm.ShowDialog(this);
            }
        }

		private void barBtnFixUserReports_ItemClick(object sender, ItemClickEventArgs e) {
			using (CYDETOR.TelroNex.Fixes.FormFixUserReports frm = new CYDETOR.TelroNex.Fixes.FormFixUserReports(myDBSetting)) {
				frm.ShowDialog(this);
            }
        }

		private void barBtnRebuildSerialNumberTable_ItemClick(object sender, ItemClickEventArgs e) {
			using (CYDETOR.TelroNex.SerialNumber2.RearrangeDBTables.FormRearrangeDB frm = new CYDETOR.TelroNex.SerialNumber2.RearrangeDBTables.FormRearrangeDB(myDBSetting)) {
				frm.ShowDialog(this);
			}

		}

		private void barBtnRebuildSNCost_ItemClick(object sender, ItemClickEventArgs e) {
			using (CYDETOR.TelroNex.SerialNumber2.RebuildSerialNoCost.FormManageSNCost frm = new CYDETOR.TelroNex.SerialNumber2.RebuildSerialNoCost.FormManageSNCost(myDBSetting)) {
				frm.ShowDialog(this);
			}
		}

		private void barBtnSetEmptyRtfToNULL_ItemClick(object sender, ItemClickEventArgs e) {
			using (CYDETOR.TelroNex.Fixes.FormSetRtfValueToNull frm = new CYDETOR.TelroNex.Fixes.FormSetRtfValueToNull(myDBSetting)) {
				frm.ShowDialog(this);
			}
		}

		/// <summary>
		/// After confirmation, writes false to the YearEndInProgress registry entry through
		/// DBRegistry for this database, then shows a message naming the product.
		/// </summary>
		private void barBtnResetYearEndClosing_ItemClick(object sender, ItemClickEventArgs e) {
			if (AppMessage.ShowConfirmMessage(Localizer.GetString(CYDETOR.TelroNex.Tools.ToolsStringId.ConfirmMessage_ResetYearEndClosing))) {
                DBRegistry reg = DBRegistry.Create(myDBSetting);
                TelroNex.RegistryID.YearEndInProgress yearEndInProgress = new TelroNex.RegistryID.YearEndInProgress();
                yearEndInProgress.NewValue = false;
                reg.SetValue(yearEndInProgress);
				AppMessage.ShowMessage(Localizer.GetString(CYDETOR.TelroNex.Tools.ToolsStringId.ShowMessage_AbleLoginAccounting, OEM.GetCurrentOEM().ProductName));
			}
		}

		private void barBtnFixItemPackageDetailSubTotalExTax_ItemClick(object sender, ItemClickEventArgs e) {
			using (CYDETOR.TelroNex.Fixes.FormFixItemPackageDetailSubTotalExTax frm = new CYDETOR.TelroNex.Fixes.FormFixItemPackageDetailSubTotalExTax(myDBSetting)) {
				frm.ShowDialog(this);
            }
        }

		private void barBtnResetForeignCurrencyRevaluation_ItemClick(object sender, ItemClickEventArgs e) {
			using (CYDETOR.TelroNex.Fixes.FormResetForeignCurrencyRevaluation frm = new CYDETOR.TelroNex.Fixes.FormResetForeignCurrencyRevaluation(myDBSetting)) {
				frm.ShowDialog(this);
			}
		}

		/// <summary>
		/// Requires TOOLS_REGISTRATION_OPEN before the license dialog opens.
		/// </summary>
		private void barBtnLicenseControl_ItemClick(object sender, ItemClickEventArgs e) {
			if (!CanAccess("TOOLS_REGISTRATION_OPEN"))
				return;

			using (FormLicenseControl frm = new FormLicenseControl(myDBSetting, true)) {
				frm.ShowDialog();
			}
		}

		private void barBtnFixZeroProblem_ItemClick(object sender, ItemClickEventArgs e) {
			using (CYDETOR.TelroNex.Fixes.FormFixZeroProblem frm = new CYDETOR.TelroNex.Fixes.FormFixZeroProblem(myDBSetting)) {
				frm.ShowDialog();
			}
		}

		private void barBtnImportBudget_ItemClick(object sender, ItemClickEventArgs e) {
			this.LaunchAppFormWithBarManager(typeof(CYDETOR.TelroNex.ImportExport.ImportFromExcel2.Budget.FormImportBudget).AssemblyQualifiedName);
		}

		/// <summary>
		/// Reset stock balance quantity opens as a thread form through LaunchAppForm rather than as
		/// a dialog.
		/// </summary>
		private void barBtnResetStockBalanceQty_ItemClick(object sender, ItemClickEventArgs e) {
			this.LaunchAppForm(typeof(CYDETOR.TelroNex.Tools.ResetStockBalanceQty.FormResetStockBalanceQty).AssemblyQualifiedName);
		}

		private void barBtnImportMember_ItemClick(object sender, ItemClickEventArgs e) {
			LaunchAppFormWithBarManager(typeof(CYDETOR.TelroNex.ImportExport.ImportFromExcel2.Member.FormImportMember).AssemblyQualifiedName);
		}

		private void barBtnCheckInconsistentPeriodBalance_ItemClick(object sender, ItemClickEventArgs e) {
			using (CYDETOR.TelroNex.Fixes.FormCheckInconsistentPBalanceProblem frm = new CYDETOR.TelroNex.Fixes.FormCheckInconsistentPBalanceProblem(myDBSetting)) {
				frm.ShowDialog();
			}
		}

		private void barBtnCheckKODateConsistency_ItemClick(object sender, ItemClickEventArgs e) {
			using (CYDETOR.TelroNex.Fixes.FormCheckInconsistentKnockOffDate frm = new CYDETOR.TelroNex.Fixes.FormCheckInconsistentKnockOffDate(myDBSetting)) {
				frm.ShowDialog();
			}
		}

		/// <summary>
		/// Three gates must pass in order: the ADMIN password prompt must return OK and
		/// Authenticate must return non-null; the reset must be confirmed; and FormResetGSTDocument
		/// must return OK, which also tells whether GST documents are deleted. Cancelling any of
		/// them stops without changes.
		/// </summary>
		private void barBtnResetGSTProcessor_ItemClick(object sender, ItemClickEventArgs e) {
			using (CYDETOR.TelroNex.Authentication.FormGetUserPassword frm = new CYDETOR.TelroNex.Authentication.FormGetUserPassword(Localizer.GetString(CYDETOR.TelroNex.ManageAccountBook.ManageAccountBookStringId.ShowMessage_ADMINPasswordRequired), Localizer.GetString(CYDETOR.TelroNex.ManageAccountBook.ManageAccountBookStringId.ShowMessage_EnterADMINPassword), "ADMIN")) {
				if (frm.ShowDialog(this) == DialogResult.OK) {
					if (CYDETOR.TelroNex.Authentication.UserAuthentication.Authenticate(myDBSetting, frm.UserID, frm.Password) == null) {
						AppMessage.ShowErrorMessage(Localizer.GetString(CYDETOR.Localization.CYDETORStringId.Err_UserIDPasswordIsNotCorrect));
						return;
					}
				} else {
					return;
				}
			}

			if (!AppMessage.ShowConfirmMessage(Localizer.GetString(CYDETOR.TelroNex.Tools.ToolsStringId.ConfirmMessage_ResetGSTProcessor))) return;

            CYDETOR.TelroNex.GSTProcessor.GSTProcessorCommand cmd = CYDETOR.TelroNex.GSTProcessor.GSTProcessorCommand.Create(myDBSetting);

			try {
				bool deleteGSTDocument = false;
				using (CYDETOR.TelroNex.GSTProcessor.FormResetGSTDocument frm = new CYDETOR.TelroNex.GSTProcessor.FormResetGSTDocument()) {
					if (frm.ShowDialog(this) == DialogResult.OK) {
						deleteGSTDocument = frm.IsDeleteGSTDocument;
					} else {
						return;
					}
				}
				// The success message appears only when ResetAllGSTProcessor returns true. An
				// AppException from it is shown as an error.
				if (cmd.ResetAllGSTProcessor(deleteGSTDocument)) {
					AppMessage.ShowMessage(Localizer.GetString(CYDETOR.TelroNex.Tools.ToolsStringId.Message_ResetGSTProcessorSuccessful));
				}
			} catch (AppException ex) {
				AppMessage.ShowErrorMessage(ex.Message);
			}
		}

		/// <summary>
		/// Uses the same ADMIN password and reset-document gates as the full reset, but acts only
		/// on the most recent GST processor run. If no such run exists, a message is shown and the
		/// method returns before the confirmation.
		/// </summary>
		private void barBtnResetLatestGSTProcessor_ItemClick(object sender, ItemClickEventArgs e) {
			using (CYDETOR.TelroNex.Authentication.FormGetUserPassword frm = new CYDETOR.TelroNex.Authentication.FormGetUserPassword(Localizer.GetString(CYDETOR.TelroNex.ManageAccountBook.ManageAccountBookStringId.ShowMessage_ADMINPasswordRequired), Localizer.GetString(CYDETOR.TelroNex.ManageAccountBook.ManageAccountBookStringId.ShowMessage_EnterADMINPassword), "ADMIN")) {
				if (frm.ShowDialog(this) == DialogResult.OK) {
					if (CYDETOR.TelroNex.Authentication.UserAuthentication.Authenticate(myDBSetting, frm.UserID, frm.Password) == null) {
						AppMessage.ShowErrorMessage(Localizer.GetString(CYDETOR.Localization.CYDETORStringId.Err_UserIDPasswordIsNotCorrect));
						return;
					}
				} else {
					return;
				}
			}

			CYDETOR.TelroNex.GSTProcessor.GSTProcessorCommand cmd = CYDETOR.TelroNex.GSTProcessor.GSTProcessorCommand.Create(myDBSetting);
			DataRow latestGST = cmd.LoadLatestGSTProcessorData();
			if (latestGST == null) {
				AppMessage.ShowMessage(Localizer.GetString(CYDETOR.TelroNex.Tools.ToolsStringId.Message_DoesNotHasLatestResetGSTProcessor));
				return;
			}

			// Builds the period label with invariant-culture month names: the month of FromDate,
			// then the month and year of ToDate. A run from January to March of year Y reads "Jan
			// - Mar Y". A run spanning two years shows only ToDate's year, as in "Dec - Feb Y".
			string postedPeriodDateRange = CYDETOR.Data.Convert.ToDateTime(latestGST["FromDate"]).Date.ToString("MMM", CultureInfo.InvariantCulture) + " - " +
					CYDETOR.Data.Convert.ToDateTime(latestGST["ToDate"]).Date.ToString("MMM yyyy", CultureInfo.InvariantCulture);
			
			if (!AppMessage.ShowConfirmMessage(Localizer.GetString(CYDETOR.TelroNex.Tools.ToolsStringId.ConfirmMessage_ResetLatestGSTProcessor, postedPeriodDateRange))) return;

			try {
				bool deleteGSTDocument = false;
				using (CYDETOR.TelroNex.GSTProcessor.FormResetGSTDocument frm = new CYDETOR.TelroNex.GSTProcessor.FormResetGSTDocument()) {
					if (frm.ShowDialog(this) == DialogResult.OK) {
						deleteGSTDocument = frm.IsDeleteGSTDocument;
					} else {
						return;
					}
				}
				// The label appears in both the confirmation and the success message. Success is
				// reported only when ResetLatestGSTProcessor returns true.
				if (cmd.ResetLatestGSTProcessor(deleteGSTDocument)) {
					AppMessage.ShowMessage(Localizer.GetString(CYDETOR.TelroNex.Tools.ToolsStringId.Message_ResetLatestGSTProcessorSuccessful, postedPeriodDateRange));
				}
			} catch (AppException ex) {
				AppMessage.ShowErrorMessage(ex.Message);
			}
		}

		private void barBtnRecompressGLTranIDTrash_ItemClick(object sender, ItemClickEventArgs e) {
			using (CYDETOR.TelroNex.Fixes.FormRecompressGLTransactionIDTrash frm = new CYDETOR.TelroNex.Fixes.FormRecompressGLTransactionIDTrash(myDBSetting)) {
				frm.ShowDialog();
			}
		}

		private void barBtnChangeUDDTSize_ItemClick(object sender, ItemClickEventArgs e) {
			using (CYDETOR.TelroNex.Tools.ChangeSize.FormChangeUDDTSize frm = new CYDETOR.TelroNex.Tools.ChangeSize.FormChangeUDDTSize(myDBSetting)) {
				frm.ShowDialog();
			}
		}

		private void barBtnFixInternalKeyProblem_ItemClick(object sender, ItemClickEventArgs e) {
			using (CYDETOR.TelroNex.Tools.FixInternalKey.FormFixInternalKey frm = new CYDETOR.TelroNex.Tools.FixInternalKey.FormFixInternalKey(myDBSetting)) {
				frm.ShowDialog(this);
            }
        }

		/// <summary>
		/// Before the components are disposed, all plug-in menus are uninstalled and the system
		/// reports are removed through PlugInManager. Errors from those two calls are swallowed so
		/// disposal always goes on.
		/// </summary>
		protected override void Dispose(bool disposing) {
			try {
				PlugInManager.DefaultPlugInManager.UninstallAllPlugInMenu();
				PlugInManager.RemoveAllSystemReport();
			} catch {
			}

			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        /// <summary>
        /// Designer setup. Five top-level menus link the bar items: barSubItem4, barSubItem3, the
        /// data consistency menu, barSubItem2 and barSubItem5. A second argument of true on a
        /// LinkPersistInfo starts a new group before that link. MaxItemId is 101, one above the
        /// highest Id in use, so new items created at run time get fresh Ids. Captions and dock
        /// layout come from resources.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStudio));
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barSubItem4 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnManageAccountBook = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnLoginToNewAccountBook = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnBackup = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnRestore = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnExitLogout = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem3 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnUserDefinedField = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnScripting = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnImportUDFAndScripting = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnExportUDFAndScripting = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnLicenseControl = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnDatabaseMaintenance = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnSQLQuery = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnChangeUDDTSize = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnCopyData = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnResetStockBalanceQty = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnYearEndClosing = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnResetYearEndClosing = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnResetForeignCurrencyRevaluation = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnResetGSTProcessor = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnResetLatestGSTProcessor = new DevExpress.XtraBars.BarButtonItem();
            this.barMenuDataConsistency = new DevExpress.XtraBars.BarSubItem();
            this.barBtnRepostGLARAP = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnRepostSalesAndPurchaseTransactions = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnRebuildGLTrans = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnRebuildSerialNumberTable = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnRebuildSNCost = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnUpgradeDataTypes = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnRearrangeGLDTL = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnSetEmptyRtfToNULL = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem6 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnFixBankTransactions = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnFixCashSalePaymentNo = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnFixPartialTransfer = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnFixPartialTransferIncorrectTransferedQty = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnCheckFullTransferStatus = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnFixPartialTransferIncorrectFromDocNo = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnFixLocalSubTotal = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnFixPlainTextProblem = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnFixNullItemCode = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnFixFullTransferLinkMissing = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnFixBrokenGLLinks = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnCheckInconsistentPeriodBalance = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnFixInconsistentBalQty = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnFixItemOpening = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnFixItemOpeningAfterMergeItemCode = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnFixItemPrinting = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnFixARAP = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnFixDeletedTransferDocBug = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnFixIncorrectUOMRateProblem = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnFixAOTransferQty = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnFixInternalItemKeyProblem = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnFixStockAdjustmentSerialNumberProblem = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnFixStockInputCostProblem = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnFixFCRevalue = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnFixDuplicateGuidProblem = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnFixItemPackageDetailSubTotalExTax = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnFixUserReports = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnFixZeroProblem = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnCheckKODateConsistency = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnRecompressGLTranIDTrash = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnUpgradeFromTelroNexXP = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnUpgradeFromTelroNexPremier35 = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnImportUBSAcc = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnImportUBSStock = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem5 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnImportDebtor = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnImportCreditor = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnImportBranch = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnImportMember = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnImportStockItem = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnImportStockItemOpening = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnImportStockItemPriceBook = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnImportItemPricebyLocation = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnImportPastYearPriceHistory = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnImportPriceBookRule = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnImportCashBook = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnImportJournalEntry = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnImportARInvoice = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnImportARDN = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnImportARCN = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnImportARPayment = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnImportAPInvoice = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnImportAPDN = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnImportAPCN = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnImportAPPayment = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnImportBudget = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barBtnFixAPInvoice = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnFixInternalKeyProblem = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowQuickCustomization = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barMenuDataConsistency,
            this.barBtnFixBankTransactions,
            this.barBtnRepostSalesAndPurchaseTransactions,
            this.barSubItem2,
            this.barSubItem3,
            this.barBtnUserDefinedField,
            this.barBtnUpgradeFromTelroNexXP,
            this.barBtnUpgradeFromTelroNexPremier35,
            this.barSubItem4,
            this.barBtnExitLogout,
            this.barBtnFixCashSalePaymentNo,
            this.barBtnScripting,
            this.barButtonItem1,
            this.barBtnFixPartialTransfer,
            this.barBtnImportUDFAndScripting,
            this.barBtnExportUDFAndScripting,
            this.barBtnFixPartialTransferIncorrectTransferedQty,
            this.barBtnCheckFullTransferStatus,
            this.barBtnFixPartialTransferIncorrectFromDocNo,
            this.barBtnImportUBSAcc,
            this.barBtnImportUBSStock,
            this.barBtnFixLocalSubTotal,
            this.barBtnManageAccountBook,
            this.barBtnBackup,
            this.barBtnRestore,
            this.barSubItem5,
            this.barBtnImportDebtor,
            this.barBtnImportCreditor,
            this.barBtnImportStockItem,
            this.barBtnImportPastYearPriceHistory,
            this.barBtnImportARInvoice,
            this.barBtnImportARDN,
            this.barBtnImportAPInvoice,
            this.barBtnImportAPDN,
            this.barBtnImportPriceBookRule,
            this.barBtnFixPlainTextProblem,
            this.barBtnFixNullItemCode,
            this.barBtnRebuildGLTrans,
            this.barBtnLoginToNewAccountBook,
            this.barBtnImportStockItemOpening,
            this.barBtnFixARAP,
            this.barBtnFixFullTransferLinkMissing,
            this.barBtnFixBrokenGLLinks,
            this.barBtnFixInconsistentBalQty,
            this.barBtnFixItemOpening,
            this.barBtnImportStockItemPriceBook,
            this.barBtnFixAPInvoice,
            this.barBtnFixItemPrinting,
            this.barBtnRepostGLARAP,
            this.barBtnSQLQuery,
            this.barBtnFixDeletedTransferDocBug,
            this.barBtnImportARPayment,
            this.barBtnImportAPPayment,
            this.barBtnImportCashBook,
            this.barBtnCopyData,
            this.barBtnFixIncorrectUOMRateProblem,
            this.barBtnFixAOTransferQty,
            this.barBtnFixInternalItemKeyProblem,
            this.barSubItem6,
            this.barBtnFixStockAdjustmentSerialNumberProblem,
            this.barBtnImportARCN,
            this.barBtnImportAPCN,
            this.barBtnFixStockInputCostProblem,
            this.barBtnFixFCRevalue,
            this.barBtnUpgradeDataTypes,
            this.barBtnDatabaseMaintenance,
            this.barBtnRearrangeGLDTL,
            this.barBtnYearEndClosing,
            this.barBtnImportBranch,
            this.barBtnFixDuplicateGuidProblem,
            this.barBtnFixUserReports,
            this.barBtnImportJournalEntry,
            this.barBtnImportItemPricebyLocation,
            this.barBtnRebuildSerialNumberTable,
            this.barBtnRebuildSNCost,
            this.barBtnFixItemOpeningAfterMergeItemCode,
            this.barBtnSetEmptyRtfToNULL,
            this.barBtnResetYearEndClosing,
            this.barBtnFixItemPackageDetailSubTotalExTax,
            this.barBtnResetForeignCurrencyRevaluation,
            this.barBtnLicenseControl,
            this.barBtnFixZeroProblem,
            this.barBtnImportBudget,
            this.barBtnResetStockBalanceQty,
            this.barBtnImportMember,
            this.barBtnCheckInconsistentPeriodBalance,
            this.barBtnCheckKODateConsistency,
            this.barBtnResetGSTProcessor,
            this.barBtnResetLatestGSTProcessor,
            this.barBtnRecompressGLTranIDTrash,
            this.barBtnChangeUDDTSize,
            this.barBtnFixInternalKeyProblem});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 101;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 1";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem4),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem3),
            new DevExpress.XtraBars.LinkPersistInfo(this.barMenuDataConsistency),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem5)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // barSubItem4
            // 
            resources.ApplyResources(this.barSubItem4, "barSubItem4");
            this.barSubItem4.Id = 10;
            this.barSubItem4.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnManageAccountBook),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnLoginToNewAccountBook, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnBackup, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnRestore),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnExitLogout, true)});
            this.barSubItem4.Name = "barSubItem4";
            // 
            // barBtnManageAccountBook
            // 
            resources.ApplyResources(this.barBtnManageAccountBook, "barBtnManageAccountBook");
            this.barBtnManageAccountBook.Id = 26;
            this.barBtnManageAccountBook.Name = "barBtnManageAccountBook";
            this.barBtnManageAccountBook.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnManageAccountBook_ItemClick);
            // 
            // barBtnLoginToNewAccountBook
            // 
            resources.ApplyResources(this.barBtnLoginToNewAccountBook, "barBtnLoginToNewAccountBook");
            this.barBtnLoginToNewAccountBook.Id = 42;
            this.barBtnLoginToNewAccountBook.Name = "barBtnLoginToNewAccountBook";
            this.barBtnLoginToNewAccountBook.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnLoginToNewAccountBook_ItemClick);
            // 
            // barBtnBackup
            // 
            resources.ApplyResources(this.barBtnBackup, "barBtnBackup");
            this.barBtnBackup.Id = 27;
            this.barBtnBackup.Name = "barBtnBackup";
            this.barBtnBackup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnBackup_ItemClick);
            // 
            // barBtnRestore
            // 
            resources.ApplyResources(this.barBtnRestore, "barBtnRestore");
            this.barBtnRestore.Id = 28;
            this.barBtnRestore.Name = "barBtnRestore";
            this.barBtnRestore.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnRestore_ItemClick);
            // 
            // barBtnExitLogout
            // 
            resources.ApplyResources(this.barBtnExitLogout, "barBtnExitLogout");
            this.barBtnExitLogout.Id = 11;
            this.barBtnExitLogout.Name = "barBtnExitLogout";
            this.barBtnExitLogout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnExitLogout_ItemClick);
            // 
            // barSubItem3
            // 
            resources.ApplyResources(this.barSubItem3, "barSubItem3");
            this.barSubItem3.Id = 5;
            this.barSubItem3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnUserDefinedField, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnScripting),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnImportUDFAndScripting, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnExportUDFAndScripting),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnLicenseControl, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDatabaseMaintenance, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnSQLQuery),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnChangeUDDTSize),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnCopyData, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnResetStockBalanceQty, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnYearEndClosing, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnResetYearEndClosing),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnResetForeignCurrencyRevaluation, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnResetGSTProcessor, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnResetLatestGSTProcessor)});
            this.barSubItem3.Name = "barSubItem3";
            // 
            // barBtnUserDefinedField
            // 
            resources.ApplyResources(this.barBtnUserDefinedField, "barBtnUserDefinedField");
            this.barBtnUserDefinedField.Id = 7;
            this.barBtnUserDefinedField.Name = "barBtnUserDefinedField";
            this.barBtnUserDefinedField.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnUserDefinedField_ItemClick);
            // 
            // barBtnScripting
            // 
            resources.ApplyResources(this.barBtnScripting, "barBtnScripting");
            this.barBtnScripting.Id = 13;
            this.barBtnScripting.Name = "barBtnScripting";
            this.barBtnScripting.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnScripting_ItemClick);
            // 
            // barBtnImportUDFAndScripting
            // 
            resources.ApplyResources(this.barBtnImportUDFAndScripting, "barBtnImportUDFAndScripting");
            this.barBtnImportUDFAndScripting.Id = 16;
            this.barBtnImportUDFAndScripting.Name = "barBtnImportUDFAndScripting";
            this.barBtnImportUDFAndScripting.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnImportUDFAndScripting_ItemClick);
            // 
            // barBtnExportUDFAndScripting
            // 
            resources.ApplyResources(this.barBtnExportUDFAndScripting, "barBtnExportUDFAndScripting");
            this.barBtnExportUDFAndScripting.Id = 17;
            this.barBtnExportUDFAndScripting.Name = "barBtnExportUDFAndScripting";
            this.barBtnExportUDFAndScripting.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnExportUDFAndScripting_ItemClick);
            // 
            // barBtnLicenseControl
            // 
            resources.ApplyResources(this.barBtnLicenseControl, "barBtnLicenseControl");
            this.barBtnLicenseControl.Id = 86;
            this.barBtnLicenseControl.Name = "barBtnLicenseControl";
            this.barBtnLicenseControl.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnLicenseControl_ItemClick);
            // 
            // barBtnDatabaseMaintenance
            // 
            resources.ApplyResources(this.barBtnDatabaseMaintenance, "barBtnDatabaseMaintenance");
            this.barBtnDatabaseMaintenance.Id = 71;
            this.barBtnDatabaseMaintenance.Name = "barBtnDatabaseMaintenance";
            this.barBtnDatabaseMaintenance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnDatabaseMaintenance_ItemClick);
            // 
            // barBtnSQLQuery
            // 
            resources.ApplyResources(this.barBtnSQLQuery, "barBtnSQLQuery");
            this.barBtnSQLQuery.Id = 53;
            this.barBtnSQLQuery.Name = "barBtnSQLQuery";
            this.barBtnSQLQuery.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnSQLQuery_ItemClick);
            // 
            // barBtnChangeUDDTSize
            // 
            resources.ApplyResources(this.barBtnChangeUDDTSize, "barBtnChangeUDDTSize");
            this.barBtnChangeUDDTSize.Id = 99;
            this.barBtnChangeUDDTSize.Name = "barBtnChangeUDDTSize";
            this.barBtnChangeUDDTSize.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnChangeUDDTSize_ItemClick);
            // 
            // barBtnCopyData
            // 
            resources.ApplyResources(this.barBtnCopyData, "barBtnCopyData");
            this.barBtnCopyData.Id = 58;
            this.barBtnCopyData.Name = "barBtnCopyData";
            this.barBtnCopyData.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnCopyData_ItemClick);
            // 
            // barBtnResetStockBalanceQty
            // 
            resources.ApplyResources(this.barBtnResetStockBalanceQty, "barBtnResetStockBalanceQty");
            this.barBtnResetStockBalanceQty.Id = 89;
            this.barBtnResetStockBalanceQty.Name = "barBtnResetStockBalanceQty";
            this.barBtnResetStockBalanceQty.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnResetStockBalanceQty_ItemClick);
            // 
            // barBtnYearEndClosing
            // 
            resources.ApplyResources(this.barBtnYearEndClosing, "barBtnYearEndClosing");
            this.barBtnYearEndClosing.Id = 73;
            this.barBtnYearEndClosing.Name = "barBtnYearEndClosing";
            this.barBtnYearEndClosing.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnYearEndClosing_ItemClick);
            // 
            // barBtnResetYearEndClosing
            // 
            resources.ApplyResources(this.barBtnResetYearEndClosing, "barBtnResetYearEndClosing");
            this.barBtnResetYearEndClosing.Id = 83;
            this.barBtnResetYearEndClosing.Name = "barBtnResetYearEndClosing";
            this.barBtnResetYearEndClosing.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnResetYearEndClosing_ItemClick);
            // 
            // barBtnResetForeignCurrencyRevaluation
            // 
            resources.ApplyResources(this.barBtnResetForeignCurrencyRevaluation, "barBtnResetForeignCurrencyRevaluation");
            this.barBtnResetForeignCurrencyRevaluation.Id = 85;
            this.barBtnResetForeignCurrencyRevaluation.Name = "barBtnResetForeignCurrencyRevaluation";
            this.barBtnResetForeignCurrencyRevaluation.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnResetForeignCurrencyRevaluation_ItemClick);
            // 
            // barBtnResetGSTProcessor
            // 
            resources.ApplyResources(this.barBtnResetGSTProcessor, "barBtnResetGSTProcessor");
            this.barBtnResetGSTProcessor.Id = 93;
            this.barBtnResetGSTProcessor.Name = "barBtnResetGSTProcessor";
            this.barBtnResetGSTProcessor.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnResetGSTProcessor_ItemClick);
            // 
            // barBtnResetLatestGSTProcessor
            // 
            resources.ApplyResources(this.barBtnResetLatestGSTProcessor, "barBtnResetLatestGSTProcessor");
            this.barBtnResetLatestGSTProcessor.Id = 94;
            this.barBtnResetLatestGSTProcessor.Name = "barBtnResetLatestGSTProcessor";
            this.barBtnResetLatestGSTProcessor.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnResetLatestGSTProcessor_ItemClick);
            // 
            // barMenuDataConsistency
            // 
            resources.ApplyResources(this.barMenuDataConsistency, "barMenuDataConsistency");
            this.barMenuDataConsistency.Id = 1;
            this.barMenuDataConsistency.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnRepostGLARAP),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnRepostSalesAndPurchaseTransactions),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnRebuildGLTrans),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnRebuildSerialNumberTable),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnRebuildSNCost),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnUpgradeDataTypes, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnRearrangeGLDTL),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnSetEmptyRtfToNULL),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem6, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnCheckInconsistentPeriodBalance),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnFixInconsistentBalQty),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnFixItemOpening),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnFixItemOpeningAfterMergeItemCode),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnFixItemPrinting),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnFixARAP),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnFixDeletedTransferDocBug),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnFixIncorrectUOMRateProblem),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnFixAOTransferQty),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnFixInternalItemKeyProblem),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnFixStockAdjustmentSerialNumberProblem),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnFixStockInputCostProblem),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnFixFCRevalue),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnFixDuplicateGuidProblem),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnFixItemPackageDetailSubTotalExTax),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnFixInternalKeyProblem),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnFixUserReports, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnFixZeroProblem),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnCheckKODateConsistency, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnRecompressGLTranIDTrash)});
            this.barMenuDataConsistency.Name = "barMenuDataConsistency";
            // 
            // barBtnRepostGLARAP
            // 
            resources.ApplyResources(this.barBtnRepostGLARAP, "barBtnRepostGLARAP");
            this.barBtnRepostGLARAP.Id = 52;
            this.barBtnRepostGLARAP.Name = "barBtnRepostGLARAP";
            this.barBtnRepostGLARAP.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnRepostGLARAP_ItemClick);
            // 
            // barBtnRepostSalesAndPurchaseTransactions
            // 
            resources.ApplyResources(this.barBtnRepostSalesAndPurchaseTransactions, "barBtnRepostSalesAndPurchaseTransactions");
            this.barBtnRepostSalesAndPurchaseTransactions.Id = 3;
            this.barBtnRepostSalesAndPurchaseTransactions.Name = "barBtnRepostSalesAndPurchaseTransactions";
            this.barBtnRepostSalesAndPurchaseTransactions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnRepostSalesAndPurchaseTransactions_ItemClick);
            // 
            // barBtnRebuildGLTrans
            // 
            resources.ApplyResources(this.barBtnRebuildGLTrans, "barBtnRebuildGLTrans");
            this.barBtnRebuildGLTrans.Id = 41;
            this.barBtnRebuildGLTrans.Name = "barBtnRebuildGLTrans";
            this.barBtnRebuildGLTrans.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnRebuildGLTrans_ItemClick);
            // 
            // barBtnRebuildSerialNumberTable
            // 
            resources.ApplyResources(this.barBtnRebuildSerialNumberTable, "barBtnRebuildSerialNumberTable");
            this.barBtnRebuildSerialNumberTable.Id = 79;
            this.barBtnRebuildSerialNumberTable.Name = "barBtnRebuildSerialNumberTable";
            this.barBtnRebuildSerialNumberTable.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnRebuildSerialNumberTable_ItemClick);
            // 
            // barBtnRebuildSNCost
            // 
            resources.ApplyResources(this.barBtnRebuildSNCost, "barBtnRebuildSNCost");
            this.barBtnRebuildSNCost.Id = 80;
            this.barBtnRebuildSNCost.Name = "barBtnRebuildSNCost";
            this.barBtnRebuildSNCost.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnRebuildSNCost_ItemClick);
            // 
            // barBtnUpgradeDataTypes
            // 
            resources.ApplyResources(this.barBtnUpgradeDataTypes, "barBtnUpgradeDataTypes");
            this.barBtnUpgradeDataTypes.Id = 70;
            this.barBtnUpgradeDataTypes.Name = "barBtnUpgradeDataTypes";
            this.barBtnUpgradeDataTypes.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnUpgradeDataTypes_ItemClick);
            // 
            // barBtnRearrangeGLDTL
            // 
            resources.ApplyResources(this.barBtnRearrangeGLDTL, "barBtnRearrangeGLDTL");
            this.barBtnRearrangeGLDTL.Id = 72;
            this.barBtnRearrangeGLDTL.Name = "barBtnRearrangeGLDTL";
            this.barBtnRearrangeGLDTL.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnRearrangeGLDTL_ItemClick);
            // 
            // barBtnSetEmptyRtfToNULL
            // 
            resources.ApplyResources(this.barBtnSetEmptyRtfToNULL, "barBtnSetEmptyRtfToNULL");
            this.barBtnSetEmptyRtfToNULL.Id = 82;
            this.barBtnSetEmptyRtfToNULL.Name = "barBtnSetEmptyRtfToNULL";
            this.barBtnSetEmptyRtfToNULL.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnSetEmptyRtfToNULL_ItemClick);
            // 
            // barSubItem6
            // 
            resources.ApplyResources(this.barSubItem6, "barSubItem6");
            this.barSubItem6.Id = 64;
            this.barSubItem6.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnFixBankTransactions),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnFixCashSalePaymentNo),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnFixPartialTransfer),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnFixPartialTransferIncorrectTransferedQty),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnCheckFullTransferStatus),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnFixPartialTransferIncorrectFromDocNo),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnFixLocalSubTotal),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnFixPlainTextProblem),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnFixNullItemCode),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnFixFullTransferLinkMissing),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnFixBrokenGLLinks)});
            this.barSubItem6.Name = "barSubItem6";
            // 
            // barBtnFixBankTransactions
            // 
            resources.ApplyResources(this.barBtnFixBankTransactions, "barBtnFixBankTransactions");
            this.barBtnFixBankTransactions.Id = 2;
            this.barBtnFixBankTransactions.Name = "barBtnFixBankTransactions";
            this.barBtnFixBankTransactions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnFixBankTransactions_ItemClick);
            // 
            // barBtnFixCashSalePaymentNo
            // 
            resources.ApplyResources(this.barBtnFixCashSalePaymentNo, "barBtnFixCashSalePaymentNo");
            this.barBtnFixCashSalePaymentNo.Id = 12;
            this.barBtnFixCashSalePaymentNo.Name = "barBtnFixCashSalePaymentNo";
            this.barBtnFixCashSalePaymentNo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnFixCashSalePaymentNo_ItemClick);
            // 
            // barButtonItem1
            // 
            resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
            this.barButtonItem1.Id = 14;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // barBtnFixPartialTransfer
            // 
            resources.ApplyResources(this.barBtnFixPartialTransfer, "barBtnFixPartialTransfer");
            this.barBtnFixPartialTransfer.Id = 15;
            this.barBtnFixPartialTransfer.Name = "barBtnFixPartialTransfer";
            this.barBtnFixPartialTransfer.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnFixPartialTransfer_ItemClick);
            // 
            // barBtnFixPartialTransferIncorrectTransferedQty
            // 
            resources.ApplyResources(this.barBtnFixPartialTransferIncorrectTransferedQty, "barBtnFixPartialTransferIncorrectTransferedQty");
            this.barBtnFixPartialTransferIncorrectTransferedQty.Id = 19;
            this.barBtnFixPartialTransferIncorrectTransferedQty.Name = "barBtnFixPartialTransferIncorrectTransferedQty";
            this.barBtnFixPartialTransferIncorrectTransferedQty.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnFixPartialTransferIncorrectTransferedQty_ItemClick);
            // 
            // barBtnCheckFullTransferStatus
            // 
            resources.ApplyResources(this.barBtnCheckFullTransferStatus, "barBtnCheckFullTransferStatus");
            this.barBtnCheckFullTransferStatus.Id = 20;
            this.barBtnCheckFullTransferStatus.Name = "barBtnCheckFullTransferStatus";
            this.barBtnCheckFullTransferStatus.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnCheckFullTransferStatus_ItemClick);
            // 
            // barBtnFixPartialTransferIncorrectFromDocNo
            // 
            resources.ApplyResources(this.barBtnFixPartialTransferIncorrectFromDocNo, "barBtnFixPartialTransferIncorrectFromDocNo");
            this.barBtnFixPartialTransferIncorrectFromDocNo.Id = 22;
            this.barBtnFixPartialTransferIncorrectFromDocNo.Name = "barBtnFixPartialTransferIncorrectFromDocNo";
            this.barBtnFixPartialTransferIncorrectFromDocNo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnFixPartialTransferIncorrectFromDocNo_ItemClick);
            // 
            // barBtnFixLocalSubTotal
            // 
            resources.ApplyResources(this.barBtnFixLocalSubTotal, "barBtnFixLocalSubTotal");
            this.barBtnFixLocalSubTotal.Id = 25;
            this.barBtnFixLocalSubTotal.Name = "barBtnFixLocalSubTotal";
            this.barBtnFixLocalSubTotal.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnFixLocalSubTotal_ItemClick);
            // 
            // barBtnFixPlainTextProblem
            // 
            resources.ApplyResources(this.barBtnFixPlainTextProblem, "barBtnFixPlainTextProblem");
            this.barBtnFixPlainTextProblem.Id = 39;
            this.barBtnFixPlainTextProblem.Name = "barBtnFixPlainTextProblem";
            this.barBtnFixPlainTextProblem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnFixPlainTextProblem_ItemClick);
            // 
            // barBtnFixNullItemCode
            // 
            resources.ApplyResources(this.barBtnFixNullItemCode, "barBtnFixNullItemCode");
            this.barBtnFixNullItemCode.Id = 40;
            this.barBtnFixNullItemCode.Name = "barBtnFixNullItemCode";
            this.barBtnFixNullItemCode.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnFixNullItemCode_ItemClick);
            // 
            // barBtnFixFullTransferLinkMissing
            // 
            resources.ApplyResources(this.barBtnFixFullTransferLinkMissing, "barBtnFixFullTransferLinkMissing");
            this.barBtnFixFullTransferLinkMissing.Id = 45;
            this.barBtnFixFullTransferLinkMissing.Name = "barBtnFixFullTransferLinkMissing";
            this.barBtnFixFullTransferLinkMissing.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnFixFullTransferLinkMissing_ItemClick);
            // 
            // barBtnFixBrokenGLLinks
            // 
            resources.ApplyResources(this.barBtnFixBrokenGLLinks, "barBtnFixBrokenGLLinks");
            this.barBtnFixBrokenGLLinks.Id = 46;
            this.barBtnFixBrokenGLLinks.Name = "barBtnFixBrokenGLLinks";
            this.barBtnFixBrokenGLLinks.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnFixBrokenGLLinks_ItemClick);
            // 
            // barBtnCheckInconsistentPeriodBalance
            // 
            resources.ApplyResources(this.barBtnCheckInconsistentPeriodBalance, "barBtnCheckInconsistentPeriodBalance");
            this.barBtnCheckInconsistentPeriodBalance.Id = 91;
            this.barBtnCheckInconsistentPeriodBalance.Name = "barBtnCheckInconsistentPeriodBalance";
            this.barBtnCheckInconsistentPeriodBalance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnCheckInconsistentPeriodBalance_ItemClick);
            // 
            // barBtnFixInconsistentBalQty
            // 
            resources.ApplyResources(this.barBtnFixInconsistentBalQty, "barBtnFixInconsistentBalQty");
            this.barBtnFixInconsistentBalQty.Id = 47;
            this.barBtnFixInconsistentBalQty.Name = "barBtnFixInconsistentBalQty";
            this.barBtnFixInconsistentBalQty.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnFixInconsistentBalQty_ItemClick);
            // 
            // barBtnFixItemOpening
            // 
            resources.ApplyResources(this.barBtnFixItemOpening, "barBtnFixItemOpening");
            this.barBtnFixItemOpening.Id = 48;
            this.barBtnFixItemOpening.Name = "barBtnFixItemOpening";
            this.barBtnFixItemOpening.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnFixItemOpening_ItemClick);
            // 
            // barBtnFixItemOpeningAfterMergeItemCode
            // 
            resources.ApplyResources(this.barBtnFixItemOpeningAfterMergeItemCode, "barBtnFixItemOpeningAfterMergeItemCode");
            this.barBtnFixItemOpeningAfterMergeItemCode.Id = 81;
            this.barBtnFixItemOpeningAfterMergeItemCode.Name = "barBtnFixItemOpeningAfterMergeItemCode";
            this.barBtnFixItemOpeningAfterMergeItemCode.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnFixItemOpeningAfterMergeItemCode_ItemClick);
            // 
            // barBtnFixItemPrinting
            // 
            resources.ApplyResources(this.barBtnFixItemPrinting, "barBtnFixItemPrinting");
            this.barBtnFixItemPrinting.Id = 51;
            this.barBtnFixItemPrinting.Name = "barBtnFixItemPrinting";
            this.barBtnFixItemPrinting.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnFixItemPrinting_ItemClick);
            // 
            // barBtnFixARAP
            // 
            resources.ApplyResources(this.barBtnFixARAP, "barBtnFixARAP");
            this.barBtnFixARAP.Id = 44;
            this.barBtnFixARAP.Name = "barBtnFixARAP";
            this.barBtnFixARAP.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnFixARAP_ItemClick);
            // 
            // barBtnFixDeletedTransferDocBug
            // 
            resources.ApplyResources(this.barBtnFixDeletedTransferDocBug, "barBtnFixDeletedTransferDocBug");
            this.barBtnFixDeletedTransferDocBug.Id = 54;
            this.barBtnFixDeletedTransferDocBug.Name = "barBtnFixDeletedTransferDocBug";
            this.barBtnFixDeletedTransferDocBug.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnFixDeletedTransferDocBug_ItemClick);
            // 
            // barBtnFixIncorrectUOMRateProblem
            // 
            resources.ApplyResources(this.barBtnFixIncorrectUOMRateProblem, "barBtnFixIncorrectUOMRateProblem");
            this.barBtnFixIncorrectUOMRateProblem.Id = 59;
            this.barBtnFixIncorrectUOMRateProblem.Name = "barBtnFixIncorrectUOMRateProblem";
            this.barBtnFixIncorrectUOMRateProblem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnFixIncorrectUOMRateProblem_ItemClick);
            // 
            // barBtnFixAOTransferQty
            // 
            resources.ApplyResources(this.barBtnFixAOTransferQty, "barBtnFixAOTransferQty");
            this.barBtnFixAOTransferQty.Id = 60;
            this.barBtnFixAOTransferQty.Name = "barBtnFixAOTransferQty";
            this.barBtnFixAOTransferQty.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnFixAOTransferQty_ItemClick);
            // 
            // barBtnFixInternalItemKeyProblem
            // 
            resources.ApplyResources(this.barBtnFixInternalItemKeyProblem, "barBtnFixInternalItemKeyProblem");
            this.barBtnFixInternalItemKeyProblem.Id = 63;
            this.barBtnFixInternalItemKeyProblem.Name = "barBtnFixInternalItemKeyProblem";
            this.barBtnFixInternalItemKeyProblem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnFixInternalItemKeyProblem_ItemClick);
            // 
            // barBtnFixStockAdjustmentSerialNumberProblem
            // 
            resources.ApplyResources(this.barBtnFixStockAdjustmentSerialNumberProblem, "barBtnFixStockAdjustmentSerialNumberProblem");
            this.barBtnFixStockAdjustmentSerialNumberProblem.Id = 65;
            this.barBtnFixStockAdjustmentSerialNumberProblem.Name = "barBtnFixStockAdjustmentSerialNumberProblem";
            this.barBtnFixStockAdjustmentSerialNumberProblem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnFixStockAdjustmentSerialNumberProblem_ItemClick);
            // 
            // barBtnFixStockInputCostProblem
            // 
            resources.ApplyResources(this.barBtnFixStockInputCostProblem, "barBtnFixStockInputCostProblem");
            this.barBtnFixStockInputCostProblem.Id = 68;
            this.barBtnFixStockInputCostProblem.Name = "barBtnFixStockInputCostProblem";
            this.barBtnFixStockInputCostProblem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnFixStockInputCostProblem_ItemClick);
            // 
            // barBtnFixFCRevalue
            // 
            resources.ApplyResources(this.barBtnFixFCRevalue, "barBtnFixFCRevalue");
            this.barBtnFixFCRevalue.Id = 69;
            this.barBtnFixFCRevalue.Name = "barBtnFixFCRevalue";
            this.barBtnFixFCRevalue.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnFixFCRevalue_ItemClick);
            // 
            // barBtnFixDuplicateGuidProblem
            // 
            resources.ApplyResources(this.barBtnFixDuplicateGuidProblem, "barBtnFixDuplicateGuidProblem");
            this.barBtnFixDuplicateGuidProblem.Id = 75;
            this.barBtnFixDuplicateGuidProblem.Name = "barBtnFixDuplicateGuidProblem";
            this.barBtnFixDuplicateGuidProblem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnFixDuplicateGuidProblem_ItemClick);
            // 
            // barBtnFixItemPackageDetailSubTotalExTax
            // 
            resources.ApplyResources(this.barBtnFixItemPackageDetailSubTotalExTax, "barBtnFixItemPackageDetailSubTotalExTax");
            this.barBtnFixItemPackageDetailSubTotalExTax.Id = 84;
            this.barBtnFixItemPackageDetailSubTotalExTax.Name = "barBtnFixItemPackageDetailSubTotalExTax";
            this.barBtnFixItemPackageDetailSubTotalExTax.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnFixItemPackageDetailSubTotalExTax_ItemClick);
            // 
            // barBtnFixUserReports
            // 
            resources.ApplyResources(this.barBtnFixUserReports, "barBtnFixUserReports");
            this.barBtnFixUserReports.Id = 76;
            this.barBtnFixUserReports.Name = "barBtnFixUserReports";
            this.barBtnFixUserReports.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnFixUserReports_ItemClick);
            // 
            // barBtnFixZeroProblem
            // 
            resources.ApplyResources(this.barBtnFixZeroProblem, "barBtnFixZeroProblem");
            this.barBtnFixZeroProblem.Id = 87;
            this.barBtnFixZeroProblem.Name = "barBtnFixZeroProblem";
            this.barBtnFixZeroProblem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnFixZeroProblem_ItemClick);
            // 
            // barBtnCheckKODateConsistency
            // 
            resources.ApplyResources(this.barBtnCheckKODateConsistency, "barBtnCheckKODateConsistency");
            this.barBtnCheckKODateConsistency.Id = 92;
            this.barBtnCheckKODateConsistency.Name = "barBtnCheckKODateConsistency";
            this.barBtnCheckKODateConsistency.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnCheckKODateConsistency_ItemClick);
            // 
            // barBtnRecompressGLTranIDTrash
            // 
            resources.ApplyResources(this.barBtnRecompressGLTranIDTrash, "barBtnRecompressGLTranIDTrash");
            this.barBtnRecompressGLTranIDTrash.Id = 95;
            this.barBtnRecompressGLTranIDTrash.Name = "barBtnRecompressGLTranIDTrash";
            this.barBtnRecompressGLTranIDTrash.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnRecompressGLTranIDTrash_ItemClick);
            // 
            // barSubItem2
            // 
            resources.ApplyResources(this.barSubItem2, "barSubItem2");
            this.barSubItem2.Id = 4;
            this.barSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnUpgradeFromTelroNexXP),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnUpgradeFromTelroNexPremier35),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnImportUBSAcc, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnImportUBSStock)});
            this.barSubItem2.Name = "barSubItem2";
            // 
            // barBtnUpgradeFromTelroNexXP
            // 
            resources.ApplyResources(this.barBtnUpgradeFromTelroNexXP, "barBtnUpgradeFromTelroNexXP");
            this.barBtnUpgradeFromTelroNexXP.Id = 8;
            this.barBtnUpgradeFromTelroNexXP.Name = "barBtnUpgradeFromTelroNexXP";
            this.barBtnUpgradeFromTelroNexXP.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnUpgradeFromTelroNexXP_ItemClick);
            // 
            // barBtnUpgradeFromTelroNexPremier35
            // 
            resources.ApplyResources(this.barBtnUpgradeFromTelroNexPremier35, "barBtnUpgradeFromTelroNexPremier35");
            this.barBtnUpgradeFromTelroNexPremier35.Id = 9;
            this.barBtnUpgradeFromTelroNexPremier35.Name = "barBtnUpgradeFromTelroNexPremier35";
            this.barBtnUpgradeFromTelroNexPremier35.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnUpgradeFromTelroNexPremier35_ItemClick);
            // 
            // barBtnImportUBSAcc
            // 
            resources.ApplyResources(this.barBtnImportUBSAcc, "barBtnImportUBSAcc");
            this.barBtnImportUBSAcc.Id = 23;
            this.barBtnImportUBSAcc.Name = "barBtnImportUBSAcc";
            this.barBtnImportUBSAcc.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnImportUBSAcc_ItemClick);
            // 
            // barBtnImportUBSStock
            // 
            resources.ApplyResources(this.barBtnImportUBSStock, "barBtnImportUBSStock");
            this.barBtnImportUBSStock.Id = 24;
            this.barBtnImportUBSStock.Name = "barBtnImportUBSStock";
            this.barBtnImportUBSStock.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnImportUBSStock_ItemClick);
            // 
            // barSubItem5
            // 
            resources.ApplyResources(this.barSubItem5, "barSubItem5");
            this.barSubItem5.Id = 29;
            this.barSubItem5.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnImportDebtor),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnImportCreditor),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnImportBranch),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnImportMember),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnImportStockItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnImportStockItemOpening),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnImportStockItemPriceBook),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnImportItemPricebyLocation),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnImportPastYearPriceHistory),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnImportPriceBookRule),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnImportCashBook, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnImportJournalEntry),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnImportARInvoice, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnImportARDN),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnImportARCN),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnImportARPayment),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnImportAPInvoice, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnImportAPDN),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnImportAPCN),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnImportAPPayment),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnImportBudget)});
            this.barSubItem5.Name = "barSubItem5";
            // 
            // barBtnImportDebtor
            // 
            resources.ApplyResources(this.barBtnImportDebtor, "barBtnImportDebtor");
            this.barBtnImportDebtor.Id = 30;
            this.barBtnImportDebtor.Name = "barBtnImportDebtor";
            this.barBtnImportDebtor.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnImportDebtor_ItemClick);
            // 
            // barBtnImportCreditor
            // 
            resources.ApplyResources(this.barBtnImportCreditor, "barBtnImportCreditor");
            this.barBtnImportCreditor.Id = 31;
            this.barBtnImportCreditor.Name = "barBtnImportCreditor";
            this.barBtnImportCreditor.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnImportCreditor_ItemClick);
            // 
            // barBtnImportBranch
            // 
            resources.ApplyResources(this.barBtnImportBranch, "barBtnImportBranch");
            this.barBtnImportBranch.Id = 74;
            this.barBtnImportBranch.Name = "barBtnImportBranch";
            this.barBtnImportBranch.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnImportBranch_ItemClick);
            // 
            // barBtnImportMember
            // 
            resources.ApplyResources(this.barBtnImportMember, "barBtnImportMember");
            this.barBtnImportMember.Id = 90;
            this.barBtnImportMember.Name = "barBtnImportMember";
            this.barBtnImportMember.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnImportMember_ItemClick);
            // 
            // barBtnImportStockItem
            // 
            resources.ApplyResources(this.barBtnImportStockItem, "barBtnImportStockItem");
            this.barBtnImportStockItem.Id = 32;
            this.barBtnImportStockItem.Name = "barBtnImportStockItem";
            this.barBtnImportStockItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnImportStockItem_ItemClick);
            // 
            // barBtnImportStockItemOpening
            // 
            resources.ApplyResources(this.barBtnImportStockItemOpening, "barBtnImportStockItemOpening");
            this.barBtnImportStockItemOpening.Id = 43;
            this.barBtnImportStockItemOpening.Name = "barBtnImportStockItemOpening";
            this.barBtnImportStockItemOpening.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnImportStockItemOpening_ItemClick);
            // 
            // barBtnImportStockItemPriceBook
            // 
            resources.ApplyResources(this.barBtnImportStockItemPriceBook, "barBtnImportStockItemPriceBook");
            this.barBtnImportStockItemPriceBook.Id = 49;
            this.barBtnImportStockItemPriceBook.Name = "barBtnImportStockItemPriceBook";
            this.barBtnImportStockItemPriceBook.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnImportStockItemPriceBook_ItemClick);
            // 
            // barBtnImportItemPricebyLocation
            // 
            resources.ApplyResources(this.barBtnImportItemPricebyLocation, "barBtnImportItemPricebyLocation");
            this.barBtnImportItemPricebyLocation.Id = 78;
            this.barBtnImportItemPricebyLocation.Name = "barBtnImportItemPricebyLocation";
            this.barBtnImportItemPricebyLocation.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnImportItemPricebyLocation_ItemClick);
            // 
            // barBtnImportPastYearPriceHistory
            // 
            resources.ApplyResources(this.barBtnImportPastYearPriceHistory, "barBtnImportPastYearPriceHistory");
            this.barBtnImportPastYearPriceHistory.Id = 33;
            this.barBtnImportPastYearPriceHistory.Name = "barBtnImportPastYearPriceHistory";
            this.barBtnImportPastYearPriceHistory.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnImportPastYearPriceHistory_ItemClick);
            // 
            // barBtnImportPriceBookRule
            // 
            resources.ApplyResources(this.barBtnImportPriceBookRule, "barBtnImportPriceBookRule");
            this.barBtnImportPriceBookRule.Id = 38;
            this.barBtnImportPriceBookRule.Name = "barBtnImportPriceBookRule";
            this.barBtnImportPriceBookRule.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnImportPriceBookRule_ItemClick);
            // 
            // barBtnImportCashBook
            // 
            resources.ApplyResources(this.barBtnImportCashBook, "barBtnImportCashBook");
            this.barBtnImportCashBook.Id = 57;
            this.barBtnImportCashBook.Name = "barBtnImportCashBook";
            this.barBtnImportCashBook.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnImportCashBook_ItemClick);
            // 
            // barBtnImportJournalEntry
            // 
            resources.ApplyResources(this.barBtnImportJournalEntry, "barBtnImportJournalEntry");
            this.barBtnImportJournalEntry.Id = 77;
            this.barBtnImportJournalEntry.Name = "barBtnImportJournalEntry";
            this.barBtnImportJournalEntry.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnImportJournalEntry_ItemClick);
            // 
            // barBtnImportARInvoice
            // 
            resources.ApplyResources(this.barBtnImportARInvoice, "barBtnImportARInvoice");
            this.barBtnImportARInvoice.Id = 34;
            this.barBtnImportARInvoice.Name = "barBtnImportARInvoice";
            this.barBtnImportARInvoice.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnImportARInvoice_ItemClick);
            // 
            // barBtnImportARDN
            // 
            resources.ApplyResources(this.barBtnImportARDN, "barBtnImportARDN");
            this.barBtnImportARDN.Id = 35;
            this.barBtnImportARDN.Name = "barBtnImportARDN";
            this.barBtnImportARDN.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnImportARDN_ItemClick);
            // 
            // barBtnImportARCN
            // 
            resources.ApplyResources(this.barBtnImportARCN, "barBtnImportARCN");
            this.barBtnImportARCN.Id = 66;
            this.barBtnImportARCN.Name = "barBtnImportARCN";
            this.barBtnImportARCN.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnImportARCN_ItemClick);
            // 
            // barBtnImportARPayment
            // 
            resources.ApplyResources(this.barBtnImportARPayment, "barBtnImportARPayment");
            this.barBtnImportARPayment.Id = 55;
            this.barBtnImportARPayment.Name = "barBtnImportARPayment";
            this.barBtnImportARPayment.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnImportARPayment_ItemClick);
            // 
            // barBtnImportAPInvoice
            // 
            resources.ApplyResources(this.barBtnImportAPInvoice, "barBtnImportAPInvoice");
            this.barBtnImportAPInvoice.Id = 36;
            this.barBtnImportAPInvoice.Name = "barBtnImportAPInvoice";
            this.barBtnImportAPInvoice.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnImportAPInvoice_ItemClick);
            // 
            // barBtnImportAPDN
            // 
            resources.ApplyResources(this.barBtnImportAPDN, "barBtnImportAPDN");
            this.barBtnImportAPDN.Id = 37;
            this.barBtnImportAPDN.Name = "barBtnImportAPDN";
            this.barBtnImportAPDN.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnImportAPDN_ItemClick);
            // 
            // barBtnImportAPCN
            // 
            resources.ApplyResources(this.barBtnImportAPCN, "barBtnImportAPCN");
            this.barBtnImportAPCN.Id = 67;
            this.barBtnImportAPCN.Name = "barBtnImportAPCN";
            this.barBtnImportAPCN.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnImportAPCN_ItemClick);
            // 
            // barBtnImportAPPayment
            // 
            resources.ApplyResources(this.barBtnImportAPPayment, "barBtnImportAPPayment");
            this.barBtnImportAPPayment.Id = 56;
            this.barBtnImportAPPayment.Name = "barBtnImportAPPayment";
            this.barBtnImportAPPayment.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnImportAPPayment_ItemClick);
            // 
            // barBtnImportBudget
            // 
            resources.ApplyResources(this.barBtnImportBudget, "barBtnImportBudget");
            this.barBtnImportBudget.Id = 88;
            this.barBtnImportBudget.Name = "barBtnImportBudget";
            this.barBtnImportBudget.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnImportBudget_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            // 
            // barBtnFixAPInvoice
            // 
            resources.ApplyResources(this.barBtnFixAPInvoice, "barBtnFixAPInvoice");
            this.barBtnFixAPInvoice.Id = 50;
            this.barBtnFixAPInvoice.Name = "barBtnFixAPInvoice";
            // 
            // barBtnFixInternalKeyProblem
            // 
            resources.ApplyResources(this.barBtnFixInternalKeyProblem, "barBtnFixInternalKeyProblem");
            this.barBtnFixInternalKeyProblem.Id = 100;
            this.barBtnFixInternalKeyProblem.Name = "barBtnFixInternalKeyProblem";
            this.barBtnFixInternalKeyProblem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnFixInternalKeyProblem_ItemClick);
            // 
            // FormStudio
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "FormStudio";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Closed += new System.EventHandler(this.FormStudio_Closed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormStudio_FormClosing);
            this.Load += new System.EventHandler(this.FormStudio_Load);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
