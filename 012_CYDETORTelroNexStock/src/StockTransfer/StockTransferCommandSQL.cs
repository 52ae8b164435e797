/*
 * Provides the SQL Server data access for stock transfer documents, which are stored as XFER
 * master rows and XFERDTL detail rows. It loads a document with its serial-number transactions and
 * UDF defaults, moves between documents, saves and deletes inside one database transaction, and
 * runs the search, inquiry and report queries. Save and delete place the database work between
 * script hooks. A Before hook can stop the work by setting an error message or the abort flag, and
 * the After hook runs once the transaction has ended. The search methods share one sequence: build
 * the column list and WHERE text, add the per-user filter, remember the ticked rows if results are
 * kept, refill the caller's table, then re-tick rows by DocKey.
 */
using System;
using System.Data;
using System.Collections;
using System.Data.SqlClient;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.Misc;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Application;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.LicenseControl;
using System.Collections.Generic;
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex.Stock.StockBalance;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.Stock.StockLevel;
using Convert = CYDETOR.Data.Convert;
using DataError = CYDETOR.Data.DataError;

namespace CYDETOR.TelroNex.Stock.StockTransfer
{
    /// <summary>
    /// SQL Server implementation of StockTransferCommand. Reads go through myDBSetting or its
    /// connection string. Writes go through a transaction-bound DBSetting obtained from
    /// StartTransaction.
    /// </summary>
    public class StockTransferCommandSQL : StockTransferCommand
    {
        #region Load
        /// <summary>
        /// Loads the master and detail rows for docKey. It then appends the serial-number
        /// transaction table for the same key, so the returned DataSet holds one extra table beyond
        /// master and detail.
        /// </summary>
        protected override DataSet LoadData(long docKey)
        {
            DataSet ds = DocumentHelper.LoadMasterDetailData(myDBSetting, docKey, LoadMasterDataSQL, LoadDetailDataSQL);
            ds.Tables.Add(CYDETOR.TelroNex.SerialNumber2.SerialNumberHelper.GetSNTransByDocKey(myDBSetting, docKey));

            UDF.UDFUtil udf = new UDFUtil(myDBSetting);
            // UDF defaults come from two definitions: the XFER fields apply to the master table
            // and the XFERDTL fields to the detail table.
            udf.SetDefaultValue("XFER", ds.Tables[MasterTableName]);
            udf.SetDefaultValue("XFERDTL", ds.Tables[DetailTableName]);

            return ds;
        }

        /// <summary>
        /// Precondition: docNo must match a stored document. The serial-number lookup reads DocKey
        /// from the first master row, and an empty master table throws at Rows[0] before any UDF
        /// defaults are applied.
        /// </summary>
        protected override DataSet LoadData(string docNo)
        {
            DataSet ds = DocumentHelper.LoadMasterDetailData(myDBSetting, docNo, LoadMasterDataByDocNoSQL, LoadDetailDataByDocNoSQL);
            ds.Tables.Add(CYDETOR.TelroNex.SerialNumber2.SerialNumberHelper.GetSNTransByDocKey(myDBSetting, Convert.ToInt64(ds.Tables[MasterTableName].Rows[0]["DocKey"])));

             UDF.UDFUtil udf = new UDFUtil(myDBSetting);
            udf.SetDefaultValue("XFER", ds.Tables[MasterTableName]);
            udf.SetDefaultValue("XFERDTL", ds.Tables[DetailTableName]);

            return ds;
        }

        /// <summary>
        /// First, last, next and previous all navigate the "XFER" document type. Next and previous
        /// are positioned relative to the given document number, not a key.
        /// </summary>
        protected override long LoadFirst()
        {
            return DocumentHelper.GetFirstDocumentKey(myDBSetting, "XFER");
        }

        protected override long LoadLast()
        {
            return DocumentHelper.GetLastDocumentKey(myDBSetting, "XFER");
        }

        protected override long LoadNext(string docNo)
        {
            return DocumentHelper.GetNextDocumentKey(myDBSetting, "XFER", docNo);
        }

        protected override long LoadPrev(string docNo)
        {
            return DocumentHelper.GetPrevDocumentKey(myDBSetting, "XFER", docNo);
        }

        #endregion

