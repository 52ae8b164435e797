/*
 * Loads, saves, deletes and searches supplier consignment documents against SQL Server for the
 * SupplierConsignmentCommand base class. Saving and deleting run inside one transaction from
 * myDBSetting.StartTransaction. Within it, script hooks (BeforeSave/OnSave/OnGetNewDocumentNo,
 * BeforeDelete/OnDelete) run in order with serial-number, outstanding-consignment, audit and table
 * writes. Post-transaction hooks (AfterSave/AfterDelete) and DataSetUpdate notifications run only
 * after the transaction ends. Loading builds one DataSet from the master, detail and serial-number
 * transaction tables. The search methods fill caller-owned tables, can keep earlier results and
 * ticks, and can add text YearMonth/Year columns derived from DocDate.
 */
namespace CYDETOR.TelroNex.Invoicing.Purchase.SupplierConsignment {
    using System;
    using System.Collections;
    using System.Data;
    using System.Data.SqlClient;
    using CYDETOR.Application;
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.Common;
    using CYDETOR.TelroNex.ContextException;
    using CYDETOR.TelroNex.Data;
    using CYDETOR.TelroNex.LicenseControl;
    using CYDETOR.TelroNex.SearchFilter;
    using CYDETOR.TelroNex.SerialNumber2;
    using CYDETOR.TelroNex.UDF;
    using CYDETOR.Data;
    using CYDETOR.Localization;
    using CYDETOR.Misc;
    using Convert = CYDETOR.Data.Convert;

    /// <summary>
    /// SupplierConsignmentCommand that works with MS SQL Server.
    /// </summary>
    public class SupplierConsignmentCommandSQL : SupplierConsignmentCommand {
        internal SupplierConsignmentCommandSQL(DBSetting dbSetting)
            : base(dbSetting) {
        }

        /// <summary>
        /// The result holds the master and detail tables from the helper, then the serial-number
        /// transactions for the same DocKey as a further table. AddInOutColumns runs last, once all
        /// of these tables are present.
        /// </summary>
        public override DataSet LoadData(long docKey) {
            DataSet dataSet = DocumentHelper.LoadMasterDetailData(this.myDBSetting, docKey,
                LoadMasterDataSQL, LoadDetailDataSQL);

            dataSet.Tables.Add(SerialNumberHelper.GetSNTransByDocKey(this.myDBSetting, docKey));

            AddInOutColumns(dataSet);

            return dataSet;
        }

        /// <summary>
        /// The serial-number lookup needs the numeric DocKey, so it is read from the first master
        /// row just loaded. If no document has this number, Rows[0] throws before anything else is
        /// added.
        /// </summary>
        public override DataSet LoadData(string docNo) {
            DataSet dataSet = DocumentHelper.LoadMasterDetailData(this.myDBSetting, docNo,
                LoadMasterDataByDocNoSQL, LoadDetailDataByDocNoSQL);

            dataSet.Tables.Add(SerialNumberHelper.GetSNTransByDocKey(this.myDBSetting,
                Convert.ToInt64(dataSet.Tables[MasterTableName].Rows[0]["DocKey"])));

            AddInOutColumns(dataSet);

            return dataSet;
        }

        /// <summary>
        /// The first, last, next and previous lookups all navigate the SupplierCSGN table through
        /// DocumentHelper. LoadNext and LoadPrev step relative to the given DocNo rather than a
        /// key.
        /// </summary>
        protected override long LoadFirst() {
            return DocumentHelper.GetFirstDocumentKey(myDBSetting, "SupplierCSGN");
        }

        protected override long LoadLast() {
            return DocumentHelper.GetLastDocumentKey(myDBSetting, "SupplierCSGN");
        }

        protected override long LoadNext(string docNo) {
            return DocumentHelper.GetNextDocumentKey(myDBSetting, "SupplierCSGN", docNo);
        }

        protected override long LoadPrev(string docNo) {
            return DocumentHelper.GetPrevDocumentKey(myDBSetting, "SupplierCSGN", docNo);
        }

