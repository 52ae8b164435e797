/*
 * Builds a per-sales-agent contribution report. Database-specific subclasses load raw
 * sales/cost/gross-profit rows, expense rows and commission rows into one DataSet.
 * CreateMasterTable merges these into a Master table keyed by SalesAgent and computes
 * Contributions as GrossProfit minus Expenses minus Commissions, with margins measured against
 * Sales. Inquire can attach optional detail tables as children of Master related on SalesAgent:
 * sales documents copied from the profit and loss of document report, expense details and
 * commission details. ReportTypeHandler supplies designer data and column formats, and
 * SalesAgentContributionFormCriteria holds the user's choices and turns them into printed filter
 * and option text.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Drawing.Printing;

using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;
using DevExpress.XtraReports.UI;
using CYDETOR.Data;
using CYDETOR.TelroNex.Invoicing.Sales.ProfitLossOfDocument;
using CYDETOR.TelroNex.Report;
using Convert = CYDETOR.Data.Convert;


namespace CYDETOR.TelroNex.Invoicing.Sales.SalesAgentContribution
{
    /// <summary>
    /// Report-type hook for this report, providing sample data for the designer and per-column
    /// formatting at print time.
    /// </summary>
    public class ReportTypeHandler : BaseReportTypeHandler
    {
        /// <summary>
        /// Runs a real inquiry with a fresh default criteria object, from the fiscal year's actual
        /// data start date up to today, so the designer works against populated data shaped like a
        /// normal run.
        /// </summary>
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            SalesAgentContributionFormHelper helper = SalesAgentContributionFormHelper.Create(dbSetting);
            helper.Criteria = new SalesAgentContributionFormCriteria();
            helper.Inquire(TelroNex.Common.FiscalYear.GetOrCreate(dbSetting).ActualDataStartDate, DateTime.Today);
            return helper.GetReportDesignerDataSource();
        }

        /// <summary>
        /// Formats are matched by column name, so these names must stay in step with the DataSet
        /// columns, such as Master's Sales or GrossProfitMargin; any column not listed keeps its
        /// default format. The cast to BaseReport throws InvalidCastException for any other report
        /// type.
        /// </summary>
        public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, System.Drawing.Printing.PrintEventArgs e)
        {
            ReportFormatter formatter = new ReportFormatter(((BaseReport)report).DBSetting);
            formatter.AddColumnFormat("LocalSubtotal", FormatStringType.Amount);
            formatter.AddColumnFormat("LocalTotalCost", FormatStringType.Amount);
            formatter.AddColumnFormat("LocalProfit", FormatStringType.Amount);
            formatter.AddColumnFormat("LocalMargin", FormatStringType.Percent);
            formatter.AddColumnFormat("Sales", FormatStringType.Amount);
            formatter.AddColumnFormat("Cost", FormatStringType.Amount);
            formatter.AddColumnFormat("GrossProfit", FormatStringType.Amount);
            formatter.AddColumnFormat("GrossProfitMargin", FormatStringType.Percent);
            formatter.AddColumnFormat("Expenses", FormatStringType.Amount);
            formatter.AddColumnFormat("Commissions", FormatStringType.Amount);
            formatter.AddColumnFormat("Contributions", FormatStringType.Amount);
            formatter.AddColumnFormat("ContributionsMargin", FormatStringType.Percent);
            formatter.AddColumnFormat("DocDate", FormatStringType.Date);
            formatter.AddColumnFormat("ToDate", FormatStringType.Date);
            formatter.AddColumnFormat("FromDate", FormatStringType.Date);
            formatter.InitReport(report);
        }
    }

    /// <summary>
    /// Holds the criteria and the result DataSet of one inquiry. The query steps are empty virtual
    /// hooks here, and Create returns the SQL subclass that fills them.
    /// </summary>
    public class SalesAgentContribution
    {
        #region Protected Members
        /// <summary>
        /// Set only by Create, after construction, so it is not yet available inside subclass
        /// constructors.
        /// </summary>
        protected DBSetting myDBSetting;

        /// <summary>
        /// Replaced on every Inquire call, so relations and tables from an earlier run never
        /// collide with new ones.
        /// </summary>
        protected DataSet myDsSalesAgentContribution;

        //System table name
        public const string SALESAGENTCONTRIBUTIONTABLENAME = "SalesAgentContribution";
        /// <summary>
        /// Name of the empty, key-less copy of the Master schema added by New.
        /// </summary>
        public const string NEWTABLENAME = "New";
        public const string MASTERTABLENAME = "Master";
        /// <summary>
        /// These two names serve both as raw table names and as amount column names in the raw
        /// tables and in Master.
        /// </summary>
        public const string EXPENSESTABLENAME = "Expenses";
        public const string COMMISSIONSTABLENAME = "Commissions";

        /// <summary>
        /// Detail table names, also used as the relation names linking them to Master.
        /// </summary>
        public const string EXPENSESDETAILTABLENAME = "ExpensesDetail";
        public const string COMMISSIONSDETAILTABLENAME = "CommissionsDetail";

        /// <summary>
        /// Set by Inquire and read by ReportBuilderString to decide whether query row counts are
        /// capped.
        /// </summary>
        private bool IsReportBuilder;

        //Criteria
        protected DateTime myFromDate;
        protected DateTime myEndDate;
        protected SearchFilter.Filter mySalesAgentFilter;
        protected SearchFilter.CancelledDocumentOption myIsPrintCancelled;
        protected bool myShowSalesDetail;
        protected bool myShowExpensesDetail; 
        protected bool myShowCommissionsDetail;

        /// <summary>
        /// Stored by Inquire; nothing in this class reads it.
        /// </summary>
        protected string myCommisionList;

        //Linked Report
        ProfitLossOfDocument.ProfitLossOfDocument profitLossOfDocument;
        /// <summary>
        /// Name of the table copied from the linked report's DataSet; it keeps the same name here.
        /// </summary>
        public const string DEBTORTABLENAME = "Main";

        /// <summary>
        /// Exposed through AccountTable; nothing in this class assigns it.
        /// </summary>
        protected DataTable myAccountTable;

        /// <summary>
        /// Supplies RoundCurrency, which is applied to every summed amount in Master.
        /// </summary>
        protected Settings.DecimalSetting myDecimalSetting;

        #endregion

        #region Public Members

        public DataSet DsSalesAgentContribution
        {
            get { return myDsSalesAgentContribution; }
        }

        public DataTable AccountTable
        {
            get { return myAccountTable; }
        }

        #endregion Public Members

        #region Constructor

        /// <summary>
        /// Protected so instances come only from Create, which picks the subclass and fills the
        /// settings.
        /// </summary>
        protected SalesAgentContribution() {}

        /// <summary>
        /// Only DBServerType.SQL is accepted; any other server type throws ArgumentException before
        /// any object is configured.
        /// </summary>
        public static SalesAgentContribution Create(DBSetting dbSetting)
        {
            SalesAgentContribution salesAgentContribution;

            if (dbSetting.ServerType == DBServerType.SQL)
                salesAgentContribution = (new SalesAgentContributionSQL());
            else
                throw new ArgumentException(string.Format("Server type: {0} not supported.", dbSetting.ServerType));

            salesAgentContribution.myDBSetting = dbSetting;
            salesAgentContribution.myDecimalSetting = Settings.DecimalSetting.GetOrCreate(dbSetting);

            return salesAgentContribution;
        }

        #endregion

        #region Query / Create NewTable

        #region Public Methods

        /// <summary>
        /// Order matters: the DataSet is reset and the criteria are stored first, then Master and
        /// New are built, and only then are detail tables related to Master, because each relation
        /// needs Master's SalesAgent column to exist.
        /// </summary>
        public void Inquire(DateTime fromDate, DateTime endDate, bool IsReportBuilder, SearchFilter.Filter salesAgentFilter, SearchFilter.CancelledDocumentOption IsPrintCancelled,
            bool ShowSalesDetail, bool ShowExpensesDetail, bool ShowCommissionsDetail, string commissionList)
        {
            this.IsReportBuilder = IsReportBuilder;

            myDsSalesAgentContribution = new DataSet(SALESAGENTCONTRIBUTIONTABLENAME);
            myFromDate = fromDate;
            myEndDate = endDate;

            mySalesAgentFilter = salesAgentFilter;
            myIsPrintCancelled = IsPrintCancelled;
            myShowSalesDetail = ShowSalesDetail;
            myShowExpensesDetail = ShowExpensesDetail;
            myShowCommissionsDetail = ShowCommissionsDetail;

            myCommisionList = commissionList;

            GetSalesAgentContribution();

            // The sales detail relation passes createConstraints false, so the copied Main rows
            // are not checked against Master. Rows for an agent missing from Master are allowed
            // and are simply not shown under any parent.
            if (myShowSalesDetail)
            {
                //Get Linked Report - Profit & Loss of Document
                profitLossOfDocument = ProfitLossOfDocument.ProfitLossOfDocument.Create(this.myDBSetting);
                profitLossOfDocument.CallFromContribution(salesAgentFilter, fromDate, endDate, IsPrintCancelled);

                DataColumn parentColumn = this.myDsSalesAgentContribution.Tables[MASTERTABLENAME].Columns["SalesAgent"];
                // Copy is required because a DataTable that already belongs to another DataSet
                // cannot be added to this one.
                this.myDsSalesAgentContribution.Tables.Add(profitLossOfDocument.DsProfitLossOfDocument.Tables[DEBTORTABLENAME].Copy());
                DataColumn childColumn = this.myDsSalesAgentContribution.Tables[DEBTORTABLENAME].Columns["SalesAgent"];

                myDsSalesAgentContribution.Relations.Add("SalesDetail", parentColumn, childColumn, false);
            }

            if (myShowExpensesDetail)
            {
                // The override must add an ExpensesDetail table with a SalesAgent column, or the
                // lookup below returns null and throws. This relation creates constraints by
                // default, so a detail SalesAgent with no Master row makes Relations.Add throw.
                QueryExpensesDetail();

                DataColumn parentColumn = this.myDsSalesAgentContribution.Tables[MASTERTABLENAME].Columns["SalesAgent"];
                DataColumn childColumn = this.myDsSalesAgentContribution.Tables[EXPENSESDETAILTABLENAME].Columns["SalesAgent"];
                myDsSalesAgentContribution.Relations.Add(EXPENSESDETAILTABLENAME, parentColumn, childColumn);
            }

            if (myShowCommissionsDetail)
            {
                // Same contract as the expenses detail: a CommissionsDetail table with SalesAgent
                // is required, and its values must all exist in Master.
                QueryCommissionsDetail();

                DataColumn parentColumn = this.myDsSalesAgentContribution.Tables[MASTERTABLENAME].Columns["SalesAgent"];
                DataColumn childColumn = this.myDsSalesAgentContribution.Tables[COMMISSIONSDETAILTABLENAME].Columns["SalesAgent"];
                myDsSalesAgentContribution.Relations.Add(COMMISSIONSDETAILTABLENAME, parentColumn, childColumn);
            }
        }

        /// <summary>
        /// New copies Master's schema, so it must run after ProcessSalesAgentContribution has built
        /// Master.
        /// </summary>
        public void GetSalesAgentContribution()
        {
            ProcessSalesAgentContribution();
            New();
        }

        /// <summary>
        /// The three raw queries must all run before CreateMasterTable, which reads the
        /// SalesAgentContribution, Expenses and Commissions tables by name.
        /// </summary>
        public void ProcessSalesAgentContribution()
        {
            QuerySalesAgentContribution();
            QueryExpenses();
            QueryCommissions();

            CreateMasterTable();
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Copy brings across Master's rows and primary key, so the rows are cleared and the key is
        /// removed. This leaves an empty table with the same columns and no uniqueness rule on
        /// SalesAgent.
        /// </summary>
        private void New()
        {
            DataTable newTable = this.myDsSalesAgentContribution.Tables[MASTERTABLENAME].Copy();
            newTable.Rows.Clear();
            newTable.TableName = NEWTABLENAME;
            newTable.PrimaryKey = null;
            this.myDsSalesAgentContribution.Tables.Add(newTable);
        }

        /// <summary>
        /// Merges the raw rows into one Master row per agent. For example, agent A with raw rows
        /// Sales 100/GrossProfit 30 and Sales 50/GrossProfit 10, plus Expenses 5 and Commissions 3,
        /// ends with Sales 150, GrossProfit 40, GrossProfitMargin round(40/150*100, 2) = 26.67,
        /// Contributions 32 and ContributionsMargin 21.33.
        /// </summary>
        private void CreateMasterTable()
        {
            CreateMasterTableColumns();
            foreach (DataRow row in myDsSalesAgentContribution.Tables[SALESAGENTCONTRIBUTIONTABLENAME].Rows)
            {
                // Find relies on the SalesAgent primary key set in CreateMasterTableColumns. A raw
                // row with a null SalesAgent makes Rows.Add throw, because a key column does not
                // allow nulls.
                DataRow r = this.myDsSalesAgentContribution.Tables[MASTERTABLENAME].Rows.Find(row["SalesAgent"]);
                if (r == null)
                {
                    DataRow newRow = this.myDsSalesAgentContribution.Tables[MASTERTABLENAME].NewRow();
                    newRow.BeginEdit();
                    // The first row for an agent is copied as is, including its own
                    // GrossProfitMargin, with no rounding. Expenses and Commissions start at their
                    // 0 default.
                    newRow["SalesAgent"] = row["SalesAgent"];
                    newRow["SalesAgentDescription"] = row["SalesAgentDescription"];
                    newRow["Sales"] = row["Sales"];
                    newRow["Cost"] = row["Cost"];
                    newRow["GrossProfit"] = row["GrossProfit"];
                    newRow["GrossProfitMargin"] = row["GrossProfitMargin"];
                    newRow.EndEdit();
                    this.myDsSalesAgentContribution.Tables[MASTERTABLENAME].Rows.Add(newRow);
                }
                else
                {
                    r.BeginEdit();
                    // Later rows for the same agent are added onto the running totals and rounded
                    // to currency after each addition.
                    r["Sales"] = myDecimalSetting.RoundCurrency(Convert.ToDecimal(r["Sales"]) + Convert.ToDecimal(row["Sales"]));
                    r["Cost"] = myDecimalSetting.RoundCurrency(Convert.ToDecimal(r["Cost"]) + Convert.ToDecimal(row["Cost"]));
                    r["GrossProfit"] = myDecimalSetting.RoundCurrency(Convert.ToDecimal(r["GrossProfit"]) + Convert.ToDecimal(row["GrossProfit"]));

                    // The margin is recomputed from the summed totals rather than averaged across
                    // rows. Zero sales yields a margin of 0 instead of dividing by zero.
                    if (Convert.ToDecimal(r["Sales"]) != 0)
                        r["GrossProfitMargin"] = Math.Round(myDecimalSetting.RoundCurrency(Convert.ToDecimal(r["GrossProfit"])) / myDecimalSetting.RoundCurrency(Convert.ToDecimal(r["Sales"])) * 100, 2);
                    else
                        r["GrossProfitMargin"] = 0;

                    r.EndEdit();
                }
            }

            // An agent that appears only in expenses still gets a Master row, with Sales, Cost and
            // GrossProfit left at their 0 defaults.
            foreach (DataRow row in myDsSalesAgentContribution.Tables[EXPENSESTABLENAME].Rows)
            {
                DataRow r = this.myDsSalesAgentContribution.Tables[MASTERTABLENAME].Rows.Find(row["SalesAgent"]);
                if (r == null)
                {
                    DataRow newRow = this.myDsSalesAgentContribution.Tables[MASTERTABLENAME].NewRow();
                    newRow.BeginEdit();
                    newRow["SalesAgent"] = row["SalesAgent"];
                    newRow["SalesAgentDescription"] = row["SalesAgentDescription"];
                    newRow[EXPENSESTABLENAME] = row[EXPENSESTABLENAME];
                    newRow.EndEdit();
                    this.myDsSalesAgentContribution.Tables[MASTERTABLENAME].Rows.Add(newRow);
                }
                else
                {
                    r.BeginEdit();
                    r[EXPENSESTABLENAME] = myDecimalSetting.RoundCurrency(Convert.ToDecimal(r[EXPENSESTABLENAME]) + Convert.ToDecimal(row[EXPENSESTABLENAME]));

                    r.EndEdit();
                }
            }

            // Commissions are merged the same way as expenses, so agents with only commissions
            // also get a Master row.
            foreach (DataRow row in myDsSalesAgentContribution.Tables[COMMISSIONSTABLENAME].Rows)
            {
                DataRow r = this.myDsSalesAgentContribution.Tables[MASTERTABLENAME].Rows.Find(row["SalesAgent"]);
                if (r == null)
                {
                    DataRow newRow = this.myDsSalesAgentContribution.Tables[MASTERTABLENAME].NewRow();
                    newRow.BeginEdit();
                    newRow["SalesAgent"] = row["SalesAgent"];
                    newRow["SalesAgentDescription"] = row["SalesAgentDescription"];
                    newRow[COMMISSIONSTABLENAME] = row[COMMISSIONSTABLENAME];
                    newRow.EndEdit();
                    this.myDsSalesAgentContribution.Tables[MASTERTABLENAME].Rows.Add(newRow);
                }
                else
                {
                    r.BeginEdit();

                    r[COMMISSIONSTABLENAME] = myDecimalSetting.RoundCurrency(Convert.ToDecimal(r[COMMISSIONSTABLENAME]) + Convert.ToDecimal(row[COMMISSIONSTABLENAME]));

                    r.EndEdit();
                }
            }

            // Runs after all three merges so each agent's contribution reflects every expense and
            // commission. Find returns this same row, so r and row refer to one record. Changing
            // field values while enumerating is allowed, because no rows are added or removed.
            foreach (DataRow row in myDsSalesAgentContribution.Tables[MASTERTABLENAME].Rows)
            {
                DataRow r = this.myDsSalesAgentContribution.Tables[MASTERTABLENAME].Rows.Find(row["SalesAgent"]);

                r["Contributions"] = myDecimalSetting.RoundCurrency(Convert.ToDecimal(r["GrossProfit"]) - Convert.ToDecimal(row[EXPENSESTABLENAME]) - Convert.ToDecimal(row[COMMISSIONSTABLENAME]));
                // Zero sales, for example an agent with only expenses, gives a ContributionsMargin
                // of 0 instead of a division by zero.
                if (Convert.ToDecimal(r["Sales"]) != 0)
                    r["ContributionsMargin"] = Math.Round(myDecimalSetting.RoundCurrency(Convert.ToDecimal(r["Contributions"])) / myDecimalSetting.RoundCurrency(Convert.ToDecimal(r["Sales"])) * 100, 2);
                else
                    r["ContributionsMargin"] = 0;
            }
        }

        #endregion Private Methods

        #region Create / Get Table

        /// <summary>
        /// Decimal amount columns default to 0, so an agent that is missing from one source still
        /// adds up correctly. Cancelled has no default, and nothing in this class fills it.
        /// </summary>
        private void CreateMasterTableColumns()
        {
            this.myDsSalesAgentContribution.Tables.Add(MASTERTABLENAME);

            DataColumn dc = new DataColumn();
            dc.DataType = typeof(string);
            dc.Caption = "SalesAgent";
            dc.ColumnName = "SalesAgent";
            this.myDsSalesAgentContribution.Tables[MASTERTABLENAME].Columns.Add(dc);

            dc = new DataColumn();
            dc.DataType = typeof(string);
            dc.Caption = "SalesAgentDescription";
            dc.ColumnName = "SalesAgentDescription";
            this.myDsSalesAgentContribution.Tables[MASTERTABLENAME].Columns.Add(dc);

            dc = new DataColumn();
            dc.DataType = typeof(decimal);
            dc.Caption = "Sales";
            dc.ColumnName = "Sales";
            dc.DefaultValue = 0;
            this.myDsSalesAgentContribution.Tables[MASTERTABLENAME].Columns.Add(dc);

            dc = new DataColumn();
            dc.DataType = typeof(decimal);
            dc.Caption = "Cost";
            dc.ColumnName = "Cost";
            dc.DefaultValue = 0;
            this.myDsSalesAgentContribution.Tables[MASTERTABLENAME].Columns.Add(dc);

            dc = new DataColumn();
            dc.DataType = typeof(decimal);
            dc.Caption = "GrossProfit";
            dc.ColumnName = "GrossProfit";
            dc.DefaultValue = 0;
            this.myDsSalesAgentContribution.Tables[MASTERTABLENAME].Columns.Add(dc);

            dc = new DataColumn();
            dc.DataType = typeof(decimal);
            dc.Caption = "GrossProfitMargin";
            dc.ColumnName = "GrossProfitMargin";
            dc.DefaultValue = 0;
            this.myDsSalesAgentContribution.Tables[MASTERTABLENAME].Columns.Add(dc);

            dc = new DataColumn();
            dc.DataType = typeof(decimal);
            dc.Caption = EXPENSESTABLENAME;
            dc.ColumnName = EXPENSESTABLENAME;
            dc.DefaultValue = 0;
            this.myDsSalesAgentContribution.Tables[MASTERTABLENAME].Columns.Add(dc);

            dc = new DataColumn();
            dc.DataType = typeof(decimal);
            dc.Caption = COMMISSIONSTABLENAME;
            dc.ColumnName = COMMISSIONSTABLENAME;
            dc.DefaultValue = 0;
            this.myDsSalesAgentContribution.Tables[MASTERTABLENAME].Columns.Add(dc);

            dc = new DataColumn();
            dc.DataType = typeof(decimal);
            dc.Caption = "Contributions";
            dc.ColumnName = "Contributions";
            dc.DefaultValue = 0;
            this.myDsSalesAgentContribution.Tables[MASTERTABLENAME].Columns.Add(dc);

            dc = new DataColumn();
            dc.DataType = typeof(decimal);
            dc.Caption = "ContributionsMargin";
            dc.ColumnName = "ContributionsMargin";
            dc.DefaultValue = 0;
            this.myDsSalesAgentContribution.Tables[MASTERTABLENAME].Columns.Add(dc);

            dc = new DataColumn();
            dc.DataType = typeof(decimal);
            dc.Caption = "Cancelled";
            dc.ColumnName = "Cancelled";
            this.myDsSalesAgentContribution.Tables[MASTERTABLENAME].Columns.Add(dc);

            // A single-column key on SalesAgent enables Rows.Find in CreateMasterTable and keeps
            // agents unique and non-null.
            DataColumn[] keys = new DataColumn[1];
            keys[0] = myDsSalesAgentContribution.Tables[MASTERTABLENAME].Columns["SalesAgent"];
            myDsSalesAgentContribution.Tables[MASTERTABLENAME].PrimaryKey = keys;

        }

        /// <summary>
        /// When IsReportBuilder is set, returns a row cap prefix: TOP 50 for ActionType.All and TOP
        /// 20 for any other action. Otherwise it returns an empty string. The trailing space lets
        /// the result be concatenated directly before a select list.
        /// </summary>
        protected string ReportBuilderString(ActionType action)
        {
            if (action == ActionType.All)
            {
                if (IsReportBuilder)
                    return "TOP 50 ";
                else
                    return "";
            }
            else
            {
                if (IsReportBuilder)
                    return "TOP 20 ";
                else
                    return "";
            }
        }

        #endregion Create / Get Table

        #region Query Database

        /// <summary>
        /// Empty hooks that fill the DataSet in subclasses. The base versions add no tables, so the
        /// SalesAgentContribution, Expenses and Commissions tables, with the SalesAgent,
        /// SalesAgentDescription and amount columns read by CreateMasterTable, must come from an
        /// override.
        /// </summary>
        protected virtual void QueryDebtorTable() { }

        protected virtual void QuerySalesAgentContribution() { }

        protected virtual void QueryExpenses() { }

        protected virtual void QueryCommissions() { }

        protected virtual void QueryExpensesDetail() { }

        protected virtual void QueryCommissionsDetail() { }

        public virtual void QueryAccount() { }

        #endregion Query Database

        #endregion Query / Create NewTable
    }

    /// <summary>
    /// Serializable user criteria for the report, also used to produce the criteria text printed on
    /// it.
    /// </summary>
    [Serializable]
    public class SalesAgentContributionFormCriteria : ReportCriteria
    {
        #region Protected Members

        /// <summary>
        /// Starts as an empty filter on the SalesAgent field, labelled with the localized sales
        /// agent caption.
        /// </summary>
        protected Filter mySalesAgentFilter = new Filter("C", "SalesAgent", Localizer.GetString(CommonString.SalesAgent), FilterControlType.SalesAgent);
        private DateTime myFromDate;
        private DateTime myEndDate;
        /// <summary>
        /// By default, the criteria ask for uncancelled documents only.
        /// </summary>
        protected CancelledDocumentOption myIsPrintCancelled = CancelledDocumentOption.UnCancelled;
        protected SalesAgentContributionSortByOption myDetailSortBy;
        private bool myShowSalesDetail;
        private bool myShowExpensesDetail;
        private bool myShowCommissionsDetail;
        #endregion Protected Members


        #region Public Members

        public Filter SalesAgentFilter
        {
            get { return mySalesAgentFilter; }
        }

        public DateTime FromDate
        {
            get { return myFromDate; }
            // Stores midnight of the given day and drops the time part; whether the whole end day
            // is included depends on how the queries compare dates.
            set { myFromDate = value.Date; }
        }

        public DateTime EndDate
        {
            get { return myEndDate; }
            set { myEndDate = value.Date; }
        }

        public CancelledDocumentOption IsPrintCancelled
        {
            get { return myIsPrintCancelled; }
            set { myIsPrintCancelled = value; }
        }

        public SalesAgentContributionSortByOption DetailSortBy
        {
            get { return myDetailSortBy; }
            set { myDetailSortBy = value; }
        }

        public bool ShowCriteria
        {
            // Backed by myShowCriteria, which comes from the ReportCriteria base class.
            get { return myShowCriteria; }
            set { myShowCriteria = value; }
        }

        public bool ShowSalesDetail
        {
            get { return myShowSalesDetail; }
            set { myShowSalesDetail = value; }
        }

        public bool ShowExpensesDetail
        {
            get { return myShowExpensesDetail; }
            set { myShowExpensesDetail = value; }
        }

        public bool ShowCommissionsDetail
        {
            get { return myShowCommissionsDetail; }
            set { myShowCommissionsDetail = value; }
        }
        #endregion Public Members

        #region Report

        /// <summary>
        /// Adds the date range, then the sales agent filter text if it is non-empty, then the
        /// cancelled-document choice. The ReportOptions heading is prefixed only to the first
        /// detail flag line, so the three flags print as one option group.
        /// </summary>
        protected override System.Collections.ArrayList GetFilterOptionsText()
        {
            System.Collections.ArrayList options = base.GetFilterOptionsText();

            options.Add(Localizer.GetString(CommonString.FromDate, myFromDate.ToLongDateString()));
            options.Add(Localizer.GetString(CommonString.ToDate, myEndDate.ToLongDateString()));

            string salesAgentText = mySalesAgentFilter.BuildReadableText(false);
            if (salesAgentText.Length > 0)
                options.Add(salesAgentText);

            options.Add(GetCancelledDocumentOptionText(myIsPrintCancelled));

            if (options.Count == 0)
                options.Add(Localizer.GetString(ReportCriteriaStringId.NoFilter));

            options.Add(Localizer.GetString(ReportCriteriaStringId.ReportOptions) + Misc.Utils.BooleanToReadableText(Localizer.GetString(SalesAgentContributionStringId.ShowSalesDetail), myShowSalesDetail));
            options.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(SalesAgentContributionStringId.ShowExpensesDetail), myShowExpensesDetail));
            options.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(SalesAgentContributionStringId.ShowCommissionsDetail), myShowCommissionsDetail));

            return options;
        }

        /// <summary>
        /// Appends the localized detail sort order after the base report options.
        /// </summary>
        protected override System.Collections.ArrayList GetReportOptionsText()
        {
            System.Collections.ArrayList options = base.GetReportOptionsText();
            options.Add(GetSortByText(Localizer.GetString(myDetailSortBy)));

            return options;
        }
        #endregion Report
    }
}