        #region Save, Delete
        /// <summary>
        /// Saves the document from a copy of the caller's DataSet, so the caller's rows keep their
        /// pending changes until the transaction has ended. Inside the transaction the steps run in
        /// this order: BeforeSave, OnSave on a clone, number allocation for new documents,
        /// registry, audit log, serial numbers, master and detail rows, stock costing, then commit.
        /// Afterwards the new DocNo is copied back, the caller's changes are accepted, and
        /// AfterSave runs.
        /// </summary>
        protected internal override void SaveData(StockTransfer stockTransfer)
        {
            string docNo = "";
            DataSet ds = null;
            DataRow drMaster;
            bool newRecord = false;

            // The transaction counter stays disabled while the transaction is open and is
            // re-enabled in the finally block. The save is counted once through
            // IncTransactionCount after the transaction ends.
            TransactionControl.DisableTransactionCounter();
            // myMntDBSetting is bound to the new transaction. Every write below uses it, so
            // nothing is committed unless Commit is reached.
            DBSetting myMntDBSetting = myDBSetting.StartTransaction();
            try
            {
                StockTransferBeforeSaveEventArgs args = new StockTransferBeforeSaveEventArgs(stockTransfer, myMntDBSetting);
                stockTransfer.ScriptObject.RunMethod("BeforeSave", new Type[] { args.GetType() }, new object[] { args });
                // A non-empty ErrorMessage aborts with that message, while myAbort without a
                // message aborts with an empty one. Neither is a SqlException, so both pass the
                // catch block; finally still ends the transaction without committing.
                if (args.ErrorMessage != null && args.ErrorMessage.Length > 0)
                {
                    throw new StandardApplicationException(args.ErrorMessage);
                }
                else if (args.myAbort)
                {
                    throw new StandardApplicationException("");
                }

                // Copy keeps the row states (Added, Modified, Deleted), so SimpleSaveDataTable
                // below sees the same pending changes as the caller's DataSet.
                ds = stockTransfer.StockTransferDataSet.Copy();
                // The clone wraps the copied DataSet with a command bound to the transaction.
                // Edits made by the OnSave script therefore land in the rows that are actually
                // written.
                StockTransfer clonedStockTransfer = new StockTransfer(StockTransferCommand.Create(myMntDBSetting), ds, stockTransfer.Action);
                StockTransferOnSaveEventArgs onSaveArgs = new StockTransferOnSaveEventArgs(clonedStockTransfer, myMntDBSetting);
                stockTransfer.ScriptObject.RunMethod("OnSave", new Type[] { onSaveArgs.GetType() }, new object[] { onSaveArgs });

                drMaster = ds.Tables[MasterTableName].Rows[0];

                // The assignment inside the condition records whether DocNo still held the
                // "<<New>>" placeholder. That flag decides, after the transaction, whether the
                // allocated number is copied back to the caller.
                if (newRecord = drMaster["DocNo"].ToString() == "<<New>>")
                {
                    CYDETOR.TelroNex.Document.Document doc = CYDETOR.TelroNex.Document.Document.CreateDocument(myMntDBSetting);
                    // The next number is taken from the "ST" numbering under the document's format
                    // name, based on DocDate. It is taken through the transaction-bound setting,
                    // together with the other writes.
                    drMaster["DocNo"] = doc.IncreaseNextNumber("ST", stockTransfer.DocNoFormatName, Convert.ToDateTime(drMaster["DocDate"]));

                    StockTransferEventArgs getNewDocNoArg = new StockTransferEventArgs(clonedStockTransfer);
                    stockTransfer.ScriptObject.RunMethod("OnGetNewDocumentNo", new Type[] { getNewDocNoArg.GetType() }, new object[] { getNewDocNoArg });

                    // DocNo is read after OnGetNewDocumentNo, so a number changed by that script
                    // is the one reported back to the caller.
                    docNo = drMaster["DocNo"].ToString();
                }

                DBRegistry registry = DBRegistry.Create(myMntDBSetting);
                BaseRegistryID regID = new RegistryID.LastSavedDescriptionID.StockTransferDescriptionID();
                // Stores this document's description as the last saved stock transfer description
                // in the registry.
                regID.NewValue = drMaster["Description"].ToString();
                registry.SetValue(regID);

                // The audit event type is derived from the master row state before the rows are
                // written.
                PostAuditLog(ds, myMntDBSetting, DocumentHelper.DetermineEventType(drMaster));

                SaveSerialNo(ds, myMntDBSetting);

                // Only a Modified row has an Original version. Reading DataRowVersion.Original on
                // an Added row throws, so new documents skip the cancel check.
                if (drMaster.RowState == DataRowState.Modified)
                {
                    bool origCancelled = Convert.TextToBoolean(drMaster["Cancelled", DataRowVersion.Original]);
                    bool currCancelled = Convert.TextToBoolean(drMaster["Cancelled", DataRowVersion.Current]);

                    // Serial numbers are cancelled or restored only when the flag actually flips.
                    // A change from false to true passes currCancelled = true, a change back
                    // passes false, and an unchanged flag does nothing.
                    if (origCancelled != currCancelled)
                    {
                        CancelUncancelSerialNo(ds, myMntDBSetting, currCancelled);
                    }
                }

                // Master rows are written before detail rows, each with its own SELECT statement
                // describing the table.
                myMntDBSetting.SimpleSaveDataTable(ds.Tables[MasterTableName], SaveMasterDataSQL);
                myMntDBSetting.SimpleSaveDataTable(ds.Tables[DetailTableName], SaveDetailDataSQL);

                // Stock costing is posted from the saved copy. The temporary document with the
                // same DocKey is removed before commit.
                PostToStockCosting(ds, myMntDBSetting);
                TempDocument.Delete(myMntDBSetting, Convert.ToInt64(drMaster["DocKey"]));

                myMntDBSetting.Commit();
            }
            catch (SqlException ex)
            {
                // Only SqlException is routed to DataError.HandleSqlException. Other exceptions,
                // including the hook aborts, propagate unchanged.
                DataError.HandleSqlException(ex);
            }
            finally
            {
                // Runs on every path. When Commit was not reached, ending the transaction leaves
                // its writes uncommitted, and the counter is re-enabled either way.
                myMntDBSetting.EndTransaction();
                TransactionControl.EnableTransactionCounter();
            }

            if (newRecord)
            {
                // Column-changed handling is switched off around the DocNo assignment, so writing
                // the allocated number back is not handled as a user edit.
                stockTransfer.DisableColumnChanged();
                stockTransfer.DocNo = (DBString)docNo;
                stockTransfer.EnableColumnChanged();
            }
            // Marks the caller's rows as unchanged, so the next save only writes edits made after
            // this one.
            stockTransfer.StockTransferDataSet.AcceptChanges();

            UpdateStockUOMConv(stockTransfer);

            TransactionControl.IncTransactionCount(myDBSetting);
            // The asynchronous update receives the saved copy, which carries the allocated DocNo.
            StockTransferCommand.DataSetUpdate.Update(myDBSetting, ds, AsyncDataSetUpdateAction.Save);

            StockTransferEventArgs afterSaveArgs = new StockTransferEventArgs(stockTransfer);
            stockTransfer.ScriptObject.RunMethod("AfterSave", new Type[] { afterSaveArgs.GetType() }, new object[] { afterSaveArgs });
        }

