/*
 * Reads and writes delivery order documents stored in the DO and DODTL tables, and builds the
 * search and listing tables shown for them. Loading builds a DataSet with header, lines, package
 * lines, transfer state and serial number data. Saving and deleting run inside a transaction taken
 * from myDBSetting.StartTransaction. Within that transaction they post stock, serial numbers,
 * package quantities, transfer links and DRProcessing links, fire script events in a fixed order,
 * and commit before the AfterSave or AfterDelete event runs. The search methods fill a
 * caller-owned table and can keep earlier ticked rows. They then pass it to
 * GeneratePartialTransferTo and GenerateTransferFrom, which add text columns describing where each
 * document came from and went to.
 */
using System;
using System.Data; 
using System.Data.SqlClient; 
using CYDETOR.Data; 
using CYDETOR.Localization; 
using CYDETOR.TelroNex.Stock.ItemPackage;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.SearchFilter;
using Convert = CYDETOR.Data.Convert;
namespace CYDETOR.TelroNex.Invoicing.Sales.DeliveryOrder{
/// <summary>
/// This class represents all delivery order related database operations
/// </summary>
public class DeliveryOrderCommandSQL : DeliveryOrderCommand{
    /// <summary>
    /// The constructor is internal, so only code in the same assembly can create this command; it
    /// only hands dbSetting to the base class, which holds it as myDBSetting.
    /// </summary>
    internal DeliveryOrderCommandSQL(DBSetting dbSetting) : base(dbSetting){}

    /// <summary>
    /// Builds the full editing DataSet for one document key. Master and Detail come from the shared
    /// helper, and the remaining tables are added onto that result. An unknown key, such as the -1
    /// passed by LoadData(string), still returns a DataSet and does not throw here.
    /// </summary>
    public override System.Data.DataSet LoadData(long docKey)
    {
        DataSet result = CYDETOR.TelroNex.Data.DocumentHelper.LoadMasterDetailData(myDBSetting, docKey, myMasterCommandSQL, myDetailCommandSQL);

        
        // Package lines are loaded into their own PackageDetail table by a separate command.
        // SaveData writes this table back to DODTL, the same table that holds Detail.
        myDBSetting.LoadDataSet(result, "PackageDetail", myPackageDetailCommandSQL, true, new SqlParameter("@DocKey", docKey));
        // The relation links each package line to its parent detail line through ParentDtlKey. The
        // last argument is false, so no foreign key constraint is created and a package row
        // without a matching detail row is still accepted.
        result.Relations.Add("PackageDetailRelationship", result.Tables["Detail"].Columns["dtlKey"], result.Tables["PackageDetail"].Columns["ParentDtlKey"], false);

        // UDF defaults are applied per table: the header uses the DO set, and both line tables use
        // the DODTL set because package lines live in DODTL too.
        myUDFUtil.SetDefaultValue("DO", result.Tables["Master"]);
        myUDFUtil.SetDefaultValue("DODTL", result.Tables["Detail"]);
        myUDFUtil.SetDefaultValue("DODTL", result.Tables["PackageDetail"]);

        // SubTotalWithTax is an expression column computed in memory and never stored. For
        // example, SubTotalExTax 100 and Tax 6 give 106, and the value updates whenever either
        // input changes.
        result.Tables["Detail"].Columns.Add("SubTotalWithTax", typeof(decimal), "SubTotalExTax + Tax");

        // The FullTransferred table describes full transfers into this document from the QT and SO
        // source types. SaveData later refreshes it through UpdateFullTransferTableStatus once the
        // save succeeds.
        DataTable fullTransferred = FullTransferHelper.GetFullTransferredTable(myDBSetting, "DO", docKey, "QT", "SO");
        fullTransferred.TableName = "FullTransferred";
        result.Tables.Add(fullTransferred);    

        // The serial number transaction table is added under whatever name the helper gives it,
        // because no name is set here.
        result.Tables.Add(SerialNumber2.SerialNumberHelper.GetSNTransByDocKey(myDBSetting, docKey));
        return result;
    }  

    /// <summary>
    /// Resolves a document number to its key, then defers to LoadData(long).
    /// </summary>
    public override DataSet LoadData(string docNo)
    {
        Object docKey = myDBSetting.ExecuteScalar("SELECT DocKey FROM DO WHERE DocNo=?", docNo);
        // When no DO row has this DocNo, LoadData(-1L) builds a DataSet for a key that cannot
        // match any row, so the caller gets the structure with no document data.
        if (docKey == null)
            return LoadData(-1L);
        else
            return LoadData(Convert.ToInt64(docKey));
    }

    /// <summary>
    /// LoadFirst, LoadLast, LoadNext and LoadPrev delegate to DocumentHelper with the table name
    /// DO. Next and previous are found relative to a document number, not a key.
    /// </summary>
    protected override long LoadFirst()
    {
        return CYDETOR.TelroNex.Data.DocumentHelper.GetFirstDocumentKey(myDBSetting, "DO");
    }

    protected override long LoadLast()
    {
        return CYDETOR.TelroNex.Data.DocumentHelper.GetLastDocumentKey(myDBSetting, "DO");
    }

    protected override long LoadNext(string docNo)
    {
        return CYDETOR.TelroNex.Data.DocumentHelper.GetNextDocumentKey(myDBSetting, "DO", docNo);
    }

    protected override long LoadPrev(string docNo)
    {
        return CYDETOR.TelroNex.Data.DocumentHelper.GetPrevDocumentKey(myDBSetting, "DO", docNo);
    }

