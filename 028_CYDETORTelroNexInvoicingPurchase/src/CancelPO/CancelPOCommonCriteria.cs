/*
 * Defines the serializable criteria objects for cancelled purchase order reports and the
 * report-type handlers that supply data to the report designer. CancelPOReportingCommonCriteria
 * holds eight Filter objects plus cancelled, report-type and outstanding options. It turns the
 * filters into one SearchCriteria and the current choices into readable filter lines. The listing
 * and detail subclasses add group-by and sort-by choices, and the detail one adds item-level
 * filters and package flags to the readable text. Each handler builds a report object from a
 * DBSetting and returns one of its designer data sources.
 */
using System;

using System.Data;
using System.IO;
using System.Text;
using System.Collections;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.SearchFilter;

using DevExpress.XtraBars;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraReports.UserDesigner;
using DevExpress.XtraReports.UI;

namespace CYDETOR.TelroNex.Invoicing.Purchase.CancelPO {
    /// <summary>
    /// With [Serializable], binary serialization of this object also serializes every field,
    /// including each Filter instance, so any new field needs a serializable type or
    /// [NonSerialized].
    /// </summary>
    [Serializable]
    public class CancelPOReportingCommonCriteria : ReportCriteria {

        /// <summary>
        /// Has no initializer, so it holds the enum's zero value until the property setter is used.
        /// </summary>
        protected OutStandingPrintingOption myOutStandingPrintingOption ;

        /// <summary>
        /// Each of these eight filters is added in GetSearchCriteria and described in
        /// GetFilterOptionsText, so a new common filter has to be added in both places to be
        /// applied and to show in the report header.
        /// </summary>
        protected Filter myDateFilter = new Filter("XP", "DocDate", Localizer.GetString(FilterString.DocumentDate), FilterControlType.Date);
        protected Filter myDocumentNoFilter = new Filter("XP", "DocNo", Localizer.GetString(FilterString.DocumentNo), FilterControlType.CancelPO);
        protected Filter myCreditorFilter = new Filter("XP", "CreditorCode", Localizer.GetString(FilterString.CreditorCode), FilterControlType.Creditor);
        protected Filter myCreditorTypeFilter = new Filter("D", "CreditorType", Localizer.GetString(FilterString.CreditorType), FilterControlType.CreditorType);
        protected Filter myAgentFilter = new Filter("XP", "PurchaseAgent", Localizer.GetString(FilterString.PurchaseAgent), FilterControlType.PurchaseAgent);
        protected Filter myCurrencyFilter = new Filter("XP", "CurrencyCode", Localizer.GetString(FilterString.CurrencyCode), FilterControlType.Currency);
        protected Filter myAreaFilter = new Filter("D", "AreaCode", Localizer.GetString(FilterString.AreaCode), FilterControlType.Area);
        protected Filter myPurchaseLocationFilter = new Filter("XP", "PurchaseLocation", Localizer.GetString(FilterString.PurchaseLocation), FilterControlType.Location);
        /// <summary>
        /// Defaults to All; its text becomes the first line this class adds to the filter
        /// description.
        /// </summary>
        protected CancelledDocumentOption myIsPrintCancelled = CancelledDocumentOption.All;
        protected CancelPOReportTypeOption myReportTypeOption = CancelPOReportTypeOption.PrintCancelPOListing ;


        /// <summary>
        /// The base constructor runs first, then the version is set.
        /// </summary>
        public CancelPOReportingCommonCriteria() 
            : base() 
        {
            // Kept equal to myCurrentVersion in InitCurrentVersion; the two values are set in
            // separate places and must be changed together.
            myVersion = 3;
        }

        public override void InitCurrentVersion() {
            myCurrentVersion = 3;
        }

        /// <summary>
        /// Adds the eight common filters in a fixed order. The method is not virtual and the detail
        /// subclass doesn't replace it, so the item-level filters declared there never enter this
        /// criteria.
        /// </summary>
        public SearchCriteria GetSearchCriteria() {
            SearchCriteria returnCriteria = new SearchCriteria();

            returnCriteria.AddFilter(myDateFilter);
            returnCriteria.AddFilter(myAgentFilter);
            returnCriteria.AddFilter(myCurrencyFilter);
            returnCriteria.AddFilter(myCreditorFilter);
            returnCriteria.AddFilter(myDocumentNoFilter);
            returnCriteria.AddFilter(myAreaFilter);
            returnCriteria.AddFilter(myCreditorTypeFilter);
            returnCriteria.AddFilter(myPurchaseLocationFilter);
            // Setting MatchAll to true asks for a record to satisfy every added filter rather than
            // any one of them.
            returnCriteria.MatchAll = true;

            return returnCriteria;
        }

