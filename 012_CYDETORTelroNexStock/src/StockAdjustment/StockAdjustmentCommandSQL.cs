/*
 * Implements stock adjustment documents on SQL Server over the ADJ and ADJDTL tables. It loads a
 * document's master rows, detail rows and serial-number transactions, steps between documents,
 * saves and deletes inside one database transaction, and builds search, listing and report
 * queries. Save and delete follow the same sequence: a script hook that can veto the operation
 * runs first, then audit logging, serial-number and stock-costing work and the table writes all
 * share one transaction, and the after-events and the DataSetUpdate notification run once that
 * transaction has ended. The search methods compose a condition from the criteria, UDF conditions
 * and a per-user filter. They then fill a caller-supplied table keyed on DocKey, and when results
 * are kept they restore rows that were ticked before the search.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.SerialNumber2;
using CYDETOR.TelroNex.UDF;
using Convert = CYDETOR.Data.Convert;
using DataError = CYDETOR.Data.DataError;

namespace CYDETOR.TelroNex.Stock.StockAdjustment
{
    /// <summary>
    /// Concrete command whose overrides give the abstract StockAdjustmentCommand its database
    /// behaviour; the SQL text members it uses, such as LoadMasterDataSQL and SaveMasterDataSQL,
    /// and fields such as myDBSetting are inherited rather than declared here.
    /// </summary>
    [Serializable]
    public class StockAdjustmentCommandSQL : StockAdjustmentCommand
    {
        // Overrides abstract methods in base class

        protected override DataSet LoadData(long docKey)
        {
            // Loads the master and detail rows for the key, then appends the serial-number
            // transaction table as a further table, so the document and its serial numbers travel
            // together in one DataSet.
            DataSet dataSet = DocumentHelper.LoadMasterDetailData(myDBSetting, docKey, LoadMasterDataSQL, LoadDetailDataSQL);
            dataSet.Tables.Add(SerialNumberHelper.GetSNTransByDocKey(myDBSetting, docKey));

            UDFUtil udfUtil = new UDFUtil(myDBSetting);
            // Applies UDF default values to the loaded rows, with ADJ naming the master table's
            // user fields and ADJDTL the detail table's.
            udfUtil.SetDefaultValue("ADJ", dataSet.Tables[MasterTableName]);
            udfUtil.SetDefaultValue("ADJDTL", dataSet.Tables[DetailTableName]);

            return dataSet;
        }

        protected override DataSet LoadData(string docNo)
        {
            DataSet dataSet = DocumentHelper.LoadMasterDetailData(myDBSetting, docNo, LoadMasterDataByDocNoSQL, LoadDetailDataByDocNoSQL);
            // The serial-number lookup needs a DocKey, so it is read from the first master row; if
            // the master table comes back empty, Rows[0] throws IndexOutOfRangeException instead
            // of returning an empty document.
            dataSet.Tables.Add(SerialNumberHelper.GetSNTransByDocKey(myDBSetting, Convert.ToInt64(dataSet.Tables[MasterTableName].Rows[0]["DocKey"])));

            UDFUtil udfUtil = new UDFUtil(myDBSetting);
            udfUtil.SetDefaultValue("ADJ", dataSet.Tables[MasterTableName]);
            udfUtil.SetDefaultValue("ADJDTL", dataSet.Tables[DetailTableName]);

            return dataSet;
        }

        protected override long LoadFirst()
        {
            // Navigation is delegated to DocumentHelper for table ADJ; first and last take no
            // argument, while next and previous are positioned by document number, not by key.
            return DocumentHelper.GetFirstDocumentKey(myDBSetting, "ADJ");
        }

        protected override long LoadLast()
        {
            return DocumentHelper.GetLastDocumentKey(myDBSetting, "ADJ");
        }

        protected override long LoadNext(string docNo)
        {
            return DocumentHelper.GetNextDocumentKey(myDBSetting, "ADJ", docNo);
        }

        protected override long LoadPrev(string docNo)
        {
            return DocumentHelper.GetPrevDocumentKey(myDBSetting, "ADJ", docNo);
        }

        protected internal override void SaveData(StockAdjustment stockAdjustment)
        {
            string newDocNo = "";
            DataSet ds = null;
            DataRow masterRow;
            bool docIsNew = false;

            // The license transaction counter is switched off for the whole save and switched back
            // on in finally; it is incremented once, through IncTransactionCount, after the
            // transaction has ended.
            CYDETOR.TelroNex.LicenseControl.TransactionControl.DisableTransactionCounter();
            // Every write below goes through localTransaction, a DBSetting bound to one database
            // transaction. Nothing is committed until Commit at the end of the try block, and
            // EndTransaction in finally runs whether or not Commit was reached.
            DBSetting localTransaction = this.myDBSetting.StartTransaction();
            try
            {
                StockAdjustmentBeforeSaveEventArgs beforeSaveArg = new StockAdjustmentBeforeSaveEventArgs(stockAdjustment, localTransaction);
                Object[] parameters = new Object[] { beforeSaveArg };

                // BeforeSave sees the caller's live document and the transaction. A script vetoes
                // the save either by setting ErrorMessage, which becomes the exception text, or by
                // setting myAbort, which throws with an empty message; either way nothing has been
                // written yet.
                stockAdjustment.ScriptObject.RunMethod("BeforeSave", new Type[] { beforeSaveArg.GetType() } , parameters);
                if ((beforeSaveArg.ErrorMessage != null) && (beforeSaveArg.ErrorMessage.Length > 0))
                    throw new CYDETOR.TelroNex.ContextException.StandardApplicationException(beforeSaveArg.ErrorMessage);

                if (beforeSaveArg.myAbort)
                    throw new CYDETOR.TelroNex.ContextException.StandardApplicationException("");

                // All later steps work on a copy of the caller's DataSet, so numbering, auditing
                // and adapter updates change the copy, not the caller's rows. sa wraps that copy
                // with a command bound to localTransaction, so the OnSave hook works within the
                // same transaction.
                ds = stockAdjustment.StockAdjustmentDataSet.Copy();
                StockAdjustment sa = new StockAdjustment(CYDETOR.TelroNex.Stock.StockAdjustment.StockAdjustmentCommand.Create(localTransaction), ds, stockAdjustment.Action);

                StockAdjustmentOnSaveEventArgs onSaveArg = new StockAdjustmentOnSaveEventArgs(sa, localTransaction);
                stockAdjustment.ScriptObject.RunMethod("OnSave", new Type[] { onSaveArg.GetType() }, new Object[] { onSaveArg });

                masterRow = ds.Tables[MasterTableName].Rows[0];
                // A document that has never been saved carries the placeholder DocNo "<<New>>";
                // only in that case is a new number drawn.
                docIsNew = (masterRow["DocNo"].ToString() == "<<New>>");

                if (docIsNew)
                {
                    CYDETOR.TelroNex.Document.Document doc = CYDETOR.TelroNex.Document.Document.CreateDocument(localTransaction);
                    // The number is taken from the SA numbering series through a Document bound to
                    // the transaction, using the caller's number format name and the master row's
                    // DocDate.
                    masterRow["DocNo"] = doc.IncreaseNextNumber("SA", stockAdjustment.DocNoFormatName, Convert.ToDateTime(masterRow["DocDate"]));
                    StockAdjustmentEventArgs onGetNewDocNoArg = new StockAdjustmentEventArgs(sa);
                    // OnGetNewDocumentNo runs after the number is written to masterRow, and
                    // newDocNo is read from masterRow only after the hook returns, so the number
                    // kept is whatever the row holds at that point.
                    stockAdjustment.ScriptObject.RunMethod("OnGetNewDocumentNo", new Type[] { onGetNewDocNoArg.GetType() }, new Object[] { onGetNewDocNoArg });

                    newDocNo = masterRow["DocNo"].ToString();
                }

                // Writes this document's Description to the registry under the stock adjustment
                // description ID, using the transaction, so the value rolls back together with the
                // document if Commit is never reached.
                DBRegistry registry = DBRegistry.Create(localTransaction);
                BaseRegistryID registryId;
                registryId = new CYDETOR.TelroNex.RegistryID.LastSavedDescriptionID.StockAdjustmentDescriptionID();
                registryId.NewValue = masterRow["Description"].ToString();
                registry.SetValue(registryId);

                // The audit entry, serial-number save and cancel check all run before the adapter
                // updates below. DataAdapter.Update accepts each row it saves, which resets row
                // states and discards original values, so these steps would otherwise see no
                // pending changes.
                PostAuditLog(ds, localTransaction, DocumentHelper.DetermineEventType(masterRow));
                
                this.SaveSerialNo(ds, localTransaction);

                if (masterRow.RowState == DataRowState.Modified)
                {
                    // Original and current versions of Cancelled exist only while the row is
                    // Modified, which is why this check is limited to that state. A change in
                    // either direction cancels or restores the document's serial numbers, with
                    // newCancelled saying which.
                    bool orgCancelled = Convert.TextToBoolean(masterRow["Cancelled", DataRowVersion.Original]);
                    bool newCancelled = Convert.TextToBoolean(masterRow["Cancelled", DataRowVersion.Current]);

                    if (orgCancelled != newCancelled)
                        this.CancelUncancelSerialNo(ds, localTransaction, newCancelled);
                }

                // The SqlCommandBuilder is created only for its side effect: it attaches itself to
                // the adapter and generates the INSERT, UPDATE and DELETE commands from the SELECT
                // in SaveMasterDataSQL, which therefore has to return the table's key columns.
                SqlDataAdapter masterDataAdapter = new SqlDataAdapter(localTransaction.CreateCommand(SaveMasterDataSQL));
                new SqlCommandBuilder(masterDataAdapter);
                masterDataAdapter.Update(ds, MasterTableName);

                // Detail rows are written after the master rows, using the same command-builder
                // arrangement driven by SaveDetailDataSQL.
                SqlDataAdapter detailDataAdapter = new SqlDataAdapter(localTransaction.CreateCommand(SaveDetailDataSQL));
                new SqlCommandBuilder(detailDataAdapter);
                detailDataAdapter.Update(ds, DetailTableName);

                // Stock costing is posted from the copied DataSet after both tables are written,
                // still inside the transaction.
                this.PostToStockCosting(ds, localTransaction);

                // Removes the TempDocument record for this DocKey as part of the same transaction.
                CYDETOR.TelroNex.Common.TempDocument.Delete(localTransaction, Convert.ToInt64(masterRow["DocKey"]));

                localTransaction.Commit();
            }
            catch (SqlException sqlException)
            {
                // Only SqlException is routed to DataError.HandleSqlException. Any other
                // exception, including a veto thrown after a script hook, passes through finally
                // and leaves the method, so the steps after the try block do not run.
                DataError.HandleSqlException(sqlException);
            }
            finally
            {
                localTransaction.EndTransaction();
                CYDETOR.TelroNex.LicenseControl.TransactionControl.EnableTransactionCounter();
            }

            // The new number reaches the caller's document only after the transaction has ended.
            // Column-change handling is suspended while DocNo is set, so the assignment does not
            // fire the document's column-changed logic.
            if (docIsNew)
            {
                stockAdjustment.DisableColumnChanged();
                stockAdjustment.DocNo = newDocNo;
                stockAdjustment.EnableColumnChanged();
            }

            // The caller's DataSet never went through the adapters, so AcceptChanges is what marks
            // its rows as saved; without it the same changes would still be pending on the next
            // save.
            stockAdjustment.StockAdjustmentDataSet.AcceptChanges();

            CYDETOR.TelroNex.LicenseControl.TransactionControl.IncTransactionCount(myDBSetting);

            // DataSetUpdate is given the saved copy with the Update action, and AfterSave then
            // runs last, with the caller's document.
            DataSetUpdate.Update(myDBSetting, ds, AsyncDataSetUpdateAction.Update);

            #region Run Event
            StockAdjustmentEventArgs eventArgs = new StockAdjustmentEventArgs(stockAdjustment);
            Object[] eventParameters = new Object[] { eventArgs };
            stockAdjustment.ScriptObject.RunMethod("AfterSave", new Type[] { eventArgs.GetType() }, eventParameters);
            #endregion
        }

        protected override void DeleteData(long docKey)
        {
            // Reloads the document by key. A null result means the document is gone, and that is
            // reported as a DBConcurrencyException before any transaction is started.
            StockAdjustment localStockAdjustment = View(docKey);

            if (localStockAdjustment == null)
            {
                throw new DBConcurrencyException();
            }

            // The document date has to pass the fiscal-year check for the StockAdjustment module
            // before anything is deleted.
            this.myFiscalYear.CheckTransactionDate((DateTime)localStockAdjustment.DocDate, "StockAdjustment", myDBSetting);

            DBSetting localTransaction = this.myDBSetting.StartTransaction();
            try
            {
                #region Run Event
                StockAdjustmentBeforeDeleteEventArgs eventArgs = new StockAdjustmentBeforeDeleteEventArgs(localStockAdjustment, localTransaction);
                object[] eventParameters = new object[] { eventArgs };
                // BeforeDelete has the same veto rules as BeforeSave: a non-empty ErrorMessage or
                // myAbort throws before any row is touched.
                localStockAdjustment.ScriptObject.RunMethod("BeforeDelete", new Type[] { eventArgs.GetType() }, eventParameters);

                if ((eventArgs.ErrorMessage != null) && (eventArgs.ErrorMessage.Length > 0))
                    throw new CYDETOR.TelroNex.ContextException.StandardApplicationException(eventArgs.ErrorMessage);

                if (eventArgs.myAbort)
                    throw new CYDETOR.TelroNex.ContextException.StandardApplicationException("");
                #endregion

                DataSet localDataSet = localStockAdjustment.StockAdjustmentDataSet;

                // The audit entry is taken from the reloaded DataSet before the rows are removed
                // from the database.
                PostAuditLog(localDataSet, localTransaction, CYDETOR.TelroNex.Common.AuditTrail.EventType.DeleteDocument);

                // Master rows are deleted before detail rows, both matched on @DocKey, and serial
                // numbers and stock-costing entries are then removed within the same transaction.
                SqlCommand masterCommand = localTransaction.CreateCommand(DeleteMasterDataSQL);
				masterCommand.Parameters.AddWithValue("@DocKey", docKey);
				masterCommand.ExecuteNonQuery();

                SqlCommand detailCommand = localTransaction.CreateCommand(DeleteDetailDataSQL);
				detailCommand.Parameters.AddWithValue("@DocKey", docKey);
                detailCommand.ExecuteNonQuery();

                this.DeleteSerialNo(localDataSet, localTransaction);

                this.DeleteFromStockCosting(docKey, localTransaction);

                #region Run Event
                StockAdjustmentOnDeleteEventArgs onDeleteEventArgs = new StockAdjustmentOnDeleteEventArgs(localStockAdjustment, localTransaction);
                object[] onDeleteEventParameters = new object[] { onDeleteEventArgs };
                // OnDelete runs after all deletions but before Commit. A non-SQL exception thrown
                // by the script therefore leaves the method before Commit is reached.
                localStockAdjustment.ScriptObject.RunMethod("OnDelete", new Type[] { onDeleteEventArgs.GetType() }, onDeleteEventParameters);
                #endregion

                localTransaction.Commit();
            }
            catch (SqlException sqlException)
            {
                DataError.HandleSqlException(sqlException);
            }
            finally
            {
                localTransaction.EndTransaction();
            }

            // After the transaction ends, DataSetUpdate receives the deleted document's DataSet
            // with the Delete action, and AfterDelete then runs with that document.
            DataSetUpdate.Update(myDBSetting, localStockAdjustment.StockAdjustmentDataSet, AsyncDataSetUpdateAction.Delete);

            #region Run Event
            StockAdjustmentEventArgs eventArgs2 = new StockAdjustmentEventArgs(localStockAdjustment);
            object[] eventParameters2 = new object[] { eventArgs2 };
            localStockAdjustment.ScriptObject.RunMethod("AfterDelete", new Type[] { eventArgs2.GetType() }, eventParameters2);
            #endregion
        }

        public override void SaveDocumentInfoTable(DataTable table)
        {
            try
            {
                string columnSQL = GetDocumentInfoColumns();
                // The SELECT uses the same column list that GetDocumentInfoTable reads, so a table
                // obtained from that method can be written back here through SimpleSaveDataTable.
                string loadSQL = String.Format("SELECT {0} FROM {1}", columnSQL, "ADJ");

                myDBSetting.SimpleSaveDataTable(table, loadSQL);
            }
            catch (DBConcurrencyException)
            {
                // A DBConcurrencyException, which ADO.NET raises when an update affects no row, is
                // turned into the localized save-aborted message.
                throw new CYDETOR.TelroNex.ContextException.StandardApplicationException(Localizer.GetString(StockAdjustmentStringId.InfoMessage_SaveAborted));
            }
        }

        public override int InquireAllMaster(string columnSQL, bool hasYearMonth)
        {
            SqlConnection sqlConnection = new SqlConnection(myDBSetting.ConnectionString);

            try
            {
                sqlConnection.Open();

                // The per-user filter is requested with a WHERE keyword argument and fills the
                // second placeholder of LoadAllMasterDataSQL; the caller's column list fills the
                // first.
                string filterString = CYDETOR.TelroNex.SQLHelper.BuildFilteredByUserSQL(myDBSetting, "ADJ", "WHERE");

                SqlDataAdapter masterDataAdapter = new SqlDataAdapter(new SqlCommand(String.Format(LoadAllMasterDataSQL, columnSQL, filterString), sqlConnection));

                // myDataTableAllMaster is a field reused across calls: it is cleared and refilled
                // each time, and DocKey is set as its primary key only when it has none.
                myDataTableAllMaster.Clear();
                masterDataAdapter.Fill(myDataTableAllMaster);

                if (myDataTableAllMaster.PrimaryKey.Length == 0)
                    myDataTableAllMaster.PrimaryKey = new DataColumn[] { myDataTableAllMaster.Columns["DocKey"] };

                // With hasYearMonth set, YearMonth and Year text columns are added once and then
                // filled for every row from DocDate, as a four-digit year, a dot and a two-digit
                // month, and as the four-digit year alone.
                if (hasYearMonth)
                {
                    if (myDataTableAllMaster.Columns.IndexOf("YearMonth") < 0)
                    {
                        myDataTableAllMaster.Columns.Add("YearMonth", typeof(string));
                    }

                    if (myDataTableAllMaster.Columns.IndexOf("Year") < 0)
                    {
                        myDataTableAllMaster.Columns.Add("Year", typeof(string));
                    }

                    foreach (DataRow row in myDataTableAllMaster.Rows)
                    {
                        row.BeginEdit();
                        row["YearMonth"] = Convert.ToDateTime(row["DocDate"]).ToString("yyyy.MM");
                        row["Year"] = Convert.ToDateTime(row["DocDate"]).ToString("yyyy");
                        row.EndEdit();
                    }

                    // AcceptChanges keeps the computed YearMonth and Year values from appearing as
                    // pending edits in the shared table.
                    myDataTableAllMaster.AcceptChanges();
                }

                return myDataTableAllMaster.Rows.Count;
            }
            catch (SqlException sqlException)
            {
                DataError.HandleSqlException(sqlException);
                // After HandleSqlException returns, the exception is rethrown, so callers never
                // get a row count from a failed query.
                throw ;
            }
            finally
            {
                sqlConnection.Close();
                sqlConnection.Dispose();
            }
        }

        public override int SearchMaster(SearchCriteria criteria, string columnSQL, DataTable resultTable, string MultiSelectColumnName)
        {
            // Each requested column gets the master alias A, for example "DocNo,DocDate" becomes
            // "A.DocNo,A.DocDate," before the trailing comma is removed.
            string[] wordList = columnSQL.Split(',');
            StringBuilder sqlList = new StringBuilder();


            foreach (string s in wordList)
            {
                sqlList.Append("A.");

                sqlList.Append(s);
                sqlList.Append(",");
            }

            //Remove the last comma
            string sql = sqlList.ToString();
            if (sql.EndsWith(","))
            {
                sql = sql.Remove(sql.Length - 1, 1);
            }

            columnSQL = sql.Trim();

            SqlConnection connection = new SqlConnection(myDBSetting.ConnectionString);

            try
            {
                connection.Open();

                SqlCommand command = new SqlCommand();
                command.Connection = connection;
                // The timeout comes from the general search setting. BuildSQL returns the
                // condition text and adds its parameters to this same command, so the query has to
                // run on this command.
                command.CommandTimeout = myGeneralSetting.SearchCommandTimeout;

                string colSQL = criteria.BuildSQL(command);
                
                #region UDF 
                // For StockAdjustmentCriteria, master UDF conditions are generated against alias A
                // and detail UDF conditions against alias B, and each is joined to the existing
                // condition with OR.
                if (criteria as StockAdjustmentCriteria != null)
                {
                    StockAdjustmentCriteria stockAdjustmentCriteria = criteria as StockAdjustmentCriteria;

                    if (stockAdjustmentCriteria.UDF.Length > 0)
                    {
                        // Master UDF
                        string udfSQL = new UDFUtil(myDBSetting).GenerateUDFSearchString(command, "ADJ", "A", stockAdjustmentCriteria.UDF);
                        if (udfSQL.Trim().Length > 0)
                        {
                            if (colSQL.Length == 0)
                            {
                                colSQL = udfSQL;
                            }
                            else
                            {
                                colSQL = colSQL + " OR " + udfSQL;
                            }
                        }

                    }

                    if (stockAdjustmentCriteria.DetailUDF.Length > 0)
                    {
                        // Detail UDF
                        string detailUDFSQL = new UDFUtil(myDBSetting).GenerateUDFSearchString(command, "ADJDTL", "B", stockAdjustmentCriteria.DetailUDF);
                        if (detailUDFSQL.Trim().Length > 0)
                        {
                            if (colSQL.Length == 0)
                            {
                                colSQL = detailUDFSQL;
                            }
                            else
                            {
                                colSQL = colSQL + " OR " + detailUDFSQL;
                            }
                        }
                    }
                }
                #endregion

                // Any "B." in the condition selects LoadSearchMasterDataSQL, which covers the
                // detail table and is extended with AND, so its text must end inside a WHERE
                // clause. Otherwise the master-only query gets its own WHERE, or none when there
                // are no conditions.
                if (colSQL.IndexOf("B.")>=0)
                {
                    command.CommandText = String.Format(LoadSearchMasterDataSQL, columnSQL);

                    if (colSQL.Length > 0)
                    {
                        command.CommandText = command.CommandText + " AND (" + colSQL + ")";
                    }
                }
                else
                {
                    command.CommandText = String.Format(LoadSearchMasterDataOnlySQL, columnSQL);
                    if (colSQL.Length > 0)
                    {
                        command.CommandText = command.CommandText + " WHERE (" + colSQL + ")";
                    }

                }

                // The per-user filter is joined with AND when a WHERE is already present, either
                // from the detail query or from master-only conditions, and starts the WHERE
                // clause otherwise.
                string filterString = CYDETOR.TelroNex.SQLHelper.BuildFilteredByUserSQL(myDBSetting, "A");
                if (filterString.Length > 0)
                {
                    if (colSQL.IndexOf("B.") >= 0)
                    {
                        command.CommandText = command.CommandText + " AND " + filterString;
                    }
                    else if (colSQL.Length > 0)
                    {
                        command.CommandText = command.CommandText + " AND " + filterString;
                    }
                    else
                    {
                        command.CommandText = command.CommandText + " WHERE " + filterString;
                    }
                }

                SqlDataAdapter masterDataAdapter = new SqlDataAdapter(command);

                long[] multiSelectIDList = null;
                // Without KeepSearchResult the previous rows are discarded. With it, and when the
                // tick column exists and the table has rows, the DocKeys of ticked rows are
                // collected before Fill so the ticks can be set again afterwards.
                if (!criteria.KeepSearchResult)
                {
                    resultTable.Clear();
                }
                else if ((MultiSelectColumnName.Length > 0) && (resultTable.Rows.Count > 0) && (resultTable.Columns[MultiSelectColumnName] != null))
                {
                    // The filter is the tick column name followed by "= true", so the column must
                    // be boolean for DataTable.Select to evaluate it.
                    DataRow[] dataRows = resultTable.Select(String.Format("{0} = true", MultiSelectColumnName));

                    multiSelectIDList = new Int64[dataRows.Length];
                    for (int i = 0; i < dataRows.Length; i++)
                    {
                        multiSelectIDList[i] = Convert.ToInt64(dataRows[i]["DocKey"]);
                    }
                }
                masterDataAdapter.Fill(resultTable);

                // DocKey becomes the primary key after the first fill. Later fills into a kept
                // table then update matching rows instead of adding duplicates, and Rows.Find
                // below relies on this key.
                if (resultTable.PrimaryKey.Length == 0)
                    resultTable.PrimaryKey = new DataColumn[] { resultTable.Columns["DocKey"] };

                // Ticks are set again only on remembered DocKeys that are still present after the
                // refill; keys that have dropped out are skipped.
                if (multiSelectIDList != null)
                {
                    foreach (long id in multiSelectIDList)
                    {
                        DataRow dataRow = resultTable.Rows.Find(id);
                        if (dataRow != null)
                        {
                            dataRow[MultiSelectColumnName] = true;
                        }
                    }
                }

                return resultTable.Rows.Count;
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

        protected override DataSet LoadDesignReportData()
        {
            SqlConnection sqlConnection = new SqlConnection(myDBSetting.ConnectionString);

            try
            {
                DataSet designDataSet = new DataSet();
                sqlConnection.Open();

                // Both design-time queries run without parameters and fill tables named after the
                // document's master and detail tables, the same names that LoadReportData uses.
                SqlDataAdapter masterDataAdapter = new SqlDataAdapter(new SqlCommand(LoadDesignReportMasterDataSQL, sqlConnection));
                masterDataAdapter.Fill(designDataSet, MasterTableName);

                SqlDataAdapter detailDataAdapter = new SqlDataAdapter(new SqlCommand(LoadDesignReportDetailDataSQL, sqlConnection));
                detailDataAdapter.Fill(designDataSet, DetailTableName);

                return designDataSet;
            }
            catch (SqlException sqlException)
            {
                DataError.HandleSqlException(sqlException);
                throw ;
            }
            finally
            {
                sqlConnection.Close();
                sqlConnection.Dispose();
            }
        }

        protected override DataSet LoadReportData(long docKey)
        {
            SqlConnection sqlConnection = new SqlConnection(myDBSetting.ConnectionString);

            try
            {
                DataSet reportDataSet = new DataSet();
                sqlConnection.Open();

                // Both report queries bind the same @DocKey. The connection is already open, so
                // each Fill leaves it open, and it is closed in finally.
                SqlCommand masterCommand = new SqlCommand(LoadReportMasterDataSQL, sqlConnection);
                masterCommand.Parameters.AddWithValue("@DocKey", docKey);
                SqlDataAdapter masterDataAdapter = new SqlDataAdapter(masterCommand);
                masterDataAdapter.Fill(reportDataSet, MasterTableName);

                SqlCommand detailCommand = new SqlCommand(LoadReportDetailDataSQL, sqlConnection);
                detailCommand.Parameters.AddWithValue("@DocKey", docKey);
                SqlDataAdapter detailDataAdapter = new SqlDataAdapter(detailCommand);
                detailDataAdapter.Fill(reportDataSet, DetailTableName);

                return reportDataSet;
            }
            catch (SqlException sqlException)
            {
                DataError.HandleSqlException(sqlException);
                throw;
            }
            finally
            {
                sqlConnection.Close();
                sqlConnection.Dispose();
            }
        }

        public override void DocumentListingBasicSearch(StockAdjustmentReportingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
            // Column names are rebuilt with the ADJ prefix; an empty entry, such as one produced
            // by a trailing comma, makes String.Replace throw ArgumentException.
            string[] wordList = columnName.Split(',');
            columnName = string.Empty;

            foreach (string s in wordList)
            {
                //Check whether it is UDF or not
                bool isUDF = false;

                // A requested name equal to ADJ followed by a UDF field name is treated as that
                // UDF. For a UDF field Colour requested as ADJColour, it becomes "ADJ.Colour AS
                // ADJColour,", so the result column keeps the requested name.
                foreach (UDFColumn udfColumn in new UDFUtil(myDBSetting).GetUDF("ADJ"))
                {
                    if ("ADJ" + udfColumn.FieldName == s.Trim())
                    {
                        columnName += "ADJ." + udfColumn.FieldName + " AS ADJ" + udfColumn.FieldName + ",";
                        isUDF = true;
                        break;
                    }
                }

                if (!isUDF)
                {
                    // Replacing the whole string with its prefixed form amounts to "ADJ." + s +
                    // ","; any spaces around the name are kept after the prefix.
                    columnName += s.Replace(s, "ADJ." + s + ",");
                }
            }

            //Remove the last comma
            if (columnName.EndsWith(","))
            {
                columnName = columnName.Remove(columnName.Length - 1, 1);
            }

            columnName = columnName.Trim();

            string loadSQL = string.Empty;
            SqlConnection sqlConnection = new SqlConnection(myDBSetting.ConnectionString);

            try
            {
                SqlCommand command = new SqlCommand();
                command.Connection = sqlConnection;

                // GetWhereSQL adds its parameters to this command. With no conditions, the
                // master-only query ends in WHERE (1=1), so the user filter can always be appended
                // with AND.
                string colSQL = GetWhereSQL(criteria, command);

                if (colSQL == string.Empty)
                {
                    loadSQL = String.Format("Select DISTINCT {0}, DocKey From ADJ Where (1=1)", columnName);
                }
                else
                {
                    loadSQL = String.Format(DocumentStyleReportingBasicSearchSQL, columnName, colSQL);
                }

                string filterString = CYDETOR.TelroNex.SQLHelper.BuildFilteredByUserSQL(myDBSetting, "ADJ");
                if (filterString.Length > 0)
                {
                    loadSQL = loadSQL + " AND " + filterString;
                }
        
                command.CommandText = loadSQL;

                SqlDataAdapter masterDataAdapter = new SqlDataAdapter(command);
                long[] multiSelectIDList = null;

                // Previously ticked rows are remembered the same way as in SearchMaster, except
                // that the tick column's existence is not checked first.
                if (!criteria.KeepSearchResult)
                {
                    resultDataTable.Clear();
                }
                else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                {
                    DataRow[] dataRows = resultDataTable.Select(String.Format("{0} = true", checkEditColumnName));

                    multiSelectIDList = new Int64[dataRows.Length];
                    for (int i = 0; i < dataRows.Length; i++)
                    {
                        multiSelectIDList[i] = Convert.ToInt64(dataRows[i]["DocKey"]);
                    }
                }

                // The connection is opened only now, after all SQL text and parameters are in
                // place.
                sqlConnection.Open();
                masterDataAdapter.Fill(resultDataTable);

                if (resultDataTable.PrimaryKey.Length == 0)
                    resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };

                // Only the DefaultView is sorted, by DocNo or otherwise by DocDate; the rows
                // themselves stay in fill order.
                if (criteria.SortBy == ListingSortByOption.DocumentNo)
                {
                    resultDataTable.DefaultView.Sort = "DocNo";
                }
                else
                {
                    resultDataTable.DefaultView.Sort = "DocDate";
                }

                if (multiSelectIDList != null)
                {
                    foreach (long id in multiSelectIDList)
                    {
                        DataRow dataRow = resultDataTable.Rows.Find(id);
                        if (dataRow != null)
                        {
                            dataRow[checkEditColumnName] = true;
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
                sqlConnection.Close();
                sqlConnection.Dispose();
            }
        }

        protected string GetWhereSQL(StockAdjustmentReportingCriteria reportingCriteria, SqlCommand cmd)
        {
            string colSQL = "";
            // The date and document filters are combined with MatchAll set, so a document has to
            // satisfy both, and BuildSQL registers its parameters on cmd.
            SearchCriteria criteria = new SearchCriteria();
            criteria.AddFilter(reportingCriteria.DateFilter);
            criteria.AddFilter(reportingCriteria.DocumentFilter);
            criteria.MatchAll = true;

            string tmp2 = criteria.BuildSQL(cmd);

            if (tmp2.Length > 0)
            {
                colSQL = tmp2;
            }

            // FilterOutCancelled adds Cancelled = 'F' and OnlyCancelled adds Cancelled = 'T'. Any
            // other option adds nothing, so both kinds are listed. For example, a date condition
            // plus FilterOutCancelled becomes that condition followed by " And ADJ.Cancelled = 'F'
            // ".
            if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.FilterOutCancelled)
            {
                if (colSQL.Length > 0)
                {
                    colSQL = colSQL + " And ADJ.Cancelled = 'F' ";
                }
                else
                {
                    colSQL = " ADJ.Cancelled = 'F' ";
                }
            }
            else if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.OnlyCancelled)
            {
                if (colSQL.Length > 0)
                {
                    colSQL = colSQL + " And ADJ.Cancelled = 'T' ";
                }
                else
                {
                    colSQL = " ADJ.Cancelled = 'T' ";
                }
            }

            return colSQL;
        }


        public override void BasicSearch(StockAdjustmentCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
            // Every requested column gets the ADJ prefix; unlike the listing search, UDF names are
            // not checked here, so they are prefixed like any other column.
            string[] wordList = columnName.Split(',');
            columnName = string.Empty;

            foreach (string s in wordList)
            {
                columnName += s.Replace(s, "ADJ." + s + ",");
            }

            //Remove the last comma
            if (columnName.EndsWith(","))
            {
                columnName = columnName.Remove(columnName.Length - 1, 1);
            }

            columnName = columnName.Trim();

            SqlConnection sqlConnection = new SqlConnection(myDBSetting.ConnectionString);

            try
            {
                SqlCommand command = new SqlCommand();
                command.Connection = sqlConnection;

                // MatchAll is changed on the caller's criteria object before BuildSQL, so the new
                // value remains after this method returns.
                criteria.MatchAll = false; // for search

                string colSQL = criteria.BuildSQL(command);

                #region UDF
                if (criteria.UDF.Length > 0)
                {
                    // Master UDF
                    string udfSQL = new UDFUtil(myDBSetting).GenerateUDFSearchString(command, "ADJ", "ADJ", criteria.UDF);
                    if (udfSQL.Trim().Length > 0)
                    {
                        if (colSQL.Length == 0)
                        {
                            colSQL = udfSQL;
                        }
                        else
                        {
                            colSQL = colSQL + " OR " + udfSQL;
                        }
                    }

                }

                if (criteria.DetailUDF.Length > 0)
                {
                    // Detail UDF
                    string detailUDFSQL = new UDFUtil(myDBSetting).GenerateUDFSearchString(command, "ADJDTL", "ADJDTL", criteria.DetailUDF);
                    if (detailUDFSQL.Trim().Length > 0)
                    {
                        if (colSQL.Length == 0)
                        {
                            colSQL = detailUDFSQL;
                        }
                        else
                        {
                            colSQL = colSQL + " OR " + detailUDFSQL;
                        }
                    }
                }
                #endregion

                string loadSQL = string.Empty;

                // An empty condition falls back to a DISTINCT master-only query ending in WHERE
                // (1=1), so the user filter below can still be appended with AND.
                if (colSQL == string.Empty)
                {
                    loadSQL = String.Format("Select DISTINCT {0}, DocKey From ADJ Where (1=1)", columnName);
                }
                else
                {
                    loadSQL = String.Format(BasicSearchSQL, columnName, colSQL);
                }

                string filterString = CYDETOR.TelroNex.SQLHelper.BuildFilteredByUserSQL(myDBSetting, "ADJ");
                if (filterString.Length > 0)
                {
                    loadSQL = loadSQL + " AND " + filterString;
                }

                command.CommandText = loadSQL;

                SqlDataAdapter masterDataAdapter = new SqlDataAdapter(command);
                long[] multiSelectIDList = null;

                if (!criteria.KeepSearchResult)
                {
                    resultDataTable.Clear();
                }
                else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                {
                    DataRow[] dataRows = resultDataTable.Select(String.Format("{0} = true", checkEditColumnName));

                    multiSelectIDList = new Int64[dataRows.Length];
                    for (int i = 0; i < dataRows.Length; i++)
                    {
                        multiSelectIDList[i] = Convert.ToInt64(dataRows[i]["DocKey"]);
                    }
                }

                sqlConnection.Open();
                masterDataAdapter.Fill(resultDataTable);

                if (resultDataTable.PrimaryKey.Length == 0)
                    resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };

                if (multiSelectIDList != null)
                {
                    foreach (long id in multiSelectIDList)
                    {
                        DataRow dataRow = resultDataTable.Rows.Find(id);
                        if (dataRow != null)
                            dataRow[checkEditColumnName] = true;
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
                sqlConnection.Close();
                sqlConnection.Dispose();
            }
        }

        public override void AdvanceSearch(AdvancedStockAdjustmentCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
            // Append Table Name
            string[] wordList = columnName.Split(',');
            columnName = string.Empty;

            foreach (string s in wordList)
            {
                bool isUDF = false;

                // A UDF column requested as ADJ followed by its field name is read from alias A
                // and aliased back to the requested name; other names just get the A prefix.
                foreach (UDFColumn udfColumn in new UDFUtil(myDBSetting).GetUDF("ADJ"))
                {
                    if ("ADJ" + udfColumn.FieldName == s.Trim())
                    {
                        columnName += "A." + udfColumn.FieldName + " AS ADJ" + udfColumn.FieldName + ",";
                        isUDF = true;
                        break;
                    }
                }

                if (!isUDF)
                {
                    columnName += s.Replace(s, "A." + s + ",");
                }
            }

            //Remove the last comma
            if (columnName.EndsWith(","))
            {
                columnName = columnName.Remove(columnName.Length - 1, 1);
            }

            columnName = columnName.Trim();
            SqlConnection sqlConnection = new SqlConnection(myDBSetting.ConnectionString);

            try
            {
                SqlCommand command = new SqlCommand();
                command.Connection = sqlConnection;

                string colSQL = criteria.BuildSQL(command);
                string loadSQL = string.Empty;

                if (colSQL != string.Empty)
                {
                    // The query always joins ADJ to ADJDTL on DocKey, so a document with no detail
                    // rows is never returned, and DISTINCT collapses the repeats that several
                    // detail lines produce when only master columns are selected.
                    loadSQL = String.Format("Select DISTINCT {0} From ADJ A, ADJDTL B where A.DocKey = B.DocKey and {1}", columnName, colSQL);
                }
                else
                {
                    loadSQL = String.Format("Select DISTINCT {0} From ADJ A, ADJDTL B where A.DocKey = B.DocKey ", columnName);
                }

                // The user filter is built against alias A and appended with AND, which works in
                // both branches because each already contains a WHERE.
                string filterString = CYDETOR.TelroNex.SQLHelper.BuildFilteredByUserSQL(myDBSetting, "A");
                if (filterString.Length > 0)
                {
                    loadSQL = loadSQL + " AND " + filterString;
                }

                command.CommandText = loadSQL;

                SqlDataAdapter masterDataAdapter = new SqlDataAdapter(command);
                long[] multiSelectIDList = null;

                if (!criteria.KeepSearchResult)
                {
                    resultDataTable.Clear();
                }
                else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                {
                    DataRow[] dataRows = resultDataTable.Select(String.Format("{0} = true", checkEditColumnName));

                    multiSelectIDList = new Int64[dataRows.Length];
                    for (int i = 0; i < dataRows.Length; i++)
                    {
                        multiSelectIDList[i] = Convert.ToInt64(dataRows[i]["DocKey"]);
                    }
                }

                sqlConnection.Open();
                masterDataAdapter.Fill(resultDataTable);

                // DocKey is not added to this select list, so resultDataTable must already have a
                // DocKey column, from the caller's columns or its own schema, for the primary key
                // and Rows.Find.
                if (resultDataTable.PrimaryKey.Length == 0)
                    resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };

                if (multiSelectIDList != null)
                {
                    foreach (long id in multiSelectIDList)
                    {
                        DataRow dataRow = resultDataTable.Rows.Find(id);
                        if (dataRow != null)
                            dataRow[checkEditColumnName] = true;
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
                sqlConnection.Close();
                sqlConnection.Dispose();
            }
        }

        protected override DataSet LoadDocumentListingReportDesignerData()
        {
            SqlConnection sqlConnection = new SqlConnection(myDBSetting.ConnectionString);

            try
            {
                DataSet designDataSet = new DataSet();
                sqlConnection.Open();

                // Design data for the listing report comes from two parameterless queries, filled
                // into the master and detail table names.
                SqlDataAdapter masterDataAdapter = new SqlDataAdapter(new SqlCommand(LoadDesignDocumentListingReportMasterDataSQL, sqlConnection));
                masterDataAdapter.Fill(designDataSet, MasterTableName);

                SqlDataAdapter detailDataAdapter = new SqlDataAdapter(new SqlCommand(LoadDesignDocumentListingReportDetailDataSQL, sqlConnection));
                detailDataAdapter.Fill(designDataSet, DetailTableName);

                return designDataSet;
            }
            catch (SqlException sqlException)
            {
                DataError.HandleSqlException(sqlException);
                throw;
            }
            finally
            {
                sqlConnection.Close();
                sqlConnection.Dispose();
            }
        }

        protected override DataSet LoadDocumentListingReportData(string docKeys)
        {
            SqlConnection sqlConnection = new SqlConnection(myDBSetting.ConnectionString);
            // docKeys is formatted into both SQL templates as text rather than bound as a
            // parameter, so it must already be in the form those templates expect.
            string masterSQL = String.Format(LoadDocumentListingReportMasterDataSQL, docKeys);
            string detailSQL = String.Format(LoadDocumentListingReportDetailDataSQL, docKeys);

            try
            {
                DataSet reportDataSet = new DataSet();
                sqlConnection.Open();

                SqlDataAdapter masterDataAdapter = new SqlDataAdapter(new SqlCommand(masterSQL, sqlConnection));
                masterDataAdapter.Fill(reportDataSet, MasterTableName);

                SqlDataAdapter detailDataAdapter = new SqlDataAdapter(new SqlCommand(detailSQL, sqlConnection));
                detailDataAdapter.Fill(reportDataSet, DetailTableName);

                return reportDataSet;
            }
            catch (SqlException sqlException)
            {
                DataError.HandleSqlException(sqlException);
                throw;
            }
            finally
            {
                sqlConnection.Close();
                sqlConnection.Dispose();
            }
        }

        private string GetDocumentInfoColumns()
        {
            // The fixed document columns come first, followed by every ADJ UDF field name in the
            // order GetUDF returns them; one UDF named Colour gives a list ending "Remark4,
            // Colour".
            string columnSQL = "DocKey, " + "DocNo, " + "DocDate, "
                                + "Description, " + "Total, " + "RefDocNo, "
                                + "Note, " + "Remark1, " + "Remark2, "
                                + "Remark3, " + "Remark4"; // UDF not include

            // UDF
            foreach (UDFColumn udfcolumn in new UDFUtil(myDBSetting).GetUDF("ADJ"))
            {
                columnSQL = columnSQL + ", " + udfcolumn.FieldName;
            }

            return columnSQL;
        }

        public override DataTable GetDocumentInfoTable(long[] docKeys)
        {
            string columnSQL = GetDocumentInfoColumns();
            string loadSQL;

            // A null docKeys array selects every ADJ row, while an empty array takes the other
            // branch with an empty key list.
            if (docKeys == null)
            {
                loadSQL = String.Format("SELECT {0} FROM ADJ"
                , columnSQL);

                return myDBSetting.GetDataTable(loadSQL, true);
            }
            else
            {
                // The keys are joined into one comma-separated string and passed as the single
                // argument bound to the ? placeholder, instead of being formatted into the SQL
                // text.
                string masterIDListCSV = StringHelper.ArrayListToCommaString(new ArrayList(docKeys));

                loadSQL = String.Format("SELECT {0} FROM ADJ WHERE DocKey IN (SELECT * FROM List(?))"
                    , columnSQL);

                return myDBSetting.GetDataTable(loadSQL, true, masterIDListCSV);
            }
        }
    }
}
