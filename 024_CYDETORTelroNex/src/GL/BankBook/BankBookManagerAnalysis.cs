/*
 * Builds a per-bank-account cash position report as of an end date and keeps it in one DataSet.
 * Inquire fills the main table with each payment method's bank account and overdraft limit, then
 * adds ledger balance, post-dated issued and received totals, and available and future balance
 * columns. Two detail tables list the individual post-dated transactions and are linked to the
 * main table by PaymentMethod. The base class holds the shared steps and the order they run in.
 * BankBookManagerAnalysisSQL supplies the SQL Server queries through the protected virtual Query
 * methods.
 */
using System;
using System.Data;
using CYDETOR.Data;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.GL.BankBook
{
    #region BankBookManagerAnalysis
    public class BankBookManagerAnalysis
    {
        protected DBSetting myDBSetting;
        /// <summary>
        /// Holds every table built by one Inquire call. Each call swaps in a new DataSet, so a
        /// reference taken earlier from DsBankBookManagerAnalysis keeps the older results.
        /// </summary>
        protected DataSet myBankBookManagerAnalysis;
        /// <summary>
        /// Cut-off date shared by all steps: ledger balances are read up to it, and bank
        /// transactions dated strictly after it count as post-dated.
        /// </summary>
        protected DateTime myEndDate;
        public const string BANKBOOKTABLENAME = "BankBookManagerAnalysis";
        public const string PDCHEQUERECEIVEDTABLENAME = "PDChequeReceived";
        public const string PDCHEQUEISSUEDTABLENAME = "PDChequeIssued";
        public const string PDCHEQUEISSUEDDETAILTABLENAME = "PDChequeIssuedDetail";
        public const string PDCHEQUERECEIVEDDETAILTABLENAME = "PDChequeReceivedDetail";

        public DataSet DsBankBookManagerAnalysis
        {
            get
            {
                return myBankBookManagerAnalysis;
            }
        }

        protected BankBookManagerAnalysis()
        {
        }

        /// <summary>
        /// Create
        /// </summary>
        public static BankBookManagerAnalysis Create(DBSetting aDBSetting)
        {
            BankBookManagerAnalysis result = null;
            // Only SQL Server has an implementation; any other server type is passed to
            // ThrowServerTypeNotSupportedException before the setting is stored.
            if (aDBSetting.ServerType == DBServerType.SQL)
            {
                result = new BankBookManagerAnalysisSQL();
            }
            else
            {
                aDBSetting.ThrowServerTypeNotSupportedException();
            }
            result.myDBSetting = aDBSetting;
            return result;
        }

        /// <summary>
        /// 查询 
        /// </summary>
        public void Inquire(DateTime endDate)
        {
            // The step order matters. The main table must exist before columns are added to it,
            // and CalculateBalance reads LedgerBal and both cheque columns. The relations at the
            // end need both detail tables to be filled already.
            myBankBookManagerAnalysis = new DataSet(BANKBOOKTABLENAME);
            myEndDate = endDate;
            QueryBankBookManagerAnalysis();
            LedgerBalance();
            PDChequeIssued();
            PDChequeReceived();
            CalculateBalance();
            QueryPDChequeIssuedDetail();
            QueryPDChequeReceivedDetail();
            // DataRelation creates constraints by default, so PaymentMethod must be unique in the
            // main table. Every non-null PaymentMethod in a detail table must also appear there,
            // or Relations.Add throws.
            DataColumn ParentPaymentmethod = myBankBookManagerAnalysis.Tables[BANKBOOKTABLENAME].Columns["PaymentMethod"];
            DataColumn ChildPaymentMethod = myBankBookManagerAnalysis.Tables[PDCHEQUEISSUEDDETAILTABLENAME].Columns["PaymentMethod"];
            myBankBookManagerAnalysis.Relations.Add(PDCHEQUEISSUEDDETAILTABLENAME, ParentPaymentmethod, ChildPaymentMethod);
            ParentPaymentmethod = myBankBookManagerAnalysis.Tables[BANKBOOKTABLENAME].Columns["PaymentMethod"];
            ChildPaymentMethod = myBankBookManagerAnalysis.Tables[PDCHEQUERECEIVEDDETAILTABLENAME].Columns["PaymentMethod"];
            myBankBookManagerAnalysis.Relations.Add(PDCHEQUERECEIVEDDETAILTABLENAME, ParentPaymentmethod, ChildPaymentMethod);            
        }

        protected virtual void QueryBankBookManagerAnalysis()
        {
        }

        protected virtual void QueryPDChequeIssued()
        {
        }

        protected virtual void QueryPDChequeReceived()
        {
        }

        protected virtual void QueryPDChequeIssuedDetail()
        {
        }

        protected virtual void QueryPDChequeReceivedDetail()
        {
        }

        /// <summary>
        /// 科目结余
        /// </summary>
        private void LedgerBalance()
        {
            // When a column with a DefaultValue is added to a filled table, the existing rows get
            // that value. Here every account starts at 0 until the loop below writes its balance.
            DataColumn col = new DataColumn();
            col.DataType = typeof(decimal);
            col.AllowDBNull = true;
            col.DefaultValue = 0;
            col.Caption = "LedgerBal";
            col.ColumnName = "LedgerBal";
            myBankBookManagerAnalysis.Tables[BANKBOOKTABLENAME].Columns.Add(col);

            AccountBalance accountBalance = AccountBalance.Create(myDBSetting);
            foreach (DataRow row in myBankBookManagerAnalysis.Tables[BANKBOOKTABLENAME].Rows)
            {
                // Makes one balance lookup per main-table row, keyed by BankAccount and bounded by
                // myEndDate.
                decimal dBalance = accountBalance.GetUpToDateBalance(row["BankAccount"].ToString(), myEndDate).Value;
                row["LedgerBal"] = dBalance;
            }
        }

        /// <summary>
        /// 期票余额(应付)
        /// </summary>
        private void PDChequeIssued()
        {
            DataColumn col = new DataColumn();
            col.DataType = typeof(decimal);
            col.AllowDBNull = true;
            col.DefaultValue = 0;
            col.Caption = BankBookManagerAnalysis.PDCHEQUEISSUEDTABLENAME;
            col.ColumnName = BankBookManagerAnalysis.PDCHEQUEISSUEDTABLENAME;
            myBankBookManagerAnalysis.Tables[BANKBOOKTABLENAME].Columns.Add(col);

            // Fills the PDChequeIssued table with one total per bank account. The loop then copies
            // each total onto the matching main-table rows. Accounts with no total keep the
            // default 0.
            QueryPDChequeIssued();
            foreach (DataRow r in myBankBookManagerAnalysis.Tables[BankBookManagerAnalysis.PDCHEQUEISSUEDTABLENAME].Rows)
            {
                // The filter matches on BankAccount text. Every main-table row that shares an
                // account receives the same total, for example two payment methods on one account
                // both showing 1200.
                foreach (DataRow r2 in myBankBookManagerAnalysis.Tables[BANKBOOKTABLENAME].Select("BankAccount = '" + r["BankAccount"] + "'"))
                {
                    r2.BeginEdit();
                    r2[BankBookManagerAnalysis.PDCHEQUEISSUEDTABLENAME] = r[BankBookManagerAnalysis.PDCHEQUEISSUEDTABLENAME];
                    r2.EndEdit();
                }
            }
        }

        /// <summary>
        /// 期票余额(应收)
        /// </summary>
        private void PDChequeReceived()
        {
            DataColumn col = new DataColumn();
            col.DataType = typeof(decimal);
            col.AllowDBNull = true;
            col.DefaultValue = 0;
            col.Caption = BankBookManagerAnalysis.PDCHEQUERECEIVEDTABLENAME;
            col.ColumnName = BankBookManagerAnalysis.PDCHEQUERECEIVEDTABLENAME;
            myBankBookManagerAnalysis.Tables[BANKBOOKTABLENAME].Columns.Add(col);

            QueryPDChequeReceived();
            // Works like the issued copy above, but for the positive post-dated totals from
            // QueryPDChequeReceived.
            foreach (DataRow r in myBankBookManagerAnalysis.Tables[BankBookManagerAnalysis.PDCHEQUERECEIVEDTABLENAME].Rows)
            {
                foreach (DataRow r2 in myBankBookManagerAnalysis.Tables[BANKBOOKTABLENAME].Select("BankAccount = '" + r["BankAccount"] + "'"))
                {
                    r2.BeginEdit();
                    r2[BankBookManagerAnalysis.PDCHEQUERECEIVEDTABLENAME] = r[BankBookManagerAnalysis.PDCHEQUERECEIVEDTABLENAME];
                    r2.EndEdit();
                }
            }
        }

        /// <summary>
        /// 计算可用结余和预计结余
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

            foreach (DataRow r in myBankBookManagerAnalysis.Tables[BANKBOOKTABLENAME].Rows)
            {
                r.BeginEdit();
                // Example: ODLimit 5000 and LedgerBal -2000 give AvailableBal 3000. With 1200
                // issued and 400 received, FutureBal is 3000 - 1200 + 400 = 2200. AvailableBal is
                // written first because FutureBal reads it back from the row.
                r["AvailableBal"] = Convert.ToDecimal(r["ODLimit"]) + Convert.ToDecimal(r["LedgerBal"]);                
                r["FutureBal"] = Convert.ToDecimal(r["AvailableBal"]) - Convert.ToDecimal(r[PDCHEQUEISSUEDTABLENAME]) + Convert.ToDecimal(r[PDCHEQUERECEIVEDTABLENAME]);
                r.EndEdit();
            }
        }
    }
    #endregion

    #region SQL
    /// <summary>
    /// SQL Server implementation of the five queries. Each query opens its own connection, fills
    /// one named table in the shared DataSet and closes the connection in finally. SqlExceptions go
    /// to DataError.HandleSqlException.
    /// </summary>
    public class BankBookManagerAnalysisSQL : BankBookManagerAnalysis
    {
        internal BankBookManagerAnalysisSQL()
        {
        }

        protected override void QueryBankBookManagerAnalysis()
        {
            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(myDBSetting.ConnectionString);
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
            // Inner join: only payment methods whose BankAccount exists in GLMAST appear. This
            // table drives every later per-row step.
            string sql = @"SELECT A.PaymentMethod, A.BankAccount, A.ODLimit, B.Description, B.CurrencyCode FROM PaymentMethod A, GLMAST B WHERE A.BankAccount = B.AccNo ";
            try
            {
                conn.Open();
                cmd.CommandText = sql;
                cmd.Connection = conn;
                cmd.Parameters.AddWithValue("@EndDate", myEndDate);
                System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(cmd);
                da.Fill(myBankBookManagerAnalysis, BANKBOOKTABLENAME);
            }
            catch (System.Data.SqlClient.SqlException se)
            {
                DataError.HandleSqlException(se);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// 查询期票(应付)
        /// </summary>
        protected override void QueryPDChequeIssued()
        {
            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(myDBSetting.ConnectionString);
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
            // Takes the negative bank transactions after the end date and flips the sum's sign.
            // Amounts -300 and -900 give PDChequeIssued 1200, so CalculateBalance can subtract it
            // as a positive figure.
            string sql = @"SELECT A.BankAccount, -SUM(B.PaymentAmt) AS PDChequeIssued FROM PaymentMethod A INNER JOIN BankTrans B ON A.BankAccount = B.AccNo WHERE B.DocDate>@EndDate AND B.PaymentAmt<0 GROUP BY A.BankAccount ";
            try
            {
                conn.Open();
                cmd.CommandText = sql;
                cmd.Connection = conn;
                cmd.Parameters.AddWithValue("@EndDate", myEndDate);
                System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(cmd);
                da.Fill(myBankBookManagerAnalysis, BankBookManagerAnalysis.PDCHEQUEISSUEDTABLENAME);
            }
            catch (System.Data.SqlClient.SqlException se)
            {
                DataError.HandleSqlException(se);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// 查询期票(应收)
        /// </summary>
        protected override void QueryPDChequeReceived()
        {
            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(myDBSetting.ConnectionString);
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
            // The counterpart of the issued query: the positive amounts after the end date, summed
            // per account without any sign change.
            string sql = @"SELECT A.BankAccount, SUM(B.PaymentAmt) AS PDChequeReceived FROM PaymentMethod A INNER JOIN BankTrans B ON A.BankAccount = B.AccNo WHERE B.DocDate>@EndDate AND B.PaymentAmt>0 GROUP BY A.BankAccount ";
            try
            {
                conn.Open();
                cmd.CommandText = sql;
                cmd.Connection = conn;
                cmd.Parameters.AddWithValue("@EndDate", myEndDate);
                System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(cmd);
                da.Fill(myBankBookManagerAnalysis, BankBookManagerAnalysis.PDCHEQUERECEIVEDTABLENAME);
            }
            catch (System.Data.SqlClient.SqlException se)
            {
                DataError.HandleSqlException(se);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// 查期票(应付)明细
        /// </summary>
        protected override void QueryPDChequeIssuedDetail()
        {
            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(myDBSetting.ConnectionString);
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
            // Gives one row per negative transaction after the end date, with PaymentAmt negated
            // to match the issued total. The left join leaves PaymentMethod null for accounts
            // without a payment method, and null child rows pass the relation's constraint.
            string sql = @"Select B.PaymentMethod, A.AccNo, A.SourceType, A.SourceKey, A.DocNo, A.DocDate, A.ChequeNo, A.FloatDay, A.Description, -A.PaymentAmt As PaymentAmt FROM BankTrans A LEFT OUTER JOIN PaymentMethod B On A.AccNo= B.BankAccount WHERE A.DocDate > @EndDate AND A.PaymentAmt < 0 ";
            try
            {
                conn.Open();
                cmd.CommandText = sql;
                cmd.Connection = conn;
                cmd.Parameters.AddWithValue("@EndDate", myEndDate);
                System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(cmd);
                da.Fill(myBankBookManagerAnalysis, BankBookManagerAnalysis.PDCHEQUEISSUEDDETAILTABLENAME);
            }
            catch (System.Data.SqlClient.SqlException se)
            {
                DataError.HandleSqlException(se);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// 查期票(应收)明细
        /// </summary>
        protected override void QueryPDChequeReceivedDetail()
        {
            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(myDBSetting.ConnectionString);
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
            // Gives one row per positive transaction after the end date, amounts as stored, for
            // the received-detail relation.
            string sql = @"Select B.PaymentMethod, A.AccNo, A.SourceType, A.SourceKey, A.DocNo, A.DocDate, A.ChequeNo, A.FloatDay, A.Description, A.PaymentAmt FROM BankTrans A LEFT OUTER JOIN PaymentMethod B On A.AccNo= B.BankAccount WHERE A.DocDate > @EndDate AND A.PaymentAmt > 0 ";
            try
            {
                conn.Open();
                cmd.CommandText = sql;
                cmd.Connection = conn;
                cmd.Parameters.AddWithValue("@EndDate", myEndDate);
                System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(cmd);
                da.Fill(myBankBookManagerAnalysis, BankBookManagerAnalysis.PDCHEQUERECEIVEDDETAILTABLENAME);
            }
            catch (System.Data.SqlClient.SqlException se)
            {
                DataError.HandleSqlException(se);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }
    }
    #endregion
}
