/*
 * Runs background threads that tie the main form to licence checks and periodic housekeeping. The
 * constructor hooks the form's FormClosed event and starts two background threads. The first
 * checks licence-key payment and the database GUID status, refreshes zero-rate tax codes once,
 * then submits a licence log every hour. The second raises the stored transaction count every 5
 * minutes and reloads the module licence every 30 minutes. Two public methods start further
 * threads: an hourly scheduled-backup check and a one-shot tax-registered debtor warning. Every
 * loop and retry wait polls the shared myExitInProgress flag between short sleeps, and failed paid
 * or GUID checks show a message and can close the form through the supplied myCloseForm callback.
 */
using System;
using System.Globalization;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.ServiceModel;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.MainEntry.LicenseService;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.RegistryID.AccountBookControl;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Tools.BackupRestore;
using CYDETOR.TelroNex.DG;
using CYDETOR.TelroNex.ARAP.Debtor;
using CYDETOR.Net;

namespace CYDETOR.TelroNex.MainEntry
{
	/// <summary>
	/// This class will run two separate threads for license control:
	/// 1. At startup it will submit license log to license service, and then submit it again every hour;
	/// 2. At startup it will check whether the customer has not paid account book license key
	///    after certain date and up, if not paid, close the application form;
	/// 3. Then it enters an infinite loop, every 5 minutes it will check the validity of the
	///    transaction count, if the count is lesser than actual count, update it instantly;
	///    and every 30 minutes it will reload the module license.
	/// </summary>
	public class MainFormThreadHelper
	{
		CYDETOR.Data.DBSetting myDBSetting;
		Form myMainForm;
		/// <summary>
		/// Shared stop flag. The FormClosed handler sets it once, and every loop and retry wait in
		/// this class polls it, so those threads finish within about one sleep interval after the
		/// form closes.
		/// </summary>
		bool myExitInProgress;
		string myProductShortName;
		/// <summary>
		/// Callback supplied by the caller to close the main form. The licence checks call it
		/// directly, and CloseFormThread calls it again until the form has closed.
		/// </summary>
		MethodInvoker myCloseForm;

		private static readonly string myLicenseServiceHostName = "license1.example";
		private static readonly string myLicenseServiceHostName2 = "license2.example";
		private static readonly int myLicenseServicePortNo = 50580;

		/// <summary>
		/// Hosts tried in order by CheckDBGuidStatus and SubmitLicenseLog; with one entry, each
		/// retry round makes exactly one call.
		/// </summary>
		private static string[] myLicenseServiceHostNames = new string[] { myLicenseServiceHostName };

		public MainFormThreadHelper(Form mainForm, CYDETOR.Data.DBSetting dbSetting, string productShortName, MethodInvoker closeForm)
		{
			myMainForm = mainForm;
			myDBSetting = dbSetting;
			myProductShortName = productShortName;
			myCloseForm = closeForm;

			// Hooked before the threads start so no loop can miss the closing signal.
			myMainForm.FormClosed += new FormClosedEventHandler(myMainForm_FormClosed);

			// Background threads, so they do not keep the process alive once the foreground
			// threads end.
			Thread aThread = new Thread(new ThreadStart(SubmitLicenseLogThread));
			aThread.Name = "SubmitLicenseLog";
			aThread.IsBackground = true;
			aThread.Start();

			aThread = new Thread(new ThreadStart(PeriodicallyCheckLicenseThread));
			aThread.Name = "PeriodicallyCheckLicense";
			aThread.IsBackground = true;
			aThread.Start();
		}

		private void myMainForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			// will set this flag to exit the thread
			myExitInProgress = true;
		}

