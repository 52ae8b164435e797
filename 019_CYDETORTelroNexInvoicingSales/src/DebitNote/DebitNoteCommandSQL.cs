/*
 * Loads, saves, deletes, navigates and searches debit notes held in the DN and DNDTL tables on SQL
 * Server. LoadData assembles a master, detail and package-detail DataSet, fills in user-defined
 * field defaults and adds the serial-number transactions. SaveData and DeleteData each run their
 * postings inside one transaction begun from myDBSetting, with script hooks before and inside it
 * and an after-hook once it ends. The listing and search methods build SQL text step by step,
 * adding sales-agent and per-user filters, and fill caller tables keyed on DocKey. The two
 * document-info methods share one column list of fixed DN columns plus DN user-defined fields.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Application;
using CYDETOR.TelroNex.Data;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Misc;
using Convert = CYDETOR.Data.Convert;
using DataError = CYDETOR.Data.DataError;

namespace CYDETOR.TelroNex.Invoicing.Sales.DebitNote
{
	/// <summary>
	/// SQL Server implementation of DebitNoteCommand; the internal constructor means instances can
	/// only be created inside this assembly.
	/// </summary>
	public class DebitNoteCommandSQL : DebitNoteCommand
    {
        internal DebitNoteCommandSQL(DBSetting dbSetting) : base(dbSetting)
		{
		}

        public override DataSet LoadData(long docKey)
        {
            // Master and Detail come from the shared helper using the base class commands; package
            // lines go into a separate table next.
            DataSet dataSet = DocumentHelper.LoadMasterDetailData(myDBSetting, docKey, myMasterCommandSQL, myDetailCommandSQL);
    
			myDBSetting.LoadDataSet(dataSet, "PackageDetail", myPackageDetailCommandSQL, true, new SqlParameter("@DocKey", docKey));
            // The last argument is false, so no constraints are created; package rows whose
            // ParentDtlKey matches no detail row load without error.
            dataSet.Relations.Add("PackageDetailRelationship", dataSet.Tables["Detail"].Columns["dtlKey"], dataSet.Tables["PackageDetail"].Columns["ParentDtlKey"], false);

            // User-defined field defaults are applied per table; Detail and PackageDetail both use
            // the DNDTL set.
            myUDFUtil.SetDefaultValue("DN", dataSet.Tables["Master"]);
            myUDFUtil.SetDefaultValue("DNDTL", dataSet.Tables["Detail"]);
            myUDFUtil.SetDefaultValue("DNDTL", dataSet.Tables["PackageDetail"]);
            // Expression column, recomputed by ADO.NET and read-only, e.g. SubTotalExTax 100 and
            // Tax 6 give 106.
            dataSet.Tables["Detail"].Columns.Add("SubTotalWithTax", typeof(decimal), "SubTotalExTax + Tax");
            dataSet.Tables.Add(TelroNex.SerialNumber2.SerialNumberHelper.GetSNTransByDocKey(myDBSetting, docKey));
            return dataSet;

        }

        public override DataSet LoadData(string docNo)
        {
            // The document number is sent as a parameter, and only the key is read back.
            object value = myDBSetting.ExecuteScalar("SELECT DocKey FROM DN WHERE DocNo=?", docNo); 

            // An unknown number does not return null; it loads with key -1, so callers always get
            // a DataSet.
            if(value == null)
            {
                return LoadData(-1);
            }
            else
            {
                return LoadData(Convert.ToInt64(value));
            }
        }

        /// <summary>
        /// Navigation keys come from DocumentHelper over the DN table; next and previous are found
        /// relative to a document number, not a key.
        /// </summary>
        protected override long LoadFirst()
        {
            return DocumentHelper.GetFirstDocumentKey(myDBSetting, "DN"); 
        }

        protected override long LoadLast()
        {
            return DocumentHelper.GetLastDocumentKey(myDBSetting, "DN");
        }

        protected override long LoadNext(string docNo)
        {
            return DocumentHelper.GetNextDocumentKey(myDBSetting, "DN", docNo);
        }

        protected override long LoadPrev(string docNo)
        {
            return DocumentHelper.GetPrevDocumentKey(myDBSetting, "DN", docNo);
        }

        /// <summary>
        /// Runs the script veto, copies the data, numbers new documents, posts to ledgers and
        /// stock, and saves the rows, all in one transaction. The user's DataSet is only accepted
        /// after the transaction ends without an exception escaping.
        /// </summary>
        internal override void SaveData(DebitNote debitNote)
        {
            string docNo = "";
            DataSet updateDataSet = null;
            DataRow masterRow = null;
            bool isNew = false;

            // Runs before the transaction starts, so a failure here stops the save before anything
            // is written.
            CheckGLTaxTransAudit(debitNote.DataSet, myDBSetting);

            // Re-enabled in the finally below; the count itself is only incremented at the end,
            // after the save has gone through.
            LicenseControl.TransactionControl.DisableTransactionCounter();
            // All writes below must use this transaction-bound dbSetting, not myDBSetting, to be
            // part of the same commit.
            DBSetting dbSetting = myDBSetting.StartTransaction();

            try
            {
                DebitNoteBeforeSaveEventArgs e = new DebitNoteBeforeSaveEventArgs(debitNote, dbSetting);
                debitNote.ScriptObject.RunMethod("BeforeSave", new Type[] { e.GetType() }, new object[] { e });
                // A script vetoes the save either with a message or by setting myAbort, which
                // throws with an empty message.
                if (e.ErrorMessage != null && e.ErrorMessage.Length > 0)
                    throw new ContextException.StandardApplicationException(e.ErrorMessage);
                if (e.myAbort == true)
                    throw new ContextException.StandardApplicationException("");


                // DataSet.Copy keeps row states, so postings and row saves see the same Added,
                // Modified and Deleted rows. The user's own DataSet is left untouched until
                // AcceptChanges later.
                updateDataSet = debitNote.DataSet.Copy();
                // Wraps the copy with a command bound to the transaction, so OnSave and
                // OnGetNewDocumentNo scripts work on the data actually being saved.
                DebitNote backupDebitNote = new DebitNote(DebitNoteCommand.Create(dbSetting), updateDataSet, debitNote.Action);

                DebitNoteOnSaveEventArgs onSaveE = new DebitNoteOnSaveEventArgs(backupDebitNote, dbSetting);
                debitNote.ScriptObject.RunMethod("OnSave", new Type[] { onSaveE.GetType() }, new object[] { onSaveE });

                masterRow = updateDataSet.Tables["Master"].Rows[0];
                // The literal "<<New>>" marks a document that has not yet been given a number.
                isNew = masterRow["DocNo"].ToString() == "<<New>>";

                if (isNew)
                {
                    Document.Document document = Document.Document.CreateDocument(dbSetting);

                    // The next number is drawn inside the transaction, using the format name and
                    // the document date.
                    masterRow["DocNo"] = document.IncreaseNextNumber("DN", debitNote.DocNoFormatName, Convert.ToDateTime(masterRow["DocDate"]));

                    DebitNoteEventArgs docNoE = new DebitNoteEventArgs(backupDebitNote);
                    // The script may change the number, so docNo is read only after it runs.
                    debitNote.ScriptObject.RunMethod("OnGetNewDocumentNo", new Type[] { docNoE.GetType() }, new object[] { docNoE });

                    docNo = masterRow["DocNo"].ToString();
                }

                DBRegistry dbRegistry = DBRegistry.Create(dbSetting);
                // Records this document's description in the registry as the last saved debit note
                // description.
                BaseRegistryID dbRegistryItem = new RegistryID.LastSavedDescriptionID.DebitNoteDescriptionID();
                dbRegistryItem.NewValue = masterRow["Description"].ToString();
                dbRegistry.SetValue(dbRegistryItem);

                

                try
                {
                    // The audit trail is off for all postings and turned back on in finally. The
                    // single PostAuditLog call after this block records the save instead.
                    Common.AuditTrail.DisableAuditTrail();

                    // Tax document numbers are only saved when the registry flag is on.
                    if (dbRegistry.GetBoolean(new RegistryID.Misc.EnableTaxDocumentNumberManagement()))
                        debitNote.SaveTaxDocumentNo(updateDataSet, debitNote.Action, debitNote.DocType, dbSetting);

                    PostToGL3(updateDataSet, dbSetting);
                    PostToIPHIST(updateDataSet, dbSetting);
                    PostToStockCosting(updateDataSet, dbSetting);
                    PostToJE(updateDataSet, dbSetting);
                    PostToBonusPointTrans(updateDataSet, dbSetting);
                    CYDETOR.TelroNex.Stock.ItemPackage.ItemPackageHelper.UpdateItemPackageSoldQty(dbSetting, masterRow, updateDataSet.Tables["Detail"], "DN");
                    SaveSerialNo(updateDataSet, dbSetting);
                    // Original values exist only for Modified rows; reading them on an Added row
                    // would throw, hence the check. Serial numbers are cancelled or restored only
                    // when the Cancelled flag actually flipped.
                    if (masterRow.RowState == DataRowState.Modified)
                    {
                        bool oldCancelled = Convert.TextToBoolean(masterRow["Cancelled", DataRowVersion.Original]);
                        bool newCancelled = Convert.TextToBoolean(masterRow["Cancelled", DataRowVersion.Current]);
                        if (oldCancelled != newCancelled)
                        {
                            CancelUncancelSerialNo(updateDataSet, dbSetting, newCancelled);
                        }
                    }
                }
                finally
                {
                    Common.AuditTrail.EnableAuditTrail();
                }

                // The audit event type is derived from the master row, and the row is still
                // unaccepted at this point.
                PostAuditLog(updateDataSet, dbSetting, DocumentHelper.DetermineEventType(masterRow));
                // Uses the final DocNo, which for new documents was assigned above.
                debitNote.AuditTrail.FlushCacheTable(dbSetting, masterRow["DocNo"].ToString());

                // Master is saved first, then Detail and PackageDetail. Both detail tables use the
                // same SQL because their rows share one detail table.
                dbSetting.SimpleSaveDataSet(updateDataSet, "Master", SaveMasterDataSQL);

                dbSetting.SimpleSaveDataSet(updateDataSet, "Detail", SaveDetailDataSQL);
                dbSetting.SimpleSaveDataSet(updateDataSet, "PackageDetail", SaveDetailDataSQL);


                // Drops the temporary copy kept under this DocKey, inside the same transaction.
                Common.TempDocument.Delete(dbSetting, Convert.ToInt64(masterRow["DocKey"]));
                // Commit is the last step; any exception before it skips the commit and goes to
                // EndTransaction in finally.
                dbSetting.Commit();
            }
            catch (SqlException ex)
            {
                // Only SqlException is routed to DataError; other exceptions, including script
                // vetoes, propagate to the caller.
                DataError.HandleSqlException(ex);
            }
            finally
            {
                LicenseControl.TransactionControl.EnableTransactionCounter();
                dbSetting.EndTransaction();
            }

            // The new number is copied back with column-changed handling suspended, so setting it
            // triggers no change logic.
            if (isNew)
            {
                debitNote.DisableColumnChanged();
                debitNote.DocNo = docNo;
                debitNote.EnableColumnChanged();
            }

            // Marks the user's rows unchanged without creating an undo step.
            debitNote.PauseUndo();
            debitNote.DataSet.AcceptChanges();
            debitNote.ResumeUndo(false, false);

            UpdateStockUOMConv(debitNote);

            LicenseControl.TransactionControl.IncTransactionCount(myDBSetting);

            // Refreshes Outstanding from ARDN, keyed by ReferDocKey; a missing ARDN row leaves
            // DBNull. This row belongs to the saved copy, which is then passed to DataSetUpdate.
            if (masterRow != null && masterRow.Table.Columns.Contains("Outstanding"))
            {
                object value = myDBSetting.ExecuteScalar("SELECT Outstanding FROM ARDN WHERE DocKey=?", Convert.ToInt64(masterRow["ReferDocKey"]));
                if (value != null)
                {
                    masterRow["Outstanding"] = value;
                }
                else
                {
                    masterRow["Outstanding"] = DBNull.Value;
                }
            }
            // Listeners are told about the save with the copy that was written.
            DebitNoteCommand.DataSetUpdate.Update(myDBSetting, updateDataSet, AsyncDataSetUpdateAction.Saved);

            DebitNoteEventArgs eventArgs = new DebitNoteEventArgs(debitNote);
            // AfterSave runs after the transaction with the live document, so it cannot veto the
            // save.
            debitNote.ScriptObject.RunMethod("AfterSave", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
        }

        /// <summary>
        /// Writes an edited document-info grid back to DN using the same column list it was loaded
        /// with. A concurrency conflict becomes a localized save-aborted message.
        /// </summary>
        public override void SaveDocumentInfoTable(DataTable table)
        {
            try
            {
                string columns = GetDocumentInfoColumns();
                myDBSetting.SimpleSaveDataTable(table, string.Format("SELECT {0} FROM DN", columns));
            }
            catch (DBConcurrencyException)
            {
                throw new ContextException.StandardApplicationException(Localizer.GetString(DebitNoteStringId.InfoMessage_SaveAborted));
            }
        }

        /// <summary>
        /// Reloads the document, checks dates and audit state, then deletes postings and rows in
        /// one transaction. Listeners and the AfterDelete script are notified after it ends.
        /// </summary>
        protected internal override void DeleteData(long docKey)
        {
            DebitNote debitNote = View(docKey);

            // A null view means the document is already gone, which is reported as a concurrency
            // conflict.
            if (debitNote == null)
                throw new DBConcurrencyException();

            // The document date must fall in an open fiscal period. The tax date is checked too,
            // with an extra false flag, only when the tax base currency code is MYR.
            this.FiscalYear.CheckTransactionDate(debitNote.DocDate, "DebitNote", myDBSetting);
            if (myTaxBaseCurrencyCode == "MYR")
            {
                if (debitNote.TaxDate.HasValue)
                {
                    this.FiscalYear.CheckTransactionDate(debitNote.TaxDate.Value, "DebitNote", myDBSetting, false);
                }
            }                        

            // The check uses ReferDocKey, the same key used for the GL deletion below.
            CheckRemovedGLTaxTransAudit(debitNote.ReferDocKey, myDBSetting);

            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                DebitNoteBeforeDeleteEventArgs acArgs = new DebitNoteBeforeDeleteEventArgs(debitNote, dbSetting);
                debitNote.ScriptObject.RunMethod("BeforeDelete", new Type[] { acArgs.GetType() }, new object[] { acArgs });
                if (acArgs.ErrorMessage != null && acArgs.ErrorMessage.Length > 0)
                    throw new ContextException.StandardApplicationException(acArgs.ErrorMessage);
                if (acArgs.myAbort == true)
                    throw new ContextException.StandardApplicationException("");



                try
                {
                    // Audit trail is suspended while postings are reversed; one Delete audit entry
                    // is written after the block.
                    Common.AuditTrail.DisableAuditTrail();
                    DeleteFromStockCosting(docKey, dbSetting);
                    DeleteFromBonusPointTrans(debitNote.MasterRow, dbSetting);
                
                        //Delete from GL 
                        DeleteFromGL(debitNote.ReferDocKey, dbSetting);
                    
                    // The journal entry exists only when purchases were reallocated by project, so
                    // only then is it removed.
                    if (debitNote.ReallocatePurchaseByProject)
                        DeletePostToJE(debitNote.ReallocatePurchaseByProjectJEDocKey, dbSetting);

                    DeleteSerialNo(debitNote.DataSet, dbSetting);
                   
                }
                finally
                {
                    Common.AuditTrail.EnableAuditTrail();
                }
                
                // Logged before the rows are deleted, while the full DataSet is still in hand.
                PostAuditLog(debitNote.DataSet, dbSetting, Common.AuditTrail.EventType.Delete);

                DBRegistry dbRegistry = DBRegistry.Create(dbSetting);
                if (dbRegistry.GetBoolean(new RegistryID.Misc.EnableTaxDocumentNumberManagement()))
                {
                    debitNote.RemoveTaxDocumentNo(debitNote.TaxDocNo, dbSetting);
                }

                // Master and detail rows are removed by DocKey; package lines go with the detail
                // delete.
                dbSetting.ExecuteNonQuery(DeleteMasterDataSQL, new SqlParameter("@DocKey", docKey));
                dbSetting.ExecuteNonQuery(DeleteDetailDataSQL, new SqlParameter("@DocKey", docKey));

                DeleteFromIPHIST(docKey, dbSetting);
                // Package sold quantities are reversed only for documents that are not cancelled.
                if (debitNote.Cancelled == false)
                    CYDETOR.TelroNex.Stock.ItemPackage.ItemPackageHelper.ReverseUpdateItemPackageSoldQty(dbSetting, debitNote.MasterRow, debitNote.DataTableDetail, "DN");

                

                DebitNoteOnDeleteEventArgs deleteE = new DebitNoteOnDeleteEventArgs(debitNote, dbSetting);
                // OnDelete runs inside the transaction with the transaction-bound setting, so its
                // writes commit or fail together with the delete.
                debitNote.ScriptObject.RunMethod("OnDelete", new Type[] { deleteE.GetType() }, new object[] { deleteE });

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

            DebitNoteCommand.DataSetUpdate.Update(myDBSetting, debitNote.DataSet, AsyncDataSetUpdateAction.Deleted);

            DebitNoteEventArgs eventArgs = new DebitNoteEventArgs(debitNote);
            debitNote.ScriptObject.RunMethod("AfterDelete", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
        }



        /// <summary>
        /// With isLoadSchema true the SQL gets "where (1=0)", which returns no rows but gives the
        /// column schema. Every later filter is then joined with AND. Otherwise the first filter
        /// present opens WHERE and the rest use AND, e.g. an agent filter plus a user filter give
        /// "where agent AND user".
        /// </summary>
        public override DataTable LoadAllMasterData(string columnName, bool isLoadSchema)
        {
            DataTable masterDataTable = new DataTable();
            string sql = this.BuildSalesSQLFromCommaSeparatedString(columnName, false);
            if (isLoadSchema == true)
                sql += " where (1=0) ";
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;

                // The builder is given cmd so it can add its parameters to the same command that
                // runs the query.
                string salesAgentSQL = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "DN.SalesAgent");
                if (salesAgentSQL != string.Empty)
                {
                    if (isLoadSchema == true)
                        sql += " And " + salesAgentSQL;
                    else
                        sql += " where " + salesAgentSQL;
                }

                string sqlFilteredByUser = CYDETOR.TelroNex.SQLHelper.BuildFilteredByUserSQL(myDBSetting, "DN");
                if (sqlFilteredByUser.Length > 0)
                {
                    if (isLoadSchema || salesAgentSQL.Length > 0)
                        sql += " AND " + sqlFilteredByUser;
                    else
                        sql += " WHERE " + sqlFilteredByUser;
                }

                if (this.CmdFormStartupSetting != null && this.CmdFormStartupSetting.showInDays == true)
                {
                    if (isLoadSchema || salesAgentSQL.Length > 0 || sqlFilteredByUser.Length > 0)
                        sql += " AND ";
                    else
                        sql += " WHERE ";

                    // Style 111 gives a yyyy/mm/dd string without a time. With days 0 the cutoff
                    // is today; with days 7 the text becomes "GETDATE() -7", which is seven days
                    // back.
                    if (this.CmdFormStartupSetting.days == 0)
                        sql += string.Format("DN.DocDate>= CONVERT(VARCHAR(10), GETDATE(), 111)");
                    else
                        sql += string.Format("DN.DocDate>= CONVERT(VARCHAR(10), GETDATE() {0}, 111)", 0 - this.CmdFormStartupSetting.days);
                }

                cmd.CommandText = sql;
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(masterDataTable);
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                // Rethrown after handling, so the caller never receives a partly filled table.
                throw;
            }
            finally
            {
                conn.Close();
            }

            // DocKey is made the primary key so callers can look rows up with Rows.Find.
            masterDataTable.PrimaryKey = new DataColumn[] { masterDataTable.Columns["DocKey"] };

            return masterDataTable;
        }

        /// <summary>
        /// Returns unposted debit notes (PostToGL = 'F'), limited by the agent filter, together
        /// with their non-package and package lines linked by a relation.
        /// </summary>
        public override DataSet LoadUnpostedMasterData(string columnName)
        {
            DataSet ds = new DataSet();
            DataTable masterTable = new DataTable("Master");
            string sql = this.BuildSalesSQLFromCommaSeparatedString(columnName, false);


            SqlConnection con = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                SqlCommand cmd = new SqlCommand();                
                cmd.Connection = con;
                string sqlFilteredByAgent = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "DN.SalesAgent");
                if(sqlFilteredByAgent.Length>0)
                    sql += " WHERE " + sqlFilteredByAgent + " AND DN.PostToGL = 'F'";
                else
                    sql += " WHERE DN.PostToGL = 'F'";

                cmd.CommandText = sql;

                SqlDataAdapter da = new SqlDataAdapter(cmd);                
                con.Open();
                da.Fill(masterTable);
                // A key is set only if Fill did not already supply one.
                if (masterTable.PrimaryKey.Length == 0)
                    masterTable.PrimaryKey = new DataColumn[] { masterTable.Columns["DocKey"] };

                ds.Tables.Add(masterTable);
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                throw;
            }
            finally
            {
                con.Close();
                con.Dispose();
            }

            // ToTable(true, "DocKey") gives distinct keys. Lines are then loaded with one pair of
            // queries per document, and rows add up in the same Detail and PackageDetail tables.
            foreach(DataRow r in masterTable.DefaultView.ToTable(true, "DocKey").Rows)
            {
                // Top-level lines have no ParentDtlKey; the package query takes only the child
                // lines, so no line appears in both tables.
                string itemsSQL = "SELECT B.DocKey, B.DtlKey, B.ItemCode, B.Description, B.Qty, B.UnitPrice, B.DiscountAmt, B.SubTotal, B.AccNo, C.Description As AccDescription FROM DNDTL B LEFT OUTER JOIN GLMAST C ON B.AccNo = C.AccNo WHERE B.ParentDtlKey is null AND B.DocKey=?";

                string packageItemsSQL = " Select B.ParentDtlKey, B.DocKey, B.DtlKey, B.ItemCode, B.Description, B.Qty, B.UnitPrice, B.DiscountAmt, B.SubTotal, B.AccNo,C.Description As AccDescription FROM DNDTL B LEFT OUTER JOIN GLMAST C ON B.AccNo = C.AccNo WHERE B.ParentDtlKey is not null AND B.DocKey=?";
                myDBSetting.LoadDataSet(ds, "Detail", itemsSQL, true, r["DocKey"]);
                myDBSetting.LoadDataSet(ds, "PackageDetail", packageItemsSQL, true, r["DocKey"]);
            }

            // With no unposted documents the loop never runs, so the detail tables may not exist.
            if (ds.Tables["Detail"] != null && ds.Tables["PackageDetail"] != null)
            {
                ds.Relations.Add("PackageDetailRelation", ds.Tables["Detail"].Columns["DtlKey"], ds.Tables["PackageDetail"].Columns["ParentDtlKey"], false);
            }

            return ds;
        }

        /// <summary>
        /// The criteria are wrapped in one parenthesized group together with any master or detail
        /// UDF conditions, joined by OR. The group is then ANDed with the agent filter. The search
        /// runs through a DN/DNDTL subquery, so detail fields can match too.
        /// </summary>
        public override void BasicSearch(DebitNoteCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
            string sql = this.BuildSalesSQLFromCommaSeparatedString(columnName, false);

            SqlConnection con = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = con;
                // Forced to match-any, which fits the UDF conditions being added with OR below.
                criteria.MatchAll = false;
                string whereSQL = criteria.BuildSQL(cmd);

                string wherePart = whereSQL;
                // The criteria SQL ends with a closing parenthesis, which is removed here and put
                // back below, so UDF terms land inside the group. For example, "(A OR B)" becomes
                // "(A OR B OR udf)".
                if (wherePart.Length != 0)
                    wherePart = wherePart.Remove(wherePart.Length - 1, 1);

                if (criteria.UDF.Length > 0)
                {
                    UDF.UDFUtil udfUtil = new UDF.UDFUtil(myDBSetting);
                    string udfWhere = udfUtil.GenerateUDFSearchString(cmd, "DN", "DN", criteria.UDF);
                    if (udfWhere.Trim().Length > 0)
                    {
                        if (wherePart.Length == 0)
                            wherePart = udfWhere;
                        else
                            wherePart += " OR " + udfWhere;
                    }
                }
                if (criteria.DetailUDF.Length > 0)
                {
                    UDF.UDFUtil udfUtil = new UDF.UDFUtil(myDBSetting);
                    string udfWhere = udfUtil.GenerateUDFSearchString(cmd, "DNDTL", "DNDTL", criteria.DetailUDF);
                    if (udfWhere.Trim().Length > 0)
                    {
                        if (wherePart.Length == 0)
                            wherePart = udfWhere;
                        else
                            wherePart += " OR " + udfWhere;
                    }
                }

                // Tested on whereSQL, not wherePart, so the parenthesis is restored only when one
                // was removed.
                if (whereSQL.Length != 0)
                    wherePart += ")";

                string salesAgentSQL = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "DN.SalesAgent");
                if (salesAgentSQL.Length > 0)
                {
                    if (wherePart.Length == 0)
                        wherePart = salesAgentSQL;
                    else
                        wherePart = string.Format("({0}) AND ({1})", wherePart, salesAgentSQL);
                }

                // DN is joined with DNDTL so detail-level conditions can match. The IN keeps one
                // result row per document even when several lines match.
                if (wherePart.Length != 0)
                    sql += string.Format(" WHERE DN.DocKey IN (Select DN.DocKey From DN, DNDTL Where DN.DocKey = DNDTL.DocKey And {0} )", wherePart);

                string sqlFilteredByUser = CYDETOR.TelroNex.SQLHelper.BuildFilteredByUserSQL(myDBSetting, "DN");
                if (sqlFilteredByUser.Length > 0)
                {
                    if (wherePart.Length > 0)
                        sql += " AND " + sqlFilteredByUser;
                    else
                        sql += " WHERE " + sqlFilteredByUser;
                }

                cmd.CommandText = sql;
                cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                SqlDataAdapter da = new SqlDataAdapter(cmd);

                // With KeepSearchResult, earlier rows stay and the DocKeys of checked rows are
                // captured before Fill. They are marked again after it.
                long[] checkedDocKeys = null;
                if (criteria.KeepSearchResult == false)
                {
                    resultDataTable.Clear();
                }
                else
                {
                    if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                    {
                        // The check column is named by the caller and read through a DataTable
                        // filter expression.
                        DataRow[] checkedRows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
                        checkedDocKeys = new long[checkedRows.Length];
                        for (int i = 0; i < checkedRows.Length; i++)
                            checkedDocKeys[i] = Convert.ToInt64(checkedRows[i]["DocKey"]);
                    }
                }

                con.Open();
                da.Fill(resultDataTable);

                // A primary key is needed both for Rows.Find below and so that Fill merges rows
                // with the same DocKey.
                if (resultDataTable.PrimaryKey.Length == 0)
                    resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };

                if (checkedDocKeys != null)
                {
                    foreach (long docKey in checkedDocKeys)
                    {
                        // Keys no longer in the result return null and are skipped.
                        DataRow row = resultDataTable.Rows.Find(docKey);
                        if (row != null)
                            row[checkEditColumnName] = true;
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
                con.Close();
            }
        }

        /// <summary>
        /// Criteria run inside a subquery that left-joins Debtor, Area, Member (alias C) and DNDTL
        /// (alias B) to DN (alias A), so the criteria SQL may refer to those aliases.
        /// </summary>
        public override void AdvanceSearch(DebitNoteAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
            string sql = this.BuildSalesSQLFromCommaSeparatedString(columnName, false);

            SqlConnection con = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = con;

                string whereSQL = criteria.BuildSQL(cmd);

                string salesAgentSQL = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "DN.SalesAgent");
                // With empty criteria the IN subquery still matches every DN row, which lets the
                // agent and user filters below always start with AND.
                if (whereSQL != string.Empty)
                    sql += string.Format(" WHERE DN.DocKey in (Select A.DocKey From DN A LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) LEFT OUTER JOIN Area ON (Debtor.AreaCode=Area.AreaCode) LEFT OUTER JOIN Member C ON (A.MemberNo=C.MemberNo) LEFT OUTER JOIN DNDTL B ON (A.DocKey = B.DocKey) WHERE {1} )", columnName, whereSQL);
                else
                    sql += string.Format(" WHERE DN.DocKey in (Select A.DocKey From DN A LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) LEFT OUTER JOIN Area ON (Debtor.AreaCode=Area.AreaCode) LEFT OUTER JOIN Member C ON (A.MemberNo=C.MemberNo) LEFT OUTER JOIN DNDTL B ON (A.DocKey = B.DocKey))", columnName);

                if (salesAgentSQL != string.Empty)
                    sql += " AND " + salesAgentSQL;

                string sqlFilteredByUser = CYDETOR.TelroNex.SQLHelper.BuildFilteredByUserSQL(myDBSetting, "DN");
                if (sqlFilteredByUser.Length > 0)
                    sql += " AND " + sqlFilteredByUser;

                cmd.CommandText = sql;
                cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;

                SqlDataAdapter da = new SqlDataAdapter(cmd);

                long[] checkedDocKeys = null;
                if (criteria.KeepSearchResult == false)
                {
                    resultDataTable.Clear();
                }
                else
                {
                    if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                    {
                        DataRow[] checkedRows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
                        checkedDocKeys = new long[checkedRows.Length];
                        for (int i = 0; i < checkedRows.Length; i++)
                            checkedDocKeys[i] = Convert.ToInt64(checkedRows[i]["DocKey"]);
                    }
                }

                con.Open();
                da.Fill(resultDataTable);

                if (resultDataTable.PrimaryKey.Length == 0)
                    resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };

                if (checkedDocKeys != null)
                {
                    foreach (long docKey in checkedDocKeys)
                    {
                        DataRow row = resultDataTable.Rows.Find(docKey);
                        if (row != null)
                            row[checkEditColumnName] = true;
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
                con.Close();
            }
        }

		/// <summary>
		/// Fixed DN columns followed by every user-defined field defined for DN, e.g. one UDF adds
		/// ", " plus its field name.
		/// </summary>
		private string GetDocumentInfoColumns()
        {
			string columns = "DocKey, DocNo, DocDate, DebtorCode, DebtorName, SalesAgent, NetTotal, Ref, RefDocNo, OurInvoiceNo, Remark1, Remark2, Remark3, Remark4, Phone1, Fax1, Attention, InvAddr1, InvAddr2, InvAddr3, InvAddr4, DeliverAddr1, DeliverAddr2, DeliverAddr3, DeliverAddr4, DeliverPhone1, DeliverFax1, DeliverContact, SalesExemptionNo, SalesExemptionExpiryDate";
            foreach (TelroNex.UDF.UDFColumn udf in new TelroNex.UDF.UDFUtil(myDBSetting).GetUDF("DN"))
			{
				columns += ", " + udf.FieldName;
			}
			return columns;
		}

		/// <summary>
		/// A null array loads every DN row. Otherwise the keys are sent as one comma-joined
		/// parameter to List(?) inside an IN subquery.
		/// </summary>
		public override DataTable GetDocumentInfoTable(long[] docKeys)
		{
			string columns = GetDocumentInfoColumns();

			if(docKeys == null)
			{					
				string sql1 = string.Format("SELECT {0} FROM DN", columns);
				return myDBSetting.GetDataTable(sql1, true);
			}
			else
			{
				string keys = StringHelper.ArrayListToCommaString(new ArrayList(docKeys));
				string sql2 = string.Format("SELECT {0} FROM DN WHERE DocKey IN (SELECT * FROM List(?))", columns);
				return myDBSetting.GetDataTable(sql2, true, keys);
			}
		}
	}

}
