/*
 * Gives typed access to a stock assembly order. StockAssemblyOrderRecord wraps the document's
 * master row together with a cached array of its valid detail rows, and
 * StockAssemblyOrderDetailRecord wraps a single detail row. Column values pass through DBString,
 * DBDecimal and DBDateTime conversions, and quantities and costs are rounded by a decimal setting
 * before they are written. Adding or deleting a detail is passed on to the StockAssemblyOrder, and
 * the cached array is then fetched again so indexes match the document. Totals, print count,
 * cancel state and audit stamps are exposed read-only.
 */
using System;
using CYDETOR.TelroNex.Data;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Settings;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Manufacturing.StockAssemblyOrder
{
    public class StockAssemblyOrderRecord : BaseRecord
    {
        private StockAssemblyOrder myStock;
        /// <summary>
        /// Taken from GetValidDetailRows at construction and refreshed only by NewDetail and by a
        /// successful DeleteDetailRecord. Changes made to the document by other means are not seen
        /// until a new record is created.
        /// </summary>
        protected DataRow[] myDetailRows;
        /// <summary>
        /// doc.MasterRow is passed to BaseRecord; the myRow used by the properties below is not
        /// declared here, so it is inherited from BaseRecord.
        /// </summary>
        internal StockAssemblyOrderRecord(StockAssemblyOrder doc) : base(doc.MasterRow)
        {
            myStock = doc;
            myDetailRows = doc.GetValidDetailRows();
        }

        /// <summary>
        /// Only the array checks the index, so a value outside 0 to DetailCount - 1 throws
        /// IndexOutOfRangeException rather than the ArgumentException that DeleteDetailRecord
        /// throws.
        /// </summary>
        public StockAssemblyOrderDetailRecord GetDetailRecord(int index)
        {
            return new StockAssemblyOrderDetailRecord(myStock.Command.DBSetting, myDetailRows[index]);
        }

        public StockAssemblyOrderDetailRecord NewDetail()
        {
            // The document adds the row first. The cache is then reloaded so DetailCount includes
            // the new detail, and the returned record wraps the row that AddDetail created.
            StockAssemblyOrderDetail dtl = myStock.AddDetail();
            myDetailRows = myStock.GetValidDetailRows();
            return new StockAssemblyOrderDetailRecord(myStock.Command.DBSetting, dtl.Row);
        }

        public bool DeleteDetailRecord(int index)
        {
            // With three cached rows the valid indexes are 0, 1 and 2; index 3 or -1 throws
            // ArgumentException before anything is changed.
            if ((index < 0) || (index >= myDetailRows.Length))
            {
                throw new ArgumentException("index not in valid range.");
            }
            else
            {
                // The document deletes by DtlKey, not by position, so the key is read from the
                // cached row at that index.
                long dtlKey = Convert.ToInt64(myDetailRows[index]["DtlKey"]);
                // When DeleteDetail returns false, the cache is left unchanged and false is
                // returned.
                if (myStock.DeleteDetail(dtlKey))
                {
                    myDetailRows = myStock.GetValidDetailRows();
                    return true;
                }
                else
                    return false;
            }
        }

        public void SetDocNoFormatName(string formatName)
        {
            // Sets the document's DocNoFormatName; the record keeps no copy.
            myStock.DocNoFormatName = formatName;
        }
        public int DetailCount
        {
            get
            {
                // Counts the cached array, so it can lag behind the document until the cache is
                // refreshed.
                return myDetailRows.Length;
            }
        }
        /// <summary>
        /// No setter, so the key can only come from the row itself.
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
                if (value.HasValue)
                {
                    // Keeps only the date part, so a value with a time of day is stored as
                    // midnight of that day; a null value writes DBNull directly.
                    DBDateTime tmp = ((DateTime)value).Date;
                    myRow["DocDate"] = Convert.ToDBObject(tmp);
                }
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

        public DBString ItemCode
        {
            get
            {
                return Convert.ToDBString(myRow["ItemCode"]);
            }
            set
            {
                myRow["ItemCode"] = Convert.ToDBObject(value);
            }
        }
        
        public DBString Location
        {
            get
            {
                return Convert.ToDBString(myRow["Location"]);
            }
            set
            {
                myRow["Location"] = Convert.ToDBObject(value);
            }
        }

        public DBString BatchNo
        {
            get
            {
                return Convert.ToDBString(myRow["BatchNo"]);
            }
            set
            {
                myRow["BatchNo"] = Convert.ToDBObject(value);
            }
        }

        public DBString ProjNo
        {
            get
            {
                return Convert.ToDBString(myRow["ProjNo"]);
            }
            set
            {
                myRow["ProjNo"] = Convert.ToDBObject(value);
            }
        }

        public DBString DeptNo
        {
            get
            {
                return Convert.ToDBString(myRow["DeptNo"]);
            }
            set
            {
                myRow["DeptNo"] = Convert.ToDBObject(value);
            }
        }
        
        public DBDecimal Qty
        {
            get
            {
                return Convert.ToDBDecimal(myRow["Qty"]);
            }
            set
            {
                // Quantity rounding here uses the document command's DecimalSetting, while the
                // detail record fetches its own through DecimalSetting.GetOrCreate.
                myRow["Qty"] = ((BaseDecimalSetting) myStock.Command.DecimalSetting).RoundToQuantityDBObject(value);
            }

        }

        /// <summary>
        /// No setter; this record only reads the Total column.
        /// </summary>
        public DBDecimal Total
        {
            get
            {
                return Convert.ToDBDecimal(myRow["Total"]);
            }
        }

        public DBDecimal AssemblyCost
        {
            get
            {
                return Convert.ToDBDecimal(myRow["AssemblyCost"]);
            }
            set
            {
                // Rounded by the cost rule before it is stored, so a read may return fewer decimal
                // places than were assigned.
                myRow["AssemblyCost"] = ((BaseDecimalSetting)myStock.Command.DecimalSetting).RoundToCostDBObject(value);
            }
        }

        public DBDecimal NetTotal
        {
            get
            {
                return Convert.ToDBDecimal(myRow["NetTotal"]);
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
                // Text with a value goes through Misc.Rtf.ToArialRichText before it is stored; a
                // null DBString is written through ToDBObject unchanged.
                if (value.HasValue)
                    myRow["Note"] = Misc.Rtf.ToArialRichText((string)value);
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

        public short PrintCount
        {
            get
            {
                // Read-only, like the cancel flag and the audit fields below; nothing in this
                // record writes them.
                return Convert.ToInt16(myRow["PrintCount"]);
            }
        }

        public bool Cancelled
        {
            get
            {
                // The flag is stored as text and turned into a bool by TextToBoolean.
                return Convert.TextToBoolean(myRow["Cancelled"]);
            }
        }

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

        public bool CanSync
        {
            get
            {
                return Convert.TextToBoolean(myRow["CanSync"]);
            }
            set
            {
                // Written through BooleanToText, so the column keeps the text form that the getter
                // reads back with TextToBoolean.
                myRow["CanSync"] = CYDETOR.Data.Convert.BooleanToText(value);
            }
        }

        public DBString ExternalLinkText
        {
            get
            {
                // Uses the same column as ExternalLink below: this property gives the raw text and
                // the other wraps it, so a value set here is seen through both.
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
                // A new ExternalLink over this row and the ExternalLink column is made on each
                // read.
                return new ExternalLink(myRow, "ExternalLink");
            }
        }
    }

    /// <summary>
    /// Wraps one detail row with the same column properties as StockAssemblyOrderDetail, but
    /// declares no DtlKey or ParentDtlKey. The master record and the event arguments hand these
    /// out.
    /// </summary>
    public class StockAssemblyOrderDetailRecord : BaseRecord
    {
        private DBSetting myDBSetting;
        private DecimalSetting myDecimalSetting;
        internal StockAssemblyOrderDetailRecord(DBSetting dbSetting, DataRow row)
            : base(row)
        {
            myDBSetting = dbSetting;
            // Fetched on every construction; event arguments build a new record on each read, so
            // this lookup runs each time.
            myDecimalSetting = DecimalSetting.GetOrCreate(myDBSetting);
        }

        public int Seq
        {
            get
            {
                // Seq is read-only in both wrappers of the detail row.
                return Convert.ToInt32(myRow["Seq"]);
            }
        }

        public DBString Numbering
        {
            get
            {
                return Convert.ToDBString(myRow["Numbering"]);
            }
            set
            {
                myRow["Numbering"] = Convert.ToDBObject(value);
            }
        }
        public DBString ItemCode
        {
            get
            {
                return Convert.ToDBString(myRow["ItemCode"]);
            }
            set
            {
                myRow["ItemCode"] = Convert.ToDBObject(value);
            }
        }        

        public DBString Location
        {
            get
            {
                return Convert.ToDBString(myRow["Location"]);
            }
            set
            {
                myRow["Location"] = Convert.ToDBObject(value);
            }
        }

        public DBString BatchNo
        {
            get
            {
                return Convert.ToDBString(myRow["BatchNo"]);
            }
            set
            {
                myRow["BatchNo"] = Convert.ToDBObject(value);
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

        public DBString FurtherDescription
        {
            get
            {
                return Convert.ToDBString(myRow["FurtherDescription"]);
            }
            set
            {
                // Same conversion as the master Note: text with a value passes through
                // Misc.Rtf.ToArialRichText, and null is stored unchanged.
                if (value.HasValue)
                    myRow["FurtherDescription"] = Misc.Rtf.ToArialRichText((string)value);
                else
                    myRow["FurtherDescription"] = Convert.ToDBObject(value);
            }
        }

        public DBString ProjNo
        {
            get
            {
                return Convert.ToDBString(myRow["ProjNo"]);
            }
            set
            {
                myRow["ProjNo"] = Convert.ToDBObject(value);
            }
        }

        public DBString DeptNo
        {
            get
            {
                return Convert.ToDBString(myRow["DeptNo"]);
            }
            set
            {
                myRow["DeptNo"] = Convert.ToDBObject(value);
            }
        }

        public DBDecimal Qty
        {
            get
            {
                return Convert.ToDBDecimal(myRow["Qty"]);
            }
            set
            {
                // Rounded by the quantity rule of the decimal setting fetched in the constructor.
                myRow["Qty"] = ((BaseDecimalSetting)myDecimalSetting).RoundToQuantityDBObject(value);
            }

        }

        public DBDecimal Rate
        {
            get
            {
                return Convert.ToDBDecimal(myRow["Rate"]);
            }
            set
            {
                myRow["Rate"] = ((BaseDecimalSetting)myDecimalSetting).RoundToQuantityDBObject(value);
            }
        }

        public DBDecimal OverHeadCost
        {
            get
            {
                return Convert.ToDBDecimal(myRow["OverHeadCost"]);
            }
            set
            {
                // The cost columns, including ItemCost and SubTotalCost, use the cost rounding
                // rule.
                myRow["OverHeadCost"] = ((BaseDecimalSetting)myDecimalSetting).RoundToCostDBObject(value);
            }
        }

        public DBDecimal ItemCost
        {
            get
            {
                return Convert.ToDBDecimal(myRow["ItemCost"]);
            }
            set
            {
                myRow["ItemCost"] = ((BaseDecimalSetting)myDecimalSetting).RoundToCostDBObject(value);
            }
        }

        public DBDecimal SubTotalCost
        {
            get
            {
                return Convert.ToDBDecimal(myRow["SubTotalCost"]);
            }
            set
            {
                myRow["SubTotalCost"] = ((BaseDecimalSetting)myDecimalSetting).RoundToCostDBObject(value);
            }
        }

        public bool PrintOut
        {
            get
            {
                return Convert.TextToBoolean(myRow["PrintOut"]);
            }
            set
            {
                // Kept as text through BooleanToText, matching the TextToBoolean read.
                myRow["PrintOut"] = CYDETOR.Data.Convert.BooleanToText(value); ;
            }
        }
    }
}