    /// <summary>
    /// Saves a delivery order in one transaction. Work happens on a copy of the DataSet so that the
    /// caller's data keeps its row states until the commit succeeds. Script events run in this
    /// order: BeforeSave, OnSave, OnGetNewDocumentNo (new documents only), and AfterSave after the
    /// commit.
    /// </summary>
    internal override void SaveData(DeliveryOrder deliveryOrder)
    {
        string docNo = "";
        DataSet dataSet = null;
        bool isNewInvoice = false;

        // The license transaction counter is disabled for the whole save. The finally block
        // re-enables it, and the count is only increased after the transaction has ended.
        LicenseControl.TransactionControl.DisableTransactionCounter();
        DBSetting newDBSetting = myDBSetting.StartTransaction();
        try
        {
            DeliveryOrderBeforeSaveEventArgs e1 = new DeliveryOrderBeforeSaveEventArgs(deliveryOrder, newDBSetting);
            deliveryOrder.ScriptObject.RunMethod("BeforeSave", new System.Type[] { e1.GetType() }, new object[] { e1 });
            // A BeforeSave script stops the save by setting ErrorMessage or myAbort. The exception
            // thrown is not a SqlException, so it leaves the method through the finally block
            // without reaching Commit.
            if (e1.ErrorMessage != null && e1.ErrorMessage.Length > 0)
                throw new CYDETOR.TelroNex.ContextException.StandardApplicationException(e1.ErrorMessage);
            if (e1.myAbort)
                throw new CYDETOR.TelroNex.ContextException.StandardApplicationException("");

            // Every later write uses this copy, not deliveryOrder.DataSet. The original only
            // receives AcceptChanges and the new DocNo after the transaction ends.
            dataSet = deliveryOrder.DataSet.Copy();
            // The OnSave script receives a DeliveryOrder built on the copy with a command bound to
            // the open transaction. Changes the script makes to it are part of what gets saved
            // below.
            DeliveryOrder newDeliveryOrder = new DeliveryOrder(DeliveryOrderCommand.Create(newDBSetting), dataSet, deliveryOrder.Action);
            DeliveryOrderOnSaveEventArgs ea = new DeliveryOrderOnSaveEventArgs(newDeliveryOrder, newDBSetting);
            deliveryOrder.ScriptObject.RunMethod("OnSave", new System.Type[] { ea.GetType() }, new object[] { ea });


            DataRow masterRow = dataSet.Tables["Master"].Rows[0];

            // The text <<New>> in DocNo marks a document that has no number yet. Only such
            // documents get a number allocated, and the OnGetNewDocumentNo event fires only for
            // them.
            isNewInvoice = masterRow["DocNo"].ToString() == "<<New>>";
            if (isNewInvoice)
            {
                CYDETOR.TelroNex.Document.Document document = CYDETOR.TelroNex.Document.Document.CreateDocument(newDBSetting);
                // The number is allocated from the document's DocNoFormatName and DocDate inside
                // the same transaction, so a rollback does not persist the incremented counter.
                masterRow["DocNo"] = document.IncreaseNextNumber("DO", deliveryOrder.DocNoFormatName, Convert.ToDateTime(masterRow["DocDate"]));
                
                // Raise the On Get New Document No Event only after the document No has been created
                DeliveryOrderEventArgs e2 = new DeliveryOrderEventArgs(newDeliveryOrder);
                deliveryOrder.ScriptObject.RunMethod("OnGetNewDocumentNo", new System.Type[] { e2.GetType() }, new object[] { e2 });

                // DocNo is read back after the OnGetNewDocumentNo script runs, so a number the
                // script changes on the copied row is the one used later. For existing documents
                // docNo stays empty.
                docNo = masterRow["DocNo"].ToString();
            }

            // The header description is stored as the last saved description value in the
            // registry, as part of the same transaction.
            DBRegistry dbReg = DBRegistry.Create(newDBSetting);
            BaseRegistryID lastDescID = new RegistryID.LastSavedDescriptionID.DeliveryOrderDescriptionID();
            lastDescID.NewValue = masterRow["Description"].ToString();
            dbReg.SetValue(lastDescID);

            // The audit trail is disabled only while the stock, package and serial number postings
            // run. The finally block turns it back on even if a posting throws.
            AuditTrail.DisableAuditTrail();
            try
            {
                PostToIPHIST(dataSet, newDBSetting);
                PostToStockCosting(dataSet, newDBSetting);

                ItemPackageHelper.UpdateItemPackageSoldQty(newDBSetting, masterRow, dataSet.Tables["Detail"], "DO");
                SaveSerialNo(dataSet, newDBSetting);
                SalesCommonFunction.SetSOStockDispatched(newDBSetting, dataSet.Tables["Detail"]);
                // The row state test is needed because a row added in this save has no Original
                // version, and reading Cancelled with DataRowVersion.Original on such a row would
                // throw. Serial numbers are cancelled or restored only when Cancelled actually
                // changes.
                if (masterRow.RowState == DataRowState.Modified)
                {
                    bool originalCancelled = Convert.TextToBoolean(masterRow["Cancelled", DataRowVersion.Original]);
                    bool currentCancelled = Convert.TextToBoolean(masterRow["Cancelled", DataRowVersion.Current]);
                    if (originalCancelled != currentCancelled)
                    {
                        CancelUncancelSerialNo(dataSet, newDBSetting, currentCancelled);
                    }
                }
            }
            finally
            {
                AuditTrail.EnableAuditTrail();
            }

            // The transfer links to source documents are updated from the original deliveryOrder,
            // not from the copy.
            UpdateToAllTransfer(newDBSetting, deliveryOrder);
           
            // When this save changes Cancelled from false to true, every DRProcessingDO link to
            // the document is cleared. In any other case only the links of detail lines deleted in
            // this save are cleared. Turning Cancelled back off does not restore links.
            if (masterRow.RowState == DataRowState.Modified && 
                !Convert.TextToBoolean(masterRow["Cancelled", DataRowVersion.Original]) &&
                Convert.TextToBoolean(masterRow["Cancelled"]) == true)
            {
                UnlinkDRProcessingDO(newDBSetting, deliveryOrder);
            }
            else
            {
                UpdateDeletedRowBackToDRProcessingDO(newDBSetting, deliveryOrder);
            }

            PostAuditLog(dataSet, newDBSetting, CYDETOR.TelroNex.Data.DocumentHelper.DetermineEventType(masterRow));   
            deliveryOrder.AuditTrail.FlushCacheTable(newDBSetting, masterRow["DocNo"].ToString());

            // The header is written first, then Detail and PackageDetail are written to the same
            // DODTL table through separate calls.
            newDBSetting.SimpleSaveDataSet(dataSet, "Master", "SELECT * FROM DO");
            newDBSetting.SimpleSaveDataSet(dataSet, "Detail", "SELECT * FROM DODTL");
            newDBSetting.SimpleSaveDataSet(dataSet, "PackageDetail", "SELECT * FROM DODTL");

            // After the document rows are written, the temporary copy stored for this DocKey is
            // removed in the same transaction.
            CYDETOR.TelroNex.Common.TempDocument.Delete(newDBSetting, Convert.ToInt64(masterRow["DocKey"]));

            // Processing status is updated against the number the document ends with: the newly
            // allocated docNo for new documents, otherwise the DocNo already on the original
            // object.
            string refTableDocNo = (string)deliveryOrder.DocNo;
            if (isNewInvoice)
                refTableDocNo = docNo;
            // A false result from UpdateProcessingStatus aborts the save before Commit, with a
            // localized message.
            if (!deliveryOrder.UpdateProcessingStatus(deliveryOrder, newDBSetting, refTableDocNo))
                throw new UpdateProcessingException(Localizer.GetString(DeliveryOrderStringId.Code_DeliveryOrderProcessing, new string[] { }));

            // Commit is the last step inside the try block, so any exception thrown earlier leaves
            // the transaction uncommitted when EndTransaction runs.
            newDBSetting.Commit();
        }
        catch (SqlException ex1)
        {
            // Only SqlException is passed to DataError. All other exceptions, including the script
            // aborts, propagate to the caller after the finally block runs.
            DataError.HandleSqlException(ex1);
        }
        finally
        {
            // The counter is re-enabled and the transaction ended whether the save committed or
            // failed.
            LicenseControl.TransactionControl.EnableTransactionCounter();
            newDBSetting.EndTransaction();
        }


        // For a new document the allocated number is copied into the original object with
        // column-changed handling suspended, so the assignment does not trigger the usual change
        // handlers.
        if (isNewInvoice)
        {
            deliveryOrder.DisableColumnChanged();
            deliveryOrder.DocNo = (DBString)docNo;
            deliveryOrder.EnableColumnChanged();
        }

        // AcceptChanges on the original marks everything unchanged, so a second save does not post
        // the same rows again. Undo is paused so this step is not recorded as an edit.
        deliveryOrder.PauseUndo();
        deliveryOrder.DataSet.AcceptChanges();
        deliveryOrder.ResumeUndo(false, false);
        UpdateFullTransferTableStatus(deliveryOrder.DataSet);
        UpdateStockUOMConv(deliveryOrder);
        // The transaction count is increased through myDBSetting, outside the transaction that has
        // just ended.
        LicenseControl.TransactionControl.IncTransactionCount(myDBSetting);


        // The copied DataSet, not the original, is passed to the asynchronous update with the
        // Update action.
        DeliveryOrderCommand.DataSetUpdate.Update(myDBSetting, dataSet, CYDETOR.Application.AsyncDataSetUpdateAction.Update);

        DeliveryOrderEventArgs ea2 = new DeliveryOrderEventArgs(deliveryOrder);
        // AfterSave runs only after the commit and all the refresh steps, and receives the
        // original deliveryOrder.
        deliveryOrder.ScriptObject.RunMethod("AfterSave", new System.Type[] { ea2.GetType() }, new object[] { ea2 });

    }

