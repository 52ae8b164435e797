/*
 * Holds the settings for a debtor collection report by sales agent and turns them into the
 * localized text lines that describe the report's criteria. The class extends ReportCriteria and
 * is serializable, keeping a date range, five column filters, a cancelled-document choice, sort
 * and group options and display flags. The database setting is not serialized, so after
 * deserialization it stays null until assigned through DBSetting; GetOtherOptionsText passes it to
 * the module license check. Each of the three text overrides starts from the base class list and
 * appends its own entries in a fixed order.
 */
using System;
using System.Collections;
using System.Text;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.ARAP.DebtorCollectionByAgent
{
    [Serializable]
    public class DebtorCollectionByAgentCriteria : SearchFilter.ReportCriteria
    {
        private DateTime myFromDate;
        private DateTime myToDate;

        /// <summary>
        /// Each filter gets a table name, a column name, a localized caption and the picker control
        /// type; the sales agent filter reads the IVDN table while the other four read Debtor.
        /// </summary>
        private SearchFilter.Filter myDebtorFilter = new SearchFilter.Filter("Debtor", "AccNo", Localizer.GetString(ARAPStringId.DebtorCode), SearchFilter.FilterControlType.Debtor);
        private SearchFilter.Filter mySalesAgentFilter = new SearchFilter.Filter("IVDN", "SalesAgent", Localizer.GetString(ARAPStringId.SalesAgent), SearchFilter.FilterControlType.SalesAgent);
        private SearchFilter.Filter myAreaFilter = new SearchFilter.Filter("Debtor", "AreaCode", Localizer.GetString(ARAPStringId.AreaCode), SearchFilter.FilterControlType.Area);
        private SearchFilter.Filter myCurrencyFilter = new SearchFilter.Filter("Debtor", "CurrencyCode", Localizer.GetString(ARAPStringId.CurrencyCode), SearchFilter.FilterControlType.Currency);
        private SearchFilter.Filter myDebtorTypeFilter = new SearchFilter.Filter("Debtor", "DebtorType", Localizer.GetString(ARAPStringId.DebtorType), SearchFilter.FilterControlType.DebtorType);
        /// <summary>
        /// Cancelled documents are excluded unless a caller changes this.
        /// </summary>
        protected SearchFilter.CancelledDocumentOption myCancelledType = SearchFilter.CancelledDocumentOption.ExcludeCancelled;

        protected DebtorSortByOption mySortBy;
        protected ListingSortByOption myDetailSorting;
        protected DebtorGroupByOption myGroupBy;
        /// <summary>
        /// Normal payments are included by default; myIsRCHQPayment starts false, so that payment
        /// kind is left out unless switched on.
        /// </summary>
        private bool myIsNormalPayment = true;
        private bool myIsRCHQPayment;
        private bool myShowGroupCompany = false;
        private bool myShowSubCompany = false;
        private bool myShowInLocalCurrency = false;
        private bool myAdvancedOptions = false;

        /// <summary>
        /// Left out of serialization, so a restored object needs DBSetting set again before its
        /// licensing-dependent text is built.
        /// </summary>
        [System.NonSerialized]
        private DBSetting myDBSetting;

        public DebtorCollectionByAgentCriteria(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            // The base class holds both myVersion and myCurrentVersion; keep this value equal to
            // the one in InitCurrentVersion.
            myVersion = 3;
        }

        public override void InitCurrentVersion()
        {
            myCurrentVersion = 3;
        }

        public DBSetting DBSetting { get { return myDBSetting; } set { myDBSetting = value; } }
        /// <summary>
        /// Unlike the other filters, DebtorFilter has no setter, so the filter object created at
        /// construction cannot be replaced.
        /// </summary>
        public SearchFilter.Filter DebtorFilter { get { return myDebtorFilter; } }
        public SearchFilter.Filter SalesAgentFilter { get { return mySalesAgentFilter; } set { mySalesAgentFilter = value; } }
        public SearchFilter.Filter AreaFilter { get { return myAreaFilter; } set { myAreaFilter = value; } }
        public SearchFilter.Filter CurrencyFilter { get { return myCurrencyFilter; } set { myCurrencyFilter = value; } }
        public SearchFilter.Filter DebtorTypeFilter { get { return myDebtorTypeFilter; } set { myDebtorTypeFilter = value; } }
        /// <summary>
        /// Both date setters keep only the date part, so setting 5 March 14:30 stores 5 March
        /// 00:00.
        /// </summary>
        public DateTime FromDate { get { return myFromDate; } set { myFromDate = value.Date; } }
        public DateTime ToDate { get { return myToDate; } set { myToDate = value.Date; } }
        public DebtorSortByOption SortBy { get { return mySortBy; } set { mySortBy = value; } }
        public ListingSortByOption DetailSorting { get { return myDetailSorting; } set { myDetailSorting = value; } }
        public SearchFilter.CancelledDocumentOption CancelledType { get { return myCancelledType; } set { myCancelledType = value; } }
        public DebtorGroupByOption GroupBy { get { return myGroupBy; } set { myGroupBy = value; } }

        public bool IsNormalPayment
        {
            get { return myIsNormalPayment; }
            set { myIsNormalPayment = value; }
        }

        public bool IsRCHQPayment
        {
            get { return myIsRCHQPayment; }
            set { myIsRCHQPayment = value; }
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

        public bool ShowInLocalCurrency
        {
            get { return myShowInLocalCurrency; }
            set { myShowInLocalCurrency = value; }
        }
        
        /// <summary>
        /// Backed by myShowCriteria, a field inherited from the base class rather than declared
        /// here.
        /// </summary>
        public bool ShowCriteria
        {
            get { return myShowCriteria; }
            set { myShowCriteria = value; }
        }
        
        public bool AdvancedOptions
        {
            get { return myAdvancedOptions; }
            set { myAdvancedOptions = value; }
        }

        /// <summary>
        /// Builds the filter section: base entries first, then the two dates in long date format,
        /// then each filter's readable text, the cancelled option and both payment flags.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList aFilter = base.GetFilterOptionsText();
            aFilter.Add(Localizer.GetString(ARAPStringId.Code_FromDate, myFromDate.ToLongDateString()));
            aFilter.Add(Localizer.GetString(ARAPStringId.Code_ToDate, myToDate.ToLongDateString()));

            // The one variable is reused for all five filters; a filter whose readable text is
            // empty adds no line.
            String strDebtor = myDebtorFilter.BuildReadableText(false);
            if (strDebtor.Length > 0)
            {
                aFilter.Add(strDebtor);
            }
            strDebtor = mySalesAgentFilter.BuildReadableText(false);
            if (strDebtor.Length > 0)
            {
                aFilter.Add(strDebtor);
            }
            strDebtor = myAreaFilter.BuildReadableText(false);
            if (strDebtor.Length > 0)
            {
                aFilter.Add(strDebtor);
            }
            strDebtor = myCurrencyFilter.BuildReadableText(false);
            if (strDebtor.Length > 0)
            {
                aFilter.Add(strDebtor);
            }
            strDebtor = myDebtorTypeFilter.BuildReadableText(false);
            if (strDebtor.Length > 0)
            {
                aFilter.Add(strDebtor);
            }

            // Only IncludeCancelled and OnlyCancelled are checked explicitly; any other value, the
            // default ExcludeCancelled included, falls to the exclude label.
            if (myCancelledType == SearchFilter.CancelledDocumentOption.IncludeCancelled)
            {
                aFilter.Add(Localizer.GetString(ARAPStringId.CancelledType, Localizer.GetString(SearchFilter.CancelledDocumentOption.IncludeCancelled)));
            }
            else if (myCancelledType == SearchFilter.CancelledDocumentOption.OnlyCancelled)
            {
                aFilter.Add(Localizer.GetString(ARAPStringId.CancelledType, Localizer.GetString(SearchFilter.CancelledDocumentOption.OnlyCancelled)));
            }
            else
            {
                aFilter.Add(Localizer.GetString(ARAPStringId.CancelledType, Localizer.GetString(SearchFilter.CancelledDocumentOption.ExcludeCancelled)));
            }

            // Both payment flags are always listed, whether true or false, as a label with
            // readable yes or no text.
            aFilter.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.NormalPayment), myIsNormalPayment));
            aFilter.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.ReturnChequePayment), myIsRCHQPayment));

            return aFilter;
        }

        /// <summary>
        /// Adds the group-by, the main sort and the detail sort, in that order, each shown through
        /// its localized enum name.
        /// </summary>
        protected override ArrayList GetReportOptionsText()
        {
            ArrayList aReportOptions = base.GetReportOptionsText();
            aReportOptions.Add(GetGroupByText(Localizer.GetString(myGroupBy)));
            aReportOptions.Add(GetSortByText(Localizer.GetString(mySortBy)));
            // The detail sort line is the Code_Detail string, a space, and the usual sort-by text.
            aReportOptions.Add(Localizer.GetString(ARAPStringId.Code_Detail) + " " + GetSortByText(Localizer.GetString(myDetailSorting)));
            return aReportOptions;
        }

        /// <summary>
        /// The two company flags are always listed; the local currency flag is listed only when the
        /// multi-currency module is enabled for myDBSetting's database.
        /// </summary>
        protected override ArrayList GetOtherOptionsText()
        {
            ArrayList aOtherOptions = base.GetOtherOptionsText();
            aOtherOptions.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.ShowGroupCompany), myShowGroupCompany));
            aOtherOptions.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.ShowSubCompany), myShowSubCompany));
            if (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
            {
                aOtherOptions.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.ShowInLocalCurrency), myShowInLocalCurrency));
            }

            return aOtherOptions;
        }
    }
}
