/*
 * Wraps the master row and detail rows of a stock assembly document in typed accessors. Getters
 * convert raw column values to DBString, DBDecimal, DBDateTime, long or bool, and setters convert
 * back; quantity and cost setters round through a DecimalSetting first. StockAssemblyRecord takes
 * the master row of a StockAssembly and a snapshot of its valid detail rows. Its detail methods
 * call back into the document and refresh that snapshot. The event argument classes hold the
 * document or rows and build new record wrappers on every property read, and the before-save and
 * before-delete variants carry an internal abort flag.
 */
using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Controls;
using System.Windows.Forms;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Authentication;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Manufacturing.StockAssembly
{
    #region StockAssembly Detail

    /// <summary>
    /// A view over one detail DataRow: no values are cached, so every setter writes straight into
    /// the row it was given and every getter reads it back.
    /// </summary>
    public class StockAssemblyDetail
    {
        private DataRow myRow;
        private DBSetting myDBSetting;
        private DecimalSetting myDecimalSetting;

        internal StockAssemblyDetail(DBSetting dbSetting, DataRow row)
        {
            myRow = row;
            myDBSetting = dbSetting;
            // The DecimalSetting is fetched once per wrapper and used only by the quantity and
            // cost setters to round values before storing them.
            myDecimalSetting = DecimalSetting.GetOrCreate(myDBSetting);
        }

        public DataRow Row { get { return myRow; } }
        public int Seq { get { return Convert.ToInt32(myRow["Seq"]); } }

        public DBString Numbering
        {
            get { return Convert.ToDBString(myRow["Numbering"]); }
            set { myRow["Numbering"] = Convert.ToDBObject(value); }
        }

        public DBString ItemCode
        {
            get { return Convert.ToDBString(myRow["ItemCode"]); }
            set { myRow["ItemCode"] = Convert.ToDBObject(value); }
        }

        public DBString Location
        {
            get { return Convert.ToDBString(myRow["Location"]); }
            set { myRow["Location"] = Convert.ToDBObject(value); }
        }

        public DBString BatchNo
        {
            get { return Convert.ToDBString(myRow["BatchNo"]); }
            set { myRow["BatchNo"] = Convert.ToDBObject(value); }
        }

        public DBString Description
        {
            get { return Convert.ToDBString(myRow["Description"]); }
            set { myRow["Description"] = Convert.ToDBObject(value); }
        }

        public DBString FurtherDescription
        {
            get { return Convert.ToDBString(myRow["FurtherDescription"]); }
            set
            {
                // Use rich text coding with default font - Arial
                if (value.HasValue) myRow["FurtherDescription"] = Misc.Rtf.ToArialRichText(value);
                else myRow["FurtherDescription"] = Convert.ToDBObject(value);
            }
        }

        public DBString ProjNo
        {
            get { return Convert.ToDBString(myRow["ProjNo"]); }
            set { myRow["ProjNo"] = Convert.ToDBObject(value); }
        }

        public DBString DeptNo
        {
            get { return Convert.ToDBString(myRow["DeptNo"]); }
            set { myRow["DeptNo"] = Convert.ToDBObject(value); }
        }

        public DBDecimal Qty
        {
            get { return Convert.ToDBDecimal(myRow["Qty"]); }
            // Qty and OrderQty are rounded to the quantity precision on write; the getters return
            // whatever the row already holds, so values written to the row by other means are not
            // rounded here.
            set { myRow["Qty"] = myDecimalSetting.RoundToQuantityDBObject(value); }
        }

        public DBDecimal OrderQty
        {
            get { return Convert.ToDBDecimal(myRow["OrderQty"]); }
            set { myRow["OrderQty"] = myDecimalSetting.RoundToQuantityDBObject(value); }
        }

        public DBDecimal Rate
        {
            get { return Convert.ToDBDecimal(myRow["Rate"]); }
            // Rate is rounded with the quantity precision, the same call used for Qty and
            // OrderQty.
            set { myRow["Rate"] = myDecimalSetting.RoundToQuantityDBObject(value); }
        }

        public DBDecimal OverHeadCost
        {
            get { return Convert.ToDBDecimal(myRow["OverHeadCost"]); }
            // OverHeadCost, ItemCost and SubTotalCost round with the cost precision rather than
            // the quantity precision.
            set { myRow["OverHeadCost"] = myDecimalSetting.RoundToCostDBObject(value); }
        }

        /// <summary>
        /// Unwraps the DBInt64 with .Value, unlike FromAsmOrderDtlKey below, which goes through
        /// ToInt64 directly.
        /// </summary>
        public long DtlKey { get { return Convert.ToDBInt64(myRow["DtlKey"]).Value; } }

        public long ParentDtlKey
        {
            get { return Convert.ToDBInt64(myRow["ParentDtlKey"]).Value; }
            // The long is stored as is, with no DB conversion or rounding.
            set { myRow["ParentDtlKey"] = value; }
        }

        public bool IsBOMItem
        {
            // The flag lives in a text column: TextToBoolean and BooleanToText translate in both
            // directions, so the row never holds a real boolean.
            get { return Convert.TextToBoolean(myRow["IsBOMItem"]); }
            set { myRow["IsBOMItem"] = Convert.BooleanToText(value); }
        }

        public DBDecimal ItemCost
        {
            get { return Convert.ToDBDecimal(myRow["ItemCost"]); }
            set { myRow["ItemCost"] = myDecimalSetting.RoundToCostDBObject(value); }
        }

        public DBDecimal SubTotalCost
        {
            get { return Convert.ToDBDecimal(myRow["SubTotalCost"]); }
            set { myRow["SubTotalCost"] = myDecimalSetting.RoundToCostDBObject(value); }
        }

        public bool PrintOut
        {
            get { return Convert.TextToBoolean(myRow["PrintOut"]); }
            set { myRow["PrintOut"] = Convert.BooleanToText(value); }
        }

        /// <summary>
        /// Internal, so only code in this assembly can read or set the link key through this
        /// wrapper.
        /// </summary>
        internal long FromAsmOrderDtlKey
        {
            get { return Convert.ToInt64(myRow["FromAsmOrderDtlKey"]); }
            set { myRow["FromAsmOrderDtlKey"] = value; }
        }

    }

    #endregion

    #region StockAssemblyRecord

    /// <summary>
    /// Master-level record: BaseRecord keeps the document's MasterRow as myRow, and all detail
    /// access goes through the snapshot in myDetailRows and the StockAssembly it came from.
    /// </summary>
    public class StockAssemblyRecord : BaseRecord
    {
        private StockAssembly myStock;

        /// <summary>
        /// The snapshot that every index in this class refers to. It is refreshed only by NewDetail
        /// and by a successful DeleteDetailRecord, so detail rows added or removed directly on the
        /// document are not seen until one of those runs or a new record is built.
        /// </summary>
        protected DataRow[] myDetailRows = null;

        internal StockAssemblyRecord(StockAssembly doc)
            : base(doc.MasterRow)
        {
            // Filled once at construction from the document's valid detail rows.
            myDetailRows = doc.GetValidDetailRows();
            myStock = doc;
        }

        public StockAssemblyDetailRecord GetDetailRecord(int index)
        {
            // No range check here: a bad index fails on the array access itself. Each call creates
            // a fresh wrapper, so two wrappers for the same index share one row and see each
            // other's writes.
            return new StockAssemblyDetailRecord(myStock.Command.DBSetting, myDetailRows[index]);
        }

        public StockAssemblyDetailRecord NewDetail()
        {
            // The document adds the detail and the snapshot is re-read so DetailCount and indexes
            // match the document again. The returned wrapper is built from the row the document
            // handed back, not looked up by position.
            StockAssemblyDetail d = myStock.AddDetail();
            myDetailRows = myStock.GetValidDetailRows();
            return new StockAssemblyDetailRecord(myStock.Command.DBSetting, d.Row);
        }

        public bool DeleteDetailRecord(int index)
        {
            // Checked up front so a bad index raises ArgumentException rather than an array index
            // error; with three detail rows, any index outside 0 to 2 is rejected.
            if (index < 0 || index >= myDetailRows.Length) throw new ArgumentException("index not in valid range.");

            // The key is read before deletion because the document deletes by DtlKey, not by
            // position. After the snapshot is refreshed, indexes the caller still holds may point
            // at different rows.
            long dtlKey = Convert.ToInt64(myDetailRows[index]["DtlKey"]);
            if (myStock.DeleteDetail(dtlKey)) 
            {
                myDetailRows = myStock.GetValidDetailRows();
                return true;
            }
            // When the document refuses the delete, the snapshot is left as it was.
            return false;
        }

        public void SetDocNoFormatName(string formatName)
        {
            // The format name is set on the document itself, not on the master row.
            myStock.DocNoFormatName = formatName;
        }

        public int DetailCount
        {
            // Counts the snapshot, not the document's current rows.
            get { return myDetailRows.Length; }
        }

        public long DocKey { get { return Convert.ToInt64(myRow["DocKey"]); } }

        public DBString DocNo
        {
            get { return Convert.ToDBString(myRow["DocNo"]); }
            set { myRow["DocNo"] = Convert.ToDBObject(value); }
        }

        public DBDateTime DocDate
        {
            get { return Convert.ToDBDateTime(myRow["DocDate"]); }
            set
            {
                // Only the date part is kept, so a value carrying a time of day is stored as
                // midnight of that day; a value without one becomes DBNull.
                if (value.HasValue) myRow["DocDate"] = Convert.ToDBObject(((DateTime)value).Date);
                else myRow["DocDate"] = DBNull.Value;
            }
        }

        public DBString Description
        {
            get { return Convert.ToDBString(myRow["Description"]); }
            set { myRow["Description"] = Convert.ToDBObject(value); }
        }

        public DBString ItemCode
        {
            get { return Convert.ToDBString(myRow["ItemCode"]); }
            set { myRow["ItemCode"] = Convert.ToDBObject(value); }
        }

        public DBString Location
        {
            get { return Convert.ToDBString(myRow["Location"]); }
            set { myRow["Location"] = Convert.ToDBObject(value); }
        }

        public DBString BatchNo
        {
            get { return Convert.ToDBString(myRow["BatchNo"]); }
            set { myRow["BatchNo"] = Convert.ToDBObject(value); }
        }

        public DBString ProjNo
        {
            get { return Convert.ToDBString(myRow["ProjNo"]); }
            set { myRow["ProjNo"] = Convert.ToDBObject(value); }
        }

        public DBString DeptNo
        {
            get { return Convert.ToDBString(myRow["DeptNo"]); }
            set { myRow["DeptNo"] = Convert.ToDBObject(value); }
        }

        public DBDecimal Qty
        {
            get { return Convert.ToDBDecimal(myRow["Qty"]); }
            // Master-level rounding uses the DecimalSetting from the document's Command, while the
            // detail wrappers obtain their own from the DBSetting.
            set { myRow["Qty"] = myStock.Command.DecimalSetting.RoundToQuantityDBObject(value); }
        }

        /// <summary>
        /// Total and NetTotal are read-only here; this class only reads them from the row and never
        /// computes them.
        /// </summary>
        public DBDecimal Total { get { return Convert.ToDBDecimal(myRow["Total"]); } }

        public DBDecimal AssemblyCost
        {
            get { return Convert.ToDBDecimal(myRow["AssemblyCost"]); }
            set { myRow["AssemblyCost"] = myStock.Command.DecimalSetting.RoundToCostDBObject(value); }
        }

        public DBDecimal NetTotal { get { return Convert.ToDBDecimal(myRow["NetTotal"]); } }

        public DBString Note
        {
            get { return Convert.ToDBString(myRow["Note"]); }
            set 
            {
                // Use rich text coding with default font - Arial
                if (value.HasValue) myRow["Note"] = Misc.Rtf.ToArialRichText(value);
                else myRow["Note"] = Convert.ToDBObject(value);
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

        /// <summary>
        /// The print count, cancelled flag and audit fields are exposed read-only through this
        /// record.
        /// </summary>
        public Int16 PrintCount { get { return Convert.ToInt16(myRow["PrintCount"]); } }
        public bool Cancelled { get { return Convert.TextToBoolean(myRow["Cancelled"]); } }
        public DBDateTime LastModified { get { return Convert.ToDBDateTime(myRow["LastModified"]); } }
        public DBString LastModifiedUserID { get { return Convert.ToDBString(myRow["LastModifiedUserID"]); } }
        public DBDateTime CreatedTimeStamp { get { return Convert.ToDBDateTime(myRow["CreatedTimeStamp"]); } }
        public DBString CreatedUserID { get { return Convert.ToDBString(myRow["CreatedUserID"]); } }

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
            // ExternalLinkText and ExternalLink use the same ExternalLink column: one gives the
            // raw text, and the other builds a new ExternalLink wrapper over the row and column on
            // every read.
            get { return Convert.ToDBString(myRow["ExternalLink"]); }
            set { myRow["ExternalLink"] = Convert.ToDBObject(value); }
        }

        public ExternalLink ExternalLink
        {
            get
            {
                return new ExternalLink(myRow, "ExternalLink");
            }
        }

    }

    #endregion

    #region StockAssemblyDetailRecord

    /// <summary>
    /// Detail wrapper handed out to callers and event handlers, with the row held by BaseRecord.
    /// Compared with StockAssemblyDetail it has no OrderQty, ParentDtlKey or IsBOMItem, adds
    /// RefDocNo, and exposes FromAsmOrderDtlKey read-only.
    /// </summary>
    public class StockAssemblyDetailRecord: BaseRecord
    {
        private DBSetting myDBSetting;
        private DecimalSetting myDecimalSetting;

        internal StockAssemblyDetailRecord(DBSetting dbSetting, DataRow row)
            : base(row)
        {
            myDBSetting = dbSetting;
            // Like StockAssemblyDetail, it gets the DecimalSetting once per wrapper for rounding
            // quantities and costs on write.
            myDecimalSetting = DecimalSetting.GetOrCreate(myDBSetting);
        }

        public int Seq { get { return Convert.ToInt32(myRow["Seq"]); } }

        public DBString Numbering
        {
            get { return Convert.ToDBString(myRow["Numbering"]); }
            set { myRow["Numbering"] = Convert.ToDBObject(value); }
        }

        public DBString ItemCode
        {
            get { return Convert.ToDBString(myRow["ItemCode"]); }
            set { myRow["ItemCode"] = Convert.ToDBObject(value); }
        }

        public DBString Location
        {
            get { return Convert.ToDBString(myRow["Location"]); }
            set { myRow["Location"] = Convert.ToDBObject(value); }
        }

        public DBString BatchNo
        {
            get { return Convert.ToDBString(myRow["BatchNo"]); }
            set { myRow["BatchNo"] = Convert.ToDBObject(value); }
        }

        public DBString Description
        {
            get { return Convert.ToDBString(myRow["Description"]); }
            set { myRow["Description"] = Convert.ToDBObject(value); }
        }

        public DBString FurtherDescription
        {
            get { return Convert.ToDBString(myRow["FurtherDescription"]); }
            set
            {
                // Use rich text coding with default font - Arial
                if (value.HasValue) myRow["FurtherDescription"] = Misc.Rtf.ToArialRichText(value);
                else myRow["FurtherDescription"] = Convert.ToDBObject(value);
            }
        }

        public DBString ProjNo
        {
            get { return Convert.ToDBString(myRow["ProjNo"]); }
            set { myRow["ProjNo"] = Convert.ToDBObject(value); }
        }

        public DBString DeptNo
        {
            get { return Convert.ToDBString(myRow["DeptNo"]); }
            set { myRow["DeptNo"] = Convert.ToDBObject(value); }
        }

        public DBDecimal Qty
        {
            get { return Convert.ToDBDecimal(myRow["Qty"]); }
            set { myRow["Qty"] = myDecimalSetting.RoundToQuantityDBObject(value); }
        }

        public DBDecimal Rate
        {
            get { return Convert.ToDBDecimal(myRow["Rate"]); }
            // As in StockAssemblyDetail, Rate uses the quantity rounding while the three cost
            // fields below use the cost rounding.
            set { myRow["Rate"] = myDecimalSetting.RoundToQuantityDBObject(value); }
        }

        public DBDecimal OverHeadCost
        {
            get { return Convert.ToDBDecimal(myRow["OverHeadCost"]); }
            set { myRow["OverHeadCost"] = myDecimalSetting.RoundToCostDBObject(value); }
        }

        public DBDecimal ItemCost
        {
            get { return Convert.ToDBDecimal(myRow["ItemCost"]); }
            set { myRow["ItemCost"] = myDecimalSetting.RoundToCostDBObject(value); }
        }

        public DBDecimal SubTotalCost
        {
            get { return Convert.ToDBDecimal(myRow["SubTotalCost"]); }
            set { myRow["SubTotalCost"] = myDecimalSetting.RoundToCostDBObject(value); }
        }

        public bool PrintOut
        {
            get { return Convert.TextToBoolean(myRow["PrintOut"]); }
            set { myRow["PrintOut"] = Convert.BooleanToText(value); }
        }

        public DBString RefDocNo
        {
            get { return Convert.ToDBString(myRow["RefDocNo"]); }
            set { myRow["RefDocNo"] = Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Both keys are converted with ToInt64 straight from the row and cannot be changed through
        /// this class.
        /// </summary>
        public long DtlKey { get { return Convert.ToInt64(myRow["DtlKey"]); } }

        public long FromAsmOrderDtlKey    { get { return Convert.ToInt64(myRow["FromAsmOrderDtlKey"]); } }

    }

    #endregion

    #region StockAssembly Events

    /// <summary>
    /// Base event data: it holds the document, takes DBSetting from the document's Command, and
    /// builds a new StockAssemblyRecord on each MasterRecord read, so the detail snapshot reflects
    /// the rows at the time of that read.
    /// </summary>
    public class StockAssemblyEventArgs
    {
        private StockAssembly myStock = null;

        internal StockAssemblyEventArgs(StockAssembly doc)
        {
            myStock = doc;
        }

        public DBSetting DBSetting { get { return myStock.Command.DBSetting; } }
        public StockAssemblyRecord MasterRecord { get { return new StockAssemblyRecord(myStock); } }
    }

    /// <summary>
    /// Declares its own DBSetting, passed in separately, which hides the base property. Code
    /// reading DBSetting through a StockAssemblyEventArgs reference gets the document's setting,
    /// not this one.
    /// </summary>
    public class StockAssemblyBeforeSaveEventArgs : StockAssemblyEventArgs
    {
        private DBSetting myDBSetting;
        /// <summary>
        /// Starts false and is raised only by AbortSave. Nothing public clears it, so one handler's
        /// abort cannot be undone by a later handler.
        /// </summary>
        internal bool myAbort = false;
        private string myErrorMessage = "";

        internal StockAssemblyBeforeSaveEventArgs(StockAssembly doc, DBSetting dbSetting)
            : base(doc)
        {
            myDBSetting = dbSetting;
        }

        public DBSetting DBSetting { get { return myDBSetting; } }
        /// <summary>
        /// ErrorMessage starts empty and is stored as given; this class sets no message when
        /// AbortSave is called.
        /// </summary>
        public string ErrorMessage { get { return myErrorMessage; } set { myErrorMessage = value; } }

        public void AbortSave()
        {
            myAbort = true;
        }

    }

    /// <summary>
    /// Same pattern as the before-save data: a separately passed DBSetting that hides the base one,
    /// and a one-way internal abort flag with a free-form message.
    /// </summary>
    public class StockAssemblyBeforeDeleteEventArgs : StockAssemblyEventArgs
    {
        private DBSetting myDBSetting;
        internal bool myAbort = false;
        private string myErrorMessage = "";

        internal StockAssemblyBeforeDeleteEventArgs(StockAssembly doc, DBSetting dbSetting)
            : base(doc)
        {
            myDBSetting = dbSetting;
        }

        public DBSetting DBSetting { get { return myDBSetting; } }
        public string ErrorMessage { get { return myErrorMessage; } set { myErrorMessage = value; } }

        public void AbortDelete()
        {
            // Only raises the flag; the message must be set separately through ErrorMessage.
            myAbort = true;
        }

    }

    /// <summary>
    /// Carries the name of the changed master column with the document, and builds a new master
    /// record on each read.
    /// </summary>
    public class StockAssemblyMasterColumnChangedEventArgs
    {
        private string myColumnName;
        private StockAssembly myStock;

        internal StockAssemblyMasterColumnChangedEventArgs(string columnName, StockAssembly doc)
        {
            myColumnName = columnName;
            myStock = doc;
        }

        public string ChangedColumnName { get { return myColumnName; } }

        public StockAssemblyRecord MasterRecord { get { return new StockAssemblyRecord(myStock); } }
        public DBSetting DBSetting { get { return myStock.Command.DBSetting; } }
    }

    public class StockAssemblyNewDetailEventArgs
    {
        private StockAssembly myStock;
        private DataRow myDetailRow;

        internal StockAssemblyNewDetailEventArgs(StockAssembly doc, DataRow detailRow)
        {
            myStock = doc;
            myDetailRow = detailRow;
        }

        public StockAssemblyRecord MasterRecord { get { return new StockAssemblyRecord(myStock); } }
        /// <summary>
        /// Wraps the given new detail row. The master record comes from the document's current
        /// detail snapshot, so it can be used to see the other details next to the new one.
        /// </summary>
        public StockAssemblyDetailRecord CurrentDetailRecord { get { return new StockAssemblyDetailRecord(myStock.Command.DBSetting, myDetailRow); } }
        public DBSetting DBSetting { get { return myStock.Command.DBSetting; } }
    }

    /// <summary>
    /// Carries the new detail row together with the raw material row it is being filled from;
    /// RawMaterialRecord wraps that row again on every read.
    /// </summary>
    public class StockAssemblyAssignNewDetailFromRawMaterialRecordEventArgs
    {
        private StockAssembly myStock;
        private DataRow myDetailRow;
        private DataRow myBOMRow;

        internal StockAssemblyAssignNewDetailFromRawMaterialRecordEventArgs(StockAssembly doc, DataRow detailRow, DataRow bomRow)
        {
            myStock = doc;
            myDetailRow = detailRow;
            myBOMRow = bomRow;
        }

        public StockAssemblyRecord MasterRecord { get { return new StockAssemblyRecord(myStock); } }
        public StockAssemblyDetailRecord CurrentDetailRecord { get { return new StockAssemblyDetailRecord(myStock.Command.DBSetting, myDetailRow); } }
        public RawMaterialRecord RawMaterialRecord { get { return new RawMaterialRecord(myBOMRow); } }
        public DBSetting DBSetting { get { return myStock.Command.DBSetting; } }
    }


    public class StockAssemblyDetailColumnChangedEventArgs
    {
        private string myColumnName;
        private DataRow myDetailRow;
        private StockAssembly myStock;

        internal StockAssemblyDetailColumnChangedEventArgs(string columnName, StockAssembly doc, DataRow detailRow)
        {
            myColumnName = columnName;
            myStock = doc;
            myDetailRow = detailRow;
        }

        public string ChangedColumnName { get { return myColumnName; } }

        public StockAssemblyRecord MasterRecord { get { return new StockAssemblyRecord(myStock); } }
        /// <summary>
        /// Unlike the other event data here, this exposes the StockAssembly itself as well as
        /// record wrappers over its master and detail rows.
        /// </summary>
        public StockAssembly StockAssembly { get { return myStock; } }
        public StockAssemblyDetailRecord CurrentDetailRecord { get { return new StockAssemblyDetailRecord(myStock.Command.DBSetting, myDetailRow); } }
        public DBSetting DBSetting { get { return myStock.Command.DBSetting; } }
    }

    /// <summary>
    /// Carries only a DBSetting and one detail row, with no document, so handlers get no master
    /// record and work on the detail alone.
    /// </summary>
    public class StockAssemblyRecalculateDetailEventArgs
    {
        private DataRow myDetailRow;
        private DBSetting myDBSetting;

        internal StockAssemblyRecalculateDetailEventArgs(DBSetting dbSetting, DataRow detailRow)
        {
            myDetailRow = detailRow;
            myDBSetting = dbSetting;
        }

        public StockAssemblyDetailRecord CurrentDetailRecord { get { return new StockAssemblyDetailRecord(myDBSetting, myDetailRow); } }
        public DBSetting DBSetting { get { return myDBSetting; } }
    }

    public class StockAssemblyValidateItemQtyEventArgs : StockAssemblyEventArgs
    {
        /// <summary>
        /// Handled starts false and is a plain flag that handlers can set or clear.
        /// </summary>
        private bool myHandled;

        internal StockAssemblyValidateItemQtyEventArgs(StockAssembly doc) : base(doc)
        {
        }

        public bool Handled
        {
            get { return myHandled; }
            set { myHandled = value; }
        }

    }

    /// <summary>
    /// Public constructor, unlike the other event data classes here. Print, preview and export are
    /// each allowed by default, and handlers can turn any of them off.
    /// </summary>
    public class BeforePreviewDocumentEventArgs
    {
        /// <summary>
        /// Declared with its fully qualified type name, which is the same EmailAndFaxInfo type that
        /// the constructor and property use through the Report using.
        /// </summary>
        private CYDETOR.TelroNex.Report.EmailAndFaxInfo myEmailAndFaxInfo;
        private long myDocKey;
        private DBSetting myDBSetting;
        private bool myAllowPrint = true;
        private bool myAllowPreview = true;
        private bool myAllowExport = true;

        public BeforePreviewDocumentEventArgs(EmailAndFaxInfo emailAndFaxInfo, long docKey, DBSetting dbSetting)
        {
            myEmailAndFaxInfo = emailAndFaxInfo;
            myDocKey = docKey;
            myDBSetting = dbSetting;
        }

        public EmailAndFaxInfo EmailAndFaxInfo { get { return myEmailAndFaxInfo; } }
        public long DocKey { get { return myDocKey; } }

        public bool AllowPrint { get { return myAllowPrint; } set { myAllowPrint = value; } }
        public bool AllowPreview { get { return myAllowPreview; } set { myAllowPreview = value; } }
        public bool AllowExport { get { return myAllowExport; } set { myAllowExport = value; } }

        public DBSetting DBSetting { get { return myDBSetting; } }
    }

    #endregion

}
