/*
 * Holds the options a creditor balance report runs with and turns them into localized, readable
 * lines that describe the report. The options are a date range, five creditor filters, grouping
 * and sorting choices, display flags and a multi-currency method. The three Get…OptionsText
 * overrides each take the list built by ReportCriteria and append this report's own lines, so
 * their output order is base lines first, then these. The instance is serializable, but the
 * DBSetting field is not saved with it. After deserialization, DBSetting must be assigned again
 * before GetOtherOptionsText runs, because that method uses it to look up module licensing.
 */
#region Using Directives

using System;
using System.Data;
using System.Collections;

using CYDETOR.Data;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Misc;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ARAP.Report;
using CYDETOR.TelroNex.LicenseControl;

#endregion

namespace CYDETOR.TelroNex.ARAP.CreditorBalance
{
    [Serializable]
    public class CreditorBalanceCriteria : ReportCriteria
    {
        #region Private Members

        /// <summary>
        /// Only ever assigned through FromDate and ToDate, which strip the time part; until a
        /// setter runs they stay at DateTime.MinValue.
        /// </summary>
        private DateTime myFromDate;
        private DateTime myToDate;
        
        protected CreditorSortByOption2 mySortBy;
        protected CreditorGroupByOption2 myGroupBy;
        private bool myIncludeZeroBalance;
        private bool myShowGroupCompany;
        private bool myShowSubCompany;
        private bool myUseDocDate2;
        private MultiCurrencyMethod myMultiCurrencyMethod;

        /// <summary>
        /// Detail rows default to document-date order when no other choice is set.
        /// </summary>
        protected ListingSortByOption myDetailSorting = ListingSortByOption.ByDocDate;

        /// <summary>
        /// Excluded from serialization, so it is null on a deserialized copy until the DBSetting
        /// setter is called again.
        /// </summary>
        [NonSerialized]
        private DBSetting myDBSetting;

        /// <summary>
        /// Write-only from outside; read only in GetOtherOptionsText, and only for the user-defined
        /// local-currency method, where a null array simply adds no extra lines.
        /// </summary>
        private string[] myLocalCurrencyReadableTextArray;

        private bool myAdvancedOptions = false;


        /// <summary>
        /// Each filter is bound to a column of the Creditor table and carries a caption localized
        /// at construction time, so the caption's language is the one active when the criteria
        /// object is created.
        /// </summary>
        private Filter myCreditorFilter = new Filter(
            "Creditor",
            "AccNo",
            Localizer.GetString(ARAPStringId.CreditorCode),
            FilterControlType.Creditor);

        private Filter myPurchaseAgentFilter = new Filter(
            "Creditor",
            "PurchaseAgent",
            Localizer.GetString(ARAPStringId.PurchaseAgent),
            FilterControlType.Agent);

        private Filter myAreaFilter = new Filter(
            "Creditor",
            "AreaCode",
            Localizer.GetString(ARAPStringId.Area),
            FilterControlType.Area);

        private Filter myCurrencyFilter = new Filter(
            "Creditor",
            "CurrencyCode",
            Localizer.GetString(ARAPStringId.CurrencyCode),
            FilterControlType.Currency);

        private Filter myCreditorTypeFilter = new Filter(
            "Creditor",
            "CreditorType",
            Localizer.GetString(ARAPStringId.CreditorType),
            FilterControlType.CreditorType);

        #endregion

        #region Public Members

        /// <summary>
        /// Stamps new instances with version 5, the same number InitCurrentVersion reports as
        /// current; keep the two in step when the saved shape of this class changes.
        /// </summary>
        public CreditorBalanceCriteria(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;

            myVersion = 5;
        }

        public override void InitCurrentVersion()
        {
            myCurrentVersion = 5;
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
            set { myDBSetting = value; }
        }

        /// <summary>
        /// Unlike the other four filters this one has no setter, so the object can be changed in
        /// place but never replaced.
        /// </summary>
        public Filter CreditorFilter
        {
            get { return myCreditorFilter; }
        }