        /// <summary>
        /// Reloads the document first. A null result is reported as a concurrency exception, and
        /// the document date must pass the fiscal-year check before any transaction starts.
        /// </summary>
        protected override void DeleteData(long docKey)
        {
            StockTransfer so = View(docKey);
            if (so == null)
                throw new DBConcurrencyException();

            myFiscalYear.CheckTransactionDate((DateTime)so.DocDate, "StockTransfer", myDBSetting);

            DBSetting myMntDBSetting = myDBSetting.StartTransaction();
            try
            {
                StockTransferBeforeDeleteEventArgs beforeDeleteArgs = new StockTransferBeforeDeleteEventArgs(so, myMntDBSetting);
                so.ScriptObject.RunMethod("BeforeDelete", new Type[] { beforeDeleteArgs.GetType() }, new object[] { beforeDeleteArgs });
                if (beforeDeleteArgs.ErrorMessage != null && beforeDeleteArgs.ErrorMessage.Length > 0)
                {
                    throw new StandardApplicationException(beforeDeleteArgs.ErrorMessage);
                }
                else if (beforeDeleteArgs.myAbort)
                {
                    throw new StandardApplicationException("");
                }

                DataSet ds = so.StockTransferDataSet;

                // The audit entry is written from the loaded DataSet before its rows are deleted.
                PostAuditLog(ds, myMntDBSetting, AuditTrail.EventType.Delete);

                // Delete Master
                SqlCommand cmdMaster = myMntDBSetting.CreateCommand(DeleteMasterDataSQL);
                cmdMaster.Parameters.AddWithValue("@DocKey", docKey);
                cmdMaster.ExecuteNonQuery();

                //Delete Detail
                SqlCommand cmd = myMntDBSetting.CreateCommand(DeleteDetailDataSQL);
                cmd.Parameters.AddWithValue("@DocKey", docKey);
                cmd.ExecuteNonQuery();

                // Serial numbers and stock costing are removed in the same transaction after the
                // master and detail rows. OnDelete runs last, so script work done through its
                // transaction-bound setting commits or fails with the delete.
                DeleteSerialNo(ds, myMntDBSetting);
                DeleteFromStockCosting(docKey, myMntDBSetting);

                StockTransferOnDeleteEventArgs onDeleteArgs = new StockTransferOnDeleteEventArgs(so, myMntDBSetting);
                so.ScriptObject.RunMethod("OnDelete", new Type[] { onDeleteArgs.GetType() }, new object[] { onDeleteArgs });

                myMntDBSetting.Commit();
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                myMntDBSetting.EndTransaction();
            }
            // The asynchronous update and AfterDelete run after the transaction has ended and use
            // the DataSet loaded at the start.
            StockTransferCommand.DataSetUpdate.Update(myDBSetting, so.StockTransferDataSet, AsyncDataSetUpdateAction.Delete);

            StockTransferEventArgs afterDeleteArgs = new StockTransferEventArgs(so);
            so.ScriptObject.RunMethod("AfterDelete", new Type[] { afterDeleteArgs.GetType() }, new object[] { afterDeleteArgs });
        }

        #endregion

        #region Inquiry

        /// <summary>
        /// Writes an edited document-info table back using the same column list that
        /// GetDocumentInfoTable reads, so the SELECT matches the table's columns. A concurrency
        /// conflict becomes a localized "save aborted" application error.
        /// </summary>
        public override void SaveDocumentInfoTable(DataTable table)
        {
            try
            {
                string columnSQL = GetDocumentInfoColumns();
                myDBSetting.SimpleSaveDataTable(table, string.Format("SELECT {0} FROM XFER", columnSQL));
            }
            catch (DBConcurrencyException)
            {
                throw new StandardApplicationException(Localizer.GetString(StockTransferStringId.InfoMessage_SaveAborted, new object[] { }));
            }
        }



        /// <summary>
        /// Refills the shared myDataTableAllMaster with every XFER master row visible to the
        /// current user. columnSQL and the user filter are substituted into LoadAllMasterDataSQL.
        /// Clear keeps the columns and the primary key, so repeated calls reuse the table. Returns
        /// the number of rows loaded.
        /// </summary>
        public override int InquireAllMaster(string columnSQL, bool hasYearMonth)
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                conn.Open();
                string whereSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "XFER", "WHERE");
                SqlDataAdapter adapter = new SqlDataAdapter(new SqlCommand(String.Format(LoadAllMasterDataSQL, columnSQL, whereSQL), conn));
                myDataTableAllMaster.Clear();
                adapter.Fill(myDataTableAllMaster);

                // The DocKey primary key is set only on the first fill; later calls find it
                // already in place.
                if (myDataTableAllMaster.PrimaryKey.Length == 0)
                {
                    myDataTableAllMaster.PrimaryKey = new DataColumn[] { myDataTableAllMaster.Columns["DocKey"] };
                }

                // The grouping columns are added once and filled from DocDate. The "yyyy.MM"
                // format pads the month, so month 3 gives a value ending in ".03" and Year holds
                // the four-digit year.
                if (hasYearMonth)
                {
                    if (myDataTableAllMaster.Columns.IndexOf("YearMonth") < 0)
                    {
                        myDataTableAllMaster.Columns.Add("YearMonth", typeof(System.String));
                    }
                    if (myDataTableAllMaster.Columns.IndexOf("Year") < 0)
                    {
                        myDataTableAllMaster.Columns.Add("Year", typeof(System.String));
                    }
                    foreach (DataRow dr in myDataTableAllMaster.Rows)
                    {
                        dr.BeginEdit();
                        dr["YearMonth"] = Convert.ToDateTime(dr["DocDate"]).ToString("yyyy.MM");
                        dr["Year"] = Convert.ToDateTime(dr["DocDate"]).ToString("yyyy");
                        dr.EndEdit();
                    }
                    // Accepts the computed values so the added columns do not appear as pending
                    // edits.
                    myDataTableAllMaster.AcceptChanges();
                }
                return myDataTableAllMaster.Rows.Count;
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
        /// Searches master rows from the criteria. UDF conditions for the master (alias A) and
        /// detail (alias B) are appended with OR. When the final condition mentions "B.", the query
        /// that joins detail rows is used; otherwise the master-only query is used. Rows ticked in
        /// MultiSelectColumnName are remembered and re-ticked after the refill.
        /// </summary>
        public override int SearchMaster(SearchCriteria criteria, string columnSQL, DataTable resultTable, string MultiSelectColumnName, bool hasYearMonth)
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;
                cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;

