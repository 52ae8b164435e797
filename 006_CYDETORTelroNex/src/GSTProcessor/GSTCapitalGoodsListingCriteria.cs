/*
 * Holds the options for the capital goods listing report: a single-selection capital code filter,
 * a flag for including fully disposed assets, a sort order and a report type. It extends
 * ReportCriteria by adding its own lines to the readable filter and report option texts that the
 * base class builds.
 */
using System;
using System.Data;
using System.Collections;

using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Misc;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GSTProcessor
{
    [Serializable]
    public class GSTCapitalGoodsListingCriteria : ReportCriteria
    {
        /// <summary>
        /// Filter on alias "A", column "CapitalCode", shown as a single-selection control.
        /// </summary>
        protected Filter myCapitalCodeFilter = new Filter("A", "CapitalCode", Localizer.GetString(GSTCapitalGoodsStringId.CapitalCode), FilterControlType.SingleSelectionFilter);
        /// <summary>
        /// Defaults to true, so fully disposed assets are included unless a caller clears it.
        /// </summary>
        protected bool myIncludeFullyDisposeAsset = true;
        protected GSTCapitalGoodsListingSortByOption mySortBy;
        protected GSTCapitalGoodsListingReportTypeOption myReportType = GSTCapitalGoodsListingReportTypeOption.PrintGSTCapitalGoodsListing;

        public Filter CapitalCodeFilter
        {
            get { return myCapitalCodeFilter; }
        }

        public bool IncludeFullyDisposeAsset
        {
            get { return myIncludeFullyDisposeAsset; }
            set { myIncludeFullyDisposeAsset = value; }
        }

        public GSTCapitalGoodsListingSortByOption SortBy
        {
            get { return mySortBy; }
            set { mySortBy = value; }
        }

        public GSTCapitalGoodsListingReportTypeOption ReportType
        {
            get { return myReportType; }
            set { myReportType = value; }
        }

        /// <summary>
        /// Starts from the base list and appends this report's own filter descriptions.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList filterOptionTexts = base.GetFilterOptionsText();

            // The capital code line is added only when the filter yields non-empty text, which
            // skips a filter that says nothing.
            string s = myCapitalCodeFilter.BuildReadableText(false);
            if (s.Length > 0)
                filterOptionTexts.Add(s);

            // The include-fully-disposed line is always added, showing the caption with the
            // current true or false value.
            filterOptionTexts.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(GSTCapitalGoodsStringId.IncludeFullyDisposeAsset), myIncludeFullyDisposeAsset));

            if (filterOptionTexts.Count == 0)
                filterOptionTexts.Add(Localizer.GetString(ReportCriteriaStringId.AllRecord));

            return filterOptionTexts;
        }

        protected override ArrayList GetReportOptionsText()
        {
            ArrayList reportOptionsText = base.GetReportOptionsText();

            // Appends the localized name of the chosen sort option to the base report options.
            reportOptionsText.Add(GetSortByText(Localizer.GetString(mySortBy)));

            return reportOptionsText;
        }
    }
}
