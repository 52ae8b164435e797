/*
 * Holds values gathered for one row: lists of location, batch, project, department and source
 * document numbers, nullable money, tax and quantity totals, and a builder for serial numbers. The
 * constructor gives every list and the builder an empty instance and sets every total to null, so
 * a null total means nothing has been set rather than zero.
 */
using System.Collections.Generic;
using System.Text;

namespace CYDETOR.TelroNex.Invoicing {
    public class RowRecord {
        public List<string> Location;
        public List<string> BatchNo;
        public List<string> ProjNo;
        public List<string> DeptNo;
        public List<string> FromDocNo;
        public decimal? SubTotal;
        public decimal? LocalSubTotal;
        public decimal? SubTotalExTax;
        public decimal? SubTotalWithTax;
        public decimal? LocalSubTotalExTax;
        public decimal? Tax;
        public decimal? LocalTax;
        public decimal? TaxCurrencyTax;
        public decimal? TaxableAmt;
        public decimal? LocalTaxableAmt;
        public decimal? TaxCurrencyTaxableAmt;
        public decimal? Qty;
        /// <summary>
        /// Starts empty, not null, so text can be appended right away.
        /// </summary>
        public StringBuilder SerialNoList;

        public RowRecord() {
            Location = new List<string>();
            BatchNo = new List<string>();
            ProjNo = new List<string>();
            DeptNo = new List<string>();
            FromDocNo = new List<string>();
            SubTotal = null;
            LocalSubTotal = null;
            SubTotalExTax = null;
            SubTotalWithTax = null;
            LocalSubTotalExTax = null;
            Tax = null;
            LocalTax = null;
            TaxCurrencyTax = null;
            TaxableAmt = null;
            LocalTaxableAmt = null;
            TaxCurrencyTaxableAmt = null;
            Qty = null;
            SerialNoList = new StringBuilder();
        }
    }
}