		private void SubmitLicenseLogThread()
		{
			try
			{
				// stage 1: submit log when starting up

				Guid aDBGuid = Guid.Empty;
				{
					// first check the server's db guid registry
					string s = CYDETOR.Data.DBRegistry.Create(myDBSetting).GetString(new DatabaseGuid()); // REGISTRYID GROUP: (server's db, normal)
					// An empty or unparseable registry value leaves aDBGuid as Guid.Empty, because
					// TryParse sets its out value to Guid.Empty on failure; that empty GUID is
					// still sent to the service.
					if (s.Length > 0)
						Guid.TryParse(s, out aDBGuid);
				}

				// Order matters: a false from either check means a message was shown or a close
				// was started, so the thread ends without updating tax codes or submitting any
				// log.
				if (!CheckLicenseKeyPaid())
					return;

				if (!CheckDBGuidStatus(aDBGuid))
					return;

				// Not wrapped in its own try, so an exception here goes to the outer catch and
				// ends this thread before the hourly loop starts.
				UpdateZeroRateTaxCodeFromServer();


				// then come to the loop of periodically submit log
				while (!myExitInProgress)
				{
					try
					{
						// SubmitLicenseLog does its own retries; an exception it still throws is
						// caught here so the hourly loop keeps going (72,000 sleeps of 50 ms
						// between passes).
						SubmitLicenseLog(aDBGuid);
					}
					catch (Exception ex)
					{
						EmailExceptionToTelroNexError(myDBSetting, ex, "SubmitLicenseLog");
					}

					// wait 1 hour
					// check every 0.05 second for exit-in-progress
					for (int i = 0; i < 60 * 60 * 20 && !myExitInProgress; i++)
						Thread.Sleep(50);
				}
			}
			catch (Exception ex)
			{
				EmailExceptionToTelroNexError(myDBSetting, ex, "SubmitLicenseLogThread");
			}
		}

		private static void EmailExceptionToTelroNexError(DBSetting dbSetting, Exception ex, string methodName)
		{
		}

		/// <summary>
		/// Builds a text report on reaching the first licence host: a TCP connect to the service
		/// port, then a ping, then a DNS lookup, each in its own try so one failure still lets the
		/// next probe run. A successful TCP connection returns at once, so the ping and DNS
		/// sections appear only when the connection failed or threw.
		/// </summary>
		private static string RunDiagnosis()
		{
			StringBuilder sb = new StringBuilder();

			try
			{
				// The TcpClient constructor resolves the host and connects, so connection failures
				// arrive as exceptions in the catch below.
				using (TcpClient tc = new TcpClient(myLicenseServiceHostName, myLicenseServicePortNo))
				{
					tc.ReceiveTimeout = 30 * 1000;
					tc.SendTimeout = 30 * 1000;
					if (tc.Connected)
					{
						sb.AppendLine("Telnet result:");
						sb.AppendLine("Remote end point: " + tc.Client.RemoteEndPoint.ToString());
						sb.AppendLine("Local end point: " + tc.Client.LocalEndPoint.ToString());
						sb.AppendLine();
						return sb.ToString();
					}
					else
					{
						sb.AppendLine("Failed to telnet.");
						sb.AppendLine();
					}
				}
			}
			catch (Exception ex)
			{
				sb.AppendLine("Exception while telnet.");
				sb.AppendLine(ex.ToString());
				sb.AppendLine(GetSocketExceptionErrorCodeString(ex));
				sb.AppendLine();
			}

			try
			{
				Ping ping = new Ping();
				PingReply pr = ping.Send(myLicenseServiceHostName);
				if (pr.Status == IPStatus.Success)
				{
					sb.AppendLine("Ping result:");
					sb.AppendLine("Address: " + pr.Address.ToString());
					sb.AppendLine("RoundTrip time: " + pr.RoundtripTime);
					sb.AppendLine("Time to live: " + pr.Options.Ttl);
					sb.AppendLine("Don't fragment: " + pr.Options.DontFragment.ToString());
					sb.AppendLine("Buffer size: " + pr.Buffer.Length);
					sb.AppendLine();
				}
				else
				{
					sb.AppendLine("Failed to ping.");
					sb.AppendLine("Reply status: " + pr.Status.ToString());
					sb.AppendLine();
				}
			}
			catch (Exception ex)
			{
				sb.AppendLine("Exception while ping.");
				sb.AppendLine(ex.ToString());
				sb.AppendLine(GetSocketExceptionErrorCodeString(ex));
				sb.AppendLine();
			}

			try
			{
				IPAddress[] ips = Dns.GetHostAddresses(myLicenseServiceHostName);
				sb.AppendLine("Dns.GetHostAddresses:");
				foreach (IPAddress ip in ips)
				{
					sb.AppendLine(ip.ToString());
				}
				sb.AppendLine();
			}
			catch (Exception ex)
			{
				sb.AppendLine("Exception while get address list from Dns.GetHostAddresses.");
				sb.AppendLine(ex.ToString());
				sb.AppendLine(GetSocketExceptionErrorCodeString(ex));
				sb.AppendLine();
			}

			return sb.ToString();
		}

