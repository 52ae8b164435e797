/*
 * Holds one stock issue document in memory as a DataSet with three tables. The "Master" table has
 * a single header row, the "Detail" table holds the item lines, and the "SerialNoTrans" table
 * holds serial number counts per detail key. Save, Cancel, Edit, Delete, the import methods and
 * the detail add, edit and delete methods check the StockIssueAction state (View, Edit or New),
 * and persistence, deletion and key generation go through StockIssueCommand. Table handlers
 * attached in the constructor react to line edits: an item code sets location and cost, quantity
 * and cost changes recompute the line subtotal, and subtotal changes or deletions recompute the
 * header total, with script callbacks after each. The tables can be filled from XML, another
 * DataSet or tab-delimited text, and written out as XML or tab-delimited text.
 */
using System;
using System.Collections;
using System.Text;
using System.Data;
using System.Xml;
using CYDETOR.Data;
using System.IO;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.Misc;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;
using CYDETOR.Application;
using System.Globalization;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.SerialNumber2;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.UDF;
using Convert = CYDETOR.Data.Convert;


namespace CYDETOR.TelroNex.Stock.StockIssue
{
	/// <summary>
	/// Represents a Stock Issue Order.
	/// EnableAutoLoadItemDetail allow user to automatically load item detail, set to false by default
	/// </summary>
	public class StockIssue : CYDETOR.TelroNex.Document.IImportExport
    {
        /// <summary>
        /// Raised from the detail ColumnChanging handler when a saved line's ItemCode is about to
        /// change. Returning true deletes that line's serial number rows; returning false keeps the
        /// old item code.
        /// </summary>
        public event CYDETOR.TelroNex.Invoicing.ConfirmChangingItemCodeEventHandler ConfirmChangingItemCodeEvent;
        /// <summary>
        /// Raised by Save through CheckSerialNumberQuantityNotMatch with the table of lines whose
        /// serial counts differ from their quantities. Returning false aborts the save with
        /// AbortException.
        /// </summary>
        public event CYDETOR.TelroNex.Invoicing.ConfirmSerialNumberQuantityNotMatchEventHandler ConfirmSerialNumberQuantityNotMatchEvent;
        /// <summary>
        /// Raised with a line's DtlKey after a Qty or UOM change when that line's serial number
        /// count no longer equals its quantity converted to the base unit.
        /// </summary>
        public event CYDETOR.TelroNex.Invoicing.ShowSerialNumberEntryFormEventHandler ShowSerialNumberEntryFormEvent;
        /// <summary>
        /// Raised by the DocNoFormatName setter with the new name, before that name is stored.
        /// </summary>
        public event CYDETOR.TelroNex.Invoicing.SetDocNoFormatEventHandler SetDocNoFormatEvent;
        /// <summary>
        /// Backing value for DocNoFormatName; it starts empty.
        /// </summary>
        private string myDocNoFormatName = "";

        /// <summary>
        /// The dataset that contains all the data of the stock issue order.
        /// There are 2 tables in the dataset, the first one is master table and the second one is detail table.
        /// The table name of master table is "Master", and the table name of detail table is "Detail".
        /// Use this property only when you want to do complicated work that cannot be done by just calling the methods desribed here.
        /// </summary>
        internal DataSet myDataSet;
        /// <summary>
        /// Indicate the state of the current stock issue order.
        /// </summary>
        private StockIssueAction myAction;
        /// <summary>
        /// This represents the current master row inside DataSet
        /// </summary>
        private DataRow myRow;
        /// <summary>
        /// This stock issue order is belong to a StockIssueCommand.
        /// </summary>
        private StockIssueCommand myCommand;
        /// <summary>
        /// Master table of this stock issue order
        /// </summary>
        private DataTable myMasterTable;
        /// <summary>
        /// Detail table of this stock issue order
        /// </summary>
        private DataTable myDetailTable;
        /// <summary>
        /// Serial number rows keyed by DtlKey. GetSerialNumberCount sums their Count column, and a
        /// confirmed item code change deletes a line's rows.
        /// </summary>
        private DataTable mySerialNoTable;
        /// <summary>
        /// Read by the detail ItemCode handler: when true, Description, FurtherDescription and UOM
        /// are copied from the item record.
        /// </summary>
        private bool myEnableAutoLoadItemDetail = false;

        /// <summary>
        /// Nesting depth of DisableColumnChanged calls; the master ColumnChanged handler skips its
        /// script callback while this is above zero.
        /// </summary>
        private int myDisableColumnChangedCounter = 0;

        /// <summary>
        /// Runs the OnMasterColumnChanged, OnDetailColumnChanged, OnNewDetail, OnDetailDeleting and
        /// OnDetailDeleted script methods from the table event handlers.
        /// </summary>
        internal CYDETOR.TelroNex.Scripting.ScriptObject myScriptObject;
        /// <summary>
        /// Held for the caller; nothing in this class reads it.
        /// </summary>
        private object myUserData = null;

        /// <summary>
        /// When true, Save keeps the existing LastModified and LastModifiedUserID of an edited
        /// document; a document in New state is still stamped.
        /// </summary>
        private bool myKeepLastModifiedInfo = false;

        /// <summary>
        /// Supplies the rounding and formatting for quantity, cost and currency used by subtotals,
        /// imports and exports.
        /// </summary>
        protected CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;
        /// <summary>
        /// Provides the login check for Save, the login user ID for stamping, and the default
        /// project, department and main location for new lines.
        /// </summary>
        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;

        /// <summary>
        /// Create an instance of stock issue order.
        /// </summary>
        /// <param name="command">StockIssueCommand object that contains current database connection information.</param>
        /// <param name="action">The initial state of the stock issue order.</param>
        internal StockIssue(StockIssueCommand command, DataSet aDataSet, StockIssueAction action)
        {
            myCommand = command;
            myDataSet = aDataSet;
            myAction = action;
			
			// The script object is created under the "ISS" key, the same key used to look up the
			// master UDF columns.
			myScriptObject = CYDETOR.TelroNex.Scripting.ScriptManager.CreateObject(command.DBSetting, "ISS");
			
            // The tables are found by fixed names. myRow is the first master row, so the DataSet
            // must arrive with at least one master row or Rows[0] throws.
            myMasterTable = myDataSet.Tables["Master"];
            myDetailTable = myDataSet.Tables["Detail"];
            mySerialNoTable = myDataSet.Tables["SerialNoTrans"];
            myRow = myMasterTable.Rows[0];
            // These six handlers drive recalculation and script callbacks. PrepareForDispose
            // removes the same six, while BeginLoadDetailData and EndLoadDetailData remove and
            // restore only the detail ColumnChanged one.
            myMasterTable.ColumnChanged += new DataColumnChangeEventHandler(myMasterTable_ColumnChanged);
            myDetailTable.RowChanged += new DataRowChangeEventHandler(myDetailTable_RowChanged);
            myDetailTable.ColumnChanged += new DataColumnChangeEventHandler(myDetailTable_ColumnChanged);
            myDetailTable.RowDeleting += new DataRowChangeEventHandler(myDetailTable_RowDeleting);
            myDetailTable.RowDeleted += new DataRowChangeEventHandler(myDetailTable_RowDeleted);
            myDetailTable.ColumnChanging += new DataColumnChangeEventHandler(myDetailTable_ColumnChanging);

            // Both objects are obtained through GetOrCreate for the command's DBSetting.
            myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(command.DBSetting);
            myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(command.DBSetting);
        }