        /// <summary>
        /// The document's dataset is copied and saved through the transactional dbSetting. The
        /// caller's own dataset is only accepted after the transaction block, so a step that throws
        /// leaves the caller's pending changes intact. The transaction counter is suspended for the
        /// whole transaction and re-enabled in the finally block even on failure.
        /// </summary>
        protected internal override void SaveData(SupplierConsignment consignment) {
            string newDocNoInCaseOfDuplicate = "";
            DataSet consignmentDataSet = null;
            DataRow masterRow = null;
            bool isNewDocument = false;

            TransactionControl.DisableTransactionCounter();

            DBSetting dbSetting = this.myDBSetting.StartTransaction();

            try {
                // Execute BeforeSave
                SupplierConsignmentBeforeSaveEventArgs beforeSaveEventArgs =
                    new SupplierConsignmentBeforeSaveEventArgs(consignment, dbSetting);
                consignment.ScriptObject.RunMethod("BeforeSave",
                    new Type[] { beforeSaveEventArgs.GetType() },
                    new object[] { beforeSaveEventArgs });
                // A script can veto the save either with an error message or by setting myAbort.
                // Both paths throw inside the try, so Commit is skipped and the finally block
                // still ends the transaction.
                if (beforeSaveEventArgs.ErrorMessage != null && beforeSaveEventArgs.ErrorMessage.Length > 0)
                    throw new StandardApplicationException(beforeSaveEventArgs.ErrorMessage);
                if (beforeSaveEventArgs.myAbort)
                    throw new StandardApplicationException("");

                // Clone the update-to-be-save dataset
                consignmentDataSet = consignment.SupplierConsignmentDataSet.Copy();

                // Execute OnSave
                SupplierConsignment clonedConsignment = new SupplierConsignment(
                    SupplierConsignmentCommand.Create(dbSetting),
                    consignmentDataSet,
                    consignment.Action);
                // OnSave receives a consignment built over the copied dataset and a command
                // created on the transactional dbSetting. Anything the script reads or writes
                // through it therefore uses the copy that is saved next.
                SupplierConsignmentOnSaveEventArgs onSaveEventArgs =
                    new SupplierConsignmentOnSaveEventArgs(clonedConsignment, dbSetting);
                consignment.ScriptObject.RunMethod("OnSave",
                    new Type[] { onSaveEventArgs.GetType() },
                    new object[] { onSaveEventArgs });

                // Determine document is new
                masterRow = consignmentDataSet.Tables[MasterTableName].Rows[0];
                // A master row whose DocNo still holds the "<<New>>" placeholder marks an unsaved
                // document. Only then is a number drawn from the "SG" numbering, using the
                // document's format name and DocDate.
                isNewDocument = masterRow["DocNo"].ToString() == "<<New>>";

                // Get new DocNo if document is new
                if (isNewDocument) {
                    Document.Document doc = Document.Document.CreateDocument(dbSetting);
                    masterRow["DocNo"] = doc.IncreaseNextNumber("SG", consignment.DocNoFormatName,
                        Convert.ToDateTime(masterRow["DocDate"]));
                    // Execute OnGetNewDocumentNo
                    SupplierConsignmentEventArgs getNewDocNOEventArgs =
                        new SupplierConsignmentEventArgs(clonedConsignment);
                    // The value kept for the caller is read after this script has run. Whatever
                    // DocNo the master row holds at that point is what gets copied back to the
                    // consignment after the transaction.
                    consignment.ScriptObject.RunMethod("OnGetNewDocumentNo",
                        new Type[] { getNewDocNOEventArgs.GetType() },
                        new object[] { getNewDocNOEventArgs });
                    newDocNoInCaseOfDuplicate = masterRow["DocNo"].ToString();
                }

                // Log Audit
                this.PostAuditLog(consignmentDataSet, dbSetting, DocumentHelper.DetermineEventType(masterRow));

                // Cancel/Uncancel all issued/transfered serial no
                bool serialNoAlreadyCancelOrUncancel = false;
                // The Original row version exists only for modified rows, so added rows skip this
                // check and go straight to SaveSerialNo. When the Cancelled flag changed,
                // CancelUncancelSerialNo stands in for SaveSerialNo, so serial numbers are handled
                // exactly once per save.
                if (masterRow.RowState == DataRowState.Modified) {
                    bool originalCancelled = Convert.TextToBoolean(masterRow["Cancelled", DataRowVersion.Original]);
                    bool currentCancelled = Convert.TextToBoolean(masterRow["Cancelled", DataRowVersion.Current]);
                    if (originalCancelled != currentCancelled) {
                        this.CancelUncancelSerialNo(consignmentDataSet, dbSetting, currentCancelled);
                        serialNoAlreadyCancelOrUncancel = true;
                    }
                }

                // Save Serial No
                if (!serialNoAlreadyCancelOrUncancel) {
                    // This runs for new documents and for edits that leave Cancelled unchanged.
                    // The outstanding-consignment posting and the master and detail writes follow
                    // in this order, all on the same transaction.
                    this.SaveSerialNo(consignmentDataSet, dbSetting);
                }

                // Process Outstanding CSGN transactions
                this.PostToOutstandingCSGN(consignmentDataSet, dbSetting);

                // Save MasterTable
                dbSetting.SimpleSaveDataTable(consignmentDataSet.Tables[MasterTableName], SaveMasterDataSQL);

                // Save DetailTable
                dbSetting.SimpleSaveDataTable(consignmentDataSet.Tables[DetailTableName], SaveDetailDataSQL);

                // Delete related temporary document
                TempDocument.Delete(dbSetting, Convert.ToInt64(masterRow["DocKey"]));

                // Commit
                dbSetting.Commit();
            }
            catch (SqlException e) {
                // Only SqlException is routed to HandleSqlException. Script vetoes and other
                // exceptions pass through after the finally block, which skips everything after
                // it, including AfterSave.
                CYDETOR.Data.DataError.HandleSqlException(e);
            }
            finally {
                dbSetting.EndTransaction();
                TransactionControl.EnableTransactionCounter();
            }

            // The new number is copied onto the caller's consignment only for documents that
            // started as "<<New>>". Existing documents keep their number.
            if (isNewDocument) {
                consignment.DocNo = (DBString)newDocNoInCaseOfDuplicate;
            }

            // The caller's dataset is accepted here, after the transaction. DataSetUpdate receives
            // the saved copy, and AfterSave runs with the caller's consignment rather than the
            // clone.
            consignment.SupplierConsignmentDataSet.AcceptChanges();
            TransactionControl.IncTransactionCount(this.myDBSetting);
            SupplierConsignmentCommand.DataSetUpdate.Update(this.myDBSetting, consignmentDataSet, AsyncDataSetUpdateAction.Save);

            SupplierConsignmentEventArgs savedEventArgs = new SupplierConsignmentEventArgs(consignment);
            consignment.ScriptObject.RunMethod("AfterSave",
                new Type[] { savedEventArgs.GetType() },
                new object[] { savedEventArgs });
        }