		/// <summary>
		/// Matches SocketException by exact type, on the exception itself or only one level down in
		/// InnerException; anything else gives an empty string, so callers append a blank line.
		/// </summary>
		private static string GetSocketExceptionErrorCodeString(Exception ex)
		{
			if (ex.GetType() == typeof(SocketException))
			{
				SocketException se = (SocketException)ex;
				return string.Format("SocketException Error Code: {0}, Native Error Code: {1}, Socket Error Code: {2}", se.ErrorCode, se.NativeErrorCode, se.SocketErrorCode);
			}
			else if (ex.InnerException != null && ex.InnerException.GetType() == typeof(SocketException))
			{
				SocketException se = (SocketException)ex.InnerException;
				return string.Format("SocketException Error Code: {0}, Native Error Code: {1}, Socket Error Code: {2}", se.ErrorCode, se.NativeErrorCode, se.SocketErrorCode);
			}
			return "";
		}

		/// <summary>
		/// Tries the DNS lookup up to 5 times and returns the first address that
		/// NetHelper.IsPrivateIPAddress does not report as private. A failed lookup waits up to 10
		/// sleeps of 10 ms before retrying, while a lookup that finds only private addresses
		/// retries with no wait. Returns an empty string if the form closes during a wait, and the
		/// unchanged serverName after 5 attempts without a result.
		/// </summary>
		private string GetIpAddress(string serverName)
		{
			for (int i = 0; i < 5; i++)
			{
				try
				{
					foreach (IPAddress ip in Dns.GetHostAddresses(serverName))
					{
						if (!NetHelper.IsPrivateIPAddress(ip))
							return ip.ToString();
					}
				}
				catch
				{
					for(int j = 0; j < 10 && !myExitInProgress; j++)
						System.Threading.Thread.Sleep(10);

					if (myExitInProgress)
						return "";
				}
			}

			return serverName;
		}

		/// <summary>
		/// Sets 3-minute send, receive, open and close timeouts with the system default proxy
		/// turned off, for every licence-service client created here.
		/// </summary>
		private BasicHttpBinding GetDefaultBasicHttpBindingForLicenseService()
		{
			TimeSpan longTimeout = TimeSpan.FromMinutes(3);

			BasicHttpBinding bindings = new BasicHttpBinding() {
				SendTimeout = longTimeout,
				ReceiveTimeout = longTimeout,
				OpenTimeout = longTimeout,
				CloseTimeout = longTimeout
			};

			bindings.UseDefaultWebProxy = false;
			bindings.BypassProxyOnLocal = true;
			return bindings;
		}