        public Filter DateFilter {
            get { return myDateFilter; }
        }

        public Filter DocumentFilter {
            get { return myDocumentNoFilter; }
        }

        public Filter CreditorFilter {
            get { return myCreditorFilter; }
        }

        public Filter AgentFilter {
            get { return myAgentFilter; }
        }

        public Filter CurrencyFilter {
            get { return myCurrencyFilter; }
        }

        public Filter AreaFilter {
            get { return myAreaFilter; }
        }

        public Filter CreditorTypeFilter {
            get { return myCreditorTypeFilter; }
        }

        public Filter PurchaseLocationFilter {
            get { return myPurchaseLocationFilter; }
        }

        public CancelledDocumentOption IsPrintCancelled {
            get { return myIsPrintCancelled; }
            set { myIsPrintCancelled = value; }
        }

        public CancelPOReportTypeOption ReportTypeOption {
            get { return myReportTypeOption; }
            set { myReportTypeOption = value; }
        }

        public OutStandingPrintingOption OutStandingPrintingOption
        {
            get { return myOutStandingPrintingOption; }
            set { myOutStandingPrintingOption = value;}
        }


        /// <summary>
        /// Starts from the base class's lines and adds the cancelled-document option
        /// unconditionally. It then adds each filter's readable text only when that text is
        /// non-empty. The order here differs from GetSearchCriteria's: document number comes before
        /// creditor, and creditor type before agent.
        /// </summary>
        protected override ArrayList GetFilterOptionsText() {
            ArrayList returnStrings = base.GetFilterOptionsText();

            returnStrings.Add(this.GetCancelledDocumentOptionText(myIsPrintCancelled));

            string filterResult;

            // BuildReadableText(false) gives an empty string for a filter with nothing to say,
            // which is why each result is length-checked before it is added.
            filterResult = myDateFilter.BuildReadableText(false);
            if (filterResult.Length > 0) {
                // Only the date text is wrapped in the localized ReportDate format; the other
                // filters add their text as returned.
                returnStrings.Add(Localizer.GetString(CancelPOString.ReportDate, filterResult));
            }

            filterResult = myDocumentNoFilter.BuildReadableText(false);
            if (filterResult.Length > 0) {
                returnStrings.Add(filterResult);
            }

            filterResult = myCreditorFilter.BuildReadableText(false);
            if (filterResult.Length > 0) {
                returnStrings.Add(filterResult);
            }

            filterResult = myCreditorTypeFilter.BuildReadableText(false);
            if (filterResult.Length > 0) {
                returnStrings.Add(filterResult);
            }

            filterResult = myAgentFilter.BuildReadableText(false);
            if (filterResult.Length > 0) {
                returnStrings.Add(filterResult);
            }

            filterResult = myCurrencyFilter.BuildReadableText(false);
            if (filterResult.Length > 0) {
                returnStrings.Add(filterResult);
            }

            filterResult = myAreaFilter.BuildReadableText(false);
            if (filterResult.Length > 0) {
                returnStrings.Add(filterResult);
            }

            filterResult = myPurchaseLocationFilter.BuildReadableText(false);
            if (filterResult.Length > 0) {
                returnStrings.Add(filterResult);
            }

            if (returnStrings.Count == 0) {
                returnStrings.Add(Localizer.GetString(ReportCriteriaStringId.NoFilter));
            }

            return returnStrings;
        }

    }

    /// <summary>
    /// Listing criteria: sorting starts at Date, while grouping starts at its enum's zero value
    /// because it has no initializer.
    /// </summary>
    [Serializable]
    public class CancelPOReportingCriteria : CancelPOReportingCommonCriteria {
        protected ListingGroupByOption myGroupBy;
        protected ListingSortByOption mySortBy = ListingSortByOption.Date;

        public ListingGroupByOption GroupBy {
            get { return myGroupBy; }
            set { myGroupBy = value; }
        }

