/*
 * Reads and writes AR deposit documents in SQL Server, each a master row with detail and refund
 * rows. Saving works on a copy of the caller's dataset: script hooks run, new numbers are drawn,
 * postings are written, the three tables are stored and committed, and only then is the copy
 * merged back. Deletion checks for a GST journal and asks the user to confirm tax changes before
 * it removes postings and rows in one transaction. Searches build SQL from criteria and filters,
 * fill a caller's table keyed on DocKey and restore ticked rows. Report loads fill six tables and
 * net debits against credits.
 */
namespace CYDETOR.TelroNex.ARAP.ARDeposit
{
using DevExpress.XtraReports.UI;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.GL.JournalOfTransaction;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.RegistryID.LastSavedDescriptionID;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.ContextException;
using Convert = CYDETOR.Data.Convert;
using DataError = CYDETOR.Data.DataError;

    /// <summary>
    /// Declares no fields of its own: connections and transactions come from base.myDBSetting,
    /// search timeouts from myGeneralSetting, and master-list updates go through myFormOwner when
    /// they are called off the UI thread.
    /// </summary>
    public class ARDepositCommandSQL : ARDepositCommand
    {
        /// <summary>
        /// Fills the master, detail and refund tables in one call, pairing each query with the
        /// table name at the same array position. MissingSchemaAction.AddWithKey also brings
        /// primary keys, which the Merge after a save relies on to match rows. Only the master and
        /// detail tables get user-defined field defaults; the refund table is left as loaded.
        /// </summary>
        protected override DataSet LoadData(long docKey)
        {
            DataSet set = DocumentHelper.LoadData(base.myDBSetting, docKey, MissingSchemaAction.AddWithKey, new string[] { LoadMasterDataSQL, LoadDetailDataSQL, LoadRefundDataSQL }, new string[] { MasterTableName, DetailTableName, RefundTableName });
            new UDFUtil(base.myDBSetting).SetDefaultValue("ARDeposit", set.Tables[MasterTableName]);
            new UDFUtil(base.myDBSetting).SetDefaultValue("ARDepositDTL", set.Tables[DetailTableName]);
            return set;
        }

        /// <summary>
        /// Same three-table load and UDF defaults as the key overload, selecting the document by
        /// its number instead of its DocKey.
        /// </summary>
        protected override DataSet LoadData(string docNo)
        {
            DataSet set = DocumentHelper.LoadData(base.myDBSetting, docNo, MissingSchemaAction.AddWithKey, new string[] { LoadMasterDataByDocNoSQL, LoadDetailDataByDocNoSQL, LoadRefundDataByDocNoSQL }, new string[] { MasterTableName, DetailTableName, RefundTableName });
            new UDFUtil(base.myDBSetting).SetDefaultValue("ARDeposit", set.Tables[MasterTableName]);
            new UDFUtil(base.myDBSetting).SetDefaultValue("ARDepositDTL", set.Tables[DetailTableName]);
            return set;
        }

        /// <summary>
        /// Each navigation helper returns a DocKey from the ARDeposit table; first and last need no
        /// anchor.
        /// </summary>
        protected override long LoadFirst()
        {
            return DocumentHelper.GetFirstDocumentKey(base.myDBSetting, "ARDeposit");
        }

        protected override long LoadLast()
        {
            return DocumentHelper.GetLastDocumentKey(base.myDBSetting, "ARDeposit");
        }

        /// <summary>
        /// Next and previous are found relative to the given document number, not to a DocKey.
        /// </summary>
        protected override long LoadNext(string docNo)
        {
            return DocumentHelper.GetNextDocumentKey(base.myDBSetting, "ARDeposit", docNo);
        }

        protected override long LoadPrev(string docNo)
        {
            return DocumentHelper.GetPrevDocumentKey(base.myDBSetting, "ARDeposit", docNo);
        }

