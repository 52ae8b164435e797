/*
 * Holds the serializable criteria objects for cash purchase reports and the handlers that give the
 * report designer its data sources. The common criteria class builds eight filters over the "CP"
 * and "D" table aliases. It joins them into a match-all SearchCriteria and turns every non-empty
 * filter into a readable line for the report header. The listing subclass adds group and sort
 * choices. The detail subclass adds its own group and sort choices, item, delivery, location,
 * project and department filters on the "CPDTL" and "I" aliases, and two item-package flags. Each
 * handler builds a listing or detail listing report for a DBSetting and returns one of its
 * designer data sources.
 */
using System;
using System.Text;
using System.Data;
using System.Data.OleDb;
using System.Collections;
using System.IO;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Xml.Serialization;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Application;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase;

namespace CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase
{
	#region Classes

	/// <summary>
	/// Criteria shared by the listing and detail cash purchase reports: filters, the
	/// cancelled-document choice, the report type and the outstanding-printing option. Subclasses
	/// extend the filter and option text by calling the base text builders first and then appending
	/// to that list.
	/// </summary>
	[Serializable]
	public class CashPurchaseReportingCommonCriteria : ReportCriteria
	{
        /// <summary>
        /// Has no initializer, so it starts at the enum's zero value until a caller sets it.
        /// </summary>
        protected OutStandingPrintingOption myOutStandingPrintingOption;
		/// <summary>
		/// Each filter is tied to a table alias and column, here "CP" and DocDate. Its caption is
		/// localized once, when the field is initialized. Creditor type and area use the "D" alias
		/// instead of "CP".
		/// </summary>
		protected Filter myDateFilter = new Filter("CP", "DocDate", Localizer.GetString(FilterString.DocumentDate), FilterControlType.Date);
		protected Filter myDocumentNoFilter = new Filter("CP", "DocNo", Localizer.GetString(FilterString.DocumentNo), FilterControlType.CashPurchase);
		protected Filter myCreditorFilter = new Filter("CP", "CreditorCode", Localizer.GetString(FilterString.CreditorCode), FilterControlType.Creditor);
		protected Filter myCreditorTypeFilter = new Filter("D", "CreditorType", Localizer.GetString(FilterString.CreditorType), FilterControlType.CreditorType);
		protected Filter myAgentFilter = new Filter("CP", "PurchaseAgent", Localizer.GetString(FilterString.PurchaseAgent), FilterControlType.PurchaseAgent);
		protected Filter myCurrencyFilter = new Filter("CP", "CurrencyCode", Localizer.GetString(FilterString.CurrencyCode), FilterControlType.Currency);
		protected Filter myAreaFilter = new Filter("D", "AreaCode", Localizer.GetString(FilterString.AreaCode), FilterControlType.Area);
		protected Filter myPurchaseLocationFilter = new Filter("CP", "PurchaseLocation", Localizer.GetString(FilterString.PurchaseLocation), FilterControlType.Location);
		/// <summary>
		/// By default cancelled documents are not excluded, because the option starts at All.
		/// </summary>
		protected CancelledDocumentOption myIsPrintCancelled = CancelledDocumentOption.All;
		protected CashPurchaseReportTypeOption myReportTypeOption = CashPurchaseReportTypeOption.PrintCashPurchaseListing;

		public CashPurchaseReportingCommonCriteria()
		{
			// Set to the same value that InitCurrentVersion assigns to myCurrentVersion, so a new
			// instance matches the current version.
			myVersion = 3;
		}

		public override void InitCurrentVersion()
		{
			myCurrentVersion = 3;
		}

