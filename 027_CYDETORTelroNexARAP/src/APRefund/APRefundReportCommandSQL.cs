/*
 * Builds and runs the SQL Server queries behind the AP refund listing. Two searches fill a
 * caller's DataTable with matching refund documents. Report loaders fill a DataSet with master,
 * detail, GL detail, GL summary and withholding-tax tables for chosen document keys. The basic
 * search turns an APRefundReportingCriteria into a WHERE clause through GetWhereSQL, while the
 * advanced search takes its clause from its own criteria object; both then append the user's agent
 * and per-user restrictions before filling. Both searches can keep ticked rows across a refill,
 * and every report loader ends in LoadListingReportData, which reads all five tables on one
 * connection and then nets each debit/credit pair to one side.
 */
#pragma warning disable 1591

namespace CYDETOR.TelroNex.ARAP.APRefund
{
	
    using CYDETOR.Data;
    using System;
    using System.Collections.Generic;
    using System.Collections;
    using System.Data;
	using System.Data.SqlClient;
	using System.Text;

	#region APRefundReportCommandSQL
	/// <summary>
	/// Supplies the SQL Server versions of the searches and report loaders declared by
	/// APRefundReportCommand, taking the connection string and timeouts from myDBSetting.
	/// </summary>
	public class APRefundReportCommandSQL : APRefundReportCommand
	{
        /// <summary>
        /// Combines the criteria's seven filters into one SearchCriteria with MatchAll set, lets it
        /// build the condition text against cmd, then appends the cancelled-document test. The
        /// result carries no leading WHERE, so callers place it after one. It is empty when no
        /// filter yields text and IsPrintCancelled is neither of the two options handled below.
        /// </summary>
        protected string GetWhereSQL(APRefundReportingCriteria reportingCriteria, SqlCommand cmd)
        {

            string sqlCmd = "";

            CYDETOR.TelroNex.SearchFilter.SearchCriteria clientCustomFilter = new CYDETOR.TelroNex.SearchFilter.SearchCriteria();
            clientCustomFilter.AddFilter(reportingCriteria.DateFilter);
            clientCustomFilter.AddFilter(reportingCriteria.AgentFilter);
            clientCustomFilter.AddFilter(reportingCriteria.CurrencyFilter);
            clientCustomFilter.AddFilter(reportingCriteria.CreditorFilter);
            clientCustomFilter.AddFilter(reportingCriteria.DocumentFilter);
            clientCustomFilter.AddFilter(reportingCriteria.AreaFilter);
            clientCustomFilter.AddFilter(reportingCriteria.CreditorTypeFilter);
            clientCustomFilter.MatchAll = true;


            string tmpSQL = clientCustomFilter.BuildSQL(cmd);

            if (tmpSQL.Length > 0)
            {
                sqlCmd = tmpSQL;
            }


            // The clause gets a leading And only when filter text already exists, so with no
            // filters the result is just the bare test, for example " APRefund.Cancelled = 'F' ".
            if (reportingCriteria.IsPrintCancelled == CYDETOR.TelroNex.SearchFilter.CancelledDocumentOption.NoCancelledDocument)
            {
                if (sqlCmd.Length > 0)
                    sqlCmd += " And APRefund.Cancelled = 'F' ";
                else
                    sqlCmd = " APRefund.Cancelled = 'F' ";
            }
            else if (reportingCriteria.IsPrintCancelled == CYDETOR.TelroNex.SearchFilter.CancelledDocumentOption.OnlyCancelledDocument)
            {
                if (sqlCmd.Length > 0)
                    sqlCmd += " And APRefund.Cancelled = 'T' ";
                else
                    sqlCmd = " APRefund.Cancelled = 'T' ";
            }

            return sqlCmd;
        }

