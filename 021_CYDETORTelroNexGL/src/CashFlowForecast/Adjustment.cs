/*
 * Keeps rows of the CashFlowForecast table in a DataTable and supplies helpers for editing them.
 * Create returns the SQL subclass bound to a DBSetting. QueryAdjustment or QueryAdjustmentWithDate
 * then fills AdjustmentTable, which AddNewDetail, CheckColumn and SaveAdjustment all work on, so a
 * query has to run first. New rows get a registry key and default values, CheckColumn finds the
 * first incomplete row, and the two static builders fill lookup editors for the Section and
 * Frequency columns.
 */
namespace CYDETOR.TelroNex.GL.CashFlowForecast
{
    using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;
    using CYDETOR.Data;
    using CYDETOR.Localization;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using System;
    using System.Data;
    using System.Data.SqlClient;

    public class Adjustment
    {
        protected DBSetting myDBSetting;
        protected DataTable myAdjustmentTable;

        public DataTable AdjustmentTable
        {
            get
            {
                return this.myAdjustmentTable;
            }
            set
            {
                this.myAdjustmentTable = value;
            }
        }

        public Adjustment()
        {
        }

        public static Adjustment Create(DBSetting dbSetting)
        {
            Adjustment adjustment = null;
            if (dbSetting.ServerType == DBServerType.SQL2K)
            {
                adjustment = new AdjustmentSQL();
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }
            adjustment.myDBSetting = dbSetting;
            return adjustment;
        }

        /// <summary>
        /// Does nothing until a query has loaded the table. The new row takes its columns from that
        /// query's result, so each column name set below must exist in CashFlowForecast.
        /// </summary>
        public void AddNewDetail()
        {
            if (this.myAdjustmentTable != null)
            {
                DataRow row = this.myAdjustmentTable.NewRow();
                DBRegistry registry = DBRegistry.Create(this.myDBSetting);
                GlobalUniqueKey key = new GlobalUniqueKey();
                // The key comes from DBRegistry.IncOne on the GlobalUniqueKey id, not from the
                // loaded rows.
                row["DocKey"] = registry.IncOne(key.ID, 0L);
                // Section is left empty, so CheckColumn rejects this row until a section is
                // chosen. The Frequency value "Weekly" matches a ValueMember from
                // FrequencyLookupEditBuilder.
                row["Description"] = "Adjustment";
                row["StartDate"] = DateTime.Today.Date;
                row["Frequency"] = "Weekly";
                // With an Amount of 0, the row stays out of QueryAdjustmentWithDate results until
                // the amount is changed.
                row["Amount"] = 0;
                this.myAdjustmentTable.Rows.Add(row);
            }
        }

        /// <summary>
        /// Walks the rows in table order and checks Section, Frequency, Description, then
        /// StartDate, stopping at the first failure. Text that is blank after trimming fails.
        /// errorRow counts only non-deleted rows: for rows [valid, deleted, blank Section] it
        /// returns false with errorRow 1 and columnError "Section".
        /// </summary>
        public bool CheckColumn(out int errorRow, out string columnError)
        {
            errorRow = 0;
            int num = 0;
            columnError = "";
            foreach (DataRow row in this.myAdjustmentTable.Rows)
            {
                // Deleted rows are skipped before any field is read, because reading a deleted
                // row's current values throws.
                if (row.RowState != DataRowState.Deleted)
                {
                    if (row != null)
                    {
                        if (row["Section"].ToString().Trim().Length == 0)
                        {
                            errorRow = num;
                            columnError = "Section";
                            return false;
                        }
                        if (row["Frequency"].ToString().Trim().Length == 0)
                        {
                            errorRow = num;
                            columnError = "Frequency";
                            return false;
                        }
                        if (row["Description"].ToString().Trim().Length == 0)
                        {
                            errorRow = num;
                            columnError = "Description";
                            return false;
                        }
                        if (CYDETOR.Data.Convert.ToDateTime(row["StartDate"]) == DateTime.MinValue)
                        {
                            errorRow = num;
                            columnError = "Amount";
                            return false;
                        }
                    }
                    num++;
                }
            }
            return true;
        }

        public virtual void QueryAdjustment()
        {
        }

        public virtual void QueryAdjustmentWithDate(DateTime startDate, DateTime endDate)
        {
        }

        public virtual void SaveAdjustment()
        {
        }

        /// <summary>
        /// Binds the editor to a new in-memory list of four sections whose stored value equals the
        /// shown text. Only the Display column appears, 100 wide, and a null value shows as blank.
        /// </summary>
        public static void SectionLookupEditBuilder(RepositoryItemLookUpEdit section)
        {
            section.DisplayMember = "Display";
            section.ValueMember = "ValueMember";
            section.NullText = "";
            LookUpColumnInfo columnInfo = new LookUpColumnInfo("Display", Localizer.GetString((Enum) AdjStringId.Section, new object[0]), 100);
            section.Columns.Add(columnInfo);
            DataTable table = new DataTable();
            table.Columns.Add("Display");
            table.Columns.Add("ValueMember");
            DataRow row = table.NewRow();
            row["Display"] = "Cash";
            row["ValueMember"] = "Cash";
            table.Rows.Add(row);
            row = table.NewRow();
            row["Display"] = "Expenses";
            row["ValueMember"] = "Expenses";
            table.Rows.Add(row);
            row = table.NewRow();
            row["Display"] = "Accounts Receivable";
            row["ValueMember"] = "Accounts Receivable";
            table.Rows.Add(row);
            row = table.NewRow();
            row["Display"] = "Accounts Payable";
            row["ValueMember"] = "Accounts Payable";
            table.Rows.Add(row);
            section.DataSource = table;
        }

