/*
 * Provides the SQL loaders for the journal entry import. It builds empty JE and JEDtl table
 * schemas, fetches existing journal entries and their detail lines for given document numbers, and
 * loads currency rates and postable accounts as lookup tables. Details are chosen by the DocKey
 * values read from the loaded header rows, so headers must be loaded first.
 */
namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.JournalEntry
{
    using CYDETOR.Data;
    using CYDETOR.Misc;
    using System;
    using System.Collections.Generic;
    using System.Data;

    internal class ImportJournalEntrySQL : ImportJournalEntry
    {
        private const string LoadJournalEntry_Table = "SELECT * FROM JE WHERE DocNo IN (SELECT * FROM LIST2(?))";
        private const string LoadJournalEntryDetail_Table = "SELECT *, Description AS DetailDescription FROM JEDtl WHERE DocKey IN (SELECT * FROM LIST2(?))";
        private const string LoadCurrencyTable = "SELECT CurrencyCode, BankSellRate AS CurrencyRate FROM Currency";
        /// <summary>
        /// Keeps only leaf accounts, meaning those never used as a ParentAccNo, whose special type
        /// is null, empty or one of the listed codes.
        /// </summary>
        private const string LoadAccountTable = "SELECT AccNo FROM GLMast WHERE AccNo NOT IN (SELECT DISTINCT ParentAccNo FROM GLMast WHERE ParentAccNo IS NOT NULL) AND ((SpecialAccType IS NULL) OR (SpecialAccType IN ('', 'SFA', 'SAD', 'SBK', 'SCH', 'SDP', 'SOP', 'SRE'))) ORDER BY AccNo";

        protected override DataSet LoadTableScheme()
        {
            DataSet ds = new DataSet();
            myDBSetting.LoadSchema(ds, JOURNALENTRYTABLENAME, "SELECT * FROM JE");
            myDBSetting.LoadSchema(ds, JOURNALENTRYDETAILTABLENAME, "SELECT * FROM JEDtl");
            return ds;
        }

        protected override void LoadJournalEntryTable(string docNo)
        {
            // With no document numbers there is nothing to look up, so the dataset is left as it
            // was.
            if (docNo.Length == 0)
                return;

            if (myDBJournalEntryDataSet == null)
                myDBJournalEntryDataSet = new DataSet();

            // Clearing drops rows from an earlier call, so lookups see only the current batch.
            myDBJournalEntryDataSet.Clear();
            myDBSetting.LoadDataSet(myDBJournalEntryDataSet, JOURNALENTRYTABLENAME, LoadJournalEntry_Table, true, docNo);
            List<string> docs = new List<string>();
            foreach (DataRow row in myDBJournalEntryDataSet.Tables[JOURNALENTRYTABLENAME].Rows)
            {
                docs.Add(row["DocKey"].ToString().Trim());
            }
            // The collected DocKey values are joined into the list string that LIST2 takes.
            myDBSetting.LoadDataSet(myDBJournalEntryDataSet, JOURNALENTRYDETAILTABLENAME, LoadJournalEntryDetail_Table, true, StringHelper.ToList2String(docs.ToArray()));
            // Sorting the view by DocNo lets it be searched by document number.
            myDBJournalEntryDataSet.Tables[JOURNALENTRYTABLENAME].DefaultView.Sort = "DocNo";
        }

        protected override void LoadFKTable()
        {
            myDBSetting.LoadDataSet(myFKDataSet, CURRENCYTABLENAME, LoadCurrencyTable, false);
            // The key allows lookup by code through Rows.Find, and setting it fails if a code is
            // duplicated.
            myFKDataSet.Tables[CURRENCYTABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[CURRENCYTABLENAME].Columns["CurrencyCode"] };

            myDBSetting.LoadDataSet(myFKDataSet, ACCOUNTTABLENAME, LoadAccountTable, false);
            myFKDataSet.Tables[ACCOUNTTABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[ACCOUNTTABLENAME].Columns["AccNo"] };
        }
    }
}
