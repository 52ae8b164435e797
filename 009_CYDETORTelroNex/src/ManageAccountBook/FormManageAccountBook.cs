/*
 * Shows the registered account books in a read-only grid bound to the shared database list. It
 * lets the user create, attach, edit, detach, delete and sync books, and open or save the list's
 * control file. Most row actions read the focused grid row, resolve it to a DatabaseInfo through
 * the shared DatabaseManager, and check an access right or the ADMIN login first. Detach and
 * delete then remove the entry and save the list. Delete also drops the database, removes its
 * private data folder and, for a remote server, asks that server's backup service to drop its
 * scheduled backup.
 */
using System;
using System.Data;
using System.Drawing;
using System.Management;
using System.Windows.Forms;
using System.ServiceModel;
using System.IO;
using System.Collections.Generic;
using System.Net;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;

using CYDETOR.Configuration;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Localization;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Help;
using CYDETOR.TelroNex.Tools.BackupRestore;
using CYDETOR.TelroNex.Tools.BackupServiceReference;
using CYDETOR.TelroNex.Tools.AccountBookInstaller;

namespace CYDETOR.TelroNex.ManageAccountBook {
	public class FormManageAccountBook : XtraForm {
		/// <summary>
		/// Set up by the constructor on gridView1 and not otherwise used here.
		/// </summary>
		private MouseDownHelper myMouseDownHelper;
		/// <summary>
		/// The setting the form was opened with; it is used for the caller's authentication, the
		/// create wizard and the sample installer, never for the book a row points at.
		/// </summary>
		private DBSetting myDBSetting;
		/// <summary>
		/// Shared authentication for myDBSetting; its AccessRight and LoginUserID gate every
		/// modifying action.
		/// </summary>
		UserAuthentication myUserAuthentication;

		/// <summary>
		/// Binds the grid, wires the menus and shows the main server before probing whether the
		/// list can be written.
		/// </summary>
		public FormManageAccountBook(Form formOwner, DBSetting dbSetting) {
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			myDBSetting = dbSetting;
			myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
			// The grid shows the shared table directly, so RemoveDatabaseInfo and Load elsewhere
			// change what is displayed without a rebind.
			this.gcAccountBook.DataSource = DatabaseManagement.Default.DatabaseManager.DatabaseInfoTable;
			this.barManager1.SetPopupContextMenu(this.gcAccountBook, this.popupMenu1);
			this.myMouseDownHelper = new MouseDownHelper();
			myMouseDownHelper.Init(gridView1);
			// Right-clicking selects the row under the pointer, so the context menu and the
			// focused-row lookups act on the row that was clicked.
			GridViewUtils.EnableRightMouseDownAsRowSelect(gridView1);

			ShowMainServer();

			// Saving at startup tests whether the control file can be written. If Save throws, the
			// create, attach, delete, detach, edit, sample-install, sync and file-menu controls
			// are disabled for the form's life; Set Main Server stays enabled.
			try {
				DatabaseManagement.Default.DatabaseManager.Save();
			} catch {
				this.barBtnInstallSampleAccountBook.Enabled = false;
				this.sbtnCreateAccountBook.Enabled = false;
				this.sbtnAttachAccountBook.Enabled = false;
				this.sbtnDeleteAccountBook.Enabled = false;
				this.sbtnDetachAccountBook.Enabled = false;
				this.sbtnEditAccountBook.Enabled = false;
				this.barSubItem1.Enabled = false;
				this.barBtnSyncAll.Enabled = false;
				AppMessage.ShowWarningMessage(Localizer.GetString(ManageAccountBookStringId.WarningMessage_NotAllowModify));
			}

			// Attaches the help page for this form.
			CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(new System.Windows.Forms.HelpProvider(), this, @"Manage_Account_Book.htm");
		}

		/// <summary>
		/// Called at load and again after Set Main Server returns OK; an empty server name shows
		/// the localized "not set" text instead of a blank label.
		/// </summary>
		private void ShowMainServer() {
			if (DatabaseManagement.Default.DatabaseManager.MainServerName.Length > 0) {
				lblMainServer.Text = DatabaseManagement.Default.DatabaseManager.MainServerName;
			} else {
				lblMainServer.Text = Localizer.GetString(ManageAccountBookStringId.Code_NotSet);
			}
		}

		private void sbtnCreateAccountBook_Click(object sender, EventArgs e) {
			// With no AccessRight loaded the check is skipped and the wizard opens; only an
			// explicit refusal stops it.
			if (myUserAuthentication.AccessRight != null)
				if (!myUserAuthentication.AccessRight.IsAccessible("SYS_MANAGEACCBOOK_CREATE", this)) return;


			using (FormCreateAccountBookWizard fm = new FormCreateAccountBookWizard(myDBSetting)) {
				fm.ShowDialog();
			}
		}

		private void sbtnAttachAccountBook_Click(object sender, EventArgs e) {
			if (myUserAuthentication.AccessRight != null)
				if (!myUserAuthentication.AccessRight.IsAccessible("SYS_MANAGEACCBOOK_ATTACH", this)) return;
	
			// Attach needs only the access right, not the ADMIN login that detach and delete
			// require.
			using (FormAttachAccountBook fm = new FormAttachAccountBook()) {
				fm.ShowDialog();
			}
		}