        /// <summary>
        /// Fills resultDataTable with the refunds that match the basic criteria and fall within
        /// FromDate to ToDate, selecting the comma-separated columns in columnName plus DocKey.
        /// checkEditColumnName names a boolean tick column in the table whose ticks are carried
        /// across the refill when KeepSearchResult is set.
        /// </summary>
        public override void DocumentListingBasicSearch(APRefundReportingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
            // Each requested name becomes a qualified SELECT item. For example "DocNo,
            // CompanyName, UnappliedAmount" (with DocNo not a UDF) becomes
            // "APRefund.[DocNo],Creditor.CompanyName,(APRefund.PaymentAmt - APRefund.KnockOffAmt)
            // AS UnappliedAmount" once the trailing comma is removed.
            string[] splitColumn = columnName.Split(',');
            columnName = string.Empty;

            foreach (string col in splitColumn)
            {
                if (col.Trim() == "CompanyName") 
                {
                    // Replacing the whole of col yields just the new text, so any spaces around
                    // the name in col are dropped.
                    columnName += col.Replace(col, "Creditor." + col.Trim() + ",");

                }
                else if (col.Trim() == "ProjDesc")
                {
                    columnName += col.Replace(col, "Project.Description AS " + col.Trim() + ",");

                }
                else if (col.Trim() == "DeptDesc")
                {
                    columnName += col.Replace(col, "Dept.Description AS " + col.Trim() + ",");

                }
                else if (col.Trim() == "UnappliedAmount")
                {
                    // The unapplied amount is computed in SQL as paid minus knocked off: 500 paid
                    // with 320 knocked off shows 180.
                    columnName += "(APRefund.PaymentAmt - APRefund.KnockOffAmt) AS UnappliedAmount,";

                }
                else
                {
                    // A name made of APRefund followed by a UDF field name is read from that UDF
                    // column and aliased back to the requested name, so the result column keeps
                    // that name. The UDF list is fetched again for every name that reaches this
                    // branch.
                    bool bUDF = false;


                    foreach (CYDETOR.TelroNex.UDF.UDFColumn u in new CYDETOR.TelroNex.UDF.UDFUtil(this.myDBSetting).GetUDF("APRefund"))
                    {
                        if (("APRefund" + u.FieldName) == col.Trim())
                        {
                            columnName += "APRefund." + u.FieldName + " AS APRefund" + u.FieldName + ",";
                            bUDF = true;
                            break;
                        }
                    }

                    if (!bUDF)
                    {
                        // Any other name is treated as an APRefund column and bracket-quoted, so a
                        // name with spaces or a closing bracket stays a single identifier.
                        columnName += "APRefund." + QuoteColumnName(col.Trim()) + ",";
                    }
                }
            }

            // Every branch appends a comma, so the last one is removed before the list goes into
            // the SELECT.
            if (columnName.EndsWith(","))
                columnName = columnName.Remove(columnName.Length - 1, 1);
            columnName = columnName.Trim();



            string cmd = string.Empty;
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                SqlCommand selectCommand = new SqlCommand();
                // Searches use the search-specific timeout from the general settings, not the
                // report CommandTimeout.
                selectCommand.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                selectCommand.Connection = conn;
                string tmpSQL = GetWhereSQL(criteria, selectCommand);

                // With no filter text, the query is written inline with WHERE (1=1) so that every
                // later clause can be added with a plain AND. Otherwise
                // DocumentStyleReportingBasicSearchSQL is formatted with the column list as {0}
                // and the filter text as {1}.
                if (tmpSQL == string.Empty)
                {
                    cmd = string.Format("SELECT {0}, DocKey FROM APRefund LEFT OUTER JOIN Creditor ON (APRefund.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Project ON (APRefund.ProjNo = Project.ProjNo) LEFT OUTER JOIN Dept ON (APRefund.DeptNo = Dept.DeptNo) WHERE (1=1)", columnName);
                }
                else
                {
                    cmd = string.Format(DocumentStyleReportingBasicSearchSQL, columnName, tmpSQL);
                }

                // The current user's purchase-agent restriction on Creditor.PurchaseAgent is built
                // against the same command and appended only when it yields text.
                string sqlAgent = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(this.myDBSetting).FilterAgent.BuildPurchaseAgentSQL(selectCommand, "Creditor.PurchaseAgent");
                if (sqlAgent != string.Empty)
                {
                    cmd = cmd + " AND " + sqlAgent;
                }
                



                
                // A per-user restriction for the APRefund table is likewise appended only when it
                // is non-empty.
                string tmpFilteredSQL = CYDETOR.TelroNex.SQLHelper.BuildFilteredByUserSQL(myDBSetting, "APRefund");
                if (tmpFilteredSQL.Length > 0)
                {
                    cmd = cmd + " AND " + tmpFilteredSQL;
                }

                // The date range is always applied, through parameters bound just before Fill.
                cmd += " AND DocDate >= @FromDate";
                cmd += " AND DocDate <= @EndDate";

                selectCommand.CommandText = cmd;
                SqlDataAdapter dataAdapter = new SqlDataAdapter(selectCommand);

                // Without KeepSearchResult the table is emptied. With it, the DocKey of every
                // ticked row is saved before Fill so the ticks can be restored afterwards. An
                // empty checkEditColumnName keeps the rows but tracks no ticks.
                long[] checkedDocKeys = null;
                if (!((CYDETOR.TelroNex.SearchFilter.SearchCriteria)criteria).KeepSearchResult)
                {
                    resultDataTable.Clear();
                }
                else if (checkEditColumnName.Length > 0)
                {
                    if (resultDataTable == null || resultDataTable.Rows.Count > 0)
                    {
                        // For a tick column named Check, the Select expression is "Check = true".
                        DataRow[] checkedRows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
                        checkedDocKeys = new long[checkedRows.Length];
                        for (int i = 0; i < checkedRows.Length; i++)
                        {
                            checkedDocKeys[i] = CYDETOR.Data.Convert.ToInt64(checkedRows[i]["DocKey"]);
                        }
                    }
                }

                conn.Open();

               // Both values are whole dates, because the criteria setters keep only the Date
               // part.
               selectCommand.Parameters.AddWithValue("@FromDate", criteria.FromDate);
                selectCommand.Parameters.AddWithValue("@EndDate", criteria.ToDate);

                // Fill adds to any rows already present. Once a primary key exists, later fills
                // update rows that share a DocKey instead of adding duplicates. The key is set
                // here only if the table has none, and Rows.Find below depends on it.
                dataAdapter.Fill(resultDataTable);
                if (resultDataTable.PrimaryKey.Length == 0)
                {
                    resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };
                }

