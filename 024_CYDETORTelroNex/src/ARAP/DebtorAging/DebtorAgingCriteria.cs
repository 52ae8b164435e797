/*
 * Holds the options for a debtor aging report, turns them into readable report lines, and sends
 * the report to print, preview or design. InternalDebtorAgingCriteria derives from ReportCriteria
 * and keeps five Filter objects on the Debtor table plus grouping, sorting, detail and currency
 * settings. It overrides three text builders, each of which appends lines to the list its base
 * class returns. DebtorAgingCriteria is a separate serializable criteria type built on
 * StringFilter, with a DataTable of local currency rates keyed by currency code.
 * InternalDebtorAgingCriteria.AssignFrom copies part of its state across, and DebtorAgingReport
 * hands a DebtorAging's report data source and DBSetting to ReportTool.
 */
using System;
using System.Data;
using System.Text;
using System.Collections;
using CYDETOR;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ARAP;

using CYDETOR.TelroNex.Controls;

using CYDETOR.Application;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.ARAP.Report;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.ReportFilter;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.DebtorAging
{
    #region DebtorAgingCriteria Class
    /// <summary>
    /// Serializable criteria for the aging report. Because myDBSetting is marked NonSerialized, a
    /// deserialized instance holds null there until the DBSetting property is set again.
    /// GetOtherOptionsText needs that setting for its license check.
    /// </summary>
    [Serializable]
    public class InternalDebtorAgingCriteria : ReportCriteria
    {
        #region Properties & Fields

        /// <summary>
        /// Holds a date with no time part: the ReportDate setter strips the time, and the
        /// constructor starts it at DateTime.Today.
        /// </summary>
        private DateTime myReportDate;
        /// <summary>
        /// Each filter is created in the constructor on a Debtor column, with a localized caption
        /// and a matching control type. AssignFrom copies into these existing instances instead of
        /// replacing them, so they must not be null when it runs.
        /// </summary>
        private Filter myDebtorFilter;
        private Filter mySalesAgentFilter;
        private Filter myAreaFilter;
        private Filter myCurrencyFilter;
        private Filter myDebtorTypeFilter;
        /// <summary>
        /// Protected so derived criteria can reach the sort and detail order directly.
        /// GetReportOptionsText turns both into localized sort text.
        /// </summary>
        protected DebtorSortByOption2 mySortBy;
        protected ListingSortByOption myDetailSorting;
        private bool myIncludeZeroBalance;
        private bool myShowGroupCompany;
        private bool myShowSubCompany;
        private bool myShowMultiCurrencyByUserDefine;
        private bool myShowDebtorCurrency;
        private bool myShowLocalCurrency;
        /// <summary>
        /// The constructor never sets this, so it starts at the enum's default value.
        /// GetOtherOptionsText uses it to choose which currency line to write.
        /// </summary>
        private MultiCurrencyMethod myMultiCurrencyMethod;
        /// <summary>
        /// Lines appended as they stand to the other-options text, and only under the
        /// LocalCurrencyByUser method. A null array adds nothing.
        /// </summary>
        private string[] myLocalCurrencyReadableTextArray;

        /// <summary>
        /// In the report text, any value other than LeftToRight is shown as RightToLeft.
        /// </summary>
        protected AlignmentStringID myAlignment;
        protected DebtorGroupByOption2 myGroupBy;
        private bool myWithDetails;
        private bool myWithPDCheque;
        private bool myWithSalesAnalysis;
        private bool myAdvancedOptions;
        private int myAgingMonth;

        /// <summary>
        /// Excluded from serialization, so it has to be restored after the object is read back.
        /// </summary>
        [NonSerialized()]
        private DBSetting myDBSetting;

        /// <summary>
        /// Builds the five filters, with captions localized at construction time. The report date
        /// starts at today, debtor currency display is on, and the criteria version is set to 2.
        /// The passed DBSetting is kept for the multi-currency license check.
        /// </summary>
        public InternalDebtorAgingCriteria(DBSetting dbSetting)
            : base()
        {
            myReportDate = DateTime.Today;
            myDebtorFilter = new Filter("Debtor", "AccNo", Localizer.GetString(ARAPStringId2.AccNo), FilterControlType.Debtor);
            mySalesAgentFilter = new Filter("Debtor", "SalesAgent", Localizer.GetString(ARAPStringId2.SalesAgent), FilterControlType.SalesAgent);
            myAreaFilter = new Filter("Debtor", "AreaCode", Localizer.GetString(ARAPStringId2.AreaCode), FilterControlType.Area);
            myCurrencyFilter = new Filter("Debtor", "CurrencyCode", Localizer.GetString(ARAPStringId2.CurrencyCode), FilterControlType.Currency);
            myDebtorTypeFilter = new Filter("Debtor", "DebtorType", Localizer.GetString(ARAPStringId2.DebtorType), FilterControlType.DebtorType);

            // Debtor currency display starts on while local currency display stays off. Every
            // other bool field keeps its default of false.
            myShowDebtorCurrency = true;

            // Uses the same value that InitCurrentVersion assigns to myCurrentVersion.
            myVersion = 2;

            myDBSetting = dbSetting;

        }

        public override void InitCurrentVersion()
        {
            myCurrentVersion = 2;
        }

        public CYDETOR.Data.DBSetting DBSetting
        {
            get { return myDBSetting; }
            set { myDBSetting = value; }
        }

        public DateTime ReportDate
        {
            get { return myReportDate; }
            // Only the date part is stored, so a value carrying a time of 14:30 is kept as
            // midnight of that same day.
            set { myReportDate = value.Date; }
        }

        public Filter DebtorFilter
        {
            get { return myDebtorFilter; }
            set { myDebtorFilter = value; }
        }

        public Filter SalesAgentFilter
        {
            get { return mySalesAgentFilter; }
            set { mySalesAgentFilter = value; }
        }

        public Filter AreaFilter
        {
            get { return myAreaFilter; }
            set { myAreaFilter = value; }
        }

        public Filter CurrencyFilter
        {
            get { return myCurrencyFilter; }
            set { myCurrencyFilter = value; }
        }

        public Filter DebtorTypeFilter
        {
            get { return myDebtorTypeFilter; }
            set { myDebtorTypeFilter = value; }
        }

        public DebtorSortByOption2 SortBy
        {
            get { return mySortBy; }
            set { mySortBy = value; }
        }

        public ListingSortByOption DetailSorting
        {
            get { return myDetailSorting; }
            set { myDetailSorting = value; }
        }

        public bool IncludeZeroBalance
        {
            get { return myIncludeZeroBalance; }
            set { myIncludeZeroBalance = value; }
        }

        public bool ShowGroupCompany
        {
            get { return myShowGroupCompany; }
            set { myShowGroupCompany = value; }
        }

        public bool ShowSubCompany
        {
            get { return myShowSubCompany; }
            set { myShowSubCompany = value; }
        }

        public bool ShowMultiCurrencyByUserDefine
        {
            get { return myShowMultiCurrencyByUserDefine; }
            set { myShowMultiCurrencyByUserDefine = value; }
        }

        public bool ShowDebtorCurrency
        {
            get { return myShowDebtorCurrency; }
            set { myShowDebtorCurrency = value; }
        }

        public bool ShowLocalCurrency
        {
            get { return myShowLocalCurrency; }
            set { myShowLocalCurrency = value; }
        }

        public MultiCurrencyMethod ShowMultiCurrencyMethod
        {
            get { return myMultiCurrencyMethod; }
            set { myMultiCurrencyMethod = value; }
        }

        public AlignmentStringID Alignment
        {
            get { return myAlignment; }
            set { myAlignment = value; }
        }

        public DebtorGroupByOption2 GroupBy
        {
            get { return myGroupBy; }
            set { myGroupBy = value; }
        }

        public bool WithDetails
        {
            get { return myWithDetails; }
            set { myWithDetails = value; }
        }

        public bool WithPDCheque
        {
            get { return myWithPDCheque; }
            set { myWithPDCheque = value; }
        }

        public bool WithSalesAnalysis
        {
            get { return myWithSalesAnalysis; }
            set { myWithSalesAnalysis = value; }
        }

        public bool AdvancedOptions
        {
            get
            {
                return myAdvancedOptions;
            }
            set
            {
                myAdvancedOptions = value;
            }
        }

        public int AgingMonth
        {
            get { return myAgingMonth; }
            set { myAgingMonth = value; }
        }

        public string[] LocalCurrencyReadableTextArray
        {
            get { return myLocalCurrencyReadableTextArray; }
            set { myLocalCurrencyReadableTextArray = value; }
        }

        #endregion

        #region Method
        /// <summary>
        /// Copies the five filters, report date, zero-balance flag, group/sub company flags and all
        /// currency settings from the other criteria type. Sorting, grouping, alignment, detail,
        /// post-dated cheque, sales analysis, aging month and the readable currency text array are
        /// left unchanged.
        /// </summary>
        public void AssignFrom(DebtorAgingCriteria criteria)
        {
            // Goes through Filter.AssignFrom on the existing filters, so the Filter instances
            // built in the constructor are kept.
            this.myDebtorFilter.AssignFrom(criteria.DebtorFilter);
            this.mySalesAgentFilter.AssignFrom(criteria.SalesAgentFilter);
            this.myAreaFilter.AssignFrom(criteria.AreaFilter);
            this.myCurrencyFilter.AssignFrom(criteria.CurrencyFilter);
            this.myDebtorTypeFilter.AssignFrom(criteria.DebtorTypeFilter);
            this.myReportDate = criteria.ReportDate;
            this.myIncludeZeroBalance = criteria.IncludeZeroBalance;
            this.myShowGroupCompany = criteria.ShowGroupCompany;
            this.myShowSubCompany = criteria.ShowSubCompany;
            this.myShowMultiCurrencyByUserDefine = criteria.ShowMultiCurrencyByUserDefine;
            this.myMultiCurrencyMethod = criteria.ShowMultiCurrencyMethod;
            this.myShowDebtorCurrency = criteria.ShowDebtorCurrency;
            this.myShowLocalCurrency = criteria.ShowLocalCurrency;
        }

        /// <summary>
        /// Starts from the base list and adds the report date in long date format first. It then
        /// adds one line per filter in a fixed order: debtor, sales agent, area, currency, debtor
        /// type. A filter whose readable text is empty adds no line. For example, if only the area
        /// filter is set, the list gains exactly the date line and the area line.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList list = base.GetFilterOptionsText();

            list.Add(Localizer.GetString(ARAPStringId2.ReportDate, this.myReportDate.ToLongDateString()));

            // The false argument is passed the same way for all five filters, and an empty result
            // marks a filter that contributes nothing.
            string s = this.myDebtorFilter.BuildReadableText(false);
            if(s.Length > 0)
                list.Add(s);

            s = this.mySalesAgentFilter.BuildReadableText(false);
            if (s.Length > 0)
                list.Add(s);

            s = this.myAreaFilter.BuildReadableText(false);
            if (s.Length > 0)
                list.Add(s);

            s = this.myCurrencyFilter.BuildReadableText(false);
            if (s.Length > 0)
                list.Add(s);

            s = this.myDebtorTypeFilter.BuildReadableText(false);
            if (s.Length > 0)
                list.Add(s);

            return list;
        }

        /// <summary>
        /// Appends, in order, the group-by and sort-by lines, the detail sort line prefixed by the
        /// localized detail label, three yes/no lines from the flags, and one alignment line. All
        /// text comes from Localizer, so the output follows the current language.
        /// </summary>
        protected override ArrayList GetReportOptionsText()
        {
            ArrayList list = base.GetReportOptionsText();
            list.Add(GetGroupByText(Localizer.GetString(this.myGroupBy)));
            list.Add(GetSortByText(Localizer.GetString(this.mySortBy)));
            list.Add(Localizer.GetString(ARAPStringId2.Code_Detail) + " " + GetSortByText(Localizer.GetString(this.myDetailSorting)));
            list.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId2.WithDetails), this.myWithDetails));
            list.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId2.WithPDCheque), this.myWithPDCheque));
            list.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId2.WithSalesAnalysis), this.myWithSalesAnalysis));

            // Only LeftToRight is tested. Every other alignment value, not just RightToLeft, is
            // reported as right to left.
            if (this.myAlignment == AlignmentStringID.LeftToRight)
                list.Add(Localizer.GetString(ARAPStringId2.Alignment, Localizer.GetString(AlignmentStringID.LeftToRight)));
            else
                list.Add(Localizer.GetString(ARAPStringId2.Alignment, Localizer.GetString(AlignmentStringID.RightToLeft)));
            return list;
        }

        /// <summary>
        /// Always appends the zero-balance, group company and sub company lines. Currency lines are
        /// added only when the multi-currency module is enabled for the database in myDBSetting.
        /// </summary>
        protected override ArrayList GetOtherOptionsText()
        {
            ArrayList list = base.GetOtherOptionsText();
            list.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId2.IncludeZeroBalance), this.myIncludeZeroBalance));
            list.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId2.ShowGroupCompany), this.myShowGroupCompany));
            list.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId2.ShowSubCompany), this.myShowSubCompany));
            // The check goes through ModuleControl.GetOrCreate with myDBSetting, so that setting
            // must be assigned first, including after deserialization.
            if (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
            {
                // LocalCurrencyByUser writes one line chosen by myShowMultiCurrencyByUserDefine,
                // then the readable currency lines. LocalCurrencyByDocument writes a single line.
                // Any other method, including AccountCurrency, writes the debtor currency line.
                if (this.myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByUser)
                {
                    // When the user-defined flag is false, the text says the report is in local
                    // currency; when it is true, it says multi-currency. Both are suffixed with
                    // the by-user-defined label.
                    if (!this.myShowMultiCurrencyByUserDefine)
                        list.Add(Localizer.GetString(ARAPStringId2.ShowInLocalCurrency) + Localizer.GetString(ARAPStringId2.ByUserDefined));
                    else
                        list.Add(Localizer.GetString(ARAPStringId2.ShowInMultiCurrency) + Localizer.GetString(ARAPStringId2.ByUserDefined));

                    // The readable lines are optional. When none were supplied, only the method
                    // line above appears.
                    if (this.myLocalCurrencyReadableTextArray != null)
                    {
                        foreach (string s in this.myLocalCurrencyReadableTextArray)
                            list.Add(s);
                    }
                }
                else if (this.myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
                {
                    list.Add(Localizer.GetString(ARAPStringId2.ShowInLocalCurrency) + Localizer.GetString(ARAPStringId2.ByDocument));
                }
                else
                {
                    list.Add(Localizer.GetString(ARAPStringId2.ShowInDebtorCurrency));
                }
            }

            return list;
        }
        #endregion
    }
    #endregion
    #region DebtorAgingCriteria Old Class
    /// <summary>
    /// Plain serializable criteria using StringFilter, without a DBSetting or any text building.
    /// Alongside the same flags as the report criteria, it keeps a table of per-currency rates that
    /// AddLocalCurrency and RemoveLocalCurrency maintain.
    /// </summary>
    [Serializable]
    public class DebtorAgingCriteria
    {
        #region Properties & Fields

        private DateTime myReportDate;
        private StringFilter myDebtorFilter;
        private StringFilter mySalesAgentFilter;
        private StringFilter myAreaFilter;
        private StringFilter myCurrencyFilter;
        private StringFilter myDebtorTypeFilter;
        private bool myIncludeZeroBalance;
        private bool myShowGroupCompany;
        private bool myShowSubCompany;
        private bool myShowMultiCurrencyByUserDefine;
        private bool myShowDebtorCurrency;
        private bool myShowLocalCurrency;
        private MultiCurrencyMethod myMultiCurrencyMethod;
        private string[] myLocalCurrencyReadableTextArray;

        /// <summary>
        /// Created once by the constructor and exposed read-only. Its rows change only through
        /// AddLocalCurrency and RemoveLocalCurrency, which look rows up with Rows.Find, and
        /// DataTable requires a primary key for that lookup.
        /// </summary>
        private DataTable myLocalCurrencyTable;

        public DateTime ReportDate
        {
            get { return myReportDate; }
            set { myReportDate = value.Date; }
        }

        public StringFilter DebtorFilter
        {
            get { return myDebtorFilter; }
            set { myDebtorFilter = value; }
        }

        public StringFilter SalesAgentFilter
        {
            get { return mySalesAgentFilter; }
            set { mySalesAgentFilter = value; }
        }

        public StringFilter AreaFilter
        {
            get { return myAreaFilter; }
            set { myAreaFilter = value; }
        }

        public StringFilter CurrencyFilter
        {
            get { return myCurrencyFilter; }
            set { myCurrencyFilter = value; }
        }

        public StringFilter DebtorTypeFilter
        {
            get { return myDebtorTypeFilter; }
            set { myDebtorTypeFilter = value; }
        }

        public bool IncludeZeroBalance
        {
            get { return myIncludeZeroBalance; }
            set { myIncludeZeroBalance = value; }
        }

        public bool ShowGroupCompany
        {
            get { return myShowGroupCompany; }
            set { myShowGroupCompany = value; }
        }

        public bool ShowSubCompany
        {
            get { return myShowSubCompany; }
            set { myShowSubCompany = value; }
        }

        public bool ShowMultiCurrencyByUserDefine
        {
            get { return myShowMultiCurrencyByUserDefine; }
            set { myShowMultiCurrencyByUserDefine = value; }
        }

        public bool ShowDebtorCurrency
        {
            get { return myShowDebtorCurrency; }
            set { myShowDebtorCurrency = value; }
        }

        public bool ShowLocalCurrency
        {
            get { return myShowLocalCurrency; }
            set { myShowLocalCurrency = value; }
        }

        public MultiCurrencyMethod ShowMultiCurrencyMethod
        {
            get { return myMultiCurrencyMethod; }
            set { myMultiCurrencyMethod = value; }
        }

        public string[] LocalCurrencyReadableTextArray
        {
            get { return myLocalCurrencyReadableTextArray; }
            set { myLocalCurrencyReadableTextArray = value; }
        }

        public DataTable LocalCurrencyTable
        {
            get { return myLocalCurrencyTable; }
        }
        #endregion

        #region Method
        /// <summary>
        /// Starts with empty string filters, today's date, the AccountCurrency method and debtor
        /// currency display on. It also builds the empty local currency table that the add and
        /// remove methods depend on.
        /// </summary>
        public DebtorAgingCriteria()
            : base()
        {
            myDebtorFilter = new StringFilter();
            mySalesAgentFilter = new StringFilter();
            myAreaFilter = new StringFilter();
            myCurrencyFilter = new StringFilter();
            myDebtorTypeFilter = new StringFilter();

            myReportDate = DateTime.Today;

            myIncludeZeroBalance = false;
            myShowGroupCompany = false;
            myShowSubCompany = false;
            myShowMultiCurrencyByUserDefine = false;
            myMultiCurrencyMethod = MultiCurrencyMethod.AccountCurrency;
            myShowDebtorCurrency = true;
            myShowLocalCurrency = false;

            myLocalCurrencyTable = LocalCurrency.GetEmptyLocalCurrencyTable(true);
        }

        /// <summary>
        /// Inserts or updates by currency code, so a code never gets two rows. For example, calling
        /// it with a code and 1.5, then again with the same code and 2, leaves one row whose
        /// BankBuyRate is 2.
        /// </summary>
        public void AddLocalCurrency(string currencyCode, decimal rate)
        {
            // An existing row keeps its CurrencyCode; only its BankBuyRate is overwritten.
            DataRow row = myLocalCurrencyTable.Rows.Find(currencyCode);
            if (row != null)
            {
                row.BeginEdit();
                row["BankBuyRate"] = rate;
                row.EndEdit();
            }
            else
            {
                // A new row is filled in before it is added, so the key column is set by the time
                // the table sees it.
                row = myLocalCurrencyTable.NewRow();
                row.BeginEdit();
                row["CurrencyCode"] = currencyCode;
                row["BankBuyRate"] = rate;
                row.EndEdit();
                myLocalCurrencyTable.Rows.Add(row);
            }
        }

        /// <summary>
        /// A code with no row is ignored. Delete follows DataRow row-state rules: a row still in
        /// the Added state is removed at once, while an accepted row is only marked Deleted until
        /// changes are accepted.
        /// </summary>
        public void RemoveLocalCurrency(string currencyCode)
        {
            DataRow row = myLocalCurrencyTable.Rows.Find(currencyCode);
            if (row != null)
                row.Delete();
        }
        #endregion
    }
    #endregion

    /// <summary>
    /// Sends a DebtorAging's report data source to ReportTool under one report type name, for
    /// printing, previewing or designing. The DBSetting given at construction is passed on with
    /// every call.
    /// </summary>
    public class DebtorAgingReport
    {
        /// <summary>
        /// Shared by print, preview and design, so all three work under the same report type name.
        /// </summary>
        public const string ReportType = "Debtor Aging";
        private DBSetting myDBSetting;
        private DebtorAging myDebtorAging;

        public DebtorAgingReport(DebtorAging aDebtorAging, DBSetting dbSetting)
        {
            myDebtorAging = aDebtorAging;
            myDBSetting = dbSetting;
        }

        /// <summary>
        /// Builds report info from the localized report title and two command strings, then prints.
        /// GetReportDataSource is called on every print.
        /// </summary>
        public void PrintReport(PrintEventArgs e, BasicReportOption aReportOption)
        {
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(ARAPStringId2.DebtorAgingReport), "AR_REPORT_AGING_PRINT", "AR_REPORT_AGING_EXPORT", "");
            ReportTool.PrintReport(ReportType, myDebtorAging.GetReportDataSource(), myDBSetting, e.DefaultReport, aReportOption, reportInfo);
        }

        /// <summary>
        /// Same report info as PrintReport, but it goes to ReportTool.PreviewReport with an extra
        /// false argument before the options.
        /// </summary>
        public void PreviewReport(PrintEventArgs e, BasicReportOption aReportOption)
        {
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(ARAPStringId2.DebtorAgingReport), "AR_REPORT_AGING_PRINT", "AR_REPORT_AGING_EXPORT", "");
            ReportTool.PreviewReport(ReportType, myDebtorAging.GetReportDataSource(), myDBSetting, e.DefaultReport, false, aReportOption, reportInfo);
        }

        /// <summary>
        /// Opens the designer with the current data source and DBSetting only. No report info,
        /// default report or options are passed.
        /// </summary>
        public void DesignReport()
        {
            ReportTool.DesignReport(ReportType, myDebtorAging.GetReportDataSource(), myDBSetting);
        }
    }
}
