/*
 * Holds the filter, sorting, grouping and cancelled-document choices for a consignment detail
 * listing report and turns them into readable lines of text. Thirteen Filter objects are created
 * with each instance and exposed through getter-only properties. Each filter is tied to a table
 * alias and column, with a localized caption and a control type. Plain options such as group-by,
 * sort-by, report type, cancelled-document mode and advanced options are get/set properties. The
 * two overrides extend the base class's text lists: one appends the cancelled mode and every
 * filter that yields text, the other appends the sort and group choices.
 */
using System;
using System.Text;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;
using System.Collections;

namespace CYDETOR.TelroNex.Invoicing.Sales.Consignment
{
    /// <summary>
    /// [Serializable] makes every instance field below, filters included, part of the object's
    /// serialized state, so adding, removing or renaming a field changes that state.
    /// </summary>
    [Serializable]
    public class ConsignmentDetailListingReportingCriteria : ReportCriteria
    {

        /// <summary>
        /// With no initializer, grouping starts at the enum's default (zero) value, and so does the
        /// report type below.
        /// </summary>
        private ConsignmentDetailListingGroupByOption myGroupBy;

        private ReportType myReportTypeOption;
        /// <summary>
        /// Stored and returned by AdvancedOptions, but nothing in this class reads it.
        /// </summary>
        private bool myAdvancedOptions = false;

        /// <summary>
        /// Each filter names a table alias and a column, then a localized caption and the picker
        /// control used to fill it. Agent, date, document number and debtor use alias CSGN.
        /// </summary>
        protected Filter myAgentFilter = new Filter("CSGN", "SalesAgent", Localizer.GetString(CommonString.SalesAgent), FilterControlType.SalesAgent);
        protected Filter myDateFilter = new Filter("CSGN", "DocDate", Localizer.GetString(CommonString.DocDate), FilterControlType.Date);
        protected Filter myDocumentNoFilter = new Filter("CSGN", "DocNo", Localizer.GetString(CommonString.DocNo), FilterControlType.Consignment);
        protected Filter myDebtorFilter = new Filter("CSGN", "DebtorCode", Localizer.GetString(CommonString.DebtorCode), FilterControlType.Debtor);
        /// <summary>
        /// Currency, area and debtor type filter on alias C rather than the document alias.
        /// </summary>
        protected Filter myCurrencyFilter = new Filter("C", "CurrencyCode", Localizer.GetString(CommonString.CurrencyCode), FilterControlType.Currency);
        protected Filter myAreaFilter = new Filter("C", "AreaCode", Localizer.GetString(CommonString.AreaCode), FilterControlType.Area);
        protected Filter myDebtorTypeFilter = new Filter("C", "DebtorType", Localizer.GetString(CommonString.DebtorType), FilterControlType.DebtorType);
        /// <summary>
        /// Item code and location sit on alias CSGNDTL, while item group and item type below use
        /// alias D.
        /// </summary>
        protected Filter myItemFilter = new Filter("CSGNDTL", "ItemCode", Localizer.GetString(CommonString.ItemCode), FilterControlType.Item);
        protected Filter myItemGroupFilter = new Filter("D", "ItemGroup", Localizer.GetString(CommonString.ItemGroup), FilterControlType.ItemGroup);
        protected Filter myItemTypeFilter = new Filter("D", "ItemType", Localizer.GetString(CommonString.ItemType), FilterControlType.ItemType);
        protected Filter myLocationFilter = new Filter("CSGNDTL", "Location", Localizer.GetString(CommonString.Location), FilterControlType.Location);

        /// <summary>
        /// Project and department are also taken from alias CSGNDTL.
        /// </summary>
        protected Filter myProjectNoFilter = new Filter("CSGNDTL", "ProjNo", Localizer.GetString(CommonString.ProjectNo), FilterControlType.Project);
        protected Filter myDepartmentNoFilter = new Filter("CSGNDTL", "DeptNo", Localizer.GetString(CommonString.DepartmentNo), FilterControlType.Department);

        /// <summary>
        /// The defaults are sort by date and the All option for cancelled documents.
        /// </summary>
        private DetailListingSortByOption mySortBy = DetailListingSortByOption.Date;
        protected CancelledDocumentOption myIsPrintCancelled = CancelledDocumentOption.All;



        /// <summary>
        /// The constructor and InitCurrentVersion both use version 3, but they set it in separate
        /// places, so changing one means checking the other.
        /// </summary>
        public ConsignmentDetailListingReportingCriteria()
        {
            myVersion = 3;
        }

        public override void InitCurrentVersion()
        {
            myCurrentVersion = 3;
        }

        #region Public Properties

        public Filter DateFilter
        {
            get
            {
                return myDateFilter;
            }
        }

        public Filter DocumentFilter
        {
            get
            {
                return myDocumentNoFilter;
            }
        }

