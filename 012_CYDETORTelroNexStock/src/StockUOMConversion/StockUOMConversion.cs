/*
 * Represents one stock UOM conversion document whose header is the first row of a "Master" table
 * and whose lines are rows of a "Detail" table in a shared DataSet. Edits are gated by a mode:
 * Save and Cancel return the document to View, and Edit must be called before changing it again.
 * Table events are hooked in the constructor; detail edits fill in item code, location and ToQty,
 * and every change is forwarded to a script object. Save checks the lines, stamps audit fields and
 * hands the document to the command object. Import and export to XML, DataSet and tab text skip
 * key and audit columns.
 */
#region Using Directives
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Xml;
using System.Text;

using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.Misc;
using CYDETOR.Application;
using CYDETOR.Localization;
using Convert = CYDETOR.Data.Convert;
#endregion

namespace CYDETOR.TelroNex.Stock.StockUOMConversion {
	/// <summary>
	/// Every header property reads or writes myRow, so the wrapper and the DataSet always show the
	/// same values.
	/// </summary>
	public class StockUOMConversion : IImportExport
	{
		/// <summary>
		/// Shared with the command object, which receives this instance in SaveData; the "Master"
		/// and "Detail" tables cached below come from it.
		/// </summary>
		internal DataSet myDataSet;

		/// <summary>
		/// Current mode: New or Edit allow changes, and View blocks them. Save and Cancel set View;
		/// Edit sets Edit.
		/// </summary>
		private StockUOMConversionAction myAction;
		/// <summary>
		/// Row 0 of the Master table; the constructor needs at least one master row or the index
		/// throws.
		/// </summary>
		private DataRow myRow;
		private StockUOMConversionCommand myCommand;
		private DataTable myMasterTable;
		private DataTable myDetailTable;
		/// <summary>
		/// When true, changing a detail ItemCode also copies the looked-up item's description into
		/// the line.
		/// </summary>
		private bool myEnableAutoLoadItemDetail = false;
		/// <summary>
		/// When true, Save skips TransactionControl.CheckTransactionCount.
		/// </summary>
		private bool myDisableTransactionCountChecking = false;

		/// <summary>
		/// A nesting counter: while it is above zero, both ColumnChanged handlers return at once,
		/// so DisableColumnChanged and EnableColumnChanged calls must pair.
		/// </summary>
		private int myDisableColumnChangedCounter = 0;

		/// <summary>
		/// Created for "UOMConv"; each table event handler calls a named method on it.
		/// </summary>
		internal ScriptObject myScriptObject;
		private object myUserData = null;
		/// <summary>
		/// When true, Save keeps the existing LastModified fields on an edit; a document in New
		/// mode is stamped regardless.
		/// </summary>
		private bool myKeepLastModifiedInfo = false;

		protected DecimalSetting myDecimalSetting = null;
		protected UserAuthentication myUserAuthentication = null;

		private string myDocNoFormatName = "";

        public event SetDocNoFormatEventHandler SetDocNoFormatEvent;

		/// <summary>
		/// Requires tables named exactly "Master" and "Detail"; the handlers hooked here stay
		/// attached until PrepareForDispose removes them.
		/// </summary>
		internal StockUOMConversion(
			StockUOMConversionCommand command, DataSet aDataSet, StockUOMConversionAction action) 
		{
			this.myCommand = command;
			this.myDataSet = aDataSet;
			this.myAction = action;

			myScriptObject = ScriptManager.CreateObject(command.DBSetting, "UOMConv");

			this.myMasterTable = myDataSet.Tables["Master"];
			this.myDetailTable = myDataSet.Tables["Detail"];
			this.myRow = myMasterTable.Rows[0];

			//Events hookup

			this.myMasterTable.ColumnChanged += new DataColumnChangeEventHandler(myMasterTable_ColumnChanged);
			// BeginLoadDetailData detaches only the detail ColumnChanged handler, so row adds and
			// deletes still reach the script during bulk loads.
			this.myDetailTable.RowChanged += new DataRowChangeEventHandler(myDetailTable_RowChanged);
			this.myDetailTable.ColumnChanged += new DataColumnChangeEventHandler(myDetailTable_ColumnChanged);
			this.myDetailTable.RowDeleting += new DataRowChangeEventHandler(myDetailTable_RowDeleting);
			this.myDetailTable.RowDeleted += new DataRowChangeEventHandler(myDetailTable_RowDeleted);

			this.myDecimalSetting = DecimalSetting.GetOrCreate(command.DBSetting);
			this.myUserAuthentication = UserAuthentication.GetOrCreate(command.DBSetting);
		}

		/// <summary>
		/// Case-insensitive test; key, numbering, printing, cancel, audit and sync columns return
		/// false so a copy never overwrites the document's identity, e.g. "docno" gives false and
		/// "Description" gives true.
		/// </summary>
		public static bool CanCopyMasterField(string columnName) {
			foreach (string col in new string[] 
				{"DocKey", "DocNo", "DocDate", 
				 "PrintCount", "Cancelled", 
				 "LastModified", "LastModifiedUserID", "CreatedTimeStamp", 
				 "CreatedUserID", "LastUpdate", "CanSync", "Guid"} )
			{
				if (string.Compare(col, columnName, true) == 0)	return false;
			}

			return true;
		} 

		/// <summary>
		/// Keys and Seq are refused because AddDetail already assigns them to every new line.
		/// </summary>
		public static bool CanCopyDetailField(string columnName) {
			foreach (string col in new string[] 
				{"DtlKey", "InDtlKey", "DocKey", "Seq", "Guid"} )
			{
				if (string.Compare(col, columnName, true)== 0) return false;
			}

			return true;
		} 

		public object UserData {
			get { return myUserData; }
			set { myUserData = value; }
		}

		public bool DisableTransactionCountChecking {
			get { return myDisableTransactionCountChecking; }
			set { myDisableTransactionCountChecking = value; }
		}

		public ScriptObject ScriptObject {
			get { return myScriptObject; }
		}

		public string DocNoFormatName {
			get { return myDocNoFormatName; }
			// The event fires before the field is stored, so a handler that reads DocNoFormatName
			// still sees the previous name.
			set { 
				if (SetDocNoFormatEvent != null)
					SetDocNoFormatEvent(value);
				myDocNoFormatName = value; 
			}
		}

		public bool EnableAutoLoadItemDetail {
			get { return myEnableAutoLoadItemDetail; }
			set { myEnableAutoLoadItemDetail = value; }
		}
		
		public StockUOMConversionCommand Command { get { return myCommand; } }
		public DataTable DataTableMaster { get { return myMasterTable; } }
		public DataTable DataTableDetail { get { return myDetailTable; } }
		public DataSet StockUOMConversionDataSet { get { return myDataSet; } }
		/// <summary>
		/// Counts only current rows, so lines deleted but not yet saved are excluded; each read
		/// runs a new Select.
		/// </summary>
		public int DetailCount { get { return GetValidDetailRows().Length; } }
		public StockUOMConversionAction Action { get { return myAction; } }

		public bool KeepLastModifiedInfo {
			get { return myKeepLastModifiedInfo; }
			set { myKeepLastModifiedInfo = value; }
		}

