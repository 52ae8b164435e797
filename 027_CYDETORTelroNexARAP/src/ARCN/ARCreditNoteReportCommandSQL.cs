/*
 * Runs the SQL Server queries behind the credit note search screens and listing reports. The basic
 * search joins the filters from the criteria, the cancelled option, a per-user restriction and a
 * date range into one WHERE clause. The advanced search puts its WHERE inside a DocKey subquery.
 * Both turn the requested grid columns into a qualified select list and fill a DataTable keyed on
 * DocKey that the caller owns. When results are kept, both tick again the rows that were ticked
 * before. The report loaders put sort, group and document-key text into SQL templates, add journal
 * detail and summary SQL, and pass everything to LoadListingReportData, which fills one DataSet
 * and then nets debit against credit.
 */
using CYDETOR.TelroNex.SearchFilter;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.GL.JournalOfTransaction;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Utils;
using CYDETOR.TelroNex.Common;

namespace CYDETOR.TelroNex.ARAP.ARCN
{
    /// <summary>
    /// myDBSetting, myCriteria, the SQL format templates and the table names are not declared in
    /// this class. It only fills their placeholders, runs the resulting SQL and shapes the returned
    /// tables.
    /// </summary>
    public class ARCreditNoteReportCommandSQL : ARCreditNoteReportCommand
    {
        /// <summary>
        /// The six filters are combined with MatchAll set, and BuildSQL is given the command that
        /// will run the query, so any parameters it adds go onto that command. The result is an
        /// empty string only when no filter yields SQL and the cancelled option is neither
        /// Uncancelled nor Cancelled.
        /// </summary>
        protected string GetWhereSQL(ARCreditNoteReportingCriteria reportingCriteria, SqlCommand cmd)
        {
            string sql = "";

            SearchCriteria crit = new SearchCriteria();
            crit.AddFilter(reportingCriteria.DateFilter);
            crit.AddFilter(reportingCriteria.CurrencyFilter);
            crit.AddFilter(reportingCriteria.DebtorFilter);
            crit.AddFilter(reportingCriteria.DocumentFilter);
            crit.AddFilter(reportingCriteria.AreaFilter);
            crit.AddFilter(reportingCriteria.DebtorTypeFilter);
            crit.MatchAll = true;
            string whereSQL = crit.BuildSQL(cmd);
            if (whereSQL.Length > 0)
            {
                sql = whereSQL;
            }
            // Cancelled is compared with the flags 'F' and 'T'. Any other option adds no
            // condition, so both states are listed. The " And " prefix is used only when a clause
            // is already present, so the result never begins with a bare AND.
            if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.Uncancelled)
            {
                if (sql.Length > 0)
                {
                    sql += " And ARCN.Cancelled = 'F' ";
                }
                else
                {
                    sql = " ARCN.Cancelled = 'F' ";
                }
            }
            else if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
            {
                if (sql.Length > 0)
                {
                    sql += " And ARCN.Cancelled = 'T' ";
                }
                else
                {
                    sql = " ARCN.Cancelled = 'T' ";
                }
            }
            return sql;
        }

