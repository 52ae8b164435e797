/*
 * Supplies the database side of the AR payment import by building empty table schemas, loading
 * stored payments for a batch of document numbers, and loading currency, invoice and debit-note
 * lookup rows. Each query takes its keys as one list string, which is passed as the single
 * parameter to LIST2. Payment detail rows are fetched after the headers, because the headers'
 * DocKey values form the list for the detail query. Results go into the datasets
 * myDBARPaymentDataSet and myFKDataSet.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.ARPayment
{
    class ImportARPaymentSQL : ImportARPayment
    {

        #region Local Variables
        private const string LoadARPayment_Table =
                "SELECT * " +
                "FROM ARPayment " +
                "WHERE DocNo IN (SELECT * FROM LIST2(?))";

        /// <summary>
        /// string.Format fills the {0} slot with the text returned by GetUDFColumn("ARPaymentDtl"),
        /// placing those extra columns ahead of DocKey.
        /// </summary>
        private const string LoadARPaymentDetail_Table =
                "SELECT {0} DocKey, DtlKey, PaymentMethod, ChequeNo, PaymentAmt, " +
                "       BankCharge, ToBankRate, PaymentBy, FloatDay, WithholdingTax, " +
                "       IsRCHQ, RCHQDate, " +
                "       BankChargeTaxType, BankChargeTaxRefNo, " +
                "       BankChargeProjNo,BankChargeDeptNo " +
                "FROM ARPaymentDtl " +
                "WHERE DocKey IN (SELECT * FROM LIST2(?))";

        private const string LoadARInvoiceTable =
                "SELECT DocNo, DebtorCode " +
                "FROM ARInvoice " +
                "WHERE DocNo in (SELECT * FROM LIST2(?))";

        private const string LoadARDebitNoteTable =
                "SELECT DocNo, DebtorCode " +
                "FROM ARDN " +
                "WHERE DocNo in (SELECT * FROM LIST2(?))";

        private const string LoadCurrencyTable =
                "SELECT CurrencyCode FROM Currency";
        #endregion
        protected override DataSet LoadTableScheme()
        {
            DataSet tableScheme = new System.Data.DataSet();

            myDBSetting.LoadSchema(tableScheme, ARPAYMENTTABLENAME, "SELECT * FROM ARPayment");
            myDBSetting.LoadSchema(tableScheme, ARPAYMENTDETAILTABLENAME, "SELECT * FROM ARPaymentDtl");
            // The knock-off schema comes from a join of ARPayment and ARPaymentKnockOff, so DocNo
            // appears under the alias KnockOffDocNo next to the knock-off type and amount.
            myDBSetting.LoadSchema(tableScheme, ARPAYMENTKNOCKOFFTABLENAME,
                                    "SELECT ARPaymentKnockOff.KnockOffDocType, ARPayment.DocNo AS KnockOffDocNo, ARPaymentKnockOff.Amount FROM ARPayment, ARPaymentKnockOff");

            return tableScheme;
        }

        protected override void LoadARPaymentTable(string docNo)
        {
            // An empty docNo list means no existing payments to match, so rows from the previous
            // batch are dropped.
            if (docNo.Length == 0)
            {
                if (myDBARPaymentDataSet != null)
                {
                    myDBARPaymentDataSet.Clear();
                }
                return;
            }
            if (myDBARPaymentDataSet == null)
            {
                myDBARPaymentDataSet = new DataSet();
            }
            // Clearing before loading keeps payments from a previous batch out of this batch's
            // matches.
            myDBARPaymentDataSet.Clear();
            myDBSetting.LoadDataSet(myDBARPaymentDataSet, ARPAYMENTTABLENAME, LoadARPayment_Table, true, new object[] { docNo });

            List<string> docKeyList = new List<string>();
            foreach (DataRow dr in myDBARPaymentDataSet.Tables[ARPAYMENTTABLENAME].Rows)
            {
                // Trimmed DocKey values are joined by StringHelper.ToList2String into the list
                // parameter for the detail query.
                docKeyList.Add(dr["DocKey"].ToString().Trim());
            }
            myDBSetting.LoadDataSet(myDBARPaymentDataSet, ARPAYMENTDETAILTABLENAME,
                string.Format(LoadARPaymentDetail_Table, GetUDFColumn("ARPaymentDtl")), true,
                new object[] { StringHelper.ToList2String(docKeyList.ToArray()) });

            // Sorting the default view by DocNo lets callers look up existing payments by document
            // number through the view.
            myDBARPaymentDataSet.Tables[ARPAYMENTTABLENAME].DefaultView.Sort = "DocNo";
        }

        protected override void LoadFKTable(string riDocNo, string rdDocNo)
        {
            // Currency codes load on every call, whatever the document lists hold, and the
            // CurrencyCode primary key allows Rows.Find lookups.
            myDBSetting.LoadDataSet(myFKDataSet, CURRENCYTABLENAME, LoadCurrencyTable, false, new object[0]);
            myFKDataSet.Tables[CURRENCYTABLENAME].PrimaryKey = new DataColumn[] {
                myFKDataSet.Tables[CURRENCYTABLENAME].Columns["CurrencyCode"]
            };
                
            // The invoice table loads only for a non-empty list, so with an empty list it is
            // neither queried nor rekeyed here.
            if (riDocNo.Length !=0 )
            {
                myDBSetting.LoadDataSet(myFKDataSet, ARINVOICETABLENAME, LoadARInvoiceTable, false, new object[] { riDocNo });
                // The composite key on DocNo and DebtorCode makes a lookup match only when the
                // document belongs to the same debtor.
                myFKDataSet.Tables[ARINVOICETABLENAME].PrimaryKey = new DataColumn[] { 
                    myFKDataSet.Tables[ARINVOICETABLENAME].Columns["DocNo"], 
                    myFKDataSet.Tables[ARINVOICETABLENAME].Columns["DebtorCode"] 
                };
            }
            // The debit-note table follows the same rule as invoices: it is loaded and keyed only
            // when rdDocNo is non-empty.
            if (rdDocNo.Length != 0)
            {
                myDBSetting.LoadDataSet(myFKDataSet, ARDEBITNOTETABLENAME, LoadARDebitNoteTable, false, new object[] { rdDocNo });
                myFKDataSet.Tables[ARDEBITNOTETABLENAME].PrimaryKey = new DataColumn[] { 
                    myFKDataSet.Tables[ARDEBITNOTETABLENAME].Columns["DocNo"], 
                    myFKDataSet.Tables[ARDEBITNOTETABLENAME].Columns["DebtorCode"] 
                };
            }
        }
    }
}