    /// <summary>
    /// Deletes a document and its lines in one transaction after three checks made outside it. The
    /// transaction runs BeforeDelete, the reversal postings, the row deletes, the link cleanup and
    /// OnDelete, and AfterDelete runs after it ends.
    /// </summary>
    protected internal override void DeleteData(long docKey)
    {
        // A key that no longer loads is reported as a concurrency failure.
        DeliveryOrder deliveryOrder = View(docKey);
        if (deliveryOrder == null)
            throw new System.Data.DBConcurrencyException();

        // The fiscal year date check, the transferred check and the GST check all run before the
        // transaction starts, so a refusal leaves the database untouched.
        FiscalYear.CheckTransactionDate((DateTime)deliveryOrder.DocDate, "DeliveryOrder", myDBSetting);
        if (DocumentTransferHelper.IsDOTransfered(myDBSetting, docKey))
        {
            throw new TransferedDocNotAllowDeleteException();
        }

        if (deliveryOrder.Command.IsGSTOnDeliveryOrder(docKey))
        {
            throw new GSTOnDeliveryOrderNotAllowToDeleteException();
        }

        DBSetting newDBSetting = myDBSetting.StartTransaction();
        try
        {
            DeliveryOrderBeforeDeleteEventArgs e1 = new DeliveryOrderBeforeDeleteEventArgs(deliveryOrder, newDBSetting);
            // As in SaveData, a BeforeDelete script cancels the delete through ErrorMessage or
            // myAbort, and the resulting exception skips Commit.
            deliveryOrder.ScriptObject.RunMethod("BeforeDelete", new System.Type[] { e1.GetType() }, new object[] { e1 });
            if (e1.ErrorMessage != null && e1.ErrorMessage.Length > 0)
                throw new CYDETOR.TelroNex.ContextException.StandardApplicationException(e1.ErrorMessage);
            if (e1.myAbort)
                throw new CYDETOR.TelroNex.ContextException.StandardApplicationException("");

            AuditTrail.DisableAuditTrail();
            try
            {
                DeleteSerialNo(deliveryOrder.DataSet, newDBSetting);
                DeleteFromStockCosting(docKey, newDBSetting);
                DeleteFromIPHIST(docKey, newDBSetting);
                // The package sold quantity is reversed only for a document that is not cancelled.
                // Serial numbers, stock costing and IPHIST rows are removed in either case.
                if (!deliveryOrder.Cancelled)
                    ItemPackageHelper.ReverseUpdateItemPackageSoldQty(newDBSetting, deliveryOrder.MasterRow, deliveryOrder.DataTableDetail, "DO");
            }
            finally
            {
                AuditTrail.EnableAuditTrail();
            }

            // The audit log is posted from the loaded DataSet before the rows are deleted.
            PostAuditLog(deliveryOrder.DataSet, newDBSetting, CYDETOR.TelroNex.Common.AuditTrail.EventType.Delete);
            // Lines are deleted before the header, both by DocKey.
            newDBSetting.ExecuteNonQuery("DELETE FROM DODTL WHERE DocKey=?", docKey);
            newDBSetting.ExecuteNonQuery("DELETE FROM DO WHERE DocKey=?", docKey);

            // Transfer links and DRProcessingDO links are cleared after the rows are gone but
            // still inside the transaction, so a failure here rolls back the delete as well.
            UndoUpdateToAllTransfer(newDBSetting, deliveryOrder);

            
            UnlinkDRProcessingDO(newDBSetting, deliveryOrder); 

            DeliveryOrderOnDeleteEventArgs e2 = new DeliveryOrderOnDeleteEventArgs(deliveryOrder, newDBSetting);
            // OnDelete runs inside the transaction and receives newDBSetting, so work done by the
            // script commits or fails together with the delete.
            deliveryOrder.ScriptObject.RunMethod("OnDelete", new System.Type[] { e2.GetType() }, new object[] { e2 });

            newDBSetting.Commit();
        }
        catch (SqlException ex1)
        {
            DataError.HandleSqlException(ex1);
        }
        finally
        {
            newDBSetting.EndTransaction();
        }
        // The asynchronous update and AfterDelete run after EndTransaction, using the DataSet
        // loaded before the delete.
        DeliveryOrderCommand.DataSetUpdate.Update(myDBSetting, deliveryOrder.DataSet,CYDETOR.Application.AsyncDataSetUpdateAction.Delete);

        DeliveryOrderEventArgs e3 = new DeliveryOrderEventArgs(deliveryOrder);
        deliveryOrder.ScriptObject.RunMethod("AfterDelete", new System.Type[] { e3.GetType() }, new object[] { e3 });

    }
      
   
    /// <summary>
    /// Writes the pending changes in resultDataTable back to DO through a SqlCommandBuilder built
    /// from a select of columnName. The builder can only produce update and delete commands when
    /// columnName includes a key column.
    /// </summary>
    public override bool Update(string columnName, DataTable resultDataTable)
    {
        string SQL = "Select " + columnName + " From DO";

        SqlConnection connection = new SqlConnection(myDBSetting.ConnectionString);
        try
        {
            connection.Open();
            SqlDataAdapter dataAdapater = new SqlDataAdapter(new SqlCommand(SQL, connection));
            SqlCommandBuilder cmdBuilder = new SqlCommandBuilder(dataAdapater);
            // The adapter sends only rows whose state is added, modified or deleted; unchanged
            // rows are skipped.
            dataAdapater.Update(resultDataTable);


        }
        catch (SqlException ex)
        {
            DataError.HandleSqlException(ex);
        }
        finally
        {
            connection.Close();
        }
        // The method returns true whenever DataError.HandleSqlException returns instead of
        // throwing, so true does not by itself show that the update succeeded.
        return true;
    }

    /// <summary>
    /// Fills TransferToDetail for each row when the table has a TransferTo column, then merges in
    /// partial transfers to IV, DR and CS read from their detail lines.
    /// </summary>
    private void GeneratePartialTransferTo(DataTable cmdTable)
    {
        if (cmdTable.Columns.Contains("TransferTo"))
        {
            char newLine = System.Convert.ToChar(10);
            if (!cmdTable.Columns.Contains("TransferToDetail"))
            {
                cmdTable.Columns.Add("TransferToDetail", typeof(string));
            }
            foreach (DataRow row in cmdTable.Rows)
            {
                if (row["ToDocType"].ToString().Length == 2)
                {
                    row["TransferToDetail"] = row["ToDocType"].ToString() + row["ToDocKey"].ToString() + newLine.ToString() + row["TransferTo"].ToString();
                }
            }
            // Each query finds target documents that have at least one top-level line
            // (ParentDtlKey null) copied from a DO line without a full transfer option. The query
            // is ordered by DO.DocKey and passed to UpdateTransferTo with the target type code.
            DataTable dt2 = myDBSetting.GetDataTable("select distinct DO.DocKey, IV.DocNo AS ToDocNo, IV.DocKey AS ToDocKey FROM DO, DODTL, IVDTL, IV where DO.DocKey=DODTL.DocKey AND DODTL.DtlKey=IVDTL.FromDocDtlKey AND IVDTL.FullTransferOption IS NULL and IVDTL.ParentDtlKey IS NULL and IVDTL.FromDocType='DO' AND IVDTL.DocKey=IV.DocKey ORDER BY DO.DocKey", false);
            InvoicingCommonCommand.UpdateTransferTo(cmdTable, dt2, "IV");

            dt2 = myDBSetting.GetDataTable("select distinct DO.DocKey, DR.DocNo AS ToDocNo, DR.DocKey AS ToDocKey FROM DO, DODTL, DRDTL, DR where DO.DocKey=DODTL.DocKey AND DODTL.DtlKey=DRDTL.FromDocDtlKey AND DRDTL.FullTransferOption IS NULL and DRDTL.ParentDtlKey IS NULL and DRDTL.FromDocType='DO' AND DRDTL.DocKey=DR.DocKey ORDER BY DO.DocKey", false);
            InvoicingCommonCommand.UpdateTransferTo(cmdTable, dt2, "DR");

            dt2 = myDBSetting.GetDataTable("select distinct DO.DocKey, CS.DocNo AS ToDocNo, CS.DocKey AS ToDocKey FROM DO, DODTL, CSDTL, CS where DO.DocKey=DODTL.DocKey AND DODTL.DtlKey=CSDTL.FromDocDtlKey AND CSDTL.FullTransferOption IS NULL and CSDTL.ParentDtlKey IS NULL and CSDTL.FromDocType='DO' AND CSDTL.DocKey=CS.DocKey ORDER BY DO.DocKey", false);
            InvoicingCommonCommand.UpdateTransferTo(cmdTable, dt2, "CS");
            // AcceptChanges marks the derived values as unchanged, so a later adapter update of
            // this table does not try to write them back.
            cmdTable.AcceptChanges();
        }
    }

