/*
 * Holds one budget's amounts as a grid, with one row per account, columns Month1..MonthN for the
 * chosen period range, and a Total column, and keeps parent rows and totals in step as cells
 * change. GenerateBudgetPBalanceTable rebuilds the month columns from StartPeriodNo and
 * EndPeriodNo, fills them from the detail table, then accepts changes so that later edits count
 * toward HasChanges. A ColumnChanging handler records the change of a cell in myDiff, and the
 * ColumnChanged handler adds it to the row named by ParentAccNo, so the change moves up the chain,
 * then recomputes the row's Total. Two counters turn off total recalculation and Total
 * propagation, and saving and lookups go through the Budget object.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using DevExpress.Utils;

namespace CYDETOR.TelroNex.GL.Budget
{
    public class BudgetDetail
    {
        public enum ModifyAction
        {
            View,
            Edit
        };

        /// <summary>
        /// Owner that saving, period reading and project or department lookups are passed to.
        /// </summary>
        private Budget myBudget;
        private ModifyAction myAction;
        private string myProjectNo;
        private string myDepartmentNo;
        private string myBudgetName;
        private Int64 myBudgetKey;
        private Int64 myStartPeriodNo;
        private Int64 myEndPeriodNo;
        private DataTable myBudgetPBalanceTable;
        private DataTable myBudgetDetailTable;
        /// <summary>
        /// Snapshot copied at construction, before any grid columns are rebuilt;
        /// ResetDtblBudgetPBalance restores from it.
        /// </summary>
        private DataTable myResetBudgetPBalanceTable;
        private DataTable myAccTypeTable;
        /// <summary>
        /// Set by the ColumnChanging handler and read by the ColumnChanged handler for the same
        /// cell, so it holds only the most recent proposed change.
        /// </summary>
        private decimal myDiff;
        private DBSetting myDBSetting;
        private bool myProjCanEdit = false;
        private bool myDeptCanEdit = false;

        /// <summary>
        /// Nesting counters: each Disable call must be matched by an Enable call before
        /// recalculation runs again, and Enable never drops them below zero.
        /// </summary>
        int myUpdateTotalCounter = 0;
        int myUpdateTotalParentCounter = 0;

        public BudgetDetail(DBSetting dbSetting, Budget budget, DataTable dtblBudgetPBalance,  DataTable AccTypeTable, DataTable dtblPBudget, Int64 BudgetKey, string ProjectNo, string DeptNo)
        {
            myDBSetting = dbSetting;
            myBudget = budget;
            myBudgetPBalanceTable = dtblBudgetPBalance;
            myAccTypeTable = AccTypeTable;
            // Taken before the handlers below are attached, so the copy does not carry this
            // object's change events.
            myResetBudgetPBalanceTable = myBudgetPBalanceTable.Copy();
            myBudgetDetailTable = dtblPBudget;
            myProjectNo = ProjectNo;
            myDepartmentNo = DeptNo;
            myBudgetKey = BudgetKey;
            this.myBudgetPBalanceTable.ColumnChanging += new DataColumnChangeEventHandler(this.BudgetPBalanceDataColumnChangingEventHandler);
            this.myBudgetPBalanceTable.ColumnChanged += new DataColumnChangeEventHandler(this.BudgetPBalanceDataColumnChangeEventHandler);
        }

        public ModifyAction Action
        {
            get { return myAction; }
            set { myAction = value; }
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

        public Int64 BudgetKey
        {
            get { return myBudgetKey; }
            set { myBudgetKey = value; }
        }

        public Int64 StartPeriodNo
        {
            get { return myStartPeriodNo; }
            set { myStartPeriodNo = value; }
        }

        public Int64 EndPeriodNo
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

        public bool HasChanges
        {
            get
            {
                // GetChanges returns null when no row is added, changed or deleted.
                DataTable dtblChanges = myBudgetPBalanceTable.GetChanges();
                if (dtblChanges == null)
                    return false;
                return dtblChanges.Rows.Count > 0;
            }
        }

        public bool ProjCanEdit
        {
            get { return myProjCanEdit; }
            set { myProjCanEdit = value;  }
        }

        public bool DeptCanEdit
        {
            get { return myDeptCanEdit;}
            set { myDeptCanEdit = value;}
        }

        public void DisableUpdateTotal()
        {
            myUpdateTotalCounter++;
        }

        public void EnableUpdateTotal()
        {
            if (myUpdateTotalCounter > 0)
                myUpdateTotalCounter--;
        }

        public bool IsUpdateTotalEnabled()
        {
            return myUpdateTotalCounter == 0;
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
            return myUpdateTotalParentCounter == 0;
        }

        public void Save()
        {
            myBudget.SaveData(this);
        }

        public void Cancel()
        {
            // Rows return to their state at the last AcceptChanges, which
            // GenerateBudgetPBalanceTable calls after filling the grid.
            myBudgetPBalanceTable.RejectChanges();
        }

        public void ResetDtblBudgetPBalance()
        {
            // The copy replaces the table the grid was bound to, so callers must read
            // BudgetPBalanceTable again to see it.
            myBudgetPBalanceTable = new DataTable();
            myBudgetPBalanceTable = myResetBudgetPBalanceTable.Copy();
            myBudgetPBalanceTable.ColumnChanging += new DataColumnChangeEventHandler(this.BudgetPBalanceDataColumnChangingEventHandler);
            myBudgetPBalanceTable.ColumnChanged += new DataColumnChangeEventHandler(this.BudgetPBalanceDataColumnChangeEventHandler);
        }

        public DataTable GetBudgetDetail()
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand comm = conn.CreateCommand();
            // The query text is passed to GetPBalance, which runs it with the project and
            // department numbers of this detail.
            comm.Parameters.AddWithValue("@BudgetKey", myBudgetKey);
            comm.CommandText = "SELECT AccNo, PeriodNo, SUM(Amount) AS Amount FROM BudgetPBalance WHERE BudgetKey = @BudgetKey";
            myBudgetDetailTable = new DataTable();
            bool hasRow = false;
            try
            {
                myBudgetDetailTable = myBudget.GetPBalance(comm, ref hasRow, myProjectNo, myDepartmentNo, false, false);
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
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


        public void GenerateBudgetPBalanceTable()
        {
            DataTable dtbl = this.BudgetPBalanceTable;
            DataTable tempDt = this.BudgetDetailTable.Copy();
            // Number of month columns, e.g. periods 4 to 6 give 6 - 4 + 1 = 3 columns,
            // Month1..Month3.
            long monthNo = myEndPeriodNo - myStartPeriodNo + 1;
            // Walks backward so that removing a column does not shift the next one out of the
            // loop.
            for (int i = dtbl.Columns.Count - 1; i > -1; i--)
            {
                DataColumn dc = dtbl.Columns[i];
                if (dc.ColumnName.Contains("Month"))
                {
                    dtbl.Columns.Remove(dc);
                }
            }
            for (long i = 1; i <= monthNo; i++)
            {
                dtbl.Columns.Add("Month" + i, Type.GetType("System.Decimal"));
            }
            if (!dtbl.Columns.Contains("Total"))
            {
                DataColumn dc = new DataColumn("Total", typeof(decimal));
                dc.DefaultValue = 0M;
                dtbl.Columns.Add(dc);
            }
            if (tempDt.Rows.Count != 0)
            {
                // Sorted by AccNo, so each account's rows come together and the row lookup below
                // runs only when the account changes.
                DataRow[] rows = tempDt.Select("PeriodNo >= " + myStartPeriodNo.ToString() + " AND PeriodNo <= " + myEndPeriodNo.ToString(), "AccNo,PeriodNo");
                string accNo = "";
                DataRow row = null;
                foreach (DataRow tempRow in rows)
                {
                    if (tempRow["AccNo"].ToString() != accNo)
                        row = dtbl.Rows.Find(tempRow["AccNo"].ToString());
                    if (row != null)
                    {
                        // Maps a period onto its column, e.g. PeriodNo 5 with start period 4 goes
                        // to Month2.
                        int colNo = (int)(System.Convert.ToInt64(tempRow["PeriodNo"]) - myStartPeriodNo + 1);
                        row.BeginEdit();
                        // Each write raises the column handlers, so parent rows and Total update
                        // as the grid fills.
                        row["Month" + colNo] = System.Convert.ToDecimal(tempRow["Amount"]);
                        row.EndEdit();
                        accNo = tempRow["AccNo"].ToString();
                    }
                }
            }
            BudgetPBalanceTable.AcceptChanges();
        }

        /// <summary>
        /// Checks the first five characters without regard to case, so any Month column matches,
        /// and Total matches only while parent propagation is on.
        /// </summary>
        private void BudgetPBalanceDataColumnChangingEventHandler(object sender, DataColumnChangeEventArgs e)
        {
            if (string.Compare(e.Column.ColumnName, 0, "Month", 0, 5, true) == 0 || 
                (string.Compare(e.Column.ColumnName, "Total", true) == 0 && IsUpdateTotalParentEnabled()))
            {
                if ((e.Row["ParentAccNo"].ToString().Length > 0))
                {
                    decimal newValue = CYDETOR.Data.Convert.ToDecimal(e.ProposedValue);
                    // Difference between the proposed and current value, e.g. 150 proposed over
                    // 100 gives myDiff = 50.
                    myDiff = newValue - CYDETOR.Data.Convert.ToDecimal(e.Row[e.Column]);
                }
            }
        }

        private void BudgetPBalanceDataColumnChangeEventHandler(object sender, DataColumnChangeEventArgs e)
        {
            if (string.Compare(e.Column.ColumnName, 0, "Month", 0, 5, true) == 0 ||
                (string.Compare(e.Column.ColumnName, "Total", true) == 0 && IsUpdateTotalParentEnabled()))
            {
                if (e.Row["ParentAccNo"].ToString().Length > 0)
                {
                    // Writing to the parent raises these handlers again for the parent row, so the
                    // difference climbs to each ancestor in turn.
                    DataRow parentRow = BudgetPBalanceTable.Rows.Find(e.Row["ParentAccNo"].ToString());
                    if (parentRow != null)
                    {
                        // Continuing the example, a parent cell of 200 becomes 250.
                        decimal parentValue = CYDETOR.Data.Convert.ToDecimal(parentRow[e.Column]) + myDiff;
                        if (parentValue == 0)
                        {
                            // A parent sum of zero is stored as DBNull, and the write happens only
                            // if the cell is not already null, so no needless change event is
                            // raised.
                            if (!parentRow.IsNull(e.Column))
                            {
                                parentRow[e.Column] = DBNull.Value;
                                parentRow.EndEdit();
                            }
                        }
                        else
                        {
                            // Skipping equal values stops an unchanged cell from raising another
                            // round of events.
                            if (!parentRow[e.Column].Equals(parentValue))
                            {
                                parentRow[e.Column] = parentValue;
                                parentRow.EndEdit();
                            }
                        }
                    }
                }
            }
            if (IsUpdateTotalEnabled())
            {
                if (e.Column.Table.Columns.Contains("Total") && string.Compare(e.Column.ColumnName, 0, "Month", 0, 5, true) == 0)
                {
                    decimal total = 0;
                    // Sums every month column in the current range, e.g. Month1..Month3 for
                    // periods 4 to 6.
                    long monthNo = myEndPeriodNo - myStartPeriodNo + 1;
                    for (long i = 1; i <= monthNo; i++)
                    {
                        total += CYDETOR.Data.Convert.ToDecimal(e.Row["Month" + i]);
                    }
                    if (!e.Row["Total"].Equals(total))
                    {
                        // Turned off while writing Total so the row's Total is not pushed to its
                        // parent, whose own Total is recomputed from its updated month cell.
                        DisableUpdateTotalParent();
                        e.Row["Total"] = total;
                        e.Row.EndEdit();
                        EnableUpdateTotalParent();
                    }
                }
            }
        }
    }
}
