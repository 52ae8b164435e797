/*
 * Loads accounts-payable payment data from the database into in-memory DataSets for the Excel
 * import. LoadAPPaymentTable first fetches payment headers by document number, then uses their
 * DocKey values to fetch the matching detail lines, user-defined columns included. LoadFKTable
 * fills a second DataSet with lookup tables (creditors, projects, departments, tax types,
 * currencies, payment methods, and optionally invoices and debit notes). Every loaded table gets a
 * primary key so rows can be found by key later.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.APPayment {
    public class ImportAPPaymentSQL : ImportAPPayment {
        #region LoadData
        private const string LoadAPPayment_Table = "SELECT * FROM APPayment WHERE DocNo IN (SELECT * FROM LIST2(?))";
        private const string LoadAPPaymentDetail_Table = "SELECT DocKey, DtlKey, PaymentMethod, ChequeNo, PaymentAmt, BankCharge, ToBankRate, PaymentBy, FloatDay, IsRCHQ, RCHQDate, BankChargeTaxType, BankChargeTaxRefNo, BankChargeProjNo,BankChargeDeptNo{0} FROM APPaymentDtl WHERE DocKey IN (SELECT * FROM LIST2(?))";
        private const string LoadCreditorTable = "SELECT AccNo As CreditorCode, CurrencyCode FROM Creditor";
        private const string LoadProjectTable = "SELECT ProjNo FROM Project";
        private const string LoadDepartmentTable = "SELECT DeptNo FROM Dept";
        private const string LoadTaxTypeTable = "SELECT TaxType FROM TaxType";
        private const string LoadCurrencyTable = "SELECT CurrencyCode FROM Currency";
        private const string LoadAPInvoiceTable = "SELECT DocNo, CreditorCode FROM APInvoice WHERE DocNo IN (SELECT * FROM LIST2(?))";
        private const string LoadAPDebitNoteTable = "SELECT DocNo, CreditorCode FROM APDN WHERE DocNo IN (SELECT * FROM LIST2(?))";
        private const string LoadPaymentMethodTable = "SELECT * FROM paymentmethod";

        /// <summary>
        /// docNo goes straight into LIST2(?), so it is expected in the same list form that
        /// ToList2String builds for the detail query below.
        /// </summary>
        protected override void LoadAPPaymentTable(string docNo) {
            // With no document numbers the method returns at once and leaves the payment DataSet
            // exactly as it was.
            if (docNo.Length == 0) {
                return;
            }
            if (myDBAPPaymentDataSet == null) {
                myDBAPPaymentDataSet = new System.Data.DataSet();
            }
            this.myDBSetting.LoadDataSet(myDBAPPaymentDataSet, APPAYMENTTABLENAME, LoadAPPayment_Table, false, docNo);
            // Keying the header table on DocKey allows header rows to be found by DocKey.
            myDBAPPaymentDataSet.Tables[APPAYMENTTABLENAME].PrimaryKey = new System.Data.DataColumn[] { myDBAPPaymentDataSet.Tables[APPAYMENTTABLENAME].Columns["DocKey"] };
            // These are the keys of the headers just loaded; only details belonging to them are
            // fetched.
            List<string> docKeys = new List<string>();
            foreach (System.Data.DataRow theRow in myDBAPPaymentDataSet.Tables[APPAYMENTTABLENAME].Rows) {
                docKeys.Add(theRow["DocKey"].ToString().Trim());
            }
            string theUDFColumns;
            theUDFColumns = (new TelroNex.UDF.UDFUtil(this.myDBSetting)).GetUDFSQLColumns("", "APPaymentDTL");
            // Renames the UDF column prefix, so a column returned as APPaymentDTLUDF_X is selected
            // under the name UDF_X.
            theUDFColumns = theUDFColumns.Replace("APPaymentDTLUDF_", "UDF_");
            string theSQL;
            // {0} sits right after BankChargeDeptNo with no comma, so the UDF column string must
            // be empty or start with its own separating comma.
            theSQL = string.Format(LoadAPPaymentDetail_Table, theUDFColumns);
            this.myDBSetting.LoadDataSet(myDBAPPaymentDataSet, APPAYMENTDETAILTABLENAME, theSQL, false, CYDETOR.Misc.StringHelper.ToList2String(docKeys.ToArray()));
            myDBAPPaymentDataSet.Tables[APPAYMENTDETAILTABLENAME].PrimaryKey = new System.Data.DataColumn[] { myDBAPPaymentDataSet.Tables[APPAYMENTDETAILTABLENAME].Columns["DtlKey"] };
            // Sorting the header view by DocNo lets it be searched by document number.
            myDBAPPaymentDataSet.Tables[APPAYMENTTABLENAME].DefaultView.Sort = "DocNo";
        }

        /// <summary>
        /// pbDocNo and pdDocNo are list strings of invoice and debit-note numbers; an empty string
        /// skips that table.
        /// </summary>
        protected override void LoadFKTable(string pbDocNo, string pdDocNo) {
            if (myFKDataSet == null) {
                myFKDataSet = new System.Data.DataSet();
            }
            // Clear removes rows from every table already in the set, so a repeated call does not
            // add to old rows. A table that is skipped below stays empty.
            myFKDataSet.Clear();
            this.myDBSetting.LoadDataSet(myFKDataSet, CREDITORTABLENAME, LoadCreditorTable, false, new object[0]);
            myFKDataSet.Tables[CREDITORTABLENAME].PrimaryKey = new System.Data.DataColumn[] { myFKDataSet.Tables[CREDITORTABLENAME].Columns["CreditorCode"] };
            this.myDBSetting.LoadDataSet(myFKDataSet, PROJECTTABLENAME, LoadProjectTable, false, new object[0]);
            myFKDataSet.Tables[PROJECTTABLENAME].PrimaryKey = new System.Data.DataColumn[] { myFKDataSet.Tables[PROJECTTABLENAME].Columns["ProjNo"] };
            this.myDBSetting.LoadDataSet(myFKDataSet, DEPARTMENTTABLENAME, LoadDepartmentTable, false, new object[0]);
            myFKDataSet.Tables[DEPARTMENTTABLENAME].PrimaryKey = new System.Data.DataColumn[] { myFKDataSet.Tables[DEPARTMENTTABLENAME].Columns["DeptNo"] };
            this.myDBSetting.LoadDataSet(myFKDataSet, TAXTYPETABLENAME, LoadTaxTypeTable, false, new object[0]);
            myFKDataSet.Tables[TAXTYPETABLENAME].PrimaryKey = new System.Data.DataColumn[] { myFKDataSet.Tables[TAXTYPETABLENAME].Columns[TAXTYPETABLENAME] };
            this.myDBSetting.LoadDataSet(myFKDataSet, CURRENCYTABLENAME, LoadCurrencyTable, false, new object[0]);
            myFKDataSet.Tables[CURRENCYTABLENAME].PrimaryKey = new System.Data.DataColumn[] { myFKDataSet.Tables[CURRENCYTABLENAME].Columns["CurrencyCode"] };
            if (pbDocNo.Length != 0) {
                this.myDBSetting.LoadDataSet(myFKDataSet, APINVOICETABLENAME, LoadAPInvoiceTable, false, pbDocNo);
                // The composite key means a lookup matches only when both the document number and
                // its creditor agree.
                myFKDataSet.Tables[APINVOICETABLENAME].PrimaryKey = new System.Data.DataColumn[] { myFKDataSet.Tables[APINVOICETABLENAME].Columns["DocNo"], myFKDataSet.Tables[APINVOICETABLENAME].Columns["CreditorCode"] };
            }
            if (pdDocNo.Length != 0) {
                this.myDBSetting.LoadDataSet(myFKDataSet, APDEBITNOTETABLENAME, LoadAPDebitNoteTable, false, pdDocNo);
                myFKDataSet.Tables[APDEBITNOTETABLENAME].PrimaryKey = new System.Data.DataColumn[] { myFKDataSet.Tables[APDEBITNOTETABLENAME].Columns["DocNo"], myFKDataSet.Tables[APDEBITNOTETABLENAME].Columns["CreditorCode"] };
            }
            // Payment methods are loaded in full, like the other lookup tables, whatever the
            // document numbers.
            this.myDBSetting.LoadDataSet(myFKDataSet, PAYMENTMETHODTABLENAME, LoadPaymentMethodTable, false, new object[0]);
            myFKDataSet.Tables[PAYMENTMETHODTABLENAME].PrimaryKey = new System.Data.DataColumn[] { myFKDataSet.Tables[PAYMENTMETHODTABLENAME].Columns[PAYMENTMETHODTABLENAME] };
        }
        #endregion

    }
}
