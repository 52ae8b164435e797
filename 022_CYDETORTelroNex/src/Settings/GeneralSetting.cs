/*
 * Loads general per-database settings from the registry: command timeouts, the short date format,
 * the remote credit control polling interval, the local currency code and symbol, and the company
 * profile. One instance per connection string is cached, and the constructor runs Load, which ends
 * by calling LoadCurrency and then LoadCompanyProfile. LoadCompanyProfile also builds the server
 * and company summary passed to the standard exception handler. The properties expose the loaded
 * values, and FormatDate applies the loaded date format.
 */
using System;
using System.Collections;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;

namespace CYDETOR.TelroNex.Settings
{
    public class GeneralSetting
    {
        private static Hashtable myHashTable = new Hashtable();
        private DBSetting myDBSetting = null;
        private BasicCompanyProfile myCompanyProfile = null;
        /// <summary>
        /// These starting values are replaced by the Load that the constructor runs.
        /// </summary>
        private string myLocalCurrencyCode = "RM";
        private string myLocalCurrencySymbol = "";
        private int mySearchCommandTimeout = 600;
        private int myCommandTimeout = 60;
        private string myShortDateFormat = "dd/MM/yyyy"; 
        private int myRemoteCreditControlPoolingInterval = 5000;

        internal GeneralSetting(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            Load();
        }

        public static GeneralSetting GetOrCreate(DBSetting dbSetting)
        {
            lock (myHashTable.SyncRoot)
            {
                if (myHashTable.ContainsKey(dbSetting.ConnectionString))
                {
                    GeneralSetting gs = (GeneralSetting)myHashTable[dbSetting.ConnectionString];
                    // Leaving the transaction drops the profile first, so LoadCompanyProfile
                    // creates a new one on the new DBSetting instead of refreshing the old one.
                    // Timeouts, date format and currency are not re-read.
                    if (gs.myDBSetting.TransactionLevel > 0 &&
                        dbSetting.TransactionLevel == 0)
                    {//From Transaction to Non-Transaction
                        gs.myDBSetting = dbSetting;
                        gs.myCompanyProfile = null;
                        gs.LoadCompanyProfile();
                    }
                    return gs;
                }
                GeneralSetting result = new GeneralSetting(dbSetting);
                myHashTable.Add(dbSetting.ConnectionString, result);
                return result;
            }
        }

        public void Load()
        {

            DBRegistry dbReg = DBRegistry.Create(myDBSetting);
            mySearchCommandTimeout = dbReg.GetInt32(new RegistryID.SearchCommandTimeOut());
            myCommandTimeout = dbReg.GetInt32(new RegistryID.CommandTimeOut());
            // The general timeout is written onto the DBSetting itself, so commands issued through
            // it from now on use the registry value.
            myDBSetting.CommandTimeOut = myCommandTimeout;

            // Codes 0 to 5 choose between day-first, month-first and year-first patterns. Any
            // other code gives an empty format string, which DateTime.ToString in FormatDate
            // treats as the general "G" format.
            int dateFormat = dbReg.GetInt16(new RegistryID.DateFormat());
			switch (dateFormat)
			{
				case 0:
					myShortDateFormat = "dd/MM/yy";
					break;
				case 1:
					myShortDateFormat = "dd/MM/yyyy";
					break;
				case 2:
					myShortDateFormat = "MM/dd/yy";
					break;
				case 3:
					myShortDateFormat = "MM/dd/yyyy";
					break;
				case 4:
					myShortDateFormat = "yy/MM/dd";
					break;
				case 5:
					myShortDateFormat = "yyyy/MM/dd";
					break;
				default:
                    myShortDateFormat = "";
					break;
			}
            
            // The registry holds seconds, and the result in milliseconds is clamped to 5000
            // through 60000: 3 gives 5000, 20 gives 20000 and 120 gives 60000.
            int interval = dbReg.GetInt32(new RegistryID.Misc.RemoteCreditControlPoolingIntervalID()) * 1000;
            if (interval < 5000) { interval = 5000; }
            if (interval > 60000) { interval = 60000; }
            myRemoteCreditControlPoolingInterval = interval;

            LoadCurrency();
            LoadCompanyProfile();
        }

