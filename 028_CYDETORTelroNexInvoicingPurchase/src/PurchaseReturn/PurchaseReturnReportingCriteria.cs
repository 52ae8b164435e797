/*
 * Holds the serializable settings for purchase return reports. A common base keeps the
 * document-level filters, the cancelled-document choice, the report type and the outstanding
 * printing option. Two subclasses add grouping and sorting, and the detail one adds item-line
 * filters and item package flags. GetSearchCriteria bundles the base filters into one
 * SearchCriteria. The overridden GetFilterOptionsText and GetReportOptionsText each start from the
 * parent's list and append readable lines for what is set. Three report type handlers give the
 * report designer its data source from the listing or detail listing report.
 */
using System;
using System.Collections;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote;


namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn
{
    /// <summary>
    /// Settings shared by the listing and detail purchase return reports; it is marked Serializable
    /// along with both subclasses, so its fields are part of what gets stored.
    /// </summary>
    [Serializable]
    public class PurchaseReturnReportingCommonCriteria : ReportCriteria
    {
        /// <summary>
        /// Has no initializer, so until set it holds the enum's default value.
        /// </summary>
        protected OutStandingPrintingOption myOutStandingPrintingOption;
        /// <summary>
        /// Each filter pairs a qualifier with a field name, a localized caption and the kind of
        /// picker control. Most use PR, while creditor type and area use D.
        /// </summary>
        protected Filter myDateFilter = new Filter("PR", "DocDate", Localization.Localizer.GetString((CYDETOR.TelroNex.Invoicing.Purchase.FilterString.DocumentDate)), FilterControlType.Date);
        protected Filter myDocumentNoFilter = new Filter("PR", "DocNo", Localization.Localizer.GetString((CYDETOR.TelroNex.Invoicing.Purchase.FilterString.DocumentNo)), FilterControlType.PurchaseReturn);
        protected Filter myCreditorFilter = new Filter("PR", "CreditorCode", Localization.Localizer.GetString((CYDETOR.TelroNex.Invoicing.Purchase.FilterString.CreditorCode)), FilterControlType.Creditor);
        protected Filter myCreditorTypeFilter = new Filter("D", "CreditorType", Localization.Localizer.GetString((CYDETOR.TelroNex.Invoicing.Purchase.FilterString.CreditorType)), FilterControlType.CreditorType);
        protected Filter myAgentFilter = new Filter("PR", "PurchaseAgent", Localization.Localizer.GetString((CYDETOR.TelroNex.Invoicing.Purchase.FilterString.PurchaseAgent)), FilterControlType.SalesAgent);
        protected Filter myCurrencyFilter = new Filter("PR", "CurrencyCode", Localization.Localizer.GetString((CYDETOR.TelroNex.Invoicing.Purchase.FilterString.CurrencyCode)), FilterControlType.Currency);
        protected Filter myAreaFilter = new Filter("D", "AreaCode", Localization.Localizer.GetString((CYDETOR.TelroNex.Invoicing.Purchase.FilterString.AreaCode)), FilterControlType.Area);
        protected Filter myPurchaseLocationFilter = new Filter("PR", "PurchaseLocation", Localization.Localizer.GetString((CYDETOR.TelroNex.Invoicing.Purchase.FilterString.PurchaseLocation)), FilterControlType.Location);
        /// <summary>
        /// Defaults to All, and nothing in this class adds it to the SearchCriteria; it only shows
        /// up as text in GetFilterOptionsText.
        /// </summary>
        protected CancelledDocumentOption myIsPrintCancelled = CancelledDocumentOption.All;
        protected PurchaseReturnReportTypeOption myReportTypeOption = PurchaseReturnReportTypeOption.PrintPurchaseReturnListing;
        
        /// <summary>
        /// Sets the stored version to 3, the same value InitCurrentVersion assigns as the current
        /// version.
        /// </summary>
        public PurchaseReturnReportingCommonCriteria()
        {
            myVersion = 3;
        }

        public override void InitCurrentVersion()
        {
            myCurrentVersion = 3;
        }

        /// <summary>
        /// Each call builds a new SearchCriteria but adds the same Filter instances, so changes
        /// made through the filter properties show in later results. The item filters of
        /// PurchaseReturnDetailReportingCriteria are not added here, and neither is the cancelled
        /// option.
        /// </summary>
        public SearchCriteria GetSearchCriteria()
        {
            SearchCriteria Result = new SearchCriteria();

            Result.AddFilter(myDateFilter);
            Result.AddFilter(myAgentFilter);
            Result.AddFilter(myCurrencyFilter);
            Result.AddFilter(myCreditorFilter);
            Result.AddFilter(myDocumentNoFilter);
            Result.AddFilter(myAreaFilter);
            Result.AddFilter(myCreditorTypeFilter);
            Result.AddFilter(myPurchaseLocationFilter);
            // With MatchAll set, a return must satisfy every active filter. For example, a date
            // range plus one creditor code keeps only that creditor's returns inside the range.
            Result.MatchAll = true;

            return Result;
        }

        /// <summary>
        /// The filter properties are read-only references, so callers change a filter's contents
        /// rather than replace it.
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

        public CancelledDocumentOption IsPrintCancelled
        {
            get { return myIsPrintCancelled; }
            set { myIsPrintCancelled = value; }
        }

        public PurchaseReturnReportTypeOption ReportTypeOption
        {
            get { return myReportTypeOption; }
            set { myReportTypeOption = value; }
        }

        public OutStandingPrintingOption OutStandingPrintingOption
        {
            get { return myOutStandingPrintingOption; }
            set { myOutStandingPrintingOption = value; }
        }

        /// <summary>
        /// Builds the lines that describe the chosen filters. It starts from the base list and adds
        /// the cancelled-document text. Then it adds each filter's readable text in a fixed order:
        /// date, document no, creditor, creditor type, agent, currency, area, purchase location.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList Result = base.GetFilterOptionsText();

            // Added unconditionally, so this line appears even when no filter is set.
            Result.Add(GetCancelledDocumentOptionText(myIsPrintCancelled));

            string FilterText;

            // An empty string from BuildReadableText is treated as "filter not set", and that
            // filter adds no line.
            FilterText = myDateFilter.BuildReadableText(false);
            if (FilterText.Length > 0)
                Result.Add(Localization.Localizer.GetString((CYDETOR.TelroNex.Invoicing.Purchase.FilterString.ReportDate), FilterText));

            FilterText = myDocumentNoFilter.BuildReadableText(false);
            if (FilterText.Length > 0)
                Result.Add(FilterText);

            FilterText = myCreditorFilter.BuildReadableText(false);
            if (FilterText.Length > 0)
                Result.Add(FilterText);

            FilterText = myCreditorTypeFilter.BuildReadableText(false);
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

            FilterText = myPurchaseLocationFilter.BuildReadableText(false);
            if (FilterText.Length > 0)
                Result.Add(FilterText);

            if (Result.Count == 0)
                Result.Add(Localization.Localizer.GetString(ReportCriteriaStringId.NoFilter));

            return Result;
        }
    }

    /// <summary>
    /// Criteria for the purchase return listing report, adding grouping and sorting to the common
    /// settings.
    /// </summary>
    [Serializable]
    public class PurchaseReturnReportingCriteria : PurchaseReturnReportingCommonCriteria
    {
        /// <summary>
        /// Sorting defaults to Date, while grouping keeps the enum default.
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
        /// Appends the localized group-by line and then the sort-by line after the base report
        /// options, which sets their display order.
        /// </summary>
        protected override ArrayList GetReportOptionsText()
        {
            ArrayList Result = base.GetReportOptionsText();

            Result.Add(GetGroupByText(Localization.Localizer.GetString(myGroupBy)));
            Result.Add(GetSortByText(Localization.Localizer.GetString(mySortBy)));

            return Result;
        }
    }

    /// <summary>
    /// Criteria for the detail listing report, adding item-line filters and item package options to
    /// the common document filters.
    /// </summary>
    [Serializable]
    public class PurchaseReturnDetailReportingCriteria : PurchaseReturnReportingCommonCriteria
    {
        protected Filter myItemCode = new Filter("PRDTL", "ItemCode", Localization.Localizer.GetString((CYDETOR.TelroNex.Invoicing.Purchase.FilterString.ItemCode)), FilterControlType.Item);
        protected Filter myItemGroup = new Filter("I", "ItemGroup", Localization.Localizer.GetString((CYDETOR.TelroNex.Invoicing.Purchase.FilterString.ItemGroup)), FilterControlType.ItemGroup);
        protected Filter myItemType = new Filter("I", "ItemType", Localization.Localizer.GetString((CYDETOR.TelroNex.Invoicing.Purchase.FilterString.ItemType)), FilterControlType.ItemType);
        protected Filter myLocation = new Filter("PRDTL", "Location", Localization.Localizer.GetString((CYDETOR.TelroNex.Invoicing.Purchase.FilterString.Location)), FilterControlType.Location);
        protected Filter myProjNo = new Filter("PRDTL", "ProjNo", Localization.Localizer.GetString((CYDETOR.TelroNex.Invoicing.Purchase.FilterString.ProjectNo)), FilterControlType.Project);
        protected Filter myDeptNo = new Filter("PRDTL", "DeptNo", Localization.Localizer.GetString((CYDETOR.TelroNex.Invoicing.Purchase.FilterString.DepartmentNo)), FilterControlType.Department);
        /// <summary>
        /// This is a separate field from the listing criteria's mySortBy, because the two classes
        /// are siblings; it uses the detail enums and defaults to Date.
        /// </summary>
        protected DetailListingSortByOption mySortBy = DetailListingSortByOption.Date;
        protected DetailListingGroupByOption myGroupBy;
        /// <summary>
        /// Only stored and exposed through AdvancedOptions; it adds no text to the filter or report
        /// option lines.
        /// </summary>
        private bool myAdvancedOptions;
        private bool myItemPackageDetailEnable;
        private bool myExcItemPackageMaster;

        public Filter ItemCodeFilter
        {
            get { return myItemCode; }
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
        /// Takes the common filter lines first, then appends the item code, group, type, location,
        /// project and department text in that order, each only when its text is not empty.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList Result = base.GetFilterOptionsText();

            string FilterText;

            FilterText = myItemCode.BuildReadableText(false);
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

            // The two package flags add fixed localized lines only when true; false adds nothing.
            if (myItemPackageDetailEnable)
                Result.Add(Localization.Localizer.GetString((CYDETOR.TelroNex.Invoicing.Purchase.FilterString.ItemPackageDetailEnable)));

            if (myExcItemPackageMaster)
                Result.Add(Localization.Localizer.GetString((CYDETOR.TelroNex.Invoicing.Purchase.FilterString.ExcItemPackageMaster)));

            return Result;
        }

        /// <summary>
        /// Same shape as the listing override, but it localizes the detail group-by and sort-by
        /// enums.
        /// </summary>
        protected override ArrayList GetReportOptionsText()
        {
            ArrayList Result = base.GetReportOptionsText();

            Result.Add(GetGroupByText(Localization.Localizer.GetString(myGroupBy)));
            Result.Add(GetSortByText(Localization.Localizer.GetString(mySortBy)));

            return Result;
        }
    }

    /// <summary>
    /// Report type handler whose designer data comes from PurchaseReturnListingReport. It also
    /// attaches the GST controls to the designer.
    /// </summary>
    public class PurchaseReturnReportTypeHandler : PurchaseReportTypeHandlerHelper
    {
        /// <summary>
        /// Creates the listing report for the given database setting and returns its report
        /// designer data source.
        /// </summary>
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            return PurchaseReturnListingReport.Create(dbSetting).GetReportDesignerDataSource();
        }

        public override void InitReportDesigner(DBSetting dbSetting, DevExpress.XtraReports.UserDesigner.XRDesignBarManager xrDesignBarManager, DevExpress.XtraBars.BarSubItem editMenu, DevExpress.XtraReports.UserDesigner.XRDesignPanel designPanel)
        {
            // The instance is not used after construction, so whatever it does to the designer
            // happens in the constructor. That constructor gets the bar manager, edit menu, panel
            // and the relation name PurchaseReturnTaxSummaryRelation.
            CYDETOR.TelroNex.Report.AddInsertGSTControlsIntoReportDesigner handler = new CYDETOR.TelroNex.Report.AddInsertGSTControlsIntoReportDesigner(dbSetting, xrDesignBarManager, editMenu, designPanel, "PurchaseReturnTaxSummaryRelation");
        }
    }

    /// <summary>
    /// Handler for the purchase return listing layout, using the document listing designer data
    /// source.
    /// </summary>
    public class PurchaseReturnListingReportTypeHandler : PurchaseReportTypeHandlerHelper
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            // Passes null as the only argument to GetDocumentListingReportDesignerDataSource.
            return PurchaseReturnListingReport.Create(dbSetting).GetDocumentListingReportDesignerDataSource(null);
        }
    }

    /// <summary>
    /// Handler for the detail listing layout, taking its designer data source from
    /// PurchaseReturnDetailListingReport.
    /// </summary>
    public class PurchaseReturnDetailListingReportTypeHandler : PurchaseReportTypeHandlerHelper
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            return PurchaseReturnDetailListingReport.Create(dbSetting).GetDetailListingReportDesignerDataSource();
        }

    }
}
