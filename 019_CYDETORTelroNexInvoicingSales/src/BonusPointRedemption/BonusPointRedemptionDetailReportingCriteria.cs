/*
 * Holds the criteria for the bonus point redemption detail report, on top of the common criteria
 * inherited from its base class. The criteria are six item and document filters, a sort order, a
 * grouping and an advanced-options flag. The class is marked serializable, so its field values can
 * be persisted with it. The two overrides extend the base class's readable summaries. The filter
 * summary gains one line for each filter with non-empty text, and the report-option summary gains
 * sort and group lines.
 */
using System;
using System.Collections;
using System.Text;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Invoicing;
namespace CYDETOR.TelroNex.Invoicing.Sales.BonusPointRedemption
{
    [Serializable]
    public class BonusPointRedemptionDetailReportingCriteria : BonusPointRedemptionCommonCriteria
    {
        private bool myAdvancedOptions = false;

        #region Filters
        /// <summary>
        /// Each filter is built with a localized caption and a control type, and is exposed
        /// read-only through the property that follows it.
        /// </summary>
        protected Filter myItemCode = new Filter("C", "ItemCode", Localizer.GetString(CommonString.ItemCode), FilterControlType.Item);
        public Filter ItemCodeFilter { get { return myItemCode; } }

        protected Filter myItemGroup = new Filter("D", "ItemGroup", Localizer.GetString(CommonString.ItemGroup), FilterControlType.ItemGroup);
        public Filter ItemGroupFilter { get { return myItemGroup; } }

        protected Filter myItemType = new Filter("D", "ItemType", Localizer.GetString(CommonString.ItemType), FilterControlType.ItemType);
        public Filter ItemTypeFilter { get { return myItemType; } }

        protected Filter myLocation = new Filter("C", "Location", Localizer.GetString(CommonString.Location), FilterControlType.Location);
        public Filter LocationFilter { get { return myLocation; } }

        protected Filter myProjNo = new Filter("C", "ProjNo", Localizer.GetString(CommonString.ProjectNo), FilterControlType.Project);
        public Filter ProjecNoFilter { get { return myProjNo; } }
        
        protected Filter myDeptNo = new Filter("C", "DeptNo", Localizer.GetString(CommonString.DepartmentNo), FilterControlType.Department);
        public Filter DeptNoFilter { get { return myDeptNo; } }

        #endregion

        public bool AdvancedOptions
        {
            get { return myAdvancedOptions; }
            set { myAdvancedOptions = value; }
        }

        #region Group By
        protected BonusPointDetailGroupBy myGroupBy;

        public BonusPointDetailGroupBy GroupBy
        {
            get { return myGroupBy; }
            set { myGroupBy = value; }
        }
        #endregion

        #region Sort By
        /// <summary>
        /// Sorting defaults to date, while the grouping above has no initializer, so it starts at
        /// the enum's default value.
        /// </summary>
        protected BonusPointDetailSortBy mySortBy = BonusPointDetailSortBy.Date;

        public BonusPointDetailSortBy SortBy
        {
            get { return mySortBy; }
            set { mySortBy = value; }
        }
        #endregion

        #region Text Generation
        protected override System.Collections.ArrayList GetFilterOptionsText()
        {
            // Starts from the base class's entries, then appends the six filters in a fixed order,
            // item code through department, skipping any filter whose readable text is empty.
            ArrayList aList = base.GetFilterOptionsText();
            string s;

            s = myItemCode.BuildReadableText(false);
            if (s.Length > 0) aList.Add(s);

            s = myItemGroup.BuildReadableText(false);
            if (s.Length > 0) aList.Add(s);

            s = myItemType.BuildReadableText(false);
            if (s.Length > 0) aList.Add(s);

            s = myLocation.BuildReadableText(false);
            if (s.Length > 0) aList.Add(s);

            s = myProjNo.BuildReadableText(false);
            if (s.Length > 0) aList.Add(s);

            s = myDeptNo.BuildReadableText(false);
            if (s.Length > 0) aList.Add(s);

            // The placeholder is added only when neither the base class nor any filter produced an
            // entry; with only a location filter set and no base entries, the list holds just that
            // one line.
            if (aList.Count == 0) aList.Add(Localizer.GetString(ReportCriteriaStringId.NoFilter));

            return aList;
        }

        protected override System.Collections.ArrayList GetReportOptionsText()
        {
            ArrayList aList = base.GetReportOptionsText();
            // Sort text is appended before group text, and both come after whatever the base class
            // returned.
            aList.Add(this.GetSortByText(Localizer.GetString(mySortBy)));
            aList.Add(this.GetGroupByText(Localizer.GetString(myGroupBy)));
            return aList;
        }
        #endregion
    }
}
