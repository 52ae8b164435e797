/*
 * Wraps the master and detail DataRows of a bonus point redemption document in typed properties,
 * and defines the argument objects that the document's events carry. Getters convert raw column
 * values through CYDETOR.Data.Convert. Setters write converted values back into the same row,
 * storing booleans as text and rounding decimals through the DecimalSetting obtained for the
 * database setting. BonusPointRedemptionRecord keeps an array of the document's valid detail rows
 * and rebuilds it after each successful add or delete that it performs through the document. The
 * event argument classes hold the document or row and build a new wrapper on every MasterRecord or
 * CurrentDetailRecord read, so edits made through any wrapper land in the shared rows.
 */
using System;
using System.Data;

namespace CYDETOR.TelroNex.Invoicing.Sales.BonusPointRedemption
{
    /// <summary>
    /// Typed view over one detail DataRow; it keeps only a reference to the row, so every setter
    /// changes that row in place and every getter reads its current value.
    /// </summary>
    public class BonusPointRedemptionDetail
    {
        /// <summary>
        /// The DecimalSetting is resolved once here through GetOrCreate and then reused by the Qty,
        /// Rate, UnitPoint and SubTotal setters.
        /// </summary>
        internal BonusPointRedemptionDetail(CYDETOR.Data.DBSetting dbSetting, DataRow row)
        {
            myRow = row;
            myDecimalSetting = Settings.DecimalSetting.GetOrCreate(dbSetting);
        }

