/*
 * Defines the serializable criteria objects for goods-received-note reports, plus the handlers
 * that supply report-designer data sources. A common criteria class holds eight document-level
 * Filter objects and print options. It builds a SearchCriteria from those filters and turns the
 * ones that are set into localized readable lines. The listing and detail subclasses add group-by
 * and sort-by choices, and the detail one also adds item-level filters and item-package flags. The
 * outstanding criteria class derives straight from ReportCriteria, with its own copy of all these
 * filters plus a from/to date pair. Each report type handler creates a report or command object
 * from a DBSetting and returns its designer data source.
 */
using System;
using System.Text;
using System.Collections;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using System.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote
{
    /// <summary>
    /// Holds the document-level filters and print options shared by the listing and detail
    /// criteria. Both subclasses inherit GetSearchCriteria and the filter text built here. The
    /// class is marked [Serializable], so every field, including the Filter objects, belongs to its
    /// serialized state.
    /// </summary>
    [Serializable]
    public class GoodsReceivedNoteReportingCommonCriteria : ReportCriteria
    {
        #region Filter Definition
        /// <summary>
        /// Each Filter gets a prefix string, a field name, a caption and a FilterControlType.
        /// Captions come from Localizer while the field initializers run, so they use the language
        /// that is active when the criteria object is constructed.
        /// </summary>
        protected Filter myDateFilter = new Filter("GR", "DocDate", Localizer.GetString(FilterString.DocumentDate), FilterControlType.Date);
        protected Filter myDocumentNoFilter = new Filter("GR", "DocNo", Localizer.GetString(FilterString.DocumentNo), FilterControlType.GoodsReceive);
        protected Filter myCreditorFilter = new Filter("GR", "CreditorCode", Localizer.GetString(FilterString.CreditorCode), FilterControlType.Creditor);
        protected Filter myCreditorTypeFilter = new Filter("D", "CreditorType", Localizer.GetString(FilterString.CreditorType), FilterControlType.CreditorType);
        protected Filter myAgentFilter = new Filter("GR", "PurchaseAgent", Localizer.GetString(FilterString.PurchaseAgent), FilterControlType.PurchaseAgent);
        protected Filter myCurrencyFilter = new Filter("GR", "CurrencyCode", Localizer.GetString(FilterString.CurrencyCode), FilterControlType.Currency);
        protected Filter myAreaFilter = new Filter("D", "AreaCode", Localizer.GetString(FilterString.AreaCode), FilterControlType.Area);
        protected Filter myPurchaseLocationFilter = new Filter("GR", "PurchaseLocation", Localizer.GetString(FilterString.PurchaseLocation), FilterControlType.Location);
        /// <summary>
        /// Defaults to Cancelled. GetFilterOptionsText always passes this value to the base helper
        /// and adds the result, whatever filters are set.
        /// </summary>
        protected CancelledDocumentOption myIsPrintCancelled = CancelledDocumentOption.Cancelled;

        /// <summary>
        /// Has no initializer, so it starts at the enum's zero value. This class only stores it,
        /// and no text method here reads it.
        /// </summary>
        private OutStandingPrintingOption myOutStandingPrintingOption;
        #endregion

        /// <summary>
        /// Starts as the listing report type. Like the output option, it is only stored and is not
        /// part of the search criteria or the readable text.
        /// </summary>
        private GoodsReceivedNoteReportTypeOption myReportTypeOption = GoodsReceivedNoteReportTypeOption.PrintGoodsReceivedNoteListing;

        /// <summary>
        /// FilterMode defaults to AdvanceMode (0). This class only stores it and leaves its meaning to the code
        /// that runs the report.
        /// </summary>
        protected FilterMode myFilterMode = FilterMode.AdvanceMode;

        /// <summary>
        /// Sets myVersion to 3, the same value InitCurrentVersion gives myCurrentVersion. Both
        /// fields are inherited from ReportCriteria.
        /// </summary>
        public GoodsReceivedNoteReportingCommonCriteria()
        {
            myVersion = 3;

        }

        /// <summary>
        /// Override of the base hook. It only assigns the version number and leaves every filter
        /// and option untouched.
        /// </summary>
        public override void InitCurrentVersion()
        {
            myCurrentVersion = 3;
        }

        /// <summary>
        /// Builds a new SearchCriteria on each call and adds the eight document-level filters, in
        /// an order that differs from their declaration. The cancelled option, report type and
        /// output option are left out. The detail subclass inherits this method unchanged, so its
        /// seven item-level filters are never added here.
        /// </summary>
        public SearchCriteria GetSearchCriteria()
        {
            SearchCriteria criteria = new SearchCriteria();
            criteria.AddFilter(myDateFilter);
            criteria.AddFilter(myAgentFilter);
            criteria.AddFilter(myCurrencyFilter);
            criteria.AddFilter(myCreditorFilter);
            criteria.AddFilter(myDocumentNoFilter);
            criteria.AddFilter(myAreaFilter);
            criteria.AddFilter(myCreditorTypeFilter);
            criteria.AddFilter(myPurchaseLocationFilter);

            // MatchAll is set to true for every criteria object returned, and nothing in this
            // class sets it otherwise.
            criteria.MatchAll = true;

            return criteria;
        }



        #region Filter  Properties
        /// <summary>
        /// The filter properties are get-only, so the Filter instance created at construction
        /// cannot be replaced from outside. The object returned here is the same one
        /// GetSearchCriteria and GetFilterOptionsText read.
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

        public Filter CreditorFilter
        {
            get
            {
                return myCreditorFilter;
            }
        }

        public Filter CreditorTypeFilter
        {
            get
            {
                return myCreditorTypeFilter;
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

        public Filter PurchaseLocationFilter
        {
            get
            {
                return myPurchaseLocationFilter;
            }
        }  

        /// <summary>
        /// Read-write access to myIsPrintCancelled. Whatever value is set here is what the base
        /// helper turns into text in GetFilterOptionsText.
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
        #endregion

        public GoodsReceivedNoteReportTypeOption ReportTypeOption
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

        /// <summary>
        /// Returns and stores myFilterMode as is. Neither text method in this class reads it.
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
        /// Builds the readable filter summary. It starts from the base list, always appends the
        /// cancelled-document line, then adds one line per filter whose BuildReadableText(false) is
        /// non-empty, in a fixed order. Example: with only a creditor and a currency filter set,
        /// the base entries come first, then the cancelled line, the creditor line and the currency
        /// line.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList readableText = base.GetFilterOptionsText();

            // Added without any condition, so this entry always follows the base entries.
            readableText.Add(base.GetCancelledDocumentOptionText(myIsPrintCancelled));

            // Only the date filter is wrapped in the localized ReportDate string, with its text as
            // the argument. The other filters' text is added exactly as returned.
            String filterText = myDateFilter.BuildReadableText(false);
            if (filterText.Length > 0)
            {
                readableText.Add(Localizer.GetString(FilterString.ReportDate, filterText));
            }

            filterText = myDocumentNoFilter.BuildReadableText(false);
            if (filterText.Length > 0)
            {
                readableText.Add(filterText);
            }

            filterText = myCreditorFilter.BuildReadableText(false);
            if (filterText.Length > 0)
            {
                readableText.Add(filterText);
            }

            filterText = myCreditorTypeFilter.BuildReadableText(false);
            if (filterText.Length > 0)
            {
                readableText.Add(filterText);
            }

            filterText = myAgentFilter.BuildReadableText(false);
            if (filterText.Length > 0)
            {
                readableText.Add(filterText);
            }

            filterText = myCurrencyFilter.BuildReadableText(false);
            if (filterText.Length > 0)
            {
                readableText.Add(filterText);
            }
          
            filterText = myAreaFilter.BuildReadableText(false);
            if (filterText.Length > 0)
            {
                readableText.Add(filterText);
            }

            filterText = myPurchaseLocationFilter.BuildReadableText(false);
            if (filterText.Length > 0)
            {
                readableText.Add(filterText);
            }

            if (readableText.Count == 0)
            {
                readableText.Add(Localizer.GetString(ReportCriteriaStringId.NoFilter));
            }

            return readableText;
        }
    }

    /// <summary>
    /// Listing criteria: adds group-by and sort-by choices on top of the common filters. It
    /// inherits the common filter text and search criteria unchanged.
    /// </summary>
    [Serializable]
    public class GoodsReceivedNoteReportingCriteria : GoodsReceivedNoteReportingCommonCriteria
    {
        #region Report Options
        /// <summary>
        /// Has no initializer, so group-by starts at the enum's zero value, while sort-by starts at
        /// Date.
        /// </summary>
        protected ListingGroupByOption myGroupBy;
        #endregion
        protected ListingSortByOption mySortBy = ListingSortByOption.Date;

        #region Public Properties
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


        #endregion

        /// <summary>
        /// Appends exactly two lines after the base report options: group-by, then sort-by. Each
        /// enum value is localized through Localizer.GetString and wrapped by a base helper. Both
        /// lines are added even when the values are still their defaults.
        /// </summary>
        protected override ArrayList GetReportOptionsText()
        {
            ArrayList readableText = base.GetReportOptionsText();

            readableText.Add(base.GetGroupByText(Localizer.GetString(myGroupBy)));
            readableText.Add(base.GetSortByText(Localizer.GetString(mySortBy)));

            return readableText;
        }
    }
    /// <summary>
    /// Detail criteria: keeps the common document-level filters and adds seven item-level filters,
    /// an advanced-option flag, two item-package flags and its own group-by and sort-by. Its
    /// GroupBy and SortBy use the DetailListing option types, which are separate from the listing
    /// subclass's types.
    /// </summary>
    [Serializable]
    public class GoodsReceivedNoteDetailReportingCriteria : GoodsReceivedNoteReportingCommonCriteria
    {
        #region Report Options
        /// <summary>
        /// These are separate enum types from ListingGroupByOption and ListingSortByOption, so a
        /// detail criteria object cannot hold listing values. Sort-by starts at Date, and group-by
        /// starts at its zero value.
        /// </summary>
        protected DetailListingGroupByOption myGroupBy;
        protected DetailListingSortByOption mySortBy = DetailListingSortByOption.Date;
        #endregion

        /// <summary>
        /// Only stored. Neither text method here reads it, so it never appears in the report
        /// summary.
        /// </summary>
        private bool myAdvancedOptions;

        #region Filter Definition
        /// <summary>
        /// The item-level filters use the "GRDTL" and "I" prefixes. They appear in
        /// GetFilterOptionsText below, but not in the inherited GetSearchCriteria.
        /// </summary>
        protected Filter myItemCode = new Filter("GRDTL", "ItemCode", Localizer.GetString(FilterString.ItemCode), FilterControlType.Item);
        protected Filter myDeliveryDateFilter = new Filter("GRDTL", "DeliveryDate", Localizer.GetString(FilterString.DeliveryDate), FilterControlType.Date);
        protected Filter myItemGroup = new Filter("I", "ItemGroup", Localizer.GetString(FilterString.ItemGroup), FilterControlType.ItemGroup);
        protected Filter myItemType = new Filter("I", "ItemType", Localizer.GetString(FilterString.ItemType), FilterControlType.ItemType);
        protected Filter myLocation = new Filter("GRDTL", "Location", Localizer.GetString(FilterString.Location), FilterControlType.Location);
        protected Filter myProjNo = new Filter("GRDTL", "ProjNo", Localizer.GetString(FilterString.ProjectNo), FilterControlType.Project);
        protected Filter myDeptNo = new Filter("GRDTL", "DeptNo", Localizer.GetString(FilterString.DepartmentNo), FilterControlType.Department);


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
            get { return myAdvancedOptions; }
            set { myAdvancedOptions = value; }
        }
        #endregion
        /// <summary>
        /// Both package flags default to false. Each one adds a single localized line to the filter
        /// text, and only when it is true.
        /// </summary>
        private bool myItemPackageDetailEnable;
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
        private bool myExcItemPackageMaster;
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
        /// Runs the common override first, so the document-level lines and the cancelled line come
        /// before the item-level ones. Each of the seven item filters then adds its text when
        /// non-empty, and the two package flags add fixed localized lines when set. Example: with
        /// the item group set and IncludeItemPackageDetail true, the output is the common lines,
        /// then the item-group line, then the package-detail line.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList readableText = base.GetFilterOptionsText();

            string filterText = myItemCode.BuildReadableText(false);
            if (filterText.Length > 0)
            {
                readableText.Add(filterText);
            }

            // The delivery date text is added as returned, with no ReportDate wrapper, unlike the
            // document date in the common class.
            filterText = myDeliveryDateFilter.BuildReadableText(false);
            if (filterText.Length > 0)
            {
                readableText.Add(filterText);
            }

            filterText = myItemGroup.BuildReadableText(false);
            if (filterText.Length > 0)
            {
                readableText.Add(filterText);
            }

            filterText = myItemType.BuildReadableText(false);
            if (filterText.Length > 0)
            {
                readableText.Add(filterText);
            }

            filterText = myLocation.BuildReadableText(false);
            if (filterText.Length > 0)
            {
                readableText.Add(filterText);
            }

            filterText = myProjNo.BuildReadableText(false);
            if (filterText.Length > 0)
            {
                readableText.Add(filterText);
            }

            filterText = myDeptNo.BuildReadableText(false);
            if (filterText.Length > 0)
            {
                readableText.Add(filterText);
            }
            // The package flags come last, after every filter line, and in this order: detail
            // first, then exclude master.
            if (myItemPackageDetailEnable)
            {
                readableText.Add(Localizer.GetString(FilterString.ItemPackageDetailEnable));
            }
            if (myExcItemPackageMaster)
            {
                readableText.Add(Localizer.GetString(FilterString.ExcItemPackageMaster));
            }


            return readableText;
        }

        /// <summary>
        /// Adds the same two group-by and sort-by lines as the listing class, but built from the
        /// detail enums.
        /// </summary>
        protected override ArrayList GetReportOptionsText()
        {
            ArrayList readableText = base.GetReportOptionsText();

            readableText.Add(base.GetGroupByText(Localizer.GetString(myGroupBy)));
            readableText.Add(base.GetSortByText(Localizer.GetString(mySortBy)));

            return readableText;
        }
    }

    /// <summary>
    /// Outstanding criteria: derives directly from ReportCriteria, not from the common class. It
    /// therefore declares the eight document filters and seven item filters as its own fields, and
    /// has neither IsPrintCancelled nor GetSearchCriteria. It adds a from/to date pair, a print
    /// option and a partial-completion flag.
    /// </summary>
    [Serializable]
    public class GoodsReceivedNoteOutStandingReportingCriteria : ReportCriteria
    {

        /// <summary>
        /// Nested enum, so outside code refers to it through the containing class. Outstanding is
        /// the first member (value 0) and is therefore the default of myPrintOption.
        /// </summary>
        public enum PrintOption
        {
            Outstanding,
            Compeleted
        }

        #region Filter Definition
        /// <summary>
        /// These use the same prefixes, field names and captions as the common class, but they are
        /// separate fields, so a change to one set does not reach the other.
        /// </summary>
        protected Filter myDateFilter = new Filter("GR", "DocDate", Localizer.GetString(FilterString.DocumentDate), FilterControlType.Date);
        protected Filter myDocumentNoFilter = new Filter("GR", "DocNo", Localizer.GetString(FilterString.DocumentNo), FilterControlType.GoodsReceive);
        protected Filter myCreditorFilter = new Filter("GR", "CreditorCode", Localizer.GetString(FilterString.CreditorCode), FilterControlType.Creditor);
        protected Filter myCreditorTypeFilter = new Filter("D", "CreditorType", Localizer.GetString(FilterString.CreditorType), FilterControlType.CreditorType);
        protected Filter myAgentFilter = new Filter("GR", "PurchaseAgent", Localizer.GetString(FilterString.PurchaseAgent), FilterControlType.PurchaseAgent);
        protected Filter myCurrencyFilter = new Filter("GR", "CurrencyCode", Localizer.GetString(FilterString.CurrencyCode), FilterControlType.Currency);
        protected Filter myAreaFilter = new Filter("D", "AreaCode", Localizer.GetString(FilterString.AreaCode), FilterControlType.Area);
        protected Filter myPurchaseLocationFilter = new Filter("GR", "PurchaseLocation", Localizer.GetString(FilterString.PurchaseLocation), FilterControlType.Location);

        protected Filter myItemCode = new Filter("GRDTL", "ItemCode", Localizer.GetString(FilterString.ItemCode), FilterControlType.Item);
        protected Filter myDeliveryDateFilter = new Filter("GRDTL", "DeliveryDate", Localizer.GetString(FilterString.DeliveryDate), FilterControlType.Date);
        protected Filter myItemGroup = new Filter("I", "ItemGroup", Localizer.GetString(FilterString.ItemGroup), FilterControlType.ItemGroup);
        protected Filter myItemType = new Filter("I", "ItemType", Localizer.GetString(FilterString.ItemType), FilterControlType.ItemType);
        protected Filter myLocation = new Filter("GRDTL", "Location", Localizer.GetString(FilterString.Location), FilterControlType.Location);
        protected Filter myProjNo = new Filter("GRDTL", "ProjNo", Localizer.GetString(FilterString.ProjectNo), FilterControlType.Project);
        protected Filter myDeptNo = new Filter("GRDTL", "DeptNo", Localizer.GetString(FilterString.DepartmentNo), FilterControlType.Department);

        #endregion


        #region Report Options
        protected DetailListingGroupByOption myGroupBy;
        protected DetailListingSortByOption mySortBy = DetailListingSortByOption.Date;

        #endregion

        protected FilterMode myFilterMode = FilterMode.AdvanceMode;

        /// <summary>
        /// Both dates start at DateTime.MinValue. GetFilterOptionsText prints them even when they
        /// were never set.
        /// </summary>
        protected DateTime myFromDate = DateTime.MinValue;
        protected DateTime myToDate = DateTime.MinValue;
        
        /// <summary>
        /// myAdvancedOptions, myIncludePartialCompleted and myPrintOption are only stored and
        /// exposed through properties. Neither text method includes them.
        /// </summary>
        private bool myAdvancedOptions;

        private bool myIncludePartialCompleted;

        private PrintOption myPrintOption;

        /// <summary>
        /// Uses the same version pair (3 and 3) as the common criteria class.
        /// </summary>
        public GoodsReceivedNoteOutStandingReportingCriteria()
        {
            myVersion = 3;
            

        }

        public override void InitCurrentVersion()
        {
            myCurrentVersion = 3;
        }

        #region Filter Properties
        /// <summary>
        /// The setter keeps only the date part via DateTime.Date, so a value with a time of day is
        /// stored as midnight of that day. The getter returns the stored value.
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

        /// <summary>
        /// Truncated to the date in the same way as FromDate. Nothing here requires ToDate to be on
        /// or after FromDate.
        /// </summary>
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

        public Filter CreditorFilter
        {
            get
            {
                return myCreditorFilter;
            }
        }

        public Filter CreditorTypeFilter
        {
            get
            {
                return myCreditorTypeFilter;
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

        public Filter PurchaseLocationFilter
        {
            get
            {
                return myPurchaseLocationFilter;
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

        public bool AdvancedOptions
        {
            get { return myAdvancedOptions; }
            set { myAdvancedOptions = value; }
        }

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
        /// Holds Outstanding until it is set, since that is the enum's first member.
        /// </summary>
        public PrintOption OutStandingGoodsReceivedNotePrintOption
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
        /// Always starts the added lines with FromDate and ToDate, formatted by ToLongDateString in
        /// the current culture. It then follows the common class's order for the document filters
        /// and the detail class's order for the item filters. No cancelled-document line is added,
        /// because this class has no such option.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList readableText = base.GetFilterOptionsText();

            // If never assigned, both lines show DateTime.MinValue in long-date form.
            readableText.Add(Localizer.GetString(FilterString.FromDate, myFromDate.ToLongDateString()));
            readableText.Add(Localizer.GetString(FilterString.ToDate, myToDate.ToLongDateString()));

            String filterText = myDateFilter.BuildReadableText(false);
            if (filterText.Length > 0)
            {
                readableText.Add(Localizer.GetString(FilterString.ReportDate, filterText));
            }

            filterText = myDocumentNoFilter.BuildReadableText(false);
            if (filterText.Length > 0)
            {
                readableText.Add(filterText);
            }

            filterText = myCreditorFilter.BuildReadableText(false);
            if (filterText.Length > 0)
            {
                readableText.Add(filterText);
            }

            filterText = myCreditorTypeFilter.BuildReadableText(false);
            if (filterText.Length > 0)
            {
                readableText.Add(filterText);
            }

            filterText = myAgentFilter.BuildReadableText(false);
            if (filterText.Length > 0)
            {
                readableText.Add(filterText);
            }

            filterText = myCurrencyFilter.BuildReadableText(false);
            if (filterText.Length > 0)
            {
                readableText.Add(filterText);
            }

            filterText = myAreaFilter.BuildReadableText(false);
            if (filterText.Length > 0)
            {
                readableText.Add(filterText);
            }

            filterText = myPurchaseLocationFilter.BuildReadableText(false);
            if (filterText.Length > 0)
            {
                readableText.Add(filterText);
            }

            filterText = myItemCode.BuildReadableText(false);
            if (filterText.Length > 0)
            {
                readableText.Add(filterText);
            }

            filterText = myDeliveryDateFilter.BuildReadableText(false);
            if (filterText.Length > 0)
            {
                readableText.Add(filterText);
            }

            filterText = myItemGroup.BuildReadableText(false);
            if (filterText.Length > 0)
            {
                readableText.Add(filterText);
            }

            filterText = myItemType.BuildReadableText(false);
            if (filterText.Length > 0)
            {
                readableText.Add(filterText);
            }

            filterText = myLocation.BuildReadableText(false);
            if (filterText.Length > 0)
            {
                readableText.Add(filterText);
            }

            filterText = myProjNo.BuildReadableText(false);
            if (filterText.Length > 0)
            {
                readableText.Add(filterText);
            }

            filterText = myDeptNo.BuildReadableText(false);
            if (filterText.Length > 0)
            {
                readableText.Add(filterText);
            }

            if (readableText.Count == 0)
            {
                readableText.Add(Localizer.GetString(ReportCriteriaStringId.NoFilter));
            }

            return readableText;
        }

        /// <summary>
        /// Adds the same group-by and sort-by pair as the detail criteria, taken from the detail
        /// enums.
        /// </summary>
        protected override ArrayList GetReportOptionsText()
        {
            ArrayList readableText = base.GetReportOptionsText();

            readableText.Add(base.GetGroupByText(Localizer.GetString(myGroupBy)));
            readableText.Add(base.GetSortByText(Localizer.GetString(mySortBy)));

            return readableText;
        }
    }

    /// <summary>
    /// Supplies the designer for the goods-received-note document report. Its data source comes
    /// from GoodsReceivedNoteListingReport's GetReportDesignerDataSource, not from the listing
    /// method that the listing handler below calls.
    /// </summary>
    public class GoodsReceivedNoteReportTypeHandler : PurchaseReportTypeHandlerHelper
    {

        /// <summary>
        /// Creates a new report object from dbSetting on each call and returns its designer data
        /// source as an object.
        /// </summary>
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            return GoodsReceivedNoteListingReport.Create(dbSetting).GetReportDesignerDataSource();
        }

        /// <summary>
        /// Extends the DevExpress report designer by building an
        /// AddInsertGSTControlsIntoReportDesigner. It passes the bar manager, edit menu, design
        /// panel and the relation name "GoodsReceivedNoteTaxSummaryRelation". The new object is not
        /// stored, so any effect has to come from its constructor.
        /// </summary>
        public override void InitReportDesigner(DBSetting dbSetting, DevExpress.XtraReports.UserDesigner.XRDesignBarManager xrDesignBarManager, DevExpress.XtraBars.BarSubItem editMenu, DevExpress.XtraReports.UserDesigner.XRDesignPanel designPanel)
        {
            new AddInsertGSTControlsIntoReportDesigner(dbSetting, xrDesignBarManager
                    , editMenu, designPanel
                    , "GoodsReceivedNoteTaxSummaryRelation");
        }
        
    }

    /// <summary>
    /// Listing handler: uses the same report class as above, but calls
    /// GetDocumentListingReportDesignerDataSource and passes null.
    /// </summary>
    public class GoodsReceivedNoteListingReportTypeHandler : PurchaseReportTypeHandlerHelper
    {

        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            return GoodsReceivedNoteListingReport.Create(dbSetting).GetDocumentListingReportDesignerDataSource(null);
        }

    }

    /// <summary>
    /// The detail listing handler takes its data source from GoodsReceivedNoteDetailListingReport,
    /// created from dbSetting on each call.
    /// </summary>
    public class GoodsReceivedNoteDetailListingReportTypeHandler : PurchaseReportTypeHandlerHelper
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            return GoodsReceivedNoteDetailListingReport.Create(dbSetting).GetDetailListingReportDesignerDataSource();
        }
    }

    /// <summary>
    /// The two outstanding handlers call the same method,
    /// GetOutStandingDocumentListingReportDesignerDataSource(null), on two different command
    /// classes: the summary command here and the detail command below.
    /// </summary>
    public class OutStandingGoodsReceivedNoteReportTypeHandler : PurchaseReportTypeHandlerHelper
    {

        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            return GoodsReceivedNoteOutstandingReportCommand.Create(dbSetting).GetOutStandingDocumentListingReportDesignerDataSource(null);
        }

    }

    public class OutStandingGoodsReceivedNoteDetailReportTypeHandler : PurchaseReportTypeHandlerHelper
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            return GoodsReceivedNoteOutstandingDetailReportCommand.Create(dbSetting).GetOutStandingDocumentListingReportDesignerDataSource(null);
        }
    }
}
