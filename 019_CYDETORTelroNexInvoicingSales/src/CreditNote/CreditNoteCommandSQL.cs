/*
 * Provides the SQL Server data access for credit note documents stored in the CN and CNDTL tables.
 * It loads one document into a DataSet with Master, Detail, PackageDetail and related tables,
 * steps between documents, saves, deletes, and fills list and search tables. SaveData and
 * DeleteData each open a transaction through myDBSetting.StartTransaction and run the
 * BeforeSave/OnSave or BeforeDelete/OnDelete script hooks inside it. Each also posts or reverses
 * ledger, stock, serial number and bonus point records, and commits only after the CN rows are
 * written or removed; AfterSave and AfterDelete run once the transaction has ended. The list and
 * search methods build one SELECT text by appending agent, user, location and date filters, each
 * joined with WHERE or AND depending on whether a clause already exists. They then key the filled
 * table on DocKey and add transfer-from text through GenerateTransferFrom.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Collections;

using DevExpress.XtraEditors;

using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.ReportFilter;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Invoicing.Sales.DeliveryOrder;
using CYDETOR.Localization;
using CYDETOR.Misc;
using DataError = CYDETOR.Data.DataError;

namespace CYDETOR.TelroNex.Invoicing.Sales.CreditNote
{
    //********************************************************************************
    /// <summary>
    /// CreditNoteCommandSQL class for accessing CreditNote records using MS SQL Server database
    /// </summary>
    //********************************************************************************
    public class CreditNoteCommandSQL: CreditNoteCommand
	{
        #region Constructor

		//********************************************************************************
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dbSetting">Database setting used</param>
		//********************************************************************************
        internal CreditNoteCommandSQL(DBSetting dbSetting): base(dbSetting) {        
        }    

        #endregion

        #region Public Methods

		//********************************************************************************
        /// <summary>
        /// Load document based on DocKey
        /// </summary>
        /// <param name="docKey">DocKey of the document to be loaded</param>
		//********************************************************************************
        public override DataSet LoadData(long docKey) {
            DataSet dsResult;
            DataTable dataTable;

            // Master and Detail come from DocumentHelper, and PackageDetail is then loaded into
            // the same DataSet for the same DocKey. This lets package lines sit next to the detail
            // lines they belong to.
            dsResult = DocumentHelper.LoadMasterDetailData(myDBSetting,docKey,myMasterCommandSQL,myDetailCommandSQL);
	    myDBSetting.LoadDataSet(dsResult, "PackageDetail", myPackageDetailCommandSQL, true,
                                new SqlParameter("@DocKey", docKey));
            // Links each Detail row to its package rows through dtlKey and ParentDtlKey. The final
            // false creates no constraints, so a package row whose parent is absent does not make
            // the relation fail to add.
            dsResult.Relations.Add("PackageDetailRelationship",
                dsResult.Tables["Detail"].Columns["dtlKey"],
                dsResult.Tables["PackageDetail"].Columns["ParentDtlKey"], false);

            // Sets user-defined field defaults per table. PackageDetail uses the CNDTL definitions
            // because package lines are saved into CNDTL, as SaveData shows.
            myUDFUtil.SetDefaultValue("CN", dsResult.Tables["Master"]);
            myUDFUtil.SetDefaultValue("CNDTL", dsResult.Tables["Detail"]);
            myUDFUtil.SetDefaultValue("CNDTL", dsResult.Tables["PackageDetail"]);
            // An expression column that the DataSet computes and the database does not store. For
            // example, SubTotalExTax 100 and Tax 6 show 106.
            dsResult.Tables["Detail"].Columns.Add("SubTotalWithTax", typeof(decimal), "SubTotalExTax + Tax");

            // Adds a FullTransferred table that describes this CN's transfer state against IV
            // documents. The serial number transactions for the DocKey are also added, so callers
            // find both in the returned DataSet.
            dataTable = FullTransferHelper.GetFullTransferredTable(myDBSetting, "CN", docKey,
                                                                   new String[] {"IV"});
            dataTable.TableName = "FullTransferred";
            dsResult.Tables.Add(dataTable);
            dsResult.Tables.Add(CYDETOR.TelroNex.SerialNumber2.SerialNumberHelper.GetSNTransByDocKey(myDBSetting, docKey));
            return dsResult;
        }

		//********************************************************************************
        /// <summary>
        /// Load document based on DocNo
        /// </summary>
        /// <param name="docNo">DocNo of the document to be loaded</param>
		//********************************************************************************
		public override DataSet LoadData(String docNo) {
            Object result;
            // Resolves the DocNo to a DocKey. When no CN row matches, the key overload is called
            // with -1 instead of returning null, so callers still receive the DataSet shape that
            // overload builds.
            result = myDBSetting.ExecuteScalar("SELECT DocKey FROM CN WHERE DocNo=?", docNo);
            if (result == null)
                return this.LoadData(-1);
            else
                return this.LoadData(CYDETOR.Data.Convert.ToInt64(result));
        }

        //********************************************************************************
        /// <summary>
        /// Load the first DocKey of the particular transaction type
        /// </summary>
        /// <returns>First DocKey</returns>
        //********************************************************************************
        protected override long LoadFirst() 
        {
            // Each navigation method passes the CN table name to DocumentHelper. First and last
            // need no reference point, while next and previous are found relative to a DocNo
            // rather than a DocKey.
            return DocumentHelper.GetFirstDocumentKey(myDBSetting, "CN");
        }

        //********************************************************************************
        /// <summary>
        /// Load the last DocKey of the particular transaction type
        /// </summary>
        /// <returns>Last DocKey</returns>
        //********************************************************************************
        protected override long LoadLast() 
        {
            return DocumentHelper.GetLastDocumentKey(myDBSetting, "CN");
        }

        //********************************************************************************
        /// <summary>
        /// Load the next DocKey of the particular transaction type based on the given <paramref name="docNo"/>
        /// </summary>
        /// <param name="docNo">The base DocNo of the Next DocKey to be loaded</param>
        /// <returns>Next DocKey</returns>
        //********************************************************************************
        protected override long LoadNext(String docNo) 
        {
            // The next key is located from the given DocNo, not from a DocKey.
            return DocumentHelper.GetNextDocumentKey(myDBSetting, "CN", docNo);
        }

        //********************************************************************************
        /// <summary>
        /// Load the previous DocKey of the particular transaction type based on the given <paramref name="docNo"/>
        /// </summary>
        /// <param name="docNo">The base DocNo of the Previous DocKey to be loaded</param>
        /// <returns>Previous DocKey</returns>
        //********************************************************************************
        protected override long LoadPrev(String docNo) 
        {
            // The previous key is located from the given DocNo, the mirror of LoadNext.
            return DocumentHelper.GetPrevDocumentKey(myDBSetting, "CN", docNo);
        }

		//********************************************************************************
        /// <summary>
        /// Save CreditNote
        /// </summary>
        /// <param name="creditNote">CreditNote object to be saved</param>
		//********************************************************************************
        internal override void SaveData(CreditNote creditNote) 
        {
            String newDocNo = "";
            DataSet newDataSet = null;
            DataRow masterRow;
            Boolean isNew = false;            

            // Runs before any transaction or counter change. An exception from this check leaves
            // SaveData without having written anything.
            CheckGLTaxTransAudit(creditNote.DataSet, myDBSetting);

            // The transaction counter is paused for the save and re-enabled in the finally block.
            // IncTransactionCount further down adds the count once the transaction has ended.
            TransactionControl.DisableTransactionCounter();
            // Every write below goes through newDBSetting, the transactional setting. myDBSetting
            // is used again only after EndTransaction.
            DBSetting newDBSetting = myDBSetting.StartTransaction();
            try 
            {          
                var eventArgs = new CreditNoteBeforeSaveEventArgs(creditNote, newDBSetting);
                // The BeforeSave script can stop the save. A non-empty ErrorMessage is thrown as
                // that message, and myAbort throws with an empty message. Both happen before
                // anything is written, and the finally block ends the uncommitted transaction.
                creditNote.ScriptObject.RunMethod("BeforeSave", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
                if (eventArgs.ErrorMessage != null && eventArgs.ErrorMessage.Length > 0)
                    throw new ContextException.StandardApplicationException(eventArgs.ErrorMessage);

                if (eventArgs.myAbort)
                    throw new ContextException.StandardApplicationException("");

                // Posting and saving work on a copy, so the DataSet the user is editing is not
                // changed mid-transaction. DataSet.Copy keeps row states, which the postings below
                // still see.
                newDataSet = creditNote.DataSet.Copy();

                // ivCopy wraps the copied DataSet with a command bound to the transactional
                // setting. The OnSave and OnGetNewDocumentNo scripts therefore see the rows that
                // are about to be saved.
                var ivCopy = new CreditNote(CreditNoteCommand.Create(newDBSetting), newDataSet, creditNote.Action);
                var onSaveEventArgs = new CreditNoteOnSaveEventArgs(ivCopy, newDBSetting);
                creditNote.ScriptObject.RunMethod("OnSave", new Type[] { onSaveEventArgs.GetType() }, new object[] { onSaveEventArgs });
                
                masterRow = newDataSet.Tables["Master"].Rows[0];                    
                // The text "<<New>>" in DocNo marks a document that has never been saved. Only
                // then is a number drawn, through a Document created on newDBSetting, using
                // DocNoFormatName and the DocDate.
                isNew = masterRow["DocNo"].ToString() == "<<New>>";
                if (isNew) 
                {
                    var document = CYDETOR.TelroNex.Document.Document.CreateDocument(newDBSetting);
                    masterRow["DocNo"] = document.IncreaseNextNumber("CN", creditNote.DocNoFormatName,
                                                                     CYDETOR.Data.Convert.ToDateTime(masterRow["DocDate"]));
                    CreditNoteEventArgs getNewDocNoEventArgs = new CreditNoteEventArgs(ivCopy);
                    // The script may overwrite the generated number, so newDocNo is read back from
                    // the row after the script has run.
                    creditNote.ScriptObject.RunMethod("OnGetNewDocumentNo", new Type[] { getNewDocNoEventArgs.GetType() }, new object[] { getNewDocNoEventArgs });
                    newDocNo = masterRow["DocNo"].ToString();
                }

                // Stores this document's Description under the credit note last-saved-description
                // registry ID, written through the transactional setting.
                DBRegistry registry = DBRegistry.Create(newDBSetting);
                BaseRegistryID descID = 
                    new RegistryID.LastSavedDescriptionID.CreditNoteDescriptionID();
                descID.NewValue = masterRow["Description"].ToString();
                registry.SetValue(descID);

                // Audit logging is switched off around the posting steps and switched back on in
                // finally, even when a posting throws. The document's own audit entry is written
                // afterwards by PostAuditLog.
                CYDETOR.TelroNex.Common.AuditTrail.DisableAuditTrail();
                try
                {
                    // Tax document numbers are saved only when the
                    // EnableTaxDocumentNumberManagement registry flag is true.
                    if (registry.GetBoolean(new RegistryID.Misc.EnableTaxDocumentNumberManagement()))
                    {
                        creditNote.SaveTaxDocumentNo(newDataSet, creditNote.Action, creditNote.DocType, newDBSetting);
                    }
                    // The postings run in this order: GL, IPHIST, package sold quantities, serial
                    // numbers, stock costing, bonus points. All of them read newDataSet, whose row
                    // states still reflect the user's edits because AcceptChanges has not run yet.
                    PostToGL3(newDataSet, newDBSetting);
                    PostToIPHIST(newDataSet, newDBSetting);
                    CYDETOR.TelroNex.Stock.ItemPackage.ItemPackageHelper.UpdateItemPackageSoldQty(newDBSetting, masterRow, newDataSet.Tables["Detail"], "CN");
                    SaveSerialNo(newDataSet, newDBSetting);
                    PostToStockCosting(newDataSet, newDBSetting);
                    this.PostToBonusPointTrans(newDataSet, newDBSetting);
                    // Cancel or uncancel is detected on the caller's DataSet by comparing the
                    // Original and Current values of Cancelled. An Added row has no Original
                    // version, hence the Modified-only check. For example, Original converting to
                    // false and Current to true calls CancelUncancelSerialNo with true.
                    if (creditNote.DataSet.Tables["Master"].Rows[0].RowState == DataRowState.Modified)
                    {
                        bool oldCancelled = CYDETOR.Data.Convert.TextToBoolean(creditNote.DataSet.Tables["Master"].Rows[0]["Cancelled", DataRowVersion.Original]);
                        bool newCancelled = CYDETOR.Data.Convert.TextToBoolean(creditNote.DataSet.Tables["Master"].Rows[0]["Cancelled", DataRowVersion.Current]);
                        if (oldCancelled != newCancelled)
                        {
                            this.CancelUncancelSerialNo(newDataSet, newDBSetting, newCancelled);
                        }
                    }
                }
                finally
                {
                    CYDETOR.TelroNex.Common.AuditTrail.EnableAuditTrail();
                }

                // Process Full Transfer
                UpdateToAllTransfer(newDBSetting, creditNote);

                // Audit Trail
                PostAuditLog(newDataSet, newDBSetting, DocumentHelper.DetermineEventType(masterRow));

                // Rows are written only after every posting step. Detail and PackageDetail both
                // save into CNDTL, so package lines are stored as ordinary CNDTL rows.
                newDBSetting.SimpleSaveDataSet(newDataSet, "Master", "SELECT * FROM CN");
                newDBSetting.SimpleSaveDataSet(newDataSet, "Detail", "SELECT * FROM CNDTL");
                newDBSetting.SimpleSaveDataSet(newDataSet, "PackageDetail", "SELECT * FROM CNDTL");

                // The TempDocument record for this DocKey is deleted inside the transaction, so
                // the delete is not committed if Commit is never reached.
                TempDocument.Delete(newDBSetting, CYDETOR.Data.Convert.ToInt64(masterRow["DocKey"]));

                // Commit is the last step in the try block. Any exception before it leaves the
                // transaction uncommitted when EndTransaction runs.
                newDBSetting.Commit();
            }
            catch (SqlException exp)
            {
                // A SqlException is handed to DataError.HandleSqlException. Other exceptions, such
                // as the script vetoes, propagate after the finally block.
                DataError.HandleSqlException(exp);
            }
            finally 
            {
                TransactionControl.EnableTransactionCounter();
                newDBSetting.EndTransaction();
            }

            // The new number is written back to the caller's CreditNote with column-changed
            // handling off. This keeps setting DocNo from running the handlers used for user
            // edits.
            if (isNew)
            {
                creditNote.DisableColumnChanged();
                creditNote.DocNo = newDocNo;
                creditNote.EnableColumnChanged();
            }
            // AcceptChanges marks the caller's rows as unchanged, so the next save sees only later
            // edits. Undo is paused around it so the accept is not recorded as an undoable step.
            creditNote.PauseUndo();
            creditNote.DataSet.AcceptChanges();
            creditNote.ResumeUndo(false, false);

            // Update FullTransferTableStatus on all related tables
            UpdateFullTransferTableStatus(creditNote.DataSet);
            
            // Update counter for management reminder
            TransactionControl.IncTransactionCount(myDBSetting);

            // The committed copy, newDataSet, is what DataSetUpdate receives with the Save action,
            // not the caller's DataSet.
            DataSetUpdate.Update(myDBSetting, newDataSet, AsyncDataSetUpdateAction.Save);

            CreditNoteEventArgs eventArgs2 = new CreditNoteEventArgs(creditNote);
            // AfterSave runs outside the transaction, with the caller's CreditNote that now holds
            // the assigned DocNo and accepted rows.
            creditNote.ScriptObject.RunMethod("AfterSave", new Type[] { eventArgs2.GetType() }, new object[] { eventArgs2 });        
        }

        //********************************************************************************
        /// <summary>
        /// Save the table to database
        /// </summary>
        //********************************************************************************
        public override void SaveDocumentInfoTable(DataTable table)
        {
            try
            {
                // Uses the same column list as GetDocumentInfoTable, so a table loaded there can
                // be saved here. A DBConcurrencyException, which occurs when an update affects no
                // rows, is turned into the localized save-aborted message.
                String docInfoColumns = GetDocumentInfoColumns();
                myDBSetting.SimpleSaveDataTable(table, String.Format("SELECT {0} FROM CN",docInfoColumns));
            }
            catch (DBConcurrencyException)
            {
                throw new ContextException.StandardApplicationException(Localizer.GetString(CreditNoteStringId.InfoMessage_SaveAborted));
            }
        }

        //********************************************************************************
        /// <summary>
        /// Note: This overridden function may throw SQLException
        /// </summary>
        //********************************************************************************
        protected internal override void DeleteData(long docKey) 
        {
            // Reloads the document by key instead of using a caller's copy. When no document is
            // found, DBConcurrencyException is thrown before any check or transaction.
            CreditNote creditNote = this.View(docKey);
            if (creditNote == null)
                throw new DBConcurrencyException();

            // The document date must pass the fiscal year check before deleting. When the tax base
            // currency code is "MYR" and TaxDate has a value, TaxDate is checked as well, with the
            // extra false argument.
            this.FiscalYear.CheckTransactionDate((DateTime)creditNote.DocDate, "CreditNote", myDBSetting);

            if (myTaxBaseCurrencyCode == "MYR")
            {
                if (creditNote.TaxDate != null)
                    this.FiscalYear.CheckTransactionDate((DateTime)creditNote.TaxDate    , "CreditNote", myDBSetting, false);
            }

            // Checked against ReferDocKey, the same key DeleteFromGL uses below, before the
            // transaction opens.
            CheckRemovedGLTaxTransAudit(creditNote.ReferDocKey, myDBSetting);

            DBSetting newDBSetting = myDBSetting.StartTransaction();
            try 
            {
                var eventArgs = new CreditNoteBeforeDeleteEventArgs(creditNote, newDBSetting);
                // The same veto as in SaveData: a non-empty ErrorMessage or myAbort throws before
                // any row is removed, and finally ends the uncommitted transaction.
                creditNote.ScriptObject.RunMethod("BeforeDelete", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
                if (eventArgs.ErrorMessage != null && eventArgs.ErrorMessage.Length > 0)
                    throw new ContextException.StandardApplicationException(eventArgs.ErrorMessage);

                if (eventArgs.myAbort)
                    throw new ContextException.StandardApplicationException("");

                // ReferDocKey is captured before any deletion, so the GL removal below still has
                // it.
                long referDocKey = creditNote.ReferDocKey;

                // Package sold quantities are reversed only for a document that is not cancelled.
                if (!creditNote.Cancelled)
                {
                    CYDETOR.TelroNex.Stock.ItemPackage.ItemPackageHelper.ReverseUpdateItemPackageSoldQty(
                                newDBSetting,
                                creditNote.MasterRow,
                                creditNote.DataTableDetail,
                                "CN");
                }

                // As in SaveData, audit logging is off while the reversals run, and the finally
                // block turns it back on.
                CYDETOR.TelroNex.Common.AuditTrail.DisableAuditTrail();
                try
                {
                    this.DeleteFromStockCosting(docKey, newDBSetting);
                    this.DeleteFromBonusPointTrans(creditNote.MasterRow, newDBSetting);
                    this.DeleteFromIPHIST(docKey, newDBSetting);
                    this.DeleteSerialNo(creditNote.DataSet, newDBSetting);
                    DeleteFromGL(referDocKey, myUserAuthentication.LoginUserID, newDBSetting);
                }
                finally
                {
                    CYDETOR.TelroNex.Common.AuditTrail.EnableAuditTrail();
                }
                // The Delete audit entry is written from the loaded DataSet while the CN rows
                // still exist.
                PostAuditLog(creditNote.DataSet, newDBSetting, CYDETOR.TelroNex.Common.AuditTrail.EventType.Delete);

                // The tax document number is removed only when the same registry flag that
                // SaveData checks is true.
                if (DBRegistry.Create(newDBSetting).GetBoolean(new RegistryID.Misc.EnableTaxDocumentNumberManagement()))
                {
                    creditNote.RemoveTaxDocumentNo(creditNote.TaxDocNo, newDBSetting);
                }

                // Detail rows, package lines included since both live in CNDTL, are deleted before
                // the master row. Both deletes use the DocKey.
                newDBSetting.ExecuteNonQuery("DELETE FROM CNDTL WHERE DocKey=?", docKey);
                newDBSetting.ExecuteNonQuery("DELETE FROM CN WHERE DocKey=?", docKey);
            
                // Reverses the transfer updates that SaveData makes through UpdateToAllTransfer,
                // after the rows are gone and still inside the transaction.
                UndoUpdateToAllTransfer(newDBSetting, creditNote);

                var onDeleteEventArgs = new CreditNoteOnDeleteEventArgs(creditNote, newDBSetting);
                // OnDelete runs before Commit, so an exception from the script leaves the deletes
                // uncommitted.
                creditNote.ScriptObject.RunMethod("OnDelete", new Type[] { onDeleteEventArgs.GetType() }, new object[] { onDeleteEventArgs });
	            newDBSetting.Commit();
            }
            catch (SqlException exp)
            {
                DataError.HandleSqlException(exp);
            }
            finally
            {
                newDBSetting.EndTransaction();
            }

            // Once the transaction has ended, DataSetUpdate receives the deleted document's
            // DataSet with the Delete action. AfterDelete then runs outside the transaction.
            DataSetUpdate.Update(myDBSetting, creditNote.DataSet, AsyncDataSetUpdateAction.Delete);

            CreditNoteEventArgs eventArgs2 = new CreditNoteEventArgs(creditNote);
            creditNote.ScriptObject.RunMethod("AfterDelete", new Type[] { eventArgs2.GetType() }, new object[] { eventArgs2 });
        }

        /// <summary>
        /// Fills TransferFromDetail on list tables that have a TransferFrom column, and does
        /// nothing when that column is absent. The TransferFromDetail column is added when missing.
        /// Both queries read across all CN transfers, not only the DocKeys present in the table.
        /// </summary>
        private void GenerateTransferFrom(DataTable cmdTable)
        {
            if (cmdTable.Columns.Contains("TransferFrom"))
            {
                if (!cmdTable.Columns.Contains("TransferFromDetail"))
                {
                    cmdTable.Columns.Add("TransferFromDetail", typeof(String));
                }
                // Handle IV.ToDocKey
                DataTable updateInfoTable = myDBSetting.GetDataTable("select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, A.ToDocKey FROM IV A WHERE A.ToDocType='CN' ORDER BY A.ToDocKey", false);
                InvoicingCommonCommand.UpdateTransferFrom(cmdTable, updateInfoTable, "IV");

                // Handle CNDTL
                updateInfoTable = myDBSetting.GetDataTable("select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, C.DocKey AS ToDocKey FROM IV A, IVDTL B, CNDTL C WHERE A.Cancelled='F' AND A.DocKey=B.DocKey AND B.DtlKey=C.FromDocDtlKey AND C.FullTransferOption IS NULL AND C.ParentDtlKey IS NULL AND C.FromDocType='IV' ORDER BY C.DocKey", false);
                // The second source is non-cancelled IV documents whose IVDTL lines are referenced
                // by CNDTL.FromDocDtlKey. Only top-level CNDTL lines (ParentDtlKey null) with no
                // FullTransferOption and FromDocType 'IV' count.
                InvoicingCommonCommand.UpdateTransferFrom(cmdTable, updateInfoTable, "IV");

                // Clears the row states so the computed transfer text does not look like a pending
                // change to the table's rows.
                cmdTable.AcceptChanges();
            }
        }

        //********************************************************************************
        /// <summary>
        /// Load all DataTable for ListView
        /// </summary>
        /// <returns>DataTable used for ListView</returns>
        //********************************************************************************
        public override System.Data.DataTable LoadAllMasterData(String columnName, bool isLoadSchema)
        {
            DataTable resultTable = new DataTable();

            // The column SELECT over CN. Every filter below is appended to this text before it
            // runs.
            String cmdText = this.BuildSalesSQLFromCommaSeparatedString(columnName, false);
            if (isLoadSchema)
            {
                // For a schema-only load, " where (1=0) " returns the columns with no rows.
                // Because a WHERE now exists, every later filter in this method joins with AND.
                cmdText += " where (1=0) ";
            }

            SqlConnection cn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                cn.Open();
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = cn;
                // The agent filter is built against the same command that will run the text, and
                // an empty string means no agent restriction applies.
                string salesAgentFilterSQL = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "CN.SalesAgent");
                if (salesAgentFilterSQL != string.Empty)
                {
                    if (isLoadSchema)
                    {
                        cmdText = cmdText + " And " + salesAgentFilterSQL;
                    }
                    else
                    {
                        cmdText = cmdText + " where " + salesAgentFilterSQL;
                    }
                }

                // Each later filter picks WHERE or AND by checking whether an earlier clause was
                // added. For example, no agent filter and a user filter give " WHERE <user>", and
                // a location filter then adds " AND <location>".
                string userSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "CN");
                if (userSQL.Length > 0)
                {
                    if (isLoadSchema || salesAgentFilterSQL.Length > 0)
                    {
                        cmdText = cmdText + " AND " + userSQL;
                    }
                    else
                    {
                        cmdText = cmdText + " WHERE " + userSQL;
                    }
                }

                String locationSQL = SQLHelper.BuildFilteredByLocationSQL(myDBSetting, "CN.SalesLocation");
                if (locationSQL.Length > 0)
                {
                    if (isLoadSchema || salesAgentFilterSQL.Length > 0 || userSQL.Length > 0)
                    {
                        cmdText = cmdText + " AND " + locationSQL;
                    }
                    else
                    {
                        cmdText = cmdText + " WHERE " + locationSQL;
                    }
                }

                // Limits the list to recent documents when the startup setting asks for it. Style
                // 111 formats the date as yyyy/mm/dd text with no time, so days 0 keeps DocDate
                // from the start of today. Days 5 produces "GETDATE() -5", which keeps documents
                // from five days back.
                if (this.CmdFormStartupSetting != null && this.CmdFormStartupSetting.showInDays)
                {
                    if (isLoadSchema || salesAgentFilterSQL.Length > 0 || userSQL.Length > 0 || locationSQL.Length > 0)
                    {
                        cmdText = cmdText + " AND ";
                    }
                    else
                    {
                        cmdText = cmdText + " WHERE ";
                    }

                    if (this.CmdFormStartupSetting.days == 0)
                    {
                        cmdText = cmdText + String.Format("CN.DocDate>= CONVERT(VARCHAR(10), GETDATE(), 111)");
                    }
                    else
                    {
                        cmdText = cmdText + String.Format("CN.DocDate>= CONVERT(VARCHAR(10), GETDATE() {0}, 111)", -this.CmdFormStartupSetting.days);
                    }                    
                }                

                cmd.CommandText = cmdText;

                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(resultTable);
            }
            catch (SqlException exp)
            {
                DataError.HandleSqlException(exp);
                throw;
            }
            finally
            {
                cn.Close();
            }

            // DocKey becomes the primary key after filling. A result with a repeated DocKey would
            // make this assignment throw.
            resultTable.PrimaryKey = new DataColumn[] { resultTable.Columns["DocKey"] };

            GenerateTransferFrom(resultTable);
            return resultTable;
        }

        public override DataSet LoadUnpostedMasterData(String columnName)
        {
            // Returns a Master table of CN rows with PostToGL = 'F', together with their lines.
            // Unlike LoadAllMasterData, only the agent filter applies here.
            DataSet ds = new DataSet();
            DataTable t = new DataTable("Master");


            String cmdText = this.BuildSalesSQLFromCommaSeparatedString(columnName, false);
            SqlConnection cn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = cn;

                string salesAgentFilterSQL = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "CN.SalesAgent");
                if (salesAgentFilterSQL.Length > 0)
                {
                    // The agent clause comes first and the PostToGL condition is AND-ed after it.
                    // Without an agent clause, PostToGL alone forms the WHERE.
                    cmdText = cmdText + " WHERE " + salesAgentFilterSQL + " AND CN.PostToGL = 'F'";
                }
                else
                {
                    cmdText += " WHERE CN.PostToGL = 'F'";
                }

                cmd.CommandText = cmdText;

                SqlDataAdapter da = new SqlDataAdapter(cmd);
                cn.Open();
                da.Fill(t);

                // The primary key is set only when Fill did not already provide one.
                if (t.PrimaryKey.Length == 0)
                {
                    t.PrimaryKey = new DataColumn[] { t.Columns["DocKey"] };
                }
                ds.Tables.Add(t);

            }
            catch (SqlException exp)
            {
                DataError.HandleSqlException(exp);
                throw;
            }
            finally
            {
                cn.Close();
                cn.Dispose();
            }

            // ToTable(true, ...) gives the distinct DocKeys. Lines are then loaded with one pair
            // of queries per document: top-level CNDTL rows into Detail and rows with a
            // ParentDtlKey into PackageDetail, each with the GLMAST account description
            // left-joined on AccNo.
            DataTable dt = t.DefaultView.ToTable(true, new String[] {"DocKey"});
            foreach (DataRow dr in dt.Rows)
            {
                String cmdDtlText = "SELECT B.DocKey, B.DtlKey, B.ItemCode, B.Description, B.Qty, B.UnitPrice, B.DiscountAmt, B.SubTotal, B.AccNo, C.Description As AccDescription FROM CNDTL B LEFT OUTER JOIN GLMAST C ON B.AccNo = C.AccNo WHERE B.ParentDtlKey is null AND B.DocKey=?";
                String cmdPackageDtlText = " Select B.ParentDtlKey, B.DocKey, B.DtlKey, B.ItemCode, B.Description, B.Qty, B.UnitPrice, B.DiscountAmt, B.SubTotal, B.AccNo,C.Description As AccDescription FROM CNDTL B LEFT OUTER JOIN GLMAST C ON B.AccNo = C.AccNo WHERE B.ParentDtlKey is not null AND B.DocKey=?";
                myDBSetting.LoadDataSet(ds, "Detail", cmdDtlText, true, dr["DocKey"]);
                myDBSetting.LoadDataSet(ds, "PackageDetail", cmdPackageDtlText, true, dr["DocKey"]);
            }
            // The line tables exist only if the loop ran at least once. With no unposted
            // documents, ds holds Master alone and no relation is added.
            if (ds.Tables["Detail"] != null && ds.Tables["PackageDetail"] != null)
            {

                ds.Relations.Add("PackageDetailRelation",
                             ds.Tables["Detail"].Columns["DtlKey"],
                             ds.Tables["PackageDetail"].Columns["ParentDtlKey"], false);
            }
            return ds;
        }

        //********************************************************************************
        /// <summary>
        /// Perform basic search
        /// </summary>
        /// <param name="criteria">Search criteria</param>
        /// <param name="columnName">Table columns used to return the query result</param>
        /// <param name="resultTable">Result table to be filled</param>
        //********************************************************************************
        public override void BasicSearch(CreditNoteCriteria criteria, String columnName,
                                          DataTable resultDataTable, String checkEditColumnName)
        {
            String cmdText = this.BuildSalesSQLFromCommaSeparatedString(columnName, false);

            SqlConnection cn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = cn;
                // MatchAll is forced to false on the caller's criteria object before its SQL is
                // built.
                criteria.MatchAll = false;

                String sql = criteria.BuildSQL(cmd);

                // BuildSQL's text ends with a closing bracket, which is dropped so UDF conditions
                // can be OR-ed inside the same group and then restored. For example, "(A OR B"
                // plus a UDF condition becomes "(A OR B OR U)".
                String whereSQL = sql;

                // Temporary remove the closing round bracket
                if (whereSQL.Length > 0)
                    whereSQL = whereSQL.Remove(whereSQL.Length - 1, 1);

                // A non-blank header UDF condition on CN is OR-ed with the criteria. When there
                // are no criteria, it becomes the whole condition on its own.
                if (criteria.UDF.Length > 0)
                {
                    String UDFCondition = new UDF.UDFUtil(this.myDBSetting).GenerateUDFSearchString(cmd, "CN", "CN",
                                                                                                    criteria.UDF);
                    if (UDFCondition.Trim().Length > 0)
                    {
                        if (whereSQL.Length == 0)
                        {
                            whereSQL = UDFCondition;
                        }
                        else
                        {
                            whereSQL = whereSQL + " OR " + UDFCondition;
                        }
                    }
                }

                // Detail UDF conditions on CNDTL follow the same rule. They can be used because
                // the subquery below joins CNDTL.
                if (criteria.DetailUDF.Length > 0)
                {
                    String UDFCondition = new UDF.UDFUtil(this.myDBSetting).GenerateUDFSearchString(cmd, "CNDTL", "CNDTL",
                                                                                                    criteria.DetailUDF);
                    if (UDFCondition.Trim().Length > 0)
                    {
                        if (whereSQL.Length == 0)
                        {
                            whereSQL = UDFCondition;
                        }
                        else
                        {
                            whereSQL = whereSQL + " OR " + UDFCondition;
                        }
                    }
                }

                // Re-add the round bracket
                if (sql.Length > 0)
                    whereSQL += ")";

                // The agent filter is AND-ed around the whole search group as "(search) AND
                // (agent)", and used alone when there is no search text.
                string salesAgentFilterSQL = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "CN.SalesAgent");
                if (salesAgentFilterSQL.Length > 0)
                {
                    if (whereSQL.Length == 0)
                    {
                        whereSQL = salesAgentFilterSQL;
                    }
                    else
                    {
                        whereSQL = String.Format("({0}) AND ({1})", whereSQL, salesAgentFilterSQL);
                    }
                }

                // Conditions may refer to CNDTL, so matching runs in a subquery over CN
                // left-joined to CNDTL. The outer IN keeps one result row per CN even when several
                // lines match.
                if (whereSQL.Length != 0)
                {
                    cmdText += String.Format(
                        " WHERE CN.DocKey IN (Select CN.DocKey From CN LEFT OUTER JOIN CNDTL ON CN.DocKey = CNDTL.DocKey Where {0} )",
                        whereSQL);
                }

                // The user and location filters apply to the outer CN query and choose WHERE or
                // AND depending on whether an earlier clause was added.
                string userSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "CN");
                if (userSQL.Length > 0)
                {
                    if (whereSQL.Length > 0)
                    {
                        cmdText = cmdText + " AND " + userSQL;
                    }
                    else
                    {
                        cmdText = cmdText + " WHERE " + userSQL;
                    }
                }

                String locationSQL = SQLHelper.BuildFilteredByLocationSQL(myDBSetting, "CN.SalesLocation");
                if (locationSQL.Length > 0)
                {
                    if (whereSQL.Length > 0 || userSQL.Length > 0)
                    {
                        cmdText = cmdText + " AND " + locationSQL;
                    }
                    else
                    {
                        cmdText = cmdText + " WHERE " + locationSQL;
                    }
                }

                cmd.CommandText = cmdText;
                // The search timeout comes from the general settings instead of the command
                // default.
                cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                SqlDataAdapter da = new SqlDataAdapter(cmd);

                long[] importantRowKeys = null;

                // When KeepSearchResult is false, old rows are cleared. When it is true, the
                // DocKeys of rows whose check column is true are collected, so those rows can be
                // ticked again after Fill adds the new results.
                if (!criteria.KeepSearchResult)
                {
                    resultDataTable.Clear();
                }
                else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                {
                    DataRow[] rows = resultDataTable.Select(String.Format("{0} = true", checkEditColumnName));
                    importantRowKeys = new long[rows.Length];
                    for (int i = 0; i < rows.Length; i++)
                    {
                        importantRowKeys[i] = CYDETOR.Data.Convert.ToInt64(rows[i]["DocKey"]);
                    }
                }

                cn.Open();
                da.Fill(resultDataTable);

                if (resultDataTable.PrimaryKey.Length == 0)
                {
                    // DocKey is the key that Rows.Find uses below to re-tick the kept rows.
                    resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };
                }

                if (importantRowKeys != null)
                {
                    // A saved key that is no longer in the table is skipped, so its row is neither
                    // re-ticked nor restored.
                    foreach (long docKey in importantRowKeys)
                    {
                        DataRow row = resultDataTable.Rows.Find(docKey);
                        if (row != null)
                            row[checkEditColumnName] = true;
                    }
                }

            }
            catch (SqlException exp)
            {
                DataError.HandleSqlException(exp);
                throw;
            }
            finally
            {
                cn.Close();
            }

            // The transfer-from text is added after the connection is closed and the keys are
            // restored.
            GenerateTransferFrom(resultDataTable);
        }

        //********************************************************************************
        /// <summary>
        /// Perform advance search
        /// </summary>
        /// <param name="criteria">Search criteria</param>
        /// <param name="columnName">Table columns used to return the query result</param>
        /// <param name="resultTable">Result table to be filled</param>
        //********************************************************************************
        public override void AdvanceSearch(CYDETOR.TelroNex.Invoicing.Sales.CreditNote.CreditNoteAdvanceCriteria criteria,
                                           String columnName, DataTable resultDataTable, String checkEditColumnName)
        {
            String cmdText = this.BuildSalesSQLFromCommaSeparatedString(columnName, false);

            SqlConnection cn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = cn;
                string whereSQL = criteria.BuildSQL(cmd);
                string salesAgentFilterSQL = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "CN.SalesAgent");
                if (whereSQL != string.Empty)
                {
                    // The subquery aliases CN as A, CNDTL as B and Member as C, and joins Debtor
                    // and Area. The criteria SQL is placed as {1} and can refer to these aliases.
                    cmdText += string.Format(
                        " Where CN.DocKey in ( Select A.DocKey From CN A LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) LEFT OUTER JOIN Area ON (Debtor.AreaCode=Area.AreaCode) LEFT OUTER JOIN Member C ON (A.MemberNo=C.MemberNo) LEFT OUTER JOIN CNDTL B ON (A.DocKey = B.DocKey) WHERE {1})",
                        columnName, whereSQL);
                }
                else
                {
                    // With no criteria, the subquery has no WHERE, so every CN DocKey qualifies
                    // while the outer WHERE still exists.
                    cmdText += string.Format(
                        " Where CN.DocKey in ( Select A.DocKey From CN A LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) LEFT OUTER JOIN Area ON (Debtor.AreaCode=Area.AreaCode) LEFT OUTER JOIN Member C ON (A.MemberNo=C.MemberNo) LEFT OUTER JOIN CNDTL B ON (A.DocKey = B.DocKey))",
                        columnName);
                }

                // Because a WHERE is always present, the agent, user and location filters are all
                // appended with AND.
                if (salesAgentFilterSQL != string.Empty)
                {
                    cmdText = cmdText + " AND " + salesAgentFilterSQL;
                }

                string userSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "CN");
                if (userSQL.Length > 0)
                {
                    cmdText = cmdText + " AND " + userSQL;
                }

                String locationSQL = SQLHelper.BuildFilteredByLocationSQL(myDBSetting, "CN.SalesLocation");
                if (locationSQL.Length > 0)
                {
                    cmdText = cmdText + " AND " + locationSQL;
                }

                cmd.CommandText = cmdText;
                cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                SqlDataAdapter da = new SqlDataAdapter(cmd);

                long[] importantRowKeys = null;

                // The check-column preservation matches BasicSearch: kept keys are re-ticked after
                // Fill when KeepSearchResult is true.
                if (!criteria.KeepSearchResult)
                {
                    resultDataTable.Clear();
                }
                else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                {
                    DataRow[] rows = resultDataTable.Select(String.Format("{0} = true", checkEditColumnName));
                    importantRowKeys = new long[rows.Length];
                    for (int i = 0; i < rows.Length; i++)
                    {
                        importantRowKeys[i] = CYDETOR.Data.Convert.ToInt64(rows[i]["DocKey"]);
                    }
                }

                cn.Open();
                da.Fill(resultDataTable);

                if (resultDataTable.PrimaryKey.Length == 0)
                {
                    resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };
                }

                if (importantRowKeys != null)
                {
                    foreach (long docKey in importantRowKeys)
                    {
                        DataRow row = resultDataTable.Rows.Find(docKey);
                        if (row != null)
                            row[checkEditColumnName] = true;
                    }
                }
            }
            catch (SqlException exp)
            {
                DataError.HandleSqlException(exp);
                throw;
            }
            finally
            {
                cn.Close();
            }

            GenerateTransferFrom(resultDataTable);
        }

        protected override void RemoveLinkFromFullTransfer(DBSetting newDBSetting, long docKey)
        {
            newDBSetting.ExecuteNonQuery("UPDATE IV SET ToDocType=NULL, ToDocKey=NULL, ToDtlKey=NULL WHERE ToDocType=? AND ToDocKey=?",
                "CN", docKey);
        }

        internal override DataTable LoadInvoiceItemQty(object fromDocDtlKey,bool isLockRow)
        {
            string cmd = "";
            // With isLockRow, UPDLOCK and ROWLOCK take an update lock on that IVDTL row, held
            // until the transaction the query runs in ends. Without it, the row is read with no
            // lock hints.
            if(isLockRow == true){
                cmd = "Select * From IVDTL WITH (UPDLOCK, ROWLOCK) where DtlKey = @FromDocDtlKey";
            }else{
                cmd = "Select * From IVDTL where DtlKey = @FromDocDtlKey";
            }
            return myDBSetting.GetDataTable(cmd, false, new SqlParameter("@FromDocDtlKey", fromDocDtlKey));
        }

        /*
         * @param fromDocDtlKey  FromDocDtlKey
         */
        internal override long GetFromDODtlKey(DBSetting newDBSetting, long fromDocDtlKey)
        {
            // Follows an IVDTL line back to its source line when that line came from a DO. The
            // result is -1 when no IVDTL row matches both the DtlKey and FromDocType 'DO'.
            object result = newDBSetting.ExecuteScalar("SELECT FromDocDtlKey FROM IVDTL WHERE FromDocType='DO' AND DtlKey=?", fromDocDtlKey);
            if (result == null)
                return -1;
            else
                return CYDETOR.Data.Convert.ToInt64(result);
        }

        internal override DataRow GetReferDocKeyBaseDocNo(string docNo, DBSetting newDBSetting)
        {
            // Looks up an IV by DocNo and returns its totals along with Outstanding from
            // ARInvoice. The left join on ReferDocKey keeps the IV columns even when no ARInvoice
            // row matches, in which case Outstanding is null.
            string sql = "Select A.ReferDocKey, A.NetTotal, A.RoundAdj, A.FinalTotal, B.Outstanding From IV A Left Outer Join  ARInvoice B On (A.ReferDocKey = B.DocKey) where A.DocNo = @DocNo";
            return newDBSetting.GetFirstDataRow(sql, new SqlParameter("@DocNo", docNo));
        }

        private String GetDocumentInfoColumns()
        {
            // The fixed CN column list, followed by each CN user-defined field name appended after
            // a comma. Saving and loading therefore cover the same columns.
            String docInfoColumns = "DocKey, DocNo, DocDate, DebtorCode, DebtorName, SalesAgent, NetTotal, RoundAdj, FinalTotal, Ref, RefDocNo, OurInvoiceNo, Remark1, Remark2, Remark3, Remark4, Phone1, Fax1, Attention, InvAddr1, InvAddr2, InvAddr3, InvAddr4, DeliverAddr1, DeliverAddr2, DeliverAddr3, DeliverAddr4, DeliverPhone1, DeliverFax1, DeliverContact, SalesExemptionNo, SalesExemptionExpiryDate";
            foreach (UDF.UDFColumn column in new UDF.UDFUtil(myDBSetting).GetUDF("CN"))
            {
                docInfoColumns = docInfoColumns + ", " + column.FieldName;
            }
            return docInfoColumns;
        }

        public override DataTable GetDocumentInfoTable(long[] docKeys)
        {
            String docInfoColumns = GetDocumentInfoColumns();

            string allDocKeys;
            string sql;

            // A null docKeys returns every CN row. Otherwise the keys are joined into one
            // comma-separated string and passed as a single parameter to List(?), whose rows
            // supply the DocKey values for IN.
            if (docKeys == null)
            {
                sql = String.Format("SELECT {0} FROM CN", docInfoColumns);
                return myDBSetting.GetDataTable(sql, true);
            }
            else
            {
                allDocKeys = StringHelper.ArrayListToCommaString(new ArrayList(docKeys));

                sql = String.Format("SELECT {0} FROM CN WHERE DocKey IN (SELECT * FROM List(?))",
                                  docInfoColumns);
                return myDBSetting.GetDataTable(sql, true, allDocKeys);
            }
        }

        #endregion
    }
}
