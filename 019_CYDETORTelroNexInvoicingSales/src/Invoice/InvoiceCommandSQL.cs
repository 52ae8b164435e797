/*
 * Reads and writes sales invoices held in the IV table, with their lines in IVDTL, for SQL Server.
 * Loading builds a DataSet with Master, Detail and PackageDetail tables, fills in UDF defaults and
 * adds tables of full-transfer and serial-number data. The list and search methods build one
 * SELECT from a column list, append WHERE or AND clauses for the search criteria, the sales-agent
 * filter, the per-user filter and an optional date window, then fill a table keyed by DocKey and
 * mark quotation, order and delivery transfer links on it. SaveData and DeleteData each run one
 * transaction: script hooks, adjustment of value-transferred sales orders, postings to ledger,
 * stock, consignment and serial-number tables, then the IV and IVDTL writes and a commit.
 * Caller-side follow-up such as accepting changes and the After scripts runs only after that
 * transaction has ended.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Stock.StockAdjustment;
using CYDETOR.TelroNex.Stock.StockIssue;
using CYDETOR.TelroNex.Stock.ItemGroup;
using CYDETOR.TelroNex.RegistryID.LastSavedDescriptionID;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.Application;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.ARAP.ARPayment;
using CYDETOR.TelroNex.ARAP.ARInvoice;
using CYDETOR.TelroNex.Authentication;
using DataError = CYDETOR.Data.DataError;

namespace CYDETOR.TelroNex.Invoicing.Sales.Invoice
{
    /// <summary>
    /// SQL implementation of InvoiceCommand; it works through myDBSetting, myUDFUtil,
    /// myUserAuthentication and the master, detail and package SQL it inherits from its base.
    /// </summary>
    public class InvoiceCommandSQL : InvoiceCommand
    {
        /// <summary>
        /// Internal, so instances come from within this assembly; the setting passed to the base
        /// becomes the myDBSetting every method below reads from or starts a transaction on.
        /// </summary>
        internal InvoiceCommandSQL(CYDETOR.Data.DBSetting dbSetting)
            : base(dbSetting)
        {
        }

        /// <summary>
        /// Master and Detail come from the shared master-detail loader; PackageDetail is added with
        /// its own query so that package component lines can sit under their parent detail line.
        /// </summary>
        public override System.Data.DataSet LoadData(long docKey)
        {
            System.Data.DataSet ds = DocumentHelper.LoadMasterDetailData(myDBSetting, docKey, myMasterCommandSQL, myDetailCommandSQL);
            myDBSetting.LoadDataSet(ds, "PackageDetail", myPackageDetailCommandSQL, true, new System.Data.SqlClient.SqlParameter("@DocKey", docKey));
            // The final false creates the relation without constraints, so a package row whose
            // ParentDtlKey matches no detail row does not make the load throw; the relation serves
            // only for navigation from a detail line to its components.
            ds.Relations.Add("PackageDetailRelationship", ds.Tables["Detail"].Columns["dtlKey"], ds.Tables["PackageDetail"].Columns["ParentDtlKey"], false);

            // Package lines are IVDTL rows as well, so the IVDTL UDF defaults go to both line
            // tables, while the master gets the IV defaults.
            myUDFUtil.SetDefaultValue("IV", ds.Tables["Master"]);
            myUDFUtil.SetDefaultValue("IVDTL", ds.Tables["Detail"]);
            myUDFUtil.SetDefaultValue("IVDTL", ds.Tables["PackageDetail"]);

            // Computed column kept by the DataTable itself, e.g. SubTotalExTax 100 and Tax 6 show
            // as 106; it recalculates whenever either input changes.
            ds.Tables["Detail"].Columns.Add("SubTotalWithTax", typeof(decimal), "SubTotalExTax + Tax");

            // Full-transfer information for this invoice against quotation, order and delivery
            // sources, renamed so that callers can find it as FullTransferred.
            System.Data.DataTable dt = FullTransferHelper.GetFullTransferredTable(myDBSetting, "IV", docKey, new string[] { "QT", "SO", "DO" });
            dt.TableName = "FullTransferred";
            ds.Tables.Add(dt);

            // Serial-number transactions for the same document key, added under whatever name the
            // helper gives the table.
            ds.Tables.Add(CYDETOR.TelroNex.SerialNumber2.SerialNumberHelper.GetSNTransByDocKey(myDBSetting, docKey));
            return ds;
        }

        /// <summary>
        /// Resolves the document number to its key and delegates to the key overload.
        /// </summary>
        public override System.Data.DataSet LoadData(string docNo)
        {
            object obj = myDBSetting.ExecuteScalar("SELECT DocKey FROM IV WHERE DocNo=?", docNo);
            // An unknown DocNo gives -1 rather than null, so the caller still gets a DataSet built
            // by the key overload.
            if (obj == null)
            {
                return LoadData(-1);
            }
            return LoadData(CYDETOR.Data.Convert.ToInt64(obj));
        }

        /// <summary>
        /// Fills TransferToDetail on a list table and then adds credit-note links; it does nothing
        /// unless the caller's column list produced a TransferTo column.
        /// </summary>
        private void GeneratePartialTransferTo(System.Data.DataTable cmdTable)
        {
            if (cmdTable.Columns.Contains("TransferTo"))
            {
                char vbLf = System.Convert.ToChar(10);

                // The column is created on first use, so repeated searches into the same result
                // table reuse it.
                if (!cmdTable.Columns.Contains("TransferToDetail"))
                {
                    cmdTable.Columns.Add("TransferToDetail", typeof(string));
                }

                foreach (DataRow dr in cmdTable.Rows)
                {
                    if (dr["ToDocType"].ToString().Length == 2)
                    {
                        dr["TransferToDetail"] = dr["ToDocType"].ToString() + dr["ToDocKey"].ToString() + vbLf.ToString() + dr["TransferTo"].ToString();
                    }
                }


                // Reads every partial transfer from any invoice into a credit note: lines whose
                // FromDocType is IV, with no FullTransferOption and no ParentDtlKey, so only
                // top-level lines count. It is not limited to the rows in cmdTable.
                System.Data.DataTable dt = myDBSetting.GetDataTable("select distinct IV.DocKey, CN.DocNo AS ToDocNo, CN.DocKey AS ToDocKey " +
                    "FROM IV, IVDTL, CNDTL, CN where IV.DocKey=IVDTL.DocKey AND IVDTL.DtlKey=CNDTL.FromDocDtlKey AND CNDTL.FullTransferOption IS NULL " +
                    "and CNDTL.ParentDtlKey IS NULL " +
                    "AND CNDTL.FromDocType='IV' AND CNDTL.DocKey=CN.DocKey ORDER BY IV.DocKey", false);

                InvoicingCommonCommand.UpdateTransferTo(cmdTable, dt, "CN");

                // Accepting changes marks the derived transfer text as unchanged, so it does not
                // appear as user edits pending save.
                cmdTable.AcceptChanges();
            }
        }

        private void GenerateTransferFrom(System.Data.DataTable cmdTable)
        {
            if (cmdTable.Columns.Contains("TransferFrom"))
            {
                if (!cmdTable.Columns.Contains("TransferFromDetail"))
                {
                    cmdTable.Columns.Add("TransferFromDetail", typeof(string));
                }

                System.Data.DataTable dt;

                #region QT

                // Full-transfer pass: the source's master row points straight at the invoice key,
                // so no detail join is needed.
                dt = myDBSetting.GetDataTable("select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, A.ToDocKey FROM QT A " +
                    "WHERE A.ToDocType='IV' ORDER BY A.ToDocKey", false);

                InvoicingCommonCommand.UpdateTransferFrom(cmdTable, dt, "QT");

                // Partial pass: links IVDTL.FromDocDtlKey to the source's detail key and skips
                // cancelled sources; only this pass filters on Cancelled.
                dt = myDBSetting.GetDataTable(
                    "select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, C.DocKey AS ToDocKey " +
                    "FROM QT A, QTDTL B, IVDTL C " +
                    "WHERE A.Cancelled='F' AND A.DocKey=B.DocKey AND B.DtlKey=C.FromDocDtlKey " + 
                    "AND C.FullTransferOption IS NULL AND C.ParentDtlKey IS NULL " +
                    "AND C.FromDocType='QT' ORDER BY C.DocKey", false);

                // Both passes go through the same updater with the same type code, so a row can
                // gather links of both kinds.
                InvoicingCommonCommand.UpdateTransferFrom(cmdTable, dt, "QT");

                #endregion

                #region SO

                dt = myDBSetting.GetDataTable("select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, A.ToDocKey FROM SO A " +
                    "WHERE A.ToDocType='IV' ORDER BY A.ToDocKey", false);

                InvoicingCommonCommand.UpdateTransferFrom(cmdTable, dt, "SO");

                dt = myDBSetting.GetDataTable(
                    "select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, C.DocKey AS ToDocKey " +
                    "FROM SO A, SODTL B, IVDTL C " +
                    "WHERE A.Cancelled='F' AND A.DocKey=B.DocKey AND B.DtlKey=C.FromDocDtlKey " +
                    "AND C.FullTransferOption IS NULL AND C.ParentDtlKey IS NULL " +
                    "AND C.FromDocType='SO' ORDER BY C.DocKey", false);

                InvoicingCommonCommand.UpdateTransferFrom(cmdTable, dt, "SO");

                #endregion

                #region DO

                dt = myDBSetting.GetDataTable("select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, A.ToDocKey FROM DO A " +
                    "WHERE A.ToDocType='IV' ORDER BY A.ToDocKey", false);

                InvoicingCommonCommand.UpdateTransferFrom(cmdTable, dt, "DO");

                dt = myDBSetting.GetDataTable(
                    "select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, C.DocKey AS ToDocKey " +
                    "FROM DO A, DODTL B, IVDTL C " +
                    "WHERE A.Cancelled='F' AND A.DocKey=B.DocKey AND B.DtlKey=C.FromDocDtlKey " +
                    "AND C.FullTransferOption IS NULL AND C.ParentDtlKey IS NULL " +
                    "AND C.FromDocType='DO' ORDER BY C.DocKey", false);

                InvoicingCommonCommand.UpdateTransferFrom(cmdTable, dt, "DO");

                #endregion

                // As with the transfer-to pass, the computed link text is accepted so it does not
                // count as a change.
                cmdTable.AcceptChanges();
            }
        }

        /// <summary>
        /// Lists invoice master rows for the given columns. With isLoadSchema, WHERE (1=0) returns
        /// the columns but no rows.
        /// </summary>
        public override System.Data.DataTable LoadAllMasterData(string columnName, bool isLoadSchema)
        {
            System.Data.DataTable dt = new System.Data.DataTable();

            string sql = BuildSalesSQLFromCommaSeparatedString(columnName, false);
            if (isLoadSchema)
            {
                // Once this WHERE is in place every later filter must join with AND, which is why
                // each check below also tests isLoadSchema.
                sql += " WHERE (1=0)";
            }

            // The connection exists only for this fill and is closed and disposed in finally, even
            // when the SQL fails.
            System.Data.SqlClient.SqlConnection connection = new System.Data.SqlClient.SqlConnection(myDBSetting.ConnectionString);
            try
            {
                connection.Open();

                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
                cmd.Connection = connection;
                // The command is created before its text is final because the agent filter builder
                // is handed this same command; the text is assigned only at the end, just before
                // the fill.
                string filterAgentSQL = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "IV.SalesAgent");
                if (filterAgentSQL.Length > 0)
                {
                    if (isLoadSchema)
                    {
                        sql += " AND " + filterAgentSQL;
                    }
                    else
                    {
                        sql += " WHERE " + filterAgentSQL;
                    }
                }

                // Each clause picks WHERE or AND from whether an earlier clause was appended, e.g.
                // no schema, no agent filter and a user filter F give " WHERE F"; a later day
                // window then adds " AND ...".
                string filterSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "IV");
                if (filterSQL.Length > 0)
                {
                    if (isLoadSchema || filterAgentSQL.Length > 0)
                    {
                        sql += " AND " + filterSQL;
                    }
                    else
                    {
                        sql += " WHERE " + filterSQL;
                    }
                }

                // Optional startup window that limits the list to recent invoices by DocDate.
                if (CmdFormStartupSetting != null
                    && CmdFormStartupSetting.showInDays)
                {
                    if (isLoadSchema || filterAgentSQL.Length > 0 || filterSQL.Length > 0)
                    {
                        sql += " AND ";
                    }
                    else
                    {
                        sql += " WHERE ";
                    }

                    if (CmdFormStartupSetting.days == 0)
                    {
                        // Style 111 of CONVERT gives a yyyy/mm/dd string with no time, so days = 0
                        // keeps invoices dated from midnight today onward.
                        sql += string.Format("IV.DocDate>= CONVERT(VARCHAR(10), GETDATE(), 111)");
                    }
                    else
                    {
                        // The negated day count is written straight after GETDATE(), e.g. days 7
                        // gives "GETDATE() -7", that is seven days back, again cut to the date.
                        sql += string.Format("IV.DocDate>= CONVERT(VARCHAR(10), GETDATE() {0}, 111)", -CmdFormStartupSetting.days);
                    }
                }

                cmd.CommandText = sql;
                System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter(cmd);

                adapter.Fill(dt);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                // SQL errors go through the shared handler and are then rethrown with their stack
                // intact.
                CYDETOR.Data.DataError.HandleSqlException(ex);
                throw;
            }
            finally
            {
                connection.Close();
                connection.Dispose();
            }

            // Assumes the column list includes DocKey; the key lets the transfer passes and later
            // lookups find rows by DocKey.
            dt.PrimaryKey = new DataColumn[] { dt.Columns["DocKey"] };
            GeneratePartialTransferTo(dt);
            GenerateTransferFrom(dt);

            return dt;
        }

        /// <summary>
        /// Loads invoices not yet posted to the ledger (PostToGL = 'F'), with their top-level lines
        /// and package lines, for a posting screen. The agent filter applies here, but the per-user
        /// filter does not.
        /// </summary>
        public override DataSet LoadUnpostedMasterData(string columnName)
        {
            DataSet ds = new DataSet();

            DataTable dt = new DataTable("Master");
            string sql = BuildSalesSQLFromCommaSeparatedString(columnName, false);

            SqlConnection connection = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
                cmd.Connection = connection;
                string filterAgentSQL = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "IV.SalesAgent");
                if (filterAgentSQL.Length > 0)
                {
                    // The agent filter and the posting flag are joined with AND under a single
                    // WHERE; with no agent filter only the posting flag applies.
                    sql += " WHERE " + filterAgentSQL + " AND IV.PostToGL = 'F'";
                }
                else
                {
                    sql += " WHERE IV.PostToGL = 'F'";
                }
                cmd.CommandText = sql;
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);

                connection.Open();
                adapter.Fill(dt);
                // A freshly filled table carries no key from the query, so DocKey is set as the
                // key before the table joins the DataSet.
                if (dt.PrimaryKey.Length == 0)
                {
                    dt.PrimaryKey = new DataColumn[] { dt.Columns["DocKey"] };
                }
                ds.Tables.Add(dt);
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                throw;
            }
            finally
            {
                connection.Close();
                connection.Dispose();
            }

            // ToTable(true, "DocKey") gives each DocKey once, so an invoice repeated in the master
            // result is not loaded twice.
            foreach (DataRow dr in dt.DefaultView.ToTable(true, "DocKey").Rows)
            {
                // Top-level lines (ParentDtlKey null), with the description of their GL account;
                // the outer join keeps lines that have no account.
                string CmdSQL = @"SELECT B.DocKey, B.DtlKey, B.ItemCode, B.Description, B.Qty, B.UnitPrice, 
                    B.DiscountAmt, B.SubTotal, B.AccNo, C.Description As AccDescription 
                    FROM IVDTL B LEFT OUTER JOIN GLMAST C ON B.AccNo = C.AccNo 
                    WHERE B.ParentDtlKey is null AND B.DocKey=?";

                string PackageSQL = @" Select B.ParentDtlKey, B.DocKey, B.DtlKey, B.ItemCode, B.Description, B.Qty, B.UnitPrice, 
                    B.DiscountAmt, B.SubTotal, B.AccNo,C.Description As AccDescription 
                    FROM IVDTL B LEFT OUTER JOIN GLMAST C ON B.AccNo = C.AccNo 
                    WHERE B.ParentDtlKey is not null AND B.DocKey=?";

                // Called once per invoice, so the Detail and PackageDetail tables build up the
                // lines of every unposted invoice.
                myDBSetting.LoadDataSet(ds, "Detail", CmdSQL, true, dr["DocKey"]);

                myDBSetting.LoadDataSet(ds, "PackageDetail", PackageSQL, true, dr["DocKey"]);
            }

            // If the loop never ran, for example when no invoice is unposted, these tables may be
            // missing, and adding the relation would fail.
            if (ds.Tables["Detail"] != null && ds.Tables["PackageDetail"] != null)
            {
                // As in LoadData, the relation has no constraints, so package lines need a
                // matching parent only for navigation.
                ds.Relations.Add("PackageDetailRelation", ds.Tables["Detail"].Columns["DtlKey"], ds.Tables["PackageDetail"].Columns["ParentDtlKey"], false);
            }

            return ds;
        }

        /// <summary>
        /// Quick search: the general criteria and any master or detail UDF conditions are OR-ed
        /// into one group, the agent filter is AND-ed to it, and the whole condition runs against
        /// IV joined with IVDTL, so one matching line is enough to select an invoice.
        /// </summary>
        public override void BasicSearch(InvoiceCriteria criteria, string columnName, System.Data.DataTable resultDataTable, string checkEditColumnName)
        {
            string sql = BuildSalesSQLFromCommaSeparatedString(columnName, false);

            System.Data.SqlClient.SqlConnection connection = new System.Data.SqlClient.SqlConnection(myDBSetting.ConnectionString);
            try
            {
                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
                cmd.Connection = connection;

                // Sets MatchAll off before the criteria build their SQL, so this search always
                // takes the any-match form.
                criteria.MatchAll = false;
                string searchSQL = criteria.BuildSQL(cmd);
                string generalSearchSQL = searchSQL;
                if (generalSearchSQL.Length > 0)
                {
                    // The criteria SQL is taken to end in ')'; dropping it opens the group so that
                    // UDF conditions can be OR-ed inside it, e.g. "(A OR B)" becomes "(A OR B" and
                    // later "(A OR B OR U)".
                    generalSearchSQL = generalSearchSQL.Remove(generalSearchSQL.Length - 1, 1); //remove the last ')'
                }

                if (criteria.UDF.Length > 0)
                {
                    // Master UDF conditions are built against the IV table; the next block does
                    // the same for line UDFs against IVDTL.
                    string udfSearchString = new UDFUtil(myDBSetting).GenerateUDFSearchString(cmd, "IV", "IV", criteria.UDF);
                    if (udfSearchString.Trim().Length > 0)
                    {
                        if (generalSearchSQL.Length == 0)
                        {
                            generalSearchSQL = udfSearchString;
                        }
                        else
                        {
                            generalSearchSQL += " OR " + udfSearchString;
                        }
                    }
                }

                if (criteria.DetailUDF.Length > 0)
                {
                    string udfSearchString = new UDFUtil(myDBSetting).GenerateUDFSearchString(cmd, "IVDTL", "IVDTL", criteria.DetailUDF);
                    if (udfSearchString.Trim().Length > 0)
                    {
                        if (generalSearchSQL.Length == 0)
                        {
                            generalSearchSQL = udfSearchString;
                        }
                        else
                        {
                            generalSearchSQL += " OR " + udfSearchString;
                        }
                    }
                }

                // The bracket is put back only if the criteria produced one; a UDF-only condition
                // such as "U" stays without brackets.
                if (searchSQL.Length != 0)
                {
                    generalSearchSQL += ")";
                }

                string agentSQL = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "IV.SalesAgent");
                if (agentSQL.Length > 0)
                {
                    if (generalSearchSQL.Length == 0)
                    {
                        generalSearchSQL = agentSQL;
                    }
                    else
                    {
                        // Brackets keep the OR group apart from the agent filter, e.g. "((A OR U))
                        // AND (G)".
                        generalSearchSQL = string.Format("({0}) AND ({1})", generalSearchSQL, agentSQL);
                    }
                }


                if (generalSearchSQL.Length != 0)
                {
                    // The IN subquery joins each invoice to its lines and returns its key; IN
                    // yields each invoice at most once, even when several lines match.
                    sql += String.Format(" WHERE IV.DocKey IN (Select IV.DocKey From IV, IVDTL Where IV.DocKey = IVDTL.DocKey And {0} )", generalSearchSQL);
                }

                string filterSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "IV");
                if (filterSQL.Length > 0)
                {
                    if (generalSearchSQL.Length > 0)
                    {
                        sql += " AND " + filterSQL;
                    }
                    else
                    {
                        sql += " WHERE " + filterSQL;
                    }
                }


                cmd.CommandText = sql;
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);

                // Holds the keys of ticked rows when the previous result is kept, so the ticks can
                // be put back after the refill.
                long[] selectedDocKeys = null;
                if (!criteria.KeepSearchResult)
                {
                    resultDataTable.Clear();
                }
                else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                {
                    // Picks the ticked rows by the check column's name, e.g. "Check = true".
                    DataRow[] checkedRows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
                    selectedDocKeys = new long[checkedRows.Length];
                    for (int ii = 0; ii < checkedRows.Length; ii++)
                    {
                        selectedDocKeys[ii] = CYDETOR.Data.Convert.ToInt64(checkedRows[ii]["DocKey"]);
                    }
                }

                connection.Open();
                adapter.Fill(resultDataTable);
                // The key is set only on the first fill; with a key in place, later fills update
                // rows with the same DocKey instead of adding duplicates.
                if (resultDataTable.PrimaryKey.Length == 0)
                {
                    resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };
                }

                // Ticks are restored only on rows still present; keys no longer in the result are
                // skipped.
                if (selectedDocKeys != null)
                {
                    foreach (long docKey in selectedDocKeys)
                    {
                        DataRow documentRow = resultDataTable.Rows.Find(docKey);
                        if (documentRow != null)
                        {
                            documentRow[checkEditColumnName] = true;
                        }
                    }
                }
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
                throw;
            }
            finally
            {
                connection.Close();
                connection.Dispose();
            }

            // Runs after the connection is closed; the transfer passes read through myDBSetting,
            // not through this connection.
            GeneratePartialTransferTo(resultDataTable);
            GenerateTransferFrom(resultDataTable);
        }

        /// <summary>
        /// Advanced search: the criteria SQL is placed inside a subquery over IV as A, Debtor,
        /// Area, Member as C and IVDTL as B, so the criteria must use those aliases.
        /// </summary>
        public override void AdvancedSearch(InvoiceAdvanceCriteria criteria, string columnName, System.Data.DataTable resultDataTable, string checkEditColumnName)
        {
            string sql = BuildSalesSQLFromCommaSeparatedString(columnName, false);

            System.Data.SqlClient.SqlConnection connection = new System.Data.SqlClient.SqlConnection(myDBSetting.ConnectionString);
            try
            {
                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
                cmd.Connection = connection;
                string searchSQL = criteria.BuildSQL(cmd);
                string agentSQL = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "IV.SalesAgent");

                if (searchSQL != String.Empty)
                {
                    // Left outer joins keep invoices that have no debtor, area, member or lines,
                    // so criteria on the IV columns alone still match them.
                    sql += String.Format(" WHERE IV.DocKey in ( Select A.DocKey From IV A LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) LEFT OUTER JOIN Area ON (Debtor.AreaCode=Area.AreaCode) LEFT OUTER JOIN Member C ON (A.MemberNo=C.MemberNo) LEFT OUTER JOIN IVDTL B ON (A.DocKey = B.DocKey) WHERE {1} )", columnName, searchSQL);
                }
                else
                {
                    // With no criteria the subquery has no condition and returns every invoice
                    // key; the WHERE is in place either way.
                    sql += String.Format(" WHERE IV.DocKey in ( Select A.DocKey From IV A LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) LEFT OUTER JOIN Area ON (Debtor.AreaCode=Area.AreaCode) LEFT OUTER JOIN Member C ON (A.MemberNo=C.MemberNo) LEFT OUTER JOIN IVDTL B ON (A.DocKey = B.DocKey) )", columnName);
                }

                // Because a WHERE has always been written by now, the agent and user filters are
                // always joined with AND.
                if (agentSQL != String.Empty)
                {
                    sql = sql + " AND " + agentSQL;
                }

                string filterSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "IV");
                if (filterSQL.Length > 0)
                {
                    sql += " AND " + filterSQL;
                }

                cmd.CommandText = sql;
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);

                // The keep-result and tick-restore logic matches BasicSearch, so both searches
                // treat an existing result table the same way.
                long[] selectedDocKeys = null;
                if (!criteria.KeepSearchResult)
                {
                    resultDataTable.Clear();
                }
                else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                {
                    DataRow[] checkedRows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
                    selectedDocKeys = new long[checkedRows.Length];
                    for (int ii = 0; ii < checkedRows.Length; ii++)
                    {
                        selectedDocKeys[ii] = CYDETOR.Data.Convert.ToInt64(checkedRows[ii]["DocKey"]);
                    }
                }

                connection.Open();
                adapter.Fill(resultDataTable);
                if (resultDataTable.PrimaryKey.Length == 0)
                {
                    resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };
                }

                if (selectedDocKeys != null)
                {
                    foreach (long docKey in selectedDocKeys)
                    {
                        DataRow documentRow = resultDataTable.Rows.Find(docKey);
                        if (documentRow != null)
                        {
                            documentRow[checkEditColumnName] = true;
                        }
                    }
                }
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
                throw;
            }
            finally
            {
                connection.Close();
                connection.Dispose();
            }

            GeneratePartialTransferTo(resultDataTable);
            GenerateTransferFrom(resultDataTable);
        }

        /// <summary>
        /// First, last, next and previous navigation over IV, delegated to the shared document
        /// helper; next and previous step from a document number.
        /// </summary>
        protected override long LoadFirst()
        {
            return DocumentHelper.GetFirstDocumentKey(myDBSetting, "IV");
        }

        protected override long LoadLast()
        {
            return DocumentHelper.GetLastDocumentKey(myDBSetting, "IV");
        }

        protected override long LoadNext(string docNo)
        {
            return DocumentHelper.GetNextDocumentKey(myDBSetting, "IV", docNo);
        }

        protected override long LoadPrev(string docNo)
        {
            return DocumentHelper.GetPrevDocumentKey(myDBSetting, "IV", docNo);
        }

        /// <summary>
        /// Saves the invoice inside one transaction on a copy of its DataSet, then updates the
        /// caller's invoice once the transaction has ended. Any exception inside the transaction
        /// rolls it back and is rethrown.
        /// </summary>
        internal override void SaveData(Invoice invoice)
        {
            string newDocumentNo = "";
            DataSet ds = null;
            DataRow masterRow;
            bool isNew = false;
            // Built from the current AR payment before any save step runs, and used on failure to
            // rebuild invoice.myARPayment.
            CYDETOR.TelroNex.ARAP.ARPayment.ARPaymentEntity arPaymentEntity = null;
            if (invoice.myARPayment != null)
            {
                arPaymentEntity = new CYDETOR.TelroNex.ARAP.ARPayment.ARPaymentEntity(invoice.myARPayment);
            }
            // Runs on the caller's data before the transaction opens.
            CheckGLTaxTransAudit(invoice.DataSet, invoice.myARPayment, myDBSetting);

            // The transaction counter stays off for the whole save; finally turns it back on, and
            // only a save that completes without throwing calls IncTransactionCount at the end.
            LicenseControl.TransactionControl.DisableTransactionCounter();

            // Every write below goes through newDBSetting, which belongs to this transaction;
            // myDBSetting is used again only after it ends.
            DBSetting newDBSetting = myDBSetting.StartTransaction();
            try
            {
                InvoiceBeforeSaveEventArgs e = new InvoiceBeforeSaveEventArgs(invoice, newDBSetting);
                // A BeforeSave script stops the save by setting ErrorMessage, which gives its text
                // as the exception message, or by setting myAbort, which gives an empty message;
                // both reach the catch and roll back.
                invoice.ScriptObject.RunMethod("BeforeSave", new Type[] { e.GetType() }, new object[] { e });
                if (e.ErrorMessage != null && e.ErrorMessage.Length > 0)
                {
                    throw new CYDETOR.TelroNex.ContextException.StandardApplicationException(e.ErrorMessage);
                }
                if (e.myAbort)
                {
                    throw new CYDETOR.TelroNex.ContextException.StandardApplicationException("");
                }

                // The work is done on a copy, so the caller's DataSet keeps its row states and
                // original values until the transaction has ended; masterRow below refers to the
                // copy.
                ds = invoice.DataSet.Copy();

                // OnSave scripts get an invoice wrapping the copy, with a command bound to the
                // transaction, so their edits and writes become part of this save.
                Invoice tempInvoice = new Invoice(InvoiceCommand.Create(newDBSetting), ds, invoice.Action);
                InvoiceOnSaveEventArgs onSaveEventArgs = new InvoiceOnSaveEventArgs(tempInvoice, newDBSetting);

                invoice.ScriptObject.RunMethod("OnSave", new Type[] { onSaveEventArgs.GetType() }, new object[] { onSaveEventArgs });

                #region Get New Document No

                masterRow = ds.Tables["Master"].Rows[0];
                // "<<New>>" marks an unsaved document; only then is the next number for this
                // format and document date taken.
                isNew = masterRow["DocNo"].ToString() == "<<New>>";
                if (isNew)
                {
                    Document.Document tempdoc = Document.Document.CreateDocument(newDBSetting);
                    masterRow["DocNo"] = tempdoc.IncreaseNextNumber("IV", invoice.DocNoFormatName, CYDETOR.Data.Convert.ToDateTime(masterRow["DocDate"]));
                    InvoiceEventArgs getNewDocumentNoEventArgs = new InvoiceEventArgs(tempInvoice);
                    // newDocumentNo is read after the OnGetNewDocumentNo script, so any number the
                    // script writes into the master row is the one saved and copied back.
                    invoice.ScriptObject.RunMethod("OnGetNewDocumentNo", new Type[] { getNewDocumentNoEventArgs.GetType() }, new object[] { getNewDocumentNoEventArgs });
                    newDocumentNo = masterRow["DocNo"].ToString();
                }
                #endregion


                #region Set Description History
                // Stores the master description as the last saved invoice description, in the same
                // transaction.
                DBRegistry reg = DBRegistry.Create(newDBSetting);
                RegistryID.LastSavedDescriptionID.InvoiceDescriptionID id = new InvoiceDescriptionID();
                id.NewValue = masterRow["Description"].ToString();
                reg.SetValue(id);
                #endregion

                // The audit trail is off for the posting steps and turned back on in finally, even
                // if a step throws; PostAuditLog below then records the save.
                AuditTrail.DisableAuditTrail();
                try
                {
                    // Value-transfer bookkeeping runs only when a current or deleted line carries
                    // ValueXferSODocKey; it changes TransferedAmt on each sales order in
                    // TransferedFromSOByValueDataTable.
                    if (ds.Tables["Detail"].Select("ValueXferSODocKey is Not Null").Length != 0 || ds.Tables["Detail"].Select("ValueXferSODocKey is Not Null", "", DataViewRowState.Deleted).Length != 0)
                    {
                        if (invoice.TransferedFromSOByValueDataTable != null)
                        {
                            foreach (DataRow dr in invoice.TransferedFromSOByValueDataTable.Rows)
                            {

                                System.Data.DataTable SQLSoDt = new DataTable();
                                // The sales order is read inside the transaction; Rows[0] expects
                                // the order to exist.
                                SqlDataAdapter noOfUpdateReocrdsSO = new SqlDataAdapter(newDBSetting.CreateCommand("Select * from SO Where DocKey = ?", dr["DocKey"]));
                                noOfUpdateReocrdsSO.Fill(SQLSoDt);
                                DataRow DocSoDr = SQLSoDt.Rows[0];

                                DataRow[] drArr = ds.Tables["Detail"].Select("ValueXferSODocKey = '" + dr["DocKey"].ToString() + "'");
                                if (drArr.Length != 0)
                                {
                                    foreach (System.Data.DataRow DetailDr in drArr)
                                    {
                                        // New lines add their SubTotal. Existing lines change the
                                        // order only when the invoice's Cancelled flag flips: F to
                                        // T takes their SubTotal off and T to F adds it back.
                                        if (DetailDr.RowState == DataRowState.Added)
                                        {
                                            decimal tmpDec = CYDETOR.Data.Convert.ToDecimal(DocSoDr["TransferedAmt"]) + CYDETOR.Data.Convert.ToDecimal(DetailDr["SubTotal"]);
                                            DocSoDr["TransferedAmt"] = tmpDec;
                                        }
                                        else if (invoice.MasterRow["Cancelled", DataRowVersion.Original].ToString() == "F" && invoice.MasterRow["Cancelled", DataRowVersion.Current].ToString() == "T")
                                        {
                                            DocSoDr["TransferedAmt"] = CYDETOR.Data.Convert.ToDecimal(DocSoDr["TransferedAmt"]) - CYDETOR.Data.Convert.ToDecimal(DetailDr["SubTotal"]);
                                        }
                                        else if (invoice.MasterRow["Cancelled", DataRowVersion.Original].ToString() == "T" && invoice.MasterRow["Cancelled", DataRowVersion.Current].ToString() == "F")
                                        {
                                            DocSoDr["TransferedAmt"] = CYDETOR.Data.Convert.ToDecimal(DocSoDr["TransferedAmt"]) + CYDETOR.Data.Convert.ToDecimal(DetailDr["SubTotal"]);
                                        }

                                    }
                                }

                                // Deleted rows have no current version, so their SubTotal is read
                                // as the Original value and taken off the order.
                                DataRow[] deletedArr = ds.Tables["Detail"].Select("ValueXferSODocKey = '" + dr["DocKey"].ToString() + "'", "", DataViewRowState.Deleted);
                                if (deletedArr.Length != 0)
                                {
                                    foreach (DataRow DetailDr in deletedArr)
                                    {
                                        if (DetailDr.RowState == DataRowState.Deleted)
                                        {
                                            DocSoDr["TransferedAmt"] = CYDETOR.Data.Convert.ToDecimal(DocSoDr["TransferedAmt"]) - CYDETOR.Data.Convert.ToDecimal(DetailDr["SubTotal", DataRowVersion.Original]);
                                        }
                                    }
                                }

                                // Example: NetTotal 1000 and TransferedAmt 600 with a new line of
                                // 300 gives 900 and passes; a line of 500 gives 1100 and throws,
                                // so the whole save rolls back.
                                if (CYDETOR.Data.Convert.ToDecimal(DocSoDr["TransferedAmt"]) > CYDETOR.Data.Convert.ToDecimal(DocSoDr["NetTotal"]))
                                {
                                    throw new CYDETOR.TelroNex.ContextException.StandardApplicationException(Localization.Localizer.GetString(InvoiceStringId.ErrorMessage_InvalidAmount));
                                }

                                // The command builder derives the UPDATE for SO from this SELECT,
                                // and Update writes the changed order row.
                                SqlDataAdapter commTestSO = new SqlDataAdapter(newDBSetting.CreateCommand("Select * From SO"));
                                SqlCommandBuilder testSO = new SqlCommandBuilder(commTestSO);
                                commTestSO.Update(SQLSoDt);
                            }
                        }
                    }

                    DeleteARInvoiceKnockOff(ds, invoice.myARPayment, newDBSetting);

                    #region Update Tax Document No
                    // Tax document numbers are kept only when the registry setting turns that
                    // feature on.
                    if (reg.GetBoolean(new RegistryID.Misc.EnableTaxDocumentNumberManagement()))
                    {
                        invoice.SaveTaxDocumentNo(ds, invoice.Action, invoice.DocType, newDBSetting);
                    }
                    #endregion

                    // Postings to ledger, AR payment, IPHIST, consignment, stock costing, JE, item
                    // packages, bonus points and order dispatch all use the transaction and the
                    // copied DataSet.
                    PostToGL3(ds, newDBSetting);
                    SaveARPayment(ds, invoice.myARPayment, newDBSetting);
                    #region Post To IPHIST Table
                    PostToIPHIST(ds, newDBSetting);
                    #endregion

                    #region Post To CSGN Table
                    PostToConsignment(ds, newDBSetting);
                    #endregion

                    #region Update StockCosting
                    PostToStockCosting(ds, newDBSetting, invoice);
                    #endregion

                    #region Post To JE Table
                    PostToJE(ds, newDBSetting);
                    #endregion

                    CYDETOR.TelroNex.Stock.ItemPackage.ItemPackageHelper.UpdateItemPackageSoldQty(newDBSetting, masterRow, ds.Tables["Detail"], "IV");

                    #region Post BonusPointTrans
                    PostToBonusPointTrans(ds, newDBSetting);
                    #endregion


                    SalesCommonFunction.SetSOStockDispatched(newDBSetting, ds.Tables["Detail"]);

                    // Serial numbers change here only if the saved master row was modified and its
                    // Cancelled flag differs between its original and current versions in the
                    // caller's DataSet.
                    if (invoice.DataSet.Tables["Master"].Rows[0].RowState == DataRowState.Modified)
                    {
                        bool cancelledBefore = CYDETOR.Data.Convert.TextToBoolean(invoice.DataSet.Tables["Master"].Rows[0]["Cancelled", DataRowVersion.Original]);
                        bool cancelledNow = CYDETOR.Data.Convert.TextToBoolean(invoice.DataSet.Tables["Master"].Rows[0]["Cancelled", DataRowVersion.Current]);

                        if (cancelledBefore != cancelledNow)
                        {
                            CancelUncancelSerialNo(ds, newDBSetting, cancelledNow);
                        }
                    }

                    SaveSerialNo(ds, newDBSetting);
                }
                finally
                {
                    AuditTrail.EnableAuditTrail();
                }

                // Updates the transfer links after the audit trail is back on.
                this.UpdateToAllTransfer(newDBSetting, invoice);

                #region Post Audit Log
                // The event type is decided from the copied master row's state.
                PostAuditLog(ds, newDBSetting, DocumentHelper.DetermineEventType(masterRow));
                #endregion

                string documentNo = masterRow["DocNo"].ToString();
                long docKey = CYDETOR.Data.Convert.ToInt64(masterRow["DocKey"]);
                
                // Needs a ChangeUnitPriceAudit table in the DataSet; it gets the final number and
                // key, and so do the cached audit entries flushed next.
                PostChangeUnitPriceApprovalAuditLog(newDBSetting, ds.Tables["Detail"], ds.Tables["ChangeUnitPriceAudit"], documentNo, docKey);
                invoice.AuditTrail.FlushCacheTable(newDBSetting, documentNo);

                // The IV and IVDTL rows are written last, after every posting; package lines are
                // also written to IVDTL.
                newDBSetting.SimpleSaveDataSet(ds, "Master", "SELECT * FROM IV");
                newDBSetting.SimpleSaveDataSet(ds, "Detail", "SELECT * FROM IVDTL");
                newDBSetting.SimpleSaveDataSet(ds, "PackageDetail", "SELECT * FROM IVDTL");
                // The temporary copy kept under this document key is deleted in the same
                // transaction, just before the commit.
                TempDocument.Delete(newDBSetting, CYDETOR.Data.Convert.ToInt64(masterRow["DocKey"]));
                newDBSetting.Commit();
            }
            catch (Exception ex)
            {
                if (newDBSetting != null)
                {
                    newDBSetting.Rollback();
                }

                #region Rollback AR Payment
                // After a failure the AR payment is rebuilt from the snapshot taken before the
                // save.
                if (arPaymentEntity != null)
                {
                    invoice.myARPayment = new CYDETOR.TelroNex.ARAP.ARPayment.ARPaymentEntity(arPaymentEntity);
                }
                #endregion

                // Only SQL errors pass through the data error handler; every exception is then
                // rethrown.
                if (ex is SqlException)
                {
                    DataError.HandleSqlException((SqlException)ex);
                }
                throw;
            }
            finally 
            {
                LicenseControl.TransactionControl.EnableTransactionCounter();

                // Ends the transaction on success and on failure alike.
                newDBSetting.EndTransaction();
            }
            if (isNew)
            {
                // Column-changed handling is off while the new number is copied back to the
                // caller's invoice.
                invoice.DisableColumnChanged();
                invoice.DocNo = newDocumentNo;
                invoice.EnableColumnChanged();
            }

            // With undo paused, AcceptChanges is not recorded as an undo step; from here on rows
            // read as unchanged, which is why the original-versus-current checks come earlier.
            invoice.PauseUndo();
            invoice.DataSet.AcceptChanges();
            invoice.ResumeUndo(false, false);
            UpdateFullTransferTableStatus(invoice.DataSet);
            UpdateStockUOMConv(invoice);

            LicenseControl.TransactionControl.IncTransactionCount(myDBSetting);

            #region Update Outstanding
            // The outstanding amount is read from ARInvoice by ReferDocKey through myDBSetting,
            // after the commit, and written to the copied master row.
            if (masterRow.Table.Columns.Contains("Outstanding"))
            {
                object obj = myDBSetting.ExecuteScalar(
                    "SELECT Outstanding FROM ARInvoice WHERE DocKey=?",
                    CYDETOR.Data.Convert.ToInt64(masterRow["ReferDocKey"]));

                if (obj != null)
                {
                    masterRow["Outstanding"] = obj;
                }
                else
                {
                    masterRow["Outstanding"] = DBNull.Value; // Should never come in here, but just in case.
                }
            }
            #endregion

            // The copied DataSet, with its final number, is what the async update receives.
            DataSetUpdate.Update(myDBSetting, ds, AsyncDataSetUpdateAction.Save);

            InvoiceEventArgs afterSaveEvent = new InvoiceEventArgs(invoice);
            // AfterSave runs after the commit, so a failure here no longer undoes the save.
            invoice.ScriptObject.RunMethod("AfterSave", new Type[] { afterSaveEvent.GetType() }, new object[] { afterSaveEvent });
        }

        #region Save Only Document Info

        /// <summary>
        /// Saves only the document-info columns and IV UDF fields from an edited table; a
        /// concurrency conflict becomes a localized save-aborted message.
        /// </summary>
        public override void SaveDocumentInfoTable(System.Data.DataTable table)
        {
            try
            {
                string columns = GetDocumentInfoColumns();
                myDBSetting.SimpleSaveDataTable(table, String.Format("SELECT {0} FROM IV", columns));
            }
            catch (DBConcurrencyException)
            {
                throw new CYDETOR.TelroNex.ContextException.StandardApplicationException(Localization.Localizer.GetString(InvoiceStringId.InfoMessage_SaveAborted));
            }
        }

        #endregion

        /// <summary>
        /// Deletes an invoice after date and transfer checks, undoing its postings and sales-order
        /// value transfers in one transaction.
        /// </summary>
        protected internal override void DeleteData(long docKey)
        {
            Invoice invoice = View(docKey);
            if (invoice == null)
            {
                // A key that no longer loads is reported as a concurrency failure.
                throw new DBConcurrencyException();
            }

           FiscalYear.CheckTransactionDate(invoice.DocDate, "Invoice", myDBSetting);

           // The tax date is checked against the fiscal year as well, with the extra false
           // argument, only for MYR tax base currency and only when a tax date is set.
           if (myTaxBaseCurrencyCode == "MYR")
           {
               if (invoice.TaxDate.HasValue)
               {
                   FiscalYear.CheckTransactionDate(invoice.TaxDate, "Invoice", myDBSetting, false);
               }
           }

            // Invoices already transferred onward cannot be deleted.
            if (DocumentTransferHelper.IsIVTransfered(myDBSetting, docKey))
            {
                throw new TransferedDocNotAllowDeleteException();
            }

            CheckRemovedGLTaxTransAudit(invoice.ReferDocKey, invoice.ReferPaymentDocKey, myDBSetting);

            DBSetting newDBSetting = myDBSetting.StartTransaction();
            try
            {
                InvoiceBeforeDeleteEventArgs beforeDeleteEvent = new InvoiceBeforeDeleteEventArgs(invoice, newDBSetting);
                invoice.ScriptObject.RunMethod("BeforeDelete", new Type[] { beforeDeleteEvent.GetType() }, new object[] { beforeDeleteEvent });
                if (beforeDeleteEvent.ErrorMessage != null && beforeDeleteEvent.ErrorMessage.Length > 0)
                {
                    throw new CYDETOR.TelroNex.ContextException.StandardApplicationException(beforeDeleteEvent.ErrorMessage);
                }
                if (beforeDeleteEvent.myAbort)
                {
                    throw new CYDETOR.TelroNex.ContextException.StandardApplicationException("");
                }

                // Collects, for each sales order, the total to take off its TransferedAmt, e.g.
                // two lines of 100 and 50 to the same order give one row of 150.
                DataTable dt = new DataTable();
                dt.Columns.Add("DocKey", typeof(long));
                dt.Columns.Add("AmountToDeduct", typeof(decimal));
                dt.PrimaryKey = new DataColumn[] { dt.Columns["DocKey"] };

                //To Get Document Number be for go To AuditLog Deletion
                long _ReferDocKey = invoice.ReferDocKey;
                long _ReferPaymentDocKey = invoice.ReferPaymentDocKey; 

                // A cancelled invoice is skipped, since saving its cancellation already took these
                // SubTotals off the order.
                if (!invoice.Cancelled)
                {
                    DataRow[] arr = invoice.DataTableDetail.Select("ValueXferSODocKey is not null");
                    if (arr.Length != 0)
                    {
                        foreach (DataRow dr in arr)
                        {
                            DataRow row = dt.Rows.Find(dr["ValueXferSODocKey"]);
                            if (row == null)
                            {
                                row = dt.NewRow();
                                row["DocKey"] = dr["ValueXferSODocKey"];
                                dt.Rows.Add(row);
                            }

                            row["AmountToDeduct"] = CYDETOR.Data.Convert.ToDecimal(row["AmountToDeduct"]) +
                                CYDETOR.Data.Convert.ToDecimal(dr["SubTotal"]);

                            row.EndEdit();
                        }
                    }
                }

                #region SerialNumber
                // Serial numbers are removed whether or not the invoice is cancelled.
                DeleteSerialNo(invoice.DataSet, newDBSetting);
                #endregion

                // Package sold quantities are reversed only for invoices that are not cancelled.
                if (!invoice.Cancelled)
                {
                    CYDETOR.TelroNex.Stock.ItemPackage.ItemPackageHelper.ReverseUpdateItemPackageSoldQty(newDBSetting, invoice.MasterRow, invoice.DataTableDetail, "IV");
                }

                AuditTrail.DisableAuditTrail();
                try
                {
                    #region Remove StockCosting
                    DeleteFromStockCosting(docKey, newDBSetting);
                    #endregion

                    if (invoice.ReallocatePurchaseByProject)
                    {
                        DeletePostToJE(invoice.ReallocatePurchaseByProjectJEDocKey, newDBSetting);
                    }

                    #region DeleteMemberPointTrans
                    DeleteFromMemberPointTrans(invoice.MasterRow, newDBSetting);
                    #endregion

                    #region Remove IPHIST
                    DeleteFromIPHIST(docKey, newDBSetting);
                    #endregion

                    #region Revert CSGN
                    // Consignment is reverted only when the master row holds a CSGNDocKey.
                    if (invoice.MasterRow["CSGNDocKey"] != DBNull.Value)
                    {
                        DeleteFromConsignment(invoice.CSGNDocKey, newDBSetting);
                    }
                    #endregion

                    #region Remove GL
                    DeleteFromGL(_ReferDocKey, _ReferPaymentDocKey, newDBSetting);
                    #endregion
                }
                finally
                {
                    AuditTrail.EnableAuditTrail();
                }
                // After the reversals, with the audit trail back on, one Delete entry is logged.
                PostAuditLog(invoice.DataSet, newDBSetting, AuditTrail.EventType.Delete);

                #region Delete Tax Document No
                if (DBRegistry.Create(newDBSetting).GetBoolean(new RegistryID.Misc.EnableTaxDocumentNumberManagement()))
                {
                    invoice.RemoveTaxDocumentNo(invoice.TaxDocNo, newDBSetting);
                }
                #endregion

                // Lines are deleted before the master row.
                newDBSetting.ExecuteNonQuery("DELETE FROM IVDTL WHERE DocKey=?", docKey);
                newDBSetting.ExecuteNonQuery("DELETE FROM IV WHERE DocKey=?", docKey);

                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // COALESCE treats a null TransferedAmt as 0, e.g. null minus 150 gives
                        // -150.
                        newDBSetting.ExecuteNonQuery(
                            "UPDATE SO SET TransferedAmt=COALESCE(TransferedAmt,0)-? WHERE DocKey=?",
                            CYDETOR.Data.Convert.ToDecimal(dr["AmountToDeduct"]),
                            CYDETOR.Data.Convert.ToInt64(dr["DocKey"]));
                    }
                }

                this.UndoUpdateToAllTransfer(newDBSetting, invoice);

                InvoiceOnDeleteEventArgs onDeleteEventArgs = new InvoiceOnDeleteEventArgs(invoice, newDBSetting);
                invoice.ScriptObject.RunMethod("OnDelete", new Type[] { onDeleteEventArgs.GetType() }, new object[] { onDeleteEventArgs });
                newDBSetting.Commit();
            }
            catch (SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
                throw;
            }
            finally
            {
                newDBSetting.EndTransaction();
            }
            // The async update and the AfterDelete script run only after the transaction has
            // ended.
            DataSetUpdate.Update(myDBSetting, invoice.DataSet, AsyncDataSetUpdateAction.Delete);

            InvoiceEventArgs afterDeleteEvent = new InvoiceEventArgs(invoice);
            invoice.ScriptObject.RunMethod("AfterDelete", new Type[] { afterDeleteEvent.GetType() }, new object[] { afterDeleteEvent });
        }

        /// <summary>
        /// Returns the first SODTL line of the given sales order that has YourPONo or YourPoDate;
        /// only those two columns are selected.
        /// </summary>
        internal override DataRow LoadYourPONO_YouPODate_DeliveryDate_WhenValueTransfer(long docKey)
        {
            SqlConnection sqlConnection = new SqlConnection(myDBSetting.ConnectionString);
            DataTable dt = new DataTable();

            string qsl = " SELECT TOP 1 YourPONo, YourPoDate  FROM SODTL WHERE (YourPONo is not null or YourPoDate is not null) and DocKey = @DocKey";

            try
            {
                SqlCommand sqlCommand = new SqlCommand(qsl, sqlConnection);
                sqlCommand.Parameters.AddWithValue("@DocKey", docKey);
                SqlDataAdapter adapter = new SqlDataAdapter(sqlCommand);
                sqlConnection.Open();
                adapter.Fill(dt);

                if (dt.Rows.Count > 0)
                {
                    return dt.Rows[0];
                }
                // Returns null both when no line has them and after a handled SQL error, so
                // callers cannot tell the two apart.
                return null;
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                DataError.HandleSqlException(ex);
                return null;
            }
            finally
            {
                sqlConnection.Close();
            }
        }

        internal override System.Data.DataTable LoadTransferDataFromOther(string debtorCode, string sqlCmdText)
        {
            System.Data.SqlClient.SqlConnection connection = new System.Data.SqlClient.SqlConnection(myDBSetting.ConnectionString);
            System.Data.DataTable dt = new System.Data.DataTable();

            try
            {
                System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand(sqlCmdText, connection);
                command.Parameters.AddWithValue("@DebtorCode", debtorCode);

                System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter(command);
                connection.Open();

                adapter.Fill(dt);

                return dt;
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                throw;
            }
            finally
            {
                connection.Close();
                connection.Dispose();
            }
        }

        /// <summary>
        /// Lists sales orders that can be transferred by value, are transferable and are not
        /// cancelled, ordered by DocNo; a non-empty debtor code limits them to that debtor.
        /// </summary>
        internal override System.Data.DataTable LoadTransferByValueFromSO(string debtorCode)
        {
            try
            {
                string strSQL;
                if (debtorCode.Length > 0)
                {
                    strSQL = "SELECT * FROM  SO WHERE CanTransferByValue = 'T'" +
                        " AND (Transferable = 'T') AND (Cancelled = 'F') AND DebtorCode = @DebtorCode ORDER BY DocNo";
                }
                else
                {
                    strSQL = "SELECT * FROM  SO WHERE CanTransferByValue = 'T'" +
                            " AND (Transferable = 'T')" +
                            " AND (Cancelled = 'F') ORDER BY DocNo";
                }
                return LoadTransferDataFromOther(debtorCode, strSQL);
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the full SO row for the key as a table, or null when no row is found or a SQL
        /// error has been handled.
        /// </summary>
        internal override System.Data.DataTable QueryValueTransferedSOToIV(long docKey)
        {
            string strSQL = "Select * From SO Where DocKey = @dockey";
            SqlConnection sqlCon = new SqlConnection(myDBSetting.ConnectionString);
            DataTable dtbl = new DataTable();
            try
            {
                sqlCon.Open();
                SqlCommand sqlCommand = new SqlCommand();
                sqlCommand.Parameters.AddWithValue("@dockey", docKey);
                sqlCommand.CommandText = strSQL;
                sqlCommand.Connection = sqlCon;
                SqlDataAdapter adp = new SqlDataAdapter(sqlCommand);
                adp.Fill(dtbl);
                if (dtbl.Rows.Count > 0)
                {
                    return dtbl;
                }
                return null;
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                DataError.HandleSqlException(ex);
                return null;
            }
            finally
            {
                sqlCon.Close();
            }
        }

        protected override void RemoveLinkFromFullTransfer(CYDETOR.Data.DBSetting newDBSetting, long docKey)
        {
            newDBSetting.ExecuteNonQuery(
                "UPDATE QT SET ToDocType=NULL, ToDocKey=NULL, ToDtlKey=NULL WHERE ToDocType=? AND ToDocKey=?",
                "IV",
                docKey);

            newDBSetting.ExecuteNonQuery(
                "UPDATE SO SET ToDocType=NULL, ToDocKey=NULL, ToDtlKey=NULL WHERE ToDocType=? AND ToDocKey=?",
                "IV",
                docKey);

            newDBSetting.ExecuteNonQuery(
                "UPDATE DO SET ToDocType=NULL, ToDocKey=NULL, ToDtlKey=NULL WHERE ToDocType=? AND ToDocKey=?",
                "IV",
                docKey);
        }

        /// <summary>
        /// A fixed list of document-info columns followed by every IV UDF field; save and load both
        /// use it, so the two always work on the same columns.
        /// </summary>
        private string GetDocumentInfoColumns()
        {
            string columns = "DocKey, DocNo, DocDate, DebtorCode, DebtorName, SalesAgent, NetTotal, RoundAdj, FinalTotal, ShipVia, ShipInfo, Ref, RefDocNo, Remark1, Remark2, Remark3, Remark4, Phone1, Fax1, Attention, InvAddr1, InvAddr2, InvAddr3, InvAddr4, DeliverAddr1, DeliverAddr2, DeliverAddr3, DeliverAddr4, DeliverPhone1, DeliverFax1, DeliverContact, SalesExemptionNo, SalesExemptionExpiryDate";
            UDF.UDFUtil util = new UDF.UDFUtil(myDBSetting);
            foreach (UDF.UDFColumn udf in util.GetUDF("IV"))
            {
                columns += ", " + udf.FieldName;
            }

            return columns;
        }

        /// <summary>
        /// A null key array returns info for every invoice; otherwise the keys are joined into one
        /// comma string passed as the single parameter to List, whose rows feed the IN filter.
        /// </summary>
        public override DataTable GetDocumentInfoTable(long[] docKeys)
        {
            string columns = GetDocumentInfoColumns();
            string cmdText;
            if (docKeys == null)
            {
                cmdText = String.Format("SELECT {0} FROM IV", columns);
                return myDBSetting.GetDataTable(cmdText, true);
            }
            else
            {
                string docKeysStr = StringHelper.ArrayListToCommaString(new System.Collections.ArrayList(docKeys));
                cmdText = String.Format("SELECT {0} FROM IV WHERE DocKey IN (SELECT * FROM List(?))", columns);
                return myDBSetting.GetDataTable(cmdText, true, docKeysStr);
            }
        }
    }
}
