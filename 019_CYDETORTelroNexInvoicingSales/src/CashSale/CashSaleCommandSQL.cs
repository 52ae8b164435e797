/*
 * Provides the SQL Server data access behind the cash-sale command for documents stored in the CS
 * and CSDTL tables. Loading builds a DataSet of Master, Detail and PackageDetail tables, with
 * package lines nested under their parent line, plus UDF defaults, a computed subtotal and
 * full-transfer and serial-number tables. Listing and search queries start from a generated column
 * list and then add WHERE or AND clauses for criteria, sales agent, user and date filters; after
 * that, GenerateTransferFrom marks which source documents fed each row. Saving and deleting run
 * inside a transaction opened from myDBSetting, calling script hooks before, during and after the
 * ledger postings, and commit only when every step succeeds. The helpers that read source lines
 * fetch one QTDTL, SODTL or DODTL row by detail key, with an update-lock hint where requested.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text;

using CYDETOR.Application;
using CYDETOR.TelroNex.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.GL;


using CYDETOR.TelroNex.Common;

using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.Localization;

using CYDETOR.TelroNex.ARAP.ARPayment;
using Convert = CYDETOR.Data.Convert;
using DataError = CYDETOR.Data.DataError;

namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale
{
    /// <summary>
    /// SQL Server implementation of the cash-sale command hooks; the settings, SQL strings and user
    /// authentication it reads (myDBSetting, myMasterCommandSQL, myUserAuthentication and others)
    /// come from the base class.
    /// </summary>
    public class CashSaleCommandSQL : CashSaleCommand
    {
        /// <summary>
        /// Only forwards the setting to the base constructor; being internal, it can be constructed
        /// only from code in the same assembly.
        /// </summary>
        internal CashSaleCommandSQL(DBSetting dbSetting)
            : base(dbSetting)
        {
        }

        /// <summary>
        /// Builds the full editing DataSet for one document key. Master and Detail come from the
        /// shared master/detail helper, and package lines are added as a separate table. UDF
        /// defaults, a computed column and the FullTransferred and serial-number tables are then
        /// added to the same DataSet, which callers read by table name.
        /// </summary>
        public override DataSet LoadData(Int64 docKey)
        {
            DataSet dsData = DocumentHelper.LoadMasterDetailData(myDBSetting, docKey, myMasterCommandSQL, myDetailCommandSQL);
            // Package lines get their own table so the relation below can nest them under the
            // detail line they belong to.
            myDBSetting.LoadDataSet(dsData, "PackageDetail", myPackageDetailCommandSQL, true, new SqlParameter("@DocKey", docKey));
            // Passing false creates no foreign-key constraint, so a package row whose parent line
            // is missing from Detail is still accepted instead of throwing.
            dsData.Relations.Add("PackageDetailRelationship", dsData.Tables["Detail"].Columns["dtlKey"], dsData.Tables["PackageDetail"].Columns["ParentDtlKey"], false);

            // Detail and PackageDetail both take the CSDTL UDF defaults, because package lines are
            // also saved into CSDTL.
            UDF.UDFUtil udfUtil = new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting);
            udfUtil.SetDefaultValue("CS", dsData.Tables["Master"]);
            udfUtil.SetDefaultValue("CSDTL", dsData.Tables["Detail"]);
            udfUtil.SetDefaultValue("CSDTL", dsData.Tables["PackageDetail"]);

            // Expression columns are read-only and recompute whenever either operand changes.
            // Example: SubTotalExTax 100 and Tax 6 give SubTotalWithTax 106. If either operand is
            // DBNull, the result is DBNull.
            DataColumn dcSubTotalWithTax = dsData.Tables["Detail"].Columns.Add("SubTotalWithTax", typeof(decimal));
            dcSubTotalWithTax.Expression = "SubTotalExTax + Tax";

            // Collects what the helper reports as fully transferred into this document from the
            // QT, SO and DO source types, and renames the table so callers can find it as
            // FullTransferred.
            DataTable dtFullTransferred = FullTransferHelper.GetFullTransferredTable(myDBSetting, "CS", docKey, new string[] { "QT", "SO", "DO" });
            dtFullTransferred.TableName = "FullTransferred";
            dsData.Tables.Add(dtFullTransferred);

            // The serial-number transaction table keeps whatever name the helper gives it.
            dsData.Tables.Add(CYDETOR.TelroNex.SerialNumber2.SerialNumberHelper.GetSNTransByDocKey(myDBSetting, docKey));
            
            return dsData;
        }


        /// <summary>
        /// Resolves a document number to its key and reuses the key-based loader. An unknown number
        /// still yields a DataSet with the same structure, loaded for key -1, instead of null.
        /// </summary>
        public override DataSet LoadData(String docNo)
        {
             // A null scalar is taken to mean that no CS row has this DocNo.
             object docKeyNumeric = myDBSetting.ExecuteScalar("SELECT DocKey FROM CS WHERE DocNo=?", docNo);            
                        if (docKeyNumeric == null)
            {
                return this.LoadData(-1);
            }
            Int64 docKey = Convert.ToInt64(docKeyNumeric);
            return this.LoadData(docKey);
        }

        /// <summary>
        /// Navigation hooks delegate to DocumentHelper with the CS table name; First and Last need
        /// no anchor.
        /// </summary>
        protected override Int64 LoadFirst()
        {
            return CYDETOR.TelroNex.Data.DocumentHelper.GetFirstDocumentKey(myDBSetting, "CS");
        }

        protected override Int64 LoadLast()
        {
            return CYDETOR.TelroNex.Data.DocumentHelper.GetLastDocumentKey(myDBSetting, "CS");
        }

        /// <summary>
        /// Next and Prev use the current DocNo as the anchor for moving to the neighbouring
        /// document.
        /// </summary>
        protected override Int64 LoadNext(String docNo)
        {
            return CYDETOR.TelroNex.Data.DocumentHelper.GetNextDocumentKey(myDBSetting, "CS", docNo);
        }

        protected override Int64 LoadPrev(String docNo)
        {            
            return CYDETOR.TelroNex.Data.DocumentHelper.GetPrevDocumentKey(myDBSetting, "CS", docNo);
        }
                 
        /// <summary>
        /// Fills the TransferFromDetail text for listing rows, but only when the listing includes a
        /// TransferFrom column. For each source type QT, SO and DO it runs two queries, one for
        /// header-level links and one for line-level links, and merges both results into cmdTable
        /// through UpdateTransferFrom.
        /// </summary>
        private void GenerateTransferFrom(DataTable cmdTable)
        {
            if (cmdTable.Columns.Contains("TransferFrom"))
            {
                if (!cmdTable.Columns.Contains("TransferFromDetail"))
                {
                    cmdTable.Columns.Add("TransferFromDetail", typeof(string));
                }

                DataTable dtSource;
                dtSource = myDBSetting.GetDataTable("select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, A.ToDocKey FROM QT A WHERE A.ToDocType='CS' ORDER BY A.ToDocKey", false);
                InvoicingCommonCommand.UpdateTransferFrom(cmdTable, dtSource, "QT");

                // Line-level link: CSDTL lines whose FromDocDtlKey points at a source detail row.
                // Package children (ParentDtlKey set), lines carrying a FullTransferOption and
                // cancelled sources are excluded.
                dtSource = myDBSetting.GetDataTable("select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, C.DocKey AS ToDocKey FROM QT A, QTDTL B, CSDTL C WHERE A.Cancelled='F' AND A.DocKey=B.DocKey AND B.DtlKey=C.FromDocDtlKey AND C.FullTransferOption IS NULL AND C.ParentDtlKey IS NULL AND C.FromDocType='QT' ORDER BY C.DocKey", false);
                InvoicingCommonCommand.UpdateTransferFrom(cmdTable, dtSource, "QT");

                // The same header-level and line-level pair, repeated for SO.
                dtSource = myDBSetting.GetDataTable("select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, A.ToDocKey FROM SO A WHERE A.ToDocType='CS' ORDER BY A.ToDocKey", false);
                InvoicingCommonCommand.UpdateTransferFrom(cmdTable, dtSource, "SO");

                dtSource = myDBSetting.GetDataTable("select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, C.DocKey AS ToDocKey FROM SO A, SODTL B, CSDTL C WHERE A.Cancelled='F' AND A.DocKey=B.DocKey AND B.DtlKey=C.FromDocDtlKey AND C.FullTransferOption IS NULL AND C.ParentDtlKey IS NULL AND C.FromDocType='SO' ORDER BY C.DocKey", false);
                InvoicingCommonCommand.UpdateTransferFrom(cmdTable, dtSource, "SO");

                // The same header-level and line-level pair, repeated for DO.
                dtSource = myDBSetting.GetDataTable("select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, A.ToDocKey FROM DO A WHERE A.ToDocType='CS' ORDER BY A.ToDocKey", false);
                InvoicingCommonCommand.UpdateTransferFrom(cmdTable, dtSource, "DO");

                dtSource = myDBSetting.GetDataTable("select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, C.DocKey AS ToDocKey FROM DO A, DODTL B, CSDTL C WHERE A.Cancelled='F' AND A.DocKey=B.DocKey AND B.DtlKey=C.FromDocDtlKey AND C.FullTransferOption IS NULL AND C.ParentDtlKey IS NULL AND C.FromDocType='DO' ORDER BY C.DocKey", false);
                InvoicingCommonCommand.UpdateTransferFrom(cmdTable, dtSource, "DO");

                // Accepts the changes so the filled-in transfer text does not leave listing rows
                // marked as modified.
                cmdTable.AcceptChanges();
            }
        }
        
        /// <summary>
        /// Returns the listing rows for CS documents. With isLoadSchema, the appended (1=0)
        /// condition returns no rows but still returns the columns. Each later filter uses AND once
        /// any clause exists and WHERE otherwise. Example: no schema load, no agent filter, user
        /// filter X and showInDays with days 7 produce "... WHERE X AND CS.DocDate&gt;=
        /// CONVERT(VARCHAR(10), GETDATE() -7, 111)".
        /// </summary>
        public override DataTable LoadAllMasterData(string columnName, bool isLoadSchema)
        {
            DataTable dataTable = new DataTable();

            String selectSQL = BuildSalesSQLFromCommaSeparatedString(columnName, false);
            if (isLoadSchema)
            {
                selectSQL += " where (1=0) ";
            }

            SqlConnection cn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                cn.Open();
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = cn;

                // The agent filter receives the command before its text is set, so whatever it
                // attaches to the command goes with the final query.
                String agentSQL = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "CS.SalesAgent");                 if (agentSQL != String.Empty)
                {
                    if (isLoadSchema)
                    {
                        selectSQL += " And " + agentSQL;
                    }
                    else
                    {
                        selectSQL += " where " + agentSQL;
                    }
                }

                String filterByUserSQL = CYDETOR.TelroNex.SQLHelper.BuildFilteredByUserSQL(myDBSetting, "CS");
                if (filterByUserSQL.Length > 0)
                {
                    // An earlier clause exists if the schema condition or the agent filter was
                    // added, so AND is used; otherwise this filter opens the WHERE.
                    if (isLoadSchema || agentSQL.Length > 0)
                    {
                        selectSQL += " AND " + filterByUserSQL;
                    }
                    else
                    {
                        selectSQL += " WHERE " + filterByUserSQL;
                    }
                }

                if (this.CmdFormStartupSetting != null && this.CmdFormStartupSetting.showInDays)
                {
                    if (isLoadSchema || agentSQL.Length > 0 || filterByUserSQL.Length > 0)
                    {
                        selectSQL += " AND ";
                    }
                    else
                    {
                        selectSQL += " WHERE ";
                    }

                    // With days 0 the filter starts at today. CONVERT style 111 turns the date
                    // into a yyyy/mm/dd string, dropping the time, so the comparison starts at
                    // midnight. For days 3, the text becomes GETDATE() -3, which subtracts three
                    // days.
                    if (this.CmdFormStartupSetting.days == 0)
                    {
                        selectSQL += String.Format("CS.DocDate>= CONVERT(VARCHAR(10), GETDATE(), 111)");
                    }
                    else
                    {
                        selectSQL += String.Format("CS.DocDate>= CONVERT(VARCHAR(10), GETDATE() {0}, 111)", (-this.CmdFormStartupSetting.days));
                    }
                }

                cmd.CommandText = selectSQL;
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                adapter.Fill(dataTable);
            }
            catch (SqlException ex)
            {
                // The shared handler sees the SQL error first; the rethrow then still reaches the
                // caller.
                DataError.HandleSqlException(ex);
                throw;
            }
            finally
            {
                cn.Close();
            }
            
            // The table is keyed by DocKey so the transfer-text merge and later lookups can find
            // rows by document key.
            dataTable.PrimaryKey = new DataColumn[] { dataTable.Columns["DocKey"] };

            GenerateTransferFrom(dataTable);

            return dataTable;
        }
        /// <summary>
        /// Returns a DataSet of documents whose PostToGL flag is 'F', restricted by the sales-agent
        /// filter. Their top-level lines go into Detail and their package lines into PackageDetail,
        /// joined by a relation. If no documents match, the detail loop never runs and only Master
        /// is returned.
        /// </summary>
        public override DataSet LoadUnpostedMasterData(string columnName)
        {
            DataSet dataSet = new DataSet();
            DataTable dataTable = new DataTable("Master");

            String selectSQL = BuildSalesSQLFromCommaSeparatedString(columnName, false);

            SqlConnection cn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = cn;

                String agentSQL = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "CS.SalesAgent");
                if (agentSQL.Length > 0)
                {
                    selectSQL += " WHERE " + agentSQL + " AND CS.PostToGL = 'F'";
                }
                else
                {
                    selectSQL += " WHERE CS.PostToGL = 'F'";
                }

                cmd.CommandText = selectSQL;
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                cn.Open();
                adapter.Fill(dataTable);
                // Fill does not set a primary key on its own here, so DocKey is set as the key
                // only when the table has none yet.
                if (dataTable.PrimaryKey.Length == 0)
                {
                    dataTable.PrimaryKey = new DataColumn[] { dataTable.Columns["DocKey"] };
                }
                dataSet.Tables.Add(dataTable);

            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                throw;
            }
            finally
            {
                cn.Close();
                cn.Dispose();
            }

            // ToTable with distinct set to true yields one row per DocKey, so each document's
            // lines are fetched only once.
            DataView dtView = dataTable.DefaultView;
            // detail = false to do group by
            DataTable groupByDataTable = dtView.ToTable(true, new string[] { "DocKey" });
            foreach (DataRow dr in groupByDataTable.Rows)
            {
                // The left join to GLMAST adds the account description and still keeps lines that
                // have no matching account. ParentDtlKey IS NULL limits this query to top-level
                // lines.
                string detailSql = "SELECT B.DocKey, B.DtlKey, B.ItemCode, B.Description, B.Qty, B.UnitPrice, B.DiscountAmt, B.SubTotal, B.AccNo, C.Description As AccDescription FROM CSDTL B LEFT OUTER JOIN GLMAST C ON B.AccNo = C.AccNo WHERE B.ParentDtlKey is null AND B.DocKey=?";
                string detailPackageSql = " Select B.ParentDtlKey, B.DocKey, B.DtlKey, B.ItemCode, B.Description, B.Qty, B.UnitPrice, B.DiscountAmt, B.SubTotal, B.AccNo,C.Description As AccDescription FROM CSDTL B LEFT OUTER JOIN GLMAST C ON B.AccNo = C.AccNo WHERE B.ParentDtlKey is not null AND B.DocKey=?";
                // These calls run once per document against the same table names, so the lines of
                // all documents gather in one Detail table and one PackageDetail table.
                myDBSetting.LoadDataSet(dataSet, "Detail", detailSql, true, dr["DocKey"]);
                myDBSetting.LoadDataSet(dataSet, "PackageDetail", detailPackageSql, true, dr["DocKey"]);
            }
         
            // Both tables exist only if at least one document was processed; without this check,
            // adding the relation would fail on a missing table.
            if(dataSet.Tables["Detail"]!=null && dataSet.Tables["PackageDetail"] !=null)
            {
                dataSet.Relations.Add("PackageDetailRelation", dataSet.Tables["Detail"].Columns["DtlKey"], dataSet.Tables["PackageDetail"].Columns["ParentDtlKey"], false);
            }
            return dataSet;
        }

        /// <summary>
        /// Quick search over CS headers and their lines. Criteria are combined loosely (MatchAll
        /// false), and UDF matches are ORed into the same group. The whole condition is then ANDed
        /// with the agent filter and wrapped in a DocKey IN subquery, so a document appears once
        /// even if several of its lines match. Results are loaded into the caller's table,
        /// optionally keeping previous rows and their ticks.
        /// </summary>
        public override void BasicSearch(CashSaleCriteria criteria, String columnName, DataTable resultDataTable, String checkEditColumnName)
        {
            String selectSQL = BuildSalesSQLFromCommaSeparatedString(columnName, false);

            SqlConnection cn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = cn;

                criteria.MatchAll = false;
                String whereSQL = criteria.BuildSQL(cmd);

                String searchSQL = whereSQL;
                if (searchSQL.Length != 0)
                {
                    // The last character of the criteria text is dropped so the UDF parts can be
                    // added inside the same group; the closing parenthesis is restored further
                    // down. Example: "(A OR B)" becomes "(A OR B", then "(A OR B OR U)".
                    searchSQL = searchSQL.Remove(searchSQL.Length - 1, 1);
                }

                if (criteria.UDF.Length > 0)
                {
                    String udfSearchSQL = new UDF.UDFUtil(myDBSetting).GenerateUDFSearchString(cmd, "CS", "CS", criteria.UDF);
                    if (udfSearchSQL.Trim().Length > 0)
                    {
                        if (searchSQL.Length == 0)
                        {
                            searchSQL = udfSearchSQL;
                        }
                        else
                        {
                            searchSQL = searchSQL + " OR " + udfSearchSQL;
                        }
                    }
                }

                if (criteria.DetailUDF.Length > 0)
                {
                    String detailUDFSearchSQL = new UDF.UDFUtil(myDBSetting).GenerateUDFSearchString(cmd, "CSDTL", "CSDTL", criteria.DetailUDF);
                    if (detailUDFSearchSQL.Trim().Length > 0)
                    {
                        if (searchSQL.Length == 0)
                        {
                            searchSQL = detailUDFSearchSQL;
                        }
                        else
                        {
                            searchSQL = searchSQL + " OR " + detailUDFSearchSQL;
                        }
                    }
                }

                // The closing parenthesis is restored only when criteria text existed. A search
                // made only of UDF terms never had a bracket removed.
                if (whereSQL.Length != 0)
                {
                    searchSQL = searchSQL + ")";
                }

                String agentSQL = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "CS.SalesAgent");
                if (agentSQL.Length > 0)
                {
                    if (searchSQL.Length == 0)
                    {
                        searchSQL = agentSQL;
                    }
                    else
                    {
                        // Each side is parenthesised so the ORs inside the search cannot bypass
                        // the agent restriction.
                        searchSQL = String.Format("({0}) AND ({1})", searchSQL, agentSQL);
                    }
                }

                if (searchSQL.Length != 0)
                {
                    // The subquery joins CS to CSDTL so criteria can test line columns; a document
                    // with no lines cannot match a non-empty search.
                    selectSQL += String.Format(" WHERE CS.DocKey IN (Select CS.DocKey From CS, CSDTL Where CS.DocKey = CSDTL.DocKey And {0} )", searchSQL);
                }

                // The user filter applies to the outer select. It is added with AND when the
                // subquery already opened a WHERE clause.
                String filterByUserSQL = CYDETOR.TelroNex.SQLHelper.BuildFilteredByUserSQL(myDBSetting, "CS");
                if (filterByUserSQL.Length > 0)
                {
                    if (searchSQL.Length > 0)
                    {
                        selectSQL = selectSQL + " AND " + filterByUserSQL;
                    }
                    else
                    {
                        selectSQL = selectSQL + " WHERE " + filterByUserSQL;
                    }
                }

                cmd.CommandText = selectSQL;
                // Search queries use the configured search timeout rather than the default command
                // timeout.
                cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);

                long[] checkedList = null;

                // Without KeepSearchResult the old rows are cleared. Otherwise the DocKeys of
                // ticked rows are recorded so the ticks can be restored after the refill.
                if (!criteria.KeepSearchResult)
                {
                    resultDataTable.Clear();
                }
                else
                {
                    if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                    {
                        // The column name is placed directly into the filter expression, so it
                        // must be a boolean column of resultDataTable.
                        DataRow[] checkedRows = resultDataTable.Select(String.Format("{0} = true", checkEditColumnName));
                        checkedList = new Int64[checkedRows.Length];

                        for (int i = 0; i < checkedRows.Length; i++)
                        {
                            checkedList[i] = Convert.ToInt64(checkedRows[i]["DocKey"]);
                        }
                    }
                }

                cn.Open();

                // Fill into a table that has a DocKey primary key updates rows that are already
                // there and adds new ones, so kept results merge with the new ones.
                adapter.Fill(resultDataTable);
                if (resultDataTable.PrimaryKey.Length == 0)
                {
                    resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };
                }


                // Ticks are restored only on documents that are still in the table; Find returns
                // null for the others, and they are skipped.
                if (checkedList != null)
                {
                    foreach(long key in checkedList)
                    {
                        DataRow dr = resultDataTable.Rows.Find(key);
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
                cn.Close();
            }
        }

        /// <summary>
        /// Advanced search. The criteria text is placed inside a subquery that left-joins Debtor,
        /// Area, Member (alias C) and CSDTL (alias B) to the CS header (alias A), so criteria can
        /// refer to those aliases. With no criteria the subquery returns every document. The agent
        /// and user filters are then always added with AND, because the WHERE is always present.
        /// </summary>
        public override void AdvanceSearch(CashSaleAdvanceCriteria criteria, String columnName, DataTable resultDataTable, String checkEditColumnName)
        {
            String selectSQL = BuildSalesSQLFromCommaSeparatedString(columnName, false);

            SqlConnection cn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = cn;

                String whereSQL = criteria.BuildSQL(cmd);
                String agentSQL = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "CS.SalesAgent");

                if (whereSQL != string.Empty)
                {
                    selectSQL += String.Format(" WHERE CS.DocKey in ( Select A.DocKey From CS A LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) LEFT OUTER JOIN Area ON (Debtor.AreaCode=Area.AreaCode) LEFT OUTER JOIN Member C ON (A.MemberNo=C.MemberNo) LEFT OUTER JOIN CSDTL B ON (A.DocKey = B.DocKey) WHERE {1} )", columnName, whereSQL);
                }
                else
                {
                    selectSQL += String.Format(" WHERE CS.DocKey in ( Select A.DocKey From CS A LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) LEFT OUTER JOIN Area ON (Debtor.AreaCode=Area.AreaCode) LEFT OUTER JOIN Member C ON (A.MemberNo=C.MemberNo) LEFT OUTER JOIN CSDTL B ON (A.DocKey = B.DocKey) )", columnName);              
                }

                if (agentSQL != string.Empty)
                {
                    selectSQL += " AND " + agentSQL;
                }

                String filterByUserSQL = CYDETOR.TelroNex.SQLHelper.BuildFilteredByUserSQL(myDBSetting, "CS");
                if (filterByUserSQL.Length > 0)
                {                    
                     selectSQL = selectSQL + " AND " + filterByUserSQL;
                }

                cmd.CommandText = selectSQL;
                cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);


                long[] checkedList = null;
                // The same keep-and-retick handling as in the basic search: ticked DocKeys are
                // saved before the refill and set again afterwards.
                if (!criteria.KeepSearchResult)
                {
                    resultDataTable.Clear();                    
                }
                else
                {
                    if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                    {
                        DataRow[] checkedRows = resultDataTable.Select(String.Format("{0} = true", checkEditColumnName));
                        checkedList = new Int64[checkedRows.Length];

                        for (int i = 0; i < checkedRows.Length; i++)
                        {
                            checkedList[i] = Convert.ToInt64(checkedRows[i]["DocKey"]);
                        }
                    }
                }

                cn.Open();
                adapter.Fill(resultDataTable);
                if (resultDataTable.PrimaryKey.Length == 0)
                {
                    resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };
                }

                if (checkedList != null)
                {
                    foreach (long key in checkedList)
                    {
                        DataRow dr = resultDataTable.Rows.Find(key);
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
                cn.Close();
            }
        }



        /// <summary>
        /// Saves a cash sale in one transaction. It prepares the linked AR payment, runs the
        /// BeforeSave and OnSave scripts and works on a copy of the DataSet. It assigns a number to
        /// new documents, posts to the GL, the AR payment, stock and related ledgers, then writes
        /// CS and CSDTL and commits. After commit the entity takes the final DocNo, its changes are
        /// accepted and the AfterSave script runs. Any failure rolls back and restores the payment
        /// entity before the exception is rethrown.
        /// </summary>
        internal override void SaveData(CashSale cashSale)
        {
            string oldDocNo = "";
            DataSet localDataSet = null;
            DataRow masterRow;
            bool isNew = false;

            if (cashSale.CashSalePayment != null)
            {
                // The payment entity is backed up before anything changes it, so the catch block
                // can put it back if the save fails.
                cashSale.CashSalePayment.BackupARPaymentEntity();
            }

            if (cashSale.Action != Action.View)
            {
                // When the sale is not cancelled but its linked payment is, the payment row is
                // un-cancelled so that it is saved as active again.
                if (cashSale.CashSalePayment != null && !cashSale.Cancelled  && cashSale.CashSalePayment.ARPayment.Cancelled)
                {
                    cashSale.CashSalePayment.ARPayment.ARPaymentTable.Rows[0]["Cancelled"] = Convert.BooleanToText(false);
                }
                // Applies only to a document that was already posted, is still posted, is now
                // cancelled and is not on credit. In that case the stored AR payment is reloaded
                // by ReferPaymentDocKey and marked cancelled when IsCancelARPayment is set. A cash
                // payment of zero skips this step.
                if (Convert.TextToBoolean(cashSale.MasterRow["PostToGL", DataRowVersion.Original]) &&  cashSale.PostToGL && cashSale.Cancelled && cashSale.PaymentMode != PaymentMode.Credit)
                {
                    if (!(cashSale.PaymentMode == PaymentMode.Cash && ((decimal)cashSale.CashPayment) == 0))
                    {
                        ARPaymentDataAccess da = ARPaymentDataAccess.Create(myDBSetting);
                        cashSale.CashSalePayment.ARPayment = da.GetARPayment(cashSale.ReferPaymentDocKey);

                        if (cashSale.IsCancelARPayment)
                        {
                            cashSale.CashSalePayment.ARPayment.ARPaymentTable.Rows[0]["Cancelled"] = Convert.BooleanToText(true);
                        }
                    }
                }
            }

            // The GL and tax audit check runs before the transaction opens, so a failure here
            // touches nothing.
            CheckGLTaxTransAudit(cashSale.DataSet, cashSale, this.myDBSetting);

            // The transaction counter stays off until the finally block; the count is then raised
            // once, after a successful save.
            TransactionControl.DisableTransactionCounter();
            DBSetting newDBSetting = myDBSetting.StartTransaction();
            try
            {
                CashSaleBeforeSaveEventArgs eBefore = new CashSaleBeforeSaveEventArgs(cashSale, newDBSetting);
                cashSale.ScriptObject.RunMethod("BeforeSave", new Type[] { eBefore.GetType() }, new object[] { eBefore });

                // A script error message aborts the save with that message, and a bare abort
                // throws with an empty message. Both go through the catch block, which rolls back.
                if (eBefore.ErrorMessage != null && eBefore.ErrorMessage.Length > 0)
                {
                    throw new StandardApplicationException(eBefore.ErrorMessage);
                }

                if (eBefore.myAbort)
                {
                    throw new StandardApplicationException("");
                }
                
                // Postings and scripts work on a copy, which keeps its row versions. The caller's
                // DataSet therefore keeps its original Cancelled value for the comparison below
                // and is not changed if the save fails.
                localDataSet = cashSale.DataSet.Copy();

                // The event entity wraps the copy with a command bound to the transaction setting,
                // so OnSave scripts read and write inside the same transaction.
                CashSale eventCashSale = new CashSale(CashSaleCommand.Create(newDBSetting), localDataSet, cashSale.Action);
                
                CashSaleOnSaveEventArgs eOnSave = new CashSaleOnSaveEventArgs(eventCashSale, newDBSetting);
                cashSale.ScriptObject.RunMethod("OnSave", new Type[] { eOnSave.GetType() }, new object[] { eOnSave });

                masterRow = localDataSet.Tables["Master"].Rows[0];

                // The DocNo placeholder <<New>> marks a document that has no number yet.
                isNew = masterRow["DocNo"].ToString() == "<<New>>";
                if (isNew)
                {
                    //new document
                    CYDETOR.TelroNex.Document.Document doc = CYDETOR.TelroNex.Document.Document.CreateDocument(newDBSetting); 
                    // The next number follows the chosen format and the document date. The
                    // OnGetNewDocumentNo script may still replace it, so oldDocNo is read only
                    // after the script has run.
                    masterRow["DocNo"] = doc.IncreaseNextNumber("CS", cashSale.DocNoFormatName, Convert.ToDateTime(masterRow["DocDate"]));
                    
                    CashSaleEventArgs e = new CashSaleEventArgs(eventCashSale);
                    cashSale.ScriptObject.RunMethod("OnGetNewDocumentNo", new Type[] { e.GetType() }, new object[] { e });
                    oldDocNo = masterRow["DocNo"].ToString();
                }

                //update registry
                DBRegistry registry = DBRegistry.Create(newDBSetting); 
                BaseRegistryID lastSavedDescriptionID = new TelroNex.RegistryID.LastSavedDescriptionID.CashSaleDescriptionID();
                lastSavedDescriptionID.NewValue = masterRow["Description"].ToString();
                registry.SetValue(lastSavedDescriptionID);


                // Audit logging is switched off while the postings run, and the finally block
                // turns it back on even when a posting throws.
                CYDETOR.TelroNex.Common.AuditTrail.DisableAuditTrail();
                try
                {
                    if (cashSale.CashSalePayment != null)
                    {
                        // Existing knock-offs against the AR invoice are removed before the GL and
                        // payment are posted again.
                        DeleteARInvoiceKnockOff(localDataSet, cashSale.CashSalePayment.ARPayment, newDBSetting);
                    }

                    if (registry.GetBoolean(new EnableTaxDocumentNumberManagement()))
                    {
                        //tax doc no
                        cashSale.SaveTaxDocumentNo(localDataSet, cashSale.Action, cashSale.DocType, newDBSetting);
                    }


                    // The postings run in order on the copied DataSet and all share the
                    // transaction setting.
                    PostToGL3(localDataSet, newDBSetting);
                    this.SaveARPayment(cashSale, localDataSet, newDBSetting);
                    PostToIPHIST(localDataSet, newDBSetting);
                    PostToConsignment(localDataSet, newDBSetting);
                    PostToStockCosting(localDataSet, newDBSetting, cashSale);
                    PostToJE(localDataSet, newDBSetting);
                    CYDETOR.TelroNex.Stock.ItemPackage.ItemPackageHelper.UpdateItemPackageSoldQty(newDBSetting, masterRow, localDataSet.Tables["Detail"], "CS");
                    CashSaleCommand.SaveSerialNo(localDataSet, newDBSetting);
                    PostToBonusPointTrans(localDataSet, newDBSetting);
                    SalesCommonFunction.SetSOStockDispatched(newDBSetting, localDataSet.Tables["Detail"]);

                    // Serial numbers are cancelled or restored only when the Cancelled flag of the
                    // caller's master row changed since it was loaded. Example: 'F' originally and
                    // 'T' now cancels them.
                    if (cashSale.DataSet.Tables["Master"].Rows[0].RowState == DataRowState.Modified)
                    {
                        bool cancelledOriginalValue = Convert.TextToBoolean(cashSale.DataSet.Tables["Master"].Rows[0]["Cancelled", DataRowVersion.Original]);
                        bool cancelledCurrentValue = Convert.TextToBoolean(cashSale.DataSet.Tables["Master"].Rows[0]["Cancelled", DataRowVersion.Current]);

                        if (cancelledOriginalValue != cancelledCurrentValue)
                        {
                            CashSaleCommand.CancelUncancelSerialNo(localDataSet, newDBSetting, cancelledCurrentValue);
                        }
                    }
                }
                finally
                {
                    CYDETOR.TelroNex.Common.AuditTrail.EnableAuditTrail();
                }

                UpdateToAllTransfer(newDBSetting, cashSale);

                // The audit event type is taken from the state of the copied master row.
                this.PostAuditLog(localDataSet, newDBSetting, DocumentHelper.DetermineEventType(masterRow));

                string docNo = masterRow["DocNo"].ToString();
                long docKey = Convert.ToInt64(masterRow["DocKey"]);
                this.PostChangeUnitPriceApprovalAuditLog(newDBSetting, localDataSet.Tables["Detail"], localDataSet.Tables["ChangeUnitPriceAudit"], docNo, docKey);
                cashSale.AuditTrail.FlushCacheTable(newDBSetting, docNo);

                // The postings may have written a new payment key into the master row, so it is
                // copied back to the entity.
                long arPaymentDocKey = Convert.ToInt64(masterRow["ReferPaymentDocKey"]);
                if (cashSale.ReferPaymentDocKey != arPaymentDocKey)
                {                    
                    cashSale.ReferPaymentDocKey = arPaymentDocKey;
                }

                // Master goes to CS. Detail and PackageDetail both go to CSDTL, because package
                // lines are ordinary CSDTL rows.
                newDBSetting.SimpleSaveDataSet(localDataSet, "Master", "SELECT * FROM CS");
                newDBSetting.SimpleSaveDataSet(localDataSet, "Detail", "SELECT * FROM CSDTL");
                newDBSetting.SimpleSaveDataSet(localDataSet, "PackageDetail", "SELECT * FROM CSDTL");
                // The temporary copy of this document is removed inside the same transaction
                // before commit.
                TempDocument.Delete(newDBSetting, Convert.ToInt64(masterRow["DocKey"]));
                                
                newDBSetting.Commit();

            }
            catch (Exception ex)
            {
                // Rollback happens before the payment entity is restored, so database and entity
                // both return to their state before the save.
                if (newDBSetting != null)
                {
                    newDBSetting.Rollback();
                }
                if (cashSale.CashSalePayment != null)
                {
                    cashSale.CashSalePayment.RestoreARPaymentEntity();
                }
                if (ex is System.Data.SqlClient.SqlException)
                {
                    DataError.HandleSqlException((SqlException)ex);
                }

                throw;
            }
            finally
            {
                // The counter is re-enabled and the transaction ended whether the save succeeded
                // or failed.
                TransactionControl.EnableTransactionCounter();

                newDBSetting.EndTransaction();
            }

            if (isNew) //new doc no
            {
                // Column-change handling is paused so that setting the assigned number does not
                // fire edit logic.
                cashSale.DisableColumnChanged();
                cashSale.DocNo = (DBString)oldDocNo;
                cashSale.EnableColumnChanged();
            }

            // Accepting changes is kept out of the undo history, and the document then reads as
            // unchanged.
            cashSale.PauseUndo();
            cashSale.DataSet.AcceptChanges();
            cashSale.ResumeUndo(false, false);

            this.UpdateFullTransferTableStatus(cashSale.DataSet);

            UpdateStockUOMConv(cashSale);
            TransactionControl.IncTransactionCount(myDBSetting);

            // The outstanding amount is re-read from ARInvoice through ReferDocKey; a missing
            // invoice row leaves DBNull. It is written to the copy's master row, and that copy is
            // what DataSetUpdate receives next.
            if (masterRow.Table.Columns.Contains("Outstanding"))
            {
                object outstanding =
                    myDBSetting.ExecuteScalar(
                    "SELECT Outstanding FROM ARInvoice WHERE DocKey=?", Convert.ToInt64(masterRow["ReferDocKey"]));

                if (outstanding != null)
                {
                    masterRow["Outstanding"] = outstanding;
                }
                else
                {
                    masterRow["Outstanding"] = DBNull.Value;
                }
            }

            CashSaleCommand.DataSetUpdate.Update(myDBSetting, localDataSet, AsyncDataSetUpdateAction.None);

            // AfterSave runs after commit and outside the transaction, so an error raised there
            // cannot undo the saved data.
            CashSaleEventArgs evt = new CashSaleEventArgs(cashSale);
            cashSale.ScriptObject.RunMethod("AfterSave", new Type[] { evt.GetType() }, new object[] { evt });
        }


        /// <summary>
        /// Saves edits to the document-info columns through a select of just those columns, so the
        /// adapter works only on them. A concurrency conflict is turned into the localized
        /// save-aborted message.
        /// </summary>
        public override void SaveDocumentInfoTable(DataTable table)
        {
            try
            {
                string columns = GetDocumentInfoColumns();
                myDBSetting.SimpleSaveDataTable(table, string.Format("SELECT {0} FROM CS", columns));
            }
            catch (DBConcurrencyException)
            {
                throw new StandardApplicationException(Localizer.GetString(CashSaleStringId.ErrorMessage_SaveAborted));
            }
        }

        /// <summary>
        /// Deletes a cash sale. It checks that the document still exists and that its dates fall in
        /// an open period, then removes serial numbers, package quantities, stock costing, bonus
        /// points, consignment, JE and GL postings. After that it deletes the CSDTL and CS rows,
        /// undoes transfer links and commits. The BeforeDelete and OnDelete scripts run inside the
        /// transaction, and AfterDelete runs after it.
        /// </summary>
        protected internal override void DeleteData(long docKey)
        {
            CashSale cs = this.View(docKey);
            if (cs == null)
            {
                // A missing document is reported as a concurrency conflict, since another user may
                // have removed it.
                throw new DBConcurrencyException();
            }

            FiscalYear.CheckTransactionDate(cs.DocDate, "CashSale", myDBSetting);
            // The tax date is also checked against the fiscal period, but only when the tax base
            // currency code is MYR and a tax date is set.
            if (myTaxBaseCurrencyCode == "MYR")
            {
                if (cs.TaxDate != null)
                {
                    FiscalYear.CheckTransactionDate(cs.TaxDate.Value, "CashSale", myDBSetting, false);
                }
            }

            CheckRemovedGLTaxTransAudit(cs.ReferDocKey, cs.ReferPaymentDocKey, myDBSetting);

            DBSetting newDBSetting = myDBSetting.StartTransaction();
            try
            {
                CashSaleBeforeDeleteEventArgs eBefore = new CashSaleBeforeDeleteEventArgs(cs, newDBSetting);
                cs.ScriptObject.RunMethod("BeforeDelete", new Type[] { eBefore.GetType() }, new object[] { eBefore });

                if (eBefore.ErrorMessage != null && eBefore.ErrorMessage.Length > 0)
                {
                    throw new StandardApplicationException(eBefore.ErrorMessage);
                }

                if (eBefore.myAbort)
                {
                    throw new StandardApplicationException("");
                }

                // The invoice and payment keys are captured before the postings that refer to them
                // are removed.
                long invoiceDocKey = cs.ReferDocKey;
                long arPaymentDocKey = cs.ReferPaymentDocKey;
                CashSaleCommand.DeleteSerialNo(cs.DataSet, newDBSetting);

                // Package sold quantities are reversed only for documents that are not cancelled.
                if (!cs.Cancelled)
                {
                    CYDETOR.TelroNex.Stock.ItemPackage.ItemPackageHelper.ReverseUpdateItemPackageSoldQty(newDBSetting, cs.MasterRow, cs.DataTableDetail, "CS");
                }

                CYDETOR.TelroNex.Common.AuditTrail.DisableAuditTrail();
                try
                {
                    DeleteFromStockCosting(docKey, newDBSetting);
                    DeleteFromBonusPointTrans(cs.MasterRow, newDBSetting);
                    DeleteFromIPHIST(docKey, newDBSetting);
                    // A consignment posting is removed only when a positive consignment key
                    // exists, and the JE only when purchase reallocation by project is on.
                    if (cs.CSGNDocKey > 0)
                    {
                        DeleteFromConsignment(cs.CSGNDocKey, newDBSetting);
                    }
                    if (cs.ReallocatePurchaseByProject)
                    {
                        DeletePostToJE(cs.ReallocatePurchaseByProjectJEDocKey, newDBSetting);
                    }
                    DeleteFromGL(invoiceDocKey, arPaymentDocKey, newDBSetting);
                }
                finally
                {
                    CYDETOR.TelroNex.Common.AuditTrail.EnableAuditTrail();
                }

                PostAuditLog(cs.DataSet, newDBSetting, AuditTrail.EventType.Delete);

                if (DBRegistry.Create(newDBSetting).GetBoolean(new EnableTaxDocumentNumberManagement()))
                {
                    //tax doc no
                    cs.RemoveTaxDocumentNo(cs.TaxDocNo, newDBSetting);  
                }              
                
                // Detail rows, including package lines stored in CSDTL, are deleted before the
                // header row.
                newDBSetting.ExecuteNonQuery("DELETE FROM CSDTL WHERE DocKey=?", docKey);
                newDBSetting.ExecuteNonQuery("DELETE FROM CS WHERE DocKey=?", docKey);
                // Transfer links from source documents are undone after the rows are gone but
                // before commit, so both changes commit together.
                this.UndoUpdateToAllTransfer(newDBSetting, cs);

                CashSaleOnDeleteEventArgs eOnDelete = new CashSaleOnDeleteEventArgs(cs, newDBSetting);
                cs.ScriptObject.RunMethod("OnDelete", new Type[] { eOnDelete.GetType() }, new object[] { eOnDelete });

                newDBSetting.Commit();

            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                throw;
            }
            finally
            {
                newDBSetting.EndTransaction();
            }

            // The DataSet update is told about the delete only after the transaction has ended.
            CashSaleCommand.DataSetUpdate.Update(myDBSetting, cs.DataSet, AsyncDataSetUpdateAction.Delete);

            CashSaleEventArgs evt = new CashSaleEventArgs(cs);
            cs.ScriptObject.RunMethod("AfterDelete", new Type[] { evt.GetType() }, new object[] { evt });
        }

        protected override void RemoveLinkFromFullTransfer(DBSetting newDBSetting, long docKey)
        {
            newDBSetting.ExecuteNonQuery("UPDATE QT SET ToDocType=NULL, ToDocKey=NULL, ToDtlKey=NULL WHERE ToDocType=? AND ToDocKey=?", "CS", docKey);
            newDBSetting.ExecuteNonQuery("UPDATE SO SET ToDocType=NULL, ToDocKey=NULL, ToDtlKey=NULL WHERE ToDocType=? AND ToDocKey=?", "CS", docKey);
            newDBSetting.ExecuteNonQuery("UPDATE DO SET ToDocType=NULL, ToDocKey=NULL, ToDtlKey=NULL WHERE ToDocType=? AND ToDocKey=?", "CS", docKey);
        }
     
        /// <summary>
        /// Normally reads the single QTDTL row for the given detail key, with UPDLOCK and ROWLOCK
        /// hints that request an update lock on just that row. With isLoadSchema it returns the
        /// table's columns with no rows. On a SQL error the shared handler runs and null is
        /// returned, so callers must check for null.
        /// </summary>
        internal override DataTable LoadQuotationItemQty(object FromDocDtlKey, bool isLoadSchema)
        {
            string sqlStr;
            if (!isLoadSchema)
            {
                // The key is passed as a BigInt parameter rather than built into the text.
                sqlStr = "Select * From QTDTL WITH (UPDLOCK, ROWLOCK) where DtlKey = @FromDocDtlKey";
            }
            else
            {
                sqlStr = "Select * From QTDTL";
            }
            SqlConnection cnn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand(sqlStr, cnn);
            if (!isLoadSchema)
            {
                cmd.Parameters.Add("@FromDocDtlKey", SqlDbType.BigInt).Value = FromDocDtlKey;
            }

            

            try
            {
                cnn.Open();
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                DataTable qtDtl = new DataTable();
                if (!isLoadSchema)
                {
                    da.Fill(qtDtl);
                }
                else
                {
                    da.FillSchema(qtDtl, SchemaType.Mapped);
                }
                return qtDtl;
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                return null;
            }
            finally
            {
                cnn.Close();
                cnn.Dispose();
            }

        }

        /// <summary>
        /// Same pattern as the quotation reader, for SODTL: a locked single-row read, or the schema
        /// with no rows, and null on a SQL error.
        /// </summary>
        internal override DataTable LoadSalesOrderItemQty(object FromDocDtlKey, bool isLoadSchema)
        {
            string sqlStr;
            if (!isLoadSchema)
            {
                sqlStr = "Select * From SODTL WITH (UPDLOCK, ROWLOCK) where DtlKey = @FromDocDtlKey";
            }
            else
            {
                sqlStr = "Select * From SODTL";
            }
            SqlConnection cnn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand(sqlStr, cnn);
            if (!isLoadSchema)
            {
                cmd.Parameters.Add("@FromDocDtlKey", SqlDbType.BigInt).Value = FromDocDtlKey;
            }

            try
            {
                cnn.Open();
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                DataTable soDtl = new DataTable();
                if (!isLoadSchema)
                {
                    da.Fill(soDtl);
                }
                else
                {
                    da.FillSchema(soDtl, SchemaType.Mapped);
                }
                return soDtl;
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                return null;
            }
            finally
            {
                cnn.Close();
                cnn.Dispose();
            }
        }
        /// <summary>
        /// Unlike the other two readers, the flag here only chooses whether to add the lock hints.
        /// It always filters by detail key and never loads the schema alone; it also returns null
        /// on a SQL error.
        /// </summary>
        internal override DataTable LoadDeliveryOrderItemQty(object FromDocDtlKey, bool isLockRow)
        {
            string sqlStr;
            if (isLockRow)
            {
                sqlStr = "Select * From DODTL WITH (UPDLOCK, ROWLOCK) where DtlKey = @FromDocDtlKey";
            }
            else
            {
                sqlStr = "Select * From DODTL where DtlKey = @FromDocDtlKey";
            }
            SqlConnection cnn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand(sqlStr, cnn);
            cmd.Parameters.Add("@FromDocDtlKey", SqlDbType.BigInt).Value = FromDocDtlKey;

            try
            {
                cnn.Open();
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                DataTable doDtl = new DataTable();
                da.Fill(doDtl);
                return doDtl;
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                return null;
            }
            finally
            {
                cnn.Close();
                cnn.Dispose();
            }
        }

        /// <summary>
        /// Builds the column list for document-info reads and saves: a fixed set of header columns
        /// followed by each CS UDF field name. Example: UDFs named U1 and U2 give "...,
        /// SalesExemptionExpiryDate, U1, U2".
        /// </summary>
        private string GetDocumentInfoColumns()
        {
            string columns = "DocKey, DocNo, DocDate, DebtorCode, DebtorName, SalesAgent, NetTotal, RoundAdj, FinalTotal, ShipVia, ShipInfo, Ref, RefDocNo, Remark1, Remark2, Remark3, Remark4, Phone1, Fax1, Attention, InvAddr1, InvAddr2, InvAddr3, InvAddr4, DeliverAddr1, DeliverAddr2, DeliverAddr3, DeliverAddr4, DeliverPhone1, DeliverFax1, DeliverContact, SalesExemptionNo, SalesExemptionExpiryDate";
            UDF.UDFUtil uTil = new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting);
            UDF.UDFColumn[] udfColumns = uTil.GetUDF("CS");
            foreach (UDF.UDFColumn col in udfColumns)
            {
                columns += ", " + col.FieldName;
            }
            return columns;
        }
        /// <summary>
        /// With null keys, returns document info for every CS row. Otherwise the keys are joined
        /// into one comma-separated string, passed as a single parameter and expanded into rows by
        /// the database function List for the IN filter.
        /// </summary>
        public override DataTable GetDocumentInfoTable(long[] docKeys)
        {
            string columns = GetDocumentInfoColumns();

            if (docKeys == null)
            {
                string sql = string.Format("SELECT {0} FROM CS", columns);
                return myDBSetting.GetDataTable(sql, true);
            }
            else
            {
                string param = CYDETOR.Misc.StringHelper.ArrayListToCommaString(new ArrayList(docKeys));

                string sql = string.Format("SELECT {0} FROM CS WHERE DocKey IN (SELECT * FROM List(?))", columns);
                return myDBSetting.GetDataTable(sql, true, param);
            }
        }
    }
}
