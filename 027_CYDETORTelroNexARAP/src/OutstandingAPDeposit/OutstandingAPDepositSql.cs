/*
 * Loads outstanding AP deposit data into the inherited myOutstandingAPDeposit data set, as a
 * header table (CREDITORTABLENAME) and a usage table (CREDITORDETAILTABLENAME).
 * QueryZeroCreditorCodeProvided fills the header table with columns but no rows.
 * QueryOutstandingAPDeposit fills it with matching deposits up to myEndDate.
 * QueryOutstandingAPDepositDetail adds the transfers, forfeits and refunds for a given set of
 * deposit keys. Each method opens and disposes its own connection, takes its timeout from
 * SearchCommandTimeout, and passes any SqlException to DataError.HandleSqlException.
 */
using System.Collections.Generic;

namespace CYDETOR.TelroNex.ARAP.OutstandingAPDeposit
{
    public class OutstandingAPDepositSql : OutstandingAPDeposit
    {
        #region Constructor
        internal OutstandingAPDepositSql()
        {
        }
        #endregion

        #region override Method
        /// <summary>
        /// The condition 1=0 is never true, so the query returns no rows. Fill still adds the table
        /// and its columns to the data set, which leaves an empty header table with a known layout.
        /// </summary>
        protected override void QueryZeroCreditorCodeProvided()
        {
            // The left outer joins keep each deposit even when its creditor, purchase agent, area
            // or creditor type has no matching row. In that case the looked-up columns such as
            // CompanyName or AreaDescription come back null.
            string strSql = "SELECT A.DocKey, " +
                               "A.CreditorCode, " +
                               "Creditor.CompanyName, " +
                               "Creditor.AreaCode, " +
                               "D.Description as AreaDescription, " +
                               "Creditor.CreditorType, " +
                               "E.Description as CreditorTypeDescription, " +
                               "Creditor.PurchaseAgent, " +
                               "C.Description as SalesAgentDescription, " +
                               "A.DocDate, " +
                               "A.CurrencyCode, " +
                               "A.ToHomeRate, " +
                               "A.PaymentAmt, " +
                               "A.DocNo, " +
                               "A.DocDate, " +
                               "A.ForfeitedAmt, " +
                               "A.ForfeitedDate, " +
                               "A.Attention, " +
                               "A.DeptNo, " +
                               "A.ProjNo, " +
                               "A.CBKey, " +
                               "A.DepositPaymentMethod, " +
                               "A.ToDepositRate, " +
                               "A.TransferedAmt, " +
                               "A.Description, " +
                               "A.Outstanding, " +
                               "A.RefundDate, " +
                               "A.RefundAmt, " +
                               "A.RefundCBKey " +
                                "FROM APDeposit A " +
                                    "LEFT OUTER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                                    "LEFT OUTER JOIN PurchaseAgent C ON Creditor.PurchaseAgent = c.PurchaseAgent " +
                                    "LEFT OUTER JOIN Area D ON Creditor.AreaCode = D.AreaCode " +
                                    "LEFT OUTER JOIN creditorType E ON Creditor.CreditorType = E.CreditorType " +
                                "WHERE " +
                                    "1=0 ";
            System.Data.SqlClient.SqlConnection dbConn = new System.Data.SqlClient.SqlConnection(myDBSetting.ConnectionString);
            try
            {
                dbConn.Open();
                System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(new System.Data.SqlClient.SqlCommand(strSql, dbConn)
                {
                    CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout
                });
                // The rows go into CREDITORTABLENAME, the same table name the main header query
                // fills.
                da.Fill(this.myOutstandingAPDeposit, CREDITORTABLENAME);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
            }
            finally
            {
                dbConn.Close();
                dbConn.Dispose();
            }
        }

        /// <summary>
        /// Combines six filters with the user's purchase-agent restriction, then fetches
        /// non-cancelled deposits dated on or before myEndDate. The same cmd is passed to BuildSQL,
        /// to the agent builder and to the final query, so every parameter those builders add is
        /// present when the adapter runs it.
        /// </summary>
        protected override void QueryOutstandingAPDeposit()
        {
            CYDETOR.TelroNex.SearchFilter.SearchCriteria fs = new CYDETOR.TelroNex.SearchFilter.SearchCriteria();
            fs.AddFilter(this.myCreditorFilter);
            fs.AddFilter(this.myPurchaseAgentFilter);
            fs.AddFilter(this.myAreaFilter);
            fs.AddFilter(this.myCurrencyFilter);
            fs.AddFilter(this.myCreditorTypeFilter);
            fs.AddFilter(this.myProjectFilter);

            System.Data.SqlClient.SqlConnection cn = new System.Data.SqlClient.SqlConnection(myDBSetting.ConnectionString);
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
            string strSql = fs.BuildSQL(cmd);

            // BuildSQL's text has no leading AND, so one is added here to chain it after the fixed
            // conditions. An empty filter adds nothing.
            if (strSql.Length > 0)
            {
                strSql = " AND " + strSql;
            }

            // The column argument makes the agent condition test Creditor.PurchaseAgent, the
            // column of the joined Creditor table.
            string agentSQL = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).FilterAgent.BuildPurchaseAgentSQL(cmd, "Creditor.PurchaseAgent");

            if (agentSQL.Length > 0)
            {
                // The IS NULL branch keeps deposits whose creditor has no purchase agent. Because
                // of the left join, it also keeps deposits with no matching creditor at all.
                // Without it the agent restriction would drop those rows.
                agentSQL = "AND (" + agentSQL + "OR Creditor.PurchaseAgent IS NULL )";
            }

