using System;
using System.Collections;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Misc;
using System.Globalization;
using CYDETOR.TelroNex.Consolidate;

namespace CYDETOR.TelroNex.ConsolidateFR 
{
	/// <summary>
	/// Provide account inquiry functions.
	/// </summary>
	public abstract class AccountInquiry 
	{
		/// <summary>
		/// Each table is loaded once on first use and then kept for the life of this object, so
		/// later changes in the books are not seen.
		/// </summary>
		private DataTable myGLMastTable;
		private DataTable myAccTypeTable;
		private DataTable myReportCategoryTable;
		private DataTable myAssetLinkTable;
		private DataTable myProjectTable;
		private DataTable myDepartmentTable;
		/// <summary>
		/// Bank transaction totals keyed by CacheKey, so repeated cash flow calls for the same
		/// project, department, dates and book query the database once.
		/// </summary>
		private Hashtable myCache1 = new Hashtable();
		
		/// <summary>
		/// Load GL master.
		/// </summary>
		protected abstract DataTable LoadGLMastTable();
		
		/// <summary>
		/// Load account type.
		/// </summary>
		protected abstract DataTable LoadAccTypeTable();
		
		/// <summary>
		/// Load report category.
		/// </summary>
		protected abstract DataTable LoadReportCategoryTable();
		
		/// <summary>
		/// Load asset link.
		/// </summary>
		protected abstract DataTable LoadAssetLinkTable();
		
		/// <summary>
		/// Load bank transaction.
		/// </summary>
		/// <param name="project">Project</param>
		/// <param name="department">Department</param>
		/// <param name="startDate">Start date</param>
		/// <param name="endDate">End date</param>
		/// <param name="accountBookKey">Account book key</param>
		/// <returns>Bank transaction</returns>
		protected abstract DataTable LoadBankTransaction(CYDETOR.TelroNex.GL.Dimension project, CYDETOR.TelroNex.GL.Dimension department, DateTime startDate, DateTime endDate, long accountBookKey);

		/// <summary>
		/// Load project table.
		/// </summary>
		protected abstract DataTable LoadProjectTable();
		
		/// <summary>
		/// Load department table.
		/// </summary>
		protected abstract DataTable LoadDepartmentTable();
		
		/// <summary>
		/// Gets a system wide GL master table.
		/// </summary>
		/// <value>None.</value>
		public DataTable GLMastTable 
		{
			get 
			{
				// Lazy load; a loader that returns null causes a reload on the next access.
				if (myGLMastTable == null) 
				{
					myGLMastTable = LoadGLMastTable();
				}
				
				return myGLMastTable;
			}
		}
		
		/// <summary>
		/// Gets a system wide account type table.
		/// </summary>
		/// <value>None.</value>
		public DataTable AccTypeTable 
		{
			get 
			{
				if (myAccTypeTable == null) 
				{
					myAccTypeTable = LoadAccTypeTable();
				}
				
				return myAccTypeTable;
			}
		}
		
		/// <summary>
		/// Gets a system wide report category table.
		/// </summary>
		/// <value>None.</value>
		public DataTable ReportCategoryTable 
		{
			get 
			{
				if (myReportCategoryTable == null) 
				{
					myReportCategoryTable = LoadReportCategoryTable();
				}
				
				return myReportCategoryTable;
			}
		}

		/// <summary>
		/// Gets a system wide asset link table.
		/// </summary>
		/// <value>None.</value>
		public DataTable AssetLinkTable
		{
			get
			{
				if (myAssetLinkTable == null)
				{
					myAssetLinkTable = LoadAssetLinkTable();
				}

				return myAssetLinkTable;
			}
		}
		
		/// <summary>
		/// Gets system wide project table.
		/// </summary>
		protected DataTable Project 
		{
			get 
			{
				if (myProjectTable == null) 
				{
					myProjectTable = LoadProjectTable();
				}
				
				return myProjectTable;
			}
		}
		
