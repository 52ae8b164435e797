/*
 * Loads data for an AR debit note import from SQL: an empty DataSet shaped by the ARDN and ARDNDtl
 * tables, the existing debit notes matching given document numbers, and journal type and currency
 * lookup tables. LoadARDNTable fetches header rows first, because their DocKey values select the
 * detail rows.
 */
namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.ARDN
{
    using CYDETOR.TelroNex.Data;
    using CYDETOR.Misc;
    using System;
    using System.Collections.Generic;
    using System.Data;

    internal class ImportARDNSQL : ImportARDN
    {
        /// <summary>
        /// The parameter is read as a set through LIST2, so one call can match several document
        /// numbers.
        /// </summary>
        private const string LoadARDN_Table = "SELECT * FROM ARDN WHERE DocNo IN (SELECT * FROM LIST2(?))";

        /// <summary>
        /// LoadARDNTable fills {0} with GetUDFColumn("ARDNDtl"); Description is aliased to
        /// DetailDescription to match the column added in LoadTableScheme.
        /// </summary>
        private const string LoadARDNDetail_Table = 
            @"SELECT {0} 
                        DocKey, DtlKey, AccNo, ToAccountRate,
                        Description AS DetailDescription, ProjNo, DeptNo,
                        TaxType, TaxExportCountry, TaxPermitNo, TaxableAmt, Tax, TaxAdjustment,
                        Amount FROM ARDNDtl WHERE DocKey IN (SELECT * FROM LIST2(?))";

        private const string LoadJournalTypeARDNTable = "SELECT JournalType FROM Journal WHERE EntryType = 2";

        private const string LoadCurrencyTable = "SELECT CurrencyCode, BankBuyRate AS CurrencyRate FROM Currency";

        protected override DataSet LoadTableScheme()
        {
            DataSet set = new DataSet();
            this.myDBSetting.LoadSchema(set,ARDEBITNOTETABLENAME,"SELECT * FROM ARDN");
            // The alias adds a DetailDescription column, so the schema matches the rows that
            // LoadARDN_Table's detail query returns.
            this.myDBSetting.LoadSchema(set,ARDEBITNOTEDETAILTABLENAME,"SELECT *, Description AS DetailDescription FROM ARDNDtl");

            return set;
        }

        protected override void LoadARDNTable(string docNo)
        {
            // An empty docNo returns at once and leaves the data set as the last call left it.
            if(docNo.Length == 0)
                return;

            if(this.myDBARDNDataSet == null)
                this.myDBARDNDataSet = new DataSet();
            // Clearing drops rows from the previous call, so results do not pile up.
            this.myDBARDNDataSet.Clear();
            this.myDBSetting.LoadDataSet(this.myDBARDNDataSet,ARDEBITNOTETABLENAME,LoadARDN_Table,true,docNo);

            // If no header matched, this list is empty and the detail query still runs with an
            // empty list string.
            List<string> docKey = new List<string>();
            foreach(DataRow dr in this.myDBARDNDataSet.Tables[ARDEBITNOTETABLENAME].Rows)
            {
                docKey.Add(dr["DocKey"].ToString().Trim());
            }

            this.myDBSetting.LoadDataSet(this.myDBARDNDataSet,ARDEBITNOTEDETAILTABLENAME,
                    string.Format(LoadARDNDetail_Table, this.GetUDFColumn("ARDNDtl")), 
                    true,StringHelper.ToList2String(docKey.ToArray()));
            // Sorting the view by DocNo lets DataView.Find search it by document number.
            this.myDBARDNDataSet.Tables[ARDEBITNOTETABLENAME].DefaultView.Sort = "DocNo";
        }

        protected override void LoadFKTable()
        {
            this.myDBSetting.LoadDataSet(this.myFKDataSet,JOURNALTYPEARDNTABLENAME,LoadJournalTypeARDNTable,false);
            // Keying the table on its journal type column allows Rows.Find lookups by journal
            // type.
            this.myFKDataSet.Tables[JOURNALTYPEARDNTABLENAME].PrimaryKey = 
                                                                        new DataColumn[] {
                                                                                this.myFKDataSet.Tables[JOURNALTYPEARDNTABLENAME].Columns[JOURNALTYPETABLENAME]
                                                                            };

            this.myDBSetting.LoadDataSet(this.myFKDataSet,CURRENCYTABLENAME,LoadCurrencyTable,false);
            // Currency rows are keyed by CurrencyCode; BankBuyRate is read as CurrencyRate.
            this.myFKDataSet.Tables[CURRENCYTABLENAME].PrimaryKey = 
                                                                    new DataColumn[] {
                                                                                this.myFKDataSet.Tables[CURRENCYTABLENAME].Columns["CurrencyCode"]
                                                                            };
        }
    }
}
