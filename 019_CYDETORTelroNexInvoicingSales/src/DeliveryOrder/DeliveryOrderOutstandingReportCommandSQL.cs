/*
 * Builds delivery order search results and listing report data by running SQL Server queries
 * against the DO and DODTL tables and filling ADO.NET data sets. BasicSearch picks the outstanding
 * or the completed search path from the print option. Each path fills the caller's master and
 * detail tables, puts back earlier check marks, sets the view sort and then attaches child tables.
 * Those child tables list the IV, CS and DR documents that lines or whole orders were transferred
 * to. The completed path also swaps the transferred and remaining figures of orders transferred as
 * a whole. Two loaders build new data sets for the listing report and for its sample data.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using System.Data;
using DevExpress.XtraReports;
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.Invoicing.Sales.DeliveryOrder
{
    /// <summary>
    /// SQL Server form of the report command. myDBSetting, MasterTableName and DetailTableName come
    /// from the base class. Each method opens its own connection and closes it in a finally block.
    /// </summary>
    public class DeliveryOrderOutstandingReportCommandSQL : DeliveryOrderOutstandingReportCommand
    {
        #region IDeliveryOrderOutstandingReportCommand Members

        #region SearchPanel
        /// <summary>
        /// Entry point for the search panel. Any print option other than Outstanding takes the
        /// completed path.
        /// </summary>
        public override void BasicSearch(DeliveryOrderOutStandingReportingCriteria criteria, string columnNames, DataSet newDS, string chkEditColumnName)
        {
            // Reset to empty at the start of every search, before either path runs.
            this.oldDocKeyList = "";

            if (criteria.OutStandingDeliveryOrderPrintOption == DeliveryOrderOutStandingReportingCriteria.PrintOption.Outstanding)
            {
                OutStandingBasicSearch(criteria, columnNames, newDS, chkEditColumnName);
            }
            else
                CompletedBasicSearch(criteria, columnNames, newDS, chkEditColumnName);
        }
        /// <summary>
        /// Fills the master table with orders that still have quantity left to transfer and fills
        /// the detail table with their open lines, then adds the partial transfer table. The
        /// caller's data set must already hold tables named by MasterTableName and DetailTableName.
        /// </summary>
        public override void OutStandingBasicSearch(DeliveryOrderOutStandingReportingCriteria criteria, string columnNames, DataSet newDS, string chkEditColumnName)
        {
            DataTable mastertable = newDS.Tables[MasterTableName];
            DataTable detailTable = newDS.Tables[DetailTableName];

            // Each requested column gets the DO alias, because the query joins several tables that
            // could share names. Example: "DocNo, RemainingAmt, DebtorName" becomes
            // "DO.DocNo,DO.DebtorName".
            string[] newColumns = columnNames.Split(',');
            columnNames = "";

            foreach (string s in newColumns)
            {
                string s1 = s.Trim();
                // These two names are dropped. BranchName is selected from the Branch join in the
                // query text, and this query does not select RemainingAmt.
                if (s1 != "RemainingAmt" && s1 != "BranchName")
                    columnNames += s1.Replace(s1, "DO." + s1 + ",");
            }
            // Drops the comma left after the last column.
            if (columnNames.EndsWith(","))
                columnNames = columnNames.Remove(columnNames.Length - 1, 1);

            columnNames = columnNames.Trim();

            string whereSQL = @" SELECT DISTINCT {0}, DO.NetTotal,  DO.ToDocKey, DO.ToDocType, DO.DocKey, Branch.BranchName " +
                @" FROM DO " +
                       @" INNER JOIN DODTL DODTL on DO.DocKey = DODTL.DocKey " +
                       @" LEFT OUTER JOIN Debtor D ON (DO.DebtorCode = D.AccNo) " +
                        @" LEFT OUTER JOIN Branch On (DO.BranchCode = Branch.BranchCode) AND (DO.DebtorCode = Branch.AccNo) " +
                @" LEFT OUTER JOIN Item I On (DODTL.ItemCode = I.ItemCode) " +
                @" WHERE (DO.Cancelled = 'F' AND DO.Transferable = 'T' AND DO.ToDocType Is Null AND DODTL.ParentDtlKey IS NULL) " +
                @" AND ((COALESCE(DODTL.SmallestQty,0) - COALESCE(DODTL.TransferedQty,0)) > 0  or (COALESCE(DODTL.FOCQty,0) - COALESCE(DODTL.FOCTransferedQty,0)) > 0 ) AND {1}";

            // Uses the same filter as the master query but returns line keys. After formatting, it
            // becomes the subquery that chooses which DODTL rows load into the detail table, so
            // the detail lines match the orders found.
            String detailTablewhereSQL = @" SELECT DISTINCT DODTL.DtlKey FROM DO " +
                                      @" INNER JOIN DODTL DODTL on DO.DocKey = DODTL.DocKey " +
                                      @" LEFT OUTER JOIN Debtor D ON (DO.DebtorCode = D.AccNo) " +
                              @" LEFT OUTER JOIN Item I On (DODTL.ItemCode = I.ItemCode) " +
                              @" WHERE (DO.Cancelled = 'F' AND DO.Transferable = 'T' AND DO.ToDocType Is Null AND DODTL.ParentDtlKey IS NULL) " +
                              @" AND ((COALESCE(DODTL.SmallestQty,0) - COALESCE(DODTL.TransferedQty,0)) > 0  or (COALESCE(DODTL.FOCQty,0) - COALESCE(DODTL.FOCTransferedQty,0)) > 0 ) AND {0}";

            // Detail query with derived remaining columns. Example: SmallestQty 24, TransferedQty
            // 6 and Rate 12 give RemainingSmallestQty 18 and RemainingQty 1.5. A null Rate divides
            // by 1. FOCRemainingQty is FOCQty minus FOCTransferedQty.
            String detailTablesqlCommandText = @" Select * , (COALESCE(SmallestQty, 0) - COALESCE(TransferedQty, 0)) As RemainingSmallestQty, " +
               @" ((COALESCE(SmallestQty, 0) - COALESCE(TransferedQty, 0)) / COALESCE(Rate, 1)) As RemainingQty, " +
               @" (COALESCE(FOCQty, 0) - COALESCE(FOCTransferedQty, 0)) As FOCRemainingQty " +
               @" From DODTL Where Transferable = 'T' And " +
              @" ((COALESCE(SmallestQty, 0) - COALESCE(TransferedQty, 0)) > 0  or (COALESCE(FOCQty, 0) - COALESCE(FOCTransferedQty, 0)) > 0 ) And " +
              @" DtlKey in ({0})";

            SqlConnection myConnection = new SqlConnection(myDBSetting.ConnectionString);

            try
            {
                SqlCommand myCommand = new SqlCommand();
                SqlCommand myDLCommand = new SqlCommand(); // Detail Search command

                myCommand.Connection = myConnection;
                myDLCommand.Connection = myConnection;

                // The filter is built against the command that will run it. An empty result means
                // no criteria, and "(1=1)" then keeps the trailing AND valid.
                string where = GetWhereSQL(criteria, myCommand);
                if (where == string.Empty)
                {
                    whereSQL = string.Format(whereSQL, columnNames, "(1=1)");
                    detailTablewhereSQL = string.Format(detailTablewhereSQL, "(1=1)");
                }
                else
                {
                    whereSQL = string.Format(whereSQL, columnNames, where);
                    // Built again against the detail command, because the detail subquery runs on
                    // myDLCommand and not on the master command.
                    string where1 = GetWhereSQL(criteria, myDLCommand); // for detail Dataset
                    detailTablewhereSQL = string.Format(detailTablewhereSQL, where1);

                }

                // The agent filter text is appended to both the master query and the detail
                // subquery, so both apply the same agent restriction.
                string agentsql = UserAuthentication.GetOrCreate(myDBSetting).FilterAgent.BuildSalesAgentSQL(myCommand, "DO.SalesAgent");
                if (agentsql != string.Empty)
                {
                    whereSQL += " AND " + agentsql;
                    detailTablewhereSQL += " AND " + agentsql;
                    // only need to call this function once.... for the other whereSQL statement
                    UserAuthentication.GetOrCreate(myDBSetting).FilterAgent.BuildSalesAgentSQL(myDLCommand, "DO.SalesAgent");

                }

                // The per-user filter is appended to the master query only; the detail subquery
                // does not carry it.
                string fAgentSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "DO");
                if (fAgentSQL.Length > 0)
                {
                    whereSQL += " AND " + fAgentSQL;
                }
                // Formatted only at this point, so that the agent filter appended above ends up
                // inside the DtlKey subquery.
                detailTablesqlCommandText = string.Format(detailTablesqlCommandText, detailTablewhereSQL);

                // The detail command runs the full detail query, which now wraps the line-key
                // subquery.
                myCommand.CommandText = whereSQL;
                myDLCommand.CommandText = detailTablesqlCommandText;

                // Both commands use the configured search timeout.
                myCommand.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                myDLCommand.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;

                SqlDataAdapter masterDa = new SqlDataAdapter(myCommand);
                SqlDataAdapter detailDa = new SqlDataAdapter(myDLCommand);

                // Will hold the DocKeys of the rows the user had checked, so those marks can be
                // restored after the refill.
                long[] chkItemKeys = null;
                // Without KeepSearchResult every table in the data set is emptied, including
                // transfer tables added by earlier searches. With it, the existing rows stay and
                // the new results are merged into them.
                if (!criteria.KeepSearchResult)
                {
                    foreach (DataTable tb in newDS.Tables)
                        tb.Clear();
                }
                else
                {
                    // Runs only when a check column name was given and the table already holds
                    // rows from an earlier search.
                    if (chkEditColumnName.Length > 0 && mastertable.Rows.Count > 0)
                    {
                        // The check column is used as a boolean filter. The keys are collected
                        // before Fill runs.
                        DataRow[] oldRows = mastertable.Select(string.Format("{0} = true", chkEditColumnName));
                        chkItemKeys = new long[oldRows.Length];
                        for (int i = 0; i < oldRows.Length; i++)
                            chkItemKeys[i] = CYDETOR.Data.Convert.ToInt64(oldRows[i]["DocKey"]);

                    }
                }
                // Both fills below run on this one open connection.
                myConnection.Open();

                // Once a primary key exists from an earlier search, Fill updates rows with a
                // matching key instead of adding them again.
                masterDa.Fill(mastertable);
                detailDa.Fill(detailTable);

                // Set on first use so later searches merge detail rows by DtlKey. The relation to
                // the partial transfer table is also built on this column.
                if (detailTable.PrimaryKey.Length == 0)
                    detailTable.PrimaryKey = new DataColumn[] { detailTable.Columns["DtlKey"] };

                // Partial transfer rows are loaded only when the search found orders.
                if (mastertable.Rows.Count > 0)
                {
                    GetPartialTransferredTo_Table(newDS);
                }

                // Set after the first fill, when the DocKey column exists. Rows.Find below depends
                // on this key.
                if (mastertable.PrimaryKey.Length == 0)
                    mastertable.PrimaryKey = new DataColumn[] { mastertable.Columns["DocKey"] };

                // Only these four options set a sort; any other value leaves the previous view
                // sort in place.
                if (criteria.SortBy == DetailListingSortByOption.DocNo)
                    mastertable.DefaultView.Sort = "DocNo";
                else if (criteria.SortBy == DetailListingSortByOption.Date)
                    mastertable.DefaultView.Sort = "DocDate";
                else if (criteria.SortBy == DetailListingSortByOption.DebtorCode)
                    mastertable.DefaultView.Sort = "DebtorCode";
                else if (criteria.SortBy == DetailListingSortByOption.DebtorName)
                    mastertable.DefaultView.Sort = "DebtorName";


                // Rechecks each saved DocKey that is still in the results. Keys the new search no
                // longer returns are skipped.
                if (chkItemKeys != null)
                    foreach (long l in chkItemKeys)
                    {
                        DataRow row = mastertable.Rows.Find(l);
                        if (row != null)
                            row[chkEditColumnName] = true;
                    }
            }
            catch (SqlException ex)
            {
                // The error goes to the shared handler and is then rethrown unchanged to the
                // caller.
                DataError.HandleSqlException(ex);
                throw;
            }
            finally
            {
                // Runs on success and on failure. Closing a connection that was never opened is
                // allowed.
                myConnection.Close();
                myConnection.Dispose();
            }
        }
        /// <summary>
        /// Fills the master table with orders whose transfer is complete and the detail table with
        /// their transferred lines. It then adds the partial and full transfer tables and swaps the
        /// figures of orders transferred as a whole.
        /// </summary>
        public override void CompletedBasicSearch(DeliveryOrderOutStandingReportingCriteria criteria, string columnNames, DataSet newDS, string chkEditColumnName)
        {
            DataTable mastertable = newDS.Tables[MasterTableName];
            DataTable detailTable = newDS.Tables[DetailTableName];

            string[] newColumns = columnNames.Split(',');

            columnNames = "";

            foreach (string s in newColumns)
            {
                string s1 = s.Trim();
                if (s1 != "RemainingAmt" && s1 != "BranchName")
                    columnNames += s1.Replace(s1, "DO." + s1 + ",");
            }

            if (columnNames.EndsWith(","))
                columnNames = columnNames.Remove(columnNames.Length - 1, 1);
            columnNames = columnNames.Trim();

            string whereSQL = @" SELECT DISTINCT {0}, DO.NetTotal,  DO.ToDocKey, DO.ToDocType, DO.DocKey, Branch.BranchName " +
                @" FROM DO " +
                       @" INNER JOIN DODTL DODTL on DO.DocKey = DODTL.DocKey " +
                       @" LEFT OUTER JOIN Debtor D ON (DO.DebtorCode = D.AccNo) " +
                        @" LEFT OUTER JOIN Branch ON (DO.BranchCode = Branch.BranchCode) AND (DO.DebtorCode = Branch.AccNo) " +
                @" LEFT OUTER JOIN Item I On (DODTL.ItemCode = I.ItemCode) " +
                @" WHERE (DO.Cancelled = 'F' AND DO.Transferable = 'T' AND DO.ToDocType Is Not Null) AND {1}";

            // Second master query: orders not transferred as a whole whose DocKey is not among the
            // orders that still have quantity left. These are orders whose every line has been
            // transferred line by line. {1} receives that DocKey subquery.
            string whereSQL1 = @" SELECT DISTINCT {0}, DO.NetTotal,  DO.ToDocKey, DO.ToDocType, DO.DocKey, Branch.BranchName " +
                @" FROM DO " +
                       @" INNER JOIN DODTL DODTL on DO.DocKey = DODTL.DocKey " +
                       @" LEFT OUTER JOIN Debtor D ON (DO.DebtorCode = D.AccNo) " +
                        @" LEFT OUTER JOIN Branch ON (DO.BranchCode = Branch.BranchCode) AND (DO.DebtorCode = Branch.AccNo) " +
                @" LEFT OUTER JOIN Item I On (DODTL.ItemCode = I.ItemCode) " +
                @" WHERE (DO.Cancelled = 'F' AND DO.Transferable = 'T' AND DO.ToDocType Is Null) AND " +
                @" DO.DocKey Not IN ({1}) AND {2}";

            // Default subquery: DocKeys of orders that have a transferable line with normal or FOC
            // quantity still remaining.
            string partialWhereSQL1 = @"Select DISTINCT DocKey From DODTL Where " +
                @"  Transferable = 'T' and ((COALESCE(SmallestQty, 0) - COALESCE(TransferedQty, 0)) > 0 " +
                @" or (COALESCE(FOCQty, 0) - COALESCE(FOCTransferedQty, 0)) > 0) ";

            // With partial completion included, the second query stops excluding open orders. It
            // instead takes any order with at least one line that has some normal or FOC quantity
            // transferred, even when other quantity is still open.
            if (criteria.IncludePartialCompleted == true)
            {
                whereSQL1 = @" SELECT DISTINCT {0}, DO.NetTotal,  DO.ToDocKey, DO.ToDocType, DO.DocKey, Branch.BranchName " +
                @" FROM DO " +
                       @" INNER JOIN DODTL DODTL on DO.DocKey = DODTL.DocKey " +
                       @" LEFT OUTER JOIN Debtor D ON (DO.DebtorCode = D.AccNo) " +
                        @" LEFT OUTER JOIN Branch ON (DO.BranchCode = Branch.BranchCode) AND (DO.DebtorCode = Branch.AccNo) " +
                @" LEFT OUTER JOIN Item I On (DODTL.ItemCode = I.ItemCode) " +
                @" WHERE (DO.Cancelled = 'F' AND DO.Transferable = 'T' AND DO.ToDocType Is Null) AND " +
                @"  DODTL.DtlKey IN ({1}) AND {2}";

                // Returns line keys, not DocKeys, because the replacement query tests
                // DODTL.DtlKey.
                partialWhereSQL1 = @"Select DtlKey From DODTL Where " +
                @"  Transferable = 'T' and (COALESCE(TransferedQty, 0) > 0 " +
                @" or COALESCE(FOCTransferedQty, 0) > 0) ";
            }

            string detailTablesqlCommandText = @" Select DODTL.*, (COALESCE(DODTL.SmallestQty, 0) - COALESCE(DODTL.TransferedQty, 0)) As RemainingSmallestQty, " +
               @" ((COALESCE(DODTL.SmallestQty, 0) - COALESCE(DODTL.TransferedQty, 0)) / COALESCE(DODTL.Rate, 1)) As RemainingQty, " +
               @" (COALESCE(DODTL.FOCQty, 0) - COALESCE(DODTL.FOCTransferedQty, 0)) As FOCRemainingQty " +
               @" From DODTL LEFT OUTER JOIN DO ON DO.DocKey=DODTL.DocKey " +
               @" LEFT OUTER JOIN Debtor D ON (DO.DebtorCode = D.AccNo) " +
               @" LEFT OUTER JOIN Item I On (DODTL.ItemCode = I.ItemCode) " +
               @" Where DODTL.Transferable = 'T' And (COALESCE(DODTL.TransferedQty, 0) > 0 " +
              @" or COALESCE(DODTL.FOCTransferedQty, 0) > 0 or DO.ToDocType IS Not Null) And DODTL.DocKey in ({0}) AND {1}";

            SqlConnection myConnection = new SqlConnection(myDBSetting.ConnectionString);

            try
            {
                SqlCommand myCommand = new SqlCommand();
                SqlCommand myCommand1 = new SqlCommand();
                // Its text is set later, once the master DocKeys are known.
                SqlCommand myDLCommand = new SqlCommand();

                myCommand.Connection = myConnection;
                myCommand1.Connection = myConnection;
                myDLCommand.Connection = myConnection;

                // One filter is built per command, since each of the three queries runs on its own
                // command.
                string where = GetWhereSQL(criteria, myCommand);
                string where1 = GetWhereSQL(criteria, myCommand1);
                string where2 = GetWhereSQL(criteria, myDLCommand);

                if (where == string.Empty)
                {
                    // No criteria gives "(1=1)", so the trailing AND in the query stays valid.
                    whereSQL = string.Format(whereSQL, columnNames, "(1=1)");
                }
                else
                {
                    whereSQL = string.Format(whereSQL, columnNames, where);
                }

                if (where1 == string.Empty)
                {
                    // partialWhereSQL1 goes into the query as text, so it runs as a subquery
                    // inside the IN clause.
                    whereSQL1 = string.Format(whereSQL1, columnNames, partialWhereSQL1, "(1=1)");
                }
                else
                {
                    whereSQL1 = string.Format(whereSQL1, columnNames, partialWhereSQL1, where1);
                }

                // The agent filter text is added to both master queries. The detail query does not
                // get it, because it is already limited to the DocKeys the master queries
                // returned.
                string agentsql = UserAuthentication.GetOrCreate(myDBSetting).FilterAgent.BuildSalesAgentSQL(myCommand, "DO.SalesAgent");
                if (agentsql != string.Empty)
                {
                    whereSQL += " AND " + agentsql;
                    whereSQL1 += " AND " + agentsql;
                    UserAuthentication.GetOrCreate(myDBSetting).FilterAgent.BuildSalesAgentSQL(myCommand1, "DO.SalesAgent");
                }

                // The per-user filter is also added to both master queries only.
                string fAgentSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "DO");
                if (fAgentSQL.Length > 0)
                {
                    whereSQL += " AND " + fAgentSQL;
                    whereSQL1 += " AND " + fAgentSQL;
                }

                myCommand.CommandText = whereSQL;
                myCommand1.CommandText = whereSQL1;

                myCommand.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                myCommand1.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;

                SqlDataAdapter masterDa = new SqlDataAdapter(myCommand);
                SqlDataAdapter masterDa1 = new SqlDataAdapter(myCommand1);

                long[] chkItemKeys = null;
                if (!criteria.KeepSearchResult)
                {
                    foreach (DataTable tb in newDS.Tables)
                        tb.Clear();
                }
                else
                {
                    // Runs only when a check column name was given and the table already holds
                    // rows from an earlier search.
                    if (chkEditColumnName.Length > 0 && mastertable.Rows.Count > 0)
                    {
                        DataRow[] oldRows = mastertable.Select(string.Format("{0} = true", chkEditColumnName));
                        chkItemKeys = new long[oldRows.Length];
                        for (int i = 0; i < oldRows.Length; i++)
                            chkItemKeys[i] = CYDETOR.Data.Convert.ToInt64(oldRows[i]["DocKey"]);

                    }
                }
                myConnection.Open();
                masterDa.Fill(mastertable);
                masterDa1.Fill(mastertable);

                // The list covers every row in the master table, including rows kept from an
                // earlier search. Example: DocKeys 5, 9 and 12 give "5,9,12".
                string keyList = "";
                foreach (DataRow r in mastertable.Rows)
                {
                    keyList += r["DocKey"].ToString() + ",";
                }

                if (keyList.EndsWith(","))
                    keyList = keyList.Remove(keyList.Length - 1, 1);
                keyList = keyList.Trim();


                // With no master rows, the detail query and the partial transfer table are both
                // skipped.
                if (keyList.Length > 0)
                {
                    if (where2 == string.Empty)
                    {
                        // No criteria gives "(1=1)", so the trailing AND in the query stays valid.
                        detailTablesqlCommandText = string.Format(detailTablesqlCommandText, keyList, "(1=1)");
                    }
                    else
                    {
                        detailTablesqlCommandText = string.Format(detailTablesqlCommandText, keyList, where2);
                    }

                    myDLCommand.CommandText = detailTablesqlCommandText;
                    myDLCommand.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;

                    SqlDataAdapter detailDa = new SqlDataAdapter(myDLCommand);
                    detailDa.Fill(detailTable);
                    if (detailTable.PrimaryKey.Length == 0)
                        detailTable.PrimaryKey = new DataColumn[] { detailTable.Columns["DtlKey"] };

                    // Runs after the detail fill, because it reads the DtlKeys of the detail
                    // table.
                    GetPartialTransferredTo_Table(newDS);
                }

                if (mastertable.Rows.Count > 0)
                {
                    // Loads the documents that each order transferred as a whole went to.
                    GetFullTransferredTo_Table(newDS);
                }

                // Rows.Find below needs this key on DocKey.
                if (mastertable.PrimaryKey.Length == 0)
                    mastertable.PrimaryKey = new DataColumn[] { mastertable.Columns["DocKey"] };

                if (criteria.SortBy == DetailListingSortByOption.DocNo)
                    mastertable.DefaultView.Sort = "DocNo";
                else if (criteria.SortBy == DetailListingSortByOption.Date)
                    mastertable.DefaultView.Sort = "DocDate";
                else if (criteria.SortBy == DetailListingSortByOption.DebtorCode)
                    mastertable.DefaultView.Sort = "DebtorCode";
                else if (criteria.SortBy == DetailListingSortByOption.DebtorName)
                    mastertable.DefaultView.Sort = "DebtorName";


                if (chkItemKeys != null)
                    foreach (long l in chkItemKeys)
                    {
                        DataRow row = mastertable.Rows.Find(l);
                        if (row != null)
                            row[chkEditColumnName] = true;
                    }

                // For orders transferred as a whole, the transferred and remaining values are
                // swapped for display. Example: TransferedQty 0 and RemainingQty 5 with Rate 2
                // become TransferedQty 10, RemainingQty 0 and RemainingSmallestQty 0. FOC values
                // are swapped the same way.
                foreach (DataRow row in mastertable.Select("ToDocKey IS NOT NULL"))
                {
                    // Picks the detail rows of this order by its DocKey.
                    foreach (DataRow detailRow in newDS.Tables[DetailTableName].Select(string.Format("DocKey = {0}", row["DocKey"])))
                    {
                        // The old transferred and FOC values are read before any column is
                        // overwritten, because each swap needs the value it replaces.
                        decimal i = CYDETOR.Data.Convert.ToDecimal(detailRow["TransferedQty"]);
                        decimal k = CYDETOR.Data.Convert.ToDecimal(detailRow["Rate"]);

                        decimal a = CYDETOR.Data.Convert.ToDecimal(detailRow["FOCTransferedQty"]);
                        decimal b = CYDETOR.Data.Convert.ToDecimal(detailRow["FOCRemainingQty"]);

                        detailRow["TransferedQty"] = CYDETOR.Data.Convert.ToDecimal(detailRow["RemainingSmallestQty"]);
                        // A zero Rate leaves the quantity undivided instead of dividing by zero.
                        detailRow["RemainingQty"] = k != 0 ? i / k : i;
                        detailRow["RemainingSmallestQty"] = i;
                        detailRow["FOCTransferedQty"] = b;
                        detailRow["FOCRemainingQty"] = a;
                    }
                }

                // Marks the swapped values and all loaded rows as unchanged, so the display edits
                // do not show as pending changes.
                newDS.AcceptChanges();
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                throw;
            }
            finally
            {
                myConnection.Close();
                myConnection.Dispose();
            }
        }

        private void GetFullTransferredTo_Table(DataSet newDS)
        {
            DataTable mynewTable = new DataTable();
            System.Collections.ArrayList addedToGetORTTable = new System.Collections.ArrayList();

            foreach (DataRow oRow in newDS.Tables[MasterTableName].Rows)
            {
                if (addedToGetORTTable.Contains(oRow["ToDocKey"].ToString()) == false)
                {
                    SalesTransferToStatusSQL CR = new SalesTransferToStatusSQL("DO", oRow["DocNo"].ToString(), this.myDBSetting);
                    DataTable resultDt = CR.GetFullTransferStatus();

                    if (resultDt != null)
                    {
                        // The first non-empty result is copied to take its schema. Later results
                        // are imported row by row into that schema.
                        if (mynewTable.Rows.Count > 0)
                        {
                            foreach (DataRow r in resultDt.Rows)
                            {
                                mynewTable.ImportRow(r);
                            }
                        }
                        else
                        {
                            mynewTable = resultDt.Copy();
                        }
                    }

                    addedToGetORTTable.Add(oRow["ToDocKey"].ToString());   //Add the ToDocKey.
                }
            }

            if (mynewTable != null && mynewTable.Rows.Count > 0)
            {
                mynewTable.TableName = "Full Transferred To Table";
                if (!newDS.Tables.Contains("Full Transferred To Table"))
                {
                    newDS.Tables.Add(mynewTable);

                    DataRelation relation = new DataRelation("Master_FullTransferToTable",
                        newDS.Tables[MasterTableName].Columns["ToDocKey"],
                        mynewTable.Columns["DocKey"], false);

                    newDS.Relations.Add(relation);
                }
                else
                {
                    newDS.Tables["Full Transferred To Table"].Clear();
                    foreach (DataRow r in mynewTable.Rows)
                    {
                        newDS.Tables["Full Transferred To Table"].ImportRow(r);
                    }
                }
            }
        }

        /// <summary>
        /// Loads the IV, CS and DR lines that were transferred from the current detail rows. Only
        /// lines whose FullTransferOption is null are read. The rows go into
        /// "PartialTransferToTable", which is related to the detail table by DtlKey.
        /// </summary>
        private void GetPartialTransferredTo_Table(DataSet newDS)
        {
            DataTable detailTable = newDS.Tables[DetailTableName];
            DataTable mastertable = newDS.Tables[MasterTableName];
            // Never opened here. Each Fill below opens and closes it, and the finally block
            // disposes it.
            SqlConnection myConnection = new SqlConnection(myDBSetting.ConnectionString);

            try
            {
                // Builds a comma-separated list of every DtlKey in the detail table, for example
                // "101,102,107".
                string dtlList = "";


                foreach (DataRow row in detailTable.Rows)
                {
                    dtlList += row["DtlKey"].ToString() + ",";
                }


                dtlList = dtlList.Trim();

                if (dtlList.EndsWith(","))      //Remove the last ,
                    dtlList = dtlList.Remove(dtlList.Length - 1, 1);

                DataTable myDataTable = new DataTable("PartialTransferToTable");


                // With no detail rows, no query runs and the data set is left as it was.
                if (dtlList.Length > 0)
                {
                    /***
                     *  Transfer To IV : For Delivery Order
                     ***/
                    string sqlIV = " Select 'IV' AS DocType, B.FromDocDtlKey, A.DocNo, A.DocDate, B.Rate, B.Qty, B.FOCQty, " +
                        " B.UOM " +
                        " From IV A, IVDTL B Where " +
                        " A.DocKey = B.DocKey AND A.Cancelled = 'F' AND B.FromDocType = 'DO' AND B.FromDocNo Is not null AND " +
                        " B.FromDocDtlKey is not null AND " +
                        " B.FromDocDtlKey In (SELECT * FROM LIST(@dtlList)) AND B.FullTransferOption is null";

                    /***
                     *  Transfer To CS : For Delivery Order
                     ***/
                    string sqlCS = " Select 'CS' AS DocType, B.FromDocDtlKey, A.DocNo, A.DocDate, B.Rate, B.Qty, B.FOCQty, " +
                        " B.UOM " +
                        " From CS A, CSDTL B Where " +
                        " A.DocKey = B.DocKey AND A.Cancelled = 'F' AND B.FromDocType = 'DO' AND B.FromDocNo Is not null AND " +
                        " B.FromDocDtlKey is not null AND " +
                        " B.FromDocDtlKey In (SELECT * FROM LIST(@dtlList)) AND B.FullTransferOption is null";

                    // Same shape as the two queries above, for the DR tables. All three return the
                    // same column names, so their rows stack into one table.
                    string sqlDR = " Select 'DR' AS DocType, B.FromDocDtlKey, A.DocNo, A.DocDate, B.Rate, B.Qty, B.FOCQty, " +
                        " B.UOM " +
                        " From DR A, DRDTL B Where " +
                        " A.DocKey = B.DocKey AND A.Cancelled = 'F' AND B.FromDocType = 'DO' AND B.FromDocNo Is not null AND " +
                        " B.FromDocDtlKey is not null AND " +
                        " B.FromDocDtlKey In (SELECT * FROM LIST(@dtlList)) AND B.FullTransferOption is null";

                    SqlCommand sqlIVCmd = new SqlCommand();
                    SqlCommand sqlCSCmd = new SqlCommand();
                    SqlCommand sqlDRCmd = new SqlCommand();

                    sqlIVCmd.Connection = myConnection;
                    sqlCSCmd.Connection = myConnection;
                    sqlDRCmd.Connection = myConnection;

                    sqlIVCmd.CommandText = sqlIV;
                    sqlCSCmd.CommandText = sqlCS;
                    sqlDRCmd.CommandText = sqlDR;
                    // The whole key list goes in as one parameter and is read through LIST inside
                    // each query, rather than being formatted into the SQL text.
                    sqlIVCmd.Parameters.AddWithValue("@dtlList", dtlList);
                    sqlCSCmd.Parameters.AddWithValue("@dtlList", dtlList);
                    sqlDRCmd.Parameters.AddWithValue("@dtlList", dtlList);

                    SqlDataAdapter mydaIV = new SqlDataAdapter(sqlIVCmd);
                    SqlDataAdapter mydaCS = new SqlDataAdapter(sqlCSCmd);
                    SqlDataAdapter mydaDR = new SqlDataAdapter(sqlDRCmd);

                    // All three fills append to one table; the first fill creates its columns.
                    mydaIV.Fill(myDataTable);
                    mydaCS.Fill(myDataTable);
                    mydaDR.Fill(myDataTable);

                    // Qty2 holds the transferred quantity expressed in the unit rate of the
                    // delivery order line.
                    if (!myDataTable.Columns.Contains("Qty2"))
                    {
                        DataColumn myDC = new DataColumn("Qty2", typeof(decimal));
                        myDataTable.Columns.Add(myDC);
                    }

                    if (myDataTable.Rows.Count > 0)
                    {
                        foreach (DataRow newRow in myDataTable.Rows)
                        {
                            // Example: a transferred line with Qty 2 at Rate 6, against a DO line
                            // with Rate 12, gives Qty2 = RoundQuantity(2 * 6 / 12) = 1. When the
                            // DO line's Rate is 0, Qty2 stays null.
                            decimal k = CYDETOR.Data.Convert.ToDecimal(newRow["FromDocDtlKey"]);
                            // A matching detail row is expected, because FromDocDtlKey was matched
                            // against the detail table's own DtlKeys.
                            decimal m = CYDETOR.Data.Convert.ToDecimal(detailTable.Select("DtlKey = " + k.ToString(), "", DataViewRowState.CurrentRows)[0]["Rate"]);
                            decimal n = CYDETOR.Data.Convert.ToDecimal(newRow["Rate"]);
                            decimal o = CYDETOR.Data.Convert.ToDecimal(newRow["Qty"]);
                            if (m != 0)
                                newRow["Qty2"] = DecimalSetting.GetOrCreate(myDBSetting).RoundQuantity((o * n) / m);
                        }
                    }

                    // The first call adds the table with a relation from detail DtlKey to
                    // FromDocDtlKey, created without constraints. Later calls clear the existing
                    // table and import the new rows, keeping the relation.
                    if (!newDS.Tables.Contains("PartialTransferToTable"))
                    {
                        newDS.Tables.Add(myDataTable);

                        DataRelation relation = new DataRelation("Detail_PartialTransferToTable",
                            newDS.Tables[DetailTableName].Columns["DtlKey"],
                            myDataTable.Columns["FromDocDtlKey"], false);

                        newDS.Relations.Add(relation);
                    }
                    else
                    {
                        newDS.Tables["PartialTransferToTable"].Clear();

                        foreach (DataRow r in myDataTable.Rows)
                        {
                            newDS.Tables["PartialTransferToTable"].ImportRow(r);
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
                myConnection.Close();
                myConnection.Dispose();
            }
        }

        #endregion

        #region DocumentListing

        /// <summary>
        /// Builds a new data set for the outstanding listing report. The comma-separated DocKey and
        /// DtlKey lists are formatted straight into the IN clauses.
        /// </summary>
        protected override DataSet LoadOutStandingDocumentListingReportData(string docKeys, string dtlKeys)
        {
            SqlConnection myConnection = new SqlConnection(myDBSetting.ConnectionString);
            // Master rows for orders that were not transferred as a whole.
            string detailTableSQl =
                " Select A.* from vDeliveryOrder A where A.ToDocKey is null And A.DocKey IN ({0})";
            string masterAndCreditNoteSQL = @" Select A.*, B.DocDate as ToDocDate, B.DocNo as ToDocNo from vDeliveryOrder A  LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) LEFT OUTER JOIN Area  ON (Debtor.AreaCode=Area.AreaCode), IV B Where A.ToDocKey = B.DocKey and A.DocKey IN ({0}) ";

            string masterAndCS = @" Select A.*, B.DocDate as ToDocDate, B.DocNo as ToDocNo from vDeliveryOrder A  LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) LEFT OUTER JOIN Area  ON (Debtor.AreaCode=Area.AreaCode), CS B Where A.ToDocKey = B.DocKey and A.DocKey IN ({0}) ";

            string masterAndDR = @" Select A.*, B.DocDate as ToDocDate, B.DocNo as ToDocNo from vDeliveryOrder A 	LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) LEFT OUTER JOIN Area  ON (Debtor.AreaCode=Area.AreaCode), DR B Where A.ToDocKey = B.DocKey and A.DocKey IN ({0}) ";

            // Detail lines with normal or FOC quantity still open, with the same derived remaining
            // columns as the search, ordered by Seq.
            string detailAndSalesOrderTableSQL = " SELECT *, (COALESCE(SmallestQty, 0) - COALESCE(TransferedQty, 0)) As RemainingSmallestQty, " +
                @" ((COALESCE(SmallestQty, 0) - COALESCE(TransferedQty, 0)) / COALESCE(Rate, 1)) As RemainingQty, " +
                @" (COALESCE(FOCQty, 0) - COALESCE(FOCTransferedQty, 0)) As FOCRemainingQty FROM vDeliveryOrderDetail WHERE " +
                @"   Transferable = 'T' and ((COALESCE(SmallestQty, 0) - COALESCE(TransferedQty, 0)) > 0 " +
                @" or (COALESCE(FOCQty, 0) - COALESCE(FOCTransferedQty, 0)) > 0) AND " +
                @" DtlKey IN ({0}) ORDER BY Seq";

            detailAndSalesOrderTableSQL = string.Format(detailAndSalesOrderTableSQL, dtlKeys);

            detailTableSQl = string.Format(detailTableSQl, docKeys);
            masterAndCreditNoteSQL = string.Format(masterAndCreditNoteSQL, docKeys);
            masterAndCS = string.Format(masterAndCS, docKeys);
            masterAndDR = string.Format(masterAndDR, docKeys);

            try
            {
                DataSet result = new DataSet();
                SqlCommand detailTableCom = new SqlCommand();
                SqlCommand masterAndSalesOrderCom = new SqlCommand();
                SqlCommand masterAndIBCom = new SqlCommand();
                SqlCommand masterAndCsCom = new SqlCommand();
                SqlCommand DRCommand = new SqlCommand();

                detailTableCom.Connection = myConnection;
                masterAndSalesOrderCom.Connection = myConnection;
                masterAndIBCom.Connection = myConnection;
                masterAndCsCom.Connection = myConnection;
                DRCommand.Connection = myConnection;

                detailTableCom.CommandText = detailTableSQl;
                // The command names do not follow their queries. masterAndIBCom runs the CS query,
                // masterAndCsCom runs the DR query and DRCommand runs the detail query.
                masterAndSalesOrderCom.CommandText = masterAndCreditNoteSQL;
                masterAndIBCom.CommandText = masterAndCS;
                masterAndCsCom.CommandText = masterAndDR;
                DRCommand.CommandText = detailAndSalesOrderTableSQL;

                detailTableCom.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                masterAndSalesOrderCom.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                masterAndIBCom.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                masterAndCsCom.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                DRCommand.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;

                SqlDataAdapter da1 = new SqlDataAdapter(detailTableCom);
                SqlDataAdapter da2 = new SqlDataAdapter(masterAndSalesOrderCom);
                SqlDataAdapter da3 = new SqlDataAdapter(masterAndIBCom);
                SqlDataAdapter da4 = new SqlDataAdapter(masterAndCsCom);
                SqlDataAdapter da5 = new SqlDataAdapter(DRCommand);
                da1.Fill(result, MasterTableName);
                da2.Fill(result, MasterTableName);
                da3.Fill(result, MasterTableName);
                da4.Fill(result, MasterTableName);
                da5.Fill(result, DetailTableName);

                // Keys are set after filling, once the columns exist. The master table is keyed by
                // DocKey and the detail table by DtlKey.
                if (result.Tables[MasterTableName].PrimaryKey.Length == 0)
                    result.Tables[MasterTableName].PrimaryKey = new DataColumn[] { result.Tables[MasterTableName].Columns["DocKey"] };

                if (result.Tables[DetailTableName].PrimaryKey.Length == 0)
                    result.Tables[DetailTableName].PrimaryKey = new DataColumn[] { result.Tables[DetailTableName].Columns["DtlKey"] };


                return result;
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                throw;
            }
            finally
            {
                if (myConnection != null)
                {
                    myConnection.Close();
                    myConnection.Dispose();
                }
            }

        }
        /// <summary>
        /// Returns a sample data set in the same table names and keys as the listing report. The
        /// master holds up to eight vDeliveryOrder rows and the detail holds the lines of up to
        /// eight DocKeys.
        /// </summary>
        protected override DataSet LoadOutStandingDocumentListingReportDesignerData()
        {
            SqlConnection myConnection = new SqlConnection(myDBSetting.ConnectionString);
            string detailTableSQL = " SELECT Top 8 *  FROM  vDeliveryOrder";
            // Uses the same derived remaining columns as the listing report, with no transferable
            // or remaining filter, ordered by DocKey then Seq.
            string detailAndSalesOrderTableSQL = "SELECT *, (COALESCE(SmallestQty, 0) - COALESCE(TransferedQty, 0)) As RemainingSmallestQty, " +
                @" ((COALESCE(SmallestQty, 0) - COALESCE(TransferedQty, 0)) / COALESCE(Rate, 1)) As RemainingQty, " +
                @" (COALESCE(FOCQty, 0) - COALESCE(FOCTransferedQty, 0)) As FOCRemainingQty FROM vDeliveryOrderDetail WHERE DocKey IN (SELECT TOP 8 DocKey FROM vDeliveryOrder) ORDER BY DocKey, Seq";

            try
            {
                DataSet result = new DataSet();
                SqlCommand detailTableCom = new SqlCommand();
                SqlCommand SOCommand = new SqlCommand();
                detailTableCom.Connection = myConnection;
                SOCommand.Connection = myConnection;

                detailTableCom.CommandText = detailTableSQL;
                SOCommand.CommandText = detailAndSalesOrderTableSQL;

                detailTableCom.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                SOCommand.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;


                SqlDataAdapter da1 = new SqlDataAdapter(detailTableCom);
                SqlDataAdapter da2 = new SqlDataAdapter(SOCommand);
                // Master and detail come from separate TOP 8 queries, each filling its own named
                // table.
                da1.Fill(result, MasterTableName);
                da2.Fill(result, DetailTableName);

                if (result.Tables[MasterTableName].PrimaryKey.Length == 0)
                    result.Tables[MasterTableName].PrimaryKey = new DataColumn[] { result.Tables[MasterTableName].Columns["DocKey"] };

                if (result.Tables[DetailTableName].PrimaryKey.Length == 0)
                    result.Tables[DetailTableName].PrimaryKey = new DataColumn[] { result.Tables[DetailTableName].Columns["DtlKey"] };


                return result;
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                throw;
            }
            finally
            {
                if (myConnection != null)
                {
                    myConnection.Close();
                    myConnection.Dispose();
                }
            }
        }
        #endregion
        #endregion
    }
}