		private void sbtnDeleteAccountBook_Click(object sender, EventArgs e) {
			// Unlike create and attach, a missing AccessRight makes delete do nothing, without a
			// message.
			if (myUserAuthentication.AccessRight == null)
				return;

			if (this.myUserAuthentication.LoginUserID != "ADMIN") {
				AppMessage.ShowErrorMessage(Localizer.GetString(ManageAccountBookStringId.ErrorMessage_OnlyADMINCanDeleteAccountBook));
				return;
			}
			DatabaseInfo info = null;
			// When the focused handle has no DataRow, the lookup falls back to the handle itself;
			// a null result makes the click do nothing.
			DataRow row = gridView1.GetDataRow(gridView1.FocusedRowHandle);
			if (row != null) {
				info = DatabaseManagement.Default.DatabaseManager.GetDatabaseInfo(row);
			} else {
				info = DatabaseManagement.Default.DatabaseManager.GetDatabaseInfo(gridView1.FocusedRowHandle);
			}
			if (info != null) {
				// The book currently in use cannot be deleted; it is matched by both server name
				// and database name.
				DatabaseInfo activeInfo = DatabaseManagement.ActiveDatabaseInfo;
				if (activeInfo != null) {
					// check if trying to delete current working account book
					if (info.ServerName == activeInfo.ServerName
						&& info.DatabaseName == activeInfo.DatabaseName) {
						AppMessage.ShowErrorMessage(this, Localizer.GetString(ManageAccountBookStringId.ErrorMessage_CannotDeleteCurrentWorkingAccountBook));
						return;
					}
				}								
			
				try 
				{
					// Settings for the book being deleted; they are used to read its own registry
					// and to authenticate the ADMIN password against that book.
					DBSetting dbSetting = new DBSetting(DBServerType.SQL, info.ServerName,
													info.SAName,
													info.SAPassword,
													info.DatabaseName, false);

					DBRegistry registry = DBRegistry.Create(dbSetting);

					// A book whose registry sets the block-delete flag is refused before any
					// confirmation is asked.
					if (registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.AccountBookControl.BlockDelete()))
					{
						AppMessage.ShowErrorMessage(Localizer.GetString(ManageAccountBookStringId.ErrorMessage_AccountBookMarkAsNonDeletable));
						return;
					}

					// Two confirmations and then the ADMIN password are required; cancelling any
					// of them returns before anything is changed.
					if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ManageAccountBookStringId.ConfirmMessage_DeleteAccountBook, info.FullCompanyName))) {
						if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ManageAccountBookStringId.ConfirmMessage_DeleteAccountBook_Note, info.FullCompanyName))) {
							//user need to login as ADMIN to be able to delete an account book
							using (FormGetUserPassword getUserPassword = new FormGetUserPassword(Localizer.GetString(ManageAccountBookStringId.ShowMessage_ADMINPasswordRequired), Localizer.GetString(ManageAccountBookStringId.ShowMessage_EnterADMINPassword), "ADMIN")) {
								if (getUserPassword.ShowDialog(this) == DialogResult.OK) {
									if (UserAuthentication.Authenticate(dbSetting, getUserPassword.UserID, getUserPassword.Password) == null) {
										AppMessage.ShowErrorMessage(Localizer.GetString((CYDETORStringId.Err_UserIDPasswordIsNotCorrect)));
										return;
									}
								} else {
									return;
								}
							}
							// The drop runs through a setting with an empty database name rather
							// than dbSetting, which names the database being dropped.
							DBUtils dBUtils = DBUtils.Create(new DBSetting(DBServerType.SQL, info.ServerName,
																			info.SAName,
																			info.SAPassword, ""));
							try {
								// A DataAccessException stops here, so the folder and the list
								// entry stay when the drop fails.
								dBUtils.DropDatabase(info.DatabaseName);
							} catch (DataAccessException ex) {
								AppMessage.ShowErrorMessage(this, ex.Message);
								return;
							}
							try {
								// Removes the private data folder recursively; any error is
								// ignored, so the list entry is still removed.
								Directory.Delete(dbSetting.PrivateDataPath, true);
							} catch {
							}

							// Captured before the entry is removed, for the backup cleanup after
							// the success message.
							string serverName = info.ServerName;
							string database = info.DatabaseName;

							DatabaseManagement.Default.DatabaseManager.RemoveDatabaseInfo(info.Row);
							DatabaseManagement.Default.DatabaseManager.Save();
							AppMessage.ShowInformationMessage(this, Localizer.GetString(ManageAccountBookStringId.ShowMessage_AccountBookDeletedSuccessfully));
							if (!BackupRestoreHelper.IsLocalPC(serverName)) {
								// Used when the book's registry has no readable backup port; any
								// read error keeps this value.
								int serverPort = 19500;
								try {
									serverPort = registry.GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.BackupServerPort());
								} catch {
								}
								RemoveTaskFromScheduledBackup(serverName, database, serverPort);
							}
						}
					}
				} 
				catch (AppException ex) 
				{
					AppMessage.ShowErrorMessage(ex.Message);
				}
			}
		}

		/// <summary>
		/// Builds the backup service address from the server name and asks it to delete the
		/// schedule for this database. Every error, including an unreachable service, is swallowed,
		/// so cleanup never undoes or reports against a finished delete.
		/// </summary>
		private static void RemoveTaskFromScheduledBackup(string serverName, string database, int serverPort) {
			try {
				// Keeps only the host part: "SRV1\SQLEXPRESS,1433" splits at the backslash to
				// "SRV1\" and "SQLEXPRESS,1433", and the first part "SRV1" has no comma, giving
				// "SRV1".
				string tmp = serverName.Split(new char[] { '\\' })[0].Split(new char[] { ',' })[0];
				if (String.Compare(tmp, "(local)", true) == 0 || String.Compare(tmp, "(localdb)", true) == 0 || String.Compare(tmp, "localhost", true) == 0
					|| tmp == "127.0.0.1" || tmp ==".") {
					// Local aliases are replaced by this machine's host name in upper case, so the
					// endpoint names a real host.
					tmp = Dns.GetHostName().ToUpper();
				}
				BackupServiceClient client = new BackupServiceClient(BackupRestoreHelper.SetupServiceBinding(), new EndpointAddress(string.Format("http://{0}:{1}/BackupService", tmp, serverPort.ToString())));
				client.Open();
				client.DeleteScheduledBackup(serverName, database);
				client.Close();
			} catch {
			}
		}

		/// <summary>
		/// Same guards as delete except the block-delete flag, and only one confirmation before the
		/// password; the database itself is left on the server.
		/// </summary>
		private void sbtnDetachAccountBook_Click(object sender, EventArgs e) {
			if (myUserAuthentication.AccessRight == null)
				return;

			if (this.myUserAuthentication.LoginUserID != "ADMIN") {
				AppMessage.ShowErrorMessage(Localizer.GetString(ManageAccountBookStringId.ErrorMessage_OnlyADMINCanDetachAccountBook));
				return;
			}
			DatabaseInfo info = null;
			DataRow row = gridView1.GetDataRow(gridView1.FocusedRowHandle);
			if (row != null) {
				info = DatabaseManagement.Default.DatabaseManager.GetDatabaseInfo(row);
			} else {
				info = DatabaseManagement.Default.DatabaseManager.GetDatabaseInfo(gridView1.FocusedRowHandle);
			}
			if (info != null) {
				DatabaseInfo activeInfo = DatabaseManagement.ActiveDatabaseInfo;
				if (activeInfo != null) {
					// check if trying to detach current working account book
					if (info.ServerName == activeInfo.ServerName
						&& info.DatabaseName == activeInfo.DatabaseName) {
						AppMessage.ShowErrorMessage(this, Localizer.GetString(ManageAccountBookStringId.ErrorMessage_CannotDetachCurrentWorkingAccountBook));
						return;
					}
				}								
			
				if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ManageAccountBookStringId.ConfirmMessage_DetachAccountBook, info.FullCompanyName))) {
					DBSetting dbSetting = new DBSetting(DBServerType.SQL, info.ServerName,
														info.SAName,
														info.SAPassword,
														info.DatabaseName, false);
					//user need to login as ADMIN to be able to detach an account book
					using (FormGetUserPassword getUserPassword = new FormGetUserPassword(Localizer.GetString(ManageAccountBookStringId.ShowMessage_ADMINPasswordRequired), Localizer.GetString(ManageAccountBookStringId.ShowMessage_EnterADMINPassword), "ADMIN")) {
						if (getUserPassword.ShowDialog(this) == DialogResult.OK) {
							if (UserAuthentication.Authenticate(dbSetting, getUserPassword.UserID, getUserPassword.Password) == null) {
								AppMessage.ShowErrorMessage(Localizer.GetString((CYDETORStringId.Err_UserIDPasswordIsNotCorrect)));
								return;
							}
						} else {
							return;
						}
					}
					
					try {
						// Only the private data folder and the list entry are removed; folder
						// errors are ignored.
						Directory.Delete(dbSetting.PrivateDataPath, true);
					} catch {						
					}
					DatabaseManagement.Default.DatabaseManager.RemoveDatabaseInfo(info.Row);
					DatabaseManagement.Default.DatabaseManager.Save();
					AppMessage.ShowInformationMessage(this, Localizer.GetString(ManageAccountBookStringId.ShowMessage_AccountBookDetachedSuccessfully));
				}
			}
		}		

		/// <summary>
		/// Colours only the Remark cell, taking the background from the row's RemarkColor integer
		/// as an ARGB value. The text gets the opposite colour so it stays readable on any
		/// background.
		/// </summary>
		private void gridView1_RowCellStyle(object sender, RowCellStyleEventArgs e) {
			if (e.Column.FieldName == "Remark") {
				DataRow dr = gridView1.GetDataRow(e.RowHandle);
				if (dr != null) {
					e.Appearance.BackColor = Color.FromArgb(CYDETOR.Data.Convert.ToInt32(dr["RemarkColor"]));
					// Matching BackColor2 keeps the cell a solid colour instead of a gradient.
					e.Appearance.BackColor2 = e.Appearance.BackColor;
					e.Appearance.ForeColor = RgbHsl.GetOppositeColor(e.Appearance.BackColor);
				}
			}
		}

		/// <summary>
		/// Edit needs only the access right; a missing AccessRight skips the check, as with create.
		/// </summary>
		private void sbtnEditAccountBook_Click(object sender, EventArgs e) {
			if (myUserAuthentication.AccessRight != null)
				if (!myUserAuthentication.AccessRight.IsAccessible("SYS_MANAGEACCBOOK_EDIT", this)) return;

			DatabaseInfo info = null;
			DataRow row = gridView1.GetDataRow(gridView1.FocusedRowHandle);
			if (row != null) {
				info = DatabaseManagement.Default.DatabaseManager.GetDatabaseInfo(row);
			} else {
				info = DatabaseManagement.Default.DatabaseManager.GetDatabaseInfo(gridView1.FocusedRowHandle);
			}
			if (info != null) {
				using (FormEditAccountBook fm = new FormEditAccountBook(info)) {
					fm.ShowDialog(this);
				}
			}
		}

		/// <summary>
		/// No access check is made here; the label is refreshed only when the dialog returns OK.
		/// </summary>
		private void sbtnSetMainServer_Click(object sender, EventArgs e) {
			DatabaseInfo info = null;
			DataRow row = gridView1.GetDataRow(gridView1.FocusedRowHandle);
			if (row != null) {
				info = DatabaseManagement.Default.DatabaseManager.GetDatabaseInfo(row);
			} else {
				info = DatabaseManagement.Default.DatabaseManager.GetDatabaseInfo(gridView1.FocusedRowHandle);
			}
			if (info != null) {
				using (FormSetMainServer fm = new FormSetMainServer(info.ServerName, info.SAPassword)) {
					if (fm.ShowDialog(this) == DialogResult.OK) {
						ShowMainServer();
					}
				}
			}
		}

		private void barBtnShowCurrentDMFFullPath_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			// Only the first config entry is used; with no entries nothing is shown.
			if (DatabaseManagement.Default.AppConfig.Count > 0) {
				ConfigInfo ci = DatabaseManagement.Default.AppConfig.GetConfigInfo(0);
				AppMessage.ShowMessage(Localizer.GetString(ManageAccountBookStringId.ShowMessage_CurrentAccountBookControlFilePath, ci.Path));
			}
		}

		/// <summary>
		/// ADMIN only. The file is first loaded into a separate manager, so a file that fails to
		/// load throws before the shared list is replaced.
		/// </summary>
		private void barBtnOpenDMF_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			if (this.myUserAuthentication.LoginUserID != "ADMIN") {
				AppMessage.ShowErrorMessage(Localizer.GetString(ManageAccountBookStringId.ErrorMessage_OnlyADMINCanPerform));
				return;
			}

			using (OpenFileDialog fd = new OpenFileDialog()) {
				fd.Filter = string.Format("{0} Account Book Control Files (*.dmf)|*.dmf|All Files|*.*", OEM.GetCurrentOEM().ProductName);
				fd.CheckFileExists = true;
				fd.CheckPathExists = true;
				if (fd.ShowDialog(this) == DialogResult.OK) {
					try {
						DatabaseManager newDBM = new DatabaseManager("TelroNex 2006", "1.0");
						newDBM.Load(fd.FileName);
						DatabaseManagement.Default.DatabaseManager.Load(fd.FileName);
						if (DatabaseManagement.Default.AppConfig.Count > 0) {
							// The first config entry is pointed at the opened file and saved, so
							// the next run uses the same file.
							DatabaseManagement.Default.AppConfig.GetConfigInfo(0).Path = fd.FileName;
							DatabaseManagement.Default.AppConfig.Save();
						}
					} catch (Exception ex) {
						AppMessage.ShowErrorMessage(ex.Message);
					}
				}
			}
		}

		private void barBtnSaveDMF_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			if (this.myUserAuthentication.LoginUserID != "ADMIN") {
				AppMessage.ShowErrorMessage(Localizer.GetString(ManageAccountBookStringId.ErrorMessage_OnlyADMINCanPerform));
				return;
			}

			using (SaveFileDialog fd = new SaveFileDialog()) {
				// Suggested file name for a new control file.
				fd.FileName = "a2006.dmf";
				fd.Filter = string.Format("{0} Account Book Control Files (*.dmf)|*.dmf|All Files|*.*", OEM.GetCurrentOEM().ProductName);
				fd.OverwritePrompt = true;
				if (fd.ShowDialog(this) == DialogResult.OK) {
					try {
						DatabaseManagement.Default.DatabaseManager.Save(fd.FileName);
					} catch (Exception ex) {
						AppMessage.ShowErrorMessage(ex.Message);
						// On a failed save the config keeps its old path, because the return comes
						// before the path update.
						return;
					}
					if (DatabaseManagement.Default.AppConfig.Count > 0) {
						DatabaseManagement.Default.AppConfig.GetConfigInfo(0).Path = fd.FileName;
						DatabaseManagement.Default.AppConfig.Save();
					}
				}
			}
		}

		/// <summary>
		/// Handles only popupMenu1. It is cancelled unless the click landed on a row, and the sync
		/// caption names that row's server.
		/// </summary>
		private void barManager1_QueryShowPopupMenu(object sender, DevExpress.XtraBars.QueryShowPopupMenuEventArgs e) {
			if (e.Menu != popupMenu1) {
				return;
			}

			if (GridViewUtils.GetGridHitInfo(gridView1).InRow) {
				DataRow dr = gridView1.GetDataRow(gridView1.FocusedRowHandle);
				if (dr != null) {
					barBtnSyncAll.Caption = Localizer.GetString(ManageAccountBookStringId.Code_SynchronizeAll, dr["ServerName"].ToString());
					return;
				}
			} else {
				e.Cancel = true;
				return;
			}
		}

		/// <summary>
		/// The row's stored SA password is decrypted before being passed with the server name to
		/// the sync.
		/// </summary>
		private void barBtnSyncAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			DataRow dr = gridView1.GetDataRow(gridView1.FocusedRowHandle);
			if (dr != null) {
				string sa = DatabaseManager.DecryptPassword(dr["SAPassword"].ToString());
				AccountBookUtil.SyncWithServer(dr["ServerName"].ToString(), sa);
			}
		}

		private void barBtnInstallSampleAccountBook_ItemClick(object sender, ItemClickEventArgs e) {
			// The installer gets the form's own DB setting, not a setting built from the selected
			// row.
			using (FormInstallerOption frm = new FormInstallerOption(this.myDBSetting)) {
				frm.ShowDialog(this);
			}
		}

		/// <summary>
		/// Shows boolean cells as localized Yes or No; other values keep their default text.
		/// </summary>
		private void repositoryItemTextEdit1_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e) {
			if (e.Value is bool) {
				bool c = (bool)e.Value;
				e.DisplayText = (c ? Localizer.GetString(CYDETORStringId.Display_Yes) : Localizer.GetString(CYDETORStringId.Display_No));
			}
		}

		/// <summary>
		/// Container for designer components; Dispose frees it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraBars.Bar bar2;
		private DevExpress.XtraBars.BarButtonItem barBtnInstallSampleAccountBook;
		private DevExpress.XtraBars.BarButtonItem barBtnOpenDMF;
		private DevExpress.XtraBars.BarButtonItem barBtnSaveDMF;
		private DevExpress.XtraBars.BarButtonItem barBtnShowCurrentDMFFullPath;
		private DevExpress.XtraBars.BarButtonItem barBtnSyncAll;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.BarSubItem barSubItem1;
		private DevExpress.XtraBars.PopupMenu popupMenu1;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.PanelControl panelControl2;
		private DevExpress.XtraEditors.SimpleButton sbtnAttachAccountBook;
		private DevExpress.XtraEditors.SimpleButton sbtnClose;
		private DevExpress.XtraEditors.SimpleButton sbtnCreateAccountBook;
		private DevExpress.XtraEditors.SimpleButton sbtnDeleteAccountBook;
		private DevExpress.XtraEditors.SimpleButton sbtnDetachAccountBook;
		private DevExpress.XtraEditors.SimpleButton sbtnEditAccountBook;
		private DevExpress.XtraEditors.SimpleButton sbtnSetMainServer;
		private DevExpress.XtraGrid.Columns.GridColumn colCompanyName;
		private DevExpress.XtraGrid.Columns.GridColumn colDatabaseName;
		private DevExpress.XtraGrid.Columns.GridColumn colDatabaseVersion;
		private DevExpress.XtraGrid.Columns.GridColumn colIsRegistered;
		private DevExpress.XtraGrid.Columns.GridColumn colRemark;
		private DevExpress.XtraGrid.Columns.GridColumn colServerName;
		private DevExpress.XtraGrid.GridControl gcAccountBook;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblMainServer;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout from resources. The grid is read-only and has no group panel, and
		/// every event handler in this form is wired here.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormManageAccountBook));
			this.gcAccountBook = new DevExpress.XtraGrid.GridControl();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colRemark = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDatabaseVersion = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colIsRegistered = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.colServerName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDatabaseName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.barManager1 = new DevExpress.XtraBars.BarManager();
			this.bar2 = new DevExpress.XtraBars.Bar();
			this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
			this.barBtnShowCurrentDMFFullPath = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnOpenDMF = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnSaveDMF = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnInstallSampleAccountBook = new DevExpress.XtraBars.BarButtonItem();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.barBtnSyncAll = new DevExpress.XtraBars.BarButtonItem();
			this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnCreateAccountBook = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnDeleteAccountBook = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnAttachAccountBook = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnDetachAccountBook = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnEditAccountBook = new DevExpress.XtraEditors.SimpleButton();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
			this.sbtnSetMainServer = new DevExpress.XtraEditors.SimpleButton();
			this.lblMainServer = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.popupMenu1 = new DevExpress.XtraBars.PopupMenu();
			((System.ComponentModel.ISupportInitialize)(this.gcAccountBook)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
			this.panelControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
			this.SuspendLayout();
			// 
			// gcAccountBook
			// 
			resources.ApplyResources(this.gcAccountBook, "gcAccountBook");
			this.gcAccountBook.EmbeddedNavigator.Buttons.Append.Visible = false;
			this.gcAccountBook.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
			this.gcAccountBook.EmbeddedNavigator.Buttons.Edit.Visible = false;
			this.gcAccountBook.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
			this.gcAccountBook.EmbeddedNavigator.Buttons.Remove.Visible = false;
			this.gcAccountBook.MainView = this.gridView1;
			this.gcAccountBook.MenuManager = this.barManager1;
			this.gcAccountBook.Name = "gcAccountBook";
			this.gcAccountBook.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
				this.repositoryItemTextEdit1});
			this.gcAccountBook.UseEmbeddedNavigator = true;
			this.gcAccountBook.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
				this.gridView1});
			// 
			// gridView1
			// 
			this.gridView1.Appearance.ColumnFilterButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.ColumnFilterButton.BackColor")));
			this.gridView1.Appearance.ColumnFilterButton.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.ColumnFilterButton.BackColor2")));
			this.gridView1.Appearance.ColumnFilterButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.ColumnFilterButton.BorderColor")));
			this.gridView1.Appearance.ColumnFilterButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.ColumnFilterButton.ForeColor")));
			this.gridView1.Appearance.ColumnFilterButton.Options.UseBackColor = true;
			this.gridView1.Appearance.ColumnFilterButton.Options.UseBorderColor = true;
			this.gridView1.Appearance.ColumnFilterButton.Options.UseForeColor = true;
			this.gridView1.Appearance.ColumnFilterButtonActive.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.ColumnFilterButtonActive.BackColor")));
			this.gridView1.Appearance.ColumnFilterButtonActive.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.ColumnFilterButtonActive.BackColor2")));
			this.gridView1.Appearance.ColumnFilterButtonActive.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.ColumnFilterButtonActive.BorderColor")));
			this.gridView1.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
			this.gridView1.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
			this.gridView1.Appearance.DetailTip.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.DetailTip.BackColor")));
			this.gridView1.Appearance.DetailTip.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.DetailTip.ForeColor")));
			this.gridView1.Appearance.DetailTip.Options.UseBackColor = true;
			this.gridView1.Appearance.DetailTip.Options.UseForeColor = true;
			this.gridView1.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.Empty.BackColor")));
			this.gridView1.Appearance.Empty.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.Empty.ForeColor")));
			this.gridView1.Appearance.Empty.Options.UseBackColor = true;
			this.gridView1.Appearance.Empty.Options.UseForeColor = true;
			this.gridView1.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.EvenRow.BackColor")));
			this.gridView1.Appearance.EvenRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.EvenRow.BackColor2")));
			this.gridView1.Appearance.EvenRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.EvenRow.ForeColor")));
			this.gridView1.Appearance.EvenRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridView1.Appearance.EvenRow.GradientMode")));
			this.gridView1.Appearance.EvenRow.Options.UseBackColor = true;
			this.gridView1.Appearance.EvenRow.Options.UseForeColor = true;
			this.gridView1.Appearance.FilterCloseButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FilterCloseButton.BackColor")));
			this.gridView1.Appearance.FilterCloseButton.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FilterCloseButton.BackColor2")));
			this.gridView1.Appearance.FilterCloseButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FilterCloseButton.BorderColor")));
			this.gridView1.Appearance.FilterCloseButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FilterCloseButton.ForeColor")));
			this.gridView1.Appearance.FilterCloseButton.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridView1.Appearance.FilterCloseButton.GradientMode")));
			this.gridView1.Appearance.FilterCloseButton.Options.UseBackColor = true;
			this.gridView1.Appearance.FilterCloseButton.Options.UseBorderColor = true;
			this.gridView1.Appearance.FilterCloseButton.Options.UseForeColor = true;
			this.gridView1.Appearance.FilterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FilterPanel.BackColor")));
			this.gridView1.Appearance.FilterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FilterPanel.BackColor2")));
			this.gridView1.Appearance.FilterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FilterPanel.ForeColor")));
			this.gridView1.Appearance.FilterPanel.Options.UseBackColor = true;
			this.gridView1.Appearance.FilterPanel.Options.UseForeColor = true;
			this.gridView1.Appearance.FixedLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FixedLine.BackColor")));
			this.gridView1.Appearance.FixedLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FixedLine.ForeColor")));
			this.gridView1.Appearance.FixedLine.Options.UseBackColor = true;
			this.gridView1.Appearance.FixedLine.Options.UseForeColor = true;
			this.gridView1.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FocusedCell.BackColor")));
			this.gridView1.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FocusedCell.ForeColor")));
			this.gridView1.Appearance.FocusedCell.Options.UseBackColor = true;
			this.gridView1.Appearance.FocusedCell.Options.UseForeColor = true;
			this.gridView1.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FocusedRow.BackColor")));
			this.gridView1.Appearance.FocusedRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FocusedRow.BackColor2")));
			this.gridView1.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FocusedRow.ForeColor")));
			this.gridView1.Appearance.FocusedRow.Options.UseBackColor = true;
			this.gridView1.Appearance.FocusedRow.Options.UseForeColor = true;
			this.gridView1.Appearance.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FooterPanel.BackColor")));
			this.gridView1.Appearance.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FooterPanel.BorderColor")));
			this.gridView1.Appearance.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FooterPanel.ForeColor")));
			this.gridView1.Appearance.FooterPanel.Options.UseBackColor = true;
			this.gridView1.Appearance.FooterPanel.Options.UseBorderColor = true;
			this.gridView1.Appearance.FooterPanel.Options.UseForeColor = true;
			this.gridView1.Appearance.GroupButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.GroupButton.BackColor")));
			this.gridView1.Appearance.GroupButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.GroupButton.BorderColor")));
			this.gridView1.Appearance.GroupButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.GroupButton.ForeColor")));
			this.gridView1.Appearance.GroupButton.Options.UseBackColor = true;
			this.gridView1.Appearance.GroupButton.Options.UseBorderColor = true;
			this.gridView1.Appearance.GroupButton.Options.UseForeColor = true;
			this.gridView1.Appearance.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.GroupFooter.BackColor")));
			this.gridView1.Appearance.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.GroupFooter.BorderColor")));
			this.gridView1.Appearance.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.GroupFooter.ForeColor")));
			this.gridView1.Appearance.GroupFooter.Options.UseBackColor = true;
			this.gridView1.Appearance.GroupFooter.Options.UseBorderColor = true;
			this.gridView1.Appearance.GroupFooter.Options.UseForeColor = true;
			this.gridView1.Appearance.GroupPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.GroupPanel.BackColor")));
			this.gridView1.Appearance.GroupPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.GroupPanel.BackColor2")));
			this.gridView1.Appearance.GroupPanel.Font = ((System.Drawing.Font)(resources.GetObject("gridView1.Appearance.GroupPanel.Font")));
			this.gridView1.Appearance.GroupPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.GroupPanel.ForeColor")));
			this.gridView1.Appearance.GroupPanel.Options.UseBackColor = true;
			this.gridView1.Appearance.GroupPanel.Options.UseFont = true;
			this.gridView1.Appearance.GroupPanel.Options.UseForeColor = true;
			this.gridView1.Appearance.GroupRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.GroupRow.BackColor")));
			this.gridView1.Appearance.GroupRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.GroupRow.ForeColor")));
			this.gridView1.Appearance.GroupRow.Options.UseBackColor = true;
			this.gridView1.Appearance.GroupRow.Options.UseForeColor = true;
			this.gridView1.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.HeaderPanel.BackColor")));
			this.gridView1.Appearance.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.HeaderPanel.BorderColor")));
			this.gridView1.Appearance.HeaderPanel.Font = ((System.Drawing.Font)(resources.GetObject("gridView1.Appearance.HeaderPanel.Font")));
			this.gridView1.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.HeaderPanel.ForeColor")));
			this.gridView1.Appearance.HeaderPanel.Options.UseBackColor = true;
			this.gridView1.Appearance.HeaderPanel.Options.UseBorderColor = true;
			this.gridView1.Appearance.HeaderPanel.Options.UseFont = true;
			this.gridView1.Appearance.HeaderPanel.Options.UseForeColor = true;
			this.gridView1.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.HideSelectionRow.BackColor")));
			this.gridView1.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.HideSelectionRow.ForeColor")));
			this.gridView1.Appearance.HideSelectionRow.Options.UseBackColor = true;
			this.gridView1.Appearance.HideSelectionRow.Options.UseForeColor = true;
			this.gridView1.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.HorzLine.BackColor")));
			this.gridView1.Appearance.HorzLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.HorzLine.ForeColor")));
			this.gridView1.Appearance.HorzLine.Options.UseBackColor = true;
			this.gridView1.Appearance.HorzLine.Options.UseForeColor = true;
			this.gridView1.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.OddRow.BackColor")));
			this.gridView1.Appearance.OddRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.OddRow.BackColor2")));
			this.gridView1.Appearance.OddRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.OddRow.ForeColor")));
			this.gridView1.Appearance.OddRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridView1.Appearance.OddRow.GradientMode")));
			this.gridView1.Appearance.OddRow.Options.UseBackColor = true;
			this.gridView1.Appearance.OddRow.Options.UseForeColor = true;
			this.gridView1.Appearance.Preview.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.Preview.BackColor")));
			this.gridView1.Appearance.Preview.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.Preview.BackColor2")));
			this.gridView1.Appearance.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.Preview.ForeColor")));
			this.gridView1.Appearance.Preview.Options.UseBackColor = true;
			this.gridView1.Appearance.Preview.Options.UseForeColor = true;
			this.gridView1.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.Row.BackColor")));
			this.gridView1.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.Row.ForeColor")));
			this.gridView1.Appearance.Row.Options.UseBackColor = true;
			this.gridView1.Appearance.Row.Options.UseForeColor = true;
			this.gridView1.Appearance.RowSeparator.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.RowSeparator.BackColor")));
			this.gridView1.Appearance.RowSeparator.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.RowSeparator.BackColor2")));
			this.gridView1.Appearance.RowSeparator.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.RowSeparator.ForeColor")));
			this.gridView1.Appearance.RowSeparator.Options.UseBackColor = true;
			this.gridView1.Appearance.RowSeparator.Options.UseForeColor = true;
			this.gridView1.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.SelectedRow.BackColor")));
			this.gridView1.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.SelectedRow.ForeColor")));
			this.gridView1.Appearance.SelectedRow.Options.UseBackColor = true;
			this.gridView1.Appearance.SelectedRow.Options.UseForeColor = true;
			this.gridView1.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.VertLine.BackColor")));
			this.gridView1.Appearance.VertLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.VertLine.ForeColor")));
			this.gridView1.Appearance.VertLine.Options.UseBackColor = true;
			this.gridView1.Appearance.VertLine.Options.UseForeColor = true;
			this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
				this.colCompanyName,
				this.colRemark,
				this.colDatabaseVersion,
				this.colIsRegistered,
				this.colServerName,
				this.colDatabaseName});
			this.gridView1.GridControl = this.gcAccountBook;
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsBehavior.AllowIncrementalSearch = true;
			this.gridView1.OptionsBehavior.Editable = false;
			this.gridView1.OptionsView.ShowGroupPanel = false;
			this.gridView1.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gridView1_RowCellStyle);
			// 
			// colCompanyName
			// 
			resources.ApplyResources(this.colCompanyName, "colCompanyName");
			this.colCompanyName.FieldName = "CompanyName";
			this.colCompanyName.Name = "colCompanyName";
			// 
			// colRemark
			// 
			resources.ApplyResources(this.colRemark, "colRemark");
			this.colRemark.FieldName = "Remark";
			this.colRemark.Name = "colRemark";
			// 
			// colDatabaseVersion
			// 
			resources.ApplyResources(this.colDatabaseVersion, "colDatabaseVersion");
			this.colDatabaseVersion.FieldName = "DatabaseVersion";
			this.colDatabaseVersion.Name = "colDatabaseVersion";
			// 
			// colIsRegistered
			// 
			resources.ApplyResources(this.colIsRegistered, "colIsRegistered");
			this.colIsRegistered.ColumnEdit = this.repositoryItemTextEdit1;
			this.colIsRegistered.FieldName = "IsRegistered";
			this.colIsRegistered.Name = "colIsRegistered";
			this.colIsRegistered.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// repositoryItemTextEdit1
			// 
			resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
			this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
			this.repositoryItemTextEdit1.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.repositoryItemTextEdit1_CustomDisplayText);
			// 
			// colServerName
			// 
			resources.ApplyResources(this.colServerName, "colServerName");
			this.colServerName.FieldName = "ServerName";
			this.colServerName.Name = "colServerName";
			// 
			// colDatabaseName
			// 
			resources.ApplyResources(this.colDatabaseName, "colDatabaseName");
			this.colDatabaseName.FieldName = "DatabaseName";
			this.colDatabaseName.Name = "colDatabaseName";
			// 
			// barManager1
			// 
			this.barManager1.AllowCustomization = false;
			this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
				this.bar2});
			this.barManager1.DockControls.Add(this.barDockControlTop);
			this.barManager1.DockControls.Add(this.barDockControlBottom);
			this.barManager1.DockControls.Add(this.barDockControlLeft);
			this.barManager1.DockControls.Add(this.barDockControlRight);
			this.barManager1.Form = this;
			this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
				this.barSubItem1,
				this.barBtnShowCurrentDMFFullPath,
				this.barBtnSaveDMF,
				this.barBtnOpenDMF,
				this.barBtnSyncAll,
				this.barBtnInstallSampleAccountBook});
			this.barManager1.MainMenu = this.bar2;
			this.barManager1.MaxItemId = 6;
			this.barManager1.QueryShowPopupMenu += new DevExpress.XtraBars.QueryShowPopupMenuEventHandler(this.barManager1_QueryShowPopupMenu);
			// 
			// bar2
			// 
			this.bar2.BarName = "Custom 3";
			this.bar2.DockCol = 0;
			this.bar2.DockRow = 0;
			this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
				new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1),
				new DevExpress.XtraBars.LinkPersistInfo(this.barBtnInstallSampleAccountBook)});
			this.bar2.OptionsBar.AllowQuickCustomization = false;
			this.bar2.OptionsBar.DrawDragBorder = false;
			this.bar2.OptionsBar.MultiLine = true;
			this.bar2.OptionsBar.UseWholeRow = true;
			resources.ApplyResources(this.bar2, "bar2");
			// 
			// barSubItem1
			// 
			resources.ApplyResources(this.barSubItem1, "barSubItem1");
			this.barSubItem1.Id = 0;
			this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
				new DevExpress.XtraBars.LinkPersistInfo(this.barBtnShowCurrentDMFFullPath),
				new DevExpress.XtraBars.LinkPersistInfo(this.barBtnOpenDMF, true),
				new DevExpress.XtraBars.LinkPersistInfo(this.barBtnSaveDMF)});
			this.barSubItem1.Name = "barSubItem1";
			// 
			// barBtnShowCurrentDMFFullPath
			// 
			resources.ApplyResources(this.barBtnShowCurrentDMFFullPath, "barBtnShowCurrentDMFFullPath");
			this.barBtnShowCurrentDMFFullPath.Id = 1;
			this.barBtnShowCurrentDMFFullPath.Name = "barBtnShowCurrentDMFFullPath";
			this.barBtnShowCurrentDMFFullPath.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnShowCurrentDMFFullPath_ItemClick);
			// 
			// barBtnOpenDMF
			// 
			resources.ApplyResources(this.barBtnOpenDMF, "barBtnOpenDMF");
			this.barBtnOpenDMF.Id = 3;
			this.barBtnOpenDMF.Name = "barBtnOpenDMF";
			this.barBtnOpenDMF.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnOpenDMF_ItemClick);
			// 
			// barBtnSaveDMF
			// 
			resources.ApplyResources(this.barBtnSaveDMF, "barBtnSaveDMF");
			this.barBtnSaveDMF.Id = 2;
			this.barBtnSaveDMF.Name = "barBtnSaveDMF";
			this.barBtnSaveDMF.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnSaveDMF_ItemClick);
			// 
			// barBtnInstallSampleAccountBook
			// 
			resources.ApplyResources(this.barBtnInstallSampleAccountBook, "barBtnInstallSampleAccountBook");
			this.barBtnInstallSampleAccountBook.Id = 5;
			this.barBtnInstallSampleAccountBook.Name = "barBtnInstallSampleAccountBook";
			this.barBtnInstallSampleAccountBook.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnInstallSampleAccountBook_ItemClick);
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
			// barBtnSyncAll
			// 
			resources.ApplyResources(this.barBtnSyncAll, "barBtnSyncAll");
			this.barBtnSyncAll.Id = 4;
			this.barBtnSyncAll.Name = "barBtnSyncAll";
			this.barBtnSyncAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnSyncAll_ItemClick);
			// 
			// sbtnClose
			// 
			resources.ApplyResources(this.sbtnClose, "sbtnClose");
			this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.sbtnClose.Name = "sbtnClose";
			// 
			// sbtnCreateAccountBook
			// 
			resources.ApplyResources(this.sbtnCreateAccountBook, "sbtnCreateAccountBook");
			this.sbtnCreateAccountBook.Name = "sbtnCreateAccountBook";
			this.sbtnCreateAccountBook.Click += new System.EventHandler(this.sbtnCreateAccountBook_Click);
			// 
			// sbtnDeleteAccountBook
			// 
			resources.ApplyResources(this.sbtnDeleteAccountBook, "sbtnDeleteAccountBook");
			this.sbtnDeleteAccountBook.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("sbtnDeleteAccountBook.Appearance.ForeColor")));
			this.sbtnDeleteAccountBook.Appearance.Options.UseForeColor = true;
			this.sbtnDeleteAccountBook.Name = "sbtnDeleteAccountBook";
			this.sbtnDeleteAccountBook.Click += new System.EventHandler(this.sbtnDeleteAccountBook_Click);
			// 
			// sbtnAttachAccountBook
			// 
			resources.ApplyResources(this.sbtnAttachAccountBook, "sbtnAttachAccountBook");
			this.sbtnAttachAccountBook.Name = "sbtnAttachAccountBook";
			this.sbtnAttachAccountBook.Click += new System.EventHandler(this.sbtnAttachAccountBook_Click);
			// 
			// sbtnDetachAccountBook
			// 
			resources.ApplyResources(this.sbtnDetachAccountBook, "sbtnDetachAccountBook");
			this.sbtnDetachAccountBook.Name = "sbtnDetachAccountBook";
			this.sbtnDetachAccountBook.Click += new System.EventHandler(this.sbtnDetachAccountBook_Click);
			// 
			// sbtnEditAccountBook
			// 
			resources.ApplyResources(this.sbtnEditAccountBook, "sbtnEditAccountBook");
			this.sbtnEditAccountBook.Name = "sbtnEditAccountBook";
			this.sbtnEditAccountBook.Click += new System.EventHandler(this.sbtnEditAccountBook_Click);
			// 
			// panelControl1
			// 
			this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl1.Controls.Add(this.sbtnDeleteAccountBook);
			this.panelControl1.Controls.Add(this.sbtnAttachAccountBook);
			this.panelControl1.Controls.Add(this.sbtnDetachAccountBook);
			this.panelControl1.Controls.Add(this.sbtnEditAccountBook);
			this.panelControl1.Controls.Add(this.sbtnClose);
			this.panelControl1.Controls.Add(this.sbtnCreateAccountBook);
			resources.ApplyResources(this.panelControl1, "panelControl1");
			this.panelControl1.Name = "panelControl1";
			// 
			// panelControl2
			// 
			this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl2.Controls.Add(this.sbtnSetMainServer);
			this.panelControl2.Controls.Add(this.lblMainServer);
			this.panelControl2.Controls.Add(this.label1);
			resources.ApplyResources(this.panelControl2, "panelControl2");
			this.panelControl2.Name = "panelControl2";
			// 
			// sbtnSetMainServer
			// 
			resources.ApplyResources(this.sbtnSetMainServer, "sbtnSetMainServer");
			this.sbtnSetMainServer.Name = "sbtnSetMainServer";
			this.sbtnSetMainServer.Click += new System.EventHandler(this.sbtnSetMainServer_Click);
			// 
			// lblMainServer
			// 
			resources.ApplyResources(this.lblMainServer, "lblMainServer");
			this.lblMainServer.ForeColor = System.Drawing.Color.RoyalBlue;
			this.lblMainServer.Name = "lblMainServer";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// popupMenu1
			// 
			this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
				new DevExpress.XtraBars.LinkPersistInfo(this.barBtnSyncAll)});
			this.popupMenu1.Manager = this.barManager1;
			this.popupMenu1.Name = "popupMenu1";
			// 
			// FormManageAccountBook
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.gcAccountBook);
			this.Controls.Add(this.panelControl2);
			this.Controls.Add(this.panelControl1);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormManageAccountBook";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			((System.ComponentModel.ISupportInitialize)(this.gcAccountBook)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
			this.panelControl2.ResumeLayout(false);
			this.panelControl2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
