/*
 * Holds the serializable selection and display options for the overdue letter report and turns
 * them into the readable text lines shown in the report header. Five debtor-table filters, two
 * sort choices and several show flags are set on this object and read by
 * AROverdueLetterFormHelper, which passes them to the inquiry and stores the whole object between
 * sessions. Each of the three override methods starts from the base class list and appends its own
 * lines, so the base lines come first. The small subclass at the end is the type
 * AROverdueLetterFormHelper.Create returns for a SQL2000 server.
 */
using System;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;
using System.Collections;
using System.Data;
using CYDETOR.TelroNex.Inquiry.UserControls;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Data;
using CYDETOR.Misc;
using DevExpress.XtraPrinting;
namespace CYDETOR.TelroNex.ARAP.AROverdue
{
    #region AROverdueLetterCriteria
    /// <summary>
    /// The helper stores and reloads instances through PersistenceUtil under a criteria setting
    /// name, so fields kept here become part of that saved state.
    /// </summary>
    [Serializable]
      public class AROverdueLetterCriteria : ReportCriteria
    {
        /// <summary>
        /// Each filter targets a column of the Debtor table and carries a localized caption and the
        /// kind of picker control used to edit it; the helper adds all five to one SearchCriteria
        /// to build the WHERE text.
        /// </summary>
        private Filter myDebtorFilter = new Filter("Debtor", "AccNo", Localizer.GetString(ARAPStringId.AccNo), FilterControlType.Debtor);
        private Filter mySalesAgentFilter = new Filter("Debtor", "SalesAgent", Localizer.GetString(ARAPStringId.SalesAgent), FilterControlType.SalesAgent);
        private Filter myAreaFilter = new Filter("Debtor", "AreaCode", Localizer.GetString(ARAPStringId.AreaCode), FilterControlType.Area);
        private Filter myCurrencyFilter = new Filter("Debtor", "CurrencyCode", Localizer.GetString(ARAPStringId.CurrencyCode), FilterControlType.Currency);
        private Filter myDebtorTypeFilter = new Filter("Debtor", "DebtorType", Localizer.GetString(ARAPStringId.DebtorType), FilterControlType.DebtorType);

        /// <summary>
        /// Protected so subclasses can read it; cast to int, the helper compares it with the value
        /// it recorded at inquiry time to decide whether sort keys must be rebuilt.
        /// </summary>
        protected OverdueLetterSortOption mySortBy;
        protected OverdueLetterDetailSortOption myDetailSortBy;

        private bool myShowGroupCompany;
        private bool myShowSubCompany;
        private bool myShowInLocalCurrency;

        private String myLocalCurrencyInfo;

        /// <summary>
        /// Defaults to true, so post-dated cheques are included until the user turns them off.
        /// </summary>
        private bool myPostDatedCheque = true;              //Task #20080804 PD Indicator

        private DateTime myReportDate;

        private DataTable myLocalCurrencyTable;
        private ArrayList arrReadableTextList = new ArrayList();

        private UCLocalCurrency myLocalCurrencyUC;

        /// <summary>
        /// When false, the show-in-local-currency line is left out of the option text, and the
        /// helper's report option table gets no ShowLocalCurrency column.
        /// </summary>
        private Boolean myCurrencyVisible = true;


        private Boolean myBasicView = true;
        

        #region Properties

        public DateTime ReportDate
        {
            get { return myReportDate; }
            // Keeps only the date part, so 5:30 PM on a given day is stored as midnight of that
            // day, and the header text and report row carry no time.
            set { myReportDate = value.Date; }
        }

