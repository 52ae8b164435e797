/*
 * Wraps one stock cost-update document held in a DataSet with a single-row Master table, a Detail
 * table and a History table, and lets callers edit, save, cancel, void, import and export it. A
 * mode held in myAction decides what may run: View blocks Save, Cancel, XML/DataSet import and
 * detail changes, Edit() moves View to Edit, and Save() or Cancel() return the document to View.
 * Column and row events on Master and Detail are routed into named methods on a ScriptObject. An
 * ItemCode or UOM change on a detail row can also pull item data through the command's helper.
 * Import reads XML, another DataSet or tab-delimited text, and the tab-delimited export writes the
 * key/value rows and ItemCode header row that the text import looks for. Saving, deleting and temp
 * saving are handed to the StockUpdateCostCommand passed in at construction.
 */
using System;
using System.Collections;
using System.Data;
using System.Text;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Invoicing ;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Application;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Scripting;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Stock.StockUpdateCost
{	
	/// <summary>
	/// The constructor needs Master to hold at least one row, because myRow is taken from Rows[0].
	/// Every master property below reads and writes through that cached row.
	/// </summary>
	public class StockUpdateCost : IImportExport
	{
        /// <summary>
        /// Raised by the DocNoFormatName setter before the new name is stored, so a handler that
        /// reads DocNoFormatName still sees the previous value.
        /// </summary>
        public event SetDocNoFormatEventHandler SetDocNoFormatEvent;
        /// <summary>
        /// Starts empty and changes only through the DocNoFormatName setter.
        /// </summary>
        private string myDocNoFormatName = "";
        
        /// <summary>
        /// Looked up by name in the constructor. If the DataSet has no table with this name, the
        /// DataTableCollection indexer yields null and DataTableHistory returns null.
        /// </summary>
        private const string HistoryTableName = "History";

		/// <summary>
		/// Master, Detail and History are all taken from this set, and Cancel rejects changes
		/// across the whole set at once.
		/// </summary>
		internal DataSet myDataSet;
		/// <summary>
		/// Current mode. Edit() moves it from View to Edit, while Save() and Cancel() set it back
		/// to View.
		/// </summary>
		private StockUpdateCostAction myAction;
		/// <summary>
		/// First row of Master, cached once in the constructor; all master property accessors go
		/// through it.
		/// </summary>
		private DataRow myRow;
		
		private StockUpdateCostCommand myCommand;

		private DataTable myMasterTable;
		private DataTable myDetailTable;
        private DataTable myHistoryTable;
        /// <summary>
        /// False after construction. When true, detail ItemCode and UOM changes overwrite
        /// Description, UOM and OldCost with looked-up item data.
        /// </summary>
        private bool myEnableAutoLoadItemDetail;

        /// <summary>
        /// Created for "UpdateCost"; the table event handlers call its OnMasterColumnChanged,
        /// OnDetailColumnChanged, OnNewDetail, OnDetailDeleting and OnDetailDeleted methods.
        /// </summary>
        internal ScriptObject myScriptObject;

	    private object myUserData;

		/// <summary>
		/// When true, Save leaves LastModified and LastModifiedUserID as they are, except for a
		/// document whose action is New.
		/// </summary>
		private bool myKeepLastModifiedInfo;

		/// <summary>
		/// Used to round imported OldCost/NewCost values and to format costs in the tab-delimited
		/// export.
		/// </summary>
		protected DecimalSetting myDecimalSetting;
		protected UserAuthentication myUserAuthentication;

		/// <summary>
		/// Order matters here: the tables are fetched before myRow is read, and handlers are
		/// attached only after both exist. An empty Master throws IndexOutOfRangeException at
		/// Rows[0]. The handlers attached here are removed again in PrepareForDispose, and the
		/// detail ColumnChanged handler is also detached temporarily by BeginLoadDetailData.
		/// </summary>
		internal StockUpdateCost(StockUpdateCostCommand command, DataSet aDataSet, StockUpdateCostAction action)
		{
            myEnableAutoLoadItemDetail = false;
			myCommand = command;
			myDataSet = aDataSet;
			myAction = action;
            myScriptObject = ScriptManager.CreateObject(command.DBSetting, "UpdateCost");
			myMasterTable = myDataSet.Tables["Master"];
			myDetailTable = myDataSet.Tables["Detail"];
            myHistoryTable = myDataSet.Tables[HistoryTableName];
            myRow = myMasterTable.Rows[0];

			myMasterTable.ColumnChanged += new DataColumnChangeEventHandler(myMasterTable_ColumnChanged);
			myDetailTable.RowChanged += new DataRowChangeEventHandler(myDetailTable_RowChanged);
			myDetailTable.ColumnChanged += new DataColumnChangeEventHandler(myDetailTable_ColumnChanged);
			myDetailTable.RowDeleting += new DataRowChangeEventHandler(myDetailTable_RowDeleting);
			myDetailTable.RowDeleted += new DataRowChangeEventHandler(myDetailTable_RowDeleted);

			myDecimalSetting = DecimalSetting.GetOrCreate(command.DBSetting);
			myUserAuthentication = UserAuthentication.GetOrCreate(command.DBSetting);
		}

	    public object UserData
	    {
	        get { return myUserData; }
	        set { myUserData = value; }
	    }

		public ScriptObject ScriptObject
		{
			get { return myScriptObject; }
		}

        /// <summary>
        /// The setter notifies SetDocNoFormatEvent with the incoming value first and stores it
        /// afterwards; when no handler is attached, it only stores.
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
        /// Case-insensitive match against a fixed list of key, numbering, print, void, audit and
        /// LastUpdate columns, so an import never overwrites the identity or bookkeeping of the
        /// open document. For example, "docno" and "LASTUPDATE" return false, and "Description"
        /// returns true.
        /// </summary>
        public static bool CanCopyMasterField(string columnName)
        {
            string[] excludeList = new string[] { 
				"DocKey", "DocNo", "DocDate", "PrintCount", "Cancelled",
				"LastModified", "LastModifiedUserID", "CreatedTimeStamp", "CreatedUserID",
				"LastUpdate", "Guid",
			};

            foreach (string excludeColumnName in excludeList)
            {
                if (string.Compare(excludeColumnName, columnName, true) == 0)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Excludes the key, parent key, ordering and Guid columns. InternalAddDetail assigns
        /// DtlKey, DocKey and Seq itself for every imported detail row.
        /// </summary>
        public static bool CanCopyDetailField(string columnName)
        {
            string[] excludeList = new string[] { 
                "DtlKey", "DocKey", "Seq", "Guid", 
            };

            foreach (string excludeColumnName in excludeList)
            {
                if (string.Compare(excludeColumnName, columnName, true) == 0)
                    return false;
            }

            return true;
        }

        public bool EnableAutoLoadItemDetail
        {
            get { return myEnableAutoLoadItemDetail; }
            set { myEnableAutoLoadItemDetail = value; }
        }

		public StockUpdateCostCommand Command
		{
			get { return myCommand; }
		}

		public DataTable DataTableMaster
		{
			get { return myMasterTable; }
		}

		public DataTable DataTableDetail
		{
			get { return myDetailTable; }
		}

        public System.Data.DataTable DataTableHistory
        {
            get { return myHistoryTable; }
        }

        public System.Data.DataSet StockUpdateCostDataSet
		{
			get { return myDataSet; }
		}

		/// <summary>
		/// Counts only rows that are not deleted, building a sorted array on each call.
		/// </summary>
		public int DetailCount
		{
			get { return GetValidDetailRows().Length; }
		}

		public StockUpdateCostAction Action
		{
			get { return myAction; }
		}

		/// <summary>
		/// Read by Save to decide whether to restamp LastModified and LastModifiedUserID on a
		/// document that is not New.
		/// </summary>
		public bool KeepLastModifiedInfo
		{
			get { return myKeepLastModifiedInfo; }
			set { myKeepLastModifiedInfo = value; }
		}

		/// <summary>
		/// Goes straight to the command with this document and the reason; no mode check is made
		/// here.
		/// </summary>
		public void SaveToTempDocument(string saveReason)
		{
			myCommand.SaveToTempDocument(this, saveReason);
		}

		/// <summary>
		/// Forwards to Save(), which records the logged-in user instead of the argument.
		/// </summary>
		[Obsolete("The userID parameter will be ignored.")]
		public void Save(string userID)
		{
			Save();
		}

		/// <summary>
		/// Throws in View. Otherwise it checks login, the transaction count and the fiscal-year
		/// date of DocDate, then saves only when something changed. A change means the master row
		/// is not Unchanged, any current detail row is not Unchanged, or any detail row is deleted.
		/// If any check or SaveData throws, myAction keeps its current value, so the caller can
		/// retry or Cancel.
		/// </summary>
		public void Save()
		{
			if (myAction == StockUpdateCostAction.View)
                throw new Exception(Localizer.GetString((Enum)StockUpdateCostStringId.ErrorMessage_CannotSave));

			myUserAuthentication.CheckHasLogined();

			TransactionControl.CheckTransactionCount(myCommand.DBSetting);
            myCommand.myFiscalYear.CheckTransactionDate((DateTime)this.DocDate, "StockUpdateCost", myCommand.DBSetting);

			// Starts from the master row's state; the detail checks below can only turn the flag
			// on.
			bool hasModified = myRow.RowState != DataRowState.Unchanged;

			DataRow[] rows = GetValidDetailRows();
			foreach (DataRow row in rows)
			{
				if (!hasModified && row.RowState != DataRowState.Unchanged)
					hasModified = true;
			}

			// Deleted rows are not in GetValidDetailRows, so this catches an edit that only
			// removed details.
			if (hasModified == false)
			{
				if (myDetailTable.Select("", "Seq", DataViewRowState.Deleted).Length != 0)
					hasModified = true;
			}

			if (hasModified)
			{
                // A New document is always stamped, even with KeepLastModifiedInfo set, so the
                // created fields below can copy from a filled LastModified value.
                if (!myKeepLastModifiedInfo || myAction == StockUpdateCostAction.New)
                {
                    myRow["LastModifiedUserID"] = UserAuthentication.GetOrCreate(myCommand.DBSetting).LoginUserID;
                    myRow["LastModified"] = myCommand.DBSetting.GetServerTime();
                }

				// A CreatedTimeStamp that converts to DateTime.MinValue counts as never set and
				// takes the LastModified value, so only the first save fills it.
				if (Convert.ToDateTime(myRow["CreatedTimeStamp"]) == DateTime.MinValue)
				{
					myRow["CreatedTimeStamp"] = myRow["LastModified"];
				}

				// An empty CreatedUserID is filled from LastModifiedUserID, so the creator is
				// recorded once and kept on later saves.
				if (myRow["CreatedUserID"].ToString().Length == 0)
				{
					myRow["CreatedUserID"] = myRow["LastModifiedUserID"];
				}

				// Bumped once per save that has changes; for example, 4 becomes 5. It is in the
				// import exclude list, so a copied document never carries another document's
				// count.
				myRow["LastUpdate"] = Convert.ToInt32(myRow["LastUpdate"]) + 1;

				// Commits any pending proposed values on the master row before the command reads
				// it.
				myRow.EndEdit();

				myCommand.SaveData(this);
			}

			// Set even when nothing changed and nothing was written, so a call to Save() with no
			// edits still leaves Edit/New mode.
			myAction = StockUpdateCostAction.View;
		}

        /// <summary>
        /// Throws in View. Each current detail row whose NewCost is DBNull gets its OldCost copied.
        /// For example, OldCost 12.50 with NewCost empty becomes 12.50, and a NewCost of 0 is kept
        /// because it is not DBNull.
        /// </summary>
        public void FillBlankNewCost()
        {
            if (myAction == StockUpdateCostAction.View)
                throw new Exception(Localizer.GetString((Enum)StockUpdateCostStringId.ErrorMessage_CannotEdit));

            foreach (DataRow row in GetValidDetailRows())
            {
                if (row["NewCost"] == DBNull.Value)
                {
                    row["NewCost"] = row["OldCost"];
                }
            }
        }
		
		/// <summary>
		/// Throws in View. RejectChanges reverts every table in the set to its last accepted state;
		/// detail rows added since then are removed, and deleted ones come back.
		/// </summary>
		public void Cancel()
		{
			if (myAction == StockUpdateCostAction.View)
                throw new Exception(Localizer.GetString((Enum)StockUpdateCostStringId.ErrorMessage_CannotCancel));

			myDataSet.RejectChanges();
			myAction = StockUpdateCostAction.View;
		}
		
		/// <summary>
		/// Only allowed from View. The fiscal-year date check runs before the mode switch, so if it
		/// throws the document stays in View.
		/// </summary>
		public void Edit()
		{
			if (myAction == StockUpdateCostAction.View)
			{
                myCommand.myFiscalYear.CheckTransactionDate((DateTime)this.DocDate, "StockUpdateCost", myCommand.DBSetting);
				myAction = StockUpdateCostAction.Edit;
			}
			else
				throw new InvalidOperationException("Cannot edit the document which is in Edit/New mode.");
		}

		/// <summary>
		/// Only allowed in View. The DocKey is passed to the command; this object's tables and mode
		/// are not changed here.
		/// </summary>
		public void Delete()
		{
			if (myAction == StockUpdateCostAction.View)
				myCommand.Delete(this.DocKey);
			else
				throw new InvalidOperationException("Cannot delete the document which is in Edit/New mode.");
		}

		/// <summary>
		/// Runs Edit, sets Cancelled to the text form of true, then saves. If Edit's date check
		/// throws, nothing is changed. If the save throws, the document is left in Edit with the
		/// flag set, and Cancel() reverts it.
		/// </summary>
		public void CancelDocument(string userID)
		{
			if (myAction == StockUpdateCostAction.View)
			{
				Edit();
				myRow["Cancelled"] = Convert.BooleanToText(true);
				Save(userID);
			}
			else
				throw new InvalidOperationException("Cannot void the document which is in Edit/New mode.");
		}

		/// <summary>
		/// Mirror of CancelDocument that writes the text form of false to Cancelled, with the same
		/// order of Edit, set and save.
		/// </summary>
		public void UncancelDocument(string userID)
		{
			if (myAction == StockUpdateCostAction.View)
			{
				Edit();
				myRow["Cancelled"] = Convert.BooleanToText(false);
				Save(userID);
			}
			else
				throw new InvalidOperationException("Cannot un-void the document which is in Edit/New mode.");
		}

		/// <summary>
		/// WriteSchema puts the table names and column types ahead of the data, so ImportFromXml's
		/// XmlReadMode.Auto can rebuild the Master and Detail tables with their names.
		/// </summary>
		public string ExportAsXml()
		{
			System.IO.StringWriter writer = new System.IO.StringWriter();
			myDataSet.WriteXml(writer, System.Data.XmlWriteMode.WriteSchema);
			return writer.ToString();
		}

        /// <summary>
        /// Parses into a new DataSet with DTDs prohibited and no XmlResolver, so no external
        /// resources are fetched. It then hands off to ImportFromDataSet, where the View check
        /// happens only after parsing.
        /// </summary>
        public void ImportFromXml(string xmlString, bool wholeDocument)
        {
            DataSet newDataSet = new DataSet();
            System.IO.StringReader stringReader = new System.IO.StringReader(xmlString);
            System.Xml.XmlReaderSettings readerSettings = new System.Xml.XmlReaderSettings();
            readerSettings.DtdProcessing = System.Xml.DtdProcessing.Prohibit;
            readerSettings.XmlResolver = null;
            using (System.Xml.XmlReader xmlReader = System.Xml.XmlReader.Create(stringReader, readerSettings))
            {
                newDataSet.ReadXml(xmlReader, System.Data.XmlReadMode.Auto);
            }
            ImportFromDataSet(newDataSet, wholeDocument);
        }

        /// <summary>
        /// Throws in View. Nothing happens unless the first table is named "Master". Master values
        /// come only from the first source row, and only when wholeDocument is true. The second
        /// table, taken by position whatever its name, is appended as new detail rows after the
        /// existing ones; existing details are not cleared.
        /// </summary>
        public void ImportFromDataSet(DataSet newDataSet, bool wholeDocument)
        {
            if (myAction == StockUpdateCostAction.View)
                throw new Exception(Localizer.GetString((Enum)StockUpdateCostStringId.ErrorMessage_CannotImport));

            if (newDataSet.Tables.Count > 0 && newDataSet.Tables[0].TableName == "Master")
            {
                if (wholeDocument)
                {
                    // EndLoadData in the finally block restores normal load behaviour on Master
                    // even when a copy throws part way through.
                    myMasterTable.BeginLoadData();
                    try
                    {
                        DataTable sourceMasterTable = newDataSet.Tables[0];
                        if (sourceMasterTable.Rows.Count > 0)
                        {
                            DataRow sourceRow = sourceMasterTable.Rows[0];
                            foreach (DataColumn sourceColumn in sourceMasterTable.Columns)
                            {
                                if (CanCopyMasterField(sourceColumn.ColumnName))
                                {
                                    int index = myMasterTable.Columns.IndexOf(sourceColumn.ColumnName);
                                    if (index >= 0)
                                    {
                                        // Only columns that pass CanCopyMasterField and exist in
                                        // the target are copied; source columns unknown to Master
                                        // are skipped without error.
                                        myRow[index] = sourceRow[sourceColumn];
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
                    DataTable sourceDetailTable = newDataSet.Tables[1];

                    // A view is used so that the rows can be taken in Seq order without changing
                    // the source table.
                    DataView sourceDetailView = new DataView(sourceDetailTable);
                    // A source without a Seq column is read in its own row order.
                    if (sourceDetailTable.Columns.IndexOf("Seq") >= 0)
                    {
                        sourceDetailView.Sort = "Seq";
                    }

                    // Detaches the detail ColumnChanged handler, so imported ItemCode/UOM values
                    // are not replaced by item lookups and OnDetailColumnChanged does not run.
                    // OnNewDetail still fires through AddDetail.
                    this.BeginLoadDetailData();
                    try
                    {
                        for (int i = 0; i < sourceDetailView.Count; i++)
                        {
                            DataRowView sourceDetailRow = sourceDetailView[i];
                            DataRow targetDetailRow = null;

                            foreach (DataColumn sourceDetailColumn in sourceDetailTable.Columns)
                            {
                                if (CanCopyDetailField(sourceDetailColumn.ColumnName))
                                {
                                    int index = myDetailTable.Columns.IndexOf(sourceDetailColumn.ColumnName);
                                    if (index >= 0)
                                    {
                                        // The target row is created lazily, on the first copyable
                                        // column that exists in Detail. A source row that only has
                                        // excluded or unknown columns, such as just DtlKey and
                                        // Seq, adds no detail.
                                        if (targetDetailRow == null)
                                        {
                                            targetDetailRow = this.AddDetail().Row;
                                        }
                                        targetDetailRow[index] = sourceDetailRow[sourceDetailColumn.ColumnName];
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
        /// Returns false at once when the text parses to fewer than two columns. Rows are scanned
        /// top-down: each row may set a master field when wholeDocument is true. The first row
        /// whose first cell is "ItemCode" (case-insensitive, invariant culture) becomes the header,
        /// and every later row is imported as a detail before the scan stops. The result is true
        /// once any field was set.
        /// </summary>
        public bool ImportFromTabDelimitedText(string tabText, bool wholeDocument)
        {
            DataTable dataTable = StringHelper.TabDelimittedTextToDataTable(tabText);
            if (dataTable.Columns.Count < 2)
            {
                return false;
            }
            
            bool hadApply = false;
            DataTable masterTable = this.myDataSet.Tables["Master"];
            DataTable detailTable = this.myDataSet.Tables["Detail"];
            DataRow masterRow = masterTable.Rows[0];
            for (int fieldInvRowIndex = 0; fieldInvRowIndex < dataTable.Rows.Count; fieldInvRowIndex++)
            {
                DataRow fieldInvRow = dataTable.Rows[fieldInvRowIndex];
                if (wholeDocument)
                {
                    // hadApply is threaded through each call and only ever changes from false to
                    // true.
                    hadApply = this.ImportToMasterTable(hadApply, masterRow, fieldInvRow, fieldInvRowIndex);
                }

                if (string.Compare(fieldInvRow[0].ToString(), "ItemCode", true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                {
                    DataRow columnRow = fieldInvRow;
                    // Every row after the header adds one detail row through ImportToDetailTable,
                    // including a row whose cells are all empty; in View, AddDetail throws here.
                    for (int i = fieldInvRowIndex + 1; i < dataTable.Rows.Count; i++)
                    {
                        hadApply = this.ImportToDetailTable(dataTable, hadApply, i, columnRow);
                    }                
                   break;
                }
            }
            return hadApply;
        }

        /// <summary>
        /// row[0] is the field name and row[1] the value; a row with an empty value is skipped.
        /// Fixed names docno, description and updatetorealcost are grouped by type together with
        /// the UPDATECOST UDFs, rebuilt for each row. Hashtable.Add throws ArgumentException if a
        /// UDF lowercases to a name already in a group. A name that is not a Master column, or not
        /// in any group, leaves hadApply unchanged.
        /// </summary>
        private bool ImportToMasterTable(bool hadApply, DataRow masterRow, DataRow row, int currentRowIndex)
        {
            if (row[1].ToString().Length > 0)
            {
                Hashtable stringFields = new Hashtable();
                stringFields.Add("docno", null);
                stringFields.Add("description", null);

                Hashtable numberFields = new Hashtable();

                Hashtable intFields = new Hashtable();

                Hashtable boolFields = new Hashtable();
                boolFields.Add("updatetorealcost", null);
                
                Hashtable dateTimeFields = new Hashtable();

                UDFColumn[] udfs = new UDFUtil(this.myCommand.myDBSetting).GetUDF("UPDATECOST");
                foreach (UDFColumn udf in udfs)
                {
                    if (udf.Type == UDFType.Bool)
                    {
                        boolFields.Add(udf.FieldName.ToLowerInvariant(), null);
                    }
                    else if (udf.Type == UDFType.DateTime)
                    {
                        dateTimeFields.Add(udf.FieldName.ToLowerInvariant(), null);
                    }
                    else if (udf.Type == UDFType.String || udf.Type == UDFType.Memo || udf.Type == UDFType.ImageLink)
                    {
                        stringFields.Add(udf.FieldName.ToLowerInvariant(), null);
                    }
                    else if (udf.Type == UDFType.Float)
                    {
                        numberFields.Add(udf.FieldName.ToLowerInvariant(), null);
                    }
                    else if (udf.Type == UDFType.Int)
                    {
                        intFields.Add(udf.FieldName.ToLowerInvariant(), null);
                    }
                }

                bool hadSetField = false;

                string columnName = row[0].ToString().ToLowerInvariant();
				// "Date" is the label the export writes for DocDate, so it is renamed to reach the
				// docdate branch below.
				if (columnName == "date") { columnName = "docdate"; };
                // DataColumnCollection lookups fall back to case-insensitive matching, so the
                // lowercased name still finds "DocDate" or "Description".
                if (masterRow.Table.Columns.Contains(columnName))
                {
                    if (stringFields.ContainsKey(columnName))
                    {
                        // A MaxLength of -1 means no limit. A positive limit truncates: with
                        // MaxLength 10, "ABCDEFGHIJKL" is stored as "ABCDEFGHIJ".
                        int columnLength = masterRow.Table.Columns[columnName].MaxLength;
                        if (columnLength > 0 && row[1].ToString().Length > columnLength)
                        {
                            masterRow[columnName] = row[1].ToString().Substring(0, columnLength);
                        }
                        else
                        {
                            masterRow[columnName] = row[1].ToString();
                        }
                        hadSetField = true;
                    }
                    else if (dateTimeFields.ContainsKey(columnName))
                    {
                        // ConvertToDateTimeFormat returns DBNull instead of throwing on text it
                        // cannot parse, so such a value stores DBNull. This catch only sees
                        // failures from the assignment itself, and its message gives the column
                        // name and the zero-based row index.
                        try
                        {
                            masterRow[columnName] = this.ConvertToDateTimeFormat(row[1].ToString());
                        }
                        catch
                        {
                            throw new AppException(Localizer.GetString((Enum)StockUpdateCostStringId.ErrorMessage_InvalidDateFormat, new object[] { columnName, currentRowIndex }));
                        }
                        hadSetField = true;
                    }
                    else if (numberFields.ContainsKey(columnName))
                    {
                        try
                        {
                            masterRow[columnName] = Convert.ToDecimal(row[1]);
                        }
                        catch
                        {
                            throw new AppException(Localizer.GetString((Enum)StockUpdateCostStringId.ErrorMessage_InvalidNumberFormat, new object[] { columnName, currentRowIndex }));

                        }
                        hadSetField = true;
                    }
                    else if (intFields.ContainsKey(columnName))
                    {
                        try
                        {
                            masterRow[columnName] = Convert.ToInt32(row[1]);
                        }
                        catch
                        {
                            throw new AppException(Localizer.GetString((Enum)StockUpdateCostStringId.ErrorMessage_InvalidNumberFormat, new object[] { columnName, currentRowIndex }));
                        }
                        hadSetField = true;
                    }
                    else if (boolFields.ContainsKey(columnName))
                    {
                        // Passing through TextToBoolean and back to BooleanToText normalises any
                        // accepted spelling into the stored text form.
                        masterRow[columnName] = Convert.BooleanToText(Convert.TextToBoolean(row[1]));
                        hadSetField = true;
                    }
					else if (columnName== "docdate")
					{
						try
						{
							object dateTime = this.ConvertToDateTimeFormat(row[1].ToString());
							if (dateTime != System.DBNull.Value)
							{
								this.DocDate = (DBDateTime)(DateTime)dateTime;
							}
						}
						catch
						{
							throw new AppException(Localizer.GetString((Enum)StockUpdateCostStringId.ErrorMessage_InvalidDateFormat, new object[] { "Date", currentRowIndex }));
						}
						hadSetField = true;
					}
				}

                if (hadSetField)
                {
                    hadApply = true;
                }
            }

            return hadApply;
        }

        /// <summary>
        /// Adds the detail row first, which throws in View, then fills it cell by cell. Each cell's
        /// name comes from the header row in the same column, and empty cells are skipped. The
        /// detail ColumnChanged handler stays attached, so writing itemcode can trigger an item
        /// lookup. A Description or OldCost column placed after ItemCode then overwrites the
        /// auto-loaded value, and one placed before it is overwritten.
        /// </summary>
        private bool ImportToDetailTable(DataTable tempTable, bool hadApply, int currentRowIndex, DataRow columnRow)
        {
            StockUpdateCostDetail detail = this.AddDetail();
            DataRow destinationRow = detail.Row;
            if (detail != null)
            {
                DataRow currentImportRow = tempTable.Rows[currentRowIndex];

                Hashtable stringFields = new Hashtable();
                stringFields.Add("itemcode", null);
                stringFields.Add("description", null);
                stringFields.Add("uom", null);

                Hashtable memoFields = new Hashtable();

                Hashtable intFields = new Hashtable();

                Hashtable boolFields = new Hashtable();

                Hashtable dateTimeFields = new Hashtable();

                Hashtable numberFields = new Hashtable();

                Hashtable guidField = new Hashtable();

                // Fetched for every imported row; UDF names are lowercased to match the lowercased
                // header names.
                UDFColumn[] udfs = new UDFUtil(this.myCommand.myDBSetting).GetUDF("UPDATECOSTDTL");
                foreach (UDFColumn udf in udfs)
                {
                    if (udf.Type == UDFType.Bool)
                    {
                        boolFields.Add(udf.FieldName.ToLowerInvariant(), null);
                    }
                    else if (udf.Type == UDFType.DateTime)
                    {
                        dateTimeFields.Add(udf.FieldName.ToLowerInvariant(), null);
                    }
                    else if (udf.Type == UDFType.String || udf.Type == UDFType.Memo || udf.Type == UDFType.ImageLink)
                    {
                        stringFields.Add(udf.FieldName.ToLowerInvariant(), null);
                    }
                    else if (udf.Type == UDFType.Float)
                    {
                        numberFields.Add(udf.FieldName.ToLowerInvariant(), null);
                    }
                    else if (udf.Type == UDFType.Int)
                    {
                        intFields.Add(udf.FieldName.ToLowerInvariant(), null);
                    }
                    else if (udf.Type == UDFType.RichText)
                    {
                        memoFields.Add(udf.FieldName.ToLowerInvariant(), null);
                    }
                    else if (udf.Type == UDFType.ImageLink)
                    {
                        guidField.Add(udf.FieldName.ToLowerInvariant(), null);
                    }
                }

                foreach (DataColumn column in tempTable.Columns)
                {
                    // Empty cells leave the new row's defaults in place.
                    if (currentImportRow[column].ToString().Length > 0)
                    {
                        bool hadSetField = false;
                        string columnName = columnRow[column].ToString().ToLowerInvariant();
                        if (destinationRow.Table.Columns.Contains(columnName))
                        {
                            if (stringFields.ContainsKey(columnName))
                            {
                                int columnLength = destinationRow.Table.Columns[columnName].MaxLength;
                                if (columnLength > 0 && currentImportRow[column].ToString().Length > columnLength)
                                {
                                    destinationRow[columnName] = currentImportRow[column].ToString().Substring(0, columnLength);
                                }
                                else
                                {
                                    destinationRow[columnName] = currentImportRow[column].ToString();
                                }
                                hadSetField = true;
                            }
                            else if (guidField.ContainsKey(columnName))
                            {
                                destinationRow[columnName] = currentImportRow[column].ToString();
                                hadSetField = true;
                            }
                            else if (memoFields.ContainsKey(columnName))
                            {
                                // RichText UDFs receive plain text, which is wrapped as Arial rich
                                // text before storing.
                                destinationRow[columnName] = Rtf.ToArialRichText(currentImportRow[column].ToString());
                                hadSetField = true;
                            }
                            else if (dateTimeFields.ContainsKey(columnName))
                            {
                                try
                                {
                                    // Text that cannot be parsed stores DBNull rather than
                                    // raising, the same as on the master side.
                                    destinationRow[columnName] = this.ConvertToDateTimeFormat(currentImportRow[column].ToString());
                                }
                                catch
                                {
                                    throw new AppException(Localizer.GetString((Enum)StockUpdateCostStringId.ErrorMessage_InvalidDateFormat, new object[] { columnName, currentRowIndex }));
                                }
                                hadSetField = true;
                            }
                            else if (boolFields.ContainsKey(columnName))
                            {
                                destinationRow[columnName] = Convert.BooleanToText(Convert.TextToBoolean(currentImportRow[column]));
                                hadSetField = true;
                            }
                            else if (numberFields.ContainsKey(columnName))
                            {
                                try
                                {
                                    destinationRow[columnName] = Convert.ToDecimal(currentImportRow[column]);
                                }
                                catch
                                {
                                    throw new AppException(Localizer.GetString((Enum)StockUpdateCostStringId.ErrorMessage_InvalidNumberFormat, new object[] { columnName, currentRowIndex }));
                                }
                                hadSetField = true;
                            }
                            else if (intFields.ContainsKey(columnName))
                            {
                                try
                                {
                                    destinationRow[columnName] = Convert.ToInt32(currentImportRow[column]);
                                }
                                catch
                                {
                                    throw new AppException(Localizer.GetString((Enum)StockUpdateCostStringId.ErrorMessage_InvalidNumberFormat, new object[] { columnName, currentRowIndex }));
                                }
                                hadSetField = true;
                            }
                            else if (columnName == "newcost" || columnName == "oldcost")
                            {
                                try
                                {
                                    destinationRow[columnName] = myDecimalSetting.RoundCost(Convert.ToDecimal(currentImportRow[column]));
                                    hadSetField = true;
                                }
                                catch
                                {
                                    throw new AppException(Localizer.GetString((Enum)StockUpdateCostStringId.ErrorMessage_InvalidNumberFormat, new object[] { columnName, currentRowIndex }));
                                }
                            }                            
                        }
                        if (hadSetField)
                        {
                            hadApply = true;
                        }
                    }
                }
            }
            return hadApply;
        }

        /// <summary>
        /// First tries the configured ShortDateFormat, then MM/dd/yyyy, and returns DBNull when
        /// both fail. Text that fails the configured pattern but reads as month-first is therefore
        /// still accepted. The return type is object so callers can assign DBNull straight into a
        /// column.
        /// </summary>
        private object ConvertToDateTimeFormat(string dateTimeString)
        {
            System.Globalization.DateTimeFormatInfo provider = new System.Globalization.DateTimeFormatInfo();
            provider.ShortDatePattern = this.myCommand.GeneralSetting.ShortDateFormat;
            try
            {
                return System.Convert.ToDateTime(dateTimeString, provider);
            }
            catch
            {               
                try
                {
                    provider.ShortDatePattern = "MM/dd/yyyy";
                    return System.Convert.ToDateTime(dateTimeString, provider);
                }
                catch
                {
                    return System.DBNull.Value;
                }
            }
        }

		/// <summary>
		/// Writes a title line and a blank line, then Key&lt;TAB&gt;Value lines for DocNo, Date,
		/// Description, UpdateToRealCost and the master UDFs. After that come a header row starting
		/// with ItemCode and one line per current detail row in Seq order. Text values go through
		/// AddDoubleQuoteString, and costs through FormatCost.
		/// </summary>
		public string ExportAsTabDelimiterText()
		{
			string type = "Stock Update Cost";

			StringBuilder tabText = new StringBuilder();

			tabText.AppendLine(string.Format("{0} {1}", OEM.GetCurrentOEM().ProductName, type));
			tabText.AppendLine();

			DataTable exportMasterTable = myDataSet.Tables["Master"];
			DataTable exportDetailTable = myDataSet.Tables["Detail"];

			DataRow exportMasterRow = exportMasterTable.Rows[0];

			tabText.AppendLine("DocNo" + "\t" + this.DocNo);

            DateTime date = (DateTime)this.DocDate;
            
            // The label is "Date" rather than "DocDate"; the text import maps it back to docdate.
            tabText.AppendLine("Date" + "\t" + myCommand.GeneralSetting.FormatDate(date));

			tabText.AppendLine("Description" + "\t" + this.Description);
            tabText.AppendLine("UpdateToRealCost" + "\t" + this.UpdateRealCost);

            UDFColumn[] udfMasterFields = new UDFUtil(this.myCommand.myDBSetting).GetUDF("UPDATECOST");
            foreach (UDFColumn udf in udfMasterFields)
            {
                if (exportMasterTable.Columns.Contains(udf.FieldName))
                {
                    if (udf.Type == UDFType.String || udf.Type == UDFType.Memo || udf.Type == UDFType.ImageLink ||udf.Type== UDFType.ImageLink)
                    {
                        tabText.AppendLine(udf.FieldName + "\t" + StringHelper.AddDoubleQuoteString(exportMasterRow[udf.FieldName].ToString()));
                    }
					else if (udf.Type == UDFType.Bool)
					{
						// Bool UDFs are written as the .NET bool text produced by TextToBoolean,
						// which the import reads back through TextToBoolean.
						tabText.AppendLine(udf.FieldName + "\t" + Convert.TextToBoolean(exportMasterRow[udf.FieldName]));
					}
                    else if (udf.Type == UDFType.DateTime)
                    {
                        string udfDateTime = "";
                        if (exportMasterRow[udf.FieldName] != DBNull.Value)
                        {
                            // An empty date UDF is written as an empty value rather than a
                            // formatted minimum date.
                            udfDateTime = myCommand.GeneralSetting.FormatDate(Convert.ToDateTime(exportMasterRow[udf.FieldName]));
                        }
                        tabText.AppendLine(udf.FieldName + "\t" + udfDateTime);
                    }
                    else if (udf.Type == UDFType.Float)
                    {
                        tabText.AppendLine(udf.FieldName + "\t" + Convert.ToDecimal(exportMasterRow[udf.FieldName]));
                    }
                    else if (udf.Type == UDFType.Int)
                    {
                        tabText.AppendLine(udf.FieldName + "\t" + Convert.ToInt32(exportMasterRow[udf.FieldName]));
                    }
                }
            }

            UDFColumn[] udfDetailFields = new UDFUtil(this.myCommand.myDBSetting).GetUDF("UPDATECOSTDTL");

            StringBuilder str = new StringBuilder();

            // Each fixed header is emitted only when the column exists. NewCost carries no
            // trailing tab because each UDF header below adds its own leading tab; the detail
            // lines follow the same pattern, so values line up with headers.
            if (exportDetailTable.Columns.Contains("ItemCode"))
            {
                str.Append("ItemCode\t");
            }

            if (exportDetailTable.Columns.Contains("Description"))
            {
                str.Append("Description\t");
            }

            if (exportDetailTable.Columns.Contains("UOM"))
            {
                str.Append("UOM\t");
            }

            if (exportDetailTable.Columns.Contains("OldCost"))
            {
                str.Append("OldCost\t");
            }

            if (exportDetailTable.Columns.Contains("NewCost"))
            {
                str.Append("NewCost");
            }


            foreach (UDFColumn udf in udfDetailFields)
            {
                if (exportDetailTable.Columns.Contains(udf.FieldName))
                {
                    str.Append("\t");
                    str.Append(udf.FieldName);
                }
            }
            
            tabText.AppendLine(str.ToString());

            // Select with a filter and sort returns current rows only, so deleted details are not
            // exported.
            foreach (DataRow rowDetail in exportDetailTable.Select("", "Seq"))
            {
                string detailStr = ""; 
                if (rowDetail.Table.Columns.Contains("ItemCode"))
                {
                    detailStr = detailStr + StringHelper.AddDoubleQuoteString(rowDetail["ItemCode"].ToString()) + "\t";
                }

                if (rowDetail.Table.Columns.Contains("Description"))
                {
                    detailStr = detailStr + StringHelper.AddDoubleQuoteString(rowDetail["Description"].ToString()) + "\t";
                }

                if (rowDetail.Table.Columns.Contains("UOM"))
                {
                    detailStr = detailStr + StringHelper.AddDoubleQuoteString(rowDetail["UOM"].ToString()) + "\t";
                }

                if (rowDetail.Table.Columns.Contains("OldCost"))
                {
                    decimal oldCost = Convert.ToDecimal(rowDetail["OldCost"]);
                    detailStr = detailStr + myDecimalSetting.FormatCost(oldCost) + "\t";
                }

                if (rowDetail.Table.Columns.Contains("NewCost"))
                {
                    decimal newCost = Convert.ToDecimal(rowDetail["NewCost"]);
                    detailStr = detailStr + myDecimalSetting.FormatCost(newCost);
                    
                }
                
                foreach (UDFColumn udfDtl in udfDetailFields)
                {
                    if (rowDetail.Table.Columns.Contains(udfDtl.FieldName))
                    {
                        if (udfDtl.Type == UDFType.String || udfDtl.Type == UDFType.Memo || udfDtl.Type == UDFType.ImageLink || udfDtl.Type == UDFType.ImageLink)
                        {
                            detailStr = detailStr + "\t" + StringHelper.AddDoubleQuoteString(rowDetail[udfDtl.FieldName].ToString());
                        }
                        else if (udfDtl.Type == UDFType.RichText)
                        {
                            string rowValue = rowDetail[udfDtl.FieldName].ToString();
                            // Trailing NUL characters are removed by scanning back from the end
                            // until the first non-NUL; for example, "abc\0\0" becomes "abc".
                            for (int i = rowValue.Length; i > 0; i--)
                            {
                                if (rowValue[i - 1] == '\0')
                                {
                                    rowValue = rowValue.Substring(0, i - 1);
                                }
                                else
                                {
                                    break;
                                }
                            }
                            detailStr = detailStr + "\t" + StringHelper.AddDoubleQuoteString(rowValue);
                        }
                        else if (udfDtl.Type == UDFType.Bool)
                        {
                            detailStr = detailStr + "\t" + Convert.TextToBoolean(rowDetail[udfDtl.FieldName]);
                        }
                        else if (udfDtl.Type == UDFType.DateTime)
                        {
                            string detailDtlUdfDateTime = "";
                            if (rowDetail[udfDtl.FieldName] != DBNull.Value)
                            {
                                detailDtlUdfDateTime = myCommand.GeneralSetting.FormatDate(Convert.ToDateTime(rowDetail[udfDtl.FieldName]));
                            }
                            detailStr = detailStr + "\t" + detailDtlUdfDateTime;
                        }
                        else if (udfDtl.Type == UDFType.Float)
                        {
                            // Float and Int UDFs are written with plain conversion, not with the
                            // cost formatting used for OldCost/NewCost.
                            detailStr = detailStr + "\t" + Convert.ToDecimal(rowDetail[udfDtl.FieldName]);
                        }
                        else if (udfDtl.Type == UDFType.Int)
                        {
                            detailStr = detailStr + "\t" + Convert.ToInt32(rowDetail[udfDtl.FieldName]);
                        }
                    }
                }
                tabText.AppendLine(detailStr);
            }
			return tabText.ToString();
		}

		/// <summary>
		/// Must be paired one-to-one with EndLoadDetailData and not nested. Removing a handler that
		/// is not attached does nothing, but each End call attaches it again.
		/// </summary>
		public void BeginLoadDetailData()
		{
			myDetailTable.ColumnChanged -= new DataColumnChangeEventHandler(myDetailTable_ColumnChanged);
			myDetailTable.BeginLoadData();
		}

		/// <summary>
		/// Re-attaches the ColumnChanged handler after EndLoadData, so constraint checks on the
		/// loaded rows run before item lookups resume.
		/// </summary>
		public void EndLoadDetailData()
		{
			myDetailTable.EndLoadData();
			myDetailTable.ColumnChanged += new DataColumnChangeEventHandler(myDetailTable_ColumnChanged);
		}

        /// <summary>
        /// CurrentRows covers added, modified and unchanged rows and leaves out deleted ones. The
        /// index-based detail methods use positions in this Seq-ordered array, so index 0 is the
        /// lowest Seq.
        /// </summary>
        public DataRow[] GetValidDetailRows()
        {
            return myDetailTable.Select("", "Seq", DataViewRowState.CurrentRows);
        }
			
		/// <summary>
		/// Drops the command and handlers and empties both tables' rows, keys and columns. After
		/// this, members that use myCommand, such as Save, Edit or AddDetail, throw
		/// NullReferenceException.
		/// </summary>
		public void PrepareForDispose()
		{
			myCommand = null;
			
			myMasterTable.ColumnChanged -= new DataColumnChangeEventHandler(myMasterTable_ColumnChanged);
			myDetailTable.RowChanged -= new DataRowChangeEventHandler(myDetailTable_RowChanged);
			myDetailTable.ColumnChanged -= new DataColumnChangeEventHandler(myDetailTable_ColumnChanged);
			myDetailTable.RowDeleting -= new DataRowChangeEventHandler(myDetailTable_RowDeleting);
			myDetailTable.RowDeleted -= new DataRowChangeEventHandler(myDetailTable_RowDeleted);

			myMasterTable.Clear();
			myDetailTable.Clear();
			myMasterTable.PrimaryKey = null;
			myMasterTable.Columns.Clear();
			myDetailTable.PrimaryKey = null;
			myDetailTable.Columns.Clear();
		}

		/// <summary>
		/// Returns false whenever the DataSet has no ShadowMaster table, whatever was edited.
		/// Otherwise any added, modified or deleted detail row counts as modified, and failing
		/// that, Master is compared with the ShadowMaster snapshot.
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

            DataTable currentTable = myDataSet.Tables["Master"];
            DataTable oldTable = myDataSet.Tables["ShadowMaster"];

            return !DataTableHelper.IsTablesEqual(currentTable, oldTable);
		}

        /// <summary>
        /// Throws in View. The new row's Seq is computed from the current rows by
        /// SeqUtils.GetLastSeq and then added through InternalAddDetail.
        /// </summary>
        public StockUpdateCostDetail AddDetail()
        {
            if (myAction == StockUpdateCostAction.View)
                throw new Exception(Localizer.GetString((Enum)StockUpdateCostStringId.ErrorMessage_CannotEdit));

            int seq = SeqUtils.GetLastSeq(GetValidDetailRows());

            return InternalAddDetail(seq);
        }
        
        /// <summary>
        /// Throws in View. index is a position in the Seq-ordered current rows, and
        /// SeqUtils.GetNewSeqAtThisIndex picks the Seq for the inserted row.
        /// </summary>
        public StockUpdateCostDetail InsertDetailBefore(int index)
        {
            if (myAction == StockUpdateCostAction.View)
                throw new Exception(Localizer.GetString((Enum)StockUpdateCostStringId.ErrorMessage_CannotEdit));

            int seq = SeqUtils.GetNewSeqAtThisIndex(index, GetValidDetailRows());

            return InternalAddDetail(seq);
        }

        /// <summary>
        /// Returns null for an index outside the current rows. Each call builds a new wrapper over
        /// the same DataRow, so changes through any wrapper land in the table.
        /// </summary>
        public StockUpdateCostDetail EditDetail(int index)
        {
            if (myAction == StockUpdateCostAction.View)
                throw new InvalidOperationException("Cannot edit detail in the document which is in View mode.");

            DataRow[] rows = GetValidDetailRows();
            if (index >= 0 && index < rows.Length)
            {
                return new StockUpdateCostDetail(myCommand.DBSetting, rows[index]);
            }
            else
            {
                return null;
            }
        }

		/// <summary>
		/// Rows.Find needs a primary key on Detail and throws MissingPrimaryKeyException without
		/// one. An unknown key returns null, while a deleted row throws instead.
		/// </summary>
		public StockUpdateCostDetail EditDetail(long dtlKey)
		{
			if (myAction == StockUpdateCostAction.View)
				throw new InvalidOperationException("Cannot edit detail in the document which is in View mode.");

			DataRow row = myDetailTable.Rows.Find(dtlKey);
			if (row == null)
				return null;
			else
			{
				if (row.RowState == DataRowState.Deleted)
					throw new InvalidOperationException("Cannot edit a deleted detail record.");
				return new StockUpdateCostDetail(myCommand.DBSetting, row);
			}
		}

        /// <summary>
        /// DataRow.Delete removes an Added row outright and marks other rows Deleted; a marked row
        /// is what lets Save detect a removal.
        /// </summary>
        public bool DeleteDetail(int index)
        {
            if (myAction == StockUpdateCostAction.View)
                throw new InvalidOperationException("Cannot delete detail in the document which is in View mode.");

            DataRow[] rows = GetValidDetailRows();
            if (index >= 0 && index < rows.Length)
            {
                rows[index].Delete();
                return true;
            }
            else
            {
                return false;
            }
        }

		/// <summary>
		/// Returns false for an unknown key or a row that is already deleted, so deleting twice is
		/// harmless.
		/// </summary>
		public bool DeleteDetail(long dtlKey)
		{
			if (myAction == StockUpdateCostAction.View)
				throw new InvalidOperationException("Cannot delete detail in the document which is in View mode.");

			DataRow row = myDetailTable.Rows.Find(dtlKey);
			if (row == null || row.RowState == DataRowState.Deleted)
				return false;
			else
			{
				row.Delete();
				return true;
			}
		}

		/// <summary>
		/// Takes the array first and deletes from it, so removing Added rows from the table does
		/// not disturb the loop.
		/// </summary>
		public void ClearDetails()
		{
			if (myAction == StockUpdateCostAction.View)
				throw new InvalidOperationException("Cannot clear all details in the document which is in View mode.");

			DataRow[] rows = GetValidDetailRows();

			foreach (DataRow row in rows)
			{
				row.Delete();
			}
		}

		/// <summary>
		/// DtlKey is drawn from the database registry before the row is added, so each call uses a
		/// registry value even if the row is later rejected by Cancel. Adding the row raises
		/// RowChanged with Add, which runs the OnNewDetail script.
		/// </summary>
		private StockUpdateCostDetail InternalAddDetail(int seq)
        {
            DataRow row = myDetailTable.NewRow();

            DBRegistry registry = DBRegistry.Create(myCommand.myDBSetting);
            row["DtlKey"] = registry.IncOne(new GlobalUniqueKey());

            row["DocKey"] = myRow["DocKey"];
            row["Seq"] = seq;
            
            row.EndEdit();
            myDetailTable.Rows.Add(row);

            return new StockUpdateCostDetail(myCommand.DBSetting, row);
        }

		/// <summary>
		/// Forwards every master column change to OnMasterColumnChanged unless column-changed
		/// events are disabled.
		/// </summary>
		private void myMasterTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
		{
			if (IsColumnChangedDisable())
				return;

			StockUpdateCostMasterColumnChangedEventArgs eventArgs = new StockUpdateCostMasterColumnChangedEventArgs(e.Column.ColumnName, this);
			myScriptObject.RunMethod("OnMasterColumnChanged", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
		}

		/// <summary>
		/// A counter rather than a flag, so disable/enable pairs can nest. After two Disable calls
		/// and one Enable, events stay off. Enable never takes the count below zero.
		/// </summary>
		private int myDisableColumnChangedCounter = 0;

		public void DisableColumnChanged()
		{
			myDisableColumnChangedCounter++;
		}

		public void EnableColumnChanged()
		{
			if (myDisableColumnChangedCounter > 0)
				myDisableColumnChangedCounter--;
		}

		public bool IsColumnChangedDisable()
		{
			return (myDisableColumnChangedCounter > 0);
		}

		/// <summary>
		/// On an ItemCode change, the item is loaded and, if found, the code is rewritten to the
		/// item's exact text with events off, so the inner change does not re-enter this branch.
		/// With auto-load, writing UOM re-enters through the UOM branch and sets OldCost from
		/// GetFixedCost. The outer code then compares OldCost with item.Cost and overwrites it if
		/// they differ, so item.Cost wins. The script is called last, after the nested writes.
		/// </summary>
		private void myDetailTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
		{
			if (IsColumnChangedDisable())
				return;

            if (string.Compare(e.Column.ColumnName, "ItemCode", true) == 0)
            {
                StockDocumentItem item = myCommand.myHelper.LoadStockDocumentItem(e.Row[e.Column].ToString());

                if (item != null)
                {
                    // Equals is an ordinal, case-sensitive comparison, so a code entered as "abc"
                    // for an item stored as "ABC" is rewritten to "ABC".
                    if (!e.Row["ItemCode"].ToString().Equals(item.ItemCode))
                    {
                        this.DisableColumnChanged();
                        e.Row["ItemCode"] = item.ItemCode;
                        this.EnableColumnChanged();
                    }

                    if (myEnableAutoLoadItemDetail)
                    {
                        if (!e.Row["Description"].Equals(item.Description))
                        {
                            e.Row["Description"] = item.Description;
                        }

                        if (!e.Row["UOM"].Equals(item.UOM))
                        {
                            e.Row["UOM"] = item.UOM;
                        }

                        if (!Convert.ToDecimal(e.Row["OldCost"]).Equals(Convert.ToDecimal(item.Cost)))
                        {
                            e.Row["OldCost"] = item.Cost;
                        }
                    }
                }
            }
            else if (string.Compare(e.Column.ColumnName, "UOM", true) == 0)
            {
                // A UOM change alone reloads OldCost for the item and UOM pair only when auto-load
                // is on.
                if (myEnableAutoLoadItemDetail) 
                {
                    e.Row["OldCost"] = myCommand.myHelper.GetFixedCost(e.Row["ItemCode"].ToString(), e.Row["UOM"].ToString());
                }
            }

            // Runs for every column, including ones changed by the nested writes above, and always
            // after this handler's own adjustments, so the script sees the final values.
            StockUpdateCostDetailColumnChangedEventArgs eventArgs = new StockUpdateCostDetailColumnChangedEventArgs(e.Column.ColumnName, this, e.Row);
            myScriptObject.RunMethod("OnDetailColumnChanged", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
		}

		/// <summary>
		/// Only additions reach the script. Edits to existing rows are reported through the
		/// ColumnChanged path instead.
		/// </summary>
		private void myDetailTable_RowChanged(object sender, DataRowChangeEventArgs e)
		{
			if (e.Action == DataRowAction.Add)
			{
                StockUpdateCostNewDetailEventArgs eventArgs = new StockUpdateCostNewDetailEventArgs(this, e.Row);
				myScriptObject.RunMethod("OnNewDetail", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
			}			
		}

		private void myDetailTable_RowDeleting(object sender, DataRowChangeEventArgs e)
		{
            // The row is still readable at this point, so the script receives it; OnDetailDeleted
            // below gets only the document.
            StockUpdateCostDetailDeletingEventArgs eventArgs = new StockUpdateCostDetailDeletingEventArgs(this, e.Row);
			myScriptObject.RunMethod("OnDetailDeleting", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
		}

		private void myDetailTable_RowDeleted(object sender, DataRowChangeEventArgs e)
		{
            StockUpdateCostDetailDeletedEventArgs eventArgs = new StockUpdateCostDetailDeletedEventArgs(this);
			myScriptObject.RunMethod("OnDetailDeleted", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
		}

		internal DataRow MasterRow
		{
			get { return myRow; }
		}

		/// <summary>
		/// Read-only; the key is assigned outside this class and is excluded from import copying.
		/// </summary>
		public long DocKey
		{
			get { return Convert.ToInt64(myRow["DocKey"]); }
		}

		public DBString DocNo
		{
			get { return Convert.ToDBString(myRow["DocNo"]); }
			set { myRow["DocNo"] = Convert.ToDBObject(value);	}
		}

		/// <summary>
		/// The setter keeps only the date part: a value carrying 15:30 is stored as midnight of the
		/// same day, and no value stores DBNull.
		/// </summary>
		public DBDateTime DocDate
		{
            get { return Convert.ToDBDateTime(myRow["DocDate"]); }
            set
			{
                if (value.HasValue)
                    myRow["DocDate"] = Convert.ToDBObject((DBDateTime)((DateTime)value).Date);
                else
                    myRow["DocDate"] = DBNull.Value;
			}
		}

        /// <summary>
        /// Maps to the UpdateToRealCost column, stored as text. The import key "updatetorealcost"
        /// and the export label follow the column name, not this property name.
        /// </summary>
        public bool UpdateRealCost
        {
            get { return Convert.TextToBoolean(myRow["UpdateToRealCost"]); }
            set { myRow["UpdateToRealCost"] = Convert.BooleanToText(value); }
        }

		public DBString Description
		{
			get { return Convert.ToDBString(myRow["Description"]); }
			set { myRow["Description"] = Convert.ToDBObject(value);	}
		}

		/// <summary>
		/// A value is stored as Arial rich text, and no value is stored through ToDBObject.
		/// </summary>
		public DBString Note
		{
			get
			{
				return Convert.ToDBString(myRow["Note"]);
			}
			set
			{
				if (value.HasValue)
					myRow["Note"] = Rtf.ToArialRichText((string)value);
				else
					myRow["Note"] = Convert.ToDBObject(value);
			}
		}

		/// <summary>
		/// Read-only here and excluded from import copying.
		/// </summary>
		public short PrintCount
		{
			get { return Convert.ToInt16(myRow["PrintCount"]); }
		}

		/// <summary>
		/// Changed in this class only by CancelDocument and UncancelDocument.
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

        /// <summary>
        /// Each access builds a new UDFRecord over the cached master row.
        /// </summary>
        public UDFRecord UDF
		{
			get { return new UDFRecord(myRow); }
		}
	}
}
