/*
 * Holds one stock write-off document in a DataSet made of a single Master row, Detail lines and
 * SerialNoTrans rows, and tracks whether it is being viewed, edited or newly created. Handlers
 * attached in the constructor react to detail edits: they recompute the line's unit cost and
 * subtotal, keep the master Total in step, and pass every change on to a script object. Editing
 * calls need the document out of View mode. Edit switches it into that state, and Save or Cancel
 * switch it back. Save checks the lines, stamps the audit columns and hands the data to the
 * command object. The same tables can be exported to, and imported from, XML or tab-delimited
 * text.
 */
using System;
using System.Data;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Scripting;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Stock.StockWriteOff {
	public class StockWriteOff : CYDETOR.TelroNex.Document.IImportExport {
		
		#region Public DataSet Property
		/// <summary>
		/// Shared with the command object. The constructor looks up Master, Detail and
		/// SerialNoTrans by name. IsModified also uses a ShadowMaster table when one is present.
		/// </summary>
		internal DataSet myDataSet ;
		#endregion
		#region Private Fields
		/// <summary>
		/// Only stored here. The DocNoFormatName setter raises SetDocNoFormatEvent with the new
		/// value before the value is saved in this field.
		/// </summary>
		private string myDocNoFormatName = "" ;
		/// <summary>
		/// The current mode. Methods that change data throw while it is View, and Save and Cancel
		/// put it back to View.
		/// </summary>
		private StockWriteOffAction myAction ;
		/// <summary>
		/// The first Master row. Every master property and the audit stamping in Save read and
		/// write this row.
		/// </summary>
		private DataRow myRow ;
		private StockWriteOffCommand myCommand ;
		private DataTable myMasterTable ;
		private DataTable myDetailTable ;
		private DataTable mySerialNoTable ;
		/// <summary>
		/// When true, changing a line's ItemCode also copies Description, FurtherDescription and
		/// UOM from the item record.
		/// </summary>
		private bool myEnableAutoLoadItemDetail = false ;
		/// <summary>
		/// A nesting counter rather than a flag. Each DisableColumnChanged must be matched by one
		/// EnableColumnChanged before the column handlers run again.
		/// </summary>
		private int myDisableColumnChangedCounter = 0 ;
		internal ScriptObject myScriptObject ;
		private object myUserData ;
		/// <summary>
		/// When true on an edited document, Save leaves LastModified and LastModifiedUserID as they
		/// are. New documents are always stamped.
		/// </summary>
		private bool myKeepLastModifiedInfo = false;
		protected CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting ;
		protected TelroNex.Authentication.UserAuthentication myUserAuthentication ;
		#endregion
		
		#region Internal Contructor
		/// <summary>
		/// Requires Master to hold at least one row, because Rows[0] is taken as the document row.
		/// The handlers attached here stay in place until PrepareForDispose removes them.
		/// </summary>
		internal StockWriteOff(StockWriteOffCommand command, DataSet aDataSet, StockWriteOffAction action) {
			myCommand = command ;
			myDataSet = aDataSet ;
			myAction = action ;
			// One script object per document. Every handler below calls into it with its own
			// event-args type.
			myScriptObject = ScriptManager.CreateObject(command.DBSetting, "WOFF");
			myMasterTable = myDataSet.Tables["Master"];
			myDetailTable = myDataSet.Tables["Detail"];
			mySerialNoTable = myDataSet.Tables["SerialNoTrans"];
			myRow = myMasterTable.Rows[0];
			myMasterTable.ColumnChanged += new DataColumnChangeEventHandler(myMasterTable_ColumnChanged);
			myDetailTable.RowChanged += new DataRowChangeEventHandler(myDetailTable_RowChanged);
			myDetailTable.ColumnChanged += new DataColumnChangeEventHandler(myDetailTable_ColumnChanged);
			myDetailTable.RowDeleting += new DataRowChangeEventHandler(myDetailTable_RowDeleting);
			myDetailTable.RowDeleted += new DataRowChangeEventHandler(myDetailTable_RowDeleted);
			myDetailTable.ColumnChanging += new DataColumnChangeEventHandler(myDetailTable_ColumnChanging);
			myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(command.DBSetting);
			myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(command.DBSetting);
		}
		#endregion

		#region  Static Methods
		/// <summary>
		/// Compares case-insensitively against a fixed list of key, numbering, total and audit
		/// columns. For example, "docno" returns false and "Remark1" returns true.
		/// ImportFromDataSet uses this so that an import never overwrites the target document's
		/// identity or bookkeeping.
		/// </summary>
		public static bool CanCopyMasterField(string columnName) {
			string[] fixedColumns = {"DocKey" , "DocNo" , "DocDate" , "Total" , "PrintCount" , "Cancelled" , "LastModified" , "LastModifiedUserID" , "CreatedTimeStamp" , "CreatedUserID" , "LastUpdate" , "CanSync" , "Guid"} ;
			foreach(string fixedColumn in fixedColumns) {
				if (string.Compare(fixedColumn , columnName , true) == 0) {
					return false ;
				}
			}
			return true ;
		}

		/// <summary>
		/// Leaves out keys, Seq and Guid, so an imported line keeps the DtlKey, DocKey and Seq that
		/// AddDetail gave it.
		/// </summary>
		public static bool CanCopyDetailField(string columnName) {
			string[] fixedColumns = {"DtlKey" , "DocKey" , "Seq"  , "Guid"} ;
			foreach(string fixedColumn in fixedColumns) {
				if (string.Compare(fixedColumn , columnName , true) == 0) {
					return false ;
				}
			}
			return true ;
		}
		#endregion
		
		#region Public Properties

		public object UserData {
			get {
				return myUserData ;
			}
			set {
				myUserData = value ;
			}
		}

		public ScriptObject ScriptObject {
			get {
				return myScriptObject ;
			}
		}

		/// <summary>
		/// Subscribers are told the new value while the getter still returns the old one, because
		/// the field is only assigned after the event.
		/// </summary>
		public string DocNoFormatName {
			get {
				return myDocNoFormatName ;
			}
			set {
				if (SetDocNoFormatEvent != null) {
					SetDocNoFormatEvent(value) ;
				}
				myDocNoFormatName = value ;
			}	
		}
		public bool EnableAutoLoadItemDetail {
			get {
				return myEnableAutoLoadItemDetail ;
			}
			set {
				myEnableAutoLoadItemDetail = value ;
			}	
		}

		public StockWriteOffCommand Command {
			get {
				return myCommand ;
			}
		}

		public DataTable DataTableMaster {
			get {
				return myMasterTable ;
			}
		}

		public DataTable DataTableDetail {
			get {
				return myDetailTable ;
			}
		}

		public DataTable DataTableSerialNo {
			get {
				return mySerialNoTable ;
			}
		}
		
		public DataSet StockWriteOffDataSet {
			get {
				return myDataSet ;
			}
		}
		
		/// <summary>
		/// Re-runs the Select on every call and counts only lines that are not deleted.
		/// </summary>
		public int DetailCount {
			get {
				return this.GetValidDetailRows().Length;
			}
		}
		
		/// <summary>
		/// Adds up the Count column of every serial-number row for the line. For example, rows with
		/// Count 3 and 2 give 5, and a line with no serial rows gives 0.
		/// </summary>
		public long GetSerialNumberCount(long dtlKey) {
			long serialNumberCount = 0;
			foreach (DataRow serialNumberRow in mySerialNoTable.Select("DtlKey = " + dtlKey.ToString())) {
				serialNumberCount += Convert.ToInt64(serialNumberRow["Count"]);
			}
			return serialNumberCount;
		}
		
		public StockWriteOffAction Action {
			get {
				return myAction ;
			}
		}
		
		public bool KeepLastModifiedInfo {
			get {
				return myKeepLastModifiedInfo ;
			}
			set {
				myKeepLastModifiedInfo = value ;
			}
		}

		#endregion

		#region  Public Fields and Methods
		/// <summary>
		/// Hands the document straight to the command. Unlike Save, it does no mode, login or date
		/// checks here.
		/// </summary>
		public void SaveToTempDocument(string saveReason) {
			myCommand.SaveToTempDocument(this ,saveReason) ;
		}
		
		/// <summary>
		/// Kept for existing callers. The userID argument is discarded, and the login user from
		/// myUserAuthentication is stamped instead.
		/// </summary>
		[Obsolete("The userID parameter will be ignored.")]
		public void Save(string userID) {
			Save() ;
		}
		
		/// <summary>
		/// The order matters. Mode, login, license and fiscal-year checks come first, then the
		/// serial-number confirmation, then line validation, and only then is anything written. Any
		/// exception leaves the mode unchanged, so the caller can fix the data and call Save again.
		/// </summary>
		public void Save() {
			if (myAction == StockWriteOffAction.View) {
				throw new Exception(Localizer.GetString(StockWriteOffStringId.ErrorMessage_CannotSave)) ;
			}

			myUserAuthentication.CheckHasLogined() ;
			LicenseControl.TransactionControl.CheckTransactionCount(myCommand.DBSetting) ;
			// DocDate is cast to DateTime, so a document without a date fails here.
			myCommand.myFiscalYear.CheckTransactionDate((DateTime) this.DocDate , "StockWriteOff" , myCommand.DBSetting);

			CheckSerialNumberQuantityNotMatch();

			// Starts from the master row's state. Any added or modified line, or any deleted line,
			// also makes the save go ahead.
			bool needSave = myRow.RowState != DataRowState.Unchanged ;
			foreach (DataRow currDetailRow in GetValidDetailRows() ) {
				if (needSave == false && currDetailRow.RowState != DataRowState.Unchanged) {
					needSave = true ;
				}
				// Only lines that carry an item code are checked. Such a line must have a Location
				// and a Qty strictly above zero. A blank-code line passes whatever its other
				// values are.
				if (currDetailRow["ItemCode"].ToString().Length > 0) {
					if (currDetailRow["Location"] == System.DBNull.Value) {
						throw new TelroNex.ContextException.NullLocationException();
					}
					if (Convert.ToDecimal(currDetailRow["Qty"]) <= 0) {
						throw new TelroNex.ContextException.NotAllowNegativeQuantityException();
					}
				}
			}
			// Deleted rows are not in GetValidDetailRows, which returns only current rows, so they
			// are looked for separately. Without this, a document whose only change was removing
			// lines would not be saved.
			if (needSave == false && myDetailTable.Select("", "Seq", DataViewRowState.Deleted).Length != 0) {
				needSave = true;
			}
			if (needSave) {
				// With the default KeepLastModifiedInfo of false, every real save restamps the
				// user and the server time.
				if (myKeepLastModifiedInfo == false || myAction == StockWriteOffAction.New) {
					myRow["LastModifiedUserID"] = myUserAuthentication.LoginUserID;
					myRow["LastModified"]  = myCommand.DBSetting.GetServerTime();
				}
				// DateTime.MinValue counts as never created. The creation time then takes
				// LastModified, which was set just above unless KeepLastModifiedInfo kept the old
				// value.
				if(Convert.ToDateTime(myRow["CreatedTimeStamp"]) == DateTime.MinValue) {
					myRow["CreatedTimeStamp"] = myRow["LastModified"];
				}
				if (myRow["CreatedUserID"].ToString().Length == 0) {
					myRow["CreatedUserID"] = myRow["LastModifiedUserID"];
				}
				// A per-save counter. For example, a stored 4 becomes 5 with this save.
				myRow["LastUpdate"] = Convert.ToInt32(myRow["LastUpdate"]) + 1;
				// Ends any pending edit on the master row before the command reads it.
				myRow.EndEdit();
				myCommand.SaveData(this);
			}
			// The document returns to View even when nothing needed saving.
			myAction = StockWriteOffAction.View ;
		}

		/// <summary>
		/// The helper returns a table of lines whose serial counts do not match, or null. Only a
		/// subscriber that answers false stops the save, with AbortException. With no subscriber,
		/// mismatches are let through.
		/// </summary>
		private void CheckSerialNumberQuantityNotMatch() {
			DataTable serialNumberNotMatchTable = SerialNumber2.SerialNumberHelper.GetSerialNumberNotMatchTable(myCommand.DBSetting, myDetailTable, mySerialNoTable);
			if (serialNumberNotMatchTable != null && this.ConfirmSerialNumberQuantityNotMatchEvent != null
				&& ConfirmSerialNumberQuantityNotMatchEvent(myCommand.DBSetting, serialNumberNotMatchTable) == false) {
					throw new TelroNex.ContextException.AbortException();
			}
		}

		/// <summary>
		/// RejectChanges rolls back every table in the DataSet, including added, edited and deleted
		/// lines, to the last accepted state.
		/// </summary>
		public void Cancel() {
			if (myAction == StockWriteOffAction.View) {
				throw new Exception(Localizer.GetString(StockWriteOffStringId.ErrorMessage_CannotCancel)) ;
			}
			myDataSet.RejectChanges() ;
			myAction = StockWriteOffAction.View ;
		}
		
		/// <summary>
		/// The fiscal-year check runs before the mode changes, so a date in a closed period leaves
		/// the document in View.
		/// </summary>
		public void Edit() {
			if (myAction == StockWriteOffAction.View) {
				myCommand.myFiscalYear.CheckTransactionDate((DateTime) this.DocDate , "StockWriteOff" , myCommand.DBSetting);
				myAction = StockWriteOffAction.Edit ;
			} else {
				throw new InvalidOperationException("Cannot edit the document which is in Edit/New mode.") ;
			}
		}

		/// <summary>
		/// Deletes the stored document through the command using DocKey. This object's mode and
		/// tables are left as they are.
		/// </summary>
		public void Delete() {
			if (myAction == StockWriteOffAction.View) {
				myCommand.Delete(DocKey) ;
			} else {
				throw new InvalidOperationException("Cannot delete the document which is in Edit/New mode.") ;
			}
		}

		/// <summary>
		/// Reuses the normal edit-and-save path, so voiding goes through the same checks and audit
		/// stamping. If Save throws, the document stays in Edit with Cancelled already set.
		/// </summary>
		public void CancelDocument(string userID) {
			if (myAction == StockWriteOffAction.View) {
				Edit() ;
				myRow["Cancelled"] = Convert.BooleanToText(true) ;
				Save(userID) ;
			} else {
				throw new InvalidOperationException("Cannot void the document which is in Edit/New mode.") ;
			}
		}
		
		/// <summary>
		/// The mirror of CancelDocument. It writes the false text value into Cancelled and saves
		/// through the same path.
		/// </summary>
		public void UncancelDocument(string userID) {
			if (myAction == StockWriteOffAction.View) {
				Edit() ;
				myRow["Cancelled"] = Convert.BooleanToText(false) ;
				Save(userID) ;
			} else {
				throw new InvalidOperationException("Cannot un-void the document which is in Edit/New mode.") ;
			}
		}

		/// <summary>
		/// Writes every table in the DataSet along with its schema, so column types survive a trip
		/// back through ImportFromXml.
		/// </summary>
		public string ExportAsXml() {
			StringWriter strWriter = new StringWriter() ;
			myDataSet.WriteXml(strWriter, XmlWriteMode.WriteSchema);
			return strWriter.ToString() ;
		}

		/// <summary>
		/// DTD processing is prohibited and no resolver is set, so reading fetches nothing outside
		/// the string. XmlReadMode.Auto uses an inline schema when the text carries one.
		/// </summary>
		public void ImportFromXml(string xmlString, bool wholeDocument) {
			DataSet ds = new DataSet() ;
			StringReader reader = new StringReader(xmlString) ;
			XmlReaderSettings readerSettings = new XmlReaderSettings();
			readerSettings.DtdProcessing = DtdProcessing.Prohibit;
			readerSettings.XmlResolver = null;
			using (XmlReader xmlReader = XmlReader.Create(reader, readerSettings)) {
				ds.ReadXml(xmlReader, XmlReadMode.Auto);
			}
			ImportFromDataSet(ds , wholeDocument) ;
		}

		/// <summary>
		/// Nothing is imported unless the source's first table is named Master, and that case
		/// returns silently. Master fields are copied only when wholeDocument is true. Source
		/// detail rows are always appended after the existing lines and never replace them.
		/// </summary>
		public void ImportFromDataSet(DataSet newDataSet, bool wholeDocument) {
			if (myAction == StockWriteOffAction.View) {
				throw new Exception(Localizer.GetString(StockWriteOffStringId.ErrorMessage_CannotImport)) ;
			}
			if (newDataSet.Tables.Count > 0 && newDataSet.Tables[0].TableName == "Master") {
				if (wholeDocument) {
					myMasterTable.BeginLoadData() ;		
					try {
						DataTable dt = newDataSet.Tables[0] ;
						// Only the first source master row is used. Source columns with no
						// same-named target column are skipped.
						if (dt.Rows.Count > 0) {
							DataRow newRow = dt.Rows[0] ;
							foreach (DataColumn dc in dt.Columns) {
								if (CanCopyMasterField(dc.ColumnName)) {
									int myTableColumnIndex = myMasterTable.Columns.IndexOf(dc.ColumnName) ;
									if (myTableColumnIndex >= 0) {
										myRow[myTableColumnIndex] = newRow[dc] ;
									}
								}
							}
						}						
					} finally {
						myMasterTable.EndLoadData() ;
					}
				}
				if (newDataSet.Tables.Count > 1) {
					DataTable dt = newDataSet.Tables[1] ;
					// When the source has a Seq column, sorting by it keeps the source's line
					// order. Otherwise the rows come in table order.
					DataView dv = new DataView(dt) ;
					if (dt.Columns.IndexOf("Seq") >= 0) {
						dv.Sort = "Seq" ;
					}
					myDetailTable.BeginLoadData() ;		
					try { 
						for (int i = 0 ; i < dv.Count ; i++) {
							DataRowView drv = dv[i] ;
							// The target line is created lazily, at the first copyable column that
							// exists in the target. A source row that shares no copyable column
							// adds no line.
							DataRow row = null ;
							foreach (DataColumn dc in dt.Columns) {
								if (CanCopyDetailField(dc.ColumnName)) {
									// When Location is reached, UOM and Qty are written first, so
									// the cost handlers that run on Location see this line's unit
									// and quantity. If Qty or UOM comes later in the source
									// columns, it is simply written again.
									if (dc.ColumnName == "Location" && row != null) {		// Ensure we transfer UOM column before Location column always.
										if (drv.DataView.Table.Columns.Contains("UOM")) {
											row["UOM"] = drv["UOM"] ;
										}
										row["Qty"] = drv["Qty"] ;
									}
									int myTableColumnIndex = myDetailTable.Columns.IndexOf(dc.ColumnName) ;
									if (myTableColumnIndex >= 0) {
										if (row == null) {
											// AddDetail assigns a new DtlKey, the DocKey, a Seq at
											// the end of the lines, and the default values.
											row = AddDetail().Row ;
										}
										row[myTableColumnIndex] = drv[dc.ColumnName] ;	
									}							
								}
							}
						}
					} finally {
						myDetailTable.EndLoadData() ;
					}			
				}
			}
		}

		/// <summary>
		/// Expects field/value pairs first, then a row whose first cell is "ItemCode" acting as the
		/// detail header, then one row per line. This is the layout ExportAsTabDelimiterText
		/// writes. Returns false for fewer than two columns, and otherwise returns whether any
		/// value was applied.
		/// </summary>
		public bool ImportFromTabDelimitedText(string tabText, bool wholeDocument) {
			DataTable tempTable = StringHelper.TabDelimittedTextToDataTable(tabText);
			if (tempTable.Columns.Count < 2) {		// At least 2 columns (FieldName/ItemCode, Value/ItemDescription).
				return false;
			}
			bool hadApply = false ;

			DataTable masterTable = myDataSet.Tables["Master"] ;
			DataTable detailTable = myDataSet.Tables["Detail"] ;
			DataRow masterRow = masterTable.Rows[0] ;
			
			for (int i = 0; i < tempTable.Rows.Count; i++) {
				DataRow row = tempTable.Rows[i];
				
				// Master pairs are applied only for whole-document imports. Even so, rows before
				// the header are scanned, so the detail header is still found.
				if (wholeDocument) {
					hadApply = ImportToMasterTable(hadApply, masterRow, row, i);
				}
				
				if (string.Compare(row[0].ToString(), "ItemCode", true, CultureInfo.InvariantCulture) == 0) {
					// Start of Detail Information.
					DataRow columnRow = row;
					// Every row after the header adds a new line through AddDetail, even when all
					// of its cells are empty.
					for (int j=i+1; j<tempTable.Rows.Count; j++) {
						hadApply = ImportToDetailTable(tempTable, hadApply, j, columnRow);
					}
					// Stops the outer loop, because all remaining rows were taken as detail lines.
					break;
				}
			}
			return hadApply;
		}

		/// <summary>
		/// Skips pairs with an empty value. The field name is lower-cased, and "date" becomes
		/// "docdate" to match the export label. The value goes to the first lookup that names the
		/// field: fixed string fields, then UDF date, decimal, integer and bool fields, then
		/// DocDate. A conversion or assignment failure becomes an AppException carrying the field
		/// name and the row index.
		/// </summary>
		private bool ImportToMasterTable(bool hadApply, DataRow masterRow, DataRow row, int currentRowIndex) {
			if (row[1].ToString().Length > 0) {
				Hashtable stringColumnHash = new Hashtable();
				stringColumnHash.Add("docno", null);
				stringColumnHash.Add("description", null);
				stringColumnHash.Add("refdocno", null);
				stringColumnHash.Add("remark1", null);
				stringColumnHash.Add("remark2", null);
				stringColumnHash.Add("remark3", null);
				stringColumnHash.Add("remark4", null);

				Hashtable decimalColumnHash = new Hashtable();
				Hashtable integerColumnHash = new Hashtable();
				Hashtable boolColumnHash = new Hashtable();
				Hashtable dateColumnHash = new Hashtable();
				// The type lookups are rebuilt on every call from the current UDF definitions for
				// "WOFF".
				foreach (UDFColumn udfColumn in new UDFUtil(this.myCommand.myDBSetting).GetUDF("WOFF")) {
					if (udfColumn.Type == UDFType.Bool) {
						boolColumnHash.Add(udfColumn.FieldName.ToLowerInvariant(), null);
					} else if (udfColumn.Type == UDFType.DateTime) {
						dateColumnHash.Add(udfColumn.FieldName.ToLowerInvariant(), null);
					} else if (udfColumn.Type == UDFType.String || udfColumn.Type == UDFType.System || udfColumn.Type == UDFType.LongString) {
						stringColumnHash.Add(udfColumn.FieldName.ToLowerInvariant(), null);
					} else if (udfColumn.Type == UDFType.Decimal) {
						decimalColumnHash.Add(udfColumn.FieldName.ToLowerInvariant(), null);
					} else if (udfColumn.Type == UDFType.Integer) {
						integerColumnHash.Add(udfColumn.FieldName.ToLowerInvariant(), null);
					}
				}
 
				bool valueIsApply = false;
				string fieldName = row[0].ToString().ToLowerInvariant();
				if (fieldName == "date") fieldName = "docdate";
				if (masterRow.Table.Columns.Contains(fieldName)) {
					if (stringColumnHash.ContainsKey(fieldName)) {
						 // Strings longer than the column's MaxLength are cut. For example, with
						 // MaxLength 10, "ABCDEFGHIJKL" is stored as "ABCDEFGHIJ". A MaxLength of
						 // 0 or less means no cut.
						 int maxLength = masterRow.Table.Columns[fieldName].MaxLength;
						 if (maxLength > 0 && row[1].ToString().Length > maxLength) {
							 masterRow[fieldName] = row[1].ToString().Substring(0, maxLength);
						 } else {
							masterRow[fieldName] = row[1].ToString();
						 }
						valueIsApply = true;
					} else if (dateColumnHash.ContainsKey(fieldName)) {
						try {
							masterRow[fieldName] = ConvertToDateTimeFormat(row[1].ToString());
						} catch {
							throw new CYDETOR.Application.AppException(Localizer.GetString(StockWriteOffStringId.ErrorMessage_InvalidDateFormat, fieldName, currentRowIndex));
						}
						valueIsApply = true;
					} else if (decimalColumnHash.ContainsKey(fieldName)) {
						try {
							masterRow[fieldName] = Convert.ToDecimal(row[1]);
						} catch {
							throw new CYDETOR.Application.AppException(Localizer.GetString(StockWriteOffStringId.ErrorMessage_InvalidNumberFormat, fieldName, currentRowIndex));
						}
						valueIsApply = true;
					} else if (integerColumnHash.ContainsKey(fieldName)) {
						try {
							masterRow[fieldName] = Convert.ToInt32(row[1]);
						} catch {
							throw new CYDETOR.Application.AppException(Localizer.GetString(StockWriteOffStringId.ErrorMessage_InvalidNumberFormat, fieldName, currentRowIndex));
						}
						valueIsApply = true;
					} else if (boolColumnHash.ContainsKey(fieldName)) {
						masterRow[fieldName] = Convert.BooleanToText(Convert.TextToBoolean(row[1])) ;
						valueIsApply = true;
					} else if (fieldName == "docdate") {
						try {
							object dateValue = ConvertToDateTimeFormat(row[1].ToString());
							if (dateValue != System.DBNull.Value) {
								this.DocDate =  (DateTime) dateValue;
							}
						} catch {
							throw new CYDETOR.Application.AppException(Localizer.GetString(StockWriteOffStringId.ErrorMessage_InvalidDateFormat, "Date", currentRowIndex));
						}
						valueIsApply = true;
					}
				}
				if (valueIsApply) {
					hadApply = true ;
				}		
			}
			return hadApply;
		}

		/// <summary>
		/// Adds the line first, then maps each non-empty cell to the detail column named by the
		/// header cell, lower-cased. Each assignment fires the detail column handlers. So setting
		/// ItemCode may fill Description, Location and UnitCost, and a later column in the same
		/// row, such as Description in the export order, overwrites what was filled.
		/// </summary>
		private bool ImportToDetailTable(DataTable tempTable, bool hadApply, int currentRowIndex, DataRow columnRow) {
			StockWriteOffDetail detail = this.AddDetail();
			DataRow detailRow = detail.Row;
			if (detail != null) {
				DataRow row = tempTable.Rows[currentRowIndex];
				
				Hashtable stringColumnHash = new Hashtable();
				stringColumnHash.Add("itemcode", null);
				stringColumnHash.Add("description", null);
				stringColumnHash.Add("uom", null);
				stringColumnHash.Add("batchno", null);
				stringColumnHash.Add("location", null);
				stringColumnHash.Add("projno", null);
				stringColumnHash.Add("deptno", null);
				
				Hashtable memoCloumnHash = new Hashtable();
				memoCloumnHash.Add("furtherdescription", null);

				Hashtable boolCloumnHash = new Hashtable();
				boolCloumnHash.Add("printout", null);

				Hashtable dateColumnHash = new Hashtable();
				Hashtable multilineColumnHash = new Hashtable();
				Hashtable decimalColumnHash = new Hashtable();
				Hashtable integerColumnHash = new Hashtable();
				
				// The lookups are rebuilt per line from the UDF definitions for "WOFFDTL". Plain
				// string UDFs are truncated to MaxLength, but multiline and rich-text ones are
				// not.
				foreach (UDFColumn udfColumn in new UDFUtil(this.myCommand.myDBSetting).GetUDF("WOFFDTL")) {
					if (udfColumn.Type == UDFType.Bool) {
						boolCloumnHash.Add(udfColumn.FieldName.ToLowerInvariant(), null);
					} else if (udfColumn.Type == UDFType.DateTime) {
						dateColumnHash.Add(udfColumn.FieldName.ToLowerInvariant(), null);
					} else if (udfColumn.Type == UDFType.StringMultiline) {
						multilineColumnHash.Add(udfColumn.FieldName.ToLowerInvariant(), null);
					} else if (udfColumn.Type == UDFType.RichText) {
						memoCloumnHash.Add(udfColumn.FieldName.ToLowerInvariant(), null);
					} else if (udfColumn.Type == UDFType.String || udfColumn.Type == UDFType.System || udfColumn.Type == UDFType.LongString) {
						stringColumnHash.Add(udfColumn.FieldName.ToLowerInvariant(), null);
					} else if (udfColumn.Type == UDFType.Decimal) {
						decimalColumnHash.Add(udfColumn.FieldName.ToLowerInvariant(), null);
					} else if (udfColumn.Type == UDFType.Integer) {
						integerColumnHash.Add(udfColumn.FieldName.ToLowerInvariant(), null);
					}
				}

				foreach (DataColumn col in tempTable.Columns) {
					if (row[col].ToString().Length > 0) {
						bool valueIsApply = false;
						string fieldName = columnRow[col].ToString().ToLowerInvariant();
						if (detailRow.Table.Columns.Contains(fieldName)) {
							if (stringColumnHash.ContainsKey(fieldName)) {
								 int maxLength = detailRow.Table.Columns[fieldName].MaxLength;
								 if (maxLength > 0 && row[col].ToString().Length > maxLength) {
									 detailRow[fieldName] = row[col].ToString().Substring(0, maxLength);
								 } else {
									detailRow[fieldName] = row[col].ToString();
								 }
								valueIsApply = true;
							} else if (multilineColumnHash.ContainsKey(fieldName)) {
								detailRow[fieldName] = row[col].ToString();
								valueIsApply = true;
							} else if (memoCloumnHash.ContainsKey(fieldName)) {
								// FurtherDescription and rich-text UDFs are stored as RTF built
								// from the plain cell text.
								detailRow[fieldName] =  Rtf.ToArialRichText(row[col].ToString());
								valueIsApply = true;
							} else if (dateColumnHash.ContainsKey(fieldName)) {
								try {
									detailRow[fieldName] = ConvertToDateTimeFormat(row[col].ToString());
								} catch {
									throw new CYDETOR.Application.AppException(Localizer.GetString(StockWriteOffStringId.ErrorMessage_InvalidDateFormat, fieldName, currentRowIndex));
								}
								valueIsApply = true;
							} else if (boolCloumnHash.ContainsKey(fieldName)) {
								detailRow[fieldName] = Convert.BooleanToText(Convert.TextToBoolean(row[col])) ;
								valueIsApply = true;
							} else if (decimalColumnHash.ContainsKey(fieldName)) {
								try {
									detailRow[fieldName] = Convert.ToDecimal(row[col]);
								} catch {
									throw new CYDETOR.Application.AppException(Localizer.GetString(StockWriteOffStringId.ErrorMessage_InvalidNumberFormat, fieldName, currentRowIndex));
								}
								valueIsApply = true;
							} else if (integerColumnHash.ContainsKey(fieldName)) {
								try {
									detailRow[fieldName] = Convert.ToInt32(row[col]);
								} catch {
									throw new CYDETOR.Application.AppException(Localizer.GetString(StockWriteOffStringId.ErrorMessage_InvalidNumberFormat, fieldName, currentRowIndex));
								}
								valueIsApply = true;
							} else if (fieldName == "qty") {
								try {
									detailRow[fieldName] = myDecimalSetting.RoundQuantity(Convert.ToDecimal(row[col]));
								} catch {
									throw new CYDETOR.Application.AppException(Localizer.GetString(StockWriteOffStringId.ErrorMessage_InvalidNumberFormat, fieldName, currentRowIndex));
								}
								valueIsApply = true;
							} else if (fieldName == "unitcost") {
								try {
									detailRow[fieldName] = myDecimalSetting.RoundCost(Convert.ToDecimal(row[col]));
								} catch {
									throw new CYDETOR.Application.AppException(Localizer.GetString(StockWriteOffStringId.ErrorMessage_InvalidNumberFormat, fieldName, currentRowIndex));
								}
								valueIsApply = true;
							} else if (fieldName == "subtotal") {
								try {
									detailRow["Subtotal"] = myDecimalSetting.RoundCurrency(Convert.ToDecimal(row[col]));
								} catch {
									throw new CYDETOR.Application.AppException(Localizer.GetString(StockWriteOffStringId.ErrorMessage_InvalidNumberFormat, "SubTotal", currentRowIndex));
								}
								valueIsApply = true;
							}
						}
						if (valueIsApply) {
							hadApply = true ;
						}
					}
				}
			}
			return hadApply;
		}

		/// <summary>
		/// Tries the configured short-date pattern first, then month/day/year. When both fail it
		/// returns DBNull instead of throwing, so callers must handle DBNull.Value.
		/// </summary>
		private object ConvertToDateTimeFormat(string dateTimeString) {
			DateTimeFormatInfo dateInfo = new DateTimeFormatInfo();
			dateInfo.ShortDatePattern = this.myCommand.GeneralSetting.ShortDateFormat;
			try {
				return System.Convert.ToDateTime(dateTimeString , dateInfo);
			} catch {
				try {
					dateInfo.ShortDatePattern = "MM/dd/yyyy";
					return System.Convert.ToDateTime(dateTimeString , dateInfo);
				} catch {
					return System.DBNull.Value;
				}
			}
		}

		/// <summary>
		/// Writes a title line and a blank line, then field/value lines for the master fields and
		/// master UDFs, then a header line, then one line per current detail in Seq order. The
		/// labels match what ImportFromTabDelimitedText reads, so the output can be imported again.
		/// </summary>
		public string ExportAsTabDelimiterText() {
			string title = "Stock Write Off" ; 
			StringBuilder sb = new StringBuilder();
			sb.AppendLine(string.Format("{0} {1}", CYDETOR.Application.OEM.GetCurrentOEM().ProductName ,title));
			sb.AppendLine();

			DataTable masterTable = myDataSet.Tables["Master"];
			DataTable detailTable = myDataSet.Tables["Detail"];
			DataRow masterRow = masterTable.Rows[0];
			
			sb.AppendLine("DocNo\t" + this.DocNo.ToString());
			// DocDate is cast to DateTime, so export fails on a document without a date.
			sb.AppendLine("Date\t" + myCommand.GeneralSetting.FormatDate((DateTime) this.DocDate));
			sb.AppendLine("Description\t" + this.Description.ToString());
			sb.AppendLine("RefDocNo\t" + this.RefDocNo.ToString());
			sb.AppendLine("Remark1\t" + this.Remark1.ToString());
			sb.AppendLine("Remark2\t" + this.Remark2.ToString());
			sb.AppendLine("Remark3\t" + this.Remark3.ToString());
			sb.AppendLine("Remark4\t" + this.Remark4.ToString());

			foreach (UDFColumn udfColumn in new UDFUtil(this.myCommand.myDBSetting).GetUDF("WOFF")) {
				if (masterTable.Columns.Contains(udfColumn.FieldName)) {
					if (udfColumn.Type == UDFType.String || udfColumn.Type == UDFType.System || udfColumn.Type == UDFType.StringMultiline || udfColumn.Type == UDFType.LongString  ) {
						// String UDF values go through AddDoubleQuoteString. Dates use the general
						// date format, and null dates are written as an empty value.
						sb.AppendLine(udfColumn.FieldName + "\t" + StringHelper.AddDoubleQuoteString(masterRow[udfColumn.FieldName].ToString()));
					} else if (udfColumn.Type == UDFType.Bool) {
						sb.AppendLine(udfColumn.FieldName + "\t" + Convert.TextToBoolean( masterRow[udfColumn.FieldName]).ToString());
					} else if (udfColumn.Type == UDFType.DateTime) {
						string dateField = "";
						if (masterRow[udfColumn.FieldName] != System.DBNull.Value) {
							dateField = myCommand.GeneralSetting.FormatDate(Convert.ToDateTime(masterRow[udfColumn.FieldName]));
						}
						sb.AppendLine(udfColumn.FieldName + "\t" + dateField);
					} else if (udfColumn.Type == UDFType.Decimal ) {
						sb.AppendLine(udfColumn.FieldName + "\t" + Convert.ToDecimal(masterRow[udfColumn.FieldName]));
					} else if (udfColumn.Type == UDFType.Integer) {
						sb.AppendLine(udfColumn.FieldName + "\t" + Convert.ToInt32(masterRow[udfColumn.FieldName]));
					}
				}
			}

			UDFColumn[] udfColumns = new UDFUtil(this.myCommand.myDBSetting).GetUDF("WOFFDTL");

			// The header has no tab after FurtherDescription, and each detail UDF adds a leading
			// tab. The detail lines below follow the same rule, so the columns line up.
			StringBuilder sb2 = new StringBuilder();
			if (detailTable.Columns.Contains("ItemCode")) {
				sb2.Append("ItemCode\t");
			}
			if (detailTable.Columns.Contains("Description")) {
				sb2.Append("Description\t");
			}

			if (detailTable.Columns.Contains("UOM")) {
				sb2.Append("UOM\t");
			}
			if (detailTable.Columns.Contains("BatchNo")) {
				sb2.Append("BatchNo\t");
			}
			if (detailTable.Columns.Contains("ProjNo")) {
				sb2.Append("ProjNo\t");
			}
			if (detailTable.Columns.Contains("DeptNo")) {
				sb2.Append("DeptNo\t");
			}
			if (detailTable.Columns.Contains("Qty")) {
				sb2.Append("Qty\t");
			}
			if (detailTable.Columns.Contains("SubTotal")) {
				sb2.Append("SubTotal\t");
			}
			if (detailTable.Columns.Contains("PrintOut")) {
				sb2.Append("PrintOut\t");
			}
			if (detailTable.Columns.Contains("Location")) {
				sb2.Append("Location\t");
			}
			if (detailTable.Columns.Contains("UnitCost")) {
				sb2.Append("UnitCost\t");
			}
			if (detailTable.Columns.Contains("FurtherDescription")) {
				sb2.Append("FurtherDescription");
			}
			foreach (UDFColumn udfColumn in udfColumns) {
				if (detailTable.Columns.Contains(udfColumn.FieldName)) {
					sb2.Append('\t');
					sb2.Append(udfColumn.FieldName);
				}
			}
			sb.AppendLine(sb2.ToString());

			// Select with a sort but no state filter returns current rows only, so deleted lines
			// are not exported.
			foreach (DataRow detailRow in detailTable.Select("", "Seq")) {
				string detailLine = "";
				if (detailRow.Table.Columns.Contains("ItemCode")) {
					detailLine += StringHelper.AddDoubleQuoteString(detailRow["ItemCode"].ToString()) + "\t";
				}
				if (detailRow.Table.Columns.Contains("Description")) {
					detailLine += StringHelper.AddDoubleQuoteString(detailRow["Description"].ToString()) + "\t";
				}

				if (detailRow.Table.Columns.Contains("UOM")) {
					detailLine += StringHelper.AddDoubleQuoteString(detailRow["UOM"].ToString()) + "\t";
				}
				if (detailRow.Table.Columns.Contains("BatchNo")) {
					detailLine += StringHelper.AddDoubleQuoteString(detailRow["BatchNo"].ToString()) + "\t";
				}
				if (detailRow.Table.Columns.Contains("ProjNo")) {
					detailLine += StringHelper.AddDoubleQuoteString(detailRow["ProjNo"].ToString()) + "\t";
				}
				if (detailRow.Table.Columns.Contains("DeptNo")) {
					detailLine += StringHelper.AddDoubleQuoteString(detailRow["DeptNo"].ToString()) + "\t";
				}
				if (detailRow.Table.Columns.Contains("Qty")) {
					decimal qty = Convert.ToDecimal(detailRow["Qty"]) ;
					// Quantity, subtotal and cost use the decimal settings' formats, while decimal
					// and integer UDFs below are written with plain ToString.
					detailLine += myDecimalSetting.FormatQuantity(qty) + "\t";
				}
				if (detailRow.Table.Columns.Contains("SubTotal")) {
					decimal amt = Convert.ToDecimal(detailRow["SubTotal"]) ;
					detailLine += myDecimalSetting.FormatCurrency(amt) + "\t";
				}
				if (detailRow.Table.Columns.Contains("PrintOut")) {
					detailLine += Convert.TextToBoolean( detailRow["PrintOut"]).ToString() + "\t";
				}
				if (detailRow.Table.Columns.Contains("Location")) {
					detailLine += StringHelper.AddDoubleQuoteString(detailRow["Location"].ToString()) + "\t";
				}
				if (detailRow.Table.Columns.Contains("UnitCost")) {
					decimal unitCost = Convert.ToDecimal(detailRow["UnitCost"]) ;
					detailLine += myDecimalSetting.FormatCost(unitCost) + "\t";
				}
				if (detailRow.Table.Columns.Contains("FurtherDescription")) {
					string furtherDescription = detailRow["FurtherDescription"].ToString() ;
					int furtherLength = furtherDescription.Length ;
					// Trailing NUL characters are stripped from the stored rich text before it is
					// quoted.
					while (furtherLength > 0 && furtherDescription[furtherLength-1] == '\0') {
						furtherLength-- ;
					}
					furtherDescription = furtherDescription.Substring(0, furtherLength) ;
					detailLine += StringHelper.AddDoubleQuoteString(furtherDescription) ;
				}

				foreach (UDFColumn udfColumn in udfColumns) {
					if (detailRow.Table.Columns.Contains(udfColumn.FieldName)) {
						if (udfColumn.Type == UDFType.String || udfColumn.Type == UDFType.System || udfColumn.Type == UDFType.StringMultiline || udfColumn.Type == UDFType.LongString  ) {
							detailLine += "\t" + StringHelper.AddDoubleQuoteString(detailRow[udfColumn.FieldName].ToString());
						} else if (udfColumn.Type == UDFType.RichText) {
							string furtherDescription = detailRow[udfColumn.FieldName].ToString() ;
							int furtherLength = furtherDescription.Length ;
							while (furtherLength > 0 && furtherDescription[furtherLength-1] == '\0') {
								furtherLength-- ;
							}
							furtherDescription = furtherDescription.Substring(0, furtherLength) ;
							detailLine += "\t" + StringHelper.AddDoubleQuoteString(furtherDescription);
						} else if (udfColumn.Type == UDFType.Bool) {
							detailLine += "\t" + Convert.TextToBoolean( detailRow[udfColumn.FieldName]).ToString();
						} else if (udfColumn.Type == UDFType.DateTime) {
							string dateField = "";
							if (detailRow[udfColumn.FieldName] != System.DBNull.Value) {
								dateField = myCommand.GeneralSetting.FormatDate(Convert.ToDateTime(detailRow[udfColumn.FieldName]));
							}
							detailLine += "\t" + dateField;
						} else if (udfColumn.Type == UDFType.Decimal ) {
							detailLine += "\t" + Convert.ToDecimal(detailRow[udfColumn.FieldName]);
						} else if (udfColumn.Type == UDFType.Integer) {
							detailLine += "\t" + Convert.ToInt32(detailRow[udfColumn.FieldName]);
						}
					}
				}
				
				sb.AppendLine(detailLine);
			}
			return sb.ToString();
		}
		#endregion
	
		#region Public Data Access Methods

		/// <summary>
		/// Detaching ColumnChanged lets bulk edits skip the cost, subtotal and script cascade.
		/// Calls must pair with EndLoadDetailData and not nest, because each End attaches the
		/// handler again.
		/// </summary>
		public void BeginLoadDetailData() {
			myDetailTable.ColumnChanged -= new System.Data.DataColumnChangeEventHandler(myDetailTable_ColumnChanged);
			myDetailTable.BeginLoadData();
		}
		/// <summary>
		/// Attaches the handler again and recomputes the master Total once for everything changed
		/// during the load.
		/// </summary>
		public void EndLoadDetailData() {
			myDetailTable.EndLoadData();
			myDetailTable.ColumnChanged += new System.Data.DataColumnChangeEventHandler(myDetailTable_ColumnChanged);
			this.UpdateSubTotal();
		}

		/// <summary>
		/// Positions in this Seq-ordered array are the index values that EditDetail, DeleteDetail
		/// and InsertDetailBefore take.
		/// </summary>
		public DataRow[] GetValidDetailRows() {
			return myDetailTable.Select("", "Seq", DataViewRowState.CurrentRows);
		}
		/// <summary>
		/// Detaches the table handlers, drops the command and strips the master and detail tables
		/// of rows, keys and columns. The object cannot be used after this.
		/// </summary>
		public void PrepareForDispose() {
			myCommand = null ;
			myMasterTable.ColumnChanged -= new DataColumnChangeEventHandler(myMasterTable_ColumnChanged);
			myDetailTable.RowChanged -= new DataRowChangeEventHandler(myDetailTable_RowChanged);
			myDetailTable.ColumnChanged -= new DataColumnChangeEventHandler(myDetailTable_ColumnChanged);
			myDetailTable.RowDeleting -= new DataRowChangeEventHandler(myDetailTable_RowDeleting);
			myDetailTable.RowDeleted -= new DataRowChangeEventHandler(myDetailTable_RowDeleted);
			myMasterTable.Clear() ;
			myDetailTable.Clear() ;
			myMasterTable.PrimaryKey = null ;
			myMasterTable.Columns.Clear();
			myDetailTable.PrimaryKey = null ;
			myDetailTable.Columns.Clear();
		}


		/// <summary>
		/// Without a ShadowMaster table it always reports false. Otherwise any pending detail
		/// change means modified, and if there is none, Master is compared with ShadowMaster.
		/// </summary>
		public bool IsModified() {
			if (myDataSet.Tables.IndexOf("ShadowMaster") < 0) {
				return false ;
			}
			if (myDetailTable.GetChanges() != null) {
				return true ;
			}
			DataTable newDataTable = myDataSet.Tables["Master"] ;
			DataTable shadowDataTable = myDataSet.Tables["ShadowMaster"] ;
			return !CYDETOR.Misc.DataTableHelper.IsTablesEqual(newDataTable, shadowDataTable);
		}

		#endregion
	
		#region Detail Binding Accessor and Methods
		/// <summary>
		/// The new line's Seq comes from SeqUtils.GetLastSeq over the current lines.
		/// </summary>
		public StockWriteOffDetail AddDetail() {
			if (myAction == StockWriteOffAction.View) {
				throw new Exception(Localizer.GetString(StockWriteOffStringId.ErrorMessage_CannotEdit)) ;
			}
			int newSeq = SeqUtils.GetLastSeq(GetValidDetailRows()) ;
			return InternalAddDetail(newSeq);
		}

		/// <summary>
		/// Works in any mode. Rows.Find needs DtlKey to be the detail primary key. Missing and
		/// deleted lines both give null.
		/// </summary>
		public StockWriteOffDetail GetDetailByDtlKey(long dtlKey) {
			DataRow detailRow = myDetailTable.Rows.Find(dtlKey);
			if (detailRow == null || detailRow.RowState == DataRowState.Deleted) {
				return null ;
			} else {
				return new StockWriteOffDetail(detailRow, this) ;
			}
		}
		
		/// <summary>
		/// The index is a position in the Seq-ordered list of current lines. SeqUtils works out a
		/// Seq that places the new line there.
		/// </summary>
		public StockWriteOffDetail InsertDetailBefore(int index) {
			if (myAction == StockWriteOffAction.View) {
				throw new Exception(Localizer.GetString(StockWriteOffStringId.ErrorMessage_CannotEdit)) ;
			}
			int newSeq = SeqUtils.GetNewSeqAtThisIndex(index, GetValidDetailRows());
			return InternalAddDetail(newSeq);
		}

		/// <summary>
		/// An out-of-range index returns null rather than throwing.
		/// </summary>
		public StockWriteOffDetail EditDetail(int index) {
			if (myAction == StockWriteOffAction.View) {
				throw new InvalidOperationException("Cannot edit detail in the document which is in View mode.") ;
			}
			DataRow[] detailRows = GetValidDetailRows();
			if (index >=0 && index < detailRows.Length) {
				return new StockWriteOffDetail(detailRows[index], this) ;		
			} else {
				return null ;
			}				
		}

		/// <summary>
		/// Unlike GetDetailByDtlKey, a deleted line throws here instead of returning null.
		/// </summary>
		public StockWriteOffDetail EditDetail(long dtlKey) {
			if (myAction == StockWriteOffAction.View) {
				throw new InvalidOperationException("Cannot edit detail in the document which is in View mode.") ;
			}
			DataRow detailRow = myDetailTable.Rows.Find(dtlKey);
			if (detailRow == null) {
				return null ;
			} else {
				if (detailRow.RowState == DataRowState.Deleted) {
					throw new InvalidOperationException("Cannot edit a deleted detail record.");
				} else {
					return new StockWriteOffDetail(detailRow, this) ;
				}
			}
		}

		/// <summary>
		/// DataRow.Delete removes an added line outright and marks a stored line as Deleted. Either
		/// way the RowDeleting and RowDeleted handlers run the scripts and refresh Total.
		/// </summary>
		public bool DeleteDetail(int index) {
			if (myAction == StockWriteOffAction.View) {
				throw new InvalidOperationException("Cannot delete detail in the document which is in View mode.") ;
			} 
			DataRow[] detailRows = GetValidDetailRows();
			if (index >= 0 && index < detailRows.Length) {
				detailRows[index].Delete();
				return true ;
			} else {
				return false ;
			}
		}

		public bool DeleteDetail(long dtlKey) {
			if (myAction == StockWriteOffAction.View) {
				throw new InvalidOperationException("Cannot delete detail in the document which is in View mode.") ;
			}
			DataRow detailRow = myDetailTable.Rows.Find(dtlKey) ;
			if (detailRow == null || detailRow.RowState == DataRowState.Deleted) {		// Not Exist or been deleted
				return false;
			} 
			detailRow.Delete();
			return true ;
		}

		/// <summary>
		/// Loops over an array snapshot, so deleting rows does not upset the iteration. Total is
		/// recomputed once per deleted line by RowDeleted.
		/// </summary>
		public void ClearDetails() {
			if (myAction == StockWriteOffAction.View) {
				throw new InvalidOperationException("Cannot clear all details in the document which is in View mode.") ;
			}
			foreach (DataRow detailRow in GetValidDetailRows()) {
				detailRow.Delete();
			}
		}

		
		/// <summary>
		/// The DtlKey is taken from the registry counter, so every added line gets a new key even
		/// if it is later discarded. The user's default project and department are set first and
		/// then replaced by the nearest neighbouring line's values. Rows.Add raises RowChanged,
		/// which runs the OnNewDetail script.
		/// </summary>
		private StockWriteOffDetail InternalAddDetail(int seq) {
			DataRow row = myDetailTable.NewRow() ;
			if (row.Table.Columns.Contains("Guid")) {
				row["Guid"] = System.Guid.NewGuid() ;
			}
			DBRegistry registry = DBRegistry.Create(myCommand.myDBSetting);
			row["DtlKey"] = registry.IncOne(new TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey());
			row["DocKey"] = myRow["DocKey"] ;
			row["Seq"] = seq ;
			row["PrintOut"] = Convert.BooleanToText(true) ;
			row["ProjNo"] = myUserAuthentication.DefaultProject;
			row["DeptNo"] = myUserAuthentication.DefaultDepartment;
			CopyLastDetailRow(row);
			row.EndEdit() ;
			myDetailTable.Rows.Add(row) ;
			return new StockWriteOffDetail(row, this) ;
		}
		
		/// <summary>
		/// Finds the nearest line by Seq: the highest Seq below the given one, otherwise the lowest
		/// above it. For example, with Seqs 10, 20 and 30, a seq of 25 gives the 20 line and a seq
		/// of 5 gives the 10 line. It returns null when no other current line exists.
		/// </summary>
		private DataRow GetLastDetailRow(int seq) {
			DataRow[] ascDesRows = myDetailTable.Select(string.Format("Seq < {0}", seq) , "Seq DESC");
			if (ascDesRows.Length == 0) {
				ascDesRows = myDetailTable.Select(string.Format("Seq > {0}", seq) , "Seq");
			}
			if ((ascDesRows.Length) > 0) {
				return ascDesRows[0] ;
			}
			return null ;
		}


		/// <summary>
		/// A neighbour's ProjNo and DeptNo, including DBNull, override the user defaults. So
		/// consecutive lines share project and department unless changed.
		/// </summary>
		private void CopyLastDetailRow(DataRow row) {
			string[] copyColumns = new string[] {"ProjNo", "DeptNo"};
			DataRow prevRow = this.GetLastDetailRow(Convert.ToInt32(row["Seq"]));
			if (prevRow != null) {
				foreach (string columnName in copyColumns) {
					if (row.Table.Columns.Contains(columnName)) {
						row[columnName] = prevRow[columnName];
					}
				}			
			}
		}


		public void DisableColumnChanged() {
			myDisableColumnChangedCounter++;
		}


		public void EnableColumnChanged() {
			if (myDisableColumnChangedCounter > 0) {
				myDisableColumnChangedCounter--;
			}
		}
		
		public bool IsColumnChangedDisable() {
			return myDisableColumnChangedCounter > 0 ;
		}

		/// <summary>
		/// Picks the work by column name, compared case-insensitively. Values set inside this
		/// handler fire it again, so one ItemCode change can in turn recompute cost for Location
		/// and run the script for each dependent column.
		/// </summary>
		private void myDetailTable_ColumnChanged(object sender, DataColumnChangeEventArgs e) {
			if (this.IsColumnChangedDisable()) {
				return ;
			}
			
			// Handling internal cascade column change
			if (string.Compare(e.Column.ColumnName, "ItemCode", true) == 0) {
				// An unknown item code cascades nothing, and only the script call at the end runs.
				StockDocumentItem item = myCommand.myHelper.LoadStockDocumentItem(e.Row[e.Column].ToString()) ;
				if (item != null) {
					// Normalises the code to the item's stored spelling. The handler is suppressed
					// around the write so that it does not reload the item.
					if (!e.Row["ItemCode"].ToString().Equals(item.ItemCode)) {		// In case of case-sensitive matching, ensure proper display.
						this.DisableColumnChanged();
						e.Row["ItemCode"] = item.ItemCode;
						this.EnableColumnChanged();
					}
					
					if (myEnableAutoLoadItemDetail) {
						if (!e.Row["Description"].Equals(item.Description)) {
							e.Row["Description"] = item.Description ;
						}
						if (!e.Row["FurtherDescription"].Equals(item.FurtherDescription)) {
							if (item.FurtherDescription != System.DBNull.Value) {
								e.Row["FurtherDescription"] = Rtf.ToArialRichText(item.FurtherDescription.ToString()) ;
							} else {
								e.Row["FurtherDescription"] = System.DBNull.Value ;
							}
						}
						if (!e.Row["UOM"].Equals(item.UOM)) {
							e.Row["UOM"] = item.UOM ;
						}
					}
					// A batch number belongs to the previous item, so it is cleared whenever the
					// item changes.
					if (!e.Row.IsNull("BatchNo")) {
						e.Row["BatchNo"] = System.DBNull.Value ;
					}

					// Location follows the nearest neighbouring line when that line has one, and
					// otherwise the user's main location. For example, a line added after one at
					// location X also gets X.
					if (e.Row["ItemCode"] == DBNull.Value) {
						if (!e.Row.IsNull("Location")) {
							e.Row["Location"] = System.DBNull.Value ;
						}
					} else {
						DataRow prevRow = this.GetLastDetailRow(Convert.ToInt32(e.Row["Seq"]));
						if (prevRow != null && prevRow.Equals(e.Row) == false && prevRow["Location"] != System.DBNull.Value) {
							if (!e.Row["Location"].Equals(prevRow["Location"])) {
								e.Row["Location"] = prevRow["Location"] ;
							}	
						} else {
							if (!e.Row["Location"].Equals(myUserAuthentication.MainLocation)) {
								e.Row["Location"] = myUserAuthentication.MainLocation ;
							}
						}
					}
					this.UpdateUnitCost(e.Row);
				}
			} else if (string.Compare(e.Column.ColumnName, "UOM", true) == 0 
				|| string.Compare(e.Column.ColumnName, "Location", true) == 0
				|| string.Compare(e.Column.ColumnName, "BatchNo", true) == 0) {
					// Unit, location or batch all change the costing inputs, so the cost is
					// recomputed.
					this.UpdateUnitCost(e.Row);
					
					if (string.Compare(e.Column.ColumnName, "UOM", true) == 0) {
						decimal qty = Convert.ToDecimal(e.Row["Qty"]);
						decimal rate = TelroNex.Invoicing.InvoicingHelper.GetItemRate(myCommand.DBSetting, e.Row["ItemCode"].ToString(), e.Row["UOM"].ToString());
						// The expected serial count is Qty times the item's unit rate, rounded as
						// a quantity and converted to a whole number. For example, Qty 2 with rate
						// 12 expects 24. If the recorded counts differ, the entry form event is
						// raised for this DtlKey.
						decimal expectedSerialNumberCount = System.Convert.ToInt64(this.myDecimalSetting.RoundQuantity(qty * rate));
						if (this.GetSerialNumberCount(Convert.ToInt64(e.Row["DtlKey"])) != expectedSerialNumberCount) {
							if (ShowSerialNumberEntryFormEvent != null) {
								ShowSerialNumberEntryFormEvent(Convert.ToInt64(e.Row["DtlKey"]));
							}
						}
					}
			} else if (string.Compare(e.Column.ColumnName, "Qty", true) == 0
				|| string.Compare(e.Column.ColumnName, "UnitCost", true) == 0) {
					if (string.Compare(e.Column.ColumnName, "Qty", true) == 0) {
						this.UpdateUnitCost(e.Row);
						
						decimal qty = Convert.ToDecimal(e.Row["Qty"]);
						decimal rate = TelroNex.Invoicing.InvoicingHelper.GetItemRate(myCommand.DBSetting, e.Row["ItemCode"].ToString(), e.Row["UOM"].ToString());
						decimal expectedSerialNumberCount = System.Convert.ToInt64(this.myDecimalSetting.RoundQuantity(qty * rate));
						if (this.GetSerialNumberCount(Convert.ToInt64(e.Row["DtlKey"])) != expectedSerialNumberCount) {
							if (ShowSerialNumberEntryFormEvent != null) {
								ShowSerialNumberEntryFormEvent(Convert.ToInt64(e.Row["DtlKey"]));
							}
						}
					}
					// A subtotal change made here comes back into this handler through the
					// SubTotal branch, which refreshes the master Total.
					this.CalcSubTotal(e.Row);
			}else if (string.Compare(e.Column.ColumnName, "SubTotal", true) == 0) {
				this.UpdateSubTotal();
			}

			// Handling Script column change
			StockWriteOffDetailColumnChangedEventArgs eDecl = new StockWriteOffDetailColumnChangedEventArgs(e.Column.ColumnName, this, e.Row);
			// Runs after any cascade for every column change that is not suppressed, including the
			// nested ones caused by the cascade.
			this.myScriptObject.RunMethod("OnDetailColumnChanged", new Type[] {eDecl.GetType()} , new object[] {eDecl});
		}

		private void myDetailTable_RowDeleting(object sender, DataRowChangeEventArgs e) {
			StockWriteOffDetailDeletingEventArgs eDecl = new StockWriteOffDetailDeletingEventArgs(this, e.Row);
			this.myScriptObject.RunMethod("OnDetailDeleting", new Type[] {eDecl.GetType()} , new object[] {eDecl});
		}

		/// <summary>
		/// Total is refreshed before the script runs, so the script sees the Total without the
		/// deleted line.
		/// </summary>
		private void myDetailTable_RowDeleted(object sender, DataRowChangeEventArgs e) {
			this.UpdateSubTotal();
			
			StockWriteOffDetailDeletedEventArgs eDecl = new StockWriteOffDetailDeletedEventArgs(this);
			this.myScriptObject.RunMethod("OnDetailDeleted", new Type[] {eDecl.GetType()} , new object[] {eDecl});
		}

		/// <summary>
		/// The subtotal is cleared only when both Qty and UnitCost are null. Otherwise each input
		/// is rounded first and then the product is rounded. For example, a quantity of 3 and a
		/// cost rounding to 1.26 give 3.78.
		/// </summary>
		public void CalcSubTotal(DataRow row) {
			if (row["Qty"] == System.DBNull.Value && row["UnitCost"] == DBNull.Value) {
				row["SubTotal"] = System.DBNull.Value ;
			} else {
				decimal roundedQty = myDecimalSetting.RoundQuantity(row["Qty"]);
				decimal roundedUnitCost = myDecimalSetting.RoundCost(row["UnitCost"]);
				decimal roundedSubTotal = myDecimalSetting.RoundCurrency (roundedQty * roundedUnitCost);
				row["SubTotal"] = roundedSubTotal ;
			}
		}

		/// <summary>
		/// Sums SubTotal over current lines, so deleted lines drop out. Writing Total raises the
		/// master ColumnChanged handler and its script.
		/// </summary>
		public void UpdateSubTotal() {
			decimal sum = 0 ;
			foreach (DataRow row in GetValidDetailRows()) {
				sum += Convert.ToDecimal(row["SubTotal"]);
			}
			myRow.BeginEdit() ;
			myRow["Total"] = sum ;
			myRow.EndEdit() ;
		}


		/// <summary>
		/// With the column handler detached, the subtotal writes do not each refresh Total.
		/// EndLoadDetailData refreshes it once at the end.
		/// </summary>
		public void RecalcRows(DataRow[] rowList) {
			this.BeginLoadDetailData() ;
			foreach (DataRow detailRow in rowList) {
				this.CalcSubTotal(detailRow) ;
			}
			this.EndLoadDetailData() ;
		}

		public void RecalcAll() {
			this.RecalcRows(this.GetValidDetailRows()) ;
		}

		/// <summary>
		/// Does nothing without an item code or a location, or when Qty is zero or negative. New
		/// lines are costed as new movements. Stored lines are costed as edits from their original
		/// Qty using the line's FIFO cost, because only rows that are not Added have an Original
		/// version.
		/// </summary>
		public void UpdateUnitCost(DataRow r) {
			if (r["ItemCode"] == System.DBNull.Value ||
				r["Location"] == System.DBNull.Value) {
				return;
			}

			decimal qty = Convert.ToDecimal(r["Qty"]);
			if (qty > 0) {
				UTDCosting utdCosting = UTDCosting.Create(myCommand.myDBSetting);
				ComputedCost aCost = null;
				UTDCostHelper helper = UTDCostHelper.Create(myCommand.DBSetting, r["ItemCode"].ToString(), r["UOM"].ToString(), r["Location"].ToString(), r["BatchNo"], (DateTime) this.DocDate);
				if (r.RowState == DataRowState.Added) {
					aCost = utdCosting.GetNewUTDCost(helper, qty, false);
				} else if (r.RowState == DataRowState.Modified || r.RowState == DataRowState.Unchanged) {
					FIFOCost fifoCost = StockCosting.Create(myCommand.myDBSetting).GetFIFOCostForDtlKey(Convert.ToInt64(r["DtlKey"]));
					aCost = utdCosting.GetEditUTDCost(helper, Convert.ToDecimal(r["Qty", DataRowVersion.Original]), qty, 0, fifoCost, false);
				}
				if (aCost != null) {
					// The computed total cost is negated and divided by the quantity. For example,
					// a TotalCost of -50 with Qty 4 gives a UnitCost of 12.5.
					r["UnitCost"] = (-aCost.TotalCost) / qty;
					r.EndEdit();
				}
			}
		}
		#endregion
		#region Master Binding Accessor Methods
		/// <summary>
		/// Master changes only feed the script, and the same counter that mutes detail handling
		/// mutes them too.
		/// </summary>
		private void myMasterTable_ColumnChanged(object sender, DataColumnChangeEventArgs e) {
			if (this.IsColumnChangedDisable()) {
				return ;
			}
			// Handling Script column change
			StockWriteOffMasterColumnChangedEventArgs eDecl = new StockWriteOffMasterColumnChangedEventArgs(e.Column.ColumnName, this);
			this.myScriptObject.RunMethod("OnMasterColumnChanged", new Type[] {eDecl.GetType()} , new object[] {eDecl});
		}
		
		/// <summary>
		/// Only additions reach the script. This fires when InternalAddDetail calls Rows.Add.
		/// </summary>
		private void myDetailTable_RowChanged(object sender, DataRowChangeEventArgs e) {
			if(e.Action==DataRowAction.Add) {
				StockWriteOffNewDetailEventArgs eDecl = new StockWriteOffNewDetailEventArgs(this, e.Row);
				this.myScriptObject.RunMethod("OnNewDetail", new Type[] {eDecl.GetType()} , new object[] {eDecl});
			}
		}
		
		public long DocKey {
			get {
				return Convert.ToInt64(myRow["DocKey"]) ;
			}
		}
		public DBString DocNo {
			get {
				return Convert.ToDBString(myRow["DocNo"]);
			}
			set {
				myRow["DocNo"] = Convert.ToDBObject(value) ;
			}
		}
		/// <summary>
		/// The time of day is dropped, so DocDate always holds a date only. A value without one is
		/// stored as DBNull.
		/// </summary>
		public DBDateTime DocDate {
			get {
				return Convert.ToDBDateTime(myRow["DocDate"]) ;
			}
			set {
				if (value.HasValue) {
					myRow["DocDate"] = Convert.ToDBObject((DBDateTime)((DateTime)value).Date) ;
				} else {
					myRow["DocDate"] = System.DBNull.Value ;
				}
			}
		}

		public DBString Description {
			get {
				return Convert.ToDBString(myRow["Description"]);
			}
			set {
				myRow["Description"] = Convert.ToDBObject(value) ;
			}
		}
				
		/// <summary>
		/// Read-only here. UpdateSubTotal keeps it equal to the sum of the current lines'
		/// subtotals.
		/// </summary>
		public DBDecimal Total {
			get {
				return Convert.ToDBDecimal(myRow["Total"]);
			}
		}
				
		/// <summary>
		/// Plain text is stored as RTF. A null value is stored through ToDBObject without
		/// conversion.
		/// </summary>
		public DBString Note {
			get {
				return Convert.ToDBString(myRow["Note"]);
			}
			set {
				if (value.HasValue) {
					myRow["Note"] = Rtf.ToArialRichText((string) value);
				} else {
					myRow["Note"] = Convert.ToDBObject(value);
				}
			}
		}
		public DBString Remark1 {
			get {
				return Convert.ToDBString(myRow["Remark1"]);
			}
			set {
				myRow["Remark1"] = Convert.ToDBObject(value) ;
			}
		}
			
		public DBString Remark2 {
			get {
				return Convert.ToDBString(myRow["Remark2"]);
			}
			set {
				myRow["Remark2"] = Convert.ToDBObject(value) ;
			}
		}
			
		public DBString Remark3 {
			get {
				return Convert.ToDBString(myRow["Remark3"]);
			}
			set {
				myRow["Remark3"] = Convert.ToDBObject(value) ;
			}
		}
			
		public DBString Remark4 {
			get {
				return Convert.ToDBString(myRow["Remark4"]);
			}
			set {
				myRow["Remark4"] = Convert.ToDBObject(value) ;
			}
		}
			
		public short PrintCount {
			get {
				return Convert.ToInt16(myRow["PrintCount"]);
			}
		}
			
		/// <summary>
		/// Stored as text through BooleanToText. CancelDocument and UncancelDocument are the only
		/// writers in this class.
		/// </summary>
		public bool Cancelled {
			get {
				return Convert.TextToBoolean(myRow["Cancelled"]);
			}
		}
			
		public DBDateTime LastModified {
			get {
				return Convert.ToDBDateTime(myRow["LastModified"]);
			}
		}
			
		public DBString LastModifiedUserID {
			get {
				return Convert.ToDBString(myRow["LastModifiedUserID"]);
			}
		}
			
		public DBDateTime CreatedTimeStamp {
			get {
				return Convert.ToDBDateTime(myRow["CreatedTimeStamp"]);
			}
		}
			
		public DBString CreatedUserID {
			get {
				return Convert.ToDBString(myRow["CreatedUserID"]);
			}
		}

		public DBString RefDocNo {
			get {
				return Convert.ToDBString(myRow["RefDocNo"]);
			}
			set {
				myRow["RefDocNo"] = Convert.ToDBObject(value) ;
			}
		}


		public bool CanSync {
			get {
				return Convert.TextToBoolean (myRow["CanSync"]) ;
			}
			set {
				myRow["CanSync"] = Convert.BooleanToText (value) ;
			}
		}
		
		/// <summary>
		/// Raw access to the ExternalLink column that the ExternalLink property wraps.
		/// </summary>
		public DBString ExternalLinkText {
			get {
				return Convert.ToDBString(myRow["ExternalLink"]);
			}
			set {
				myRow["ExternalLink"] = Convert.ToDBObject(value) ;
			}
		}
		
		/// <summary>
		/// A new wrapper over the master row is made on each get, and it reads and writes the row
		/// directly.
		/// </summary>
		public ExternalLink ExternalLink {
			get {
				return new ExternalLink(myRow, "ExternalLink") ;
			}
		}
		
		/// <summary>
		/// A new UDFRecord over the master row is made on each get, so UDF values live in the
		/// master row itself.
		/// </summary>
		public CYDETOR.TelroNex.Data.UDFRecord UDF {
			get {
				return new CYDETOR.TelroNex.Data.UDFRecord(myRow);
			}
		}

		#endregion
		public event CYDETOR.TelroNex.Invoicing.ConfirmChangingItemCodeEventHandler ConfirmChangingItemCodeEvent;
		/// <summary>
		/// Lets a subscriber approve an item change on a stored line. On approval, the line's
		/// serial-number rows are deleted. On refusal, the proposed value is reset to the current
		/// code, so the change has no effect. Without a subscriber, the change goes through and the
		/// serial rows are kept.
		/// </summary>
		private void myDetailTable_ColumnChanging(object sender, System.Data.DataColumnChangeEventArgs e) {
			if(string.Compare(e.Column.ColumnName, "ItemCode", true) == 0) {
				if (e.Row["DtlKey"].ToString().Trim().Length == 0) {
					// It will go wrong when the DtlKey is a zero-lenth string and the database setting is NoLockTransaction.
					// Because both of the new items will considered as a same items.
					return ;
				}
				if (this.ConfirmChangingItemCodeEvent != null) {
					if (ConfirmChangingItemCodeEvent(Convert.ToInt64(e.Row["DtlKey"]) , e.ProposedValue.ToString())) {
						foreach (DataRow serialNoRow in mySerialNoTable.Select("DtlKey = " + e.Row["DtlKey"].ToString())) {
							serialNoRow.Delete();
						}
					} else {
						e.ProposedValue = e.Row["ItemCode"];
					}
				}
			}
		}

		/// <summary>
		/// Asked by Save when serial counts do not match line quantities. Returning false aborts
		/// the save.
		/// </summary>
		public event CYDETOR.TelroNex.Invoicing.ConfirmSerialNumberQuantityNotMatchEventHandler ConfirmSerialNumberQuantityNotMatchEvent;
		/// <summary>
		/// Raised with a line's DtlKey when a Qty or UOM change leaves its serial count different
		/// from the expected one.
		/// </summary>
		public event CYDETOR.TelroNex.Invoicing.ShowSerialNumberEntryFormEventHandler ShowSerialNumberEntryFormEvent;
		/// <summary>
		/// Raised by the DocNoFormatName setter with the new format name before it is stored.
		/// </summary>
		public event CYDETOR.TelroNex.Invoicing.SetDocNoFormatEventHandler SetDocNoFormatEvent;
	}
}
