/*
 * Loads, through parameterized SQL, the data the AR payment import works against. It reads
 * existing payment headers and details that match the given document numbers. It also reads
 * reference tables for debtors, projects, departments, tax types, currencies and payment methods,
 * plus any listed ARInvoice and ARDN documents. Both methods override base-class hooks and fill
 * DataSets held in base fields, clearing them first so each call replaces the previous results.
 * Each loaded table gets a primary key so its rows can be looked up by code.
 */
using System;
using System.Collections.Generic;
using CYDETOR.TelroNex.Common;
using DevExpress.XtraEditors;
using System.Data;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.ARPayment
{
    /// <summary>
    /// Supplies the SQL-backed loading steps for the base import; wherever several document numbers
    /// or keys are matched, the queries below take them as one list-string parameter.
    /// </summary>
    public class ImportARPaymentSQL : ImportARPayment
    {
        const string LoadARPayment_Table = "SELECT * FROM ARPayment WHERE DocNo IN (SELECT * FROM LIST2(?))";
        /// <summary>
        /// The {0} slot follows BankChargeDeptNo with no separator, so the user-defined column text
        /// put there must bring its own leading separator or be empty.
        /// </summary>
        const string LoadARPaymentDetail_Table = "SELECT DocKey, DtlKey, PaymentMethod, ChequeNo, PaymentAmt, BankCharge, ToBankRate, " +
            "PaymentBy, FloatDay, WithholdingTax, IsRCHQ, RCHQDate, BankChargeTaxType, BankChargeTaxRefNo, BankChargeProjNo,BankChargeDeptNo{0} " +
            "FROM ARPaymentDtl WHERE DocKey IN (SELECT * FROM LIST2(?))";
        const string LoadDebtorTable = "SELECT AccNo As DebtorCode, CurrencyCode FROM Debtor";
        const string LoadProjectTable = "SELECT ProjNo FROM Project";
        const string LoadDepartmentTable = "SELECT DeptNo FROM Dept";
        const string LoadTaxTypeTable = "SELECT TaxType FROM TaxType";
        const string LoadCurrencyTable = "SELECT CurrencyCode FROM Currency";
        const string LoadARInvoiceTable = "SELECT DocNo FROM ARInvoice WHERE DocNo in (SELECT * FROM LIST2(?))";
        const string LoadARDebitNoteTable = "SELECT DocNo FROM ARDN WHERE DocNo in (SELECT * FROM LIST2(?))";
        const string LoadPaymentMethodTable = "SELECT * FROM paymentmethod";

        protected override void LoadARPaymentTable(string docNo)
        {
            // An empty document number list loads nothing and drops the rows of an earlier load.
            if (docNo.Length == 0)
            {
                if (myDBARPaymentDataSet != null)
                    myDBARPaymentDataSet.Clear();
                return;
            }

            if (myDBARPaymentDataSet == null)
                myDBARPaymentDataSet = new DataSet();
            // Clear drops the rows of an earlier call from every table while keeping the tables,
            // so old payments never mix with the new load.
            myDBARPaymentDataSet.Clear();
            myDBSetting.LoadDataSet(myDBARPaymentDataSet, ARPAYMENTTABLENAME, LoadARPayment_Table, false, new object[] { docNo });
            myDBARPaymentDataSet.Tables[ARPAYMENTTABLENAME].PrimaryKey = new DataColumn[] { myDBARPaymentDataSet.Tables[ARPAYMENTTABLENAME].Columns["DocKey"] };
            // Details are fetched by the DocKey values of the headers just loaded, not by document
            // number, so only details of matched headers come back.
            List<string> documentKeys = new List<string>();
            foreach (DataRow row in myDBARPaymentDataSet.Tables[ARPAYMENTTABLENAME].Rows)
                documentKeys.Add(row["DocKey"].ToString().Trim());

            String columnUdf = new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting).GetUDFSQLColumns("", "ARPaymentDTL");
            // Renames the returned UDF aliases; for example, ARPaymentDTLUDF_Remark becomes
            // UDF_Remark.
            columnUdf = columnUdf.Replace("ARPaymentDTLUDF_","UDF_");

            String sql = String.Format(LoadARPaymentDetail_Table, columnUdf);            

            myDBSetting.LoadDataSet(myDBARPaymentDataSet, ARPAYMENTDETAILTABLENAME, 
                sql,false, new object[] { CYDETOR.Misc.StringHelper.ToList2String(documentKeys.ToArray()) });
            // Keying by DtlKey lets DataRowCollection.Find locate a detail row; setting the key
            // fails if the loaded values repeat.
            myDBARPaymentDataSet.Tables[ARPAYMENTDETAILTABLENAME].PrimaryKey = new DataColumn[] { myDBARPaymentDataSet.Tables[ARPAYMENTDETAILTABLENAME].Columns["DtlKey"] };            
            myDBARPaymentDataSet.Tables[ARPAYMENTTABLENAME].DefaultView.Sort = "DocNo";
        }

        protected override void LoadFKTable(string riDocNo, string rdDocNo)
        {
            if (myFKDataSet == null)
                myFKDataSet = new DataSet();
            // The lookup tables are reloaded in full on every call; only the invoice and
            // debit-note lookups are narrowed to the listed document numbers.
            myFKDataSet.Clear();
            myDBSetting.LoadDataSet(myFKDataSet, DEBTORTABLENAME, LoadDebtorTable, false, new object[] { });
            myFKDataSet.Tables[DEBTORTABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[DEBTORTABLENAME].Columns["DebtorCode"] };
            myDBSetting.LoadDataSet(myFKDataSet, PROJECTTABLENAME, LoadProjectTable, false);
            myFKDataSet.Tables[PROJECTTABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[PROJECTTABLENAME].Columns["ProjNo"] };
            myDBSetting.LoadDataSet(myFKDataSet, DEPARTMENTTABLENAME, LoadDepartmentTable, false);
            myFKDataSet.Tables[DEPARTMENTTABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[DEPARTMENTTABLENAME].Columns["DeptNo"] };
            myDBSetting.LoadDataSet(myFKDataSet, TAXTYPETABLENAME, LoadTaxTypeTable, false);
            myFKDataSet.Tables[TAXTYPETABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[TAXTYPETABLENAME].Columns[TAXTYPETABLENAME] };
            myDBSetting.LoadDataSet(myFKDataSet, CURRENCYTABLENAME, LoadCurrencyTable, false);
            myFKDataSet.Tables[CURRENCYTABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[CURRENCYTABLENAME].Columns["CurrencyCode"] };
            // With an empty list the invoice query is skipped; a table created by an earlier call
            // stays, emptied by the Clear above.
            if (riDocNo.Length != 0)
            {
                myDBSetting.LoadDataSet(myFKDataSet, ARINVOICETABLENAME, LoadARInvoiceTable, false, new object[] { riDocNo });
                myFKDataSet.Tables[ARINVOICETABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[ARINVOICETABLENAME].Columns["DocNo"] };
            }
            if (rdDocNo.Length != 0)
            {
                myDBSetting.LoadDataSet(myFKDataSet, ARDEBITNOTETABLENAME, LoadARDebitNoteTable, false, new object[] { rdDocNo });
                myFKDataSet.Tables[ARDEBITNOTETABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[ARDEBITNOTETABLENAME].Columns["DocNo"] };
            }            
            myDBSetting.LoadDataSet(myFKDataSet, PAYMENTMETHODTABLENAME, LoadPaymentMethodTable, false);
            myFKDataSet.Tables[PAYMENTMETHODTABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[PAYMENTMETHODTABLENAME].Columns[PAYMENTMETHODTABLENAME] };
        }
    }
}
