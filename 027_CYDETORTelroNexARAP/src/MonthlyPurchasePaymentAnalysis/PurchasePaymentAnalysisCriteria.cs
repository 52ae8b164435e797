/*
 * Holds the user's choices for the monthly accounts-payable purchase and payment analysis: a date
 * range, six creditor-side filters, sort and group options, the cancelled-document status and a
 * set of display flags. The form helper loads and saves an instance, reads its filters and flags
 * to build the SQL for Inquire, and reads the flags again when it shapes the report dataset and
 * option table. The three overrides extend the base class's option text lists in a fixed order.
 * They add the dates, every non-empty filter description, the status, the grouping and sorting,
 * and yes/no lines for the flags.
 */
namespace CYDETOR.TelroNex.ARAP.MonthlyPurchasePaymentAnalysis
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using CYDETOR.TelroNex;
    using CYDETOR.Localization;
    using CYDETOR.Misc;
    using CYDETOR.TelroNex.SearchFilter;

    /// <summary>
    /// The form helper stores and reloads instances through PersistenceUtil under the name
    /// PurchasePaymentAnalysisCriteria.setting. A fresh instance from the constructor is used only
    /// when nothing could be loaded.
    /// </summary>
    [Serializable]
    public class PurchasePaymentAnalysisCriteria : ReportCriteria
    {
        /// <summary>
        /// The helper captures the sort and group choices when it runs an inquiry. If they change
        /// afterwards, only the SortID and group columns of the Master table are rewritten, and the
        /// query is not run again.
        /// </summary>
        protected CreditorSortByOption2 mySortBy;
        protected CreditorGroupByOption2 myGroupBy;
        /// <summary>
        /// Selects which cancelled state of documents is reported. The constructor does not set it,
        /// so it starts at the enum's default value.
        /// </summary>
        protected CancelledDocumentOption myPurchasePaymentStatus;
        private bool myIncludeZeroBalance;
        private bool myShowGroupCompany;
        private bool myShowSubCompany;
        private bool myShowPayment;
        /// <summary>
        /// Only the PurchaseAnalysisReport, PurchasePaymentAnalysisReport and PaymentAnalysisReport
        /// values produce a report type line in the other-options text.
        /// </summary>
        protected PurchasePaymentAnalysisStringId myReportType;
        private bool myShowInLocalCurrency;
        /// <summary>
        /// Free text shown only when the currency section is visible and local-currency display is
        /// on. Nothing in this class fills it.
        /// </summary>
        private string myLocalCurrencyInfo;
        private Filter myCreditorFilter;
        /// <summary>
        /// Both agent filters target the same A.PurchaseAgent column. The helper adds the first to
        /// the creditor query and the second to the purchase query, so the two queries can be
        /// filtered by agent independently.
        /// </summary>
        private Filter myPurchaseAgentFilter;
        private Filter myPurchaseAgentFilter2;
        private Filter myAreaFilter;
        private Filter myCurrencyFilter;
        private Filter myCreditorTypeFilter;
        private bool myShowPurchaseAnalysis;
        private bool myIncludeCNDN;
        /// <summary>
        /// The helper uses this as the report name for the data source and the designer. Its
        /// default equals the helper's ReportTypePurchaseAnalysis constant.
        /// </summary>
        private string myReportTypeName;
        private System.Collections.ArrayList arrReadableTextList;
        /// <summary>
        /// When false, the local-currency lines are left out of the option text and the
        /// ShowLocalCurrency column is left out of the report option table.
        /// </summary>
        private bool myCurrencyVisible;
        private bool myBasicView;
        /// <summary>
        /// The property setters store these without a time of day. The helper's Inquire takes its
        /// own date arguments, while the report option table and the filter text read these fields.
        /// </summary>
        private DateTime myFromDate;
        private DateTime myToDate;
        private bool myShowTotalWithTax;

        /// <summary>
        /// Builds every filter against table alias A with a localized caption and a picker type. It
        /// also turns on purchase analysis, IncludeCNDN, currency visibility and the basic view.
        /// </summary>
        public PurchasePaymentAnalysisCriteria()
        {
            this.myCreditorFilter = new Filter("A", "AccNo", Localizer.GetString(ARAPStringId.AccNo, new object[0]), FilterControlType.Creditor);
            this.myPurchaseAgentFilter = new Filter("A", "PurchaseAgent", Localizer.GetString(ARAPStringId.PurchaseAgent, new object[0]), FilterControlType.SalesAgent);
            this.myPurchaseAgentFilter2 = new Filter("A", "PurchaseAgent", Localizer.GetString(ARAPStringId.PurchaseAgent, new object[0]), FilterControlType.SalesAgent);
            this.myAreaFilter = new Filter("A", "AreaCode", Localizer.GetString(ARAPStringId.AreaCode, new object[0]), FilterControlType.Area);
            this.myCurrencyFilter = new Filter("A", "CurrencyCode", Localizer.GetString(ARAPStringId.CurrencyCode, new object[0]), FilterControlType.Currency);
            this.myCreditorTypeFilter = new Filter("A", "CreditorType", Localizer.GetString(ARAPStringId.CreditorType, new object[0]), FilterControlType.CreditorType);
            // Purchase analysis is on by default. GetReportDataSource names the detail table
            // PurchaseAnalysis while this is true and PaymentAnalysis otherwise.
            this.myShowPurchaseAnalysis = true;
            this.myIncludeCNDN = true;
            this.myReportTypeName = "A/P Monthly Purchase Analysis";
            this.arrReadableTextList = new System.Collections.ArrayList();
            this.myCurrencyVisible = true;
            this.myBasicView = true;
            // Uses the same number, 4, that InitCurrentVersion sets for the inherited
            // current-version field.
            this.myVersion = 4;
        }

        public override void InitCurrentVersion()
        {
            this.myCurrentVersion = 4;
        }

        public DateTime FromDate
        {
            get
            {
                return this.myFromDate;
            }
            set
            {
                // Keeps only the date part, so a value at 15:30 is stored as midnight of the same
                // day and the readable text shows whole days.
                this.myFromDate = value.Date;
            }
        }

        public DateTime ToDate
        {
            get
            {
                return this.myToDate;
            }
            set
            {
                this.myToDate = value.Date;
            }
        }

        /// <summary>
        /// The filter properties are read-only references created once in the constructor. Callers
        /// change the contents of these filters, not the instances themselves.
        /// </summary>
        public Filter CreditorFilter
        {
            get
            {
                return this.myCreditorFilter;
            }
        }

        public Filter PurchaseAgentFilter
        {
            get
            {
                return this.myPurchaseAgentFilter;
            }
        }

        public Filter PurchaseAgentFilter2
        {
            get
            {
                return this.myPurchaseAgentFilter2;
            }
        }

        public Filter AreaFilter
        {
            get
            {
                return this.myAreaFilter;
            }
        }

        public Filter CurrencyFilter
        {
            get
            {
                return this.myCurrencyFilter;
            }
        }

        public Filter CreditorTypeFilter
        {
            get
            {
                return this.myCreditorTypeFilter;
            }
        }

        public CreditorSortByOption2 SortBy
        {
            get
            {
                return this.mySortBy;
            }
            set
            {
                this.mySortBy = value;
            }
        }

        public CreditorGroupByOption2 GroupBy
        {
            get
            {
                return this.myGroupBy;
            }
            set
            {
                this.myGroupBy = value;
            }
        }

        public CancelledDocumentOption PurchasePaymentStatus
        {
            get
            {
                return this.myPurchasePaymentStatus;
            }
            set
            {
                this.myPurchasePaymentStatus = value;
            }
        }

        public bool IncludeZeroBalance
        {
            get
            {
                return this.myIncludeZeroBalance;
            }
            set
            {
                this.myIncludeZeroBalance = value;
            }
        }

        /// <summary>
        /// When false, the helper limits both the creditor and the purchase query to rows with
        /// A.IsGroupCompany = 'F'.
        /// </summary>
        public bool ShowGroupCompany
        {
            get
            {
                return this.myShowGroupCompany;
            }
            set
            {
                this.myShowGroupCompany = value;
            }
        }

        public bool ShowSubCompany
        {
            get
            {
                return this.myShowSubCompany;
            }
            set
            {
                this.myShowSubCompany = value;
            }
        }

        public bool ShowPurchaseAnalysis
        {
            get
            {
                return this.myShowPurchaseAnalysis;
            }
            set
            {
                this.myShowPurchaseAnalysis = value;
            }
        }

        public bool IncludeCNDN
        {
            get
            {
                return this.myIncludeCNDN;
            }
            set
            {
                this.myIncludeCNDN = value;
            }
        }

        public bool ShowPayment
        {
            get
            {
                return this.myShowPayment;
            }
            set
            {
                this.myShowPayment = value;
            }
        }

        public PurchasePaymentAnalysisStringId ReportType
        {
            get
            {
                return this.myReportType;
            }
            set
            {
                this.myReportType = value;
            }
        }

        public string ReportTypeName
        {
            get
            {
                return this.myReportTypeName;
            }
            set
            {
                this.myReportTypeName = value;
            }
        }

        /// <summary>
        /// Only Inquire passes this to the analysis; InquireReportBuilder passes false in its
        /// place.
        /// </summary>
        public bool ShowInLocalCurrency
        {
            get
            {
                return this.myShowInLocalCurrency;
            }
            set
            {
                this.myShowInLocalCurrency = value;
            }
        }

        /// <summary>
        /// Backs the CurrencyInfo line of the other-options text.
        /// </summary>
        public string localCurrencyInfo
        {
            get
            {
                return this.myLocalCurrencyInfo;
            }
            set
            {
                this.myLocalCurrencyInfo = value;
            }
        }

        public bool CurrencyVisible
        {
            get
            {
                return this.myCurrencyVisible;
            }
            set
            {
                this.myCurrencyVisible = value;
            }
        }

        public bool BasicView
        {
            get
            {
                return this.myBasicView;
            }
            set
            {
                this.myBasicView = value;
            }
        }

        /// <summary>
        /// Controls the ShowTotalWithTaxAmount line of the option text, and the helper passes it to
        /// the analysis as the last argument.
        /// </summary>
        public bool ShowTotalWithTax
        {
            get
            {
                return this.myShowTotalWithTax;
            }
            set
            {
                this.myShowTotalWithTax = value;
            }
        }
        /// <summary>
        /// Starts from the base list and appends the from and to dates in long date format, then
        /// the description of each filter, then the status line.
        /// </summary>
        protected override System.Collections.ArrayList GetFilterOptionsText()
        {
            ArrayList filterOptionsText = base.GetFilterOptionsText();
            filterOptionsText.Add(Localizer.GetString(ARAPStringId.Code_FromDate, new object[] { this.myFromDate.ToLongDateString() }));
            filterOptionsText.Add(Localizer.GetString(ARAPStringId.Code_ToDate, new object[] { this.myToDate.ToLongDateString() }));
            // Empty descriptions are skipped, so a filter adds a line only when its readable text
            // is non-empty.
            string str = this.myCreditorFilter.BuildReadableText(false);
            if (str.Length > 0)
            {
                filterOptionsText.Add(str);
            }
            str = this.myPurchaseAgentFilter.BuildReadableText(false);
            if (str.Length > 0)
            {
                filterOptionsText.Add(str);
            }
            str = this.myPurchaseAgentFilter2.BuildReadableText(false);
            if (str.Length > 0)
            {
                filterOptionsText.Add(str);
            }
            str = this.myAreaFilter.BuildReadableText(false);
            if (str.Length > 0)
            {
                filterOptionsText.Add(str);
            }
            str = this.myCurrencyFilter.BuildReadableText(false);
            if (str.Length > 0)
            {
                filterOptionsText.Add(str);
            }
            str = this.myCreditorTypeFilter.BuildReadableText(false);
            if (str.Length > 0)
            {
                filterOptionsText.Add(str);
            }
            // Each of the three listed statuses adds one localized PurchasePaymentStatus line; any
            // other value adds nothing.
            switch (this.myPurchasePaymentStatus)
            {
                case CancelledDocumentOption.NotCancelled:
                    filterOptionsText.Add(Localizer.GetString(ARAPStringId.PurchasePaymentStatus, new object[] { Localizer.GetString(CancelledDocumentOption.NotCancelled, new object[0]) }));
                    break;

                case CancelledDocumentOption.Cancelled:
                    filterOptionsText.Add(Localizer.GetString(ARAPStringId.PurchasePaymentStatus, new object[] { Localizer.GetString(CancelledDocumentOption.Cancelled, new object[0]) }));
                    break;

                case CancelledDocumentOption.All:
                    filterOptionsText.Add(Localizer.GetString(ARAPStringId.PurchasePaymentStatus, new object[] { Localizer.GetString(CancelledDocumentOption.All, new object[0]) }));
                    break;
            }
            return filterOptionsText;
        }

        /// <summary>
        /// Appends a localized group-by line and then a sort-by line after the base options,
        /// formatted by the base helpers.
        /// </summary>
        protected override System.Collections.ArrayList GetReportOptionsText()
        {
            ArrayList reportOptionsText = base.GetReportOptionsText();
            reportOptionsText.Add(base.GetGroupByText(Localizer.GetString(this.myGroupBy, new object[0])));
            reportOptionsText.Add(base.GetSortByText(Localizer.GetString(this.mySortBy, new object[0])));
            return reportOptionsText;
        }

        /// <summary>
        /// Appends yes/no lines in a fixed order: zero balance, group company, sub company and
        /// total with tax. Then it adds the report type, IncludeCNDN and, when currency is visible,
        /// the local-currency lines.
        /// </summary>
        protected override System.Collections.ArrayList GetOtherOptionsText()
        {
            ArrayList otherOptionsText = base.GetOtherOptionsText();
            otherOptionsText.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.IncludeZeroBalance, new object[0]), this.myIncludeZeroBalance));
            otherOptionsText.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.ShowGroupCompany, new object[0]), this.myShowGroupCompany));
            otherOptionsText.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.ShowSubCompany, new object[0]), this.myShowSubCompany));
            otherOptionsText.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.ShowTotalWithTaxAmount, new object[0]), this.myShowTotalWithTax));

            // Puts the localized name of the stored report type inside the ReportType line. Values
            // outside the three cases add no line.
            switch (this.myReportType)
            {
                case PurchasePaymentAnalysisStringId.PurchaseAnalysisReport:
                    otherOptionsText.Add(Localizer.GetString(ARAPStringId.ReportType, new object[] { Localizer.GetString(PurchasePaymentAnalysisStringId.PurchaseAnalysisReport, new object[0]) }));
                    break;

                case PurchasePaymentAnalysisStringId.PurchasePaymentAnalysisReport:
                    otherOptionsText.Add(Localizer.GetString(ARAPStringId.ReportType, new object[] { Localizer.GetString(PurchasePaymentAnalysisStringId.PurchasePaymentAnalysisReport, new object[0]) }));
                    break;

                case PurchasePaymentAnalysisStringId.PaymentAnalysisReport:
                    otherOptionsText.Add(Localizer.GetString(ARAPStringId.ReportType, new object[] { Localizer.GetString(PurchasePaymentAnalysisStringId.PaymentAnalysisReport, new object[0]) }));
                    break;
            }

            otherOptionsText.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.IncludeCNDN, new object[0]), this.IncludeCNDN));

            // Currency lines appear only when the currency section is visible, and the
            // CurrencyInfo line also needs local-currency display. With CurrencyVisible false,
            // neither line is written even if ShowInLocalCurrency is true.
            if (this.myCurrencyVisible == true)
            {
                otherOptionsText.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.ShowInLocalCurrency, new object[0]), this.myShowInLocalCurrency));

                if (this.myShowInLocalCurrency == true)
                {
                    otherOptionsText.Add(Localizer.GetString(ARAPStringId.CurrencyInfo, new object[] { this.myLocalCurrencyInfo }));
                }
            }
            return otherOptionsText;
        }
    }
}