            // Cancelled = 'F' excludes cancelled deposits, and @EndDate cuts off later ones. For
            // example, a deposit dated one day after myEndDate is left out, while one dated
            // exactly on it is kept.
            string depositSql = "SELECT A.DocKey, " +
                                "A.DocNo, " +
                                "A.DocDate, " +
                                "A.CreditorCode, " +
                                "A.Description, " +
                                "Creditor.CompanyName, " +
                                "Creditor.AreaCode, " +
                                "D.Description as AreaDescription, " +
                                "Creditor.CreditorType, " +
                                "E.Description as CreditorTypeDescription, " +
                                "Creditor.PurchaseAgent, " +
                                "C.Description as PurchaseAgentDescription, " +
                                "A.CurrencyCode, " +
                                "A.ToHomeRate, " +
                                "A.ToDepositRate, " +
                                "A.Attention, " +
                                "A.DeptNo, " +
                                "A.ProjNo, " +
                                "A.CBKey, " +
                                "A.PaymentAmt, " +
                                "A.ForfeitedAmt, " +
                                "A.TransferedAmt, " +
                                "A.RefundAmt, " +
                                "A.DepositPaymentMethod, " +
                                "A.ForfeitedDate, " +
                                "A.RefundDate, " +
                                " A.RefundCBKey " +
                            "FROM APDeposit A " +
                                "LEFT OUTER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                                "LEFT OUTER JOIN PurchaseAgent C ON Creditor.PurchaseAgent = c.PurchaseAgent " +
                                "LEFT OUTER JOIN Area D ON Creditor.AreaCode = D.AreaCode " +
                                "LEFT OUTER JOIN creditorType E ON Creditor.CreditorType = E.CreditorType " +
                                "WHERE A.Cancelled = 'F' " +
                                "AND A.DocDate <= @EndDate " + strSql + agentSQL;
                try
                {
                    // Opening inside try means the finally block still closes and disposes the
                    // connection if Open throws.
                    cn.Open();

                    cmd.CommandText = depositSql;
                    cmd.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                    cmd.Connection = cn;

                    // @EndDate is added after BuildSQL and the agent builder have put their own
                    // parameters on cmd, so the command holds all of them when it runs.
                    cmd.Parameters.AddWithValue("@EndDate", myEndDate);

                    System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(cmd);
                    da.Fill(this.myOutstandingAPDeposit, CREDITORTABLENAME);
                }
                catch (System.Data.SqlClient.SqlException ex)
                {
                    CYDETOR.Data.DataError.HandleSqlException(ex);
                }
                finally
                {
                    cn.Close();
                    cn.Dispose();
                }
        }
        protected override void QueryOutstandingAPDepositDetail(string dockey)
        {
            System.Data.SqlClient.SqlConnection cn = new System.Data.SqlClient.SqlConnection(myDBSetting.ConnectionString);
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();

            // Three sources are stacked with UNION ALL into one shape: payment detail lines
            // pointing at a deposit (Status 'Transfer'), each deposit's forfeit ('Forfeited') and
            // its refund ('Refund'). Forfeits have no document number, so DocNo is an empty
            // string. LocalPaymentAmt multiplies by ToHomeRate: 100 at a rate of 4.5 gives 450.
            // For transfers that rate comes from the APPayment header. A deposit with a null
            // ForfeitedDate or RefundDate gives no row in that branch, because comparing NULL with
            // @EndDate is not true.
            string depositUsageSql = "SELECT A.* FROM (" +
                                    "SELECT B.DepositDocKey, " +
                                    "A.DocNo, " +
                                    "A.DocDate, " +
                                    "B.PaymentAmt, " +
                                    "(B.PaymentAmt*A.ToHomeRate) As LocalPaymentAmt, " +
                                    "'Transfer' AS Status " +
                                    "FROM APPayment A, APPaymentDTL B " +
                                    "WHERE A.DocKey=B.DocKey " +
                                    "AND A.DocDate <= @EndDate " +
                                    "AND A.Cancelled = 'F' " +
                                    "UNION ALL " +
                                    "SELECT A.DocKey AS DepositDocKey, " +
                                    "'' AS DocNo, " +
                                    "A.ForfeitedDate AS DocDate, " +
                                    "A.ForfeitedAmt AS PaymentAmt, " +
                                    "(A.ForfeitedAmt*A.ToHomeRate) As LocalPaymentAmt, " +
                                    "'Forfeited' AS Status " +
                                    "FROM APDeposit A " +
                                    "WHERE A.ForfeitedDate <= @EndDate AND A.Cancelled = 'F' " +
                                    "UNION ALL " +
                                    "SELECT A.DocKey AS DepositDocKey, " +
                                    "A.RefundDocNo AS DocNo, " +
                                    "A.RefundDate AS DocDate, " +
                                    "A.RefundAmt AS PaymentAmt, " +
                                    "(A.RefundAmt*A.ToHomeRate) As LocalPaymentAmt, " +
                                    "'Refund' AS Status " +
                                    "FROM APDeposit A " +
                                    "WHERE A.RefundDate <= @EndDate " +
                                    "AND A.Cancelled = 'F' " +
                                ") A " +
                            "WHERE A.DepositDocKey IN (SELECT * FROM List2(@List))";
            try
            {
                cn.Open();

                cmd.CommandText = depositUsageSql;
                cmd.Connection = cn;
                cmd.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                cmd.Parameters.AddWithValue("@EndDate", myEndDate);
                // All keys travel as one string parameter, and List2 in the database expands it,
                // so one query covers any number of deposits.
                cmd.Parameters.AddWithValue("@List", dockey);

                System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(cmd);
                // Usage rows go to a separate table name from the headers, in the same data set.
                da.Fill(this.myOutstandingAPDeposit, CREDITORDETAILTABLENAME);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
            }
            finally
            {
                cn.Close();
                cn.Dispose();
            }
        }
        #endregion
    }
}