        /// <summary>
        /// The document is reloaded by key before anything is deleted. A missing document is
        /// reported as a concurrency conflict, and a DocDate outside the allowed fiscal period is
        /// rejected before the transaction starts.
        /// </summary>
        protected internal override void DeleteData(long docKey) {
            SupplierConsignment consignment = View(docKey);
            if (consignment == null)
                throw new DBConcurrencyException();

            FiscalYear.CheckTransactionDate((DateTime)consignment.DocDate, "SupplierConsignment", this.myDBSetting);

            // Execute BeforeDelete
            DBSetting dbSetting = this.myDBSetting.StartTransaction();

            try {
                SupplierConsignmentBeforeDeleteEventArgs beforeDeleteEventArgs =
                    new SupplierConsignmentBeforeDeleteEventArgs(consignment, dbSetting);
                consignment.ScriptObject.RunMethod("BeforeDelete",
                    new Type[] { beforeDeleteEventArgs.GetType() },
                    new object[] { beforeDeleteEventArgs });
                // As in SaveData, an error message or myAbort stops the delete inside the try, so
                // Commit is never reached.
                if (beforeDeleteEventArgs.ErrorMessage != null && beforeDeleteEventArgs.ErrorMessage.Length > 0)
                    throw new StandardApplicationException(beforeDeleteEventArgs.ErrorMessage);
                if (beforeDeleteEventArgs.myAbort)
                    throw new StandardApplicationException("");

                DataSet consignmentDS = consignment.SupplierConsignmentDataSet;

                // Audit trail recording is switched off only while the outstanding and
                // serial-number removals run. The finally block switches it back on even if they
                // throw, and the single Delete audit entry is posted afterwards.
                AuditTrail.DisableAuditTrail();

                try {
                    // Outstanding consignment entries are removed only for documents that are not
                    // cancelled. Serial numbers are removed in both cases.
                    if (!consignment.Cancelled)
                        this.DeleteFromOutstandingCSGN(consignmentDS, dbSetting);
                    this.DeleteSerialNo(consignmentDS, dbSetting);
                }
                finally {
                    AuditTrail.EnableAuditTrail();
                }

                this.PostAuditLog(consignmentDS, dbSetting, AuditTrail.EventType.Delete);

                // Delete MasterTable
                SqlCommand cmd = dbSetting.CreateCommand(DeleteMasterDataSQL);
                // The @DocKey parameter stays on the command when CommandText is swapped. The
                // detail delete therefore uses the same key, and the master row is removed before
                // its detail rows.
                cmd.Parameters.AddWithValue("@DocKey", docKey);
                cmd.ExecuteNonQuery();

                // Delete DetailTable
                cmd.CommandText = DeleteDetailDataSQL;
                cmd.ExecuteNonQuery();

                SupplierConsignmentOnDeleteEventArgs onDeleteEventArgs =
                    new SupplierConsignmentOnDeleteEventArgs(consignment, dbSetting);
                // OnDelete runs inside the transaction after both deletes, so its work is
                // committed together with them. AfterDelete runs only after the transaction has
                // ended.
                consignment.ScriptObject.RunMethod("OnDelete",
                    new Type[] { onDeleteEventArgs.GetType() },
                    new object[] { onDeleteEventArgs });

                dbSetting.Commit();
            }
            catch (SqlException e) {
                CYDETOR.Data.DataError.HandleSqlException(e);
            }
            finally {
                dbSetting.EndTransaction();
            }
            SupplierConsignmentCommand.DataSetUpdate.Update(
                this.myDBSetting, consignment.SupplierConsignmentDataSet, AsyncDataSetUpdateAction.Delete);
            SupplierConsignmentEventArgs deleteArgs =
                new SupplierConsignmentEventArgs(consignment);
            consignment.ScriptObject.RunMethod("AfterDelete",
                new Type[] { deleteArgs.GetType() },
                new object[] { deleteArgs });
        }