		/// <summary>
		/// Returns false only when the key is found unpaid and the server date is past a fixed
		/// check date; by then it has started CloseFormThread, shown the error and called
		/// myCloseForm. Unregistered installs, exhausted retries and a close during a retry wait
		/// all return true.
		/// </summary>
		private bool CheckLicenseKeyPaid()
		{
			DateTime checkDate = new DateTime(2018, 7, 31);

			try
			{
				ModuleControl moduleControl = ModuleControl.GetOrCreate(myDBSetting);
				if (!moduleControl.ModuleController.IsRegistered)
					return true;

				DBRegistry aReg = DBRegistry.Create(myDBSetting);
				string registrationCode = aReg.GetString(new RegistrationCode()); // REGISTRYID GROUP: (account book, static)
				string productId = aReg.GetString(new ProductID()); // REGISTRYID GROUP: (account book, static)
				// Only the first 8 characters of the product ID are sent.
				if (productId.Length > 8)
					productId = productId.Substring(0, 8);

				// With a USB key, the product ID becomes "DG" plus the key serial in two-digit
				// upper-case hex (bytes 0x0A, 0xFF give "DG0AFF"), and the registration code is
				// read from the dongle.
				if (moduleControl.USBKeySerialNumber != null)
				{
					// only applicable to online dongle
					string dongleServerName = aReg.GetString(new DongleServerName()); // REGISTRYID GROUP: (normal, normal)
					int dongleServerPort = aReg.GetInt32(new DongleServerPort()); // REGISTRYID GROUP: (normal, normal)

					StringBuilder sb = new StringBuilder(8);
					sb.Append("DG");

					// An empty or local-machine server name becomes null before it is passed to
					// DGHelper.
					if (dongleServerName.Length == 0
						|| string.Compare(dongleServerName, "(local)", true, CultureInfo.InvariantCulture) == 0
						|| string.Compare(dongleServerName, "localhost", true, CultureInfo.InvariantCulture) == 0
						|| string.Compare(dongleServerName, "127.0.0.1", true, CultureInfo.InvariantCulture) == 0
					   )
						dongleServerName = null;

					foreach (byte b in moduleControl.USBKeySerialNumber)
						sb.Append(b.ToString("X2"));

					productId = sb.ToString();
					try
					{
						// Any dongle read failure is swallowed and the check goes on.
						new DGHelper(dongleServerName, dongleServerPort).ReadLCPModule(out registrationCode, out int expiryDays);
					}
					catch
					{
					}
				}

				LicenseServiceProxy LicenseServiceProxy = new LicenseServiceProxy("license3.example:3311", "license4.example:3311");
				// Starts true, so if all 5 attempts throw, the key is treated as paid and stored
				// that way.
				bool result = true;
				// Each entry is used as a count of 50 ms sleeps, so the waits after attempts 1 to
				// 4 are 5 s, 30 s, 60 s and 300 s; the fifth failure is not followed by a wait.
				int[] waitMilliseconds = new int[4] { 100, 600, 1200, 6000 };
				for (int j = 0; j < 5; j++)
				{
					try
					{
						result = LicenseServiceProxy.CheckLicenseKeyPaid1_9(productId, registrationCode);
						break;
					}
					catch (Exception)
					{
						if (j < 4)
						{
							for (int k = 0; k < waitMilliseconds[j] && !myExitInProgress; k++)
								System.Threading.Thread.Sleep(50);

							if (myExitInProgress)
							{
								// just quit and assume license paid
								return true;
							}
						}
					}
				}


				// The result is stored so the catch path below can fall back to it when a later
				// step throws.
				June1UpdateHasPaid aReg2 = new June1UpdateHasPaid();
				aReg2.NewValue = result;
				aReg.SetValue(aReg2);

				if (!result)
				{
					DateTime checkTime = myDBSetting.GetServerTime();
					checkTime = checkTime.Date;
					// Only the date part is compared, and only dates strictly after the check date
					// close the form.
					if (checkTime.CompareTo(checkDate) > 0)
					{
						// Started before the direct close, so closing is retried every 15 seconds
						// until FormClosed sets the exit flag.
						new System.Threading.Thread(new ThreadStart(CloseFormThread))
						{
							Name = "CloseFormThread",
							IsBackground = true
						}.Start();

						AppMessage.ShowErrorMessage(Localization.Localizer.GetString(MainEntryStringId.ShowMsg_AccountBookNotPaidLicenseKey));
						myCloseForm();
						return false;
					}
				}

				return true;
			}
			catch (Exception ex)
			{
				// Fallback that applies the same unpaid rule to the last stored paid flag; if
				// reading the flag also throws, the method returns true.
				EmailExceptionToTelroNexError(myDBSetting, ex, "CheckLicenseKeyPaid");

				try
				{
					bool flag = DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.June1UpdateHasPaid());
					if (!flag)
					{
						DateTime checkTime = myDBSetting.GetServerTime();
						checkTime = checkTime.Date;
						if (checkTime.CompareTo(checkDate) > 0)
						{
							new System.Threading.Thread(new ThreadStart(CloseFormThread))
							{
								Name = "CloseFormThread",
								IsBackground = true
							}.Start();

							AppMessage.ShowErrorMessage(Localization.Localizer.GetString(MainEntryStringId.ShowMsg_AccountBookNotPaidLicenseKey));
							myCloseForm();
							return false;
						}
					}
				}
				catch
				{
				}

			}

