using System;
using System.Collections.Generic;
using System.Data;
using CYDETOR.Application;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.SSTProcessor
{
    /// <summary>
    /// The SST processor's data (written from the main window's SST menu, modelled on the GST
    /// processor): the processed SST periods (table SSTProcessor, which the tax transaction
    /// command and GSTHelper read by FromDate/ToDate), and the SST summary of a period, worked out
    /// from the posted tax transactions (TaxTrans) by each tax code's government code
    /// (TaxType.IRASTaxCode) and the SST code lists of GSTHelper.
    /// </summary>
    public class SSTProcessorCommand
    {
        public const string MasterTableName = "Master";
        public const string DetailTableName = "Detail";
        public const string RelationName = "MasterDetail";

        // Kinds a tax code's lines are summed under.
        public const string KindSalesTax = "Sales Tax";
        public const string KindServiceTax = "Service Tax";
        public const string KindOther = "Exempted / Purchase";

        private const string LoadSSTProcessorListSQL = "SELECT * FROM SSTProcessor ORDER BY FromDate";
        private const string LoadSSTProcessorSQL = "SELECT * FROM SSTProcessor WHERE SSTKey=?";
        private const string LoadSSTProcessorSchemaSQL = "SELECT * FROM SSTProcessor WHERE 1=0";
        private const string DeleteSSTProcessorSQL = "DELETE FROM SSTProcessor WHERE SSTKey=?";
        private const string LoadTaxTransSQL =
            "SELECT T.SourceType, T.SourceKey, T.DocNo, T.DocDate, T.TaxDate, T.TaxType, X.IRASTaxCode AS GovtTaxCode, " +
            "T.SupplyPurchase, T.LocalTaxableAmt, T.LocalTax FROM TaxTrans T INNER JOIN TaxType X ON X.TaxType=T.TaxType " +
            "WHERE T.TaxDate>=? AND T.TaxDate<=? ORDER BY T.TaxDate, T.DocNo";

        private DBSetting myDBSetting;

        protected SSTProcessorCommand()
        {
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        public static SSTProcessorCommand Create(DBSetting dbSetting)
        {
            SSTProcessorCommand command = new SSTProcessorCommand();
            command.myDBSetting = dbSetting;
            return command;
        }

        /// <summary>The processed SST periods, oldest first.</summary>
        public DataTable LoadSSTProcessorList()
        {
            return myDBSetting.GetDataTable(LoadSSTProcessorListSQL, true);
        }

        /// <summary>The tax transactions dated in the period, with their government tax code.</summary>
        public DataTable LoadTaxTrans(DateTime fromDate, DateTime toDate)
        {
            return myDBSetting.GetDataTable(LoadTaxTransSQL, true, fromDate.Date, toDate.Date);
        }

        /// <summary>SST Instant Info: the summary of a period worked out now; nothing is saved.</summary>
        public DataSet ViewSSTInstantInfo(DateTime fromDate, DateTime toDate)
        {
            return BuildSummary(LoadTaxTrans(fromDate, toDate), fromDate, toDate);
        }

        /// <summary>The SST-02A data (imported taxable services) of a period.</summary>
        public DataSet ViewSST02A(DateTime fromDate, DateTime toDate)
        {
            return BuildSST02A(LoadTaxTrans(fromDate, toDate), fromDate, toDate);
        }

        /// <summary>The summary report's data of a processed period.</summary>
        public DataSet GetReportDataSource(long sstKey)
        {
            DataRow row = myDBSetting.GetFirstDataRow(LoadSSTProcessorSQL, sstKey);
            if (row == null)
                throw new AppException("The SST processor period no longer exists.");
            return ViewSSTInstantInfo(CYDETOR.Data.Convert.ToDateTime(row["FromDate"]), CYDETOR.Data.Convert.ToDateTime(row["ToDate"]));
        }

        /// <summary>Empty tables of the summary, for the report designer.</summary>
        public DataSet GetReportDesignerDataSource()
        {
            return BuildSummary(NewTaxTransTable(), DateTime.Today, DateTime.Today);
        }

        /// <summary>
        /// Records a new processed period after checking it against those already processed
        /// (<see cref="ValidateNewPeriod"/>). SSTKey is the table's own key.
        /// </summary>
        public void ProcessNewPeriod(DateTime fromDate, DateTime toDate)
        {
            ValidateNewPeriod(LoadSSTProcessorList(), fromDate, toDate);
            DataTable table = myDBSetting.GetDataTable(LoadSSTProcessorSchemaSQL, true);
            DataRow row = table.NewRow();
            row["FromDate"] = fromDate.Date;
            row["ToDate"] = toDate.Date;
            table.Rows.Add(row);
            myDBSetting.SimpleSaveDataTable(table, LoadSSTProcessorSchemaSQL, true);
        }

        /// <summary>Only the latest processed period may be deleted, so no gap is left behind.</summary>
        public void DeleteSSTProcessor(long sstKey)
        {
            DataTable list = LoadSSTProcessorList();
            ValidateDelete(list, sstKey);
            myDBSetting.ExecuteNonQuery(DeleteSSTProcessorSQL, sstKey);
        }

        /// <summary>
        /// A new period must run forward (from not after to) and start after the last processed
        /// period ends: SST periods follow each other and never overlap.
        /// </summary>
        public static void ValidateNewPeriod(DataTable processed, DateTime fromDate, DateTime toDate)
        {
            if (fromDate.Date > toDate.Date)
                throw new AppException("The period's start date is after its end date.");
            if (processed == null)
                return;
            foreach (DataRow row in processed.Rows)
            {
                if (row.RowState == DataRowState.Deleted)
                    continue;
                DateTime to = CYDETOR.Data.Convert.ToDateTime(row["ToDate"]).Date;
                if (fromDate.Date <= to)
                    throw new AppException(string.Format("The period must start after {0:d}, the end of a processed SST period.", to));
            }
        }

        /// <summary>The period to delete must exist and be the latest one.</summary>
        public static void ValidateDelete(DataTable processed, long sstKey)
        {
            DataRow found = null;
            DateTime latest = DateTime.MinValue;
            foreach (DataRow row in processed.Rows)
            {
                DateTime to = CYDETOR.Data.Convert.ToDateTime(row["ToDate"]).Date;
                if (to > latest)
                    latest = to;
                if (CYDETOR.Data.Convert.ToInt64(row["SSTKey"]) == sstKey)
                    found = row;
            }
            if (found == null)
                throw new AppException("The SST processor period no longer exists.");
            if (CYDETOR.Data.Convert.ToDateTime(found["ToDate"]).Date < latest)
                throw new AppException("Only the latest SST processor period can be deleted.");
        }

        /// <summary>Which summary line a government tax code's amounts go to; null for non-SST codes.</summary>
        public static string GetTaxKind(string govtTaxCode)
        {
            if (string.IsNullOrEmpty(govtTaxCode))
                return null;
            if (GSTHelper.mySalesTariffTaxCodeList.Contains(govtTaxCode) || GSTHelper.mySalesOwnUsedTariffTaxCodeList.Contains(govtTaxCode))
                return KindSalesTax;
            if (GSTHelper.myServiceTariffTaxCodeList.Contains(govtTaxCode) || GSTHelper.myServiceOwnUsedTariffTaxCodeList.Contains(govtTaxCode))
                return KindServiceTax;
            if (GSTHelper.mySSTTaxCodeList.Contains(govtTaxCode))
                return KindOther;
            return null;
        }

        /// <summary>
        /// The SST summary: one detail line a government tax code (taxable amount and tax, local
        /// currency), and a master row with the sales tax and service tax totals and the tax
        /// payable (sales plus service tax; exempted and purchase codes are listed but not payable).
        /// Lines of GST and other non-SST codes are left out.
        /// </summary>
        public static DataSet BuildSummary(DataTable taxTrans, DateTime fromDate, DateTime toDate)
        {
            DataSet ds = new DataSet("SSTSummary");
            DataTable master = ds.Tables.Add(MasterTableName);
            master.Columns.Add("FromDate", typeof(DateTime));
            master.Columns.Add("ToDate", typeof(DateTime));
            master.Columns.Add("SalesTaxableAmt", typeof(decimal));
            master.Columns.Add("SalesTax", typeof(decimal));
            master.Columns.Add("ServiceTaxableAmt", typeof(decimal));
            master.Columns.Add("ServiceTax", typeof(decimal));
            master.Columns.Add("TaxPayable", typeof(decimal));

            DataTable detail = ds.Tables.Add(DetailTableName);
            detail.Columns.Add("FromDate", typeof(DateTime));
            detail.Columns.Add("TaxKind", typeof(string));
            detail.Columns.Add("GovtTaxCode", typeof(string));
            detail.Columns.Add("LocalTaxableAmt", typeof(decimal));
            detail.Columns.Add("LocalTax", typeof(decimal));
            detail.PrimaryKey = new DataColumn[] { detail.Columns["GovtTaxCode"] };

            decimal salesAmt = 0, salesTax = 0, serviceAmt = 0, serviceTax = 0;
            foreach (DataRow row in taxTrans.Rows)
            {
                string code = row["GovtTaxCode"] == DBNull.Value ? null : row["GovtTaxCode"].ToString().Trim().ToUpperInvariant();
                string kind = GetTaxKind(code);
                if (kind == null)
                    continue;
                decimal amt = CYDETOR.Data.Convert.ToDecimal(row["LocalTaxableAmt"]);
                decimal tax = CYDETOR.Data.Convert.ToDecimal(row["LocalTax"]);
                DataRow line = detail.Rows.Find(code);
                if (line == null)
                {
                    line = detail.NewRow();
                    line["FromDate"] = fromDate.Date;
                    line["TaxKind"] = kind;
                    line["GovtTaxCode"] = code;
                    line["LocalTaxableAmt"] = 0m;
                    line["LocalTax"] = 0m;
                    detail.Rows.Add(line);
                }
                line["LocalTaxableAmt"] = (decimal)line["LocalTaxableAmt"] + amt;
                line["LocalTax"] = (decimal)line["LocalTax"] + tax;
                if (kind == KindSalesTax)
                {
                    salesAmt += amt;
                    salesTax += tax;
                }
                else if (kind == KindServiceTax)
                {
                    serviceAmt += amt;
                    serviceTax += tax;
                }
            }
            master.Rows.Add(fromDate.Date, toDate.Date, salesAmt, salesTax, serviceAmt, serviceTax, salesTax + serviceTax);
            ds.Relations.Add(RelationName, master.Columns["FromDate"], detail.Columns["FromDate"], false);
            return ds;
        }

        /// <summary>
        /// SST-02A: the imported taxable services (GSTHelper's imported service codes) of the
        /// period, one detail line a document, and the master's totals of value and service tax.
        /// </summary>
        public static DataSet BuildSST02A(DataTable taxTrans, DateTime fromDate, DateTime toDate)
        {
            DataSet ds = new DataSet("SST02A");
            DataTable master = ds.Tables.Add(MasterTableName);
            master.Columns.Add("FromDate", typeof(DateTime));
            master.Columns.Add("ToDate", typeof(DateTime));
            master.Columns.Add("ServiceValue", typeof(decimal));
            master.Columns.Add("ServiceTax", typeof(decimal));

            DataTable detail = ds.Tables.Add(DetailTableName);
            detail.Columns.Add("FromDate", typeof(DateTime));
            detail.Columns.Add("DocNo", typeof(string));
            detail.Columns.Add("DocDate", typeof(DateTime));
            detail.Columns.Add("GovtTaxCode", typeof(string));
            detail.Columns.Add("LocalTaxableAmt", typeof(decimal));
            detail.Columns.Add("LocalTax", typeof(decimal));

            decimal value = 0, tax = 0;
            foreach (DataRow row in taxTrans.Rows)
            {
                string code = row["GovtTaxCode"] == DBNull.Value ? null : row["GovtTaxCode"].ToString().Trim().ToUpperInvariant();
                if (code == null || !GSTHelper.mySSTImportedServiceTaxCodeList.Contains(code))
                    continue;
                decimal amt = CYDETOR.Data.Convert.ToDecimal(row["LocalTaxableAmt"]);
                decimal lineTax = CYDETOR.Data.Convert.ToDecimal(row["LocalTax"]);
                detail.Rows.Add(fromDate.Date, row["DocNo"], row["DocDate"], code, amt, lineTax);
                value += amt;
                tax += lineTax;
            }
            master.Rows.Add(fromDate.Date, toDate.Date, value, tax);
            ds.Relations.Add(RelationName, master.Columns["FromDate"], detail.Columns["FromDate"], false);
            return ds;
        }

        /// <summary>An empty table of the columns LoadTaxTrans returns.</summary>
        public static DataTable NewTaxTransTable()
        {
            DataTable table = new DataTable("TaxTrans");
            table.Columns.Add("SourceType", typeof(string));
            table.Columns.Add("SourceKey", typeof(long));
            table.Columns.Add("DocNo", typeof(string));
            table.Columns.Add("DocDate", typeof(DateTime));
            table.Columns.Add("TaxDate", typeof(DateTime));
            table.Columns.Add("TaxType", typeof(string));
            table.Columns.Add("GovtTaxCode", typeof(string));
            table.Columns.Add("SupplyPurchase", typeof(string));
            table.Columns.Add("LocalTaxableAmt", typeof(decimal));
            table.Columns.Add("LocalTax", typeof(decimal));
            return table;
        }
    }
}
