/*
 * Builds a per-bank-account cash position as at an end date and returns it as a DataSet. Inquire
 * first loads one row per bank account, then adds the ledger balance, the totals of issued and
 * received bank transactions dated after the end date, and derived available and future balances,
 * each step adding a column to that same table. It then loads the detail transactions behind those
 * totals and relates them to the bank-account rows by BankAccount. The base class holds the
 * sequence and the arithmetic, the SQL subclass supplies the queries, and Create picks the
 * subclass from the server type.
 */
using System;
using CYDETOR.Data;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.GL.BankBook2
{
    public class BankBookManagerAnalysis2
    {
        protected DBSetting myDBSetting;
        /// <summary>
        /// Stays null until Inquire runs, and each Inquire replaces it with a new DataSet, so a
        /// caller holding the earlier set keeps the old results.
        /// </summary>
        protected DataSet myBankBookManagerAnalysis;
        protected DateTime myEndDate;

        public const string BANKBOOKTABLENAME = "BankBookManagerAnalysis";
        public const string PDCHEQUERECEIVEDTABLENAME = "PDChequeReceived";
        public const string PDCHEQUEISSUEDTABLENAME = "PDChequeIssued";
        public const string PDCHEQUEISSUEDDETAILTABLENAME = "PDChequeIssuedDetail";
        public const string PDCHEQUERECEIVEDDETAILTABLENAME = "PDChequeReceivedDetail";

        public DataSet DsBankBookManagerAnalysis
        {
            get { return myBankBookManagerAnalysis; }
        }

        protected BankBookManagerAnalysis2()
        { }

        /// <summary>
        /// The protected constructor forces callers through this factory. The SQL server type is
        /// the only one given a subclass, and the factory copies the setting into the instance
        /// before returning it.
        /// </summary>
        public static BankBookManagerAnalysis2 Create(DBSetting aDBSetting)
        {
            BankBookManagerAnalysis2 aBankBookManagerAnalysis = null;

            if (aDBSetting.ServerType == DBServerType.SQL)
                aBankBookManagerAnalysis = new BankBookManagerAnalysisSQL2();
            else
                aDBSetting.ThrowServerTypeNotSupportedException();

            aBankBookManagerAnalysis.myDBSetting = aDBSetting;
            return aBankBookManagerAnalysis;
        }

        /// <summary>
        /// The order matters. The first query creates the bank-book table that later steps add
        /// columns to. CalculateBalance reads LedgerBal and both post-end-date totals, so it must
        /// run after them. The relations need both detail tables already filled.
        /// </summary>
        public void Inquire(DateTime endDate)
        {
            myBankBookManagerAnalysis = new DataSet(BANKBOOKTABLENAME);            
            myEndDate = endDate;
            QueryBankBookManagerAnalysis();
            LedgerBalance();
            PDChequeIssued();
            PDChequeReceived();
            CalculateBalance();
            QueryPDChequeIssuedDetail();
            QueryPDChequeReceivedDetail();
            {
                // The parent column is the bank-book table's primary key, so each bank-book row
                // can reach its own issued and received detail rows through these relation names.
                DataColumn parentColumn = myBankBookManagerAnalysis.Tables[BANKBOOKTABLENAME].Columns["BankAccount"];
                DataColumn childColumn = myBankBookManagerAnalysis.Tables[PDCHEQUEISSUEDDETAILTABLENAME].Columns["BankAccount"];
                myBankBookManagerAnalysis.Relations.Add(PDCHEQUEISSUEDDETAILTABLENAME, parentColumn, childColumn);
            }
            {
                DataColumn parentColumn = myBankBookManagerAnalysis.Tables[BANKBOOKTABLENAME].Columns["BankAccount"];
                DataColumn childColumn = myBankBookManagerAnalysis.Tables[PDCHEQUERECEIVEDDETAILTABLENAME].Columns["BankAccount"];
                myBankBookManagerAnalysis.Relations.Add(PDCHEQUERECEIVEDDETAILTABLENAME, parentColumn, childColumn);
            }
        }

        protected virtual void QueryBankBookManagerAnalysis()
        { }

        protected virtual void QueryPDChequeIssued()
        { }

        protected virtual void QueryPDChequeReceived()
        { }

        protected virtual void QueryPDChequeIssuedDetail()
        { }

        protected virtual void QueryPDChequeReceivedDetail()
        { }

        /// <summary>
        /// Adds LedgerBal and fills it for each bank account with AccountBalance's up-to-date
        /// balance as at myEndDate.
        /// </summary>
        private void LedgerBalance()
        {
            DataColumn col = new DataColumn();
            col.DataType = typeof(decimal);
            col.AllowDBNull = true;
            col.DefaultValue = 0;
            col.Caption = "LedgerBal";
            col.ColumnName = "LedgerBal";
            // Rows already in the table take the column's DefaultValue of 0 when it is added,
            // before the loop overwrites them.
            myBankBookManagerAnalysis.Tables[BANKBOOKTABLENAME].Columns.Add(col);
            AccountBalance aAccBal = AccountBalance.Create(myDBSetting);
            foreach (DataRow row in myBankBookManagerAnalysis.Tables[BANKBOOKTABLENAME].Rows)
            {
                decimal aUpToDateBalance = aAccBal.GetUpToDateBalance(row["BankAccount"].ToString(), myEndDate).Value;
                row["LedgerBal"] = aUpToDateBalance;
            }
        }

        /// <summary>
        /// Adds the issued-total column, which starts at 0 for every account, then runs the issued
        /// query and copies each account's total onto its bank-book row. Accounts with no matching
        /// transactions keep 0.
        /// </summary>
        private void PDChequeIssued()
        {
            DataColumn col = new DataColumn();
            col.DataType = typeof(decimal);
            col.AllowDBNull = true;
            col.DefaultValue = 0;
            col.Caption = PDCHEQUEISSUEDTABLENAME;
            col.ColumnName = PDCHEQUEISSUEDTABLENAME;
            myBankBookManagerAnalysis.Tables[BANKBOOKTABLENAME].Columns.Add(col);
            QueryPDChequeIssued();
            foreach (DataRow row in myBankBookManagerAnalysis.Tables[PDCHEQUEISSUEDTABLENAME].Rows)
            {
                // BankAccount is the bank-book table's primary key, so this filter matches at most
                // one row.
                foreach (DataRow bankBookRow in myBankBookManagerAnalysis.Tables[BANKBOOKTABLENAME].Select(string.Format("BankAccount = '{0}'", StringHelper.ToSingleQuoteString(row["BankAccount"].ToString()))))
                {
                    bankBookRow.BeginEdit();
                    bankBookRow[PDCHEQUEISSUEDTABLENAME] = row[PDCHEQUEISSUEDTABLENAME];
                    bankBookRow.EndEdit();
                }
            }
        }

        private void PDChequeReceived()
        {
            DataColumn col = new DataColumn();
            col.DataType = typeof(decimal);
            col.AllowDBNull = true;
            col.DefaultValue = 0;
            col.Caption = PDCHEQUERECEIVEDTABLENAME;
            col.ColumnName = PDCHEQUERECEIVEDTABLENAME;
            myBankBookManagerAnalysis.Tables[BANKBOOKTABLENAME].Columns.Add(col);
            QueryPDChequeReceived();
            foreach (DataRow row in myBankBookManagerAnalysis.Tables[PDCHEQUERECEIVEDTABLENAME].Rows)
            {
                foreach (DataRow bankBookRow in myBankBookManagerAnalysis.Tables[BANKBOOKTABLENAME].Select(string.Format("BankAccount = '{0}'", StringHelper.ToSingleQuoteString(row["BankAccount"].ToString()))))
                {
                    bankBookRow.BeginEdit();
                    bankBookRow[PDCHEQUERECEIVEDTABLENAME] = row[PDCHEQUERECEIVEDTABLENAME];
                    bankBookRow.EndEdit();
                }
            }
        }

        /// <summary>
        /// Adds and fills AvailableBal and FutureBal for every row. Example: ODLimit 5000 and
        /// LedgerBal -2000 give AvailableBal 3000. With 1200 issued and 400 received after the end
        /// date, FutureBal is 3000 - 1200 + 400 = 2200.
        /// </summary>
        private void CalculateBalance()
        {
            DataColumn col = new DataColumn();
            col.DataType = typeof(decimal);
            col.AllowDBNull = true;
            col.DefaultValue = 0;
            col.Caption = "AvailableBal";
            col.ColumnName = "AvailableBal";
            myBankBookManagerAnalysis.Tables[BANKBOOKTABLENAME].Columns.Add(col);

            col = new DataColumn();
            col.DataType = typeof(decimal);
            col.AllowDBNull = true;
            col.DefaultValue = 0;
            col.Caption = "FutureBal";
            col.ColumnName = "FutureBal";
            myBankBookManagerAnalysis.Tables[BANKBOOKTABLENAME].Columns.Add(col);
            foreach (DataRow row in myBankBookManagerAnalysis.Tables[BANKBOOKTABLENAME].Rows)
            {
                row.BeginEdit();
                row["AvailableBal"] = Data.Convert.ToDecimal(row["ODLimit"]) + Data.Convert.ToDecimal(row["LedgerBal"]);
                // AvailableBal is read back from the row, so it must be assigned on the line above
                // before this one runs.
                row["FutureBal"] = Data.Convert.ToDecimal(row["AvailableBal"]) - Data.Convert.ToDecimal(row[PDCHEQUEISSUEDTABLENAME]) + Data.Convert.ToDecimal(row[PDCHEQUERECEIVEDTABLENAME]);
                row.EndEdit();
            }
        }
    }

    /// <summary>
    /// The constructor is internal, so outside the assembly this subclass is only reached through
    /// Create.
    /// </summary>
    public class BankBookManagerAnalysisSQL2 : BankBookManagerAnalysis2
    {
        internal BankBookManagerAnalysisSQL2()
        {

        }

        /// <summary>
        /// Joins each payment method to its GL account by bank account number, then merges the
        /// methods that share an account into one row.
        /// </summary>
        protected override void QueryBankBookManagerAnalysis()
        {
            SqlConnection connection = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            DataTable aDataTable = new DataTable();
            string strSQL =
                "SELECT A.PaymentMethod, A.BankAccount, A.ODLimit, B.Description, B.CurrencyCode FROM PaymentMethod A, GLMAST B WHERE A.BankAccount = B.AccNo ";
            try
            {
                connection.Open();
                cmd.CommandText = strSQL;
                cmd.Connection = connection;
                cmd.Parameters.AddWithValue("@EndDate", myEndDate);
                SqlDataAdapter aDataAdapter = new SqlDataAdapter(cmd);
                aDataAdapter.Fill(aDataTable);

                // Clone copies the columns but no rows. The primary key on BankAccount lets
                // Rows.Find detect an account that has already been added.
                DataTable bankBookTable = aDataTable.Clone();
                bankBookTable.TableName = BANKBOOKTABLENAME;
                bankBookTable.PrimaryKey = new DataColumn[] { bankBookTable.Columns["BankAccount"] };

                foreach (DataRow row in aDataTable.Rows)
                {
                    // On a repeat account, only the method name is appended and the other values
                    // stay from the first row. For example, two methods on one account become one
                    // row whose PaymentMethod is "first, second".
                    DataRow found = bankBookTable.Rows.Find(row["BankAccount"]);
                    if (found == null)
                        bankBookTable.Rows.Add(row.ItemArray);
                    else
                        found["PaymentMethod"] = found["PaymentMethod"] + ", " + row["PaymentMethod"];
                }

                myBankBookManagerAnalysis.Tables.Add(bankBookTable);
                return;
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                // The connection is closed and disposed in the finally block, so this happens on
                // success, on a handled SqlException and after the early return.
                connection.Close();
                connection.Dispose();
            }
        }

        protected override void QueryPDChequeIssued()
        {
            SqlConnection connection = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            // Only transactions dated strictly after the end date, with negative amounts, on
            // accounts listed in PaymentMethod are counted. The sum is negated, so amounts of -300
            // and -900 give a positive 1200, which CalculateBalance then subtracts.
            string strSQL =
                "SELECT AccNo AS BankAccount, -SUM(PaymentAmt) AS PDChequeIssued " +
                "FROM BankTrans " +
                "WHERE DocDate>@EndDate AND PaymentAmt<0 " +
                "AND AccNo IN (SELECT BankAccount FROM PaymentMethod) " +
                "GROUP BY AccNo ";
            try
            {
                connection.Open();
                cmd.CommandText = strSQL;
                cmd.Connection = connection;
                cmd.Parameters.AddWithValue("@EndDate", myEndDate);
                SqlDataAdapter aDataAdapter = new SqlDataAdapter(cmd);
                // Fill creates the table under this name in the shared DataSet, and PDChequeIssued
                // reads it by the same constant.
                aDataAdapter.Fill(myBankBookManagerAnalysis, PDCHEQUEISSUEDTABLENAME);
                return;
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                connection.Close();
                connection.Dispose();
            }
        }

        protected override void QueryPDChequeReceived()
        {
            SqlConnection connection = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            // The same filter as the issued query, but with positive amounts and no sign change,
            // so the total is added in CalculateBalance.
            string strSQL =
                "SELECT AccNo AS BankAccount, SUM(PaymentAmt) AS PDChequeReceived " +
                "FROM BankTrans " +
                "WHERE DocDate>@EndDate AND PaymentAmt>0 " +
                "AND AccNo IN (SELECT BankAccount FROM PaymentMethod) " +
                "GROUP BY AccNo ";
            try
            {
                connection.Open();
                cmd.CommandText = strSQL;
                cmd.Connection = connection;
                cmd.Parameters.AddWithValue("@EndDate", myEndDate);
                SqlDataAdapter aDataAdapter = new SqlDataAdapter(cmd);
                aDataAdapter.Fill(myBankBookManagerAnalysis, PDCHEQUERECEIVEDTABLENAME);
                return;
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                connection.Close();
                connection.Dispose();
            }
        }

        protected override void QueryPDChequeIssuedDetail()
        {
            SqlConnection connection = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            // These are the individual rows behind the issued total. PaymentAmt is negated here as
            // well, so the detail amounts are positive and sum to the PDChequeIssued figure for
            // the account.
            string strSQL =
                "Select AccNo AS BankAccount, SourceType, SourceKey, DocNo, DocDate, ChequeNo, FloatDay, Description, -PaymentAmt As PaymentAmt " +
                "FROM BankTrans " +
                "WHERE DocDate > @EndDate AND PaymentAmt < 0 " +
                "AND AccNo IN (Select BankAccount FROM PaymentMethod) ";
            try
            {
                connection.Open();
                cmd.CommandText = strSQL;
                cmd.Connection = connection;
                cmd.Parameters.AddWithValue("@EndDate", myEndDate);
                SqlDataAdapter aDataAdapter = new SqlDataAdapter(cmd);
                aDataAdapter.Fill(myBankBookManagerAnalysis, PDCHEQUEISSUEDDETAILTABLENAME);
                return;
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                connection.Close();
                connection.Dispose();
            }
        }

        protected override void QueryPDChequeReceivedDetail()
        {
            SqlConnection connection = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            // These are the individual rows behind the received total. The amounts are kept as
            // stored, so they sum to the PDChequeReceived figure for the account.
            string strSQL =
                "Select AccNo AS BankAccount, SourceType, SourceKey, DocNo, DocDate, ChequeNo, FloatDay, Description, PaymentAmt " +
                "FROM BankTrans " +
                "WHERE DocDate > @EndDate AND PaymentAmt > 0 " +
                "AND AccNo IN (Select BankAccount FROM PaymentMethod) ";
            try
            {
                connection.Open();
                cmd.CommandText = strSQL;
                cmd.Connection = connection;
                cmd.Parameters.AddWithValue("@EndDate", myEndDate);
                SqlDataAdapter aDataAdapter = new SqlDataAdapter(cmd);
                aDataAdapter.Fill(myBankBookManagerAnalysis, PDCHEQUERECEIVEDDETAILTABLENAME);
                return;
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                connection.Close();
                connection.Dispose();
            }
        }
    }
}
