/*
 * Runs per-database startup checks for the application. ValidateSystemCurrency reads the local
 * currency code from the database registry and converts old codes to standard ones, or asks the
 * user to choose one. For a code that is already recognised, it corrects the stored word and
 * symbol from the system currency table, then reloads the general setting's currency if anything
 * changed. CheckAndSetDatabaseGuid makes sure the registry holds a parsable database GUID.
 * InitializeDBSetting hooks AfterLoginInitialize to login, then raises OnInitializeDBSetting and
 * runs a script method of the same name.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Data;

using CYDETOR.Data;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Application;
using CYDETOR.TelroNex.PlugIn;

namespace CYDETOR.TelroNex.MainEntry
{
    public partial class Startup
    {
        /// <summary>
        /// Returns false only when the user cancels the currency chooser; every other path returns
        /// true. An option index below zero, or equal to 1, sends the code down the conversion
        /// branch.
        /// </summary>
        private bool ValidateSystemCurrency(DBSetting dbSetting)
        {
            string currencyCode = DBRegistry.Create(dbSetting).GetString(new RegistryID.LocalCurrencyCode());
            int index = SystemCurrency.GetCountryOptionIndex(currencyCode);
            bool needUpdateCurrency = false;

            bool valid = true;
            if (index < 0 || index == 1)
            {
                Tools.ChangeCode.ChangeCode cc = Tools.ChangeCode.ChangeCode.Create(dbSetting);
                // Known old codes are renamed with ChangeCurrency, then the new code's row gets a
                // fixed word and symbol; for example "RM" becomes "MYR" with symbol "RM".
                if (currencyCode == "RM")
                {
                    cc.ChangeCurrency("RM", "MYR");
                    dbSetting.ExecuteNonQuery("UPDATE CURRENCY SET CurrencyWord='RINGGIT MALAYSIA', CurrencySymbol='RM' WHERE CurrencyCode='MYR'");
                }
                else if (currencyCode == "RUPH")
                {
                    cc.ChangeCurrency("RUPH", "IDR");
                    dbSetting.ExecuteNonQuery("UPDATE CURRENCY SET CurrencyWord='INDONESIAN RUPIAH', CurrencySymbol='Rp' WHERE CurrencyCode='IDR'");
                }
                else if (currencyCode == "PESO")
                {
                    cc.ChangeCurrency("PESO", "PHP");
                    dbSetting.ExecuteNonQuery("UPDATE CURRENCY SET CurrencyWord='PHILIPPINE PESO', CurrencySymbol='₱' WHERE CurrencyCode='PHP'");
                }
                else if (currencyCode == "RMB")
                {
                    cc.ChangeCurrency("RMB", "CNY");
                    dbSetting.ExecuteNonQuery("UPDATE CURRENCY SET CurrencyWord='CHINESE RENMINBI', CurrencySymbol='¥' WHERE CurrencyCode='CNY'");
                }
                else if (currencyCode == "YEN")
                {
                    cc.ChangeCurrency("YEN", "JPY");
                    dbSetting.ExecuteNonQuery("UPDATE CURRENCY SET CurrencyWord='JAPANESE YEN', CurrencySymbol='¥' WHERE CurrencyCode='JPY'");
                }
                else if (currencyCode == "EURO")
                {
                    cc.ChangeCurrency("EURO", "EUR");
                    dbSetting.ExecuteNonQuery("UPDATE CURRENCY SET CurrencyWord='EUROPEAN EURO', CurrencySymbol='€' WHERE CurrencyCode='EUR'");
                }
                else
                {
                    // Any other code is shown to the user, who picks the replacement code, word
                    // and symbol; cancelling leaves the database unchanged.
                    using (FormChooseSystemCurrency frm = new FormChooseSystemCurrency(currencyCode))
                    {
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            cc.ChangeCurrency(currencyCode, frm.SelectedCurrencyCode);
                            dbSetting.ExecuteNonQuery("UPDATE CURRENCY SET CurrencyWord=?, CurrencySymbol=? WHERE CurrencyCode=?", frm.SelectedCurrencyWord, frm.SelectedCurrencySymbol, frm.SelectedCurrencyCode);
                        }
                        else
                            valid = false;
                    }
                }
                // Any completed conversion marks the currency for reloading below.
                if (valid)
                {
                    needUpdateCurrency = true;
                }
            }
            else
            {
                // An already recognised code whose row is missing is left alone.
                DataRow row = dbSetting.GetFirstDataRow("SELECT CurrencyWord, CurrencySymbol FROM CURRENCY WHERE CurrencyCode=?", currencyCode);
                if (row != null)
                {
                    DataTable tb = SystemCurrency.SystemCurrencyTable;
                    string word = row["CurrencyWord"].ToString();
                    string symbol = row["CurrencySymbol"].ToString();
                    // Find with three values needs the system table's primary key to cover code,
                    // word and symbol. When no row matches, the word and symbol are copied from
                    // the first system row with the same code.
                    if (tb.Rows.Find(new object[] { currencyCode, word, symbol }) == null) // check correct

                        foreach (DataRow rSysCurrency in tb.Rows)
                        {
                            if (rSysCurrency["CurrencyCode"].ToString() == currencyCode)
                            {
                                dbSetting.ExecuteNonQuery("UPDATE CURRENCY SET CurrencyWord=?, CurrencySymbol=? WHERE CurrencyCode=?", rSysCurrency["CurrencyWord"].ToString(), rSysCurrency["CurrencySymbol"].ToString(), currencyCode);
                                needUpdateCurrency = true;
                                break;
                            }
                        }
                }
            }
            // Reloading is skipped when nothing was written, so an unchanged database costs only
            // the reads above.
            if (needUpdateCurrency)
                Settings.GeneralSetting.GetOrCreate(dbSetting).LoadCurrency();
            return valid;
        }

        /// <summary>
        /// Writes a new upper-case GUID when the stored value is empty or cannot be parsed; a valid
        /// existing GUID is kept as is.
        /// </summary>
        private void CheckAndSetDatabaseGuid(DBSetting dbSetting)
        {
            DBRegistry reg = DBRegistry.Create(dbSetting);
            RegistryID.DatabaseGuid id = new RegistryID.DatabaseGuid();
            string dbGuid = reg.GetString(id);
            Guid guid;
            if (dbGuid.Length == 0 || !Guid.TryParse(dbGuid, out guid))
            {
                guid = Guid.NewGuid();
                id.NewValue = guid.ToString().ToUpperInvariant();
                reg.SetValue(id);
            }
        }

        /// <summary>
        /// Single shared instances used across the program's startup.
        /// </summary>
        protected static Startup myDefault = new Startup();
        private static bool myStaticInitialized = false;
        private static EnterKeyMessageFilter myEnterKeyMessageFilter = new EnterKeyMessageFilter();
        private static SubmitErrorMessageFilter mySubmitErrorMessageFilter = new SubmitErrorMessageFilter();
        private static OpenMainPageMessageFilter myMainPageFilter = new OpenMainPageMessageFilter();

        private void InitializeDBSetting(DBSetting dbSetting)
        {
            UserAuthentication user = UserAuthentication.GetOrCreate(dbSetting);
            // Removing the handler before adding it keeps only one attached when this runs again
            // for the same authentication object; removing a handler that is not attached does
            // nothing.
            user.AfterLogin -= new AfterLoginEventHandler(AfterLoginInitialize);
            user.AfterLogin += new AfterLoginEventHandler(AfterLoginInitialize);
            if (OnInitializeDBSetting != null)
                OnInitializeDBSetting(dbSetting);
            // The script object is looked up by the class name "Startup" and runs after the event
            // handlers, receiving the same DBSetting.
            Scripting.ScriptManager.CreateObject(dbSetting, typeof(Startup).Name).RunMethod("OnInitializeDBSetting", new Type[] { dbSetting.GetType() }, new object[] { dbSetting });
        }

        private void AfterLoginInitialize(DBSetting dbSetting)
        {
            // Runs the after-login hook of each plug-in the default manager has loaded.
            PlugInManager.DefaultPlugInManager.ExecuteLoadedPlugInsAfterLoginEvent();
        }
    }

    /// <summary>
    /// Holds the server, SQL login, database and application user values needed to start; every
    /// field defaults to empty except SqlUser and SqlPassword.
    /// </summary>
    public class StartupInfo
    {
        public string ServerName = "";
        public string SqlUser = "sa";
        public string SqlPassword = "<sql-password>";
        public string DatabaseName = "";
        public string UserId = "";
        public string Password = "";
    }
}
