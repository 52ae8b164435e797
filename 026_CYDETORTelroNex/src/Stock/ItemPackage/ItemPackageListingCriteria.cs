/*
 * Carries the options for the item package listing report: a package code text filter on alias
 * "A", a sort order, and a report type defaulting to PrintItemPackageListing. Its two overrides
 * extend the base class's text lists with this report's own filter and sort descriptions.
 */
using System;
using System.Text;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;
using System.Collections;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Stock.ItemPackage
{
    [Serializable]
    public class ItemPackageListingCriteria : ReportCriteria
    {
        #region Implementation of Filters

        /// <summary>
        /// The filter is created once per instance and exposed through a getter only. Callers
        /// change its settings rather than replace it.
        /// </summary>
        protected CYDETOR.TelroNex.SearchFilter.Filter myPackageCodeFilter = new CYDETOR.TelroNex.SearchFilter.Filter("A", "PackageCode", Localizer.GetString(ItemPackageStringId.PackageCode), FilterControlType.Text);

        public CYDETOR.TelroNex.SearchFilter.Filter PackageCodeFilter
        {
            get { return myPackageCodeFilter; }
        }
        #endregion

        // Sort By
        protected ListingSortByOption mySortBy;

        public ListingSortByOption SortBy
        {
            get { return mySortBy; }
            set { mySortBy = value; }
        }

        // ReportType
        protected ItemPackageListingReportTypeOption myReportType = ItemPackageListingReportTypeOption.PrintItemPackageListing;

        public ItemPackageListingReportTypeOption ReportType
        {
            get { return myReportType; }
            set { myReportType = value; }
        }

        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList list = base.GetFilterOptionsText();
            // An empty readable text means the package code filter adds no line.
            string text = myPackageCodeFilter.BuildReadableText(false);
            if (text.Length > 0)
            {
                list.Add(text);
            }

            // The "no filter" line is added only when neither the base class nor the package code
            // filter produced any text. The report therefore always shows at least one filter
            // line.
            if (list.Count == 0)
            {
                list.Add(Localizer.GetString(ReportCriteriaStringId.NoFilter));
            }

            return list;
        }

        protected override ArrayList GetReportOptionsText()
        {
            ArrayList list = base.GetReportOptionsText();

            // The sort label comes from localizing the enum value, and GetSortByText then wraps
            // it.
            list.Add(GetSortByText(Localizer.GetString(mySortBy)));

            return list;
        }
    }
}
