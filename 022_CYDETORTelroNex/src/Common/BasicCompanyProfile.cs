/*
 * Loads the company's profile row and exposes its fields as read-only DBString properties, adding
 * two display columns that join the name with the remark or with the registration number. Create
 * picks the SQL subclass, stores the DBSetting and only then loads, because InternalLoad reads
 * myDBSetting. Load and Refresh both rerun InternalLoad and then rebind myRow to row 0, so the
 * properties read the first row of the latest load.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Localization;
using CYDETOR.TelroNex;

using CYDETOR.Data;
using CYDETOR.TelroNex.Authentication;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Common {
	public class BasicCompanyProfile {
		protected DBSetting myDBSetting;
		protected DataRow myRow;
		protected DataTable myCompanyProfileTable;

		internal BasicCompanyProfile() {
			myCompanyProfileTable = new DataTable("BasicCompanyProfile");
		}
	
		public static BasicCompanyProfile Create(DBSetting aDbSetting) {
			BasicCompanyProfile profile;
			if (aDbSetting.ServerType == DBServerType.SQL) {
				profile = new BasicCompanyProfileSQL();
			}
			else
				throw new ArgumentException("Server type: " + aDbSetting.ServerType + " not supported.");

			profile.myDBSetting = aDbSetting;
			profile.Load();
			return profile;
		}

		public void Refresh() {
			this.Load();
		}

		protected void Load() {
			InternalLoad();
			myRow = myCompanyProfileTable.Rows[0];
		}

		protected virtual void InternalLoad() {
			
		}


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
								
		public DBString Address1 {
			get { return Convert.ToDBString(myRow["Address1"]); }
		}
		
		public DBString ReportHeader {
			get { return Convert.ToDBString(myRow["ReportHeader"]); }
		}
		

		public class BasicCompanyProfileSQL : BasicCompanyProfile {

			protected override void InternalLoad() {
				myCompanyProfileTable.Clear();
				myDBSetting.LoadDataTable(myCompanyProfileTable, "SELECT CompanyName, RegisterNo, Remark, ReportHeader, Address1 FROM [Profile]", false);
				// The table object is reused across Refresh calls and keeps its columns after
				// Clear, so the derived columns are added only when missing; adding one a second
				// time would throw a duplicate-column error.
				if (!myCompanyProfileTable.Columns.Contains("CompanyNameWithRemark"))
					myCompanyProfileTable.Columns.Add("CompanyNameWithRemark", typeof(string));
				if (!myCompanyProfileTable.Columns.Contains("CompanyNameWithRegisterNo"))
					myCompanyProfileTable.Columns.Add("CompanyNameWithRegisterNo", typeof(string));

				// An empty Profile table gets one blank row so that Load can still bind Rows[0].
				if (myCompanyProfileTable.Rows.Count == 0) {
					DataRow row = myCompanyProfileTable.NewRow();
					myCompanyProfileTable.Rows.Add(row);
				}
				DataRow drCompany = myCompanyProfileTable.Rows[0];
				// Example: CompanyName Acme with Remark HQ gives "Acme [HQ]", and RegisterNo 123
				// gives "Acme (123)" below; an empty or DBNull value, which prints as empty,
				// leaves just the name.
				if (drCompany["Remark"].ToString().Length == 0)
					drCompany["CompanyNameWithRemark"] = drCompany["CompanyName"]; 
				else
					drCompany["CompanyNameWithRemark"] = string.Format("{0} [{1}]", drCompany["CompanyName"].ToString(), drCompany["Remark"].ToString());
				if (drCompany["RegisterNo"].ToString().Length == 0)
					drCompany["CompanyNameWithRegisterNo"] = drCompany["CompanyName"]; 
				else
					drCompany["CompanyNameWithRegisterNo"] = string.Format("{0} ({1})", drCompany["CompanyName"].ToString(), drCompany["RegisterNo"].ToString());
			}
							
		}

	}
}
