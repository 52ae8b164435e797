/*
 * Loads credit-note records and the lookup data the import checks against from the database,
 * through SQL queries passed to myDBSetting. LoadARCNTable fills myDBARCNDataSet with header rows
 * for the requested document numbers, then with the detail rows of the headers it found.
 * LoadFKTable fills myFKDataSet with the reference tables used to validate imported values. Both
 * methods reuse their DataSet across calls, clearing rows rather than replacing the set.
 */
using System;
using System.Collections.Generic;
using System.Data;

using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.UDF;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.ARCN
{
    public class ImportARCNSQL : ImportARCN
    {
        /// <summary>
        /// Each "?" parameter receives a single string, which the database's LIST2 function expands
        /// into the set of values for the IN clause.
        /// </summary>
        private const string LoadARCN_Table = "SELECT * FROM ARCN WHERE DocNo IN (SELECT * FROM LIST2(?))";
        /// <summary>
        /// The {0} slot sits directly after Amount, so the inserted UDF column text has to be empty
        /// or begin with its own separator for the SELECT to stay valid.
        /// </summary>
        private const string LoadARCNDetail_Table = "SELECT DocKey, DtlKey, AccNo, ToAccountRate, Description AS DetailDescription, ProjNo, DeptNo, TaxType, TaxExportCountry, TaxPermitNo, TaxableAmt, Tax, TaxAdjustment, Amount{0} FROM ARCNDtl WHERE DocKey IN (SELECT * FROM LIST2(?))";
        private const string LoadDebtorTable = "SELECT AccNo As DebtorCode, CurrencyCode FROM Debtor";
        private const string LoadJournalTypeARCNTable = "SELECT JournalType FROM Journal WHERE EntryType = 2 OR EntryType = 1";
        private const string LoadJournalTypeJournalEntryTable = "SELECT JournalType FROM Journal WHERE EntryType = 1";
        private const string LoadProjectTable = "SELECT ProjNo FROM Project";
        private const string LoadDepartmentTable = "SELECT DeptNo FROM Dept";
        private const string LoadCNTypeTable = "SELECT CNType FROM CNType";
        private const string LoadTaxTypeTable = "SELECT TaxType FROM TaxType";
        private const string LoadAccountTable = "SELECT AccNo FROM GLMast";
        private const string LoadCurrencyTable = "SELECT CurrencyCode, BankSellRate AS CurrencyRate FROM Currency";
        private const string LoadARInvoiceTable = "SELECT DocNo FROM ARInvoice WHERE DocNo IN (SELECT * FROM LIST2(?))";
        private const string LoadARDebitNoteTable = "SELECT DocNo FROM ARDN WHERE DocNo IN (SELECT * FROM LIST2(?))";

        protected override void LoadARCNTable(string docNo)
        {
            // An empty list returns before Clear, so rows from an earlier call stay in the
            // DataSet. A null docNo throws here.
            if (docNo.Length == 0)
            {
                return;
            }

            if (myDBARCNDataSet == null)
            {
                myDBARCNDataSet = new DataSet();
            }
            // Clear drops rows but keeps the tables and their keys, so the loads below refill the
            // same tables.
            myDBARCNDataSet.Clear();
            myDBSetting.LoadDataSet(myDBARCNDataSet, ARCREDITNOTETABLENAME, LoadARCN_Table, false, new object[] { docNo });
            // Keying on DocKey lets callers use Rows.Find on headers; it also makes a duplicate
            // DocKey fail the load.
            myDBARCNDataSet.Tables[ARCREDITNOTETABLENAME].PrimaryKey = new DataColumn[] { myDBARCNDataSet.Tables[ARCREDITNOTETABLENAME].Columns["DocKey"] };

            // Details are filtered by the DocKeys of the headers actually found, not by the
            // requested numbers, so unknown document numbers contribute no details.
            List<string> docKeyList = new List<string>();
            foreach (DataRow row in myDBARCNDataSet.Tables[ARCREDITNOTETABLENAME].Rows)
            {
                docKeyList.Add(row["DocKey"].ToString().Trim());
            }

            UDFUtil udfUtil = new UDFUtil(myDBSetting);
            string udfFiedlds = udfUtil.GetUDFSQLColumns("", "ARCNDTL");
            // The detail columns are renamed from the ARCNDTLUDF_ prefix to UDF_, so a column such
            // as ARCNDTLUDF_Remark appears as UDF_Remark.
            udfFiedlds = udfFiedlds.Replace("ARCNDTLUDF_", "UDF_");
            string sql = string.Format(LoadARCNDetail_Table, udfFiedlds);

            // The collected keys are turned back into one LIST2 parameter string, in the same form
            // the header query received.
            myDBSetting.LoadDataSet(myDBARCNDataSet, ARCREDITNOTEDETAILTABLENAME, sql, false, new object[] { StringHelper.ToList2String(docKeyList.ToArray()) });
            myDBARCNDataSet.Tables[ARCREDITNOTEDETAILTABLENAME].PrimaryKey = new DataColumn[] { myDBARCNDataSet.Tables[ARCREDITNOTEDETAILTABLENAME].Columns["DtlKey"] };
            myDBARCNDataSet.Tables[ARCREDITNOTETABLENAME].DefaultView.Sort = "DocNo";
        }

        protected override void LoadFKTable(string riDocNo, string rdDocNo)
        {
            if (myFKDataSet == null)
            {
                myFKDataSet = new DataSet();
            }
            myFKDataSet.Clear();

            // Each lookup table gets a primary key on its code column, so validation can test a
            // value with Rows.Find instead of scanning.
            myDBSetting.LoadDataSet(myFKDataSet, DEBTORTABLENAME, LoadDebtorTable, false);
            myFKDataSet.Tables[DEBTORTABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[DEBTORTABLENAME].Columns["DebtorCode"] };

            // The credit-note list takes EntryType 1 or 2, and the journal-entry list below takes
            // only EntryType 1, so the second is a subset of the first.
            myDBSetting.LoadDataSet(myFKDataSet, JOURNALTYPEARCNTABLENAME, LoadJournalTypeARCNTable, false);
            myFKDataSet.Tables[JOURNALTYPEARCNTABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[JOURNALTYPEARCNTABLENAME].Columns["JournalType"] };

            myDBSetting.LoadDataSet(myFKDataSet, JOURNALTYPEJOURNALENTRYTABLENAME, LoadJournalTypeJournalEntryTable, false);
            myFKDataSet.Tables[JOURNALTYPEJOURNALENTRYTABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[JOURNALTYPEJOURNALENTRYTABLENAME].Columns["JournalType"] };

            myDBSetting.LoadDataSet(myFKDataSet, PROJECTTABLENAME, LoadProjectTable, false);
            myFKDataSet.Tables[PROJECTTABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[PROJECTTABLENAME].Columns["ProjNo"] };

            myDBSetting.LoadDataSet(myFKDataSet, DEPARTMENTTABLENAME, LoadDepartmentTable, false);
            myFKDataSet.Tables[DEPARTMENTTABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[DEPARTMENTTABLENAME].Columns["DeptNo"] };

            myDBSetting.LoadDataSet(myFKDataSet, CNTYPETABLENAME, LoadCNTypeTable, false);
            myFKDataSet.Tables[CNTYPETABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[CNTYPETABLENAME].Columns[CNTYPETABLENAME] };

            myDBSetting.LoadDataSet(myFKDataSet, TAXTYPETABLENAME, LoadTaxTypeTable, false);
            myFKDataSet.Tables[TAXTYPETABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[TAXTYPETABLENAME].Columns[TAXTYPETABLENAME] };

            myDBSetting.LoadDataSet(myFKDataSet, ACCOUNTTABLENAME, LoadAccountTable, false);
            myFKDataSet.Tables[ACCOUNTTABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[ACCOUNTTABLENAME].Columns["AccNo"] };

            // BankSellRate is exposed as CurrencyRate, the column callers read for a currency's
            // default rate.
            myDBSetting.LoadDataSet(myFKDataSet, CURRENCYTABLENAME, LoadCurrencyTable, false);
            myFKDataSet.Tables[CURRENCYTABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[CURRENCYTABLENAME].Columns["CurrencyCode"] };

            // The invoice table loads only when invoice numbers are given. On a first call with an
            // empty list it is absent; on later calls, Clear leaves the earlier table present but
            // empty.
            if (riDocNo.Length != 0)
            {
                myDBSetting.LoadDataSet(myFKDataSet, ARINVOICETABLENAME, LoadARInvoiceTable, false, new object[] { riDocNo });
                myFKDataSet.Tables[ARINVOICETABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[ARINVOICETABLENAME].Columns["DocNo"] };
            }

            // The debit-note table follows the same rule: it loads only for a non-empty list, and
            // otherwise is either missing or an empty table left from a previous call.
            if (rdDocNo.Length != 0)
            {
                myDBSetting.LoadDataSet(myFKDataSet, ARDEBITNOTETABLENAME, LoadARDebitNoteTable, false, new object[] { rdDocNo });
                myFKDataSet.Tables[ARDEBITNOTETABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[ARDEBITNOTETABLENAME].Columns["DocNo"] };
            }
        }
    }
}
