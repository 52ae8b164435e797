/*
 * Holds the options for a debtor collection report and turns them into the readable lines shown
 * with the report. The options are a date range, five debtor filters, sort, group and
 * cancelled-document choices, payment kinds and display flags. Each of the three text overrides
 * starts from the base class list and appends its own entries, so base entries always come first.
 * A deserialized instance has no DBSetting until the property is assigned again, and
 * GetOtherOptionsText passes that value to ModuleControl.
 */
using System;
using System.Data;
using System.Collections;
using System.Text;

using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;
using CYDETOR.Misc;
using CYDETOR.TelroNex.LicenseControl;

namespace CYDETOR.TelroNex.ARAP.DebtorCollection
{
    /// <summary>
    /// Every field here is serialized except myDBSetting.
    /// </summary>
    [Serializable]
    public class DebtorCollectionCriteria : ReportCriteria
    {
        /// <summary>
        /// Both dates are stored without a time part because the property setters keep only
        /// value.Date.
        /// </summary>
        private DateTime myFromDate;
        private DateTime myToDate;
        
        protected DebtorSortByOption2 mySortBy;
        protected ListingSortByOption myDetailSorting;
        /// <summary>
        /// Starts at Exclude. GetFilterOptionsText also reports any value other than Include or
        /// Only as Exclude.
        /// </summary>
        protected CancelledDocumentOption myCancelledType = CancelledDocumentOption.Exclude;
        protected DebtorGroupByOption2 myGroupBy;

        /// <summary>
        /// By default only myIsNormalPayment is on; myIsRCHQPayment starts false.
        /// </summary>
        private bool myIsNormalPayment = true, myIsRCHQPayment;
        private bool myShowGroupCompany, myShowSubCompany, myShowInLocalCurrency, myAdvancedOptions;

        /// <summary>
        /// Left out of serialization, so a restored instance must get its DBSetting through the
        /// property before the license check in GetOtherOptionsText.
        /// </summary>
        [NonSerialized]
        private DBSetting myDBSetting;

        //Filter items
        private Filter myDebtorFilter = new Filter("Debtor", "AccNo", Localizer.GetString(ARAPStringId.DebtorCode), FilterControlType.Debtor);
        /// <summary>
        /// Each filter targets a column of the Debtor table. Its label is localized when the object
        /// is built, so the label follows the language active at construction. DebtorFilter has no
        /// setter, but these four can be replaced.
        /// </summary>
        private Filter mySalesAgentFilter = new Filter("Debtor", "SalesAgent", Localizer.GetString(ARAPStringId.SalesAgent), FilterControlType.SalesAgent);
        private Filter myAreaFilter = new Filter("Debtor", "AreaCode", Localizer.GetString(ARAPStringId.AreaCode), FilterControlType.Area);
        private Filter myCurrencyFilter = new Filter("Debtor", "CurrencyCode", Localizer.GetString(ARAPStringId.CurrencyCode), FilterControlType.Currency);
        private Filter myDebtorTypeFilter = new Filter("Debtor", "DebtorType", Localizer.GetString(ARAPStringId.DebtorType), FilterControlType.DebtorType);        

        #region *** Methods ***

        /// <summary>
        /// Sets myVersion to 4, the same number InitCurrentVersion puts in myCurrentVersion, so a
        /// new instance starts at the current version.
        /// </summary>
        public DebtorCollectionCriteria(CYDETOR.Data.DBSetting dbSetting)
            : base()
        {
            myDBSetting = dbSetting;
            myVersion = 4;
        }

        public override void InitCurrentVersion()
        {
            myCurrentVersion = 4;
        }

        #endregion

        #region *** Properties ***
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

