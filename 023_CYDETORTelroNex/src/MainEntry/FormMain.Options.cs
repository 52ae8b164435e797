/*
 * Part of the main form that loads and applies the saved menu appearance, binds the form to a
 * database, warns about other application versions, looks for a newer installer, and opens the
 * option dialogs. LoadBarManagerSetting reads a persisted BarManagerSetting, repairs it and
 * applies its font and gap to the bars. Assigning DBSetting enables or disables menu buttons
 * through SetMainFunction and refreshes the window title. StartCheckingSetupFileThread scans a
 * registry-configured folder, waits for the form handle and marshals PromptUpgrade onto the UI
 * thread. The option dialogs are gated by CanAccess and, after OK, notify SystemOptionPolicy
 * listeners; most failures in this file are swallowed without a message.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;


using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.Utils;

using CYDETOR;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Option;
using CYDETOR.TelroNex.RegistryID;


namespace CYDETOR.TelroNex.MainEntry
{
	public partial class FormMain : XtraForm {

		private void LoadBarManagerSetting(CYDETOR.Data.DBSetting dbSetting) {
			// The full path is kept in the field, while the load and save calls below pass only
			// the bare file name.
			this.myBarManagerSettingFileName = dbSetting.PrivateCriteriaDataPath + System.IO.Path.DirectorySeparatorChar + "MainFormBarManager.setting";
			try {
				// A failed load is ignored; if the field is still null afterwards, a new default
				// setting is created below.
				this.myBarManagerSetting = (BarManagerSetting) PersistenceUtil.LoadUserSetting("MainFormBarManager.setting");
			} catch {}
			if (this.myBarManagerSetting == null) {
				this.myBarManagerSetting = new BarManagerSetting();
				// Version 0 makes the version check below save the new setting, unless the current
				// default Version is also 0.
				this.myBarManagerSetting.Version = 0;
			} else if (this.myBarManagerSetting.MenuGap < 4 || this.myBarManagerSetting.MenuGap > 8) {
				this.myBarManagerSetting.MenuGap = 4;
			}

			// This static flag is shared with ThreadForm, so other forms read the same menu font
			// choice.
			CYDETOR.Application.ThreadForm.UseLargeMenuFontSize = this.myBarManagerSetting.UseLargeMenuFontSize;
			Font menuFont;
			if (this.myBarManagerSetting.UseLargeMenuFontSize) {
				menuFont = new Font("Tahoma", 12f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
			} else {
				menuFont = new Font("Tahoma", 8f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
			}
			// The font goes on the global default controller, so it affects every bar and menu
			// that uses that controller, not only this form.
			DevExpress.XtraBars.BarAndDockingController.Default.AppearancesBar.BarAppearance.SetFont(menuFont);
			DevExpress.XtraBars.BarAndDockingController.Default.AppearancesBar.MainMenuAppearance.SetFont(menuFont);
			DevExpress.XtraBars.BarAndDockingController.Default.AppearancesBar.SubMenu.AppearanceMenu.SetFont(menuFont);
			
			this.bar1.BarItemHorzIndent = this.myBarManagerSetting.MenuGap;

			// A stored Version that differs from a new instance's Version is stamped with the
			// current value and saved; a failed save is ignored and is tried again on the next
			// load.
			if (this.myBarManagerSetting.Version != new BarManagerSetting().Version) {
				this.myBarManagerSetting.Version = new BarManagerSetting().Version;
				try {
					PersistenceUtil.SaveUserSetting(this.myBarManagerSetting, "MainFormBarManager.setting");
				} catch {}
			}

			// Express edition, or POS enabled without the main module, always shows full menus
			// instead of personalized ones.
			if (this.myModuleControl.ModuleController.ExpressEdition.Has || (this.myModuleControl.ModuleController.POS.Enable && !this.myModuleControl.ModuleController.IsMainModuleEnable())) {
				this.myBarManager.ShowFullMenus = true;
			}
		}

		public CYDETOR.Data.DBSetting DBSetting {
			get {
				return this.myDBSetting;
			}
			// Null disables untagged buttons, and "ABM" buttons stay enabled only when at least
			// one app config exists; a non-null setting enables both and refreshes the title.
			set {
				this.myDBSetting = value;
				if (this.myDBSetting == null) {
					this.SetMainFunction(false, (DatabaseManagement.Default.AppConfig.Count > 0));
				} else {
					this.SetMainFunction(true, true);
					this.UpdateDatabaseInfo();
				}
			}
		}



		private void CheckNetworkHighestAppVersion() {
			try {
				string highestVersion;
				// On true, a non-empty highestVersion means this copy is older than the network's
				// highest; an empty one means a lower version was found elsewhere. Any exception
				// is dropped.
				if (CYDETOR.TelroNex.LicenseControl.NetworkController.DefaultNetworkController.CheckApplicatonVersion(out highestVersion)) {
					if (highestVersion.Length > 0) {
						CYDETOR.TelroNex.Controls.TaskbarNotifier.ShowStatic(CYDETOR.Localization.Localizer.GetString(MainEntryStringId.ShowMsg_AppVersionLowerThanNetworkHighestAppVersion,
                            CYDETOR.Application.ProductVersion.GetFullProductVersion(), highestVersion));
					} else {
						CYDETOR.TelroNex.Controls.TaskbarNotifier.ShowStatic(CYDETOR.Localization.Localizer.GetString(MainEntryStringId.ShowMsg_FoundOtherLowerAppVersion, CYDETOR.Application.ProductVersion.GetFullProductVersion()));
					}
				}
            } catch {}
		}

		private void StartCheckingSetupFileThread() {
			
			try {
				// The registry value may name the installer file or its folder; a file path is
				// reduced to its directory.
				string setupPath = CYDETOR.Data.DBRegistry.Create(this.myDBSetting).GetString(new CYDETOR.TelroNex.RegistryID.Misc.SetupFilePath());
				if (setupPath.Length > 0) {
					if (System.IO.File.Exists(setupPath)) {
						setupPath = System.IO.Path.GetDirectoryName(setupPath);
					}
					if (System.IO.Directory.Exists(setupPath)) {
						string filter;
						// An 8-byte IntPtr means a 64-bit process, so the x64 installer pattern is
						// searched; Express edition picks the Express pattern.
						if (IntPtr.Size == 8) {
                            if (myModuleControl.ModuleController != null && myModuleControl.ModuleController.ExpressEdition.Has)
                            {
                                filter = "TelroNex Express x64 Setup*.exe";

                            }
                            else
                            {
                                filter = "TelroNex Acc x64 Setup*.exe";
                            }
						} else {
                            if (myModuleControl.ModuleController != null && myModuleControl.ModuleController.ExpressEdition.Has)
                            {
                                filter = "TelroNex Express Setup*.exe";
                            }
                            else
                            {
                                filter = "TelroNex Acc Setup*.exe";
                            }
						}

						string setupFilePath = "";
						string setupFileVersion = CYDETOR.Application.ProductVersion.GetFullProductVersion();
						foreach (string filePath in System.IO.Directory.GetFiles(setupPath, filter, System.IO.SearchOption.TopDirectoryOnly)) {
							if (System.IO.File.Exists(filePath)) {
								FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(filePath);
								if (CYDETOR.Misc.StringHelper.CompareVersionString(versionInfo.FileVersion, setupFileVersion) > 0) {
									setupFileVersion = versionInfo.FileVersion;
									setupFilePath = filePath;
								}
							}
						}

						if (setupFilePath.Length > 0) {
							// BeginInvoke needs a window handle, so this polls up to 200 times 50
							// ms, about 10 seconds, and stops early once the handle exists or the
							// form is disposed.
							for (int i = 0; i < 200 && !this.IsHandleCreated && !this.IsDisposed; i++) {
								System.Threading.Thread.Sleep(50);
								if (this.IsHandleCreated || this.IsDisposed) {
									break;
								}
							}
							if (this.IsHandleCreated && !this.IsDisposed) {
								// Runs on the checking thread, so the prompt is posted to the UI
								// thread; if no handle appeared in time, no prompt is shown.
								this.BeginInvoke(new PromptUpgradeDelegate(this.PromptUpgrade), setupFilePath, setupFileVersion);
							}
						}
					}
				}
			} catch {}
		}

		private void PromptUpgrade(string setupFilePath, string setupFileversion) {
			// On confirmation the installer starts and the form closes; if the launch fails with a
			// Win32Exception, its message is shown and the form stays open.
			if (CYDETOR.Application.AppMessage.ShowConfirmMessage(this, Localizer.GetString(LoginStringId.ShowMessage_SetupFileVersionDifferent, setupFilePath, setupFileversion, CYDETOR.Application.ProductVersion.GetFullProductVersion()))) {
				try {
					System.Diagnostics.Process.Start(setupFilePath);
					this.BeginInvokeCloseForm();
				} catch (Win32Exception ex) {
					CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
				}
			}
		}

		/// <summary>
		/// Null access rights deny everything; unlike CanShow, this passes the form to the check
		/// and shows an AppException's message before denying.
		/// </summary>
		private bool CanAccess(string cmdID) {
			if (this.myUserAuthentication.AccessRight == null) {
				return false;
			}
			try {
				return this.myUserAuthentication.AccessRight.IsAccessible(cmdID, this);
			} catch(AppException ex) {
				CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
				return false;
			}
		}
		/// <summary>
		/// Silent variant for visibility checks: any exception simply returns false.
		/// </summary>
		private bool CanShow(string cmdID) {
			if (this.myUserAuthentication.AccessRight == null) {
				return false;
			}
			try {
				return this.myUserAuthentication.AccessRight.IsAccessible(cmdID);
			} catch {
				return false;
			}
		}

		private void UpdateDatabaseInfo() {
			CYDETOR.Configuration.DatabaseInfo dbInfo = DatabaseManagement.ActiveDatabaseInfo;
			if (dbInfo != null) {
				// schemaInfo stays empty, so placeholder {3} adds nothing to the title.
				string schemaInfo = "";
				string[] verComponents = CYDETOR.Application.ProductVersion.GetFullProductVersion().Split('.');
				if (verComponents.Length >= 4) {
					this.Text = string.Format("{0} - {1} (Ver: {2}){3} (Rev: {4})", dbInfo.FullCompanyName, OEM.GetCurrentOEM().ProductName, CYDETOR.Application.ProductVersion.GetMajorMinorProductVersion(), schemaInfo, verComponents[3]);
				} else {
					this.Text = string.Format("{0} - {1} (Ver: {2}){3}", dbInfo.FullCompanyName, OEM.GetCurrentOEM().ProductName, CYDETOR.Application.ProductVersion.GetMajorMinorProductVersion(), schemaInfo);
				}
			}
		}

		private void Options() {
			if (!this.CanAccess("TOOLS_OPTION_OPEN")) {
				return;
			}
			// The result is captured inside the using block so it survives disposal of the dialog.
			DialogResult result = DialogResult.Cancel;
			using (CYDETOR.TelroNex.Option.FormOptions dialog = new CYDETOR.TelroNex.Option.FormOptions(this.myDBSetting)) {
				result = dialog.ShowDialog();
			}
			if (result == DialogResult.OK) {
				// The options may have changed the polling interval, so the timer is refreshed
				// after OK.
				this.timer1.Interval = this.myGeneralSetting.RemoteCreditControlPoolingInterval;
				if (this.IsHandleCreated && !this.IsDisposed) {
					// Visibility is updated directly on the UI thread, or posted there when called
					// from another thread; without a live handle it is skipped.
					if (this.InvokeRequired) {					
						this.BeginInvoke(new MethodInvoker(this.SetFunctionVisibility));
					} else {
						this.SetFunctionVisibility();
					}
				}
				CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).NotifyListener();
			}
		}

		/// <summary>
		/// Same flow as Options, but the dialog opens on the given parent and child nodes.
		/// </summary>
		private void InitializeOptions(ParentNodesId initParentNode, ChildNodesId initChildNode) {
			if (!this.CanAccess("TOOLS_OPTION_OPEN")) {
				return;
			}
			DialogResult result = DialogResult.Cancel;
			using (CYDETOR.TelroNex.Option.FormOptions dialog = new CYDETOR.TelroNex.Option.FormOptions(this.myDBSetting)) {
				dialog.InitParentNode = initParentNode;
				dialog.InitChildNode = initChildNode;
				result = dialog.ShowDialog();
			}
			if (result == DialogResult.OK) {
				this.timer1.Interval = this.myGeneralSetting.RemoteCreditControlPoolingInterval;
				if (this.IsHandleCreated && !this.IsDisposed) {
					if (this.InvokeRequired) {					
						this.BeginInvoke(new MethodInvoker(this.SetFunctionVisibility));
					} else {
						this.SetFunctionVisibility();
					}
				}
				CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).NotifyListener();
			}
		}

		/// <summary>
		/// Uses its own access right, and on OK only notifies policy listeners without touching the
		/// timer or visibility.
		/// </summary>
		private void SystemOptionPolicy() {
			if (!this.CanAccess("TOOLS_SOP_OPEN")) {
				return;
			}
			using (CYDETOR.TelroNex.Tools.FormSystemOptionPolicy dialog = new CYDETOR.TelroNex.Tools.FormSystemOptionPolicy(this.myDBSetting)) {
				if (dialog.ShowDialog() == DialogResult.OK) {
					CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).NotifyListener();
				}
			}
		}

		/// <summary>
		/// Only BarButtonItems change: untagged ones follow enable, "ABM"-tagged ones follow
		/// openedABM, and any other tag is left as it is.
		/// </summary>
		private void SetMainFunction(bool enable, bool openedABM) {
			foreach (DevExpress.XtraBars.BarItem item in this.myBarManager.Items) {
				if (item is DevExpress.XtraBars.BarButtonItem) {
					if (item.Tag == null) {
						item.Enabled = enable;
					} else if (item.Tag.ToString() == "ABM") {
						item.Enabled = openedABM;
					}
				}
			}

		}


	}
}
