/*
 * Extends the common bonus point redemption criteria with grouping and sorting choices, which
 * GetReportOptionsText adds to the report's option lines. Sorting defaults to date, and grouping
 * starts at the enum's default value.
 */
using System;
using System.Collections;
using System.Text;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.Invoicing.Sales.BonusPointRedemption
{
    [Serializable]
    public class BonusPointRedemptionReportingCriteria : BonusPointRedemptionCommonCriteria
    {
        protected BonusPointGroupBy myGroupBy;
        public BonusPointGroupBy GroupBy
        {
            get { return myGroupBy; }
            set { myGroupBy = value; }
        }

        public NormalSortBy SortBy
        {
            get { return mySortBy; }
            set { mySortBy = value; }
        }

        /// <summary>
        /// Appends the localized sort text, then the group text, after the lines the base class
        /// already lists.
        /// </summary>
        protected override ArrayList GetReportOptionsText()
        {
            ArrayList result = base.GetReportOptionsText();
            result.Add(GetSortByText(Localizer.GetString(mySortBy)));
            result.Add(GetGroupByText(Localizer.GetString(myGroupBy)));
            return result;
        }
    
        protected NormalSortBy mySortBy = NormalSortBy.Date;
    }
}