        /// <summary>
        /// Sequence: check the debtor, run BeforeSave, copy the dataset and run OnSave, assign any
        /// "&lt;&lt;New&gt;&gt;" numbers, record the description, write postings, store the three
        /// tables, drop the temporary document and commit. Code after the finally block runs only
        /// when the try completed or a SqlException was handled there; any other exception skips
        /// the merge, so the caller's deposit keeps its unsaved state.
        /// </summary>
        protected internal override void SaveData(ARDeposit deposit, string userID)
        {
            // These stay empty or false unless the matching number is drawn; they are declared
            // outside the try because the code after the finally block reads them.
            string newDocNo = "";
            string refundDocNo = "";
            DataSet dataSet = null;
            DataRow masterRow = null;
            bool isNewDocNo = false;
            bool isNewRefundDocNo = false;
            // All writes below use this transaction-bound setting; the registry read that picks
            // the numbering rule and the debtor check go through base.myDBSetting instead.
            DBSetting dbSetting = base.myDBSetting.StartTransaction();
            // The counter stays off for the whole save and is switched back on in the finally; the
            // increment comes only after the finally block.
            TransactionControl.DisableTransactionCounter();
            try
            {
                // This check runs inside the try, so the finally ends the transaction when it
                // fails.
                if (!this.CheckInactiveAccNo(deposit))
                {
                    throw new StandardApplicationException(Localizer.GetString(ARAPStringId.ErrorMessage_AccNoInactive, new object[] { deposit.DebtorCode }));
                }
                // BeforeSave sees the caller's deposit and the transaction. A non-empty
                // ErrorMessage stops the save with that text, and myAbort stops it with an empty
                // message; both throw inside the try, so Commit is never reached.
                ARDepositBeforeSaveEventArgs beforeSaveArgs = new ARDepositBeforeSaveEventArgs(deposit, dbSetting);
                deposit.ScriptObject.RunMethod("BeforeSave", new Type[] { beforeSaveArgs.GetType() }, new object[] { beforeSaveArgs });
                if ((beforeSaveArgs.ErrorMessage != null) && (beforeSaveArgs.ErrorMessage.Length > 0))
                {
                    throw new StandardApplicationException(beforeSaveArgs.ErrorMessage);
                }
                if (beforeSaveArgs.myAbort)
                {
                    throw new StandardApplicationException("");
                }
                // From here on only the copy changes, so a failure leaves the caller's dataset as
                // it was. depositCopy wraps the copy with a command built on the transaction, and
                // it is what OnSave and the numbering hooks receive, so script edits land in the
                // rows that get saved.
                dataSet = deposit.ARDepositDataSet.Copy();
                ARDeposit depositCopy = new ARDeposit(ARDepositCommand.Create(dbSetting), dataSet, deposit.Action);
                ARDepositOnSaveEventArgs onSaveArgs = new ARDepositOnSaveEventArgs(depositCopy, dbSetting);
                deposit.ScriptObject.RunMethod("OnSave", new Type[] { onSaveArgs.GetType() }, new object[] { onSaveArgs });
                // Assumes the master table has a row. Both flags are read now because the
                // numbering below overwrites the "<<New>>" placeholders.
                masterRow = dataSet.Tables[MasterTableName].Rows[0];
                isNewDocNo = masterRow["DocNo"].ToString() == "<<New>>";
                isNewRefundDocNo = masterRow["RefundDocNo"].ToString() == "<<New>>";
                // The numbering provider is created on the transaction, so numbers are drawn as
                // part of the same save.
                CYDETOR.TelroNex.Document.Document provider = CYDETOR.TelroNex.Document.Document.CreateDocument(dbSetting);
                // When the ReceiptVoucherNoFollowFirstPaymentMethod option is on, the number
                // follows the first payment method. Otherwise users with the AR_DP_EDIT_DOCNO
                // right get a number from IncreaseNextNumber with "OR" and deposit.DocNoFormat,
                // and everyone else falls back to the payment-method rule.
                if (isNewDocNo)
                {
                    DateTime docDate = Convert.ToDateTime(masterRow["DocDate"]);
                    bool changeDocNo;
                    if (DBRegistry.Create(base.myDBSetting).GetBoolean(new ReceiptVoucherNoFollowFirstPaymentMethod()))
                    {
                        changeDocNo = false;
                    }
                    else
                    {
                        changeDocNo = myUserAuthentication.AccessRight.IsAccessible("AR_DP_EDIT_DOCNO", false);
                    }

                    if (changeDocNo)
                    {
                        masterRow["DocNo"] = provider.IncreaseNextNumber("OR", deposit.DocNoFormat, docDate);
                    }
                    else
                    {
                        // Detail rows are read in Seq order with deleted rows left out, so the row
                        // with the lowest Seq decides. Example: rows with Seq 2 and method CASH
                        // and Seq 1 and method BANK give a number drawn for BANK. With no detail
                        // rows or a blank method, DocNo stays "<<New>>".
                        DataRow[] foundRows = dataSet.Tables[DetailTableName].Select("", "Seq", DataViewRowState.CurrentRows);
                        if (foundRows.Length != 0)
                        {
                            string paymentMethod = foundRows[0]["PaymentMethod"].ToString();
                            if (paymentMethod.Length > 0)
                            {
                                masterRow["DocNo"] = provider.IncreaseNextNumber(paymentMethod, false, docDate);
                            }
                        }
                    }
                    // The hook runs after the number is set and receives the copy. newDocNo is
                    // read from the copy's master row after the hook, so whatever the row holds
                    // then is the number kept.
                    ARDepositEventArgs newDocNoArgs = new ARDepositEventArgs(depositCopy);

                    deposit.ScriptObject.RunMethod("OnGetNewDocumentNo", new Type[] { newDocNoArgs.GetType() }, new object[] { newDocNoArgs });
                    newDocNo = masterRow["DocNo"].ToString();
                }
                // The refund number follows the refund row with the lowest Seq that is not
                // deleted. When there are no refund rows or its method is blank,
                // IncreaseNextNumber is called with "PV" and the refund date instead, so a refund
                // number is drawn whenever this branch runs.
                if (isNewRefundDocNo)
                {
                    DateTime refundDate = Convert.ToDateTime(masterRow["RefundDate"]);
                    bool foundRefundPaymentMethod = false;
                    DataRow[] rows = dataSet.Tables[RefundTableName].Select("", "Seq", DataViewRowState.CurrentRows);
                    if (rows.Length != 0)
                    {
                        string refundPaymentMethod = rows[0]["PaymentMethod"].ToString();
                        if (refundPaymentMethod.Length > 0)
                        {
                            masterRow["RefundDocNo"] = provider.IncreaseNextNumber(refundPaymentMethod, true, refundDate);
                            foundRefundPaymentMethod = true;
                        }
                    }
                    if (!foundRefundPaymentMethod)
                    {
                        masterRow["RefundDocNo"] = provider.IncreaseNextNumber("PV", refundDate);
                    }
                    ARDepositEventArgs newRefundDocNoArgs = new ARDepositEventArgs(depositCopy);
                    deposit.ScriptObject.RunMethod("OnGetNewRefundDocumentNo", new Type[] { newRefundDocNoArgs.GetType() }, new object[] { newRefundDocNoArgs });
                    refundDocNo = masterRow["RefundDocNo"].ToString();
                }
                // The master Description is written through the transaction-bound registry,
                // alongside the other writes of this save.
                DBRegistry registry = DBRegistry.Create(dbSetting);
                ARDepositDescriptionID id = new ARDepositDescriptionID();
                id.NewValue = masterRow["Description"].ToString();
                registry.SetValue(id);
                // Postings run before the tables are stored, so values they write into the copy
                // reach the database with the rows. The audit event type is worked out from the
                // master row before the saves, while the row still carries its pending changes.
                this.PostToCashBook(dataSet, dbSetting, userID);
                this.PostTaxTrans(dataSet, dbSetting);
                this.PostToBankTrans(dataSet, dbSetting);
                this.PostForfeitedTransaction(dataSet, dbSetting, userID, true);
                this.PostAuditLog(dataSet, dbSetting, DocumentHelper.DetermineEventType(masterRow));
                // Master first, then detail and refund, each with its own save query.
                dbSetting.SimpleSaveDataSet(dataSet, MasterTableName, SaveMasterDataSQL);
                dbSetting.SimpleSaveDataSet(dataSet, DetailTableName, SaveDetailDataSQL);
                dbSetting.SimpleSaveDataSet(dataSet, RefundTableName, SaveRefundDataSQL);
                // The temporary copy of this document is removed inside the same transaction, just
                // before Commit.
                TempDocument.Delete(dbSetting, Convert.ToInt64(masterRow["DocKey"]));
                dbSetting.Commit();
            }
            catch (SqlException exception)
            {
                DataError.HandleSqlException(exception);
            }
            finally
            {
                // Runs on every path, committed or not, so the counter is not left off and the
                // transaction is ended.
                TransactionControl.EnableTransactionCounter();
                dbSetting.EndTransaction();
            }
            // The saved copy, with the keys the postings wrote, is merged back and the new
            // numbers are copied to the caller's deposit only after the commit, so a failed save
            // leaves "<<New>>" in place for a retry.
            deposit.ARDepositDataSet.Merge(dataSet);
            if (isNewDocNo)
            {
                deposit.DocNo = newDocNo;
            }
            if (isNewRefundDocNo)
            {
                deposit.RefundDocNo = refundDocNo;
            }
            // After the merge, AcceptChanges marks the caller's rows unchanged, so a later save
            // starts from these values.
            deposit.ARDepositDataSet.AcceptChanges();
            TransactionControl.IncTransactionCount(base.myDBSetting);
            // masterRow belongs to the saved copy, so ProjDesc and DeptDesc are added to the
            // copy's master table, which is what UpdateAllMaster receives; the caller's dataset
            // was merged earlier and gets none of these columns here. Each description comes from
            // its own lookup, and a DBNull project or department leaves the description unset.
            if (masterRow.Table.Columns.Contains("ProjNo"))
            {
                if (!masterRow.Table.Columns.Contains("ProjDesc"))
                {
                    masterRow.Table.Columns.Add("ProjDesc");
                }
                if ((masterRow["ProjNo"] != null) && (masterRow["ProjNo"] != DBNull.Value))
                {
                    masterRow["ProjDesc"] = this.GetProjDesc(masterRow["ProjNo"].ToString());
                }
            }
            if (masterRow.Table.Columns.Contains("DeptNo"))
            {
                if (!masterRow.Table.Columns.Contains("DeptDesc"))
                {
                    masterRow.Table.Columns.Add("DeptDesc");
                }
                if ((masterRow["DeptNo"] != null) && (masterRow["DeptNo"] != DBNull.Value))
                {
                    masterRow["DeptDesc"] = this.GetDeptDesc(masterRow["DeptNo"].ToString());
                }
            }
            // WinForms controls may only be touched on the thread that created them, so when this
            // runs on another thread the list update is marshalled with Control.Invoke, which
            // waits until it finishes.
            if ((base.myFormOwner != null) && base.myFormOwner.InvokeRequired)
            {
                base.myFormOwner.Invoke(new OnUpdateAllMasterDelegate(this.UpdateAllMaster), new object[] { dataSet.Tables[MasterTableName] });
            }
            else
            {
                base.UpdateAllMaster(dataSet.Tables[MasterTableName]);
            }
            // AfterSave receives the caller's deposit, now holding the merged rows and the new
            // numbers, not the copy.
            ARDepositEventArgs afterSaveArgs = new ARDepositEventArgs(deposit);
            deposit.ScriptObject.RunMethod("AfterSave", new Type[] { afterSaveArgs.GetType() }, new object[] { afterSaveArgs });
        }