        /// <summary>
        /// Check if the field can be included in StockIssue.CopyDocumentFromAnotherStockIssue API.
        /// </summary>
        /// <param name="columnName"></param>
        /// <returns></returns>
        public static bool CanCopyMasterField(string columnName)
        {
            // Names are compared case-insensitively, so "docno" and "DocNo" both return false. The
            // refused fields are the key, number, date, computed Total, print count, cancelled
            // flag, audit stamps, sync flag and Guid. ImportFromDataSet skips them when copying a
            // master row, so an imported header keeps this document's identity and history.
            foreach (string fieldName in new string[] {
                "DocKey",
                "DocNo",
                "DocDate",
                "Total",
                "PrintCount",
                "Cancelled",
                "LastModified",
                "LastModifiedUserID",
                "CreatedTimeStamp",
                "CreatedUserID",
                "LastUpdate",
                "CanSync",
                "Guid"
            })
            {
                if (string.Compare(fieldName, columnName, true) == 0)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Check if the field can be included in StockIssue.CopyDocumentFromAnotherStockIssue API.
        /// </summary>
        /// <param name="columnName"></param>
        /// <returns></returns>
        public static bool CanCopyDetailField(string columnName)
        {
            // Case-insensitive like CanCopyMasterField. DtlKey, DocKey, Seq and Guid are refused,
            // so each imported line keeps the key, parent link, position and Guid that AddDetail
            // gave it.
            foreach (string fieldName in new string[] {
                "DtlKey",
                "DocKey",
                "Seq",
                "Guid"
            })
            {
                if (string.Compare(fieldName, columnName, true) == 0)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Anything you want.
		/// You can place anything you prefer and use it again later.
        /// </summary>
        public object UserData
        {
            get { return myUserData; }
            set { myUserData = value; }
        }

        /// <summary>
        /// Use for accessing scripts in the script file and options in the script.options file.
        /// </summary>
        public CYDETOR.TelroNex.Scripting.ScriptObject ScriptObject
        {
            get { return myScriptObject; }
        }

        public string DocNoFormatName
        {
            get
            {
                return myDocNoFormatName;
            }
            set
            {
                // The event runs before the field changes, so a handler that reads DocNoFormatName
                // still sees the previous name.
                if (SetDocNoFormatEvent != null)
                {
                    SetDocNoFormatEvent(value);
                }

                myDocNoFormatName = value;
            }
        }

        /// <summary>
        /// EnableAutoLoadItemDetail allow user to automatically load item detail, set to false by default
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

        public StockIssueCommand Command
        {
            get { return myCommand; }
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
            get { return myMasterTable; }
        }

        public DataTable DataTableDetail
        {
            get { return myDetailTable; }
        }

        public DataSet StockIssueDataSet
        {
            get { return myDataSet; }
        }

        public int DetailCount
        {
            // Counts only current rows, so lines marked Deleted are excluded; this matches the
            // index range accepted by EditDetail(int) and DeleteDetail(int).
            get { return GetValidDetailRows().Length; }
        }

        /// <summary>
        /// Get the total count of the serial no records associated with a particular detail record
		/// The detail record is identified by its DtlKey value. The method calculates the total by summing up the values in the Count field of all the serial no records associated with the detail record
        /// </summary>
        /// <param name="dtlKey"></param>
        /// <returns></returns>
        public long GetSerialNumberCount(long dtlKey)
        {
            long cnt = 0;
            // The filter is built from the numeric key. For two serial rows with Count 3 and 2 the
            // result is 5; a key with no rows gives 0.
            foreach (DataRow row in mySerialNoTable.Select("DtlKey = " + dtlKey.ToString()))
            {
                cnt += CYDETOR.Data.Convert.ToInt64(row["Count"]);
            }
            return cnt;
        }

        /// <summary>
        /// Indicate the state of the current stock issue order.
        /// </summary>
        public StockIssueAction Action
        {
            get { return myAction; }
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

        public void SaveToTempDocument(string saveReason)
        {
            // Hands the whole document and the reason text to
            // StockIssueCommand.SaveToTempDocument; no state change or validation happens here.
            myCommand.SaveToTempDocument(this, saveReason);
        }

        /// <summary>
        /// Kept for older callers; userID is discarded, and Save() stamps the login user instead.
        /// </summary>
        [Obsolete("The userID parameter will be ignored.")]
        public void Save(string userID)
        {
            Save();
        }

        /// <summary>
        /// Save the stock issue order.
        /// </summary>
        public void Save()
        {
            // Checks run in this order, and any one can throw before anything is written:
            // read-only state, login, transaction count licence, fiscal-year check of DocDate,
            // then the serial number confirmation.
            if (myAction == StockIssueAction.View)
                throw new Exception("Cannot save read-only Stock Issue.");

            myUserAuthentication.CheckHasLogined();
            CYDETOR.TelroNex.LicenseControl.TransactionControl.CheckTransactionCount(myCommand.DBSetting);
            myCommand.myFiscalYear.CheckTransactionDate((DateTime)DocDate, "StockIssue", myCommand.DBSetting);
            CheckSerialNumberQuantityNotMatch();

            // The document counts as modified if the master row, any current line or any deleted
            // line has a pending change. Only then are stamps written and data sent to the
            // command.
            bool isModified = myRow.RowState != DataRowState.Unchanged;
            foreach (DataRow detailRow in GetValidDetailRows())
            {
                if (!isModified && detailRow.RowState != DataRowState.Unchanged)
                    isModified = true;

                // Lines with an empty ItemCode are not validated. Item lines need a Location and a
                // Qty above zero, so a Qty of 0 also raises NotAllowNegativeQuantityException.
                if (detailRow["ItemCode"].ToString().Length > 0)
                {
                    if (detailRow["Location"] == DBNull.Value)
                        throw new NullLocationException();
                    if (Convert.ToDecimal(detailRow["Qty"]) <= 0)
                        throw new NotAllowNegativeQuantityException();
                }
            }

            // Deleted rows are invisible to GetValidDetailRows, so a save that only removes lines
            // is detected here.
            if (!isModified && myDetailTable.Select("", "Seq", DataViewRowState.Deleted).Length != 0)
                isModified = true;

            if (isModified)
            {
                // A document in New state is always stamped, even with KeepLastModifiedInfo set.
                // The time comes from the database server, not the local clock.
                if (!myKeepLastModifiedInfo || myAction == StockIssueAction.New)
                {
                    myRow["LastModifiedUserID"] = myUserAuthentication.LoginUserID;
                    myRow["LastModified"] = myCommand.DBSetting.GetServerTime();
                }

                // Creation fields are filled once. When CreatedTimeStamp reads as
                // DateTime.MinValue or CreatedUserID is empty, they take the LastModified values,
                // which were just stamped unless KeepLastModifiedInfo kept the older ones.
                if (Convert.ToDateTime(myRow["CreatedTimeStamp"]) == DateTime.MinValue)
                    myRow["CreatedTimeStamp"] = myRow["LastModified"];
                if (myRow["CreatedUserID"].ToString().Length == 0)
                    myRow["CreatedUserID"] = myRow["LastModifiedUserID"];

                // LastUpdate rises by one for each save that has changes; for example, 4 becomes
                // 5.
                myRow["LastUpdate"] = Convert.ToInt32(myRow["LastUpdate"]) + 1;
                // EndEdit commits any open edit on the master row before SaveData reads the
                // DataSet.
                myRow.EndEdit();
                myCommand.SaveData(this);
            }

            // The document returns to View even when nothing was modified and nothing was sent to
            // SaveData.
            myAction = StockIssueAction.View;
        }

        private void CheckSerialNumberQuantityNotMatch()
        {
            // A null table means the helper found no mismatch. With no handler attached, the save
            // continues despite a mismatch. A handler answering false throws AbortException, which
            // stops Save before any stamp is written.
            DataTable notMatchTable = SerialNumberHelper.GetSerialNumberNotMatchTable(myCommand.DBSetting, myDetailTable, mySerialNoTable);
            if (notMatchTable != null && ConfirmSerialNumberQuantityNotMatchEvent != null &&
                !ConfirmSerialNumberQuantityNotMatchEvent(myCommand.DBSetting, notMatchTable))
            {
                throw new AbortException();
            }
        }

        /// <summary>
        /// Discard all changes of the stock issue order.
        /// </summary>
        public void Cancel()
        {
            if (myAction == StockIssueAction.View)
                throw new Exception("Cannot cancel read-only Stock Issue.");

            // RejectChanges rolls every table of the DataSet back to its last accepted state,
            // including detail and serial number rows.
            myDataSet.RejectChanges();
            myAction = StockIssueAction.View;
        }

        /// <summary>
        /// Switch the stock issue order to edit mode.
        /// </summary>
        public void Edit()
        {
            if (myAction == StockIssueAction.View)
            {
                // The fiscal-year check runs before the state changes, so a failing date check
                // leaves the document in View.
                myCommand.myFiscalYear.CheckTransactionDate((DateTime)DocDate, "StockIssue", myCommand.DBSetting);
                myAction = StockIssueAction.Edit;
            }
            else
                throw new InvalidOperationException("Cannot edit the document which is in Edit/New mode.");
        }

        /// <summary>
        /// Delete the stock issue order.
        /// </summary>
        public void Delete()
        {
            // Deletion is delegated by DocKey and refused while edits are pending; this object's
            // own tables and state are left unchanged.
            if (myAction == StockIssueAction.View)
                myCommand.Delete(DocKey);
            else
                throw new InvalidOperationException("Cannot delete the document which is in Edit/New mode.");
        }

        /// <summary>
        /// Void the stock issue order.
        /// </summary>
        public void CancelDocument(string userID)
        {
            // Edit, the flag write and Save run in sequence. If Edit fails, nothing changes. If
            // Save throws, only the master row's changes are rejected, and the state is forced
            // back to View before the exception is rethrown. userID goes to the obsolete Save
            // overload and is ignored.
            if (myAction == StockIssueAction.View)
            {
                Edit();
                myRow["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(true);
                try
                {
                    Save(userID);
                }
                catch
                {
                    myAction = StockIssueAction.View;
                    myRow.RejectChanges();
                    throw;
                }
            }
            else
                throw new InvalidOperationException("Cannot void the document which is in Edit/New mode.");
        }

        /// <summary>
        /// Un-void the stock issue order.
        /// </summary>
        public void UncancelDocument(string userID)
        {
            // Mirrors CancelDocument with the flag set to false; a failed save restores the master
            // row and the View state, then rethrows.
            if (myAction == StockIssueAction.View)
            {
                Edit();
                myRow["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(false);
                try
                {
                    Save(userID);
                }
                catch
                {
                    myAction = StockIssueAction.View;
                    myRow.RejectChanges();
                    throw;
                }
            }
            else
                throw new InvalidOperationException("Cannot un-void the document which is in Edit/New mode.");
        }

        #region IImportExport Members

        /// <summary>
        /// Write all the data of stock issue order to string as Xml format.
        /// </summary>
        /// <returns>A Xml format string represents stock issue order data.</returns>
        public string ExportAsXml()
        {
            StringWriter streamWriter = new StringWriter();
            // The schema is written with the data so that ImportFromXml can rebuild the column
            // types when reading it back.
            myDataSet.WriteXml(streamWriter, XmlWriteMode.WriteSchema);
            return streamWriter.ToString();
        }

        public void ImportFromXml(string xmlString, bool wholeDocument)
        {
            DataSet newDataSet = new DataSet();
            StringReader reader = new StringReader(xmlString);
            XmlReaderSettings settings = new XmlReaderSettings();
            // DTDs are refused and no resolver is set, so the reader never loads external entities
            // or documents named in the XML.
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            using (XmlReader xmlReader = XmlReader.Create(reader, settings))
            {
                // XmlReadMode.Auto uses an inline schema when one is present, as written by
                // ExportAsXml, and infers one otherwise.
                newDataSet.ReadXml(xmlReader, XmlReadMode.Auto);
            }

            ImportFromDataSet(newDataSet, wholeDocument);
        }

        #endregion

        public void ImportFromDataSet(DataSet newDataSet, bool wholeDocument)
        {
            // Only a source whose first table is named "Master" is used; anything else returns
            // silently with nothing changed. Master fields come from the first source row when
            // wholeDocument is true. Lines from the second table are always appended, and existing
            // lines are kept.
            if (myAction == StockIssueAction.View)
                throw new Exception("Cannot import into read-only Stock Issue.");

            if ((newDataSet.Tables.Count > 0) && (newDataSet.Tables[0].TableName == "Master"))
            {
                if (wholeDocument)
                {
                    myMasterTable.BeginLoadData();
                    try
                    {
                        DataTable masterTable = newDataSet.Tables[0];
                        if (masterTable.Rows.Count > 0)
                        {
                            DataRow newRow = masterTable.Rows[0];
                            foreach (DataColumn column in masterTable.Columns)
                            {
                                // Only columns that pass CanCopyMasterField and also exist here
                                // are copied, matched by name; extra source columns are ignored,
                                // and absent ones keep their current value.
                                if (CanCopyMasterField(column.ColumnName))
                                {
                                    int index = myMasterTable.Columns.IndexOf(column.ColumnName);
                                    if (index >= 0)
                                    {
                                        myRow[index] = newRow[column];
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
                    DataTable newDetailTable = newDataSet.Tables[1];
                    // Lines are appended in Seq order when the source has a Seq column; otherwise
                    // they follow the view's default order.
                    DataView sortedNewDetailTable = new DataView(newDetailTable);
                    if (newDetailTable.Columns.IndexOf("Seq") >= 0)
                        sortedNewDetailTable.Sort = "Seq";
                    myDetailTable.BeginLoadData();
                    try
                    {
                        // A source line gets a new detail only when its first copyable column that
                        // exists here is reached, so a source line with no such column adds
                        // nothing.
                        for (int iRow = 0; iRow < sortedNewDetailTable.Count; iRow++)
                        {
                            DataRowView newDetailRow = sortedNewDetailTable[iRow];
                            DataRow detailRow = null;
                            foreach (DataColumn newColumn in newDetailTable.Columns)
                            {
                                if (CanCopyDetailField(newColumn.ColumnName))
                                {
                                    // When Location is reached, UOM and Qty are written first.
                                    // Setting Location runs UpdateUnitCost, which reads Qty and
                                    // UOM, so the cost uses the imported values whatever the
                                    // source column order.
                                    if (newColumn.ColumnName == "Location" && detailRow != null)
                                    {
                                        if (newDetailRow.DataView.Table.Columns.Contains("UOM"))
                                        {
                                            detailRow["UOM"] = newDetailRow["UOM"];
                                        }
                                        detailRow["Qty"] = newDetailRow["Qty"];
                                    }

                                    int index = myDetailTable.Columns.IndexOf(newColumn.ColumnName);
                                    if (index >= 0)
                                    {
                                        if (detailRow == null) // Create new detail row
                                        {
                                            // AddDetail assigns DtlKey, DocKey, Seq and defaults,
                                            // and throws in View mode.
                                            detailRow = AddDetail().Row;
                                        }

                                        // Each write goes through the detail ColumnChanged
                                        // handler, so an ItemCode cell sets Location and cost
                                        // before later columns overwrite them.
                                        detailRow[index] = newDetailRow[newColumn.ColumnName];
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

        public bool ImportFromTabDelimitedText(string tabText, bool wholeDocument)
        {
            // The text is a grid of tab-separated cells. Header lines hold a field name in the
            // first cell and its value in the second. The first row whose first cell is "ItemCode"
            // (any case) is the column header for the detail lines that follow, up to the end.
            // Fewer than two columns returns false at once; otherwise the result is true when at
            // least one cell was applied.
            DataTable tempTable = CYDETOR.Misc.StringHelper.TabDelimittedTextToDataTable(tabText);
            if (tempTable.Columns.Count < 2)
                return false;
            bool hadApply = false;
            DataTable realMasterTable = myDataSet.Tables["Master"];
            DataTable realDetailTable = myDataSet.Tables["Detail"];
            DataRow masterRow = realMasterTable.Rows[0];

            for (int i = 0; i < tempTable.Rows.Count; i++)
            {
                DataRow row = tempTable.Rows[i];

                if (wholeDocument)
                {
                    // Each row up to the detail header is offered to the master. With
                    // wholeDocument false, header lines are passed over and only details are
                    // imported.
                    hadApply = ImportToMasterTable(hadApply, masterRow, row, i);
                }

                if (string.Compare(row[0].ToString(), "ItemCode", true, CultureInfo.InvariantCulture) == 0)
                {
                    DataRow columnRow = row;
                    // start detail
                    for (int j = i + 1; j < tempTable.Rows.Count; j++)
                    {
                        // Every row after the header becomes a detail line, and the outer loop
                        // stops afterwards, so no master line can follow the details.
                        hadApply = ImportToDetailTable(tempTable, hadApply, j, columnRow);
                    }
                    break;
                }
            }
            return hadApply;
        }

        private bool ImportToMasterTable(bool hadApply, DataRow masterRow, DataRow row, int currentRowIndex)
        {
            // A row with an empty value cell is skipped. hadApply is passed through and only ever
            // set, never cleared, so the caller keeps true once any row applied.
            if (row[1].ToString().Length > 0)
            {
               
                // These are the fixed master text fields; UDF fields of the "ISS" set are added
                // below to the bucket matching their type.
                Hashtable tableText = new Hashtable();
                tableText.Add("docno", null);
                tableText.Add("description", null);
                tableText.Add("refdocno", null);
                tableText.Add("remark1", null);
                tableText.Add("remark2", null);
                tableText.Add("remark3", null);
                tableText.Add("remark4", null);

               
                Hashtable tableDate = new Hashtable();
               
                Hashtable tableDecimal = new Hashtable();
               
                Hashtable tableInt = new Hashtable();
               
                Hashtable tableBoolean = new Hashtable();

                // Acquire UDF Fields
                foreach (UDFColumn udf in new UDFUtil(myCommand.myDBSetting).GetUDF("ISS"))
                {
                    if (udf.Type == UDFType.Boolean)
                        tableBoolean.Add(udf.FieldName.ToLowerInvariant(), null);
                    else if (udf.Type == UDFType.Date)
                        tableDate.Add(udf.FieldName.ToLowerInvariant(), null);
                    else if (udf.Type == UDFType.Decimal)
                        tableDecimal.Add(udf.FieldName.ToLowerInvariant(), null);
                    else if (udf.Type == UDFType.Decimal)
                        tableInt.Add(udf.FieldName.ToLowerInvariant(), null);
                    else if (udf.Type == UDFType.Memo ||
                        udf.Type == UDFType.Text)
                        tableText.Add(udf.FieldName.ToLowerInvariant(), null);
                    else if (udf.Type == UDFType.Text)
                        tableText.Add(udf.FieldName.ToLowerInvariant(), null);
                }

                bool handled = false;
                // The key cell is lowercased, and "date", the label ExportAsTabDelimiterText
                // writes, is mapped to the docdate column.
                string columnNameString = row[0].ToString().ToLowerInvariant();
                if (columnNameString == "date")
                    columnNameString = "docdate";

                // A key with no matching master column, or whose column is in no bucket and is not
                // docdate, is ignored and does not set hadApply.
                if (masterRow.Table.Columns.Contains(columnNameString))
                {
                    if (tableText.ContainsKey(columnNameString))
                    {
                        // process string
                        int maxLength = masterRow.Table.Columns[columnNameString].MaxLength;
                        // Text longer than the column's MaxLength is cut, so with MaxLength 10 a
                        // 14-character value keeps its first 10 characters. A MaxLength of -1
                        // means no limit, and the value is stored whole.
                        if (maxLength > 0 && row[1].ToString().Length > maxLength)
                        {
                            masterRow[columnNameString] = row[1].ToString().Substring(0, maxLength);
                        }
                        else
                            masterRow[columnNameString] = row[1].ToString();
                        handled = true;
                    }
                    else if (tableDate.ContainsKey(columnNameString))
                    {
                        // process date
                        try
                        {
                            // ConvertToDateTimeFormat returns DBNull instead of throwing, so an
                            // unreadable date stores null; the AppException covers a failed
                            // assignment.
                            masterRow[columnNameString] = ConvertToDateTimeFormat(row[1].ToString());
                        }
                        catch
                        {
                            throw new CYDETOR.Application.AppException(
                                CYDETOR.Localization.Localizer.GetString(StockIssueStringId.ErrorMessage_InvalidDateFormat,
                            columnNameString, currentRowIndex));
                        }
                        handled = true;
                    }
                    else if (tableDecimal.ContainsKey(columnNameString))
                    {
                        // process decimal
                        try
                        {
                            masterRow[columnNameString] = CYDETOR.Data.Convert.ToDecimal(row[1]);
                        }
                        catch
                        {
                            throw new CYDETOR.Application.AppException(
                                CYDETOR.Localization.Localizer.GetString(StockIssueStringId.ErrorMessage_InvalidNumberFormat,
                            columnNameString, currentRowIndex));
                        }
                        handled = true;
                    }
                    else if (tableInt.ContainsKey(columnNameString))
                    {
                        // process int
                        try
                        {
                            masterRow[columnNameString] = CYDETOR.Data.Convert.ToInt32(row[1]);
                        }
                        catch
                        {
                            throw new CYDETOR.Application.AppException(
                                CYDETOR.Localization.Localizer.GetString(StockIssueStringId.ErrorMessage_InvalidNumberFormat,
                            columnNameString, currentRowIndex));
                        }
                        handled = true;
                    }
                    else if (tableBoolean.ContainsKey(columnNameString))
                    {
                        // Any text is read as a boolean and stored back in the column's text form.
                        masterRow[columnNameString] = CYDETOR.Data.Convert.BooleanToText(CYDETOR.Data.Convert.TextToBoolean(row[1]));
                        handled = true;
                    }
                    else if (columnNameString == "docdate")
                    {
                        try
                        {
                            // An unreadable DocDate yields DBNull and leaves the existing date in
                            // place, yet the row still counts as applied. A readable one goes
                            // through the DocDate setter, which drops the time part.
                            object documentDate = ConvertToDateTimeFormat(row[1].ToString());
                            if (documentDate != DBNull.Value)
                            {
                                DocDate = (DBDateTime)(DateTime)documentDate;
                            }
                        }
                        catch
                        {
                            throw new CYDETOR.Application.AppException(
                                CYDETOR.Localization.Localizer.GetString(StockIssueStringId.ErrorMessage_InvalidDateFormat,
                                "Date", currentRowIndex));
                        }
                        handled = true;
                    }
                }

                if (handled)
                    hadApply = true;
            }
            return hadApply;
        }

        private bool ImportToDetailTable(DataTable tempTable, bool hadApply, int currentRowIndex, DataRow columnRow)
        {
            // Add detail row
            StockIssueDetail detail = AddDetail();
            // A detail line is added before any cell is read, so a data row whose cells are all
            // empty or unrecognised still leaves an empty line behind.
            DataRow newRow = detail.Row;
            if (detail != null)
            {
                DataRow row = tempTable.Rows[currentRowIndex];

               
                // Built-in text fields are truncated to MaxLength, FurtherDescription becomes rich
                // text, and PrintOut is a boolean. UDFs of the "ISSDTL" set join buckets by type,
                // and the first matching branch decides the bucket.
                Hashtable tableText = new Hashtable();
                tableText.Add("itemcode", null);
                tableText.Add("description", null);
                tableText.Add("uom", null);
                tableText.Add("batchno", null);
                tableText.Add("location", null);

                tableText.Add("projno", null);
                tableText.Add("deptno", null);

               
                Hashtable tableStringWithoutZeros = new Hashtable();
                tableStringWithoutZeros.Add("furtherdescription", null);

               
                Hashtable tableBoolean = new Hashtable();
                tableBoolean.Add("printout", null);

               
                Hashtable tableDate = new Hashtable();

                Hashtable tableValueList = new Hashtable();
               
                Hashtable tableDecimal = new Hashtable();
               
                Hashtable tableInt = new Hashtable();

                // Acquire UDF Fields
                foreach (UDFColumn udf in new UDFUtil(myCommand.myDBSetting).GetUDF("ISSDTL"))
                {
                    if (udf.Type == UDFType.Boolean)
                        tableBoolean.Add(udf.FieldName.ToLowerInvariant(), null);
                    else if (udf.Type == UDFType.Date)
                        tableDate.Add(udf.FieldName.ToLowerInvariant(), null);
                    else if (udf.Type == UDFType.Text)
                        tableValueList.Add(udf.FieldName.ToLowerInvariant(), null);
                    else if (udf.Type == UDFType.Text)
                        tableStringWithoutZeros.Add(udf.FieldName.ToLowerInvariant(), null);
                    else if (udf.Type == UDFType.Text ||
                        udf.Type == UDFType.Memo ||
                        udf.Type == UDFType.Text)
                        tableText.Add(udf.FieldName.ToLowerInvariant(), null);
                    else if (udf.Type == UDFType.Decimal)
                        tableDecimal.Add(udf.FieldName.ToLowerInvariant(), null);
                    else if (udf.Type == UDFType.Decimal)
                        tableInt.Add(udf.FieldName.ToLowerInvariant(), null);
                }

                // Cells are read in file column order; each non-empty cell is stored under the
                // lowercased header name in the same position.
                foreach (DataColumn column in tempTable.Columns)
                {
                    if (row[column].ToString().Length > 0)
                    {

                        bool handled = false;
                        string columnNameString = columnRow[column].ToString().ToLowerInvariant();

                        // Names not in the detail table, or in no bucket and not qty, unitcost or
                        // subtotal, are skipped.
                        if (newRow.Table.Columns.Contains(columnNameString))
                        {
                            if (tableText.ContainsKey(columnNameString))
                            {
                                int maxLength = newRow.Table.Columns[columnNameString].MaxLength;
                                if (maxLength > 0 && row[column].ToString().Length > maxLength)
                                {
                                    newRow[columnNameString] = row[column].ToString().Substring(0, maxLength);
                                }
                                else
                                    newRow[columnNameString] = row[column].ToString();
                                handled = true;
                            }
                            else if (tableValueList.ContainsKey(columnNameString))
                            {
                                // Stored as the raw text, without truncation.
                                newRow[columnNameString] = row[column].ToString();
                                handled = true;
                            }
                            else if (tableStringWithoutZeros.ContainsKey(columnNameString))
                            {
                                // Plain text is wrapped as Arial rich text before it is stored.
                                newRow[columnNameString] = CYDETOR.Misc.Rtf.ToArialRichText(row[column].ToString());
                                handled = true;
                            }
                            else if (tableDate.ContainsKey(columnNameString))
                            {
                                // process date
                                try
                                {
                                    // Unreadable dates become DBNull, as on the master side.
                                    newRow[columnNameString] = ConvertToDateTimeFormat(row[column].ToString());
                                }
                                catch
                                {
                                    throw new CYDETOR.Application.AppException(
                                        CYDETOR.Localization.Localizer.GetString(StockIssueStringId.ErrorMessage_InvalidDateFormat,
                                    columnNameString, currentRowIndex));
                                }
                                handled = true;
                            }
                            else if (tableBoolean.ContainsKey(columnNameString))
                            {
                                // process bool
                                newRow[columnNameString] = CYDETOR.Data.Convert.BooleanToText(CYDETOR.Data.Convert.TextToBoolean(row[column]));
                                handled = true;
                            }
                            else if (tableDecimal.ContainsKey(columnNameString))
                            {
                                // process decimal
                                try
                                {
                                    newRow[columnNameString] = CYDETOR.Data.Convert.ToDecimal(
                                        row[column]);
                                    handled = true;
                                }
                                catch
                                {
                                    throw new CYDETOR.Application.AppException(
                                        CYDETOR.Localization.Localizer.GetString(StockIssueStringId.ErrorMessage_InvalidNumberFormat,
                                    columnNameString, currentRowIndex));
                                }

                            }
                            else if (tableInt.ContainsKey(columnNameString))
                            {
                                // process int
                                try
                                {
                                    newRow[columnNameString] = CYDETOR.Data.Convert.ToInt32(
                                        row[column]);
                                    handled = true;
                                }
                                catch
                                {
                                    throw new CYDETOR.Application.AppException(
                                        CYDETOR.Localization.Localizer.GetString(StockIssueStringId.ErrorMessage_InvalidNumberFormat,
                                    columnNameString, currentRowIndex));
                                }

                            }
                            else if (columnNameString == "qty")
                            {
                                // process qty with rounding
                                try
                                {
                                    // Qty is rounded with RoundQuantity. Writing it runs the
                                    // detail handler, which re-costs the line and recomputes
                                    // SubTotal, so a UnitCost or SubTotal cell further right
                                    // overrides those results.
                                    newRow[columnNameString] = myDecimalSetting.RoundQuantity(
                                        CYDETOR.Data.Convert.ToDecimal(row[column]));
                                    handled = true;
                                }
                                catch
                                {
                                    throw new CYDETOR.Application.AppException(
                                        CYDETOR.Localization.Localizer.GetString(StockIssueStringId.ErrorMessage_InvalidNumberFormat,
                                    columnNameString, currentRowIndex));
                                }

                            }
                            else if (columnNameString == "unitcost")
                            {
                                // process unit cost with rounding
                                try
                                {
                                    // UnitCost is rounded with RoundCost; writing it recomputes
                                    // SubTotal through CalcSubTotal.
                                    newRow[columnNameString] = myDecimalSetting.RoundCost(
                                        CYDETOR.Data.Convert.ToDecimal(row[column]));
                                    handled = true;
                                }
                                catch
                                {
                                    throw new CYDETOR.Application.AppException(
                                        CYDETOR.Localization.Localizer.GetString(StockIssueStringId.ErrorMessage_InvalidNumberFormat,
                                    columnNameString, currentRowIndex));
                                }

                            }
                            else if (columnNameString == "subtotal")
                            {
                                // process subtotal with rounding
                                try
                                {
                                    // SubTotal is rounded as currency and written directly; the
                                    // handler then refreshes the master Total.
                                    newRow["Subtotal"] = myDecimalSetting.RoundCurrency(
                                        CYDETOR.Data.Convert.ToDecimal(row[column]));
                                    handled = true;
                                }
                                catch
                                {
                                    throw new CYDETOR.Application.AppException(
                                        CYDETOR.Localization.Localizer.GetString(StockIssueStringId.ErrorMessage_InvalidNumberFormat,
                                    "SubTotal", currentRowIndex));
                                }

                            }
                        }

                        if (handled)
                            hadApply = true;
                    }
                }
            }
            return hadApply;
        }

        private object ConvertToDateTimeFormat(string dateTimeString)
        {
            // The text is parsed first with the short date pattern from GeneralSetting, then with
            // MM/dd/yyyy, and DBNull is returned if both fail, so bad input never throws from
            // here.
            DateTimeFormatInfo dateTimeFormatInfo = new DateTimeFormatInfo();
            dateTimeFormatInfo.ShortDatePattern = myCommand.GeneralSetting.ShortDateFormat;
            try
            {
                return System.Convert.ToDateTime(dateTimeString, dateTimeFormatInfo);
            }
            catch
            {
                // Fall back to MM/dd/yyyy format.
                try
                {
                    dateTimeFormatInfo.ShortDatePattern = "MM/dd/yyyy";
                    return System.Convert.ToDateTime(dateTimeString, dateTimeFormatInfo);
                }
                catch
                {
                    return DBNull.Value;
                }
            }
        }

        public string ExportAsTabDelimiterText()
        {
            // The output has a title line of the OEM product name and "Stock Issue", a blank line,
            // and one label-tab-value line per master field. A detail header line follows, then
            // one line per current detail in Seq order. The "Date" label and the "ItemCode" header
            // match what ImportFromTabDelimitedText looks for, so the output can be read back.
            string documentName = "Stock Issue";
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendLine(string.Format("{0} {1}", CYDETOR.Application.OEM.GetCurrentOEM().ProductName, documentName));
            stringBuilder.AppendLine();
            DataTable masterTable = myDataSet.Tables["Master"];
            DataTable detailTable = myDataSet.Tables["Detail"];
            DataRow masterRow = masterTable.Rows[0];

            // Master Section
            stringBuilder.AppendLine("DocNo\t" + DocNo.ToString());
            // DocDate is written through GeneralSetting.FormatDate. The built-in text fields are
            // written unquoted, unlike text UDFs and detail text.
            stringBuilder.AppendLine("Date\t" + myCommand.GeneralSetting.FormatDate((DateTime)DocDate));
            stringBuilder.AppendLine("Description\t" + Description.ToString());
            stringBuilder.AppendLine("RefDocNo\t" + RefDocNo.ToString());
            stringBuilder.AppendLine("Remark1\t" + Remark1.ToString());
            stringBuilder.AppendLine("Remark2\t" + Remark2.ToString());
            stringBuilder.AppendLine("Remark3\t" + Remark3.ToString());
            stringBuilder.AppendLine("Remark4\t" + Remark4.ToString());

            foreach (UDFColumn udf in new UDFUtil(myCommand.myDBSetting).GetUDF("ISS"))
            {
                // A master UDF is written only if its column exists. Text and memo values are
                // quoted with AddDoubleQuoteString, booleans appear as True or False, and a null
                // date is written as an empty value.
                if (masterTable.Columns.Contains(udf.FieldName))
                {
                    if (udf.Type == UDFType.Text ||
                        udf.Type == UDFType.Memo ||
                        udf.Type == UDFType.Text ||
                        udf.Type == UDFType.Text)
                        stringBuilder.AppendLine(udf.FieldName + "\t" + CYDETOR.Misc.StringHelper.AddDoubleQuoteString(masterRow[udf.FieldName].ToString()));
                    else if (udf.Type == UDFType.Boolean)
                        stringBuilder.AppendLine(udf.FieldName + "\t" + CYDETOR.Data.Convert.TextToBoolean(masterRow[udf.FieldName]).ToString());
                    else if (udf.Type == UDFType.Date)
                    {
                        string dateTimeString = "";
                        if (masterRow[udf.FieldName] != DBNull.Value)
                        {
                            dateTimeString = myCommand.GeneralSetting.FormatDate(CYDETOR.Data.Convert.ToDateTime(masterRow[udf.FieldName]));
                        }
                        stringBuilder.AppendLine(udf.FieldName + "\t" + dateTimeString);
                    }
                    else if (udf.Type == UDFType.Decimal)
                        stringBuilder.AppendLine(udf.FieldName + "\t" + CYDETOR.Data.Convert.ToDecimal(masterRow[udf.FieldName]));
                    else if (udf.Type == UDFType.Decimal)
                        stringBuilder.AppendLine(udf.FieldName + "\t" + CYDETOR.Data.Convert.ToInt32(masterRow[udf.FieldName]));
                }
            }

            // End Master Section

            // Detail Section

            UDFColumn[] udfCols = new UDFUtil(myCommand.myDBSetting).GetUDF("ISSDTL");
            // In the header, each fixed column name is followed by a tab except
            // FurtherDescription, which ends without one, and each UDF name is preceded by a tab.
            // The data lines below use the same separators so the cells line up.
            StringBuilder udfLine = new StringBuilder();
            // make Header line
            if (detailTable.Columns.Contains("ItemCode"))
                udfLine.Append("ItemCode\t");
            if (detailTable.Columns.Contains("Description"))
                udfLine.Append("Description\t");
            if (detailTable.Columns.Contains("UOM"))
                udfLine.Append("UOM\t");
            if (detailTable.Columns.Contains("BatchNo"))
                udfLine.Append("BatchNo\t");
            if (detailTable.Columns.Contains("ProjNo"))
                udfLine.Append("ProjNo\t");
            if (detailTable.Columns.Contains("DeptNo"))
                udfLine.Append("DeptNo\t");
            if (detailTable.Columns.Contains("Qty"))
                udfLine.Append("Qty\t");
            if (detailTable.Columns.Contains("SubTotal"))
                udfLine.Append("SubTotal\t");
            if (detailTable.Columns.Contains("PrintOut"))
                udfLine.Append("PrintOut\t");
            if (detailTable.Columns.Contains("Location"))
                udfLine.Append("Location\t");
            if (detailTable.Columns.Contains("UnitCost"))
                udfLine.Append("UnitCost\t");
            if (detailTable.Columns.Contains("FurtherDescription"))
                udfLine.Append("FurtherDescription");
            foreach (UDFColumn udf in udfCols)
            {
                if (detailTable.Columns.Contains(udf.FieldName))
                {
                    udfLine.Append('\t');
                    udfLine.Append(udf.FieldName);
                }
            }
            stringBuilder.AppendLine(udfLine.ToString());

            // Select with only a sort returns current rows, so deleted lines are not exported.
            foreach (DataRow detailRow in detailTable.Select("", "Seq"))
            {
                string newDetailLine = "";
                if (detailRow.Table.Columns.Contains("ItemCode"))
                    newDetailLine += CYDETOR.Misc.StringHelper.AddDoubleQuoteString(detailRow["ItemCode"].ToString()) + "\t";
                if (detailRow.Table.Columns.Contains("Description"))
                    newDetailLine += CYDETOR.Misc.StringHelper.AddDoubleQuoteString(detailRow["Description"].ToString()) + "\t";
                if (detailRow.Table.Columns.Contains("UOM"))
                    newDetailLine += CYDETOR.Misc.StringHelper.AddDoubleQuoteString(detailRow["UOM"].ToString()) + "\t";
                if (detailRow.Table.Columns.Contains("BatchNo"))
                    newDetailLine += CYDETOR.Misc.StringHelper.AddDoubleQuoteString(detailRow["BatchNo"].ToString()) + "\t";
                if (detailRow.Table.Columns.Contains("ProjNo"))
                    newDetailLine += CYDETOR.Misc.StringHelper.AddDoubleQuoteString(detailRow["ProjNo"].ToString()) + "\t";
                if (detailRow.Table.Columns.Contains("DeptNo"))
                    newDetailLine += CYDETOR.Misc.StringHelper.AddDoubleQuoteString(detailRow["DeptNo"].ToString()) + "\t";
                if (detailRow.Table.Columns.Contains("Qty"))
                {
                    decimal qty = CYDETOR.Data.Convert.ToDecimal(detailRow["Qty"]);
                    // Quantity, subtotal and unit cost are written through the decimal setting's
                    // formatters, the counterparts of the rounding applied on import.
                    newDetailLine += myDecimalSetting.FormatQuantity(qty) + "\t";
                }
                if (detailRow.Table.Columns.Contains("SubTotal"))
                {
                    decimal subTotal = CYDETOR.Data.Convert.ToDecimal(detailRow["SubTotal"]);
                    newDetailLine += myDecimalSetting.FormatCurrency(subTotal) + "\t";
                }
                if (detailRow.Table.Columns.Contains("PrintOut"))
                    newDetailLine += CYDETOR.Data.Convert.TextToBoolean(detailRow["PrintOut"]).ToString() + "\t";
                if (detailRow.Table.Columns.Contains("Location"))
                    newDetailLine += CYDETOR.Misc.StringHelper.AddDoubleQuoteString(detailRow["Location"].ToString()) + "\t";
                if (detailRow.Table.Columns.Contains("UnitCost"))
                {
                    decimal subTotal = CYDETOR.Data.Convert.ToDecimal(detailRow["UnitCost"]);
                    newDetailLine += myDecimalSetting.FormatCost(subTotal) + "\t";
                }
                if (detailRow.Table.Columns.Contains("FurtherDescription"))
                {
                    string furtherDescription = detailRow["FurtherDescription"].ToString();
                    int length = furtherDescription.Length;
                    // Trailing NUL characters are trimmed before quoting: "ab" followed by two
                    // NULs becomes "ab".
                    while (length > 0 && furtherDescription[length - 1] == '\0')
                        length--;
                    furtherDescription = furtherDescription.Substring(0, length);
                    newDetailLine += CYDETOR.Misc.StringHelper.AddDoubleQuoteString(furtherDescription);
                }
                foreach (UDFColumn udf in udfCols)
                {
                    if (detailRow.Table.Columns.Contains(udf.FieldName))
                    {
                        if (udf.Type == UDFType.Text ||
                            udf.Type == UDFType.Memo ||
                            udf.Type == UDFType.Text ||
                            udf.Type == UDFType.Text)
                            newDetailLine += "\t" + CYDETOR.Misc.StringHelper.AddDoubleQuoteString(detailRow[udf.FieldName].ToString());
                        else if (udf.Type == UDFType.Text)
                        {
                            string encodedForUDF = detailRow[udf.FieldName].ToString();
                            int length = encodedForUDF.Length;
                            while (length > 0 && encodedForUDF[length - 1] == '\0')
                                length--;
                            encodedForUDF = encodedForUDF.Substring(0, length);
                            newDetailLine += "\t" + CYDETOR.Misc.StringHelper.AddDoubleQuoteString(encodedForUDF);
                        }
                        else if (udf.Type == UDFType.Boolean)
                            newDetailLine += "\t" + CYDETOR.Data.Convert.TextToBoolean(detailRow[udf.FieldName]).ToString();
                        else if (udf.Type == UDFType.Date)
                        {
                            string dateTimeString = "";
                            if (detailRow[udf.FieldName] != DBNull.Value)
                            {
                                dateTimeString = myCommand.GeneralSetting.FormatDate(CYDETOR.Data.Convert.ToDateTime(detailRow[udf.FieldName]));
                            }
                            newDetailLine += "\t" + dateTimeString;
                        }
                        else if (udf.Type == UDFType.Decimal)
                            newDetailLine += "\t" + CYDETOR.Data.Convert.ToDecimal(detailRow[udf.FieldName]);
                        else if (udf.Type == UDFType.Decimal)
                            newDetailLine += "\t" + CYDETOR.Data.Convert.ToInt32(detailRow[udf.FieldName]);
                    }
                }
                stringBuilder.AppendLine(newDetailLine);
            }

            //End Section

            return stringBuilder.ToString();
        }

        #region Internal Methods

        /// <summary>
        /// Indicate begin of copying data from another dataset.
        /// This method will disable column changed event for detail table.
        /// The event for master table is not disabled.
        /// </summary>
        public void BeginLoadDetailData()
        {
            // Unhooking the ColumnChanged handler stops costing, subtotal and script work for each
            // cell during bulk copies. Calls must be paired with EndLoadDetailData, since each End
            // call adds the handler again, and an unpaired call would leave it attached twice.
            myDetailTable.ColumnChanged -= new DataColumnChangeEventHandler(myDetailTable_ColumnChanged);
            myDetailTable.BeginLoadData();
        }

        /// <summary>
        /// Indicate end of copying data from another dataset.
        /// This method will enable column changed event for detail table.
        /// The event for master table is not disabled.
        /// </summary>
        public void EndLoadDetailData()
        {
            // Changes made while unhooked ran no handler, so the header Total is recomputed here
            // once from the current lines' SubTotal values.
            myDetailTable.EndLoadData();
            myDetailTable.ColumnChanged += new DataColumnChangeEventHandler(myDetailTable_ColumnChanged);
            // Recalc subtotal after editing.
            UpdateSubTotal();
        }

        public DataRow[] GetValidDetailRows()
        {
            // Current rows exclude lines marked Deleted. Sorting by Seq gives the index order used
            // by EditDetail, DeleteDetail, InsertDetailBefore and DetailCount.
            return myDetailTable.Select("", "Seq", DataViewRowState.CurrentRows);
        }

        public void PrepareForDispose()
        {
            // After this the object cannot be used: the command is gone, the handlers are removed,
            // and master and detail rows, keys and columns are cleared from the shared DataSet
            // tables.
            myCommand = null;

            myMasterTable.ColumnChanged -= new DataColumnChangeEventHandler(myMasterTable_ColumnChanged);
            myDetailTable.RowChanged -= new DataRowChangeEventHandler(myDetailTable_RowChanged);
            myDetailTable.ColumnChanged -= new DataColumnChangeEventHandler(myDetailTable_ColumnChanged);
            myDetailTable.RowDeleting -= new DataRowChangeEventHandler(myDetailTable_RowDeleting);
            myDetailTable.RowDeleted -= new DataRowChangeEventHandler(myDetailTable_RowDeleted);
            myDetailTable.ColumnChanging -= new DataColumnChangeEventHandler(myDetailTable_ColumnChanging);

            myMasterTable.Clear();
            myDetailTable.Clear();

            myMasterTable.PrimaryKey = null;
            myMasterTable.Columns.Clear();
            myDetailTable.PrimaryKey = null;
            myDetailTable.Columns.Clear();
        }

        public bool IsModified()
        {
            // No shadow copy of the master, so nothing to compare with.
            if (myDataSet.Tables.IndexOf("ShadowMaster") < 0)
                return false;

            // This document's one or more detail been modified (additions are included in this case).
            if (myDetailTable.GetChanges() != null)
                return true;

            // With no detail changes, the result depends only on whether the master table differs
            // from the ShadowMaster copy.
            DataTable masterTable = myDataSet.Tables["Master"];
            DataTable shadowMasterTable = myDataSet.Tables["ShadowMaster"];
            return !DataTableHelper.IsTablesEqual(masterTable, shadowMasterTable);
        }

        /// <summary>
        /// Costs a line the same way as UpdateUnitCost, for callers outside the ColumnChanged
        /// handler. Lines without ItemCode or Location, or with a Qty of zero or less, are left
        /// untouched.
        /// </summary>
        public void UpdateUnitCostWithUpToDateCost(DataRow r)
        {
            // We can not charge the unit cost without all these value
            if (r["ItemCode"] != DBNull.Value && r["Location"] != DBNull.Value)
            {
                decimal qty = Convert.ToDecimal(r["Qty"]);

                // Only charge the unit cost when the qty is positive.
                if (qty > 0)
                {
                    // Stock Issue always uptodate cost
                    UTDCosting utdCosting = UTDCosting.Create(myCommand.myDBSetting);
                    ComputedCost costingAmount = null;
                    // The cost helper is keyed by item, UOM, location, batch and document date, so
                    // changing any of these can change the cost.
                    UTDCostHelper utdHelper = UTDCostHelper.Create(myCommand.DBSetting, r["ItemCode"].ToString(), r["UOM"].ToString(), r["Location"].ToString(), r["BatchNo"], (DateTime)DocDate);

                    // A line not yet saved gets a fresh cost for its quantity. A saved line is
                    // re-costed from its original quantity and unit cost plus the FIFO cost
                    // recorded for its DtlKey. In any other row state, costingAmount stays null
                    // and UnitCost is unchanged.
                    if (r.RowState == DataRowState.Added)
                    {
                        costingAmount = utdCosting.GetNewUTDCost(utdHelper, qty, false);
                    }
                    else if (r.RowState == DataRowState.Modified ||
                        r.RowState == DataRowState.Unchanged)
                    {
                        FIFOCost fifoCost = StockCosting.Create(myCommand.myDBSetting)
                            .GetFIFOCostForDtlKey(Convert.ToInt64(r["DtlKey"]));
                        costingAmount = utdCosting.GetEditUTDCost(utdHelper,
                            Convert.ToDecimal(r["Qty", DataRowVersion.Original]),
                            qty,
                            Convert.ToDecimal(r["UnitCost", DataRowVersion.Original]),
                            fifoCost, false);
                    }

                    if (costingAmount != null)
                    {
                        // The computed total is negated and divided by the quantity: a TotalCost
                        // of -50 for Qty 4 gives a UnitCost of 12.5.
                        r["UnitCost"] = -costingAmount.TotalCost / qty;
                        // Begin Fix for commit row updated event.
                        r.EndEdit();
                        // End Fix for commit row updated event.
                    }
                }
            }
        }

        /// <summary>
        /// Update Unit Cost With Reference Cost for stock issue.
        /// </summary>
        /// <param name="r"></param>
        public void UpdateUnitCostWithReferenceCost(DataRow r)
        {
            // The item's Cost replaces UnitCost without rounding, and EndEdit commits the row.
            StockDocumentItem item = myCommand.myHelper.LoadStockDocumentItem(r["ItemCode"].ToString());
            r["UnitCost"] = item.Cost;

            r.EndEdit();
        }
        #endregion

        #region Detail Methods

        /// <summary>
        /// Add a new detail record in stock issue order.
        /// </summary>
        /// <returns>An empty StockIssueDetail object with newly created detail record in stock issue order.</returns>
        public StockIssueDetail AddDetail()
        {
            if (myAction == StockIssueAction.View)
                throw new Exception("Cannot edit read-only Stock Issue.");
            // The new line's Seq comes from SeqUtils over the current lines, so the line is placed
            // after the existing ones.
            int seq = SeqUtils.GetLastSeq(GetValidDetailRows());
            return InternalAddDetail(seq);
        }

        public StockIssueDetail GetDetailByDtlKey(long dtlKey)
        {
            // Find relies on the detail table's primary key; a missing or deleted line returns
            // null. Unlike EditDetail, no View-mode check is made.
            DataRow row = myDetailTable.Rows.Find(dtlKey);
            if (row == null || row.RowState == DataRowState.Deleted)
                return null;
            else
                return new StockIssueDetail(row, this);
        }

        /// <summary>
        /// Insert a new detail record before the index in stock issue order.
        /// </summary>
        /// <param name="index">The index used to identify in which position should the new detail record be.</param>
        /// <returns></returns>
        public StockIssueDetail InsertDetailBefore(int index)
        {
            if (myAction == StockIssueAction.View)
                throw new Exception("Cannot edit read-only Stock Issue.");
            // SeqUtils computes a Seq for the given index among the current lines, so the new line
            // sorts into that position.
            int seq = SeqUtils.GetNewSeqAtThisIndex(index, GetValidDetailRows());
            return InternalAddDetail(seq);
        }

        /// <summary>
        /// Get the StockIssueDetail object of the detail record at index in stock issue order.
        /// </summary>
        /// <param name="index">The index of the detail record.</param>
        /// <returns>A StockIssueDetail object with current detail record in stock issue order.</returns>
        public StockIssueDetail EditDetail(int index)
        {
            if (myAction == StockIssueAction.View)
                throw new InvalidOperationException("Cannot edit detail in the document which is in View mode.");
            DataRow[] rows = GetValidDetailRows();
            // An index outside the current lines returns null rather than throwing.
            if (index < 0 || index >= rows.Length)
                return null;
            else
                return new StockIssueDetail(rows[index], this);
        }

        /// <summary>
        /// Get the StockIssueDetail object of the detail record with specific DtlKey in stock issue order.
        /// </summary>
        /// <param name="dtlKey">The dtlKey of the detail record.</param>
        /// <returns>A StockIssueDetail object with current detail record in stock issue order.</returns>
        public StockIssueDetail EditDetail(long dtlKey)
        {
            if (myAction == StockIssueAction.View)
                throw new InvalidOperationException("Cannot edit detail in the document which is in View mode.");
            DataRow row = myDetailTable.Rows.Find(dtlKey);

            // A missing key returns null, but a line marked Deleted throws, unlike
            // GetDetailByDtlKey.
            if (row == null)
            {
                return null;
            }
            else if (row.RowState == DataRowState.Deleted)
            {
                throw new InvalidOperationException("Cannot edit a deleted detail record.");
            }
            else
                return new StockIssueDetail(row, this);
        }

        /// <summary>
        /// Delete the detail record at index in stock issue order.
        /// </summary>
        /// <param name="index">The index of the detail record.</param>
        public bool DeleteDetail(int index)
        {
            if (myAction == StockIssueAction.View)
                throw new InvalidOperationException("Cannot delete detail in the document which is in View mode.");
            DataRow[] rows = GetValidDetailRows();
            if (index >= 0 && index < rows.Length)
            {
                // Delete removes a never-saved row outright and marks other rows Deleted for Save.
                // In both cases RowDeleting and RowDeleted fire, so the total is recomputed.
                rows[index].Delete();
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Delete the detail record with specific DtlKey in stock issue order.
        /// </summary>
        /// <param name="dtlKey">The DtlKey of the detail record.</param>
        public bool DeleteDetail(long dtlKey)
        {
            if (myAction == StockIssueAction.View)
                throw new InvalidOperationException("Cannot delete detail in the document which is in View mode.");
            DataRow row = myDetailTable.Rows.Find(dtlKey);
            if (row == null || row.RowState == DataRowState.Deleted)
                return false;
            row.Delete();
            return true;
        }

        /// <summary>
        ///  Delete all detail records.
        /// </summary>
        public void ClearDetails()
        {
            if (myAction == StockIssueAction.View)
                throw new InvalidOperationException("Cannot clear all details in the document which is in View mode.");
            // The current lines are captured first and then each is deleted, so the total is
            // recomputed once per line.
            DataRow[] rows = GetValidDetailRows();
            foreach (DataRow row in rows)
                row.Delete();
        }

        private StockIssueDetail InternalAddDetail(int seq)
        {
            // The row is filled while still detached: a Guid when that column exists, a new DtlKey
            // from the registry, the parent DocKey, the given Seq, PrintOut on, and the user's
            // default project and department.
            DataRow newRow = myDetailTable.NewRow();

            if (newRow.Table.Columns.Contains("Guid"))
            {
                newRow["Guid"] = Guid.NewGuid();
            }

            newRow["DtlKey"] = myCommand.DBReg.IncOne(new GlobalUniqueKey());
            newRow["DocKey"] = myRow["DocKey"];
            newRow["Seq"] = seq;
            newRow["PrintOut"] = CYDETOR.Data.Convert.BooleanToText(true);
            newRow["ProjNo"] = myUserAuthentication.DefaultProject;
            newRow["DeptNo"] = myUserAuthentication.DefaultDepartment;

            // ProjNo and DeptNo are then overwritten from a neighbouring line when one exists, so
            // the user defaults apply only while the document has no other current line.
            CopyLastDetailRow(newRow);

            newRow.EndEdit();
            // Adding the row raises RowChanged with Add, which runs the OnNewDetail script.
            myDetailTable.Rows.Add(newRow);

            return new StockIssueDetail(newRow, this);
        }

        /// <summary>
        /// Get the detail row that will use to copy field related.
        /// </summary>
        /// <param name="seq">Current detail row sequence.</param>
        /// <returns>Detail row that will use to copy field related.</returns>
        private DataRow GetLastDetailRow(int seq)
        {
            // The nearest line with a lower Seq wins; failing that, the nearest line with a higher
            // Seq. With Seq values 1, 2 and 5, asking for 3 returns the line at 2, and asking for
            // 0 returns the line at 1. Null means no current line has a different Seq.
            DataRow[] detailRows = myDetailTable.Select(string.Format("Seq < {0}", seq), "Seq DESC");
            if (detailRows.Length == 0)
            {
                detailRows = myDetailTable.Select(string.Format("Seq > {0}", seq), "Seq");
            }

            if (detailRows.Length != 0)
            {
                return detailRows[0];
            }

            return null;
        }

        /// <summary>
        /// Copy related field from the specific row.
        /// </summary>
        /// <param name="row">Row where to copy field values.</param>
        private void CopyLastDetailRow(DataRow row)
        {
            // These fields are copied from a previous detail.
            string[] copyFieldNames = new string[] {
                "ProjNo"
                , "DeptNo"
            };
            // Values are copied even when they are null on the neighbouring line.
            DataRow detailRow = GetLastDetailRow(Convert.ToInt32(row["Seq"]));
            if (detailRow != null)
            {
                foreach (string fieldName in copyFieldNames)
                {
                    if (row.Table.Columns.Contains(fieldName))
                    {
                        row[fieldName] = detailRow[fieldName];
                    }
                }
            }
        }

        void myDetailTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            // An ItemCode change looks up the item. If no item is found, this branch does nothing
            // more, so location and cost stay as they were.
            if (string.Compare(e.Column.ColumnName, "ItemCode", true) == 0)
            {
                StockDocumentItem item = myCommand.myHelper.LoadStockDocumentItem(e.Row[e.Column].ToString());
                if (item != null)
                {
                    // The stored code is replaced by the item's own form of it. The write
                    // re-enters this handler, which finds the two codes equal and does not write
                    // the code again.
                    if (!e.Row["ItemCode"].ToString().Equals(item.ItemCode))
                    {
                        this.DisableColumnChanged();
                        e.Row["ItemCode"] = item.ItemCode;    // To Format Combination ItemCode
                        this.EnableColumnChanged();
                    }

                    // With auto-load on, Description, FurtherDescription (as Arial rich text, or
                    // null) and UOM are copied from the item only when they differ, so an
                    // unchanged value raises no extra change event.
                    if (myEnableAutoLoadItemDetail == true)
                    {
                        if (!e.Row["Description"].Equals(item.Description))
                            e.Row["Description"] = item.Description;

                        if (!e.Row["FurtherDescription"].Equals(item.FurtherDescription))
                        {
                            if (item.FurtherDescription != DBNull.Value)
                                e.Row["FurtherDescription"] = CYDETOR.Misc.Rtf.ToArialRichText(item.FurtherDescription.ToString());
                            else
                                e.Row["FurtherDescription"] = DBNull.Value;
                        }

                        if (!e.Row["UOM"].Equals(item.UOM))
                            e.Row["UOM"] = item.UOM;
                    }

                    // Any batch number is cleared whenever the item changes.
                    if (!e.Row.IsNull("BatchNo"))
                        e.Row["BatchNo"] = DBNull.Value;

                    // A line with no item loses its location. Otherwise it takes the location of
                    // the line chosen by GetLastDetailRow if that line has one, or else the user's
                    // main location.
                    if (e.Row["ItemCode"] == DBNull.Value)
                    {
                        if (!e.Row.IsNull("Location"))
                            e.Row["Location"] = DBNull.Value;
                    }
                    else
                    {
                        // Prepare last detail row
                        DataRow previousRow = GetLastDetailRow(Convert.ToInt32(e.Row["Seq"]));
                        if (previousRow != null && !previousRow.Equals(e.Row) && previousRow["Location"] != DBNull.Value)
                        {
                            if (!e.Row["Location"].Equals(previousRow["Location"]))
                                e.Row["Location"] = previousRow["Location"];
                        }
                        else
                        {
                            if (!e.Row["Location"].Equals(myUserAuthentication.MainLocation))
                                e.Row["Location"] = myUserAuthentication.MainLocation;
                        }
                    }

                    // Cost is computed last so that it sees the new item, UOM and location.
                    UpdateUnitCost(e.Row);
                }
            }
            else if (
                string.Compare(e.Column.ColumnName, "UOM", true) == 0
                || string.Compare(e.Column.ColumnName, "Location", true) == 0
                || string.Compare(e.Column.ColumnName, "BatchNo", true) == 0
                )
            {
                // UOM, Location and BatchNo all feed the cost lookup, so a change to any of them
                // re-costs the line.
                UpdateUnitCost(e.Row);

                if (string.Compare(e.Column.ColumnName, "UOM", true) == 0)
                {
                    // The expected serial count is Qty times the UOM's base rate, rounded as a
                    // quantity, so Qty 2 at rate 12 expects 24. If the recorded count differs and
                    // a handler is attached, the entry form is requested for this DtlKey.
                    decimal idealSerialNoCount = Convert.ToDecimal(e.Row["Qty"]);
                    decimal convertToBaseUOMRate = CYDETOR.TelroNex.Invoicing.InvoicingHelper.GetItemRate(
                        myCommand.DBSetting,
                        e.Row["ItemCode"].ToString(),
                        e.Row["UOM"].ToString());
                    long idealCntWithUOM = System.Convert.ToInt64(myDecimalSetting.RoundQuantity(idealSerialNoCount * convertToBaseUOMRate));
                    if (GetSerialNumberCount(Convert.ToInt64(e.Row["DtlKey"])) != idealCntWithUOM && ShowSerialNumberEntryFormEvent != null)
                    {
                        ShowSerialNumberEntryFormEvent(Convert.ToInt64(e.Row["DtlKey"]));
                    }
                }
            }
            else if ((string.Compare(e.Column.ColumnName, "Qty", true) == 0)
                || (string.Compare(e.Column.ColumnName, "UnitCost", true) == 0)
                )
            {
                if (string.Compare(e.Column.ColumnName, "Qty", true) == 0)
                {
                    // Qty re-costs the line first. UpdateUnitCost's UnitCost write re-enters this
                    // handler and recomputes SubTotal, and CalcSubTotal then runs again with the
                    // final values.
                    UpdateUnitCost(e.Row);

                    decimal idealSerialNoCount = Convert.ToDecimal(e.Row["Qty"]);
                    decimal convertToBaseUOMRate = CYDETOR.TelroNex.Invoicing.InvoicingHelper.GetItemRate(
                        myCommand.DBSetting,
                        e.Row["ItemCode"].ToString(),
                        e.Row["UOM"].ToString());
                    long idealCntWithUOM = System.Convert.ToInt64(myDecimalSetting.RoundQuantity(idealSerialNoCount * convertToBaseUOMRate));

                    // Only prompted to update Serial No if they're having incorrect value.
                    if (GetSerialNumberCount(Convert.ToInt64(e.Row["DtlKey"])) != idealCntWithUOM && ShowSerialNumberEntryFormEvent != null)
                    {
                        ShowSerialNumberEntryFormEvent(Convert.ToInt64(e.Row["DtlKey"]));
                    }
                }

                // recalc subtotal here
                CalcSubTotal(e.Row);
            }
            else if (string.Compare(e.Column.ColumnName, "SubTotal", true) == 0)
            {
                // A SubTotal change, including one written by CalcSubTotal, refreshes the master
                // Total.
                UpdateSubTotal();
            }

            // Every column change on a line reaches the OnDetailColumnChanged script, including
            // columns not handled above.
            StockIssueDetailColumnChangedEventArgs args = new StockIssueDetailColumnChangedEventArgs(
                e.Column.ColumnName,
                this,
                e.Row);

            myScriptObject.RunMethod("OnDetailColumnChanged", new Type[] { args.GetType() }, new object[] { args });
        }

        void myDetailTable_RowDeleting(object sender, DataRowChangeEventArgs e)
        {
            StockIssueDetailDeletingEventArgs args = new StockIssueDetailDeletingEventArgs(
                this,
                e.Row);

            // This runs before the row is deleted, so the script still sees the line's values.
            myScriptObject.RunMethod("OnDetailDeleting", new Type[] { args.GetType() }, new object[] { args });
        }

        void myDetailTable_RowDeleted(object sender, DataRowChangeEventArgs e)
        {
            // The total is recomputed after the row has left the current rows; the script then
            // receives only the document.
            UpdateSubTotal();

            StockIssueDetailDeletedEventArgs args = new StockIssueDetailDeletedEventArgs(this);

            myScriptObject.RunMethod("OnDetailDeleted", new Type[] { args.GetType() }, new object[] { args });
        }

        #endregion

        #region Detail Column Update Methods

        public void CalcSubTotal(DataRow row)
        {
            // SubTotal is null only when both Qty and UnitCost are null. Otherwise each is rounded
            // to its own precision before multiplying, and the product is rounded as currency: if
            // Qty rounds to 3 and UnitCost to 1.25, SubTotal is 3.75.
            if (row["Qty"] == DBNull.Value && row["UnitCost"] == DBNull.Value)
            {
                row["SubTotal"] = DBNull.Value;
                return;
            }

            decimal qty = myDecimalSetting.RoundQuantity(row["Qty"]);
            decimal unitCost = myDecimalSetting.RoundCost(row["UnitCost"]);
            decimal subtotal = myDecimalSetting.RoundCurrency(qty * unitCost);
            row["SubTotal"] = subtotal;
        }

        public void UpdateSubTotal()
        {
            // Update Total field in header 
            decimal total;
            // Total is the sum of SubTotal over current lines only; deleted lines do not count,
            // and no lines gives 0.
            total = 0;

            DataRow[] rows = GetValidDetailRows();
            foreach (DataRow dr in rows)
            {
                total += Convert.ToDecimal(dr["SubTotal"]);
            }

            // Writing Total raises the master ColumnChanged handler, so the OnMasterColumnChanged
            // script runs unless the disable counter is above zero.
            myRow.BeginEdit();
            myRow["Total"] = total;
            myRow.EndEdit();
        }

        public void RecalcRows(DataRow[] rowList)
        {
            // The detail handler is unhooked while the SubTotals are written, so the master Total
            // is recomputed once in EndLoadDetailData rather than once per line.
            BeginLoadDetailData();
            foreach (DataRow dr in rowList)
            {
                CalcSubTotal(dr);
            }
            EndLoadDetailData();
        }

        public void RecalcAll()
        {
            // Recomputes SubTotal for every current line, then the header Total.
            RecalcRows(GetValidDetailRows());
        }

        /// <summary>
        /// Called from the detail ColumnChanged handler for ItemCode, UOM, Location, BatchNo and
        /// Qty changes. Writing UnitCost here re-enters that handler, which recomputes SubTotal
        /// and, through it, Total.
        /// </summary>
        public void UpdateUnitCost(DataRow r)
        {
			// We can not charge the unit cost without all these value
            if (r["ItemCode"] != DBNull.Value && r["Location"] != DBNull.Value)
            {
                decimal qty = Convert.ToDecimal(r["Qty"]);

                // Only charge the unit cost when the qty is positive.
                if (qty > 0)
                {
					// Stock Issue always uptodate cost
					UTDCosting utdCosting = UTDCosting.Create(myCommand.myDBSetting);
					ComputedCost costingAmount = null;
					UTDCostHelper utdHelper = UTDCostHelper.Create(myCommand.DBSetting, r["ItemCode"].ToString(), r["UOM"].ToString(), r["Location"].ToString(), r["BatchNo"], (DateTime)DocDate);
					
					// For a saved line, both the Original Qty and the Original UnitCost are read,
					// so costing starts from the values last accepted rather than those edited
					// since.
					if (r.RowState == DataRowState.Added)
					{
						costingAmount = utdCosting.GetNewUTDCost(utdHelper, qty, false);
					}
					else if (r.RowState == DataRowState.Modified ||
						r.RowState == DataRowState.Unchanged)
					{
						FIFOCost fifoCost = StockCosting.Create(myCommand.myDBSetting)
							.GetFIFOCostForDtlKey(Convert.ToInt64(r["DtlKey"]));
						costingAmount = utdCosting.GetEditUTDCost(utdHelper,
							Convert.ToDecimal(r["Qty", DataRowVersion.Original]),
							qty,
							Convert.ToDecimal(r["UnitCost", DataRowVersion.Original]),
							fifoCost, false);
					}

					if (costingAmount != null)
					{
						// EndEdit commits the row so the new cost is not left inside an open edit.
						r["UnitCost"] = -costingAmount.TotalCost / qty;
						// Begin Fix for commit row updated event.
						r.EndEdit();
						// End Fix for commit row updated event.
					}
                }
            }
        }

        #endregion

        void myDetailTable_ColumnChanging(object sender, DataColumnChangeEventArgs e)
        {
            // Only ItemCode changes are checked. With no handler attached, the change goes through
            // and the serial rows stay. A handler returning true deletes that line's serial number
            // rows; false puts the current code back as the proposed value, so the item does not
            // change.
            if (string.Compare(e.Column.ColumnName, "ItemCode", true) == 0)
            {
                // A line whose DtlKey is still empty is not checked, and no serial rows are looked
                // up for it.
                if (e.Row["DtlKey"].ToString().Trim().Length == 0)
                    return;
                if (ConfirmChangingItemCodeEvent != null)
                {
                    if (ConfirmChangingItemCodeEvent(Convert.ToInt64(e.Row["DtlKey"]), e.ProposedValue.ToString()))
                    {
                        // yes to remove serial no for this item
                        foreach (
                            DataRow serialNoRow in
                                mySerialNoTable.Select(String.Format("DtlKey = {0}",
                                    e.Row["DtlKey"].ToString())))
                        {
                            serialNoRow.Delete();
                        }
                    }
                    else
                    {
                        e.ProposedValue = e.Row["ItemCode"];
                    }
                }
            }
        }

        /// <summary>
        /// Disable this column changed
        /// </summary>
        public void DisableColumnChanged()
        {
            // Calls nest: two disables need two enables before IsColumnChangedDisable returns
            // false again.
            myDisableColumnChangedCounter++;
        }

        /// <summary>
        /// Enable this column changed
        /// </summary>
        public void EnableColumnChanged()
        {
            // The counter never drops below zero, so an extra enable has no effect.
            if (myDisableColumnChangedCounter > 0)
                myDisableColumnChangedCounter--;
        }

        /// <summary>
        /// To check if column changed is disable
        /// </summary>
        /// <returns>boolean</returns>
        public bool IsColumnChangedDisable()
        {
            return myDisableColumnChangedCounter > 0;
        }

        #region Master Field Properties

        /// <summary>
        /// Read-only here; the value is copied into each new line's DocKey by InternalAddDetail.
        /// </summary>
        public Int64 DocKey
        {
            get
            {
                return Convert.ToInt64(myRow["DocKey"]);
            }
        }

        public DBString DocNo
        {
            get
            {
                return Convert.ToDBString(myRow["DocNo"]);
            }
            set
            {
                myRow["DocNo"] = Convert.ToDBObject(value);
            }
        }

        public DBDateTime DocDate
        {
            get
            {
                return Convert.ToDBDateTime(myRow["DocDate"]);
            }
            set
            {
                // Only the date part is stored, so a value with a time of day becomes midnight of
                // that day. A value without a date stores null.
                if (value.HasValue)
                    myRow["DocDate"] = Convert.ToDBObject((DBDateTime)((DateTime)value).Date);
                else
                    myRow["DocDate"] = DBNull.Value;
            }
        }

        public DBString Description
        {
            get
            {
                return Convert.ToDBString(myRow["Description"]);
            }
            set
            {
                myRow["Description"] = Convert.ToDBObject(value);
            }
        }

        /// <summary>
        /// Read-only; UpdateSubTotal sets it to the sum of the current lines' subtotals.
        /// </summary>
        public DBDecimal Total
        {
            get
            {
                return Convert.ToDBDecimal(myRow["Total"]);
            }
        }

        public DBString Note
        {
            get
            {
                return Convert.ToDBString(myRow["Note"]);
            }
            set
            {
                // A note with a value is stored as Arial rich text, so reading it back returns the
                // rich-text form, not the plain text that was set.
                if (value.HasValue)
                {
                    string encodedValue = CYDETOR.Misc.Rtf.ToArialRichText((string)value);
                    myRow["Note"] = encodedValue;
                }
                else
                    myRow["Note"] = Convert.ToDBObject(value);
            }
        }

        public DBString Remark1
        {
            get
            {
                return Convert.ToDBString(myRow["Remark1"]);
            }
            set
            {
                myRow["Remark1"] = Convert.ToDBObject(value);
            }
        }

        public DBString Remark2
        {
            get
            {
                return Convert.ToDBString(myRow["Remark2"]);
            }
            set
            {
                myRow["Remark2"] = Convert.ToDBObject(value);
            }
        }

        public DBString Remark3
        {
            get
            {
                return Convert.ToDBString(myRow["Remark3"]);
            }
            set
            {
                myRow["Remark3"] = Convert.ToDBObject(value);
            }
        }

        public DBString Remark4
        {
            get
            {
                return Convert.ToDBString(myRow["Remark4"]);
            }
            set
            {
                myRow["Remark4"] = Convert.ToDBObject(value);
            }
        }

        /// <summary>
        /// Read-only, and skipped by ImportFromDataSet.
        /// </summary>
        public short PrintCount
        {
            get
            {
                return Convert.ToInt16(myRow["PrintCount"]);
            }
        }

        /// <summary>
        /// Stored as text; within this class it changes only through CancelDocument and
        /// UncancelDocument.
        /// </summary>
        public bool Cancelled
        {
            get
            {
                return Convert.TextToBoolean(myRow["Cancelled"]);
            }
        }

        /// <summary>
        /// The audit stamps are read-only and are written by Save.
        /// </summary>
        public DBDateTime LastModified
        {
            get
            {
                return Convert.ToDBDateTime(myRow["LastModified"]);
            }
        }

        public DBString LastModifiedUserID
        {
            get
            {
                return Convert.ToDBString(myRow["LastModifiedUserID"]);
            }
        }

        public DBDateTime CreatedTimeStamp
        {
            get
            {
                return Convert.ToDBDateTime(myRow["CreatedTimeStamp"]);
            }
        }

        public DBString CreatedUserID
        {
            get
            {
                return Convert.ToDBString(myRow["CreatedUserID"]);
            }
        }

        public DBString RefDocNo
        {
            get
            {
                return Convert.ToDBString(myRow["RefDocNo"]);
            }
            set
            {
                myRow["RefDocNo"] = Convert.ToDBObject(value);
            }
        }

        /// <summary>
        /// Stored in the text form produced by BooleanToText.
        /// </summary>
        public bool CanSync
        {
            get
            {
                return Convert.TextToBoolean(myRow["CanSync"]);
            }
            set
            {
                myRow["CanSync"] = Convert.BooleanToText(value);
            }
        }

        /// <summary>
        /// Raw text of the ExternalLink column; the ExternalLink property wraps the same column.
        /// </summary>
        public DBString ExternalLinkText
        {
            get
            {
                return Convert.ToDBString(myRow["ExternalLink"]);
            }
            set
            {
                myRow["ExternalLink"] = Convert.ToDBObject(value);
            }
        }

        public ExternalLink ExternalLink
        {
            get
            {
                // A new wrapper over the master row is returned on each read.
                return new ExternalLink(myRow, "ExternalLink");
            }
        }

        public bool ReallocatePurchaseByProject
        {
            get
            {
                return Convert.TextToBoolean(myRow["ReallocatePurchaseByProject"]);
            }
            set
            {
                myRow["ReallocatePurchaseByProject"] = Convert.BooleanToText(value);
            }
        }

        public long ReallocatePurchaseByProjectJEDocKey
        {
            get
            {
                return Convert.ToInt64(myRow["ReallocatePurchaseByProjectJEDocKey"]);
            }
        }

        public DBString ReallocatePurchaseByProjectNo
        {
            get
            {
                return Convert.ToDBString(myRow["ReallocatePurchaseByProjectNo"]);
            }
            set
            {
                myRow["ReallocatePurchaseByProjectNo"] = Convert.ToDBObject(value);
            }
        }

        /// <summary>
        /// Provides a wrapper of system udf and user defined udf fields.
        /// </summary>
        public CYDETOR.TelroNex.Data.UDFRecord UDF
        {
            get
            {
                // A new UDFRecord over the master row is created on each read.
                return new CYDETOR.TelroNex.Data.UDFRecord(myRow);
            }
        }

        #endregion

        #region Event Handlers

        void myMasterTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            // To prevent trigger column changed after refreshed data from base/refreshed data
            if (!IsColumnChangedDisable())
            {
                // Every master column change reaches the script, including Total from
                // UpdateSubTotal, unless the disable counter is above zero.
                StockIssueMasterColumnChangedEventArgs args = new StockIssueMasterColumnChangedEventArgs(
                    e.Column.ColumnName,
                    this);

                myScriptObject.RunMethod("OnMasterColumnChanged", new Type[] { args.GetType() }, new object[] { args });
            }
        }

        void myDetailTable_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            // Only additions run OnNewDetail; edits to existing lines go through the ColumnChanged
            // handler instead.
            if (e.Action == DataRowAction.Add)
            {
                StockIssueNewDetailEventArgs args = new StockIssueNewDetailEventArgs(
                    this,
                    e.Row);

                myScriptObject.RunMethod("OnNewDetail", new Type[] { args.GetType() }, new object[] { args });
            }
        }
        #endregion
    }
}
