/*
 * Reads AP credit note data from the database for an Excel import. It builds an empty schema for
 * the header, detail and knock-off tables. It also loads the existing credit notes whose document
 * numbers are given, plus their detail rows, and lookup tables for journal types, currencies, AP
 * invoices and debit notes. LoadAPCNTable must read headers before details, because details are
 * fetched by the DocKeys found in the loaded headers.
 */
using System;
using System.Collections.Generic;
using CYDETOR.Data;
using CYDETOR.TelroNex.Stock;
using System.Data;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.APCN
{
    class ImportAPCNSQL : ImportAPCN
    {
        /// <summary>
        /// The single ? parameter takes one string of document numbers that LIST2 expands, so one
        /// query matches many documents.
        /// </summary>
        private const string LoadAPCN_Table = "SELECT * FROM APCN WHERE DocNo IN (SELECT * FROM LIST2(?))";
        /// <summary>
        /// {0} receives the GetUDFColumn text ahead of DocKey, so that text must be empty or end
        /// with a separator for the select list to stay valid.
        /// </summary>
        private const string LoadAPCNDetail_Table = "SELECT {0} DocKey, DtlKey, AccNo, ToAccountRate, Description AS DetailDescription, ProjNo, DeptNo, TaxType, TaxPermitNo, TaxableAmt, Tax, TaxAdjustment, Amount FROM APCNDtl WHERE DocKey IN (SELECT * FROM LIST2(?))";
        private const string LoadCurrencyTable = "SELECT CurrencyCode, BankSellRate AS CurrencyRate FROM Currency";
        private const string LoadJournalTypeAPCNTable = "SELECT JournalType FROM Journal WHERE EntryType = 3 OR EntryType = 1";
        private const string LoadAPInvoiceTable = "SELECT DocNo, CreditorCode FROM APInvoice WHERE DocNo IN (SELECT * FROM LIST2(?))";
        private const string LoadAPDebitNoteTable = "SELECT DocNo, CreditorCode FROM APDN WHERE DocNo IN (SELECT * FROM LIST2(?))";

        protected override DataSet LoadTableScheme()
        {
            DataSet dataSet = new DataSet();
            myDBSetting.LoadSchema(dataSet, APCREDITNOTETABLENAME, "SELECT * FROM APCN");
            myDBSetting.LoadSchema(dataSet, APCREDITNOTEDETAILTABLENAME, "SELECT *, Description AS DetailDescription FROM APCNDtl");
            // The knock-off schema mixes columns of two tables and exposes APCN.DocNo as
            // KnockOffDocNo.
            myDBSetting.LoadSchema(dataSet, APCNKNOCKOFFTABLENAME, "SELECT APCNKnockOff.KnockOffDocType, APCN.DocNo AS KnockOffDocNo, APCNKnockOff.Amount FROM APCN, APCNKnockOff");
            return dataSet;
        }

        protected override void LoadAPCNTable(string docNo)
        {
            // An empty list returns at once and leaves any dataset from an earlier call as it was.
            if (docNo.Length == 0) return;
            // Rows from a previous call are cleared so results of two imports never mix.
            if (myDBAPCNDataSet == null) 
                myDBAPCNDataSet = new DataSet();
            else
                myDBAPCNDataSet.Clear();
            myDBSetting.LoadDataSet(myDBAPCNDataSet, APCREDITNOTETABLENAME, LoadAPCN_Table, true, docNo);

            // Details link to headers by DocKey, not DocNo, so keys are gathered from the loaded
            // headers; with no matching headers the list stays empty.
            List<string> docKeys = new List<string>();
            foreach (DataRow datarow in myDBAPCNDataSet.Tables[APCREDITNOTETABLENAME].Rows)
            {
                docKeys.Add(datarow["DocKey"].ToString().Trim());
            }

            myDBSetting.LoadDataSet(myDBAPCNDataSet, APCREDITNOTEDETAILTABLENAME, string.Format(LoadAPCNDetail_Table, GetUDFColumn("APCNDtl")), true, 
                CYDETOR.Misc.StringHelper.ToList2String(docKeys.ToArray()));            
            // Sorting the default view by DocNo lets it be searched by document number.
            myDBAPCNDataSet.Tables[APCREDITNOTETABLENAME].DefaultView.Sort = "DocNo";
        }

        protected override void LoadFKTable(string pbDocNo, string pdDocNo)
        {
            // Journal types and currencies load on every call, while invoices and debit notes load
            // only when numbers are supplied.
            myDBSetting.LoadDataSet(myFKDataSet, JOURNALTYPEAPCNTABLENAME, LoadJournalTypeAPCNTable, false);
            myFKDataSet.Tables[JOURNALTYPEAPCNTABLENAME].PrimaryKey = new DataColumn[1] {myFKDataSet.Tables[JOURNALTYPEAPCNTABLENAME].Columns[JOURNALTYPETABLENAME]};
            myDBSetting.LoadDataSet(myFKDataSet, CURRENCYTABLENAME, LoadCurrencyTable, false);
            myFKDataSet.Tables[CURRENCYTABLENAME].PrimaryKey = new DataColumn[1] { myFKDataSet.Tables[CURRENCYTABLENAME].Columns["CurrencyCode"]};
            if (pbDocNo.Length != 0)
            {
                myDBSetting.LoadDataSet(myFKDataSet, APINVOICETABLENAME, LoadAPInvoiceTable, false, pbDocNo);
                // The key pairs DocNo with CreditorCode, so a lookup needs both values.
                myFKDataSet.Tables[APINVOICETABLENAME].PrimaryKey = new DataColumn[2] { myFKDataSet.Tables[APINVOICETABLENAME].Columns["DocNo"], myFKDataSet.Tables[APINVOICETABLENAME].Columns["CreditorCode"] };
            }
            if (pdDocNo.Length != 0)
            {
                myDBSetting.LoadDataSet(myFKDataSet, APDEBITNOTETABLENAME, LoadAPDebitNoteTable, false, pdDocNo);
                myFKDataSet.Tables[APDEBITNOTETABLENAME].PrimaryKey = new DataColumn[2] { myFKDataSet.Tables[APDEBITNOTETABLENAME].Columns["DocNo"], myFKDataSet.Tables[APDEBITNOTETABLENAME].Columns["CreditorCode"] };
            }
        }
    }
}
