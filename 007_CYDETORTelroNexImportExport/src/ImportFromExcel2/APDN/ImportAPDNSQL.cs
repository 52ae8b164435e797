/*
 * Loads existing AP debit notes and lookup data from a SQL database for the Excel import.
 * LoadAPDNTable first fills the header table by document number, then collects the DocKeys of the
 * rows it found and uses them to fetch the matching detail lines into the same shared dataset.
 * LoadFKTable keys the journal-type and currency tables so rows can be looked up by key.
 */
using System;
using System.Collections.Generic;
using System.Data;
namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.APDN
{
    internal class ImportAPDNSQL : ImportAPDN
    {
        /// <summary>
        /// The whole set of document numbers goes in as one bound parameter, and LIST2 turns it
        /// into the rows that DocNo is matched against.
        /// </summary>
        private const string LoadAPDN_Table = "SELECT * FROM APDN WHERE DocNo IN (SELECT * FROM LIST2(?))";
        /// <summary>
        /// GetUDFColumn output is spliced in ahead of DocKey, so a non-empty value must end with a
        /// separator.
        /// </summary>
        private const string LoadAPDNDetail_Table = "SELECT {0} DocKey, DtlKey, AccNo, ToAccountRate, Description AS DetailDescription, ProjNo, DeptNo, TaxType, TaxPermitNo, TaxableAmt, Tax, TaxAdjustment, Amount FROM APDNDtl WHERE DocKey IN (SELECT * FROM LIST2(?))";

        private const string LoadJournalTypeAPDNTable = "SELECT JournalType FROM Journal WHERE EntryType = 3";
        private const string LoadCurrencyTable = "SELECT CurrencyCode, BankBuyRate AS CurrencyRate FROM Currency";

        /// <summary>
        /// Loading SQL driver version of table schama.
        /// </summary>
        /// <returns>Table schema data set.</returns>
        protected override DataSet LoadTableScheme()
        {
            DataSet result = new DataSet();
            myDBSetting.LoadSchema(result, APDEBITNOTETABLENAME, "SELECT * FROM APDN");
            // Aliasing Description as DetailDescription gives the schema the same column name the
            // detail query returns.
            myDBSetting.LoadSchema(result, APDEBITNOTEDETAILTABLENAME, "SELECT *, Description AS DetailDescription FROM APDNDtl");


            return result;
        }

        /// <summary>
        /// SQL driver version of loading AP debit note table from database.
        /// </summary>
        /// <param name="docNo">The document no[s] of the debit notes.</param>
        protected override void LoadAPDNTable(string docNo)
        {            
            // An empty docNo returns before clearing, so rows from the previous load stay in
            // place.
            if (docNo.Length == 0) return;            
            if (myDBAPDNDataSet == null) myDBAPDNDataSet = new DataSet();            
            myDBAPDNDataSet.Clear();
            myDBSetting.LoadDataSet(myDBAPDNDataSet, APDEBITNOTETABLENAME, LoadAPDN_Table, true, docNo);

            // Details are fetched by header DocKey rather than DocNo; for example, two headers
            // found give two keys, joined by ToList2String.
            List<string> docKeyList = new List<string>();
            foreach (DataRow row in myDBAPDNDataSet.Tables[APDEBITNOTETABLENAME].Rows)
                docKeyList.Add(row["DocKey"].ToString().Trim());

            myDBSetting.LoadDataSet(myDBAPDNDataSet, APDEBITNOTEDETAILTABLENAME, string.Format(LoadAPDNDetail_Table, GetUDFColumn("APDNDtl")), true, Misc.StringHelper.ToList2String(docKeyList.ToArray()));
            
            myDBAPDNDataSet.Tables[APDEBITNOTETABLENAME].DefaultView.Sort = "DocNo";
        }

        /// <summary>
        /// Creates additional foreign key table and its data.
        /// </summary>
        protected override void LoadFKTable()
        {
            //Journal -> JournalType
            myDBSetting.LoadDataSet(myFKDataSet, JOURNALTYPEAPDNTABLENAME, LoadJournalTypeAPDNTable,false);            
            // Keying on this column allows Rows.Find lookups by journal type.
            myFKDataSet.Tables[JOURNALTYPEAPDNTABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[JOURNALTYPEAPDNTABLENAME].Columns[JOURNALTYPETABLENAME] };

            //Currency
            myDBSetting.LoadDataSet(myFKDataSet, CURRENCYTABLENAME, LoadCurrencyTable, false);
            // Setting the key throws if the Currency table holds duplicate codes.
            myFKDataSet.Tables[CURRENCYTABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[CURRENCYTABLENAME].Columns["CurrencyCode"] };
        }
    }
}
