/*
 * Defines the saved report criteria for delivery return listings. A common base holds eight
 * header-level filters, a cancelled-document option and a report-type option. It turns the filters
 * into one SearchCriteria and lists their readable text for the report's filter summary. Two
 * subclasses add sort and group choices: one for the document listing, and one for the detail
 * listing, which also carries item, delivery date, location, project and department filters plus
 * item package flags. Each text method calls its base first, so entries run from base to derived
 * in a fixed order.
 */
using System;
using System.Text;
using System.Collections;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;



namespace CYDETOR.TelroNex.Invoicing.Sales.DeliveryReturn
{
    /// <summary>
    /// Base criteria shared by the listing and detail listing reports; being Serializable, its
    /// fields are part of what gets saved with the criteria.
    /// </summary>
    [Serializable]
    public class DeliveryReturnReportingCommonCriteria : ReportCriteria
    {
        
        /// <summary>
        /// Each filter is built from a prefix, a field name, a localized caption and a control
        /// type; the caption is localized once, when the object is constructed.
        /// </summary>
        protected Filter myAgentFilter = new Filter("DR", "SalesAgent", Localizer.GetString(CommonString.SalesAgent), FilterControlType.SalesAgent);
        protected Filter myDateFilter = new Filter("DR", "DocDate", Localizer.GetString(CommonString.DocDate), FilterControlType.Date);
        protected Filter myDocumentNoFilter = new Filter("DR", "DocNo", Localizer.GetString(CommonString.DocNo), FilterControlType.DeliveryReturn);
        protected Filter myDebtorFilter = new Filter("DR", "DebtorCode", Localizer.GetString(CommonString.DebtorCode), FilterControlType.Debtor);
        protected Filter myCurrencyFilter = new Filter("DR", "CurrencyCode", Localizer.GetString(CommonString.CurrencyCode), FilterControlType.Currency);
        /// <summary>
        /// Area and debtor type use the "D" prefix instead of "DR", unlike the other header
        /// filters.
        /// </summary>
        protected Filter myAreaFilter = new Filter("D", "AreaCode", Localizer.GetString(CommonString.AreaCode), FilterControlType.Area);
        protected Filter myDebtorTypeFilter = new Filter("D", "DebtorType", Localizer.GetString(CommonString.DebtorType), FilterControlType.DebtorType);
        protected Filter mySalesLocationFilter = new Filter("DR", "SalesLocation", Localizer.GetString(CommonString.SalesLocation), FilterControlType.Location);
        /// <summary>
        /// Defaults are uncancelled documents and the plain listing report type.
        /// </summary>
        protected CancelledDocumentOption myIsPrintCancelled = CancelledDocumentOption.UnCancelled;
        protected DeliveryReturnListingReportTypeOption myReportTypeOption = DeliveryReturnListingReportTypeOption.PrintDeliveryReturnListing;
        /// <summary>
        /// The constructor sets myVersion and InitCurrentVersion sets myCurrentVersion, both to 3,
        /// so a new object already matches the current version number; the two values have to be
        /// changed together.
        /// </summary>
        public DeliveryReturnReportingCommonCriteria()
        {
            myVersion = 3;
        }
        
        public override void InitCurrentVersion()
        {
            myCurrentVersion = 3;
        }
        
        /// <summary>
        /// Builds a new SearchCriteria on each call with the eight header filters in this order and
        /// MatchAll set true. The method is not virtual and the detail subclass does not replace
        /// it, so that subclass's item-level filters are never added here.
        /// </summary>
        public SearchCriteria GetSearchCriteria()
        {
            SearchCriteria Criteria = new SearchCriteria();
            Criteria.AddFilter(myDateFilter);
            Criteria.AddFilter(myAgentFilter);
            Criteria.AddFilter(myCurrencyFilter);
            Criteria.AddFilter(myDebtorFilter);
            Criteria.AddFilter(myDocumentNoFilter);
            Criteria.AddFilter(myAreaFilter);
            Criteria.AddFilter(myDebtorTypeFilter);
            Criteria.AddFilter(mySalesLocationFilter);
            Criteria.MatchAll = true;

            return Criteria;
        }
        public Filter DateFilter
        {
            get { return myDateFilter; }
        }
        public Filter DocumentFilter
        {
            get { return myDocumentNoFilter; }
        }
        public Filter DebtorFilter
        {
            get { return myDebtorFilter; }
        }
        public Filter AgentFilter
        {
            get { return myAgentFilter; }
        }
        public Filter CurrencyFilter
        {
            get { return myCurrencyFilter; }
        }
        public Filter AreaFilter
        {
            get { return myAreaFilter; }
        }
        public Filter DebtorTypeFilter
        {
            get { return myDebtorTypeFilter; }
        }
        public Filter SalesLocationFilter
        {
            get { return mySalesLocationFilter; }
        }