                string whereSQL = criteria.BuildSQL(cmd);

                if (criteria is StockTransferCriteria)
                {
                    StockTransferCriteria orderCriteria = criteria as StockTransferCriteria;

                    if (orderCriteria.UDF.Length > 0)
                    {
                        string udfSQL = new UDFUtil(myDBSetting).GenerateUDFSearchString(cmd, "XFER", "A", orderCriteria.UDF);
                        if (udfSQL.Trim().Length > 0)
                        {
                            if (whereSQL.Length == 0)
                            {
                                whereSQL = udfSQL;
                            }
                            else
                            {
                                // The UDF condition is joined with OR, which widens the result. A
                                // criteria clause X and a UDF clause Y give "X OR Y".
                                whereSQL = whereSQL + " OR " + udfSQL;
                            }
                        }
                    }

                    if (orderCriteria.DetailUDF.Length > 0)
                    {
                        string udfSQL = new UDFUtil(myDBSetting).GenerateUDFSearchString(cmd, "XFERDTL", "B", orderCriteria.DetailUDF);
                        if (udfSQL.Trim().Length > 0)
                        {
                            if (whereSQL.Length == 0)
                            {
                                whereSQL = udfSQL;
                            }
                            else
                            {
                                whereSQL = whereSQL + " OR " + udfSQL;
                            }
                        }
                    }
                }