		/// <summary>
		/// Gets system wide department table.
		/// </summary>
		protected DataTable Department 
		{
			get 
			{
				if (myDepartmentTable == null) 
				{
					myDepartmentTable = LoadDepartmentTable();
				}
				
				return myDepartmentTable;
			}
		}
		
		#region Create
		/// <summary>
		/// Create account inquiry.
		/// </summary>
		/// <param name="dbSetting">Database setting</param>
		/// <param name="dbSetting2">Consolidate database setting</param>
		/// <returns>AccountInquiry object</returns>
		public static AccountInquiry Create(DBSetting dbSetting, DBSetting dbSetting2) 
		{
			if (dbSetting == null) 
			{
				// The parameter name in the exception differs from the argument name.
				throw new ArgumentNullException("setting");
			}
			
			if (dbSetting2 == null) 
			{
				throw new ArgumentNullException("setting2");
			}
			
			// Only SQL Server is handled; any other server type throws here.
			switch (dbSetting.ServerType)
			{
				case DBServerType.SQL:
					return new SqlAccountInquiry(dbSetting, dbSetting2);
				default:
					throw new ArgumentException("Server type: " + dbSetting.ServerType + " is not supported.");
			}
		}
		#endregion

		#region IsAccountExist
		/// <summary>
		/// Check whether the specified account existed.
		/// </summary>
		/// <param name="accNo">Account number</param>
		/// <returns>true if the account existed, false otherwise.</returns>
		public bool IsAccountExist(string accNo) 
		{
			if (accNo == null) 
			{
				throw new ArgumentNullException("accNo");
			}
			
			// Rows.Find needs GLMastTable to have a primary key on AccNo; without it this throws.
			return GLMastTable.Rows.Find(accNo) != null;
		}
		#endregion
		
		#region IsAccountTypeExist
		/// <summary>
		/// Check whether the specified account type existed.
		/// </summary>
		/// <param name="accountType">Account type</param>
		/// <returns>true if the specified account type existed, false otherwise.</returns>
		public bool IsAccountTypeExist(string accountType) 
		{
			if (accountType == null) 
			{
				throw new ArgumentNullException("accountType");
			}
			
			return AccTypeTable.Rows.Find(accountType) != null;
		}
		#endregion

		#region IsReportCategoryExist
		/// <summary>
		/// Check whether the specified report category existed.
		/// </summary>
		/// <param name="reportCategory">Report category</param>
		/// <returns>true if the specified report category existed, false otherwise.</returns>
		public bool IsReportCategoryExist(string reportCategory) 
		{
			if (reportCategory == null) 
			{
				throw new ArgumentNullException("reportCategory");
			}
			
			return ReportCategoryTable.Rows.Find(reportCategory) != null;
		}
		#endregion
		
		#region GetAccountTypeAccounts
		/// <summary>
		/// Get all the account that fall undef the specified account type.
		/// </summary>
		/// <param name="accountType">Account type</param>
		/// <returns>All accounts that fall under the specified account type.</returns>
		public DataTable GetAccountTypeAccounts(string accountType) 
		{
			if (accountType == null) 
			{
				throw new ArgumentNullException("accountType");
			}

			DataTable table = GLMastTable.Clone();
			// The value is escaped for the DataTable filter syntax, so a quote in the account type
			// does not break the expression.
			DataRow[] rows = GLMastTable.Select("AccType='" + StringHelper.ToSingleQuoteString(accountType) + "'");
			for (int i = 0; i < rows.Length; i++) 
			{
				table.ImportRow(rows[i]);
			}
			
			return table;
		}
		#endregion
		