        /// <summary>
        /// columnName is a comma-separated list of grid column names, and the method rewrites it
        /// into a select list. For example, "DocNo,CompanyName,UnappliedAmount" becomes
        /// "ARCN.DocNo,Debtor.CompanyName,(ARCN.NetTotal - ARCN.KnockOffAmt - ARCN.RefundAmt) AS
        /// UnappliedAmount".
        /// </summary>
        public override void DocumentListingBasicSearch(ARCreditNoteReportingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
            string[] col = columnName.Split(new char[] { ',' });
            columnName = string.Empty;
            foreach (string colName in col)
            {
                if (colName.Trim() == "CompanyName")
                {
                    // Replacing colName with itself simply yields the new qualified text,
                    // Debtor.CompanyName, taken from the joined Debtor row.
                    columnName += colName.Replace(colName, "Debtor." + colName.Trim() + ",");
                }
                else if (colName.Trim() == "UnappliedAmount")
                {
                    // The amount is computed rather than read from a column. With NetTotal 500,
                    // KnockOffAmt 200 and RefundAmt 50, UnappliedAmount is 250.
                    columnName += "(ARCN.NetTotal - ARCN.KnockOffAmt - ARCN.RefundAmt) AS UnappliedAmount,";
                }
                else
                {
                    // A name equal to "ARCN" plus a UDF field name is a user-defined field. It is
                    // selected as ARCN.<field> and aliased back to the requested name, so
                    // "ARCNRemark2" becomes "ARCN.Remark2 AS ARCNRemark2". A new UDFUtil is
                    // created and the UDF list is fetched for each column that reaches this
                    // branch.
                    bool isUDF = false;
                    UDFUtil udfUtil = new UDFUtil(myDBSetting);
                    foreach (UDFColumn uDFColumn in udfUtil.GetUDF("ARCN"))
                    {
                        if (("ARCN" + uDFColumn.FieldName) == colName)
                        {
                            columnName += "ARCN." + uDFColumn.FieldName + " AS ARCN" + uDFColumn.FieldName + ",";
                            isUDF = true;
                            break;
                        }
                    }
                    if (!isUDF)
                    {
                        columnName += colName.Replace(colName, "ARCN." + colName + ",");
                    }
                }
            }
            // Each piece ends with a comma, so only the final trailing comma is cut off here.
            if (columnName.EndsWith(","))
                columnName = columnName.Remove(columnName.Length - 1, 1);
            columnName = columnName.Trim();

            string sql = string.Empty;
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                cmd.Connection = conn;
                // The WHERE clause must be built on cmd before the adapter runs, because any
                // parameters it adds must be on the command that executes.
                string whereSQL = GetWhereSQL(criteria, cmd);
                if (whereSQL == string.Empty)
                {
                    // DocKey is appended after the requested columns because the primary key and
                    // the re-ticking step below both look rows up by DocKey. WHERE (1=1) lets the
                    // later " AND ..." clauses attach even when no filter applies.
                    sql = string.Format("SELECT {0}, DocKey FROM ARCN LEFT OUTER JOIN Debtor ON (ARCN.DebtorCode=Debtor.AccNo) WHERE (1=1)", columnName);
                }
                else
                {
                    sql = string.Format(DocumentStyleReportingBasicSearchSQL, columnName, whereSQL);
                }
                // The per-user restriction, when one exists, is joined with AND to whatever WHERE
                // clause was built so far.
                string filteredByUserSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "ARCN");
                if (filteredByUserSQL.Length > 0)
                {
                    sql += " AND " + filteredByUserSQL;
                }
                // The date range is always applied and includes both ends. Its parameter values
                // are only added after the connection opens, which is still before Fill runs the
                // command.
                sql += " AND DocDate >= @FromDate";
                sql += " AND DocDate <= @EndDate";
                cmd.CommandText = sql;
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);

                // Without KeepSearchResult the table is emptied, so the new search replaces the
                // old rows. With it, the DocKeys of rows ticked in checkEditColumnName are
                // recorded first, so those ticks can be set again after Fill merges the new rows
                // in.
                long[] selectedKeys = null;
                if (!(criteria).KeepSearchResult)
                {
                    resultDataTable.Clear();
                }
                else if (checkEditColumnName.Length > 0)
                {
                    if (resultDataTable == null || resultDataTable.Rows.Count > 0)
                    {
                        // The filter expression becomes, for example, "Check = true", which
                        // selects only the rows the user ticked.
                        DataRow[] dataRows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
                        selectedKeys = new long[dataRows.Length];
                        for (int i = 0; i < dataRows.Length; i++)
                        {
                            selectedKeys[i] = CYDETOR.Data.Convert.ToInt64(dataRows[i]["DocKey"]);
                        }
                    }
                }

                conn.Open();
                cmd.Parameters.AddWithValue("@FromDate", criteria.FromDate);
                cmd.Parameters.AddWithValue("@EndDate", criteria.ToDate);
                adapter.Fill(resultDataTable);
                // The primary key is set only once, after the first fill. Once the table has a
                // key, later fills update rows with a matching DocKey instead of adding
                // duplicates, and Rows.Find can locate rows.
                if (resultDataTable.PrimaryKey.Length == 0)
                {
                    resultDataTable.PrimaryKey = new DataColumn[] {
                    resultDataTable.Columns["DocKey"]
                };
                }
                // Only the DefaultView is sorted and the row order in the table stays unchanged.
                // Any option other than DocNo sorts by DocDate.
                if (criteria.SortBy == ListingSortByOption.DocNo)
                {
                    resultDataTable.DefaultView.Sort = "DocNo";
                }
                else
                {
                    resultDataTable.DefaultView.Sort = "DocDate";
                }
                // Each recorded key is looked up again and ticked. Keys whose rows are no longer
                // in the table are skipped.
                if (selectedKeys != null)
                {
                    foreach (long selectedKey in selectedKeys)
                    {
                        DataRow dr = resultDataTable.Rows.Find(selectedKey);
                        if (dr != null)
                        {
                            dr[checkEditColumnName] = true;
                        }
                    }
                }
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// The column mapping is the same as in the basic search, but DocKey is not added to the
        /// select list, and the primary key and re-ticking still read a DocKey column from the
        /// table. No date range and no view sort are applied here.
        /// </summary>
        public override void AdvanceSearch(ARCreditNoteAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
            string[] col = columnName.Split(new char[] { ',' });
            columnName = string.Empty;
            foreach (string colName in col)
            {
                if (colName.Trim() == "CompanyName")
                {
                    columnName += colName.Replace(colName, "Debtor." + colName.Trim() + ",");
                }
                else if (colName.Trim() == "UnappliedAmount")
                {
                    columnName += "(ARCN.NetTotal - ARCN.KnockOffAmt - ARCN.RefundAmt) AS UnappliedAmount,";
                }
                else
                {
                    bool isUDF = false;
                    UDFUtil udfUtil = new UDFUtil(myDBSetting);
                    foreach (UDFColumn uDFColumn in udfUtil.GetUDF("ARCN"))
                    {
                        if (("ARCN" + uDFColumn.FieldName) == colName)
                        {
                            columnName += "ARCN." + uDFColumn.FieldName + " AS ARCN" + uDFColumn.FieldName + ",";
                            isUDF = true;
                            break;
                        }
                    }
                    if (!isUDF)
                    {
                        columnName += colName.Replace(colName, "ARCN." + colName + ",");
                    }
                }
            }
            if (columnName.EndsWith(","))
                columnName = columnName.Remove(columnName.Length - 1, 1);
            columnName = columnName.Trim();

            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                cmd.Connection = conn;
                // The WHERE text from the advance criteria is built on cmd, so any parameters it
                // creates travel with the query.
                string whereSQL = criteria.BuildSQL(cmd);
                string sql = string.Empty;
                if (whereSQL != string.Empty)
                {
                    // The conditions run inside the subquery, where A is the header, B its detail
                    // lines and Debtor the customer, so they may test detail fields. DocKey IN
                    // turns several matching lines back into one header row.
                    sql = string.Format("SELECT {0} FROM ARCN LEFT OUTER JOIN Debtor ON (ARCN.DebtorCode=Debtor.AccNo) WHERE ARCN.DocKey IN (SELECT A.DocKey FROM ARCN A LEFT OUTER JOIN ARCNDTL B ON (B.DocKey = A.DocKey) LEFT OUTER JOIN Debtor ON (A.DebtorCode = Debtor.AccNo) WHERE {1}) ", columnName, whereSQL);
                }
                else
                {
                    // With no conditions, the subquery returns every DocKey that has a header row.
                    sql = string.Format("SELECT {0} FROM ARCN LEFT OUTER JOIN Debtor ON (ARCN.DebtorCode=Debtor.AccNo) WHERE ARCN.DocKey IN (SELECT A.DocKey FROM ARCN A LEFT OUTER JOIN ARCNDTL B ON (B.DocKey = A.DocKey) LEFT OUTER JOIN Debtor ON (A.DebtorCode = Debtor.AccNo)) ", columnName);
                }
                // The per-user clause is appended after the subquery's closing parenthesis. It
                // therefore joins the outer WHERE and restricts ARCN rows, not the subquery.
                string filteredByUserSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "ARCN");
                if (filteredByUserSQL.Length > 0)
                {
                    sql += " AND " + filteredByUserSQL;
                }
                cmd.CommandText = sql;
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);

                long[] selectedKeys = null;
                if (!(criteria).KeepSearchResult)
                {
                    resultDataTable.Clear();
                }
                else if ((checkEditColumnName.Length > 0) && (resultDataTable.Rows.Count > 0))
                {
                    DataRow[] dataRows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
                    selectedKeys = new long[dataRows.Length];
                    for (int i = 0; i < dataRows.Length; i++)
                    {
                        selectedKeys[i] = CYDETOR.Data.Convert.ToInt64(dataRows[i]["DocKey"]);
                    }
                }

                conn.Open();
                adapter.Fill(resultDataTable);
                if (resultDataTable.PrimaryKey.Length == 0)
                {
                    resultDataTable.PrimaryKey = new DataColumn[] {
                    resultDataTable.Columns["DocKey"]
            };
                }
                if (selectedKeys != null)
                {
                    foreach (long selectedKey in selectedKeys)
                    {
                        DataRow dr = resultDataTable.Rows.Find(selectedKey);
                        if (dr != null)
                        {
                            dr[checkEditColumnName] = true;
                        }
                    }
                }
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// The master table is always filled. The detail, GL detail and GL summary tables are
        /// filled only when their SQL is non-empty, and one command and adapter are reused by
        /// swapping CommandText. This uses CommandTimeout, not the search timeout.
        /// </summary>
        private DataSet LoadListingReportData(string sqlMaster, string sqlDetail, string sqlGLDetail, string sqlGLSummary)
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                DataSet ds = new DataSet();
                conn.Open();
                SqlCommand sqlCmd = new SqlCommand(sqlMaster, conn);
                sqlCmd.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).CommandTimeout;
                SqlDataAdapter adapter = new SqlDataAdapter(sqlCmd);
                adapter.Fill(ds, MasterTableName);
                if (sqlDetail.Length > 0)
                {
                    sqlCmd.CommandText = sqlDetail;
                    adapter.Fill(ds, DetailTableName);
                }
                if (sqlGLDetail.Length > 0)
                {
                    sqlCmd.CommandText = sqlGLDetail;
                    adapter.Fill(ds, GLDetailTableName);
                }
                if (sqlGLSummary.Length > 0)
                {
                    sqlCmd.CommandText = sqlGLSummary;
                    adapter.Fill(ds, GLSummaryTableName);
                }
                // Control-account conversion needs criteria that ask for it and a GL summary table
                // that was actually loaded.
                if (myCriteria != null && myCriteria.ShowControlAccount && sqlGLSummary.Length > 0)
                {
                    JournalOfTransactionHelper jotHelper = new JournalOfTransactionHelper(myDBSetting);
                    jotHelper.ChangeToControlAccount(ds.Tables[GLSummaryTableName]);
                }
                // Netting reads both GL tables, so it only runs when both were filled.
                if (sqlGLDetail.Length > 0 && sqlGLSummary.Length > 0)
                {
                    RearrangeDebitAndCredit(ds);
                }
                return ds;
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// The design-time master query gets empty sort and group placeholders. The design detail
        /// SQL is passed unformatted, and no GL tables are loaded.
        /// </summary>
        protected override DataSet LoadReportDesignerData()
        {
            string sql = string.Format(LoadDesignDocumentListingReportMasterDataSQL, "", "");
            return LoadListingReportData(sql, LoadDesignDocumentListingReportDetailDataSQL, "", "");
        }

        /// <summary>
        /// Sample data for the report designer is sorted by date and grouped by debtor code. GL
        /// sample rows come from the first 100 DocKeys, selected by the subquery text given to the
        /// journal helper with the "RC" document type.
        /// </summary>
        protected override DataSet LoadDocumentListingReportDesignerData()
        {
            string sortSQL = ", convert(nvarchar(10),vARCreditNote.DocDate,112) AS SortID ";
            string groupSQL = ",vARCreditNote.DebtorCode AS GroupID, 'Debtor Code' AS GroupIDName, vARCreditNote.DebtorCode AS GroupIDDisplay, vARCreditNote.DebtorCompanyName AS GroupIDDescription ";

            string sql = string.Format(LoadDesignDocumentListingReportMasterDataSQL, sortSQL, groupSQL);

            // Without criteria, the GL detail sample includes transaction description, project and
            // department.
            if (myCriteria == null)
            {
                return LoadListingReportData(sql, LoadDesignDocumentListingReportDetailDataSQL, JournalOfTransactionHelper.GetDetailSQL(true, true, true, "RC", "SELECT TOP 100 DocKey FROM vARCreditNote ORDER BY DocKey"), JournalOfTransactionHelper.GetSummarySQL("RC", "SELECT TOP 100 DocKey FROM vARCreditNote ORDER BY DocKey"));
            }
            else
            {
                return LoadListingReportData(sql, LoadDesignDocumentListingReportDetailDataSQL, JournalOfTransactionHelper.GetDetailSQL(myCriteria.IsShowTransactionDescription, myCriteria.IsShowProject, myCriteria.IsShowDepartment, "RC", "SELECT TOP 100 DocKey FROM vARCreditNote ORDER BY DocKey"), JournalOfTransactionHelper.GetSummarySQL("RC", "SELECT TOP 100 DocKey FROM vARCreditNote ORDER BY DocKey"));
            }
        }

        /// <summary>
        /// docKeys is plain SQL text, not a parameter. It is inserted into the master template at
        /// {2}, into the detail template at {0}, and given to both journal helpers. LoadReportData,
        /// for example, passes a single key such as "1234".
        /// </summary>
        protected override DataSet LoadDocumentListingReportData(string docKeys, ARCreditNoteReportingCriteria criteria)
        {
            string masterSQL = LoadDocumentListingReportMasterDataSQL;
            string detailSQL = LoadDocumentListingReportDetailDataSQL;
            string glDetailSQL = "";
            if (myCriteria != null)
            {
                glDetailSQL = JournalOfTransactionHelper.GetDetailSQL(myCriteria.IsShowTransactionDescription, myCriteria.IsShowProject, myCriteria.IsShowDepartment, "RC", docKeys);
            }
            else
            {
                // Without stored criteria, the GL detail leaves out description, project and
                // department.
                glDetailSQL = JournalOfTransactionHelper.GetDetailSQL(false, false, false, "RC", docKeys);
            }
            string glSummarySQL = JournalOfTransactionHelper.GetSummarySQL("RC", docKeys);

            // When criteria is null, both strings stay empty, so the master template gets no
            // SortID or group columns.
            string sortSQL = "";
            string groupSQL = "";
            if (criteria != null)
            {
                // SortID is either DocNo or DocDate in style 112, which gives eight digits in
                // year-month-day order. As text, that order sorts the same as the dates.
                if (criteria.SortBy == ListingSortByOption.DocNo)
                {
                    sortSQL = ",vARCreditNote.DocNo AS SortID";
                }
                else if (criteria.SortBy == ListingSortByOption.DocDate)
                {
                    sortSQL = ",convert(nvarchar(10),vARCreditNote.DocDate,112) AS SortID ";
                }

                // Every grouping option supplies the same four columns: GroupID, GroupIDName,
                // GroupIDDisplay and GroupIDDescription. NoGrouping fills them with empty strings,
                // so every row falls into a single group.
                if (criteria.GroupBy == ARListingGroupByOption.NoGrouping)
                {
                    groupSQL = ",'' AS GroupID, '' AS GroupIDName, '' AS GroupIDDisplay, '' AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == ARListingGroupByOption.DebtorCode)
                {
                    groupSQL = ",vARCreditNote.DebtorCode AS GroupID, 'Debtor Code' AS GroupIDName, vARCreditNote.DebtorCode AS GroupIDDisplay, vARCreditNote.DebtorCompanyName AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == ARListingGroupByOption.DebtorType)
                {
                    groupSQL = ",vARCreditNote.DebtorType AS GroupID, 'Debtor Type' AS GroupIDName, vARCreditNote.DebtorType AS GroupIDDisplay, vARCreditNote.DebtorTypeDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == ARListingGroupByOption.Currency)
                {
                    groupSQL = ",vARCreditNote.CurrencyCode AS GroupID, 'Currency Code' AS GroupIDName, vARCreditNote.CurrencyCode AS GroupIDDisplay, vARCreditNote.CurrencyWord AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == ARListingGroupByOption.Area)
                {
                    groupSQL = ",vARCreditNote.DebtorAreaCode AS GroupID, 'Area Code' AS GroupIDName, vARCreditNote.DebtorAreaCode AS GroupIDDisplay, vARCreditNote.DebtorAreaDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == ARListingGroupByOption.Date)
                {
                    // GroupID is the yyyymmdd key. The display value pads day and month to two
                    // digits and joins them as ddmmyyyy, so day 5 of month 3 begins "0503". The
                    // description puts "Group By " before dd/mm/yyyy.
                    groupSQL = ",convert(nvarchar(10),vARCreditNote.DocDate,112) AS GroupID, 'Date' AS GroupIDName, (case when (day(vARCreditNote.DocDate) < 10) then '0' + cast(day(vARCreditNote.DocDate) as varchar(2)) else cast(day(vARCreditNote.DocDate) as varchar(2))end  + case when (month(vARCreditNote.DocDate) < 10) then '0' + cast(month(vARCreditNote.DocDate) as varchar(2)) else cast(month(vARCreditNote.DocDate) as varchar(2)) end + cast(year(vARCreditNote.DocDate) as varchar(4))) AS GroupIDDisplay, 'Group By ' + (case when (day(vARCreditNote.DocDate) < 10) then '0' + cast(day(vARCreditNote.DocDate) as varchar(2)) else cast(day(vARCreditNote.DocDate) as varchar(2))end +'/'+ case when (month(vARCreditNote.DocDate) < 10) then '0' + cast(month(vARCreditNote.DocDate) as varchar(2)) else cast(month(vARCreditNote.DocDate) as varchar(2)) end +'/'+ cast(year(vARCreditNote.DocDate) as varchar(4))) As GroupIDDescription ";
                }
                else if (criteria.GroupBy == ARListingGroupByOption.Month)
                {
                    // Cutting style 112 to six characters gives yyyymm, so all documents in one
                    // month share a GroupID. The display shows the month name and the year.
                    groupSQL = ",convert(nvarchar(6),vARCreditNote.DocDate,112) AS GroupID, 'Month' AS GroupIDName, DateName(mm,vARCreditNote.DocDate) + ' '+ cast(year(vARCreditNote.DocDate) as varchar(4)) AS GroupIDDisplay, 'Group By ' + DateName(mm,vARCreditNote.DocDate) + ' '+ cast(year(vARCreditNote.DocDate) as varchar(4)) AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == ARListingGroupByOption.Year)
                {
                    // Cutting style 112 to four characters leaves just the year, which serves as
                    // key, display and description.
                    groupSQL = ",convert(nvarchar(4),vARCreditNote.DocDate,112) AS GroupID, 'Year' AS GroupIDName, convert(nvarchar(4),vARCreditNote.DocDate,112) AS GroupIDDisplay, 'Group By ' + convert(nvarchar(4),vARCreditNote.DocDate,112) AS GroupIDDescription ";
                }
            }

            // Placeholder order for the master template is sort columns, then group columns, then
            // document keys.
            masterSQL = string.Format(masterSQL, sortSQL, groupSQL, docKeys);
            detailSQL = string.Format(detailSQL, docKeys);
            return LoadListingReportData(masterSQL, detailSQL, glDetailSQL, glSummarySQL);
        }

        /// <summary>
        /// A single document is loaded through the listing path with null criteria, so no sort or
        /// group columns are added.
        /// </summary>
        protected override DataSet LoadReportData(long docKey)
        {
            return LoadDocumentListingReportData(docKey.ToString(), null);
        }

        /// <summary>
        /// The debit and credit amounts are netted into one side. DR 100 and CR 30 become DR 70
        /// with CR null. DR 20 and CR 50 become DR null with CR 30. Equal amounts leave both sides
        /// null.
        /// </summary>
        private void RearrangeDebitAndCreditRow(DataRow r, string drColName, string crColName)
        {
            decimal amt = CYDETOR.Data.Convert.ToDecimal(r[drColName]) - CYDETOR.Data.Convert.ToDecimal(r[crColName]);
            if (amt > 0)
            {
                r[drColName] = amt;
                r[crColName] = DBNull.Value;
            }
            else if (amt < 0)
            {
                r[drColName] = DBNull.Value;
                r[crColName] = -amt;
            }
            else
            {
                r[drColName] = DBNull.Value;
                r[crColName] = DBNull.Value;
            }
        }

        /// <summary>
        /// GL detail rows are netted for the original, home and plain DR/CR pairs, while summary
        /// rows are netted only for the home pair. EndEdit commits each row's changes.
        /// </summary>
        private void RearrangeDebitAndCredit(DataSet ds)
        {
            foreach (System.Data.DataRow r in ds.Tables[GLDetailTableName].Rows)
            {
                this.RearrangeDebitAndCreditRow(r, "OrgDR", "OrgCR");
                this.RearrangeDebitAndCreditRow(r, "HomeDR", "HomeCR");
                this.RearrangeDebitAndCreditRow(r, "DR", "CR");
                r.EndEdit();
            }
            foreach (System.Data.DataRow r in ds.Tables[GLSummaryTableName].Rows)
            {
                this.RearrangeDebitAndCreditRow(r, "HomeDR", "HomeCR");
                r.EndEdit();
            }
        }

        protected override void GetARCNKnockOffData(string sqlCmdText, string knockOffDocType, long docKey, long dtlKey, DataTable table)
        {
            sqlCmdText = string.Format(sqlCmdText, dtlKey);
            System.Data.SqlClient.SqlParameter[] paramList = new System.Data.SqlClient.SqlParameter[] {
			new System.Data.SqlClient.SqlParameter( "@KnockOffDocType", knockOffDocType ),
			new System.Data.SqlClient.SqlParameter( "@DocKey", docKey )
			                                                     };
            myDBSetting.LoadDataTable(table, sqlCmdText, false, paramList);
        }
    }
}
