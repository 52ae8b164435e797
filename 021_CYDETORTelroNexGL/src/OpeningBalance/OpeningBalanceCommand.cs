/*
 * Builds and holds the opening-balance editing state: a project table and a department table whose
 * DR, CR, HomeDR and HomeCR edits are rolled up into parent rows. The static Create picks the
 * database-specific subclass for SQL Server and attaches the shared settings. The virtual load,
 * save and fix methods do nothing in this base class and are meant to be overridden. Each table's
 * ColumnChanging handler records the edit's difference in myDiff, and its ColumnChanged handler
 * then adds that difference to the parent row.
 */
using System;
using CYDETOR.TelroNex.Common;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ARAP;

namespace CYDETOR.TelroNex.GL.OpeningBalance
{
	public class OpeningBalanceCommand
	{
		protected internal DBSetting myDBSetting;

		protected DataTable myProjectOpeningBalanceTable;
		protected DataTable myDeptOpeningBalanceTable;

		/// <summary>
		/// Holds the difference between the new and old value of the cell being edited. The
		/// Changing handler sets it and the Changed handler that follows uses it, so the two must
		/// run as a pair for one cell at a time.
		/// </summary>
		protected decimal myDiff;
		
		protected internal FiscalYear myFiscalYear;

		/// <summary>
		/// Joins GLMast to AccType and keeps only accounts whose type has IsBSType='T'.
		/// </summary>
		protected const string LoadChartOfOpeningBalanceSQL =				"SELECT AccNo, ParentAccNo, A.Description, A.AccType, A.CurrencyCode," +
																			" A.SpecialAccType " +
																			"FROM GLMast A, AccType B " +
                                                                            "WHERE A.AccType=B.AccType " +
                                                                            "AND B.IsBSType='T'";
		
        protected const string LoadAccTypeSQL = "SELECT * FROM AccType WHERE IsBSType='T'";
        /// <summary>
        /// Sorting by parent number puts rows with the same parent next to each other.
        /// </summary>
        protected const string LoadProjectChartOfOpeningBalanceSQL =				"SELECT ProjNo, ParentProjNo, Description FROM Project ORDER BY ParentProjNo, Description";

        protected const string LoadDeptChartOfOpeningBalanceSQL =				"SELECT DeptNo, ParentDeptNo, Description FROM Dept ORDER BY ParentDeptNo, Description";


		/// <summary>
		/// Sentinel codes are given in pairs for projects and departments. Each pair uses the same
		/// string, so project and department codes cannot be told apart by value alone.
		/// </summary>
		public const string InternalAllProjectCode = "__#ALL#__";
		public const string InternalAllDeptCode = "__#ALL#__";
		public const string InternalDefaultProjectCode = "__#Def#__";
		public const string InternalDefaultDeptCode = "__#Def#__";

		protected DecimalSetting myDecimalSetting;
		
		/// <summary>
		/// Handlers are attached here, before any rows are loaded, so every later edit to either
		/// table is rolled up to its parent.
		/// </summary>
		internal OpeningBalanceCommand()
		{
			myProjectOpeningBalanceTable = new DataTable();
			myDeptOpeningBalanceTable = new DataTable();

			myProjectOpeningBalanceTable.ColumnChanging += new DataColumnChangeEventHandler(ProjectOpeningBalanceDataColumnChangingEventHandler);
			myProjectOpeningBalanceTable.ColumnChanged += new DataColumnChangeEventHandler(ProjectOpeningBalanceDataColumnChangeEventHandler);
			myDeptOpeningBalanceTable.ColumnChanging += new DataColumnChangeEventHandler(DeptOpeningBalanceDataColumnChangingEventHandler);
			myDeptOpeningBalanceTable.ColumnChanged += new DataColumnChangeEventHandler(DeptOpeningBalanceDataColumnChangeEventHandler);
		}
		
		/// <summary>
		/// Only SQL Server has a subclass. For any other server type, the settings object's throw
		/// method is called before the fields are set.
		/// </summary>
		public static OpeningBalanceCommand Create(DBSetting dbSetting)
		{
			OpeningBalanceCommand anOpeningBalanceCommand = null;
			if (dbSetting.ServerType == DBServerType.SQLServer)
			{
				anOpeningBalanceCommand = new OpeningBalanceCommandSQL();
			}
			else
			{
				dbSetting.ThrowServerTypeNotSupportedException();
			}
			anOpeningBalanceCommand.myDBSetting = dbSetting;
			anOpeningBalanceCommand.myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
			anOpeningBalanceCommand.myFiscalYear = FiscalYear.GetOrCreate(dbSetting);
			return anOpeningBalanceCommand;
		}
		
		public DataTable ProjectOpeningBalanceTable
		{
			get
			{
				return myProjectOpeningBalanceTable;
			}
		}
		
		public DataTable DeptOpeningBalanceTable
		{
			get
			{
				return myDeptOpeningBalanceTable;
			}
		}

		public virtual void LoadProjectOpeningBalance(Period period)
		{
		}

		public virtual void LoadDeptOpeningBalance(Period period)
		{
		}

		public virtual OpeningBalance LoadData(Period period, ProjectFilter projFilter, DeptFilter deptFilter)
		{
			return null;
		}
		
		public virtual void SaveData(OpeningBalance anOpeningBalance)
		{
		}
		