        /// <summary>
        /// Uses its own connection, outside any document transaction, and returns the first
        /// matching creditor row or null when none matches. The returned row belongs to a
        /// disconnected DataTable, so it stays readable after the connection is closed.
        /// SqlExceptions go to HandleSqlException and are then rethrown.
        /// </summary>
        internal override DataRow LoadCreditorDetailData(string accNo) {
            SqlConnection conn = new SqlConnection(this.myDBSetting.ConnectionString);
            try {
                conn.Open();
                SqlCommand cmd = new SqlCommand(LoadCreditorDetailDataSQL, conn);
                cmd.CommandTimeout = this.myDBSetting.CommandTimeOut;
                cmd.Parameters.AddWithValue("@AccNo", accNo);
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                DataTable creditors = new DataTable();
                adapter.Fill(creditors);

                if (creditors.Rows.Count > 0)
                    return creditors.Rows[0];
                else
                    return null;
            }
            catch (SqlException e) {
                CYDETOR.Data.DataError.HandleSqlException(e);
                throw;
            }
            finally {
                conn.Close();
                conn.Dispose();
            }
        }

        internal override DataRow LoadItemData(string itemCode) {
            SqlConnection conn = new SqlConnection(this.myDBSetting.ConnectionString);
            try {
                conn.Open();
                SqlCommand cmd = new SqlCommand(LoadItemDataSQL, conn);
                cmd.CommandTimeout = this.myDBSetting.CommandTimeOut;
                cmd.Parameters.AddWithValue("@ItemCode", itemCode);
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                DataTable items = new DataTable();
                adapter.Fill(items);

                if (items.Rows.Count > 0)
                    return items.Rows[0];
                else
                    return null;
            }
            catch (SqlException e) {
                CYDETOR.Data.DataError.HandleSqlException(e);
                throw;
            }
            finally {
                conn.Close();
                conn.Dispose();
            }
        }