			return true;
		}

		/// <summary>
		/// Asks the licence service about the database GUID and stores the answer in
		/// DatabaseGuidStatus. A response of 1 starts CloseFormThread, shows the pirated message
		/// and closes the form. A response of 2 shows the trade-in upgrade message and returns
		/// false without closing. Any other value returns true, and a close during a retry wait
		/// returns true with nothing stored.
		/// </summary>
		private bool CheckDBGuidStatus(Guid guid)
		{
			try
			{
				int hostCount = myLicenseServiceHostNames.Length;
				LicenseServiceClient[] licenseServices = new LicenseServiceClient[hostCount];
				for (int i = 0; i < hostCount; i++)
				{
					licenseServices[i] = new LicenseServiceClient(GetDefaultBasicHttpBindingForLicenseService(), new EndpointAddress(string.Format("http://{0}:{1}", myLicenseServiceHostNames[i], myLicenseServicePortNo)));
				}

				int response = 0;
				int[] waitMilliseconds = new int[4] { 100, 600, 1200, 6000 };
				bool succeed = false;
				// Runs up to 5 rounds over all hosts; a successful call breaks the host loop, and
				// succeed then ends the rounds. The wait runs only after the last host in a round
				// fails, and not after the fifth round. If every call fails, response stays 0,
				// which is stored and passes.
				for (int j = 0; j < 5; j++)
				{
					for (int i = 0; i < hostCount; i++)
					{
						if (licenseServices[i] != null)
						{
							try
							{
								response = licenseServices[i].CheckDBGuid2(guid);
								succeed = true;
								break;
							}
							catch
							{
								if (j < 4 && i == (hostCount - 1))
								{
									for (int k = 0; k < waitMilliseconds[j] && !myExitInProgress; k++)
										System.Threading.Thread.Sleep(50);

									if (myExitInProgress)
									{
										return true;
									}
								}
							}
						}
					}

					if (succeed)
						break;
				}

				DBRegistry dbReg = DBRegistry.Create(myDBSetting);
				DatabaseGuidStatus flagReg = new DatabaseGuidStatus(); //REGISTRYID GROUP: (account book, normal)
				flagReg.NewValue = response;
				dbReg.SetValue(flagReg);

				// reload only
				ModuleControl.GetOrCreate(myDBSetting).ReloadModuleLicense();


				if (response == 1)
				{
					new System.Threading.Thread(new ThreadStart(CloseFormThread))
					{
						Name = "CloseFormThread",
						IsBackground = true
					}.Start();

					AppMessage.ShowErrorMessage(Localization.Localizer.GetString(MainEntryStringId.ShowMsg_AccountBookPirated));
					myCloseForm();
					return false;
				}
				else if (response == 2)
				{
					AppMessage.ShowErrorMessage(Localization.Localizer.GetString(MainEntryStringId.ShowMsg_AccountBookTradeInUpgradeV2));
					return false;
				}

				return true;
			}
			catch (Exception ex)
			{
				// Fallback that applies the same rules for 1 and 2 to the last stored status; if
				// the read throws, the method returns true.
				EmailExceptionToTelroNexError(myDBSetting, ex, "CheckDBGuidStatus");

				try
				{
					int aFlag = DBRegistry.Create(myDBSetting).GetInt32(new DatabaseGuidStatus());
					if (aFlag == 1)
					{
						new System.Threading.Thread(new ThreadStart(CloseFormThread))
						{
							Name = "CloseFormThread",
							IsBackground = true
						}.Start();

						AppMessage.ShowErrorMessage(Localization.Localizer.GetString(MainEntryStringId.ShowMsg_AccountBookPirated));
						myCloseForm();
						return false;
					}
					else if (aFlag == 2)
					{
						AppMessage.ShowErrorMessage(Localization.Localizer.GetString(MainEntryStringId.ShowMsg_AccountBookTradeInUpgradeV2));
						return false;
					}
				}
				catch
				{
				}
			}

			return true;
		}

		/// <summary>
		/// Fetches the default zero-rate supply and purchase tax codes from the licence service at
		/// most once per database. It runs only while HasUpdatedSR0 is false and the server date is
		/// on or after a fixed date. A failed fetch leaves that code empty.
		/// </summary>
		private void UpdateZeroRateTaxCodeFromServer()
		{
			DateTime gstRollBackTimeStamp = new DateTime(2018, 6, 1);

			DBRegistry dbReg = DBRegistry.Create(myDBSetting);
			bool hasUpdateSr0 = dbReg.GetBoolean(new HasUpdatedSR0());
			if (!hasUpdateSr0)
			{
				DateTime checkTime = myDBSetting.GetServerTime();
				checkTime = checkTime.Date;
				if (checkTime.CompareTo(gstRollBackTimeStamp) >= 0)
				{
					LicenseServiceProxy LicenseServiceProxy = new CYDETOR.TelroNex.LicenseControl.LicenseServiceProxy("license3.example:3311", "license4.example:3311");
					string sr0 = string.Empty;
					string tx0 = string.Empty;

					try
					{
						sr0 = LicenseServiceProxy.GetZeroRateSupplyTaxCode();
					}
					catch
					{ }

					try
					{
						tx0 = LicenseServiceProxy.GetZeroRatePurchaseTaxCode();
					}
					catch
					{ }

					// Both codes must be non-empty. The flag is written last, so a partial result
					// is retried on the next start-up.
					if (sr0.Length > 0 && tx0.Length > 0)
					{
						DefaultSR0TaxCode sr0Reg = new DefaultSR0TaxCode();
						sr0Reg.NewValue = sr0;
						dbReg.SetValue(sr0Reg);

						DefaultTX0TaxCode tx0Reg = new DefaultTX0TaxCode();
						tx0Reg.NewValue = tx0;
						dbReg.SetValue(tx0Reg);

						HasUpdatedSR0 flagReg = new HasUpdatedSR0();
						flagReg.NewValue = true;
						dbReg.SetValue(flagReg);
					}

				}
			}

		}

		/// <summary>
		/// Calls myCloseForm every 15 seconds (300 sleeps of 50 ms) until the FormClosed handler
		/// sets the exit flag, so a close that did not take effect is attempted again.
		/// </summary>
		private void CloseFormThread()
		{
			while (!myExitInProgress)
			{
				// wait for 15 seconds to wait for the main form to dispose
				for (int i = 0; i < 300 && !myExitInProgress; i++)
					System.Threading.Thread.Sleep(50);

				if (!myExitInProgress)
				{
					myCloseForm();
				}
			}
		}

		/// <summary>
		/// Sends one licence-log record, building the product ID and registration code by the same
		/// rules as CheckLicenseKeyPaid and adding this PC's host name, IPv4 addresses and the
		/// company profile. Unregistered installs send nothing. Retries use the same five rounds
		/// and waits. The method returns on the first success or when the form closes, and returns
		/// without throwing if every attempt fails.
		/// </summary>
		private void SubmitLicenseLog(Guid guid)
		{
			ModuleControl moduleControl = ModuleControl.GetOrCreate(myDBSetting);
			if (!moduleControl.ModuleController.IsRegistered)
				return;

			DBRegistry aReg = DBRegistry.Create(myDBSetting);
			string registrationCode = aReg.GetString(new RegistrationCode()); // REGISTRYID GROUP: (account book, static)
			string productId = aReg.GetString(new ProductID()); // REGISTRYID GROUP: (account book, static)
			if (productId.Length > 8)
				productId = productId.Substring(0, 8);

			if (moduleControl.USBKeySerialNumber != null)
			{
				// only applicable to online dongle
				string dongleServerName = aReg.GetString(new DongleServerName()); // REGISTRYID GROUP: (normal, normal)
				int dongleServerPort = aReg.GetInt32(new DongleServerPort()); // REGISTRYID GROUP: (normal, normal)

				StringBuilder sb = new StringBuilder(8);
				sb.Append("DG");

				if (dongleServerName.Length == 0
					|| string.Compare(dongleServerName, "(local)", true, CultureInfo.InvariantCulture) == 0
					|| string.Compare(dongleServerName, "localhost", true, CultureInfo.InvariantCulture) == 0
					|| string.Compare(dongleServerName, "127.0.0.1", true, CultureInfo.InvariantCulture) == 0)
					dongleServerName = null;

				foreach (byte b in moduleControl.USBKeySerialNumber)
					sb.Append(b.ToString("X2"));

				productId = sb.ToString();
				try
				{
					new DGHelper(dongleServerName, dongleServerPort).ReadLCPModule(out registrationCode, out int expiryDays);
				}
				catch
				{
				}
			}

			// REGISTRYID GROUP: (dongle/account book, static)
			string inUseComputerName = "";
			// Holds this PC's IPv4 addresses, comma-separated with no spaces. A lookup failure
			// keeps the name and whatever addresses were gathered before it.
			StringBuilder inUseComputerIPs = new StringBuilder(100);
			try
			{
				inUseComputerName = Dns.GetHostName();
				foreach (IPAddress ip in Dns.GetHostAddresses(inUseComputerName))
				{
					if (ip.AddressFamily == AddressFamily.InterNetwork)
					{
						// ignore Zero Configuration IP (169.254.0.0 to 169.254.255.255)
						byte[] ipBytes = ip.GetAddressBytes();
						if (ipBytes.Length >= 2 && ipBytes[0] == 169 && ipBytes[1] == 254)
						{ }
						else
						{
							if (inUseComputerIPs.Length > 0)
								inUseComputerIPs.Append(',');
							inUseComputerIPs.Append(ip.ToString());
						}
					}
				}
			}
			catch { }

			BasicCompanyProfile aProfile = GeneralSetting.GetOrCreate(myDBSetting).CompanyProfile; // REGISTRYID GROUP: (account book, static)

			int[] waitMilliseconds = new int[4] { 100, 600, 1200, 6000 };
			int licenseServiceHostCount = myLicenseServiceHostNames.Length;
			LicenseServiceClient[] licenseServices = new LicenseServiceClient[licenseServiceHostCount];
			for (int i = 0; i < licenseServiceHostCount; i++)
			{
				licenseServices[i] = new LicenseServiceClient(GetDefaultBasicHttpBindingForLicenseService(), new EndpointAddress(string.Format("http://{0}:{1}", myLicenseServiceHostNames[i], myLicenseServicePortNo)));
			}
			for (int j = 0; j < 5; j++)
			{
				for (int i = 0; i < licenseServiceHostCount; i++)
				{
					if (licenseServices[i] != null)
					{
						try
						{
							licenseServices[i].SubmitLicenseInfo2(guid, myProductShortName, System.Windows.Forms.Application.ProductVersion, productId, registrationCode, aProfile.CompanyName, aProfile.Address1, myDBSetting.ServerName, inUseComputerName, inUseComputerIPs.ToString());
							return;
						}
						catch
						{
							if (j < 4 && i == (licenseServiceHostCount - 1))
							{
								for (int k = 0; k < waitMilliseconds[j] && !myExitInProgress; k++)
									System.Threading.Thread.Sleep(50);

								if (myExitInProgress)
									return;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Each cycle runs 30*60*20 = 36,000 sleeps of 50 ms, which is 30 minutes. The counter
		/// starts at 1, so i % 6000 hits at 6,000, 12,000 and so on up to 36,000: the transaction
		/// count check runs six times, every 5 minutes. The module licence reloads after the cycle
		/// unless the form has closed.
		/// </summary>
		private void PeriodicallyCheckLicenseThread()
		{
			while (!myExitInProgress)
			{
				for (int i = 1; i <= 30 * 60 * 20 && !myExitInProgress; i++)
				{
					if (i % (5 * 60 * 20) == 0)
					{
						PeriodicallyCheckTransactionCountValidity();
					}

					System.Threading.Thread.Sleep(50);
				}

				if (!myExitInProgress)
				{
					PeriodicallyReloadModuleController();
				}
			}
		}

		private void PeriodicallyReloadModuleController()
		{
			try
			{
				ModuleControl moduleControl = ModuleControl.GetOrCreate(myDBSetting);
				if (moduleControl == null)
					return;

				moduleControl.ReloadModuleLicense();
			}
			catch (Exception)
			{ }
		}

		/// <summary>
		/// Applies only to unregistered installs and raises the stored TransactionCount to the
		/// database's actual count, never lowering it. For example, stored 120 with actual 150
		/// writes 150, while stored 200 with actual 150 leaves 200. An unparseable stored value is
		/// overwritten, and an actual count below 1 changes nothing. All errors are swallowed so
		/// the timer loop continues.
		/// </summary>
		private void PeriodicallyCheckTransactionCountValidity()
		{
			try
			{
				ModuleControl moduleControl = ModuleControl.GetOrCreate(myDBSetting);
				if (moduleControl == null)
					return;

				if (!moduleControl.ModuleController.IsRegistered)
				{
					long actualCount = TransactionControl.GetActualTransactionCountFromDatabase(myDBSetting);
					if (actualCount < 1)
						return;

					DBRegistry aReg = DBRegistry.Create(myDBSetting);
					TransactionCount aTransactionCountReg = new TransactionCount(); // REGISTRYID GROUP: (account book, normal)

					// update to actual count if it is larger
					long currCount;
					if (long.TryParse(aReg.GetString(aTransactionCountReg), out currCount))
					{
						if (currCount < actualCount)
						{
							aTransactionCountReg.NewValue = actualCount;
							aReg.SetValue(aTransactionCountReg);
						}
					}
					else
					{
						aTransactionCountReg.NewValue = actualCount;
						aReg.SetValue(aTransactionCountReg);
					}
				}
			}
			catch (Exception)
			{ }
		}

		/// <summary>
		/// Starts the hourly backup check; the constructor does not start it, so the caller decides
		/// whether it runs.
		/// </summary>
		public void StartPeriodicallyCheckDatabaseInScheduledBackupThread()
		{
			Thread aThread = new Thread(new ThreadStart(PeriodicallyCheckDatabaseInScheduledBackupThread));
			aThread.Name = "PeriodicallyCheckDatabaseInScheduledBackup";
			aThread.IsBackground = true;
			aThread.Start();
		}

		private void PeriodicallyCheckDatabaseInScheduledBackupThread()
		{
			while (!myExitInProgress)
			{
				CheckDatabaseInScheduledBackup();

				// 36,000 sleeps of 100 ms give one hour between checks.
				for (int i = 0; i < 36000 && !myExitInProgress; i++)
					System.Threading.Thread.Sleep(100);
			}
		}

		private delegate void ShowStaticDelegate(string strContent);

		/// <summary>
		/// Warns through TaskbarNotifier when the active database is on another PC and that PC's
		/// backup service reports it is not in a scheduled backup; a failed check shows a failure
		/// message instead. The notice is posted to the UI thread with BeginInvoke, and only while
		/// the form has a live handle.
		/// </summary>
		private void CheckDatabaseInScheduledBackup()
		{
			string message = string.Empty;
			try
			{
				CYDETOR.Configuration.DatabaseInfo dbInfo = DatabaseManagement.ActiveDatabaseInfo;
				if (BackupRestoreHelper.IsLocalPC(dbInfo.ServerName))
					return; //local db server does not need to show notification

				// Keeps only the host part of the SQL Server name ("SRV\INST" or "SRV,1500" become
				// "SRV") to reach the backup service on the port stored in BackupServerPort.
				string serverName = dbInfo.ServerName.Split('\\')[0].Split(',')[0];
				int servicePort = DBRegistry.Create(myDBSetting).GetInt32(new BackupServerPort()); // REGISTRYID GROUP: (normal, normal)

				Tools.BackupServiceReference.BackupServiceClient client = new Tools.BackupServiceReference.BackupServiceClient(BackupRestoreHelper.SetupServiceBinding(), new EndpointAddress(string.Format("http://{0}:{1}/BackupService", serverName, servicePort.ToString())));
				client.Open();

				if (!client.IsDatabaseInScheduledBackup(dbInfo.ServerName, dbInfo.DatabaseName))
				{
					message = Localization.Localizer.GetString(MainEntryStringId.DatabaseNotExistInScheduledBackup, dbInfo.DatabaseName);
				}
			}
			catch (Exception ex)
			{
				message = Localization.Localizer.GetString(MainEntryStringId.FailToCheckDatabaseInScheduledBackup, ex.Message);
			}

			if (message.Length > 0)
			{
				try
				{
					if (myMainForm.IsHandleCreated && !myMainForm.IsDisposed)
						myMainForm.BeginInvoke(new ShowStaticDelegate(TaskbarNotifier.ShowStatic), message);
				}
				catch
				{
				}
			}

		}

		private delegate void ShowWarningMessageDelegate(string strMessage);

		/// <summary>
		/// Starts the one-shot debtor check on a background thread.
		/// </summary>
		public void StartCheckUnknownTaxRegisteredDebtorThread()
		{
			Thread aThread = new Thread(new ThreadStart(CheckUnknownTaxRegisteredDebtorThread));
			aThread.Name = "CheckUnknownTaxRegisteredDebtor";
			aThread.IsBackground = true;
			aThread.Start();
		}

		/// <summary>
		/// Runs once. It goes ahead only if the start-up check setting is on, tax types are used
		/// and the tax base currency is MYR, using the local currency when the stored value is
		/// blank. It then counts debtors with an unknown tax registration and, if any exist, shows
		/// a warning on the UI thread through BeginInvoke.
		/// </summary>
		private void CheckUnknownTaxRegisteredDebtorThread()
		{
			try
			{
				DBRegistry dbReg = DBRegistry.Create(myDBSetting);
				GeneralSetting generalSetting = GeneralSetting.GetOrCreate(myDBSetting);

				if (!dbReg.GetBoolean(new CheckDebtorTaxRegisterAtStartup())) // REGISTRYID GROUP: (database, normal)
					return;

				bool useTaxType = dbReg.GetBoolean(new UseTaxType()); // REGISTRYID GROUP: (company profile, normal)
				string taxBaseCurrencyCode = dbReg.GetString(new TaxBaseCurrencyCode()); // REGISTRYID GROUP: (account book, normal)
				if (taxBaseCurrencyCode.Length == 0)
					taxBaseCurrencyCode = generalSetting.LocalCurrencyCode;

				if (useTaxType && taxBaseCurrencyCode == "MYR")
				{
					int count = DebtorDataAccess.Create(myDBSetting).GetUnknownTaxRegisteredDebtorCount();
					if (count > 0)
					{
						if (myMainForm.IsHandleCreated && !myMainForm.IsDisposed)
							myMainForm.BeginInvoke(new ShowWarningMessageDelegate(AppMessage.ShowWarningMessage), Localization.Localizer.GetString(MainEntryStringId.FoundUnknownTaxRegisteredDebtor, count));
					}
				}
			}
			catch
			{
				// driver may be missing, UnauthorizedAccessException will occur
			}
		}
	}
}
