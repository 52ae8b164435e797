/*
 * Main window of the consolidated financial report module. It opens report forms on their own
 * threads and merges their menus into this window's bar. It checks the USB dongle licence and
 * shows the result in the footer. The constructor keeps two database settings: myDBSetting reaches
 * profile and report queries, and myLoginDBSetting reaches authentication and dongle
 * configuration. Licence checking runs in two near-identical passes. The static
 * CheckConsolidatedFRModule returns a yes/no answer with message boxes, while UpdateLicenseInfo
 * writes footer text. Both depend on IsIntranetHost to reject remote dongle servers outside
 * private or local-subnet addresses.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.XtraUtils;
using DevExpress.XtraBars;
using CYDETOR.Application;
using CYDETOR.Controls;
using CYDETOR.TelroNex.DG;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.GL.FinancialReport;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.Consolidate;
using CYDETOR.TelroNex.Controller;

namespace CYDETOR.TelroNex.ConsolidateFR
{
	public class FormMainMenu : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Database used for consolidate profiles, the USB key configuration query and as the
        /// second constructor argument of every launched report form.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Login database; feeds UserAuthentication and the USB key configuration dialog, and is
        /// not null-checked in the constructor.
        /// </summary>
        private DBSetting myLoginDBSetting;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarSubItem menuFile;
        private DevExpress.XtraBars.BarButtonItem menuFileExit;
        private DevExpress.XtraBars.BarSubItem menuReport;
        private DevExpress.XtraBars.BarButtonItem menuReportTrialBalance;
        private DevExpress.XtraBars.BarButtonItem menuReportProfitLoss;
        private DevExpress.XtraBars.BarButtonItem menuReportBalanceSheet;
        private DevExpress.XtraBars.BarButtonItem menuReportAccountDetails;
        private DevExpress.XtraBars.BarButtonItem menuReportCashFlow;
        private DevExpress.XtraBars.BarButtonItem menuFileProfile;
		private DevExpress.XtraBars.BarSubItem menuTools;
		private DevExpress.XtraBars.BarButtonItem menuUSBKeyConfig;
		protected UserAuthentication myUserAuthentication;
		private DevExpress.XtraEditors.PanelControl panFooter;
		/// <summary>
		/// Despite its name, the code only ever writes licence status text ("License Control: ...")
		/// into this label.
		/// </summary>
		private System.Windows.Forms.Label lblSQLVersion;
		private System.Windows.Forms.Label lblDateTime;
		private System.Windows.Forms.Label lblUser;
		/// <summary>
		/// Enabled in InitializeComponent with a 1000 ms interval, so the footer clock refreshes
		/// once a second from form creation.
		/// </summary>
		private System.Windows.Forms.Timer timer1;

        /// <summary>
        /// When false, FormClosing skips the exit confirmation; only the File &gt; Exit handler
        /// clears it.
        /// </summary>
        private bool myConfirmExit = true;

        /// <summary>
        /// The order matters here. The settings and the authentication object must exist before the
        /// footer labels are filled, and UpdateLicenseInfo must run after InitializeComponent
        /// because it writes to lblSQLVersion.
        /// </summary>
        public FormMainMenu(DBSetting dbSetting, DBSetting loginDBSetting)
        {
            if (dbSetting == null) throw new ArgumentNullException("setting");
            
            myDBSetting = dbSetting;
            myLoginDBSetting = loginDBSetting;

            // Authentication is built from the login database, not the data database, and supplies
            // the user ID shown in lblUser.
            myUserAuthentication = UserAuthentication.GetOrCreate(loginDBSetting);
             
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            
            this.AfterInitializeComponent();
			UpdateLicenseInfo();

			lblUser.Text = Localizer.GetString(MainEntryStringId.LoginUser, myUserAuthentication.LoginUserID);
			this.Icon = Application.Icon;
        }

        /// <summary>
        /// Closing normally asks for confirmation unless Windows is shutting down or File &gt; Exit
        /// already cleared myConfirmExit. If the user declines, closing is cancelled and nothing
        /// else runs. Otherwise every ThreadForm child is asked to close, and a single refusal
        /// cancels the close. Startup shutdown runs only when closing actually proceeds.
        /// </summary>
        private void FormMainMenu_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason != CloseReason.WindowsShutDown && myConfirmExit && !AppMessage.ShowConfirmMessage(Localizer.GetString(FinancialReportStringId.ConfirmMsg_Exit)))
            {
                e.Cancel = true;
            }
            else
            {
                e.Cancel = !ThreadForm.CloseAllForms(this);
                if (!e.Cancel) CYDETOR.TelroNex.MainEntry.Startup.Default.Shutdown();
            }
        }
        #region Profile
        /// <summary>
        /// The profile dialog is modal and owned by this form, and it is disposed by the using
        /// block as soon as it closes.
        /// </summary>
        private void menuFileProfile_ItemClick(object sender, ItemClickEventArgs e)
        {
			this.Invoke(new MethodInvoker(delegate()
			{
				this.Activate();
				using (XtraFormConsolidateProfile form = new XtraFormConsolidateProfile(this.myDBSetting))
				{
					form.ShowDialog(this);
				}
			}));
        }
        #endregion

        /// <summary>
        /// BeginInvoke posts the close to the message queue, so Close runs after this click handler
        /// has returned. Clearing myConfirmExit first makes FormClosing skip the confirmation
        /// prompt.
        /// </summary>
        private void menuFileExit_ItemClick(object sender, ItemClickEventArgs e)
        {
			this.BeginInvoke(new MethodInvoker(delegate()
			{
                myConfirmExit = false;
				this.Close();
			}));
        }
        #region Reports
        /// <summary>
        /// Each report item passes a form type to LaunchForm; that type needs a constructor taking
        /// two DBSetting arguments.
        /// </summary>
        private void menuReportTrialBalance_ItemClick(object sender, ItemClickEventArgs e)
        {
            LaunchForm(typeof(FormTrialBalanceCmd));
        }

        private void menuReportProfitLoss_ItemClick(object sender, ItemClickEventArgs e)
        {
            LaunchForm(typeof(FormProfitLossCmd));
        }

        private void menuReportBalanceSheet_ItemClick(object sender, ItemClickEventArgs e)
        {
            LaunchForm(typeof(FormBalanceSheetCmd));
        }

        private void menuReportAccountDetails_ItemClick(object sender, ItemClickEventArgs e)
        {
            LaunchForm(typeof(FormGroupStatementCmd));
        }

        private void menuReportCashFlow_ItemClick(object sender, ItemClickEventArgs e)
        {
            LaunchForm(typeof(FormCashFlowCmd));
        }
        #endregion
		#region Tools
        /// <summary>
        /// The licence footer is refreshed only when the configuration dialog returns OK, so a
        /// cancelled dialog leaves the old status text in place.
        /// </summary>
        private void menuUSBKeyConfig_ItemClick(object sender, ItemClickEventArgs e)
		{
            this.Invoke(new MethodInvoker(delegate()
			{
				this.Activate();
				using (FormUSBKeyConfig form = new FormUSBKeyConfig(myLoginDBSetting, myDBSetting))
				{
					form.ShowDialog(this);
					if (form.DialogResult == DialogResult.OK)
					{
						UpdateLicenseInfo();
					}
				}
			}));
		}
		#endregion

        #region Common Code

        /// <summary>
        /// ThreadForm loads the form by assembly-qualified name and calls its (DBSetting,
        /// DBSetting) constructor with the application's DBSetting and then this form's
        /// myDBSetting. InitForm is handed over as the callback that finishes setting up the new
        /// form.
        /// </summary>
        private void LaunchForm(Type formType){
			new ThreadForm(formType.AssemblyQualifiedName,
				new Type[] { typeof(DBSetting), typeof(DBSetting) },
                new object[] { Application.DBSetting, myDBSetting },
				new ThreadForm.InitForm(InitForm)).Show();
		}

		/// <summary>
		/// Window state defaults to Maximized. A SingleInstanceThreadFormAttribute overrides it
		/// with its own WindowState. Forms carrying that attribute or implementing IAppForm also
		/// have their menus merged into barManager1; other forms are only resized and retitled.
		/// </summary>
		private void InitForm(Form form)
		{
			FormWindowState state = FormWindowState.Maximized;
			Type formType = form.GetType();
			object[] objects = formType.GetCustomAttributes(typeof(SingleInstanceThreadFormAttribute), false);
			if (objects.Length > 0 || formType.GetInterface("IAppForm") != null)
			{
				if (objects.Length > 0)
					state = ((SingleInstanceThreadFormAttribute)objects[0]).WindowState;

				XtraBarUtil.MergeMainMenu(form, barManager1, this.Text);
			}

			form.WindowState = state;

			// This step expects the child caption to contain a hyphen. Everything before the first
			// hyphen is kept and this window's title is appended after it. For example, "Trial
			// Balance - X" under the title "Consolidated" becomes "Trial Balance - Consolidated".
			form.Text = form.Text.Substring(0, form.Text.IndexOf('-')) + "- " + this.Text;
		}
        #endregion
        #region Check Consolidated Financial Report Module
        /// <summary>
        /// Returns true only when a USB key configuration row exists and the dongle is read
        /// successfully. The key must also be registered with the consolidated report module, the
        /// currency and country rules must pass, and the key must be either permanent or have an
        /// expiry later than reportDate. expired is set to true only when the key has an expiry on
        /// or before reportDate, and it is never reset to false. Every other outcome returns false,
        /// and some of them show a message first.
        /// </summary>
        public static bool CheckConsolidatedFRModule(DBSetting dbSetting, DateTime reportDate, ref bool expired)
        {
            DataTable table = dbSetting.GetDataTable("SELECT * FROM ConsolidateProfile", false);
            bool haveSystemCurrency = false;
            string currencyCode = "";
            // The scan stops at the first profile whose currency, taken from the live database
            // registry or from the stored row, is EUR, GBP, SGD or USD in any letter case. An
            // empty profile table leaves haveSystemCurrency false.
            foreach (DataRow row in table.Rows)
            {
                Consolidate.ConsolidateProfile profile = new Consolidate.ConsolidateProfile(dbSetting, CYDETOR.Data.Convert.ToInt64(row["AccountBookKey"]));
                if (profile.UseLiveDB)
                {
                    currencyCode = DBRegistry.Create(profile.LiveDBSetting).GetString(new CYDETOR.TelroNex.RegistryID.LocalCurrencyCode());
                }
                else
                {
                    currencyCode = row["CurrencyCode"].ToString();
                }

                if (currencyCode.ToUpper().Equals("EUR") || currencyCode.ToUpper().Equals("GBP") || currencyCode.ToUpper().Equals("SGD") || currencyCode.ToUpper().Equals("USD"))
                {
                    haveSystemCurrency = true;
                    break;
                }
            }

            DataRow row2 = dbSetting.GetFirstDataRow("Select ConfigType, ServerName, Port From USBKeyConfig");
            if (row2 != null)
            {
                USBKeyConfigType configType = (USBKeyConfigType)row2["ConfigType"];
                string serverName = row2["ServerName"].ToString();
                int port = CYDETOR.Data.Convert.ToInt32(row2["Port"]);

                // Remote configurations must name a host that IsIntranetHost accepts; Local
                // configurations skip this test entirely.
                if (configType == USBKeyConfigType.Remote && !IsIntranetHost(serverName))
                {
                    AppMessage.ShowMessage("Server ip must be private ip address.");
                    return false;
                }

                ModuleController controller = new ModuleController();
                if (configType == USBKeyConfigType.Local)
                {
                    // "." is the server name that the Local configuration type passes to the
                    // dongle reader.
                    serverName = ".";
                }

                ReadDongleResult result = DongleLicenseHelper.ReadDongleLicense(serverName, port, controller);
                if (result == ReadDongleResult.DongleNotFound)
                {
                    AppMessage.ShowMessage("USB Key not found.");
                    return false;
                }
                else if (result == ReadDongleResult.Error)
                {
                    AppMessage.ShowMessage("Unable to read USB Key.");
                    return false;
                }
                if (controller.IsRegistered)
                {
                    if (controller.ConsolidatedFinancialReport.Has)
                    {
                        // A profile in EUR, GBP, SGD or USD is refused unless the licence country
                        // is one of Malaysia, Brunei, Macau, Singapore or Hong Kong. The else-if
                        // condition is the exact complement of this one, so any licence that
                        // passes here moves on to the expiry test.
                        if (haveSystemCurrency && (controller.Country != CountryOption.Malaysia && controller.Country != CountryOption.Brunei && controller.Country != CountryOption.Macau && controller.Country != CountryOption.Singapore && controller.Country != CountryOption.HongKong))
                        {
                            AppMessage.ShowMessage("Your software license cannot work on System Currency (EUR, GBP, SGD or USD), please obtain a new license code from software vendor.");
                            return false;
                        }
                        else if (!haveSystemCurrency || (haveSystemCurrency && (controller.Country == CountryOption.Malaysia || controller.Country == CountryOption.Brunei || controller.Country == CountryOption.Macau || controller.Country == CountryOption.Singapore || controller.Country == CountryOption.HongKong)))
                        {
                            // DateTime.MinValue marks a key with no expiry date.
                            if (controller.ExpiryDate == DateTime.MinValue)
                            {
                                return true;
                            }
                            else
                            {
                                // The comparison is strict: a report dated exactly on the expiry
                                // date counts as expired.
                                if (reportDate < controller.ExpiryDate)
                                    return true;
                                else
                                    expired = true;
                            }
                        }
                    }
                }
            }
            return false;
        }
		#endregion
        #region INTRANET
        /// <summary>
        /// Only IPv4 addresses are considered; IPv6 always returns false. The address string is
        /// split into four decimal fields, which are tested against fixed prefixes.
        /// </summary>
        private static bool IsPrivateIPAddress(System.Net.IPAddress ip)
        {
            if (ip.AddressFamily != System.Net.Sockets.AddressFamily.InterNetwork) return false;

            string[] ipField = ip.ToString().Split('.');
            //10.0.0.0 - 10.255.255.255 
            if (System.Convert.ToInt32(ipField[0]) == 10) return true;
            //172.16.0.0 - 172.31.255.255 
            if (System.Convert.ToInt32(ipField[0]) == 172 && (System.Convert.ToInt32(ipField[1]) >= 16 && System.Convert.ToInt32(ipField[1]) <= 31)) return true;
            //192.168.0.0 - 192.168.255.255
            if (System.Convert.ToInt32(ipField[0]) == 192 && System.Convert.ToInt32(ipField[1]) == 168) return true;

            //195.196.x.x
            if (System.Convert.ToInt32(ipField[0]) == 195 && System.Convert.ToInt32(ipField[1]) == 196) return true;

            // zeroconf and localhost
            if (System.Convert.ToInt32(ipField[0]) == 169 && System.Convert.ToInt32(ipField[1]) == 100) return true;
            if (System.Convert.ToInt32(ipField[0]) == 53 && System.Convert.ToInt32(ipField[1]) == 129) return true;
            if (System.Convert.ToInt32(ipField[0]) == 169 && System.Convert.ToInt32(ipField[1]) == 254) return true;
            if (System.Convert.ToInt32(ipField[0]) == 127 && System.Convert.ToInt32(ipField[1]) == 0 && System.Convert.ToInt32(ipField[2]) == 0 && System.Convert.ToInt32(ipField[3]) == 1) return true;

            // localhost network
            try
            {
                System.Net.IPHostEntry ipHost = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName());
                for (int i = 0; i < ipHost.AddressList.Length; i++)
                {
                    string[] ipList = ipHost.AddressList[i].ToString().Split('.');
                    if (ipList.Length >= 3 && ipList[0] == ipField[0] && ipList[1] == ipField[1] && ipList[2] == ipField[2]) return true;
                }
            }
            catch (System.Net.Sockets.SocketException)
            { }
            catch (System.Security.SecurityException)
            { }

            return false;
        }

        /// <summary>
        /// Reduces a SQL-style server string to a host and resolves it. Text after a backslash or
        /// comma is dropped, so "SRV01\SQLEXPRESS,1433" becomes "srv01". Empty input, "(local)",
        /// "localhost" and "." map to 127.0.0.1. An IP literal is wrapped without a DNS lookup.
        /// </summary>
        private static System.Net.IPHostEntry GetIPAddresses(string host)
        {
            host = host.ToLower().Trim();

            host = host.Split('\\', ',')[0]; // removing possible instance name or port number

            if (host.Length == 0 ||
                String.Compare(host, "(local)", true, System.Globalization.CultureInfo.InvariantCulture) == 0 ||
                String.Compare(host, "localhost", true, System.Globalization.CultureInfo.InvariantCulture) == 0 ||
                host == ".")
                return SimpleGetHostByAddress(System.Net.IPAddress.Parse("127.0.0.1"));

            System.Net.IPAddress tmpIp;

            if (System.Net.IPAddress.TryParse(host, out tmpIp))
                return SimpleGetHostByAddress(tmpIp);

            try
            {
                return System.Net.Dns.GetHostEntry(host);
            }
            catch { }

            // A failed DNS resolution falls back to the same single loopback entry used for local
            // names.
            return SimpleGetHostByAddress(System.Net.IPAddress.Parse("127.0.0.1"));
        }
        /// <summary>
        /// Builds an IPHostEntry holding only the given address, so callers see a one-element
        /// AddressList.
        /// </summary>
        private static System.Net.IPHostEntry SimpleGetHostByAddress(System.Net.IPAddress ip)
        {
            System.Net.IPHostEntry host = new System.Net.IPHostEntry();
            host.AddressList = new System.Net.IPAddress[] { ip };
            return host;
        }
        
        /// <summary>
        /// A host that resolves to one address is judged on that address alone. A host with several
        /// addresses passes if any one of them is private. An entry with no addresses returns
        /// false.
        /// </summary>
        public static bool IsIntranetHost(string host)
        {
            System.Net.IPHostEntry hostEntry = GetIPAddresses(host);
            if (hostEntry.AddressList.Length == 1) return IsPrivateIPAddress(hostEntry.AddressList[0]);
            for (int i = 0; i < hostEntry.AddressList.Length; i++)
            {
                if (IsPrivateIPAddress(hostEntry.AddressList[i]))
                    return true;
            }
            return false;
        }
        #endregion

		#region Update License Info
		/// <summary>
		/// Runs the same checks as CheckConsolidatedFRModule against myDBSetting, but reports the
		/// outcome as footer text instead of a return value and message box. There is no report
		/// date, so no expiry comparison is made. Any key with an expiry date gets the "Expired on"
		/// text with that date.
		/// </summary>
		private void UpdateLicenseInfo()
		{
            DataTable table = myDBSetting.GetDataTable("SELECT * FROM ConsolidateProfile", false);
            bool haveSystemCurrency = false;
            string currencyCode = "";
            foreach (DataRow row in table.Rows)
            {
                Consolidate.ConsolidateProfile profile = new Consolidate.ConsolidateProfile(myDBSetting, CYDETOR.Data.Convert.ToInt64(row["AccountBookKey"]));
                if (profile.UseLiveDB)
                {
                    currencyCode = DBRegistry.Create(profile.LiveDBSetting).GetString(new CYDETOR.TelroNex.RegistryID.LocalCurrencyCode());
                }
                else
                {
                    currencyCode = row["CurrencyCode"].ToString();
                }

                if (currencyCode.ToUpper().Equals("EUR") || currencyCode.ToUpper().Equals("GBP") || currencyCode.ToUpper().Equals("SGD") || currencyCode.ToUpper().Equals("USD"))
                {
                    haveSystemCurrency = true;
                    break;
                }
            }

            DataRow row2 = myDBSetting.GetFirstDataRow("Select ConfigType, ServerName, Port From USBKeyConfig");
            if (row2 != null)
            {
                USBKeyConfigType configType = (USBKeyConfigType)row2["ConfigType"];
                string serverName = row2["ServerName"].ToString();
                int port = CYDETOR.Data.Convert.ToInt32(row2["Port"]);

                // This pass also returns early on a Remote host that fails IsIntranetHost, leaving
                // the footer with that message.
                if (configType == USBKeyConfigType.Remote && !IsIntranetHost(serverName))
                {
                    lblSQLVersion.Text = "License Control: Server ip must be private ip address.";
                    return;
                }
                ModuleController controller = new ModuleController();

                if (configType == USBKeyConfigType.Local)
                {
                    serverName = ".";
                }

                ReadDongleResult result = DongleLicenseHelper.ReadDongleLicense(serverName, port, controller);
                if (result == ReadDongleResult.DongleNotFound)
                {
                    lblSQLVersion.Text = "License Control: USB Key not found.";
                    return;
                }
                else if (result == ReadDongleResult.Error)
                {
                    lblSQLVersion.Text = "License Control: Unable to read USB Key.";
                    return;
                }
                if (controller.IsRegistered)
                {
                    if (controller.ConsolidatedFinancialReport.Has)
                    {
                        if (haveSystemCurrency && (controller.Country != CountryOption.Malaysia && controller.Country != CountryOption.Brunei && controller.Country != CountryOption.Macau && controller.Country != CountryOption.Singapore && controller.Country != CountryOption.HongKong))
                        {
                            lblSQLVersion.Text = "License Control: Current license does not match with system currency.";
                            return;
                        }
                        else if (!haveSystemCurrency || (haveSystemCurrency && (controller.Country == CountryOption.Malaysia || controller.Country == CountryOption.Brunei || controller.Country == CountryOption.Macau || controller.Country == CountryOption.Singapore || controller.Country == CountryOption.HongKong)))
                        {
                            if (controller.ExpiryDate == DateTime.MinValue)
                            {
                                lblSQLVersion.Text = "License Control: Permanent Code";
                                return;
                            }
                            else
                            {
                                lblSQLVersion.Text = "License Control: Temporary USB Key Code Expired on " + controller.ExpiryDate.ToLongDateString();
                                return;
                            }
                        }
                    }
                }
            }

            // Reached when there is no USB key configuration row, the key is unregistered, or the
            // consolidated report module is absent.
            lblSQLVersion.Text = "License Control: Trial Version";
		}

		private void UpdateDateTime()
		{
			lblDateTime.Text = DateTime.Now.ToLongDateString() + "  " + DateTime.Now.ToLongTimeString();
		}

		/// <summary>
		/// Called by timer1 every second; it rewrites lblDateTime with the current long date and
		/// long time.
		/// </summary>
		private void timer1_Tick(object sender, EventArgs e)
		{
			UpdateDateTime();
		}
		#endregion

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns barManager1 and timer1, since both were created with
            // this.components, so disposing it stops the clock timer and releases the menu bar.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CYDETOR.TelroNex.ConsolidateFR.FormMainMenu));
			this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
			this.bar2 = new DevExpress.XtraBars.Bar();
			this.menuFile = new DevExpress.XtraBars.BarSubItem();
			this.menuFileProfile = new DevExpress.XtraBars.BarButtonItem();
			this.menuFileExit = new DevExpress.XtraBars.BarButtonItem();
			this.menuReport = new DevExpress.XtraBars.BarSubItem();
			this.menuReportTrialBalance = new DevExpress.XtraBars.BarButtonItem();
			this.menuReportProfitLoss = new DevExpress.XtraBars.BarButtonItem();
			this.menuReportBalanceSheet = new DevExpress.XtraBars.BarButtonItem();
			this.menuReportAccountDetails = new DevExpress.XtraBars.BarButtonItem();
			this.menuReportCashFlow = new DevExpress.XtraBars.BarButtonItem();
			this.menuTools = new DevExpress.XtraBars.BarSubItem();
			this.menuUSBKeyConfig = new DevExpress.XtraBars.BarButtonItem();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.panFooter = new DevExpress.XtraEditors.PanelControl();
			this.lblSQLVersion = new System.Windows.Forms.Label();
			this.lblDateTime = new System.Windows.Forms.Label();
			this.lblUser = new System.Windows.Forms.Label();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panFooter)).BeginInit();
			this.panFooter.SuspendLayout();
			this.SuspendLayout();
			// 
			// barManager1
			// 
			this.barManager1.AllowCustomization = false;
			this.barManager1.AllowQuickCustomization = false;
			this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2});
			this.barManager1.DockControls.Add(this.barDockControlTop);
			this.barManager1.DockControls.Add(this.barDockControlBottom);
			this.barManager1.DockControls.Add(this.barDockControlLeft);
			this.barManager1.DockControls.Add(this.barDockControlRight);
			this.barManager1.Form = this;
			this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.menuReport,
            this.menuReportTrialBalance,
            this.menuReportProfitLoss,
            this.menuReportBalanceSheet,
            this.menuReportAccountDetails,
            this.menuReportCashFlow,
            this.menuFile,
            this.menuFileExit,
            this.menuFileProfile,
            this.menuTools,
            this.menuUSBKeyConfig});
			this.barManager1.MainMenu = this.bar2;
			this.barManager1.MaxItemId = 12;
			// 
			// bar2
			// 
			this.bar2.BarName = "Main menu";
			this.bar2.DockCol = 0;
			this.bar2.DockRow = 0;
			this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.menuFile),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuTools)});
			this.bar2.OptionsBar.DrawDragBorder = false;
			this.bar2.OptionsBar.MultiLine = true;
			this.bar2.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar2, "bar2");
			// 
			// menuFile
			// 
			this.menuFile.Id = 6;
			this.menuFile.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.menuFileProfile),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuFileExit, true)});
			this.menuFile.Name = "menuFile";
            resources.ApplyResources(this.menuFile, "menuFile");
			// 
			// menuFileProfile
			// 
			this.menuFileProfile.Id = 8;
			this.menuFileProfile.Name = "menuFileProfile";
			this.menuFileProfile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuFileProfile_ItemClick);
            resources.ApplyResources(this.menuFileProfile, "menuFileProfile");
			// 
			// menuFileExit
			// 
			this.menuFileExit.Id = 7;
			this.menuFileExit.Name = "menuFileExit";
			this.menuFileExit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuFileExit_ItemClick);
            resources.ApplyResources(this.menuFileExit, "menuFileExit");
			// 
			// menuReport
			// 
			this.menuReport.Id = 0;
			this.menuReport.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.menuReportTrialBalance),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuReportProfitLoss),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuReportBalanceSheet),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuReportAccountDetails),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuReportCashFlow)});
			this.menuReport.Name = "menuReport";
            resources.ApplyResources(this.menuReport, "menuReport");
			// 
			// menuReportTrialBalance
			// 
			this.menuReportTrialBalance.Id = 1;
			this.menuReportTrialBalance.Name = "menuReportTrialBalance";
			this.menuReportTrialBalance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuReportTrialBalance_ItemClick);
            resources.ApplyResources(this.menuReportTrialBalance, "menuReportTrialBalance");
			// 
			// menuReportProfitLoss
			// 
			this.menuReportProfitLoss.Id = 2;
			this.menuReportProfitLoss.Name = "menuReportProfitLoss";
			this.menuReportProfitLoss.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuReportProfitLoss_ItemClick);
            resources.ApplyResources(this.menuReportProfitLoss, "menuReportProfitLoss");
			// 
			// menuReportBalanceSheet
			// 
			this.menuReportBalanceSheet.Id = 3;
			this.menuReportBalanceSheet.Name = "menuReportBalanceSheet";
			this.menuReportBalanceSheet.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuReportBalanceSheet_ItemClick);
            resources.ApplyResources(this.menuReportBalanceSheet, "menuReportBalanceSheet");
			// 
			// menuReportAccountDetails
			// 
			this.menuReportAccountDetails.Id = 4;
			this.menuReportAccountDetails.Name = "menuReportAccountDetails";
			this.menuReportAccountDetails.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuReportAccountDetails_ItemClick);
            resources.ApplyResources(this.menuReportAccountDetails, "menuReportAccountDetails");
			// 
			// menuReportCashFlow
			// 
			this.menuReportCashFlow.Id = 5;
			this.menuReportCashFlow.Name = "menuReportCashFlow";
			this.menuReportCashFlow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuReportCashFlow_ItemClick);
            resources.ApplyResources(this.menuReportCashFlow, "menuReportCashFlow");
			// 
			// menuTools
			// 
			this.menuTools.Id = 10;
			this.menuTools.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.menuUSBKeyConfig)});
			this.menuTools.Name = "menuTools";
            resources.ApplyResources(this.menuTools, "menuTools");
			// 
			// menuUSBKeyConfig
			// 
			this.menuUSBKeyConfig.Id = 11;
			this.menuUSBKeyConfig.Name = "menuUSBKeyConfig";
			this.menuUSBKeyConfig.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuUSBKeyConfig_ItemClick);
            resources.ApplyResources(this.menuUSBKeyConfig, "menuUSBKeyConfig");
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
			// panFooter
			// 
			this.panFooter.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panFooter.Appearance.BackColor")));
			this.panFooter.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("panFooter.Appearance.BackColor2")));
			this.panFooter.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("panFooter.Appearance.GradientMode")));
			this.panFooter.Appearance.Options.UseBackColor = true;
			this.panFooter.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
			this.panFooter.Controls.Add(this.lblSQLVersion);
			this.panFooter.Controls.Add(this.lblDateTime);
			this.panFooter.Controls.Add(this.lblUser);
            resources.ApplyResources(this.panFooter, "panFooter");
			this.panFooter.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.panFooter.LookAndFeel.UseDefaultLookAndFeel = false;
			this.panFooter.Name = "panFooter";
			// 
			// lblSQLVersion
			// 
			this.lblSQLVersion.BackColor = System.Drawing.Color.Transparent;
			this.lblSQLVersion.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(56)))), ((int)(((byte)(56)))));
            resources.ApplyResources(this.lblSQLVersion, "lblSQLVersion");
			this.lblSQLVersion.Name = "lblSQLVersion";
			// 
			// lblDateTime
			// 
			this.lblDateTime.BackColor = System.Drawing.Color.Transparent;
			this.lblDateTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(56)))), ((int)(((byte)(56)))));
            resources.ApplyResources(this.lblDateTime, "lblDateTime");
			this.lblDateTime.Name = "lblDateTime";
			// 
			// lblUser
			// 
			this.lblUser.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblUser, "lblUser");
			this.lblUser.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(56)))), ((int)(((byte)(56)))));
			this.lblUser.Name = "lblUser";
			// 
			// timer1
			// 
			this.timer1.Enabled = true;
			this.timer1.Interval = 1000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// FormMainMenu
			// 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.panFooter);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Name = "FormMainMenu";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMainMenu_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panFooter)).EndInit();
			this.panFooter.ResumeLayout(false);
			this.ResumeLayout(false);

		}
        #endregion
    }
}
