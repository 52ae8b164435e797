/*
 * Builds and runs the SQL Server queries behind the outstanding and completed quotation listing.
 * The search side fills a caller's existing Master and Detail tables, and the report side loads a
 * fresh DataSet for printing. BasicSearch picks the outstanding or completed path by print option.
 * Both paths turn the shared report criteria into a WHERE clause through GetWhereSQL, add the
 * sales-agent and per-user filters, fill Master and then Detail, and attach tables of the SO, IV,
 * DO and CS lines that took quantity from each quotation. Those extra tables hang off Master or
 * Detail through DataRelations created without constraints, and each method opens its own
 * connection and closes it in a finally block.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;


using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Sales.Quotation
{
    partial class QuotationOutstandingReportCommand
    {
        /// <summary>
        /// Created by QuotationOutstandingReportCommand.Create when the server type is SQL Server;
        /// it supplies the database work for every virtual hook the base class declares.
        /// </summary>
        public class QuotationOutstandingReportCommandSQL : QuotationOutstandingReportCommand
        {
            #region QuotationOutstandingReportCommandSQL Members

            /// <summary>
            /// Internal, so outside code gets instances through Create rather than constructing
            /// them directly.
            /// </summary>
            internal QuotationOutstandingReportCommandSQL(DBSetting dbSetting) : base(dbSetting) { }
            #endregion
            /// <summary>
            /// Loads the report rows for the quotations and lines the user picked. docKeys and
            /// dtlKeys are each sent as one string parameter and read as rows through LIST(...)
            /// inside an IN clause, so the key values never appear in the SQL text. Master is built
            /// from five queries appended into one table, and Detail comes from one query whose
            /// filter depends on the print option.
            /// </summary>
            override protected DataSet LoadOutStandingDocumentListingReportData(string docKeys, string dtlKeys, QuotationOutStandingReportingCriteria criteria)
            {
                // Left closed on purpose: SqlDataAdapter.Fill opens a closed connection for each
                // fill and closes it again afterwards, so the six fills below each open and close
                // it in turn.
                SqlConnection connection = new SqlConnection(myDBSetting.ConnectionString);


                string fromQTSql = " Select A.* from vQuotation A where A.ToDocKey is null And A.DocKey IN ({0})";
                         
                string fromSOSql = " Select A.*, B.DocDate as ToDocDate, B.DocNo as ToDocNo "
                                + "from vQuotation A "
                                + " LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) "
                                + "LEFT OUTER JOIN Area  ON (Debtor.AreaCode=Area.AreaCode), SO B"
                                + " Where A.ToDocKey = B.DocKey and A.DocKey IN ({0}) ";

                string fromIVSql = " Select A.*, B.DocDate as ToDocDate, B.DocNo as ToDocNo "
                        + "from vQuotation A "
                        + " LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) "
                        + "LEFT OUTER JOIN Area  ON (Debtor.AreaCode=Area.AreaCode), IV B"
                        + " Where A.ToDocKey = B.DocKey and A.DocKey IN ({0}) ";

                string fromDOSql = " Select A.*, B.DocDate as ToDocDate, B.DocNo as ToDocNo "
                        + "from vQuotation A "
                        + " LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) "
                        + "LEFT OUTER JOIN Area  ON (Debtor.AreaCode=Area.AreaCode), DO B"
                        + " Where A.ToDocKey = B.DocKey and A.DocKey IN ({0}) ";

                string fromCSSql = " Select A.*, B.DocDate as ToDocDate, B.DocNo as ToDocNo "
                        + "from vQuotation A \t"
                        + "LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) "
                        + "LEFT OUTER JOIN Area  ON (Debtor.AreaCode=Area.AreaCode), CS B"
                        + " Where A.ToDocKey = B.DocKey and A.DocKey IN ({0}) ";


                // Default detail query: transferable lines that still have quantity left.
                // RemainingQty turns smallest units back into the line's UOM; for example
                // SmallestQty 30, TransferedQty 6 and Rate 12 give RemainingSmallestQty 24 and
                // RemainingQty 2. COALESCE makes a null Rate count as 1 and null quantities as 0.
                string detailSql = " SELECT *, "
                + " (COALESCE(SmallestQty, 0) - COALESCE(TransferedQty, 0)) As RemainingSmallestQty, "
                + " ((COALESCE(SmallestQty, 0) - COALESCE(TransferedQty, 0)) / COALESCE(Rate, 1)) As RemainingQty "
                + " FROM vQuotationDetail "
                + " WHERE   Transferable = 'T' and ((SmallestQty - TransferedQty) > 0 ) AND "
                + " DtlKey IN ({0}) ORDER BY Seq";

                if (criteria.OutStandingQuotationPrintOption == QuotationOutStandingReportingCriteria.PrintOption.Compeleted)
                {
                    detailSql = " SELECT d.*, "
                        + " (COALESCE(d.SmallestQty, 0) - COALESCE(d.TransferedQty, 0)) As RemainingSmallestQty, "
                        + " ((COALESCE(d.SmallestQty, 0) - COALESCE(d.TransferedQty, 0)) / COALESCE(d.Rate, 1)) As RemainingQty "
                        + " FROM vQuotationDetail d LEFT OUTER JOIN vQuotation q ON q.DocKey=d.DocKey WHERE "
                        + " d.Transferable = 'T' and (d.TransferedQty > 0 OR q.ToDocType IS NOT NULL) AND "
                        + " d.DtlKey IN ({0}) ORDER BY Seq";
                }

                // Each {0} becomes a subquery over LIST, so the same template serves a key list of
                // any length.
                detailSql = string.Format(detailSql, "SELECT * FROM LIST(@dtlKeyList)");
                fromQTSql = string.Format(fromQTSql, "SELECT * FROM LIST(@docKeyList)");
                fromSOSql = string.Format(fromSOSql, "SELECT * FROM LIST(@docKeyList)");
                fromIVSql = string.Format(fromIVSql, "SELECT * FROM LIST(@docKeyList)");
                fromDOSql = string.Format(fromDOSql, "SELECT * FROM LIST(@docKeyList)");
                fromCSSql = string.Format(fromCSSql, "SELECT * FROM LIST(@docKeyList)");
                
                try
                {
                    DataSet newDS = new DataSet();
                    SqlCommand cmdFromQT = new SqlCommand();
                    SqlCommand cmdFromSO = new SqlCommand();
                    SqlCommand cmdFromIV = new SqlCommand();
                    SqlCommand cmdFromDO = new SqlCommand();
                    SqlCommand cmdFromCS = new SqlCommand();
                    SqlCommand cmdFromDtl = new SqlCommand();
                    cmdFromQT.Connection = connection;
                    cmdFromSO.Connection = connection;
                    cmdFromIV.Connection = connection;
                    cmdFromDO.Connection = connection;
                    cmdFromCS.Connection = connection;
                    cmdFromDtl.Connection = connection;

                    cmdFromQT.CommandText = fromQTSql;
                    cmdFromSO.CommandText = fromSOSql;
                    cmdFromIV.CommandText = fromIVSql;
                    cmdFromDO.CommandText = fromDOSql;
                    cmdFromCS.CommandText = fromCSSql;
                    cmdFromDtl.CommandText = detailSql;

                    // All five master commands take the same docKeyList value, while the detail
                    // command takes the line key list.
                    cmdFromQT.Parameters.AddWithValue("@docKeyList", docKeys);
                    cmdFromSO.Parameters.AddWithValue("@docKeyList", docKeys);
                    cmdFromIV.Parameters.AddWithValue("@docKeyList", docKeys);
                    cmdFromDO.Parameters.AddWithValue("@docKeyList", docKeys);
                    cmdFromCS.Parameters.AddWithValue("@docKeyList", docKeys);
                    cmdFromDtl.Parameters.AddWithValue("@dtlKeyList", dtlKeys);

                    SqlDataAdapter adpMasterQT = new SqlDataAdapter(cmdFromQT);
                    SqlDataAdapter adpMasterSO = new SqlDataAdapter(cmdFromSO);
                    SqlDataAdapter adpMasterIV = new SqlDataAdapter(cmdFromIV);
                    SqlDataAdapter adpMasterDO = new SqlDataAdapter(cmdFromDO);
                    SqlDataAdapter adpMasterCS = new SqlDataAdapter(cmdFromCS);
                    SqlDataAdapter adpDtl = new SqlDataAdapter(cmdFromDtl);
                   
                    adpMasterQT.Fill(newDS, "Master");
                    adpMasterSO.Fill(newDS, "Master");
                    adpMasterIV.Fill(newDS, "Master");
                    adpMasterDO.Fill(newDS, "Master");
                    adpMasterCS.Fill(newDS, "Master");
                    adpDtl.Fill(newDS, "Detail");
                    // DocKey and DtlKey become the primary keys only when the fills did not
                    // already give the tables a key.
                    if (newDS.Tables["Master"].PrimaryKey.Length == 0)
                    {
                        newDS.Tables["Master"].PrimaryKey = new DataColumn[] { newDS.Tables["Master"].Columns["DocKey"] };
                    }
                    if (newDS.Tables["Detail"].PrimaryKey.Length == 0)
                    {
                        newDS.Tables["Detail"].PrimaryKey = new DataColumn[] { newDS.Tables["Detail"].Columns["DtlKey"] };
                    }
                    return newDS;
                }
                catch (SqlException sqlException)
                {
                    // HandleSqlException runs first, and then the same exception is rethrown with
                    // its stack trace intact.
                    DataError.HandleSqlException(sqlException);
                    throw;
                }
                finally
                {
                    connection.Close();
                    connection.Dispose();
                }
            }
            /// <summary>
            /// Sample data for the report designer: the first eight quotations the server returns,
            /// with all their lines, ignoring criteria, print option and key lists.
            /// </summary>
            override protected DataSet LoadOutStandingDocumentListingReportDesignerData()
            {
                SqlConnection connection = new SqlConnection(myDBSetting.ConnectionString);

                string masterSql = " SELECT Top 8 *  FROM  vQuotation";
                         

                // No Transferable or remaining-quantity filter is applied here, and ordering by
                // DocKey then Seq keeps each sample quotation's lines together.
                string detailSql = "SELECT *, "
                    + " (COALESCE(SmallestQty, 0) - COALESCE(TransferedQty, 0)) As RemainingSmallestQty, "
                    + " ((COALESCE(SmallestQty, 0) - COALESCE(TransferedQty, 0)) / COALESCE(Rate, 1)) As RemainingQty "
                    + " FROM vQuotationDetail WHERE "
                    + " DocKey IN (SELECT TOP 8 DocKey FROM vQuotation) ORDER BY DocKey, Seq";
                try
                {
                    DataSet newDS = new DataSet();
                    SqlCommand op1 = new SqlCommand();
                    SqlCommand op2 = new SqlCommand();
                    op1.Connection = connection;
                    op2.Connection = connection;
                    op1.CommandText = masterSql;
                    op2.CommandText = detailSql;
                    SqlDataAdapter adpMaster = new SqlDataAdapter(op1);
                    SqlDataAdapter adpDtl = new SqlDataAdapter(op2);
                    adpMaster.Fill(newDS, "Master");
                    adpDtl.Fill(newDS, "Detail");

                    if (newDS.Tables["Master"].PrimaryKey.Length == 0)
                    {
                        newDS.Tables["Master"].PrimaryKey = new DataColumn[] { newDS.Tables["Master"].Columns["DocKey"] };
                    }

                    if (newDS.Tables["Detail"].PrimaryKey.Length == 0)
                    {
                        newDS.Tables["Detail"].PrimaryKey = new DataColumn[] { newDS.Tables["Detail"].Columns["DtlKey"] };
                    }
                    return newDS;
                }
                catch (SqlException sqlException)
                {
                    DataError.HandleSqlException(sqlException);
                    throw;
                }
                finally
                {
                    connection.Close();
                    connection.Dispose();
                }
            }

            /// <summary>
            /// Clearing oldDocKeyList makes the next RefreshDataSource call rebuild the print data
            /// source, because a non-empty key list will no longer match the cached one. The
            /// Outstanding option goes to OutStandingBasicSearch, and every other print option goes
            /// to CompletedBasicSearch.
            /// </summary>
            public override void BasicSearch(QuotationOutStandingReportingCriteria criteria, string columnNames, DataSet newDS, string chkEditColumnName)
            {
                oldDocKeyList = "";
                if (criteria.OutStandingQuotationPrintOption == QuotationOutStandingReportingCriteria.PrintOption.Outstanding)
                {
                    OutStandingBasicSearch(criteria, columnNames, newDS, chkEditColumnName);
                }
                else
                {
                    CompletedBasicSearch(criteria, columnNames, newDS, chkEditColumnName);
                }
            }
            /// <summary>
            /// Get outstanding quotation records from database, and store the records into <c>DataSet</c>
            /// </summary>
            /// <param name="criteria">The searching critieria to be used</param>
            /// <param name="columnNames">The column names to retrieve from database</param>
            /// <param name="newDS">The <c>DataSet</c> to store the quotation data</param>
            public override void OutStandingBasicSearch(QuotationOutStandingReportingCriteria criteria, string columnNames, DataSet newDS, string chkEditColumnName)
            {
                // Both tables must already exist in newDS under these names. The fills below add
                // rows and any columns the queries bring that the tables lack.
                DataTable newMasterDataTable = newDS.Tables["Master"];
                DataTable newDetailDataTable = newDS.Tables["Detail"];

                // Each requested column is prefixed with the QT alias, and RemainingAmt and
                // BranchName are dropped; BranchName is selected from the Branch join below
                // instead. For example "DocNo, DocDate, RemainingAmt" becomes
                // "QT.DocNo,QT.DocDate" once the trailing comma is removed.
                string[] columnNameArray = columnNames.Split(',');
                columnNames = "";
                foreach (string tx in columnNameArray)
                {
                    string t = tx.Trim();
                    if (t != "RemainingAmt" && t != "BranchName")
                    {
                        
                            columnNames = columnNames + t.Replace(t, "QT." + t + ",");
                        
                    }
                }

                if (columnNames.EndsWith(","))
                {
                    columnNames = columnNames.Remove(columnNames.Length - 1, 1);
                }

                columnNames = columnNames.Trim();

                // Master query: DISTINCT folds the rows produced by the QTDTL join into one per
                // quotation. A quotation is kept when it is not cancelled, is transferable, has
                // not been transferred as a whole, and has at least one top-level line
                // (ParentDtlKey null) with quantity left. {0} takes the column list and {1} the
                // criteria clause.
                string sqlStr1 = " SELECT DISTINCT {0}, QT.NetTotal, " 
                + " QT.ToDocKey, QT.ToDocType, QT.DocKey, Branch.BranchName "
                + " FROM QT "
                + " INNER JOIN QTDTL QTDTL on QT.DocKey = QTDTL.DocKey "
                + " LEFT OUTER JOIN Debtor D ON (QT.DebtorCode = D.AccNo) "
                + " LEFT OUTER JOIN Branch ON (QT.BranchCode = Branch.BranchCode) AND (QT.DebtorCode = Branch.AccNo) "
                + " LEFT OUTER JOIN Item I On (QTDTL.ItemCode = I.ItemCode) "
                + " WHERE (QT.Cancelled = 'F' AND QT.Transferable = 'T' AND QT.ToDocType Is Null AND QTDTL.ParentDtlKey IS NULL) "
                + " AND ((QTDTL.SmallestQty - QTDTL.TransferedQty) > 0 ) AND {1}";

                // Same filter as the master query, but it returns the matching line keys. It is
                // later nested inside sqlStr3, so the detail query reruns the criteria on the
                // server instead of being handed key values.
                string sqlStr2 = " SELECT DISTINCT QTDTL.DtlKey FROM QT "
                    + " INNER JOIN QTDTL QTDTL on QT.DocKey = QTDTL.DocKey "
                    + " LEFT OUTER JOIN Debtor D ON (QT.DebtorCode = D.AccNo) "
                    + " LEFT OUTER JOIN Item I On (QTDTL.ItemCode = I.ItemCode) "
                    + " WHERE (QT.Cancelled = 'F' AND QT.Transferable = 'T' AND QT.ToDocType Is Null AND QTDTL.ParentDtlKey IS NULL) "
                    + " AND ((QTDTL.SmallestQty - QTDTL.TransferedQty) > 0 ) AND {0}";

                // Detail rows for those lines, with the same remaining-quantity columns the report
                // query computes.
                string sqlStr3 = " Select * , (COALESCE(SmallestQty, 0) - COALESCE(TransferedQty, 0)) As RemainingSmallestQty, "
                + " ((COALESCE(SmallestQty, 0) - COALESCE(TransferedQty, 0)) / COALESCE(Rate, 1)) As RemainingQty "
                + " From QTDTL Where Transferable = 'T' And "
                + " ((SmallestQty - TransferedQty) > 0 ) And "
                + " DtlKey in ({0})";

                SqlConnection sqlconn = new SqlConnection(myDBSetting.ConnectionString);

                try
                {
                    SqlCommand cmd1 = new SqlCommand();
                    SqlCommand cmd2 = new SqlCommand();
                    cmd1.Connection = sqlconn;
                    cmd2.Connection = sqlconn;

                    // The criteria clause is built once per command because GetWhereSQL adds its
                    // date parameters to the command it is given. cmd2 runs the nested line query
                    // and so needs its own copies of those parameters.
                    string rcWhereSQL = GetWhereSQL(criteria, cmd1);

                    // With no criteria, (1=1) fills the slot so that the template's trailing AND
                    // still forms valid SQL.
                    if (rcWhereSQL == string.Empty)
                    {
                        sqlStr1 = string.Format(sqlStr1, columnNames, "(1=1)");
                        sqlStr2 = string.Format(sqlStr2, "(1=1)");
                    }
                    else
                    {
                        sqlStr1 = string.Format(sqlStr1, columnNames, rcWhereSQL);

                        string rctWhereSQL = GetWhereSQL(criteria, cmd2);
                        sqlStr2 = string.Format(sqlStr2, rctWhereSQL);
                    }

                    // The agent clause is built on cmd1, and its text is appended to both queries.
                    // When that text is not empty, the build is repeated on cmd2 with the text
                    // discarded, so whatever the builder attaches to a command is on cmd2 as well.
                    string agentWhereSQL = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd1, "QT.SalesAgent");

                    if (agentWhereSQL != string.Empty)
                    {
                        sqlStr1 = sqlStr1 + " AND " + agentWhereSQL;
                        sqlStr2 = sqlStr2 + " AND " + agentWhereSQL;
                        myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd2, "QT.SalesAgent");
                    }

                    // The per-user restriction is added to the master query text only.
                    string filteredByUserSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "QT");
                    if (filteredByUserSQL.Length > 0)
                        sqlStr1 = sqlStr1 + " AND " + filteredByUserSQL;

                    // sqlStr2 is now complete, including any agent clause, and becomes the IN
                    // subquery of the detail query that cmd2 runs.
                    sqlStr3 = string.Format(sqlStr3, sqlStr2);

                    cmd1.CommandText = sqlStr1;
                    cmd2.CommandText = sqlStr3;


                    SqlDataAdapter adpMaster = new SqlDataAdapter(cmd1);
                    SqlDataAdapter adpDtl = new SqlDataAdapter(cmd2);

                    long[] editRecord = null;
                    // Without KeepSearchResult, every table in newDS is emptied, including
                    // transfer tables left by an earlier search. With it, the rows stay, and the
                    // DocKeys of rows ticked in chkEditColumnName are saved so the ticks can be
                    // restored after the fill.
                    if (!criteria.KeepSearchResult)
                    {
                        foreach (DataTable dt in newDS.Tables)
                        {
                            dt.Clear();
                        }
                    }
                    else
                    {
                        if (chkEditColumnName.Length > 0 && newMasterDataTable.Rows.Count > 0)
                        {
                            DataRow[] drows = newMasterDataTable.Select(string.Format("{0} = true", chkEditColumnName));
                            editRecord = new long[drows.Length];
                            for (int i = 0; i < drows.Length; i++)
                            {
                                editRecord[i] = Convert.ToInt64(drows[i]["DocKey"]);
                            }
                        }
                    }

                    // Opened explicitly so the two fills reuse one open connection; Fill leaves a
                    // connection it did not open still open, and the finally block closes it.
                    sqlconn.Open();
                    adpMaster.Fill(newMasterDataTable);

                    adpDtl.Fill(newDetailDataTable);
                    // Transfer rows are fetched only when the search found quotations.
                    // GetPartialTransferredTo_Table reads the DtlKeys now in Detail and opens its
                    // own connection.
                    if (newMasterDataTable.Rows.Count > 0)
                    {
                        GetPartialTransferredTo_Table(newDS);
                    }

                    // The key must be in place before the ticks are restored, because Rows.Find
                    // below needs a primary key.
                    if (newMasterDataTable.PrimaryKey.Length == 0)
                    {
                        newMasterDataTable.PrimaryKey = new DataColumn[] { newMasterDataTable.Columns["DocKey"] };
                    }

                    // Only the default view is sorted. A SortBy value not listed here leaves the
                    // current sort as it was.
                    if (criteria.SortBy == DetailListingSortByOption.DocNo)
                    {
                        newMasterDataTable.DefaultView.Sort = "DocNo";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.Date)
                    {
                        newMasterDataTable.DefaultView.Sort = "DocDate";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.DebtorCode)
                    {
                        newMasterDataTable.DefaultView.Sort = "DebtorCode";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.DebtorName)
                    {
                        newMasterDataTable.DefaultView.Sort = "DebtorName";
                    }

                    // A saved DocKey whose quotation is no longer in the result is simply skipped.
                    if (editRecord != null)
                    {
                        foreach (long docKey in editRecord)
                        {
                            DataRow row = newMasterDataTable.Rows.Find(docKey);
                            if (row != null)
                            {
                                row[chkEditColumnName] = true;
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
                    sqlconn.Close();
                    sqlconn.Dispose();
                }

            }

            /// <summary>
            /// Get completed quotation records from database, and store the records into <c>DataSet</c>
            /// </summary>
            /// <param name="criteria">The searching critieria to be used</param>
            /// <param name="columnNames">The column names to retrieve from database</param>
            /// <param name="newDS">The <c>DataSet</c> to store the quotation data</param>
            public override void CompletedBasicSearch(QuotationOutStandingReportingCriteria criteria, string columnNames, DataSet newDS, string chkEditColumnName)
            {
                DataTable newMasterDataTable = newDS.Tables["Master"];
                DataTable newDetailDataTable = newDS.Tables["Detail"];

                // The column list is built the same way as in OutStandingBasicSearch: QT alias
                // added, RemainingAmt and BranchName dropped, trailing comma removed.
                string[] columnNameArray = columnNames.Split(',');
                columnNames = "";
                foreach (string tx in columnNameArray)
                {
                    string t = tx.Trim();
                    if (t != "RemainingAmt" && t != "BranchName")
                    {
                        
                                columnNames = columnNames + t.Replace(t, "QT." + t + ",");
                            
                    }
                }


                if (columnNames.EndsWith(","))
                {
                    columnNames = columnNames.Remove(columnNames.Length - 1, 1);
                }

                columnNames = columnNames.Trim();

                string sqlStr1 = " SELECT DISTINCT {0}, QT.NetTotal, "
                + " QT.ToDocKey, QT.ToDocType, QT.DocKey, Branch.BranchName "
                + " FROM QT "
                + " INNER JOIN QTDTL QTDTL on QT.DocKey = QTDTL.DocKey "
                + " LEFT OUTER JOIN Debtor D ON (QT.DebtorCode = D.AccNo) "
                + " LEFT OUTER JOIN Branch ON (QT.BranchCode = Branch.BranchCode) AND (QT.DebtorCode = Branch.AccNo) "
                + " LEFT OUTER JOIN Item I On (QTDTL.ItemCode = I.ItemCode) "
                + " WHERE (QT.Cancelled = 'F' AND QT.Transferable = 'T' AND QT.ToDocType Is Not Null) AND {1}";

                string sqlStr2 = " SELECT DISTINCT {0}, QT.NetTotal, "
                + " QT.ToDocKey, QT.ToDocType, QT.DocKey, Branch.BranchName "
                + " FROM QT "
                + " INNER JOIN QTDTL QTDTL on QT.DocKey = QTDTL.DocKey "
                + " LEFT OUTER JOIN Debtor D ON (QT.DebtorCode = D.AccNo) "
                + " LEFT OUTER JOIN Branch ON (QT.BranchCode = Branch.BranchCode) AND (QT.DebtorCode = Branch.AccNo) "
                + " LEFT OUTER JOIN Item I On (QTDTL.ItemCode = I.ItemCode) "
                + " WHERE (QT.Cancelled = 'F' AND QT.Transferable = 'T' AND QT.ToDocType Is Null) AND "
                + " QT.DocKey Not IN ({1}) AND {2}";

                string sqlStr4 = "Select DISTINCT DocKey From QTDTL Where   Transferable = 'T' and ((SmallestQty - TransferedQty) > 0 ) ";

                if (criteria.IncludePartialCompleted)
                {
                    sqlStr2 = " SELECT DISTINCT {0}, QT.NetTotal, "
                        + " QT.ToDocKey, QT.ToDocType, QT.DocKey, Branch.BranchName "
                        + " FROM QT "
                        + " INNER JOIN QTDTL QTDTL on QT.DocKey = QTDTL.DocKey "
                        + " LEFT OUTER JOIN Debtor D ON (QT.DebtorCode = D.AccNo) "
                        + " LEFT OUTER JOIN Branch ON (QT.BranchCode = Branch.BranchCode) AND (QT.DebtorCode = Branch.AccNo) "
                        + " LEFT OUTER JOIN Item I On (QTDTL.ItemCode = I.ItemCode) "
                        + " WHERE (QT.Cancelled = 'F' AND QT.Transferable = 'T' AND QT.ToDocType Is Null) AND "
                        + " QTDTL.DtlKey IN ({1}) AND {2}";

                    sqlStr4 = "Select DtlKey From QTDTL Where   Transferable = 'T' and (TransferedQty > 0 ) ";
                }

                // Detail query: transferable lines that moved some quantity, plus every
                // transferable line of a quotation transferred as a whole. {0} is a literal
                // comma-separated DocKey list and {1} the criteria clause.
                string sqlStr3 = " Select QTDTL.*, (COALESCE(QTDTL.SmallestQty, 0) - COALESCE(QTDTL.TransferedQty, 0)) As RemainingSmallestQty, "
                + " ((COALESCE(QTDTL.SmallestQty, 0) - COALESCE(QTDTL.TransferedQty, 0)) / COALESCE(QTDTL.Rate, 1)) As RemainingQty "
                + " From QTDTL LEFT OUTER JOIN QT ON QT.DocKey=QTDTL.DocKey "
                + " LEFT OUTER JOIN Debtor D ON (QT.DebtorCode = D.AccNo) "
                + " LEFT OUTER JOIN Item I On (QTDTL.ItemCode = I.ItemCode) "
                + " Where QTDTL.Transferable = 'T' And (COALESCE(QTDTL.TransferedQty, 0) > 0 or QT.ToDocType IS Not Null) And"
                + " QTDTL.DocKey in ({0}) AND {1}";


                SqlConnection sqlconn = new SqlConnection(myDBSetting.ConnectionString);

                try
                {
                    SqlCommand cmd1 = new SqlCommand();
                    SqlCommand cmd2 = new SqlCommand();
                    SqlCommand cmd3 = new SqlCommand();
                    cmd1.Connection = sqlconn;
                    cmd2.Connection = sqlconn;
                    cmd3.Connection = sqlconn;

                    // The clause is built three times, once per command, so each command carries
                    // its own date parameters.
                    string rcWhereSQL = GetWhereSQL(criteria, cmd1);
                    string rctWhereSQL = GetWhereSQL(criteria, cmd2);
                    string soWhereSQL = GetWhereSQL(criteria, cmd3);

                    if (rcWhereSQL == string.Empty)
                    {
                        sqlStr1 = string.Format(sqlStr1, columnNames, "(1=1)");
                    }
                    else
                    {
                        sqlStr1 = string.Format(sqlStr1, columnNames, rcWhereSQL);
                    }

                    if (rctWhereSQL == string.Empty)
                    {
                        // sqlStr4 is pasted in as plain text and has no parameters, so cmd2 needs
                        // nothing extra for it.
                        sqlStr2 = string.Format(sqlStr2, columnNames, sqlStr4, "(1=1)");
                    }
                    else
                    {
                        sqlStr2 = string.Format(sqlStr2, columnNames, sqlStr4, rctWhereSQL);
                    }

                    string agentWhereSQL = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd1, "QT.SalesAgent");

                    if (agentWhereSQL != string.Empty)
                    {
                        sqlStr1 = sqlStr1 + " AND " + agentWhereSQL;
                        sqlStr2 = sqlStr2 + " AND " + agentWhereSQL;
                        myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd2, "QT.SalesAgent");
                    }

                    // Here the per-user restriction goes onto both master queries.
                    string filteredByUserSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "QT");
                    if (filteredByUserSQL.Length > 0)
                    {
                        sqlStr1 = sqlStr1 + " AND " + filteredByUserSQL;
                        sqlStr2 = sqlStr2 + " AND " + filteredByUserSQL;
                    }
                    cmd1.CommandText = sqlStr1;
                    cmd2.CommandText = sqlStr2;


                    SqlDataAdapter adpMaster = new SqlDataAdapter(cmd1);
                    SqlDataAdapter adpMasterView = new SqlDataAdapter(cmd2);

                    long[] editRecord = null;
                    if (!criteria.KeepSearchResult)
                    {
                        foreach (DataTable dt in newDS.Tables)
                        {
                            dt.Clear();
                        }
                    }
                    else
                    {
                        if (chkEditColumnName.Length > 0 && newMasterDataTable.Rows.Count > 0)
                        {
                            DataRow[] drows = newMasterDataTable.Select(string.Format("{0} = true", chkEditColumnName));
                            editRecord = new long[drows.Length];
                            for (int i = 0; i < drows.Length; i++)
                            {
                                editRecord[i] = Convert.ToInt64(drows[i]["DocKey"]);
                            }
                        }
                    }


                    sqlconn.Open();
                    adpMaster.Fill(newMasterDataTable);
                    adpMasterView.Fill(newMasterDataTable);

                    // The DocKeys of every Master row, including rows kept from an earlier search,
                    // are joined with commas; for example keys 5 and 9 give "5,9", which is
                    // written into the detail SQL as the IN list.
                    string dockeys = "";

                    foreach (DataRow row in newMasterDataTable.Rows)
                    {
                        dockeys = dockeys + row["DocKey"].ToString() + ",";
                    }
                    if (dockeys.EndsWith(","))
                    {
                        dockeys = dockeys.Remove(dockeys.Length - 1, 1);
                    }
                    dockeys = dockeys.Trim();

                    // With no master rows, no detail query runs and Detail and the
                    // partial-transfer table are left untouched.
                    if (dockeys.Length > 0)
                    {
                        if (soWhereSQL == string.Empty)
                        {
                            sqlStr3 = string.Format(sqlStr3, dockeys, "(1=1)");
                        }
                        else
                        {
                            sqlStr3 = string.Format(sqlStr3, dockeys, soWhereSQL);
                        }

                        cmd3.CommandText = sqlStr3;

                        SqlDataAdapter adpDtl = new SqlDataAdapter(cmd3);
                        adpDtl.Fill(newDetailDataTable);
                        // This must come after the detail fill, because it collects its line keys
                        // from Detail.
                        GetPartialTransferredTo_Table(newDS);


                    }


                    if (newMasterDataTable.Rows.Count > 0)
                    {
                        GetFullTransferredTo_Table(newDS);
                    }

                    if (newMasterDataTable.PrimaryKey.Length == 0)
                    {
                        newMasterDataTable.PrimaryKey = new DataColumn[] { newMasterDataTable.Columns["DocKey"] };
                    }

                    if (criteria.SortBy == DetailListingSortByOption.DocNo)
                    {
                        newMasterDataTable.DefaultView.Sort = "DocNo";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.Date)
                    {
                        newMasterDataTable.DefaultView.Sort = "DocDate";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.DebtorCode)
                    {
                        newMasterDataTable.DefaultView.Sort = "DebtorCode";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.DebtorName)
                    {
                        newMasterDataTable.DefaultView.Sort = "DebtorName";
                    }

                    if (editRecord != null)
                    {
                        foreach (long docKey in editRecord)
                        {
                            DataRow row = newMasterDataTable.Rows.Find(docKey);
                            if (row != null)
                            {
                                row[chkEditColumnName] = true;
                            }
                        }
                    }

                    // For fully transferred quotations, TransferedQty and RemainingQty are
                    // swapped. The printed "remaining" columns then show what had been transferred
                    // before the full transfer. TransferedQty is already in smallest units, so it
                    // becomes RemainingSmallestQty, and RemainingQty is that value divided by Rate;
                    // for example 24 at Rate 12 gives 2.
                    DataRow[] masterRows = newMasterDataTable.Select("ToDocKey IS NOT NULL");
                    foreach (DataRow newMasterRow in masterRows)
                    {
                        DataRow[] detailRows = newDS.Tables["Detail"].Select(string.Format("DocKey = {0}", newMasterRow["DocKey"]));
                        foreach (DataRow detailRow in detailRows)
                        {
                            decimal tempQty = Convert.ToDecimal(detailRow["TransferedQty"]);
                            decimal rate = Convert.ToDecimal(detailRow["Rate"]);
                            detailRow["TransferedQty"] = Convert.ToDecimal(detailRow["RemainingSmallestQty"]);
                            // A Rate of zero leaves RemainingQty equal to the old TransferedQty
                            // instead of dividing by zero.
                            detailRow["RemainingQty"] = rate != 0 ? tempQty / rate : tempQty;
                            detailRow["RemainingSmallestQty"] = tempQty;
                        }
                    }

                    // AcceptChanges marks the swapped values as unchanged, so they are not left as
                    // pending edits in the caller's DataSet.
                    newDS.AcceptChanges();
                }
                catch (SqlException sqlException)
                {
                    DataError.HandleSqlException(sqlException);
                    throw;
                }
                finally
                {
                    sqlconn.Close();
                    sqlconn.Dispose();
                }
            }

            private void GetFullTransferredTo_Table(DataSet newDS)
            {
                DataTable dtFullTransferTable = new DataTable();
                ArrayList arDocKeyList = new ArrayList();
                foreach (DataRow drMaster in newDS.Tables["Master"].Rows)
                {
                   if (!arDocKeyList.Contains(drMaster["ToDocKey"].ToString()))
                    {
                        SalesTransferToStatusSQL theSalesTransferToStatusSQL = new SalesTransferToStatusSQL("QT", drMaster["DocNo"].ToString(), myDBSetting);
                        DataTable dt = theSalesTransferToStatusSQL.GetFullTransferStatus();
                        if (dt != null)
                        {
                            // Until the combined table has rows, each result replaces it with a
                            // copy, which also brings the result's columns; after that, rows are
                            // imported one by one into it.
                            if (dtFullTransferTable.Rows.Count > 0)
                            {
                                foreach (DataRow drTrans in dt.Rows)
                                {
                                    dtFullTransferTable.ImportRow(drTrans);
                                }

                            }
                            else
                            {
                                dtFullTransferTable = dt.Copy();
                            }
                        }

                        arDocKeyList.Add(drMaster["ToDocKey"].ToString());
                    }
                }

                if (dtFullTransferTable != null)
                {
                    // When no status rows were found, nothing is added or cleared, so a table
                    // already in newDS keeps its current rows.
                    if (dtFullTransferTable.Rows.Count > 0)
                    {
                        dtFullTransferTable.TableName = "Full Transferred To Table";
                        // On the first call the table and its relation are added. Later calls
                        // empty the existing table and refill it, so the relation set up earlier
                        // stays in place. The relation has no constraints, so status rows need no
                        // matching Master row.
                        if (!newDS.Tables.Contains("Full Transferred To Table"))
                        {
                            newDS.Tables.Add(dtFullTransferTable);
                            DataRelation rel3 = new DataRelation("Master_FullTransferToTable", newDS.Tables["Master"].Columns["ToDocKey"], dtFullTransferTable.Columns["DocKey"], false);
                            newDS.Relations.Add(rel3);
                        }
                        else
                        {
                            newDS.Tables["Full Transferred To Table"].Clear();
                            foreach (DataRow dr1 in dtFullTransferTable.Rows)
                            {
                                newDS.Tables["Full Transferred To Table"].ImportRow(dr1);
                            }
                        }
                    }
                }

            }

            /// <summary>
            /// Builds PartialTransferToTable, with one row per SO, IV, DO or CS line that took
            /// quantity from a quotation line now in Detail. Only lines from documents that are not
            /// cancelled and that have no FullTransferOption count, and Qty2 gives each transferred
            /// quantity in the quotation line's UOM. The table is related from Detail.DtlKey to
            /// FromDocDtlKey.
            /// </summary>
            private void GetPartialTransferredTo_Table(DataSet newDS)
            {
                DataTable newDetailDataTable = newDS.Tables["Detail"];
                DataTable newMasterDataTable = newDS.Tables["Master"];
                SqlConnection sqlconn = new SqlConnection(myDBSetting.ConnectionString);

                try
                {
                    // All DtlKeys in Detail are joined by commas; for example keys 11, 12 and 15
                    // give "11,12,15" after the trailing comma is removed. The string then goes in
                    // as one parameter read through LIST.
                    string detailDTLKeys = "";
                    foreach (DataRow dtl in newDetailDataTable.Rows)
                    {
                        detailDTLKeys = detailDTLKeys + dtl["DtlKey"].ToString() + ",";
                    }

                    detailDTLKeys = detailDTLKeys.Trim();

                    if (detailDTLKeys.EndsWith(","))
                    {
                        detailDTLKeys = detailDTLKeys.Remove(detailDTLKeys.Length - 1, 1);
                    }

                    DataTable newPartialTransferredTable = new DataTable("PartialTransferToTable");

                    // An empty Detail means no query runs, and newDS is left as it was.
                    if (detailDTLKeys.Length > 0)
                    {
                        string sqlStr10 = " Select 'SO' AS DocType, B.FromDocDtlKey, A.DocNo, A.DocDate, B.Rate, B.Qty, B.FOCQty, B.UOM "
                         + " From SO A, SODTL B Where "
                         + " A.DocKey = B.DocKey AND A.Cancelled = 'F' AND B.FromDocType = 'QT' AND B.FromDocNo Is not null AND "
                         + " B.FromDocDtlKey is not null AND "
                         + " B.FromDocDtlKey In (SELECT * FROM LIST(@dtlList)) AND B.FullTransferOption is null";

                        string sqlStr11 = " Select 'IV' AS DocType, B.FromDocDtlKey, A.DocNo, A.DocDate, B.Rate, B.Qty, B.FOCQty, "
                         + " B.UOM "
                         + " From IV A, IVDTL B Where "
                         + " A.DocKey = B.DocKey AND A.Cancelled = 'F' AND B.FromDocType = 'QT' AND B.FromDocNo Is not null AND "
                         + " B.FromDocDtlKey is not null AND "
                         + " B.FromDocDtlKey In (SELECT * FROM LIST(@dtlList)) AND B.FullTransferOption is null";

                        string sqlStr12 = " Select 'DO' AS DocType, B.FromDocDtlKey, A.DocNo, A.DocDate, B.Rate, B.Qty, B.FOCQty, "
                         + " B.UOM "
                         + " From DO A, DODTL B Where "
                         + " A.DocKey = B.DocKey AND A.Cancelled = 'F' AND B.FromDocType = 'QT' AND B.FromDocNo Is not null AND "
                         + " B.FromDocDtlKey is not null AND "
                         + " B.FromDocDtlKey In (SELECT * FROM LIST(@dtlList)) AND B.FullTransferOption is null";

                        string sqlStr13 = " Select 'CS' AS DocType, B.FromDocDtlKey, A.DocNo, A.DocDate, B.Rate, B.Qty, B.FOCQty, "
                         + " B.UOM "
                         + " From CS A, CSDTL B Where "
                         + " A.DocKey = B.DocKey AND A.Cancelled = 'F' AND B.FromDocType = 'QT' AND B.FromDocNo Is not null AND "
                         + " B.FromDocDtlKey is not null AND "
                         + " B.FromDocDtlKey In (SELECT * FROM LIST(@dtlList)) AND B.FullTransferOption is null";

                        SqlCommand cmd3 = new SqlCommand();
                        SqlCommand cmd4 = new SqlCommand();
                        SqlCommand cmd5 = new SqlCommand();
                        SqlCommand cmd6 = new SqlCommand();
                        cmd3.Connection = sqlconn;
                        cmd4.Connection = sqlconn;
                        cmd5.Connection = sqlconn;
                        cmd6.Connection = sqlconn;
                        cmd3.CommandText = sqlStr10;
                        cmd4.CommandText = sqlStr11;
                        cmd5.CommandText = sqlStr12;
                        cmd6.CommandText = sqlStr13;
                        cmd3.Parameters.AddWithValue("@dtlList", detailDTLKeys);
                        cmd4.Parameters.AddWithValue("@dtlList", detailDTLKeys);
                        cmd5.Parameters.AddWithValue("@dtlList", detailDTLKeys);
                        cmd6.Parameters.AddWithValue("@dtlList", detailDTLKeys);
                        SqlDataAdapter adpDtl3 = new SqlDataAdapter(cmd3);
                        SqlDataAdapter adpDtl4 = new SqlDataAdapter(cmd4);
                        SqlDataAdapter adpDtl5 = new SqlDataAdapter(cmd5);
                        SqlDataAdapter adpDtl6 = new SqlDataAdapter(cmd6);
                        // The four fills append to one table. All four queries select the same
                        // column list, so the first fill defines the columns and the rest only add
                        // rows.
                        adpDtl3.Fill(newPartialTransferredTable);
                        adpDtl4.Fill(newPartialTransferredTable);
                        adpDtl5.Fill(newPartialTransferredTable);
                        adpDtl6.Fill(newPartialTransferredTable);

                        // Qty2 is added after the fills because none of the queries returns it.
                        if (!newPartialTransferredTable.Columns.Contains("Qty2"))
                        {
                            DataColumn dcQty2 = new DataColumn("Qty2", typeof(Decimal));
                            newPartialTransferredTable.Columns.Add(dcQty2);
                        }

                        if (newPartialTransferredTable.Rows.Count > 0)
                        {
                            // Qty2 converts the transferred quantity into the quotation line's UOM
                            // through smallest units: Qty times the transferred Rate, divided by
                            // the quotation Rate, then rounded by RoundQuantity. For example, 2 at
                            // Rate 12 against a quotation line with Rate 6 gives 4. A quotation
                            // Rate of zero leaves Qty2 null.
                            foreach (DataRow drPartialTransfer in newPartialTransferredTable.Rows)
                            {
                                decimal qtyDtlKey = Convert.ToDecimal(drPartialTransfer["FromDocDtlKey"]);
                                // The quotation line is found because FromDocDtlKey was matched
                                // only against keys taken from Detail itself.
                                decimal qtyRateDtlKey = Convert.ToDecimal(newDetailDataTable.Select("DtlKey = " + qtyDtlKey.ToString(), "", DataViewRowState.CurrentRows)[0]["Rate"]);
                                decimal transferredQtyRate = Convert.ToDecimal(drPartialTransfer["Rate"]);
                                decimal transferredQty = Convert.ToDecimal(drPartialTransfer["Qty"]);
                                if (qtyRateDtlKey != 0)
                                    drPartialTransfer["Qty2"] = myDecimalSetting.RoundQuantity(transferredQty * transferredQtyRate / qtyRateDtlKey);

                            }
                        }

                        // As with the full-transfer table, the first call adds the table and
                        // relation, and later calls empty the existing table and import the new
                        // rows so the relation survives.
                        if (!newDS.Tables.Contains("PartialTransferToTable"))
                        {
                            newDS.Tables.Add(newPartialTransferredTable);
                            DataRelation rel1 = new DataRelation("Detail_PartialTransferToTable", newDS.Tables["Detail"].Columns["DtlKey"], newPartialTransferredTable.Columns["FromDocDtlKey"], false);
                            newDS.Relations.Add(rel1);
                        }
                        else
                        {
                            newDS.Tables["PartialTransferToTable"].Clear();
                            foreach (DataRow dr1 in newPartialTransferredTable.Rows)
                            {
                                newDS.Tables["PartialTransferToTable"].ImportRow(dr1);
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
                    sqlconn.Close();
                    sqlconn.Dispose();
                }
            }

           
            /// <summary>
            /// Combines the thirteen report filters with MatchAll set, so every filter that applies
            /// must hold, and then appends the range on QT.DocDate. It returns an empty string only
            /// when BuildSQL gives empty and both dates are DateTime.MinValue; callers then put
            /// (1=1) in its place.
            /// </summary>
            protected string GetWhereSQL(QuotationOutStandingReportingCriteria reportingCriteria, SqlCommand cmd)
            {
                SearchCriteria filters = new SearchCriteria();

                filters.AddFilter(reportingCriteria.AgentFilter);
                filters.AddFilter(reportingCriteria.CurrencyFilter);
                filters.AddFilter(reportingCriteria.DebtorFilter);
                filters.AddFilter(reportingCriteria.DocumentFilter);
                filters.AddFilter(reportingCriteria.AreaFilter);
                filters.AddFilter(reportingCriteria.DebtorTypeFilter);
                filters.AddFilter(reportingCriteria.ItemCodeFilter);
                filters.AddFilter(reportingCriteria.ItemGroupFilter);
                filters.AddFilter(reportingCriteria.ItemTypeFilter);
                filters.AddFilter(reportingCriteria.LocationFilter);
                filters.AddFilter(reportingCriteria.ProjecNoFilter);
                filters.AddFilter(reportingCriteria.DeptNoFilter);
                filters.AddFilter(reportingCriteria.DeliveryDateFilter);
                filters.MatchAll = true;

                string whereCauseWithoutDate = filters.BuildSQL(cmd);

                // DateTime.MinValue marks an unset bound. With only FromDate set and no filters,
                // the result is " QT.DocDate >= @DocDate1 "; when filters are present, the date
                // test is joined on with AND.
                if (reportingCriteria.FromDate != DateTime.MinValue)
                {
                    if (whereCauseWithoutDate != "")
                    {
                        whereCauseWithoutDate = whereCauseWithoutDate + " AND QT.DocDate >= @DocDate1 ";
                    }
                    else
                    {
                        whereCauseWithoutDate = whereCauseWithoutDate + " QT.DocDate >= @DocDate1 ";
                    }
                    // The date values go onto cmd itself, so the returned text is valid only for
                    // that command, and each query that uses it needs its own call.
                    cmd.Parameters.AddWithValue("@DocDate1", reportingCriteria.FromDate);
                }

                if (reportingCriteria.ToDate != DateTime.MinValue)
                {
                    if (whereCauseWithoutDate != "")
                    {
                        whereCauseWithoutDate = whereCauseWithoutDate + " AND QT.DocDate <= @DocDate2 ";
                    }
                    else
                    {
                        whereCauseWithoutDate = whereCauseWithoutDate + " QT.DocDate <= @DocDate2 ";
                    }

                    cmd.Parameters.AddWithValue("@DocDate2", reportingCriteria.ToDate);
                }
                return whereCauseWithoutDate;
            }
        }

    }
}