        public ListingSortByOption SortBy {
            get { return mySortBy; }
            set { mySortBy = value; }
        }

        /// <summary>
        /// Appends exactly one group-by line and one sort-by line after the base report options.
        /// Each enum value is turned into display text by Localizer.GetString before being
        /// formatted.
        /// </summary>
        protected override ArrayList GetReportOptionsText() {
            ArrayList returnStrings = base.GetReportOptionsText();

            returnStrings.Add(GetGroupByText(Localizer.GetString(myGroupBy)));
            returnStrings.Add(GetSortByText(Localizer.GetString(mySortBy)));

            return returnStrings;
        }
    }

    /// <summary>
    /// Detail criteria: seven line-level filters, detail-specific group and sort choices, and item
    /// package flags on top of the common criteria.
    /// </summary>
    [Serializable]
    public class CancelPODetailReportingCriteria : CancelPOReportingCommonCriteria {

        /// <summary>
        /// These filters are not added by the inherited GetSearchCriteria; code outside this class
        /// reaches them through the properties below, and they are shown in GetFilterOptionsText.
        /// </summary>
        protected Filter myItemCode = new Filter("XPDTL", "ItemCode", Localizer.GetString(FilterString.ItemCode), FilterControlType.Item);
        protected Filter myDeliveryDateFilter = new Filter("XPDTL", "DeliveryDate", Localizer.GetString(FilterString.DeliveryDate), FilterControlType.Date);
        protected Filter myItemGroup = new Filter("I", "ItemGroup", Localizer.GetString(FilterString.ItemGroup), FilterControlType.ItemGroup);
        protected Filter myItemType = new Filter("I", "ItemType", Localizer.GetString(FilterString.ItemType), FilterControlType.ItemType);
        protected Filter myLocation = new Filter("XPDTL", "Location", Localizer.GetString(FilterString.Location), FilterControlType.Location);
        protected Filter myProjNo = new Filter("XPDTL", "ProjNo", Localizer.GetString(FilterString.ProjectNo), FilterControlType.Project);
        protected Filter myDeptNo = new Filter("XPDTL", "DeptNo", Localizer.GetString(FilterString.DepartmentNo), FilterControlType.Department);

        /// <summary>
        /// Uses the detail enums, separate from the listing subclass's ListingGroupByOption and
        /// ListingSortByOption. Sorting starts at Date, and grouping starts at its enum's zero
        /// value.
        /// </summary>
        protected DetailListingGroupByOption myGroupBy;
        protected DetailListingSortByOption mySortBy = DetailListingSortByOption.Date;
        /// <summary>
        /// Exposed through AdvancedOptions but not written into either text list.
        /// </summary>
        private bool myAdvancedOptions;
        private bool myItemPackageDetailEnable;
        private bool myExcItemPackageMaster;
        
        
        /// <summary>
        /// Adds nothing itself; the base constructor still runs and sets the version to 3.
        /// </summary>
        public CancelPODetailReportingCriteria()
        {
        }



        public Filter ItemCodeFilter {
            get { return myItemCode; }
        }

        public Filter DeliveryDateFilter
        {
            get { return myDeliveryDateFilter; }
        }

        public Filter ItemGroupFilter {
            get { return myItemGroup; }
        }

        public Filter ItemTypeFilter {
            get { return myItemType; }
        }

        public Filter LocationFilter {
            get { return myLocation; }
        }

        public Filter ProjecNoFilter {
            get { return myProjNo; }
        }

        public Filter DeptNoFilter {
            get { return myDeptNo; }
        }

        public bool AdvancedOptions {
            get { return myAdvancedOptions; }
            set { myAdvancedOptions = value; }
        }

        public DetailListingGroupByOption GroupBy {
            get { return myGroupBy; }
            set { myGroupBy = value; }
        }

        public DetailListingSortByOption SortBy {
            get { return mySortBy; }
            set { mySortBy = value; }
        }

        public bool IncludeItemPackageDetail {
            get { return myItemPackageDetailEnable; }
            set { myItemPackageDetailEnable = value; }
        }

        public bool ExcludeItemPackageMaster {
            get { return myExcItemPackageMaster; }
            set { myExcItemPackageMaster = value; }
        }