		/// <summary>
		/// Only rows with non-empty ItemCode, FromUOM and ToUOM are checked. Each side is
		/// multiplied by its UOM rate and rounded, and the item code is listed when the two results
		/// differ or are both zero. Example: FromUOM rate 12 with FromQty 2 gives 24; ToUOM rate 1
		/// with ToQty 24 gives 24 and passes, while ToQty 20 gives 20 and is listed. An item code
		/// appears once per failing row.
		/// </summary>
		public ArrayList GetInvalidUOMConversion() {
			ArrayList retList = new ArrayList();
			foreach (DataRow detailRow in GetValidDetailRows()) {
				if (detailRow["ItemCode"].ToString().Length > 0 && detailRow["FromUOM"].ToString().Length > 0 && detailRow["ToUOM"].ToString().Length > 0) {
					decimal ds = GetUOMRate(detailRow["ItemCode"].ToString(), detailRow["FromUOM"].ToString());
					decimal dt = GetUOMRate(detailRow["ItemCode"].ToString(), detailRow["ToUOM"].ToString());
					decimal fromQty = Convert.ToDecimal(detailRow["FromQty"]);
					decimal toQty = Convert.ToDecimal(detailRow["ToQty"]);

					decimal fromQtyIn1stUOM = myDecimalSetting.RoundQuantity(ds * fromQty);
					decimal toQtyIn1stUOM = myDecimalSetting.RoundQuantity(dt * toQty);

					if (fromQtyIn1stUOM != toQtyIn1stUOM) {
						retList.Add(detailRow["ItemCode"].ToString());
					}
					else if (fromQtyIn1stUOM == 0) {
						retList.Add(detailRow["ItemCode"].ToString());
					}
				}
			}

			return retList;
		}

		/// <summary>
		/// This will save the document into temporary manager.
		/// </summary>
		/// <param name="saveReason">Reason for saving the document, e.g: for each printing.</param>  
		public void SaveToTempDocument(string saveReason) {
			// The command object does the work; this instance is passed so it can read the current
			// data.
			myCommand.SaveToTempDocument(this, saveReason);
		}

		[Obsolete("The userID parameter will be ignored.")]
		public void Save(string userID) {
			Save();
		}
		
		/// <summary>
		/// Order matters: the mode check, login, transaction count and DocDate checks all run
		/// before any row is touched, so a failure there leaves the data as it was.
		/// </summary>
		public void Save() {
			// A document in View has nothing pending; call Edit first.
			if (myAction == StockUOMConversionAction.View) {
				throw new Exception(Localizer.GetString(StockUOMConversionStringId.ErrorMessage_CannotSave));
			}
			
			myUserAuthentication.CheckHasLogined();
			if (!myDisableTransactionCountChecking) {
			    TransactionControl.CheckTransactionCount(myCommand.DBSetting);
			}

			myCommand.myFiscalYear.CheckTransactionDate((DateTime) DocDate, "StockUOMConversion", myCommand.DBSetting);

			// Starts from the master row's state; detail rows and deleted lines may still set it
			// below.
			bool rowModified = myRow.RowState != DataRowState.Unchanged;

			foreach (DataRow row in GetValidDetailRows()) {
				// A detail row with a negative InDtlKey gets a fresh registry value. The
				// assignment itself changes the row, so the check below counts it as modified.
				if (Convert.ToInt64(row["InDtlKey"]) < 0) {
					DBRegistry registry = DBRegistry.Create(myCommand.myDBSetting);
					row["InDtlKey"] = registry.IncOne(new GlobalUniqueKey());
				}

				if (!rowModified && row.RowState != DataRowState.Unchanged) {
					rowModified = true;
				}

				// Lines without an item code are saved unchecked. Otherwise Location must be set,
				// the two UOMs must differ, and both quantities must be above zero; zero is
				// rejected just as negatives are.
				if (row["ItemCode"].ToString().Length > 0) {
					if (row["Location"] == DBNull.Value) throw new NullLocationException();
					if (row["FromUOM"].ToString() == row["ToUOM"].ToString()) throw new NotAllowSameFromUOMAndToUOMException();
					if (Convert.ToDecimal(row["FromQty"]) <= 0) throw new NotAllowNegativeQuantityException();
					if (Convert.ToDecimal(row["ToQty"]) <= 0) throw new NotAllowNegativeQuantityException();
				}
			}
						
			//Check if there is deleted row
			if (!rowModified && myDetailTable.Select("", "Seq", DataViewRowState.Deleted).Length > 0) {
				rowModified = true;
			}

			// When nothing changed, no data is written, but the mode still moves to View below.
			if (rowModified) {
				// New documents are always stamped with the login user and server time; edits are
				// stamped unless KeepLastModifiedInfo is set.
				if (!myKeepLastModifiedInfo || myAction == StockUOMConversionAction.New) {
					myRow["LastModifiedUserID"] = myUserAuthentication.LoginUserID;
					myRow["LastModified"] = myCommand.DBSetting.GetServerTime();
				}
				// On the first save the creation fields are filled from the modification fields
				// just set, and they are not overwritten later.
				if (Convert.ToDateTime(myRow["CreatedTimeStamp"]) == DateTime.MinValue) {
					myRow["CreatedTimeStamp"] = myRow["LastModified"];
				}
				if (myRow["CreatedUserID"].ToString().Length == 0) {
					myRow["CreatedUserID"] = myRow["LastModifiedUserID"];
				}

				//Update the LastUpdate field in DB
				myRow["LastUpdate"] = Convert.ToInt32(myRow["LastUpdate"]) + 1;
				// EndEdit commits pending master edits, including the LastUpdate increment, before
				// the command reads the row.
				myRow.EndEdit();

				myCommand.SaveData(this);
			}

			// Reached only when no check or SaveData call threw; a failed save leaves the mode
			// unchanged.
			myAction = StockUOMConversionAction.View;
		}

		/// <summary>
		/// RejectChanges reverts both tables to their last accepted state: added lines vanish and
		/// deleted lines return.
		/// </summary>
		public void Cancel() {
			if (myAction == StockUOMConversionAction.View) {
				throw new Exception(Localizer.GetString(StockUOMConversionStringId.ErrorMessage_CannotCancel));
			}

			myDataSet.RejectChanges();
			myAction = StockUOMConversionAction.View;
		}
			
		/// <summary>
		/// Runs the same DocDate check as Save; if it throws, the document stays in View.
		/// </summary>
		public void Edit() {
			if (myAction == StockUOMConversionAction.View) {		
				myCommand.myFiscalYear.CheckTransactionDate((DateTime) DocDate, "StockUOMConversion", myCommand.DBSetting);
				myAction = StockUOMConversionAction.Edit;
			} else {
				throw new InvalidOperationException("Cannot edit the document which is in Edit/New mode.");
			}
		}

		/// <summary>
		/// Only allowed in View; the command deletes by DocKey, and this object keeps its data
		/// afterwards.
		/// </summary>
		public void Delete() {
			if (myAction == StockUOMConversionAction.View) {
				myCommand.Delete(DocKey);
			} else {
				throw new InvalidOperationException("Cannot delete the document which is in Edit/New mode.");
			}
		}