		#region GetReportCategoryAccounts
		/// <summary>
		/// Get all the account that fall under the specified report category.
		/// </summary>
		/// <param name="reportCategory">Report category</param>
		/// <returns>All accounts that fall under the specified report category.</returns>
		public DataTable GetReportCategoryAccounts(string reportCategory) 
		{
			if (reportCategory == null) 
			{
				throw new ArgumentNullException("reportCategory");
			}
			
			// Get row that match the category name
			DataRow reportCategoryRow = ReportCategoryTable.Rows.Find(reportCategory);		
			// An unknown category gives an empty table with the GL master schema, not null.
			if (reportCategoryRow == null) 
			{
				// Return an empty table
				return GLMastTable.Clone();
			}
			
			string account = reportCategoryRow["Accounts"].ToString();
			if (account.Length == 0) 
			{
				// Return an empty table
				return GLMastTable.Clone();
			}
						
			// The category stores its accounts as one newline-separated string, for example
			// "1000\n2000" gives two account numbers.
			string[] accNo = account.Split('\n');
			return GetAccounts(accNo);
		}
		#endregion

		#region GetCashFlowCategoryAccounts
		/// <summary>
		/// Get all the account that fall under the specified cash flow category.
		/// </summary>
		/// <param name="cashFlowCategory">Cash flow category</param>
		/// <returns>All accounts that fall under the specified cash flow category.</returns>
		public DataTable GetCashFlowCategoryAccounts(string cashFlowCategory)
		{
			if (cashFlowCategory == null)
			{
				throw new ArgumentNullException("cashFlowCategory");
			}

			DataTable table = GLMastTable.Clone();
			DataRow[] rows = GLMastTable.Select("CashFlowCategory='" + StringHelper.ToSingleQuoteString(cashFlowCategory) + "'");
			for (int i = 0; i < rows.Length; i++)
			{
				table.ImportRow(rows[i]);
			}

			return table;
		}
		#endregion
		
		#region GetBalanceSheetAccounts
		/// <summary>
		/// Get balance sheet account.
		/// </summary>
		/// <returns>Balance sheet accounts.</returns>
		public DataTable GetBalanceSheetAccounts() 
		{
			DataTable result = GLMastTable.Clone();
			foreach (DataRow glmastRow in GLMastTable.Rows) 
			{
				// Accounts whose type is missing from AccTypeTable are left out of both the
				// balance sheet and the profit and loss sets.
				DataRow accTypeRow = AccTypeTable.Rows.Find(glmastRow["AccType"]);
				if (accTypeRow != null && CYDETOR.Data.Convert.TextToBoolean(accTypeRow["IsBSType"])) 
				{
					result.ImportRow(glmastRow);
				}
			}

			return result;
		}
		#endregion
		
		#region GetBalanceSheetAccountsForGroupStatement
		/// <summary>
		/// Get balance sheet accounts for group statement.
		/// </summary>
		/// <returns>Balance sheet accounts</returns>
		public DataTable GetBalanceSheetAccountsForGroupStatement() 
		{
			// Select all GL master first
			DataTable result = GLMastTable.Clone();
			foreach (DataRow glmastRow in GLMastTable.Rows) 
			{
				// Get special account type
				string specialAccType = glmastRow["SpecialAccType"].ToString();
			
				DataRow accTypeRow = AccTypeTable.Rows.Find(glmastRow["AccType"]);
				
				// Check the account type belong to BS or not
				if (accTypeRow != null && CYDETOR.Data.Convert.TextToBoolean(accTypeRow["IsBSType"])) 
				{
					// Ignore SDR and SCR
					if (specialAccType != "SDR" && specialAccType != "SCR") 
					{
						result.ImportRow(glmastRow);
					}
				}
			}

			return result;
		}
		#endregion

		#region GetProfitLossAccounts
		/// <summary>
		/// Get profit and loss account.
		/// </summary>
		/// <returns>Profit and loss accounts</returns>
		public DataTable GetProfitLossAccounts() 
		{
			DataTable result = GLMastTable.Clone();
			foreach (DataRow glmastRow in GLMastTable.Rows) 
			{
				DataRow accTypeRow = AccTypeTable.Rows.Find(glmastRow["AccType"]);
				// Any account type whose IsBSType is false counts as profit and loss.
				if (accTypeRow != null && !CYDETOR.Data.Convert.TextToBoolean(accTypeRow["IsBSType"])) 
				{
					result.ImportRow(glmastRow);
				}
			}

			return result;
		}
		#endregion
		
