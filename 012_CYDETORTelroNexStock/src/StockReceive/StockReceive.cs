/*
 * Wraps a stock receive document's detail rows and serial number rows for callers, and supplies
 * the event-argument types raised around that document. StockReceiveDetail reads and writes
 * columns of one detail DataRow, rounding decimal values through DecimalSetting. It also adds,
 * finds and deletes rows in the owning document's DataTableSerialNo, matched by the detail's
 * DtlKey. StockReceiveRecord views master row 0 together with a cached array of valid detail rows,
 * and refreshes that array after every add or successful delete it performs through the document.
 * Most event args keep the document and build a fresh record view on every property read; the
 * before-save and before-delete args also carry an abort flag and an error message.
 */
using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Report;
using CYDETOR.Application;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Stock.StockReceive
{
    /// <summary>
    /// Row-backed view of one detail line; keeps the owning document so the serial number methods
    /// can reach its serial table and DBSetting.
    /// </summary>
    public class StockReceiveDetail : BaseRecord
    {
        /// <summary>
        /// Owning document; supplies DataTableSerialNo and Command.DBSetting for the serial number
        /// methods.
        /// </summary>
        private StockReceive myStockReceive;
		/// <summary>
		/// Rounding rules fetched once per detail from the document's DB setting; used by the Qty,
		/// UnitCost and SubTotal setters.
		/// </summary>
		protected DecimalSetting myDecimalSetting;

        /// <summary>
        /// stockReceive must not be null, since its Command is dereferenced here to obtain the
        /// decimal setting.
        /// </summary>
        internal StockReceiveDetail(DataRow row, StockReceive stockReceive)
            : base(row)
        {
            myStockReceive = stockReceive;
            myDecimalSetting = DecimalSetting.GetOrCreate(stockReceive.Command.DBSetting);
        }

        /// <summary>
        /// Counts serial rows whose DtlKey equals this row's, with the filter built by
        /// concatenation, e.g. DtlKey 15 gives "DtlKey = 15". DataTable.Select returns current rows
        /// by default, so rows removed through DeleteSerialNumberTransactionRecord are no longer
        /// counted.
        /// </summary>
        public int GetSerialNumberTransactionRecordCount()
        {
            return myStockReceive.DataTableSerialNo.Select("DtlKey = " + myRow["DtlKey"].ToString()).Length;
        }

        /// <summary>
        /// An index at or past the match count returns null; a negative index is not checked, so
        /// the array access throws IndexOutOfRangeException.
        /// </summary>
        public SerialNumber2.SerialNumberTransactionRecord GetSerialNumberTransactionRecord(int index)
        {
            DataRow[] rows = myStockReceive.DataTableSerialNo.Select("DtlKey = " + myRow["DtlKey"].ToString());
            if (index >= rows.Length) return null;
            return new SerialNumber2.SerialNumberTransactionRecord(rows[index]);
        }

        /// <summary>
        /// Matches only single-serial entries: FromSerialNo equal ignoring case and an empty
        /// ToSerialNo. A row added without a ToSerialNo holds DBNull, which ToString turns into "",
        /// so it qualifies. Range rows are skipped even when their FromSerialNo matches, and the
        /// first match wins if a serial was added twice.
        /// </summary>
        public SerialNumber2.SerialNumberTransactionRecord GetSerialNumberTransactionRecord(string serialNo)
        {
            DataRow[] rows = myStockReceive.DataTableSerialNo.Select("DtlKey = " + myRow["DtlKey"].ToString());
            for (int i = 0; i < rows.Length; i++)
            {
                if (string.Compare(rows[i]["FromSerialNo"].ToString(), serialNo, true) == 0
                    && rows[i]["ToSerialNo"].ToString().Length == 0)
                {
                    return new SerialNumber2.SerialNumberTransactionRecord(rows[i]);
                }
            }
            return null;
        }

        /// <summary>
        /// Both ends are compared ignoring case and the first matching row is returned. Passing ""
        /// as toSerialNo matches rows whose ToSerialNo is DBNull, which is how the single-serial
        /// overloads reuse this logic.
        /// </summary>
        public SerialNumber2.SerialNumberTransactionRecord GetSerialNumberTransactionRecord(string fromSerialNo, string toSerialNo)
        {
            DataRow[] rows = myStockReceive.DataTableSerialNo.Select("DtlKey = " + myRow["DtlKey"].ToString());
            for (int i = 0; i < rows.Length; i++)
            {
                if (string.Compare(rows[i]["FromSerialNo"].ToString(), fromSerialNo, true) == 0
                    && string.Compare(rows[i]["ToSerialNo"].ToString(), toSerialNo, true) == 0)
                {
                    return new SerialNumber2.SerialNumberTransactionRecord(rows[i]);
                }
            }
            return null;
        }

        /// <summary>
        /// Passes "" as the upper bound, so only single-serial rows can be deleted through this
        /// overload.
        /// </summary>
        public bool DeleteSerialNumberTransactionRecord(string serialNo)
        {
            return DeleteSerialNumberTransactionRecord(serialNo, "");
        }

        /// <summary>
        /// DataRow.Delete removes a row still in the Added state and only marks any other row
        /// Deleted, leaving it for the save to process. Only the first match is removed; false
        /// means no row matched.
        /// </summary>
        public bool DeleteSerialNumberTransactionRecord(string fromSerialNo, string toSerialNo)
        {
            DataRow[] rows = myStockReceive.DataTableSerialNo.Select("DtlKey = " + myRow["DtlKey"].ToString());
            for (int i = 0; i < rows.Length; i++)
            {
                if (string.Compare(rows[i]["FromSerialNo"].ToString(), fromSerialNo, true) == 0
                    && string.Compare(rows[i]["ToSerialNo"].ToString(), toSerialNo, true) == 0)
                {
                    rows[i].Delete();
                    return true;
                }
            }
            return false;
        }

        public SerialNumber2.SerialNumberTransactionRecord AddSerialNumberTransactionRecord(string serialNo)
        {
            return AddSerialNumberTransactionRecord(serialNo, "");
        }

        /// <summary>
        /// Checks run in this order: a non-empty fromSerialNo, then an item code on the detail,
        /// then serial number control for that item via StockHelper. The new row takes its TransKey
        /// from the DB registry and copies DtlKey, DocKey and ItemCode from this detail. For
        /// example ("A100", "A199") stores a range, while ("A100", "") leaves ToSerialNo unset, so
        /// later lookups treat it as a single serial. Duplicates are not rejected.
        /// </summary>
        public SerialNumber2.SerialNumberTransactionRecord AddSerialNumberTransactionRecord(string fromSerialNo, string toSerialNo)
        {
            if (fromSerialNo == null) throw new ArgumentNullException("fromSerialNo");
            if (fromSerialNo.Length == 0) throw new ArgumentException("fromSerialNo cannot empty string.", "fromSerialNo");
            if (!ItemCode.HasValue)
                throw new AppException(Localizer.GetString(StockReceiveStringId.ErrorMessage_UnableAddSerialNum));
            if (!StockHelper.Create(myStockReceive.Command.DBSetting)
                .HasSerialNumberControl((string)ItemCode))
                throw new AppException(Localizer.GetString(StockReceiveStringId.ErrorMessage_NoSerialNumControl));

            DataRow row = myStockReceive.DataTableSerialNo.NewRow();
            DBRegistry registry = DBRegistry.Create(myStockReceive.Command.DBSetting);
            row["TransKey"] = registry.IncOne(new GlobalUniqueKey());
            row["DocType"] = "SR";
            row["DtlKey"] = myRow["DtlKey"];
            row["DocKey"] = myRow["DocKey"];
            row["ItemCode"] = myRow["ItemCode"];
            row["FromSerialNo"] = fromSerialNo;
            if (toSerialNo != null && toSerialNo.Length > 0)
                row["ToSerialNo"] = toSerialNo;
            myStockReceive.DataTableSerialNo.Rows.Add(row);
            return new SerialNumber2.SerialNumberTransactionRecord(row);
        }

        /// <summary>
        /// Exposes the underlying detail row; StockReceiveRecord.NewDetail wraps it in a detail
        /// record.
        /// </summary>
        public DataRow Row
        {
            get { return myRow; }
        }

        public int Seq
        {
            get { return Convert.ToInt32(myRow["Seq"]); }
        }

        public DBString Numbering
        {
            get { return Convert.ToDBString(myRow["Numbering"]); }
            set
            {
                myRow["Numbering"] = Convert.ToDBObject(value);
            }
        }

        public DBString ItemCode
        {
            get { return Convert.ToDBString(myRow["ItemCode"]); }
            set
            {
                myRow["ItemCode"] = Convert.ToDBObject(value);
            }
        }

        public DBString UOM
        {
            get { return Convert.ToDBString(myRow["UOM"]); }
            set
            {
                myRow["UOM"] = Convert.ToDBObject(value);
            }
        }

        public DBString Location
        {
            get { return Convert.ToDBString(myRow["Location"]); }
            set
            {
                myRow["Location"] = Convert.ToDBObject(value);
            }
        }

        public DBString BatchNo
        {
            get { return Convert.ToDBString(myRow["BatchNo"]); }
            set
            {
                myRow["BatchNo"] = Convert.ToDBObject(value);
            }
        }

        public DBString Description
        {
            get { return Convert.ToDBString(myRow["Description"]); }
            set
            {
                myRow["Description"] = Convert.ToDBObject(value);
            }
        }

        /// <summary>
        /// A present value is converted by Misc.Rtf.ToArialRichText before it is stored, so the
        /// getter returns rich text rather than the string that was assigned; an absent value goes
        /// through ToDBObject unchanged.
        /// </summary>
        public DBString FurtherDescription
        {
            get { return Convert.ToDBString(myRow["FurtherDescription"]); }
            set
            {
                if (value.HasValue)
                {
                    myRow["FurtherDescription"] = Misc.Rtf.ToArialRichText((string)value);
                }
                else
                    myRow["FurtherDescription"] = Convert.ToDBObject(value);
            }
        }

        public DBString ProjNo
        {
            get { return Convert.ToDBString(myRow["ProjNo"]); }
            set
            {
                myRow["ProjNo"] = Convert.ToDBObject(value);
            }
        }

        public DBString DeptNo
        {
            get { return Convert.ToDBString(myRow["DeptNo"]); }
            set
            {
                myRow["DeptNo"] = Convert.ToDBObject(value);
            }
        }

        /// <summary>
        /// Rounded to quantity precision. UnitCost and SubTotal below round to cost and currency
        /// precision; none of these setters recomputes SubTotal from Qty and UnitCost.
        /// </summary>
        public DBDecimal Qty
        {
            get { return Convert.ToDBDecimal(myRow["Qty"]); }
            set { myRow["Qty"] = myDecimalSetting.RoundToQuantityDBObject(value); }
        }

        public DBDecimal UnitCost
        {
            get { return Convert.ToDBDecimal(myRow["UnitCost"]); }
            set { myRow["UnitCost"] = myDecimalSetting.RoundToCostDBObject(value); }
        }

        public DBDecimal SubTotal
        {
            get { return Convert.ToDBDecimal(myRow["SubTotal"]); }
            set { myRow["SubTotal"] = myDecimalSetting.RoundToCurrencyDBObject(value); }
        }

		/// <summary>
		/// Stored as text through BooleanToText and read back through TextToBoolean, so the column
		/// holds a text encoding rather than a boolean.
		/// </summary>
		public bool PrintOut
		{
			get { return Convert.TextToBoolean(myRow["PrintOut"]); }
			set
			{
				myRow["PrintOut"] = Convert.BooleanToText(value);
			}
		}

        /// <summary>
        /// Read-only here; this class offers no way to write the list.
        /// </summary>
        public DBString SerialNoList
        {
            get { return Convert.ToDBString(myRow["SerialNoList"]); }
        }
    }

    /// <summary>
    /// Master view over the document's row 0 and the detail rows valid when it was built.
    /// myDetailRows is a cached snapshot that only this class's own add and delete calls refresh.
    /// </summary>
    [Serializable]
    public class StockReceiveRecord : StockDocumentRecord
    {
        private StockReceive myStock;

        internal StockReceiveRecord(StockReceive doc)
            : base(doc.DataTableMaster.Rows[0], doc.GetValidDetailRows())
        {
            myStock = doc;
        }

        /// <summary>
        /// Indexes into the cached snapshot; an out-of-range index throws from the array access.
        /// </summary>
        public StockReceiveDetailRecord GetDetailRecord(int index)
        {
            return new StockReceiveDetailRecord(myStock.Command.DBSetting, myDetailRows[index]);
        }

        /// <summary>
        /// Adds the detail through the document, then refreshes the cache so the new row is
        /// included and later indexes line up with GetValidDetailRows.
        /// </summary>
        public StockReceiveDetailRecord NewDetail()
        {
            StockReceiveDetail detail = myStock.AddDetail();
            myDetailRows = myStock.GetValidDetailRows();
            return new StockReceiveDetailRecord(myStock.Command.DBSetting, detail.Row);
        }

        /// <summary>
        /// Deletes by the DtlKey at that cached index and refreshes the cache only on success, so
        /// later indexes shift down. For example, with three rows, deleting index 0 makes the
        /// former index 1 become index 0.
        /// </summary>
        public bool DeleteDetailRecord(int index)
        {
            if (index < 0 || index >= myDetailRows.Length) throw new ArgumentException("index not in valid range.");
            long dtlKey = Convert.ToInt64(myDetailRows[index]["DtlKey"]);
            if (myStock.DeleteDetail(dtlKey))
            {
                myDetailRows = myStock.GetValidDetailRows();
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Passed straight to the document, so it affects every record view of that document.
        /// </summary>
        public void SetDocNoFormatName(string formatName)
        {
            myStock.DocNoFormatName = formatName;
        }

        /// <summary>
        /// Stored on the document, so all record and event-arg views of the same document see the
        /// same value.
        /// </summary>
        public object UserData
        {
            get { return myStock.UserData; }
            set { myStock.UserData = value;}
        }
    }

    /// <summary>
    /// Detail view built from a DB setting and a row; adds read-only access to SerialNoList on top
    /// of the base detail record.
    /// </summary>
    [Serializable]
    public class StockReceiveDetailRecord : StockDetailRecord
    {
        internal StockReceiveDetailRecord(DBSetting dbSetting, DataRow row)
            : base(dbSetting, row)
        {
        }

        public DBString SerialNoList
        {
            get { return Convert.ToDBString(myRow["SerialNoList"]); }
        }
    }

    /// <summary>
    /// Base event args; each MasterRecord read builds a new record from the document's detail rows
    /// valid at that moment.
    /// </summary>
    [Serializable]
    public class StockReceiveEventArgs
    {
        private StockReceive myStock;

        internal StockReceiveEventArgs(StockReceive doc)
        {
            myStock = doc;
        }

        public DBSetting DBSetting
        {
            get { return myStock.Command.DBSetting; }
        }

        public StockReceiveRecord MasterRecord
        {
            get { return new StockReceiveRecord(myStock); }
        }
    }

    /// <summary>
    /// Handlers call AbortSave to set myAbort, which the document reads internally; nothing here
    /// clears it once set. This DBSetting hides the base property and returns the setting passed
    /// in, so a reference typed as StockReceiveEventArgs still returns Command.DBSetting.
    /// </summary>
    [Serializable]
    public class StockReceiveBeforeSaveEventArgs : StockReceiveEventArgs
    {
        private DBSetting myDBSetting;
        internal bool myAbort = false;
        private string myErrorMessage = "";

        internal StockReceiveBeforeSaveEventArgs(StockReceive doc, DBSetting dbSetting)
            : base(doc)
        {
            myDBSetting = dbSetting;
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        public string ErrorMessage
        {
            get { return myErrorMessage; }
            set { myErrorMessage = value; }
        }

        public void AbortSave()
        {
            myAbort = true;
        }
    }

    /// <summary>
    /// Like the before-save args, its DBSetting hides the base property and returns the setting
    /// given to the constructor.
    /// </summary>
    [Serializable]
    public class StockReceiveOnSaveEventArgs : StockReceiveEventArgs
    {
        private DBSetting myDBSetting;

        internal StockReceiveOnSaveEventArgs(StockReceive doc, DBSetting dbSetting)
            : base(doc)
        {
            myDBSetting = dbSetting;
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }
    }

    /// <summary>
    /// Same pattern as the before-save args: AbortDelete sets the internal flag, and ErrorMessage
    /// starts empty.
    /// </summary>
    [Serializable]
    public class StockReceiveBeforeDeleteEventArgs : StockReceiveEventArgs
    {
        private DBSetting myDBSetting;
        internal bool myAbort = false;
        private string myErrorMessage = "";

        internal StockReceiveBeforeDeleteEventArgs(StockReceive doc, DBSetting dbSetting)
            : base(doc)
        {
            myDBSetting = dbSetting;
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        public string ErrorMessage
        {
            get { return myErrorMessage; }
            set { myErrorMessage = value; }
        }

        public void AbortDelete()
        {
            myAbort = true;
        }
    }

    /// <summary>
    /// Carries the delete-time DB setting, which hides the base DBSetting property.
    /// </summary>
    [Serializable]
    public class StockReceiveOnDeleteEventArgs : StockReceiveEventArgs
    {
        private DBSetting myDBSetting;

        internal StockReceiveOnDeleteEventArgs(StockReceive doc, DBSetting dbSetting)
            : base(doc)
        {
            myDBSetting = dbSetting;
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }
    }

    /// <summary>
    /// Pairs the changed master column name with the document. DBSetting reads Command.myDBSetting
    /// directly instead of going through the DBSetting property.
    /// </summary>
    [Serializable]
    public class StockReceiveMasterColumnChangedEventArgs
    {
        private string myColumnName;
        private StockReceive myStock;

        internal StockReceiveMasterColumnChangedEventArgs(string columnName, StockReceive doc)
        {
            myColumnName = columnName;
            myStock = doc;
        }

        public string ChangedColumnName
        {
            get { return myColumnName; }
        }

        public StockReceiveRecord MasterRecord
        {
            get { return new StockReceiveRecord(myStock); }
        }

        public DBSetting DBSetting
        {
            get { return myStock.Command.myDBSetting; }
        }
    }

    /// <summary>
    /// The detail row is fixed at construction, while CurrentDetailRecord and MasterRecord create
    /// new views on every read.
    /// </summary>
    [Serializable]
    public class StockReceiveNewDetailEventArgs
    {
        private DataRow myDetailRow;
        private StockReceive myStock;

        internal StockReceiveNewDetailEventArgs(StockReceive doc, DataRow detailRow)
        {
            myStock = doc;
            myDetailRow = detailRow;
        }

        public StockReceiveRecord MasterRecord
        {
            get { return new StockReceiveRecord(myStock); }
        }

        public StockReceiveDetailRecord CurrentDetailRecord
        {
            get { return new StockReceiveDetailRecord(myStock.Command.DBSetting, myDetailRow); }
        }

        public DBSetting DBSetting
        {
            get { return myStock.Command.myDBSetting; }
        }
    }

    /// <summary>
    /// Adds nothing to the new-detail args; the master, detail and DBSetting accessors are
    /// inherited unchanged.
    /// </summary>
    [Serializable]
    public class StockReceiveDetailDeletingEventArgs : StockReceiveNewDetailEventArgs
    {
        internal StockReceiveDetailDeletingEventArgs(StockReceive doc, DataRow detailRow)
            : base(doc, detailRow)
        {
        }
    }

    /// <summary>
    /// Carries only the document, so handlers get no handle on the removed row.
    /// </summary>
    [Serializable]
    public class StockReceiveDetailDeletedEventArgs : StockReceiveEventArgs
    {
        internal StockReceiveDetailDeletedEventArgs(StockReceive doc)
            : base(doc)
        {
        }
    }

    /// <summary>
    /// Holds the changed detail column name, the document and the affected row, and builds new
    /// views on each read.
    /// </summary>
    [Serializable]
    public class StockReceiveDetailColumnChangedEventArgs
    {
        private string myColumnName;
        private DataRow myDetailRow;
        private StockReceive myStock;

        internal StockReceiveDetailColumnChangedEventArgs(string columnName, StockReceive doc, DataRow detailRow)
        {
            myColumnName = columnName;
            myStock = doc;
            myDetailRow = detailRow;
        }

        public string ChangedColumnName
        {
            get { return myColumnName; }
        }

        public StockReceiveRecord MasterRecord
        {
            get { return new StockReceiveRecord(myStock); }
        }

        public StockReceiveDetailRecord CurrentDetailRecord
        {
            get { return new StockReceiveDetailRecord(myStock.Command.DBSetting, myDetailRow); }
        }

        public DBSetting DBSetting
        {
            get { return myStock.Command.myDBSetting; }
        }
    }

    /// <summary>
    /// Holds no document, so handlers get only the detail row and DB setting and no master record.
    /// </summary>
    [Serializable]
    public class StockReceiveRecalculateDetailEventArgs
    {
        private DataRow myDetailRow;
        private DBSetting myDBSetting;

        internal StockReceiveRecalculateDetailEventArgs(DBSetting dbSetting, DataRow detailRow)
        {
            myDetailRow = detailRow;
            myDBSetting = dbSetting;
        }

        public StockReceiveDetailRecord CurrentDetailRecord
        {
            get { return new StockReceiveDetailRecord(myDBSetting, myDetailRow); }
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }
    }

    /// <summary>
    /// ItemBatchTable returns the same DataTable instance that was passed in, so changes a handler
    /// makes to it are visible to the code that raised the event.
    /// </summary>
    [Serializable]
    public class StockReceiveAfterFilterItemBatchEventArgs
    {
        private DataRow myDetailRow;
        private StockReceive myStock;
        private DataTable myItemBatchTable;

        internal StockReceiveAfterFilterItemBatchEventArgs(DataTable itemBatchTable, StockReceive doc, DataRow detailRow)
        {
            myItemBatchTable = itemBatchTable;
            myStock = doc;
            myDetailRow = detailRow;
        }

        public DataTable ItemBatchTable
        {
            get { return myItemBatchTable; }
        }

        public StockReceiveRecord MasterRecord
        {
            get { return new StockReceiveRecord(myStock); }
        }

        public StockReceiveDetailRecord CurrentDetailRecord
        {
            get { return new StockReceiveDetailRecord(myStock.Command.DBSetting, myDetailRow); }
        }

        public DBSetting DBSetting
        {
            get { return myStock.Command.myDBSetting; }
        }
    }

    /// <summary>
    /// Unlike the other event args, this constructor is public. The three Allow flags start true
    /// and handlers may turn off printing, preview or export.
    /// </summary>
    public class BeforePreviewDocumentEventArgs
    {
        private EmailAndFaxInfo myEmailAndFaxInfo;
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

        public EmailAndFaxInfo EmailAndFaxInfo
        {
            get { return myEmailAndFaxInfo; }
        }

        public long DocKey
        {
            get { return myDocKey; }
        }

        public bool AllowPrint
        {
            get { return myAllowPrint; }
            set { myAllowPrint = value; }
        }

        public bool AllowPreview
        {
            get { return myAllowPreview; }
            set { myAllowPreview = value; }
        }

        public bool AllowExport
        {
            get { return myAllowExport; }
            set { myAllowExport = value; }
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

    }
}
