/*
 * Wraps one detail DataRow of a stock assembly order and reads and writes its columns through
 * typed properties. These convert between the row's raw values and DBString, DBDecimal and long.
 * Setters write straight into the row, so a change shows in the row at once. Numeric setters first
 * round the value through the decimal setting fetched at construction. The constructor is
 * internal, so instances come from code in this assembly, such as the AddDetail call whose Row
 * StockAssemblyOrderRecord wraps again as a detail record.
 */
using System;
using System.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Settings;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Manufacturing.StockAssemblyOrder
{
    public class StockAssemblyOrderDetail
    {
        /// <summary>
        /// DataRow is a reference type, so every property reads and writes this same row object,
        /// and whoever else holds it sees the changes.
        /// </summary>
        private DataRow myRow;
        private DBSetting myDBSetting;
        private DecimalSetting myDecimalSetting;
        internal StockAssemblyOrderDetail(DBSetting dbSetting, DataRow row)
        {
            myRow = row;
            myDBSetting = dbSetting;
            // Fetched once per wrapper through GetOrCreate and reused by every rounding setter
            // below.
            myDecimalSetting = DecimalSetting.GetOrCreate(myDBSetting);
        }

        public DataRow Row
        {
            get
            {
                return myRow;
            }
        }

        public int Seq
        {
            get
            {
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

        public DBString  FurtherDescription
        {
            get
            {
                return Convert.ToDBString(myRow["FurtherDescription"]);
            }
            set
            {
                // A value with content goes through Misc.Rtf.ToArialRichText before it is stored,
                // so the cell holds the converted text rather than the raw string. A null DBString
                // is written through ToDBObject unchanged.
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
                // Quantity is stored already rounded by the quantity rule of the decimal setting,
                // so reading it back may give a different value from the one assigned.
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
                // Cost columns use the cost rounding rule rather than the quantity one; ItemCost
                // and SubTotalCost below do the same.
                myRow["OverHeadCost"] = ((BaseDecimalSetting)myDecimalSetting).RoundToCostDBObject(value);
            }
        }

        public long DtlKey
        {
            get
            {
                // Read-only; the key is whatever the row already holds.
                return Convert.ToDBInt64(myRow["DtlKey"]);
            }
        }

        public long ParentDtlKey
        {
            get
            {
                return Convert.ToDBInt64(myRow["ParentDtlKey"]);
            }
            set
            {
                // Writes the long straight into the cell with no ToDBObject conversion, so this
                // setter can never store DBNull.
                myRow["ParentDtlKey"] = value;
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
                // Stored as text through BooleanToText and read back with TextToBoolean, so the
                // column keeps a text flag, not a bool.
                myRow["PrintOut"] = CYDETOR.Data.Convert.BooleanToText(value); ;
            }
        }
    }
}
