/*
 * Wraps one detail row of a stock unit-of-measure conversion document and exposes its columns as
 * typed properties. Reads convert the raw cell into DBString, DBDecimal or int values. Writes put
 * database-ready objects back into the same DataRow, so each change lands directly in the
 * underlying table. The two quantity setters round through the decimal setting looked up for the
 * database at construction, so quantities are stored already rounded to the configured quantity
 * precision.
 */
using System;
using System.Data;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Stock;
using Convert = CYDETOR.Data.Convert;


namespace CYDETOR.TelroNex.Stock.StockUOMConversion
{
    public class StockUOMConversionDetail : BaseRecord
    {
        /// <summary>
        /// Quantity rounding rules for this database, fetched once per detail and used by the
        /// FromQty and ToQty setters.
        /// </summary>
        protected CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;

        internal StockUOMConversionDetail(DBSetting dbSetting, DataRow row): base(row)
		{
            // GetOrCreate is keyed by the DBSetting, so details of the same database share one
            // settings object.
            myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
		}

        public DataRow Row 
        { 
            get { return myRow; } 
            
        }

        /// <summary>
        /// Read-only here; the sequence value is read from the row and never written through this
        /// wrapper.
        /// </summary>
        public int Seq
        {
            get { return Convert.ToInt32(myRow["Seq"]); }
            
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

        public DBString Description
        {
            get { return Convert.ToDBString(myRow["Description"]); }
            set { myRow["Description"] = Convert.ToDBObject(value); }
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

        public DBString FromUOM
        {
            get { return Convert.ToDBString(myRow["FromUOM"]); }
            set { myRow["FromUOM"] = Convert.ToDBObject(value); }
        }

        public DBDecimal FromQty
        {
            get { return Convert.ToDBDecimal(myRow["FromQty"]); }
            // Rounds before storing, so reading FromQty back can return less precision than the
            // value that was assigned; ToQty below works the same way.
            set { myRow["FromQty"] = myDecimalSetting.RoundToQuantityDBObject(value); }
        }

        public DBString ToUOM
        {
            get { return Convert.ToDBString(myRow["ToUOM"]); }
            set { myRow["ToUOM"] = Convert.ToDBObject(value); }
        }

        public DBDecimal ToQty
        {
            get { return Convert.ToDBDecimal(myRow["ToQty"]); }
            set { myRow["ToQty"] = myDecimalSetting.RoundToQuantityDBObject(value); }
        }

    }

}
