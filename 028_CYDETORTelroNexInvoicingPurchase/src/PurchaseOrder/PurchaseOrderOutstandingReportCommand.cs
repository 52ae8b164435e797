/*
 * Builds the outstanding and completed purchase order search results and the printed outstanding
 * listing on SQL Server. A caller gets an instance from Create and runs BasicSearch to fill the
 * Master and Detail tables of its own DataSet, either with orders that still have quantity left or
 * with finished ones. It then passes the chosen DocKeys and DtlKeys to PrintOutstandingListing or
 * PreviewOutstandingListing. Those methods reload the rows by key, shape them in
 * PreparingDocumentListingReportDataSet and cache the result in the old* fields, so a repeat print
 * with the same keys, grouping, sorting and criteria display skips the database. Both search paths
 * also attach a table of GR, PI, CP and XP lines that came from the found PO lines, and the
 * completed path adds a full transfer status table as well.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using System.Data.SqlClient;
using System.Collections;
using CYDETOR.TelroNex.Report;
using CYDETOR.Localization;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Settings;
using System.Linq;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder
{
    /// <summary>
    /// The base class holds the report side: data shaping and print or preview with caching. It
    /// declares empty virtual search and load hooks, which the nested SQL class fills with SQL
    /// Server queries. Because the constructor is internal, outside code gets instances through
    /// Create.
    /// </summary>
    public class PurchaseOrderOutstandingReportCommand : PurchaseCommonCommand
    {
        #region Localizable String Const
        /// <summary>
        /// Keys for the labels written into GroupIDName and GroupIDDescription during report
        /// shaping. Each member carries its default text, and Localizer resolves it.
        /// </summary>
        [LocalizableString]
        public enum PurchaseOrderOutstandingReportStringId
        {
            [DefaultString("Date :")]
            Date,
            [DefaultString("Month :")]
            Month,
            [DefaultString("Year :")]
            Year,
            [DefaultString("Creditor Code :")]
            CreditorCode,
            [DefaultString("Currency :")]
            Currency,
            [DefaultString("Purchase Agent :")]
            PurchaseAgent,
            [DefaultString("Creditor Type :")]
            CreditorType,
            [DefaultString("Area Code :")]
            AreaCode,
            /// <summary>
            /// Takes one value: the day text when grouping by date, or the year when grouping by
            /// year.
            /// </summary>
            [DefaultString("Group By {0}")]
            GroupBy,
            /// <summary>
            /// Takes two values, the month name and the year, and is used only when grouping by
            /// month.
            /// </summary>
            [DefaultString("Group By {0} {1}")]
            GroupBy2
        };
        #endregion
        #region public

        /// <summary>
        /// Report style name handed to ReportTool for both print and preview. It is also the
        /// PrintOption text for any print option other than completed.
        /// </summary>
        public const string OutStandingReportStyle = "Outstanding Purchase Order";
        /// <summary>
        /// Passed as the data name of the DocumentReportDataSet built for the listing and for the
        /// designer sample.
        /// </summary>
        public const string OutStandingListingStyleReportType = "Outstanding Purchase Order Listing";

        #endregion
        #region protected member variables

        /// <summary>
        /// Last report data source built by Print or Preview. It is reused while the four values
        /// below still match the request.
        /// </summary>
        protected object oldDataSource = new object();
        
        /// <summary>
        /// DocKey list behind oldDataSource. BasicSearch resets it, so a new search makes the next
        /// Print or Preview rebuild its data.
        /// </summary>
        protected string oldDocKeyList = "";
        /// <summary>
        /// Grouping option in force when oldDataSource was built.
        /// </summary>
        protected DetailListingGroupByOption oldGroupBy;
        /// <summary>
        /// Sorting option in force when oldDataSource was built.
        /// </summary>
        protected DetailListingSortByOption oldSortBy;
        /// <summary>
        /// Show-criteria flag in force when oldDataSource was built.
        /// </summary>
        protected bool oldShowCriteria;
        #endregion

        #region Construction
        /// <summary>
        /// Passes "PO" as the document type to PurchaseCommonCommand.
        /// </summary>
        internal PurchaseOrderOutstandingReportCommand(DBSetting dbSetting)
            : base(dbSetting, "PO")
        {

        }
        /// <summary>
        /// Factory that returns the SQL Server implementation when the settings are MSSQL. For any
        /// other server type it calls dbSetting.ThrowServerTypeNotSupportedException, and result is
        /// still null at the return if that call comes back.
        /// </summary>
        public static PurchaseOrderOutstandingReportCommand Create(DBSetting dbSetting)
        {
            PurchaseOrderOutstandingReportCommand result = null;
            if (dbSetting.ServerType == DBServerType.MSSQL)
                result = new PurchaseOrderOutstandingReportCommandSQL(dbSetting);
            else
                dbSetting.ThrowServerTypeNotSupportedException();
            return result;
        }
        /// <summary>
        /// SQL Server implementation of the search and load hooks. The SQL text is built as
        /// strings, and criteria values are bound as parameters on each SqlCommand.
        /// </summary>
        public class PurchaseOrderOutstandingReportCommandSQL : PurchaseOrderOutstandingReportCommand
        {
            #region Construction
            internal PurchaseOrderOutstandingReportCommandSQL(DBSetting dbSetting)
                : base(dbSetting)
            {
            }
            #endregion

            #region BasicSearch
            /// <summary>
            /// Chooses the search by print option: Outstanding runs OutStandingBasicSearch, and
            /// every other option runs CompletedBasicSearch.
            /// </summary>
            public override void BasicSearch(PurchaseOrderOutStandingReportingCriteria criteria, string columnNames, 
                DataSet newDS, string chkEditColumnName)
            {
                // Clearing the cached key list forces the next Print or Preview to rebuild from
                // the new results instead of reusing the previous report source.
                this.oldDocKeyList = "";

                if (criteria.OutStandingPurchaseOrderPrintOption == PurchaseOrderOutStandingReportingCriteria.PrintOption.Outstanding)
                    OutStandingBasicSearch(criteria, columnNames, newDS, chkEditColumnName);
                else
                    CompletedBasicSearch(criteria, columnNames, newDS, chkEditColumnName);
            }
            /// <summary>
            /// Fills Master with orders that are not cancelled, are transferable and are not fully
            /// transferred, and that have at least one top-level detail line with ordinary or FOC
            /// quantity left. Detail gets those lines with their remaining quantities. columnNames
            /// chooses the master columns, and the DataSet must already hold tables named Master
            /// and Detail.
            /// </summary>
            public override void OutStandingBasicSearch(PurchaseOrderOutStandingReportingCriteria criteria, string columnNames,
                DataSet newDS, string chkEditColumnName)
            {
                // Both tables are filled in place, so their existing columns stay, including the
                // caller's tick column named by chkEditColumnName.
                DataTable itsTable = newDS.Tables["Master"];
                DataTable itsDtlTable = newDS.Tables["Detail"];

                //Columns
                string[] columns = columnNames.Split(',');
                // The select list is rebuilt with a PO. prefix on each name, and RemainingAmt is
                // dropped. For example, "DocNo, DocDate, RemainingAmt" becomes
                // "PO.DocNo,PO.DocDate".
                columnNames = "";
                foreach (string col in columns)
                {
                    string temp = col.Trim();
                    // Replace swaps the whole trimmed name, so each kept name becomes PO.name
                    // followed by a comma. The trailing comma is removed below.
                    if (temp != "RemainingAmt")
                        columnNames += temp.Replace(temp, "PO." + temp + ",");
                }
                //Trim ending , from columnNames
                if (columnNames.EndsWith(","))
                    columnNames = columnNames.Remove(columnNames.Length - 1, 1);

                columnNames = columnNames.Trim();

                //SQL
                string sql = " SELECT DISTINCT {0}, PO.TransferedAmt, PO.NetTotal,  PO.ToDocKey, PO.ToDocType, PO.DocKey " +
                             " FROM PO " +
                             " Inner Join PODTL PODTL on PO.DocKey = PODTL.DocKey " +
                             " LEFT OUTER JOIN Creditor D ON (PO.CreditorCode = D.AccNo) " +
                             " Left Outer Join Item I On (PODTL.ItemCode = I.ItemCode) " +
                             " WHERE (PO.Cancelled = 'F' AND PO.Transferable = 'T' AND PO.ToDocType Is Null AND PODTL.ParentDtlKey IS NULL) " +
                             " AND ((COALESCE(PODTL.SmallestQty,0) - COALESCE(PODTL.TransferedQty,0)) > 0 " +
                             " or (COALESCE(PODTL.FOCQty,0) - COALESCE(PODTL.FOCTransferedQty,0)) > 0 ) AND {1}";


                // Uses the same filter as the master query but returns detail keys. It is never
                // run on its own; it is nested into sqlDtl2 as an IN subquery, so the detail lines
                // follow the same criteria as the masters.
                string sqlDtl = " SELECT DISTINCT PODTL.DtlKey FROM PO " +
                             " Inner Join PODTL PODTL on PO.DocKey = PODTL.DocKey " +
                             " LEFT OUTER JOIN Creditor D ON (PO.CreditorCode = D.AccNo) " +
                             " Left Outer Join Item I On (PODTL.ItemCode = I.ItemCode) " +
                             " WHERE (PO.Cancelled = 'F' AND PO.Transferable = 'T' AND PO.ToDocType Is Null AND PODTL.ParentDtlKey IS NULL) " +
                             " AND ((COALESCE(PODTL.SmallestQty,0) - COALESCE(PODTL.TransferedQty,0)) > 0 " +
                             " or (COALESCE(PODTL.FOCQty,0) - COALESCE(PODTL.FOCTransferedQty,0)) > 0 ) AND {0}";

                // Loads whole PODTL rows with three computed columns. RemainingSmallestQty is
                // SmallestQty minus TransferedQty, RemainingQty divides that by Rate (1 when Rate
                // is null), and FOCRemainingQty is FOCQty minus FOCTransferedQty. For example,
                // SmallestQty 24, TransferedQty 6 and Rate 12 give 18 and 1.5.
                string sqlDtl2 = " Select * , (COALESCE(SmallestQty, 0) - COALESCE(TransferedQty, 0)) As RemainingSmallestQty, " +
                                " ((COALESCE(SmallestQty, 0) - COALESCE(TransferedQty, 0)) / COALESCE(Rate, 1)) As RemainingQty, " +
                                " (COALESCE(FOCQty, 0) - COALESCE(FOCTransferedQty, 0)) As FOCRemainingQty " +
                                " From PODTL Where Transferable = 'T' And " +
                                " ((COALESCE(SmallestQty, 0) - COALESCE(TransferedQty, 0)) > 0 " +
                                " or (COALESCE(FOCQty, 0) - COALESCE(FOCTransferedQty, 0)) > 0 ) And " +
                                " DtlKey in ({0})";


                // One connection serves both commands. It is opened just before the fills and
                // closed in finally.
                SqlConnection connection = new SqlConnection(myDBSetting.ConnectionString);
                try
                {
                    SqlCommand itsCommand = new SqlCommand();
                    // The detail query needs its own command because GetWhereSQL binds its
                    // parameters on the command it is given.
                    SqlCommand itsDtlCommand = new SqlCommand();

                    //Parameter binding for Date
                    itsCommand.Connection = connection;
                    itsDtlCommand.Connection = connection;
                    // Returns the criteria text and adds its parameters, such as the date bounds,
                    // to itsCommand.
                    string itsWhere = GetWhereSQL(criteria, itsCommand);

                    // An empty filter becomes (1=1) so that the AND before the placeholder still
                    // forms valid SQL.
                    if (itsWhere == string.Empty)
                    {
                        sql = string.Format(sql, columnNames, "(1=1)");
                        // The detail key query gets the same (1=1), so its template is complete as
                        // well.
                        sqlDtl = string.Format(sqlDtl, "(1=1)");
                    }
                    else
                    {
                        sql = string.Format(sql, columnNames, itsWhere);
                        // Built again on itsDtlCommand so that the parameters named in the detail
                        // text also exist on that command.
                        string itsDtlWhere = GetWhereSQL(criteria, itsDtlCommand);
                        sqlDtl = string.Format(sqlDtl, itsDtlWhere);
                    }
                    //Criteria
                    string s = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(itsCommand, "PO.PurchaseAgent");
                    // When agent limits apply, the same agent clause is appended to both queries.
                    if (s != string.Empty)
                    {
                        sql = sql + " AND " + s;
                        sqlDtl = sqlDtl + " AND " + s;
                        // This second call only adds the agent parameters to the detail command.
                        // Its returned text is not needed because the clause is already appended.
                        myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(itsDtlCommand, "PO.PurchaseAgent");
                    }
                    // The detail key query is complete only at this point, so it is nested here.
                    // Formatting it earlier would leave out the agent clause.
                    sqlDtl2 = string.Format(sqlDtl2, sqlDtl);

                    // documents created by users should only be seen by them.
                    string sqlFilterByUser = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "PO");
                    // The per-user filter is added to the master query only. The detail query is
                    // not narrowed by it.
                    if (sqlFilterByUser.Length > 0)
                        sql = sql + " AND " + sqlFilterByUser;

                    //SQLCommand
                    itsCommand.CommandText = sql;
                    itsDtlCommand.CommandText = sqlDtl2;
                    itsCommand.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                    itsDtlCommand.CommandTimeout = myGeneralSetting.SearchCommandTimeout;

                    // Each adapter runs its own command on the shared connection.
                    SqlDataAdapter itsAdapter = new SqlDataAdapter(itsCommand);
                    SqlDataAdapter itsDtlAdapter = new SqlDataAdapter(itsDtlCommand);

                    //Append

                    long[] selected = null;
                    
                    // Without KeepSearchResult every table in the DataSet is emptied, including a
                    // PartialTransferToTable or Full Transferred To Table left by an earlier
                    // search.
                    if (!criteria.KeepSearchResult)
                    {
                        foreach (System.Data.DataTable item in newDS.Tables)
                            item.Clear();
                    }
                    else
                    {
                        // With KeepSearchResult the old rows stay, and the DocKeys of rows ticked
                        // in chkEditColumnName are saved so the ticks can be restored after the
                        // refill. Nothing is saved when the column name is empty or Master has no
                        // rows.
                        if (chkEditColumnName.Length > 0 && itsTable.Rows.Count > 0)
                        {
                            DataRow[] checkedItems = itsTable.Select(string.Format("{0} = true", chkEditColumnName));
                            selected = new long[checkedItems.Length];
                            for (int i = 0; i < checkedItems.Length; i++)
                            {
                                selected[i] = CYDETOR.Data.Convert.ToInt64(checkedItems[i]["DocKey"]);
                            }
                        }
                    }
                    // Opened here so that both fills use one open connection instead of each
                    // opening and closing it.
                    connection.Open();
                    // Once Master has a primary key (set below on the first search), Fill updates
                    // rows whose DocKey already exists instead of adding them again.
                    itsAdapter.Fill(itsTable);
                    itsDtlAdapter.Fill(itsDtlTable);

                    // Partial transfer rows are looked up only when some master row exists.
                    // GetPartialTransferredTo_Table takes its keys from Detail.
                    if (itsTable.Rows.Count > 0)
                    {
                        GetPartialTransferredTo_Table(newDS);
                    }
                  
                    // The key is set only once. Rows.Find below and the merging behaviour of later
                    // fills depend on it.
                    if (itsTable.PrimaryKey.Length == 0)
                        itsTable.PrimaryKey = new DataColumn[] { itsTable.Columns["DocKey"] };

                    // Only the DefaultView is sorted, so the row order of the table itself is
                    // unchanged. Any other SortBy value leaves the view's previous sort in place.
                    if (criteria.SortBy == DetailListingSortByOption.DocumentNo)
                        itsTable.DefaultView.Sort = "DocNo";
                    else if (criteria.SortBy == DetailListingSortByOption.Date)
                        itsTable.DefaultView.Sort = "DocDate";
                    else if (criteria.SortBy == DetailListingSortByOption.CreditorCode)
                        itsTable.DefaultView.Sort = "CreditorCode";
                    else if (criteria.SortBy == DetailListingSortByOption.CreditorName)
                        itsTable.DefaultView.Sort = "CreditorName";


                    // Restores ticks on rows whose DocKey is still present after the refill. Keys
                    // no longer found are skipped.
                    if ( selected != null)
                    {
                        foreach (long key in selected)
                        {
                            DataRow row = itsTable.Rows.Find(key);
                            if (row != null)
                            {
                                row[chkEditColumnName] = true;
                            }
                        }
                    }
                }
                catch (SqlException ex)
                {
                    // The error first goes to DataError.HandleSqlException. If that returns, throw
                    // passes the same SqlException on with its stack trace.
                    DataError.HandleSqlException(ex);
                    throw;
                }
                finally
                {
                    // Runs on success and on failure, so the connection is released even when a
                    // fill throws.
                    connection.Close();
                    connection.Dispose();
                }
            }
            public override void CompletedBasicSearch(PurchaseOrderOutStandingReportingCriteria criteria, string columnNames, DataSet newDS, string chkEditColumnName)
            {
                DataTable itsTable = newDS.Tables["Master"];
                DataTable itsDtlTable = newDS.Tables["Detail"];

                //Columns
                string[] columns = columnNames.Split(',');
                columnNames = "";
                foreach (string col in columns)
                {
                    string temp = col.Trim();
                    if (temp != "RemainingAmt")
                        columnNames += temp.Replace(temp, "PO." + temp + ",");
                }
                //Trim ending , from columnNames
                if (columnNames.EndsWith(","))
                    columnNames = columnNames.Remove(columnNames.Length - 1, 1);

                columnNames = columnNames.Trim();

                //SQL
                string sql = " SELECT DISTINCT {0}, PO.NetTotal,  PO.ToDocKey, PO.ToDocType, PO.DocKey" +
                             " FROM PO " +
                             " Inner Join PODTL PODTL on PO.DocKey = PODTL.DocKey " +
                             " LEFT OUTER JOIN Creditor D ON (PO.CreditorCode = D.AccNo) " +
                             " Left Outer Join Item I On (PODTL.ItemCode = I.ItemCode) " +
                             " WHERE (PO.Cancelled = 'F' AND PO.Transferable = 'T' AND PO.ToDocType Is Not Null) AND {1}";

                // Default second query: orders not marked as transferred whose DocKey is absent
                // from the sqlDtl list. That means none of their transferable lines has ordinary
                // or FOC quantity left.
                string sql2 = " SELECT DISTINCT {0}, PO.NetTotal,  PO.ToDocKey, PO.ToDocType, PO.DocKey" +
                             " FROM PO " +
                             " Inner Join PODTL PODTL on PO.DocKey = PODTL.DocKey " +
                             " LEFT OUTER JOIN Creditor D ON (PO.CreditorCode = D.AccNo) " +
                             " Left Outer Join Item I On (PODTL.ItemCode = I.ItemCode) " +
                             " WHERE (PO.Cancelled = 'F' AND PO.Transferable = 'T' AND PO.ToDocType Is Null) AND " +
                             " PO.DocKey Not IN ({1}) AND {2}";

                // DocKeys of orders that still have a transferable line with quantity left. It is
                // used as the NOT IN list in the default sql2.
                string sqlDtl = "Select DISTINCT DocKey From PODTL Where " +
                                 " Transferable = 'T' and " +
                                " ((COALESCE(SmallestQty,0) - COALESCE(TransferedQty,0)) > 0 or (COALESCE(FOCQty,0) - COALESCE(FOCTransferedQty,0)) > 0) ";

                // With IncludePartialCompleted, the second query instead takes orders with at
                // least one transferable line that has some ordinary or FOC quantity already
                // transferred, whether or not any is left. The key list switches from DocKey to
                // DtlKey to match PODTL.DtlKey.
                if (criteria.IncludePartialCompleted)
                {
                    sql2 = " SELECT DISTINCT {0}, PO.NetTotal,  PO.ToDocKey, PO.ToDocType, PO.DocKey" +
                        " FROM PO " +
                        " Inner Join PODTL PODTL on PO.DocKey = PODTL.DocKey " +
                        " LEFT OUTER JOIN Creditor D ON (PO.CreditorCode = D.AccNo) " +
                        " Left Outer Join Item I On (PODTL.ItemCode = I.ItemCode) " +
                        " WHERE (PO.Cancelled = 'F' AND PO.Transferable = 'T' AND PO.ToDocType Is Null) AND " +
                        " PODTL.DtlKey IN ({1}) AND {2}";

                    sqlDtl = "Select DtlKey From PODTL Where " +
                                 " Transferable = 'T' and " +
                                 " (COALESCE(TransferedQty,0) > 0 or COALESCE(FOCTransferedQty,0) > 0) ";
                    
                }


                string sqlDtlFull = " Select PODTL.*, (COALESCE(PODTL.SmallestQty, 0) - COALESCE(PODTL.TransferedQty, 0)) As RemainingSmallestQty, " +
                                " ((COALESCE(PODTL.SmallestQty, 0) - COALESCE(PODTL.TransferedQty, 0)) / COALESCE(PODTL.Rate, 1)) As RemainingQty, " +
                                " (COALESCE(PODTL.FOCQty, 0) - COALESCE(PODTL.FOCTransferedQty, 0)) As FOCRemainingQty " +
                                " From PODTL LEFT OUTER JOIN PO ON PO.DocKey=PODTL.DocKey " +
                                " LEFT OUTER JOIN Creditor D ON (PO.CreditorCode = D.AccNo) " +
                                " Left Outer Join Item I On (PODTL.ItemCode = I.ItemCode) Where PODTL.Transferable = 'T' And " +
                                "(COALESCE(PODTL.TransferedQty, 0) > 0 or COALESCE(PODTL.FOCTransferedQty, 0) > 0 or PO.ToDocType IS Not Null) And " +
                                "PODTL.DocKey in ({0}) " +
                                "AND {1}";

                SqlConnection connection = new SqlConnection(myDBSetting.ConnectionString);
                try
                {
                    SqlCommand itsCommand = new SqlCommand();
                    // One command per query, because GetWhereSQL binds parameters to the command
                    // it is given.
                    SqlCommand itsCommand2 = new SqlCommand();
                    SqlCommand itsDtlCommandFull = new SqlCommand();

                    //Parameter binding for Date
                    itsCommand.Connection = connection;
                    itsCommand2.Connection = connection;
                    itsDtlCommandFull.Connection = connection;
                    string itsWhere = GetWhereSQL(criteria, itsCommand);
                    string itsWhere2 = GetWhereSQL(criteria, itsCommand2);
                    // Built before it is known whether any master rows will exist, so it is used
                    // only when the DocKey list is non-empty.
                    string itsWhereDtlFull = GetWhereSQL(criteria, itsDtlCommandFull);

                    //SQL String
                    if (itsWhere == string.Empty)
                    {
                        sql = string.Format(sql, columnNames, "(1=1)");
                    }
                    else
                    {
                        sql = string.Format(sql, columnNames, itsWhere);
                    }

                    // sqlDtl goes into sql2 as {1}, where it becomes a subquery inside IN or NOT
                    // IN.
                    if (itsWhere2 == string.Empty)
                        sql2 = string.Format(sql2, columnNames, sqlDtl, "(1=1)");
                    else
                        sql2 = string.Format(sql2, columnNames, sqlDtl, itsWhere2);

                    //Criteria
                    string s = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(itsCommand, "PO.PurchaseAgent");
                    // The agent clause goes on both master queries, and the second call only adds
                    // its parameters to itsCommand2. The detail query gets no agent clause; it is
                    // limited to DocKeys of masters that already passed the clause.
                    if (s != string.Empty)
                    {
                        sql = sql + " AND " + s;
                        sql2 = sql2 + " AND " + s;
                        myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(itsCommand2, "PO.PurchaseAgent");
                    }

                    // documents created by users should only be seen by them.
                    string sqlFilterByUser = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "PO");
                    // The per-user filter narrows both master queries, unlike the outstanding
                    // search, where only one master query exists.
                    if (sqlFilterByUser.Length > 0)
                    {
                        sql = sql + " AND " + sqlFilterByUser;
                        sql2 = sql2 + " AND " + sqlFilterByUser;
                    }

                    //SQLCommand
                    itsCommand.CommandText = sql;
                    itsCommand2.CommandText = sql2;
                    itsCommand.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                    itsCommand2.CommandTimeout = myGeneralSetting.SearchCommandTimeout;

                    SqlDataAdapter itsAdapter = new SqlDataAdapter(itsCommand);
                    SqlDataAdapter itsAdapter2 = new SqlDataAdapter(itsCommand2);

                    //Append
                    long[] selected = null;

                    if (!criteria.KeepSearchResult)
                    {
                        foreach (System.Data.DataTable item in newDS.Tables)
                            item.Clear();
                    }
                    else
                    {
                        // Same tick-saving step as in the outstanding search.
                        if (chkEditColumnName.Length > 0 && itsTable.Rows.Count > 0)
                        {
                            DataRow[] checkedItems = itsTable.Select(string.Format("{0} = true", chkEditColumnName));
                            selected = new long[checkedItems.Length];
                            for (int i = 0; i < checkedItems.Length; i++)
                            {
                                selected[i] = CYDETOR.Data.Convert.ToInt64(checkedItems[i]["DocKey"]);
                            }
                        }
                    }

                    // Opened before the fills so that all queries reuse one open connection.
                    connection.Open();
                    itsAdapter.Fill(itsTable);
                    itsAdapter2.Fill(itsTable);

                    // Builds a comma list of every Master DocKey, including rows kept from an
                    // earlier search. For example, keys 5, 9 and 12 give "5,9,12" once the
                    // trailing comma is removed.
                    string temp = "";
                    foreach (DataRow row in itsTable.Rows)
                    {
                        temp += row["DocKey"].ToString() + ",";
                    }
                    //Prepare for filling detail
                    if (temp.EndsWith(","))
                        temp = temp.Remove(temp.Length - 1, 1);
                    
                    temp = temp.Trim();
                    // With no master rows, the detail query and the partial transfer lookup are
                    // skipped, so no empty IN () is ever sent.
                    if (temp.Length > 0)
                    {
                        if (itsWhereDtlFull == string.Empty)
                        {
                            sqlDtlFull = string.Format(sqlDtlFull, temp, "(1=1)");
                        }
                        else
                        {
                            sqlDtlFull = string.Format(sqlDtlFull, temp, itsWhereDtlFull);
                        }
                        
                        itsDtlCommandFull.CommandText = sqlDtlFull;
                        itsDtlCommandFull.CommandTimeout = myGeneralSetting.SearchCommandTimeout;

                        SqlDataAdapter adapter = new SqlDataAdapter(itsDtlCommandFull);
                        // Appended to Detail, which the caller's DataSet already holds.
                        adapter.Fill(itsDtlTable);

                        // Called only after Detail has lines for the new masters, because the
                        // lookup builds its key list from Detail.
                        GetPartialTransferredTo_Table(newDS);
                    }

                    // Full transfer status is looked up whenever Master has rows, independently of
                    // whether any detail was loaded.
                    if (itsTable.Rows.Count > 0)
                    {
                        GetFullTransferredTo_Table(newDS);
                    }
                    
                    if (itsTable.PrimaryKey.Length == 0)
                        itsTable.PrimaryKey = new DataColumn[] { itsTable.Columns["DocKey"] };

                    if (criteria.SortBy == DetailListingSortByOption.DocumentNo)
                        itsTable.DefaultView.Sort = "DocNo";
                    else if (criteria.SortBy == DetailListingSortByOption.Date)
                        itsTable.DefaultView.Sort = "DocDate";
                    else if (criteria.SortBy == DetailListingSortByOption.CreditorCode)
                        itsTable.DefaultView.Sort = "CreditorCode";
                    else if (criteria.SortBy == DetailListingSortByOption.CreditorName)
                        itsTable.DefaultView.Sort = "CreditorName";


                    if (selected != null)
                    {
                        foreach (long key in selected)
                        {
                            DataRow row = itsTable.Rows.Find(key);
                            if (row != null)
                            {
                                row[chkEditColumnName] = true;
                            }
                        }
                    }

                    // For fully transferred orders the stored transferred and remaining figures
                    // are swapped. TransferedQty is already in smallest units, so it becomes
                    // RemainingSmallestQty and RemainingQty is it divided by Rate. For example,
                    // TransferedQty 6, RemainingQty 1.5 and Rate 12 become TransferedQty 18,
                    // RemainingQty 0.5 and RemainingSmallestQty 6. The FOC pair is swapped the same
                    // way.
                    foreach (DataRow masterRow in itsTable.Select("ToDocKey IS NOT NULL"))
                    {
                        // Detail lines of one fully transferred order, selected by its DocKey,
                        // such as "DocKey = 42".
                        foreach (DataRow detailRows in newDS.Tables["Detail"].Select(string.Format("DocKey = {0}", masterRow["DocKey"])))
                        {
                            // All four figures are read before any column is overwritten, so each
                            // assignment below uses the stored values.
                            decimal tempTransferedQty = CYDETOR.Data.Convert.ToDecimal(detailRows["TransferedQty"]);
                            decimal rate = CYDETOR.Data.Convert.ToDecimal(detailRows["Rate"]);
                            decimal tempFOCTransferedQty = CYDETOR.Data.Convert.ToDecimal(detailRows["FOCTransferedQty"]);
                            decimal tempFOCRemainingQty = CYDETOR.Data.Convert.ToDecimal(detailRows["FOCRemainingQty"]);

                            detailRows["TransferedQty"] = CYDETOR.Data.Convert.ToDecimal(detailRows["RemainingSmallestQty"]);
                            // A zero Rate would divide by zero, so the transferred quantity is
                            // used as it stands.
                            detailRows["RemainingQty"] = rate != 0 ? tempTransferedQty / rate : tempTransferedQty;
                            detailRows["RemainingSmallestQty"] = tempTransferedQty;
                            detailRows["FOCTransferedQty"] = tempFOCRemainingQty;
                            detailRows["FOCRemainingQty"] = tempFOCTransferedQty;
                        }
                    }
                    // Marks the loaded rows and swapped figures as unchanged, so the DataSet does
                    // not report them as pending edits.
                    newDS.AcceptChanges();
                }
                catch (SqlException ex)
                {
                    // Same handling as in the outstanding search: report the error, then rethrow
                    // the same exception.
                    DataError.HandleSqlException(ex);
                    throw;
                }
                finally
                {
                    // The connection is closed whether the fills succeed or fail.
                    connection.Close();
                    connection.Dispose();
                }
            }
            private void GetFullTransferredTo_Table(DataSet newDS)
            {
                DataTable table = new DataTable();
                ArrayList locList = new ArrayList();
                foreach (DataRow row in newDS.Tables["Master"].Rows)
                {
                    if (!locList.Contains(row["ToDocKey"].ToString()))
                    {
                        // Status is requested by purchase order number with document type "PO".
                        PurchaseTransferToStatusSQL statusHandler = new PurchaseTransferToStatusSQL("PO", row["DocNo"].ToString(), myDBSetting);
                        DataTable statusTable = statusHandler.GetFullTransferStatus();
                        if (statusTable != null)
                        {
                            // The first result is copied whole to get its schema, and later
                            // results are imported row by row. If the copied result had no rows,
                            // the next result is copied again in its place.
                            if (table.Rows.Count > 0)
                            {
                                foreach (DataRow statusRow in statusTable.Rows)
                                {
                                    table.ImportRow(statusRow);
                                }
                            }
                            else
                                table = statusTable.Copy();
                        }
                        locList.Add(row["ToDocKey"].ToString());
                    }
                }

                // When no status rows were found the DataSet is left as it is, so a Full
                // Transferred To Table from an earlier call keeps its rows.
                if (table != null && table.Rows.Count > 0)
                {
                    table.TableName = "Full Transferred To Table";

                    if (!newDS.Tables.Contains("Full Transferred To Table"))
                    {
                        newDS.Tables.Add(table);
                        DataRelation newRel = new DataRelation("Master_FullTransferToTable",
                            newDS.Tables["Master"].Columns["ToDocKey"],
                            table.Columns["DocKey"],
                            false);
                        newDS.Relations.Add(newRel);
                    }
                    else
                    {
                        // On later calls the existing table object stays, so the relation remains
                        // attached; only its rows are replaced.
                        newDS.Tables["Full Transferred To Table"].Clear();
                        foreach (DataRow row in table.Rows)
                        {
                            newDS.Tables["Full Transferred To Table"].ImportRow(row);
                        }
                    }
                }
            }
            /// <summary>
            /// Finds the GR, PI, CP and XP lines that were taken from the PO lines in Detail and
            /// stores them in PartialTransferToTable, related to Detail by DtlKey. It also adds
            /// Qty2, the taken quantity expressed in the PO line's unit.
            /// </summary>
            private void GetPartialTransferredTo_Table(DataSet newDS)
            {
                // Uses Detail as it stands, including lines kept from earlier searches.
                DataTable dtlTable = newDS.Tables["Detail"];

                // create database connection for extra queries to get partial transfer information.
                SqlConnection sqlConn = new SqlConnection(myDBSetting.ConnectionString);

                try
                {
                    // join all dtlkeys using comma as delimiter
                    string temp = "";
                    // Joins the keys with commas. For example, DtlKeys 101 and 102 give "101,102"
                    // once the trailing comma is removed.
                    foreach (DataRow row in dtlTable.Rows)
                        temp += row["DtlKey"].ToString() + ",";
                    temp = temp.Trim();
                    if (temp.EndsWith(","))
                        temp = temp.Remove(temp.Length - 1, 1);

                    // this table will contains the results from the queries.
                    DataTable itsTransferedTo = new DataTable("PartialTransferToTable");

                    // With no detail rows nothing is queried, and any earlier
                    // PartialTransferToTable is left unchanged.
                    if (temp.Length > 0)
                    {
                        // for GR
                        string SQL_DO = " Select 'GR' AS DocType, B.FromDocDtlKey, A.DocNo, A.DocDate, B.Rate, B.Qty, B.FOCQty, "
                             + " B.UOM  From GR A, GRDTL B Where "
                             + " A.DocKey = B.DocKey AND A.Cancelled = 'F' AND B.FromDocType = 'PO' AND B.FromDocNo Is not null AND "
                             + " B.FromDocDtlKey is not null AND "
                             + " B.FromDocDtlKey In (SELECT * FROM LIST(@dtlList)) AND B.FullTransferOption is null";

                        // for PI
                        string SQL_INV = " Select 'PI' AS DocType, B.FromDocDtlKey, A.DocNo, A.DocDate, B.Rate, B.Qty, B.FOCQty, "
                             + " B.UOM  From PI A, PIDTL B Where "
                             + " A.DocKey = B.DocKey AND A.Cancelled = 'F' AND B.FromDocType = 'PO' AND B.FromDocNo Is not null AND "
                             + " B.FromDocDtlKey is not null AND "
                             + " B.FromDocDtlKey In (SELECT * FROM LIST(@dtlList)) AND B.FullTransferOption is null";

                        // for CP
                        string SQL_CN = " Select 'CP' AS DocType, B.FromDocDtlKey, A.DocNo, A.DocDate, B.Rate, B.Qty, B.FOCQty, "
                             + " B.UOM  From CP A, CPDTL B Where "
                             + " A.DocKey = B.DocKey AND A.Cancelled = 'F' AND B.FromDocType = 'PO' AND B.FromDocNo Is not null AND "
                             + " B.FromDocDtlKey is not null AND "
                             + " B.FromDocDtlKey In (SELECT * FROM LIST(@dtlList)) AND B.FullTransferOption is null";

                        // for XP
                        string SQL_DN = " Select 'XP' AS DocType, B.FromDocDtlKey, A.DocNo, A.DocDate, B.Rate, B.Qty, B.FOCQty, "
                             + " B.UOM  From XP A, XPDTL B Where "
                             + " A.DocKey = B.DocKey AND A.Cancelled = 'F' AND B.FromDocType = 'PO' AND B.FromDocNo Is not null AND "
                             + " B.FromDocDtlKey is not null AND "
                             + " B.FromDocDtlKey In (SELECT * FROM LIST(@dtlList)) AND B.FullTransferOption is null";

                        // create db command to query records regarding partial transfers.
                        SqlCommand DOcmd = new SqlCommand();
                        // One command per follow-up document table, all on one connection. It is
                        // never opened here, so each SqlDataAdapter.Fill opens and closes it by
                        // itself.
                        SqlCommand INVcmd = new SqlCommand();
                        SqlCommand CNcmd = new SqlCommand();
                        SqlCommand DNcmd = new SqlCommand();

                        DOcmd.Connection = sqlConn;
                        INVcmd.Connection = sqlConn;
                        CNcmd.Connection = sqlConn;
                        DNcmd.Connection = sqlConn;

                        DOcmd.CommandText = SQL_DO;
                        INVcmd.CommandText = SQL_INV;
                        CNcmd.CommandText = SQL_CN;
                        DNcmd.CommandText = SQL_DN;

                        DOcmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                        INVcmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                        CNcmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                        DNcmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                        
                        // The whole key list is bound as one string parameter and handed to LIST
                        // in each query, so the keys are not placed in the SQL text.
                        DOcmd.Parameters.AddWithValue("@dtlList", temp);
                        INVcmd.Parameters.AddWithValue("@dtlList", temp);
                        CNcmd.Parameters.AddWithValue("@dtlList", temp);
                        DNcmd.Parameters.AddWithValue("@dtlList", temp);

                        SqlDataAdapter DoAdapter = new SqlDataAdapter(DOcmd);
                        SqlDataAdapter INVAdapter = new SqlDataAdapter(INVcmd);
                        SqlDataAdapter CNAdapter = new SqlDataAdapter(CNcmd);
                        SqlDataAdapter DNAdapter = new SqlDataAdapter(DNcmd);

                        // All four results go into one table. The first fill creates the columns,
                        // and the literal DocType column tells the sources apart.
                        DoAdapter.Fill(itsTransferedTo);
                        INVAdapter.Fill(itsTransferedTo);
                        CNAdapter.Fill(itsTransferedTo);
                        DNAdapter.Fill(itsTransferedTo);

                        // Qty2 is added after the fills. It stays null on rows whose PO line has
                        // Rate zero.
                        if (!itsTransferedTo.Columns.Contains("Qty2"))
                        {
                            DataColumn qty2Col = new DataColumn("Qty2", typeof(decimal));
                            itsTransferedTo.Columns.Add(qty2Col);
                        }

                        if (itsTransferedTo.Rows.Count > 0)
                        {
                            foreach (DataRow row in itsTransferedTo.Rows)
                            {
                                decimal FromDocDtlKey = CYDETOR.Data.Convert.ToDecimal(row["FromDocDtlKey"]);
                                // Finds the PO line that this row came from. It exists because
                                // FromDocDtlKey was limited to keys taken from Detail.
                                decimal detailRate = CYDETOR.Data.Convert.ToDecimal(dtlTable.Select("DtlKey = " + FromDocDtlKey.ToString(), "", DataViewRowState.CurrentRows)[0]["Rate"]);
                                
                                decimal docRate = CYDETOR.Data.Convert.ToDecimal(row["Rate"]);
                                decimal docQty = CYDETOR.Data.Convert.ToDecimal(row["Qty"]);

                                if (detailRate != decimal.Zero)
                                {
                                    // Converts the taken quantity to the PO line's unit: Qty times
                                    // its own Rate gives smallest units, which are then divided by
                                    // the PO line's Rate. For example, Qty 3 at Rate 4 is 12
                                    // smallest units, which is 1 on a PO line with Rate 12. The
                                    // result is rounded by the quantity decimal setting.
                                    row["Qty2"] = myDecimalSetting.RoundQuantity(((docQty * docRate) / detailRate));
                                }
                            }
                        }

                        // The first call adds the table and relates Detail.DtlKey to FromDocDtlKey
                        // without constraints. Later calls keep the existing table and relation
                        // and replace only the rows.
                        if (!newDS.Tables.Contains("PartialTransferToTable"))
                        {
                            newDS.Tables.Add(itsTransferedTo);
                            DataRelation newRel = new DataRelation("Detail_PartialTransferToTable", newDS.Tables["Detail"].Columns["DtlKey"], itsTransferedTo.Columns["FromDocDtlKey"], false);
                            newDS.Relations.Add(newRel);
                        }
                        else
                        {
                            newDS.Tables["PartialTransferToTable"].Clear();
                            foreach (DataRow row in itsTransferedTo.Rows)
                            {
                                newDS.Tables["PartialTransferToTable"].ImportRow(row);
                            }
                        }
                    }
                }
                catch (SqlException ex)
                {
                    // The error is reported and then rethrown to the search that called this
                    // method.
                    DataError.HandleSqlException(ex);
                    throw;
                }
                finally
                {

                    // close and dispose after use.
                    sqlConn.Close();
                    // Closing in finally releases the connection even when a fill throws.
                    sqlConn.Dispose();
                }
            }
            /// <summary>
            /// Keeps only the comma-separated entries that parse as a long and joins them again, so
            /// only numbers reach the IN lists. For example, " 12, x,7" gives "12,7". Null or empty
            /// input is returned unchanged.
            /// </summary>
            private static string ToKeyList(string keys)
            {
                if (string.IsNullOrEmpty(keys))
                    return keys;
                List<string> result = new List<string>();
                foreach (string key in keys.Split(','))
                {
                    long value;
                    if (long.TryParse(key.Trim(), out value))
                        result.Add(value.ToString());
                }
                return string.Join(",", result.ToArray());
            }
            protected override DataSet LoadOutStandingDocumentListingReportData(string docKeys, string dtlKeys, 
                PurchaseOrderOutStandingReportingCriteria criteria)
            {
                SqlConnection connection = new SqlConnection(myDBSetting.ConnectionString);

                string sqlMaster = " Select A.* from vPurchaseOrder A where A.ToDocKey is null And A.DocKey IN ({0})";

                string sqlMasterGR = " Select A.*, B.DocDate as ToDocDate, B.DocNo as ToDocNo from vPurchaseOrder A " +
                    " LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Area " +
                    " ON (Creditor.AreaCode=Area.AreaCode), GR B" +
                    " Where A.ToDocKey = B.DocKey and A.DocKey IN ({0}) ";

                string sqlMasterINV = " Select A.*, B.DocDate as ToDocDate, B.DocNo as ToDocNo from vPurchaseOrder A " +
                    " LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Area " +
                    " ON (Creditor.AreaCode=Area.AreaCode), PI B" +
                    " Where A.ToDocKey = B.DocKey and A.DocKey IN ({0}) ";

                string sqlMasterCN = " Select A.*, B.DocDate as ToDocDate, B.DocNo as ToDocNo from vPurchaseOrder A " +
                    " LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Area " +
                    " ON (Creditor.AreaCode=Area.AreaCode), CP B" +
                    " Where A.ToDocKey = B.DocKey and A.DocKey IN ({0}) ";

                string sqlMasterDN = " Select A.*, B.DocDate as ToDocDate, B.DocNo as ToDocNo from vPurchaseOrder A " +
                    " LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Area " +
                    " ON (Creditor.AreaCode=Area.AreaCode), XP B" +
                    " Where A.ToDocKey = B.DocKey and A.DocKey IN ({0}) ";

                // Outstanding layout: only lines with ordinary or FOC quantity left, ordered by
                // Seq, with the same remaining columns the search computes.
                string sqlDtl = " SELECT *, (COALESCE(SmallestQty, 0) - COALESCE(TransferedQty, 0)) As RemainingSmallestQty, " +
                                " ((COALESCE(SmallestQty, 0) - COALESCE(TransferedQty, 0)) / COALESCE(Rate, 1)) As RemainingQty, " +
                                " (COALESCE(FOCQty, 0) - COALESCE(FOCTransferedQty, 0)) As FOCRemainingQty " +
                                " FROM vPurchaseOrderDetail WHERE " +
                                " Transferable = 'T' and " +
                                " ((COALESCE(SmallestQty, 0) - COALESCE(TransferedQty, 0)) > 0 " +
                                " or (COALESCE(FOCQty, 0) - COALESCE(FOCTransferedQty, 0)) > 0) AND " +
                                " DtlKey IN ({0}) " +
                                " ORDER BY Seq";

                if (criteria.OutStandingPurchaseOrderPrintOption == PurchaseOrderOutStandingReportingCriteria.PrintOption.Compeleted)
                {
                    sqlDtl = " SELECT d.*, (COALESCE(d.SmallestQty, 0) - COALESCE(d.TransferedQty, 0)) As RemainingSmallestQty, " +
                                " ((COALESCE(d.SmallestQty, 0) - COALESCE(d.TransferedQty, 0)) / COALESCE(d.Rate, 1)) As RemainingQty, " +
                                " (COALESCE(d.FOCQty, 0) - COALESCE(d.FOCTransferedQty, 0)) As FOCRemainingQty " +
                                " FROM vPurchaseOrderDetail d LEFT OUTER JOIN vPurchaseOrder m ON m.DocKey=d.DocKey WHERE " +
                                " d.Transferable = 'T' and " +
                                " (COALESCE(d.TransferedQty, 0) > 0 " +
                                " or COALESCE(d.FOCTransferedQty, 0) > 0 or m.ToDocType IS NOT NULL) AND " +
                                " d.DtlKey IN ({0}) " +
                                " ORDER BY Seq";
                }

                // Both key lists are cleaned before they are formatted into the SQL text.
                docKeys = ToKeyList(docKeys);
                dtlKeys = ToKeyList(dtlKeys);
                sqlDtl = string.Format(sqlDtl, dtlKeys);
                sqlMaster = string.Format(sqlMaster, docKeys);
                sqlMasterGR = string.Format(sqlMasterGR, docKeys);
                sqlMasterINV = string.Format(sqlMasterINV, docKeys);
                sqlMasterCN = string.Format(sqlMasterCN, docKeys);
                sqlMasterDN = string.Format(sqlMasterDN, docKeys);

                try
                {
                    DataSet itsDataSet = new DataSet();
                    SqlCommand itsCommand = new SqlCommand();
                    SqlCommand itsCommandGR = new SqlCommand();
                    SqlCommand itsCommandINV = new SqlCommand();
                    SqlCommand itsCommandCN = new SqlCommand();
                    SqlCommand itsCommandDN = new SqlCommand();
                    SqlCommand itsCommand2 = new SqlCommand();

                    // All six commands share one connection, which each Fill opens and closes
                    // because it is never opened here.
                    itsCommand.Connection = connection;
                    itsCommandGR.Connection = connection;
                    itsCommandINV.Connection = connection;
                    itsCommandCN.Connection = connection;
                    itsCommandDN.Connection = connection;
                    itsCommand2.Connection = connection;

                    itsCommand.CommandText = sqlMaster;
                    itsCommandGR.CommandText = sqlMasterGR;
                    itsCommandINV.CommandText = sqlMasterINV;
                    itsCommandCN.CommandText = sqlMasterCN;
                    itsCommandDN.CommandText = sqlMasterDN;

                    itsCommand2.CommandText = sqlDtl;

                    itsCommand.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                    itsCommandGR.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                    itsCommandINV.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                    itsCommandCN.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                    itsCommandDN.CommandTimeout = myGeneralSetting.SearchCommandTimeout;

                    itsCommand2.CommandTimeout = myGeneralSetting.SearchCommandTimeout;

                    SqlDataAdapter itsAdapter = new SqlDataAdapter(itsCommand);
                    SqlDataAdapter itsAdapterGR = new SqlDataAdapter(itsCommandGR);
                    SqlDataAdapter itsAdapterINV = new SqlDataAdapter(itsCommandINV);
                    SqlDataAdapter itsAdapterCN = new SqlDataAdapter(itsCommandCN);
                    SqlDataAdapter itsAdapterDN = new SqlDataAdapter(itsCommandDN);

                    SqlDataAdapter itsDtlAdapter = new SqlDataAdapter(itsCommand2);

                    itsAdapter.Fill(itsDataSet, "Master");
                    itsAdapterGR.Fill(itsDataSet, "Master");
                    itsAdapterINV.Fill(itsDataSet, "Master");
                    itsAdapterCN.Fill(itsDataSet, "Master");
                    itsAdapterDN.Fill(itsDataSet, "Master");
                    // Detail is filled last, in Seq order as the query returns it.
                    itsDtlAdapter.Fill(itsDataSet, "Detail");

                    // Keys are set only after all fills, so both tables can then be searched by
                    // DocKey and DtlKey.
                    if (itsDataSet.Tables["Master"].PrimaryKey.Length == 0)
                        itsDataSet.Tables["Master"].PrimaryKey = new DataColumn[] { itsDataSet.Tables["Master"].Columns["DocKey"] };

                    if (itsDataSet.Tables["Detail"].PrimaryKey.Length == 0)
                        itsDataSet.Tables["Detail"].PrimaryKey = new DataColumn[] { itsDataSet.Tables["Detail"].Columns["DtlKey"] };

                    return itsDataSet;
                }
                catch (SqlException ex)
                {
                    // The error is reported and then rethrown, so the caller's print or preview
                    // stops.
                    DataError.HandleSqlException(ex);
                    throw;
                }
                finally
                {
                    // The connection is closed whether the fills succeed or fail.
                    connection.Close();
                    connection.Dispose();
                }
            }
            /// <summary>
            /// Sample data for the report designer, with no criteria applied. It takes the first
            /// eight vPurchaseOrder rows and the outstanding lines of the first eight DocKeys.
            /// </summary>
            protected override DataSet LoadOutStandingDocumentListingReportDesignerData()
            {
                SqlConnection connection = new SqlConnection(myDBSetting.ConnectionString);

                string sqlMaster = " SELECT Top 8 *  FROM  vPurchaseOrder";

                // Uses the same remaining columns as the outstanding listing, so a layout designed
                // on this data matches the printed one.
                string sqlDtl = "SELECT *, (COALESCE(SmallestQty, 0) - COALESCE(TransferedQty, 0)) As RemainingSmallestQty, " +
                                " ((COALESCE(SmallestQty, 0) - COALESCE(TransferedQty, 0)) / COALESCE(Rate, 1)) As RemainingQty, " +
                                " (COALESCE(FOCQty, 0) - COALESCE(FOCTransferedQty, 0)) As FOCRemainingQty " +
                                " FROM vPurchaseOrderDetail WHERE " +
                                " Transferable = 'T' and " +
                                " ((COALESCE(SmallestQty, 0) - COALESCE(TransferedQty, 0)) > 0 " +
                                " or (COALESCE(FOCQty, 0) - COALESCE(FOCTransferedQty, 0)) > 0) AND " +
                                " DocKey IN (SELECT TOP 8 DocKey FROM vPurchaseOrder) ORDER BY DocKey, Seq";

                try
                {
                    DataSet itsDataSet = new DataSet();
                    SqlCommand itsCommand = new SqlCommand();
                    SqlCommand itsCommand2 = new SqlCommand();

                    itsCommand.Connection = connection;
                    itsCommand2.Connection = connection;

                    itsCommand.CommandText = sqlMaster;
                    itsCommand2.CommandText = sqlDtl;

                    itsCommand.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                    itsCommand2.CommandTimeout = myGeneralSetting.SearchCommandTimeout;

                    SqlDataAdapter itsAdapter = new SqlDataAdapter(itsCommand);
                    SqlDataAdapter itsDtlAdapter = new SqlDataAdapter(itsCommand2);

                    itsAdapter.Fill(itsDataSet, "Master");
                    itsDtlAdapter.Fill(itsDataSet, "Detail");

                    if (itsDataSet.Tables["Master"].PrimaryKey.Length == 0)
                        itsDataSet.Tables["Master"].PrimaryKey = new DataColumn[] { itsDataSet.Tables["Master"].Columns["DocKey"] };

                    if (itsDataSet.Tables["Detail"].PrimaryKey.Length == 0)
                        itsDataSet.Tables["Detail"].PrimaryKey = new DataColumn[] { itsDataSet.Tables["Detail"].Columns["DtlKey"] };

                    return itsDataSet;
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
            #endregion
            #region Common SQL
            protected string GetWhereSQL(PurchaseOrderOutStandingReportingCriteria reportingCriteria, SqlCommand cmd)
            {
                SearchCriteria c = new SearchCriteria();
                c.AddFilter(reportingCriteria.AgentFilter);
                c.AddFilter(reportingCriteria.CurrencyFilter);
                c.AddFilter(reportingCriteria.CreditorFilter);
                c.AddFilter(reportingCriteria.DocumentFilter);
                c.AddFilter(reportingCriteria.AreaFilter);
                c.AddFilter(reportingCriteria.CreditorTypeFilter);                
                c.AddFilter(reportingCriteria.ItemCodeFilter);
                c.AddFilter(reportingCriteria.ItemGroupFilter);
                c.AddFilter(reportingCriteria.ItemTypeFilter);
                c.AddFilter(reportingCriteria.LocationFilter);
                c.AddFilter(reportingCriteria.ProjecNoFilter);
                c.AddFilter(reportingCriteria.DeptNoFilter);
                c.AddFilter(reportingCriteria.DeliveryDateFilter);
                c.MatchAll = true;
                string result = c.BuildSQL(cmd);

                if (reportingCriteria.FromDate != DateTime.MinValue)
                {
                    // The AND is needed only when the text already holds a condition.
                    if (result != "")
                        result += " AND PO.DocDate >= @DocDate1 ";
                    else
                        result += " PO.DocDate >= @DocDate1 ";
                    cmd.Parameters.AddWithValue("@DocDate1", reportingCriteria.FromDate);
                }

                // The upper bound is inclusive, like the lower one.
                if (reportingCriteria.ToDate != DateTime.MinValue)
                {
                    if (result != "")
                        result += " AND PO.DocDate <= @DocDate2 ";
                    else
                        result += " PO.DocDate <= @DocDate2 ";
                    cmd.Parameters.AddWithValue("@DocDate2", reportingCriteria.ToDate);
                }

                return result;
            }
            #endregion

        }
        #endregion

        /// <summary>
        /// Empty in this class; the SQL subclass supplies the search.
        /// </summary>
        public virtual void BasicSearch(PurchaseOrderOutStandingReportingCriteria criteria, string columnName,
            DataSet newDS, string chkEditColumnName)
        {
        }

        /// <summary>
        /// Empty in this class; the SQL subclass fills Master and Detail with open orders.
        /// </summary>
        public virtual void OutStandingBasicSearch(PurchaseOrderOutStandingReportingCriteria criteria, string columnName,
            DataSet newDS, string chkEditColumnName)
        {
        }

        /// <summary>
        /// Empty in this class; the SQL subclass fills Master and Detail with finished orders.
        /// </summary>
        public virtual void CompletedBasicSearch(PurchaseOrderOutStandingReportingCriteria criteria, string columnName,
            DataSet newDS, string chkEditColumnName)
        {
        }

        /// <summary>
        /// Returns null in this class; the SQL subclass loads the picked rows.
        /// </summary>
        protected virtual DataSet LoadOutStandingDocumentListingReportData(string docKeys, string dtlKeys,
            PurchaseOrderOutStandingReportingCriteria criteria)
        {
            return null;
        }

        /// <summary>
        /// Returns null in this class; the SQL subclass loads the sample rows.
        /// </summary>
        protected virtual DataSet LoadOutStandingDocumentListingReportDesignerData()
        {
            return null;
        }
    
        /// <summary>
        /// Settings file name used for this report's options.
        /// </summary>
        protected override string GetReportOptionFilename()
        {
            return "OutstandingPurchaseOrderReportOption.setting";
        }
        
        /// <summary>
        /// Turns a DataSet whose first two tables are master and detail into the report DataSet. It
        /// adds a one-row Report Option table and grouping and sorting columns, zeroes the
        /// remaining quantities of transferred orders, adds transfer status, and relates master to
        /// detail.
        /// </summary>
        private DocumentReportDataSet PreparingDocumentListingReportDataSet(
            DataSet dsReportData,
            PurchaseOrderOutStandingReportingCriteria criteria,
            string dataName)
        {
          
            DocumentReportDataSet dataSet = new DocumentReportDataSet(myDBSetting, dataName, "Purchase Order Master", "Purchase Order Detail");
            // Tables 0 and 1 are copied, so the caller's DataSet is not touched when columns are
            // added and values are zeroed below.
            dataSet.Tables.Add(dsReportData.Tables[0].Copy());
            dataSet.Tables.Add(dsReportData.Tables[1].Copy());

            // One-row table that describes the print request for the layout: the readable
            // criteria, grouping, sorting, print option, date range and the filter type text of
            // seven filters.
            DataTable dtReportOption = new DataTable("Report Option");
            dtReportOption.Columns.Add("Criteria", typeof(string));
            dtReportOption.Columns.Add("ShowCriteria", typeof(string));
            dtReportOption.Columns.Add("GroupBy", typeof(string));
            dtReportOption.Columns.Add("SortBy", typeof(string));
            dtReportOption.Columns.Add("PrintOption", typeof(string));
            dtReportOption.Columns.Add("FromDate", typeof(DateTime));
            dtReportOption.Columns.Add("ToDate", typeof(DateTime));
            dtReportOption.Columns.Add("DocumentFilterTypeString", typeof(string));
            dtReportOption.Columns.Add("CreditorFilterTypeString", typeof(string));
            dtReportOption.Columns.Add("CreditorTypeFilterTypeString", typeof(string));
            dtReportOption.Columns.Add("PurchaseAgentFilterTypeString", typeof(string));
            dtReportOption.Columns.Add("CurrencyFilterTypeString", typeof(string));
            dtReportOption.Columns.Add("AreaFilterTypeString", typeof(string));            
            dtReportOption.Columns.Add("PurchaseLocationFilterTypeString", typeof(string));          

            // A null criteria is replaced by a default one, so the option row below can still be
            // filled.
            if (criteria == null)
                criteria = new PurchaseOrderOutStandingReportingCriteria();
            DataRow row = dtReportOption.NewRow();
            row["Criteria"] = criteria.ReadableText;
            row["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";
            row["GroupBy"] = criteria.GroupBy;
            row["SortBy"] = criteria.SortBy;
            
            // Completed orders get a fixed title. Any other option uses OutStandingReportStyle.
            if( criteria.OutStandingPurchaseOrderPrintOption==PurchaseOrderOutStandingReportingCriteria.PrintOption.Compeleted )
                row["PrintOption"] = "Completed Purchase Order";
            else
                row["PrintOption"] = PurchaseOrderOutstandingReportCommand.OutStandingReportStyle;            
            
            // Unset dates are stored as they come from criteria, as DateTime.MinValue.
            row["FromDate"] = criteria.FromDate;
            row["ToDate"] = criteria.ToDate;
            row["DocumentFilterTypeString"] = criteria.DocumentFilter.ToFilterTypeString();
            row["CreditorFilterTypeString"] = criteria.CreditorFilter.ToFilterTypeString();
            row["CreditorTypeFilterTypeString"] = criteria.CreditorTypeFilter.ToFilterTypeString();
            row["PurchaseAgentFilterTypeString"] = criteria.AgentFilter.ToFilterTypeString();
            row["CurrencyFilterTypeString"] = criteria.CurrencyFilter.ToFilterTypeString();
            row["AreaFilterTypeString"] = criteria.AreaFilter.ToFilterTypeString();            
            row["PurchaseLocationFilterTypeString"] = criteria.PurchaseLocationFilter.ToFilterTypeString();
            // The row is added before the table joins the report DataSet.
            dtReportOption.Rows.Add(row);
            dataSet.Tables.Add(dtReportOption);

            // Columns the layout groups and sorts on. They are filled per row below and stay null
            // for options not handled.
            dataSet.Tables[0].Columns.Add("GroupID", typeof(string));
            dataSet.Tables[0].Columns.Add("GroupIDDisplay", typeof(string));
            dataSet.Tables[0].Columns.Add("GroupIDName", typeof(string));
            dataSet.Tables[0].Columns.Add("GroupIDDescription", typeof(string));
            dataSet.Tables[0].Columns.Add("SortID", typeof(string));

            foreach (DataRow masterRow in dataSet.Tables[0].Rows)
            {
                // SortID for Date uses yyyyMMdd so that text order matches date order. The other
                // options copy the document number, creditor code or creditor name.
                if (criteria.SortBy == DetailListingSortByOption.Date)
                    masterRow["SortID"] = CYDETOR.Data.Convert.ToDateTime(masterRow["DocDate"]).ToString("yyyyMMdd");
                else if (criteria.SortBy == DetailListingSortByOption.DocumentNo)
                    masterRow["SortID"] = masterRow["DocNo"].ToString();
                else if (criteria.SortBy == DetailListingSortByOption.CreditorCode)
                    masterRow["SortID"] = masterRow["CreditorCode"].ToString();
                else if (criteria.SortBy == DetailListingSortByOption.CreditorName)
                    masterRow["SortID"] = masterRow["CreditorName"].ToString();

                // For Date grouping, GroupID puts the year first so groups fall in date order,
                // while GroupIDDisplay shows the day first.
                if (criteria.GroupBy == DetailListingGroupByOption.Date)
                {
                    DateTime docDate = CYDETOR.Data.Convert.ToDateTime(masterRow["DocDate"]);
                    masterRow["GroupID"] = docDate.ToString("yyyy/MM/dd");
                    masterRow["GroupIDDisplay"] = docDate.ToString("dd/MM/yyyy");
                    masterRow["GroupIDName"] = Localizer.GetString(PurchaseOrderOutstandingReportStringId.Date);
                    masterRow["GroupIDDescription"] = Localizer.GetString(PurchaseOrderOutstandingReportStringId.GroupBy, docDate.ToString("dd/MM/yyyy"));
                    masterRow.EndEdit();
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.Month)
                {
                    DateTime docDate = CYDETOR.Data.Convert.ToDateTime(masterRow["DocDate"]);
                    // yyyyMM keeps the same month of different years apart and in order. The
                    // display uses the month name and year.
                    masterRow["GroupID"] = docDate.ToString("yyyyMM");
                    masterRow["GroupIDDisplay"] = CYDETOR.Misc.Utils.NumberToMonth(docDate.Month) + " " + docDate.Year.ToString();
                    masterRow["GroupIDName"] = Localizer.GetString(PurchaseOrderOutstandingReportStringId.Month);
                    masterRow["GroupIDDescription"] = Localizer.GetString(PurchaseOrderOutstandingReportStringId.GroupBy2, CYDETOR.Misc.Utils.NumberToMonth(docDate.Month), docDate.Year.ToString());
                    masterRow.EndEdit();
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.Year)
                {
                    DateTime docDate = CYDETOR.Data.Convert.ToDateTime(masterRow["DocDate"]);
                    // The year text serves as both key and display.
                    masterRow["GroupID"] = docDate.Year.ToString();
                    masterRow["GroupIDDisplay"] = masterRow["GroupID"];
                    masterRow["GroupIDName"] = Localizer.GetString(PurchaseOrderOutstandingReportStringId.Year);
                    masterRow["GroupIDDescription"] = Localizer.GetString(PurchaseOrderOutstandingReportStringId.GroupBy, docDate.Year.ToString());
                    masterRow.EndEdit();
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.CreditorCode)
                {
                    // Code-based groups use the code itself as key and display, with the matching
                    // name or description as GroupIDDescription.
                    masterRow["GroupID"] = masterRow["CreditorCode"];
                    masterRow["GroupIDDisplay"] = masterRow["GroupID"];
                    masterRow["GroupIDName"] = Localizer.GetString(PurchaseOrderOutstandingReportStringId.CreditorCode);
                    masterRow["GroupIDDescription"] = masterRow["CreditorName"].ToString();
                    masterRow.EndEdit();
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.Currency)
                {
                    // Currency groups are keyed by code and described by CurrencyWord.
                    masterRow["GroupID"] = masterRow["CurrencyCode"];
                    masterRow["GroupIDDisplay"] = masterRow["GroupID"];
                    masterRow["GroupIDName"] = Localizer.GetString(PurchaseOrderOutstandingReportStringId.Currency);
                    masterRow["GroupIDDescription"] = masterRow["CurrencyWord"].ToString();
                    masterRow.EndEdit();
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.Agent)
                {
                    // Agent groups are keyed by PurchaseAgent and described by its description
                    // column.
                    masterRow["GroupID"] = masterRow["PurchaseAgent"];
                    masterRow["GroupIDDisplay"] = masterRow["GroupID"];
                    masterRow["GroupIDName"] = Localizer.GetString(PurchaseOrderOutstandingReportStringId.PurchaseAgent);
                    masterRow["GroupIDDescription"] = masterRow["PurchaseAgentDescription"].ToString();
                    masterRow.EndEdit();
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.CreditorType)
                {
                    // Creditor type groups are keyed by type and described by its description
                    // column.
                    masterRow["GroupID"] = masterRow["CreditorType"];
                    masterRow["GroupIDDisplay"] = masterRow["GroupID"];
                    masterRow["GroupIDName"] = Localizer.GetString(PurchaseOrderOutstandingReportStringId.CreditorType);
                    masterRow["GroupIDDescription"] = masterRow["CreditorTypeDescription"].ToString();
                    masterRow.EndEdit();
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.Area)
                {
                    // Area groups use the creditor's area code and area description.
                    masterRow["GroupID"] = masterRow["CreditorAreaCode"];
                    masterRow["GroupIDDisplay"] = masterRow["GroupID"];
                    masterRow["GroupIDName"] = Localizer.GetString(PurchaseOrderOutstandingReportStringId.AreaCode);
                    masterRow["GroupIDDescription"] = masterRow["CreditorAreaDescription"].ToString();
                    masterRow.EndEdit();
                }
            }

            // Orders marked as transferred have nothing left, so their lines print zero remaining
            // quantities whatever figures are stored.
            foreach (DataRow transferredRow in dataSet.Tables["Master"].Select("ToDocType is not null"))
            {
                foreach (DataRow detailRow in dataSet.Tables["Detail"].Select("DocKey = " + transferredRow["DocKey"].ToString()))
                {
                    detailRow["RemainingSmallestQty"] = 0;
                    detailRow["RemainingQty"] = 0;
                    detailRow["FOCRemainingQty"] = 0;
                }
            }

            // Adds transfer status for PO documents to the report DataSet.
            PurchaseReportHelper helper = new PurchaseReportHelper(dataSet, myDBSetting);
            helper.GenerateTransferToStatus("PO");

            // Relates Master to Detail by DocKey without creating constraints.
            DataRelation masterDetailRelation = new DataRelation("MasterDetailRelation",
                dataSet.Tables["Master"].Columns["DocKey"],
                dataSet.Tables["Detail"].Columns["DocKey"],
                false);
            dataSet.Relations.Add(masterDetailRelation);
            // Called after all tables and the relation are in place.
            dataSet.AddDefaultTables();

            return dataSet;
        }

        /// <summary>
        /// Loads the picked orders and lines through the SQL subclass and shapes them under the
        /// listing data name.
        /// </summary>
        public object GetOutStandingDocumentListingReportDataSource(string dockeys, string dtlkeys, PurchaseOrderOutStandingReportingCriteria criteria)
        {
            DataSet dsReportData = LoadOutStandingDocumentListingReportData(dockeys, dtlkeys, criteria);
                        
            return PreparingDocumentListingReportDataSet(dsReportData, 
                criteria,
                PurchaseOrderOutstandingReportCommand.OutStandingListingStyleReportType);
        }

        /// <summary>
        /// Applies the same shaping as the listing, but to the sample rows used for designing the
        /// report.
        /// </summary>
        public object GetOutStandingDocumentListingReportDesignerDataSource(PurchaseOrderOutStandingReportingCriteria criteria)
        {
            DataSet dsReportData = LoadOutStandingDocumentListingReportDesignerData();
            return PreparingDocumentListingReportDataSet(dsReportData,
                criteria,
                PurchaseOrderOutstandingReportCommand.OutStandingListingStyleReportType);
        }

        #region Print/Preview       
        /// <summary>
        /// Prints the listing for the picked keys. The data source is rebuilt only when the DocKey
        /// list, group option, sort option or show-criteria flag differs from the last build;
        /// dtlkeys and the other criteria are not compared.
        /// </summary>
        public void PrintOutstandingListing(
            string dockeys,
            string dtlkeys,
            PurchaseOrderOutStandingReportingCriteria criteria,
            bool isDefaultReport)
        {
            // string.Compare with ignoreCase false compares the key lists case-sensitively, and
            // any difference forces a rebuild.
            if (string.Compare(this.oldDocKeyList, dockeys, false) != 0 ||
                this.oldGroupBy != criteria.GroupBy ||
                this.oldSortBy != criteria.SortBy ||
                this.oldShowCriteria != criteria.IsShowCriteria)
            {
                this.oldDataSource = GetOutStandingDocumentListingReportDataSource(dockeys, dtlkeys, criteria);
                // The cached values are updated only after the data source is built, so a build
                // that throws leaves the previous ones in place.
                this.oldDocKeyList = dockeys;
                this.oldGroupBy = criteria.GroupBy;
                this.oldSortBy = criteria.SortBy;
                this.oldShowCriteria = criteria.IsShowCriteria;
            }

            // The localized title, two report codes and the readable criteria go to ReportTool
            // with the data.
            ReportInfo info = new ReportInfo(Localizer.GetString(PurchaseOrderString.OutstandingPurchaseOrderListing),
                "INV_PURCHASE_PO_OUTLIST_REPORT_PRINT",
                "INV_PURCHASE_PO_OUTLIST_REPORT_EXPORT", criteria.ReadableText);
            ReportTool.PrintReport(PurchaseOrderOutstandingReportCommand.OutStandingReportStyle,
                this.oldDataSource,
                myDBSetting,
                isDefaultReport,
                this.ReportOption,
                info);
        }

        /// <summary>
        /// Runs the same cache check as PrintOutstandingListing, then shows a preview instead of
        /// printing.
        /// </summary>
        public void PreviewOutstandingListing(
            string dockeys,
            string dtlkeys,
            PurchaseOrderOutStandingReportingCriteria criteria,
            bool isDefaultReport)
        {
            // Uses the same four comparisons as printing, so a print and a preview of one request
            // share the cached data source.
            if (string.Compare(this.oldDocKeyList, dockeys, false) != 0 ||
                this.oldGroupBy != criteria.GroupBy ||
                this.oldSortBy != criteria.SortBy ||
                this.oldShowCriteria != criteria.IsShowCriteria)
            {
                this.oldDataSource = GetOutStandingDocumentListingReportDataSource(dockeys, dtlkeys, criteria);
                this.oldDocKeyList = dockeys;
                this.oldGroupBy = criteria.GroupBy;
                this.oldSortBy = criteria.SortBy;
                this.oldShowCriteria = criteria.IsShowCriteria;
            }

            ReportInfo info = new ReportInfo(Localizer.GetString(PurchaseOrderString.OutstandingPurchaseOrderListing),
                "INV_PURCHASE_PO_OUTLIST_REPORT_PRINT",
                "INV_PURCHASE_PO_OUTLIST_REPORT_EXPORT", criteria.ReadableText);
            // Passes the same style, cached data, options and info as printing, plus the extra
            // false argument PreviewReport takes.
            ReportTool.PreviewReport(PurchaseOrderOutstandingReportCommand.OutStandingReportStyle,
                this.oldDataSource,
                myDBSetting,
                isDefaultReport,
                false,
                this.ReportOption,
                info);
        }
        #endregion
    }
}
