/*
 * Holds the user's choices for the debtor balance report: five debtor filters, a date range, sort
 * and group options, zero-balance and company flags, and the multi-currency display method. The
 * report pipeline reads them through the properties. The three overridden Get…OptionsText methods
 * turn them into localized lines that extend the base class's criteria summary. Filter lines come
 * first, then grouping and sorting, then the other flags and currency mode. The database setting
 * is not serialized, and the currency section of the summary needs it.
 */
using System;
using System.Text;
using CYDETOR.Misc;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.ARAP.Report;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.DebtorBalance
{
    [Serializable]
    public class DebtorBalanceCriteria : ReportCriteria
    {
        /// <summary>
        /// Each filter names the Debtor table, its column, a localized caption and the control type
        /// used to edit it.
        /// </summary>
        private Filter myDebtorFilter = new Filter("Debtor", "AccNo", Localizer.GetString(ARAPStringId.DebtorCode), FilterControlType.Debtor);
        private Filter mySalesAgentFilter = new Filter("Debtor", "SalesAgent", Localizer.GetString(ARAPStringId.SalesAgent), FilterControlType.SalesAgent);
        private Filter myAreaFilter = new Filter("Debtor", "AreaCode", Localizer.GetString(ARAPStringId.Area), FilterControlType.Area);
        private Filter myCurrencyFilter = new Filter("Debtor", "CurrencyCode", Localizer.GetString(ARAPStringId.CurrencyCode), FilterControlType.Currency);
        private Filter myDebtorTypeFilter = new Filter("Debtor", "DebtorType", Localizer.GetString(ARAPStringId.DebtorType), FilterControlType.DebtorType);

        /// <summary>
        /// Both dates are kept without a time part because the setters strip it.
        /// </summary>
        private DateTime myFromDate;
        private DateTime myToDate;

        protected DebtorSortByOption2 mySortBy;
        protected ListingSortByOption myDetailSorting;
        protected DebtorGroupByOption2 myGroupBy;
        private bool myIncludeZeroBalance;

        private bool myShowGroupCompany;
        private bool myShowSubCompany;
        private MultiCurrencyMethod myMultiCurrencyMethod;
        private string[] myLocalCurrencyReadableTextArray;
        private bool myAdvancedOptions;
        

        /// <summary>
        /// Serialization does not restore this field. After deserialization, assign DBSetting again
        /// before GetOtherOptionsText runs, because that method passes it to
        /// ModuleControl.GetOrCreate.
        /// </summary>
        [NonSerialized]
        private DBSetting myDBSetting;

        public DebtorBalanceCriteria(DBSetting dbSetting)
            : base()
        {
            myDBSetting = dbSetting;
            // The instance is stamped as version 4. InitCurrentVersion also reports 4, so the two
            // values the base class holds agree for objects created here.
            myVersion = 4;
        }

        public override void InitCurrentVersion()
        {
            myCurrentVersion = 4;
        }

        public DBSetting DBSetting
        {
            get
            {
                return myDBSetting;
            }
            set
            {
                myDBSetting = value;
            }
        }

        /// <summary>
        /// Unlike the other filters, this one has no setter. Callers change the existing Filter
        /// instead of replacing it.
        /// </summary>
        public Filter DebtorFilter
        {
            get
            {
                return myDebtorFilter;
            }
        }

        public Filter SalesAgentFilter
        {
            get
            {
                return mySalesAgentFilter;
            }
            set
            {
                mySalesAgentFilter = value;
            }
        }

        public Filter AreaFilter
        {
            get
            {
                return myAreaFilter;
            }
            set
            {
                myAreaFilter = value;
            }
        }

        public Filter CurrencyFilter
        {
            get
            {
                return myCurrencyFilter;
            }
            set
            {
                myCurrencyFilter = value;
            }
        }

        public Filter DebtorTypeFilter
        {
            get
            {
                return myDebtorTypeFilter;
            }
            set
            {
                myDebtorTypeFilter = value;
            }
        }

        public DateTime FromDate
        {
            get
            {
                return myFromDate;
            }
            set
            {
                // Only the date part is kept. For example, 15:30 on a given day is stored as
                // midnight of that day.
                myFromDate = value.Date;
            }
        }

        public DateTime ToDate
        {
            get
            {
                return myToDate;
            }
            set
            {
                myToDate = value.Date;
            }
        }

        public DebtorSortByOption2 SortBy
        {
            get
            {
                return mySortBy;
            }
            set
            {
                mySortBy = value;
            }
        }

        public ListingSortByOption DetailSorting
        {
            get
            {
                return myDetailSorting;
            }
            set
            {
                myDetailSorting = value;
            }
        }

        public DebtorGroupByOption2 GroupBy
        {
            get
            {
                return myGroupBy;
            }
            set
            {
                myGroupBy = value;
            }
        }

        public bool IncludeZeroBalance
        {
            get
            {
                return myIncludeZeroBalance;
            }
            set
            {
                myIncludeZeroBalance = value;
            }
        }

        public bool ShowGroupCompany
        {
            get
            {
                return myShowGroupCompany;
            }
            set
            {
                myShowGroupCompany = value;
            }
        }

        public bool ShowSubCompany
        {
            get
            {
                return myShowSubCompany;
            }
            set
            {
                myShowSubCompany = value;
            }
        }

        public MultiCurrencyMethod ShowMultiCurrencyMethod
        {
            get { return myMultiCurrencyMethod; }
            set { myMultiCurrencyMethod = value; }
        }

        /// <summary>
        /// Exposes the ShowCriteria flag, which is inherited from ReportCriteria rather than
        /// declared here.
        /// </summary>
        public bool ShowCriteria
        {
            get
            {
                return myShowCriteria;
            }
            set
            {
                myShowCriteria = value;
            }
        }

        /// <summary>
        /// Write-only. The caller supplies ready-made text lines, and GetOtherOptionsText echoes
        /// them only when the method is LocalCurrencyList.
        /// </summary>
        public string[] LocalCurrencyReadableTextArray
        {
            set
            {
                myLocalCurrencyReadableTextArray = value;
            }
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

        protected override System.Collections.ArrayList GetFilterOptionsText()
        {
            // Lines are appended to the base class's list, so its entries stay first in the
            // summary.
            System.Collections.ArrayList vTexts = base.GetFilterOptionsText();

            vTexts.Add(Localizer.GetString(ARAPStringId.Code_FromDate, myFromDate.ToLongDateString()));
            vTexts.Add(Localizer.GetString(ARAPStringId.Code_ToDate, myToDate.ToLongDateString()));

            string vText;

            // A filter with nothing selected yields an empty string and is skipped. The summary
            // then lists only filters that actually restrict the data, in this fixed order.
            vText = myDebtorFilter.BuildReadableText(false);
            if (vText.Length > 0) vTexts.Add(vText);

            vText = mySalesAgentFilter.BuildReadableText(false);
            if (vText.Length > 0) vTexts.Add(vText);

            vText = myAreaFilter.BuildReadableText(false);
            if (vText.Length > 0) vTexts.Add(vText);

            vText = myCurrencyFilter.BuildReadableText(false);
            if (vText.Length > 0) vTexts.Add(vText);

            vText = myDebtorTypeFilter.BuildReadableText(false);
            if (vText.Length > 0) vTexts.Add(vText);

            return vTexts;
        }

        protected override System.Collections.ArrayList GetReportOptionsText()
        {
            System.Collections.ArrayList vTexts = base.GetReportOptionsText();

            // The order is group-by, main sort, and then detail sort. The detail sort line reuses
            // the sort wording with a localized "Detail" prefix.
            vTexts.Add(GetGroupByText(Localizer.GetString(myGroupBy)));
            vTexts.Add(GetSortByText(Localizer.GetString(mySortBy)));
            vTexts.Add(Localizer.GetString(ARAPStringId.Code_Detail) + " " + GetSortByText(Localizer.GetString(myDetailSorting)));

            return vTexts;
        }

        protected override System.Collections.ArrayList GetOtherOptionsText()
        {
            System.Collections.ArrayList vTexts = base.GetOtherOptionsText();

            // These three yes/no lines are always added, whatever the currency settings.
            vTexts.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.IncludeZeroBalance), myIncludeZeroBalance));
            vTexts.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.ShowGroupCompany), myShowGroupCompany));
            vTexts.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.ShowSubCompany), myShowSubCompany));

            // The currency line appears only when the multi-currency module is enabled for this
            // database. Otherwise the summary says nothing about currency.
            if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
            {
                if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyList)
                {
                    vTexts.Add(Localizer.GetString(ARAPStringId.ShowInLocalCurrency) +
                        Localizer.GetString(ARAPStringId.ByUserDefined));

                    // A null array just adds no extra lines beneath the "user defined" heading.
                    if (myLocalCurrencyReadableTextArray != null)
                    {
                        foreach (string text in myLocalCurrencyReadableTextArray)
                        {
                            vTexts.Add(text);
                        }
                    }
                }
                else if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
                {
                    vTexts.Add(Localizer.GetString(ARAPStringId.ShowInLocalCurrency) +
                        Localizer.GetString(ARAPStringId.ByDocument));
                }
                else
                {
                    // Any method other than the two local-currency ones falls through to this
                    // branch and is described as showing amounts in the debtor's currency.
                    vTexts.Add(Localizer.GetString(ARAPStringId.ShowInDebtorCurrency));
                }
            }

            return vTexts;
        }
    }

}