        /// <summary>
        /// The checks that can refuse the delete run before the transaction opens: an active GST
        /// journal throws AppException, and a declined tax-change confirmation throws
        /// AbortException, in both cases before any row is touched.
        /// </summary>
        protected override void DeleteData(long docKey)
        {
            if (IsGSTOnPayment(docKey))
            {
                throw new AppException(Localizer.GetString((Enum)ARAPStringId.ErrorMessage_UnableDeleteCauseGSTOnPayment));
            }

            // The tax rows the delete would remove for the deposit and for its refund are
            // previewed and merged into one audit; the confirmation is asked for only when that
            // audit has detail rows.
            TaxTransAudit removedDepositTaxTransAudit = GetRemovedDepositTaxTrans(docKey, this.myDBSetting).GetTaxTransAudit();
            TaxTransAudit removedDepositRefundTaxTransAudit = GetRemovedDepositRefundTaxTrans(docKey, this.myDBSetting).GetTaxTransAudit();
            TaxTransAudit taxTransAudit = TaxTransCommand.Create(myDBSetting).MergeTaxTransAudit(removedDepositTaxTransAudit, removedDepositRefundTaxTransAudit);
            DataTable taxUIDataTable = taxTransAudit.TaxTransAuditDtlTable;
            TaxTransSeverity severity = taxTransAudit.TaxTransSeverity;

            if (taxUIDataTable != null && taxUIDataTable.Rows.Count > 0)
            {
                if (!DoConfirmChangeTaxTransFormEvent(taxUIDataTable, severity))
                {
                    throw new AbortException();
                }
            }

            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                // The document is reloaded through myDBSetting rather than the transaction; its
                // master row supplies the date, the cash book keys and the DocKey for the
                // removals.
                DataSet ds = LoadData(docKey);
                // With no master row the postings are skipped, but the three DELETE statements
                // still run for the key.
                if (ds.Tables[MasterTableName].Rows.Count > 0)
                {
                    DateTime docDate = Convert.ToDateTime(ds.Tables[MasterTableName].Rows[0]["DocDate"]);
                    myFiscalYear.CheckTransactionDate(docDate, "ARDeposit", dbSetting);
                    // Two cash book keys are read, one for the deposit and one for its refund, and
                    // passed together to RemoveFromCashBook.
                    long cbkey = Convert.ToInt64(ds.Tables[MasterTableName].Rows[0]["CBKey"]);
                    long refundcbkey = Convert.ToInt64(ds.Tables[MasterTableName].Rows[0]["RefundCBKey"]);
                    // Trash and audit entries are written while the loaded dataset still describes
                    // the document; cash book, tax, bank and forfeited postings are removed after
                    // them.
                    this.PostGLTrxIDTrash(ds, dbSetting);
                    this.PostAuditLog(ds, dbSetting, CYDETOR.TelroNex.Common.AuditTrail.EventType.DocumentDelete);
                    this.RemoveFromCashBook(dbSetting, cbkey, refundcbkey);
                    this.RemoveFromTaxTrans(docKey, dbSetting);
                    this.RemoveFromBankTrans(docKey, dbSetting);
                    RemoveForfeitedTransaction(dbSetting, Convert.ToInt64(ds.Tables[MasterTableName].Rows[0]["DocKey"]));
                }
                // Each table is cleared by the same @DocKey parameter inside the transaction.
                dbSetting.ExecuteNonQuery(DeleteMasterDataSQL, new SqlParameter("@DocKey", docKey));
                dbSetting.ExecuteNonQuery(DeleteDetailDataSQL, new SqlParameter("@DocKey", docKey));
                dbSetting.ExecuteNonQuery(DeleteRefundDataSQL, new SqlParameter("@DocKey", docKey));
                dbSetting.Commit();
            }
            catch (SqlException exception)
            {
                DataError.HandleSqlException(exception);
            }
            finally
            {
                dbSetting.EndTransaction();
            }
            // Same marshalling as after a save: the document leaves the master list on the UI
            // thread.
            if ((base.myFormOwner != null) && base.myFormOwner.InvokeRequired)
            {
                base.myFormOwner.Invoke(new OnDeleteAllMasterDelegate(this.DeleteAllMaster), new object[] { docKey });
            }
            else
            {
                base.DeleteAllMaster(docKey);
            }
        }

