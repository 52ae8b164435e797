/*
 * Collects debtor balances for a date range and turns them into a data set for printing,
 * previewing and designing a report. The constructor loads saved criteria and report options, and
 * creates new ones when loading fails or returns nothing. Inquire or InquireReportBuilder must run
 * before any report method. They run a DebtorBalance query and keep its data set and date range.
 * GetReportDataSource then copies three of that set's tables and renames them Master, Detail and
 * SubDetail. It links them with relations and adds group and sort columns, a one-row option table
 * and data dictionary captions.
 */
using System;
using System.Text;
using System.Data;
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex.ARAP.Report;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Report;
using DevExpress.XtraPrinting;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ARAP;

namespace CYDETOR.TelroNex.ARAP.DebtorBalance
{
    /// <summary>
    /// Keeps criteria, report options, the last inquiry's data set and its date range as shared
    /// state. Every report method reads this state rather than taking parameters.
    /// </summary>
    public class DebtorBalanceHelper
    {
        /// <summary>
        /// Report type key passed to DocumentReportDataSet and to every ReportTool call, so
        /// printing, previewing and designing all use the same report type.
        /// </summary>
        public const string ReportType = "Debtor Balance";
        protected DBSetting myDBSetting;
        /// <summary>
        /// Never null after construction: the constructor either loads it or creates a default. The
        /// null checks further down only matter if a caller sets Criteria to null.
        /// </summary>
        protected DebtorBalanceCriteria myCriteria;

        public DebtorBalanceCriteria Criteria
        {
            get { return myCriteria; }
            set { myCriteria = value; }
        }

        /// <summary>
        /// Set by each inquiry and written into the option table, so the report shows the range of
        /// the last inquiry rather than any later criteria change.
        /// </summary>
        private DateTime myReportStartDate;
        private DateTime myReportEndDate;
        private BasicReportOption myReportOption;
        public BasicReportOption ReportOption
        {
            get { return myReportOption; }
        }

        #region "Report DataSet"
        /// <summary>
        /// Points at the MasterTable_Summary table of the last inquiry's data set, or null when
        /// that inquiry returned no data set.
        /// </summary>
        private DataTable mydtblDebtorBalance;
        private DataSet mydsDebtorBalance;
        public DataTable dtblDebtorBalance
        {
            get { return mydtblDebtorBalance; }
        }
        public DataSet dsDebtorBalance
        {
            get { return mydsDebtorBalance; }
        }
        #endregion

        #region "Constructor"
        /// <summary>
        /// Any exception from loading settings is swallowed. A missing file, unreadable data or an
        /// object of the wrong type all end in the same default.
        /// </summary>
        internal DebtorBalanceHelper(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            try
            {
                // If the stored object is not a DebtorBalanceCriteria, the cast throws. The catch
                // then leaves myCriteria null, so the default below is created.
                myCriteria = (DebtorBalanceCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "DebtorBalanceCriteria.setting");
            }
            catch (Exception) { }
            if (myCriteria == null)
            {
                myCriteria = new DebtorBalanceCriteria(myDBSetting);
            }
            else
            {
                // Binds a loaded criteria object to the DBSetting this helper was created with.
                myCriteria.DBSetting = myDBSetting;
            }
            try
            {
                // Unlike the criteria, the report option is loaded through LoadUserSetting, and no
                // DBSetting is passed.
                myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("DebtorBalanceReportOption.setting");
            }
            catch (Exception) { }
            if (myReportOption == null)
            {
                myReportOption = new BasicReportOption();
            }            
        }
        /// <summary>
        /// Factory that only wraps the internal constructor, so code outside the assembly creates
        /// helpers through it.
        /// </summary>
        public static DebtorBalanceHelper Create(DBSetting dbSetting)
        {
            return new DebtorBalanceHelper(dbSetting);
        }

