using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Globalization;
using System.Xml;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.SerialNumber2;
using CYDETOR.Localization;
using Settings = CYDETOR.TelroNex.Settings;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Stock.StockReceive
{
    /// <summary>
    /// StockReceive represents a single StockReceive document currently in used, either in View mode or Edit mode. Every instance
    /// of StockReceive is created via <see cref="StockReceiveCommand"/>.
    /// </summary>
    public class StockReceive : IImportExport
    {
        #region Private Variables

        internal DataSet myDataSet;
        private StockReceiveAction myAction;

        private DataRow myRow;
        private StockReceiveCommand myCommand;

        private DataTable myMasterTable;
        private DataTable myDetailTable;
        private DataTable mySerialNoTable;

        private bool myEnableAutoLoadItemDetail;
        private int myDisableColumnChangedCounter;
        internal ScriptObject myScriptObject;

        private object myUserData;
        
        private bool myKeepLastModifiedInfo;

        protected CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;
        protected UserAuthentication myUserAuthentication;

        private string myDocNoFormatName = "";

        #endregion Private Variables

        /// <summary>
        /// Fires when user try to change the item code of a detail.
        /// Return True to proceed (the serial numbers of the detail are deleted) or return False to abort this operation.
        /// </summary>
        public event ConfirmChangingItemCodeEventHandler ConfirmChangingItemCodeEvent;

        /// <summary>
        /// Fires when user try to save, but the serial number quantity has not match with the quantity and unit of measurement.
        /// Return true to process anyway.
        /// </summary>
        public event ConfirmSerialNumberQuantityNotMatchEventHandler ConfirmSerialNumberQuantityNotMatchEvent;

        /// <summary>
        /// Fires when detail quantity or UOM is updated and user can enter the serial number information by this even handler.
        /// </summary>
        public event ShowSerialNumberEntryFormEventHandler ShowSerialNumberEntryFormEvent;

        /// <summary>
        /// Fires when user set new document number format name to the document.
        /// </summary>
        public event SetDocNoFormatEventHandler SetDocNoFormatEvent;

        #region Constructor/Destructor

        internal StockReceive(StockReceiveCommand command, DataSet aDataSet, StockReceiveAction action)
        {
            this.myEnableAutoLoadItemDetail = false;

            this.myCommand = command;
            this.myDataSet = aDataSet;
            this.myAction = action;
            // The script object bound to "RCV" receives the master, new-detail, column and delete
            // hooks wired below.
            this.myScriptObject = ScriptManager.CreateObject(command.DBSetting, "RCV");

            this.myMasterTable = this.myDataSet.Tables["Master"];
            this.myDetailTable = this.myDataSet.Tables["Detail"];
            this.mySerialNoTable = this.myDataSet.Tables["SerialNoTrans"];

            // The master table is expected to hold exactly the one header row of this document.
            // Every master property reads and writes it.
            this.myRow = this.myMasterTable.Rows[0];

            this.myMasterTable.ColumnChanged += new DataColumnChangeEventHandler(myMasterTable_ColumnChanged);
            
            this.myDetailTable.RowChanged += new DataRowChangeEventHandler(myDetailTable_RowChanged);
            this.myDetailTable.ColumnChanged += new DataColumnChangeEventHandler(myDetailTable_ColumnChanged);
            this.myDetailTable.RowDeleting += new DataRowChangeEventHandler(myDetailTable_RowDeleting);
            this.myDetailTable.RowDeleted += new DataRowChangeEventHandler(myDetailTable_RowDeleted);
            this.myDetailTable.ColumnChanging += new DataColumnChangeEventHandler(myDetailTable_ColumnChanging);

            this.myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(command.DBSetting);
            this.myUserAuthentication = UserAuthentication.GetOrCreate(command.DBSetting);
        }

        #endregion Constructor/Destructor

        #region Public Properties

        #region UserData

        /// <summary>
        /// Gets or sets an arbitrary user-defined data for holding Stock Receive specific data for external usage.
        /// </summary>
        public object UserData
        {
            get { return myUserData; }
            set { myUserData = value; }
        }

        #endregion UserData

        #region ScriptObject

        /// <summary>
        /// Gets the script object of this Stock Receive document
        /// </summary>
        public ScriptObject ScriptObject
        {
            get { return myScriptObject; }
        }

        #endregion

        #region DocNoFormatName

        /// <summary>
        /// Gets or sets document number format name.
        /// </summary>
        public string DocNoFormatName
        {
            get { return myDocNoFormatName; }
            set 
            {
                // The event is raised before the new format name is stored, so a handler still
                // sees the old value through the property.
                if (SetDocNoFormatEvent != null)
                    SetDocNoFormatEvent(value);
                myDocNoFormatName = value; 
            }
        }

        #endregion //DocNoFormatName

        #region EnableAutoLoadItemDetail

        /// <summary>
        /// Gets or sets to enable auto-load item information after user enter <see cref="StockReceiveDetail.ItemCode"/>. Default is False.
        /// </summary>
        public bool EnableAutoLoadItemDetail
        {
            get { return myEnableAutoLoadItemDetail; }
            set { myEnableAutoLoadItemDetail = value; }
        }

        #endregion EnableAutoLoadItemDetail

        #region Command

        /// <summary>
        /// Gets to the command which this Stock Receive document has been created via.
        /// </summary>
        public StockReceiveCommand Command
        {
            get { return myCommand; }
        }

        #endregion Command

        #region DataTableSerialNo

        /// <summary>
        /// Gets to data table of serial number table.
        /// </summary>
        public DataTable DataTableSerialNo
        {
            get { return mySerialNoTable; }
        }

        #endregion DataTableSerialNo

        #region

        /// <summary>
        /// Gets to data table of master table
        /// </summary>
        public DataTable DataTableMaster
        {
            get { return myMasterTable; }
        }

        #endregion

        #region DataTableDetail

        /// <summary>
        /// Gets to data table of detail table.
        /// </summary>
        public DataTable DataTableDetail
        {
            get { return myDetailTable; }
        }

        #endregion DataTableDetail

        #region Data

        /// <summary>
        /// Gets to the dataset of this Stock Receive document.
        /// </summary>
        public DataSet StockReceiveDataSet
        {
            get { return myDataSet; }
        }

        #endregion Data

        #region DetailCount

        /// <summary>
        /// Gets the number of detail in the document.
        /// </summary>
        public int DetailCount
        {
            get { return this.GetValidDetailRows().Length; }
        }

        #endregion DetailCount

        #region GetSerialNumberCount
        /// <summary>
        /// Gets serial number count for specified detail record.
        /// </summary>
        /// <param name="dtlKey">Detail record primary key.</param>
        /// <returns></returns>
        public long GetSerialNumberCount(long dtlKey)
        {
            long result = 0;
            // The Count column is summed, so one serial row may stand for several units.
            foreach (DataRow serialRow in this.mySerialNoTable.Select("DtlKey = " + dtlKey.ToString()))
            {
                result += Convert.ToInt64(serialRow["Count"]);
            }
            return result;
        }

        #endregion

        #region Action

        /// <summary>
        /// Gets the action using by this document (e.g. View or Edit mode).
        /// </summary>
        public StockReceiveAction Action
        {
            get { return myAction; }
        }

        #endregion Action

        #region KeepLastModifiedInfo

        /// <summary>
        /// Gets or sets whether this document will keep LastModified and LastModifiedUserID when the document is saved or leave these information to be filled automatically.
        /// Default is False.
        /// </summary>
        public bool KeepLastModifiedInfo
        {
            get { return myKeepLastModifiedInfo; }
            set { myKeepLastModifiedInfo = value; }
        }

        #endregion KeepLastModifiedInfo

        #region Master Fields

        /// <summary>
        /// Gets the primary key of the document.
        /// </summary>
        public long DocKey
        {
            get { return Convert.ToInt64(myRow["DocKey"]); }
        }

        /// <summary>
        /// Gets or sets the document number.
        /// </summary>
        public DBString DocNo
        {
            get { return Convert.ToDBString(myRow["DocNo"]); }
            set { myRow["DocNo"] = Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Gets or sets the document date. Only the date part is kept.
        /// </summary>
        public DBDateTime DocDate
        {
            get { return Convert.ToDBDateTime(myRow["DocDate"]); }
            set
            {
                // The time of day is dropped, so 14:30 on a date is stored as midnight of that
                // date.
                if (value.HasValue)
                    myRow["DocDate"] = Convert.ToDBObject((DBDateTime)((DateTime)value).Date);
                else
                    myRow["DocDate"] = DBNull.Value;
            }
        }

        /// <summary>
        /// Gets or sets the description of the document.
        /// </summary>
        public DBString Description
        {
            get { return Convert.ToDBString(myRow["Description"]); }
            set { myRow["Description"] = Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Gets the total of the document.
        /// </summary>
        public DBDecimal Total
        {
            get { return Convert.ToDBDecimal(myRow["Total"]); }
        }

        /// <summary>
        /// Gets or sets the note of the document. A non-null value is stored as rich text.
        /// </summary>
        public DBString Note
        {
            get { return Convert.ToDBString(myRow["Note"]); }
            set
            {
                if (value.HasValue)
                    myRow["Note"] = Rtf.ToArialRichText((string)value);
                else
                    myRow["Note"] = Convert.ToDBObject(value);
            }
        }

        /// <summary>
        /// Gets or sets remark 1.
        /// </summary>
        public DBString Remark1
        {
            get { return Convert.ToDBString(myRow["Remark1"]); }
            set { myRow["Remark1"] = Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Gets or sets remark 2.
        /// </summary>
        public DBString Remark2
        {
            get { return Convert.ToDBString(myRow["Remark2"]); }
            set { myRow["Remark2"] = Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Gets or sets remark 3.
        /// </summary>
        public DBString Remark3
        {
            get { return Convert.ToDBString(myRow["Remark3"]); }
            set { myRow["Remark3"] = Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Gets or sets remark 4.
        /// </summary>
        public DBString Remark4
        {
            get { return Convert.ToDBString(myRow["Remark4"]); }
            set { myRow["Remark4"] = Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Gets how many times the document has been printed.
        /// </summary>
        public short PrintCount
        {
            get { return Convert.ToInt16(myRow["PrintCount"]); }
        }

        /// <summary>
        /// Gets whether the document has been cancelled (voided).
        /// </summary>
        public bool Cancelled
        {
            get { return Convert.TextToBoolean(myRow["Cancelled"]); }
        }

        /// <summary>
        /// Gets the last modified time of the document.
        /// </summary>
        public DBDateTime LastModified
        {
            get { return Convert.ToDBDateTime(myRow["LastModified"]); }
        }

        /// <summary>
        /// Gets the user id who last modified the document.
        /// </summary>
        public DBString LastModifiedUserID
        {
            get { return Convert.ToDBString(myRow["LastModifiedUserID"]); }
        }

        /// <summary>
        /// Gets the creation time of the document.
        /// </summary>
        public DBDateTime CreatedTimeStamp
        {
            get { return Convert.ToDBDateTime(myRow["CreatedTimeStamp"]); }
        }

        /// <summary>
        /// Gets the user id who created the document.
        /// </summary>
        public DBString CreatedUserID
        {
            get { return Convert.ToDBString(myRow["CreatedUserID"]); }
        }

        /// <summary>
        /// Gets or sets the reference document number.
        /// </summary>
        public DBString RefDocNo
        {
            get { return Convert.ToDBString(myRow["RefDocNo"]); }
            set { myRow["RefDocNo"] = Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Gets or sets whether the document can be synchronized.
        /// </summary>
        public bool CanSync
        {
            get { return Convert.TextToBoolean(myRow["CanSync"]); }
            set { myRow["CanSync"] = Convert.BooleanToText(value); }
        }

        /// <summary>
        /// Gets or sets the raw text of the external link field.
        /// </summary>
        public DBString ExternalLinkText
        {
            get { return Convert.ToDBString(myRow["ExternalLink"]); }
            set { myRow["ExternalLink"] = Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Gets the external link of the document.
        /// </summary>
        public CYDETOR.TelroNex.Common.ExternalLink ExternalLink
        {
            get { return new CYDETOR.TelroNex.Common.ExternalLink(myRow, "ExternalLink"); }
        }

        /// <summary>
        /// Gets the user defined fields of the document.
        /// </summary>
        public CYDETOR.TelroNex.Data.UDFRecord UDF
        {
            get { return new CYDETOR.TelroNex.Data.UDFRecord(myRow); }
        }

        #endregion Master Fields

        #endregion Public Properties

        #region Public Methods

        #region CanCopyMasterField

        /// <summary>
        /// Checks whether to allow copy of the specified master field.
        /// </summary>
        /// <param name="columnName">The field name to check for.</param>
        /// <returns>True if the fields can be copied, False if cannot.</returns>
        public static bool CanCopyMasterField(string columnName)
        {
            // These fields identify, number or audit a document. They are never copied into
            // another document.
            string[] excludeList = new string[] { 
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
            };
            foreach (string s in excludeList)
            {
                if (string.Compare(s, columnName, true) == 0)
                    return false;
            }
            return true;
        }

        #endregion CanCopyMasterField

        #region CanCopyDetailField

        /// <summary>
        /// Checks whether to allow copy of the specified detail field.
        /// </summary>
        /// <param name="columnName">The field name to check for.</param>
        /// <returns>True if the fields can be copied, False if cannot.</returns>
        public static bool CanCopyDetailField(string columnName)
        {
            // Key, parent and ordering fields are given new values for each new line and are never
            // copied.
            string[] excludeList = new string[] { 
                "DtlKey",
                "DocKey",
                "Seq",
                "Guid"
            };
            foreach (string s in excludeList)
            {
                if (string.Compare(s, columnName, true) == 0)
                    return false;
            }
            return true;
        }

        #endregion CanCopyDetailField

        #region SaveToTempDocument

        /// <summary>
        /// Save current document to a temporary document folder. The saved temp document can be load later.
        /// </summary>
        /// <param name="saveReason">An arbitrary reason of why to save this document.</param>
        public void SaveToTempDocument(string saveReason)
        {
            this.Command.SaveToTempDocument(this, saveReason);
        }

        #endregion SaveToTempDocument

        #region Save

        /// <summary>
        /// Save the Stock Receive document to the database.
        /// </summary>
        /// <param name="userID">User id of who is doing the saving.</param>
        [Obsolete("The userID parameter will be ignored.")]
        public void Save(string userID)
        {
            this.Save();
        }

        /// <summary>
        /// Save the Stock Receive document to the database.
        /// </summary>
        /// <remarks>
        /// Will throw <see cref="AbortException"/> if <see cref="ConfirmSerialNumberQuantityNotMatchEvent"/> return False.
        /// </remarks>
        public void Save()
        {
            // Saving is allowed only in Edit or New mode. On success the document always returns
            // to View, even when nothing was modified and no data is written.
            if (this.myAction == StockReceiveAction.View)
                throw new Exception(Localizer.GetString(StockReceiveStringId.ErrorMessage_CannotSave));

            // Checks come in this order: login, licence transaction count, fiscal-year date, then
            // serial-number quantity. Any of them throwing stops the save before the row is
            // touched.
            this.myUserAuthentication.CheckHasLogined();

            LicenseControl.TransactionControl.CheckTransactionCount(this.myCommand.DBSetting);
            // The cast requires DocDate to have a value. A null DocDate fails here.
            this.myCommand.myFiscalYear.CheckTransactionDate((DateTime)this.DocDate, "StockReceive", this.myCommand.DBSetting);
            CheckSerialNumberQuantityNotMatch();

            #region IsModified
            
            // The document counts as modified if the master row, any live detail row, or any
            // deleted detail row is changed.
            bool isModified = myRow.RowState != DataRowState.Unchanged;
            foreach (DataRow row in GetValidDetailRows())
            {
                if (!isModified && row.RowState != DataRowState.Unchanged)
                    isModified = true;

                // Lines with an item code must have a Location and a Qty above zero. A Qty of
                // exactly zero is rejected as well. Lines without an item code are not checked.
                if (row["ItemCode"].ToString().Length > 0)
                {
                    if (row["Location"] == DBNull.Value)
                    {
                        throw new NullLocationException();
                    }
                    if (Convert.ToDecimal(row["Qty"]) <= 0)
                    {
                        throw new NotAllowNegativeQuantityException();
                    }
                }
            }

            // Deleted rows are not in GetValidDetailRows, so they are checked separately.
            // Otherwise a save that only removes lines would not be treated as a change.
            if (!isModified && myDetailTable.Select("", "Seq", DataViewRowState.Deleted).Length > 0)
                isModified = true;

            #endregion IsModified

            if (isModified)
            {
                // The last-modified stamp is always set for new documents. For edits it is kept
                // only when KeepLastModifiedInfo is on.
                if (!myKeepLastModifiedInfo || myAction == StockReceiveAction.New)
                {
                    myRow["LastModifiedUserID"] = this.myUserAuthentication.LoginUserID;
                    myRow["LastModified"] = myCommand.DBSetting.GetServerTime();
                }
                // On the first save the creation stamp and user are taken from the last-modified
                // values. This works only because those values are set just above.
                if (Convert.ToDateTime(myRow["CreatedTimeStamp"]) == DateTime.MinValue)
                    myRow["CreatedTimeStamp"] = myRow["LastModified"];
                if (myRow["CreatedUserID"].ToString().Length == 0)
                    myRow["CreatedUserID"] = myRow["LastModifiedUserID"];

                // LastUpdate goes up by one on every real save, for example 4 becomes 5.
                myRow["LastUpdate"] = Convert.ToInt32(myRow["LastUpdate"]) + 1;
                myRow.EndEdit();
                this.myCommand.SaveData(this);
            }

            myAction = StockReceiveAction.View;
        }

        /// <summary>
        /// Throws AbortException only when rows do not match and a subscriber answers false. With
        /// no subscriber the save goes ahead anyway.
        /// </summary>
        private void CheckSerialNumberQuantityNotMatch()
        {
            DataTable notMatchTable = SerialNumberHelper.GetSerialNumberNotMatchTable(myCommand.DBSetting, myDetailTable, mySerialNoTable);
            if (notMatchTable != null && ConfirmSerialNumberQuantityNotMatchEvent != null && 
                !this.ConfirmSerialNumberQuantityNotMatchEvent(this.myCommand.DBSetting, notMatchTable))
            {
                throw new AbortException();
            }
        }

        #endregion Save

        #region Cancel

        /// <summary>
        /// Discard any changes and back to View mode.
        /// </summary>
        /// <remarks>
        /// Any changes that not yet Save(), will be discarded.
        /// </remarks>
        public void Cancel()
        {
            // Rolls back every table in the dataset, including serial numbers, to the last
            // accepted state.
            if (this.myAction == StockReceiveAction.View)
                throw new Exception(Localizer.GetString(StockReceiveStringId.ErrorMessage_CannotCancel));

            this.myDataSet.RejectChanges();
            this.myAction = StockReceiveAction.View;
        }

        #endregion Cancel

        #region Edit

        /// <summary>
        /// Start editing on a view-only Stock Receive document. After done editing, call <see cref="StockReceive.Save()"/> to save the modification.
        /// </summary>
        /// <exception cref="InvalidOperationException">Raised when the document has been currently in Edit or New mode.</exception>
        public void Edit()
        {
            if (myAction == StockReceiveAction.View)
            {
                this.myCommand.myFiscalYear.CheckTransactionDate((DateTime)this.DocDate, "StockReceive", this.myCommand.DBSetting);
                myAction = StockReceiveAction.Edit;
            }
            else
                throw new InvalidOperationException("Cannot edit the document which is in Edit/New mode.");
        }

        #endregion Edit

        #region Delete

        /// <summary>
        /// Delete the document.
        /// </summary>
        /// <exception cref="InvalidOperationException">Raised when the document has been currently in Edit or New mode.</exception>
        public void Delete()
        {
            if (this.myAction == StockReceiveAction.View)
                this.myCommand.Delete(this.DocKey);
            else
                throw new InvalidOperationException("Cannot delete the document which is in Edit/New mode.");
        }

        #endregion Delete

        #region Void/Unvoid

        /// <summary>
        /// Cancel (Void) the document.
        /// </summary>
        /// <param name="userID">User id who is doing the cancel.</param>
        /// <exception cref="InvalidOperationException">Raised when the document has been currently in Edit or New mode.</exception>
        public void CancelDocument(string userID)
        {
            // Voiding moves into Edit, sets Cancelled and saves. If the save fails, the master row
            // is rolled back and the mode returns to View, so the document is not left half-voided
            // in Edit mode.
            if (this.myAction == StockReceiveAction.View)
            {
                this.Edit();
                this.myRow["Cancelled"] = Convert.BooleanToText(true);
                try
                {
                    this.Save(userID);
                }
                catch
                {
                    myAction = StockReceiveAction.View;
                    // Only the master row is rejected. Changes in the detail rows are not rolled
                    // back here.
                    myRow.RejectChanges();
                    throw;
                }
            }
            else
                throw new InvalidOperationException("Cannot void the document which is in Edit/New mode.");
        }

        /// <summary>
        /// Un-cancel (Void) the document.
        /// </summary>
        /// <param name="userID">User id who is doing the un-cancel.</param>
        /// <exception cref="InvalidOperationException">Raised when the document has been currently in Edit or New mode.</exception>
        public void UncancelDocument(string userID)
        {
            // This mirrors CancelDocument and clears the Cancelled flag instead.
            if (this.myAction == StockReceiveAction.View)
            {
                this.Edit();
                this.myRow["Cancelled"] = Convert.BooleanToText(false);
                try
                {
                    this.Save(userID);
                }
                catch
                {
                    myAction = StockReceiveAction.View;
                    myRow.RejectChanges();
                    throw;
                }
            }
            else
                throw new InvalidOperationException("Cannot un-void the document which is in Edit/New mode.");
        }

        #endregion

        #region ExportAsXml

        /// <summary>
        /// Exports the Stock Receive document as an XML format string.
        /// </summary>
        /// <returns>Document in XML format</returns>
        /// <remarks>
        /// You could use this method to produce a text exchange format that you choose to save the document.
        /// </remarks>
        public string ExportAsXml()
        {
            StringWriter writer = new StringWriter();
            this.myDataSet.WriteXml(writer, XmlWriteMode.WriteSchema);
            return writer.ToString();
        }

        #endregion ExportAsXml

        #region ImportFromXml

        /// <summary>
        /// Import Stock Receive document information from a previously exported XML format string.
        /// </summary>
        /// <param name="xmlString">The XML format string representing the Stock Receive document.</param>
        /// <param name="wholeDocument">
        /// If this value is False, only the detail part of the document will be imported. The master part such as a company information
        /// will be ignored.
        /// </param>
        /// <remarks>
        /// You must ensure that the document being imported match the document type and the Stock Receive document is in Edit/New mode before calling this method.
        /// </remarks>
        public void ImportFromXml(string xmlString, bool wholeDocument)
        {
            // DTDs are prohibited and no resolver is set, so the XML is read without fetching any
            // external entity.
            DataSet tempDataSet = new DataSet();
            StringReader reader = new StringReader(xmlString);
            XmlReaderSettings readerSettings = new XmlReaderSettings();
            readerSettings.DtdProcessing = DtdProcessing.Prohibit;
            readerSettings.XmlResolver = null;
            using (XmlReader xmlReader = XmlReader.Create(reader, readerSettings))
            {
                tempDataSet.ReadXml(xmlReader, XmlReadMode.Auto);
            }
            this.ImportFromDataSet(tempDataSet, wholeDocument);
        }

        #region ImportFromDataSet

        /// <summary>
        /// Import Stock Receive document information from a DataSet.
        /// </summary>
        /// <param name="newDataSet">The dataset containing the Stock Receive document information imported from.</param>
        /// <param name="wholeDocument">
        /// If this value is False, only the detail part of the document will be imported. The master part such as a company information
        /// will be ignored.
        /// </param>
        /// <remarks>
        /// You must ensure that the document being imported match the document type and the Stock Receive document is in Edit/New mode before calling this method.
        /// </remarks>
        public void ImportFromDataSet(DataSet newDataSet, bool wholeDocument)
        {
            // Import is done only in Edit or New mode. The first table must be named "Master",
            // otherwise nothing is imported.
            if (this.myAction == StockReceiveAction.View)
                throw new Exception(Localizer.GetString(StockReceiveStringId.ErrorMessage_CannotImport));

            if (newDataSet.Tables.Count > 0 && newDataSet.Tables[0].TableName == "Master")
            {
                // import master part of the document
                if (wholeDocument)
                {
                    // The master fields are taken from the first row of the source. Key,
                    // numbering, audit and total fields are skipped by CanCopyMasterField.
                    this.myMasterTable.BeginLoadData();
                    try
                    {
                        DataTable newMasterTable = newDataSet.Tables[0];
                        if (newMasterTable.Rows.Count > 0)
                        {
                            DataRow newRow = newMasterTable.Rows[0];
                            foreach (DataColumn col in newMasterTable.Columns)
                            {
                                if (StockReceive.CanCopyMasterField(col.ColumnName))
                                {
                                    int index = this.myMasterTable.Columns.IndexOf(col.ColumnName);
                                    if (index >= 0)
                                        this.myRow[index] = newRow[col];
                                }
                            }							
                        }
                    }
                    finally
                    {
                        this.myMasterTable.EndLoadData();
                    }
                }

                // import detail part of the document
                if (newDataSet.Tables.Count > 1)
                {
                    DataTable newDetailTable = newDataSet.Tables[1];
                    // Rows are added in the source's Seq order when that column exists. Each gets
                    // a fresh DtlKey and Seq from AddDetail.
                    DataView view = new DataView(newDetailTable);
                    if (newDetailTable.Columns.IndexOf("Seq") >= 0)
                        view.Sort = "Seq";

                    // Column-changed handling is off during the import, so item lookup, unit-cost
                    // refresh and serial prompts do not run for imported values. The Total is
                    // recomputed once in EndLoadDetailData.
                    this.BeginLoadDetailData();
                    try
                    {
                        for (int i = 0; i < view.Count; i++)
                        {
                            DataRowView newRow = view[i];
                            DataRow copyToRow = null;

                            foreach (DataColumn col in newDetailTable.Columns)
                            {
                                if (StockReceive.CanCopyDetailField(col.ColumnName))
                                {
                                    int index = this.myDetailTable.Columns.IndexOf(col.ColumnName);
                                    if (index >= 0)
                                    {
                                        // A detail row is created only when at least one column
                                        // can be copied, so a source row with no matching columns
                                        // adds nothing.
                                        if (copyToRow == null)
                                            copyToRow = this.AddDetail().Row;
                                        copyToRow[index] = newRow[col.ColumnName];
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

        #endregion ImportFromDataSet

        #endregion ImportFromXml

        #region ImportFromTabDelimitedText

        /// <summary>
        /// Import Stock Receive document information from a tab-delimited text format string.
        /// </summary>
        /// <param name="tabText">The tab-delimited format string representing the Stock Receive document.</param>
        /// <param name="wholeDocument">
        /// If this value is False, only the detail part of the document will be imported. The master part such as a company information
        /// will be ignored.
        /// </param>
        /// <returns>
        /// Return True if there are modification on the Stock Receive document, return False if there are no modification.
        /// The return value is used to indicate whether a Save() should be called afterwards.
        /// </returns>
        /// <remarks>
        /// You must check that the Stock Receive document is in Edit/New mode before calling this methods.
        /// </remarks>
        public bool ImportFromTabDelimitedText(string tabText, bool wholeDocument)
        {
            // Fewer than two columns means there are no name/value pairs, and the method returns
            // false without changes.
            DataTable tempTable = StringHelper.TabDelimittedTextToDataTable(tabText);
            if (tempTable.Columns.Count < 2)
                return false;
            
            bool hadApply = false;
            DataTable masterTable = this.myDataSet.Tables["Master"];
            DataTable detailTable = this.myDataSet.Tables["Detail"];
            DataRow masterRow = masterTable.Rows[0];
            for (int i = 0; i < tempTable.Rows.Count; i++)
            {
                DataRow row = tempTable.Rows[i];
                if (wholeDocument)
                    hadApply = this.ImportToMasterTable(hadApply, masterRow, row, i);
                // The first row whose first cell is "ItemCode" is the detail header. Every row
                // after it is a detail line, and any rows after the detail block are no longer
                // read as master fields.
                if (string.Compare(row[0].ToString(), "ItemCode", true, CultureInfo.InvariantCulture) == 0)
                {
                    DataRow columnRow = row;
                    for (int j = i + 1; j < tempTable.Rows.Count; j++)
                    {
                        hadApply = this.ImportToDetailTable(tempTable, hadApply, j, columnRow);
                    }
                    break;
                }
            }

            return hadApply;
        }

        /// <summary>
        /// Applies one "name&lt;TAB&gt;value" row to the master. The name is matched without regard
        /// to case, and "Date" is an alias for DocDate. Rows with an empty value or an unknown name
        /// are skipped.
        /// </summary>
        private bool ImportToMasterTable(bool hadApply, DataRow masterRow, DataRow row, int currentRowIndex)
        {
            if (row[1].ToString().Length > 0)
            {
                #region Setting Master Field Type

                Hashtable stringTable = new Hashtable();
                stringTable.Add("docno", null);
                stringTable.Add("description", null);
                stringTable.Add("refdocno", null);
                stringTable.Add("remark1", null);
                stringTable.Add("remark2", null);
                stringTable.Add("remark3", null);
                stringTable.Add("remark4", null);

                Hashtable decimalTable = new Hashtable();
                Hashtable intTable = new Hashtable();
                Hashtable booleanTable = new Hashtable();
                Hashtable dateTimeTable = new Hashtable();

                UDFUtil udfUtil = new UDFUtil(this.myCommand.myDBSetting);
                foreach (UDFColumn col in udfUtil.GetUDF("RCV"))
                {
                    if (col.Type == UDFType.Bit)
                        booleanTable.Add(col.FieldName.ToLowerInvariant(), null);
                    else if (col.Type == UDFType.DateTime)
                        dateTimeTable.Add(col.FieldName.ToLowerInvariant(), null);
                    else if (col.Type == UDFType.Text
                        || col.Type == UDFType.Text
                        || col.Type == UDFType.Text)
                        stringTable.Add(col.FieldName.ToLowerInvariant(), null);
                    else if (col.Type == UDFType.Decimal)
                        decimalTable.Add(col.FieldName.ToLowerInvariant(), null);
                    else if (col.Type == UDFType.Int)
                        intTable.Add(col.FieldName.ToLowerInvariant(), null);
                }

                #endregion Setting Master Field Type

                #region Write Value into Master Table

                bool hasImport = false;
                string headerText = row[0].ToString().ToLowerInvariant();
                if (headerText == "date")
                    headerText = "docdate";
                if (masterRow.Table.Columns.Contains(headerText))
                {
                    if (stringTable.ContainsKey(headerText))
                    {
                        // Text longer than the column's MaxLength is cut to fit rather than
                        // rejected. A MaxLength of 0 or less means no limit.
                        int maxLength = masterRow.Table.Columns[headerText].MaxLength;
                        if (maxLength > 0 && row[1].ToString().Length > maxLength)
                            masterRow[headerText] = row[1].ToString().Substring(0, maxLength);
                        else
                            masterRow[headerText] = row[1].ToString();
                        hasImport = true;
                    }
                    else if (dateTimeTable.ContainsKey(headerText))
                    {
                        try
                        {
                            // An unparseable date becomes DBNull through ConvertToDateTimeFormat
                            // rather than an exception, so the error branch is not reached by a
                            // bad date string.
                            masterRow[headerText] = this.ConvertToDateTimeFormat(row[1].ToString());
                        }
                        catch
                        {
                            throw new AppException(Localizer.GetString(StockReceiveStringId.ErrorMessage_InvalidDateFormat, headerText, currentRowIndex));
                        }
                        hasImport = true;
                    }
                    else if (decimalTable.ContainsKey(headerText))
                    {
                        try
                        {
                            masterRow[headerText] = Convert.ToDecimal(row[1]);
                        }
                        catch
                        {
                            throw new AppException(Localizer.GetString(StockReceiveStringId.ErrorMessage_InvalidNumberFormat, headerText, currentRowIndex));
                        }
                        hasImport = true;
                    }
                    else if (intTable.ContainsKey(headerText))
                    {
                        try
                        {
                            masterRow[headerText] = Convert.ToInt32(row[1]);
                        }
                        catch
                        {
                            throw new AppException(Localizer.GetString(StockReceiveStringId.ErrorMessage_InvalidNumberFormat, headerText, currentRowIndex));
                        }
                        hasImport = true;
                    }
                    else if (booleanTable.ContainsKey(headerText))
                    {
                        masterRow[headerText] = Convert.BooleanToText(Convert.TextToBoolean(row[1]));
                        hasImport = true;
                    }
                    else if (headerText == "docdate")
                    {
                        try
                        {
                            // An unparseable DocDate keeps the old date, but the row still counts
                            // as imported.
                            object converted = this.ConvertToDateTimeFormat(row[1].ToString());
                            if (converted != DBNull.Value)
                                this.DocDate = (DBDateTime)(DateTime)converted;
                        }
                        catch
                        {
                            throw new AppException(Localizer.GetString(StockReceiveStringId.ErrorMessage_InvalidDateFormat, "Date", currentRowIndex));
                        }
                        hasImport = true;
                    }
                }

                #endregion Write Value into Master Table

                if (hasImport)
                    hadApply = true;
            }
            return hadApply;
        }

        /// <summary>
        /// Adds one detail line from a data row. Each cell is matched to a detail column through
        /// the header row. Qty, UnitCost and SubTotal are rounded with the decimal settings. Empty
        /// cells are skipped, but the line itself is always added.
        /// </summary>
        private bool ImportToDetailTable(DataTable tempTable, bool hadApply, int currentRowIndex, DataRow columnRow)
        {
            StockReceiveDetail detail = this.AddDetail();
            DataRow detailRow = detail.Row;
            if (detail != null)
            {
                DataRow row = tempTable.Rows[currentRowIndex];

                #region Setting Detail Field Type

                Hashtable stringTable = new Hashtable();
                stringTable.Add("itemcode", null);
                stringTable.Add("description", null);
                stringTable.Add("uom", null);
                stringTable.Add("batchno", null);
                stringTable.Add("location", null);
                stringTable.Add("projno", null);
                stringTable.Add("deptno", null);

                Hashtable furtherDescTable = new Hashtable();
                furtherDescTable.Add("furtherdescription", null);

                Hashtable booleanTable = new Hashtable();
                booleanTable.Add("printout", null);

                Hashtable dateTimeTable = new Hashtable();
                Hashtable memoTable = new Hashtable();
                Hashtable decimalTable = new Hashtable();
                Hashtable intTable = new Hashtable();

                UDFUtil udfUtil = new UDFUtil(this.myCommand.myDBSetting);
                foreach (UDFColumn col in udfUtil.GetUDF("RCVDTL"))
                {
                    if (col.Type == UDFType.Bit)
                        booleanTable.Add(col.FieldName.ToLowerInvariant(), null);
                    else if (col.Type == UDFType.DateTime)
                        dateTimeTable.Add(col.FieldName.ToLowerInvariant(), null);
                    else if (col.Type == UDFType.Memo)
                        memoTable.Add(col.FieldName.ToLowerInvariant(), null);
                    else if (col.Type == UDFType.Text)
                        furtherDescTable.Add(col.FieldName.ToLowerInvariant(), null);
                    else if (col.Type == UDFType.Text
                        || col.Type == UDFType.Text
                        || col.Type == UDFType.Text)
                        stringTable.Add(col.FieldName.ToLowerInvariant(), null);
                    else if (col.Type == UDFType.Decimal)
                        decimalTable.Add(col.FieldName.ToLowerInvariant(), null);
                    else if (col.Type == UDFType.Int)
                        intTable.Add(col.FieldName.ToLowerInvariant(), null);
                }

                #endregion Setting Detail Field Type

                #region Write Value into Detail Table

                foreach (DataColumn col in tempTable.Columns)
                {
                    if (row[col].ToString().Length > 0)
                    {
                        bool hasImport = false;

                        string headerText = columnRow[col].ToString().ToLowerInvariant();
                        if (detailRow.Table.Columns.Contains(headerText))
                        {
                            if (stringTable.ContainsKey(headerText))
                            {
                                int maxLength = detailRow.Table.Columns[headerText].MaxLength;
                                if (maxLength > 0 && row[col].ToString().Length > maxLength)
                                    detailRow[headerText] = row[col].ToString().Substring(0, maxLength);
                                else
                                    detailRow[headerText] = row[col].ToString();
                                hasImport = true;
                            }

                            #region else if (memoTable.ContainsKey(headerText))

                            else if (memoTable.ContainsKey(headerText))
                            {
                                detailRow[headerText] = row[col].ToString();
                                hasImport = true;
                            }

                            #endregion Memo

                            #region else if (furtherDescTable.ContainsKey(headerText))

                            else if (furtherDescTable.ContainsKey(headerText))
                            {
                                // FurtherDescription and Text UDFs are stored as rich text.
                                detailRow[headerText] = Rtf.ToArialRichText(row[col].ToString());
                                hasImport = true;
                            }

                            #endregion FurtherDescription

                            #region else if (dateTimeTable.ContainsKey(headerText))

                            else if (dateTimeTable.ContainsKey(headerText))
                            {
                                try
                                {
                                    detailRow[headerText] = this.ConvertToDateTimeFormat(row[col].ToString());
                                }
                                catch
                                {
                                    throw new AppException(Localizer.GetString(StockReceiveStringId.ErrorMessage_InvalidDateFormat, headerText, currentRowIndex));
                                }
                                hasImport = true;
                            }

                            #endregion DateTime

                            #region else if (booleanTable.ContainsKey(headerText))

                            else if (booleanTable.ContainsKey(headerText))
                            {
                                detailRow[headerText] = Convert.BooleanToText(Convert.TextToBoolean(row[col]));
                                hasImport = true;
                            }

                            #endregion Boolean

                            #region else if (decimalTable.ContainsKey(headerText))

                            else if (decimalTable.ContainsKey(headerText))
                            {
                                try
                                {
                                    detailRow[headerText] = Convert.ToDecimal(row[col]);
                                    hasImport = true;
                                }
                                catch
                                {
                                    throw new AppException(Localizer.GetString(StockReceiveStringId.ErrorMessage_InvalidNumberFormat, headerText, currentRowIndex));
                                }
                            }

                            #endregion Decimal

                            #region else if (intTable.ContainsKey(headerText))

                            else if (intTable.ContainsKey(headerText))
                            {
                                try
                                {
                                    detailRow[headerText] = Convert.ToInt32(row[col]);
                                    hasImport = true;
                                }
                                catch
                                {
                                    throw new AppException(Localizer.GetString(StockReceiveStringId.ErrorMessage_InvalidNumberFormat, headerText, currentRowIndex));
                                }
                            }

                            #endregion Int

                            #region else if (headerText == "qty")

                            else if (headerText == "qty")
                            {
                                try
                                {
                                    detailRow[headerText] = this.myDecimalSetting.RoundQuantity(Convert.ToDecimal(row[col]));
                                    hasImport = true;
                                }
                                catch
                                {
                                    throw new AppException(Localizer.GetString(StockReceiveStringId.ErrorMessage_InvalidNumberFormat, headerText, currentRowIndex));
                                }
                            }

                            #endregion Qty

                            #region else if (headerText == "unitcost")

                            else if (headerText == "unitcost")
                            {
                                try
                                {
                                    detailRow[headerText] = this.myDecimalSetting.RoundCost(Convert.ToDecimal(row[col]));
                                    hasImport = true;
                                }
                                catch
                                {
                                    throw new AppException(Localizer.GetString(StockReceiveStringId.ErrorMessage_InvalidNumberFormat, headerText, currentRowIndex));
                                }
                            }

                            #endregion UnitCost

                            #region else if (headerText == "subtotal")

                            else if (headerText == "subtotal")
                            {
                                try
                                {
                                    detailRow["Subtotal"] = this.myDecimalSetting.RoundCurrency(Convert.ToDecimal(row[col]));
                                    hasImport = true;
                                }
                                catch
                                {
                                    throw new AppException(Localizer.GetString(StockReceiveStringId.ErrorMessage_InvalidNumberFormat, "SubTotal", currentRowIndex));
                                }
                            }

                            #endregion SubTotal
                        }

                        if (hasImport)
                            hadApply = true;
                    }
                }

                #endregion Write Value into Detail Table
            }

            return hadApply;
        }

        /// <summary>
        /// Tries the configured short date format first and then MM/dd/yyyy. It returns DBNull when
        /// both fail.
        /// </summary>
        private object ConvertToDateTimeFormat(string dateTimeString)
        {
            DateTimeFormatInfo dateTimeFormatInfo = new DateTimeFormatInfo();
            dateTimeFormatInfo.ShortDatePattern = myCommand.GeneralSetting.ShortDateFormat;

            try
            {
                return System.Convert.ToDateTime(dateTimeString, dateTimeFormatInfo);
            }
            catch
            {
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

        #endregion ImportFromTabDelimitedText

        #region ExportAsTabDelimitedText

        /// <summary>
        /// Exports the Stock Receive document as an tab-delimited text format string.
        /// </summary>
        /// <returns>Document in tab-delimited text format</returns>
        /// <remarks>
        /// You could use this method to produce a text exchange format that you choose to save the document.
        /// </remarks>
        public string ExportAsTabDelimiterText()
        {
            // Layout: a title line, a blank line, name/value master rows, then a tab-separated
            // detail header and one line per row in Seq order. ImportFromTabDelimitedText finds
            // the detail block by the leading "ItemCode" header.
            string docName = "Stock Receive";

            StringBuilder writer = new StringBuilder();

            writer.AppendLine(CYDETOR.Application.OEM.GetCurrentOEM().ProductName + " " + docName);
            writer.AppendLine();

            DataTable masterTable = this.myDataSet.Tables["Master"];
            DataTable detailTable = this.myDataSet.Tables["Detail"];

            DataRow masterRow = masterTable.Rows[0];
            writer.AppendLine("DocNo" + "\t" + this.DocNo.ToString());
            // The cast requires DocDate to have a value.
            DateTime docDate = (DateTime)this.DocDate;
            writer.AppendLine("Date" + "\t" + myCommand.GeneralSetting.FormatDate(docDate));
            writer.AppendLine("Description" + "\t" + this.Description.ToString());
            writer.AppendLine("RefDocNo" + "\t" + this.RefDocNo.ToString());
            writer.AppendLine("Remark1" + "\t" + this.Remark1.ToString());
            writer.AppendLine("Remark2" + "\t" + this.Remark2.ToString());
            writer.AppendLine("Remark3" + "\t" + this.Remark3.ToString());
            writer.AppendLine("Remark4" + "\t" + this.Remark4.ToString());

            #region Export UDF

            UDFUtil udfUtil = new UDFUtil(this.myCommand.myDBSetting);

            // make master field UDF export
            foreach (UDFColumn col in udfUtil.GetUDF("RCV"))
            {
                if (masterTable.Columns.Contains(col.FieldName))
                {
                    if (col.Type == UDFType.Text
                        || col.Type == UDFType.Text
                        || col.Type == UDFType.Memo
                        || col.Type == UDFType.Text)
                    {
                        writer.AppendLine(col.FieldName + "\t"
                            + StringHelper.AddDoubleQuoteString(masterRow[col.FieldName].ToString()));
                    }
                    else if (col.Type == UDFType.Bit)
                    {
                        writer.AppendLine(col.FieldName + "\t" + Convert.TextToBoolean(masterRow[col.FieldName]).ToString());
                    }
                    else if (col.Type == UDFType.DateTime)
                    {
                        string dateString = "";
                        if (masterRow[col.FieldName] != DBNull.Value)
                            dateString = this.myCommand.GeneralSetting.FormatDate(Convert.ToDateTime(masterRow[col.FieldName]));
                        writer.AppendLine(col.FieldName + "\t" + dateString);
                    }
                    else if (col.Type == UDFType.Decimal)
                    {
                        writer.AppendLine(col.FieldName + "\t" + Convert.ToDecimal(masterRow[col.FieldName]));
                    }
                    else if (col.Type == UDFType.Int)
                    {
                        writer.AppendLine(col.FieldName + "\t" + Convert.ToInt32(masterRow[col.FieldName]));
                    }
                }
            }

            #endregion Export UDF

            // make detail field UDF export
            UDFColumn[] detailColumns = new UDFUtil(this.myCommand.myDBSetting).GetUDF("RCVDTL");
            StringBuilder detailHeaderRow = new StringBuilder();
            if (detailTable.Columns.Contains("ItemCode"))
                detailHeaderRow.Append("ItemCode" + "\t");
            if (detailTable.Columns.Contains("Description"))
                detailHeaderRow.Append("Description" + "\t");
            if (detailTable.Columns.Contains("UOM"))
                detailHeaderRow.Append("UOM" + "\t");
            if (detailTable.Columns.Contains("BatchNo"))
                detailHeaderRow.Append("BatchNo" + "\t");
            if (detailTable.Columns.Contains("ProjNo"))
                detailHeaderRow.Append("ProjNo" + "\t");
            if (detailTable.Columns.Contains("DeptNo"))
                detailHeaderRow.Append("DeptNo" + "\t");
            if (detailTable.Columns.Contains("Qty"))
                detailHeaderRow.Append("Qty" + "\t");
            if (detailTable.Columns.Contains("SubTotal"))
                detailHeaderRow.Append("SubTotal" + "\t");
            if (detailTable.Columns.Contains("PrintOut"))
                detailHeaderRow.Append("PrintOut" + "\t");
            if (detailTable.Columns.Contains("Location"))
                detailHeaderRow.Append("Location" + "\t");
            if (detailTable.Columns.Contains("UnitCost"))
                detailHeaderRow.Append("UnitCost" + "\t");
            if (detailTable.Columns.Contains("FurtherDescription"))
                detailHeaderRow.Append("FurtherDescription");
            foreach (UDFColumn detailCol in detailColumns)
            {
                if (detailTable.Columns.Contains(detailCol.FieldName))
                {
                    detailHeaderRow.Append('\t');
                    detailHeaderRow.Append(detailCol.FieldName);
                }
            }
            writer.AppendLine(detailHeaderRow.ToString());

            foreach (DataRow row in detailTable.Select("", "Seq"))
            {
                string detailRow = "";
                if (row.Table.Columns.Contains("ItemCode"))
                    detailRow += StringHelper.AddDoubleQuoteString(row["ItemCode"].ToString()) + "\t";
                if (row.Table.Columns.Contains("Description"))
                    detailRow += StringHelper.AddDoubleQuoteString(row["Description"].ToString()) + "\t";
                if (row.Table.Columns.Contains("UOM"))
                    detailRow += StringHelper.AddDoubleQuoteString(row["UOM"].ToString()) + "\t";
                if (row.Table.Columns.Contains("BatchNo"))
                    detailRow += StringHelper.AddDoubleQuoteString(row["BatchNo"].ToString()) + "\t";
                if (row.Table.Columns.Contains("ProjNo"))
                    detailRow += StringHelper.AddDoubleQuoteString(row["ProjNo"].ToString()) + "\t";
                if (row.Table.Columns.Contains("DeptNo"))
                    detailRow += StringHelper.AddDoubleQuoteString(row["DeptNo"].ToString()) + "\t";
                if (row.Table.Columns.Contains("Qty"))
                {
                    decimal qty = Convert.ToDecimal(row["Qty"]);
                    detailRow += this.myDecimalSetting.FormatQuantity(qty) + "\t";
                }
                if (row.Table.Columns.Contains("SubTotal"))
                {
                    decimal subtotal = Convert.ToDecimal(row["SubTotal"]);
                    detailRow += this.myDecimalSetting.FormatCurrency(subtotal) + "\t";
                }
                if (row.Table.Columns.Contains("PrintOut"))
                    detailRow += Convert.TextToBoolean(row["PrintOut"]).ToString() + "\t";
                if (row.Table.Columns.Contains("Location"))
                    detailRow += StringHelper.AddDoubleQuoteString(row["Location"].ToString()) + "\t";
                if (row.Table.Columns.Contains("UnitCost"))
                {
                    decimal unitCost = Convert.ToDecimal(row["UnitCost"]);
                    detailRow += this.myDecimalSetting.FormatCost(unitCost) + "\t";
                }
                if (row.Table.Columns.Contains("FurtherDescription"))
                {
                    string s = row["FurtherDescription"].ToString();
                    int i = s.Length;
                    // Trailing NUL characters are trimmed before export.
                    while (i > 0 && s[i - 1] == 0)
                        --i;
                    s = s.Substring(0, i);
                    detailRow += StringHelper.AddDoubleQuoteString(s);
                }
                foreach (UDFColumn detailCol in detailColumns)
                {
                    if (row.Table.Columns.Contains(detailCol.FieldName))
                    {
                        if (detailCol.Type == UDFType.Text
                            || detailCol.Type == UDFType.Text
                            || detailCol.Type == UDFType.Memo
                            || detailCol.Type == UDFType.Text)
                        {
                            detailRow += "\t" + StringHelper.AddDoubleQuoteString(row[detailCol.FieldName].ToString());
                        }
                        else if (detailCol.Type == UDFType.Text)
                        {
                            string valueString = row[detailCol.FieldName].ToString();
                            int i = valueString.Length;
                            while (i > 0 && valueString[i - 1] == 0)
                                --i;
                            valueString = valueString.Substring(0, i);
                            detailRow += "\t" + StringHelper.AddDoubleQuoteString(valueString);
                        }
                        else if (detailCol.Type == UDFType.Bit)
                        {
                            detailRow += "\t" + Convert.TextToBoolean(row[detailCol.FieldName]).ToString();
                        }
                        else if (detailCol.Type == UDFType.DateTime)
                        {
                            string dateString = "";
                            if (row[detailCol.FieldName] != DBNull.Value)
                                dateString = this.myCommand.GeneralSetting.FormatDate(Convert.ToDateTime(row[detailCol.FieldName]));
                            detailRow += "\t" + dateString;
                        }
                        else if (detailCol.Type == UDFType.Decimal)
                        {
                            detailRow += "\t" + Convert.ToDecimal(row[detailCol.FieldName]);
                        }
                        else if (detailCol.Type == UDFType.Int)
                        {
                            detailRow += "\t" + Convert.ToInt32(row[detailCol.FieldName]);
                        }
                    }
                }
                writer.AppendLine(detailRow);
            }

            return writer.ToString();
        }

        #endregion ExportAsTabDelimitedText

        #region LoadDetail

        /// <summary>
        /// Begin to load Stock Receive detail data.
        /// </summary>
        /// <remarks>
        /// Every call to this method must be matched with a call to <see cref="EndLoadDetailData"/>, otherwise an unhandled
        /// exception would occur.
        /// </remarks>
        public void BeginLoadDetailData()
        {
            // Must be paired with EndLoadDetailData, which re-attaches the handler and recomputes
            // Total. A missing End leaves cascades off, and a repeated End attaches the handler
            // twice.
            this.myDetailTable.ColumnChanged -= new DataColumnChangeEventHandler(myDetailTable_ColumnChanged);
            this.myDetailTable.BeginLoadData();
        }

        /// <summary>
        /// End loading Stock Receive detail data.
        /// </summary>
        /// <remarks>
        /// Should not call to this method unless you have called <see cref="BeginLoadDetailData"/> once before.<p/>
        /// Typical usage of this methods is during import of a Stock Receive document.
        /// </remarks>
        public void EndLoadDetailData()
        {
            this.myDetailTable.EndLoadData();
            this.myDetailTable.ColumnChanged += new DataColumnChangeEventHandler(myDetailTable_ColumnChanged);
            this.UpdateSubTotal();
        }

        #endregion

        #region GetValidDetailRows

        /// <summary>
        /// Gets all the valid (not deleted) detail rows in the document.
        /// </summary>
        /// <returns>An array of all the valid (not deleted) detail rows.</returns>
        /// <remarks>
        /// This method is usually called by Script Object to get all the valid (not deleted) <see cref="StockReceiveDetail"/>.
        /// </remarks>
        public DataRow[] GetValidDetailRows()
        {
            return this.myDetailTable.Select("", "Seq", DataViewRowState.CurrentRows);
        }

        #endregion GetValidDetailRows

        #region PrepareForDispose

        /// <summary>
        /// Prepare the Stock Receive Document for freeing up the resources.
        /// </summary>
        public void PrepareForDispose()
        {
            // After this call the instance is unusable. The handlers are detached and the tables
            // are emptied and stripped of columns.
            this.myCommand = null;

            this.myMasterTable.ColumnChanged -= new DataColumnChangeEventHandler(myMasterTable_ColumnChanged);

            this.myDetailTable.RowChanged -= new DataRowChangeEventHandler(myDetailTable_RowChanged);
            this.myDetailTable.ColumnChanged -= new DataColumnChangeEventHandler(myDetailTable_ColumnChanged);
            this.myDetailTable.RowDeleting -= new DataRowChangeEventHandler(myDetailTable_RowDeleting);
            this.myDetailTable.RowDeleted -= new DataRowChangeEventHandler(myDetailTable_RowDeleted);
            this.myDetailTable.ColumnChanging -= new DataColumnChangeEventHandler(myDetailTable_ColumnChanging);

            this.myMasterTable.Clear();
            this.myDetailTable.Clear();
            this.myMasterTable.PrimaryKey = null;
            this.myMasterTable.Columns.Clear();
            this.myDetailTable.PrimaryKey = null;
            this.myDetailTable.Columns.Clear();
            mySerialNoTable = null;
        }

        #endregion PrepareForDispose

        #region IsModified

        /// <summary>
        /// Checks if the Stock Receive document is being modified (dirty state)
        /// </summary>
        /// <returns>True if the document has been modified, False otherwise.</returns>
        public bool IsModified()
        {
            // Without a ShadowMaster table the document is always reported as unmodified.
            if (this.myDataSet.Tables.IndexOf("ShadowMaster") < 0)
                return false;

            // Any pending detail change counts. The master is compared by value against its shadow
            // copy.
            if (this.myDetailTable.GetChanges() != null)
                return true;

            DataTable masterTable = this.myDataSet.Tables["Master"];
            DataTable shadowMasterTable = this.myDataSet.Tables["ShadowMaster"];
            bool result = !DataTableHelper.IsTablesEqual(masterTable, shadowMasterTable);
            return result;
        }

        #endregion IsModified

        #region AddDetail

        /// <summary>
        /// Adds a new Stock Receive detail to the last row of current list of details.
        /// </summary>
        /// <returns>The newly created and added detail.</returns>
        /// <exception cref="Exception">Raised when the document has been currently in View mode.</exception>
        /// <example>Usually used to create new detail at the bottom of the document</example>
        public StockReceiveDetail AddDetail()
        {
            if (this.myAction == StockReceiveAction.View)
                throw new Exception(Localizer.GetString(StockReceiveStringId.ErrorMessage_CannotEdit));

            // The new line goes after the highest Seq among live rows.
            int lastSeq = SeqUtils.GetLastSeq(this.GetValidDetailRows());
            return this.InternalAddDetail(lastSeq);
        }

        #endregion AddDetail

        #region GetDetailByDtlKey

        /// <summary>
        /// Get a Stock Receive detail by its primary key.
        /// </summary>
        /// <param name="dtlKey">A primary key value of detail.</param>
        /// <returns>
        /// Return a detail object that has the specified primary key.
        /// Null will be returned if cannot found the primary key.
        /// </returns>
        public StockReceiveDetail GetDetailByDtlKey(long dtlKey)
        {
            // Find needs DtlKey to be the table's primary key. A deleted row returns null here,
            // while EditDetail(long) throws for one instead.
            DataRow detailRow = myDetailTable.Rows.Find(dtlKey);
            if (detailRow == null || detailRow.RowState == DataRowState.Deleted)
                return null;
            return new StockReceiveDetail(detailRow, this);
        }

        #endregion GetDetailByDtlKey

        #region InsertDetailBefore

        /// <summary>
        /// Inserts a new Stock Receive detail to the current document at support position.
        /// </summary>
        /// <param name="index">The index from which the new detail should be inserted before.</param>
        /// <returns>The newly created and inserted detail.</returns>
        /// <exception cref="Exception">Raised when the document has been currently in View mode.</exception>
        /// <example>Usually use to create new detail that is in between existing list of details.</example>
        public StockReceiveDetail InsertDetailBefore(int index)
        {
            if (this.myAction == StockReceiveAction.View)
                throw new Exception(Localizer.GetString(StockReceiveStringId.ErrorMessage_CannotEdit));

            int newSeq = SeqUtils.GetNewSeqAtThisIndex(index, this.GetValidDetailRows());
            return this.InternalAddDetail(newSeq);
        }

        #endregion InsertDetailBefore

        #region EditDetail

        /// <summary>
        /// Edit a Stock Receive detail at supported position.
        /// </summary>
        /// <param name="index">The index of the detail which you want to edit.</param>
        /// <returns>The detail at the specified index to be edited, return null if the index is invalid.</returns>
        /// <exception cref="InvalidOperationException">Raised when the document has been currently in View mode.</exception>
        /// <example>Usually use to edit detail that is in between existing list of details.</example>
        public StockReceiveDetail EditDetail(int index)
        {
            if (this.myAction == StockReceiveAction.View)
                throw new InvalidOperationException("Cannot edit detail in the document which is in View mode.");

            DataRow[] validRows = this.GetValidDetailRows();
            if (index >= 0 && index < validRows.Length)
                return new StockReceiveDetail(validRows[index], this);
            else
                return null;
        }

        /// <summary>
        /// Edit a Stock Receive detail by its primary key.
        /// </summary>
        /// <param name="dtlKey">A primary key of detail.</param>
        /// <returns>
        /// Return a detail object that has the specified primary key to be edited.
        /// Null will be returned if cannot found the primary key.
        /// </returns>
        public StockReceiveDetail EditDetail(long dtlKey)
        {
            if (this.myAction == StockReceiveAction.View)
                throw new InvalidOperationException("Cannot edit detail in the document which is in View mode.");

            DataRow detailRow = this.myDetailTable.Rows.Find(dtlKey);
            if (detailRow == null)
                return null;
            else
            {
                if (detailRow.RowState == DataRowState.Deleted)
                    throw new InvalidOperationException("Cannot edit a deleted detail record.");

                return new StockReceiveDetail(detailRow, this);
            }
        }

        #endregion EditDetail

        #region DeleteDetail

        /// <summary>
        /// Delete a Stock Receive detail at support position.
        /// </summary>
        /// <param name="index">The index of the detail which you want to delete.</param>
        /// <remarks>
        /// The detail is only marked as deleted, the actual deletion will be take place when the calling document save.
        /// </remarks>
        /// <returns>True if delete is successfully, False if failed.</returns>
        /// <exception cref="InvalidOperationException">Raised when the document has been currently in View mode.</exception>
        public bool DeleteDetail(int index)
        {
            if (this.myAction == StockReceiveAction.View)
                throw new InvalidOperationException("Cannot delete detail in the document which is in View mode.");

            DataRow[] validRows = this.GetValidDetailRows();
            if (index >= 0 && index < validRows.Length)
            {
                // Delete only marks the row, so it still exists until the save and can be rolled
                // back by Cancel. Deleting a row raises RowDeleted, which refreshes Total.
                validRows[index].Delete();
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Delete a Stock Receive detail by its primary key.
        /// </summary>
        /// <param name="dtlKey">A primary key of detail.</param>
        /// <returns>
        /// Return true if detail has been successfully deleted.
        /// Return false if the primary key cannot be found in detail or has been already deleted.
        /// </returns>
        /// <exception cref="InvalidOperationException">Raised when the document has been currently in View mode.</exception>
        public bool DeleteDetail(long dtlKey)
        {
            if (this.myAction == StockReceiveAction.View)
                throw new InvalidOperationException("Cannot delete detail in the document which is in View mode.");

            DataRow detailRow = this.myDetailTable.Rows.Find(dtlKey);
            if (detailRow == null || detailRow.RowState == DataRowState.Deleted)
                return false;
            else
            {
                detailRow.Delete();
                return true;
            }
        }

        #endregion DeleteDetail

        #region ClearDetails

        /// <summary>
        /// Delete all the Stock Receive document details.
        /// </summary>
        /// <exception cref="Exception">Raised when the document has currently in View mode and cannot edit.</exception>
        public void ClearDetails()
        {
            if (this.myAction == StockReceiveAction.View)
                throw new Exception(Localizer.GetString(StockReceiveStringId.ErrorMessage_CannotEdit));

            DataRow[] validRows = this.GetValidDetailRows();
            foreach (DataRow row in validRows)
            {
                row.Delete();
            }
        }

        #endregion ClearDetails

        #region CalcSubTotal

        /// <summary>
        /// Calculate SubTotal of the specified detail table row.
        /// </summary>
        /// <param name="row">The detail row which is about to calculated SubTotal.</param>
        public void CalcSubTotal(DataRow row)
        {
            // SubTotal is cleared only when both Qty and UnitCost are null. Otherwise both are
            // rounded first and then multiplied, for example Qty 3 × UnitCost 2.5 = 7.50, after
            // which the product is rounded to currency.
            if (row["Qty"] == DBNull.Value && row["UnitCost"] == DBNull.Value)
                row["SubTotal"] = DBNull.Value;
            else
            {
                decimal qty = this.myDecimalSetting.RoundQuantity(row["Qty"]);
                decimal unitCost = this.myDecimalSetting.RoundCost(row["UnitCost"]);
                decimal subTotal = this.myDecimalSetting.RoundCurrency(qty * unitCost);
                row["SubTotal"] = subTotal;
            }
        }

        #endregion CalcSubTotal

        #region UpdateSubTotal

        /// <summary>
        /// Update the Total of the document from the SubTotal of all the detail rows.
        /// </summary>
        public void UpdateSubTotal()
        {
            // Sums SubTotal over non-deleted rows only, so removed lines drop out of Total.
            decimal total;
            total = 0;
            foreach (DataRow row in this.GetValidDetailRows())
            {
                total += Convert.ToDecimal(row["SubTotal"]);
            }

            // BeginEdit and EndEdit around the write make the change to Total commit as one edit
            // of the master row.
            myRow.BeginEdit();
            myRow["Total"] = total;
            myRow.EndEdit();
        }

        #endregion UpdateSubTotal

        #region RecalcRows

        /// <summary>
        /// Recalculate actual subtotal value of the detail rows passed in from <paramref name="rowList"/>.
        /// </summary>
        /// <param name="rowList">The detail row list that need to be recalculated.</param>
        public void RecalcRows(DataRow[] rowList)
        {
            this.BeginLoadDetailData();
            foreach (DataRow row in rowList)
            {
                this.CalcSubTotal(row);
            }
            this.EndLoadDetailData();
        }

        #endregion RecalcRows

        #region RecalcAll

        /// <summary>
        /// Recalculate actual subtotal value of all the detail rows in the document.
        /// </summary>
        public void RecalcAll()
        {
            this.RecalcRows(this.GetValidDetailRows());
        }

        #endregion RecalcAll

        #region UpdateUnitCost

        /// <summary>
        /// Update unit cost value of the specific row.
        /// </summary>
        /// <param name="r">The detail row which is about to update unit cost.</param>
        public void UpdateUnitCost(DataRow r)
        {
            {
                // No cost lookup is made without both an item and a location. In that case the
                // existing UnitCost is kept.
                if (r["ItemCode"] == DBNull.Value || r["Location"] == DBNull.Value)
                    return;

                // A quantity of zero or less leaves UnitCost unchanged.
                if (Convert.ToDecimal(r["Qty"]) > 0)
                {
                    UTDCostHelper unitCost = UTDCostHelper.Create(this.myCommand.DBSetting,
                        r["ItemCode"].ToString(),
                        r["UOM"].ToString(),
                        r["Location"].ToString(),
                        r["BatchNo"],
                        (DateTime)this.DocDate);
                    // The most recent cost is looked up for the item, UOM, location and batch as
                    // of DocDate. Writing it raises a UnitCost change, which recomputes the
                    // SubTotal.
                    r["UnitCost"] = unitCost.GetMostRecentlyCost().Cost;
                    r.EndEdit();
                }
            }
        }

        #endregion UpdateUnitCost

        #region myMasterTable_ColumnChanged

        private void myMasterTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (IsColumnChangedDisable())
                return;
            StockReceiveMasterColumnChangedEventArgs newEvent = new StockReceiveMasterColumnChangedEventArgs(e.Column.ColumnName, this);
            myScriptObject.RunMethod("OnMasterColumnChanged", new Type[] { newEvent.GetType() }, new object[] { newEvent });
        }

        #endregion

        #region myDetailTable_RowChanged

        private void myDetailTable_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            if (e.Action == DataRowAction.Add)
            {
                StockReceiveNewDetailEventArgs newEvent = new StockReceiveNewDetailEventArgs(this, e.Row);
                myScriptObject.RunMethod("OnNewDetail", new Type[] { newEvent.GetType() }, new object[] { newEvent });
            }
        }

        #endregion

        #region myDetailTable_ColumnChanged

        /// <summary>
        /// Reacts to edits of a detail cell. ItemCode resolves the item and refills the dependent
        /// fields. UOM, Location and BatchNo refresh the unit cost. Qty and UnitCost recompute the
        /// line SubTotal, and a SubTotal change refreshes the document Total. Whatever the column,
        /// the script hook OnDetailColumnChanged runs at the end.
        /// </summary>
        private void myDetailTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            // While the counter from DisableColumnChanged is above zero, none of the cascades
            // below run and neither does the script hook.
            if (this.IsColumnChangedDisable())
                return;

            if (string.Compare(e.Column.ColumnName, "ItemCode", true) == 0)
            {
                // The typed text is looked up as an item. When nothing is found, the row keeps
                // what the user typed and no dependent field is touched.
                StockDocumentItem itemCodeInfo = this.myCommand.myHelper.LoadStockDocumentItem(e.Row[e.Column].ToString());
                if (itemCodeInfo != null)
                {
                    // The stored code is replaced by the code the lookup returns. The replacement
                    // runs with column-changed handling suspended, so it does not re-enter this
                    // handler and repeat the lookup.
                    if (!e.Row["ItemCode"].ToString().Equals(itemCodeInfo.ItemCode))
                    {
                        // Disable and Enable must stay paired here. An exception between them
                        // would leave the counter raised, and all column-changed handling would
                        // then stay off.
                        this.DisableColumnChanged();
                        e.Row["ItemCode"] = itemCodeInfo.ItemCode;
                        this.EnableColumnChanged();
                    }

                    // Description, further description and UOM are filled from the item only when
                    // EnableAutoLoadItemDetail is on. Each is assigned only if it differs, to
                    // avoid raising extra change events.
                    if (myEnableAutoLoadItemDetail)
                    {
                        if (!e.Row["Description"].Equals(itemCodeInfo.Description))
                            e.Row["Description"] = itemCodeInfo.Description;
                        if (!e.Row["FurtherDescription"].Equals(itemCodeInfo.FurtherDescription))
                        {
                            if (itemCodeInfo.FurtherDescription != DBNull.Value)
                                e.Row["FurtherDescription"]
                                    = Rtf.ToArialRichText(itemCodeInfo.FurtherDescription.ToString());
                            else
                                e.Row["FurtherDescription"] = DBNull.Value;
                        }
                        if (!e.Row["UOM"].Equals(itemCodeInfo.UOM))
                            e.Row["UOM"] = itemCodeInfo.UOM;
                    }

                    // A new item code clears the batch number, since a batch belongs to the
                    // previous item.
                    if (!e.Row.IsNull("BatchNo"))
                        e.Row["BatchNo"] = DBNull.Value;

                    if (e.Row["ItemCode"] == DBNull.Value)
                    {
                        if (!e.Row.IsNull("Location"))
                            e.Row["Location"] = DBNull.Value;
                    }
                    else
                    {
                        // The location is copied from the neighbouring row found by
                        // GetLastDetailRow. If there is no such row, or it has no location, the
                        // user's main location is used instead.
                        DataRow lastRow = this.GetLastDetailRow(Convert.ToInt32(e.Row["Seq"]));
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

                    // The unit cost is fetched last, after item code, UOM and location are
                    // settled, because UpdateUnitCost reads all three.
                    this.UpdateUnitCost(e.Row);
                }
            }
            else if (string.Compare(e.Column.ColumnName, "UOM", true) == 0
                || string.Compare(e.Column.ColumnName, "Location", true) == 0
                || string.Compare(e.Column.ColumnName, "BatchNo", true) == 0)
            {
                UpdateUnitCost(e.Row);
                if (string.Compare(e.Column.ColumnName, "UOM", true) == 0)
                {
                    // The quantity is converted to base units to compare against the serial-number
                    // count. For example, Qty 2 with a UOM rate of 12 expects 24 serial numbers.
                    // If the count differs, the serial-number entry form is raised.
                    decimal qty = Convert.ToDecimal(e.Row["Qty"]);
                    decimal rate = InvoicingHelper.GetItemRate(this.myCommand.DBSetting,
                        e.Row["ItemCode"].ToString(),
                        e.Row["UOM"].ToString());
                    // The rounded base quantity is converted to Int64. A fractional base quantity
                    // that survives RoundQuantity is therefore turned into a whole number before
                    // the comparison.
                    long quantity = System.Convert.ToInt64(this.myDecimalSetting.RoundQuantity(qty * rate));
                    if (this.GetSerialNumberCount(Convert.ToInt64(e.Row["DtlKey"])) != quantity)
                    {
                        if (this.ShowSerialNumberEntryFormEvent != null)
                            this.ShowSerialNumberEntryFormEvent(Convert.ToInt64(e.Row["DtlKey"]));
                    }
                }
            }
            else if (string.Compare(e.Column.ColumnName, "Qty", true) == 0
                || string.Compare(e.Column.ColumnName, "UnitCost", true) == 0)
            {
                if (string.Compare(e.Column.ColumnName, "Qty", true) == 0)
                {
                    // A Qty change refreshes the unit cost first, because UpdateUnitCost only
                    // looks one up when Qty is above zero.
                    UpdateUnitCost(e.Row);
                    decimal qty = Convert.ToDecimal(e.Row["Qty"]);
                    decimal rate = InvoicingHelper.GetItemRate(this.myCommand.DBSetting,
                        e.Row["ItemCode"].ToString(),
                        e.Row["UOM"].ToString());
                    long quantity = System.Convert.ToInt64(this.myDecimalSetting.RoundQuantity(qty * rate));
                    if (GetSerialNumberCount(Convert.ToInt64(e.Row["DtlKey"])) != quantity)
                    {
                        if (ShowSerialNumberEntryFormEvent != null)
                            ShowSerialNumberEntryFormEvent(Convert.ToInt64(e.Row["DtlKey"]));
                    }
                }
                // SubTotal is recomputed for both Qty and UnitCost changes. The write to SubTotal
                // raises this handler again, and that pass updates the document Total.
                this.CalcSubTotal(e.Row);
            }
            else if (string.Compare(e.Column.ColumnName, "SubTotal", true) == 0)
            {
                this.UpdateSubTotal();
            }

            StockReceiveDetailColumnChangedEventArgs newEvent
                = new StockReceiveDetailColumnChangedEventArgs(e.Column.ColumnName, this, e.Row);
            myScriptObject.RunMethod("OnDetailColumnChanged", new Type[] { newEvent.GetType() }, new object[] { newEvent });
        }

        private void myDetailTable_RowDeleting(object sender, DataRowChangeEventArgs e)
        {
            StockReceiveDetailDeletingEventArgs newEvent = new StockReceiveDetailDeletingEventArgs(this, e.Row);
            myScriptObject.RunMethod("OnDetailDeleting", new Type[] { newEvent.GetType() }, new object[] { newEvent });
        }

        private void myDetailTable_RowDeleted(object sender, DataRowChangeEventArgs e)
        {
            this.UpdateSubTotal();
            StockReceiveDetailDeletedEventArgs newEvent = new StockReceiveDetailDeletedEventArgs(this);
            myScriptObject.RunMethod("OnDetailDeleted", new Type[] { newEvent.GetType() }, new object[] { newEvent });
        }

        #endregion

        #region DisableColumnChanged

        /// <summary>
        /// Disable firing column change events. The drawback of this method is that all the column change event macro
        /// will not be executed.
        /// </summary>
        public void DisableColumnChanged()
        {
            // This is a counter, not a flag. Each Disable needs one Enable, and extra Enables stop
            // at zero.
            this.myDisableColumnChangedCounter++;
        }

        /// <summary>
        /// Enable firing column change events when it has been previously disable via <see cref="DisableColumnChanged"/>
        /// </summary>
        public void EnableColumnChanged()
        {
            if (myDisableColumnChangedCounter > 0)
                myDisableColumnChangedCounter--;
        }

        /// <summary>
        /// Indicates whether the column change event has been previously disable via <see cref="DisableColumnChanged"/>.
        /// </summary>
        /// <returns>True if the column change event is disable, False if the event is enable.</returns>
        public bool IsColumnChangedDisable()
        {
            return myDisableColumnChangedCounter > 0;
        }

        #endregion

        #region myDetailTable_ColumnChanging

        /// <summary>
        /// Runs before an ItemCode value is stored. When ConfirmChangingItemCodeEvent approves, the
        /// line's serial numbers are deleted. When it refuses, the change is undone by putting the
        /// old value back as the proposed value.
        /// </summary>
        private void myDetailTable_ColumnChanging(object sender, DataColumnChangeEventArgs e)
        {
            if (string.Compare(e.Column.ColumnName, "ItemCode", true) == 0)
            {
                // A row without a DtlKey has no serial numbers yet, so no confirmation is asked
                // for.
                if (e.Row["DtlKey"].ToString().Trim().Length == 0)
                    return;

                // With no subscriber to ConfirmChangingItemCodeEvent, the item code changes and
                // the serial numbers are kept.
                if (this.ConfirmChangingItemCodeEvent != null)
                {
                    if (this.ConfirmChangingItemCodeEvent(Convert.ToInt64(e.Row["DtlKey"]), e.ProposedValue.ToString()))
                    {
                        //delete serial number.
                        foreach (DataRow row in mySerialNoTable.Select("DtlKey = " + e.Row["DtlKey"].ToString()))
                        {
                            row.Delete();
                        }
                    }
                    else
                        e.ProposedValue = e.Row["ItemCode"];
                }
            }
        }
        #endregion

        #endregion Public Methods

        #region Private Methods

        #region InternalAddDetail

        /// <summary>
        /// Builds one detail row. It gets a new DtlKey from the registry counter, the parent
        /// DocKey, the given Seq, and PrintOut set on. Adding the row to the table raises
        /// RowChanged, which runs the OnNewDetail script hook.
        /// </summary>
        private StockReceiveDetail InternalAddDetail(int seq)
        {
            DataRow newRow = myDetailTable.NewRow();
            if (newRow.Table.Columns.Contains("Guid"))
                newRow["Guid"] = Guid.NewGuid();

            DBRegistry registry = DBRegistry.Create(myCommand.myDBSetting);
            // Each call to IncOne consumes a key from the database registry. The key is spent even
            // if the row is later deleted or the edit is cancelled.
            newRow["DtlKey"] = registry.IncOne(new CYDETOR.TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey());
            newRow["DocKey"] = myRow["DocKey"];
            newRow["Seq"] = seq;
            newRow["PrintOut"] = Convert.BooleanToText(true);

            newRow["ProjNo"] = this.myUserAuthentication.DefaultProject;
            newRow["DeptNo"] = this.myUserAuthentication.DefaultDepartment;
            // Must run after Seq is set, because the neighbouring row is found by Seq.
            this.CopyLastDetailRow(newRow);

            newRow.EndEdit();
            myDetailTable.Rows.Add(newRow);
            StockReceiveDetail detail = new StockReceiveDetail(newRow, this);

            return detail;
        }

        #endregion InternalAddDetail

        #region GetLastDetailRow

        /// <summary>
        /// Returns the nearest row before the given Seq. If there is none, it returns the nearest
        /// row after it. For example, with rows at Seq 1, 3 and 8, a Seq of 5 returns row 3, and a
        /// Seq of 0 returns row 1. Deleted rows are not matched by Select's default filter.
        /// </summary>
        private DataRow GetLastDetailRow(int seq)
        {
            DataRow[] lastPrior = myDetailTable.Select(string.Format("Seq < {0}", seq), "Seq DESC");
            if (lastPrior.Length == 0)
            {
                lastPrior = myDetailTable.Select(string.Format("Seq > {0}", seq), "Seq");
            }

            if (lastPrior.Length > 0)
                return lastPrior[0];
            else
                return null;
        }

        #endregion GetLastDetailRow

        #region CopyLastDetailRow

        /// <summary>
        /// Copies ProjNo and DeptNo from the neighbouring row. These copied values override the
        /// user defaults set just before the call.
        /// </summary>
        private void CopyLastDetailRow(DataRow row)
        {
            string[] excludeFields = new string[] { "ProjNo", "DeptNo" };

            DataRow lastRow = this.GetLastDetailRow(Convert.ToInt32(row["Seq"]));
            if (lastRow != null)
            {
                foreach (string columnName in excludeFields)
                {
                    if (row.Table.Columns.Contains(columnName))
                        row[columnName] = lastRow[columnName];
                }
            }
        }

        #endregion CopyLastDetailRow

        #endregion Private Methods
    }
}