        /// <summary>
        /// GetFilterOptionsText adds the text for this option on every call, whatever its value.
        /// </summary>
        public CancelledDocumentOption IsPrintCancelled
        {
            get { return myIsPrintCancelled; }
            set { myIsPrintCancelled = value; }
        }

        public DeliveryReturnListingReportTypeOption ReportTypeOption
        {
            get { return myReportTypeOption; }
            set { myReportTypeOption = value; }
        }
        /// <summary>
        /// Builds the filter summary lines: base entries, then the cancelled option, then each
        /// filter whose readable text is non-empty. For example, with only a debtor filter set, the
        /// list holds the base entries, the cancelled text and the debtor text, in that order.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList Result = base.GetFilterOptionsText();
            Result.Add(GetCancelledDocumentOptionText(myIsPrintCancelled));

            // Only the date text is wrapped in the ReportDate string; the other filters add their
            // text unchanged.
            string FilterText = myDateFilter.BuildReadableText(false);
            if (FilterText.Length > 0)
                Result.Add(Localizer.GetString(CommonString.ReportDate, FilterText));

            FilterText = myDocumentNoFilter.BuildReadableText(false);
            if (FilterText.Length > 0)
                Result.Add(FilterText);

            FilterText = myDebtorFilter.BuildReadableText(false);
            if (FilterText.Length > 0)
                Result.Add(FilterText);

            FilterText = myDebtorTypeFilter.BuildReadableText(false);
            if (FilterText.Length > 0)
                Result.Add(FilterText);

            FilterText = myAgentFilter.BuildReadableText(false);
            if (FilterText.Length > 0)
                Result.Add(FilterText);

            FilterText = myCurrencyFilter.BuildReadableText(false);
            if (FilterText.Length > 0)
                Result.Add(FilterText);

            FilterText = myAreaFilter.BuildReadableText(false);
            if (FilterText.Length > 0)
                Result.Add(FilterText);

            FilterText = mySalesLocationFilter.BuildReadableText(false);
            if (FilterText.Length > 0)
                Result.Add(FilterText);

