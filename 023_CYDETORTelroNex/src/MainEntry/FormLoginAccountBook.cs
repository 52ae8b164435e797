/*
 * A login dialog that lists the known account-book databases in a grid and signs a user or
 * accountant in to the selected one. The constructor loads the saved login settings, binds the
 * grid and refocuses the last database used. Load optionally starts a background upgrade check and
 * arms the idle timer. sbtnLogin_Click runs its checks in a fixed order: credentials, account
 * rules, year-end, old version, USB key or license code, internet access, then accountant
 * verification. Any failure sets DialogResult to None so the button's OK result does not close the
 * form. After OK, callers read UserID, Password, LicenseControlType and the dongle server values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.ServiceModel;
using System.Text;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Misc;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraBars;
using System.Globalization;
using System.Diagnostics;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.RegistryID.Security;
using CYDETOR.TelroNex.DG;
using CYDETOR.TelroNex.Tools;
using CYDETOR.Net;
using CYDETOR.TelroNex.GeneralMaint.UsersMaintenance;
using CYDETOR.Configuration;
using CYDETOR.Localization;
using CYDETOR.XtraUtils;

namespace CYDETOR.TelroNex.MainEntry {
	public class FormLoginAccountBook : XtraForm {
		/// <summary>
		/// Counts failed authentications for the lifetime of this form instance; LoginFails
		/// compares it with the registry's maximum tries.
		/// </summary>
		private int myLoginTries = 0;
		/// <summary>
		/// Never null once the constructor has run: a failed or empty load is replaced by a fresh
		/// LoginSetting.
		/// </summary>
		private LoginSetting myLoginSetting = null;
		/// <summary>
		/// Taken from the password box at the start of each login click. It is replaced by the new
		/// password when CheckIfPasswordStrengthChanged forces a change, and is exposed through
		/// Password.
		/// </summary>
		private string myPassword;
		/// <summary>
		/// Holds the enum's default value until a login reaches the license step.
		/// </summary>
		private LicenseControlType myLicenseControlType;
		/// <summary>
		/// Stays empty unless a dongle is found. It becomes null when the dongle was found locally,
		/// because the local branch nulls the name before it is copied here.
		/// </summary>
		private string myDGServerName = "";
		private int myDGServerPort;
		/// <summary>
		/// Created only when accountant mode is allowed, so AccountantSessionId and the accountant
		/// paths depend on that constructor flag.
		/// </summary>
		private AccountantLicenseHelper myAccountantLicenseHelper = null;
		/// <summary>
		/// Filled only by a successful accountant login: the user ID comes from the scheduler check
		/// and the password from the Users table.
		/// </summary>
		private string myAccountantUserID = string.Empty;
		private string myAccountantUserPassword = string.Empty;
		private bool myAllowAccountantMode = false;
		private bool myAllowUpgradeMode = false;
		private bool myEnableYearEndClosingInProgressChecking = true;
		private MouseDownHelper myMouseDownHelper;
		/// <summary>
		/// This field and the four after it are written by the background upgrade check and later
		/// read on the UI thread by ShowUpgradeBrowser.
		/// </summary>
		private string myUpgradeURL;
		private string myCurrVersion;
		private string myCurrDBVersion;
		private bool myIsExpress;
		private bool myIs64Bit;
		private bool myShowEdition = true;
		/// <summary>
		/// Starts as an empty table; the upgrade check replaces it with whatever the service
		/// returns.
		/// </summary>
		private DataTable myUpgradeNoticeTable = new DataTable();

		private System.ComponentModel.IContainer components;
		private DevExpress.Utils.ImageCollection imageCollection1;
		private DevExpress.Utils.ImageCollection imageCollectionEdition;
		private DateEdit dateEditSystemDate;
		private HyperLinkEdit lblOptions;
		private PanelControl panel1;
		private PanelControl panelControl1;
		private PictureEdit pictExpressEdition;
		private SimpleButton sbtnExit;
		private SimpleButton sbtnLogin;
		private TextEdit tePassword;
		private TextEdit teUserID;
		private DevExpress.XtraGrid.Columns.GridColumn colCompanyName;
		private DevExpress.XtraGrid.Columns.GridColumn colDatabaseName;
		private DevExpress.XtraGrid.Columns.GridColumn colDatabaseVersion;
		private DevExpress.XtraGrid.Columns.GridColumn colIsRegistered;
		private DevExpress.XtraGrid.Columns.GridColumn colRemark;
		private DevExpress.XtraGrid.Columns.GridColumn colServerName;
		private DevExpress.XtraGrid.GridControl gcAccountBook;
		private GridView gridView1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lbl64Bit;
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Panel pnlHeader;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Timer timer1;
		private HyperLinkEdit lblSignOut;
		private BarManager barManager1;
		private BarDockControl barDockControlTop;
		private BarDockControl barDockControlBottom;
		private BarDockControl barDockControlLeft;
		private BarDockControl barDockControlRight;
		private BarButtonItem barBtnRemoteUSBKeySetting;
		private PopupMenu popupMenuSpecialSetting;
		private System.Windows.Forms.Label lblPrerelease;
		private RepositoryItemTextEdit repositoryItemTextEdit1;
		private HyperLinkEdit lblNewVersion;
		private System.Windows.Forms.Label labelForAcademicUseOnly;

		private delegate void ShowUpgradeBrowserDelegate(string url, string currVersion, string currDBVersion, string newVersion, string newDBVersion, string downloadURL);
		public bool EnableYearEndClosingInProgressChecking {
			get { return myEnableYearEndClosingInProgressChecking; }
			set { myEnableYearEndClosingInProgressChecking = value; }
		}

		/// <summary>
		/// Reads the live setting, which Ctrl+Alt+A toggles at run time.
		/// </summary>
		public bool EnableAccountantLogin {
			get { return myLoginSetting.EnableAccountantLogin; }
		}

		/// <summary>
		/// Dereferences the accountant helper, which exists only when the form was built with
		/// allowAccountantMode true.
		/// </summary>
		public long? AccountantSessionId {
			get { return myAccountantLicenseHelper.AccountantSetting.SessionId; }
		}

		/// <summary>
		/// The setter also shows or hides the edition picture directly.
		/// </summary>
		public bool ShowEdition {
			get { return myShowEdition; }
			set { 
				myShowEdition = value;
				pictExpressEdition.Visible = value;
			}
		}
		public void SetBackgroundImage(Image img) {
			pnlHeader.BackgroundImage = img;
		}

		/// <summary>
		/// Settings are loaded before InitializeComponent, and every control access follows it.
		/// ApplyLoginSetting, ApplyAccountantSetting and FocusLastDatabase all read myLoginSetting
		/// and the bound grid.
		/// </summary>
		public FormLoginAccountBook(bool allowAccountantMode, bool allowUpgradeMode) {
			try {
				// Any exception while loading is swallowed; the null check below supplies
				// defaults.
				myLoginSetting = (LoginSetting)PersistenceUtil.LoadUserSetting("Login.setting");
			}
			catch {
			}

			if (myLoginSetting == null) {
				myLoginSetting = new LoginSetting();
			}

			myAllowAccountantMode = allowAccountantMode;
			myAllowUpgradeMode = allowUpgradeMode;

			if (myAllowAccountantMode) {
				myAccountantLicenseHelper = new AccountantLicenseHelper();
			}

			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			System.Windows.Forms.FormUtils.SetZawgyiFont(this);

            // The academic label is driven only by whether the marker file exists beside the
            // program.
            bool isAcademicVersion = System.IO.File.Exists(PathHelper.GetStartupFile("ForAcademic"));
            labelForAcademicUseOnly.Visible = isAcademicVersion;

			myMouseDownHelper = new MouseDownHelper();
			myMouseDownHelper.Init(gridView1);
			this.Icon = Application.Icon;
			pnlHeader.BackgroundImage = imageCollection1.Images[0];

			ModuleController moduleController = new ModuleController();
			// Maps the edition enum value to an image index: values up to 3 subtract 1 and larger
			// values subtract 2. For example, value 2 gives image 1 and value 5 gives image 3.
			if (CurrentApplicationEdition.Edition != ApplicationEdition.Original) {
				int imgIndex = (int)CurrentApplicationEdition.Edition;
				
				if (imgIndex > 3) {
					imgIndex -= 2;
				}
				else {
					imgIndex -= 1;
				}
				
				pictExpressEdition.Image = imageCollectionEdition.Images[imgIndex];
				pictExpressEdition.Visible = true;
			}
			// The grid shows the shared database list directly, so row handles map back to
			// DatabaseInfo through the same manager.
			gcAccountBook.DataSource = DatabaseManagement.Default.DatabaseManager.DatabaseInfoTable;
			// Right-clicking the grid opens the menu holding the remote USB key setting item.
			barManager1.SetPopupContextMenu(gcAccountBook, popupMenuSpecialSetting);
			teUserID.Text = myLoginSetting.LoginUserID;
			// Passing true also applies the saved skin, not just the grouping.
			ApplyLoginSetting(true);

			if (myAllowAccountantMode) {
				ApplyAccountantSetting();
			}

			// Runs after binding and grouping, because the row indexes it scans depend on the
			// current grouping.
			FocusLastDatabase();
			SetupDateEditDisplayFormat(dateEditSystemDate);
		}

		/// <summary>
		/// Runs on a background thread. Every exception, including service failures, is swallowed,
		/// and the UI is touched only through Invoke.
		/// </summary>
		private void StartCheckingForUpgradeThread() {
			try {
				myUpgradeURL = string.Empty;
				myCurrVersion = CYDETOR.Application.ProductVersion.GetFullProductVersion();
                myCurrDBVersion = "1.0.9.78";

				if (CurrentApplicationEdition.Edition == ApplicationEdition.Express) {
					myIsExpress = true;
				}
				// A pointer size of 8 bytes means the process is running as 64-bit.
				if (IntPtr.Size == 8) {
					myIs64Bit = true;
				}

                UpgradeNoticeService.UpgradeNotice service = new UpgradeNoticeService.UpgradeNotice();
                // An app setting named UpgradeNoticeServiceUrl overrides the built-in service
                // address.
                service.Url = System.Configuration.ConfigurationManager.AppSettings["UpgradeNoticeServiceUrl"] ?? "https://upgrade-service.example/webservices/UpgradeNotice.asmx";
                // The service fills myUpgradeURL through the ref argument and returns the table of
                // newer versions, or null.
                myUpgradeNoticeTable = service.CheckForUpgradeVersion2(myCurrVersion, myIsExpress, myIs64Bit, ref myUpgradeURL);

				if (myUpgradeNoticeTable == null) {
					return;
				}

				if (myUpgradeNoticeTable.Rows.Count > 0) {
					// Invoke needs a live window handle, so the link is only revealed if the form
					// still exists when the check finishes.
					if (IsHandleCreated && !IsDisposed) {
						this.Invoke(new EventHandler(delegate(object s0, EventArgs arg0) {
							lblNewVersion.Visible = true;
						}));
					}
				}
			}
			catch (Exception) {
			}
		}

		/// <summary>
		/// The idle timer is paused while the upgrade browser is modal, so it cannot close the
		/// login form underneath it. An OK result from the browser closes the login form.
		/// </summary>
		private void ShowUpgradeBrowser() {
			DisableLoginExpiredTimer();

			try {
				using (FormUpgradeBrowserVersion2 frmUpgradeBrowser = new FormUpgradeBrowserVersion2(myUpgradeNoticeTable, myUpgradeURL, myCurrVersion, myCurrDBVersion, myIsExpress, myIs64Bit)) {
					if (frmUpgradeBrowser.ShowDialog(this) == DialogResult.OK) {
						Close();
					}
				}
			}
			catch {
			}

			EnableLoginExpiredTimer();
		}

		/// <summary>
		/// Sets today as the default date. The minimum of 1 Jan 1753 matches the lower bound of the
		/// SQL Server datetime type.
		/// </summary>
		private void SetupDateEditDisplayFormat(DateEdit dateEdit) {
			dateEdit.DateTime = DateTime.Today;
			dateEdit.Properties.Mask.MaskType = MaskType.DateTimeAdvancingCaret;
			dateEdit.Properties.Mask.EditMask = "dd/MM/yyyy";
			dateEdit.Properties.MaxValue = new DateTime(9999, 12, 31);
			dateEdit.Properties.MinValue = new DateTime(1753, 1, 1);
			dateEdit.Properties.DisplayFormat.FormatString = "dd/MM/yyyy, dddd";
		}

		private void EnableLoginExpiredTimer() {
			// The security policy is reloaded on each call. A value of zero or less leaves the
			// timer off; for example, 5 minutes gives 5 × 60 × 1000 = 300000 ms.
			int loginExpiredMinute = TelroNex.Option.UserSecurityPolicy.LoadUserSecurityPolicy().LoginExpiredMinute;
			if (loginExpiredMinute > 0) {
				timer1.Interval = loginExpiredMinute * 60 * 1000;
				timer1.Enabled = true;
			}
		}

		private void DisableLoginExpiredTimer() {
			if (timer1.Enabled) {
				timer1.Enabled = false;
			}
		}

		/// <summary>
		/// Trimmed, but it keeps the casing applied by the edit box (upper case for users, as typed
		/// for accountants).
		/// </summary>
		public string UserID {
			get { return teUserID.Text.Trim(); }
		}

		public string Password {
			get { return myPassword; }
		}

		public string AccountantUserID {
			get { return myAccountantUserID; }
		}

		public string AccountantUserPassword {
			get { return myAccountantUserPassword; }
		}

		public LicenseControlType LicenseControlType {
			get { return myLicenseControlType; }
		}

		public string DGServerName {
			get { return myDGServerName; }
		}

		public int DGServerPort {
			get { return myDGServerPort; }
		}

		/// <summary>
		/// Uses the focused row. When it has no data row, for example a group row, it falls back to
		/// looking up the DatabaseInfo by row handle.
		/// </summary>
		public DatabaseInfo SelectedDatabaseInfo {
			get {
				DataRow row = gridView1.GetDataRow(gridView1.FocusedRowHandle);
				if (row != null) {
					return DatabaseManagement.Default.DatabaseManager.GetDatabaseInfo(row);
				}
				else {
					return DatabaseManagement.Default.DatabaseManager.GetDatabaseInfo(gridView1.FocusedRowHandle);
				}
			}
		}

		/// <summary>
		/// Finds the last server and database (case-insensitive) and focuses it while keeping the
		/// saved scroll position where possible. With saved top 10, a match at 12 is 2 rows down,
		/// so the top stays 10. A match at 20 is 10 rows down, so the top becomes 17 and the match
		/// shows as the fourth row.
		/// </summary>
		private void FocusLastDatabase() {
			for (int index = 0; index < gridView1.RowCount; index++) {
				DataRow row = gridView1.GetDataRow(index);
				if (row != null) {
					DatabaseInfo info = DatabaseManagement.Default.DatabaseManager.GetDatabaseInfo(row);
					if (string.Compare(info.ServerName, myLoginSetting.LastServerName, true) == 0 &&
						string.Compare(info.DatabaseName, myLoginSetting.LastDatabaseName, true) == 0) {
						gridView1.FocusedRowHandle = index;
						
						int heightOfRow = (index - myLoginSetting.TopRowIndex);
						if (heightOfRow < 0 || heightOfRow >= 4) {
							myLoginSetting.TopRowIndex = index - 3;
						}

						if (myLoginSetting.TopRowIndex == gridView1.TopRowIndex) {
							return;
						}

						gridView1.TopRowIndex = myLoginSetting.TopRowIndex;
						
						break;
					}
				}
			}
		}

		/// <summary>
		/// Paints only Remark cells, using the row's RemarkColor ARGB integer. BackColor2 is set to
		/// the same colour so no gradient shows, and the text takes the opposite colour for
		/// contrast.
		/// </summary>
		private void gridView1_RowCellStyle(object sender, RowCellStyleEventArgs e) {
			if (e.Column.FieldName == "Remark") {
				DataRow row = gridView1.GetDataRow(e.RowHandle);
				if (row != null) {
					e.Appearance.BackColor = Color.FromArgb(CYDETOR.Data.Convert.ToInt32(row["RemarkColor"]));
					e.Appearance.BackColor2 = e.Appearance.BackColor;
					e.Appearance.ForeColor = RgbHsl.GetOppositeColor(e.Appearance.BackColor);
				}
			}
		}

		private void SetDefaultLookAndFeel(string skinName) {
			ThreadForm.SkinName = skinName;
			ThreadForm.ApplySkin();
		}

		/// <summary>
		/// Groups by server column when the setting asks for it. ExpandAllGroups keeps every
		/// database row visible rather than collapsed under a group header.
		/// </summary>
		private void ApplyLoginSetting(bool applySkin) {
			if (myLoginSetting.GroupByServerName) {
				colServerName.GroupIndex = 0;
			}
			else {
				colServerName.GroupIndex = -1;
			}

			gridView1.ExpandAllGroups();

			if (applySkin) {
				SetDefaultLookAndFeel(myLoginSetting.SkinName);
			}
		}

		/// <summary>
		/// Switches the ID box between accountant and user mode. Accountant IDs keep their case and
		/// prefill the stored password; user IDs are forced upper case. The password box is cleared
		/// first, so user mode never shows a leftover accountant password.
		/// </summary>
		private void ApplyAccountantSetting() {
			if (!myAllowAccountantMode) {
				return;
			}

			bool accountantLogin = myLoginSetting.EnableAccountantLogin;
			teUserID.Enabled = true;
			tePassword.Text = string.Empty;

			if (accountantLogin) {
				label3.Text = "&Accountant ID:";
				teUserID.Text = myAccountantLicenseHelper.AccountantSetting.AccountantId;
				teUserID.Properties.CharacterCasing = CharacterCasing.Normal;
				tePassword.Text = myAccountantLicenseHelper.AccountantSetting.Password;
			}
			else {
				label3.Text = "&User ID:";
				teUserID.Text = myLoginSetting.LoginUserID;
				teUserID.Properties.CharacterCasing = CharacterCasing.Upper;
			}

			if (!string.IsNullOrEmpty(teUserID.Text.Trim())) {
				tePassword.Focus();
			}
			else {
				teUserID.Focus();
			}

			// Sign out is offered only when a stored accountant ID, password and session all
			// exist. In accountant mode the ID box is then locked so the stored account is the one
			// signed in.
			if (myAccountantLicenseHelper.AccountantSetting.AccountantId.Length > 0 &&
				myAccountantLicenseHelper.AccountantSetting.Password.Length > 0 &&
				myAccountantLicenseHelper.AccountantSetting.SessionId != null) {
				if (accountantLogin) {
					teUserID.Enabled = false;
					tePassword.Focus();
				}
				lblSignOut.Visible = accountantLogin;
			}
			else {
				lblSignOut.Visible = false;
			}
		}

		/// <summary>
		/// Saves the whole LoginSetting, not just the skin; write failures are swallowed.
		/// </summary>
		private void SaveSkin() {
			try {
				PersistenceUtil.SaveUserSetting(myLoginSetting, "Login.setting");
			}
			catch {
			}
		}

		/// <summary>
		/// A changed UI language is saved, and the program relaunches with its original arguments
		/// before this form closes. The grouping and skin choices are still applied and saved after
		/// that.
		/// </summary>
		private void ShowOptions() {
			using (FormLoginOptions frmOption = new FormLoginOptions(this.SelectedDatabaseInfo)) {
				string uiLanguage = ThreadForm.UILanguage;
				frmOption.GroupByServerName = myLoginSetting.GroupByServerName;
				frmOption.SkinName = myLoginSetting.SkinName;

				if (frmOption.ShowDialog(this) == DialogResult.OK) {
					string newUILanguage = frmOption.GetSelectedUILanguage();
					if (newUILanguage != uiLanguage) {
						string title = Text;
						ThreadForm.UILanguage = newUILanguage;
						ThreadForm.Language = newUILanguage;
						ThreadForm.SaveCurrentUserDeviceSetting();

						StringBuilder args = new StringBuilder(100);
						// Each startup argument is wrapped in double quotes and joined by spaces,
						// so arguments a and b c become "a" "b c".
						foreach (string arg in Startup.Default.ProgramStartupArgs) {
							if (args.Length > 0) {
								args.Append(" ");
							}
							args.AppendFormat("\"{0}\"", arg);
						}

						Process.Start(System.Windows.Forms.Application.ExecutablePath, args.ToString());
						Close();
					}

					myLoginSetting.GroupByServerName = frmOption.GroupByServerName;
					myLoginSetting.SkinName = frmOption.SkinName;
					ApplyLoginSetting(true);
					SaveSkin();
				}
			}
			FocusUserIDOrPassword();
		}

		/// <summary>
		/// Shared by both the ID and password boxes: login is enabled only when both hold non-empty
		/// values.
		/// </summary>
		private void teUserID_EditValueChanged(object sender, EventArgs e) {
			if (teUserID.EditValue == null || tePassword.EditValue == null) {
				sbtnLogin.Enabled = false;
			}
			else {
				sbtnLogin.Enabled = (teUserID.EditValue.ToString() != "" && tePassword.EditValue.ToString() != "");
			}
		}

		/// <summary>
		/// sbtnLogin carries DialogResult.OK, so the form closes with OK after this handler unless
		/// a branch sets DialogResult to None. Non-AppException exceptions are not caught here.
		/// </summary>
		private void sbtnLogin_Click(object sender, EventArgs e) {
			DatabaseInfo info = this.SelectedDatabaseInfo;
			if (info != null) {
				// Connects to SQL Server with the administrator credentials stored in the selected
				// database entry, not with the user's own.
				DBSetting dbSetting = new DBSetting(DBServerType.MSSQL, info.ServerName, info.SAName, info.SAPassword, info.DatabaseName, false);
				try {
					myPassword = tePassword.Text;
					PasswordHelper.PasswordStrength passwdStrength;
					
					// A null session means the user ID and password did not match. The strength
					// out value is checked later against the registry policy.
					DBSession userAuthenticationSession = UserAuthentication.Authenticate(dbSetting, teUserID.Text.Trim(), tePassword.Text, out passwdStrength);
					DBRegistry registry = DBRegistry.Create(dbSetting);

					// Ordinary user checks. After LoginFails the session is null, so the next
					// block is skipped and the None result set by LoginFails keeps the form open.
					if (!myAllowAccountantMode || !myLoginSetting.EnableAccountantLogin) {
						if (userAuthenticationSession == null) {
							LoginFails(dbSetting);
						}
						else if (string.Compare(teUserID.Text.Trim(), "__ROOT", true) == 0) {
							if (!RootLogin(info)) {
								DialogResult = DialogResult.None;
								return;
							}
						}
						else if (!CheckIfPasswordStrengthChanged(dbSetting, passwdStrength)) {
							DialogResult = DialogResult.None;
							return;
						}
					}
					// In accountant mode the flow continues even without a session, because the
					// accountant credentials are verified later in the Accountant Login region.
					if (userAuthenticationSession != null || (myAllowAccountantMode && myLoginSetting.EnableAccountantLogin)) {
						if (myAllowAccountantMode && myLoginSetting.EnableAccountantLogin && !registry.GetBoolean(new AllowAccountantLogin())) {
							AppMessage.ShowErrorMessage(Localizer.GetString(LoginStringId.ShowMessage_NotAllowAccountantLogin));
							DialogResult = DialogResult.None;
							return;
						}

						if (myEnableYearEndClosingInProgressChecking && registry.GetBoolean(new YearEndInProgress())) {
							AppMessage.ShowMessage(Localizer.GetString(LoginStringId.ShowMessage_ProgressOrFailedDuringYearEndClosing));
							DialogResult = DialogResult.None;
							return;
						}

						if (!CheckOldVersion(dbSetting)) {
							DialogResult = DialogResult.None;
							return;
						}

						// Root and accountant logins are recorded and checked for access rights as
						// ADMIN.
						string loginUserId;
						if (string.Compare(teUserID.Text.Trim(), "__ROOT", true) == 0
							|| (myAllowAccountantMode && myLoginSetting.EnableAccountantLogin)) {
							loginUserId = "ADMIN";
						}
						else {
							loginUserId = teUserID.Text.Trim();
						}

						// A per-database remote USB key setting forces USB key control, whatever
						// the registry says.
						RemoteUSBKeySetting setting = LoadRemoteUSBKeySetting(dbSetting);
						if (setting.UseRemoteUSBKeySetting) {
							myLicenseControlType = LicenseControlType.UseUSBKeyCodeControl;
						}
						else {
							int licenseControlTypeValue = registry.GetInt32(new TelroNex.RegistryID.AccountBookControl.LicenseControlType());
							// A registry value outside the enum's range, such as -1, falls back to
							// license code control.
							if (licenseControlTypeValue < 0 || licenseControlTypeValue > (int)LicenseControlType.UseUSBKeyCodeControl) {
								licenseControlTypeValue = (int)TelroNex.LicenseControl.LicenseControlType.UseLicenseCodeControl;
							}
							myLicenseControlType = (LicenseControlType)licenseControlTypeValue;
						}

						#region LicenseControlType
						if (myLicenseControlType == LicenseControlType.UseUSBKeyCodeControl) {
							string dongleServerName;
							int dongleServerPort = 0;

							if (setting.UseRemoteUSBKeySetting) {
								dongleServerName = setting.RemoteUSBKeyServer;
								dongleServerPort = setting.RemoteUSBKeyPort;
							}
							else {
								// Seeds the dongle server name in the registry from the SQL server
								// host if it has never been set.
								CheckAndSetDefaultToDongleServerName(dbSetting);
								dongleServerName = registry.GetString(new DongleServerName());
								dongleServerPort = registry.GetInt32(new DongleServerPort());
							}

							bool dongleFound = false;
							// An empty name or any loopback spelling, compared case-insensitively,
							// means the dongle is looked for on this machine.
							bool isLocal = dongleServerName.Length == 0 
								|| string.Compare(dongleServerName, "(local)", true, CultureInfo.InvariantCulture) == 0 
								|| string.Compare(dongleServerName, "localhost", true, CultureInfo.InvariantCulture) == 0 
								|| string.Compare(dongleServerName, "127.0.0.1", true, CultureInfo.InvariantCulture) == 0;
							if (isLocal) {
								// Local check
								dongleFound = Dongle.FindLocalDongle();
								// A null name marks a local dongle for GetDongleServerID and for
								// the DGServerName exposed to callers.
								dongleServerName = null;
							}
							else {
								// Remote check
								try {
									dongleFound = Dongle.FindServerDongle(dongleServerName, dongleServerPort);
								}
								catch {
									AppMessage.ShowErrorMessage(Localizer.GetString(LoginStringId.ErrorMessage_UnableConnectToServer, dongleServerName, dongleServerPort, CYDETOR.Application.OEM.GetCurrentOEM().ProductName));
								}
							}

							if (dongleFound) {
								// An empty server ID stops the login with the form left open.
								if (DongleHelper.GetDongleServerID(dbSetting, dongleServerName, dongleServerPort).Length == 0) {
									DialogResult = DialogResult.None;
									return;
								}
								myDGServerName = dongleServerName;
								myDGServerPort = dongleServerPort;
							}
							else {
								string message;
								if (isLocal) {
									message = Localizer.GetString(LoginStringId.ErrorMessage_LocalUSBKeyNotFound_LoginWithLicenseCodeControl);
								}
								else {
									message = Localizer.GetString(LoginStringId.ErrorMessage_RemoteUSBKeyNotFound_LoginWithLicenseCodeControl, dongleServerName);
								}
								// Without a dongle, the user may accept falling back to license
								// code control or cancel the login.
								if (!AppMessage.ShowConfirmMessage(message)) {
									DialogResult = DialogResult.None;
									return;
								}
								myLicenseControlType = LicenseControlType.UseLicenseCodeControl;
							}
						}
						#endregion LicenseControlType

						#region LAN/WAN
						// A database server outside the intranet needs the internet-login access
						// right for the effective login ID.
						if (!NetHelper.IsIntranetHost(dbSetting.ServerName) && !AccessRight.Create(dbSetting, loginUserId).IsAccessible("SYS_SEC_LOGIN_FROM_INTERNET", false)) {
							AppMessage.ShowMessage(Localizer.GetString(LoginStringId.ShowMessage_NotAllowLoginFromInternet));
							DialogResult = DialogResult.None;
							return;
						}
						#endregion LAN/WAN

						#region Accountant Login
						if (myAllowAccountantMode && myLoginSetting.EnableAccountantLogin) {
							string errorMessage = string.Empty;
							// The scheduler check maps the accountant ID to a database user ID,
							// returned through the ref argument. That user's stored password is
							// then read with a parameterised query.
							if (myAccountantLicenseHelper.VerifyAccountantLoginScheduler(dbSetting, teUserID.Text.Trim(), ref myAccountantUserID, ref errorMessage)) {
								// Load myAccountantUserPassword from DB
								object val = dbSetting.ExecuteScalar("Select Passwd From Users Where UserID=?", myAccountantUserID);
								if (val != null) {
									myAccountantUserPassword = val.ToString();
								}
							}
							else {
								AppMessage.ShowErrorMessage(errorMessage);
								DialogResult = DialogResult.None;
								return;
							}

							errorMessage = string.Empty;
							// Sign-in can succeed and still return a message, which is shown as a
							// warning without stopping the login.
							if (!myAccountantLicenseHelper.VerifyToSignInAccountant(teUserID.Text.Trim(), myPassword, ref errorMessage)) {
								AppMessage.ShowErrorMessage(errorMessage);
								DialogResult = DialogResult.None;
								return;
							}
							else if (errorMessage.Length > 0) {
								AppMessage.ShowErrorMessage(errorMessage);
							}
						}
						#endregion Accountant Login

						// Settings are saved only after every check has passed, so a failed login
						// never changes the remembered user or database.
						myLoginSetting.LoginUserID = loginUserId;
						myLoginSetting.LastServerName = info.ServerName;
						myLoginSetting.LastDatabaseName = info.DatabaseName;
						myLoginSetting.TopRowIndex = gridView1.TopRowIndex;
						SaveSkin();

						// The authentication session is logged out here before the dialog returns.
						if (userAuthenticationSession != null) {
							userAuthenticationSession.Logout();
						}

						// Only the date part of the picked system date is kept.
						Application.SystemDate = dateEditSystemDate.DateTime.Date;
					}
				}
				catch (AppException appEx) {
					// The inner exception's message is appended so the user sees the underlying
					// cause.
					string errorMessage = appEx.Message;
					if (appEx.InnerException != null) {
						errorMessage += " Inner Exception Message: " + appEx.InnerException.Message;
					}
					AppMessage.ShowErrorMessage(errorMessage);
					DialogResult = DialogResult.None;
				}
			}
		}

		/// <summary>
		/// Runs only when no registry row with that RegID exists. The host is the part of the
		/// server name before the first backslash or comma, so "DBHOST\SQLEXPRESS" or "DBHOST,1433"
		/// gives "DBHOST". An empty result writes nothing.
		/// </summary>
		internal static void CheckAndSetDefaultToDongleServerName(DBSetting dbSetting) {
			if ((int)dbSetting.ExecuteScalar("select count(*) from REGISTRY where RegID=?", 82443) == 0) {
				// Load default dongleServerName into Database from dongleServerName of ConnectionString
				StringBuilder sb = new StringBuilder(20);
				string serverName = dbSetting.ServerName;
				for (int i = 0; i < serverName.Length; i++) {
					if (serverName[i] == '\\' || serverName[i] == ',') {
						break;
					}
					sb.Append(serverName[i]);
				}
				serverName = sb.ToString();
				if (serverName.Length > 0) {
					BaseRegistryID regID = new DongleServerName();
					regID.NewValue = serverName;
					DBRegistry.Create(dbSetting).SetValue(regID);
				}
			}
		}

		/// <summary>
		/// Audit logging failures are swallowed. The counter is checked against the registry
		/// maximum, so a stored maximum of 0 closes the form on the first failure (1 &gt;= 0), and
		/// a maximum of 3 closes it on the third.
		/// </summary>
		private void LoginFails(DBSetting dbSetting) {
			try {
				string message = Localizer.GetString(LoginStringId.ErrorMessage_UserFailsToLogin, teUserID.Text.Trim());
				AuditTrail.Log(dbSetting, "S1", 0, AuditTrail.EventType.FailedLogin, message, string.Empty);
			}
			catch {
			}

			AppMessage.ShowErrorMessage(Localizer.GetString(LoginStringId.ErrorMessage_InvalidUserIDOrPassword));
			DialogResult = DialogResult.None;

			myLoginTries++;
			try {
				int maximumLoginTries = DBRegistry.Create(dbSetting).GetInt32(new MaximumLoginTries());
				if (myLoginTries >= maximumLoginTries) {
					AppMessage.ShowErrorMessage(Localizer.GetString(LoginStringId.ErrorMessage_MaximumLoginTries));
					Close();
				}
			}
			catch {
			}
		}

		/// <summary>
		/// The registry strength is clamped to 0..2, so 5 becomes 2 and -1 becomes 0. If the user's
		/// current password does not match that level, they must set a new one. Cancelling returns
		/// false, and success makes the new password the one exposed by Password.
		/// </summary>
		private bool CheckIfPasswordStrengthChanged(DBSetting dbSetting, PasswordHelper.PasswordStrength passwdStrength) {
			int pwdStrength = DBRegistry.Create(dbSetting).GetInt32(new PasswordStrength());
			if (pwdStrength < 0) {
				pwdStrength = 0;
			}
			else if (pwdStrength > 2) {
				pwdStrength = 2;
			}

			PasswordHelper.PasswordStrength pwdStrengthEn = (PasswordHelper.PasswordStrength)pwdStrength;
			if (passwdStrength != pwdStrengthEn) {
				AppMessage.ShowInformationMessage(Localizer.GetString(LoginStringId.ShowMessage_NewPassword));
				string newPassword;
				if (!FormSetPassword.SetPassword(dbSetting, teUserID.Text.Trim(), out newPassword)) {
					return false;
				}
				myPassword = newPassword;
			}

			return true;
		}

		/// <summary>
		/// Tries the first root service. If it returns text matching the localised "remote server
		/// unavailable" message, or throws, the second service is tried. Any other non-empty
		/// message fails at once. If neither succeeds, both boxes are cleared.
		/// </summary>
		private bool RootLogin(DatabaseInfo info) {
			bool success = false;
			try {
				string errorMessage = HQService.HQServiceHelper.RootLogin("192.168.0.6", 3300, info.CompanyName, info.Remark);
				if (errorMessage.Length > 0) {
					string remoteServerUnavailableText = Localizer.GetString(LoginStringId.ErrorMessage_RemoteServerUnavailable);
					if (string.Compare(errorMessage, remoteServerUnavailableText, true) != 0) {
						AppMessage.ShowErrorMessage(Localizer.GetString(LoginStringId.ErrorMessage_RootLoginFail, errorMessage));
						return false;
					}
				}
				else {
					success = true;
				}
			}
			catch {
			}

			if (!success) {
				try {
					string errorMessage = HQService.HQServiceHelper.RootLogin2(info.CompanyName, info.Remark);
					if (errorMessage.Length > 0) {
						AppMessage.ShowErrorMessage(Localizer.GetString(LoginStringId.ErrorMessage_RootLoginFail, errorMessage));
						return false;
					}
					else {
						success = true;
					}
				}
				catch {
				}
			}

			if (!success) {
				teUserID.Text = string.Empty;
				tePassword.Text = string.Empty;
				AppMessage.ShowErrorMessage(Localizer.GetString(LoginStringId.ErrorMessage_InvalidRootLogin));
				return false;
			}

			return true;
		}

		/// <summary>
		/// Applies only to databases flagged as old versions. Root, ADMIN and accountant logins may
		/// always proceed, while others need the old-version access right. Users who are allowed
		/// must still confirm, and the login is then written to the audit trail under the user's
		/// ID.
		/// </summary>
		private bool CheckOldVersion(DBSetting dbSetting) {
			DBRegistry registry = DBRegistry.Create(dbSetting);
			if (registry.GetBoolean(new OldVersion())) {
				bool canLogin = false;
				if (string.Compare(teUserID.Text.Trim(), "__ROOT", true) == 0
					|| string.Compare(teUserID.Text.Trim(), "ADMIN", true) == 0
					|| (myAllowAccountantMode && myLoginSetting.EnableAccountantLogin)) {
					canLogin = true;
				}
				else {
					AccessRight accessRight = AccessRight.Create(dbSetting, teUserID.Text.Trim());
					canLogin = accessRight.IsAccessible("SYS_BHV_LOGIN_OLD_VERSION", false);
				}

				if (canLogin) {
					if (!AppMessage.ShowConfirmMessage(Localizer.GetString(LoginStringId.ConfirmMessage_MarkAsOldVersion))) {
						return false;
					}
				}
				else {
					AppMessage.ShowMessage(Localizer.GetString(LoginStringId.ShowMessage_NotAllowLoginToOldVersion));
					return false;
				}

				try {
					string message = Localizer.GetString(LoginStringId.ShowMessage_UserLoginToOldVersionAccountBook, teUserID.Text.Trim());
					AuditTrail.Log(dbSetting, "S1", 0, AuditTrail.EventType.FailedLogin, message, string.Empty);
				}
				catch {
				}
			}
			return true;
		}

		/// <summary>
		/// Moving focus onto the login button, for example by tabbing, triggers the login
		/// immediately.
		/// </summary>
		private void sbtnLogin_Enter(object sender, EventArgs e) {
			sbtnLogin.PerformClick();
		}

		/// <summary>
		/// Each activation clears the password if a user ID is already present, so returning to the
		/// form always asks for it again.
		/// </summary>
		private void FormLoginAccountBook_Activated(object sender, EventArgs e) {
			FocusUserIDOrPassword();
		}

		private void FocusUserIDOrPassword() {
			if (teUserID.Text.Trim().Length == 0) {
				teUserID.Focus();
			}
			else {
				tePassword.EditValue = "";
				tePassword.Focus();
			}
		}

		/// <summary>
		/// KeyPreview lets these shortcuts work from any control. Ctrl+Alt+A toggles accountant
		/// mode, Ctrl+Alt+M exports the selected database with a desktop shortcut, Alt+O opens the
		/// options and Alt+G focuses the grid.
		/// </summary>
		private void FormLoginAccountBook_KeyDown(object sender, KeyEventArgs e) {
			if (e.Control && e.Alt) {
				if (e.KeyCode == Keys.A) {
					if (myAllowAccountantMode) {
						myLoginSetting.EnableAccountantLogin = !myLoginSetting.EnableAccountantLogin;
						ApplyAccountantSetting();
					}
				}
				else if (e.KeyCode == Keys.M) {
					CreateNewDMFWithShortcut();
				}
			}
			else if (e.Alt) {
				if (e.KeyCode == Keys.O) {
					ShowOptions();
				}
				else if (e.KeyCode == Keys.G) {
					gcAccountBook.Focus();
				}
			}
		}

		private void lblOptions_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e) {
			ShowOptions();
		}

		private void FormLoginAccountBook_Load(object sender, EventArgs e) {
			if (myAllowUpgradeMode) {
				// The upgrade thread is a background thread, so it does not keep the process alive
				// after the dialog closes.
				new System.Threading.Thread(this.StartCheckingForUpgradeThread) { IsBackground = true }.Start();
			}
			EnableLoginExpiredTimer();

			string version = string.Format("Ver: {0}", CYDETOR.Application.ProductVersion.GetMajorMinorProductVersion());
			lblVersion.Text = version;
			lbl64Bit.Visible = IntPtr.Size == 8;
		}

		/// <summary>
		/// Ticks only after EnableLoginExpiredTimer set the policy interval, and it closes the form
		/// as an idle timeout.
		/// </summary>
		private void timer1_Tick(object sender, EventArgs e) {
			Close();
		}

		private void sbtnExit_Click(object sender, EventArgs e) {
			Close();
		}

		private void lblSignOut_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e) {
			if (!myAllowAccountantMode) {
				return;
			}

			try {
				if (myAccountantLicenseHelper.SignOutAccountant()) {
					ApplyAccountantSetting();
				}
				else {
					AppMessage.ShowErrorMessage(Localizer.GetString(LoginStringId.ErrorMessage_UserFailsToSignOut, teUserID.Text.Trim()));
				}
			}
			catch (Exception ex) {
				AppMessage.ShowErrorMessage(ex.Message);
			}
		}

		/// <summary>
		/// Writes a single-entry database file for the selected database, including its stored
		/// administrator credentials. It then creates a desktop shortcut that starts the program
		/// with -dmf:"file".
		/// </summary>
		private void CreateNewDMFWithShortcut() {
			DatabaseInfo info = this.SelectedDatabaseInfo;
			if (info != null) {
				using (SaveFileDialog sfd = new SaveFileDialog()) {
					sfd.DefaultExt = ".dmf";
					sfd.InitialDirectory = Application.MyTelroNexFolder;
					sfd.Filter = "TelroNex DMF Files|*.dmf|All Files|*.*";

					if (sfd.ShowDialog(this) == DialogResult.OK) {
						try {
							DatabaseManager dbManager = new DatabaseManager("TelroNex 2006", "1.0");
							dbManager.AddDatabaseInfo(
								info.ServerName,
								info.SAName,
								info.SAPassword,
								info.DatabaseName,
								info.ServerBackupFolder,
								info.ClientBackupFolder,
								info.CompanyName,
								info.Remark,
								info.RemarkColor.ToArgb(),
								info.DatabaseVersion,
								info.IsRegistered);
							dbManager.Save(sfd.FileName);

							IWshRuntimeLibrary.WshShell shell;
							shell = new IWshRuntimeLibrary.WshShell();
							string name = Path.GetFileNameWithoutExtension(sfd.FileName);
							// The shortcut takes the saved file's name with a .lnk extension and
							// goes on the current user's desktop.
							string shortcutPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), Path.ChangeExtension(Path.GetFileName(sfd.FileName), ".lnk"));
							IWshRuntimeLibrary.IWshShortcut shortcut = (IWshRuntimeLibrary.IWshShortcut)shell.CreateShortcut(shortcutPath);
							string exeFile = string.Format("\"{0}\"", System.Windows.Forms.Application.ExecutablePath);
							shortcut.Description = name;
							shortcut.TargetPath = exeFile;
							shortcut.Arguments = string.Format("-dmf:\"{0}\"", sfd.FileName);
							shortcut.WorkingDirectory = System.Windows.Forms.Application.StartupPath;
							shortcut.IconLocation = string.Format("{0}, 0", System.Windows.Forms.Application.ExecutablePath);
							shortcut.Save();

							AppMessage.ShowInformationMessage(this, Localizer.GetString(LoginStringId.ShowMessage_ShortcutName, name));
						}
						catch (Exception ex) {
							AppMessage.ShowErrorMessage(this, ex.Message);
						}
					}
				}
			}
		}

		/// <summary>
		/// The dialog edits the loaded setting object in place, and that same object is saved back
		/// to the database on OK.
		/// </summary>
		private void barBtnRemoteUSBKeySetting_ItemClick(object sender, ItemClickEventArgs e) {
			DatabaseInfo info = this.SelectedDatabaseInfo;
			if (info != null) {
				DBSetting dbSetting = new DBSetting(DBServerType.MSSQL, info.ServerName, info.SAName, info.SAPassword, info.DatabaseName, false);

				RemoteUSBKeySetting setting = LoadRemoteUSBKeySetting(dbSetting);
				using (FormRemoteUSBKeySetting frm = new FormRemoteUSBKeySetting(dbSetting, setting)) {
					if (frm.ShowDialog(this) == DialogResult.OK) {
						SaveRemoteUSBKeySetting(dbSetting, setting);
					}
				}
			}
		}

		/// <summary>
		/// Read failures and missing data both yield a default setting, so callers never get null.
		/// </summary>
		RemoteUSBKeySetting LoadRemoteUSBKeySetting(DBSetting dbSetting) {
			RemoteUSBKeySetting setting = null;
			try {
				setting = (RemoteUSBKeySetting)PersistenceUtil.LoadPrivateData(dbSetting, "RemoteUSBKey.setting");
			}
			catch {
			}
			if (setting == null) {
				setting = new RemoteUSBKeySetting();
			}
			return setting;
		}

		void SaveRemoteUSBKeySetting(DBSetting dbSetting, RemoteUSBKeySetting setting) {
			PersistenceUtil.SavePrivateData(dbSetting, setting, "RemoteUSBKey.setting");
		}

		/// <summary>
		/// Shows the IsRegistered boolean as localised text; non-boolean values keep their normal
		/// display.
		/// </summary>
		private void repositoryItemTextEdit1_CustomDisplayText(object sender, CustomDisplayTextEventArgs e) {
			if (e.Value is bool) {
				bool val = (bool)e.Value;
				if (val) {
					e.DisplayText = Localizer.GetString(CYDETORStringId.ShowMessage_Registered);
				}
				else {
					e.DisplayText = Localizer.GetString(CYDETORStringId.ShowMessage_NotRegistered);
				}
			}
		}

		private void lblNewVersion_OpenLink(object sender, OpenLinkEventArgs e) {
			ShowUpgradeBrowser();
		}

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the control tree from resources and wires the handlers. Login returns OK, Exit
		/// returns Cancel, the ID and password boxes share one change handler, and KeyPreview
		/// routes keys to the form. The timer's 1000 ms default is replaced whenever the idle timer
		/// is enabled.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLoginAccountBook));
			pnlHeader = new System.Windows.Forms.Panel();
			labelForAcademicUseOnly = new System.Windows.Forms.Label();
			lblPrerelease = new System.Windows.Forms.Label();
			lbl64Bit = new System.Windows.Forms.Label();
			lblVersion = new System.Windows.Forms.Label();
			pictExpressEdition = new PictureEdit();
			panel1 = new PanelControl();
			gcAccountBook = new DevExpress.XtraGrid.GridControl();
			gridView1 = new GridView();
			colCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
			colRemark = new DevExpress.XtraGrid.Columns.GridColumn();
			colDatabaseVersion = new DevExpress.XtraGrid.Columns.GridColumn();
			colIsRegistered = new DevExpress.XtraGrid.Columns.GridColumn();
			repositoryItemTextEdit1 = new RepositoryItemTextEdit();
			colServerName = new DevExpress.XtraGrid.Columns.GridColumn();
			colDatabaseName = new DevExpress.XtraGrid.Columns.GridColumn();
			barManager1 = new BarManager();
			barDockControlTop = new BarDockControl();
			barDockControlBottom = new BarDockControl();
			barDockControlLeft = new BarDockControl();
			barDockControlRight = new BarDockControl();
			barBtnRemoteUSBKeySetting = new BarButtonItem();
			panelControl1 = new PanelControl();
			lblNewVersion = new HyperLinkEdit();
			lblSignOut = new HyperLinkEdit();
			dateEditSystemDate = new DateEdit();
			label1 = new System.Windows.Forms.Label();
			lblOptions = new HyperLinkEdit();
			pictureBox1 = new System.Windows.Forms.PictureBox();
			label2 = new System.Windows.Forms.Label();
			label3 = new System.Windows.Forms.Label();
			label4 = new System.Windows.Forms.Label();
			teUserID = new TextEdit();
			tePassword = new TextEdit();
			sbtnLogin = new SimpleButton();
			sbtnExit = new SimpleButton();
			timer1 = new System.Windows.Forms.Timer();
			imageCollection1 = new DevExpress.Utils.ImageCollection();
			imageCollectionEdition = new DevExpress.Utils.ImageCollection();
			popupMenuSpecialSetting = new PopupMenu();
			pnlHeader.SuspendLayout();
			((ISupportInitialize)pictExpressEdition.Properties).BeginInit();
			((ISupportInitialize)panel1).BeginInit();
			panel1.SuspendLayout();
			((ISupportInitialize)gcAccountBook).BeginInit();
			((ISupportInitialize)gridView1).BeginInit();
			((ISupportInitialize)repositoryItemTextEdit1).BeginInit();
			((ISupportInitialize)barManager1).BeginInit();
			((ISupportInitialize)panelControl1).BeginInit();
			panelControl1.SuspendLayout();
			((ISupportInitialize)lblNewVersion.Properties).BeginInit();
			((ISupportInitialize)lblSignOut.Properties).BeginInit();
			((ISupportInitialize)dateEditSystemDate.Properties.CalendarTimeProperties).BeginInit();
			((ISupportInitialize)dateEditSystemDate.Properties).BeginInit();
			((ISupportInitialize)lblOptions.Properties).BeginInit();
			((ISupportInitialize)pictureBox1).BeginInit();
			((ISupportInitialize)teUserID.Properties).BeginInit();
			((ISupportInitialize)tePassword.Properties).BeginInit();
			((ISupportInitialize)imageCollection1).BeginInit();
			((ISupportInitialize)imageCollectionEdition).BeginInit();
			((ISupportInitialize)popupMenuSpecialSetting).BeginInit();
			SuspendLayout();
			// 
			// pnlHeader
			// 
			resources.ApplyResources(pnlHeader, "pnlHeader");
			pnlHeader.Controls.Add(labelForAcademicUseOnly);
			pnlHeader.Controls.Add(lblPrerelease);
			pnlHeader.Controls.Add(lbl64Bit);
			pnlHeader.Controls.Add(lblVersion);
			pnlHeader.Controls.Add(pictExpressEdition);
			pnlHeader.Name = "pnlHeader";
			// 
			// labelForAcademicUseOnly
			// 
			resources.ApplyResources(labelForAcademicUseOnly, "labelForAcademicUseOnly");
			labelForAcademicUseOnly.BackColor = Color.Transparent;
			labelForAcademicUseOnly.ForeColor = Color.Aqua;
			labelForAcademicUseOnly.Name = "labelForAcademicUseOnly";
			// 
			// lblPrerelease
			// 
			resources.ApplyResources(lblPrerelease, "lblPrerelease");
			lblPrerelease.BackColor = Color.Transparent;
			lblPrerelease.ForeColor = Color.Red;
			lblPrerelease.Name = "lblPrerelease";
			// 
			// lbl64Bit
			// 
			resources.ApplyResources(lbl64Bit, "lbl64Bit");
			lbl64Bit.BackColor = Color.Transparent;
			lbl64Bit.ForeColor = Color.Black;
			lbl64Bit.Name = "lbl64Bit";
			// 
			// lblVersion
			// 
			resources.ApplyResources(lblVersion, "lblVersion");
			lblVersion.BackColor = Color.Transparent;
			lblVersion.ForeColor = Color.Black;
			lblVersion.Name = "lblVersion";
			// 
			// pictExpressEdition
			// 
			resources.ApplyResources(pictExpressEdition, "pictExpressEdition");
			pictExpressEdition.Name = "pictExpressEdition";
			pictExpressEdition.Properties.AllowFocused = false;
			pictExpressEdition.Properties.Appearance.BackColor = (Color)resources.GetObject("pictExpressEdition.Properties.Appearance.BackColor");
			pictExpressEdition.Properties.Appearance.ForeColor = (Color)resources.GetObject("pictExpressEdition.Properties.Appearance.ForeColor");
			pictExpressEdition.Properties.Appearance.Options.UseBackColor = true;
			pictExpressEdition.Properties.Appearance.Options.UseForeColor = true;
			pictExpressEdition.Properties.BorderStyle = BorderStyles.NoBorder;
			pictExpressEdition.Properties.ReadOnly = true;
			pictExpressEdition.Properties.ShowMenu = false;
			pictExpressEdition.Properties.SizeMode = PictureSizeMode.Stretch;
			// 
			// panel1
			// 
			panel1.BorderStyle = BorderStyles.NoBorder;
			panel1.Controls.Add(gcAccountBook);
			panel1.Controls.Add(panelControl1);
			resources.ApplyResources(panel1, "panel1");
			panel1.Name = "panel1";
			// 
			// gcAccountBook
			// 
			resources.ApplyResources(gcAccountBook, "gcAccountBook");
			gcAccountBook.EmbeddedNavigator.Buttons.Append.Visible = false;
			gcAccountBook.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
			gcAccountBook.EmbeddedNavigator.Buttons.Edit.Visible = false;
			gcAccountBook.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
			gcAccountBook.EmbeddedNavigator.Buttons.Remove.Visible = false;
			gcAccountBook.MainView = gridView1;
			gcAccountBook.MenuManager = barManager1;
			gcAccountBook.Name = "gcAccountBook";
			gcAccountBook.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemTextEdit1 });
			gcAccountBook.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView1 });
			// 
			// gridView1
			// 
			gridView1.Appearance.ColumnFilterButton.BackColor = (Color)resources.GetObject("gridView1.Appearance.ColumnFilterButton.BackColor");
			gridView1.Appearance.ColumnFilterButton.BackColor2 = (Color)resources.GetObject("gridView1.Appearance.ColumnFilterButton.BackColor2");
			gridView1.Appearance.ColumnFilterButton.BorderColor = (Color)resources.GetObject("gridView1.Appearance.ColumnFilterButton.BorderColor");
			gridView1.Appearance.ColumnFilterButton.ForeColor = (Color)resources.GetObject("gridView1.Appearance.ColumnFilterButton.ForeColor");
			gridView1.Appearance.ColumnFilterButton.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("gridView1.Appearance.ColumnFilterButton.GradientMode");
			gridView1.Appearance.ColumnFilterButton.Options.UseBackColor = true;
			gridView1.Appearance.ColumnFilterButton.Options.UseBorderColor = true;
			gridView1.Appearance.ColumnFilterButton.Options.UseForeColor = true;
			gridView1.Appearance.ColumnFilterButtonActive.BackColor = (Color)resources.GetObject("gridView1.Appearance.ColumnFilterButtonActive.BackColor");
			gridView1.Appearance.ColumnFilterButtonActive.BackColor2 = (Color)resources.GetObject("gridView1.Appearance.ColumnFilterButtonActive.BackColor2");
			gridView1.Appearance.ColumnFilterButtonActive.BorderColor = (Color)resources.GetObject("gridView1.Appearance.ColumnFilterButtonActive.BorderColor");
			gridView1.Appearance.ColumnFilterButtonActive.ForeColor = (Color)resources.GetObject("gridView1.Appearance.ColumnFilterButtonActive.ForeColor");
			gridView1.Appearance.ColumnFilterButtonActive.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("gridView1.Appearance.ColumnFilterButtonActive.GradientMode");
			gridView1.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
			gridView1.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
			gridView1.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
			gridView1.Appearance.Empty.BackColor = (Color)resources.GetObject("gridView1.Appearance.Empty.BackColor");
			gridView1.Appearance.Empty.Options.UseBackColor = true;
			gridView1.Appearance.EvenRow.BackColor = (Color)resources.GetObject("gridView1.Appearance.EvenRow.BackColor");
			gridView1.Appearance.EvenRow.ForeColor = (Color)resources.GetObject("gridView1.Appearance.EvenRow.ForeColor");
			gridView1.Appearance.EvenRow.Options.UseBackColor = true;
			gridView1.Appearance.EvenRow.Options.UseForeColor = true;
			gridView1.Appearance.FilterCloseButton.BackColor = (Color)resources.GetObject("gridView1.Appearance.FilterCloseButton.BackColor");
			gridView1.Appearance.FilterCloseButton.BackColor2 = (Color)resources.GetObject("gridView1.Appearance.FilterCloseButton.BackColor2");
			gridView1.Appearance.FilterCloseButton.BorderColor = (Color)resources.GetObject("gridView1.Appearance.FilterCloseButton.BorderColor");
			gridView1.Appearance.FilterCloseButton.ForeColor = (Color)resources.GetObject("gridView1.Appearance.FilterCloseButton.ForeColor");
			gridView1.Appearance.FilterCloseButton.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("gridView1.Appearance.FilterCloseButton.GradientMode");
			gridView1.Appearance.FilterCloseButton.Options.UseBackColor = true;
			gridView1.Appearance.FilterCloseButton.Options.UseBorderColor = true;
			gridView1.Appearance.FilterCloseButton.Options.UseForeColor = true;
			gridView1.Appearance.FilterPanel.BackColor = (Color)resources.GetObject("gridView1.Appearance.FilterPanel.BackColor");
			gridView1.Appearance.FilterPanel.ForeColor = (Color)resources.GetObject("gridView1.Appearance.FilterPanel.ForeColor");
			gridView1.Appearance.FilterPanel.Options.UseBackColor = true;
			gridView1.Appearance.FilterPanel.Options.UseForeColor = true;
			gridView1.Appearance.FixedLine.BackColor = (Color)resources.GetObject("gridView1.Appearance.FixedLine.BackColor");
			gridView1.Appearance.FixedLine.Options.UseBackColor = true;
			gridView1.Appearance.FocusedCell.BackColor = (Color)resources.GetObject("gridView1.Appearance.FocusedCell.BackColor");
			gridView1.Appearance.FocusedCell.ForeColor = (Color)resources.GetObject("gridView1.Appearance.FocusedCell.ForeColor");
			gridView1.Appearance.FocusedCell.Options.UseBackColor = true;
			gridView1.Appearance.FocusedCell.Options.UseForeColor = true;
			gridView1.Appearance.FocusedRow.BackColor = (Color)resources.GetObject("gridView1.Appearance.FocusedRow.BackColor");
			gridView1.Appearance.FocusedRow.ForeColor = (Color)resources.GetObject("gridView1.Appearance.FocusedRow.ForeColor");
			gridView1.Appearance.FocusedRow.Options.UseBackColor = true;
			gridView1.Appearance.FocusedRow.Options.UseForeColor = true;
			gridView1.Appearance.FooterPanel.BackColor = (Color)resources.GetObject("gridView1.Appearance.FooterPanel.BackColor");
			gridView1.Appearance.FooterPanel.BackColor2 = (Color)resources.GetObject("gridView1.Appearance.FooterPanel.BackColor2");
			gridView1.Appearance.FooterPanel.BorderColor = (Color)resources.GetObject("gridView1.Appearance.FooterPanel.BorderColor");
			gridView1.Appearance.FooterPanel.ForeColor = (Color)resources.GetObject("gridView1.Appearance.FooterPanel.ForeColor");
			gridView1.Appearance.FooterPanel.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("gridView1.Appearance.FooterPanel.GradientMode");
			gridView1.Appearance.FooterPanel.Options.UseBackColor = true;
			gridView1.Appearance.FooterPanel.Options.UseBorderColor = true;
			gridView1.Appearance.FooterPanel.Options.UseForeColor = true;
			gridView1.Appearance.GroupButton.BackColor = (Color)resources.GetObject("gridView1.Appearance.GroupButton.BackColor");
			gridView1.Appearance.GroupButton.BorderColor = (Color)resources.GetObject("gridView1.Appearance.GroupButton.BorderColor");
			gridView1.Appearance.GroupButton.ForeColor = (Color)resources.GetObject("gridView1.Appearance.GroupButton.ForeColor");
			gridView1.Appearance.GroupButton.Options.UseBackColor = true;
			gridView1.Appearance.GroupButton.Options.UseBorderColor = true;
			gridView1.Appearance.GroupButton.Options.UseForeColor = true;
			gridView1.Appearance.GroupFooter.BackColor = (Color)resources.GetObject("gridView1.Appearance.GroupFooter.BackColor");
			gridView1.Appearance.GroupFooter.BorderColor = (Color)resources.GetObject("gridView1.Appearance.GroupFooter.BorderColor");
			gridView1.Appearance.GroupFooter.Font = (Font)resources.GetObject("gridView1.Appearance.GroupFooter.Font");
			gridView1.Appearance.GroupFooter.ForeColor = (Color)resources.GetObject("gridView1.Appearance.GroupFooter.ForeColor");
			gridView1.Appearance.GroupFooter.Options.UseBackColor = true;
			gridView1.Appearance.GroupFooter.Options.UseBorderColor = true;
			gridView1.Appearance.GroupFooter.Options.UseFont = true;
			gridView1.Appearance.GroupFooter.Options.UseForeColor = true;
			gridView1.Appearance.GroupPanel.BackColor = (Color)resources.GetObject("gridView1.Appearance.GroupPanel.BackColor");
			gridView1.Appearance.GroupPanel.ForeColor = (Color)resources.GetObject("gridView1.Appearance.GroupPanel.ForeColor");
			gridView1.Appearance.GroupPanel.Options.UseBackColor = true;
			gridView1.Appearance.GroupPanel.Options.UseForeColor = true;
			gridView1.Appearance.GroupRow.BackColor = (Color)resources.GetObject("gridView1.Appearance.GroupRow.BackColor");
			gridView1.Appearance.GroupRow.BorderColor = (Color)resources.GetObject("gridView1.Appearance.GroupRow.BorderColor");
			gridView1.Appearance.GroupRow.Font = (Font)resources.GetObject("gridView1.Appearance.GroupRow.Font");
			gridView1.Appearance.GroupRow.ForeColor = (Color)resources.GetObject("gridView1.Appearance.GroupRow.ForeColor");
			gridView1.Appearance.GroupRow.Options.UseBackColor = true;
			gridView1.Appearance.GroupRow.Options.UseBorderColor = true;
			gridView1.Appearance.GroupRow.Options.UseFont = true;
			gridView1.Appearance.GroupRow.Options.UseForeColor = true;
			gridView1.Appearance.HeaderPanel.BackColor = (Color)resources.GetObject("gridView1.Appearance.HeaderPanel.BackColor");
			gridView1.Appearance.HeaderPanel.BackColor2 = (Color)resources.GetObject("gridView1.Appearance.HeaderPanel.BackColor2");
			gridView1.Appearance.HeaderPanel.BorderColor = (Color)resources.GetObject("gridView1.Appearance.HeaderPanel.BorderColor");
			gridView1.Appearance.HeaderPanel.ForeColor = (Color)resources.GetObject("gridView1.Appearance.HeaderPanel.ForeColor");
			gridView1.Appearance.HeaderPanel.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("gridView1.Appearance.HeaderPanel.GradientMode");
			gridView1.Appearance.HeaderPanel.Options.UseBackColor = true;
			gridView1.Appearance.HeaderPanel.Options.UseBorderColor = true;
			gridView1.Appearance.HeaderPanel.Options.UseForeColor = true;
			gridView1.Appearance.HideSelectionRow.BackColor = (Color)resources.GetObject("gridView1.Appearance.HideSelectionRow.BackColor");
			gridView1.Appearance.HideSelectionRow.ForeColor = (Color)resources.GetObject("gridView1.Appearance.HideSelectionRow.ForeColor");
			gridView1.Appearance.HideSelectionRow.Options.UseBackColor = true;
			gridView1.Appearance.HideSelectionRow.Options.UseForeColor = true;
			gridView1.Appearance.HorzLine.BackColor = (Color)resources.GetObject("gridView1.Appearance.HorzLine.BackColor");
			gridView1.Appearance.HorzLine.Options.UseBackColor = true;
			gridView1.Appearance.Preview.BackColor = (Color)resources.GetObject("gridView1.Appearance.Preview.BackColor");
			gridView1.Appearance.Preview.ForeColor = (Color)resources.GetObject("gridView1.Appearance.Preview.ForeColor");
			gridView1.Appearance.Preview.Options.UseBackColor = true;
			gridView1.Appearance.Preview.Options.UseForeColor = true;
			gridView1.Appearance.Row.BackColor = (Color)resources.GetObject("gridView1.Appearance.Row.BackColor");
			gridView1.Appearance.Row.ForeColor = (Color)resources.GetObject("gridView1.Appearance.Row.ForeColor");
			gridView1.Appearance.Row.Options.UseBackColor = true;
			gridView1.Appearance.Row.Options.UseForeColor = true;
			gridView1.Appearance.RowSeparator.BackColor = (Color)resources.GetObject("gridView1.Appearance.RowSeparator.BackColor");
			gridView1.Appearance.RowSeparator.Options.UseBackColor = true;
			gridView1.Appearance.SelectedRow.BackColor = (Color)resources.GetObject("gridView1.Appearance.SelectedRow.BackColor");
			gridView1.Appearance.SelectedRow.ForeColor = (Color)resources.GetObject("gridView1.Appearance.SelectedRow.ForeColor");
			gridView1.Appearance.SelectedRow.Options.UseBackColor = true;
			gridView1.Appearance.SelectedRow.Options.UseForeColor = true;
			gridView1.Appearance.TopNewRow.BackColor = (Color)resources.GetObject("gridView1.Appearance.TopNewRow.BackColor");
			gridView1.Appearance.TopNewRow.Options.UseBackColor = true;
			gridView1.Appearance.VertLine.BackColor = (Color)resources.GetObject("gridView1.Appearance.VertLine.BackColor");
			gridView1.Appearance.VertLine.Options.UseBackColor = true;
			gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
				colCompanyName,
				colRemark,
				colDatabaseVersion,
				colIsRegistered,
				colServerName,
				colDatabaseName});
			gridView1.GridControl = gcAccountBook;
			gridView1.Name = "gridView1";
			gridView1.OptionsBehavior.AllowIncrementalSearch = true;
			gridView1.OptionsBehavior.Editable = false;
			gridView1.OptionsCustomization.AllowFilter = false;
			gridView1.OptionsMenu.EnableColumnMenu = false;
			gridView1.OptionsMenu.EnableFooterMenu = false;
			gridView1.OptionsView.EnableAppearanceEvenRow = true;
			gridView1.OptionsView.ShowGroupPanel = false;
			gridView1.RowCellStyle += new RowCellStyleEventHandler(gridView1_RowCellStyle);
			// 
			// colCompanyName
			// 
			resources.ApplyResources(colCompanyName, "colCompanyName");
			colCompanyName.FieldName = "CompanyName";
			colCompanyName.Name = "colCompanyName";
			// 
			// colRemark
			// 
			resources.ApplyResources(colRemark, "colRemark");
			colRemark.FieldName = "Remark";
			colRemark.Name = "colRemark";
			// 
			// colDatabaseVersion
			// 
			resources.ApplyResources(colDatabaseVersion, "colDatabaseVersion");
			colDatabaseVersion.FieldName = "DatabaseVersion";
			colDatabaseVersion.Name = "colDatabaseVersion";
			colDatabaseVersion.OptionsColumn.AllowFocus = false;
			// 
			// colIsRegistered
			// 
			resources.ApplyResources(colIsRegistered, "colIsRegistered");
			colIsRegistered.ColumnEdit = repositoryItemTextEdit1;
			colIsRegistered.FieldName = "IsRegistered";
			colIsRegistered.Name = "colIsRegistered";
			colIsRegistered.OptionsColumn.AllowFocus = false;
			colIsRegistered.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// repositoryItemTextEdit1
			// 
			resources.ApplyResources(repositoryItemTextEdit1, "repositoryItemTextEdit1");
			repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
			repositoryItemTextEdit1.CustomDisplayText += new CustomDisplayTextEventHandler(repositoryItemTextEdit1_CustomDisplayText);
			// 
			// colServerName
			// 
			resources.ApplyResources(colServerName, "colServerName");
			colServerName.FieldName = "ServerName";
			colServerName.Name = "colServerName";
			colServerName.OptionsColumn.AllowFocus = false;
			// 
			// colDatabaseName
			// 
			resources.ApplyResources(colDatabaseName, "colDatabaseName");
			colDatabaseName.FieldName = "DatabaseName";
			colDatabaseName.Name = "colDatabaseName";
			colDatabaseName.OptionsColumn.AllowFocus = false;
			// 
			// barManager1
			// 
			barManager1.DockControls.Add(barDockControlTop);
			barManager1.DockControls.Add(barDockControlBottom);
			barManager1.DockControls.Add(barDockControlLeft);
			barManager1.DockControls.Add(barDockControlRight);
			barManager1.Form = this;
			barManager1.Items.AddRange(new BarItem[] { barBtnRemoteUSBKeySetting });
			barManager1.MaxItemId = 2;
			// 
			// barDockControlTop
			// 
			barDockControlTop.CausesValidation = false;
			resources.ApplyResources(barDockControlTop, "barDockControlTop");
			// 
			// barDockControlBottom
			// 
			barDockControlBottom.CausesValidation = false;
			resources.ApplyResources(barDockControlBottom, "barDockControlBottom");
			// 
			// barDockControlLeft
			// 
			barDockControlLeft.CausesValidation = false;
			resources.ApplyResources(barDockControlLeft, "barDockControlLeft");
			// 
			// barDockControlRight
			// 
			barDockControlRight.CausesValidation = false;
			resources.ApplyResources(barDockControlRight, "barDockControlRight");
			// 
			// barBtnRemoteUSBKeySetting
			// 
			resources.ApplyResources(barBtnRemoteUSBKeySetting, "barBtnRemoteUSBKeySetting");
			barBtnRemoteUSBKeySetting.Id = 0;
			barBtnRemoteUSBKeySetting.Name = "barBtnRemoteUSBKeySetting";
			barBtnRemoteUSBKeySetting.ItemClick += new ItemClickEventHandler(barBtnRemoteUSBKeySetting_ItemClick);
			// 
			// panelControl1
			// 
			panelControl1.BorderStyle = BorderStyles.NoBorder;
			panelControl1.Controls.Add(lblNewVersion);
			panelControl1.Controls.Add(lblSignOut);
			panelControl1.Controls.Add(dateEditSystemDate);
			panelControl1.Controls.Add(label1);
			panelControl1.Controls.Add(lblOptions);
			panelControl1.Controls.Add(pictureBox1);
			panelControl1.Controls.Add(label2);
			panelControl1.Controls.Add(label3);
			panelControl1.Controls.Add(label4);
			panelControl1.Controls.Add(teUserID);
			panelControl1.Controls.Add(tePassword);
			panelControl1.Controls.Add(sbtnLogin);
			panelControl1.Controls.Add(sbtnExit);
			resources.ApplyResources(panelControl1, "panelControl1");
			panelControl1.Name = "panelControl1";
			// 
			// lblNewVersion
			// 
			resources.ApplyResources(lblNewVersion, "lblNewVersion");
			lblNewVersion.Name = "lblNewVersion";
			lblNewVersion.Properties.Appearance.BackColor = (Color)resources.GetObject("lblNewVersion.Properties.Appearance.BackColor");
			lblNewVersion.Properties.Appearance.Options.UseBackColor = true;
			lblNewVersion.Properties.BorderStyle = BorderStyles.NoBorder;
			lblNewVersion.OpenLink += new OpenLinkEventHandler(lblNewVersion_OpenLink);
			// 
			// lblSignOut
			// 
			resources.ApplyResources(lblSignOut, "lblSignOut");
			lblSignOut.Name = "lblSignOut";
			lblSignOut.Properties.Appearance.BackColor = (Color)resources.GetObject("lblSignOut.Properties.Appearance.BackColor");
			lblSignOut.Properties.Appearance.Options.UseBackColor = true;
			lblSignOut.Properties.BorderStyle = BorderStyles.NoBorder;
			lblSignOut.OpenLink += new OpenLinkEventHandler(lblSignOut_OpenLink);
			// 
			// dateEditSystemDate
			// 
			resources.ApplyResources(dateEditSystemDate, "dateEditSystemDate");
			dateEditSystemDate.Name = "dateEditSystemDate";
			dateEditSystemDate.Properties.Buttons.AddRange(new EditorButton[] {
				new EditorButton((ButtonPredefines)resources.GetObject("dateEditSystemDate.Properties.Buttons"))});
			dateEditSystemDate.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] {
				new EditorButton((ButtonPredefines)resources.GetObject("dateEditSystemDate.Properties.CalendarTimeProperties.Buttons"))});
			// 
			// label1
			// 
			resources.ApplyResources(label1, "label1");
			label1.BackColor = Color.Transparent;
			label1.Name = "label1";
			// 
			// lblOptions
			// 
			resources.ApplyResources(lblOptions, "lblOptions");
			lblOptions.Name = "lblOptions";
			lblOptions.Properties.Appearance.BackColor = (Color)resources.GetObject("lblOptions.Properties.Appearance.BackColor");
			lblOptions.Properties.Appearance.Options.UseBackColor = true;
			lblOptions.Properties.BorderStyle = BorderStyles.NoBorder;
			lblOptions.OpenLink += new OpenLinkEventHandler(lblOptions_OpenLink);
			// 
			// pictureBox1
			// 
			resources.ApplyResources(pictureBox1, "pictureBox1");
			pictureBox1.Name = "pictureBox1";
			pictureBox1.TabStop = false;
			// 
			// label2
			// 
			resources.ApplyResources(label2, "label2");
			label2.BackColor = Color.Transparent;
			label2.Name = "label2";
			// 
			// label3
			// 
			resources.ApplyResources(label3, "label3");
			label3.BackColor = Color.Transparent;
			label3.Name = "label3";
			// 
			// label4
			// 
			resources.ApplyResources(label4, "label4");
			label4.BackColor = Color.Transparent;
			label4.Name = "label4";
			// 
			// teUserID
			// 
			resources.ApplyResources(teUserID, "teUserID");
			teUserID.Name = "teUserID";
			teUserID.Properties.CharacterCasing = CharacterCasing.Upper;
			teUserID.EditValueChanged += new EventHandler(teUserID_EditValueChanged);
			// 
			// tePassword
			// 
			resources.ApplyResources(tePassword, "tePassword");
			tePassword.Name = "tePassword";
			tePassword.Properties.PasswordChar = '*';
			tePassword.EditValueChanged += new EventHandler(teUserID_EditValueChanged);
			// 
			// sbtnLogin
			// 
			resources.ApplyResources(sbtnLogin, "sbtnLogin");
			sbtnLogin.DialogResult = DialogResult.OK;
			sbtnLogin.Name = "sbtnLogin";
			sbtnLogin.Click += new EventHandler(sbtnLogin_Click);
			sbtnLogin.Enter += new EventHandler(sbtnLogin_Enter);
			// 
			// sbtnExit
			// 
			resources.ApplyResources(sbtnExit, "sbtnExit");
			sbtnExit.DialogResult = DialogResult.Cancel;
			sbtnExit.Name = "sbtnExit";
			sbtnExit.Click += new EventHandler(sbtnExit_Click);
			// 
			// timer1
			// 
			timer1.Interval = 1000;
			timer1.Tick += new EventHandler(timer1_Tick);
			// 
			// imageCollection1
			// 
			resources.ApplyResources(imageCollection1, "imageCollection1");
			imageCollection1.ImageStream = (DevExpress.Utils.ImageCollectionStreamer)resources.GetObject("imageCollection1.ImageStream");
			// 
			// imageCollectionEdition
			// 
			resources.ApplyResources(imageCollectionEdition, "imageCollectionEdition");
			imageCollectionEdition.ImageStream = (DevExpress.Utils.ImageCollectionStreamer)resources.GetObject("imageCollectionEdition.ImageStream");
			// 
			// popupMenuSpecialSetting
			// 
			popupMenuSpecialSetting.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
				new LinkPersistInfo(barBtnRemoteUSBKeySetting)});
			popupMenuSpecialSetting.Manager = barManager1;
			popupMenuSpecialSetting.Name = "popupMenuSpecialSetting";
			// 
			// FormLoginAccountBook
			// 
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Dpi;
			CancelButton = sbtnExit;
			Controls.Add(panel1);
			Controls.Add(pnlHeader);
			Controls.Add(barDockControlLeft);
			Controls.Add(barDockControlRight);
			Controls.Add(barDockControlBottom);
			Controls.Add(barDockControlTop);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			KeyPreview = true;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "FormLoginAccountBook";
			SizeGripStyle = SizeGripStyle.Hide;
			Activated += new EventHandler(FormLoginAccountBook_Activated);
			Load += new EventHandler(FormLoginAccountBook_Load);
			KeyDown += new KeyEventHandler(FormLoginAccountBook_KeyDown);
			pnlHeader.ResumeLayout(false);
			pnlHeader.PerformLayout();
			((ISupportInitialize)pictExpressEdition.Properties).EndInit();
			((ISupportInitialize)panel1).EndInit();
			panel1.ResumeLayout(false);
			((ISupportInitialize)gcAccountBook).EndInit();
			((ISupportInitialize)gridView1).EndInit();
			((ISupportInitialize)repositoryItemTextEdit1).EndInit();
			((ISupportInitialize)barManager1).EndInit();
			((ISupportInitialize)panelControl1).EndInit();
			panelControl1.ResumeLayout(false);
			panelControl1.PerformLayout();
			((ISupportInitialize)lblNewVersion.Properties).EndInit();
			((ISupportInitialize)lblSignOut.Properties).EndInit();
			((ISupportInitialize)dateEditSystemDate.Properties.CalendarTimeProperties).EndInit();
			((ISupportInitialize)dateEditSystemDate.Properties).EndInit();
			((ISupportInitialize)lblOptions.Properties).EndInit();
			((ISupportInitialize)pictureBox1).EndInit();
			((ISupportInitialize)teUserID.Properties).EndInit();
			((ISupportInitialize)tePassword.Properties).EndInit();
			((ISupportInitialize)imageCollection1).EndInit();
			((ISupportInitialize)imageCollectionEdition).EndInit();
			((ISupportInitialize)popupMenuSpecialSetting).EndInit();
			ResumeLayout(false);
		}
	}
}