		#region GetAccounts(string fromAccount, string toAccount)
		/// <summary>
		/// Get all the accounts that located between from account and to accounts.
		/// </summary>
		/// <param name="fromAccount">From account</param>
		/// <param name="toAccount">To account</param>
		/// <returns>Accounts</returns>
		public DataTable GetAccounts(string fromAccount, string toAccount) 
		{
			if (fromAccount == null) 
			{
				throw new ArgumentNullException("fromAccount");
			}
			
			if (toAccount == null) 
			{
				throw new ArgumentNullException("toAccount");
			}
			
			// Get all the rows that are located between both accounts
			DataRow[] rows = GLMastTable.Select("AccNo>='" + StringHelper.ToSingleQuoteString(fromAccount) + "' AND AccNo<='" + StringHelper.ToSingleQuoteString(toAccount) + "'");
			
			ArrayList list = new ArrayList();
			for (int i = 0; i < rows.Length; i++) 
			{
				list.Add(rows[i]["AccNo"].ToString());
			}
			
			// Convert to string array
			string[] accNo = (string[])list.ToArray(typeof(string));
			return GetAccounts(accNo);
		}
		#endregion
		
		#region GetAccounts(string[] accNo)
		/// <summary>
		/// Get all the accounts that match the account numbers.
		/// </summary>
		/// <param name="accNo">Account numbers</param>
		/// <returns>Accounts</returns>
		public DataTable GetAccounts(string[] accNo) 
		{
			if (accNo == null) 
			{
				throw new ArgumentNullException("accNo");
			}

			DataTable result = GLMastTable.Clone();
			ArrayList ary = new ArrayList();
			for (int i = 0; i < accNo.Length; i++) 
			{
				DataRow glmastRow = GLMastTable.Rows.Find(accNo[i]);
				// An account given twice is added only once.
				if (glmastRow != null && result.Rows.Find(accNo[i]) == null) 
				{
					bool found = false;
					
					string parentAccNo = glmastRow["ParentAccNo"].ToString();
					// Walks up the parent chain; if any ancestor is also in accNo, this account is
					// skipped because it will arrive as a sub-account of that ancestor. For
					// example, given 1000 and 1000-01, only 1000 is kept as a root.
					while (parentAccNo.Length > 0) 
					{
						// Check account and parent account with in accNo
						for (int k = 0; k < accNo.Length; k++) 
						{
							if (string.Compare(accNo[k], parentAccNo, true, CultureInfo.InvariantCulture) == 0) 
							{
								found = true;
								break;
							}
						}
						
						if (found) 
						{
							break;
						}

						// Parent not found, then look further
						DataRow parentRow = GLMastTable.Rows.Find(parentAccNo);
						// A parent missing from the GL master ends the walk.
						if (parentRow == null) 
						{
							// No more parent account
							break;
						}
						
						// Get its parent account
						parentAccNo = parentRow["ParentAccNo"].ToString();
					}
					
					if (!found) 
					{
						// No parent account found
						ary.Add(accNo[i]);
						
						result.ImportRow(glmastRow);
					}
				}
			}

			// Clear all the parent account first
			foreach (DataRow row in result.Rows) 
			{
				row["ParentAccNo"] = DBNull.Value;
			}
			
			// Sub-accounts are added after parent links are cleared, so each sub-account keeps its
			// own ParentAccNo.
			for (int i = 0; i < ary.Count; i++) 
			{
				AddSubAccounts(result, (string)ary[i]);
			}
			// Marks every row unchanged so callers see no pending edits.
			result.AcceptChanges();
			
			return result;
		}
		#endregion
		
		#region AddSubAccounts
		private void AddSubAccounts(DataTable table, string accNo) 
		{
			// Recursion has no cycle guard; a parent loop in the GL master would recurse without
			// end.
			DataRow[] rows = GLMastTable.Select("ParentAccNo='" + StringHelper.ToSingleQuoteString(accNo) + "'");
			for (int i = 0; i < rows.Length; i++) 
			{
				table.ImportRow(rows[i]);
				AddSubAccounts(table, rows[i]["AccNo"].ToString());
			}
		}
		#endregion
		
