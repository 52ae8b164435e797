/*
 * Wraps a stock assembly order held in a DataSet whose Master table has one row, alongside a
 * Detail table and an ASMBOMOptional table, and keeps the two main tables consistent while they
 * are edited. The constructor hooks master and detail table events. Those handlers rebuild BOM
 * lines when the master item changes, rescale quantities, recompute unit costs and subtotals, roll
 * child subtotals up into parent lines and forward each change to a script object. Counter fields
 * act as nestable switches that silence parts of this cascade while the code writes fields itself.
 * A View/Edit/New mode gates editing, importing, saving, cancelling and deleting; Save validates
 * the lines, stamps audit fields and hands the data to the command. Import and export to XML and
 * to tab-delimited text work on the same tables.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.IO;
using CYDETOR.Data;
using DataRow = System.Data.DataRow;
using DataRowView = System.Data.DataRowView;
using DataRowVersion = System.Data.DataRowVersion;
using DataTable = System.Data.DataTable;
using DataColumn = System.Data.DataColumn;
using DataView = System.Data.DataView;
using DataSet = System.Data.DataSet;
using DataRowAction = System.Data.DataRowAction;
using DataRowState = System.Data.DataRowState;
using DataViewRowState = System.Data.DataViewRowState;
using DataColumnChangeEventHandler = System.Data.DataColumnChangeEventHandler;
using DataColumnChangeEventArgs = System.Data.DataColumnChangeEventArgs;
using Convert = CYDETOR.Data.Convert;
using DBSetting = CYDETOR.Data.DBSetting;
using StringHelper = CYDETOR.Misc.StringHelper;
using Rtf = CYDETOR.Misc.Rtf;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.LicenseControl;

namespace CYDETOR.TelroNex.Manufacturing.StockAssemblyOrder
{

    public partial class StockAssemblyOrder : Document.IImportExport
    {
        /// <summary>
        /// Names the constructor uses to find its tables in the supplied DataSet; ImportFromDataSet
        /// also requires the first incoming table to carry the master name before it copies
        /// anything.
        /// </summary>
        private const string MasterTableName = "Master";
        private const string DetailTableName = "Detail";
        private const string ASMBOMOptionalTableName = "ASMBOMOptional";

        /// <summary>
        /// Shared with the command object. The three table fields below point into it, and myRow is
        /// the master table's first row, so every master property, Save and the import code read
        /// and write that one row.
        /// </summary>
        internal DataSet myDataSet;
        /// <summary>
        /// Current mode. Save, Cancel, Edit, Delete, the import methods and every detail-editing
        /// method check it; Save and Cancel set it back to View, and Edit moves it from View to
        /// Edit.
        /// </summary>
        private StockAssemblyOrderAction myAction;
        private DataRow myRow;

        private StockAssemblyOrderCommand myCommand;

        private DataTable myMasterTable;
        private DataTable myDetailTable;
        private DataTable myASMBOMOptionalTable;
        /// <summary>
        /// Set to false if you want to prevent auto load detail from item master file
        /// </summary>
        private bool myEnableAutoLoadItemDetail = false;

        /// <summary>
        /// Nesting counters. Each Disable call adds one and each Enable call subtracts one without
        /// going below zero. The matching handler is skipped while its count is above zero, so
        /// every Disable needs exactly one Enable, usually in a finally block, or the handler stays
        /// off.
        /// </summary>
        private int myColumnChangedCounter;
        private int myColumnChangingCounter;
        private int myUpdateCostCounter;
        /// <summary>
        /// When true, Save keeps the stored LastModified and LastModifiedUserID on an edited
        /// document; new documents are stamped regardless.
        /// </summary>
        private bool myKeepLastModifiedInfo = false;
        private UpdateBusinessFlowDelegate myUpdateBusinessFlowEvent;

        internal CYDETOR.TelroNex.Scripting.ScriptObject myScriptObject;

        /// <summary>
        /// Requires the Master, Detail and ASMBOMOptional tables to exist in aDataSet and the
        /// Master table to already hold its row, because myRow is taken as Rows[0] and indexing an
        /// empty table throws.
        /// </summary>
        internal StockAssemblyOrder(StockAssemblyOrderCommand command, DataSet aDataSet, StockAssemblyOrderAction action)
        {
            myCommand = command;
            myDataSet = aDataSet;
            myAction = action;

            // Created for the ASMORDER script context before the events are hooked, because the
            // handlers call OnMasterColumnChanged, OnDetailColumnChanged, OnNewDetail and
            // OnAssignNewDetailFromRawMaterialRecord on it.
            myScriptObject = CYDETOR.TelroNex.Scripting.ScriptManager.CreateObject(command.DBSetting, "ASMORDER");

            myMasterTable = myDataSet.Tables[MasterTableName];
            myDetailTable = myDataSet.Tables[DetailTableName];
            myASMBOMOptionalTable = myDataSet.Tables[ASMBOMOptionalTableName];

            // Cached once. All master properties, Save and the handlers use this row, so the
            // Master table must hold the document's row before construction.
            myRow = myMasterTable.Rows[0];

            // The same handler methods are detached and reattached elsewhere (BeginLoadDetailData,
            // EndLoadDetailData, the master ItemCode branch, PrepareForDispose). Delegates built
            // from the same instance method compare equal, so removing a newly created delegate
            // detaches these subscriptions.
            myMasterTable.ColumnChanged += new DataColumnChangeEventHandler(MasterDataColumnChangeEventHandler);
            myDetailTable.RowChanged += new System.Data.DataRowChangeEventHandler(myDetailTable_RowChanged);
            myDetailTable.ColumnChanged += new DataColumnChangeEventHandler(DetailDataColumnChangedEventHandler);
            // Changing is only triggered when a value in a table is experiencing change. Changed occurred after change
            myDetailTable.ColumnChanging += new DataColumnChangeEventHandler(DetailDataColumnChangingEventHandler);
            myDetailTable.RowDeleted += new System.Data.DataRowChangeEventHandler(DetailDataRowDeletedEventHandler);
            myDetailTable.RowDeleting +=new System.Data.DataRowChangeEventHandler(myDetailTable_RowDeleting);
        }

        /// <summary>
        /// Master columns that identify, date, total, count, audit, sync or link the document are
        /// never copied by an import, so the target keeps its own values. The comparison ignores
        /// case: "docno" matches DocNo and returns false, while any name not in the list returns
        /// true.
        /// </summary>
        public static bool CanCopyMasterField(string columnName)
        {
            // Identity, audit, total and transfer-link columns; the list is rebuilt on every call.
            string[] ignoreList = new string[] { CommonField.DocKey, CommonField.DocNo, CommonField.DocDate, CommonField.Total, 
                CommonField.PrintCount, CommonField.Cancelled,  CommonField.LastModified, CommonField.LastModifiedUserID, CommonField.CreatedTimeStamp, 
                CommonField.CreatedUserID, CommonField.LastUpdate, CommonField.CanSync, CommonField.Guid,
                CommonField.TransferedQty,CommonField.FromDocType, CommonField.FromDocDtlKey};

            foreach (string s in ignoreList)
            {
                if (String.Compare(s, columnName, true) == 0)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Detail columns skipped when copying imported rows: keys, sequence, GUID, transfer
        /// quantities and OldDtlKey. OldDtlKey must be skipped because the incoming table also gets
        /// an empty OldDtlKey column, which would otherwise overwrite the remap value
        /// ImportFromDataSet writes. Keeping DtlKey and Seq out preserves the fresh values
        /// AddDetail assigns.
        /// </summary>
        public static bool CanCopyDetailField(string columnName)
        {
            // Matched without regard to case, as in CanCopyMasterField.
            string[] ignoreList = new string[] { CommonField.DtlKey, CommonField.DocKey, CommonField.Seq, "OldDtlKey", CommonField.Guid,
                CommonField.TransferedQty,"TransferPOQty"};

            foreach (string s in ignoreList)
            {
                if (String.Compare(s, columnName, true) == 0)
                {
                    return false;
                }
            }

            return true;
        }

        public CYDETOR.TelroNex.Scripting.ScriptObject ScriptObject
        {
            get { return myScriptObject; }
        }


		private string myDocNoFormatName = "";
		/// <summary>
		/// The setter raises SetDocNoFormatEvent with the new name before storing it, so a
		/// subscriber that reads DocNoFormatName during the event still sees the previous name.
		/// </summary>
		public string DocNoFormatName
		{
			get { return myDocNoFormatName; }
            set
            {
                if (SetDocNoFormatEvent != null)
                {
                    SetDocNoFormatEvent(value);
                }
				myDocNoFormatName = value; 
			}
		}

        /// <summary>
        /// When true, entering a detail ItemCode copies description, further description and cost
        /// from the item record and, on multilevel orders, expands BOM sub-items. When false, only
        /// batch, location and unit cost are refreshed. It starts as false.
        /// </summary>
        public bool EnableAutoLoadItemDetail
        {
            get { return myEnableAutoLoadItemDetail; }
            set { myEnableAutoLoadItemDetail = value; }
        }

        public DataTable DataTableMaster
        {
            get { return myMasterTable; }
        }

        public DataTable DataTableDetail
        {
            get { return myDetailTable; }
        }

        public DataTable DataTableASMBOMOptional
        {
            get { return myASMBOMOptionalTable; }
        }

        public DataSet StockAssemblyOrderDataSet
        {
            get { return myDataSet; }
        }

        /// <summary>
        /// Counts only current (not deleted) detail rows; Save rejects an order whose count is
        /// zero.
        /// </summary>
        public int DetailCount
        {
            get { return GetValidDetailRows().Length; }
        }

        public StockAssemblyOrderAction Action
        {
            get { return myAction; }
        }

        public StockAssemblyOrderCommand Command
        {
            get { return myCommand; }
        }

        public UpdateBusinessFlowDelegate UpdateBusinessFlowEvent
        {
            get { return myUpdateBusinessFlowEvent; }
            set { myUpdateBusinessFlowEvent = value; }
        }

        public event CYDETOR.TelroNex.Invoicing.ConfirmChangingItemCodeEventHandler MasterItemCodeChangedEvent;
        public event CYDETOR.TelroNex.Invoicing.ConfirmChangingItemCodeEventHandler DetailItemCodeChangedEvent;

        public DataRow MasterRow
        {
            get { return myRow; }
        }

        public bool KeepLastModifiedInfo
        {
            get { return myKeepLastModifiedInfo; }
            set { myKeepLastModifiedInfo = value; }
        }


        public event PauseUndoDelegate PauseUndoEvent;
        public event ResumeUndoDelegate ResumeUndoEvent;
		/// <summary>
		/// Raised when DocNoFormatName is set
		/// </summary>
		public event CYDETOR.TelroNex.Invoicing.SetDocNoFormatEventHandler SetDocNoFormatEvent;


        #region Code disable MasterColumnChangedEvent, DetailColumnChangedEvent, UpdateCost Event

        /// <summary>
        /// These helpers drive the counters declared above; the handlers test them through the
        /// Is…Disabled methods at their start.
        /// </summary>
        private void DisableColumnChangedEvent()
        {
            myColumnChangedCounter++;
        }

        private void DisableColumnChangingEvent()
        {
            myColumnChangingCounter++;
        }

        private void EnableColumnChangedEvent()
        {
            if (myColumnChangedCounter > 0)
                myColumnChangedCounter--;
        }

        private void EnableColumnChangingEvent()
        {
            if (myColumnChangingCounter > 0)
                myColumnChangingCounter--;
        }

        private bool IsColumnChangedEventDisabled()
        {
            return myColumnChangedCounter > 0;
        }

        private bool IsColumnChangingEventDisabled()
        {
            return myColumnChangingCounter > 0;
        }

        private void DisableUpdateCostEvent()
        {
            myUpdateCostCounter++;
        }

        private void EnableUpdateCostEvent()
        {
            if (myUpdateCostCounter > 0)
                myUpdateCostCounter--;
        }

        private bool IsUpdateCostEventDisabled()
        {
            return myUpdateCostCounter > 0;
        }

        #endregion

        #region Transfer

        /// <summary>
        /// Each assignment still raises the master column handler even inside BeginEdit. Setting
        /// ItemCode first rebuilds the detail lines from that item's BOM; setting Qty then rescales
        /// top-level detail quantities and AssemblyCost to the sales order quantity. The rebuild
        /// calls AddDetail, which throws in View mode, so the order must be in New or Edit mode
        /// when the item has BOM lines.
        /// </summary>
        public void TransferFromSO(long dtlKey, string itemCode, decimal qty)
        {
            myRow.BeginEdit();
            myRow[DALItem.ItemCode] = itemCode;
            myRow[CommonField.Qty] = qty;
            myRow[CommonField.FromDocType] = "SO";
            myRow[CommonField.FromDocDtlKey] = dtlKey;
            myRow.EndEdit();
        }

        #endregion

        #region Data Update Control

        /// <summary>
        /// Forwards to PauseUndoEvent; with no subscriber it does nothing. Handlers that make many
        /// cascading edits pair it with ResumeUndo(true) in a finally block, so the pause always
        /// ends even when an edit throws.
        /// </summary>
        public void PauseUndo()
        {
            if (PauseUndoEvent != null)
            {
                PauseUndoEvent();
            }
        }

        /// <summary>
        /// Forwards captureChanges to ResumeUndoEvent; with no subscriber it does nothing.
        /// </summary>
        public void ResumeUndo(bool captureChanges)
        {
            if (ResumeUndoEvent != null)
            {
                ResumeUndoEvent(captureChanges);
            }
        }

        #endregion


        #region Tempfile Related

        /// <summary>
        /// Passes this order and the reason to the command, which does the temporary save.
        /// </summary>
        public void SaveToTempDocument(string saveReason)
        {
            myCommand.SaveToTempDocument(this, saveReason);
        }
        #endregion

        #region Save/Cancel/Edit

        /// <summary>
        /// Kept for older callers; userID is discarded and the parameterless Save runs.
        /// </summary>
        [Obsolete("The userID parameter will be ignored.")]
        public void Save(string userID)
        {
            Save();
        }

        /// <summary>
        /// Checks run in this order: mode, transaction count, fiscal-year date, at least one
        /// current detail, per-line location and quantity, transferred-quantity limits, then change
        /// detection. Audit fields are stamped and the command writes the data only when something
        /// changed. Any path that does not throw ends in View mode, so a Save with no changes still
        /// leaves edit mode without writing.
        /// </summary>
        public void Save()
        {
            if (myAction == StockAssemblyOrderAction.View)
            {
                throw new Exception(Localizer.GetString(StockAssemblyOrderStringId.ErrorMessage_CannotSave));
            }

            // Transaction-count and fiscal-year checks run before any detail validation, so they
            // can reject the save even when the lines are valid.
            TransactionControl.CheckTransactionCount(myCommand.DBSetting);

            myCommand.myFiscalYear.CheckTransactionDate((DateTime)DocDate, "StockAssemblyOrder", myCommand.DBSetting);

            if (DetailCount == 0)
            {
                throw new ContextException.NoDetailRecordFoundException(); //Document Must have at least 1 detail item
            }

            // Starts from the master row state. Any changed current detail sets it below, and so
            // does any deleted detail, so an edit that only removed lines still counts as
            // modified.
            bool modified = (myRow.RowState != DataRowState.Unchanged);

            foreach (DataRow row in GetValidDetailRows())
            {
                if (!modified)
                {
                    if (row.RowState != DataRowState.Unchanged)
                    {
                        modified = true;
                    }
                }
                // Lines with a blank item code, such as the "Assembly Cost" line AddAssemblyCost
                // creates, skip the location and negative-quantity checks.
                if (row[CommonField.ItemCode].ToString().Length > 0)
                {
                    if (row[CommonField.Location] == DBNull.Value)
                    {
                        throw new ContextException.NullLocationException(); //Location cannot be null
                    }
                    if (Convert.ToDecimal(row[CommonField.Qty]) < 0)
                    {
                        throw new ContextException.NotAllowNegativeQuantityException();
                    }
                }
            }

            // Transferred quantity may not exceed ordered quantity on the master or on any
            // non-deleted detail. For example, master Qty 5 with TransferedQty 8 throws and names
            // the master ItemCode. Deleted rows are skipped because reading the current version of
            // a deleted row throws.
            if (Convert.ToDecimal(myRow[CommonField.TransferedQty]) > Convert.ToDecimal(myRow[CommonField.Qty]))
            {
                throw new Invoicing.PartialTransferQtyLessThanTransferedQtyException(myRow[DALItem.ItemCode].ToString());
            }
            foreach (DataRow row in myDetailTable.Rows)
            {
                if (row.RowState != DataRowState.Deleted && Convert.ToDecimal(row[CommonField.TransferedQty]) > Convert.ToDecimal(row[CommonField.Qty]))
                {
                    throw new Invoicing.PartialTransferQtyLessThanTransferedQtyException(row[DALItem.ItemCode].ToString());
                }
            }
            if (!modified)
            {
                // GetValidDetailRows excludes deleted rows, so a separate select over the Deleted
                // row state is needed to notice lines that were only removed.
                if (myDetailTable.Select("", CommonField.Seq, DataViewRowState.Deleted).Length > 0)
                {
                    modified = true;
                }
            }

            if (modified)
            {
                // User and server time are always stamped on new documents, and on edits unless
                // KeepLastModifiedInfo is set.
                if (!myKeepLastModifiedInfo || myAction == StockAssemblyOrderAction.New)
                {
                    myRow[CommonField.LastModifiedUserID] = myCommand.UserAuthentication.LoginUserID;
                    myRow[CommonField.LastModified] = myCommand.DBSetting.GetServerTime();
                }
                // On a first save the creation stamp and creator are copied from the last-modified
                // values just written. They are filled only while still empty (MinValue date,
                // blank user), so later saves keep them.
                if (Convert.ToDateTime(myRow[CommonField.CreatedTimeStamp]) == DateTime.MinValue)
                {
                    myRow[CommonField.CreatedTimeStamp] = myRow[CommonField.LastModified];
                }
                if (myRow[CommonField.CreatedUserID].ToString().Length == 0)
                {
                    myRow[CommonField.CreatedUserID] = myRow[CommonField.LastModifiedUserID];
                }
                // LastUpdate goes up by one on every save that writes. EndEdit commits any edit
                // still open on the master row before the command reads it.
                myRow[CommonField.LastUpdate] = Convert.ToInt32(myRow[CommonField.LastUpdate]) + 1;
                myRow.EndEdit();

                myCommand.SaveData(this);
            }

            // Reached whether or not anything was written.
            myAction = StockAssemblyOrderAction.View;


        }

        /// <summary>
        /// Cancel any changes made to the current document, or cancel adding new document.
        /// </summary>
        public void Cancel()
        {
            // Only New or Edit mode can be cancelled.
            if (myAction == StockAssemblyOrderAction.View)
            {
                throw new Exception(Localizer.GetString(StockAssemblyOrderStringId.ErrorMessage_CannotCancel));
            }
            // RejectChanges restores every table in the dataset to its last accepted state. It
            // drops added rows, including lines created by BOM expansion, and brings back modified
            // and deleted ones.
            myDataSet.RejectChanges();

            myAction = StockAssemblyOrderAction.View;
        }

        /// <summary>
        /// Start editing the current document.
        /// </summary>
        public void Edit()
        {
            // Only View may move to Edit. The fiscal-year date check runs first, so if it throws
            // the mode stays View.
            if (myAction == StockAssemblyOrderAction.View)
            {
                myCommand.myFiscalYear.CheckTransactionDate((DateTime)this.DocDate, "StockAssemblyOrder", myCommand.DBSetting);
                myAction = StockAssemblyOrderAction.Edit;
            }
            else
            {
                throw new InvalidOperationException("Cannot edit the document which is in Edit/New mode.");
            }
        }

        /// <summary>
        /// Delete current document. Only allow to delete document in View mode.
        /// </summary>
        public void Delete()
        {
            // Deletes by DocKey through the command; the in-memory dataset is not changed here.
            // Only View mode is allowed.
            if (myAction == StockAssemblyOrderAction.View)
            {
                myCommand.Delete(this.DocKey);
            }
            else
            {
                throw new InvalidOperationException("Cannot delete the document which is in Edit/New mode.");
            }
        }

        /// <summary>
        /// Refuses to void an order once an ASM document refers to it through FromASMOrderDocKey.
        /// Otherwise it switches to Edit, sets Cancelled to the stored true text and saves, which
        /// returns the mode to View. userID is handed to the obsolete Save overload, which discards
        /// it.
        /// </summary>
        public void CancelDocument(string userID)
        {
            if (myAction == StockAssemblyOrderAction.View)
            {
                long docKey = Convert.ToInt64(MasterRow[CommonField.DocKey]);
                // The "?" placeholder is bound to docKey; a non-null scalar means a referencing
                // ASM row was found.
                object transferedFromKey = myCommand.DBSetting.ExecuteScalar("SELECT FromASMOrderDocKey FROM ASM WHERE FromASMOrderDocKey = ?", docKey);
                if (transferedFromKey != null)
                {
                    throw new TelroNex.Invoicing.TransferedDocNotAllowToCancelException();
                }
                Edit();
                myRow[CommonField.Cancelled] = Convert.BooleanToText(true);
                this.Save(userID);
            }
            else
            {
                throw new InvalidOperationException("Cannot void the document which is in Edit/New mode.");
            }
        }

        /// <summary>
        /// Same Edit, flag and Save sequence as CancelDocument, without the transfer check, setting
        /// Cancelled to the stored false text.
        /// </summary>
        public void UncancelDocument(string userID)
        {
            if (myAction == StockAssemblyOrderAction.View)
            {
                Edit();
                myRow[CommonField.Cancelled] = Convert.BooleanToText(false);
                this.Save(userID);
            }
            else
            {
                throw new InvalidOperationException("Cannot un-void the document which is in Edit/New mode.");
            }
        }

        #endregion

        #region >>> Xml Import/Export <<<

        /// <summary>
        /// This method exports the stock assembly order to Xml version of string
        /// </summary>
        /// <returns>Xml version of stock assembly order</returns>
        public string ExportAsXml()
        {
            // WriteSchema embeds the table schema with the data, so ReadXml can rebuild the column
            // types. ImportFromDataSet expects the master table first and the detail table second.
            System.IO.StringWriter xmlText = new System.IO.StringWriter();
            myDataSet.WriteXml(xmlText, System.Data.XmlWriteMode.WriteSchema);

            return xmlText.ToString();
        }

        /// <summary>
        /// This method imports data from an Xml
        /// </summary>
        /// <param name="xmlString"></param>
        /// <param name="wholeDocument">If true, the xmlString will be treated as whole document and all master fields will be copied; otherwise, only the detail fields will be copied</param>
        public void ImportFromXml(string xmlString, bool wholeDocument)
        {
            // The reader prohibits DTD processing and has no resolver, so input containing a DTD
            // is rejected and no external resource is fetched while reading.
            DataSet newDataSet = new DataSet();
            System.IO.StringReader xmlText = new System.IO.StringReader(xmlString);
            System.Xml.XmlReaderSettings xmlSettings = new System.Xml.XmlReaderSettings();
            xmlSettings.DtdProcessing = System.Xml.DtdProcessing.Prohibit;
            xmlSettings.XmlResolver = null;
            // XmlReadMode.Auto uses an inline schema when the text carries one and otherwise
            // infers the tables from the elements.
            newDataSet.ReadXml(System.Xml.XmlReader.Create(xmlText, xmlSettings), System.Data.XmlReadMode.Auto);

            ImportFromDataSet(newDataSet, wholeDocument);
        }

        /// <summary>
        /// Requires New or Edit mode. When wholeDocument is true, copyable master columns found in
        /// both tables are copied from the incoming first master row. Detail rows from the second
        /// table are then appended after the existing lines.
        /// </summary>
        public void ImportFromDataSet(DataSet newDataSet, bool wholeDocument)
        {

            if (myAction == StockAssemblyOrderAction.View)
            {
                throw new Exception(Localizer.GetString(StockAssemblyOrderStringId.ErrorMessage_CannotImport));
            }

            // Nothing is imported unless the first incoming table is named Master, even when
            // wholeDocument is false and only the details are wanted.
            if (newDataSet.Tables.Count > 0 && newDataSet.Tables[0].TableName == MasterTableName)
            {
                if (wholeDocument == true)
                {
                    // With the master ColumnChanged handler detached, an imported ItemCode or Qty
                    // does not rebuild or rescale the detail lines.
                    BeginLoadDetailData();
                    try
                    {
                        DataTable newMasterTable = newDataSet.Tables[0];
                        DataRow newMainMasterRow = newMasterTable.Rows[0];

                        // copy master row
                        foreach (DataColumn srcColumn in newMasterTable.Columns)
                        {
                            if (CanCopyMasterField(srcColumn.ColumnName))
                            {
                                // Columns are matched by name. Incoming columns without a
                                // counterpart are ignored, and target columns missing from the
                                // input keep their values.
                                int dstColIdx = myMasterTable.Columns.IndexOf(srcColumn.ColumnName);
                                if (dstColIdx >= 0)
                                {
                                    myRow[dstColIdx] = newMainMasterRow[srcColumn];
                                }
                            }
                        }
                    }
                    finally
                    {
                        EndLoadDetailData();
                    }
                }

                // copy detailed rows
                if (newDataSet.Tables.Count > 1)
                {
                    DataTable newDetailTable = newDataSet.Tables[1];

                    // A temporary OldDtlKey column of the same type as DtlKey is added to both
                    // tables. It maps each incoming DtlKey to the key AddDetail assigns, and the
                    // finally block removes it from both tables.
                    string dtlKeyString = myDetailTable.Columns[CommonField.DtlKey].DataType.ToString();
                    newDetailTable.Columns.Add("OldDtlKey", System.Type.GetType(dtlKeyString));
                    myDetailTable.Columns.Add("OldDtlKey", System.Type.GetType(dtlKeyString));
                    DataView newDetailDataView = new DataView(newDetailTable);


                    // Sorting by Seq keeps imported lines in their original order, because each
                    // AddDetail call appends after the current last sequence.
                    if (newDetailTable.Columns.IndexOf(CommonField.Seq) >= 0)
                    {
                        newDetailDataView.Sort = CommonField.Seq;
                    }

                    BeginLoadDetailData();
                    try
                    {
                        for (int rowIdx = 0; rowIdx < newDetailDataView.Count; rowIdx++)
                        {
                            DataRowView srcRow = newDetailDataView[rowIdx];
                            DataRow newRow = null;
                            // A detail row is created only when the first copyable matching column
                            // is found, so an incoming row that shares no copyable column with the
                            // target adds nothing.
                            foreach (DataColumn srcColumn in newDetailTable.Columns)
                            {
                                if (CanCopyDetailField(srcColumn.ColumnName))
                                {
                                    int dstColIdx = myDetailTable.Columns.IndexOf(srcColumn.ColumnName);
                                    if (dstColIdx >= 0)
                                    {
                                        if (newRow == null)
                                        {
                                            // AddDetail supplies a new DtlKey, the next Seq and
                                            // default values, which matching incoming columns then
                                            // overwrite; the incoming DtlKey is kept for the
                                            // parent remap.
                                            newRow = this.AddDetail().Row;
                                            newRow["OldDtlKey"] = srcRow["DtlKey"];
                                        }
                                        newRow[dstColIdx] = srcRow[srcColumn.ColumnName];
                                    }
                                }
                            }
                        }

                        // fix parentDtlKey
                        DataRow[] parentRows = myDetailTable.Select("OldDtlKey is not null AND IsBOMItem='T'");
                        if (parentRows != null)
                        {
                            foreach (DataRow iParentRow in parentRows)
                            {
                                // Imported children whose ParentDtlKey equals an imported BOM
                                // parent's old key get that parent's new DtlKey. For example, a
                                // parent imported with DtlKey 100 and given 5001 turns a child's
                                // ParentDtlKey 100 into 5001. The "OldDtlKey is not null" filter
                                // leaves lines that were already in the table untouched.
                                DataRow[] itemRows = myDetailTable.Select(CommonField.ParentDtlKey + "=" + Convert.ToInt64(iParentRow["OldDtlKey"]).ToString()
                                    + " AND OldDtlKey is not null");
                                foreach (DataRow itemRow in itemRows)
                                {
                                    itemRow[CommonField.ParentDtlKey] = iParentRow[CommonField.DtlKey];
                                }
                            }
                        }
                    }
                    finally
                    {
                        // Runs even when the copy fails. It removes the temporary columns, then
                        // EndLoadDetailData reattaches the ColumnChanged handlers and recomputes
                        // Total.
                        if (myDetailTable.Columns.Contains("OldDtlKey"))
                        {
                            myDetailTable.Columns.Remove("OldDtlKey");
                        }
                        if (newDetailTable.Columns.Contains("OldDtlKey"))
                        {
                            newDetailTable.Columns.Remove("OldDtlKey");
                        }
                        EndLoadDetailData();
                    }
                }
            }

        }

        #endregion

        #region >>> Tab Delimitted Import/Export <<<

        /// <summary>
        /// Import data from Tab Delimiter Text
        /// </summary>
        /// <param name="tabText">Tab Delimiter Text</param>
        /// <param name="wholeDocument">Set to true to replace Master fields also.</param>
        /// <returns>True if the tab delimitted text is in correct format.</returns>
        public bool ImportFromTabDelimitedText(string tabText, bool wholeDocument)
        {
            // Reads the layout ExportAsTabDelimiterText writes: master lines of field name and
            // value, then a header line whose first cell is ItemCode, then one line per detail. It
            // returns true when at least one field was applied.
            DataTable tempTable;

            tempTable = StringHelper.TabDelimittedTextToDataTable(tabText);

            if (tempTable.Columns.Count < 2)
            {
                // Minimum is field name and field value
                return false;
            }

            bool hadApply = false; //Indicate Data Imported
            DataTable newMasterTable = myDataSet.Tables[MasterTableName];

            // Master fields are written straight into the live master row, so column handlers run
            // for each applied field.
            DataRow newRow = newMasterTable.Rows[0];


            for (int currentRow = 0; currentRow < tempTable.Rows.Count; currentRow++)
            {
                DataRow r = tempTable.Rows[currentRow];
                // With wholeDocument, every line up to and including the ItemCode header is
                // offered to the master import. Lines whose value cell is empty, such as the title
                // line, are skipped there.
                if (wholeDocument == true)
                {
                    hadApply = ImportToMasterTable(hadApply, newRow, r, currentRow);
                }
                // The header match ignores case under the invariant culture. The break ends the
                // outer loop, so detail lines are never also read as master fields.
                if (String.Compare(r[0].ToString(), CommonField.ItemCode, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                {
                    DataRow columnRow = r;

                    for (int tempRowIndex = currentRow + 1; tempRowIndex < tempTable.Rows.Count; tempRowIndex++)
                    {
                        hadApply = ImportToDetailTable(tempTable, hadApply, tempRowIndex, columnRow);
                    }
                    break;
                }

            }

            return hadApply;
        }

        /// <summary>
        /// Builds lookup sets of lower-case names: fixed text fields plus the ASMORDER user-defined
        /// fields grouped by type. Int fields go into udfTextList and are parsed as Int32. The
        /// first set containing the name decides the conversion, and qty and docdate have their own
        /// branches. An unknown name leaves hadApply unchanged.
        /// </summary>
        private bool ImportToMasterTable(bool hadApply, DataRow masterRow, DataRow row, int currentRowIndex)
        {
            if (row[1].ToString().Length > 0)
            {
                Hashtable textFieldList = new Hashtable();
                textFieldList.Add(CommonField.DocNo.ToLowerInvariant(), null);
                textFieldList.Add(CommonField.Description.ToLowerInvariant(), null);
                textFieldList.Add(CommonField.RefDocNo.ToLowerInvariant(), null);
                textFieldList.Add(CommonField.ExpectedCompletedDate.ToLowerInvariant(), null);
                textFieldList.Add("bomitemcode", null);
                textFieldList.Add(CommonField.Location.ToLowerInvariant(), null);
                textFieldList.Add(CommonField.ProjNo.ToLowerInvariant(), null);
                textFieldList.Add(CommonField.BatchNo.ToLowerInvariant(), null);
                textFieldList.Add(CommonField.DeptNo.ToLowerInvariant(), null);

                Hashtable udfTextList = new Hashtable();
                Hashtable udfValueList = new Hashtable();
                Hashtable udfDateList = new Hashtable();
                Hashtable udfBooleanList = new Hashtable();
                // User-defined field definitions are fetched again on every call, once per
                // imported line.
                UDF.UDFUtil udfUtil = new CYDETOR.TelroNex.UDF.UDFUtil(myCommand.myDBSetting);
                foreach (CYDETOR.TelroNex.UDF.UDFColumn col in udfUtil.GetUDF("ASMORDER"))
                {
                    if (col.Type == CYDETOR.TelroNex.UDF.UDFType.Boolean)
                    {
                        udfBooleanList.Add(col.FieldName.ToLowerInvariant(), null);
                    }
                    else if (col.Type == CYDETOR.TelroNex.UDF.UDFType.Date)
                    {
                        udfDateList.Add(col.FieldName.ToLowerInvariant(), null);
                    }
                    else if (col.Type == CYDETOR.TelroNex.UDF.UDFType.Text || col.Type == CYDETOR.TelroNex.UDF.UDFType.LongText || col.Type == CYDETOR.TelroNex.UDF.UDFType.List)
                    {
                        textFieldList.Add(col.FieldName.ToLowerInvariant(), null);
                    }
                    else if (col.Type == CYDETOR.TelroNex.UDF.UDFType.Decimal)
                    {
                        udfValueList.Add(col.FieldName.ToLowerInvariant(), null);
                    }
                    else if (col.Type == CYDETOR.TelroNex.UDF.UDFType.Int)
                    {
                        udfTextList.Add(col.FieldName.ToLowerInvariant(), null);
                    }
                }

                bool isApplied = false;

                // Lower-casing makes "DocNo" and "docno" match. "date" is the name the export
                // writes for docdate, and "bomitemcode" is its name for the master ItemCode.
                string fieldName = row[0].ToString().ToLowerInvariant();

                if (fieldName == "date")
                    fieldName = "docdate";

                // The field must exist as a master column, except for the bomitemcode alias, which
                // is renamed to itemcode just below.
                if (masterRow.Table.Columns.Contains(fieldName) || fieldName == "bomitemcode")
                {
                    if (textFieldList.ContainsKey(fieldName))
                    {
                        if (fieldName == "bomitemcode")
                            fieldName = "itemcode";

                        // Text longer than the column's MaxLength is cut: with MaxLength 20, a
                        // 25-character value keeps its first 20 characters. A MaxLength of -1
                        // means no limit, so the value is stored whole. Writing itemcode raises
                        // the master handler, which replaces the detail lines with the item's BOM.
                        int maxTextLength = masterRow.Table.Columns[fieldName].MaxLength;
                        if (maxTextLength > 0 && row[1].ToString().Length > maxTextLength)
                        {
                            masterRow[fieldName] = row[1].ToString().Substring(0, maxTextLength);
                        }
                        else
                        {
                            masterRow[fieldName] = row[1].ToString();
                        }
                        isApplied = true;
                    }
                    else if (udfDateList.ContainsKey(fieldName))
                    {
                        try
                        {
                            // ConvertToDateTimeFormat returns DBNull instead of throwing when both
                            // date patterns fail, so unreadable text is stored as null.
                            masterRow[fieldName] = ConvertToDateTimeFormat(row[1].ToString());
                        }
                        catch
                        {
                            throw new AppException(Localizer.GetString(StockAssemblyOrderStringId.ErrorMessage_InvalidDateFormat, fieldName, currentRowIndex));
                        }
                        isApplied = true;
                    }
                    else if (udfValueList.ContainsKey(fieldName))
                    {
                        try
                        {
                            // Decimal user fields are stored unrounded, unlike qty below.
                            masterRow[fieldName] = Convert.ToDecimal(row[1]);
                        }
                        catch
                        {
                            throw new AppException(Localizer.GetString(StockAssemblyOrderStringId.ErrorMessage_InvalidNumberFormat, fieldName, currentRowIndex));
                        }
                        isApplied = true;
                    }
                    else if (udfTextList.ContainsKey(fieldName))
                    {
                        try
                        {
                            masterRow[fieldName] = Convert.ToInt32(row[1]);
                        }
                        catch
                        {
                            throw new AppException(Localizer.GetString(StockAssemblyOrderStringId.ErrorMessage_InvalidNumberFormat, fieldName, currentRowIndex));
                        }
                        isApplied = true;
                    }
                    else if (udfBooleanList.ContainsKey(fieldName))
                    {
                        // Normalises any accepted boolean spelling to the stored true/false text.
                        masterRow[fieldName] = Convert.BooleanToText(Convert.TextToBoolean(row[1]));
                        isApplied = true;
                    }
                    else if (fieldName == "qty")
                    {
                        try
                        {
                            // Rounded to quantity precision. The write raises the master Qty
                            // branch, which rescales top-level detail quantities and AssemblyCost.
                            masterRow[fieldName] = myCommand.DecimalSetting.RoundQuantity(Convert.ToDecimal(row[1]));
                            isApplied = true;
                        }
                        catch
                        {
                            throw new AppException(Localizer.GetString(StockAssemblyOrderStringId.ErrorMessage_InvalidNumberFormat, fieldName, currentRowIndex));
                        }
                    }
                    else if (fieldName == "docdate")
                    {
                        try
                        {
                            // An unreadable date leaves DocDate unchanged but still counts as
                            // applied. The DocDate setter drops the time part.
                            object dateValue = this.ConvertToDateTimeFormat(row[1].ToString());
                            if (dateValue != DBNull.Value)
                            {
                                this.DocDate = (DateTime)dateValue;
                            }
                        }
                        catch
                        {
                            throw new AppException(Localizer.GetString(StockAssemblyOrderStringId.ErrorMessage_InvalidDateFormat, "Date", currentRowIndex));
                        }
                        isApplied = true;

                    }

                }
                if (isApplied)
                {
                    hadApply = true;
                }
            }
            return hadApply;
        }


        /// <summary>
        /// AddDetail creates a new line for every data line, even one where no cell applies, and
        /// throws in View mode. Each non-empty cell is mapped by the header name at the same column
        /// index in columnRow. Because the detail handlers are attached, each write cascades, so
        /// cell order matters: ItemCost comes after ItemCode in the exported layout and replaces
        /// the unit cost UpdateUnitCost computed.
        /// </summary>
        private bool ImportToDetailTable(DataTable tempTable, bool hadApply, int currentRowIndex, DataRow columnRow)
        {
            StockAssemblyOrderDetail detail = this.AddDetail();
            DataRow newDetailRow = detail.Row;
            if (detail != null)
            {
                DataRow tempRow = tempTable.Rows[currentRowIndex];
                Hashtable textFieldList = new Hashtable();
                textFieldList.Add(CommonField.ItemCode.ToLowerInvariant(), null);
                textFieldList.Add(CommonField.Description.ToLowerInvariant(), null);
                textFieldList.Add(CommonField.BatchNo.ToLowerInvariant(), null);
                textFieldList.Add(CommonField.Location.ToLowerInvariant(), null);
                textFieldList.Add(CommonField.ProjNo.ToLowerInvariant(), null);
                textFieldList.Add(CommonField.DeptNo.ToLowerInvariant(), null);
                textFieldList.Add(CommonField.Remark.ToLowerInvariant(), null);

                // FurtherDescription and TextLong user fields are converted to rich text when
                // imported.
                Hashtable textBigList = new Hashtable();
                textBigList.Add(CommonField.FurtherDescription.ToLowerInvariant(), null);

                Hashtable udfBooleanList = new Hashtable();
                udfBooleanList.Add("printout", null);

                Hashtable udfDateList = new Hashtable();
                Hashtable udfTextBigList = new Hashtable();

                Hashtable udfValueList = new Hashtable();
                udfValueList.Add("uomrate", null);

                Hashtable udfIntList = new Hashtable();
                UDF.UDFUtil udfUtil = new CYDETOR.TelroNex.UDF.UDFUtil(myCommand.myDBSetting);
                // User-defined detail fields are sorted by type into the lookup sets; BigText
                // fields are kept as plain text, unlike TextLong.
                foreach (CYDETOR.TelroNex.UDF.UDFColumn col in udfUtil.GetUDF("ASMORDERDTL"))
                {
                    if (col.Type == CYDETOR.TelroNex.UDF.UDFType.Boolean)
                    {
                        udfBooleanList.Add(col.FieldName.ToLowerInvariant(), null);
                    }
                    else if (col.Type == CYDETOR.TelroNex.UDF.UDFType.Date)
                    {
                        udfDateList.Add(col.FieldName.ToLowerInvariant(), null);
                    }
                    else if (col.Type == CYDETOR.TelroNex.UDF.UDFType.BigText)
                    {
                        udfTextBigList.Add(col.FieldName.ToLowerInvariant(), null);
                    }
                    else if (col.Type == CYDETOR.TelroNex.UDF.UDFType.TextLong)
                    {
                        textBigList.Add(col.FieldName.ToLowerInvariant(), null);
                    }
                    else if (col.Type == CYDETOR.TelroNex.UDF.UDFType.Text || col.Type == CYDETOR.TelroNex.UDF.UDFType.LongText || col.Type == CYDETOR.TelroNex.UDF.UDFType.List)
                    {
                        textFieldList.Add(col.FieldName.ToLowerInvariant(), null);
                    }
                    else if (col.Type == CYDETOR.TelroNex.UDF.UDFType.Decimal)
                    {
                        udfValueList.Add(col.FieldName.ToLowerInvariant(), null);
                    }
                    else if (col.Type == CYDETOR.TelroNex.UDF.UDFType.Int)
                    {
                        udfIntList.Add(col.FieldName.ToLowerInvariant(), null);
                    }
                }

                foreach (DataColumn newColumn in tempTable.Columns)
                {
                    if (tempRow[newColumn].ToString().Length > 0)
                    {
                        bool isApplied = false;
                        // The field name is the header cell in the same column. For example,
                        // header "ProjNo" over cell "P1" sets projno to "P1".
                        string fieldName = columnRow[newColumn].ToString().ToLowerInvariant();
                        if (newDetailRow.Table.Columns.Contains(fieldName))
                        {
                            // The first set that contains the name wins, in the order tested
                            // below; qty, the two cost columns and subtotal are handled by name
                            // after all the sets.
                            if (textFieldList.ContainsKey(fieldName))
                            {
                                int maxTextLength = newDetailRow.Table.Columns[fieldName].MaxLength;
                                if (maxTextLength > 0 && tempRow[newColumn].ToString().Length > maxTextLength)
                                {
                                    newDetailRow[fieldName] = tempRow[newColumn].ToString().Substring(0, maxTextLength);
                                }
                                else
                                {
                                    newDetailRow[fieldName] = tempRow[newColumn].ToString();
                                }
                                isApplied = true;
                            }
                            else if (udfBooleanList.ContainsKey(fieldName))
                            {
                                newDetailRow[fieldName] = Convert.BooleanToText(Convert.TextToBoolean(tempRow[newColumn]));
                                isApplied = true;
                            }
                            else if (udfTextBigList.ContainsKey(fieldName))
                            {
                                newDetailRow[fieldName] = tempRow[newColumn].ToString();
                                isApplied = true;
                            }
                            else if (udfDateList.ContainsKey(fieldName))
                            {
                                try
                                {
                                    newDetailRow[fieldName] = this.ConvertToDateTimeFormat(tempRow[newColumn].ToString());
                                }
                                catch
                                {
                                    throw new AppException(Localizer.GetString(StockAssemblyOrderStringId.ErrorMessage_InvalidDateFormat, fieldName, currentRowIndex));
                                }
                                isApplied = true;
                            }
                            else if (textBigList.ContainsKey(fieldName))
                            {
                                // Plain text is wrapped as Arial rich text before storing.
                                newDetailRow[fieldName] = Rtf.ToArialRichText(tempRow[newColumn].ToString());
                                isApplied = true;
                            }
                            else if (udfValueList.ContainsKey(fieldName))
                            {
                                try
                                {
                                    newDetailRow[fieldName] = Convert.ToDecimal(tempRow[newColumn]);
                                    isApplied = true;
                                }
                                catch
                                {
                                    throw new AppException(Localizer.GetString(StockAssemblyOrderStringId.ErrorMessage_InvalidNumberFormat, fieldName, currentRowIndex));
                                }
                            }
                            else if (udfIntList.ContainsKey(fieldName))
                            {
                                try
                                {
                                    newDetailRow[fieldName] = Convert.ToInt32(tempRow[newColumn]);
                                    isApplied = true;
                                }
                                catch
                                {
                                    throw new AppException(Localizer.GetString(StockAssemblyOrderStringId.ErrorMessage_InvalidNumberFormat, fieldName, currentRowIndex));
                                }
                            }
                            else if (fieldName == "qty")
                            {
                                try
                                {
                                    newDetailRow[fieldName] = myCommand.DecimalSetting.RoundQuantity(Convert.ToDecimal(tempRow[newColumn]));
                                    isApplied = true;
                                }
                                catch
                                {
                                    throw new AppException(Localizer.GetString(StockAssemblyOrderStringId.ErrorMessage_InvalidNumberFormat, fieldName, currentRowIndex));
                                }
                            }
                            else if (fieldName == "itemcost" || fieldName == "overheadcost")
                            {
                                try
                                {
                                    // Item and overhead costs are rounded to cost precision,
                                    // quantities to quantity precision and subtotal to currency
                                    // precision.
                                    newDetailRow[fieldName] = myCommand.DecimalSetting.RoundCost(Convert.ToDecimal(tempRow[newColumn]));
                                    isApplied = true;
                                }
                                catch
                                {
                                    throw new AppException(Localizer.GetString(StockAssemblyOrderStringId.ErrorMessage_InvalidNumberFormat, fieldName, currentRowIndex));
                                }
                            }
                            else if (fieldName == "subtotal")
                            {
                                try
                                {
                                    newDetailRow["Subtotal"] = myCommand.DecimalSetting.RoundCurrency(Convert.ToDecimal(tempRow[newColumn]));
                                    isApplied = true;
                                }
                                catch
                                {
                                    throw new AppException(Localizer.GetString(StockAssemblyOrderStringId.ErrorMessage_InvalidNumberFormat, "SubTotal", currentRowIndex));
                                }
                            }
                        }
                        if (isApplied)
                        {
                            hadApply = true;
                        }
                    }
                }
            }
            return hadApply;
        }

        /// <summary>
        /// Returns either a DateTime or DBNull.Value and never throws on bad input. It tries the
        /// configured short date pattern first and then MM/dd/yyyy, so text matching neither
        /// becomes DBNull.
        /// </summary>
        private object ConvertToDateTimeFormat(string dateTimeString)
        {
            System.Globalization.DateTimeFormatInfo dateTimeFormat = new System.Globalization.DateTimeFormatInfo();
            // A new DateTimeFormatInfo with only ShortDatePattern replaced.
            dateTimeFormat.ShortDatePattern = myCommand.GeneralSetting.ShortDateFormat;

            try
            {
                return System.Convert.ToDateTime(dateTimeString, dateTimeFormat);
            }
            catch
            {
                try
                {
                    // Try to use another directly
                    dateTimeFormat.ShortDatePattern = "MM/dd/yyyy";
                    return System.Convert.ToDateTime(dateTimeString, dateTimeFormat);
                }
                catch
                {
                    // Return Null
                    return DBNull.Value;
                }
            }
        }

        /// <summary>
        /// This method exports the stock assembly order to Tab Delimitted Text
        /// </summary>
        /// <returns>Tab Delimitted Text version of stock assembly order</returns>
        public string ExportAsTabDelimiterText()
        {
            // Writes a title line, a blank line, one "Name<TAB>value" line per fixed master field
            // and per ASMORDER user field, then a detail header and one line per detail sorted by
            // Seq. "Date" and "BOMItemCode" are the names the master import maps back. The header
            // starts with ItemCode, which is where the import switches to detail lines.
            const string reportTitle = "Stock Assembly Order";

            StringBuilder stringBuilder = new StringBuilder();

            // The title line has no tab, so when imported its value cell is empty and it is
            // skipped.
            stringBuilder.AppendLine(string.Format("{0} {1}", OEM.GetCurrentOEM().ProductName, reportTitle));
            stringBuilder.AppendLine();

            DataTable masterTable = myDataSet.Tables[MasterTableName];
            DataTable detailTable = myDataSet.Tables[DetailTableName];

            DataRow masterRow = masterTable.Rows[0];

            //Write out master data

            stringBuilder.AppendLine("DocNo\t" + DocNo.ToString());
            stringBuilder.AppendLine("Date\t" + myCommand.GeneralSetting.FormatDate((DateTime)DocDate));
            stringBuilder.AppendLine("Description\t" + Description.ToString());
            stringBuilder.AppendLine("RefDocNo\t" + RefDocNo.ToString());
            stringBuilder.AppendLine("ExpectedCompletedDate\t" + ExpectedCompletedDate.ToString()); 
            stringBuilder.AppendLine("BOMItemCode\t" + ItemCode.ToString());
            stringBuilder.AppendLine("Qty\t" + myCommand.DecimalSetting.FormatQuantity((decimal)Qty));
            stringBuilder.AppendLine("Location\t" + Location.ToString());
            stringBuilder.AppendLine("ProjNo\t" + ProjNo.ToString());
            stringBuilder.AppendLine("BatchNo\t" + BatchNo.ToString());
            stringBuilder.AppendLine("DeptNo\t" + DeptNo.ToString());

            // Only user fields that exist as master columns are written. Text kinds are quoted,
            // dates use the configured format or an empty string when null, and booleans are
            // written with the boolean's ToString.
            foreach (UDF.UDFColumn col in new UDF.UDFUtil(myCommand.myDBSetting).GetUDF("ASMORDER"))
            {
                if (masterTable.Columns.Contains(col.FieldName))
                {
                    if (col.Type == UDF.UDFType.Text || col.Type == UDF.UDFType.LongText || col.Type == UDF.UDFType.List || col.Type == UDF.UDFType.BigText)
                    {
                        stringBuilder.AppendLine(col.FieldName + "\t" + StringHelper.AddDoubleQuoteString(masterRow[col.FieldName].ToString()));
                    }
                    else if (col.Type == UDF.UDFType.Boolean)
                    {
                        stringBuilder.AppendLine(col.FieldName + "\t" + Convert.TextToBoolean(masterRow[col.FieldName]).ToString());
                    }
                    else if (col.Type == UDF.UDFType.Date)
                    {
                        string dateString = "";
                        if (masterRow[col.FieldName] != DBNull.Value)
                        {
                            dateString = myCommand.GeneralSetting.FormatDate(Convert.ToDateTime(masterRow[col.FieldName]));
                        }
                        stringBuilder.AppendLine(col.FieldName + "\t" + dateString);
                    }
                    else if (col.Type == UDF.UDFType.Decimal)
                    {
                        stringBuilder.AppendLine(col.FieldName + "\t" + Convert.ToDecimal(masterRow[col.FieldName]));
                    }
                    else if (col.Type == UDF.UDFType.Int)
                    {
                        stringBuilder.AppendLine(col.FieldName + "\t" + Convert.ToInt32(masterRow[col.FieldName]));
                    }
                }
            }

            //Write out detail data

            UDF.UDFColumn[] fieldList = new UDF.UDFUtil(myCommand.myDBSetting).GetUDF("ASMORDERDTL");
            StringBuilder udfDetailBuilder = new StringBuilder();

            // Each header name is added only when the detail table has that column, and the value
            // loop below tests the same columns in the same order, so names and values stay
            // aligned. FurtherDescription closes the fixed part without a trailing tab; each user
            // field name is then prefixed with a tab.
            if (detailTable.Columns.Contains(CommonField.ItemCode))
                udfDetailBuilder.Append(CommonField.ItemCode + "\t");
            if (detailTable.Columns.Contains(CommonField.Description))
                udfDetailBuilder.Append(CommonField.Description + "\t");
            if (detailTable.Columns.Contains(CommonField.BatchNo))
                udfDetailBuilder.Append(CommonField.BatchNo + "\t");
            if (detailTable.Columns.Contains(CommonField.ProjNo))
                udfDetailBuilder.Append(CommonField.ProjNo + "\t");
            if (detailTable.Columns.Contains(CommonField.DeptNo))
                udfDetailBuilder.Append(CommonField.DeptNo + "\t");
            if (detailTable.Columns.Contains(CommonField.Rate))
                udfDetailBuilder.Append(CommonField.Rate + "\t");
            if (detailTable.Columns.Contains(CommonField.Qty))
                udfDetailBuilder.Append(CommonField.Qty + "\t");
            if (detailTable.Columns.Contains("OverheadCost"))
                udfDetailBuilder.Append("OverheadCost\t");
            if (detailTable.Columns.Contains(CommonField.SubTotalCost))
                udfDetailBuilder.Append(CommonField.SubTotalCost + "\t");
            if (detailTable.Columns.Contains(CommonField.Location))
                udfDetailBuilder.Append(CommonField.Location + "\t");
            if (detailTable.Columns.Contains(CommonField.ItemCost))
                udfDetailBuilder.Append(CommonField.ItemCost + "\t");
            if (detailTable.Columns.Contains(CommonField.Remark))
                udfDetailBuilder.Append(CommonField.Remark + "\t");
            if (detailTable.Columns.Contains(CommonField.FurtherDescription))
                udfDetailBuilder.Append(CommonField.FurtherDescription);

            // Detail user fields follow the fixed columns in the order GetUDF returned them.
            foreach (UDF.UDFColumn col in fieldList)
            {
                if (detailTable.Columns.Contains(col.FieldName))
                {
                    udfDetailBuilder.Append('\t');
                    udfDetailBuilder.Append(col.FieldName);
                }
            }
            stringBuilder.AppendLine(udfDetailBuilder.ToString());

            DataRow[] foundRows;
            // Select with a filter and sort but no row state returns current rows only, so deleted
            // lines are not exported.
            foundRows = detailTable.Select("", CommonField.Seq);

            foreach (DataRow r in foundRows)
            {
                string line = "";

                if (r.Table.Columns.Contains(CommonField.ItemCode))
                    line += StringHelper.AddDoubleQuoteString(r[CommonField.ItemCode].ToString()) + "\t";
                if (r.Table.Columns.Contains(CommonField.Description))
                    line += StringHelper.AddDoubleQuoteString(r[CommonField.Description].ToString()) + "\t";
                if (r.Table.Columns.Contains(CommonField.BatchNo))
                    line += StringHelper.AddDoubleQuoteString(r[CommonField.BatchNo].ToString()) + "\t";
                if (r.Table.Columns.Contains(CommonField.ProjNo))
                    line += StringHelper.AddDoubleQuoteString(r[CommonField.ProjNo].ToString()) + "\t";
                if (r.Table.Columns.Contains(CommonField.DeptNo))
                    line += StringHelper.AddDoubleQuoteString(r[CommonField.DeptNo].ToString()) + "\t";
                if (r.Table.Columns.Contains(CommonField.Rate))
                    line += StringHelper.AddDoubleQuoteString(r[CommonField.Rate].ToString()) + "\t";
                if (r.Table.Columns.Contains(CommonField.Qty))
                {
                    // Quantity, costs and subtotal pass through the decimal settings' formatters,
                    // so they appear at the configured precision.
                    decimal detailQty = Convert.ToDecimal(r[CommonField.Qty]);
                    line += myCommand.DecimalSetting.FormatQuantity(detailQty) + "\t";
                }
                if (r.Table.Columns.Contains("OverheadCost"))
                {
                    decimal detailOverHeadCost = Convert.ToDecimal(r["OverheadCost"]);
                    line += myCommand.DecimalSetting.FormatCost(detailOverHeadCost) + "\t";
                }
                if (r.Table.Columns.Contains(CommonField.SubTotalCost))
                {
                    decimal detailSubTotalCost = Convert.ToDecimal(r[CommonField.SubTotalCost]);
                    line += myCommand.DecimalSetting.FormatCurrency(detailSubTotalCost) + "\t";
                }
                if (r.Table.Columns.Contains(CommonField.Location))
                    line += StringHelper.AddDoubleQuoteString(r[CommonField.Location].ToString()) + "\t";
                if (r.Table.Columns.Contains(CommonField.ItemCost))
                {
                    decimal detailItemCost = Convert.ToDecimal(r[CommonField.ItemCost]);
                    line += myCommand.DecimalSetting.FormatCost(detailItemCost) + "\t";
                }
                if (r.Table.Columns.Contains(CommonField.Remark))
                    line += StringHelper.AddDoubleQuoteString(r[CommonField.Remark].ToString()) + "\t";
                if (r.Table.Columns.Contains(CommonField.FurtherDescription))
                {
                    // Trailing NUL characters are trimmed before quoting; a value ending in two
                    // '\0' characters loses both.
                    string furtherDesc = r[CommonField.FurtherDescription].ToString();
                    int endPos = furtherDesc.Length;
                    while (endPos > 0 && furtherDesc[endPos - 1] == '\0') endPos--;
                    furtherDesc = furtherDesc.Substring(0, endPos);
                    line += StringHelper.AddDoubleQuoteString(furtherDesc);
                }

                // Each user value is prefixed with a tab, matching how the header names were
                // appended.
                foreach (UDF.UDFColumn col in fieldList)
                {
                    if (r.Table.Columns.Contains(col.FieldName))
                    {
                        if (col.Type == UDF.UDFType.Text || col.Type == UDF.UDFType.LongText || col.Type == UDF.UDFType.List || col.Type == UDF.UDFType.BigText)
                        {
                            line += "\t" + StringHelper.AddDoubleQuoteString(r[col.FieldName].ToString());
                        }
                        else if (col.Type == UDF.UDFType.TextLong)
                        {
                            string bigString = r[col.FieldName].ToString();
                            int endPos = bigString.Length;
                            while (endPos > 0 && bigString[endPos - 1] == '\0') endPos--;
                            bigString = bigString.Substring(0, endPos);

                            line += "\t" + StringHelper.AddDoubleQuoteString(bigString);
                        }
                        else if (col.Type == UDF.UDFType.Boolean)
                        {
                            line += "\t" + Convert.TextToBoolean(r[col.FieldName]).ToString();
                        }
                        else if (col.Type == UDF.UDFType.Date)
                        {
                            string dateString = "";
                            if (r[col.FieldName] != DBNull.Value)
                            {
                                dateString = myCommand.GeneralSetting.FormatDate(Convert.ToDateTime(r[col.FieldName]));
                            }
                            line += "\t" + dateString;
                        }
                        else if (col.Type == UDF.UDFType.Decimal)
                        {
                            line += "\t" + Convert.ToDecimal(r[col.FieldName]);
                        }
                        else if (col.Type == UDF.UDFType.Int)
                        {
                            line += "\t" + Convert.ToInt32(r[col.FieldName]);
                        }
                    }
                }
                stringBuilder.AppendLine(line);
            }

            return stringBuilder.ToString();
        }
        #endregion

        #region DataTable Related

        /// <summary>
        /// Detaches both ColumnChanged handlers and puts both tables in load mode for bulk writes.
        /// ColumnChanging, RowChanged, RowDeleting and RowDeleted handlers stay attached. Pair
        /// every call with EndLoadDetailData, because each End call adds the handlers again and a
        /// second subscription runs each handler twice per change.
        /// </summary>
        public void BeginLoadDetailData()
        {
            myMasterTable.ColumnChanged -= new DataColumnChangeEventHandler(MasterDataColumnChangeEventHandler);
            myMasterTable.BeginLoadData();

            myDetailTable.ColumnChanged -= new DataColumnChangeEventHandler(DetailDataColumnChangedEventHandler);
            myDetailTable.BeginLoadData();
        }

        public void EndLoadDetailData()
        {
            // Reattaches the handlers and then recomputes Total once, covering every row written
            // while the handlers were off.
            myMasterTable.EndLoadData();
            myMasterTable.ColumnChanged += new DataColumnChangeEventHandler(MasterDataColumnChangeEventHandler);

            myDetailTable.EndLoadData();
            myDetailTable.ColumnChanged += new DataColumnChangeEventHandler(DetailDataColumnChangedEventHandler);

            UpdateSubTotal();
        }

        /// <summary>
        /// Current rows in Seq order. DetailCount, EditDetail(int), DeleteDetail(int), ClearDetails
        /// and Save all work on this array, so index 0 is the lowest Seq.
        /// </summary>
        public DataRow[] GetValidDetailRows()
        {
            return myDetailTable.Select("", CommonField.Seq, DataViewRowState.CurrentRows);
        }

        /// <summary>
        /// Clears the command reference, detaches the handlers and empties both tables of rows,
        /// keys and columns. The object cannot be used afterwards, so this must be the last call
        /// made on it.
        /// </summary>
        public void PrepareForDispose()
        {
            myCommand = null;

            //unsubscribe event handler
            myMasterTable.ColumnChanged -= new DataColumnChangeEventHandler(MasterDataColumnChangeEventHandler);
            myDetailTable.RowChanged -= new System.Data.DataRowChangeEventHandler(myDetailTable_RowChanged);
            myDetailTable.ColumnChanged -= new DataColumnChangeEventHandler(DetailDataColumnChangedEventHandler);
            myDetailTable.RowDeleted -= new System.Data.DataRowChangeEventHandler(DetailDataRowDeletedEventHandler);
            myDetailTable.RowDeleting -= new System.Data.DataRowChangeEventHandler(myDetailTable_RowDeleting);

            //clear data table
            myMasterTable.Clear();
            myDetailTable.Clear();

            myMasterTable.PrimaryKey = null;
            myMasterTable.Columns.Clear();

            myDetailTable.PrimaryKey = null;
            myDetailTable.Columns.Clear();
        }

        #endregion

        #region StockAssemblyOrderDetail Related

        /// <summary>
        /// Add a new detail.
        /// </summary>
        /// <returns>A new StockAssemblyOrderDetail object representing the newly added detail.</returns>
        public StockAssemblyOrderDetail AddDetail()
        {
            // Every path that adds lines goes through here, including imports and BOM expansion,
            // so all of them throw in View mode.
            if (myAction == StockAssemblyOrderAction.View)
            {
                throw new Exception(Localizer.GetString(StockAssemblyOrderStringId.ErrorMessage_CannotEdit));
            }

            // SeqUtils.GetLastSeq computes the new sequence from the current rows.
            int seq = SeqUtils.GetLastSeq(GetValidDetailRows());
            return InternalAddDetail(seq);
        }

        /// <summary>
        /// Insert a detail before the detail row indicated by the TreeListNode.
        /// </summary>
        /// <param name="focusNode">Insert a detail before the detail of this node.</param>
        /// <returns>A new StockAssemblyOrderDetail object representing the detail</returns>
        public StockAssemblyOrderDetail InsertDetailBefore(DevExpress.XtraTreeList.Nodes.TreeListNode focusNode)
        {
            // Finds the focused node's position among current rows by DtlKey; when no row matches,
            // focusIndex stays -1 and is passed on unchanged.
            if (myAction == StockAssemblyOrderAction.View)
            {
                throw new Exception(Localizer.GetString(StockAssemblyOrderStringId.ErrorMessage_CannotEdit));
            }
            DataRow[] rows = GetValidDetailRows();
            int focusIndex = -1;
            for (int i = 0; i < rows.Length; i++)
            {
                if (Convert.ToInt64(rows[i][DALStockAssemblyOrderDtl.DtlKey]) == Convert.ToInt64(focusNode[DALStockAssemblyOrderDtl.DtlKey]))
                {
                    focusIndex = i;
                    break;
                }
            }
            // SeqUtils.GetNewSeqAtThisIndex computes the new sequence from that position.
            int seq = SeqUtils.GetNewSeqAtThisIndex(focusIndex, GetValidDetailRows());

            object newParentDtlKey = null;
            // The new line takes the focused node's parent key, so it lands among the same
            // siblings. Top-level nodes leave the key unset.
            if (focusNode.ParentNode != null)
            {
                newParentDtlKey = focusNode.ParentNode[DALStockAssemblyOrderDtl.DtlKey];
            }
            return InternalAddDetail(seq, newParentDtlKey);
        }

        /// <summary>
        /// Positions follow GetValidDetailRows order. An out-of-range index returns null instead of
        /// throwing.
        /// </summary>
        public StockAssemblyOrderDetail EditDetail(int index)
        {
            if (myAction == StockAssemblyOrderAction.View)
            {
                throw new InvalidOperationException("Cannot edit detail in the document which is in View mode.");
            }
            DataRow[] detailRowList = GetValidDetailRows();
            if (index >= 0 && index < detailRowList.Length)
            {
                return new StockAssemblyOrderDetail(myCommand.DBSetting, detailRowList[index]);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Rows.Find uses the detail table's primary key and can return a deleted row, hence the
        /// explicit state check. An unknown key returns null.
        /// </summary>
        public StockAssemblyOrderDetail EditDetail(long dtlKey)
        {
            if (myAction == StockAssemblyOrderAction.View)
            {
                throw new InvalidOperationException("Cannot edit detail in the document which is in View mode.");
            }

            DataRow row = myDetailTable.Rows.Find(dtlKey);
            if (row == null)
            {
                return null;
            }

            if (row.RowState == DataRowState.Deleted)
            {
                throw new InvalidOperationException("Cannot edit a deleted detail record.");
            }
            return new StockAssemblyOrderDetail(myCommand.DBSetting, row);
        }

        /// <summary>
        /// Delete raises RowDeleting, which removes a BOM line's children, and RowDeleted, which
        /// recomputes Total.
        /// </summary>
        public bool DeleteDetail(int index)
        {
            if (myAction == StockAssemblyOrderAction.View)
            {
                throw new InvalidOperationException("Cannot delete detail in the document which is in View mode.");
            }
            DataRow[] detailRowList = GetValidDetailRows();
            if (index >= 0 && index < detailRowList.Length)
            {
                detailRowList[index].Delete();
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns false for an unknown or already-deleted key and true after deleting; the same
        /// delete events run as in the index overload.
        /// </summary>
        public bool DeleteDetail(long dtlKey)
        {
            if (myAction == StockAssemblyOrderAction.View)
            {
                throw new InvalidOperationException("Cannot delete detail in the document which is in View mode.");
            }
            DataRow row = myDetailTable.Rows.Find(dtlKey);
            if (row == null || row.RowState == DataRowState.Deleted)
            {
                return false;
            }
            row.Delete();
            return true;
        }

        /// <summary>
        /// Works on a snapshot array, so child lines removed by RowDeleting while their parent is
        /// deleted do not disturb the loop.
        /// </summary>
        public void ClearDetails()
        {
            if (myAction == StockAssemblyOrderAction.View)
            {
                throw new InvalidOperationException("Cannot clear all details in the document which is in View mode.");
            }

            DataRow[] detailRowList = GetValidDetailRows();
            foreach (DataRow row in detailRowList)
            {
                row.Delete();
            }
        }


        /// <summary>
        /// Defaults for an appended line: Rate 1 and Qty equal to the master Qty, so the line
        /// matches master quantity × rate (master 3 gives Qty 3). PrintOut is true, project and
        /// department come from the user's defaults, and StockReceived is false. Rows.Add raises
        /// RowChanged with action Add, which runs the OnNewDetail script.
        /// </summary>
        private StockAssemblyOrderDetail InternalAddDetail(int seq)
        {
            DataRow newRow = myDetailTable.NewRow();

            newRow.BeginEdit();
            DBRegistry registry = DBRegistry.Create(myCommand.myDBSetting);
            // DtlKey comes from the registry's global unique-key counter; the Guid column is
            // filled only when the table has one.
            newRow[DALStockAssemblyOrderDtl.DtlKey] = registry.IncOne(new RegistryID.PrimaryKeyID.GlobalUniqueKey());
            if (newRow.Table.Columns.Contains(CommonField.Guid))
            {
                newRow[CommonField.Guid] = Guid.NewGuid();
            }
            // Each line carries the master row's DocKey.
            newRow[DALASMDtl.DocKey] = myRow[DALASMDtl.DocKey];
            newRow[CommonField.Seq] = seq;
            newRow[DALStockAssemblyOrderDtl.Rate] = 1;
            newRow[CommonField.Qty] = myMasterTable.Rows[0][CommonField.Qty];
            newRow[DALStockAssemblyOrderDtl.PrintOut] = Convert.BooleanToText(true);
            newRow[DALStockAssemblyOrderDtl.ProjNo] = myCommand.UserAuthentication.DefaultProject;
            newRow[DALStockAssemblyOrderDtl.DeptNo] = myCommand.UserAuthentication.DefaultDepartment;
            newRow[DALStockAssemblyOrderDtl.StockReceived] = Convert.BooleanToText(false);
            newRow.EndEdit();
            myDetailTable.Rows.Add(newRow);

            return new StockAssemblyOrderDetail(myCommand.DBSetting, newRow);
        }

        /// <summary>
        /// Same defaults as the other overload except Rate and Qty, which are left unset. A
        /// non-null parentDtlKey is stored as Int64.
        /// </summary>
        private StockAssemblyOrderDetail InternalAddDetail(int seq, object parentDtlKey)
        {
            System.Data.DataRow newRow = myDetailTable.NewRow();
            newRow.BeginEdit();

            DBRegistry registry = DBRegistry.Create(myCommand.myDBSetting);
            newRow[DALStockAssemblyOrderDtl.DtlKey] = registry.IncOne(new RegistryID.PrimaryKeyID.GlobalUniqueKey());
            if (newRow.Table.Columns.Contains(CommonField.Guid))
            {
                newRow[CommonField.Guid] = Guid.NewGuid();
            }
            newRow[DALASMDtl.DocKey] = myRow[DALASMDtl.DocKey];
            newRow[CommonField.Seq] = seq;
            newRow[DALStockAssemblyOrderDtl.PrintOut] = Convert.BooleanToText(true);
            newRow[DALStockAssemblyOrderDtl.ProjNo] = myCommand.UserAuthentication.DefaultProject;
            newRow[DALStockAssemblyOrderDtl.DeptNo] = myCommand.UserAuthentication.DefaultDepartment;
            newRow[DALStockAssemblyOrderDtl.StockReceived] = Convert.BooleanToText(false);
            if (parentDtlKey != null)
            {
                newRow[DALStockAssemblyOrderDtl.ParentDtlKey] = Convert.ToInt64(parentDtlKey);
            }
            newRow.EndEdit();

            myDetailTable.Rows.Add(newRow);
            return new StockAssemblyOrderDetail(myCommand.DBSetting, newRow);
        }

        /// <summary>
        /// Replaces the children of the line keyed parentDtlKey with the item's BOM: existing
        /// children are deleted, one child is added per BOM line, an Assembly Cost line is added
        /// when the item has one, and Total is recomputed. It returns "T" when BOM data came back
        /// and "F" when the command returned null; callers store that in IsBOMItem.
        /// </summary>
        private string CheckBOMItemDetail(object itemCode, object parentDtlKey, object qty)
        {
            this.PauseUndo();
            try
            {
                DeleteAllSubItem(parentDtlKey);
                // A non-null table counts as a BOM even with no rows, returning "T".
                DataTable dt = myCommand.LoadItemBOMData(itemCode.ToString());
                string blnBomItem = "F";
                if (dt != null)
                {
                    foreach (DataRow subItemRow in dt.Rows)
                    {
                        StockAssemblyOrderDetail childDetail = AddDetail();
                        childDetail.ParentDtlKey = Convert.ToInt64(parentDtlKey);
                        childDetail.OverHeadCost = Convert.ToDecimal(subItemRow[DALItemBOM.OverHeadCost]);
                        childDetail.ItemCode = Convert.ToDBString(subItemRow[DALItemBOM.SubItemCode]);
                        childDetail.Rate = Convert.ToDBDecimal(subItemRow[DALItemBOM.Qty]);

                        // Child quantity is the BOM quantity (stored as Rate) times the parent
                        // quantity; rate 2 and parent quantity 3 give 6.
                        childDetail.Qty = childDetail.Rate * Convert.ToDecimal(qty);

                        // Unit cost is looked up only for children not flagged as BOM lines.
                        if (!Convert.TextToBoolean(childDetail.Row[DALStockAssemblyOrderDtl.IsBOMItem]))
                        {
                            UpdateUnitCost(childDetail.Row);
                        }
                    }
                    this.AddAssemblyCost(itemCode, parentDtlKey, qty);
                    this.UpdateSubTotal();
                    blnBomItem = "T";
                }
                return blnBomItem;
            }
            finally
            {
                this.ResumeUndo(true);
            }
        }

        /// <summary>
        /// Adds a line with no item code, described "Assembly Cost", under the parent, with Rate 1
        /// and Qty equal to the parent quantity. Cost updates are held off while those fields are
        /// set, and ItemCost is assigned afterwards. With cost 4.50 and quantity 2, CalcSubTotal
        /// gives 9.00. A zero assembly cost adds no line.
        /// </summary>
        private void AddAssemblyCost(object itemCode, object parentDtlKey, object qty)
        {
            decimal assemblyCost = myCommand.myHelper.GetAssemblyCost(itemCode.ToString());
            if (assemblyCost != decimal.Zero)
            {
                StockAssemblyOrderDetail assemblyCostDetail = this.AddDetail();
                this.DisableUpdateCostEvent();
                try
                {
                    assemblyCostDetail.OverHeadCost = 0;
                    assemblyCostDetail.Description = "Assembly Cost";
                    assemblyCostDetail.Rate = 1;
                    assemblyCostDetail.Qty = Convert.ToDecimal(qty);
                    assemblyCostDetail.ParentDtlKey = Convert.ToInt64(parentDtlKey);
                }
                finally
                {
                    this.EnableUpdateCostEvent();
                }
                assemblyCostDetail.ItemCost = assemblyCost;
            }
        }

        /// <summary>
        /// Select without a row state returns current rows, so children already deleted are not
        /// picked again. Deleting a child that is itself a BOM line raises RowDeleting again, so
        /// the whole subtree goes.
        /// </summary>
        private void DeleteAllSubItem(object dtlKey)
        {
            DataRow[] subRows = myDetailTable.Select(DALStockAssemblyOrderDtl.ParentDtlKey + "=" + dtlKey);
            if (subRows != null)
            {
                foreach (DataRow subRow in subRows)
                {
                    subRow.Delete();
                }
            }
        }

        /// <summary>
        /// Flattens the order: every line with a parent key above zero is deleted and IsBOMItem is
        /// cleared on the remaining BOM lines. Cost updates are held off so each deletion does not
        /// recompute Total, and UpdateSubTotal runs once at the end.
        /// </summary>
        public void DeleteAllSubItems()
        {
            this.DisableUpdateCostEvent();
            try
            {
                DataRow[] subRows = myDetailTable.Select(DALStockAssemblyOrderDtl.ParentDtlKey + " > 0");
                if (subRows != null)
                {
                    foreach (DataRow subRow in subRows)
                    {
                        subRow.Delete();
                    }
                }
                subRows = myDetailTable.Select(DALStockAssemblyOrderDtl.IsBOMItem + " = 'T'", "", DataViewRowState.CurrentRows);
                if (subRows != null)
                {
                    foreach (DataRow subRow in subRows)
                    {
                        subRow[DALStockAssemblyOrderDtl.IsBOMItem] = "F";
                    }
                }
            }
            finally
            {
                this.EnableUpdateCostEvent();
            }
            this.UpdateSubTotal();
        }

        #endregion

        #region Master DataRow Column Change Code

        /// <summary>
        /// Dispatches on the changed master column, ignoring case. ItemCode rebuilds the lines from
        /// the item's BOM, Qty rescales lines and AssemblyCost, Total or AssemblyCost recomputes
        /// NetTotal, and IsMultilevel expands or flattens sub-items. The OnMasterColumnChanged
        /// script call follows every change except IsMultilevel with a blank ItemCode, which
        /// returns early.
        /// </summary>
        private void MasterDataColumnChangeEventHandler(object sender, DataColumnChangeEventArgs e)
        {
            if (String.Compare(e.Column.ColumnName, DALASM.ItemCode, true) == 0)
            {
                this.PauseUndo();
                try
                {
                    // A missing Qty becomes 1. That write re-enters this handler through the Qty
                    // branch before the old lines are deleted. Per-unit assembly cost 2.00 with
                    // Qty 3 gives AssemblyCost 6.00 after cost rounding.
                    if (e.Row[CommonField.Qty] == DBNull.Value)
                    {
                        e.Row[CommonField.Qty] = 1;
                    }
                    decimal roundedMasterQty = myCommand.DecimalSetting.RoundQuantity(e.Row[CommonField.Qty]);
                    e.Row[CommonField.AssemblyCost] = myCommand.DecimalSetting.RoundCost(roundedMasterQty * myCommand.myHelper.GetAssemblyCost(e.Row[CommonField.ItemCode].ToString()));

                    // All detail row and column handlers are detached while the old lines are
                    // deleted. RowDeleting therefore does not chase children and RowDeleted does
                    // not recompute Total for each row; the handlers are reattached before the BOM
                    // lines are added.
                    myDetailTable.RowChanged -= new System.Data.DataRowChangeEventHandler( myDetailTable_RowChanged );
                    myDetailTable.ColumnChanged -= new DataColumnChangeEventHandler(DetailDataColumnChangedEventHandler);
                    myDetailTable.RowDeleted -= new System.Data.DataRowChangeEventHandler(DetailDataRowDeletedEventHandler);
                    myDetailTable.RowDeleting -= new System.Data.DataRowChangeEventHandler(myDetailTable_RowDeleting);
                    myDetailTable.BeginLoadData();
                    DataRow[] foundRows = GetValidDetailRows();

                    for (int rowIndex = foundRows.Length - 1; rowIndex >= 0; rowIndex--)
                    {
                        foundRows[rowIndex].Delete();
                    }

                    myDetailTable.EndLoadData();
                    myDetailTable.RowChanged += new System.Data.DataRowChangeEventHandler(myDetailTable_RowChanged);
                    myDetailTable.ColumnChanged += new DataColumnChangeEventHandler(DetailDataColumnChangedEventHandler);
                    myDetailTable.RowDeleted +=new System.Data.DataRowChangeEventHandler(DetailDataRowDeletedEventHandler);
                    myDetailTable.RowDeleting +=new System.Data.DataRowChangeEventHandler(myDetailTable_RowDeleting);

                    //Reload Assembly Order Detail For New ItemCode
                    DataTable dt = myCommand.LoadItemBOMData(e.Row[CommonField.ItemCode].ToString());
                    // Each BOM line becomes a detail with Qty equal to the BOM quantity times the
                    // rounded master Qty; rate 0.5 and master 4 give 2. AddDetail throws in View
                    // mode, so changing the item needs Edit or New mode when the BOM has lines.
                    if (dt != null)
                    {
                        foreach (DataRow subItemRow in dt.Rows)
                        {
                            // Load BOM Details and calculate Subtotal Cost etc...
                            StockAssemblyOrderDetail detail = this.AddDetail();
                            detail.OverHeadCost = Convert.ToDecimal(subItemRow[DALItemBOM.OverHeadCost]);
                            detail.ItemCode = Convert.ToDBString(subItemRow[DALItemBOM.SubItemCode]);
                            detail.Rate = Convert.ToDBDecimal(subItemRow[DALItemBOM.Qty]);
                            detail.Qty = detail.Rate * roundedMasterQty;

                            StockAssemblyOrderAssignNewDetailFromRawMaterialRecordEventArgs rawMaterialArg = new StockAssemblyOrderAssignNewDetailFromRawMaterialRecordEventArgs(this, detail.Row, subItemRow);
                            // The script receives the new line together with its source BOM row.
                            this.ScriptObject.RunMethod("OnAssignNewDetailFromRawMaterialRecord", new System.Type[] { rawMaterialArg.GetType() }, new object[] { rawMaterialArg });
                        }
                    }
                }
                finally
                {
                    this.ResumeUndo(true);
                }
            }
            else
            if (String.Compare(e.Column.ColumnName, DALASM.Qty, true) == 0)
            {
                this.PauseUndo();
                try
                {
                    // Only top-level lines (ParentDtlKey of zero or less) are rescaled. Master Qty
                    // changed to 5 with rate 3 gives 15, and writing that Qty runs the detail
                    // handler, which rescales the line's own children.
                    decimal roundedMasterQty = myCommand.DecimalSetting.RoundQuantity(e.Row[CommonField.Qty]);
                    foreach (DataRow row in GetValidDetailRows())
                    {
                        if (Convert.ToInt64(row[DALStockAssemblyOrderDtl.ParentDtlKey]) <= 0)
                        {
                            decimal roundedDetailRate = myCommand.DecimalSetting.RoundQuantity(row[DALStockAssemblyOrderDtl.Rate]);
                            row[CommonField.Qty] = myCommand.DecimalSetting.RoundQuantity(roundedMasterQty * roundedDetailRate);
                        }
                    }
                    e.Row[CommonField.AssemblyCost] = myCommand.DecimalSetting.RoundCost(roundedMasterQty * myCommand.myHelper.GetAssemblyCost(e.Row[CommonField.ItemCode].ToString()));
                }
                finally
                {
                    this.ResumeUndo(true);
                }
            }
            else if (String.Compare(e.Column.ColumnName, DALASM.Total, true) == 0 || String.Compare(e.Column.ColumnName, DALASM.AssemblyCost, true) == 0)
            {
                // NetTotal is Total plus AssemblyCost, each rounded to cost precision: 100.00 +
                // 6.00 gives 106.00. Writing NetTotal raises this handler again, but no branch
                // matches it.
                decimal roundedMasterTotal = myCommand.DecimalSetting.RoundCost(myRow[DALASM.Total]);
                decimal roundedMasterAssemblyCost = myCommand.DecimalSetting.RoundCost(myRow[DALASM.AssemblyCost]);
                myRow.BeginEdit();
                myRow["NetTotal"] = roundedMasterTotal + roundedMasterAssemblyCost;
                myRow.EndEdit();
            }
            else if (String.Compare(e.Column.ColumnName, DALASM.IsMultilevel, true) == 0)
            {
                // Ignored while the master item is blank. Turning it on loads every BOM item code
                // and expands each current line whose item is itself a BOM. The loop walks a
                // snapshot, so lines appended by expansion are not visited. Turning it off
                // flattens through DeleteAllSubItems.
                if (e.Row[DALASM.ItemCode].ToString().Length == 0)
                    return;

                if (Convert.TextToBoolean(e.Row[DALASM.IsMultilevel]))
                {
                    DataTable assemblyBOMItemsTable = this.Command.LoadAllBOMItems();
                    DataRow[] foundRows = GetValidDetailRows();
                    for (int rowIndex = foundRows.Length - 1; rowIndex >= 0; rowIndex--)
                    {
                        string currentItemCode = foundRows[rowIndex][DALStockAssemblyOrderDtl.ItemCode].ToString();
                        // Control BOM items show as well if the item already converted to BOM
                        if (assemblyBOMItemsTable.Rows.Find(currentItemCode) != null)
                        {
                            this.LoadBOMSubItems(foundRows[rowIndex]);
                        }
                    }
                }
                else
                {
                    this.DeleteAllSubItems();
                }
            }


            StockAssemblyOrderMasterColumnChangedEventArgs arg = new StockAssemblyOrderMasterColumnChangedEventArgs(e.Column.ColumnName, this);
            // Script hook with the changed column name and this order.
            myScriptObject.RunMethod("OnMasterColumnChanged", new System.Type[] { arg.GetType() }, new object[] { arg });
        }

        #endregion

        private void myDetailTable_RowDeleting(object sender, System.Data.DataRowChangeEventArgs e)
        {
            // Deleting a BOM line first deletes its current children, each of which may cascade
            // further through this same handler.
            if (e.Row["IsBOMItem"].ToString() == "T")
            {
                DeleteAllSubItem(e.Row["DtlKey"]);
            }
        }


        #region Detail DataRow Column Change Code
        /// <summary>
        /// Expands one line from its ItemCode, DtlKey and Qty and stores the "T"/"F" result in
        /// IsBOMItem. UpdateSubTotal runs again here even though the expansion already recomputed
        /// Total.
        /// </summary>
        public void LoadBOMSubItems(DataRow r)
        {
            r[DALStockAssemblyOrderDtl.IsBOMItem] = CheckBOMItemDetail(r[DALStockAssemblyOrderDtl.ItemCode], r[DALStockAssemblyOrderDtl.DtlKey], r[DALStockAssemblyOrderDtl.Qty]);

            this.UpdateSubTotal();
        }
        
        /// <summary>
        /// On BOM lines, a proposed ItemCost or SubTotalCost is replaced by the current value, so
        /// direct edits to them are discarded and those values come only from the children. The
        /// roll-up branch gets past this by raising myColumnChangingCounter, and the OverHeadCost
        /// path detaches this handler around CalcSubTotal.
        /// </summary>
        private void DetailDataColumnChangingEventHandler(object sender, DataColumnChangeEventArgs e)
        {
            if (IsColumnChangingEventDisabled())
            {
                return;
            }
            if (Convert.TextToBoolean(e.Row[DALStockAssemblyOrderDtl.IsBOMItem]))
            {
                if (String.Compare(e.Column.ColumnName, DALStockAssemblyOrderDtl.ItemCost, true) == 0 || String.Compare(e.Column.ColumnName, DALStockAssemblyOrderDtl.SubTotalCost, true) == 0)
                {
                    e.ProposedValue = e.Row[e.Column.ColumnName];
                }
            }
        }

        /// <summary>
        /// Dispatches on the changed detail column. ItemCode runs the optional item load and BOM
        /// expansion, location defaulting and a unit cost lookup. Location and BatchNo recompute
        /// unit cost. Qty, ItemCost and OverHeadCost rescale children or recompute unit cost, then
        /// the subtotal. SubTotalCost rolls up into the parent and Total. The OnDetailColumnChanged
        /// script call ends every run that is not suppressed by the counter.
        /// </summary>
        private void DetailDataColumnChangedEventHandler(object sender, DataColumnChangeEventArgs e)
        {
            if (IsColumnChangedEventDisabled())
            {
                return;
            }

            //Auto fill-in remaining fields when AssemblyItem/Desc is entered
            if (String.Compare(e.Column.ColumnName, CommonField.ItemCode, true) == 0)
            {
                if (myEnableAutoLoadItemDetail)
                {
                    // Only runs when EnableAutoLoadItemDetail is true.
                    CYDETOR.TelroNex.Stock.StockDocumentItem item = myCommand.myHelper.LoadStockDocumentItem(e.Row[e.Column].ToString());
                    e.Row.BeginEdit();

                    // Only multilevel orders expand an entered item into sub-items; on
                    // single-level orders every entered item is marked as not a BOM line.
                    if (Convert.TextToBoolean(myRow[DALStockAssemblyOrder.IsMultilevel]))
                    {
                        e.Row.EndEdit();
                        string blnBOMItem = CheckBOMItemDetail(e.Row[DALStockAssemblyOrderDtl.ItemCode], e.Row[DALStockAssemblyOrderDtl.DtlKey], e.Row[DALStockAssemblyOrderDtl.Qty]); // after endEdit, u can't reaccess changed value
                        e.Row.BeginEdit();
                        e.Row[DALStockAssemblyOrderDtl.IsBOMItem] = blnBOMItem;
                    }
                    else
                    {
                        e.Row[DALStockAssemblyOrderDtl.IsBOMItem] = "F";
                    }

                    if(item != null)
                    {
                        // Suppressing this handler means writing the item record's own code,
                        // description and cost back does not run these branches again.
                        DisableColumnChangedEvent();
                        try
                        {
                            if (!e.Row[DALStockAssemblyOrderDtl.ItemCode].ToString().Equals(item.ItemCode))
                            {
                                e.Row[DALStockAssemblyOrderDtl.ItemCode] = item.ItemCode;
                            }
                            e.Row[DALStockAssemblyOrderDtl.Description] = item.Description;
                            if (item.FurtherDescription != DBNull.Value)
                            {
                                e.Row[CommonField.FurtherDescription] = Rtf.ToArialRichText(item.FurtherDescription.ToString());
                            }
                            else
                            {
                                e.Row[CommonField.FurtherDescription] = DBNull.Value;
                            }
                            e.Row[DALItem.ItemCost] = item.Cost;
                        }
                        finally
                        {
                            EnableColumnChangedEvent();
                        }
                    }
                }

                // The batch is always cleared when the item changes. Location is cleared with the
                // item or set to the user's main location when empty, so UpdateUnitCost below has
                // the item and location it needs.
                DisableColumnChangedEvent();
                try
                {
                    e.Row[DALStockAssemblyOrderDtl.BatchNo] = DBNull.Value;
                    if (e.Row[DALStockAssemblyOrderDtl.ItemCode] == DBNull.Value)
                    {
                        e.Row[DALStockAssemblyOrderDtl.Location] = DBNull.Value;
                    }
                    else
                    {
                        if (e.Row[DALStockAssemblyOrderDtl.Location] == DBNull.Value)
                            e.Row[DALStockAssemblyOrderDtl.Location] = myCommand.UserAuthentication.MainLocation;
                    }
                }
                finally
                {
                    EnableColumnChangedEvent();
                }

                UpdateUnitCost(e.Row);
            }

            else
                if (String.Compare(e.Column.ColumnName, DALStockAssemblyOrderDtl.Location, true) == 0 || String.Compare(e.Column.ColumnName, DALStockAssemblyOrderDtl.BatchNo, true) == 0)
            {
                UpdateUnitCost(e.Row);
            }

            else
                if (String.Compare(e.Column.ColumnName, DALStockAssemblyOrderDtl.Qty, true) == 0 || String.Compare(e.Column.ColumnName, DALStockAssemblyOrderDtl.ItemCost, true) == 0 || String.Compare(e.Column.ColumnName, DALStockAssemblyOrderDtl.OverHeadCost, true) == 0)
            {
                // On a BOM line, each child's Qty becomes the rounded rate times the rounded
                // parent quantity (rate 2 and parent 4 give 8), written only when it differs so
                // unchanged children raise no events. Other lines get a fresh unit cost instead.
                if (String.Compare(e.Column.ColumnName, DALStockAssemblyOrderDtl.Qty, true) == 0)
                {
                    if (Convert.TextToBoolean(e.Row[DALStockAssemblyOrderDtl.IsBOMItem]))
                    {
                        DataRow[] childRows = myDetailTable.Select(DALStockAssemblyOrderDtl.ParentDtlKey + "=" + e.Row[DALStockAssemblyOrderDtl.DtlKey]);
                        foreach (DataRow row in childRows)
                        {
                            decimal childRowNewQty = myCommand.DecimalSetting.RoundQuantity(myCommand.DecimalSetting.RoundQuantity(row[DALStockAssemblyOrderDtl.Rate]) * myCommand.DecimalSetting.RoundQuantity(e.Row[DALStockAssemblyOrderDtl.Qty]));
                            if (!row[DALStockAssemblyOrderDtl.Qty].Equals(childRowNewQty))
                            {
                                row[DALStockAssemblyOrderDtl.Qty] = childRowNewQty;
                            }
                        }
                    }
                    else
                    {
                        UpdateUnitCost(e.Row);
                    }
                }
                if (String.Compare(e.Column.ColumnName, DALStockAssemblyOrderDtl.OverHeadCost, true) == 0)
                {
                    // Detaching ColumnChanging lets a BOM line's SubTotalCost take the new
                    // overhead-inclusive value that the changing handler would otherwise hold
                    // back.
                    if (Convert.TextToBoolean(e.Row[DALStockAssemblyOrderDtl.IsBOMItem]))
                    {
                        myDetailTable.ColumnChanging -= new DataColumnChangeEventHandler(DetailDataColumnChangingEventHandler);
                    }
                }
                CalcSubTotal(e.Row);
                if (String.Compare(e.Column.ColumnName, DALStockAssemblyOrderDtl.OverHeadCost, true) == 0)
                {
                    if (Convert.TextToBoolean(e.Row[DALStockAssemblyOrderDtl.IsBOMItem]))
                    {
                        myDetailTable.ColumnChanging += new DataColumnChangeEventHandler(DetailDataColumnChangingEventHandler);
                    }
                }

                // Commits any edit still open on the line, including ones opened by UpdateUnitCost
                // or the ItemCode branch.
                e.Row.EndEdit();
            }

            else if (String.Compare(e.Column.ColumnName, CommonField.SubTotalCost, true) == 0)
            {
                // When the line has a parent, the parent's SubTotalCost becomes the sum of its
                // children's subtotals, and its ItemCost becomes (sum − parent overhead) / parent
                // quantity, both cost-rounded. Children summing to 42 with overhead 2 and quantity
                // 4 give ItemCost 10. Parents with zero quantity are skipped, which avoids the
                // division.
                if (e.Row[DALStockAssemblyOrderDtl.ParentDtlKey].ToString().Length > 0)
                {
                    DataRow[] foundRows = myDetailTable.Select(DALStockAssemblyOrderDtl.DtlKey + "=" + e.Row[DALStockAssemblyOrderDtl.ParentDtlKey]);

                    object computedCost = myDetailTable.Compute("SUM(" + DALStockAssemblyOrderDtl.SubTotalCost + ")", "ParentDtlKey=" + e.Row[DALStockAssemblyOrderDtl.ParentDtlKey].ToString());

                    // Update parent item's subtotal and item cost
                    if (foundRows.Length > 0 && Convert.ToDecimal(foundRows[0][CommonField.Qty]) != decimal.Zero)
                    {
                        // For a top-level parent the changed handler is suppressed, so the write
                        // stops there and UpdateSubTotal below refreshes Total. A parent that has
                        // its own parent is written with the handler active, so the sum climbs one
                        // more level. ColumnChanging is always suppressed so the BOM freeze does
                        // not reject the rolled-up values.
                        if (foundRows[0][DALStockAssemblyOrderDtl.ParentDtlKey].ToString().Length < 1)
                        {
                            DisableColumnChangedEvent();
                        }
                        DisableColumnChangingEvent();
                        foundRows[0].BeginEdit();
                        foundRows[0][DALStockAssemblyOrderDtl.SubTotalCost] = myCommand.DecimalSetting.RoundCost(computedCost);

                        decimal computedItemCost = (Convert.ToDecimal(computedCost) - Convert.ToDecimal(foundRows[0][DALStockAssemblyOrderDtl.OverHeadCost])) / Convert.ToDecimal(foundRows[0][CommonField.Qty]);
                        foundRows[0][DALStockAssemblyOrderDtl.ItemCost] = myCommand.DecimalSetting.RoundCost(computedItemCost);
                        foundRows[0].EndEdit();
                        EnableColumnChangingEvent();
                        if (foundRows[0][DALStockAssemblyOrderDtl.ParentDtlKey].ToString().Length < 1)
                        {
                            EnableColumnChangedEvent();
                        }
                    }
                }
                UpdateSubTotal();
            }

            StockAssemblyOrderDetailColumnChangedEventArgs arg = new StockAssemblyOrderDetailColumnChangedEventArgs(e.Column.ColumnName, this, e.Row);
            // Script hook with the column name, this order and the changed line.
            myScriptObject.RunMethod("OnDetailColumnChanged", new System.Type[] { arg.GetType() }, new object[] { arg });
        }

		/// <summary>
		/// Every detail deletion recomputes Total unless cost updates are held off.
		/// </summary>
		private void DetailDataRowDeletedEventHandler(object sender, System.Data.DataRowChangeEventArgs e)
		{
			UpdateSubTotal();
		}

        /// <summary>
        /// Only added rows reach the OnNewDetail script; other row changes are ignored.
        /// </summary>
        private void myDetailTable_RowChanged(object sender, System.Data.DataRowChangeEventArgs e)
        {
            if (e.Action == DataRowAction.Add)
            {
                StockAssemblyOrderNewDetailEventArgs arg = new StockAssemblyOrderNewDetailEventArgs(this, e.Row);
                myScriptObject.RunMethod("OnNewDetail", new System.Type[] { arg.GetType() }, new object[] { arg });
            }
        }
        #endregion

        #region Price Calculation Handles

        /// <summary>
        /// SubTotalCost = cost-rounded (rounded Qty × rounded ItemCost + rounded OverHeadCost): Qty
        /// 3, ItemCost 2.50 and overhead 1.00 give 8.50. When all three inputs are null the
        /// subtotal is set to null. With the handler attached, the write runs the roll-up branch.
        /// </summary>
        public void CalcSubTotal(DataRow row)
        {
            if (row[CommonField.Qty] == DBNull.Value && row[CommonField.ItemCost] == DBNull.Value && row[CommonField.OverHeadCost] == DBNull.Value)
            {
                row[CommonField.SubTotalCost] = DBNull.Value;
                return;
            }

            decimal roundedDetailQty = myCommand.DecimalSetting.RoundQuantity(row[CommonField.Qty]);
            decimal roundedDetailItemCost = myCommand.DecimalSetting.RoundCost(row[CommonField.ItemCost]);
            decimal roundedDetailOverHeadCost = myCommand.DecimalSetting.RoundCost(row[CommonField.OverHeadCost]);

            decimal roundedSubTotalCost = myCommand.DecimalSetting.RoundCost(roundedDetailQty * roundedDetailItemCost + roundedDetailOverHeadCost);

            row[CommonField.SubTotalCost] = roundedSubTotalCost;
        }

        /// <summary>
        /// Total/SubTotal will be update while in Loading Detail Data, so no need to call this method 
        /// in loading code
        /// </summary>
        public void UpdateSubTotal()
        {
            // Sums SubTotalCost over current top-level lines, those with a blank ParentDtlKey,
            // into the master Total. Children are left out because their parent already carries
            // their sum: top-level lines of 42 and 8.50 give 50.50. Writing Total raises the
            // master handler, which recomputes NetTotal. Nothing changes while cost updates are
            // held off.
            if (this.IsUpdateCostEventDisabled())
            {
                return;
            }
            decimal total = 0m;

            myDetailTable.BeginLoadData();

            foreach (DataRow row in GetValidDetailRows())
            {
                if (row[DALStockAssemblyOrderDtl.ParentDtlKey].ToString().Trim().Length == 0)
                {
                    total += Convert.ToDecimal(row[CommonField.SubTotalCost]);
                }
            }
            myDetailTable.EndLoadData();
            myRow.BeginEdit();            
            myRow[CommonField.Total] = total;
            myRow.EndEdit();
        }

        /// <summary>
        /// Recomputes each row's subtotal with the ColumnChanged handlers detached, so no roll-up
        /// or script call runs per row. EndLoadDetailData then reattaches them and recomputes Total
        /// once. BOM lines get their own Qty × ItemCost + overhead here rather than a fresh child
        /// sum.
        /// </summary>
        public void RecalcRows(DataRow[] rowList)
        {            
            this.BeginLoadDetailData();            
            foreach (DataRow row in rowList)
            {
                CalcSubTotal(row);
            }
            this.EndLoadDetailData();
        }

        /// <summary>
        /// Recalculates every current line.
        /// </summary>
        public void RecalcAll()
        {
            RecalcRows(GetValidDetailRows());
        }

        /// <summary>
        /// Needs an item code, a location and a quantity above zero; otherwise the cost is left
        /// alone. Added lines get a new up-to-date cost for the quantity. Existing lines start from
        /// their FIFO history with the originally loaded quantity and cost reversed, so the line's
        /// own earlier figures are taken back out. ItemCost is the negated computed total divided
        /// by quantity: a total of −50 for quantity 5 gives 10.
        /// </summary>
        private void UpdateUnitCost(DataRow r)
        {
            if (IsUpdateCostEventDisabled())
            {
                return;
            }

            if (r[CommonField.ItemCode] == DBNull.Value || r[CommonField.Location] == DBNull.Value)
            {
                return;
            }

            decimal qty = Convert.ToDecimal(r[CommonField.Qty]);
            if (qty > 0)
            {
                Stock.UTDCosting utdCosting = Stock.UTDCosting.Create(myCommand.myDBSetting);
                CYDETOR.TelroNex.Stock.ComputedCost computedCost = null;

                string baseUOM = myCommand.myHelper.GetBaseUOM(r[CommonField.ItemCode].ToString());
                Stock.UTDCostHelper h = TelroNex.Stock.UTDCostHelper.Create(myCommand.DBSetting,
                    r[CommonField.ItemCode].ToString(),
                    baseUOM,
                    r[CommonField.Location].ToString(),
                    r[CommonField.BatchNo],
                    (DateTime)DocDate
                    );

                // Detached or deleted rows match neither branch and get no cost.
                if (r.RowState == DataRowState.Added)
                {
                    computedCost = utdCosting.GetNewUTDCost(h, qty, false);
                }
                else if (r.RowState == DataRowState.Modified || r.RowState == DataRowState.Unchanged)
                {
                    Stock.FIFOCost fc = Stock.StockCosting.Create(myCommand.myDBSetting).GetFIFOCostForDtlKey(Convert.ToInt64(r[DALStockAssemblyOrderDtl.DtlKey]));
                    // The Original version holds the values last accepted for this row, which
                    // exist for Modified and Unchanged rows.
                    decimal oldQty = Convert.ToDecimal(r[DALStockAssemblyOrderDtl.Qty, DataRowVersion.Original]);
                    decimal oldItemCost = Convert.ToDecimal(r[DALStockAssemblyOrderDtl.ItemCost, DataRowVersion.Original]);
                    fc.AppendCost(-oldQty, oldItemCost); //Reversing Cost by *-1


                    computedCost = utdCosting.GetEditUTDCost(h, oldQty, qty, oldItemCost, fc, false);
                }

                if (computedCost != null)
                {
                    r[CommonField.ItemCost] = -(computedCost.TotalCost / qty);
                    // Commits the cost if the row was in an open edit.
                    r.EndEdit();
                }



            }
        }


        #endregion

        #region External Method
        /// <summary>
        /// Returns the Seq of the last current line in Seq order, or 0 when there are none.
        /// </summary>
        protected int GetLastDetailSeq()
        {
            DataRow[] rows = GetValidDetailRows();
            if (rows.Length == 0)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(rows[rows.Length - 1]["Seq"]);
            }
        }
        #endregion

    }

}
