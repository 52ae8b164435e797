/*
 * Runs the main form's background licence, backup and tax-setup checks on worker threads, and
 * e-mails a diagnostic report when one of them fails. The constructor starts two threads at once.
 * The first runs a one-time licence-payment check, then a database-GUID status check, then a
 * one-time zero-rate tax-code fetch, and after that sends a licence log about once an hour. The
 * second reloads the module licence every 30 minutes and reconciles the stored transaction count
 * every 5 minutes. Two further threads start only when a caller invokes the public Start methods.
 * Every loop polls the shared myExitInProgress flag, which the form's FormClosed event sets.
 */
using System;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Data;
using System.Threading;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using CYDETOR.Net;
using CYDETOR.Application;
using CYDETOR.Configuration;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Tools.BackupRestore;
using CYDETOR.TelroNex.Controls;
using System.Net.NetworkInformation;
using CYDETOR.TelroNex.ARAP.Debtor;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.DG;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.MainEntry {
    /// <summary>
    /// Owns the worker threads tied to one main form; the form, database setting, product short
    /// name and close callback all come from the constructor and are shared by every thread.
    /// </summary>
    public class MainFormThreadHelper {
        /// <summary>
        /// First licence-service host: GetIpAddress resolves it into an HTTP endpoint, and
        /// RunDiagnosis probes it with TCP, ping and DNS.
        /// </summary>
        private static readonly string myLicenseServiceHostName = "license1.example";
        /// <summary>
        /// Second licence-service host, tried after the first one inside each retry round of
        /// CheckDBGuidStatus and SubmitLicenseLog.
        /// </summary>
        private static readonly string myLicenseServiceHostName2 = "license2.example";
        /// <summary>
        /// Used both for the HTTP endpoints built in CheckDBGuidStatus and SubmitLicenseLog and for
        /// the raw TCP probe in RunDiagnosis.
        /// </summary>
        private static readonly int myLicenseServicePortNo = 50580;

        /// <summary>
        /// These delegate types match TaskbarNotifier.ShowStatic and AppMessage.ShowWarningMessage,
        /// so those methods can be passed to Control.BeginInvoke together with one string argument.
        /// </summary>
        private delegate void ShowStaticDelegate(string strContent);
        private delegate void ShowWarningMessageDelegate(string strMessage);

        private DBSetting myDBSetting;
        private Form myMainForm;
        /// <summary>
        /// Shared stop flag: the FormClosed handler sets it on the UI thread, and every sleep loop
        /// below checks it so the threads wind down after the form closes.
        /// </summary>
        private bool myExitInProgress = false;
        private string myProductShortName;
        /// <summary>
        /// Close callback, called from worker threads directly and repeatedly by CloseFormThread
        /// until the form reports FormClosed.
        /// </summary>
        private MethodInvoker myCloseForm;

        public MainFormThreadHelper(Form mainForm, DBSetting dbSetting, string productShortName, MethodInvoker closeForm) {
            myMainForm = mainForm;
            myDBSetting = dbSetting;
            myProductShortName = productShortName;
            myCloseForm = closeForm;
            // The handler is attached before any thread starts, so closing the form at any point
            // can still stop them.
            myMainForm.FormClosed += new FormClosedEventHandler(myMainForm_FormClosed);

            // SubmitLicenseLog
            Thread thread = new Thread(new ThreadStart(SubmitLicenseLogThread));
            thread.Name = "SubmitLicenseLog";
            // Background threads do not keep the process alive, so an exit while a thread sleeps
            // or waits on the network is not blocked.
            thread.IsBackground = true;
            thread.Start();

            // PeriodicallyCheckLicense
            Thread thread2 = new Thread(new ThreadStart(PeriodicallyCheckLicenseThread));
            thread2.Name = "PeriodicallyCheckLicense";
            thread2.IsBackground = true;
            thread2.Start();
        }

        /// <summary>
        /// Setting the flag is the only stop signal; no thread is joined or aborted.
        /// </summary>
        private void myMainForm_FormClosed(object sender, FormClosedEventArgs e) {
            myExitInProgress = true;
        }

        private void SubmitLicenseLogThread() {
            try {
                // If the registry value is empty or does not parse, guid stays Guid.Empty and that
                // value is sent to the service.
                Guid guid = Guid.Empty;
                string dbGuidString = DBRegistry.Create(myDBSetting).GetString(new CYDETOR.TelroNex.RegistryID.DatabaseGuid());
                if (dbGuidString.Length > 0) {
                    Guid.TryParse(dbGuidString, out guid);
                }

                // The order matters: an unpaid licence ends the thread before the GUID check, and
                // a GUID status of 1 or 2 ends it before any tax-code fetch or logging.
                if (!CheckLicenseKeyPaid()) {
                    return;
                }

                if (!CheckDBGuidStatus(guid)) {
                    return;
                }

                // Runs only once per thread. An exception here is not caught locally, so it
                // reaches the outer catch and ends the thread without any log submission.
                UpdateZeroRateTaxCodeFromServer();

                // A failed submission is e-mailed and the loop carries on, so one network error
                // does not stop later hourly submissions.
                while (true) {
                    if (myExitInProgress) {
                        break;
                    }

                    try {
                        SubmitLicenseLog(guid);
                    }
                    catch (Exception ex) {
                        EmailExceptionToTelroNexError(myDBSetting, ex, "SubmitLicenseLog");
                    }

                    // 24*60*50 = 72,000 sleeps of 50 ms add up to 3,600 s, one hour. Short sleeps
                    // let an exit be noticed within about 50 ms.
                    for (int i = 0; i < 24 * 60 * 50; i++) { // 1 hour
                        if (myExitInProgress) {
                            break;
                        }

                        Thread.Sleep(50);
                    }
                }

            }
            catch (Exception ex) {
                // Catches failures outside the per-iteration try, such as the registry read or the
                // tax-code update, after which the thread ends.
                EmailExceptionToTelroNexError(myDBSetting, ex, "SubmitLicenseLogThread");
            }
        }

        /// <summary>
        /// Builds a plain-text report (version, company, product ID, exception, socket codes,
        /// network diagnosis, host name) and sends it through ErrorLog. Every exception is
        /// swallowed, so calling it from a catch block never throws.
        /// </summary>
        private static void EmailExceptionToTelroNexError(DBSetting dbSetting, Exception ex, string methodName) {
            try {
                BasicCompanyProfile companyProfile = GeneralSetting.GetOrCreate(dbSetting).CompanyProfile;
                // Uses the name with remark when it has a value and otherwise falls back to the
                // name with register number.
                string companyNameWithRemark = companyProfile.CompanyNameWithRemark.HasValue ? (string)companyProfile.CompanyNameWithRemark : (string)companyProfile.CompanyNameWithRegisterNo;
                string productID = "Error";
                try {
                    productID = DBRegistry.Create(dbSetting).GetString(new CYDETOR.TelroNex.RegistryID.AccountBookControl.ProductID());
                    // Product IDs are cut to their first 8 characters, the same rule applied in
                    // CheckLicenseKeyPaid and SubmitLicenseLog. If the read fails, the text
                    // "Error" is kept.
                    if (productID.Length > 8) {
                        productID = productID.Substring(0, 8);
                    }
                }
                catch {
                }

                ModuleControl moduleControl = ModuleControl.GetOrCreate(dbSetting);
                // When a USB key serial is present it replaces the registry product ID with "DG"
                // plus two uppercase hex digits per byte; for example bytes 0x0A, 0xFF give
                // "DG0AFF".
                if (moduleControl.USBKeySerialNumber != null) {
                    StringBuilder sb = new StringBuilder(8);
                    sb.Append("DG");
                    foreach (byte b in moduleControl.USBKeySerialNumber) {
                        sb.Append(b.ToString("X2"));
                    }

                    productID = sb.ToString();
                }

                StringBuilder strb = new StringBuilder(4096);
                strb.Append("Product Version: ");
                strb.AppendLine(System.Windows.Forms.Application.ProductVersion);
                strb.Append("Company Name: ");
                strb.AppendLine(companyNameWithRemark);
                strb.Append("Product ID: ");
                strb.AppendLine(productID);
                strb.AppendLine();
                strb.AppendLine(ex.Message);
                strb.AppendLine();
                strb.Append("Exception: ");
                strb.AppendLine(ex.ToString());
                // Adds an empty line when the exception is not a SocketException and has no
                // SocketException as its direct inner exception.
                strb.AppendLine(GetSocketExceptionErrorCodeString(ex));
                strb.AppendLine();
                // RunDiagnosis makes live network calls of its own, so building the report can
                // take as long as its connect and ping attempts.
                strb.AppendLine(RunDiagnosis());
                strb.AppendLine();

                string hostName;
                // A host-name failure does not stop the e-mail; its details are appended and a
                // placeholder goes into the subject instead.
                try {
                    hostName = Dns.GetHostName();
                }
                catch (Exception ex2) {
                    hostName = "Failed to Dns.GetHostName";
                    strb.AppendLine(hostName);
                    strb.AppendLine(ex2.ToString());
                    strb.AppendLine(GetSocketExceptionErrorCodeString(ex2));
                    strb.AppendLine();
                }
                // The subject has the form "<methodName> from <hostName>", which shows which check
                // failed and on which machine.
                ErrorLog.EmailToTelroNexError($"{methodName} from {hostName}", strb.ToString());
            }
            catch {
            }
        }

        /// <summary>
        /// Probes the first licence host in three stages, each in its own try block so that one
        /// failure does not hide the later results. A successful TCP connect returns at once, so
        /// ping and DNS output appear only when the connect did not succeed.
        /// </summary>
        private static string RunDiagnosis() {
            StringBuilder result = new StringBuilder();

            try {
                using (TcpClient client = new TcpClient(myLicenseServiceHostName, myLicenseServicePortNo)) {
                    client.ReceiveTimeout = 30000;
                    client.SendTimeout = 30000;

                    // Early return: with a working TCP connection, the ping and DNS sections are
                    // never added.
                    if (client.Connected) {
                        result.AppendLine("Telnet result:");
                        result.AppendLine("Remote end point: " + client.Client.RemoteEndPoint.ToString());
                        result.AppendLine("Local end point: " + client.Client.LocalEndPoint.ToString());
                        result.AppendLine();
                        return result.ToString();
                    }
                    result.AppendLine("Failed to telnet.");
                    result.AppendLine();
                }
            }
            catch (Exception ex) {
                result.AppendLine("Exception while telnet.");
                result.AppendLine(ex.ToString());
                result.AppendLine(GetSocketExceptionErrorCodeString(ex));
                result.AppendLine();
            }

            try {
                // Ping uses the library's default timeout. A status other than Success is reported
                // as text and is not thrown.
                Ping pingService = new Ping();
                PingReply reply = pingService.Send(myLicenseServiceHostName);

                if (reply.Status == IPStatus.Success) {
                    result.AppendLine("Ping result:");
                    result.AppendLine("Address: " + reply.Address.ToString());
                    result.AppendLine("RoundTrip time: " + reply.RoundtripTime);
                    result.AppendLine("Time to live: " + reply.Options.Ttl);
                    result.AppendLine("Don't fragment: " + reply.Options.DontFragment);
                    result.AppendLine("Buffer size: " + reply.Buffer.Length);
                    result.AppendLine();
                }
                else {
                    result.AppendLine("Failed to ping.");
                    result.AppendLine("Reply status: " + reply.Status.ToString());
                    result.AppendLine();
                }
            }
            catch (Exception ex) {
                result.AppendLine("Exception while ping.");
                result.AppendLine(ex.ToString());
                result.AppendLine(GetSocketExceptionErrorCodeString(ex));
                result.AppendLine();
            }

            try {
                // Lists every address DNS returns for the host, including private ones, which
                // GetIpAddress would skip.
                IPAddress[] ipAddresses = Dns.GetHostAddresses(myLicenseServiceHostName);
                result.AppendLine("Dns.GetHostAddresses:");
                foreach (IPAddress ipAddress in ipAddresses) {
                    result.AppendLine(ipAddress.ToString());
                }
                result.AppendLine();
            }
            catch (Exception ex) {
                result.AppendLine("Exception while get address list from Dns.GetHostAddresses.");
                result.AppendLine(ex.ToString());
                result.AppendLine(GetSocketExceptionErrorCodeString(ex));
                result.AppendLine();
            }

            return result.ToString();
        }

        private static string GetSocketExceptionErrorCodeString(Exception ex) {
            // Only an exact SocketException type matches; derived types do not, and only one level
            // of InnerException is checked.
            if (ex.GetType() == typeof(SocketException)) {
                SocketException socketEx = (SocketException)ex;
                return $"SocketException Error Code: {socketEx.ErrorCode}, Native Error Code: {socketEx.NativeErrorCode}, Socket Error Code: {socketEx.SocketErrorCode}";
            }
            if (ex.InnerException != null && ex.InnerException.GetType() == typeof(SocketException)) {
                SocketException socketEx = (SocketException)ex.InnerException;
                return $"SocketException Error Code: {socketEx.ErrorCode}, Native Error Code: {socketEx.NativeErrorCode}, Socket Error Code: {socketEx.SocketErrorCode}";
            }
            return "";
        }

        /// <summary>
        /// Resolves a host to its first non-private address, which then becomes the HTTP endpoint
        /// host.
        /// </summary>
        private string GetIpAddress(string serverName) {
            // Up to 5 rounds. A DNS exception waits 10 × 10 ms = 100 ms before the next round,
            // while a successful lookup that returns only private addresses retries at once.
            for (int retry = 0; retry < 5; retry++) {
                try {
                    IPAddress[] ipAddresses = Dns.GetHostAddresses(serverName);
                    foreach (IPAddress address in ipAddresses) {
                        if (!NetHelper.IsPrivateIPAddress(address)) {
                            return address.ToString();
                        }
                    }
                }
                catch {
                    // Returning an empty string during exit makes the callers leave that service
                    // client null, so no request is sent to it.
                    for (int i = 0; i < 10; i++) {
                        if (myExitInProgress) {
                            return "";
                        }
                        Thread.Sleep(10);
                    }
                    if (myExitInProgress) {
                        return "";
                    }
                }
            }
            // After 5 rounds without a usable public address, the host name itself is returned and
            // the endpoint is built from the name.
            return serverName;
        }

        /// <summary>
        /// Sets all four timeouts to 3 minutes and turns off the system default proxy. Each call
        /// returns a new binding, so each client gets its own instance.
        /// </summary>
        private BasicHttpBinding GetDefaultBasicHttpBindingForLicenseService() {
            TimeSpan timeout = TimeSpan.FromMinutes(3.0);
            BasicHttpBinding binding = new BasicHttpBinding() {
                SendTimeout = timeout,
                ReceiveTimeout = timeout,
                OpenTimeout = timeout,
                CloseTimeout = timeout
            };
            binding.UseDefaultWebProxy = false;
            binding.BypassProxyOnLocal = true;
            return binding;
        }

        /// <summary>
        /// Returns false only after the form has been told to close because the licence is unpaid
        /// and the server date is past a fixed cutoff. Unregistered modules, exits during retry
        /// waits, and unreadable stored results all return true.
        /// </summary>
        private bool CheckLicenseKeyPaid() {
            var checkUntilDate = new DateTime(2018, 7, 31);
            try {
                ModuleControl mc = ModuleControl.GetOrCreate(myDBSetting);
                // An unregistered module has no registration code to check, so it is treated as
                // paid.
                if (!mc.ModuleController.IsRegistered) {
                    return true;
                }

                DBRegistry dbRegistry = DBRegistry.Create(myDBSetting);
                string registrationCode = dbRegistry.GetString(new CYDETOR.TelroNex.RegistryID.AccountBookControl.RegistrationCode());
                string productID = dbRegistry.GetString(new CYDETOR.TelroNex.RegistryID.AccountBookControl.ProductID());
                // Cut to 8 characters; for dongle installations the value is replaced entirely
                // below.
                if (productID.Length > 8) {
                    productID = productID.Substring(0, 8);
                }

                if (mc.USBKeySerialNumber != null) {
                    string dongleServerName = dbRegistry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.DongleServerName());
                    int dongleServerPort = dbRegistry.GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.DongleServerPort());

                    StringBuilder sb = new StringBuilder(8);
                    sb.Append("DG");
                    if (dongleServerName.Length == 0 || String.Compare(dongleServerName, "(local)", true, CultureInfo.InvariantCulture) == 0 ||
                        String.Compare(dongleServerName, "localhost", true, CultureInfo.InvariantCulture) == 0 ||
                        String.Compare(dongleServerName, "127.0.0.1", true, CultureInfo.InvariantCulture) == 0) {
                        dongleServerName = null;
                    }
                    foreach (byte b in mc.USBKeySerialNumber) {
                        sb.Append(b.ToString("X2"));
                    }

                    productID = sb.ToString();
                    try {
                        // The dongle read may replace registrationCode; if it throws, the
                        // exception is swallowed and the check goes on.
                        DGHelper dgHelper = new DGHelper(dongleServerName, dongleServerPort);
                        int dongleProductCode;
                        dgHelper.ReadLCPModule(out registrationCode, out dongleProductCode);
                    }
                    catch {
                    }
                }

                // Uses a different service proxy and different host:port pair from the HTTP
                // clients in CheckDBGuidStatus.
                LicenseServiceProxy licenseService = new LicenseServiceProxy("license3.example:3311", "license4.example:3311");
                bool licenseKeyPaid = true;
                // Waits between attempts, counted in 50 ms sleeps: 100, 600, 1200 and 6000 mean 5
                // s, 30 s, 60 s and 5 min. There are 5 attempts in all, so only 4 waits are
                // needed.
                int[] delayTimeList = new int[] { 100, 600, 1200, 6000 };
                bool succeed = false;
                for (int retry = 0; retry < 5; retry++) {
                    try {
                        licenseKeyPaid = licenseService.CheckLicenseKeyPaid1_9(productID, registrationCode);
                        succeed = true;
                        break;
                    }
                    catch (Exception) {
                        // The fifth failure is rethrown to the outer catch, which then falls back
                        // to the stored June1UpdateHasPaid value.
                        if (retry == 4) {
                            throw;
                        }
                        for (int i = 0; i < delayTimeList[retry]; i++) {
                            if (myExitInProgress) {
                                // An exit during a wait reports success, so a closing form is
                                // never shown a licence error.
                                return true;
                            }
                            Thread.Sleep(50);
                        }
                        if (myExitInProgress) {
                            return true;
                        }
                    }
                    if (succeed) break;
                }

                // The result is stored so the exception path can act on the last known answer when
                // the service cannot be reached.
                dbRegistry.SetValue(new June1UpdateHasPaid { NewValue = licenseKeyPaid });
                if (!licenseKeyPaid) {
                    var serverTime = myDBSetting.GetServerTime().Date;
                    // Unpaid licences are tolerated until the server's date (time part dropped) is
                    // strictly after checkUntilDate.
                    if (serverTime.CompareTo(checkUntilDate) > 0) {
                        // The close thread starts before the message and the direct close call, so
                        // repeated close attempts run every 15 s until FormClosed sets the stop
                        // flag.
                        Thread thread = new Thread(new ThreadStart(CloseFormThread));
                        thread.Name = "CloseFormThread";
                        thread.IsBackground = true;
                        thread.Start();
                        AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.ShowMsg_AccountBookNotPaidLicenseKey));
                        myCloseForm();
                        return false;
                    }

                }
                return true;
            }
            catch (Exception ex) {
                // The error is reported first, then the decision is taken from the stored flag,
                // following the same cutoff rule as the online path.
                EmailExceptionToTelroNexError(myDBSetting, ex, "CheckLicenseKeyPaid");
                try {
                    // Any failure while reading the stored flag or the server time is swallowed,
                    // and the method returns true.
                    bool hasPaid = DBRegistry.Create(myDBSetting).GetBoolean(new June1UpdateHasPaid());
                    if (!hasPaid) {
                        var serverTime = myDBSetting.GetServerTime().Date;
                        if (serverTime.CompareTo(checkUntilDate) > 0) {
                            Thread thread = new Thread(new ThreadStart(CloseFormThread));
                            thread.Name = "CloseFormThread";
                            thread.IsBackground = true;
                            thread.Start();
                            AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.ShowMsg_AccountBookNotPaidLicenseKey));
                            myCloseForm();
                            return false;
                        }
                    }
                }
                catch {
                }
            }
            return true;
        }

        /// <summary>
        /// Asks the licence service for this database GUID's status, stores it, and acts on it. A
        /// status of 1 closes the form, a status of 2 only shows a message, and both return false.
        /// Any other value returns true.
        /// </summary>
        private bool CheckDBGuidStatus(Guid guid) {
            try {
                // Slot 0 holds the first host and slot 1 the second. An empty resolution result
                // leaves that slot's client null.
                string[] ipAddresses = new string[2];
                ipAddresses[0] = GetIpAddress(myLicenseServiceHostName);
                ipAddresses[1] = GetIpAddress(myLicenseServiceHostName2);

                LicenseService.LicenseServiceClient[] svcClient = new LicenseService.LicenseServiceClient[2];
                if (ipAddresses[0].Length > 0) {
                    svcClient[0] = new LicenseService.LicenseServiceClient(GetDefaultBasicHttpBindingForLicenseService(), new EndpointAddress(String.Format("http://{0}:{1}", ipAddresses[0], myLicenseServicePortNo)));
                }
                else {
                    svcClient[0] = null;
                }

                if (ipAddresses[1].Length > 0) {
                    svcClient[1] = new LicenseService.LicenseServiceClient(GetDefaultBasicHttpBindingForLicenseService(), new EndpointAddress(String.Format("http://{0}:{1}", ipAddresses[1], myLicenseServicePortNo)));
                }
                else {
                    svcClient[1] = null;
                }

                int guidStatus = 0;
                int[] delayTimeList = new int[] { 100, 600, 1200, 6000 };
                bool succeed = false;
                // Each round tries client 0 and then client 1; the first success ends both loops.
                // With both clients null, no call is made and status 0 is stored and treated as
                // normal.
                for (int retry = 0; retry < 5; retry++) {
                    for (int i = 0; i < 2; i++) {
                        if (svcClient[i] != null) {
                            try {
                                guidStatus = svcClient[i].CheckDBGuid2(guid);
                                succeed = true;
                                break;
                            }
                            catch (Exception) {
                                // A failure in the fifth round is rethrown at once, even if the
                                // other client has not been tried in that round.
                                if (retry == 4) {
                                    throw;
                                }
                                for (int j = 0; j < delayTimeList[retry]; j++) {
                                    if (myExitInProgress) {
                                        return true;
                                    }
                                    Thread.Sleep(50);
                                }
                                if (myExitInProgress) {
                                    return true;
                                }
                            }
                        }
                    }
                    if (succeed) break;
                }

                // The status is saved and the module licence reloaded before acting, so the
                // exception path and other licence code see the new value.
                DBRegistry.Create(myDBSetting).SetValue(new DatabaseGuidStatus { NewValue = guidStatus });
                ModuleControl.GetOrCreate(myDBSetting).ReloadModuleLicense();

                // Status 1 follows the same close sequence as an unpaid licence: the repeating
                // close thread, then the error message, then a direct close.
                if (guidStatus == 1) {
                    Thread thread = new Thread(new ThreadStart(CloseFormThread));
                    thread.Name = "CloseFormThread";
                    thread.IsBackground = true;
                    thread.Start();
                    AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.ShowMsg_AccountBookPirated));
                    myCloseForm();
                    return false;
                }
                else if (guidStatus == 2) {
                    // Status 2 shows its message and stops the log thread, but leaves the form
                    // open.
                    AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.ShowMsg_AccountBookTradeInUpgradeV2));
                    return false;
                }
                return true;
            }
            catch (Exception ex) {
                EmailExceptionToTelroNexError(myDBSetting, ex, "CheckDBGuidStatus");
                try {
                    // When the service cannot be reached, the status stored by an earlier
                    // successful check decides the outcome with the same 1 and 2 handling.
                    int guidPublicationStatus = DBRegistry.Create(myDBSetting).GetInt32(new DatabaseGuidStatus());
                    if (guidPublicationStatus == 1) {
                        Thread thread = new Thread(new ThreadStart(CloseFormThread));
                        thread.Name = "CloseFormThread";
                        thread.IsBackground = true;
                        thread.Start();
                        AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.ShowMsg_AccountBookPirated));
                        myCloseForm();
                        return false;
                    }
                    else if (guidPublicationStatus == 2) {
                        AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.ShowMsg_AccountBookTradeInUpgradeV2));
                        return false;
                    }
                }
                catch {
                }
            }
            return true;
        }

        /// <summary>
        /// Fetches the zero-rate supply and purchase tax codes once. It runs only while
        /// HasUpdatedSR0 is false and the server date is on or after limitCheckTime.
        /// </summary>
        private void UpdateZeroRateTaxCodeFromServer() {
            DateTime limitCheckTime = new DateTime(2018, 6, 1);

            DBRegistry dbRegistry = DBRegistry.Create(myDBSetting);
            // Once the flag is set, later starts skip the server calls entirely.
            if (!dbRegistry.GetBoolean(new HasUpdatedSR0())) {
                DateTime serverTime = myDBSetting.GetServerTime();
                serverTime = serverTime.Date;
                if (serverTime.CompareTo(limitCheckTime) >= 0) {
                    LicenseServiceProxy licenseService = new LicenseServiceProxy("license3.example:3311", "license4.example:3311");
                    string zeroRateTaxCode = string.Empty;
                    string zeroRatePurchaseTaxCode = string.Empty;
                    try {
                        // Each fetch swallows its own exception and leaves an empty string, so one
                        // failing call does not stop the other.
                        zeroRateTaxCode = licenseService.GetZeroRateSupplyTaxCode();
                    }
                    catch { }
                    try {
                        zeroRatePurchaseTaxCode = licenseService.GetZeroRatePurchaseTaxCode();
                    }
                    catch { }
                    // Both codes must be non-empty. If either is missing, nothing is stored and
                    // the flag stays false, so the fetch runs again on the next start.
                    if (zeroRateTaxCode.Length > 0 && zeroRatePurchaseTaxCode.Length > 0) {
                        dbRegistry.SetValue(new DefaultSR0TaxCode { NewValue = zeroRateTaxCode });
                        dbRegistry.SetValue(new DefaultTX0TaxCode { NewValue = zeroRatePurchaseTaxCode });
                        dbRegistry.SetValue(new HasUpdatedSR0 { NewValue = true });
                    }
                }
            }
        }

        /// <summary>
        /// Calls the close callback every 15 s until FormClosed sets the stop flag. This repeats
        /// the close when a single attempt does not close the form.
        /// </summary>
        private void CloseFormThread() {
            while (!myExitInProgress) {
                // 15*20 = 300 sleeps of 50 ms make 15 s.
                for (int i = 0; i < 15 * 20; i++) { // 15 seconds
                    if (myExitInProgress) {
                        break;
                    }
                    Thread.Sleep(50);
                }

                if (!myExitInProgress) {
                    myCloseForm();
                }
            }
        }

        /// <summary>
        /// Sends one licence record to the first service client that accepts it. Failures in the
        /// first four rounds are retried, and a fifth-round failure is thrown to the hourly loop,
        /// which e-mails it. Unregistered modules send nothing.
        /// </summary>
        private void SubmitLicenseLog(Guid guid) {
            ModuleControl mc = ModuleControl.GetOrCreate(myDBSetting);
            if (!mc.ModuleController.IsRegistered) {
                return;
            }

            DBRegistry dbRegistry = DBRegistry.Create(myDBSetting);
            string registrationCode = dbRegistry.GetString(new CYDETOR.TelroNex.RegistryID.AccountBookControl.RegistrationCode());
            string productID = dbRegistry.GetString(new CYDETOR.TelroNex.RegistryID.AccountBookControl.ProductID());
            if (productID.Length > 8) {
                productID = productID.Substring(0, 8);
            }

            if (mc.USBKeySerialNumber != null) {
                string dongleServerName = dbRegistry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.DongleServerName());
                int dongleServerPort = dbRegistry.GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.DongleServerPort());
                StringBuilder sb = new StringBuilder(8);
                sb.Append("DG");
                // Same dongle handling as in CheckLicenseKeyPaid: local names become null, and the
                // product ID becomes "DG" plus the serial in hex.
                if (dongleServerName.Length == 0 || String.Compare(dongleServerName, "(local)", true, CultureInfo.InvariantCulture) == 0 ||
                    String.Compare(dongleServerName, "localhost", true, CultureInfo.InvariantCulture) == 0 ||
                    String.Compare(dongleServerName, "127.0.0.1", true, CultureInfo.InvariantCulture) == 0) {
                    dongleServerName = null;
                }
                foreach (byte b in mc.USBKeySerialNumber) {
                    sb.Append(b.ToString("X2"));
                }

                productID = sb.ToString();
                try {
                    DGHelper dgHelper = new DGHelper(dongleServerName, dongleServerPort);
                    int dongleProductCode;
                    dgHelper.ReadLCPModule(out registrationCode, out dongleProductCode);
                }
                catch {
                }
            }

            // If the host lookup fails, an empty name and an empty or partial address list are
            // sent rather than stopping the submission.
            string currentComputerName = "";
            StringBuilder hostAddresses = new StringBuilder(100);
            try {
                currentComputerName = Dns.GetHostName();
                IPAddress[] localAddresses = Dns.GetHostAddresses(currentComputerName);
                foreach (IPAddress ip in localAddresses) {
                    if (ip.AddressFamily == AddressFamily.InterNetwork) {
                        // 169.254.x.x is the IP of APIPA (Automatic Private IP Addressing), http://tools.ietf.org/html/rfc3927
                        var addressBytes = ip.GetAddressBytes();
                        // Keeps IPv4 addresses outside 169.254.x.x and joins them with commas; for
                        // example two usable addresses give "a.b.c.d,e.f.g.h".
                        if (addressBytes.Length < 2 || addressBytes[0] != 169 || addressBytes[1] != 254) {
                            if (hostAddresses.Length > 0) {
                                hostAddresses.Append(',');
                            }
                            hostAddresses.Append(ip.ToString());
                        }
                    }
                }
            }
            catch {
            }

            // Company name and first address line are sent as part of the licence record.
            BasicCompanyProfile companyProfile = GeneralSetting.GetOrCreate(myDBSetting).CompanyProfile;

            string[] ipAddresses = new string[2];
            ipAddresses[0] = GetIpAddress(myLicenseServiceHostName);
            ipAddresses[1] = GetIpAddress(myLicenseServiceHostName2);

            LicenseService.LicenseServiceClient[] svcClient = new LicenseService.LicenseServiceClient[2];
            if (ipAddresses[0].Length > 0) {
                svcClient[0] = new LicenseService.LicenseServiceClient(GetDefaultBasicHttpBindingForLicenseService(), new EndpointAddress(String.Format("http://{0}:{1}", ipAddresses[0], myLicenseServicePortNo)));
            }
            else {
                svcClient[0] = null;
            }

            if (ipAddresses[1].Length > 0) {
                svcClient[1] = new LicenseService.LicenseServiceClient(GetDefaultBasicHttpBindingForLicenseService(), new EndpointAddress(String.Format("http://{0}:{1}", ipAddresses[1], myLicenseServicePortNo)));
            }
            else {
                svcClient[1] = null;
            }

            int[] delayTimeList = new int[] { 100, 600, 1200, 6000 };
            // Same round structure as CheckDBGuidStatus: each round tries client 0 and then client
            // 1, with the same 5 s, 30 s, 60 s and 5 min waits.
            for (int retry = 0; retry < 5; retry++) {
                for (int i = 0; i < 2; i++) {
                    if (svcClient[i] != null) {
                        try {
                            svcClient[i].SubmitLicenseInfo2(guid, myProductShortName, System.Windows.Forms.Application.ProductVersion,
                                productID, registrationCode,
                                (string)companyProfile.CompanyName, (string)companyProfile.Address1,
                                myDBSetting.ServerName, currentComputerName, hostAddresses.ToString());
                        }
                        catch (Exception) {
                            // The fifth-round failure goes up to SubmitLicenseLogThread, which
                            // e-mails it and waits for the next hourly cycle.
                            if (retry == 4) {
                                throw;
                            }
                            for (int j = 0; j < delayTimeList[retry]; j++) {
                                if (myExitInProgress) {
                                    return;
                                }
                                Thread.Sleep(50);
                            }
                            if (myExitInProgress) {
                                return;
                            }
                            // After a failure and its wait, the next client is tried in the same
                            // round.
                            continue;
                        }
                        // Returns after the first successful submission, so the second host is not
                        // contacted once the first accepts.
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Runs two timers from one loop of 50 ms sleeps: a transaction-count check every 5 minutes
        /// and a module licence reload every 30 minutes.
        /// </summary>
        private void PeriodicallyCheckLicenseThread() {
            while (!myExitInProgress) {
                // 20*30*60 = 36,000 sleeps of 50 ms make 1,800 s, 30 minutes.
                for (int i = 0; i < 20 * 30 * 60; i++) { // Every 30 minutes
                    if (myExitInProgress) {
                        break;
                    }

                    // (i + 1) % 6,000 is zero at i = 5,999, 11,999 and so on up to 35,999, which
                    // is six checks per cycle, each 5 minutes of sleeps apart.
                    if ((i + 1) % (5 * 60 * 20) == 0) { // Every 5 minutes
                        PeriodicallyCheckTransactionCountValidity();
                    }

                    Thread.Sleep(50);
                }

                if (!myExitInProgress) {
                    // The reload comes after the full 30 minutes, so the first reload happens 30
                    // minutes after start, not at start.
                    PeriodicallyReloadModuleController();
                }
            }
        }

        private void PeriodicallyReloadModuleController() {
            try {
                ModuleControl moduleControl = ModuleControl.GetOrCreate(myDBSetting);
                if (moduleControl == null) {
                    return;
                }
                moduleControl.ReloadModuleLicense();
            }
            catch (Exception) {
            }
        }

        /// <summary>
        /// For unregistered modules, raises the stored transaction count to the count found in the
        /// database. All exceptions are swallowed, so the periodic loop never stops because of this
        /// check.
        /// </summary>
        private void PeriodicallyCheckTransactionCountValidity() {
            try {
                ModuleControl moduleControl = ModuleControl.GetOrCreate(myDBSetting);
                if (moduleControl == null) {
                    return;
                }

                // Registered modules skip the check entirely.
                if (!moduleControl.ModuleController.IsRegistered) {
                    var actualCount = TransactionControl.GetActualTransactionCountFromDatabase(myDBSetting);
                    // A database with no transactions leaves the registry unchanged.
                    if (actualCount < 1) {
                        return;
                    }
                    DBRegistry dbRegistry = DBRegistry.Create(myDBSetting);
                    CYDETOR.TelroNex.RegistryID.AccountBookControl.TransactionCount transactionCount = new CYDETOR.TelroNex.RegistryID.AccountBookControl.TransactionCount();
                    long registryCount;
                    // The stored count is only ever raised: stored "40" with 45 actual becomes 45,
                    // while stored "50" with 45 actual stays 50. A value that does not parse is
                    // overwritten with the actual count.
                    if (long.TryParse(dbRegistry.GetString(transactionCount), out registryCount)) {
                        if (registryCount < actualCount) {
                                transactionCount.NewValue = actualCount;
                                dbRegistry.SetValue(transactionCount);
                        }
                    }
                    else {
                            transactionCount.NewValue = actualCount;
                            dbRegistry.SetValue(transactionCount);
                    }
                }
            }
            catch (Exception) {
            }
        }

        /// <summary>
        /// Public entry point, not called from the constructor; each call starts another hourly
        /// checker thread.
        /// </summary>
        public void StartPeriodicallyCheckDatabaseInScheduledBackupThread() {
            Thread thread = new Thread(new ThreadStart(PeriodicallyCheckDatabaseInScheduledBackupThread));
            thread.Name = "PeriodicallyCheckDatabaseInScheduledBackup";
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Runs the check once right away and then once an hour until the form closes.
        /// </summary>
        private void PeriodicallyCheckDatabaseInScheduledBackupThread() {
            while (!myExitInProgress) {
                CheckDatabaseInScheduledBackup();

                // 10*60*60 = 36,000 sleeps of 100 ms make 3,600 s, one hour.
                for (int i = 0; i < 10 * 60 * 60; i++) { // Every hour
                    if (myExitInProgress) {
                        break;
                    }

                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// Asks the backup service on the database server whether the active database is in a
        /// scheduled backup. A "not included" answer or any failure becomes a taskbar message on
        /// the UI thread. Databases on the local PC are skipped.
        /// </summary>
        private void CheckDatabaseInScheduledBackup() {
            string message = string.Empty;

            try {
                DatabaseInfo dbInfo = DatabaseManagement.ActiveDatabaseInfo;
                if (BackupRestoreHelper.IsLocalPC(dbInfo.ServerName)) {
                    return;
                }
                // Removes any instance and port parts from the server name: "DBHOST\INST" and
                // "DBHOST,1433" both give "DBHOST".
                string serverHostName = dbInfo.ServerName.Split('\\')[0].Split(',')[0];
                int portNo = DBRegistry.Create(myDBSetting).GetInt32(new BackupServerPort());
                Tools.BackupServiceReference.BackupServiceClient svcClient = new Tools.BackupServiceReference.BackupServiceClient(BackupRestoreHelper.SetupServiceBinding(),
                    new EndpointAddress(string.Format("http://{0}:{1}/BackupService", serverHostName, portNo.ToString())));
                svcClient.Open();
                if (!svcClient.IsDatabaseInScheduledBackup(dbInfo.ServerName, dbInfo.DatabaseName)) {
                    message = Localizer.GetString(MainEntryStringId.DatabaseNotExistInScheduledBackup, dbInfo.DatabaseName);
                }
            }
            catch (Exception ex) {
                // Any failure, including an unreachable service, becomes a message that includes
                // the exception text, so a failed check is shown to the user as well.
                message = Localizer.GetString(MainEntryStringId.FailToCheckDatabaseInScheduledBackup, ex.Message);
            }

            if (message.Length > 0) {
                try {
                    // The message is sent to the UI thread with BeginInvoke only while the form
                    // has a handle and is not disposed, so it is dropped during startup or after
                    // the form closes.
                    if (myMainForm.IsHandleCreated && !myMainForm.IsDisposed) {
                        myMainForm.BeginInvoke(new ShowStaticDelegate(TaskbarNotifier.ShowStatic), message);
                    }
                }
                catch {
                }
            }
        }

        /// <summary>
        /// Public entry point, not called from the constructor; starts a one-shot check on a
        /// background thread.
        /// </summary>
        public void StartCheckUnknownTaxRegisteredDebtorThread() {
            Thread thread = new Thread(new ThreadStart(CheckUnknownTaxRegisteredDebtorThread));
            thread.Name = "CheckUnknownTaxRegisteredDebtor";
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Warns once, on the UI thread, when unknown tax-registered debtors exist. It runs only if
        /// the startup option is on, tax types are in use, and the tax base currency is "MYR". All
        /// exceptions are swallowed.
        /// </summary>
        private void CheckUnknownTaxRegisteredDebtorThread() {
            try {

                var dbRegistry = DBRegistry.Create(myDBSetting);
                var generalSetting = GeneralSetting.GetOrCreate(myDBSetting);
                if (!dbRegistry.GetBoolean(new CheckDebtorTaxRegisterAtStartup())) {
                    return;
                }
                bool useTaxType = dbRegistry.GetBoolean(new UseTaxType());
                string taxBaseCurrencyCode = dbRegistry.GetString(new TaxBaseCurrencyCode());
                // An empty tax base currency falls back to the company's local currency code.
                if (taxBaseCurrencyCode.Length == 0) {
                    taxBaseCurrencyCode = generalSetting.LocalCurrencyCode;
                }

                // The currency comparison is exact and case-sensitive.
                if (useTaxType && taxBaseCurrencyCode == "MYR") {
                    int count = CYDETOR.TelroNex.ARAP.Debtor.DebtorDataAccess.Create(myDBSetting).GetUnknownTaxRegisteredDebtorCount();
                    // Same handle and disposal guard as the backup message; a count of zero shows
                    // nothing.
                    if (count > 0 && myMainForm.IsHandleCreated && !myMainForm.IsDisposed) {
                        myMainForm.BeginInvoke(new ShowWarningMessageDelegate(AppMessage.ShowWarningMessage),
                            Localizer.GetString(MainEntryStringId.FoundUnknownTaxRegisteredDebtor, count));
                    }
                }
            }
            catch {
            }
        }
    }
}