        internal override DataRow LoadItemUOMData(string itemCode, string UOM) {
            SqlConnection conn = new SqlConnection(this.myDBSetting.ConnectionString);
            try {
                conn.Open();
                SqlCommand cmd = new SqlCommand(LoadItemUOMDataSQL, conn);
                cmd.CommandTimeout = this.myDBSetting.CommandTimeOut;
                cmd.Parameters.AddWithValue("@ItemCode", itemCode);
                cmd.Parameters.AddWithValue("@UOM", UOM);
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                DataTable items = new DataTable();
                adapter.Fill(items);

                if (items.Rows.Count > 0)
                    return items.Rows[0];
                else
                    return null;
            }
            catch (SqlException e) {
                CYDETOR.Data.DataError.HandleSqlException(e);
                throw;
            }
            finally {
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// The SELECT built from GetDocumentInfoColumns gives SimpleSaveDataTable the column set to
        /// write. The table passed in must therefore carry these columns, as produced by
        /// GetDocumentInfoTable. A concurrency conflict is turned into the localized save-aborted
        /// message.
        /// </summary>
        public override void SaveDocumentInfoTable(DataTable table) {
            try {
                string columnSQL = this.GetDocumentInfoColumns();

                this.myDBSetting.SimpleSaveDataTable(table,
                    string.Format("SELECT {0} FROM SupplierCSGN", columnSQL));
            }
            catch (DBConcurrencyException) {
                throw new StandardApplicationException(
                    Localizer.GetString((Enum)SupplierConsignmentStringId.InfoMessage_SaveAborted));
            }
        }

        /// <summary>
        /// Refills the shared myDataTableAllMaster and returns its row count. The agent filter
        /// builder receives the command so it can add any parameters its WHERE fragment needs, and
        /// the WHERE is appended only when that fragment is non-empty.
        /// </summary>
        public override int InquireAllMaster(string columnSQL, bool hasYearMonth) {
            SqlConnection conn = new SqlConnection(this.myDBSetting.ConnectionString);
            try {
                conn.Open();

                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;

                string sql = base.BuildPurchaseSQLFromCommaSeparatedString(columnSQL, false);
                string d = this.myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd);
                if (d.Length > 0)
                    sql += " WHERE " + d;

                cmd.CommandText = sql;
                cmd.CommandTimeout = this.myDBSetting.CommandTimeOut;

                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                myDataTableAllMaster.Clear();
                adapter.Fill(myDataTableAllMaster);
                // A primary key on DocKey is set only on the first fill. Later fills reuse it,
                // which lets rows be found by key.
                if (myDataTableAllMaster.PrimaryKey.Length == 0)
                    myDataTableAllMaster.PrimaryKey = new DataColumn[] { myDataTableAllMaster.Columns["DocKey"] };

                // YearMonth is DocDate formatted as four-digit year, a dot and two-digit month;
                // Year is the four-digit year alone. AcceptChanges stops these computed values
                // from showing as pending edits.
                if (hasYearMonth) {
                    if (myDataTableAllMaster.Columns.IndexOf("YearMonth") < 0)
                        myDataTableAllMaster.Columns.Add("YearMonth", typeof(string));
                    if (myDataTableAllMaster.Columns.IndexOf("Year") < 0)
                        myDataTableAllMaster.Columns.Add("Year", typeof(string));
                    foreach (DataRow dr in this.myDataTableAllMaster.Rows) {
                        dr.BeginEdit();
                        dr["YearMonth"] = Convert.ToDateTime(dr["DocDate"]).ToString("yyyy.MM");
                        dr["Year"] = Convert.ToDateTime(dr["DocDate"]).ToString("yyyy");
                        dr.EndEdit();
                    }
                    this.myDataTableAllMaster.AcceptChanges();
                }

                return myDataTableAllMaster.Rows.Count;
            }
            catch (SqlException sqle) {
                CYDETOR.Data.DataError.HandleSqlException(sqle);
                throw;
            }
            finally {
                conn.Close();
            }
        }

        /// <summary>
        /// Builds one of two queries depending on whether the criteria touch detail columns. It
        /// fills resultTable, optionally preserving earlier rows and their ticks, and returns the
        /// row count. When HandleSqlException returns, this method reports 0 rather than
        /// rethrowing, unlike InquireAllMaster.
        /// </summary>
        public override int SearchMaster(SearchCriteria criteria, string columnSQL, DataTable resultTable, string multiSelectColumnName, bool hasYearMonth) {
            SqlConnection conn = new SqlConnection(this.myDBSetting.ConnectionString);
            try {
                conn.Open();
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;
                cmd.CommandTimeout = this.myGeneralSetting.SearchCommandTimeout;
                string criteriaSQL = criteria.BuildSQL(cmd);
                string agentSQL = this.myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd, "SupplierCSGN.PurchaseAgent");
                // Only a trailing SupplierCSGN.ParentAccNo is replaced with the GLMast column. For
                // example, "A.DocNo, SupplierCSGN.ParentAccNo" becomes "A.DocNo, E.ParentAccNo ".
                if (columnSQL.EndsWith("SupplierCSGN.ParentAccNo")) {
                    columnSQL = columnSQL.Remove(columnSQL.Length - "SupplierCSGN.ParentAccNo".Length);
                    columnSQL += "E.ParentAccNo ";
                }

                // Criteria mentioning alias B need the detail table. The inner join yields one row
                // per detail line, and DISTINCT collapses those back to one row per selected
                // column set.
                if (criteriaSQL.IndexOf("B.") >= 0) {
                    cmd.CommandText = string.Format("SELECT DISTINCT {0} FROM SupplierCSGN A, SupplierCSGNDTL B WHERE (A.DocKey=B.DocKey)", columnSQL);
                    if (criteriaSQL.Length > 0)
                        cmd.CommandText += " AND (" + criteriaSQL + ")";
                    if (agentSQL.Length > 0)
                        cmd.CommandText += " AND " + agentSQL;
                }
                else {
                    // Without detail criteria, GLMast is left-joined as E on CreditorCode. WHERE
                    // or AND is chosen by whether a criteria clause was already added, so the
                    // agent filter is appended correctly in either case.
                    cmd.CommandText = string.Format("SELECT DISTINCT {0} FROM SupplierCSGN A LEFT OUTER JOIN GLMast E ON A.CreditorCode=E.AccNo", columnSQL);
                    if (criteriaSQL.Length > 0)
                        cmd.CommandText += " WHERE (" + criteriaSQL + ")";
                    if (agentSQL.Length > 0) {
                        if (criteriaSQL.Length > 0)
                            cmd.CommandText += " AND " + agentSQL;
                        else
                            cmd.CommandText += " WHERE " + agentSQL;
                    }
                }

                SqlDataAdapter adapter = new SqlDataAdapter(cmd);

                long[] docKeys = null;
                // When results are kept, the DocKeys of currently ticked rows are saved before the
                // fill. For example, three ticked rows give an array of three keys.
                if (!criteria.KeepSearchResult)
                    resultTable.Clear();
                else if (multiSelectColumnName.Length > 0 && resultTable.Rows.Count > 0 && resultTable.Columns[multiSelectColumnName] != null) {
                    DataRow[] selecteds = resultTable.Select(string.Format("{0} = true", multiSelectColumnName));
                    docKeys = new long[selecteds.Length];
                    for (int i = 0; i < selecteds.Length; i++) {
                        docKeys[i] = Convert.ToInt64(selecteds[i]["DocKey"]);
                    }
                }

                adapter.Fill(resultTable);
                if (resultTable.PrimaryKey.Length == 0)
                    resultTable.PrimaryKey = new DataColumn[] { resultTable.Columns["DocKey"] };

                // Ticks are reapplied by primary-key lookup after the fill. Saved keys no longer
                // present in the table are skipped.
                if (docKeys != null) {
                    foreach (long docKey in docKeys) {
                        DataRow foundRow = resultTable.Rows.Find(docKey);
                        if (foundRow != null)
                            foundRow[multiSelectColumnName] = true;
                    }
                }

                if (hasYearMonth) {
                    if (resultTable.Columns.IndexOf("YearMonth") < 0)
                        resultTable.Columns.Add("YearMonth", typeof(string));
                    if (resultTable.Columns.IndexOf("Year") < 0)
                        resultTable.Columns.Add("Year", typeof(string));
                    foreach (DataRow dr in resultTable.Rows) {
                        dr.BeginEdit();
                        dr["YearMonth"] = Convert.ToDateTime(dr["DocDate"]).ToString("yyyy.MM");
                        dr["Year"] = Convert.ToDateTime(dr["DocDate"]).ToString("yyyy");
                        dr.EndEdit();
                    }
                    resultTable.AcceptChanges();
                }

                return resultTable.Rows.Count;
            }
            catch (SqlException sqle) {
                CYDETOR.Data.DataError.HandleSqlException(sqle);
                return 0;
            }
            finally {
                conn.Close();
            }
        }

