/*
 * Prepares a database connection for use at startup: it reconciles the stored local currency code
 * with the system currency table, either renaming legacy codes or asking the user to pick one, and
 * it makes sure the registry holds a parseable database GUID. It also wires an after-login handler
 * that runs the after-login events of loaded plug-ins. InitializeDBSetting detaches and then
 * reattaches AfterLoginInitialize, so repeated calls leave a single subscription. It then raises
 * OnInitializeDBSetting and afterwards the scripted Startup.OnInitializeDBSetting method, in that
 * order. Whenever a currency row changes, the general setting reloads its currency.
 */
using System;
using System.Windows.Forms;
using System.Data;

using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.PlugIn;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Scripting;


namespace CYDETOR.TelroNex.MainEntry
{
	public partial class Startup
	{		
		protected static Startup myDefault = new Startup();
		private static bool myStaticInitialized = false;
		private static EnterKeyMessageFilter myEnterKeyMessageFilter = new EnterKeyMessageFilter();
		private static SubmitErrorMessageFilter mySubmitErrorMessageFilter = new SubmitErrorMessageFilter();
		private static OpenMainPageMessageFilter myMainPageFilter = new OpenMainPageMessageFilter();
		
		/// <summary>
		/// Returns false only when the user cancels the currency chooser; every other path returns
		/// true, even when nothing was updated.
		/// </summary>
		private bool ValidateSystemCurrency(DBSetting dbSetting)
		{
			string systemCurrencyCode = DBRegistry.Create(dbSetting).GetString(new LocalCurrencyCode());
			
			int currIndex = SystemCurrency.GetCountryOptionIndex(systemCurrencyCode);
			
			bool hasCurrencyChanged = false;
			bool result = true;
			
			// An index that is negative or equal to 1 sends the code through conversion, where
			// known legacy codes are renamed to their ISO form (RM becomes MYR) and their word and
			// symbol are rewritten.
			if (currIndex < 0 || currIndex == 1) {				
				CYDETOR.TelroNex.Tools.ChangeCode.ChangeCode changeCode = CYDETOR.TelroNex.Tools.ChangeCode.ChangeCode.Create(dbSetting);
				
				if (systemCurrencyCode == "RM") {
					changeCode.ChangeCurrency("RM", "MYR");
					dbSetting.ExecuteNonQuery("UPDATE CURRENCY SET CurrencyWord='RINGGIT MALAYSIA', CurrencySymbol='RM' WHERE CurrencyCode='MYR'");
				}
				else if (systemCurrencyCode == "RUPH") {
					changeCode.ChangeCurrency("RUPH", "IDR");                    
					dbSetting.ExecuteNonQuery("UPDATE CURRENCY SET CurrencyWord='INDONESIAN RUPIAH', CurrencySymbol='Rp' WHERE CurrencyCode='IDR'");
				}
				else if (systemCurrencyCode == "PESO") {
					changeCode.ChangeCurrency("PESO", "PHP");                    
					dbSetting.ExecuteNonQuery("UPDATE CURRENCY SET CurrencyWord='PHILIPPINE PESO', CurrencySymbol='₱' WHERE CurrencyCode='PHP'");
				}
				else if (systemCurrencyCode == "RMB") {
					changeCode.ChangeCurrency("RMB", "CNY");                    
					dbSetting.ExecuteNonQuery("UPDATE CURRENCY SET CurrencyWord='CHINESE RENMINBI', CurrencySymbol='¥' WHERE CurrencyCode='CNY'");
				}
				else if (systemCurrencyCode == "YEN") {
					changeCode.ChangeCurrency("YEN", "JPY");                    
					dbSetting.ExecuteNonQuery("UPDATE CURRENCY SET CurrencyWord='JAPANESE YEN', CurrencySymbol='¥' WHERE CurrencyCode='JPY'");
				}
				else if (systemCurrencyCode == "EURO") {
					changeCode.ChangeCurrency("EURO", "EUR");                    
					dbSetting.ExecuteNonQuery("UPDATE CURRENCY SET CurrencyWord='EUROPEAN EURO', CurrencySymbol='€' WHERE CurrencyCode='EUR'");
				}
				else {
					// Any other code needs the user to choose the replacement; cancelling leaves
					// the database untouched and makes the method return false.
					using (FormChooseSystemCurrency form = new FormChooseSystemCurrency(systemCurrencyCode)) {
						if (form.ShowDialog() == DialogResult.OK) {
							changeCode.ChangeCurrency(systemCurrencyCode, form.SelectedCurrencyCode);
                            dbSetting.ExecuteNonQuery("UPDATE CURRENCY SET CurrencyWord=?, CurrencySymbol=? WHERE CurrencyCode=?",
                                                                                form.SelectedCurrencyWord, form.SelectedCurrencySymbol, form.SelectedCurrencyCode);
						}
						else {
							result = false;
						}
					}
				}

				if (result) {
					hasCurrencyChanged = true;
				}
			}
			else {
				// For any other code, the database row is compared against the system table, keyed
				// on code, word and symbol together. If no exact match exists, the first system
				// row with the same code supplies the corrected word and symbol. A missing
				// database row skips this check.
				DataRow dr = dbSetting.GetFirstDataRow("SELECT CurrencyWord, CurrencySymbol FROM CURRENCY WHERE CurrencyCode=?", systemCurrencyCode);
				
				if (dr != null) {
					DataTable dt = SystemCurrency.SystemCurrencyTable;
					
					string currencyWord = dr["CurrencyWord"].ToString();
					string currencySymbol = dr["CurrencySymbol"].ToString();
					
					if (dt.Rows.Find(new object[] { systemCurrencyCode, currencyWord, currencySymbol } ) == null)
					{
						foreach (DataRow drSysCurr in dt.Rows) {
							if (drSysCurr["CurrencyCode"].ToString() == systemCurrencyCode) {
								dbSetting.ExecuteNonQuery("UPDATE CURRENCY SET CurrencyWord=?, CurrencySymbol=? WHERE CurrencyCode=?", 
								                          drSysCurr["CurrencyWord"].ToString(), drSysCurr["CurrencySymbol"].ToString(), systemCurrencyCode);
								hasCurrencyChanged = true;
								break;
							}
						}
					}
				}
			}
			
			// Reload so the cached currency reflects the rewritten row.
			if (hasCurrencyChanged) {
				GeneralSetting.GetOrCreate(dbSetting).LoadCurrency();
			}
			
			return result;
		}
		