		public virtual void SaveData(OpeningBalanceTrans anOBTrans)
		{
		}
		
		public virtual DataTable GetTop1ProjectNo()
		{
			return null;
		}
		
		public virtual DataTable GetTop1DeptNo()
		{
			return null;
		}
		
		public virtual void FixDuplicateErrors()
		{
		}
		
		public virtual void FixNonLeafErrors()
		{
		}
		
		public virtual string GetCurrentFiscalYearName()
		{
			return "";
		}

		/// <summary>
		/// Editing is the same as loading a fresh OpeningBalance for the given period and filters.
		/// </summary>
		public OpeningBalance Edit(Period period, ProjectFilter projFilter, DeptFilter deptFilter)
		{
			return LoadData(period, projFilter, deptFilter);
		}

		/// <summary>
		/// Only runs for rows that have a parent, because top-level rows have nowhere to pass their
		/// change. For example, if DR changes from 100 to 150, myDiff becomes 50.
		/// </summary>
		private void ProjectOpeningBalanceDataColumnChangingEventHandler(object sender, DataColumnChangeEventArgs e)
		{
			if (string.Compare(e.Column.ColumnName, "DR", true) == 0 || 
				string.Compare(e.Column.ColumnName, "CR", true) == 0 ||
				string.Compare(e.Column.ColumnName, "HomeDR", true) == 0 ||
				string.Compare(e.Column.ColumnName, "HomeCR", true) == 0)
			{
				if (e.Row["ParentProjNo"].ToString().Length > 0)
				{
					decimal newVal = CYDETOR.Data.Convert.ToDecimal(e.ProposedValue);
					myDiff = newVal - CYDETOR.Data.Convert.ToDecimal(e.Row[e.Column]);
				}
			}
		}

		private void ProjectOpeningBalanceDataColumnChangeEventHandler(object sender, DataColumnChangeEventArgs e)
		{
			if (string.Compare(e.Column.ColumnName, "DR", true) == 0 || 
				string.Compare(e.Column.ColumnName, "CR", true) == 0 ||
				string.Compare(e.Column.ColumnName, "HomeDR", true) == 0 ||
				string.Compare(e.Column.ColumnName, "HomeCR", true) == 0)
			{
				if (e.Row["ParentProjNo"].ToString().Length > 0)
				{
					// Rows.Find needs a primary key on the table, so whoever loads the rows must
					// set the key to the project number.
					DataRow parentRow = myProjectOpeningBalanceTable.Rows.Find(e.Row["ParentProjNo"].ToString());
					if (parentRow != null)
					{
						// Assigning the new value to the parent cell raises Changing and Changed
						// for the parent row in turn, which carries the same difference up to the
						// root. For example, if a child's DR rises by 50 and the parent and
						// grandparent DR are 400 and 900, they become 450 and 950.
						decimal newVal = CYDETOR.Data.Convert.ToDecimal(parentRow[e.Column]) + myDiff;
						if (newVal == decimal.Zero)
						{
							// A sum of zero is stored as DBNull rather than 0, so the cell shows
							// as empty.
							parentRow[e.Column] = DBNull.Value;
						}
						else
						{
							parentRow[e.Column] = newVal;
						}
					}
				}
			}
		}

		/// <summary>
		/// Same rule as the project handler, using ParentDeptNo and the department table instead.
		/// </summary>
		private void DeptOpeningBalanceDataColumnChangingEventHandler(object sender, DataColumnChangeEventArgs e)
		{
			if (string.Compare(e.Column.ColumnName, "DR", true) == 0 || 
				string.Compare(e.Column.ColumnName, "CR", true) == 0 ||
				string.Compare(e.Column.ColumnName, "HomeDR", true) == 0 ||
				string.Compare(e.Column.ColumnName, "HomeCR", true) == 0)
			{
				if (e.Row["ParentDeptNo"].ToString().Length > 0)
				{
					decimal newVal = CYDETOR.Data.Convert.ToDecimal(e.ProposedValue);
					myDiff = newVal - CYDETOR.Data.Convert.ToDecimal(e.Row[e.Column]);
				}
			}
		}

		private void DeptOpeningBalanceDataColumnChangeEventHandler(object sender, DataColumnChangeEventArgs e)
		{
			if (string.Compare(e.Column.ColumnName, "DR", true) == 0 || 
				string.Compare(e.Column.ColumnName, "CR", true) == 0 ||
				string.Compare(e.Column.ColumnName, "HomeDR", true) == 0 ||
				string.Compare(e.Column.ColumnName, "HomeCR", true) == 0)
			{
				if (e.Row["ParentDeptNo"].ToString().Length > 0)
				{
					// The department table also needs a primary key for Find to work, this time on
					// the department number.
					DataRow parentRow = myDeptOpeningBalanceTable.Rows.Find(e.Row["ParentDeptNo"].ToString());
					if (parentRow != null)
					{
						// Setting this parent cell fires the department handlers again for the
						// parent row, so the change moves on up the tree until it reaches a row
						// with no parent.
						decimal newVal = CYDETOR.Data.Convert.ToDecimal(parentRow[e.Column]) + myDiff;
						if (newVal == decimal.Zero)
						{
							parentRow[e.Column] = DBNull.Value;
						}
						else
						{
							parentRow[e.Column] = newVal;
						}
					}
				}
			}
		}
	}
}
