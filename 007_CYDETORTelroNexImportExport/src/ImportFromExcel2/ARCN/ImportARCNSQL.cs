/*
 * Loads credit-note data from the database for the credit-note import, using SQL that filters by a
 * list of document numbers. LoadTableScheme builds a DataSet that holds only the table layouts.
 * LoadARCNTable fills myDBARCNDataSet with the headers and then their detail lines. LoadFKTable
 * fills myFKDataSet with journal types, currencies and referenced invoices or debit notes, and
 * keys each table for lookup.
 */
using System;
using System.Data;
using CYDETOR.TelroNex.Controller;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.ARCN
{
    class ImportARCNSQL : ImportARCN
    {
        #region SQL

        private const string LoadARCN_Table = "SELECT * FROM ARCN WHERE DocNo IN (SELECT * FROM LIST2(?))";
        /// <summary>
        /// The {0} slot is filled with the GetUDFColumn("ARCNDtl") result, ahead of DocKey. The
        /// detail description is renamed DetailDescription so it does not clash with the header's
        /// Description column.
        /// </summary>
        private const string LoadARCNDetail_Table = "SELECT {0} DocKey, DtlKey, AccNo, ToAccountRate, Description AS DetailDescription, ProjNo, DeptNo, TaxType, TaxExportCountry, TaxPermitNo, TaxableAmt, Tax, TaxAdjustment, Amount FROM ARCNDtl WHERE DocKey IN (SELECT * FROM LIST2(?))";

        private const string LoadARInvoiceTable = "SELECT DocNo, DebtorCode FROM ARInvoice WHERE DocNo IN (SELECT * FROM LIST2(?))";
        private const string LoadARDebitNoteTable = "SELECT DocNo, DebtorCode FROM ARDN WHERE DocNo IN (SELECT * FROM LIST2(?))";
        private const string LoadJournalTypeARCNTable = "SELECT JournalType FROM Journal WHERE EntryType = 2 OR EntryType = 1";
        private const string LoadCurrencyTable = "SELECT CurrencyCode, BankSellRate AS CurrencyRate FROM Currency";

        #endregion

        protected override DataSet LoadTableScheme()
        {
            DataSet result = new DataSet();

            myDBSetting.LoadSchema(result, ARCREDITNOTETABLENAME, "SELECT * FROM ARCN");
            myDBSetting.LoadSchema(result, ARCREDITNOTEDETAILTABLENAME, "SELECT *, Description AS DetailDescription FROM ARCNDtl");
            // ARCN and ARCNKnockOff are listed without a join condition, and ARCN.DocNo is aliased
            // as KnockOffDocNo.
            myDBSetting.LoadSchema(result, ARCNKNOCKOFFTABLENAME, "SELECT ARCNKnockOff.KnockOffDocType, ARCN.DocNo AS KnockOffDocNo, ARCNKnockOff.Amount FROM ARCN, ARCNKnockOff");

            return result;
        }

        /// <summary>
        /// An empty docNo returns before the DataSet is touched, so earlier rows stay in place. A
        /// null docNo throws on Length.
        /// </summary>
        protected override void LoadARCNTable(string docNo)
        {
            //Prepare
            if (docNo.Length == 0) return;

            //Create DataSet
            if (myDBARCNDataSet == null)
                myDBARCNDataSet = new DataSet();
            // Clear drops rows from every table but keeps the DataSet and its tables, so a repeat
            // call replaces rather than appends.
            myDBARCNDataSet.Clear();

            //Load ARCN table
            myDBSetting.LoadDataSet(myDBARCNDataSet, ARCREDITNOTETABLENAME, LoadARCN_Table, true, docNo);

            //Create DocKey List
            System.Collections.Generic.List<string> DocKeyList = new System.Collections.Generic.List<string>();
            // DocKeys are trimmed and collected so the detail query fetches only lines of the
            // headers just loaded.
            foreach (DataRow aDataRow in myDBARCNDataSet.Tables[ARCREDITNOTETABLENAME].Rows)
            {
                DocKeyList.Add(aDataRow["DocKey"].ToString().Trim());
            }
            myDBSetting.LoadDataSet(myDBARCNDataSet, ARCREDITNOTEDETAILTABLENAME, string.Format(LoadARCNDetail_Table, GetUDFColumn("ARCNDtl")), true, CYDETOR.Misc.StringHelper.ToList2String(DocKeyList.ToArray()));

            //Sort Table(s)
            myDBARCNDataSet.Tables[ARCREDITNOTETABLENAME].DefaultView.Sort = "DocNo";
        }

        protected override void LoadFKTable(string riDocNo, string rdDocNo)
        {
            //Load Journal table
            myDBSetting.LoadDataSet(myFKDataSet, JOURNALTYPEARCNTABLENAME, LoadJournalTypeARCNTable, false);
            // Setting a primary key lets rows be found with Rows.Find. It throws if the loaded
            // rows hold duplicate key values.
            myFKDataSet.Tables[JOURNALTYPEARCNTABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[JOURNALTYPEARCNTABLENAME].Columns[JOURNALTYPETABLENAME] };

            //Load Currency table
            myDBSetting.LoadDataSet(myFKDataSet, CURRENCYTABLENAME, LoadCurrencyTable, false);
            myFKDataSet.Tables[CURRENCYTABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[CURRENCYTABLENAME].Columns["CurrencyCode"] };
            //Load Invoice table
            if (riDocNo.Length != 0)
            {
                myDBSetting.LoadDataSet(myFKDataSet, ARINVOICETABLENAME, LoadARInvoiceTable, false, riDocNo);
                // The key joins DocNo and DebtorCode, so a lookup needs both values to match.
                myFKDataSet.Tables[ARINVOICETABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[ARINVOICETABLENAME].Columns["DocNo"], myFKDataSet.Tables[ARINVOICETABLENAME].Columns["DebtorCode"] };
            }
            //Load Debit Note table 
            if (rdDocNo.Length != 0)
            {
                myDBSetting.LoadDataSet(myFKDataSet, ARDEBITNOTETABLENAME, LoadARDebitNoteTable, false, rdDocNo);
                myFKDataSet.Tables[ARDEBITNOTETABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[ARDEBITNOTETABLENAME].Columns["DocNo"], myFKDataSet.Tables[ARDEBITNOTETABLENAME].Columns["DebtorCode"] };
            }
        }
    }
}
