/*
 * Reads ARInvoice and ARDN documents dated within a range that are not cancelled and have an
 * outstanding amount above zero, merging them into one DataTable that callers can edit and save.
 * Create chooses the SQL implementation and attaches the DBSetting. Inquire then captures the date
 * editors and fills ARForecastDueDateTable. SaveARForecastDueDate writes the Modified rows of that
 * same table inside a transaction, so it depends on an earlier query. The virtual query and save
 * on the base class are empty.
 */
namespace CYDETOR.TelroNex.GL.CashFlowForecast
{
    using CYDETOR.Data;
    using DevExpress.XtraEditors;
    using System;
    using System.Data;
    using System.Data.SqlClient;

    public class ARForecastDueDate
    {
        /// <summary>
        /// Assigned only inside Create; an object built with the public constructor leaves it null.
        /// </summary>
        protected DBSetting myDBSetting;
        protected DateEdit myEndDate;
        protected DateEdit myFromDate;
        private DataTable myARForecastDueDateTable;

        public ARForecastDueDate()
        {
        }

        /// <summary>
        /// An AR object exists only for SQL2K servers; for other types,
        /// ThrowServerTypeNotSupportedException is called first.
        /// </summary>
        public static ARForecastDueDate Create(DBSetting dbSetting)
        {
            ARForecastDueDate date = null;
            if (dbSetting.ServerType == DBServerType.SQL2K)
            {
                date = new ARForecastDueDateSQL();
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }
            date.myDBSetting = dbSetting;
            return date;
        }

        /// <summary>
        /// The editors are kept by reference, so their DateTime values are read when the query
        /// runs, not when Inquire is called.
        /// </summary>
        public void Inquire(DateEdit fromDate, DateEdit endDate)
        {
            this.myFromDate = fromDate;
            this.myEndDate = endDate;
            this.QueryARForecastDueDate();
        }

        public virtual void QueryARForecastDueDate()
        {
        }

        public virtual void SaveARForecastDueDate()
        {
        }

        public DataTable ARForecastDueDateTable
        {
            get
            {
                return this.myARForecastDueDateTable;
            }
            set
            {
                this.myARForecastDueDateTable = value;
            }
        }

        public DateEdit EndDate
        {
            get
            {
                return this.myEndDate;
            }
            set
            {
                this.myEndDate = value;
            }
        }

        public DateEdit FromDate
        {
            get
            {
                return this.myFromDate;
            }
            set
            {
                this.myFromDate = value;
            }
        }

        public class ARForecastDueDateSQL : ARForecastDueDate
        {
            /// <summary>
            /// Opens one connection for both selects and closes and disposes it in the finally
            /// block, whether the fills succeed or not.
            /// </summary>
            public override void QueryARForecastDueDate()
            {
                SqlConnection connection = new SqlConnection(this.myDBSetting.ConnectionString);
                SqlCommand command = new SqlCommand();
                command.Connection = connection;
                SqlCommand command2 = new SqlCommand();
                command2.Connection = connection;
                // The literal DocType column marks where each row came from, 'IN' for ARInvoice
                // and 'DN' for ARDN. The save later depends on it to pick the target table.
                string commandText = "SELECT DocKey, DocType = 'IN', DocNo, DocDate, DisplayTerm, LocalNetTotal, Outstanding, DueDate, ForecastDueDate FROM ARInvoice WHERE DocDate>=@FromDate AND DocDate<=@EndDate AND Outstanding > 0 AND Cancelled='F' ";
                string debitNoteCommandText = "SELECT DocKey, DocType = 'DN', DocNo, DocDate, DisplayTerm, LocalNetTotal, Outstanding, DueDate, ForecastDueDate FROM ARDN WHERE DocDate>=@FromDate AND DocDate<=@EndDate AND Outstanding > 0 AND Cancelled='F' ";
                try
                {
                    // A new table is created on every query, so each call starts from an empty
                    // table rather than adding to the last result.
                    this.myARForecastDueDateTable = new DataTable();
                    connection.Open();
                    command.CommandText = commandText;
                    command.Connection = connection;
                    command.Parameters.AddWithValue("@FromDate", this.myFromDate.DateTime.Date);
                    command.Parameters.AddWithValue("@EndDate", this.myEndDate.DateTime.Date);
                    SqlDataAdapter selectCommand = new SqlDataAdapter(command);
                    // The second Fill below appends into this table, so ARDN rows follow the
                    // ARInvoice rows.
                    selectCommand.Fill(this.myARForecastDueDateTable);
                    command2.CommandText = debitNoteCommandText;
                    command2.Connection = connection;
                    command2.Parameters.AddWithValue("@FromDate", this.myFromDate.DateTime.Date);
                    command2.Parameters.AddWithValue("@EndDate", this.myEndDate.DateTime.Date);
                    SqlDataAdapter adapter2 = new SqlDataAdapter(command2);
                    adapter2.Fill(this.myARForecastDueDateTable);
                    // The key constraint spans both sources; if an ARInvoice and an ARDN row share
                    // a DocKey, this assignment throws.
                    this.myARForecastDueDateTable.PrimaryKey = new DataColumn[] { this.myARForecastDueDateTable.Columns["DocKey"] };
                }
                catch (SqlException exception)
                {
                    DataError.HandleSqlException(exception);
                    // Rethrown after DataError handles it, so the caller still sees the failure.
                    throw exception;
                }
                finally
                {
                    connection.Close();
                    connection.Dispose();
                }
            }

            public override void SaveARForecastDueDate()
            {
                DBSetting dbSetting = this.myDBSetting.StartTransaction();
                try
                {
                    // Only rows whose state is Modified are collected. New or deleted rows in the
                    // table are not sent to the database by this method.
                    DataRow[] rowArray = this.myARForecastDueDateTable.Select("DocType = 'IN'", "", DataViewRowState.ModifiedOriginal);
                    DataRow[] rowArray2 = this.myARForecastDueDateTable.Select("DocType = 'DN'", "", DataViewRowState.ModifiedOriginal);
                    if (rowArray.Length != 0)
                    {
                        // The SqlCommandBuilder derives the UPDATE command from this SELECT's
                        // schema. Update then sends each selected row, and by default it marks the
                        // row Unchanged, so a second save without edits sends nothing.
                        SqlDataAdapter adapter = new SqlDataAdapter(dbSetting.CreateCommand("SELECT DocKey, DocType = 'IN', DocNo, DocDate, DisplayTerm, LocalNetTotal, Outstanding, DueDate, ForecastDueDate FROM ARInvoice ", new object[0]));
                        new SqlCommandBuilder(adapter);
                        adapter.Update(rowArray);
                    }
                    if (rowArray2.Length != 0)
                    {
                        SqlDataAdapter adapter2 = new SqlDataAdapter(dbSetting.CreateCommand("SELECT DocKey, DocType = 'DN', DocNo, DocDate, DisplayTerm, LocalNetTotal, Outstanding, DueDate, ForecastDueDate FROM ARDN ", new object[0]));
                        new SqlCommandBuilder(adapter2);
                        adapter2.Update(rowArray2);
                    }
                    // Both updates run before Commit, inside the transaction from
                    // StartTransaction.
                    dbSetting.Commit();
                }
                catch (SqlException exception)
                {
                    // The exception is not rethrown here, so a failed save skips Commit and
                    // returns without an error to the caller.
                    DataError.HandleSqlException(exception);
                }
                finally
                {
                    dbSetting.EndTransaction();
                }
            }
        }
    }
}