        /// <summary>
        /// Runs on its own connection, outside any transaction. Returns the first row found for the
        /// account, or null when none matches. After DataError.HandleSqlException the exception is
        /// rethrown, so a failed query reaches the caller as an exception.
        /// </summary>
        internal override DataRow LoadDebtorDetailData(string accNo)
        {
            SqlConnection connection = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                connection.Open();
                SqlCommand selectCommand = new SqlCommand(LoadDebtorDetailDataSQL, connection);
                selectCommand.CommandTimeout = myDBSetting.CommandTimeOut;
                selectCommand.Parameters.AddWithValue("@AccNo", accNo);
                SqlDataAdapter adapter = new SqlDataAdapter(selectCommand);
                DataTable table = new DataTable();
                adapter.Fill(table);
                if (table.Rows.Count > 0)
                {
                    return table.Rows[0];
                }
                return null;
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
        /// Rewrites the caller's column list, builds any Project and Dept joins it needs, and
        /// refills the shared master list with the user filter applied.
        /// </summary>
        public override int InquireAllMaster(string columnSQL)
        {
            SqlConnection connection = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                string joinSQL = "";
                // Names are qualified because the Project and Dept joins also carry Description,
                // ProjNo and DeptNo. Order matters: Description is qualified before ProjDesc and
                // DeptDesc become Project.Description and Dept.Description, so those are not
                // rewritten again. Example: "DocNo,Description,ProjDesc" becomes
                // "DocNo,ARDeposit.Description,Project.Description AS ProjDesc" plus a Project
                // join.
                columnSQL = columnSQL.Replace("Description", "ARDeposit.Description");
                columnSQL = columnSQL.Replace("ProjNo", "ARDeposit.ProjNo");
                columnSQL = columnSQL.Replace("DeptNo", "ARDeposit.DeptNo");
                if (columnSQL.Contains("ProjDesc"))
                {
                    joinSQL = joinSQL + " Left Outer Join Project On ARDeposit.ProjNo=Project.ProjNo";
                    columnSQL = columnSQL.Replace("ProjDesc", "Project.Description AS ProjDesc");
                }
                if (columnSQL.Contains("DeptDesc"))
                {
                    joinSQL = joinSQL + " Left Outer Join Dept On ARDeposit.DeptNo=Dept.DeptNo";
                    columnSQL = columnSQL.Replace("DeptDesc", "Dept.Description AS DeptDesc");
                }

                connection.Open();
                string strFilteredBy = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "ARDeposit", "WHERE");
                // The column list fills the {0} slot of LoadAllMasterDataSQL; the joins and then
                // the user filter are appended in that order.
                SqlDataAdapter adapter = new SqlDataAdapter(new SqlCommand(string.Format(LoadAllMasterDataSQL, columnSQL) + joinSQL + strFilteredBy, connection) { CommandTimeout = myGeneralSetting.SearchCommandTimeout });
                // The shared list is cleared and refilled; DocKey becomes its key only on the
                // first fill, and the row count is returned.
                myDataTableAllMaster.Clear();
                adapter.Fill(myDataTableAllMaster);
                if (myDataTableAllMaster.PrimaryKey.Length == 0)
                {
                    myDataTableAllMaster.PrimaryKey = new DataColumn[] { myDataTableAllMaster.Columns["DocKey"] };
                }
                return myDataTableAllMaster.Rows.Count;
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

        public override int SearchMaster(SearchCriteria criteria, string columnSQL, DataTable resultTable, string MultiSelectColumnName)
        {
            SqlConnection connection = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                connection.Open();
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = connection;
                cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                string strSQL = criteria.BuildSQL(cmd);
                // Criteria text that contains "B." selects LoadSearchMasterDataSQL, which is
                // extended with AND. Otherwise LoadSearchMasterDataOnlySQL is used, and the
                // criteria open with WHERE only when there is no user filter. Example: no user
                // filter and criteria X give "... WHERE (X)"; with a user filter they give "...
                // AND (X)".
                if (strSQL.IndexOf("B.") >= 0)
                {
                    string strFilteredBy = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "A", "AND");
                    cmd.CommandText = string.Format(LoadSearchMasterDataSQL, columnSQL) + strFilteredBy;
                    if (strSQL.Length > 0)
                        cmd.CommandText += " AND (" + strSQL + ")";
                }
                else
                {
                    string strFilteredBy = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "A", "WHERE");
                    cmd.CommandText = string.Format(LoadSearchMasterDataOnlySQL, columnSQL) + strFilteredBy;
                    if (strSQL.Length > 0)
                        cmd.CommandText += (strFilteredBy.Length > 0 ? " AND (" : " WHERE (") + strSQL + ")";
                }

                SqlDataAdapter adapter = new SqlDataAdapter(cmd);

                long[] selectItem = null;

                // With KeepSearchResult the table is not cleared: DocKeys of ticked rows are saved
                // first, the new results are filled into the keyed table, and the saved keys are
                // ticked again, skipping keys no longer returned. Without it the table is cleared
                // and all ticks are lost.
                if (!criteria.KeepSearchResult)
                {
                    resultTable.Clear();
                }
                else if (MultiSelectColumnName.Length > 0 && resultTable.Rows.Count > 0 && resultTable.Columns[MultiSelectColumnName] != null)
                {
                    DataRow[] rows = resultTable.Select(string.Format("{0} = true", MultiSelectColumnName));
                    selectItem = new long[rows.Length];
                    for (int j = 0; j < rows.Length; j++)
                    {
                        selectItem[j] = Convert.ToInt64(rows[j]["DocKey"]);
                    }
                }

                adapter.Fill(resultTable);
                // DocKey becomes the key on first use; Rows.Find below needs it, and with a key
                // Fill updates matching rows instead of adding duplicates.
                if (resultTable.PrimaryKey.Length == 0)
                {
                    resultTable.PrimaryKey = new DataColumn[] { resultTable.Columns["DocKey"] };
                }