		/// <summary>
		/// Chains Edit, the flag change and Save, so Edit's date check and all of Save's checks
		/// apply. If Save throws, the document is left in Edit with Cancelled already changed. The
		/// userID reaches the Save overload, which ignores it.
		/// </summary>
		public void CancelDocument(string userID) {
			if (myAction == StockUOMConversionAction.View) {
				Edit();
				myRow["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(true);					
				Save(userID);
			} else {
				throw new InvalidOperationException("Cannot void the document which is in Edit/New mode.");
			}
		}

		/// <summary>
		/// Mirrors CancelDocument with the flag set back to false, under the same checks and
		/// failure behaviour.
		/// </summary>
		public void UncancelDocument(string userID) {
			if (myAction == StockUOMConversionAction.View) {
				Edit();
				myRow["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(false);
				Save(userID);
			} else {
				throw new InvalidOperationException("Cannot un-void the document which is in Edit/New mode.");
			}
		}

		/// <summary>
		/// The schema is written with the data so ImportFromXml can read column types back.
		/// </summary>
		public string ExportAsXml() {
			StringWriter sw = new StringWriter();			
			myDataSet.WriteXml(sw, XmlWriteMode.WriteSchema);
			return sw.ToString();
		}

		/// <summary>
		/// The reader rejects DTDs and resolves no external resources; the parsed DataSet then goes
		/// through ImportFromDataSet, so the same mode check and column filters apply.
		/// </summary>
		public void ImportFromXml(string xmlString, bool wholeDocument) {
			DataSet tempDataSet = new DataSet();
			StringReader stringReader = new StringReader(xmlString);
			XmlReaderSettings readerSettings = new XmlReaderSettings();
			readerSettings.DtdProcessing = DtdProcessing.Prohibit;
			readerSettings.XmlResolver = null;
			using (XmlReader xmlReader = XmlReader.Create(stringReader, readerSettings)) {
				tempDataSet.ReadXml(xmlReader, XmlReadMode.Auto);
			}
			ImportFromDataSet(tempDataSet, wholeDocument);
		}

		/// <summary>
		/// Does nothing unless the first table is named "Master"; the second table is taken as the
		/// detail source by position, whatever its name.
		/// </summary>
		public void ImportFromDataSet(DataSet newDataSet, bool wholeDocument) {
			if (myAction == StockUOMConversionAction.View) {
				throw new Exception(Localizer.GetString(StockUOMConversionStringId.ErrorMessage_CannotImport));
			}

			if (newDataSet.Tables.Count > 0 && newDataSet.Tables[0].TableName == "Master") {
				// Copies only columns that pass CanCopyMasterField and exist in this master table,
				// matched by name from the source's first row. Without wholeDocument, only lines
				// are imported.
				if (wholeDocument) {
					myMasterTable.BeginLoadData();
					try {
						DataTable newMasterTable = newDataSet.Tables[0];
						if (newMasterTable.Rows.Count > 0) {
							DataRow newMasterRow = newMasterTable.Rows[0];
							foreach (DataColumn col in newMasterTable.Columns) {
								if (CanCopyMasterField(col.ColumnName)) {
									int colIndex = myMasterTable.Columns.IndexOf(col.ColumnName);
									if (colIndex >= 0) {
										myRow[colIndex] = newMasterRow[col];
									}
								}
							}
						}
					}
					finally {
						myMasterTable.EndLoadData();
					}
				}

				if (newDataSet.Tables.Count > 1) {
					DataTable newDetailTable = newDataSet.Tables[1];
					DataView tempView = new DataView(newDetailTable);
					// Sorting by Seq, when the source has it, keeps line order; otherwise the
					// source row order is used.
					if (newDetailTable.Columns.IndexOf("Seq") >= 0) tempView.Sort = "Seq";
					BeginLoadDetailData();
					try {
						// Detail ColumnChanged is detached here, so item lookup, location
						// defaults, ToQty calculation and OnDetailColumnChanged do not run for
						// imported values.
						for (int i = 0; i < tempView.Count; i++) {
							DataRowView newDetailRowView = tempView[i];
							DataRow detailRow = null;
							foreach (DataColumn col in newDetailTable.Columns) {
								if (CanCopyDetailField(col.ColumnName)) {
									int colIndex = myDetailTable.Columns.IndexOf(col.ColumnName);
									if (colIndex >= 0) {
										// A line is added only when the first copyable, matching
										// column is found, so a source row with no matching
										// columns adds nothing. Its ProjNo and DeptNo defaults are
										// then overwritten if the source carries them.
										if (detailRow == null) {
											detailRow = AddDetail().Row;
										}
										detailRow[colIndex] = newDetailRowView[col.ColumnName];
									}
								}
							} 
						}
					}
					finally {
						// Runs even when a copy throws, so the detail ColumnChanged handler is
						// always reattached.
						EndLoadDetailData();
					}
				}
			}
		}

		/// <summary>
		/// Expects name/value rows, e.g. "Description&lt;TAB&gt;text", then a header row whose
		/// first cell is "ItemCode", then one row per line. Rows before the header feed the master
		/// only when wholeDocument is set, and every row after it becomes a detail line. Returns
		/// false for input with fewer than two columns. Otherwise it returns whether any cell was
		/// applied.
		/// </summary>
		public bool ImportFromTabDelimitedText(string tabText, bool wholeDocument) {
			DataTable tempTable = StringHelper.TabDelimittedTextToDataTable(tabText);

			if (tempTable.Columns.Count < 2) return false;

			bool hadApply = false;

			DataTable masterTable = myDataSet.Tables["Master"];
			DataTable detailTable = myDataSet.Tables["Detail"];
			DataRow masterRow = masterTable.Rows[0];

			for (int columnRowIndex = 0; columnRowIndex < tempTable.Rows.Count; columnRowIndex++) {
				DataRow columnRow = tempTable.Rows[columnRowIndex];

				// The header row itself also goes through ImportToMasterTable before the ItemCode
				// test.
				if (wholeDocument) hadApply = ImportToMasterTable(hadApply, masterRow, columnRow, columnRowIndex);

				if (string.Compare(columnRow[0].ToString(), "ItemCode", true, System.Globalization.CultureInfo.InvariantCulture) == 0) {
					DataRow importRow = columnRow;
					for (int rowIndex = columnRowIndex + 1; rowIndex < tempTable.Rows.Count; rowIndex++) {
						// ImportToDetailTable adds a line for every row, even one whose cells all
						// fail to match, and AddDetail throws if the document is in View.
						hadApply = ImportToDetailTable(tempTable, hadApply, rowIndex, importRow);
					}
					break;
				}
			}

			return hadApply;
		}

		/// <summary>
		/// Column 0 is the field name and column 1 the value; an empty value skips the row. The UDF
		/// list is fetched again for every row. Field names are lowercased, and "date" is an alias
		/// for "docdate". Fields in none of the type sets are ignored even when the column exists.
		/// </summary>
		private bool ImportToMasterTable(bool hadApply, DataRow masterRow, DataRow row, int currentRowIndex) {
			if (row[1].ToString().Length > 0) {
				Hashtable stringTypeHash = new Hashtable();	
				stringTypeHash.Add("docno", null);
				stringTypeHash.Add("description", null);
				
				Hashtable decimalTypeHash = new Hashtable();
				Hashtable intTypeHash = new Hashtable();
				Hashtable boolTypeHash = new Hashtable();
				Hashtable dateTimeTypeHash = new Hashtable();

				foreach (UDFColumn udfColumn in new UDFUtil(myCommand.myDBSetting).GetUDF("UOMConv")) {
					if (udfColumn.Type == UDFType.Boolean) {
						boolTypeHash.Add(udfColumn.FieldName.ToLowerInvariant(), null);
					}
					else if (udfColumn.Type == UDFType.Decimal) {
						decimalTypeHash.Add(udfColumn.FieldName.ToLowerInvariant(), null);
					}
					else if (udfColumn.Type == UDFType.Date) {
						dateTimeTypeHash.Add(udfColumn.FieldName.ToLowerInvariant(), null);
					}
					else if (udfColumn.Type == UDFType.Text || udfColumn.Type == UDFType.Memo || udfColumn.Type == UDFType.ImageLink) {
						stringTypeHash.Add(udfColumn.FieldName.ToLowerInvariant(), null);
					}
					else if (udfColumn.Type == UDFType.Integer) {
						intTypeHash.Add(udfColumn.FieldName.ToLowerInvariant(), null);
					}
				}

				bool hadApply1 = false;
				string fieldName = row[0].ToString().ToLowerInvariant();
				if (fieldName == "date") fieldName = "docdate";

				if (masterRow.Table.Columns.Contains(fieldName)) {
					if (stringTypeHash.ContainsKey(fieldName)) {
						int maxChar = masterRow.Table.Columns[fieldName].MaxLength;
						// Text longer than the column's MaxLength is cut, e.g. a 25-character
						// value in a 20-character column keeps its first 20 characters.
						if (maxChar > 0 && row[1].ToString().Length > maxChar) {
							masterRow[fieldName] = row[1].ToString().Substring(0, maxChar);
						}
						else {
							masterRow[fieldName] = row[1].ToString();
						}
						hadApply1 = true;
					}
					else if (dateTimeTypeHash.ContainsKey(fieldName)) {
						try {
							// ConvertToDateTimeFormat returns DBNull instead of throwing, so an
							// unparsable date stores null rather than reaching the catch.
							masterRow[fieldName] = ConvertToDateTimeFormat(row[1].ToString());
						}
						catch {
							throw new AppException(Localizer.GetString(StockUOMConversionStringId.ErrorMessage_InvalidDateFormat, fieldName, currentRowIndex));
						}
						hadApply1 = true;
					}
					else if (decimalTypeHash.ContainsKey(fieldName)) {
						try {
							masterRow[fieldName] = Convert.ToDecimal(row[1]);
						}
						catch {
							throw new AppException(Localizer.GetString(StockUOMConversionStringId.ErrorMessage_InvalidNumberFormat, fieldName, currentRowIndex));
						}
						hadApply1 = true;
					}
					else if (intTypeHash.ContainsKey(fieldName)) {
						try {
							masterRow[fieldName] = Convert.ToInt32(row[1]);
						}
						catch {
							throw new AppException(Localizer.GetString(StockUOMConversionStringId.ErrorMessage_InvalidNumberFormat, fieldName, currentRowIndex));
						}
						hadApply1 = true;
					}
					else if (boolTypeHash.ContainsKey(fieldName)) {
						// The value is turned into a bool and back into the stored text form, so
						// any accepted spelling is normalised.
						masterRow[fieldName] = Convert.BooleanToText(Convert.TextToBoolean(row[1]));
						hadApply1 = true;
					}
					else if (fieldName == "docdate") {
						try {
							object tempRet = ConvertToDateTimeFormat(row[1].ToString());
							// A DBNull result leaves DocDate unchanged, and the setter drops any
							// time of day.
							if (tempRet != DBNull.Value) DocDate = (DateTime) tempRet;
						} catch {
							throw new AppException(Localizer.GetString(StockUOMConversionStringId.ErrorMessage_InvalidDateFormat, "Date", currentRowIndex));
						}
						hadApply1 = true;
					}
				}

				if (hadApply1) hadApply = true;
			}

			return hadApply;
		}

		/// <summary>
		/// Column names come from the ItemCode header row and values from the current row, matched
		/// by column, and empty cells keep AddDetail's defaults. ColumnChanged stays attached here,
		/// so cell order matters. With the export order, ItemCode sets a default Location before
		/// the Location cell overrides it, and ToUOM, which comes after ToQty, can recompute ToQty
		/// from FromQty.
		/// </summary>
		private bool ImportToDetailTable(DataTable tempTable, bool hadApply, int currentRowIndex, DataRow columnRow) {
			StockUOMConversionDetail detail = AddDetail();
			DataRow detailRow = detail.Row;

			if (detail != null) {
				DataRow importRow = tempTable.Rows[currentRowIndex];

				Hashtable stringTypeHash = new Hashtable();
				stringTypeHash.Add("itemcode", null);		
				stringTypeHash.Add("description", null);
				stringTypeHash.Add("fromuom", null);
				stringTypeHash.Add("touom", null);
				stringTypeHash.Add("batchno", null);
				stringTypeHash.Add("location", null);	
				stringTypeHash.Add("projno", null);	
				stringTypeHash.Add("deptno", null);	

				Hashtable richTextTypeHash = new Hashtable();
				Hashtable boolTypeHash = new Hashtable();
				Hashtable dateTimeTypeHash = new Hashtable();
				Hashtable memoTypeHash = new Hashtable();

				Hashtable decimalTypeHash = new Hashtable();
				Hashtable intTypeHash = new Hashtable();
				
				// Memo fields land in memoTypeHash because that branch comes first, so they are
				// never truncated to MaxLength.
				foreach (UDFColumn udfColumn in new UDFUtil(myCommand.myDBSetting).GetUDF("UOMConvDTL")) {
					if (udfColumn.Type == UDFType.Boolean) {
						boolTypeHash.Add(udfColumn.FieldName.ToLowerInvariant(), null);
					}
					else if (udfColumn.Type == UDFType.Date) {
						dateTimeTypeHash.Add(udfColumn.FieldName.ToLowerInvariant(), null);
					}
					else if (udfColumn.Type == UDFType.Memo) {
						memoTypeHash.Add(udfColumn.FieldName.ToLowerInvariant(), null);
					}
					else if (udfColumn.Type == UDFType.RichText) {
						richTextTypeHash.Add(udfColumn.FieldName.ToLowerInvariant(), null);
					}
					else if (udfColumn.Type == UDFType.Text || udfColumn.Type == UDFType.Memo || udfColumn.Type == UDFType.ImageLink) {
						stringTypeHash.Add(udfColumn.FieldName.ToLowerInvariant(), null);
					}
					else if (udfColumn.Type == UDFType.Decimal) {
						decimalTypeHash.Add(udfColumn.FieldName.ToLowerInvariant(), null);
					}
					else if (udfColumn.Type == UDFType.Integer) {
						intTypeHash.Add(udfColumn.FieldName.ToLowerInvariant(), null);
					}
				}

				foreach (DataColumn col in tempTable.Columns) {
					if (importRow[col].ToString().Length > 0) {
						bool colHadApply = false;
						string name = columnRow[col].ToString().ToLowerInvariant();

						if (detailRow.Table.Columns.Contains(name)) {
							if (stringTypeHash.ContainsKey(name)) {
								int maxChar = detailRow.Table.Columns[name].MaxLength;
								if (maxChar > 0 && importRow[col].ToString().Length > maxChar) {
									detailRow[name] = importRow[col].ToString().Substring(0, maxChar);
								}
								else {
									detailRow[name] = importRow[col].ToString();
								}

								colHadApply = true;
							}
							else if (memoTypeHash.ContainsKey(name)) {
								detailRow[name] = importRow[col].ToString();
								colHadApply = true;
							}
							else if (richTextTypeHash.ContainsKey(name)) {
								// Rich-text UDF values are converted to RTF before storing, so
								// plain text in the file is accepted.
								detailRow[name] = Rtf.ToArialRichText(importRow[col].ToString());
								colHadApply = true;
							}
							else if (dateTimeTypeHash.ContainsKey(name)) {
								try {
									detailRow[name] = ConvertToDateTimeFormat(importRow[col].ToString());
								}
								catch {
									throw new AppException(Localizer.GetString(StockUOMConversionStringId.ErrorMessage_InvalidDateFormat, name, currentRowIndex));
								}
								colHadApply = true;
							}
							else if (boolTypeHash.ContainsKey(name)) {
								detailRow[name] = Convert.BooleanToText(Convert.TextToBoolean(importRow[col]));
								colHadApply = true;
							}
							else if (decimalTypeHash.ContainsKey(name)) {
								try {
									detailRow[name] = Convert.ToDecimal(importRow[col]);
									colHadApply = true;
								}
								catch {
									throw new AppException(Localizer.GetString(StockUOMConversionStringId.ErrorMessage_InvalidNumberFormat, name, currentRowIndex));
								}
							}
							else if (intTypeHash.ContainsKey(name)) {
								try {
									detailRow[name] = Convert.ToInt32(importRow[col]);
									colHadApply = true;
								}
								catch {
									throw new AppException(Localizer.GetString(StockUOMConversionStringId.ErrorMessage_InvalidNumberFormat, name, currentRowIndex));
								}
							}
							else if (name == "fromqty" || name == "toqty") {
								try {
									// Quantities are rounded with the document's quantity setting
									// as they are stored.
									detailRow[name] = myDecimalSetting.RoundQuantity(Convert.ToDecimal(importRow[col]));
									colHadApply = true;
								} catch {
									throw new AppException(Localizer.GetString(StockUOMConversionStringId.ErrorMessage_InvalidNumberFormat, name, currentRowIndex));
								}
							}
						}

						if (colHadApply) hadApply = true;
					}
				}
			}

			return hadApply;
		}

		/// <summary>
		/// Parses with the configured short date pattern first, then with a month-first pattern; if
		/// both fail it returns DBNull instead of throwing, which callers must expect.
		/// </summary>
		private object ConvertToDateTimeFormat(string dateTimeString) {
			System.Globalization.DateTimeFormatInfo dateTimeFormat = new System.Globalization.DateTimeFormatInfo();
			dateTimeFormat.ShortDatePattern = myCommand.GeneralSetting.ShortDateFormat;

			try {
				return System.Convert.ToDateTime(dateTimeString, dateTimeFormat);
			} catch {
				try {
					dateTimeFormat.ShortDatePattern = "MM/dd/yyyy";
					return System.Convert.ToDateTime(dateTimeString, dateTimeFormat);
				} catch {
					return DBNull.Value;
				}
			}
		}

		/// <summary>
		/// The output is a title line, a blank line, then DocNo, Date, Description and master UDF
		/// name/value lines, then a header row and one row per line. The layout matches what
		/// ImportFromTabDelimitedText reads back, since "Date" maps to docdate.
		/// </summary>
		public string ExportAsTabDelimiterText() {
			string headerString = "Stock UOM Conversion";
			StringBuilder tempString = new StringBuilder();
			tempString.AppendLine (string.Format("{0} {1}", OEM.GetCurrentOEM().ProductName, headerString));
			tempString.AppendLine();

			DataTable masterTable = myDataSet.Tables["Master"];
			DataTable detailTable = myDataSet.Tables["Detail"];
			DataRow masterRow = masterTable.Rows[0];

			tempString.AppendLine("DocNo\t" + DocNo.ToString());
			tempString.AppendLine("Date\t" + myCommand.GeneralSetting.FormatDate((DateTime) DocDate));
			tempString.AppendLine("Description\t" + Description.ToString());
			
			// A master UDF is written only when the master table has that column; Text, Memo and
			// ImageLink values are quoted.
			foreach (UDFColumn udfColumn in new UDFUtil(myCommand.myDBSetting).GetUDF("UOMCONV")) {
				if (masterTable.Columns.Contains(udfColumn.FieldName)) {
					if (udfColumn.Type == UDFType.Text || udfColumn.Type == UDFType.Memo || udfColumn.Type == UDFType.Memo || udfColumn.Type == UDFType.ImageLink) {
						tempString.AppendLine(udfColumn.FieldName + "\t" + StringHelper.AddDoubleQuoteString(masterRow[udfColumn.FieldName].ToString()));
					}
					else if (udfColumn.Type == UDFType.Boolean) {
						tempString.AppendLine(udfColumn.FieldName + "\t" + Convert.TextToBoolean(masterRow[udfColumn.FieldName]).ToString());
					}
					else if (udfColumn.Type == UDFType.Date) {
						// A null date UDF is written as an empty cell.
						object ret = "";
						if (masterRow[udfColumn.FieldName] != DBNull.Value) ret = myCommand.GeneralSetting.FormatDate(Convert.ToDateTime(masterRow[udfColumn.FieldName]));
						tempString.AppendLine(udfColumn.FieldName + "\t" + ret);
					}
					else if (udfColumn.Type == UDFType.Decimal) {
						tempString.AppendLine(udfColumn.FieldName + "\t" + Convert.ToDecimal(masterRow[udfColumn.FieldName]));
					}
					else if (udfColumn.Type == UDFType.Integer) {
						tempString.AppendLine(udfColumn.FieldName + "\t" + Convert.ToInt32(masterRow[udfColumn.FieldName]));
					}
				}
			}

			UDFColumn[] stockUDFColumns = new UDFUtil(myCommand.myDBSetting).GetUDF("UOMCONVDTL");
			
			StringBuilder tempLine = new StringBuilder();
			// Each fixed column is included only when the detail table has it; ToUOM gets no
			// trailing tab because each UDF column below adds a leading one.
			if (detailTable.Columns.Contains("ItemCode")) {
				tempLine.Append("ItemCode\t");
			}

			if (detailTable.Columns.Contains("Description")) {
				tempLine.Append("Description\t");
			}

			if (detailTable.Columns.Contains("BatchNo")) {
				tempLine.Append("BatchNo\t");
			}

			if (detailTable.Columns.Contains("ProjNo")) {
				tempLine.Append("ProjNo\t");
			}

			if (detailTable.Columns.Contains("DeptNo")) {
				tempLine.Append("DeptNo\t");
			}

			if (detailTable.Columns.Contains("Location")) {
				tempLine.Append("Location\t");
			}

			if (detailTable.Columns.Contains("FromQty")) {
				tempLine.Append("FromQty\t");
			}

			if (detailTable.Columns.Contains("FromUOM")) {
				tempLine.Append("FromUOM\t");
			}

			if (detailTable.Columns.Contains("ToQty")) {
				tempLine.Append("ToQty\t");
			}

			if (detailTable.Columns.Contains("ToUOM")) {
				tempLine.Append("ToUOM");
			}

			foreach (UDFColumn udfColumn in stockUDFColumns) {
				if (detailTable.Columns.Contains(udfColumn.FieldName)) {
					tempLine.Append('\t');
					tempLine.Append(udfColumn.FieldName);
				}
			}

			tempString.AppendLine(tempLine.ToString());

			// The default row state excludes deleted lines, and Seq keeps the on-screen order.
			foreach (DataRow detailRow in detailTable.Select("", "Seq")) {
				string detailString = "";
			
				if (detailRow.Table.Columns.Contains("ItemCode")) {
					detailString += StringHelper.AddDoubleQuoteString(detailRow["ItemCode"].ToString()) + "\t";
				}

				if (detailRow.Table.Columns.Contains("Description")) {
					detailString += StringHelper.AddDoubleQuoteString(detailRow["Description"].ToString()) + "\t";
				}

				if (detailRow.Table.Columns.Contains("BatchNo")) {
					detailString += StringHelper.AddDoubleQuoteString(detailRow["BatchNo"].ToString()) + "\t";
				}

				if (detailRow.Table.Columns.Contains("ProjNo")) {
					detailString += StringHelper.AddDoubleQuoteString(detailRow["ProjNo"].ToString()) + "\t";
				}

				if (detailRow.Table.Columns.Contains("DeptNo")) {
					detailString += StringHelper.AddDoubleQuoteString(detailRow["DeptNo"].ToString()) + "\t";
				}

				if (detailRow.Table.Columns.Contains("Location")) {
					detailString += StringHelper.AddDoubleQuoteString(detailRow["Location"].ToString()) + "\t";
				}

				// Quantities go through FormatQuantity, the same setting used for rounding on
				// import.
				if (detailRow.Table.Columns.Contains("FromQty")) {
					decimal qty = Convert.ToDecimal(detailRow["FromQty"]);
					detailString += myDecimalSetting.FormatQuantity(qty) + "\t";
				}

				if (detailRow.Table.Columns.Contains("FromUOM")) {
					detailString += StringHelper.AddDoubleQuoteString(detailRow["FromUOM"].ToString()) + "\t";
				}

				if (detailRow.Table.Columns.Contains("ToQty")) {
					decimal qty = Convert.ToDecimal(detailRow["ToQty"]);
					detailString += myDecimalSetting.FormatQuantity(qty) + "\t";
				}

				if (detailRow.Table.Columns.Contains("ToUOM")) {
					detailString += StringHelper.AddDoubleQuoteString(detailRow["ToUOM"].ToString());
				}

				foreach (UDFColumn udfColumn in stockUDFColumns) {
					if (detailRow.Table.Columns.Contains(udfColumn.FieldName)) {
						if (udfColumn.Type == UDFType.Text || udfColumn.Type == UDFType.Memo || udfColumn.Type == UDFType.Memo || udfColumn.Type == UDFType.ImageLink) {
							detailString += "\t" + StringHelper.AddDoubleQuoteString(detailRow[udfColumn.FieldName].ToString());
						}
						else if (udfColumn.Type == UDFType.RichText) {
							string rtfStr = detailRow[udfColumn.FieldName].ToString();
							// Trailing NUL characters are trimmed from rich text before quoting,
							// e.g. "abc\0\0" becomes "abc".
							int index = rtfStr.Length;
							while (index > 0 && rtfStr[index - 1] == '\0') index--;
							rtfStr = rtfStr.Substring(0, index);
							detailString += "\t" + StringHelper.AddDoubleQuoteString(rtfStr);
						}
						else if (udfColumn.Type == UDFType.Boolean) {
							detailString += "\t" + Convert.TextToBoolean(detailRow[udfColumn.FieldName]).ToString();
						}
						else if (udfColumn.Type == UDFType.Date) {
							object ret = "";
							if (detailRow[udfColumn.FieldName] != DBNull.Value) ret = myCommand.GeneralSetting.FormatDate(Convert.ToDateTime(detailRow[udfColumn.FieldName]));
							detailString += "\t" + ret;
						}
						else if (udfColumn.Type == UDFType.Decimal) {
							detailString += "\t" + Convert.ToDecimal(detailRow[udfColumn.FieldName]);
						}
						else if (udfColumn.Type == UDFType.Integer) {
							detailString += "\t" + Convert.ToInt32(detailRow[udfColumn.FieldName]);
						}
					}
				}

				tempString.AppendLine(detailString);
			}

			return tempString.ToString();
		}

		/// <summary>
		/// The returned rate multiplies a quantity in that UOM, as used in GetInvalidUOMConversion
		/// and the ToQty calculation.
		/// </summary>
		private decimal GetUOMRate(string itemCode, string UOM) {
			return myCommand.GetUOMRate(itemCode, UOM);
		}


		/// <summary>
		/// Detaches detail ColumnChanged and suspends table notifications for bulk loads. It must
		/// be paired one-to-one with EndLoadDetailData: an unmatched End attaches the handler
		/// twice, so it runs twice per change.
		/// </summary>
		public void BeginLoadDetailData() {
			myDetailTable.ColumnChanged -= new DataColumnChangeEventHandler(myDetailTable_ColumnChanged);
			myDetailTable.BeginLoadData();
		}

		public void EndLoadDetailData() {
			myDetailTable.EndLoadData();
			myDetailTable.ColumnChanged += new DataColumnChangeEventHandler(myDetailTable_ColumnChanged);
		}

		/// <summary>
		/// Returns non-deleted rows sorted by Seq; the index parameters of EditDetail, DeleteDetail
		/// and InsertDetailBefore refer to this order.
		/// </summary>
		public DataRow[] GetValidDetailRows() {
			return myDetailTable.Select("", "Seq", DataViewRowState.CurrentRows);
		}
		
		/// <summary>
		/// Clears command, handlers, rows and columns, so the object and its shared DataSet tables
		/// are unusable afterwards.
		/// </summary>
		public void PrepareForDispose() {
			this.myCommand = null;

			//Remove all event hookup
			this.myMasterTable.ColumnChanged -= new DataColumnChangeEventHandler(myMasterTable_ColumnChanged);
			this.myDetailTable.RowChanged -= new DataRowChangeEventHandler(myDetailTable_RowChanged);
			this.myDetailTable.ColumnChanged -= new DataColumnChangeEventHandler(myDetailTable_ColumnChanged);
			this.myDetailTable.RowDeleting -= new DataRowChangeEventHandler(myDetailTable_RowDeleting);
			this.myDetailTable.RowDeleted -= new DataRowChangeEventHandler(myDetailTable_RowDeleted);

			myMasterTable.Clear();
			myDetailTable.Clear();
		
			myMasterTable.PrimaryKey = null;
			myMasterTable.Columns.Clear();

			myDetailTable.PrimaryKey = null;
			myDetailTable.Columns.Clear();
		}

		/// <summary>
		/// Returns false when there is no "ShadowMaster" table. Any pending detail change returns
		/// true before the master row is compared with the shadow copy.
		/// </summary>
		public bool IsModified() {
			if (myDataSet.Tables.IndexOf("ShadowMaster") < 0) {
				return false;
			}

			DataTable shadowMaster = myDataSet.Tables["ShadowMaster"];

			if (myDetailTable.GetChanges() != null) {
				return true;
			}

			DataTable aMasterTable = myDataSet.Tables["Master"];

			return !DataTableHelper.IsTablesEqual(aMasterTable, shadowMaster);
		}

		#region Detail Method

		public StockUOMConversionDetail AddDetail() {
			if (myAction == StockUOMConversionAction.View) {				
				throw new Exception(Localizer.GetString(StockUOMConversionStringId.ErrorMessage_CannotEdit));
			}

			// SeqUtils derives the Seq from the current rows, so deleted lines do not count.
			int newSeq = SeqUtils.GetLastSeq(GetValidDetailRows());
			return InternalAddDetail(newSeq);
		}
		
		public StockUOMConversionDetail InsertDetailBefore(int index) {
			if (myAction == StockUOMConversionAction.View) {				
				throw new Exception(Localizer.GetString(StockUOMConversionStringId.ErrorMessage_CannotEdit));
			}

			// The index follows GetValidDetailRows order.
			int newSeq = SeqUtils.GetNewSeqAtThisIndex(index, GetValidDetailRows());
			return InternalAddDetail(newSeq);				
		}

		/// <summary>
		/// An out-of-range index returns null instead of throwing; the returned wrapper edits the
		/// table row directly.
		/// </summary>
		public StockUOMConversionDetail EditDetail(int index) {
			if (myAction == StockUOMConversionAction.View) {
				throw new InvalidOperationException("Cannot edit detail in the document which is in View mode.");
			}
			DataRow[] rows = GetValidDetailRows();
			if (index >= 0 && index < rows.Length) {
				return new StockUOMConversionDetail(myCommand.DBSetting, rows[index]); 
			} else {
				return null;
			}
		}

		/// <summary>
		/// Looks the line up by the detail table's primary key; an unknown key returns null, while
		/// a deleted line throws.
		/// </summary>
		public StockUOMConversionDetail EditDetail(long dtlKey) {
			if (myAction == StockUOMConversionAction.View) {
				throw new InvalidOperationException("Cannot edit detail in the document which is in View mode.");
			}
			DataRow detailRow = myDetailTable.Rows.Find(dtlKey);
			if (detailRow == null) {
				return null;
			}
			if (detailRow.RowState == DataRowState.Deleted) {
				throw new InvalidOperationException("Cannot edit a deleted detail record.");
			}
			
			return new StockUOMConversionDetail(myCommand.DBSetting, detailRow); 
		}

		/// <summary>
		/// Delete raises RowDeleting and RowDeleted, which reach the script. An out-of-range index
		/// returns false.
		/// </summary>
		public bool DeleteDetail(int index) {
			if (myAction == StockUOMConversionAction.View) {
				throw new InvalidOperationException("Cannot delete detail in the document which is in View mode.");
			}
			DataRow[] rows = GetValidDetailRows();
			if (index >= 0 && index < rows.Length) {
				rows[index].Delete();
				return true;
			} else {
				return false;
			}
		}

		/// <summary>
		/// Returns false for a missing or already deleted key, so repeated calls are harmless.
		/// </summary>
		public bool DeleteDetail(long dtlKey) {
			if (myAction == StockUOMConversionAction.View) {
				throw new InvalidOperationException("Cannot delete detail in the document which is in View mode.");
			}
			DataRow detailRow = myDetailTable.Rows.Find(dtlKey);
			if (detailRow == null || detailRow.RowState == DataRowState.Deleted) {
				return false;
			}
			detailRow.Delete();
			return true;
		}

		/// <summary>
		/// The rows are copied into an array first, so deleting while looping does not disturb the
		/// iteration.
		/// </summary>
		public void ClearDetails() {
			if (myAction == StockUOMConversionAction.View) {
				throw new InvalidOperationException("Cannot clear all details in the document which is in View mode.");
			}
			foreach (DataRow row in GetValidDetailRows()) {
				row.Delete();
			}
		}
		#endregion Detail Methods
		
		#region Private Methods

		/// <summary>
		/// Defaults are applied in order: registry keys, DocKey, Seq, the user's default project
		/// and department, then a neighbouring line's ProjNo and DeptNo override them. Rows.Add
		/// then raises RowChanged with Add, which calls OnNewDetail.
		/// </summary>
		private StockUOMConversionDetail InternalAddDetail(int seq) {
			DataRow detailRow = myDetailTable.NewRow();
			DBRegistry registry = DBRegistry.Create(myCommand.myDBSetting);

			detailRow["DtlKey"] = registry.IncOne(new GlobalUniqueKey());
			detailRow["InDtlKey"] = registry.IncOne(new GlobalUniqueKey());
			detailRow["DocKey"] = myRow["DocKey"];
			detailRow["Seq"] = seq;
			detailRow["ProjNo"] = myUserAuthentication.DefaultProject;
			detailRow["DeptNo"] = myUserAuthentication.DefaultDepartment;
			// The new row is not yet in the table, so the neighbour search cannot return the row
			// itself.
			CopyLastDetailRow(detailRow);
			detailRow.EndEdit();
			myDetailTable.Rows.Add(detailRow);
			return new StockUOMConversionDetail(myCommand.DBSetting, detailRow); 
		}

		/// <summary>
		/// Returns the nearest current line with a lower Seq, otherwise the nearest with a higher
		/// one, otherwise null. Example: Seqs 10, 20, 30 and seq 25 give 20, and seq 5 gives 10.
		/// </summary>
		private DataRow GetLastDetailRow(int seq) {
			DataRow[] rows = myDetailTable.Select(string.Format("Seq < {0}", seq), "Seq DESC");
			if (rows.Length == 0) {
				rows = myDetailTable.Select(string.Format("Seq > {0}", seq), "Seq");
			}
			if (rows.Length > 0) {
				return rows[0];
			}
			return null;
		}

		private void CopyLastDetailRow(DataRow row) {
			string[] copyCols = new string[] {"ProjNo", "DeptNo"};

			DataRow lastDetailRow = GetLastDetailRow(Convert.ToInt32(row["Seq"]));

			if (lastDetailRow != null) {
				foreach (string colName in copyCols) {
					if (row.Table.Columns.Contains(colName)) {
						row[colName] = lastDetailRow[colName];
					}
				}
			}
		}

		#endregion Private Methods

		#region Event Handling
		/// <summary>
		/// Only the column name and this document are passed to OnMasterColumnChanged.
		/// </summary>
		private void myMasterTable_ColumnChanged(object sender, DataColumnChangeEventArgs e) {

			if (IsColumnChangedDisable()) return;
			
			StockUOMConversionMasterColumnChangedEventArgs args = new StockUOMConversionMasterColumnChangedEventArgs (e.Column.ColumnName, this);
			myScriptObject.RunMethod("OnMasterColumnChanged", new Type[] {args.GetType()}, new object[] {args});
		}

		public void DisableColumnChanged() {
			myDisableColumnChangedCounter++;
		}

		public void EnableColumnChanged() {
			// Never drops below zero, so an extra Enable cannot leave events off after a later
			// Disable.
			if (myDisableColumnChangedCounter > 0) {
				myDisableColumnChangedCounter--;
			}
		}

		public bool IsColumnChangedDisable() {
			return myDisableColumnChangedCounter > 0; 
		}

		/// <summary>
		/// Built-in updates run first, and the script call at the end runs for every change that is
		/// not suppressed. Writes made here fire this handler again for those columns, but only the
		/// ItemCode, FromQty, FromUOM and ToUOM branches do any extra work.
		/// </summary>
		private void myDetailTable_ColumnChanged(object sender, DataColumnChangeEventArgs e) {
			if (IsColumnChangedDisable()) return;

			if (string.Compare(e.Column.ColumnName, "ItemCode", true) == 0) {
				// If no item is found for the entered code, the row is left as typed.
				StockDocumentItem stockDocumentItem = myCommand.myHelper.LoadStockDocumentItem(e.Row[e.Column].ToString());
				if (stockDocumentItem != null) {
					if (!e.Row["ItemCode"].ToString().Equals(stockDocumentItem.ItemCode)) {
						// Events are suppressed so that writing the item's own code does not
						// repeat the lookup.
						DisableColumnChanged();
						e.Row["ItemCode"] = stockDocumentItem.ItemCode;
						EnableColumnChanged();
					}
					if (myEnableAutoLoadItemDetail && !e.Row["Description"].Equals(stockDocumentItem.Description)) {
						e.Row["Description"] = stockDocumentItem.Description;
					}

					if (e.Row["ItemCode"] == DBNull.Value) {
						if (!e.Row.IsNull("Location")) {
							e.Row["Location"] = DBNull.Value;
						}
					}
					else {
						// Location comes from the neighbouring line when that line has one,
						// otherwise from the user's main location.
						DataRow lastRow = GetLastDetailRow(Convert.ToInt32(e.Row["Seq"]));
			
						if (lastRow != null && !lastRow.Equals(e.Row) && lastRow["Location"] != DBNull.Value) {
							if (!e.Row["Location"].Equals(lastRow["Location"])) {
								e.Row["Location"] = lastRow["Location"];
							}
						}
						else if (!e.Row["Location"].Equals(myUserAuthentication.MainLocation)) {
							e.Row["Location"] = myUserAuthentication.MainLocation;
						}
					}
				}
			}
			else if (string.Compare(e.Column.ColumnName, "FromQty", true) == 0 || string.Compare(e.Column.ColumnName, "FromUOM", true) == 0 || string.Compare(e.Column.ColumnName, "ToUOM", true) == 0) {
				// Needs ItemCode, both UOMs and a positive FromQty, plus positive rates. ToQty is
				// then FromQty × fromRate ÷ toRate, rounded; e.g. 3 at rate 12 into a UOM of rate
				// 6 gives 6. Editing ToQty itself triggers no recalculation.
				if (e.Row["ItemCode"] != DBNull.Value && e.Row["FromUOM"] != DBNull.Value && e.Row["ToUOM"] != DBNull.Value && Convert.ToDecimal(e.Row["FromQty"]) > 0) {
					decimal fromQty = Convert.ToDecimal(e.Row["FromQty"]);
					decimal fromUOMRate = GetUOMRate(e.Row["ItemCode"].ToString(), e.Row["FromUOM"].ToString());
					decimal toUOMRate = GetUOMRate(e.Row["ItemCode"].ToString(), e.Row["ToUOM"].ToString());

					if (fromUOMRate > 0 && toUOMRate > 0) {
						decimal cu = myDecimalSetting.RoundQuantity(fromQty * fromUOMRate / toUOMRate);
						e.Row["ToQty"] = cu;
					}
				}
			}

            StockUOMConversionDetailColumnChangedEventArgs args = new StockUOMConversionDetailColumnChangedEventArgs(e.Column.ColumnName, this, e.Row);
			myScriptObject.RunMethod("OnDetailColumnChanged", new Type[] {args.GetType()}, new object[] {args});
		}

		private void myDetailTable_RowChanged(object sender, DataRowChangeEventArgs e) {
			// Only additions reach OnNewDetail; ordinary row edits raise no script call here.
			if (e.Action == DataRowAction.Add) {
				StockUOMConversionNewDetailEventArgs args = new StockUOMConversionNewDetailEventArgs(this, e.Row);
				myScriptObject.RunMethod("OnNewDetail", new Type[] {args.GetType()}, new object[] {args});
			}
		}

		private void myDetailTable_RowDeleting(object sender, DataRowChangeEventArgs e) {
			StockUOMConversionDetailDeletingEventArgs args = new StockUOMConversionDetailDeletingEventArgs(this, e.Row);
			myScriptObject.RunMethod("OnDetailDeleting", new Type[] {args.GetType()}, new object[] {args});
		}

		/// <summary>
		/// The row is already deleted at this point, so only the document is passed.
		/// </summary>
		private void myDetailTable_RowDeleted(object sender, DataRowChangeEventArgs e) {
			StockUOMConversionDetailDeletedEventArgs args = new StockUOMConversionDetailDeletedEventArgs(this);
			myScriptObject.RunMethod("OnDetailDeleted", new Type[] {args.GetType()}, new object[] {args});
		}


		#endregion

		#region Properties
		internal DataRow MasterRow {
			get { return myRow; }
		}

		/// <summary>
		/// Read-only; the key comes with the data loaded into the master row.
		/// </summary>
		public long DocKey {
			get { return Convert.ToInt64(myRow["DocKey"]); }
		}

		public DBString DocNo {
			get { return Convert.ToDBString(myRow["DocNo"]); }
			set { myRow["DocNo"] = Convert.ToDBObject(value); }
		}

		public DBDateTime DocDate {
			get { return Convert.ToDBDateTime(myRow["DocDate"]); }
			// Only the date part is stored, so a value with a time of day is saved at midnight;
			// null clears the field.
			set {
				if (value.HasValue) {
					myRow["DocDate"] = Convert.ToDBObject((DBDateTime) ((DateTime) value).Date);
				} else {
					myRow["DocDate"] = DBNull.Value;
				}
			}
		}

		public DBString Description {
			get { return Convert.ToDBString(myRow["Description"]); }
			set { myRow["Description"] = Convert.ToDBObject(value); }
		}
						
		public DBString Note {
			get { return Convert.ToDBString(myRow["Note"]); }
			// The getter returns the stored RTF, not the plain text that was set.
			set {
				if (value.HasValue) {
					//Convert to RTF string format and save it
					myRow["Note"] = Rtf.ToArialRichText((string) value);
				} else {
					myRow["Note"] = Convert.ToDBObject(value);
				}
			}
		}
		
		/// <summary>
		/// The audit and print fields below are read-only here; Save and CancelDocument are the
		/// ways this class changes them.
		/// </summary>
		public short PrintCount {
			get { return Convert.ToInt16(myRow["PrintCount"]); }
		}

		public bool Cancelled {
			// Stored as text and converted with TextToBoolean, the same pair used by
			// CancelDocument.
			get { return Convert.TextToBoolean(myRow["Cancelled"]); }
		}

		public DBDateTime LastModified {
			get { return Convert.ToDBDateTime(myRow["LastModified"]); }
		}

		public DBString LastModifiedUserID {
			get { return Convert.ToDBString(myRow["LastModifiedUserID"]); }
		}

		public DBDateTime CreatedTimeStamp {
			get { return Convert.ToDBDateTime(myRow["CreatedTimeStamp"]); }
		}

		public DBString CreatedUserID {
			get { return Convert.ToDBString(myRow["CreatedUserID"]); }
		}

		public bool CanSync {
			get { return Convert.TextToBoolean(myRow["CanSync"]); }
			set { myRow["CanSync"] = Convert.BooleanToText(value); }
		}

		public DBString ExternalLinkText {
			get { return Convert.ToDBString(myRow["ExternalLink"]); }
			set { myRow["ExternalLink"] = Convert.ToDBObject(value); }
		}

		public ExternalLink ExternalLink {
			// A new wrapper over the same row column is created on each read.
			get { return new ExternalLink(myRow, "ExternalLink"); }
		}

		public long FromDocKey {
			get { return Convert.ToInt64(myRow["FromDocKey"]); }
			set { myRow["FromDocKey"] = value; }
		}

		public DBString FromDocNo {
			get { return Convert.ToDBString(myRow["FromDocNo"]); }
			set { myRow["FromDocNo"] = Convert.ToDBObject(value); }
		}

		public DBString FromDocType {
			get { return Convert.ToDBString(myRow["FromDocType"]); }
			set { myRow["FromDocType"] = Convert.ToDBObject(value); }
		}		

		/// <summary>
		/// Each read returns a new record over myRow, so writes through it change the master row
		/// directly.
		/// </summary>
		public UDFRecord UDF {
			get { return new UDFRecord(myRow); }
		}

		#endregion
	}
}
