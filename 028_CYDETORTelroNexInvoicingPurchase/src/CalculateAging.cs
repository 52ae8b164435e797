/*
 * Runs a creditor aging inquiry for a list of creditor codes and accumulates the results in
 * in-memory tables across calls. Each call to GetCreditorAging queries CreditorAging for today's
 * date and appends its master and detail rows to the stored tables. It then recomputes a
 * BalanceAfterPDC column on every master row and rebuilds a one-row table of 24 aging bucket
 * captions. Callers read the results through the table properties, and ResetAgingData clears the
 * stored creditor codes and master rows between runs.
 */
namespace CYDETOR.TelroNex.Invoicing.Purchase
{
    using CYDETOR.TelroNex.ARAP;
    using CYDETOR.TelroNex.ARAP.CreditorAging;
    using CYDETOR.TelroNex.ARAP.Report;
    using CYDETOR.TelroNex.SearchFilter;
    using CYDETOR.Data;
    using System;
    using System.Collections;
    using System.Data;

    public class CalculateAging
    {
        /// <summary>
        /// Master aging rows gathered over every GetCreditorAging call since the last reset; null
        /// until the first call.
        /// </summary>
        private DataTable myAging;
        private DataTable myAgingDetail;
        protected DBSetting myDBSetting;
        /// <summary>
        /// Creditor codes already requested, keyed on CreditorCode so repeated codes are detected
        /// with Rows.Find.
        /// </summary>
        private DataTable myCreditorCode;
        private DataTable myResultDataTable;
        private DataTable myResultDetailDataTable;

        /// <summary>
        /// One row of caption strings for the aging buckets, rebuilt on each inquiry.
        /// </summary>
        private DataTable reportOptionTable;

        public CalculateAging(DBSetting dbSetting)
        {
            this.myDBSetting = dbSetting;
            this.BuildCreditorCodeTmpTable();
        }

        /// <summary>
        /// The primary key is required, because Rows.Find in GetCreditorAging throws on a table
        /// without one.
        /// </summary>
        private void BuildCreditorCodeTmpTable()
        {
            this.myCreditorCode = new DataTable();
            this.myCreditorCode.Columns.Add("CreditorCode");
            this.myCreditorCode.PrimaryKey = new DataColumn[] { this.myCreditorCode.Columns["CreditorCode"] };
        }

        /// <summary>
        /// Creates 48 string columns, AgingWord0 to AgingWord23 and AgingAboveWord0 to
        /// AgingAboveWord23, with each pair added together per index.
        /// </summary>
        private void BuildReportTable()
        {
            reportOptionTable = new DataTable();            
            for (int i = 0; i < 24; i++)
            {
                DataColumn column = new DataColumn();
                column.DataType = typeof(string);
                column.Caption = "AgingWord" + i.ToString();
                column.ColumnName = "AgingWord" + i.ToString();
                reportOptionTable.Columns.Add(column);

                DataColumn abovecolumn = new DataColumn();
                abovecolumn.DataType = typeof(string);
                abovecolumn.Caption = "AgingAboveWord" + i.ToString();
                abovecolumn.ColumnName = "AgingAboveWord" + i.ToString();
                reportOptionTable.Columns.Add(abovecolumn);
            }
        }

        /// <summary>
        /// Replaces any earlier caption table, so the table always holds exactly one row.
        /// </summary>
        private void GenerateAgingWord()
        {
            this.BuildReportTable();

            DataRow r = this.reportOptionTable.NewRow();
            // The count of 24 must match the loop bounds here and in BuildReportTable, or the
            // column lookups by name fail.
            AgingWord aw = new AgingWord(this.myDBSetting, 24, DateTime.Now);

            for (int i = 0; i < 24; i++)
            {
                r[("AgingWord" + i)] = aw.GetWord(i);
                r[("AgingAboveWord" + i)] = aw.GetAboveWord(i);
            }

            this.reportOptionTable.Rows.Add(r);            
        }

        public void GetCreditorAging(ArrayList creditorCode)
        {
            this.GetCreditorAging(creditorCode, MultiCurrencyMethod.LocalCurrencyByDocument);
        }