		#region GetAssetDeprnAccount
		/// <summary>
		/// Get asset depreciation account.
		/// </summary>
		/// <param name="accNo">Account number</param>
		/// <returns>Asset deprn account</returns>
		public string GetAssetDeprnAccount(string accNo) 
		{
			if (accNo == null) 
			{
				throw new ArgumentNullException("accNo");
			}
			
			// Only the first matching link is used; no match returns null.
			DataRow[] rows = AssetLinkTable.Select("AssetAccNo='" + StringHelper.ToSingleQuoteString(accNo) + "'");
			if (rows.Length == 0)
			{
				return null;
			}
			
			return rows[0]["AssetDeprnAccNo"].ToString();
		}
		#endregion
		
		#region ExcludeAccounts
		/// <summary>
		/// Exclude accounts. (Including sub-account)
		/// </summary>
		/// <param name="table">Table to be removed</param>
		/// <param name="excludeAccounts">Accounts need to be skipped</param>
		public void ExcludeAccounts(DataTable table, string[] excludeAccounts) 
		{
			if (table == null) 
			{
				throw new ArgumentNullException("table");
			}
			
			// A null exclude list leaves the table untouched.
			if (excludeAccounts != null) 
			{
				// Copy exclude account first
				ArrayList ary = new ArrayList();
				for (int i = 0; i < excludeAccounts.Length; i++) 
				{
					DataRow accNoRow = GLMastTable.Rows.Find(excludeAccounts[i]);
					if (accNoRow != null) 
					{
						string accNo = accNoRow["AccNo"].ToString();
						
						ary.Add(accNo);
						FindSubAccounts(ary, accNo);
					}
				}
				
				// Remove duplicates
				ArrayList duplicates = new ArrayList();
				// An account excluded both directly and as a sub-account is removed only once,
				// because Rows.Remove on an already removed row throws.
				for (int i = 0; i < ary.Count; i++) 
				{
					DataRow accountRow = table.Rows.Find(ary[i]);
					if (accountRow != null) 
					{
						if (!duplicates.Contains(accountRow)) 
						{
							duplicates.Add(accountRow);
						}
					}
				}
				
				for (int i = 0; i < duplicates.Count; i++) 
				{
					table.Rows.Remove((DataRow)duplicates[i]);
				}
			}
		}
		
		private void FindSubAccounts(ArrayList ary, string accNo) 
		{
			DataRow[] rows = GLMastTable.Select("ParentAccNo='" + StringHelper.ToSingleQuoteString(accNo) + "'");
			for (int i = 0; i < rows.Length; i++) 
			{
				string childAccNo = rows[i]["AccNo"].ToString();
				ary.Add(childAccNo);
				FindSubAccounts(ary, childAccNo);
			}
		}
		#endregion

		#region CacheKey
		/// <summary>
		/// Key for myCache1. Dimensions are copied so later changes to the caller's objects do not
		/// change a stored key.
		/// </summary>
		class CacheKey 
		{
			private CYDETOR.TelroNex.GL.Dimension Project;
			private CYDETOR.TelroNex.GL.Dimension Department;
			private DateTime StartDate;
			private DateTime EndDate;
			private long AccountBookKey;
			
			public CacheKey(CYDETOR.TelroNex.GL.Dimension project, CYDETOR.TelroNex.GL.Dimension department, DateTime startDate, DateTime endDate, long accountBookKey) 
			{
				this.Project = CloneDimension(project);
				this.Department = CloneDimension(department);
				this.StartDate = startDate;
				this.EndDate = endDate;
				this.AccountBookKey = accountBookKey;
			}
			