                if (selectItem != null)
                {
                    foreach (long docKey in selectItem)
                    {
                        DataRow row = resultTable.Rows.Find(docKey);
                        if (row != null)
                            row[MultiSelectColumnName] = true;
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
        /// Opens its own transaction for one lookup by project number; when no project matches, the
        /// result stays an empty string.
        /// </summary>
        public override string GetProjDesc(string projNo)
        {
            string descriptionOfProj = string.Empty;
            DBSetting dbSetting = this.myDBSetting.StartTransaction();
            try
            {
                object description = dbSetting.ExecuteScalar("SELECT Description FROM Project WHERE ProjNo=?", new object[] { projNo });
                if (description != null)
                {
                    descriptionOfProj = description.ToString();
                }
            }
            catch (SqlException exception)
            {
                DataError.HandleSqlException(exception);
            }
            finally
            {
                dbSetting.EndTransaction();
            }
            return descriptionOfProj;
        }
        /// <summary>
        /// Works as GetProjDesc does, against the Dept table.
        /// </summary>
        public override string GetDeptDesc(string deptNo)
        {
            string descriptionOfDept = string.Empty;
            DBSetting dbSetting = this.myDBSetting.StartTransaction();
            try
            {
                object description = dbSetting.ExecuteScalar("SELECT Description FROM Dept WHERE DeptNo=?", new object[] { deptNo });
                if (description != null)
                {
                    descriptionOfDept = description.ToString();
                }
            }
            catch (SqlException exception)
            {
                DataError.HandleSqlException(exception);
            }
            finally
            {
                dbSetting.EndTransaction();
            }
            return descriptionOfDept;
        }

        /// <summary>
        /// Fills the master and detail tables from the design-report queries on one connection,
        /// with no user or agent filter.
        /// </summary>
        protected override DataSet LoadDesignReportData()
        {
            SqlConnection connection = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                DataSet dataSet = new DataSet();
                    connection.Open();
                SqlCommand cmdMaster = new SqlCommand(LoadDesignReportMasterDataSQL, connection);
                    cmdMaster.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                    SqlDataAdapter adapterMaster = new SqlDataAdapter(cmdMaster);
                    adapterMaster.Fill(dataSet, MasterTableName);

                    SqlCommand cmdDetail = new SqlCommand(LoadDesignReportDetailDataSQL, connection);
                cmdMaster.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                SqlDataAdapter adapterDetail = new SqlDataAdapter(cmdDetail);
                    adapterDetail.Fill(dataSet, DetailTableName);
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
        /// Builds the listing WHERE text from six filters with MatchAll set to true, then adds a
        /// cancelled-state condition. Example: no filters with NotCancelledOnly give "
        /// ARDeposit.Cancelled = 'F' "; a debtor filter with CancelledOnly gives the filter text
        /// followed by " And ARDeposit.Cancelled = 'T' ". Any other option adds nothing.
        /// </summary>
        protected string GetWhereSQL(ARDepositReportingCriteria reportingCriteria, SqlCommand cmd)
        {
            string result = "";
            SearchCriteria criteria = new SearchCriteria();
            criteria.AddFilter(reportingCriteria.AgentFilter);
            criteria.AddFilter(reportingCriteria.CurrencyFilter);
            criteria.AddFilter(reportingCriteria.DebtorFilter);
            criteria.AddFilter(reportingCriteria.DocumentFilter);
            criteria.AddFilter(reportingCriteria.AreaFilter);
            criteria.AddFilter(reportingCriteria.DebtorTypeFilter);
            criteria.MatchAll = true;
            string strSQL = criteria.BuildSQL(cmd);
            if (strSQL.Length > 0)
                result = strSQL;
            if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.NotCancelledOnly)
            {
                if (result.Length > 0)
                    result += " And ARDeposit.Cancelled = 'F' ";
                else
                    result = " ARDeposit.Cancelled = 'F' ";
            }
            else if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.CancelledOnly)
            {
                if (result.Length > 0)
                    result += " And ARDeposit.Cancelled = 'T' ";
                else
                    result = " ARDeposit.Cancelled = 'T' ";
            }
            return result;
        }
        public override void BasicSearch(ARDepositCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
            string[] columns = columnName.Split(',');
            columnName = string.Empty;
            foreach (string eachColumn in columns)
            {
                // Replacing each name with itself plus a prefix amounts to prefixing it. Example:
                // "DocNo,DocDate" becomes "ARDeposit.DocNo,ARDeposit.DocDate," and the trailing
                // comma is cut below.
                columnName += eachColumn.Replace(eachColumn, "ARDeposit." + eachColumn + ",");
            }
            if (columnName.EndsWith(","))
                columnName = columnName.Remove(columnName.Length - 1, 1);
            columnName = columnName.Trim();
            SqlConnection connection = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                cmd.Connection = connection;
                // MatchAll is set to false on the caller's criteria object, so its filters are not
                // all required here, and the setting stays changed after the call.
                criteria.MatchAll = false;
                string strSQL = criteria.BuildSQL(cmd);
                string strInSQL = string.Empty;

                string strWhereFilter = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "Debtor.SalesAgent");
                // Without criteria the query ends in Where (1=1), so the sales-agent condition can
                // still be appended with AND; BasicSearchSQL must likewise end in a condition that
                // AND can extend.
                if (strSQL == string.Empty)
                    strInSQL = string.Format("Select DISTINCT {0}, ARDeposit.DocKey From ARDeposit LEFT OUTER JOIN Debtor ON (ARDeposit.DebtorCode=Debtor.AccNo) Where (1=1)", columnName);
                else
                    strInSQL = string.Format(BasicSearchSQL, columnName, strSQL);

                if (strWhereFilter != string.Empty)
                {
                    strInSQL += " AND " + strWhereFilter;
                }
                cmd.CommandText = strInSQL;
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);

                long[] selectItem = null;
                // Same keep-and-retick handling as SearchMaster.
                if (!criteria.KeepSearchResult)
                {
                    resultDataTable.Clear();
                }
                else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                {
                    DataRow[] rows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
                    selectItem = new long[rows.Length];
                    for (int j = 0; j < rows.Length; j++)
                    {
                        selectItem[j] = Convert.ToInt64(rows[j]["DocKey"]);
                    }
                }