        /// <summary>
        /// The selected columns come from the shared purchase SQL builder, and criteria are applied
        /// through a DocKey IN subquery. That subquery joins Creditor, Area and the detail table,
        /// so the criteria may refer to those tables. The connection is opened only after the
        /// command text is complete and the ticked keys have been captured.
        /// </summary>
        public override void AdvanceSearch(AdvancedSupplierConsignmentCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName) {
            string sqlStatement = base.BuildPurchaseSQLFromCommaSeparatedString(columnName, false);

            SqlConnection conn = new SqlConnection(this.myDBSetting.ConnectionString);
            try {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;
                string criteriaSQL = criteria.BuildSQL(cmd);
                string agentSQL = this.myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd, "SupplierCSGN.PurchaseAgent");

                if (criteriaSQL != string.Empty) {
                    sqlStatement += string.Format(" WHERE SupplierCSGN.DocKey IN (Select A.DocKey From SupplierCSGN A LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Area ON (Creditor.AreaCode=Area.AreaCode) LEFT OUTER JOIN SupplierCSGNDTL B ON (A.DocKey = B.DocKey) WHERE {1})", columnName, criteriaSQL);
                }
                else {
                    sqlStatement += string.Format(" WHERE SupplierCSGN.DocKey IN (Select A.DocKey From SupplierCSGN A LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Area ON (Creditor.AreaCode=Area.AreaCode) LEFT OUTER JOIN SupplierCSGNDTL B ON (A.DocKey = B.DocKey))", columnName);
                }

                // The agent filter is joined with AND after the IN subquery, so the statement
                // always has a WHERE before it.
                if (agentSQL != string.Empty) {
                    sqlStatement += " AND " + agentSQL;
                }

                cmd.CommandText = sqlStatement;
                cmd.CommandTimeout = this.myGeneralSetting.SearchCommandTimeout;
                SqlDataAdapter adp = new SqlDataAdapter(cmd);

                long[] docKeys = null;
                // The same keep-results rule as SearchMaster applies. No YearMonth/Year columns
                // are added here, and SqlExceptions are rethrown after handling.
                if (!criteria.KeepSearchResult) {
                    resultDataTable.Clear();
                }
                else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0) {
                    DataRow[] oldRows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
                    docKeys = new long[oldRows.Length];
                    for (int i = 0; i < oldRows.Length; i++) {
                        docKeys[i] = Convert.ToInt64(oldRows[i]["DocKey"]);
                    }
                }

