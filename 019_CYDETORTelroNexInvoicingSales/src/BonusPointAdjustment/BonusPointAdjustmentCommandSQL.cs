/*
 * Loads, deletes, saves, searches and lists bonus point adjustment documents in SQL Server. Each
 * document is a master row in BonusPointADJ with detail rows in BonusPointADJDTL, held in one
 * DataSet whose tables are named by MasterTableName and DetailTableName. Deletes and saves run
 * inside a transaction from myDBSetting.StartTransaction: script hooks, audit log, table writes
 * and PostToBonusPointTrans happen there, then the transaction ends and the async dataset update
 * and the After script run. Searches build SQL text from criteria, user-defined field clauses and
 * the per-user filter, then fill a caller-owned DataTable keyed on DocKey, keeping ticked rows
 * when KeepSearchResult is set.
 */
namespace CYDETOR.TelroNex.Invoicing.Sales.BonusPointAdjustment
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Data.SqlClient;
    using System.Text;

    /// <summary>
    /// Overrides the data hooks of BonusPointAdjustmentCommand with SqlClient code. The SQL text
    /// members, table names, myDBSetting, myFiscalYear, GeneralSetting and myDataTableAllMaster
    /// used here are not declared in this class, so they come from the base class.
    /// </summary>
    public class BonusPointAdjustmentCommandSQL : BonusPointAdjustmentCommand
    {
        /// <summary>
        /// Fetches the master row by key with a parameterized literal query and the detail rows
        /// with LoadDetailDataSQL, then applies user-defined field defaults to each table.
        /// </summary>
        protected override DataSet LoadData(long docKey)
        {
            DataSet dataSet = CYDETOR.TelroNex.Data.DocumentHelper.LoadMasterDetailData(myDBSetting, docKey, "SELECT * FROM BonusPointADJ WHERE DocKey=@DocKey", LoadDetailDataSQL);
            // SetDefaultValue takes the database table name, while the DataTable is looked up by
            // its DataSet name, so each call pairs BonusPointADJ with the master table and
            // BonusPointADJDTL with the detail table.
            new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting).SetDefaultValue("BonusPointADJ", dataSet.Tables[MasterTableName]);
            new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting).SetDefaultValue("BonusPointADJDTL", dataSet.Tables[DetailTableName]);
            return dataSet;
        }

        /// <summary>
        /// Same as the key overload, but the document number selects the rows, through the ByDocNo
        /// master and detail queries.
        /// </summary>
        protected override DataSet LoadData(string docNo)
        {
            DataSet dataSet = CYDETOR.TelroNex.Data.DocumentHelper.LoadMasterDetailData(myDBSetting, docNo, LoadMasterDataByDocNoSQL, LoadDetailDataByDocNoSQL);
            new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting).SetDefaultValue("BonusPointADJ", dataSet.Tables[MasterTableName]);
            new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting).SetDefaultValue("BonusPointADJDTL", dataSet.Tables[DetailTableName]);
            return dataSet;
        }

        /// <summary>
        /// Gives the report designer a master and a detail table filled from queries that take no
        /// parameters. It opens its own connection rather than using a transaction.
        /// </summary>
        protected override DataSet LoadDesignReportData()
        {
            SqlConnection connection = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                DataSet dataSet = new DataSet();
                connection.Open();
                SqlCommand selectCommand = new SqlCommand(LoadDesignReportMasterDataSQL, connection);
                // Both fills share the one open connection. The target table names are what report
                // code later indexes the DataSet by.
                new SqlDataAdapter(selectCommand).Fill(dataSet, MasterTableName);
                SqlCommand command2 = new SqlCommand(LoadDesignReportDetailDataSQL, connection);
                new SqlDataAdapter(command2).Fill(dataSet, DetailTableName);
                return dataSet;
            }
            catch (SqlException exception)
            {
                // The SqlException goes to the shared handler first; the bare throw then rethrows
                // it with its original stack trace.
                CYDETOR.Data.DataError.HandleSqlException(exception);
                throw;
            }
            finally
            {
                // Runs on success too, after the return value has been taken, so the connection
                // never outlives the call.
                connection.Close();
                connection.Dispose();
            }
        }

        /// <summary>
        /// Order: load the document, check its date, then in one transaction run BeforeDelete,
        /// write the audit log, delete master and detail rows, run OnDelete, post bonus
        /// transactions, and commit. Once the transaction has ended, the async update and the
        /// AfterDelete script follow.
        /// </summary>
        protected override void DeleteData(long docKey)
        {
            BonusPointAdjustment adjustment = View(docKey);
            if (adjustment == null)
            {
                // A key that no longer loads a document is reported as a concurrency conflict,
                // since another user may already have removed it.
                throw new DBConcurrencyException();
            }
            // The date check runs before StartTransaction, so whatever it does happens before any
            // database change.
            myFiscalYear.CheckTransactionDate((DateTime)adjustment.DocDate, "BonusPointAdjustment", myDBSetting);
            // dbSetting is the transactional setting. Every command and script argument inside the
            // try uses it, not myDBSetting, so all writes commit or end together.
            CYDETOR.Data.DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                BonusPointAdjustmentBeforeDeleteEventArgs e = new BonusPointAdjustmentBeforeDeleteEventArgs(adjustment, dbSetting);
                // The BeforeDelete script can cancel in two ways: a non-empty ErrorMessage becomes
                // the exception text, and myAbort alone throws with an empty message. These
                // exceptions are not SqlException, so they pass the catch, skip Commit, and also
                // skip the steps after the finally.
                adjustment.ScriptObject.RunMethod("BeforeDelete", new Type[] { e.GetType() }, new object[] { e });
                if ((e.ErrorMessage != null) && (e.ErrorMessage.Length > 0))
                {
                    throw new CYDETOR.TelroNex.ContextException.StandardApplicationException(e.ErrorMessage);
                }
                if (e.myAbort)
                {
                    throw new CYDETOR.TelroNex.ContextException.StandardApplicationException("");
                }
                // Captured before the rows are deleted, so the audit log and the bonus posting
                // still see the full document.
                DataSet bonusPointAdjDataSet = adjustment.BonusPointAdjDataSet;
                base.PostAuditLog(bonusPointAdjDataSet, dbSetting, CYDETOR.TelroNex.Common.AuditTrail.EventType.Delete);
                // Master and detail are removed by separate commands, each with its own @DocKey
                // parameter, because a parameter belongs to a single SqlCommand.
                SqlCommand command = dbSetting.CreateCommand(DeleteMasterDataSQL, new object[0]);
                command.Parameters.AddWithValue("@DocKey", docKey);
                command.ExecuteNonQuery();
                SqlCommand command2 = dbSetting.CreateCommand(DeleteDetailDataSQL, new object[0]);
                command2.Parameters.AddWithValue("@DocKey", docKey);
                command2.ExecuteNonQuery();
                BonusPointAdjustmentOnDeleteEventArgs args2 = new BonusPointAdjustmentOnDeleteEventArgs(adjustment, dbSetting);
                adjustment.ScriptObject.RunMethod("OnDelete", new Type[] { args2.GetType() }, new object[] { args2 });
                // Receives a copy of the document's DataSet and the value true; SaveData passes
                // false here.
                this.PostToBonusPointTrans(bonusPointAdjDataSet.Copy(), dbSetting, true);
                // Commit is the last step in the try, so any exception before it leaves the
                // transaction uncommitted when EndTransaction runs.
                dbSetting.Commit();
            }
            catch (SqlException exception)
            {
                CYDETOR.Data.DataError.HandleSqlException(exception);
            }
            finally
            {
                dbSetting.EndTransaction();
            }
            // Runs after EndTransaction on the non-transactional myDBSetting, with the Delete
            // action. AfterDelete gets event args without a DB setting.
            BonusPointAdjustmentCommand.DataSetUpdate.Update(myDBSetting, adjustment.BonusPointAdjDataSet, CYDETOR.Application.AsyncDataSetUpdateAction.Delete);
            BonusPointAdjustmentEventArgs args3 = new BonusPointAdjustmentEventArgs(adjustment);
            adjustment.ScriptObject.RunMethod("AfterDelete", new Type[] { args3.GetType() }, new object[] { args3 });
        }

        protected override DataSet LoadReportData(long docKey)
        {
            SqlConnection connection = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                DataSet dataSet = new DataSet();
                connection.Open();
                SqlCommand selectCommand = new SqlCommand("SELECT * FROM BonusPointADJ WHERE DocKey=@DocKey", connection) {
                    CommandTimeout = GeneralSetting.SearchCommandTimeout
                };
                selectCommand.Parameters.AddWithValue("@DocKey", docKey);
                new SqlDataAdapter(selectCommand).Fill(dataSet, MasterTableName);
                SqlCommand command2 = new SqlCommand(LoadReportDetailDataSQL, connection) {
                    CommandTimeout = GeneralSetting.SearchCommandTimeout
                };
                command2.Parameters.AddWithValue("@DocKey", docKey);
                new SqlDataAdapter(command2).Fill(dataSet, DetailTableName);
                return dataSet;
            }
            catch (SqlException exception)
            {
                CYDETOR.Data.DataError.HandleSqlException(exception);
                throw;
            }
            finally
            {
                connection.Close();
                connection.Dispose();
            }
        }

        /// <summary>
        /// The docKeys text is inserted as-is at {0} in both the master and the detail listing
        /// template, so the caller must supply text that fits where {0} stands in those templates.
        /// </summary>
        protected override DataSet LoadDocumentListingReportData(string docKeys)
        {
            SqlConnection connection = new SqlConnection(myDBSetting.ConnectionString);
            string selectCommandText = string.Format(LoadDocumentListingReportMasterDataSQL, docKeys);
            string detailCommandText = string.Format(LoadDocumentListingReportDetailDataSQL, docKeys);
            try
            {
                DataSet dataSet = new DataSet();
                connection.Open();
                new SqlDataAdapter(new SqlCommand(selectCommandText, connection) { CommandTimeout = GeneralSetting.SearchCommandTimeout }).Fill(dataSet, MasterTableName);
                new SqlDataAdapter(new SqlCommand(detailCommandText, connection) { CommandTimeout = GeneralSetting.SearchCommandTimeout }).Fill(dataSet, DetailTableName);
                return dataSet;
            }
            catch (SqlException exception)
            {
                CYDETOR.Data.DataError.HandleSqlException(exception);
                throw;
            }
            finally
            {
                connection.Close();
                connection.Dispose();
            }
        }

        /// <summary>
        /// Designer counterpart of the listing data: the same two-table shape, filled from the
        /// design templates that take no parameters.
        /// </summary>
        protected override DataSet LoadDocumentListingReportDesignerData()
        {
            SqlConnection connection = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                DataSet dataSet = new DataSet();
                connection.Open();
                new SqlDataAdapter(new SqlCommand(LoadDesignDocumentListingReportMasterDataSQL, connection) { CommandTimeout = GeneralSetting.SearchCommandTimeout }).Fill(dataSet, MasterTableName);
                SqlDataAdapter adapter2 = new SqlDataAdapter(new SqlCommand(LoadDesignDocumentListingReportDetailDataSQL, connection) {
                    CommandTimeout = GeneralSetting.SearchCommandTimeout
                });
                adapter2.Fill(dataSet, DetailTableName);
                return dataSet;
            }
            catch (SqlException exception)
            {
                CYDETOR.Data.DataError.HandleSqlException(exception);
                throw;
            }
            finally
            {
                connection.Close();
                connection.Dispose();
            }
        }

        /// <summary>
        /// Refills the shared myDataTableAllMaster. {0} in LoadAllMasterDataSQL gets the column
        /// list and {1} gets the per-user filter, which BuildFilteredByUserSQL builds for
        /// BonusPointADJ with WHERE as the keyword. Returns the row count.
        /// </summary>
        public override int InquireAllMaster(string columnSQL)
        {
            SqlConnection connection = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                connection.Open();
                SqlDataAdapter adapter = new SqlDataAdapter(new SqlCommand(string.Format(LoadAllMasterDataSQL, columnSQL, CYDETOR.TelroNex.SQLHelper.BuildFilteredByUserSQL(myDBSetting, "BonusPointADJ", "WHERE")), connection));
                // Without Clear, rows of documents deleted since the last call would remain,
                // because Fill only adds or refreshes rows.
                myDataTableAllMaster.Clear();
                adapter.Fill(myDataTableAllMaster);
                // The key is set only once, after the first Fill has created the DocKey column;
                // later fills then refresh matching rows by DocKey instead of adding duplicates.
                if (myDataTableAllMaster.PrimaryKey.Length == 0)
                {
                    myDataTableAllMaster.PrimaryKey = new DataColumn[] { myDataTableAllMaster.Columns["DocKey"] };
                }
                return myDataTableAllMaster.Rows.Count;
            }
            catch (SqlException exception)
            {
                CYDETOR.Data.DataError.HandleSqlException(exception);
                throw;
            }
            finally
            {
                connection.Close();
                connection.Dispose();
            }
        }

        /// <summary>
        /// Qualifies the requested columns with alias A, builds the WHERE text from the criteria
        /// and any user-defined field clauses, picks the join or the master-only query, adds the
        /// user filter, then fills resultTable. When results are kept, ticked rows are re-ticked
        /// afterwards. Returns the table's total row count.
        /// </summary>
        public override int SearchMaster(CYDETOR.TelroNex.SearchFilter.SearchCriteria criteria, string columnSQL, DataTable resultTable, string MultiSelectColumnName)
        {
            // Example: "DocKey,DocNo" becomes "A.DocKey,A.DocNo," and then "A.DocKey,A.DocNo" once
            // the trailing comma is removed.
            string[] strArray = columnSQL.Split(new char[] { ',' });
            StringBuilder builder = new StringBuilder();
            foreach (string column in strArray)
            {
                builder.Append("A.");
                builder.Append(column);
                builder.Append(",");
            }
            string qualifiedColumns = builder.ToString();
            if (qualifiedColumns.EndsWith(","))
            {
                qualifiedColumns = qualifiedColumns.Remove(qualifiedColumns.Length - 1, 1);
            }
            columnSQL = qualifiedColumns.Trim();
            SqlConnection connection = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                long[] checkedDocKeys;
                connection.Open();
                SqlCommand cmd = new SqlCommand {
                    Connection = connection,
                    CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout
                };
                // cmd is handed to each clause builder before CommandText is set, so anything they
                // attach to it travels with the final query.
                string whereSQL = criteria.BuildSQL(cmd);
                if (criteria is BonusPointAdjustmentCriteria)
                {
                    BonusPointAdjustmentCriteria adjustmentCriteria = criteria as BonusPointAdjustmentCriteria;
                    // User-defined field clauses are joined with OR, not AND. For example,
                    // criteria text X and a master clause Y give "X OR Y", and a detail clause Z
                    // then gives "X OR Y OR Z". Master fields use alias A and detail fields use
                    // alias B.
                    if (adjustmentCriteria.UDF.Length > 0)
                    {
                        string udfWhere = new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting).GenerateUDFSearchString(cmd, "BonusPointADJ", "A", adjustmentCriteria.UDF);
                        if (udfWhere.Trim().Length > 0)
                        {
                            if (whereSQL.Length == 0)
                            {
                                whereSQL = udfWhere;
                            }
                            else
                            {
                                whereSQL = whereSQL + " OR " + udfWhere;
                            }
                        }
                    }
                    if (adjustmentCriteria.DetailUDF.Length > 0)
                    {
                        string detailUdfWhere = new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting).GenerateUDFSearchString(cmd, "BonusPointADJDTL", "B", adjustmentCriteria.DetailUDF);
                        if (detailUdfWhere.Trim().Length > 0)
                        {
                            if (whereSQL.Length == 0)
                            {
                                whereSQL = detailUdfWhere;
                            }
                            else
                            {
                                whereSQL = whereSQL + " OR " + detailUdfWhere;
                            }
                        }
                    }
                }
                // Any "B." in the WHERE text, as in a detail clause, selects
                // LoadSearchMasterDataSQL, which includes the detail table. That template is
                // extended with " AND (", so its text already ends inside a WHERE clause.
                if (whereSQL.IndexOf("B.") >= 0)
                {
                    cmd.CommandText = string.Format(LoadSearchMasterDataSQL, columnSQL);
                    if (whereSQL.Length > 0)
                    {
                        cmd.CommandText = cmd.CommandText + " AND (" + whereSQL + ")";
                    }
                }
                else
                {
                    // Without detail references the master-only template is used, and it takes its
                    // own " WHERE (" clause.
                    cmd.CommandText = string.Format(LoadSearchMasterDataOnlySQL, columnSQL);
                    if (whereSQL.Length > 0)
                    {
                        cmd.CommandText = cmd.CommandText + " WHERE (" + whereSQL + ")";
                    }
                }
                // The per-user filter joins with AND whenever a WHERE already exists: always in
                // the join branch, and in the master-only branch when criteria exist. With no
                // criteria and filter F, the text ends in " WHERE F".
                string filteredByUserSQL = CYDETOR.TelroNex.SQLHelper.BuildFilteredByUserSQL(myDBSetting, "A");
                if (filteredByUserSQL.Length > 0)
                {
                    if (whereSQL.IndexOf("B.") >= 0)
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
                // When results are not kept the table is cleared. When they are kept and the tick
                // column exists, the DocKeys of ticked rows are collected first so the ticks can
                // be put back after the refill.
                if (!criteria.KeepSearchResult)
                {
                    resultTable.Clear();
                    checkedDocKeys = null;
                }
                else if ((MultiSelectColumnName.Length > 0) && ((resultTable.Rows.Count > 0) && (resultTable.Columns[MultiSelectColumnName] != null)))
                {
                    DataRow[] checkedRows = resultTable.Select(string.Format("{0} = true", MultiSelectColumnName));
                    checkedDocKeys = new long[checkedRows.Length];
                    for (int k = 0; k < checkedRows.Length; k++)
                    {
                        checkedDocKeys[k] = CYDETOR.Data.Convert.ToInt64(checkedRows[k]["DocKey"]);
                    }
                }
                else
                {
                    checkedDocKeys = null;
                }
                // With DocKey as primary key, returned rows that match an existing DocKey refresh
                // that row rather than adding a second one, so kept results merge with new ones.
                adapter.Fill(resultTable);
                // Setting the key here, after Fill has created or filled the DocKey column, lets
                // Rows.Find below and later merges work.
                if (resultTable.PrimaryKey.Length == 0)
                {
                    resultTable.PrimaryKey = new DataColumn[] { resultTable.Columns["DocKey"] };
                }
                if (checkedDocKeys != null)
                {
                    // Each saved key is looked up through the primary key; keys whose rows are no
                    // longer in the table are skipped.
                    foreach (long docKey in checkedDocKeys)
                    {
                        DataRow row = resultTable.Rows.Find(docKey);
                        if (row != null)
                        {
                            row[MultiSelectColumnName] = true;
                        }
                    }
                }
                // The count includes rows kept from earlier searches, not only those returned now.
                return resultTable.Rows.Count;
            }
            catch (SqlException exception)
            {
                CYDETOR.Data.DataError.HandleSqlException(exception);
                throw;
            }
            finally
            {
                connection.Close();
                connection.Dispose();
            }
        }

        /// <summary>
        /// Saves a copy of the caller's DataSet in one transaction: BeforeSave, OnSave, numbering
        /// of a new document, audit log, master then detail update, bonus posting and temp-document
        /// removal, then commit. Afterwards the new number is copied back, the caller's changes are
        /// accepted, the transaction count is raised, and AfterSave runs.
        /// </summary>
        protected internal override void SaveData(BonusPointAdjustment bonusPointAdjustment)
        {
            string str = "";
            DataSet dataSource = null;
            bool flag = false;
            // The counter stays disabled for the whole transaction and is re-enabled in the
            // finally; one increment follows after a completed save.
            CYDETOR.TelroNex.LicenseControl.TransactionControl.DisableTransactionCounter();
            CYDETOR.Data.DBSetting setting = myDBSetting.StartTransaction();
            try
            {
                BonusPointAdjustmentBeforeSaveEventArgs e = new BonusPointAdjustmentBeforeSaveEventArgs(bonusPointAdjustment, setting);
                bonusPointAdjustment.ScriptObject.RunMethod("BeforeSave", new Type[] { e.GetType() }, new object[] { e });
                if ((e.ErrorMessage != null) && (e.ErrorMessage.Length > 0))
                {
                    throw new CYDETOR.TelroNex.ContextException.StandardApplicationException(e.ErrorMessage);
                }
                // Both cancellations throw a non-SqlException, which skips Commit and everything
                // after the finally, including AcceptChanges on the caller's data.
                if (e.myAbort)
                {
                    throw new CYDETOR.TelroNex.ContextException.StandardApplicationException("");
                }
                // Numbering and Update act on this copy, so the caller's DataSet keeps its row
                // states until AcceptChanges below.
                dataSource = bonusPointAdjustment.BonusPointAdjDataSet.Copy();
                // OnSave sees the copy through a document bound to a command created for the
                // transactional setting, while the script still runs on the caller's ScriptObject.
                BonusPointAdjustment adjustment = new BonusPointAdjustment(BonusPointAdjustmentCommand.Create(setting), dataSource, bonusPointAdjustment.Action);
                BonusPointAdjustmentOnSaveEventArgs args2 = new BonusPointAdjustmentOnSaveEventArgs(adjustment, setting);
                bonusPointAdjustment.ScriptObject.RunMethod("OnSave", new Type[] { args2.GetType() }, new object[] { args2 });
                // The master table must hold a row, or Rows[0] throws.
                DataRow row = dataSource.Tables[MasterTableName].Rows[0];
                // Only a DocNo of "<<New>>" draws a number. It comes from IncreaseNextNumber with
                // "PA", the document's format name and its DocDate, inside the same transaction.
                flag = row["DocNo"].ToString() == "<<New>>";
                if (flag)
                {
                    CYDETOR.TelroNex.Document.Document document = CYDETOR.TelroNex.Document.Document.CreateDocument(setting);
                    row["DocNo"] = document.IncreaseNextNumber("PA", bonusPointAdjustment.DocNoFormatName, CYDETOR.Data.Convert.ToDateTime(row["DocDate"]));
                    BonusPointAdjustmentEventArgs args3 = new BonusPointAdjustmentEventArgs(adjustment);
                    bonusPointAdjustment.ScriptObject.RunMethod("OnGetNewDocumentNo", new Type[] { args3.GetType() }, new object[] { args3 });
                    // Read after OnGetNewDocumentNo, so any number the script sets is the one
                    // copied back to the caller.
                    str = row["DocNo"].ToString();
                }
                // Taken before Update, which accepts the changes on the rows it saves. This copy
                // keeps the pending Added, Modified and Deleted states for PostToBonusPointTrans.
                DataSet dataSet = dataSource.Copy();
                // The audit event type comes from the master row while its change state is still
                // pending.
                base.PostAuditLog(dataSource, setting, CYDETOR.TelroNex.Data.DocumentHelper.DetermineEventType(row));
                // SqlCommandBuilder derives the insert, update and delete commands from the
                // SaveMasterDataSQL select. Master rows are written before detail rows.
                SqlDataAdapter adapter = new SqlDataAdapter(setting.CreateCommand(SaveMasterDataSQL, new object[0]));
                new SqlCommandBuilder(adapter);
                adapter.Update(dataSource, MasterTableName);
                SqlDataAdapter adapter2 = new SqlDataAdapter(setting.CreateCommand(SaveDetailDataSQL, new object[0]));
                new SqlCommandBuilder(adapter2);
                adapter2.Update(dataSource, DetailTableName);
                this.PostToBonusPointTrans(dataSet, setting, false);
                // The temporary copy of this document, found by its DocKey, is removed in the same
                // transaction as the save.
                CYDETOR.TelroNex.Common.TempDocument.Delete(setting, CYDETOR.Data.Convert.ToInt64(row["DocKey"]));
                setting.Commit();
            }
            catch (SqlException exception)
            {
                CYDETOR.Data.DataError.HandleSqlException(exception);
            }
            finally
            {
                // Runs whether the save commits or a hook cancels, so the transaction always ends
                // and the counter is always restored.
                setting.EndTransaction();
                CYDETOR.TelroNex.LicenseControl.TransactionControl.EnableTransactionCounter();
            }
            // Only a newly numbered document gets its number written back. The assignment sits
            // between DisableColumnChanged and EnableColumnChanged.
            if (flag)
            {
                bonusPointAdjustment.DisableColumnChanged();
                bonusPointAdjustment.DocNo = str;
                bonusPointAdjustment.EnableColumnChanged();
            }
            // Marks every row of the caller's DataSet unchanged, so the same edits are not sent
            // again by a later save.
            bonusPointAdjustment.BonusPointAdjDataSet.AcceptChanges();
            CYDETOR.TelroNex.LicenseControl.TransactionControl.IncTransactionCount(myDBSetting);
            // The async update is handed the saved copy, which carries the new number, with the
            // Save action.
            BonusPointAdjustmentCommand.DataSetUpdate.Update(myDBSetting, dataSource, CYDETOR.Application.AsyncDataSetUpdateAction.Save);
            BonusPointAdjustmentEventArgs args4 = new BonusPointAdjustmentEventArgs(bonusPointAdjustment);
            bonusPointAdjustment.ScriptObject.RunMethod("AfterSave", new Type[] { args4.GetType() }, new object[] { args4 });
        }

        /// <summary>
        /// Writes an edited info table back through a select over the fixed info columns plus every
        /// master user-defined field. A concurrency conflict becomes a localized save-aborted
        /// message.
        /// </summary>
        public override void SaveDocumentInfoTable(DataTable table)
        {
            try
            {
                string str = "DocKey, DocNo, DocDate, Description, RefDocNo, Note, Remark1, Remark2, Remark3, Remark4";
                foreach (CYDETOR.TelroNex.UDF.UDFColumn column in new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting).GetUDF("BonusPointADJ"))
                {
                    str = str + ", " + column.FieldName;
                }
                myDBSetting.SimpleSaveDataTable(table, string.Format("SELECT {0} FROM BonusPointADJ", str));
            }
            catch (DBConcurrencyException)
            {
                throw new CYDETOR.TelroNex.ContextException.StandardApplicationException(CYDETOR.Localization.Localizer.GetString(BonusPointAdjustmentStringId.InfoMessage_SaveAborted, new object[0]));
            }
        }

        /// <summary>
        /// With null keys every document's info row is returned. Otherwise the keys are joined into
        /// one comma-separated string and passed as the single argument for the ? in List(?).
        /// </summary>
        public override DataTable GetDocumentInfoTable(long[] docKeys)
        {
            string columnList = "DocKey, DocNo, DocDate, Description, RefDocNo, Note, Remark1, Remark2, Remark3, Remark4";
            foreach (CYDETOR.TelroNex.UDF.UDFColumn column in new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting).GetUDF("BonusPointADJ"))
            {
                columnList = columnList + ", " + column.FieldName;
            }
            if (docKeys == null)
            {
                string sql = string.Format("SELECT {0} FROM BonusPointADJ", columnList);
                return myDBSetting.GetDataTable(sql, true, new object[0]);
            }
            string docKeyList = CYDETOR.Misc.StringHelper.ArrayListToCommaString(new ArrayList(docKeys));
            string selectDocumentsSql = string.Format("SELECT {0} FROM BonusPointADJ WHERE DocKey IN (SELECT * FROM List(?))", columnList);
            return myDBSetting.GetDataTable(selectDocumentsSql, true, new object[] { docKeyList });
        }

        /// <summary>
        /// Maps each requested column to alias A. A name equal to a master user-defined field
        /// becomes, for example, "A.Colour AS BonusPointADJColour", and any other name becomes "A."
        /// plus the name. Fills resultDataTable from the basic listing query, sorts its view, and
        /// restores ticks as SearchMaster does.
        /// </summary>
        public override void DocumentListingBasicSearch(BonusPointAdjustmentReportingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
            string[] strArray = columnName.Split(new char[] { ',' });
            columnName = string.Empty;
            foreach (string str in strArray)
            {
                bool flag = false;
                foreach (CYDETOR.TelroNex.UDF.UDFColumn column in new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting).GetUDF("BonusPointADJ"))
                {
                    // Only the user-defined field match trims the name; non-matching names are
                    // prefixed exactly as given.
                    if (column.FieldName == str.Trim())
                    {
                        columnName = columnName + "A." + column.FieldName + " AS BonusPointADJ" + column.FieldName + ",";
                        flag = true;
                        break;
                    }
                }
                if (!flag)
                {
                    // Replacing the whole string with its prefixed form yields "A." + str + ",".
                    columnName = columnName + str.Replace(str, "A." + str + ",");
                }
            }
            if (columnName.EndsWith(","))
            {
                columnName = columnName.Remove(columnName.Length - 1, 1);
            }
            columnName = columnName.Trim();
            string cmdText = string.Empty;
            SqlConnection connection = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                SqlCommand selectCommand = new SqlCommand();
                selectCommand.Connection = connection;
                string whereSQL = this.GetWhereSQL(criteria, selectCommand);
                // With no conditions, WHERE (1=1) still gives the query a WHERE clause, so the
                // user filter below can always be added with AND.
                if (whereSQL == string.Empty)
                {
                    cmdText = string.Format("Select DISTINCT {0} FROM BonusPointADJ A WHERE (1=1)", columnName);
                }
                else
                {
                    cmdText = string.Format(DocumentStyleReportingBasicSearchSQL, columnName, whereSQL);
                }
                string filteredByUserSQL = CYDETOR.TelroNex.SQLHelper.BuildFilteredByUserSQL(myDBSetting, "A");
                if (filteredByUserSQL.Length > 0)
                {
                    cmdText = cmdText + " AND " + filteredByUserSQL;
                }
                selectCommand.CommandText = cmdText;
                selectCommand.CommandTimeout = GeneralSetting.SearchCommandTimeout;
                SqlDataAdapter adapter = new SqlDataAdapter(selectCommand);
                long[] checkedDocKeys = null;
                // Unlike SearchMaster, the kept-result branch does not check that the tick column
                // exists before Select uses it.
                if (!criteria.KeepSearchResult)
                {
                    resultDataTable.Clear();
                }
                else if ((checkEditColumnName.Length > 0) && (resultDataTable.Rows.Count > 0))
                {
                    DataRow[] checkedRows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
                    checkedDocKeys = new long[checkedRows.Length];
                    for (int i = 0; i < checkedRows.Length; i++)
                    {
                        checkedDocKeys[i] = CYDETOR.Data.Convert.ToInt64(checkedRows[i]["DocKey"]);
                    }
                }
                // The connection opens only now, after the command text is complete.
                connection.Open();
                adapter.Fill(resultDataTable);
                if (resultDataTable.PrimaryKey.Length == 0)
                {
                    resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };
                }
                // Sorting affects only DefaultView; the rows keep their fill order. DocNo or
                // DocDate must be among the selected columns, or setting Sort fails.
                if (criteria.SortBy == ListingSortByOption.DocumentNo)
                {
                    resultDataTable.DefaultView.Sort = "DocNo";
                }
                else
                {
                    resultDataTable.DefaultView.Sort = "DocDate";
                }
                if (checkedDocKeys != null)
                {
                    foreach (long docKey in checkedDocKeys)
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
                CYDETOR.Data.DataError.HandleSqlException(exception);
                throw;
            }
            finally
            {
                connection.Close();
                connection.Dispose();
            }
        }

        /// <summary>
        /// Like the basic search, but a user-defined field is matched by its aliased name:
        /// "BonusPointADJColour" becomes "A.Colour AS BonusPointADJColour". The query always joins
        /// the detail table and takes its conditions from the advanced criteria.
        /// </summary>
        public override void DocumentListingAdvanceSearch(AdvancedBonusPointAdjustmentCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
            string[] strArray = columnName.Split(new char[] { ',' });
            columnName = string.Empty;
            foreach (string str in strArray)
            {
                bool flag = false;
                foreach (CYDETOR.TelroNex.UDF.UDFColumn column in new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting).GetUDF("BonusPointADJ"))
                {
                    if (("BonusPointADJ" + column.FieldName) == str.Trim())
                    {
                        columnName = columnName + "A." + column.FieldName + " AS BonusPointADJ" + column.FieldName + ",";
                        flag = true;
                        break;
                    }
                }
                if (!flag)
                {
                    columnName = columnName + str.Replace(str, "A." + str + ",");
                }
            }
            if (columnName.EndsWith(","))
            {
                columnName = columnName.Remove(columnName.Length - 1, 1);
            }
            columnName = columnName.Trim();
            SqlConnection connection = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                SqlCommand selectCommand = new SqlCommand();
                selectCommand.Connection = connection;
                string criteriaWhere = criteria.BuildSQL(selectCommand);
                string cmdText = string.Empty;
                if (criteriaWhere != string.Empty)
                {
                    // The inner join returns one row per detail line, so DISTINCT folds those back
                    // to one row per document; documents with no detail rows are not returned.
                    cmdText = string.Format("Select DISTINCT {0} From BonusPointADJ A, BonusPointADJDTL B where A.DocKey = B.DocKey and {1}", columnName, criteriaWhere);
                }
                else
                {
                    // The join condition already forms the WHERE clause, so the user filter can
                    // still be added with AND.
                    cmdText = string.Format("Select DISTINCT {0} From BonusPointADJ A, BonusPointADJDTL B where A.DocKey = B.DocKey ", columnName);
                }
                string filteredByUserSQL = CYDETOR.TelroNex.SQLHelper.BuildFilteredByUserSQL(myDBSetting, "A");
                if (filteredByUserSQL.Length > 0)
                {
                    cmdText = cmdText + " AND " + filteredByUserSQL;
                }
                selectCommand.CommandText = cmdText;
                selectCommand.CommandTimeout = GeneralSetting.SearchCommandTimeout;
                SqlDataAdapter adapter = new SqlDataAdapter(selectCommand);
                long[] checkedDocKeys = null;
                if (!criteria.KeepSearchResult)
                {
                    resultDataTable.Clear();
                }
                else if ((checkEditColumnName.Length > 0) && (resultDataTable.Rows.Count > 0))
                {
                    DataRow[] checkedRows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
                    checkedDocKeys = new long[checkedRows.Length];
                    for (int i = 0; i < checkedRows.Length; i++)
                    {
                        checkedDocKeys[i] = CYDETOR.Data.Convert.ToInt64(checkedRows[i]["DocKey"]);
                    }
                }
                connection.Open();
                adapter.Fill(resultDataTable);
                if (resultDataTable.PrimaryKey.Length == 0)
                {
                    resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };
                }
                if (checkedDocKeys != null)
                {
                    foreach (long docKey in checkedDocKeys)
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
                CYDETOR.Data.DataError.HandleSqlException(exception);
                throw;
            }
            finally
            {
                connection.Close();
                connection.Dispose();
            }
        }

        /// <summary>
        /// Combines the date and document filters with MatchAll, so both must hold, then adds the
        /// cancelled option. For example, filter text X with UnCancelled gives "X AND A.Cancelled =
        /// 'F' ", and no filters with Cancelled gives " A.Cancelled = 'T' ". Any other option adds
        /// no cancelled condition.
        /// </summary>
        protected string GetWhereSQL(BonusPointAdjustmentReportingCriteria reportingCriteria, SqlCommand cmd)
        {
            string whereSQL = "";
            CYDETOR.TelroNex.SearchFilter.SearchCriteria criteria = new CYDETOR.TelroNex.SearchFilter.SearchCriteria();
            criteria.AddFilter(reportingCriteria.DateFilter);
            criteria.AddFilter(reportingCriteria.DocumentFilter);
            criteria.MatchAll = true;
            string criteriaWhere = criteria.BuildSQL(cmd);
            if (criteriaWhere.Length > 0)
            {
                whereSQL = criteriaWhere;
            }
            if (reportingCriteria.IsPrintCancelled == CYDETOR.TelroNex.SearchFilter.CancelledDocumentOption.UnCancelled)
            {
                if (whereSQL.Length > 0)
                {
                    whereSQL = whereSQL + " AND A.Cancelled = 'F' ";
                    return whereSQL;
                }
                whereSQL = " A.Cancelled = 'F' ";
                return whereSQL;
            }
            if (reportingCriteria.IsPrintCancelled == CYDETOR.TelroNex.SearchFilter.CancelledDocumentOption.Cancelled)
            {
                if (whereSQL.Length > 0)
                {
                    whereSQL = whereSQL + " AND A.Cancelled = 'T' ";
                    return whereSQL;
                }
                whereSQL = " A.Cancelled = 'T' ";
            }
            return whereSQL;
        }

        /// <summary>
        /// First and last return document keys for BonusPointADJ without a starting document.
        /// </summary>
        protected override long LoadFirst()
        {
            return CYDETOR.TelroNex.Data.DocumentHelper.GetFirstDocumentKey(myDBSetting, "BonusPointADJ");
        }

        protected override long LoadLast()
        {
            return CYDETOR.TelroNex.Data.DocumentHelper.GetLastDocumentKey(myDBSetting, "BonusPointADJ");
        }

        /// <summary>
        /// Next and previous are found relative to the given document number, not to a key.
        /// </summary>
        protected override long LoadNext(string docNo)
        {
            return CYDETOR.TelroNex.Data.DocumentHelper.GetNextDocumentKey(myDBSetting, "BonusPointADJ", docNo);
        }

        protected override long LoadPrev(string docNo)
        {
            return CYDETOR.TelroNex.Data.DocumentHelper.GetPrevDocumentKey(myDBSetting, "BonusPointADJ", docNo);
        }
    }
}
