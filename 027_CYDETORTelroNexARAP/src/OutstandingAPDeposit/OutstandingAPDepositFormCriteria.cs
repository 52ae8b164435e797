/*
 * Holds the user's choices for the outstanding AP deposit report: six filters on creditor fields
 * and project, the as-of date, sort and group options, and whether to show home-currency amounts.
 * It is serializable so selections can be saved and reloaded, but the database setting is excluded
 * and must be reassigned after loading. The overridden text methods extend the base class's lists
 * with readable lines for the filters, the sort and group choices and the local-currency flag.
 */
using System;
using System.Text;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Misc;
using CYDETOR.TelroNex.LicenseControl;

namespace CYDETOR.TelroNex.ARAP.OutstandingAPDeposit
{
    [Serializable]
    public class OutstandingAPDepositFormCriteria : ReportCriteria
    {
        protected CreditorSortByOption3 mySortBy;
        protected APAnalysisGroupByOption3 myGroupBy;
        private bool myShowInLocalCurrency;
        private string mylocalCurrency;
        /// <summary>
        /// Each filter names a source table or alias, a column, a localized caption and the kind of
        /// picker control used to edit it.
        /// </summary>
        private Filter myCreditorFilter = new Filter("Creditor", "AccNo", Localizer.GetString(ARAPStringId.AccNo), FilterControlType.Creditor);
        private Filter myPurchaseAgentFilter = new Filter("Creditor", "PurchaseAgent", Localizer.GetString(ARAPStringId.PurchaseAgent), FilterControlType.PurchaseAgent);
        private Filter myAreaFilter = new Filter("Creditor", "AreaCode", Localizer.GetString(ARAPStringId.AreaCode), FilterControlType.Area);
        private Filter myCurrencyFilter = new Filter("Creditor", "CurrencyCode", Localizer.GetString(ARAPStringId.CurrencyCode), FilterControlType.Currency);
        private Filter myCreditorTypeFilter = new Filter("Creditor", "CreditorType", Localizer.GetString(ARAPStringId.CreditorType), FilterControlType.CreditorType);
        private Filter myProjectFilter = new Filter("A", "ProjNo", Localizer.GetString(ARAPStringId.ProjectNo), FilterControlType.Project);
        private DateTime myToDate;

        // The follow property will not serialize by .Net framework
        // It will be assigned when a selection is deserialized
        [NonSerialized()]
        private CYDETOR.Data.DBSetting myDBSetting;

        /// <summary>
        /// Stores version 4 in myVersion, the same value InitCurrentVersion reports as current.
        /// </summary>
        public OutstandingAPDepositFormCriteria(CYDETOR.Data.DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myVersion = 4;
        }

        /// <summary>
        /// Reports version 4 as current, matching the value the constructor stores in myVersion.
        /// </summary>
        public override void InitCurrentVersion()
        {
            myCurrentVersion = 4;
        }

        public CYDETOR.Data.DBSetting DBSetting
        {
            get { return myDBSetting; }
            set { myDBSetting = value; }
        }

        public Filter CreditorFilter
        {
            get { return myCreditorFilter; }
        }

        public Filter PurchaseAgentFilter
        {
            get
            {
                return myPurchaseAgentFilter;
            }
        }

        public Filter AreaFilter
        {
            get
            {
                return myAreaFilter;
            }
        }

        public Filter CurrencyFilter
        {
            get { return myCurrencyFilter; }
        }

        public Filter CreditorTypeFilter
        {
            get { return myCreditorTypeFilter; }
        }

        public Filter ProjectFilter
        {
            get { return myProjectFilter; }
        }

        /// <summary>
        /// The setter drops the time of day, so every value is stored as midnight of its date.
        /// </summary>
        public DateTime ToDate
        {
            get { return myToDate; }
            set { myToDate = value.Date; }
        }

        public CreditorSortByOption3 SortBy
        {
            get { return mySortBy; }
            set { mySortBy = value; }
        }

        public APAnalysisGroupByOption3 GroupBy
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
       
        public bool ShowCriteria
        {
            get { return myShowCriteria; }
            set { myShowCriteria = value; }
        }

        /// <summary>
        /// Adds the as-of date as a long-date line, then one line per filter in a fixed order. Any
        /// filter whose readable text is empty is skipped.
        /// </summary>
        protected override System.Collections.ArrayList GetFilterOptionsText()
        {
            System.Collections.ArrayList strResult = base.GetFilterOptionsText();
            string str;
            strResult.Add(Localizer.GetString(ARAPStringId.Code_FromDate, myToDate.ToLongDateString()));
            str = myCreditorFilter.BuildReadableText(false);
            if (str.Length > 0) strResult.Add(str);
            str = myPurchaseAgentFilter.BuildReadableText(false);
            if (str.Length > 0) strResult.Add(str);
            str = myAreaFilter.BuildReadableText(false);
            if (str.Length > 0) strResult.Add(str);
            str = myCurrencyFilter.BuildReadableText(false);
            if (str.Length > 0) strResult.Add(str);
            str = myCreditorTypeFilter.BuildReadableText(false);
            if (str.Length > 0) strResult.Add(str);
            str = myProjectFilter.BuildReadableText(false);
            if (str.Length > 0) strResult.Add(str);
            return strResult;
        }

        /// <summary>
        /// Appends localized group-by and sort-by lines after the base class lines.
        /// </summary>
        protected override System.Collections.ArrayList GetReportOptionsText()
        {
            System.Collections.ArrayList strResult = base.GetReportOptionsText();
            strResult.Add(GetGroupByText(Localizer.GetString(myGroupBy)));
            strResult.Add(GetSortByText(Localizer.GetString(mySortBy)));
            return strResult;
        }

        /// <summary>
        /// Mentions the local-currency choice only when the multi-currency module is enabled. It
        /// needs DBSetting to be set, so a deserialized instance must have it reassigned first.
        /// </summary>
        protected override System.Collections.ArrayList GetOtherOptionsText()
        {
            System.Collections.ArrayList strResult = base.GetOtherOptionsText();

            ModuleControl modCtl = ModuleControl.GetOrCreate(myDBSetting);
            if (modCtl.ModuleController.MultiCurrency.Enable)
            {
                strResult.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.ShowInLocalCurrency), myShowInLocalCurrency));
            }
            return strResult;
        }
    }
}