        /// <summary>
        /// Writes the current criteria under the same file name the constructor reads, so the next
        /// helper starts from these criteria.
        /// </summary>
        public void SaveSetting()
        {
            PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "DebtorBalanceCriteria.setting");
        }
        /// <summary>
        /// Pairs with the LoadUserSetting call in the constructor, using the same file name.
        /// </summary>
        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(myReportOption, "DebtorBalanceReportOption.setting");
        }
        #endregion

        #region "Inquiry"
        /// <summary>
        /// Runs the query with the flags and filters from the current Criteria. The dates are
        /// stored first so that GenerateReportOptions can print them later.
        /// </summary>
        public void Inquire(DateTime fromDate, DateTime toDate, DataTable dtblLocalCurrency)
        {
            myReportStartDate = fromDate;
            myReportEndDate = toDate;
            DebtorBalance balance = DebtorBalance.Create(myDBSetting);
            balance.Inquire(fromDate, toDate, dtblLocalCurrency, Criteria.IncludeZeroBalance, Criteria.ShowGroupCompany, Criteria.ShowSubCompany, Criteria.ShowMultiCurrencyMethod, false, Criteria.DebtorFilter, Criteria.SalesAgentFilter, Criteria.AreaFilter, Criteria.CurrencyFilter, Criteria.DebtorTypeFilter);
            mydsDebtorBalance = balance.DsDebtorBalance;
            // A null data set clears the summary table as well. A later report call would
            // otherwise show tables from an older inquiry next to the new dates.
            if (mydsDebtorBalance != null)
            {
                mydtblDebtorBalance = mydsDebtorBalance.Tables["MasterTable_Summary"];
            }
            else
            {
                mydtblDebtorBalance = null;
            }
        }

        /// <summary>
        /// Query for the report builder that ignores the saved criteria. It covers the first of
        /// January of the current year up to the current moment.
        /// </summary>
        public void InquireReportBuilder()
        {
            myReportStartDate = new DateTime(DateTime.Now.Year, 1, 1);
            myReportEndDate = DateTime.Now;

            Filter debtorCodeFilter = new Filter("Debtor", "AccNo", Localizer.GetString(ARAPStringId.DebtorCode), FilterControlType.Debtor);
            Filter salesAgentFilter = new Filter("Debtor", "SalesAgent", Localizer.GetString(ARAPStringId.SalesAgent), FilterControlType.SalesAgent);
            Filter areaFilter = new Filter("Debtor", "AreaCode", Localizer.GetString(ARAPStringId.AreaCode), FilterControlType.Area);
            Filter currencyFilter = new Filter("Debtor", "CurrencyCode", Localizer.GetString(ARAPStringId.CurrencyCode), FilterControlType.Currency);
            Filter debtorTypeFilter = new Filter("Debtor", "DebtorType", Localizer.GetString(ARAPStringId.DebtorType), FilterControlType.DebtorType);

            // Only the debtor code filter is a list filter. Its From and To values are filled in
            // below.
            debtorCodeFilter.Type = FilterType.ListFilter;
            salesAgentFilter.Type = FilterType.NormalFilter;
            areaFilter.Type = FilterType.NormalFilter;
            currencyFilter.Type = FilterType.NormalFilter;
            debtorTypeFilter.Type = FilterType.NormalFilter;

            ReportBuilderFilter filterHelper = ReportBuilderFilter.Create(myDBSetting);
            // The helper is asked for items on the AccNo column of Debtor. The first and last
            // items it returns become the bounds of the debtor code filter.
            filterHelper.GetFilter(25, "AccNo", "Debtor");

            debtorCodeFilter.From = filterHelper.FirstItem;
            debtorCodeFilter.To = filterHelper.LastItem;

            DebtorBalance balance = DebtorBalance.Create(myDBSetting);
            // Fixed settings: no local currency table, zero balances left out, no group or sub
            // company, and balances in account currency.
            balance.Inquire(myReportStartDate, myReportEndDate, null, false, false, false, MultiCurrencyMethod.AccountCurrency, false, debtorCodeFilter, salesAgentFilter, areaFilter, currencyFilter, debtorTypeFilter);
            mydsDebtorBalance = balance.DsDebtorBalance;
            if (mydsDebtorBalance != null)
            {
                mydtblDebtorBalance = mydsDebtorBalance.Tables["MasterTable_Summary"];
            }
            else
            {
                mydtblDebtorBalance = null;
            }
        }
        #endregion

        #region "Report Builder"
        /// <summary>
        /// Public entry for the report designer. Each call builds a fresh data set from the last
        /// inquiry.
        /// </summary>
        public object GetReportDesignerDataSource()
        {
            return GetReportDataSource();
        }
        private object GetReportDataSource()
        {
            // Needs an inquiry to have produced a data set with MasterTable_Summary,
            // DetailTable_Balance and SubDetailTable. Any of these missing stops the build.
            DocumentReportDataSet dsReport = new DocumentReportDataSet(myDBSetting, ReportType, "Master", "Detail", "SubDetail");

            // Tables are copied because a DataTable can belong to only one DataSet. The copies can
            // also be renamed and given extra columns without changing the inquiry's own tables.
            dsReport.Tables.Add(dsDebtorBalance.Tables["MasterTable_Summary"].Copy());
            dsReport.Tables.Add(dsDebtorBalance.Tables["DetailTable_Balance"].Copy());
            dsReport.Tables.Add(dsDebtorBalance.Tables["SubDetailTable"].Copy());

            // Renamed only after all three are added, so each lookup by the old name still finds
            // its table.
            dsReport.Tables["SubDetailTable"].TableName = "SubDetail";
            dsReport.Tables["DetailTable_Balance"].TableName = "Detail";
            dsReport.Tables["MasterTable_Summary"].TableName = "Master";
            
            // With constraints on, adding this relation puts a unique constraint on
            // Master.DebtorCode and a foreign key on Detail.GroupDebtorCode. Duplicate debtor
            // codes or detail rows without a master make the add throw.
            DataRelation dtlMas = new DataRelation("SummaryBalanceRelation", dsReport.Tables["Master"].Columns["DebtorCode"], dsReport.Tables["Detail"].Columns["GroupDebtorCode"], true);
            dsReport.Relations.Add(dtlMas);

            // Likewise requires DocKey to be unique in Detail, and every SubDetail KnockOffDocKey
            // to match a Detail DocKey.
            DataRelation balDtl = new DataRelation("BalanceDetailRelation", dsReport.Tables["Detail"].Columns["DocKey"], dsReport.Tables["SubDetail"].Columns["KnockOffDocKey"], true);
            dsReport.Relations.Add(balDtl);

            // The option table is built from the dates stored by the last inquiry. Grouping
            // columns are added after the relations, since they play no part in them.
            dsReport.Tables.Add(GenerateReportOptions());
            GenerateGrouping(dsReport);
            AddDataDictionary(dsReport);
            dsReport.AddDefaultTables();
            return dsReport;
        }

        /// <summary>
        /// Adds GroupID, GroupIDName, GroupIDDescription and SortID to Master, and DetailSortID to
        /// Detail, then fills them for each row from the criteria.
        /// </summary>
        private void GenerateGrouping(DocumentReportDataSet dsReport)
        {
            dsReport.Tables["Master"].Columns.Add("GroupID", System.Type.GetType("System.String"));
            dsReport.Tables["Master"].Columns.Add("GroupIDName", System.Type.GetType("System.String"));
            dsReport.Tables["Master"].Columns.Add("GroupIDDescription", System.Type.GetType("System.String"));
            dsReport.Tables["Master"].Columns.Add("SortID", System.Type.GetType("System.String"));
            // Without criteria the DetailSortID column is still added but stays empty, because the
            // detail loop below only fills it when criteria exist.
            if (myCriteria == null)
            {
                dsReport.Tables["Detail"].Columns.Add("DetailSortID", System.Type.GetType("System.String"));
            }
            else
            {
                if (myCriteria.DetailSorting == ListingSortByOption.DocNo)
                {
                    dsReport.Tables["Detail"].Columns.Add("DetailSortID", System.Type.GetType("System.String"));
                }
                else
                {
                    // For date sorting the column is typed DateTime, so details sort in date order
                    // instead of as text.
                    dsReport.Tables["Detail"].Columns.Add("DetailSortID", System.Type.GetType("System.DateTime"));
                }
            }
            // Stays an empty table when grouping is None, since that branch never looks anything
            // up.
            DataTable temp = new DataTable();
            if (myCriteria != null)
            {
                if (myCriteria.GroupBy == DebtorGroupByOption2.Salesman)
                {
                    String[] primaryKey = { "SalesAgent" };
                    // The key column is passed as primary key so that Rows.Find below can look up
                    // each master row's code.
                    temp = CYDETOR.TelroNex.ARAP.Report.Helper.GetAllGroupIDDescription(myDBSetting, "SalesAgent", "SalesAgent, Description ", primaryKey).Tables["SalesAgent"];
                }
                else if (myCriteria.GroupBy == DebtorGroupByOption2.Area)
                {
                    String[] primaryKey = { "AreaCode" };
                    temp = CYDETOR.TelroNex.ARAP.Report.Helper.GetAllGroupIDDescription(myDBSetting, "Area", "AreaCode, Description ", primaryKey).Tables["Area"];
                }
                else if (myCriteria.GroupBy == DebtorGroupByOption2.DebtorType)
                {
                    String[] primaryKey = { "DebtorType" };
                    temp = CYDETOR.TelroNex.ARAP.Report.Helper.GetAllGroupIDDescription(myDBSetting, "DebtorType", "DebtorType, Description ", primaryKey).Tables["DebtorType"];
                }
            }

            foreach (DataRow row in dsReport.Tables["Master"].Rows)
            {
                row.BeginEdit();
                if (myCriteria != null)
                {
                    if (myCriteria.GroupBy == DebtorGroupByOption2.None)
                    {
                        row["GroupID"] = string.Empty;
                        row["GroupIDName"] = Localizer.GetString(DebtorGroupByOption2.None);
                        row["GroupIDDescription"] = string.Empty;
                    }
                    else if (myCriteria.GroupBy == DebtorGroupByOption2.Salesman)
                    {
                        row["GroupID"] = row["SalesAgent"];
                        row["GroupIDName"] = Localizer.GetString(DebtorGroupByOption2.Salesman) + ":";

                        // When the agent code is not found, GroupIDDescription is left as DBNull
                        // rather than set to an empty string.
                        DataRow foundRow = temp.Rows.Find(row["SalesAgent"]);
                        if (foundRow != null)
                        {
                            row["GroupIDDescription"] = foundRow["Description"];
                        }
                    }
                    else if (myCriteria.GroupBy == DebtorGroupByOption2.Area)
                    {
                        row["GroupID"] = row["AreaCode"];
                        row["GroupIDName"] = Localizer.GetString(DebtorGroupByOption2.Area) + ":";

                        DataRow foundRow = temp.Rows.Find(row["AreaCode"]);
                        if (foundRow != null)
                        {
                            row["GroupIDDescription"] = foundRow["Description"];
                        }
                    }
                    else
                    {
                        row["GroupID"] = row["DebtorType"];
                        row["GroupIDName"] = Localizer.GetString(DebtorGroupByOption2.DebtorType) + ":";
                        DataRow foundRow = temp.Rows.Find(row["DebtorType"]);
                        if (foundRow != null)
                        {
                            row["GroupIDDescription"] = foundRow["Description"];
                        }
                    }
                    // SortID is a string column, so each chosen value is stored as text. For
                    // example, with SortBy Area a row's AreaCode becomes its SortID.
                    if (myCriteria.SortBy == DebtorSortByOption2.DebtorCode)
                    {
                        row["SortID"] = row["DebtorCode"];
                    }
                    else if (myCriteria.SortBy == DebtorSortByOption2.DebtorName)
                    {
                        row["SortID"] = row["CompanyName"];
                    }
                    else if (myCriteria.SortBy == DebtorSortByOption2.Salesman)
                    {
                        row["SortID"] = row["SalesAgent"];
                    }
                    else if (myCriteria.SortBy == DebtorSortByOption2.Area)
                    {
                        row["SortID"] = row["AreaCode"];
                    }
                    else
                    {
                        row["SortID"] = row["DebtorType"];
                    }
                }
                else
                {
                    row["GroupID"] = string.Empty;
                    row["GroupIDName"] = Localizer.GetString(DebtorGroupByOption2.None);
                    row["GroupIDDescription"] = string.Empty;
                    row["SortID"] = row["DebtorCode"];
                }
                row.EndEdit();
            }
            // Copies DocNo or DocDate into DetailSortID, to match the column type chosen above.
            for (int i = 0; i < dsReport.Tables["Detail"].Rows.Count; i++)
            {
                dsReport.Tables["Detail"].Rows[i].BeginEdit();
                if (myCriteria != null)
                {
                    if (myCriteria.DetailSorting == ListingSortByOption.DocNo)
                    {
                        dsReport.Tables["Detail"].Rows[i]["DetailSortID"] = dsReport.Tables["Detail"].Rows[i]["DocNo"];
                    }
                    else
                    {
                        dsReport.Tables["Detail"].Rows[i]["DetailSortID"] = dsReport.Tables["Detail"].Rows[i]["DocDate"];
                    }
                }
                dsReport.Tables["Detail"].Rows[i].EndEdit();
            }
        }

        /// <summary>
        /// Registers localized captions for four column names, so the report designer shows them
        /// under readable labels.
        /// </summary>
        private void AddDataDictionary(DocumentReportDataSet dsARAging)
        {
            dsARAging.AddDataDictionary("CreditLimit", Localizer.GetString(ARAPStringId.CreditLimit));
            dsARAging.AddDataDictionary("OverdueLimit", Localizer.GetString(ARAPStringId.OverdueLimit));
            dsARAging.AddDataDictionary("IsGroupCompany", Localizer.GetString(ARAPStringId.IsGroupCompany));
            dsARAging.AddDataDictionary("AccNo", Localizer.GetString(ARAPStringId.DebtorAccountNo));
        }

        /// <summary>
        /// Builds a single-row table named "Report Option" that holds the date range and each
        /// criteria setting as display text.
        /// </summary>
        private DataTable GenerateReportOptions()
        {
            DataTable dtbleportOption = new DataTable("Report Option");
            dtbleportOption.Columns.Add("FromDate", typeof(DateTime));
            dtbleportOption.Columns.Add("ToDate", typeof(DateTime));
            dtbleportOption.Columns.Add("Criteria", typeof(string));
            dtbleportOption.Columns.Add("IncludeZeroBalance", typeof(string));
            dtbleportOption.Columns.Add("ShowGroupCompany", typeof(string));
            dtbleportOption.Columns.Add("ShowSubCompany", typeof(string));
            dtbleportOption.Columns.Add("ShowInLocalCurrency", typeof(string));
            dtbleportOption.Columns.Add("GroupBy", typeof(string));
            dtbleportOption.Columns.Add("SortBy", typeof(string));
            dtbleportOption.Columns.Add("DetailSorting", typeof(string));
            dtbleportOption.Columns.Add("ShowCriteria", typeof(string));

            if (myCriteria != null)
            {
                string criteria = "";

                // Each readable line is followed by a newline. For example, lines "A" and "B" give
                // "A", newline, "B", newline, with a trailing newline.
                foreach (string txt in myCriteria.ReadableTextArray)
                {
                    criteria += txt + Environment.NewLine;
                }
                DataRow row = dtbleportOption.NewRow();
                row.BeginEdit();
                row["FromDate"] = myReportStartDate;
                row["ToDate"] = myReportEndDate;
                row["Criteria"] = criteria;
                row["IncludeZeroBalance"] = myCriteria.IncludeZeroBalance ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No);
                row["ShowGroupCompany"] = myCriteria.ShowGroupCompany ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No);
                row["ShowSubCompany"] = myCriteria.ShowSubCompany ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No);
                // Shown as Yes for any currency method other than AccountCurrency.
                row["ShowInLocalCurrency"] = myCriteria.ShowMultiCurrencyMethod != MultiCurrencyMethod.AccountCurrency ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No);
                // Mirrors the GroupBy branches in GenerateGrouping: any value not matched earlier
                // is shown as DebtorType.
                if (myCriteria.GroupBy == DebtorGroupByOption2.None)
                {
                    row["GroupBy"] = Localizer.GetString(DebtorGroupByOption2.None);
                }
                else if (myCriteria.GroupBy == DebtorGroupByOption2.Salesman)
                {
                    row["GroupBy"] = Localizer.GetString(DebtorGroupByOption2.Salesman);
                }
                else if (myCriteria.GroupBy == DebtorGroupByOption2.Area)
                {
                    row["GroupBy"] = Localizer.GetString(DebtorGroupByOption2.Area);
                }
                else
                {
                    row["GroupBy"] = Localizer.GetString(DebtorGroupByOption2.DebtorType);
                }
                if (myCriteria.SortBy == DebtorSortByOption2.DebtorCode)
                {
                    row["SortBy"] = Localizer.GetString(DebtorSortByOption.DebtorCode);
                }
                else if (myCriteria.SortBy == DebtorSortByOption2.DebtorName)
                {
                    row["SortBy"] = Localizer.GetString(DebtorSortByOption2.DebtorName);
                }
                else if (myCriteria.SortBy == DebtorSortByOption2.Salesman)
                {
                    row["SortBy"] = Localizer.GetString(DebtorSortByOption2.Salesman);
                }
                else if (myCriteria.SortBy == DebtorSortByOption2.Area)
                {
                    row["SortBy"] = Localizer.GetString(DebtorSortByOption.Area);
                }
                else
                {
                    row["SortBy"] = Localizer.GetString(DebtorSortByOption.DebtorType);
                }
                // Any DetailSorting other than DocNo is shown as DocDate, matching how
                // DetailSortID is filled.
                if (myCriteria.DetailSorting == ListingSortByOption.DocNo)
                {
                    row["DetailSorting"] = Localizer.GetString(ListingSortByOption.DocNo);
                }
                else
                {
                    row["DetailSorting"] = Localizer.GetString(ListingSortByOption.DocDate);
                }
                row["ShowCriteria"] = myCriteria.ShowCriteria ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No);
                row.EndEdit();
                dtbleportOption.Rows.Add(row);
            }
            else
            {
                // Used when there are no criteria. The values shown match the defaults
                // GenerateGrouping applies in that case. The "Default Criteria" text is not passed
                // through Localizer.
                DataRow row = dtbleportOption.NewRow();
                row.BeginEdit();
                row["FromDate"] = myReportStartDate;
                row["ToDate"] = myReportEndDate;
                row["Criteria"] = "Default Criteria";
                row["IncludeZeroBalance"] = Localizer.GetString(ARAPStringId.No);
                row["ShowGroupCompany"] = Localizer.GetString(ARAPStringId.No);
                row["ShowSubCompany"] = Localizer.GetString(ARAPStringId.No);
                row["ShowInLocalCurrency"] = Localizer.GetString(ARAPStringId.No);
                row["GroupBy"] = Localizer.GetString(CYDETOR.TelroNex.ARAP.DebtorGroupByOption2.None);
                row["SortBy"] = Localizer.GetString(CYDETOR.TelroNex.ARAP.DebtorSortByOption2.DebtorCode);
                row["DetailSorting"] = Localizer.GetString(CYDETOR.TelroNex.ARAP.ListingSortByOption.DocNo);
                row["ShowCriteria"] = Localizer.GetString(ARAPStringId.No);
                row.EndEdit();
                dtbleportOption.Rows.Add(row);
            }
            return dtbleportOption;
        }
        #endregion

        #region "Report Handling"
        /// <summary>
        /// Rebuilds the report data set on each call. The title, two fixed command names and the
        /// criteria's readable text go into the ReportInfo given to ReportTool.
        /// </summary>
        public void PrintReport(PrintEventArgs e)
        {
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(ARAPStringId.DebtorBalanceReport), "AR_REPORT_BALANCE_PRINT", "AR_REPORT_BALANCE_EXPORT", myCriteria.ReadableText);
            ReportTool.PrintReport(ReportType, GetReportDataSource(), myDBSetting, e.DefaultReport, myReportOption, reportInfo);
        }

        /// <summary>
        /// Builds the same ReportInfo as PrintReport, then previews with an extra false flag passed
        /// to ReportTool.
        /// </summary>
        public void PreviewReport(PrintEventArgs e)
        {
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(ARAPStringId.DebtorBalanceReport), "AR_REPORT_BALANCE_PRINT", "AR_REPORT_BALANCE_EXPORT", myCriteria.ReadableText);
            ReportTool.PreviewReport(ReportType, GetReportDataSource(), myDBSetting, e.DefaultReport, false, myReportOption, reportInfo);
        }

        /// <summary>
        /// Opens the designer for this report type on a freshly built data set. Unlike printing and
        /// previewing, no report option or ReportInfo is passed.
        /// </summary>
        public void DesignReport()
        {
            ReportTool.DesignReport(ReportType, GetReportDataSource(), myDBSetting);
        }
        #endregion
    }
}
