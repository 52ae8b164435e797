/*
 * Runs the SQL Server queries behind a transactional profit and loss report, filling tables of the
 * shared dataset myTransactionalProfitAndLoss. The main query sums GL detail rows within the date
 * range for accounts whose group is GP or NP, narrowed by the project and department filters. Two
 * flags choose one of four column sets. Two further queries add the opening and closing stock
 * account rows, but only when the range starts on the first day of a month or ends on the last.
 * Each method opens its own connection and closes and disposes it in finally, and passes SQL
 * errors to DataError.HandleSqlException.
 */
using System;

using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.GL.TransactionalProfitLoss {

    /// <summary>
    /// SQL Server implementation of the transactional profit and loss queries
    /// </summary>
    public class TransactionalProfitAndLossSQL : TransactionalProfitAndLoss {

        /// <summary>
        /// Being internal, this constructor can only be called from code in the same assembly.
        /// </summary>
        internal TransactionalProfitAndLossSQL() {
        }

        //-------------------Transactional profit and loss-----------------

        protected override void QueryTransactionalProfitAndLoss() {
            // Combines the project and department filters into one criteria object; BuildSQL is
            // handed the same command that later runs the query.
            SearchCriteria criteria = new SearchCriteria();
            criteria.AddFilter(this.myProjectNoFilter);
            criteria.AddFilter(this.myDepartmentNoFilter);

            System.Data.SqlClient.SqlConnection connection = new System.Data.SqlClient.SqlConnection(this.myDBSetting.ConnectionString);
            System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand();

            string filterSQL = criteria.BuildSQL(command);
            // An empty filter adds nothing, so the WHERE clause ends at the group test. Otherwise
            // the clause is prefixed with AND to join the fixed date and group conditions.
            if (filterSQL.Length > 0)
                filterSQL = " AND " + filterSQL;

            string sql = "";
            // With myShowDEAccDescription set, DEAccNo is selected and GLMast is joined a second
            // time as C to fetch that account's descriptions. The else branch drops both the
            // column and the join.
            if (this.myShowDEAccDescription) {
                // myShowTransactionDescription adds A.Description to the select list. The GROUP BY
                // branches below must test the same two flags, because every non-aggregated column
                // has to appear in GROUP BY.
                if (myShowTransactionDescription)
                    sql = "SELECT A.AccNo, A.AccNo AS OrgAccNo, B.Description AS AccDescription, B.Desc2 AS AccDesc2, A.DEAccNo, C.Description AS DEAccDescription, C.Desc2 AS DEAccDesc2, A.JournalType, A.CurrencyCode, A.CurrencyRate, A.ToHomeRate, Sum(A.OrgDR) AS OrgDR, Sum(A.OrgCR) AS OrgCR, Sum(A.DR) AS DR, Sum(A.CR) AS CR, Sum(A.HomeDR) AS HomeDR, Sum(A.HomeCR) AS HomeCR, SUM(A.HomeDR-A.HomeCR) AS Balance, A.TransDate, A.Description, A.RefNo1, A.RefNo2, A.UserID, A.SourceType, A.SourceKey, D.[Group], D.Seq, B.AccType, E.Description AS AccTypeDescription ";
                else
                    sql = "SELECT A.AccNo, A.AccNo AS OrgAccNo, B.Description AS AccDescription, B.Desc2 AS AccDesc2, A.DEAccNo, C.Description AS DEAccDescription, C.Desc2 AS DEAccDesc2, A.JournalType, A.CurrencyCode, A.CurrencyRate, A.ToHomeRate, Sum(A.OrgDR) AS OrgDR, Sum(A.OrgCR) AS OrgCR, Sum(A.DR) AS DR, Sum(A.CR) AS CR, Sum(A.HomeDR) AS HomeDR, Sum(A.HomeCR) AS HomeCR, SUM(A.HomeDR-A.HomeCR) AS Balance, A.TransDate, A.RefNo1, A.RefNo2, A.UserID, A.SourceType, A.SourceKey, D.[Group], D.Seq, B.AccType, E.Description AS AccTypeDescription ";
                // D is a LEFT join, but the IN ('GP', 'NP') test discards rows with no matching
                // AccGroup. In effect, only accounts whose type maps to one of those two groups
                // reach the report.
                sql += "	FROM GLDTL A LEFT OUTER JOIN GLMast B ON (A.AccNo=B.AccNo) LEFT OUTER JOIN GLMast C ON (A.DEAccNo=C.AccNo) LEFT OUTER JOIN AccGroup D ON (B.ACCTYPE=D.ACCTYPE) LEFT OUTER JOIN AccType E ON (B.ACCTYPE=E.ACCTYPE) WHERE A.TransDate>=@FromDate AND A.TransDate<=@ToDate AND D.[GROUP] IN ('GP', 'NP') " + filterSQL;
            }
            else {
                if (myShowTransactionDescription)
                    sql = "SELECT A.AccNo, A.AccNo AS OrgAccNo, B.Description AS AccDescription, B.Desc2 AS AccDesc2, A.JournalType, A.CurrencyCode, A.CurrencyRate, A.ToHomeRate, Sum(A.OrgDR) AS OrgDR, Sum(A.OrgCR) AS OrgCR, Sum(A.DR) AS DR, Sum(A.CR) AS CR, Sum(A.HomeDR) AS HomeDR, Sum(A.HomeCR) AS HomeCR, SUM(A.HomeDR-A.HomeCR) AS Balance, A.TransDate, A.Description, A.RefNo1, A.RefNo2, A.UserID, A.SourceType, A.SourceKey, D.[Group], D.Seq, B.AccType, E.Description AS AccTypeDescription ";
                else
                    sql = "SELECT A.AccNo, A.AccNo AS OrgAccNo, B.Description AS AccDescription, B.Desc2 AS AccDesc2, A.JournalType, A.CurrencyCode, A.CurrencyRate, A.ToHomeRate, Sum(A.OrgDR) AS OrgDR, Sum(A.OrgCR) AS OrgCR, Sum(A.DR) AS DR, Sum(A.CR) AS CR, Sum(A.HomeDR) AS HomeDR, Sum(A.HomeCR) AS HomeCR, SUM(A.HomeDR-A.HomeCR) AS Balance, A.TransDate, A.RefNo1, A.RefNo2, A.UserID, A.SourceType, A.SourceKey, D.[Group], D.Seq, B.AccType, E.Description AS AccTypeDescription ";
                sql += "	FROM GLDTL A LEFT OUTER JOIN GLMast B ON (A.AccNo=B.AccNo) LEFT OUTER JOIN AccGroup D ON (B.ACCTYPE=D.ACCTYPE) LEFT OUTER JOIN AccType E ON (B.ACCTYPE=E.ACCTYPE) WHERE A.TransDate>=@FromDate AND A.TransDate<=@ToDate AND D.[GROUP] IN ('GP', 'NP') " + filterSQL;
            }
            // The GROUP BY lists every non-summed column, so GL rows that share account, date,
            // references, source, currency and rates collapse into one row. For example, rows with
            // HomeDR 100 and HomeCR 30 in one group give a Balance of 70.
            if (this.myShowDEAccDescription) {
                if (this.myShowTransactionDescription)
                    sql += "GROUP BY A.AccNo, A.AccNo, B.Description, B.Desc2, A.DEAccNo, C.Description, C.Desc2, A.JournalType, A.CurrencyCode, A.CurrencyRate, A.ToHomeRate, A.TransDate, A.Description, A.RefNo1, A.RefNo2, A.UserID, A.SourceType, A.SourceKey, D.[Group], D.Seq, B.AccType, E.Description ";
                else
                    sql += "GROUP BY A.AccNo, A.AccNo, B.Description, B.Desc2, A.DEAccNo, C.Description, C.Desc2, A.JournalType, A.CurrencyCode, A.CurrencyRate, A.ToHomeRate, A.TransDate, A.RefNo1, A.RefNo2, A.UserID, A.SourceType, A.SourceKey, D.[Group], D.Seq, B.AccType, E.Description ";
            }
            else {
                if (this.myShowTransactionDescription)
                    sql += "GROUP BY A.AccNo, A.AccNo, B.Description, B.Desc2, A.JournalType, A.CurrencyCode, A.CurrencyRate, A.ToHomeRate, A.TransDate, A.Description, A.RefNo1, A.RefNo2, A.UserID, A.SourceType, A.SourceKey, D.[Group], D.Seq, B.AccType, E.Description ";
                else
                    sql += "GROUP BY A.AccNo, A.AccNo, B.Description, B.Desc2, A.JournalType, A.CurrencyCode, A.CurrencyRate, A.ToHomeRate, A.TransDate, A.RefNo1, A.RefNo2, A.UserID, A.SourceType, A.SourceKey, D.[Group], D.Seq, B.AccType, E.Description ";
            }
            // Rows come out ordered by account, then transaction date, then RefNo1.
            sql += "ORDER BY A.AccNo, A.TransDate, A.RefNo1";

            // The connection is opened only inside try, and finally closes and disposes it whether
            // the fill succeeds or throws.
            try {
                connection.Open();
                command.CommandText = sql;
                command.Connection = connection;
                // The timeout comes from the general settings for this database rather than the
                // provider default.
                command.CommandTimeout = Settings.GeneralSetting.GetOrCreate(this.myDBSetting).SearchCommandTimeout;
                // .Date drops the time of day, so both bounds are calendar dates and are compared
                // inclusively.
                command.Parameters.AddWithValue("@FromDate", this.myFromDate.DateTime.Date);
                command.Parameters.AddWithValue("@ToDate", this.myToDate.DateTime.Date);
                
                System.Data.SqlClient.SqlDataAdapter dataAdapter = new System.Data.SqlClient.SqlDataAdapter(command);
                // Fill creates the named table in the shared dataset if it is missing, and loads
                // the query rows into it.
                dataAdapter.Fill(myTransactionalProfitAndLoss, TransactionalProfitAndLoss.TRANSACTIONALPROFITANDLOSSTABLENAME);
            }
            catch (System.Data.SqlClient.SqlException ex) {
                // Only SqlException is caught here; any other exception propagates once finally
                // has run.
                DataError.HandleSqlException(ex);
            }
            finally {
                connection.Close();
                connection.Dispose();
            }

        }

        protected override void QueryStockAtBeginning() {
            System.Data.SqlClient.SqlConnection connection = new System.Data.SqlClient.SqlConnection(this.myDBSetting.ConnectionString);
            System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand();
            // Opening stock rows are fetched only when the range starts on the first of a month.
            // For example, a 1 March start runs the query, while a 15 March start skips it,
            // leaving the connection unopened and the table unfilled.
            if (myFromDate.DateTime.Day == 1) {
                // Selects the OpenStock account named in STOCKSET with its type, group and
                // descriptions. HomeDR is the literal 0.0, so the row carries no amount. GROUP BY
                // merges duplicates when several STOCKSET rows name the same account.
                string sql = "SELECT D.[Group], D.Seq, C.AccType, B.OpenStock AS AccNo, C.Description, C.Desc2, 0.0 AS HomeDR, E.Description AS AccTypeDescription FROM STOCKSET B, GLMAST C, ACCGROUP D, ACCTYPE E WHERE B.OpenStock=C.AccNo AND C.AccType=D.AccType AND C.AccType=E.AccType AND D.[GROUP] IN ('GP', 'NP') GROUP BY D.[Group], D.Seq, C.AccType, B.OpenStock, C.Description, C.Desc2, E.Description ";
                
                try {
                    connection.Open();
                    command.CommandText = sql;
                    command.Connection = connection;
                    command.CommandTimeout = Settings.GeneralSetting.GetOrCreate(this.myDBSetting).SearchCommandTimeout;
                    command.Parameters.AddWithValue("@FromDate", this.myFromDate.DateTime.Date);
                    command.Parameters.AddWithValue("@ToDate", this.myToDate.DateTime.Date);

                    System.Data.SqlClient.SqlDataAdapter dataAdapter = new System.Data.SqlClient.SqlDataAdapter(command);
                    // Rows go into STOCKATBEGINNINGTABLENAME in the same dataset as the main
                    // query.
                    dataAdapter.Fill(myTransactionalProfitAndLoss, STOCKATBEGINNINGTABLENAME);
                }
                catch (System.Data.SqlClient.SqlException ex) {
                    DataError.HandleSqlException(ex);
                }
                finally {
                    connection.Close();
                    connection.Dispose();
                }
            }
        }

        protected override void QueryStockAtEnd() {
            System.Data.SqlClient.SqlConnection connection = new System.Data.SqlClient.SqlConnection(this.myDBSetting.ConnectionString);
            System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand();
            // Adding one day and checking for day 1 tests whether ToDate is the last day of its
            // month. For example, 31 January becomes 1 February, so the query runs; 28 February in
            // a leap year becomes 29 February, so it is skipped.
            if (myToDate.DateTime.AddDays(1).Day == 1) {
                int periodNo = new Period(myToDate.DateTime.Date).PeriodNo;
                // Mirrors the opening stock query, using the CloseStock account and a literal 0.0
                // HomeCR column.
                string sql = "SELECT D.[Group], D.Seq, C.AccType, B.CloseStock AS AccNo, C.Description, C.Desc2, 0.0 AS HomeCR, E.Description AS AccTypeDescription FROM STOCKSET B, GLMAST C, ACCGROUP D, ACCTYPE E WHERE B.CloseStock=C.AccNo AND C.AccType=D.AccType AND C.AccType=E.AccType AND D.[GROUP] IN ('GP', 'NP') GROUP BY D.[Group], D.Seq, C.AccType, B.CloseStock, C.Description, C.Desc2, E.Description ";

                try {
                    connection.Open();
                    command.CommandText = sql;
                    command.Connection = connection;
                    command.CommandTimeout = Settings.GeneralSetting.GetOrCreate(this.myDBSetting).SearchCommandTimeout;
                    command.Parameters.AddWithValue("@FromDate", this.myFromDate.DateTime.Date);
                    command.Parameters.AddWithValue("@ToDate", this.myToDate.DateTime.Date);

                    System.Data.SqlClient.SqlDataAdapter dataAdapter = new System.Data.SqlClient.SqlDataAdapter(command);
                    // Closing stock rows are loaded into STOCKATENDTABLENAME alongside the other
                    // report tables.
                    dataAdapter.Fill(myTransactionalProfitAndLoss, STOCKATENDTABLENAME);
                }
                catch (System.Data.SqlClient.SqlException ex) {
                    // As in the other queries, only SqlException is routed to DataError; the
                    // finally block still releases the connection.
                    DataError.HandleSqlException(ex);
                }
                finally {
                    connection.Close();
                    connection.Dispose();
                }
            }

        }

    }

}