                conn.Open();

                adp.Fill(resultDataTable);
                if (resultDataTable.PrimaryKey.Length == 0)
                    resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };

                if (docKeys != null) {
                    foreach (long oldDocKey in docKeys) {
                        DataRow tempRow = resultDataTable.Rows.Find(oldDocKey);
                        if (tempRow != null) {
                            tempRow[checkEditColumnName] = true;
                        }
                    }
                }
            }
            catch (SqlException e) {
                CYDETOR.Data.DataError.HandleSqlException(e);
                throw;
            }
            finally {
                conn.Close();
            }
        }

        /// <summary>
        /// The fixed document columns are followed by every user-defined field configured for
        /// SupplierCSGN, in the order GetUDF returns them. For example, two fields named X and Y
        /// give a list ending "InvAddr4, X, Y".
        /// </summary>
        private string GetDocumentInfoColumns() {
            string columnSQL = "DocKey, DocNo, DocDate, CreditorCode, CreditorName, PurchaseAgent, NetTotal, ShipVia, ShipInfo, Ref, RefDocNo, Remark1, Remark2, Remark3, Remark4, Phone1, Fax1, Attention, InvAddr1, InvAddr2, InvAddr3, InvAddr4";

            foreach (UDFColumn col in new UDFUtil(this.myDBSetting).GetUDF("SupplierCSGN")) {
                columnSQL += ", " + col.FieldName;
            }

            return columnSQL;
        }

        public override DataTable GetDocumentInfoTable(long[] docKeys) {
            string columnSQL = this.GetDocumentInfoColumns();

            string sql;
            // A null key array selects every consignment.
            if (docKeys == null) {
                sql = string.Format("SELECT {0} FROM SupplierCSGN", columnSQL);

                return myDBSetting.GetDataTable(sql, true);
            }
            else {
                // Otherwise the keys are joined into one comma-separated string and passed as the
                // single parameter of List(?). The query therefore has one placeholder however
                // many keys are given.
                string selectKeys = StringHelper.ArrayListToCommaString(new ArrayList(docKeys));
                sql = string.Format("SELECT {0} FROM SupplierCSGN WHERE DocKey IN (SELECT * FROM List(?))", columnSQL);

                return myDBSetting.GetDataTable(sql, true, selectKeys);
            }
        }
    }
}
