/*
 * Implements the SQL Server side of the stock write-off document. It loads a document's master and
 * detail rows plus its serial-number transactions, steps to the first, last, next or previous
 * document, saves and deletes inside one transaction, and fills listing, search, info and report
 * tables. Save and delete follow one pattern: a transaction-bound DBSetting is taken from
 * myDBSetting, the BeforeX and OnX script hooks run inside the transaction, rows and side postings
 * are written, and the transaction is committed. The transaction is then ended in finally, and
 * only after that does the AfterX hook run. The search methods build a column list and WHERE text,
 * append the per-user filter from SQLHelper, and fill a caller-owned result table. They also
 * re-tick rows the caller had checked before the search.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;

using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.SerialNumber2;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.GL;
using Convert = CYDETOR.Data.Convert;
using DataError = CYDETOR.Data.DataError;

namespace CYDETOR.TelroNex.Stock.StockWriteOff
{
    /// <summary>
    /// Overrides the loaders and writers of StockWriteOffCommand with ADO.NET calls against the
    /// WOFF and WOFFDTL tables. The SQL text itself comes from inherited members such as
    /// LoadMasterDataSQL, SaveMasterDataSQL and BasicSearchSQL.
    /// </summary>
    public class StockWriteOffCommandSQL : StockWriteOffCommand
    {
        /// <summary>
        /// Loads by key. The master and detail pair is read first. The serial-number transaction
        /// table is then appended as a further table of the same DataSet. Finally, the master and
        /// detail tables are passed to UDFUtil.SetDefaultValue under the WOFF and WOFFDTL names.
        /// </summary>
        protected override DataSet LoadData(long docKey)
        {
            DataSet dataSet = DocumentHelper.LoadMasterDetailData(myDBSetting, docKey, LoadMasterDataSQL, LoadDetailDataSQL);
            dataSet.Tables.Add(SerialNumberHelper.GetSNTransByDocKey(myDBSetting, docKey));
            UDFUtil udfHelper = new UDFUtil(this.myDBSetting);

            udfHelper.SetDefaultValue("WOFF", dataSet.Tables[MasterTableName]);
            udfHelper.SetDefaultValue("WOFFDTL", dataSet.Tables[DetailTableName]);

            return dataSet;
        }

        /// <summary>
        /// Works like the key-based overload, except that the serial-number lookup needs a DocKey.
        /// That key is read from the first master row after the load, so this overload relies on
        /// the DocNo having loaded at least one master row.
        /// </summary>
        protected override DataSet LoadData(string docNo)
        {
            DataSet dataSet = DocumentHelper.LoadMasterDetailData(myDBSetting, docNo, LoadMasterDataByDocNoSQL, LoadDetailDataByDocNoSQL);
            dataSet.Tables.Add(SerialNumberHelper.GetSNTransByDocKey(myDBSetting, Convert.ToInt64(dataSet.Tables[MasterTableName].Rows[0]["DocKey"])));
            UDFUtil udfHelper = new UDFUtil(this.myDBSetting);

            udfHelper.SetDefaultValue("WOFF", dataSet.Tables[MasterTableName]);
            udfHelper.SetDefaultValue("WOFFDTL", dataSet.Tables[DetailTableName]);

            return dataSet;
        }

        /// <summary>
        /// The four navigation methods each return a document key from DocumentHelper for the WOFF
        /// type. First and last take no argument, while next and previous are positioned relative
        /// to a document number rather than a key.
        /// </summary>
        protected override long LoadFirst()
        {
            return DocumentHelper.GetFirstDocumentKey(myDBSetting, "WOFF");
        }

        protected override long LoadLast()
        {
            return DocumentHelper.GetLastDocumentKey(myDBSetting, "WOFF");
        }

        protected override long LoadNext(string docNo)
        {
            return DocumentHelper.GetNextDocumentKey(myDBSetting, "WOFF", docNo);
        }

        protected override long LoadPrev(string docNo)
        {
            return DocumentHelper.GetPrevDocumentKey(myDBSetting, "WOFF", docNo);
        }

        /// <summary>
        /// Saves a write-off in one database transaction. BeforeSave sees the live document. OnSave
        /// and OnGetNewDocumentNo see a copy wrapped in stockWriteOffForObp, and every database
        /// write is made from that copy. The caller's DataSet is touched only after the transaction
        /// has ended, when the new number is written back and AcceptChanges is called.
        /// </summary>
        protected internal override void SaveData(StockWriteOff stockWriteOff)
        {
            string newDocNo = "";
            DataSet dataSetForSaveObj = null;

            DataRow masterRow;
            bool isAddNew = false;

            // The transaction counter is switched off here and switched back on in finally. The
            // count itself is raised by IncTransactionCount below, after the transaction has
            // ended.
            TransactionControl.DisableTransactionCounter();
            // dbSetting is the transaction-bound setting. Every read and write in the try block,
            // and the command built for stockWriteOffForObp, use it instead of myDBSetting so that
            // they all join the same transaction.
            DBSetting dbSetting = myDBSetting.StartTransaction();

            try
            {
                StockWriteOffBeforeSaveEventArgs beforeEvent = new StockWriteOffBeforeSaveEventArgs(stockWriteOff, dbSetting);
                stockWriteOff.ScriptObject.RunMethod("BeforeSave", new Type[] { beforeEvent.GetType() }, new object[] { beforeEvent });
                // A script can veto the save by setting ErrorMessage, which becomes the exception
                // text, or by setting myAbort, which throws with an empty message. Either way the
                // code leaves before anything is written, and finally still ends the transaction
                // and re-enables the counter.
                if (beforeEvent.ErrorMessage != null && beforeEvent.ErrorMessage.Length > 0)
                    throw new StandardApplicationException(beforeEvent.ErrorMessage);

                if (beforeEvent.myAbort)
                    throw new StandardApplicationException("");

                // DataSet.Copy duplicates schema, data, row states and original values. The copy
                // therefore still carries the Added and Modified states and the Original Cancelled
                // value that the steps below depend on.
                dataSetForSaveObj = stockWriteOff.StockWriteOffDataSet.Copy();
                StockWriteOff stockWriteOffForObp = new StockWriteOff(StockWriteOffCommand.Create(dbSetting), dataSetForSaveObj, stockWriteOff.Action);

                StockWriteOffOnSaveEventArgs onSaveEvent = new StockWriteOffOnSaveEventArgs(stockWriteOffForObp, dbSetting);
                stockWriteOff.ScriptObject.RunMethod("OnSave", new Type[] { onSaveEvent.GetType() }, new object[] { onSaveEvent });

                // Only Rows[0] of the copied master table is used as the document header, so
                // numbering and state checks act on the data that will be saved.
                masterRow = dataSetForSaveObj.Tables[MasterTableName].Rows[0];

                // A document not yet saved carries the placeholder DocNo "<<New>>". Only in that
                // case is a number drawn, by passing "WO", the document's format name and its
                // DocDate to IncreaseNextNumber. OnGetNewDocumentNo runs after the number is set
                // and before it is read back into newDocNo, so a number a script writes to the row
                // is the one kept.
                isAddNew = (masterRow["DocNo"].ToString() == "<<New>>");
                if (isAddNew)
                {
                    Document.Document document = Document.Document.CreateDocument(dbSetting);
                    masterRow["DocNo"] = document.IncreaseNextNumber("WO", stockWriteOff.DocNoFormatName, Convert.ToDateTime(masterRow["DocDate"]));
                    StockWriteOffEventArgs newDocEvent = new StockWriteOffEventArgs(stockWriteOffForObp);
                    stockWriteOff.ScriptObject.RunMethod("OnGetNewDocumentNo", new Type[] { newDocEvent.GetType() }, new object[] { newDocEvent });
                    newDocNo = masterRow["DocNo"].ToString();
                }

                // The audit entry and serial numbers are posted before the master and detail rows
                // are saved. The audit event type is derived from the master row by
                // DocumentHelper.DetermineEventType.
                PostAuditLog(dataSetForSaveObj, dbSetting, DocumentHelper.DetermineEventType(masterRow));
                SaveSerialNo(dataSetForSaveObj, dbSetting);

                // A change of the Cancelled flag is found by comparing the Original and Current
                // versions of the column, which only a Modified row has; an Added row is skipped.
                // For example, a saved document switched to cancelled calls CancelUncancelSerialNo
                // with true, and switching it back calls it with false.
                if (masterRow.RowState == DataRowState.Modified)
                {
                    bool oldCancelValue = Convert.TextToBoolean(masterRow["Cancelled", DataRowVersion.Original]);
                    bool newCancelValue = Convert.TextToBoolean(masterRow["Cancelled", DataRowVersion.Current]);

                    if (oldCancelValue != newCancelValue)
                        CancelUncancelSerialNo(dataSetForSaveObj, dbSetting, newCancelValue);
                }

                // Master rows are saved before detail rows. Stock costing is then posted from the
                // same copied DataSet, still inside the transaction.
                dbSetting.SimpleSaveDataTable(dataSetForSaveObj.Tables[MasterTableName], SaveMasterDataSQL);
                dbSetting.SimpleSaveDataTable(dataSetForSaveObj.Tables[DetailTableName], SaveDetailDataSQL);

                PostToStockCosting(dataSetForSaveObj, dbSetting);

                // The temporary-document entry for this DocKey is removed as the last step before
                // commit, so the removal is committed together with the save.
                CYDETOR.TelroNex.Common.TempDocument.Delete(dbSetting, Convert.ToInt64(masterRow["DocKey"]));

                dbSetting.Commit();
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
                TransactionControl.EnableTransactionCounter();
            }

            // This runs after the transaction has ended. The new number is written back with
            // column-change handling disabled, so the assignment does not fire the document's
            // change handlers, and handling is re-enabled straight after.
            if (isAddNew)
            {
                stockWriteOff.DisableColumnChanged();
                stockWriteOff.DocNo = newDocNo;
                stockWriteOff.EnableColumnChanged();
            }

            // AcceptChanges marks the caller's rows as unchanged. DataSetUpdate is given the saved
            // copy, not the caller's DataSet.
            stockWriteOff.StockWriteOffDataSet.AcceptChanges();
            TransactionControl.IncTransactionCount(myDBSetting);

            StockWriteOffCommand.DataSetUpdate.Update(myDBSetting, dataSetForSaveObj, AsyncDataSetUpdateAction.Update);

            StockWriteOffEventArgs afterEvent = new StockWriteOffEventArgs(stockWriteOff);
            // AfterSave receives the caller's document rather than the copy, so a script sees the
            // written-back DocNo.
            stockWriteOff.ScriptObject.RunMethod("AfterSave", new Type[] { afterEvent.GetType() }, new object[] { afterEvent });
        }

        /// <summary>
        /// Deletes by key. The document is re-read with View so that the hooks and the audit log
        /// see current data. A null result means the document no longer exists, which is reported
        /// as a concurrency error.
        /// </summary>
        protected override void DeleteData(long docKey)
        {
            StockWriteOff stockWriteOff = View(docKey);
            if (stockWriteOff == null)
                throw new DBConcurrencyException();

            // Check the validity of transaction date
            myFiscalYear.CheckTransactionDate((DateTime)stockWriteOff.DocDate, "StockWriteOff", myDBSetting);

            DBSetting dbSetting = myDBSetting.StartTransaction();

            try
            {
                StockWriteOffBeforeDeleteEventArgs beforeEvent = new StockWriteOffBeforeDeleteEventArgs(stockWriteOff, dbSetting);
                stockWriteOff.ScriptObject.RunMethod("BeforeDelete", new Type[] { beforeEvent.GetType() }, new object[] { beforeEvent });
                if (beforeEvent.ErrorMessage != null && beforeEvent.ErrorMessage.Length > 0)
                    throw new StandardApplicationException(beforeEvent.ErrorMessage);

                if (beforeEvent.myAbort)
                    throw new StandardApplicationException("");

                // Deletion works on the document's own DataSet; no copy is made.
                DataSet dataSetForDelete = stockWriteOff.StockWriteOffDataSet;

                // The audit entry is written before any rows are removed. Master, detail, serial
                // numbers and stock costing are then deleted in that order, all with the same
                // DocKey. OnDelete runs last, still inside the transaction.
                PostAuditLog(dataSetForDelete, dbSetting, AuditTrail.EventType.Delete);

                SqlCommand sqlCommand = dbSetting.CreateCommand(DeleteMasterDataSQL);
                sqlCommand.Parameters.AddWithValue("@DocKey", docKey);
                sqlCommand.ExecuteNonQuery();

                SqlCommand subSqlCommand = dbSetting.CreateCommand(DeleteDetailDataSQL);
                subSqlCommand.Parameters.AddWithValue("@DocKey", docKey);
                subSqlCommand.ExecuteNonQuery();

                DeleteSerialNo(dataSetForDelete, dbSetting);

                DeleteFromStockCosting(docKey, dbSetting);

                StockWriteOffOnDeleteEventArgs onDeleteEvent = new StockWriteOffOnDeleteEventArgs(stockWriteOff, dbSetting);
                stockWriteOff.ScriptObject.RunMethod("OnDelete", new Type[] { onDeleteEvent.GetType() }, new object[] { onDeleteEvent });

                dbSetting.Commit();
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
            }

            // The shared update notice and the AfterDelete hook both run after the transaction has
            // ended.
            StockWriteOffCommand.DataSetUpdate.Update(this.myDBSetting, stockWriteOff.StockWriteOffDataSet, AsyncDataSetUpdateAction.Delete);

            StockWriteOffEventArgs afterEvent = new StockWriteOffEventArgs(stockWriteOff);
            stockWriteOff.ScriptObject.RunMethod("AfterDelete", new Type[] { afterEvent.GetType() }, new object[] { afterEvent });
        }

        /// <summary>
        /// Writes an edited document-info table back to WOFF, using the same column list that
        /// GetDocumentInfoTable selects, so the table passed in should have those columns. A
        /// DBConcurrencyException is turned into a localized save-aborted message.
        /// </summary>
        public override void SaveDocumentInfoTable(System.Data.DataTable table)
        {
            try
            {
                string columns = GetDocumentInfoColumns();
                myDBSetting.SimpleSaveDataTable(table, string.Format("SELECT {0} FROM WOFF", columns));
            }
            catch (DBConcurrencyException)
            {
                throw new StandardApplicationException(Localizer.GetString(StockWriteOffStringId.InfoMessage_SaveAborted));
            }
        }

        /// <summary>
        /// Refills the shared myDataTableAllMaster with the write-offs the user filter allows and
        /// returns its row count. columnSQL and the filter text go into LoadAllMasterDataSQL as
        /// placeholders 0 and 1, and "WHERE" is passed as the filter's third argument.
        /// </summary>
        public override int InquireAllMaster(string columnSQL, bool hasYearMonth)
        {
            SqlConnection dbConnection = new SqlConnection(myDBSetting.ConnectionString);

            try
            {
                dbConnection.Open();

                string filteredByUserSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "WOFF", "WHERE");
                SqlDataAdapter dataAdapter = new SqlDataAdapter(new SqlCommand(String.Format(LoadAllMasterDataSQL, columnSQL, filteredByUserSQL), dbConnection));

                // Clear removes rows but keeps the columns and primary key from earlier calls.
                // That is why the key is set only when missing and YearMonth and Year are added
                // only once.
                myDataTableAllMaster.Clear();
                dataAdapter.Fill(myDataTableAllMaster);

                if (myDataTableAllMaster.PrimaryKey.Length == 0)
                    myDataTableAllMaster.PrimaryKey = new DataColumn[] { myDataTableAllMaster.Columns["DocKey"] };

                if (hasYearMonth)
                {
                    if (myDataTableAllMaster.Columns.IndexOf("YearMonth") < 0)
                        myDataTableAllMaster.Columns.Add("YearMonth", typeof(string));

                    if (myDataTableAllMaster.Columns.IndexOf("Year") < 0)
                        myDataTableAllMaster.Columns.Add("Year", typeof(string));

                    // Each row gets grouping text from DocDate. For example, a date in the third
                    // month of a year gives YearMonth as the four-digit year followed by ".03",
                    // and Year as the year alone. AcceptChanges then leaves these computed values
                    // as unchanged rows.
                    foreach (DataRow row in myDataTableAllMaster.Rows)
                    {
                        row.BeginEdit();
                        row["YearMonth"] = Convert.ToDateTime(row["DocDate"]).ToString("yyyy.MM");
                        row["Year"] = Convert.ToDateTime(row["DocDate"]).ToString("yyyy");
                        row.EndEdit();
                    }

                    myDataTableAllMaster.AcceptChanges();
                }

                return myDataTableAllMaster.Rows.Count;
            }
            catch (SqlException sqlEx)
            {
                DataError.HandleSqlException(sqlEx);
                // throw rethrows the original SqlException after HandleSqlException, so the caller
                // still sees the failure whenever that handler returns normally.
                throw;
            }
            finally
            {
                dbConnection.Close();
                dbConnection.Dispose();
            }
        }

        /// <summary>
        /// Fills resultTable with write-offs matching criteria. Every requested column is prefixed
        /// with the master alias A. For example, columnSQL "DocNo,DocDate" becomes
        /// "A.DocNo,A.DocDate,", and the trailing comma is then removed.
        /// </summary>
        public override int SearchMaster(SearchCriteria criteria, string columnSQL, System.Data.DataTable resultTable, string MultiSelectColumnName)
        {
            string[] columnSQLArray = columnSQL.Split(',');

            StringBuilder sb = new StringBuilder();

            foreach (string column in columnSQLArray)
            {
                sb.Append("A.");
                sb.Append(column);
                sb.Append(",");
            }

            string headerColumnSQL = sb.ToString();

            if (headerColumnSQL.EndsWith(","))
                headerColumnSQL = headerColumnSQL.Remove(headerColumnSQL.Length - 1, 1);

            columnSQL = headerColumnSQL.Trim();

            SqlConnection dbConnection = new SqlConnection(myDBSetting.ConnectionString);

            try
            {
                dbConnection.Open();
                SqlCommand sqlCommand = new SqlCommand();
                sqlCommand.Connection = dbConnection;
                // The command timeout comes from the general settings' SearchCommandTimeout rather
                // than the connection default.
                sqlCommand.CommandTimeout = myGeneralSetting.SearchCommandTimeout;

                string whereSQL;
                
                // BuildSQL and GenerateUDFSearchString both receive sqlCommand, so any parameters
                // they attach travel with the query text built below.
                whereSQL = criteria.BuildSQL(sqlCommand);

                if(criteria is StockWriteOffCriteria){
                    StockWriteOffCriteria searchCriteria = criteria as StockWriteOffCriteria;

                    // Header UDF conditions (alias A) and detail UDF conditions (alias B) are
                    // joined onto the criteria text with OR, so a row matches the ordinary
                    // criteria or a UDF condition. A UDF text that is blank after trimming adds
                    // nothing.
                    if (searchCriteria.UDF.Length > 0)
                    {
                        string udfWhereSQL = new UDFUtil(myDBSetting).GenerateUDFSearchString(sqlCommand, "WOFF", "A", searchCriteria.UDF);
                        if (udfWhereSQL.Trim().Length > 0)
                        {
                            if (whereSQL.Length == 0)
                                whereSQL = udfWhereSQL;
                            else
                                whereSQL += " OR " + udfWhereSQL;
                        }

                    }

                    if (searchCriteria.DetailUDF.Length > 0)
                    {
                        string udfWhereSQL = new UDFUtil(myDBSetting).GenerateUDFSearchString(sqlCommand, "WOFFDTL", "B", searchCriteria.DetailUDF);
                        if (udfWhereSQL.Trim().Length > 0)
                        {
                            if (whereSQL.Length == 0)
                                whereSQL = udfWhereSQL;
                            else
                                whereSQL += " OR " + udfWhereSQL;
                        }
                    }
                }

                // The detail join is used only when the WHERE text contains "B.". Extra conditions
                // go onto LoadSearchMasterDataSQL with AND, while LoadSearchMasterDataOnlySQL gets
                // its own WHERE. For example, a detail-UDF condition on B picks the joined query.
                // The test is textual, so any "B." in the text selects the join.
                if (whereSQL.IndexOf("B.") >= 0)
                {
                    sqlCommand.CommandText = string.Format(LoadSearchMasterDataSQL, columnSQL);

                    if (whereSQL.Length > 0)
                        sqlCommand.CommandText += " AND (" + whereSQL + ")";
                }
                else
                {
                    sqlCommand.CommandText = string.Format(LoadSearchMasterDataOnlySQL, columnSQL);

                    if (whereSQL.Length > 0)
                        sqlCommand.CommandText += " WHERE (" + whereSQL + ")";
                }

                // The user filter extends whichever clause already exists: it is added with AND
                // after the joined query or a non-empty WHERE, and otherwise it opens the WHERE
                // itself.
                string filteredByUserSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "A");

                if (filteredByUserSQL.Length > 0)
                {
                    if (whereSQL.IndexOf("B.") >= 0)
                        sqlCommand.CommandText += " AND " + filteredByUserSQL;
                    else
                    {
                        if (whereSQL.Length > 0)
                            sqlCommand.CommandText += " AND " + filteredByUserSQL;
                        else
                            sqlCommand.CommandText += " WHERE " + filteredByUserSQL;
                    }
                }

                SqlDataAdapter dataAdapter = new SqlDataAdapter(sqlCommand);

                // With KeepSearchResult set, the table is not cleared. Instead, the DocKeys of
                // rows ticked in MultiSelectColumnName are remembered so those rows can be ticked
                // again after Fill. Without that flag, the table is emptied first.
                long[] desiredDocKeys = null;

                if (!criteria.KeepSearchResult)
                {
                    resultTable.Clear();
                }
                else if (MultiSelectColumnName.Length > 0 && resultTable.Rows.Count > 0 && resultTable.Columns[MultiSelectColumnName] != null)
                {
                    DataRow[] desiredRows = resultTable.Select(string.Format("{0} = true", MultiSelectColumnName));

                    desiredDocKeys = new long[desiredRows.Length];

                    for (int i = 0; i < desiredRows.Length; i++)
                    {
                        desiredDocKeys[i] = Convert.ToInt64(desiredRows[i]["DocKey"]);
                    }
                }

                dataAdapter.Fill(resultTable);

                // The DocKey primary key is what lets Rows.Find look up the remembered keys below.
                if (resultTable.PrimaryKey.Length == 0)
                    resultTable.PrimaryKey = new DataColumn[] { resultTable.Columns["DocKey"] };

                if (desiredDocKeys != null)
                {
                    foreach (long docKey in desiredDocKeys)
                    {
                        // Find returns null when no row has the key, so remembered keys without a
                        // matching row are skipped.
                        DataRow foundRow = resultTable.Rows.Find(docKey);

                        if (foundRow != null)
                            foundRow[MultiSelectColumnName] = true;
                    }
                }

                return resultTable.Rows.Count;
            }
            catch (SqlException sqlEx)
            {
                DataError.HandleSqlException(sqlEx);
                throw;
            }
            finally
            {
                dbConnection.Close();
                dbConnection.Dispose();
            }

        }
        /// <summary>
        /// Runs the two design-report queries without parameters and fills them into tables named
        /// MasterTableName and DetailTableName on one open connection.
        /// </summary>
        protected override DataSet LoadDesignReportData()
        {
            SqlConnection dbConnection = new SqlConnection(myDBSetting.ConnectionString);

            try
            {
                DataSet dataSet = new DataSet();
                dbConnection.Open();

                SqlDataAdapter masterSqlData = new SqlDataAdapter(new SqlCommand(LoadDesignReportMasterDataSQL, dbConnection));
                masterSqlData.Fill(dataSet, MasterTableName);

                SqlDataAdapter custSqlData = new SqlDataAdapter(new SqlCommand(LoadDesignReportDetailDataSQL, dbConnection));
                custSqlData.Fill(dataSet, DetailTableName);


                return dataSet;
            }
            catch (SqlException sqlEx)
            {
                DataError.HandleSqlException(sqlEx);
                throw;
            }
            finally
            {
                dbConnection.Close();
                dbConnection.Dispose();
            }
        }
        protected override DataSet LoadReportData(long docKey)
        {
            SqlConnection dbConnection = new SqlConnection(myDBSetting.ConnectionString);

            try
            {
                DataSet dataSet = new DataSet();
                dbConnection.Open();


                SqlCommand masterSqlCmd = new SqlCommand(LoadReportMasterDataSQL, dbConnection);
                masterSqlCmd.Parameters.AddWithValue("@DocKey", docKey);

                SqlDataAdapter masterSqlData = new SqlDataAdapter(masterSqlCmd);
                masterSqlData.Fill(dataSet, MasterTableName);

                SqlCommand detailSqlCmd = new SqlCommand(LoadReportDetailDataSQL, dbConnection);
                detailSqlCmd.Parameters.AddWithValue("@DocKey", docKey);

                SqlDataAdapter custSqlData = new SqlDataAdapter(detailSqlCmd);
                custSqlData.Fill(dataSet, DetailTableName);

                return dataSet;
            }
            catch (SqlException sqlEx)
            {
                DataError.HandleSqlException(sqlEx);
                throw;
            }
            finally
            {
                dbConnection.Close();
                dbConnection.Dispose();
            }
        }

        /// <summary>
        /// Builds the listing column list against WOFF. A requested name equal to "WOFF" plus a UDF
        /// field name is selected from WOFF and aliased back to that name; for example, a UDF field
        /// Color requested as WOFFColor becomes "WOFF.Color AS WOFFColor". Any other name becomes
        /// "WOFF." followed by the name.
        /// </summary>
        public override void DocumentListingBasicSearch(StockWriteOffReportingCriteria criteria, string columnName, System.Data.DataTable resultDataTable, string checkEditColumnName)
        {
            string[] stringArray = columnName.Split(',');
            columnName = string.Empty;
            foreach (string s in stringArray)
            {
                bool isUdf = false;
                // A new UDFUtil is created, and GetUDF is called, for each requested column.
                UDFUtil udfUtil = new UDFUtil(this.myDBSetting);

                foreach (CYDETOR.TelroNex.UDF.UDFColumn col in udfUtil.GetUDF("WOFF"))
                {
                    if (("WOFF" + col.FieldName) == s.Trim())
                    {

                        columnName += "WOFF." + col.FieldName + " AS " + "WOFF" + col.FieldName + ",";
                        isUdf = true;
                        break;
                    }
                }
                // Replacing the whole of s within itself yields "WOFF." + s + ",". This entry is
                // not trimmed, although the UDF match above compares the trimmed name.
                if (!isUdf)
                    columnName += s.Replace(s, "WOFF." + s + ",");
            }

            if (columnName.EndsWith(","))
                columnName = columnName.Remove(columnName.Length - 1, 1);

            columnName = columnName.Trim();

            string SQL = string.Empty;

            SqlConnection dbConnection = new SqlConnection(myDBSetting.ConnectionString);

            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = dbConnection;

                // GetWhereSQL supplies the date, document and cancelled-state conditions. When it
                // returns empty, the fixed query uses (1=1) so that the user filter can still be
                // appended with AND.
                string whereSQL = this.GetWhereSQL(criteria, cmd);

                if (whereSQL == string.Empty)
                    SQL = string.Format("Select DISTINCT {0}, DocKey From WOFF Where (1=1)", columnName);
                else
                    SQL = string.Format(DocumentStyleReportingBasicSearchSQL, columnName, whereSQL);

                string filteredByUserSQL = SQLHelper.BuildFilteredByUserSQL(this.myDBSetting, "WOFF");

                if (filteredByUserSQL.Length > 0)
                    SQL += " AND " + filteredByUserSQL;

                cmd.CommandText = SQL;

                SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(cmd);

                long[] desiredDocKeys = null;

                if (!criteria.KeepSearchResult)
                {
                    resultDataTable.Clear();
                }
                else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                {
                    DataRow[] desiredRows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));

                    desiredDocKeys = new long[desiredRows.Length];

                    for (int i = 0; i < desiredRows.Length; i++)
                    {
                        desiredDocKeys[i] = Convert.ToInt64(desiredRows[i]["DocKey"]);
                    }

                }

                // The connection is opened only here, after the SQL text and the remembered ticks
                // are ready.
                dbConnection.Open();
                sqlDataAdapter.Fill(resultDataTable);

                if (resultDataTable.PrimaryKey.Length == 0)
                    resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };

                // Sorting is set on DefaultView only, by DocNo or otherwise by DocDate. The
                // table's rows keep the order in which Fill produced them.
                if (criteria.SortBy == ListingSortByOption.DocumentNo)
                {
                    resultDataTable.DefaultView.Sort = "DocNo";
                }
                else
                {
                    resultDataTable.DefaultView.Sort = "DocDate";
                }

                if (desiredDocKeys != null)
                {
                    foreach (long docKey in desiredDocKeys)
                    {
                        DataRow foundRow = resultDataTable.Rows.Find(docKey);

                        if (foundRow != null)
                            foundRow[checkEditColumnName] = true;
                    }
                }
            }
            catch (SqlException sqlEx)
            {
                DataError.HandleSqlException(sqlEx);
                throw;
            }
            finally
            {
                dbConnection.Close();
                dbConnection.Dispose();
            }
        }

        /// <summary>
        /// Adds the date and document filters to a fresh SearchCriteria with MatchAll set to true,
        /// then appends a Cancelled condition. ExcludeCancelled adds WOFF.Cancelled = 'F',
        /// CancelledOnly adds 'T', and any other option adds nothing. For example, a date filter
        /// with ExcludeCancelled yields the date text followed by " And WOFF.Cancelled = 'F' ".
        /// </summary>
        protected string GetWhereSQL(StockWriteOffReportingCriteria reportingCriteria, SqlCommand cmd)
        {
            string returnSQL = "";

            SearchCriteria criteria = new SearchCriteria();
            criteria.AddFilter(reportingCriteria.DateFilter);
            criteria.AddFilter(reportingCriteria.DocumentFilter);
            criteria.MatchAll = true;

            string whereSQL = criteria.BuildSQL(cmd);

            if (whereSQL.Length > 0)
                returnSQL = whereSQL;

            if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.ExcludeCancelled)
            {
                if (returnSQL.Length > 0)
                    returnSQL += " And WOFF.Cancelled = 'F' ";
                else
                    returnSQL = " WOFF.Cancelled = 'F' ";
            }
            else if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.CancelledOnly)
            {
                if (returnSQL.Length > 0)
                    returnSQL += " And WOFF.Cancelled = 'T' ";
                else
                    returnSQL = " WOFF.Cancelled = 'T' ";
            }

            return returnSQL;
        }


        /// <summary>
        /// Quick search on WOFF. Each column is prefixed with "WOFF." without UDF aliasing.
        /// MatchAll is set to false on the caller's criteria object before BuildSQL, and the object
        /// keeps that value afterwards.
        /// </summary>
        public override void BasicSearch(StockWriteOffCriteria criteria, string columnName, System.Data.DataTable resultDataTable, string checkEditColumnName)
        {
            string[] stringArray = columnName.Split(',');
            columnName = string.Empty;
            foreach (string s in stringArray)
            {
                columnName += s.Replace(s, "WOFF." + s + ",");
            }

            if (columnName.EndsWith(","))
                columnName = columnName.Remove(columnName.Length - 1, 1);

            columnName = columnName.Trim();

            SqlConnection dbConnection = new SqlConnection(myDBSetting.ConnectionString);

            try
            {
                SqlCommand sqlCommand = new SqlCommand();
                sqlCommand.Connection = dbConnection;
                criteria.MatchAll = false;
                string whereSQL = criteria.BuildSQL(sqlCommand);

                // UDF conditions use the table names themselves as aliases, matching the unaliased
                // WOFF and WOFFDTL references in BasicSearchSQL. Header and detail conditions are
                // joined on with OR, as in SearchMaster.
                if (criteria.UDF.Length > 0)
                {
                    string udfWhereSQL = new UDFUtil(myDBSetting).GenerateUDFSearchString(sqlCommand, "WOFF", "WOFF", criteria.UDF);
                    if (udfWhereSQL.Trim().Length > 0)
                    {
                        if (whereSQL.Length == 0)
                            whereSQL = udfWhereSQL;
                        else
                            whereSQL += " OR " + udfWhereSQL;
                    }
                }

                if (criteria.DetailUDF.Length > 0)
                {
                    string udfWhereSQL = new UDFUtil(myDBSetting).GenerateUDFSearchString(sqlCommand, "WOFFDTL", "WOFFDTL", criteria.DetailUDF);
                    if (udfWhereSQL.Trim().Length > 0)
                    {
                        if (whereSQL.Length == 0)
                            whereSQL = udfWhereSQL;
                        else
                            whereSQL += " OR " + udfWhereSQL;
                    }
                }

                string SQL = string.Empty;
                // With no conditions, (1=1) gives the user filter an existing WHERE to join with
                // AND.
                if (whereSQL == string.Empty)
                    SQL = string.Format("Select DISTINCT {0}, DocKey From WOFF Where (1=1)", columnName);
                else
                    SQL = string.Format(BasicSearchSQL, columnName, whereSQL);

                string filteredByUserSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "WOFF");

                if (filteredByUserSQL.Length > 0)
                    SQL += " AND " + filteredByUserSQL;

                sqlCommand.CommandText = SQL;

                SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(sqlCommand);


                long[] desiredDocKeys = null;

                if (!criteria.KeepSearchResult)
                {
                    resultDataTable.Clear();
                }
                else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                {
                    DataRow[] desiredRows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));

                    desiredDocKeys = new long[desiredRows.Length];

                    for (int i = 0; i < desiredRows.Length; i++)
                    {
                        desiredDocKeys[i] = Convert.ToInt64(desiredRows[i]["DocKey"]);
                    }

                }

                dbConnection.Open();
                sqlDataAdapter.Fill(resultDataTable);

                if (resultDataTable.PrimaryKey.Length == 0)
                    resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };

                if (desiredDocKeys != null)
                {
                    foreach (long docKey in desiredDocKeys)
                    {
                        DataRow foundRow = resultDataTable.Rows.Find(docKey);

                        if (foundRow != null)
                            foundRow[checkEditColumnName] = true;
                    }
                }
            }
            catch (SqlException sqlEx)
            {
                DataError.HandleSqlException(sqlEx);
                throw;
            }
            finally
            {
                dbConnection.Close();
                dbConnection.Dispose();
            }
        }

        /// <summary>
        /// The advanced search always joins WOFF A with WOFFDTL B on DocKey. DISTINCT keeps one row
        /// per distinct combination of the selected columns, even when a document has several
        /// detail lines. UDF columns are aliased as in DocumentListingBasicSearch, but with the A
        /// prefix.
        /// </summary>
        public override void AdvanceSearch(AdvancedStockWriteOffCriteria criteria, string columnName, System.Data.DataTable resultDataTable, string checkEditColumnName)
        {
            string[] stringArray = columnName.Split(',');
            columnName = string.Empty;
            foreach (string s in stringArray)
            {
                bool isUdf = false;
                UDFUtil udfUtil = new UDFUtil(this.myDBSetting);

                foreach (CYDETOR.TelroNex.UDF.UDFColumn col in udfUtil.GetUDF("WOFF"))
                {
                    if (("WOFF" + col.FieldName) == s.Trim())
                    {

                        columnName += "A." + col.FieldName + " AS " + "WOFF" + col.FieldName + ",";
                        isUdf = true;
                        break;
                    }
                }
                if (!isUdf)
                    columnName += s.Replace(s, "A." + s + ",");
            }

            if (columnName.EndsWith(","))
                columnName = columnName.Remove(columnName.Length - 1, 1);

            columnName = columnName.Trim();

            SqlConnection dbConnection = new SqlConnection(myDBSetting.ConnectionString);

            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = dbConnection;
                string whereSQL = criteria.BuildSQL(cmd);
                string sql = string.Empty;

                // Both branches end with a condition of their own, so the user filter is always
                // appended with AND.
                if (whereSQL != string.Empty)
                    sql = string.Format("Select DISTINCT {0} From WOFF A, WOFFDTL B where A.DocKey = B.DocKey and {1}", columnName, whereSQL);
                else
                    sql = string.Format("Select DISTINCT {0} From WOFF A, WOFFDTL B where A.DocKey = B.DocKey ", columnName);

                string filteredByUserSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "A");

                if (filteredByUserSQL.Length > 0)
                    sql += " AND " + filteredByUserSQL;

                cmd.CommandText = sql;
                SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(cmd);

                long[] desiredDocKeys = null;

                if (!criteria.KeepSearchResult)
                {
                    resultDataTable.Clear();
                }
                else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                {
                    DataRow[] desiredRows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));

                    desiredDocKeys = new long[desiredRows.Length];

                    for (int i = 0; i < desiredRows.Length; i++)
                    {
                        desiredDocKeys[i] = Convert.ToInt64(desiredRows[i]["DocKey"]);
                    }

                }

                dbConnection.Open();
                sqlDataAdapter.Fill(resultDataTable);

                if (resultDataTable.PrimaryKey.Length == 0)
                    resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };

                if (desiredDocKeys != null)
                {
                    foreach (long docKey in desiredDocKeys)
                    {
                        DataRow foundRow = resultDataTable.Rows.Find(docKey);

                        if (foundRow != null)
                            foundRow[checkEditColumnName] = true;
                    }
                }
            }
            catch (SqlException sqlEx)
            {
                DataError.HandleSqlException(sqlEx);
                throw;
            }
            finally
            {
                dbConnection.Close();
                dbConnection.Dispose();
            }
        }


        /// <summary>
        /// Runs the two listing-designer queries without parameters and fills the master and detail
        /// tables on one connection.
        /// </summary>
        protected override DataSet LoadDocumentListingReportDesignerData()
        {
            SqlConnection dbConnection = new SqlConnection(myDBSetting.ConnectionString);

            try
            {
                DataSet dataSet = new DataSet();
                dbConnection.Open();

                SqlDataAdapter masterSqlData = new SqlDataAdapter(new SqlCommand(LoadDesignDocumentListingReportMasterDataSQL, dbConnection));
                masterSqlData.Fill(dataSet, MasterTableName);

                SqlDataAdapter custSqlData = new SqlDataAdapter(new SqlCommand(LoadDesignDocumentListingReportDetailDataSQL, dbConnection));
                custSqlData.Fill(dataSet, DetailTableName);

                return dataSet;
            }
            catch (SqlException sqlEx)
            {
                DataError.HandleSqlException(sqlEx);
                throw;
            }
            finally
            {
                dbConnection.Close();
                dbConnection.Dispose();
            }
        }
        /// <summary>
        /// docKeys is inserted by string.Format as placeholder 0 of both listing queries, so it
        /// must already be text those templates accept at that position.
        /// </summary>
        protected override DataSet LoadDocumentListingReportData(string docKeys)
        {
            SqlConnection dbConnection = new SqlConnection(myDBSetting.ConnectionString);

            string masterSQL = string.Format(LoadDocumentListingReportMasterDataSQL, docKeys);
            string detailSQL = string.Format(LoadDocumentListingReportDetailDataSQL, docKeys);

            try
            {
                DataSet dataSet = new DataSet();
                dbConnection.Open();


                SqlDataAdapter masterSqlData = new SqlDataAdapter(new SqlCommand(masterSQL, dbConnection));
                masterSqlData.Fill(dataSet, MasterTableName);

                SqlDataAdapter custSqlData = new SqlDataAdapter(new SqlCommand(detailSQL, dbConnection));
                custSqlData.Fill(dataSet, DetailTableName);

                return dataSet;
            }
            catch (SqlException sqlEx)
            {
                DataError.HandleSqlException(sqlEx);
                throw;
            }
            finally
            {
                dbConnection.Close();
                dbConnection.Dispose();
            }
        }

        /// <summary>
        /// Builds the column list shared by GetDocumentInfoTable and SaveDocumentInfoTable: the
        /// fixed header columns followed by each UDF field of WOFF. For example, one UDF named
        /// Color gives "..., Remark4, Color".
        /// </summary>
        private string GetDocumentInfoColumns()
        {
            string udfs = "DocKey, DocNo, DocDate, Description, Total, RefDocNo, Note, Remark1, Remark2, Remark3, Remark4";

            UDFUtil udfUtil = new UDFUtil(myDBSetting);

            foreach (UDFColumn col in udfUtil.GetUDF("WOFF"))
            {
                udfs = udfs + ", " + col.FieldName;
            }
            return udfs;
        }


        /// <summary>
        /// A null docKeys array selects every WOFF row. Otherwise the keys are joined into comma
        /// text and passed as the argument for the ? in List(?), so the key set is sent as one
        /// value instead of being formatted into the SQL.
        /// </summary>
        public override System.Data.DataTable GetDocumentInfoTable(long[] docKeys)
        {
            string columns = this.GetDocumentInfoColumns();
            string selectSQL;
            if (docKeys == null)
            {
                selectSQL = string.Format("SELECT {0} FROM WOFF", columns);
                return myDBSetting.GetDataTable(selectSQL, true);
            }

            string docKeyList = StringHelper.ArrayListToCommaString(new System.Collections.ArrayList(docKeys));

            selectSQL = string.Format("SELECT {0} FROM WOFF WHERE DocKey IN (SELECT * FROM List(?))", columns);
            return myDBSetting.GetDataTable(selectSQL, true, docKeyList);
        }

    }
}
