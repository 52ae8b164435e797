/*
 * Loads existing AP invoice data and lookup tables from SQL Server for the Excel AP invoice
 * import. Each load opens a transaction from myDBSetting, reuses one command and adapter by
 * swapping CommandText between fills, commits, and ends the transaction in finally. A SqlException
 * goes to DataError.HandleSqlException and skips the commit. The detail query depends on the
 * header query, because the DocKey values read from the filled header rows become its parameter.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using System.Collections.Generic;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.APInvoice {
    public class ImportAPInvoiceSQL : ImportAPInvoice {
        #region Constant

        private const string LoadAPInvoice_Table = "SELECT * FROM APInvoice WHERE DocNo IN (SELECT * FROM LIST2(@DocNoList))";

        /// <summary>
        /// String.Format puts the user-defined detail column text at {0}, just before FROM; the
        /// detail Description comes back as DetailDescription.
        /// </summary>
        private const string LoadAPInvoiceDetailTable =
            "SELECT DocKey, DtlKey, AccNo, ToAccountRate, Description AS DetailDescription, ProjNo, DeptNo, TaxType, TaxPermitNo, TaxableAmt, Tax, TaxAdjustment, Amount" +
            "{0} FROM APInvoiceDtl WHERE DocKey IN (SELECT * FROM LIST2(@DocKeyList))";
               
        /// <summary>
        /// The aliases set the column names of the filled lookup tables, such as CreditorCode
        /// instead of AccNo.
        /// </summary>
        private const string LoadCreditorTable = "SELECT AccNo As CreditorCode, DisplayTerm, PurchaseAgent, CurrencyCode FROM Creditor";
        private const string LoadJournalTable = "SELECT JournalType FROM Journal WHERE EntryType = 3";
        private const string LoadPurchaseAgentTable = "SELECT PurchaseAgent AS Agent FROM PurchaseAgent";
        private const string LoadDisplayTermTable = "SELECT DisplayTerm FROM Terms";
        private const string LoadProjectTable = "SELECT ProjNo FROM Project";
        private const string LoadDepartmentTable = "SELECT DeptNo FROM Dept";
        private const string LoadTaxTypeTable = "SELECT TaxType FROM TaxType";
        private const string LoadAccountTable = "SELECT AccNo FROM GLMast";
        private const string LoadCurrencyTable = "SELECT CurrencyCode, BankBuyRate AS CurrencyRate FROM Currency";

        #endregion //Constant

        #region Override Methods

        /// <summary>
        /// Returns -1 for an empty docNo and leaves the data set as it was; otherwise returns the
        /// number of invoice header rows found, which is 0 when no DocNo matches.
        /// </summary>
        protected override int LoadAPInvoiceTable(string docNo) {
            if (docNo.Length == 0) return -1;

            if (myDBAPInvoiceDataSet == null) myDBAPInvoiceDataSet = new DataSet();
            // Clear removes rows from tables filled by earlier calls, so repeated loads do not
            // pile up rows.
            myDBAPInvoiceDataSet.Clear();
            String fullUserDefinedSQLColumns = new CYDETOR.TelroNex.UDF.UDFUtil(this.myDBSetting).GetUDFSQLColumns("", "APInvoiceDTL");
            DBSetting dbSetting = this.myDBSetting.StartTransaction();
            try {
                SqlCommand cmd = dbSetting.CreateCommand();
                SqlDataAdapter adap = new SqlDataAdapter(cmd);
                // AddWithKey also loads primary key information into the tables the adapter
                // creates.
                adap.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                cmd.CommandText = LoadAPInvoice_Table;
                cmd.Parameters.AddWithValue("@DocNoList", docNo);
                adap.Fill(myDBAPInvoiceDataSet, APINVOICETABLENAME);
                
                List<string> docKeyList = new List<string>();
                foreach (DataRow row in myDBAPInvoiceDataSet.Tables[APINVOICETABLENAME].Rows) {
                    docKeyList.Add(row["DocKey"].ToString().Trim());
                }
                // The UDF column text comes with the APInvoiceDTLUDF_ prefix, which is replaced
                // with UDF_ before it goes into the detail query.
                fullUserDefinedSQLColumns = fullUserDefinedSQLColumns.Replace("APInvoiceDTLUDF_", "UDF_");
                string sql = String.Format(LoadAPInvoiceDetailTable, fullUserDefinedSQLColumns);

                cmd.CommandText = sql;
                // The same command still carries @DocNoList; the detail query only uses
                // @DocKeyList, built from the header DocKeys gathered above.
                cmd.Parameters.AddWithValue("@DocKeyList", StringHelper.ToList2String(docKeyList.ToArray()));

                adap.Fill(myDBAPInvoiceDataSet, APINVOICEDETAILTABLENAME);
                dbSetting.Commit();
            } catch (SqlException ex) {
                DataError.HandleSqlException(ex);
            } finally {
                dbSetting.EndTransaction();
            }
            // Sorting the header view by DocNo orders rows in DocNo order for code that reads
            // through DefaultView.
            myDBAPInvoiceDataSet.Tables[APINVOICETABLENAME].DefaultView.Sort = "DocNo";

            return myDBAPInvoiceDataSet.Tables[APINVOICETABLENAME].Rows.Count;
        }

        protected override void LoadFKTable() {
            // Each call builds a new data set, so lookup tables from a previous call are dropped,
            // not merged.
            this.myFKDataSet = new DataSet();
            DBSetting dbSetting = this.myDBSetting.StartTransaction();            
            try {
                SqlCommand cmd = dbSetting.CreateCommand();
                SqlDataAdapter adap = new SqlDataAdapter(cmd);
                adap.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                cmd.CommandText = LoadCreditorTable;
                adap.Fill(this.myFKDataSet, CREDITORTABLENAME);
                cmd.CommandText = LoadJournalTable;
                adap.Fill(this.myFKDataSet, JOURNALTABLENAME);                
                cmd.CommandText = LoadPurchaseAgentTable;
                adap.Fill(this.myFKDataSet, PURCHASEAGENTTABLENAME);
                cmd.CommandText = LoadDisplayTermTable;
                adap.Fill(this.myFKDataSet, DISPLAYTERMTABLENAME);
                cmd.CommandText = LoadProjectTable;
                adap.Fill(this.myFKDataSet, PROJECTTABLENAME);
                cmd.CommandText = LoadDepartmentTable;
                adap.Fill(this.myFKDataSet, DEPARTMENTTABLENAME);
                cmd.CommandText = LoadTaxTypeTable;
                // Two statements share this line: the tax type fill, then the switch to the
                // account query for the next fill.
                adap.Fill(this.myFKDataSet, TAXTYPETABLENAME); cmd.CommandText = LoadAccountTable;
                adap.Fill(this.myFKDataSet, ACCOUNTTABLENAME); cmd.CommandText = LoadCurrencyTable;
                adap.Fill(this.myFKDataSet, CURRENCYTABLENAME);
                dbSetting.Commit();
            } catch (SqlException ex) {
                DataError.HandleSqlException(ex);
            } finally {
                dbSetting.EndTransaction();
            }
        }

        #endregion //Override Methods
    }
}