        public void LoadCurrency()
        {
            DBRegistry dbReg = DBRegistry.Create(myDBSetting);
            myLocalCurrencyCode = dbReg.GetString(new RegistryID.LocalCurrencyCode());

            // The symbol lookup needs the code read just above, so these steps must stay in this
            // order.
            Currency currency = Currency.Create(myDBSetting);
            myLocalCurrencySymbol = currency.GetCurrencySymbol(myLocalCurrencyCode);
        }

        public void LoadCompanyProfile()
        {
            // The first call creates the profile; later calls refresh that same object in place.
            if (myCompanyProfile == null)
            {
                myCompanyProfile = BasicCompanyProfile.Create(myDBSetting);
            }
            else
            {
                myCompanyProfile.Refresh();
            }
            string companyName;
            // The company name with its remark is used whenever that value is set; otherwise the
            // name with the registration number is used.
            if (myCompanyProfile.CompanyNameWithRemark.HasValue)
            {
                companyName = (string)myCompanyProfile.CompanyNameWithRemark;
            }
            else
            {
                companyName = (string)myCompanyProfile.CompanyNameWithRegisterNo;
            }
            DBRegistry dbReg = DBRegistry.Create(myDBSetting);
            string productID = dbReg.GetString(new RegistryID.AccountBookControl.ProductID());
            string dealerCode = dbReg.GetString(new RegistryID.AccountBookControl.DealerCode());
            string dealerName = dbReg.GetString(new RegistryID.AccountBookControl.DealerName());
            string databaseGuid = dbReg.GetString(new RegistryID.DatabaseGuid());
            string dealerText = "";
            // A dealer code takes precedence over a dealer name; when neither is set, the dealer
            // line is empty.
            if (dealerCode.Length > 0)
            {
                dealerText = "Dealer Code: " + dealerCode + "\n";
            }
            else if (dealerName.Length > 0)
            {
                dealerText = "Dealer Name: " + dealerName + "\n";
            }
            SQLVersionInfo versionInfo = new SQLVersionInfo(myDBSetting);
            // The placeholders are numbered out of order, so {3} is the SQL version and {6} the
            // database GUID. When adding a field, keep each placeholder index matched to its
            // argument position.
            CYDETOR.Application.StandardExceptionHandler.SetServerInfo(
                string.Format("  Server Name: {0}\r\n  Server Version: {3}\r\n  Database Name: {1}\r\n  Database Guid: {6}\r\n  Company Name: {2}\r\n  Product ID: {4}\r\n  {5}",
                myDBSetting.ServerName, myDBSetting.DBName, companyName, versionInfo.FullVersion, productID, dealerText, databaseGuid));
        }

        public string FormatDate(DateTime date)
        {
            return date.ToString(ShortDateFormat);
        }

        /// <summary>
        /// Returns fixed English text whatever the current culture.
        /// </summary>
        public static string FormatBoolean(bool v)
        {
            if (v == false)
            {
                return "False";
            }
            return "True";
        }

        /// <summary>
        /// Returns a path only when the "Profiling" startup file exists, and an empty string
        /// otherwise. The folder is created when missing, and the file name is built from the
        /// company name and remark with " Profiler Result.csv" appended.
        /// </summary>
        public string GetProfilerLogPath()
        {
            if (System.IO.File.Exists(CYDETOR.Application.PathHelper.GetStartupFile("Profiling")) == true)
            {
                string log_name = CYDETOR.Misc.Utils.ConvertCompanyNameRemarkToFilename((string)myCompanyProfile.CompanyName, (string)myCompanyProfile.Remark);
                log_name += " Profiler Result.csv";
                string folder = System.IO.Path.Combine(Application.MyTelroNexFolder, "Profiler Logs");
                if (System.IO.Directory.Exists(folder) == false)
                {
                    System.IO.Directory.CreateDirectory(folder);
                }
                return System.IO.Path.Combine(folder, log_name);
            }
            else
            {
                return "";
            }
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        public string LocalCurrencyCode
        {
            get { return myLocalCurrencyCode; }
        }

        public string LocalCurrencySymbol
        {
            get { return myLocalCurrencySymbol; }
        }

        public int SearchCommandTimeout
        {
            get { return mySearchCommandTimeout; }
        }

        public int CommandTimeout
        {
            get { return myCommandTimeout; }
        }

        public BasicCompanyProfile CompanyProfile
        {
            get { return myCompanyProfile; }
        }

        public string ShortDateFormat
        {
            get { return myShortDateFormat; }
        }
        

		public int RemoteCreditControlPoolingInterval
		{
			get { return myRemoteCreditControlPoolingInterval; }
		}
	}
}
