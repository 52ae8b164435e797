/*
 * Builds a flat table of an account and every account below it, where each row holds the account
 * number, its parent's number, the description, the currency and a balance. The constructor does
 * all the work. It sets up the columns, creates the GL, balance and inquiry helpers, loads an
 * account lookup keyed by account number, then walks the hierarchy recursively from the root
 * account. The cash-transaction flag and the balance type decide which balance each row gets.
 * Dispose releases the two tables.
 */
using System;
using System.Data;
using System.Collections;

using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex;

namespace CYDETOR.TelroNex.GL.AccountBalanceInquiry
{
	#region AccountBalanceTree
	public sealed class AccountBalanceTree : IDisposable
	{
		#region Private Variables
		private string myAccNo;
		private Dimension myProject;
		private Dimension myDepartment;
		private DateTime myStartDate;
		private DateTime myEndDate;
		private DataTable myGLTable;
		private DataTable myBalanceTreeTable;
		private DBSetting myDBSetting;
		private GL myGL;
		private AccountBalance myAccBal;
		private FinancialReport.AccountInquiry myAccInquiry;
		private AccountBalanceType myBalType;
		private bool myIsCashTransaction;
		#endregion
		public AccountBalanceTree(DBSetting dbSetting, AccountBalanceType balType, bool isCashTransaction, string accNo, Dimension project, Dimension department, DateTime startDate, DateTime endDate)
		{
			this.myDBSetting = dbSetting;
			this.myBalType = balType;
			this.myAccNo = accNo;
			this.myProject = project;
			this.myDepartment = department;
			this.myStartDate = startDate;
			this.myEndDate = endDate;
			this.myIsCashTransaction = isCashTransaction;
			this.myBalanceTreeTable = new DataTable();
			this.myBalanceTreeTable.Columns.Add("AccNo", Type.GetType("System.String"));
			this.myBalanceTreeTable.Columns.Add("ParentAccNo", Type.GetType("System.String"));
			this.myBalanceTreeTable.Columns.Add("Description", Type.GetType("System.String"));
			this.myBalanceTreeTable.Columns.Add("CurrencyCode", Type.GetType("System.String"));
			this.myBalanceTreeTable.Columns.Add("Balance", Type.GetType("System.Decimal"));
			this.myGL = GL.Create(this.myDBSetting);
			this.myAccBal = AccountBalance.Create(this.myDBSetting);
			this.myAccInquiry = FinancialReport.AccountInquiry.Create(this.myDBSetting);
			this.myGLTable = this.myDBSetting.GetDataTable("SELECT A.AccNo, B.IsBSType FROM GLMAST A, AccType B WHERE A.AccType=B.AccType", false);
			// The primary key is what lets Rows.Find(accNo) in AddAccountBalance look up an
			// account's row.
			this.myGLTable.PrimaryKey = new DataColumn[] {this.myGLTable.Columns["AccNo"]};
			// The root row gets an empty ParentAccNo, so a consumer can tell the root apart from
			// rows whose parent is a real account.
			this.AddAccountBalance(accNo, "");
			// AcceptChanges leaves every built row Unchanged, so only edits made later by a caller
			// count as modifications.
			this.myBalanceTreeTable.AcceptChanges();
		}

		~AccountBalanceTree()
		{
			Dispose(false);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// With disposing false, as from the finalizer, nothing is released; the tables are freed
		/// only by an explicit Dispose.
		/// </summary>
		private void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (myGLTable != null)
				{
					myGLTable.Dispose();
					myGLTable = null;
				}
				if (myBalanceTreeTable != null)
				{
					myBalanceTreeTable.Dispose();
					myBalanceTreeTable = null;
				}
			}
		}

		public DataTable BalanceTreeTable
		{
			get
			{
				return myBalanceTreeTable;
			}
		}
		
		#region Private Methods
		/// <summary>
		/// Adds rows depth-first: a parent's row goes in before its children, and siblings go in
		/// sorted order. If the GL has no row for an account, that account and its whole subtree
		/// are left out.
		/// </summary>
		private void AddAccountBalance(string accNo, string parentAccNo)
		{
			DataRow rowGL = myGL.GetAccountDataRow(accNo);
			if (rowGL == null)
				return;
			DataRow row = myBalanceTreeTable.NewRow();
			row["AccNo"] = accNo;
			row["ParentAccNo"] = parentAccNo;
			row["Description"] = rowGL["Description"];
			row["CurrencyCode"] = rowGL["CurrencyCode"];

			DataRow rowGLType = myGLTable.Rows.Find(accNo);
			if (rowGLType != null)
				CYDETOR.Data.Convert.TextToBoolean(rowGLType["IsBSType"]);

			Money balance;
			// The cash flag takes precedence over the balance type. Actual ignores the start date
			// and takes the balance up to the end date, while other types use the start-to-end
			// range.
			if (myIsCashTransaction)
			{
				balance = myAccInquiry.GetNetCashFlow(accNo, myProject, myDepartment, myStartDate, myEndDate);
			}
			else if (myBalType == AccountBalanceType.Actual)
			{
				balance = myAccBal.GetUpToDateBalance(accNo, myProject, myDepartment, myEndDate);
			}
			else
			{
				balance = myAccBal.GetBalance(accNo, myProject, myDepartment, myStartDate, myEndDate);
			}
			row["Balance"] = balance.LocalValue;
			row.EndEdit();
			
			myBalanceTreeTable.Rows.Add(row);
			
			ArrayList accounts = myGL.GetAllDirectSubAccounts(accNo);
			// ArrayList.Sort uses the default string comparer, so "1000-10" comes before "1000-2".
			accounts.Sort();
		

			foreach (string subAccountNo in accounts) 
			{
			
				// Skips an account that lists itself as a direct sub-account, which would
				// otherwise recurse without end.
				if (subAccountNo != accNo)
					AddAccountBalance(subAccountNo, accNo);
			}
		}
		#endregion
		
	}
	#endregion

}
