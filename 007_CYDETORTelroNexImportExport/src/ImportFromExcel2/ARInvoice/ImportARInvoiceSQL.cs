/*
 * Loads, through SQL queries, the existing AR invoice data that an import needs: empty header and
 * detail schemas, the saved invoices and their detail rows for given document numbers, and
 * currency rates. LoadARInvoiceTable fills the shared myDBARInvoiceDataSet with headers first,
 * then uses their DocKeys to fetch details. LoadFKTable fills myFKDataSet with currency rates.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Misc;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.Invoicing.Sales.DeliveryOrder;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.ImportExport;
using CYDETOR.TelroNex.ImportExport.ImportFromExcel2.ARInvoice;
using CYDETOR.TelroNex.Manufacturing;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.ARInvoice
{
    internal class ImportARInvoiceSQL : ImportARInvoice
    {
        private const string LoadARInvoice_Table = "SELECT * FROM ARInvoice WHERE DocNo IN (SELECT * FROM LIST2(?))";
        /// <summary>
        /// The {0} slot receives whatever GetUDFColumn returns for ARInvoiceDtl, placed ahead of
        /// DocKey in the select list.
        /// </summary>
        private const string LoadARInvoiceDetail_Table = "SELECT {0} DocKey, DtlKey, AccNo, ToAccountRate, Description AS DetailDescription, ProjNo, DeptNo, TaxType, TaxExportCountry, TaxPermitNo, TaxableAmt, Tax, TaxAdjustment, Amount FROM ARInvoiceDtl WHERE DocKey IN (SELECT * FROM LIST2(?))";
        private const string LoadCurrencyTable = "SELECT CurrencyCode, BankBuyRate AS CurrencyRate FROM Currency";

        protected override DataSet LoadTableScheme()
        {
            DataSet dsFormatStruct = new DataSet();

            myDBSetting.LoadSchema(dsFormatStruct, ARINVOICETABLENAME, "SELECT * FROM ARInvoice");
            // Aliasing Description to DetailDescription here matches the detail load query, so
            // loaded detail rows fit this schema.
            myDBSetting.LoadSchema(dsFormatStruct, ARINVOICEDETAILTABLENAME, "SELECT *, Description AS DetailDescription FROM ARInvoiceDTL");
            return dsFormatStruct;
        }

        protected override void LoadARInvoiceTable(string docNo)
        {
            // An empty docNo returns at once and leaves any earlier dataset contents as they were.
            if (docNo.Length == 0) return;

            if (myDBARInvoiceDataSet == null) myDBARInvoiceDataSet = new DataSet();
            // Clearing removes rows from an earlier call so they don't mix with this load.
            myDBARInvoiceDataSet.Clear();

            myDBSetting.LoadDataSet(myDBARInvoiceDataSet, ARINVOICETABLENAME, LoadARInvoice_Table, true, docNo);
            // Details are matched by DocKey, not DocNo, so the keys come from the headers just
            // loaded.
            List<string> dockeyList = new List<string>();
            foreach (DataRow row in myDBARInvoiceDataSet.Tables[ARINVOICETABLENAME].Rows)
                dockeyList.Add(row["DocKey"].ToString().Trim());

            myDBSetting.LoadDataSet(myDBARInvoiceDataSet, ARINVOICEDETAILTABLENAME, string.Format(LoadARInvoiceDetail_Table, GetUDFColumn("ARInvoiceDtl")), true, StringHelper.ToList2String(dockeyList.ToArray()));
            myDBARInvoiceDataSet.Tables[ARINVOICETABLENAME].DefaultView.Sort = "DocNo";
        }

        protected override void LoadFKTable()
        {
            myDBSetting.LoadDataSet(myFKDataSet, CURRENCYTABLENAME, LoadCurrencyTable, false);
            // Keying on CurrencyCode lets callers find a rate with Rows.Find; duplicate codes
            // would make setting this key throw.
            myFKDataSet.Tables[CURRENCYTABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[CURRENCYTABLENAME].Columns["CurrencyCode"] };
        }
    }
}
