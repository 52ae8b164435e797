/*
 * Reads and writes stock issue documents in SQL Server and runs the search, listing and report
 * queries over them. A document is loaded as master rows, detail rows and serial-number
 * transactions, with UDF defaults filled in. Saving and deleting happen inside one transaction.
 * Script hooks fire at set points: before the work, during it, and after the commit. Every method
 * reaches the database through the shared myDBSetting, and InquireAllMaster refills the shared
 * myDataTableAllMaster. The search methods share a pattern. Each prefixes the requested columns
 * and builds criteria SQL whose parameters go on the same command. It then appends the per-user
 * filter, remembers the rows ticked in the caller's grid, fills the table and ticks those rows
 * again.
 */
namespace CYDETOR.TelroNex.Stock.StockIssue
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Data.SqlClient;
    using System.Text;
    using CYDETOR.Application;
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.Common;
    using CYDETOR.TelroNex.ContextException;
    using CYDETOR.TelroNex.Data;
    using CYDETOR.TelroNex.Document;
    using CYDETOR.TelroNex.LicenseControl;
    using CYDETOR.TelroNex.RegistryID.LastSavedDescriptionID;
    using CYDETOR.TelroNex.SearchFilter;
    using CYDETOR.TelroNex.SerialNumber2;
    using CYDETOR.TelroNex.UDF;
    using CYDETOR.Data;
    using CYDETOR.Localization;
    using CYDETOR.Misc;
    using Convert = CYDETOR.Data.Convert;
    using DataError = CYDETOR.Data.DataError;

    /// <summary>
    /// Implements the abstract data operations of StockIssueCommand against SQL Server; the table
    /// names "ISS" and "ISSDTL" and the SQL text constants it formats come from the base class.
    /// </summary>
    public class StockIssueCommandSQL : StockIssueCommand
    {
        /// <summary>
        /// Loads one document by key as a three-table set: master and detail through
        /// DocumentHelper, then the serial-number transactions for the same key; UDF default values
        /// are applied to the master ("ISS") and detail ("ISSDTL") tables before the set is
        /// returned.
        /// </summary>
        protected override DataSet LoadData(long docKey)
        {
            DataSet set = DocumentHelper.LoadMasterDetailData(this.myDBSetting, docKey, LoadMasterDataSQL, LoadDetailDataSQL);
            set.Tables.Add(SerialNumberHelper.GetSNTransByDocKey(this.myDBSetting, docKey));
            UDFUtil util = new UDFUtil(this.myDBSetting);
            util.SetDefaultValue("ISS", set.Tables[MasterTableName]);
            util.SetDefaultValue("ISSDTL", set.Tables[DetailTableName]);
            return set;
        }

        /// <summary>
        /// Same result as the key overload, but the serial-number lookup needs the DocKey, which is
        /// read from the first master row, so this relies on docNo matching a document and the
        /// master table holding at least one row.
        /// </summary>
        protected override DataSet LoadData(string docNo)
        {
            DataSet set = DocumentHelper.LoadMasterDetailData(this.myDBSetting, docNo, LoadMasterDataByDocNoSQL, LoadDetailDataByDocNoSQL);
            set.Tables.Add(SerialNumberHelper.GetSNTransByDocKey(this.myDBSetting, Convert.ToInt64(set.Tables[MasterTableName].Rows[0]["DocKey"])));
            UDFUtil util = new UDFUtil(this.myDBSetting);
            util.SetDefaultValue("ISS", set.Tables[MasterTableName]);
            util.SetDefaultValue("ISSDTL", set.Tables[DetailTableName]);
            return set;
        }

        /// <summary>
        /// Key of the first "ISS" document as DocumentHelper orders them; LoadLast is the mirror
        /// case.
        /// </summary>
        protected override long LoadFirst()
        {
            return DocumentHelper.GetFirstDocumentKey(this.myDBSetting, "ISS");
        }

        protected override long LoadLast()
        {
            return DocumentHelper.GetLastDocumentKey(this.myDBSetting, "ISS");
        }

        /// <summary>
        /// Next and previous are found relative to a document number rather than a key, so the
        /// caller passes the DocNo of the document currently shown.
        /// </summary>
        protected override long LoadNext(string docNo)
        {
            return DocumentHelper.GetNextDocumentKey(this.myDBSetting, "ISS", docNo);
        }

        protected override long LoadPrev(string docNo)
        {
            return DocumentHelper.GetPrevDocumentKey(this.myDBSetting, "ISS", docNo);
        }

        /// <summary>
        /// Saves in two phases. Inside the transaction, BeforeSave may veto the save. A copy of the
        /// data set is then numbered, logged, written and posted, and the transaction commits.
        /// After the transaction ends, the caller's StockIssue gets the new DocNo and accepts its
        /// changes, and AfterSave fires. A veto or a failure inside the try leaves the transaction
        /// uncommitted, and the after-commit steps are not reached by a propagating exception.
        /// </summary>
        protected internal override void SaveData(StockIssue stockIssue)
        {
            string itemRunningNo = "";
            DataSet ds = null;
            bool isNewDocument = false;
            // The transaction counter is off while the transaction runs; the finally block
            // switches it back on whatever happens, and the count itself is raised once, only
            // after the save path completes.
            TransactionControl.DisableTransactionCounter();
            // The returned setting carries the open transaction; every write below goes through
            // it, while the post-commit steps use myDBSetting again.
            DBSetting setting = this.myDBSetting.StartTransaction();
            try
            {
                // BeforeSave scripts receive the transaction setting and can stop the save by
                // setting an error message or the abort flag.
                StockIssueBeforeSaveEventArgs e = new StockIssueBeforeSaveEventArgs(stockIssue, setting);
                stockIssue.ScriptObject.RunMethod("BeforeSave", new Type[] { e.GetType() }, new object[] { e });
                if ((e.ErrorMessage != null) && (e.ErrorMessage.Length > 0))
                {
                    // StandardApplicationException is not caught by the SqlException handler
                    // below, so it propagates after the finally block ends the transaction without
                    // a commit.
                    throw new StandardApplicationException(e.ErrorMessage);
                }
                if (e.myAbort)
                {
                    // An abort without a message throws with an empty text.
                    throw new StandardApplicationException("");
                }
                // Work on a copy so the caller's data set stays untouched until the commit
                // succeeds; the copy keeps row states, which the audit log and the cancel check
                // below depend on.
                ds = stockIssue.StockIssueDataSet.Copy();
                // The StockIssue handed to scripts wraps the copy and a command created on the
                // transaction setting, so OnSave and OnGetNewDocumentNo handlers act on what is
                // about to be written.
                StockIssue transactionStockIssue = new StockIssue(StockIssueCommand.Create(setting), ds, stockIssue.Action);
                StockIssueOnSaveEventArgs onSaveArgs = new StockIssueOnSaveEventArgs(transactionStockIssue, setting);
                stockIssue.ScriptObject.RunMethod("OnSave", new Type[] { onSaveArgs.GetType() }, new object[] { onSaveArgs });
                DataRow row = ds.Tables[MasterTableName].Rows[0];
                // "<<New>>" is the placeholder DocNo of a document that has never been saved; only
                // such a document gets a number from the numbering series.
                isNewDocument = row["DocNo"].ToString() == "<<New>>";
                if (isNewDocument)
                {
                    Document document = Document.CreateDocument(setting);
                    // The next number is taken from the "SI" series using the document's
                    // DocNoFormatName and its DocDate, inside the transaction, and written into
                    // the copy's master row.
                    row["DocNo"] = document.IncreaseNextNumber("SI", stockIssue.DocNoFormatName, Convert.ToDateTime(row["DocDate"]));
                    StockIssueEventArgs newDocumentNoArgs = new StockIssueEventArgs(transactionStockIssue);
                    stockIssue.ScriptObject.RunMethod("OnGetNewDocumentNo", new Type[] { newDocumentNoArgs.GetType() }, new object[] { newDocumentNoArgs });
                    // Read after OnGetNewDocumentNo has run, so it holds whatever DocNo the row
                    // carries at that point; it is copied back to the caller's object after the
                    // commit.
                    itemRunningNo = row["DocNo"].ToString();
                }
                // Stores this document's Description in the registry as the last-saved description
                // value.
                DBRegistry registry = DBRegistry.Create(setting);
                StockIssueDescriptionID newID = new StockIssueDescriptionID();
                newID.NewValue = row["Description"].ToString();
                registry.SetValue(newID);
                // The audit event type is derived from the master row's state, so an added row and
                // a modified row are logged differently.
                this.PostAuditLog(ds, setting, DocumentHelper.DetermineEventType(row));
                this.SaveSerialNo(ds, setting);
                // Only a Modified row has an Original version; reading DataRowVersion.Original on
                // an Added row throws, hence the guard. Example: Cancelled was "F" when loaded and
                // is now "T", so wasCancelled is false, isCancelled is true, and the serial
                // numbers are cancelled; with "T" then "F" they are uncancelled.
                if (row.RowState == DataRowState.Modified)
                {
                    bool wasCancelled = Convert.TextToBoolean(row["Cancelled", DataRowVersion.Original]);
                    bool isCancelled = Convert.TextToBoolean(row["Cancelled", DataRowVersion.Current]);
                    if (wasCancelled != isCancelled)
                    {
                        this.CancelUncancelSerialNo(ds, setting, isCancelled);
                    }
                }
                this.PostReallocatePurchaseByProject(ds, setting);
                // Master rows are written before detail rows, and stock costing is posted only
                // after both tables are in the database.
                setting.SimpleSaveDataTable(ds.Tables[MasterTableName], SaveMasterDataSQL);
                setting.SimpleSaveDataTable(ds.Tables[DetailTableName], SaveDetailDataSQL);
                this.PostToStockCosting(ds, setting);
                // Drops the temporary copy kept under this DocKey, within the same transaction as
                // the save.
                TempDocument.Delete(setting, Convert.ToInt64(row["DocKey"]));
                // Commit is the last step in the try block; anything that throws before it leaves
                // every write above uncommitted.
                setting.Commit();
            }
            catch (SqlException sqlException)
            {
                // SQL errors are passed to DataError.HandleSqlException; the finally block still
                // ends the transaction.
                DataError.HandleSqlException(sqlException);
            }
            finally
            {
                // EndTransaction runs after both a commit and a failure, and the transaction
                // counter is re-enabled in either case.
                setting.EndTransaction();
                TransactionControl.EnableTransactionCounter();
            }
            if (isNewDocument)
            {
                // Column-changed handling is switched off around the DocNo assignment and switched
                // back on straight after.
                stockIssue.DisableColumnChanged();
                stockIssue.DocNo = itemRunningNo;
                stockIssue.EnableColumnChanged();
            }
            // Marks the caller's rows as saved, so a later save sees them as unchanged until they
            // are edited again.
            stockIssue.StockIssueDataSet.AcceptChanges();
            this.UpdateStockUOMConv(stockIssue);
            TransactionControl.IncTransactionCount(this.myDBSetting);
            // Publishes the committed copy, which holds the assigned DocNo, as an update.
            DataSetUpdate.Update(this.myDBSetting, ds, AsyncDataSetUpdateAction.Update);
            StockIssueEventArgs afterSaveArgs = new StockIssueEventArgs(stockIssue);
            // AfterSave sees the caller's object and runs outside the transaction.
            stockIssue.ScriptObject.RunMethod("AfterSave", new Type[] { afterSaveArgs.GetType() }, new object[] { afterSaveArgs });
        }

        /// <summary>
        /// Deletes inside one transaction, using a freshly loaded copy of the document. A missing
        /// document raises DBConcurrencyException. The fiscal-year date check runs before the
        /// transaction opens. BeforeDelete can veto the delete in the same way BeforeSave vetoes a
        /// save.
        /// </summary>
        protected override void DeleteData(long docKey)
        {
            StockIssue stockIssue = this.View(docKey);
            if (stockIssue == null)
            {
                throw new DBConcurrencyException();
            }
            // A date check that throws stops the delete before any transaction is started.
            this.myFiscalYear.CheckTransactionDate((DateTime) stockIssue.DocDate, "StockIssue", this.myDBSetting);
            DBSetting setting = this.myDBSetting.StartTransaction();
            try
            {
                StockIssueBeforeDeleteEventArgs e = new StockIssueBeforeDeleteEventArgs(stockIssue, setting);
                stockIssue.ScriptObject.RunMethod("BeforeDelete", new Type[] { e.GetType() }, new object[] { e });
                if ((e.ErrorMessage != null) && (e.ErrorMessage.Length > 0))
                {
                    throw new StandardApplicationException(e.ErrorMessage);
                }
                if (e.myAbort)
                {
                    throw new StandardApplicationException("");
                }
                DataSet stockIssueDataSet = stockIssue.StockIssueDataSet;
                // The audit entry is written from the loaded data before the rows are removed, so
                // it can still describe the document.
                this.PostAuditLog(stockIssueDataSet, setting, CYDETOR.TelroNex.Common.AuditTrail.EventType.Delete);
                // The journal-entry key stored on the master row is read before the master row is
                // deleted, because it cannot be read afterwards.
                this.DeleteReallocatePurchaseByProject(Convert.ToInt64(stockIssueDataSet.Tables[MasterTableName].Rows[0]["ReallocatePurchaseByProjectJEDocKey"]), setting);
                // Master and detail rows are removed with the DocKey passed as a parameter, master
                // first, all on the transaction setting.
                SqlCommand command = setting.CreateCommand(DeleteMasterDataSQL, new object[0]);
                command.Parameters.AddWithValue("@DocKey", docKey);
                command.ExecuteNonQuery();
                SqlCommand deleteDetailCommand = setting.CreateCommand(DeleteDetailDataSQL, new object[0]);
                deleteDetailCommand.Parameters.AddWithValue("@DocKey", docKey);
                deleteDetailCommand.ExecuteNonQuery();
                this.DeleteSerialNo(stockIssueDataSet, setting);
                this.DeleteFromStockCosting(docKey, setting);
                // OnDelete runs after the rows, serial numbers and costing entries are gone but
                // before the commit, so a script can still make the delete fail.
                StockIssueOnDeleteEventArgs onDeleteArgs = new StockIssueOnDeleteEventArgs(stockIssue, setting);
                stockIssue.ScriptObject.RunMethod("OnDelete", new Type[] { onDeleteArgs.GetType() }, new object[] { onDeleteArgs });
                setting.Commit();
            }
            catch (SqlException sqlException)
            {
                DataError.HandleSqlException(sqlException);
            }
            finally
            {
                setting.EndTransaction();
            }
            // Runs only once the try/finally has finished: the loaded data set is published as
            // deleted, then AfterDelete is raised outside the transaction.
            DataSetUpdate.Update(this.myDBSetting, stockIssue.StockIssueDataSet, AsyncDataSetUpdateAction.Delete);
            StockIssueEventArgs afterDeleteArgs = new StockIssueEventArgs(stockIssue);
            stockIssue.ScriptObject.RunMethod("AfterDelete", new Type[] { afterDeleteArgs.GetType() }, new object[] { afterDeleteArgs });
        }

        /// <summary>
        /// Writes edits made to a table returned by GetDocumentInfoTable; the select used to build
        /// the update is made from the same GetDocumentInfoColumns list, so the saved columns match
        /// the loaded ones.
        /// </summary>
        public override void SaveDocumentInfoTable(DataTable table)
        {
            try
            {
                string documentInfoColumns = this.GetDocumentInfoColumns();
                this.myDBSetting.SimpleSaveDataTable(table, string.Format("SELECT {0} FROM ISS", documentInfoColumns));
            }
            catch (DBConcurrencyException)
            {
                // A concurrency failure, such as a row changed or removed since it was read, is
                // turned into the localized save-aborted message.
                throw new StandardApplicationException(Localizer.GetString(StockIssueStringId.InfoMessage_SaveAborted, new object[0]));
            }
        }

        /// <summary>
        /// Refills the shared myDataTableAllMaster and returns its row count. columnSQL and a user
        /// filter that includes its own "WHERE" keyword are placed into LoadAllMasterDataSQL. With
        /// hasYearMonth set, text Year and YearMonth columns are derived from each DocDate.
        /// </summary>
        public override int InquireAllMaster(string columnSQL, bool hasYearMonth)
        {
            SqlConnection connection = new SqlConnection(this.myDBSetting.ConnectionString);
            try
            {
                connection.Open();
                string userFilterSQL = SQLHelper.BuildFilteredByUserSQL(this.myDBSetting, "ISS", "WHERE");
                SqlCommand selectCommand = new SqlCommand(string.Format(LoadAllMasterDataSQL, columnSQL, userFilterSQL), connection) {
                    CommandTimeout = this.myDBSetting.CommandTimeOut
                };
                SqlDataAdapter adapter = new SqlDataAdapter(selectCommand);
                // Clearing first keeps only the current result; Fill into a keyed table would
                // otherwise merge the new rows with the old ones.
                this.myDataTableAllMaster.Clear();
                adapter.Fill(this.myDataTableAllMaster);
                // DocKey becomes the primary key the first time through and is kept on later
                // calls.
                if (this.myDataTableAllMaster.PrimaryKey.Length == 0)
                {
                    this.myDataTableAllMaster.PrimaryKey = new DataColumn[] { this.myDataTableAllMaster.Columns["DocKey"] };
                }
                if (hasYearMonth)
                {
                    // The derived columns are added only if missing, so repeated calls reuse them.
                    if (this.myDataTableAllMaster.Columns.IndexOf("YearMonth") < 0)
                    {
                        this.myDataTableAllMaster.Columns.Add("YearMonth", typeof(string));
                    }
                    if (this.myDataTableAllMaster.Columns.IndexOf("Year") < 0)
                    {
                        this.myDataTableAllMaster.Columns.Add("Year", typeof(string));
                    }
                    foreach (DataRow row in this.myDataTableAllMaster.Rows)
                    {
                        row.BeginEdit();
                        // "yyyy.MM" gives the four-digit year, a dot and a two-digit month, so
                        // month 7 becomes "07"; Year keeps only the four-digit year.
                        row["YearMonth"] = Convert.ToDateTime(row["DocDate"]).ToString("yyyy.MM");
                        row["Year"] = Convert.ToDateTime(row["DocDate"]).ToString("yyyy");
                        row.EndEdit();
                    }
                    // Accepting changes keeps the derived values from showing as pending edits.
                    this.myDataTableAllMaster.AcceptChanges();
                }
                return this.myDataTableAllMaster.Rows.Count;
            }
            catch (SqlException exception)
            {
                DataError.HandleSqlException(exception);
                // After DataError handles it, the exception is rethrown, so the method never
                // returns a count after a SQL failure.
                throw;
            }
            finally
            {
                connection.Close();
                connection.Dispose();
            }
        }

        /// <summary>
        /// Searches masters, with detail rows when needed, into resultTable and returns its row
        /// count. Example: columnSQL "DocNo,DocDate" becomes "A.DocNo,A.DocDate", since the master
        /// is aliased A and the detail B in the search SQL.
        /// </summary>
        public override int SearchMaster(SearchCriteria criteria, string columnSQL, DataTable resultTable, string multiSelectColumnName)
        {
            string[] strArray = columnSQL.Split(new char[] { ',' });
            StringBuilder builder = new StringBuilder();
            foreach (string column in strArray)
            {
                builder.Append("A.");
                builder.Append(column);
                builder.Append(",");
            }
            string columnList = builder.ToString();
            if (columnList.EndsWith(","))
            {
                columnList = columnList.Remove(columnList.Length - 1, 1);
            }
            columnSQL = columnList.Trim();
            SqlConnection connection = new SqlConnection(this.myDBSetting.ConnectionString);
            try
            {
                connection.Open();
                SqlCommand selectCommand = new SqlCommand();
                selectCommand.Connection = connection;
                selectCommand.CommandTimeout = this.myGeneralSetting.SearchCommandTimeout;
                // BuildSQL adds its parameters to selectCommand, so the same command must be the
                // one executed.
                string criteriaSQL = criteria.BuildSQL(selectCommand);
                // Only StockIssueCriteria carries master and detail UDF conditions; other criteria
                // types use BuildSQL alone.
                if (criteria is StockIssueCriteria)
                {
                    StockIssueCriteria issueCriteria = criteria as StockIssueCriteria;
                    if (issueCriteria.UDF.Length > 0)
                    {
                        string udfSQL = new UDFUtil(this.myDBSetting).GenerateUDFSearchString(selectCommand, "ISS", "A", issueCriteria.UDF);
                        if (udfSQL.Trim().Length > 0)
                        {
                            if (criteriaSQL.Length == 0)
                            {
                                criteriaSQL = udfSQL;
                            }
                            else
                            {
                                // UDF conditions are joined with OR, so they widen the match:
                                // criteria "X" plus a UDF condition "Y" gives "X OR Y".
                                criteriaSQL = criteriaSQL + " OR " + udfSQL;
                            }
                        }
                    }
                    if (issueCriteria.DetailUDF.Length > 0)
                    {
                        // Detail UDF conditions use alias B, which makes the check below pick the
                        // master-detail query.
                        string detailUdfSQL = new UDFUtil(this.myDBSetting).GenerateUDFSearchString(selectCommand, "ISSDTL", "B", issueCriteria.DetailUDF);
                        if (detailUdfSQL.Trim().Length > 0)
                        {
                            if (criteriaSQL.Length == 0)
                            {
                                criteriaSQL = detailUdfSQL;
                            }
                            else
                            {
                                criteriaSQL = criteriaSQL + " OR " + detailUdfSQL;
                            }
                        }
                    }
                }
                // Any "B." reference means the detail table is needed; LoadSearchMasterDataSQL is
                // then used, and the criteria are appended with " AND (", so that statement must
                // already end in a WHERE clause. Otherwise the master-only statement gets its own
                // WHERE.
                if (criteriaSQL.IndexOf("B.") >= 0)
                {
                    selectCommand.CommandText = string.Format(LoadSearchMasterDataSQL, columnSQL);
                    if (criteriaSQL.Length > 0)
                    {
                        selectCommand.CommandText = selectCommand.CommandText + " AND (" + criteriaSQL + ")";
                    }
                }
                else
                {
                    selectCommand.CommandText = string.Format(LoadSearchMasterDataOnlySQL, columnSQL);
                    if (criteriaSQL.Length > 0)
                    {
                        selectCommand.CommandText = selectCommand.CommandText + " WHERE (" + criteriaSQL + ")";
                    }
                }
                // The per-user filter is on alias A. It is joined with AND when a WHERE clause
                // already exists: always in the detail case, and in the master-only case when
                // there are criteria. With neither it starts the WHERE clause itself.
                string userFilterSQL = SQLHelper.BuildFilteredByUserSQL(this.myDBSetting, "A");
                if (userFilterSQL.Length > 0)
                {
                    if (criteriaSQL.IndexOf("B.") >= 0)
                    {
                        selectCommand.CommandText = selectCommand.CommandText + " AND " + userFilterSQL;
                    }
                    else if (criteriaSQL.Length > 0)
                    {
                        selectCommand.CommandText = selectCommand.CommandText + " AND " + userFilterSQL;
                    }
                    else
                    {
                        selectCommand.CommandText = selectCommand.CommandText + " WHERE " + userFilterSQL;
                    }
                }
                SqlDataAdapter adapter = new SqlDataAdapter(selectCommand);
                long[] numArray = null;
                // Without KeepSearchResult the old rows are cleared. With it they stay, and the
                // DocKeys of rows ticked in multiSelectColumnName are remembered, but only when
                // that column exists and the table has rows.
                if (!criteria.KeepSearchResult)
                {
                    resultTable.Clear();
                }
                else if (((multiSelectColumnName.Length > 0) && (resultTable.Rows.Count > 0)) && (resultTable.Columns[multiSelectColumnName] != null))
                {
                    // Builds a DataTable.Select filter such as "Check = true" for a column named
                    // Check.
                    DataRow[] rowArray = resultTable.Select(string.Format("{0} = true", multiSelectColumnName));
                    numArray = new long[rowArray.Length];
                    for (int i = 0; i < rowArray.Length; i++)
                    {
                        numArray[i] = Convert.ToInt64(rowArray[i]["DocKey"]);
                    }
                }
                adapter.Fill(resultTable);
                if (resultTable.PrimaryKey.Length == 0)
                {
                    // The DocKey primary key lets later fills merge rows by key and lets Rows.Find
                    // locate the remembered keys.
                    resultTable.PrimaryKey = new DataColumn[] { resultTable.Columns["DocKey"] };
                }
                // Remembered keys are ticked again after the fill; a key missing from the new
                // result has no row and is skipped.
                if (numArray != null)
                {
                    foreach (long docKey in numArray)
                    {
                        DataRow row = resultTable.Rows.Find(docKey);
                        if (row != null)
                        {
                            row[multiSelectColumnName] = true;
                        }
                    }
                }
                return resultTable.Rows.Count;
            }
            catch (SqlException exception)
            {
                DataError.HandleSqlException(exception);
                throw;
            }
            finally
            {
                connection.Close();
                connection.Dispose();
            }
        }

        /// <summary>
        /// Fills master and detail tables from fixed design-time statements over one connection,
        /// with no parameters.
        /// </summary>
        protected override DataSet LoadDesignReportData()
        {
            SqlConnection connection = new SqlConnection(this.myDBSetting.ConnectionString);
            try
            {
                DataSet dataSet = new DataSet();
                connection.Open();
                SqlDataAdapter adapter = new SqlDataAdapter(new SqlCommand(LoadDesignReportMasterDataSQL, connection));
                adapter.Fill(dataSet, MasterTableName);
                SqlDataAdapter detailAdapter = new SqlDataAdapter(new SqlCommand(LoadDesignReportDetailDataSQL, connection));
                detailAdapter.Fill(dataSet, DetailTableName);
                return dataSet;
            }
            catch (SqlException exception)
            {
                DataError.HandleSqlException(exception);
                throw;
            }
            finally
            {
                connection.Close();
                connection.Dispose();
            }
        }

        protected override DataSet LoadReportData(long docKey)
        {
            SqlConnection connection = new SqlConnection(this.myDBSetting.ConnectionString);
            try
            {
                DataSet dataSet = new DataSet();
                connection.Open();
                SqlCommand selectCommand = new SqlCommand(LoadReportMasterDataSQL, connection);
                selectCommand.Parameters.AddWithValue("@DocKey", docKey);
                SqlDataAdapter adapter = new SqlDataAdapter(selectCommand);
                adapter.Fill(dataSet, MasterTableName);
                SqlCommand detailCommand = new SqlCommand(LoadReportDetailDataSQL, connection);
                detailCommand.Parameters.AddWithValue("@DocKey", docKey);
                SqlDataAdapter detailAdapter = new SqlDataAdapter(detailCommand);
                detailAdapter.Fill(dataSet, DetailTableName);
                return dataSet;
            }
            catch (SqlException exception)
            {
                DataError.HandleSqlException(exception);
                throw;
            }
            finally
            {
                connection.Close();
                connection.Dispose();
            }
        }

        /// <summary>
        /// Runs the document-listing search into resultDataTable, sorting its DefaultView by DocNo
        /// or DocDate. The requested columns are qualified with "ISS." and UDF columns get their
        /// aliased names. Rows ticked in checkEditColumnName before a kept search are ticked again
        /// afterwards.
        /// </summary>
        public override void DocumentListingBasicSearch(StockIssueReportingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
            string[] strArray = columnName.Split(new char[] { ',' });
            columnName = string.Empty;
            // A requested name equal to "ISS" plus a UDF field name is a UDF column. Example:
            // field UDF_A requested as "ISSUDF_A" becomes "ISS.UDF_A AS ISSUDF_A,", while "DocNo"
            // becomes "ISS.DocNo,".
            foreach (string requestedColumn in strArray)
            {
                bool isUDFColumn = false;
                foreach (UDFColumn column in new UDFUtil(this.myDBSetting).GetUDF("ISS"))
                {
                    if ("ISS" + column.FieldName == requestedColumn)
                    {
                        columnName = columnName + "ISS." + column.FieldName + " AS ISS" + column.FieldName + ",";
                        isUDFColumn = true;
                        break;
                    }
                }
                if (!isUDFColumn)
                {
                    // Replacing the whole string with its prefixed form simply yields "ISS." +
                    // name + ",".
                    columnName = columnName + requestedColumn.Replace(requestedColumn, "ISS." + requestedColumn + ",");
                }
            }
            if (columnName.EndsWith(","))
            {
                columnName = columnName.Remove(columnName.Length - 1, 1);
            }
            columnName = columnName.Trim();
            string selectSQL = string.Empty;
            SqlConnection connection = new SqlConnection(this.myDBSetting.ConnectionString);
            try
            {
                SqlCommand selectCommand = new SqlCommand();
                selectCommand.Connection = connection;
                // The date, document and cancelled-status conditions; their parameters go onto
                // selectCommand.
                string whereSQL = this.GetWhereSQL(criteria, selectCommand);
                if (whereSQL == string.Empty)
                {
                    // With no conditions, "(1=1)" still gives the statement a WHERE clause, so the
                    // user filter can always be appended with AND.
                    selectSQL = string.Format("Select DISTINCT {0}, DocKey From ISS Where (1=1)", columnName);
                }
                else
                {
                    // Either statement selects DocKey; the primary key set after the fill depends
                    // on that column.
                    selectSQL = string.Format(DocumentStyleReportingBasicSearchSQL, columnName, whereSQL);
                }
                string userFilterSQL = SQLHelper.BuildFilteredByUserSQL(this.myDBSetting, "ISS");
                if (userFilterSQL.Length > 0)
                {
                    selectSQL = selectSQL + " AND " + userFilterSQL;
                }
                selectCommand.CommandText = selectSQL;
                SqlDataAdapter adapter = new SqlDataAdapter(selectCommand);
                long[] numArray = null;
                if (!criteria.KeepSearchResult)
                {
                    resultDataTable.Clear();
                }
                else if ((checkEditColumnName.Length > 0) && (resultDataTable.Rows.Count > 0))
                {
                    DataRow[] rowArray = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
                    numArray = new long[rowArray.Length];
                    for (int i = 0; i < rowArray.Length; i++)
                    {
                        numArray[i] = Convert.ToInt64(rowArray[i]["DocKey"]);
                    }
                }
                // The connection is opened only here, just before the fill; the finally block
                // closes it whether or not it was opened.
                connection.Open();
                adapter.Fill(resultDataTable);
                if (resultDataTable.PrimaryKey.Length == 0)
                {
                    resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };
                }
                // Sorting is set on the DefaultView only: DocumentNo sorts by DocNo, and every
                // other option sorts by DocDate. The row order of the table is unchanged.
                if (criteria.SortBy == ListingSortByOption.DocumentNo)
                {
                    resultDataTable.DefaultView.Sort = "DocNo";
                }
                else
                {
                    resultDataTable.DefaultView.Sort = "DocDate";
                }
                if (numArray != null)
                {
                    foreach (long docKey in numArray)
                    {
                        DataRow row = resultDataTable.Rows.Find(docKey);
                        if (row != null)
                        {
                            row[checkEditColumnName] = true;
                        }
                    }
                }
            }
            catch (SqlException exception)
            {
                DataError.HandleSqlException(exception);
                throw;
            }
            finally
            {
                connection.Close();
                connection.Dispose();
            }
        }

        /// <summary>
        /// Builds the listing WHERE text, or "" when nothing applies. The date and document filters
        /// must all match (MatchAll). The cancelled option then adds a condition on ISS.Cancelled.
        /// Example: a date filter with Exclude gives "&lt;date condition&gt; And ISS.Cancelled =
        /// 'F' ". Only gives just " ISS.Cancelled = 'T' ". Any other option adds nothing.
        /// </summary>
        protected string GetWhereSQL(StockIssueReportingCriteria reportingCriteria, SqlCommand cmd)
        {
            string whereSQL = "";
            SearchCriteria criteria = new SearchCriteria();
            criteria.AddFilter(reportingCriteria.DateFilter);
            criteria.AddFilter(reportingCriteria.DocumentFilter);
            criteria.MatchAll = true;
            string criteriaSQL = criteria.BuildSQL(cmd);
            if (criteriaSQL.Length > 0)
            {
                whereSQL = criteriaSQL;
            }
            if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.Exclude)
            {
                if (whereSQL.Length > 0)
                {
                    whereSQL = whereSQL + " And ISS.Cancelled = 'F' ";
                }
                else
                {
                    whereSQL = " ISS.Cancelled = 'F' ";
                }
            }
            else if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.Only)
            {
                if (whereSQL.Length > 0)
                {
                    whereSQL = whereSQL + " And ISS.Cancelled = 'T' ";
                }
                else
                {
                    whereSQL = " ISS.Cancelled = 'T' ";
                }
            }
            return whereSQL;
        }

        /// <summary>
        /// Quick search over the master table. It has the same column prefixing and re-ticking as
        /// the listing search, but without the UDF column mapping. MatchAll is forced off, so any
        /// single condition can match.
        /// </summary>
        public override void BasicSearch(StockIssueCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
            string[] strArray = columnName.Split(new char[] { ',' });
            columnName = string.Empty;
            foreach (string column in strArray)
            {
                columnName = columnName + column.Replace(column, "ISS." + column + ",");
            }
            if (columnName.EndsWith(","))
            {
                columnName = columnName.Remove(columnName.Length - 1, 1);
            }
            columnName = columnName.Trim();
            SqlConnection connection = new SqlConnection(this.myDBSetting.ConnectionString);
            try
            {
                SqlCommand selectCommand = new SqlCommand();
                selectCommand.Connection = connection;
                criteria.MatchAll = false;
                string criteriaSQL = criteria.BuildSQL(selectCommand);
                if (criteria.UDF.Length > 0)
                {
                    // Here the UDF aliases are the table names "ISS" and "ISSDTL" themselves,
                    // unlike the A and B aliases in SearchMaster; the conditions are joined with
                    // OR as there.
                    string udfSQL = new UDFUtil(this.myDBSetting).GenerateUDFSearchString(selectCommand, "ISS", "ISS", criteria.UDF);
                    if (udfSQL.Trim().Length > 0)
                    {
                        if (criteriaSQL.Length == 0)
                        {
                            criteriaSQL = udfSQL;
                        }
                        else
                        {
                            criteriaSQL = criteriaSQL + " OR " + udfSQL;
                        }
                    }
                }
                if (criteria.DetailUDF.Length > 0)
                {
                    string detailUdfSQL = new UDFUtil(this.myDBSetting).GenerateUDFSearchString(selectCommand, "ISSDTL", "ISSDTL", criteria.DetailUDF);
                    if (detailUdfSQL.Trim().Length > 0)
                    {
                        if (criteriaSQL.Length == 0)
                        {
                            criteriaSQL = detailUdfSQL;
                        }
                        else
                        {
                            criteriaSQL = criteriaSQL + " OR " + detailUdfSQL;
                        }
                    }
                }
                string selectSQL = string.Empty;
                if (criteriaSQL == string.Empty)
                {
                    // With no criteria, "(1=1)" keeps a WHERE clause in place for the AND-ed user
                    // filter below.
                    selectSQL = string.Format("Select DISTINCT {0}, DocKey From ISS Where (1=1)", columnName);
                }
                else
                {
                    selectSQL = string.Format(BasicSearchSQL, columnName, criteriaSQL);
                }
                string userFilterSQL = SQLHelper.BuildFilteredByUserSQL(this.myDBSetting, "ISS");
                if (userFilterSQL.Length > 0)
                {
                    selectSQL = selectSQL + " AND " + userFilterSQL;
                }
                selectCommand.CommandText = selectSQL;
                SqlDataAdapter adapter = new SqlDataAdapter(selectCommand);
                long[] numArray = null;
                if (!criteria.KeepSearchResult)
                {
                    resultDataTable.Clear();
                }
                else if ((checkEditColumnName.Length > 0) && (resultDataTable.Rows.Count > 0))
                {
                    DataRow[] rowArray = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
                    numArray = new long[rowArray.Length];
                    for (int i = 0; i < rowArray.Length; i++)
                    {
                        numArray[i] = Convert.ToInt64(rowArray[i]["DocKey"]);
                    }
                }
                connection.Open();
                adapter.Fill(resultDataTable);
                if (resultDataTable.PrimaryKey.Length == 0)
                {
                    resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };
                }
                if (numArray != null)
                {
                    foreach (long docKey in numArray)
                    {
                        DataRow row = resultDataTable.Rows.Find(docKey);
                        if (row != null)
                        {
                            row[checkEditColumnName] = true;
                        }
                    }
                }
            }
            catch (SqlException exception)
            {
                DataError.HandleSqlException(exception);
                throw;
            }
            finally
            {
                connection.Close();
                connection.Dispose();
            }
        }

        /// <summary>
        /// Advanced search always joins ISS A with ISSDTL B on DocKey. A master with no detail rows
        /// therefore never appears, and DISTINCT folds one row per matching detail line into one
        /// row per document. Unlike the other searches, DocKey is not added to the select list, so
        /// columnName must include it for the primary key and re-ticking to work.
        /// </summary>
        public override void AdvanceSearch(AdvancedStockIssueCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
            string[] strArray = columnName.Split(new char[] { ',' });
            columnName = string.Empty;
            foreach (string requestedColumn in strArray)
            {
                bool isUDFColumn = false;
                foreach (UDFColumn column in new UDFUtil(this.myDBSetting).GetUDF("ISS"))
                {
                    // UDF columns are matched as in the listing search but qualified with alias A,
                    // giving "A.UDF_A AS ISSUDF_A" for field UDF_A.
                    if ("ISS" + column.FieldName == requestedColumn)
                    {
                        columnName = columnName + "A." + column.FieldName + " AS ISS" + column.FieldName + ",";
                        isUDFColumn = true;
                        break;
                    }
                }
                if (!isUDFColumn)
                {
                    columnName = columnName + requestedColumn.Replace(requestedColumn, "A." + requestedColumn + ",");
                }
            }
            if (columnName.EndsWith(","))
            {
                columnName = columnName.Remove(columnName.Length - 1, 1);
            }
            columnName = columnName.Trim();
            SqlConnection connection = new SqlConnection(this.myDBSetting.ConnectionString);
            try
            {
                SqlCommand selectCommand = new SqlCommand();
                selectCommand.Connection = connection;
                string criteriaSQL = criteria.BuildSQL(selectCommand);
                string selectSQL = string.Empty;
                if (criteriaSQL != string.Empty)
                {
                    // The criteria are appended after the join condition with "and", so the join
                    // is kept whatever the criteria contain.
                    selectSQL = string.Format("Select DISTINCT {0} From ISS A, ISSDTL B where A.DocKey = B.DocKey and {1}", columnName, criteriaSQL);
                }
                else
                {
                    selectSQL = string.Format("Select DISTINCT {0} From ISS A, ISSDTL B where A.DocKey = B.DocKey ", columnName);
                }
                // The user filter is written against alias A and appended with AND, since the join
                // already supplies the WHERE clause.
                string userFilterSQL = SQLHelper.BuildFilteredByUserSQL(this.myDBSetting, "A");
                if (userFilterSQL.Length > 0)
                {
                    selectSQL = selectSQL + " AND " + userFilterSQL;
                }
                selectCommand.CommandText = selectSQL;
                SqlDataAdapter adapter = new SqlDataAdapter(selectCommand);
                long[] numArray = null;
                if (!criteria.KeepSearchResult)
                {
                    resultDataTable.Clear();
                }
                else if ((checkEditColumnName.Length > 0) && (resultDataTable.Rows.Count > 0))
                {
                    DataRow[] rowArray = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
                    numArray = new long[rowArray.Length];
                    for (int i = 0; i < rowArray.Length; i++)
                    {
                        numArray[i] = Convert.ToInt64(rowArray[i]["DocKey"]);
                    }
                }
                connection.Open();
                adapter.Fill(resultDataTable);
                if (resultDataTable.PrimaryKey.Length == 0)
                {
                    resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };
                }
                if (numArray != null)
                {
                    foreach (long docKey in numArray)
                    {
                        DataRow row = resultDataTable.Rows.Find(docKey);
                        if (row != null)
                        {
                            row[checkEditColumnName] = true;
                        }
                    }
                }
            }
            catch (SqlException exception)
            {
                DataError.HandleSqlException(exception);
                throw;
            }
            finally
            {
                connection.Close();
                connection.Dispose();
            }
        }

        /// <summary>
        /// Gives the listing report designer a master table and a detail table from fixed
        /// statements, filled in that order over one connection.
        /// </summary>
        protected override DataSet LoadDocumentListingReportDesignerData()
        {
            SqlConnection connection = new SqlConnection(this.myDBSetting.ConnectionString);
            try
            {
                DataSet dataSet = new DataSet();
                connection.Open();
                SqlDataAdapter adapter = new SqlDataAdapter(new SqlCommand(LoadDesignDocumentListingReportMasterDataSQL, connection));
                adapter.Fill(dataSet, MasterTableName);
                SqlDataAdapter detailAdapter = new SqlDataAdapter(new SqlCommand(LoadDesignDocumentListingReportDetailDataSQL, connection));
                detailAdapter.Fill(dataSet, DetailTableName);
                return dataSet;
            }
            catch (SqlException exception)
            {
                DataError.HandleSqlException(exception);
                throw;
            }
            finally
            {
                connection.Close();
                connection.Dispose();
            }
        }

        /// <summary>
        /// The docKeys text is placed verbatim into both the master and the detail statement, so
        /// the two tables cover the same documents.
        /// </summary>
        protected override DataSet LoadDocumentListingReportData(string docKeys)
        {
            SqlConnection connection = new SqlConnection(this.myDBSetting.ConnectionString);
            string cmdText = string.Format(LoadDocumentListingReportMasterDataSQL, docKeys);
            string detailSQL = string.Format(LoadDocumentListingReportDetailDataSQL, docKeys);
            try
            {
                DataSet dataSet = new DataSet();
                connection.Open();
                SqlDataAdapter adapter = new SqlDataAdapter(new SqlCommand(cmdText, connection));
                adapter.Fill(dataSet, MasterTableName);
                SqlDataAdapter detailAdapter = new SqlDataAdapter(new SqlCommand(detailSQL, connection));
                detailAdapter.Fill(dataSet, DetailTableName);
                return dataSet;
            }
            catch (SqlException exception)
            {
                DataError.HandleSqlException(exception);
                throw;
            }
            finally
            {
                connection.Close();
                connection.Dispose();
            }
        }

        /// <summary>
        /// Returns the fixed document-info column list followed by one entry per "ISS" UDF field;
        /// with a single UDF field UDF_A the list ends in "Remark4, UDF_A".
        /// </summary>
        private string GetDocumentInfoColumns()
        {
            string columns = "DocKey, DocNo, DocDate, Description, Total, RefDocNo, Note, Remark1, Remark2, Remark3, Remark4";
            foreach (UDFColumn column in new UDFUtil(this.myDBSetting).GetUDF("ISS"))
            {
                columns = columns + ", " + column.FieldName;
            }
            return columns;
        }

        /// <summary>
        /// A null docKeys returns every document. Otherwise StringHelper joins the keys into one
        /// comma-separated string. That string is passed as a single parameter to List(?) inside
        /// the IN subquery, so the statement text stays the same whatever the number of keys.
        /// </summary>
        public override DataTable GetDocumentInfoTable(long[] docKeys)
        {
            string documentInfoColumns = this.GetDocumentInfoColumns();
            if (docKeys == null)
            {
                string selectSql = string.Format("SELECT {0} FROM ISS", documentInfoColumns);
                return this.myDBSetting.GetDataTable(selectSql, true, new object[0]);
            }
            ArrayList array = new ArrayList(docKeys);
            string docKeyList = StringHelper.ArrayListToCommaString(array);
            string keyedSelectSql = string.Format("SELECT {0} FROM ISS WHERE DocKey IN (SELECT * FROM List(?))", documentInfoColumns);
            return this.myDBSetting.GetDataTable(keyedSelectSql, true, new object[] { docKeyList });
        }
    }
}