                // The connection opens only here, once the SQL and the saved ticks are ready.
                connection.Open();
                adapter.Fill(resultDataTable);
                if (resultDataTable.PrimaryKey.Length == 0)
                {
                    resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };
                }

                if (selectItem != null)
                {
                    foreach (long docKey in selectItem)
                    {
                        DataRow row = resultDataTable.Rows.Find(docKey);
                        if (row != null)
                            row[checkEditColumnName] = true;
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
        /// Uses the WHERE text from GetWhereSQL, then adds the sales-agent filter, the user filter
        /// and the date range, each joined with AND. Example: a FromDate and ToDate spanning one
        /// month select deposits whose DocDate falls inside it, both ends included.
        /// </summary>
        public override void DocumentListingBasicSearch(ARDepositReportingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
            string[] columns = columnName.Split(',');
            columnName = string.Empty;
            foreach (string eachColumn in columns)
            {
                columnName += eachColumn.Replace(eachColumn, "ARDeposit." + eachColumn + ",");
            }
            if (columnName.EndsWith(","))
                columnName = columnName.Remove(columnName.Length - 1, 1);
            columnName = columnName.Trim();

            string strInSQL = string.Empty;

            SqlConnection connection = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                cmd.Connection = connection;
                string strSQL = GetWhereSQL(criteria, cmd);
                if (strSQL == string.Empty)
                    strInSQL = string.Format("SELECT {0}, ARDeposit.DocKey From ARDeposit LEFT OUTER JOIN Debtor ON (ARDeposit.DebtorCode=Debtor.AccNo) WHERE (1=1)", columnName);
                else
                    strInSQL = string.Format(DocumentStyleReportingBasicSearchSQL, columnName, strSQL);

                string strWhereFilter = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "Debtor.SalesAgent");
                if (strWhereFilter != string.Empty)
                {
                    strInSQL += " AND " + strWhereFilter;
                }
                string strSQLFilteredByUser = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "ARDeposit");
                if (strSQLFilteredByUser.Length > 0)
                {
                    strInSQL += " AND " + strSQLFilteredByUser;
                }

                strInSQL += " AND DocDate >= @FromDate";
                strInSQL += " AND DocDate <= @EndDate";

                cmd.CommandText = strInSQL;
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);

                long[] selectItem = null;
                // KeepSearchResult is read through the SearchCriteria base of the reporting
                // criteria.
                if (!((SearchCriteria)criteria).KeepSearchResult)
                {
                    resultDataTable.Clear();
                }
                else if (checkEditColumnName.Length > 0)
                {
                    if (resultDataTable == null || resultDataTable.Rows.Count > 0)
                    {
                        DataRow[] rows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
                        selectItem = new long[rows.Length];
                        for (int j = 0; j < rows.Length; j++)
                        {
                            selectItem[j] = Convert.ToInt64(rows[j]["DocKey"]);
                        }
                    }
                }

                connection.Open();
                // These values bind the @FromDate and @EndDate placeholders appended to the SQL
                // above.
                cmd.Parameters.AddWithValue("@FromDate", criteria.FromDate);
                cmd.Parameters.AddWithValue("@EndDate", criteria.ToDate);
                adapter.Fill(resultDataTable);
                if (resultDataTable.PrimaryKey.Length == 0)
                {
                    resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };
                }

                // Sorting changes only DefaultView, so controls bound to the view show DocNo or
                // DocDate order while the rows keep their fill order.
                if (criteria.SortBy == ListingSortByOption.ByDocNo)
                    resultDataTable.DefaultView.Sort = "DocNo";
                else resultDataTable.DefaultView.Sort = "DocDate";

                if (selectItem != null)
                {
                    foreach (long docKey in selectItem)
                    {
                        DataRow row = resultDataTable.Rows.Find(docKey);
                        if (row != null)
                            row[checkEditColumnName] = true;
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
        
        public override void AdvanceSearch(AdvancedARDepositCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
            string[] columns = columnName.Split(',');
            columnName = string.Empty;
            foreach (string eachColumn in columns)
            {
                // Prefixes each name with alias A, so "DocNo,DocDate" becomes "A.DocNo,A.DocDate".
                columnName += eachColumn.Replace(eachColumn, "A." + eachColumn + ",");
            }
            if (columnName.EndsWith(","))
                columnName = columnName.Remove(columnName.Length - 1, 1);
            columnName = columnName.Trim();
            string strInSQL = string.Empty;
            SqlConnection connection = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                cmd.Connection = connection;
                string strSQL = criteria.BuildSQL(cmd);

                // The criteria are applied in a subquery that also joins ARDepositDTL as B, and
                // the outer query keeps deposits whose DocKey is IN its result, so a deposit
                // matching on several detail rows still appears once. Without criteria the
                // subquery returns every deposit.
                if (strSQL != string.Empty)
                    strInSQL = string.Format("Select {0} From ARDeposit A LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) where A.DocKey IN (SELECT A.DocKey FROM ARDeposit A LEFT OUTER JOIN ARDepositDTL B ON (B.DocKey = A.DocKey) LEFT OUTER JOIN Debtor ON (A.DebtorCode = Debtor.AccNo) WHERE {1}) ", columnName, strSQL);
                else
                    strInSQL = string.Format("Select {0} From ARDeposit A LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) where A.DocKey IN (SELECT A.DocKey FROM ARDeposit A LEFT OUTER JOIN ARDepositDTL B ON (B.DocKey = A.DocKey) LEFT OUTER JOIN Debtor ON (A.DebtorCode = Debtor.AccNo)) ", columnName);

                // Appended after the IN clause with AND; the user filter follows, built for alias
                // A.
                string strWhereFilter = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "Debtor.SalesAgent");
                if (strWhereFilter != string.Empty)
                {
                    strInSQL += " AND " + strWhereFilter;
                }

                string strSQLFilteredByUser = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "A");
                if (strSQLFilteredByUser.Length > 0)
                {
                    strInSQL += " AND " + strSQLFilteredByUser;
                }

                cmd.CommandText = strInSQL;
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);

                long[] selectItem = null;
                if (!criteria.KeepSearchResult)
                {
                    resultDataTable.Clear();
                }
                else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                {
                    DataRow[] rows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
                    selectItem = new long[rows.Length];
                    for (int j = 0; j < rows.Length; j++)
                    {
                        selectItem[j] = Convert.ToInt64(rows[j]["DocKey"]);
                    }
                }

                connection.Open();
                adapter.Fill(resultDataTable);
                if (resultDataTable.PrimaryKey.Length == 0)
                {
                    resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };
                }

                if (selectItem != null)
                {
                    foreach (long docKey in selectItem)
                    {
                        DataRow row = resultDataTable.Rows.Find(docKey);
                        if (row != null)
                            row[checkEditColumnName] = true;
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
        /// One command and adapter are reused, with CommandText changed before each Fill, so all
        /// six result sets come over one open connection. The GL detail, refund, forfeited and
        /// summary queries must return the debit and credit columns that RearrangeDebitAndCredit
        /// reads.
        /// </summary>
        private DataSet LoadListingReportData(string sqlMaster, string sqlDetail, string sqlGLDetail, string sqlRefundGLDetail, string sqlForfeitedGLDetail, string sqlGLSummary)
        {
            SqlConnection connection = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                DataSet result = new DataSet();

                connection.Open();
                SqlCommand cmd = new SqlCommand(sqlMaster, connection);
                cmd.CommandTimeout = myGeneralSetting.CommandTimeout;
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                adapter.Fill(result, MasterTableName);

                cmd.CommandText = sqlDetail;
                adapter.Fill(result, DetailTableName);

                cmd.CommandText = sqlGLDetail;
                adapter.Fill(result, GLDetailTableName);

                cmd.CommandText = sqlRefundGLDetail;
                adapter.Fill(result, RefundGLDetailTableName);

                cmd.CommandText = sqlForfeitedGLDetail;
                adapter.Fill(result, ForfeitedGLDetailTableName);

                cmd.CommandText = sqlGLSummary;
                adapter.Fill(result, GLSummaryTableName);

                // With ShowControlAccount set, the summary table goes through
                // ChangeToControlAccount before debits and credits are netted.
                if (myCriteria != null && myCriteria.ShowControlAccount)
                {
                    JournalOfTransactionHelper jeHelper = new JournalOfTransactionHelper(myDBSetting);
                    jeHelper.ChangeToControlAccount(result.Tables[GLSummaryTableName]);
                }
                RearrangeDebitAndCredit(result);

                return result;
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

        protected override DataSet LoadDocumentListingReportDesignerData()
        {

            // Without criteria, description, project and department are all shown. Either way the
            // sample covers the first 100 DocKeys of vARDeposit, passed as a subquery; the "RS",
            // "RU" and "RT" queries fill the GL detail, refund and forfeited tables in that order.
            if (myCriteria == null)
            {
                return LoadListingReportData(
                    LoadDesignDocumentListingReportMasterDataSQL,
                    LoadDesignDocumentListingReportDetailDataSQL,
                    JournalOfTransactionHelper.GetDetailSQL(true, true, true, "RS", "SELECT TOP 100 DocKey FROM vARDeposit ORDER BY DocKey"),
                    JournalOfTransactionHelper.GetDetailSQL(true, true, true, "RU", "SELECT TOP 100 DocKey FROM vARDeposit ORDER BY DocKey"),
                    JournalOfTransactionHelper.GetDetailSQL(true, true, true, "RT", "SELECT TOP 100 DocKey FROM vARDeposit ORDER BY DocKey"),
                    JournalOfTransactionHelper.GetSummarySQL("", "SELECT TOP 100 DocKey FROM vARDeposit ORDER BY DocKey"));
            }
            else
            {
                return LoadListingReportData(
                    LoadDesignDocumentListingReportMasterDataSQL,
                    LoadDesignDocumentListingReportDetailDataSQL,
                    JournalOfTransactionHelper.GetDetailSQL(myCriteria.IsShowTransactionDescription, myCriteria.IsShowProject, myCriteria.IsShowDepartment, "RS", "SELECT TOP 100 DocKey FROM vARDeposit ORDER BY DocKey"),
                    JournalOfTransactionHelper.GetDetailSQL(myCriteria.IsShowTransactionDescription, myCriteria.IsShowProject, myCriteria.IsShowDepartment, "RU", "SELECT TOP 100 DocKey FROM vARDeposit ORDER BY DocKey"),
                    JournalOfTransactionHelper.GetDetailSQL(myCriteria.IsShowTransactionDescription, myCriteria.IsShowProject, myCriteria.IsShowDepartment, "RT", "SELECT TOP 100 DocKey FROM vARDeposit ORDER BY DocKey"),
                    JournalOfTransactionHelper.GetSummarySQL("", "SELECT TOP 100 DocKey FROM vARDeposit ORDER BY DocKey"));
            }
        }

        protected override DataSet LoadDocumentListingReportData(string docKeys)
        {
                    
            // docKeys is text formatted straight into the master and detail queries and handed to
            // the journal helpers; it is a single key from LoadReportData and a subquery from the
            // designer load.
            string sqlMaster = string.Format(LoadDocumentListingReportMasterDataSQL, docKeys);
            string sqlDetail = string.Format(LoadDocumentListingReportDetailDataSQL, docKeys);
            string sqlGLDetail;
            string sqlRefundGLDetail;
            string sqlForfeitedGLDetail;
            if (myCriteria != null)
            {
                sqlGLDetail = JournalOfTransactionHelper.GetDetailSQL(myCriteria.IsShowTransactionDescription, myCriteria.IsShowProject, myCriteria.IsShowDepartment, "RS", docKeys);
                sqlRefundGLDetail = JournalOfTransactionHelper.GetDetailSQL(myCriteria.IsShowTransactionDescription, myCriteria.IsShowProject, myCriteria.IsShowDepartment, "RU", docKeys);
                sqlForfeitedGLDetail = JournalOfTransactionHelper.GetDetailSQL(myCriteria.IsShowTransactionDescription, myCriteria.IsShowProject, myCriteria.IsShowDepartment, "RT", docKeys);
            }
            else
            {
                sqlGLDetail = JournalOfTransactionHelper.GetDetailSQL(true, true, true, "RS", docKeys);
                sqlRefundGLDetail = JournalOfTransactionHelper.GetDetailSQL(true, true, true, "RU", docKeys);
                sqlForfeitedGLDetail = JournalOfTransactionHelper.GetDetailSQL(true, true, true, "RT", docKeys);
            }
            string sqlGLSummary = JournalOfTransactionHelper.GetSummarySQL("", docKeys);

            return LoadListingReportData(sqlMaster, sqlDetail, sqlGLDetail, sqlRefundGLDetail, sqlForfeitedGLDetail, sqlGLSummary);

        }

        /// <summary>
        /// A single document prints through the listing path: DocKey 1234 is passed as the text
        /// "1234".
        /// </summary>
        protected override DataSet LoadReportData(long docKey)
        {
            return LoadDocumentListingReportData(docKey.ToString());
        }

        /// <summary>
        /// Nets a debit and credit pair onto one side. Example: DR 150 and CR 40 give DR 110 with
        /// CR DBNull; DR 40 and CR 150 give CR 110 with DR DBNull; equal values leave both DBNull.
        /// </summary>
        private void RearrangeDebitAndCreditRow(DataRow r, string drColName, string crColName)
        {
            decimal dr = Convert.ToDecimal(r[drColName]);
            decimal cr = Convert.ToDecimal(r[crColName]);
            decimal total = dr - cr;
            if (total > 0)
            {
                r[drColName] = total;
                r[crColName] = DBNull.Value;
            }
            else if (total < 0)
            {
                r[drColName] = DBNull.Value;
                r[crColName] = -total;
            }
            else
            {
                r[drColName] = DBNull.Value;
                r[crColName] = DBNull.Value;
            }
        }

        /// <summary>
        /// GL detail, refund and forfeited rows are netted in their original, home and plain
        /// columns, while summary rows carry only home columns. EndEdit closes each row's edit once
        /// its pairs are done.
        /// </summary>
        private void RearrangeDebitAndCredit(DataSet ds)
        {
            foreach (DataRow r in ds.Tables[GLDetailTableName].Rows)
            {
                RearrangeDebitAndCreditRow(r, "OrgDR", "OrgCR");
                RearrangeDebitAndCreditRow(r, "HomeDR", "HomeCR");
                RearrangeDebitAndCreditRow(r, "DR", "CR");
                r.EndEdit();
            }

            foreach (DataRow r in ds.Tables[GLSummaryTableName].Rows)
            {
                RearrangeDebitAndCreditRow(r, "HomeDR", "HomeCR");
                r.EndEdit();
            }

            foreach (DataRow r in ds.Tables[RefundGLDetailTableName].Rows)
            {
                RearrangeDebitAndCreditRow(r, "OrgDR", "OrgCR");
                RearrangeDebitAndCreditRow(r, "HomeDR", "HomeCR");
                RearrangeDebitAndCreditRow(r, "DR", "CR");
                r.EndEdit();
            }

            foreach (DataRow r in ds.Tables[ForfeitedGLDetailTableName].Rows)
            {
                RearrangeDebitAndCreditRow(r, "OrgDR", "OrgCR");
                RearrangeDebitAndCreditRow(r, "HomeDR", "HomeCR");
                RearrangeDebitAndCreditRow(r, "DR", "CR");
                r.EndEdit();
            }
        }

        /// <summary>
        /// Returns false only for a debtor whose IsActive is "F"; a missing master row, an unknown
        /// debtor or any other value passes. The check runs for a new deposit or a changed
        /// DebtorCode, so an unchanged deposit of a now-inactive debtor can still be saved. The New
        /// test comes first, so the Original version is read only for deposits that are not new.
        /// </summary>
        private bool CheckInactiveAccNo(ARDeposit deposit)
        {
            if (deposit.MasterRow != null)
            {
                if (deposit.Action == ARDepositAction.New || // if New Deposit create 
                       !deposit.MasterRow["DebtorCode", DataRowVersion.Original].Equals(deposit.MasterRow["DebtorCode", DataRowVersion.Current])
                       )
                {
                    object isActiveBankAccount = myDBSetting.ExecuteScalar("Select IsActive From Debtor Where AccNo=?", deposit.DebtorCode);
                    if (isActiveBankAccount != null)
                    {
                        if (isActiveBankAccount.ToString() == "F")
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Any non-cancelled JE row with this DocKey counts; COUNT(*) comes back as an int, so the
        /// cast unboxes it.
        /// </summary>
        public override bool HasGSTPayments(long jeDocKey)
        {
            return (int)myDBSetting.ExecuteScalar("Select Count(*) From JE Where DocKey = ? AND Cancelled = 'F'", jeDocKey) > 0;
        }

        /// <summary>
        /// Builds an eight-column table and fills it from four queries in one transaction, three
        /// tagged "RS" and one "RP". AcceptChanges marks the rows unchanged. The final null is
        /// returned only when a SqlException was handled here without being rethrown.
        /// </summary>
        public override DataTable LoadReverseGSTPayments(long docKey)
        {
            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                DataTable result = new DataTable("AppliedPayments");
                result.Columns.Add("AppliedDocType", typeof(string));
                result.Columns.Add("AppliedDocNo", typeof(string));
                result.Columns.Add("AppliedDocDate", typeof(DateTime));
                result.Columns.Add("PaymentAmt", typeof(decimal));
                result.Columns.Add("Status", typeof(string));
                result.Columns.Add("AppliedDocKey", typeof(long));
                result.Columns.Add("ReverseGSTPaymentDocKey", typeof(long));
                result.Columns.Add("ReverseGSTPaymentDocNo", typeof(string));

                FillReverseGSTPaymentRecord(result, "RS", LOADREVERSEGSTPAYMENTWITHRCHQ_SQL, docKey, dbSetting);
                FillReverseGSTPaymentRecord(result, "RS", LOADREVERSEGSTPAYMENTWITHREFUND_SQL, docKey, dbSetting);
                FillReverseGSTPaymentRecord(result, "RS", LOADREVERSEGSTPAYMENTWITHREFUNDRCHQ_SQL, docKey, dbSetting);
                FillReverseGSTPaymentRecord(result, "RP", LOADREVERSEGSTPAYMENTWITHPAYMENT_SQL, docKey, dbSetting);
                dbSetting.Commit();
                result.AcceptChanges();
                return result;
            }
            catch (SqlException exception)
            {
                DataError.HandleSqlException(exception);
            }
            finally
            {
                dbSetting.EndTransaction();
            }
            return null;
        }

        /// <summary>
        /// Copies by position: the query's first seven columns go to output columns 1 to 7, after
        /// docType in column 0, so every query must return AppliedDocNo, AppliedDocDate,
        /// PaymentAmt, Status, AppliedDocKey, ReverseGSTPaymentDocKey and ReverseGSTPaymentDocNo in
        /// that order.
        /// </summary>
        private void FillReverseGSTPaymentRecord(DataTable output, string docType, string sql, long docKey, DBSetting dbSetting)
        {
            DataTable reversedPayment = new DataTable();
            SqlCommand cmd = dbSetting.CreateCommand(sql);
            cmd.Parameters.AddWithValue("@DocKey", docKey);

            SqlDataAdapter adapter = new SqlDataAdapter(cmd);
            adapter.Fill(reversedPayment);
            foreach (DataRow record in reversedPayment.Rows)
            {
                DataRow newRecord = output.NewRow();
                newRecord[0] = docType;
                newRecord[1] = record[0];
                newRecord[2] = record[1];
                newRecord[3] = record[2];
                newRecord[4] = record[3];
                newRecord[5] = record[4];
                newRecord[6] = record[5];
                newRecord[7] = record[6];
                output.Rows.Add(newRecord);
            }
        }

        /// <summary>
        /// Counts non-cancelled JE rows whose DocKey equals the deposit's GSTJEDocKey. When the
        /// deposit is missing or that key is NULL, the comparison matches nothing under default
        /// ANSI_NULLS, so the result is false.
        /// </summary>
        private bool IsGSTOnPayment(long docKey)
        {
            return (int)myDBSetting.ExecuteScalar("Select Count(*) From JE Where JE.DocKey=(" +
                "Select ARDeposit.GSTJEDocKey From ARDeposit Where ARDeposit.DocKey = ?) " +
                " AND JE.Cancelled = 'F'", docKey) > 0;
        }
    }
}
