/*
 * Wraps one bonus point adjustment document held in a DataSet. Its Master table has a single
 * header row and its Detail table holds the lines. Header fields are exposed as properties over
 * that row, and detail rows are handed out through wrapper objects. An action value gates every
 * change: View blocks saving, importing and detail edits, while Edit and New allow them, and Save
 * returns the document to View. Saving stamps audit columns and hands the whole object to the
 * command, which does the persisting. Table events are forwarded to a script object, and a counter
 * can mute the column-change hooks.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Globalization;
using System.Text;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Application;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Sales.BonusPointAdjustment {
	/// <summary>
	/// Represents a BonusPointAdjustment which inherit from IImportExport.
	/// </summary>

	public class BonusPointAdjustment : IImportExport {

		/// <summary>
		/// The DataSet shared with the command. The Master and Detail tables below are cached from
		/// it in the constructor, and myRow is Master's first row, which every header property
		/// reads and writes.
		/// </summary>
		private DataSet myBonusPointAdjDataSet;
		private DataTable myMasterTable;
		private DataTable myDetailTable;
		private DataRow myRow;
		private BonusPointAdjustmentCommand myCommand;
		private BonusPointAdjustmentAction myAction;
		/// <summary>
		/// Nesting depth of DisableColumnChanged calls. The column-changed handlers skip their work
		/// while it is above zero.
		/// </summary>
		private int myDisableColumnChangedCounter = 0;
		private object myUserData;
		private string myDocNoFormatName;
		private bool myEnableAutoLoadItemDetail = false;
		/// <summary>
		/// When true, Save keeps LastModified and LastModifiedUserID on an edited document. New
		/// documents are always stamped.
		/// </summary>
		private bool myKeepLastModifiedInfo;
		protected UserAuthentication myUserAuthentication;

        /// <summary>
        /// Event will be raised when DocNo format name is changed.
        /// </summary>
        public event SetDocNoFormatEventHandler SetDocNoFormatEvent;

        /// <summary>
        /// Script object of this document.
        /// </summary>
        public ScriptObject myScriptObject;

		/// <summary>
		/// Create a Bonus Point Adjustment instance.
		/// </summary>
		internal BonusPointAdjustment(BonusPointAdjustmentCommand command, DataSet aDataSet, BonusPointAdjustmentAction action) {
			myCommand = command;
			// The settings and authentication objects are looked up from the command's database
			// setting, so the command passed in must already carry one.
			myDecimalSetting = DecimalSetting.GetOrCreate(command.myDBSetting);
			myGeneralSetting = GeneralSetting.GetOrCreate(command.myDBSetting);
			myUserAuthentication = UserAuthentication.GetOrCreate(command.myDBSetting);
			myBonusPointAdjDataSet = aDataSet;
			myAction = action;
			// One script object per document, created under the BonusPointADJ name. Every table
			// event handler below calls methods on it by name.
			myScriptObject = ScriptManager.CreateObject(command.myDBSetting, "BonusPointADJ");
			myMasterTable = myBonusPointAdjDataSet.Tables["Master"];
			myDetailTable = myBonusPointAdjDataSet.Tables["Detail"];
			// Rows[0] is taken without a check, so the DataSet must arrive with a Master row
			// already present. All header properties go through this cached row.
			myRow = myMasterTable.Rows[0];
			// These five subscriptions are undone in PrepareForDispose, which must remove the same
			// handlers from the same events.
			myMasterTable.ColumnChanged += new System.Data.DataColumnChangeEventHandler(myMasterTable_ColumnChanged);
			myDetailTable.RowChanged += new System.Data.DataRowChangeEventHandler(myDetailTable_RowChanged);
			myDetailTable.ColumnChanged += new System.Data.DataColumnChangeEventHandler(myDetailTable_ColumnChanged);
			myDetailTable.RowDeleting += new System.Data.DataRowChangeEventHandler(myDetailTable_RowDeleting);
			myDetailTable.RowDeleted += new System.Data.DataRowChangeEventHandler(myDetailTable_RowDeleted);
		}

		/// <summary>
		/// Get or set user data.
		/// </summary>
		public object UserData {
			get { return myUserData; }
			set { myUserData = value; }
		}
        /// <summary>
        /// Get script object.
        /// </summary>
        public ScriptObject ScriptObject {
            get { return myScriptObject; }
        }
        /// <summary>
        /// Get or set document number format name.
        /// </summary>
        public string DocNoFormatName {
            get { return myDocNoFormatName; }
            set {
                // The event fires before the field is stored, so a handler that reads
                // DocNoFormatName still sees the previous value.
                if (SetDocNoFormatEvent != null)
                    SetDocNoFormatEvent(value);
                myDocNoFormatName = value;
            }
        }

        /// <summary>
        /// Get or set whether the new detail record will auto populated from item file when item code is specified.
        /// </summary>
        public bool EnableAutoLoadItemDetail {
            get { return myEnableAutoLoadItemDetail; }
            set { myEnableAutoLoadItemDetail = value; }
        }

		/// <summary>
		/// Get the BonusPointAdjustment's Command.
		/// </summary>
		/// <value>An instance of BonusPointAdjustmentCommand</value>
		/// 
		public BonusPointAdjustmentCommand Command {
			get {
				return myCommand;
			}
		}

		/// <summary>
		/// Get the  bonusPointAdjusement's data dataset.
		/// </summary>
		/// <value>A dataset object</value>
		/// 
		public DataSet BonusPointAdjDataSet {
			get {
				return myBonusPointAdjDataSet;
			}
		}

		/// <summary>
		/// Get the master info datatable.
		/// </summary>
		/// <value>A dataTable object</value>
		/// 
		public DataTable MasterTable {
			get {
				return myMasterTable;
			}
		}

		/// <summary>
		/// Get the master detail datatable.
		/// </summary>
		/// <value>A dataTable object</value>
		/// 
		public DataTable DetailTable {
			get {
				return myDetailTable;
			}
		}

		/// <summary>/// Get how many detail items in this bonuspointADJ./// </summary>
		public int DetailCount {
			get {
				// Counts only the rows GetValidDetailRows returns, so deleted details are
				// excluded; for example, three lines with one deleted gives 2.
				return GetValidDetailRows().Length;
			}
		}
        /// <summary>/// Returns a list of valid detail DataRow ordered by Seq./// </summary>
        public DataRow[] GetValidDetailRows() {
            // CurrentRows covers added, modified and unchanged rows but not deleted ones. Sorting
            // by Seq makes the array index the position used by EditDetail(int), DeleteDetail(int)
            // and InsertDetailBefore.
            return myDetailTable.Select(null, "Seq", DataViewRowState.CurrentRows);
        }
		/// <summary>/// Get current action status./// </summary>
		public BonusPointAdjustmentAction Action{
			get {
				return myAction;
			}
		}

		/// <summary>/// Get the DecimalSetting for this bonuspointADJ./// </summary>
		/// 
		protected DecimalSetting myDecimalSetting;
		public DecimalSetting DecimalSetting {
			get {
				return myDecimalSetting;
			}
		}

		/// <summary>/// Get the GeneralSetting for this bonuspointADJ./// </summary>
		/// 
		protected GeneralSetting myGeneralSetting;
		public GeneralSetting GeneralSetting {
			get {
				return myGeneralSetting;
			}
		}

		/// <summary>
		/// Get or set whether the last modified user id &amp; date-time will be kept after saved. Default is false.
		/// </summary>
		public bool KeepLastModifiedInfo {
			get {
				return myKeepLastModifiedInfo;
			}
			set {
				myKeepLastModifiedInfo = value;
			}
		}

		/// <summary>
		/// Get  DocKey.
		/// </summary>
		/// <value>An 64 bit integer (Int64).</value>
		public Int64 DocKey {
			get {
				return Convert.ToInt64(myRow["DocKey"]);
			}
		}

		/// <summary>
		/// Get or set document no.
		/// </summary>
		public DBString DocNo {
			get {
				return Convert.ToDBString(myRow["DocNo"]);
			}
			set {
				myRow["DocNo"] = Convert.ToDBObject(value);
			}
		}
   
		/// <summary>
		/// Get or set document date.
		/// </summary>
		public DBDateTime DocDate {
			get {
				return Convert.ToDBDateTime(myRow["DocDate"]);
			}
			set {
                if (value.HasValue) {
                    // Only the date part is stored, so a value carrying a time of day is cut back
                    // to midnight.
                    myRow["DocDate"] = Convert.ToDBObject(((DateTime)value).Date);
                } else {
                    myRow["DocDate"] = DBNull.Value;
                }
			}
		}

		/// <summary>
		/// Get or set description.
		/// </summary>
		public DBString Description {
			get {
				return Convert.ToDBString(myRow["Description"]);
			}
			set {
				myRow["Description"] = Convert.ToDBObject(value);
			}
		}

		/// <summary>
		/// Get or set note.
		/// </summary>
		public DBString Note {
			get {
				return Convert.ToDBString(myRow["Note"]);
			}
			set {
                // Text is wrapped as Arial rich text before storage, so the Note column holds RTF
                // rather than the plain string given. A null value is stored as null.
                if (value.HasValue)
                    myRow["Note"] = Misc.Rtf.ToArialRichText(((string)value));
                else
                    myRow["Note"] = Convert.ToDBObject(value);
			}
		}

		/// <summary>
		/// Get or set Remark1.
		/// </summary>
		public DBString Remark1 {
			get {
				return Convert.ToDBString(myRow["Remark1"]);
			}
			set {
				myRow["Remark1"] = Convert.ToDBObject(value);
			}
		}

		/// <summary>
		/// Get or set Remark2.
		/// </summary>
		public DBString Remark2 {
			get {
				return Convert.ToDBString(myRow["Remark2"]);
			}
			set {
                myRow["Remark2"] = Convert.ToDBObject(value);
			}
		}

		/// <summary>
		/// Get or set Remark3.
		/// </summary>
		public DBString Remark3 {
			get {
				return Convert.ToDBString(myRow["Remark3"]);
			}
			set {
                myRow["Remark3"] = Convert.ToDBObject(value);
			}
		}

		/// <summary>
		/// Get or set remark4.
		/// </summary>
		public DBString Remark4 {
			get {
				return Convert.ToDBString(myRow["Remark4"]);
			}
			set {
                myRow["Remark4"] = Convert.ToDBObject(value);
			}
		}
		/// <summary>
        /// Print count.
		/// </summary>
		public short PrintCount {
			get {
				return Convert.ToInt16(myRow["PrintCount"]);
			}
		}

		/// <summary>
		/// Determines whether this document had been cancelled.
		/// </summary>
		public bool Cancelled {
			get {
				// Within this class the flag is written only by CancelDocument and
				// UncancelDocument; the importers exclude it.
				return Convert.TextToBoolean(myRow["Cancelled"]);
			}
		}

        /// <summary>
        /// Get last modified date.
        /// </summary>
        public DBDateTime LastModified {
            get {
                return Convert.ToDBDateTime(myRow["LastModified"]);
            }
        }
        /// <summary>
        /// Get the last modified user ID.
        /// </summary>
        public DBString LastModifiedUserID {
            get {
                return Convert.ToDBString(myRow["LastModifiedUserID"]);
            }
        }
        /// <summary>
        /// Get the created timestamp.
        /// </summary>
        public DBDateTime CreatedTimeStamp {
            get {
				return Convert.ToDBDateTime(myRow["CreatedTimeStamp"]);
            }
        }
        /// <summary>
        /// Get the created user ID.
        /// </summary>
        public DBString CreatedUserID {
            get {
				return Convert.ToDBString(myRow["CreatedUserID"]);
            }
        }
        /// <summary>
        /// Get or set ref. doc. no.
        /// </summary>
        public DBString RefDocNo {
            get {
                return Convert.ToDBString(myRow["RefDocNo"]);
            }
            set {
                myRow["RefDocNo"] = Convert.ToDBObject(value);
            }
        }
        /// <summary>
        /// Get or set whether this document can be used in POS (for synchronize).
        /// </summary>
        public bool CanSync {
            get {
                return Convert.TextToBoolean(myRow["CanSync"]);
            }
            set {
                // Stored as text through BooleanToText, the same form used for Cancelled and
                // PrintOut.
                myRow["CanSync"] = Convert.BooleanToText(value);
            }
        }

        /// <summary>
        /// Get or set external link in plain text.
        /// </summary>
        public DBString ExternalLinkText {
            get {
                return Convert.ToDBString(myRow["ExternalLink"]);
            }
            set {
                myRow["ExternalLink"] = Convert.ToDBObject(value);
            }
        }

        /// <summary>
        /// Get the external link.
        /// </summary>
        /// <value>An instance of ExternalLink</value>
        public ExternalLink ExternalLink {
            get {
                // A new wrapper over the same row and column is built on each read, so changes
                // made through it land in myRow.
                return new ExternalLink(myRow, "ExternalLink");
            }
        }
		/// <summary>
		/// Get specified User-Defined Fields (UDF)
		/// </summary>
		public UDFRecord UDF {
			get {
				// Built fresh over myRow on each access; values set through it go straight into
				// the master row.
				return new UDFRecord(myRow);
			}
		}
		/// <summary>
		/// Save this BonusPointADJ to temp document file.
		/// </summary>
		public void SaveToTempDocument(string saveReason) {
			// Delegates entirely to the command; the action state is neither checked nor changed
			// here.
			myCommand.SaveToTempDocument(this, saveReason);
		}

		/// <summary>
		/// Save this BonusPointADJ. The userID parameter is ignored.
		/// </summary>
		/// <param name="userID">User ID (ignored).</param>
		[Obsolete("The userID parameter will be ignored.")]
		public void Save(string userID) {
			// The argument is dropped, so the behaviour is the same as the parameterless Save.
			Save();
		}
		/// <summary>
		/// Save this BonusPointADJ to database.
		/// </summary>
		public void Save() {
			// View mode rejects saving, so callers must first go through Edit or start from a New
			// document.
			if (myAction == BonusPointAdjustmentAction.View) {
				throw new Exception(Localizer.GetString(BonusPointAdjustmentStringId.ErrorMessage_CannotSave));
			}

            // The login and transaction-count license checks run before any row is touched, so a
            // failure leaves the data as it was.
            myUserAuthentication.CheckHasLogined();
			LicenseControl.TransactionControl.CheckTransactionCount(myCommand.myDBSetting);

            // Check document date
            myCommand.myFiscalYear.CheckTransactionDate((DateTime)DocDate, "BonusPointAdjustment", myCommand.myDBSetting);

			// Check whether any modified records
			bool hasModified = (myRow.RowState != DataRowState.Unchanged);
			// Modification is detected in three steps: the master row, then any current detail
			// row, then any deleted detail row. Deleted rows are absent from GetValidDetailRows,
			// so a document whose only change is one removed line is caught only by the Deleted
			// select below.
			DataRow[] validDetailRows = GetValidDetailRows();
			foreach (DataRow r in validDetailRows) {
				if (!hasModified && r.RowState != DataRowState.Unchanged) {
					hasModified = true;
				}
			}
            if (!hasModified && myDetailTable.Select(null, "Seq", DataViewRowState.Deleted).Length > 0) {
				hasModified = true;
			}
			if (hasModified) {
				// New documents are always stamped with the login user and current time. Edited
				// ones are stamped only when KeepLastModifiedInfo is false.
				if (!KeepLastModifiedInfo || myAction == BonusPointAdjustmentAction.New)
				{
					myRow["LastModifiedUserID"] = UserAuthentication.GetOrCreate(myCommand.myDBSetting).LoginUserID;
					myRow["LastModified"] = DateTime.Now;
				}
				// The created fields are back-filled from the last-modified values only while they
				// are still blank. On a New document they end up equal to the stamp; on later
				// saves they stay untouched.
				if (Convert.ToDateTime(myRow["CreatedTimeStamp"]) == DateTime.MinValue)
					myRow["CreatedTimeStamp"] = myRow["LastModified"];
				if (myRow["CreatedUserID"].ToString().Length == 0)
					myRow["CreatedUserID"] = myRow["LastModifiedUserID"];
				// LastUpdate goes up by one per effective save, so 3 becomes 4. It is left alone
				// when nothing changed.
				myRow["LastUpdate"] = Convert.ToInt32(myRow["LastUpdate"]) + 1;
				// EndEdit commits any pending edit on the master row before the command reads the
				// DataSet.
				myRow.EndEdit();
				myCommand.SaveData(this);
			}
			// Runs whether or not anything was written, so a Save with no changes still ends Edit
			// or New mode.
			myAction = BonusPointAdjustmentAction.View;
		}

		/// <summary>
		/// Start editing of this BonusPointADJ from View to Edit mode.
		/// </summary>
		public void Edit() {
			if (myAction== BonusPointAdjustmentAction.View) {
                // If the fiscal-year date check throws, the action stays View and the document
                // cannot be edited.
                myCommand.myFiscalYear.CheckTransactionDate((DateTime)DocDate, "BonusPointAdjustment", myCommand.myDBSetting);
				myAction = BonusPointAdjustmentAction.Edit;
			} else {
				throw new InvalidOperationException("Cannot edit the document which is in Edit/New mode.");
			}
		}

        /// <summary>
        /// Delete the BonusPointADJ.
        /// </summary>
        public void Delete() {
            if (myAction == BonusPointAdjustmentAction.View) {
                // The command deletes by key; this object's rows and action are not changed here.
                myCommand.Delete(DocKey);
            }
            else {
                throw new InvalidOperationException("Cannot delete the document which is in Edit/New mode.");
            }
        }

		/// <summary>
		/// Cancel the document.
		/// </summary>
		/// <param name="userID">User ID.</param>
		public void CancelDocument(string userID) {
			if (myAction == BonusPointAdjustmentAction.View) {
				// Edit re-runs the fiscal date check. Changing the flag then marks the master row
				// modified, so the following Save stamps the audit fields, persists the document
				// and returns it to View.
				Edit();
				myRow["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(true);
				Save(userID);
			} else {
				throw new InvalidOperationException("Cannot void the document which is in Edit/New mode.");
			}
		}

		/// <summary>
		/// Uncancel the document.
		/// </summary>
		/// <param name="userID">User ID.</param>
		public void UncancelDocument(string userID) {
			if (myAction == BonusPointAdjustmentAction.View) {
				Edit();
				myRow["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(false);
				Save(userID);
			} else {
				throw new InvalidOperationException("Cannot un-void the document which is in Edit/New mode.");
			}
		}



        #region Export & Import



        /// <summary>
        /// Export the bonuspointADJ info into a XML string.
        /// </summary>
        public String ExportAsXml() {
			StringWriter xml = new StringWriter();
			// WriteSchema embeds the table schema, so ImportFromXml can rebuild the same table
			// names and column types, with Master as the first table.
			myBonusPointAdjDataSet.WriteXml(xml, XmlWriteMode.WriteSchema);
			return xml.ToString();
		}
		/// <summary>
		/// Import bonuspointADJ data from an XML String.
		/// </summary>
        public void ImportFromXml(String xmlString, bool wholeDocument) {
			var importedDataSet = new DataSet();
			StringReader reader = new StringReader(xmlString);
			// Auto mode uses an inline schema when present and infers one otherwise. Either way,
			// the result must have Master as its first table or nothing is imported.
			importedDataSet.ReadXml(reader, XmlReadMode.Auto);
			ImportFromDataSet(importedDataSet, wholeDocument);
		}
		/// <summary>
		/// Import bonuspointADJ data from another data set.
		/// </summary>
        public void ImportFromDataSet(DataSet newDataSet, bool wholeDocument) {
			if (myAction == BonusPointAdjustmentAction.View) {
				throw new Exception(Localizer.GetString(BonusPointAdjustmentStringId.ErrorMessage_CannotImport));
			}

			// Only a DataSet whose first table is named Master is accepted; any other input
			// returns without change. The second table, whatever its name, is treated as detail.
			if (newDataSet.Tables.Count > 0 && newDataSet.Tables[0].TableName == "Master")
			{
				if (wholeDocument)
                {
                    // Notifications, index maintenance and constraints are suspended while
                    // loading. The finally block restores them with EndLoadData even when a copy
                    // throws.
                    myMasterTable.BeginLoadData();
                    try {
                        DataTable masterTable = newDataSet.Tables[0];
                        if (masterTable.Rows.Count > 0) {
                            DataRow masterRow = masterTable.Rows[0];
                            foreach (DataColumn srcColumn in masterTable.Columns) {
                                // CanCopyMasterField skips the keys, numbering, date, audit and
                                // status columns, and columns the destination lacks are skipped
                                // too. Only shared descriptive columns overwrite myRow.
                                if (BonusPointAdjustment.CanCopyMasterField(srcColumn.ColumnName)) {
                                    int destColumn = myMasterTable.Columns.IndexOf(srcColumn.ColumnName);
                                    if (destColumn >= 0) {
                                        myRow[destColumn] = masterRow[srcColumn];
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
                if (newDataSet.Tables.Count > 1) {
                    DataTable detailTable = newDataSet.Tables[1];
                    // Source rows are read through a view sorted by Seq when that column exists,
                    // so imported lines keep their source order while getting new Seq values.
                    var viewSortDetail = new DataView(detailTable);
                    if (detailTable.Columns.IndexOf("Seq") >= 0)
                    {
                        viewSortDetail.Sort = "Seq";
                    }
                    myDetailTable.BeginLoadData();
                    try {
                        for (int i = 0; i < viewSortDetail.Count; i++)
						{
							DataRowView srcRowView = viewSortDetail[i];
							DataRow destRow = null;
							foreach (DataColumn srcColumn in detailTable.Columns) {
								if (BonusPointAdjustment.CanCopyDetailField(srcColumn.ColumnName)) {
									int destColumn = myDetailTable.Columns.IndexOf(srcColumn.ColumnName);
									if (destColumn >= 0) {
										// The destination detail is created only once a copyable
										// column is found, so a source row with no matching
										// columns adds nothing. Every created row is appended
										// after the existing details; none are replaced.
										if (destRow == null) {
											destRow = AddDetail().Row;
										}
										destRow[destColumn] = srcRowView[srcColumn.ColumnName];
									}
								}
							}
						}
					}
					finally
					{
						myDetailTable.EndLoadData();
					}
				}
			}
		}

		/// <summary>
		/// Import bonuspointADJ data from tab-delimited text.
		/// </summary>
		public bool ImportFromTabDelimitedText(String tabText, bool wholeDocument) {
			DataTable tempTable = Misc.StringHelper.TabDelimittedTextToDataTable(tabText);

			// At least two columns are needed, a field name and a value. Otherwise false is
			// returned before anything is touched.
			if (tempTable.Columns.Count < 2) {
				return false;
			}
			bool hadApply = false;
			DataTable masterTable = myBonusPointAdjDataSet.Tables["Master"];
			DataRow masterRow = masterTable.Rows[0];
			// Rows are read from the top. While wholeDocument is true, each row is tried as a
			// name/value header pair until the first row whose first cell is MemberNo, compared
			// case-insensitively. That row becomes the detail column header, every row after it is
			// imported as a detail, and then the loop stops.
			for (int i = 0; i < tempTable.Rows.Count; i++) {
				DataRow row = tempTable.Rows[i];
                if (wholeDocument) {
					// The MemberNo header row itself also passes through here before the check
					// below.
					hadApply = ImportToMasterTable(hadApply, masterRow, row, i);
				}

				if (String.Compare(row[0].ToString(), "MemberNo", true, CultureInfo.InvariantCulture) == 0) {
					DataRow columnRow = row;
					for (int j = i + 1; j < tempTable.Rows.Count; j++) {
						hadApply = ImportToDetailTable(tempTable, hadApply, j, columnRow);
					}
					break;
				}
			}
			return hadApply;
		}

		#region Import to Master Table
		private bool ImportToMasterTable(bool hadApply, DataRow masterRow, DataRow row, int currentRowIndex) {
			// A blank value cell skips the row and returns hadApply unchanged.
			if (row[1].ToString().Length > 0) {
                // The type lists are rebuilt on every call from the fixed text fields plus the
                // BonusPointADJ UDFs. Float and Money UDFs are treated as text. Keys are
                // lower-cased to match the lower-cased field name.
                Hashtable stringFieldList = new Hashtable();
				#region Predefine Import Field Name
                stringFieldList.Add("docno", null);
                stringFieldList.Add("description", null);
                stringFieldList.Add("refdocno", null);
                stringFieldList.Add("remark1", null);
                stringFieldList.Add("remark2", null);
                stringFieldList.Add("remark3", null);
                stringFieldList.Add("remark4", null);
                Hashtable decimalFieldList = new Hashtable();
                Hashtable intFieldList = new Hashtable();
                Hashtable boolFieldList = new Hashtable();
                Hashtable dateTimeFieldList = new Hashtable();

                foreach (UDFColumn udfColumn in new UDFUtil(myCommand.myDBSetting).GetUDF("BonusPointADJ")) {
				    if (udfColumn.Type == UDFType.Bool) {
				        boolFieldList.Add(udfColumn.FieldName.ToLowerInvariant(), null);
				    }
				    else if (udfColumn.Type == UDFType.DateTime) {
				        dateTimeFieldList.Add(udfColumn.FieldName.ToLowerInvariant(), null);
				    }
				    else if (udfColumn.Type == UDFType.String || udfColumn.Type == UDFType.Float || udfColumn.Type == UDFType.Money) {
				        stringFieldList.Add(udfColumn.FieldName.ToLowerInvariant(), null);
				    }
				    else if (udfColumn.Type == UDFType.Number) {
				        decimalFieldList.Add(udfColumn.FieldName.ToLowerInvariant(), null);
				    }
				    else if (udfColumn.Type == UDFType.Integer) {
				        intFieldList.Add(udfColumn.FieldName.ToLowerInvariant(), null);
				    }
				}
				#endregion

				bool isImported = false;
                string fieldName = row[0].ToString().ToLowerInvariant();
				// The exported label Date is mapped to the docdate column, so text written by
				// ExportAsTabDelimiterText reads back into the document date.
				if(fieldName == "date")
					fieldName = "docdate";
                // The lower-cased name still matches because DataColumnCollection lookups fall
                // back to a case-insensitive match.
                if (masterRow.Table.Columns.Contains(fieldName)) {
                    if (stringFieldList.ContainsKey(fieldName)) {
                        // Text longer than a positive MaxLength is cut: a 25-character value for a
                        // column of length 20 keeps its first 20 characters. A MaxLength of -1
                        // means no limit, so the value is stored whole.
                        int maxLength = masterRow.Table.Columns[fieldName].MaxLength;
                        if (maxLength > 0 && row[1].ToString().Length > maxLength) {
                            masterRow[fieldName] = row[1].ToString().Substring(0, maxLength);
                        }
                        else {
                            masterRow[fieldName] = row[1].ToString();
                        }
                        isImported = true;
					}
					else if (dateTimeFieldList.ContainsKey(fieldName)) {
                        try {
                            // ConvertToDateTimeFormat returns DBNull instead of throwing for text
                            // it cannot parse, so such a UDF date is stored as null.
                            masterRow[fieldName] = ConvertToDateTimeFormat(row[1].ToString());
                        } catch {
							throw new AppException(Localizer.GetString(BonusPointAdjustmentStringId.ErrorMessage_InvalidDateFormat, fieldName, currentRowIndex));
                        }
                        isImported = true;
                    } else if (decimalFieldList.ContainsKey(fieldName)) {
                        try {
							masterRow[fieldName] = Convert.ToDecimal(row[1]);
                        } catch {
							throw new AppException(Localizer.GetString(BonusPointAdjustmentStringId.ErrorMessage_InvalidNumberFormat, fieldName, currentRowIndex));
                        }
                        isImported = true;
                    } else if (intFieldList.ContainsKey(fieldName)) {
                        try {
							masterRow[fieldName] = Convert.ToInt32(row[1]);
                        } catch {
							throw new AppException(Localizer.GetString(BonusPointAdjustmentStringId.ErrorMessage_InvalidNumberFormat, fieldName, currentRowIndex));
                        }
                        isImported = true;
                    } else if (boolFieldList.ContainsKey(fieldName)) {
                        // Passing through TextToBoolean and back turns any accepted spelling into
                        // the stored text form.
                        masterRow[fieldName] = Convert.BooleanToText(Convert.TextToBoolean(row[1]));
                        isImported = true;
                    } else if (fieldName == "docdate") {
                        try {
							var newDate = ConvertToDateTimeFormat(row[1].ToString());
							if (newDate != DBNull.Value)
								DocDate = (DateTime)newDate;
                        } catch {
							throw new AppException(Localizer.GetString(BonusPointAdjustmentStringId.ErrorMessage_InvalidDateFormat, "Date", currentRowIndex));
                        }
                        isImported = true;
                    }
                }
                if (isImported) {
                    hadApply = true;
                }
            }
			return hadApply;
        }
		#endregion

		#region Import to Detail Table 
		private bool ImportToDetailTable(DataTable tempTable, bool hadApply, int currentRowIndex, DataRow columnRow) {
			// A detail is added before any cell is read, so each row after the header creates a
			// detail even when all its cells are empty.
			BonusPointAdjustmentDetail detail = AddDetail();
			DataRow detailRow = detail.Row;

			if (detail != null) {
				DataRow row = tempTable.Rows[currentRowIndex];
                Hashtable stringFieldList = new Hashtable();
				
				#region Predefine Import Field Name
				// The fixed detail fields are MemberNo as text and PrintOut as boolean; Point is
				// handled by name further down. Detail UDFs from BonusPointADJDTL are sorted into
				// the lists by type, and Memo gets its own list, which is copied without
				// truncation.
				stringFieldList.Add("memberno", null);
                Hashtable boolFieldList = new Hashtable();
                boolFieldList.Add("printout", null);
				Hashtable dateTimeFieldList = new Hashtable();
				Hashtable memoFieldList = new Hashtable();
                Hashtable decimalFieldList = new Hashtable();
                Hashtable intFieldList = new Hashtable();

				foreach (UDFColumn udfColumn in new UDFUtil(myCommand.myDBSetting).GetUDF("BonusPointADJDTL")) {
					if (udfColumn.Type == UDFType.Bool) {
						boolFieldList.Add(udfColumn.FieldName.ToLowerInvariant(), null);
					}
					else if (udfColumn.Type == UDFType.DateTime) {
						dateTimeFieldList.Add(udfColumn.FieldName.ToLowerInvariant(), null);
					}
					else if (udfColumn.Type == UDFType.Memo) {
						memoFieldList.Add(udfColumn.FieldName.ToLowerInvariant(), null);
					}
					else if (udfColumn.Type == UDFType.String || udfColumn.Type == UDFType.Float || udfColumn.Type == UDFType.Money) {
						stringFieldList.Add(udfColumn.FieldName.ToLowerInvariant(), null);
					}
					else if (udfColumn.Type == UDFType.Number) {
						decimalFieldList.Add(udfColumn.FieldName.ToLowerInvariant(), null);
					}
					else if (udfColumn.Type == UDFType.Integer) {
						intFieldList.Add(udfColumn.FieldName.ToLowerInvariant(), null);
					}
				}
				#endregion

				foreach (DataColumn column in tempTable.Columns) {
					if (row[column].ToString().Length > 0) {
						bool isImported = false;
                        // The target column is named by the header row's cell in the same
                        // position, lower-cased, so the header text decides where each value goes.
                        string columnName = columnRow[column].ToString().ToLowerInvariant();

						if (detailRow.Table.Columns.Contains(columnName)) {
							if (stringFieldList.ContainsKey(columnName)) {
                                int maxLength = detailRow.Table.Columns[columnName].MaxLength;
                                if (maxLength > 0 && row[column].ToString().Length > maxLength) {
                                    detailRow[columnName] = row[column].ToString().Substring(0, maxLength);
                                }
                                else {
                                    detailRow[columnName] = row[column].ToString();
                                }
                                isImported = true;
							}
							else if (memoFieldList.ContainsKey(columnName)) {
								detailRow[columnName] = row[column].ToString();
								isImported = true;
							}
							else if (dateTimeFieldList.ContainsKey(columnName)) {
								try {
									detailRow[columnName] = ConvertToDateTimeFormat(row[column].ToString());
								} catch {
									throw new AppException(Localizer.GetString(BonusPointAdjustmentStringId.ErrorMessage_InvalidDateFormat, columnName, currentRowIndex));
								}
								isImported = true;
							}
							else if (boolFieldList.ContainsKey(columnName)) {
								detailRow[columnName] = Convert.BooleanToText(Convert.TextToBoolean(row[column]));
								isImported = true;
							}
                            else if (decimalFieldList.ContainsKey(columnName)) {
                                try {
                                    detailRow[columnName] = Convert.ToDecimal(row[column]);
									isImported = true;
                                } catch {
									throw new AppException(Localizer.GetString(BonusPointAdjustmentStringId.ErrorMessage_InvalidNumberFormat, columnName, currentRowIndex));
                                }
							}
							else if (intFieldList.ContainsKey(columnName)) {
								try {
									detailRow[columnName] = Convert.ToInt32(row[column]);
									isImported = true;
								} catch {
									throw new AppException(Localizer.GetString(BonusPointAdjustmentStringId.ErrorMessage_InvalidNumberFormat, columnName, currentRowIndex));
								}
							}
                            else if (columnName == "point") {
                                try {
                                    detailRow[columnName] = myDecimalSetting.RoundQuantity(Convert.ToDecimal(row[column]));
                                    isImported = true;
                                } catch {
									throw new AppException(Localizer.GetString(BonusPointAdjustmentStringId.ErrorMessage_InvalidNumberFormat, columnName, currentRowIndex));
                                }
                            }
						}
						if (isImported) {
							hadApply = true;
						}
					}
				}
			}

			return hadApply;
		}
		#endregion

		#region Convert Date Format
		/// <summary>
		/// Parsing tries the configured short date format first, then MM/dd/yyyy, and returns
		/// DBNull if both fail. Callers therefore never get an exception from a bad string.
		/// </summary>
		private object ConvertToDateTimeFormat(string dateTimeString) {
			// A new DateTimeFormatInfo starts from invariant defaults, so only its short date
			// pattern differs from them.
			var formatInfo = new DateTimeFormatInfo();
			formatInfo.ShortDatePattern = myCommand.GeneralSetting.ShortDateFormat;
			try {
				return System.Convert.ToDateTime(dateTimeString, formatInfo);
			} catch {
				try {
					formatInfo.ShortDatePattern = "MM/dd/yyyy";
					return System.Convert.ToDateTime(dateTimeString, formatInfo);
				} catch {
					return DBNull.Value;
				}
			}
		}
		#endregion

		/// <summary>
		/// Check whether the master field can copy.
		/// </summary>
		/// <param name="columnName">Column Name.</param>
		/// <returns></returns>
		public static bool CanCopyMasterField(string columnName) {
			// The comparison ignores case, so docno or DOCNO is rejected too. Every name not in
			// this list is copyable.
			string[] nonCopyFields = new string[] {"DocKey", "DocNo", "DocDate", "PrintCount",
													"Cancelled", "LastModified", "LastModifiedUserID", "CreatedTimeStamp", "CreatedUserID", "LastUpdate",
													"CanSync", "Guid" };
			foreach (string nonCopyField in nonCopyFields) {
				if (String.Compare(nonCopyField, columnName, true) == 0) {
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Check whether the detail field can copy.
		/// </summary>
		/// <param name="columnName">Column Name.</param>
		/// <returns></returns>
		public static bool CanCopyDetailField(string columnName) {
			// Detail keys, the parent key, Seq and Guid stay with the destination, because
			// InternalAddDetail has already assigned fresh ones.
			string[] nonCopyFields = new string[] { "DtlKey", "DocKey", "Seq", "Guid" };
			foreach (string nonCopyField in nonCopyFields) {
				if (String.Compare(nonCopyField, columnName, true) == 0) {
					return false;
				}
			}
			return true;
		}

		#endregion

		#region Export As Tab Delimiter Text
		/// <summary>
		/// Export As TAB delimited text.
		/// </summary>
		public String ExportAsTabDelimiterText() {
			var moduleName = "Bonus Point Adjustment";
			var sb = new StringBuilder();
			// A title line and a blank line come before the name/value pairs of the header fields.
			sb.AppendLine(String.Format("{0} {1}", OEM.GetCurrentOEM().ProductName, moduleName));
			sb.AppendLine();
			DataTable masterTable = myBonusPointAdjDataSet.Tables["Master"];
			DataTable detailTable = myBonusPointAdjDataSet.Tables["Detail"];
			DataRow dr = masterTable.Rows[0];

			sb.AppendLine("DocNo\t" + DocNo);
            // DocDate must hold a value here. The date is written with the general setting's date
            // formatting.
            DateTime docDate = (DateTime)DocDate;
            sb.AppendLine("Date\t" + myCommand.GeneralSetting.FormatDate(docDate));
			sb.AppendLine("Description\t" + Description);
			sb.AppendLine("RefDocNo\t" + RefDocNo);
			sb.AppendLine("Remark1\t" + Remark1);
			sb.AppendLine("Remark2\t" + Remark2);
			sb.AppendLine("Remark3\t" + Remark3);
			sb.AppendLine("Remark4\t" + Remark4);

			// Master UDFs are written as name/value lines, the same shape the importer reads.
			// Text-like types are double-quoted, booleans are written as True or False, and null
			// dates as empty strings.
			foreach (UDFColumn column in new UDFUtil(myCommand.myDBSetting).GetUDF("BonusPointADJ")) {
				if (masterTable.Columns.Contains(column.FieldName)) {
					if (column.Type == UDFType.Memo || column.Type == UDFType.String
						|| column.Type == UDFType.Float
						|| column.Type == UDFType.Money) {
						sb.AppendLine(column.FieldName + "\t" + Misc.StringHelper.AddDoubleQuoteString(dr[column.FieldName].ToString()));
					}
					else if (column.Type == UDFType.Bool) {
						sb.AppendLine(column.FieldName + "\t" + Convert.TextToBoolean(dr[column.FieldName]).ToString());
					}
					else if (column.Type == UDFType.DateTime) {
						string dateValue = "";
						if (dr[column.FieldName] != DBNull.Value) {
							dateValue = myCommand.GeneralSetting.FormatDate(Convert.ToDateTime(dr[column.FieldName]));
						}
						sb.AppendLine(column.FieldName + "\t" + dateValue);
					}
					else if (column.Type == UDFType.Number) {
						sb.AppendLine(column.FieldName + "\t" + Convert.ToDecimal(dr[column.FieldName]));
					}
					else if (column.Type == UDFType.Integer) {
						sb.AppendLine(column.FieldName + "\t" + Convert.ToInt32(dr[column.FieldName]));
					}
				}
			}

			// The detail UDFs come from the same table name that the import path uses.
			var detailUDFs = new UDFUtil(myCommand.myDBSetting).GetUDF("BonusPointADJDTL");

			var sbDtlHeader = new StringBuilder();
			// The detail header starts with MemberNo, the cell the importer looks for to switch
			// from header fields to detail rows.
			if (detailTable.Columns.Contains("MemberNo"))
				sbDtlHeader.Append("MemberNo\t");
			if (detailTable.Columns.Contains("Point"))
				sbDtlHeader.Append("Point\t");
            if (detailTable.Columns.Contains("PrintOut"))
				sbDtlHeader.Append("PrintOut\t");
			// The detail UDF list is reused for the header and for every row, so both list the
			// same columns in the same order.
			foreach (UDFColumn column in detailUDFs) {
				if (detailTable.Columns.Contains(column.FieldName)) {
					sbDtlHeader.Append('\t');
					sbDtlHeader.Append(column.FieldName);
				}
			}
			sb.AppendLine(sbDtlHeader.ToString());

			// Select with only a sort returns current rows, so deleted details are not exported
			// and rows come out in Seq order.
			foreach (DataRow dtlRow in detailTable.Select(null, "Seq")) {
				string dtlText = "";
				if (dtlRow.Table.Columns.Contains("MemberNo"))
					dtlText += Misc.StringHelper.AddDoubleQuoteString(dtlRow["MemberNo"].ToString()) + "\t";
				if (dtlRow.Table.Columns.Contains("Point")) {
					Decimal ItemPoint = Convert.ToDecimal(dtlRow["Point"]);
					dtlText += myDecimalSetting.FormatQuantity(ItemPoint) + "\t";
				}
                if (dtlRow.Table.Columns.Contains("PrintOut"))
					dtlText += Convert.TextToBoolean(dtlRow["PrintOut"]).ToString() + "\t";

				foreach (UDFColumn column in detailUDFs) {
					if (dtlRow.Table.Columns.Contains(column.FieldName)) {
						if (column.Type == UDFType.Memo || column.Type == UDFType.String
							|| column.Type == UDFType.Float || column.Type == UDFType.Money) {
							dtlText += "\t" + Misc.StringHelper.AddDoubleQuoteString(dtlRow[column.FieldName].ToString());
						}
						else if (column.Type == UDFType.RTFMemo) {
							String rtfText = dtlRow[column.FieldName].ToString();
							int len = rtfText.Length;
							// Trailing NUL characters are trimmed from RTF memo text: a
							// 5-character value ending in two NULs keeps its first 3 characters.
							while (len > 0 && rtfText[len - 1] == '\0') {
								len--;
							}
							rtfText = rtfText.Substring(0, len);

							dtlText += "\t" + Misc.StringHelper.AddDoubleQuoteString(rtfText);
						}
						else if (column.Type == UDFType.Bool) {
							dtlText += "\t" + Convert.TextToBoolean(dtlRow[column.FieldName]).ToString();
						}
						else if (column.Type == UDFType.DateTime) {
							string dateValue = "";
							if (dtlRow[column.FieldName] != DBNull.Value) {
								dateValue = myCommand.GeneralSetting.FormatDate(Convert.ToDateTime(dtlRow[column.FieldName]));
							}
							dtlText += "\t" + dateValue;
						}
						else if (column.Type == UDFType.Number) {
							dtlText += "\t" + Convert.ToDecimal(dtlRow[column.FieldName]);
						}
						else if (column.Type == UDFType.Integer) {
							dtlText += "\t" + Convert.ToInt32(dtlRow[column.FieldName]);
						}
					}
				}
				sb.AppendLine(dtlText);
			}

			return sb.ToString();
		}
		#endregion

		#region Cleanup & Housekeeping

		/// <summary>/// Release all resources that are used by this object.
		/// <para></para>Must call this before remove all references to the Bonus Point Adjustment.
		/// </summary>
        public void PrepareForDispose() {
			// The command reference is cleared, so methods that go through it, such as Save or
			// AddDetail, can no longer run; the object must not be used after this.
			myCommand = null;
			// Removing a newly built delegate undoes the constructor's subscription, because
			// delegate equality compares target and method.
			myMasterTable.ColumnChanged -= new System.Data.DataColumnChangeEventHandler(myMasterTable_ColumnChanged);
            myDetailTable.RowChanged -= new System.Data.DataRowChangeEventHandler(myDetailTable_RowChanged);
			myDetailTable.ColumnChanged -= new System.Data.DataColumnChangeEventHandler(myDetailTable_ColumnChanged);
			myDetailTable.RowDeleting -= new System.Data.DataRowChangeEventHandler(myDetailTable_RowDeleting);
			myDetailTable.RowDeleted -= new System.Data.DataRowChangeEventHandler(myDetailTable_RowDeleted);
			// Rows are cleared before the primary keys and columns are removed. The shared DataSet
			// keeps the emptied tables.
			myMasterTable.Clear();
			myDetailTable.Clear();
			myMasterTable.PrimaryKey = null;
			myMasterTable.Columns.Clear();
			myDetailTable.PrimaryKey = null;
			myDetailTable.Columns.Clear();
		}
		#endregion

		/// <summary>
		/// Determine whether this Bonus Point Adjustment had been modified.
		/// </summary>
		public bool IsModified() {
			// Without a ShadowMaster table there is nothing to compare against, so the document
			// reports unmodified even if rows changed.
			if (myBonusPointAdjDataSet.Tables.IndexOf("ShadowMaster") < 0)
				return false;

			// Any pending detail change, whether added, modified or deleted, counts. Otherwise the
			// master table is compared with its shadow copy.
			if (myDetailTable.GetChanges() != null)
				return true;

			DataTable masterTable = myBonusPointAdjDataSet.Tables["Master"];
			DataTable shadowMasterTable = myBonusPointAdjDataSet.Tables["ShadowMaster"];
			return !Misc.DataTableHelper.IsTablesEqual(masterTable, shadowMasterTable);
		}

		/// <summary>/// Add new detail into this bonusPointAdjustment./// </summary>
		public BonusPointAdjustmentDetail AddDetail() {
			if (myAction == BonusPointAdjustmentAction.View) {
				throw new Exception(CYDETOR.Localization.Localizer.GetString(BonusPointAdjustmentStringId.ErrorMessage_CannotEdit));
			}
            // The new Seq is derived by SeqUtils from the current rows only, so deleted rows play
            // no part.
            int lastSeq = SeqUtils.GetLastSeq(GetValidDetailRows());
			return InternalAddDetail(lastSeq);
		}

		/// <summary>/// Insert a new detail into this bonusPointAdjustment./// </summary>
		public BonusPointAdjustmentDetail InsertDetailBefore(int index) {
			if (myAction == BonusPointAdjustmentAction.View) {
				throw new Exception(CYDETOR.Localization.Localizer.GetString(BonusPointAdjustmentStringId.ErrorMessage_CannotEdit));
			}
            // index refers to the Seq-ordered current rows, and SeqUtils picks a Seq that places
            // the new row at that position.
            int newSeq = SeqUtils.GetNewSeqAtThisIndex(index, GetValidDetailRows());
			return InternalAddDetail(newSeq);
		}

		/// <summary>/// Edit a detail in this bonusPointAdjustment./// </summary>
		public BonusPointAdjustmentDetail EditDetail(int index) {
			if (myAction == BonusPointAdjustmentAction.View) {
                throw new Exception(CYDETOR.Localization.Localizer.GetString(BonusPointAdjustmentStringId.ErrorMessage_CannotEdit));
			}
            DataRow[] validDetailRows = GetValidDetailRows();
			// Out-of-range indexes return null rather than throwing. The returned wrapper works on
			// the live row.
			if (index >= 0 && index < validDetailRows.Length) {
				return new BonusPointAdjustmentDetail(validDetailRows[index], this);
			} else {
				return null;
			}
		}

		/// <summary>
		/// Edit a detail in this bonusPointAdjustment by providing detail record primary key.
		/// </summary>
		public BonusPointAdjustmentDetail EditDetail(Int64 dtlKey) {
			if (myAction == BonusPointAdjustmentAction.View) {
				throw new InvalidOperationException("Cannot edit detail in the document which is in View mode.");
			}
			// Find looks the key up against the Detail table's primary key, which must be defined
			// for this call to work.
			DataRow detailRow = myDetailTable.Rows.Find(dtlKey);
			if (detailRow == null) {
				return null;
			}
			// Find can return a row already marked Deleted; such a row is refused rather than
			// wrapped.
			if (detailRow.RowState == DataRowState.Deleted) {
				throw new InvalidOperationException("Cannot edit a deleted detail record.");
			}
			return new BonusPointAdjustmentDetail(detailRow, this);
		}

		/// <summary>/// Delete a detail from this bonusPointAdjustment by detail index./// </summary>
		public bool DeleteDetail(int index) {
			if (myAction == BonusPointAdjustmentAction.View) {
				throw new InvalidOperationException("Cannot delete detail in the document which is in View mode.");
			}
            DataRow[] validDetailRows = GetValidDetailRows();
			if (index >= 0 && index < validDetailRows.Length) {
				// Delete on a row added since the last accept removes it outright. On a loaded row
				// it marks it Deleted, which Save detects through its Deleted select.
				validDetailRows[index].Delete();
				return true;
			}
			return false;
		}

		/// <summary>
		/// Delete a detail from this bonusPointAdjustment by providing detail record primary key.
		/// </summary>
		public bool DeleteDetail(Int64 dtlKey) {
			if (myAction == BonusPointAdjustmentAction.View) {
				throw new InvalidOperationException("Cannot delete detail in the document which is in View mode.");
			}
            DataRow detailRow = myDetailTable.Rows.Find(dtlKey);
			// A missing or already deleted row returns false, so deleting the same key twice does
			// not throw.
			if (detailRow == null || detailRow.RowState == DataRowState.Deleted) {
				return false;
			}
            detailRow.Delete();
			return true;
		}

		/// <summary>/// Clear all details from this bonusPointAdjustments./// </summary>
		public void ClearDetails() {
			if (myAction == BonusPointAdjustmentAction.View) {
                throw new Exception(CYDETOR.Localization.Localizer.GetString(BonusPointAdjustmentStringId.ErrorMessage_CannotEdit));
			}
            // The array is taken before any delete, so removing rows does not disturb the loop.
            foreach (DataRow r in GetValidDetailRows()) {
				r.Delete();
			}
		}
		private BonusPointAdjustmentDetail InternalAddDetail(int seq) {
			DataRow newRow = myDetailTable.NewRow();
			if (newRow.Table.Columns.Contains("Guid")) {
				newRow["Guid"] = Guid.NewGuid();
			}
			// DtlKey comes from a registry counter incremented once per detail, so every added or
			// imported line gets a new key.
			newRow["DtlKey"] = myCommand.DBReg.IncOne(new CYDETOR.TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey());
			newRow["DocKey"] = myRow["DocKey"];
			newRow["Seq"] = seq;
			// New lines default to PrintOut true. EndEdit runs before Rows.Add, which raises
			// RowChanged with Add, so the OnNewDetail script sees these values already in place.
			newRow["PrintOut"] = Convert.BooleanToText(true);
			newRow.EndEdit();
			myDetailTable.Rows.Add(newRow);
			return new BonusPointAdjustmentDetail(newRow, this);
		}

		private void myDetailTable_ColumnChanged(object sender, DataColumnChangeEventArgs e) {
			// Returns early while DisableColumnChanged is in effect, which mutes both the member
			// lookup and the script call.
			if (IsColumnChangedDisable()) { return; }
			if (String.Compare(e.Column.ColumnName, "MemberNo", true) == 0) {
				// A MemberNo change looks up Name in the Member table through a parameter; no
				// match leaves MemberName as it was. Writing MemberName raises this handler again
				// for that column, and that second pass only calls the script.
				object memberName = myCommand.myDBSetting.ExecuteScalar("SELECT Name FROM Member WHERE MemberNo = ?", e.Row["MemberNo"].ToString());
				if (memberName != null)
					e.Row["MemberName"] = memberName.ToString();
			}
			var args = new BonusPointAdjustmentDetailColumnChangedEventArgs(e.Column.ColumnName, this, e.Row);
			// The script method is found by name and argument type. Every detail column change
			// that passes the counter check reaches it, including changes made during import.
			myScriptObject.RunMethod("OnDetailColumnChanged", new Type[] { args.GetType() }, new object[] { args });
		}

		/// <summary>
		/// The deletion hooks run for every delete and do not consult the disable counter.
		/// </summary>
		private void myDetailTable_RowDeleting(object sender, System.Data.DataRowChangeEventArgs e) {
			var args = new BonusPointAdjustmentDetailDeletingEventArgs(this, e.Row);
			myScriptObject.RunMethod("OnDetailDeleting", new Type[] { args.GetType() }, new object[] { args });
		}

		private void myDetailTable_RowDeleted(object sender, System.Data.DataRowChangeEventArgs e) {
			var args = new BonusPointAdjustmentDetailDeletedEventArgs(this);
			myScriptObject.RunMethod("OnDetailDeleted", new Type[] { args.GetType() }, new object[] { args });
		}

		private void myMasterTable_ColumnChanged(object sender, DataColumnChangeEventArgs e) {
			if (IsColumnChangedDisable()) { return; }

			var args = new BonusPointAdjustmentMasterColumnChangedEventArgs(e.Column.ColumnName, this);
			myScriptObject.RunMethod("OnMasterColumnChanged", new Type[] { args.GetType() }, new object[] { args });
		}

		private void myDetailTable_RowChanged(object sender, System.Data.DataRowChangeEventArgs e) {
			// Only additions trigger OnNewDetail; other row actions such as Change or Commit are
			// ignored here.
			if (e.Action == DataRowAction.Add) {
				var args = new BonusPointAdjustmentNewDetailEventArgs(this, e.Row);
				myScriptObject.RunMethod("OnNewDetail", new Type[] { args.GetType() }, new object[] { args });
			}
		}

		/// <summary>
		/// Disable all custom event handler. Please remember to enable it after the explicitly change completed.
		/// </summary>
		public void DisableColumnChanged() {
			// A counter rather than a flag lets calls nest: two Disable calls need two Enable
			// calls before the handlers run again.
			myDisableColumnChangedCounter += 1;
		}

		/// <summary>
		/// Enable all custom event handler.
		/// </summary>
		public void EnableColumnChanged() {
            // The guard keeps the counter from going below zero, so an extra Enable cannot cancel
            // out a later Disable.
            if (myDisableColumnChangedCounter > 0) {
                myDisableColumnChangedCounter -= 1;
            }
		}
		/// <summary>
		/// Determine whether custom event handler is currently disable.
		/// </summary>
		/// <returns></returns>
		public bool IsColumnChangedDisable() {
			return (myDisableColumnChangedCounter > 0);
		}

    }
}
