/*
 * Holds the user's choices for the outstanding AR deposit report: six debtor and project filters,
 * sort and group options, the to-date and the local-currency flag. The class is serializable so it
 * can be saved and reloaded, but the database setting is excluded and must be assigned again after
 * loading. The overrides add this report's lines to the base class's readable option text, which
 * the form helper joins into the report's options table.
 */
using System;
using System.Data;
using System.Collections;

using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;
using CYDETOR.TelroNex.LicenseControl;


namespace CYDETOR.TelroNex.ARAP.OutstandingARDeposit
{
    //-----------------------------------------------------------

    /// <summary>
    /// Search criteria class for outstanding AR deposit report
    /// </summary>
    [Serializable]
    public class OutstandingARDepositFormCriteria : ReportCriteria
    {
        #region Members

        //Filter
        private Filter myDebtorFilter = new Filter("Debtor", "AccNo", Localizer.GetString(ARAPStringId.AccNo), FilterControlType.Debtor);
        /// <summary>
        /// The filters are created with the object and exposed read-only, so callers change their
        /// contents, not the instances. The first five name Debtor as their first argument, while
        /// the project filter names A.
        /// </summary>
        private Filter mySalesAgentFilter = new Filter("Debtor", "SalesAgent", Localizer.GetString(ARAPStringId.SalesAgent), FilterControlType.SalesAgent);
        private Filter myAreaFilter = new Filter("Debtor", "AreaCode", Localizer.GetString(ARAPStringId.AreaCode), FilterControlType.Area);
        private Filter myCurrencyFilter = new Filter("Debtor", "CurrencyCode", Localizer.GetString(ARAPStringId.CurrencyCode), FilterControlType.Currency);
        private Filter myDebtorTypeFilter = new Filter("Debtor", "DebtorType", Localizer.GetString(ARAPStringId.DebtorType), FilterControlType.DebtorType);
        private Filter myProjectFilter = new Filter("A", "ProjNo", Localizer.GetString(ARAPStringId.ProjectNo), FilterControlType.Project);

        //parameters
        protected DebtorSortByOption3 mySortBy;
        /// <summary>
        /// The form helper uses this choice to fill the GroupID columns and the group-by entry of
        /// the options table.
        /// </summary>
        protected ARAnalysisGroupByOption3 myGroupBy;

        /// <summary>
        /// Whether amounts are also shown in home currency; the form helper passes it to
        /// OutstandingARDeposit.Inquire.
        /// </summary>
        private bool myShowInLocalCurrency;
        private string mylocalCurrency;
        
        private DateTime myToDate;

        /// <summary>
        /// Not serialized, so a loaded instance has a null setting until the DBSetting property is
        /// assigned.
        /// </summary>
        [NonSerialized]
        private DBSetting myDBSetting;

        #endregion

        #region Constructor

        /// <summary>
        /// Sets the stored version to 5; InitCurrentVersion reports the same number.
        /// </summary>
        public OutstandingARDepositFormCriteria(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myVersion = 5;
        }
        #endregion

        #region Interface Overrides

        public override void InitCurrentVersion()
        {
            myCurrentVersion = 5;
        }

        #endregion
        #region Properties

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
            set { myDBSetting = value; }
        }

        public Filter DebtorFilter
        {
            get { return myDebtorFilter; }
        }

        public Filter SalesAgentFilter
        {
            get { return mySalesAgentFilter; }
        }

        public Filter AreaFilter
        {
            get { return myAreaFilter; }
        }

        public Filter CurrencyFilter
        {
            get { return myCurrencyFilter; }
        }

        public Filter DebtorTypeFilter
        {
            get { return myDebtorTypeFilter; }
        }

        public Filter ProjectFilter
        {
            get { return myProjectFilter; }
        }

        public DateTime ToDate
        {
            get { return myToDate; }
            // Drops the time part, so a value of 15:30 on some day is stored as midnight of that
            // day.
            set { myToDate = value.Date; }
        }

        public DebtorSortByOption3 SortBy
        {
            get { return mySortBy; }
            set { mySortBy = value; }
        }

        public ARAnalysisGroupByOption3 GroupBy
        {
            get { return myGroupBy; }
            set { myGroupBy = value; }
        }

        public bool ShowInLocalCurrency
        {
            get { return myShowInLocalCurrency; }
            set { myShowInLocalCurrency = value; }
        }

        public string LocalCurrency
        {
            get { return mylocalCurrency; }
            set { mylocalCurrency = value; }
        }

        /// <summary>
        /// Wraps the base class field myShowCriteria; ReportOptions turns it into a localized Yes
        /// or No.
        /// </summary>
        public Boolean ShowCriteria {
            get { return myShowCriteria; }
            set { myShowCriteria = value; }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Starts from the base lines and adds the to-date in long date format. It then adds one
        /// line per filter in a fixed order, skipping any filter whose readable text is empty.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList li = base.GetFilterOptionsText();

            //To Date
            li.Add(Localizer.GetString(ARAPStringId.Code_FromDate, this.myToDate.ToLongDateString()));            

            //Debtor Filter
            string txt = myDebtorFilter.BuildReadableText(false);
            if (txt.Length > 0)
            {
                li.Add(txt);
            }

            //Sales Agent
            txt = mySalesAgentFilter.BuildReadableText(false);
            if (txt.Length > 0)
            {
                li.Add(txt);
            }

            //Area Filter
            txt = myAreaFilter.BuildReadableText(false);
            if (txt.Length > 0)
            {
                li.Add(txt);
            }

            //Currency Filter
            txt = myCurrencyFilter.BuildReadableText(false);
            if (txt.Length > 0)
            {
                li.Add(txt);
            }

            //Debtor Type Filter
            txt = myDebtorTypeFilter.BuildReadableText(false);
            if (txt.Length > 0)
            {
                li.Add(txt);
            }

            //Project Filter
            txt = myProjectFilter.BuildReadableText(false);
            if (txt.Length > 0)
            {
                li.Add(txt);
            }

           
            return li;
        }

        /// <summary>
        /// Adds the localized group-by line and then the sort-by line after the base lines.
        /// </summary>
        protected override ArrayList GetReportOptionsText()
        {
            ArrayList li = base.GetReportOptionsText();

            li.Add(GetGroupByText(Localizer.GetString(myGroupBy)));
            li.Add(GetSortByText(Localizer.GetString(mySortBy)));

            return li;
        }

        protected override ArrayList GetOtherOptionsText()
        {
            ArrayList li = base.GetOtherOptionsText();
            // The local-currency line appears only when the multi-currency module is enabled for
            // this database, so myDBSetting has to be set before this runs.
            if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
            {
                li.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.ShowInLocalCurrency), this.myShowInLocalCurrency));
            }
            return li;
        }
        #endregion
    }
}