			private static CYDETOR.TelroNex.GL.Dimension CloneDimension(CYDETOR.TelroNex.GL.Dimension d) 
			{
				CYDETOR.TelroNex.GL.Dimension copy = new CYDETOR.TelroNex.GL.Dimension();
				copy.Type = d.Type;
				if (d.Type == CYDETOR.TelroNex.GL.DimensionType.Range) 
				{
					copy.From = d.From;
					copy.To = d.To;
				} 
				else if (d.Type == CYDETOR.TelroNex.GL.DimensionType.List) 
				{
					for (int i = 0; i < d.Count; i++) 
					{
						copy.Add(d[i]);
					}
				}
				
				return copy;
			}
			
			public override int GetHashCode()
			{
				// The hash uses only the dimension types, not their values; Equals compares the
				// full dimensions with IsSame, so keys that differ only in values share a bucket
				// but stay distinct.
				return Project.Type.GetHashCode() ^ 
						Department.Type.GetHashCode() ^ 
						StartDate.GetHashCode() ^ 
						EndDate.GetHashCode() ^ 
						AccountBookKey.GetHashCode();
			}
			
			public override bool Equals(object obj)
			{
				if (obj == null || this.GetType() != obj.GetType()) 
				{
					return false;
				}
				
				CacheKey key = (CacheKey)obj;
				return key.Department.IsSame(Department) && key.Project.IsSame(Project) && key.StartDate.Equals(StartDate) && key.EndDate.Equals(EndDate) && key.AccountBookKey.Equals(AccountBookKey);
			}
		}
		#endregion
		
		#region GetNetCashflow
		/// <summary>
		/// Get (Credit - Debit) amount.
		/// </summary>
		/// <param name="accNo">Account number</param>
		/// <param name="project">Project</param>
		/// <param name="department">Department</param>
		/// <param name="startDate">Start date</param>
		/// <param name="endDate">End date</param>
		/// <param name="accountBookKey">Account book key</param>
		/// <returns>Money object</returns>
		public CYDETOR.TelroNex.GL.Money GetNetCashFlow(string accNo, CYDETOR.TelroNex.GL.Dimension project, CYDETOR.TelroNex.GL.Dimension department, DateTime startDate, DateTime endDate, long accountBookKey) 
		{
			if (accNo == null) 
			{
				throw new ArgumentNullException("accNo");
			}
			
			if (project == null) 
			{
				throw new ArgumentNullException("project");
			}
			
			if (department == null) 
			{
				throw new ArgumentNullException("department");
			}

			// GetCashFlow adds to these, so they must start at zero.
			decimal dr = 0;
			decimal cr = 0;
			decimal homedr = 0;
			decimal homecr = 0;
			GetCashFlow(accNo, project, department, startDate, endDate, ref dr, ref cr, ref homedr, ref homecr, accountBookKey);

			// Credit minus debit, in both transaction and home currency; for example CR 500 and DR
			// 200 give 300.
			return new CYDETOR.TelroNex.GL.Money(cr - dr, homecr - homedr);
		}
		#endregion

		#region GetPositiveCashFlow
		/// <summary>
		/// Get positive cash flow.
		/// </summary>
		/// <param name="accNo">Account number</param>
		/// <param name="project">Project</param>
		/// <param name="department">Department</param>
		/// <param name="startDate">Start date</param>
		/// <param name="endDate">End date</param>
		/// <param name="accountBookKey">Account book key</param>
		/// <returns>Money object</returns>
		public CYDETOR.TelroNex.GL.Money GetPositiveCashFlow(string accNo, CYDETOR.TelroNex.GL.Dimension project, CYDETOR.TelroNex.GL.Dimension department, DateTime startDate, DateTime endDate, long accountBookKey) 
		{
			if (accNo == null) 
			{
				throw new ArgumentNullException("accNo");
			}
			
			if (project == null) 
			{
				throw new ArgumentNullException("project");
			}
			
			if (department == null) 
			{
				throw new ArgumentNullException("department");
			}
			
			decimal dr = 0;
			decimal cr = 0;
			decimal homedr = 0;
			decimal homecr = 0;
			GetCashFlow(accNo, project, department, startDate, endDate, ref dr, ref cr, ref homedr, ref homecr, accountBookKey);

			// Only the credit side is returned.
			return new CYDETOR.TelroNex.GL.Money(cr, homecr);
		}
		#endregion

