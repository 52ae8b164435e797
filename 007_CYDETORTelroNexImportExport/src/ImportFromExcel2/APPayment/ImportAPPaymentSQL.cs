/*
 * Loads the database data needed to import AP payments: table schemas, any existing payments with
 * their detail rows, and lookup tables for currency, AP invoices and AP debit notes. The header
 * load and the detail load share one dataset, and the detail query is keyed by the DocKey values
 * read from the header rows, so headers must load first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using DevExpress.Data;
using CYDETOR.Data;
using CYDETOR.Application;
using System.Windows.Forms;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.APPayment {
    class ImportAPPaymentSQL : ImportAPPayment {
        const string LoadAPPayment_Table = "SELECT * FROM APPayment WHERE DocNo IN (SELECT * FROM LIST2(?))";
        /// <summary>
        /// {0} is replaced by the user-defined column text, which ends in a comma and is placed
        /// before DocKey.
        /// </summary>
        const string LoadAPPaymentDetail_Table = "SELECT {0} DocKey, DtlKey, PaymentMethod, ChequeNo, PaymentAmt, BankCharge, ToBankRate, PaymentBy, FloatDay, IsRCHQ, RCHQDate, BankChargeTaxType, BankChargeTaxRefNo, BankChargeProjNo,BankChargeDeptNo FROM APPaymentDtl WHERE DocKey IN (SELECT * FROM LIST2(?))";

        const string LoadAPInvoiceTable = "SELECT DocNo, CreditorCode FROM APInvoice WHERE DocNo IN (SELECT * FROM LIST2(?))";
        const string LoadAPDebitNoteTable = "SELECT DocNo, CreditorCode FROM APDN WHERE DocNo IN (SELECT * FROM LIST2(?))";

        const string LoadCurrencyTable = "SELECT CurrencyCode FROM Currency";

        #region RefreshData
        protected override DataSet LoadTableScheme() {
            DataSet aDataSet = new DataSet();
            myDBSetting.LoadSchema(aDataSet, APPAYMENTTABLENAME, "SELECT * FROM APPayment");
            myDBSetting.LoadSchema(aDataSet, APPAYMENTDETAILTABLENAME, "SELECT * FROM APPaymentDtl");
            // Only the column layout is loaded here, so the unfiltered two-table FROM just
            // supplies KnockOffDocType, Amount and APPayment.DocNo renamed to KnockOffDocNo.
            myDBSetting.LoadSchema(aDataSet, APPAYMENTKNOCKOFFTABLENAME, "SELECT APPaymentKnockOff.KnockOffDocType, APPayment.DocNo AS KnockOffDocNo, APPaymentKnockOff.Amount FROM APPayment, APPaymentKnockOff");
            return aDataSet;
        }

        protected override void LoadAPPaymentTable(string docNo) {
            // An empty docNo loads nothing and leaves myDBAPPaymentDataSet unchanged, which may
            // still be null.
            if (docNo.Length == 0)
                return;
            // Created once and reused, so later calls load into the same dataset.
            if (myDBAPPaymentDataSet == null)
                myDBAPPaymentDataSet = new DataSet();
            myDBSetting.LoadDataSet(myDBAPPaymentDataSet, APPAYMENTTABLENAME, LoadAPPayment_Table, true, docNo);
            // Trimmed DocKeys of every loaded header become the list for the detail query; with no
            // headers found the list is empty.
            List<string> paymentKeys = new List<string>();
            foreach (DataRow aRow in myDBAPPaymentDataSet.Tables[APPAYMENTTABLENAME].Rows) {
                paymentKeys.Add(aRow["DocKey"].ToString().Trim());
            }
            myDBSetting.LoadDataSet(myDBAPPaymentDataSet, APPAYMENTDETAILTABLENAME, string.Format(LoadAPPaymentDetail_Table, GetUDFColumn("APPaymentDtl")), true, StringHelper.ToList2String(paymentKeys.ToArray()));            
            // Orders the header view by DocNo.
            myDBAPPaymentDataSet.Tables[APPAYMENTTABLENAME].DefaultView.Sort = "DocNo";
        }

        protected override void LoadFKTable(string pbDocNo, string pdDocNo) {
            myDBSetting.LoadDataSet(myFKDataSet, CURRENCYTABLENAME, LoadCurrencyTable, false);
            // A CurrencyCode primary key enables keyed row lookups; duplicate codes would throw
            // here.
            myFKDataSet.Tables[CURRENCYTABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[CURRENCYTABLENAME].Columns["CurrencyCode"] };
            // Invoice and debit note tables are loaded only for non-empty lists, so they may be
            // absent from myFKDataSet.
            if (pbDocNo.Length != 0) {
                myDBSetting.LoadDataSet(myFKDataSet, APINVOICETABLENAME, LoadAPInvoiceTable, false, pbDocNo);
                // The key pairs DocNo with CreditorCode, so a lookup matches a document only
                // together with its creditor.
                myFKDataSet.Tables[APINVOICETABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[APINVOICETABLENAME].Columns["DocNo"], myFKDataSet.Tables[APINVOICETABLENAME].Columns["CreditorCode"] };
            }
            if (pdDocNo.Length != 0) {
                myDBSetting.LoadDataSet(myFKDataSet, APDEBITNOTETABLENAME, LoadAPDebitNoteTable, false, pdDocNo);
                myFKDataSet.Tables[APDEBITNOTETABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[APDEBITNOTETABLENAME].Columns["DocNo"], myFKDataSet.Tables[APDEBITNOTETABLENAME].Columns["CreditorCode"] };
            }
        }
        #endregion
    }
}