        /// <summary>
        /// Uses the same layout with eight choices, but the stored value drops spaces and hyphens:
        /// choosing "Bi-Weekly" stores "BiWeekly".
        /// </summary>
        public static void FrequencyLookupEditBuilder(RepositoryItemLookUpEdit frequency)
        {
            frequency.DisplayMember = "Display";
            frequency.ValueMember = "ValueMember";
            frequency.NullText = "";
            LookUpColumnInfo columnInfo = new LookUpColumnInfo("Display", Localizer.GetString((Enum) AdjStringId.Section, new object[0]), 100);
            frequency.Columns.Add(columnInfo);
            DataTable table = new DataTable();
            table.Columns.Add("Display");
            table.Columns.Add("ValueMember");
            DataRow row = table.NewRow();
            row["Display"] = "One Time";
            row["ValueMember"] = "OneTime";
            table.Rows.Add(row);
            row = table.NewRow();
            row["Display"] = "Daily";
            row["ValueMember"] = "Daily";
            table.Rows.Add(row);
            row = table.NewRow();
            row["Display"] = "Weekly";
            row["ValueMember"] = "Weekly";
            table.Rows.Add(row);
            row = table.NewRow();
            row["Display"] = "Bi-Weekly";
            row["ValueMember"] = "BiWeekly";
            table.Rows.Add(row);
            row = table.NewRow();
            row["Display"] = "Monthly";
            row["ValueMember"] = "Monthly";
            table.Rows.Add(row);
            row = table.NewRow();
            row["Display"] = "Quarterly";
            row["ValueMember"] = "Quarterly";
            table.Rows.Add(row);
            row = table.NewRow();
            row["Display"] = "Half-Yearly";
            row["ValueMember"] = "HalfYearly";
            table.Rows.Add(row);
            row = table.NewRow();
            row["Display"] = "Yearly";
            row["ValueMember"] = "Yearly";
            table.Rows.Add(row);
            frequency.DataSource = table;
        }

        public class AdjustmentSQL : Adjustment
        {
            public override void QueryAdjustment()
            {
                SqlConnection connection = new SqlConnection(this.myDBSetting.ConnectionString);
                SqlCommand command = new SqlCommand();
                command.Connection = connection;
                string commandText = "SELECT * FROM CashFlowForecast ";
                try
                {
                    this.myAdjustmentTable = new DataTable();
                    connection.Open();
                    command.CommandText = commandText;
                    command.Connection = connection;
                    // This unfiltered read of every row uses the SearchCommandTimeout from
                    // GeneralSetting for this DBSetting.
                    command.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(this.myDBSetting).SearchCommandTimeout;
                    new SqlDataAdapter(command).Fill(this.myAdjustmentTable);
                    // Making DocKey the key enables Rows.Find, and adding a second row with the
                    // same DocKey, including one from AddNewDetail, throws.
                    this.myAdjustmentTable.PrimaryKey = new DataColumn[] { this.myAdjustmentTable.Columns["DocKey"] };
                }
                catch (SqlException exception)
                {
                    DataError.HandleSqlException(exception);
                    throw exception;
                }
                finally
                {
                    connection.Close();
                    connection.Dispose();
                }
            }

            public override void QueryAdjustmentWithDate(DateTime startDate, DateTime endDate)
            {
                // Keeps rows whose active period overlaps the range, where a null EndDate means
                // open-ended. For days 10 to 20, a row running 5 to 12 passes the first branch, an
                // open-ended row from day 15 passes the second, and a row starting on day 25 fails
                // both. Zero amounts are excluded.
                string selectQuery = "SELECT * FROM CashFlowForecast WHERE ((EndDate >= @StartDate AND EndDate IS NOT NULL AND StartDate <= @EndDate) OR (StartDate <= @EndDate AND EndDate IS NULL)) AND Amount <> 0 ";
                // The time of day in startDate and endDate is passed through unchanged.
                this.myAdjustmentTable = this.myDBSetting.GetDataTable(selectQuery, false, new object[] { new SqlParameter("@StartDate", startDate), new SqlParameter("@EndDate", endDate) });
                this.myAdjustmentTable.PrimaryKey = new DataColumn[] { this.myAdjustmentTable.Columns["DocKey"] };
            }

            public override void SaveAdjustment()
            {
                // The full table, whichever query filled it, is handed to SimpleSaveDataTable with
                // the unfiltered select text.
                this.myDBSetting.SimpleSaveDataTable(this.myAdjustmentTable, "SELECT * FROM CashFlowForecast");
            }
        }
    }
}