    /// <summary>
    /// Fills TransferFromDetail when the table has a TransferFrom column. Both QT and SO are read
    /// twice: once for header-level transfers, and once for transfers made line by line.
    /// </summary>
    private void GenerateTransferFrom(DataTable cmdTable)
    {
        if (cmdTable.Columns.Contains("TransferFrom"))
        {
            if (!cmdTable.Columns.Contains("TransferFromDetail"))
            {
                cmdTable.Columns.Add("TransferFromDetail", typeof(string));
            }
            DataTable dt2 = myDBSetting.GetDataTable("select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, A.ToDocKey FROM QT A WHERE A.ToDocType='DO' ORDER BY A.ToDocKey", false);
            InvoicingCommonCommand.UpdateTransferFrom(cmdTable, dt2, "QT");

            // Line-level links come from DODTL rows pointing at source lines with no full transfer
            // option and no parent line. Only sources whose Cancelled is F are included, unlike
            // the header-level query.
            dt2 = myDBSetting.GetDataTable("select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, C.DocKey AS ToDocKey FROM QT A, QTDTL B, DODTL C WHERE A.Cancelled='F' AND A.DocKey=B.DocKey AND B.DtlKey=C.FromDocDtlKey AND C.FullTransferOption IS NULL AND C.ParentDtlKey IS NULL AND C.FromDocType='QT' ORDER BY C.DocKey", false);
            InvoicingCommonCommand.UpdateTransferFrom(cmdTable, dt2, "QT");

            dt2 = myDBSetting.GetDataTable("select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, A.ToDocKey FROM SO A WHERE A.ToDocType='DO' ORDER BY A.ToDocKey", false);
            InvoicingCommonCommand.UpdateTransferFrom(cmdTable, dt2, "SO");

            dt2 = myDBSetting.GetDataTable("select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, C.DocKey AS ToDocKey FROM SO A, SODTL B, DODTL C WHERE A.Cancelled='F' AND A.DocKey=B.DocKey AND B.DtlKey=C.FromDocDtlKey AND C.FullTransferOption IS NULL AND C.ParentDtlKey IS NULL AND C.FromDocType='SO' ORDER BY C.DocKey", false);
            InvoicingCommonCommand.UpdateTransferFrom(cmdTable, dt2, "SO");
            cmdTable.AcceptChanges();
        }
    }

    /// <summary>
    /// Loads the command-form master list with the requested columns, narrowed by the agent filter,
    /// the user filter and the startup day range. The table is keyed on DocKey and then given the
    /// transfer description columns.
    /// </summary>
    public override DataTable LoadAllMasterData(string columnName, bool isLoadSchema)
    {
        DataTable masterCmdTable = new DataTable();
        string sqlCommand = BuildSalesSQLFromCommaSeparatedString(columnName, false);
        if (isLoadSchema)
        {
            // The condition 1=0 is never true, so the query returns the columns with no rows.
            // Because a WHERE clause now exists, every later filter is joined with AND.
            sqlCommand += " where (1=0) "; //  Special handling needed for schema
        }

        SqlConnection connection = new SqlConnection(myDBSetting.ConnectionString);
        try
        {
            connection.Open();

            SqlCommand cmd = new SqlCommand();
            cmd.Connection = connection;
            // The agent filter receives cmd so that any parameters it needs land on the command
            // that runs the query. An empty string means no agent restriction applies.
            String filteringConditionStr = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "DO.SalesAgent");
            if (filteringConditionStr != string.Empty)
            {
                if (isLoadSchema)
                    sqlCommand += " And " + filteringConditionStr;
                else
                    sqlCommand += " where " + filteringConditionStr;
            }

            // Each filter starts with WHERE only when nothing before it has already opened a WHERE
            // clause; otherwise it is joined with AND.
            String filterByUserSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "DO");
            if (filterByUserSQL.Length > 0)
            {
                if (isLoadSchema || filteringConditionStr.Length > 0)
                    sqlCommand += " AND " + filterByUserSQL;
                else
                    sqlCommand += " WHERE " + filterByUserSQL;
            }

            // Style 111 converts to yyyy/mm/dd, which drops the time part, so the range starts at
            // midnight. With days 0 the range starts today. With days 7 the text becomes GETDATE()
            // -7, so it covers the last seven days plus today.
            if (CmdFormStartupSetting != null && CmdFormStartupSetting.showInDays)
            {
                if (isLoadSchema || filteringConditionStr.Length > 0 || filterByUserSQL.Length > 0)
                    sqlCommand += " AND ";
                else
                    sqlCommand += " WHERE ";
                if (CmdFormStartupSetting.days == 0) //Today
                    sqlCommand += "DO.DocDate>= CONVERT(VARCHAR(10), GETDATE(), 111)";
                else
                    sqlCommand += String.Format("DO.DocDate>= CONVERT(VARCHAR(10), GETDATE() {0}, 111)", -CmdFormStartupSetting.days);
            }

            cmd.CommandText = sqlCommand;
            SqlDataAdapter cmdAdapater = new SqlDataAdapter(cmd);