		private void CheckAndSetDatabaseGuid(DBSetting dbSetting)
		{
			DBRegistry dbReg = DBRegistry.Create(dbSetting);
			DatabaseGuid regDBGuid = new DatabaseGuid();
			
			string strGuid = dbReg.GetString(regDBGuid);
			
			Guid dbGuid;
			// An empty or unparseable stored value is replaced by a new GUID, stored upper-case; a
			// valid existing GUID is left as is, whatever its case.
			if (strGuid.Length == 0 || !Guid.TryParse(strGuid, out dbGuid)) {
				dbGuid = Guid.NewGuid();

                regDBGuid.NewValue = dbGuid.ToString().ToUpperInvariant();
				dbReg.SetValue(regDBGuid);
			}
		}
		
		private void InitializeDBSetting(DBSetting dbSetting)
		{
			DBSetting setting = dbSetting;
			
			UserAuthentication ua = UserAuthentication.GetOrCreate(setting);
			
			ua.AfterLogin -= new AfterLoginEventHandler(AfterLoginInitialize);
			ua.AfterLogin += new AfterLoginEventHandler(AfterLoginInitialize);
			
			if (OnInitializeDBSetting != null) {
				OnInitializeDBSetting(dbSetting);
			}

            // The scripted hook runs after the event subscribers and receives the same setting;
            // its parameter type comes from the runtime type of dbSetting.
            ScriptManager.CreateObject(dbSetting, "Startup").RunMethod("OnInitializeDBSetting", new Type[] { dbSetting.GetType() }, new object[] { dbSetting });
		}
		
		private void AfterLoginInitialize(DBSetting dbSetting)
		{
			PlugInManager.DefaultPlugInManager.ExecuteLoadedPlugInsAfterLoginEvent();
		}
	}
}