                // Only the default view is sorted. Any SortBy other than DocNo sorts by DocDate.
                if (criteria.SortBy == ListingSortByOption.DocNo)
                    resultDataTable.DefaultView.Sort = "DocNo";
                else
                    resultDataTable.DefaultView.Sort = "DocDate";


               



                // A saved key whose row did not come back in this fill is simply skipped.
                if (checkedDocKeys != null)
                {
                    foreach (long dockey in checkedDocKeys)
                    {
                        DataRow r = resultDataTable.Rows.Find(dockey);
                        if (r != null)
                        {
                            r[checkEditColumnName] = true;
                        }
                    }
                }
            }
            catch (SqlException ex)
            {
                // The SQL error goes to the shared handler and is then rethrown with its original
                // stack. The finally block closes and disposes the connection on every path.
                CYDETOR.Data.DataError.HandleSqlException(ex);
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Fills resultDataTable with refunds matched by the advanced criteria, whose condition can
        /// test detail lines as well as header fields. Unlike the basic search, it binds no date
        /// parameters, adds no DocKey to the column list and sets no view sort.
        /// </summary>
        public override void AdvanceSearch(APRefundAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
            // Column mapping follows the basic search, except that the header table is aliased A,
            // so UDF columns, plain columns and the unapplied amount are all read through A.
            string[] splitColumn = columnName.Split(',');
            columnName = string.Empty;

            foreach (string col in splitColumn)
            {
                if (col.Trim() == "CompanyName")
                {
                    columnName += col.Replace(col, "Creditor." + col.Trim() + ",");

                }
                else if (col.Trim() == "ProjDesc")
                {
                    columnName += col.Replace(col, "Project.Description AS " + col.Trim() + ",");

                }
                else if (col.Trim() == "DeptDesc")
                {
                    columnName += col.Replace(col, "Dept.Description AS " + col.Trim() + ",");

                }
                else if (col.Trim() == "UnappliedAmount")
                {
                    columnName += "(A.PaymentAmt - A.KnockOffAmt) AS UnappliedAmount,";

                }
                else
                {
                    bool bUDF = false;


                    foreach (CYDETOR.TelroNex.UDF.UDFColumn u in new CYDETOR.TelroNex.UDF.UDFUtil(this.myDBSetting).GetUDF("APRefund"))
                    {
                        if (("APRefund" + u.FieldName) == col.Trim())
                        {
                            columnName += "A." + u.FieldName + " AS APRefund" + u.FieldName + ",";
                            bUDF = true;
                            break;
                        }
                    }

                    if (!bUDF)
                    {
                        columnName += "A." + QuoteColumnName(col.Trim()) + ",";
                    }
                }
            }

            if (columnName.EndsWith(","))
                columnName = columnName.Remove(columnName.Length - 1, 1);
            columnName = columnName.Trim();

            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                SqlCommand selectCommand = new SqlCommand();
                selectCommand.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                selectCommand.Connection = conn;
                // The condition text runs inside the subquery below, where A is the refund header,
                // B its detail lines and Creditor the creditor row.
                string tmpSQL = criteria.BuildSQL(selectCommand);
                string cmd = string.Empty;

                string sqlAgent = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(this.myDBSetting).FilterAgent.BuildSalesAgentSQL(selectCommand, "Creditor.PurchaseAgent");

                // The inner query joins detail lines and can return one row per line. The outer
                // query keeps refunds whose DocKey is IN that set, so each refund appears once
                // however many lines match. With no condition the inner query has no WHERE, and
                // every refund qualifies.
                if (tmpSQL != string.Empty)
                {
                    cmd = string.Format("SELECT {0} FROM APRefund A LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Project ON (A.ProjNo = Project.ProjNo) LEFT OUTER JOIN Dept ON (A.DeptNo = Dept.DeptNo) WHERE A.DocKey IN (SELECT A.DocKey FROM APRefund A LEFT OUTER JOIN APRefundDTL B ON (B.DocKey = A.DocKey) LEFT OUTER JOIN Creditor ON (A.CreditorCode = Creditor.AccNo) WHERE {1}) ", columnName, tmpSQL);
                }
                else
                {
                    cmd = string.Format("SELECT {0} FROM APRefund A LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Project ON (A.ProjNo = Project.ProjNo) LEFT OUTER JOIN Dept ON (A.DeptNo = Dept.DeptNo) WHERE A.DocKey IN (SELECT A.DocKey FROM APRefund A LEFT OUTER JOIN APRefundDTL B ON (B.DocKey = A.DocKey) LEFT OUTER JOIN Creditor ON (A.CreditorCode = Creditor.AccNo)) ", columnName);
                }
                // The agent and per-user clauses follow the closing parenthesis, so they restrict
                // the outer query. The per-user filter is built for alias A.
                if (sqlAgent != string.Empty)
                {
                    cmd = cmd + " AND " + sqlAgent;
                }
                



                
                string tmpFilteredSQL = CYDETOR.TelroNex.SQLHelper.BuildFilteredByUserSQL(myDBSetting, "A");
                if (tmpFilteredSQL.Length > 0)
                {
                    cmd = cmd + " AND " + tmpFilteredSQL;
                }


                selectCommand.CommandText = cmd;
                SqlDataAdapter dataAdapter = new SqlDataAdapter(selectCommand);

                long[] checkedDocKeys = null;

                // Ticked keys are saved only when results are kept, a tick column is named and the
                // table already holds rows.
                if (!criteria.KeepSearchResult)
                {
                    resultDataTable.Clear();
                }
                else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                {
                    DataRow[] checkedRows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
                    checkedDocKeys = new long[checkedRows.Length];
                    for (int i = 0; i < checkedRows.Length; i++)
                    {
                        checkedDocKeys[i] = CYDETOR.Data.Convert.ToInt64(checkedRows[i]["DocKey"]);
                    }
                }
                conn.Open();
                dataAdapter.Fill(resultDataTable);



                // As in the basic search, DocKey becomes the primary key after the first fill if
                // none exists, so Rows.Find can restore the ticks.
                if (resultDataTable.PrimaryKey.Length == 0)
                {
                    resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };
                }
                if (checkedDocKeys != null)
                {
                    foreach (long dockey in checkedDocKeys)
                    {
                        DataRow r = resultDataTable.Rows.Find(dockey);
                        if (r != null)
                        {
                            r[checkEditColumnName] = true;
                        }
                    }
                }
            }
            catch (SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }

