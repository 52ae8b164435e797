/*
 * Keeps one stock adjustment in a DataSet whose Master table holds a single header row, with
 * detail lines in Detail and serial-number counts in SerialNoTrans, and tracks a View/Edit/New
 * action that gates saving, cancelling, importing and line editing. Handlers on the Detail table
 * keep derived values in step: an item code, UOM, location, batch or quantity change recomputes
 * the unit cost and the line SubTotal, and a SubTotal write recomputes the master Total. Each
 * change is also forwarded to a script object. Save runs login, transaction-count, fiscal-date,
 * serial-number and location checks, stamps the audit fields when something changed, and passes
 * the document to the command's SaveData. Other members convert the document to and from XML and
 * tab-delimited text, and a counter lets callers suppress the column-changed handlers during their
 * own writes.
 */
#region Using Directives

using System;

using System.Data;
using System.Collections;
using System.Text;

using System.Xml.Schema;
using System.IO;

using CYDETOR;

using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.SerialNumber2;
using CYDETOR.TelroNex.Controls;

using System.Windows.Forms;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Data;

using CYDETOR.Misc;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;
using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Settings;


#endregion

namespace CYDETOR.TelroNex.Stock.StockAdjustment
{
    /// <summary>
    /// The constructor is internal, so instances are built inside this assembly around a DataSet
    /// that already has Master, Detail and SerialNoTrans tables and at least one Master row. The
    /// caller owns the DataSet; PrepareForDispose unhooks this object from it and empties its
    /// tables.
    /// </summary>
    [Serializable]
    public class StockAdjustment : IImportExport
    {   
        /// <summary>
        /// Internal so that the assembly's command code can read and write the tables directly.
        /// Cancel rolls this whole set back, and ExportAsXml serialises all of it.
        /// </summary>
        internal System.Data.DataSet myDataSet;
        /// <summary>
        /// The current mode. Save and Cancel always leave it at View, Edit moves it from View to
        /// Edit, and View blocks Save, Cancel, imports, AddDetail, InsertDetailBefore, EditDetail,
        /// DeleteDetail and ClearDetails.
        /// </summary>
        private StockAdjustmentAction myAction;
        /// <summary>
        /// The header row, taken from Master.Rows[0] once in the constructor. Every master
        /// property, the audit stamping in Save and the Total written by UpdateSubTotal go through
        /// this row, so replacing Master's rows afterwards would leave it pointing at a stale row.
        /// </summary>
        private DataRow myRow;
        /// <summary>
        /// Serial-number rows keyed by DtlKey, each with a Count column. GetSerialNumberCount sums
        /// them. ColumnChanging deletes a line's rows when its item code changes or its quantity
        /// changes sign, and ClearDetails deletes them all.
        /// </summary>
        private DataTable mySerialNoTable;
        /// <summary>
        /// PrepareForDispose sets this to null, and after that any member that reaches through it
        /// (Save, Delete, Edit, costing, imports and exports) can no longer be called.
        /// </summary>
        private StockAdjustmentCommand myCommand;

        private DataTable myMasterTable;
        private DataTable myDetailTable;

        /// <summary>
        /// When true, an item code change also copies Description, FurtherDescription (as Arial
        /// rich text) and UOM from the loaded item. When false, only the code, batch, location and
        /// unit cost are touched.
        /// </summary>
        private bool myEnableAutoLoadItemDetail = false;

        /// <summary>
        /// Written only through the DocNoFormatName setter, which raises SetDocNoFormatEvent before
        /// storing the value.
        /// </summary>
        private string myDocNoFormatName;

        /// <summary>
        /// Created for the "ADJ" key. It receives OnMasterColumnChanged, OnDetailColumnChanged,
        /// OnNewDetail, OnDetailDeleting and OnDetailDeleted calls from the table handlers.
        /// </summary>
        internal ScriptObject myScriptObject;

        /// <summary>
        /// An opaque slot for callers; nothing in this class reads it.
        /// </summary>
        private object myUserData;
        /// <summary>
        /// When true and the action is not New, Save leaves LastModified and LastModifiedUserID as
        /// they were loaded, but still bumps LastUpdate.
        /// </summary>
        private bool myKeepLastModifiedInfo = false;

        /// <summary>
        /// Nesting depth of DisableColumnChanged calls. The master and detail ColumnChanged
        /// handlers return at once while it is above zero. The ColumnChanging handler ignores it,
        /// so confirmations and serial-number deletions still happen.
        /// </summary>
        private int myDisableColumnChangedCounter;

        /// <summary>
        /// Raised from ColumnChanging with the line's DtlKey and the proposed code. True deletes
        /// that line's serial rows; false puts the old code back as the proposed value.
        /// </summary>
        public event ConfirmChangingItemCodeEventHandler ConfirmChangingItemCodeEvent;
        /// <summary>
        /// Raised from ColumnChanging when a proposed Qty falls on the other side of zero from the
        /// current one. True deletes the line's serial rows; false restores the old quantity.
        /// </summary>
        public event ConfirmChangingItemCodeEventHandler ValueChangedEvent;
        /// <summary>
        /// Raised by Save when SerialNumberHelper reports a mismatch table. Returning false aborts
        /// the save with AbortException; with no subscriber, the mismatch does not stop the save.
        /// </summary>
        public event ConfirmSerialNumberQuantityNotMatchEventHandler ConfirmSerialNumberQuantityNotMatchEvent;
        /// <summary>
        /// Raised with a line's DtlKey when a UOM or Qty change leaves its serial-number total
        /// different from the base-unit quantity, so a UI can collect the missing numbers.
        /// </summary>
        public event ShowSerialNumberEntryFormEventHandler ShowSerialNumberEntryFormEvent;
        /// <summary>
        /// Raised by the DocNoFormatName setter with the new name while the getter still returns
        /// the old one.
        /// </summary>
        public event SetDocNoFormatEventHandler SetDocNoFormatEvent;

        #region Constructor
        /// <summary>
        /// Hooks the table handlers and fetches the settings objects for the command's DBSetting.
        /// Master.Rows[0] must exist, or the constructor throws before any handler is attached.
        /// </summary>
        internal StockAdjustment(StockAdjustmentCommand command, DataSet aDataSet, StockAdjustmentAction action)
        {
            this.myCommand = command;
            this.myDataSet = aDataSet;
            this.myAction = action;

            // The same "ADJ" key is used for the master UDF lookups in the import and export code.
            this.myScriptObject = ScriptManager.CreateObject(command.DBSetting, "ADJ");

            this.myMasterTable = this.myDataSet.Tables["Master"];
            this.myDetailTable = this.myDataSet.Tables["Detail"];
            this.mySerialNoTable = this.myDataSet.Tables["SerialNoTrans"];

            // A document is exactly one master row; only the first row is ever used.
            this.myRow = this.myMasterTable.Rows[0];
            
            // Each subscription here has a matching removal in PrepareForDispose. A handler added
            // here without a removal there would keep this object attached to the tables.
            this.myMasterTable.ColumnChanged += new DataColumnChangeEventHandler(this.myMasterTable_ColumnChanged);

            this.myDetailTable.RowChanged += new DataRowChangeEventHandler(myDetailTable_RowChanged);
            this.myDetailTable.ColumnChanged += new DataColumnChangeEventHandler(this.myDetailTable_ColumnChanged);
            this.myDetailTable.RowDeleting += new DataRowChangeEventHandler(this.myDetailTable_RowDeleting);
            this.myDetailTable.RowDeleted += new DataRowChangeEventHandler(this.myDetailTable_RowDeleted);
            this.myDetailTable.ColumnChanging += new DataColumnChangeEventHandler(this.myDetailTable_ColumnChanging);

            // The handlers use these settings for rounding, formatting, default project,
            // department and location, and for the login check.
            this.myDecimalSetting = DecimalSetting.GetOrCreate(command.DBSetting);
            this.myGeneralSetting = GeneralSetting.GetOrCreate(command.DBSetting);
            this.myUserAuthentication = UserAuthentication.GetOrCreate(command.DBSetting);
        }
        #endregion

