using System;
using System.Collections.Generic;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Settings;


namespace CYDETOR.TelroNex.Stock.StockTransfer {
    /// <summary>
    /// Represent a StockTransfer Detail Record.
    /// </summary>
    [Serializable]
    public class StockTransferDetailRecord : BaseRecord {

        /// <summary>
        /// Taken from the DBSetting passed in, so rounding follows that database's decimal
        /// settings.
        /// </summary>
        protected DecimalSetting myDecimalSetting;
        /// <summary>
        /// Event args create this with whatever DBSetting they hold, so it can wrap any detail row,
        /// not only one reached through StockTransferRecord.
        /// </summary>
        internal StockTransferDetailRecord(DBSetting dbSetting, DataRow row)
            : base(row) {
            myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
        }

        /// <summary>
        /// Gets the <B>Seq</B> value from the object.
        /// </summary>
        public int Seq {
            get { return CYDETOR.Data.Convert.ToInt32(myRow["Seq"]); }

        }

        /// <summary>
        /// Gets or sets the <B>Numbering</B> value from the object.
        /// </summary>
        public DBString Numbering {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["Numbering"]); }
            set { myRow["Numbering"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Gets or sets the <B>ItemCode</B> value from the object.
        /// </summary>
        public DBString ItemCode {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["ItemCode"]); }
            set { myRow["ItemCode"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Gets or sets the <B>Description</B> value from the object.
        /// </summary>
        public DBString Description {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["Description"]); }
            set { myRow["Description"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        /// <summary>
        /// Gets or sets the <B>FurtherDescription</B> value from the object.
        /// </summary>
        public DBString FurtherDescription {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["FurtherDescription"]); }
            // Non-empty text is saved as Arial rich text, so it reads back as RTF markup.
            set { if (value.HasValue) myRow["FurtherDescription"] = CYDETOR.Misc.Rtf.ToArialRichText(value); else myRow["FurtherDescription"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Gets or sets the <B>ProjNo</B> value from the object.
        /// </summary>
        public DBString ProjNo {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["ProjNo"]); }
            set { myRow["ProjNo"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Gets or sets the <B>DeptNo</B> value from the object.
        /// </summary>
        public DBString DeptNo {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["DeptNo"]); }
            set { myRow["DeptNo"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Gets or sets the <B>Qty</B> value from the object.
        /// </summary>
        public DBDecimal Qty {
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["Qty"]); }
            // Rounded to quantity precision when written.
            set { myRow["Qty"] = myDecimalSetting.RoundToQuantityDBObject(value); }
        }

        /// <summary>
        /// Gets or sets the <B>UOM</B> value from the object.
        /// </summary>
        public DBString UOM {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["UOM"]); }
            set { myRow["UOM"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        /// <summary>
        /// Gets or sets the <B>BatchNo</B> value from the object.
        /// </summary>
        public DBString BatchNo {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["BatchNo"]); }
            set { myRow["BatchNo"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        /// <summary>
        /// Gets or sets the <B>UnitCost</B> value from the object.
        /// </summary>
        public DBDecimal UnitCost {
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["UnitCost"]); }
            // Rounded to cost precision when written.
            set { myRow["UnitCost"] = myDecimalSetting.RoundToCostDBObject(value); }
        }

        /// <summary>
        /// Gets or sets the <B>SubTotal</B> value from the object.
        /// </summary>
        public DBDecimal SubTotal {
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["SubTotal"]); }
            // Rounded to currency precision when written; nothing here recalculates it from Qty
            // and UnitCost.
            set { myRow["SubTotal"] = myDecimalSetting.RoundToCurrencyDBObject(value); }
        }

        /// <summary>
        /// Gets or sets the <B>PrintOut</B> value from the object.
        /// </summary>
        public bool PrintOut {
            get { return CYDETOR.Data.Convert.TextToBoolean(myRow["PrintOut"]); }
            set { myRow["PrintOut"] = CYDETOR.Data.Convert.BooleanToText(value); }
        }

        /// <summary>
        /// Gets the <B>Serial No List</B> value from the object.
        /// </summary>
        public DBString SerialNoList {
            // Read-only; this type gives no way to set this column.
            get { return CYDETOR.Data.Convert.ToDBString(myRow["SerialNoList"]); }
        }
    }
}
