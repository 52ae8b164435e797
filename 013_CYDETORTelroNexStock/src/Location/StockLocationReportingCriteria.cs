/*
 * Holds the stock location listing criteria: one location filter, the sort option and a report
 * type number. It supplies filter and option text to the ReportCriteria base class, which
 * assembles the readable criteria.
 */
using System;
using System.Collections;
using System.Text;

using CYDETOR.Localization;

using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.Stock.Location
{
    [Serializable]
    public class StockLocationReportingCriteria : ReportCriteria
    {
        protected LocationListingSortByOptions mySortBy;
        protected int myReportTypeOption;
        /// <summary>
        /// The filter caption is the localized text of the Location sort option.
        /// </summary>
        protected Filter myLocationFilter = new Filter("Location", "Location", Localizer.GetString(LocationListingSortByOptions.Location),
            FilterControlType.Location);

        #region Getter/Setter
        public Filter LocationFilter
        {
            get { return myLocationFilter; }
        }

        public LocationListingSortByOptions SortBy
        {
            get { return mySortBy; }
            set { mySortBy = value; }
        }

        public int ReportTypeOption
        {
            get { return myReportTypeOption; }
            set { myReportTypeOption = value; }
        }

        #endregion

        /// <summary>
        /// The location text is added only when non-empty. If neither the base class nor this
        /// filter gives any text, one localized no-filter entry is added, so the list is never
        /// empty.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList result = base.GetFilterOptionsText();
            string locationText = myLocationFilter.BuildReadableText(false);
            if (locationText.Length > 0)
            {
                result.Add(locationText);
            }
            if (result.Count == 0)
            {
                result.Add(Localizer.GetString(ReportCriteriaStringId.NoFilter));
            }

            return result;
        }

        protected override ArrayList GetReportOptionsText()
        {
            ArrayList result = base.GetReportOptionsText();
            // The sort entry always follows the base options, using the localized name of the
            // current SortBy.
            result.Add(GetSortByText(Localizer.GetString(mySortBy)));
            
            return result;
        }
    }
}
