using System;
using System.Data;
using System.Collections;
using System.Globalization;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex.GL.FinancialReport.Model;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.GL.FinancialReport
{
	/// <summary>
	/// Account Inquiry
	/// </summary>
	public abstract class AccountInquiry
	{
		/// <summary>
		/// Each table is loaded lazily by its property on first access and kept for the life of
		/// this instance. Later changes in the database are not seen.
		/// </summary>
		private DataTable myGLMastTable;
		private DataTable myAccTypeTable;
		private DataTable myReportCategoryTable;
		private DataTable myAssetLinkTable;
		/// <summary>
		/// Bank transaction tables keyed by CacheKey, so repeated cash flow calls with the same
		/// dimensions and dates reuse one load.
		/// </summary>
		private Hashtable myCache1 = new Hashtable();
		private DataTable myProjectTable;
		private DataTable myDepartmentTable;

		#region Abstract methods
		/// <summary>
		/// Load GLMast table
		/// </summary>
		/// <returns>GLMast table</returns>
		/// <remarks>
		/// The following columns are required:
		/// AccNo VARCHAR
		/// ParentAccNo VARCHAR
		/// AccType VARCHAR
		/// SpecialAccType VARCHAR
		/// CashFlowCategory VARCHAR
		/// </remarks>
		protected abstract DataTable LoadGLMastTable();

		/// <summary>
		/// Load AccType table
		/// </summary>
		/// <returns>AccType table</returns>
		/// <remarks>
		/// The following columns are required:
		/// AccType VARCHAR
		/// IsBSType BIT
		/// </remarks>
		protected abstract DataTable LoadAccTypeTable();

		/// <summary>
		/// Load ReportCategory table
		/// </summary>
		/// <returns>ReportCategory table</returns>
		/// <remarks>
		/// The following columns are required:
		/// ReportCategory VARCHAR
		/// Accounts TEXT
		/// </remarks>
		protected abstract DataTable LoadReportCategoryTable();

		/// <summary>
		/// Load AssetLink table
		/// </summary>
		/// <returns>AssetLink table</returns>
		/// <remarks>
		/// The following columns are required:
		/// AssetAccNo VARCHAR
		/// AssetDeprnAccNo VARCHAR
		/// </remarks>
		protected abstract DataTable LoadAssetLinkTable();

		/// <summary>
		/// Load all bank account transaction
		/// </summary>
		/// <param name="project">Project</param>
		/// <param name="department">Department</param>
		/// <param name="startDate">Start Date</param>
		/// <param name="endDate">End Date</param>
		/// <returns>Bank account transaction</returns>		
		/// <remarks>
		/// The following columns are required:
		/// AccNo VARCHAR
		/// DR MONEY
		/// CR MONEY
		/// HomeDR MONEY
		/// HomeCR MONEY
		/// </remarks>
		protected abstract DataTable LoadBankTransaction(Dimension project, Dimension department, DateTime startDate, DateTime endDate);

		/// <summary>
		/// Load GLProject table
		/// </summary>
		/// <returns>GLProject table</returns>
		protected abstract DataTable LoadProjectTable();

		/// <summary>
		/// Load Department table
		/// </summary>
		/// <returns>Department table</returns>
		protected abstract DataTable LoadDepartmentTable();
		#endregion

		#region Properties
		/// <summary>
		/// Get GLMast table
		/// </summary>
		public DataTable GLMastTable
		{
			get
			{
				if (myGLMastTable == null)
				{
					myGLMastTable = this.LoadGLMastTable();
				}
				return myGLMastTable;
			}
		}

		/// <summary>
		/// Get AccType table
		/// </summary>
		public DataTable AccTypeTable
		{
			get
			{
				if (myAccTypeTable == null)
				{
					myAccTypeTable = this.LoadAccTypeTable();
				}
				return myAccTypeTable;
			}
		}

		/// <summary>
		/// Get ReportCategory table
		/// </summary>
		public DataTable ReportCategoryTable
		{
			get
			{
				if (myReportCategoryTable == null)
				{
					myReportCategoryTable = this.LoadReportCategoryTable();
				}
				return myReportCategoryTable;
			}
		}

		/// <summary>
		/// Get AssetLink table
		/// </summary>
		public DataTable AssetLinkTable
		{
			get
			{
				if (myAssetLinkTable == null)
				{
					myAssetLinkTable = this.LoadAssetLinkTable();
				}
				return myAssetLinkTable;
			}
		}

		/// <summary>
		/// Get Project table
		/// </summary>
		protected DataTable Project
		{
			get
			{
				if (myProjectTable == null)
				{
					myProjectTable = this.LoadProjectTable();
				}
				return myProjectTable;
			}
		}

		/// <summary>
		/// Get Department table
		/// </summary>
		protected DataTable Department
		{
			get
			{
				if (myDepartmentTable == null)
				{
					myDepartmentTable = this.LoadDepartmentTable();
				}
				return myDepartmentTable;
			}
		}
		#endregion

		/// <summary>
		/// Create an instance of Account Inquiry from the database setting
		/// </summary>
		/// <param name="dbSetting">Database setting</param>
		/// <returns>Instance of account inquiry</returns>
		/// <exception cref="ArgumentNullException">dbSetting is null</exception>
		/// <exception cref="ArgumentException">Database setting contains invalid data</exception>
		public static AccountInquiry Create(DBSetting dbSetting)
		{
			// Only MSSQL settings yield an instance; any other server type fails here rather than
			// when the inquiry is first used.
			if (dbSetting == null)
				throw new ArgumentNullException("setting");

			if (dbSetting.ServerType == DBServerType.MSSQL)
				return new SqlAccountInquiry(dbSetting);

			throw new ArgumentException("Server type: " + dbSetting.ServerType + " is not supported.");
		}

		#region Public methods
		/// <summary>
		/// Check if an account is exist
		/// </summary>
		/// <param name="accNo">Account number</param>
		/// <returns>true if account is exist, false otherwise</returns>
		/// <exception cref="ArgumentNullException">accNo is null</exception>
		public bool IsAccountExist(string accNo)
		{
			if (accNo == null)
				throw new ArgumentNullException("accNo");

			// Rows.Find needs a primary key on GLMastTable, presumably AccNo. Without one it
			// throws instead of returning false.
			DataRow row = this.GLMastTable.Rows.Find(accNo);
			return row != null;
		}

		/// <summary>
		/// Check if a account type is exist
		/// </summary>
		/// <param name="accountType">Account type</param>
		/// <returns>true if account type is exist, false otherwise</returns>
		/// <exception cref="ArgumentNullException">accountType is null</exception>
		public bool IsAccountTypeExist(string accountType)
		{
			if (accountType == null)
				throw new ArgumentNullException("accountType");

			DataRow row = this.AccTypeTable.Rows.Find(accountType);
			return row != null;
		}

		/// <summary>
		/// Check if ia report category exist
		/// </summary>
		/// <param name="reportCategory">Report category</param>
		/// <returns>true if report category is exist, false otherwise</returns>
		/// <exception cref="ArgumentNullException">reportCategory is null</exception>
		public bool IsReportCategoryExist(string reportCategory)
		{
			if (reportCategory == null)
				throw new ArgumentNullException("reportCategory");

			DataRow row = this.ReportCategoryTable.Rows.Find(reportCategory);
			return row != null;
		}

		/// <summary>
		/// Get a list of accounts from account type
		/// </summary>
		/// <param name="accountType">Account type</param>
		/// <returns>Accounts under the account type</returns>
		/// <exception cref="ArgumentNullException">accountType is null</exception>
		public DataTable GetAccountTypeAccounts(string accountType)
		{
			if (accountType == null)
				throw new ArgumentNullException("accountType");

			DataTable table = this.GLMastTable.Clone();
			// AccType is quoted through ToSingleQuoteString so a quote inside the value does not
			// break the Select filter.
			DataRow[] rows = this.GLMastTable.Select("AccType='" + StringHelper.ToSingleQuoteString(accountType) + "'");
			for (int i = 0; i < rows.Length; i++)
			{
				table.ImportRow(rows[i]);
			}
			return table;
		}

		/// <summary>
		/// Get a list of accounts from a report category
		/// </summary>
		/// <param name="reportCategory">Report category</param>
		/// <returns>Accounts under the report category</returns>
		/// <exception cref="ArgumentNullException">reportCategory is null</exception>
		public DataTable GetReportCategoryAccounts(string reportCategory)
		{
			if (reportCategory == null)
				throw new ArgumentNullException("reportCategory");

			DataRow row = this.ReportCategoryTable.Rows.Find(reportCategory);
			if (row == null)
			{
				// An unknown category and a category with an empty Accounts list both give an
				// empty table with the GLMast schema.
				return this.GLMastTable.Clone();
			}

			string accounts = row["Accounts"].ToString();
			if (accounts.Length == 0)
			{
				return this.GLMastTable.Clone();
			}

			// Accounts holds one account number per line. GetAccounts ignores numbers not in
			// GLMast and adds each account's sub-accounts.
			string[] accArray = accounts.Split('\n');
			return GetAccounts(accArray);
		}

		/// <summary>
		/// Get a list of accounts from a cashflow category
		/// </summary>
		/// <param name="cashFlowCategory">Cashflow category</param>
		/// <returns>Accounts under the cashflow category</returns>
		/// <exception cref="ArgumentNullException">cashFlowCategory is null</exception>
		public DataTable GetCashFlowCategoryAccounts(string cashFlowCategory)
		{
			if (cashFlowCategory == null)
				throw new ArgumentNullException("cashFlowCategory");

			DataTable table = this.GLMastTable.Clone();
			DataRow[] rows = this.GLMastTable.Select("CashFlowCategory='" + StringHelper.ToSingleQuoteString(cashFlowCategory) + "'");
			for (int i = 0; i < rows.Length; i++)
			{
				table.ImportRow(rows[i]);
			}
			return table;
		}

		/// <summary>
		/// Get accounts for Balance Sheet
		/// </summary>
		/// <returns>Accounts for Balance Sheet</returns>
		public DataTable GetBalanceSheetAccounts()
		{
			DataTable table = this.GLMastTable.Clone();
			foreach (DataRow row in this.GLMastTable.Rows)
			{
				// An account whose AccType has no row in AccTypeTable appears neither here nor in
				// GetProfitLossAccounts.
				DataRow accTypeRow = this.AccTypeTable.Rows.Find(row["AccType"]);
				if (accTypeRow != null && Convert.TextToBoolean(accTypeRow["IsBSType"]))
				{
					table.ImportRow(row);
				}
			}
			return table;
		}

		/// <summary>
		/// Get accounts for group statement
		/// </summary>
		/// <returns>Accounts</returns>
		public DataTable GetBalanceSheetAccountsForGroupStatement()
		{
			DataTable table = this.GLMastTable.Clone();
			foreach (DataRow row in this.GLMastTable.Rows)
			{
				string specialAccType = row["SpecialAccType"].ToString();
				DataRow accTypeRow = this.AccTypeTable.Rows.Find(row["AccType"]);
				// Same as GetBalanceSheetAccounts, but accounts whose SpecialAccType is "SDR" or
				// "SCR" are left out.
				if (accTypeRow != null && Convert.TextToBoolean(accTypeRow["IsBSType"]) && specialAccType != "SDR" && specialAccType != "SCR")
				{
					table.ImportRow(row);
				}
			}
			return table;
		}

		/// <summary>
		/// Get accounts for Profit and Loss 
		/// </summary>
		/// <returns>Profit and Loss accounts</returns>
		public DataTable GetProfitLossAccounts()
		{
			DataTable table = this.GLMastTable.Clone();
			foreach (DataRow row in this.GLMastTable.Rows)
			{
				DataRow accTypeRow = this.AccTypeTable.Rows.Find(row["AccType"]);
				if (accTypeRow != null && !Convert.TextToBoolean(accTypeRow["IsBSType"]))
				{
					table.ImportRow(row);
				}
			}
			return table;
		}

		/// <summary>
		/// Get a list of accounts in a range
		/// </summary>
		/// <param name="fromAccount">From account number</param>
		/// <param name="toAccount">To account number</param>
		/// <returns>Accounts</returns>
		/// <exception cref="ArgumentNullException">fromAccount or toAccount is null</exception>
		public DataTable GetAccounts(string fromAccount, string toAccount)
		{
			if (fromAccount == null)
				throw new ArgumentNullException("fromAccount");
			if (toAccount == null)
				throw new ArgumentNullException("toAccount");

			// The filter compares AccNo as strings, not numbers. For example, "1000" to "1999"
			// also takes "15" and "1500", but not "2".
			DataRow[] rows = this.GLMastTable.Select(
				"AccNo>='" + StringHelper.ToSingleQuoteString(fromAccount) + "'" + 
				" AND AccNo<='" + StringHelper.ToSingleQuoteString(toAccount) + "'");

			ArrayList ary = new ArrayList();
			for (int i = 0; i < rows.Length; i++)
			{
				ary.Add(rows[i]["AccNo"].ToString());
			}

			string[] accNoArray = (string[])ary.ToArray(typeof(string));
			// The range rows are passed through GetAccounts, so sub-accounts are added even when
			// they fall outside the range.
			return GetAccounts(accNoArray);
		}

		/// <summary>
		/// Get a list of accounts
		/// </summary>
		/// <param name="accNo">Account numbers</param>
		/// <returns>Accounts</returns>
		/// <exception cref="ArgumentNullException">accNo is null</exception>
		/// <remarks>
		/// The result will include sub-accounts of the selected account.
		/// </remarks>
		public DataTable GetAccounts(string[] accNo)
		{
			if (accNo == null)
				throw new ArgumentNullException("accNo");

			// Clone copies the schema and primary key, which result.Rows.Find below relies on.
			// Numbers listed twice are imported only once.
			DataTable result = this.GLMastTable.Clone();
			ArrayList validAccNoArray = new ArrayList();
			for (int i = 0; i < accNo.Length; i++)
			{
				DataRow accNoRow = this.GLMastTable.Rows.Find(accNo[i]);
				if (accNoRow != null && result.Rows.Find(accNo[i]) == null)
				{
					// Make sure account does not have parents
					bool hasParent = false;
					string parentAccNo = accNoRow["ParentAccNo"].ToString();
					// Walks up the ParentAccNo chain until it is empty or points to an account
					// missing from GLMast. A requested account whose ancestor is also requested is
					// dropped, because the ancestor's sub-account pass will bring it back. For
					// example, with {"1000","1100"} and 1100 under 1000, only 1000 is kept here.
					while (parentAccNo.Length > 0)
					{
						for (int j = 0; j < accNo.Length; j++)
						{
							// Ancestors are matched case-insensitively against the requested
							// numbers.
							if (string.Compare(accNo[j], parentAccNo, true, CultureInfo.InvariantCulture) == 0)
							{
								hasParent = true;
								break;
							}
						}
						if (hasParent)
							break;

						DataRow parentRow = this.GLMastTable.Rows.Find(parentAccNo);
						if (parentRow == null)
							break;
						parentAccNo = parentRow["ParentAccNo"].ToString();
					}
					if (!hasParent)
					{
						validAccNoArray.Add(accNo[i]);
						result.ImportRow(accNoRow);
					}
				}
			}
			// This runs before AddSubAccounts, so only the top-level rows lose their parent and
			// become roots of the returned tree. Imported sub-accounts keep their ParentAccNo.
			foreach (DataRow row in result.Rows)
			{
				row["ParentAccNo"] = DBNull.Value;
			}
			for (int i = 0; i < validAccNoArray.Count; i++)
			{
				// Each kept account's subtree is added once. Requested descendants were dropped
				// above, so their rows are not imported twice.
				AddSubAccounts(result, (string)validAccNoArray[i]);
			}
			// Marks every imported row and the ParentAccNo edits as unchanged, so callers see no
			// pending changes.
			result.AcceptChanges();
			return result;
		}

		/// <summary>
		/// Depth-first: each child row is imported directly after its parent, then its own children
		/// follow.
		/// </summary>
		private void AddSubAccounts(DataTable table, string accNo)
		{
			DataRow[] rows = this.GLMastTable.Select("ParentAccNo='" + StringHelper.ToSingleQuoteString(accNo) + "'");
			for (int i = 0; i < rows.Length; i++)
			{
				table.ImportRow(rows[i]);
				AddSubAccounts(table, rows[i]["AccNo"].ToString());
			}
		}

		/// <summary>
		/// Get the depreciation expense account of an asset
		/// </summary>
		/// <param name="accNo">Asset account</param>
		/// <returns>Depreciation expense account of the asset. null if account not found.</returns>
		/// <exception cref="ArgumentNullException">accNo is null</exception>
		public string GetAssetDeprnAccount(string accNo)
		{
			if (accNo == null)
				throw new ArgumentNullException("accNo");

			// Only the first matching link is used. Null means the asset account has no link row.
			DataRow[] drs = this.AssetLinkTable.Select("AssetAccNo='" + StringHelper.ToSingleQuoteString(accNo) + "'");
			if (drs.Length == 0)
				return null;

			return drs[0]["AssetDeprnAccNo"].ToString();
		}
		
		/// <summary>
		/// Exclude accounts and their sub-accounts from the accounts
		/// </summary>
		/// <param name="table">Accounts</param>
		/// <param name="excludeAccounts">List of account numbers to exclude</param>
		/// <exception cref="ArgumentNullException">table is null</exception>
		public void ExcludeAccounts(DataTable table, string[] excludeAccounts)
		{
			if (table == null)
				throw new ArgumentNullException("table");
			// A null exclusion list leaves the table untouched. A null table is rejected first.
			if (excludeAccounts == null)
				return;

			ArrayList accNoList = new ArrayList();
			for (int i = 0; i < excludeAccounts.Length; i++)
			{
				// Numbers not found in GLMast are ignored. The AccNo stored in GLMast is used, not
				// the caller's text.
				DataRow excludeRow = this.GLMastTable.Rows.Find(excludeAccounts[i]);
				if (excludeRow != null)
				{
					string accNo = excludeRow["AccNo"].ToString();
					accNoList.Add(accNo);
					FindSubAccounts(accNoList, accNo);
				}
			}
			// Matching rows are gathered first and removed afterwards. Overlapping exclusions,
			// such as an account and its parent, would otherwise list the same row twice, and
			// Remove is called only once per row.
			ArrayList validRows = new ArrayList();
			for (int i = 0; i < accNoList.Count; i++)
			{
				// table must have a primary key on the account number for Find to work.
				DataRow tableRow = table.Rows.Find(accNoList[i]);
				if (tableRow != null && !validRows.Contains(tableRow))
				{
					validRows.Add(tableRow);
				}
			}
			for (int i = 0; i < validRows.Count; i++)
			{
				table.Rows.Remove((DataRow)validRows[i]);
			}
		}

		private void FindSubAccounts(ArrayList ary, string accNo)
		{
			DataRow[] rows = this.GLMastTable.Select("ParentAccNo='" + StringHelper.ToSingleQuoteString(accNo) + "'");
			for (int i = 0; i < rows.Length; i++)
			{
				string subAccNo = rows[i]["AccNo"].ToString();
				ary.Add(subAccNo);
				FindSubAccounts(ary, subAccNo);
			}
		}

		/// <summary>
		/// Get net cash flow (CR-DR) for an account with specified time range
		/// </summary>
		/// <param name="accNo">Account number</param>
		/// <param name="project">Project code range</param>
		/// <param name="department">Department code range</param>
		/// <param name="startDate">Start date</param>
		/// <param name="endDate">End date</param>
		/// <returns>Net cash flow (CR-DR)</returns>
		/// <exception cref="ArgumentNullException">accNo is null</exception>
		/// <exception cref="ArgumentNullException">project is null</exception>
		/// <exception cref="ArgumentNullException">department is null</exception>
		public Money GetNetCashFlow(string accNo, Dimension project, Dimension department, DateTime startDate, DateTime endDate)
		{
			if (accNo == null)
				throw new ArgumentNullException("accNo");
			if (project == null)
				throw new ArgumentNullException("project");
			if (department == null)
				throw new ArgumentNullException("department");

			decimal dr = 0m;
			decimal cr = 0m;
			decimal homedr = 0m;
			decimal homecr = 0m;
			this.GetCashFlow(accNo, project, department, startDate, endDate, ref dr, ref cr, ref homedr, ref homecr);

			// Credits minus debits, in both transaction and home amounts. For example, DR 300 and
			// CR 500 give 200.
			return new Money(cr - dr, homecr - homedr);
		}

		/// <summary>
		/// Get positive cash flow for an account with specified time range
		/// </summary>
		/// <param name="accNo">Account number</param>
		/// <param name="project">Project code range</param>
		/// <param name="department">Department code range</param>
		/// <param name="startDate">Start date</param>
		/// <param name="endDate">End date</param>
		/// <returns>Positive cash flow</returns>
		/// <exception cref="ArgumentNullException">accNo is null</exception>
		/// <exception cref="ArgumentNullException">project is null</exception>
		/// <exception cref="ArgumentNullException">department is null</exception>
		public Money GetPositiveCashFlow(string accNo, Dimension project, Dimension department, DateTime startDate, DateTime endDate)
		{
			if (accNo == null)
				throw new ArgumentNullException("accNo");
			if (project == null)
				throw new ArgumentNullException("project");
			if (department == null)
				throw new ArgumentNullException("department");

			decimal dr = 0m;
			decimal cr = 0m;
			decimal homedr = 0m;
			decimal homecr = 0m;
			this.GetCashFlow(accNo, project, department, startDate, endDate, ref dr, ref cr, ref homedr, ref homecr);

			// Only the credit side is returned, so debits do not reduce it.
			return new Money(cr, homecr);
		}

		/// <summary>
		/// Get negative cash flow for an account with specified time range
		/// </summary>
		/// <param name="accNo">Account number</param>
		/// <param name="project">Project code range</param>
		/// <param name="department">Department code range</param>
		/// <param name="startDate">Start date</param>
		/// <param name="endDate">End date</param>
		/// <returns>Negative cash flow</returns>
		/// <exception cref="ArgumentNullException">accNo is null</exception>
		/// <exception cref="ArgumentNullException">project is null</exception>
		/// <exception cref="ArgumentNullException">department is null</exception>
		public Money GetNegativeCashFlow(string accNo, Dimension project, Dimension department, DateTime startDate, DateTime endDate)
		{
			if (accNo == null)
				throw new ArgumentNullException("accNo");
			if (project == null)
				throw new ArgumentNullException("project");
			if (department == null)
				throw new ArgumentNullException("department");

			decimal dr = 0m;
			decimal cr = 0m;
			decimal homedr = 0m;
			decimal homecr = 0m;
			this.GetCashFlow(accNo, project, department, startDate, endDate, ref dr, ref cr, ref homedr, ref homecr);

			// Only the debit side is returned, as a positive amount.
			return new Money(dr, homedr);
		}

		private void GetCashFlow(string accNo, Dimension project, Dimension department, DateTime startDate, DateTime endDate, 
			ref decimal dr, ref decimal cr, ref decimal homedr, ref decimal homecr)
		{
			// Transactions are loaded once per project, department and date combination, then kept
			// for the life of this instance.
			CacheKey key = new CacheKey(project, department, startDate, endDate);
			DataTable table;
			if (this.myCache1.ContainsKey(key))
			{
				table = this.myCache1[key] as DataTable;
			}
			else
			{
				table = this.LoadBankTransaction(project, department, startDate, endDate);
				this.myCache1.Add(key, table);
			}

			// Sums the account and all its sub-accounts. An account missing from GLMast, or with
			// no transaction row, leaves all four totals unchanged.
			ArrayList accNoList = this.GetAllSubAccounts(accNo);
			for (int i = 0; i < accNoList.Count; i++)
			{
				accNo = accNoList[i].ToString();
				// The loaded transaction table needs a primary key on AccNo for this lookup.
				DataRow row = table.Rows.Find(accNo);
				if (row != null)
				{
					dr += Convert.ToDecimal(row["DR"]);
					cr += Convert.ToDecimal(row["CR"]);
					homedr += Convert.ToDecimal(row["HomeDR"]);
					homecr += Convert.ToDecimal(row["HomeCR"]);
				}
			}
		}

		/// <summary>
		/// Key for myCache1. Equality compares both dimensions with IsSame and both dates.
		/// </summary>
		private class CacheKey
		{
			private Dimension Project;
			private Dimension Department;			
			private DateTime StartDate;
			private DateTime EndDate;

			public CacheKey(Dimension project, Dimension department, DateTime startDate, DateTime endDate)
			{
				// The dimensions are copied, so later changes by the caller to the passed objects
				// do not alter a key already stored in the cache.
				this.Project = CloneDimension(project);
				this.Department = CloneDimension(department);
				this.StartDate = startDate;
				this.EndDate = endDate;
			}

			private static Dimension CloneDimension(Dimension d)
			{
				Dimension result = new Dimension();
				result.Type = d.Type;
				// Only Range bounds and Custom entries are copied. Any other type carries just its
				// Type.
				if (d.Type == DimensionType.Range)
				{
					result.From = d.From;
					result.To = d.To;
				}
				else if (d.Type == DimensionType.Custom)
				{
					for (int i = 0; i < d.Count; i++)
					{
						result.Add(d[i]);
					}
				}
				return result;
			}

			public override int GetHashCode()
			{
				// Uses only the dimension types and the dates. Keys that differ only in range
				// bounds or list entries share a hash value and are separated by Equals.
				return Project.Type.GetHashCode() ^
					Department.Type.GetHashCode() ^
					StartDate.GetHashCode() ^
					EndDate.GetHashCode();
			}

			public override bool Equals(object obj)
			{
				if (obj == null || this.GetType() != obj.GetType())
					return false;

				CacheKey cacheKey = (CacheKey)obj;
				return cacheKey.Department.IsSame(this.Department) &&
					cacheKey.Project.IsSame(this.Project) &&
					cacheKey.StartDate.Equals(this.StartDate) &&
					cacheKey.EndDate.Equals(this.EndDate);
			}
		}

		/// <summary>
		/// Get all sub accounts
		/// </summary>
		public ArrayList GetAllSubAccounts(string accNo)
		{
			ArrayList ary = new ArrayList();
			DataRow row = this.GLMastTable.Rows.Find(accNo);
			if (row != null)
			{
				// The AccNo from GLMast is used from here on, not the caller's text.
				accNo = row["AccNo"].ToString();
				ary.Add(accNo);
				FindSubAccounts(ary, accNo);
			}
			return ary;
		}
		#endregion
	}
}