		/// <summary>
		/// Builds a fresh SearchCriteria on each call from the same filter instances. Edits made
		/// through the filter properties therefore show up in the next call. The cancelled,
		/// report-type and outstanding options are not filters and are not added here.
		/// </summary>
		public SearchCriteria GetSearchCriteria()
		{
			SearchCriteria searchCriteria = new SearchCriteria();
			searchCriteria.AddFilter(myDateFilter);
			searchCriteria.AddFilter(myAgentFilter);
			searchCriteria.AddFilter(myCurrencyFilter);
			searchCriteria.AddFilter(myCreditorFilter);
			searchCriteria.AddFilter(myDocumentNoFilter);
			searchCriteria.AddFilter(myAreaFilter);
			searchCriteria.AddFilter(myCreditorTypeFilter);
			searchCriteria.AddFilter(myPurchaseLocationFilter);
			// All added filters must match together; they are not alternatives.
			searchCriteria.MatchAll = true;
			return searchCriteria;
		}

		/// <summary>
		/// The filter properties are read-only. Callers change a filter's settings but cannot
		/// replace the filter object.
		/// </summary>
		public Filter DateFilter
		{ get { return myDateFilter; } }

		public Filter DocumentFilter
		{ get { return myDocumentNoFilter; } }

		public Filter CreditorFilter
		{ get { return myCreditorFilter; } }

		public Filter CreditorTypeFilter
		{ get { return myCreditorTypeFilter; } }

		public Filter AgentFilter
		{ get { return myAgentFilter; } }

		public Filter CurrencyFilter
		{ get { return myCurrencyFilter; } }

		public Filter AreaFilter
		{ get { return myAreaFilter; } }

		public Filter PurchaseLocationFilter
		{ get { return myPurchaseLocationFilter; } }

		public CancelledDocumentOption IsPrintCancelled
		{ get { return myIsPrintCancelled; } set { myIsPrintCancelled = value; } }

		public CashPurchaseReportTypeOption ReportTypeOption
		{ get { return myReportTypeOption; } set { myReportTypeOption = value; } }

        public OutStandingPrintingOption OutStandingPrintingOption
        { get { return myOutStandingPrintingOption; } set { myOutStandingPrintingOption = value; } }

        /// <summary>
        /// Starts from the base list, always adds the cancelled-document line, then adds one line
        /// per filter in a fixed order. A filter whose readable text is empty adds nothing.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList list = base.GetFilterOptionsText();
            // Added without a condition, so the cancelled choice always appears, even when it is
            // All.
            list.Add(base.GetCancelledDocumentOptionText(myIsPrintCancelled));
            string readableFilterText;

            // Only the date text is wrapped in the localized ReportDate format. The other filters'
            // text is added as it comes from BuildReadableText.
            readableFilterText = myDateFilter.BuildReadableText();
            // Empty text means the filter is unset, so it adds no line.
            if (readableFilterText.Length > 0)
                list.Add(Localizer.GetString(FilterString.ReportDate, readableFilterText));

            readableFilterText = myDocumentNoFilter.BuildReadableText();
            if (readableFilterText.Length > 0)
                list.Add(readableFilterText);

            readableFilterText = myCreditorFilter.BuildReadableText();
            if (readableFilterText.Length > 0)
                list.Add(readableFilterText);

            readableFilterText = myCreditorTypeFilter.BuildReadableText();
            if (readableFilterText.Length > 0)
                list.Add(readableFilterText);

            readableFilterText = myAgentFilter.BuildReadableText();
            if (readableFilterText.Length > 0)
                list.Add(readableFilterText);

            readableFilterText = myCurrencyFilter.BuildReadableText();
            if (readableFilterText.Length > 0)
                list.Add(readableFilterText);

            readableFilterText = myAreaFilter.BuildReadableText();
            if (readableFilterText.Length > 0)
                list.Add(readableFilterText);            

            readableFilterText = myPurchaseLocationFilter.BuildReadableText();
            if (readableFilterText.Length > 0)
                list.Add(readableFilterText);

            if (list.Count == 0)
                list.Add(Localizer.GetString(ReportCriteriaStringId.NoFilter));

