/*
 * Answers chart-of-accounts, project and department questions from in-memory copies of three
 * tables. Each public lookup first calls the matching Refresh method. That method loads the table
 * through the virtual Load methods once, or, with AutoRefresh on, again whenever ChangeCount
 * reports a higher count than the one last loaded. Hierarchy queries follow ParentAccNo,
 * ParentProjNo and ParentDeptNo links in the cached tables, and Create supplies the SQL subclass
 * that does the loading and a few direct database checks.
 */
using System;
using System.Data;
using System.Collections;
using CYDETOR.TelroNex.Common;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.GL
{

	public class GL
	{
		//Data members
		protected bool myAutoRefresh;
        /// <summary>
        /// Supplies the account, project and department change counts that decide reloads; Create
        /// sets it.
        /// </summary>
        protected internal ChangeCount myChangeCount;
		/// <summary>
		/// Cached tables filled by the Load overrides; every lookup uses Rows.Find, which needs a
		/// primary key on each loaded table.
		/// </summary>
		protected DataTable myDataTableGLMast;
		protected DataTable myDataTableProject;
		protected DataTable myDataTableDept;
        protected internal DBSetting myDBSetting;

		//The Change count of GLMast
		protected int myGLMastChangeCount = - 1;

		//The Change count of Project
		protected int myProjectChangeCount = -1;

		//The Change count of Dept
		protected int myDeptChangeCount = -1;

        protected const string LoadPaymentMethodDataSQL =
@"SELECT A.PaymentBy, A.JournalType, A.AcceptChequeNo, A.BankAccount, A.BankChargeAccount, A.BankChargePercent, A.NextChequeNo, 
A.MergeBankChargeTrans, B.CurrencyCode, B.Description AS BankDescription
FROM PaymentMethod A, GLMast B
WHERE A.PaymentMethod=@PaymentMethod AND A.BankAccount=B.AccNo";

		//Constructor
		internal GL()
		{
			myDataTableGLMast = new DataTable();
			myDataTableProject = new DataTable();
			myDataTableDept = new DataTable();
		}

        /// <summary>
        /// Only SQL is supported, and other server types throw ArgumentException. Both the
        /// DBSetting and the change counter are set here before the GL is returned.
        /// </summary>
        public static GL Create(DBSetting dbSetting)
        {
            GL gl;

            switch (dbSetting.ServerType)
            {
                case DBServerType.SQL:
                    gl = new GLSQL();
                    break;
                default:
                    throw new ArgumentException("Server type: " + dbSetting.ServerType + " not supported."); 
            }

            gl.myDBSetting = dbSetting;
            gl.myChangeCount = ChangeCount.Create(dbSetting);
            return gl;
        }

		#region Properties

		/// <summary>
		/// Gets or sets the AutoRefresh option
		/// </summary>
		public bool AutoRefresh
		{
			get{return myAutoRefresh;}
			set{myAutoRefresh = value;}
		}

		#endregion

		#region Account Methods

		/// <summary>
		/// Get the account and all its sub accounts
		/// </summary>
		/// <param name="accNo">AccNo</param>
		public ArrayList GetAllSubAccounts(string accNo)
		{
			// Returns the account followed by all its descendants, each before its own children;
			// an unknown account gives an empty list. Example: A with child B, and B with child D,
			// gives A, B, D.
			RefreshGLMast();
			ArrayList aList = new ArrayList();
			DataRow dataRow = myDataTableGLMast.Rows.Find(accNo);
			if (dataRow != null) //The account may not exist
				RecurseSubAccounts(accNo, aList);
			return aList;
		}

		/// <summary>
		/// Get the direct sub accounts of an account
		/// </summary>
		/// <param name="accNo">AccNo</param>
		public ArrayList GetAllDirectSubAccounts(string accNo)
		{
			RefreshGLMast();
			ArrayList aList = new ArrayList();
            // Goes one level down only; the account number passes through ToSingleQuoteString
            // before it is placed inside the quoted filter expression.
            foreach (DataRow row in myDataTableGLMast.Select(string.Format("ParentAccNo = '{0}'", CYDETOR.Misc.StringHelper.ToSingleQuoteString(accNo))))
                aList.Add(row["AccNo"].ToString());
			return aList;
		}

		/// <summary>
		/// Get all the parent accounts for a specific account
		/// </summary>
		public ArrayList GetAllParentAccounts(string accNo)
		{
			RefreshGLMast();
			ArrayList aList = new ArrayList();
			// Walks upward from the account itself until a blank parent or a number not in the
			// table. With D under B under A the result is D, B, A; an unknown account gives an
			// empty list.
			while (accNo.Length > 0)
			{
				DataRow dataRow = myDataTableGLMast.Rows.Find(accNo);
				if (dataRow == null)
					break;
				aList.Add(accNo);
				accNo = dataRow["ParentAccNo"].ToString();
			}
			return aList;
		}

		/// <summary>
		/// Check for Account is exists
		/// </summary>
		public bool IsAccountExists(string accNo)
		{
			RefreshGLMast();
			return myDataTableGLMast.Rows.Find(accNo) != null;
		}

		/// <summary>
		/// Check for Account is end leaf
		/// </summary>
		public bool IsLeafAccount(string accNo)
		{
			RefreshGLMast();
			DataRow dataRow = myDataTableGLMast.Rows.Find(accNo);
			// An account that does not exist is not a leaf; an existing one is a leaf when no row
			// names it as parent.
			return dataRow == null ? false : myDataTableGLMast.Select(string.Format("ParentAccNo = '{0}'", CYDETOR.Misc.StringHelper.ToSingleQuoteString(accNo))).Length == 0;
		}

		/// <summary>
		/// Check if account is RetainedEarning
		/// </summary>
		public bool IsRetainedEarningAccount(string accNo)
		{
			RefreshGLMast();
			DataRow dr = myDataTableGLMast.Rows.Find(accNo);
			// Unknown accounts answer false; the codes compared are the constants at the end of
			// the class, matched with exact case.
			return dr != null ? dr["SpecialAccType"].ToString() == SpecialAccType_RetainedEarning : false;
		}

		/// <summary>
		/// Check if account is opening stock account
		/// </summary>
		public bool IsOpenStockAccount(string accNo)
		{
			RefreshGLMast();
			DataRow dr = myDataTableGLMast.Rows.Find(accNo);
			return dr != null ? dr["SpecialAccType"].ToString() == SpecialAccType_OpenStock : false;
		}

		/// <summary>
		/// Check if account is closing stock account
		/// </summary>
		public bool IsCloseStockAccount(string accNo)
		{
			RefreshGLMast();
			DataRow dr = myDataTableGLMast.Rows.Find(accNo);
			return dr != null ? dr["SpecialAccType"].ToString() == SpecialAccType_CloseStock : false;
		}

		/// <summary>
		/// Check if account is balance stock account
		/// </summary>
		public bool IsBalanceStockAccount(string accNo)
		{
			RefreshGLMast();
			DataRow dr = myDataTableGLMast.Rows.Find(accNo);
			return dr != null ? dr["SpecialAccType"].ToString() == SpecialAccType_BalanceStock : false;
		}
		public bool IsBankCashAccount(string accNo)
		{
			RefreshGLMast();
			DataRow dr = myDataTableGLMast.Rows.Find(accNo);
			// Bank and cash accounts both count, so either SBK or SCH gives true.
			return dr != null ? dr["SpecialAccType"].ToString() == SpecialAccType_Bank || dr["SpecialAccType"].ToString() == SpecialAccType_Cash : false;
		}
		public string GetAccountDescription(string accNo)
		{
			RefreshGLMast();
			DataRow dr = myDataTableGLMast.Rows.Find(accNo);
			// Unknown accounts give an empty string rather than null.
			return dr != null ? dr["Description"].ToString() : "";
		}

		public DataRow GetAccountDataRow(string accNo)
		{
			RefreshGLMast();
			// Returns null when the account is not in the cache.
			return myDataTableGLMast.Rows.Find(accNo);
		}

		/// <summary>
		/// Copies Description, and Desc2 when desc2ColumnName is not empty, into each row whose
		/// account exists; other rows keep their values.
		/// </summary>
		public void FillAccountDescription(DataTable table, string accNoColumnName, string descriptionColumnName, string desc2ColumnName)
		{
			RefreshGLMast();
			foreach (DataRow row in table.Rows)
			{
				DataRow dr = myDataTableGLMast.Rows.Find(row[accNoColumnName]);
				if (dr != null)
				{
					row[descriptionColumnName] = dr["Description"];
					if (desc2ColumnName.Length > 0)
						row[desc2ColumnName] = dr["Desc2"];
				}
			}
		}

		public string[] GetDebtorControlAccounts()
		{
			RefreshGLMast();
			// 'SDC' is the value of SpecialAccType_TradeDebtorControl; results are ordered by
			// AccNo, and an empty array comes back when none exist.
			DataRow[] rows = myDataTableGLMast.Select("SpecialAccType = 'SDC'", "AccNo");
			string[] accountNoArray = new string[rows.Length];
			for (int i = 0; i < rows.Length; i ++)
				accountNoArray[i] = rows[i]["AccNo"].ToString();
			return accountNoArray;
		}

		public string[] GetCreditorControlAccounts()
		{
			RefreshGLMast();
			// 'SCC' is the value of SpecialAccType_TradeCreditorControl, ordered by AccNo.
			DataRow[] rows = myDataTableGLMast.Select("SpecialAccType = 'SCC'", "AccNo");
			string[] accountNoArray = new string[rows.Length];
			for (int i = 0; i < rows.Length; i ++)
				accountNoArray[i] = rows[i]["AccNo"].ToString();
			return accountNoArray;
		}

		/// <summary>
		/// Base answers false; GLSQL checks the Debtor and Creditor tables.
		/// </summary>
		public virtual bool IsDebtorAccNo(string accNo)
		{
			return false;
		}

		public virtual bool IsCreditorAccNo(string accNo)
		{
			return false;
		}

		

		/// <summary>
		/// Collects the detail rows whose account, read from column accNoName, is missing from
		/// GLMast, carries a special type other than SAD, SFA or SOP (compared ignoring case), or
		/// has sub accounts. Example: a row on an SBK account is returned, a row on a leaf SFA
		/// account is not, and one on an SFA account with children is.
		/// </summary>
		public DataRow[] GetAbnormalAccountRows(DataRow[] arrRow, string accNoName)
		{
			RefreshGLMast();
			ArrayList list = new ArrayList();
			foreach (DataRow detail in arrRow)
			{
				string accNo = detail[accNoName].ToString(); 
				DataRow drGLMast = myDataTableGLMast.Rows.Find(accNo);
				if (drGLMast != null)
				{
					string specialAccType = drGLMast["SpecialAccType"].ToString();
					if (specialAccType.Length > 0 && 
                        string.Compare(specialAccType, SpecialAccType_AccumulatedDepreciation, true) != 0 && 
						string.Compare(specialAccType, SpecialAccType_FixedAsset, true) != 0 &&
						string.Compare(specialAccType, SpecialAccType_OtherPayment, true) != 0)
						list.Add(detail);
					else
					{
                        if (myDataTableGLMast.Select(string.Format("ParentAccNo = '{0}'", CYDETOR.Misc.StringHelper.ToSingleQuoteString(accNo))).Length != 0)
							list.Add(detail);
					}
				}
				else 
					list.Add(detail);
			}
			// Returns null, not an empty array, when nothing matches, which also keeps list[0]
			// from being read on an empty list. The array is typed by the runtime type of the
			// first row.
			if (list.Count == 0)
				return null;
			return (DataRow[])list.ToArray(list[0].GetType());
		}

		/// <summary>
		/// Not cached: each read calls CheckHasForeignAccount, which in GLSQL runs a query.
		/// </summary>
		public bool HasForeignAccount
		{
			get
			{
				return CheckHasForeignAccount();
			}
		}

		/// <summary>
		/// Base returns null; GLSQL queries the database directly rather than the cached table.
		/// </summary>
		public virtual DataTable SearchAccounts(string keyword, bool searchBranch)
		{
			return null;
		}

		#endregion

		#region Project methods

		/// <summary>
		/// Check if the project master file is empty.
		/// </summary>
		public bool IsEmptyProject()
		{
			// True when the loaded Project table has no rows.
			RefreshProject();
			return myDataTableProject.Rows.Count == 0;
		}

		/// <summary>
		/// Get the project and all its subprojects
		/// </summary>
		/// <param name="projNo">ProjNo</param>
		public ArrayList GetAllSubProjects(string projNo)
		{
			// Same preorder walk as GetAllSubAccounts, over the Project table.
			RefreshProject();
			ArrayList aList = new ArrayList();
			DataRow dataRow = myDataTableProject.Rows.Find(projNo);
			if (dataRow != null)
				RecurseSubProjects(projNo, aList);
			return aList;
		}

		/// <summary>
		/// Get all the parent projects for a specific project
		/// </summary>
		public ArrayList GetAllParentProjects(string projNo)
		{
			RefreshProject();
			ArrayList aList = new ArrayList();
			// Same upward walk as GetAllParentAccounts, following ParentProjNo.
			while (projNo.Length > 0)
			{
				DataRow dataRow = myDataTableProject.Rows.Find(projNo);
				if (dataRow == null)
					break;
				aList.Add(projNo);
				projNo = dataRow["ParentProjNo"].ToString();
			}
			return aList;
		}

		/// <summary>
		/// Check If the project is a end leaf
		/// </summary>
		public bool IsLeafProject(string projNo)
		{
			RefreshProject();
			DataRow dataRow = myDataTableProject.Rows.Find(projNo);
			// An unknown project is not a leaf, the same rule as IsLeafAccount.
			return dataRow == null ? false : myDataTableProject.Select(string.Format("ParentProjNo = '{0}'", CYDETOR.Misc.StringHelper.ToSingleQuoteString(projNo))).Length == 0;
		}
		#endregion

		#region Department methods

		/// <summary>
		/// Check if the department master file is empty.
		/// </summary>
		public bool IsEmptyDept()
		{
			// True when the loaded Dept table has no rows.
			RefreshDept();
			return myDataTableDept.Rows.Count == 0;
		}


		/// <summary>
		/// Get the department and all its sub departments
		/// </summary>
		/// <param name="deptNo">DeptNo</param>
		public ArrayList GetAllSubDepts(string deptNo)
		{
			// Same preorder walk as GetAllSubAccounts, over the Dept table.
			RefreshDept();
			ArrayList aList = new ArrayList();
			DataRow dataRow = myDataTableDept.Rows.Find(deptNo);
			if (dataRow != null)
				RecurseSubDepts(deptNo, aList);
			return aList;
		}

		/// <summary>
		/// Get all the parent departments for a specific department
		/// </summary>
		public ArrayList GetAllParentDepts(string deptNo)
		{
			RefreshDept();
			ArrayList aList = new ArrayList();
			// Same upward walk as GetAllParentAccounts, following ParentDeptNo.
			while (deptNo.Length > 0)
			{
				DataRow dataRow = myDataTableDept.Rows.Find(deptNo);
				if (dataRow == null)
					break;
				aList.Add(deptNo);
				deptNo = dataRow["ParentDeptNo"].ToString();
			}
			return aList;
		}
		/// <summary>
		/// Check If the Dept is a end leaf
		/// </summary>
		public bool IsLeafDept(string deptNo)
		{
			RefreshDept();
			DataRow dataRow = myDataTableDept.Rows.Find(deptNo);
			return dataRow == null ? false : myDataTableDept.Select(string.Format("ParentDeptNo = '{0}'", CYDETOR.Misc.StringHelper.ToSingleQuoteString(deptNo))).Length == 0;
		}
		#endregion
 
		#region Protected Internal methods

		/// <summary>
		/// Adds the account before visiting the children found with a ParentAccNo filter, giving
		/// each node before its descendants.
		/// </summary>
		private void RecurseSubAccounts(string accNo, ArrayList aList)
		{
			aList.Add(accNo);
			foreach (DataRow row in myDataTableGLMast.Select(string.Format("ParentAccNo = '{0}'", CYDETOR.Misc.StringHelper.ToSingleQuoteString(accNo))))
				RecurseSubAccounts(row["AccNo"].ToString(), aList);
		}

		private void RecurseSubProjects(string projNo, ArrayList aList)
		{
			aList.Add(projNo);
			foreach (DataRow row in myDataTableProject.Select(string.Format("ParentProjNo = '{0}'", CYDETOR.Misc.StringHelper.ToSingleQuoteString(projNo))))
				RecurseSubProjects(row["ProjNo"].ToString(), aList);
		}

		private void RecurseSubDepts(string deptNo, ArrayList aList)
		{
			aList.Add(deptNo);
			foreach (DataRow row in myDataTableDept.Select(string.Format("ParentDeptNo = '{0}'", CYDETOR.Misc.StringHelper.ToSingleQuoteString(deptNo))))
				RecurseSubDepts(row["DeptNo"].ToString(), aList);
		}

		//Reload the data table when needed
		private void RefreshGLMast()
		{
            // With AutoRefresh on, a reload happens whenever the stored count is higher than the
            // one last loaded. The cached count starts at -1, so the first call loads for any
            // count of zero or more. Example: cached -1 and count 5 loads; count still 5 does
            // nothing; count 6 loads again.
            if (myAutoRefresh)
            {
                int changeCount = myChangeCount.GetAccountChangeCount();
                //if count increased, have to get the data from db again
                if (changeCount > myGLMastChangeCount)
                {
                    myGLMastChangeCount = changeCount;
                    LoadGLMast();
                }
            }
            else
            {
                // With AutoRefresh off, the table loads once, the cached count becomes 0, and it
                // is not reloaded. Turning AutoRefresh on later reloads only when the stored count
                // exceeds the cached value.
                if (myGLMastChangeCount < 0)
                {
                    myGLMastChangeCount = 0;
                    LoadGLMast();
                }
            }
		}

		/// <summary>
		/// Same rule as RefreshGLMast, driven by the project change count.
		/// </summary>
		private void RefreshProject()
		{
            if (myAutoRefresh)
            {
                int changeCount = myChangeCount.GetProjectChangeCount();
                if (changeCount > myProjectChangeCount)
                {
                    myProjectChangeCount = changeCount;
                    LoadProject();
                }
            }
            else
            {
                if (myProjectChangeCount < 0)
                {
                    myProjectChangeCount = 0;
                    LoadProject();
                }
            }
		}

		/// <summary>
		/// Same rule as RefreshGLMast, driven by the department change count.
		/// </summary>
		private void RefreshDept()
		{
            if (myAutoRefresh)
            {
                int changeCount = myChangeCount.GetDepartmentChangeCount();
                if (changeCount > myDeptChangeCount)
                {
                    myDeptChangeCount = changeCount;
                    LoadDept();
                }
            }
            else
            {
                if (myDeptChangeCount < 0)
                {
                    myDeptChangeCount = 0;
                    LoadDept();
                }
            }
		}

        /// <summary>
        /// The base loads nothing, so lookups see empty tables; GLSQL fills them.
        /// </summary>
        protected virtual void LoadGLMast()
        {
        }

        protected virtual void LoadProject()
        {
        }

        protected virtual void LoadDept()
        {
        }

        protected virtual bool CheckHasForeignAccount()
        {
            return false;
        }

		#endregion

        /// <summary>
        /// Codes held in GLMast.SpecialAccType and compared against by the account checks above.
        /// </summary>
        public const string SpecialAccType_RetainedEarning = "SRE";
        public const string SpecialAccType_FixedAsset = "SFA";
        public const string SpecialAccType_AccumulatedDepreciation = "SAD";
        public const string SpecialAccType_Bank = "SBK";
        public const string SpecialAccType_Cash = "SCH";
        public const string SpecialAccType_Deposit = "SDP";
        public const string SpecialAccType_OtherPayment = "SOP";
        public const string SpecialAccType_BalanceStock = "SBS";
        public const string SpecialAccType_CloseStock = "SCS";
        public const string SpecialAccType_OpenStock = "SOS";
        public const string SpecialAccType_TradeDebtorControl = "SDC";
        public const string SpecialAccType_TradeCreditorControl = "SCC";
        public const string SpecialAccType_TradeDebtor = "SDR";
        public const string SpecialAccType_TradeCreditor = "SCR";


	}



}