        public DataRow DetailRow
        {
            get
            {
                return myRow;
            }
        }
        public long DtlKey
        {
            get
            {
                // DtlKey, DocKey and Seq have getters only, so this class never changes a row's
                // identity or its position.
                return CYDETOR.Data.Convert.ToInt64(myRow["DtlKey"]);
            }
        }
        public long DocKey
        {
            get
            {
                return CYDETOR.Data.Convert.ToInt64(myRow["DocKey"]);
            }
        }
        public int Seq
        {
            get
            {
                return CYDETOR.Data.Convert.ToInt32(myRow["Seq"]);
            }
        }
        /// <summary>
        /// The column holds text; BooleanToText writes it and TextToBoolean reads it back, so the
        /// flag should only be set through this property or the same converter.
        /// </summary>
        public bool MainItem
        {
            get
            {
                return CYDETOR.Data.Convert.TextToBoolean(myRow["MainItem"]);
            }
            set
            {
                myRow["MainItem"] = CYDETOR.Data.Convert.BooleanToText(value);
            }
        }
        public CYDETOR.Data.DBString ItemCode
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBString(myRow["ItemCode"]);
            }
            set
            {
                myRow["ItemCode"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }
        public CYDETOR.Data.DBString Location
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBString(myRow["Location"]);
            }
            set
            {
                myRow["Location"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }
        public CYDETOR.Data.DBString Description
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBString(myRow["Description"]);
            }
            set
            {
                myRow["Description"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }
        public CYDETOR.Data.DBString FurtherDescription
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBString(myRow["FurtherDescription"]);
            }
            set
            {
                // A non-null value is turned into Arial rich text before it is stored, so the
                // getter returns the rich text form rather than the plain string that was
                // assigned; a null value goes through ToDBObject unchanged.
                if (value.HasValue)
                    myRow["FurtherDescription"] = CYDETOR.Misc.Rtf.ToArialRichText((string)value);
                else
                    myRow["FurtherDescription"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }
        public CYDETOR.Data.DBString ProjNo
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBString(myRow["ProjNo"]);
            }
            set
            {
                myRow["ProjNo"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }
        public CYDETOR.Data.DBString DeptNo
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBString(myRow["DeptNo"]);
            }
            set
            {
                myRow["DeptNo"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }
        public CYDETOR.Data.DBString BatchNo
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBString(myRow["BatchNo"]);
            }
            set
            {
                myRow["BatchNo"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }
        public CYDETOR.Data.DBString UOM
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBString(myRow["UOM"]);
            }
            set
            {
                myRow["UOM"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }
        public CYDETOR.Data.DBDecimal Qty
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBDecimal(myRow["Qty"]);
            }
            set
            {
                // Rounded with the quantity precision of the DecimalSetting before storage, so
                // reading the property back can give a slightly different value than the one
                // assigned.
                myRow["Qty"] = myDecimalSetting.RoundToQuantityDBObject(value);
            }
        }
        public CYDETOR.Data.DBDecimal Rate
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBDecimal(myRow["Rate"]);
            }
            set
            {
                // Rate is rounded with the same quantity precision as Qty, not with the price or
                // currency precision.
                myRow["Rate"] = myDecimalSetting.RoundToQuantityDBObject(value);
            }
        }
        /// <summary>
        /// Read-only here; this class has no setter that changes SmallestQty.
        /// </summary>
        public CYDETOR.Data.DBDecimal SmallestQty
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBDecimal(myRow["SmallestQty"]);
            }
        }
        public CYDETOR.Data.DBDecimal UnitPoint
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBDecimal(myRow["UnitPoint"]);
            }
            set
            {
                // UnitPoint is rounded with the price precision of the DecimalSetting.
                myRow["UnitPoint"] = myDecimalSetting.RoundToPriceDBObject(value);
            }
        }
        public CYDETOR.Data.DBDecimal SubTotal
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBDecimal(myRow["SubTotal"]);
            }
            set
            {
                // SubTotal is rounded with the currency precision; the setter stores whatever
                // value is given and does not compute it from Qty and UnitPoint.
                myRow["SubTotal"] = myDecimalSetting.RoundToCurrencyDBObject(value);
            }
        }
        public bool PrintOut
        {
            get
            {
                return CYDETOR.Data.Convert.TextToBoolean(myRow["PrintOut"]);
            }
            set
            {
                myRow["PrintOut"] = CYDETOR.Data.Convert.BooleanToText(value);
            }
        }
        /// <summary>
        /// The wrapped detail row, shared with the document that owns it.
        /// </summary>
        private DataRow myRow;
        /// <summary>
        /// Protected, so subclasses can round further columns with the same settings.
        /// </summary>
        protected Settings.DecimalSetting myDecimalSetting;
    } // class BonusPointRedemptionDetail


    /// <summary>
    /// Master-level record for one document; the base constructor receives the document's master
    /// row, and that row is the inherited myRow that every column property here reads and writes.
    /// </summary>
    public class BonusPointRedemptionRecord : Data.BaseRecord
    {
        internal BonusPointRedemptionRecord(BonusPointRedemption doc) : base(doc.DataRow)
        {
            // The command's DBSetting is captured once, so the DBSetting property keeps returning
            // this value for the life of the record.
            myDBSetting = doc.BonusPointRedemptionCommand.DBSetting;
            myBonusPointRedemption = doc;
            // Snapshot of the valid detail rows taken at construction; GetDetailRecord,
            // DeleteDetailRecord and DetailCount all work against this array, not against the live
            // table.
            myDetailRows = doc.GetValidDetailRows();
        }

        /// <summary>
        /// Indexes the snapshot directly with no range check, so a bad index raises the array's own
        /// IndexOutOfRangeException; each call returns a new wrapper over the same row.
        /// </summary>
        public BonusPointRedemptionDetailRecord GetDetailRecord(int index)
        {
            return new BonusPointRedemptionDetailRecord(myDetailRows[index], myBonusPointRedemption);
        }
        /// <summary>
        /// Asks the document to add a detail; when the document returns null, nothing is refreshed
        /// and null is passed on. Otherwise the snapshot is rebuilt before the new wrapper is
        /// returned, so DetailCount counts the added row.
        /// </summary>
        public BonusPointRedemptionDetailRecord NewDetail()
        {
            BonusPointRedemptionDetail detail = myBonusPointRedemption.AddDetail();
            if (detail == null)
                return null;
            myDetailRows = myBonusPointRedemption.GetValidDetailRows();
            return new BonusPointRedemptionDetailRecord(detail.DetailRow, myBonusPointRedemption);
        }
        /// <summary>
        /// Checks the index against the snapshot and throws ArgumentException if it is out of
        /// range, then deletes by the row's DtlKey. After a successful delete the snapshot is
        /// rebuilt, so indices taken before the call may point at different rows; for example, with
        /// three rows, index 2 is no longer valid after index 0 is deleted, provided the deleted
        /// row has left the valid set.
        /// </summary>
        public bool DeleteDetailRecord(int index)
        {
            if (index < 0 || index >= myDetailRows.Length)
                throw new ArgumentException("index not in valid range.");
            // The key is read before the delete, while the row still holds its values.
            long dtlKey = CYDETOR.Data.Convert.ToInt64(myDetailRows[index]["DtlKey"]);
            if (myBonusPointRedemption.DeleteDetail(dtlKey))
            {
                myDetailRows = myBonusPointRedemption.GetValidDetailRows();
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// Same as DeleteDetailRecord but by key and without a range check; the return value comes
        /// directly from the document's DeleteDetail.
        /// </summary>
        public bool DeleteDetailRecordByDtlKey(long dtlKey)
        {
            if (myBonusPointRedemption.DeleteDetail(dtlKey))
            {
                myDetailRows = myBonusPointRedemption.GetValidDetailRows();
                return true;
            }
            else
                return false;
        }
        public void SetDocNoFormatName(string formatName)
        {
            // Only forwards the format name to the document; this method does not assign DocNo.
            myBonusPointRedemption.DocNoFormatName = formatName;            
        }
        public int DetailCount
        {
            get
            {
                // Length of the snapshot, so it is out of date if details are added or removed on
                // the document without going through this record.
                return myDetailRows.Length;
            }
        }
        /// <summary>
        /// Passes through to the document, so every record and event argument built from the same
        /// document sees the same UserData.
        /// </summary>
        public object UserData
        {
            get
            {
                return myBonusPointRedemption.UserData;
            }
            set
            {
                myBonusPointRedemption.UserData = value;
            }
        }
        public CYDETOR.Data.DBSetting DBSetting
        {
            get
            {
                return myDBSetting;
            }
        }
                
        public long DocKey
        {
            get
            {
                return CYDETOR.Data.Convert.ToInt64(myRow["DocKey"]);
            }
        }
        public CYDETOR.Data.DBString DocNo
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBString(myRow["DocNo"]);
            }
            set
            {
                myRow["DocNo"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }
        /// <summary>
        /// The setter keeps only the date part, so a value with a time of 14:30 is stored as 00:00
        /// of the same day; a null value is stored as DBNull.
        /// </summary>
        public CYDETOR.Data.DBDateTime DocDate
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBDateTime(myRow["DocDate"]);
            }
            set
            {
                if (value.HasValue)
                    myRow["DocDate"] = CYDETOR.Data.Convert.ToDBObject(((CYDETOR.Data.DBDateTime)((DateTime)value).Date));
                else
                    myRow["DocDate"] = DBNull.Value;
            }
        }
        public long ReferDocKey
        {
            get
            {
                return CYDETOR.Data.Convert.ToInt64(myRow["ReferDocKey"]);
            }
        }
        public DataRow DataRow
        {
            get
            {
                return myRow;
            }
        }
        public CYDETOR.Data.DBString DebtorCode
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBString(myRow["DebtorCode"]);
            }
            set
            {
                myRow["DebtorCode"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }
        public bool PostToStock
        {
            get
            {
                return CYDETOR.Data.Convert.TextToBoolean(myRow["PostToStock"]);
            }
            set
            {
                myRow["PostToStock"] = CYDETOR.Data.Convert.BooleanToText(value);
            }
        }
        /// <summary>
        /// The point totals and outstanding amount have getters only here, so this record never
        /// writes them.
        /// </summary>
        public CYDETOR.Data.DBDecimal TotalPointRedeem
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBDecimal(myRow["TotalPointRedeem"]);
            }
        }  
        /// <summary>
        /// The property name differs from the column it reads, which is "TotalAvailable".
        /// </summary>
        public CYDETOR.Data.DBDecimal TotalPointAvailable
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBDecimal(myRow["TotalAvailable"]);
            }
        }
        /// <summary>
        /// Reads the column "TotalAfterRedeem".
        /// </summary>
        public CYDETOR.Data.DBDecimal TotalPointAfterRedeem
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBDecimal(myRow["TotalAfterRedeem"]);
            }
        }
        /// <summary>
        /// Reads the column "OutStanding".
        /// </summary>
        public CYDETOR.Data.DBDecimal DebtorOutStanding
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBDecimal(myRow["OutStanding"]);
            }
        }        
        /// <summary>
        /// The column is converted with ToInt16, so the property type is short.
        /// </summary>
        public short PrintCount
        {
            get
            {
                return CYDETOR.Data.Convert.ToInt16(myRow["PrintCount"]);
            }
        }
        /// <summary>
        /// Cancelled has a getter only; this record cannot set or clear it.
        /// </summary>
        public bool Cancelled
        {
            get
            {
                return CYDETOR.Data.Convert.TextToBoolean(myRow["Cancelled"]);
            }
        }      
        public CYDETOR.Data.DBDateTime LastModified
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBDateTime(myRow["LastModified"]);
            }
        } 
        public CYDETOR.Data.DBString LastModifiedUserID
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBString(myRow["LastModifiedUserID"]);
            }
        } 
        public CYDETOR.Data.DBDateTime CreatedTimeStamp
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBDateTime(myRow["CreatedTimeStamp"]);
            }
        } 
        public CYDETOR.Data.DBString CreatedUserID
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBString(myRow["CreatedUserID"]);
            }
        } 
        /// <summary>
        /// Stored as text in the same way as the other boolean columns.
        /// </summary>
        public bool CanSync
        {
            get
            {
                return CYDETOR.Data.Convert.TextToBoolean(myRow["CanSync"]);
            }
            set
            {
                myRow["CanSync"] = CYDETOR.Data.Convert.BooleanToText(value);
            }
        }         
	    public int LastUpdate
	    {
		    get
		    {
				return CYDETOR.Data.Convert.ToInt32(myRow["LastUpdate"]);
		    }
	    }        
        public CYDETOR.Data.DBString MemberNo
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBString(myRow["MemberNo"]);
            }
            set
            {
                myRow["MemberNo"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }
        /// <summary>
        /// The owning document; detail adds and deletes are routed through it, and the snapshot
        /// below is refreshed from it.
        /// </summary>
        private BonusPointRedemption myBonusPointRedemption;
        /// <summary>
        /// Detail rows as returned by GetValidDetailRows at construction or at the last refresh.
        /// </summary>
        private DataRow[] myDetailRows;
        private CYDETOR.Data.DBSetting myDBSetting;
    } // class BonusPointRedemptionRecord


    /// <summary>
    /// The same detail column accessors as BonusPointRedemptionDetail, but built on BaseRecord, so
    /// the row lives in the inherited myRow; the DecimalSetting comes from the document's command
    /// DBSetting rather than from a setting passed in.
    /// </summary>
    public class BonusPointRedemptionDetailRecord : Data.BaseRecord
    {
        internal BonusPointRedemptionDetailRecord(DataRow row, BonusPointRedemption doc) : base(row)
        {
            myDecimalSetting = Settings.DecimalSetting.GetOrCreate(doc.BonusPointRedemptionCommand.DBSetting);
        }

        public DataRow DetailRow
        {
            get
            {
                return myRow;
            }
        }
        public long DtlKey
        {
            get
            {
                return CYDETOR.Data.Convert.ToInt64(myRow["DtlKey"]);
            }
        }
        public long DocKey
        {
            get
            {
                return CYDETOR.Data.Convert.ToInt64(myRow["DocKey"]);
            }
        }
        public int Seq
        {
            get
            {
                return CYDETOR.Data.Convert.ToInt32(myRow["Seq"]);
            }
        }
        public bool MainItem
        {
            get
            {
                return CYDETOR.Data.Convert.TextToBoolean(myRow["MainItem"]);
            }
            set
            {
                myRow["MainItem"] = CYDETOR.Data.Convert.BooleanToText(value);
            }
        }
        public CYDETOR.Data.DBString ItemCode
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBString(myRow["ItemCode"]);
            }
            set
            {
                myRow["ItemCode"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }
        public CYDETOR.Data.DBString Location
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBString(myRow["Location"]);
            }
            set
            {
                myRow["Location"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }
        public CYDETOR.Data.DBString Description
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBString(myRow["Description"]);
            }
            set
            {
                myRow["Description"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }
        public CYDETOR.Data.DBString FurtherDescription
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBString(myRow["FurtherDescription"]);
            }
            set
            {
                // As in BonusPointRedemptionDetail, a non-null value is stored as Arial rich text
                // and null is stored as is.
                if (value.HasValue)
                    myRow["FurtherDescription"] = CYDETOR.Misc.Rtf.ToArialRichText((string)value);
                else
                    myRow["FurtherDescription"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }
        public CYDETOR.Data.DBString ProjNo
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBString(myRow["ProjNo"]);
            }
            set
            {
                myRow["ProjNo"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }
        public CYDETOR.Data.DBString DeptNo
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBString(myRow["DeptNo"]);
            }
            set
            {
                myRow["DeptNo"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }
        public CYDETOR.Data.DBString BatchNo
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBString(myRow["BatchNo"]);
            }
            set
            {
                myRow["BatchNo"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }
        public CYDETOR.Data.DBString UOM
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBString(myRow["UOM"]);
            }
            set
            {
                myRow["UOM"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }
        public CYDETOR.Data.DBDecimal Qty
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBDecimal(myRow["Qty"]);
            }
            set
            {
                // Quantity rounding; Rate below uses the same precision.
                myRow["Qty"] = myDecimalSetting.RoundToQuantityDBObject(value);
            }
        }
        public CYDETOR.Data.DBDecimal Rate
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBDecimal(myRow["Rate"]);
            }
            set
            {
                myRow["Rate"] = myDecimalSetting.RoundToQuantityDBObject(value);
            }
        }
        public CYDETOR.Data.DBDecimal SmallestQty
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBDecimal(myRow["SmallestQty"]);
            }
        }
        public CYDETOR.Data.DBDecimal UnitPoint
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBDecimal(myRow["UnitPoint"]);
            }
            set
            {
                // Price precision, while SubTotal below uses currency precision.
                myRow["UnitPoint"] = myDecimalSetting.RoundToPriceDBObject(value);
            }
        }
        public CYDETOR.Data.DBDecimal SubTotal
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBDecimal(myRow["SubTotal"]);
            }
            set
            {
                myRow["SubTotal"] = myDecimalSetting.RoundToCurrencyDBObject(value);
            }
        }
        public bool PrintOut
        {
            get
            {
                return CYDETOR.Data.Convert.TextToBoolean(myRow["PrintOut"]);
            }
            set
            {
                myRow["PrintOut"] = CYDETOR.Data.Convert.BooleanToText(value);
            }
        }
        protected Settings.DecimalSetting myDecimalSetting;
    } // class BonusPointRedemptionDetailRecord


    /// <summary>
    /// Common base for the document events; it does not derive from System.EventArgs. Each read of
    /// MasterRecord builds a new record, and with it a new detail snapshot taken from the
    /// document's current state.
    /// </summary>
    [Serializable]
    public class BonusPointRedemptionEventArgs
    {
        internal BonusPointRedemptionEventArgs(BonusPointRedemption doc)
        {
            myBonusPointRedemption = doc;
        }

        public CYDETOR.Data.DBSetting DBSetting
        {
            get
            {
                // Always read through the document's command, so it reflects the command's current
                // setting.
                return myBonusPointRedemption.BonusPointRedemptionCommand.DBSetting;
            }
        }
        public BonusPointRedemptionRecord MasterRecord
        {
            get
            {
                return new BonusPointRedemptionRecord(myBonusPointRedemption);
            }
        }
        private BonusPointRedemption myBonusPointRedemption;
    } // class BonusPointRedemptionEventArgs

    /// <summary>
    /// Handlers can stop the save by calling AbortSave and can give a reason through ErrorMessage.
    /// </summary>
    [Serializable]
    public class BonusPointRedemptionBeforeSaveEventArgs : BonusPointRedemptionEventArgs
    {
        internal BonusPointRedemptionBeforeSaveEventArgs(BonusPointRedemption doc, CYDETOR.Data.DBSetting dbSetting) : base(doc)
        {
            myDBSetting = dbSetting;
        }

        /// <summary>
        /// Hides the base property with new and returns the setting passed to the constructor; code
        /// that holds this object as a BonusPointRedemptionEventArgs still gets the command's
        /// setting from the base property.
        /// </summary>
        public new CYDETOR.Data.DBSetting DBSetting
        {
            get
            {
                return myDBSetting;
            }
        }
        public string ErrorMessage
        {
            get
            {
                return myErrorMessage;
            }
            set
            {
                myErrorMessage = value;
            }
        }
        /// <summary>
        /// Only sets the flag; nothing in this class clears it, and the flag is internal, so only
        /// code in the same assembly can read it.
        /// </summary>
        public void AbortSave()
        {
            myAbort = true;
        }
        private CYDETOR.Data.DBSetting myDBSetting;
        internal bool myAbort = false;
        /// <summary>
        /// Starts as an empty string, not null.
        /// </summary>
        private string myErrorMessage = "";
    } // class BonusPointRedemptionBeforeSaveEventArgs

    /// <summary>
    /// Carries the DBSetting that was passed in, hiding the base property in the same way as the
    /// before-save arguments.
    /// </summary>
    public class BonusPointRedemptionOnSaveEventArgs : BonusPointRedemptionEventArgs
    {
        internal BonusPointRedemptionOnSaveEventArgs(BonusPointRedemption doc, CYDETOR.Data.DBSetting dbSetting) : base(doc)
        {
            myDBSetting = dbSetting;
        }

        public new CYDETOR.Data.DBSetting DBSetting
        {
            get
            {
                return myDBSetting;
            }
        }
        private CYDETOR.Data.DBSetting myDBSetting;
    } // class BonusPointRedemptionOnSaveEventArgs

    /// <summary>
    /// Mirror of the before-save arguments for delete: AbortDelete sets the internal flag and
    /// ErrorMessage carries the reason.
    /// </summary>
    [Serializable]
    public class BonusPointRedemptionBeforeDeleteEventArgs : BonusPointRedemptionEventArgs
    {
        internal BonusPointRedemptionBeforeDeleteEventArgs(BonusPointRedemption doc, CYDETOR.Data.DBSetting dbSetting) : base(doc)
        {
            myDBSetting = dbSetting;
        }

        /// <summary>
        /// Passed-in setting, hidden with new, so the base property still returns the command's
        /// setting.
        /// </summary>
        public new CYDETOR.Data.DBSetting DBSetting
        {
            get
            {
                return myDBSetting;
            }
        }
        public string ErrorMessage
        {
            get
            {
                return myErrorMessage;
            }
            set
            {
                myErrorMessage = value;
            }
        }
        /// <summary>
        /// Sets the flag only; it cannot be reset through this class.
        /// </summary>
        public void AbortDelete()
        {
            myAbort = true;
        }
        private CYDETOR.Data.DBSetting myDBSetting;
        internal bool myAbort = false;
        private string myErrorMessage = "";
    } // class BonusPointRedemptionBeforeDeleteEventArgs

    /// <summary>
    /// Carries the passed-in DBSetting, which hides the base property.
    /// </summary>
    public class BonusPointRedemptionOnDeleteEventArgs : BonusPointRedemptionEventArgs
    {
        internal BonusPointRedemptionOnDeleteEventArgs(BonusPointRedemption doc, CYDETOR.Data.DBSetting dbSetting) : base(doc)
        {
            myDBSetting = dbSetting;
        }

        public new CYDETOR.Data.DBSetting DBSetting
        {
            get
            {
                return myDBSetting;
            }
        }
        private CYDETOR.Data.DBSetting myDBSetting;
    } // class BonusPointRedemptionOnDeleteEventArgs


    /// <summary>
    /// Names the master column that changed and gives access to the document through a new record
    /// on each MasterRecord read.
    /// </summary>
    [Serializable]
    public class BonusPointRedemptionMasterColumnChangedEventArgs
    {
        internal BonusPointRedemptionMasterColumnChangedEventArgs(string columnName, BonusPointRedemption doc)
        {
            myColumnName = columnName;
            myBonusPointRedemption = doc;
        }

        public string ChangedColumnName
        {
            get
            {
                return myColumnName;
            }
        }
        public BonusPointRedemptionRecord MasterRecord
        {
            get
            {
                return new BonusPointRedemptionRecord(myBonusPointRedemption);
            }
        }
        public CYDETOR.Data.DBSetting DBSetting
        {
            get
            {
                return myBonusPointRedemption.BonusPointRedemptionCommand.DBSetting;
            }
        }
        private string myColumnName;
        private BonusPointRedemption myBonusPointRedemption;
    } // class BonusPointRedemptionMasterColumnChangedEventArgs


    /// <summary>
    /// Holds the document and one detail row; CurrentDetailRecord wraps that row anew on each read,
    /// so edits go to the row itself.
    /// </summary>
    public class BonusPointRedemptionNewDetailEventArgs
    {
        internal BonusPointRedemptionNewDetailEventArgs(BonusPointRedemption doc, DataRow detailRow)
        {
            myBonusPointRedemption = doc;
            myDetailRow = detailRow;
        }

        public BonusPointRedemptionRecord MasterRecord
        {
            get
            {
                return new BonusPointRedemptionRecord(myBonusPointRedemption);
            }
        }
        public BonusPointRedemptionDetailRecord CurrentDetailRecord
        {
            get
            {
                return new BonusPointRedemptionDetailRecord(myDetailRow, myBonusPointRedemption);
            }
        }
        public CYDETOR.Data.DBSetting DBSetting
        {
            get
            {
                return myBonusPointRedemption.BonusPointRedemptionCommand.DBSetting;
            }
        }   
        private DataRow myDetailRow;
        private BonusPointRedemption myBonusPointRedemption;
    } // class BonusPointRedemptionNewDetailEventArgs



    /// <summary>
    /// Besides the changed column name and the detail row, this is the only argument class shown
    /// that also hands out the document object itself.
    /// </summary>
    public class BonusPointRedemptionDetailColumnChangedEventArgs
    {
        internal BonusPointRedemptionDetailColumnChangedEventArgs(string columnName, BonusPointRedemption doc, DataRow detailRow)
        {
            myColumnName = columnName;
            myBonusPointRedemption = doc;
            myDetailRow = detailRow;
        }

        public string ChangedColumnName
        {
            get
            {
                return myColumnName;
            }
        }
        public BonusPointRedemptionRecord MasterRecord
        {
            get
            {
                return new BonusPointRedemptionRecord(myBonusPointRedemption);
            }
        }
        /// <summary>
        /// Returns the document instance directly, not a wrapper, so handlers have full access to
        /// it.
        /// </summary>
        public BonusPointRedemption BonusPointRedemption
        {
            get
            {
                return myBonusPointRedemption;
            }
        }
        public BonusPointRedemptionDetailRecord CurrentDetailRecord
        {
            get
            {
                return new BonusPointRedemptionDetailRecord(myDetailRow, myBonusPointRedemption);
            }
        }
        public CYDETOR.Data.DBSetting DBSetting
        {
            get
            {
                return myBonusPointRedemption.BonusPointRedemptionCommand.DBSetting;
            }
        }   
        private string myColumnName;
        private DataRow myDetailRow;
        private BonusPointRedemption myBonusPointRedemption;
    } // class BonusPointRedemptionDetailColumnChangedEventArgs

    /// <summary>
    /// Reuses the new-detail arguments, so CurrentDetailRecord here wraps the detail row that is
    /// being deleted.
    /// </summary>
    [Serializable]
    public class BonusPointRedemptionDetailDeletingEventArgs : BonusPointRedemptionNewDetailEventArgs
    {
        internal BonusPointRedemptionDetailDeletingEventArgs(BonusPointRedemption doc, DataRow detailRow) : base(doc, detailRow){}
    } // class BonusPointRedemptionDetailDeletingEventArgs

    /// <summary>
    /// Exposes only master-level data; no detail row is carried once the delete has happened.
    /// </summary>
    [Serializable]
    public class BonusPointRedemptionDetailDeletedEventArgs : BonusPointRedemptionEventArgs
    {
        internal BonusPointRedemptionDetailDeletedEventArgs(BonusPointRedemption doc) : base(doc){}
    } // class BonusPointRedemptionDetailDeletedEventArgs

    /// <summary>
    /// Stands apart from the document classes: it has a public constructor and keeps a document key
    /// and a setting instead of a document reference.
    /// </summary>
    public class BeforePreviewDocumentEventArgs
    {
        public BeforePreviewDocumentEventArgs(Report.EmailAndFaxInfo emailAndFaxInfo, long docKey, CYDETOR.Data.DBSetting dbSetting)
        {
            myEmailAndFaxInfo = emailAndFaxInfo;
            myDocKey = docKey;
            myDBSetting = dbSetting;
        }

        public Report.EmailAndFaxInfo EmailAndFaxInfo
        {
            get
            {
                return myEmailAndFaxInfo;
            }
        }
        public long DocKey
        {
            get
            {
                return myDocKey;
            }
        }
        /// <summary>
        /// Handlers turn off printing, previewing or exporting by setting the matching flag to
        /// false; a handler that sets nothing leaves all three allowed.
        /// </summary>
        public bool AllowPrint
        {
            get
            {
                return myAllowPrint;
            }
            set
            {
                myAllowPrint = value;
            }
        }
        public bool AllowPreview
        {
            get
            {
                return myAllowPreview;
            }
            set
            {
                myAllowPreview = value;
            }
        }
        public bool AllowExport
        {
            get
            {
                return myAllowExport;
            }
            set
            {
                myAllowExport = value;
            }
        }
        public CYDETOR.Data.DBSetting DBSetting
        {
            get
            {
                return myDBSetting;
            }
        }
        private Report.EmailAndFaxInfo myEmailAndFaxInfo;
        private long myDocKey;
        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// All three permissions start as true.
        /// </summary>
        private bool myAllowPrint = true;
        private bool myAllowPreview = true;
        private bool myAllowExport = true;
    } // class BeforePreviewDocumentEventArgs
}
