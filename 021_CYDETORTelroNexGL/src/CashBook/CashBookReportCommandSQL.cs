/*
 * Implements the cash book report command against SQL Server. The two search methods turn filter
 * criteria into one SELECT over the CB header table and fill a caller-supplied DataTable. They
 * choose a join shape from the aliases found in the filter text, and they keep rows and
 * multi-select ticks from earlier searches when asked. The remaining overrides load General Ledger
 * detail and summary rows, knock-off rows, and report DataSets read from cash book views for
 * chosen document keys. They also fetch one debtor, creditor or deposit address row. All methods
 * share the inherited myDBSetting and myCriteria, and myGeneralSetting is refreshed by the
 * searches and the array-based report load.
 */
using System;
using System.Globalization;
using System.Data.SqlClient;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.GL.JournalOfTransaction;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.GL.CashBook
{
    /// <summary>
    /// Each query goes through the inherited myDBSetting or a SqlConnection opened from its
    /// connection string. Report table names come from inherited constants such as CB_TABLENAME, so
    /// a DataSet built here uses the names the base class expects.
    /// </summary>
    public class CashBookReportCommandSQL : CashBookReportCommand
    {
        /// <summary>
        /// Re-fetched with GetOrCreate at the start of BasicSearch, AdvanceSearch and
        /// LoadReportDataSource(long[]), and read only for SearchCommandTimeout. Between calls it
        /// holds whatever the last of those methods fetched.
        /// </summary>
        protected CYDETOR.TelroNex.Settings.GeneralSetting myGeneralSetting;

        /// <summary>
        /// Fills resultTable with CB header rows matching myCriteria and returns resultTable's row
        /// count. columnSQL is spliced into the SELECT list and must include DocKey, because DocKey
        /// becomes the primary key after the first fill. MultiSelectColumnName names a boolean
        /// column whose ticks survive a search that keeps earlier results.
        /// </summary>
        public override int BasicSearch(string columnSQL, DataTable resultTable, string MultiSelectColumnName)
        {
            // The outer query reads CB rows whose DocKey appears in an inner joined query, so a
            // document with several matching detail lines still yields one header row. The inner
            // query's closing parenthesis is appended only after its WHERE clauses are added.
            string tableBSQL = "SELECT {0} FROM CB A WHERE DocKey IN (SELECT A.DocKey FROM CB A LEFT OUTER JOIN CBDTL B ON (A.DocKey=B.DocKey)";
            // Same shape as tableBSQL, but the inner query joins the payment detail table under
            // alias C.
            string tableCSQL = "SELECT {0} FROM CB A WHERE DocKey IN (SELECT A.DocKey FROM CB A LEFT OUTER JOIN CBPaymentDTL C ON (A.DocKey=C.DocKey)";
            // Joins both detail tables in the inner query, for filters that mention both aliases.
            string tableBCSQL = "SELECT {0} FROM CB A WHERE DocKey IN (SELECT A.DocKey FROM CB A LEFT OUTER JOIN CBDTL B ON (A.DocKey=B.DocKey) LEFT OUTER JOIN CBPaymentDTL C  ON (A.DocKey=C.DocKey)";
            // Plain header query with no subquery, used when the filter text mentions neither
            // detail alias. No closing parenthesis is added in this case.
            string tableASQL = "SELECT {0} FROM CB A";

            // Fetched before the connection opens, because the timeout must be on the command
            // before it runs.
            myGeneralSetting = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting);
            // The finally block closes and disposes this connection whether the search returns or
            // throws.
            SqlConnection myConnection = new SqlConnection(myDBSetting.ConnectionString);

            try
            {
                myConnection.Open();
                SqlCommand myCmd = new SqlCommand();
                myCmd.Connection = myConnection;
                // Applies the configured search timeout to both the command and the adapter fill
                // that later runs through it.
                myCmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;

                // Combines the currency, document and payment method filters of myCriteria into
                // one criteria object so BuildSQL emits one WHERE fragment for all three.
                SearchCriteria criteria = new SearchCriteria();
                criteria.AddFilter(myCriteria.CurrencyFilter);
                criteria.AddFilter(myCriteria.DocumentFilter);
                criteria.AddFilter(myCriteria.PaymentMethodFilter);

                // Set before BuildSQL so the generated text reflects it.
                criteria.MatchAll = true;
                // BuildSQL receives myCmd, so any parameters it needs are attached to the same
                // command that later runs. The returned text may be empty, and each branch below
                // checks its length before adding WHERE.
                string headerSQL = criteria.BuildSQL(myCmd);

                // Stays empty for any VoucherTypeOption other than the two handled here, and then
                // no DocType clause is added at all.
                string voucherTypeSQL = "";
                if (myCriteria.VoucherTypeOption == VoucherType.OfficialReceipt)
                {
                    voucherTypeSQL = " A.DocType = 'OR'";
                }
                else if (myCriteria.VoucherTypeOption == VoucherType.PaymentVoucher)
                {
                    voucherTypeSQL = " A.DocType = 'PV'";
                }

                // Stays empty for any other option, so cancelled and uncancelled documents are
                // both returned.
                string printCancelledSQL = "";
                if (myCriteria.IsPrintCancelled == CancelledDocumentOption.PrintCancelled)
                {
                    printCancelledSQL = " A.Cancelled = 'T' ";
                }
                else if (myCriteria.IsPrintCancelled == CancelledDocumentOption.DoNotPrintCancelled)
                {
                    printCancelledSQL = " A.Cancelled = 'F' ";
                }

                // Both bounds are inclusive. This text is never empty, so the check before it is
                // appended always passes and every basic search is limited by date.
                string dateFilterSQL = " A.DocDate >= @FromDate AND A.DocDate <= @ToDate ";

                // Dates travel as parameters on myCmd, matching the @FromDate and @ToDate names in
                // dateFilterSQL.
                myCmd.Parameters.AddWithValue("@FromDate", myCriteria.FromDate);
                myCmd.Parameters.AddWithValue("@ToDate", myCriteria.ToDate);

                // User-based restriction on alias A. An empty result means no restriction, and the
                // branches below then skip it.
                string allowToViewOwnDocSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "A");
                // Receives myCmd as well, so any parameters this fragment needs land on the
                // running command. It refers to the two detail tables by name.
                string documentFilteredByAccNoDetailSQL = CYDETOR.TelroNex.SQLHelper.BuildDocumentFilterByAccNoDetailSQL(myCmd, myDBSetting, "A", "CBDTL", "CBPaymentDTL");

                // The join is chosen by a substring test on the generated filter text. "B." alone
                // selects the CBDTL subquery, "C." alone the payment detail subquery, both selects
                // the double join, and neither selects the plain header query.
                if (headerSQL.IndexOf("B.") >= 0 && headerSQL.IndexOf("C.") < 0)
                {
                    myCmd.CommandText = string.Format(tableBSQL, columnSQL);
                    if (headerSQL.Length > 0)
                    {
                        // Parentheses keep any OR inside the filter from binding with the AND
                        // clauses appended after it.
                        myCmd.CommandText += " WHERE (" + headerSQL + ")";
                    }
                    // Uses AND if a WHERE has already been written, otherwise starts the WHERE
                    // itself.
                    if (allowToViewOwnDocSQL.Length > 0)
                    {
                        if (headerSQL.Length > 0)
                            myCmd.CommandText += " AND " + allowToViewOwnDocSQL;
                        else
                            myCmd.CommandText += " WHERE " + allowToViewOwnDocSQL;
                    }
                    // Starts with AND when either earlier clause was written, so exactly one WHERE
                    // precedes it.
                    if (documentFilteredByAccNoDetailSQL.Length > 0)
                    {
                        if (headerSQL.Length > 0 || allowToViewOwnDocSQL.Length > 0)
                            myCmd.CommandText += " AND " + documentFilteredByAccNoDetailSQL;
                        else
                            myCmd.CommandText += " WHERE " + documentFilteredByAccNoDetailSQL;
                    }
                    // Closes the IN subquery opened in tableBSQL. The voucher type, cancelled and
                    // date clauses appended later therefore apply to the outer CB row, where alias
                    // A is the outer header.
                    myCmd.CommandText += ")";
                }
                else if (headerSQL.IndexOf("C.") >= 0 && headerSQL.IndexOf("B.") < 0)
                {
                    // Same assembly as the CBDTL branch, using the payment detail subquery.
                    myCmd.CommandText = string.Format(tableCSQL, columnSQL);
                    if (headerSQL.Length > 0)
                    {
                        myCmd.CommandText += " WHERE (" + headerSQL + ")";
                    }
                    if( allowToViewOwnDocSQL.Length >0 ){
                        if (headerSQL.Length > 0)
                            myCmd.CommandText += " AND " + allowToViewOwnDocSQL;
                        else
                            myCmd.CommandText += " WHERE " + allowToViewOwnDocSQL;
                    }
                    if (documentFilteredByAccNoDetailSQL.Length > 0)
                    {
                        if (headerSQL.Length > 0 || allowToViewOwnDocSQL.Length > 0)
                            myCmd.CommandText += " AND " + documentFilteredByAccNoDetailSQL;
                        else
                            myCmd.CommandText += " WHERE " + documentFilteredByAccNoDetailSQL;
                    }
                    // Closes the payment detail subquery so later clauses filter the outer query.
                    myCmd.CommandText += ")";
                }
                else if (headerSQL.IndexOf("B.") >= 0 && headerSQL.IndexOf("C.") >= 0)
                {
                    // Both detail tables are joined in the inner query, and the same clause order
                    // follows.
                    myCmd.CommandText = string.Format(tableBCSQL, columnSQL);
                    if (headerSQL.Length > 0)
                    {
                        myCmd.CommandText += " WHERE (" + headerSQL + ")";
                    }
                    if (allowToViewOwnDocSQL.Length > 0) {
                        if (headerSQL.Length > 0)
                            myCmd.CommandText += " AND " + allowToViewOwnDocSQL;
                        else
                            myCmd.CommandText += " WHERE " + allowToViewOwnDocSQL;
                    }
                    if (documentFilteredByAccNoDetailSQL.Length > 0)
                    {
                        if (headerSQL.Length > 0 || allowToViewOwnDocSQL.Length > 0)
                            myCmd.CommandText += " AND " + documentFilteredByAccNoDetailSQL;
                        else
                            myCmd.CommandText += " WHERE " + documentFilteredByAccNoDetailSQL;
                    }
                    // Closes the double-join subquery.
                    myCmd.CommandText += ")";
                }
                else
                {
                    // No subquery here, so no closing parenthesis is needed and every later clause
                    // filters CB directly.
                    myCmd.CommandText = string.Format(tableASQL, columnSQL);
                    if (headerSQL.Length > 0)
                    {
                        myCmd.CommandText += " WHERE (" + headerSQL + ")";
                    }
                    else
                    {
                        // A true placeholder so each later clause can start with AND whether or
                        // not a header filter exists.
                        myCmd.CommandText += " WHERE (1=1) ";
                    }
                    // Unlike the joined branches, no WHERE check is needed here, because a WHERE
                    // is always present by now.
                    if (allowToViewOwnDocSQL.Length > 0)
                    {
                        myCmd.CommandText += " AND " + allowToViewOwnDocSQL;
                    }
                    if (documentFilteredByAccNoDetailSQL.Length > 0)
                    {
                        myCmd.CommandText += " AND " + documentFilteredByAccNoDetailSQL;
                    }
                }
                // These three clauses are appended after whichever branch ran, outside any
                // subquery.
                if (voucherTypeSQL.Length > 0)
                {
                    myCmd.CommandText += " AND (" + voucherTypeSQL + ")";
                }
                if (printCancelledSQL.Length > 0)
                {
                    myCmd.CommandText += " AND (" + printCancelledSQL + ")";
                }
                // Each clause is wrapped in its own parentheses before joining with AND.
                if (dateFilterSQL.Length > 0)
                {
                    myCmd.CommandText += " AND (" + dateFilterSQL + ")";
                }

                // The adapter uses myCmd and its connection, which is already open here.
                SqlDataAdapter mySA = new SqlDataAdapter(myCmd);

                // Stays null unless earlier ticks must be restored after the fill.
                long[] multiSelectKeys = null;
                // Casting myCriteria to SearchCriteria throws InvalidCastException if myCriteria
                // is not that type or a subclass.
                if (!((SearchCriteria)myCriteria).KeepSearchResult)
                {
                    // Without KeepSearchResult, earlier rows are removed and the table ends up
                    // holding only this search's results.
                    resultTable.Clear();
                }
                else
                {
                    // Ticks are recorded only when a column name is given, the table already has
                    // rows, and that column exists. Example: three kept rows with two ticked
                    // produce a two-element key array.
                    if (MultiSelectColumnName.Length > 0 && resultTable.Rows.Count > 0 && resultTable.Columns[MultiSelectColumnName] != null)
                    {
                        // The column name is inserted raw into a DataTable filter expression that
                        // selects the rows whose tick is true.
                        DataRow[] rows = resultTable.Select(string.Format("{0} = true", MultiSelectColumnName));
                        multiSelectKeys = new long[rows.Length];
                        for (int i = 0; i < rows.Length; i++)
                        {
                            // Reads each ticked row's DocKey so the tick can be found again after
                            // the fill.
                            multiSelectKeys[i] = CYDETOR.Data.Convert.ToInt64(rows[i]["DocKey"]);
                        }
                    }
                }

                // When the table already has its DocKey primary key, rows returned with an
                // existing key refresh that row instead of adding a duplicate. New keys are
                // appended.
                mySA.Fill(resultTable);

                // Set only after the first fill, when the DocKey column exists. Later searches
                // into the same table then merge by key, and Rows.Find below depends on it.
                if (resultTable.PrimaryKey.Length == 0)
                {
                    resultTable.PrimaryKey = new DataColumn[] { resultTable.Columns["DocKey"] };
                }

                // Re-applies the recorded ticks by DocKey. A key whose row is no longer in the
                // table is skipped.
                if (multiSelectKeys != null)
                {
                    foreach (long key in multiSelectKeys)
                    {
                        DataRow row = resultTable.Rows.Find(key);
                        if (row != null)
                        {
                            row[MultiSelectColumnName] = true;
                        }
                    }
                }

                // The count covers every row in the table, including rows kept from earlier
                // searches, not just those this query returned.
                return resultTable.Rows.Count;
            }
            catch (SqlException e)
            {
                // The handler sees the error first, and the bare throw then rethrows the original
                // exception with its stack trace.
                DataError.HandleSqlException(e);
                throw;
            }
            finally
            {
                // Runs on success and failure alike, so the connection opened in this method never
                // outlives it.
                myConnection.Close();
                myConnection.Dispose();
            }
        }

        /// <summary>
        /// Works like BasicSearch, except the whole filter comes from the passed criteria and the
        /// voucher type, cancelled and date clauses are not added. KeepSearchResult is read from
        /// that criteria, not from myCriteria.
        /// </summary>
        public override int AdvanceSearch(AdvancedCashBookCriteria criteria, string columnSQL, DataTable resultTable, string multiSelectColumnName)
        {
            // Same four query templates as BasicSearch, and the inner queries in the first three
            // stay open until their clauses are appended.
            string tableBSQL = "SELECT {0} FROM CB A WHERE DocKey IN (SELECT A.DocKey FROM CB A LEFT OUTER JOIN CBDTL B ON (A.DocKey=B.DocKey)";
            string tableCSQL = "SELECT {0} FROM CB A WHERE DocKey IN (SELECT A.DocKey FROM CB A LEFT OUTER JOIN CBPaymentDTL C ON (A.DocKey=C.DocKey)";
            string tableBCSQL = "SELECT {0} FROM CB A WHERE DocKey IN (SELECT A.DocKey FROM CB A LEFT OUTER JOIN CBDTL B ON (A.DocKey=B.DocKey) LEFT OUTER JOIN CBPaymentDTL C ON (A.DocKey=C.DocKey)";
            string tableASQL = "SELECT {0} FROM CB A";

            // The connection is closed and disposed in the finally block below.
            SqlConnection myConnection = new SqlConnection(myDBSetting.ConnectionString);
            myGeneralSetting = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting);

            try
            {
                myConnection.Open();
                SqlCommand myCmd = new SqlCommand();
                myCmd.Connection = myConnection;
                myCmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;

                // The passed criteria writes the filter text and adds its parameters to myCmd. Its
                // text decides the join branch exactly as in BasicSearch.
                string headerSQL = criteria.BuildSQL(myCmd);
                // Same user-based and account-detail fragments as BasicSearch, both written for
                // alias A.
                string allowToViewOwnDocSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "A");
                string documentFilteredByAccNoDetailSQL = CYDETOR.TelroNex.SQLHelper.BuildDocumentFilterByAccNoDetailSQL(myCmd, myDBSetting, "A", "CBDTL", "CBPaymentDTL");

                // Substring test for the detail aliases, using the same rule as BasicSearch.
                if (headerSQL.IndexOf("B.") >= 0 && headerSQL.IndexOf("C.") < 0)
                {
                    myCmd.CommandText = string.Format(tableBSQL, columnSQL, allowToViewOwnDocSQL);
                    if (headerSQL.Length > 0)
                    {
                        myCmd.CommandText += " WHERE (" + headerSQL + ")";
                    }
                    if (allowToViewOwnDocSQL.Length > 0)
                    {
                        if (headerSQL.Length > 0)
                            myCmd.CommandText += " AND " + allowToViewOwnDocSQL;
                        else
                            myCmd.CommandText += " WHERE " + allowToViewOwnDocSQL;
                    }
                    if (documentFilteredByAccNoDetailSQL.Length > 0)
                    {
                        if (headerSQL.Length > 0 || allowToViewOwnDocSQL.Length > 0)
                            myCmd.CommandText += " AND " + documentFilteredByAccNoDetailSQL;
                        else
                            myCmd.CommandText += " WHERE " + documentFilteredByAccNoDetailSQL;
                    }
                    // Closes the inner query, and nothing is appended after it in this method.
                    myCmd.CommandText += ")";
                }
                else if (headerSQL.IndexOf("C.") >= 0 && headerSQL.IndexOf("B.") < 0)
                {
                    myCmd.CommandText = string.Format(tableCSQL, columnSQL, allowToViewOwnDocSQL);
                    if (headerSQL.Length > 0)
                    {
                        myCmd.CommandText += " WHERE (" + headerSQL + ")";
                    }
                    if (allowToViewOwnDocSQL.Length > 0)
                    {
                        if (headerSQL.Length > 0)
                            myCmd.CommandText += " AND " + allowToViewOwnDocSQL;
                        else
                            myCmd.CommandText += " WHERE " + allowToViewOwnDocSQL;
                    }
                    if (documentFilteredByAccNoDetailSQL.Length > 0)
                    {
                        if (headerSQL.Length > 0 || allowToViewOwnDocSQL.Length > 0)
                            myCmd.CommandText += " AND " + documentFilteredByAccNoDetailSQL;
                        else
                            myCmd.CommandText += " WHERE " + documentFilteredByAccNoDetailSQL;
                    }
                    myCmd.CommandText += ")";
                }
                else if (headerSQL.IndexOf("B.") >= 0 && headerSQL.IndexOf("C.") >= 0)
                {
                    myCmd.CommandText = string.Format(tableBCSQL, columnSQL, allowToViewOwnDocSQL);
                    if (headerSQL.Length > 0)
                    {
                        myCmd.CommandText += " WHERE (" + headerSQL + ")";
                    }
                    if (allowToViewOwnDocSQL.Length > 0)
                    {
                        if (headerSQL.Length > 0)
                            myCmd.CommandText += " AND " + allowToViewOwnDocSQL;
                        else
                            myCmd.CommandText += " WHERE " + allowToViewOwnDocSQL;
                    }
                    if (documentFilteredByAccNoDetailSQL.Length > 0)
                    {
                        if (headerSQL.Length > 0 || allowToViewOwnDocSQL.Length > 0)
                            myCmd.CommandText += " AND " + documentFilteredByAccNoDetailSQL;
                        else
                            myCmd.CommandText += " WHERE " + documentFilteredByAccNoDetailSQL;
                    }
                    myCmd.CommandText += ")";
                }
                else
                {
                    // Plain header query when the filter mentions neither detail alias.
                    myCmd.CommandText = string.Format(tableASQL, columnSQL);
                    if (headerSQL.Length > 0)
                    {
                        myCmd.CommandText += " WHERE (" + headerSQL + ")";
                    }
                    else
                    {
                        // Placeholder so the fragments below can always begin with AND.
                        myCmd.CommandText += " WHERE (1=1) ";
                    }

                    if (allowToViewOwnDocSQL.Length > 0)
                    {
                        myCmd.CommandText += " AND " + allowToViewOwnDocSQL;
                    }
                    if (documentFilteredByAccNoDetailSQL.Length > 0)
                    {
                        myCmd.CommandText += " AND " + documentFilteredByAccNoDetailSQL;
                    }
                }
                // Wraps the finished command. The connection is open, and the finally block closes
                // it.
                SqlDataAdapter mySA = new SqlDataAdapter(myCmd);

                long[] multiSelectKeys = null;
                // Clears earlier rows unless this criteria asks to keep them.
                if (!criteria.KeepSearchResult)
                {
                    resultTable.Clear();
                }
                else
                {
                    // Records ticked DocKeys under the same conditions as BasicSearch.
                    if (multiSelectColumnName.Length > 0 && resultTable.Rows.Count > 0 && resultTable.Columns[multiSelectColumnName] != null)
                    {
                        DataRow[] rows = resultTable.Select(string.Format("{0} = true", multiSelectColumnName));
                        multiSelectKeys = new long[rows.Length];
                        for (int i = 0; i < rows.Length; i++)
                        {
                            multiSelectKeys[i] = CYDETOR.Data.Convert.ToInt64(rows[i]["DocKey"]);
                        }
                    }
                }

                // Merges by DocKey when the primary key already exists, otherwise appends.
                mySA.Fill(resultTable);
                // DocKey becomes the key on the first fill, which Rows.Find below relies on.
                if (resultTable.PrimaryKey.Length == 0)
                {
                    resultTable.PrimaryKey = new DataColumn[] { resultTable.Columns["DocKey"] };
                }

                // Restores ticks on rows that are still present.
                if (multiSelectKeys != null)
                {
                    foreach (long key in multiSelectKeys)
                    {
                        DataRow row = resultTable.Rows.Find(key);
                        if (row != null)
                        {
                            row[multiSelectColumnName] = true;
                        }
                    }
                }

                // Total rows now in the table, kept rows included.
                return resultTable.Rows.Count;
            }
            catch (SqlException e)
            {
                // Passes the error to the shared handler, then rethrows it unchanged.
                DataError.HandleSqlException(e);
                throw;
            }
            finally
            {
                myConnection.Close();
                myConnection.Dispose();
            }
        }

        /// <summary>
        /// Loads the General Ledger detail lines posted by one source document into table, then
        /// hands the table to NormalizeDRCR. The WHERE clause is inserted between the select and
        /// group-by fragments, so the select text must end where a WHERE can follow.
        /// </summary>
        protected override void GetGLDTLData(string sourceType, long sourceKey, DataTable table)
        {
            // Source type and key go in as parameters, not as text.
            string sqlCmdText = GetGLDTLDataSelectSQL() +
                " Where SourceType = @SourceType AND SourceKey = @SourceKey" +
                 GetGLGTLDataGroupBySQL();
            myDBSetting.LoadDataTable(table, sqlCmdText, false,
                new SqlParameter("@SourceType", sourceType),
                new SqlParameter("@SourceKey", sourceKey)
                );
            // Runs on the filled table, so it sees every row the query returned.
            JournalOfTransactionHelper.NormalizeDRCR(table);
        }

        /// <summary>
        /// Loads General Ledger summary rows for one source document. When myCriteria exists and
        /// asks for control accounts, ChangeToControlAccount then rewrites the table.
        /// </summary>
        protected override void GetGLSummaryData(string sourceType, long sourceKey, DataTable table)
        {
            // The key is turned into text here and placed in the SQL by GetSummarySQL, so no
            // parameters are passed to the load below.
            string sqlCmdText = JournalOfTransactionHelper.GetSummarySQL(sourceType, sourceKey.ToString());
            myDBSetting.LoadDataTable(table, sqlCmdText, false);
            // The null check lets this run before any criteria has been assigned, and the summary
            // is then left unchanged.
            if (myCriteria != null && myCriteria.ShowControlAccount)
            {
                JournalOfTransactionHelper helper = new JournalOfTransactionHelper(myDBSetting);
                helper.ChangeToControlAccount(table);
            }
        }

        protected override DataTable GetGLDTLData(string docKeys)
        {
            // Filters on the SourceKey of alias A only. Unlike the single-document form, there is
            // no SourceType condition.
            string sqlCmdText = GetGLDTLDataSelectSQL() +
                " Where A.SourceKey IN (SELECT * FROM LIST(@Keys)) " +
                GetGLGTLDataGroupBySQL();
            
            DataTable table =  myDBSetting.GetDataTable(sqlCmdText, false, new SqlParameter("@Keys", docKeys));
            // The same DR/CR normalisation as the single-document form, applied before the table
            // is returned.
            JournalOfTransactionHelper.NormalizeDRCR(table);
            return table;
        }

        /// <summary>
        /// Batch form of the summary load. It returns a new table instead of filling one passed in.
        /// </summary>
        protected override DataTable GetGLSummaryData(string docKeys)
        {
            // An empty source type and the text "@Keys" are given to GetSummarySQL, so the
            // parameter name appears in the SQL and its value is bound on the next line.
            string sqlCmdText = JournalOfTransactionHelper.GetSummarySQL("", "@Keys");
            DataTable table = myDBSetting.GetDataTable(sqlCmdText, false, new SqlParameter("@Keys", docKeys));
            // Same optional control-account rewrite as the single-document summary.
            if (myCriteria != null && myCriteria.ShowControlAccount)
            {
                JournalOfTransactionHelper helper = new JournalOfTransactionHelper(myDBSetting);
                helper.ChangeToControlAccount(table);
            }
            return table;
        }

        protected override void GetCBDTLKnockOffData(string sqlCmdText, string knockOffDocType, long docKey, long dtlKey, DataTable table)
        {
            // dtlKey is a long, so only digits and an optional minus sign enter the text.
            sqlCmdText = string.Format(sqlCmdText, dtlKey);
            myDBSetting.LoadDataTable(table, sqlCmdText, false,
                                        new SqlParameter("@KnockOffDocType", knockOffDocType),
                                        new SqlParameter("@DocKey", docKey));
        }

        /// <summary>
        /// Appends into detailTable the other documents that knocked off the same target document,
        /// excluding sourceKey. AR target types use AR payments, credit notes and contras, and AP
        /// target types use the AP equivalents. Any other knockOffDocType returns at once and
        /// leaves the table unchanged.
        /// </summary>
        protected override void GetCBDTLKnockOffDTLData(string knockOffDocType, long knockOffKey, long docKey, string docType, long sourceKey, DataTable detailTable)
        {
            // Filled only by the two recognised branches, and the early return below covers the
            // rest.
            string sqlCmd1 = "";
            string sqlCmd2 = "";
            string sqlCmd3 = "";

            // "RI" and "RD" select the AR knock-off tables.
            if (knockOffDocType == "RI" || knockOffDocType == "RD")
            {
                // All three queries alias their columns to the same names so they fill the same
                // DataTable columns. The literal DocType marks which query produced a row, and
                // knockOffKey is embedded as a number on every row.
                sqlCmd1 = " SELECT 'RP' AS DocType, B.DocKey, B.DocNo, B.DocNo AS SupplierDocNo, B.DocDate, B.Description, " + knockOffKey.ToString() + " AS KnockOffKey,  " +
                                                    "A.Amount AS PaidAmount, B.PaymentAmt As OrgAmount, A.GainLossDate AS KnockOffDate " +
                                                    "FROM ARPaymentKnockOff A, ARPayment B " +
                                                    " WHERE A.KnockOffDocKey=@DocKey AND A.KnockOffDocType=@DocType AND " +
                                                    " A.DocKey=B.DocKey AND A.DocKey<>@SourceKey ";
                // Credit-note knock-offs report NetTotal as the original amount, where payments
                // use PaymentAmt.
                sqlCmd2 = " SELECT 'RC' AS DocType, B.DocKey, B.DocNo, B.DocNo AS SupplierDocNo, B.DocDate, B.Description, " + knockOffKey.ToString() + " AS KnockOffKey,  " +
                                                    "A.Amount AS PaidAmount, B.NetTotal as OrgAmount, A.GainLossDate AS KnockOffDate " +
                                                    "FROM ARCNKnockOff A, ARCN B " +
                                                    " WHERE A.KnockOffDocKey=@DocKey AND A.KnockOffDocType=@DocType AND " +
                                                    " A.DocKey=B.DocKey AND A.DocKey<>@SourceKey ";
                // Contra knock-offs read the shared contra header table through the AR knock-off
                // table.
                sqlCmd3 = " SELECT 'CT' AS DocType, B.DocKey, B.DocNo, B.DocNo AS SupplierDocNo, B.DocDate, B.Description, " + knockOffKey.ToString() + " AS KnockOffKey,  " +
                                                    "A.Amount AS PaidAmount, B.NetTotal as OrgAmount, A.GainLossDate AS KnockOffDate " +
                                                    "FROM ARContraKnockOff A, ARAPContra B " +
                                                    " WHERE A.KnockOffDocKey=@DocKey AND A.KnockOffDocType=@DocType AND " +
                                                    " A.DocKey=B.DocKey AND A.DocKey<>@SourceKey ";
            }
            else if (knockOffDocType == "PB" || knockOffDocType == "PD")
            {
                // "PB" and "PD" select the AP knock-off tables.
                sqlCmd1 = " SELECT 'PP' AS DocType, B.DocKey, B.DocNo, B.DocNo AS SupplierDocNo, B.DocDate, B.Description, " + knockOffKey.ToString() + " AS KnockOffKey,  " +
                                                    "A.Amount AS PaidAmount, B.PaymentAmt As OrgAmount, A.GainLossDate AS KnockOffDate " +
                                                    "FROM APPaymentKnockOff A, APPayment B " +
                                                    " WHERE A.KnockOffDocKey=@DocKey AND A.KnockOffDocType=@DocType AND " +
                                                    " A.DocKey=B.DocKey AND A.DocKey<>@SourceKey ";
                // For supplier credit notes, SupplierDocNo comes from SupplierCNNo, while the
                // other queries copy DocNo.
                sqlCmd2 = " SELECT 'PC' AS DocType, B.DocKey, B.DocNo, B.SupplierCNNo AS SupplierDocNo, B.DocDate, B.Description, " + knockOffKey.ToString() + " AS KnockOffKey,  " +
                                                    "A.Amount AS PaidAmount, B.NetTotal as OrgAmount, A.GainLossDate AS KnockOffDate " +
                                                    "FROM APCNKnockOff A, APCN B " +
                                                    " WHERE A.KnockOffDocKey=@DocKey AND A.KnockOffDocType=@DocType AND " +
                                                    " A.DocKey=B.DocKey AND A.DocKey<>@SourceKey ";
                // AP contra knock-offs join the same contra header table used on the AR side.
                sqlCmd3 = " SELECT 'CT' AS DocType, B.DocKey, B.DocNo, B.DocNo AS SupplierDocNo, B.DocDate, B.Description, " + knockOffKey.ToString() + " AS KnockOffKey,  " +
                                                    "A.Amount AS PaidAmount, B.NetTotal as OrgAmount, A.GainLossDate AS KnockOffDate " +
                                                    "FROM APContraKnockOff A, ARAPContra B " +
                                                    " WHERE A.KnockOffDocKey=@DocKey AND A.KnockOffDocType=@DocType AND " +
                                                    " A.DocKey=B.DocKey AND A.DocKey<>@SourceKey ";
            }
            else
                return;

            // One parameter array is passed to all three loads below.
            SqlParameter[] para = new SqlParameter[] {	new SqlParameter("@DocType", docType),
                                                       new SqlParameter("@DocKey", docKey),
                                                       new SqlParameter("SourceKey",sourceKey) };

            // Rows accumulate in load order: payments first, then credit notes, then contras.
            myDBSetting.LoadDataTable(detailTable, sqlCmd1, false, para);
            myDBSetting.LoadDataTable(detailTable, sqlCmd2, false, para);
            myDBSetting.LoadDataTable(detailTable, sqlCmd3, false, para);
        }

        /// <summary>
        /// Sample data for designing the report layout: the first 20 cash book documents by DocKey
        /// plus their detail rows. The header gets date-based sort columns and voucher-type
        /// grouping columns.
        /// </summary>
        protected override DataSet LoadReportDesignerDataSource()
        {
            // The {0} and {1} slots after * add the sort and group columns to the header rows.
            string sqlCmdStr = "Select Top 20 * {0} {1} From vCashBook ORDER BY DocKey";
            // Each child query repeats the same TOP 20 subquery, so all tables cover the same 20
            // documents.
            string detailSQLCmdStr = "Select * From vCashBookDTL left outer join TaxType on TaxType.TaxType = vCashBookDTL.TaxType Where DocKey IN (Select Top 20 DocKey From vCashBook ORDER BY DocKey) ORDER BY DocKey, Seq";
            string paymentSQLCmdStr = "Select  * From vCashBookPaymentDTL Where DocKey IN (Select Top 20 DocKey From vCashBook ORDER BY DocKey)";
            string igDetailSQLCmdStr = "Select * From vCashBookImportedGoodsDTL Where Dockey IN (Select Top 20 DocKey From vCashBook ORDER BY DocKey)";
            string withholdingTaxSQLCmdStr = "Select  * From vWithholdingTaxDocDTL Where DocKey IN (Select Top 20 DocKey From vCashBook ORDER BY DocKey)";
            // Style 112 renders the date as yyyymmdd text, so sorting that text follows date
            // order.
            string sortSQLPart = ", convert(nvarchar(10),vCashBook.DocDate,112) AS SortID ";
            // Fixed voucher-type grouping, with the same column names the criteria-driven loader
            // produces.
            string groupSQLPart = ",vCashBook.DocType AS GroupID, 'Voucher Type' AS GroupIDName, vCashBook.DocType AS GroupIDDisplay, vCashBook.DocType AS GroupIDDescription ";

            // Fills the header template's two slots with the sort and group column lists.
            string actualCmdText = string.Format(sqlCmdStr, sortSQLPart, groupSQLPart);

            DataSet ds = new DataSet();
            // Each load adds a table under its constant name into the one DataSet.
            myDBSetting.LoadDataSet(ds, CB_TABLENAME, actualCmdText, false);
            myDBSetting.LoadDataSet(ds, CBDTL_TABLENAME, detailSQLCmdStr, false);
            myDBSetting.LoadDataSet(ds, CBPAYMENTDTL_TABLENAME, paymentSQLCmdStr, false);
            myDBSetting.LoadDataSet(ds, CBIGDTL_TABLENAME, igDetailSQLCmdStr, false);
            myDBSetting.LoadDataSet(ds, WITHHOLDINGTAXDOCDTL_TABLENAME, withholdingTaxSQLCmdStr, false);

            // The same detail query fills a second table under DTL_TABLENAME, so both names hold
            // the same rows.
            myDBSetting.LoadDataSet(ds, DTL_TABLENAME, detailSQLCmdStr, false);
            return ds;
        }

        /// <summary>
        /// Report data for a comma-separated key list. The keys are normalised to integer text and
        /// spliced into each IN clause. Unlike the array overload, no sort or group columns are
        /// added to the header.
        /// </summary>
        protected override DataSet LoadReportDataSource(string dockeys)
        {
            // Load DataSource
            string sqlCmdStr = "Select * From vCashBook Where DocKey in ({0}) ORDER BY DocKey";
            // Same view joins as the designer loader, but restricted to the given keys.
            string detailSQLCmdStr = "Select * From vCashBookDTL left outer join TaxType on TaxType.TaxType = vCashBookDTL.TaxType Where DocKey IN ({0}) ORDER BY DocKey, Seq";
            string paymentSQLCmdStr = "Select  * From vCashBookPaymentDTL Where DocKey IN ({0}) ORDER BY DocKey, Seq";
            string igDetailSQLCmdStr = "Select * From vCashBookImportedGoodsDTL Where Dockey IN ({0}) ORDER BY DocKey, Seq";
            string withholdingTaxSQLCmdStr = "Select  * From vWithholdingTaxDocDTL Where DocKey IN ({0}) ORDER BY DocKey";
            // Must run before any formatting. Example: "12, 7 ,003" becomes "12,7,3", and text
            // that is not an integer throws before any query runs.
            dockeys = ToDocKeyList(dockeys);
            // Each template has one {0} slot, which receives the normalised list.
            sqlCmdStr = string.Format(sqlCmdStr, dockeys);
            detailSQLCmdStr = string.Format(detailSQLCmdStr, dockeys);
            paymentSQLCmdStr = string.Format(paymentSQLCmdStr, dockeys);
            igDetailSQLCmdStr = string.Format(igDetailSQLCmdStr, dockeys);
            withholdingTaxSQLCmdStr = string.Format(withholdingTaxSQLCmdStr, dockeys);

            DataSet ds = new DataSet();
            // Loads the header first, then each detail table under its constant name.
            myDBSetting.LoadDataSet(ds, CB_TABLENAME, sqlCmdStr, false);
            myDBSetting.LoadDataSet(ds, CBDTL_TABLENAME, detailSQLCmdStr, false);
            myDBSetting.LoadDataSet(ds, CBPAYMENTDTL_TABLENAME, paymentSQLCmdStr, false);
            myDBSetting.LoadDataSet(ds, CBIGDTL_TABLENAME, igDetailSQLCmdStr, false);
            myDBSetting.LoadDataSet(ds, WITHHOLDINGTAXDOCDTL_TABLENAME, withholdingTaxSQLCmdStr, false);

            // The detail rows are also stored under DTL_TABLENAME, as in the designer loader.
            myDBSetting.LoadDataSet(ds, DTL_TABLENAME, detailSQLCmdStr, false);
            return ds;
        }

        /// <summary>
        /// Parses each comma-separated part as a long and writes it back in invariant form, so the
        /// result holds only digits, minus signs and commas.
        /// </summary>
        private static string ToDocKeyList(string dockeys)
        {
            // An empty input gives one empty part, and parsing it throws FormatException.
            string[] parts = dockeys.Split(',');
            string[] keys = new string[parts.Length];
            for (int i = 0; i < parts.Length; i++)
            {
                // Surrounding spaces are trimmed, and leading zeros disappear through the round
                // trip. A value outside the long range throws OverflowException.
                keys[i] = long.Parse(parts[i].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
            }
            // Rejoined without spaces and in the original order.
            return string.Join(",", keys);
        }

        /// <summary>
        /// Creates a session temporary table with one bigint column and inserts each key with its
        /// own statement. The queries that read it must run through the same dbSetting, since a #
        /// table is visible only to the session that created it.
        /// </summary>
        private void BuildDocKeyTempTable(CYDETOR.Data.DBSetting dbSetting, string tempTableName, long[] docKeys)
        {
            // The name comes from the caller and is prefixed with #, which makes the table
            // temporary.
            dbSetting.ExecuteNonQuery(string.Format("CREATE TABLE #{0} (DocKey bigint)", tempTableName));
            // An empty array leaves the table empty, so every report query returns nothing.
            // Duplicate keys add duplicate rows, which the IN tests ignore.
            foreach (long key in docKeys)
            {
                dbSetting.ExecuteNonQuery(string.Format("INSERT INTO #{0} VALUES (?)", tempTableName), key);
            }
        }

        /// <summary>
        /// Report data for an array of keys, read through the #CashBook temporary table. Sort and
        /// group columns come from myCriteria, and everything runs on one transaction so the
        /// temporary table stays visible to every load.
        /// </summary>
        protected override DataSet LoadReportDataSource(long[] docKeys)
        {
            // Load DataSource
            string sqlCmdStr = "Select * {0} {1} From vCashBook Where DocKey IN (SELECT DocKey FROM #CashBook) ORDER BY DocKey";
            string detailSQLCmdStr = "Select * From vCashBookDTL left outer join TaxType on TaxType.TaxType = vCashBookDTL.TaxType Where DocKey IN (SELECT DocKey FROM #CashBook) ORDER BY DocKey, Seq";
            string paymentSQLCmdStr = "Select * From vCashBookPaymentDTL Where DocKey IN (SELECT DocKey FROM #CashBook) ORDER BY DocKey, Seq";
            string igDetailSQLCmdStr = "Select * From vCashBookImportedGoodsDTL Where Dockey IN (SELECT DocKey FROM #CashBook) ORDER BY DocKey, Seq";
            string withholdingTaxSQLCmdStr = "Select * From vWithholdingTaxDocDTL Where DocKey IN (SELECT DocKey FROM #CashBook) ORDER BY DocKey";

            // Both stay empty when myCriteria is null, and the header then has no SortID or group
            // columns.
            string sortSQLPart = "";
            string groupSQLPart = "";

            // A null criteria skips both choices below.
            if (myCriteria != null)
            {
                // Sorting by document number uses DocNo as the SortID. Any SortBy other than the
                // two handled here leaves the sort column out.
                if (myCriteria.SortBy == SortByOption.DocumentNo)
                {
                    sortSQLPart = ",vCashBook.DocNo AS SortID";
                }
                else if (myCriteria.SortBy == SortByOption.DocumentDate)
                {
                    sortSQLPart = ", convert(nvarchar(10),vCashBook.DocDate,112) AS SortID ";
                }

                // "None" still emits empty group columns, so a report that reads them finds them
                // present.
                if (myCriteria.GroupBy == GroupByOption.None)
                {
                    // Empty text for all four group columns keeps every row in the same single
                    // group.
                    groupSQLPart = ",'' AS GroupID, '' AS GroupIDName, '' AS GroupIDDisplay, '' AS GroupIDDescription ";
                }
                else if (myCriteria.GroupBy == GroupByOption.Currency)
                {
                    // Groups by currency code and shows the currency word as the description.
                    groupSQLPart = ",vCashBook.CurrencyCode AS GroupID, 'Currency Code' AS GroupIDName, vCashBook.CurrencyCode AS GroupIDDisplay, vCashBook.CurrencyWord AS GroupIDDescription ";
                }
                else if (myCriteria.GroupBy == GroupByOption.VoucherType)
                {
                    // Same voucher-type grouping as the designer sample.
                    groupSQLPart = ",vCashBook.DocType AS GroupID, 'Voucher Type' AS GroupIDName, vCashBook.DocType AS GroupIDDisplay, vCashBook.DocType AS GroupIDDescription ";
                }
                else if (myCriteria.GroupBy == GroupByOption.Date)
                {
                    // GroupID is yyyymmdd text. GroupIDDisplay zero-pads day and month, so day 5
                    // and month 3 give "05" and "03" followed by the four-digit year. The
                    // description adds slashes and a "Group By " prefix.
                    groupSQLPart = ",convert(nvarchar(10),vCashBook.DocDate,112) AS GroupID, 'Date' AS GroupIDName, (case when (day(vCashBook.DocDate) < 10) then '0' + cast(day(vCashBook.DocDate) as varchar(2)) else cast(day(vCashBook.DocDate) as varchar(2))end  + case when (month(vCashBook.DocDate) < 10) then '0' + cast(month(vCashBook.DocDate) as varchar(2)) else cast(month(vCashBook.DocDate) as varchar(2)) end + cast(year(vCashBook.DocDate) as varchar(4))) AS GroupIDDisplay, 'Group By ' + (case when (day(vCashBook.DocDate) < 10) then '0' + cast(day(vCashBook.DocDate) as varchar(2)) else cast(day(vCashBook.DocDate) as varchar(2))end +'/'+ case when (month(vCashBook.DocDate) < 10) then '0' + cast(month(vCashBook.DocDate) as varchar(2)) else cast(month(vCashBook.DocDate) as varchar(2)) end +'/'+ cast(year(vCashBook.DocDate) as varchar(4))) As GroupIDDescription ";
                }
                else if (myCriteria.GroupBy == GroupByOption.Month)
                {
                    // A six-character conversion of style 112 keeps yyyymm. The display text uses
                    // DateName, so month names follow the server's language setting.
                    groupSQLPart = ",convert(nvarchar(6),vCashBook.DocDate,112) AS GroupID, 'Month' AS GroupIDName, DateName(mm,vCashBook.DocDate) + ' '+ cast(year(vCashBook.DocDate) as varchar(4)) AS GroupIDDisplay, 'Group By ' + DateName(mm,vCashBook.DocDate) + ' '+ cast(year(vCashBook.DocDate) as varchar(4)) AS GroupIDDescription ";
                }
                else if (myCriteria.GroupBy == GroupByOption.Year)
                {
                    // A four-character conversion keeps only the year, used for the ID, display
                    // and description alike.
                    groupSQLPart = ",convert(nvarchar(4),vCashBook.DocDate,112) AS GroupID, 'Year' AS GroupIDName, convert(nvarchar(4),vCashBook.DocDate,112) AS GroupIDDisplay, 'Group By ' + convert(nvarchar(4),vCashBook.DocDate,112) AS GroupIDDescription ";
                }
            }

            // Inserts the chosen sort and group columns after the * of the header query.
            string actualCmdText = string.Format(sqlCmdStr, sortSQLPart, groupSQLPart);

            // Refreshed so the transaction below uses the current search timeout.
            myGeneralSetting = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting);
            DataSet ds = new DataSet();
            // The temporary table and every load run on the transaction returned here. The using
            // block disposes it whether a load succeeds or throws.
            using (CYDETOR.Data.DBSetting dbSetting = myDBSetting.StartTransaction())
            {
                // Set before any statement runs on this transaction.
                dbSetting.CommandTimeOut = myGeneralSetting.SearchCommandTimeout;
                // Must come before the loads, because each load selects its keys from #CashBook.
                BuildDocKeyTempTable(dbSetting, "CashBook", docKeys);
                dbSetting.LoadDataSet(ds, CB_TABLENAME, actualCmdText, false);
                dbSetting.LoadDataSet(ds, CBDTL_TABLENAME, detailSQLCmdStr, false);
                dbSetting.LoadDataSet(ds, CBPAYMENTDTL_TABLENAME, paymentSQLCmdStr, false);
                dbSetting.LoadDataSet(ds, CBIGDTL_TABLENAME, igDetailSQLCmdStr, false);
                dbSetting.LoadDataSet(ds, WITHHOLDINGTAXDOCDTL_TABLENAME, withholdingTaxSQLCmdStr, false);
                dbSetting.LoadDataSet(ds, DTL_TABLENAME, detailSQLCmdStr, false);
                // Commits only after all six loads succeed, then returns the filled DataSet.
                dbSetting.Commit();
                return ds;
            }
        }

        /// <summary>
        /// Returns one row of creditor address and contact fields for an AP document. "PP" reads
        /// through APPayment, and any other type reads through APRefund.
        /// </summary>
        protected override DataRow GetCreditor(string docType, long docKey)
        {
            string sqlCmdText = "";

            // The left join still returns a row when the document's creditor code has no Creditor
            // match, with the creditor fields null.
            if (docType == "PP")
            {
                sqlCmdText = " Select B.Desc2, B.Address1, B.Address2, B.Address3, " +
                            " B.Address4, B.PostCode, B.DeliverAddr1, B.DeliverAddr2,  " +
                            " B.DeliverAddr3, B.DeliverAddr4, B.DeliverPostCode, B.Attention,  " +
                            " B.Phone1, B.Phone2, B.Fax1, B.Fax2, B.AreaCode, B.PurchaseAgent " +
                            " From APPayment A " +
                            " Left Outer Join Creditor B On A.CreditorCode = B.AccNo Where DocKey = @DocKey";
            }
            else
            {
                sqlCmdText = " Select B.Desc2, B.Address1, B.Address2, B.Address3, " +
                            " B.Address4, B.PostCode, B.DeliverAddr1, B.DeliverAddr2,  " +
                            " B.DeliverAddr3, B.DeliverAddr4, B.DeliverPostCode, B.Attention,  " +
                            " B.Phone1, B.Phone2, B.Fax1, B.Fax2, B.AreaCode, B.PurchaseAgent " +
                            " From APRefund A" +
                            " Left Outer Join Creditor B On A.CreditorCode = B.AccNo Where DocKey = @DocKey ";
            }
            // Only the first matching row is returned.
            return myDBSetting.GetFirstDataRow(sqlCmdText, new SqlParameter("@DocKey", docKey));
        }

        /// <summary>
        /// Debtor counterpart of GetCreditor. "RP" reads through ARPayment and any other type
        /// through ARRefund, and the agent column returned is SalesAgent.
        /// </summary>
        protected override DataRow GetDebtor(string docType, long docKey)
        {
            string sqlCmdText = "";

            // Left join, so a missing Debtor match yields null fields rather than no row.
            if (docType == "RP")
            {
                sqlCmdText = " Select B.Desc2, B.Address1, B.Address2, B.Address3, " +
                            " B.Address4, B.PostCode, B.DeliverAddr1, B.DeliverAddr2,  " +
                            " B.DeliverAddr3, B.DeliverAddr4, B.DeliverPostCode, B.Attention,  " +
                            " B.Phone1, B.Phone2, B.Fax1, B.Fax2, B.AreaCode, B.SalesAgent " +
                            " From ARPayment A " +
                            " Left Outer Join Debtor B On A.DebtorCode = B.AccNo Where DocKey = @DocKey ";
            }
            else
            {
                sqlCmdText = " Select B.Desc2, B.Address1, B.Address2, B.Address3, " +
                            " B.Address4, B.PostCode, B.DeliverAddr1, B.DeliverAddr2,  " +
                            " B.DeliverAddr3, B.DeliverAddr4, B.DeliverPostCode, B.Attention,  " +
                            " B.Phone1, B.Phone2, B.Fax1, B.Fax2, B.AreaCode, B.SalesAgent " +
                            " From ARRefund A " +
                            " Left Outer Join Debtor B On A.DebtorCode = B.AccNo Where DocKey = @DocKey ";
            }
            return myDBSetting.GetFirstDataRow(sqlCmdText, new SqlParameter("@DocKey", docKey));
        }

        /// <summary>
        /// Reads the address and contact fields stored on the deposit document itself, with no
        /// join. "RS" selects ARDeposit, and any other type selects APDeposit.
        /// </summary>
        protected override DataRow GetDepositDebtorCreditor(string docType, long docKey)
        {
            string sqlCmdText = "";

            // Any docType other than "RS" falls through to the AP deposit table.
            if (docType == "RS")
            {
                sqlCmdText = " Select InvAddr1, InvAddr2, InvAddr3, InvAddr4, Phone1, Fax1, Attention " +
                             " From ARDeposit Where DocKey = @DocKey ";
            }
            else
            {
                sqlCmdText = " Select InvAddr1, InvAddr2, InvAddr3, InvAddr4, Phone1, Fax1, Attention " +
                             " From APDeposit Where DocKey = @DocKey ";
            }

            // Only the first matching row is returned.
            return myDBSetting.GetFirstDataRow(sqlCmdText, new SqlParameter("@DocKey", docKey));
        }
    }
}
