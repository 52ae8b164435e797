/*
 * Holds a user's choices for the invoice listing and invoice detail listing reports, and maps
 * report types to the data sources their designers use. The common criteria class keeps the
 * document-level filters on invoice and debtor fields and the report type, cancelled-document and
 * UOM options. It turns those filters into a match-all SearchCriteria and into readable lines that
 * describe the chosen filters. Two subclasses add group-by and sort-by choices; the detail one
 * also adds item-line filters and item package flags, and each appends its own lines after the
 * base list. Three handler classes give each report type's designer its data source from the
 * matching listing report object.
 */
using System;
using System.Data;
using System.IO;
using System.Collections;

using DevExpress.XtraGrid.Columns;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UserDesigner;

using CYDETOR.Data;
using CYDETOR.XtraUtils;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Invoicing.Sales.Invoice
{
    /// <summary>
    /// Criteria objects are serializable, so every field added here or in a subclass must be
    /// serializable too.
    /// </summary>
    [Serializable]
    public class InvoiceReportingCommonCriteria : ReportCriteria
    {
        /// <summary>
        /// With no initializer, the UOM option starts at its enum's default (zero) value until a
        /// caller sets it.
        /// </summary>
        protected UOMOption myUOMOption;
        /// <summary>
        /// Each filter pairs a prefix with a column name. Invoice fields use "IV", while area code
        /// and debtor type use "D", so any query built from these filters must know both prefixes.
        /// </summary>
        protected Filter myAgentFilter = new Filter("IV", "SalesAgent", Localizer.GetString(CommonString.SalesAgent), FilterControlType.SalesAgent);
        protected Filter myDateFilter = new Filter("IV", "DocDate", Localizer.GetString(CommonString.DocDate), FilterControlType.Date);
        protected Filter myDocumentNoFilter = new Filter("IV", "DocNo", Localizer.GetString(CommonString.DocNo), FilterControlType.Invoice);
        protected Filter myDebtorFilter = new Filter("IV", "DebtorCode", Localizer.GetString(CommonString.DebtorCode), FilterControlType.Debtor);
        protected Filter myCurrencyFilter = new Filter("IV", "CurrencyCode", Localizer.GetString(CommonString.CurrencyCode), FilterControlType.Currency);
        protected Filter myAreaFilter = new Filter("D", "AreaCode", Localizer.GetString(CommonString.AreaCode), FilterControlType.Area);
        protected Filter myDebtorTypeFilter = new Filter("D", "DebtorType", Localizer.GetString(CommonString.DebtorType), FilterControlType.DebtorType);
        protected Filter mySalesLocationFilter = new Filter("IV", "SalesLocation", Localizer.GetString(CommonString.SalesLocation), FilterControlType.Location);
        /// <summary>
        /// By default the criteria print the invoice listing and cover only documents that are not
        /// cancelled.
        /// </summary>
        protected InvoiceListingReportTypeOption myReportTypeOption = InvoiceListingReportTypeOption.PrintInvoiceListing;
        protected CancelledDocumentOption myCancelledDocumentOption = CancelledDocumentOption.UnCancelled;

        public InvoiceReportingCommonCriteria()
            : base()
        {
            // The constructor and InitCurrentVersion both use 4. If one changes and the other does
            // not, the stored version and the current version no longer match.
            myVersion = 4;
        }

        public override void InitCurrentVersion()
        {
            myCurrentVersion = 4;
        }

        /// <summary>
        /// Each call builds a new SearchCriteria holding the eight document-level filters and sets
        /// MatchAll before returning. The item filters of InvoiceDetailReportingCriteria are not
        /// added here, because this method is not virtual and the subclass does not replace it.
        /// </summary>
        public global::CYDETOR.TelroNex.SearchFilter.SearchCriteria GetSearchCriteria()
        {
            SearchCriteria result = new SearchCriteria();
            result.AddFilter(myDateFilter);
            result.AddFilter(myAgentFilter);
            result.AddFilter(myCurrencyFilter);
            result.AddFilter(myDebtorFilter);
            result.AddFilter(myDocumentNoFilter);
            result.AddFilter(myAreaFilter);
            result.AddFilter(myDebtorTypeFilter);
            result.AddFilter(mySalesLocationFilter);

            result.MatchAll = true;
            return result;
        }

        /// <summary>
        /// The filter properties are get-only, so callers change a filter by editing the Filter
        /// object it returns, not by replacing it.
        /// </summary>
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

        public InvoiceListingReportTypeOption ReportTypeOption
        {
            get { return myReportTypeOption; }
            set { myReportTypeOption = value; }
        }

        public CancelledDocumentOption CancelledDocumentOption
        {
            get { return myCancelledDocumentOption; }
            set { myCancelledDocumentOption = value; }
        }

        public UOMOption UOMOption
        {
            get { return myUOMOption; }
            set { myUOMOption = value; }
        }

        /// <summary>
        /// Builds on the base list. The cancelled-document line is always added, then one line per
        /// filter that has readable text, in this order: date, document number, debtor, debtor
        /// type, agent, currency, area, sales location. Their order here differs from the order in
        /// GetSearchCriteria.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList result = base.GetFilterOptionsText();
            
            result.Add(GetCancelledDocumentOptionText(myCancelledDocumentOption));

            string filterText;
            // Only the date text is wrapped in the localized ReportDate string; the other filter
            // texts are added as they come.
            filterText = myDateFilter.BuildReadableText(false);
            // An empty readable text means the filter adds no line.
            if (filterText.Length > 0)
                result.Add(Localizer.GetString(CommonString.ReportDate, filterText));

            filterText = myDocumentNoFilter.BuildReadableText(false);
            if (filterText.Length > 0)
                result.Add(filterText);

            filterText = myDebtorFilter.BuildReadableText(false);
            if (filterText.Length > 0)
                result.Add(filterText);

            filterText = myDebtorTypeFilter.BuildReadableText(false);
            if (filterText.Length > 0)
                result.Add(filterText);

            filterText = myAgentFilter.BuildReadableText(false);
            if (filterText.Length > 0)
                result.Add(filterText);

            filterText = myCurrencyFilter.BuildReadableText(false);
            if (filterText.Length > 0)
                result.Add(filterText);

            filterText = myAreaFilter.BuildReadableText(false);
            if (filterText.Length > 0)
                result.Add(filterText);

            filterText = mySalesLocationFilter.BuildReadableText(false);
            if (filterText.Length > 0)
                result.Add(filterText);

            if (result.Count == 0)
                result.Add(Localizer.GetString(ReportCriteriaStringId.NoFilter));

            return result;			
        }
    }

    [Serializable]
    public class InvoiceReportingCriteria : InvoiceReportingCommonCriteria
    {
        /// <summary>
        /// The group-by option has no initializer, so it starts at its enum's default value;
        /// sorting starts as Date.
        /// </summary>
        protected ListingGroupByOption myGroupBy;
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
        /// Adds the localized sort-by line and then the group-by line after the options the base
        /// class already lists.
        /// </summary>
        protected override ArrayList GetReportOptionsText()
        {
            ArrayList result = base.GetReportOptionsText();
            result.Add(GetSortByText(Localizer.GetString(mySortBy)));
            result.Add(GetGroupByText(Localizer.GetString(myGroupBy)));
            return result;			
        }
    }

    [Serializable]
    public class InvoiceDetailReportingCriteria : InvoiceReportingCommonCriteria
    {
        /// <summary>
        /// Line-level fields use the "IVDTL" prefix and item fields such as group and type use "I".
        /// Like the document-level filters, they must match the prefixes of whatever query consumes
        /// them.
        /// </summary>
        protected Filter myItemCode = new Filter("IVDTL", "ItemCode", Localizer.GetString(CommonString.ItemCode), FilterControlType.Item);
        protected Filter myDeliveryDateFilter = new Filter("IVDTL", "DeliveryDate", Localizer.GetString(CommonString.DeliveryDate), FilterControlType.Date);
        protected Filter myItemGroup = new Filter("I", "ItemGroup", Localizer.GetString(CommonString.ItemGroup), FilterControlType.ItemGroup);
        protected Filter myItemType = new Filter("I", "ItemType", Localizer.GetString(CommonString.ItemType), FilterControlType.ItemType);
        protected Filter myLocation = new Filter("IVDTL", "Location", Localizer.GetString(CommonString.Location), FilterControlType.Location);
        protected Filter myProjNo = new Filter("IVDTL", "ProjNo", Localizer.GetString(CommonString.ProjectNo), FilterControlType.Project);
        protected Filter myDeptNo = new Filter("IVDTL", "DeptNo", Localizer.GetString(CommonString.DepartmentNo), FilterControlType.Department);

        /// <summary>
        /// The advanced-options flag is only stored and exposed here; it adds no line to the filter
        /// or report option text.
        /// </summary>
        private bool myAdvancedOptions = false;
        protected DetailListingGroupByOption myGroupBy;
        protected DetailListingSortByOption mySortBy = DetailListingSortByOption.Date;
        /// <summary>
        /// Both item package flags start false. Each adds one fixed localized line to the filter
        /// text only when it is true.
        /// </summary>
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
        /// The common override runs first, so the document-level lines, and the cancelled-document
        /// line, come before the item-level lines. Item lines follow in this order: item code,
        /// delivery date, item group, item type, location, project, department, then the package
        /// flags.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList result = base.GetFilterOptionsText();

            string filterText;
            filterText = myItemCode.BuildReadableText(false);
            if (filterText.Length > 0)
                result.Add(filterText);

            filterText = myDeliveryDateFilter.BuildReadableText(false);
            if (filterText.Length > 0)
                result.Add(filterText);

            filterText = myItemGroup.BuildReadableText(false);
            if (filterText.Length > 0)
                result.Add(filterText);

            filterText = myItemType.BuildReadableText(false);
            if (filterText.Length > 0)
                result.Add(filterText);

            filterText = myLocation.BuildReadableText(false);
            if (filterText.Length > 0)
                result.Add(filterText);

            filterText = myProjNo.BuildReadableText(false);
            if (filterText.Length > 0)
                result.Add(filterText);

            filterText = myDeptNo.BuildReadableText(false);
            if (filterText.Length > 0)
                result.Add(filterText);

            // The package flag lines come last, after every filter line.
            if (myItemPackageDetailEnable)
                result.Add(Localizer.GetString(CommonString.ItemPackageDetailEnable));

            if (myExcItemPackageMaster)
                result.Add(Localizer.GetString(CommonString.ExcItemPackageMaster));

            return result;			
        }

        /// <summary>
        /// Uses the same pattern as the summary criteria, but localizes the detail-specific sort
        /// and group enums instead.
        /// </summary>
        protected override ArrayList GetReportOptionsText()
        {
            ArrayList result = base.GetReportOptionsText();
            result.Add(GetSortByText(Localizer.GetString(mySortBy)));
            result.Add(GetGroupByText(Localizer.GetString(myGroupBy)));
            return result;
        }
    }

    /// <summary>
    /// Supplies the designer for the invoice report type. The data source comes from
    /// InvoiceListingReport, and the designer gains GST controls.
    /// </summary>
    public class InvoiceReportTypeHandler : SalesReportTypeHandlerHelper
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            // A report object is created for the given DBSetting on each call, and only its
            // designer data source is returned.
            return InvoiceListingReport.Create(dbSetting).GetReportDesignerDataSource();
        }

        public override void InitReportDesigner(DBSetting dbSetting, XRDesignBarManager xrDesignBarManager, DevExpress.XtraBars.BarSubItem editMenu, XRDesignPanel designPanel)
        {
            // The created object is not stored, so whatever it does to the bar manager, edit menu
            // and panel happens in its constructor. The string names the relation it is given to
            // work with.
            new AddInsertGSTControlsIntoReportDesigner(dbSetting, xrDesignBarManager, editMenu, designPanel, "InvoiceTaxSummaryRelation");
        }
    }

    public class InvoiceListingReportTypeHandler : SalesReportTypeHandlerHelper
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            // The listing designer source comes from the same report class as the invoice report
            // type, through a different method, and is given a null argument.
            return InvoiceListingReport.Create(dbSetting).GetDocumentListingReportDesignerDataSource(null);
        }
    }

    public class InvoiceDetailListingReportTypeHandler : SalesReportTypeHandlerHelper
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            // The detail listing uses its own report class, so its designer sees the detail
            // listing data source rather than the document listing one.
            return InvoiceDetailListingReport.Create(dbSetting).GetDetailListingReportDesignerDataSource();
        }
    }
}
