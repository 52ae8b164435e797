/*
 * Keeps an editable budget grid for one budget key, project and department, with one row per
 * account, Month columns and a Total column. The grid's primary key is matched against AccNo and
 * ParentAccNo values. Two column-change handlers keep the grid consistent. A Month edit on a child
 * row adds its difference to the parent row's same column, and that edit then climbs the account
 * chain. A Month edit also recomputes the row's Total. Two nesting counters switch off these
 * cascades. GenerateBudgetPBalanceTable fills the grid from the rows returned by GetBudgetDetail
 * and then accepts the changes, so the loaded values do not count as user edits.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using System.ComponentModel;

namespace CYDETOR.TelroNex.GL.Budget
{
	public class BudgetDetail
	{
        private Budget myBudget;
		private ModifyAction myAction;
        private string	myProjectNo;
        private string myDepartmentNo;
        private string	myBudgetName;
        private long myBudgetKey;
        private long myStartPeriodNo;
        private long myEndPeriodNo;
        private DataTable myBudgetPBalanceTable;
        private DataTable myBudgetDetailTable;
        private DataTable myResetBudgetPBalanceTable;
        private DataTable myAccTypeTable;
        /// <summary>
        /// The difference between proposed and current value, written by the Changing handler and
        /// read by the Changed handler that follows it for the same edit.
        /// </summary>
        private decimal myDiff;
        private DBSetting myDBSetting;
        private bool myProjCanEdit;
        private bool myDeptCanEdit;

		/// <summary>
		/// Nesting counters: a value of zero means enabled, so paired Disable/Enable calls can be
		/// nested.
		/// </summary>
		private int myUpdateTotalCounter;
		private int myUpdateTotalParentCounter;

        public BudgetDetail(DBSetting dbSetting, Budget budget, DataTable dtblBudgetPBalance, DataTable AccTypeTable, DataTable dtblPBudget, long BudgetKey, string ProjectNo, string DeptNo)
		{
            myDBSetting = dbSetting;
            myBudget = budget;
			myBudgetPBalanceTable = dtblBudgetPBalance;
            myAccTypeTable = AccTypeTable;
            // An unchanged snapshot taken before any edits, which ResetDtblBudgetPBalance uses to
            // restore the grid.
            myResetBudgetPBalanceTable = myBudgetPBalanceTable.Copy();
            myBudgetDetailTable = dtblPBudget;
            myProjectNo = ProjectNo;
            myDepartmentNo = DeptNo;
            myBudgetKey = BudgetKey;

			myBudgetPBalanceTable.ColumnChanging += new DataColumnChangeEventHandler(BudgetPBalanceDataColumnChangingEventHandler);
			myBudgetPBalanceTable.ColumnChanged += new DataColumnChangeEventHandler(BudgetPBalanceDataColumnChangeEventHandler);
		}
              
		public ModifyAction Action
		{
			get {return myAction;}
			set {myAction = value;}
		}

        public DataTable BudgetPBalanceTable
        {
            get { return myBudgetPBalanceTable; }
		}

        public DataTable AccTypeTable
        {
            get { return myAccTypeTable; }
        }
	
        public DataTable BudgetDetailTable
        {
            get { return myBudgetDetailTable; }
            set { myBudgetDetailTable = value; }
        }

        public long BudgetKey
        {
            get { return myBudgetKey; }
            set { myBudgetKey = value; }
        }
       
        public long StartPeriodNo
        {
            get { return myStartPeriodNo; }
            set { myStartPeriodNo = value; }
        }

        public long EndPeriodNo
        {
            get { return myEndPeriodNo; }
            set { myEndPeriodNo = value; }
        }

        public string ProjectNo
        {
            get { return myProjectNo; }
            set { myProjectNo = value; }
        }          

        public string DepartmentNo
        {
            get { return myDepartmentNo; }
            set { myDepartmentNo = value; }
        }

        public string BudgetName
        {
            get { return myBudgetName; }
            set { myBudgetName = value; }
        }

		/// <summary>
		/// Counts added, modified and deleted rows. GetChanges returns null when there are none.
		/// </summary>
		public bool HasChanges 
		{
			get 
			{
                DataTable dt = myBudgetPBalanceTable.GetChanges();
                if ((dt == null)) return false;
                else return (dt.Rows.Count > 0); 
			}

		}

        public bool ProjCanEdit
        {
            get { return myProjCanEdit; }
            set { myProjCanEdit = value; }
        }

        public bool DeptCanEdit
        {
            get { return myDeptCanEdit; }
            set { myDeptCanEdit = value; }
        }



		public void DisableUpdateTotal()
		{
			myUpdateTotalCounter++;
		}

		public void EnableUpdateTotal()
		{
			// The floor at zero means an extra Enable call cannot leave the counter negative and
			// block later Disable calls.
			if (myUpdateTotalCounter > 0)
				myUpdateTotalCounter--;
		}

		public bool IsUpdateTotalEnabled()
		{
			return (myUpdateTotalCounter == 0);
		}

		public void DisableUpdateTotalParent()
		{
			myUpdateTotalParentCounter++;
		}

		public void EnableUpdateTotalParent()
		{
			if (myUpdateTotalParentCounter > 0)
				myUpdateTotalParentCounter--;
		}

		public bool IsUpdateTotalParentEnabled()
		{
			return (myUpdateTotalParentCounter == 0);
		}

        public void Save()
        {
            myBudget.SaveData(this);
        }
        
        public void Cancel()
        {
            myBudgetPBalanceTable.RejectChanges();
        }

        /// <summary>
        /// The copy is a new table with no subscribers, so both handlers must be attached again.
        /// Callers that kept the old table reference still see the old table.
        /// </summary>
        public void ResetDtblBudgetPBalance()
        {
            myBudgetPBalanceTable = new DataTable();
            myBudgetPBalanceTable = myResetBudgetPBalanceTable.Copy();

            myBudgetPBalanceTable.ColumnChanging += new DataColumnChangeEventHandler(BudgetPBalanceDataColumnChangingEventHandler);
            myBudgetPBalanceTable.ColumnChanged += new DataColumnChangeEventHandler(BudgetPBalanceDataColumnChangeEventHandler);
        }

        /// <summary>
        /// Passes the base query, with its BudgetKey parameter and the project and department
        /// numbers, to Budget.GetPBalance, and stores the result as BudgetDetailTable. A
        /// SqlException is passed to DataError and then rethrown. The connection is closed in every
        /// case.
        /// </summary>
        public DataTable GetBudgetDetail()
        {
            SqlConnection myConnection = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand myCommand = myConnection.CreateCommand();

            myCommand.Parameters.AddWithValue("@BudgetKey", myBudgetKey);
           
            string strSql = "SELECT AccNo, PeriodNo, SUM(Amount) AS Amount FROM " +
                                "BudgetPBalance WHERE " +
                                "BudgetKey = @BudgetKey";
            myCommand.CommandText = strSql;

            myBudgetDetailTable = new DataTable();

            bool dummy = false;
            try
            {
                myBudgetDetailTable = myBudget.GetPBalance(myCommand, ref dummy, myProjectNo, myDepartmentNo, false, false);
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
                throw;
            }
            finally
            {
                myConnection.Close();
                myConnection.Dispose();
            }

            return myBudgetDetailTable;

        }

        public DataTable GetAllProject()
        {
            return myBudget.GetAllProject();
        }

        public DataTable GetAllDepartment()
        {
            return myBudget.GetAllDepartment();
        }

        /// <summary>
        /// Needs StartPeriodNo, EndPeriodNo and BudgetDetailTable to be set first, and the grid
        /// needs a primary key that Rows.Find can match against AccNo.
        /// </summary>
        public void GenerateBudgetPBalanceTable()
        {
            DataTable dtblBudgetPBalance = BudgetPBalanceTable;

            DataTable dtblBudgetDetail = BudgetDetailTable.Copy();

            // Total is added with a default of 0 so the Total recalculation in the Changed handler
            // has a column to write to.
            if (!dtblBudgetPBalance.Columns.Contains("Total"))
            {
                DataColumn dcSum = new DataColumn("Total", typeof(decimal));
                dcSum.DefaultValue = 0m;
                dtblBudgetPBalance.Columns.Add(dcSum);
            }

            if (dtblBudgetDetail.Rows.Count != 0)
            {
                string strFilter = "PeriodNo >= " + myStartPeriodNo + " AND PeriodNo <= " + myEndPeriodNo;
                // Sorting by AccNo lets the loop repeat the Find only when the account changes.
                // strAccNo is updated only after a match, so an account with no grid row is looked
                // up again for each of its periods.
                DataRow[] drExp = dtblBudgetDetail.Select(strFilter, "AccNo,PeriodNo");
                
                string strAccNo = "";

                DataRow drBudgetPBalance = null;

                foreach (DataRow dr in drExp)
                {
                    if (dr["AccNo"].ToString() != strAccNo)
                    {
                        drBudgetPBalance = dtblBudgetPBalance.Rows.Find(dr["AccNo"].ToString());
                    }

                    if (drBudgetPBalance != null)
                    {
                        // The period is mapped to a column relative to the start period. For
                        // example, with start 13 and PeriodNo 15, the amount goes to Month3.
                        int intColumnIndex = (int)(System.Convert.ToInt64(dr["PeriodNo"]) - myStartPeriodNo + 1);

                        drBudgetPBalance.BeginEdit();
                        // This write fires both column handlers, so parent rows and Totals are
                        // updated while the grid is loaded.
                        drBudgetPBalance["Month" + intColumnIndex] = System.Convert.ToDecimal(dr["Amount"]);
                        drBudgetPBalance.EndEdit();

                        strAccNo = dr["AccNo"].ToString();

                    }
                }
            }

            BudgetPBalanceTable.AcceptChanges();
        }

		/// <summary>
		/// For Month columns, and for Total when parent updates are enabled, this records how much
		/// a child row's value moves. For example, a Month3 change from 100 to 150 gives myDiff =
		/// 50. Rows with an empty ParentAccNo are skipped.
		/// </summary>
		private void BudgetPBalanceDataColumnChangingEventHandler(object sender, DataColumnChangeEventArgs e)
		{
			if (string.Compare(e.Column.ColumnName, 0, "Month", 0, 5, true) == 0
				|| (string.Compare(e.Column.ColumnName, "Total", true) == 0 && IsUpdateTotalParentEnabled()))
			{
                if (e.Row["ParentAccNo"].ToString().Length > 0)
                {
                    decimal newValue = CYDETOR.Data.Convert.ToDecimal(e.ProposedValue);
                    myDiff = newValue - CYDETOR.Data.Convert.ToDecimal(e.Row[e.Column]);
                }
            }
		}

		private void BudgetPBalanceDataColumnChangeEventHandler(object sender, DataColumnChangeEventArgs e)
		{
			if (string.Compare(e.Column.ColumnName, 0, "Month", 0, 5, true) == 0
				|| (string.Compare(e.Column.ColumnName, "Total", true) == 0 && IsUpdateTotalParentEnabled()))
			{
                if (e.Row["ParentAccNo"].ToString().Length > 0)
                {
                    // Applies the recorded difference to the parent's same column. For example, a
                    // parent Month3 of 400 becomes 450. Writing to the parent fires these handlers
                    // again for that row, so the change climbs to each ancestor in turn.
                    DataRow drParent = myBudgetPBalanceTable.Rows.Find(e.Row["ParentAccNo"].ToString());
                    if (drParent != null)
                    {
                        decimal parentValue = (CYDETOR.Data.Convert.ToDecimal(drParent[e.Column]) + myDiff);

                        // A resulting zero is stored as DBNull, and a parent already null is left
                        // as it is.
                        if (parentValue == 0)
                        {
                            if (!drParent.IsNull(e.Column))
                            {
                                drParent[e.Column] = DBNull.Value;
                                drParent.EndEdit();
                            }
                        }
                        else
                        {
                            // Writing only when the value differs stops a no-op write from firing
                            // the handlers again.
                            if (!drParent[e.Column].Equals(parentValue))
                            {
                                drParent[e.Column] = parentValue;
                                drParent.EndEdit();
                            }
                        }
                    }
                }
            }

			// Recalculates the row's Total from Month1 to Month12, so all twelve Month columns
			// must exist. For example, 100 in each month gives a Total of 1200.
			if (IsUpdateTotalEnabled() && e.Column.Table.Columns.Contains("Total") && string.Compare(e.Column.ColumnName, 0, "Month", 0, 5, true) == 0)
			{
				decimal sum;
				sum = new decimal();
				for (int i = 1; i <= 12; i++)
				{
					sum += CYDETOR.Data.Convert.ToDecimal(e.Row["Month" + i]);
				}

				if (!e.Row["Total"].Equals(sum))
				{
					// Parent updates are turned off while Total is set, so this row's Total
					// difference is not also added to the parent's Total. The parent's Total is
					// recalculated from its own Month edits instead.
					DisableUpdateTotalParent();

					e.Row["Total"] = sum;
					e.Row.EndEdit();

					EnableUpdateTotalParent();
				}
			}
		}
         

		/// <summary>
		/// The mode that callers set through the Action property.
		/// </summary>
		public enum ModifyAction
		{
			View,
			Edit
		}
              
	}
}
