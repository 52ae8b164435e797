/*
 * Loads data for importing AP invoices from SQL tables. It builds an empty header and detail
 * schema, reloads existing invoices matched by document number together with their detail rows,
 * and fills a currency rate table. LoadAPInvoiceTable fetches headers first because the detail
 * query is filtered by the DocKeys those headers return.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.Stock;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Controls;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.APInvoice
{
    internal class ImportAPInvoiceSQL : ImportAPInvoice
    {
        private const string LoadAPInvoice_Table = "SELECT * FROM APInvoice WHERE DocNo IN (SELECT * FROM LIST2(?))";
        /// <summary>
        /// The {0} placeholder takes the text returned by GetUDFColumn for APInvoiceDtl, placed
        /// before DocKey in the select list.
        /// </summary>
        private const string LoadAPInvoiceDetail_Table = "SELECT {0} DocKey, DtlKey, AccNo, ToAccountRate, Description AS DetailDescription, ProjNo, DeptNo, TaxType, TaxPermitNo, TaxableAmt, Tax, TaxAdjustment, Amount FROM APInvoiceDtl WHERE DocKey IN (SELECT * FROM LIST2(?))";
        private const string LoadCurrencyTable = "SELECT CurrencyCode, BankBuyRate AS CurrencyRate FROM Currency";

        protected override DataSet LoadTableScheme()
        {
            DataSet myDataSet = new DataSet();
            myDBSetting.LoadSchema(myDataSet, APINVOICETABLENAME, "SELECT * FROM APInvoice");
            // Adding the DetailDescription alias makes the schema match the column name used by
            // the detail load query.
            myDBSetting.LoadSchema(myDataSet, APINVOICEDETAILTABLENAME, "SELECT *, Description AS DetailDescription FROM APInvoiceDtl");

            return myDataSet;
        }

        protected override void LoadAPInvoiceTable(string docNo)
        {
            // An empty document number returns early and leaves any previously loaded rows in
            // place.
            if (docNo.Length == 0)
                return;

            if (myDBAPInvoiceDataSet == null)
                myDBAPInvoiceDataSet = new DataSet();

            // Clearing first stops rows from an earlier call mixing with this load.
            myDBAPInvoiceDataSet.Clear();
            List<string> myDocKeyList = new List<string>();

            myDBSetting.LoadDataSet(myDBAPInvoiceDataSet, APINVOICETABLENAME, LoadAPInvoice_Table, true, docNo);
            // These trimmed header DocKeys become the list that filters the detail query.
            foreach (DataRow rowDtl in myDBAPInvoiceDataSet.Tables[APINVOICETABLENAME].Rows)
                myDocKeyList.Add(rowDtl["DocKey"].ToString().Trim());
            myDBSetting.LoadDataSet(myDBAPInvoiceDataSet, APINVOICEDETAILTABLENAME, string.Format(LoadAPInvoiceDetail_Table, GetUDFColumn("APInvoiceDtl")), true, StringHelper.ToList2String(myDocKeyList.ToArray()));

            // Sorting the header view by DocNo lets rows be looked up by document number.
            myDBAPInvoiceDataSet.Tables[APINVOICETABLENAME].DefaultView.Sort = "DocNo";
        }

        protected override void LoadFKTable()
        {
            myDBSetting.LoadDataSet(myFKDataSet, CURRENCYTABLENAME, LoadCurrencyTable, false);
            // Setting the key enables lookups by CurrencyCode and fails if the table holds
            // duplicate codes.
            myFKDataSet.Tables[CURRENCYTABLENAME].PrimaryKey = new System.Data.DataColumn[] { myFKDataSet.Tables[CURRENCYTABLENAME].Columns["CurrencyCode"] };
        }
    }
}
