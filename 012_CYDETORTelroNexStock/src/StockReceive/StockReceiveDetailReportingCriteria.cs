/*
 * Holds the user's choices for the stock receive detail report on top of the common receive
 * criteria, and turns them into readable lines for the report header. Six search filters, for item
 * code, item group, item type, location, project and department, are created with the object and
 * exposed read-only, so callers change their contents rather than replace them. The sort and
 * group-by options and two flags are plain settable state. The two overrides extend the base lists
 * of filter and report option text with this class's own entries. The class is marked
 * serializable, so its fields travel with a serialized instance.
 */
using System;
using System.Collections;
using System.Data;
using System.Text;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Inquiry;


namespace CYDETOR.TelroNex.Stock.StockReceive
{
    [Serializable]
    public class StockReceiveDetailReportingCriteria : StockReceiveReportCommonCriteria
    {
        /// <summary>
        /// Each filter is built from a source prefix, a column name, a localized caption and the
        /// kind of picker control; item code, location, project and department use the "RCVDTL"
        /// prefix, while item group and type use "D".
        /// </summary>
        protected CYDETOR.TelroNex.SearchFilter.Filter myItemCode = new CYDETOR.TelroNex.SearchFilter.Filter("RCVDTL", "ItemCode", Localizer.GetString(StockStringId.ItemCode), FilterControlType.Item);
        protected CYDETOR.TelroNex.SearchFilter.Filter myItemGroup = new CYDETOR.TelroNex.SearchFilter.Filter("D", "ItemGroup", Localizer.GetString(StockStringId.ItemGroup), FilterControlType.ItemGroup);
        protected CYDETOR.TelroNex.SearchFilter.Filter myItemType = new CYDETOR.TelroNex.SearchFilter.Filter("D", "ItemType", Localizer.GetString(StockStringId.ItemType), FilterControlType.ItemType);
        protected CYDETOR.TelroNex.SearchFilter.Filter myLocation = new CYDETOR.TelroNex.SearchFilter.Filter("RCVDTL", "Location", Localizer.GetString(StockStringId.Location), FilterControlType.Location);
        protected CYDETOR.TelroNex.SearchFilter.Filter myProjNo = new CYDETOR.TelroNex.SearchFilter.Filter("RCVDTL", "ProjNo", Localizer.GetString(StockStringId.ProjectNo), FilterControlType.Project);
        protected CYDETOR.TelroNex.SearchFilter.Filter myDeptNo = new CYDETOR.TelroNex.SearchFilter.Filter("RCVDTL", "DeptNo", Localizer.GetString(StockStringId.DepartmentNo), FilterControlType.Department);

        /// <summary>
        /// Sorting starts by date, while grouping starts at the enum's default value because
        /// myGroupBy has no initializer.
        /// </summary>
        protected DetailListingSortByOption mySortBy = DetailListingSortByOption.Date;
        private bool myAdvancedOptions;
        private bool myCheckAll;
        protected DetailListingGroupByOption myGroupBy;

        #region Properties
        public CYDETOR.TelroNex.SearchFilter.Filter ItemCodeFilter { get { return myItemCode; } }
        public CYDETOR.TelroNex.SearchFilter.Filter ItemGroupFilter { get { return myItemGroup; } }
        public CYDETOR.TelroNex.SearchFilter.Filter ItemTypeFilter { get { return myItemType; } }
        public CYDETOR.TelroNex.SearchFilter.Filter LocationFilter { get { return myLocation; } }
        public CYDETOR.TelroNex.SearchFilter.Filter ProjecNoFilter { get { return myProjNo; } }
        public CYDETOR.TelroNex.SearchFilter.Filter DeptNoFilter { get { return myDeptNo; } }
       
        public bool AdvancedOptions
        {
            get { return myAdvancedOptions; }
            set { myAdvancedOptions = value; }
        }

        public bool CheckAll
        {
            get { return myCheckAll; }
            set { myCheckAll = value; }
        }

      
        public DetailListingGroupByOption GroupBy
        {
            get { return myGroupBy; }
            set { myGroupBy = value; }
        }

        public DetailListingSortByOption SortBy
        {
            get { return mySortBy; }
            set
            {
                mySortBy = value;
            }
        }
        #endregion
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList filterOptionsText = base.GetFilterOptionsText();
            // A filter whose readable text comes back empty is skipped, so only filters that
            // produce text add a line, in the fixed order item code, group, type, location,
            // project, department.
            string str = myItemCode.BuildReadableText(false);
            if (str.Length > 0)
                filterOptionsText.Add(str);
            str = myItemGroup.BuildReadableText(false);
            if (str.Length > 0)
                filterOptionsText.Add(str);
            str = myItemType.BuildReadableText(false);
            if (str.Length > 0)
                filterOptionsText.Add(str);
            str = myLocation.BuildReadableText(false);
            if (str.Length > 0)
                filterOptionsText.Add(str);
            str = myProjNo.BuildReadableText(false);
            if (str.Length > 0)
                filterOptionsText.Add(str);
            str = myDeptNo.BuildReadableText(false);
            if (str.Length > 0)
                filterOptionsText.Add(str);

            // The cancelled-document line is added unconditionally after the filters, built from
            // the inherited print-cancelled flag.
            filterOptionsText.Add(GetCancelledDocumentOptionText(myIsPrintCancelled));

            if (filterOptionsText.Count == 0)
                filterOptionsText.Add(Localizer.GetString(ReportCriteriaStringId.NoFilter));
            return filterOptionsText;
        }
        protected override ArrayList GetReportOptionsText()
        {
            ArrayList reportOptionsText = base.GetReportOptionsText();
            // Sort and group options are appended after the base report options, each shown by
            // localizing its enum value.
            reportOptionsText.Add(GetSortByText(Localizer.GetString(mySortBy)));
            reportOptionsText.Add(GetGroupByText(Localizer.GetString(myGroupBy)));
            return reportOptionsText;
        }
    }
}
