/*
 * Builds and runs the SQL Server queries behind a debtor collection report. GetWhereSql turns the
 * inherited debtor, area, currency, debtor type and sales agent filters, plus the signed-in user's
 * sales agent restriction, into a WHERE fragment whose parameters go onto the command that will
 * run it. Most query methods open their own connection, add that fragment and then @StartDate and
 * @EndDate, fill a named table of the inherited result DataSet or a caller's list, and close the
 * connection in finally. The date range, cancelled mode, Top limit and filter fields are all read
 * from inherited state, so these must be set before any query runs.
 */
namespace CYDETOR.TelroNex.ARAP.DebtorCollection
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Data.SqlClient;
    using System.Text;
    using CYDETOR.TelroNex.Authentication;
    using CYDETOR.TelroNex.SearchFilter;
    using CYDETOR.Data;
    using CYDETOR.Misc;

    /// <summary>
    /// The queries here join Debtor, Currency, ARPayment, ARPaymentDTL, ARInvoice, ARDN and the
    /// knock-off tables, and report SQL errors through DataError.HandleSqlException.
    /// </summary>
    public class DebtorCollectionSql : DebtorCollection
    {
        /// <summary>
        /// Passes isMasterTable as false, so the user's sales agent restriction is always part of
        /// the result.
        /// </summary>
        private string GetWhereSql(DBSetting dbSetting, SqlCommand cmd, string salesAgentColumnName)
        {
            return GetWhereSql(dbSetting, cmd, salesAgentColumnName, false);
        }

        /// <summary>
        /// Returns an empty string when no filter applies; otherwise a fragment with no leading
        /// WHERE or AND, which callers add themselves.
        /// </summary>
        private string GetWhereSql(DBSetting dbSetting, SqlCommand cmd, string salesAgentColumnName, bool isMasterTable)
        {
            string tmpDebtorWhereSql = GetDebtorWhereSql(cmd);
            if (this.myDebtorFilter.Type != FilterType.None)
            {
                // The sub debtor codes are joined only onto a non-empty debtor fragment. If the
                // debtor filter yields no text, those codes add nothing to the query.
                if (tmpDebtorWhereSql.Length != 0)
                {
                    // With two sub codes the debtor part becomes "(X OR Debtor.AccNo =
                    // @DebtorCode0 OR Debtor.AccNo = @DebtorCode1)", where X is the text the
                    // builder produced for the debtor filter.
                    tmpDebtorWhereSql = "(" + tmpDebtorWhereSql + OrParamGenerator(this.mySubDebtorCode, "DebtorCode", cmd) + ")";
                }
            }
            string tmpOthersWhereSql = GetOthersWhereSql(dbSetting, cmd, salesAgentColumnName, isMasterTable);
            // When both parts exist, the result is "((debtor part) AND others)". The parentheses
            // keep the OR list from escaping into the conditions that callers append after it.
            if ((tmpDebtorWhereSql.Length != 0) && (tmpOthersWhereSql.Length != 0))
            {
                tmpDebtorWhereSql = "(" + tmpDebtorWhereSql + " AND " + tmpOthersWhereSql + ")";
                return tmpDebtorWhereSql;
            }
            // With only the other filters present, their text is returned unchanged; with neither
            // present, the empty debtor text is returned.
            if ((tmpDebtorWhereSql.Length == 0) && (tmpOthersWhereSql.Length != 0))
            {
                tmpDebtorWhereSql = tmpOthersWhereSql;
            }
            return tmpDebtorWhereSql;
        }

        /// <summary>
        /// cmd is handed to BuildSQL, and the returned text is used with that same command. This is
        /// why every query builds its WHERE on the command it will execute.
        /// </summary>
        private string GetDebtorWhereSql(SqlCommand cmd)
        {
            SearchCriteria tmpSearchCriteria = new SearchCriteria();
            tmpSearchCriteria.AddFilter(this.myDebtorFilter);
            return tmpSearchCriteria.BuildSQL(cmd);
        }

        /// <summary>
        /// Area, currency, debtor type and sales agent filters share one criteria set, so the
        /// builder combines them into a single fragment.
        /// </summary>
        private string GetOthersWhereSql(DBSetting dbSetting, SqlCommand cmd, string salesAgentColumnName, bool isMasterTable)
        {
            SearchCriteria tmpSearchCriteria = new SearchCriteria();
            tmpSearchCriteria.AddFilter(this.myAreaFilter);
            tmpSearchCriteria.AddFilter(this.myCurrencyFilter);
            tmpSearchCriteria.AddFilter(this.myDebtorTypeFilter);
            tmpSearchCriteria.AddFilter(this.mySalesAgentFilter);
            string tmpWhereSQL = tmpSearchCriteria.BuildSQL(cmd);
            string tmpAgentFilter = string.Empty;
            // For the master debtor table the user's agent restriction is left out. The text is
            // then built only from the four filters above.
            if (!isMasterTable)
            {
                tmpAgentFilter = UserAuthentication.GetOrCreate(dbSetting).FilterAgent.BuildSalesAgentSQL(cmd, salesAgentColumnName);
            }
            if (tmpWhereSQL.Length > 0)
            {
                // The agent restriction is ANDed after the filter text. Either part may be
                // missing, and an empty string comes back when both are.
                if (tmpAgentFilter.Length > 0) tmpWhereSQL += " AND " + tmpAgentFilter;

                return tmpWhereSQL;
            }
            return tmpAgentFilter.Length > 0 ? tmpAgentFilter : "";
        }

        private string OrParamGenerator(ArrayList item, string name, SqlCommand cmd)
        {
            StringBuilder paramNameStr = new StringBuilder();
            for (int i = 0; i < item.Count; i++)
            {
                string _param = "@" + name + i;
                paramNameStr.Append(" OR Debtor.AccNo = " + _param);
                cmd.Parameters.AddWithValue(_param, item[i].ToString());
            }

            return paramNameStr.ToString();
        }

        /// <summary>
        /// Each fragment starts with AND and ends with a space, so it can only follow a WHERE
        /// clause that already has a condition. ShowAllDocument adds nothing; ShowCancelledOnly
        /// keeps 'T' rows; any other value keeps 'F' rows.
        /// </summary>
        private string CancelledClause()
        {
            if (myCancelledType == CancelledType.ShowAllDocument)
                return "";
            if (myCancelledType == CancelledType.ShowCancelledOnly)
                return "AND A.Cancelled = 'T' ";
            return "AND A.Cancelled = 'F' ";
        }

        /// <summary>
        /// Inserted right after SELECT to limit the result to ten rows when IsReportBuilder is set.
        /// </summary>
        private string ReportBuilderString()
        {
            if (IsReportBuilder) return "Top 10 ";
            return "";
        }

        /// <summary>
        /// Builds the user's agent list on a separate command and flips "col IN (" to "col NOT IN
        /// (". The result selects only rows whose debtor agent lies outside the user's list.
        /// </summary>
        private string NormalPaymentFilterSalesAgent(DBSetting dbSetting, string columnName)
        {
            string result = UserAuthentication.GetOrCreate(dbSetting).FilterAgent.BuildSalesAgentSQL(new SqlCommand(), columnName);
            result = result.Replace(columnName + " IN (", columnName + " NOT IN (");
            // With no agent text, " AND 1=0 " is returned, so the UNION branch that uses it yields
            // no rows.
            if (result.Length > 0)
                return " AND " + result;
            else
                return " AND 1=0 ";
        }

        /// <summary>
        /// Only code in the same assembly can create this class.
        /// </summary>
        internal DebtorCollectionSql() { }

        /// <summary>
        /// Loads the filtered debtor master rows with their currency symbol and the descriptions of
        /// area, agent and debtor type. Debtors without a matching Currency row are dropped by the
        /// inner join.
        /// </summary>
        protected override void QueryDebtor()
        {
            SqlConnection conn = new SqlConnection(this.myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;
            // Columns are qualified with Debtor because the query joins tables that share column
            // names.
            string whereSql = this.GetWhereSql(this.myDBSetting, cmd, "Debtor.SalesAgent", true);
            if (whereSql.Length != 0)
                whereSql = "WHERE " + whereSql;
            string SQL = "SELECT Debtor.AccNo, Debtor.CompanyName, Debtor.Desc2, Debtor.Phone1" +
                ", Debtor.Phone2, Debtor.RegisterNo, Debtor.DebtorType, Debtor.NatureOfBusiness, Debtor.WebURL" +
                ", Debtor.EmailAddress, Debtor.AreaCode, Debtor.Address1, Debtor.Address2, Debtor.Address3" +
                ", Debtor.Address4, Debtor.DeliverAddr1, Debtor.DeliverAddr2, Debtor.DeliverAddr3, Debtor.DeliverAddr4" +
                ", Debtor.Fax1, Debtor.Fax2, Debtor.TaxType, Debtor.ExemptNo, Debtor.ExpiryDate, Debtor.Note" +
                ", Debtor.PriceCategory, Debtor.StatementType, Debtor.DisplayTerm, Debtor.SalesAgent, Debtor.CreditLimit" +
                ", Debtor.OverdueLimit, Debtor.CurrencyCode" +
                ", B.CurrencySymbol, Debtor.IsGroupCompany, Debtor.AgingOn, Debtor.Attention, Debtor.ContactInfo" +
                ", C.Description AS AreaDesc, D.Description AS SalesAgentDesc, E.Description AS DebtorTypeDesc" +
                " FROM Debtor INNER JOIN Currency B ON Debtor.CurrencyCode = B.CurrencyCode" +
                " LEFT OUTER JOIN Area C ON Debtor.AreaCode = C.AreaCode" +
                " LEFT OUTER JOIN SalesAgent D ON Debtor.SalesAgent = D.SalesAgent" +
                " LEFT OUTER JOIN DebtorType E ON Debtor.DebtorType = E.DebtorType " +
                whereSql;
            cmd.CommandText = SQL;
            cmd.CommandTimeout = this.myCommandTimeOut;
            try
            {
                conn.Open();
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                // Fills a table of the shared result DataSet by name, so later lookups read it
                // from there.
                da.Fill(this.myResultDataSet, MASTERDEBTORTABLENAME);

                // AccNo becomes the primary key, so rows can be found by debtor code. Setting the
                // key needs AccNo to be unique among the filled rows.
                DataColumn[] keys = new DataColumn[1];
                keys[0] = this.myResultDataSet.Tables[MASTERDEBTORTABLENAME].Columns["AccNo"];
                this.myResultDataSet.Tables[MASTERDEBTORTABLENAME].PrimaryKey = keys;
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Replaces myFilterDebtorCode with a fresh list on every call, then fills it with the
        /// AccNo of each debtor that passes all filters. The user's agent restriction is included
        /// here, on the unqualified SalesAgent column.
        /// </summary>
        protected override void QueryDebtor(bool isGroupDebtorOnly)
        {
            this.myFilterDebtorCode = new ArrayList();

            SqlConnection conn = new SqlConnection(this.myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;
            string SQL = "SELECT AccNo FROM Debtor ";
            string sqlWhere = this.GetWhereSql(this.myDBSetting, cmd, "SalesAgent");

            // There are four outcomes: filters plus group flag, filters only, group flag only, or
            // no WHERE clause, which returns every debtor.
            if (sqlWhere.Length > 0)
            {
                if (isGroupDebtorOnly == true)
                    SQL += "WHERE " + sqlWhere + " AND IsGroupCompany = 'T' ";
                else
                    SQL += "WHERE " + sqlWhere;
            }
            else
            {
                if (isGroupDebtorOnly == true)
                    SQL += "WHERE IsGroupCompany = 'T' ";
            }
            cmd.CommandText = SQL;
            cmd.CommandTimeout = this.myCommandTimeOut;

            // The connection is opened before the try, so an open failure goes to the caller
            // instead of DataError.
            conn.Open();
            try
            {
                SqlDataReader r = cmd.ExecuteReader();
                while (r.Read())
                {
                    this.myFilterDebtorCode.Add(r.GetString(0));
                }

                r.Close();
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }

        protected override DataTable QueryIsParentDebtor(ArrayList debtorCode)
        {
            string SQL = "SELECT AccNo, IsGroupCompany, CompanyName, CurrencyCode FROM Debtor WHERE AccNo IN (SELECT * FROM LIST2(@DebtorList))";

            DataTable dtDebtor = this.myDBSetting.GetDataTable(SQL, false, new SqlParameter("@DebtorList", CYDETOR.Misc.StringHelper.ToList2String((string[])debtorCode.ToArray(typeof(string)))));
            // Keyed on AccNo so callers can look up the parent flag and company name by code.
            dtDebtor.PrimaryKey = new DataColumn[] { dtDebtor.Columns["AccNo"] };

            return dtDebtor;
        }

        /// <summary>
        /// Uses the five report filters in one criteria set. Unlike GetWhereSql, it adds neither
        /// the user's agent restriction nor the sub debtor codes.
        /// </summary>
        private string GetIsParentWhereSql(SqlCommand cmd)
        {
            SearchCriteria tmpSearchCriteria = new SearchCriteria();
            tmpSearchCriteria.AddFilter(this.myDebtorFilter);
            tmpSearchCriteria.AddFilter(this.myAreaFilter);
            tmpSearchCriteria.AddFilter(this.myCurrencyFilter);
            tmpSearchCriteria.AddFilter(this.myDebtorTypeFilter);
            tmpSearchCriteria.AddFilter(this.mySalesAgentFilter);
            string tmpWhereSql = tmpSearchCriteria.BuildSQL(cmd);
            if (tmpWhereSql.Length > 0)
            {
                // Group companies are excluded unless IsShowGroupCompany is set. Debtors with
                // StatementType 'N' are always excluded, so this method never returns an empty
                // string.
                if (!this.IsShowGroupCompany)
                    tmpWhereSql += "AND (IsGroupCompany = 'F')";

                tmpWhereSql += "AND StatementType != 'N' ";
                return tmpWhereSql;
            }
            else
            {
                if (!this.IsShowGroupCompany)
                    return "IsGroupCompany = 'F' AND StatementType != 'N' ";
                else
                    return "StatementType != 'N' ";
            }
        }

        /// <summary>
        /// Returns a new DataTable keyed on AccNo. Nothing is written into the shared result
        /// DataSet.
        /// </summary>
        protected override DataTable GetIsParentDebtor()
        {
            SqlConnection conn = new SqlConnection(this.myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;
            string SQL = "SELECT AccNo, IsGroupCompany, CompanyName, CurrencyCode FROM Debtor ";
            string sqlWhere = this.GetIsParentWhereSql(cmd);

            if (sqlWhere.Length > 0)
                SQL += "WHERE " + sqlWhere;

            cmd.CommandText = SQL;
            cmd.CommandTimeout = this.myCommandTimeOut;
            DataTable dt = new DataTable();
            try
            {
                conn.Open();
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(dt);
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }

            DataColumn[] keys = new DataColumn[1];
            keys[0] = dt.Columns["AccNo"];
            dt.PrimaryKey = keys;

            return dt;
        }

        /// <summary>
        /// Adds codes to the caller's list without clearing it first. Calling it twice with the
        /// same list adds each code twice.
        /// </summary>
        protected override void GetDebtorCode(ArrayList listDebtorCode)
        {
            SqlConnection conn = new SqlConnection(this.myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;
            string SQL = "SELECT AccNo FROM Debtor ";
            string sqlWhere = this.GetIsParentWhereSql(cmd);
            if (sqlWhere.Length > 0)
                SQL += "WHERE " + sqlWhere;
            cmd.CommandText = SQL;
            cmd.CommandTimeout = this.myCommandTimeOut;

            conn.Open();
            try
            {
                SqlDataReader r = cmd.ExecuteReader();
                while (r.Read())
                {
                    listDebtorCode.Add(r.GetString(0));
                }

                r.Close();
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }

        protected override void QueryNormalPayment()
        {
            SqlConnection conn = new SqlConnection(this.myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;

            // Passes no isMasterTable flag, so the user's agent restriction applies to the paying
            // debtor's agent.
            string wherestr = this.GetWhereSql(this.myDBSetting, cmd, "Debtor.SalesAgent");
            if (wherestr.Length != 0)
                wherestr = "AND " + wherestr;

            // The local amounts turn KnockOffAmt and RefundAmt into home currency by dividing by
            // ToDebtorRate and multiplying by ToHomeRate. GainLossAmount is NULL when no knock-off
            // falls inside the range, because SUM over no rows gives NULL.
            String SQL = "SELECT " + this.ReportBuilderString() + "A.DocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.DocDate, A.Description, DocType = 'OR'" +
                ", A.CurrencyCode, A.PaymentAmt, A.LocalPaymentAmt" +
                ", (A.PaymentAmt - A.KnockOffAmt - A.RefundAmt + (SELECT COALESCE(SUM(A1.Amount), 0) FROM ARPaymentKnockOff A1 WHERE A1.DocKey = A.DocKey AND A1.GainLossDate > @EndDate)) AS PrePayment" +
                ", (A.LocalPaymentAmt - (A.KnockOffAmt / A.ToDebtorRate * A.ToHomeRate) - (A.RefundAmt / A.ToDebtorRate * A.ToHomeRate) + (SELECT COALESCE(SUM(B1.LocalPaymentAmt), 0) FROM ARPaymentKnockOff A1" +
                " INNER JOIN ARPaymentKnockOffDetail B1 ON A1.KnockOffKey = B1.KnockOffKey WHERE A1.DocKey = A.DocKey AND A1.GainLossDate > @EndDate)) AS LocalPrepayment" +
                ", B.ChequeNo, B.DebtorPaymentAmt AS ChequeAmt, (B.PaymentAmt * A.ToHomeRate) AS LocalChequeAmt" +
                ", A.DocKey AS SourceDocKey, Debtor.SalesAgent, C.CurrencySymbol, D.CurrencySymbol AS ChequeCurrencySymbol" +
                ", A.ToHomeRate, A.ToDebtorRate" +
                ", (SELECT SUM(B1.LocalPaymentAmt - B1.LocalInvoiceAmt) FROM ARPaymentKnockOff A1 INNER JOIN ARPaymentKnockOffDetail B1 ON A1.KnockOffKey = B1.KnockOffKey WHERE A1.DocKey = A.DocKey" +
                " AND A1.GainLossDate >= @StartDate AND A1.GainLossDate <= @EndDate) AS GainLossAmount" +
                " FROM ARPayment A INNER JOIN ARPaymentDTL B ON A.DocKey = B.DocKey INNER JOIN Debtor" +
                " ON A.DebtorCode = Debtor.AccNo" +
                " LEFT OUTER JOIN Currency C ON A.CurrencyCode = C.CurrencyCode" +
                " LEFT OUTER JOIN Currency D ON Debtor.CurrencyCode = D.CurrencyCode" +
                " WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND B.IsRCHQ = 'F' " + wherestr +
                this.CancelledClause();
            // With the sales filter on, one more branch adds payments whose debtor's agent fails
            // the user's agent list. They are kept when they knocked off an invoice or a debit note
            // whose own agent passes the filter. This is tested with EXISTS, so a payment line is
            // not repeated per knock-off. The filter is applied on D.SalesAgent through knockedOffAgentWhere.
            if (UserAuthentication.GetOrCreate(this.myDBSetting).FilterAgent.EnableSalesFilter)
            {
                // This WHERE text is built against D, the knocked-off document, not against
                // Debtor. D must stay aliased to ARInvoice/ARDN in the EXISTS tests below.
                var knockedOffAgentWhere = GetWhereSql(this.myDBSetting, new SqlCommand(), "D.SalesAgent");
                // When the filters produce no text, the EXISTS tests only ask that the payment
                // knocked off at least one invoice or debit note.
                if(knockedOffAgentWhere.Length != 0)
                    knockedOffAgentWhere = "AND " + knockedOffAgentWhere;

                // UNION ALL pairs columns by position, so this list must match the first SELECT in
                // count and order.
                SQL +=
                    "UNION ALL SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.DocDate, A.Description, DocType = 'OR'" +
                    ", A.CurrencyCode, A.PaymentAmt, A.LocalPaymentAmt" +
                    ", (A.PaymentAmt - A.KnockOffAmt - A.RefundAmt + (SELECT COALESCE(SUM(A1.Amount), 0) FROM ARPaymentKnockOff A1 WHERE A1.DocKey = A.DocKey AND A1.GainLossDate > @EndDate)) AS PrePayment" +
                    ", (A.LocalPaymentAmt - (A.KnockOffAmt / A.ToDebtorRate * A.ToHomeRate) - (A.RefundAmt / A.ToDebtorRate * A.ToHomeRate) + (SELECT COALESCE(SUM(B1.LocalPaymentAmt), 0) FROM ARPaymentKnockOff A1" +
                    " INNER JOIN ARPaymentKnockOffDetail B1 ON A1.KnockOffKey = B1.KnockOffKey WHERE A1.DocKey = A.DocKey AND A1.GainLossDate > @EndDate)) AS LocalPrepayment" +
                    ", B.ChequeNo, DebtorPaymentAmt AS ChequeAmt, (B.PaymentAmt * A.ToHomeRate) AS LocalChequeAmt" +
                    ", A.DocKey AS SourceDocKey, Debtor.SalesAgent, E.CurrencySymbol, F.CurrencySymbol AS ChequeCurrencySymbol" +
                    ", A.ToHomeRate, A.ToDebtorRate" +
                    ", (SELECT SUM(B1.LocalPaymentAmt - B1.LocalInvoiceAmt) FROM ARPaymentKnockOff A1 INNER JOIN ARPaymentKnockOffDetail B1 ON A1.KnockOffKey = B1.KnockOffKey WHERE A1.DocKey = A.DocKey" +
                    " AND A1.GainLossDate >= @StartDate AND A1.GainLossDate <= @EndDate) AS GainLossAmount" +
                    " FROM ARPayment A INNER JOIN ARPaymentDTL B ON A.DocKey = B.DocKey INNER JOIN Debtor" +
                    " ON A.DebtorCode = Debtor.AccNo" +
                    " LEFT OUTER JOIN Currency E ON A.CurrencyCode = E.CurrencyCode" +
                    " LEFT OUTER JOIN Currency F ON Debtor.CurrencyCode = F.CurrencyCode" +
                    " WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND B.IsRCHQ = 'F' " +
                    " AND (EXISTS (SELECT 1 FROM ARPaymentKnockOff C INNER JOIN ARInvoice D ON D.DocKey = C.KnockOffDocKey WHERE C.DocKey = A.DocKey " + knockedOffAgentWhere + ")" +
                    " OR EXISTS (SELECT 1 FROM ARPaymentKnockOff C INNER JOIN ARDN D ON D.DocKey = C.KnockOffDocKey WHERE C.DocKey = A.DocKey " + knockedOffAgentWhere + ")) " +
                    this.NormalPaymentFilterSalesAgent(this.myDBSetting, "Debtor.SalesAgent");
            }
            // At this point cmd already holds the parameters added by the first GetWhereSql call.
            // The date parameters are added last and are used by both branches and by every
            // subquery.
            cmd.CommandText = SQL;
            cmd.CommandTimeout = this.myCommandTimeOut;
            try
            {
                conn.Open();
                cmd.Parameters.AddWithValue("@StartDate", this.myStartDate);
                cmd.Parameters.AddWithValue("@EndDate", this.myEndDate);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                // Fill opens and runs the command, so parameters added after Open are still sent.
                da.Fill(this.myResultDataSet, NORMALPAYMENTDBTABLENAME);
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }

        protected override void QueryReceivedPayment()
        {
            SqlConnection conn = new SqlConnection(this.myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;

            string wherestr = this.GetWhereSql(this.myDBSetting, cmd, "Debtor.SalesAgent");
            if (wherestr.Length != 0)
                wherestr = "AND " + wherestr;

            // DetailPaymentAmt is an extra column that the normal payment query does not have.
            String SQL = "SELECT " + this.ReportBuilderString() + "A.DocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.DocDate, A.Description, DocType = 'OR'" +
                ", A.CurrencyCode, A.PaymentAmt, A.LocalPaymentAmt" +
                ", 0 AS PrePayment, 0 AS LocalPrepayment, B.ChequeNo, B.PaymentAmt AS DetailPaymentAmt, B.DebtorPaymentAmt AS ChequeAmt, (B.PaymentAmt * A.ToHomeRate) AS LocalChequeAmt" +
                ", A.DocKey AS SourceDocKey, Debtor.SalesAgent, C.CurrencySymbol, D.CurrencySymbol AS ChequeCurrencySymbol" +
                ", A.ToHomeRate, A.ToDebtorRate" +
                ", (A.KnockOffAmt - (SELECT COALESCE(SUM(A1.Amount), 0) FROM ARPaymentKnockOff A1 WHERE A1.DocKey = A.DocKey AND A1.GainLossDate > @EndDate)) AS KnockOffAmt, A.RefundAmt" +
                ", (SELECT SUM(B1.LocalPaymentAmt - B1.LocalInvoiceAmt) FROM ARPaymentKnockOff A1 INNER JOIN ARPaymentKnockOffDetail B1 ON A1.KnockOffKey = B1.KnockOffKey WHERE A1.DocKey = A.DocKey" +
                " AND A1.GainLossDate >= @StartDate AND A1.GainLossDate <= @EndDate) AS GainLossAmount" +
                " FROM ARPayment A INNER JOIN ARPaymentDTL B ON A.DocKey = B.DocKey INNER JOIN Debtor" +
                " ON A.DebtorCode = Debtor.AccNo" +
                " LEFT OUTER JOIN Currency C ON A.CurrencyCode = C.CurrencyCode" +
                " LEFT OUTER JOIN Currency D ON Debtor.CurrencyCode = D.CurrencyCode" +
                " WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate " + wherestr +
                this.CancelledClause();
            // Adds the same knock-off based branch as QueryNormalPayment: payments whose debtor
            // agent is outside the user's list but which knocked off an invoice or debit note that
            // passes the filters.
            if (UserAuthentication.GetOrCreate(this.myDBSetting).FilterAgent.EnableSalesFilter)
            {
                var knockedOffAgentWhere = GetWhereSql(this.myDBSetting, new SqlCommand(), "D.SalesAgent");
                if (knockedOffAgentWhere.Length != 0)
                    knockedOffAgentWhere = "AND " + knockedOffAgentWhere;

                SQL +=
                    "UNION ALL SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.DocDate, A.Description, DocType = 'OR'" +
                    ", A.CurrencyCode, A.PaymentAmt, A.LocalPaymentAmt" +
                    ", 0 AS PrePayment, 0 AS LocalPrepayment, B.ChequeNo, B.PaymentAmt AS DetailPaymentAmt, DebtorPaymentAmt AS ChequeAmt, (B.PaymentAmt * A.ToHomeRate) AS LocalChequeAmt" +
                    ", A.DocKey AS SourceDocKey, Debtor.SalesAgent, E.CurrencySymbol, F.CurrencySymbol AS ChequeCurrencySymbol" +
                    ", A.ToHomeRate, A.ToDebtorRate" +
                    ", (A.KnockOffAmt - (SELECT COALESCE(SUM(A1.Amount), 0) FROM ARPaymentKnockOff A1 WHERE A1.DocKey = A.DocKey AND A1.GainLossDate > @EndDate)) AS KnockOffAmt, A.RefundAmt" +
                    ", (SELECT SUM(B1.LocalPaymentAmt - B1.LocalInvoiceAmt) FROM ARPaymentKnockOff A1 INNER JOIN ARPaymentKnockOffDetail B1 ON A1.KnockOffKey = B1.KnockOffKey WHERE A1.DocKey = A.DocKey" +
                    " AND A1.GainLossDate >= @StartDate AND A1.GainLossDate <= @EndDate) AS GainLossAmount" +
                    " FROM ARPayment A INNER JOIN ARPaymentDTL B ON A.DocKey = B.DocKey INNER JOIN Debtor" +
                    " ON A.DebtorCode = Debtor.AccNo" +
                    " LEFT OUTER JOIN Currency E ON A.CurrencyCode = E.CurrencyCode" +
                    " LEFT OUTER JOIN Currency F ON Debtor.CurrencyCode = F.CurrencyCode" +
                    " WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate " +
                    " AND (EXISTS (SELECT 1 FROM ARPaymentKnockOff C INNER JOIN ARInvoice D ON D.DocKey = C.KnockOffDocKey WHERE C.DocKey = A.DocKey " + knockedOffAgentWhere + ")" +
                    " OR EXISTS (SELECT 1 FROM ARPaymentKnockOff C INNER JOIN ARDN D ON D.DocKey = C.KnockOffDocKey WHERE C.DocKey = A.DocKey " + knockedOffAgentWhere + ")) " +
                    this.NormalPaymentFilterSalesAgent(this.myDBSetting, "Debtor.SalesAgent");
            }
            cmd.CommandText = SQL;
            cmd.CommandTimeout = this.myCommandTimeOut;
            try
            {
                conn.Open();
                cmd.Parameters.AddWithValue("@StartDate", this.myStartDate);
                cmd.Parameters.AddWithValue("@EndDate", this.myEndDate);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                // Fills the same table name as QueryNormalPayment, so rows from both calls end up
                // in one table.
                da.Fill(this.myResultDataSet, NORMALPAYMENTDBTABLENAME);
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Returns invoices (DocType 'IN') and debit notes ('DN') knocked off by payments whose
        /// knock-off GainLossDate is in range. There is one row per document per knock-off, with
        /// the local amounts of the detail lines summed. The agent filter applies to the document's
        /// own SalesAgent, not the debtor's.
        /// </summary>
        protected override void QueryNormalInvoice()
        {
            SqlConnection conn = new SqlConnection(this.myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;

            // Only one set of parameters is added to cmd. Both branches reuse the same wherestr
            // text, and SQL Server lets one parameter be referenced several times.
            string wherestr = this.GetWhereSql(this.myDBSetting, cmd, "A.SalesAgent");
            if (wherestr.Length != 0)
                wherestr = "AND " + wherestr;

            // PaymentDays counts days from the document date to the payment date. Age counts from
            // the due date, so a document due on day 30 and paid on day 45 gives PaymentDays 45
            // and Age 15, and early payment gives a negative Age. The GROUP BY must list every
            // column that is not aggregated.
            String SQL = "SELECT " + this.ReportBuilderString() + "A.DocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.DocDate, A.DisplayTerm, A.DueDate" +
                ", A.CurrencyRate, A.Description, A.SalesAgent, A.CurrencyCode, A.NetTotal AS Amount" +
                ", A.LocalNetTotal AS LocalAmount, DocType = 'IN', B.Amount AS PaymentAmt" +
                ", SUM(C.LocalPaymentAmt) AS LocalPaymentAmt, SUM(C.LocalInvoiceAmt) AS LocalInvoiceAmt, A.Outstanding" +
                ", (A.Outstanding * A.CurrencyRate) As LocalOutstanding" +
                ", A.DocKey AS SourceDocKey, E.CurrencySymbol, DATEDIFF(Day, A.DocDate, D.DocDate) AS PaymentDays" +
                ", B.DocKey AS KnockOffDocKey, DATEDIFF(Day, A.DueDate, D.DocDate) AS Age" +
                " FROM ARInvoice A" +
                " INNER JOIN ARPaymentKnockOff B ON A.DocKey = B.KnockOffDocKey" +
                " INNER JOIN ARPaymentKnockOffDetail C ON B.KnockOffKey = C.KnockOffKey" +
                " INNER JOIN ARPayment D ON B.DocKey = D.DocKey INNER JOIN Debtor" +
                " ON A.DebtorCode = Debtor.AccNo" +
                " LEFT OUTER JOIN Currency E ON Debtor.CurrencyCode = E.CurrencyCode" +
                " WHERE B.GainLossDate >= @StartDate AND B.GainLossDate <= @EndDate " + wherestr +
                this.CancelledClause() +
                "GROUP BY A.DocKey, A.DocNo, A.DebtorCode" +
                ", A.DocDate, A.DisplayTerm, A.DueDate, A.CurrencyRate, A.Description, A.SalesAgent, A.CurrencyCode, A.NetTotal" +
                ", A.LocalNetTotal, B.Amount, A.Outstanding, E.CurrencySymbol, D.DocDate, B.DocKey " +

                "UNION ALL SELECT " + this.ReportBuilderString() + "A.DocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.DocDate, A.DisplayTerm, A.DueDate, A.CurrencyRate, A.Description, A.SalesAgent, A.CurrencyCode, A.NetTotal AS Amount" +
                ", A.LocalNetTotal AS LocalAmount, DocType = 'DN', B.Amount AS PaymentAmt" +
                ", SUM(C.LocalPaymentAmt) AS LocalPaymentAmt, SUM(C.LocalInvoiceAmt) AS LocalInvoiceAmt, A.Outstanding" +
                ", (A.Outstanding * A.CurrencyRate) As LocalOutstanding" +
                ", A.DocKey AS SourceDocKey, E.CurrencySymbol, DATEDIFF(Day, A.DocDate, D.DocDate) AS PaymentDays" +
                ", B.DocKey AS KnockOffDocKey, DATEDIFF(Day, A.DueDate, D.DocDate) AS Age" +
                " FROM ARDN A" +
                " INNER JOIN ARPaymentKnockOff B ON A.DocKey = B.KnockOffDocKey" +
                " INNER JOIN ARPaymentKnockOffDetail C ON B.KnockOffKey = C.KnockOffKey" +
                " INNER JOIN ARPayment D ON B.DocKey = D.DocKey INNER JOIN Debtor" +
                " ON A.DebtorCode = Debtor.AccNo" +
                " LEFT OUTER JOIN Currency E ON Debtor.CurrencyCode = E.CurrencyCode" +
                " WHERE B.GainLossDate >= @StartDate AND B.GainLossDate <= @EndDate " + wherestr +
                this.CancelledClause() +
                "GROUP BY A.DocKey, A.DocNo, A.DebtorCode" +
                ", A.DocDate, A.DisplayTerm, A.DueDate, A.CurrencyRate, A.Description, A.SalesAgent, A.CurrencyCode, A.NetTotal" +
                ", A.LocalNetTotal, B.Amount, A.Outstanding, E.CurrencySymbol, D.DocDate, B.DocKey ";

            // The Top clause is in both branches, so report builder mode can return up to ten rows
            // from each.
            cmd.CommandText = SQL;
            cmd.CommandTimeout = this.myCommandTimeOut;
            try
            {
                conn.Open();
                cmd.Parameters.AddWithValue("@StartDate", this.myStartDate);
                cmd.Parameters.AddWithValue("@EndDate", this.myEndDate);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(this.myResultDataSet, NORMALINVOICETABLENAME);
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Returned cheques are filtered and dated by RCHQDate, and their amounts are negated so
        /// they offset payments. A 500 cheque line at ToHomeRate 4 gives PaymentAmt -500 and
        /// LocalPaymentAmt -2000. GainLossAmount is always NULL.
        /// </summary>
        protected override void QueryRCHQPayment()
        {
            SqlConnection conn = new SqlConnection(this.myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;

            // The user's agent restriction applies to the paying debtor's agent; there is no
            // knock-off branch here.
            string wherestr = this.GetWhereSql(this.myDBSetting, cmd, "Debtor.SalesAgent");
            if (wherestr.Length != 0)
                wherestr = "AND " + wherestr;

            String SQL = "SELECT " + this.ReportBuilderString() + "A.DocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, B.RCHQDate AS DocDate, DocType = 'RCHQ'" +
                ", A.Description, A.CurrencyCode, -DebtorPaymentAmt AS PaymentAmt, -(B.PaymentAmt * A.ToHomeRate) AS LocalPaymentAmt" +
                ", -DebtorPaymentAmt AS PrePayment, A.DocKey AS SourceDocKey, -(B.PaymentAmt * A.ToHomeRate) AS LocalPrePayment" +
                ", B.ChequeNo, DebtorPaymentAmt AS ChequeAmt" +
                ", C.CurrencySymbol, A.ToHomeRate, A.ToDebtorRate, NULL AS GainLossAmount" +
                " FROM ARPayment A INNER JOIN ARPaymentDTL B ON A.DocKey = B.DocKey" +
                " INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo" +
                " LEFT OUTER JOIN Currency C ON A.CurrencyCode = C.CurrencyCode" +
                " WHERE B.IsRCHQ = 'T' AND B.RCHQDate >= @StartDate AND B.RCHQDate <= @EndDate " + wherestr +
                this.CancelledClause();

            cmd.CommandText = SQL;
            cmd.CommandTimeout = this.myCommandTimeOut;
            try
            {
                conn.Open();
                cmd.Parameters.AddWithValue("@StartDate", this.myStartDate);
                cmd.Parameters.AddWithValue("@EndDate", this.myEndDate);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                // Fills a separate table from the normal payment rows.
                da.Fill(this.myResultDataSet, RCHQPAYMENTTABLENAME);
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }

    }
}
