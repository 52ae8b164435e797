/*
 * Holds one supplier consignment document in a DataSet: the Master table's single header row,
 * Detail lines, and SerialNoTrans rows keyed by DtlKey. Table event handlers attached in the
 * constructor keep derived values in step as cells change: item defaults, auto price, the sign
 * link between InQty, OutQty and Qty, each line's SubTotal and the master NetTotal, each change
 * then running a script hook. A mode field gates editing, and Save validates before handing the
 * object to the command. Import and export methods convert the tables to and from XML or
 * tab-delimited text.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Globalization;
using System.Collections;
using CYDETOR.Misc;
using CYDETOR.Data;
using SysConvert = System.Convert;
using Convert = CYDETOR.Data.Convert;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.Localization;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.Application;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.SerialNumber2;
using CYDETOR.Parser;


namespace CYDETOR.TelroNex.Invoicing.Purchase.SupplierConsignment
{
    /// <summary>
    /// Implements IImportExport through ExportAsXml, ExportAsTabDelimiterText, ImportFromXml and
    /// ImportFromTabDelimitedText; the base class is built over the same master row this class
    /// keeps in myRow.
    /// </summary>
    public class SupplierConsignment : SupplierConsignmentCommonMasterRecord, IImportExport
    {
        #region Event Handler

        /// <summary>
        /// Raised from the ColumnChanging handler when ItemCode changes on a detail that already
        /// has a DtlKey; the handler gets the DtlKey and the proposed code. Returning true deletes
        /// that detail's serial number rows, false keeps the old item code.
        /// </summary>
        public event ConfirmChangingItemCodeEventHandler ConfirmChangingItemCodeEvent;
        
        /// <summary>
        /// Shares the item code delegate type but is raised when InQty is set on a line whose
        /// OutQty is above zero, or OutQty on a line whose InQty is above zero. True deletes the
        /// line's serial rows; false turns the proposed value into DBNull.
        /// </summary>
        public event ConfirmChangingItemCodeEventHandler ValuePositionChangedEvent;

        /// <summary>
        /// Consulted by Save when SerialNumberHelper reports a mismatch table; a false answer
        /// aborts the save with AbortException, and with no subscriber the save goes on.
        /// </summary>
        public event ConfirmSerialNumberQuantityNotMatchEventHandler ConfirmSerialNumberQuantityNotMatchEvent;

        /// <summary>
        /// Raised by the DocNoFormatName setter with the new name before the name is stored.
        /// </summary>
        public event SetDocNoFormatEventHandler SetDocNoFormatEvent;

        /// <summary>
        /// Consulted by Save only when inactive items are found and the user holds the right to
        /// save them; false aborts the save, and with no subscriber the save goes on.
        /// </summary>
        public event ConfirmInactiveItemCodeEventHandler ConfirmInactiveItemCodeEvent;

        #endregion

        #region Private Member Variables

        /// <summary>
        /// The document's tables: Master, Detail and SerialNoTrans are read in the constructor, and
        /// an optional ShadowMaster table is what IsModified compares the master against.
        /// </summary>
        internal DataSet myDataSet;
        private SupplierConsignmentAction myAction;
        private SupplierConsignmentCommand myCommand;
        private DataTable myMasterTable;
        private DataTable myDetailTable;
        private DataTable mydtSerialNo;
        private string myDocNoFormatName = "";
        /// <summary>
        /// When true, setting ItemCode on a line copies Description, FurtherDescription and UOM
        /// from the item record before pricing.
        /// </summary>
        private bool myEnableAutoLoadItemDetail = false;
        /// <summary>
        /// Re-entry guard for the InQty/OutQty mirror logic: while true, the nested ColumnChanged
        /// and ColumnChanging calls caused by the handler's own writes to InQty, OutQty and Qty
        /// skip both the mirroring and the serial number confirmation.
        /// </summary>
        private bool myInUpdateQty = false;
        private StockPrice myStockPrice;
        private string myDocType;
        private ScriptObject myScriptObject;
        private object myUserData;
        /// <summary>
        /// When false, Save calls CheckInactiveAccNo and throws InactiveAccNoException if the
        /// creditor is inactive.
        /// </summary>
        private bool myAllowInactiveAccNo;
        /// <summary>
        /// Nesting counter: the inactive item check is off while it is above zero, so two
        /// DisableCheckInactiveItem calls need two EnableCheckInactiveItem calls before Save checks
        /// items again.
        /// </summary>
        private int myDisableCheckInactiveItemCounter = 0;
        /// <summary>
        /// Read once in the constructor from the registry; when true, Discount edits are first
        /// normalized by CommonFunction.PutPercentage and the subtotal follows from that normalized
        /// text.
        /// </summary>
        private bool myAutoConvertDiscountToPercentage = false;
        private bool myKeepLastModifiedInfo = false;
        protected DecimalSetting myDecimalSetting;
        protected UserAuthentication myUserAuthentication;
        protected GeneralSetting myGeneralSetting;

        #endregion

        #region Constructor

        /// <summary>
        /// The base constructor takes the first Master row, so the dataset must hold a Master table
        /// with at least one row; the command must also be an InvoicingCommonCommand, as every
        /// DBSetting access casts it.
        /// </summary>
        internal SupplierConsignment(SupplierConsignmentCommand command, DataSet aDataSet, SupplierConsignmentAction action)
            : base(aDataSet.Tables["Master"].Rows[0])
        {
            myCommand = command;
            myDataSet = aDataSet;
            myAction = action;

            myDocType = "SG";
            // Every table handler and Edit's before-edit check run their script hooks through this
            // object, created for the "SupplierCSGN" script name.
            myScriptObject = ScriptManager.CreateObject(((InvoicingCommonCommand)command).DBSetting, "SupplierCSGN");
            myStockPrice = StockPrice.Create(((InvoicingCommonCommand)command).DBSetting);
            myDecimalSetting = DecimalSetting.GetOrCreate(((InvoicingCommonCommand)command).DBSetting);
            myUserAuthentication = UserAuthentication.GetOrCreate(((InvoicingCommonCommand)command).DBSetting);
            // Reads the Command property, which returns myCommand, so this line depends on
            // myCommand having been assigned above.
            myGeneralSetting = GeneralSetting.GetOrCreate(((InvoicingCommonCommand)this.Command).DBSetting);

            myMasterTable = myDataSet.Tables["Master"];
            myDetailTable = myDataSet.Tables["Detail"];
            mydtSerialNo = myDataSet.Tables["SerialNoTrans"];

            // myRow is the row every master property write, Save and UpdateSubTotal use; it is the
            // same first row the base class was given.
            myRow = myMasterTable.Rows[0];

            // PrepareForDispose and BeginLoadDetailData detach exactly these handlers, and
            // EndLoadDetailData attaches all of them except RowDeleting again, so the lists must
            // stay in step when a handler is added.
            myMasterTable.ColumnChanged += new DataColumnChangeEventHandler(MasterDataColumnChangeEventHandler);

            myDetailTable.RowChanged += new DataRowChangeEventHandler(myDetailTable_RowChanged);
            myDetailTable.ColumnChanged += new DataColumnChangeEventHandler(DetailDataColumnChangeEventHandler);
            // ColumnChanging runs before the value is stored, which lets
            // myDetailTable_ColumnChanging replace ProposedValue when a confirmation is refused.
            myDetailTable.ColumnChanging += new DataColumnChangeEventHandler(myDetailTable_ColumnChanging);
            myDetailTable.RowDeleting += new DataRowChangeEventHandler(myDetailTable_RowDeleting);
            myDetailTable.RowDeleted += new DataRowChangeEventHandler(DetailDataRowDeletedEventHandler);

            myAutoConvertDiscountToPercentage = DBRegistry.Create(((InvoicingCommonCommand)command).DBSetting).GetBoolean(new AutoConvertDiscountToPercentage());
        }

        /// <summary>
        /// Runs the OnDetailDeleting script while the row is still readable; this handler stays
        /// attached during BeginLoadDetailData, so it also fires for deletions made in bulk loads.
        /// </summary>
        private void myDetailTable_RowDeleting(object sender, DataRowChangeEventArgs e)
        {
            SupplierConsignmentDetailDeletingEventArgs args = new SupplierConsignmentDetailDeletingEventArgs(this, e.Row);
            ScriptObject.RunMethod("OnDetailDeleting", new Type[] { args.GetType() }, new object[] { args });
        }

        /// <summary>
        /// Detaches the handlers, drops the command and empties both tables' rows and columns;
        /// afterwards any method that reads the command or these tables fails. Detaching with new
        /// delegate instances works because delegates compare equal by target and method.
        /// </summary>
        public void PrepareForDispose()
        {
            myCommand = null;

            myMasterTable.ColumnChanged -= new DataColumnChangeEventHandler(MasterDataColumnChangeEventHandler);

            myDetailTable.RowChanged -= new DataRowChangeEventHandler(myDetailTable_RowChanged);
            myDetailTable.ColumnChanged -= new DataColumnChangeEventHandler(DetailDataColumnChangeEventHandler);
            myDetailTable.ColumnChanging -= new DataColumnChangeEventHandler(myDetailTable_ColumnChanging);
            myDetailTable.RowDeleting -= new DataRowChangeEventHandler(myDetailTable_RowDeleting);
            myDetailTable.RowDeleted -= new DataRowChangeEventHandler(DetailDataRowDeletedEventHandler);

            myMasterTable.Clear();
            myDetailTable.Clear();
            // The primary key is cleared before the columns because a column that is part of a
            // table's primary key cannot be removed from the collection.
            myMasterTable.PrimaryKey = null;
            myMasterTable.Columns.Clear();
            myDetailTable.PrimaryKey = null;
            myDetailTable.Columns.Clear();
        }

        #endregion

        #region Public Properties

        public object UserData
        {
            get { return myUserData; }
            set { myUserData = value; }
        }

        public string DocNoFormatName
        {
            get
            {
                return myDocNoFormatName;
            }
            set
            {
                // Subscribers are told the new format name before it is stored, so during the
                // callback the getter still returns the old name.
                if (SetDocNoFormatEvent != null)
                {
                    SetDocNoFormatEvent(value);
                }
                myDocNoFormatName = value;
            }
        }

        public bool AllowInactiveAccNo
        {
            get { return myAllowInactiveAccNo; }
            set { myAllowInactiveAccNo = value; }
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
            get { return mydtSerialNo; }
        }

        public DataSet SupplierConsignmentDataSet
        {
            get { return myDataSet; }
        }

        public int DetailCount
        {
            // Counts only rows that are not marked deleted, as returned by GetValidDetailRows.
            get { return GetValidDetailRows().Length; }
        }

        #endregion


        #region Public Methods

        /// <summary>
        /// Sums the Count column of the serial number rows for one detail; for example two rows
        /// with Count 3 and 2 give 5, and a detail with no rows gives 0. Select with only a filter
        /// returns current rows, so deleted serial rows are left out.
        /// </summary>
        public long GetSerialNumberCount(long dtlKey)
        {
            long RtnValue = 0;

            DataRow[] drSerialNoCount = this.mydtSerialNo.Select("DtlKey = " + dtlKey.ToString());
            foreach (DataRow drSerailNo in drSerialNoCount)
            {
                RtnValue = RtnValue + Convert.ToInt64(drSerailNo["Count"]);
            }

            return RtnValue;
        }


        public SupplierConsignmentAction Action
        {
            get { return myAction; }
        }

        public SupplierConsignmentCommand Command
        {
            get { return myCommand; }
        }

        public DataRow MasterRow
        {
            get { return myRow; }
        }

        /// <summary>
        /// The user who last saved the document (master row's LastModifiedUserID), as the entry
        /// form names it when another user's save overtook this one.
        /// </summary>
        public string LastModifiedUserID
        {
            get { return myRow["LastModifiedUserID"].ToString(); }
        }

        /// <summary>
        /// When the document was last saved (master row's LastModified); DBNull reads as DateTime.MinValue.
        /// </summary>
        public DateTime LastModified
        {
            get { return Convert.ToDateTime(myRow["LastModified"]); }
        }

        public ScriptObject ScriptObject
        {
            get { return myScriptObject; }
        }

        /// <summary>
        /// Get or set a value indicating whether to keep the LastModified field and the LastModifiedUserID field when saving the record.
        /// </summary>
        /// <remarks>
        /// If this property is set to true, the LastModified field and the LastModifiedUserID field of an edited record are kept when saving the record.<br/><br/>
        /// When saving a new record into database (Note: AddNew mode AND Save. Please refer to Action property), the latest LastModified field and LastModifiedUserID field are always set.
        /// </remarks>
        public bool KeepLastModifiedInfo
        {
            // Save only honours this in Edit mode; in New mode it always stamps LastModified and
            // LastModifiedUserID.
            get { return myKeepLastModifiedInfo; }
            set { myKeepLastModifiedInfo = value; }
        }

        #endregion

        #region Static Method

        /// <summary>
        /// Case-insensitive match, so "docno" is refused just like "DocNo". ImportFromDataSet uses
        /// it to keep the target document's keys, numbering, dates, audit stamps and sync fields
        /// instead of copying them from the source.
        /// </summary>
        public static bool CanCopyMasterField(string columnName)
        {
            string[] forbiddenFieldList = new string[] { "DocKey", "DocNo", "DocDate", "PrintCount", "Cancelled",
                "LastModified", "LastModifiedUserID", "CreatedTimeStamp", "CreatedUserID", "LastUpdate", "CanSync",
                "SourceType", "SourceKey"
            };

            foreach (string forbiddenField in forbiddenFieldList)
            {
                if (String.Compare(forbiddenField, columnName, true) == 0)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Refusing DtlKey, DocKey and Seq lets imported lines keep the key, owner and sequence
        /// that AddDetail gave them.
        /// </summary>
        public static bool CanCopyDetailField(string columnName)
        {
            string[] forbiddenFieldList = new string[] { "DtlKey", "DocKey", "Seq" };

            foreach (string forbiddenField in forbiddenFieldList)
            {
                if (String.Compare(forbiddenField, columnName, true) == 0)
                    return false;
            }
            return true;
        }

        #endregion

        #region IImportExport Members

        /// <summary>
        /// The schema is written inline, so ImportFromXml with XmlReadMode.Auto rebuilds typed
        /// columns and the same table order, and ImportFromDataSet needs Master first and Detail
        /// second.
        /// </summary>
        public string ExportAsXml()
        {
            StringWriter stringWriter = new StringWriter();
            myDataSet.WriteXml(stringWriter, XmlWriteMode.WriteSchema);
            return stringWriter.ToString();
        }

        /// <summary>
        /// Layout: a heading line and a blank line, then one "Name&lt;TAB&gt;Value" line per master
        /// field, then a header row of detail column names, then one line per detail sorted by Seq.
        /// ImportFromTabDelimitedText reads that shape back: name/value rows until the row whose
        /// first cell is ItemCode.
        /// </summary>
        public string ExportAsTabDelimiterText()
        {
            string openText = "";
            if (myDocType == "CG")
            {
                openText = "Consignment";
            }
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.AppendLine(String.Format("{0} {1}", OEM.GetCurrentOEM().ProductName, openText));
            strBuilder.AppendLine();
            DataTable masterTable = myDataSet.Tables["Master"];
            // Detail lines come from a copy of the table; the later Select with the default row
            // state skips lines marked deleted.
            DataTable detailTable = myDataSet.Tables["Detail"].Copy();
            DataRow masterRow = masterTable.Rows[0];

            // Optional master columns are written only when the table has them, while the address,
            // branch, document and remark fields are read through the base class properties.
            if (masterRow.Table.Columns.Contains("CreditorCode"))
                strBuilder.AppendLine("CreditorCode\t" + masterRow["CreditorCode"].ToString());

            if (masterRow.Table.Columns.Contains("CreditorName"))
                strBuilder.AppendLine("CreditorName\t" + masterRow["CreditorName"].ToString());

            strBuilder.AppendLine("InvAddr1\t" + InvAddr1.ToString());
            strBuilder.AppendLine("InvAddr2\t" + InvAddr2.ToString());
            strBuilder.AppendLine("InvAddr3\t" + InvAddr3.ToString());
            strBuilder.AppendLine("InvAddr4\t" + InvAddr4.ToString());
            strBuilder.AppendLine("BranchCode\t" + BranchCode.ToString());


            if (masterRow.Table.Columns.Contains("PurchaseLocation"))
                strBuilder.AppendLine("PurchaseLocation\t" + masterRow["PurchaseLocation"].ToString());

            strBuilder.AppendLine("DocNo\t" + DocNo.ToString());
            // The date uses the general setting's date format, which is also the first pattern
            // ConvertToDateTimeFormat tries on import, so the exported value parses back.
            strBuilder.AppendLine("Date\t" + myGeneralSetting.FormatDate((DateTime)DocDate));

            if (masterRow.Table.Columns.Contains("PurchaseAgent"))
                strBuilder.AppendLine("PurchaseAgent\t" + masterRow["PurchaseAgent"].ToString());

            if (masterRow.Table.Columns.Contains("ShipVia"))
                strBuilder.AppendLine("ShipVia\t" + masterRow["ShipVia"].ToString());

            if (masterRow.Table.Columns.Contains("ShipInfo"))
                strBuilder.AppendLine("ShipInfo\t" + masterRow["ShipInfo"].ToString());

            strBuilder.AppendLine("Description\t" + Description.ToString());
            strBuilder.AppendLine("Ref\t" + Ref.ToString());
            strBuilder.AppendLine("Remark1\t" + Remark1.ToString());
            strBuilder.AppendLine("Remark2\t" + Remark2.ToString());
            strBuilder.AppendLine("Remark3\t" + Remark3.ToString());
            strBuilder.AppendLine("Remark4\t" + Remark4.ToString());
            strBuilder.AppendLine("Attention\t" + Attention.ToString());
            strBuilder.AppendLine("Phone1\t" + Phone1.ToString());
            strBuilder.AppendLine("Fax1\t" + Fax1.ToString());

            if (masterRow.Table.Columns.Contains("DeliverAddr1"))
                strBuilder.AppendLine("DeliverAddr1\t" + masterRow["DeliverAddr1"].ToString());

            if (masterRow.Table.Columns.Contains("DeliverAddr2"))
                strBuilder.AppendLine("DeliverAddr2\t" + masterRow["DeliverAddr2"].ToString());

            if (masterRow.Table.Columns.Contains("DeliverAddr3"))
                strBuilder.AppendLine("DeliverAddr3\t" + masterRow["DeliverAddr3"].ToString());

            if (masterRow.Table.Columns.Contains("DeliverAddr4"))
                strBuilder.AppendLine("DeliverAddr4\t" + masterRow["DeliverAddr4"].ToString());

            //UDF
            UDFColumn[] masterUDFCols = new UDFUtil(((InvoicingCommonCommand)myCommand).DBSetting).GetUDF(myDocType);
            // Each master UDF is written by type: text-like values quoted, YesNo as a boolean,
            // Date formatted or empty when DBNull, Amount as a decimal and Integer as an integer.
            // Columns of any other UDF type produce no line.
            foreach (UDFColumn masterUDFCol in masterUDFCols)
            {
                if (masterTable.Columns.Contains(masterUDFCol.FieldName))
                {
                    if (masterUDFCol.Type == UDFType.Text || masterUDFCol.Type == UDFType.ConstantList || masterUDFCol.Type == UDFType.Query || masterUDFCol.Type == UDFType.Lookup)
                    {
                        strBuilder.AppendLine(masterUDFCol.FieldName + "\t" + masterRow[masterUDFCol.FieldName].ToString().AddDoubleQuoteString());
                    }
                    else if (masterUDFCol.Type == UDFType.YesNo)
                    {
                        strBuilder.AppendLine(masterUDFCol.FieldName + "\t" + masterRow[masterUDFCol.FieldName].TextToBoolean().ToString());
                    }
                    else if (masterUDFCol.Type == UDFType.Date)
                    {
                        string dateStr = "";
                        if (masterRow[masterUDFCol.FieldName] != DBNull.Value)
                        {
                            dateStr = myGeneralSetting.FormatDate(masterRow[masterUDFCol.FieldName].ToDateTime());
                        }
                        strBuilder.AppendLine(masterUDFCol.FieldName + "\t" + dateStr);
                    }
                    else if (masterUDFCol.Type == UDFType.Amount)
                    {
                        strBuilder.AppendLine(masterUDFCol.FieldName + "\t" + masterRow[masterUDFCol.FieldName].ToDecimal());
                    }
                    else if (masterUDFCol.Type == UDFType.Integer)
                    {
                        strBuilder.AppendLine(masterUDFCol.FieldName + "\t" + masterRow[masterUDFCol.FieldName].ToInt32());
                    }
                }
            }

            //Detail UDF
            UDFColumn[] detailUDFCols = new UDFUtil(((InvoicingCommonCommand)myCommand).DBSetting).GetUDF(myDocType + "DTL");

            // Each standard name is followed by a tab except FurtherDescription, and each UDF name
            // is preceded by one; GenerateDetailAndPackageDetailRow uses the same separators, so
            // for example "Qty<TAB>UnitPrice<TAB>...FurtherDescription<TAB>MyUdf" lines up with
            // its data cells.
            StringBuilder detailBuilder = new StringBuilder();
            if (detailTable.Columns.Contains("ItemCode"))
                detailBuilder.Append("ItemCode\t");

            if (detailTable.Columns.Contains("Description"))
                detailBuilder.Append("Description\t");

            if (detailTable.Columns.Contains("UOM"))
                detailBuilder.Append("UOM\t");

            if (detailTable.Columns.Contains("BatchNo"))
                detailBuilder.Append("BatchNo\t");

            if (detailTable.Columns.Contains("ProjNo"))
                detailBuilder.Append("ProjNo\t");

            if (detailTable.Columns.Contains("DeptNo"))
                detailBuilder.Append("DeptNo\t");

            if (detailTable.Columns.Contains("Qty"))
                detailBuilder.Append("Qty\t");

            if (detailTable.Columns.Contains("UnitPrice"))
                detailBuilder.Append("UnitPrice\t");

            if (detailTable.Columns.Contains("Discount"))
                detailBuilder.Append("Discount\t");

            if (detailTable.Columns.Contains("SubTotal"))
                detailBuilder.Append("SubTotal\t");

            if (detailTable.Columns.Contains("Location"))
                detailBuilder.Append("Location\t");
            
            if (detailTable.Columns.Contains("FurtherDescription"))
                detailBuilder.Append("FurtherDescription");

            foreach (UDFColumn col in detailUDFCols)
            {
                if (detailTable.Columns.Contains(col.FieldName))
                {
                    detailBuilder.Append('\t');
                    detailBuilder.Append(col.FieldName);
                }
            }
            strBuilder.AppendLine(detailBuilder.ToString());

            foreach (DataRow detailRow in detailTable.Select("", "Seq"))
            {
                // isPackageDetail is false here, so every data line starts with the ItemCode cell
                // that the header row names first.
                GenerateDetailAndPackageDetailRow(masterRow, detailRow, strBuilder, detailUDFCols, false);
            }

            return strBuilder.ToString();
        }

        /// <summary>
        /// Writes one detail as a tab-separated line whose cell order and separators must match the
        /// header built in ExportAsTabDelimiterText. With isPackageDetail true the ItemCode cell is
        /// left out, giving a line one cell shorter than the header.
        /// </summary>
        private void GenerateDetailAndPackageDetailRow(DataRow masterRow, DataRow r, StringBuilder strBuilder,
            UDFColumn[] detailUDFCols, bool isPackageDetail)
        {
            #region tab separated

            string itemText = "";
            if (!isPackageDetail && r.Table.Columns.Contains("ItemCode"))
            {
                itemText += r["ItemCode"].ToString().AddDoubleQuoteString() + "\t";
            }

            if (r.Table.Columns.Contains("Description"))
                itemText += r["Description"].ToString().AddDoubleQuoteString() + "\t";

            if (r.Table.Columns.Contains("UOM"))
                itemText += r["UOM"].ToString().AddDoubleQuoteString() + "\t";

            if (r.Table.Columns.Contains("BatchNo"))
                itemText += r["BatchNo"].ToString().AddDoubleQuoteString() + "\t";

            if (r.Table.Columns.Contains("ProjNo"))
                itemText += r["ProjNo"].ToString().AddDoubleQuoteString() + "\t";

            if (r.Table.Columns.Contains("DeptNo"))
                itemText += r["DeptNo"].ToString().AddDoubleQuoteString() + "\t";

            if (r.Table.Columns.Contains("Qty"))
            {
                decimal d = r["Qty"].ToDecimal();
                itemText += myDecimalSetting.FormatQuantity(d) + "\t";
            }

            if (r.Table.Columns.Contains("UnitPrice"))
            {
                decimal firstUOM = r["UnitPrice"].ToDecimal();
                // A master table with a DebtorCode column gets sales price formatting; otherwise
                // the purchase price format is used.
                if (masterRow.Table.Columns.Contains("DebtorCode"))
                {
                    itemText += myDecimalSetting.FormatSalesPrice(firstUOM) + "\t";
                }
                else
                {
                    itemText += myDecimalSetting.FormatPurchasePrice(firstUOM) + "\t";
                }
            }

            if (r.Table.Columns.Contains("Discount"))
                itemText += r["Discount"].ToString().AddDoubleQuoteString() + "\t";

            if (r.Table.Columns.Contains("SubTotal"))
            {
                decimal d = r["SubTotal"].ToDecimal();
                itemText += myDecimalSetting.FormatCurrency(d) + "\t";
            }

            if (r.Table.Columns.Contains("Location"))
                itemText += r["Location"].ToString().AddDoubleQuoteString() + "\t";

            if (r.Table.Columns.Contains("FurtherDescription"))
            {
                string text = r["FurtherDescription"].ToString();
                // Walks back over trailing NUL characters so they are cut before quoting; for
                // example "abc" followed by two NULs becomes "abc", and a string of only NULs
                // becomes empty.
                int lastPos = text.Length;
                while ((lastPos > 0) && (text[lastPos - 1] == 0))
                    lastPos--;
                text = text.Substring(0, lastPos);

                itemText += text.AddDoubleQuoteString();
            }

            // Every UDF cell is prefixed with a tab, matching the header, and RichText values get
            // the same NUL trimming as FurtherDescription.
            foreach (UDFColumn col in detailUDFCols)
            {
                if (r.Table.Columns.Contains(col.FieldName))
                {
                    if (col.Type == UDFType.Text || col.Type == UDFType.ConstantList || col.Type == UDFType.Query || col.Type == UDFType.Lookup)
                    {
                        itemText += "\t" + r[col.FieldName].ToString().AddDoubleQuoteString();
                    }
                    else if (col.Type == UDFType.RichText)
                    {
                        string text = r[col.FieldName].ToString();
                        int lastPos = text.Length;
                        while ((lastPos > 0) && (text[lastPos - 1] == 0))
                            lastPos--;
                        text = text.Substring(0, lastPos);

                        itemText += "\t" + text.AddDoubleQuoteString();
                    }
                    else if (col.Type == UDFType.YesNo)
                    {
                        itemText += "\t" + r[col.FieldName].TextToBoolean().ToString();
                    }
                    else if (col.Type == UDFType.Date)
                    {
                        string dateStr = "";
                        if (r[col.FieldName] != DBNull.Value)
                        {
                            dateStr = myGeneralSetting.FormatDate(r[col.FieldName].ToDateTime());
                        }
                        itemText += "\t" + dateStr;
                    }
                    else if (col.Type == UDFType.Amount)
                    {
                        itemText += "\t" + r[col.FieldName].ToDecimal();
                    }
                    else if (col.Type == UDFType.Integer)
                    {
                        itemText += "\t" + r[col.FieldName].ToInt32();
                    }
                }
            }

            strBuilder.AppendLine(itemText);

            #endregion
        }

        /// <summary>
        /// Import supplier consignment data from xml file
        /// </summary>
        /// <param name="xmlString">Xml String</param>
        /// <param name="wholeDocument">True if import the master data, else is ignore the master data</param> 
        public void ImportFromXml(string xmlString, bool wholeDocument)
        {
            // XmlReadMode.Auto uses an inline schema when present, as ExportAsXml writes; without
            // one the tables are inferred from the elements, and ImportFromDataSet then copies
            // only the columns whose names also exist here.
            DataSet newDataSet = new DataSet();
            StringReader xmlReader = new StringReader(xmlString);
            newDataSet.ReadXml(xmlReader, XmlReadMode.Auto);
            ImportFromDataSet(newDataSet, wholeDocument);
        }

        /// <summary>
        /// Copy the value in new data set into this supplier consignment
        /// </summary>
        /// <param name="newDataSet">DataSet for Supplier Consignment</param>
        /// <param name="wholeDocument">True if need to copy the master data, else is ignore the master data</param>
        public void ImportFromDataSet(DataSet newDataSet, bool wholeDocument)
        {
            #region Evaluate
            // Importing writes rows, so View mode is refused before any change is made.
            if (myAction == SupplierConsignmentAction.View)
            {
                throw new Exception(Localizer.GetString((Enum)SupplierConsignmentStringId.ErrorMessage_UnableImport));
            }

            #endregion

            // Nothing is imported, and no error raised, unless the first table is named Master;
            // the second table is then treated as the detail table whatever its name.
            if (newDataSet.Tables.Count > 0 && newDataSet.Tables[0].TableName == "Master")
            {
                if (wholeDocument)
                {
                    myMasterTable.BeginLoadData();
                    // Reset for each PurchaseAgent column below: the agent is copied only when an
                    // active PurchaseAgent row with that code exists, otherwise the field is set
                    // to null.
                    bool hadApply = true;
                    try
                    {
                        DataTable newMaster = newDataSet.Tables[0];
                        DataRow newMasterRow = newMaster.Rows[0];
                        // Only the first source master row is read, and only columns that
                        // CanCopyMasterField allows and that the target table also has are
                        // written.
                        foreach (DataColumn column in newMaster.Columns)
                        {                            
                            if (CanCopyMasterField(column.ColumnName))
                            {
                                int columnIndex = myMasterTable.Columns.IndexOf(column.ColumnName);
                                if (columnIndex >= 0)
                                {
                                    if (column.ColumnName == "PurchaseAgent")
                                    {
                                        if ((int)((InvoicingCommonCommand)myCommand).DBSetting.ExecuteScalar("Select Count(*) From PurchaseAgent Where PurchaseAgent = ? AND IsActive = 'T'", new object[] { newMasterRow[column] }) > 0)
                                            hadApply = true;
                                        else
                                            hadApply = false;
                                    }

                                    if (column.ColumnName == "PurchaseAgent" && hadApply == false)
                                        myRow[columnIndex] = null;
                                    else
                                        myRow[columnIndex] = newMasterRow[column];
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
                    DataTable tempTable = newDataSet.Tables[1];
                    DataView tempView = new DataView(tempTable);
                    // Sorting by the source Seq adds the lines in their original order; AddDetail
                    // then gives them new Seq values after the current last line.
                    if (tempTable.Columns.IndexOf("Seq") >= 0)
                        tempView.Sort = "Seq";

                    // Handlers are detached while copying, so imported ItemCode, Qty or price
                    // values do not trigger item loading, auto price, serial number confirmations
                    // or the OnNewDetail script; EndLoadDetailData in the finally block reattaches
                    // them and recomputes NetTotal once.
                    BeginLoadDetailData();
                    try
                    {
                        for (int i = 0; i < tempView.Count; i++)
                        {
                            DataRowView sourceRow = tempView[i];

                            DataRow targetRow = null;
                            foreach (DataColumn column in tempTable.Columns)
                            {
                                if (CanCopyDetailField(column.ColumnName))
                                {
                                    int columnIndex = myDetailTable.Columns.IndexOf(column.ColumnName);
                                    if (columnIndex >= 0)
                                    {
                                        // A target line is created lazily on the first matching
                                        // column, so a source row sharing no copyable column with
                                        // the Detail table adds nothing. Copied ProjNo and DeptNo
                                        // overwrite the user defaults AddDetail sets.
                                        if (targetRow == null)
                                        {
                                            targetRow = AddDetail().Row;
                                        }
                                        targetRow[columnIndex] = sourceRow[column.ColumnName];
                                    }
                                }
                            }
                        }
                    }
                    finally
                    {
                        EndLoadDetailData();
                    }
                }
            }
        }


        /// <summary>
        /// Import supplier consignment data from tab delimited text
        /// </summary>
        /// <param name="tabText">Supplier consignment data in tab delimited text</param>
        /// <param name="wholeDocument">True if import the master data, else is ignore the master data</param>
        public bool ImportFromTabDelimitedText(string tabText, bool wholeDocument)
        {
            // Returns whether any value was applied; text that yields fewer than two columns
            // cannot hold name/value pairs and returns false at once.
            DataTable tempTable = StringHelper.TabDelimittedTextToDataTable(tabText);

            if (tempTable.Columns.Count < 2)
                return false;

            bool hadApply = false;

            DataTable masterTable = myDataSet.Tables["Master"];
            DataTable detailTable = myDataSet.Tables["Detail"];
            DataRow masterRow = masterTable.Rows[0];

            // Each row before the detail header is offered to ImportToMasterTable as a name/value
            // pair when wholeDocument is true; the header row itself is offered too, but a name
            // without a matching master column applies nothing.
            for (int rowIndex = 0; rowIndex < tempTable.Rows.Count; rowIndex++)
            {
                DataRow row = tempTable.Rows[rowIndex];

                if (wholeDocument)
                {
                    hadApply = ImportToMasterTable(hadApply, masterRow, row, rowIndex);
                }

                // The first row whose first cell is "ItemCode", in any case, is the detail header;
                // every row after it is consumed as a detail and the outer loop then stops.
                if (String.Compare(row[0].ToString(), "ItemCode", true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                {
                    DataRow columnRow = row;
                    long itemRowIndex = -1;

                    // Both branches below make the same call, so every following row, including
                    // one with an empty item code, appends a new line through AddDetail. The
                    // handlers stay attached here, so ItemCode writes run item loading, auto price
                    // and the ColumnChanging confirmation.
                    for (int nextRowIndex = rowIndex + 1; nextRowIndex < tempTable.Rows.Count; nextRowIndex++)
                    {
                        string itemCodeValue = "";
                        DataRow itemRowItem = tempTable.Rows[nextRowIndex];
                        DataRow previousItemRowItem = null;
                        DataRow nextItemRowItem = null;

                        itemRowIndex = -1;

                        if (rowIndex < nextRowIndex - 1)
                            previousItemRowItem = tempTable.Rows[nextRowIndex - 1];
                        

                        if (tempTable.Rows.Count > nextRowIndex + 1)
                            nextItemRowItem = tempTable.Rows[nextRowIndex + 1];
                        
                        //Get itemcode
                        foreach (DataColumn column in tempTable.Columns)
                        {
                            // The item code cell is found by matching each header cell,
                            // lowercased, against "itemcode".
                            if (columnRow[column].ToString().ToLowerInvariant() == "itemcode")
                            {
                                itemCodeValue = itemRowItem[column].ToString();
                                if (nextItemRowItem != null)
                                    nextItemRowItem[column].ToString();
                            }
                        }

                        if (itemCodeValue != "")
                        {
                            hadApply = ImportToDetailTable(tempTable, hadApply, nextRowIndex, columnRow);
                        }
                        else
                        {
                            hadApply = ImportToDetailTable(tempTable, hadApply, nextRowIndex, columnRow);
                        }
                    }

                    break;
                }
                
            }
            return hadApply;
        }

        /// <summary>
        /// Import master tab delimited data into master table.
        /// </summary>
        private bool ImportToMasterTable(bool hadApply, DataRow masterRow, DataRow row, int currentRowIndex)
        {
            // A row whose value cell is empty is skipped. The name is lowercased and matched
            // case-insensitively against master columns; "date" is mapped to docdate. Text values
            // longer than the column's MaxLength are cut; for example MaxLength 10 with a
            // 14-character value keeps the first 10.
            if (row[1].ToString().Length > 0)
            {
                // The name sets are rebuilt and the UDFs re-read on every call, once per text row.
                // Hashtable.Add throws on a duplicate, so a UDF whose lowercased name equals one
                // of these fixed names makes this method throw.
                Hashtable masterColumnHastable = new Hashtable();
                masterColumnHastable.Add("creditorcode", null);
                masterColumnHastable.Add("creditorname", null);
                masterColumnHastable.Add("invaddr1", null);
                masterColumnHastable.Add("invaddr2", null);
                masterColumnHastable.Add("invaddr3", null);
                masterColumnHastable.Add("invaddr4", null);
                masterColumnHastable.Add("branchcode", null);
                masterColumnHastable.Add("purchaselocation", null);
                masterColumnHastable.Add("docno", null);
                masterColumnHastable.Add("purchaseagent", null);
                masterColumnHastable.Add("shipvia", null);
                masterColumnHastable.Add("shipinfo", null);
                masterColumnHastable.Add("description", null);
                masterColumnHastable.Add("ref", null);
                masterColumnHastable.Add("remark1", null);
                masterColumnHastable.Add("remark2", null);
                masterColumnHastable.Add("remark3", null);
                masterColumnHastable.Add("remark4", null);
                masterColumnHastable.Add("attention", null);
                masterColumnHastable.Add("phone1", null);
                masterColumnHastable.Add("fax1", null);
                masterColumnHastable.Add("deliveraddr1", null);
                masterColumnHastable.Add("deliveraddr2", null);
                masterColumnHastable.Add("deliveraddr3", null);
                masterColumnHastable.Add("deliveraddr4", null);

                Hashtable masterDecimalHashtable = new Hashtable();
                Hashtable masterIntegerHashtable = new Hashtable();
                Hashtable masterBolleanHashtable = new Hashtable();
                Hashtable masterDateHashtable = new Hashtable();

                //UDF
                UDFColumn[] masterUDFCols = new UDFUtil(((InvoicingCommonCommand)myCommand).DBSetting).GetUDF(myDocType);
                // Query and RichText master UDFs fall into none of these sets, so values for them
                // are not applied.
                foreach (UDFColumn masterUDFCol in masterUDFCols)
                {
                    if (masterUDFCol.Type == UDFType.YesNo)
                    {
                        masterBolleanHashtable.Add(masterUDFCol.FieldName.ToLowerInvariant(), null);
                    }
                    else if (masterUDFCol.Type == UDFType.Date)
                    {
                        masterDateHashtable.Add(masterUDFCol.FieldName.ToLowerInvariant(), null);
                    }
                    else if (masterUDFCol.Type == UDFType.Text || masterUDFCol.Type == UDFType.ConstantList || masterUDFCol.Type == UDFType.Lookup)
                    {
                        masterColumnHastable.Add(masterUDFCol.FieldName.ToLowerInvariant(), null);
                    }
                    else if (masterUDFCol.Type == UDFType.Amount)
                    {
                        masterDecimalHashtable.Add(masterUDFCol.FieldName.ToLowerInvariant(), null);
                    }
                    else if (masterUDFCol.Type == UDFType.Integer)
                    {
                        masterIntegerHashtable.Add(masterUDFCol.FieldName.ToLowerInvariant(), null);
                    }
                }

                bool applyOk = false;
                string columnName = row[0].ToString().ToLowerInvariant();
                if (columnName == "date")
                    columnName = "docdate";

                if (masterRow.Table.Columns.Contains(columnName))
                {
                    if (masterColumnHastable.ContainsKey(columnName))
                    {
                        int maxLength = masterRow.Table.Columns[columnName].MaxLength;
                        if (maxLength > 0 && row[1].ToString().Length > maxLength)
                        {
                            masterRow[columnName] = row[1].ToString().Substring(0, maxLength);
                        }
                        else
                        {
                            masterRow[columnName] = row[1].ToString();
                        }
                        applyOk = true;
                    }
                    else if (masterDateHashtable.ContainsKey(columnName))
                    {
                        try
                        {
                            // ConvertToDateTimeFormat returns DBNull instead of throwing when
                            // neither pattern parses, so an unreadable date clears the UDF; the
                            // exception below fires only if the assignment itself fails.
                            masterRow[columnName] = ConvertToDateTimeFormat(row[1].ToString());
                        }
                        catch
                        {
                            throw new CYDETOR.Application.AppException(Localizer.GetString(InvoicingStringId.CopyFromIsIgnoredDateFormatMismatch1, columnName, currentRowIndex));
                        }
                        applyOk = true;
                    }
                    else if (masterDecimalHashtable.ContainsKey(columnName))
                    {
                        try
                        {
                            masterRow[columnName] = row[1].ToDecimal();
                        }
                        catch
                        {
                            throw new CYDETOR.Application.AppException(Localizer.GetString(InvoicingStringId.CopyFromIgnoredAmountTypeMismatch1, columnName, currentRowIndex));
                        }
                        applyOk = true;
                    }
                    else if (masterIntegerHashtable.ContainsKey(columnName))
                    {
                        try
                        {
                            masterRow[columnName] = row[1].ToInt32();
                        }
                        catch
                        {
                            throw new CYDETOR.Application.AppException(Localizer.GetString(InvoicingStringId.CopyFromIgnoredAmountTypeMismatch1, columnName, currentRowIndex));
                        }
                        applyOk = true;
                    }
                    else if (masterBolleanHashtable.ContainsKey(columnName))
                    {
                        // TextToBoolean followed by BooleanToText normalizes whatever text was
                        // given into the stored yes/no form.
                        masterRow[columnName] = row[1].TextToBoolean().BooleanToText();
                        applyOk = true;
                    }
                    else if (columnName == "docdate")
                    {
                        try
                        {
                            // Goes through the DocDate property; an unparseable date returns
                            // DBNull and leaves DocDate unchanged, though the row still counts as
                            // applied.
                            object value = ConvertToDateTimeFormat(row[1].ToString());
                            if (value != System.DBNull.Value)
                                DocDate = (DateTime)value;
                        }
                        catch
                        {
                            throw new CYDETOR.Application.AppException(Localizer.GetString(InvoicingStringId.CopyFromIsIgnoredDateFormatMismatch1, "Date", currentRowIndex));
                        }
                        applyOk = true;
                    }
                }

                if (applyOk)
                {
                    hadApply = true;
                }
            }
            return hadApply;
        }

        /// <summary>
        /// Import detail tab delimited data into detail table.
        /// </summary>
        private bool ImportToDetailTable(DataTable tempTable, bool hadApply, int currentRowIndex, DataRow columnRow)
        {
            // Every call appends a new line, so AddDetail's View mode check applies and each text
            // row becomes exactly one detail.
            DataRow targetDetailRow = null;
            SupplierConsignmentDetail detail = this.AddDetail();
            if (detail != null)
            {
                targetDetailRow = detail.Row;
            }

            return ImportToDetailTable(targetDetailRow, tempTable, hadApply, currentRowIndex, columnRow, false);
        }

        /// <summary>
        /// Fills one detail from one text row, taking each column's field name from the header row
        /// columnRow; empty cells are skipped. The checks run in order, so a name in the text set,
        /// such as "discount", is copied as a string with length trimming before any numeric branch
        /// is reached.
        /// </summary>
        private bool ImportToDetailTable(DataRow detailRow, DataTable tempTable, bool hadApply, int currentRowIndex, DataRow columnRow, bool isPackageDetail)
        {
            if (detailRow != null)
            {
                DataRow row = tempTable.Rows[currentRowIndex];

                Hashtable detailColumnHashtable = new Hashtable();
                detailColumnHashtable.Add("itemcode", null);
                detailColumnHashtable.Add("description", null);
                detailColumnHashtable.Add("uom", null);
                detailColumnHashtable.Add("batchno", null);
                detailColumnHashtable.Add("location", null);
                detailColumnHashtable.Add("projno", null);
                detailColumnHashtable.Add("deptno", null);
                detailColumnHashtable.Add("discount", null);

                Hashtable detailRichTextHashtable = new Hashtable();
                detailRichTextHashtable.Add("furtherdescription", null);

                Hashtable detailDateHashtable = new Hashtable();
                Hashtable detailBooleanHashtable = new Hashtable();
                Hashtable detailQtyHashtable = new Hashtable();
                detailQtyHashtable.Add("qty", null);

                Hashtable detailDiscHashtable = new Hashtable();
                Hashtable detailQueryHashtable = new Hashtable();
                Hashtable detailIntegerHashtable = new Hashtable();
                Hashtable detailDecimalHashtable = new Hashtable();

                //UDF
                UDFColumn[] detailUDFCols = new UDFUtil(((InvoicingCommonCommand)myCommand).DBSetting).GetUDF(myDocType + "DTL");
                foreach (UDFColumn detailUDFCol in detailUDFCols)
                {
                    if (detailUDFCol.Type == UDFType.YesNo)
                    {
                        detailBooleanHashtable.Add(detailUDFCol.FieldName.ToLowerInvariant(), null);
                    }
                    else if (detailUDFCol.Type == UDFType.Date)
                    {
                        detailDateHashtable.Add(detailUDFCol.FieldName.ToLowerInvariant(), null);
                    }
                    else if (detailUDFCol.Type == UDFType.Query)
                    {
                        detailQueryHashtable.Add(detailUDFCol.FieldName.ToLowerInvariant(), null);
                    }
                    else if (detailUDFCol.Type == UDFType.RichText)
                    {
                        detailRichTextHashtable.Add(detailUDFCol.FieldName.ToLowerInvariant(), null);
                    }
                    else if (detailUDFCol.Type == UDFType.Text || detailUDFCol.Type == UDFType.ConstantList || detailUDFCol.Type == UDFType.Lookup)
                    {
                        detailColumnHashtable.Add(detailUDFCol.FieldName.ToLowerInvariant(), null);
                    }
                    else if (detailUDFCol.Type == UDFType.Amount)
                    {
                        detailDecimalHashtable.Add(detailUDFCol.FieldName.ToLowerInvariant(), null);
                    }
                    else if (detailUDFCol.Type == UDFType.Integer)
                    {
                        detailIntegerHashtable.Add(detailUDFCol.FieldName.ToLowerInvariant(), null);
                    }
                }

                //Detail copy
                foreach (DataColumn column in tempTable.Columns)
                {
                    if (row[column].ToString().Length > 0)
                    {
                        bool applyOk = false;
                        string columnName = columnRow[column].ToString().ToLowerInvariant();
                        // Package lines take no item code, so that column is skipped when
                        // isPackageDetail is true.
                        if (isPackageDetail && columnName == "itemcode")
                            continue;

                        if (detailRow.Table.Columns.Contains(columnName))
                        {
                            if (detailColumnHashtable.ContainsKey(columnName))
                            {
                                int maxLength = detailRow.Table.Columns[columnName].MaxLength;
                                if (maxLength > 0 && row[column].ToString().Length > maxLength)
                                {
                                    detailRow[columnName] = row[column].ToString().Substring(0, maxLength);
                                }
                                else
                                {
                                    detailRow[columnName] = row[column].ToString();
                                }
                                applyOk = true;
                            }
                            else if (detailQueryHashtable.ContainsKey(columnName))
                            {
                                detailRow[columnName] = row[column].ToString();
                                applyOk = true;
                            }
                            else if (detailRichTextHashtable.ContainsKey(columnName))
                            {
                                // Plain text from the file is turned into rich text with
                                // ToArialRichText before it is stored.
                                detailRow[columnName] = row[column].ToString().ToArialRichText();
                                applyOk = true;
                            }
                            else if (detailDateHashtable.ContainsKey(columnName))
                            {
                                try
                                {
                                    // As on the master side, a date that neither pattern parses is
                                    // stored as DBNull, not reported.
                                    detailRow[columnName] = ConvertToDateTimeFormat(row[column].ToString());
                                }
                                catch
                                {
                                    throw new CYDETOR.Application.AppException(Localizer.GetString(InvoicingStringId.CopyFromIsIgnoredDateFormatMismatch1, columnName, currentRowIndex));
                                }
                                applyOk = true;
                            }
                            else if (detailBooleanHashtable.ContainsKey(columnName))
                            {
                                detailRow[columnName] = row[column].TextToBoolean().BooleanToText();
                                applyOk = true;
                            }
                            else if (detailDecimalHashtable.ContainsKey(columnName))
                            {
                                try
                                {
                                    detailRow[columnName] = row[column].ToDecimal();
                                    applyOk = true;
                                }
                                catch
                                {
                                    throw new CYDETOR.Application.AppException(Localizer.GetString(InvoicingStringId.CopyFromIgnoredAmountTypeMismatch1, columnName, currentRowIndex));
                                }
                            }
                            else if (detailIntegerHashtable.ContainsKey(columnName))
                            {
                                try
                                {

                                    detailRow[columnName] = row[column].ToInt32();
                                    applyOk = true;
                                }
                                catch
                                {
                                    throw new CYDETOR.Application.AppException(Localizer.GetString(InvoicingStringId.CopyFromIgnoredAmountTypeMismatch1, columnName, currentRowIndex));
                                }
                            }
                            else if (detailQtyHashtable.ContainsKey(columnName))
                            {
                                try
                                {
                                    // The rounded sign decides the direction: "5" gives Qty 5,
                                    // InQty 5 and OutQty DBNull, while "-3" gives Qty -3, InQty
                                    // DBNull and OutQty 3; zero takes the OutQty branch. With
                                    // handlers attached, these writes also drive the InQty/OutQty
                                    // mirror logic.
                                    detailRow[columnName] = myDecimalSetting.RoundQuantity(row[column].ToDecimal());
                                    if (myDecimalSetting.RoundQuantity(row[column].ToDecimal()) <= 0)
                                    {
                                        detailRow["InQty"] = System.DBNull.Value;
                                        detailRow["OutQty"] = -myDecimalSetting.RoundQuantity(row[column].ToDecimal());
                                    }
                                    else
                                    {
                                        detailRow["InQty"] = myDecimalSetting.RoundQuantity(row[column].ToDecimal());
                                        detailRow["OutQty"] = System.DBNull.Value;
                                    }
                                    applyOk = true;
                                }
                                catch
                                {
                                    throw new CYDETOR.Application.AppException(Localizer.GetString(InvoicingStringId.CopyFromIgnoredAmountTypeMismatch1, columnName, currentRowIndex));
                                }
                            }
                            else if (detailDiscHashtable.ContainsKey(columnName))
                            {
                                try
                                {
                                    detailRow[columnName] = myDecimalSetting.RoundPercent(row[column].ToDecimal());
                                    applyOk = true;
                                }
                                catch
                                {
                                    throw new CYDETOR.Application.AppException(Localizer.GetString(InvoicingStringId.CopyFromIgnoredAmountTypeMismatch1, columnName, currentRowIndex));
                                }
                            }
                            else if (columnName == "unitprice")
                            {
                                try
                                {
                                    // The unit price is rounded with the sales price rule, and the
                                    // subtotal below with currency rounding.
                                    detailRow["UnitPrice"] = myDecimalSetting.RoundSalesPrice(row[column].ToDecimal());
                                    applyOk = true;
                                }
                                catch
                                {
                                    throw new CYDETOR.Application.AppException(Localizer.GetString(InvoicingStringId.CopyFromIgnoredAmountTypeMismatch1, "UnitPrice", currentRowIndex));
                                }
                            }
                            else if (columnName == "subtotal")
                            {
                                try
                                {
                                    detailRow["Subtotal"] = myDecimalSetting.RoundCurrency(row[column].ToDecimal());
                                    applyOk = true;
                                }
                                catch
                                {
                                    throw new CYDETOR.Application.AppException(Localizer.GetString(InvoicingStringId.CopyFromIgnoredAmountTypeMismatch1, "SubTotal", currentRowIndex));
                                }
                            }
                        }

                        if (applyOk)
                        {
                            hadApply = true;
                        }
                    }
                }
            }
            return hadApply;
        }

        /// <summary>
        /// Never throws: it tries the general setting's short date pattern, then month/day/year,
        /// and returns DBNull when both fail. The conversion goes through Convert.ToDateTime with a
        /// format provider, so parsing follows DateTime's usual leniency around that pattern.
        /// </summary>
        private object ConvertToDateTimeFormat(string dateTimeString)
        {
            DateTimeFormatInfo dateFormat = new DateTimeFormatInfo();
            dateFormat.ShortDatePattern = myGeneralSetting.ShortDateFormat;

            try
            {
                return SysConvert.ToDateTime(dateTimeString, dateFormat);
            }
            catch
            {
                try
                {
                    dateFormat.ShortDatePattern = "MM/dd/yyyy";
                    return SysConvert.ToDateTime(dateTimeString, dateFormat);
                }
                catch
                {
                    return DBNull.Value;
                }
            }
        }
        #endregion

        #region Detail Related Public Methods

        /// <summary>
        /// Add a new detail record
        /// </summary>
        public SupplierConsignmentDetail AddDetail()
        {
            #region Evaluate

            // New lines go after the highest Seq among the current lines, as found by
            // SeqUtils.GetLastSeq.
            if (myAction == SupplierConsignmentAction.View)
            {
                throw new System.Exception(Localizer.GetString((Enum)SupplierConsignmentStringId.ErrorMessage_UnableEdit));
            }

            #endregion

            int lastSeq = SeqUtils.GetLastSeq(GetValidDetailRows());
            return InternalAddDetail(lastSeq);
        }

        /// <summary>
        /// Insert a new detail record at the specified index
        /// </summary>
        /// <param name="index">The index position where the record going to insert</param>
        /// <returns>SupplierConsignmentDetail Object</returns>
        public SupplierConsignmentDetail InsertDetailBefore(int index)
        {

            #region Evaluate

            // Only the new line's Seq is chosen here, by SeqUtils from the index among current
            // lines sorted by Seq; existing lines keep their Seq values.
            if (myAction == SupplierConsignmentAction.View)
            {
                throw new System.Exception(Localizer.GetString((Enum)SupplierConsignmentStringId.ErrorMessage_UnableEdit));
            }

            #endregion

            int newSeq = SeqUtils.GetNewSeqAtThisIndex(index, GetValidDetailRows());
            return InternalAddDetail(newSeq);
        }

        /// <summary>
        /// The index counts only current lines sorted by Seq, as GetValidDetailRows returns them;
        /// an out-of-range index returns null. Each call wraps the same DataRow in a new detail
        /// object.
        /// </summary>
        public SupplierConsignmentDetail EditDetail(int index)
        {
            #region Evaluate

            if (myAction == SupplierConsignmentAction.View)
            {
                throw new InvalidOperationException("Cannot edit detail in the document which is in View mode.");
            }

            #endregion

            DataRow[] rowList = GetValidDetailRows();
            if ((index >= 0) && (index < rowList.Length))
            {
                return new SupplierConsignmentDetail(((InvoicingCommonCommand)myCommand).DBSetting, rowList[index]);
            }
            return null;
        }

        /// <summary>
        /// Rows.Find needs the Detail table's primary key on DtlKey and can return a line already
        /// marked deleted, hence the separate check; an unknown key returns null.
        /// </summary>
        public SupplierConsignmentDetail EditDetail(long dtlKey)
        {
            #region Evaluate

            if (myAction == SupplierConsignmentAction.View)
            {
                throw new InvalidOperationException("Cannot edit detail in the document which is in View mode.");
            }

            #endregion

            DataRow row = myDetailTable.Rows.Find(dtlKey);
            if (row == null)
            {
                return null;
            }

            if (row.RowState == DataRowState.Deleted)
            {
                throw new InvalidOperationException("Cannot edit a deleted detail record.");
            }
            return new SupplierConsignmentDetail(((InvoicingCommonCommand)myCommand).DBSetting, row);
        }

        /// <summary>
        /// Returns false for an unknown key or a line already deleted. Deleting fires RowDeleting
        /// and RowDeleted, so the scripts run and NetTotal is recomputed; serial number rows for
        /// the line are not touched here.
        /// </summary>
        public bool DeleteDetail(long dtlKey)
        {
            #region Evaluate

            if (myAction == SupplierConsignmentAction.View)
            {
                throw new InvalidOperationException("Cannot delete detail in the document which is in View mode.");
            }

            #endregion

            DataRow row = myDetailTable.Rows.Find(dtlKey);
            if (row == null || row.RowState == DataRowState.Deleted)
            {
                return false;
            }
            row.Delete();
            return true;
        }

        public void ClearDetails()
        {
            #region Evaluate

            if (myAction == SupplierConsignmentAction.View)
            {
                throw new InvalidOperationException("Cannot clear all details in the document which is in View mode.");
            }

            #endregion

            // Deletes over an array taken beforehand, so removing rows does not disturb the loop;
            // each delete fires RowDeleted, which recomputes NetTotal once per line.
            foreach (DataRow row in this.GetValidDetailRows())
            {
                row.Delete();
            }
        }

        /// <summary>
        /// The new line gets a DtlKey from the registry's global key counter, the document's
        /// DocKey, the given Seq and the user's default project and department. Adding it fires
        /// RowChanged with Add, which runs the OnNewDetail script when handlers are attached.
        /// </summary>
        private SupplierConsignmentDetail InternalAddDetail(int seq)
        {
            #region Create new row

            DataRow newRow = myDetailTable.NewRow();
            DBRegistry registry = DBRegistry.Create(((InvoicingCommonCommand)myCommand).DBSetting);
            newRow["DtlKey"] = registry.IncOne(new GlobalUniqueKey());
            newRow["DocKey"] = myRow["DocKey"];
            newRow["Seq"] = seq;
            newRow["ProjNo"] = myUserAuthentication.DefaultProject;
            newRow["DeptNo"] = myUserAuthentication.DefaultDepartment;

            if (myDetailTable.Columns.Contains("Guid"))
                newRow["Guid"] = Guid.NewGuid();

            newRow.EndEdit();
            myDetailTable.Rows.Add(newRow);


            return new SupplierConsignmentDetail(((InvoicingCommonCommand)myCommand).DBSetting, newRow);
            #endregion
        }

        /// <summary>
        /// Creates a serial number row tied to the given detail, keyed from the same global
        /// counter, with document type "SG"; the caller fills the remaining serial fields.
        /// </summary>
        public DataRow AddSerialNoDetail(long dtlKey)
        {
            DataRow newRow = this.mydtSerialNo.NewRow();
            DBRegistry registry = DBRegistry.Create(((InvoicingCommonCommand)myCommand).DBSetting);
            newRow["TransKey"] = registry.IncOne(new GlobalUniqueKey());
            newRow["DocKey"] = DocKey;

            newRow["DocType"] = "SG";
            newRow["DtlKey"] = dtlKey;

            this.mydtSerialNo.Rows.Add(newRow);
            return newRow;
        }

        #endregion

        #region Other Public Methods

        /// <summary>
        /// Handle the master column changed event and call the script function
        /// </summary>
        private void MasterDataColumnChangeEventHandler(object sender, DataColumnChangeEventArgs e)
        {
            // A new CreditorCode copies name, addresses, contact, agent and note from the creditor
            // when one is found; BranchCode is cleared either way. Each of these writes raises
            // this handler again, so OnMasterColumnChanged runs for those fields before it runs
            // for CreditorCode.
            if (String.Compare(e.Column.ColumnName, "CreditorCode", true) == 0)
            {
                DataRow creditor = myCommand.LoadCreditorDetailData(e.Row["CreditorCode"].ToString());
                if (creditor != null)
                {
                    e.Row.BeginEdit();
                    e.Row["CreditorName"] = creditor["CompanyName"];
                    e.Row["InvAddr1"] = creditor["Address1"];
                    e.Row["InvAddr2"] = creditor["Address2"];
                    e.Row["InvAddr3"] = creditor["Address3"];
                    e.Row["InvAddr4"] = creditor["Address4"];
                    e.Row["Attention"] = creditor["Attention"];
                    e.Row["Phone1"] = creditor["Phone1"];
                    e.Row["Fax1"] = creditor["Fax1"];
                    e.Row["PurchaseAgent"] = creditor["PurchaseAgent"];
                    e.Row["Note"] = creditor["Note"];
                    e.Row.EndEdit();
                }
                e.Row["BranchCode"] = DBNull.Value;
            }

            SupplierConsignmentMasterColumnChangedEventArgs args = new SupplierConsignmentMasterColumnChangedEventArgs(e.Column.ColumnName, this);
            ScriptObject.RunMethod("OnMasterColumnChanged", new Type[] { args.GetType() }, new object[] { args });
        }

        /// <summary>
        /// Handle the detail column changed event and call the script function
        /// </summary>
        private void DetailDataColumnChangeEventHandler(object sender, DataColumnChangeEventArgs e)
        {
            // With auto load on, fields are written only when they differ, which avoids extra
            // change events. A UOM write sets resetPrice false because that write re-enters this
            // handler's UOM branch, which already runs RunAutoPrice, so the price is not computed
            // twice.
            if (String.Compare(e.Column.ColumnName, "ItemCode", true) == 0)
            {
                bool resetPrice = true;
                if (myEnableAutoLoadItemDetail)
                {
                    DataRow itemRow = myCommand.LoadItemData(e.Row[e.Column].ToString());
                    if (itemRow != null)
                    {
                        if (!e.Row["Description"].Equals(itemRow["Description"]))
                        {
                            e.Row["Description"] = itemRow["Description"];
                        }

                        if (itemRow["FurtherDescription"] != DBNull.Value)
                        {
                            string newValue = itemRow["FurtherDescription"].ToString().ToArialRichText();
                            if (!e.Row["FurtherDescription"].Equals(newValue))
                            {
                                e.Row["FurtherDescription"] = newValue;
                            }
                        }
                        else
                        {
                            if (!e.Row.IsNull("FurtherDescription"))
                                e.Row["FurtherDescription"] = DBNull.Value;
                        }

                        if (!e.Row["UOM"].Equals(itemRow["UOM"]))
                        {
                            e.Row["UOM"] = itemRow["UOM"];
                            resetPrice = false;
                        }
                    }
                }

                // A new item code clears BatchNo, and the line's Location follows the master's
                // PurchaseLocation, or is cleared when the item code is DBNull.
                if (!e.Row.IsNull("BatchNo"))
                {
                    e.Row["BatchNo"] = DBNull.Value;
                }

                if (e.Row["ItemCode"] == DBNull.Value)
                {
                    if (!e.Row.IsNull("Location"))
                    {
                        e.Row["Location"] = DBNull.Value;
                    }
                }
                else if(!e.Row["Location"].Equals(PurchaseLocation.ToString()))
                {
                    e.Row["Location"] = Convert.ToDBObject(PurchaseLocation);
                }

                if (resetPrice)
                {
                    RunAutoPrice(e.Row);
                }

            }
            else if (String.Compare(e.Column.ColumnName, "UOM", true) == 0)
            {
                RunAutoPrice(e.Row);
            }
            else if (String.Compare(e.Column.ColumnName, "Qty", true) == 0
              || String.Compare(e.Column.ColumnName, "UnitPrice", true) == 0
              || (String.Compare(e.Column.ColumnName, "Discount", true) == 0 && !myAutoConvertDiscountToPercentage))
            {
                // Writing SubTotal re-enters this handler's SubTotal branch, so a Qty, UnitPrice
                // or Discount change flows through CalcSubTotal into UpdateSubTotal and the master
                // NetTotal.
                this.CalcSubTotal(e.Row);
            }
            else if (string.Compare(e.Column.ColumnName, "SubTotal", true) == 0)
            {
                UpdateSubTotal();
            }
            else if (String.Compare(e.Column.ColumnName, "InQty", true) == 0)
            {
                // InQty -4 becomes InQty 4, Qty 4 and OutQty DBNull. The guard stops the nested
                // InQty write from repeating this logic, and the nested Qty write recomputes the
                // subtotal.
                if (myInUpdateQty == false && e.Row[e.Column] != DBNull.Value && e.Row[e.Column] != null)
                {
                    decimal dQty = Convert.ToDecimal(e.Row[e.Column]);
                    myInUpdateQty = true;
                    if (dQty < 0)
                    {
                        dQty = 0 - dQty;
                        e.Row["InQty"] = dQty;
                    }
                    e.Row["Qty"] = dQty;
                    e.Row["OutQty"] = System.DBNull.Value;
                    myInUpdateQty = false;
                }
            }
            else if (String.Compare(e.Column.ColumnName, "OutQty", true) == 0)
            {
                // OutQty 3, or -3 which is flipped to 3, gives Qty -3 and InQty DBNull, so
                // outgoing lines carry a negative Qty.
                if (myInUpdateQty == false && e.Row[e.Column] != DBNull.Value && e.Row[e.Column] != null)
                {
                    decimal dQty = Convert.ToDecimal(e.Row[e.Column]);
                    myInUpdateQty = true;
                    if (dQty < 0)
                    {
                        dQty = 0 - dQty;
                        e.Row["OutQty"] = dQty;
                    }
                    e.Row["Qty"] = 0 - dQty;
                    e.Row["InQty"] = System.DBNull.Value;
                    myInUpdateQty = false;
                }
            }
            else if (String.Compare(e.Column.ColumnName, "Discount", true) == 0)
            {
                // When PutPercentage changes the text, the write-back re-enters this branch with
                // text that no longer changes, and that nested call runs CalcSubTotal, so the
                // subtotal is computed once.
                if (myAutoConvertDiscountToPercentage)
                {
                    string discountString = e.Row["Discount"].ToString();
                    string newDiscountString = CommonFunction.PutPercentage(discountString);
                    if (discountString != newDiscountString)
                    {
                        e.Row["Discount"] = newDiscountString;
                        e.Row.EndEdit();
                    }
                    else
                    {
                        this.CalcSubTotal(e.Row);
                    }
                }
            }

            SupplierConsignmentDetailColumnChangedEventArgs args = new SupplierConsignmentDetailColumnChangedEventArgs(e.Column.ColumnName, this, e.Row);
            // Runs for every column change, including the nested ones caused by the branches
            // above, after those branches have finished.
            ScriptObject.RunMethod("OnDetailColumnChanged", new Type[] { args.GetType() }, new object[] { args });
        }

        /// <summary>
        /// Handle the detail column changing event
        /// </summary>
        private void myDetailTable_ColumnChanging(object sender, DataColumnChangeEventArgs e)
        {
            // Lines with no DtlKey yet, such as a new row while its key is being set, skip all
            // confirmations.
            if (e.Row["DtlKey"].ToString().Trim().Length == 0)
            {
                return;
            }

            if (String.Compare(e.Column.ColumnName, "ItemCode", true) == 0)
            {
                bool confirm = true;
                if (ConfirmChangingItemCodeEvent != null)
                    confirm = ConfirmChangingItemCodeEvent(Convert.ToInt64(e.Row["DtlKey"]), e.ProposedValue.ToString());

                // Without a subscriber confirm stays true, so a changed item code silently drops
                // the line's serial numbers; a refusal keeps the old code by making it the
                // proposed value.
                if (confirm)
                {
                    DataRow[] drSerialNo = this.mydtSerialNo.Select("DtlKey = " + e.Row["DtlKey"].ToString());
                    foreach (DataRow row in drSerialNo)
                    {
                        row.Delete();
                    }
                }
                else
                {
                    e.ProposedValue = e.Row["ItemCode"];
                }
            }
            else if (String.Compare(e.Column.ColumnName, "InQty", true) == 0 && myInUpdateQty == false && Convert.ToInt64(e.Row["OutQty"]) > 0)
            {
                bool confirm = true;
                if (ValuePositionChangedEvent != null)
                    confirm = ValuePositionChangedEvent(Convert.ToInt64(e.Row["DtlKey"]), (string)e.Row["ItemCode"].ToString());

                if (confirm)
                {
                    DataRow[] drSerialNo = this.mydtSerialNo.Select("DtlKey = " + e.Row["DtlKey"].ToString());
                    foreach (DataRow row in drSerialNo)
                    {
                        row.Delete();
                    }
                }
                else
                {
                    e.ProposedValue = DBNull.Value;
                }
            }
            else if (String.Compare(e.Column.ColumnName, "OutQty", true) == 0 && myInUpdateQty == false && Convert.ToInt64(e.Row["InQty"]) > 0)
            {
                bool confirm = true;
                if (ValuePositionChangedEvent != null)
                    confirm = ValuePositionChangedEvent(Convert.ToInt64(e.Row["DtlKey"]), (string)e.Row["ItemCode"].ToString());

                if (confirm)
                {
                    DataRow[] drSerialNo = this.mydtSerialNo.Select("DtlKey = " + e.Row["DtlKey"].ToString());
                    foreach (DataRow row in drSerialNo)
                    {
                        row.Delete();
                    }
                }
                else
                {
                    e.ProposedValue = DBNull.Value;
                }
            }
        }

        /// <summary>
        /// Handle the detail row changed event and call the script function
        /// </summary>
        private void myDetailTable_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            // Only additions run the OnNewDetail script; ordinary edits and commits are ignored
            // here.
            if (e.Action == DataRowAction.Add)
            {
                SupplierConsignmentNewDetailEventArgs args = new SupplierConsignmentNewDetailEventArgs(this, e.Row);
                ScriptObject.RunMethod("OnNewDetail", new Type[] { args.GetType() }, new object[] { args });
            }
        }

        /// <summary>
        /// Handle the detail row deleted event and call the script function
        /// </summary>
        private void DetailDataRowDeletedEventHandler(object sender, DataRowChangeEventArgs e)
        {
            // By the time RowDeleted fires the row is no longer a current row, so the NetTotal
            // recomputed here excludes it.
            UpdateSubTotal();
            SupplierConsignmentDetailDeletedEventArgs args = new SupplierConsignmentDetailDeletedEventArgs(this);
            ScriptObject.RunMethod("OnDetailDeleted", new Type[] { args.GetType() }, new object[] { args });
        }

        public void DisableCheckInactiveItem()
        {
            // Each call must be matched by one EnableCheckInactiveItem call.
            this.myDisableCheckInactiveItemCounter++;
        }

        public void EnableCheckInactiveItem()
        {
            // Stops at zero, so extra Enable calls cannot leave a balance that a later Disable
            // would have to cancel.
            if (this.myDisableCheckInactiveItemCounter > 0)
                this.myDisableCheckInactiveItemCounter--;
        }

        public bool IsCheckInactiveItemDisabled()
        {
            return this.myDisableCheckInactiveItemCounter > 0;
        }

        /// <summary>
        /// Check whether there are any content modified in the current document
        /// </summary>
        /// <returns>True if has content modified, false if not</returns>
        public bool IsModified()
        {
            // Without a ShadowMaster table the document always reports unmodified. Any pending
            // change in Detail counts as modified; otherwise the master is compared with the
            // shadow copy. SerialNoTrans changes are not looked at.
            if (myDataSet.Tables.IndexOf("ShadowMaster") < 0)
                return false;
            else if (myDetailTable.GetChanges() != null)
                return true;
            else
            {
                DataTable masterTable, shadowMaster;
                masterTable = myDataSet.Tables["Master"];
                shadowMaster = myDataSet.Tables["ShadowMaster"];

                return !DataTableHelper.IsTablesEqual(masterTable, shadowMaster);
            }
        }
        public void AddDetailFromUCInquiry(ConsignmentCarrierCollection coll)
        {
            // A null or empty collection adds nothing.
            if (coll == null)
                return;

            if (coll.Count == 0)
                return;

            SupplierConsignmentDetail detail = null;
            foreach (ConsignmentCarrier cd in coll)
            {
                if (cd != null)
                {
                    detail = this.AddDetail();
                    detail.ItemCode = cd.ItemCode;
                    detail.Description = cd.Description;
                    detail.UOM = cd.UOM;
                    // A positive carrier Qty becomes OutQty, so the line's Qty turns negative: Qty
                    // 2 gives OutQty 2 and Qty -2, while Qty -2 gives InQty 2 and Qty 2. A zero
                    // quantity takes the InQty branch.
                    if (cd.Qty > 0)
                        detail.Row["OutQty"] = cd.Qty;
                    else
                        detail.Row["InQty"] = -cd.Qty;

                    if (cd.BatchNo.ToString().Length > 0)
                        detail.BatchNo = cd.BatchNo.ToString();
                    else
                        detail.BatchNo = DBNull.Value;

                    if (cd.ProjNo.ToString().Length > 0)
                        detail.ProjNo = cd.ProjNo.ToString();
                    else
                        detail.ProjNo = DBNull.Value;

                    if (cd.DeptNo.ToString().Length > 0)
                        detail.DeptNo = cd.DeptNo.ToString();
                    else
                        detail.DeptNo = DBNull.Value;

                    // BranchCode is a master field set from each carrier in turn, so the last
                    // non-null carrier's branch is the one kept.
                    if (cd.BranchCode.ToString().Length > 0)
                        this.BranchCode = cd.BranchCode.ToString();
                    else
                        this.BranchCode = DBNull.Value;
                }
            }
        }

        public void SaveToTempDocument(string saveReason)
        {
            // Handed straight to the command with no mode check or validation.
            myCommand.SaveToTempDocument(this, saveReason);
        }

        /// <summary>
        /// Kept for callers that pass a user ID; the ID is discarded and the login user from Save
        /// is recorded.
        /// </summary>
        [Obsolete("The userID parameter will be ignored.")]
        public void Save(string userID)
        {
            this.Save();
        }

        /// <summary>
        /// Save all the record to database related tables
        /// </summary>
        public void Save()
        {
            #region Evaluate

            // Checks run in this order and any of them throws before anything is written: mode,
            // login, transaction count, fiscal year date, inactive creditor, inactive items and
            // serial number mismatch.
            if (myAction == SupplierConsignmentAction.View)
            {
                throw new Exception(Localizer.GetString((Enum)SupplierConsignmentStringId.ErrorMessage_UnableSave));
            }
            myUserAuthentication.CheckHasLogined();
            TransactionControl.CheckTransactionCount(((InvoicingCommonCommand)myCommand).DBSetting);
            ((InvoicingCommonCommand)myCommand).FiscalYear.CheckTransactionDate((DateTime)DocDate, "SupplierConsignment", ((InvoicingCommonCommand)myCommand).DBSetting);
            #endregion

            #region Check Inactive Account No

            if (!myAllowInactiveAccNo)
                if (!this.CheckInactiveAccNo())
                {
                    throw new InactiveAccNoException((string)this.CreditorCode);
                }

            #endregion

            if (!this.IsCheckInactiveItemDisabled())
                CheckInactiveItem();

            CheckSerialNumberQuantityNotMatch();

            // A save is needed when the master row changed, any current line is not Unchanged, or
            // any line is marked deleted; for example deleting one line from an untouched document
            // still saves.
            bool needToSave = !(myRow.RowState == DataRowState.Unchanged);

            DataRow[] validDetailRows = GetValidDetailRows();
            foreach (DataRow detailRow in validDetailRows)
            {
                if (!needToSave && detailRow.RowState != DataRowState.Unchanged)
                {
                    needToSave = true;
                }
            }

            if (!needToSave)
            {
                if (myDetailTable.Select("", "Seq", DataViewRowState.Deleted).Length != 0)
                {
                    needToSave = true;
                }
            }

            if (needToSave)
            {
                // Audit stamps are refreshed unless KeepLastModifiedInfo is set on an edited
                // document; a new document is always stamped with the login user and the database
                // server's time.
                if (!myKeepLastModifiedInfo || myAction == SupplierConsignmentAction.New)
                {
                    myRow["LastModifiedUserID"] = myUserAuthentication.LoginUserID;
                    myRow["LastModified"] = ((InvoicingCommonCommand)myCommand).DBSetting.GetServerTime();
                }

                // CreatedTimeStamp and CreatedUserID are filled from the modified stamps only when
                // empty, so they are set once and then kept.
                if (myRow["CreatedTimeStamp"].ToDateTime() == DateTime.MinValue)
                {
                    myRow["CreatedTimeStamp"] = myRow["LastModified"];
                }

                if (myRow["CreatedUserID"].ToString().Length == 0)
                {
                    myRow["CreatedUserID"] = myRow["LastModifiedUserID"];
                }

                // LastUpdate counts saves of this document, for example 4 becomes 5.
                myRow["LastUpdate"] = myRow["LastUpdate"].ToInt32() + 1;

                myRow.EndEdit();

                myCommand.SaveData(this);
            }

            // The document returns to View even when nothing needed saving.
            myAction = SupplierConsignmentAction.View;
        }

        /// <summary>
        /// Joins the codes of non-deleted lines with "\n\r" separators, trimming the last
        /// separator, and passes them as one parameter to the List2 query; codes missing from Item
        /// or not active come back. Without the save-inactive right the save throws; with it, the
        /// confirmation event decides.
        /// </summary>
        private void CheckInactiveItem()
        {
            StringBuilder itemCodeBuilder = new StringBuilder();

            foreach (DataRow detailRow in this.myDetailTable.Rows)
            {
                if (detailRow.RowState != DataRowState.Deleted)
                {
                    string itemCode = detailRow["ItemCode"].ToString();
                    if (itemCode.Length != 0)
                    {
                        itemCodeBuilder.Append(itemCode);
                        itemCodeBuilder.Append("\n\r");
                    }
                }
            }
            if (itemCodeBuilder.Length > 0)
            {
                string itemCodeString = itemCodeBuilder.ToString(0, itemCodeBuilder.Length - 2);
                DataTable inactiveItemTable = ((InvoicingCommonCommand)myCommand).DBSetting.GetDataTable(@"SELECT * FROM List2(?) WHERE Item NOT IN (SELECT ItemCode FROM Item WHERE IsActive='T')", false, new object[] { itemCodeString });

                if (inactiveItemTable.Rows.Count > 0)
                {
                    #region Show Not Active Item Error
                    bool allowToSaveInactiveItem = myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_SAVE_INACTIVE_ITEMS", false);
                    itemCodeBuilder = new StringBuilder();
                    for (int i = 0; i < inactiveItemTable.Rows.Count; i++)
                    {
                        if (i > 0)
                            itemCodeBuilder.Append(", ");

                        itemCodeBuilder.Append(inactiveItemTable.Rows[i][0].ToString());
                    }

                    string inactiveItemCodes = itemCodeBuilder.ToString();

                    if (!allowToSaveInactiveItem)
                    {
                        throw new InactiveItemCodeException(inactiveItemCodes);
                    }
                    else if (ConfirmInactiveItemCodeEvent != null)
                    {
                        if (!ConfirmInactiveItemCodeEvent(inactiveItemCodes))
                            throw new AbortException();
                    }
                    #endregion
                }
            }
        }

        private void CheckSerialNumberQuantityNotMatch()
        {
            // A null result means quantities and serial numbers agree; only a non-null table
            // reaches the confirmation event.
            DataTable result = SerialNumberHelper.GetSerialNumberNotMatchTable(((InvoicingCommonCommand)myCommand).DBSetting, myDetailTable, mydtSerialNo);
            if (result != null)
            {
                if (ConfirmSerialNumberQuantityNotMatchEvent != null)
                {
                    if (!ConfirmSerialNumberQuantityNotMatchEvent(((InvoicingCommonCommand)myCommand).DBSetting, result))
                        throw new AbortException();
                }
            }
        }

        /// <summary>
        /// Only checks when no stored document has this DocNo with this creditor, that is a new
        /// document or a changed creditor. It fails only when the creditor's IsActive is "F"; an
        /// unknown creditor passes.
        /// </summary>
        private bool CheckInactiveAccNo()
        {
            if (((InvoicingCommonCommand)myCommand).DBSetting.GetFirstDataRow("Select * From SupplierCSGN Where DocNo=? And CreditorCode=?",
                new object[] { this.DocNo.ToString(), this.CreditorCode.ToString() }) == null)
            {
                object active = ((InvoicingCommonCommand)myCommand).DBSetting.ExecuteScalar("Select IsActive From Creditor Where AccNo=?", new object[] { this.CreditorCode.ToString() });
                if (active != null && active.ToString() == "F")
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Abort editing procedure
        /// </summary>
        public void Cancel()
        {
            #region Evaluate

            // RejectChanges restores every table in the dataset, serial rows included, to its last
            // accepted state; View mode has nothing to cancel and throws.
            if (myAction == SupplierConsignmentAction.View)
            {
                throw new Exception(Localizer.GetString((Enum)SupplierConsignmentStringId.ErrorMessage_UnableCancel));
            }

            #endregion

            myDataSet.RejectChanges();
            myAction = SupplierConsignmentAction.View;
        }

        protected bool RunBeforeEditEvent()
        {
            // The BeforeEdit script can set Cancel on the arguments to refuse editing.
            SupplierConsignmentBeforeEditEventArgs args = new SupplierConsignmentBeforeEditEventArgs(this);
            ScriptObject.RunMethod("BeforeEdit", new Type[] { args.GetType() }, new object[] { args });
            return !args.Cancel;
        }

        /// <summary>
        /// Enter editing mode
        /// </summary>
        public void Edit()
        {
            #region Evaluate

            // Only View can enter Edit: the document date must pass the fiscal year check and the
            // BeforeEdit script must agree; on any failure the mode stays View and the exception
            // is passed on.
            if (myAction == SupplierConsignmentAction.View)
            {
                try
                {
                    ((InvoicingCommonCommand)myCommand).FiscalYear.CheckTransactionDate((DateTime)DocDate, "SupplierConsignment", ((InvoicingCommonCommand)myCommand).DBSetting);
                    if (!RunBeforeEditEvent())
                    {
                        throw new StandardApplicationException("");
                    }
                    myAction = SupplierConsignmentAction.Edit;
                }
                catch (Exception err)
                {
                    myAction = SupplierConsignmentAction.View;
                    throw err;
                }
            }
            else
            {
                throw new InvalidOperationException("Cannot edit the document which is in Edit/New mode.");
            }

            #endregion
        }

        /// <summary>
        /// Delete the record
        /// </summary>
        public void Delete()
        {
            #region Evaluate

            // Only allowed in View mode; the command deletes by the master DocKey and the local
            // tables are left as they are.
            if (myAction == SupplierConsignmentAction.View)
            {
                myCommand.Delete(Convert.ToInt64(myMasterTable.Rows[0]["DocKey"]));
            }
            else
            {
                throw new InvalidOperationException("Cannot delete the document which is in Edit/New mode.");
            }

            #endregion
        }

        /// <summary>
        /// Mark the supplier consignment as cancelled document
        /// </summary>
        public void CancelDocument(string userID)
        {
            #region Evaluate

            // Runs Edit, sets Cancelled and saves; the userID is not used. If the save throws, the
            // object is left in Edit mode with Cancelled set, and the caller must call Cancel to
            // undo it.
            if (myAction == SupplierConsignmentAction.View)
            {
                Edit();
                myRow["Cancelled"] = true.BooleanToText();
                Save(userID);
            }
            else
            {
                throw new InvalidOperationException("Cannot void the document which is in Edit/New mode.");
            }

            #endregion
        }

        /// <summary>
        /// Mark the supplier consignment as un-cancelled document
        /// </summary>
        public void UncancelDocument(string userID)
        {
            #region Evaluate

            // Same sequence as CancelDocument, clearing Cancelled instead; a failed save likewise
            // leaves Edit mode with the flag changed.
            if (myAction == SupplierConsignmentAction.View)
            {
                Edit();
                myRow["Cancelled"] = false.BooleanToText();
                Save(userID);
            }
            else
            {
                throw new InvalidOperationException("Cannot un-void the document which is in Edit/New mode.");
            }

            #endregion
        }

        #endregion

        #region Related Private Methods

        /// <summary>
        /// This is used to avoid the event handler executed twice during loading data
        /// </summary>
        public void BeginLoadDetailData()
        {
            // Must be paired one-to-one with EndLoadDetailData: each End attaches the handlers
            // again, so an unpaired extra End would make every change run its handler twice.
            // RowDeleting stays attached, so OnDetailDeleting still runs during loads.
            myMasterTable.ColumnChanged -= new DataColumnChangeEventHandler(MasterDataColumnChangeEventHandler);
            myMasterTable.BeginLoadData();
            myDetailTable.RowChanged -= new DataRowChangeEventHandler(myDetailTable_RowChanged);
            myDetailTable.ColumnChanged -= new DataColumnChangeEventHandler(DetailDataColumnChangeEventHandler);
            myDetailTable.ColumnChanging -= new DataColumnChangeEventHandler(myDetailTable_ColumnChanging);
            myDetailTable.RowDeleted -= new DataRowChangeEventHandler(DetailDataRowDeletedEventHandler);
            myDetailTable.BeginLoadData();
        }

        /// <summary>
        /// End loading data and recalc the Net Total Field in Master record
        /// </summary>
        public void EndLoadDetailData()
        {
            // NetTotal is recomputed at the end because SubTotal changes made while the handlers
            // were off did not update it.
            myMasterTable.EndLoadData();
            myMasterTable.ColumnChanged += new DataColumnChangeEventHandler(MasterDataColumnChangeEventHandler);

            myDetailTable.EndLoadData();
            myDetailTable.RowChanged += new DataRowChangeEventHandler(myDetailTable_RowChanged);
            myDetailTable.ColumnChanged += new DataColumnChangeEventHandler(DetailDataColumnChangeEventHandler);
            myDetailTable.ColumnChanging += new DataColumnChangeEventHandler(myDetailTable_ColumnChanging);
            myDetailTable.RowDeleted += new DataRowChangeEventHandler(DetailDataRowDeletedEventHandler);
            UpdateSubTotal();
        }

        public DataRow[] GetValidDetailRows()
        {
            // Current rows are added, unchanged and modified lines sorted by Seq; deleted lines
            // are left out. Index-based editing, DetailCount and NetTotal all rely on this same
            // order and set.
            return myDetailTable.Select("", "Seq", DataViewRowState.CurrentRows);
        }

        private void RunAutoPrice(DataRow row)
        {
            // The creditor code is passed as the first argument of GetItemPrice. A fixed item
            // price sets both UnitPrice and Discount; otherwise UnitPrice comes from the reference
            // cost for the item and UOM, and Discount is left as is.
            string debtorCode = (string)CreditorCode;
            string itemCode = row["ItemCode"].ToString();
            string UOM = row["UOM"].ToString();
            ItemPrice itemPrice = myStockPrice.GetItemPrice(debtorCode, itemCode, UOM);

            if (itemPrice != null && itemPrice.UseFixedPrice)
            {
                // With handlers attached, writing UnitPrice re-enters the ColumnChanged handler,
                // which recomputes the subtotal and NetTotal.
                row["UnitPrice"] = myDecimalSetting.RoundToPurchasePriceDBObject(itemPrice.FixedPrice);
                row["Discount"] = itemPrice.FixedDetailDiscount.ToDBObject();
            }
            else
            {
                DBDecimal cost = myStockPrice.GetReferenceCost(itemCode, UOM);
                row["UnitPrice"] = myDecimalSetting.RoundToPurchasePriceDBObject(cost);
            }
        }

        /// <summary>
        /// Calculate the detail sub total field
        /// </summary>
        /// <param name="row">The detail datarow object </param>
        /// <remarks>
        /// Qty * UnitPrice = Total
        /// Total - Discount = SubTotal
        /// </remarks>
        public void CalcSubTotal(DataRow row)
        {
            decimal qty = Convert.ToDecimal(row["Qty"]);
            decimal unitprice = Convert.ToDecimal(row["UnitPrice"]);
            string discount = row["Discount"].ToString();
         
            // The discount is applied to the unrounded total and both amounts are rounded
            // afterwards; for example Qty 3 at 10.50 gives 31.50, and if the discount text yields
            // 28.35 then DiscountAmt is 3.15 and SubTotal 28.35.
            decimal markupTotal = qty * unitprice;
            decimal markupSubTotal = MarkupDiscountParser.CalcDiscount(markupTotal, discount);

            markupTotal = myDecimalSetting.RoundCurrency(markupTotal);
            markupSubTotal = myDecimalSetting.RoundCurrency(markupSubTotal);

            row["DiscountAmt"] = markupTotal - markupSubTotal;
            row["SubTotal"] = markupSubTotal;
        }

        public void UpdateSubTotal()
        {

            decimal subtotal;

            // Sums SubTotal over the current lines; for example 28.35 and 12.00 give a NetTotal of
            // 40.35, and a document with no lines gets 0. The write raises the master handler and
            // its script hook.
            decimal netTotal = 0m;
            foreach (DataRow detailRow in GetValidDetailRows())
            {
                subtotal = Convert.ToDecimal(detailRow["SubTotal"]);
                netTotal += subtotal;
            }

            myRow.BeginEdit();
            myRow["NetTotal"] = netTotal;
            myRow.EndEdit();
        }

        public void RecalcRows(DataRow[] rowList)
        {
            // Handlers are off so each row's SubTotal write does not recompute NetTotal;
            // EndLoadDetailData does that once at the end.
            BeginLoadDetailData();

            foreach (DataRow row in rowList)
            {
                this.CalcSubTotal(row);
            }

            EndLoadDetailData();
        }

        public void RecalcAll()
        {
            // Recalculates every current line.
            RecalcRows(GetValidDetailRows());
        }

        public void RunAutoPriceForAllDetails()
        {
            // The subtotal is computed explicitly after pricing because the handlers that would
            // normally chain a UnitPrice change into CalcSubTotal are detached here.
            BeginLoadDetailData();

            foreach (DataRow detailRow in GetValidDetailRows())
            {
                RunAutoPrice(detailRow);
                this.CalcSubTotal(detailRow);
            }

            EndLoadDetailData();
        }

        #endregion
    }
}
