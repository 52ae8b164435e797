/*
 * Builds the data for a listing of outstanding or completed GR documents. A search fills a
 * caller-supplied DataSet with GR headers, their transferable lines, and the PI, CP and GT lines
 * copied from those lines. A separate path reloads chosen keys into a report DataSet and prints or
 * previews it. Create returns the SQL Server subclass, which overrides the search and load methods
 * that are empty in the base, and GetWhereSQL builds filter text and parameters for each command.
 * Print and preview keep the last prepared report source in instance fields, and BasicSearch
 * clears the stored key list so each new search leads to a fresh load.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Collections;
using System.Data.SqlTypes;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Report;
using CYDETOR.Localization;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote
{
    /// <summary>
    /// The base type holds the report side: preparing, caching, printing and previewing. Searching
    /// and loading are virtual and do nothing here. Callers get an instance through Create, so they
    /// receive the SQL subclass that implements them.
    /// </summary>
    public class GoodsReceivedNoteOutstandingReportCommand : PurchaseCommonCommand
    {
        /// <summary>
        /// Passed as the data name of the DocumentReportDataSet that
        /// PreparingDocumentListingReportDataSet builds, for both real data and designer sample
        /// data.
        /// </summary>
        public const string OutStandingListingStyleReportType = "Outstanding Goods Received Note Listing";
        /// <summary>
        /// Report style name handed to ReportTool for both printing and previewing. It is also
        /// written to the PrintOption column of the report option row whenever the completed print
        /// option is not chosen.
        /// </summary>
        public const string OutStandingReportStyle = "Outstanding Goods Received Note";

        /// <summary>
        /// Together with oldSortBy, oldShowCriteria and oldDocKeyList, these record the inputs that
        /// produced oldDataSource. Print and preview compare the new request against them to decide
        /// whether the report source must be rebuilt.
        /// </summary>
        private DetailListingGroupByOption oldGroupBy;
        private DetailListingSortByOption oldSortBy;
        protected bool oldShowCriteria;
        /// <summary>
        /// Last prepared report source. It starts as a bare object and is replaced by a
        /// DocumentReportDataSet the first time print or preview runs, because the initial empty
        /// key list differs from any non-empty request.
        /// </summary>
        private object oldDataSource = new object();
        /// <summary>
        /// Document key list that produced oldDataSource. BasicSearch resets it to empty, so the
        /// next print or preview after a search compares against a cleared list.
        /// </summary>
        private string oldDocKeyList = "";

        /// <summary>
        /// Localizable captions for the grouped report. GroupBy takes one format argument and
        /// GroupBy2 takes two, matching how PreparingDocumentListingReportDataSet passes a single
        /// value for date and year groups, and the month name plus the year for month groups.
        /// </summary>
        [LocalizableString()]
        public enum GoodsReceivedNoteOutstandingReportStringId
        {
            [DefaultString("Date :")] Date,
            [DefaultString("Month :")] Month,
            [DefaultString("Year :")] Year,
            [DefaultString("Creditor Code :")] CreditorCode,
            [DefaultString("Currency :")] Currency,
            [DefaultString("Purchase Agent :")] PurchaseAgent,
            [DefaultString("Creditor Type :")] CreditorType,
            [DefaultString("Area Code :")] AreaCode,
            [DefaultString("Group By {0}")] GroupBy,
            [DefaultString("Group By {0} {1}")] GroupBy2,
        }

        /// <summary>
        /// SQL Server implementation. Its constructor is internal, so instances come from Create in
        /// the base type.
        /// </summary>
        public class GoodsReceivedNoteOutstandingReportCommandSQL : GoodsReceivedNoteOutstandingReportCommand
        {
            internal GoodsReceivedNoteOutstandingReportCommandSQL(DBSetting dbSetting)
                : base(dbSetting)
            {
            }

            /// <summary>
            /// Dispatches on the print option: Outstanding runs OutStandingBasicSearch and every
            /// other value runs CompletedBasicSearch. Both fill the Master and Detail tables of
            /// newDS in place, so views bound to them see the new rows.
            /// </summary>
            public override void BasicSearch(GoodsReceivedNoteOutStandingReportingCriteria criteria, string columnNames, System.Data.DataSet newDS, string chkEditColumnName)
            {

                // Clearing the stored key list forces the next print or preview to rebuild its
                // source, rather than reuse a report made before this search.
                oldDocKeyList = "";

                if (criteria.OutStandingGoodsReceivedNotePrintOption == GoodsReceivedNoteOutStandingReportingCriteria.PrintOption.Outstanding)
                {
                    this.OutStandingBasicSearch(criteria, columnNames, newDS, chkEditColumnName);
                    return;
                }
                this.CompletedBasicSearch(criteria, columnNames, newDS, chkEditColumnName);
            }
            public override void OutStandingBasicSearch(GoodsReceivedNoteOutStandingReportingCriteria criteria, string columnNames, System.Data.DataSet newDS, string chkEditColumnName)
            {
                // newDS must already contain tables named Master and Detail. Rows are added to
                // these existing tables, not to new ones.
                System.Data.DataTable dtMaster = newDS.Tables["Master"];
                System.Data.DataTable dtDetail = newDS.Tables["Detail"];

                // Each requested column is trimmed, prefixed with the GR alias and followed by a
                // comma, and RemainingAmt is left out of the select list. Example: "DocNo,
                // DocDate,RemainingAmt" becomes "GR.DocNo,GR.DocDate," and then loses its trailing
                // comma below.
                string[] theColumnList = columnNames.Split(new char[] { ',', });
                columnNames = "";                               // to reset the columnNames to empty here!!!
                foreach (string column in theColumnList)
                {
                    string theColumn = column.Trim();

                    if (theColumn != "RemainingAmt")
                        columnNames += theColumn.Replace(theColumn, "GR." + theColumn + ",");
                }
                if (columnNames.EndsWith(","))
                {
                    columnNames = columnNames.Remove(columnNames.Length - 1, 1);
                }
                columnNames = columnNames.Trim();

                // Header query: GR documents that are not cancelled, are transferable and were not
                // transferred as a whole, with at least one top-level line still holding
                // untransferred normal or FOC quantity. The join to GRDTL yields one row per
                // matching line, so DISTINCT collapses them to one row per document. {0} takes the
                // column list and {1} the filter.
                string strSQL = " SELECT DISTINCT {0}, GR.NetTotal, " +
                                " GR.ToDocKey, GR.ToDocType, GR.DocKey " +
                                " FROM GR " +


                                " INNER JOIN GRDTL GRDTL on GR.DocKey = GRDTL.DocKey " +
                                " LEFT OUTER JOIN Creditor D ON (GR.CreditorCode = D.AccNo) " +
                                " LEFT OUTER JOIN Item I On (GRDTL.ItemCode = I.ItemCode) " +

                                " WHERE " +
                                " (GR.Cancelled = 'F' AND GR.Transferable = 'T' AND GR.ToDocType Is Null AND GRDTL.ParentDtlKey IS NULL)" +
                                " AND ((COALESCE(GRDTL.SmallestQty,0) - COALESCE(GRDTL.TransferedQty,0)) > 0 " +
                                " or (COALESCE(GRDTL.FOCQty,0) - COALESCE(GRDTL.FOCTransferedQty,0)) > 0 ) AND {1}";

                // Selects the keys of the same qualifying lines under the same filter. This text
                // is embedded as a subquery in strSQL3, so the loaded lines are exactly those that
                // made their headers qualify.
                string strSQL2 = " SELECT DISTINCT GRDTL.DtlKey FROM GR " +


                                " INNER JOIN GRDTL GRDTL on GR.DocKey = GRDTL.DocKey " +
                                " LEFT OUTER JOIN Creditor D ON (GR.CreditorCode = D.AccNo) " +
                                " LEFT OUTER JOIN Item I On (GRDTL.ItemCode = I.ItemCode) " +

                                " WHERE " +
                                " (GR.Cancelled = 'F' AND GR.Transferable = 'T' AND GR.ToDocType Is Null AND GRDTL.ParentDtlKey IS NULL)" +
                                " AND ((COALESCE(GRDTL.SmallestQty,0) - COALESCE(GRDTL.TransferedQty,0)) > 0 " +
                                " or (COALESCE(GRDTL.FOCQty,0) - COALESCE(GRDTL.FOCTransferedQty,0)) > 0 ) AND {0}";

                // Detail query with computed remainders. Example: SmallestQty 24, TransferedQty 6
                // and Rate 12 give RemainingSmallestQty 18 and RemainingQty 1.5, and a null Rate
                // counts as 1. FOCRemainingQty is FOCQty less FOCTransferedQty, with nulls read as
                // 0.
                string strSQL3 = " Select * , (COALESCE(SmallestQty, 0) - COALESCE(TransferedQty, 0)) As RemainingSmallestQty, " +
                                " ((COALESCE(SmallestQty, 0) - COALESCE(TransferedQty, 0)) / COALESCE(Rate, 1)) As RemainingQty, " +
                                " (COALESCE(FOCQty, 0) - COALESCE(FOCTransferedQty, 0)) As FOCRemainingQty " +
                                " From GRDTL Where Transferable = 'T' And " +
                                " ((COALESCE(SmallestQty, 0) - COALESCE(TransferedQty, 0)) > 0 " +
                                " or (COALESCE(FOCQty, 0) - COALESCE(FOCTransferedQty, 0)) > 0 ) And " +
                                " DtlKey in ({0})";

                // One connection serves both commands. The finally block closes and disposes it
                // even when a fill throws.
                System.Data.SqlClient.SqlConnection sqlConn = new System.Data.SqlClient.SqlConnection(myDBSetting.ConnectionString);
                try
                {

                    SqlCommand masterSQLCmd = new SqlCommand();
                    SqlCommand detailSQLCmd = new SqlCommand();
                    masterSQLCmd.Connection = sqlConn;
                    detailSQLCmd.Connection = sqlConn;

                    // GetWhereSQL adds its parameters to the command it is given, so the filter is
                    // built separately for each command that will execute it.
                    string strCondSQL = this.GetWhereSQL(criteria, masterSQLCmd);

                    // With no filter, (1=1) keeps the trailing AND in both templates valid SQL. In
                    // this branch detailSQLCmd gets no filter parameters, which matches the empty
                    // filter text.
                    if (strCondSQL == string.Empty)
                    {
                        strSQL = string.Format(strSQL, columnNames, "(1=1)");
                        strSQL2 = string.Format(strSQL2, "(1=1)");
                    }
                    else
                    {
                        strSQL = string.Format(strSQL, columnNames, strCondSQL);
                        // strSQL2 ends up nested inside strSQL3, which detailSQLCmd runs, so the
                        // date and filter parameters must be registered on detailSQLCmd as well.
                        string strCondSQL2 = this.GetWhereSQL(criteria, detailSQLCmd);
                        strSQL2 = string.Format(strSQL2, strCondSQL2);
                    }

                    // Limits results to the purchase agents allowed for the current user. An empty
                    // string means no agent restriction is added.
                    string strAgentCondSQL = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(masterSQLCmd, "GR.PurchaseAgent");
                    if (strAgentCondSQL != string.Empty)
                    {
                        strSQL = strSQL + " AND " + strAgentCondSQL;
                        strSQL2 = strSQL2 + " AND " + strAgentCondSQL;
                        // The condition text has already been appended to both queries. This
                        // second call is made on detailSQLCmd only to give that command whatever
                        // parameters the builder adds, since strSQL2 carries the same condition
                        // into strSQL3.
                        myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(detailSQLCmd, "GR.PurchaseAgent");
                    }

                    // strSQL2 is nested only after the agent condition has been appended, so the
                    // detail query applies the same agent restriction as the header query.
                    strSQL3 = string.Format(strSQL3, strSQL2);

                    // The per-user filter is appended to the header query only. Detail lines are
                    // limited by the DtlKey subquery instead.
                    string filteredByUserSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "GR");
                    if (filteredByUserSQL.Length > 0)
                    {
                        strSQL = strSQL + " AND " + filteredByUserSQL;
                    }
                    masterSQLCmd.CommandText = strSQL;
                    detailSQLCmd.CommandText = strSQL3;

                    masterSQLCmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                    detailSQLCmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;

                    SqlDataAdapter masterSQLAdp = new SqlDataAdapter(masterSQLCmd);
                    SqlDataAdapter detailSQLAdp = new SqlDataAdapter(detailSQLCmd);

                    // Holds the DocKeys of rows ticked in chkEditColumnName, so the ticks can be
                    // restored after the tables are refilled.
                    long[] oldSelectedKeys = null;


                    // When results are not kept, every table in newDS is emptied first. The tick
                    // capture below then finds no Master rows, so ticks carry over only when
                    // KeepSearchResult is true.
                    if (criteria.KeepSearchResult == false)
                    {
                        foreach (DataTable table in newDS.Tables)
                        {
                            table.Clear();
                        }
                    }

                    if (chkEditColumnName.Length > 0 && dtMaster.Rows.Count > 0)
                    {
                        // Picks the rows whose check column is true. The filter expression is
                        // built from the column name passed in.
                        DataRow[] rowArray = dtMaster.Select(string.Format("{0} = true", chkEditColumnName));
                        oldSelectedKeys = new long[rowArray.Length];
                        for (int i = 0; i < rowArray.Length; i++)
                        {
                            oldSelectedKeys[i] = CYDETOR.Data.Convert.ToInt64(rowArray[i]["DocKey"]);
                        }
                    }

                    // Opened once for both fills. An adapter leaves an already open connection
                    // open after its fill.
                    sqlConn.Open();

                    // Once Master has a DocKey primary key, a fill into kept results updates rows
                    // with the same key instead of adding duplicates.
                    masterSQLAdp.Fill(dtMaster);
                    detailSQLAdp.Fill(dtDetail);

                    // The partial-transfer lookup reads the DtlKey and Rate values of the Detail
                    // rows just filled, so it must run after both fills.
                    if (dtMaster.Rows.Count > 0)
                    {
                        GetPartialTransferredTo_Table(newDS);
                    }

                    // The key is required for Rows.Find below. It is set once and kept for later
                    // searches on the same DataSet.
                    if (dtMaster.PrimaryKey.Length == 0)
                        dtMaster.PrimaryKey = new DataColumn[] { dtMaster.Columns["DocKey"] };

                    // Sets the display order of the default view. A sort option not listed here
                    // leaves any previous sort in place.
                    if (criteria.SortBy == DetailListingSortByOption.DocumentNo)
                        dtMaster.DefaultView.Sort = "DocNo";
                    else if (criteria.SortBy == DetailListingSortByOption.Date)
                        dtMaster.DefaultView.Sort = "DocDate";
                    else if (criteria.SortBy == DetailListingSortByOption.CreditorCode)
                        dtMaster.DefaultView.Sort = "CreditorCode";
                    else if (criteria.SortBy == DetailListingSortByOption.CreditorName)
                        dtMaster.DefaultView.Sort = "CreditorName";

                    // A ticked key missing from the new result is skipped, because Find returns
                    // null for it.
                    if (oldSelectedKeys != null)
                    {
                        foreach (long key in oldSelectedKeys)
                        {
                            DataRow row = dtMaster.Rows.Find(key);
                            if (row != null)
                                row[chkEditColumnName] = true;
                        }
                    }
                }
                catch (SqlException sqlE)
                {
                    // The SQL error goes to the shared handler and is then rethrown with its
                    // original stack.
                    DataError.HandleSqlException(sqlE);
                    throw;
                }
                finally
                {
                    sqlConn.Close();
                    sqlConn.Dispose();
                }
            }
            /// <summary>
            /// Completed search. It fills Master with documents transferred as a whole plus
            /// documents whose lines have been transferred, then loads their transferable lines
            /// that carry any transfer, and swaps quantity columns for whole-document transfers so
            /// that transferred amounts are shown.
            /// </summary>
            public override void CompletedBasicSearch(GoodsReceivedNoteOutStandingReportingCriteria criteria, string columnNames, System.Data.DataSet newDS, string chkEditColumnName)
            {
                System.Data.DataTable dtMaster = newDS.Tables["Master"];
                System.Data.DataTable dtDetail = newDS.Tables["Detail"];

                // The column list is handled exactly as in OutStandingBasicSearch: trimmed,
                // prefixed with GR and without RemainingAmt.
                string[] theColumnList = columnNames.Split(new char[] { ',', });
                columnNames = "";                               // to reset the columnNames to empty here!!!
                foreach (string column in theColumnList)
                {
                    string theColumn = column.Trim();

                    if (theColumn != "RemainingAmt")
                        columnNames += theColumn.Replace(theColumn, "GR." + theColumn + ",");
                }
                if (columnNames.EndsWith(","))
                {
                    columnNames = columnNames.Remove(columnNames.Length - 1, 1);
                }
                columnNames = columnNames.Trim();

                string strSQL = " SELECT DISTINCT {0}, GR.NetTotal, " +
                                " GR.ToDocKey, GR.ToDocType, GR.DocKey " +
                                " FROM GR " +


                                " INNER JOIN GRDTL GRDTL on GR.DocKey = GRDTL.DocKey " +
                                " LEFT OUTER JOIN Creditor D ON (GR.CreditorCode = D.AccNo) " +
                                " LEFT OUTER JOIN Item I On (GRDTL.ItemCode = I.ItemCode) " +

                                " WHERE " +
                                " (GR.Cancelled = 'F' AND GR.Transferable = 'T' AND GR.ToDocType Is Not Null) AND {1}";

                string strSQL2 = " SELECT DISTINCT {0}, GR.NetTotal, " +
                                " GR.ToDocKey, GR.ToDocType, GR.DocKey " +
                                " FROM GR " +

                                " INNER JOIN GRDTL GRDTL on GR.DocKey = GRDTL.DocKey " +
                                " LEFT OUTER JOIN Creditor D ON (GR.CreditorCode = D.AccNo) " +
                                " LEFT OUTER JOIN Item I On (GRDTL.ItemCode = I.ItemCode) " +

                                " WHERE " +
                                " (GR.Cancelled = 'F' AND GR.Transferable = 'T' AND GR.ToDocType Is Null) AND " +
                                " GR.DocKey Not IN ({1}) AND {2}";

                // Keys of documents that still have a transferable line with untransferred normal
                // or FOC quantity. The default strSQL2 excludes these documents.
                string strSQL4 = "Select DISTINCT DocKey From GRDTL Where " +
                                  "  Transferable = 'T' and ((COALESCE(SmallestQty,0) - COALESCE(TransferedQty,0)) > 0 " +
                                  "or (COALESCE(FOCQty,0) - COALESCE(FOCTransferedQty,0)) > 0) ";
                // Including partially completed documents replaces both templates. strSQL4 then
                // returns lines with some normal or FOC quantity already transferred, and strSQL2
                // keeps documents having such a line. A document with one of three lines
                // transferred is therefore listed.
                if (criteria.IncludePartialCompleted)
                {
                    strSQL2 = " SELECT DISTINCT {0}, GR.NetTotal, " +
                              " GR.ToDocKey, GR.ToDocType, GR.DocKey " +
                              " FROM GR " +

                              " INNER JOIN GRDTL GRDTL on GR.DocKey = GRDTL.DocKey " +
                              " LEFT OUTER JOIN Creditor D ON (GR.CreditorCode = D.AccNo) " +
                              " LEFT OUTER JOIN Item I On (GRDTL.ItemCode = I.ItemCode) " +

                              " WHERE " +
                              " (GR.Cancelled = 'F' AND GR.Transferable = 'T' AND GR.ToDocType Is Null) AND " +
                              " GRDTL.DtlKey IN ({1}) AND {2}";

                    strSQL4 = "Select DtlKey From GRDTL Where " +
                             "  Transferable = 'T' and (COALESCE(TransferedQty,0) > 0 " +
                             "or COALESCE(FOCTransferedQty,0) > 0) ";
                }

                // Loads lines of the collected documents that have some transfer, or whose header
                // was transferred whole. The join to GR lets the filter in {1} refer to GR
                // columns, and the remaining quantities are computed as in the outstanding search.
                string strSQL3 = " Select GRDTL.*, (COALESCE(GRDTL.SmallestQty, 0) - COALESCE(GRDTL.TransferedQty, 0)) As RemainingSmallestQty, " +
                                " ((COALESCE(GRDTL.SmallestQty, 0) - COALESCE(GRDTL.TransferedQty, 0)) / COALESCE(GRDTL.Rate, 1)) As RemainingQty, " +
                                " (COALESCE(GRDTL.FOCQty, 0) - COALESCE(GRDTL.FOCTransferedQty, 0)) As FOCRemainingQty " +
                                " From GRDTL LEFT OUTER JOIN GR ON GR.DocKey=GRDTL.DocKey " +
                                " Where GRDTL.Transferable = 'T' " +
                                " And (COALESCE(GRDTL.TransferedQty, 0) > 0 or COALESCE(GRDTL.FOCTransferedQty, 0) > 0 or GR.ToDocType IS Not Null) " +
                                " And GRDTL.DocKey in ({0}) AND {1}";
                // One connection serves all three commands. The finally block closes and disposes
                // it even when a fill throws.
                System.Data.SqlClient.SqlConnection sqlConn = new System.Data.SqlClient.SqlConnection(myDBSetting.ConnectionString);
                try
                {

                    SqlCommand sqlMasterCmd = new SqlCommand();
                    SqlCommand sqlMasterCmd2 = new SqlCommand();
                    SqlCommand sqlDetailCmd = new SqlCommand();
                    sqlMasterCmd.Connection = sqlConn;
                    sqlMasterCmd2.Connection = sqlConn;
                    sqlDetailCmd.Connection = sqlConn;

                    // Three calls are needed because each command must hold its own copy of the
                    // filter parameters. The returned text is the same each time.
                    string strCondSQL = this.GetWhereSQL(criteria, sqlMasterCmd);
                    string strCondSQL2 = this.GetWhereSQL(criteria, sqlMasterCmd2);
                    string strCondSQL3 = this.GetWhereSQL(criteria, sqlDetailCmd);

                    if (strCondSQL == string.Empty)
                        strSQL = string.Format(strSQL, columnNames, "(1=1)");
                    else
                        strSQL = string.Format(strSQL, columnNames, strCondSQL);

                    // strSQL4 is spliced in as plain text and carries no parameters of its own.
                    if (strCondSQL2 == string.Empty)
                        strSQL2 = string.Format(strSQL2, columnNames, strSQL4, "(1=1)");
                    else
                        strSQL2 = string.Format(strSQL2, columnNames, strSQL4, strCondSQL2);

                    // The agent condition text is appended to both header queries. The detail
                    // query is limited by the DocKey list taken from the header results.
                    string strAgentCondSQL = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(sqlMasterCmd, "GR.PurchaseAgent");
                    if (strAgentCondSQL != string.Empty)
                    {
                        strSQL = strSQL + " AND " + strAgentCondSQL;
                        strSQL2 = strSQL2 + " AND " + strAgentCondSQL;
                    }
                    // The per-user filter applies to both header queries, so neither header set
                    // shows documents outside it.
                    string filteredByUserSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "GR");
                    if (filteredByUserSQL.Length > 0)
                    {
                        strSQL = strSQL + " AND " + filteredByUserSQL;
                        strSQL2 = strSQL2 + " AND " + filteredByUserSQL;
                    }
                    sqlMasterCmd.CommandText = strSQL;
                    sqlMasterCmd2.CommandText = strSQL2;

                    sqlMasterCmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                    sqlMasterCmd2.CommandTimeout = myGeneralSetting.SearchCommandTimeout;

                    SqlDataAdapter sqlMasterAdp = new SqlDataAdapter(sqlMasterCmd);
                    SqlDataAdapter sqlMasterAdp2 = new SqlDataAdapter(sqlMasterCmd2);

                    long[] oldSelectedKeys = null;


                    // As in the outstanding search, clearing comes before the tick capture, so
                    // ticks are restored only when results are kept.
                    if (criteria.KeepSearchResult == false)
                    {
                        foreach (DataTable table in newDS.Tables)
                        {
                            table.Clear();
                        }
                    }

                    if (chkEditColumnName.Length > 0 && dtMaster.Rows.Count > 0)
                    {
                        DataRow[] rowArray = dtMaster.Select(string.Format("{0} = true", chkEditColumnName));
                        oldSelectedKeys = new long[rowArray.Length];
                        for (int i = 0; i < rowArray.Length; i++)
                        {
                            oldSelectedKeys[i] = CYDETOR.Data.Convert.ToInt64(rowArray[i]["DocKey"]);
                        }
                    }

                    sqlConn.Open();

                    sqlMasterAdp.Fill(dtMaster);
                    sqlMasterAdp2.Fill(dtMaster);
                    // Builds a comma list of every DocKey now in Master, including rows kept from
                    // earlier searches. Example: keys 5 and 9 give "5,9".
                    string allString = "";
                    foreach (DataRow rowA in dtMaster.Rows)
                    {
                        allString = allString + rowA["DocKey"].ToString() + ",";
                    }
                    if (allString.EndsWith(","))
                        allString = allString.Remove(allString.Length - 1, 1);
                    allString = allString.Trim();
                    // With no headers there are no lines to load, so the detail query and the
                    // partial-transfer lookup are both skipped.
                    if (allString.Length > 0)
                    {
                        if (strCondSQL3 == string.Empty)
                            strSQL3 = string.Format(strSQL3, allString, "(1=1)");
                        else
                            strSQL3 = string.Format(strSQL3, allString, strCondSQL3);
                        sqlDetailCmd.CommandText = strSQL3;
                        sqlDetailCmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                        SqlDataAdapter sqlDetailAdp = new SqlDataAdapter(sqlDetailCmd);
                        sqlDetailAdp.Fill(dtDetail);
                        // Runs after the detail fill because it reads DtlKey and Rate from the
                        // Detail rows.
                        GetPartialTransferredTo_Table(newDS);
                    }
                    if (dtMaster.Rows.Count > 0)
                    {
                        GetFullTransferredTo_Table(newDS);
                    }

                    if (dtMaster.PrimaryKey.Length == 0)
                        dtMaster.PrimaryKey = new DataColumn[] { dtMaster.Columns["DocKey"] };

                    if (criteria.SortBy == DetailListingSortByOption.DocumentNo)
                        dtMaster.DefaultView.Sort = "DocNo";
                    else if (criteria.SortBy == DetailListingSortByOption.Date)
                        dtMaster.DefaultView.Sort = "DocDate";
                    else if (criteria.SortBy == DetailListingSortByOption.CreditorCode)
                        dtMaster.DefaultView.Sort = "CreditorCode";
                    else if (criteria.SortBy == DetailListingSortByOption.CreditorName)
                        dtMaster.DefaultView.Sort = "CreditorName";


                    if (oldSelectedKeys != null)
                    {
                        foreach (long key in oldSelectedKeys)
                        {
                            DataRow row = dtMaster.Rows.Find(key);
                            if (row != null)
                                row[chkEditColumnName] = true;
                        }
                    }
                    // Only documents transferred as a whole have their line quantities rewritten.
                    // Partly transferred documents keep the values computed by strSQL3.
                    foreach (DataRow rowMt in dtMaster.Select("ToDocKey IS NOT NULL"))
                    {

                        foreach (DataRow rowDt in newDS.Tables["Detail"].Select(string.Format("DocKey = {0}", rowMt["DocKey"])))
                        {

                            decimal OldQty = CYDETOR.Data.Convert.ToDecimal(rowDt["TransferedQty"]);
                            decimal oldRate = CYDETOR.Data.Convert.ToDecimal(rowDt["Rate"]);
                            decimal oldFOCQty = CYDETOR.Data.Convert.ToDecimal(rowDt["FOCTransferedQty"]);
                            decimal NewFOCQty = CYDETOR.Data.Convert.ToDecimal(rowDt["FOCRemainingQty"]);

                            // In completed mode the transferred and remaining columns are swapped
                            // so the report shows what was transferred. TransferedQty is already in
                            // smallest units. Example: TransferedQty 12 and RemainingQty 4 at Rate 2
                            // become TransferedQty 8, RemainingQty 6 and RemainingSmallestQty 12.
                            rowDt["TransferedQty"] = CYDETOR.Data.Convert.ToDecimal(rowDt["RemainingSmallestQty"]);//OldRemainingQty
                            // A zero Rate leaves the quantity in smallest units rather than
                            // dividing by zero.
                            rowDt["RemainingQty"] = oldRate != 0 ? OldQty / oldRate : OldQty;
                            rowDt["RemainingSmallestQty"] = OldQty;
                            rowDt["FOCTransferedQty"] = NewFOCQty;
                            rowDt["FOCRemainingQty"] = oldFOCQty;
                        }
                    }
                    // Accepting changes makes the rewritten quantities the rows' current unchanged
                    // values, so the DataSet reports no pending edits.
                    newDS.AcceptChanges();
                }
                catch (SqlException sqlE)
                {
                    DataError.HandleSqlException(sqlE);
                    throw;
                }
                finally
                {
                    sqlConn.Close();
                    sqlConn.Dispose();
                }
            }
            private void GetFullTransferredTo_Table(System.Data.DataSet newDS)
            {
                System.Data.DataTable dt = new System.Data.DataTable();
                System.Collections.ArrayList Da = new ArrayList();
                foreach (System.Data.DataRow row in newDS.Tables["Master"].Rows)
                {

                    if (!Da.Contains(row["ToDocKey"].ToString()))
                    {
                        // The status lookup is keyed by the GR document number. Its result can be
                        // null, and that case is skipped.
                        PurchaseTransferToStatusSQL TargeDocStatus = new PurchaseTransferToStatusSQL("GR", row["DocNo"].ToString(), myDBSetting);
                        DataTable temp = TargeDocStatus.GetFullTransferStatus();
                        if (temp != null)
                        {
                            // The first non-empty result is copied to give the combined table its
                            // columns. Later results are imported row by row into that schema.
                            if (dt.Rows.Count > 0)
                            {
                                foreach (DataRow rowT in temp.Rows)
                                {
                                    dt.ImportRow(rowT);
                                }
                            }
                            else
                                dt = temp.Copy();
                        }
                        Da.Add(row["ToDocKey"].ToString());
                    }
                }
                // When no status rows were found, nothing is added, and a table from an earlier
                // search keeps its previous rows.
                if (dt != null && dt.Rows.Count > 0)
                {
                    dt.TableName = "Full Transferred To Table";
                    if (!newDS.Tables.Contains("Full Transferred To Table"))
                    {
                        newDS.Tables.Add(dt);
                        // The relation is created without constraints, so headers without status
                        // rows, and status rows without a header, raise no errors.
                        System.Data.DataRelation rDetailTransferStatus = new System.Data.DataRelation("Master_FullTransferToTable", newDS.Tables["Master"].Columns["ToDocKey"], dt.Columns["DocKey"], false);
                        newDS.Relations.Add(rDetailTransferStatus);
                    }
                    else
                    {
                        // On later searches the existing table and relation are reused and only
                        // the rows are replaced. Adding the table again would fail on the
                        // duplicate name.
                        newDS.Tables["Full Transferred To Table"].Clear();
                        foreach (System.Data.DataRow r in dt.Rows)
                            newDS.Tables["Full Transferred To Table"].ImportRow(r);
                    }
                }
            }
            /// <summary>
            /// Loads PI, CP and GT lines copied from the GR lines in Detail, adds a Qty2 column
            /// expressed in the GR line's unit, and relates the result to Detail by DtlKey. The
            /// connection is never opened here, so each adapter opens and closes it for its own
            /// fill.
            /// </summary>
            private void GetPartialTransferredTo_Table(System.Data.DataSet newDS)
            {
                System.Data.DataTable dt = newDS.Tables["Detail"];
                System.Data.DataTable theM = newDS.Tables["Master"];
                System.Data.SqlClient.SqlConnection sqlConn = new System.Data.SqlClient.SqlConnection(myDBSetting.ConnectionString);
                try
                {
                    // Builds a comma-separated list of every DtlKey in Detail. An empty Detail
                    // leaves the list empty, and then no query runs.
                    string theDtlList = "";
                    foreach (DataRow row in dt.Rows)
                    {

                        theDtlList = theDtlList + row["DtlKey"].ToString() + ",";
                    }
                    theDtlList = theDtlList.Trim();
                    if (theDtlList.EndsWith(","))
                        theDtlList = theDtlList.Remove(theDtlList.Length - 1, 1);
                    System.Data.DataTable tempPartialTransferTo = new System.Data.DataTable("PartialTransferToTable");

                    if (theDtlList.Length > 0)
                    {
                        // The three queries share one column list, so their fills append into one
                        // table, and the DocType column tells the sources apart. Only lines from
                        // non-cancelled documents that were copied from a GR line and have no
                        // FullTransferOption are taken. The key list is passed as one string
                        // parameter and expanded by LIST in the SQL.
                        string thePISQL = " Select 'PI' AS DocType, B.FromDocDtlKey, A.DocNo, A.DocDate, B.Rate, B.Qty, B.FOCQty, " +
                        " B.UOM " +
                        " From PI A, PIDTL B Where " +
                        " A.DocKey = B.DocKey AND A.Cancelled = 'F' AND B.FromDocType = 'GR' AND B.FromDocNo Is not null AND " +
                        " B.FromDocDtlKey is not null AND " +
                        " B.FromDocDtlKey In (SELECT * FROM LIST(@dtlList)) AND B.FullTransferOption is null";

                        string theCPSQL = " Select 'CP' AS DocType, B.FromDocDtlKey, A.DocNo, A.DocDate, B.Rate, B.Qty, B.FOCQty, " +
                                        " B.UOM " +
                                        " From CP A, CPDTL B Where " +
                                        " A.DocKey = B.DocKey AND A.Cancelled = 'F' AND B.FromDocType = 'GR' AND B.FromDocNo Is not null AND " +
                                        " B.FromDocDtlKey is not null AND " +
                                        " B.FromDocDtlKey In (SELECT * FROM LIST(@dtlList)) AND B.FullTransferOption is null";

                        string theGTSQL = " Select 'GT' AS DocType, B.FromDocDtlKey, A.DocNo, A.DocDate, B.Rate, B.Qty, B.FOCQty, " +
                                         " B.UOM " +
                                         " From GT A, GTDTL B Where " +
                                         " A.DocKey = B.DocKey AND A.Cancelled = 'F' AND B.FromDocType = 'GR' AND B.FromDocNo Is not null AND " +
                                         " B.FromDocDtlKey is not null AND " +
                                         " B.FromDocDtlKey In (SELECT * FROM LIST(@dtlList)) AND B.FullTransferOption is null";

                        SqlCommand sqlPICmd = new SqlCommand();
                        SqlCommand sqlCPCmd = new SqlCommand();
                        SqlCommand sqlGTCmd = new SqlCommand();
                        sqlPICmd.Connection = sqlConn;
                        sqlCPCmd.Connection = sqlConn;
                        sqlGTCmd.Connection = sqlConn;

                        sqlPICmd.CommandText = thePISQL;
                        sqlCPCmd.CommandText = theCPSQL;
                        sqlGTCmd.CommandText = theGTSQL;

                        sqlPICmd.Parameters.AddWithValue("@dtlList", theDtlList);
                        sqlCPCmd.Parameters.AddWithValue("@dtlList", theDtlList);
                        sqlGTCmd.Parameters.AddWithValue("@dtlList", theDtlList);

                        SqlDataAdapter sqlPIAdp = new SqlDataAdapter(sqlPICmd);
                        SqlDataAdapter sqlCPAdp = new SqlDataAdapter(sqlCPCmd);
                        SqlDataAdapter sqlGTAdp = new SqlDataAdapter(sqlGTCmd);


                        sqlPIAdp.Fill(tempPartialTransferTo);
                        sqlCPAdp.Fill(tempPartialTransferTo);
                        sqlGTAdp.Fill(tempPartialTransferTo);

                        // Qty2 is added once, and it stays null where the GR line's Rate is zero.
                        if (!tempPartialTransferTo.Columns.Contains("Qty2"))
                        {
                            DataColumn rCol = new DataColumn("Qty2", typeof(decimal));
                            tempPartialTransferTo.Columns.Add(rCol);
                        }

                        if (tempPartialTransferTo.Rows.Count > 0)
                        {
                            foreach (DataRow rTransferTo in tempPartialTransferTo.Rows)
                            {
                                decimal docDtlKey = CYDETOR.Data.Convert.ToDecimal(rTransferTo["FromDocDtlKey"]);
                                // Finds the GR line that the transferred line came from, to read
                                // its Rate. The line exists because the key list was built from
                                // Detail.
                                decimal fromRate = CYDETOR.Data.Convert.ToDecimal(dt.Select("DtlKey = " + docDtlKey.ToString(), "", DataViewRowState.CurrentRows)[0]["Rate"]);


                                decimal toRate = CYDETOR.Data.Convert.ToDecimal(rTransferTo["Rate"]);
                                decimal toQty = CYDETOR.Data.Convert.ToDecimal(rTransferTo["Qty"]);
                                // Converts the target quantity into the GR line's unit. Example:
                                // Qty 3 at Rate 12, against a GR Rate of 1, gives 36, which is
                                // then rounded by the quantity setting.
                                if (fromRate != decimal.Zero)
                                    rTransferTo["Qty2"] = myDecimalSetting.RoundQuantity(toQty * toRate / fromRate);
                            }
                        }

                        // The first call adds the table and its relation. Later calls keep both
                        // and replace only the rows.
                        if (!newDS.Tables.Contains("PartialTransferToTable"))
                        {
                            newDS.Tables.Add(tempPartialTransferTo);
                            System.Data.DataRelation rDetailTransferStatus = new System.Data.DataRelation("Detail_PartialTransferToTable", newDS.Tables["Detail"].Columns["DtlKey"], tempPartialTransferTo.Columns["FromDocDtlKey"], false);
                            newDS.Relations.Add(rDetailTransferStatus);
                        }
                        else
                        {
                            newDS.Tables["PartialTransferToTable"].Clear();
                            foreach (System.Data.DataRow r in tempPartialTransferTo.Rows)
                                newDS.Tables["PartialTransferToTable"].ImportRow(r);
                        }
                    }
                }
                catch (SqlException sqlE)
                {
                    DataError.HandleSqlException(sqlE);
                    throw;
                }
                finally
                {
                    sqlConn.Close();
                    sqlConn.Dispose();
                }
            }
            #region ============== Outstanding Report Data ================
            protected override System.Data.DataSet LoadOutStandingDocumentListingReportData(string docKeys, string dtlKeys, GoodsReceivedNoteOutStandingReportingCriteria criteria)
            {
                System.Data.SqlClient.SqlConnection sqlConn = new System.Data.SqlClient.SqlConnection(this.myDBSetting.ConnectionString);
                // docKeys and dtlKeys are comma-separated lists, each passed as a single parameter
                // and expanded by LIST in the SQL.
                string strSQL = " Select A.* from vGoodsReceivedNote A where A.ToDocKey is null And A.DocKey IN (SELECT * FROM LIST(@docKeys))";

                string strSQL2 = " Select A.*, B.DocDate as ToDocDate, B.DocNo as ToDocNo from vGoodsReceivedNote A " +
                                " LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Area " +
                                " ON (Creditor.AreaCode=Area.AreaCode), PI B Where A.ToDocKey = B.DocKey and A.DocKey IN (SELECT * FROM LIST(@docKeys)) ";

                string strSQL22 = " Select A.*, B.DocDate as ToDocDate, B.DocNo as ToDocNo from vGoodsReceivedNote A " +
                                " LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Area " +
                                " ON (Creditor.AreaCode=Area.AreaCode), CP B Where A.ToDocKey = B.DocKey and A.DocKey IN (SELECT * FROM LIST(@docKeys)) ";

                string strSQL23 = " Select A.*, B.DocDate as ToDocDate, B.DocNo as ToDocNo from vGoodsReceivedNote A " +
                                " LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Area " +
                                " ON (Creditor.AreaCode=Area.AreaCode), GT B Where A.ToDocKey = B.DocKey and A.DocKey IN (SELECT * FROM LIST(@docKeys)) ";

                // Outstanding detail: only transferable lines among dtlKeys that have remaining
                // normal or FOC quantity, in Seq order.
                string strSQL3 = " SELECT *, (COALESCE(SmallestQty, 0) - COALESCE(TransferedQty, 0)) As RemainingSmallestQty, " +
                                " ((COALESCE(SmallestQty, 0) - COALESCE(TransferedQty, 0)) / COALESCE(Rate, 1)) As RemainingQty, " +
                                " (COALESCE(FOCQty, 0) - COALESCE(FOCTransferedQty, 0)) As FOCRemainingQty " +
                                " FROM vGoodsReceivedNoteDetail WHERE " +
                                "  Transferable = 'T' and ((COALESCE(SmallestQty, 0) - COALESCE(TransferedQty, 0)) > 0 " +
                                " or (COALESCE(FOCQty, 0) - COALESCE(FOCTransferedQty, 0)) > 0) " +
                                " AND  DtlKey IN (SELECT * FROM LIST(@dtlKeys)) ORDER BY Seq";

                // For the Compeleted option the detail query instead takes lines with some
                // transfer, or whose header was transferred whole, which matches
                // CompletedBasicSearch.
                if (criteria.OutStandingGoodsReceivedNotePrintOption == GoodsReceivedNoteOutStandingReportingCriteria.PrintOption.Compeleted)
                {
                    strSQL3 = " SELECT d.*, (COALESCE(d.SmallestQty, 0) - COALESCE(d.TransferedQty, 0)) As RemainingSmallestQty, " +
                                " ((COALESCE(d.SmallestQty, 0) - COALESCE(d.TransferedQty, 0)) / COALESCE(d.Rate, 1)) As RemainingQty, " +
                                " (COALESCE(d.FOCQty, 0) - COALESCE(d.FOCTransferedQty, 0)) As FOCRemainingQty " +
                                " FROM vGoodsReceivedNoteDetail d LEFT OUTER JOIN vGoodsReceivedNote m ON m.DocKey=d.DocKey WHERE " +
                                "  d.Transferable = 'T' and (COALESCE(d.TransferedQty, 0) > 0 " +
                                "or COALESCE(d.FOCTransferedQty, 0) > 0 or m.ToDocType IS NOT NULL) " +
                                " AND  d.DtlKey IN (SELECT * FROM LIST(@dtlKeys)) ORDER BY Seq";
                }

                try
                {
                    System.Data.DataSet dataSet = new System.Data.DataSet();

                    System.Data.SqlClient.SqlCommand sqlMasterCmd = new System.Data.SqlClient.SqlCommand();
                    System.Data.SqlClient.SqlCommand sqlMasterCmd2 = new System.Data.SqlClient.SqlCommand();
                    System.Data.SqlClient.SqlCommand sqlMasterCmd3 = new System.Data.SqlClient.SqlCommand();
                    System.Data.SqlClient.SqlCommand sqlMasterCmd4 = new System.Data.SqlClient.SqlCommand();
                    System.Data.SqlClient.SqlCommand sqlDetailCmd = new System.Data.SqlClient.SqlCommand();

                    sqlMasterCmd.Connection = sqlConn;
                    sqlMasterCmd2.Connection = sqlConn;
                    sqlMasterCmd3.Connection = sqlConn;
                    sqlMasterCmd4.Connection = sqlConn;
                    sqlDetailCmd.Connection = sqlConn;

                    sqlMasterCmd.CommandText = strSQL;
                    sqlMasterCmd2.CommandText = strSQL2;
                    sqlMasterCmd3.CommandText = strSQL22;
                    sqlMasterCmd4.CommandText = strSQL23;
                    sqlDetailCmd.CommandText = strSQL3;

                    sqlMasterCmd.Parameters.AddWithValue("@docKeys", docKeys);
                    sqlMasterCmd2.Parameters.AddWithValue("@docKeys", docKeys);
                    sqlMasterCmd3.Parameters.AddWithValue("@docKeys", docKeys);
                    sqlMasterCmd4.Parameters.AddWithValue("@docKeys", docKeys);
                    sqlDetailCmd.Parameters.AddWithValue("@dtlKeys", dtlKeys);

                    sqlMasterCmd.CommandTimeout = this.myGeneralSetting.SearchCommandTimeout;
                    sqlMasterCmd2.CommandTimeout = this.myGeneralSetting.SearchCommandTimeout;
                    sqlMasterCmd3.CommandTimeout = this.myGeneralSetting.SearchCommandTimeout;
                    sqlMasterCmd4.CommandTimeout = this.myGeneralSetting.SearchCommandTimeout;
                    sqlDetailCmd.CommandTimeout = this.myGeneralSetting.SearchCommandTimeout;

                    System.Data.SqlClient.SqlDataAdapter mstAdp1 = new System.Data.SqlClient.SqlDataAdapter(sqlMasterCmd);
                    System.Data.SqlClient.SqlDataAdapter mstAdp2 = new System.Data.SqlClient.SqlDataAdapter(sqlMasterCmd2);
                    System.Data.SqlClient.SqlDataAdapter mstAdp3 = new System.Data.SqlClient.SqlDataAdapter(sqlMasterCmd3);
                    System.Data.SqlClient.SqlDataAdapter mstAdp4 = new System.Data.SqlClient.SqlDataAdapter(sqlMasterCmd4);
                    System.Data.SqlClient.SqlDataAdapter detAdp1 = new System.Data.SqlClient.SqlDataAdapter(sqlDetailCmd);

                    // All four master fills go into the same Master table. Their rows accumulate,
                    // and the columns are the union of what the queries return.
                    mstAdp1.Fill(dataSet, "Master");
                    mstAdp2.Fill(dataSet, "Master");
                    mstAdp3.Fill(dataSet, "Master");
                    mstAdp4.Fill(dataSet, "Master");
                    detAdp1.Fill(dataSet, "Detail");

                    // Keys are set after filling. PreparingDocumentListingReportDataSet copies
                    // these tables and then relates Detail to Master by DocKey.
                    if (dataSet.Tables["Master"].PrimaryKey.Length == 0)
                        dataSet.Tables["Master"].PrimaryKey = new System.Data.DataColumn[] { dataSet.Tables["Master"].Columns["DocKey"] };

                    if (dataSet.Tables["Detail"].PrimaryKey.Length == 0)
                        dataSet.Tables["Detail"].PrimaryKey = new System.Data.DataColumn[] { dataSet.Tables["Detail"].Columns["DtlKey"] };

                    return dataSet;
                }
                catch (System.Data.SqlClient.SqlException sqlE)
                {
                    CYDETOR.Data.DataError.HandleSqlException(sqlE);
                    throw;
                }
                finally
                {
                    sqlConn.Close();
                    sqlConn.Dispose();
                }
            }

            /// <summary>
            /// Sample data for the report designer: the first eight headers from the view and their
            /// lines, with remaining quantities computed the same way as for real data.
            /// </summary>
            protected override System.Data.DataSet LoadOutStandingDocumentListingReportDesignerData()
            {
                System.Data.SqlClient.SqlConnection sqlConn = new System.Data.SqlClient.SqlConnection(this.myDBSetting.ConnectionString);

                string strSQL = " SELECT Top 8 *" +
                    " FROM  vGoodsReceivedNote";

                string strSQL2 = "SELECT *, (COALESCE(SmallestQty, 0) - COALESCE(TransferedQty, 0)) As RemainingSmallestQty, " +
                                 " ((COALESCE(SmallestQty, 0) - COALESCE(TransferedQty, 0)) / COALESCE(Rate, 1)) As RemainingQty, " +
                                 " (COALESCE(FOCQty, 0) - COALESCE(FOCTransferedQty, 0)) As FOCRemainingQty " +
                                 " FROM vGoodsReceivedNoteDetail WHERE" +
                                 " DocKey IN (SELECT TOP 8 DocKey FROM vGoodsReceivedNote) ORDER BY DocKey, Seq";

                try
                {
                    System.Data.DataSet theDataSet = new System.Data.DataSet();

                    System.Data.SqlClient.SqlCommand sqlMasterCmd = new System.Data.SqlClient.SqlCommand();
                    System.Data.SqlClient.SqlCommand sqlDetailCmd = new System.Data.SqlClient.SqlCommand();

                    sqlMasterCmd.Connection = sqlConn;
                    sqlDetailCmd.Connection = sqlConn;

                    sqlMasterCmd.CommandText = strSQL;
                    sqlDetailCmd.CommandText = strSQL2;

                    sqlMasterCmd.CommandTimeout = this.myGeneralSetting.SearchCommandTimeout;
                    sqlDetailCmd.CommandTimeout = this.myGeneralSetting.SearchCommandTimeout;

                    System.Data.SqlClient.SqlDataAdapter mstAdp1 = new System.Data.SqlClient.SqlDataAdapter(sqlMasterCmd);
                    System.Data.SqlClient.SqlDataAdapter detAdp1 = new System.Data.SqlClient.SqlDataAdapter(sqlDetailCmd);

                    mstAdp1.Fill(theDataSet, "Master");
                    detAdp1.Fill(theDataSet, "Detail");

                    if (theDataSet.Tables["Master"].PrimaryKey.Length == 0)
                        theDataSet.Tables["Master"].PrimaryKey = new System.Data.DataColumn[] { theDataSet.Tables["Master"].Columns["DocKey"] };

                    if (theDataSet.Tables["Detail"].PrimaryKey.Length == 0)
                        theDataSet.Tables["Detail"].PrimaryKey = new System.Data.DataColumn[] { theDataSet.Tables["Detail"].Columns["DtlKey"] };

                    return theDataSet;
                }
                catch (System.Data.SqlClient.SqlException sqlE)
                {
                    CYDETOR.Data.DataError.HandleSqlException(sqlE);
                    throw;
                }
                finally
                {
                    sqlConn.Close();
                    sqlConn.Dispose();
                }
            }
            #endregion
            /// <summary>
            /// Builds a WHERE fragment in which all of the criteria's filters must match, then
            /// appends a date range on GR.DocDate. Parameters are added to cmd, so the returned
            /// text only works with the command it was built for.
            /// </summary>
            protected string GetWhereSQL(GoodsReceivedNoteOutStandingReportingCriteria reportingCriteria, System.Data.SqlClient.SqlCommand cmd)
            {
                SearchCriteria sc = new SearchCriteria();
                sc.AddFilter(reportingCriteria.AgentFilter);
                sc.AddFilter(reportingCriteria.CurrencyFilter);
                sc.AddFilter(reportingCriteria.CreditorFilter);
                sc.AddFilter(reportingCriteria.DocumentFilter);
                sc.AddFilter(reportingCriteria.AreaFilter);
                sc.AddFilter(reportingCriteria.CreditorTypeFilter);
                sc.AddFilter(reportingCriteria.ItemCodeFilter);
                sc.AddFilter(reportingCriteria.ItemGroupFilter);
                sc.AddFilter(reportingCriteria.ItemTypeFilter);
                sc.AddFilter(reportingCriteria.LocationFilter);
                sc.AddFilter(reportingCriteria.ProjecNoFilter);
                sc.AddFilter(reportingCriteria.DeptNoFilter);
                sc.AddFilter(reportingCriteria.DeliveryDateFilter);
                sc.MatchAll = true;
                string whereSQL = sc.BuildSQL(cmd);

                //ReportingDateFilter
                if (reportingCriteria.FromDate != DateTime.MinValue)
                {
                    // AND is added only after an earlier condition, so the fragment never starts
                    // with it.
                    if (whereSQL != "")
                        whereSQL = whereSQL + " AND GR.DocDate >= @DocDate1 ";
                    else
                        whereSQL = whereSQL + " GR.DocDate >= @DocDate1 ";
                    cmd.Parameters.AddWithValue("@DocDate1", reportingCriteria.FromDate);
                }

                if (reportingCriteria.ToDate != DateTime.MinValue)
                {
                    if (whereSQL != "")
                        whereSQL = whereSQL + " AND GR.DocDate <= @DocDate2 ";
                    else
                        whereSQL = whereSQL + " GR.DocDate <= @DocDate2 ";
                    cmd.Parameters.AddWithValue("@DocDate2", reportingCriteria.ToDate);
                }
                return whereSQL;
            }

        }
        /// <summary>
        /// Passes the GR document type to the shared purchase base.
        /// </summary>
        internal GoodsReceivedNoteOutstandingReportCommand(CYDETOR.Data.DBSetting dbSetting)
            : base(dbSetting, "GR")
        {
        }

        /// <summary>
        /// Returns the SQL Server implementation when the setting's server type is SQL. For any
        /// other type it calls the setting's not-supported exception method.
        /// </summary>
        public static GoodsReceivedNoteOutstandingReportCommand Create(CYDETOR.Data.DBSetting dbSetting)
        {
            GoodsReceivedNoteOutstandingReportCommand command = null;
            if (dbSetting.ServerType == DBServerType.SQL)
                command = new GoodsReceivedNoteOutstandingReportCommandSQL(dbSetting);
            else
                dbSetting.ThrowServerTypeNotSupportedException();
            return command;
        }

        /// <summary>
        /// Empty in the base. The SQL subclass overrides all three search methods.
        /// </summary>
        public virtual void BasicSearch(GoodsReceivedNoteOutStandingReportingCriteria criteria, string columnName, System.Data.DataSet newDS, string chkEditColumnName)
        {
        }
        public virtual void OutStandingBasicSearch(GoodsReceivedNoteOutStandingReportingCriteria criteria, string columnName, System.Data.DataSet newDS, string chkEditColumnName)
        {
        }
        public virtual void CompletedBasicSearch(GoodsReceivedNoteOutStandingReportingCriteria criteria, string columnName, System.Data.DataSet newDS, string chkEditColumnName)
        {
        }
        #region ============= Reporting Section ==============
        /// <summary>
        /// Both load methods return null in the base and are overridden by the SQL subclass.
        /// </summary>
        protected virtual System.Data.DataSet LoadOutStandingDocumentListingReportData(string docKeys, string dtlKeys, GoodsReceivedNoteOutStandingReportingCriteria criteria)
        {
            return null;
        }

        protected virtual System.Data.DataSet LoadOutStandingDocumentListingReportDesignerData()
        {
            return null;
        }

        /// <summary>
        /// Name of the file in which the base keeps this report's options.
        /// </summary>
        protected override string GetReportOptionFilename()
        {
            return "OutstandingGoodsReceivedNoteReportOption.setting";
        }

        /// <summary>
        /// Turns loaded Master and Detail tables into the report DataSet. It copies them in, adds a
        /// one-row Report Option table describing the criteria, fills group and sort columns on
        /// each master row, zeroes remaining quantities for documents transferred whole, generates
        /// transfer status and relates Detail to Master. Working on copies leaves dsReportData
        /// unchanged.
        /// </summary>
        private DocumentReportDataSet PreparingDocumentListingReportDataSet(System.Data.DataSet dsReportData, GoodsReceivedNoteOutStandingReportingCriteria criteria, string dataName)
        {
            DocumentReportDataSet reportDataSet = new DocumentReportDataSet(myDBSetting
                        , dataName, "Goods Received Note Master", "Goods Received Note Detail");

            // Tables are taken by position, so dsReportData must hold Master first and Detail
            // second, as both load methods create them.
            reportDataSet.Tables.Add(dsReportData.Tables[0].Copy());
            reportDataSet.Tables.Add(dsReportData.Tables[1].Copy());

            DataTable tsetDt = new DataTable("Report Option");
            tsetDt.Columns.Add("Criteria", typeof(string));
            tsetDt.Columns.Add("ShowCriteria", typeof(string));
            tsetDt.Columns.Add("GroupBy", typeof(string));
            tsetDt.Columns.Add("SortBy", typeof(string));
            tsetDt.Columns.Add("PrintOption", typeof(string)); 
            tsetDt.Columns.Add("FromDate", typeof(DateTime));
            tsetDt.Columns.Add("ToDate", typeof(DateTime));
            tsetDt.Columns.Add("DocumentFilterTypeString", typeof(string));
            tsetDt.Columns.Add("CreditorFilterTypeString", typeof(string));      
            tsetDt.Columns.Add("CreditorTypeFilterTypeString", typeof(string));
            tsetDt.Columns.Add("PurchaseAgentFilterTypeString", typeof(string));
            tsetDt.Columns.Add("CurrencyFilterTypeString", typeof(string));
            tsetDt.Columns.Add("AreaFilterTypeString", typeof(string));
            tsetDt.Columns.Add("PurchaseLocationFilterTypeString", typeof(string));

            #region ======= Update current criteria here =======

            // A null criteria is replaced by a default one, so the option row and the grouping
            // below always have values to read.
            if (criteria == null) criteria = new GoodsReceivedNoteOutStandingReportingCriteria();
            DataRow theDr = tsetDt.NewRow();
            theDr["Criteria"] = criteria.ReadableText;
            theDr["ShowCriteria"] = (criteria.IsShowCriteria ? "Yes" : "No");
            theDr["GroupBy"] = criteria.GroupBy;
            theDr["SortBy"] = criteria.SortBy;
            // The print option is stored as readable text: a fixed completed caption, or the
            // outstanding report style for every other option.
            if (criteria.OutStandingGoodsReceivedNotePrintOption == GoodsReceivedNoteOutStandingReportingCriteria.PrintOption.Compeleted)
                theDr["PrintOption"] = "Completed Goods Received Note";
            else
                theDr["PrintOption"] = GoodsReceivedNoteOutstandingReportCommand.OutStandingReportStyle;
            theDr["FromDate"] = criteria.FromDate;
            theDr["ToDate"] = criteria.ToDate;
            theDr["DocumentFilterTypeString"] = criteria.DocumentFilter.ToFilterTypeString();
            theDr["CreditorFilterTypeString"] = criteria.CreditorFilter.ToFilterTypeString();
            theDr["CreditorTypeFilterTypeString"] = criteria.CreditorTypeFilter.ToFilterTypeString();
            theDr["PurchaseAgentFilterTypeString"] = criteria.AgentFilter.ToFilterTypeString();
            theDr["CurrencyFilterTypeString"] = criteria.CurrencyFilter.ToFilterTypeString();
            theDr["AreaFilterTypeString"] = criteria.AreaFilter.ToFilterTypeString();
            theDr["PurchaseLocationFilterTypeString"] = criteria.PurchaseLocationFilter.ToFilterTypeString();
            tsetDt.Rows.Add(theDr);

            #endregion

            reportDataSet.Tables.Add(tsetDt);

            // Columns that the report layout reads. GroupID drives grouping, GroupIDDisplay,
            // GroupIDName and GroupIDDescription are shown as headings, and SortID orders rows.
            reportDataSet.Tables[0].Columns.Add("GroupID", System.Type.GetType("System.String"));
            reportDataSet.Tables[0].Columns.Add("GroupIDDisplay", System.Type.GetType("System.String"));
            reportDataSet.Tables[0].Columns.Add("GroupIDName", System.Type.GetType("System.String"));
            reportDataSet.Tables[0].Columns.Add("GroupIDDescription", System.Type.GetType("System.String"));
            reportDataSet.Tables[0].Columns.Add("SortID", System.Type.GetType("System.String"));

            ArrayList ts = new ArrayList(reportDataSet.Tables[0].Rows.Count);
            foreach (DataRow theRow in reportDataSet.Tables[0].Rows)
            {
                if (criteria != null)
                {
                    // Setting sort key field
                    if (criteria.SortBy == DetailListingSortByOption.Date)
                    {
                        // Date sorting uses a yyyyMMdd string, so ordering the text gives the same
                        // order as ordering the dates.
                        DateTime theDate = CYDETOR.Data.Convert.ToDateTime(theRow["DocDate"]);
                        string sDate = theDate.ToString("yyyyMMdd");
                        theRow["SortID"] = sDate;
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.DocumentNo)
                    {
                        theRow["SortID"] = theRow["DocNo"].ToString();
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.CreditorCode)
                    {
                        theRow["SortID"] = theRow["CreditorCode"];
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.CreditorName)
                    {
                        theRow["SortID"] = theRow["CreditorName"];
                    }
                    if (criteria.GroupBy == DetailListingGroupByOption.Date)
                    {
                        DateTime theDate = CYDETOR.Data.Convert.ToDateTime(theRow["DocDate"]);

                        // GroupID puts the year first so groups order by date, while
                        // GroupIDDisplay shows the day first.
                        theRow["GroupID"] = CYDETOR.Data.Convert.ToDateTime(theRow["DocDate"]).ToString("yyyy/MM/dd");
                        theRow["GroupIDDisplay"] = CYDETOR.Data.Convert.ToDateTime(theRow["DocDate"]).ToString("dd/MM/yyyy");
                        theRow["GroupIDName"] = CYDETOR.Localization.Localizer.GetString(GoodsReceivedNoteOutstandingReportStringId.Date);
                        theRow["GroupIDDescription"] = CYDETOR.Localization.Localizer.GetString(GoodsReceivedNoteOutstandingReportStringId.GroupBy, theDate.ToString("dd/MM/yyyy"));
                        theRow.EndEdit();
                    }
                    else if (criteria.GroupBy == DetailListingGroupByOption.Month)
                    {
                        DateTime theDate = CYDETOR.Data.Convert.ToDateTime(theRow["DocDate"]);
                        // yyyyMM gives one group per calendar month, in date order. The display
                        // joins the month name from NumberToMonth with the year.
                        string strGroupID = theDate.ToString("yyyyMM");

                        theRow["GroupID"] = strGroupID;
                        theRow["GroupIDDisplay"] = CYDETOR.Misc.Utils.NumberToMonth(theDate.Month) + " " + theDate.Year.ToString();
                        theRow["GroupIDName"] = CYDETOR.Localization.Localizer.GetString(GoodsReceivedNoteOutstandingReportStringId.Month);
                        theRow["GroupIDDescription"] = CYDETOR.Localization.Localizer.GetString(GoodsReceivedNoteOutstandingReportStringId.GroupBy2, CYDETOR.Misc.Utils.NumberToMonth(theDate.Month), theDate.Year.ToString());
                        theRow.EndEdit();
                    }
                    else if (criteria.GroupBy == DetailListingGroupByOption.Year)
                    {
                        DateTime theDate = CYDETOR.Data.Convert.ToDateTime(theRow["DocDate"]);

                        theRow["GroupID"] = theDate.Year.ToString();
                        theRow["GroupIDDisplay"] = theRow["GroupID"];
                        theRow["GroupIDName"] = CYDETOR.Localization.Localizer.GetString(GoodsReceivedNoteOutstandingReportStringId.Year);
                        theRow["GroupIDDescription"] = CYDETOR.Localization.Localizer.GetString(GoodsReceivedNoteOutstandingReportStringId.GroupBy, theDate.Year.ToString());
                        theRow.EndEdit();
                    }
                    else if (criteria.GroupBy == DetailListingGroupByOption.CreditorCode)
                    {
                        // Creditor grouping keys on the code and shows the creditor name as the
                        // group description.
                        theRow["GroupID"] = theRow["CreditorCode"];
                        theRow["GroupIDDisplay"] = theRow["GroupID"];
                        theRow["GroupIDName"] = CYDETOR.Localization.Localizer.GetString(GoodsReceivedNoteOutstandingReportStringId.CreditorCode);
                        theRow["GroupIDDescription"] = theRow["CreditorName"].ToString();
                        theRow.EndEdit();
                    }
                    else if (criteria.GroupBy == DetailListingGroupByOption.Currency)
                    {
                        theRow["GroupID"] = theRow["CurrencyCode"];
                        theRow["GroupIDDisplay"] = theRow["GroupID"];
                        theRow["GroupIDName"] = CYDETOR.Localization.Localizer.GetString(GoodsReceivedNoteOutstandingReportStringId.Currency);
                        theRow["GroupIDDescription"] = theRow["CurrencyWord"].ToString();
                        theRow.EndEdit();
                    }
                    else if (criteria.GroupBy == DetailListingGroupByOption.Agent)
                    {
                        theRow["GroupID"] = theRow["PurchaseAgent"];
                        theRow["GroupIDDisplay"] = theRow["GroupID"];
                        theRow["GroupIDName"] = CYDETOR.Localization.Localizer.GetString(GoodsReceivedNoteOutstandingReportStringId.PurchaseAgent);
                        theRow["GroupIDDescription"] = theRow["PurchaseAgentDescription"].ToString();
                        theRow.EndEdit();
                    }
                    else if (criteria.GroupBy == DetailListingGroupByOption.CreditorType)
                    {
                        theRow["GroupID"] = theRow["CreditorType"];
                        theRow["GroupIDDisplay"] = theRow["GroupID"];
                        theRow["GroupIDName"] = CYDETOR.Localization.Localizer.GetString(GoodsReceivedNoteOutstandingReportStringId.CreditorType);
                        theRow["GroupIDDescription"] = theRow["CreditorTypeDescription"].ToString();
                        theRow.EndEdit();
                    }
                    else if (criteria.GroupBy == DetailListingGroupByOption.Area)
                    {
                        theRow["GroupID"] = theRow["CreditorAreaCode"];
                        theRow["GroupIDDisplay"] = theRow["GroupID"];
                        theRow["GroupIDName"] = CYDETOR.Localization.Localizer.GetString(GoodsReceivedNoteOutstandingReportStringId.AreaCode);
                        theRow["GroupIDDescription"] = theRow["CreditorAreaDescription"].ToString();
                        theRow.EndEdit();
                    }
                }
                else
                {
                    theRow["GroupID"] = theRow["CreditorCode"];
                    theRow["GroupIDDisplay"] = theRow["GroupID"];
                    theRow["GroupIDName"] = CYDETOR.Localization.Localizer.GetString(GoodsReceivedNoteOutstandingReportStringId.CreditorCode);
                    theRow["GroupIDDescription"] = theRow["CreditorName"].ToString();
                    DateTime theDate = CYDETOR.Data.Convert.ToDateTime(theRow["DocDate"]);
                    string sDate = theDate.ToString("yyyyMMdd");
                    theRow["SortID"] = sDate;
                    theRow.EndEdit();
                }
                ts.Add(theRow["CreditorCode"].ToString());
            }



            // Updating the data for the outstanding total amount on source doc
            foreach (DataRow theMRow in reportDataSet.Tables["Master"].Select("ToDocType is not null"))
            {
                // Documents transferred as a whole have nothing left on the source, so their
                // lines' remaining quantities are set to zero before the report uses them.
                foreach (DataRow theDtlRow in reportDataSet.Tables["Detail"].Select("DocKey = " + theMRow["Dockey"].ToString()))
                {
                    theDtlRow["RemainingSmallestQty"] = 0;
                    theDtlRow["RemainingQty"] = 0;
                    theDtlRow["FOCRemainingQty"] = 0;
                }
            }
            // Adds transfer status for the GR documents in this DataSet, using the helper on the
            // tables already added.
            PurchaseReportHelper rpHelper = new PurchaseReportHelper(reportDataSet, myDBSetting);
            rpHelper.GenerateTransferToStatus("GR");


            // An unconstrained relation links each master row to its lines by DocKey.
            DataRelation detailRelationSo = new DataRelation("MasterDetailRelation", reportDataSet.Tables["Master"].Columns["DocKey"], reportDataSet.Tables["Detail"].Columns["DocKey"], false);
            reportDataSet.Relations.Add(detailRelationSo);

            // Adds the DocumentReportDataSet's standard tables before the DataSet is returned.
            reportDataSet.AddDefaultTables();
            return reportDataSet;
        }

        /// <summary>
        /// Reloads the given keys and prepares the report source. dockeys and dtlkeys are the comma
        /// lists consumed by the LIST queries.
        /// </summary>
        public object GetOutStandingDocumentListingReportDataSource(string dockeys, string dtlkeys, GoodsReceivedNoteOutStandingReportingCriteria criteria)
        {
            System.Data.DataSet dataSet = LoadOutStandingDocumentListingReportData(dockeys, dtlkeys, criteria);
            return PreparingDocumentListingReportDataSet(dataSet, criteria, GoodsReceivedNoteOutstandingReportCommand.OutStandingListingStyleReportType);
        }

        /// <summary>
        /// Same preparation as for real data, but applied to the designer's sample rows.
        /// </summary>
        public object GetOutStandingDocumentListingReportDesignerDataSource(GoodsReceivedNoteOutStandingReportingCriteria criteria)
        {
            System.Data.DataSet dataSet = LoadOutStandingDocumentListingReportDesignerData();
            return PreparingDocumentListingReportDataSet(dataSet, criteria, GoodsReceivedNoteOutstandingReportCommand.OutStandingListingStyleReportType);
        }
        #endregion
        #region ================ Outstanding Report ===============
        /// <summary>
        /// Reuses the cached report source unless the document keys, grouping, sorting or
        /// show-criteria setting differ from the last build. After a rebuild, these inputs are
        /// recorded.
        /// </summary>
        public void PrintOutstandingListing(string dockeys, string dtlkeys, GoodsReceivedNoteOutStandingReportingCriteria criteria, bool isDefaultReport)
        {
            if (string.Compare(oldDocKeyList, dockeys, false) != 0 || oldGroupBy != criteria.GroupBy || oldSortBy != criteria.SortBy || oldShowCriteria != criteria.IsShowCriteria)
            {
                oldDataSource = GetOutStandingDocumentListingReportDataSource(dockeys, dtlkeys, criteria);
                oldDocKeyList = dockeys;
                oldGroupBy = criteria.GroupBy;
                oldSortBy = criteria.SortBy;
                oldShowCriteria = criteria.IsShowCriteria;
            }
            // The report title, the print and export identifiers, and the readable criteria text
            // are passed to the report tool.
            ReportInfo reportInfo = new ReportInfo(CYDETOR.Localization.Localizer.GetString(GoodsReceivedNoteString.OutstandingGoodsReceivedNoteListing)
             , "INV_PURCHASE_GR_OUTLIST_REPORT_PRINT", "INV_PURCHASE_GR_OUTLIST_REPORT_EXPORT", criteria.ReadableText);
            ReportTool.PrintReport(GoodsReceivedNoteOutstandingReportCommand.OutStandingReportStyle, oldDataSource, myDBSetting, isDefaultReport, base.ReportOption, reportInfo);

        }

        /// <summary>
        /// Uses the same cache check as printing, so previewing and then printing the same
        /// selection builds the source only once.
        /// </summary>
        public void PreviewOutstandingListing(string dockeys, string dtlkeys, GoodsReceivedNoteOutStandingReportingCriteria criteria, bool isDefaultReport)
        {
            if (string.Compare(oldDocKeyList, dockeys, false) != 0 || oldGroupBy != criteria.GroupBy || oldSortBy != criteria.SortBy || oldShowCriteria != criteria.IsShowCriteria)
            {
                oldDataSource = GetOutStandingDocumentListingReportDataSource(dockeys, dtlkeys, criteria);
                oldDocKeyList = dockeys;
                oldGroupBy = criteria.GroupBy;
                oldSortBy = criteria.SortBy;
                oldShowCriteria = criteria.IsShowCriteria;
            }
            ReportInfo reportInfo = new ReportInfo(CYDETOR.Localization.Localizer.GetString(GoodsReceivedNoteString.OutstandingGoodsReceivedNoteListing,new object[0])
                                , "INV_PURCHASE_GR_OUTLIST_REPORT_PRINT", "INV_PURCHASE_GR_OUTLIST_REPORT_EXPORT", criteria.ReadableText);
            ReportTool.PreviewReport(GoodsReceivedNoteOutstandingReportCommand.OutStandingReportStyle, oldDataSource
                                , myDBSetting, isDefaultReport, false, base.ReportOption, reportInfo);
        }
        #endregion
    }
}
