/*
 * Holds the filter and layout choices for the stock adjustment detail listing report and turns
 * them into the text lines printed on it. It adds item code, item group, item type, location,
 * project and department filters to the inherited date and document number filters, along with
 * sort and group choices. GetFilterOptionsText lists the inherited filter texts first, then the
 * six detail filters in a fixed order, then the cancelled-document setting. GetReportOptionsText
 * appends the sort and group choices after the base entries. The class is serializable, so all
 * these choices can be stored and restored together.
 */
using System;
using System.Collections;
using System.Text;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.Stock.StockAdjustment
{
    [Serializable]
    public class StockAdjustmentDetailReportingCriteria : StockAdjustmentReportCommonCriteria
    {
        #region parameter

        /// <summary>
        /// Item code, location, project and department filters get "ADJDTL" as their first
        /// argument, while item group and item type get "D". Each filter also gets a localized
        /// caption and the FilterControlType that matches its field.
        /// </summary>
        protected Filter myItemCode = new Filter("ADJDTL", "ItemCode", Localizer.GetString(StockStringId.ItemCode), FilterControlType.Item);
        protected Filter myItemGroup = new Filter("D", "ItemGroup", Localizer.GetString(StockStringId.ItemGroup), FilterControlType.ItemGroup);
        protected Filter myItemType = new Filter("D", "ItemType", Localizer.GetString(StockStringId.ItemType), FilterControlType.ItemType);
        protected Filter myLocation = new Filter("ADJDTL", "Location", Localizer.GetString(StockStringId.Location), FilterControlType.Location);
        protected Filter myProjNo = new Filter("ADJDTL", "ProjNo", Localizer.GetString(StockStringId.ProjectNo), FilterControlType.Project);
        protected Filter myDeptNo = new Filter("ADJDTL", "DeptNo", Localizer.GetString(StockStringId.DepartmentNo), FilterControlType.Department);

        /// <summary>
        /// Sorting starts by date. myGroupBy has no initializer, so it starts at its enum's default
        /// (zero) value.
        /// </summary>
        protected DetailListingSortByOption mySortBy = DetailListingSortByOption.Date;
        /// <summary>
        /// These two flags are only stored and exposed through their properties; nothing in this
        /// class reads them when building report text.
        /// </summary>
        private bool myAdvancedOptions;
        private bool myCheckAll;
        protected DetailListingGroupByOption myGroupBy;
        #endregion

        #region property
        public Filter ItemCodeFilter
        {
            get
            {
                return myItemCode;
            }
        }

        public Filter ItemGroupFilter
        {
            get
            {
                return myItemGroup;
            }
        }

        public Filter ItemTypeFilter
        {
            get
            {
                return myItemType;
            }
        }

        public Filter LocationFilter
        {
            get
            {
                return myLocation;
            }
        }

        public Filter ProjecNoFilter
        {
            get
            {
                return myProjNo;
            }
        }

        public Filter DeptNoFilter
        {
            get
            {
                return myDeptNo;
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

        public bool CheckAll
        {
            get
            {
                return myCheckAll;
            }
            set
            {
                myCheckAll = value;
            }
        }

        public DetailListingGroupByOption GroupBy
        {
            get { return this.myGroupBy; }
            set { this.myGroupBy = value; }
        }

        public DetailListingSortByOption SortBy
        {
            get { return this.mySortBy; }
            set { this.mySortBy = value; }
        }
        #endregion

        #region override
        protected override ArrayList GetFilterOptionsText()
        {
            // Starts from the base list, which already holds the inherited date and document
            // number lines, so the detail filter lines come after them.
            ArrayList filterOptions = base.GetFilterOptionsText();

            // Every filter is asked for its text with false. An empty result adds no line, so only
            // filters that yield text appear, in the order item code, group, type, location,
            // project, department.
            string readableText = myItemCode.BuildReadableText(false);
            if (readableText.Length > 0)
            {
                filterOptions.Add(readableText);
            }

            readableText = myItemGroup.BuildReadableText(false);
            if (readableText.Length > 0)
            {
                filterOptions.Add(readableText);
            }

            readableText = myItemType.BuildReadableText(false);
            if (readableText.Length > 0)
            {
                filterOptions.Add(readableText);
            }

            readableText = myLocation.BuildReadableText(false);
            if (readableText.Length > 0)
            {
                filterOptions.Add(readableText);
            }

            readableText = myProjNo.BuildReadableText(false);
            if (readableText.Length > 0)
            {
                filterOptions.Add(readableText);
            }

            readableText = myDeptNo.BuildReadableText(false);
            if (readableText.Length > 0)
            {
                filterOptions.Add(readableText);
            }

            // The cancelled-document line is added every time, whatever the filters hold.
            filterOptions.Add(GetCancelledDocumentOptionText(myIsPrintCancelled));

            if (filterOptions.Count == 0)
            {
                filterOptions.Add(Localizer.GetString(ReportCriteriaStringId.NoFilter));
            }

            return filterOptions;
        }

        protected override ArrayList GetReportOptionsText()
        {
            ArrayList optionText = base.GetReportOptionsText();
            // Sort text is added before group text. Each enum value is first turned into its
            // localized name and then wrapped by the base class helper.
            optionText.Add(GetSortByText(Localizer.GetString(mySortBy)));
            optionText.Add(GetGroupByText(Localizer.GetString(myGroupBy)));

            return optionText;
        }
        #endregion
    }

}
