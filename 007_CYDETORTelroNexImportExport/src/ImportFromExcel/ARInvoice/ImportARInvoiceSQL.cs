/*
 * Loads, on SQL Server, the existing AR invoices and the lookup data that an import of AR invoices
 * from Excel works against. LoadARInvoiceTable fills the inherited myDBARInvoiceDataSet with
 * header rows for the given document numbers, then with the detail rows for those headers.
 * LoadFKTable fills a new myFKDataSet with one table per lookup list: debtors, journals, agents,
 * terms, projects, departments, tax types, GL accounts and currencies. Both methods run their
 * queries inside a transaction taken from myDBSetting and end it in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CYDETOR.Data;
using System.Data.SqlClient;
using CYDETOR.Misc;
using CYDETOR.TelroNex.UDF;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.ARInvoice
{
    public class ImportARInvoiceSQL : ImportARInvoice
    {
        #region LoadARInvoiceTableSQL part
        private const string LoadARInvoice_Table = "SELECT * FROM ARInvoice WHERE DocNo IN (SELECT * FROM LIST2(@DocNoList))";
        /// <summary>
        /// Nothing separates Amount from {0}, so any comma before the UDF columns must come from
        /// the string formatted into it.
        /// </summary>
        private const string LoadARInvoiceDetailTable = "SELECT DocKey, DtlKey, AccNo, ToAccountRate, Description AS DetailDescription, ProjNo, DeptNo, TaxType, TaxExportCountry, TaxPermitNo, TaxableAmt, Tax, TaxAdjustment, Amount{0} FROM ARInvoiceDtl WHERE DocKey IN (SELECT * FROM LIST2(@DocKeyList))";
        /// <summary>
        /// Returns -1 for an empty docNo without touching the dataset, otherwise the number of
        /// header rows loaded.
        /// </summary>
        protected override int LoadARInvoiceTable(string docNo)
        {
            if (docNo.Length == 0)
                return -1;

            if (myDBARInvoiceDataSet == null)
                myDBARInvoiceDataSet = new DataSet();
            // Clearing removes rows left from an earlier call, so headers and details from
            // different loads never mix.
            myDBARInvoiceDataSet.Clear();
            string udfSystemKeys = new UDFUtil(myDBSetting).GetUDFSQLColumns(string.Empty, "ARInvoiceDTL");
            DBSetting conn = myDBSetting.StartTransaction();
            try
            {
                SqlCommand cmd = conn.CreateCommand();
                SqlDataAdapter fta = new SqlDataAdapter(cmd);
                // AddWithKey also loads primary key information into the filled tables.
                fta.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                cmd.CommandText = LoadARInvoice_Table;
                cmd.Parameters.AddWithValue("@DocNoList", docNo);
                fta.Fill(myDBARInvoiceDataSet, ARINVOICETABLENAME);

                // The detail query is keyed on these DocKeys, so headers must be filled first; if
                // no header matches, the list is empty.
                List<string> docKeys = new List<string>();
                foreach (DataRow dr in myDBARInvoiceDataSet.Tables[ARINVOICETABLENAME].Rows)
                {
                    docKeys.Add(dr["DocKey"].ToString().Trim());
                }
                // Renames the UDF column prefix, e.g. ARInvoiceDTLUDF_Colour becomes UDF_Colour.
                udfSystemKeys = udfSystemKeys.Replace("ARInvoiceDTLUDF_", "UDF_");
                string loadARInvoiceDetailTable = string.Format(LoadARInvoiceDetailTable, udfSystemKeys);
                cmd.CommandText = loadARInvoiceDetailTable;
                // The command is reused, so @DocNoList remains bound next to @DocKeyList even
                // though the detail query does not use it.
                cmd.Parameters.AddWithValue("@DocKeyList", StringHelper.ToList2String(docKeys.ToArray()));
                fta.Fill(myDBARInvoiceDataSet, ARINVOICEDETAILTABLENAME);
                conn.Commit();
            }
            catch (SqlException exp) { DataError.HandleSqlException(exp); }
            finally { conn.EndTransaction(); }
            // Sorting the default view on DocNo lets callers search that view by DocNo.
            myDBARInvoiceDataSet.Tables[ARINVOICETABLENAME].DefaultView.Sort = "DocNo";
            return myDBARInvoiceDataSet.Tables[ARINVOICETABLENAME].Rows.Count;
        }

        #endregion LoadARInvoiceTableSQL part

        #region LoadFKTableSQL part
        private const string LoadDebtorTable = "SELECT AccNo As DebtorCode, DisplayTerm, SalesAgent, CurrencyCode FROM Debtor";
        private const string LoadJournalTable = "SELECT JournalType FROM Journal";
        private const string LoadSalesAgentTable = "SELECT SalesAgent AS Agent FROM SalesAgent";
        private const string LoadDisplayTermTable = "SELECT DisplayTerm FROM Terms";
        private const string LoadProjectTable = "SELECT ProjNo FROM Project";
        private const string LoadDepartmentTable = "SELECT DeptNo FROM Dept";
        private const string LoadTaxTypeTable = "SELECT TaxType FROM TaxType";
        private const string LoadAccountTable = "SELECT AccNo FROM GLMast";
        /// <summary>
        /// BankBuyRate is exposed under the name CurrencyRate.
        /// </summary>
        private const string LoadCurrencyTable = "SELECT CurrencyCode, BankBuyRate AS CurrencyRate FROM Currency";
        /// <summary>
        /// Each call replaces myFKDataSet with a new one. One command and one adapter are reused,
        /// and each query fills its own named table. On any exception the transaction is rolled
        /// back, a SqlException is also passed to DataError, and the exception is rethrown, so load
        /// failures reach the caller.
        /// </summary>
        protected override void LoadFKTable()
        {
            myFKDataSet = new DataSet();

            DBSetting conn = myDBSetting.StartTransaction();
            try
            {
                SqlCommand cmd = conn.CreateCommand();
                SqlDataAdapter sda = new SqlDataAdapter(cmd);
                sda.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                cmd.CommandText = LoadDebtorTable;
                sda.Fill(myFKDataSet, DEBTORTABLENAME);
                cmd.CommandText = LoadJournalTable;
                sda.Fill(myFKDataSet, JOURNALTABLENAME);
                cmd.CommandText = LoadSalesAgentTable;
                sda.Fill(myFKDataSet, SALESAGENTTABLENAME);
                cmd.CommandText = LoadDisplayTermTable;
                sda.Fill(myFKDataSet, DISPLAYTERMTABLENAME);
                cmd.CommandText = LoadProjectTable;
                sda.Fill(myFKDataSet, PROJECTTABLENAME);
                cmd.CommandText = LoadDepartmentTable;
                sda.Fill(myFKDataSet, DEPARTMENTTABLENAME);
                cmd.CommandText = LoadTaxTypeTable;
                sda.Fill(myFKDataSet, TAXTYPETABLENAME);
                cmd.CommandText = LoadAccountTable;
                sda.Fill(myFKDataSet, ACCOUNTTABLENAME);
                cmd.CommandText = LoadCurrencyTable;
                sda.Fill(myFKDataSet, CURRENCYTABLENAME);
                conn.Commit();
            }
            catch (Exception ex)
            {
                if (conn != null) conn.Rollback();
                if (ex is SqlException) DataError.HandleSqlException((SqlException)ex);
                throw;
            }
            finally
            {
                if (conn != null)
                    conn.EndTransaction();
            }
        }

        #endregion LoadFKTableSQL part
    }
}