        public DataTable LocalCurrencyTable
        {
            get { return myLocalCurrencyTable; }
            set { myLocalCurrencyTable = value; }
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
        public UCLocalCurrency LocalCurrencyUC
        {
            get { return myLocalCurrencyUC; }
            set { myLocalCurrencyUC = value; }
        }
        public OverdueLetterSortOption SortBy
        {
            get { return mySortBy; }
            set { mySortBy = value; }
        }
        public OverdueLetterDetailSortOption DetailSortBy
        {
            get { return myDetailSortBy; }
            set { myDetailSortBy = value; }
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
       
        //#Task #20080804 Start PD Indicator
        public bool ShowPostDatedCheque
        {
            get { return this.myPostDatedCheque; }
            set { this.myPostDatedCheque = value; }
        }                     //#Task #20080804 End PD Indicator

        public bool ShowInLocalCurrency
        {
            get { return myShowInLocalCurrency; }
            set { myShowInLocalCurrency = value; }
        }
        public String localCurrencyInfo
        {
            get { return myLocalCurrencyInfo; }
            set { myLocalCurrencyInfo = value; }
        }
        public Boolean CurrencyVisible
        {
            get { return myCurrencyVisible; }
            set { myCurrencyVisible = value; }
        }
        public Boolean BasicView
        {
            get { return myBasicView; }
            set { myBasicView = value; }
        }
        #endregion
               

        /// <summary>
        /// Builds the filter lines of the header: the base lines, then the report date in long
        /// form, then one line per filter in debtor, sales agent, area, currency, debtor type
        /// order.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList arrText = base.GetFilterOptionsText();
            arrText.Add(Localizer.GetString(ARAPStringId.ReportDate, myReportDate.ToLongDateString()));

            String filterValue = myDebtorFilter.BuildReadableText(false);
            // A filter with nothing selected gives empty text and adds no line.
            if (filterValue.Length > 0)
                arrText.Add(filterValue);

            filterValue = mySalesAgentFilter.BuildReadableText(false);
            if (filterValue.Length > 0)
                arrText.Add(filterValue);

            filterValue = myAreaFilter.BuildReadableText(false);
            if (filterValue.Length > 0)
                arrText.Add(filterValue);

            filterValue = myCurrencyFilter.BuildReadableText(false);
            if (filterValue.Length > 0)
                arrText.Add(filterValue);

            filterValue = myDebtorTypeFilter.BuildReadableText(false);
            if (filterValue.Length > 0)
                arrText.Add(filterValue);

            arrReadableTextList.Add(Localizer.GetString(ARAPStringId.ReportDate, myReportDate.ToShortDateString()));
           

            return arrText;
        }

        protected override ArrayList GetReportOptionsText()
        {
            ArrayList arrText = base.GetReportOptionsText();
            // Both sort lines come from the localized enum names; the detail line is prefixed with
            // a localized detail label so the two lines can be told apart.
            arrText.Add(GetSortByText(Localizer.GetString(this.mySortBy)));

            arrText.Add(Localizer.GetString(ARAPStringId.Code_Detail) + " " + GetSortByText(Localizer.GetString(this.myDetailSortBy)));

            return arrText;
        }

        protected override ArrayList GetOtherOptionsText()
        {
            ArrayList arrText = base.GetOtherOptionsText();

            // The group company, sub company and post-dated cheque lines are always added, each as
            // a readable yes or no form of its flag.
            arrText.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.ShowGroupCompany), this.myShowGroupCompany));
            arrText.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.ShowSubCompany), this.myShowSubCompany));
            arrText.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.IncludePostDatedCheque), this.ShowPostDatedCheque));

            if (this.myCurrencyVisible == true)
            {
                arrText.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.ShowInLocalCurrency), this.myShowInLocalCurrency));
            }

            // This check is separate from the visibility check above, so the currency info line
            // appears whenever local currency display is on, even if its own show line was hidden.
            if (this.myShowInLocalCurrency == true)
            {
                arrText.Add(Localizer.GetString(ARAPStringId.CurrencyInfo, this.myLocalCurrencyInfo));
            }
            
            return arrText;
        }

    }
    #endregion


    #region AROverdueLetterFormHelperSQL
    /// <summary>
    /// Adds nothing to its base; it is the type Create returns for a SQL2000 server, and its
    /// internal constructor keeps construction inside this assembly.
    /// </summary>
    public class OverdueLetterFormHelperSQL : AROverdueLetterFormHelper
    {
        internal OverdueLetterFormHelperSQL(DBSetting dbSetting)
            : base(dbSetting)
        {
        }
    }
    #endregion
}