                // Detail columns are detected by the substring "B.". The join query is extended
                // with AND, so it already carries its own WHERE clause; the master-only query gets
                // a new WHERE.
                if (whereSQL.IndexOf("B.") >= 0)
                {
                    cmd.CommandText = String.Format(LoadSearchMasterDataSQL, columnSQL);
                    if (whereSQL.Length > 0)
                    {
                        cmd.CommandText = cmd.CommandText + " AND (" + whereSQL + ")";
                    }
                }
                else
                {
                    cmd.CommandText = String.Format(LoadSearchMasterDataOnlySQL, columnSQL);
                    if (whereSQL.Length > 0)
                    {
                        cmd.CommandText = cmd.CommandText + " WHERE (" + whereSQL + ")";
                    }
                }
                // The user filter joins with AND when a WHERE already exists, either from the join
                // query or from a non-empty condition. Otherwise it starts the WHERE clause
                // itself.
                string filteredByUserSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "A");
                if (filteredByUserSQL.Length > 0)
                {
                    if (   whereSQL.IndexOf("B.") >= 0)
                    {
                        cmd.CommandText = cmd.CommandText + " AND " + filteredByUserSQL;
                    }
                    else if (whereSQL.Length > 0)
                    {
                        cmd.CommandText = cmd.CommandText + " AND " + filteredByUserSQL;
                    }
                    else
                    {
                        cmd.CommandText = cmd.CommandText + " WHERE " + filteredByUserSQL;
                    }
                }
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                long[] checkedKeys = null;

                // Without KeepSearchResult the table is emptied. With it, new rows are filled into
                // the existing ones, and the DocKeys of rows ticked in the selection column are
                // saved first.
                if (!criteria.KeepSearchResult)
                {
                    resultTable.Clear();
                }
                else
                {
                    if (MultiSelectColumnName.Length > 0 && resultTable.Columns[MultiSelectColumnName] != null && resultTable.Rows.Count > 0)
                    {
                        DataRow[] drSelected = resultTable.Select(String.Format("{0} = true", MultiSelectColumnName));
                        checkedKeys = new long[drSelected.Length];
                        for (int j = 0; j < drSelected.Length; j++)
                        {
                            checkedKeys[j] = Convert.ToInt64(drSelected[j]["DocKey"]);
                        }
                    }
                }

                // The primary key is set after the first fill so that Rows.Find can look rows up
                // by DocKey in the re-tick loop below.
                adapter.Fill(resultTable);

                if (resultTable.PrimaryKey.Length == 0)
                {
                    resultTable.PrimaryKey = new DataColumn[] { resultTable.Columns["DocKey"] };
                }

                // Each remembered DocKey is looked up again and re-ticked. A key that is no longer
                // in the table is skipped.
                if (checkedKeys != null)
                {
                    foreach (long docKey in checkedKeys)
                    {
                        DataRow dr = resultTable.Rows.Find(docKey);
                        if (dr != null)
                        {
                            dr[MultiSelectColumnName] = true;
                        }
                    }
                }

                if (hasYearMonth)
                {
                    if (resultTable.Columns.IndexOf("YearMonth") < 0)
                    {
                        resultTable.Columns.Add("YearMonth", typeof(System.String));
                    }
                    if (resultTable.Columns.IndexOf("Year") < 0)
                    {
                        resultTable.Columns.Add("Year", typeof(System.String));
                    }
                    foreach (DataRow dr in resultTable.Rows)
                    {
                        dr.BeginEdit();
                        dr["YearMonth"] = Convert.ToDateTime(dr["DocDate"]).ToString("yyyy.MM");
                        dr["Year"] = Convert.ToDateTime(dr["DocDate"]).ToString("yyyy");
                        dr.EndEdit();
                    }
                    resultTable.AcceptChanges();
                }

                return resultTable.Rows.Count;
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
        /// Loads master and detail data for the report designer from fixed queries that take no
        /// parameters.
        /// </summary>
        protected override DataSet LoadDesignReportData()
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);

            try
            {
                DataSet ds = new DataSet();
                conn.Open();

                SqlDataAdapter aptMaster = new SqlDataAdapter(new SqlCommand(LoadDesignReportMasterDataSQL, conn));
                aptMaster.Fill(ds, MasterTableName);

                SqlDataAdapter aptDetail = new SqlDataAdapter(new SqlCommand(LoadDesignReportDetailDataSQL, conn));
                aptDetail.Fill(ds, DetailTableName);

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
        protected override DataSet LoadReportData(long docKey)
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);

            try
            {
                DataSet ds = new DataSet();
                conn.Open();

                SqlCommand masterCmd = new SqlCommand(LoadReportMasterDataSQL, conn);
                masterCmd.Parameters.AddWithValue("@DocKey", docKey);

                SqlDataAdapter aptMaster = new SqlDataAdapter(masterCmd);
                aptMaster.Fill(ds, MasterTableName);

                SqlCommand detailCmd = new SqlCommand(LoadReportDetailDataSQL, conn);
                detailCmd.Parameters.AddWithValue("@DocKey", docKey);

                SqlDataAdapter aptDetail = new SqlDataAdapter(detailCmd);
                aptDetail.Fill(ds, DetailTableName);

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
        /// Runs the document listing search. Each name in the comma list is qualified with XFER. If
        /// a UDF field is named Foo, the entry "XFERFoo" becomes "XFER.Foo AS XFERFoo" and "DocNo"
        /// becomes "XFER.DocNo". Results are sorted by number or date, ticks are restored, and the
        /// Year and YearMonth grouping columns are always added.
        /// </summary>
        public override void DocumentListingBasicSearch(StockTransferReportingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
            string[] colNames = columnName.Split(',');
            columnName = string.Empty;

            foreach (string colName in colNames)
            {
                bool isFind = false;
                foreach (UDFColumn udfCol in new UDFUtil(myDBSetting).GetUDF("XFER"))
                {
                    if (("XFER" + udfCol.FieldName) == colName.Trim())
                    {
                        columnName = columnName + "XFER." + udfCol.FieldName + " AS XFER" + udfCol.FieldName + ",";
                        isFind = true;
                        break;
                    }
                }
                if (!isFind)
                {
                    columnName += colName.Replace(colName, "XFER." + colName + ",");
                }
            }

            // Each entry above ends with a comma, so one trailing comma is removed to leave a
            // valid SELECT list.
            if (columnName.EndsWith(","))
            {
                columnName = columnName.Remove(columnName.Length - 1, 1);
            }
            columnName = columnName.Trim();

            //Build Where SQL
            string whereSQL = string.Empty;
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;
                string criteriaSQL = GetWhereSQL(criteria, cmd);

                // Without criteria, the fallback query ends in "Where (1=1)", so the user filter
                // below can always be appended with AND.
                if (criteriaSQL == string.Empty)
                {
                    whereSQL = string.Format("Select DISTINCT {0}, DocKey From XFER Where (1=1)", columnName);
                }
                else
                {
                    whereSQL = string.Format(DocumentStyleReportingBasicSearchSQL, columnName, criteriaSQL);
                }

                string filteredByUserSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "XFER");
                if (filteredByUserSQL.Length > 0)
                {
                    whereSQL = whereSQL + " AND " + filteredByUserSQL;
                }

                cmd.CommandText = whereSQL;
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                long[] checkedKeys = null;

                if (!criteria.KeepSearchResult)
                {
                    resultDataTable.Clear();
                }
                else
                {
                    if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                    {
                        DataRow[] drSelected = resultDataTable.Select(String.Format("{0} = true", checkEditColumnName));
                        checkedKeys = new long[drSelected.Length];
                        for (int j = 0; j < drSelected.Length; j++)
                        {
                            checkedKeys[j] = Convert.ToInt64(drSelected[j]["DocKey"]);
                        }
                    }
                }

                conn.Open();
                adapter.Fill(resultDataTable);

                if (resultDataTable.PrimaryKey.Length == 0)
                {
                    resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };
                }
                // Only DefaultView is sorted. The order of rows in the table itself is left as
                // Fill produced it.
                if (criteria.SortBy == StockTransferListingSortByOption.DocumentNo)
                {
                    resultDataTable.DefaultView.Sort = "DocNo";
                }
                else
                {
                    resultDataTable.DefaultView.Sort = "DocDate";
                }

                if (checkedKeys != null)
                {
                    foreach (long docKey in checkedKeys)
                    {
                        DataRow dr = resultDataTable.Rows.Find(docKey);
                        if (dr != null)
                        {
                            dr[checkEditColumnName] = true;
                        }
                    }
                }

                //Add Year Month For Group Column
                if (resultDataTable.Columns.IndexOf("YearMonth") < 0)
                {
                    resultDataTable.Columns.Add("YearMonth", typeof(System.String));
                }

                if (resultDataTable.Columns.IndexOf("Year") < 0)
                {
                    resultDataTable.Columns.Add("Year", typeof(System.String));
                }

                // Unlike the other searches, this method fills the grouping columns on every call,
                // whatever the caller passes.
                foreach (DataRow dr in resultDataTable.Rows)
                {                    
                    dr.BeginEdit();
                    dr["YearMonth"] = Convert.ToDateTime(dr["DocDate"]).ToString("yyyy.MM");
                    dr["Year"] = Convert.ToDateTime(dr["DocDate"]).ToString("yyyy");
                    dr.EndEdit();
                }
                resultDataTable.AcceptChanges();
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
        /// Combines the date, document, from-location and to-location filters. MatchAll makes every
        /// filter required. The cancelled option then adds Cancelled = 'F' or 'T'; any other option
        /// adds nothing. With only a date filter and UnCancelled, the result is the date clause
        /// followed by " And XFER.Cancelled = 'F' ". Returns an empty string when nothing applies.
        /// </summary>
        protected string GetWhereSQL(StockTransferReportingCriteria reportingCriteria, SqlCommand cmd)
        {
            string whereSQL = "";
            SearchCriteria whereCriteria = new SearchCriteria();

            whereCriteria.AddFilter(reportingCriteria.DateFilter);
            whereCriteria.AddFilter(reportingCriteria.DocumentFilter);
            whereCriteria.AddFilter(reportingCriteria.FromLocationFilter);
            whereCriteria.AddFilter(reportingCriteria.ToLocationFilter);
            whereCriteria.MatchAll = true;
            string criteriaSQL = whereCriteria.BuildSQL(cmd);
            if (criteriaSQL.Length > 0)
            {
                whereSQL = criteriaSQL;
            }
            if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.UnCancelled)
            {
                if (whereSQL.Length > 0)
                {
                    whereSQL += " And XFER.Cancelled = 'F' ";
                }
                else
                {
                    whereSQL = " XFER.Cancelled = 'F' ";
                }
            }
            else if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
            {
                if (whereSQL.Length > 0)
                {
                    whereSQL += " And XFER.Cancelled = 'T' ";
                }
                else
                {
                    whereSQL = " XFER.Cancelled = 'T' ";
                }
            }
            return whereSQL;

        }

        /// <summary>
        /// Runs the quick search. Every column is qualified with "XFER." and no UDF alias mapping
        /// is applied. The criteria are matched with OR, and UDF conditions use the table names
        /// XFER and XFERDTL as their aliases. Unlike the listing search, no sort or grouping
        /// columns are set.
        /// </summary>
        public override void BasicSearch(StockTransferCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
            string[] colNames = columnName.Split(',');
            columnName = string.Empty;
            foreach (string colName in colNames)
            {
                columnName += colName.Replace(colName, "XFER." + colName + ",");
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
                cmd.Connection = conn;

                // Setting MatchAll changes the caller's criteria object, so it stays false after
                // this call returns.
                criteria.MatchAll = false;
                string whereSQL = criteria.BuildSQL(cmd);
                if (criteria.UDF.Length > 0)
                {
                    string udfSQL = new UDFUtil(myDBSetting).GenerateUDFSearchString(cmd, "XFER", "XFER", criteria.UDF);
                    if (udfSQL.Trim().Length > 0)
                    {
                        if (whereSQL.Length == 0)
                        {
                            whereSQL = udfSQL;
                        }
                        else
                        {
                            whereSQL = whereSQL + " OR " + udfSQL;
                        }
                    }
                }

                if (criteria.DetailUDF.Length > 0)
                {
                    string udfSQL = new UDFUtil(myDBSetting).GenerateUDFSearchString(cmd, "XFERDTL", "XFERDTL", criteria.DetailUDF);
                    if (udfSQL.Trim().Length > 0)
                    {
                        if (whereSQL.Length == 0)
                        {
                            whereSQL = udfSQL;
                        }
                        else
                        {
                            whereSQL = whereSQL + " OR " + udfSQL;
                        }
                    }
                }

                string cmdSQL = string.Empty;

                // An empty condition falls back to a plain DISTINCT query ending in "(1=1)", so
                // the user filter can be appended with AND.
                if (whereSQL == string.Empty)
                {
                    cmdSQL = string.Format("Select DISTINCT {0}, DocKey From XFER Where (1=1)", columnName);
                }
                else
                {
                    cmdSQL = string.Format(BasicSearchSQL, columnName, whereSQL);
                }

                string filteredByUserSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "XFER");
                if (filteredByUserSQL.Length > 0)
                {
                    cmdSQL = cmdSQL + " AND " + filteredByUserSQL;
                }

                cmd.CommandText = cmdSQL;
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                long[] checkedKeys = null;

                if (!criteria.KeepSearchResult)
                {
                    resultDataTable.Clear();
                }
                else
                {
                    if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                    {
                        DataRow[] drSelected = resultDataTable.Select(String.Format("{0} = true", checkEditColumnName));
                        checkedKeys = new long[drSelected.Length];
                        for (int j = 0; j < drSelected.Length; j++)
                        {
                            checkedKeys[j] = Convert.ToInt64(drSelected[j]["DocKey"]);
                        }
                    }
                }

                conn.Open();
                adapter.Fill(resultDataTable);

                if (resultDataTable.PrimaryKey.Length == 0)
                {
                    resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };
                }

                if (checkedKeys != null)
                {
                    foreach (long docKey in checkedKeys)
                    {
                        DataRow dr = resultDataTable.Rows.Find(docKey);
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
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Runs the advanced search. Columns are qualified with alias A, and UDF columns are
        /// returned as XFER plus the field name. The query always joins XFERDTL B on DocKey, so
        /// only documents with at least one detail row can match. DocKey is not added
        /// automatically, so the caller's column list must include it for the primary key and
        /// re-ticking to work.
        /// </summary>
        public override void AdvanceSearch(AdvancedStockTransferCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
            string[] colNames = columnName.Split(',');
            columnName = string.Empty;
            foreach (string colName in colNames)
            {
                bool isFind = false;
                foreach (UDFColumn udfCol in new UDFUtil(myDBSetting).GetUDF("XFER"))
                {
                    if (("XFER" + udfCol.FieldName) == colName.Trim())
                    {
                        columnName = columnName + "A." + udfCol.FieldName + " AS XFER" + udfCol.FieldName + ",";
                        isFind = true;
                        break;
                    }
                }
                if (!isFind)
                {
                    columnName += colName.Replace(colName, "A." + colName + ",");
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
                cmd.Connection = conn;
                string whereSQL = criteria.BuildSQL(cmd);

                string cmdSQL = string.Empty;

                if (whereSQL != string.Empty)
                {
                    cmdSQL = string.Format("Select DISTINCT {0} From XFER A, XFERDTL B where A.DocKey = B.DocKey and {1}", columnName, whereSQL);
                }
                else
                {
                    cmdSQL = string.Format("Select DISTINCT {0} From XFER A, XFERDTL B where A.DocKey = B.DocKey ", columnName);
                }

                string filteredByUserSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "A");
                if (filteredByUserSQL.Length > 0)
                {
                    cmdSQL = cmdSQL + " AND " + filteredByUserSQL;
                }

                cmd.CommandText = cmdSQL; ;
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                long[] checkedKeys = null;

                if (!criteria.KeepSearchResult)
                {
                    resultDataTable.Clear();
                }
                else
                {
                    if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                    {
                        DataRow[] drSelected = resultDataTable.Select(String.Format("{0} = true", checkEditColumnName));
                        checkedKeys = new long[drSelected.Length];
                        for (int j = 0; j < drSelected.Length; j++)
                        {
                            checkedKeys[j] = Convert.ToInt64(drSelected[j]["DocKey"]);
                        }
                    }
                }

                conn.Open();
                adapter.Fill(resultDataTable);

                if (resultDataTable.PrimaryKey.Length == 0)
                {
                    resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };
                }

                if (checkedKeys != null)
                {
                    foreach (long docKey in checkedKeys)
                    {
                        DataRow dr = resultDataTable.Rows.Find(docKey);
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
                conn.Close();
                conn.Dispose();
            }
        }






        /// <summary>
        /// Loads sample data for the listing report designer: the first 100 masters by DocKey and
        /// the details for a TOP 100 set of keys. Blank group columns keep the same column layout
        /// as the real listing data.
        /// </summary>
        protected override DataSet LoadDocumentListingReportDesignerData()
        {
            String columnSQL = "SELECT TOP 100 * {0} {1} FROM vStockTransfer ORDER BY DocKey";
            String columnSQLDetail = "SELECT * FROM vStockTransferDetail WHERE DocKey IN (SELECT TOP 100 DocKey FROM vStockTransfer) ORDER BY DocKey, Seq";


            // Builds SortID as year, zero-padded month and zero-padded day. Month 7 and day 4 give
            // a value ending in "0704", so text order matches date order.
            String sortableSQL = ", (cast(year(vStockTransfer.DocDate) as varchar(4)) + case when (month(vStockTransfer.DocDate) < 10) then '0' + cast(month(vStockTransfer.DocDate) as varchar(2)) else cast(month(vStockTransfer.DocDate) as varchar(2)) end + case when (day(vStockTransfer.DocDate) < 10) then '0' + cast(day(vStockTransfer.DocDate) as varchar(2)) else cast(day(vStockTransfer.DocDate) as varchar(2))end )AS SortID ";
            string groupableSQL = ",'' AS GroupID, '' AS GroupIDName, '' AS GroupIDDisplay, '' AS GroupIDDescription ";
            
            // The sort expression fills {0} and the group expression fills {1}, both after the "*"
            // in the SELECT list.
            columnSQL = string.Format(columnSQL, sortableSQL, groupableSQL);

            DataSet ds = new DataSet();
            myDBSetting.LoadDataSet(ds, MasterTableName, columnSQL, false);
            myDBSetting.LoadDataSet(ds, DetailTableName, columnSQLDetail, false);
            return ds;
        }

        protected override DataSet LoadDocumentListingReportData(String docKeys, StockTransferReportingCriteria criteria)
        {
            String whereSQL = "SELECT * {0} {1} FROM vStockTransfer WHERE DocKey IN (SELECT * FROM LIST(@DocKeyList))";
            String whereSQLDetail = "SELECT * FROM vStockTransferDetail WHERE DocKey IN (SELECT * FROM LIST(@DocKeyList)) ORDER BY Seq";

            String sortableSQL = "";
            String groupableSQL = "";

            if (criteria != null)
            {
                #region Sorting
                if (criteria.SortBy == StockTransferListingSortByOption.DocumentNo)
                {
                    sortableSQL = ",vStockTransfer.DocNo AS SortID";
                }
                else if (criteria.SortBy == StockTransferListingSortByOption.Date)
                {
                    sortableSQL = ", (cast(year(vStockTransfer.DocDate) as varchar(4)) + case when (month(vStockTransfer.DocDate) < 10) then '0' + cast(month(vStockTransfer.DocDate) as varchar(2)) else cast(month(vStockTransfer.DocDate) as varchar(2)) end + case when (day(vStockTransfer.DocDate) < 10) then '0' + cast(day(vStockTransfer.DocDate) as varchar(2)) else cast(day(vStockTransfer.DocDate) as varchar(2))end )AS SortID ";
                }
                else if (criteria.SortBy == StockTransferListingSortByOption.FromLocation)
                {
                    sortableSQL = ",vStockTransfer.FromLocation AS SortID";
                }
                else if (criteria.SortBy == StockTransferListingSortByOption.ToLocation)
                {
                    sortableSQL = ",vStockTransfer.ToLocation AS SortID";
                }

                #endregion

                #region Grouping
                // Each grouping option supplies GroupID, GroupIDName, GroupIDDisplay and
                // GroupIDDescription, so the report layout binds to the same column names
                // whichever option is chosen.
                if (criteria.GroupBy == StockTransferListingGroupByOption.None)
                {
                    groupableSQL = ",'' AS GroupID, '' AS GroupIDName, '' AS GroupIDDisplay, '' AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == StockTransferListingGroupByOption.Date)
                {
                    // Date grouping uses three forms. GroupID is year/month/day with padded parts,
                    // GroupIDDisplay is day, month and year run together, and the description
                    // reads "Group By" with day/month/year.
                    groupableSQL = ",(cast(year(vStockTransfer.DocDate) as varchar(4)) +'/'+ case when (month(vStockTransfer.DocDate) < 10) then '0' + cast(month(vStockTransfer.DocDate) as varchar(2)) else cast(month(vStockTransfer.DocDate) as varchar(2)) end +'/'+ case when (day(vStockTransfer.DocDate) < 10) then '0' + cast(day(vStockTransfer.DocDate) as varchar(2)) else cast(day(vStockTransfer.DocDate) as varchar(2))end ) AS GroupID, 'Date' AS GroupIDName, (case when (day(vStockTransfer.DocDate) < 10) then '0' + cast(day(vStockTransfer.DocDate) as varchar(2)) else cast(day(vStockTransfer.DocDate) as varchar(2))end  + case when (month(vStockTransfer.DocDate) < 10) then '0' + cast(month(vStockTransfer.DocDate) as varchar(2)) else cast(month(vStockTransfer.DocDate) as varchar(2)) end + cast(year(vStockTransfer.DocDate) as varchar(4))) AS GroupIDDisplay, 'Group By ' + (case when (day(vStockTransfer.DocDate) < 10) then '0' + cast(day(vStockTransfer.DocDate) as varchar(2)) else cast(day(vStockTransfer.DocDate) as varchar(2))end +'/'+ case when (month(vStockTransfer.DocDate) < 10) then '0' + cast(month(vStockTransfer.DocDate) as varchar(2)) else cast(month(vStockTransfer.DocDate) as varchar(2)) end +'/'+ cast(year(vStockTransfer.DocDate) as varchar(4))) As GroupIDDescription ";
                }
                else if (criteria.GroupBy == StockTransferListingGroupByOption.Month)
                {
                    // Month grouping uses year plus padded month as GroupID. The display and
                    // description use the month name from DateName followed by the year.
                    groupableSQL = ",cast(year(vStockTransfer.DocDate) as varchar(4)) + (case when (month(vStockTransfer.DocDate) < 10) then '0' + cast(month(vStockTransfer.DocDate) as varchar(2)) else cast(month(vStockTransfer.DocDate) as varchar(2))end ) AS GroupID, 'Month' AS GroupIDName, DateName(mm,vStockTransfer.DocDate) + ' '+ cast(year(vStockTransfer.DocDate) as varchar(4)) AS GroupIDDisplay, 'Group By ' + DateName(mm,vStockTransfer.DocDate) + ' '+ cast(year(vStockTransfer.DocDate) as varchar(4)) AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == StockTransferListingGroupByOption.Year)
                {
                    groupableSQL = ",cast(year(vStockTransfer.DocDate) as varchar(4)) AS GroupID, 'Year' AS GroupIDName, cast(year(vStockTransfer.DocDate) as varchar(4)) AS GroupIDDisplay, 'Group By ' + cast(year(vStockTransfer.DocDate) AS varchar(4)) AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == StockTransferListingGroupByOption.FromLocation)
                {
                    groupableSQL = ",vStockTransfer.FromLocation AS GroupID, 'From Location' AS GroupIDName, vStockTransfer.FromLocation AS GroupIDDisplay, vStockTransfer.FromLocationDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == StockTransferListingGroupByOption.ToLocation)
                {
                    groupableSQL = ",vStockTransfer.ToLocation AS GroupID, 'To Location' AS GroupIDName, vStockTransfer.ToLocation AS GroupIDDisplay, vStockTransfer.ToLocationDescription AS GroupIDDescription ";
                }

                #endregion
            }
            whereSQL = string.Format(whereSQL, sortableSQL, groupableSQL);

            DataSet ds = new DataSet();
            // Both queries use the same key list, so the detail rows cover exactly the selected
            // masters.
            myDBSetting.LoadDataSet(ds, MasterTableName, whereSQL, false, new SqlParameter("@DocKeyList", docKeys));
            myDBSetting.LoadDataSet(ds, DetailTableName, whereSQLDetail, false, new SqlParameter("@DocKeyList", docKeys));
            return ds;
        }

        #endregion

        #region Publish Document

        /// <summary>
        /// Returns the fixed document-info columns followed by every XFER UDF field.
        /// GetDocumentInfoTable reads this column set and SaveDocumentInfoTable writes it back.
        /// </summary>
        private string GetDocumentInfoColumns()
        {
            string columnSQL = "DocKey, DocNo, DocDate, Description, Total, RefDocNo, Note, Remark1, Remark2, Remark3, Remark4";
            foreach (UDFColumn udfCol in new UDFUtil(myDBSetting).GetUDF("XFER"))
            {
                columnSQL = columnSQL + ", " + udfCol.FieldName;
            }
            return columnSQL;
        }

        /// <summary>
        /// A null docKeys loads every XFER document. Otherwise the keys are joined into one
        /// comma-separated string and passed as the single "?" argument that List expands in SQL.
        /// </summary>
        public override DataTable GetDocumentInfoTable(long[] docKeys)
        {
            string columnSQL = GetDocumentInfoColumns();
            if (docKeys == null)
            {
                string sql = string.Format("SELECT {0} FROM XFER", columnSQL);
                return myDBSetting.GetDataTable(sql, true);
            }
            else
            {
                string keys = StringHelper.ArrayListToCommaString(new ArrayList(docKeys));
                string sql = string.Format("SELECT {0} FROM XFER WHERE DocKey IN (SELECT * FROM List(?))", columnSQL);
                return myDBSetting.GetDataTable(sql, true, keys);
            }
        }
        #endregion
    }
}
