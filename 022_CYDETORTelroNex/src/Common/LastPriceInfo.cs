/*
 * Wraps one IPHIST history row found by StockPriceSQL.GetLastPrice, whose query selects exactly
 * the eight columns read here, converting each column again on every read.
 */
namespace CYDETOR.TelroNex.Common
{
    using CYDETOR.Data;
    using System;
    using System.Data;
    using Convert = CYDETOR.Data.Convert;

    public class LastPriceInfo
    {
        private DataRow myRow;

        internal LastPriceInfo(DataRow r)
        {
            this.myRow = r;
        }

        /// <summary>
        /// DocDate is the first sort key GetLastPrice uses to choose this row, with DtlKey breaking
        /// ties.
        /// </summary>
        public DBDateTime DocDate
        {
            get
            {
                return Convert.ToDBDateTime(this.myRow["DocDate"]);
            }
        }

        /// <summary>
        /// DocKey and DtlKey convert to plain long with no null state, unlike the DB-typed
        /// properties, which can hold database null.
        /// </summary>
        public long DocKey
        {
            get
            {
                return Convert.ToInt64(this.myRow["DocKey"]);
            }
        }

        public long DtlKey
        {
            get
            {
                return Convert.ToInt64(this.myRow["DtlKey"]);
            }
        }

        public DBString DocNo
        {
            get
            {
                return Convert.ToDBString(this.myRow["DocNo"]);
            }
        }

        public DBString DocType
        {
            get
            {
                return Convert.ToDBString(this.myRow["DocType"]);
            }
        }

        /// <summary>
        /// The discount stored on the history line, returned as text without parsing.
        /// </summary>
        public DBString Discount
        {
            get
            {
                return Convert.ToDBString(this.myRow["Discount"]);
            }
        }

        public DBDecimal UnitPrice
        {
            get
            {
                return Convert.ToDBDecimal(this.myRow["UnitPrice"]);
            }
        }

        public DBDecimal Qty
        {
            get
            {
                return Convert.ToDBDecimal(this.myRow["Qty"]);
            }
        }
    }
}
