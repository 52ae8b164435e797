/*
 * Reads debit notes and their reference data from SQL Server into in-memory DataSets for the
 * import. LoadARDNTable fills myDBARDNDataSet with the header rows for the requested document
 * numbers, then the detail rows for those headers. LoadFKTable fills myFKDataSet with the lookup
 * tables. Both methods open a transaction from myDBSetting and reuse one command and adapter for
 * all their queries. A SqlException is passed to DataError.HandleSqlException, and the transaction
 * is ended in finally whether or not the commit was reached.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using DevExpress.XtraGrid.Views.BandedGrid;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.ARDN
{
    /// <summary>
    /// Overrides the two loading hooks of ImportARDN with SqlClient queries; the table names and
    /// datasets come from the base class.
    /// </summary>
    public class ImportARDNSQL : ImportARDN
    {
        #region SQLString

        private const string LoadARDN_Table =

@"SELECT * FROM ARDN WHERE DocNo IN (SELECT * FROM LIST2(@DocNoList))";

        /// <summary>
        /// {0} is replaced at run time with the user-defined detail columns, each prefixed by a
        /// comma or left empty by the UDF helper.
        /// </summary>
        private const string LoadARDNDetailTable =

@"SELECT DocKey, DtlKey, AccNo, ToAccountRate, Description AS DetailDescription, ProjNo, DeptNo, TaxType, TaxExportCountry, TaxPermitNo, TaxableAmt, Tax, TaxAdjustment, Amount{0} FROM ARDNDtl WHERE DocKey IN (SELECT * FROM LIST2(@DocKeyList))";

        private const string LoadDebtorTable = @"SELECT AccNo As DebtorCode, DisplayTerm, SalesAgent, CurrencyCode FROM Debtor";
        /// <summary>
        /// The ARDN and journal-entry journal types differ only in their EntryType filter and are
        /// loaded into separate tables.
        /// </summary>
        private const string LoadJournalTypeARDNTable = @"SELECT JournalType FROM Journal WHERE EntryType = 2";
        private const string LoadJournalTypeJournalEntryTable = @"SELECT JournalType FROM Journal WHERE EntryType = 1";
        private const string LoadSalesAgentTable = @"SELECT SalesAgent AS Agent FROM SalesAgent";
        private const string LoadDisplayTermTable = @"SELECT DisplayTerm FROM Terms";
        private const string LoadDNTypeTable = @"SELECT DNType FROM DNType";
        private const string LoadProjectTable = @"SELECT ProjNo FROM Project";
        private const string LoadDepartmentTable = @"SELECT DeptNo FROM Dept";
        private const string LoadTaxTypeTable = @"SELECT TaxType FROM TaxType";
        private const string LoadAccountTable = @"SELECT AccNo FROM GLMast";
        /// <summary>
        /// BankBuyRate is exposed under the column name CurrencyRate.
        /// </summary>
        private const string LoadCurrencyTable = @"SELECT CurrencyCode, BankBuyRate AS CurrencyRate FROM Currency";

        #endregion

        #region Main Logic

        /// <summary>
        /// Returns -1 for an empty docNo without touching the dataset; otherwise returns the number
        /// of header rows loaded, which is 0 when nothing matches.
        /// </summary>
        protected override int LoadARDNTable(string docNo)
        {
            if (docNo.Length == 0)
            {
                return -1;
            }

            if (myDBARDNDataSet == null)
            {
                myDBARDNDataSet = new DataSet();
            }
            // Clear empties every table left by a previous call so rows don't pile up, while the
            // table schemas stay in place.
            myDBARDNDataSet.Clear();

            DBSetting dbSettingLoader = myDBSetting;

            DBSetting dbSetting = dbSettingLoader.StartTransaction();
            try
            {
                SqlCommand dbCmd = dbSetting.CreateCommand();
                SqlDataAdapter dbAdapter = new SqlDataAdapter(dbCmd);
                // AddWithKey also brings in primary-key information, so the filled tables can be
                // searched by key.
                dbAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                dbCmd.CommandText = LoadARDN_Table;
                dbCmd.Parameters.AddWithValue("@DocNoList", docNo);
                dbAdapter.Fill(myDBARDNDataSet, ARDEBITNOTETABLENAME);

                //Re-create Parameter for new query
                List<string> list = new List<string>();
                // The DocKeys of the loaded headers select the detail rows, so the header fill
                // must come first.
                foreach (DataRow dr in myDBARDNDataSet.Tables[ARDEBITNOTETABLENAME].Rows)
                {
                    list.Add(dr["DocKey"].ToString().Trim());
                }

                string udfString = new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting).GetUDFSQLColumns("", "ARDNDTL");
                // Renames prefixes in the UDF column list, e.g. ARDNDTLUDF_X becomes UDF_X.
                udfString = udfString.Replace("ARDNDTLUDF_", "UDF_");
                string loaderSQL = string.Format(LoadARDNDetailTable, udfString);

                dbCmd.CommandText = loaderSQL;
                // The command already holds @DocNoList from the header query; the detail query
                // reads only @DocKeyList.
                dbCmd.Parameters.AddWithValue("@DocKeyList", CYDETOR.Misc.StringHelper.ToList2String(list.ToArray()));
                dbAdapter.Fill(myDBARDNDataSet, ARDEBITNOTEDETAILTABLENAME);

                dbSetting.Commit();
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
            }

            // Sorting the default view by DocNo lets callers read or find header rows by document
            // number.
            myDBARDNDataSet.Tables[ARDEBITNOTETABLENAME].DefaultView.Sort = "DocNo";
            return myDBARDNDataSet.Tables[ARDEBITNOTETABLENAME].Rows.Count;
        }

        /// <summary>
        /// Builds a new myFKDataSet on each call, running one query per lookup table inside a
        /// single transaction.
        /// </summary>
        protected override void LoadFKTable()
        {
            myFKDataSet = new DataSet();

            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                SqlCommand dbCmd = dbSetting.CreateCommand();
                SqlDataAdapter dbAdapter = new SqlDataAdapter(dbCmd);
                dbAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                dbCmd.CommandText = LoadDebtorTable;
                dbAdapter.Fill(myFKDataSet, DEBTORTABLENAME);

                dbCmd.CommandText = LoadJournalTypeARDNTable;
                dbAdapter.Fill(myFKDataSet, JOURNALTYPEARDNTABLENAME);

                dbCmd.CommandText = LoadJournalTypeJournalEntryTable;
                dbAdapter.Fill(myFKDataSet, JOURNALTYPEJOURNALENTRYTABLENAME);

                dbCmd.CommandText = LoadSalesAgentTable;
                dbAdapter.Fill(myFKDataSet, SALESAGENTTABLENAME);

                dbCmd.CommandText = LoadDisplayTermTable;
                dbAdapter.Fill(myFKDataSet, DISPLAYTERMTABLENAME);

                dbCmd.CommandText = LoadDNTypeTable;
                dbAdapter.Fill(myFKDataSet, DNTYPETABLENAME);

                dbCmd.CommandText = LoadProjectTable;
                dbAdapter.Fill(myFKDataSet, PROJECTTABLENAME);

                dbCmd.CommandText = LoadDepartmentTable;
                dbAdapter.Fill(myFKDataSet, DEPARTMENTTABLENAME);

                dbCmd.CommandText = LoadTaxTypeTable;
                dbAdapter.Fill(myFKDataSet, TAXTYPETABLENAME);

                dbCmd.CommandText = LoadAccountTable;
                dbAdapter.Fill(myFKDataSet, ACCOUNTTABLENAME);

                dbCmd.CommandText = LoadCurrencyTable;
                dbAdapter.Fill(myFKDataSet, CURRENCYTABLENAME);

                // Commit runs only after all eleven lookup tables have been filled.
                dbSetting.Commit();
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
            }
        }
        #endregion
    }
}