        public Filter PurchaseAgentFilter
        {
            get { return myPurchaseAgentFilter; }
            set { myPurchaseAgentFilter = value; }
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

        public Filter CreditorTypeFilter
        {
            get { return myCreditorTypeFilter; }
            set { myCreditorTypeFilter = value; }
        }

        public DateTime FromDate
        {
            get { return myFromDate; }
            // Time of day is dropped, so a value at 15:30 is stored as midnight of that same day;
            // range comparisons then work on whole days.
            set { myFromDate = value.Date; }
        }

        public DateTime ToDate
        {
            get { return myToDate; }
            set { myToDate = value.Date; }
        }

        public CreditorSortByOption2 SortBy
        {
            get { return mySortBy; }
            set { mySortBy = value; }
        }

        public ListingSortByOption DetailSorting
        {
            get { return myDetailSorting; }
            set { myDetailSorting = value; }
        }

        public CreditorGroupByOption2 GroupBy
        {
            get { return myGroupBy; }
            set { myGroupBy = value; }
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

        public bool UseDocDate2
        {
            get { return myUseDocDate2; }
            set { myUseDocDate2 = value; }
        }

        public MultiCurrencyMethod ShowMultiCurrencyMethod
        {
            get { return myMultiCurrencyMethod; }
            set { myMultiCurrencyMethod = value; }
        }

        /// <summary>
        /// Exposes a field inherited from ReportCriteria.
        /// </summary>
        public bool ShowCriteria
        {
            get { return myShowCriteria; }
            set { myShowCriteria = value; }
        }

        /// <summary>
        /// Supplies the extra lines listed under the user-defined local-currency option; there is
        /// no getter.
        /// </summary>
        public string[] LocalCurrencyReadableTextArray
        {
            set { myLocalCurrencyReadableTextArray = value; }
        }

        public bool AdvancedOptions
        {
            get { return myAdvancedOptions; }
            set { myAdvancedOptions = value; }
        }
        
        #endregion

        #region Protected Methods

        /// <summary>
        /// Appends the date range in long date form, then each filter's readable text, skipping any
        /// filter that yields an empty string, in a fixed order: creditor, purchase agent, area,
        /// currency, creditor type.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList list = base.GetFilterOptionsText();

            list.Add(Localizer.GetString(ARAPStringId.Code_FromDate, myFromDate.ToLongDateString()));
            list.Add(Localizer.GetString(ARAPStringId.Code_ToDate, myToDate.ToLongDateString()));

            string tmpReadabletext;

            tmpReadabletext = myCreditorFilter.BuildReadableText(false);
            if (tmpReadabletext.Length > 0)
                list.Add(tmpReadabletext);

            tmpReadabletext = myPurchaseAgentFilter.BuildReadableText(false);
            if (tmpReadabletext.Length > 0)
                list.Add(tmpReadabletext);

            tmpReadabletext = myAreaFilter.BuildReadableText(false);
            if (tmpReadabletext.Length > 0)
                list.Add(tmpReadabletext);

            tmpReadabletext = myCurrencyFilter.BuildReadableText(false);
            if (tmpReadabletext.Length > 0)
                list.Add(tmpReadabletext);

            tmpReadabletext = myCreditorTypeFilter.BuildReadableText(false);
            if (tmpReadabletext.Length > 0)
                list.Add(tmpReadabletext);

            return list;
        }

        protected override ArrayList GetReportOptionsText()
        {
            ArrayList list = base.GetReportOptionsText();
            // Group, sort and detail-sort captions come from Localizer keyed by the enum values;
            // the detail line is the localized Detail label, a space, then the sort text.
            list.Add(GetGroupByText(Localizer.GetString(myGroupBy)));
            list.Add(GetSortByText(Localizer.GetString(mySortBy)));
            list.Add(Localizer.GetString(ARAPStringId.Code_Detail) + " " + GetSortByText(Localizer.GetString(myDetailSorting)));
            return list;
        }

        protected override ArrayList GetOtherOptionsText()
        {
            ArrayList list = base.GetOtherOptionsText();

            // The four flags are each rendered as a label plus its on/off state, whatever their
            // values.
            list.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.IncludeZeroBalance), myIncludeZeroBalance));
            list.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.ShowGroupCompany), myShowGroupCompany));
            list.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.ShowSubCompany), myShowSubCompany));
            list.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.UseDocDate2), myUseDocDate2));

            // The currency line appears only when the multi-currency module is enabled for this
            // database; otherwise no currency option is listed at all.
            if (CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
            {
                if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByUserDefined)
                {
                    // The user-defined method adds its heading first, then one line per entry of
                    // the array set through LocalCurrencyReadableTextArray.
                    list.Add(Localizer.GetString(ARAPStringId.ShowInLocalCurrency) + Localizer.GetString(ARAPStringId.ByUserDefined));
                    if (myLocalCurrencyReadableTextArray != null)
                        foreach (string str in myLocalCurrencyReadableTextArray)
                            list.Add(str);
                }
                else if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
                    list.Add(Localizer.GetString(ARAPStringId.ShowInLocalCurrency) + Localizer.GetString(ARAPStringId.ByDocument));
                else
                    list.Add(Localizer.GetString(ARAPStringId.ShowInCreditorCurrency));
            }

            // Any method other than the two local-currency ones falls to the else branch and is
            // described as showing the creditor's own currency.
            return list;
        }

        #endregion
    }


}
