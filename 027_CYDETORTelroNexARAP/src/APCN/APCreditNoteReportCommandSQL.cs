/*
 * Builds and runs the SQL Server queries behind credit note (APCN) searches and reports. The two
 * search methods turn a comma-separated column list into select expressions and add criteria,
 * per-user and date filters. They then fill a DataTable owned by the caller and tick again, by
 * DocKey, the rows that were ticked before. The report loaders fill format-string SQL with sort
 * and group fragments and a DocKey list. LoadListingReportData then fills master, detail and
 * journal tables into one DataSet and, when both journal tables are present, nets each
 * debit/credit pair. The connection string, timeouts and user filter come from the inherited
 * myDBSetting, and journal options from the myCriteria field.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.GL.JournalOfTransaction;

namespace CYDETOR.TelroNex.ARAP.APCN
{
    public class APCreditNoteReportCommandSQL : APCreditNoteReportCommand
    {
        #region Protected Methods
        /// <summary>
        /// Joins the date, currency, creditor, document, area and creditor-type filters with AND
        /// (MatchAll) and lets BuildSQL attach their parameters to cmd, so that same command must
        /// run the final query. The cancelled-flag condition comes after: IgnoreCancelled keeps
        /// only 'F' rows, Cancelled keeps only 'T' rows, and any other option adds nothing. The
        /// result is an empty string when no condition applies.
        /// </summary>
        protected string GetWhereSQL(APCreditNoteReportingCriteria reportingCriteria, SqlCommand cmd)
        {
            string strWhere = "";

            SearchCriteria c = new SearchCriteria();
            c.AddFilter(reportingCriteria.DateFilter);
            c.AddFilter(reportingCriteria.CurrencyFilter);
            c.AddFilter(reportingCriteria.CreditorFilter);
            c.AddFilter(reportingCriteria.DocumentFilter);
            c.AddFilter(reportingCriteria.AreaFilter);
            c.AddFilter(reportingCriteria.CreditorTypeFilter);
            c.MatchAll = true;

            string where = c.BuildSQL(cmd);
            if (where.Length > 0)
            {
                strWhere = where;
            }

            if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.IgnoreCancelled)
            {
                if (strWhere.Length > 0)
                {
                    strWhere += " And APCN.Cancelled = 'F' ";
                }
                else
                {
                    strWhere = " APCN.Cancelled = 'F' ";
                }
            }
            else if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
            {
                if (strWhere.Length > 0)
                {
                    strWhere += " And APCN.Cancelled = 'T' ";
                }
                else
                {
                    strWhere = " APCN.Cancelled = 'T' ";
                }
            }

            return strWhere;

        }
        #endregion

        #region Override Methods
        /// <summary>
        /// Runs the quick search into resultDataTable. columnName holds comma-separated result
        /// column names, and each is mapped to a select expression first. For example
        /// "DocNo,CompanyName,UnappliedAmount" becomes
        /// "APCN.DocNo,Creditor.CompanyName,(APCN.NetTotal - APCN.KnockOffAmt - APCN.RefundAmt) AS
        /// UnappliedAmount".
        /// </summary>
        public override void DocumentListingBasicSearch(APCreditNoteReportingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
            string[] list = columnName.Split(',');
            columnName = string.Empty;
            foreach (string c in list)
            {
                // CompanyName is read from the joined Creditor table, not from APCN.
                if (c.Trim() == "CompanyName")
                {
                    columnName += c.Replace(c, "Creditor." + c.Trim() + ",");
                    continue;
                }
                // Computed column: with NetTotal 100, KnockOffAmt 30 and RefundAmt 20, the
                // unapplied amount is 50.
                if (c.Trim() == "UnappliedAmount")
                {
                    columnName += "(APCN.NetTotal - APCN.KnockOffAmt - APCN.RefundAmt) AS UnappliedAmount,";
                    continue;
                }

                // User-defined fields are requested as APCN followed by the field name. They are
                // selected from APCN and aliased back to that prefixed name, so the result column
                // matches what the caller asked for.
                bool isUDFColumn = false;
                UDFUtil udfUtil = new UDFUtil(myDBSetting);
                foreach (UDFColumn col in udfUtil.GetUDF("APCN"))
                {
                    if ("APCN" + col.FieldName == c)
                    {
                        columnName += "APCN." + col.FieldName + " AS APCN" + col.FieldName + ",";
                        isUDFColumn = true;
                        break;
                    }
                }

                // Any other name is taken as a column of APCN.
                if (!isUDFColumn)
                {
                    columnName += c.Replace(c, "APCN." + c + ",");
                }
            }
            // Every mapped entry ends with a comma, so the last comma is removed.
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
                cmd.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                cmd.Connection = conn;

                string strWhere = GetWhereSQL(criteria, cmd);

                // With no criteria, the always-true WHERE (1=1) keeps the AND clauses appended
                // below valid. DocKey is added to the select list because the primary key and the
                // restoring of ticked rows read it.
                if (strWhere == string.Empty)
                {
                    strSQL = string.Format("SELECT {0}, DocKey FROM APCN LEFT OUTER JOIN Creditor ON (APCN.CreditorCode=Creditor.AccNo) WHERE (1=1)", columnName);
                }
                else
                {
                    strSQL = string.Format(DocumentStyleReportingBasicSearchSQL, columnName, strWhere);
                }

                // Per-user restriction on APCN rows, appended only when it is non-empty.
                string strUserWhere = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "APCN");
                if (strUserWhere.Length > 0)
                {
                    strSQL += " AND " + strUserWhere;
                }

                // The date range is always applied, through parameters that are added just before
                // the fill.
                strSQL += " AND DocDate >= @FromDate";
                strSQL += " AND DocDate <= @EndDate";

                cmd.CommandText = strSQL;
                SqlDataAdapter da = new SqlDataAdapter(cmd);

                long[] savedDocKeys = null;

                // When results are not kept, the table is emptied. Otherwise the DocKeys of rows
                // ticked in checkEditColumnName are saved so those rows can be ticked again after
                // the new rows are filled in.
                if (((SearchCriteria)criteria).KeepSearchResult == false)
                {
                    resultDataTable.Clear();
                }
                else if (checkEditColumnName.Length > 0)
                {
                    if (resultDataTable == null || resultDataTable.Rows.Count > 0)
                    {
                        DataRow[] rows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
                        savedDocKeys = new long[rows.Length];

                        for (int i = 0; i < rows.Length; i++)
                        {
                            savedDocKeys[i] = CYDETOR.Data.Convert.ToInt64(rows[i]["DocKey"]);
                        }
                    }
                }

                conn.Open();

                cmd.Parameters.AddWithValue("@FromDate", criteria.FromDate);
                cmd.Parameters.AddWithValue("@EndDate", criteria.ToDate);

                da.Fill(resultDataTable);

                // Set once, after the first fill has created the DocKey column; Rows.Find below
                // needs it.
                if (resultDataTable.PrimaryKey.Length == 0)
                {
                    resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };
                }

                // Only the default view is sorted; the rows themselves stay in fill order.
                if (criteria.SortBy == ListingSortByOption.DocNo)
                {
                    resultDataTable.DefaultView.Sort = "DocNo";
                }
                else
                {
                    resultDataTable.DefaultView.Sort = "DocDate";
                }

                // Saved keys whose document is not in the table after the fill are skipped.
                if (savedDocKeys != null)
                {
                    foreach (long key in savedDocKeys)
                    {
                        DataRow row = resultDataTable.Rows.Find(key);
                        if (row != null)
                        {
                            row[checkEditColumnName] = true;
                        }
                    }
                }
            }
            catch (SqlException ex)
            {
                // SQL errors go through the shared handler and are then rethrown. The finally
                // block closes the connection in either case.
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
        /// Uses the same column mapping and tick-restoring fill as DocumentListingBasicSearch. The
        /// filter comes from the advanced criteria, which can test detail-line columns, and no date
        /// range or sort is applied. DocKey is not added to the select list here, so it has to be
        /// among the requested columns for the primary key and the restore step to work.
        /// </summary>
        public override void AdvanceSearch(APCreditNoteAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
            string[] list = columnName.Split(',');
            columnName = string.Empty;
            foreach (string c in list)
            {
                if (c.Trim() == "CompanyName")
                {
                    columnName += c.Replace(c, "Creditor." + c.Trim() + ",");
                    continue;
                }
                if (c.Trim() == "UnappliedAmount")
                {
                    columnName += "(APCN.NetTotal - APCN.KnockOffAmt - APCN.RefundAmt) AS UnappliedAmount,";
                    continue;
                }

                bool isUDFColumn = false;
                UDFUtil udfUtil = new UDFUtil(myDBSetting);
                foreach (UDFColumn col in udfUtil.GetUDF("APCN"))
                {
                    if ("APCN" + col.FieldName == c)
                    {
                        columnName += "APCN." + col.FieldName + " AS APCN" + col.FieldName + ",";
                        isUDFColumn = true;
                        break;
                    }
                }

                if (!isUDFColumn)
                {
                    columnName += c.Replace(c, "APCN." + c + ",");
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
                cmd.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                cmd.Connection = conn;

                string sqlWhere = string.Empty;

                // BuildSQL returns the condition text and also adds its parameters to cmd.
                sqlWhere = criteria.BuildSQL(cmd);

                string strSQL;
                if (sqlWhere != string.Empty)
                {
                    // The condition runs in a subquery that joins the APCNDTL detail lines (alias
                    // B) and Creditor. Because documents are selected with IN, each credit note is
                    // returned once even when several of its lines match.
                    strSQL = string.Format("SELECT {0} FROM APCN LEFT OUTER JOIN Creditor ON (APCN.CreditorCode=Creditor.AccNo) WHERE APCN.DocKey IN (SELECT A.DocKey FROM APCN A LEFT OUTER JOIN APCNDTL B ON (B.DocKey = A.DocKey) LEFT OUTER JOIN Creditor ON (A.CreditorCode = Creditor.AccNo) WHERE {1}) ", columnName, sqlWhere);
                }
                else
                {
                    // Without a condition, the subquery returns every DocKey, so all credit notes
                    // are listed.
                    strSQL = string.Format("SELECT {0} FROM APCN LEFT OUTER JOIN Creditor ON (APCN.CreditorCode=Creditor.AccNo) WHERE APCN.DocKey IN (SELECT A.DocKey FROM APCN A LEFT OUTER JOIN APCNDTL B ON (B.DocKey = A.DocKey) LEFT OUTER JOIN Creditor ON (A.CreditorCode = Creditor.AccNo)) ", columnName);
                }

                // Both query forms end in a WHERE condition, so the user filter can be appended
                // with AND.
                string strUserWhere = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "APCN");
                if (strUserWhere.Length > 0)
                {
                    strSQL += " AND " + strUserWhere;
                }

                cmd.CommandText = strSQL;
                SqlDataAdapter da = new SqlDataAdapter(cmd);

                long[] savedDocKeys = null;

                if (criteria.KeepSearchResult == false)
                {
                    resultDataTable.Clear();
                }
                else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                {
                    DataRow[] rows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
                    savedDocKeys = new long[rows.Length];

                    for (int i = 0; i < rows.Length; i++)
                    {
                        savedDocKeys[i] = CYDETOR.Data.Convert.ToInt64(rows[i]["DocKey"]);
                    }
                }

                conn.Open();
                da.Fill(resultDataTable);

                if (resultDataTable.PrimaryKey.Length == 0)
                {
                    resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };
                }

                if (savedDocKeys != null)
                {
                    foreach (long key in savedDocKeys)
                    {
                        DataRow row = resultDataTable.Rows.Find(key);
                        if (row != null)
                        {
                            row[checkEditColumnName] = true;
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
        /// Fills a DataSet over one connection and one command, changing only CommandText between
        /// fills. The master query always runs. The detail, journal detail and journal summary
        /// queries run only when their SQL is non-empty, and each fills its own named table.
        /// Callers pass an empty string, not null, to skip a table, because Length is read on every
        /// argument.
        /// </summary>
        private DataSet LoadListingReportData(string sqlMaster, string sqlDetail, string sqlGLDetail, string sqlGLSummary)
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                DataSet ds = new DataSet();

                conn.Open();
                SqlCommand cmd = new SqlCommand(sqlMaster, conn);
                cmd.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;

                SqlDataAdapter da = new SqlDataAdapter(cmd);

                da.Fill(ds, MasterTableName);


                if (sqlDetail.Length > 0)
                {
                    cmd.CommandText = sqlDetail;
                    da.Fill(ds, DetailTableName);
                }

                if (sqlGLDetail.Length > 0)
                {
                    cmd.CommandText = sqlGLDetail;
                    da.Fill(ds, GLDetailTableName);
                }

                if (sqlGLSummary.Length > 0)
                {
                    cmd.CommandText = sqlGLSummary;
                    da.Fill(ds, GLSummaryTableName);
                }

                // Switching to control accounts needs the summary table, so it runs only when that
                // query was given and the criteria ask for it.
                if (myCriteria != null && myCriteria.ShowControlAccount && sqlGLSummary.Length > 0)
                {
                    JournalOfTransactionHelper jotHelper = new JournalOfTransactionHelper(myDBSetting);
                    jotHelper.ChangeToControlAccount(ds.Tables[GLSummaryTableName]);
                }

                // RearrangeDebitAndCredit reads both journal tables, so it runs only when both
                // were filled.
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
        /// Designer sample data: the master format gets empty sort and group fragments, and no
        /// journal queries are passed, so only the master and detail tables are built.
        /// </summary>
        protected override DataSet LoadDesignerReportData()
        {
            string designerData = string.Format(LoadDesignDocumentListingReportMasterDataSQL, "", "");
            return LoadListingReportData(designerData, LoadDesignDocumentListingReportDetailDataSQL, "", "");
        }

        /// <summary>
        /// Designer data for the listing layout, sorted by date and grouped by creditor code. The
        /// journal tables are built from the first 100 DocKeys of vAPCreditNote. Without criteria,
        /// transaction description, project and department are all included.
        /// </summary>
        protected override DataSet LoadDocumentListingReportDesignerData()
        {
            // SQL Server style 112 turns the date into yyyymmdd text, so text order matches date
            // order.
            string specializeMasterSortIDSQL = ", convert(nvarchar(10),vAPCreditNote.DocDate,112) AS SortID ";
            string specializeMasterGroupSQL = ",vAPCreditNote.CreditorCode AS GroupID, 'Creditor Code' AS GroupIDName, vAPCreditNote.CreditorCode AS GroupIDDisplay, vAPCreditNote.CreditorCompanyName AS GroupIDDescription ";

            string designerMasterData = string.Format(LoadDesignDocumentListingReportMasterDataSQL, specializeMasterSortIDSQL, specializeMasterGroupSQL);
            if (myCriteria == null)
            {
                return LoadListingReportData(designerMasterData,
                                             LoadDesignDocumentListingReportDetailDataSQL,
                                             JournalOfTransactionHelper.GetDetailSQL(true, true, true, "PC", "SELECT TOP 100 DocKey FROM vAPCreditNote ORDER BY DocKey"),
                                             JournalOfTransactionHelper.GetSummarySQL("PC", "SELECT TOP 100 DocKey FROM vAPCreditNote ORDER BY DocKey"));
            }
            return LoadListingReportData(designerMasterData,
                                         LoadDesignDocumentListingReportDetailDataSQL,
                                         JournalOfTransactionHelper.GetDetailSQL(myCriteria.IsShowTransactionDescription, myCriteria.IsShowProject, myCriteria.IsShowDepartment, "PC", "SELECT TOP 100 DocKey FROM vAPCreditNote ORDER BY DocKey"),
                                         JournalOfTransactionHelper.GetSummarySQL("PC", "SELECT TOP 100 DocKey FROM vAPCreditNote ORDER BY DocKey"));
        }

        /// <summary>
        /// Builds the listing for the documents named by docKeys, text that is placed into the
        /// master, detail and journal queries; it is a single key when called from LoadReportData.
        /// Journal options come from the myCriteria field, while sort and group come from the
        /// criteria parameter. When criteria is null, both fragments stay empty.
        /// </summary>
        protected override DataSet LoadDocumentListingReportData(string docKeys, APCreditNoteReportingCriteria criteria)
        {
            string masterSQL = LoadDocumentListingReportMasterDataSQL;
            string detailSQL = LoadDocumentListingReportDetailDataSQL;


            string glDetailSQL = "";
            if (myCriteria != null)
            {
                glDetailSQL = JournalOfTransactionHelper.GetDetailSQL(myCriteria.IsShowTransactionDescription, myCriteria.IsShowProject, myCriteria.IsShowDepartment, "PC", docKeys);
            }
            else
            {
                glDetailSQL = JournalOfTransactionHelper.GetDetailSQL(false, false, false, "PC", docKeys);
            }

            string glSummarySQL = JournalOfTransactionHelper.GetSummarySQL("PC", docKeys);

            string specializeMasterSortIDSQL = "";
            string specializeMasterGroupSQL = "";
            if (criteria != null)
            {
                // Any sort option other than DocNo or DocDate leaves SortID out of the master
                // query.
                if (criteria.SortBy == ListingSortByOption.DocNo)
                {
                    specializeMasterSortIDSQL = ",vAPCreditNote.DocNo AS SortID";
                }
                else if (criteria.SortBy == ListingSortByOption.DocDate)
                {
                    specializeMasterSortIDSQL = ", convert(nvarchar(10),vAPCreditNote.DocDate,112) AS SortID ";
                }

                // Each grouping option fills the same four columns (GroupID, GroupIDName,
                // GroupIDDisplay, GroupIDDescription), so one report layout works with any of
                // them. NoGroup fills them with empty strings.
                if (criteria.GroupBy == ListingGroupByOption.NoGroup)
                {
                    specializeMasterGroupSQL = ",'' AS GroupID, '' AS GroupIDName, '' AS GroupIDDisplay, '' AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == ListingGroupByOption.CreditorCode)
                {
                    specializeMasterGroupSQL = ",vAPCreditNote.CreditorCode AS GroupID, 'Creditor Code' AS GroupIDName, vAPCreditNote.CreditorCode AS GroupIDDisplay, vAPCreditNote.CreditorCompanyName AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == ListingGroupByOption.CreditorType)
                {
                    specializeMasterGroupSQL = ",vAPCreditNote.CreditorType AS GroupID, 'Creditor Type' AS GroupIDName, vAPCreditNote.CreditorType AS GroupIDDisplay, vAPCreditNote.CreditorTypeDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == ListingGroupByOption.Currency)
                {
                    specializeMasterGroupSQL = ",vAPCreditNote.CurrencyCode AS GroupID, 'Currency Code' AS GroupIDName, vAPCreditNote.CurrencyCode AS GroupIDDisplay, vAPCreditNote.CurrencyWord AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == ListingGroupByOption.Area)
                {
                    specializeMasterGroupSQL = ",vAPCreditNote.CreditorAreaCode AS GroupID, 'Area Code' AS GroupIDName, vAPCreditNote.CreditorAreaCode AS GroupIDDisplay, vAPCreditNote.CreditorAreaDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == ListingGroupByOption.Date)
                {
                    // GroupID is yyyymmdd. The display pads day and month to two digits and joins
                    // them with the year, and the description puts slashes between them. So day 5
                    // of month 3 shows as 05, 03, then the year.
                    specializeMasterGroupSQL = ",convert(nvarchar(10),vAPCreditNote.DocDate,112) AS GroupID, 'Date' AS GroupIDName, (case when (day(vAPCreditNote.DocDate) < 10) then '0' + cast(day(vAPCreditNote.DocDate) as varchar(2)) else cast(day(vAPCreditNote.DocDate) as varchar(2))end  + case when (month(vAPCreditNote.DocDate) < 10) then '0' + cast(month(vAPCreditNote.DocDate) as varchar(2)) else cast(month(vAPCreditNote.DocDate) as varchar(2)) end + cast(year(vAPCreditNote.DocDate) as varchar(4))) AS GroupIDDisplay, 'Group By ' + (case when (day(vAPCreditNote.DocDate) < 10) then '0' + cast(day(vAPCreditNote.DocDate) as varchar(2)) else cast(day(vAPCreditNote.DocDate) as varchar(2))end +'/'+ case when (month(vAPCreditNote.DocDate) < 10) then '0' + cast(month(vAPCreditNote.DocDate) as varchar(2)) else cast(month(vAPCreditNote.DocDate) as varchar(2)) end +'/'+ cast(year(vAPCreditNote.DocDate) as varchar(4))) As GroupIDDescription ";
                }
                else if (criteria.GroupBy == ListingGroupByOption.Month)
                {
                    // Cutting the style 112 text to six characters gives yyyymm as GroupID; the
                    // display shows the month name and the year.
                    specializeMasterGroupSQL = ",convert(nvarchar(6),vAPCreditNote.DocDate,112) AS GroupID, 'Month' AS GroupIDName, DateName(mm,vAPCreditNote.DocDate) + ' '+ cast(year(vAPCreditNote.DocDate) as varchar(4)) AS GroupIDDisplay, 'Group By ' + DateName(mm,vAPCreditNote.DocDate) + ' '+ cast(year(vAPCreditNote.DocDate) as varchar(4)) AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == ListingGroupByOption.Year)
                {
                    // Four characters of style 112 give the year.
                    specializeMasterGroupSQL = ",convert(nvarchar(4),vAPCreditNote.DocDate,112) AS GroupID, 'Year' AS GroupIDName, convert(nvarchar(4),vAPCreditNote.DocDate,112) AS GroupIDDisplay, 'Group By ' + convert(nvarchar(4),vAPCreditNote.DocDate,112) AS GroupIDDescription ";
                }

            }

            // The master format takes the sort fragment, the group fragment and docKeys, in that
            // order. The detail format takes only docKeys.
            masterSQL = string.Format(masterSQL, specializeMasterSortIDSQL, specializeMasterGroupSQL, docKeys);
            detailSQL = string.Format(detailSQL, docKeys);

            return LoadListingReportData(masterSQL, detailSQL, glDetailSQL, glSummarySQL);
        }

        /// <summary>
        /// A single document goes through the listing path with null criteria, so it gets no sort
        /// or group columns.
        /// </summary>
        protected override DataSet LoadReportData(long docKey)
        {
            return LoadDocumentListingReportData(docKey.ToString(), null);
        }

        #region Rearrange Debit And Credit
        /// <summary>
        /// Nets a debit/credit column pair onto one side. For example, DR 100 and CR 30 give DR 70
        /// with CR empty, and DR 30 and CR 100 give CR 70 with DR empty. Equal amounts set both to
        /// DBNull.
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
        /// Journal detail rows carry original, home and plain DR/CR pairs, while summary rows carry
        /// only the home pair. EndEdit commits each row's changes.
        /// </summary>
        private void RearrangeDebitAndCredit(DataSet ds)
        {
            foreach (DataRow r in ds.Tables[GLDetailTableName].Rows)
            {
                RearrangeDebitAndCreditRow(r, "OrgDR", "OrgCR");
                RearrangeDebitAndCreditRow(r, "HomeDR", "HomeCR");
                RearrangeDebitAndCreditRow(r, "DR", "CR");
                r.EndEdit();
            }

            foreach (DataRow r in ds.Tables[GLSummaryTableName].Rows)
            {
                RearrangeDebitAndCreditRow(r, "HomeDR", "HomeCR");
                r.EndEdit();
            }
        }
        #endregion
        /// <summary>
        /// The SQL text receives dtlKey through its {0} placeholder. The knock-off document type
        /// and the document key go in as named parameters, and the rows load into the caller's
        /// table.
        /// </summary>
        protected override void GetAPCNKnockOffData(string sqlCmdText, string knockOffDocType, long docKey, long dtlKey, DataTable table)
        {
            sqlCmdText = string.Format(sqlCmdText, dtlKey);
            SqlParameter[] parms = new SqlParameter[]
                                       {
                                           new SqlParameter("@KnockOffDocType", knockOffDocType),
                                           new SqlParameter("@DocKey", docKey)
                                       };


            myDBSetting.LoadDataTable(table, sqlCmdText, false, parms);
        }
        #endregion

        #region Constructors
        #endregion
    }
}