            return list;
        }
	}

	/// <summary>
	/// Listing criteria that add a group-by and sort-by choice, defaulting to no grouping and
	/// sorting by date.
	/// </summary>
	[Serializable]
	public class CashPurchaseReportingCriteria : CashPurchaseReportingCommonCriteria
	{
		protected ListingGroupByOption myGroupBy = ListingGroupByOption.None;
		protected ListingSortByOption mySortBy = ListingSortByOption.Date;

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
        /// Appends the localized group-by line and then the sort-by line after whatever options the
        /// base class lists.
        /// </summary>
        protected override System.Collections.ArrayList GetReportOptionsText()
        {
            ArrayList list = base.GetReportOptionsText();
            list.Add(base.GetGroupByText(Localizer.GetString(myGroupBy)));
            list.Add(base.GetSortByText(Localizer.GetString(mySortBy)));
            return list;
        }
	}

    /// <summary>
    /// Criteria for the detail listing. Detail-row filters use the "CPDTL" alias and item filters
    /// use "I". The inherited GetSearchCriteria does not include these filters, so they are reached
    /// through the properties below.
    /// </summary>
    [Serializable]
    public class CashPurchaseDetailReportingCriteria : CashPurchaseReportingCommonCriteria
    {
        protected Filter myItemCode = new Filter("CPDTL", "ItemCode", Localizer.GetString(FilterString.ItemCode), FilterControlType.Item);
        protected Filter myDeliveryDateFilter = new Filter("CPDTL", "DeliveryDate", Localizer.GetString(FilterString.DeliveryDate), FilterControlType.Date);
        protected Filter myItemGroup = new Filter("I", "ItemGroup", Localizer.GetString(FilterString.ItemGroup), FilterControlType.ItemGroup);
        protected Filter myItemType = new Filter("I", "ItemType", Localizer.GetString(FilterString.ItemType), FilterControlType.ItemType);
        protected Filter myLocation = new Filter("CPDTL", "Location", Localizer.GetString(FilterString.Location), FilterControlType.Location);
        protected Filter myProjNo = new Filter("CPDTL", "ProjNo", Localizer.GetString(FilterString.ProjectNo), FilterControlType.Project);
        protected Filter myDeptNo = new Filter("CPDTL", "DeptNo", Localizer.GetString(FilterString.DepartmentNo), FilterControlType.Department);
        /// <summary>
        /// Uses detail-specific enums, separate from the listing class's options, with the same
        /// defaults: no grouping and sorting by date.
        /// </summary>
        protected DetailListingGroupByOption myGroupBy = DetailListingGroupByOption.None;
        protected DetailListingSortByOption mySortBy = DetailListingSortByOption.Date;        
        private bool myAdvancedOptions = false;

        /// <summary>
        /// When true, each package flag adds one fixed localized line to the filter text.
        /// </summary>
        private bool myItemPackageDetailEnable = false;
        private bool myExcItemPackageMaster = false;

        public Filter ItemCodeFilter
        { get { return myItemCode; } }

        public Filter DeliveryDateFilter
        { get { return myDeliveryDateFilter; } }

        public Filter ItemGroupFilter
        { get { return myItemGroup; } }

        public Filter ItemTypeFilter
        { get { return myItemType; } }

        public Filter LocationFilter
        { get { return myLocation; } }

        public Filter ProjecNoFilter
        { get { return myProjNo; } }

        public Filter DeptNoFilter
        { get { return myDeptNo; } }

        public bool AdvancedOptions
        { get { return myAdvancedOptions; } set { myAdvancedOptions = value; } }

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
        /// Runs the common text builder first, which already holds the cancelled line and the eight
        /// common filters. It then appends the detail filters in declaration order, followed by any
        /// set package flags.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList list = base.GetFilterOptionsText();
            // Starts as null but is assigned before it is first read.
            string readableFilterText = null;

            readableFilterText = myItemCode.BuildReadableText();
            if (readableFilterText.Length > 0)
                list.Add(readableFilterText);

            readableFilterText = myDeliveryDateFilter.BuildReadableText();
            if (readableFilterText.Length > 0)
                list.Add(readableFilterText);

            readableFilterText = myItemGroup.BuildReadableText();
            if (readableFilterText.Length > 0)
                list.Add(readableFilterText);

            readableFilterText = myItemType.BuildReadableText();
            if (readableFilterText.Length > 0)
                list.Add(readableFilterText);

            readableFilterText = myLocation.BuildReadableText();
            if (readableFilterText.Length > 0)
                list.Add(readableFilterText);

            readableFilterText = myProjNo.BuildReadableText();
            if (readableFilterText.Length > 0)
                list.Add(readableFilterText);

            readableFilterText = myDeptNo.BuildReadableText();
            if (readableFilterText.Length > 0)
                list.Add(readableFilterText);

            // The flags are independent, so both lines can appear together.
            if (myItemPackageDetailEnable)
                list.Add(Localizer.GetString(FilterString.ItemPackageDetailEnable));

            if (myExcItemPackageMaster)
                list.Add(Localizer.GetString(FilterString.ExcItemPackageMaster));

            return list;
        }

        /// <summary>
        /// Same pattern as the listing criteria, but it localizes the detail enum values.
        /// </summary>
        protected override System.Collections.ArrayList GetReportOptionsText()
        {
            ArrayList list = base.GetReportOptionsText();
            list.Add(base.GetGroupByText(Localizer.GetString(myGroupBy)));
            list.Add(base.GetSortByText(Localizer.GetString(mySortBy)));
            return list;
        }
    }
	#endregion

	#region ReportHandlers

	/// <summary>
	/// Handler for the cash purchase document report. Its designer data source comes from the
	/// listing report object's GetReportDesignerDataSource.
	/// </summary>
	public class CashPurchaseReportTypeHandler : PurchaseReportTypeHandlerHelper
	{
		public override object GetDesignerDataSource(DBSetting dbSetting)
		{ 
			// A new report object is created for the given DBSetting on every call.
			return CashPurchaseListingReport.Create(dbSetting).GetReportDesignerDataSource(); 
		}

        /// <summary>
        /// Adds GST controls to the designer, tied to the "CashPurchaseTaxSummaryRelation" relation
        /// name.
        /// </summary>
        public override void InitReportDesigner(DBSetting dbSetting, DevExpress.XtraReports.UserDesigner.XRDesignBarManager xrDesignBarManager, DevExpress.XtraBars.BarSubItem editMenu, DevExpress.XtraReports.UserDesigner.XRDesignPanel designPanel)
        {
			// The constructed object is not kept; the work happens when the constructor runs with
			// the designer bar, menu and panel.
			new CYDETOR.TelroNex.Report.AddInsertGSTControlsIntoReportDesigner(dbSetting, xrDesignBarManager, editMenu, designPanel, "CashPurchaseTaxSummaryRelation");
		}
	}

	/// <summary>
	/// Handler for the listing report. It uses the same report class as the document handler but
	/// asks for the document-listing data source.
	/// </summary>
	public class CashPurchaseListingReportTypeHandler : PurchaseReportTypeHandlerHelper
	{
		public override object GetDesignerDataSource(DBSetting dbSetting)
		{ 
			// Passes null as the only argument to GetDocumentListingReportDesignerDataSource.
			return CashPurchaseListingReport.Create(dbSetting).GetDocumentListingReportDesignerDataSource(null); 
		}
	}

    /// <summary>
    /// Handler for the detail listing report. It draws on CashPurchaseDetailListingReport instead
    /// of the listing report.
    /// </summary>
    public class CashPurchaseDetailListingReportTypeHandler : PurchaseReportTypeHandlerHelper
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            return CashPurchaseDetailListingReport.Create(dbSetting).GetDetailListingReportDesignerDataSource();
        }
    }	
	#endregion
}
