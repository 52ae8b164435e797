/*
 * Holds the full company profile as one DataRow and exposes its fields as DBString properties,
 * with an optional file cache kept in step by a change counter. Load reads the Profile counter
 * from ChangeCount and restores the cached table and counter when caching is on. It runs
 * InternalLoad and rewrites the cache only when the counter differs or the table has no rows. The
 * SQL subclass fills the table from vCompanyProfile and stamps each row with the local currency
 * code and symbol from GeneralSetting.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Localization;
using System.IO;
using System.Runtime.Serialization.Formatters.Soap;
using System.Drawing;

using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Settings;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Common {
	public class CompanyProfile {
    protected const string CACHE_FILENAME = "CompanyProfile.Data";
    
    protected DBSetting myDBSetting;
		protected DataRow myRow;
		/// <summary>
		/// Counter value the current table was loaded for; it is set to -1 after a cache miss,
		/// which no non-negative server counter can match, so the next comparison forces a reload.
		/// </summary>
		protected int myLastChangeCount;
		protected DataTable myCompanyProfileTable;

		internal CompanyProfile() {
			myCompanyProfileTable = new DataTable("CompanyProfile");
		}
	
    /// <summary>
    /// Returns the live table object; a Load that restores the cache swaps in a different table, so
    /// a reference taken earlier can go stale.
    /// </summary>
    public DataTable CompanyProfileTable {
      get { return myCompanyProfileTable; }
    }

		public static CompanyProfile Create(DBSetting aDbSetting) {
			CompanyProfile profile;
			if (aDbSetting.ServerType == DBServerType.SQL) {
				profile = new CompanyProfileSQL();
			}
			else
				throw new ArgumentException("Server type: " + aDbSetting.ServerType + " not supported.");

			profile.myDBSetting = aDbSetting;
			profile.Load();
			return profile;
		}

    /// <summary>
    /// Removes the cache file under PrivateCachingDataPath; the next Load with caching on then
    /// finds no cache and rereads the database.
    /// </summary>
    public static void ClearCache(DBSetting dbSetting) {
      System.IO.File.Delete(dbSetting.PrivateCachingDataPath + @"\" + CACHE_FILENAME);
    }

		public void Refresh() {
			this.Load();
		}

    /// <summary>
    /// With caching off this returns at once and leaves myLastChangeCount and the previous table
    /// untouched, so an in-memory Refresh still skips the query while the counter is unchanged.
    /// </summary>
    private void InitCacheData() {
      if (!CYDETOR.Application.ThreadForm.CacheData)
        return;
      CompanyProfileCacheData data = (CompanyProfileCacheData)PersistenceUtil.LoadCacheData(myDBSetting, CACHE_FILENAME);
      if (data != null) {
        myLastChangeCount = data.ChangeCount;
        myCompanyProfileTable = data.Table;
      }
      else
        myLastChangeCount = -1;
    }

    private void SaveCacheData() {
      if (!CYDETOR.Application.ThreadForm.CacheData)
        return;
			CompanyProfileCacheData data = new CompanyProfileCacheData();
      data.ChangeCount = this.myLastChangeCount;
			data.Table = myCompanyProfileTable;
			PersistenceUtil.SaveCacheData(myDBSetting, data, CACHE_FILENAME);
    }

		protected void Load() {
			// The counter is read before the cache is restored, so the server's current value is
			// compared with the value saved alongside the cached table. Example: cache saved at 5,
			// server at 5, rows present, so the cached table is used; with the server at 6,
			// InternalLoad runs and the cache is rewritten with 6.
			int changeCount = ChangeCount.Create(myDBSetting).GetCompanyProfileChangeCount();
      InitCacheData();
      if (changeCount != myLastChangeCount || myCompanyProfileTable.Rows.Count == 0) {
        myLastChangeCount = changeCount;
        InternalLoad();
        SaveCacheData();
      }
			// The reload condition covers an empty table, and the SQL InternalLoad adds a blank
			// row when the view returns none, so row 0 exists here.
			myRow = myCompanyProfileTable.Rows[0];
		}

	protected virtual void InternalLoad() {}


		public DBString CompanyName { 
			get { return Convert.ToDBString(myRow["CompanyName"]); }
		}
		
		public DBString RegisterNo { 
			get { return Convert.ToDBString(myRow["RegisterNo"]); }
		}
		
		public DBString CompanyNameWithRemark { 
			get { return Convert.ToDBString(myRow["CompanyNameWithRemark"]); }
		}
		
		public DBString CompanyNameWithRegisterNo { 
			get { return Convert.ToDBString(myRow["CompanyNameWithRegisterNo"]); }
		}
		
		public DBString Remark { 
			get { return Convert.ToDBString(myRow["Remark"]); }
		}
		
		/// <summary>
		/// RemarkColor is optional in the view; when it is absent the fallback is the ARGB value of
		/// white, which as an int is -1.
		/// </summary>
		public int RemarkColor {
			get {
                if (myRow.Table.Columns.IndexOf("RemarkColor") >= 0) {
                    return System.Convert.ToInt32(myRow["RemarkColor"]);
                }
                else {
                    return Color.White.ToArgb();
                }
			}
		}
				
		public DBString Address1 {
			get { return Convert.ToDBString(myRow["Address1"]); }
		}
		
		public DBString Address2 {
			get { return Convert.ToDBString(myRow["Address2"]); }
		}
		
		public DBString Address3 {
			get { return Convert.ToDBString(myRow["Address3"]); }
		}
		
		public DBString Address4 {
			get { return Convert.ToDBString(myRow["Address4"]); }
		}
		
		public DBString PostCode {
			get { return Convert.ToDBString(myRow["PostCode"]); }
		}
			
		public DBString DeliverAddr1 { 
			get { return Convert.ToDBString(myRow["DeliverAddr1"]); }
		}
		
		public DBString DeliverAddr2 { 
			get { return Convert.ToDBString(myRow["DeliverAddr2"]); }
		}
		
		public DBString DeliverAddr3 { 
			get { return Convert.ToDBString(myRow["DeliverAddr3"]); }
		}
		
		public DBString DeliverAddr4 { 
			get { return Convert.ToDBString(myRow["DeliverAddr4"]); }
		}
		
		public DBString DeliverPostCode { 
			get { return Convert.ToDBString(myRow["DeliverPostCode"]); }
		}
		
		public DBString DeliverPhone1 { 
			get { return Convert.ToDBString(myRow["DeliverPhone1"]); }
		}
		
		public DBString DeliverFax1 {
			get { return Convert.ToDBString(myRow["DeliverFax1"]); }
		}
		
		public DBString DeliverContact {
			get { return Convert.ToDBString(myRow["DeliverContact"]); }
		}
				
		public DBString Attention {
			get { return Convert.ToDBString(myRow["Attention"]); }
		}
		
		public DBString Contact {
			get { return Convert.ToDBString(myRow["Contact"]); }
		}
		
		public DBString Phone1 {
			get { return Convert.ToDBString(myRow["Phone1"]); }
		}
							
		public DBString Phone2 {
			get { return Convert.ToDBString(myRow["Phone2"]); }
		}
					
		public DBString Fax1 {
			get { return Convert.ToDBString(myRow["Fax1"]); }
		}
				
		public DBString Fax2 {
			get { return Convert.ToDBString(myRow["Fax2"]); }
		}
		
		public DBString NatureOfBusiness {
			get { return Convert.ToDBString(myRow["NatureOfBusiness"]); }
		}
		
		public DBString EmailAddress {
			get { return Convert.ToDBString(myRow["EmailAddress"]); }
		}
		
		public DBString ReportHeader {
			get { return Convert.ToDBString(myRow["ReportHeader"]); }
		}
		
		public DBString SelfBilledApprovalNo {
			get { return Convert.ToDBString(myRow["SelfBilledApprovalNo"]); }
		}
	}

	public class CompanyProfileSQL : CompanyProfile {

		protected override void InternalLoad() {
			myCompanyProfileTable.Clear();
			myDBSetting.LoadDataTable(myCompanyProfileTable, "SELECT * FROM vCompanyProfile", false);
			// These columns are added only if the view does not already supply them, and Clear
			// keeps columns, so repeated loads do not add them twice.
			if (myCompanyProfileTable.Columns.IndexOf("LocalCurrencyCode") < 0)
				myCompanyProfileTable.Columns.Add("LocalCurrencyCode", Type.GetType("System.String"));
			if (myCompanyProfileTable.Columns.IndexOf("LocalCurrencySymbol") < 0)
				myCompanyProfileTable.Columns.Add("LocalCurrencySymbol", Type.GetType("System.String"));
			if (myCompanyProfileTable.Rows.Count == 0) {
				DataRow row = myCompanyProfileTable.NewRow();
				myCompanyProfileTable.Rows.Add(row);
			}
			// Currency values come from GeneralSetting, not from the profile view, so they are
			// rewritten on each reload and saved into the cache with the table.
			GeneralSetting generalSetting = GeneralSetting.GetOrCreate(myDBSetting);
			foreach (DataRow row in myCompanyProfileTable.Rows) {
				row["LocalCurrencyCode"] = generalSetting.LocalCurrencyCode;
				row["LocalCurrencySymbol"] = generalSetting.LocalCurrencySymbol;
				row.EndEdit();
			}
		}
						
	}

  /// <summary>
  /// The ChangeCount stored here with the table is what Load compares against the server counter
  /// after reading the cache.
  /// </summary>
  [Serializable]
  public class CompanyProfileCacheData : CustomSetting {
    public int ChangeCount;
		public DataTable Table;
  }
}
