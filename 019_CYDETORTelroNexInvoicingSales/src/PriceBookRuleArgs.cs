/*
 * Holds the codes, document date and quantity that describe a sales line for price book rules,
 * plus result fields: price, discount, rule number and matched rule rows. The result fields can
 * only be set from within this assembly and are exposed read-only.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.Invoicing.Sales
{
    public class PriceBookRuleArgs
    {
        public string DebtorCode;
        public string DebtorType;
        public string CurrencyCode;
        public string AreaCode;
        public string PriceCategory;
        public string SalesAgent;
        public string DisplayTerm;
        public string ItemType;
        public string ItemGroup;
        public string ItemCode;
        public string UOM;
        public string Location;
        public string ProjNo;
        public string DeptNo;
        /// <summary>
        /// Defaults to today's date unless the caller sets it.
        /// </summary>
        public DateTime DocDate = DateTime.Today;
        public decimal Qty;

        /// <summary>
        /// Being internal, these can be written only from this assembly; outside callers read them
        /// through the properties below.
        /// </summary>
        internal object myUnitPrice;
        internal object myDiscount;
        internal long myRuleNo;

        internal DataRow[] myAllMatchRuleRows;
        internal DataRow[] myHighestWeightRows;

        public object UnitPrice
        {
            get { return myUnitPrice; }
        }

        public object Discount
        {
            get { return myDiscount; }
        }

        public long RuleNo
        {
            get { return myRuleNo; }
        }

        public DataRow[] AllMatchRuleRows
        {
            get { return myAllMatchRuleRows; }
        }

        public DataRow[] HighestWeightRows
        {
            get { return myHighestWeightRows; }
        }
    }
}
