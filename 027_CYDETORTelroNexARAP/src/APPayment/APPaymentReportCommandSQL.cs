/*
 * Builds and runs the SQL Server queries behind accounts-payable payment searches and listing
 * reports. The two search methods turn a comma-separated column list into a SELECT list, add
 * filter and per-user conditions, fill a caller-owned DataTable, and re-tick rows the user had
 * checked before the refill. The report methods fill placeholder SQL templates with sort, group
 * and document-key text. LoadListingReportData then runs six queries on one connection into named
 * tables, and RearrangeDebitAndCredit nets every debit/credit pair in the GL tables. Connections
 * are opened and closed inside each call; SqlExceptions go to DataError and are then rethrown.
 */
namespace CYDETOR.TelroNex.ARAP.APPayment
{
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.GL.JournalOfTransaction;
    using CYDETOR.TelroNex.SearchFilter;
    using CYDETOR.TelroNex.Settings;
    using CYDETOR.TelroNex.UDF;
    using CYDETOR.Data;
    using CYDETOR.Localization;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;

    public class APPaymentReportCommandSQL : APPaymentReportCommand
    {
        /// <summary>
        /// Returns the condition text for the basic search without a leading WHERE, or an empty
        /// string when no filter produces SQL and the cancelled option is neither NotCancelled nor
        /// Cancelled. cmd is passed to BuildSQL because it is the same command that later runs the
        /// query.
        /// </summary>
        protected string GetWhereSQL(APPaymentReportingCriteria reportingCriteria, SqlCommand cmd)
        {
            string sql = "";
            SearchCriteria criteria = new SearchCriteria();
            criteria.AddFilter(reportingCriteria.DateFilter);
            criteria.AddFilter(reportingCriteria.AgentFilter);
            criteria.AddFilter(reportingCriteria.CurrencyFilter);
            criteria.AddFilter(reportingCriteria.CreditorFilter);
            criteria.AddFilter(reportingCriteria.DocumentFilter);
            criteria.AddFilter(reportingCriteria.AreaFilter);
            criteria.AddFilter(reportingCriteria.CreditorTypeFilter);
            // MatchAll is set before BuildSQL is called, so it applies to all seven filters added
            // above.
            criteria.MatchAll = true;
            string s = criteria.BuildSQL(cmd);
            if (s.Length > 0)
            {
                sql = s;
            }
            // The cancelled condition is joined with " And " only when a filter condition already
            // exists, so the result never starts with a dangling And. Any other option adds
            // nothing, so both cancelled and live documents are returned.
            if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.NotCancelled)
            {
                if (sql.Length > 0)
                {
                    sql = sql + " And APPayment.Cancelled = 'F' ";
                }
                else
                {
                    sql = " APPayment.Cancelled = 'F' ";
                }
            }
            else if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
            {
                if (sql.Length > 0)
                {
                    sql = sql + " And APPayment.Cancelled = 'T' ";
                }
                else
                {
                    sql = " APPayment.Cancelled = 'T' ";
                }
            }
            return sql;
        }

