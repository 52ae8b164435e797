/*
 * Models one stock transfer document, held as a DataSet with a single-row "Master" table, a
 * "Detail" table of line items and a "SerialNoTrans" table of serial numbers. The constructor
 * attaches handlers to the master and detail tables, so edits cascade automatically. An ItemCode,
 * UOM, BatchNo, Qty or FromLocation change recomputes unit costs. Line subtotals and the master
 * Total are kept in step, and script callbacks run. The mode in myAction gates every operation.
 * Save validates the document, stamps audit fields, hands persistence to
 * StockTransferCommand.SaveData and returns to View. Import and export convert the tables to and
 * from XML, another DataSet or tab-delimited text.
 */
using System;
using System.Data;
using System.Text;
using System.IO;
using System.Collections;
using System.Globalization;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;
using CYDETOR.TelroNex.SerialNumber2;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Stock.StockTransfer
{
	/// <summary>
	/// Wraps the tables loaded by StockTransferCommand and implements Document.IImportExport. View
	/// mode permits Edit, Delete and voiding. New and Edit modes permit detail changes, imports,
	/// Save and Cancel.
	/// </summary>
	public class StockTransfer : Document.IImportExport
	{
		/// <summary>
		/// Holds "Master", "Detail" and "SerialNoTrans". It may also hold "ShadowMaster", which
		/// IsModified compares against the master table.
		/// </summary>
		internal DataSet myDataSet;
		/// <summary>
		/// Current mode. Save and Cancel always return it to View, and Edit only moves it from View
		/// to Edit.
		/// </summary>
		private StockTransferAction myAction;
		/// <summary>
		/// First row of the master table, cached by the constructor; every column property reads
		/// and writes this row.
		/// </summary>
		private DataRow myRow;
		private StockTransferCommand myCommand;
		private DataTable myMasterTable;
		private DataTable myDetailTable;
		/// <summary>
		/// When true, an ItemCode change also copies Description, FurtherDescription and UOM from
		/// the looked-up item into the detail row.
		/// </summary>
		private bool myEnableAutoLoadItemDetail=false;
        private DataTable mySerialNoTable;
        /// <summary>
        /// Nesting counter. While it is above zero, both ColumnChanged handlers return at once
        /// without cascading or running scripts.
        /// </summary>
        private int myDisableColumnChangedCounter = 0;
        internal ScriptObject myScriptObject;
        private object myUserData;
		private string myDocNoFormatName="";
        /// <summary>
        /// When true, Save keeps the existing LastModified and LastModifiedUserID, except on a New
        /// document, which is always stamped.
        /// </summary>
        private bool myKeepLastModifiedInfo = false;

        protected DecimalSetting myDecimalSetting;
        protected GeneralSetting myGeneralSetting;
        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;

        /// <summary>
        /// Raised before a detail ItemCode changes on a row that has a DtlKey. True deletes that
        /// row's serial numbers; false restores the old code.
        /// </summary>
        public event ConfirmChangingItemCodeEventHandler ConfirmChangingItemCodeEvent;
        /// <summary>
        /// Raised with -1 and the proposed FromLocation before it changes. True deletes every
        /// serial number row; false keeps the current location.
        /// </summary>
        public event ConfirmChangingLocationEventHandler LocationChangedEvent;
        /// <summary>
        /// Raised by Save when serial number counts differ from line quantities. A false reply
        /// aborts the save with AbortException.
        /// </summary>
        public event ConfirmSerialNumberQuantityNotMatchEventHandler ConfirmSerialNumberQuantityNotMatchEvent;
        /// <summary>
        /// Raised with a DtlKey when a Qty or UOM change leaves that line's serial number count
        /// different from its quantity in base units.
        /// </summary>
        public event ShowSerialNumberEntryFormEventHandler ShowSerialNumberEntryFormEvent;

        /// <summary>
        /// Raised by the DocNoFormatName setter with the new value, before the field is updated.
        /// </summary>
        public event SetDocNoFormatEventHandler SetDocNoFormatEvent;

        /// <summary>
        /// Expects the master table to have at least one row: Rows[0] throws on an empty table. The
        /// script object is created for the "XFER" document type and receives every On... callback
        /// raised below.
        /// </summary>
        internal StockTransfer(StockTransferCommand command, DataSet aDataSet, StockTransferAction action)
		{
			myCommand=command;
			myDataSet=aDataSet;
			myAction=action;

            myScriptObject = ScriptManager.CreateObject(command.DBSetting, "XFER");

			myMasterTable = myDataSet.Tables[ "Master" ];
			myDetailTable = myDataSet.Tables[ "Detail" ];
            mySerialNoTable = myDataSet.Tables["SerialNoTrans"];

			myRow = myMasterTable.Rows[ 0 ];

			// ColumnChanging runs before a value is stored, so it can veto or revert it.
			// ColumnChanged runs after, and drives the cost and total cascade.
			myMasterTable.ColumnChanged+=new DataColumnChangeEventHandler(myMasterTable_ColumnChanged);
            myMasterTable.ColumnChanging += new DataColumnChangeEventHandler(myMasterTable_ColumnChanging);
            
			myDetailTable.RowChanged+=new DataRowChangeEventHandler(myDetailTable_RowChanged);
			myDetailTable.ColumnChanged+=new DataColumnChangeEventHandler(myDetailTable_ColumnChanged);
			myDetailTable.RowDeleting+=new DataRowChangeEventHandler(myDetailTable_RowDeleting);
			myDetailTable.RowDeleted+=new DataRowChangeEventHandler(myDetailTable_RowDeleted);

            // Lets ConfirmChangingItemCodeEvent veto an ItemCode change before the new code
            // reaches the row.
            myDetailTable.ColumnChanging += new DataColumnChangeEventHandler(myDetailTable_ColumnChanging);

            // Per-database settings, used for quantity, cost and currency rounding, for date
            // formats and for the login user's defaults.
            myDecimalSetting = DecimalSetting.GetOrCreate(command.DBSetting);
            myGeneralSetting = GeneralSetting.GetOrCreate(command.DBSetting);
            myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(command.DBSetting);
		}

        /// <summary>
        /// Case-insensitive check against key, numbering, date, total, print, void, audit and sync
        /// columns. Imports therefore never overwrite the target document's identity or totals. For
        /// example, "docno" returns false and "Remark1" returns true.
        /// </summary>
        public static bool CanCopyMasterField(string columnName)
        {
            string[] disableColumns = new string[]{
                "DocKey", "DocNo", "DocDate", "Total", 
                "PrintCount", "Cancelled", 
                "LastModified", "LastModifiedUserID", 
                "CreatedTimeStamp", "CreatedUserID", "LastUpdate", "CanSync", "Guid"};

            foreach (string item in disableColumns)
            {
                if (String.Compare(item, columnName, true) == 0)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Excludes key columns and Seq, so imported lines keep the DtlKey, InDtlKey, DocKey and
        /// Seq that AddDetail assigned.
        /// </summary>
        public static bool CanCopyDetailField(string columnName)
        {
            string[] disableColumns = new string[]{"DtlKey", "InDtlKey", "DocKey", "Seq", "Guid"};

            foreach (string item in disableColumns)
            {
                if (String.Compare(item, columnName, true) == 0)
                {
                    return false;
                }
            }

            return true;
        }

        #region Various Properties

        public CYDETOR.TelroNex.Authentication.UserAuthentication UserAuthentication
        {
            get
            {
                return myUserAuthentication;
            }
        }

        public GeneralSetting GeneralSetting
        {
            get
            {
                return myGeneralSetting;
            }
        }
  
        public DecimalSetting DecimalSetting
        {
            get
            {
                return myDecimalSetting;
            }
        }

        public object UserData
        {
            get
            {
                return myUserData;
            }
            set
            {
                myUserData = value;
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
        /// The setter raises SetDocNoFormatEvent before storing the value, so a handler that reads
        /// this property still sees the old name.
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
                    SetDocNoFormatEvent(value);
                }
                myDocNoFormatName = value;
            }
        }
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

        public StockTransferCommand Command
        {
            get
            {
                return myCommand;
            }
        }

        public DataTable DataTableSerialNo
        {
            get
            {
                return mySerialNoTable;
            }
        }

        public DataTable DataTableMaster
        {
            get
            {
                return myMasterTable;
            }
        }

        public DataTable DataTableDetail
        {
            get
            {
                return myDetailTable;
            }
        }

        public DataSet StockTransferDataSet
        {
            get
            {
                return myDataSet;
            }
        }

        /// <summary>
        /// Counts only current rows, so lines marked deleted but not yet saved are excluded.
        /// </summary>
        public int DetailCount
        {
            get
            {
                return GetValidDetailRows().Length;
            }
        }

        /// <summary>
        /// Sums the Count column of every serial number row whose DtlKey matches. Two rows with
        /// Count 3 and 2 give 5; no matching rows gives 0.
        /// </summary>
        public long GetSerialNumberCount(long dtlKey)
        {
            long count = 0;

            foreach (DataRow sd in mySerialNoTable.Select("DtlKey = " + dtlKey.ToString()))
            {
                count += Convert.ToInt64(sd["Count"]);
            }

            return count;
        }

        public StockTransferAction Action
        {
            get
            {
                return myAction;
            }
        }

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
        #endregion
        
        #region Save and Load
        /// <summary>
        /// Delegates to the command and leaves myAction unchanged.
        /// </summary>
        public void SaveToTempDocument(string saveReason)
        {
            myCommand.SaveToTempDocument(this, saveReason);
        }

        [Obsolete("The userID parameter will be ignored.")]
        public void Save( string userID )
		{
			// The userID argument is dropped; audit fields come from the logged-in user.
			Save();
		}

        /// <summary>
        /// Runs the checks in order: mode, login, licence transaction count, fiscal-year date,
        /// distinct locations, then serial numbers. Any failure throws before anything is written.
        /// Audit fields are stamped and the data persisted only when the master, a current detail
        /// or a deleted detail changed. The mode becomes View in either case.
        /// </summary>
        public void Save()
        {
            if (myAction == StockTransferAction.View)
            {
                throw new Exception(Localizer.GetString(StockTransferStringId.ErrorMessage_CannotSave));
            }

            myUserAuthentication.CheckHasLogined();

            CYDETOR.TelroNex.LicenseControl.TransactionControl.CheckTransactionCount(myCommand.DBSetting);

            myCommand.myFiscalYear.CheckTransactionDate((DateTime)this.DocDate, "StockTransfer", myCommand.DBSetting);

            // The locations are compared as strings, and equal From and To locations are rejected.
            if (FromLocation.ToString() == ToLocation.ToString())
            {
                throw new SameFromLocationAndToLocationException();
            }

            CheckSerialNumberQuantityNotMatch();

            // A change to the master row alone is enough to require a save.
            bool needSave = (myRow.RowState != DataRowState.Unchanged);
            foreach (DataRow row in GetValidDetailRows())
            {
                // A negative InDtlKey is replaced with a new key from the registry before the data
                // is written.
                if (Convert.ToInt64(row["InDtlKey"]) < 0)
                {
                    DBRegistry registry = DBRegistry.Create(myCommand.myDBSetting);
                    row["InDtlKey"] = registry.IncOne(new GlobalUniqueKey());
                }

                if (!needSave && row.RowState != DataRowState.Unchanged)
                {
                    needSave = true;
                }

                // Lines with an item code need a positive quantity. Lines with an empty ItemCode
                // are not checked, so a blank line with Qty 0 passes.
                if (row["ItemCode"].ToString().Length > 0 && Convert.ToDecimal(row["Qty"]) <= 0)
                {
                    throw new CYDETOR.TelroNex.ContextException.NotAllowNegativeQuantityException();
                }
            }

            // Deleted lines never appear in GetValidDetailRows, so they are looked for separately
            // through the Deleted row state.
            if (!needSave)
            {
                if (myDetailTable.Select("",
                    "Seq", DataViewRowState.Deleted).Length > 0)
                {
                    needSave = true;
                }
            }

            if (needSave)
            {
                // New documents are always stamped with the login user and server time; others
                // only when KeepLastModifiedInfo is false.
                if (!this.myKeepLastModifiedInfo || myAction == StockTransferAction.New)
                {
                    myRow["LastModifiedUserID"] = myUserAuthentication.LoginUserID;
                    myRow["LastModified"] = myCommand.DBSetting.GetServerTime();
                }

                // A CreatedTimeStamp equal to DateTime.MinValue is treated as unset, and is taken
                // from LastModified.
                if (Convert.ToDateTime(myRow["CreatedTimeStamp"]) == DateTime.MinValue)
                {
                    myRow["CreatedTimeStamp"] = myRow["LastModified"];
                }

                if (myRow["CreatedUserID"].ToString().Length == 0)
                {
                    myRow["CreatedUserID"] = myRow["LastModifiedUserID"];
                }

                // Increments once per effective save; for example, 4 becomes 5. If nothing
                // changed, it stays the same.
                myRow["LastUpdate"] = Convert.ToInt32(myRow["LastUpdate"]) + 1;

                // Commits any pending edit on the master row before the command reads the tables.
                myRow.EndEdit();
                myCommand.SaveData(this);
            }

            myAction = StockTransferAction.View;
        }

        /// <summary>
        /// The helper returns a table of mismatched lines, or null. The save continues when there
        /// is no table, when no handler is attached, or when the handler returns true.
        /// </summary>
        private void CheckSerialNumberQuantityNotMatch()
        {
            DataTable table = SerialNumberHelper.GetSerialNumberNotMatchTable(myCommand.DBSetting, myDetailTable, mySerialNoTable);
            if (table != null && ConfirmSerialNumberQuantityNotMatchEvent != null && !ConfirmSerialNumberQuantityNotMatchEvent(myCommand.DBSetting, table))
            {
                throw new AbortException();
            }
        }

        /// <summary>
        /// Rejects changes in every table of the DataSet, including details and serial numbers,
        /// then returns to View. It throws when already in View.
        /// </summary>
        public void Cancel()
		{
			if (myAction == StockTransferAction.View)
			{
                throw new Exception(Localizer.GetString(StockTransferStringId.ErrorMessage_CannotCancel));
			}
			
			myDataSet.RejectChanges();
			myAction = StockTransferAction.View;
		}

		/// <summary>
		/// Only a View document can enter Edit. Its DocDate is checked against the fiscal year
		/// before the mode changes.
		/// </summary>
		public void Edit()
		{
			if (myAction == StockTransferAction.View)
			{
                myCommand.myFiscalYear.CheckTransactionDate((DateTime)this.DocDate, "StockTransfer", myCommand.DBSetting);
                myAction = StockTransferAction.Edit;
			}
			else
			{
				throw new System.InvalidOperationException("Cannot edit the document which is in Edit/New mode.");
			}
		}

        /// <summary>
        /// Only allowed in View. The command deletes the document by DocKey, and this object's mode
        /// is left unchanged.
        /// </summary>
        public void Delete()
        {
            if (myAction == StockTransferAction.View)
            {
                myCommand.Delete(DocKey);
            }
            else
            {
                throw new System.InvalidOperationException("Cannot delete the document which is in Edit/New mode.");
            }
        }

        /// <summary>
        /// Voids the document by switching to Edit, setting Cancelled and saving. If the save
        /// throws, the mode goes back to View and the master row changes are rejected before the
        /// exception is rethrown. The userID argument is ignored by Save.
        /// </summary>
        public void CancelDocument(string userID)
        {
            if (myAction == StockTransferAction.View)
            {
                Edit();
                myRow["Cancelled"] = Convert.BooleanToText(true);
                try
                {
                    Save(userID);
                }
                catch (System.Exception)
                {
                    myAction = StockTransferAction.View;
                    myRow.RejectChanges();
                    throw;
                }
            }
            else
            {
                throw new System.InvalidOperationException("Cannot void the document which is in Edit/New mode.");
            }
        }

        /// <summary>
        /// Mirror of CancelDocument that clears Cancelled. It has the same rollback to View and the
        /// same rethrow on failure.
        /// </summary>
        public void UncancelDocument(string userID)
        {
            if (myAction == StockTransferAction.View)
            {
                Edit();
                myRow["Cancelled"] = Convert.BooleanToText(false);
                try
                {
                    Save(userID);
                }
                catch (System.Exception)
                {
                    myAction = StockTransferAction.View;
                    myRow.RejectChanges();
                    throw;
                }
            }
            else
            {
                throw new System.InvalidOperationException("Cannot un-void the document which is in Edit/New mode.");
            }
        }
        #endregion

        #region Export and Import Methods
        /// <summary>
        /// Writes every table of the DataSet together with its schema, so ImportFromXml can rebuild
        /// the column types.
        /// </summary>
        public string ExportAsXml()
        {
            StringWriter writer = new StringWriter();

            myDataSet.WriteXml(writer, XmlWriteMode.WriteSchema);

            return writer.ToString();
        }

        /// <summary>
        /// Import from Xml string, only the Master and Detail table will be copy.
        /// </summary>
        public void ImportFromXml(string xmlString, bool wholeDocument)
        {
            // XmlReadMode.Auto reads an inline schema when one is present. The result then goes
            // through ImportFromDataSet, so that method's mode check and copy rules apply.
            DataSet newDataSet = new DataSet();
            StringReader reader = new StringReader(xmlString);

            newDataSet.ReadXml(reader, XmlReadMode.Auto);

            this.ImportFromDataSet(newDataSet, wholeDocument);
        }

        /// <summary>
        /// Throws in View. Nothing happens unless the first table is named "Master". Tables are
        /// taken by position: Tables[0] is the master and Tables[1] the detail, whatever its name.
        /// The master is copied only when wholeDocument is true; detail rows are always appended
        /// after the existing ones.
        /// </summary>
        public void ImportFromDataSet(DataSet newDataSet, bool wholeDocument)
        {
            if (myAction == StockTransferAction.View)
            {
                throw new Exception(Localizer.GetString(StockTransferStringId.ErrorMessage_CannotImport));
            }

            if (newDataSet.Tables.Count > 0 && newDataSet.Tables[0].TableName == "Master")
            {
                if (wholeDocument)
                {
                    // EndLoadData sits in the finally block, so the master table leaves load mode
                    // even if a copy throws.
                    myMasterTable.BeginLoadData();
                    try
                    {
                        DataTable masterTable = newDataSet.Tables[0];
                        if (masterTable.Rows.Count > 0)
                        {
                            // Only the first source master row is used. Source columns missing
                            // from this table, and the excluded columns, are skipped.
                            DataRow masterRow = masterTable.Rows[0];
                            foreach (DataColumn col in masterTable.Columns)
                            {
                                if (CanCopyMasterField(col.ColumnName))
                                {
                                    int index = myMasterTable.Columns.IndexOf(col.ColumnName);
                                    if (index >= 0)
                                    {
                                        myRow[index] = masterRow[col];
                                    }
                                }
                            }
                        }
                    }
                    finally
                    {
                        myMasterTable.EndLoadData();
                    }
                }

                if (newDataSet.Tables.Count > 1)
                {
                    DataTable detailTable = newDataSet.Tables[1];
                    // When the source has a Seq column, its rows are read in Seq order, so the
                    // imported lines keep their relative order.
                    DataView detailView = new DataView(detailTable);
                    if (detailTable.Columns.IndexOf("Seq") >= 0)
                    {
                        detailView.Sort = "Seq";
                    }
                    // Detaches the detail ColumnChanged handler. Copied cells then trigger no item
                    // lookup, unit cost or subtotal per cell; Total is recomputed once in
                    // EndLoadDetailData.
                    BeginLoadDetailData();
                    try
                    {
                        for (int i = 0; i < detailView.Count; i++)
                        {
                            DataRowView detailRowView = detailView[i];

                            DataRow newRow = null;

                            foreach (DataColumn col in detailTable.Columns)
                            {
                                if (CanCopyDetailField(col.ColumnName))
                                {
                                    int index = myDetailTable.Columns.IndexOf(col.ColumnName);
                                    if (index >= 0)
                                    {
                                        // A line is created only when the first copyable, matching
                                        // column is found. A source row with no such column adds
                                        // nothing.
                                        if (newRow == null)
                                        {
                                            // AddDetail supplies new keys, the next Seq and
                                            // default PrintOut, ProjNo and DeptNo values; copied
                                            // cells then overwrite those defaults.
                                            newRow = AddDetail().Row;
                                        }

                                        newRow[index] = detailRowView[col.ColumnName];
                                    }
                                }
                            }
                        }
                    }
                    finally
                    {
                        this.EndLoadDetailData();
                    }
                }
            }
        }

        /// <summary>
        /// Reads the layout that ExportAsTabDelimiterText writes: name/value rows for the master,
        /// then a header row starting with "ItemCode" followed by one row per line. It returns
        /// false when the text has fewer than two columns. Otherwise it returns whether any master
        /// or detail field was applied.
        /// </summary>
        public bool ImportFromTabDelimitedText(string tabText, bool wholeDocument)
        {
            DataTable tempTable = Misc.StringHelper.TabDelimittedTextToDataTable(tabText);

            if (tempTable.Columns.Count < 2)
            {
                return false;
            }

            bool hadApply = false;
            DataTable masterTable = this.myDataSet.Tables["Master"];
            DataTable detailTable = this.myDataSet.Tables["Detail"];
            DataRow masterRow = masterTable.Rows[0];

            for (int i = 0; i < tempTable.Rows.Count; i++)
            {
                DataRow row = tempTable.Rows[i];
                if (wholeDocument)
                {
                    // Master name/value pairs are applied only for rows that come before the
                    // ItemCode header.
                    hadApply = ImportToMasterTable(hadApply, masterRow, row, i);
                }


                // The first cell "ItemCode" (case-insensitive) marks the detail header. Every
                // later row becomes a line whose cells are named by this header, and the outer
                // loop then stops.
                if (String.Compare(row[0].ToString(), "ItemCode", true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                {
                    DataRow columnRow = row;
                    for (int j = i + 1; j < tempTable.Rows.Count; j++)
                    {
                        // Each later row adds one detail line through AddDetail, whether or not
                        // any of its cells is applied.
                        hadApply = ImportToDetailTable(tempTable, hadApply, j, columnRow);
                    }
                    break;
                }
            }
            return hadApply;
        }

        /// <summary>
        /// The first cell is the field name and the second cell the value; a row with an empty
        /// value is ignored. The field sets are rebuilt on each call from the built-in string
        /// fields and the "XFER" UDFs. hadApply is returned unchanged, or set to true when a field
        /// is written.
        /// </summary>
        private bool ImportToMasterTable(bool hadApply, DataRow masterRow, DataRow row, int currentRowIndex)
        {
            if (row[1].ToString().Length > 0)
            {
                Hashtable stringFieldHash = new Hashtable();
                stringFieldHash.Add("docno", null);
                stringFieldHash.Add("description", null);
                stringFieldHash.Add("refdocno", null);
                stringFieldHash.Add("reason", null);
                stringFieldHash.Add("ref", null);
                stringFieldHash.Add("authorisedby", null);
                stringFieldHash.Add("fromlocation", null);
                stringFieldHash.Add("tolocation", null);
                stringFieldHash.Add("remark1", null);
                stringFieldHash.Add("remark2", null);
                stringFieldHash.Add("remark3", null);
                stringFieldHash.Add("remark4", null);

                Hashtable decimalFieldHash = new Hashtable();
                Hashtable intFieldHash = new Hashtable();
                Hashtable virtualIntFieldHash = new Hashtable();
                Hashtable dateFieldHash = new Hashtable();

                // Each UDF type picks a conversion: DateTime, Integer, String or Text, Decimal, or
                // Bit stored as boolean text.
                UDFColumn[] list = new UDFUtil(myCommand.myDBSetting).GetUDF("XFER");
                foreach (UDFColumn column in list)
                {
                    if (column.Type == UDFType.DateTime)
                    {
                        dateFieldHash.Add(column.FieldName.ToLowerInvariant(), null);
                    }
                    else if (column.Type == UDFType.Integer)
                    {
                        virtualIntFieldHash.Add(column.FieldName.ToLowerInvariant(), null);
                    }
                    else if (column.Type == UDFType.String || column.Type == UDFType.Text || column.Type == UDFType.Text)
                    {
                        stringFieldHash.Add(column.FieldName.ToLowerInvariant(), null);
                    }
                    else if (column.Type == UDFType.Decimal)
                    {
                        decimalFieldHash.Add(column.FieldName.ToLowerInvariant(), null);
                    }
                    else if (column.Type == UDFType.Bit)
                    {
                        intFieldHash.Add(column.FieldName.ToLowerInvariant(), null);
                    }
                }

                bool hadChangedMasterBefore = false;
                // Names are lowercased before the lookups, and DataColumnCollection.Contains falls
                // back to a case-insensitive match. "DocNo" and "docno" therefore reach the same
                // column.
                string fieldName = row[0].ToString().ToLowerInvariant();
                // Export writes the document date under "Date", so it is mapped back to the
                // DocDate column here.
                if (fieldName == "date")
                {
                    fieldName = "docdate";
                }

                if (masterRow.Table.Columns.Contains(fieldName))
                {
                    if (stringFieldHash.ContainsKey(fieldName))
                    {
                        // Over-long text is cut to the column's MaxLength. With a MaxLength of 10,
                        // a 15-character value keeps its first 10 characters. A MaxLength of -1
                        // means no limit.
                        int maxLength = masterRow.Table.Columns[fieldName].MaxLength;
                        if (maxLength > 0 && row[1].ToString().Length > maxLength)
                        {
                            masterRow[fieldName] = row[1].ToString().Substring(0, maxLength);
                        }
                        else
                        {
                            masterRow[fieldName] = row[1].ToString();
                        }
                        hadChangedMasterBefore = true;
                    }
                    else if (dateFieldHash.ContainsKey(fieldName))
                    {
                        try
                        {
                            // ConvertToDateTimeFormat returns DBNull for text matching neither
                            // date pattern, and that DBNull is what gets stored.
                            masterRow[fieldName] = ConvertToDateTimeFormat(row[1].ToString());
                        }
                        catch
                        {
                            throw new AppException(Localizer.GetString(StockTransferStringId.ErrorMessage_InvalidDateFormat, fieldName, currentRowIndex));
                        }
                        hadChangedMasterBefore = true;
                    }
                    else if (decimalFieldHash.ContainsKey(fieldName))
                    {
                        try
                        {
                            masterRow[fieldName] = Convert.ToDecimal(row[1]);
                        }
                        catch
                        {
                            throw new AppException(Localizer.GetString(StockTransferStringId.ErrorMessage_InvalidNumberFormat, fieldName, currentRowIndex));
                        }
                        hadChangedMasterBefore = true;
                    }
                    else if (virtualIntFieldHash.ContainsKey(fieldName))
                    {
                        try
                        {
                            masterRow[fieldName] = Convert.ToInt32(row[1]);
                        }
                        catch
                        {
                            throw new AppException(Localizer.GetString(StockTransferStringId.ErrorMessage_InvalidNumberFormat, fieldName, currentRowIndex));
                        }
                        hadChangedMasterBefore = true;
                    }
                    else if (intFieldHash.ContainsKey(fieldName))
                    {
                        // Bit values are normalised by converting the text to a boolean and back
                        // to the stored text form.
                        masterRow[fieldName] = Convert.BooleanToText(Convert.TextToBoolean(row[1]));
                        hadChangedMasterBefore = true;
                    }
                    else if (fieldName == "docdate")
                    {
                        try
                        {
                            object obj = ConvertToDateTimeFormat(row[1].ToString());
                            if (obj != DBNull.Value)
                            {
                                this.DocDate = (DBDateTime)((DateTime)obj);
                            }
                        }
                        catch
                        {
                            throw new AppException(Localizer.GetString(StockTransferStringId.ErrorMessage_InvalidDateFormat, "Date", currentRowIndex));
                        }
                        hadChangedMasterBefore = true;
                    }
                }
                if (hadChangedMasterBefore)
                {
                    hadApply = true;
                }
            }
            return hadApply;
        }

        /// <summary>
        /// Adds a line first, then copies each non-empty cell whose header names an existing
        /// column. The copies run through the detail ColumnChanged handler. An ItemCode cell
        /// therefore triggers the item lookup and unit cost, and Qty and UnitCost recompute
        /// SubTotal. Because cells are applied in header order, a SubTotal cell after Qty and
        /// UnitCost overrides the computed value.
        /// </summary>
        private bool ImportToDetailTable(DataTable tempTable, bool hadApply, int currentRowIndex, DataRow columnRow)
        {
            StockTransferDetail detail = this.AddDetail();
            DataRow row = detail.Row;
            if (detail != null)
            {
                DataRow sourceRow = tempTable.Rows[currentRowIndex];

                Hashtable stringFieldHash = new Hashtable();

                stringFieldHash.Add("itemcode", null);
                stringFieldHash.Add("description", null);
                stringFieldHash.Add("uom", null);
                stringFieldHash.Add("batchno", null);
                stringFieldHash.Add("projno", null);
                stringFieldHash.Add("deptno", null);

                Hashtable memoFieldHash = new Hashtable();
                memoFieldHash.Add("furtherdescription", null);

                Hashtable boolFieldHash = new Hashtable();
                boolFieldHash.Add("printout", null);

                Hashtable dateFieldHash = new Hashtable();
                Hashtable virtualStringFieldHash = new Hashtable();
                Hashtable decimalFieldHash = new Hashtable();
                Hashtable intFieldHash = new Hashtable();

                // "XFERDTL" UDFs extend the sets. ImageLink values are stored untruncated.
                // MultipleLineString values get the same rich-text conversion as
                // FurtherDescription.
                UDFColumn[] list = new UDFUtil(myCommand.myDBSetting).GetUDF("XFERDTL");
                foreach (UDFColumn column in list)
                {
                    if (column.Type == UDFType.DateTime)
                    {
                        dateFieldHash.Add(column.FieldName.ToLowerInvariant(), null);
                    }
                    else if (column.Type == UDFType.ImageLink)
                    {
                        virtualStringFieldHash.Add(column.FieldName.ToLowerInvariant(), null);
                    }
                    else if (column.Type == UDFType.MultipleLineString)
                    {
                        memoFieldHash.Add(column.FieldName.ToLowerInvariant(), null);
                    }
                    else if (column.Type == UDFType.String || column.Type == UDFType.Text || column.Type == UDFType.Text)
                    {
                        stringFieldHash.Add(column.FieldName.ToLowerInvariant(), null);
                    }
                    else if (column.Type == UDFType.Decimal)
                    {
                        decimalFieldHash.Add(column.FieldName.ToLowerInvariant(), null);
                    }
                    else if (column.Type == UDFType.Bit)
                    {
                        boolFieldHash.Add(column.FieldName.ToLowerInvariant(), null);
                    }
                    else if (column.Type == UDFType.Integer)
                    {
                        intFieldHash.Add(column.FieldName.ToLowerInvariant(), null);
                    }
                }

                foreach (DataColumn dc in tempTable.Columns)
                {
                    if (sourceRow[dc].ToString().Length > 0)
                    {
                        bool hadChangedBefore = false;
                        string fieldName = columnRow[dc].ToString().ToLowerInvariant();

                        if (row.Table.Columns.Contains(fieldName))
                        {
                            if (stringFieldHash.ContainsKey(fieldName))
                            {
                                int maxLength = row.Table.Columns[fieldName].MaxLength;
                                if (maxLength > 0 && sourceRow[dc].ToString().Length > maxLength)
                                {
                                    row[fieldName] = sourceRow[dc].ToString().Substring(0, maxLength);
                                }
                                else
                                {
                                    row[fieldName] = sourceRow[dc].ToString();
                                }
                                hadChangedBefore = true;
                            }
                            else if (virtualStringFieldHash.ContainsKey(fieldName))
                            {
                                row[fieldName] = sourceRow[dc].ToString();
                                hadChangedBefore = true;
                            }
                            else if (memoFieldHash.ContainsKey(fieldName))
                            {
                                // Plain text from the import is converted to rich text before it
                                // is stored in the memo column.
                                row[fieldName] = CYDETOR.Misc.Rtf.ToArialRichText(sourceRow[dc].ToString());
                                hadChangedBefore = true;
                            }
                            else if (dateFieldHash.ContainsKey(fieldName))
                            {
                                try
                                {
                                    row[fieldName] = ConvertToDateTimeFormat(sourceRow[dc].ToString());
                                }
                                catch
                                {
                                    throw new AppException(Localizer.GetString(StockTransferStringId.ErrorMessage_InvalidDateFormat, fieldName, currentRowIndex));
                                }
                                hadChangedBefore = true;
                            }
                            else if (boolFieldHash.ContainsKey(fieldName))
                            {
                                row[fieldName] = Convert.BooleanToText(Convert.TextToBoolean(sourceRow[dc]));
                                hadChangedBefore = true;
                            }
                            else if (decimalFieldHash.ContainsKey(fieldName))
                            {
                                try
                                {
                                    row[fieldName] = Convert.ToDecimal(sourceRow[dc]);
                                    hadChangedBefore = true;
                                }
                                catch
                                {
                                    throw new AppException(Localizer.GetString(StockTransferStringId.ErrorMessage_InvalidNumberFormat, fieldName, currentRowIndex));
                                }
                            }
                            else if (intFieldHash.ContainsKey(fieldName))
                            {
                                try
                                {
                                    row[fieldName] = Convert.ToInt32(sourceRow[dc]);
                                    hadChangedBefore = true;
                                }
                                catch
                                {
                                    throw new AppException(Localizer.GetString(StockTransferStringId.ErrorMessage_InvalidNumberFormat, fieldName, currentRowIndex));
                                }
                            }
                            else if (fieldName == "qty")
                            {
                                try
                                {
                                    // Quantity, cost and subtotal are rounded with their own
                                    // decimal settings before storing.
                                    row[fieldName] = myDecimalSetting.RoundQuantity(Convert.ToDecimal(sourceRow[dc]));
                                    hadChangedBefore = true;
                                }
                                catch
                                {
                                    throw new AppException(Localizer.GetString(StockTransferStringId.ErrorMessage_InvalidNumberFormat, fieldName, currentRowIndex));
                                }
                            }
                            else if (fieldName == "unitcost")
                            {
                                try
                                {
                                    row[fieldName] = myDecimalSetting.RoundCost(Convert.ToDecimal(sourceRow[dc]));
                                    hadChangedBefore = true;
                                }
                                catch
                                {
                                    throw new AppException(Localizer.GetString(StockTransferStringId.ErrorMessage_InvalidNumberFormat, fieldName, currentRowIndex));
                                }
                            }
                            else if (fieldName == "subtotal")
                            {
                                try
                                {
                                    // DataRow lookup by column name ignores case, so "Subtotal"
                                    // reaches the SubTotal column.
                                    row["Subtotal"] = myDecimalSetting.RoundCurrency(Convert.ToDecimal(sourceRow[dc]));
                                    hadChangedBefore = true;
                                }
                                catch
                                {
                                    throw new AppException(Localizer.GetString(StockTransferStringId.ErrorMessage_InvalidNumberFormat, "SubTotal", currentRowIndex));
                                }
                            }
                        }
                        if (hadChangedBefore)
                        {
                            hadApply = true;
                        }
                    }
                }
            }
            return hadApply;
        }

        /// <summary>
        /// Parses first with the configured short date format, then with "MM/dd/yyyy", and returns
        /// DBNull if both fail. Convert.ToDateTime parses with the provider's patterns instead of
        /// requiring an exact match, so other common date forms may also be accepted.
        /// </summary>
        private object ConvertToDateTimeFormat(string dateTimeString)
        {
            DateTimeFormatInfo dateTimeInfo = new DateTimeFormatInfo();
            dateTimeInfo.ShortDatePattern = myCommand.GeneralSetting.ShortDateFormat;
            try
            {
                return System.Convert.ToDateTime(dateTimeString, dateTimeInfo);
            }
            catch
            {
                try
                {
                    dateTimeInfo.ShortDatePattern = "MM/dd/yyyy";
                    return System.Convert.ToDateTime(dateTimeString, dateTimeInfo);
                }
                catch
                {
                    return DBNull.Value;
                }
            }
        }



        /// <summary>
        /// Writes a title line with the OEM product name, a blank line and the master fields as
        /// name/value pairs, followed by the "XFER" UDFs. Then come a header row and one line per
        /// current detail row in Seq order. The "ItemCode" first header cell is what
        /// ImportFromTabDelimitedText looks for to find the detail section.
        /// </summary>
        public string ExportAsTabDelimiterText()
        {
            string tableName = "Stock Transfer";
            StringBuilder builder = new StringBuilder();
            builder.AppendLine(string.Format("{0} {1}", CYDETOR.Application.OEM.GetCurrentOEM().ProductName, tableName));
            builder.AppendLine();

            DataTable masterTable = this.myDataSet.Tables["Master"];
            DataTable detailTable = this.myDataSet.Tables["Detail"];

            DataRow row = masterTable.Rows[0];

            builder.AppendLine("DocNo\t" + DocNo.ToString());
            DateTime docDate = (DateTime)DocDate;
            // Dates are written with the configured format, which is also the first pattern the
            // importer tries.
            builder.AppendLine("Date\t" + myCommand.GeneralSetting.FormatDate(docDate));
            builder.AppendLine("Description\t" + Description.ToString());
            builder.AppendLine("RefDocNo\t" + RefDocNo.ToString());
            builder.AppendLine("Reason\t" + Reason.ToString());
            builder.AppendLine("Ref\t" + Ref.ToString());
            builder.AppendLine("AuthorisedBy\t" + AuthorisedBy.ToString());
            builder.AppendLine("FromLocation\t" + FromLocation.ToString());
            builder.AppendLine("ToLocation\t" + ToLocation.ToString());
            builder.AppendLine("Remark1\t" + Remark1.ToString());
            builder.AppendLine("Remark2\t" + Remark2.ToString());
            builder.AppendLine("Remark3\t" + Remark3.ToString());
            builder.AppendLine("Remark4\t" + Remark4.ToString());

            foreach (UDFColumn column in new UDFUtil(myCommand.myDBSetting).GetUDF("XFER"))
            {
                if (masterTable.Columns.Contains(column.FieldName))
                {
                    // Text UDFs are quoted with AddDoubleQuoteString. Bit, date, decimal and
                    // integer UDFs are written unquoted.
                    if (column.Type == UDFType.String || column.Type == UDFType.Text || column.Type == UDFType.ImageLink || column.Type == UDFType.Text)
                    {
                        builder.AppendLine(column.FieldName + "\t" + Misc.StringHelper.AddDoubleQuoteString(row[column.FieldName].ToString()));
                    }
                    else if (column.Type == UDFType.Bit)
                    {
                        builder.AppendLine(column.FieldName + "\t" + Convert.TextToBoolean(row[column.FieldName]).ToString());
                    }
                    else if (column.Type == UDFType.DateTime)
                    {
                        string s = "";
                        if (row[column.FieldName] != DBNull.Value)
                        {
                            s = myCommand.GeneralSetting.FormatDate(Convert.ToDateTime(row[column.FieldName]));
                        }
                        builder.AppendLine(column.FieldName + "\t" + s);
                    }
                    else if (column.Type == UDFType.Decimal)
                    {
                        builder.AppendLine(column.FieldName + "\t" + Convert.ToDecimal(row[column.FieldName]));
                    }
                    else if (column.Type == UDFType.Integer)
                    {
                        builder.AppendLine(column.FieldName + "\t" + Convert.ToInt32(row[column.FieldName]));
                    }
                }
            }

            // Each header column is written only when the detail table has that column.
            // FurtherDescription carries no trailing tab, and each UDF name is prefixed with a
            // tab, matching how the data lines are built below.
            UDFColumn[] detailUdfList = new UDFUtil(myCommand.myDBSetting).GetUDF("XFERDTL");

            StringBuilder tabTitle = new StringBuilder();
            if (detailTable.Columns.Contains("ItemCode"))
            {
                tabTitle.Append("ItemCode\t");
            }
            if (detailTable.Columns.Contains("Description"))
            {
                tabTitle.Append("Description\t");
            }
            if (detailTable.Columns.Contains("UOM"))
            {
                tabTitle.Append("UOM\t");
            }
            if (detailTable.Columns.Contains("BatchNo"))
            {
                tabTitle.Append("BatchNo\t");
            }
            if (detailTable.Columns.Contains("ProjNo"))
            {
                tabTitle.Append("ProjNo\t");
            }
            if (detailTable.Columns.Contains("DeptNo"))
            {
                tabTitle.Append("DeptNo\t");
            }
            if (detailTable.Columns.Contains("Qty"))
            {
                tabTitle.Append("Qty\t");
            }
            if (detailTable.Columns.Contains("UnitCost"))
            {
                tabTitle.Append("UnitCost\t");
            }
            if (detailTable.Columns.Contains("SubTotal"))
            {
                tabTitle.Append("SubTotal\t");
            }
            if (detailTable.Columns.Contains("PrintOut"))
            {
                tabTitle.Append("PrintOut\t");
            }
            if (detailTable.Columns.Contains("FurtherDescription"))
            {
                tabTitle.Append("FurtherDescription");
            }
            foreach (UDFColumn udfColumn in detailUdfList)
            {
                if (detailTable.Columns.Contains(udfColumn.FieldName))
                {
                    tabTitle.Append("\t");
                    tabTitle.Append(udfColumn.FieldName);
                }
            }
            builder.AppendLine(tabTitle.ToString());

            // Select without a row-state argument returns current rows only, so lines marked
            // deleted are not exported.
            foreach (DataRow detailRow in detailTable.Select("", "Seq"))
            {
                string line = "";
                if (detailRow.Table.Columns.Contains("ItemCode"))
                {
                    line += Misc.StringHelper.AddDoubleQuoteString(detailRow["ItemCode"].ToString()) + "\t";
                }

                if (detailRow.Table.Columns.Contains("Description"))
                {
                    line += Misc.StringHelper.AddDoubleQuoteString(detailRow["Description"].ToString()) + "\t";
                }

                if (detailRow.Table.Columns.Contains("UOM"))
                {
                    line += Misc.StringHelper.AddDoubleQuoteString(detailRow["UOM"].ToString()) + "\t";
                }

                if (detailRow.Table.Columns.Contains("BatchNo"))
                {
                    line += Misc.StringHelper.AddDoubleQuoteString(detailRow["BatchNo"].ToString()) + "\t";
                }

                if (detailRow.Table.Columns.Contains("ProjNo"))
                {
                    line += Misc.StringHelper.AddDoubleQuoteString(detailRow["ProjNo"].ToString()) + "\t";
                }

                if (detailRow.Table.Columns.Contains("DeptNo"))
                {
                    line += Misc.StringHelper.AddDoubleQuoteString(detailRow["DeptNo"].ToString()) + "\t";
                }

                if (detailRow.Table.Columns.Contains("Qty"))
                {
                    decimal qty = Convert.ToDecimal(detailRow["Qty"]);
                    line += myDecimalSetting.FormatQuantity(qty) + "\t";
                }

                if (detailRow.Table.Columns.Contains("UnitCost"))
                {
                    decimal unitCost = Convert.ToDecimal(detailRow["UnitCost"]);
                    line += myDecimalSetting.FormatCost(unitCost) + "\t";
                }

                if (detailRow.Table.Columns.Contains("SubTotal"))
                {
                    decimal subTotal = Convert.ToDecimal(detailRow["SubTotal"]);
                    line += myDecimalSetting.FormatCurrency(subTotal) + "\t";
                }

                if (detailRow.Table.Columns.Contains("PrintOut"))
                {
                    line += Convert.TextToBoolean(detailRow["PrintOut"]).ToString() + "\t";
                }

                if (detailRow.Table.Columns.Contains("FurtherDescription"))
                {
                    string furtherDescription = detailRow["FurtherDescription"].ToString();

                    //Trim empty
                    int iLoopPos = furtherDescription.Length;
                    for (; iLoopPos > 0; iLoopPos--)
                    {
                        if (furtherDescription[iLoopPos - 1] != '\0')
                        {
                            break;
                        }
                    }
                    // Trailing '\0' characters are removed; for example "abc\0\0" becomes "abc",
                    // and a string of only '\0' becomes empty.
                    furtherDescription = furtherDescription.Substring(0, iLoopPos);

                    // No tab follows this value; every UDF cell below starts with its own tab.
                    line += Misc.StringHelper.AddDoubleQuoteString(furtherDescription);
                }

                foreach (UDFColumn column in detailUdfList)
                {
                    if (detailRow.Table.Columns.Contains(column.FieldName))
                    {
                        if (column.Type == UDFType.String || column.Type == UDFType.Text || column.Type == UDFType.ImageLink || column.Type == UDFType.Text)
                        {
                            line += "\t" + Misc.StringHelper.AddDoubleQuoteString(detailRow[column.FieldName].ToString());
                        }
                        else if (column.Type == UDFType.MultipleLineString)
                        {
                            string rtfText = detailRow[column.FieldName].ToString();

                            //Trim empty
                            int iLoopPos = rtfText.Length;
                            for (; iLoopPos > 0; iLoopPos--)
                            {
                                if (rtfText[iLoopPos - 1] != '\0')
                                {
                                    break;
                                }
                            }
                            rtfText = rtfText.Substring(0, iLoopPos);

                            line += "\t" + Misc.StringHelper.AddDoubleQuoteString(rtfText);
                        }
                        else if (column.Type == UDFType.Bit)
                        {
                            line += "\t" + Convert.TextToBoolean(detailRow[column.FieldName]).ToString();
                        }
                        else if (column.Type == UDFType.DateTime)
                        {
                            string s = "";
                            if (detailRow[column.FieldName] != DBNull.Value)
                            {
                                s = myCommand.GeneralSetting.FormatDate(Convert.ToDateTime(detailRow[column.FieldName]));
                            }
                            line += "\t" + s;
                        }
                        else if (column.Type == UDFType.Decimal)
                        {
                            line += "\t" + Convert.ToDecimal(detailRow[column.FieldName]);
                        }
                        else if (column.Type == UDFType.Integer)
                        {
                            line += "\t" + Convert.ToInt32(detailRow[column.FieldName]);
                        }
                    }
                }
                builder.AppendLine(line);
            }
            return builder.ToString();
        }
        #endregion

        #region Detail Special Methods
        /// <summary>
        /// Removes the detail ColumnChanged handler and puts the table in load mode. This is not
        /// counted like DisableColumnChanged: each EndLoadDetailData adds the handler again, so
        /// calls must pair one to one.
        /// </summary>
        public void BeginLoadDetailData()
        {
            myDetailTable.ColumnChanged -= new DataColumnChangeEventHandler(myDetailTable_ColumnChanged);
            myDetailTable.BeginLoadData();
        }

        /// <summary>
        /// Re-attaches the handler and recomputes Total from the current lines. This covers any
        /// SubTotal written while the handler was detached.
        /// </summary>
        public void EndLoadDetailData()
        {
            myDetailTable.EndLoadData();
            myDetailTable.ColumnChanged += new DataColumnChangeEventHandler(myDetailTable_ColumnChanged);
            UpdateSubTotal();
        }

        /// <summary>
        /// Current lines in Seq order. The int indexes taken by EditDetail, DeleteDetail and
        /// InsertDetailBefore refer to this order.
        /// </summary>
        public DataRow[] GetValidDetailRows()
        {
            return myDetailTable.Select("", "Seq", DataViewRowState.CurrentRows);
        }

        #endregion
        
        /// <summary>
        /// Detaches the handlers, drops the command reference and empties both tables along with
        /// their columns. The object cannot be used afterwards.
        /// </summary>
        public void PrepareForDispose()
		{
			myCommand = null;
			myMasterTable.ColumnChanged-=new DataColumnChangeEventHandler(myMasterTable_ColumnChanged);
			myDetailTable.RowChanged-=new DataRowChangeEventHandler(myDetailTable_RowChanged);
			myDetailTable.ColumnChanged-=new DataColumnChangeEventHandler(myDetailTable_ColumnChanged);
			myDetailTable.RowDeleting-=new DataRowChangeEventHandler(myDetailTable_RowDeleting);
			myDetailTable.RowDeleted-=new DataRowChangeEventHandler(myDetailTable_RowDeleted);
			myMasterTable.Clear();
			myDetailTable.Clear();
			myMasterTable.PrimaryKey=null;
			myMasterTable.Columns.Clear();
			myDetailTable.PrimaryKey=null;
			myDetailTable.Columns.Clear();
		}

		/// <summary>
		/// Returns false when there is no "ShadowMaster" table to compare with. Any pending detail
		/// change returns true; otherwise the master table is compared with the shadow copy.
		/// </summary>
		public bool IsModified()
		{
			if (myDataSet.Tables.IndexOf("ShadowMaster") < 0)
			{
				return false;
			}
			if (myDetailTable.GetChanges() != null)
			{
				return true;
			}
			else
			{
				DataTable masterTable = myDataSet.Tables[ "Master" ];
				DataTable shadowMasterTable = myDataSet.Tables[ "ShadowMaster" ];

				return !DataTableHelper.IsTablesEqual(masterTable, shadowMasterTable);
			}
		}

        /// <summary>
        /// Throws in View. The new line gets a Seq after the last current line, as chosen by
        /// SeqUtils.
        /// </summary>
        public StockTransferDetail AddDetail()
        {
            if (myAction == StockTransferAction.View)
            {
                throw new Exception(Localizer.GetString(StockTransferStringId.ErrorMessage_CannotEdit));
            }

            int seq = SeqUtils.GetLastSeq(this.GetValidDetailRows());

            return InternalAddDetail(seq);
        }

        /// <summary>
        /// Obtain the detail record based on the detail primary key.
        /// </summary>
        /// <param name="dtlKey">Detail Key</param>
        public StockTransferDetail GetDetailByDtlKey(long dtlKey)
        {
            // Looks the row up through the detail table's primary key, and returns null for
            // missing or deleted rows.
            DataRow row = myDetailTable.Rows.Find(dtlKey);

            if (row == null || row.RowState == DataRowState.Deleted)
            {
                return null;
            }

            return new StockTransferDetail(row, this);

        }

        /// <summary>
        /// The index counts current lines in Seq order. SeqUtils picks a Seq that places the new
        /// line before the line at that index.
        /// </summary>
        public StockTransferDetail InsertDetailBefore(int index)
        {
            if (myAction == StockTransferAction.View)
            {
                throw new Exception(Localizer.GetString(StockTransferStringId.ErrorMessage_CannotEdit));
            }

            int seq = SeqUtils.GetNewSeqAtThisIndex(index, GetValidDetailRows());

            return InternalAddDetail(seq);
        }

        /// <summary>
        /// Edit the detail record based on index number.
        /// </summary>
        /// <param name="index">The index of the detail record to be edited.</param>
        public StockTransferDetail EditDetail(int index)
        {
            if (myAction == StockTransferAction.View)
            {
                throw new InvalidOperationException("Cannot edit detail in the document which is in View mode.");
            }

            // An index outside the current lines returns null instead of throwing.
            DataRow[] rows = GetValidDetailRows();
            if (index >= 0 && index < rows.Length)
            {
                return new StockTransferDetail(rows[index], this);
            }

            return null;
        }

        /// <summary>
        /// Returns null for an unknown key but throws for a deleted line, whereas GetDetailByDtlKey
        /// returns null in both cases.
        /// </summary>
        public StockTransferDetail EditDetail(long dtlKey)
        {
            if (myAction == StockTransferAction.View)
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
            
            return new StockTransferDetail(row, this);
        }

        /// <summary>
        /// Marks the line deleted, which fires RowDeleting and RowDeleted. Total is then recomputed
        /// and the delete scripts run. Returns false for an index out of range.
        /// </summary>
        public bool DeleteDetail(int index)
        {
            if (myAction == StockTransferAction.View)
            {
                throw new Exception(Localizer.GetString(StockTransferStringId.ErrorMessage_CannotEdit));
            }

            DataRow[] rows = GetValidDetailRows();
            if (index >= 0 && index < rows.Length)
            {
                rows[index].Delete();
                return true;
            }

            return false;
        }

        //Delete the row of data based on DtlKey
        public bool DeleteDetail(long dtlKey)
        {
            if (myAction == StockTransferAction.View)
            {
                throw new InvalidOperationException("Cannot delete detail in the document which is in View mode.");
            }

            // Returns false for an unknown key or for a line already marked deleted.
            DataRow row = myDetailTable.Rows.Find(dtlKey);
            if (row == null || row.RowState == DataRowState.Deleted)
            {
                return false;
            }
            row.Delete();
            return true;
        }

        /// <summary>
        /// Each deletion fires the delete handlers, so Total is recomputed once per removed line.
        /// </summary>
        public void ClearDetails()
        {
            if (myAction == StockTransferAction.View)
            {
                throw new InvalidOperationException("Cannot clear all details in the document which is in View mode.");
            }

            foreach (DataRow row in GetValidDetailRows())
            {
                row.Delete();
            }
        }

        /// <summary>
        /// Builds the line before adding it. It gets a new Guid if that column exists, new DtlKey
        /// and InDtlKey values from the registry, the master DocKey, the given Seq and PrintOut set
        /// to true. ProjNo and DeptNo come from the login user. Adding the row raises RowChanged
        /// with DataRowAction.Add, which runs the OnNewDetail script.
        /// </summary>
        private StockTransferDetail InternalAddDetail(int seq)
        {
            DataRow row = myDetailTable.NewRow();
            if (row.Table.Columns.Contains("Guid"))
            {
                row["Guid"] = System.Guid.NewGuid();
            }

            DBRegistry registry = DBRegistry.Create(myCommand.myDBSetting);
            row["DtlKey"] = registry.IncOne(new GlobalUniqueKey());
            row["InDtlKey"] = registry.IncOne(new GlobalUniqueKey());
            row["DocKey"] = myRow["DocKey"];
            row["Seq"] = seq;
            row["PrintOut"] = Convert.BooleanToText(true);
            row["ProjNo"] = myUserAuthentication.DefaultProject;
            row["DeptNo"] = myUserAuthentication.DefaultDepartment;

            // The nearest existing line's ProjNo and DeptNo override the user's defaults, so
            // consecutive lines share them.
            CopyLastDetailRow(row);

            row.EndEdit();
            myDetailTable.Rows.Add(row);
            return new StockTransferDetail(row, this);
        }

        /// <summary>
        /// Returns the current line with the largest Seq below seq, or else the one with the
        /// smallest Seq above it, or null when there are none. With Seqs 10, 20 and 30, seq 25
        /// gives 20 and seq 5 gives 10.
        /// </summary>
        private DataRow GetLastDetailRow(int seq)
        {
            DataRow[] rows = myDetailTable.Select(
                string.Format("Seq < {0}", seq),
                "Seq DESC");
            if (rows.Length == 0)
            {
                rows = myDetailTable.Select(
                    string.Format("Seq > {0}", seq),
                    "Seq");
            }

            if (rows.Length > 0)
            {
                return rows[0];
            }
            return null;
        }

        private void CopyLastDetailRow(DataRow row)
        {
            string[] copyColumns = new string[] { "ProjNo", "DeptNo" };

            DataRow lastRow = GetLastDetailRow(Convert.ToInt32(row["Seq"]));
            if (lastRow != null)
            {
                foreach (string columnName in copyColumns)
                {
                    if (row.Table.Columns.Contains(columnName))
                    {
                        row[columnName] = lastRow[columnName];
                    }
                }
            }
        }

        /// <summary>
        /// Applies only to FromLocation. With no handler attached, or when the handler approves,
        /// every serial number row is deleted. A refusal replaces the proposed value with the
        /// current one, so the location stays the same.
        /// </summary>
        void myMasterTable_ColumnChanging(object sender, DataColumnChangeEventArgs e)
        {
            if (String.Compare(e.Column.ColumnName, "FromLocation", true) == 0)
            {
                bool bChange = true;
                if (LocationChangedEvent != null)
                {
                    bChange = LocationChangedEvent(-1, e.ProposedValue.ToString());
                }

                if (bChange)
                {
                    foreach (DataRow dr in mySerialNoTable.Select(""))
                    {
                        dr.Delete();
                    }
                }
                else
                {
                    e.ProposedValue = e.Row["FromLocation"];
                }
            }
        }

        /// <summary>
        /// Each call must be balanced by EnableColumnChanged. Two Disable calls need two Enable
        /// calls before the handlers run again.
        /// </summary>
        public void DisableColumnChanged()
        {
            myDisableColumnChangedCounter++;
        }

        public void EnableColumnChanged()
        {
            // Calling Enable at zero does nothing, so the counter never goes negative.
            if (myDisableColumnChangedCounter > 0)
            {
                myDisableColumnChangedCounter--;
            }
        }

        public bool IsColumnChangedDisable()
        {
            return myDisableColumnChangedCounter > 0;
        }
        /// <summary>
        /// Does nothing while changes are disabled. A FromLocation change recomputes the unit cost
        /// of every current line from the new location. Every other unsuppressed column change,
        /// including Total, only runs the OnMasterColumnChanged script.
        /// </summary>
        void myMasterTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
		{
            if (IsColumnChangedDisable())
            {
                return;
            }

            if (String.Compare(e.Column.ColumnName, "FromLocation", true) == 0)
            {
                foreach (DataRow detailRow in GetValidDetailRows())
                {
                    UpdateUnitCost(detailRow);
                }
            }

            StockTransferMasterColumnChangedEventArgs eventArgs = new StockTransferMasterColumnChangedEventArgs(e.Column.ColumnName, this);
            myScriptObject.RunMethod("OnMasterColumnChanged",
                new Type[] { eventArgs.GetType() },
                new object[] { eventArgs });
		}
		
		/// <summary>
		/// Dispatches by column. ItemCode loads the item, normalises the code, optionally copies
		/// item details, clears BatchNo and recomputes cost. UOM and BatchNo recompute cost. Qty
		/// and UnitCost recompute the subtotal, and SubTotal refreshes the master Total. The script
		/// runs for every unsuppressed change.
		/// </summary>
		void myDetailTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
		{
            if (IsColumnChangedDisable())
            {
                return;
            }

            if (String.Compare(e.Column.ColumnName, "ItemCode", true) == 0)
            {
                // If no item matches the entered code, the row keeps the text and only the script
                // runs.
                StockDocumentItem item = myCommand.myHelper.LoadStockDocumentItem(e.Row[e.Column].ToString());

                if (item != null)
                {
                    if (!e.Row["ItemCode"].ToString().Equals(item.ItemCode))
                    {
                        // The counter stops this handler from re-entering when the full item code
                        // is written back.
                        DisableColumnChanged();
                        e.Row["ItemCode"] = item.ItemCode;//Change to full item code.
                        EnableColumnChanged();
                    }
                    
                    if (myEnableAutoLoadItemDetail)
                    {
                        if (!e.Row["Description"].Equals(item.Description))
                        {
                            e.Row["Description"] = item.Description;
                        }

                        if (!e.Row["FurtherDescription"].Equals(item.FurtherDescription))
                        {
                            if (item.FurtherDescription != DBNull.Value)
                            {
                                e.Row["FurtherDescription"] = Misc.Rtf.ToArialRichText(item.FurtherDescription.ToString());
                            }
                            else
                            {
                                e.Row["FurtherDescription"] = DBNull.Value;
                            }
                        }

                        if (!e.Row["UOM"].Equals(item.UOM))
                        {
                            e.Row["UOM"] = item.UOM;
                        }
                    }

                    // Clearing BatchNo re-enters this handler through the BatchNo branch. That
                    // recomputes the unit cost and runs the script for BatchNo.
                    if (!e.Row.IsNull("BatchNo"))
                    {
                        e.Row["BatchNo"] = DBNull.Value;
                    }

                    UpdateUnitCost(e.Row);
                }
            }
            else if (string.Compare(e.Column.ColumnName, "UOM", true) == 0 || string.Compare(e.Column.ColumnName, "BatchNo", true) == 0)
            {
                UpdateUnitCost(e.Row);

                if (string.Compare(e.Column.ColumnName, "UOM", true) == 0)
                {
                    // The expected serial count is the quantity in base units. With Qty 2 and an
                    // item rate of 12 for the UOM, it is RoundQuantity(24), which is 24. A
                    // different count raises ShowSerialNumberEntryFormEvent.
                    decimal qty = Convert.ToDecimal(e.Row["Qty"]);
                    decimal itemRate = InvoicingHelper.GetItemRate(myCommand.DBSetting, e.Row["ItemCode"].ToString(), e.Row["UOM"].ToString());
                    Int64 qtyCount = System.Convert.ToInt64(myDecimalSetting.RoundQuantity(qty * itemRate));

                    if (GetSerialNumberCount(Convert.ToInt64(e.Row["DtlKey"])) != qtyCount && ShowSerialNumberEntryFormEvent != null)
                    {
                        ShowSerialNumberEntryFormEvent(Convert.ToInt64(e.Row["DtlKey"]));
                    }
                }
            }
            else if (string.Compare(e.Column.ColumnName, "Qty", true) == 0 ||
                string.Compare(e.Column.ColumnName, "UnitCost", true) == 0)
            {
                if (string.Compare(e.Column.ColumnName, "Qty", true) == 0)
                {
                    // The cost is recomputed for the new quantity. Writing UnitCost re-enters this
                    // handler, which also recalculates SubTotal.
                    UpdateUnitCost(e.Row);
                    decimal qty = Convert.ToDecimal(e.Row["Qty"]);
                    decimal itemRate = InvoicingHelper.GetItemRate(myCommand.DBSetting, e.Row["ItemCode"].ToString(), e.Row["UOM"].ToString());
                    Int64 qtyCount = System.Convert.ToInt64(myDecimalSetting.RoundQuantity(qty * itemRate));

                    if (GetSerialNumberCount(Convert.ToInt64(e.Row["DtlKey"])) != qtyCount && ShowSerialNumberEntryFormEvent != null)
                    {
                        ShowSerialNumberEntryFormEvent(Convert.ToInt64(e.Row["DtlKey"]));
                    }
                }

                // Writing SubTotal re-enters this handler through the SubTotal branch, which
                // recomputes the master Total.
                CalcSubTotal(e.Row);
            }
            else if (string.Compare(e.Column.ColumnName, "SubTotal", true) == 0)
            {
                UpdateSubTotal();
            }

            StockTransferDetailColumnChangedEventArgs eventArgs = new StockTransferDetailColumnChangedEventArgs(e.Column.ColumnName, this, e.Row);
            myScriptObject.RunMethod("OnDetailColumnChanged",
                new Type[] { eventArgs.GetType() },
                new object[] { eventArgs });
		}

		/// <summary>
		/// Runs before the row is marked deleted, so the script can still read the line's values.
		/// </summary>
		void myDetailTable_RowDeleting(object sender, DataRowChangeEventArgs e)
		{
            StockTransferDetailDeletingEventArgs eventArgs = new StockTransferDetailDeletingEventArgs(this, e.Row);
            myScriptObject.RunMethod("OnDetailDeleting",
                new Type[] { eventArgs.GetType() },
                new object[] { eventArgs });
		}

		/// <summary>
		/// Total is recomputed first, so the OnDetailDeleted script sees the reduced total.
		/// </summary>
		void myDetailTable_RowDeleted(object sender, DataRowChangeEventArgs e)
		{
            UpdateSubTotal();

            StockTransferDetailDeletedEventArgs eventArgs = new StockTransferDetailDeletedEventArgs(this);
            myScriptObject.RunMethod("OnDetailDeleted",
                new Type[] { eventArgs.GetType() },
                new object[] { eventArgs });
		}

		void myDetailTable_RowChanged(object sender, DataRowChangeEventArgs e)
		{
			// Only additions run a script; ordinary edits and commits on the row are ignored here.
			if (e.Action == DataRowAction.Add)
			{
                StockTransferNewDetailEventArgs eventArgs = new StockTransferNewDetailEventArgs(this, e.Row);
                myScriptObject.RunMethod("OnNewDetail",
                    new Type[] { eventArgs.GetType() },
                    new object[] { eventArgs });
			}
		}

        /// <summary>
        /// When both Qty and UnitCost are null, SubTotal is cleared. Otherwise it is the rounded
        /// quantity times the rounded cost, rounded to currency. With a quantity of 3 and a cost of
        /// 1.25, SubTotal becomes RoundCurrency(3.75).
        /// </summary>
        public void CalcSubTotal(DataRow row)
        {
            if (row["Qty"] == DBNull.Value && row["UnitCost"] == DBNull.Value)
            {
                row["SubTotal"] = DBNull.Value;
                return;
            }

            decimal qty = myDecimalSetting.RoundQuantity(row["Qty"]);
            decimal unitCost = myDecimalSetting.RoundCost(row["UnitCost"]);

            decimal subTotal = myDecimalSetting.RoundCurrency(qty * unitCost);

            row["SubTotal"] = subTotal;
        }
		 
		/// <summary>
		/// Sums SubTotal over the current lines into the master Total and commits that edit at
		/// once. The write fires the master ColumnChanged handler, which runs OnMasterColumnChanged
		/// for "Total".
		/// </summary>
		public void UpdateSubTotal()
		{
			decimal total;
			total = 0;

            foreach (DataRow dr in GetValidDetailRows())
            {
                total += Convert.ToDecimal(dr["SubTotal"]);
            }
			myRow.BeginEdit();
			myRow["Total"] = total;
			myRow.EndEdit();
		}

		/// <summary>
		/// Recalculates the given lines with the handler detached, so there is no per-line cascade,
		/// then recomputes Total once in EndLoadDetailData.
		/// </summary>
		public void RecalcRows(DataRow[] rowList)
		{
            BeginLoadDetailData();
            foreach (DataRow row in rowList)
			{
                CalcSubTotal(row);
			}
            EndLoadDetailData();
		}
        public void RecalcAll()
        {
            RecalcRows(this.GetValidDetailRows());
        }

        /// <summary>
        /// Does nothing without an item code, without a FromLocation, or when Qty is not positive.
        /// New lines use the new-document cost. Existing lines pass their original Qty and UnitCost
        /// and the FIFO cost stored for their DtlKey. Lines in any other row state get no cost and
        /// are left unchanged.
        /// </summary>
        public void UpdateUnitCost(DataRow r)
        {
            if (r["ItemCode"] == DBNull.Value || !FromLocation.HasValue)
            {
                return;
            }

            decimal qty = Convert.ToDecimal(r["Qty"]);

            if (qty > 0)
            {
                UTDCosting utdCostProvider = UTDCosting.Create(this.myCommand.myDBSetting);
                ComputedCost cost = null;
                UTDCostHelper utdCostHelper = UTDCostHelper.Create(this.myCommand.DBSetting,
                    r["ItemCode"].ToString(), r["UOM"].ToString(), (string)FromLocation, r["BatchNo"], (DateTime)DocDate);
                
                if (r.RowState == DataRowState.Added)
                {
                    cost = utdCostProvider.GetNewUTDCost(utdCostHelper, qty, false);
                }
                else if (r.RowState == DataRowState.Modified || r.RowState == DataRowState.Unchanged)
                {
                    FIFOCost fifoCost = StockCosting.Create(this.myCommand.myDBSetting).GetFIFOCostForDtlKey(Convert.ToInt64(r["DtlKey"]));

                    cost = utdCostProvider.GetEditUTDCost(utdCostHelper,
                        Convert.ToDecimal(r["Qty", DataRowVersion.Original]),
                        qty,
                        Convert.ToDecimal(r["UnitCost", DataRowVersion.Original]),
                        fifoCost, false
                    );
                }

                if (cost != null)
                {
                    // Unit cost is the negated total cost divided by quantity. A TotalCost of -50
                    // with a Qty of 4 gives 12.5.
                    r["UnitCost"] = -cost.TotalCost / qty;
                    r.EndEdit();
                }
            }
        }

        /// <summary>
        /// Applies only to ItemCode on rows that have a DtlKey. With no handler attached the change
        /// goes through and serial numbers are kept. Approval deletes the serial numbers of that
        /// DtlKey; refusal restores the current code.
        /// </summary>
        void myDetailTable_ColumnChanging(object sender, DataColumnChangeEventArgs e)
        {
            if (String.Compare(e.Column.ColumnName, "ItemCode", true) == 0)
            {
                if (e.Row["DtlKey"].ToString().Trim().Length == 0)
                {
                    return;
                }

                if (ConfirmChangingItemCodeEvent != null)
                {
                    if (ConfirmChangingItemCodeEvent(Convert.ToInt64(e.Row["DtlKey"]), e.ProposedValue.ToString()))
                    {
                        foreach (DataRow dr in mySerialNoTable.Select("DtlKey = " + e.Row["DtlKey"].ToString()))
                        {
                            dr.Delete();
                        }
                    }
                    else
                    {
                        e.ProposedValue = e.Row["ItemCode"];
                    }
                }
            }
        }

        #region Column properties
        internal DataRow MasterRow
        {
            get
            {
                return myRow;
            }
        }

        /// <summary>
        /// Read-only here; the key comes from the loaded master row.
        /// </summary>
        public long DocKey
        {
            get
            {
                return Convert.ToInt64(myRow["DocKey"]);
            }
        }

        public DBString DocNo
        {
            get { return Convert.ToDBString(myRow["DocNo"]); }
            set { myRow["DocNo"] = Convert.ToDBObject(value); 
            }
        }
        /// <summary>
        /// The setter stores only the date part; a null value stores DBNull.
        /// </summary>
        public DBDateTime DocDate
        {
            get { return Convert.ToDBDateTime(myRow["DocDate"]); }
            set
            {
                if (value.HasValue)
                {
                    myRow["DocDate"] = Convert.ToDBObject((DBDateTime)((DateTime)value).Date);
                }
                else
                {
                    myRow["DocDate"] = DBNull.Value;
                }
            }
        }
        public DBString Description
        {
            get { return Convert.ToDBString(myRow["Description"]); }
            set { myRow["Description"] = Convert.ToDBObject(value); }
        }
        /// <summary>
        /// Read-only; UpdateSubTotal maintains it from the detail subtotals.
        /// </summary>
        public DBDecimal Total
        {
            get { return Convert.ToDBDecimal(myRow["Total"]); }
        }
        /// <summary>
        /// Non-null text is converted to rich text before it is stored.
        /// </summary>
        public DBString Note
        {
            get { return Convert.ToDBString(myRow["Note"]); }
            set
            {
                if (value.HasValue)
                {
                    myRow["Note"] = Misc.Rtf.ToArialRichText((string)value);
                }
                else
                {
                    myRow["Note"] = Convert.ToDBObject(value);
                }
            }
        }
        public DBString Remark1
        {
            get { return Convert.ToDBString(myRow["Remark1"]); }
            set { myRow["Remark1"] = Convert.ToDBObject(value); }
        }
        public DBString Remark2
        {
            get { return Convert.ToDBString(myRow["Remark2"]); }
            set { myRow["Remark2"] = Convert.ToDBObject(value); }
        }
        public DBString Remark3
        {
            get { return Convert.ToDBString(myRow["Remark3"]); }
            set { myRow["Remark3"] = Convert.ToDBObject(value); }
        }
        public DBString Remark4
        {
            get { return Convert.ToDBString(myRow["Remark4"]); }
            set { myRow["Remark4"] = Convert.ToDBObject(value); }
        }
        public Int16 PrintCount
        {
            get { return Convert.ToInt16(myRow["PrintCount"]); }
        }
        /// <summary>
        /// Stored as boolean text and changed through CancelDocument and UncancelDocument.
        /// </summary>
        public bool Cancelled
        {
            get { return Convert.TextToBoolean(myRow["Cancelled"]); }
        }
        public DBDateTime LastModified
        {
            get { return Convert.ToDBDateTime(myRow["LastModified"]); }
        }
        public DBString LastModifiedUserID
        {
            get { return Convert.ToDBString(myRow["LastModifiedUserID"]); }
        }
        public DBDateTime CreatedTimeStamp
        {
            get { return Convert.ToDBDateTime(myRow["CreatedTimeStamp"]); }
        }
        public DBString CreatedUserID
        {
            get { return Convert.ToDBString(myRow["CreatedUserID"]); }
        }
        public DBString RefDocNo
        {
            get { return Convert.ToDBString(myRow["RefDocNo"]); }
            set { myRow["RefDocNo"] = Convert.ToDBObject(value); }
        }
        public bool CanSync
        {
            get { return Convert.TextToBoolean(myRow["CanSync"]); }
            set { myRow["CanSync"] = Convert.BooleanToText(value); }
        }

        public DBString ExternalLinkText
        {
            get { return Convert.ToDBString(myRow["ExternalLink"]); }
            set { myRow["ExternalLink"] = Convert.ToDBObject(value); }
        }
        /// <summary>
        /// Wraps the same "ExternalLink" column that ExternalLinkText reads and writes.
        /// </summary>
        public ExternalLink ExternalLink
        {
            get
            {
                return new ExternalLink(myRow, "ExternalLink");
            }
        }
        /// <summary>
        /// Setting this runs the master ColumnChanging check, which can revert the value. The
        /// ColumnChanged handler then recomputes every line's unit cost.
        /// </summary>
        public DBString FromLocation
        {
            get { return Convert.ToDBString(myRow["FromLocation"]); }
            set { myRow["FromLocation"] = Convert.ToDBObject(value); }
        }
        public DBString ToLocation
        {
            get { return Convert.ToDBString(myRow["ToLocation"]); }
            set { myRow["ToLocation"] = Convert.ToDBObject(value); }
        }
        public DBString Reason
        {
            get { return Convert.ToDBString(myRow["Reason"]); }
            set { myRow["Reason"] = Convert.ToDBObject(value); }
        }
        public DBString AuthorisedBy
        {
            get { return Convert.ToDBString(myRow["AuthorisedBy"]); }
            set { myRow["AuthorisedBy"] = Convert.ToDBObject(value); }
        }
        public DBString Ref
        {
            get { return Convert.ToDBString(myRow["Ref"]); }
            set { myRow["Ref"] = Convert.ToDBObject(value); }
        }

        #region IUDFSupport Members
        /// <summary>
        /// Returns a new UDFRecord over the master row on every call.
        /// </summary>
        public UDFRecord UDF
        {
            get { return new UDFRecord(myRow); }
        }
        #endregion
        #endregion
    }

}