        /// <summary>
        /// Builds on the common lines, so the order is the base's lines, then the cancelled option
        /// and common filters, then these seven filters in declaration order, then the package
        /// flags.
        /// </summary>
        protected override ArrayList GetFilterOptionsText() {
            ArrayList returnStrings = base.GetFilterOptionsText();
            string filterResult;

            filterResult = myItemCode.BuildReadableText(false);
            if (filterResult.Length > 0) {
                returnStrings.Add(filterResult);
            }

            filterResult = myDeliveryDateFilter.BuildReadableText(false);
            if (filterResult.Length > 0) {
                returnStrings.Add(filterResult);
            }

            filterResult = myItemGroup.BuildReadableText(false);
            if (filterResult.Length > 0) {
                returnStrings.Add(filterResult);
            }

            filterResult = myItemType.BuildReadableText(false);
            if (filterResult.Length > 0) {
                returnStrings.Add(filterResult);
            }

            filterResult = myLocation.BuildReadableText(false);
            if (filterResult.Length > 0) {
                returnStrings.Add(filterResult);
            }

            filterResult = myProjNo.BuildReadableText(false);
            if (filterResult.Length > 0) {
                returnStrings.Add(filterResult);
            }

            filterResult = myDeptNo.BuildReadableText(false);
            if (filterResult.Length > 0) {
                returnStrings.Add(filterResult);
            }

            // Each package flag adds a fixed localized line only when it is true; false adds
            // nothing, so a default criteria shows neither line.
            if (myItemPackageDetailEnable)
            {
                returnStrings.Add(Localizer.GetString(FilterString.ItemPackageDetailEnable));
            }

            if (myExcItemPackageMaster) {
                returnStrings.Add(Localizer.GetString(FilterString.ExcItemPackageMaster));
            }

            return returnStrings;
        }

        /// <summary>
        /// Same shape as the listing version, but with the detail group-by and sort-by values.
        /// </summary>
        protected override ArrayList GetReportOptionsText() {
            ArrayList returnStrings = base.GetReportOptionsText();

            returnStrings.Add(GetGroupByText(Localizer.GetString(myGroupBy)));
            returnStrings.Add(GetSortByText(Localizer.GetString(mySortBy)));

            return returnStrings;
        }
    }
    
    /// <summary>
    /// Handler whose designer works on a single cancel PO report and which also adds GST controls
    /// to the designer.
    /// </summary>
    public class CancelPOReportTypeHandler : PurchaseReportTypeHandlerHelper {

        /// <summary>
        /// Creates a CancelPOListingReport for the given database setting on each call and returns
        /// its general report designer data source.
        /// </summary>
        public override object GetDesignerDataSource(DBSetting dbSetting) {
            CancelPOListingReport report ;
            report = CancelPOListingReport.Create(dbSetting);
            return report.GetReportDesignerDataSource();
        }

        public override void InitReportDesigner(CYDETOR.Data.DBSetting dbSetting, DevExpress.XtraReports.UserDesigner.XRDesignBarManager xrDesignBarManager, DevExpress.XtraBars.BarSubItem editMenu, DevExpress.XtraReports.UserDesigner.XRDesignPanel designPanel) {
            // The new object isn't kept; any setup it performs on the bar manager, edit menu and
            // design panel happens while it is being constructed.
            new AddInsertGSTControlsIntoReportDesigner(dbSetting, xrDesignBarManager, editMenu, designPanel, "CancelPOTaxSummaryRelation");

        }
    }
    
    /// <summary>
    /// Uses the same report class as the handler above but asks for the document-listing data
    /// source instead.
    /// </summary>
    public class CancelPOListingReportTypeHandler : PurchaseReportTypeHandlerHelper {

        public override object GetDesignerDataSource(DBSetting dbSetting) {
            CancelPOListingReport report;
            report = CancelPOListingReport.Create(dbSetting);
            // Null is passed as the single argument here.
            return report.GetDocumentListingReportDesignerDataSource(null );
        }

    }

    /// <summary>
    /// Detail listing handler: builds a CancelPODetailListingReport from the setting and returns
    /// its detail-listing designer data source.
    /// </summary>
    public class CancelPODetailListingReportTypeHandler : PurchaseReportTypeHandlerHelper {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            CancelPODetailListingReport report;
            report = CancelPODetailListingReport.Create(dbSetting);
            return report.GetDetailListingReportDesignerDataSource();
        }
    }
}