        /// <summary>
        /// Runs the basic listing search into resultDataTable. DocKey is always added to the select
        /// list because it becomes the table's primary key and is used to restore the ticks in
        /// checkEditColumnName.
        /// </summary>
        public override void DocumentListingBasicSearch(APPaymentReportingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
            // Maps each requested column to a qualified SQL expression. For example,
            // "DocNo,CompanyName,ProjDesc" becomes
            // "APPayment.DocNo,Creditor.CompanyName,Project.Description AS ProjDesc" once the
            // trailing comma is removed. An empty part, such as one from ",,", reaches
            // part.Replace with an empty old value, and string.Replace then throws
            // ArgumentException.
            string[] columnParts = columnName.Split(new char[] { ',' });
            columnName = string.Empty;
            foreach (string part in columnParts)
            {
                if (part.Trim() == "CompanyName")
                {
                    columnName = columnName + part.Replace(part, "Creditor." + part.Trim() + ",");
                    continue;
                }
                if (part.Trim() == "ProjDesc")
                {
                    columnName = columnName + part.Replace(part, "Project.Description AS " + part.Trim() + ",");
                    continue;
                }
                if (part.Trim() == "DeptDesc")
                {
                    columnName = columnName + part.Replace(part, "Dept.Description AS " + part.Trim() + ",");
                    continue;
                }
                bool found = false;
                // A part matches a user-defined field when it equals "APPayment" plus the field
                // name. It is aliased back to that same prefixed name so the result column keeps
                // the name the caller asked for. The UDF list is fetched again for each part.
                foreach (UDFColumn column in new UDFUtil(myDBSetting).GetUDF("APPayment"))
                {
                    if (("APPayment" + column.FieldName) == part.Trim())
                    {
                        columnName = columnName + "APPayment." + column.FieldName + " AS APPayment" + column.FieldName + ",";
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    // Anything not mapped above is taken as a plain APPayment column. It is not
                    // trimmed here, unlike the comparisons above.
                    columnName = columnName + part.Replace(part, "APPayment." + part + ",");
                }
            }
            if (columnName.EndsWith(","))
            {
                columnName = columnName.Remove(columnName.Length - 1, 1);
            }
            columnName = columnName.Trim();
            string selectSQL = string.Empty;
            SqlConnection connection = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                cmd.Connection = connection;
                string whereSQL = this.GetWhereSQL(criteria, cmd);
                if (whereSQL == string.Empty)
                {
                    // With no conditions, the statement ends in "Where (1=1)", so the " AND ..."
                    // fragments appended below still form valid SQL.
                    selectSQL = string.Format("Select {0}, DocKey From APPayment LEFT OUTER JOIN Creditor ON (APPayment.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Project ON (APPayment.ProjNo = Project.ProjNo) LEFT OUTER JOIN Dept ON (APPayment.DeptNo = Dept.DeptNo) Where (1=1)", columnName);
                }
                else
                {
                    // DocumentStyleReportingBasicSearchSQL receives the column list as {0} and the
                    // condition as {1}. The AND clauses added below need this template to end
                    // inside a WHERE clause.
                    selectSQL = string.Format(DocumentStyleReportingBasicSearchSQL, columnName, whereSQL);
                }
                // Adds the per-user restriction on APPayment rows when BuildFilteredByUserSQL
                // returns any text.
                string userFilterSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "APPayment");
                if (userFilterSQL.Length > 0)
                {
                    selectSQL = selectSQL + " AND " + userFilterSQL;
                }
                if (selectSQL != string.Empty)
                {
                    // The date range is always applied through @FromDate and @EndDate. These are
                    // bound after the command text is set but before Fill, which is when they are
                    // needed.
                    selectSQL = selectSQL + " AND DocDate >= @FromDate";
                }
                selectSQL = selectSQL + " AND DocDate <= @EndDate";
                cmd.CommandText = selectSQL;
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                long[] checkedDocKeys = null;
                // Without KeepSearchResult the table is emptied and earlier ticks are lost. With
                // it, the DocKeys of rows ticked in checkEditColumnName are recorded before the
                // refill.
                if (!((SearchCriteria) criteria).KeepSearchResult)
                {
                    resultDataTable.Clear();
                }
                else if (checkEditColumnName.Length > 0)
                {
                    if ((resultDataTable == null) || (resultDataTable.Rows.Count > 0))
                    {
                        DataRow[] checkedRows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
                        checkedDocKeys = new long[checkedRows.Length];
                        for (int i = 0; i < checkedRows.Length; i++)
                        {
                            checkedDocKeys[i] = CYDETOR.Data.Convert.ToInt64(checkedRows[i]["DocKey"]);
                        }
                    }
                }
                connection.Open();
                cmd.Parameters.AddWithValue("@FromDate", criteria.FromDate);
                cmd.Parameters.AddWithValue("@EndDate", criteria.ToDate);
                // Once a primary key exists, DataAdapter.Fill updates rows that share a key
                // instead of adding duplicates. A kept result set therefore merges with the new
                // rows.
                adapter.Fill(resultDataTable);
                if (resultDataTable.PrimaryKey.Length == 0)
                {
                    // The key is set only on the first fill. It makes Rows.Find by DocKey possible
                    // when the ticks are restored.
                    resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"]};
                }
                // The default view sorts by the DocNo or DocDate column, so that column has to be
                // in the result.
                if (criteria.SortBy == ListingSortByOption.DocNo)
                {
                    resultDataTable.DefaultView.Sort = "DocNo";
                }
                else
                {
                    resultDataTable.DefaultView.Sort = "DocDate";
                }
                // A recorded DocKey that the new query no longer returns is skipped, so its tick
                // is dropped.
                if (checkedDocKeys != null)
                {
                    foreach (long docKey in checkedDocKeys)
                    {
                        DataRow row = resultDataTable.Rows.Find(docKey);
                        if (row != null)
                        {
                            row[checkEditColumnName] = true;
                        }
                    }
                }
            }
            catch (SqlException exception)
            {
                DataError.HandleSqlException(exception);
                throw;
            }
            finally
            {
                connection.Close();
                connection.Dispose();
            }
        }

        /// <summary>
        /// Runs the advanced search, with criteria.BuildSQL supplying the whole condition. Unlike
        /// the basic search, DocKey is not added to the select list, so the caller must include it
        /// for the primary key and tick restore to work. No date range, cancelled flag or sort
        /// order is applied here.
        /// </summary>
        public override void AdvanceSearch(APPaymentAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
            string[] columnParts = columnName.Split(new char[] { ',' });
            columnName = string.Empty;
            foreach (string part in columnParts)
            {
                if (part.Trim() == "CompanyName")
                {
                    columnName = columnName + part.Replace(part, "Creditor." + part.Trim() + ",");
                    continue;
                }
                if (part.Trim() == "ProjDesc")
                {
                    columnName = columnName + part.Replace(part, "Project.Description AS " + part.Trim() + ",");
                    continue;
                }
                if (part.Trim() == "DeptDesc")
                {
                    columnName = columnName + part.Replace(part, "Dept.Description AS " + part.Trim() + ",");
                    continue;
                }
                bool found = false;
                foreach (UDFColumn column in new UDFUtil(myDBSetting).GetUDF("APPayment"))
                {
                    if (("APPayment" + column.FieldName) == part.Trim())
                    {
                        // The advanced query aliases APPayment as A, so columns are prefixed with
                        // "A." instead of "APPayment.".
                        columnName = columnName + "A." + column.FieldName + " AS APPayment" + column.FieldName + ",";
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    columnName = columnName + part.Replace(part, "A." + part + ",");
                }
            }
            if (columnName.EndsWith(","))
            {
                columnName = columnName.Remove(columnName.Length - 1, 1);
            }
            columnName = columnName.Trim();
            SqlConnection connection = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                cmd.Connection = connection;
                string whereSQL = criteria.BuildSQL(cmd);
                string selectSQL = string.Empty;
                if (whereSQL != string.Empty)
                {
                    // The condition is evaluated in a subquery that also joins the detail table as
                    // B, so it can test detail columns. The outer "DocKey IN" returns each
                    // matching payment once, however many of its detail lines match.
                    selectSQL = string.Format("SELECT {0} FROM APPayment A LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Project ON (A.ProjNo = Project.ProjNo) LEFT OUTER JOIN Dept ON (A.DeptNo = Dept.DeptNo) WHERE A.DocKey IN (SELECT A.DocKey FROM APPayment A LEFT OUTER JOIN APPaymentDTL B ON (B.DocKey = A.DocKey) LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) WHERE {1}) ", columnName, whereSQL);
                }
                else
                {
                    selectSQL = string.Format("SELECT {0} FROM APPayment A LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Project ON (A.ProjNo = Project.ProjNo) LEFT OUTER JOIN Dept ON (A.DeptNo = Dept.DeptNo) WHERE A.DocKey IN (SELECT A.DocKey FROM APPayment A LEFT OUTER JOIN APPaymentDTL B ON (B.DocKey = A.DocKey) LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo)) ", columnName);
                }
                // The user filter is built against alias "A" and appended with AND after the IN
                // clause.
                string userFilterSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "A");
                if (userFilterSQL.Length > 0)
                {
                    selectSQL = selectSQL + " AND " + userFilterSQL;
                }
                cmd.CommandText = selectSQL;
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                long[] checkedDocKeys = null;
                if (!criteria.KeepSearchResult)
                {
                    resultDataTable.Clear();
                }
                else if ((checkEditColumnName.Length > 0) && (resultDataTable.Rows.Count > 0))
                {
                    DataRow[] checkedRows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
                    checkedDocKeys = new long[checkedRows.Length];
                    for (int i = 0; i < checkedRows.Length; i++)
                    {
                        checkedDocKeys[i] = CYDETOR.Data.Convert.ToInt64(checkedRows[i]["DocKey"]);
                    }
                }
                connection.Open();
                adapter.Fill(resultDataTable);
                if (resultDataTable.PrimaryKey.Length == 0)
                {
                    resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"]};
                }
                if (checkedDocKeys != null)
                {
                    foreach (long docKey in checkedDocKeys)
                    {
                        DataRow row = resultDataTable.Rows.Find(docKey);
                        if (row != null)
                        {
                            row[checkEditColumnName] = true;
                        }
                    }
                }
            }
            catch (SqlException exception)
            {
                DataError.HandleSqlException(exception);
                throw;
            }
            finally
            {
                connection.Close();
                connection.Dispose();
            }
        }

        /// <summary>
        /// Runs the six statements one after another on one command and adapter, changing only
        /// CommandText, and fills a new DataSet table for each. The table names come from the base
        /// class. Control-account conversion, when enabled, is applied to the GL summary before
        /// debits and credits are netted, so the netting sees the converted rows.
        /// </summary>
        private DataSet LoadListingReportData(string sqlMaster, string sqlDetail, string sqlKnockOffDetail, string sqlGLDetail, string sqlGLSummary, string sqlWithholdingTaxDocDtl)
        {
            SqlConnection connection = new SqlConnection(myDBSetting.ConnectionString);
            DataSet ds = new DataSet();
            try
            {
                connection.Open();
                SqlCommand selectCommand = new SqlCommand(sqlMaster, connection) {
                    CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout
                };
                SqlDataAdapter adapter = new SqlDataAdapter(selectCommand);
                adapter.Fill(ds, MasterTableName);
                selectCommand.CommandText = sqlDetail;
                adapter.Fill(ds, DetailTableName);
                selectCommand.CommandText = sqlKnockOffDetail;
                adapter.Fill(ds, KnockOffDetailTableName);
                selectCommand.CommandText = sqlGLDetail;
                adapter.Fill(ds, GLDetailTableName);
                selectCommand.CommandText = sqlGLSummary;
                adapter.Fill(ds, GLSummaryTableName);
                selectCommand.CommandText = sqlWithholdingTaxDocDtl;
                adapter.Fill(ds, WithholdingTaxDocDtlTableName);
                // myCriteria may be null, for example when the designer loads sample data before
                // any criteria exist. In that case no control-account conversion happens.
                if ((myCriteria != null) && myCriteria.ShowControlAccount)
                {
                    new JournalOfTransactionHelper(myDBSetting).ChangeToControlAccount(ds.Tables[GLSummaryTableName]);
                }
                this.RearrangeDebitAndCredit(ds);
            }
            catch (SqlException exception)
            {
                DataError.HandleSqlException(exception);
                throw;
            }
            finally
            {
                connection.Close();
                connection.Dispose();
            }
            return ds;
        }

        /// <summary>
        /// Loads sample data for the report designer: the first 100 payments by DocKey, with their
        /// details, knock-offs, GL entries and withholding-tax rows.
        /// </summary>
        protected override DataSet LoadDocumentListingReportDesignerData()
        {
            string sqlMaster = "SELECT TOP 100 * {0} {1} FROM vAPPayment ORDER BY DocKey";
            string sqlDetail = "SELECT * FROM vAPPaymentDetail WHERE DocKey IN (SELECT TOP 100 DocKey FROM vAPPayment ORDER BY DocKey) ORDER BY DocKey, Seq";
            string sqlKnockOffDetail = "SELECT A.DocKey, A.KnockOffDocKey, 'IV' AS DocType, B.DocNo, B.SupplierInvoiceNo AS SupplierDocNo, B.DocDate, B.NetTotal AS OrgAmount, B.Outstanding, A.Amount AS PaidAmount, A.GainLossDate AS KnockOffDate from APPaymentKnockOff A, APInvoice B WHERE A.KnockOffDocType='PB' AND A.KnockOffDocKey=B.DocKey AND A.DocKey IN (SELECT TOP 100 DocKey FROM vAPPayment ORDER BY DocKey) UNION ALL SELECT A.DocKey, A.KnockOffDocKey, 'DN' AS DocType, B.DocNo, B.SupplierDNNo AS SupplierDocNo, B.DocDate, B.NetTotal AS OrgAmount, B.Outstanding, A.Amount AS PaidAmount, A.GainLossDate AS KnockOffDate from APPaymentKnockOff A, APDN B WHERE A.KnockOffDocType='PD' AND A.KnockOffDocKey=B.DocKey AND A.DocKey IN (SELECT TOP 100 DocKey FROM vAPPayment ORDER BY DocKey)";
            string sqlWithholdingTaxDocDtl = "SELECT * FROM vWithholdingTaxDocDTL WHERE DocKey IN (SELECT TOP 100 DocKey FROM vAPPayment ORDER BY DocKey) ORDER BY DocKey";
            // Style 112 renders the date as yyyymmdd, so sorting SortID as text matches date
            // order.
            string glSourceCodeSelection = ", convert(nvarchar(10),vAPPayment.DocDate,112) AS SortID ";
            string groupSelection = ",vAPPayment.CreditorCode AS GroupID, 'Creditor Code' AS GroupIDName, vAPPayment.CreditorCode AS GroupIDDisplay, vAPPayment.CreditorCompanyName AS GroupIDDescription ";
            sqlMaster = string.Format(sqlMaster, glSourceCodeSelection, groupSelection);
            if (myCriteria == null)
            {
                // Without criteria, the GL detail includes transaction description, project and
                // department, all three flags being true.
                return this.LoadListingReportData(sqlMaster, sqlDetail, sqlKnockOffDetail, JournalOfTransactionHelper.GetDetailSQL(true, true, true, "PP", "SELECT TOP 100 DocKey FROM vAPPayment ORDER BY DocKey"), JournalOfTransactionHelper.GetSummarySQL("PP", "SELECT TOP 100 DocKey FROM vAPPayment ORDER BY DocKey"), sqlWithholdingTaxDocDtl);
            }
            return this.LoadListingReportData(sqlMaster, sqlDetail, sqlKnockOffDetail, JournalOfTransactionHelper.GetDetailSQL(myCriteria.IsShowTransactionDescription, myCriteria.IsShowProject, myCriteria.IsShowDepartment, "PP", "SELECT TOP 100 DocKey FROM vAPPayment ORDER BY DocKey"), JournalOfTransactionHelper.GetSummarySQL("PP", "SELECT TOP 100 DocKey FROM vAPPayment ORDER BY DocKey"), sqlWithholdingTaxDocDtl);
        }

        /// <summary>
        /// Loads listing data for the documents in docKeys. This string is inserted as-is into
        /// every template, so it must be SQL that fits where those templates place it. The GL SQL
        /// gets it through the JournalOfTransactionHelper calls.
        /// </summary>
        protected override DataSet LoadDocumentListingReportData(string docKeys, APPaymentReportingCriteria criteria)
        {
            string sql = LoadDocumentListingReportMasterDataSQL;
            string detailSQL = LoadDocumentListingReportDetailDataSQL;
            string glDetailSQL = "";
            if (myCriteria != null)
            {
                glDetailSQL = JournalOfTransactionHelper.GetDetailSQL(myCriteria.IsShowTransactionDescription, myCriteria.IsShowProject, myCriteria.IsShowDepartment, "PP", docKeys);
            }
            else
            {
                glDetailSQL = JournalOfTransactionHelper.GetDetailSQL(false, false, false, "PP", docKeys);
            }
            string glSummarySQL = JournalOfTransactionHelper.GetSummarySQL("PP", docKeys);
            string withholdingTaxSQL = LoadDocumentListingReportWithholdingTaxDocDtlDataSQL;
            string glSourceCodeSelection = "";
            string groupSelection = "";
            // With criteria null, as LoadReportData passes, both selections stay empty. The master
            // query then has no SortID or group columns. The same applies to SortID when SortBy is
            // neither DocNo nor DocDate.
            if (criteria != null)
            {
                if (criteria.SortBy == ListingSortByOption.DocNo)
                {
                    glSourceCodeSelection = ",vAPPayment.DocNo AS SortID";
                }
                else if (criteria.SortBy == ListingSortByOption.DocDate)
                {
                    glSourceCodeSelection = ", convert(nvarchar(10),vAPPayment.DocDate,112) AS SortID ";
                }
                if (criteria.GroupBy == ListingGroupByOption.NoGroup)
                {
                    groupSelection = ",'' AS GroupID, '' AS GroupIDName, '' AS GroupIDDisplay, '' AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == ListingGroupByOption.CreditorCode)
                {
                    groupSelection = ",vAPPayment.CreditorCode AS GroupID, 'Creditor Code' AS GroupIDName, vAPPayment.CreditorCode AS GroupIDDisplay, vAPPayment.CreditorCompanyName AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == ListingGroupByOption.CreditorType)
                {
                    groupSelection = ",vAPPayment.CreditorType AS GroupID, 'Creditor Type' AS GroupIDName, vAPPayment.CreditorType AS GroupIDDisplay, vAPPayment.CreditorTypeDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == ListingGroupByOption.Agent)
                {
                    groupSelection = ",vAPPayment.CreditorPurchaseAgent AS GroupID, 'Purchase Agent' AS GroupIDName, vAPPayment.CreditorPurchaseAgent AS GroupIDDisplay, vAPPayment.CreditorPurchaseAgentDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == ListingGroupByOption.Currency)
                {
                    groupSelection = ",vAPPayment.CurrencyCode AS GroupID, 'Currency Code' AS GroupIDName, vAPPayment.CurrencyCode AS GroupIDDisplay, vAPPayment.CurrencyWord AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == ListingGroupByOption.Area)
                {
                    groupSelection = ",vAPPayment.CreditorAreaCode AS GroupID, 'Area Code' AS GroupIDName, vAPPayment.CreditorAreaCode AS GroupIDDisplay, vAPPayment.CreditorAreaDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == ListingGroupByOption.Date)
                {
                    // The Date group pads the day and month to two digits. For day 5 of month 3,
                    // GroupIDDisplay is "0503" followed by the four-digit year, and the
                    // description reads "Group By 05/03/" plus that year. GroupID uses style 112,
                    // yyyymmdd, so it sorts in date order.
                    groupSelection = ",convert(nvarchar(10),vAPPayment.DocDate,112) AS GroupID, 'Date' AS GroupIDName, (case when (day(vAPPayment.DocDate) < 10) then '0' + cast(day(vAPPayment.DocDate) as varchar(2)) else cast(day(vAPPayment.DocDate) as varchar(2))end  + case when (month(vAPPayment.DocDate) < 10) then '0' + cast(month(vAPPayment.DocDate) as varchar(2)) else cast(month(vAPPayment.DocDate) as varchar(2)) end + cast(year(vAPPayment.DocDate) as varchar(4))) AS GroupIDDisplay, 'Group By ' + (case when (day(vAPPayment.DocDate) < 10) then '0' + cast(day(vAPPayment.DocDate) as varchar(2)) else cast(day(vAPPayment.DocDate) as varchar(2))end +'/'+ case when (month(vAPPayment.DocDate) < 10) then '0' + cast(month(vAPPayment.DocDate) as varchar(2)) else cast(month(vAPPayment.DocDate) as varchar(2)) end +'/'+ cast(year(vAPPayment.DocDate) as varchar(4))) As GroupIDDescription ";
                }
                else if (criteria.GroupBy == ListingGroupByOption.Month)
                {
                    // nvarchar(6) with style 112 cuts the date to yyyymm, which keys the Month
                    // group. The display uses the month name and the year.
                    groupSelection = ",convert(nvarchar(6),vAPPayment.DocDate,112) AS GroupID, 'Month' AS GroupIDName, DateName(mm,vAPPayment.DocDate) + ' '+ cast(year(vAPPayment.DocDate) as varchar(4)) AS GroupIDDisplay, 'Group By ' + DateName(mm,vAPPayment.DocDate) + ' '+ cast(year(vAPPayment.DocDate) as varchar(4)) AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == ListingGroupByOption.Year)
                {
                    groupSelection = ",convert(nvarchar(4),vAPPayment.DocDate,112) AS GroupID, 'Year' AS GroupIDName, convert(nvarchar(4),vAPPayment.DocDate,112) AS GroupIDDisplay, 'Group By ' + convert(nvarchar(4),vAPPayment.DocDate,112) AS GroupIDDescription ";
                }
            }
            // The master template takes {0} for the sort column, {1} for the group columns and {2}
            // for docKeys. The other templates take docKeys as {0}.
            sql = string.Format(sql, glSourceCodeSelection, groupSelection, docKeys);
            detailSQL = string.Format(detailSQL, docKeys);
            string knockOffDetailSQL = string.Format(LoadDocumentListingReportKnockOffDetailDataSQL, docKeys);
            withholdingTaxSQL = string.Format(withholdingTaxSQL, docKeys);
            return this.LoadListingReportData(sql, detailSQL, knockOffDetailSQL, glDetailSQL, glSummarySQL, withholdingTaxSQL);
        }

        /// <summary>
        /// Reuses the listing loader for one document by passing its key as the key list and null
        /// criteria.
        /// </summary>
        protected override DataSet LoadReportData(long docKey)
        {
            return this.LoadDocumentListingReportData(docKey.ToString(), null);
        }

        /// <summary>
        /// Nets each debit/credit pair in every GL detail row (original, home and base amounts) and
        /// the home pair in every GL summary row. EndEdit is called on each row afterwards.
        /// </summary>
        private void RearrangeDebitAndCredit(DataSet ds)
        {
            foreach (DataRow row in ds.Tables[GLDetailTableName].Rows)
            {
                this.RearrangeDebitAndCreditRow(row, "OrgDR", "OrgCR");
                this.RearrangeDebitAndCreditRow(row, "HomeDR", "HomeCR");
                this.RearrangeDebitAndCreditRow(row, "DR", "CR");
                row.EndEdit();
            }
            foreach (DataRow summaryRow in ds.Tables[GLSummaryTableName].Rows)
            {
                this.RearrangeDebitAndCreditRow(summaryRow, "HomeDR", "HomeCR");
                summaryRow.EndEdit();
            }
        }

        /// <summary>
        /// Leaves at most one side filled. For example, DR 150 and CR 40 become DR 110 with CR
        /// null; DR 20 and CR 50 become DR null with CR 30; equal amounts leave both sides null.
        /// </summary>
        private void RearrangeDebitAndCreditRow(DataRow r, string drColName, string crColName)
        {
            decimal amount = CYDETOR.Data.Convert.ToDecimal(r[drColName]) - CYDETOR.Data.Convert.ToDecimal(r[crColName]);
            if (amount > 0M)
            {
                r[drColName] = amount;
                r[crColName] = DBNull.Value;
            }
            else if (amount < 0M)
            {
                r[drColName] = DBNull.Value;
                r[crColName] = -amount;
            }
            else
            {
                r[drColName] = DBNull.Value;
                r[crColName] = DBNull.Value;
            }
        }
    }
}