		#region GetNegativeCashFlow
		/// <summary>
		/// Get negative cash flow.
		/// </summary>
		/// <param name="accNo">Account number</param>
		/// <param name="project">Project</param>
		/// <param name="department">Department</param>
		/// <param name="startDate">Start date</param>
		/// <param name="endDate">End date</param>
		/// <param name="accountBookKey">Account book key</param>
		/// <returns>Money object</returns>
		public CYDETOR.TelroNex.GL.Money GetNegativeCashFlow(string accNo, CYDETOR.TelroNex.GL.Dimension project, CYDETOR.TelroNex.GL.Dimension department, DateTime startDate, DateTime endDate, long accountBookKey)
		{
			if (accNo == null) 
			{
				throw new ArgumentNullException("accNo");
			}
			
			if (project == null) 
			{
				throw new ArgumentNullException("project");
			}
			
			if (department == null) 
			{
				throw new ArgumentNullException("department");
			}
			
			decimal dr = 0;
			decimal cr = 0;
			decimal homedr = 0;
			decimal homecr = 0;
			GetCashFlow(accNo, project, department, startDate, endDate, ref dr, ref cr, ref homedr, ref homecr, accountBookKey);

			// Only the debit side is returned, as a positive amount.
			return new CYDETOR.TelroNex.GL.Money(dr, homedr);

		}
		#endregion
		
		#region GetCashFlow
		private void GetCashFlow(string accNo, CYDETOR.TelroNex.GL.Dimension project, CYDETOR.TelroNex.GL.Dimension department, DateTime startDate, DateTime endDate, ref decimal dr, ref decimal cr, ref decimal homedr, ref decimal homecr, long accountBookKey) 
		{
			// Get all the transactions
			CacheKey cacheKey = new CacheKey(project, department, startDate, endDate, accountBookKey);
			DataTable bankTransaction;
			// The cached table is shared by every call with an equal key and is never cleared.
			if (myCache1.ContainsKey(cacheKey)) 
			{
				bankTransaction = myCache1[cacheKey] as DataTable;
			}
			else
			{
				bankTransaction = LoadBankTransaction(project, department, startDate, endDate, accountBookKey);
				myCache1.Add(cacheKey, bankTransaction);
			}
			
			// Find for sub-accounts
			ArrayList allAccNo = GetAllSubAccounts(accNo);
			for (int i = 0; i < allAccNo.Count; i++) 
			{
				accNo = allAccNo[i].ToString();
				// Rows.Find relies on the AccNo primary key set by LoadBankTransaction.
				DataRow bankTransactionRow = bankTransaction.Rows.Find(accNo);
				if (bankTransactionRow != null) 
				{
					dr += CYDETOR.Data.Convert.ToDecimal(bankTransactionRow["DR"]);
					cr += CYDETOR.Data.Convert.ToDecimal(bankTransactionRow["CR"]);
					homedr += CYDETOR.Data.Convert.ToDecimal(bankTransactionRow["HomeDR"]);
					homecr += CYDETOR.Data.Convert.ToDecimal(bankTransactionRow["HomeCR"]);
				}
			}
		}
		#endregion
		
		#region GetAllSubAccounts
		/// <summary>
		/// Get all sub-accounts include its own account.
		/// </summary>
		/// <param name="accNo">Account number</param>
		/// <returns>Sub-accounts</returns>
		public ArrayList GetAllSubAccounts(string accNo) 
		{
			ArrayList ary = new ArrayList();
			
			DataRow row = GLMastTable.Rows.Find(accNo);
			if (row != null) 
			{
				// The stored AccNo is used rather than the argument, so the result takes the
				// master's spelling of the number.
				accNo = row["AccNo"].ToString();
				ary.Add(accNo);
				FindSubAccounts(ary, accNo);
			}

			return ary;
		}
		#endregion
	}
}