        public Filter DebtorFilter { get { return myDebtorFilter; } }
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
        public System.DateTime FromDate
        {
            get { return myFromDate; }
            // Strips the time: a value of 17:45 on some day is stored as midnight of that day, so
            // the range compares whole days.
            set { myFromDate = value.Date; }
        }
        public System.DateTime ToDate
        {
            get { return myToDate; }
            set { myToDate = value.Date; }
        }
        public DebtorSortByOption2 SortBy { get { return mySortBy; } set { mySortBy = value; } }
        public ListingSortByOption DetailSorting { get { return myDetailSorting; } set { myDetailSorting = value; } }
        public CancelledDocumentOption CancelledType { get { return myCancelledType; } set { myCancelledType = value; } }
        public DebtorGroupByOption2 GroupBy { get { return myGroupBy; } set { myGroupBy = value; } }
        public bool IsNormalPayment { get { return myIsNormalPayment; } set { myIsNormalPayment = value; } }
        public bool IsRCHQPayment { get { return myIsRCHQPayment; } set { myIsRCHQPayment = value; } }
        public bool ShowGroupCompany { get { return myShowGroupCompany; } set { myShowGroupCompany = value; } }
        public bool ShowSubCompany { get { return myShowSubCompany; } set { myShowSubCompany = value; } }
        public bool ShowInLocalCurrency { get { return myShowInLocalCurrency; } set { myShowInLocalCurrency = value; } }
        /// <summary>
        /// Wraps the base class field myShowCriteria rather than a field of this class.
        /// </summary>
        public bool ShowCriteria { get { return myShowCriteria; } set { myShowCriteria = value; } }
        public bool AdvancedOptions { get { return myAdvancedOptions; } set { myAdvancedOptions = value; } }
        #endregion

        #region ---> Internal Method <---------------

        /// <summary>
        /// Order of the added lines: from date, to date, each filter that has text, one
        /// cancelled-document line, then the normal and second payment flags. The dates, the
        /// cancelled line and both flags always appear, even when false.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList aList = base.GetFilterOptionsText();
            aList.Add(Localizer.GetString(ARAPStringId.Code_FromDate, myFromDate.ToLongDateString()));
            aList.Add(Localizer.GetString(ARAPStringId.Code_ToDate, myToDate.ToLongDateString()));
            // The false argument is passed to every filter alike. A filter adds a line only when
            // its text is non-empty, so five unused filters add nothing.
            string aFilterText = myDebtorFilter.BuildReadableText(false);
            if (aFilterText.Length > 0)
                aList.Add(aFilterText);
            aFilterText = mySalesAgentFilter.BuildReadableText(false);
            if (aFilterText.Length > 0)
                aList.Add(aFilterText);
            aFilterText = myAreaFilter.BuildReadableText(false);
            if (aFilterText.Length > 0)
                aList.Add(aFilterText);
            aFilterText = myCurrencyFilter.BuildReadableText(false);
            if (aFilterText.Length > 0)
                aList.Add(aFilterText);
            aFilterText = myDebtorTypeFilter.BuildReadableText(false);
            if (aFilterText.Length > 0)
                aList.Add(aFilterText);
            // Reports the choice with its own localized label. The final branch covers Exclude and
            // any other value.
            if (myCancelledType == CancelledDocumentOption.Include)
            {
                aList.Add(Localizer.GetString(ARAPStringId.CancelledType, Localizer.GetString(CancelledDocumentOption.Include)));
            }
            else if (myCancelledType == CancelledDocumentOption.Only)
            {
                aList.Add(Localizer.GetString(ARAPStringId.CancelledType, Localizer.GetString(CancelledDocumentOption.Only)));
            }
            else
            {
                aList.Add(Localizer.GetString(ARAPStringId.CancelledType, Localizer.GetString(CancelledDocumentOption.Exclude)));
            }

            aList.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.NormalPayment), myIsNormalPayment));
            aList.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.ReturnChequePayment), myIsRCHQPayment));
            return aList;
        }

        protected override ArrayList GetReportOptionsText()
        {
            ArrayList aList = base.GetReportOptionsText();
            // Always adds three lines: group by, sort by, and the detail sort, which is prefixed
            // with the localized Detail label and a space.
            aList.Add(GetGroupByText(Localizer.GetString(myGroupBy)));
            aList.Add(GetSortByText(Localizer.GetString(mySortBy)));
            aList.Add(Localizer.GetString(ARAPStringId.Code_Detail) + " " + GetSortByText(Localizer.GetString(myDetailSorting)));
            return aList;
        }
        

        protected override System.Collections.ArrayList GetOtherOptionsText()
        {
            ArrayList aList = base.GetOtherOptionsText();
            // Both company flags are always listed, whether on or off.
            aList.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.ShowGroupCompany), myShowGroupCompany));
            aList.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.ShowSubCompany), myShowSubCompany));
            // The local-currency flag is listed only when the multi-currency module is enabled for
            // this database. With it disabled, the list has no currency line even if
            // myShowInLocalCurrency is true.
            if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
                aList.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.ShowInLocalCurrency), myShowInLocalCurrency));

            return aList;
        }

        #endregion

    }
}
