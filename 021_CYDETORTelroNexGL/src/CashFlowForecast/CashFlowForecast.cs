/*
 * Builds a cash-flow forecast as two related DataTables: detail rows for beginning cash, expenses,
 * receivables, payables, configured adjustments and ending cash, and one master row per section
 * holding section totals for each period column. Create returns the SQL Server subclass, and the
 * protected virtual Query methods are where that subclass is expected to load the GL cash
 * accounts, debtor and creditor lists and per-period invoice totals. Inquire drives everything in
 * a fixed order: opening balance first, then recurring expenses, debtor and creditor aging,
 * adjustments, and finally the ending balances, which roll forward into the next column's
 * beginning cash. Period boundaries all come from CalculateDateByFrequency, so myFromDate and
 * myFrequency are shared state that must be set before any period math runs. Recurring items are
 * spread over columns by repeatedly advancing a NextOccurDate column with GetNextOccurDate and
 * scaling amounts with GetAmountByFrequency.
 */
using System;
using System.Data;
using System.Collections.Generic;
using CYDETOR.Data;
using DevExpress.XtraEditors;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.GL.CashFlowForecast
{
    /// <summary>
    /// Detail rows hold Name, Section and CompanyName at indexes 0 to 2, so period column i sits at
    /// index i + 3, which is why Inquire writes to dr[i + 3]. DocKey is appended only after Column0
    /// to Column9 have been added.
    /// </summary>
    public class CashFlowForecast
    {
        /// <summary>
        /// Assigned only by Create. Every query and helper object (expenses, adjustments, aging,
        /// account balances) is built from this setting.
        /// </summary>
        protected DBSetting myDBSetting;
        protected DataSet myDsCashFlowForecast;
        /// <summary>
        /// Set on each Inquire and read by ReportBuilderString to decide whether a row limit is
        /// returned.
        /// </summary>
        private Boolean IsReportBuilder;
        /// <summary>
        /// Start of the first period. Inquire stores it before anything else runs, because
        /// BeginningCash, GetNextDate and CalculateDateByFrequency all read it.
        /// </summary>
        protected DateEdit myFromDate;
        private DataTable myAging;
        private DataTable myAgingDetail;

        /// <summary>
        /// Expected to be filled by QueryDebtorCode with DebtorCode and DebtorName columns. Inquire
        /// adds one Accounts Receivable detail row for each row here.
        /// </summary>
        protected DataTable myDebtorTable;

        public DataTable DebtorTable
        {
            get { return myDebtorTable; }
            set { myDebtorTable = value; }
        }

        /// <summary>
        /// Expected to be filled by QueryCreditorCode with CreditorCode and CreditorName columns.
        /// Inquire adds one Accounts Payable detail row for each row here.
        /// </summary>
        protected DataTable myCreditorTable;

        public DataTable CreditorTable
        {
            get { return myCreditorTable; }
            set { myCreditorTable = value; }
        }

        public DataTable AgingDataTable
        {
            get { return myAging; }
            set { myAging = value; }
        }

        public DataTable AgingDetailDataTable
        {
            get { return myAgingDetail; }
            set { myAgingDetail = value; }
        }

        /// <summary>
        /// Null until the first Inquire. Each call to BuildMasterTable then replaces it with a new
        /// DataSet.
        /// </summary>
        public DataSet DsCashFlowForecast
        {
            get { return myDsCashFlowForecast; }
        }

        /// <summary>
        /// GL accounts whose balances make up beginning cash. BeginningCash reads its AccNo column
        /// after QueryBeginningCash has run.
        /// </summary>
        protected DataTable myGLMastTable;
        /// <summary>
        /// Detail grid, recreated by CreateCashFlowForecastTable on every Inquire.
        /// </summary>
        protected DataTable myCashFlowForecast;

        public DataTable CashFlowForecastTable
        {
            get { return myCashFlowForecast; }
            set { myCashFlowForecast = value; }
        }

        protected DataTable myExpensesTable;

        /// <summary>
        /// One row per section, holding per-column sums of the detail rows. It is rebuilt by
        /// BuildMasterTable.
        /// </summary>
        protected DataTable myMasterTable;

        public DataTable MasterTable
        {
            get { return myMasterTable; }
            set { myMasterTable = value; }
        }

        /// <summary>
        /// Chooses how period boundaries are stepped, and its ToString is also compared against
        /// each item's frequency text in GetAmountByFrequency. It must be set before Inquire.
        /// </summary>
        protected Frequency myFrequency;

        public Frequency Frequency
        {
            get { return myFrequency; }
            set { myFrequency = value; }
        }

        /// <summary>
        /// Sum of the GL cash account balances up to the day before myFromDate. It is written by
        /// BeginningCash and placed in Column0 of the Beginning Cash row.
        /// </summary>
        protected decimal myOpening = decimal.Zero;
        protected decimal myDebtorAmount = decimal.Zero;
        protected decimal myCreditorAmount = decimal.Zero;
        protected decimal myExpensesAmount = decimal.Zero;

        /// <summary>
        /// Keep the last expense and adjustment queries. Inquire adds a NextOccurDate column to
        /// their tables and advances it period by period.
        /// </summary>
        private Expenses expenses;
        private Adjustment adjustment;

        /// <summary>
        /// Instances come only from Create or from a subclass, because this constructor is
        /// protected.
        /// </summary>
        protected CashFlowForecast()
        {
        }

        /// <summary>
        /// Picks the implementation from the server type and attaches the DBSetting to it. SQL
        /// Server is the only type given an instance.
        /// </summary>
        public static CashFlowForecast Create(DBSetting dbSetting)
        {
            CashFlowForecast CashFlowForecast = null;
            if (dbSetting.ServerType == DBServerType.SQLSERVER)
            {
                CashFlowForecast = new CashFlowForecastSQL();
            }
            else
            {
                // Any other server type goes to the DBSetting helper that raises the not-supported
                // error.
                dbSetting.ThrowServerTypeNotSupportedException();
            }

            CashFlowForecast.myDBSetting = dbSetting;
            return CashFlowForecast;
        }

        /// <summary>
        /// Fills the forecast for columnCount periods starting at fromDate. Only Column0 to Column9
        /// exist, so columnCount selects how many of those ten get values. The steps depend on one
        /// another: expense rows must exist before they are accumulated, AR and AP rows before the
        /// aging loops, adjustment rows before their DocKey lookup, and all totals before the
        /// ending balance.
        /// </summary>
        public void Inquire(DateEdit fromDate, int columnCount, Boolean IsReportBuilder)
        {
            this.IsReportBuilder = IsReportBuilder;
            myFromDate = fromDate;
            // End of the last period, which is the next boundary plus columnCount - 1 periods. It
            // is used as the report date for both aging inquiries.
            DateTime AR_AP_reportDate = CalculateDateByFrequency(columnCount);

            #region Beginning Cash

            BeginningCash();
            CreateCashFlowForecastTable();
            // The ten period columns default to 0, so later code can add to a cell without first
            // checking for DBNull.
            for (int i = 0; i < 10; i++)
            {
                myCashFlowForecast.Columns.Add(AddColumn("Column" + i.ToString(), "Column" + i.ToString(), typeof(decimal), true, 0));
            }

            #endregion

            #region Debtor Code and Creditor Code

            QueryDebtorCode();
            QueryCreditorCode();

            #endregion

            #region Expenses

            // Per-period running totals. dArrLineTotal collects inflows (receivables plus Cash and
            // AR adjustments). dArrCreditorLineTotal collects those same inflows minus payables
            // and AP adjustments. expLineTotal collects expenses.
            decimal[] dArrLineTotal = new decimal[columnCount];
            decimal[] dArrCreditorLineTotal = new decimal[columnCount];
            decimal[] expLineTotal = new decimal[columnCount];

            // dr stays in scope until the end of Inquire: the ending-balance loop reads its column
            // i as the beginning cash of period i and writes the following column.
            DataRow dr = myCashFlowForecast.NewRow();
            dr["Section"] = "Cash";
            dr["Name"] = "Beginning Cash";
            dr[3] = myOpening;
            myCashFlowForecast.Rows.Add(dr);

            expenses = Expenses.Create(myDBSetting);

            DateTime startDate = myFromDate.DateTime;
            DateTime endDate = CalculateDateByFrequency(columnCount);
            // Expenses are queried once for the whole forecast span, and each period then filters
            // this one table in memory.
            expenses.QueryExpensesWithDate(startDate, endDate);
            expenses.ExpensesTable.Columns.Add(AddColumn("NextOccurDate", "NextOccurDate", typeof(DateTime), true));

            foreach (DataRow r in expenses.ExpensesTable.Rows)
            {
                // Sets each expense's first due date on or after the forecast start, or
                // DateTime.MinValue when the schedule has already ended.
                r["NextOccurDate"] = GetNextOccurDate(Convert.ToDateTime(r["StartDate"]), Convert.ToDateTime(r["EndDate"]), r["Frequency"].ToString(), myFromDate.DateTime);

                // Expenses that share an AccNo are merged into a single Expenses row, and their
                // amounts are added together in the period loop.
                if (this.GetRowByNameAndSection(r["AccNo"].ToString(), "Expenses") == null)
                {
                    DataRow ddr = myCashFlowForecast.NewRow();
                    ddr["Section"] = "Expenses";
                    ddr["Name"] = r["AccNo"].ToString();
                    myCashFlowForecast.Rows.Add(ddr);
                }
            }

            // Period i runs from its start up to, but not including, its end. Example with Monthly
            // and a start on the 15th: period 0 runs from the 15th to the 1st of the next month,
            // and period 1 covers the month after that.
            for (int i = 0; i < columnCount; i++)
            {
                if (i == 0)
                    startDate = myFromDate.DateTime;
                else
                    startDate = CalculateDateByFrequency(i);

                endDate = CalculateDateByFrequency(i + 1);

                // Only expenses whose next due date falls inside this period are taken. An expense
                // that is not due here keeps its NextOccurDate for a later period.
                DataRow[] drArr = expenses.ExpensesTable.Select("NextOccurDate >= '" + startDate.ToString() + "' AND NextOccurDate < '" + endDate.ToString() + "'");
                foreach (DataRow r in drArr)
                {
                    DataRow rr = this.GetRowByNameAndSection(r["AccNo"].ToString(), "Expenses");
                    rr["CompanyName"] = r["Description"];
                    decimal amount;
                    // When the expense's EndDate is at least two days before the period end, the
                    // day after EndDate is used as the cutoff so no occurrences are counted past
                    // the end.
                    if (Convert.ToDateTime(r["EndDate"]).AddDays(1) <= endDate.AddDays(-1) && r["EndDate"].ToString() != "")
                    {
                        amount = GetAmountByFrequency(Convert.ToDateTime(r["NextOccurDate"]), r["Frequency"].ToString(), Convert.ToDateTime(r["EndDate"]).AddDays(1), myFrequency.ToString(), Convert.ToDecimal(r["Amount"]));
                    }
                    else
                    {
                        amount = GetAmountByFrequency(Convert.ToDateTime(r["NextOccurDate"]), r["Frequency"].ToString(), endDate, myFrequency.ToString(), Convert.ToDecimal(r["Amount"]));
                    }

                    // Adds rather than assigns, because several expenses can share one AccNo row.
                    rr[i + 3] = Convert.ToDecimal(rr[i + 3]) + amount;
                    // After an expense contributes, its next due date moves to the first
                    // occurrence on or after this period's end, so it is not counted again in this
                    // column.
                    if (amount != decimal.Zero)
                    {
                        r["NextOccurDate"] = GetNextOccurDate(Convert.ToDateTime(r["NextOccurDate"]), Convert.ToDateTime(r["EndDate"]), r["Frequency"].ToString(), endDate);
                    }
                    expLineTotal[i] = expLineTotal[i] + amount;
                }
            }

            #endregion

            #region Debtor Code

            // Every debtor gets a row, including debtors that end up with zero in every column.
            foreach (DataRow r in myDebtorTable.Rows)
            {
                DataRow rr = myCashFlowForecast.NewRow();
                rr["Section"] = "Accounts Receivable";
                rr["Name"] = r["DebtorCode"].ToString();
                rr["CompanyName"] = r["DebtorName"].ToString();
                myCashFlowForecast.Rows.Add(rr);
            }

            // Snapshot of the AR rows, so the period loop does not search the whole table on each
            // pass.
            DataRow[] drDebtorArr = myCashFlowForecast.Select("Section = 'Accounts Receivable'");

            #endregion

            DataTable CreditNote_OR_ReceiptCashTable = new DataTable();
            CreditNote_OR_ReceiptCashTable = LocalCurrency.Create(myDBSetting).GetCurrencyRate(true, CreditNote_OR_ReceiptCashTable);

            #region Aging

            System.Collections.ArrayList arrExcludeOperators = new System.Collections.ArrayList();
            CYDETOR.TelroNex.SearchFilter.Filter filter = new CYDETOR.TelroNex.SearchFilter.Filter("", "");

            CYDETOR.TelroNex.ARAP.DebtorAging.DebtorAging oDebtorAging;
            CYDETOR.TelroNex.ARAP.DebtorAging.DebtorAgingCriteria CriteriaDebtor = new CYDETOR.TelroNex.ARAP.DebtorAging.DebtorAgingCriteria();

            // Runs debtor aging once, as of the end of the forecast, leaving out zero-balance
            // documents. Its Detail table supplies the credit note and receipt amounts for each
            // period.
            oDebtorAging = CYDETOR.TelroNex.ARAP.DebtorAging.DebtorAging.Create(this.myDBSetting);

            CriteriaDebtor.ReportDate = AR_AP_reportDate;
            CriteriaDebtor.IncludeZeroBalance = false;
            CriteriaDebtor.ShowGroupCompany = false;
            CriteriaDebtor.ShowSubCompany = false;

            oDebtorAging.Inquire(CriteriaDebtor);

            DataSet ds = oDebtorAging.ResultDataSet;
            string strCode = "";

            for (int i = 0; i < columnCount; i++)
            {
                if (i == 0)
                    startDate = myFromDate.DateTime;
                else
                    startDate = CalculateDateByFrequency(i);

                endDate = CalculateDateByFrequency(i + 1);

                // Per-period invoice and debit note totals keyed by debtor code. Rows.Find needs a
                // primary key on the code column, so the table returned here must have one.
                DataTable restulrInvAndDNtable = QueryARInvoiceAndARDebitNoteAmount(startDate, endDate);

                foreach (DataRow rr in drDebtorArr)
                {
                    strCode = rr["Name"].ToString();
                    // Sums outstanding credit note, receipt and refund documents for this debtor
                    // dated inside the period. The debtor code has its quotes doubled so it can
                    // sit inside the filter string.
                    Decimal decTotal = Convert.ToDecimal(ds.Tables["Detail"].Compute("Sum(Outstanding)", "(DocType ='CN' or DocType = 'CON' or DocType='OR' or DocType = 'RCHQ' or DocType ='RF' or DocType='RFRQ') AND DebtorCode = '" + strCode.Replace("'", "''") + "' AND DocDate >= '" + startDate.ToString() + "' AND DocDate < '" + endDate.ToString() + "'"));
                    DataRow dr1;
                    dr1 = restulrInvAndDNtable.Rows.Find(strCode);
                    if (dr1 != null)
                    {
                        decTotal = decTotal + Convert.ToDecimal(dr1["Outstanding"]);
                    }
                    rr[i + 3] = decTotal;

                    // Receivables count toward both cash available and the ending balance.
                    dArrLineTotal[i] = dArrLineTotal[i] + decTotal;
                    dArrCreditorLineTotal[i] = dArrCreditorLineTotal[i] + decTotal;
                }
            }

            #endregion

            // Added after the AR rows, while its per-period values are only filled in at the very
            // end, after all totals are known.
            DataRow drCashAvailable = myCashFlowForecast.NewRow();
            drCashAvailable["Name"] = "Cash Available for Disbursement";
            drCashAvailable["Section"] = "Cash Available for Disbursement";
            myCashFlowForecast.Rows.Add(drCashAvailable);

            // Every creditor gets a row, as debtors do above.
            foreach (DataRow r in myCreditorTable.Rows)
            {
                DataRow rr = myCashFlowForecast.NewRow();
                rr["Section"] = "Accounts Payable";
                rr["Name"] = r["CreditorCode"].ToString();
                rr["CompanyName"] = r["CreditorName"].ToString();
                myCashFlowForecast.Rows.Add(rr);
            }

            DataRow[] drCreditorArr = myCashFlowForecast.Select("Section = 'Accounts Payable'");

            System.Collections.ArrayList c = new System.Collections.ArrayList();

            CYDETOR.TelroNex.ARAP.CreditorAging.CreditorAging oCreditorAging;
            CYDETOR.TelroNex.ARAP.CreditorAging.CreditorAgingCriteria CriteriaCreditor = new CYDETOR.TelroNex.ARAP.CreditorAging.CreditorAgingCriteria();

            // Mirrors the debtor aging step, with PV in place of OR in the document types that are
            // summed.
            oCreditorAging = CYDETOR.TelroNex.ARAP.CreditorAging.CreditorAging.Create(this.myDBSetting);

            CriteriaCreditor.ReportDate = AR_AP_reportDate;
            CriteriaCreditor.IncludeZeroBalance = false;
            CriteriaCreditor.ShowGroupCompany = false;
            CriteriaCreditor.ShowSubCompany = false;

            oCreditorAging.Inquire(CriteriaCreditor);

            ds = oCreditorAging.ResultDataSet;

            for (int i = 0; i < columnCount; i++)
            {
                if (i == 0)
                    startDate = myFromDate.DateTime;
                else
                    startDate = CalculateDateByFrequency(i);

                endDate = CalculateDateByFrequency(i + 1);

                DataTable restulrInvAndDNtable = QueryAPInvoiceAndAPDebitNoteAmount(startDate, endDate);

                foreach (DataRow rr in drCreditorArr)
                {
                    strCode = rr["Name"].ToString();
                    Decimal decTotal = Convert.ToDecimal(ds.Tables["Detail"].Compute("Sum(Outstanding)", "(DocType ='CN' or DocType = 'CON' or DocType='PV' or DocType = 'RCHQ' or DocType ='RF' or DocType='RFRQ') AND CreditorCode = '" + strCode.Replace("'", "''") + "' AND DocDate >= '" + startDate.ToString() + "' AND DocDate < '" + endDate.ToString() + "'"));
                    DataRow dr1;
                    dr1 = restulrInvAndDNtable.Rows.Find(strCode);
                    if (dr1 != null)
                    {
                        decTotal = decTotal + Convert.ToDecimal(dr1["Outstanding"]);
                    }

                    rr[i + 3] = decTotal;

                    // Payables reduce only the ending-balance total. Cash Available for
                    // Disbursement is computed before payments.
                    dArrCreditorLineTotal[i] = dArrCreditorLineTotal[i] - decTotal;
                }
            }

            // DocKey links detail rows to adjustment records. Rows added before this column exist
            // get DBNull for it.
            myCashFlowForecast.Columns.Add("DocKey", typeof(string));
            DataRow drLineTotal;
            for (int j = 0; j < 4; j++)
            {
                String Section = "";
                if (j == 0)
                    Section = "Cash";
                else if (j == 1)
                    Section = "Accounts Receivable";
                else if (j == 2)
                    Section = "Expenses";
                else if (j == 3)
                    Section = "Accounts Payable";

                // Adds one row for each adjustment line configured in the CashFlowForecast table
                // for the section, in the order Cash, Accounts Receivable, Expenses, Accounts
                // Payable.
                DataTable dtCashFlowForecast = myDBSetting.GetDataTable("SELECT DocKey,Description FROM CashFlowForecast WHERE SECTION =@Section", false,
                     new System.Data.SqlClient.SqlParameter("@Section", Section));

                if (dtCashFlowForecast.Rows.Count != 0)
                {
                    foreach (DataRow r in dtCashFlowForecast.Rows)
                    {
                        drLineTotal = myCashFlowForecast.NewRow();
                        drLineTotal["Name"] = r["Description"];
                        drLineTotal["Section"] = Section;
                        drLineTotal["DocKey"] = r["DocKey"];
                        myCashFlowForecast.Rows.Add(drLineTotal);
                    }
                }
                else
                {
                    // When no lines are configured, a single empty Adjustment row keeps the
                    // section present, so each of these four sections always has at least one row.
                    drLineTotal = myCashFlowForecast.NewRow();
                    drLineTotal["Name"] = "Adjustment";
                    drLineTotal["Section"] = Section;
                    myCashFlowForecast.Rows.Add(drLineTotal);
                }
            }

            // Adjustments are scheduled exactly like expenses: one query for the whole span, then
            // per-period selection by NextOccurDate.
            adjustment = Adjustment.Create(myDBSetting);

            startDate = myFromDate.DateTime;

            endDate = CalculateDateByFrequency(columnCount);
            adjustment.QueryAdjustmentWithDate(startDate, endDate);
            adjustment.AdjustmentTable.Columns.Add(AddColumn("NextOccurDate", "NextOccurDate", typeof(DateTime), true));

            foreach (DataRow r in adjustment.AdjustmentTable.Rows)
            {
                r["NextOccurDate"] = GetNextOccurDate(Convert.ToDateTime(r["StartDate"]), Convert.ToDateTime(r["EndDate"]), r["Frequency"].ToString(), myFromDate.DateTime);
            }

            for (int i = 0; i < columnCount; i++)
            {
                if (i == 0)
                    startDate = myFromDate.DateTime;
                else
                    startDate = CalculateDateByFrequency(i);

                endDate = CalculateDateByFrequency(i + 1);

                DataRow[] drArr = adjustment.AdjustmentTable.Select("NextOccurDate >= '" + startDate.ToString() + "' AND NextOccurDate < '" + endDate.ToString() + "'");
                foreach (DataRow r in drArr)
                {
                    decimal amount = decimal.Zero;

                    // The adjustment's DocKey is expected to match a row added above from the
                    // CashFlowForecast table, because drUpdate[0] is read without checking.
                    DataRow[] drUpdate = myCashFlowForecast.Select(string.Format("DocKey = '{0}'", r["DocKey"].ToString()));
                    if (Convert.ToDateTime(r["EndDate"]).AddDays(1) <= endDate.AddDays(-1) && r["EndDate"].ToString() != "")
                    {
                        amount = GetAmountByFrequency(Convert.ToDateTime(r["NextOccurDate"]), r["Frequency"].ToString(), Convert.ToDateTime(r["EndDate"]).AddDays(1), myFrequency.ToString(), Convert.ToDecimal(r["Amount"]));
                    }
                    else
                    {
                        amount = GetAmountByFrequency(Convert.ToDateTime(r["NextOccurDate"]), r["Frequency"].ToString(), endDate, myFrequency.ToString(), Convert.ToDecimal(r["Amount"]));
                    }
                    // Assigns rather than adds: each DocKey has its own row, so this row's cell
                    // belongs to one adjustment.
                    drUpdate[0][i + 3] = amount;

                    // Routes the amount by section. Cash and AR adjustments act as receipts,
                    // Expenses adjustments join the expense total, and AP adjustments are
                    // subtracted like payables.
                    if (r["Section"].ToString() == "Cash" || r["Section"].ToString() == "Accounts Receivable")
                    {
                        dArrLineTotal[i] = dArrLineTotal[i] + amount;
                        dArrCreditorLineTotal[i] = dArrCreditorLineTotal[i] + amount;
                    }
                    else if (r["Section"].ToString() == "Expenses")
                    {
                        expLineTotal[i] = expLineTotal[i] + amount;
                    }
                    else if (r["Section"].ToString() == "Accounts Payable")
                    {
                        dArrCreditorLineTotal[i] = dArrCreditorLineTotal[i] - amount;
                    }

                    // Unlike expenses, the due date advances even when the amount came out zero.
                    r["NextOccurDate"] = GetNextOccurDate(Convert.ToDateTime(r["NextOccurDate"]), Convert.ToDateTime(r["EndDate"]), r["Frequency"].ToString(), endDate);
                }
            }
            drLineTotal = myCashFlowForecast.NewRow();
            drLineTotal["Name"] = "Ending Cash Balance";
            drLineTotal["Section"] = "Ending Cash Balance";
            myCashFlowForecast.Rows.Add(drLineTotal);

            for (int i = 0; i < columnCount; i++)
            {
                // Ending = beginning + (receipts - payables) - expenses. Example: beginning 1000,
                // receipts 500, payables 200, expenses 100 gives 1000 + 300 - 100 = 1200.
                decimal amount = Convert.ToDecimal(dr[i + 3]) + dArrCreditorLineTotal[i] - expLineTotal[i];
                drLineTotal[i + 3] = amount;
                // Carries the ending balance into the next column's Beginning Cash, so in the
                // example above period i + 1 starts at 1200. The last column has no next column to
                // write.
                if (i + 1 != columnCount)
                    dr[i + 3 + 1] = amount;

                // Reads dr[i + 3], the beginning balance of this period, before payables are taken
                // out. With the example numbers it gives 1000 + 500 - 100 = 1400.
                decimal amount2 = Convert.ToDecimal(dr[i + 3]) + dArrLineTotal[i] - expLineTotal[i];
                drCashAvailable[i + 3] = amount2;
            }

            #region Set MasterTable Value

            // Runs last, because it sums the finished detail rows into the master rows.
            BuildMasterTable(fromDate, columnCount);

            #endregion
        }

        /// <summary>
        /// Creates six master rows, one per section name used in the detail table, sums each period
        /// column by section, and ties the two tables together in a new DataSet.
        /// </summary>
        private void BuildMasterTable(DateEdit fromDate, int columnCount)
        {
            CreateMasterTable();
            DataRow r = myMasterTable.NewRow();
            r["Section"] = "Cash";
            myMasterTable.Rows.Add(r);
            r = myMasterTable.NewRow();
            r["Section"] = "Accounts Receivable";
            myMasterTable.Rows.Add(r);
            r = myMasterTable.NewRow();
            r["Section"] = "Expenses";
            myMasterTable.Rows.Add(r);
            r = myMasterTable.NewRow();
            r["Section"] = "Cash Available for Disbursement";
            myMasterTable.Rows.Add(r);
            r = myMasterTable.NewRow();
            r["Section"] = "Accounts Payable";
            myMasterTable.Rows.Add(r);
            r = myMasterTable.NewRow();
            r["Section"] = "Ending Cash Balance";
            myMasterTable.Rows.Add(r);

            for (int i = 0; i < 10; i++)
            {
                DateTime date = CalculateDateByFrequency(i);

                myMasterTable.Columns.Add(AddColumn("Column" + i.ToString(), "Column" + i.ToString(), typeof(decimal), true, 0));
            }

            for (int i = 0; i < columnCount; i++)
            {
                foreach (DataRow drMaster in myMasterTable.Rows)
                {
                    // Sums this column over every detail row in the section. The Cash total
                    // therefore includes the Beginning Cash row plus any Cash adjustment rows.
                    object value = myCashFlowForecast.Compute("Sum(Column" + i.ToString() + " )", "Section = '" + drMaster["Section"].ToString() + "'");
                    drMaster["Column" + i.ToString()] = value;
                }
            }
            // Both tables are created fresh during the same Inquire, which matters because a
            // DataTable can belong to only one DataSet.
            myDsCashFlowForecast = new DataSet();
            myDsCashFlowForecast.Tables.Add(myMasterTable);
            myDsCashFlowForecast.Tables.Add(myCashFlowForecast);

            DataColumn pColumn = myMasterTable.Columns["Section"];
            DataColumn dColumn = myCashFlowForecast.Columns["Section"];
            // The relation is added without constraints, so it links the rows by Section without
            // enforcing that every Section value has a master row.
            myDsCashFlowForecast.Relations.Add("MasterDetail", pColumn, dColumn, false);
        }

        /// <summary>
        /// QueryBeginningCash must fill myGLMastTable first. The balance of each listed account up
        /// to the day before the start date is then added as Money, and the local-currency value is
        /// kept.
        /// </summary>
        public void BeginningCash()
        {
            this.QueryBeginningCash();
            CYDETOR.TelroNex.GL.AccountBalance GLAccBal = CYDETOR.TelroNex.GL.AccountBalance.Create(myDBSetting);
            Money opening = new Money();
            // The balance is taken up to the previous day, so activity on the start date itself is
            // not part of the opening balance.
            DateTime endDate = myFromDate.DateTime.AddDays(-1);
            foreach (DataRow dr in myGLMastTable.Rows)
            {
                opening = opening + GLAccBal.GetUpToDateBalance(dr["AccNo"].ToString(), endDate);
            }

            this.myOpening = opening.LocalValue;
        }

        /// <summary>
        /// Returns the boundary columnNo - 1 periods after the first boundary from GetNextDate.
        /// Value 1 gives the first boundary and 0 gives one period before it. Example with Weekly
        /// and a Wednesday start: column 1 is the next Sunday, and column 3 is 14 days later.
        /// </summary>
        private DateTime CalculateDateByFrequency(int columnNo)
        {
            if (myFrequency == Frequency.Daily)
                return this.GetNextDate().AddDays(columnNo - 1);
            else if (myFrequency == Frequency.Weekly)
                return GetNextDate().AddDays((columnNo - 1) * 7);
            else if (myFrequency == Frequency.BiWeekly)
                return GetNextDate().AddDays((columnNo - 1) * 14);
            else if (myFrequency == Frequency.Monthly)
                return GetNextDate().AddMonths(columnNo - 1);
            else if (myFrequency == Frequency.Quarterly)
                return GetNextDate().AddMonths((columnNo - 1) * 3);
            else if (myFrequency == Frequency.Yearly)
                return GetNextDate().AddYears(columnNo - 1);
            // Any frequency not handled above falls back to the start date for every column.
            return myFromDate.DateTime;
        }

        /// <summary>
        /// Finds the first period boundary strictly after the start date: the next day, the next
        /// Sunday, the Sunday of the following week, the first of the next month, the next quarter
        /// start, or the next January 1.
        /// </summary>
        private DateTime GetNextDate()
        {
            if (myFrequency == Frequency.Daily) return myFromDate.DateTime.AddDays(1);
            else if (myFrequency == Frequency.Weekly)
            {
                // Each weekday maps to the coming Sunday. A Sunday start jumps a full week, so the
                // first period is never empty.
                if (myFromDate.DateTime.DayOfWeek == DayOfWeek.Monday) return myFromDate.DateTime.AddDays(6);
                else if (myFromDate.DateTime.DayOfWeek == DayOfWeek.Tuesday) return myFromDate.DateTime.AddDays(5);
                else if (myFromDate.DateTime.DayOfWeek == DayOfWeek.Wednesday) return myFromDate.DateTime.AddDays(4);
                else if (myFromDate.DateTime.DayOfWeek == DayOfWeek.Thursday) return myFromDate.DateTime.AddDays(3);
                else if (myFromDate.DateTime.DayOfWeek == DayOfWeek.Friday) return myFromDate.DateTime.AddDays(2);
                else if (myFromDate.DateTime.DayOfWeek == DayOfWeek.Saturday) return myFromDate.DateTime.AddDays(1);
                else if (myFromDate.DateTime.DayOfWeek == DayOfWeek.Sunday) return myFromDate.DateTime.AddDays(7);
            }
            else if (myFrequency == Frequency.BiWeekly)
            {
                // Same pattern as Weekly plus seven days, so a Monday start ends on the Sunday of
                // the following week.
                if (myFromDate.DateTime.DayOfWeek == DayOfWeek.Monday) return myFromDate.DateTime.AddDays(13);
                else if (myFromDate.DateTime.DayOfWeek == DayOfWeek.Tuesday) return myFromDate.DateTime.AddDays(12);
                else if (myFromDate.DateTime.DayOfWeek == DayOfWeek.Wednesday) return myFromDate.DateTime.AddDays(11);
                else if (myFromDate.DateTime.DayOfWeek == DayOfWeek.Thursday) return myFromDate.DateTime.AddDays(10);
                else if (myFromDate.DateTime.DayOfWeek == DayOfWeek.Friday) return myFromDate.DateTime.AddDays(9);
                else if (myFromDate.DateTime.DayOfWeek == DayOfWeek.Saturday) return myFromDate.DateTime.AddDays(8);
                else if (myFromDate.DateTime.DayOfWeek == DayOfWeek.Sunday) return myFromDate.DateTime.AddDays(14);
            }
            else if (myFrequency == Frequency.Monthly)
            {
                // Rolls forward to the first of the next month. A start on the 1st therefore gives
                // a full first month.
                DateTime tmp = myFromDate.DateTime.AddMonths(1);
                return new DateTime(tmp.Year, tmp.Month, 1);
            }
            else if (myFrequency == Frequency.Quarterly)
            {
                // Quarters start on the first of January, April, July and October. A start on the
                // first of a quarter month returns the following quarter start.
                if (myFromDate.DateTime < new DateTime(myFromDate.DateTime.Year, 4, 1))
                    return new DateTime(myFromDate.DateTime.Year, 4, 1);
                else if (myFromDate.DateTime < new DateTime(myFromDate.DateTime.Year, 7, 1))
                    return new DateTime(myFromDate.DateTime.Year, 7, 1);
                else if (myFromDate.DateTime < new DateTime(myFromDate.DateTime.Year, 10, 1))
                    return new DateTime(myFromDate.DateTime.Year, 10, 1);
                else if (myFromDate.DateTime < new DateTime(myFromDate.DateTime.Year + 1, 1, 1))
                    return new DateTime(myFromDate.DateTime.Year + 1, 1, 1);
            }
            else if (myFrequency == Frequency.Yearly)
            {
                return new DateTime(myFromDate.DateTime.Year + 1, 1, 1);
            }
            else return myFromDate.DateTime;

            return myFromDate.DateTime;
        }

        /// <summary>
        /// Returns the first occurrence of a schedule beginning at startDate that falls on or after
        /// date. It returns DateTime.MinValue once the schedule has passed endDate, and an endDate
        /// of MinValue means the schedule has no end.
        /// </summary>
        public DateTime GetNextOccurDate(DateTime startDate, DateTime endDate, string frequency, DateTime date)
        {
            if (frequency.ToUpper() == "DAILY")
            {
                // For daily items the result is date itself, unless the schedule has not started
                // yet, in which case startDate is returned.
                if (startDate > endDate && endDate != DateTime.MinValue) return DateTime.MinValue;
                else if (startDate > date) return startDate;
                else return date;
            }

            if (frequency.ToUpper() == "WEEKLY")
            {
                if (startDate < date)
                {
                    TimeSpan day = date - startDate;
                    // Rounds the gap up to whole weeks. Example: if startDate is the 1st and date
                    // is the 10th, the gap is 9 days, ceil(9 / 7) * 7 = 14, and the result is the
                    // 15th.
                    double spanday = Math.Ceiling(day.TotalDays / 7) * 7;
                    DateTime dateGo = startDate.AddDays(spanday);
                    if (dateGo > endDate && endDate != DateTime.MinValue) return DateTime.MinValue;
                    else return dateGo;
                }
                else return startDate;
            }

            if (frequency.ToUpper() == "BIWEEKLY")
            {
                if (startDate < date)
                {
                    TimeSpan day = date - startDate;
                    // Same as Weekly with a 14-day step. A 9-day gap becomes 14 days.
                    double spanday = Math.Ceiling(day.TotalDays / 14) * 14;
                    DateTime dateGo = startDate.AddDays(spanday);
                    if (dateGo > endDate && endDate != DateTime.MinValue) return DateTime.MinValue;
                    else return dateGo;
                }
                else return startDate;
            }

            if (frequency.ToUpper() == "MONTHLY")
            {
                // Steps month by month from the original start. AddMonths clamps to the last day
                // of shorter months, and the later steps continue from that clamped day.
                while (startDate < date)
                {
                    startDate = startDate.AddMonths(1);
                }
                if (startDate > endDate && endDate != DateTime.MinValue) return DateTime.MinValue;
                else return startDate;
            }

            if (frequency.ToUpper() == "QUARTERLY")
            {
                while (startDate < date)
                {
                    startDate = startDate.AddMonths(3);
                }
                if (startDate > endDate && endDate != DateTime.MinValue) return DateTime.MinValue;
                else return startDate;
            }

            if (frequency.ToUpper() == "HALFYEARLY")
            {
                while (startDate < date)
                {
                    startDate = startDate.AddMonths(6);
                }
                if (startDate > endDate && endDate != DateTime.MinValue) return DateTime.MinValue;
                else return startDate;
            }

            if (frequency.ToUpper() == "YEARLY")
            {
                while (startDate < date)
                {
                    startDate = startDate.AddYears(1);
                }
                if (startDate > endDate && endDate != DateTime.MinValue) return DateTime.MinValue;
                else return startDate;
            }

            // One-time items always return their start date, without any end-date check.
            if (frequency.ToUpper() == "ONETIME")
                return startDate;

            // Any unrecognised frequency text returns the default DateTime, which equals
            // DateTime.MinValue.
            return new DateTime();
        }

        /// <summary>
        /// Estimates how much of a recurring item falls between startDate (its next due date) and
        /// the cutoff date inside one report period. programFre is the report frequency and
        /// expFrequency is the item's own frequency, and in most branches the result is amount
        /// times a count of occurrences.
        /// </summary>
        public decimal GetAmountByFrequency(DateTime startDate, string expFrequency, DateTime date, string programFre, decimal amount)
        {
            // When both frequencies match exactly (a case-sensitive comparison), the item occurs
            // once per period, provided it is due before the cutoff.
            if (expFrequency == programFre)
            {
                if (startDate < date)
                    return amount;
                else
                    return decimal.Zero;
            }
            switch (programFre.ToUpper())
            {
                // Daily report: the amount is multiplied by the day span. When startDate is after
                // date, the switch breaks and zero is returned at the end.
                case "DAILY":
                    if (startDate <= date)
                    {
                        TimeSpan day = date - startDate;
                        return amount * (decimal)day.TotalDays;
                    }
                    break;
                // Weekly report: daily items are multiplied by the number of days, and any other
                // frequency counts once.
                case "WEEKLY":
                    if (expFrequency.ToUpper() == "DAILY")
                    {
                        if (startDate <= date)
                        {
                            TimeSpan day = date - startDate;
                            return amount * (decimal)day.TotalDays;
                        }
                        else
                            return decimal.Zero;
                    }
                    else
                    {
                        if (startDate <= date)
                            return amount;
                        else
                            return decimal.Zero;
                    }
                case "BIWEEKLY":
                    if (expFrequency.ToUpper() == "DAILY")
                    {
                        if (startDate <= date)
                        {
                            TimeSpan day = date - startDate;
                            return amount * (decimal)day.TotalDays;
                        }
                        else
                            return decimal.Zero;
                    }
                    // Weekly items count once per started week. Example: a 10-day span gives
                    // ceil(10 / 7) = 2 occurrences.
                    if (expFrequency.ToUpper() == "WEEKLY")
                    {
                        TimeSpan day = date - startDate;
                        double spanday = Math.Ceiling(day.TotalDays / 7);
                        return amount * (decimal)spanday;
                    }
                    else
                    {
                        if (startDate <= date)
                            return amount;
                        else
                            return decimal.Zero;
                    }
                case "MONTHLY":
                    if (expFrequency.ToUpper() == "DAILY")
                    {
                        if (startDate <= date)
                        {
                            TimeSpan day = date - startDate;
                            return amount * (decimal)day.TotalDays;
                        }
                        else
                            return decimal.Zero;
                    }
                    if (expFrequency.ToUpper() == "WEEKLY")
                    {
                        TimeSpan day = date - startDate;
                        double spanday = Math.Ceiling(day.TotalDays / 7);
                        return amount * (decimal)spanday;
                    }

                    if (expFrequency.ToUpper() == "BIWEEKLY")
                    {
                        TimeSpan day = date - startDate;
                        double spanday = Math.Ceiling(day.TotalDays / 14);
                        return amount * (decimal)spanday;
                    }

                    else
                    {
                        if (startDate <= date)
                            return amount;
                        else
                            return decimal.Zero;
                    }
                case "QUARTERLY":
                    if (expFrequency.ToUpper() == "DAILY")
                    {
                        if (startDate <= date)
                        {
                            TimeSpan day = date - startDate;
                            return amount * (decimal)day.TotalDays;
                        }
                        else
                            return decimal.Zero;
                    }
                    if (expFrequency.ToUpper() == "WEEKLY")
                    {
                        TimeSpan day = date - startDate;
                        double spanday = Math.Ceiling(day.TotalDays / 7);
                        return amount * (decimal)spanday;
                    }
                    if (expFrequency.ToUpper() == "BIWEEKLY")
                    {
                        TimeSpan day = date - startDate;
                        double spanday = Math.Ceiling(day.TotalDays / 14);
                        return amount * (decimal)spanday;
                    }
                    if (expFrequency.ToUpper() == "MONTHLY")
                    {
                        // Counts the months from the start month to the month of the day before
                        // the cutoff. Example: a start in April with a cutoff on the 1st of July
                        // gives 6 - 4 + 1 = 3 occurrences.
                        return amount * (date.AddDays(-1).Month - startDate.Month + 1);
                    }
                    else
                    {
                        if (startDate <= date)
                            return amount;
                        else
                            return decimal.Zero;
                    }
                case "YEARLY":
                    if (expFrequency.ToUpper() == "DAILY")
                    {
                        if (startDate <= date)
                        {
                            TimeSpan day = date - startDate;
                            return amount * (decimal)day.TotalDays;
                        }
                        else
                            return decimal.Zero;
                    }
                    if (expFrequency.ToUpper() == "WEEKLY")
                    {
                        TimeSpan day = date - startDate;
                        double spanday = Math.Ceiling(day.TotalDays / 7);
                        return amount * (decimal)spanday;
                    }
                    if (expFrequency.ToUpper() == "BIWEEKLY")
                    {
                        TimeSpan day = date - startDate;
                        double spanday = Math.Ceiling(day.TotalDays / 14);
                        return amount * (decimal)spanday;
                    }
                    if (expFrequency.ToUpper() == "MONTHLY")
                    {
                        return amount * (date.AddDays(-1).Month - startDate.Month + 1);
                    }
                    if (expFrequency.ToUpper() == "QUARTERLY")
                    {
                        // Month span divided by 3, rounded up. Example: a start in March with a
                        // cutoff on the 1st of January covers 10 months, and ceil(10 / 3) = 4
                        // occurrences.
                        double spanday = Math.Ceiling((date.AddDays(-1).Month - startDate.Month + 1) / 3.0d);
                        return amount * (decimal)spanday;
                    }
                    if (expFrequency.ToUpper() == "HALFYEARLY")
                    {
                        // Month span divided by 6, rounded up, so a 10-month span gives 2
                        // occurrences.
                        double spanday = Math.Ceiling((date.AddDays(-1).Month - startDate.Month + 1) / 6.0d);
                        return amount * (decimal)spanday;
                    }
                    else
                    {
                        if (startDate <= date)
                            return amount;
                        else
                            return decimal.Zero;
                    }
                // Any report frequency not listed, including HALFYEARLY, contributes nothing.
                default:
                    return decimal.Zero;
            }
            // Reached only through the Daily case's break, when startDate is after date.
            return decimal.Zero;
        }

        /// <summary>
        /// The base version does nothing. Inquire needs a subclass to fill myGLMastTable here,
        /// because BeginningCash iterates over its rows.
        /// </summary>
        public virtual void QueryBeginningCash()
        {
        }

        /// <summary>
        /// The base version does nothing. Inquire iterates over myDebtorTable afterwards, so a
        /// subclass is expected to fill it.
        /// </summary>
        public virtual void QueryDebtorCode()
        {
        }

        /// <summary>
        /// The base version does nothing. Inquire iterates over myCreditorTable afterwards, so a
        /// subclass is expected to fill it.
        /// </summary>
        public virtual void QueryCreditorCode()
        {
        }
        /// <summary>
        /// The base version returns null. Inquire calls Rows.Find on the result, so an override
        /// must return a table whose primary key is the debtor code and that has an Outstanding
        /// column.
        /// </summary>
        public virtual DataTable QueryARInvoiceAndARDebitNoteAmount(DateTime startDate, DateTime endDate)
        {

            return null;
        }
        /// <summary>
        /// The payable counterpart of the AR query, keyed by creditor code. The base version also
        /// returns null.
        /// </summary>
        public virtual DataTable QueryAPInvoiceAndAPDebitNoteAmount(DateTime startDate, DateTime endDate)
        {

            return null;
        }
        /// <summary>
        /// Creates only the three text columns. Inquire adds the ten period columns and later
        /// DocKey, which keeps period column i at index i + 3.
        /// </summary>
        private void CreateCashFlowForecastTable()
        {
            myCashFlowForecast = new DataTable();
            myCashFlowForecast.Columns.AddRange(new DataColumn[] { 
                AddColumn("Name", "Name", typeof(string), true),
                AddColumn("Section", "Section", typeof(string), true),
                AddColumn("CompanyName", "CompanyName", typeof(string), true)
            });
        }

        /// <summary>
        /// Starts the master table with just Section. BuildMasterTable then adds Column0 to
        /// Column9.
        /// </summary>
        private void CreateMasterTable()
        {
            myMasterTable = new DataTable();
            myMasterTable.Columns.AddRange(new DataColumn[] { AddColumn("Section", "Section", typeof(string), true) });
        }

        /// <summary>
        /// Linear scan that returns the first row matching both Name and Section, or null when none
        /// matches. Inquire uses the null result to decide whether a new expense row is needed.
        /// </summary>
        private DataRow GetRowByNameAndSection(string name, string section)
        {
            foreach (DataRow dr in myCashFlowForecast.Rows)
            {
                if (dr["Name"].ToString() == name && dr["Section"].ToString() == section)
                {
                    return dr;
                }
            }
            return null;
        }

        /// <summary>
        /// Overload without a default value, which leaves the DataColumn default (DBNull) in place.
        /// </summary>
        private DataColumn AddColumn(string columnName, string caption, Type columnType, bool allowDBNull)
        {
            return this.AddColumn(columnName, caption, columnType, allowDBNull, null);
        }

        private DataColumn AddColumn(string columnName, string caption, Type columnType, bool allowDBNull, object defaultValue)
        {
            DataColumn dbColumn = new DataColumn();
            dbColumn.DataType = columnType;
            dbColumn.AllowDBNull = allowDBNull;
            // Only a non-null defaultValue is applied. The period columns pass 0 here so that
            // accumulating into them starts from zero.
            if (defaultValue != null)
            {
                dbColumn.DefaultValue = defaultValue;
            }
            dbColumn.Caption = caption;
            dbColumn.ColumnName = columnName;
            return dbColumn;
        }

        /// <summary>
        /// Returns SQL TOP text with a trailing space (50 rows for Summary, 20 for any other
        /// action) only when the last Inquire ran in report builder mode. Otherwise it returns an
        /// empty string, which leaves a query's row count unlimited.
        /// </summary>
        protected string ReportBuilderString(ActionType action)
        {
            if (action == ActionType.Summary)
            {
                if (this.IsReportBuilder)
                    return "TOP 50 ";
                else
                    return "";
            }
            else
            {
                if (this.IsReportBuilder)
                    return "TOP 20 ";
                else
                    return "";
            }
        }
    }
}
