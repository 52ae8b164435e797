/*
 * Manages the table of recurring expense entries used by the forecast. It loads all entries or
 * only those active in a date range, adds new rows, checks required columns and saves changes
 * back. Create picks the SQL Server subclass and sets the shared DBSetting, which the query, save
 * and AddNewDetail calls use. The frequency lookup builder is static and only fills an editor's
 * options.
 */
using System;
using System.Text;
using DevExpress.XtraEditors.Repository;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Misc;
using System.Data.SqlClient;
using DevExpress.XtraEditors.Controls;
using CYDETOR.Localization;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;

namespace CYDETOR.TelroNex.GL.CashFlowForecast
{
    public class Expenses
    {
        protected DBSetting myDBSetting;
        protected DataTable myExpensesTable;

        public DataTable ExpensesTable
        {
            get { return myExpensesTable; }
            set { myExpensesTable = value; }
        }

        public Expenses()
        {
        }

        /// <summary>
        /// Only SQL Server settings yield an instance. The DBSetting is assigned here after
        /// construction, as neither constructor takes it.
        /// </summary>
        public static Expenses Create(DBSetting dbSetting)
        {
            Expenses obj = null;
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                obj = new ExpensesSQL();
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }
            obj.myDBSetting = dbSetting;
            return obj;
        }

        public virtual void QueryExpenses()
        {
        }

        public virtual void QueryExpensesWithDate(DateTime startDate, DateTime endDate)
        {

        }

        public virtual void SaveExpenses()
        {
        }

        /// <summary>
        /// Does nothing until a query has loaded the table. A new row gets a DocKey from
        /// DBRegistry.IncOne on the GlobalUniqueKey id, today's date, a zero amount and the Weekly
        /// frequency, whose text matches a ValueMember of the frequency lookup.
        /// </summary>
        public void AddNewDetail()
        {
            if (myExpensesTable != null)
            {
                DataRow dr = myExpensesTable.NewRow();

                DBRegistry dbRegistry = DBRegistry.Create(myDBSetting);
                GlobalUniqueKey id = new GlobalUniqueKey();

                dr["DocKey"] = dbRegistry.IncOne(id.ID, 0);
                dr["StartDate"] = DateTime.Today.Date;
                dr["Frequency"] = "Weekly";
                dr["Amount"] = 0;
                myExpensesTable.Rows.Add(dr);
            }
        }

        /// <summary>
        /// Binds the editor to eight fixed options. Display is what the user sees, and the stored
        /// value is the ValueMember text without spaces or hyphens, so Bi-Weekly is saved as
        /// BiWeekly.
        /// </summary>
        public static void FrequencyLookupEditBuilder(RepositoryItemLookUpEdit frequency)
        {
            frequency.DisplayMember = "Display";
            frequency.ValueMember = "ValueMember";
            frequency.NullText = "";

            LookUpColumnInfo col1 = new LookUpColumnInfo("Display", Localizer.GetString(ExpensesStringId.Section), 100);
            frequency.Columns.Add(col1);

            DataTable dt = new DataTable();
            dt.Columns.Add("Display");
            dt.Columns.Add("ValueMember");

            DataRow dr = dt.NewRow();
            dr["Display"] = "One Time";
            dr["ValueMember"] = "OneTime";
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["Display"] = "Daily";
            dr["ValueMember"] = "Daily";
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["Display"] = "Weekly";
            dr["ValueMember"] = "Weekly";
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["Display"] = "Bi-Weekly";
            dr["ValueMember"] = "BiWeekly";
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["Display"] = "Monthly";
            dr["ValueMember"] = "Monthly";
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["Display"] = "Quarterly";
            dr["ValueMember"] = "Quarterly";
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["Display"] = "Half-Yearly";
            dr["ValueMember"] = "HalfYearly";
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["Display"] = "Yearly";
            dr["ValueMember"] = "Yearly";
            dt.Rows.Add(dr);

            frequency.DataSource = dt;
        }

        /// <summary>
        /// Checks AccNo, Frequency and StartDate in that order and stops at the first row missing
        /// one, returning false with that row and column name. Deleted rows are skipped and not
        /// counted, so errorRow is the position among the remaining rows. With rows 0 and 1 deleted
        /// and row 2 lacking AccNo, errorRow is 0. A StartDate that converts to DateTime.MinValue
        /// counts as missing.
        /// </summary>
        public bool CheckColumn(out int errorRow, out string columnError)
        {
            errorRow = 0;
            int rowNo = 0;
            columnError = "";

            foreach (DataRow row in myExpensesTable.Rows)
            {
                if (row.RowState != System.Data.DataRowState.Deleted)
                {
                    if (row != null)
                    {
                        if (row["AccNo"].ToString().Trim().Length == 0)
                        {
                            errorRow = rowNo;
                            columnError = "AccNo";
                            return false;
                        }
                        if (row["Frequency"].ToString().Trim().Length == 0)
                        {
                            errorRow = rowNo;
                            columnError = "Frequency";
                            return false;
                        }
                        if (CYDETOR.Data.Convert.ToDateTime(row["StartDate"]) == DateTime.MinValue)
                        {
                            errorRow = rowNo;
                            columnError = "StartDate";
                            return false;
                        }
                    }
                    rowNo++;
                }
            }

            return true;
        }

        public class ExpensesSQL : Expenses
        {
            /// <summary>
            /// Loads expenses with a nonzero amount whose active span overlaps startDate to
            /// endDate, with both ends inclusive. A null EndDate means the expense runs on without
            /// end. The left join keeps expenses whose AccNo has no GLMAST match, with a null
            /// Description.
            /// </summary>
            public override void QueryExpensesWithDate(DateTime startDate, DateTime endDate)
            {
                string sql = "SELECT A.*,B.Description FROM Expenses A LEFT OUTER JOIN GLMAST B ON A.AccNo = B.AccNo " +
                    "WHERE ((EndDate >= @StartDate AND EndDate IS NOT NULL AND StartDate <= @EndDate) OR (StartDate <= @EndDate AND EndDate IS NULL)) AND Amount <> 0 ";

                myExpensesTable = myDBSetting.GetDataTable(sql, false, new SqlParameter("@StartDate", startDate), new SqlParameter("@EndDate", endDate));
                myExpensesTable.PrimaryKey = new DataColumn[] { myExpensesTable.Columns["DocKey"] };
            }

            public override void QueryExpenses()
            {
                myExpensesTable = myDBSetting.GetDataTable("SELECT A.*,B.Description FROM Expenses A LEFT OUTER JOIN GLMAST B ON A.AccNo = B.AccNo", false);
                myExpensesTable.PrimaryKey = new DataColumn[] { myExpensesTable.Columns["DocKey"] };
            }

            /// <summary>
            /// Writes the edited table back through SimpleSaveDataTable against a SELECT over the
            /// Expenses table.
            /// </summary>
            public override void SaveExpenses()
            {
                myDBSetting.SimpleSaveDataTable(myExpensesTable, "SELECT * FROM Expenses");
            }

        }
    }
}
