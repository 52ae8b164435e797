/*
 * Holds one stock assembly document in memory as a DataSet of master, detail, BOM-optional and
 * serial-number tables, and keeps those tables consistent while they are edited. Table event
 * handlers carry most of the logic: a new finished item reloads its bill of materials into detail
 * rows, quantity changes rescale detail rows, and cost or subtotal changes roll up through parent
 * BOM rows into the master Total and NetTotal. Counters and a transfer flag let internal code
 * suspend these handlers while it writes many fields. The document moves between New, Edit and
 * View actions. Save checks detail, location, quantity and serial-number rules before handing the
 * DataSet to the command object, and import and export methods copy data through XML or
 * tab-delimited text.
 */
using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using CYDETOR.Application;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Manufacturing.StockAssembly.Exceptions;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.SerialNumber2;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Common;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Misc;
using DevExpress.XtraTreeList.Nodes;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Manufacturing.StockAssembly
{
    /// <summary>
    /// Summary description for StockAssembly.
    /// </summary>
    public class StockAssembly : IImportExport
    {
        /// <summary>
        /// Both item-code events receive a detail key (-1 for the master) and the proposed code. A
        /// false return makes the ColumnChanging handlers keep the old code, and a true return
        /// deletes the serial-number rows tied to that row.
        /// </summary>
        public event ConfirmChangingItemCodeEventHandler MasterItemCodeChangedEvent;
        public event ConfirmChangingItemCodeEventHandler DetailItemCodeChangedEvent;
        /// <summary>
        /// Raised by PauseUndo and ResumeUndo only when something is subscribed. BOM reloads and
        /// quantity rescaling wrap their many row edits between the two.
        /// </summary>
        public event CYDETOR.Application.PauseUndoDelegate PauseUndoEvent;
        public event CYDETOR.Application.ResumeUndoDelegate ResumeUndoEvent;
        /// <summary>
        /// Raised with a detail key when a detail's Qty no longer matches its serial-number count.
        /// The master variant receives the DocKey when the master Qty changes on a serial-numbered
        /// item. Neither is raised while DisableShowSerialNumberEntryFormEvent is in effect.
        /// </summary>
        public event CYDETOR.TelroNex.Invoicing.ShowSerialNumberEntryFormEventHandler ShowSerialNumberEntryFormEvent;
        public event CYDETOR.TelroNex.Invoicing.ShowSerialNumberEntryFormEventHandler ShowMasterSerialNumberEntryFormEvent;
        /// <summary>
        /// Raised from the DocNoFormatName setter with the new name, before the name is stored.
        /// </summary>
        public event CYDETOR.TelroNex.Invoicing.SetDocNoFormatEventHandler SetDocNoFormatEvent;

        /// <summary>
        /// Table names looked up in the DataSet passed to the constructor; all four tables must
        /// exist under these names.
        /// </summary>
        private const string MasterTableName = "Master";
        private const string DetailTableName = "Detail";
        private const string ASMBOMOptionalTableName = "ASMBOMOptional";
        private const string SerialNoTableName = "SerialNoTrans";

        /// <summary>
        /// Shared DataSet that is also handed to the command for saving. The table fields below are
        /// references into it, and myRow is its single master row.
        /// </summary>
        internal DataSet myDataSet;
        /// <summary>
        /// Current mode. Save, Cancel, ImportFromDataSet and adding, editing or deleting detail
        /// lines throw in View, while Edit, Delete, CancelDocument and UncancelDocument require
        /// View.
        /// </summary>
        private StockAssemblyAction myAction;
        private DataRow myRow;
        private StockAssemblyCommand myCommand;
        private DataTable myMasterTable;
        private DataTable myDetailTable;
        private DataTable mySerialNoTable;
        private DataTable myASMBOMOptionalTable;
        /// <summary>
        /// Read by the detail ItemCode handler. Only when it is true does a detail item change load
        /// description and cost and, on multilevel documents, rebuild nested BOM rows.
        /// </summary>
        private bool myEnableAutoLoadItemDetail = false;
        /// <summary>
        /// Set only while the transfer methods assign the master ItemCode. The master handler then
        /// clears existing details but does not reload the item's BOM, so the transfer can add the
        /// order's lines instead.
        /// </summary>
        private bool myTransferItemInProgress = false;
        /// <summary>
        /// True while the master handler adds BOM lines, so the detail ColumnChanging handler skips
        /// its item-code confirmation for those rows.
        /// </summary>
        private bool myIsAddingNewDetail = false;
        private bool myKeepLastModifiedInfo = false;

        /// <summary>
        /// Suspension counters: while a counter is above zero, the matching handler or method
        /// returns early. Disable calls increment and Enable calls decrement without going below
        /// zero, so paired calls nest; the master counter is capped at 1 by its Disable method.
        /// </summary>
        private int myMasterColumnChangedCounter = 0;
        private int myColumnChangedCounter = 0;
        private int myColumnChangingCounter = 0;
        private int myUpdateCostCounter = 0;
        /// <summary>
        /// Created for the "ASM" key in the constructor. The handlers call OnMasterColumnChanged,
        /// OnDetailColumnChanged, OnNewDetail and OnAssignNewDetailFromRawMaterialRecord on it.
        /// </summary>
        internal ScriptObject myScriptObject;
        private string myDocNoFormatName = "";
        /// <summary>
        /// Counts DisableShowSerialNumberEntryFormEvent calls not yet matched by an enable; the two
        /// serial-number form events are raised only while it is zero.
        /// </summary>
        private int myShowSerialNumberEntryFormCounter = 0;

        /// <summary>
        /// Expects the DataSet to already contain the Master, Detail, ASMBOMOptional and
        /// SerialNoTrans tables with at least one master row. The seven handlers subscribed here
        /// are removed by PrepareForDispose; BeginLoadData and the master ItemCode handler detach
        /// some of them for a while.
        /// </summary>
        internal StockAssembly(StockAssemblyCommand command, DataSet aDataSet, StockAssemblyAction action)
        {
            myCommand = command;
            myDataSet = aDataSet;
            myAction = action;
            myScriptObject = ScriptManager.CreateObject(command.DBSetting, "ASM");

            myMasterTable = myDataSet.Tables[MasterTableName];
            myDetailTable = myDataSet.Tables[DetailTableName];
            myASMBOMOptionalTable = myDataSet.Tables[ASMBOMOptionalTableName];
            mySerialNoTable = myDataSet.Tables[SerialNoTableName];
            // All master properties read and write this cached row rather than looking up master
            // row 0 again.
            myRow = myMasterTable.Rows[0];

            myMasterTable.ColumnChanged += new DataColumnChangeEventHandler(MasterDataColumnChangeEventHandler);
            myDetailTable.RowChanged += new DataRowChangeEventHandler(myDetailTable_RowChanged);
            myDetailTable.ColumnChanged += new DataColumnChangeEventHandler(DetailDataColumnChangeEventHandler);
            myDetailTable.RowDeleted += new DataRowChangeEventHandler(DetailDataRowDeletedEventHandler);
            myDetailTable.RowDeleting += new DataRowChangeEventHandler(myDetailTable_RowDeleting);
            myMasterTable.ColumnChanging += new DataColumnChangeEventHandler(mydtMaster_ColumnChanging);
            myDetailTable.ColumnChanging += new DataColumnChangeEventHandler(mydtDetail_ColumnChanging);
        }

        /// <summary>
        /// Case-insensitive check used by ImportFromDataSet so keys, numbering, date, totals, print
        /// and cancel state, audit fields, sync flag and Guid of the target document are never
        /// overwritten. For example "docno" returns false and "Description" returns true.
        /// </summary>
        public static bool CanCopyMasterField(string columnName)
        {
            string[] excludedFields = new string[] { "DocKey", "DocNo", "DocDate", "Total", "PrintCount", "Cancelled", "LastModified", "LastModifiedUserID", "CreatedTimeStamp", "CreatedUserID", "LastUpdate", "CanSync", "Guid" };
            foreach (string fieldName in excludedFields)
            {
                if (String.Compare(fieldName, columnName, true) == 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Same rule for detail rows: DtlKey, DocKey, Seq, Guid and the temporary OldDtlKey keep
        /// the values AddDetail gave the new row, so each imported line gets a fresh key and its
        /// own sequence.
        /// </summary>
        public static bool CanCopyDetailField(string columnName)
        {
            string[] excludedFields = new string[] { "DtlKey", "DocKey", "Seq", "OldDtlKey", "Guid" };
            foreach (string fieldName in excludedFields)
            {
                if (String.Compare(fieldName, columnName, true) == 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Get the Scripting Object
        /// </summary>
        public ScriptObject ScriptObject
        {
            get
            {
                return myScriptObject;
            }
        }

        /// <summary>
        /// Get or set DocNoFormatName
        /// </summary>
        public string DocNoFormatName
        {
            get
            {
                return myDocNoFormatName;
            }
            set
            {
                if (SetDocNoFormatEvent != null)
                {
                    SetDocNoFormatEvent.Invoke(value);
                }
                myDocNoFormatName = value;
            }
        }

        /// <summary>
        /// Control whether to auto load item detail when changing master item code
        /// </summary>
        public bool EnableAutoLoadItemDetail
        {
            get
            {
                return myEnableAutoLoadItemDetail;
            }
            set
            {
                myEnableAutoLoadItemDetail = value;
            }
        }

        /// <summary>
        /// Get the reference to master DataTable, mainly used for binding to the form GUI.
        /// </summary>
        public DataTable DataTableMaster
        {
            get
            {
                return myMasterTable;
            }
        }

        /// <summary>
        /// Get the reference to detail DataTable, mainly used for binding to the form GUI.
        /// </summary>
        public DataTable DataTableDetail
        {
            get
            {
                return myDetailTable;
            }
        }

        /// <summary>
        /// Get the reference of detail BOM Optional DataTable, mainly used for binding to the form GUI.
        /// </summary>
        public DataTable DataTableASMBOMOptional
        {
            get
            {
                return myASMBOMOptionalTable;
            }
        }

        /// <summary>
        /// Get the reference of detail SN DataTable, mainly used for binding to the form GUI.
        /// </summary>
        public DataTable DataTableSerialNo
        {
            get
            {
                return mySerialNoTable;
            }
        }

        /// <summary>
        /// Get the reference of the DataSet object internally used.
        /// </summary>
        public DataSet StockAssemblyDataSet
        {
            get
            {
                return myDataSet;
            }
        }

        /// <summary>
        /// Get the detail count for backward compantibility
        /// </summary>
        public int DetailCount
        {
            get
            {
                // Counts non-deleted detail rows; Save rejects a document where this is zero.
                return GetValidDetailRows().Length;
            }
        }

        /// <summary>
        /// Get the total number of master serial number
        /// </summary>
        /// <returns>the total number of master serial number.</returns>
        public long GetMasterSerialNumberCount()
        {
            // Master-level serial rows are those whose DtlKey is null, and the result is the sum
            // of their Count values; for example, rows of 5 and 3 give 8.
            long totalCount = 0;
            DataRow[] rows = mySerialNoTable.Select("DtlKey is null");
            foreach (DataRow row in rows)
            {
                totalCount += Convert.ToInt64(row["Count"]);
            }
            return totalCount;
        }

        /// <summary>
        /// Get the total number of serial number given the detail key
        /// </summary>
        /// <param name="dtlKey"></param>
        /// <returns>the total number of serial number.</returns>
        public long GetSerialNumberCount(long dtlKey)
        {
            long totalCount = 0;
            // Sums Count over the serial rows of one detail. The detail Qty handler compares this
            // with the line's Qty to decide whether to raise ShowSerialNumberEntryFormEvent.
            DataRow[] rows = mySerialNoTable.Select("DtlKey = " + dtlKey.ToString());
            foreach (DataRow row in rows)
            {
                totalCount += Convert.ToInt64(row["Count"]);
            }
            return totalCount;
        }

        /// <summary>
        /// Gets the current action.
        /// </summary>
        public StockAssemblyAction Action
        {
            get
            {
                return myAction;
            }
        }

        #region Command

        /// <summary>
        /// Gets the StockAssemblyCommand object
        /// </summary>
        public StockAssemblyCommand Command
        {
            get
            {
                return myCommand;
            }
        }

        /// <summary>
        /// Gets the master record
        /// </summary>
        public DataRow MasterRow
        {
            get
            {
                return myRow;
            }
        }

        #endregion //Command

        /// <summary>
        /// It is valid only when calling Save method. When we set it to true, we keep the last modified info during the document is saved.
        /// </summary>
        public bool KeepLastModifiedInfo
        {
            get
            {
                return myKeepLastModifiedInfo;
            }
            set
            {
                myKeepLastModifiedInfo = value;
            }
        }

        #region Transfer Methods

        /// <summary>
        /// Transfers a stock assembly order record.
        /// </summary>
        /// <param name="rMaster"></param>
        /// <param name="newQty"></param>
        /// <param name="selectedCost">the selected cost option (0 or 1)</param>
        internal void TransferFromAO(DataRow rMaster, decimal newQty, int selectedCost)
        {
            // The master row stays in edit mode until the EndEdit below, while ColumnChanged
            // handlers still run for each assignment.
            myRow.BeginEdit();
            // Assigning ItemCode fires the master handler, which deletes the current detail rows;
            // with this flag set, it skips the BOM reload. The finally block clears the flag even
            // if the assignment throws.
            myTransferItemInProgress = true;
            try
            {
                myRow["ItemCode"] = rMaster["ItemCode"];
            }
            finally
            {
                myTransferItemInProgress = false;
            }
            // Setting Qty raises the master Qty branch, which rescales any remaining top-level
            // lines and recomputes AssemblyCost for the new item.
            myRow["Qty"] = newQty;
            myRow["FromAsmOrderDocKey"] = rMaster["DocKey"];
            // Forcing IsMultilevel off while the order's lines are copied keeps the detail
            // ItemCode handler from rebuilding BOM sub items, because it does so only when the
            // master flag is true. The order's own value is restored near the end of the method.
            myRow["IsMultilevel"] = "F";

            // Each field is assigned only when it differs, so an unchanged field raises no
            // ColumnChanged event and no OnMasterColumnChanged script call.
            if (!myRow["RefDocNo"].Equals(rMaster["RefDocNo"]))
            {
                myRow["RefDocNo"] = rMaster["RefDocNo"];
            }
            if (!myRow["Location"].Equals(rMaster["Location"]))
            {
                myRow["Location"] = rMaster["Location"];
            }
            if (!myRow["BatchNo"].Equals(rMaster["BatchNo"]))
            {
                myRow["BatchNo"] = rMaster["BatchNo"];
            }
            if (!myRow["ProjNo"].Equals(rMaster["ProjNo"]))
            {
                myRow["ProjNo"] = rMaster["ProjNo"];
            }
            if (!myRow["DeptNo"].Equals(rMaster["DeptNo"]))
            {
                myRow["DeptNo"] = rMaster["DeptNo"];
            }
            if (!myRow["Note"].Equals(rMaster["Note"]))
            {
                myRow["Note"] = rMaster["Note"];
            }
            if (!myRow["Remark1"].Equals(rMaster["Remark1"]))
            {
                myRow["Remark1"] = rMaster["Remark1"];
            }
            if (!myRow["Remark2"].Equals(rMaster["Remark2"]))
            {
                myRow["Remark2"] = rMaster["Remark2"];
            }
            if (!myRow["Remark3"].Equals(rMaster["Remark3"]))
            {
                myRow["Remark3"] = rMaster["Remark3"];
            }
            if (!myRow["Remark4"].Equals(rMaster["Remark4"]))
            {
                myRow["Remark4"] = rMaster["Remark4"];
            }
            // Copies user-defined master fields from the ASMOrder layout to the ASM layout before
            // the master edit is committed.
            CYDETOR.TelroNex.Invoicing.CommonFunction.TransferUDF(myCommand.DBSetting, "ASMOrder", "ASM", rMaster, myRow);
            myRow.EndEdit();

            // The order's master quantity is the divisor used to scale each order line to newQty.
            decimal aoMasterQty = Convert.ToDecimal(rMaster["Qty"]);

            // With selectedCost 1, the order's item costs are kept. Cost updates are suspended so
            // UpdateUnitCost and UpdateSubTotal return early while lines are added, and a single
            // UpdateSubTotal runs at the end.
            if (selectedCost == 1)
            {
                DisableUpdateCostEvent();
            }

            // Each order line becomes a new detail. Its order DtlKey is kept in FromAsmOrderDtlKey
            // so FilterDataTableDetail can later map ParentDtlKey values from order keys to the
            // new keys.
            foreach (DataRow rd in rMaster.GetChildRows("MasterDetail"))
            {
                StockAssemblyDetail detail = AddDetail();

                detail.FromAsmOrderDtlKey = Convert.ToInt64(rd["DtlKey"]);
                detail.ItemCode = Convert.ToDBString(rd["ItemCode"]);
                detail.OverHeadCost = Convert.ToDecimal(rd["OverheadCost"]);
                detail.Rate = Convert.ToDecimal(rd["Rate"]);
                // Scales the line by newQty over the order quantity and rounds it to the quantity
                // setting; for example, line Qty 4, order Qty 10 and newQty 5 give 2. A zero order
                // quantity leaves the Qty that AddDetail copied from the master.
                if (aoMasterQty != 0)
                {
                    detail.Qty = myCommand.DecimalSetting.RoundQuantity(Convert.ToDecimal(rd["Qty"]) * newQty / aoMasterQty);
                    detail.OrderQty = myCommand.DecimalSetting.RoundQuantity(Convert.ToDecimal(rd["Qty"]) * newQty / aoMasterQty);
                }
                detail.IsBOMItem = Convert.TextToBoolean(rd["IsBOMItem"]);
                detail.ParentDtlKey = Convert.ToInt64(rd["ParentDtlKey"]);
                detail.Description = Convert.ToDBString(rd["Description"]);
                if (selectedCost == 1)
                {
                    // The detail ColumnChanging handler reverts ItemCost on BOM rows, so it is
                    // suspended around this write for BOM lines only.
                    if (detail.IsBOMItem)
                    {
                        DisableColumnChangingEvent();
                    }

                    detail.ItemCost = Convert.ToDBDecimal(rd["ItemCost"]);

                    if (detail.IsBOMItem)
                    {
                        EnableColumnChangingEvent();
                    }
                }
                detail.Location = Convert.ToDBString(rd["Location"]);
                detail.ProjNo = Convert.ToDBString(rd["ProjNo"]);
                detail.DeptNo = Convert.ToDBString(rd["DeptNo"]);
                detail.BatchNo = Convert.ToDBString(rd["BatchNo"]);

                // Copies user-defined detail fields from the ASMOrderDTL layout to ASMDTL.
                CYDETOR.TelroNex.Invoicing.CommonFunction.PerformUDFTransfer("ASMOrderDTL", "ASMDTL", rd, detail.Row, myCommand.DBSetting, true);
            }

            if (selectedCost == 1)
            {
                EnableUpdateCostEvent();
            }

            // Parent keys copied from the order still hold order DtlKeys; this rewrites them to
            // the new detail keys.
            FilterDataTableDetail();

            // With selectedCost 0, the copied costs are replaced by up-to-date costs for every
            // non-BOM row. BOM rows receive theirs through the subtotal roll-up from their
            // children.
            if (selectedCost == 0)
            {
                foreach (DataRow rd in myDetailTable.Rows)
                {
                    if (!Convert.TextToBoolean(rd["IsBOMItem"]))
                    {
                        UpdateUnitCost(rd);
                    }
                }
            }

            // IsMultilevel is restored with the master handler suspended, so the change neither
            // expands nor deletes BOM sub items and runs no master script hook.
            DisableMasterColumnChangedEvent();
            myRow["IsMultilevel"] = rMaster["IsMultilevel"];
            EnableMasterColumnChangedEvent();

            // Recomputes the master Total, which also refreshes NetTotal through the master Total
            // branch.
            UpdateSubTotal();
        }

        /// <summary>
        /// Variant that takes a whole order DataSet. It copies only item, quantity, order key and
        /// user-defined fields to the master and scales each line the same way, but keeps no order
        /// costs. It restores IsMultilevel without suspending the master handler, so that last
        /// assignment can expand or delete BOM sub items.
        /// </summary>
        public void TransferFromAO(DataSet ds, decimal newQty)
        {
            myRow.BeginEdit();
            myTransferItemInProgress = true;
            try
            {
                myRow["ItemCode"] = ds.Tables[MasterTableName].Rows[0]["ItemCode"];
            }
            finally
            {
                myTransferItemInProgress = false;
            }
            myRow["Qty"] = newQty;
            myRow["FromAsmOrderDocKey"] = ds.Tables[MasterTableName].Rows[0]["DocKey"];
            myRow["IsMultilevel"] = "F";
            // User-defined fields here are transferred with the AO and AS layout names rather than
            // the ASMOrder and ASM names used by the other overload.
            CYDETOR.TelroNex.Invoicing.CommonFunction.TransferUDF(myCommand.DBSetting, "AO", "AS", ds.Tables[MasterTableName].Rows[0], myRow);
            myRow.EndEdit();

            foreach (DataRow rd in ds.Tables[DetailTableName].Rows)
            {
                StockAssemblyDetail detail = AddDetail();

                detail.FromAsmOrderDtlKey = Convert.ToInt64(rd["DtlKey"]);
                detail.ItemCode = Convert.ToDBString(rd["ItemCode"]);
                detail.Rate = Convert.ToDecimal(rd["Rate"]);
                // Here the order quantity is used as a divisor. An order quantity of zero leaves
                // the default quantities.
                decimal orderQty = Convert.ToDecimal(ds.Tables[MasterTableName].Rows[0]["Qty"]);
                if (orderQty != 0)
                {
                    // For example, line Qty 6, order Qty 3 and newQty 2 give 6 × (2/3), which
                    // rounds to 4.
                    detail.Qty = myCommand.DecimalSetting.RoundQuantity(Convert.ToDecimal(rd["Qty"]) * (newQty / orderQty));
                    detail.OrderQty = myCommand.DecimalSetting.RoundQuantity(Convert.ToDecimal(rd["Qty"]) * (newQty / orderQty));
                }
                detail.IsBOMItem = Convert.TextToBoolean(rd["IsBOMItem"]);
                detail.ParentDtlKey = Convert.ToInt64(rd["ParentDtlKey"]);

                CYDETOR.TelroNex.Invoicing.CommonFunction.PerformUDFTransfer("ASMOrderDTL", "ASMDTL", rd, detail.Row, myCommand.DBSetting, true);
            }

            FilterDataTableDetail();

            myRow["IsMultilevel"] = ds.Tables[MasterTableName].Rows[0]["IsMultilevel"];
        }

        /// <summary>
        /// Resets the RawMaterial Parent Keys (Only Use under StockAssemblyOrder.TransferFromAO(S)() to re-associate raw materials that has ParentDtlKey belong to a BOM item before it's missing.
        /// This Method Search For BOM items and reassociate the Raw Materials under it by the BOM item code.
        /// </summary>
        public void FilterDataTableDetail()
        {
            // Iterates a copy of the detail table, so the set of BOM rows stays fixed while child
            // rows are edited; the loop variable hides the master row field of the same name. For
            // example, a BOM line copied from order DtlKey 501 and given DtlKey 900 makes every
            // row with ParentDtlKey 501 point to 900.
            foreach (DataRow myRow in DataTableDetail.Copy().Select("IsBOMItem='T'"))
            {
                foreach (DataRow rd in this.DataTableDetail.Select("ParentDtlKey=" + myRow["FromAsmOrderDtlKey"].ToString()))
                {
                    rd["ParentDtlKey"] = myRow["DtlKey"];
                }
            }
        }

        #endregion //Transfer Methods

        #region Document Methods

        /// <summary>
        /// Save the document to temp document.
        /// </summary>
        /// <param name="saveReason">the save reason</param>
        public void SaveToTempDocument(string saveReason)
        {
            // Delegates to the command with this document and the reason; the action is left
            // unchanged.
            myCommand.SaveToTempDocument(this, saveReason);
        }


        /// <summary>
        /// Saves the changes done in the StockAssembly.
        /// </summary>
        /// <param name="userID">the ID of the user who perform this save action</param>
        [Obsolete("The userID parameter will be ignored.")]
        public void Save(string userID)
        {
            this.Save();
        }

        /// <summary>
        /// Saves the changes done in the document
        /// </summary>
        public void Save()
        {
            // Save runs its checks in order: mode, login, transaction count, fiscal date, at least
            // one detail, finished item and master location present, serial-number quantities,
            // then per-line location and quantity rules. The first failing check throws before
            // anything is passed to the command.
            if (myAction == StockAssemblyAction.View)
                throw new Exception(Localizer.GetString(StockAssemblyStringId.ErrorMessage_CannotSave));

            myCommand.UserAuthentication.CheckHasLogined();
            TransactionControl.CheckTransactionCount(myCommand.DBSetting);

            //check transaction date
            myCommand.myFiscalYear.CheckTransactionDate(this.DocDate, "StockAssembly", myCommand.DBSetting);

            if (DetailCount == 0)
                throw new NoDetailRecordFoundException();

            // ItemCode is the document's finished item; a missing item code and a missing master
            // Location each raise their own exception.
            if (ItemCode.ToString().Length == 0)
                throw new NullFinishGoodsItemCodeException();
            if (!Location.HasValue)
                throw new NullFinishGoodsLocationException();

            // True when the SN_CHECK_QTY access right is not accessible. Only then does a
            // serial-numbered item with no serial numbers at all block the save.
            bool hasSNCheckingLic = !myCommand.UserAuthentication.AccessRight.IsAccessible("SN_CHECK_QTY", false);
            DataRow rItemRow = null;
            // For each detail item that uses serial numbers, the summed serial Count must equal
            // the line Qty: Qty 5 with counts 3 and 2 passes, while 3 and 1 throws. A sum of zero
            // is allowed unless the flag above is set.
            foreach (DataRow dr in GetValidDetailRows())
            {
                if (dr.RowState != DataRowState.Deleted)
                {
                    rItemRow = InvoicingHelper.GetItemRow(myCommand.DBSetting, dr["ItemCode"].ToString());
                    if (rItemRow != null && Convert.TextToBoolean(rItemRow["HasSerialNo"]))
                    {
                        decimal serialNoQty = Convert.ToDecimal(mySerialNoTable.Compute("Sum(Count)", "DtlKey = " + dr["DtlKey"].ToString()));
                        if (serialNoQty == 0)
                        {
                            if (hasSNCheckingLic)
                            {
                                throw new NotAllSNQtyIsZeroException(dr["ItemCode"].ToString());
                            }
                        }
                        else if (Convert.ToDecimal(dr["Qty"]) != serialNoQty)
                        {
                            throw new QtyNotSameWithSerialNoQtyException(dr["ItemCode"].ToString());
                        }
                    }
                }
            }

            // The finished item gets the same check against the master Qty, using master-level
            // serial rows (DtlKey null).
            rItemRow = InvoicingHelper.GetItemRow(myCommand.DBSetting, (string)ItemCode);
            if (rItemRow != null && Convert.TextToBoolean(rItemRow["HasSerialNo"]))
            {
                decimal serialNoQty = Convert.ToDecimal(mySerialNoTable.Compute("Sum(Count)", "DtlKey is null"));
                if (serialNoQty == 0)
                {
                    // When the item has a serial-number format, one master serial row is added
                    // with the auto-generation marker and a Count equal to Qty, so an empty serial
                    // list is filled in rather than rejected.
                    if (rItemRow["SNFormatName"].ToString().Length != 0)
                    {
                        //auto generate master sn
                        DataRow drSN = AddSerialNoDetail(null);
                        drSN["FromSerialNo"] = SerialNumberHelper.AUTO_SN_GENERATION;
                        drSN["Count"] = Convert.ToDBObject(Qty);
                    }
                    else if (hasSNCheckingLic)
                    {
                        throw new NotAllSNQtyIsZeroException((string)ItemCode);
                    }
                }
                else if ((decimal)Qty != serialNoQty)
                {
                    throw new QtyNotSameWithSerialNoQtyException((string)ItemCode);
                }
            }

            // Work is saved only if something changed: the master row, any current detail row or a
            // deleted detail. The same loop enforces line rules for rows with an item code:
            // Location is required, Qty and DismantledQty cannot be negative, and DismantledQty
            // cannot exceed Qty.
            bool needToUpdatedModifiedInfo = !(myRow.RowState == DataRowState.Unchanged);
            bool hasDismantledQty = false;
            foreach (DataRow dr in GetValidDetailRows())
            {
                if (!needToUpdatedModifiedInfo)
                {
                    if (dr.RowState != DataRowState.Unchanged)
                    {
                        needToUpdatedModifiedInfo = true;
                    }
                }

                if (dr["ItemCode"].ToString().Length > 0)
                {
                    if (dr["Location"] == System.DBNull.Value)
                    {
                        throw new NullLocationException();
                    }

                    decimal qty = Convert.ToDecimal(dr["Qty"]);
                    decimal dismantledQty = Convert.ToDecimal(dr["DismantledQty"]);

                    if (qty < 0 || dismantledQty < 0)
                    {
                        throw new NotAllowNegativeQuantityException();
                    }

                    if (dismantledQty > qty)
                    {
                        throw new DismantledQtyCannotGreaterThanQtyException();
                    }

                    // Any line with a positive DismantledQty makes the master Dismantled flag true
                    // below.
                    if (dismantledQty > 0)
                    {
                        hasDismantledQty = true;
                    }
                }
            }

            // deleted detail rows also need to be saved
            if ((!needToUpdatedModifiedInfo) && myDetailTable.Select(string.Empty, "Seq", DataViewRowState.Deleted).Length > 0)
            {
                needToUpdatedModifiedInfo = true;
            }

            // With nothing changed, no data is saved and no audit field moves, but the document
            // still returns to View.
            if (needToUpdatedModifiedInfo)
            {
                // KeepLastModifiedInfo only protects an edited document: a new one always gets
                // Dismantled and LastModifiedUserID set. LastModified is taken from server time in
                // every case.
                if ((!myKeepLastModifiedInfo) || myAction == StockAssemblyAction.New)
                {
                    myRow["Dismantled"] = Convert.BooleanToText(hasDismantledQty);
                    myRow["LastModifiedUserID"] = myCommand.UserAuthentication.LoginUserID;
                }
                myRow["LastModified"] = myCommand.DBSetting.GetServerTime();
                // Creation fields are filled only while they are still empty, from the values just
                // written.
                if (Convert.ToDateTime(myRow["CreatedTimeStamp"]) == DateTime.MinValue)
                {
                    myRow["CreatedTimeStamp"] = myRow["LastModified"];
                }
                if (myRow["CreatedUserID"].ToString().Length == 0)
                {
                    myRow["CreatedUserID"] = myRow["LastModifiedUserID"];
                }
                // LastUpdate grows by one on every saving pass (4 becomes 5) before EndEdit
                // commits the master edit and the command writes the DataSet.
                myRow["LastUpdate"] = Convert.ToInt32(myRow["LastUpdate"]) + 1;
                myRow.EndEdit();

                myCommand.SaveData(this);
            }

            // Also reached when nothing needed saving, so a Save that does not throw always leaves
            // the document in View.
            myAction = StockAssemblyAction.View;
        }

        /// <summary>
        /// Cancels all the changes done in this Stock Assembly.
        /// </summary>
        public void Cancel()
        {
            if (myAction == StockAssemblyAction.View)
                throw new Exception(Localizer.GetString(StockAssemblyStringId.ErrorMessage_CannotCancel));

            // Rolls every table of the DataSet back to its last accepted state, serial-number rows
            // included.
            myDataSet.RejectChanges();
            myAction = StockAssemblyAction.View;
        }

        /// <summary>
        /// Put the Stock Assembly into edit mode.
        /// </summary>
        public void Edit()
        {
            // Only a document in View can enter Edit, and only if its DocDate passes the
            // fiscal-year transaction date check.
            if (myAction == StockAssemblyAction.View)
            {
                myCommand.myFiscalYear.CheckTransactionDate(this.DocDate, "StockAssembly", myCommand.DBSetting);
                myAction = StockAssemblyAction.Edit;
            }
            else
                throw new InvalidOperationException("Cannot edit the document which is in Edit/New mode.");
        }

        /// <summary>
        /// Deletes the stock assembly.
        /// </summary>
        public void Delete()
        {
            if (myAction == StockAssemblyAction.View)
            {
                // The command deletes by DocKey; the in-memory tables are left as they are.
                myCommand.Delete(DocKey);
            }
            else
                throw new InvalidOperationException("Cannot delete the document which is in Edit/New mode.");
        }

        /// <summary>
        /// Cancel the document.
        /// </summary>
        /// <param name="userID">the ID of the user who cancels the document</param>
        public void CancelDocument(string userID)
        {
            // Cancelling is an Edit, a flag change and a Save in one call, so all of Save's checks
            // apply; the userID is ignored by that Save overload.
            if (myAction == StockAssemblyAction.View)
            {
                Edit();
                myRow["Cancelled"] = Convert.BooleanToText(true);
                Save(userID);
            }
            else
                throw new InvalidOperationException("Cannot void the document which is in Edit/New mode.");
        }

        /// <summary>
        /// Uncancel the document.
        /// </summary>
        /// <param name="userID">the ID of the user who un-cancels the document</param>
        public void UncancelDocument(string userID)
        {
            // Mirror of CancelDocument with the flag cleared. If Save throws, the document stays
            // in Edit mode.
            if (myAction == StockAssemblyAction.View)
            {
                Edit();
                myRow["Cancelled"] = Convert.BooleanToText(false);
                Save(userID);
            }
            else
                throw new InvalidOperationException("Cannot un-void the document which is in Edit/New mode.");
        }

        #endregion //Document Methods

        #region IImportExport Members

        /// <summary>
        /// Export the whole Stock Assembly as Xml format
        /// </summary>
        /// <returns>Returns Xml representation of the Stock Assembly</returns>
        public string ExportAsXml()
        {
            // Writes the schema along with the data so ImportFromXml can rebuild typed columns
            // when it reads with XmlReadMode.Auto.
            StringWriter xmlWriter = new StringWriter();
            myDataSet.WriteXml(xmlWriter, XmlWriteMode.WriteSchema);
            return xmlWriter.ToString();
        }

        /// <summary>
        /// Imports an Xml format string to the stock assembly object.
        /// </summary>
        /// <param name="xmlString">the Xml format string</param>
        /// <param name="wholeDocument">true to import all fields at master record</param>
        public void ImportFromXml(string xmlString, bool wholeDocument)
        {
            DataSet newDataSet = new DataSet();
            // The reader refuses DTDs and resolves no external resources. The resulting DataSet
            // then goes through ImportFromDataSet.
            XmlReaderSettings readerSettings = new XmlReaderSettings();
            readerSettings.DtdProcessing = DtdProcessing.Prohibit;
            readerSettings.XmlResolver = null;
            using (XmlReader xmlReader = XmlReader.Create(new StringReader(xmlString), readerSettings))
            {
                newDataSet.ReadXml(xmlReader, XmlReadMode.Auto);
            }
            ImportFromDataSet(newDataSet, wholeDocument);
        }

        /// <summary>
        /// Imports from a DataSet object.
        /// </summary>
        /// <param name="newDataSet">the DataSet object</param>
        /// <param name="wholeDocument">true to import all fields at master record</param>
        public void ImportFromDataSet(DataSet newDataSet, bool wholeDocument)
        {
            if (myAction == StockAssemblyAction.View)
                throw new Exception(Localizer.GetString(StockAssemblyStringId.ErrorMessage_CannotImport));

            // Only data whose first table is named Master is imported; anything else is ignored
            // without error.
            if (newDataSet.Tables.Count > 0 && newDataSet.Tables[0].TableName == MasterTableName)
            {
                if (wholeDocument)
                {
                    // Master fields are copied with the master and detail ColumnChanged handlers
                    // detached, so a new ItemCode neither clears the details nor reloads a BOM.
                    // EndLoadData reattaches them and recomputes Total even if copying fails.
                    BeginLoadData();
                    try
                    {
                        DataTable masterTable = newDataSet.Tables[0];
                        DataRow sourceMasterRow = masterTable.Rows[0];
                        foreach (DataColumn dataColumn in masterTable.Columns)
                        {
                            if (CanCopyMasterField(dataColumn.ColumnName))
                            {
                                // Columns are matched by name, and those missing from this master
                                // table are skipped; only the first source row is used.
                                int i = myMasterTable.Columns.IndexOf(dataColumn.ColumnName);
                                if (i >= 0)
                                {
                                    myRow[i] = sourceMasterRow[dataColumn];
                                }
                            }
                        }
                    }
                    finally
                    {
                        EndLoadData();
                    }
                }

                // Details are taken from the second table, whatever its name.
                if (newDataSet.Tables.Count > 1)
                {
                    //import detail, keeping the old detail key to re-link the parent detail key
                    DataTable dataTableDetail = newDataSet.Tables[1];
                    // A temporary OldDtlKey column, typed like DtlKey, is added to both tables to
                    // remember each source key, since every imported line receives a new DtlKey
                    // from AddDetail.
                    string typeName = myDetailTable.Columns["DtlKey"].DataType.ToString();
                    dataTableDetail.Columns.Add("OldDtlKey", Type.GetType(typeName));
                    myDetailTable.Columns.Add("OldDtlKey", Type.GetType(typeName));
                    // Sorting by Seq, when the source has that column, keeps lines in source
                    // order, while each new line takes its own sequence from AddDetail.
                    DataView dv = new DataView(dataTableDetail);
                    if (dataTableDetail.Columns.IndexOf("Seq") >= 0)
                    {
                        dv.Sort = "Seq";
                    }

                    myDetailTable.BeginLoadData();
                    try
                    {
                        for (int ri = 0; ri < dv.Count; ri++)
                        {
                            DataRowView rDetail = dv[ri];

                            // A detail is created lazily on the first copyable column that exists
                            // in this table, so a source row sharing no such column adds no line.
                            DataRow detail = null;
                            foreach (DataColumn dataColumn in dataTableDetail.Columns)
                            {
                                if (CanCopyDetailField(dataColumn.ColumnName))
                                {
                                    // Qty from the source row is written again just before
                                    // Location is copied.
                                    if (dataColumn.ColumnName == "Location" && detail != null)
                                    {
                                        detail["Qty"] = rDetail["Qty"];
                                    }

                                    int i = myDetailTable.Columns.IndexOf(dataColumn.ColumnName);
                                    if (i >= 0)
                                    {
                                        if (detail == null)
                                        {
                                            detail = this.AddDetail().Row;
                                            detail["OldDtlKey"] = rDetail["DtlKey"];
                                        }
                                        detail[i] = rDetail[dataColumn.ColumnName];
                                    }
                                }
                            }
                        }

                        //re-link the parentdtlkey
                        foreach (DataRow row in myDetailTable.Select("OldDtlKey is not null AND IsBOMItem='T'"))
                        {
                            foreach (DataRow childRow in myDetailTable.Select("OldDtlKey is not null AND ParentDtlKey=" + Convert.ToInt64(row["OldDtlKey"])))
                            {
                                childRow["ParentDtlKey"] = row["DtlKey"];
                            }
                        }
                    }
                    finally
                    {
                        // Both temporary columns are removed whether or not the import succeeded,
                        // so the detail table keeps its normal schema.
                        if (myDetailTable.Columns.Contains("OldDtlKey"))
                        {
                            myDetailTable.Columns.Remove("OldDtlKey");
                        }
                        if (dataTableDetail.Columns.Contains("OldDtlKey"))
                        {
                            dataTableDetail.Columns.Remove("OldDtlKey");
                        }
                        myDetailTable.EndLoadData();
                    }
                }
            }
        }

        /// <summary>
        /// Import document from the tab delimmitted text.
        /// </summary>
        /// <param name="tabText">the tab text</param>
        /// <param name="wholeDocument">indicate whether to import the whole document</param>
        /// <returns>true if something is imported, otherwise false</returns>
        public bool ImportFromTabDelimitedText(string tabText, bool wholeDocument)
        {
            // For master lines, column 0 holds a field name and column 1 its value. A row whose
            // first cell is ItemCode (any case) starts the detail section and supplies the column
            // names. Text that yields fewer than two columns returns false at once.
            DataTable tabTable = StringHelper.TabDelimittedTextToDataTable(tabText);
            if (tabTable.Columns.Count < 2)
                return false;

            bool hadApply = false;
            DataTable dtMaster = myDataSet.Tables[MasterTableName];
            DataRow masterRow = dtMaster.Rows[0];

            for (int i = 0; i < tabTable.Rows.Count; i++)
            {
                DataRow row = tabTable.Rows[i];

                // With wholeDocument, every row up to the header is offered to the master import,
                // the header row included; its ItemCode key matches none of the master branches,
                // so it sets nothing.
                if (wholeDocument)
                {
                    hadApply = ImportToMasterTable(hadApply, masterRow, row, i);
                }

                //start of detail
                if (String.Compare(row[0].ToString(), "ItemCode", true, CultureInfo.InvariantCulture) == 0)
                {
                    DataRow columnRow = row;
                    // Each remaining row adds one detail, even when all its cells are empty; the
                    // outer loop ends after the detail section.
                    for (int j = i + 1; j < tabTable.Rows.Count; j++)
                    {
                        hadApply = ImportToDetailTable(tabTable, hadApply, j, columnRow);
                    }
                    break;
                }
            }
            // True when at least one master or detail value was assigned.
            return hadApply;
        }

        /// <summary>
        /// Import data to master table
        /// </summary>
        /// <param name="hadApply">a flag whether something has applied to DB.</param>
        /// <param name="masterRow">a master DataRow object.</param>
        /// <param name="row">a DataRow object.</param>
        /// <param name="currentRowIndex">the current row index.</param>
        /// <returns>is something is applied to DB, return true, otherwise false.</returns>
        private bool ImportToMasterTable(bool hadApply, DataRow masterRow, DataRow row, int currentRowIndex)
        {
            // Rows with an empty value cell are skipped. The key is lower-cased and checked
            // against a list of string fields and lists of user-defined fields grouped by type;
            // these lists are rebuilt from the ASM UDF definitions on each call.
            if (row[1].ToString().Length > 0)
            {
                Hashtable StringHashTable = new Hashtable();
                StringHashTable.Add("docno", null);
                StringHashTable.Add("description", null);
                StringHashTable.Add("refdocno", null);
                StringHashTable.Add("bomitemcode", null);
                StringHashTable.Add("location", null);
                StringHashTable.Add("projno", null);
                StringHashTable.Add("batchno", null);
                StringHashTable.Add("deptno", null);
                Hashtable numberHashTable = new Hashtable();
                Hashtable boolHashTable = new Hashtable();
                Hashtable dateTimeHashTable = new Hashtable();
                Hashtable shortIntHashTable = new Hashtable();
                UDFColumn[] udfColumns = new UDFUtil(myCommand.myDBSetting).GetUDF("ASM");
                foreach (UDFColumn udfColumn in udfColumns)
                {
                    if (udfColumn.Type == UDFType.Boolean)
                    {
                        boolHashTable.Add(udfColumn.FieldName.ToLowerInvariant(), null);
                    }
                    else if (udfColumn.Type == UDFType.DateTime)
                    {
                        dateTimeHashTable.Add(udfColumn.FieldName.ToLowerInvariant(), null);
                    }
                    else if (udfColumn.Type == UDFType.String || udfColumn.Type == UDFType.MemoPlainText || udfColumn.Type == UDFType.Combo)
                    {
                        StringHashTable.Add(udfColumn.FieldName.ToLowerInvariant(), null);
                    }
                    else if (udfColumn.Type == UDFType.Numeric)
                    {
                        numberHashTable.Add(udfColumn.FieldName.ToLowerInvariant(), null);
                    }
                    else if (udfColumn.Type == UDFType.ShortNumeric)
                    {
                        shortIntHashTable.Add(udfColumn.FieldName.ToLowerInvariant(), null);
                    }
                }
                bool transferred = false;
                string columnName = row[0].ToString().ToLowerInvariant();
                // Date and BOMItemCode are the labels ExportAsTabDelimiterText writes; they map to
                // DocDate and to the master ItemCode.
                if (columnName == "date")
                {
                    columnName = "docdate";
                }

                if (masterRow.Table.Columns.Contains(columnName) || columnName == "bomitemcode")
                {
                    if (StringHashTable.ContainsKey(columnName))
                    {
                        if (columnName == "bomitemcode")
                        {
                            columnName = "itemcode";
                        }

                        // Strings longer than the column's MaxLength are cut to it, so 25
                        // characters in a column of 20 keep the first 20. A MaxLength of 0 or less
                        // applies no limit.
                        int maxLength = masterRow.Table.Columns[columnName].MaxLength;
                        if (maxLength > 0 && row[1].ToString().Length > maxLength)
                        {
                            masterRow[columnName] = row[1].ToString().Substring(0, maxLength);
                        }
                        else
                        {
                            masterRow[columnName] = row[1].ToString();
                        }
                        transferred = true;
                    }
                    else if (dateTimeHashTable.ContainsKey(columnName))
                    {
                        try
                        {
                            // ConvertToDateTimeFormat returns DBNull instead of throwing for
                            // unparsable text, so such a value is stored as DBNull; the catch only
                            // reports a failed assignment.
                            masterRow[columnName] = ConvertToDateTimeFormat(row[1].ToString());
                        }
                        catch
                        {
                            throw new AppException(Localizer.GetString(StockAssemblyOrderStringId.ErrorMessage_InvalidDateFormat, columnName, currentRowIndex));
                        }
                        transferred = true;
                    }
                    else if (numberHashTable.ContainsKey(columnName))
                    {
                        try
                        {
                            masterRow[columnName] = Convert.ToDecimal(row[1]);
                        }
                        catch
                        {
                            throw new AppException(Localizer.GetString(StockAssemblyOrderStringId.ErrorMessage_InvalidNumberFormat, columnName, currentRowIndex));
                        }
                        transferred = true;
                    }
                    else if (shortIntHashTable.ContainsKey(columnName))
                    {
                        try
                        {
                            masterRow[columnName] = Convert.ToInt32(row[1]);
                        }
                        catch
                        {
                            throw new AppException(Localizer.GetString(StockAssemblyOrderStringId.ErrorMessage_InvalidNumberFormat, columnName, currentRowIndex));
                        }
                        transferred = true;
                    }
                    else if (boolHashTable.ContainsKey(columnName))
                    {
                        // Booleans pass through TextToBoolean and are stored in the document's
                        // text form.
                        masterRow[columnName] = Convert.BooleanToText(Convert.TextToBoolean(row[1]));
                        transferred = true;
                    }
                    else if (columnName == "qty")
                    {
                        // The master quantity is rounded to quantity precision before it is
                        // stored, which fires the master Qty branch.
                        try
                        {
                            masterRow[columnName] = myCommand.DecimalSetting.RoundQuantity(Convert.ToDecimal(row[1]));
                            transferred = true;
                        }
                        catch
                        {
                            throw new AppException(Localizer.GetString(StockAssemblyOrderStringId.ErrorMessage_InvalidNumberFormat, columnName, currentRowIndex));
                        }
                    }
                    else if (columnName == "docdate")
                    {
                        try
                        {
                            // DocDate goes through its property, so the time part is dropped. An
                            // unparsable date leaves DocDate unchanged but still counts as
                            // applied.
                            object dateValue = ConvertToDateTimeFormat(row[1].ToString());
                            if (dateValue != System.DBNull.Value)
                            {
                                this.DocDate = (DateTime)dateValue;
                            }
                        }
                        catch
                        {
                            throw new AppException(Localizer.GetString(StockAssemblyOrderStringId.ErrorMessage_InvalidDateFormat, "Date", currentRowIndex));
                        }
                        transferred = true;
                    }
                }
                if (transferred)
                {
                    hadApply = true;
                }
            }
            return hadApply;
        }

        /// <summary>
        /// Import data to detail table
        /// </summary>
        /// <param name="tempTable">the DataTable object for holding the imported data.</param>
        /// <param name="hadApply">a flag whether something has applied to DB.</param>
        /// <param name="currentRowIndex">the current row index.</param>
        /// <param name="columnRow">a DataRow object hold column names.</param>
        /// <returns>is something is applied to DB, return true, otherwise false.</returns>
        private bool ImportToDetailTable(DataTable tempTable, bool hadApply, int currentRowIndex, DataRow columnRow)
        {
            // The line is added before any cell is read, so every call adds a detail even if
            // nothing is copied into it.
            StockAssemblyDetail detail = AddDetail();
            DataRow drNewDtl = detail.Row;
            if (detail != null)
            {
                DataRow row = tempTable.Rows[currentRowIndex];
                // Known string, rich-text, boolean and numeric detail fields are listed here, and
                // user-defined fields from the ASMDTL definitions are added to the list for their
                // type.
                Hashtable StringHashTable = new Hashtable();
                StringHashTable.Add("itemcode", null);
                StringHashTable.Add("description", null);
                StringHashTable.Add("batchno", null);
                StringHashTable.Add("location", null);
                StringHashTable.Add("projno", null);
                StringHashTable.Add("deptno", null);
                StringHashTable.Add("remark", null);
                Hashtable leArialRTFHashTable = new Hashtable();
                leArialRTFHashTable.Add("furtherdescription", null);
                Hashtable boolHashTable = new Hashtable();
                boolHashTable.Add("printout", null);
                Hashtable dateTimeHashTable = new Hashtable();
                Hashtable leArialRTFUDFHashTable = new Hashtable();
                Hashtable numberHashTable = new Hashtable();
                numberHashTable.Add("uomrate", null);
                Hashtable shortIntHashTable = new Hashtable();
                UDFColumn[] udfColumns = new UDFUtil(myCommand.myDBSetting).GetUDF("ASMDTL");
                foreach (UDFColumn udfColumn in udfColumns)
                {
                    if (udfColumn.Type == UDFType.Boolean)
                    {
                        boolHashTable.Add(udfColumn.FieldName.ToLowerInvariant(), null);
                    }
                    else if (udfColumn.Type == UDFType.DateTime)
                    {
                        dateTimeHashTable.Add(udfColumn.FieldName.ToLowerInvariant(), null);
                    }
                    else if (udfColumn.Type == UDFType.LongMemoRichText)
                    {
                        leArialRTFUDFHashTable.Add(udfColumn.FieldName.ToLowerInvariant(), null);
                    }
                    else if (udfColumn.Type == UDFType.RichText)
                    {
                        leArialRTFHashTable.Add(udfColumn.FieldName.ToLowerInvariant(), null);
                    }
                    else if (udfColumn.Type == UDFType.String || udfColumn.Type == UDFType.MemoPlainText || udfColumn.Type == UDFType.Combo)
                    {
                        StringHashTable.Add(udfColumn.FieldName.ToLowerInvariant(), null);
                    }
                    else if (udfColumn.Type == UDFType.Numeric)
                    {
                        numberHashTable.Add(udfColumn.FieldName.ToLowerInvariant(), null);
                    }
                    else if (udfColumn.Type == UDFType.ShortNumeric)
                    {
                        shortIntHashTable.Add(udfColumn.FieldName.ToLowerInvariant(), null);
                    }
                }
                // columnRow gives the field name for each cell position; empty cells and names not
                // in the detail table are skipped.
                foreach (DataColumn dc in tempTable.Columns)
                {
                    if (row[dc].ToString().Length > 0)
                    {
                        bool transferred = false;
                        string columnName = columnRow[dc].ToString().ToLowerInvariant();
                        if (drNewDtl.Table.Columns.Contains(columnName))
                        {
                            if (StringHashTable.ContainsKey(columnName))
                            {
                                int maxLength = drNewDtl.Table.Columns[columnName].MaxLength;
                                if (maxLength > 0 && row[dc].ToString().Length > maxLength)
                                {
                                    drNewDtl[columnName] = row[dc].ToString().Substring(0, maxLength);
                                }
                                else
                                {
                                    drNewDtl[columnName] = row[dc].ToString();
                                }
                                transferred = true;
                            }
                            else if (leArialRTFUDFHashTable.ContainsKey(columnName))
                            {
                                // Long-memo rich-text UDF values are stored as given, while
                                // FurtherDescription and RichText UDF values are converted to
                                // Arial rich text first.
                                drNewDtl[columnName] = row[dc].ToString();
                                transferred = true;
                            }
                            else if (leArialRTFHashTable.ContainsKey(columnName))
                            {
                                drNewDtl[columnName] = Misc.Rtf.ToArialRichText(row[dc].ToString());
                                transferred = true;
                            }
                            else if (dateTimeHashTable.ContainsKey(columnName))
                            {
                                try
                                {
                                    drNewDtl[columnName] = ConvertToDateTimeFormat(row[dc].ToString());
                                }
                                catch
                                {
                                    throw new AppException(Localizer.GetString(StockAssemblyOrderStringId.ErrorMessage_InvalidDateFormat, columnName, currentRowIndex));
                                }
                                transferred = true;
                            }
                            else if (boolHashTable.ContainsKey(columnName))
                            {
                                drNewDtl[columnName] = Convert.BooleanToText(Convert.TextToBoolean(row[dc]));
                                transferred = true;
                            }
                            else if (numberHashTable.ContainsKey(columnName))
                            {
                                try
                                {
                                    drNewDtl[columnName] = Convert.ToDecimal(row[dc]);
                                    transferred = true;
                                }
                                catch
                                {
                                    throw new AppException(Localizer.GetString(StockAssemblyOrderStringId.ErrorMessage_InvalidNumberFormat, columnName, currentRowIndex));
                                }
                            }
                            else if (shortIntHashTable.ContainsKey(columnName))
                            {
                                try
                                {
                                    drNewDtl[columnName] = Convert.ToInt32(row[dc]);
                                    transferred = true;
                                }
                                catch
                                {
                                    throw new AppException(Localizer.GetString(StockAssemblyOrderStringId.ErrorMessage_InvalidNumberFormat, columnName, currentRowIndex));
                                }
                            }
                            else
                            {
                                // For fields outside the lists, quantities are rounded with the
                                // quantity setting, and ItemCost and OverheadCost with the cost
                                // setting. A subtotal column is rounded with the currency setting
                                // into Subtotal, and any other name is ignored.
                                if (columnName == "qty" || columnName == "dismantledqty")
                                {
                                    try
                                    {
                                        drNewDtl[columnName] = myCommand.DecimalSetting.RoundQuantity(Convert.ToDecimal(row[dc]));
                                        transferred = true;
                                    }
                                    catch
                                    {
                                        throw new AppException(Localizer.GetString(StockAssemblyOrderStringId.ErrorMessage_InvalidNumberFormat, columnName, currentRowIndex));
                                    }
                                }
                                else if (columnName == "itemcost" || columnName == "overheadcost")
                                {
                                    try
                                    {
                                        drNewDtl[columnName] = myCommand.DecimalSetting.RoundCost(Convert.ToDecimal(row[dc]));
                                        transferred = true;
                                    }
                                    catch
                                    {
                                        throw new AppException(Localizer.GetString(StockAssemblyOrderStringId.ErrorMessage_InvalidNumberFormat, columnName, currentRowIndex));
                                    }
                                }
                                else if (columnName == "subtotal")
                                {
                                    try
                                    {
                                        drNewDtl["Subtotal"] = myCommand.DecimalSetting.RoundCurrency(Convert.ToDecimal(row[dc]));
                                        transferred = true;
                                    }
                                    catch
                                    {
                                        throw new AppException(Localizer.GetString(StockAssemblyOrderStringId.ErrorMessage_InvalidNumberFormat, "SubTotal", currentRowIndex));
                                    }
                                }
                            }
                        }
                        if (transferred)
                        {
                            hadApply = true;
                        }
                    }
                }
            }
            return hadApply;
        }

        /// <summary>
        /// Convert to the date time format string to the date time.
        /// </summary>
        /// <param name="dateTimeString">the date time format string.</param>
        /// <returns>the date time object.</returns>
        private object ConvertToDateTimeFormat(string dateTimeString)
        {
            // Parses with format info whose ShortDatePattern is the configured short date format,
            // then again with MM/dd/yyyy. If both fail, it returns DBNull, so parsing never throws
            // to the caller.
            DateTimeFormatInfo info = new DateTimeFormatInfo();
            info.ShortDatePattern = myCommand.GeneralSetting.ShortDateFormat;
            try
            {
                return System.Convert.ToDateTime(dateTimeString, info);
            }
            catch
            {
                try
                {
                    info.ShortDatePattern = "MM/dd/yyyy";
                    return System.Convert.ToDateTime(dateTimeString, info);
                }
                catch
                {
                    return System.DBNull.Value;
                }
            }
        }

        /// <summary>
        /// Export the whole stock assembly as Tab Delimiter Text Format.
        /// </summary>
        /// <returns>Returns Tab Delimiter Text Format.</returns>
        public string ExportAsTabDelimiterText()
        {
            // Writes a title line and a blank line, then one name-tab-value line per master field
            // using the labels ImportFromTabDelimitedText recognises. A detail header line
            // follows, then one line per current detail row sorted by Seq.
            string documentTitle = "Stock Assembly";
            StringBuilder txtData = new StringBuilder();
            txtData.AppendLine(String.Format("{0} {1}", OEM.GetCurrentOEM().ProductName, documentTitle));
            txtData.AppendLine();

            DataTable master = myDataSet.Tables[MasterTableName];
            DataTable detail = myDataSet.Tables[DetailTableName];

            DataRow masterRow = master.Rows[0];

            txtData.AppendLine("DocNo\t" + DocNo.ToString());
            DateTime masterDocDate = DocDate;
            txtData.AppendLine("Date\t" + myCommand.GeneralSetting.FormatDate(masterDocDate));
            txtData.AppendLine("Description\t" + Description.ToString());
            txtData.AppendLine("RefDocNo\t" + RefDocNo.ToString());
            txtData.AppendLine("BOMItemCode\t" + ItemCode.ToString());
            txtData.AppendLine("Qty\t" + myCommand.DecimalSetting.FormatQuantity(Qty));
            txtData.AppendLine("Location\t" + Location.ToString());
            txtData.AppendLine("ProjNo\t" + ProjNo.ToString());
            txtData.AppendLine("BatchNo\t" + BatchNo.ToString());
            txtData.AppendLine("DeptNo\t" + DeptNo.ToString());

            UDFColumn[] masterUDFColumns = new UDFUtil(myCommand.myDBSetting).GetUDF("ASM");
            // Master user-defined fields present in the table are written by type: text types are
            // quoted, booleans appear as True or False, and dates use the configured format (empty
            // when null). Numbers use plain ToString.
            foreach (UDFColumn dataColumn in masterUDFColumns)
            {
                if (master.Columns.Contains(dataColumn.FieldName))
                {
                    if (dataColumn.Type == UDFType.String || dataColumn.Type == UDFType.MemoPlainText || dataColumn.Type == UDFType.Combo || dataColumn.Type == UDFType.LongMemoRichText)
                    {
                        txtData.AppendLine(dataColumn.FieldName + '\t' + StringHelper.AddDoubleQuoteString(masterRow[dataColumn.FieldName].ToString()));
                    }
                    else if (dataColumn.Type == UDFType.Boolean)
                    {
                        txtData.AppendLine(dataColumn.FieldName + '\t' + Convert.TextToBoolean(masterRow[dataColumn.FieldName]).ToString());
                    }
                    else if (dataColumn.Type == UDFType.DateTime)
                    {
                        string writeValue = "";
                        if (masterRow[dataColumn.FieldName] != System.DBNull.Value)
                        {
                            writeValue = myCommand.GeneralSetting.FormatDate(Convert.ToDateTime(masterRow[dataColumn.FieldName]));
                        }

                        txtData.AppendLine(dataColumn.FieldName + '\t' + writeValue);
                    }
                    else if (dataColumn.Type == UDFType.Numeric)
                    {
                        txtData.AppendLine(dataColumn.FieldName + '\t' + Convert.ToDecimal(masterRow[dataColumn.FieldName]).ToString());
                    }
                    else if (dataColumn.Type == UDFType.ShortNumeric)
                    {
                        txtData.AppendLine(dataColumn.FieldName + '\t' + Convert.ToInt32(masterRow[dataColumn.FieldName]).ToString());
                    }
                }
            }

            UDFColumn[] detailUDFColumns = new UDFUtil(myCommand.myDBSetting).GetUDF("ASMDTL");

            StringBuilder detailColumnNameBuilder = new StringBuilder();

            // Each fixed detail column is added only when the table has it and is followed by a
            // tab; the rows below repeat the same checks in the same order.
            if (detail.Columns.Contains("ItemCode"))
            {
                detailColumnNameBuilder.Append("ItemCode\t");
            }
            if (detail.Columns.Contains("Description"))
            {
                detailColumnNameBuilder.Append("Description\t");
            }
            if (detail.Columns.Contains("BatchNo"))
            {
                detailColumnNameBuilder.Append("BatchNo\t");
            }
            if (detail.Columns.Contains("ProjNo"))
            {
                detailColumnNameBuilder.Append("ProjNo\t");
            }
            if (detail.Columns.Contains("DeptNo"))
            {
                detailColumnNameBuilder.Append("DeptNo\t");
            }
            if (detail.Columns.Contains("Rate"))
            {
                detailColumnNameBuilder.Append("Rate\t");
            }
            if (detail.Columns.Contains("Qty"))
            {
                detailColumnNameBuilder.Append("Qty\t");
            }
            if (detail.Columns.Contains("OverheadCost"))
            {
                detailColumnNameBuilder.Append("OverheadCost\t");
            }
            if (detail.Columns.Contains("SubTotalCost"))
            {
                detailColumnNameBuilder.Append("SubTotalCost\t");
            }
            if (detail.Columns.Contains("DismantledQty"))
            {
                detailColumnNameBuilder.Append("DismantledQty\t");
            }
            if (detail.Columns.Contains("Location"))
            {
                detailColumnNameBuilder.Append("Location\t");
            }
            if (detail.Columns.Contains("ItemCost"))
            {
                detailColumnNameBuilder.Append("ItemCost\t");
            }
            if (detail.Columns.Contains("Remark"))
            {
                detailColumnNameBuilder.Append("Remark\t");
            }
            if (detail.Columns.Contains("FurtherDescription"))
            {
                detailColumnNameBuilder.Append("FurtherDescription\t");
            }
            // UDF names are prefixed with a tab, so an empty column sits between the trailing tab
            // of the last fixed column and the first UDF. Rows use the same prefixing, so values
            // stay under their headers.
            foreach (UDFColumn dataColumn in detailUDFColumns)
            {
                if (detail.Columns.Contains(dataColumn.FieldName))
                {
                    detailColumnNameBuilder.Append('\t');
                    detailColumnNameBuilder.Append(dataColumn.FieldName);
                }
            }
            txtData.AppendLine(detailColumnNameBuilder.ToString());
            // Select with an empty filter returns current rows only, so deleted lines are not
            // exported.
            foreach (DataRow detailRow in detail.Select("", "Seq"))
            {
                string detailRowLine = "";
                if (detailRow.Table.Columns.Contains("ItemCode"))
                {
                    detailRowLine += StringHelper.AddDoubleQuoteString(detailRow["ItemCode"].ToString()) + "\t";
                }
                if (detailRow.Table.Columns.Contains("Description"))
                {
                    detailRowLine += StringHelper.AddDoubleQuoteString(detailRow["Description"].ToString()) + "\t";
                }
                if (detailRow.Table.Columns.Contains("BatchNo"))
                {
                    detailRowLine += StringHelper.AddDoubleQuoteString(detailRow["BatchNo"].ToString()) + "\t";
                }
                if (detailRow.Table.Columns.Contains("ProjNo"))
                {
                    detailRowLine += StringHelper.AddDoubleQuoteString(detailRow["ProjNo"].ToString()) + "\t";
                }
                if (detailRow.Table.Columns.Contains("DeptNo"))
                {
                    detailRowLine += StringHelper.AddDoubleQuoteString(detailRow["DeptNo"].ToString()) + "\t";
                }
                if (detailRow.Table.Columns.Contains("Rate"))
                {
                    detailRowLine += StringHelper.AddDoubleQuoteString(detailRow["Rate"].ToString()) + "\t";
                }
                if (detailRow.Table.Columns.Contains("Qty"))
                {
                    decimal dtlQty = Convert.ToDecimal(detailRow["Qty"]);
                    detailRowLine += myCommand.DecimalSetting.FormatQuantity(dtlQty) + "\t";
                }
                if (detailRow.Table.Columns.Contains("OverheadCost"))
                {
                    decimal dtlOverheadCost = Convert.ToDecimal(detailRow["OverheadCost"]);
                    detailRowLine += myCommand.DecimalSetting.FormatCost(dtlOverheadCost) + "\t";
                }
                if (detailRow.Table.Columns.Contains("SubTotalCost"))
                {
                    decimal dtlSubTotalCost = Convert.ToDecimal(detailRow["SubTotalCost"]);
                    detailRowLine += myCommand.DecimalSetting.FormatCurrency(dtlSubTotalCost) + "\t";
                }
                if (detailRow.Table.Columns.Contains("DismantledQty"))
                {
                    decimal dtlDisQty = Convert.ToDecimal(detailRow["DismantledQty"]);
                    detailRowLine += myCommand.DecimalSetting.FormatQuantity(dtlDisQty) + "\t";
                }
                if (detailRow.Table.Columns.Contains("Location"))
                {
                    detailRowLine += StringHelper.AddDoubleQuoteString(detailRow["Location"].ToString()) + "\t";
                }
                if (detailRow.Table.Columns.Contains("ItemCost"))
                {
                    decimal dtlItemCost = Convert.ToDecimal(detailRow["ItemCost"]);
                    detailRowLine += myCommand.DecimalSetting.FormatCost(dtlItemCost) + "\t";
                }
                if (detailRow.Table.Columns.Contains("Remark"))
                {
                    detailRowLine += StringHelper.AddDoubleQuoteString(detailRow["Remark"].ToString()) + "\t";
                }
                if (detailRow.Table.Columns.Contains("FurtherDescription"))
                {
                    // Trailing null characters are trimmed from rich text before quoting; text
                    // ending in two null characters loses both.
                    string furtherDescription = detailRow["FurtherDescription"].ToString();
                    int len = furtherDescription.Length;
                    while (len > 0 && furtherDescription[len - 1] == '\0')
                    {
                        len--;
                    }

                    furtherDescription = furtherDescription.Substring(0, len);
                    detailRowLine += StringHelper.AddDoubleQuoteString(furtherDescription) + "\t";
                }
                foreach (UDFColumn dataColumn in detailUDFColumns)
                {
                    if (detailRow.Table.Columns.Contains(dataColumn.FieldName))
                    {
                        if (dataColumn.Type == UDFType.String || dataColumn.Type == UDFType.MemoPlainText || dataColumn.Type == UDFType.Combo || dataColumn.Type == UDFType.LongMemoRichText)
                        {
                            detailRowLine += '\t' + StringHelper.AddDoubleQuoteString(detailRow[dataColumn.FieldName].ToString());
                        }
                        else if (dataColumn.Type == UDFType.RichText)
                        {
                            string furtherDescription = detailRow[dataColumn.FieldName].ToString();
                            int len = furtherDescription.Length;
                            while (len > 0 && furtherDescription[len - 1] == '\0')
                            {
                                len--;
                            }

                            furtherDescription = furtherDescription.Substring(0, len);
                            detailRowLine += '\t' + StringHelper.AddDoubleQuoteString(furtherDescription);
                        }
                        else if (dataColumn.Type == UDFType.Boolean)
                        {
                            detailRowLine += '\t' + Convert.TextToBoolean(detailRow[dataColumn.FieldName]).ToString();
                        }
                        else if (dataColumn.Type == UDFType.DateTime)
                        {
                            string writeValue = "";
                            if (detailRow[dataColumn.FieldName] != System.DBNull.Value)
                            {
                                writeValue = myCommand.GeneralSetting.FormatDate(Convert.ToDateTime(detailRow[dataColumn.FieldName]));
                            }
                            detailRowLine += '\t' + writeValue;
                        }
                        else if (dataColumn.Type == UDFType.Numeric)
                        {
                            detailRowLine += '\t' + Convert.ToDecimal(detailRow[dataColumn.FieldName]).ToString();
                        }
                        else if (dataColumn.Type == UDFType.ShortNumeric)
                        {
                            detailRowLine += '\t' + Convert.ToInt32(detailRow[dataColumn.FieldName]).ToString();
                        }
                    }
                }
                txtData.AppendLine(detailRowLine);
            }

            return txtData.ToString();
        }

        #endregion

        #region BeginLoadData/EndLoadData
        /// <summary>
        /// Performs necessary logic to prepare for loading large set of data.
        /// </summary>
        public void BeginLoadData()
        {
            // Detaches the ColumnChanged handlers so bulk writes skip BOM reloads, rescaling and
            // cost roll-ups. Each call removes one subscription and EndLoadData adds one back, so
            // calls must be paired.
            myMasterTable.ColumnChanged -= new DataColumnChangeEventHandler(MasterDataColumnChangeEventHandler);
            myMasterTable.BeginLoadData();
            myDetailTable.ColumnChanged -= new DataColumnChangeEventHandler(DetailDataColumnChangeEventHandler);
            myDetailTable.BeginLoadData();
        }

        /// <summary>
        /// Performs necessary logic to wrap up the process of loading large set of data.
        /// </summary>
        public void EndLoadData()
        {
            // Reattaches the handlers after load mode ends and recomputes the master Total once,
            // since the roll-ups were skipped while loading.
            myMasterTable.EndLoadData();
            myMasterTable.ColumnChanged += new DataColumnChangeEventHandler(MasterDataColumnChangeEventHandler);
            myDetailTable.EndLoadData();
            myDetailTable.ColumnChanged += new DataColumnChangeEventHandler(DetailDataColumnChangeEventHandler);
            UpdateSubTotal();
        }
        #endregion //BeginLoadData/EndLoadData

        #region Get Row Method

        public DataRow[] GetValidDetailRows()
        {
            // Returns non-deleted detail rows ordered by Seq. EditDetail(int) and
            // DeleteDetail(int) index into this array.
            return myDetailTable.Select(string.Empty, "Seq", DataViewRowState.CurrentRows);
        }

        #endregion //Get Row Method

        public void PrepareForDispose()
        {
            // Clears the command reference, detaches every handler the constructor subscribed,
            // then empties both tables and drops their keys and columns. Most members go through
            // the command or these tables, so the object must not be used afterwards.
            myCommand = null;
            // unsubscribe event before clear
            myMasterTable.ColumnChanged -= new DataColumnChangeEventHandler(MasterDataColumnChangeEventHandler);
            myDetailTable.RowChanged -= new DataRowChangeEventHandler(myDetailTable_RowChanged);
            myDetailTable.ColumnChanged -= new DataColumnChangeEventHandler(DetailDataColumnChangeEventHandler);
            myDetailTable.RowDeleted -= new DataRowChangeEventHandler(DetailDataRowDeletedEventHandler);
            myDetailTable.RowDeleting -= new DataRowChangeEventHandler(myDetailTable_RowDeleting);
            myMasterTable.ColumnChanging -= new DataColumnChangeEventHandler(mydtMaster_ColumnChanging);
            myDetailTable.ColumnChanging -= new DataColumnChangeEventHandler(mydtDetail_ColumnChanging);
            myMasterTable.Clear();
            myDetailTable.Clear();
            myMasterTable.PrimaryKey = null;
            myMasterTable.Columns.Clear();
            myDetailTable.PrimaryKey = null;
            myDetailTable.Columns.Clear();
        }

        public void UpdateItemCostWithUpToDateCost(DataRow r)
        {
            // Public entry to the up-to-date cost calculation. It does nothing while cost updates
            // are suspended, or when the row lacks an item code, a location or a positive
            // quantity.
            UpdateUnitCost(r);
        }

        public void UpdateItemCostWithStandardCost(DataRow r)
        {
            // Writes the item's stored cost into ItemCost and ends the row edit; the detail
            // ItemCost branch then recomputes the line subtotal.
            StockDocumentItem itemValue = myCommand.myHelper.LoadStockDocumentItem(r["ItemCode"].ToString());
            r["ItemCost"] = itemValue.Cost;
            r.EndEdit();
        }

        /// <summary>
        /// When you are performing multi-step manipulating on the document, you can call PauseUndo to suspend the current record of data and all in-between manipulating will not be recorded/undo-able.For example,
        /// StockAssemblyOrder docObj = (StockIssueOrder)myCommand.FindJob(this.DocNo,UIJobComponent.Modify);
        /// docObj.PauseUndo();
        /// docObj.Edit();
        /// docObj.ItemCode = "A";
        /// docObj.Save(myHelper.LoginUser);
        /// docObj.Edit();
        /// docObj.Description = "B";
        /// docObj.Save(myHelper.LoginUser);
        /// docObj.ResumeUndo();  //call ResumeUndo to indicate the continuation of manipulating, by default the final manipulation is considered undo-able
        /// </summary>
        public void PauseUndo()
        {
            if (PauseUndoEvent != null)
            {
                PauseUndoEvent();
            }
        }

        /// <summary>
        /// Call this after call PauseUndo to resume the manipulating.  Only one level of PauseUndo/ResumeUndo is support, you cannot nest two levels of these calls
        /// </summary>
        /// <param name="captureChanges">true if you want the final manipulation to be undo-able, otherwise false</param>
        public void ResumeUndo(bool captureChanges)
        {
            if (ResumeUndoEvent != null)
            {
                ResumeUndoEvent(captureChanges);
            }
        }

        //-------------------------------------------------------------------------

        private void DisableMasterColumnChangedEvent()
        {
            // Increments only from zero or below, so the counter is at most 1: nested disables
            // collapse into one, and the first enable turns master handling back on.
            if (myMasterColumnChangedCounter <= 0)
            {
                myMasterColumnChangedCounter++;
            }
        }

        private void EnableMasterColumnChangedEvent()
        {
            if (myMasterColumnChangedCounter > 0)
            {
                myMasterColumnChangedCounter--;
            }
        }

        private bool IsMasterColumnChangedEventDisabled()
        {
            return myMasterColumnChangedCounter > 0;
        }

        private void DisableColumnChangedEvent()
        {
            // Unlike the master counter, this one counts every call, so nested disables need an
            // equal number of enables.
            myColumnChangedCounter++;
        }

        private void DisableColumnChangingEvent()
        {
            myColumnChangingCounter++;
        }

        private void EnableColumnChangedEvent()
        {
            if (myColumnChangedCounter > 0)
            {
                myColumnChangedCounter--;
            }
        }

        private void EnableColumnChangingEvent()
        {
            if (myColumnChangingCounter > 0)
            {
                myColumnChangingCounter--;
            }
        }

        private bool IsColumnChangedEventDisabled()
        {
            return myColumnChangedCounter > 0;
        }

        private bool IsColumnChangingEventDisabled()
        {
            return myColumnChangingCounter > 0;
        }

        /// <summary>
        /// Suspends both UpdateSubTotal and UpdateUnitCost while many fields are written, so totals
        /// can be computed once afterwards.
        /// </summary>
        private void DisableUpdateCostEvent()
        {
            myUpdateCostCounter++;
        }

        private void EnableUpdateCostEvent()
        {
            if (myUpdateCostCounter > 0)
            {
                myUpdateCostCounter--;
            }
        }

        private bool IsUpdateCostEventDisabled()
        {
            return myUpdateCostCounter > 0;
        }

        /// <summary>
        /// Disable ShowSerialNumberEntryFormEvent, need to call EnableShowSerialNumberEntryFormEvent
        /// to restore back the setting
        /// </summary>
        public void DisableShowSerialNumberEntryFormEvent()
        {
            myShowSerialNumberEntryFormCounter++;
        }

        /// <summary>
        /// Enable ShowSerialNumberEntryFormEvent
        /// </summary>
        public void EnableShowSerialNumberEntryFormEvent()
        {
            if (myShowSerialNumberEntryFormCounter > 0)
            {
                myShowSerialNumberEntryFormCounter--;
            }
        }

        private bool IsShowSerialNumberEntryFormEventDisabled()
        {
            return myShowSerialNumberEntryFormCounter > 0;
        }
        #region Detail Related Methods

        /// <summary>
        /// Adds a new stock assembly detail record.
        /// </summary>
        /// <returns>the stock assembly detail object</returns>
        public StockAssemblyDetail AddDetail()
        {
            // New lines get a sequence from the last current line and the master Qty as their
            // default quantity, through the single-argument InternalAddDetail.
            if (myAction == StockAssemblyAction.View)
                throw new Exception(Localizer.GetString(StockAssemblyStringId.ErrorMessage_CannotEdit));

            int lastSeq = SeqUtils.GetLastSeq(this.GetValidDetailRows());
            return this.InternalAddDetail(lastSeq);
        }

        public StockAssemblyDetail InsertDetailBefore(TreeListNode focusNode)
        {
            if (myAction == StockAssemblyAction.View)
                throw new Exception(Localizer.GetString(StockAssemblyStringId.ErrorMessage_CannotEdit));
            
            // Finds the focused node's row among current rows by DtlKey; if none matches, index -1
            // goes to SeqUtils. The new line takes the focused node's parent as its parent, so it
            // lands at the same tree level.
            DataRow[] drs = this.GetValidDetailRows();
            long currentDtlKey = Convert.ToInt64(focusNode["DtlKey"]);
            int currentRowIndex = -1;

            for (int i = 0; i < drs.Length; i++)
            {
                if (Convert.ToInt64(drs[i]["DtlKey"]) == currentDtlKey)
                {
                    currentRowIndex = i;
                    break;
                }
            }

            int currentSeq = SeqUtils.GetNewSeqAtThisIndex(currentRowIndex, this.GetValidDetailRows());

            object parentDtlKey = null;

            if (focusNode.ParentNode != null)
            {
                parentDtlKey = focusNode.ParentNode["DtlKey"];
            }

            return this.InternalAddDetail(currentSeq, parentDtlKey);
        }

        public StockAssemblyDetail GetDetailByDtlKey(long dtlKey)
        {
            // Find works on the primary key. A deleted row yields null here, while
            // EditDetail(long) throws for it.
            DataRow drDetail = myDetailTable.Rows.Find(dtlKey);
            if (drDetail == null || drDetail.RowState == DataRowState.Deleted)
                return null;

            return new StockAssemblyDetail(myCommand.DBSetting, drDetail);
        }

        /// <summary>
        /// Edits an existing stock assembly detail record. An index is used to located the detail record.
        /// </summary>
        /// <param name="index">the index of the detail record.</param>
        /// <returns>the StockAssemblyDetail object if found, otherwise null</returns>
        public StockAssemblyDetail EditDetail(int index)
        {
            if (myAction == StockAssemblyAction.View)
                throw new InvalidOperationException("Cannot edit detail in the document which is in View mode.");

            DataRow[] drs = GetValidDetailRows();
            // An index out of range returns null instead of throwing.
            if (index >= 0 && index < drs.Length)
            {
                return new StockAssemblyDetail(myCommand.DBSetting, drs[index]);
            }
            return null;
        }

        /// <summary>
        /// Edits an existing stock assembly detail record. An Transaction key is used to located the detail record.
        /// </summary>
        /// <param name="dtlKey">the Transaction key of the detail record.</param>
        /// <returns>the StockAssemblyDetail object if found, otherwise null</returns>
        public StockAssemblyDetail EditDetail(long dtlKey)
        {
            if (myAction == StockAssemblyAction.View)
                throw new InvalidOperationException("Cannot edit detail in the document which is in View mode.");

            DataRow drDetail = myDetailTable.Rows.Find(dtlKey);
            if (drDetail == null)
                return null;

            if (drDetail.RowState == DataRowState.Deleted)
                throw new InvalidOperationException("Cannot edit a deleted detail record.");

            return new StockAssemblyDetail(myCommand.DBSetting, drDetail);
        }

        /// <summary>
        /// Deletes a stock assembly detail record. An index is used to located the detail record.
        /// </summary>
        /// <param name="index">the index of the detail record.</param>
        /// <returns>true if successfully deleted, returns false when the detail record is not found</returns>
        public bool DeleteDetail(int index)
        {
            if (myAction == StockAssemblyAction.View)
                throw new InvalidOperationException("Cannot delete detail in the document which is in View mode.");

            DataRow[] drs = GetValidDetailRows();
            if (index >= 0 && index < drs.Length)
            {
                // Delete raises RowDeleting, so removing a BOM line also deletes its sub items,
                // and RowDeleted recomputes the total.
                drs[index].Delete();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Deletes a stock assembly detail record. An Transaction key is used to located the detail record.
        /// </summary>
        /// <param name="dtlKey">the Transaction key of the detail record.</param>
        /// <returns>true if successfully deleted, returns false when the detail record is not found</returns>
        public bool DeleteDetail(long dtlKey)
        {
            if (myAction == StockAssemblyAction.View)
                throw new InvalidOperationException("Cannot delete detail in the document which is in View mode.");

            DataRow drDetail = myDetailTable.Rows.Find(dtlKey);
            if (drDetail == null || drDetail.RowState == DataRowState.Deleted)
                return false;

            drDetail.Delete();
            return true;
        }

        /// <summary>
        /// Clears all the existing stock assembly detail records.
        /// </summary>
        public void ClearDetails()
        {
            if (myAction == StockAssemblyAction.View)
                throw new InvalidOperationException("Cannot clear all details in the document which is in View mode.");

            // Works on a snapshot of current rows; BOM lines also delete their children through
            // RowDeleting.
            foreach (DataRow drDetail in this.GetValidDetailRows())
            {
                drDetail.Delete();
            }
        }

        private StockAssemblyDetail InternalAddDetail(int seq)
        {
            // The row is built in edit mode and added only after EndEdit, so RowChanged fires once
            // with the Add action and OnNewDetail sees a complete row.
            DataRow drDetail = myDetailTable.NewRow();
            drDetail.BeginEdit();

            DBRegistry reg = DBRegistry.Create(myCommand.myDBSetting);
            // DtlKey is taken from the registry's GlobalUniqueKey counter rather than derived from
            // this table.
            drDetail["DtlKey"] = reg.IncOne(new GlobalUniqueKey());

            if (drDetail.Table.Columns.Contains("Guid"))
            {
                drDetail["Guid"] = Guid.NewGuid();
            }

            drDetail["DocKey"] = myRow["DocKey"];
            drDetail["Seq"] = seq;
            drDetail["Rate"] = 1;
            // The default quantity is the master Qty. OrderQty copies it only when
            // FromASMOrderDtlKey already has a value at this point; otherwise it is 0.
            drDetail["Qty"] = myMasterTable.Rows[0]["Qty"];
            if (drDetail["FromASMOrderDtlKey"].ToString().Length > 0)
            {
                drDetail["OrderQty"] = myMasterTable.Rows[0]["Qty"];
            }
            else
            {
                drDetail["OrderQty"] = 0;
            }
            drDetail["PrintOut"] = Convert.BooleanToText(true);


            // Project and department default to the logged-in user's defaults.
            drDetail["ProjNo"] = myCommand.UserAuthentication.DefaultProject;
            drDetail["DeptNo"] = myCommand.UserAuthentication.DefaultDepartment;
            drDetail["IsBOMItem"] = Convert.BooleanToText(false);


            drDetail.EndEdit();
            myDetailTable.Rows.Add(drDetail);

            return new StockAssemblyDetail(myCommand.DBSetting, drDetail);
        }

        /// <summary>
        /// Overload used by InsertDetailBefore. It sets the parent key when one is given and leaves
        /// Qty, OrderQty and IsBOMItem at their column defaults.
        /// </summary>
        private StockAssemblyDetail InternalAddDetail(int seq, object parentDtlKey)
        {
            DataRow drDetail = myDetailTable.NewRow();
            drDetail.BeginEdit();

            DBRegistry reg = DBRegistry.Create(myCommand.myDBSetting);
            drDetail["DtlKey"] = reg.IncOne(new GlobalUniqueKey());

            if (drDetail.Table.Columns.Contains("Guid"))
            {
                drDetail["Guid"] = Guid.NewGuid();
            }

            drDetail["DocKey"] = myRow["DocKey"];
            drDetail["Seq"] = seq;
            drDetail["Rate"] = 1;
            drDetail["PrintOut"] = Convert.BooleanToText(true);


            drDetail["ProjNo"] = myCommand.UserAuthentication.DefaultProject;
            drDetail["DeptNo"] = myCommand.UserAuthentication.DefaultDepartment;

            if (parentDtlKey != null)
            {
                drDetail["ParentDtlKey"] = Convert.ToInt64(parentDtlKey);
            }

            drDetail.EndEdit();
            myDetailTable.Rows.Add(drDetail);

            return new StockAssemblyDetail(myCommand.DBSetting, drDetail);
        }

        /// <summary>
        /// Replaces the sub items of one BOM line. Existing children of parentDtlKey are deleted,
        /// then one child is added per BOM component, with Rate set to the component quantity and
        /// Qty to Rate times the parent qty (Rate 2 and parent 3 give 6). Non-BOM children get an
        /// up-to-date cost, an assembly cost line is added and the total is recomputed. Returns "T"
        /// when the item has BOM data, otherwise "F", and the undo pause is resumed either way.
        /// </summary>
        private string CheckBOMItemDetail(object itemCode, object parentDtlKey, object qty)
        {
            PauseUndo();
            try
            {
                DeleteAllSubItem(parentDtlKey);
                StockAssemblyDetail detail = null;
                DataTable bomdt = myCommand.LoadItemBOMData(itemCode.ToString());

                string isBomItem = "F";

                if (bomdt != null)
                {
                    foreach (DataRow row in bomdt.Rows)
                    {
                        detail = AddDetail();
                        detail.ParentDtlKey = Convert.ToInt64(parentDtlKey);
                        detail.OverHeadCost = Convert.ToDecimal(row["OverHeadCost"]);
                        detail.ItemCode = Convert.ToDBString(row["SubItemCode"]);
                        detail.Rate = Convert.ToDBDecimal(row["Qty"]);
                        detail.Qty = (decimal)detail.Rate * Convert.ToDecimal(qty);
                        detail.OrderQty = (decimal)detail.Rate * Convert.ToDecimal(qty);
                        if (!Convert.TextToBoolean(detail.Row["IsBomItem"]))
                        {
                            UpdateUnitCost(detail.Row);
                        }

                    }

                    AddAssemblyCost(itemCode, parentDtlKey, qty);
                    UpdateSubTotal();

                    isBomItem = "T";
                }

                return isBomItem;
            }
            finally
            {
                this.ResumeUndo(true);
            }
        }

        /// <summary>
        /// Adds an Assembly Cost child line, with Rate 1 and the parent quantity, only when the
        /// item's assembly cost is nonzero. Its fields are written while cost updates are
        /// suspended; ItemCost is set last with updates active, so that change computes the line
        /// subtotal and rolls it up to the parent.
        /// </summary>
        private void AddAssemblyCost(object itemCode, object parentDtlKey, object qty)
        {
            decimal assemblyCost = myCommand.myHelper.GetAssemblyCost(itemCode.ToString());
            if (assemblyCost != 0)
            {
                StockAssemblyDetail detail = AddDetail();
                DisableUpdateCostEvent();

                try
                {
                    detail.OverHeadCost = 0;
                    detail.Description = "Assembly Cost";
                    detail.Rate = 1;
                    detail.Qty = Convert.ToDecimal(qty);
                    detail.ParentDtlKey = Convert.ToInt64(parentDtlKey);
                }
                finally
                {
                    EnableUpdateCostEvent();
                }

                detail.ItemCost = assemblyCost;

            }

        }

        private void DeleteAllSubItem(object dtlKey)
        {
            // Deleting each child raises RowDeleting, so children that are themselves BOM lines
            // remove their own children first, giving a recursive delete.
            DataRow[] drChildRows = myDetailTable.Select("ParentDtlKey=" + dtlKey);
            if (drChildRows != null)
            {
                foreach (DataRow drChild in drChildRows)
                {
                    drChild.Delete();
                }
            }

        }


        public void DeleteAllSubItems()
        {
            // Flattens the document: deletes every row with a positive ParentDtlKey and marks the
            // remaining BOM lines as ordinary items. Cost updates are suspended meanwhile, so the
            // total is recomputed only once at the end.
            DisableUpdateCostEvent();
            try
            {
                DataRow[] drChildRows = myDetailTable.Select("ParentDtlKey > 0");
                if (drChildRows != null)
                {
                    foreach (DataRow drChild in drChildRows)
                    {
                        drChild.Delete();
                    }
                }

                drChildRows = myDetailTable.Select("IsBOMItem = 'T'", "", DataViewRowState.CurrentRows);
                if (drChildRows != null)
                {
                    foreach (DataRow drChild in drChildRows)
                    {
                        drChild["IsBOMItem"] = "F";
                    }
                }

            }
            finally
            {
                EnableUpdateCostEvent();
            }
            UpdateSubTotal();
        }
        #endregion //Detail Related Methods

        #region Serial No Related Methods

        /// <summary>
        /// Adds a new stock assembly serial no detail.
        /// </summary>
        /// <returns>the serial no <c>DataRow</c> object.</returns>
        public DataRow AddSerialNoDetail(DBInt64 dtlKey)
        {
            // Each serial row gets its own registry key, the document key, the document type code
            // and the DtlKey of its line. Master-level rows are those whose DtlKey is null.
            DataRow drSerialNo = mySerialNoTable.NewRow();
            DBRegistry reg = DBRegistry.Create(myCommand.myDBSetting);
            drSerialNo["TransKey"] = reg.IncOne(new GlobalUniqueKey());
            drSerialNo["DocKey"] = DocKey;
            drSerialNo["DocType"] = "CG";
            drSerialNo["DtlKey"] = Convert.ToDBObject(dtlKey);
            mySerialNoTable.Rows.Add(drSerialNo);
            return drSerialNo;
        }

        #endregion //Serial No Related

        #region Event Handling logic
        private void MasterDataColumnChangeEventHandler(object sender, DataColumnChangeEventArgs e)
        {
            // While the master counter is set, neither a branch nor the script hook runs.
            if (IsMasterColumnChangedEventDisabled())
            {
                return;
            }

            // A new finished item replaces the whole detail list. The quantity defaults to 1 when
            // empty, AssemblyCost becomes Qty times the item's assembly cost, every current line
            // is deleted, and the item's BOM lines are added scaled by the master Qty.
            if (String.Compare(e.Column.ColumnName, "ItemCode", true) == 0)
            {
                PauseUndo();
                try
                {
                    // Assigning Qty here raises this handler again for Qty, which rescales current
                    // top-level lines before this branch deletes them.
                    if (e.Row["Qty"] == DBNull.Value)
                    {
                        // default Qty to 1 to avoid a zero quantity
                        e.Row["Qty"] = 1;
                    }
                    // For example, Qty 3 and an item assembly cost of 2.5 give AssemblyCost 7.5.
                    // Writing it raises the AssemblyCost branch, which refreshes NetTotal.
                    decimal qty = myCommand.DecimalSetting.RoundQuantity(e.Row["Qty"]);
                    decimal assemblyCost = myCommand.DecimalSetting.RoundCost(qty * myCommand.myHelper.GetAssemblyCost(e.Row["ItemCode"].ToString()));
                    e.Row["AssemblyCost"] = myCommand.DecimalSetting.RoundCost(assemblyCost);

                    // Detail handlers are detached while rows are deleted, so no cascade, total
                    // update or script runs per row; they are reattached before new lines are
                    // added.
                    myDetailTable.RowChanged -= new DataRowChangeEventHandler(myDetailTable_RowChanged);
                    myDetailTable.ColumnChanged -= new DataColumnChangeEventHandler(DetailDataColumnChangeEventHandler);
                    myDetailTable.RowDeleted -= new DataRowChangeEventHandler(DetailDataRowDeletedEventHandler);
                    myDetailTable.RowDeleting -= new DataRowChangeEventHandler(myDetailTable_RowDeleting);

                    myDetailTable.BeginLoadData();
                    DataRow[] rows = this.GetValidDetailRows();
                    for (int i = rows.Length - 1; i >= 0; i--)
                    {
                        rows[i].Delete();
                    }
                    myDetailTable.EndLoadData();

                    myDetailTable.RowChanged += new DataRowChangeEventHandler(myDetailTable_RowChanged);
                    myDetailTable.ColumnChanged += new DataColumnChangeEventHandler(DetailDataColumnChangeEventHandler);
                    myDetailTable.RowDeleted += new DataRowChangeEventHandler(DetailDataRowDeletedEventHandler);
                    myDetailTable.RowDeleting += new DataRowChangeEventHandler(myDetailTable_RowDeleting);

                    //reload the detail
                    if (!myTransferItemInProgress)
                    {
                        StockAssemblyDetail detail = null;
                        DataTable bomTable = myCommand.LoadItemBOMData(e.Row["ItemCode"].ToString());
                        if (bomTable != null)
                        {
                            myIsAddingNewDetail = true;
                            try
                            {
                                foreach (DataRow row in bomTable.Rows)
                                {
                                    // The serial-number form events are suppressed while each line
                                    // is added, and myIsAddingNewDetail stops the detail item-code
                                    // confirmation for these rows.
                                    DisableShowSerialNumberEntryFormEvent();
                                    try
                                    {
                                        detail = AddDetail();
                                    }
                                    finally
                                    {
                                        EnableShowSerialNumberEntryFormEvent();
                                    }
                                    detail.OverHeadCost = Convert.ToDecimal(row["OverHeadCost"]);
                                    detail.ItemCode = Convert.ToDBString(row["SubItemCode"]);
                                    detail.Rate = Convert.ToDBDecimal(row["Qty"]);
                                    // Line Qty and OrderQty are the component quantity times the
                                    // master Qty, unrounded here; for example, 4 per unit for 3
                                    // units gives 12.
                                    detail.Qty = (decimal)detail.Rate * qty;
                                    detail.OrderQty = (decimal)detail.Rate * qty;

                                    // The script hook receives this document, the new detail row
                                    // and its BOM source row.
                                    StockAssemblyAssignNewDetailFromRawMaterialRecordEventArgs scriptArgs = new StockAssemblyAssignNewDetailFromRawMaterialRecordEventArgs(this, detail.Row, row);
                                    ScriptObject.RunMethod("OnAssignNewDetailFromRawMaterialRecord", new Type[] { scriptArgs.GetType() },
                                        new object[] { scriptArgs });
                                }
                            }
                            finally
                            {
                                myIsAddingNewDetail = false;
                            }
                        }
                    }
                }
                finally
                {
                    this.ResumeUndo(true);
                }

            }
            else if (String.Compare(e.Column.ColumnName, "Qty", true) == 0)
            {
                // When the master quantity changes, top-level lines (ParentDtlKey 0 or less) get
                // Qty and OrderQty of master Qty times their Rate; Rate 2 with master 5 gives 10.
                // Sub items follow through the detail Qty branch of their BOM parent, and
                // AssemblyCost is recomputed.
                PauseUndo();
                try
                {
                    decimal newMasterQty = myCommand.DecimalSetting.RoundQuantity(e.Row["Qty"]);
                    //Performs necessary calculation
                    foreach (DataRow drDetail in this.GetValidDetailRows())
                    {
                        if (Convert.ToInt64(drDetail["ParentDtlKey"]) <= 0)
                        {
                            decimal dtlRate = myCommand.DecimalSetting.RoundQuantity(drDetail["Rate"]);
                            drDetail["Qty"] = myCommand.DecimalSetting.RoundQuantity(newMasterQty * dtlRate);
                            drDetail["OrderQty"] = myCommand.DecimalSetting.RoundQuantity(newMasterQty * dtlRate);
                        }
                    }

                    decimal assemblyCost = myCommand.DecimalSetting.RoundCost(newMasterQty * myCommand.myHelper.GetAssemblyCost(e.Row["ItemCode"].ToString()));
                    e.Row["AssemblyCost"] = myCommand.DecimalSetting.RoundCost(assemblyCost);
                }
                finally
                {
                    this.ResumeUndo(true);
                }
            }
            else if (String.Compare(e.Column.ColumnName, "Total", true) == 0 || String.Compare(e.Column.ColumnName, "AssemblyCost", true) == 0)
            {
                // NetTotal is Total plus AssemblyCost, both rounded to cost precision; 100 and 7.5
                // give 107.5.
                decimal total = myCommand.DecimalSetting.RoundCost(myRow["Total"]);
                decimal assemblyCost = myCommand.DecimalSetting.RoundCost(myRow["AssemblyCost"]);

                myRow.BeginEdit();
                myRow["NetTotal"] = total + assemblyCost;
                myRow.EndEdit();
            }
            else if (String.Compare(e.Column.ColumnName, "IsMultilevel", true) == 0)
            {
                if (e.Row["ItemCode"].ToString().Length == 0) return; //check to prevent the re-loading of detail when default is multilevel
                // Turning multilevel on rebuilds sub items for every current line whose item code
                // is found in the table LoadAllBOMItems returns; turning it off removes all sub
                // items.
                if (Convert.TextToBoolean(e.Row["IsMultilevel"]))
                {
                    DataTable dtItemCode = this.Command.LoadAllBOMItems();
                    DataRow[] dtlRows = this.GetValidDetailRows();
                    for (int i = dtlRows.Length - 1; i >= 0; i--)
                    {
                        string itemCode = dtlRows[i]["ItemCode"].ToString();
                        if (dtItemCode.Rows.Find(itemCode) != null)
                        {
                            this.LoadBOMSubItems(dtlRows[i]);
                        }
                    }
                }
                else
                {
                    DeleteAllSubItems();
                }
            }

            // The script hook runs after each master column change that gets this far, including
            // columns with no branch above.
            StockAssemblyMasterColumnChangedEventArgs scriptEventArgs = new StockAssemblyMasterColumnChangedEventArgs(e.Column.ColumnName, this);
            myScriptObject.RunMethod("OnMasterColumnChanged", new Type[] { scriptEventArgs.GetType() },
                new object[] { scriptEventArgs });
        }

        private void mydtMaster_ColumnChanging(object sender, DataColumnChangeEventArgs e)
        {
            // Item code confirmation happens before the value is stored: a true answer deletes the
            // master serial rows, and a false one puts the current code back as the proposed
            // value. With no subscriber, the change goes through and serial rows are kept.
            if (String.Compare(e.Column.ColumnName, "ItemCode", true) == 0)
            {
                if (this.MasterItemCodeChangedEvent != null)
                {
                    if (this.MasterItemCodeChangedEvent.Invoke(-1, e.ProposedValue.ToString()))
                    {
                        DataRow[] rows = mySerialNoTable.Select("DtlKey is null");
                        foreach (DataRow row in rows)
                        {
                            row.Delete();
                        }
                    }
                    else
                    {
                        e.ProposedValue = e.Row["ItemCode"];
                    }
                }
            }
            else if (string.Compare(e.Column.ColumnName, "Qty", true) == 0)
            {
                // A real change of master Qty on a serial-numbered item asks for the master
                // serial-number form, unless that event is suppressed.
                if (e.ProposedValue != null)
                {
                    decimal newQty = Convert.ToDecimal(e.ProposedValue);
                    decimal oldQty = Convert.ToDecimal(e.Row["Qty"]);
                    if (newQty != oldQty)
                    {
                        if (InvoicingHelper.HasSerialNo(myCommand.DBSetting, e.Row["ItemCode"].ToString()))
                        {
                            if (ShowMasterSerialNumberEntryFormEvent != null && !IsShowSerialNumberEntryFormEventDisabled())
                            {
                                ShowMasterSerialNumberEntryFormEvent.Invoke(this.DocKey);
                            }
                        }
                    }
                }
            }
        }

        public void myDetailTable_RowDeleting(object sender, DataRowChangeEventArgs e)
        {
            // Runs before a line is deleted, so a BOM line takes its children with it.
            if (e.Row["IsBOMItem"].ToString() == "T")
            {
                DeleteAllSubItem(e.Row["DtlKey"]);
            }
        }

        public void LoadBOMSubItems(DataRow r)
        {
            // Public wrapper called when multilevel is switched on. It rebuilds a line's sub items
            // and stores whether the line turned out to be a BOM line.
            r["IsBOMItem"] = CheckBOMItemDetail(r["ItemCode"], r["DtlKey"], r["Qty"]);
            UpdateSubTotal();
        }

        private void DetailDataColumnChangeEventHandler(object sender, DataColumnChangeEventArgs e)
        {
            // While the ColumnChanged counter is set, the whole handler is skipped, script hook
            // included.
            if (IsColumnChangedEventDisabled())
            {
                return;
            }

            if (String.Compare(e.Column.ColumnName, "ItemCode", true) == 0)
            {
                // With auto-load on, a new item code brings in the item's description, further
                // description and cost. On a multilevel document, the row edit is ended so sub
                // items can be rebuilt from the BOM, then reopened to store the result in
                // IsBOMItem; otherwise the line is marked as not a BOM line.
                if (myEnableAutoLoadItemDetail)
                {
                    StockDocumentItem itemValue = myCommand.myHelper.LoadStockDocumentItem(e.Row[e.Column].ToString());
                    if (Convert.TextToBoolean(myRow["IsMultilevel"]))
                    {
                        e.Row.EndEdit();
                        string ret = CheckBOMItemDetail(e.Row["ItemCode"], e.Row["DtlKey"], e.Row["Qty"]);
                        e.Row.BeginEdit();
                        e.Row["IsBOMItem"] = ret;
                    }
                    else
                    {
                        e.Row["IsBOMItem"] = "F";
                    }

                    if (itemValue != null)
                    {
                        // These writes run with this handler suspended, so they cause no
                        // recursion. The code itself is replaced only when the loaded item code
                        // differs from the typed one.
                        DisableColumnChangedEvent();
                        try
                        {
                            if (!e.Row["ItemCode"].ToString().Equals(itemValue.ItemCode))
                            {
                                e.Row["ItemCode"] = itemValue.ItemCode;
                            }
                            e.Row["Description"] = itemValue.Description;
                            if (itemValue.FurtherDescription != System.DBNull.Value)
                            {
                                e.Row["FurtherDescription"] = Misc.Rtf.ToArialRichText(itemValue.FurtherDescription.ToString());
                            }
                            else
                            {
                                e.Row["FurtherDescription"] = System.DBNull.Value;
                            }
                            e.Row["ItemCost"] = itemValue.Cost;
                        }
                        finally
                        {
                            EnableColumnChangedEvent();
                        }
                    }
                }

                // Every item change clears BatchNo and resets Location to the user's main location
                // (or null when the item code is null) before the cost is recomputed.
                DisableColumnChangedEvent();
                try
                {
                    e.Row["BatchNo"] = System.DBNull.Value;
                    if (e.Row["ItemCode"] == System.DBNull.Value)
                    {
                        e.Row["Location"] = System.DBNull.Value;
                    }
                    else
                    {
                        e.Row["Location"] = myCommand.UserAuthentication.MainLocation;
                    }
                }
                finally
                {
                    EnableColumnChangedEvent();
                }

                UpdateUnitCost(e.Row);
            }
            else if (String.Compare(e.Column.ColumnName, "Location", true) == 0 || String.Compare(e.Column.ColumnName, "BatchNo", true) == 0)
            {
                // Location and batch affect the up-to-date cost, so it is recomputed.
                UpdateUnitCost(e.Row);
            }
            else if (String.Compare(e.Column.ColumnName, "Qty", true) == 0 || String.Compare(e.Column.ColumnName, "ItemCost", true) == 0 || String.Compare(e.Column.ColumnName, "OrderQty") == 0 || String.Compare(e.Column.ColumnName, "OverHeadCost", true) == 0)
            {
                // On a BOM line, a Qty change rescales its children by their Rate, assigning each
                // only when it differs; ordinary lines get a new up-to-date cost instead. For
                // example, child Rate 2 and parent Qty 4 give child Qty 8, and that change carries
                // on down to any grandchildren.
                if (String.Compare(e.Column.ColumnName, "Qty", true) == 0)
                {
                    if (Convert.TextToBoolean(e.Row["IsBomItem"]))
                    {
                        // Update the sub items
                        DataRow[] subItems = myDetailTable.Select("ParentDtlKey=" + e.Row["DtlKey"]);
                        foreach (DataRow subItem in subItems)
                        {
                            decimal newSubQty = myCommand.DecimalSetting.RoundQuantity(
                                myCommand.DecimalSetting.RoundQuantity(subItem["Rate"]) *
                                myCommand.DecimalSetting.RoundQuantity(e.Row["Qty"])
                                );
                            if (!subItem["Qty"].Equals(newSubQty))
                            {
                                subItem["Qty"] = newSubQty;
                            }
                            if (!subItem["OrderQty"].Equals(newSubQty))
                            {
                                subItem["OrderQty"] = newSubQty;
                            }
                        }
                    }
                    else
                    {
                        UpdateUnitCost(e.Row);
                    }

                    // When the line's serial count no longer equals Qty, serial numbers are
                    // requested for this line.
                    if ((decimal)this.GetSerialNumberCount(Convert.ToInt64(e.Row["DtlKey"])) != Convert.ToDecimal(e.Row["Qty"]))
                    {
                        if (ShowSerialNumberEntryFormEvent != null && !IsShowSerialNumberEntryFormEventDisabled())
                        {
                            ShowSerialNumberEntryFormEvent.Invoke(Convert.ToInt64(e.Row["DtlKey"]));
                        }
                    }
                }

                // CalcSubTotal writes SubTotalCost, which the ColumnChanging handler reverts on
                // BOM lines, so for OverHeadCost changes on a BOM line that handler is detached
                // around the call.
                if (String.Compare(e.Column.ColumnName, "OverHeadCost", true) == 0)
                {
                    if (Convert.TextToBoolean(e.Row["IsBomItem"]))
                    {
                        myDetailTable.ColumnChanging -= new DataColumnChangeEventHandler(mydtDetail_ColumnChanging);
                    }
                }

                CalcSubTotal(e.Row);

                if (String.Compare(e.Column.ColumnName, "OverHeadCost", true) == 0)
                {
                    if (Convert.TextToBoolean(e.Row["IsBomItem"]))
                    {
                        myDetailTable.ColumnChanging += new DataColumnChangeEventHandler(mydtDetail_ColumnChanging);
                    }
                }

                if (String.Compare(e.Column.ColumnName, "Qty", true) == 0 || String.Compare(e.Column.ColumnName, "OrderQty", true) == 0)
                {
                    // VarianceQty is Qty minus OrderQty; 12 issued against 10 ordered gives 2.
                    e.Row["VarianceQty"] = Convert.ToDecimal(e.Row["Qty"]) - Convert.ToDecimal(e.Row["OrderQty"]);
                }
                e.Row.EndEdit();
            }
            else if (String.Compare(e.Column.ColumnName, "SubTotalCost", true) == 0)
            {
                // A SubTotalCost change on a child rolls up to its parent. The parent's
                // SubTotalCost becomes the sum over its children, and its ItemCost becomes (sum
                // minus OverHeadCost) divided by its Qty. Children of 30 and 20 with overhead 10
                // and Qty 4 give SubTotalCost 50 and ItemCost 10; a parent with zero Qty is left
                // alone.
                if (e.Row["ParentDtlKey"].ToString().Length > 0)
                {
                    DataRow[] parentRows = myDetailTable.Select("DtlKey=" + e.Row["ParentDtlKey"]);
                    object sum = myDetailTable.Compute("SUM(SubTotalCost)", "ParentDtlKey=" + e.Row["ParentDtlKey"].ToString());

                    if (parentRows.Length > 0 && Convert.ToDecimal(parentRows[0]["Qty"]) != 0)
                    {
                        // ColumnChanging is suspended so the BOM-line guard keeps these writes.
                        // ColumnChanged is suspended only for a top-level parent; for a nested
                        // parent it stays active, so that parent's own SubTotalCost change repeats
                        // this roll-up one level higher.
                        if (parentRows[0]["ParentDtlKey"].ToString().Length < 1)
                        {
                            DisableColumnChangedEvent();
                        }
                        DisableColumnChangingEvent();
                        parentRows[0].BeginEdit();
                        parentRows[0]["SubTotalCost"] = myCommand.DecimalSetting.RoundCost(sum);

                        decimal itemCost = (Convert.ToDecimal(sum) - Convert.ToDecimal(parentRows[0]["OverHeadCost"])) / Convert.ToDecimal(parentRows[0]["Qty"]);
                        parentRows[0]["ItemCost"] = myCommand.DecimalSetting.RoundCost(itemCost);

                        parentRows[0].EndEdit();

                        EnableColumnChangingEvent();
                        if (parentRows[0]["ParentDtlKey"].ToString().Length < 1)
                        {
                            EnableColumnChangedEvent();
                        }
                    }
                }
                // The master Total is recomputed after every subtotal change, whether or not a
                // roll-up happened.
                UpdateSubTotal();
            }

            // Run OnDetailColumnChanged event Script function
            StockAssemblyDetailColumnChangedEventArgs scriptEventArgs = new StockAssemblyDetailColumnChangedEventArgs(e.Column.ColumnName, this, e.Row);
            myScriptObject.RunMethod("OnDetailColumnChanged", new Type[] { scriptEventArgs.GetType() },
                new object[] { scriptEventArgs });
        }


        private void DetailDataRowDeletedEventHandler(object sender, DataRowChangeEventArgs e)
        {
            // Every deletion, cascaded child deletions included, recomputes the master total.
            UpdateSubTotal();
        }

        private void myDetailTable_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            // Only row additions run the OnNewDetail script; other row changes are ignored.
            if (e.Action == DataRowAction.Add)
            {
                StockAssemblyNewDetailEventArgs scriptEventArgs = new StockAssemblyNewDetailEventArgs(this, e.Row);
                myScriptObject.RunMethod("OnNewDetail", new Type[] { scriptEventArgs.GetType() },
                    new object[] { scriptEventArgs });
            }
        }
        #endregion //Event Handling logic

        #region Calculation stuff

        /// <summary>
        /// The subtotal is qty times item cost plus overhead, each rounded first and the result
        /// rounded to cost precision; qty 2, cost 5.25 and overhead 1 give 11.5.
        /// </summary>
        public void CalcSubTotal(DataRow row)
        {
            // clear the sub total when qty and costs are all empty
            if (row["Qty"] == System.DBNull.Value &&
                row["ItemCost"] == System.DBNull.Value &&
                row["OverHeadCost"] == System.DBNull.Value)
            {
                row["SubTotalCost"] = System.DBNull.Value;
                return;
            }

            decimal qty = myCommand.DecimalSetting.RoundQuantity(row["Qty"]);
            decimal itemCost = myCommand.DecimalSetting.RoundCost(row["ItemCost"]);
            decimal overheadCost = myCommand.DecimalSetting.RoundCost(row["OverHeadCost"]);
            decimal subTotalCost = myCommand.DecimalSetting.RoundCost((qty * itemCost) + overheadCost);
            row["SubTotalCost"] = subTotalCost;
        }

        public void UpdateSubTotal()
        {
            // Sums SubTotalCost over top-level current lines only, since sub-item subtotals
            // already reach their BOM parent through the roll-up. Writing Total raises the master
            // Total branch, which refreshes NetTotal.
            if (IsUpdateCostEventDisabled())
            {
                return;
            }

            decimal total = 0;
            foreach (DataRow dr in this.GetValidDetailRows())
            {
                if (dr["ParentDtlKey"].ToString().Trim().Length == 0 || Convert.ToInt32(dr["ParentDtlKey"]) <= 0)
                {
                    total = total + Convert.ToDecimal(dr["SubTotalCost"]);
                }
            }

            myRow.BeginEdit();
            myRow["Total"] = total;
            myRow.EndEdit();
        }

        /// <summary>
        /// Recomputes the given lines' subtotals with ColumnChanged handlers detached, so no
        /// roll-up runs per row; EndLoadData then recomputes the master total once.
        /// </summary>
        public void RecalcRows(DataRow[] rowList)
        {
            BeginLoadData();
            foreach (DataRow dr in rowList)
            {
                this.CalcSubTotal(dr);
            }
            EndLoadData();
        }

        public void RecalcAll()
        {
            RecalcRows(this.GetValidDetailRows());
        }

        private void UpdateUnitCost(DataRow r)
        {
            // No cost is computed while cost updates are suspended, for rows lacking an item code
            // or location, or for a quantity of zero or less.
            if (IsUpdateCostEventDisabled())
            {
                return;
            }

            if (r["ItemCode"] == System.DBNull.Value || r["Location"] == System.DBNull.Value) return;

            decimal qty = Convert.ToDecimal(r["Qty"]);
            if (qty > 0)
            {
                UTDCosting utdCosting = UTDCosting.Create(myCommand.myDBSetting);
                ComputedCost cost = null;

                // The cost helper is built for the item's base UOM, the line's location and batch,
                // and the document date.
                string stockUOM = myCommand.myHelper.GetBaseUOM(r["ItemCode"].ToString());

                UTDCostHelper costHelper = UTDCostHelper.Create(myCommand.DBSetting, r["ItemCode"].ToString(), stockUOM, r["Location"].ToString(), r["BatchNo"], DocDate);

                // New lines use the new-cost calculation. Lines loaded from the database use the
                // edit calculation, with their original Qty and ItemCost and the FIFO cost
                // recorded for the DtlKey.
                if (r.RowState == DataRowState.Added)
                {
                    cost = utdCosting.GetNewUTDCost(costHelper, qty, false);
                }
                else if (r.RowState == DataRowState.Modified || r.RowState == DataRowState.Unchanged)
                {
                    FIFOCost fifoCost = StockCosting.Create(myCommand.myDBSetting).GetFIFOCostForDtlKey(Convert.ToInt64(r["DtlKey"]));
                    cost = utdCosting.GetEditUTDCost(costHelper, Convert.ToDecimal(r["Qty", DataRowVersion.Original]), qty, Convert.ToDecimal(r["ItemCost", DataRowVersion.Original]), fifoCost, false);
                }

                if (cost != null)
                {
                    // The unit cost is the computed total cost with its sign reversed, divided by
                    // qty; TotalCost -50 for qty 10 gives ItemCost 5. EndEdit commits the row.
                    decimal newTotalCost = cost.TotalCost;
                    r["ItemCost"] = -newTotalCost / qty;
                    r.EndEdit();
                }
            }
        }

        private void mydtDetail_ColumnChanging(object sender, DataColumnChangeEventArgs e)
        {
            // Returns at once while the ColumnChanging counter is set, which lets internal code
            // write the guarded columns.
            if (IsColumnChangingEventDisabled()) return;

            // Item code changes on lines that have a DtlKey are confirmed through
            // DetailItemCodeChangedEvent: true deletes the line's serial rows, and false restores
            // the old code. Lines added by a master BOM reload skip the check.
            if (String.Compare(e.Column.ColumnName, "ItemCode", true) == 0)
            {
                if (myIsAddingNewDetail)
                {
                    return;
                }

                if (e.Row["DtlKey"].ToString().Trim().Length == 0)
                {
                    //this is a new detail which has not comitted to DB.  
                    //when ItemCode is changed, since it is not loaded from DB, it will not be recorded in undo deletion table, and
                    //CM does not support cascade commit on undo deleted sub-child, so, we need to bypass this.
                    return;
                }

                if (this.DetailItemCodeChangedEvent != null)
                {
                    if (this.DetailItemCodeChangedEvent.Invoke(Convert.ToInt64(e.Row["DtlKey"]), e.ProposedValue.ToString()))
                    {
                        DataRow[] rows = mySerialNoTable.Select("DtlKey = " + e.Row["DtlKey"].ToString());
                        foreach (DataRow row in rows)
                        {
                            row.Delete();
                        }

                    }
                    else
                    {
                        e.ProposedValue = e.Row["ItemCode"];
                    }
                }
            }
            else if (Convert.TextToBoolean(e.Row["IsBomItem"]))
            {
                if (String.Compare(e.Column.ColumnName, "ItemCost", true) == 0 || String.Compare(e.Column.ColumnName, "SubTotalCost", true) == 0)
                {
                    e.ProposedValue = e.Row[e.Column.ColumnName];
                }
            }
        }
        #endregion

        /// <summary>
        /// Seq of the last current line in Seq order, or 0 when there is none.
        /// </summary>
        protected int GetLastDetailSeq()
        {
            DataRow[] drList = this.GetValidDetailRows();
            if (drList.Length == 0)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(drList[drList.Length - 1]["Seq"]);
            }
        }

        #region IStockAssemblyOrder Members

        /// <summary>
        /// The properties below map master row columns. Text flags go through TextToBoolean and
        /// BooleanToText, and nulls through the DB wrapper types.
        /// </summary>
        public long DocKey { get { return Convert.ToInt64(myRow["DocKey"]); } }
        public long FromAsmOrderDocKey { get { return Convert.ToInt64(myRow["FromAsmOrderDocKey"]); } }
        public DBString DocNo { get { return Convert.ToDBString(myRow["DocNo"]); } set { myRow["DocNo"] = Convert.ToDBObject(value); } }
        public bool IsMultilevel { get { return Convert.TextToBoolean(myRow["IsMultilevel"]); } set { myRow["IsMultilevel"] = Convert.BooleanToText(value); } }
        public DBDateTime DocDate
        {
            get
            {
                return Convert.ToDBDateTime(myRow["DocDate"]);
            }
            set
            {
                if (value.HasValue)
                {
                    // Only the date part is stored, so any time is discarded.
                    myRow["DocDate"] = Convert.ToDBObject(((DateTime)value).Date);
                }
                else
                {
                    myRow["DocDate"] = System.DBNull.Value;
                }
            }
        }
        public DBString Description { get { return Convert.ToDBString(myRow["Description"]); } set { myRow["Description"] = Convert.ToDBObject(value); } }
        public DBString ItemCode { get { return Convert.ToDBString(myRow["ItemCode"]); } set { myRow["ItemCode"] = Convert.ToDBObject(value); } }
        public DBString Location { get { return Convert.ToDBString(myRow["Location"]); } set { myRow["Location"] = Convert.ToDBObject(value); } }
        public DBString BatchNo { get { return Convert.ToDBString(myRow["BatchNo"]); } set { myRow["BatchNo"] = Convert.ToDBObject(value); } }
        public DBString ProjNo { get { return Convert.ToDBString(myRow["ProjNo"]); } set { myRow["ProjNo"] = Convert.ToDBObject(value); } }
        public DBString DeptNo { get { return Convert.ToDBString(myRow["DeptNo"]); } set { myRow["DeptNo"] = Convert.ToDBObject(value); } }
        /// <summary>
        /// Qty and AssemblyCost are rounded to quantity and cost precision when set. Total and
        /// NetTotal are read-only and kept up to date by UpdateSubTotal and the master handler.
        /// </summary>
        public DBDecimal Qty { get { return Convert.ToDBDecimal(myRow["Qty"]); } set { myRow["Qty"] = myCommand.DecimalSetting.RoundToQuantityDBObject(value); } }
        public DBDecimal Total { get { return Convert.ToDBDecimal(myRow["Total"]); } }
        public DBDecimal AssemblyCost { get { return Convert.ToDBDecimal(myRow["AssemblyCost"]); } set { myRow["AssemblyCost"] = myCommand.DecimalSetting.RoundToCostDBObject(value); } }
        public DBDecimal NetTotal { get { return Convert.ToDBDecimal(myRow["NetTotal"]); } }
        public DBString Note
        {
            get
            {
                return Convert.ToDBString(myRow["Note"]);
            }
            set
            {
                if (value.HasValue)
                {
                    // Non-empty notes are stored as Arial rich text.
                    myRow["Note"] = Misc.Rtf.ToArialRichText(value.ToString());
                }
                else
                {
                    myRow["Note"] = Convert.ToDBObject(value);
                }
            }
        }
        public DBString Remark1 { get { return Convert.ToDBString(myRow["Remark1"]); } set { myRow["Remark1"] = Convert.ToDBObject(value); } }
        public DBString Remark2 { get { return Convert.ToDBString(myRow["Remark2"]); } set { myRow["Remark2"] = Convert.ToDBObject(value); } }
        public DBString Remark3 { get { return Convert.ToDBString(myRow["Remark3"]); } set { myRow["Remark3"] = Convert.ToDBObject(value); } }
        public DBString Remark4 { get { return Convert.ToDBString(myRow["Remark4"]); } set { myRow["Remark4"] = Convert.ToDBObject(value); } }
        public Int16 PrintCount { get { return Convert.ToInt16(myRow["PrintCount"]); } }
        public bool Cancelled { get { return Convert.TextToBoolean(myRow["Cancelled"]); } }
        public DBDateTime LastModified { get { return Convert.ToDBDateTime(myRow["LastModified"]); } }
        public DBString LastModifiedUserID { get { return Convert.ToDBString(myRow["LastModifiedUserID"]); } }
        public DBDateTime CreatedTimeStamp { get { return Convert.ToDBDateTime(myRow["CreatedTimeStamp"]); } }
        public DBString CreatedUserID { get { return Convert.ToDBString(myRow["CreatedUserID"]); } }
        public DBString RefDocNo { get { return Convert.ToDBString(myRow["RefDocNo"]); } set { myRow["RefDocNo"] = Convert.ToDBObject(value); } }
        public bool CanSync { get { return Convert.TextToBoolean(myRow["CanSync"]); } set { myRow["CanSync"] = Convert.BooleanToText(value); } }

        public DBString ExternalLinkText { get { return Convert.ToDBString(myRow["ExternalLink"]); } set { myRow["ExternalLink"] = Convert.ToDBObject(value); } }
        /// <summary>
        /// Each call returns a new wrapper over the ExternalLink column of the master row.
        /// </summary>
        public ExternalLink ExternalLink { get { return new ExternalLink(myRow,"ExternalLink"); } }

        /// <summary>
        /// Hold a list of master Serial Number List, for inventory control checking checking purpose, user should not modify this record.
        /// </summary>
        public DBString SerialNoList { get { return (DBString)myRow["SerialNoList"].ToString(); } set { myRow["SerialNoList"] = Convert.ToDBObject(value); } }

        #endregion
    }
}