        public Filter DebtorFilter
        {
            get
            {
                return myDebtorFilter;
            }
        }
        public Filter AgentFilter
        {
            get { return myAgentFilter; }
        }
        public Filter CurrencyFilter
        {
            get
            {
                return myCurrencyFilter;
            }
        }
        public Filter AreaFilter
        {
            get
            {
                return myAreaFilter;
            }
        }
        public Filter DebtorTypeFilter
        {
            get
            {
                return myDebtorTypeFilter;
            }
        }
        public Filter ItemFilter
        {
            get
            {
                return myItemFilter;
            }
        }
        public Filter ItemGroupFilter
        {
            get
            {
                return myItemGroupFilter;
            }
        }
        public Filter ItemTypeFilter
        {
            get
            {
                return myItemTypeFilter;
            }
        }
        public Filter LocationFilter
        {
            get
            {
                return myLocationFilter;
            }
        }
        public Filter ProjectNoFilter
        {
            get
            {
                return myProjectNoFilter;
            }
        }
        public Filter DepartmentNoFilter
        {
            get
            {
                return myDepartmentNoFilter;
            }
        }

        /// <summary>
        /// These setters are plain stores with no validation, so any enum value is accepted,
        /// including undefined ones.
        /// </summary>
        public ConsignmentDetailListingGroupByOption GroupBy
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
        public ReportType ReportTypeOption
        {
            get
            {
                return myReportTypeOption;
            }
            set
            {
                myReportTypeOption = value;
            }
        }
        public CancelledDocumentOption IsPrintCancelled
        {
            get
            {
                return myIsPrintCancelled;
            }
            set
            {
                myIsPrintCancelled = value;
            }
        }


        public bool AdvancedOptions
        {
            get { return myAdvancedOptions; }
            set { myAdvancedOptions = value; }
        }

        #endregion
        #region Readable Text Generation


        /// <summary>
        /// Builds the filter summary by starting from the base class's list and then appending
        /// entries in a fixed order. That order, not the field order, decides the order of entries
        /// in the returned list; for example, debtor type comes before agent here.
        /// </summary>
        protected override System.Collections.ArrayList GetFilterOptionsText()
        {
            System.Collections.ArrayList arrayList = base.GetFilterOptionsText();

            // The cancelled-document text is added unconditionally, before any filter text.
            arrayList.Add(this.GetCancelledDocumentOptionText(myIsPrintCancelled));

            string filterText;
            // Only the date text is wrapped in the localized ReportDate format, while the other
            // filters add their text as is. For example, with only a date range set, the list
            // holds the base entries, the cancelled-mode text and one ReportDate line.
            filterText = myDateFilter.BuildReadableText(false);
            if (filterText.Length > 0)
                arrayList.Add(CYDETOR.Localization.Localizer.GetString(CommonString.ReportDate, filterText));

            // Each filter adds a line only when its readable text is non-empty, so filters left
            // unset leave no blank entries.
            filterText = myDocumentNoFilter.BuildReadableText(false);
            if (filterText.Length > 0)
                arrayList.Add(filterText);

            filterText = myDebtorFilter.BuildReadableText(false);
            if (filterText.Length > 0)
                arrayList.Add(filterText);

            filterText = myDebtorTypeFilter.BuildReadableText(false);
            if (filterText.Length > 0)
                arrayList.Add(filterText);

            filterText = myAgentFilter.BuildReadableText(false);
            if (filterText.Length > 0)
                arrayList.Add(filterText);

            filterText = myCurrencyFilter.BuildReadableText(false);
            if (filterText.Length > 0)
                arrayList.Add(filterText);

            filterText = myAreaFilter.BuildReadableText(false);
            if (filterText.Length > 0)
                arrayList.Add(filterText);

            filterText = myItemFilter.BuildReadableText(false);
            if (filterText.Length > 0)
                arrayList.Add(filterText);

            filterText = myItemGroupFilter.BuildReadableText(false);
            if (filterText.Length > 0)
                arrayList.Add(filterText);

            filterText = myItemTypeFilter.BuildReadableText(false);
            if (filterText.Length > 0)
                arrayList.Add(filterText);            

            filterText = myLocationFilter.BuildReadableText(false);
            if (filterText.Length > 0)
                arrayList.Add(filterText);

            filterText = myProjectNoFilter.BuildReadableText(false);
            if (filterText.Length > 0)
                arrayList.Add(filterText);

            filterText = myDepartmentNoFilter.BuildReadableText(false);
            if (filterText.Length > 0)
                arrayList.Add(filterText);

            if (arrayList.Count == 0)
                arrayList.Add(Localizer.GetString(ReportCriteriaStringId.NoFilter));

            return arrayList;
        }

        /// <summary>
        /// Extends the base report options with two lines, sort first and group second. Each line
        /// is made by localizing the enum value and passing it to GetSortByText or GetGroupByText.
        /// </summary>
        protected override System.Collections.ArrayList GetReportOptionsText()
        {
            ArrayList arrayList = base.GetReportOptionsText();
            arrayList.Add(this.GetSortByText(Localizer.GetString(mySortBy)));
            arrayList.Add(this.GetGroupByText(Localizer.GetString(this.myGroupBy)));
            return arrayList;
        }

        #endregion
    }
}
