/*
 * Extends the common debit note report criteria with filters on detail lines (item code, location,
 * project, department) and on item group and item type. It also adds detail-listing sort and group
 * choices and two item package flags. GetFilterOptionsText and GetReportOptionsText first take the
 * base class lists and then append this class's own text, so header criteria always print ahead of
 * detail criteria. The filters are created once per instance in field initializers and exposed
 * only through read-only properties, so callers configure an existing filter rather than replace
 * it.
 */
using System;
using System.Text;
using System.Collections;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.Localization;
using System.Data;
using CYDETOR.TelroNex.Common;

namespace CYDETOR.TelroNex.Invoicing.Sales.DebitNote
{
    [Serializable()]
    public class DebitNoteDetailReportingCriteria : DebitNoteReportingCommonCriteria
    {
        #region Filter

        public Filter ItemCodeFilter
        {
            get
            {
                return myItemCode;
            }
        }
        /// <summary>
        /// The first constructor argument is "DNDTL" here and for the location, project and
        /// department filters, but "I" for the item group and item type filters; copy it from a
        /// filter on the same source when adding a new one.
        /// </summary>
        protected Filter myItemCode = new Filter("DNDTL", "ItemCode", Localizer.GetString(CommonString.ItemCode), FilterControlType.Item);
        public Filter ItemGroupFilter
        {
            get
            {
                return myItemGroup;
            }
        }
        protected Filter myItemGroup = new Filter("I", "ItemGroup", Localizer.GetString(CommonString.ItemGroup), FilterControlType.ItemGroup);

        public Filter ItemTypeFilter
        {
            get
            {
                return myItemType;
            }
        }
        protected Filter myItemType = new Filter("I", "ItemType", Localizer.GetString(CommonString.ItemType), FilterControlType.ItemType);

        public Filter LocationFilter
        {
            get
            {
                return myLocation;
            }
        }
        protected Filter myLocation = new Filter("DNDTL", "Location", Localizer.GetString(CommonString.Location), FilterControlType.Location);

        public Filter ProjecNoFilter
        {
            get
            {
                return myProjNo;
            }
        }
        protected Filter myProjNo = new Filter("DNDTL", "ProjNo", Localizer.GetString(CommonString.ProjectNo), FilterControlType.Project);
        public Filter DeptNoFilter
        {
            get
            {
                return myDeptNo;
            }
        }
        protected Filter myDeptNo = new Filter("DNDTL", "DeptNo", Localizer.GetString(CommonString.DepartmentNo), FilterControlType.Department);
        #endregion

        /// <summary>
        /// Sort defaults to date, while group by stays at the enum's default value until GroupBy is
        /// set.
        /// </summary>
        protected DetailListingSortByOption mySortBy = DetailListingSortByOption.Date;
        protected DetailListingGroupByOption myGroupBy;
        private bool myAdvancedOptions = false;

        /// <summary>
        /// When true, each flag adds one fixed localized line to the filter text, without adding
        /// any filter condition in this class.
        /// </summary>
        private bool myItemPackageDetailEnable = false;
        private bool myExcItemPackageMaster = false; 

        #region Protect method
        /// <summary>
        /// Starts from the base list, which already holds the cancelled-document line and the
        /// header filter texts, then appends one line per detail filter whose readable text is
        /// non-empty; with only a location filter set, exactly one filter line is added here before
        /// the package flags are checked.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList filterOptions = base.GetFilterOptionsText();
            String txt = myItemCode.BuildReadableText(false);
            if (txt.Length > 0)
                filterOptions.Add(txt);

            txt = myItemGroup.BuildReadableText(false);
            if (txt.Length > 0)
                filterOptions.Add(txt);

            txt = myItemType.BuildReadableText(false);
            if (txt.Length > 0)
                filterOptions.Add(txt);

            txt = myLocation.BuildReadableText(false);
            if (txt.Length > 0)
                filterOptions.Add(txt);

            txt = myProjNo.BuildReadableText(false);
            if (txt.Length > 0)
                filterOptions.Add(txt);

            txt = myDeptNo.BuildReadableText(false);
            if (txt.Length > 0)
                filterOptions.Add(txt);
            // The package flags are checked after all filters, so their lines always come last in
            // the list.
            if (myItemPackageDetailEnable)
                filterOptions.Add(Localizer.GetString(CommonString.ItemPackageDetailEnable));

            if (myExcItemPackageMaster)
                filterOptions.Add(Localizer.GetString(CommonString.ExcItemPackageMaster));

            return filterOptions;
        }

        /// <summary>
        /// Appends the detail-listing sort choice and then the group choice after the base report
        /// options; each enum value is passed to the localizer to get its display text.
        /// </summary>
        protected override ArrayList GetReportOptionsText()
        {
            ArrayList reportOptions = base.GetReportOptionsText();

            reportOptions.Add(GetSortByText(Localizer.GetString(mySortBy)));
            reportOptions.Add(GetGroupByText(Localizer.GetString(myGroupBy)));
            return reportOptions;
        }
        #endregion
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

        public DetailListingGroupByOption GroupBy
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

        public DetailListingSortByOption SortBy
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

        /// <summary>
        /// These two properties are the public switches for the package lines added in
        /// GetFilterOptionsText.
        /// </summary>
        public bool IncludeItemPackageDetail
        {
            get { return myItemPackageDetailEnable; }
            set { myItemPackageDetailEnable = value; }
        }

        public bool ExcludeItemPackageMaster
        {
            get { return myExcItemPackageMaster; }
            set { myExcItemPackageMaster = value; }
        }
    }
}
