/*
 * Runs the SQL Server queries behind the outstanding AR deposit inquiry. One helper subclass lists
 * debtor account numbers for the form. A query subclass fills the myOutstandingARDeposit dataset
 * with deposit header rows and their transfer, forfeit and refund movements. Filters from the
 * search criteria and the user's sales agent restriction are turned into SQL text using the same
 * SqlCommand that later runs the query. Every query opens its own connection, passes SqlException
 * to DataError.HandleSqlException, and closes and disposes the connection in finally.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.OutstandingARDeposit
{
    /// <summary>
    /// Supplies the debtor code list for the form from the Debtor table, optionally narrowed by the
    /// form's criteria.
    /// </summary>
    public class OutstandingARDepositFormHelperSQL : OutstandingARDepositFormHelper
    {
        internal OutstandingARDepositFormHelperSQL(CYDETOR.Data.DBSetting dbSetting)
            : base(dbSetting)
        {
        }

        /// <summary>
        /// Builds the WHERE clause from five filters in myCriteria. The agent text is appended only
        /// when ShowInLocalCurrency is set and some filter produced text, so with no filter text
        /// the result is empty. Example: filter text X and agent text Y with local currency on
        /// gives "WHERE X AND Y"; with it off, "WHERE X".
        /// </summary>
        private string GetWhereSQL(SqlCommand cmd)
        {
            SearchCriteria criteria = new SearchCriteria();
            criteria.AddFilter(myCriteria.DebtorFilter);
            criteria.AddFilter(myCriteria.AreaFilter);
            criteria.AddFilter(myCriteria.CurrencyFilter);
            criteria.AddFilter(myCriteria.DebtorTypeFilter);
            criteria.AddFilter(myCriteria.SalesAgentFilter);
            // Both builders receive cmd, so the returned text must be run on this same command.
            string sSQL = criteria.BuildSQL(cmd);
            string agentSQL = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).FilterAgent.BuildSalesAgentSQL(cmd);
            if (sSQL.Length > 0)
            {
                if (!myCriteria.ShowInLocalCurrency)
                {
                    return "WHERE " + sSQL;
                }
                else
                {
                    if (agentSQL.Length > 0)
                        sSQL += " AND " + agentSQL;
                    return "WHERE " + sSQL;
                }
            }
            else
                return "";
        }

        /// <summary>
        /// Returns a one-column table of AccNo values. IsGetAll true skips every filter; false
        /// appends GetWhereSQL, which may add nothing.
        /// </summary>
        public override System.Data.DataTable GetDebtorCode(bool IsGetAll)
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;
            string sSQL = @"SELECT AccNo FROM Debtor ";
            if (!IsGetAll)
                sSQL += GetWhereSQL(cmd);
            cmd.CommandText = sSQL;

            SqlDataAdapter adaptor = new SqlDataAdapter(cmd);
            DataTable result = new DataTable();

            conn.Open();
            try
            {
                adaptor.Fill(result);
            }
            catch (SqlException e)
            {
                // After the handler returns, result is returned with whatever rows were filled.
                CYDETOR.Data.DataError.HandleSqlException(e);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
            return result;
        }
    }

    /// <summary>
    /// Fills the DEBTORTABLENAME and DEBTORDETAILTABLENAME tables of myOutstandingARDeposit, cut
    /// off at myEndDate.
    /// </summary>
    public class OutstandingARDepositSql : OutstandingARDeposit
    {
        internal OutstandingARDepositSql()
            : base()
        {
        }

        /// <summary>
        /// WHERE 1=0 returns no rows, but Fill still adds the table with this query's column set,
        /// giving an empty result with a usable layout.
        /// </summary>
        protected override void QueryZeroDebtorCodeProvided()
        {
            string sSQL = "SELECT A.DocKey, A.DebtorCode, Debtor.CompanyName, Debtor.AreaCode, D.Description as AreaDescription, Debtor.DebtorType, E.Description as DebtorTypeDescription, Debtor.SalesAgent, C.Description as SalesAgentDescription, A.DocDate, A.CurrencyCode, A.ToHomeRate, A.PaymentAmt, A.DocNo, A.DocDate, A.ForfeitedAmt, A.ForfeitedDate, A.Attention, A.DeptNo, A.ProjNo, A.CBKey, A.DepositPaymentMethod, A.ToDepositRate, A.TransferedAmt, A.Description, A.Outstanding, A.RefundDate, A.RefundAmt, A.RefundCBKey FROM ARDeposit A LEFT OUTER JOIN Debtor ON A.DebtorCode = Debtor.AccNo LEFT OUTER JOIN SalesAgent C ON Debtor.SalesAgent = C.SalesAgent LEFT OUTER JOIN Area D ON Debtor.AreaCode = D.AreaCode LEFT OUTER JOIN DebtorType E ON Debtor.DebtorType = E.DebtorType " +
                "WHERE 1=0 ";

            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                conn.Open();
                // The search command timeout from GeneralSetting applies here as in the other
                // queries.
                SqlDataAdapter debtorDA = new SqlDataAdapter(new SqlCommand(sSQL, conn) { CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout });
                debtorDA.Fill(myOutstandingARDeposit, DEBTORTABLENAME);
            }
            catch (SqlException e)
            {
                CYDETOR.Data.DataError.HandleSqlException(e);
            }
            finally {
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Selects non-cancelled deposits dated on or before myEndDate, narrowed by six filters and
        /// the user's agent restriction. Both extra pieces start with AND because they follow the
        /// fixed WHERE conditions.
        /// </summary>
        protected override void QueryOutstandingARDeposit()
        {
            SearchCriteria criteria = new SearchCriteria();
            criteria.AddFilter(myDebtorFilter);
            criteria.AddFilter(mySalesAgentFilter);
            criteria.AddFilter(myAreaFilter);
            criteria.AddFilter(myCurrencyFilter);
            criteria.AddFilter(myDebtorTypeFilter);
            criteria.AddFilter(myProjectFilter);
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            // cmd exists before any connection so the filter builders can work on it. Example:
            // filter text X becomes " AND X".
            string sSQL = criteria.BuildSQL(cmd);
            if (sSQL.Length > 0)
                sSQL = " AND " + sSQL;
            string agentSQL = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).FilterAgent.BuildSalesAgentSQL(cmd, "Debtor.SalesAgent");
            // The agent condition is grouped with OR Debtor.SalesAgent IS NULL. Deposits whose
            // debtor has no agent, or whose code matches no Debtor row through the left join,
            // still pass the restriction.
            if (agentSQL.Length > 0)
                agentSQL = "AND (" + agentSQL + "OR Debtor.SalesAgent IS NULL )" ;

            string debtorSQL = "SELECT A.DocKey, A.DocNo, A.DocDate, A.DebtorCode, A.Description, Debtor.CompanyName, Debtor.AreaCode, D.Description as AreaDescription, Debtor.DebtorType, E.Description as DebtorTypeDescription, Debtor.SalesAgent, C.Description as SalesAgentDescription, A.CurrencyCode, A.ToHomeRate, A.ToDepositRate, A.Attention, A.DeptNo, A.ProjNo, A.CBKey, A.PaymentAmt, A.ForfeitedAmt, A.TransferedAmt, A.RefundAmt, A.DepositPaymentMethod, A.ForfeitedDate, A.RefundDate, A.RefundCBKey FROM ARDeposit A LEFT OUTER JOIN Debtor ON A.DebtorCode = Debtor.AccNo LEFT OUTER JOIN SalesAgent C ON Debtor.SalesAgent = C.SalesAgent LEFT OUTER JOIN Area D ON Debtor.AreaCode = D.AreaCode LEFT OUTER JOIN DebtorType E ON Debtor.DebtorType = E.DebtorType " +
                "WHERE A.Cancelled = 'F' AND A.DocDate <= @EndDate " +
                sSQL + agentSQL;

            try
            {
                conn.Open();
                cmd.CommandText = debtorSQL;
                cmd.Connection = conn;
                cmd.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                // @EndDate is bound as a parameter rather than joined into the text.
                cmd.Parameters.AddWithValue("@EndDate", myEndDate);
                SqlDataAdapter debtorDA = new SqlDataAdapter(cmd);
                debtorDA.Fill(myOutstandingARDeposit, DEBTORTABLENAME);
            }
            catch (SqlException e)
            {
                CYDETOR.Data.DataError.HandleSqlException(e);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Collects movements against deposits up to myEndDate: transfers from ARPaymentDTL lines
        /// of non-cancelled payments, and forfeits and refunds stored on ARDeposit itself. Each row
        /// is tagged by Status, and only rows whose DepositDocKey is in the set List2 returns are
        /// kept.
        /// </summary>
        protected override void QueryOutstandingARDepositDetail(string dockey)
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            // LocalPaymentAmt converts each amount with its own document's ToHomeRate; for
            // example, 100 at a rate of 4.2 gives 420. Forfeit rows have an empty DocNo. A NULL
            // ForfeitedDate or RefundDate fails the <= test, so that branch yields no row for the
            // deposit.
            string debtorSQL = "SELECT A.* FROM (SELECT B.DepositDocKey, A.DocNo, A.DocDate, B.PaymentAmt, (B.PaymentAmt*A.ToHomeRate) As LocalPaymentAmt, 'Transfer' AS Status FROM ARPayment A, ARPaymentDTL B WHERE A.DocKey=B.DocKey AND A.DocDate <= @EndDate AND A.Cancelled = 'F' UNION ALL SELECT A.DocKey AS DepositDocKey, '' AS DocNo, A.ForfeitedDate AS DocDate, A.ForfeitedAmt AS PaymentAmt, (A.ForfeitedAmt*A.ToHomeRate) As LocalPaymentAmt, 'Forfeited' AS Status FROM ARDeposit A WHERE A.ForfeitedDate <= @EndDate AND A.Cancelled = 'F' UNION ALL SELECT A.DocKey AS DepositDocKey, A.RefundDocNo AS DocNo, A.RefundDate AS DocDate, A.RefundAmt AS PaymentAmt, (A.RefundAmt*A.ToHomeRate) As LocalPaymentAmt, 'Refund' AS Status FROM ARDeposit A WHERE A.RefundDate <= @EndDate AND A.Cancelled = 'F') A WHERE A.DepositDocKey IN (SELECT * FROM List2(@List))";

            try
            {
                conn.Open();
                cmd.CommandText = debtorSQL;
                cmd.Connection = conn;
                cmd.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                cmd.Parameters.AddWithValue("@EndDate", myEndDate);
                // dockey is passed whole as one parameter and turned into the key set by List2
                // inside the query.
                cmd.Parameters.AddWithValue("@List", dockey);
                SqlDataAdapter debtorDA = new SqlDataAdapter(cmd);
                // Detail rows land in the same dataset as the header rows, under
                // DEBTORDETAILTABLENAME.
                debtorDA.Fill(myOutstandingARDeposit, DEBTORDETAILTABLENAME);
            }
            catch (SqlException e)
            {
                CYDETOR.Data.DataError.HandleSqlException(e);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }
    }
}
