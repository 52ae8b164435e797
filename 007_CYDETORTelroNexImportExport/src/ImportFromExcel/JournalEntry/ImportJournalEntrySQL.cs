/*
 * Loads the database rows that a journal entry import checks against, through SQL run by
 * myDBSetting. LoadJournalEntryTable fills myDBJournalEntryDataSet with header rows for the given
 * document numbers, then with the detail rows whose DocKey matches those headers. LoadFKTable
 * fills myFKDataSet with reference tables. Each of those tables is keyed on its code column, so
 * rows can be found by key.
 */
using System.Collections.Generic;
using System.Data;

using CYDETOR.Data;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.JournalEntry
{
    public class ImportJournalEntrySQL : ImportJournalEntry
    {
        #region SQL Command
        private const string LoadJournalEntry_Table = "SELECT * FROM JE WHERE DocNo IN (SELECT * FROM LIST2(?))";
        private const string LoadJournalEntryDetail_Table = "SELECT * FROM JEDtl WHERE DocKey IN (SELECT * FROM LIST2(?))";
        /// <summary>
        /// BankSellRate is renamed to CurrencyRate, so readers of this table see the rate under
        /// that column name.
        /// </summary>
        private const string LoadCurrencyTable = "SELECT CurrencyCode, BankSellRate AS CurrencyRate FROM Currency";
        /// <summary>
        /// Keeps only accounts that no other account names as ParentAccNo. SpecialAccType must also
        /// be null or one of the listed codes.
        /// </summary>
        private const string LoadAccountTable = "SELECT AccNo FROM GLMast WHERE AccNo NOT IN (SELECT DISTINCT ParentAccNo FROM GLMast WHERE ParentAccNo IS NOT NULL) AND ((SpecialAccType IS NULL) OR (SpecialAccType IN ('', 'SFA', 'SAD', 'SBK', 'SCH', 'SDP', 'SOP', 'SRE'))) ORDER BY AccNo";
        private const string LoadProjectTable = "SELECT ProjNo FROM Project";
        private const string LoadDepartmentTable = "SELECT DeptNo FROM Dept";
        private const string LoadTaxTypeTable = "SELECT TaxType FROM TaxType";
        private const string LoadSalesAgentTable = "SELECT SalesAgent FROM SalesAgent";
        private const string LoadJournalTypeTable = "SELECT JournalType FROM Journal";



        #endregion

        protected override void LoadJournalEntryTable(string docNo)
        {
            // An empty docNo returns before Clear, so the dataset keeps whatever it held from the
            // previous call.
            if (docNo.Length == 0) return;
            if (myDBJournalEntryDataSet == null) myDBJournalEntryDataSet = new DataSet();
            myDBJournalEntryDataSet.Clear();

            myDBSetting.LoadDataSet(myDBJournalEntryDataSet, JOURNALENTRYTABLENAME, LoadJournalEntry_Table, false, docNo);
            // Keying headers on DocKey lets rows be looked up with Rows.Find.
            myDBJournalEntryDataSet.Tables[JOURNALENTRYTABLENAME].PrimaryKey = new DataColumn[] { myDBJournalEntryDataSet.Tables[JOURNALENTRYTABLENAME].Columns["DocKey"] };

            List<string> list = new List<string>();
            // The detail query uses the DocKey values of the headers just loaded, so headers must
            // be loaded first.
            foreach (DataRow row in myDBJournalEntryDataSet.Tables[JOURNALENTRYTABLENAME].Rows) list.Add(row["DocKey"].ToString().Trim());
            myDBSetting.LoadDataSet(myDBJournalEntryDataSet, JOURNALENTRYDETAILTABLENAME, LoadJournalEntryDetail_Table, false, CYDETOR.Misc.StringHelper.ToList2String(list.ToArray()));
            myDBJournalEntryDataSet.Tables[JOURNALENTRYDETAILTABLENAME].PrimaryKey = new DataColumn[] { myDBJournalEntryDataSet.Tables[JOURNALENTRYDETAILTABLENAME].Columns["DtlKey"] };

            // Sorting the default view on DocNo lets DataView.Find and FindRows search by document
            // number.
            myDBJournalEntryDataSet.Tables[JOURNALENTRYTABLENAME].DefaultView.Sort = "DocNo";
        }

        protected override void LoadFKTable()
        {
            if (myFKDataSet == null) myFKDataSet = new DataSet();
            // Clear empties every table already in the dataset before each query reloads it.
            myFKDataSet.Clear();

            myDBSetting.LoadDataSet(myFKDataSet, CURRENCYTABLENAME, LoadCurrencyTable, false);
            myFKDataSet.Tables[CURRENCYTABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[CURRENCYTABLENAME].Columns["CurrencyCode"] };
            myDBSetting.LoadDataSet(myFKDataSet, ACCOUNTTABLENAME, LoadAccountTable, false);
            myFKDataSet.Tables[ACCOUNTTABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[ACCOUNTTABLENAME].Columns["AccNo"] };
            myDBSetting.LoadDataSet(myFKDataSet, PROJECTTABLENAME, LoadProjectTable, false);
            myFKDataSet.Tables[PROJECTTABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[PROJECTTABLENAME].Columns["ProjNo"] };
            myDBSetting.LoadDataSet(myFKDataSet, DEPARTMENTTABLENAME, LoadDepartmentTable, false);
            myFKDataSet.Tables[DEPARTMENTTABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[DEPARTMENTTABLENAME].Columns["DeptNo"] };
            myDBSetting.LoadDataSet(myFKDataSet, TAXTYPETABLENAME, LoadTaxTypeTable, false);
            // The key column is looked up under the table-name constant. The query returns a
            // column named TaxType, so the two names must match. The sales agent and journal type
            // tables below follow the same pattern.
            myFKDataSet.Tables[TAXTYPETABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[TAXTYPETABLENAME].Columns[TAXTYPETABLENAME] };
            myDBSetting.LoadDataSet(myFKDataSet, SALESAGENTTABLENAME, LoadSalesAgentTable, false);
            myFKDataSet.Tables[SALESAGENTTABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[SALESAGENTTABLENAME].Columns[SALESAGENTTABLENAME] };
            myDBSetting.LoadDataSet(myFKDataSet, JOURNALTYPETABLENAME, LoadJournalTypeTable, false);
            myFKDataSet.Tables[JOURNALTYPETABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[JOURNALTYPETABLENAME].Columns[JOURNALTYPETABLENAME] };
        }
    }
}
