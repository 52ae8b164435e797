/*
 * Holds the user's choices for delivery order reports as serializable criteria objects. A common
 * base carries the header-level filters, the cancelled-document and report-type options and the
 * filter mode. A listing subclass adds sort and group choices, and a detail subclass adds
 * item-level filters and package flags. A separate outstanding criteria class repeats the header
 * and item filters beside a from/to date pair and a print option. GetSearchCriteria gathers the
 * header filters for querying. The overridden GetFilterOptionsText and GetReportOptionsText turn
 * the current settings into localized lines that describe the report's options.
 */
using System;
using System.Text;
using System.Collections;
using CYDETOR.TelroNex.Report;
using CYDETOR.Data;
using DevExpress.XtraEditors;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.Invoicing.Sales.DeliveryOrder
{
    /// <summary>
    /// Base criteria shared by the listing and detail criteria; each Filter field is created once
    /// per instance and exposed through a get-only property.
    /// </summary>
    [Serializable]
    public class DeliveryOrderReportingCommonCriteria : ReportCriteria
    {
        #region Fields
        /// <summary>
        /// Each Filter pairs a table alias with a column name, a localized caption and the kind of
        /// picker control to show; area and debtor type use alias D while the rest use DO, so any
        /// query these filters feed must use the same aliases.
        /// </summary>
        protected Filter myAgentFilter = new Filter("DO", "SalesAgent", Localizer.GetString(CommonString.SalesAgent), FilterControlType.SalesAgent);
        protected Filter myDateFilter = new Filter("DO", "DocDate", Localizer.GetString(CommonString.DocDate), FilterControlType.Date);
        protected Filter myDocumentNoFilter = new Filter("DO", "DocNo", Localizer.GetString(CommonString.DocNo), FilterControlType.DeliveryOrder);
        protected Filter myDebtorFilter = new Filter("DO", "DebtorCode", Localizer.GetString(CommonString.DebtorCode), FilterControlType.Debtor);
        protected Filter myCurrencyFilter = new Filter("DO", "CurrencyCode", Localizer.GetString(CommonString.CurrencyCode), FilterControlType.Currency);
        protected Filter myAreaFilter = new Filter("D", "AreaCode", Localizer.GetString(CommonString.AreaCode), FilterControlType.Area);
        protected Filter myDebtorTypeFilter = new Filter("D", "DebtorType", Localizer.GetString(CommonString.DebtorType), FilterControlType.DebtorType);
        protected Filter mySalesLocationFilter = new Filter("DO", "SalesLocation", Localizer.GetString(CommonString.SalesLocation), FilterControlType.Location);

        /// <summary>
        /// These two have no initializer, so they start at the first member of their enum types.
        /// </summary>
        protected OutStandingPrintingOption myOutStandingPrintingOption;
        protected UOMOption myUOMOption;

        /// <summary>
        /// By default only uncancelled documents are covered and the plain delivery order listing
        /// is chosen.
        /// </summary>
        protected CancelledDocumentOption myIsPrintCancelled = CancelledDocumentOption.UnCancelled;
        protected DeliveryOrderListingReportTypeOption myReportTypeOption = DeliveryOrderListingReportTypeOption.PrintDeliveryOrderListing;

        protected FilterMode myFilterMode = FilterMode.SortedByDebtor;
        
        #endregion Fields

        /// <summary>
        /// The constructor and InitCurrentVersion both set version 4, so a new instance starts out
        /// matching the current version.
        /// </summary>
        public DeliveryOrderReportingCommonCriteria()
        {
            myVersion = 4;
        }

        public override void InitCurrentVersion()
        {
            myCurrentVersion = 4;
        }

        /// <summary>
        /// Returns a new SearchCriteria on every call, holding the eight header-level filters of
        /// this class. Item-level filters declared in subclasses are not added here, and MatchAll
        /// is set on the whole set.
        /// </summary>
        public SearchCriteria GetSearchCriteria()
        {
            SearchCriteria searchCriteria = new SearchCriteria();
            searchCriteria.AddFilter(myDateFilter);
            searchCriteria.AddFilter(myAgentFilter);
            searchCriteria.AddFilter(myCurrencyFilter);
            searchCriteria.AddFilter(myDebtorFilter);
            searchCriteria.AddFilter(myDocumentNoFilter);
            searchCriteria.AddFilter(myAreaFilter);
            searchCriteria.AddFilter(myDebtorTypeFilter);
            searchCriteria.AddFilter(mySalesLocationFilter);
            searchCriteria.MatchAll = true;
            return searchCriteria;
        }

        #region Fields & Properties

        /// <summary>
        /// Starts as SortedByDebtor unless a caller changes it.
        /// </summary>
        public FilterMode FilterMode
        {
            get
            {
                return myFilterMode;
            }
            set
            {
                myFilterMode = value;
            }
        }

        /// <summary>
        /// The filter properties have no setter, so callers change what a filter selects through
        /// the returned object rather than by swapping in a new Filter.
        /// </summary>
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
            get
            {
                return myAgentFilter;
            }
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

        public Filter SalesLocationFilter
        {
            get
            {
                return mySalesLocationFilter;
            }
        }

        /// <summary>
        /// Despite the Is prefix, this holds a CancelledDocumentOption value rather than a bool.
        /// </summary>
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
        public DeliveryOrderListingReportTypeOption ReportTypeOption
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

        public OutStandingPrintingOption OutStandingPrintingOption
        {
            get
            {
                return myOutStandingPrintingOption;
            }
            set
            {
                myOutStandingPrintingOption = value;
            }
        }

        public UOMOption UOMOption
        {
            get
            {
                return myUOMOption;
            }
            set
            {
                myUOMOption = value;
            }
        }

        #endregion

        /// <summary>
        /// Builds on the base list and always adds the cancelled-document text first. After it come
        /// the readable texts of the date, document number, debtor, debtor type, agent, currency,
        /// area and sales location filters, in that order. A filter is skipped when its text is
        /// empty.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList filterOptions = base.GetFilterOptionsText();
            
            filterOptions.Add(GetCancelledDocumentOptionText(myIsPrintCancelled));

            // An empty string from BuildReadableText means the filter has nothing to report, so it
            // adds no line.
            string fieldText = myDateFilter.BuildReadableText(false);
            if (fieldText.Length > 0)
            {
                // Unlike the other filters, the date text is placed inside the localized
                // ReportDate phrase instead of being added as it is.
                filterOptions.Add(Localizer.GetString(CommonString.ReportDate, fieldText));
            }

            fieldText = myDocumentNoFilter.BuildReadableText(false);
            if (fieldText.Length > 0)
            {
                filterOptions.Add(fieldText);
            }

            fieldText = myDebtorFilter.BuildReadableText(false);
            if (fieldText.Length > 0)
            {
                filterOptions.Add(fieldText);
            }

            fieldText = myDebtorTypeFilter.BuildReadableText(false);
            if (fieldText.Length > 0)
            {
                filterOptions.Add(fieldText);
            }

            fieldText = myAgentFilter.BuildReadableText(false);
            if (fieldText.Length > 0)
            {
                filterOptions.Add(fieldText);
            }

            fieldText = myCurrencyFilter.BuildReadableText(false);
            if (fieldText.Length > 0)
            {
                filterOptions.Add(fieldText);
            }

            fieldText = myAreaFilter.BuildReadableText(false);
            if (fieldText.Length > 0)
            {
                filterOptions.Add(fieldText);
            }

            fieldText = mySalesLocationFilter.BuildReadableText(false);
            if (fieldText.Length > 0)
            {
                filterOptions.Add(fieldText);
            }

            if (filterOptions.Count == 0)
            {
                filterOptions.Add(Localizer.GetString(ReportCriteriaStringId.NoFilter));
            }

            return filterOptions;
        }
    }

    /// <summary>
    /// Listing criteria adding sort and group choices; sort starts at Date and group at the first
    /// member of ListingGroupByOption.
    /// </summary>
    [Serializable]
    public class DeliveryOrderReportingCriteria : DeliveryOrderReportingCommonCriteria
    {
        #region Fields
        protected ListingGroupByOption myGroupBy;
        protected ListingSortByOption mySortBy = ListingSortByOption.Date;
        #endregion Fields

        public ListingGroupByOption GroupBy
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

        public ListingSortByOption SortBy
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
        /// Appends two lines after whatever the base supplies: the localized sort option, then the
        /// localized group option, each wrapped by GetSortByText or GetGroupByText.
        /// </summary>
        protected override ArrayList GetReportOptionsText()
        {
            ArrayList reportOptions = base.GetReportOptionsText();

            string sortBy = Localizer.GetString(mySortBy);
            reportOptions.Add(GetSortByText(sortBy));

            string groupBy = Localizer.GetString(myGroupBy);
            reportOptions.Add(GetGroupByText(groupBy));

            return reportOptions;
        }
    }

    /// <summary>
    /// Detail criteria that keep all header filters from the base and add filters on detail-line
    /// columns (alias DODTL) and item columns (alias I), plus two package flags.
    /// </summary>
    [Serializable]
    public class DeliveryOrderDetailReportingCriteria : DeliveryOrderReportingCommonCriteria
    {
        #region Fields
        protected DetailListingGroupByOption myGroupBy;
        protected DetailListingSortByOption mySortBy = DetailListingSortByOption.Date;
        /// <summary>
        /// Plain flags exposed through AdvancedOptions, IncludeItemPackageDetail and
        /// ExcludeItemPackageMaster; all start false.
        /// </summary>
        private bool myAdvancedOptions;
        private bool myItemPackageDetailEnable;
        private bool myExcItemPackageMaster;

        /// <summary>
        /// The DODTL filters cover item code, delivery date, location, project and department,
        /// while item group and item type use alias I.
        /// </summary>
        protected Filter myItemCode = new Filter("DODTL", "ItemCode", Localizer.GetString(CommonString.ItemCode), FilterControlType.Item);
        protected Filter myDeliveryDateFilter = new Filter("DODTL", "DeliveryDate", Localizer.GetString(CommonString.DeliveryDate), FilterControlType.Date);
        protected Filter myItemGroup = new Filter("I", "ItemGroup", Localizer.GetString(CommonString.ItemGroup), FilterControlType.ItemGroup);
        protected Filter myItemType = new Filter("I", "ItemType", Localizer.GetString(CommonString.ItemType), FilterControlType.ItemType);
        protected Filter myLocation = new Filter("DODTL", "Location", Localizer.GetString(CommonString.Location), FilterControlType.Location);
        protected Filter myProjNo = new Filter("DODTL", "ProjNo", Localizer.GetString(CommonString.ProjectNo), FilterControlType.Project);
        protected Filter myDeptNo = new Filter("DODTL", "DeptNo", Localizer.GetString(CommonString.DepartmentNo), FilterControlType.Department);
        #endregion Fields

        public Filter ItemCodeFilter
        {
            get
            {
                return myItemCode;
            }
        }

        public Filter DeliveryDateFilter
        {
            get
            {
                return myDeliveryDateFilter;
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
        /// Adds to the base list, which already holds the cancelled option and header filters. The
        /// seven item-level filter texts follow in declaration order, then the package flag
        /// phrases.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList filterOptions = base.GetFilterOptionsText();

            string fieldText = myItemCode.BuildReadableText(false);
            if (fieldText.Length > 0)
                filterOptions.Add(fieldText);

            fieldText = myDeliveryDateFilter.BuildReadableText(false);
            if (fieldText.Length > 0)
                filterOptions.Add(fieldText);

            fieldText = myItemGroup.BuildReadableText(false);
            if (fieldText.Length > 0)
                filterOptions.Add(fieldText);

            fieldText = myItemType.BuildReadableText(false);
            if (fieldText.Length > 0)
                filterOptions.Add(fieldText);

            fieldText = myLocation.BuildReadableText(false);
            if (fieldText.Length > 0)
                filterOptions.Add(fieldText);

            fieldText = myProjNo.BuildReadableText(false);
            if (fieldText.Length > 0)
                filterOptions.Add(fieldText);

            fieldText = myDeptNo.BuildReadableText(false);
            if (fieldText.Length > 0)
                filterOptions.Add(fieldText);

            // Each package flag adds a fixed localized phrase only when true; a false flag adds
            // nothing.
            if (myItemPackageDetailEnable)
                filterOptions.Add(Localizer.GetString(CommonString.ItemPackageDetailEnable));

            if (myExcItemPackageMaster)
                filterOptions.Add(Localizer.GetString(CommonString.ExcItemPackageMaster));

            return filterOptions;
        }

        /// <summary>
        /// Same pattern as the listing criteria but localizes the detail sort and group enums.
        /// </summary>
        protected override ArrayList GetReportOptionsText()
        {
            ArrayList reportOptions = base.GetReportOptionsText();

            string sortBy = Localizer.GetString(mySortBy);
            reportOptions.Add(GetSortByText(sortBy));

            string groupBy = Localizer.GetString(myGroupBy);
            reportOptions.Add(GetGroupByText(groupBy));

            return reportOptions;
        }

    }

    /// <summary>
    /// Outstanding criteria derive straight from SearchFilter.ReportCriteria, not from the common
    /// criteria. They therefore declare their own copies of the header filters. They have no date
    /// filter or cancelled option and use FromDate and ToDate instead.
    /// </summary>
    [Serializable]
    public class DeliveryOrderOutStandingReportingCriteria : SearchFilter.ReportCriteria
    {
        #region Fields
        /// <summary>
        /// Sort starts at Date, print option at Outstanding, group at the first enum member.
        /// </summary>
        protected DetailListingGroupByOption myGroupBy;
        protected DetailListingSortByOption mySortBy = DetailListingSortByOption.Date;
        private bool myAdvancedOptions;
        private bool myIncludePartialCompleted;
        private PrintOption myPrintOption = PrintOption.Outstanding;

        /// <summary>
        /// Both dates start at DateTime.MinValue until a caller assigns them.
        /// </summary>
        protected DateTime myFromDate = DateTime.MinValue;
        protected DateTime myToDate = DateTime.MinValue;

        protected Filter myAgentFilter = new Filter("DO", "SalesAgent", Localizer.GetString(CommonString.SalesAgent), FilterControlType.SalesAgent);
        protected Filter myDocumentNoFilter = new Filter("DO", "DocNo", Localizer.GetString(CommonString.DocNo), FilterControlType.DeliveryOrder);
        protected Filter myDebtorFilter = new Filter("DO", "DebtorCode", Localizer.GetString(CommonString.DebtorCode), FilterControlType.Debtor);
        protected Filter myCurrencyFilter = new Filter("DO", "CurrencyCode", Localizer.GetString(CommonString.CurrencyCode), FilterControlType.Currency);
        protected Filter myAreaFilter = new Filter("D", "AreaCode", Localizer.GetString(CommonString.AreaCode), FilterControlType.Area);
        protected Filter myDebtorTypeFilter = new Filter("D", "DebtorType", Localizer.GetString(CommonString.DebtorType), FilterControlType.DebtorType);
        protected Filter mySalesLocationFilter = new Filter("DO", "SalesLocation", Localizer.GetString(CommonString.SalesLocation), FilterControlType.Location);
        protected Filter myItemCode = new Filter("DODTL", "ItemCode", Localizer.GetString(CommonString.ItemCode), FilterControlType.Item);
        protected Filter myDeliveryDateFilter = new Filter("DODTL", "DeliveryDate", Localizer.GetString(CommonString.DeliveryDate), FilterControlType.Date);
        protected Filter myItemGroup = new Filter("I", "ItemGroup", Localizer.GetString(CommonString.ItemGroup), FilterControlType.ItemGroup);
        protected Filter myItemType = new Filter("I", "ItemType", Localizer.GetString(CommonString.ItemType), FilterControlType.ItemType);
        protected Filter myLocation = new Filter("DODTL", "Location", Localizer.GetString(CommonString.Location), FilterControlType.Location);
        protected Filter myProjNo = new Filter("DODTL", "ProjNo", Localizer.GetString(CommonString.ProjectNo), FilterControlType.Project);
        protected Filter myDeptNo = new Filter("DODTL", "DeptNo", Localizer.GetString(CommonString.DepartmentNo), FilterControlType.Department);

        /// <summary>
        /// Starts as SortedByDebtor, as in the common criteria.
        /// </summary>
        protected FilterMode myFilterMode = FilterMode.SortedByDebtor;

        /// <summary>
        /// The two choices for the print option; Outstanding is the default.
        /// </summary>
        public enum PrintOption
        {
            Outstanding,
            Compeleted
        }
        #endregion Fields

        /// <summary>
        /// Version 5 is set both here and in InitCurrentVersion.
        /// </summary>
        public DeliveryOrderOutStandingReportingCriteria()
        {
            myVersion = 5;
        }

        public override void InitCurrentVersion()
        {
            myCurrentVersion = 5;
        }

        /// <summary>
        /// Before the base version check, any enum field holding a number that is not a defined
        /// member is reset to its default. Sort falls back to Date, group to None and print option
        /// to Outstanding. For example, a stored sort value of 99 with no such member becomes Date.
        /// </summary>
        protected override bool IsVersionMatch()
        {
            if (!Enum.IsDefined(mySortBy.GetType(), mySortBy))
                mySortBy = DetailListingSortByOption.Date;

            if (!Enum.IsDefined(myGroupBy.GetType(), myGroupBy))
                myGroupBy = DetailListingGroupByOption.None;

            if (!Enum.IsDefined(myPrintOption.GetType(), myPrintOption))
                myPrintOption = PrintOption.Outstanding;

            return base.IsVersionMatch();
        }

        #region Fields & Properties
        public FilterMode FilterMode
        {
            get
            {
                return myFilterMode;
            }
            set
            {
                myFilterMode = value;
            }
        }

        /// <summary>
        /// Setting a date keeps only its day part, so a value at 15:30 is stored as midnight of the
        /// same day; ToDate does the same.
        /// </summary>
        public DateTime FromDate
        {
            get
            {
                return myFromDate;
            }
            set
            {
                myFromDate = value.Date;
            }
        }

        public DateTime ToDate
        {
            get
            {
                return myToDate;
            }
            set
            {
                myToDate = value.Date;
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
            get
            {
                return myAgentFilter;
            }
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

        public Filter SalesLocationFilter
        {
            get
            {
                return mySalesLocationFilter;
            }
        }

        public Filter ItemCodeFilter
        {
            get
            {
                return myItemCode;
            }
        }

        public Filter DeliveryDateFilter
        {
            get
            {
                return myDeliveryDateFilter;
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
        #endregion

        /// <summary>
        /// Plain flag with no logic here; it starts false.
        /// </summary>
        public bool IncludePartialCompleted
        {
            get
            {
                return myIncludePartialCompleted;
            }
            set
            {
                myIncludePartialCompleted = value;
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

        public PrintOption OutStandingDeliveryOrderPrintOption
        {
            get
            {
                return myPrintOption;
            }
            set
            {
                myPrintOption = value;
            }
        }

        /// <summary>
        /// The from and to dates are always added as long date strings, even when never set, in
        /// which case DateTime.MinValue is printed. After them come the header filter texts and
        /// then the item-level ones, each only when non-empty.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList filterOptions = base.GetFilterOptionsText();

            // ToLongDateString formats with the current culture, so the printed date follows the
            // user's regional settings.
            filterOptions.Add(Localizer.GetString(CommonString.FromDate, myFromDate.ToLongDateString()));
            filterOptions.Add(Localizer.GetString(CommonString.ToDate, myToDate.ToLongDateString()));

            string fieldText = myDocumentNoFilter.BuildReadableText(false);
            if (fieldText.Length > 0)
            {
                filterOptions.Add(fieldText);
            }

            fieldText = myDebtorFilter.BuildReadableText(false);
            if (fieldText.Length > 0)
            {
                filterOptions.Add(fieldText);
            }

            fieldText = myDebtorTypeFilter.BuildReadableText(false);
            if (fieldText.Length > 0)
                filterOptions.Add(fieldText);

            fieldText = myAgentFilter.BuildReadableText(false);
            if (fieldText.Length > 0)
                filterOptions.Add(fieldText);

            fieldText = myCurrencyFilter.BuildReadableText(false);
            if (fieldText.Length > 0)
                filterOptions.Add(fieldText);

            fieldText = myAreaFilter.BuildReadableText(false);
            if (fieldText.Length > 0)
                filterOptions.Add(fieldText);

            fieldText = mySalesLocationFilter.BuildReadableText(false);
            if (fieldText.Length > 0)
                filterOptions.Add(fieldText);

            fieldText = myItemCode.BuildReadableText(false);
            if (fieldText.Length > 0)
                filterOptions.Add(fieldText);

            fieldText = myDeliveryDateFilter.BuildReadableText(false);
            if (fieldText.Length > 0)
                filterOptions.Add(fieldText);

            fieldText = myItemGroup.BuildReadableText(false);
            if (fieldText.Length > 0)
                filterOptions.Add(fieldText);

            fieldText = myItemType.BuildReadableText(false);
            if (fieldText.Length > 0)
                filterOptions.Add(fieldText);

            fieldText = myLocation.BuildReadableText(false);
            if (fieldText.Length > 0)
                filterOptions.Add(fieldText);

            fieldText = myProjNo.BuildReadableText(false);
            if (fieldText.Length > 0)
                filterOptions.Add(fieldText);

            fieldText = myDeptNo.BuildReadableText(false);
            if (fieldText.Length > 0)
                filterOptions.Add(fieldText);

            if (filterOptions.Count == 0)
            {
                filterOptions.Add(Localizer.GetString(ReportCriteriaStringId.NoFilter));
            }

            return filterOptions;
        }


        /// <summary>
        /// Adds the localized sort and group lines after the base report options, as the other
        /// criteria classes do.
        /// </summary>
        protected override ArrayList GetReportOptionsText()
        {
            ArrayList reportOptions = base.GetReportOptionsText();

            string sortBy = Localizer.GetString(mySortBy);
            reportOptions.Add(GetSortByText(sortBy));

            string groupBy = Localizer.GetString(myGroupBy);
            reportOptions.Add(GetGroupByText(groupBy));

            return reportOptions;
        }
    }
}
