/*
 * Holds the filter and option choices for the credit note detail listing report. It adds item,
 * location, project and department filters, sort and group settings and two item package flags to
 * the common credit note criteria. Callers reach the Filter objects through getter-only properties
 * and change them in place. The two overrides turn these choices into the readable lines shown on
 * the printed report, appending them to what the base class produces.
 */
using System.Collections;
using CYDETOR.Localization;

using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.Invoicing.Sales.CreditNote
{
    [System.Serializable()]
    public class CreditNoteDetailReportingCriteria : CreditNoteReportingCommonCriteria
    {
        /// <summary>
        /// Sorting starts at Date, while myGroupBy has no initializer and so starts at the enum's
        /// zero value.
        /// </summary>
        protected DetailListingSortByOption mySortBy = DetailListingSortByOption.Date;
        protected DetailListingGroupByOption myGroupBy;
        /// <summary>
        /// Each filter gets a qualifier string, a field name, a caption and a control type, and the
        /// caption is localized once, when the criteria object is created. As this is a
        /// [Serializable] type, these fields form part of the stored criteria, so renaming them
        /// affects reading criteria saved earlier.
        /// </summary>
        protected Filter myItemCode = new Filter("CNDTL", "ItemCode", Localizer.GetString(CommonString.ItemCode), FilterControlType.Item);
        protected Filter myItemGroup = new Filter("I", "ItemGroup", Localizer.GetString(CommonString.ItemGroup), FilterControlType.ItemGroup);
        protected Filter myItemType = new Filter("I", "ItemType", Localizer.GetString(CommonString.ItemType), FilterControlType.ItemType);
        protected Filter myLocation = new Filter("CNDTL", "Location", Localizer.GetString(CommonString.Location), FilterControlType.Location);
        protected Filter myProjNo = new Filter("CNDTL", "ProjNo", Localizer.GetString(CommonString.ProjectNo), FilterControlType.Project);
        protected Filter myDeptNo = new Filter("CNDTL", "DeptNo", Localizer.GetString(CommonString.DepartmentNo), FilterControlType.Department);

        /// <summary>
        /// These three flags have no initializer and start false. Within this class only the two
        /// item package flags feed the filter text, and AdvancedOptions is just stored and
        /// returned.
        /// </summary>
        private bool myAdvancedOptions;
        private bool myItemPackageDetailEnable;
        private bool myExcItemPackageMaster;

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
            get { return myAdvancedOptions; }
            set { myAdvancedOptions = value; }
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

        public bool IncludeItemPackageDetail
        {
            get
            {
                return myItemPackageDetailEnable;
            }
            set
            {
                myItemPackageDetailEnable = value;
            }
        }

        public bool ExcludeItemPackageMaster
        {
            get
            {
                return myExcItemPackageMaster;
            }
            set
            {
                myExcItemPackageMaster = value;
            }
        }

        /// <summary>
        /// Appends to the base list, in a fixed order, the readable text of each item-level filter
        /// whose text is not empty. It then adds one localized line for each item package flag that
        /// is set. For example, with only the item group filter set and both flags false, the list
        /// gains exactly one line after the base entries.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList filterList = base.GetFilterOptionsText();

            string filterText;

            filterText = this.myItemCode.BuildReadableText();

            if (filterText.Length > 0)
                filterList.Add(filterText);

            filterText = this.myItemGroup.BuildReadableText();

            if (filterText.Length > 0)
                filterList.Add(filterText);

            filterText = this.myItemType.BuildReadableText();

            if (filterText.Length > 0)
                filterList.Add(filterText);

            filterText = this.myLocation.BuildReadableText();

            if (filterText.Length > 0)
                filterList.Add(filterText);

            filterText = this.myProjNo.BuildReadableText();

            if (filterText.Length > 0)
                filterList.Add(filterText);

            filterText = this.myDeptNo.BuildReadableText();

            if (filterText.Length > 0)
                filterList.Add(filterText);

            if (myItemPackageDetailEnable)
                filterList.Add(Localizer.GetString(CommonString.ItemPackageDetailEnable));

            if (myExcItemPackageMaster)
                filterList.Add(Localizer.GetString(CommonString.ExcItemPackageMaster));

            return filterList;
        }

        /// <summary>
        /// Adds the sort and group choices after the base options, each enum value localized first
        /// and then wrapped by GetSortByText or GetGroupByText.
        /// </summary>
        protected override ArrayList GetReportOptionsText()
        {
            ArrayList reportOptionsText = base.GetReportOptionsText();
            reportOptionsText.Add(this.GetSortByText(Localizer.GetString(this.mySortBy)));
            reportOptionsText.Add(this.GetGroupByText(Localizer.GetString(this.myGroupBy)));
            return reportOptionsText;
        }
    }
}
