/*
 * Reads, navigates, saves, deletes and searches journal entries as a master table plus a detail
 * table, using SQL statements and shared document helpers. Loads fill UDF default values after the
 * rows are read. A save runs script hooks and then writes a copy of the caller's data set inside
 * one transaction. It assigns a document number to a new entry, then posts GL, audit and tax
 * records. A delete reloads the stored document, checks fiscal dates and tax confirmation, then
 * removes the rows and their postings. Searches build their WHERE text piece by piece, and the
 * criteria add their parameters to a shared command.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Tax;
using DataError = CYDETOR.Data.DataError;
namespace CYDETOR.TelroNex.GL.JournalEntry {
	/// <summary>
	/// Uses the inherited myDBSetting for plain reads. Saves and deletes switch to the
	/// transaction-scoped DBSetting returned by StartTransaction, so every write in them commits or
	/// is dropped together.
	/// </summary>
	public class JournalEntryCommandSQL : JournalEntryCommand {
        /// <summary>
        /// Loads the master and detail rows for one document key, then applies UDF defaults to the
        /// header table ("JE") and the detail table ("JEDTL"). The data set that comes back already
        /// carries those defaults.
        /// </summary>
        protected override DataSet LoadData(long docKey) {
            DataSet ds = DocumentHelper.LoadMasterDetailData(myDBSetting, docKey, LoadMasterDataSQL, LoadDetailDataSQL);
            UDFUtil udfUtil = new UDFUtil(myDBSetting);
            udfUtil.SetDefaultValue("JE", ds.Tables[MasterTableName]);
            udfUtil.SetDefaultValue("JEDTL", ds.Tables[DetailTableName]);
            return ds;
        }

        /// <summary>
        /// Matches the key overload but looks the document up by its number. It keeps the same UDF
        /// step, so both overloads give data sets of the same shape.
        /// </summary>
        protected override DataSet LoadData(string docNo) {
            DataSet ds = DocumentHelper.LoadMasterDetailData(myDBSetting, docNo, LoadMasterDataByDocNoSQL, LoadDetailDataByDocNoSQL);
            UDFUtil udfUtil = new UDFUtil(myDBSetting);
            udfUtil.SetDefaultValue("JE", ds.Tables[MasterTableName]);
            udfUtil.SetDefaultValue("JEDTL", ds.Tables[DetailTableName]);
            return ds;
        }

        /// <summary>
        /// Each navigation helper returns a document key for the "JE" type. LoadNext and LoadPrev
        /// use the current document number as the reference point.
        /// </summary>
        protected override long LoadFirst() {
            return DocumentHelper.GetFirstDocumentKey(myDBSetting, "JE");
        }

        protected override long LoadLast() {
            return DocumentHelper.GetLastDocumentKey(myDBSetting, "JE");
        }

        protected override long LoadNext(string docNo) {
            return DocumentHelper.GetNextDocumentKey(myDBSetting, "JE", docNo);
        }

        protected override long LoadPrev(string docNo) {
            return DocumentHelper.GetPrevDocumentKey(myDBSetting, "JE", docNo);
        }

        /// <summary>
        /// Order of a save: BeforeSave veto, copy the data, OnSave script, number a new document,
        /// post GL and audit, save master and detail, post tax, drop the temp document, commit. The
        /// caller's data set is updated only after the transaction block.
        /// </summary>
        protected internal override void SaveData(JournalEntry journalEntry, bool postGLAndTaxTrans) {
            string newDocNo = "";
            DataSet tempDataSet = null;
            DataRow dataRow;
            bool docMarkNew = false; ;

            // The transaction counter stays off for the whole save and is turned back on in
            // finally. The count is raised once, through IncTransactionCount, after the
            // transaction block.
            TransactionControl.DisableTransactionCounter();

            // Every database call until the finally block must use dbSetting and not myDBSetting,
            // so that it belongs to this transaction.
            DBSetting dbSetting = myDBSetting.StartTransaction();
            try {
                // The BeforeSave script can refuse the save. A non-empty ErrorMessage is thrown as
                // the exception text, and myAbort throws with an empty message. Both happen before
                // any write, so Commit is skipped and finally still ends the transaction.
                JournalEntryBeforeSaveEventArgs beforeSaveEventArgs = new JournalEntryBeforeSaveEventArgs(journalEntry, dbSetting);
                journalEntry.ScriptObject.RunMethod("BeforeSave", new Type[] { beforeSaveEventArgs.GetType() }, new object[] { beforeSaveEventArgs });
                if (beforeSaveEventArgs.ErrorMessage != null && beforeSaveEventArgs.ErrorMessage.Length > 0) {
                    throw new StandardApplicationException(beforeSaveEventArgs.ErrorMessage);
                }
                if (beforeSaveEventArgs.myAbort) {
                    throw new StandardApplicationException("");
                }

                // The save works on a copy. If anything fails before commit, the caller's data set
                // keeps its pending changes and can be saved again.
                tempDataSet = journalEntry.JournalEntryDataSet.Copy();

                // The entry handed to the OnSave script wraps the copy and a command bound to the
                // transaction. Edits the script makes to these rows are the ones written below.
                JournalEntry copiedJournalEntry = new JournalEntry(JournalEntryCommand.Create(dbSetting), tempDataSet, journalEntry.Action);
                JournalEntryOnSaveEventArgs eventArgs = new JournalEntryOnSaveEventArgs(copiedJournalEntry, dbSetting);
                journalEntry.ScriptObject.RunMethod("OnSave", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });

                dataRow = tempDataSet.Tables[MasterTableName].Rows[0];
                docMarkNew = dataRow["DocNo"].ToString() == "<<New>>";//docNo가 "<<New>>"
                if (docMarkNew) {
                    // A new document gets its number from the "JE" numbering series, using the
                    // entry's number format name and the master row's DocDate.
                    newDocNo = Document.Document.CreateDocument(dbSetting).IncreaseNextNumber("JE", journalEntry.DocNoFormatName, CYDETOR.Data.Convert.ToDateTime(dataRow["DocDate"]));
                    dataRow["DocNo"] = newDocNo;
                    JournalEntryEventArgs newDocEventArgs = new JournalEntryEventArgs(copiedJournalEntry);
                    // The OnGetNewDocumentNo script may overwrite DocNo on the copied master row.
                    // Reading the column again afterwards makes newDocNo hold the script's value.
                    journalEntry.ScriptObject.RunMethod("OnGetNewDocumentNo", new Type[] { newDocEventArgs.GetType() }, new object[] { newDocEventArgs });
                    newDocNo = dataRow["DocNo"].ToString();
                }

                // GL posting and the audit log run before the master and detail tables are saved,
                // and tax posting runs after them. The audit event type comes from the master row
                // through DetermineEventType.
                PostToGL(tempDataSet, dbSetting, postGLAndTaxTrans);
                PostAuditLog(tempDataSet, dbSetting, DocumentHelper.DetermineEventType(dataRow));
                dbSetting.SimpleSaveDataTable(tempDataSet.Tables[MasterTableName], SaveMasterDataSQL);
                dbSetting.SimpleSaveDataTable(tempDataSet.Tables[DetailTableName], SaveDetailDataSQL);
                PostToTaxTrans(tempDataSet, dbSetting, postGLAndTaxTrans);
                // Removes the temporary document stored under the same DocKey once the real rows
                // are written in this transaction.
                TelroNex.Common.TempDocument.Delete(dbSetting, CYDETOR.Data.Convert.ToInt64(dataRow["DocKey"]));

                dbSetting.Commit();
            }
            catch (SqlException ex) {
                DataError.HandleSqlException(ex);
            }
            finally {
                dbSetting.EndTransaction();
                TransactionControl.EnableTransactionCounter();
            }

            // The copy's generated number goes back to the caller's entry. AcceptChanges then
            // marks the original rows as unchanged, because their content has now been written.
            if (docMarkNew) {
                journalEntry.DocNo = newDocNo;
            }
            journalEntry.JournalEntryDataSet.AcceptChanges();

            TransactionControl.IncTransactionCount(myDBSetting);

            // Stores the saved journal type, sends the saved data set out as an Update through
            // DataSetUpdate, and finally raises the after-save event on the caller's entry.
            SaveJournalType(tempDataSet.Tables[MasterTableName].Rows[0]["JournalType"].ToString());
            DataSetUpdate.Update(myDBSetting, journalEntry.JournalEntryDataSet, CYDETOR.Application.AsyncDataSetUpdateAction.Update);
            journalEntry.RunAfterSaveEvent();
        }

        protected internal override void DeleteData(long docKey) {
            // Reloads the stored document rather than trusting the caller's copy. An empty master
            // table means the document is already gone, which is reported as a concurrency
            // conflict.
            DataSet deletedDataSet = LoadData(docKey);
            if (deletedDataSet.Tables[MasterTableName].Rows.Count == 0) {
                throw new DBConcurrencyException();
            }

            // If deleting would change tax transactions, the confirmation event must approve the
            // change. Otherwise AbortException stops the delete before any transaction starts. An
            // audit table that is null or empty skips the prompt.
            TaxTransAudit taxTransAudit = GetDeletedTaxTrans(docKey, myDBSetting).GetTaxTransAudit();
            DataTable taxTransAuditDtlTable = taxTransAudit.TaxTransAuditDtlTable;
            TaxTransSeverity myTaxTransSeverity = taxTransAudit.TaxTransSeverity;
            if (taxTransAuditDtlTable != null && taxTransAuditDtlTable.Rows.Count > 0 && !DoConfirmChangeTaxTransFormEvent(taxTransAuditDtlTable, myTaxTransSeverity)) {
                throw new AbortException();
            }

            DBSetting dbSetting = myDBSetting.StartTransaction();
            try {
                DateTime oldDocDate = CYDETOR.Data.Convert.ToDateTime(deletedDataSet.Tables[MasterTableName].Rows[0]["DocDate"]);
                // The stored DocDate must pass the fiscal-year date check. TaxDate is checked too,
                // with the extra false argument, only when the tax base currency code is "MYR" and
                // the column is not DBNull.
                myFiscalYear.CheckTransactionDate(oldDocDate, "JournalEntry", dbSetting);
                if (myTaxBaseCurrencyCode == "MYR" && deletedDataSet.Tables[MasterTableName].Rows[0]["TaxDate"] != DBNull.Value) {
                    myFiscalYear.CheckTransactionDate(CYDETOR.Data.Convert.ToDateTime(deletedDataSet.Tables[MasterTableName].Rows[0]["TaxDate"]), "JournalEntry", dbSetting, false);
                }

                // GL trash posting and the audit log run before the rows are deleted. Both read
                // from deletedDataSet, which was loaded at the start.
                PostGLTrxIDTrash(deletedDataSet, dbSetting);
                PostAuditLog(deletedDataSet, dbSetting, Common.AuditTrail.EventType.Delete);

                // One command serves both deletes. The @DocKey parameter stays attached when
                // CommandText changes to the detail statement, so master and detail are removed by
                // the same key.
                SqlCommand sqlCommand = dbSetting.CreateCommand(DeleteMasterDataSQL);
                sqlCommand.Parameters.AddWithValue("@DocKey", docKey);
                sqlCommand.ExecuteNonQuery();

                sqlCommand.CommandText = DeleteDetailDataSQL;
                sqlCommand.ExecuteNonQuery();

                // GL entries are removed here only when SourceType is empty. A document with a
                // non-empty SourceType keeps its GL rows, but its tax transactions are still
                // deleted.
                if (deletedDataSet.Tables[MasterTableName].Rows[0]["SourceType"].ToString().Length == 0) {
                    DeleteFromGL(docKey, dbSetting);
                }
                DeleteFromTaxTrans(docKey, dbSetting);
                dbSetting.Commit();
            }
            catch (SqlException ex) {
                DataError.HandleSqlException(ex);
            }
            finally {
                dbSetting.EndTransaction();
            }

            if (deletedDataSet != null) {
                // Sends the pre-delete data set out as a Delete so that listeners can drop the
                // removed document.
                DataSetUpdate.Update(myDBSetting, deletedDataSet, CYDETOR.Application.AsyncDataSetUpdateAction.Delete);
            }
        }

        internal override DataRow LoadAccountData(string accNo) {
            // The account number is passed as a positional parameter. The call returns the first
            // GLMast row, with its description, currency code and special account type.
            return myDBSetting.GetFirstDataRow("SELECT Description, CurrencyCode, SpecialAccType FROM GLMast WHERE AccNo=?", accNo);
        }

        public override int InquireAllMaster(string columnSQL, bool hasYearMonth) {
            // Clears the shared table first, so every call replaces the earlier result instead of
            // adding to it. columnSQL fills the {0} slot of the select template.
            myDataTableAllMaster.Clear();
            string sql = string.Format(LoadAllMasterDataSQL, columnSQL);


            string sqlFilteredByUser = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "JE");
            // The user filter opens the WHERE clause. The account-number filter then joins with
            // AND, or opens WHERE itself when the user filter is empty. With both empty, no WHERE
            // is added at all.
            if (sqlFilteredByUser != string.Empty) {
                sql = sql + " WHERE " + sqlFilteredByUser;
            }

            string accNoList = string.Empty;
            // accNoList comes out of the filter builder and is always bound as @FilterAccNoList,
            // even when the account filter text is empty.
            string sqlFilterAccNoDtl = SQLHelper.BuildDocumentFilterByAccNoDetailSQL(null, myDBSetting, "JE", "JEDTL", string.Empty, string.Empty, out accNoList);
            if (sqlFilterAccNoDtl != string.Empty) {
                if (sqlFilteredByUser != string.Empty) {
                    sql = sql + " AND " + sqlFilterAccNoDtl; //filtered by acc no
                }
                else {
                    sql = sql + " WHERE " + sqlFilterAccNoDtl;
                }
            }
            myDBSetting.LoadDataTable(myDataTableAllMaster, sql, false, new SqlParameter("@FilterAccNoList", accNoList));
            // DocKey becomes the primary key only once, so repeated calls keep it and key lookups
            // on this table work.
            if (myDataTableAllMaster.PrimaryKey.Length == 0) {
                myDataTableAllMaster.PrimaryKey = new DataColumn[] { myDataTableAllMaster.Columns["DocKey"] };
            }
            
            // YearMonth and Year are added once and filled from DocDate in "yyyy.MM" and "yyyy"
            // form, giving grouping columns for the rows.
            if (hasYearMonth) {
                if (myDataTableAllMaster.Columns.IndexOf("YearMonth") < 0) {
                    myDataTableAllMaster.Columns.Add("YearMonth", typeof(string));
                }
                if (myDataTableAllMaster.Columns.IndexOf("Year") < 0) {
                    myDataTableAllMaster.Columns.Add("Year", typeof(string));
                }
                foreach (DataRow row in myDataTableAllMaster.Rows) {
                    row.BeginEdit();
                    row["YearMonth"] = CYDETOR.Data.Convert.ToDateTime(row["DocDate"]).ToString("yyyy.MM");
                    row["Year"] = CYDETOR.Data.Convert.ToDateTime(row["DocDate"]).ToString("yyyy");
                    row.EndEdit();
                }
                // Accepting changes keeps the computed columns from showing up as pending edits.
                myDataTableAllMaster.AcceptChanges();
            }

            return myDataTableAllMaster.Rows.Count;
        }

        public override int SearchMaster(JournalEntryCriteria criteria, string columnSQL, DataTable resultTable, string MultiSelectColumnName) {
            // Each search opens its own connection from the connection string. It is closed and
            // disposed in finally. A SqlException is passed to the handler and then rethrown.
            SqlConnection sqlConn = new SqlConnection(myDBSetting.ConnectionString);
            try {
                sqlConn.Open();
                SqlCommand fillCommand = new SqlCommand();
                fillCommand.Connection = sqlConn;
                fillCommand.CommandTimeout = Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                // BuildSQL and the UDF generators add their parameters to fillCommand, so all of
                // them must share this command for the final text to bind.
                string sqlWhere = criteria.BuildSQL(fillCommand);
                // Header UDF conditions (alias A) and detail UDF conditions (alias B) are joined
                // to the criteria with OR, which widens the match. For example, criteria X and
                // header UDF Y give "X OR Y".
                if (criteria.UDF.Length > 0) {
                    string sqlUDF = new UDFUtil(myDBSetting).GenerateUDFSearchString(fillCommand, "JE", "A", criteria.UDF);
                    if (sqlUDF.Trim().Length > 0) {
                        if (sqlWhere.Length == 0) {
                            sqlWhere = sqlUDF;
                        }
                        else {
                            sqlWhere = sqlWhere + " OR " + sqlUDF;
                        }
                    }
                }
                if (criteria.DetailUDF.Length > 0) {
                    string sqlUDF2 = new UDFUtil(myDBSetting).GenerateUDFSearchString(fillCommand, "JEDTL", "B", criteria.DetailUDF);
                    if (sqlUDF2.Trim().Length > 0) {
                        if (sqlWhere.Length == 0) {
                            sqlWhere = sqlUDF2;
                        }
                        else {
                            sqlWhere = sqlWhere + " OR " + sqlUDF2;
                        }
                    }
                }
                string sqlFilteredByUser = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "A", "AND");
                string sqlFilterAccNoDtl = SQLHelper.BuildDocumentFilterByAccNoDetailSQL(fillCommand, myDBSetting, "A", "JEDTL");
                // A condition that mentions alias "B." needs the detail-joined template, which
                // takes columnSQL and the user filter already prefixed by AND. Extra terms are
                // added with AND, not WHERE.
                if (sqlWhere.IndexOf("B.") >= 0) {
                    fillCommand.CommandText = string.Format(LoadSearchMasterDataSQL, columnSQL, sqlFilteredByUser);
                    if (sqlWhere.Length > 0) {
                        fillCommand.CommandText = fillCommand.CommandText + " AND (" + sqlWhere + ")";
                    }
                    if (sqlFilterAccNoDtl.Length > 0) {
                        fillCommand.CommandText = fillCommand.CommandText + " AND " + sqlFilterAccNoDtl;
                    }
                }
                else {
                    // The master-only template gets its WHERE from the first non-empty part among
                    // criteria, user filter and account filter. Each later part is joined with
                    // AND.
                    fillCommand.CommandText = string.Format(LoadSearchMasterDataOnlySQL, columnSQL);
                    if (sqlWhere.Length > 0) {
                        fillCommand.CommandText = fillCommand.CommandText + " WHERE (" + sqlWhere + ")";
                    }
                    string sqlUserFilter = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "A");
                    if (sqlUserFilter != string.Empty) {
                        if (sqlWhere.Length > 0) {
                            fillCommand.CommandText = fillCommand.CommandText + " AND " + sqlUserFilter;
                        }
                        else {
                            fillCommand.CommandText = fillCommand.CommandText + " WHERE " + sqlUserFilter;
                        }
                    }
                    if (sqlFilterAccNoDtl.Length > 0) {
                        if (sqlWhere.Length > 0 || sqlUserFilter.Length > 0) {
                            fillCommand.CommandText = fillCommand.CommandText + " AND " + sqlFilterAccNoDtl;
                        }
                        else {
                            fillCommand.CommandText = fillCommand.CommandText + " WHERE " + sqlFilterAccNoDtl;
                        }
                    }
                }
                SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(fillCommand);
                long[] selectedDocKeys = null;
                // With KeepSearchResult off, the old rows are cleared. With it on, the old rows
                // stay and the DocKeys ticked in the multi-select column are remembered, so the
                // ticks can be set again after Fill.
                if (!criteria.KeepSearchResult) {
                    resultTable.Clear();
                }
                else if (MultiSelectColumnName.Length > 0 && resultTable.Rows.Count > 0 && resultTable.Columns[MultiSelectColumnName] != null) {
                    // The filter string matches rows whose multi-select column equals true. For
                    // example, a column named Check gives "Check = true".
                    DataRow[] selectedRows = resultTable.Select(string.Format("{0} = true", MultiSelectColumnName));
                    selectedDocKeys = new long[selectedRows.Length];
                    for (int j = 0; j < selectedRows.Length; j++) {
                        selectedDocKeys[j] = CYDETOR.Data.Convert.ToInt64(selectedRows[j]["DocKey"]);
                    }
                }
                sqlDataAdapter.Fill(resultTable);
                // A DocKey primary key is needed for the Rows.Find lookups below. Remembered keys
                // whose rows are no longer in the table are skipped.
                if (resultTable.PrimaryKey.Length == 0) {
                    resultTable.PrimaryKey = new DataColumn[] { resultTable.Columns["DocKey"] };
                }
                if (selectedDocKeys != null) {
                    long[] docKeys = selectedDocKeys;
                    for (int k = 0; k < docKeys.Length; k++) {
                        long key = docKeys[k];
                        DataRow dataRow = resultTable.Rows.Find(key);
                        if (dataRow != null) {
                            dataRow[MultiSelectColumnName] = true;
                        }
                    }
                }
                return resultTable.Rows.Count;
            }
            catch (SqlException ex) {
                DataError.HandleSqlException(ex);
                throw;
            }
            finally {
                sqlConn.Close();
                sqlConn.Dispose();
            }
        }

        /// <summary>
        /// Follows SearchMaster step for step, but without merging header or detail UDF conditions.
        /// A change to how the query is put together must be made in both methods.
        /// </summary>
        public override int AdvancedSearch(AdvancedJournalEntryCriteria criteria, string columnSQL, DataTable resultTable, string MultiSelectColumnName) {
            SqlConnection sqlConn = new SqlConnection(myDBSetting.ConnectionString);
            try {
                sqlConn.Open();
                SqlCommand fillCommand = new SqlCommand();
                fillCommand.Connection = sqlConn;
                fillCommand.CommandTimeout = Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                string sqlWhere = criteria.BuildSQL(fillCommand);
                string sqlFilteredByUser = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "A", "AND");
                string sqlFilterAccNoDtl = SQLHelper.BuildDocumentFilterByAccNoDetailSQL(fillCommand, myDBSetting, "A", "JEDTL");
                if (sqlWhere.IndexOf("B.") >= 0) {
                    fillCommand.CommandText = string.Format(LoadSearchMasterDataSQL, columnSQL, sqlFilteredByUser);
                    if (sqlWhere.Length > 0) {
                        fillCommand.CommandText = fillCommand.CommandText + " AND (" + sqlWhere + ")";
                    }
                    if (sqlFilterAccNoDtl.Length > 0) {
                        fillCommand.CommandText = fillCommand.CommandText + " AND " + sqlFilterAccNoDtl;
                    }
                }
                else {
                    fillCommand.CommandText = string.Format(LoadSearchMasterDataOnlySQL, columnSQL);
                    if (sqlWhere.Length > 0) {
                        fillCommand.CommandText = fillCommand.CommandText + " WHERE (" + sqlWhere + ")";
                    }
                    string sqlUserFilter = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "A");
                    if (sqlUserFilter != string.Empty) {
                        if (sqlWhere.Length > 0) {
                            fillCommand.CommandText = fillCommand.CommandText + " AND " + sqlUserFilter;
                        }
                        else {
                            fillCommand.CommandText = fillCommand.CommandText + " WHERE " + sqlUserFilter;
                        }
                    }
                    if (sqlFilterAccNoDtl.Length > 0) {
                        if (sqlWhere.Length > 0 || sqlUserFilter.Length > 0) {
                            fillCommand.CommandText = fillCommand.CommandText + " AND " + sqlFilterAccNoDtl;
                        }
                        else {
                            fillCommand.CommandText = fillCommand.CommandText + " WHERE " + sqlFilterAccNoDtl;
                        }
                    }
                }
                // Rows are kept and re-ticked here exactly as in SearchMaster. The returned count
                // includes any rows kept from earlier searches.
                SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(fillCommand);
                long[] selectedDocKeys = null;
                if (!criteria.KeepSearchResult) {
                    resultTable.Clear();
                }
                else if (MultiSelectColumnName.Length > 0 && resultTable.Rows.Count > 0 && resultTable.Columns[MultiSelectColumnName] != null) {
                    DataRow[] selectedRows = resultTable.Select(string.Format("{0} = true", MultiSelectColumnName));
                    selectedDocKeys = new long[selectedRows.Length];
                    for (int j = 0; j < selectedRows.Length; j++) {
                        selectedDocKeys[j] = CYDETOR.Data.Convert.ToInt64(selectedRows[j]["DocKey"]);
                    }
                }
                sqlDataAdapter.Fill(resultTable);
                if (resultTable.PrimaryKey.Length == 0) {
                    resultTable.PrimaryKey = new DataColumn[] { resultTable.Columns["DocKey"] };
                }
                if (selectedDocKeys != null) {
                    long[] docKeys = selectedDocKeys;
                    for (int k = 0; k < docKeys.Length; k++) {
                        long key = docKeys[k];
                        DataRow dataRow = resultTable.Rows.Find(key);
                        if (dataRow != null) {
                            dataRow[MultiSelectColumnName] = true;
                        }
                    }
                }
                return resultTable.Rows.Count;
            }
            catch (SqlException ex) {
                DataError.HandleSqlException(ex);
                throw;
            }
            finally {
                sqlConn.Close();
                sqlConn.Dispose();
            }
        }
	}
}
