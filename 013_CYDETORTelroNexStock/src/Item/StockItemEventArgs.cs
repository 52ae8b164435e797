/*
 * Wraps a stock item's master DataRow, its UOM rows and a DBSetting into argument objects for
 * item-maintenance events, plus small Boolean and string argument classes. Each MasterRecord or
 * CurrentUomRecord getter builds a fresh StockItemRecord or StockItemUomRecord around the same
 * rows, so writes through any wrapper land directly in the shared DataRows and are seen by every
 * other wrapper. Before-save and before-delete arguments carry an internal abort flag and an error
 * message, and navigation arguments let a handler replace the next item code.
 */
using System;
using System.Data;
using CYDETOR.TelroNex.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Stock.Item
{
    #region Support Class
    
    /// <summary>
    /// Carries a single Boolean that a handler may overwrite; the raising code holds the same
    /// instance and so sees the new value.
    /// </summary>
    public class BooleanEventArgs : EventArgs
    {
        private bool myIsTrue;

        public BooleanEventArgs(bool isTrue)
        {
            myIsTrue = isTrue;
        }

        public bool IsTrue
        {
            get { return myIsTrue; }
            set { myIsTrue = value; }
        }
    }

    /// <summary>
    /// Same shape as BooleanEventArgs but for a text message that handlers can read or replace.
    /// </summary>
    public class StringEventArgs : EventArgs
    {
        private string myMessage;

        public StringEventArgs(string message)
        {
            myMessage = message;
        }

        public string Message
        {
            get { return myMessage; }
            set { myMessage = value; }
        }
    }
    
    #endregion Support Class

    /// <summary>
    /// Base for the before-save and before-delete arguments; it keeps the row references it is
    /// given rather than copies, and does not derive from EventArgs.
    /// </summary>
    public class StockItemEventArgs
    {
        private DataRow[] myUomRows;
        private DataRow myMasterRow;
        private DBSetting myDBSetting;

        internal StockItemEventArgs(DataRow masterRow, DataRow[] uomRows, DBSetting dbSetting)
        {
            myMasterRow = masterRow;
            myUomRows = uomRows;
            myDBSetting = dbSetting;
        }

        /// <summary>
        /// Creates a new wrapper on every read; the wrapper holds no state of its own, so two reads
        /// give different objects over the same master and UOM rows.
        /// </summary>
        public StockItemRecord MasterRecord
        {
            get { return new StockItemRecord(myMasterRow, myUomRows); }
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }
    }

    /// <summary>
    /// Typed view over one stock item master row plus the array of UOM rows given with it; myRow
    /// comes from BaseRecord and every property reads or writes a column of it by name.
    /// </summary>
    public class StockItemRecord : BaseRecord
    {

        private DataRow[] myUomRows;

        public DataTable UomTable
        {
            get 
            {
                // Takes the table from the first row only, so all UOM rows are expected to share
                // one DataTable; with an empty array there is no row to ask and null is returned.
                if (myUomRows.Length > 0)
                {
                    return myUomRows[0].Table;
                }
                else
                { 
                    return null; 
                }
            }
        }

        public DataRow Row
        {
            get { return myRow; }
        }

        public string ItemCode
        {
            // String getters call ToString on the column value, so a DBNull column reads as an
            // empty string rather than null.
            get { return myRow["ItemCode"].ToString(); }
            set { myRow["ItemCode"] = value; }
        }

        public long DocKey
        {
            get { return CYDETOR.Data.Convert.ToInt64(myRow["DocKey"]); }
        }

        public string Description
        {
            get { return myRow["Description"].ToString(); }
            // DBValue turns a null string into DBNull.Value, so clearing the description stores a
            // database null that later reads back as an empty string.
            set { myRow["Description"] = DBValue(value); }
        }

        public string Desc2
        {
            get { return myRow["Desc2"].ToString(); }
            set { myRow["Desc2"] = DBValue(value); }
        }

        public string FurtherDescription
        {
            get { return myRow["FurtherDescription"].ToString(); }
            set { myRow["FurtherDescription"] = DBValue(value); }
        }

        public string ItemGroup
        {
            get { return myRow["ItemGroup"].ToString(); }
            set { myRow["ItemGroup"] = DBValue(value); }
        }

        public string ItemType
        {
            get { return myRow["ItemType"].ToString(); }
            set { myRow["ItemType"] = DBValue(value); }
        }

        public decimal AssemblyCost
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["AssemblyCost"]); }
            // Written as given, without DBValue; a decimal can never be null, so there is nothing
            // to translate.
            set { myRow["AssemblyCost"] = value; }
        }

        public string LeadTime
        {
            get { return myRow["LeadTime"].ToString(); }
            set { myRow["LeadTime"] = DBValue(value); }
        }

        public bool StockControl
        {
            // Flag columns are stored as text: the setter converts the bool with BooleanToText and
            // the getter reverses it with TextToBoolean.
            get { return CYDETOR.Data.Convert.TextToBoolean(myRow["StockControl"]); }
            set { myRow["StockControl"] = CYDETOR.Data.Convert.BooleanToText(value); }
        }

        public bool HasSerialNo
        {
            get { return CYDETOR.Data.Convert.TextToBoolean(myRow["HasSerialNo"]); }
            set { myRow["HasSerialNo"] = CYDETOR.Data.Convert.BooleanToText(value); }
        }

        public bool HasBatchNo
        {
            get { return CYDETOR.Data.Convert.TextToBoolean(myRow["HasBatchNo"]); }
            set { myRow["HasBatchNo"] = CYDETOR.Data.Convert.BooleanToText(value); }
        }

        public bool HasPromoter
        {
            get { return CYDETOR.Data.Convert.TextToBoolean(myRow["HasPromoter"]); }
            set { myRow["HasPromoter"] = CYDETOR.Data.Convert.BooleanToText(value); }
        }

        public bool IsActive
        {
            get { return CYDETOR.Data.Convert.TextToBoolean(myRow["IsActive"]); }
            set { myRow["IsActive"] = CYDETOR.Data.Convert.BooleanToText(value); }
        }

        public decimal DutyRate
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["DutyRate"]); }
            set { myRow["DutyRate"] = value; }
        }

        public string TaxType
        {
            get { return myRow["TaxType"].ToString(); }
            set { myRow["TaxType"] = DBValue(value); }
        }

        public string PurchaseTaxType
        {
            get { return myRow["PurchaseTaxType"].ToString(); }
            set { myRow["PurchaseTaxType"] = DBValue(value); }
        }

        public string Note
        {
            get { return myRow["Note"].ToString(); }
            set { myRow["Note"] = DBValue(value); }
        }

        public string ImageFileName
        {
            get { return myRow["ImageFileName"].ToString(); }
            set { myRow["ImageFileName"] = DBValue(value); }
        }

        public int CostingMethod
        {
            get { return CYDETOR.Data.Convert.ToInt32(myRow["CostingMethod"]); }
            // Holds an int code passed through to the row unchanged.
            set { myRow["CostingMethod"] = value; }
        }

        public string SalesUom
        {
            // The UOM properties map to upper-case column names such as SalesUOM and are written
            // without DBValue, so a null is handed to the row as it is.
            get { return myRow["SalesUOM"].ToString(); }
            set { myRow["SalesUOM"] = value; }
        }

        public string PurchaseUom
        {
            get { return myRow["PurchaseUOM"].ToString(); }
            set { myRow["PurchaseUOM"] = value; }
        }

        public string ReportUom
        {
            get { return myRow["ReportUOM"].ToString(); }
            set { myRow["ReportUOM"] = value; }
        }

        /// <summary>
        /// LastModified, LastModifiedUserID, CreatedTimeStamp, CreatedUserID and LastUpdate have
        /// getters only, so nothing in this class writes them.
        /// </summary>
        public DateTime LastModified
        {
            get { return CYDETOR.Data.Convert.ToDateTime(myRow["LastModified"]); }
        }

        public string LastModifiedUserID
        {
            get { return myRow["LastModifiedUserID"].ToString(); }
        }

        public DateTime CreatedTimeStamp
        {
            get { return CYDETOR.Data.Convert.ToDateTime(myRow["CreatedTimeStamp"]); }
        }

        public string CreatedUserID
        {
            get { return myRow["CreatedUserID"].ToString(); }
        }

        public int LastUpdate
        {
            get { return CYDETOR.Data.Convert.ToInt32(myRow["LastUpdate"]); }
        }

        public string SNFormatName
        {
            get { return myRow["SNFormatName"].ToString(); }
            set { myRow["SNFormatName"] = DBValue(value); }
        }

        public bool IsCalcBonusPoint
        {
            get { return CYDETOR.Data.Convert.TextToBoolean(myRow["IsCalcBonusPoint"]); }
            set { myRow["IsCalcBonusPoint"] = CYDETOR.Data.Convert.BooleanToText(value); }
        }

        #region UOM
        /// <summary>
        /// Counts the UOM rows passed to the constructor, which need not match the number of rows
        /// held in UomTable.
        /// </summary>
        public int UomCount
        {
            get { return myUomRows.Length; }
        }
        #endregion UOM

        /// <summary>
        /// Internal, so only this assembly can build records; it passes the master row to
        /// BaseRecord and keeps the UOM array reference as given.
        /// </summary>
        internal StockItemRecord(DataRow row, DataRow[] uomRows)
            : base(row)
        {
            myUomRows = uomRows;
        }

        #region Uom
        /// <summary>
        /// Indexes straight into the array, so index must be between 0 and UomCount - 1; e.g. with
        /// 3 rows, index 3 throws IndexOutOfRangeException.
        /// </summary>
        public StockItemUomRecord GetUomRecord(int index)
        {
            return new StockItemUomRecord(myUomRows[index]);
        }

        /// <summary>
        /// Looks up a UOM by name, ignoring case under invariant culture rules.
        /// </summary>
        public StockItemUomRecord GetUomRecord(string uom)
        {
            foreach (DataRow row in myUomRows)
            {
                // string.Compare with ignoreCase true returns 0 on a match, so uom "pcs" finds a
                // row whose UOM is "PCS"; the first matching row in array order wins.
                if (string.Compare(row["UOM"].ToString(), uom, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                {
                    return new StockItemUomRecord(row);
                }
            }
            // No row matched, including when the array is empty, so callers get null and must
            // check for it.
            return null;
        }
        #endregion Uom

        /// <summary>
        /// Maps a null reference to DBNull.Value so a cleared field is stored as a database null;
        /// any other value, including a boxed number, passes through unchanged.
        /// </summary>
        private object DBValue(object obj)
        {
            if (obj != null)
            {
                return obj;
            }
            else
            {
                return System.DBNull.Value;
            }
        }

    }

    /// <summary>
    /// Typed view over a single UOM row of a stock item; prices, costs, stock levels and
    /// measurements are read and written by column name on the inherited myRow.
    /// </summary>
    public class StockItemUomRecord : BaseRecord
    {
        public DataRow Row
        {
            get { return myRow; }
        }

        /// <summary>
        /// Read-only, so the link from this UOM row back to its item cannot be changed through the
        /// wrapper.
        /// </summary>
        public string ItemCode
        {
            get { return myRow["ItemCode"].ToString(); }
        }

        public string Uom
        {
            get { return myRow["UOM"].ToString(); }
            set { myRow["UOM"] = value; }
        }

        public decimal Rate
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["Rate"]); }
            set 
            {
                // Rejects rates below 1 before touching the row, so a failed set keeps the old
                // value; e.g. 1 and 12 are accepted, 0.5 throws ArgumentException.
                if (CYDETOR.Data.Convert.ToDecimal(value) < 1)
                {
                    throw new ArgumentException("UOM Rate can't less then 1.");
                }
                myRow["Rate"] = value; 
            }
        }

        public string Shelf
        {
            get { return myRow["Shelf"].ToString(); }
            set { myRow["Shelf"] = DBValue(value); }
        }

        public decimal StandardSellingPrice
        {
            // The property name differs from the column: StandardSellingPrice maps to Price,
            // StandardSellingPrice2 to Price2 and StandardCost to Cost.
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["Price"]); }
            // A boxed decimal is never null, so DBValue returns the value as is here.
            set { myRow["Price"] = DBValue(value); }
        }

        public decimal StandardSellingPrice2
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["Price2"]); }
            set { myRow["Price2"] = DBValue(value); }
        }

        public decimal StandardCost
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["Cost"]); }
            set { myRow["Cost"] = DBValue(value); }
        }

        public decimal RealCost
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["RealCost"]); }
            set { myRow["RealCost"] = DBValue(value); }
        }

        /// <summary>
        /// MostRecentlyCost, BalQty and LastUpdate have no setter, so they can only be read through
        /// this class.
        /// </summary>
        public decimal MostRecentlyCost
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["MostRecentlyCost"]); }
        }

        public decimal MinSalePrice
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["MinSalePrice"]); }
            set { myRow["MinSalePrice"] = DBValue(value); }
        }

        public decimal MaxSalePrice
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["MaxSalePrice"]); }
            set { myRow["MaxSalePrice"] = DBValue(value); }
        }

        public decimal MinPurchasePrice
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["MinPurchasePrice"]); }
            set { myRow["MinPurchasePrice"] = DBValue(value); }
        }

        public decimal BalQty
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["BalQty"]); }
        }

        public decimal MinQty
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["MinQty"]); }
            set { myRow["MinQty"] = DBValue(value); }
        }

        public decimal MaxQty
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["MaxQty"]); }
            set { myRow["MaxQty"] = DBValue(value); }
        }

        public decimal NormalLevel
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["NormalLevel"]); }
            set { myRow["NormalLevel"] = DBValue(value); }
        }

        public decimal ReOLevel
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["ReOLevel"]); }
            set { myRow["ReOLevel"] = DBValue(value); }
        }

        public decimal ReOQty
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["ReOQty"]); }
            set { myRow["ReOQty"] = DBValue(value); }
        }

        public decimal FOCLevel
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["FOCLevel"]); }
            set { myRow["FOCLevel"] = DBValue(value); }
        }

        public decimal FOCQty
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["FOCQty"]); }
            set { myRow["FOCQty"] = DBValue(value); }
        }

        public decimal BonusPointQty
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["BonusPointQty"]); }
            set { myRow["BonusPointQty"] = DBValue(value); }
        }

        public decimal BonusPoint
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["BonusPoint"]); }
            set { myRow["BonusPoint"] = DBValue(value); }
        }

        public decimal Weight
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["Weight"]); }
            set { myRow["Weight"] = DBValue(value); }
        }

        public string WeightUOM
        {
            get { return myRow["WeightUOM"].ToString(); }
            set { myRow["WeightUOM"] = DBValue(value); }
        }

        public decimal Volume
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["Volume"]); }
            set { myRow["Volume"] = DBValue(value); }
        }

        public string VolumeUOM
        {
            get { return myRow["VolumeUOM"].ToString(); }
            set { myRow["VolumeUOM"] = DBValue(value); }
        }

        public string BarCode
        {
            get { return myRow["BarCode"].ToString(); }
            set { myRow["BarCode"] = DBValue(value); }
        }

        public int LastUpdate
        {
            get { return CYDETOR.Data.Convert.ToInt32(myRow["LastUpdate"]); }
        }

        /// <summary>
        /// Unlike the decimal bonus fields, this one is read with ToInt32.
        /// </summary>
        public int RedeemBonusPoint
        {
            get { return CYDETOR.Data.Convert.ToInt32(myRow["RedeemBonusPoint"]); }
            set { myRow["RedeemBonusPoint"] = DBValue(value); }
        }

        /// <summary>
        /// Internal like StockItemRecord's constructor; the row goes to BaseRecord and nothing else
        /// is stored.
        /// </summary>
        internal StockItemUomRecord(DataRow row)
            : base(row)
        {
        }

        private object DBValue(object obj)
        {
            if (obj != null)
            {
                return obj;
            }
            else
            {
                return System.DBNull.Value;
            }
        }
    }

    /// <summary>
    /// Lets handlers stop a save: AbortSave sets an internal flag and ErrorMessage carries the
    /// reason, and the flag can only be read from inside the assembly.
    /// </summary>
    public class StockItemBeforeSaveEventArgs : StockItemEventArgs
    {
        /// <summary>
        /// Starts false and is only ever set to true here; no member of this class clears it once a
        /// handler has aborted.
        /// </summary>
        internal bool myAbort = false;
        /// <summary>
        /// Holds the same DBSetting passed to the base constructor, so this class's DBSetting
        /// property, which hides the base one, returns the same object.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Defaults to an empty string, not null, until a handler assigns one.
        /// </summary>
        private string myErrorMessage = "";

        internal StockItemBeforeSaveEventArgs(DataRow masterRow, DataRow[] uomRows, DBSetting dbSetting)
            : base(masterRow, uomRows, dbSetting)
        {
            myDBSetting = dbSetting;
        }

        public string ErrorMessage
        {
            get { return myErrorMessage; }
            set { myErrorMessage = value; }
        }

        /// <summary>
        /// Calling it more than once leaves the flag true, and there is no matching method to undo
        /// it.
        /// </summary>
        public void AbortSave()
        {
            myAbort = true;
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }
    }

    /// <summary>
    /// Mirrors StockItemBeforeSaveEventArgs for deletion, with AbortDelete setting the internal
    /// flag.
    /// </summary>
    public class StockItemBeforeDeleteEventArgs : StockItemEventArgs
    {
        /// <summary>
        /// Same one-way flag as the save case: false at start, set true by AbortDelete.
        /// </summary>
        internal bool myAbort = false;
        private DBSetting myDBSetting;
        private string myErrorMessage = "";

        internal StockItemBeforeDeleteEventArgs(DataRow masterRow, DataRow[] uomRows, DBSetting dbSetting)
            : base(masterRow, uomRows, dbSetting)
        {
            myDBSetting = dbSetting;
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

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }
    }

    /// <summary>
    /// Reports which master column changed, together with the rows wrapped fresh on each
    /// MasterRecord read; it does not derive from StockItemEventArgs.
    /// </summary>
    public class StockItemColumnChangedEventArgs
    {
        private string myColumnName;
        private DataRow myMasterRow;
        private DataRow[] myUomRows;
        private DBSetting myDBSetting;

        internal StockItemColumnChangedEventArgs(string columnName, DataRow masterRow, DataRow[] uomRows, DBSetting dbSetting)
        {
            myColumnName = columnName;
            myMasterRow = masterRow;
            myUomRows = uomRows;
            myDBSetting = dbSetting;
        }

        /// <summary>
        /// Returned exactly as given to the constructor; nothing here ties it to an existing
        /// column.
        /// </summary>
        public string ChangedColumnName
        {
            get { return myColumnName; }
        }

        public StockItemRecord MasterRecord
        {
            get { return new StockItemRecord(myMasterRow, myUomRows); }
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }
    }

    /// <summary>
    /// Carries a single UOM row alongside the item's UOM array; CurrentUomRecord wraps that single
    /// row while MasterRecord wraps the master row with the full array.
    /// </summary>
    public class StockItemNewUomEventArgs
    {
        private DataRow myMasterRow;
        private DataRow myUomRow;
        private DataRow[] myUomRows;
        private DBSetting myDBSetting;

        internal StockItemNewUomEventArgs(DataRow masterRow, DataRow[] uomRows, DataRow uomRow, DBSetting dbSetting)
        {
            myMasterRow = masterRow;
            myUomRows = uomRows;
            myUomRow = uomRow;
            myDBSetting = dbSetting;
        }

        public StockItemRecord MasterRecord
        {
            get { return new StockItemRecord(myMasterRow, myUomRows); }
        }

        public StockItemUomRecord CurrentUomRecord
        {
            get { return new StockItemUomRecord(myUomRow); }
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }
    }

    /// <summary>
    /// Combines the changed column name with the UOM row it belongs to, so a handler can read the
    /// changed UOM and its master item from one object.
    /// </summary>
    public class StockItemUomColumnChangedEventArgs
    {

        private string myColumnName;
        private DataRow myMasterRow;
        private DataRow myUomRow;
        private DataRow[] myUomRows;
        private DBSetting myDBSetting;

        internal StockItemUomColumnChangedEventArgs(string columnName, DataRow masterRow, DataRow[] uomRows, DataRow uomRow, DBSetting dbSetting)
        {
            myColumnName = columnName;
            myMasterRow = masterRow;
            myUomRows = uomRows;
            myUomRow = uomRow;
            myDBSetting = dbSetting;
        }

        public string ChangedColumnName
        {
            get { return myColumnName; }
        }

        public StockItemRecord MasterRecord
        {
            get { return new StockItemRecord(myMasterRow, myUomRows); }
        }

        public StockItemUomRecord CurrentUomRecord
        {
            get { return new StockItemUomRecord(myUomRow); }
        }
      
        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }
    }

    /// <summary>
    /// Carries which navigator button was pressed and the current and next item codes; only
    /// NextItemCode is writable.
    /// </summary>
    public class StockItemOnNavigateEventArgs
    {
        private CYDETOR.Controls.NavigatorButtonType myButtonType;
        private string myCurrentItemCode;
        private string myNextItemCode;
        private DBSetting myDBSetting;

        internal StockItemOnNavigateEventArgs(CYDETOR.Controls.NavigatorButtonType buttonType, string currentItemCode, string nextItemCode, DBSetting dbSetting)
        {
            myButtonType = buttonType;
            myCurrentItemCode = currentItemCode;
            myNextItemCode = nextItemCode;
            myDBSetting = dbSetting;
        }

        public CYDETOR.Controls.NavigatorButtonType ButtonType
        {
            get { return myButtonType; }
        }

        public string CurrentItemCode
        {
            get { return myCurrentItemCode; }
        }

        /// <summary>
        /// Settable, so a handler can replace the target item code and the raising code sees the
        /// new value on the same instance.
        /// </summary>
        public string NextItemCode
        {
            get { return myNextItemCode; }
            set { myNextItemCode = value; }
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }
    }

}