            if (Result.Count == 0)
                Result.Add(Localizer.GetString(ReportCriteriaStringId.NoFilter));
            return Result;

        }
    }
   
    
    /// <summary>
    /// Criteria for the document listing report, adding sort and group choices to the common
    /// filters.
    /// </summary>
    [Serializable]
    public class DeliveryReturnReportingCriteria : DeliveryReturnReportingCommonCriteria
    {
        /// <summary>
        /// Sort defaults to date; GroupBy has no initializer, so it starts at its enum's default
        /// value.
        /// </summary>
        protected ListingSortByOption mySortBy = ListingSortByOption.Date;
        protected ListingGroupByOption myGroupBy;
        public ListingGroupByOption GroupBy
        {
            get { return myGroupBy; }
            set { myGroupBy = value; }
        }

        public ListingSortByOption SortBy
        {
            get { return mySortBy; }
            set { mySortBy = value; }
        }
        /// <summary>
        /// Appends the localized sort choice and then the group choice after the base report option
        /// lines.
        /// </summary>
        protected override ArrayList GetReportOptionsText()
        {

            ArrayList Result = base.GetReportOptionsText();
            Result.Add(GetSortByText(
                Localizer.GetString(mySortBy)));
            Result.Add(GetGroupByText(
                Localizer.GetString(myGroupBy)));
            return Result;
        }

    }

    /// <summary>
    /// Criteria for the detail listing report: the common header filters plus item-line filters,
    /// its own sort and group enums, and the item package flags.
    /// </summary>
    [Serializable]
    public class DeliveryReturnDetailReportingCriteria : DeliveryReturnReportingCommonCriteria
    {
        /// <summary>
        /// These filters use the "DRDTL" and "I" prefixes. They are exposed through properties and
        /// in the filter summary, but the inherited GetSearchCriteria does not add them.
        /// </summary>
        protected Filter myItemCode = new Filter("DRDTL", "ItemCode", Localizer.GetString(CommonString.ItemCode), FilterControlType.Item);
        protected Filter myDeliveryDateFilter = new Filter("DRDTL", "DeliveryDate", Localizer.GetString(CommonString.DeliveryDate), FilterControlType.Date);
        protected Filter myItemGroup = new Filter("I", "ItemGroup", Localizer.GetString(CommonString.ItemGroup), FilterControlType.ItemGroup);
        protected Filter myItemType = new Filter("I", "ItemType", Localizer.GetString(CommonString.ItemType), FilterControlType.ItemType);
        protected Filter myLocation = new Filter("DRDTL", "Location", Localizer.GetString(CommonString.Location), FilterControlType.Location);
        protected Filter myProjNo = new Filter("DRDTL", "ProjNo", Localizer.GetString(CommonString.ProjectNo), FilterControlType.Project);
        protected Filter myDeptNo = new Filter("DRDTL", "DeptNo", Localizer.GetString(CommonString.DepartmentNo), FilterControlType.Department);
        protected DetailListingSortByOption mySortBy = DetailListingSortByOption.Date;
        protected DetailListingGroupByOption myGroupBy;
        /// <summary>
        /// AdvancedOptions is stored and exposed, but it adds nothing to either summary list in
        /// this class.
        /// </summary>
        private bool myAdvancedOptions = false;
        private bool myItemPackageDetailEnable = false;
        private bool myExcItemPackageMaster = false;
        public Filter ItemCodeFilter
        {
            get { return myItemCode; }
        }

        public Filter DeliveryDateFilter
        {
            get { return myDeliveryDateFilter; }
        }

        public Filter ItemGroupFilter
        {
            get { return myItemGroup; }
        }

        public Filter ItemTypeFilter
        {
            get { return myItemType; }
        }

        public Filter LocationFilter
        {
            get { return myLocation; }
        }

        public Filter ProjecNoFilter
        {
            get { return myProjNo; }
        }

        public Filter DeptNoFilter
        {
            get { return myDeptNo; }
        }

        public bool AdvancedOptions
        {
            get { return this.myAdvancedOptions; }
            set { this.myAdvancedOptions = value; }
        }

        public DetailListingGroupByOption GroupBy
        {
            get { return myGroupBy; }
            set { myGroupBy = value; }
        }

        public DetailListingSortByOption SortBy
        {
            get { return mySortBy; }
            set { mySortBy = value; }
        }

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
        /// <summary>
        /// Runs the common summary first, then adds each non-empty item filter text. Delivery date
        /// is added last even though it is declared second, so reordering these blocks changes the
        /// printed order.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {

            ArrayList Result = base.GetFilterOptionsText();


            string FilterText = myItemCode.BuildReadableText(false);
            if (FilterText.Length > 0)
                Result.Add(FilterText);

            FilterText = myItemGroup.BuildReadableText(false);
            if (FilterText.Length > 0)
                Result.Add(FilterText);

            FilterText = myItemType.BuildReadableText(false);
            if (FilterText.Length > 0)
                Result.Add(FilterText);

            FilterText = myLocation.BuildReadableText(false);
            if (FilterText.Length > 0)
                Result.Add(FilterText);

            FilterText = myProjNo.BuildReadableText(false);
            if (FilterText.Length > 0)
                Result.Add(FilterText);

            FilterText = myDeptNo.BuildReadableText(false);
            if (FilterText.Length > 0)
                Result.Add(FilterText);

            FilterText = myDeliveryDateFilter.BuildReadableText(false);
            if (FilterText.Length > 0)
                Result.Add(FilterText);

            // Each package flag adds one fixed localized line when true and nothing when false.
            if (myItemPackageDetailEnable)
                Result.Add(Localizer.GetString(CommonString.ItemPackageDetailEnable));

            if (myExcItemPackageMaster)
                Result.Add(Localizer.GetString(CommonString.ExcItemPackageMaster));

            return Result;
        }

        /// <summary>
        /// Works like the listing version, but localizes the detail sort and group enums.
        /// </summary>
        protected override ArrayList GetReportOptionsText()
        {

            ArrayList Result = base.GetReportOptionsText();
            Result.Add(GetSortByText(
                Localizer.GetString(mySortBy)));
            Result.Add(GetGroupByText(
                Localizer.GetString(myGroupBy)));
            return Result;
        }
    }
}
