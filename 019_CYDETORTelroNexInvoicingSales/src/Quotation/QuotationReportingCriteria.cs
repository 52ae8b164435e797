/*
 * Three serializable criteria classes carry the user's choices for quotation listing, detail
 * listing and outstanding reports. QuotationReportingCriteria and QuotationDetailReportingCriteria
 * extend the common quotation criteria with sort and group options. The detail class also adds
 * seven line-level filters under aliases "QTDTL" and "I", plus item package flags. Each override
 * of the option-text methods calls the base version first and appends its own lines.
 * QuotationOutStandingReportingCriteria instead derives directly from ReportCriteria and declares
 * the shared filters again. It adds a from/to date range, a print option and a partial-completed
 * flag, and has no DocDate filter.
 */
using System;

using CYDETOR.Localization;
using CYDETOR.Data;
using System.Collections;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.Invoicing.Sales.Quotation
{
    [Serializable]
    public class QuotationReportingCriteria : QuotationReportingCommonCriteria
    {
        /// <summary>
        /// Sorting starts at Date. myGroupBy is not initialised, so it holds the enum's default
        /// value.
        /// </summary>
        protected ListingSortByOption mySortBy = ListingSortByOption.Date;
        protected ListingGroupByOption myGroupBy;
        /// <summary>
        /// The empty constructor still runs the base constructor, which sets the version to 3.
        /// </summary>
        public QuotationReportingCriteria()
        {
        }

        #region Properties
        public ListingGroupByOption GroupBy
        {
            get { return this.myGroupBy; }
            set { this.myGroupBy = value; }
        }
        public ListingSortByOption SortBy
        {
            get { return this.mySortBy; }
            set { this.mySortBy = value; }
        }
        #endregion
        #region Protected
        /// <summary>
        /// Appends the sort line and then the group line after the base report options. Each enum
        /// value is first localized with Localizer.GetString, then wrapped by the base
        /// GetSortByText or GetGroupByText.
        /// </summary>
        protected override ArrayList GetReportOptionsText()
        {
            ArrayList reportOptionText = base.GetReportOptionsText();
            reportOptionText.Add(base.GetSortByText(Localizer.GetString(this.mySortBy)));
            reportOptionText.Add(base.GetGroupByText(Localizer.GetString(this.myGroupBy)));
            return reportOptionText;
        }
        #endregion
    }

    [Serializable]
    public class QuotationDetailReportingCriteria : QuotationReportingCommonCriteria
    {
        /// <summary>
        /// Item code, delivery date, location, project and department filters read detail columns
        /// under alias "QTDTL". Item group and item type read columns under alias "I".
        /// </summary>
        protected CYDETOR.TelroNex.SearchFilter.Filter myItemCode = new CYDETOR.TelroNex.SearchFilter.Filter("QTDTL", "ItemCode", Localizer.GetString(CommonString.ItemCode), FilterControlType.Item);
        protected CYDETOR.TelroNex.SearchFilter.Filter myDeliveryDateFilter = new CYDETOR.TelroNex.SearchFilter.Filter("QTDTL", "DeliveryDate", Localizer.GetString(CommonString.DeliveryDate), FilterControlType.Date);
        protected CYDETOR.TelroNex.SearchFilter.Filter myItemGroup = new CYDETOR.TelroNex.SearchFilter.Filter("I", "ItemGroup", Localizer.GetString(CommonString.ItemGroup), FilterControlType.ItemGroupLookupEdit);
        protected CYDETOR.TelroNex.SearchFilter.Filter myItemType = new CYDETOR.TelroNex.SearchFilter.Filter("I", "ItemType", Localizer.GetString(CommonString.ItemType), FilterControlType.ItemTypeLookupEdit);
        protected CYDETOR.TelroNex.SearchFilter.Filter myLocation = new CYDETOR.TelroNex.SearchFilter.Filter("QTDTL", "Location", Localizer.GetString(CommonString.Location), FilterControlType.Location);
        protected CYDETOR.TelroNex.SearchFilter.Filter myProjNo = new CYDETOR.TelroNex.SearchFilter.Filter("QTDTL", "ProjNo", Localizer.GetString(CommonString.ProjectNo), FilterControlType.Project);
        protected CYDETOR.TelroNex.SearchFilter.Filter myDeptNo = new CYDETOR.TelroNex.SearchFilter.Filter("QTDTL", "DeptNo", Localizer.GetString(CommonString.DepartmentNo), FilterControlType.Department);

        /// <summary>
        /// These sort and group fields use the detail listing enums, not the ListingSortByOption
        /// and ListingGroupByOption types of QuotationReportingCriteria.
        /// </summary>
        protected DetailListingSortByOption mySortBy = DetailListingSortByOption.Date;
        protected DetailListingGroupByOption myGroupBy;

        /// <summary>
        /// Only read and written through AdvancedOptions; no option text is produced from it.
        /// </summary>
        private Boolean myAdvancedOptions;
        private bool myItemPackageDetailEnable;
        private bool myExcItemPackageMaster;

        public QuotationDetailReportingCriteria()
            : base()
        {
            // Replaces the ShowAll default from the common criteria, so detail reports start at
            // ShowUnApprovedQuotation.
            this.myIsPrintApproved = IsPrintApprovedDocumentOptions.ShowUnApprovedQuotation;
        }

        #region Properties
        public CYDETOR.TelroNex.SearchFilter.Filter ItemCodeFilter
        {
            get { return this.myItemCode; }
        }
        public CYDETOR.TelroNex.SearchFilter.Filter DeliveryDateFilter
        {
            get { return this.myDeliveryDateFilter; }
        }

        public CYDETOR.TelroNex.SearchFilter.Filter ItemGroupFilter
        {
            get { return this.myItemGroup; }
        }

        public CYDETOR.TelroNex.SearchFilter.Filter ItemTypeFilter
        {
            get { return this.myItemType; }
        }

        public CYDETOR.TelroNex.SearchFilter.Filter LocationFilter
        {
            get { return this.myLocation; }
        }

        /// <summary>
        /// The property name is spelt ProjecNoFilter, and it returns the project number filter.
        /// </summary>
        public CYDETOR.TelroNex.SearchFilter.Filter ProjecNoFilter
        {
            get { return this.myProjNo; }
        }
        public CYDETOR.TelroNex.SearchFilter.Filter DeptNoFilter
        {
            get { return this.myDeptNo; }
        }
        public Boolean AdvancedOptions
        {
            get { return myAdvancedOptions; }
            set { myAdvancedOptions = value; }
        }
        public DetailListingGroupByOption GroupBy
        {
            get { return this.myGroupBy; }
            set { this.myGroupBy = value; }
        }
        public DetailListingSortByOption SortBy
        {
            get { return this.mySortBy; }
            set { this.mySortBy = value; }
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
        #endregion
        #region Protected
        /// <summary>
        /// Runs the common method first, so the cancelled line and the header-level filters come
        /// before the lines added here. It then adds the non-empty texts of the seven detail
        /// filters, one approval line and the package flag lines, in that order.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList filterOptionTexts = base.GetFilterOptionsText();

            string text = this.myItemCode.BuildReadableText(false);
            if (text.Length > 0)
            {
                filterOptionTexts.Add(text);
            }
            text = this.myDeliveryDateFilter.BuildReadableText(false);
            if (text.Length > 0)
            {
                filterOptionTexts.Add(text);
            }
            text = this.myItemGroup.BuildReadableText(false);
            if (text.Length > 0)
            {
                filterOptionTexts.Add(text);
            }
            text = this.myItemType.BuildReadableText(false);
            if (text.Length > 0)
            {
                filterOptionTexts.Add(text);
            }
            text = this.myLocation.BuildReadableText(false);
            if (text.Length > 0)
            {
                filterOptionTexts.Add(text);
            }
            text = this.myProjNo.BuildReadableText(false);
            if (text.Length > 0)
            {
                filterOptionTexts.Add(text);
            }
            text = this.myDeptNo.BuildReadableText(false);
            if (text.Length > 0)
            {
                filterOptionTexts.Add(text);
            }
            // Each of the three known approval choices produces the same IncludeApprovedDoc
            // string, filled with that choice's localized name. Any other value adds no approval
            // line.
            if (this.myIsPrintApproved == IsPrintApprovedDocumentOptions.ShowApprovedQuotation)
            {
                filterOptionTexts.Add(Localizer.GetString(QuotationStringId.IncludeApprovedDoc, Localizer.GetString(IsPrintApprovedDocumentOptions.ShowApprovedQuotation)));
            }
            else if (this.myIsPrintApproved == IsPrintApprovedDocumentOptions.ShowUnApprovedQuotation)
            {
                filterOptionTexts.Add(Localizer.GetString(QuotationStringId.IncludeApprovedDoc, Localizer.GetString(IsPrintApprovedDocumentOptions.ShowUnApprovedQuotation)));
            }
            else if (this.myIsPrintApproved == IsPrintApprovedDocumentOptions.ShowAll)
            {
                filterOptionTexts.Add(Localizer.GetString(QuotationStringId.IncludeApprovedDoc, Localizer.GetString(IsPrintApprovedDocumentOptions.ShowAll)));
            }
            // Show advanced option which user selecte from criteria form
            if (myItemPackageDetailEnable)
            {
                // The two package flags are checked independently, so either line, both lines or
                // neither line can appear.
                filterOptionTexts.Add(Localizer.GetString(CommonString.ItemPackageDetailEnable));
            }
            if (myExcItemPackageMaster)
            {
                filterOptionTexts.Add(Localizer.GetString(CommonString.ExcItemPackageMaster));
            }

            return filterOptionTexts;
        }
        /// <summary>
        /// Appends the sort and group lines in the same way as QuotationReportingCriteria, but uses
        /// the detail listing enums held in this class.
        /// </summary>
        protected override ArrayList GetReportOptionsText()
        {
            ArrayList reportOptionText = base.GetReportOptionsText();
            reportOptionText.Add(base.GetSortByText(Localizer.GetString(this.mySortBy)));
            reportOptionText.Add(base.GetGroupByText(Localizer.GetString(this.myGroupBy)));
            return reportOptionText;
        }
        #endregion
    }

    /// <summary>
    /// Repeats the shared quotation filters itself because it does not extend
    /// QuotationReportingCommonCriteria. A change to the common filter set therefore has to be made
    /// here as well.
    /// </summary>
    [Serializable]
    public class QuotationOutStandingReportingCriteria : CYDETOR.TelroNex.SearchFilter.ReportCriteria
    {
        /// <summary>
        /// Outstanding is the first member, so it is the default value of myPrintOption until
        /// OutStandingQuotationPrintOption is set. The member name Compeleted is spelt as shown.
        /// </summary>
        public enum PrintOption
        { 
            Outstanding,
            Compeleted
        }

        #region Filter Field
        /// <summary>
        /// Uses the same alias, column, caption and control type definitions as the common and
        /// detail criteria, but has no DocDate filter. The report's date range comes from
        /// myFromDate and myToDate instead.
        /// </summary>
        protected CYDETOR.TelroNex.SearchFilter.Filter myAgentFilter = new CYDETOR.TelroNex.SearchFilter.Filter("QT", "SalesAgent", Localizer.GetString(CommonString.SalesAgent), FilterControlType.SalesAgent);
        protected CYDETOR.TelroNex.SearchFilter.Filter myDocumentNoFilter = new CYDETOR.TelroNex.SearchFilter.Filter("QT", "DocNo", Localizer.GetString(CommonString.DocNo), FilterControlType.Quotation);
        protected CYDETOR.TelroNex.SearchFilter.Filter myDebtorFilter = new CYDETOR.TelroNex.SearchFilter.Filter("QT", "DebtorCode", Localizer.GetString(CommonString.DebtorCode), FilterControlType.Debtor);
        protected CYDETOR.TelroNex.SearchFilter.Filter myCurrencyFilter = new CYDETOR.TelroNex.SearchFilter.Filter("QT", "CurrencyCode", Localizer.GetString(CommonString.CurrencyCode), FilterControlType.Currency);
        protected CYDETOR.TelroNex.SearchFilter.Filter myAreaFilter = new CYDETOR.TelroNex.SearchFilter.Filter("D", "AreaCode", Localizer.GetString(CommonString.AreaCode), FilterControlType.Area);
        protected CYDETOR.TelroNex.SearchFilter.Filter myDebtorTypeFilter = new CYDETOR.TelroNex.SearchFilter.Filter("D", "DebtorType", Localizer.GetString(CommonString.DebtorType), FilterControlType.DebtorType);
        protected CYDETOR.TelroNex.SearchFilter.Filter mySalesLocationFilter = new CYDETOR.TelroNex.SearchFilter.Filter("QT", "SalesLocation", Localizer.GetString(CommonString.SalesLocation), FilterControlType.Location);
        protected CYDETOR.TelroNex.SearchFilter.Filter myItemCode = new CYDETOR.TelroNex.SearchFilter.Filter("QTDTL", "ItemCode", Localizer.GetString(CommonString.ItemCode), FilterControlType.Item);
        protected CYDETOR.TelroNex.SearchFilter.Filter myDeliveryDateFilter = new CYDETOR.TelroNex.SearchFilter.Filter("QTDTL", "DeliveryDate", Localizer.GetString(CommonString.DeliveryDate), FilterControlType.Date);
        protected CYDETOR.TelroNex.SearchFilter.Filter myItemGroup = new CYDETOR.TelroNex.SearchFilter.Filter("I", "ItemGroup", Localizer.GetString(CommonString.ItemGroup), FilterControlType.ItemGroupLookupEdit);
        protected CYDETOR.TelroNex.SearchFilter.Filter myItemType = new CYDETOR.TelroNex.SearchFilter.Filter("I", "ItemType", Localizer.GetString(CommonString.ItemType), FilterControlType.ItemTypeLookupEdit);
        protected CYDETOR.TelroNex.SearchFilter.Filter myLocation = new CYDETOR.TelroNex.SearchFilter.Filter("QTDTL", "Location", Localizer.GetString(CommonString.Location), FilterControlType.Location);
        protected CYDETOR.TelroNex.SearchFilter.Filter myProjNo = new CYDETOR.TelroNex.SearchFilter.Filter("QTDTL", "ProjNo", Localizer.GetString(CommonString.ProjectNo), FilterControlType.Project);
        protected CYDETOR.TelroNex.SearchFilter.Filter myDeptNo = new CYDETOR.TelroNex.SearchFilter.Filter("QTDTL", "DeptNo", Localizer.GetString(CommonString.DepartmentNo), FilterControlType.Department);
        #endregion

        protected DetailListingSortByOption mySortBy = DetailListingSortByOption.Date;
        protected DetailListingGroupByOption myGroupBy;

        // for filter range
        protected DateTime myFromDate = DateTime.MinValue;
        /// <summary>
        /// Both dates start at DateTime.MinValue, and the setters store only the date part.
        /// </summary>
        protected DateTime myToDate = DateTime.MinValue;

        /// <summary>
        /// Only read and written through AdvancedOptions; no option text is produced from it.
        /// </summary>
        protected Boolean myAdvancedOptions;
        private PrintOption myPrintOption;

        /// <summary>
        /// default qt o/s is exckud partial completed value
        /// </summary>
        private Boolean myIncludePartialCompleted;
        /// <summary>
        /// Starts at FromTo, the same default as in the common criteria.
        /// </summary>
        protected FilterMode myFilterMode = FilterMode.FromTo;

        /// <summary>
        /// Sets the version to 3, the same value InitCurrentVersion gives myCurrentVersion.
        /// </summary>
        public QuotationOutStandingReportingCriteria()
            : base()
        {
            //auto update system - update after latest
            this.myVersion = 3;
        }
        //For Auto Update System 
        public override void InitCurrentVersion()
        {
            //auto update system - update after latest
            this.myCurrentVersion = 3;
        }

        #region Properties
        public FilterMode FilterMode
        {
            get { return myFilterMode; }
            set { myFilterMode = value; }
        }
        public DateTime FromDate
        {
            get { return this.myFromDate; }
            // value.Date drops the time of day, so 15 March at 14:30 is stored as 15 March at
            // 00:00. The same holds for ToDate.
            set { this.myFromDate = value.Date; }
        }
        public DateTime ToDate
        {
            get { return this.myToDate; }
            set { this.myToDate = value.Date; }
        }

        public CYDETOR.TelroNex.SearchFilter.Filter DocumentFilter
        {
            get { return this.myDocumentNoFilter; }
        }
        public CYDETOR.TelroNex.SearchFilter.Filter DebtorFilter
        {
            get { return this.myDebtorFilter; }
        }
        public CYDETOR.TelroNex.SearchFilter.Filter AgentFilter
        {
            get { return this.myAgentFilter; }
        }
        public CYDETOR.TelroNex.SearchFilter.Filter CurrencyFilter
        {
            get { return this.myCurrencyFilter; }
        }
        public CYDETOR.TelroNex.SearchFilter.Filter AreaFilter
        {
            get { return this.myAreaFilter; }
        }
        public CYDETOR.TelroNex.SearchFilter.Filter DebtorTypeFilter
        {
            get { return this.myDebtorTypeFilter; }
        }
        public CYDETOR.TelroNex.SearchFilter.Filter SalesLocationFilter
        {
            get { return this.mySalesLocationFilter; }
        }
        public CYDETOR.TelroNex.SearchFilter.Filter ItemCodeFilter
        {
            get { return this.myItemCode; }
        }
        public CYDETOR.TelroNex.SearchFilter.Filter DeliveryDateFilter
        {
            get { return this.myDeliveryDateFilter; }
        }

        public CYDETOR.TelroNex.SearchFilter.Filter ItemGroupFilter
        {
            get { return this.myItemGroup; }
        }

        public CYDETOR.TelroNex.SearchFilter.Filter ItemTypeFilter
        {
            get { return this.myItemType; }
        }

        public CYDETOR.TelroNex.SearchFilter.Filter LocationFilter
        {
            get { return this.myLocation; }
        }

        public CYDETOR.TelroNex.SearchFilter.Filter ProjecNoFilter
        {
            get { return this.myProjNo; }
        }
        public CYDETOR.TelroNex.SearchFilter.Filter DeptNoFilter
        {
            get { return this.myDeptNo; }
        }
        public Boolean AdvancedOptions
        {
            get { return myAdvancedOptions; }
            set { myAdvancedOptions = value; }
        }
        public DetailListingGroupByOption GroupBy
        {
            get { return this.myGroupBy; }
            set { this.myGroupBy = value; }
        }
        public DetailListingSortByOption SortBy
        {
            get { return this.mySortBy; }
            set { this.mySortBy = value; }
        }
        /// <summary>
        /// Backs the nested PrintOption enum. It is not included in the option texts built below.
        /// </summary>
        public QuotationOutStandingReportingCriteria.PrintOption OutStandingQuotationPrintOption
        {
            get { return myPrintOption; }
            set { myPrintOption = value; }
        }
        /// <summary>
        /// include partial and completed quotation
        /// </summary>
        public Boolean IncludePartialCompleted
        {
            // Only read and written through this property; no filter or report option text
            // mentions it.
            get { return myIncludePartialCompleted; }
            set { myIncludePartialCompleted = value; }
        }
        #endregion

        #region Protected
        /// <summary>
        /// Unlike the common version, the from and to date lines are added unconditionally, using
        /// ToLongDateString. If the dates were never set, they show the long form of
        /// DateTime.MinValue. The remaining filters are then added when their readable text is
        /// non-empty, first the header filters and then the item-level ones.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList filterOptionTexts = base.GetFilterOptionsText();
            // Both the from and to captions come from CommonString, with the formatted date passed
            // in as the argument.
            filterOptionTexts.Add(Localizer.GetString(CommonString.FromDate, myFromDate.ToLongDateString()));
            filterOptionTexts.Add(Localizer.GetString(CommonString.ToDate, myToDate.ToLongDateString()));

            string text = this.myDocumentNoFilter.BuildReadableText(false);
            if (text.Length > 0)
            {
                filterOptionTexts.Add(text);
            }
            text = this.myDebtorFilter.BuildReadableText(false);
            if (text.Length > 0)
            {
                filterOptionTexts.Add(text);
            }
            text = this.myDebtorTypeFilter.BuildReadableText(false);
            if (text.Length > 0)
            {
                filterOptionTexts.Add(text);
            }
            text = this.myAgentFilter.BuildReadableText(false);
            if (text.Length > 0)
            {
                filterOptionTexts.Add(text);
            }
            text = this.myCurrencyFilter.BuildReadableText(false);
            if (text.Length > 0)
            {
                filterOptionTexts.Add(text);
            }
            text = this.myAreaFilter.BuildReadableText(false);
            if (text.Length > 0)
            {
                filterOptionTexts.Add(text);
            }
            text = this.mySalesLocationFilter.BuildReadableText(false);
            if (text.Length > 0)
            {
                filterOptionTexts.Add(text);
            }

            // The item-level filters follow the same pattern as in
            // QuotationDetailReportingCriteria: each non-empty readable text becomes one line.
            text = this.myItemCode.BuildReadableText(false);
            if (text.Length > 0)
            {
                filterOptionTexts.Add(text);
            }
            text = this.myDeliveryDateFilter.BuildReadableText(false);
            if (text.Length > 0)
            {
                filterOptionTexts.Add(text);
            }
            text = this.myItemGroup.BuildReadableText(false);
            if (text.Length > 0)
            {
                filterOptionTexts.Add(text);
            }
            text = this.myItemType.BuildReadableText(false);
            if (text.Length > 0)
            {
                filterOptionTexts.Add(text);
            }
            text = this.myLocation.BuildReadableText(false);
            if (text.Length > 0)
            {
                filterOptionTexts.Add(text);
            }
            text = this.myProjNo.BuildReadableText(false);
            if (text.Length > 0)
            {
                filterOptionTexts.Add(text);
            }
            text = this.myDeptNo.BuildReadableText(false);
            if (text.Length > 0)
            {
                filterOptionTexts.Add(text);
            }
            if (filterOptionTexts.Count == 0)
            {
                filterOptionTexts.Add(Localizer.GetString(ReportCriteriaStringId.NoFilter));
            }
            return filterOptionTexts;
        }
        /// <summary>
        /// Appends the sort line and then the group line, using the detail listing enums held in
        /// this class.
        /// </summary>
        protected override ArrayList GetReportOptionsText()
        {
            ArrayList reportOptionText = base.GetReportOptionsText();
            reportOptionText.Add(base.GetSortByText(Localizer.GetString(this.mySortBy)));
            reportOptionText.Add(base.GetGroupByText(Localizer.GetString(this.myGroupBy)));
            return reportOptionText;
        }
        #endregion

    }
}