            // Fill opens no connection of its own here because the connection is already open. A
            // SqlException is handed to DataError without being rethrown, so the steps below still
            // run.
            cmdAdapater.Fill(masterCmdTable);


        }
        catch (SqlException ex)
        {
            DataError.HandleSqlException(ex);
        }
        finally
        {
            connection.Close();
        }
        // The primary key is set on DocKey after the fill, and the transfer columns are derived
        // from the filled rows.
        masterCmdTable.PrimaryKey = new DataColumn[] { masterCmdTable.Columns["DocKey"] };
        GeneratePartialTransferTo(masterCmdTable);
        GenerateTransferFrom(masterCmdTable);
        return masterCmdTable;
    }

    /// <summary>
    /// Runs the quick search. The criteria, UDF conditions and outstanding filter are joined into
    /// one condition applied through a DO and DODTL subquery, and the result is merged into
    /// resultDataTable, keeping earlier ticks when asked to.
    /// </summary>
    public override void BasicSearch(DeliveryOrderCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
    {
        string sqlCommand = BuildSalesSQLFromCommaSeparatedString(columnName, false );

        SqlConnection connection = new SqlConnection(myDBSetting.ConnectionString);
        try
        {
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = connection;

            // MatchAll is forced off, so the criteria conditions are combined as alternatives.
            criteria.MatchAll = false; // Not Matching All Condition
            String whereCondition = criteria.BuildSQL(cmd);

            // The last character of the criteria SQL is dropped so that header and detail UDF
            // filters can be ORed in, and a closing parenthesis is appended back afterwards when
            // the criteria SQL was not empty.
            String condition = whereCondition;
            if (condition.Length > 0)
                condition = condition.Remove(condition.Length - 1, 1);

            if (criteria.UDF.Length > 0)
            {
                UDFUtil defUtil = new UDFUtil(myDBSetting);
                string udfFilter = defUtil.GenerateUDFSearchString(cmd, "DO", "DO", criteria.UDF);
                if (udfFilter.Trim().Length > 0)
                {
                    if (condition.Length == 0)
                        condition = udfFilter;
                    else
                        condition = condition + " OR " + udfFilter;
                }
            }

            if (criteria.DetailUDF.Length > 0)
            {
                UDFUtil defUtil = new UDFUtil(myDBSetting);
                string udfFilter = defUtil.GenerateUDFSearchString(cmd, "DODTL", "DODTL", criteria.DetailUDF);
                if (udfFilter.Trim().Length > 0)
                {
                    if (condition.Length == 0)
                        condition = udfFilter;
                    else
                        condition = condition + " OR " + udfFilter;
                }
            }

            // The parenthesis is restored only when the criteria SQL produced text. If only UDF
            // filters matched, nothing is appended.
            if (whereCondition.Length != 0)
                condition += ")";
            
            // Outstanding means the document is transferable, has no header-level transfer, and
            // has at least one line where TransferedQty is below SmallestQty.
            if (criteria.ShowOnlyOutstanding)
            {
                if (condition.Length != 0)
                    condition += " AND ";
                condition += " DO.Transferable = 'T' AND DO.ToDocType is null AND DO.DocKey in (Select DISTINCT DocKey From DODTL WHERE TransferedQty < SmallestQty And DODTL.DocKey = DO.DocKey)";
            }

            // When both exist, the search condition and the agent condition are each wrapped in
            // parentheses so that the ORs in the search condition cannot escape the AND.
            string userCondition = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "DO.SalesAgent");
            if (userCondition.Length > 0)
            {
                if (condition.Length == 0)
                    condition = userCondition;
                else
                    condition = String.Format("({0}) AND ({1})", condition, userCondition);
            }

            // Running the condition in a subquery over DO joined with DODTL lets line columns be
            // tested, while IN still returns each matching document only once.
            if (condition.Length != 0)
                sqlCommand += String.Format(" WHERE DO.DocKey IN (Select DO.DocKey From DO, DODTL Where DO.DocKey = DODTL.DocKey And {0} )", condition);

            // Without any search condition the user filter opens the WHERE clause itself.
            string filterByUserSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "DO");
            if (filterByUserSQL.Length > 0)
            {
                if (condition.Length > 0)
                    sqlCommand += " AND " + filterByUserSQL;
                else
                    sqlCommand += " WHERE " + filterByUserSQL;
            }

            cmd.CommandText = sqlCommand;
            // The search uses the configurable search timeout instead of the command default.
            cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
            SqlDataAdapter cmdAdapater = new SqlDataAdapter(cmd);

            long[] resultDataTablePrevRows = null;
            // When the result is not kept, the table is cleared. When it is kept and a check
            // column is named, the keys of ticked rows are recorded so the ticks can be restored
            // after the fill.
            if (criteria.KeepSearchResult == false)
            {
                resultDataTable.Clear();
            }
            else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
            {
                DataRow[] selectedRows = resultDataTable.Select(String.Format("{0} = true", checkEditColumnName));
                resultDataTablePrevRows = new long[selectedRows.Length];
                for (int i = 0; i < selectedRows.Length; i++)
                    resultDataTablePrevRows[i] = Convert.ToInt64(selectedRows[i]["DocKey"]);
            }

            connection.Open();
            // Fill opens no connection of its own here because the connection was opened just
            // before. When the table already has a primary key, fetched rows with an existing
            // DocKey update that row instead of adding a duplicate. The key is set after the first
            // fill.
            cmdAdapater.Fill(resultDataTable);
            if (resultDataTable.PrimaryKey.Length == 0)
                resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };

            // Ticks are restored only on rows whose DocKey is still present after the fill.
            if (resultDataTablePrevRows != null)
            {
                foreach (long docKey in resultDataTablePrevRows)
                {
                    DataRow row = resultDataTable.Rows.Find(docKey);
                    if (row != null)
                    {
                        row[checkEditColumnName] = true;
                    }
                }
            }

        }
        catch (SqlException ex)
        {
            // Unlike LoadAllMasterData, the search rethrows after DataError handles the exception,
            // so the caller sees the failure and the transfer columns are not built.
            DataError.HandleSqlException(ex);
            throw;
        }
        finally
        {
            connection.Close();
        }
        // The transfer columns are rebuilt over the whole table, including rows kept from earlier
        // searches.
        GeneratePartialTransferTo(resultDataTable);
        GenerateTransferFrom(resultDataTable);
    }

    /// <summary>
    /// Runs the advanced search with the same keep-and-retick handling as BasicSearch. The criteria
    /// SQL is tested inside a subquery over DO aliased A, left joined to Debtor, Area and DODTL
    /// aliased B.
    /// </summary>
    public override void AdvanceSearch(DeliveryOrderAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
    {
        string sqlCommand = BuildSalesSQLFromCommaSeparatedString(columnName, false );

        SqlConnection connection = new SqlConnection(myDBSetting.ConnectionString);
        try
        {
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = connection;

            String whereCondition = criteria.BuildSQL(cmd);

            
            String filteringConditionStr = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "DO.SalesAgent");
            // The subquery is always added, with or without criteria, so the main query always has
            // a WHERE clause.
            if (whereCondition != string.Empty)
                sqlCommand += String.Format(" Where DO.DocKey in (Select A.DocKey From DO A LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) LEFT OUTER JOIN Area ON (Debtor.AreaCode=Area.AreaCode) LEFT OUTER JOIN DODTL B ON (A.DocKey = B.DocKey) WHERE {1} ) ", columnName, whereCondition);
            else
                sqlCommand += String.Format(" Where DO.DocKey in (Select A.DocKey From DO A LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) LEFT OUTER JOIN Area ON (Debtor.AreaCode=Area.AreaCode) LEFT OUTER JOIN DODTL B ON (A.DocKey = B.DocKey) )", columnName);

            // Because a WHERE clause is always present, the agent and user filters are always
            // joined with AND.
            if (filteringConditionStr != string.Empty)
                sqlCommand += " AND " + filteringConditionStr;

            string filterByUserSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "DO");
            if (filterByUserSQL.Length > 0)
            {
                sqlCommand += " AND " + filterByUserSQL;
            }

            cmd.CommandText = sqlCommand;
            cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
            SqlDataAdapter cmdAdapater = new SqlDataAdapter(cmd);
            
            long[] resultDataTablePrevRows = null;
            if (criteria.KeepSearchResult == false)  
            {
                
                resultDataTable.Clear();
            }
            else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
            {
                DataRow[] selectedRows = resultDataTable.Select(String.Format("{0} = true", checkEditColumnName));
                resultDataTablePrevRows = new long[selectedRows.Length];
                for (int i = 0; i < selectedRows.Length; i++)
                    resultDataTablePrevRows[i] = Convert.ToInt64(selectedRows[i]["DocKey"]);
            }

            connection.Open();
            cmdAdapater.Fill(resultDataTable);
            if (resultDataTable.PrimaryKey.Length == 0)
                resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };

            if (resultDataTablePrevRows != null)
            {
                foreach (long docKey in resultDataTablePrevRows)
                {
                    DataRow row = resultDataTable.Rows.Find(docKey);
                    if (row != null)
                    {
                        row[checkEditColumnName] = true;
                    }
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
            connection.Close();
        }
        GeneratePartialTransferTo(resultDataTable);
        GenerateTransferFrom(resultDataTable);
    }

    /// <summary>
    /// Fills the outstanding listing. Outstanding documents come from sql1; documents already
    /// transferred as a whole to DR, IV or CS come from sql2 to sql4. The option decides which
    /// group runs, and Both runs all four into the same table.
    /// </summary>
    public override void OutStandingDocumentListingAdvanceSearch(DeliveryOrderAdvanceCriteria criteria, DataTable table, OutStandingPrintingOption outStandingPrintingOption, string checkEditColumnName)
    {
        SqlConnection connection = new SqlConnection(myDBSetting.ConnectionString);
        // A document counts as outstanding when it is transferable, not cancelled, has no header
        // transfer and no line with TransferedQty above 0. Rows come from joining DO and DODTL, so
        // each line of a document yields a row.
        string sql1 = " SELECT  *  FROM DO A, DODTL B WHERE A.DocKey = B.DocKey AND (A.DocKey NOT IN  (SELECT DISTINCT B.DocKey  FROM DODTL A, DO B WHERE A.DocKey = B.DocKey AND  (A.TransferedQty > 0) AND ((B.Transferable = 'T') AND  (B.Cancelled = 'F')) UNION ALL SELECT DISTINCT DocKey FROM DO  WHERE (Transferable = 'F') OR (Cancelled = 'T') OR (ToDocType IS NOT NULL))) AND {0}";
        string sql2 = " Select A.*, C.DocDate as ToDocDate, C.DocNo as ToDocNo from DO A Inner Join DODTL B ON (A.DocKey = B.DocKey) LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) LEFT OUTER JOIN Area ON (Debtor.AreaCode=Area.AreaCode), DR C Where A.Transferable = 'T' and A.ToDocKey is not null and A.ToDocKey = C.DocKey and {0} ";
        string sql3 = " Select A.*, C.DocDate as ToDocDate, C.DocNo as ToDocNo from DO A Inner Join DODTL B ON (A.DocKey = B.DocKey) LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) LEFT OUTER JOIN Area ON (Debtor.AreaCode=Area.AreaCode), IV C Where A.Transferable = 'T' and A.ToDocKey is not null and A.ToDocKey = C.DocKey and {0} ";
        string sql4 = " Select A.*, C.DocDate as ToDocDate, C.DocNo as ToDocNo from DO A Inner Join DODTL B ON (A.DocKey = B.DocKey) LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) LEFT OUTER JOIN Area ON (Debtor.AreaCode=Area.AreaCode), CS C Where A.Transferable = 'T' and A.ToDocKey is not null and A.ToDocKey = C.DocKey and {0} ";

        try
        {
            SqlDataAdapter cmd1Adapater = null;
            SqlDataAdapter cmd2Adapater = null;
            SqlDataAdapter cmd3Adapater = null;
            SqlDataAdapter cmd4Adapater = null; 
            
            if (outStandingPrintingOption == OutStandingPrintingOption.Both || outStandingPrintingOption == OutStandingPrintingOption.OnlyShowOutStandingDocument)
            {
                SqlCommand cmd1 = new SqlCommand();
                cmd1.Connection = connection;
                String whereCondition = criteria.BuildSQL(cmd1);
                // An empty criteria string becomes (1=1) so that the AND before the placeholder
                // still forms valid SQL.
                if (whereCondition == string.Empty) whereCondition = "(1=1)";
                sql1 = String.Format(sql1, whereCondition);

                string tempSql = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd1, "A.SalesAgent");
                if (tempSql != "")
                    sql1 += " and " + tempSql;

                cmd1.CommandText = sql1;
                cmd1.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                cmd1Adapater = new SqlDataAdapter(cmd1);
            }

            if (outStandingPrintingOption == OutStandingPrintingOption.Both || outStandingPrintingOption == OutStandingPrintingOption.DonNotShowOutStandingDocument)
            {
                SqlCommand cmd2 = new SqlCommand();
                SqlCommand cmd3 = new SqlCommand();
                SqlCommand cmd4 = new SqlCommand();
                cmd2.Connection = connection;
                cmd3.Connection = connection;
                cmd4.Connection = connection;
                               
                // Criteria SQL is built once per command, since BuildSQL receives the command it
                // is building for and each command carries only its own parameters.
                string whereCondition2 = criteria.BuildSQL(cmd2);
                if (whereCondition2 == string.Empty) whereCondition2 = "(1=1)";
                sql2 = String.Format(sql2, whereCondition2);
                string whereCondition3 = criteria.BuildSQL(cmd3);
                if (whereCondition3 == string.Empty) whereCondition3 = "(1=1)";
                sql3 = String.Format(sql3, whereCondition3);
                string whereCondition4 = criteria.BuildSQL(cmd4);
                if (whereCondition4 == string.Empty) whereCondition4 = "(1=1)";
                sql4 = String.Format(sql4, whereCondition4);

                string tempSql = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd2, "A.SalesAgent");
                if (tempSql != "")
                    sql2 += " and " + tempSql;
                tempSql = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd3, "A.SalesAgent");
                if (tempSql != "")
                    sql3 += " and " + tempSql;
                tempSql = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd4, "A.SalesAgent");
                if (tempSql != "")
                    sql4 += " and " + tempSql;

                cmd2.CommandText = sql2;
                cmd3.CommandText = sql3;
                cmd4.CommandText = sql4;
                cmd2.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                cmd3.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                cmd4.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                cmd2Adapater = new SqlDataAdapter(cmd2);
                cmd3Adapater = new SqlDataAdapter(cmd3);
                cmd4Adapater = new SqlDataAdapter(cmd4);
            }

            // The keep-result handling matches BasicSearch and runs before any fill.
            long[] resultDataTablePrevRows = null;
            if (criteria.KeepSearchResult == false)
            {
                table.Clear();
            }
            else if (checkEditColumnName.Length > 0 && table.Rows.Count > 0)
            {
                DataRow[] selectedRows = table.Select(String.Format("{0} = true", checkEditColumnName));
                resultDataTablePrevRows = new long[selectedRows.Length];
                for (int i = 0; i < selectedRows.Length; i++)
                    resultDataTablePrevRows[i] = Convert.ToInt64(selectedRows[i]["DocKey"]);
            }

            // No connection is opened here; each Fill opens the closed connection and closes it
            // again. When the option is neither Both nor one of the two named values, no adapter
            // is filled.
            if (outStandingPrintingOption == OutStandingPrintingOption.Both || outStandingPrintingOption == OutStandingPrintingOption.OnlyShowOutStandingDocument)
                cmd1Adapater.Fill(table);

            if (outStandingPrintingOption == OutStandingPrintingOption.Both || outStandingPrintingOption == OutStandingPrintingOption.DonNotShowOutStandingDocument)
            {
                cmd2Adapater.Fill(table);
                cmd3Adapater.Fill(table);
                cmd4Adapater.Fill(table);
            }

            if (table.PrimaryKey.Length == 0)
                table.PrimaryKey = new DataColumn[] { table.Columns["DocKey"] };

            if (resultDataTablePrevRows != null)
            {
                foreach (long docKey in resultDataTablePrevRows)
                {
                    DataRow row = table.Rows.Find(docKey);
                    if (row != null)
                    {
                        row[checkEditColumnName] = true;
                    }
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
            // The connection is closed and disposed whether the fills succeeded or failed.
            if (connection != null)
            {
                connection.Close();
                connection.Dispose();
            }
        }
    }

    /// <summary>
    /// Same flow as the advanced outstanding listing, but conditions come from GetWhereSQL and the
    /// option is read from the criteria. sql1 uses the unaliased DO table, so the agent filter
    /// refers to DO.SalesAgent.
    /// </summary>
    public override void OutStandingDocumentListingBasicSearch(DeliveryOrderReportingCriteria criteria, DataTable table, string checkEditColumnName)
    {
        
        SqlConnection connection = new SqlConnection(myDBSetting.ConnectionString);
        // The criteria string is added through {0}, and the agent filter is appended after it.
        // Debtor takes alias D, the alias the criteria's area and debtor type filters use.
        string sql1 = "SELECT  *  FROM DO Left Outer Join Debtor D On DO.DebtorCode = D.AccNo WHERE (DocKey NOT IN  (SELECT DISTINCT B.DocKey  FROM DODTL A, DO B WHERE A.DocKey = B.DocKey AND  (A.TransferedQty > 0) AND ((B.Transferable = 'T') AND (B.Cancelled = 'F')) UNION ALL SELECT DISTINCT DocKey FROM DO WHERE (Transferable = 'F') OR (Cancelled = 'T')  OR (ToDocType IS NOT NULL))) AND {0} ";
        // In these three queries Debtor is aliased B and Area is joined through it, unlike the
        // alias D used in sql1.
        string sql2 = " Select DO.*, DR.DocDate as ToDocDate, DR.DocNo as ToDocNo from DO LEFT OUTER JOIN Debtor B ON (DO.DebtorCode=B.AccNo) LEFT OUTER JOIN Area ON (B.AreaCode=Area.AreaCode), DR Where DO.Transferable = 'T' and DO.ToDocKey is not null and DO.ToDocKey = DR.DocKey and {0} ";
        string sql3 = " Select DO.*, IV.DocDate as ToDocDate, IV.DocNo as ToDocNo from DO LEFT OUTER JOIN Debtor B ON (DO.DebtorCode=B.AccNo) LEFT OUTER JOIN Area ON (B.AreaCode=Area.AreaCode), IV Where DO.Transferable = 'T' and DO.ToDocKey is not null and DO.ToDocKey = IV.DocKey and {0} ";
        string sql4 = " Select DO.*, CS.DocDate as ToDocDate, CS.DocNo as ToDocNo from DO LEFT OUTER JOIN Debtor B ON (DO.DebtorCode=B.AccNo) LEFT OUTER JOIN Area ON (B.AreaCode=Area.AreaCode), CS Where DO.Transferable = 'T' and DO.ToDocKey is not null and DO.ToDocKey = CS.DocKey and {0} ";

        try
        {
            SqlDataAdapter cmd1Adapater = null;
            SqlDataAdapter cmd2Adapater = null;
            SqlDataAdapter cmd3Adapater = null;
            SqlDataAdapter cmd4Adapater = null;

            if (criteria.OutStandingPrintingOption == OutStandingPrintingOption.Both || criteria.OutStandingPrintingOption == OutStandingPrintingOption.OnlyShowOutStandingDocument)
            {
                SqlCommand cmd1 = new SqlCommand();
                cmd1.Connection = connection;
                // As in the advanced listing, the condition is built separately for each command
                // so parameters end up on the command that uses them.
                String whereCondition = GetWhereSQL(criteria, cmd1);
                if (whereCondition == string.Empty) whereCondition = "(1=1)";
                sql1 = String.Format(sql1, whereCondition);

                string tempSql = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd1, "DO.SalesAgent");
                if (tempSql != "")
                    sql1 += " and " + tempSql;

                cmd1.CommandText = sql1;
                cmd1.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                cmd1Adapater = new SqlDataAdapter(cmd1);
            }

            if (criteria.OutStandingPrintingOption == OutStandingPrintingOption.Both || criteria.OutStandingPrintingOption == OutStandingPrintingOption.DonNotShowOutStandingDocument)
            {
                SqlCommand cmd2 = new SqlCommand();
                SqlCommand cmd3 = new SqlCommand();
                SqlCommand cmd4 = new SqlCommand();
                cmd2.Connection = connection;
                cmd3.Connection = connection;
                cmd4.Connection = connection;

                string whereCondition2 = GetWhereSQL(criteria, cmd2);
                if (whereCondition2 == string.Empty) whereCondition2 = "(1=1)";
                sql2 = String.Format(sql2 , whereCondition2);
                string whereCondition3 = GetWhereSQL(criteria, cmd3);
                if (whereCondition3 == string.Empty) whereCondition3 = "(1=1)";
                sql3 = string.Format(sql3, whereCondition3);
                string whereCondition4 = GetWhereSQL(criteria, cmd4);
                if (whereCondition4 == string.Empty) whereCondition4 = "(1=1)";
                sql4 = String.Format(sql4, whereCondition4);

                string tempSql = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd2, "DO.SalesAgent");
                if (tempSql != "")
                    sql2 += " and " + tempSql;
                tempSql = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd3, "DO.SalesAgent");
                if (tempSql != "")
                    sql3 += " and " + tempSql;
                tempSql = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd4, "DO.SalesAgent");
                if (tempSql != "")
                    sql4 += " and " + tempSql;

                cmd2.CommandText = sql2;
                cmd3.CommandText = sql3;
                cmd4.CommandText = sql4;
                cmd2.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                cmd3.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                cmd4.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                cmd2Adapater = new SqlDataAdapter(cmd2);
                cmd3Adapater = new SqlDataAdapter(cmd3);
                cmd4Adapater = new SqlDataAdapter(cmd4);
            }

            long[] resultDataTablePrevRows = null;
            // KeepSearchResult is read through the SearchCriteria type.
            if (((SearchCriteria)criteria).KeepSearchResult == false)
            {
                table.Clear();
            }
            else if (checkEditColumnName.Length > 0 && table.Rows.Count > 0)
            {
                DataRow[] selectedRows = table.Select(String.Format("{0} = true", checkEditColumnName));
                resultDataTablePrevRows = new long[selectedRows.Length];
                for (int i = 0; i < selectedRows.Length; i++)
                    resultDataTablePrevRows[i] = Convert.ToInt64(selectedRows[i]["DocKey"]);
            }

            if (criteria.OutStandingPrintingOption == OutStandingPrintingOption.Both || criteria.OutStandingPrintingOption == OutStandingPrintingOption.OnlyShowOutStandingDocument)
                cmd1Adapater.Fill(table);

            if (criteria.OutStandingPrintingOption == OutStandingPrintingOption.Both || criteria.OutStandingPrintingOption == OutStandingPrintingOption.DonNotShowOutStandingDocument)
            {
                cmd2Adapater.Fill(table);
                cmd3Adapater.Fill(table);
                cmd4Adapater.Fill(table);
            }

            if (table.PrimaryKey.Length == 0)
                table.PrimaryKey = new DataColumn[] { table.Columns["DocKey"] };

            if (resultDataTablePrevRows != null)
            {
                foreach (long docKey in resultDataTablePrevRows)
                {
                    DataRow row = table.Rows.Find(docKey);
                    if (row != null)
                    {
                        row[checkEditColumnName] = true;
                    }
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
            if (connection != null)
            {
                connection.Close();
                connection.Dispose();
            }
        }
    }

    /// <summary>
    /// Clears the header-level transfer link on QT and SO rows that point at this DO key, leaving
    /// line-level links untouched.
    /// </summary>
    protected override void RemoveLinkFromFullTransfer(DBSetting newDBSetting, long docKey)
    {
        newDBSetting.ExecuteNonQuery("UPDATE QT SET ToDocType=NULL, ToDocKey=NULL, ToDtlKey=NULL WHERE ToDocType=? AND ToDocKey=?", "DO", docKey);
        newDBSetting.ExecuteNonQuery("UPDATE SO SET ToDocType=NULL, ToDocKey=NULL, ToDtlKey=NULL WHERE ToDocType=? AND ToDocKey=?", "DO", docKey);
    }

    private void UpdateDeletedRowBackToDRProcessingDO(DBSetting newDBSetting, DeliveryOrder deliveryOrder)
    {
        String sql = "UPDATE DRProcessing SET IsAllowOPEdit='T' WHERE DocKey IN (select A.DRPKey from DRProcessingDO A WHERE A.DODtlKey=@DODtlKey AND A.DRPKey NOT IN (select DRPKey from DRProcessingDO where DRPKey IN (select A.DRPKey from DRProcessingDO A WHERE A.DODtlKey=@DODtlKey) AND DODtlKey<>@DODtlKey))";
        // Deleted rows only keep their Original version, so DtlKey is read from that version.
        foreach (DataRow dr in deliveryOrder.DataTableDetail.Select("", "", DataViewRowState.Deleted))
        {
            long dtlKey = Convert.ToInt64(dr["DtlKey", System.Data.DataRowVersion.Original]);
            newDBSetting.ExecuteNonQuery(sql, new SqlParameter("@DODtlKey", dtlKey));

            // The link is cleared only after the update above, because that update finds the
            // DRProcessing rows through this same DODtlKey link.
            newDBSetting.ExecuteNonQuery("UPDATE DRProcessingDO SET DODocKey=NULL, DODocNo=NULL, DODtlKey=NULL WHERE DODtlKey=?", dtlKey);
        }
    }

    /// <summary>
    /// Reopens DRProcessing rows whose DRProcessingDO links all point at this document, then clears
    /// every link to it. This update also has to run before the links are cleared.
    /// </summary>
    private void UnlinkDRProcessingDO(DBSetting newDBSetting, DeliveryOrder deliveryOrder)
    {
        String sql = "UPDATE DRProcessing SET IsAllowOPEdit='T' WHERE DocKey IN (select A.DRPKey from DRProcessingDO A WHERE A.DODocKey=@RefDocKey AND A.DRPKey NOT IN (select DRPKey from DRProcessingDO where DRPKey IN (select A.DRPKey from DRProcessingDO A WHERE A.DODocKey=@RefDocKey) AND DODocKey<>@RefDocKey))";
        newDBSetting.ExecuteNonQuery(sql, new SqlParameter("@RefDocKey", deliveryOrder.DocKey));

        newDBSetting.ExecuteNonQuery("UPDATE DRProcessingDO SET DODocKey=NULL, DODocNo=NULL, DODtlKey=NULL WHERE DODocKey=?", deliveryOrder.DocKey);
    }
   
    /// <summary>
    /// In data mode, reads the single QTDTL line with the given key under UPDLOCK and ROWLOCK
    /// hints. In schema mode, returns only the QTDTL columns with no rows and adds no parameter.
    /// </summary>
    internal override DataTable LoadQuotationItemQty(object FromDocDtlKey, bool isLoadSchema)
    {

        String sql;
        // The key is bound as a BigInt parameter, so FromDocDtlKey must convert to a 64-bit
        // integer.
        if (!isLoadSchema)
            sql = "Select * From QTDTL WITH (UPDLOCK, ROWLOCK) where DtlKey = @FromDocDtlKey";
        else
            sql = "Select * From QTDTL";

        SqlConnection connection = new SqlConnection(myDBSetting.ConnectionString);
        SqlCommand cmd = new SqlCommand(sql, connection);
        if (!isLoadSchema)
            cmd.Parameters.Add("@FromDocDtlKey", SqlDbType.BigInt).Value = FromDocDtlKey;
        try
        {
            connection.Open();
            SqlDataAdapter cmdAdapter = new SqlDataAdapter(cmd);
            DataTable masterCmdTable = new DataTable();
            if (!isLoadSchema)
                cmdAdapter.Fill(masterCmdTable);
            else
                cmdAdapter.FillSchema(masterCmdTable, SchemaType.Mapped);
            return masterCmdTable;
        }
        catch (SqlException ex)
        {
            // When DataError.HandleSqlException returns instead of throwing, the caller receives
            // null rather than a table.
            DataError.HandleSqlException(ex);
            return null;
        }
        finally
        {
            connection.Close();
            connection.Dispose();
        }
    }

    /// <summary>
    /// Same as LoadQuotationItemQty but reads SODTL.
    /// </summary>
    internal override DataTable LoadSalesOrderItemQty(object FromDocDtlKey, bool isLoadSchema)
    {

        String sql;
        if (!isLoadSchema)
            sql = "Select * From SODTL WITH (UPDLOCK, ROWLOCK) where DtlKey = @FromDocDtlKey";
        else
            sql = "Select * From SODTL";

        SqlConnection connection = new SqlConnection(myDBSetting.ConnectionString);
        SqlCommand cmd = new SqlCommand(sql, connection);
        if (!isLoadSchema)
            cmd.Parameters.Add("@FromDocDtlKey", SqlDbType.BigInt).Value = FromDocDtlKey;
        try
        {
            connection.Open();
            SqlDataAdapter cmdAdapater = new SqlDataAdapter(cmd);
            DataTable masterCmdTable = new DataTable();
            if (!isLoadSchema)
                cmdAdapater.Fill(masterCmdTable);
            else
                cmdAdapater.FillSchema(masterCmdTable, SchemaType.Mapped);
            return masterCmdTable;
        }
        catch (SqlException ex)
        {
            DataError.HandleSqlException(ex);
            return null;
        }
        finally
        {
            connection.Close();
            connection.Dispose();
        }
    }

    /// <summary>
    /// Builds the column list for the document info table: a fixed set of header fields followed by
    /// every UDF field defined for DO.
    /// </summary>
    private string GetDocumentInfoColumns()
    {
        String result = "DocKey, DocNo, DocDate, DebtorCode, DebtorName, SalesAgent, NetTotal, Description, " +
                        "ShipVia, ShipInfo, Ref, RefDocNo, Remark1, Remark2, Remark3, Remark4, " +
                        "Phone1, Fax1, Attention, InvAddr1, InvAddr2, InvAddr3, InvAddr4, " +
                        "DeliverAddr1, DeliverAddr2, DeliverAddr3, DeliverAddr4, DeliverPhone1, DeliverFax1, DeliverContact, " +
                        "SalesExemptionNo, SalesExemptionExpiryDate";

        // UDF fields are appended in the order GetUDF returns them, each with a leading comma, so
        // the list has no trailing comma.
        foreach (UDFColumn udf in new UDFUtil(myDBSetting).GetUDF("DO"))
        {
            result += ", " + udf.FieldName;
        }
        return result;
    }

    /// <summary>
    /// A null key array returns every DO row. Otherwise only the listed keys are read through a
    /// single parameter.
    /// </summary>
    public override DataTable GetDocumentInfoTable(long[] docKeys)
    {
        String fields = GetDocumentInfoColumns();
        string selectQuery;
        if (docKeys == null)
        {
            selectQuery = String.Format("SELECT {0} FROM DO", fields);
            return myDBSetting.GetDataTable(selectQuery, true);
        }
        else
        {
            // The keys are joined into one string and passed to the List function in the query, so
            // the whole array travels as one parameter however many keys it holds.
            string docKeyCommaStr = CYDETOR.Misc.StringHelper.ArrayListToCommaString(new System.Collections.ArrayList(docKeys));
            selectQuery = string.Format("SELECT {0} FROM DO WHERE DocKey IN (SELECT * FROM List(?))", fields);

            return myDBSetting.GetDataTable(selectQuery, true, docKeyCommaStr);
        }
    }

    /// <summary>
    /// Saves edits to the document info table through a select of the same columns that
    /// GetDocumentInfoTable read, including the UDF fields.
    /// </summary>
    public override void SaveDocumentInfoTable(DataTable table)
    {
        try
        {
            string fields = GetDocumentInfoColumns();
            myDBSetting.SimpleSaveDataTable(table, String.Format("SELECT {0} FROM DO", fields));
        }
        catch (System.Data.DBConcurrencyException)
        {
            // A concurrency failure is reported as a localized save-aborted message; other
            // exceptions propagate unchanged.
            throw new CYDETOR.TelroNex.ContextException.StandardApplicationException(
                Localizer.GetString(DeliveryOrderStringId.ErrorMessage_SaveAborted));
        }
    }       
 }
}