        /// <summary>
        /// Every element of creditorCode must be a string, or the foreach cast and the ToArray call
        /// throw.
        /// </summary>
        public void GetCreditorAging(ArrayList creditorCode, MultiCurrencyMethod currencyMethod)
        {
            Filter filter = new Filter("Creditor", "AccNo");
            filter.Type = FilterType.ByIndividual;
            foreach (string str in creditorCode)
            {
                // A code seen in an earlier call, or repeated in this list, is recorded only once.
                if (this.myCreditorCode.Rows.Find(str) == null)
                {
                    filter.Add(str);
                    DataRow row = this.myCreditorCode.NewRow();
                    row["CreditorCode"] = str;
                    this.myCreditorCode.Rows.Add(row);
                }
            }
            CreditorAgingCriteria criteria = new CreditorAgingCriteria();
            criteria.ReportDate = DateTime.Today;
            // The criteria receive the full list passed in, including codes already recorded.
            criteria.CreditorFilter.ByIndividual((string[])creditorCode.ToArray(typeof(string)));
            criteria.ShowMultiCurrencyMethod = currencyMethod;
            criteria.ShowGroupCompany = false;
            criteria.ShowSubCompany = false;
            criteria.IncludeZeroBalance = false;
            CreditorAging aging = CreditorAging.Create(this.myDBSetting);
            aging.Inquire(criteria);
            DataSet resultDataSet = aging.ResultDataSet;

            myResultDataTable = resultDataSet.Tables["Master"];
            myResultDetailDataTable = resultDataSet.Tables["Detail"];

            // The first call copies the result schema and rows; later calls only import rows into
            // that existing table.
            if (myAging == null)
            {
                myAging = myResultDataTable.Copy();
            }
            else
            {    
                foreach (DataRow r in myResultDataTable.Rows)
                {
                    myAging.ImportRow(r);
                }
            }

            if (myAgingDetail == null)
            {
                myAgingDetail = myResultDetailDataTable.Copy();
            }
            else
            {
                foreach (DataRow r in myResultDetailDataTable.Rows)
                {
                    myAgingDetail.ImportRow(r);
                } 
            }

            // The column is added once and kept, since ResetAgingData clears rows but not columns.
            if (!myAging.Columns.Contains("BalanceAfterPDC"))
            {
                myAging.Columns.Add("BalanceAfterPDC", System.Type.GetType("System.Decimal"));
            }
            foreach (DataRow row in this.myAging.Rows)
            {
                // A null PDCheque is written back as 0, so the stored row changes as well as the
                // computed balance.
                if (row["PDCheque"] == DBNull.Value)
                {
                    row["PDCheque"] = 0;
                }
                // Recomputed for all rows, including earlier ones. For example, Balance 1000 with
                // PDCheque 250 gives 750, and a null PDCheque gives 1000.
                row["BalanceAfterPDC"] = CYDETOR.Data.Convert.ToDecimal(row["Balance"]) - CYDETOR.Data.Convert.ToDecimal(row["PDCheque"]);
            }
            this.GenerateAgingWord();
        }

        /// <summary>
        /// GetCreditorAging must have run first, since myAging is null until then. The detail table
        /// and the caption table are left as they are.
        /// </summary>
        public void ResetAgingData()
        {
            this.myCreditorCode.Rows.Clear();
            this.myAging.Rows.Clear();
        }

        public DataTable CreditorCodeDataTable
        {
            get
            {
                return this.myCreditorCode;
            }
            // A replacement table needs a primary key on CreditorCode for the next
            // GetCreditorAging call to work.
            set
            {
                this.myCreditorCode = value;
            }
        }

        public DataTable AgingDataTable
        {
            get
            {
                return this.myAging;
            }
            // Setting null makes the next GetCreditorAging copy a fresh table instead of
            // appending.
            set
            {
                this.myAging = value;
            }
        }

        public DataTable AgingDetailDataTable
        {
            get
            {
                return this.myAgingDetail;
            }
            set
            {
                this.myAgingDetail = value;
            }
        }

        public DataTable ReportOptionAgingDataTable
        {
            get
            {
                return reportOptionTable;
            }
            set
            {
                reportOptionTable = value;
            }
        }
    }
}
