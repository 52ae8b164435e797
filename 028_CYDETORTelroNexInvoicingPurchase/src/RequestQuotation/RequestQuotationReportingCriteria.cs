/*
 * Holds the user's choices for request-quotation reports as serializable criteria objects.
 * RequestQuotationReportingCommonCriteria carries eight document filters plus cancelled,
 * report-type, outstanding and filter-mode options; RequestQuotationReportingCriteria adds listing
 * group and sort, and RequestQuotationDetailReportingCriteria adds item and detail filters and
 * item-package flags. RequestQuotationOutstandingReportingCriteria derives straight from
 * ReportCriteria and repeats both filter sets, adding its own date range and print option. Each
 * Filter pairs a prefix such as "RQ", "D", "RQDTL" or "I" with a column name. The overridden text
 * methods turn the current choices into readable lines, each subclass extending its parent's list.
 */
using System;
using System.Text;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;
using System.Data.SqlClient;
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Purchase.RequestQuotation
{
    /// <summary>
    /// Shared base for the listing and detail criteria: it owns the document filters, bundles them
    /// through GetSearchCriteria and writes their summary lines, so a filter added here shows up in
    /// both reports' summaries.
    /// </summary>
    [Serializable]
    public class RequestQuotationReportingCommonCriteria : ReportCriteria
    {
        #region Protected Data Members

        /// <summary>
        /// No initializer, so this starts at the enum's zero value until OutStandingPrintingOption
        /// is assigned.
        /// </summary>
        protected OutStandingPrintingOption myOutStandingPrintingOption;
        /// <summary>
        /// Each filter is built once per instance with a localized caption; the matching properties
        /// are get-only, so callers cannot replace the object through them, and no code in this
        /// document reassigns these fields.
        /// </summary>
        protected Filter myDateFilter = new Filter("RQ", "DocDate", Localizer.GetString(FilterString.DocumentDate), FilterControlType.Date); 
        protected Filter myDocumentNoFilter = new Filter("RQ", "DocNo", Localizer.GetString(FilterString.DocumentNo), FilterControlType.RequestQuotation);
        protected Filter myCreditorFilter = new Filter("RQ", "CreditorCode", Localizer.GetString(FilterString.CreditorCode), FilterControlType.Creditor);
        /// <summary>
        /// Creditor type sits under the "D" prefix while the document's own columns use "RQ"; the
        /// area filter below uses "D" as well.
        /// </summary>
        protected Filter myCreditorTypeFilter = new Filter("D", "CreditorType", Localizer.GetString(FilterString.CreditorType), FilterControlType.CreditorType);
        protected Filter myAgentFilter = new Filter("RQ", "PurchaseAgent", Localizer.GetString(FilterString.PurchaseAgent), FilterControlType.PurchaseAgent);
        protected Filter myCurrencyFilter = new Filter("RQ", "CurrencyCode", Localizer.GetString(FilterString.CurrencyCode), FilterControlType.Currency); 
        protected Filter myAreaFilter = new Filter("D", "AreaCode", Localizer.GetString(FilterString.AreaCode), FilterControlType.Area);
        protected Filter myPurchaseLocationFilter = new Filter("RQ", "PurchaseLocation", Localizer.GetString(FilterString.PurchaseLocation), FilterControlType.Location);
        /// <summary>
        /// Defaults: uncancelled documents only, the PrintRequestQuotationListing report type, and
        /// AdvanceMode filtering.
        /// </summary>
        protected CancelledDocumentOption myIsPrintCancelled = CancelledDocumentOption.UnCancelled;
        protected RequestQuotationReportTypeOption myReportTypeOption = RequestQuotationReportTypeOption.PrintRequestQuotationListing;
        protected FilterMode myFilterMode = FilterMode.AdvanceMode;
        #endregion

        #region Constructors

        /// <summary>
        /// Stamps each new instance with version 3, the same number InitCurrentVersion gives
        /// myCurrentVersion; both fields are inherited from ReportCriteria.
        /// </summary>
        public RequestQuotationReportingCommonCriteria()
        {
            myVersion = 3;
        }

        /// <summary>
        /// Reports 3 as the current version, matching what the constructor stamps on new instances.
        /// </summary>
        public override void InitCurrentVersion()
        {
            myCurrentVersion = 3;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Builds a fresh SearchCriteria on every call from the eight common filters, added in the
        /// order date, agent, currency, creditor, document number, area, creditor type, purchase
        /// location, with MatchAll set to true. The method is not virtual and adds only these
        /// fields, so the detail subclass's item, delivery-date, location, project and department
        /// filters are never part of its result.
        /// </summary>
        public SearchCriteria GetSearchCriteria()
        {
            SearchCriteria result = new SearchCriteria();
            result.AddFilter(myDateFilter);
            result.AddFilter(myAgentFilter);
            result.AddFilter(myCurrencyFilter);
            result.AddFilter(myCreditorFilter);
            result.AddFilter(myDocumentNoFilter);
            result.AddFilter(myAreaFilter);
            result.AddFilter(myCreditorTypeFilter);
            result.AddFilter(myPurchaseLocationFilter);
            result.MatchAll = true;
            return result;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Get-only accessors hand out the filter instances created with the object.
        /// </summary>
        public Filter DateFilter
        {
            get { return myDateFilter; }
        }

        public Filter DocumentFilter
        {
            get { return myDocumentNoFilter; }
        }

        public Filter CreditorFilter
        {
            get { return myCreditorFilter; }
        }

        public Filter CreditorTypeFilter
        {
            get { return myCreditorTypeFilter; }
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

        public Filter PurchaseLocationFilter
        {
            get { return myPurchaseLocationFilter; }
        }

        /// <summary>
        /// Holds a CancelledDocumentOption value, UnCancelled by default; GetFilterOptionsText
        /// always writes a line for it.
        /// </summary>
        public CancelledDocumentOption IsPrintCancelled
        {
            get { return myIsPrintCancelled; }
            set { myIsPrintCancelled = value; }
        }

        /// <summary>
        /// Defaults to PrintRequestQuotationListing; none of the summary methods in this file
        /// include it.
        /// </summary>
        public RequestQuotationReportTypeOption ReportTypeOption
        {
            get { return myReportTypeOption; }
            set { myReportTypeOption = value; }
        }

        public OutStandingPrintingOption OutStandingPrintingOption
        {
            get { return myOutStandingPrintingOption; }
            set { myOutStandingPrintingOption = value; }
        }

        public FilterMode FilterMode
        {
            get { return myFilterMode; }
            set { myFilterMode = value; }
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Extends the base list with one line for the cancelled option, then one line per common
        /// filter whose readable text is non-empty, in the order date, document number, creditor,
        /// creditor type, agent, currency, area, purchase location. The detail subclass calls this
        /// first, so these lines always come before its own.
        /// </summary>
        protected override System.Collections.ArrayList GetFilterOptionsText()
        {
            System.Collections.ArrayList result = base.GetFilterOptionsText();

            // Added unconditionally, so every summary states the cancelled-document choice even
            // when no filter is set.
            result.Add(base.GetCancelledDocumentOptionText(myIsPrintCancelled));

            // Only the date text is wrapped in the localized ReportDate format; the other filters'
            // text is added exactly as BuildReadableText returns it, and a filter whose text is
            // empty adds nothing.
            String dateText = myDateFilter.BuildReadableText(false);
            if (dateText.Length > 0)
            {
                result.Add(Localizer.GetString(FilterString.ReportDate, dateText));
            }

            String docText = myDocumentNoFilter.BuildReadableText(false);
            if (docText.Length > 0)
            {
                result.Add(docText);
            }

            String creditorText = myCreditorFilter.BuildReadableText(false);
            if (creditorText.Length > 0)
            {
                result.Add(creditorText);
            }

            String creditorTypeText = myCreditorTypeFilter.BuildReadableText(false);
            if (creditorTypeText.Length > 0)
            {
                result.Add(creditorTypeText);
            }

            String agentText = myAgentFilter.BuildReadableText(false);
            if (agentText.Length > 0)
            {
                result.Add(agentText);
            }

            String currencyText = myCurrencyFilter.BuildReadableText(false);
            if (currencyText.Length > 0)
            {
                result.Add(currencyText);
            }

            String areaText = myAreaFilter.BuildReadableText(false);
            if (areaText.Length > 0)
            {
                result.Add(areaText);
            }

            String purchaseLocationText = myPurchaseLocationFilter.BuildReadableText(false);
            if (purchaseLocationText.Length > 0)
            {
                result.Add(purchaseLocationText);
            }

            if (result.Count == 0)
            {
                result.Add(Localizer.GetString(CYDETOR.TelroNex.SearchFilter.ReportCriteriaStringId.NoFilter));
            }
            return result;
        }

        #endregion
    }

    /// <summary>
    /// Criteria for the request-quotation listing report: the common filters plus a group-by and a
    /// sort-by choice that appear in the report options text.
    /// </summary>
    [Serializable]
    public class RequestQuotationReportingCriteria : RequestQuotationReportingCommonCriteria
    {
        #region Protected Data Members

        /// <summary>
        /// Unassigned, so grouping starts at the zero value of ListingGroupByOption, while sorting
        /// starts at Date.
        /// </summary>
        protected ListingGroupByOption myGroupBy;
        protected ListingSortByOption mySortBy = ListingSortByOption.Date;
        #endregion

        #region Public Properties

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

        #endregion

        #region Protected Methods

        /// <summary>
        /// Appends the group-by line, then the sort-by line, after whatever the base returns; each
        /// enum is turned into text by Localizer.GetString before GetGroupByText or GetSortByText
        /// wraps it.
        /// </summary>
        protected override System.Collections.ArrayList GetReportOptionsText()
        {
            System.Collections.ArrayList result = base.GetReportOptionsText();
            result.Add(base.GetGroupByText(Localizer.GetString(myGroupBy)));
            result.Add(base.GetSortByText(Localizer.GetString(mySortBy)));
            return result;
        }
        #endregion
    }

    /// <summary>
    /// Criteria for the detail listing report: the common document filters plus filters under the
    /// "RQDTL" and "I" prefixes, detail group and sort options, and two item-package flags. It
    /// derives from the common class, not from the listing criteria, so its GroupBy and SortBy use
    /// the detail enums and hide nothing.
    /// </summary>
    [Serializable]
    public class RequestQuotationDetailReportingCriteria : RequestQuotationReportingCommonCriteria
    {
        #region Protected Data Members

        //Filter
        protected Filter myItemCode = new Filter("RQDTL", "ItemCode", Localizer.GetString(FilterString.ItemCode), FilterControlType.Item); 
        /// <summary>
        /// Like the item-code filter before it, this works on the "RQDTL" prefix; the item group
        /// and item type filters that follow use "I".
        /// </summary>
        protected Filter myDeliveryDateFilter = new Filter("RQDTL", "DeliveryDate", Localizer.GetString(FilterString.DeliveryDate), FilterControlType.Date);
        protected Filter myItemGroup = new Filter("I", "ItemGroup", Localizer.GetString(FilterString.ItemGroup), FilterControlType.ItemGroup);
        protected Filter myItemType = new Filter("I", "ItemType", Localizer.GetString(FilterString.ItemType), FilterControlType.ItemType);
        protected Filter myLocation = new Filter("RQDTL", "Location", Localizer.GetString(FilterString.Location), FilterControlType.Location);
        protected Filter myProjNo = new Filter("RQDTL", "ProjNo", Localizer.GetString(FilterString.ProjectNo), FilterControlType.Project);
        protected Filter myDeptNo = new Filter("RQDTL", "DeptNo", Localizer.GetString(FilterString.DepartmentNo), FilterControlType.Department);
        /// <summary>
        /// False by default and exposed through AdvancedOptions; it does not appear in either
        /// summary.
        /// </summary>
        private bool myAdvancedOptions = false;

        // Report
        protected DetailListingGroupByOption myGroupBy;
        /// <summary>
        /// Sorting defaults to Date; myGroupBy has no initializer and starts at the enum's zero
        /// value.
        /// </summary>
        protected DetailListingSortByOption mySortBy = DetailListingSortByOption.Date;

        #region Report Criteria: Item Package
        /// <summary>
        /// Both item-package flags start false; each one, when true, adds its own localized line to
        /// the filter summary instead of acting through a Filter.
        /// </summary>
        private bool myItemPackageDetailEnable = false;
        private bool myExcItemPackageMaster = false;
        #endregion

        #endregion
        #region Public Properties

        //Filter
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
            get { return myAdvancedOptions; }
            set { myAdvancedOptions = value; }
        }

        //Report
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

        #region Report Criteria: Item Package
        /// <summary>
        /// Backed by myItemPackageDetailEnable and shown through the ItemPackageDetailEnable string
        /// when true.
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
        #endregion

        #endregion

        #region Protected Methods

        /// <summary>
        /// Starts from the common summary, so the output order is the base lines, the cancelled
        /// option and document filters, then item code, delivery date, item group, item type,
        /// location, project and department, and last the item-package lines. Empty filter text is
        /// skipped, as in the parent.
        /// </summary>
        protected override System.Collections.ArrayList GetFilterOptionsText()
        {
            System.Collections.ArrayList result = base.GetFilterOptionsText();

            String itemCodeText = myItemCode.BuildReadableText(false);
            if (itemCodeText.Length > 0)
            {
                result.Add(itemCodeText);
            }

            String deliveryDateText = myDeliveryDateFilter.BuildReadableText(false);
            if (deliveryDateText.Length > 0)
            {
                result.Add(deliveryDateText);
            }

            String itemGroupText = myItemGroup.BuildReadableText(false);
            if (itemGroupText.Length > 0)
            {
                result.Add(itemGroupText);
            }

            String itemTypeText = myItemType.BuildReadableText(false);
            if (itemTypeText.Length > 0)
            {
                result.Add(itemTypeText);
            }

            String locationText = myLocation.BuildReadableText(false);
            if (locationText.Length > 0)
            {
                result.Add(locationText);
            }

            String projNoText = myProjNo.BuildReadableText(false);
            if (projNoText.Length > 0)
            {
                result.Add(projNoText);
            }

            String deptNoText = myDeptNo.BuildReadableText(false);
            if (deptNoText.Length > 0)
            {
                result.Add(deptNoText);
            }

            #region Report Criteria: Item Package
            // These lines depend only on the flags, not on any filter, so a summary can show them
            // right after the cancelled-option line when no filter is set.
            if (myItemPackageDetailEnable)
            {
                result.Add(Localizer.GetString(FilterString.ItemPackageDetailEnable));
            }
            if (myExcItemPackageMaster)
            {
                result.Add(Localizer.GetString(FilterString.ExcItemPackageMaster));
            }

            #endregion

            return result;
        }

        /// <summary>
        /// Same shape as the listing criteria's version, but the localized values come from the
        /// detail group and sort enums.
        /// </summary>
        protected override System.Collections.ArrayList GetReportOptionsText()
        {
            System.Collections.ArrayList result = base.GetReportOptionsText();
            result.Add(base.GetGroupByText(Localizer.GetString(myGroupBy)));
            result.Add(base.GetSortByText(Localizer.GetString(mySortBy)));

            return result;
        }
        #endregion
    }

    /// <summary>
    /// Criteria for the outstanding request-quotation report. It derives straight from
    /// ReportCriteria, so it repeats the document and detail filters instead of inheriting them and
    /// has no GetSearchCriteria, cancelled-document option or report-type option; in their place it
    /// adds a from/to date pair, a partial-completed flag and the Outstanding-or-Compeleted print
    /// option.
    /// </summary>
    [Serializable]
    public class RequestQuotationOutstandingReportingCriteria : ReportCriteria
    {
        // Filter
        protected DateTime myFromDate = DateTime.MinValue;
        /// <summary>
        /// Both dates start at DateTime.MinValue and are written to the summary even then, so an
        /// unset range prints the minimum date's long form; the setters keep only the date part.
        /// </summary>
        protected DateTime myToDate = DateTime.MinValue;
        protected Filter myDateFilter = new Filter("RQ", "DocDate", Localizer.GetString(FilterString.DocumentDate), FilterControlType.Date);
        protected Filter myDocumentNoFilter = new Filter("RQ", "DocNo", Localizer.GetString(FilterString.DocumentNo), FilterControlType.RequestQuotation);
        protected Filter myCreditorFilter = new Filter("RQ", "CreditorCode", Localizer.GetString(FilterString.CreditorCode), FilterControlType.Creditor);
        protected Filter myCreditorTypeFilter = new Filter("D", "CreditorType", Localizer.GetString(FilterString.CreditorType), FilterControlType.CreditorType);
        protected Filter myAgentFilter = new Filter("RQ", "PurchaseAgent", Localizer.GetString(FilterString.PurchaseAgent), FilterControlType.PurchaseAgent);
        protected Filter myCurrencyFilter = new Filter("RQ", "CurrencyCode", Localizer.GetString(FilterString.CurrencyCode), FilterControlType.Currency);
        protected Filter myAreaFilter = new Filter("D", "AreaCode", Localizer.GetString(FilterString.AreaCode), FilterControlType.Area);
        protected Filter myPurchaseLocationFilter = new Filter("RQ", "PurchaseLocation", Localizer.GetString(FilterString.PurchaseLocation), FilterControlType.Location);
        /// <summary>
        /// Same prefixes, columns and control types as the matching filters in the detail criteria.
        /// </summary>
        protected Filter myItemCode = new Filter("RQDTL", "ItemCode", Localizer.GetString(FilterString.ItemCode), FilterControlType.Item);
        protected Filter myDeliveryDateFilter = new Filter("RQDTL", "DeliveryDate", Localizer.GetString(FilterString.DeliveryDate), FilterControlType.Date);
        protected Filter myItemGroup = new Filter("I", "ItemGroup", Localizer.GetString(FilterString.ItemGroup), FilterControlType.ItemGroup);
        protected Filter myItemType = new Filter("I", "ItemType", Localizer.GetString(FilterString.ItemType), FilterControlType.ItemType);
        protected Filter myLocation = new Filter("RQDTL", "Location", Localizer.GetString(FilterString.Location), FilterControlType.Location);
        protected Filter myProjNo = new Filter("RQDTL", "ProjNo", Localizer.GetString(FilterString.ProjectNo), FilterControlType.Project);
        protected Filter myDeptNo = new Filter("RQDTL", "DeptNo", Localizer.GetString(FilterString.DepartmentNo), FilterControlType.Department);
        private bool myAdvancedOptions = false;
        /// <summary>
        /// False by default; it is stored and exposed only, and does not appear in either summary.
        /// </summary>
        private bool myIncludePartialCompleted = false;
        protected FilterMode myFilterMode = FilterMode.AdvanceMode;

        // Report
        protected DetailListingGroupByOption myGroupBy;
        protected DetailListingSortByOption mySortBy = DetailListingSortByOption.Date;
        /// <summary>
        /// No access modifier, so this field is private; it starts on Outstanding, the enum's first
        /// member.
        /// </summary>
        PrintOption myPrintOption = PrintOption.Outstanding;

        /// <summary>
        /// Nested, so code outside refers to it as
        /// RequestQuotationOutstandingReportingCriteria.PrintOption; with implicit numbering
        /// Outstanding is 0 and Compeleted is 1.
        /// </summary>
        public enum PrintOption
        {
            Outstanding,
            Compeleted
        }

        #region Public Properties
        /// <summary>
        /// Assigning a value with a time, say 14:30, stores the same day at 00:00, because the
        /// setter keeps only value.Date.
        /// </summary>
        public DateTime FromDate
        {
            get { return myFromDate; }
            set { myFromDate = value.Date; }
        }

        /// <summary>
        /// Truncated to midnight the same way as FromDate.
        /// </summary>
        public DateTime ToDate
        {
            get { return myToDate; }
            set { myToDate = value.Date; }
        }

        // Filter
        public Filter DateFilter
        {
            get { return myDateFilter; }
        }

        public Filter DocumentFilter
        {
            get { return myDocumentNoFilter; }
        }

        public Filter CreditorFilter
        {
            get { return myCreditorFilter; }
        }

        public Filter CreditorTypeFilter
        {
            get { return myCreditorTypeFilter; }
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

        public Filter PurchaseLocationFilter
        {
            get { return myPurchaseLocationFilter; }
        }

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
            get { return myAdvancedOptions; }
            set { myAdvancedOptions = value; }
        }

        /// <summary>
        /// Defaults to false and is only read back through this property.
        /// </summary>
        public bool IncludePartialCompleted
        {
            get { return myIncludePartialCompleted; }
            set { myIncludePartialCompleted = value; }
        }

        // Report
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

        public FilterMode FilterMode
        {
            get { return myFilterMode; }
            set { myFilterMode = value; }
        }

        /// <summary>
        /// Get / Set Out Standing RQ Print Option
        /// </summary>
        public PrintOption OutStandingRequestQuotationPrintOption
        {
            get { return myPrintOption; }
            set { myPrintOption = value; }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Lists the from and to dates first, unconditionally, then the document filters in the
        /// common order, then the item and detail filters, each only when its text is non-empty.
        /// Unlike the common criteria it writes no cancelled-document line and no item-package
        /// lines, and neither the print option nor the partial-completed flag is shown.
        /// </summary>
        protected override System.Collections.ArrayList GetFilterOptionsText()
        {
            System.Collections.ArrayList result = base.GetFilterOptionsText();
            // ToLongDateString uses the current culture's long date pattern, so the same criteria
            // read differently under different regional settings.
            result.Add(Localizer.GetString(FilterString.FromDate, myFromDate.ToLongDateString()));
            result.Add(Localizer.GetString(FilterString.ToDate, myToDate.ToLongDateString()));

            // Only the document date text is wrapped in the ReportDate format; the delivery date
            // text further down is added as returned.
            String dateText = myDateFilter.BuildReadableText(false);
            if (dateText.Length > 0)
            {
                result.Add(Localizer.GetString(FilterString.ReportDate, dateText));
            }

            String docText = myDocumentNoFilter.BuildReadableText(false);
            if (docText.Length > 0)
            {
                result.Add(docText);
            }

            String creditorText = myCreditorFilter.BuildReadableText(false);
            if (creditorText.Length > 0)
            {
                result.Add(creditorText);
            }

            String creditorTypeText = myCreditorTypeFilter.BuildReadableText(false);
            if (creditorTypeText.Length > 0)
            {
                result.Add(creditorTypeText);
            }

            String agentText = myAgentFilter.BuildReadableText(false);
            if (agentText.Length > 0)
            {
                result.Add(agentText);
            }

            String currencyText = myCurrencyFilter.BuildReadableText(false);
            if (currencyText.Length > 0)
            {
                result.Add(currencyText);
            }

            String areaText = myAreaFilter.BuildReadableText(false);
            if (areaText.Length > 0)
            {
                result.Add(areaText);
            }

            String purchaseLocationText = myPurchaseLocationFilter.BuildReadableText(false);
            if (purchaseLocationText.Length > 0)
            {
                result.Add(purchaseLocationText);
            }

            String itemCodeText = myItemCode.BuildReadableText(false);
            if (itemCodeText.Length > 0)
            {
                result.Add(itemCodeText);
            }

            String deliveryDateText = myDeliveryDateFilter.BuildReadableText(false);
            if (deliveryDateText.Length > 0)
            {
                result.Add(deliveryDateText);
            }

            String itemGroupText = myItemGroup.BuildReadableText(false);
            if (itemGroupText.Length > 0)
            {
                result.Add(itemGroupText);
            }

            String itemTypeText = myItemType.BuildReadableText(false);
            if (itemTypeText.Length > 0)
            {
                result.Add(itemTypeText);
            }

            String locationText = myLocation.BuildReadableText(false);
            if (locationText.Length > 0)
            {
                result.Add(locationText);
            }

            String projNoText = myProjNo.BuildReadableText(false);
            if (projNoText.Length > 0)
            {
                result.Add(projNoText);
            }

            String deptNoText = myDeptNo.BuildReadableText(false);
            if (deptNoText.Length > 0)
            {
                result.Add(deptNoText);
            }
            if (result.Count == 0)
            {
                result.Add(Localizer.GetString(CYDETOR.TelroNex.SearchFilter.ReportCriteriaStringId.NoFilter));
            }

            return result;
        }

        /// <summary>
        /// Appends localized group-by and sort-by lines after the base entries, using the detail
        /// enums.
        /// </summary>
        protected override System.Collections.ArrayList GetReportOptionsText()
        {
            System.Collections.ArrayList result = base.GetReportOptionsText();
            result.Add(base.GetGroupByText(Localizer.GetString(myGroupBy)));
            result.Add(base.GetSortByText(Localizer.GetString(mySortBy)));

            return result;
        }
        #endregion
    }

}
