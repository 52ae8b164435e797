/*
 * Holds the serializable settings of the AR debit note analysis form and turns them into readable
 * lines for the printed criteria. The settings are a date range, five search filters on columns of
 * the vARDebitNote view, sort and group options, and the local-currency and with-tax flags. The
 * three overrides extend the base class lists with this form's own entries. The database setting
 * is not serialized, so after loading it is null until a caller assigns it, as the form helper
 * does.
 */
using System;
using System.Collections;

using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Misc;
using CYDETOR.Localization;
using CYDETOR.TelroNex.LicenseControl;

namespace CYDETOR.TelroNex.ARAP.ARDNAnalysis
{
    [Serializable]
    public class ARDNAnalysisFormCriteria : ReportCriteria
    {
        #region "Data Members"
        protected DateTime myFromDate;
        protected DateTime myEndDate;
        protected ARAnalysisGroupByOption2 myARAnalysisGroupByOption;
        protected ListingSortByOption myListingSortByOption;

        private bool myShowInLocalCurrency;
        private bool myShowTotalWithTax;
        /// <summary>
        /// Excluded from serialization. GetOtherOptionsText needs it for the multi-currency check,
        /// so it must be set again after the criteria are loaded from a file.
        /// </summary>
        [NonSerialized]
        private DBSetting myDBSetting;
        #endregion

        #region "Public Properties"
        /// <summary>
        /// Each filter names the view and the column it restricts. Its label is localized when the
        /// criteria object is constructed.
        /// </summary>
        private SearchFilter.Filter myDebtorFilter = new Filter("vARDebitNote", "DebtorCode", Localizer.GetString(ARAPStringId.AccNo), FilterControlType.Debtor);
        public SearchFilter.Filter DebtorFilter
        {
            get { return myDebtorFilter; }
        }

        private SearchFilter.Filter mySalesAgentFilter = new Filter("vARDebitNote", "DebtorSalesAgent", Localizer.GetString(ARAPStringId.SalesAgent), FilterControlType.SalesAgent);
        public SearchFilter.Filter SalesAgentFilter
        {
            get { return mySalesAgentFilter; }
        }

        private SearchFilter.Filter myAreaFilter = new Filter("vARDebitNote", "DebtorAreaCode", Localizer.GetString(ARAPStringId.AreaCode), FilterControlType.Area);
        public SearchFilter.Filter AreaFilter
        {
            get { return myAreaFilter; }
        }

        private SearchFilter.Filter myDebtorTypeFilter = new Filter("vARDebitNote", "DebtorType", Localizer.GetString(ARAPStringId.DebtorType), FilterControlType.DebtorType);
        public SearchFilter.Filter DebtorTypeFilter
        {
            get { return myDebtorTypeFilter; }
        }

        private SearchFilter.Filter myCurrencyFilter = new Filter("vARDebitNote", "DebtorCurrencyCode", Localizer.GetString(ARAPStringId.CurrencyCode), FilterControlType.Currency);
        public SearchFilter.Filter CurrencyFilter
        {
            get { return myCurrencyFilter; }
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
            set { myDBSetting = value; }
        }
        public DateTime FromDate
        {
            get { return myFromDate; }
            // The setter keeps only the date part, so a value at 15:30 is stored as midnight of
            // that day.
            set { myFromDate = value.Date; }
        }

        public DateTime ToDate
        {
            get { return myEndDate; }
            set { myEndDate = value.Date; }
        }

        /// <summary>
        /// The backing field is inherited from ReportCriteria.
        /// </summary>
        public bool ShowCriteria
        {
            get { return myShowCriteria; }
            set { myShowCriteria = value; }
        }

        public ARAnalysisGroupByOption2 GroupBy
        {
            get { return myARAnalysisGroupByOption; }
            set { myARAnalysisGroupByOption = value; }
        }

        public ListingSortByOption SortBy
        {
            get { return myListingSortByOption; }
            set { myListingSortByOption = value; }
        }

        public bool ShowInLocalCurrency
        {
            get { return myShowInLocalCurrency; }
            set { myShowInLocalCurrency = value; }
        }

        public bool ShowTotalWithTax
        {
            get { return myShowTotalWithTax; }
            set { myShowTotalWithTax = value; }
        }
        #endregion

        public ARDNAnalysisFormCriteria(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            // Sets the same version value, 4, that InitCurrentVersion assigns.
            myVersion = 4;
        }

        public override void InitCurrentVersion()
        {
            myCurrentVersion = 4;
        }

        /// <summary>
        /// Adds the from and to dates as long date strings. It then adds the text of each filter
        /// only when that text is non-empty, in this order: debtor, sales agent, currency, area,
        /// debtor type.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList tmpConditionList = base.GetFilterOptionsText();

            tmpConditionList.Add(Localizer.GetString(ARAPStringId.Code_FromDate, myFromDate.ToLongDateString()));
            tmpConditionList.Add(Localizer.GetString(ARAPStringId.Code_ToDate, myEndDate.ToLongDateString()));

            string tmpString = myDebtorFilter.BuildReadableText(false);
            if (tmpString.Length > 0)
            {
                tmpConditionList.Add(tmpString);
            }

            tmpString = mySalesAgentFilter.BuildReadableText(false);
            if (tmpString.Length > 0)
            {
                tmpConditionList.Add(tmpString);
            }

            tmpString = myCurrencyFilter.BuildReadableText(false);
            if (tmpString.Length > 0)
            {
                tmpConditionList.Add(tmpString);
            }

            tmpString = myAreaFilter.BuildReadableText(false);
            if (tmpString.Length > 0)
            {
                tmpConditionList.Add(tmpString);
            }

            tmpString = myDebtorTypeFilter.BuildReadableText(false);
            if (tmpString.Length > 0)
            {
                tmpConditionList.Add(tmpString);
            }

            return tmpConditionList;
        }

        protected override ArrayList GetReportOptionsText()
        {
            ArrayList tmpReportOptionList = base.GetReportOptionsText();

            // Sort text comes before group text, each with its localized option name.
            tmpReportOptionList.Add(GetSortByText(Localizer.GetString(myListingSortByOption)));
            tmpReportOptionList.Add(GetGroupByText(Localizer.GetString(myARAnalysisGroupByOption)));

            return tmpReportOptionList;
        }

        protected override ArrayList GetOtherOptionsText()
        {
            ArrayList tmpConditionList = base.GetOtherOptionsText();

            // The local-currency line appears only when the multi-currency module is enabled. The
            // with-tax line below is always added.
            if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
            {
                tmpConditionList.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.ShowInLocalCurrency), myShowInLocalCurrency));
            }

            tmpConditionList.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.ShowTotalWithTaxAmount), myShowTotalWithTax));

            return tmpConditionList;
        }
    }
}
