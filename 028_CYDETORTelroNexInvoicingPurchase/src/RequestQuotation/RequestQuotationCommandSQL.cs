/*
 * Stores and reads RQ documents and their RQDTL lines through ADO.NET and builds the SQL for
 * searches, outstanding listings and report data. Loading puts Master, Detail and PackageDetail in
 * one DataSet. Saving and deleting run inside one database transaction and call the document's
 * script hooks in a fixed order: Before, then On inside the transaction, then After once it has
 * ended. Every search method follows the same pattern: join filter fragments into one WHERE
 * clause, narrow it by purchase agent and by user, remember which rows are checked, fill the
 * caller's table, and restore the checks. The inherited myDBSetting connection settings,
 * myUserAuthentication agent filter and myGeneralSetting search timeout are shared by all these
 * paths.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Application;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Report;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Purchase.RequestQuotation
{
    #region RequestQuotationCommandSQL
    /// <summary>
    /// Command for RQ documents on SQL Server. The members it uses but does not declare
    /// (myDBSetting, the master/detail/package command texts, myUDFUtil, myUserAuthentication,
    /// myGeneralSetting, CmdFormStartupSetting) come from RequestQuotationCommand.
    /// </summary>
    public class RequestQuotationCommandSQL : RequestQuotationCommand
    {
        /// <summary>
        /// Only passes the settings to the base, which keeps them for every query and transaction
        /// below.
        /// </summary>
        internal RequestQuotationCommandSQL(DBSetting dbSetting)
            : base(dbSetting)
        {
        }

        /// <summary>
        /// Builds the editable DataSet for one document: the helper fills Master and Detail, this
        /// method adds PackageDetail, links it to Detail and adds one computed column.
        /// </summary>
        public override DataSet LoadData(long docKey)
        {
            // The helper is given both command texts, and the lines that follow index its result
            // as "Master" and "Detail", so those two tables must exist after this call.
            DataSet dataSet = DocumentHelper.LoadMasterDetailData(myDBSetting, docKey, myMasterCommandSQL, myDetailCommandSQL);
            // Package lines come from their own command but take the same @DocKey parameter, so
            // they belong to the same document as the Detail rows.
            myDBSetting.LoadDataSet(dataSet, "PackageDetail", myPackageDetailCommandSQL, true, new SqlParameter("@DocKey", docKey));
            // Links each package line to its parent detail line through ParentDtlKey. The last
            // argument, false, creates no unique or foreign-key constraint, so a package row whose
            // parent is not loaded does not make the load fail. Column lookup by name ignores case
            // when there is no exact match, so "dtlKey" finds a DtlKey column.
            dataSet.Relations.Add("PackageDetailRelationship", dataSet.Tables["Detail"].Columns["dtlKey"],
                dataSet.Tables["PackageDetail"].Columns["ParentDtlKey"], false);
            // Fills in default values for user-defined fields: the header UDFs are under "RQ", and
            // both line tables use the "RQDTL" set because all their rows are saved to RQDTL.
            myUDFUtil.SetDefaultValue("RQ", dataSet.Tables["Master"]);
            myUDFUtil.SetDefaultValue("RQDTL", dataSet.Tables["Detail"]);
            myUDFUtil.SetDefaultValue("RQDTL", dataSet.Tables["PackageDetail"]);

            // A computed expression column that is not saved. A line with SubTotalExTax 100 and
            // Tax 6 shows SubTotalWithTax 106, and the value updates when either source column
            // changes.
            dataSet.Tables["Detail"].Columns.Add("SubTotalWithTax", typeof(decimal), "SubTotalExTax + Tax");
            return dataSet;
        }

        /// <summary>
        /// Loads a document by its number by first finding its DocKey.
        /// </summary>
        public override DataSet LoadData(string docNo)
        {
            // The document number goes in as a parameter value, not as SQL text.
            object value = myDBSetting.ExecuteScalar("SELECT DocKey FROM RQ WHERE DocNo=?", new object[] { docNo });
            // When no key is found, the call falls back to key -1 instead of returning null, so
            // the caller still gets a DataSet built the same way as for a real key.
            if (value == null)
                return LoadData(-1);
            else
                return LoadData(Convert.ToInt64(value));
        }

        /// <summary>
        /// The four navigation methods return the key of the first, last, next or previous RQ
        /// document. Next and Prev work from the current document number, not from its key.
        /// </summary>
        protected override long LoadFirst()
        {
            return DocumentHelper.GetFirstDocumentKey(myDBSetting, "RQ");
        }

        protected override long LoadLast()
        {
            return DocumentHelper.GetLastDocumentKey(myDBSetting, "RQ");
        }

        protected override long LoadNext(string docNo)
        {
            return DocumentHelper.GetNextDocumentKey(myDBSetting, "RQ", docNo);
        }

        protected override long LoadPrev(string docNo)
        {
            return DocumentHelper.GetPrevDocumentKey(myDBSetting, "RQ", docNo);
        }

        /// <summary>
        /// Saves an edited document. The database work is done on a copy of the DataSet inside one
        /// transaction, and the caller's DataSet is marked unchanged only after that block has run.
        /// Script events run in this order: BeforeSave, OnSave and OnGetNewDocumentNo inside the
        /// transaction, then AfterSave after it has ended.
        /// </summary>
        internal override void SaveData(RequestQuotation requestQuotation)
        {
            string docNo = "";
            DataSet clonedDataSet = null;
            DataRow row;
            bool isNewDoc = false;

            // The transaction counter is turned off for the whole save and turned back on in
            // finally, and the count is raised once at the end with IncTransactionCount.
            TransactionControl.DisableTransactionCounter();
            // Everything up to Commit uses this transaction object. EndTransaction in finally
            // closes it whether the save commits or throws.
            DBSetting transaction = myDBSetting.StartTransaction();
            try
            {
                RequestQuotationBeforeSaveEventArgs eventBS = new RequestQuotationBeforeSaveEventArgs(requestQuotation, transaction);
                // A BeforeSave script can veto the save. A non-empty ErrorMessage becomes the
                // exception text, and myAbort throws with an empty message. Only SqlException is
                // caught below, so these exceptions leave the method after the finally block has
                // run, and nothing has been written.
                requestQuotation.ScriptObject.RunMethod("BeforeSave", new System.Type[] { eventBS.GetType() }, new object[] { eventBS });
                if ((eventBS.ErrorMessage != null) && (eventBS.ErrorMessage.Length > 0))
                    throw new CYDETOR.TelroNex.ContextException.StandardApplicationException(eventBS.ErrorMessage);
                if (eventBS.myAbort)
                    throw new CYDETOR.TelroNex.ContextException.StandardApplicationException("");

                // Scripts and the save work on a deep copy, so if the save fails part way, the
                // caller's rows keep their pending changes and can be saved again.
                clonedDataSet = requestQuotation.DataSet.Copy();
                // The copy is wrapped in its own RequestQuotation whose command is created on the
                // transaction, so anything OnSave reads or writes through it is part of the same
                // transaction.
                RequestQuotation clonedOG = new RequestQuotation(Create(transaction), clonedDataSet, requestQuotation.Action);
                RequestQuotationOnSaveEventArgs eventOS = new RequestQuotationOnSaveEventArgs(clonedOG, transaction);
                requestQuotation.ScriptObject.RunMethod("OnSave", new System.Type[] { eventOS.GetType() }, new object[] { eventOS });

                // The header is taken to be the first Master row. Row 0 of the copy supplies the
                // number, date, description and key used below.
                row = clonedDataSet.Tables["Master"].Rows[0];

                // "<<New>>" marks a document that has no number yet. Any other value is kept as it
                // is.
                isNewDoc = row["DocNo"].ToString() == "<<New>>";

                if (isNewDoc)
                {
                    Document.Document doc = (CYDETOR.TelroNex.Document.Document)Document.Document.CreateDocument(transaction);
                    // The next number comes from the numbering document for "RQ", the chosen
                    // format name and the document date, and it is issued inside the same
                    // transaction as the save.
                    row["DocNo"] = doc.IncreaseNextNumber("RQ", requestQuotation.DocNoFormatName, Convert.ToDateTime(row["DocDate"]));
                    RequestQuotationEventArgs eventNDN = new RequestQuotationEventArgs(clonedOG);
                    // OnGetNewDocumentNo runs after the number is put in the row and before docNo
                    // is read, so a script that changes row["DocNo"] decides the number that is
                    // saved and copied back.
                    requestQuotation.ScriptObject.RunMethod("OnGetNewDocumentNo", new System.Type[] { eventNDN.GetType() }, new object[] { eventNDN });
                    docNo = row["DocNo"].ToString();
                }

                // Stores this document's Description under the last-saved-description registry
                // entry, inside the same transaction, so the entry is not updated if the save
                // rolls back.
                DBRegistry registry = CYDETOR.Data.DBRegistry.Create(transaction);
                BaseRegistryID registryID;
                registryID = new CYDETOR.TelroNex.RegistryID.LastSavedDescriptionID.RequestForQuotationDescriptionID();
                registryID.NewValue = row["Description"].ToString();
                registry.SetValue(registryID);

                // Integrated-posting and audit entries are written from the copy before the tables
                // are saved. The audit event type comes from the header row.
                PostToIPHIST(clonedDataSet, transaction);

                PostAuditLog(clonedDataSet, transaction, DocumentHelper.DetermineEventType(row));

                // Master goes to RQ. Detail and PackageDetail are both saved against RQDTL, so
                // package lines are stored as ordinary RQDTL rows that are told apart by
                // ParentDtlKey.
                transaction.SimpleSaveDataSet(clonedDataSet, "Master", "SELECT * FROM RQ");
                transaction.SimpleSaveDataSet(clonedDataSet, "Detail", "SELECT * FROM RQDTL");
                transaction.SimpleSaveDataSet(clonedDataSet, "PackageDetail", "SELECT * FROM RQDTL");
                // Removes any temporary copy kept under this DocKey. Because this is inside the
                // transaction, it is removed only if the save commits.
                TempDocument.Delete(transaction, Convert.ToInt64(row["DocKey"]));
                // Commit
                transaction.Commit();
            }
            catch (SqlException ex)
            {
                // SQL errors are passed to the shared handler. Other exceptions, including the
                // script vetoes, go straight up after finally.
                CYDETOR.Data.DataError.HandleSqlException(ex);
            }
            finally
            {
                // Turns the counter back on before the transaction is ended, on both the success
                // path and the failure path.
                TransactionControl.EnableTransactionCounter();
                transaction.EndTransaction();
            }

            // The number given to a new document is copied to the caller's object with
            // column-change events suppressed, so setting it does not trigger the handlers that
            // run on user edits.
            if (isNewDoc)
            {
                requestQuotation.DisableColumnChanged();
                requestQuotation.DocNo = docNo;
                requestQuotation.EnableColumnChanged();
            }

            // Marking the caller's DataSet unchanged is wrapped in PauseUndo/ResumeUndo so that
            // accepting the saved values is not recorded as an undo step.
            requestQuotation.PauseUndo();
            requestQuotation.DataSet.AcceptChanges();
            requestQuotation.ResumeUndo(false, false);

            TransactionControl.IncTransactionCount(myDBSetting);

            // The copy, which holds the final number and values, is sent on to the shared
            // DataSetUpdate as a Save action after the transaction has ended.
            RequestQuotationCommand.DataSetUpdate.Update(myDBSetting, clonedDataSet, AsyncDataSetUpdateAction.Save);

            RequestQuotationEventArgs eventAS = new RequestQuotationEventArgs(requestQuotation);
            // AfterSave gets the caller's object, not the copy, and runs outside the transaction,
            // so it cannot undo the save.
            requestQuotation.ScriptObject.RunMethod("AfterSave", new System.Type[] { eventAS.GetType() }, new object[] { eventAS });

            return;
        }

        /// <summary>
        /// Writes back rows from a document-info table, using only the fixed info columns plus the
        /// RQ UDF columns, so other RQ columns in the table are not saved.
        /// </summary>
        public override void SaveDocumentInfoTable(DataTable table)
        {
            try
            {
                string columns = GetDocumentInfoColumns();

                // The SELECT column list must match the one GetDocumentInfoTable used to load the
                // table, or the generated update commands will not line up with its columns.
                myDBSetting.SimpleSaveDataTable(table, string.Format("SELECT {0} FROM RQ", columns));
            }
            catch (DBConcurrencyException)
            {
                // A concurrency conflict, such as a row changed or deleted by someone else,
                // becomes a localized "save aborted" message instead of the raw ADO.NET exception.
                throw new CYDETOR.TelroNex.ContextException.StandardApplicationException(Localizer.GetString(RequestQuotationStringId.InfoMessage_SaveAborted));
            }
        }

        /// <summary>
        /// Deletes a document after three checks made outside the transaction: the document still
        /// exists, its date is allowed by the fiscal year, and it has not been transferred. Its
        /// rows, posting and audit entries are then removed in one transaction.
        /// </summary>
        protected internal override void DeleteData(long docKey)
        {
            // The document is loaded first so that the scripts, the audit log and the final
            // DataSetUpdate have its data. A null result is reported as a concurrency conflict
            // because the document is already gone.
            RequestQuotation requestQuotation = View(docKey);
            if (requestQuotation == null)
                throw new DBConcurrencyException();

            // The fiscal-year date check comes before the transfer check and before any
            // transaction is started.
            FiscalYear.CheckTransactionDate(requestQuotation.DocDate, "RequestQuotation", myDBSetting);

            // A document already transferred to another document cannot be deleted. This is
            // checked against the stored data through the helper.
            if (DocumentTransferHelper.IsRQTransfered(myDBSetting, docKey))
            {
                throw new TransferedDocNotAllowDeleteException();
            }

            // Unlike SaveData, the transaction counter is not turned off here.
            DBSetting transaction = myDBSetting.StartTransaction();

            try
            {
                RequestQuotationBeforeDeleteEventArgs eventBD = new RequestQuotationBeforeDeleteEventArgs(requestQuotation, transaction);
                // BeforeDelete can veto in the same way as BeforeSave: an ErrorMessage or myAbort
                // throws before anything is deleted.
                requestQuotation.ScriptObject.RunMethod("BeforeDelete", new System.Type[] { eventBD.GetType() }, new object[] { eventBD });
                if ((eventBD.ErrorMessage != null) && (eventBD.ErrorMessage.Length > 0))
                    throw new CYDETOR.TelroNex.ContextException.StandardApplicationException(eventBD.ErrorMessage);
                if (eventBD.myAbort)
                    throw new CYDETOR.TelroNex.ContextException.StandardApplicationException("");

                // The audit entry is written from the loaded DataSet before the rows are deleted,
                // while the data still exists.
                PostAuditLog(requestQuotation.DataSet, transaction, CYDETOR.TelroNex.Common.AuditTrail.EventType.Delete);

                // Detail rows are deleted first and the header second, both by DocKey, so package
                // lines stored in RQDTL go too.
                transaction.ExecuteNonQuery("DELETE FROM RQDTL WHERE DocKey=?", new object[] { docKey });
                transaction.ExecuteNonQuery("DELETE FROM RQ WHERE DocKey=?", new object[] { docKey });

                // Removes this document's integrated-posting entries inside the same transaction.
                DeleteFromIPHIST(docKey, transaction);

                RequestQuotationOnDeleteEventArgs eventOD = new RequestQuotationOnDeleteEventArgs(requestQuotation, transaction);
                // OnDelete runs after the deletes but before Commit, so a script that throws here
                // rolls the whole deletion back.
                requestQuotation.ScriptObject.RunMethod("OnDelete", new System.Type[] { eventOD.GetType() }, new object[] { eventOD });

                transaction.Commit();
            }
            catch (SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
            }
            finally
            {
                transaction.EndTransaction();
            }

            // After the transaction has ended, the deleted document's DataSet is passed on as a
            // Delete action, and then AfterDelete runs outside the transaction.
            RequestQuotationCommand.DataSetUpdate.Update(myDBSetting, requestQuotation.DataSet, AsyncDataSetUpdateAction.Delete);

            RequestQuotationEventArgs eventAD = new RequestQuotationEventArgs(requestQuotation);
            requestQuotation.ScriptObject.RunMethod("AfterDelete", new System.Type[] { eventAD.GetType() }, new object[] { eventAD });
        }

        private void GeneratePartialTransferTo(DataTable cmdTable)
        {
            if (cmdTable.Columns.Contains("TransferTo"))
            {
                // Convert.ToChar(10) is the line-feed character. It separates the type-and-key
                // prefix from the TransferTo text, so the two show as two lines.
                char colon = System.Convert.ToChar(10);

                // The column is added only once, so the method can run again on a table it has
                // already filled.
                if (!cmdTable.Columns.Contains("TransferToDetail"))
                    cmdTable.Columns.Add("TransferToDetail", typeof(string));

                foreach (System.Data.DataRow row in cmdTable.Rows)
                {
                    if (row["ToDocType"].ToString().Length == 2)
                    {
                        row["TransferToDetail"] = row["ToDocType"].ToString() + row["ToDocKey"].ToString() + colon.ToString() + row["TransferTo"].ToString();
                    }
                }

                DataTable dt;
                // For every RQ document, this finds the distinct PO documents holding top-level
                // lines (ParentDtlKey null) taken from its RQDTL lines, with no FullTransferOption
                // set. The three queries that follow do the same for GR, PI and CP. They are not
                // limited to the keys in cmdTable.
                dt = myDBSetting.GetDataTable("select distinct RQ.DocKey, PO.DocNo AS ToDocNo, PO.DocKey AS ToDocKey " +
                                            "FROM RQ, RQDTL, PODTL, PO " +
                                            "where RQ.DocKey=RQDTL.DocKey AND RQDTL.DtlKey=PODTL.FromDocDtlKey " +
                                            "AND PODTL.FullTransferOption IS NULL and PODTL.ParentDtlKey IS NULL " +
                                            "and PODTL.FromDocType='RQ' AND PODTL.DocKey=PO.DocKey ORDER BY RQ.DocKey"
                                            , false);
                // Each result set goes to the shared helper with its target-type code, so the four
                // merges differ only by the table named in the query and by this code.
                InvoicingCommonCommand.UpdateTransferTo(cmdTable, dt, "PO");

                dt = myDBSetting.GetDataTable("select distinct RQ.DocKey, GR.DocNo AS ToDocNo, GR.DocKey AS ToDocKey " +
                                            "FROM RQ, RQDTL, GRDTL, GR " +
                                            "where RQ.DocKey=RQDTL.DocKey AND RQDTL.DtlKey=GRDTL.FromDocDtlKey " +
                                            "AND GRDTL.FullTransferOption IS NULL and GRDTL.ParentDtlKey IS NULL " +
                                            "and GRDTL.FromDocType='RQ' AND GRDTL.DocKey=GR.DocKey ORDER BY RQ.DocKey"
                                            , false);
                InvoicingCommonCommand.UpdateTransferTo(cmdTable, dt, "GR");

                dt = myDBSetting.GetDataTable("select distinct RQ.DocKey, PI.DocNo AS ToDocNo, PI.DocKey AS ToDocKey " +
                                            "FROM RQ, RQDTL, PIDTL, PI " +
                                            "where RQ.DocKey=RQDTL.DocKey AND RQDTL.DtlKey=PIDTL.FromDocDtlKey " +
                                            "AND PIDTL.FullTransferOption IS NULL and PIDTL.ParentDtlKey IS NULL " +
                                            "and PIDTL.FromDocType='RQ' AND PIDTL.DocKey=PI.DocKey ORDER BY RQ.DocKey"
                                            , false);
                InvoicingCommonCommand.UpdateTransferTo(cmdTable, dt, "PI");

                dt = myDBSetting.GetDataTable("select distinct RQ.DocKey, CP.DocNo AS ToDocNo, CP.DocKey AS ToDocKey " +
                                            "FROM RQ, RQDTL, CPDTL, CP " +
                                            "where RQ.DocKey=RQDTL.DocKey AND RQDTL.DtlKey=CPDTL.FromDocDtlKey " +
                                            "AND CPDTL.FullTransferOption IS NULL and CPDTL.ParentDtlKey IS NULL " +
                                            "and CPDTL.FromDocType='RQ' AND CPDTL.DocKey=CP.DocKey ORDER BY RQ.DocKey"
                                          , false);
                InvoicingCommonCommand.UpdateTransferTo(cmdTable, dt, "CP");

                // Accepts the added column values, so the listing has no pending changes left from
                // this method.
                cmdTable.AcceptChanges();
            }
        }




        #region 20.3 Common Function
        /// <summary>
        /// Loads the master listing with the chosen columns. With isLoadSchema the query returns no
        /// rows, only the column layout. The agent filter, user filter and optional day window are
        /// added to the same WHERE clause.
        /// </summary>
        public override DataTable LoadAllMasterData(string columnName, bool isLoadSchema) //CYDETOR-3796
        {
            DataTable dataTable = new DataTable();
            // The statement starts as a SELECT with no WHERE. Each filter below checks whether a
            // WHERE is already present before choosing WHERE or AND.
            string sql = BuildPurchaseSQLFromCommaSeparatedString(columnName, false);

            // "(1=0)" is never true, so the query returns the columns but no rows. This branch
            // also means a WHERE is already present for the filters that follow.
            if (isLoadSchema)
            {
                sql += " where (1=0) ";
            }

            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);

            try
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;

                // The agent filter is built on this command, so any parameters it creates are
                // attached to the same command that runs the query.
                string sSQL = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd, "RQ.PurchaseAgent");

                if (sSQL != string.Empty)
                {
                    if (isLoadSchema)
                    {
                        sql = sql + " And " + sSQL;
                    }
                    else
                    {
                        sql = sql + " where " + sSQL;
                    }
                }

                // Narrows the results to the documents the current user may see. It uses AND when
                // the schema clause or the agent filter has already started the WHERE, and WHERE
                // otherwise.
                string userSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "RQ");
                if (userSQL.Length > 0)
                {
                    if (isLoadSchema || sSQL.Length > 0)
                    {
                        sql = sql + " AND " + userSQL;
                    }
                    else
                    {
                        sql = sql + " WHERE " + userSQL;
                    }
                }

                //Is Show In Days And Months
                if (this.CmdFormStartupSetting != null && this.CmdFormStartupSetting.showInDays)
                {
                    // Uses the same check as above: any earlier clause means AND.
                    if (isLoadSchema || sSQL.Length > 0 || userSQL.Length > 0)
                    {
                        sql += " AND ";
                    }
                    else
                    {
                        sql += " WHERE ";
                    }

                    // A setting of 0 days keeps documents dated today or later. CONVERT with style
                    // 111 turns GETDATE() into a yyyy/mm/dd string, which drops the time of day.
                    if (this.CmdFormStartupSetting.days == 0)
                    {
                        sql += string.Format("RQ.DocDate>= CONVERT(VARCHAR(10), GETDATE(), 111)");
                    }
                    else
                    {
                        // The day count is negated and written into the SQL text. For 7 days the
                        // clause reads "GETDATE() -7", that is, seven days before now, cut to the
                        // date.
                        sql += string.Format("RQ.DocDate>= CONVERT(VARCHAR(10), GETDATE() {0}, 111)", -this.CmdFormStartupSetting.days);
                    }
                }

                cmd.CommandText = sql;
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(dataTable);
            }
            catch (SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
                // Throws again after the shared handler. The bare throw keeps the original stack
                // trace.
                throw;
            }
            finally
            {
                conn.Close();
            }

            // Keys the result on DocKey before the transfer details are merged in.
            dataTable.PrimaryKey = new DataColumn[] { dataTable.Columns["DocKey"] };
            // Runs after the connection is closed, because it queries through myDBSetting and not
            // through this connection.
            GeneratePartialTransferTo(dataTable);

            return dataTable;
        }
        #endregion

        #region 20.3 BasicSearch
        /// <summary>
        /// Quick search. Criteria fields are OR-ed together with master and detail UDF matches,
        /// optionally limited to outstanding documents, then AND-ed with the agent filter and
        /// matched through a DocKey IN subquery over RQ and RQDTL.
        /// </summary>
        public override void BasicSearch(RequestQuotationCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)//CYDETOR.4063//CYDETOR-3796
        {
            string sql = BuildPurchaseSQLFromCommaSeparatedString(columnName, false);

            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);

            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;

                // MatchAll false makes the criteria join their conditions with OR, so a document
                // matching any one field is found.
                criteria.MatchAll = false;
                string sSQL = criteria.BuildSQL(cmd);

                // The last character of the built clause is removed, and one ")" is added back
                // later, so UDF matches are OR-ed inside the same group. For example, "(A OR B)"
                // becomes "(A OR B", then "(A OR B OR U", then "(A OR B OR U)".
                string tempSearchString = sSQL;

                if (tempSearchString.Length > 0)
                {
                    tempSearchString = tempSearchString.Remove(tempSearchString.Length - 1, 1);
                }

                // UDF
                if (criteria.UDF.Length > 0)
                {
                    // The master UDF match is made on the same command, so its parameters share
                    // that command with the criteria parameters.
                    string udfSQL = new UDFUtil(myDBSetting).GenerateUDFSearchString(cmd, "RQ",
                        "RQ", criteria.UDF);

                    if (udfSQL.Trim().Length > 0)
                    {
                        if (tempSearchString.Length == 0)
                            tempSearchString = udfSQL;
                        else
                            tempSearchString = tempSearchString + " OR " + udfSQL;
                    }
                }

                //Detail UDF (CYDETOR-1770)
                if (criteria.DetailUDF.Length > 0)
                {
                    // Detail UDF conditions name RQDTL, which is in scope because the WHERE below
                    // joins RQ with RQDTL.
                    string udfSQL = new UDFUtil(myDBSetting).GenerateUDFSearchString(cmd, "RQDTL", "RQDTL", criteria.DetailUDF);

                    if (udfSQL.Trim().Length > 0)
                    {
                        if (tempSearchString.Length == 0)
                            tempSearchString = udfSQL;
                        else
                            tempSearchString = tempSearchString + " OR " + udfSQL;
                    }
                }

                // The parenthesis is added back only when the criteria produced a clause. When
                // only UDF matches exist there is nothing to close.
                if (sSQL.Length != 0)
                    tempSearchString = tempSearchString + ")";

                if (criteria.ShowOnlyOutstanding)
                {
                    if (tempSearchString.Length != 0)
                        tempSearchString += " AND ";
                    tempSearchString += " RQ.Transferable = 'T' AND RQ.ToDocType is null AND RQ.DocKey in (Select DISTINCT DocKey From RQDTL WHERE TransferedQty < SmallestQty And RQDTL.DocKey = RQ.DocKey)";
                }

                // The agent restriction wraps both sides in parentheses, so no OR in the search
                // can get around it. For example, "X OR Y" and agent Z become "(X OR Y) AND (Z)".
                string agentSQL = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd, "RQ.PurchaseAgent");
                if (agentSQL.Length > 0)
                {
                    if (tempSearchString.Length == 0)
                        tempSearchString = agentSQL;
                    else
                        tempSearchString = string.Format("({0}) AND ({1})", tempSearchString, agentSQL);
                }

                // Matching goes through a DocKey IN subquery, so a document with several matching
                // lines still appears once.
                if (tempSearchString.Length != 0)
                    sql = sql + string.Format(" WHERE RQ.DocKey IN (Select RQ.DocKey From RQ, RQDTL Where RQ.DocKey = RQDTL.DocKey And {0} )", tempSearchString);

                // The user filter goes outside the subquery. It uses AND only when the subquery
                // clause has put a WHERE in place.
                string sSQL2 = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "RQ");
                if (sSQL2.Length > 0)
                {
                    if (tempSearchString.Length > 0)
                        sql = sql + " AND " + sSQL2;
                    else
                        sql = sql + " WHERE " + sSQL2;
                }

                cmd.CommandText = sql;
                // Search queries use the configurable search timeout, not the default.
                cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;

                SqlDataAdapter da = new SqlDataAdapter(cmd);

                // When results are kept, the DocKeys of rows ticked in checkEditColumnName are
                // recorded before the fill and ticked again afterwards, so a repeated search keeps
                // the user's selection.
                long[] savedDocKeys = null;
                if (!criteria.KeepSearchResult)
                {
                    resultDataTable.Clear();
                }
                else if ((checkEditColumnName.Length > 0) && (resultDataTable.Rows.Count > 0))
                {
                    // The column name is written into a DataTable filter expression, so it must be
                    // an existing boolean column in resultDataTable.
                    DataRow[] rows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
                    savedDocKeys = new long[rows.Length];
                    for (int i = 0; i < rows.Length; i++)
                        savedDocKeys[i] = Convert.ToInt64(rows[i]["DocKey"]);
                }

                conn.Open();
                // Fill adds rows to whatever the table holds. Without KeepSearchResult the table
                // was cleared above, so only the new results remain.
                da.Fill(resultDataTable);

                // A DocKey key is set only if the table has none. Rows.Find below needs it.
                if (resultDataTable.PrimaryKey.Length == 0)
                    resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };

                if (savedDocKeys != null)
                {
                    foreach (long docKey in savedDocKeys)
                    {
                        DataRow row = resultDataTable.Rows.Find(docKey);
                        if (row != null)
                            row[checkEditColumnName] = true;
                    }
                }
            }
            catch (SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
                throw;
            }
            finally
            {
                conn.Close();
            }
            // Runs after the connection is closed, because it queries through myDBSetting.
            GeneratePartialTransferTo(resultDataTable);
        }
        #endregion


        #region 20.3 Advance Search
        //1.Advance Search
        //2.Advance Search Column Selections
        public override void AdvSearch2(RequestQuotationAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName) //CYDETOR-3796
        {
            // Advanced search. The criteria clause is applied inside a DocKey IN subquery, then
            // the agent and user filters are AND-ed on.
            string sql = BuildPurchaseSQLFromCommaSeparatedString(columnName, false);

            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);

            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;
                // The criteria clause is built against the aliases in the subquery below: A for
                // RQ, B for RQDTL, plus Creditor and Area. Conditions on creditor area or line
                // fields need those joins.
                string sSQL = criteria.BuildSQL(cmd);
                string sAgentSQL = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd, "RQ.PurchaseAgent");

                // Both branches append a WHERE, so the agent and user filters that follow use AND.
                // With no criteria the subquery matches every RQ key.
                if (sSQL != string.Empty)
                {
                    // LEFT OUTER JOINs keep documents that have no creditor, area or detail match.
                    // DISTINCT gives each key once in the IN list.
                    sql = sql + string.Format(" WHERE RQ.DocKey In (Select Distinct A.Dockey From RQ A LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Area ON (Creditor.AreaCode=Area.AreaCode) LEFT OUTER JOIN RQDTL B ON (A.DocKey = B.DocKey) WHERE {1})",
                        columnName, sSQL);
                }
                else
                {
                    sql = sql + string.Format(" WHERE RQ.DocKey In (Select Distinct A.Dockey From RQ A LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Area ON (Creditor.AreaCode=Area.AreaCode) LEFT OUTER JOIN RQDTL B ON (A.DocKey = B.DocKey))",
                        columnName);
                }

                // The agent filter refers to RQ.PurchaseAgent in the outer query, not to the
                // subquery alias A.
                if (sAgentSQL != string.Empty)
                {
                    sql = sql + " AND " + sAgentSQL;
                }

                string sSQL2 = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "RQ");
                if (sSQL2.Length > 0)
                {
                    sql = sql + " AND " + sSQL2;
                }

                cmd.CommandText = sql;
                cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;

                SqlDataAdapter da = new SqlDataAdapter(cmd);

                // Ticked rows are kept across a repeated search in the same way as in BasicSearch.
                long[] savedDocKeys = null;
                if (!criteria.KeepSearchResult)
                {
                    resultDataTable.Clear();
                }
                else if ((checkEditColumnName.Length > 0) && (resultDataTable.Rows.Count > 0))
                {
                    DataRow[] rows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
                    savedDocKeys = new long[rows.Length];
                    for (int i = 0; i < rows.Length; i++)
                        savedDocKeys[i] = Convert.ToInt64(rows[i]["DocKey"]);
                }

                // The connection is opened just before the fill, so building the SQL does not hold
                // it open.
                conn.Open();
                da.Fill(resultDataTable);

                if (resultDataTable.PrimaryKey.Length == 0)
                    resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };

                if (savedDocKeys != null)
                {
                    foreach (long docKey in savedDocKeys)
                    {
                        DataRow row = resultDataTable.Rows.Find(docKey);
                        if (row != null)
                            row[checkEditColumnName] = true;
                    }
                }
            }
            catch (SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
                throw;
            }
            finally
            {
                conn.Close();
            }
            // Runs after the connection is closed, because it queries through myDBSetting.
            GeneratePartialTransferTo(resultDataTable);
        }
        #endregion

        #region 20.3 Outstanding Document
        /// <summary>
        /// Fills the outstanding listing from up to five queries chosen by the printing option:
        /// pending documents, and documents already transferred to PO, GR, PI or CP. All results go
        /// into one table.
        /// </summary>
        public override void OutStandingDocumentListingAdvanceSearch(RequestQuotationAdvanceCriteria criteria,
        DataTable table, OutStandingPrintingOption outStandingPrintingOption, string checkEditColumnName)
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            string qry1 = @" SELECT  *  FROM RQ A, RQDTL B WHERE  (A.DocKey NOT IN  (SELECT DISTINCT B.DocKey  FROM RQDTL A, RQ B WHERE A.DocKey = B.DocKey AND  (A.TransferedQty > 0) AND ((B.Transferable = 'T') AND  (B.Cancelled = 'F')) UNION ALL SELECT DISTINCT DocKey FROM RQ  WHERE (Transferable = 'F') OR (Cancelled = 'T') OR (ToDocType IS NOT NULL)  )) AND {0}";

            string qry2 = @" Select A.*, C.DocDate as ToDocDate, C.DocNo as ToDocNo from RQ A Inner Join RQDTL B ON (A.DocKey = B.DocKey) LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Area ON (Creditor.AreaCode=Area.AreaCode), PO C Where A.Transferable = 'T' and A.ToDocKey is not null and A.ToDocKey = C.DocKey and {0} ";

            string qry3 = @" Select A.*, C.DocDate as ToDocDate, C.DocNo as ToDocNo from RQ A Inner Join RQDTL B ON (A.DocKey = B.DocKey) LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Area ON (Creditor.AreaCode=Area.AreaCode), GR C Where A.Transferable = 'T' and A.ToDocKey is not null and A.ToDocKey = C.DocKey and {0} ";

            string qry4 = @" Select A.*, C.DocDate as ToDocDate, C.DocNo as ToDocNo from RQ A Inner Join RQDTL B ON (A.DocKey = B.DocKey) LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Area ON (Creditor.AreaCode=Area.AreaCode), PI C Where A.Transferable = 'T' and A.ToDocKey is not null and A.ToDocKey = C.DocKey and {0} ";

            string qry5 = @" Select A.*, C.DocDate as ToDocDate, C.DocNo as ToDocNo from RQ A Inner Join RQDTL B ON (A.DocKey = B.DocKey) LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Area ON (Creditor.AreaCode=Area.AreaCode), CP C Where A.Transferable = 'T' and A.ToDocKey is not null and A.ToDocKey = C.DocKey and {0} ";

            try
            {
                SqlDataAdapter da1 = null;
                SqlDataAdapter da2 = null;
                SqlDataAdapter da3 = null;
                SqlDataAdapter da4 = null;
                SqlDataAdapter da5 = null;

                // The pending query is prepared only for PendingOnly or Both. da1 stays null
                // otherwise, and the fill below is guarded by the same condition.
                if ((outStandingPrintingOption == OutStandingPrintingOption.PendingOnly) ||
                    (outStandingPrintingOption == OutStandingPrintingOption.Both))
                {
                    SqlCommand cmd1 = new SqlCommand();
                    cmd1.Connection = conn;

                    // Each command builds its own clause from the criteria, so every command gets
                    // the parameters its own text refers to.
                    string where1 = criteria.BuildSQL(cmd1);
                    // "(1=1)" keeps "AND {0}" valid SQL when the criteria are empty.
                    if (where1 == string.Empty)
                        where1 = "(1=1)";
                    qry1 = string.Format(qry1, where1);

                    // The pending query is narrowed with the sales-agent filter on A.SalesAgent.
                    // The transferred queries use the purchase-agent filter on A.PurchaseAgent.
                    string sSQL1 = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd1, "A.SalesAgent");
                    if (sSQL1 != "")
                        qry1 = qry1 + " and " + sSQL1;

                    cmd1.CommandText = qry1;
                    cmd1.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                    da1 = new SqlDataAdapter(cmd1);
                }

                // The four transferred queries are built only for Both or TransferedOnly.
                if ((outStandingPrintingOption == OutStandingPrintingOption.Both) ||
                    (outStandingPrintingOption == OutStandingPrintingOption.TransferedOnly))
                {
                    SqlCommand cmd2 = new SqlCommand();
                    SqlCommand cmd3 = new SqlCommand();
                    SqlCommand cmd4 = new SqlCommand();
                    SqlCommand cmd5 = new SqlCommand();
                    cmd2.Connection = conn;
                    cmd3.Connection = conn;
                    cmd4.Connection = conn;
                    cmd5.Connection = conn;

                    // The same criteria are built four times, once on each command, so each
                    // command has its own parameters.
                    string where2 = criteria.BuildSQL(cmd2);
                    if (where2 == string.Empty)
                        where2 = "(1=1)";
                    qry2 = string.Format(qry2, where2);
                    string where3 = criteria.BuildSQL(cmd3);
                    if (where3 == string.Empty)
                        where3 = "(1=1)";
                    qry3 = string.Format(qry3, where3);
                    string where4 = criteria.BuildSQL(cmd4);
                    if (where4 == string.Empty)
                        where4 = "(1=1)";
                    qry4 = string.Format(qry4, where4);

                    string where5 = criteria.BuildSQL(cmd5);
                    if (where5 == string.Empty)
                        where5 = "(1=1)";
                    qry5 = string.Format(qry5, where5);

                    // The agent filter is added after string.Format, so it goes outside the "{0}"
                    // slot, after the criteria.
                    string sSQL2 = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd2, "A.PurchaseAgent");
                    if (sSQL2 != "")
                        qry2 = qry2 + " and " + sSQL2;

                    string sSQL3 = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd3, "A.PurchaseAgent");
                    if (sSQL3 != "")
                        qry3 = qry3 + " and " + sSQL3;

                    string sSQL4 = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd4, "A.PurchaseAgent");
                    if (sSQL4 != "")
                        qry4 = qry4 + " and " + sSQL4;

                    string sSQL5 = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd5, "A.PurchaseAgent");
                    if (sSQL5 != "")
                        qry5 = qry5 + " and " + sSQL5;

                    cmd2.CommandText = qry2;
                    cmd3.CommandText = qry3;
                    cmd4.CommandText = qry4;
                    cmd5.CommandText = qry5;

                    cmd2.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                    cmd3.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                    cmd4.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                    cmd5.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                    da2 = new SqlDataAdapter(cmd2);
                    da3 = new SqlDataAdapter(cmd3);
                    da4 = new SqlDataAdapter(cmd4);
                    da5 = new SqlDataAdapter(cmd5);
                }

                // Ticked rows are kept in the same way as in the search methods.
                long[] savedDocKeys = null;
                if (!criteria.KeepSearchResult)
                {
                    table.Clear();
                }
                else if ((checkEditColumnName.Length > 0) && (table.Rows.Count > 0))
                {
                    DataRow[] rows = table.Select(string.Format("{0} = true", checkEditColumnName));
                    savedDocKeys = new long[rows.Length];
                    for (int i = 0; i < rows.Length; i++)
                        savedDocKeys[i] = Convert.ToInt64(rows[i]["DocKey"]);
                }

                // The fills follow the same option checks as the adapter setup, so a null adapter
                // is never filled.
                if ((outStandingPrintingOption == OutStandingPrintingOption.Both) ||
                    (outStandingPrintingOption == OutStandingPrintingOption.PendingOnly))
                    da1.Fill(table);

                if ((outStandingPrintingOption == OutStandingPrintingOption.Both) ||
                    (outStandingPrintingOption == OutStandingPrintingOption.TransferedOnly))
                {
                    da2.Fill(table);
                    da3.Fill(table);
                    da4.Fill(table);
                    da5.Fill(table);
                }

                // The DocKey key is set only after all fills, if the table has none. Rows.Find
                // below needs it.
                if (table.PrimaryKey.Length == 0)
                    table.PrimaryKey = new DataColumn[] { table.Columns["DocKey"] };

                if (savedDocKeys != null)
                {
                    foreach (long docKey in savedDocKeys)
                    {
                        DataRow row = table.Rows.Find(docKey);
                        if (row != null)
                            row[checkEditColumnName] = true;
                    }
                }
            }
            catch (SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
                throw;
            }
            finally
            {
                // Disposes the connection as well, since every command here shares it.
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Same outstanding listing as the advanced version, but the WHERE comes from the reporting
        /// criteria filters through GetWhereSQL, and the queries use RQ and B for Creditor instead
        /// of A-style aliases.
        /// </summary>
        public override void BasicSearchForOutStandingDocumentListing(RequestQuotationReportingCriteria criteria,
          DataTable table, string checkEditColumnName)
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            // Uses the same pending rule as the advanced listing. The unqualified DocKey refers to
            // RQ, and the Creditor join lets creditor filters apply.
            string qry1 = @" SELECT  *  FROM RQ Left Outer Join Creditor B On RQ.CreditorCode = B.AccNo WHERE  (DocKey NOT IN  (SELECT DISTINCT B.DocKey  FROM RQDTL A, RQ B WHERE A.DocKey = B.DocKey AND  (A.TransferedQty > 0) AND ((B.Transferable = 'T') AND  (B.Cancelled = 'F')) UNION ALL SELECT DISTINCT DocKey FROM RQ  WHERE (Transferable = 'F') OR (Cancelled = 'T') OR (ToDocType IS NOT NULL)  )) AND {0}";

            string qry2 = @" Select RQ.*, PO.DocDate as ToDocDate, PO.DocNo as ToDocNo from RQ LEFT OUTER JOIN Creditor B ON (RQ.CreditorCode=B.AccNo) LEFT OUTER JOIN Area ON (B.AreaCode=Area.AreaCode), PO Where RQ.Transferable = 'T' and RQ.ToDocKey is not null and RQ.ToDocKey = PO.DocKey and {0} ";

            string qry3 = @" Select RQ.*, GR.DocDate as ToDocDate, GR.DocNo as ToDocNo from RQ LEFT OUTER JOIN Creditor B ON (RQ.CreditorCode=B.AccNo) LEFT OUTER JOIN Area ON (B.AreaCode=Area.AreaCode), GR Where RQ.Transferable = 'T' and RQ.ToDocKey is not null and RQ.ToDocKey = GR.DocKey and {0} ";

            string qry4 = @" Select RQ.*, PI.DocDate as ToDocDate, PI.DocNo as ToDocNo from RQ LEFT OUTER JOIN Creditor B ON (RQ.CreditorCode=B.AccNo) LEFT OUTER JOIN Area ON (B.AreaCode=Area.AreaCode), PI Where RQ.Transferable = 'T' and RQ.ToDocKey is not null and RQ.ToDocKey = PI.DocKey and {0} ";

            string qry5 = @" Select RQ.*, CP.DocDate as ToDocDate, CP.DocNo as ToDocNo from RQ LEFT OUTER JOIN Creditor B ON (RQ.CreditorCode=B.AccNo) LEFT OUTER JOIN Area ON (B.AreaCode=Area.AreaCode), CP Where RQ.Transferable = 'T' and RQ.ToDocKey is not null and RQ.ToDocKey = CP.DocKey and {0} ";

            try
            {
                SqlDataAdapter da1 = null;
                SqlDataAdapter da2 = null;
                SqlDataAdapter da3 = null;
                SqlDataAdapter da4 = null;
                SqlDataAdapter da5 = null;

                if ((criteria.OutStandingPrintingOption == OutStandingPrintingOption.PendingOnly) ||
                    (criteria.OutStandingPrintingOption == OutStandingPrintingOption.Both))
                {
                    SqlCommand cmd1 = new SqlCommand();
                    cmd1.Connection = conn;

                    // GetWhereSQL builds the clause on each command, so each command carries its
                    // own filter parameters.
                    string where1 = GetWhereSQL(criteria, cmd1);
                    if (where1 == string.Empty)
                        where1 = "(1=1)";
                    qry1 = string.Format(qry1, where1);

                    // The pending query uses the sales-agent builder on RQ.PurchaseAgent.
                    string sSQL1 = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd1, "RQ.PurchaseAgent");
                    if (sSQL1 != "")
                        qry1 = qry1 + " and " + sSQL1;

                    cmd1.CommandText = qry1;
                    cmd1.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                    da1 = new SqlDataAdapter(cmd1);
                }

                if ((criteria.OutStandingPrintingOption == OutStandingPrintingOption.Both) ||
                    (criteria.OutStandingPrintingOption == OutStandingPrintingOption.TransferedOnly))
                {
                    SqlCommand cmd2 = new SqlCommand();
                    SqlCommand cmd3 = new SqlCommand();
                    SqlCommand cmd4 = new SqlCommand();
                    SqlCommand cmd5 = new SqlCommand();
                    cmd2.Connection = conn;
                    cmd3.Connection = conn;
                    cmd4.Connection = conn;
                    cmd5.Connection = conn;

                    // The clause is built separately for each transferred command for the same
                    // reason as above.
                    string where2 = GetWhereSQL(criteria, cmd2);
                    if (where2 == string.Empty)
                        where2 = "(1=1)";
                    qry2 = string.Format(qry2, where2);
                    string where3 = GetWhereSQL(criteria, cmd3);
                    if (where3 == string.Empty)
                        where3 = "(1=1)";
                    qry3 = string.Format(qry3, where3);
                    string where4 = GetWhereSQL(criteria, cmd4);
                    if (where4 == string.Empty)
                        where4 = "(1=1)";
                    qry4 = string.Format(qry4, where4);
                    string where5 = GetWhereSQL(criteria, cmd5);
                    if (where5 == string.Empty)
                        where5 = "(1=1)";
                    qry5 = string.Format(qry5, where5);

                    // The transferred queries are narrowed with the purchase-agent filter on
                    // RQ.PurchaseAgent.
                    string sSQL2 = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd2, "RQ.PurchaseAgent");
                    if (sSQL2 != "")
                        qry2 = qry2 + " and " + sSQL2;

                    string sSQL3 = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd3, "RQ.PurchaseAgent");
                    if (sSQL3 != "")
                        qry3 = qry3 + " and " + sSQL3;

                    string sSQL4 = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd4, "RQ.PurchaseAgent");
                    if (sSQL4 != "")
                        qry4 = qry4 + " and " + sSQL4;

                    string sSQL5 = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd5, "RQ.PurchaseAgent");
                    if (sSQL5 != "")
                        qry5 = qry5 + " and " + sSQL5;

                    cmd2.CommandText = qry2;
                    cmd3.CommandText = qry3;
                    cmd4.CommandText = qry4;
                    cmd5.CommandText = qry5;

                    cmd2.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                    cmd3.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                    cmd4.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                    cmd5.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                    da2 = new SqlDataAdapter(cmd2);
                    da3 = new SqlDataAdapter(cmd3);
                    da4 = new SqlDataAdapter(cmd4);
                    da5 = new SqlDataAdapter(cmd5);
                }

                long[] savedDocKeys = null;
                if (!criteria.KeepSearchResult)
                {
                    table.Clear();
                }
                else if ((checkEditColumnName.Length > 0) && (table.Rows.Count > 0))
                {
                    DataRow[] rows = table.Select(string.Format("{0} = true", checkEditColumnName));
                    savedDocKeys = new long[rows.Length];
                    for (int i = 0; i < rows.Length; i++)
                        savedDocKeys[i] = Convert.ToInt64(rows[i]["DocKey"]);
                }

                // Uses the same option checks as the setup above, so only adapters that were
                // created are filled.
                if ((criteria.OutStandingPrintingOption == OutStandingPrintingOption.PendingOnly) ||
                    (criteria.OutStandingPrintingOption == OutStandingPrintingOption.Both))
                    da1.Fill(table);

                if ((criteria.OutStandingPrintingOption == OutStandingPrintingOption.Both) ||
                    (criteria.OutStandingPrintingOption == OutStandingPrintingOption.TransferedOnly))
                {
                    da2.Fill(table);
                    da3.Fill(table);
                    da4.Fill(table);
                    da5.Fill(table);
                }

                if (table.PrimaryKey.Length == 0)
                    table.PrimaryKey = new DataColumn[] { table.Columns["DocKey"] };

                if (savedDocKeys != null)
                {
                    foreach (long docKey in savedDocKeys)
                    {
                        DataRow row = table.Rows.Find(docKey);
                        if (row != null)
                            row[checkEditColumnName] = true;
                    }
                }
            }
            catch (SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Rebuilds a comma-separated key list from only the parts that parse as long integers, so
        /// only numbers reach the IN (...) text.
        /// </summary>
        private static string GetSafeDocKeys(string docKeys)
        {
            StringBuilder sb = new StringBuilder();
            if (docKeys != null)
            {
                // For example, " 5, x,7" splits into " 5", " x" and "7". It gives "5,7": "x" is
                // dropped, and the spaces are trimmed before parsing.
                foreach (string part in docKeys.Split(','))
                {
                    long key;
                    if (long.TryParse(part.Trim(), out key))
                    {
                        // A comma is added only between accepted keys, so dropped parts leave no
                        // empty slots or trailing comma.
                        if (sb.Length > 0)
                            sb.Append(",");
                        sb.Append(key);
                    }
                }
            }
            // Null input, or input where no part parses, gives an empty string.
            return sb.ToString();
        }

        /// <summary>
        /// Loads report data for the chosen keys. Master gets every chosen document from the view,
        /// plus extra rows for those transferred to PO, GR, PI or CP. Detail gets their lines in
        /// Seq order.
        /// </summary>
        protected override DataSet LoadOutStandingDocumentListingReportData(string docKeys)
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            // Every chosen key is selected here whatever its transfer state, so the transferred
            // queries below add rows to these.
            string qry = " SELECT  A.*  FROM  vRequestForQuotation A WHERE  A.DocKey IN ({0})";

            string qry2 = " SELECT * FROM vRequestForQuotationDetail WHERE DocKey IN ({0}) ORDER BY Seq";


            string qry1 = @" Select A.*, B.DocDate as ToDocDate, B.DocNo as ToDocNo from vRequestForQuotation A LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Area ON (Creditor.AreaCode=Area.AreaCode), PO B Where A.Transferable = 'T' and A.ToDocKey is not null and A.ToDocKey = B.DocKey and A.DocKey IN ({0}) ";

            string qry3 = @" Select A.*, B.DocDate as ToDocDate, B.DocNo as ToDocNo from vRequestForQuotation A LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Area ON (Creditor.AreaCode=Area.AreaCode), GR B Where A.Transferable = 'T' and A.ToDocKey is not null and A.ToDocKey = B.DocKey and A.DocKey IN ({0}) ";

            string qry4 = @" Select A.*, B.DocDate as ToDocDate, B.DocNo as ToDocNo from vRequestForQuotation A LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Area ON (Creditor.AreaCode=Area.AreaCode), PI B Where A.Transferable = 'T' and A.ToDocKey is not null and A.ToDocKey = B.DocKey and A.DocKey IN ({0}) ";

            string qry5 = @" Select A.*, B.DocDate as ToDocDate, B.DocNo as ToDocNo from vRequestForQuotation A LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Area ON (Creditor.AreaCode=Area.AreaCode), CP B Where A.Transferable = 'T' and A.ToDocKey is not null and A.ToDocKey = B.DocKey and A.DocKey IN ({0}) ";

            // The key list is cleaned before it is put into each query with string.Format, because
            // it is written into the SQL text and not passed as a parameter.
            docKeys = GetSafeDocKeys(docKeys);
            string qry21 = string.Format(qry2, docKeys);
            qry = string.Format(qry, docKeys);
            qry1 = string.Format(qry1, docKeys);
            qry3 = string.Format(qry3, docKeys);
            qry4 = string.Format(qry4, docKeys);
            qry5 = string.Format(qry5, docKeys);
            try
            {
                DataSet ds = new DataSet();
                SqlCommand cmd = new SqlCommand();
                SqlCommand cmd1 = new SqlCommand();
                SqlCommand cmd3 = new SqlCommand();
                SqlCommand cmd4 = new SqlCommand();
                SqlCommand cmd5 = new SqlCommand();
                SqlCommand cmd2 = new SqlCommand();

                cmd.Connection = conn;
                cmd1.Connection = conn;
                cmd3.Connection = conn;
                cmd4.Connection = conn;
                cmd5.Connection = conn;
                cmd2.Connection = conn;

                cmd.CommandText = qry;
                cmd1.CommandText = qry1;
                cmd3.CommandText = qry3;
                cmd4.CommandText = qry4;
                cmd5.CommandText = qry5;
                cmd2.CommandText = qry21;

                cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                cmd1.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                cmd3.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                cmd4.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                cmd5.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                cmd2.CommandTimeout = myGeneralSetting.SearchCommandTimeout;

                SqlDataAdapter da = new SqlDataAdapter(cmd);
                SqlDataAdapter da1 = new SqlDataAdapter(cmd1);
                SqlDataAdapter da3 = new SqlDataAdapter(cmd3);
                SqlDataAdapter da4 = new SqlDataAdapter(cmd4);
                SqlDataAdapter da5 = new SqlDataAdapter(cmd5);

                SqlDataAdapter da2 = new SqlDataAdapter(cmd2);

                da.Fill(ds, "Master");
                da1.Fill(ds, "Master");
                da3.Fill(ds, "Master");
                da4.Fill(ds, "Master");
                da5.Fill(ds, "Master");

                // Detail is filled with one query over all chosen keys, ordered by Seq.
                da2.Fill(ds, "Detail");


                // Keys are set only if the tables have none: DocKey for Master and DtlKey for
                // Detail.
                if (ds.Tables["Master"].PrimaryKey.Length == 0)
                    ds.Tables["Master"].PrimaryKey = new DataColumn[] { ds.Tables["Master"].Columns["DocKey"] };

                if (ds.Tables["Detail"].PrimaryKey.Length == 0)
                    ds.Tables["Detail"].PrimaryKey = new DataColumn[] { ds.Tables["Detail"].Columns["DtlKey"] };

                return ds;
            }
            catch (SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Sample data for the report designer: up to 20 rows from each query, so the layout can be
        /// designed without choosing documents.
        /// </summary>
        protected override DataSet LoadOutStandingDocumentListingReportDesignerData()
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            // Uses the pending rule from the listing queries, limited to 20 rows.
            string qry = @" SELECT  Top 20 A.*  FROM  vRequestForQuotation A WHERE  (A.DocKey NOT IN  (SELECT DISTINCT B.DocKey  FROM RQDTL A, RQ B WHERE A.DocKey = B.DocKey AND  (A.TransferedQty > 0) AND ((B.Transferable = 'T') AND  (B.Cancelled = 'F')) UNION ALL SELECT DISTINCT DocKey FROM RQ  WHERE (Transferable = 'F') OR (Cancelled = 'T') OR (ToDocType IS NOT NULL))) ";

            string qry1 = @" Select TOP 20 A.*, B.DocDate as ToDocDate, B.DocNo as ToDocNo from vRequestForQuotation A LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Area ON (Creditor.AreaCode=Area.AreaCode), PO B Where A.Transferable = 'T' and A.ToDocKey is not null and A.ToDocKey = B.DocKey ";

            string qry3 = @" Select TOP 20 A.*, B.DocDate as ToDocDate, B.DocNo as ToDocNo from vRequestForQuotation A LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Area ON (Creditor.AreaCode=Area.AreaCode), GR B Where A.Transferable = 'T' and A.ToDocKey is not null and A.ToDocKey = B.DocKey ";

            string qry4 = @" Select TOP 20 A.*, B.DocDate as ToDocDate, B.DocNo as ToDocNo from vRequestForQuotation A LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Area ON (Creditor.AreaCode=Area.AreaCode), PI B Where A.Transferable = 'T' and A.ToDocKey is not null and A.ToDocKey = B.DocKey ";

            string qry5 = @" Select TOP 20 A.*, B.DocDate as ToDocDate, B.DocNo as ToDocNo from vRequestForQuotation A LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Area ON (Creditor.AreaCode=Area.AreaCode), CP B Where A.Transferable = 'T' and A.ToDocKey is not null and A.ToDocKey = B.DocKey ";

            // Detail lines are taken for the first 20 keys of the view. That is a separate TOP 20,
            // not tied to the master rows above, ordered by DocKey and Seq.
            string qry2 = "SELECT * FROM vRequestForQuotationDetail WHERE DocKey IN (SELECT TOP 20 DocKey FROM vRequestForQuotation) ORDER BY DocKey, Seq";

            try
            {
                DataSet ds = new DataSet();
                SqlCommand cmd = new SqlCommand();
                SqlCommand cmd1 = new SqlCommand();
                SqlCommand cmd3 = new SqlCommand();
                SqlCommand cmd4 = new SqlCommand();
                SqlCommand cmd5 = new SqlCommand();
                SqlCommand cmd2 = new SqlCommand();

                cmd.Connection = conn;
                cmd1.Connection = conn;
                cmd3.Connection = conn;
                cmd4.Connection = conn;
                cmd5.Connection = conn;
                cmd2.Connection = conn;

                cmd.CommandText = qry;
                cmd1.CommandText = qry1;
                cmd3.CommandText = qry3;
                cmd4.CommandText = qry4;
                cmd5.CommandText = qry5;
                cmd2.CommandText = qry2;

                cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                cmd1.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                cmd3.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                cmd4.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                cmd5.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                cmd2.CommandTimeout = myGeneralSetting.SearchCommandTimeout;

                SqlDataAdapter da = new SqlDataAdapter(cmd);
                SqlDataAdapter da1 = new SqlDataAdapter(cmd1);
                SqlDataAdapter da3 = new SqlDataAdapter(cmd3);
                SqlDataAdapter da4 = new SqlDataAdapter(cmd4);
                SqlDataAdapter da5 = new SqlDataAdapter(cmd5);
                SqlDataAdapter da2 = new SqlDataAdapter(cmd2);

                da.Fill(ds, "Master");
                da1.Fill(ds, "Master");
                da3.Fill(ds, "Master");
                da4.Fill(ds, "Master");
                da5.Fill(ds, "Master");

                da2.Fill(ds, "Detail");


                if (ds.Tables["Master"].PrimaryKey.Length == 0)
                    ds.Tables["Master"].PrimaryKey = new DataColumn[] { ds.Tables["Master"].Columns["DocKey"] };

                if (ds.Tables["Detail"].PrimaryKey.Length == 0)
                    ds.Tables["Detail"].PrimaryKey = new DataColumn[] { ds.Tables["Detail"].Columns["DtlKey"] };

                return ds;
            }
            catch (SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Joins the eight reporting filters with AND and adds a cancellation condition, giving a
        /// clause that refers to RQ and may be empty.
        /// </summary>
        protected string GetWhereSQL(RequestQuotationReportingCriteria reportingCriteria, SqlCommand cmd)
        {
            string sSQL = "";
            // Each filter is added to a new SearchCriteria, and BuildSQL writes any parameters
            // onto cmd, so the returned clause works only with that command.
            SearchCriteria criteria = new SearchCriteria();
            criteria.AddFilter(reportingCriteria.DateFilter);
            criteria.AddFilter(reportingCriteria.AgentFilter);
            criteria.AddFilter(reportingCriteria.CurrencyFilter);
            criteria.AddFilter(reportingCriteria.CreditorFilter);
            criteria.AddFilter(reportingCriteria.DocumentFilter);
            criteria.AddFilter(reportingCriteria.AreaFilter);
            criteria.AddFilter(reportingCriteria.CreditorTypeFilter);
            criteria.AddFilter(reportingCriteria.PurchaseLocationFilter);
            // MatchAll true makes every filter a required condition.
            criteria.MatchAll = true;
            string whereSL = criteria.BuildSQL(cmd);
            if (whereSL.Length > 0)
            {
                sSQL = whereSL;
            }

            // Cancelled adds RQ.Cancelled = 'T' and UnCancelled adds 'F'. Any other option adds no
            // cancellation condition.
            if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
            {
                if (sSQL.Length > 0)
                    sSQL += " And RQ.Cancelled = 'T' ";
                else
                    sSQL = " RQ.Cancelled = 'T' ";
            }
            else if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.UnCancelled)
            {
                if (sSQL.Length > 0)
                    sSQL += " And RQ.Cancelled = 'F' ";
                else
                    sSQL = " RQ.Cancelled = 'F' ";
            }

            // An empty result means no filter applies. Callers put "(1=1)" in its place.
            return sSQL;
        }

        #endregion 20.3 Outstanding Document

        #region 20.3 Integrated Posting (IP)
        //Start---Integrated Posting (IP)
        private string GetDocumentInfoColumns()
        {
            // The fixed document-info columns. DocKey is included so that rows saved through
            // SaveDocumentInfoTable can be matched.
            string sqlColumns = "DocKey, DocNo, DocDate, CreditorCode, CreditorName, PurchaseAgent, NetTotal, Ref, RefDocNo, Remark1, Remark2, Remark3, Remark4, Phone1, Fax1, Attention, InvAddr1, InvAddr2, InvAddr3, InvAddr4, DeliverAddr1, DeliverAddr2, DeliverAddr3, DeliverAddr4, DeliverPhone1, DeliverFax1, DeliverContact";
            // Every UDF defined for RQ is appended, so the column list changes when UDFs are added
            // or removed.
            foreach (UDF.UDFColumn column in new UDF.UDFUtil(myDBSetting).GetUDF("RQ"))
            {
                sqlColumns = sqlColumns + ", " + column.FieldName;
            }

            return sqlColumns;
        }

        /// <summary>
        /// Reads document-info rows: every RQ row when docKeys is null, otherwise only the listed
        /// keys.
        /// </summary>
        public override DataTable GetDocumentInfoTable(long[] docKeys)
        {
            string columns = GetDocumentInfoColumns();
            string sqlSelect;

            // A null array means no key filter. An empty array takes the other branch.
            if (docKeys == null)
            {
                sqlSelect = string.Format("SELECT {0} FROM RQ", columns);
                return myDBSetting.GetDataTable(sqlSelect, true);
            }
            else
            {
                // The keys are joined into one comma-separated string. The SQL splits it with the
                // List function, so the keys are passed as one parameter and are not written into
                // the SQL text.
                string temp = StringHelper.ArrayListToCommaString(new ArrayList(docKeys));
                sqlSelect = string.Format("SELECT {0} FROM RQ WHERE DocKey IN (SELECT * FROM List(?))", columns);

                return myDBSetting.GetDataTable(sqlSelect, true, temp);
            }
        }
        //End---Integrated Posting (IP)
        #endregion 20.3 Integrated Posting (IP)

    }
    #endregion

}
