/*
 * Builds and runs the SQL behind AP debit note searches and reports. Two search methods turn a
 * comma-separated column list into qualified select columns. They build WHERE text from the
 * criteria plus agent and user restrictions, fill the caller's DataTable, and re-mark rows that
 * were checked before the refill. The report loaders fill the base-class master and detail SQL
 * templates with sort columns, group columns and document keys. LoadListingReportData then fills
 * up to four tables into one DataSet over a single connection, and when both GL queries ran it
 * nets each debit/credit pair onto one side. Each method opens its own connection and closes it in
 * a finally block.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;


using CYDETOR.Data;
using CYDETOR.TelroNex.GL.JournalOfTransaction;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Utils;

#endregion

namespace CYDETOR.TelroNex.ARAP.APDN
{
    /// <summary>
    /// SQL Server variant of APDebitNoteReportCommand; it relies on the inherited myDBSetting,
    /// myCriteria, table names and SQL template strings.
    /// </summary>
    public class APDebitNoteReportCommandSQL : APDebitNoteReportCommand
    {
        /// <summary>
        /// Returns WHERE text without the WHERE keyword, or an empty string when no filter applies
        /// and the cancelled option adds nothing. BuildSQL is handed cmd, so the returned text is
        /// meant to run on that same command.
        /// </summary>
        protected string GetWhereSQL(APDebitNoteReportingCriteria reportingCriteria
            , SqlCommand cmd)
        {
            string strSQL = "";

            SearchCriteria tempCriteria = new SearchCriteria();
            tempCriteria.AddFilter(reportingCriteria.DateFilter);
            tempCriteria.AddFilter(reportingCriteria.AgentFilter);
            tempCriteria.AddFilter(reportingCriteria.CurrencyFilter);
            tempCriteria.AddFilter(reportingCriteria.CreditorFilter);
            tempCriteria.AddFilter(reportingCriteria.DocumentFilter);
            tempCriteria.AddFilter(reportingCriteria.AreaFilter);
            tempCriteria.AddFilter(reportingCriteria.CreditorTypeFilter);
            tempCriteria.MatchAll = true;

            string tempSQL = tempCriteria.BuildSQL(cmd);

            // An empty filter result leaves strSQL empty, so the cancelled clause below must
            // decide whether it needs a leading And.
            if (tempSQL.Length > 0)
            {
                strSQL = tempSQL;
            }

            // Exclude keeps only rows with Cancelled 'F', Only keeps 'T', and any other option
            // adds no clause, so both kinds appear. Example: filter text X with Exclude gives "X
            // And APDN.Cancelled = 'F' ".
            if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.Exclude)
            {
                if (strSQL.Length > 0)
                {
                    strSQL = strSQL + " And APDN.Cancelled = 'F' ";
                }
                else
                {
                    strSQL = " APDN.Cancelled = 'F' ";
                }
            }
            else if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.Only)
            {
                if (strSQL.Length > 0)
                {
                    strSQL = strSQL + " And APDN.Cancelled = 'T' ";
                }
                else
                {
                    strSQL = " APDN.Cancelled = 'T' ";
                }
            }

            return strSQL;
        }

        /// <summary>
        /// Runs the basic document-listing search into resultDataTable, limited by the criteria
        /// filters, the user's agent and user restrictions, and the FromDate..ToDate range on
        /// DocDate.
        /// </summary>
        public override void DocumentListingBasicSearch(APDebitNoteReportingCriteria criteria
            , string columnName
            , DataTable resultDataTable
            , string checkEditColumnName)
        {
            // Maps each requested name to a qualified column. CompanyName comes from Creditor, a
            // name equal to "APDN" plus a UDF field name becomes that APDN field aliased back to
            // the requested name, and anything else is prefixed with "APDN.". Example: "DocNo,
            // CompanyName" becomes "APDN.DocNo,Creditor.CompanyName,".
            string[] stringSplit = columnName.Split(',');
            columnName = string.Empty;
            foreach (string x in stringSplit)
            {
                if (x.Trim() == "CompanyName")
                {
                    columnName += x.Replace(x, "Creditor." + x.Trim() + ",");
                }
                else
                {
                    bool udfFieldFound = false;
                    // The APDN UDF list is read again for each requested name. A UDF field Remark2
                    // requested as APDNRemark2 becomes "APDN.Remark2 AS APDNRemark2", so the
                    // result column keeps the caller's name.
                    foreach (CYDETOR.TelroNex.UDF.UDFColumn column in new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting).GetUDF("APDN"))
                    {
                        if (("APDN" + column.FieldName) == x)
                        {
                            columnName += "APDN." + column.FieldName + " AS APDN" + column.FieldName + ",";
                            udfFieldFound = true;
                            break;
                        }
                    }

                    if (!udfFieldFound)
                    {
                        columnName += x.Replace(x, "APDN." + x + ",");
                    }
                }
            }

            // Drops the comma the loop leaves after the last column.
            if (columnName.EndsWith(","))
            {
                columnName = columnName.Remove(columnName.Length - 1, 1);
            }
            columnName = columnName.Trim();

            string strSQL = string.Empty;

            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);

            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;

                cmd.Connection = conn;

                // Filter text is built on the same cmd that will run the final query.
                string supTaxRegNoSQL = GetWhereSQL(criteria, cmd);

                // With no filter, an inline SELECT ending in WHERE (1=1) is used so the later "
                // AND ..." appends still form valid SQL, and DocKey is selected for the primary
                // key below. Otherwise the base template gets the columns as {0} and the filter as
                // {1}.
                if (supTaxRegNoSQL == string.Empty)
                {
                    strSQL = string.Format("SELECT {0}, DocKey FROM APDN LEFT OUTER JOIN Creditor ON (APDN.CreditorCode=Creditor.AccNo) WHERE (1=1)", columnName);
                }
                else
                {
                    strSQL = string.Format(DocumentStyleReportingBasicSearchSQL, columnName, supTaxRegNoSQL);
                }

                // Restricts results to the agents the current user may see, matched on
                // APDN.PurchaseAgent.
                string agentWhereSQL = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).FilterAgent.BuildPurchaseAgentSQL(cmd, "APDN.PurchaseAgent");

                if (agentWhereSQL != string.Empty)
                {
                    strSQL = strSQL + " AND " + agentWhereSQL;
                }

                // Extra per-user restriction on APDN; skipped when empty.
                string userWhereSQL = CYDETOR.TelroNex.SQLHelper.BuildFilteredByUserSQL(myDBSetting, "APDN");

                if (userWhereSQL.Length > 0)
                {
                    strSQL = strSQL + " AND " + userWhereSQL;
                }

                // The date range always applies; its two parameters are added just before Fill.
                strSQL = strSQL + " AND DocDate >= @FromDate";
                strSQL = strSQL + " AND DocDate <= @EndDate";

                cmd.CommandText = strSQL;

                SqlDataAdapter dataAdapter = new SqlDataAdapter(cmd);

                // When KeepSearchResult is false the table is emptied first. Otherwise the DocKey
                // of every row whose check column is true is saved, so those marks can be put back
                // after the refill.
                long[] checkedRows = null;
                if (!criteria.KeepSearchResult)
                {
                    resultDataTable.Clear();
                }
                else if (checkEditColumnName.Length > 0)
                {
                    // Checked keys are gathered only when the table already has rows.
                    if ((resultDataTable == null) ||
                        ((resultDataTable != null) && (resultDataTable.Rows.Count > 0)))
                    {
                        DataRow[] checkedDataRow = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
                        checkedRows = new long[checkedDataRow.Length];
                        for (int i = 0; i < checkedDataRow.Length; i++)
                        {
                            checkedRows[i] = CYDETOR.Data.Convert.ToInt64(checkedDataRow[i]["DocKey"]);
                        }
                    }
                }

                conn.Open();

                cmd.Parameters.AddWithValue("@FromDate", criteria.FromDate);
                cmd.Parameters.AddWithValue("@EndDate", criteria.ToDate);

                dataAdapter.Fill(resultDataTable);


                // DocKey becomes the primary key after the first fill. Rows.Find below depends on
                // this, and later fills into the same table merge rows by key.
                if (resultDataTable.PrimaryKey.Length == 0)
                {
                    resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };
                }


                // The DocNo option sorts the default view by DocNo; every other option sorts by
                // DocDate.
                if (criteria.SortBy == ListingSortByOption.DocNo)
                {
                    resultDataTable.DefaultView.Sort = "DocNo";
                }
                else
                {
                    resultDataTable.DefaultView.Sort = "DocDate";
                }

                // Re-marks previously checked documents; keys no longer present in the table are
                // skipped.
                if (checkedRows != null)
                {
                    foreach (long docKey in checkedRows)
                    {
                        DataRow findRow = resultDataTable.Rows.Find(docKey);
                        if (findRow != null)
                        {
                            findRow[checkEditColumnName] = true;
                        }
                    }
                }
            }
            catch (SqlException sqlException)
            {
                // The exception is passed to DataError and then rethrown, so the caller still sees
                // the failure.
                DataError.HandleSqlException(sqlException);
                throw;
            }
            finally
            {
                // Runs on success and failure, so the connection never stays open past this call.
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Runs the advanced search. Column mapping and result handling match the basic search, but
        /// there is no date range and no view sort. Here the DocKey used for the primary key comes
        /// only from the caller's columnName.
        /// </summary>
        public override void AdvanceSearch(APDebitNoteAdvanceCriteria criteria
            , string columnName
            , DataTable resultDataTable
            , string checkEditColumnName)
        {
            string[] stringSplit = columnName.Split(',');
            columnName = string.Empty;
            foreach (string x in stringSplit)
            {
                if (x.Trim() == "CompanyName")
                {
                    columnName += x.Replace(x, "Creditor." + x.Trim() + ",");
                }
                else
                {
                    bool udfFieldFound = false;
                    foreach (CYDETOR.TelroNex.UDF.UDFColumn column in new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting).GetUDF("APDN"))
                    {
                        if (("APDN" + column.FieldName) == x)
                        {
                            columnName += "APDN." + column.FieldName + " AS APDN" + column.FieldName + ",";
                            udfFieldFound = true;
                            break;
                        }
                    }

                    if (!udfFieldFound)
                    {
                        columnName += x.Replace(x, "APDN." + x + ",");
                    }
                }
            }
            
            if (columnName.EndsWith(","))
            {
                columnName = columnName.Remove(columnName.Length - 1, 1);
            }
            columnName = columnName.Trim();

            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);

            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;

                cmd.Connection = conn;

                // Criteria may refer to detail columns through alias B, because the subquery below
                // joins APDNDTL.
                string whereSQL = criteria.BuildSQL(cmd);

                string strSQL = string.Empty;

                string supAgentWhereSQL = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).FilterAgent.BuildSalesAgentSQL(cmd, "APDN.PurchaseAgent");

                // Filtering happens inside a DocKey IN subquery over APDN joined to its detail
                // lines. A note that matches on several detail lines therefore appears only once
                // in the outer select.
                if (whereSQL != string.Empty)
                {
                    strSQL = string.Format("SELECT {0} FROM APDN LEFT OUTER JOIN Creditor ON (APDN.CreditorCode=Creditor.AccNo) WHERE APDN.DocKey IN (SELECT A.DocKey FROM APDN A LEFT OUTER JOIN APDNDTL B ON (B.DocKey = A.DocKey) LEFT OUTER JOIN Creditor ON (A.CreditorCode = Creditor.AccNo) WHERE {1})", columnName, whereSQL);
                }
                else
                {
                    // With no filter, the subquery has no WHERE, so every APDN key qualifies. The
                    // statement still ends in a complete condition, so the AND appends below stay
                    // valid.
                    strSQL = string.Format("SELECT {0} FROM APDN LEFT OUTER JOIN Creditor ON (APDN.CreditorCode=Creditor.AccNo) WHERE APDN.DocKey IN (SELECT A.DocKey FROM APDN A LEFT OUTER JOIN APDNDTL B ON (B.DocKey = A.DocKey) LEFT OUTER JOIN Creditor ON (A.CreditorCode = Creditor.AccNo)) ", columnName);
                }

                // Agent restriction on APDN.PurchaseAgent, appended after the IN condition.
                if (supAgentWhereSQL != string.Empty)
                {
                    strSQL = strSQL + " AND " + supAgentWhereSQL;
                }

                string userWhereSQL = CYDETOR.TelroNex.SQLHelper.BuildFilteredByUserSQL(myDBSetting, "APDN");

                if (userWhereSQL.Length > 0)
                {
                    strSQL = strSQL + " AND " + userWhereSQL;
                }

                cmd.CommandText = strSQL;

                SqlDataAdapter dataAdapter = new SqlDataAdapter(cmd);

                long[] checkedRows = null;
                if (!criteria.KeepSearchResult)
                {
                    resultDataTable.Clear();
                }
                else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                {
                    DataRow[] checkedDataRow = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
                    checkedRows = new long[checkedDataRow.Length];
                    for (int i = 0; i < checkedDataRow.Length; i++)
                    {
                        checkedRows[i] = CYDETOR.Data.Convert.ToInt64(checkedDataRow[i]["DocKey"]);
                    }
                }

                conn.Open();
                dataAdapter.Fill(resultDataTable);

                if (resultDataTable.PrimaryKey.Length == 0)
                {
                    resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };
                }

                if (checkedRows != null)
                {
                    foreach (long docKey in checkedRows)
                    {
                        DataRow findRow = resultDataTable.Rows.Find(docKey);
                        if (findRow != null)
                        {
                            findRow[checkEditColumnName] = true;
                        }
                    }
                }
            }
            catch (SqlException sqlException)
            {
                DataError.HandleSqlException(sqlException);
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Fills one DataSet from up to four queries over one open connection. The master query
        /// always runs. Detail, GL detail and GL summary each run only when their SQL is non-empty,
        /// reusing the same command and adapter by swapping CommandText.
        /// </summary>
        private DataSet LoadListingReportData(string sqlMaster
            , string sqlDetail
            , string sqlGLDetail
            , string sqlGLSummary)
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);

            try
            {
                DataSet data = new DataSet();

                conn.Open();

                SqlCommand cmd = new SqlCommand(sqlMaster, conn);
                cmd.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;

                SqlDataAdapter dataAdapter = new SqlDataAdapter(cmd);
                dataAdapter.Fill(data, MasterTableName);

                if (sqlDetail.Length > 0)
                {
                    cmd.CommandText = sqlDetail;
                    dataAdapter.Fill(data, DetailTableName);
                }

                if (sqlGLDetail.Length > 0)
                {
                    cmd.CommandText = sqlGLDetail;
                    dataAdapter.Fill(data, GLDetailTableName);
                }

                if (sqlGLSummary.Length > 0)
                {
                    cmd.CommandText = sqlGLSummary;
                    dataAdapter.Fill(data, GLSummaryTableName);
                }

                // Control-account conversion is applied to the GL summary table only when
                // myCriteria requests it.
                if (myCriteria != null && myCriteria.ShowControlAccount)
                {
                    new JournalOfTransactionHelper(myDBSetting).ChangeToControlAccount(data.Tables[GLSummaryTableName]);
                }

                // Netting touches both GL tables, so it runs only when both queries were filled.
                if (sqlGLDetail.Length > 0 && sqlGLSummary.Length > 0)
                {
                    RearrangeDebitAndCredit(data);
                }

                return data;
            }
            catch (SqlException sqlException)
            {
                DataError.HandleSqlException(sqlException);
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }

        protected override DataSet LoadDesignerReportData()
        {
            // Both template placeholders are left empty, so the designer master has no sort or
            // group columns. No GL SQL is passed, which also skips netting.
            string strMasterSQL = string.Format(LoadDesignDocumentListingReportMasterDataSQL, "", "");

            return LoadListingReportData(strMasterSQL, LoadDesignDocumentListingReportDetailDataSQL, "", "");
        }

        protected override DataSet LoadDocumentListingReportDesignerData()
        {

            // Style 112 gives an eight-digit year-month-day string, so SortID sorts in date order
            // as text.
            string strSortID = ", convert(nvarchar(10),vAPDebitNote.DocDate,112) AS SortID ";

            string strGroupDisplay =
                ",vAPDebitNote.CreditorCode AS GroupID, 'Creditor Code' AS GroupIDName, vAPDebitNote.CreditorCode AS GroupIDDisplay, vAPDebitNote.CreditorCompanyName AS GroupIDDescription ";

            // Designer listing data is grouped by creditor code so group bands have sample values.
            string strMasterSQL = string.Format(LoadDesignDocumentListingReportMasterDataSQL, strSortID, strGroupDisplay);

            // GL sample data is limited to the first 100 DocKeys of vAPDebitNote. Without
            // myCriteria, description, project and department columns are all included.
            if (myCriteria != null)
            {
                return LoadListingReportData(strMasterSQL,
                                LoadDesignDocumentListingReportDetailDataSQL,
                                JournalOfTransactionHelper.GetDetailSQL(myCriteria.IsShowTransactionDescription, myCriteria.IsShowProject, myCriteria.IsShowDepartment, "PD", "SELECT TOP 100 DocKey FROM vAPDebitNote ORDER BY DocKey"),
                                JournalOfTransactionHelper.GetSummarySQL("PD", "SELECT TOP 100 DocKey FROM vAPDebitNote ORDER BY DocKey"));
            }
            else
            {
                return LoadListingReportData(strMasterSQL,
                                LoadDesignDocumentListingReportDetailDataSQL,
                                JournalOfTransactionHelper.GetDetailSQL(true, true, true, "PD", "SELECT TOP 100 DocKey FROM vAPDebitNote ORDER BY DocKey"),
                                JournalOfTransactionHelper.GetSummarySQL("PD", "SELECT TOP 100 DocKey FROM vAPDebitNote ORDER BY DocKey"));
            }
        }

        /// <summary>
        /// docKeys is substituted as text into the master ({2}) and detail ({0}) templates and
        /// passed to both GL query builders.
        /// </summary>
        protected override DataSet LoadDocumentListingReportData(string docKeys, APDebitNoteReportingCriteria criteria)
        {
            string strMasterSQL = LoadDocumentListingReportMasterDataSQL;
            string strDetailSQL = LoadDocumentListingReportDetailDataSQL;
			string strGLDetailSQL = "";

			// Without myCriteria, the GL detail omits transaction description, project and
			// department.
			if (myCriteria != null)
			{
                strGLDetailSQL = JournalOfTransactionHelper.GetDetailSQL(myCriteria.IsShowTransactionDescription, myCriteria.IsShowProject, myCriteria.IsShowDepartment, "PD", docKeys);
			}
			else
			{
                strGLDetailSQL = JournalOfTransactionHelper.GetDetailSQL(false, false, false, "PD", docKeys);
			}

            string strGLSummarySQL = JournalOfTransactionHelper.GetSummarySQL("PD", docKeys);
            string strSortID = "";
            string strGroupDisplay = "";

            // A null criteria, as sent by LoadReportData, leaves SortID and the group columns out
            // of the master query.
            if (criteria != null)
            {
                if (criteria.SortBy == ListingSortByOption.DocNo)
                {
                    strSortID = ",vAPDebitNote.DocNo AS SortID";
                }
                else if (criteria.SortBy == ListingSortByOption.DocDate)
                {
                    strSortID = ", convert(nvarchar(10),vAPDebitNote.DocDate,112) AS SortID ";
                }

                // Each group option adds the same four columns: GroupID, GroupIDName,
                // GroupIDDisplay and GroupIDDescription. The None option fills them with empty
                // strings, and any option not listed here adds none of them.
                if (criteria.GroupBy == ListingGroupByOption.None)
                {
                    strGroupDisplay = ",'' AS GroupID, '' AS GroupIDName, '' AS GroupIDDisplay, '' AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == ListingGroupByOption.CreditorCode)
                {
                    strGroupDisplay = ",vAPDebitNote.CreditorCode AS GroupID, 'Creditor Code' AS GroupIDName, vAPDebitNote.CreditorCode AS GroupIDDisplay, vAPDebitNote.CreditorCompanyName AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == ListingGroupByOption.CreditorType)
                {
                    strGroupDisplay = ",vAPDebitNote.CreditorType AS GroupID, 'Creditor Type' AS GroupIDName, vAPDebitNote.CreditorType AS GroupIDDisplay, vAPDebitNote.CreditorTypeDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == ListingGroupByOption.Agent)
                {
                    strGroupDisplay = ",vAPDebitNote.CreditorPurchaseAgent AS GroupID, 'Purchase Agent' AS GroupIDName, vAPDebitNote.CreditorPurchaseAgent AS GroupIDDisplay, vAPDebitNote.CreditorPurchaseAgentDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == ListingGroupByOption.Currency)
                {
                    strGroupDisplay = ",vAPDebitNote.CurrencyCode AS GroupID, 'Currency Code' AS GroupIDName, vAPDebitNote.CurrencyCode AS GroupIDDisplay, vAPDebitNote.CurrencyWord AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == ListingGroupByOption.Area)
                {
                    strGroupDisplay = ",vAPDebitNote.CreditorAreaCode AS GroupID, 'Area Code' AS GroupIDName, vAPDebitNote.CreditorAreaCode AS GroupIDDisplay, vAPDebitNote.CreditorAreaDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == ListingGroupByOption.Date)
                {
                    // GroupID is the eight-digit style-112 date. GroupIDDisplay is day, month and
                    // year with day and month zero-padded. Example: day 5 of month 3 starts with
                    // "0503", and the description is "Group By 05/03/" followed by the year.
                    strGroupDisplay = ",convert(nvarchar(10),vAPDebitNote.DocDate,112) AS GroupID, 'Date' AS GroupIDName, (case when (day(vAPDebitNote.DocDate) < 10) then '0' + cast(day(vAPDebitNote.DocDate) as varchar(2)) else cast(day(vAPDebitNote.DocDate) as varchar(2))end  + case when (month(vAPDebitNote.DocDate) < 10) then '0' + cast(month(vAPDebitNote.DocDate) as varchar(2)) else cast(month(vAPDebitNote.DocDate) as varchar(2)) end + cast(year(vAPDebitNote.DocDate) as varchar(4))) AS GroupIDDisplay, 'Group By ' + (case when (day(vAPDebitNote.DocDate) < 10) then '0' + cast(day(vAPDebitNote.DocDate) as varchar(2)) else cast(day(vAPDebitNote.DocDate) as varchar(2))end +'/'+ case when (month(vAPDebitNote.DocDate) < 10) then '0' + cast(month(vAPDebitNote.DocDate) as varchar(2)) else cast(month(vAPDebitNote.DocDate) as varchar(2)) end +'/'+ cast(year(vAPDebitNote.DocDate) as varchar(4))) As GroupIDDescription ";
                }
                else if (criteria.GroupBy == ListingGroupByOption.Month)
                {
                    // Truncating style 112 to six characters gives year and month, so all notes of
                    // one month share a GroupID. The display shows the month name followed by the
                    // year.
                    strGroupDisplay = ",convert(nvarchar(6),vAPDebitNote.DocDate,112) AS GroupID, 'Month' AS GroupIDName, DateName(mm,vAPDebitNote.DocDate) + ' '+ cast(year(vAPDebitNote.DocDate) as varchar(4)) AS GroupIDDisplay, 'Group By ' + DateName(mm,vAPDebitNote.DocDate) + ' '+ cast(year(vAPDebitNote.DocDate) as varchar(4)) AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == ListingGroupByOption.Year)
                {
                    // The first four characters of style 112 are the year.
                    strGroupDisplay = ",convert(nvarchar(4),vAPDebitNote.DocDate,112) AS GroupID, 'Year' AS GroupIDName, convert(nvarchar(4),vAPDebitNote.DocDate,112) AS GroupIDDisplay, 'Group By ' + convert(nvarchar(4),vAPDebitNote.DocDate,112) AS GroupIDDescription ";
                }
            }

            // The master template takes {0} SortID, {1} group columns and {2} document keys; the
            // detail template takes the keys as {0}.
            strMasterSQL = string.Format(strMasterSQL, strSortID, strGroupDisplay, docKeys);
            strDetailSQL = string.Format(strDetailSQL, docKeys);

            return LoadListingReportData(strMasterSQL, strDetailSQL, strGLDetailSQL, strGLSummarySQL);
        }

        protected override DataSet LoadReportData(long docKey)
        {
            // A single document reuses the listing path with its key as the only key and null
            // criteria, so no sort or group columns are added.
            return LoadDocumentListingReportData(docKey.ToString(), null);
        }

        /// <summary>
        /// Nets a debit/credit pair into one side, for example DR 100 and CR 30 becomes DR 70 with
        /// CR null. A net of zero clears both sides so the report prints blanks. Null inputs are
        /// converted by CYDETOR.Data.Convert.ToDecimal.
        /// </summary>
        private void RearrangeDebitAndCreditRow(DataRow r, string drColName, string crColName)
        {
            decimal dr = CYDETOR.Data.Convert.ToDecimal(r[drColName]) - CYDETOR.Data.Convert.ToDecimal(r[crColName]);

            if (dr > 0)
            {
                r[drColName] = dr;
                r[crColName] = DBNull.Value;
            }
            else if (dr < 0)
            {
                r[drColName] = DBNull.Value;
                r[crColName] = -dr;
            }
            else
            {
                r[drColName] = DBNull.Value;
                r[crColName] = DBNull.Value;
            }
        }

        /// <summary>
        /// GL detail rows net three pairs (original, home and plain DR/CR), while summary rows net
        /// only the home pair. EndEdit commits each row's edits.
        /// </summary>
        private void RearrangeDebitAndCredit(DataSet ds)
        {
            foreach (DataRow dr in ds.Tables[GLDetailTableName].Rows)
            {
                RearrangeDebitAndCreditRow(dr, "OrgDR", "OrgCR");
                RearrangeDebitAndCreditRow(dr, "HomeDR", "HomeCR");
                RearrangeDebitAndCreditRow(dr, "DR", "CR");
                dr.EndEdit();
            }

            foreach (DataRow dr in ds.Tables[GLSummaryTableName].Rows)
            {
                RearrangeDebitAndCreditRow(dr, "HomeDR", "HomeCR");
                dr.EndEdit();
            }
        }
    }
}