        #region CanCopyMasterField
        /// <summary>
        /// A case-insensitive blocklist for importing a whole document. Identity, numbering, date,
        /// total, print and cancel state, audit, sync and Guid fields stay as they are in the
        /// target. For example, "docno" gives false and "Description" gives true.
        /// </summary>
        public static bool CanCopyMasterField(string columnName)
        {
            string[] noCopyFieldList = {"DocKey", "DocNo", "DocDate", "Total"
                                           , "PrintCount", "Cancelled"
                                           , "LastModified", "LastModifiedUserID"
                                           , "CreatedTimeStamp", "CreatedUserID"
                                           , "LastUpdate", "CanSync", "Guid"};

            foreach (string forField in noCopyFieldList)
            {
                // The true argument makes the comparison ignore case, so a source column named
                // "DOCKEY" is still blocked.
                if (String.Compare(forField, columnName, true) == 0)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Keeps the target's keys and line order: AddDetail supplies DtlKey, DocKey and Seq for
        /// each imported line, and a Guid is generated when the column exists.
        /// </summary>
        public static bool CanCopyDetailField(string columnName)
        {
            string[] noCopyFieldList = {"DtlKey", "DocKey", "Seq", "Guid"};

            foreach (string forField in noCopyFieldList)
            {
                if (String.Compare(forField, columnName, true) == 0)
                    return false;
            }

            return true;
        }
        #endregion

        #region Properties

        protected UserAuthentication myUserAuthentication;
        /// <summary>
        /// Used for CheckHasLogined in Save, LoginUserID for the audit stamps, DefaultProject and
        /// DefaultDepartment for new lines, and MainLocation as the fallback line location.
        /// </summary>
        public UserAuthentication UserAuthentication
        {
            get { return this.myUserAuthentication; }
        }

        protected GeneralSetting myGeneralSetting;
        public GeneralSetting GeneralSetting
        {
            get
            {
                return this.myGeneralSetting;
            }
        }

        protected DecimalSetting myDecimalSetting;
        public DecimalSetting DecimalSetting
        {
            get
            {
                return this.myDecimalSetting;
            }
        }

        /// <summary>
        /// Caller-owned data carried with the document and not used here.
        /// </summary>
        public object UserData
        {
            get
            {
                return this.myUserData;
            }
            set
            {
                this.myUserData = value;
            }
        }

        public ScriptObject ScriptObject
        {
            get
            {
                return myScriptObject;
            }
        }

        /// <summary>
        /// Because the event fires before assignment, handlers that read this property during the
        /// event still see the previous format name.
        /// </summary>
        public string DocNoFormatName
        {
            get
            {
                return this.myDocNoFormatName;
            }
            set
            {
                if (this.SetDocNoFormatEvent != null)
                    this.SetDocNoFormatEvent(value);

                this.myDocNoFormatName = value;
            }
        }

        /// <summary>
        /// Read only by the ItemCode branch of the detail ColumnChanged handler.
        /// </summary>
        public bool EnableAutoLoadItemDetail
        {
            get { return this.myEnableAutoLoadItemDetail; }
            set { this.myEnableAutoLoadItemDetail = value; }
        }

        public StockAdjustmentCommand Command
        {
            get { return myCommand; }
        }

        public System.Data.DataSet StockAdjustmentDataSet
        {
            get { return myDataSet; }
        }

        public DataTable DataTableMaster
        {
            get { return myMasterTable; }
        }

        public DataTable DataTableDetail
        {
            get { return myDetailTable; }
        }

        public DataTable DataTableSerialNo
        {
            get { return mySerialNoTable; }
        }

        /// <summary>
        /// Builds a fresh array of current lines on every read, so loops should call
        /// GetValidDetailRows once instead of reading this repeatedly.
        /// </summary>
        public int DetailCount
        {
            get { return GetValidDetailRows().Length; }
        }

        /// <summary>
        /// CurrentRows excludes deleted lines, and the result is ordered by Seq, so every
        /// index-based member uses positions in Seq order. For example, Seq 10, 20 and 30 with 20
        /// deleted give two rows, and index 1 is the Seq 30 line.
        /// </summary>
        public DataRow[] GetValidDetailRows()
        {
            return myDetailTable.Select("", "Seq", DataViewRowState.CurrentRows);
        }

        /// <summary>
        /// Adds up the Count column of the serial rows for one line; the single-argument Select
        /// skips deleted rows. Two rows with Count 3 and 2 give 5, and a line with no serial rows
        /// gives 0.
        /// </summary>
        public long GetSerialNumberCount(long dtlKey)
        {
            long count = 0;
            // The key is concatenated into a filter expression, which works because it is a long.
            foreach (DataRow row in this.mySerialNoTable.Select("DtlKey = " + dtlKey.ToString()))
            {
                count += CYDETOR.Data.Convert.ToInt64(row["Count"]);
            }
            return count;
        }

        public StockAdjustmentAction Action
        {
            get
            {
                return this.myAction;
            }
        }

        /// <summary>
        /// Read only by Save, together with myAction.
        /// </summary>
        public bool KeepLastModifiedInfo
        {
            get { return this.myKeepLastModifiedInfo; }
            set { this.myKeepLastModifiedInfo = value; }
        }
        #endregion

        #region Command
        /// <summary>
        /// Passes this document and the reason to the command without any action or login check.
        /// </summary>
        public void SaveToTempDocument(string saveReason)
        {
            this.myCommand.SaveToTempDocument(this, saveReason);
        }

        /// <summary>
        /// Forwards to Save(); the userID argument takes no part in the save.
        /// </summary>
        [Obsolete("The userID parameter will be ignored.")]
        public void Save(string userID)
        {
            this.Save();
        }

        /// <summary>
        /// The checks run in a fixed order before anything is written: mode, login, transaction
        /// count, fiscal date, serial numbers, then missing locations. A failure at any step throws
        /// with the row still unstamped and the action unchanged.
        /// </summary>
        public void Save()
        {
            if (this.myAction == StockAdjustmentAction.View)
                throw new Exception(Localizer.GetString(StockAdjustmentStringId.ErrorMessage_CannotSave));

            this.myUserAuthentication.CheckHasLogined();

            TransactionControl.CheckTransactionCount(this.myCommand.DBSetting);

            // DocDate is cast to DateTime here, so the document needs a date before it can be
            // saved.
            this.myCommand.myFiscalYear.CheckTransactionDate((DateTime)this.DocDate, "StockAdjustment", this.myCommand.DBSetting);
            
            // Can throw AbortException when a subscriber declines the serial-number mismatch.
            CheckSerialNumberQuantityNotMatch();

            // Change detection starts from the header row state and then scans the lines. Once a
            // change is found, the loop still runs to the end so that every line gets the location
            // check.
            bool hadChange = (this.myRow.RowState != DataRowState.Unchanged);
            foreach (DataRow row in this.GetValidDetailRows())
            {
                if (!hadChange && row.RowState != DataRowState.Unchanged)
                    hadChange = true;

                // Every current line with an item code needs a Location, whether or not that line
                // changed. Lines without an item code are exempt.
                if (row["ItemCode"].ToString().Length > 0 && row["Location"] == DBNull.Value)
                    throw new NullLocationException();
            }
            // Deleted lines are not in GetValidDetailRows, so they are checked separately;
            // removing lines alone is enough to count as a change.
            if (!hadChange && myDetailTable.Select("", "Seq", DataViewRowState.Deleted).Length > 0)
                hadChange = true;

            // When nothing changed, nothing is stamped and SaveData is not called, but the action
            // still drops to View below.
            if (hadChange)
            {
                // A New document is always stamped, even when KeepLastModifiedInfo is set.
                if (!this.myKeepLastModifiedInfo || this.myAction == CYDETOR.TelroNex.Stock.StockAdjustment.StockAdjustmentAction.New)
                {
                    this.myRow["LastModifiedUserID"] = this.myUserAuthentication.LoginUserID;
                    this.myRow["LastModified"] = DateTime.Now;
                }
                
                // A first save gets its creation time from LastModified. If KeepLastModifiedInfo
                // kept the loaded value, that loaded value is what gets copied.
                if (CYDETOR.Data.Convert.ToDateTime(this.myRow["CreatedTimeStamp"]) == DateTime.MinValue)
                    this.myRow["CreatedTimeStamp"] = this.myRow["LastModified"];

                // An empty creator is filled from LastModifiedUserID, which may itself be the
                // kept, loaded value.
                if (this.myRow["CreatedUserID"].ToString().Length == 0)
                    this.myRow["CreatedUserID"] = this.myRow["LastModifiedUserID"];

                // A counter that goes up once per save that has changes; for example, 4 becomes 5.
                this.myRow["LastUpdate"] = CYDETOR.Data.Convert.ToInt32(this.myRow["LastUpdate"]) + 1;

                // Commits any pending edit on the header row before the command reads the DataSet.
                this.myRow.EndEdit();

                this.myCommand.SaveData(this);
            }

            // Reached after a successful save or when there was nothing to save; an exception
            // above skips it and leaves the mode as it was.
            this.myAction = StockAdjustmentAction.View;
        }

        /// <summary>
        /// A null table from the helper means quantities and serial counts agree; only a non-null
        /// table and a subscriber returning false stop the save.
        /// </summary>
        private void CheckSerialNumberQuantityNotMatch()
        {
            DataTable serialNumberNotMatchTable = SerialNumberHelper.GetSerialNumberNotMatchTable(myCommand.DBSetting, myDetailTable, mySerialNoTable);
            if (serialNumberNotMatchTable != null)
            {
                if (ConfirmSerialNumberQuantityNotMatchEvent != null)
                {
                    if (!ConfirmSerialNumberQuantityNotMatchEvent(myCommand.DBSetting, serialNumberNotMatchTable))
                        throw new AbortException();
                }
            }
        }

        /// <summary>
        /// RejectChanges reverts every table in the set to its last accepted state: added lines and
        /// serial rows disappear, and deleted ones come back. Nothing is reloaded from the
        /// database.
        /// </summary>
        public void Cancel()
        {
            if (this.myAction == StockAdjustmentAction.View)
                throw new Exception(Localizer.GetString(StockAdjustmentStringId.ErrorMessage_CannotCancel));

            this.myDataSet.RejectChanges();
            this.myAction = StockAdjustmentAction.View;
        }

        /// <summary>
        /// The fiscal-year check runs against the current DocDate before the mode changes, so a
        /// document dated in a closed period stays in View.
        /// </summary>
        public void Edit()
        {
            if (myAction == StockAdjustmentAction.View)
            {
                this.myCommand.myFiscalYear.CheckTransactionDate((DateTime)this.DocDate, "StockAdjustment", this.myCommand.DBSetting);
                myAction = StockAdjustmentAction.Edit;
            }
            else
                throw new InvalidOperationException("Cannot edit the document which is in Edit/New mode.");
        }

        /// <summary>
        /// Allowed only in View, so the edit must be saved or cancelled first. The command deletes
        /// by DocKey; this object's tables are left as they are.
        /// </summary>
        public void Delete()
        {
            if (this.myAction == StockAdjustmentAction.View)
                this.myCommand.Delete(this.DocKey);
            else
                throw new InvalidOperationException("Cannot delete the document which is in Edit/New mode.");
        }

        /// <summary>
        /// Voids by going through Edit and Save, so the fiscal-date check and the save checks all
        /// apply. Because Save stamps the audit fields, the void shows as the latest modification.
        /// </summary>
        public void CancelDocument(string userID)
        {
            if (this.myAction == StockAdjustmentAction.View)
            {
                this.Edit();
                this.myRow["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(true);
                this.Save(userID);
            }
            else
                throw new InvalidOperationException("Cannot void the document which is in Edit/New mode.");
        }

        /// <summary>
        /// Mirrors CancelDocument with the flag set to false, with the same checks and stamping.
        /// </summary>
        public void UncancelDocument(string userID)
        {
            if (this.myAction == StockAdjustmentAction.View)
            {
                this.Edit();
                this.myRow["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(false);
                this.Save(userID);
            }
            else
                throw new InvalidOperationException("Cannot un-void the document which is in Edit/New mode.");
        }

        /// <summary>
        /// Writes the schema with the data, so ImportFromXml's Auto read mode can rebuild the
        /// column types and the table order.
        /// </summary>
        public string ExportAsXml()
        {
            StringWriter stringWriter = new StringWriter();
            this.myDataSet.WriteXml(stringWriter, System.Data.XmlWriteMode.WriteSchema);
            return stringWriter.ToString();
        }

        /// <summary>
        /// Parses into a new DataSet and passes it on. ImportFromDataSet only applies it when the
        /// first table read is named Master.
        /// </summary>
        public void ImportFromXml(string xmlString, bool wholeDocument)
        {
            DataSet anotherDataSet = new DataSet();
            StringReader reader = new StringReader(xmlString);
            anotherDataSet.ReadXml(reader, System.Data.XmlReadMode.Auto);

            ImportFromDataSet(anotherDataSet, wholeDocument);
        }

        /// <summary>
        /// Copies into this document rather than replacing it. The header is overwritten field by
        /// field only when wholeDocument is true, and source lines are always appended after the
        /// existing lines. A source whose first table is not Master is silently ignored, and the
        /// second table is treated as the detail table whatever its name.
        /// </summary>
        public void ImportFromDataSet(System.Data.DataSet newDataSet, bool wholeDocument)
        {
            if (this.myAction == StockAdjustmentAction.View)
                throw new Exception(Localizer.GetString(StockAdjustmentStringId.ErrorMessage_CannotImport));

            if (newDataSet.Tables.Count > 0 && newDataSet.Tables[0].TableName == "Master")
            {
                if (wholeDocument)
                {
                    // Paired with EndLoadData in finally, so the table leaves load mode even if a
                    // copy throws.
                    this.myMasterTable.BeginLoadData();
                    try
                    {
                        DataTable masterTable = newDataSet.Tables[0];
                        // Only the first source master row is used; an empty source master changes
                        // nothing.
                        if (masterTable.Rows.Count > 0)
                        {
                            DataRow masterRow = masterTable.Rows[0];
                            foreach (DataColumn col in masterTable.Columns)
                            {
                                // Blocked fields are skipped, and source columns the target lacks
                                // are dropped because IndexOf returns -1.
                                if (CanCopyMasterField(col.ColumnName))
                                {
                                    int index = this.myMasterTable.Columns.IndexOf(col.ColumnName);
                                    if (index >= 0)
                                        this.myRow[index] = masterRow[col];
                                }
                            }
                        }
                    }
                    finally
                    {
                        this.myMasterTable.EndLoadData();
                    }
                }

                if (newDataSet.Tables.Count > 1)
                {
                    DataTable detailTable = newDataSet.Tables[1];
                    // Sorting by Seq when the source has it keeps the source's line order; without
                    // Seq the lines come in their stored order.
                    DataView detailView = new DataView(detailTable);
                    if (detailTable.Columns.IndexOf("Seq") >= 0)
                        detailView.Sort = "Seq";

                    this.myDetailTable.BeginLoadData();
                    try
                    {
                        for (int i = 0; i < detailView.Count; i++)
                        {
                            DataRowView detailRowView = detailView[i];
                            
                            // A target line is created at the first copyable source column that
                            // also exists in the target, so a source row sharing no columns adds
                            // no line.
                            DataRow detailRow = null;
                            foreach (DataColumn col in detailTable.Columns)
                            {
                                if (CanCopyDetailField(col.ColumnName))
                                {
                                    // Writing ItemCode runs the ColumnChanged handler, which can
                                    // reset UOM (when auto-load is on) and Location and recompute
                                    // the cost. Writing the source UOM and Qty again when the
                                    // Location column comes up puts the source values back. This
                                    // only helps when Location comes after ItemCode in the source
                                    // column order.
                                    if (col.ColumnName == "Location" && detailRow != null)
                                    {
                                        if (detailRowView.DataView.Table.Columns.Contains("UOM"))
                                            detailRow["UOM"] = detailRowView["UOM"];
                                        detailRow["Qty"] = detailRowView["Qty"];
                                    }

                                    int index = this.myDetailTable.Columns.IndexOf(col.ColumnName);
                                    if (index >= 0)
                                    {                                        
                                        if (detailRow == null)
                                            detailRow = this.AddDetail().Row;

                                        detailRow[index] = detailRowView[col.ColumnName];                                        
                                    }
                                }
                            }
                        }
                    }
                    finally
                    {
                        this.myDetailTable.EndLoadData();
                    }
                }
                
            }
        }

        /// <summary>
        /// Expects name and value rows for the header, then a row whose first cell is "ItemCode"
        /// naming the detail columns, then one row per line. A table with fewer than two columns
        /// returns false without changes. The result is true if any header field or line cell was
        /// applied.
        /// </summary>
        public bool ImportFromTabDelimitedText(string tabText, bool wholeDocument)
        {
            DataTable tempTable = StringHelper.TabDelimittedTextToDataTable(tabText);
            if (tempTable.Columns.Count < 2)
                return false;                

            bool hadApply = false;
            DataTable headerTable = this.myDataSet.Tables["Master"];
            DataTable detailTable = this.myDataSet.Tables["Detail"];
            DataRow masterRow = headerTable.Rows[0];

            for (int i = 0; i < tempTable.Rows.Count; i++)
            {
                DataRow theRow = tempTable.Rows[i];
                // With wholeDocument, every row up to and including the ItemCode header row is
                // offered to the master import, which ignores names that are not master columns.
                if (wholeDocument)
                    hadApply = ImportToMasterTable(hadApply, masterRow, theRow, i);

                // Invariant, case-insensitive matching, so "itemcode" or "ITEMCODE" also starts
                // the detail section.
                if (String.Compare(theRow[0].ToString(), "ItemCode", true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                {
                    DataRow columnDataRow = theRow;
                    // Each remaining row is passed to ImportToDetailTable, which adds a line
                    // before looking at the cells, so a row of empty cells still adds a blank
                    // line.
                    for (int di = i + 1; di < tempTable.Rows.Count; di++)
                    {
                        hadApply = ImportToDetailTable(tempTable, hadApply, di, columnDataRow);
                    }
                    // Stops the outer loop so detail rows are never read as header fields.
                    break;
                }
            }

            return hadApply;
        }

        /// <summary>
        /// Column 0 holds the field name and column 1 its value; a row with an empty value is
        /// skipped. The return value is true if it was already true or if this row set a field.
        /// </summary>
        private bool ImportToMasterTable(bool hadApply, DataRow masterRow, DataRow row, int currentRowIndex)
        {
            if (row[1].ToString().Length > 0)
            {
                // Fixed text fields of the header. The type tables are rebuilt on every call, one
                // row at a time, so the UDF lookup also repeats per row.
                Hashtable stringFields = new Hashtable();
                stringFields.Add("docno", null);
                stringFields.Add("description", null);
                stringFields.Add("refdocno", null);
                stringFields.Add("remark1", null);
                stringFields.Add("remark2", null);
                stringFields.Add("remark3", null);
                stringFields.Add("remark4", null);

                Hashtable numberFields = new Hashtable();
                Hashtable intFields = new Hashtable();
                Hashtable boolFields = new Hashtable();
                Hashtable dateFields = new Hashtable();

                // Each master UDF is sorted into a type table by its lower-cased name. Types not
                // listed here, such as Memo and Rtf, land in no table and so are not imported into
                // the header.
                UDFUtil udfUtil = new UDFUtil(this.myCommand.myDBSetting);
                UDFColumn[] udfColumns = udfUtil.GetUDF("ADJ");
                foreach (UDFColumn udfCol in udfColumns)
                {
                    if (udfCol.Type == UDFType.Bool)
                        boolFields.Add(udfCol.FieldName.ToLowerInvariant(), null);
                    else if (udfCol.Type == UDFType.Date)
                        dateFields.Add(udfCol.FieldName.ToLowerInvariant(), null);
                    else if (udfCol.Type == UDFType.Char || udfCol.Type == UDFType.LongString || udfCol.Type == UDFType.CompactString)
                        stringFields.Add(udfCol.FieldName.ToLowerInvariant(), null);
                    else if (udfCol.Type == UDFType.Decimal)
                        numberFields.Add(udfCol.FieldName.ToLowerInvariant(), null);
                    else if (udfCol.Type == UDFType.Int)
                        intFields.Add(udfCol.FieldName.ToLowerInvariant(), null);
                }

                bool hadApply2 = false;
                
                // Lower-casing still finds mixed-case columns such as "DocDate", because
                // DataColumnCollection name lookups ignore case when there is no exact match.
                string fieldName = row[0].ToString().ToLowerInvariant();

                // to allow "Date" as the excel column, map it to "DocDate"  
                if (fieldName == "date")
                    fieldName = "docdate";

                // Names that are not master columns are skipped, and so is any name found in none
                // of the type tables below.
                if (masterRow.Table.Columns.Contains(fieldName))
                {
                    // check from controlField
                    if (stringFields.ContainsKey(fieldName))
                    {
                        // MaxLength is -1 for unlimited columns. With MaxLength 20, a 25-character
                        // value keeps its first 20 characters.
                        int maxLength = masterRow.Table.Columns[fieldName].MaxLength;
                        if (maxLength > 0 && row[1].ToString().Length > maxLength)
                            masterRow[fieldName] = row[1].ToString().Substring(0, maxLength);
                        else
                            masterRow[fieldName] = row[1].ToString();

                        hadApply2 = true;
                    }
                    else if (dateFields.ContainsKey(fieldName))
                    {
                        try
                        {
                            // ConvertToDateTimeFormat returns DBNull.Value instead of throwing
                            // when neither pattern parses, so an unparseable value clears the
                            // field. The catch only covers a failure while assigning.
                            masterRow[fieldName] = ConvertToDateTimeFormat(row[1].ToString());
                        }
                        catch
                        {
                            throw new AppException(Localizer.GetString(StockAdjustmentStringId.ErrorMessage_InvalidDateFormat, fieldName, currentRowIndex));
                        }
                        hadApply2 = true;
                    }
                    else if (numberFields.ContainsKey(fieldName))
                    {
                        try
                        {
                            // A failed conversion becomes an AppException that names the field and
                            // the row index within the text table.
                            masterRow[fieldName] = CYDETOR.Data.Convert.ToDecimal(row[1]);
                        }
                        catch
                        {
                            throw new AppException(Localizer.GetString(StockAdjustmentStringId.ErrorMessage_InvalidNumberFormat, fieldName, currentRowIndex));
                        }
                        hadApply2 = true;
                    }
                    else if (intFields.ContainsKey(fieldName))
                    {
                        try
                        {
                            masterRow[fieldName] = CYDETOR.Data.Convert.ToInt32(row[1]);
                        }
                        catch
                        {
                            throw new AppException(Localizer.GetString(StockAdjustmentStringId.ErrorMessage_InvalidNumberFormat, fieldName, currentRowIndex));
                        }
                        hadApply2 = true;
                    }
                    else if (boolFields.ContainsKey(fieldName))
                    {
                        // Text is read as a boolean and stored in the table's own boolean text
                        // form.
                        masterRow[fieldName] = CYDETOR.Data.Convert.BooleanToText(CYDETOR.Data.Convert.TextToBoolean(row[1]));
                        hadApply2 = true;
                    }
                    else if (fieldName == "docdate")
                    {
                        try
                        {
                            Object newDateObject = ConvertToDateTimeFormat(row[1].ToString());
                            if (newDateObject != DBNull.Value)
                                this.DocDate = (System.DateTime)newDateObject;
                        }
                        catch
                        {
                            // The message names "Date", the label used by the export.
                            throw new AppException(Localizer.GetString(StockAdjustmentStringId.ErrorMessage_InvalidDateFormat, "Date", currentRowIndex));
                        }
                        hadApply2 = true;
                    }
                }

                if (hadApply2)
                    hadApply = true;
            }
            return hadApply;
        }

        /// <summary>
        /// Cell values are matched to detail columns through columnRow, the ItemCode header row, by
        /// column position. Only non-empty cells are applied, so the defaults from
        /// InternalAddDetail stay for every cell left blank.
        /// </summary>
        private bool ImportToDetailTable(DataTable tempTable, bool hadApply, int currentRowIndex, DataRow columnRow)
        {
            // The line is added before any cell is read. AddDetail throws in View mode, and it
            // gives the line a new DtlKey, the next Seq and the default project and department.
            StockAdjustmentDetail forDetailRow = this.AddDetail();
            DataRow detailRow = forDetailRow.Row;

            if (forDetailRow != null)
            {
                DataRow row = tempTable.Rows[currentRowIndex];
                Hashtable stringFields = new Hashtable();
                stringFields.Add("itemcode", null);
                stringFields.Add("description", null);
                stringFields.Add("uom", null);
                stringFields.Add("batchno", null);
                stringFields.Add("location", null);
                stringFields.Add("projno", null);
                stringFields.Add("deptno", null);
                stringFields.Add("serialnolist", null);

                // FurtherDescription and any Rtf UDF are converted to Arial rich text before they
                // are stored.
                Hashtable richArial = new Hashtable();
                richArial.Add("furtherdescription", null);

                Hashtable boolFields = new Hashtable();
                // PrintOut is the only fixed boolean column; boolean UDFs are added below.
                boolFields.Add("printout", null);

                Hashtable numberFields = new Hashtable();
                Hashtable intFields = new Hashtable();
                Hashtable dateFields = new Hashtable();
                Hashtable memoFields = new Hashtable();

                // Detail UDFs are looked up under the "ADJDTL" key on every line, one call per
                // imported row.
                UDFUtil udfUtil = new UDFUtil(this.myCommand.myDBSetting);
                UDFColumn[] udfColumns = udfUtil.GetUDF("ADJDTL");
                foreach (UDFColumn udfCol in udfColumns)
                {
                    if (udfCol.Type == UDFType.Bool)
                        boolFields.Add(udfCol.FieldName.ToLowerInvariant(), null);
                    else if (udfCol.Type == UDFType.Date)
                        dateFields.Add(udfCol.FieldName.ToLowerInvariant(), null);
                    else if (udfCol.Type == UDFType.Memo)
                        memoFields.Add(udfCol.FieldName.ToLowerInvariant(), null);
                    else if (udfCol.Type == UDFType.Rtf)
                        richArial.Add(udfCol.FieldName.ToLowerInvariant(), null);
                    else if (udfCol.Type == UDFType.Char || udfCol.Type == UDFType.LongString || udfCol.Type == UDFType.CompactString)
                        stringFields.Add(udfCol.FieldName.ToLowerInvariant(), null);
                    else if (udfCol.Type == UDFType.Decimal)
                        numberFields.Add(udfCol.FieldName.ToLowerInvariant(), null);
                    else if (udfCol.Type == UDFType.Int)
                        intFields.Add(udfCol.FieldName.ToLowerInvariant(), null);
                }

                // Cells are applied in column order. Because setting ItemCode triggers the handler
                // that sets Location and UnitCost, and setting Qty recomputes cost and SubTotal, a
                // later Location, UnitCost or SubTotal cell overrides what the handler just
                // computed.
                foreach (DataColumn forColumn in tempTable.Columns)
                {
                    if (row[forColumn].ToString().Length > 0)
                    {
                        bool hadApply2 = false;
                        // The header cell in the same column gives the field name; lower-casing
                        // relies on case-insensitive column lookup.
                        String fieldName = columnRow[forColumn].ToString().ToLowerInvariant();

                        if (detailRow.Table.Columns.Contains(fieldName))
                        {
                            // check from controlField
                            if (stringFields.ContainsKey(fieldName))
                            {
                                // The same truncation rule as the header import: a positive
                                // MaxLength cuts the value to that many characters.
                                int maxLength = detailRow.Table.Columns[fieldName].MaxLength;
                                if (maxLength > 0 && row[forColumn].ToString().Length > maxLength)
                                    detailRow[fieldName] = row[forColumn].ToString().Substring(0, maxLength);
                                else
                                    detailRow[fieldName] = row[forColumn].ToString();
                                
                                hadApply2 = true;
                            }
                            else if (memoFields.ContainsKey(fieldName))
                            {
                                detailRow[fieldName] = row[forColumn].ToString();
                                hadApply2 = true;
                            }
                            else if (richArial.ContainsKey(fieldName))
                            {
                                detailRow[fieldName] = Rtf.ToArialRichText(row[forColumn].ToString());
                                hadApply2 = true;
                            }
                            else if (dateFields.ContainsKey(fieldName))
                            {
                                try
                                {
                                    // An unparseable date becomes DBNull.Value rather than an
                                    // error.
                                    detailRow[fieldName] = ConvertToDateTimeFormat(row[forColumn].ToString());
                                }
                                catch
                                {
                                    throw new AppException(Localizer.GetString(StockAdjustmentStringId.ErrorMessage_InvalidDateFormat, fieldName, currentRowIndex));
                                }
                                hadApply2 = true;
                            }
                            else if (boolFields.ContainsKey(fieldName))
                            {
                                detailRow[fieldName] = CYDETOR.Data.Convert.BooleanToText(CYDETOR.Data.Convert.TextToBoolean(row[forColumn]));
                                hadApply2 = true;
                            }
                            else if (numberFields.ContainsKey(fieldName))
                            {
                                try
                                {
                                    detailRow[fieldName] = CYDETOR.Data.Convert.ToDecimal(row[forColumn]);
                                    hadApply2 = true;
                                }
                                catch
                                {
                                    throw new AppException(Localizer.GetString(StockAdjustmentStringId.ErrorMessage_InvalidNumberFormat, fieldName, currentRowIndex));
                                }
                            }
                            else if (intFields.ContainsKey(fieldName))
                            {
                                try
                                {
                                    detailRow[fieldName] = CYDETOR.Data.Convert.ToInt32(row[forColumn]);
                                    hadApply2 = true;
                                }
                                catch
                                {
                                    throw new AppException(Localizer.GetString(StockAdjustmentStringId.ErrorMessage_InvalidNumberFormat, fieldName, currentRowIndex));
                                }
                            }
                            else if (fieldName == "qty")
                            {
                                try
                                {
                                    // Writing Qty runs the ColumnChanged handler, which recomputes
                                    // the unit cost, checks the serial count and recalculates
                                    // SubTotal and the master Total.
                                    detailRow[fieldName] = this.myDecimalSetting.RoundQuantity(CYDETOR.Data.Convert.ToDecimal(row[forColumn]));
                                    hadApply2 = true;
                                }
                                catch
                                {
                                    throw new AppException(Localizer.GetString(StockAdjustmentStringId.ErrorMessage_InvalidNumberFormat, fieldName, currentRowIndex));
                                }
                            }
                            else if (fieldName == "unitcost")
                            {
                                try
                                {
                                    detailRow[fieldName] = this.myDecimalSetting.RoundCost(CYDETOR.Data.Convert.ToDecimal(row[forColumn]));
                                    hadApply2 = true;
                                }
                                catch
                                {
                                    throw new AppException(Localizer.GetString(StockAdjustmentStringId.ErrorMessage_InvalidNumberFormat, fieldName, currentRowIndex));
                                }
                            }
                            else if (fieldName == "subtotal")
                            {
                                try
                                {
                                    // SubTotal is written under its canonical name and rounded as
                                    // currency, and the write updates the master Total through the
                                    // handler.
                                    detailRow["Subtotal"] = this.myDecimalSetting.RoundCurrency(CYDETOR.Data.Convert.ToDecimal(row[forColumn]));
                                    hadApply2 = true;
                                }
                                catch
                                {
                                    throw new AppException(Localizer.GetString(StockAdjustmentStringId.ErrorMessage_InvalidNumberFormat, "SubTotal", currentRowIndex));
                                }
                            }
                        }

                        if (hadApply2)
                            hadApply = true;
                    }
                }
            }

            return hadApply;
        }

        /// <summary>
        /// Tries the configured ShortDateFormat first, then a month-first MM/dd/yyyy pattern, and
        /// returns DBNull.Value when both attempts throw. The format info starts from invariant
        /// defaults, so only the short date pattern comes from the settings.
        /// </summary>
        private object ConvertToDateTimeFormat(string dateTimeString)
        {
            System.Globalization.DateTimeFormatInfo cultureInfo = new System.Globalization.DateTimeFormatInfo();
            cultureInfo.ShortDatePattern = this.myCommand.GeneralSetting.ShortDateFormat;

            try
            {
                return System.Convert.ToDateTime(dateTimeString, cultureInfo);
            }
            catch
            {
                try
                {
                    cultureInfo.ShortDatePattern = "MM/dd/yyyy"; // set the user format back to default
                    return System.Convert.ToDateTime(dateTimeString, cultureInfo);
                }
                catch
                {
                    return DBNull.Value;
                }
            }
        }

        /// <summary>
        /// Writes a title line and a blank line, name-tab-value lines for the header and master
        /// UDFs, a detail header row starting with ItemCode, and one line per current detail line.
        /// It uses the same Date label and ItemCode-first header that ImportFromTabDelimitedText
        /// looks for.
        /// </summary>
        public string ExportAsTabDelimiterText()
        {
            string documentName = "Stock Adjustment";

            StringBuilder resultText = new StringBuilder();

            // The title uses the current OEM product name followed by the document name.
            resultText.AppendLine(String.Format("{0} {1}", CYDETOR.Application.OEM.GetCurrentOEM().ProductName, documentName));
            resultText.AppendLine();

            DataTable masterTable = this.myDataSet.Tables["Master"];
            DataTable detailTable = this.myDataSet.Tables["Detail"];
            DataRow masterRow = masterTable.Rows[0];

            resultText.AppendLine("DocNo" + "\t" + this.DocNo.ToString());
            // DocDate is cast to DateTime, so a document without a date cannot be exported.
            DateTime forDate = (DateTime)this.DocDate;
            resultText.AppendLine("Date" + "\t" + this.myCommand.GeneralSetting.FormatDate(forDate));
            resultText.AppendLine("Description" + "\t" + this.Description.ToString());
            resultText.AppendLine("RefDocNo" + "\t" + this.RefDocNo.ToString());
            resultText.AppendLine("Remark1" + "\t" + this.Remark1.ToString());
            resultText.AppendLine("Remark2" + "\t" + this.Remark2.ToString());
            resultText.AppendLine("Remark3" + "\t" + this.Remark3.ToString());
            resultText.AppendLine("Remark4" + "\t" + this.Remark4.ToString());

            UDFUtil udfUtil = new UDFUtil(this.myCommand.myDBSetting);
            foreach (UDFColumn udfCol in udfUtil.GetUDF("ADJ"))
            {
                if (masterTable.Columns.Contains(udfCol.FieldName))
                {
                    // Text-like UDF values are wrapped by AddDoubleQuoteString; booleans are
                    // written as bool text, dates through FormatDate (empty when null), and
                    // numbers with default formatting.
                    if (udfCol.Type == UDFType.Char || udfCol.Type == UDFType.LongString || udfCol.Type == UDFType.CompactString || udfCol.Type == UDFType.Memo)
                        resultText.AppendLine(udfCol.FieldName + "\t" + StringHelper.AddDoubleQuoteString(masterRow[udfCol.FieldName].ToString()));
                    else if (udfCol.Type == UDFType.Bool)
                        resultText.AppendLine(udfCol.FieldName + "\t" + CYDETOR.Data.Convert.TextToBoolean(masterRow[udfCol.FieldName]).ToString());
                    else if (udfCol.Type == UDFType.Date)
                    {
                        String dateString = "";
                        if (masterRow[udfCol.FieldName] != DBNull.Value)
                            dateString = this.myCommand.GeneralSetting.FormatDate(CYDETOR.Data.Convert.ToDateTime(masterRow[udfCol.FieldName]));

                        resultText.AppendLine(udfCol.FieldName + "\t" + dateString);
                    }
                    else if (udfCol.Type == UDFType.Decimal)
                        resultText.AppendLine(udfCol.FieldName + "\t" + CYDETOR.Data.Convert.ToDecimal(masterRow[udfCol.FieldName]));
                    else if (udfCol.Type == UDFType.Int)
                        resultText.AppendLine(udfCol.FieldName + "\t" + CYDETOR.Data.Convert.ToInt32(masterRow[udfCol.FieldName]));
                }
            }

            // Fetched once so that the header and every row walk the detail UDFs in the same
            // order.
            UDFColumn[] udfColumns = udfUtil.GetUDF("ADJDTL");

            // Only columns present in the table get a header. FurtherDescription carries no
            // trailing tab, and each UDF name is written with a leading tab, which keeps the
            // header aligned with the row layout below.
            StringBuilder headerString = new StringBuilder();
            if (detailTable.Columns.Contains("ItemCode"))
                headerString.Append("ItemCode" + "\t");
            if (detailTable.Columns.Contains("Description"))
                headerString.Append("Description" + "\t");
            if (detailTable.Columns.Contains("UOM"))
                headerString.Append("UOM" + "\t");
            if (detailTable.Columns.Contains("BatchNo"))
                headerString.Append("BatchNo" + "\t");
            if (detailTable.Columns.Contains("ProjNo"))
                headerString.Append("ProjNo" + "\t");
            if (detailTable.Columns.Contains("DeptNo"))
                headerString.Append("DeptNo" + "\t");
            if (detailTable.Columns.Contains("Qty"))
                headerString.Append("Qty" + "\t");
            if (detailTable.Columns.Contains("SubTotal"))
                headerString.Append("SubTotal" + "\t");
            if (detailTable.Columns.Contains("PrintOut"))
                headerString.Append("PrintOut" + "\t");
            if (detailTable.Columns.Contains("Location"))
                headerString.Append("Location" + "\t");
            if (detailTable.Columns.Contains("UnitCost"))
                headerString.Append("UnitCost" + "\t");
            if (detailTable.Columns.Contains("FurtherDescription"))
                headerString.Append("FurtherDescription");

            foreach (UDFColumn udfCol in udfColumns)
            {
                if (detailTable.Columns.Contains(udfCol.FieldName))
                {
                    headerString.Append('\t');
                    headerString.Append(udfCol.FieldName);
                }
            }

            resultText.AppendLine(headerString.ToString());

            // The two-argument Select returns only current rows, so deleted lines are not
            // exported, and ordering by Seq matches the on-screen line order.
            DataRow[] rows = detailTable.Select("", "Seq");
            foreach (DataRow forRow in rows)
            {
                string rowString = "";
                if (forRow.Table.Columns.Contains("ItemCode"))
                    rowString += StringHelper.AddDoubleQuoteString(forRow["ItemCode"].ToString()) + "\t";
                if (forRow.Table.Columns.Contains("Description"))
                    rowString += StringHelper.AddDoubleQuoteString(forRow["Description"].ToString()) + "\t";
                if (forRow.Table.Columns.Contains("UOM"))
                    rowString += StringHelper.AddDoubleQuoteString(forRow["UOM"].ToString()) + "\t";
                if (forRow.Table.Columns.Contains("BatchNo"))
                    rowString += StringHelper.AddDoubleQuoteString(forRow["BatchNo"].ToString()) + "\t";
                if (forRow.Table.Columns.Contains("ProjNo"))
                    rowString += StringHelper.AddDoubleQuoteString(forRow["ProjNo"].ToString()) + "\t";
                if (forRow.Table.Columns.Contains("DeptNo"))
                    rowString += StringHelper.AddDoubleQuoteString(forRow["DeptNo"].ToString()) + "\t";
                if (forRow.Table.Columns.Contains("Qty"))
                {
                    // Quantity, SubTotal and UnitCost go through their matching DecimalSetting
                    // format methods, so the output follows the configured decimal places.
                    decimal qty = CYDETOR.Data.Convert.ToDecimal(forRow["Qty"]);
                    rowString += this.myDecimalSetting.FormatQuantity(qty) + "\t";
                }

                if (forRow.Table.Columns.Contains("SubTotal"))
                {
                    decimal value = CYDETOR.Data.Convert.ToDecimal(forRow["SubTotal"]);
                    rowString += this.myDecimalSetting.FormatCurrency(value) + "\t";
                }
                if (forRow.Table.Columns.Contains("PrintOut"))
                    rowString += CYDETOR.Data.Convert.TextToBoolean(forRow["PrintOut"]).ToString() + "\t";
                if (forRow.Table.Columns.Contains("Location"))
                    rowString += StringHelper.AddDoubleQuoteString(forRow["Location"].ToString()) + "\t";
                if (forRow.Table.Columns.Contains("UnitCost"))
                {
                    decimal value = CYDETOR.Data.Convert.ToDecimal(forRow["UnitCost"]);
                    rowString += this.myDecimalSetting.FormatCost(value) + "\t";
                }
                if (forRow.Table.Columns.Contains("FurtherDescription"))
                {
                    // Trailing NUL characters are dropped before quoting; for example, "abc\0\0"
                    // is written as "abc".
                    string furtherDesc = forRow["FurtherDescription"].ToString();
                    int index = furtherDesc.Length;
                    while (index > 0 && furtherDesc[index - 1] == '\0')
                        index--;
                    
                    furtherDesc = furtherDesc.Substring(0, index);
                    rowString += StringHelper.AddDoubleQuoteString(furtherDesc);
                }

                // The UDF cells follow the same column order and leading-tab rule as the header
                // loop above.
                foreach (UDFColumn udfCol in udfColumns)
                {
                    if (forRow.Table.Columns.Contains(udfCol.FieldName))
                    {
                        if (udfCol.Type == UDFType.Char || udfCol.Type == UDFType.LongString || udfCol.Type == UDFType.CompactString || udfCol.Type == UDFType.Memo)
                            rowString += "\t" + StringHelper.AddDoubleQuoteString(forRow[udfCol.FieldName].ToString());
                        else if (udfCol.Type == UDFType.Rtf)
                        {
                            string fieldString = forRow[udfCol.FieldName].ToString();
                            int index = fieldString.Length;
                            while (index > 0 && fieldString[index - 1] == '\0')
                                index--;

                            fieldString = fieldString.Substring(0, index);

                            rowString += "\t" + StringHelper.AddDoubleQuoteString(fieldString);
                        }
                        else if (udfCol.Type == UDFType.Bool)
                            rowString += "\t" + CYDETOR.Data.Convert.TextToBoolean(forRow[udfCol.FieldName]).ToString();
                        else if (udfCol.Type == UDFType.Date)
                        {
                            String dateString = "";
                            if (forRow[udfCol.FieldName] != DBNull.Value)
                                dateString = this.myCommand.GeneralSetting.FormatDate(CYDETOR.Data.Convert.ToDateTime(forRow[udfCol.FieldName]));
                            rowString += "\t" + dateString;
                        }
                        else if (udfCol.Type == UDFType.Decimal)
                            rowString += "\t" + CYDETOR.Data.Convert.ToDecimal(forRow[udfCol.FieldName]);
                        else if (udfCol.Type == UDFType.Int)
                            rowString += "\t" + CYDETOR.Data.Convert.ToInt32(forRow[udfCol.FieldName]);
                    }
                }

                resultText.AppendLine(rowString);
            }

            return resultText.ToString();
        }
        #endregion

        #region Calculation 
        /// <summary>
        /// Unhooks the detail ColumnChanged handler, so bulk writes skip cost lookups, SubTotal and
        /// Total updates and script calls. It must be paired with EndLoadDetailData; each unpaired
        /// End adds the handler again, making it run once per extra subscription.
        /// </summary>
        public void BeginLoadDetailData()
        {
            myDetailTable.ColumnChanged -= new DataColumnChangeEventHandler(myDetailTable_ColumnChanged);
            myDetailTable.BeginLoadData();
        }

        /// <summary>
        /// Re-attaches the handler and recomputes the master Total once, covering every SubTotal
        /// written while the handler was off.
        /// </summary>
        public void EndLoadDetailData()
        {
            myDetailTable.EndLoadData();
            myDetailTable.ColumnChanged += new DataColumnChangeEventHandler(myDetailTable_ColumnChanged);
            UpdateSubTotal();
        }
        #endregion

        #region Dispose

        /// <summary>
        /// Detaches the handlers, empties Master and Detail and removes their columns and keys. The
        /// object cannot be used afterwards, because myCommand is null and the cached master row is
        /// no longer in its table.
        /// </summary>
        public void PrepareForDispose()
        {
            this.myCommand = null;

            this.myMasterTable.ColumnChanged -= new DataColumnChangeEventHandler(this.myMasterTable_ColumnChanged);

            myDetailTable.RowChanged -= new DataRowChangeEventHandler(myDetailTable_RowChanged);
            this.myDetailTable.ColumnChanged -= new DataColumnChangeEventHandler(myDetailTable_ColumnChanged);
            this.myDetailTable.RowDeleting -= new DataRowChangeEventHandler(myDetailTable_RowDeleting);
            this.myDetailTable.RowDeleted -= new DataRowChangeEventHandler(myDetailTable_RowDeleted);
            this.myDetailTable.ColumnChanging -= new DataColumnChangeEventHandler(this.myDetailTable_ColumnChanging);

            this.myMasterTable.Clear();
            this.myDetailTable.Clear();

            this.myMasterTable.PrimaryKey = null;
            this.myMasterTable.Columns.Clear();
            this.myDetailTable.PrimaryKey = null;
            this.myDetailTable.Columns.Clear();
        }
        #endregion

        #region Modify Testing

        /// <summary>
        /// Without a ShadowMaster snapshot table, the answer is always false. Any added, changed or
        /// deleted detail row means modified; otherwise the Master table is compared with the
        /// snapshot. Serial-number rows are not considered.
        /// </summary>
        public bool IsModified()
        {
            if (this.myDataSet.Tables.IndexOf("ShadowMaster") < 0)
                return false;

            // GetChanges returns null when the table holds no added, modified or deleted rows.
            if (this.myDetailTable.GetChanges() != null)
                return true;

            System.Data.DataTable masterTable = this.myDataSet.Tables["Master"];
            System.Data.DataTable shadowTable = this.myDataSet.Tables["ShadowMaster"];

            return !CYDETOR.Misc.DataTableHelper.IsTablesEqual(masterTable, shadowTable);
        }

        #endregion

        #region Detail Handling
        /// <summary>
        /// Puts the new line after the last current line, with the Seq taken from SeqUtils over the
        /// lines in Seq order.
        /// </summary>
        public StockAdjustmentDetail AddDetail()
        {
            if (this.myAction == StockAdjustmentAction.View)
                throw new Exception(Localizer.GetString(StockAdjustmentStringId.ErrorMessage_CannotEdit));

            int newSeq = SeqUtils.GetLastSeq(GetValidDetailRows());
            return InternalAddDetail(newSeq);
        }

        /// <summary>
        /// Rows.Find needs DtlKey as the Detail primary key. Missing and deleted lines both give
        /// null, and no action check is made, so this also works in View.
        /// </summary>
        public StockAdjustmentDetail GetDetailByDtlKey(long dtlKey)
        {
            DataRow row = this.myDetailTable.Rows.Find(dtlKey);

            if (row == null || row.RowState == DataRowState.Deleted)
                return null;

            return new StockAdjustmentDetail(row, this);
        }

        /// <summary>
        /// The index counts current lines in Seq order, and SeqUtils picks a Seq that places the
        /// new line at that position.
        /// </summary>
        public StockAdjustmentDetail InsertDetailBefore(int index)
        {
            if (this.myAction == StockAdjustmentAction.View)
                throw new Exception(Localizer.GetString(StockAdjustmentStringId.ErrorMessage_CannotEdit));

            int newSeq = SeqUtils.GetNewSeqAtThisIndex(index, GetValidDetailRows());
            return InternalAddDetail(newSeq);
        }

        /// <summary>
        /// An out-of-range index returns null instead of throwing; the returned wrapper writes
        /// straight into the row.
        /// </summary>
        public StockAdjustmentDetail EditDetail(int index)
        {
            if (this.myAction == StockAdjustmentAction.View)
                throw new Exception(Localizer.GetString(StockAdjustmentStringId.ErrorMessage_CannotEdit));

            DataRow[] rows = GetValidDetailRows();
            if (index >= 0 && index < rows.Length)
                return new StockAdjustmentDetail(rows[index], this);
            else
                return null;
        }

        /// <summary>
        /// Unlike GetDetailByDtlKey, a deleted line here throws InvalidOperationException rather
        /// than returning null.
        /// </summary>
        public StockAdjustmentDetail EditDetail(long dtlKey)
        {
            if (this.myAction == StockAdjustmentAction.View)
                throw new InvalidOperationException("Cannot edit detail in the document which is in View mode.");

            DataRow row = this.myDetailTable.Rows.Find(dtlKey);

            if (row == null)
                return null;

            if (row.RowState == DataRowState.Deleted)
                throw new InvalidOperationException("Cannot edit a deleted detail record.");

            return new StockAdjustmentDetail(row, this);
        }

        /// <summary>
        /// Row.Delete raises RowDeleting and RowDeleted, which run the script hooks and recompute
        /// the master Total. A line added since the last accept is removed from the table outright.
        /// </summary>
        public bool DeleteDetail(int index)
        {
            if (this.myAction == StockAdjustmentAction.View)
                throw new InvalidOperationException("Cannot delete detail in the document which is in View mode.");

            DataRow[] rows = GetValidDetailRows();
            if (index >= 0 && index < rows.Length)
            {
                rows[index].Delete();
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Returns false for unknown or already deleted keys, so repeated calls are harmless.
        /// </summary>
        public bool DeleteDetail(long dtlKey)
        {
            if (this.myAction == StockAdjustmentAction.View)
                throw new InvalidOperationException("Cannot delete detail in the document which is in View mode.");

            DataRow row = this.myDetailTable.Rows.Find(dtlKey);

            if (row == null || row.RowState == DataRowState.Deleted)
                return false;

            row.Delete();
            return true;
        }

        /// <summary>
        /// Deletes every current line, then every serial-number row, so no serial rows remain for
        /// the removed lines.
        /// </summary>
        public void ClearDetails()
        {
            if (this.myAction == StockAdjustmentAction.View)
                throw new Exception(Localizer.GetString(StockAdjustmentStringId.ErrorMessage_CannotEdit));

            foreach (DataRow row in GetValidDetailRows())
            {
                row.Delete();
            }

            foreach (DataRow row in this.mySerialNoTable.Select())
            {
                if (row.RowState != DataRowState.Deleted)
                    row.Delete();
            }
        }

        #region Private Support Functions
        /// <summary>
        /// Fills the key, owner, position and defaults before adding the row: the DtlKey comes from
        /// the command's global key counter, PrintOut starts true, and the project and department
        /// start from the user defaults. Rows.Add then raises RowChanged, which sends OnNewDetail
        /// to the script with the populated row.
        /// </summary>
        private StockAdjustmentDetail InternalAddDetail(int seq)
        {
            DataRow detail = this.myDetailTable.NewRow();

            if (detail.Table.Columns.Contains("Guid"))
                detail["Guid"] = System.Guid.NewGuid();

            detail["DtlKey"] = this.Command.DBReg.IncOne(new GlobalUniqueKey());
            detail["DocKey"] = this.myRow["DocKey"];
            detail["Seq"] = seq;
            detail["PrintOut"] = CYDETOR.Data.Convert.BooleanToText(true);
            detail["ProjNo"] = this.myUserAuthentication.DefaultProject;
            detail["DeptNo"] = this.myUserAuthentication.DefaultDepartment;

            // The neighbouring line's ProjNo and DeptNo override the user defaults set just above.
            CopyLastDetailRow(detail);

            detail.EndEdit();
            this.myDetailTable.Rows.Add(detail);
            return new StockAdjustmentDetail(detail, this);
        }

        /// <summary>
        /// Returns the nearest line before seq, meaning the highest Seq below it; failing that, the
        /// lowest Seq at or after it, which can be the row itself. Deleted rows are skipped. For
        /// example, with Seq 1, 2 and 3, seq 3 gives the Seq 2 line and seq 1 gives the Seq 1 line.
        /// </summary>
        private DataRow GetLastDetailRow(int seq)
        {
            DataRow[] rows = this.myDetailTable.Select(String.Format("Seq < {0}", seq), "Seq DESC");
            if (rows.Length == 0)
                rows = this.myDetailTable.Select(String.Format("Seq >= {0}", seq), "Seq");

            if (rows.Length > 0)
                return rows[0];
            else
                return null;
        }

        /// <summary>
        /// Carries ProjNo and DeptNo forward from the neighbouring line; the first line of a
        /// document keeps the user defaults.
        /// </summary>
        private void CopyLastDetailRow(DataRow row)
        {
            // should copied whatever field from last detail row of same doc
            string[] shouldCopyFieldList = {"ProjNo", "DeptNo"};
            
            DataRow lastRow = this.GetLastDetailRow(CYDETOR.Data.Convert.ToInt32(row["Seq"]));
            if (lastRow != null)
            {
                foreach (string forField in shouldCopyFieldList)
                {
                    if (row.Table.Columns.Contains(forField))
                        row[forField] = lastRow[forField];
                }
            }
        }
        #endregion
        #endregion
        #region Detail Events

        /// <summary>
        /// Works by column name, ignoring case, and always ends by calling the script's
        /// OnDetailColumnChanged, even for columns with no branch here. While DisableColumnChanged
        /// is in effect, none of this runs, including the script call.
        /// </summary>
        void myDetailTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (IsColumnChangedDisable())
                return;
            
            if (String.Compare(e.Column.ColumnName, "ItemCode", true) == 0)
            {
                // An unknown code returns null; the typed value then stays, nothing else in this
                // branch runs, and only the script is notified.
                StockDocumentItem item = this.myCommand.myHelper.LoadStockDocumentItem(e.Row[e.Column].ToString());
                if (item != null)
                {
                    // Rewrites the typed code to the item's stored spelling. The counter stops
                    // that write from re-entering this handler and loading the item a second time.
                    if (!e.Row["ItemCode"].ToString().Equals(item.ItemCode))
                    {
                        this.DisableColumnChanged();
                        e.Row["ItemCode"] = item.ItemCode;
                        this.EnableColumnChanged();
                    }

                    // These writes are not guarded, so setting UOM re-enters this handler through
                    // the UOM branch, which recomputes cost and may raise the serial-number form
                    // event.
                    if (this.myEnableAutoLoadItemDetail)
                    {
                        if (!e.Row["Description"].Equals(item.Description))                    
                            e.Row["Description"] = item.Description;

                        if (!e.Row["FurtherDescription"].Equals(item.FurtherDescription))
                        {
                            if (item.FurtherDescription != DBNull.Value)
                                e.Row["FurtherDescription"] = Rtf.ToArialRichText(item.FurtherDescription.ToString());
                            else
                                e.Row["FurtherDescription"] = DBNull.Value;
                        }
                        if (!e.Row["UOM"].Equals(item.UOM))
                            e.Row["UOM"] = item.UOM;
                    }

                    // Any batch belonged to the previous item, so it is cleared.
                    if (!e.Row.IsNull("BatchNo"))
                        e.Row["BatchNo"] = DBNull.Value;

                    if (e.Row["ItemCode"] == DBNull.Value)
                    {
                        if (!e.Row.IsNull("Location"))
                            e.Row["Location"] = DBNull.Value;
                    }
                    else
                    {
                        // A new item takes its location from the neighbouring line when that line
                        // is a different row with a location, and otherwise from the user's main
                        // location.
                        DataRow lastRow = this.GetLastDetailRow(CYDETOR.Data.Convert.ToInt32(e.Row["Seq"]));
                        if (lastRow != null && !lastRow.Equals(e.Row) && lastRow["Location"] != DBNull.Value)
                        {
                            if (!e.Row["Location"].Equals(lastRow["Location"]))
                                e.Row["Location"] = lastRow["Location"];
                        }
                        else
                        {
                            if (!e.Row["Location"].Equals(this.myUserAuthentication.MainLocation))
                                e.Row["Location"] = this.myUserAuthentication.MainLocation;
                        }
                    }

                    // Runs after the item, UOM and location are settled, so the cost lookup sees
                    // the final values.
                    UpdateUnitCost(e.Row);
                }
            }
            else if (String.Compare(e.Column.ColumnName, "UOM", true) == 0 
                     || String.Compare(e.Column.ColumnName, "Location", true) == 0 
                     || String.Compare(e.Column.ColumnName, "BatchNo", true) == 0)
            {
                // Any of these three columns changes which stock the cost is read from, so the
                // cost is recomputed before the serial check.
                UpdateUnitCost(e.Row);

                if (String.Compare(e.Column.ColumnName, "UOM", true) == 0)
                {
                    // Converts the line quantity to the item's base unit through its UOM rate and
                    // compares the magnitude with the serial count. For example, Qty -2 at rate 12
                    // gives 24 expected serial numbers.
                    decimal qty = CYDETOR.Data.Convert.ToDecimal(e.Row["Qty"]);
                    decimal rate = CYDETOR.TelroNex.Invoicing.InvoicingHelper.GetItemRate(this.myCommand.DBSetting, e.Row["ItemCode"].ToString(), e.Row["UOM"].ToString());
                    decimal newQty = this.myDecimalSetting.RoundQuantity(qty * rate);
                    if (newQty < 0)
                        newQty = -newQty;
                    // Convert.ToInt64 rounds any fractional part to the nearest whole number, with
                    // halves going to the even neighbour.
                    long dupQty = System.Convert.ToInt64(newQty);

                    if (GetSerialNumberCount(CYDETOR.Data.Convert.ToInt64(e.Row["DtlKey"])) != dupQty)
                    {
                        if (this.ShowSerialNumberEntryFormEvent != null)
                            this.ShowSerialNumberEntryFormEvent(CYDETOR.Data.Convert.ToInt64(e.Row["DtlKey"]));
                    }
                }
            }
            else if (String.Compare(e.Column.ColumnName, "Qty", true) == 0 || String.Compare(e.Column.ColumnName, "UnitCost", true) == 0)
            {
                // A Qty change recomputes the cost and rechecks serial numbers with the same
                // base-unit rule as the UOM branch; a UnitCost change only recalculates SubTotal.
                if (String.Compare(e.Column.ColumnName, "Qty", true) == 0)
                {
                    UpdateUnitCost(e.Row);

                    decimal newQty = CYDETOR.Data.Convert.ToDecimal(e.Row["Qty"]);
                    decimal rate = CYDETOR.TelroNex.Invoicing.InvoicingHelper.GetItemRate(this.myCommand.DBSetting, e.Row["ItemCode"].ToString(), e.Row["UOM"].ToString());
                    decimal dupQty = this.myDecimalSetting.RoundQuantity(newQty * rate);
                    if (dupQty < 0)
                        dupQty = -dupQty;
                    long newS = System.Convert.ToInt64(dupQty);
                    if (GetSerialNumberCount(CYDETOR.Data.Convert.ToInt64(e.Row["DtlKey"])) != newS)
                    {
                        if (this.ShowSerialNumberEntryFormEvent != null)
                            this.ShowSerialNumberEntryFormEvent(CYDETOR.Data.Convert.ToInt64(e.Row["DtlKey"]));
                    }
                }

                // Writing SubTotal re-enters this handler through the SubTotal branch, which
                // updates the master Total, so one quantity edit ends with a fresh Total.
                CalcSubTotal(e.Row);
            }
            else if (String.Compare(e.Column.ColumnName, "SubTotal", true) == 0)
            {
                UpdateSubTotal();
            }

            // The script gets the column name, this document and the changed row, whichever branch
            // ran.
            StockAdjustmentDetailColumnChangedEventArgs detailEvent = new StockAdjustmentDetailColumnChangedEventArgs(
                e.Column.ColumnName, this, e.Row);
            this.myScriptObject.RunMethod("OnDetailColumnChanged", new Type[] { detailEvent.GetType() }, new object[] { detailEvent });
        }

        /// <summary>
        /// Runs before the row is marked deleted, so the script can still read the line's values.
        /// </summary>
        void myDetailTable_RowDeleting(object sender, DataRowChangeEventArgs e)
        {
            StockAdjustmentDetailDeletingEventArgs stockAdjustmentDetailDeletingEventArgs = new StockAdjustmentDetailDeletingEventArgs(this, e.Row);
            this.myScriptObject.RunMethod("OnDetailDeleting", new Type[] { stockAdjustmentDetailDeletingEventArgs.GetType() }, new object[] { stockAdjustmentDetailDeletingEventArgs });       
        }

        /// <summary>
        /// The Total is recomputed first, so the script's OnDetailDeleted sees a Total without the
        /// removed line.
        /// </summary>
        void myDetailTable_RowDeleted(object sender, DataRowChangeEventArgs e)
        {
            this.UpdateSubTotal();

            StockAdjustmentDetailDeletedEventArgs stockAdjustmentDetailDeletedEventArgs = new StockAdjustmentDetailDeletedEventArgs(this);
            this.myScriptObject.RunMethod("OnDetailDeleted", new Type[] { stockAdjustmentDetailDeletedEventArgs.GetType() }, new object[] { stockAdjustmentDetailDeletedEventArgs });   
        }

        #endregion

        #region Detail Calculation
        /// <summary>
        /// When both Qty and UnitCost are null, SubTotal is cleared. Otherwise each value is
        /// rounded by its own setting, and the product is rounded as currency; for example, Qty 3
        /// and UnitCost 2.5 give 7.5.
        /// </summary>
        internal void CalcSubTotal(DataRow row)
        {
            if (row["Qty"] == DBNull.Value && row["UnitCost"] == DBNull.Value)
            {
                row["SubTotal"] = DBNull.Value;
                return;
            }

            decimal qty = this.myDecimalSetting.RoundQuantity(row["Qty"]);
            decimal cost = this.myDecimalSetting.RoundCost(row["UnitCost"]);
            decimal subTotal = this.myDecimalSetting.RoundCurrency(qty * cost);

            // This write triggers the SubTotal branch of the ColumnChanged handler unless the
            // handler has been unhooked.
            row["SubTotal"] = subTotal;
        }

        /// <summary>
        /// Sums SubTotal over current lines only, so deleted lines drop out of the Total; for
        /// example, lines of 7.5 and -9 give -1.5. The write raises the master ColumnChanged
        /// handler, which calls the script's OnMasterColumnChanged.
        /// </summary>
        public void UpdateSubTotal()
        {
            decimal total;
            total = 0;
            foreach (DataRow row in this.GetValidDetailRows())
            {
                total += CYDETOR.Data.Convert.ToDecimal(row["SubTotal"]);
            }

            this.myRow.BeginEdit();
            this.myRow["Total"] = total;
            this.myRow.EndEdit();
        }

        /// <summary>
        /// Runs with the detail ColumnChanged handler unhooked, so the master Total is recomputed
        /// once at the end instead of once per row. The script gets no OnDetailColumnChanged calls
        /// for these rows.
        /// </summary>
        public void RecalcRows(DataRow[] rowList)
        {
            this.BeginLoadDetailData();
            foreach (DataRow forRow in rowList)
            {
                this.CalcSubTotal(forRow);
            }
            this.EndLoadDetailData();
        }

        /// <summary>
        /// Recalculates every current line.
        /// </summary>
        public void RecalcAll()
        {
            this.RecalcRows(GetValidDetailRows());
        }
        #endregion

        #region Detail Business
        /// <summary>
        /// Needs both an item code and a location; otherwise the cost is left as it is. A negative
        /// quantity (stock going out) is costed through UTDCosting, a positive one takes the most
        /// recent cost, and zero leaves UnitCost unchanged.
        /// </summary>
        public void UpdateUnitCost(DataRow r)
        {
            if (r["ItemCode"] == DBNull.Value || r["Location"] == DBNull.Value)
                return;

            decimal qty = CYDETOR.Data.Convert.ToDecimal(r["Qty"]);
            if (qty < 0)
            {
                // The costing calls work with a positive quantity; the sign is put back when
                // UnitCost is written.
                qty = -qty;

                UTDCosting utdCosting = UTDCosting.Create(this.myCommand.myDBSetting);
                ComputedCost cost = null;

                UTDCostHelper helper = UTDCostHelper.Create(this.myCommand.DBSetting, r["ItemCode"].ToString(), r["UOM"].ToString(), r["Location"].ToString(), r["BatchNo"], (DateTime)this.DocDate);
                // A new line is costed as a fresh issue. An existing line is costed as an edit
                // only when its original quantity was also negative, using the original quantity
                // and cost and the FIFO cost recorded for its DtlKey. In any other state, no cost
                // is computed.
                if (r.RowState == DataRowState.Added)
                    cost = utdCosting.GetNewUTDCost(helper, qty, false);
                else if (r.RowState == DataRowState.Modified || r.RowState == DataRowState.Unchanged)
                {
                    decimal originalQty = CYDETOR.Data.Convert.ToDecimal(r["Qty", DataRowVersion.Original]);

                    if (originalQty < 0)
                    {
                        originalQty = -originalQty;

                        FIFOCost theFIFOCost = StockCosting.Create(this.myCommand.myDBSetting).GetFIFOCostForDtlKey(CYDETOR.Data.Convert.ToInt64(r["DtlKey"]));
                        
                        cost = utdCosting.GetEditUTDCost(helper, originalQty, qty, CYDETOR.Data.Convert.ToDecimal(r["UnitCost", DataRowVersion.Original]), theFIFOCost, false);
                    }
                }

                if (cost != null)
                {
                    // TotalCost is spread over the positive quantity and stored negated. For
                    // example, Qty -4 with TotalCost 20 gives UnitCost -5.
                    r["UnitCost"] = -(cost.TotalCost / qty);
                    r.EndEdit();
                }
            }
            else if (qty > 0)
            {
                UTDCostHelper helper = UTDCostHelper.Create(this.myCommand.DBSetting, r["ItemCode"].ToString(), r["UOM"].ToString(), r["Location"].ToString(), r["BatchNo"], (DateTime)this.DocDate);
                // Outgoing quantities use the costing engine, while incoming ones take the most
                // recent cost for the item, UOM, location, batch and DocDate.
                r["UnitCost"] = helper.GetMostRecentlyCost().Cost;
                r.EndEdit();
            }
        }
        #endregion
        #region Detail Validation

        /// <summary>
        /// Runs before the value is stored and can veto the change by resetting ProposedValue. Rows
        /// with an empty DtlKey are skipped. The DisableColumnChanged counter does not affect this
        /// handler.
        /// </summary>
        void myDetailTable_ColumnChanging(object sender, DataColumnChangeEventArgs e)
        {
            if (e.Row["DtlKey"].ToString().Trim().Length == 0)
                return;

            if (String.Compare(e.Column.ColumnName, "ItemCode", true) == 0)
            {
                if (this.ConfirmChangingItemCodeEvent != null)
                {
                    // Without a subscriber, the new code goes through and the line's serial rows
                    // are kept.
                    if (this.ConfirmChangingItemCodeEvent(CYDETOR.Data.Convert.ToInt64(e.Row["DtlKey"]), e.ProposedValue.ToString()))
                    {
                        foreach (DataRow row in this.mySerialNoTable.Select("DtlKey = " + e.Row["DtlKey"].ToString()))
                        {
                            row.Delete();
                        }
                    }
                    else
                        e.ProposedValue = e.Row["ItemCode"];
                }
            }
            else if (String.Compare(e.Column.ColumnName, "Qty", true) == 0)
            {
                // Only a sign flip is checked: the proposed and current values are converted to
                // int and compared with zero, so zero counts as non-positive. For example, 5 to -3
                // is a flip, but 5 to 2 is not.
                bool isNewPositive = CYDETOR.Data.Convert.ToInt32(e.ProposedValue) > 0;
                bool isOldPositive = CYDETOR.Data.Convert.ToInt32(e.Row[e.Column]) > 0;

                if (isNewPositive == isOldPositive)
                    return;
                
                bool doAction = true;
                
                // With no subscriber, doAction stays true and the serial rows are deleted.
                if (this.ValueChangedEvent != null)
                    doAction = this.ValueChangedEvent(CYDETOR.Data.Convert.ToInt64(e.Row["DtlKey"]), e.ProposedValue.ToString());

                if (doAction)
                {
                    foreach (DataRow row in this.mySerialNoTable.Select("DtlKey = " + e.Row["DtlKey"].ToString()))
                    {
                        row.Delete();
                    }
                }
                else
                    e.ProposedValue = e.Row[e.Column];
            }
        }
        #endregion

        #region Update Control
        /// <summary>
        /// Calls nest; each call needs a matching EnableColumnChanged before the handlers run
        /// again.
        /// </summary>
        public void DisableColumnChanged()
        {
            this.myDisableColumnChangedCounter++;
        }

        /// <summary>
        /// Never goes below zero, so an extra Enable call does no harm.
        /// </summary>
        public void EnableColumnChanged()
        {
            if (this.myDisableColumnChangedCounter > 0)
                this.myDisableColumnChangedCounter--;
        }

        public bool IsColumnChangedDisable()
        {
            return this.myDisableColumnChangedCounter > 0;
        }
        #endregion
        #region Master Access
        /// <summary>
        /// Read-only here; the key comes with the loaded DataSet and is copied into each new line's
        /// DocKey.
        /// </summary>
        public long DocKey
        {
            get
            {
                return CYDETOR.Data.Convert.ToInt64(this.myRow["DocKey"]);
            }
        }
        /// <summary>
        /// Conversions between the DB wrapper types and DBNull are done by the data Convert helper,
        /// as in the other master properties.
        /// </summary>
        public DBString DocNo
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBString(this.myRow["DocNo"]);
            }
            set
            {
                this.myRow["DocNo"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }
        /// <summary>
        /// Save, Edit, UpdateUnitCost and the export all cast this to DateTime.
        /// </summary>
        public DBDateTime DocDate
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBDateTime(this.myRow["DocDate"]);
            }
            set
            {
                // we don't want to set transaction time, we set everything to 12:00:00 AM
                if (value.HasValue)
                    this.myRow["DocDate"] = CYDETOR.Data.Convert.ToDBObject(((DateTime)value).Date);
                else
                    this.myRow["DocDate"] = DBNull.Value;
            }
        }
        public DBString Description
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBString(this.myRow["Description"]);
            }
            set
            {
                this.myRow["Description"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }
        /// <summary>
        /// Kept in step with the line SubTotals by UpdateSubTotal; there is no setter.
        /// </summary>
        public DBDecimal Total
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBDecimal(this.myRow["Total"]);
            }
        }
        /// <summary>
        /// Values set through this property are stored as Arial rich text; a null value is stored
        /// as a database null.
        /// </summary>
        public CYDETOR.Data.DBString Note
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBString(this.myRow["Note"]);
            }
            set
            {
                if (value.HasValue)
                    this.myRow["Note"] = Rtf.ToArialRichText((string)value);
                else
                    this.myRow["Note"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }
        public DBString Remark1
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBString(this.myRow["Remark1"]);
            }
            set
            {
                this.myRow["Remark1"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }
        public DBString Remark2
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBString(this.myRow["Remark2"]);
            }
            set
            {
                this.myRow["Remark2"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }
        public DBString Remark3
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBString(this.myRow["Remark3"]);
            }
            set
            {
                this.myRow["Remark3"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }
        public DBString Remark4
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBString(this.myRow["Remark4"]);
            }
            set
            {
                this.myRow["Remark4"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }
        /// <summary>
        /// Read-only here; it is also in the import blocklist, so imports never copy it.
        /// </summary>
        public short PrintCount
        {
            get
            {
                return CYDETOR.Data.Convert.ToInt16(this.myRow["PrintCount"]);
            }
        }
        /// <summary>
        /// Stored as text through BooleanToText and changed only by CancelDocument and
        /// UncancelDocument.
        /// </summary>
        public bool Cancelled
        {
            get
            {
                return CYDETOR.Data.Convert.TextToBoolean(this.myRow["Cancelled"]);
            }
        }
        public DBDateTime LastModified
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBDateTime(this.myRow["LastModified"]);
            }
        }
        public DBString LastModifiedUserID
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBString(this.myRow["LastModifiedUserID"]);
            }
        }
        public DBDateTime CreatedTimeStamp
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBDateTime(this.myRow["CreatedTimeStamp"]);
            }
        }
        public DBString CreatedUserID
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBString(this.myRow["CreatedUserID"]);
            }
        }
        public DBString RefDocNo
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBString(this.myRow["RefDocNo"]);
            }
            set
            {
                this.myRow["RefDocNo"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }
        /// <summary>
        /// Stored as text in the same boolean form as Cancelled.
        /// </summary>
        public bool CanSync
        {
            get
            {
                return CYDETOR.Data.Convert.TextToBoolean(this.myRow["CanSync"]);
            }
            set
            {
                this.myRow["CanSync"] = CYDETOR.Data.Convert.BooleanToText(value);
            }
        }

        /// <summary>
        /// The raw text of the ExternalLink column, which the ExternalLink property also wraps.
        /// </summary>
        public DBString ExternalLinkText
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBString(this.myRow["ExternalLink"]);
            }
            set
            {
                this.myRow["ExternalLink"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }
        
        /// <summary>
        /// Each read builds a new wrapper over the same master row and column.
        /// </summary>
        public ExternalLink ExternalLink
        {
            get
            {
                return new ExternalLink(this.myRow, "ExternalLink");
            }
        }

        /// <summary>
        /// Each read builds a new UDFRecord over the master row.
        /// </summary>
        public CYDETOR.TelroNex.Data.UDFRecord UDF
        {
            get
            {
                return new UDFRecord(this.myRow);
            }
        }
        #endregion

        #region Event
        /// <summary>
        /// Forwards every master column change to the script unless suppressed; this includes the
        /// Total written by UpdateSubTotal after any line change.
        /// </summary>
        void myMasterTable_ColumnChanged(object sender, System.Data.DataColumnChangeEventArgs e)
        {
            if (IsColumnChangedDisable())
                return;
            
            StockAdjustmentMasterColumnChangedEventArgs stockAdjustmentMasterColumnChangedEventArgs = new StockAdjustmentMasterColumnChangedEventArgs(e.Column.ColumnName, this);
            this.myScriptObject.RunMethod("OnMasterColumnChanged", new Type[] { stockAdjustmentMasterColumnChangedEventArgs.GetType() }, new object[] { stockAdjustmentMasterColumnChangedEventArgs }); 
        }

        void myDetailTable_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            // Only additions notify the script. InternalAddDetail adds a row only after all its
            // defaults are filled in.
            if (e.Action == DataRowAction.Add)
            {
                StockAdjustmentNewDetailEventArgs stockAdjustmentNewDetailEventArgs = new StockAdjustmentNewDetailEventArgs(this, e.Row);
                this.myScriptObject.RunMethod("OnNewDetail", new Type[] { stockAdjustmentNewDetailEventArgs.GetType() }, new object[] { stockAdjustmentNewDetailEventArgs });
            }
        }
        #endregion
    }
}