        #region LoadReportData
        /// <summary>
        /// Reads five result sets into one DataSet on a single open connection by changing the text
        /// of one reused command. The tables are named MasterTableName, DetailTableName,
        /// GLDetailTableName, GLSummaryTableName and WithholdingTaxDocDtlTableName, in that order.
        /// It uses the general CommandTimeout, not the search timeout.
        /// </summary>
        private DataSet LoadListingReportData(string sqlMaster, string sqlDetail, string sqlGLDetail, string sqlGLSummary, string sqlWithholdingTaxDocDtl)
        {
            SqlConnection myConnection = new SqlConnection(this.myDBSetting.ConnectionString);
            try
            {
                DataSet returnDataSet = new DataSet();

                myConnection.Open();
                SqlCommand myCommand = new SqlCommand(sqlMaster, myConnection);
                myCommand.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).CommandTimeout;
                SqlDataAdapter myDataAdapter = new SqlDataAdapter(myCommand);
                myDataAdapter.Fill(returnDataSet, MasterTableName);

                myCommand.CommandText = sqlDetail;
                myDataAdapter.Fill(returnDataSet, DetailTableName);

                myCommand.CommandText = sqlGLDetail;
                myDataAdapter.Fill(returnDataSet, GLDetailTableName);

                myCommand.CommandText = sqlGLSummary;
                myDataAdapter.Fill(returnDataSet, GLSummaryTableName);

                myCommand.CommandText = sqlWithholdingTaxDocDtl;
                myDataAdapter.Fill(returnDataSet, WithholdingTaxDocDtlTableName);



                // When the stored criteria ask for control accounts, the GL summary table is
                // changed first, so the debit/credit rearrangement works on the changed rows.
                if (myCriteria != null && myCriteria.ShowControlAccount)
                {
                    new CYDETOR.TelroNex.GL.JournalOfTransaction.JournalOfTransactionHelper(this.myDBSetting).ChangeToControlAccount(returnDataSet.Tables[GLSummaryTableName]);
                }

                // The debit and credit columns are netted only after all five tables are loaded.
                RearrangeDebitAndCredit(returnDataSet);
                return returnDataSet;
            }
            catch (SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
                throw;
            }
            finally
            {
                myConnection.Close();
                myConnection.Dispose();
            }
        }

        /// <summary>
        /// Loads sample data for the report designer: the first 100 refunds by DocKey with their
        /// detail lines, GL entries and withholding-tax rows. Each query uses the same TOP 100
        /// DocKey subquery, so all tables cover the same documents.
        /// </summary>
        protected override DataSet LoadDocumentListingReportDesignerData()
        {
            string sqlCommand = @"SELECT TOP 100 * {0} {1} FROM vAPRefund ORDER BY DocKey";
            string sqlCommand2 = "SELECT * FROM vAPRefundDetail WHERE DocKey IN (SELECT TOP 100 DocKey FROM vAPRefund ORDER BY DocKey) ORDER BY DocKey, Seq";
            string sqlCommand5 = "SELECT * FROM vWithholdingTaxDocDTL WHERE DocKey IN (SELECT TOP 100 DocKey FROM vAPRefund ORDER BY DocKey) ORDER BY DocKey";

            // CONVERT style 112 gives yyyymmdd text, which sorts in date order. Grouping is fixed
            // to creditor code. Both fragments begin with a comma because they follow the * in the
            // SELECT list.
            string strSortID = ", convert(nvarchar(10),vAPRefund.DocDate,112) AS SortID ";
            string strGroupID = ",vAPRefund.CreditorCode AS GroupID, 'Creditor Code' AS GroupIDName, vAPRefund.CreditorCode AS GroupIDDisplay, vAPRefund.CreditorCompanyName AS GroupIDDescription ";

            sqlCommand = string.Format(sqlCommand, strSortID, strGroupID);

            // Without stored criteria, GL detail includes transaction description, project and
            // department. Otherwise those three flags come from myCriteria.
            if (myCriteria == null)
            {
                return LoadListingReportData
                    (
                        sqlCommand,
                        sqlCommand2,
                        CYDETOR.TelroNex.GL.JournalOfTransaction.JournalOfTransactionHelper.GetDetailSQL(true, true, true, "PF", "SELECT TOP 100 DocKey FROM vAPRefund ORDER BY DocKey"),
                        CYDETOR.TelroNex.GL.JournalOfTransaction.JournalOfTransactionHelper.GetSummarySQL("PF", "SELECT TOP 100 DocKey FROM vAPRefund ORDER BY DocKey"),
                        sqlCommand5
                    );
            }
            else
            {
                return LoadListingReportData
                    (
                        sqlCommand,
                        sqlCommand2,
                        CYDETOR.TelroNex.GL.JournalOfTransaction.JournalOfTransactionHelper.GetDetailSQL(myCriteria.IsShowTransactionDescription, myCriteria.IsShowProject, myCriteria.IsShowDepartment, "PF", "SELECT TOP 100 DocKey FROM vAPRefund ORDER BY DocKey"),
                        CYDETOR.TelroNex.GL.JournalOfTransaction.JournalOfTransactionHelper.GetSummarySQL("PF", "SELECT TOP 100 DocKey FROM vAPRefund ORDER BY DocKey"),
                        sqlCommand5
                    );
            }
        }

        /// <summary>
        /// Loads the report tables for the documents in docKeys, which is inserted as text into
        /// each query. GL detail flags come from the stored myCriteria field, while sort and group
        /// columns come from the criteria argument. When criteria is null, or its SortBy or GroupBy
        /// matches none of the options handled here, that fragment stays empty and the master query
        /// gets no such columns.
        /// </summary>
        protected override DataSet LoadDocumentListingReportData(string docKeys, APRefundReportingCriteria criteria)
        {

            string sqlCommand = LoadDocumentListingReportMasterDataSQL;
            string sqlCommand2 = LoadDocumentListingReportDetailDataSQL;
            string sqlCommand3 = string.Empty;

            if (myCriteria != null)
            {
                sqlCommand3 = CYDETOR.TelroNex.GL.JournalOfTransaction.JournalOfTransactionHelper.GetDetailSQL(myCriteria.IsShowTransactionDescription, myCriteria.IsShowProject, myCriteria.IsShowDepartment, "PF", docKeys);
            }
            else
            {
                sqlCommand3 = CYDETOR.TelroNex.GL.JournalOfTransaction.JournalOfTransactionHelper.GetDetailSQL(false, false, false, "PF", docKeys);
            }
            string sqlCommand4 = CYDETOR.TelroNex.GL.JournalOfTransaction.JournalOfTransactionHelper.GetSummarySQL("PF", docKeys);
            string sqlCommand5 = LoadDocumentListingReportWithholdingTaxDocDtlDataSQL;



            string strSortID = string.Empty;
            string strGroupID = string.Empty;
            if (criteria != null)
            {
               
                // DocNo sorts by document number, and Date sorts by the yyyymmdd text of DocDate.
                if (criteria.SortBy == ListingSortByOption.DocNo)
                {
                    strSortID = ",vAPRefund.DocNo AS SortID";
                }
                else if (criteria.SortBy == ListingSortByOption.Date)
                {
                    strSortID = ", convert(nvarchar(10),vAPRefund.DocDate,112) AS SortID ";
                }
                

                // None still supplies the four group columns as empty strings, so the report
                // receives the same columns as with a real grouping.
                if (criteria.GroupBy == ListingGroupByOption.None)
                {
                    strGroupID = ",'' AS GroupID, '' AS GroupIDName, '' AS GroupIDDisplay, '' AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == ListingGroupByOption.CreditorCode)
                {
                    strGroupID = ",vAPRefund.CreditorCode AS GroupID, 'Creditor Code' AS GroupIDName, vAPRefund.CreditorCode AS GroupIDDisplay, vAPRefund.CreditorCompanyName AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == ListingGroupByOption.CreditorType)
                {
                    strGroupID = ",vAPRefund.CreditorType AS GroupID, 'Creditor Type' AS GroupIDName, vAPRefund.CreditorType AS GroupIDDisplay, vAPRefund.CreditorTypeDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == ListingGroupByOption.Agent)
                {
                    strGroupID = ",vAPRefund.CreditorPurchaseAgent AS GroupID, 'Purchase Agent' AS GroupIDName, vAPRefund.CreditorPurchaseAgent AS GroupIDDisplay, vAPRefund.CreditorPurchaseAgentDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == ListingGroupByOption.Currency)
                {
                    strGroupID = ",vAPRefund.CurrencyCode AS GroupID, 'Currency Code' AS GroupIDName, vAPRefund.CurrencyCode AS GroupIDDisplay, vAPRefund.CurrencyWord AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == ListingGroupByOption.Area)
                {
                    strGroupID = ",vAPRefund.CreditorAreaCode AS GroupID, 'Area Code' AS GroupIDName, vAPRefund.CreditorAreaCode AS GroupIDDisplay, vAPRefund.CreditorAreaDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == ListingGroupByOption.Date)
                {
                    // For Date, GroupID is yyyymmdd. GroupIDDisplay pads day and month to two
                    // digits and appends the year, so day 5 of month 3 shows as 0503 followed by
                    // the four-digit year. GroupIDDescription adds slashes and the prefix Group
                    // By.
                    strGroupID = ",convert(nvarchar(10),vAPRefund.DocDate,112) AS GroupID, 'Date' AS GroupIDName, (case when (day(vAPRefund.DocDate) < 10) then '0' + cast(day(vAPRefund.DocDate) as varchar(2)) else cast(day(vAPRefund.DocDate) as varchar(2))end  + case when (month(vAPRefund.DocDate) < 10) then '0' + cast(month(vAPRefund.DocDate) as varchar(2)) else cast(month(vAPRefund.DocDate) as varchar(2)) end + cast(year(vAPRefund.DocDate) as varchar(4))) AS GroupIDDisplay, 'Group By ' + (case when (day(vAPRefund.DocDate) < 10) then '0' + cast(day(vAPRefund.DocDate) as varchar(2)) else cast(day(vAPRefund.DocDate) as varchar(2))end +'/'+ case when (month(vAPRefund.DocDate) < 10) then '0' + cast(month(vAPRefund.DocDate) as varchar(2)) else cast(month(vAPRefund.DocDate) as varchar(2)) end +'/'+ cast(year(vAPRefund.DocDate) as varchar(4))) As GroupIDDescription ";
                }
                else if (criteria.GroupBy == ListingGroupByOption.Month)
                {
                    // Month cuts the style-112 text to six characters (yyyymm), so every day of a
                    // month shares one GroupID. The display shows the month name and year.
                    strGroupID = ",convert(nvarchar(6),vAPRefund.DocDate,112) AS GroupID, 'Month' AS GroupIDName, DateName(mm,vAPRefund.DocDate) + ' '+ cast(year(vAPRefund.DocDate) as varchar(4)) AS GroupIDDisplay, 'Group By ' + DateName(mm,vAPRefund.DocDate) + ' '+ cast(year(vAPRefund.DocDate) as varchar(4)) AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == ListingGroupByOption.Year)
                {
                    // Year cuts the text to four characters, giving yyyy for both the ID and the
                    // display.
                    strGroupID = ",convert(nvarchar(4),vAPRefund.DocDate,112) AS GroupID, 'Year' AS GroupIDName, convert(nvarchar(4),vAPRefund.DocDate,112) AS GroupIDDisplay, 'Group By ' + convert(nvarchar(4),vAPRefund.DocDate,112) AS GroupIDDescription ";
                }

               

            }


            // The master format takes the sort fragment as {0}, the group fragment as {1} and the
            // keys as {2}. The detail and withholding-tax queries take the keys as {0}.
            sqlCommand = string.Format(sqlCommand, strSortID, strGroupID, docKeys);
            sqlCommand2 = string.Format(sqlCommand2, docKeys);
            sqlCommand5 = string.Format(sqlCommand5, docKeys);

            return LoadListingReportData(sqlCommand, sqlCommand2, sqlCommand3, sqlCommand4, sqlCommand5);
        }

        /// <summary>
        /// Loads one document by passing its key as the key list with null criteria, so no sort or
        /// group columns are added.
        /// </summary>
        protected override DataSet LoadReportData(long docKey)
        {
            return LoadDocumentListingReportData(docKey.ToString(), null);
        }

        #endregion LoadReportData
        #region Private Helper

        /// <summary>
        /// Wraps a name in brackets and doubles any closing bracket inside it, so a]b becomes
        /// [a]]b].
        /// </summary>
        private static string QuoteColumnName(string name)
        {
            return "[" + name.Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Nets a debit/credit pair onto one side. DR 100 with CR 30 becomes DR 70 and a null CR.
        /// DR 30 with CR 100 becomes CR 70 and a null DR. Equal amounts leave both null.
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
        /// GL detail rows net the OrgDR/OrgCR, HomeDR/HomeCR and DR/CR pairs, while GL summary rows
        /// net only HomeDR/HomeCR. Those columns must therefore exist in the tables the GL queries
        /// return.
        /// </summary>
        private void RearrangeDebitAndCredit(DataSet ds)
        {
            foreach (DataRow r in ds.Tables[GLDetailTableName].Rows)
            {
                RearrangeDebitAndCreditRow(r, "OrgDR", "OrgCR");
                RearrangeDebitAndCreditRow(r, "HomeDR", "HomeCR");
                RearrangeDebitAndCreditRow(r, "DR", "CR");
                // EndEdit closes any edit that the assignments opened on the row.
                r.EndEdit();
            }

            foreach (DataRow r in ds.Tables[GLSummaryTableName].Rows)
            {
                RearrangeDebitAndCreditRow(r, "HomeDR", "HomeCR");
                r.EndEdit();
            }
        }


		#endregion Private Helper
	}
	#endregion APRefundReportCommandSQL




    #region APRefundReportingCriteria
    /// <summary>
    /// Holds the basic-search and listing-report settings read by APRefundReportCommandSQL. It is
    /// marked Serializable, so its fields, filters included, take part when it is serialized.
    /// </summary>
    [Serializable]
    public class APRefundReportingCriteria : CYDETOR.TelroNex.SearchFilter.ReportCriteria
	{
        protected bool myShowControlAccount;
        protected ListingGroupByOption myListingGroupByOption;

        /// <summary>
        /// Each filter gives the table and column it applies to, a localized caption and a control
        /// type. The agent and creditor-type filters point at Creditor, the area filter at Area,
        /// and the rest at APRefund.
        /// </summary>
        CYDETOR.TelroNex.SearchFilter.Filter myDateFilter = new CYDETOR.TelroNex.SearchFilter.Filter("APRefund", "DocDate", CYDETOR.Localization.Localizer.GetString(ARAPStringId.DocDate), CYDETOR.TelroNex.SearchFilter.FilterControlType.Date);
        CYDETOR.TelroNex.SearchFilter.Filter myDocumentNoFilter = new CYDETOR.TelroNex.SearchFilter.Filter("APRefund", "DocNo", CYDETOR.Localization.Localizer.GetString(ARAPStringId.DocNo), CYDETOR.TelroNex.SearchFilter.FilterControlType.APRefund);
        CYDETOR.TelroNex.SearchFilter.Filter myCreditorFilter = new CYDETOR.TelroNex.SearchFilter.Filter("APRefund", "CreditorCode", CYDETOR.Localization.Localizer.GetString(ARAPStringId.CreditorCode), CYDETOR.TelroNex.SearchFilter.FilterControlType.Creditor);
        CYDETOR.TelroNex.SearchFilter.Filter myAgentFilter = new CYDETOR.TelroNex.SearchFilter.Filter("Creditor", "PurchaseAgent", CYDETOR.Localization.Localizer.GetString(ARAPStringId.PurchaseAgent), CYDETOR.TelroNex.SearchFilter.FilterControlType.PurchaseAgent);
        CYDETOR.TelroNex.SearchFilter.Filter myCurrencyFilter = new CYDETOR.TelroNex.SearchFilter.Filter("APRefund", "CurrencyCode", CYDETOR.Localization.Localizer.GetString(ARAPStringId.CurrencyCode), CYDETOR.TelroNex.SearchFilter.FilterControlType.Currency);
        CYDETOR.TelroNex.SearchFilter.Filter myAreaFilter = new CYDETOR.TelroNex.SearchFilter.Filter("Area", "AreaCode", CYDETOR.Localization.Localizer.GetString(ARAPStringId.AreaCode), CYDETOR.TelroNex.SearchFilter.FilterControlType.Area);
        CYDETOR.TelroNex.SearchFilter.Filter myCreditorTypeFilter = new CYDETOR.TelroNex.SearchFilter.Filter("Creditor", "CreditorType", CYDETOR.Localization.Localizer.GetString(ARAPStringId.CreditorType), CYDETOR.TelroNex.SearchFilter.FilterControlType.CreditorType);

        /// <summary>
        /// The default range runs from the first day of the current month to today, both taken when
        /// the criteria object is created.
        /// </summary>
        DateTime myFromDate = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
        DateTime myEndDate = DateTime.Today;

        

        /// <summary>
        /// By default GL detail shows transaction description, project and department, cancelled
        /// documents are excluded and listings sort by date.
        /// </summary>
        protected bool myShowTransDesc = true;
        protected bool myShowProject = true;
        protected bool myShowDepartment = true;

        protected CYDETOR.TelroNex.SearchFilter.CancelledDocumentOption myIsPrintCancelled = CYDETOR.TelroNex.SearchFilter.CancelledDocumentOption.NoCancelledDocument;
        protected ListingSortByOption myListingSortByOption = ListingSortByOption.Date;


        public CYDETOR.TelroNex.SearchFilter.Filter DateFilter
        {
            get
            {
                return myDateFilter;

            }
        }
        public CYDETOR.TelroNex.SearchFilter.Filter DocumentFilter
        {
            get
            {
                return myDocumentNoFilter;
            }
        }
        public CYDETOR.TelroNex.SearchFilter.Filter CreditorFilter
        {
            get
            {
                return myCreditorFilter;
            }
        }
        public CYDETOR.TelroNex.SearchFilter.Filter AgentFilter
        {
            get
            {
                return myAgentFilter;
            }
        }
        public CYDETOR.TelroNex.SearchFilter.Filter CurrencyFilter
        {
            get
            {
                return myCurrencyFilter;
            }
        }
        public CYDETOR.TelroNex.SearchFilter.Filter AreaFilter
        {
            get
            {
                return myAreaFilter;
            }
        }
        public CYDETOR.TelroNex.SearchFilter.Filter CreditorTypeFilter
        {
            get
            {
                return myCreditorTypeFilter;
            }
        }
        /// <summary>
        /// Both date setters drop the time of day, so the range compares whole dates.
        /// </summary>
        public DateTime FromDate
        {
            get
            {
                return myFromDate;
            }
            set
            {
                myFromDate = value.Date;
            }
        }
        public DateTime ToDate
        {
            get
            {
                return myEndDate;
            }
            set
            {
                myEndDate = value.Date;
            }
        }
        public CYDETOR.TelroNex.SearchFilter.CancelledDocumentOption IsPrintCancelled
        {
            get
            {
                return myIsPrintCancelled;
            }
            set
            {
                myIsPrintCancelled = value;
            }
        }
        public ListingGroupByOption GroupBy
        {
            get
            {
                return myListingGroupByOption;
            }
            set
            {
                myListingGroupByOption = value;
            }
        }

        public ListingSortByOption SortBy
        {
            get
            {
                return this.myListingSortByOption;
            }
            set
            {
                myListingSortByOption = value;
            }
        }

        int myReportTypeOption;

        public int ReportTypeOption
        {
            get { return myReportTypeOption; }
            set { myReportTypeOption = value; }
        }

        public bool IsShowTransactionDescription
        {
            get { return this.myShowTransDesc; }
            set { this.myShowTransDesc = value; }
        }

        public bool IsShowProject
        {
            get { return this.myShowProject; }
            set { this.myShowProject = value; }
        }

        public bool IsShowDepartment
        {
            get { return this.myShowDepartment; }
            set { this.myShowDepartment = value; }
        }

        public bool ShowControlAccount
        {
            get { return this.myShowControlAccount; }
            set { this.myShowControlAccount = value; }
        }

        /// <summary>
        /// Adds printable lines to the base list: the from and to dates in long form, then the
        /// readable text of each filter, then the cancelled-document choice. A filter that yields
        /// no readable text adds no line. The order here is the order in which the lines are
        /// listed.
        /// </summary>
        protected override System.Collections.ArrayList GetFilterOptionsText()
        {
            ArrayList reportOptionText = base.GetFilterOptionsText();

            reportOptionText.Add(CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_FromDate, this.myFromDate.ToLongDateString()));
            reportOptionText.Add(CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_ToDate, this.myEndDate.ToLongDateString()));

            string textAgentFilter = ((CYDETOR.TelroNex.SearchFilter.SearchElement)myAgentFilter).BuildReadableText(false);
            if (textAgentFilter.Length > 0)
                reportOptionText.Add(textAgentFilter);

            textAgentFilter = ((CYDETOR.TelroNex.SearchFilter.SearchElement)myDateFilter).BuildReadableText(false);
            if (textAgentFilter.Length > 0)
                reportOptionText.Add(textAgentFilter);

            textAgentFilter = ((CYDETOR.TelroNex.SearchFilter.SearchElement)myDocumentNoFilter).BuildReadableText(false);
            if (textAgentFilter.Length > 0)
                reportOptionText.Add(textAgentFilter);

            textAgentFilter = ((CYDETOR.TelroNex.SearchFilter.SearchElement)myCreditorFilter).BuildReadableText(false);
            if (textAgentFilter.Length > 0)
                reportOptionText.Add(textAgentFilter);

            textAgentFilter = ((CYDETOR.TelroNex.SearchFilter.SearchElement)myCurrencyFilter).BuildReadableText(false);
            if (textAgentFilter.Length > 0)
                reportOptionText.Add(textAgentFilter);

            textAgentFilter = ((CYDETOR.TelroNex.SearchFilter.SearchElement)myAreaFilter).BuildReadableText(false);
            if (textAgentFilter.Length > 0)
                reportOptionText.Add(textAgentFilter);

            textAgentFilter = ((CYDETOR.TelroNex.SearchFilter.SearchElement)myCreditorTypeFilter).BuildReadableText(false);
            if (textAgentFilter.Length > 0)
                reportOptionText.Add(textAgentFilter);

            reportOptionText.Add(base.GetCancelledDocumentOptionText(myIsPrintCancelled));


            
            return reportOptionText;
        }

        /// <summary>
        /// Appends the localized sort choice and then the group choice after the base report
        /// options.
        /// </summary>
        protected override ArrayList GetReportOptionsText()
        {
            ArrayList reportOptionText = base.GetReportOptionsText();
            reportOptionText.Add(base.GetSortByText(CYDETOR.Localization.Localizer.GetString(myListingSortByOption)));
            reportOptionText.Add(base.GetGroupByText(CYDETOR.Localization.Localizer.GetString(myListingGroupByOption)));
            return reportOptionText;
        }
	}

    #endregion APRefundReportingCriteria
}
