/*
 * Gathers debtor aging results across calls for a growing set of debtor codes, and builds a
 * one-row table of aging bucket captions for reports. The constructor creates an empty debtor-code
 * table keyed on DebtorCode. Each GetDebtorAging call adds only the codes not seen before and runs
 * the aging inquiry for just those codes as of today. It appends the master and detail results to
 * the held tables, recomputes BalanceAfterPDC on every held row, then rebuilds the caption table.
 * ResetAgingData clears the held rows so the same instance can gather a fresh set.
 */
using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Utils;
using CYDETOR.TelroNex.ARAP.DebtorAging;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.ARAP.Report;
using System.Collections;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Sales
{
    public class CalculateAging
    {
        protected DBSetting myDBSetting = null;

        /// <summary>
        /// Its primary key on DebtorCode lets Rows.Find tell which debtors have already been
        /// fetched.
        /// </summary>
        DataTable myDebtorCode;
        /// <summary>
        /// Null until the first GetDebtorAging call; after that it holds the Master rows from every
        /// call since the last reset.
        /// </summary>
        DataTable myAging;
        DataTable myAgingDetail;

        /// <summary>
        /// These two hold only the latest inquiry's result, unlike myAging and myAgingDetail, which
        /// accumulate.
        /// </summary>
        DataTable myResultDataTable;
        DataTable myResultDetailDataTable;

        /// <summary>
        /// Replaced on every GetDebtorAging call with a fresh one-row table of 48 string columns.
        /// </summary>
        DataTable reportOptionTable;



        /// <summary>
        /// The setters replace tables wholesale; a debtor-code table set here without a primary key
        /// makes Rows.Find in GetDebtorAging throw.
        /// </summary>
        public DataTable DebtorCodeDataTable
        {
            get
            {
                return this.myDebtorCode;
            }
            set
            {
                this.myDebtorCode = value;
            }
        }
        public DataTable AgingDataTable 
        {
            get
            {
                return this.myAging;
            }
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
                return this.reportOptionTable;
            }
            set
            {
                this.reportOptionTable = value;
            }
        }

        public CalculateAging(DBSetting dbSetting)
        {
            this.myDBSetting = dbSetting;
            this.BuildDebtorCodeTmpTable();
        }

        /// <summary>
        /// Uses account-currency amounts.
        /// </summary>
        public void GetDebtorAging(ArrayList debtorCode)
        {
            GetDebtorAging(debtorCode, MultiCurrencyMethod.AccountCurrency);
        }

        public void GetDebtorAging(ArrayList debtorCode, MultiCurrencyMethod currencyMethod)
        {
            ArrayList debtorCodeADC = new ArrayList();

            //insert debtorCode
            foreach (string dCode in debtorCode)
            {
                // Only unseen codes are queried, so duplicates in the list or repeat calls don't
                // append a debtor twice. For example, after a call with A and B, a call with B and
                // C runs the inquiry for C alone.
                if (this.myDebtorCode.Rows.Find(dCode) == null)
                {
                    System.Data.DataRow dr = this.myDebtorCode.NewRow();
                    dr["DebtorCode"] = dCode;

                    this.myDebtorCode.Rows.Add(dr);

                    debtorCodeADC.Add(dCode);
                }
            }

            //retrieve debtor aging
            DebtorAgingCriteria criteria;
            criteria = new DebtorAgingCriteria();
            // Aging is taken as of today's date with zero-balance debtors excluded, so a debtor
            // can add no rows at all.
            criteria.ReportDate = DateTime.Today;
            criteria.DebtorFilter.ByIndividual((string[])debtorCodeADC.ToArray(typeof(string)));
            criteria.ShowMultiCurrencyMethod = currencyMethod;
            criteria.ShowGroupCompany = false;
            criteria.ShowSubCompany = false;
            criteria.IncludeZeroBalance = false;

            DebtorAging agingCalculator = DebtorAging.Create(myDBSetting);

            agingCalculator.Inquire(criteria);

            DataSet ds = agingCalculator.ResultDataSet;

            // Get DataTable from DataSet.
            this.myResultDataTable = ds.Tables["Master"];
            this.myResultDetailDataTable = ds.Tables["Detail"];

           //merge resultDataTable to aging
            if (this.myAging == null)
            {
                // The first call copies schema and rows; later calls import rows into that schema,
                // matching columns by name.
                this.myAging = this.myResultDataTable.Copy();
            }
            else
            {
                foreach (DataRow row in this.myResultDataTable.Rows)
                {
                    this.myAging.ImportRow(row);
                }
            }

            //merge resultDetailDataTable to agingDetail
            if (this.myAgingDetail == null)
            {
                this.myAgingDetail = this.myResultDetailDataTable.Copy();
            }
            else
            {
                foreach (DataRow row in this.myResultDetailDataTable.Rows)
                {
                    this.myAgingDetail.ImportRow(row);
                }
            }

            // The column is added once, but the loop below still recomputes every held row,
            // including those from earlier calls.
            if (!this.myAging.Columns.Contains("BalanceAfterPDC"))
            {
                
                this.myAging.Columns.Add("BalanceAfterPDC", Type.GetType("System.Decimal"));
                //compute balance after pdc
            }
            foreach (DataRow row in this.myAging.Rows)
            {
                // A null PDCheque is written back as 0 so the subtraction works. For example,
                // Balance 1000 with PDCheque null gives 1000, and with PDCheque 250 gives 750.
                if (row["PDCheque"] == System.DBNull.Value)
                {
                    row["PDCheque"] = 0;
                }
                row["BalanceAfterPDC"] = Convert.ToDecimal(row["Balance"]) - Convert.ToDecimal(row["PDCheque"]);
            }

            this.GenerateAgingWord();
        }

        private void BuildDebtorCodeTmpTable()
        {
            this.myDebtorCode = new DataTable();
            this.myDebtorCode.Columns.Add("DebtorCode");
            this.myDebtorCode.PrimaryKey = new System.Data.DataColumn[] { this.myDebtorCode.Columns["DebtorCode"] };
        }

        private void GenerateAgingWord()
        {
            // Must equal the bucket count in BuildReportTable, because AgingWord0 to AgingWord23
            // are looked up by name; a larger count would hit a missing column.
            int bucketSize = 24;

            this.BuildReportTable();

            DataRow row = this.reportOptionTable.NewRow();

            // Captions use DateTime.Now, while the inquiry itself uses DateTime.Today.
            AgingWord word = new AgingWord(this.myDBSetting, bucketSize, DateTime.Now);

            for (int i = 0; i < bucketSize; i++)
            {
                row["AgingWord" + i] = word.GetWord(i);
                row["AgingAboveWord" + i] = word.GetAboveWord(i);
            }

            this.reportOptionTable.Rows.Add(row);
        }

        private void BuildReportTable()
        {
            int bucketSize = 24;

            this.reportOptionTable = new DataTable();

            // Each bucket gets a caption column and an "above" caption column, so 24 buckets give
            // 48 columns.
            for (int i = 0; i < bucketSize; i++)
            {
                DataColumn col = new DataColumn();
                col.DataType = typeof(string);
                col.Caption = "AgingWord" + i;
                col.ColumnName = "AgingWord" + i;
                reportOptionTable.Columns.Add(col);

                col = new DataColumn();
                col.DataType = typeof(string);
                col.Caption = "AgingAboveWord" + i;
                col.ColumnName = "AgingAboveWord" + i;
                reportOptionTable.Columns.Add(col);
            }
        }

        /// <summary>
        /// Call only after GetDebtorAging, because myAging and myAgingDetail are null before that.
        /// </summary>
        public void ResetAgingData()
        {
            // Clearing the debtor codes as well means the next GetDebtorAging call fetches every
            // debtor it is given again. The table schemas, including the added BalanceAfterPDC
            // column, are kept.
            this.myDebtorCode.Rows.Clear();
            this.myAging.Rows.Clear();
            this.myAgingDetail.Rows.Clear();
        }
    }
}
