/*
 * Collects the user's choices for the outstanding creditor invoice report and turns them into
 * readable text lines for printing with the report. Callers set the filters, report date, sort,
 * group and due-type options and display flags through the properties. Each of the three
 * overridden text methods first takes the list built by the base class and then appends its own
 * section in a fixed order. Because myDBSetting is not serialized, a deserialized instance needs
 * DBSetting assigned again before GetOtherOptionsText runs, since that method uses it to check
 * whether multi-currency is enabled.
 */
using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Misc;
using CYDETOR.Data;
using CYDETOR.TelroNex.LicenseControl;

namespace CYDETOR.TelroNex.ARAP.OutstandingAPInvoice
{
    /// <summary>
    /// Outstanding Creditor Invoice Report Criteria
    /// </summary>
    [Serializable]
    public class OutstandingAPInvoiceCriteria : ReportCriteria
    {
        /// <summary>
        /// Filter on the Creditor table's AccNo column. Its property has no setter, so callers
        /// change its contents but never swap the instance.
        /// </summary>
        private Filter myCreditorFilter = new Filter("Creditor", "AccNo",Localizer.GetString(ARAPStringId.CreditorCode), FilterControlType.Creditor);
        /// <summary>
        /// Two purchase agent filters are kept: this one on the Creditor table and the next on
        /// table "A". GetFilterOptionsText prints both when each has text.
        /// </summary>
        private Filter myPurchaseAgentFilter = new Filter("Creditor", "PurchaseAgent", Localizer.GetString(ARAPStringId.PurchaseAgent),FilterControlType.PurchaseAgent);
        private Filter myPurchaseAgentFilter2 = new Filter("A", "PurchaseAgent", Localizer.GetString(ARAPStringId.PurchaseAgent), FilterControlType.PurchaseAgent);
        private Filter myAreaFilter = new Filter("Creditor", "AreaCode", Localizer.GetString(ARAPStringId.Area), FilterControlType.Area);
        private Filter myCurrencyFilter = new Filter("Creditor", "CurrencyCode", Localizer.GetString(ARAPStringId.CurrencyCode), FilterControlType.Currency);
        private Filter myCreditorTypeFilter = new Filter("Creditor", "CreditorType", Localizer.GetString(ARAPStringId.CreditorType), FilterControlType.CreditorType);
        /// <summary>
        /// Holds only the date part, because the ReportDate setter strips the time. Until it is set
        /// it keeps default(DateTime), and that value still gets printed as the report date line.
        /// </summary>
        private DateTime myReportDate;
        /// <summary>
        /// Sorting defaults to creditor code. myDetailSortBy, myDueType and myGroupBy start at
        /// their enums' zero value.
        /// </summary>
        protected OutstandingAPInvoiceSortOption mySortBy = OutstandingAPInvoiceSortOption.CreditorCode;
        protected OutstandingInvoiceDetailSortOption myDetailSortBy;
        private OutstandingInvoiceDueType myDueType;
        protected OutstandingAPInvoiceGroupOption myGroupBy;
        /// <summary>
        /// HomeCurrency is the default. With it, GetOtherOptionsText prints currency lines only if
        /// LocalCurrencyReadableTextArray was given.
        /// </summary>
        private CYDETOR.TelroNex.ARAP.Report.MultiCurrencyMethod myMultiCurrencyMethod = CYDETOR.TelroNex.ARAP.Report.MultiCurrencyMethod.HomeCurrency;
        private bool myShowGroupCompany;
        private bool myShowSubCompany;
        /// <summary>
        /// Post-dated cheques are included unless a caller turns this off.
        /// </summary>
        private bool myIncludePDCheque = true;
        private bool myAdvancedOptions;
        /// <summary>
        /// Stays null until the write-only LocalCurrencyReadableTextArray property sets it. Only
        /// GetOtherOptionsText reads it.
        /// </summary>
        private string[] myLocalCurrencyReadableTextArray = null;
        /// <summary>
        /// Excluded from serialization, so it is null after deserialization until the DBSetting
        /// property is set again.
        /// </summary>
        [NonSerialized]
        private DBSetting myDBSetting;

        /// <summary>
        /// Creates a new instance based on given database settings and currently logged in user
        /// </summary>
        /// <param name="dbSetting">Database to report upon</param>
        public OutstandingAPInvoiceCriteria(DBSetting dbSetting)
        {
            // Keeps the supplied database setting for the module check in GetOtherOptionsText.
            this.myDBSetting = dbSetting;
            // The same value 2 is given to myCurrentVersion in InitCurrentVersion.
            myVersion = 2;
        }

        public override void InitCurrentVersion()
        {
            // Reports the current criteria version as 2, matching what the constructor assigns to
            // myVersion.
            myCurrentVersion = 2;
        }
        /// <summary>
        /// Database settings
        /// </summary>
        public DBSetting DBSetting
        {
            get { return myDBSetting; }
            set { myDBSetting = value; }
        }
        /// <summary>
        /// Gets creditor filter
        /// </summary>
        public Filter CreditorFilter
        {
            get { return myCreditorFilter; }
        }
        /// <summary>
        /// Gets or sets purchase agent filter
        /// </summary>
        public Filter PurchaseAgentFilter
        {
            get { return myPurchaseAgentFilter; }
            set { myPurchaseAgentFilter = value; }
        }
        /// <summary>
        /// Gets or sets purchase agent filter for backward compatible
        /// </summary>
        public Filter PurchaseAgentFilter2
        {
            get { return myPurchaseAgentFilter2; }
            set { myPurchaseAgentFilter2 = value; }
        }
        /// <summary>
        /// Gets or sets area filter
        /// </summary>
        public Filter AreaFilter
        {
            get { return myAreaFilter; }
            set { myAreaFilter = value; }
        }
        /// <summary>
        /// Gets or sets currency filter
        /// </summary>
        public Filter CurrencyFilter
        {
            get { return myCurrencyFilter; }
            set { myCurrencyFilter = value; }
        }

        /// <summary>
        /// Gets or sets CreditorType filter
        /// </summary>
        public Filter CreditorTypeFilter
        {
            get { return myCreditorTypeFilter; }
            set { myCreditorTypeFilter = value; }
        }
  
        /// <summary>
        /// Gets or sets outstanding date
        /// </summary>
        public DateTime ReportDate
        {
            get { return myReportDate; }
            // Only the date part is stored. A value at 15:30 is saved as midnight of the same day,
            // so the printed long date never carries a time.
            set { myReportDate = value.Date; }
        }
        /// <summary>
        ///  Gets or sets SortBy
        /// </summary>
        public OutstandingAPInvoiceSortOption SortBy
        {
            get { return mySortBy; }
            set { mySortBy = value; }
        }
        /// <summary>
        ///  Gets or sets DetailSortBy
        /// </summary>
        public OutstandingInvoiceDetailSortOption DetailSortBy
        {
            get { return myDetailSortBy; }
            set { myDetailSortBy = value; }
        }
        /// <summary>
        ///  Gets or sets DueType
        /// </summary>
        public OutstandingInvoiceDueType DueType
        {
            get { return myDueType; }
            set { myDueType = value; }
        }
        /// <summary>
        ///  Gets or sets GroupBy
        /// </summary>
        public OutstandingAPInvoiceGroupOption GroupBy
        {
            get { return myGroupBy; }
            set { myGroupBy = value; }
        }

        /// <summary>
        ///  Gets or sets MultiCurrency
        /// </summary>
        public CYDETOR.TelroNex.ARAP.Report.MultiCurrencyMethod MultiCurrency
        {
            get { return myMultiCurrencyMethod; }
            set { myMultiCurrencyMethod = value; }
        }
        /// <summary>
        ///  Gets or sets ShowGroupCompany
        /// </summary>
        public bool ShowGroupCompany
        {
            get { return myShowGroupCompany; }
            set { myShowGroupCompany = value; }
        }
        /// <summary>
        ///  Gets or sets ShowSubCompany
        /// </summary>
        public bool ShowSubCompany
        {
            get { return myShowSubCompany; }
            set { myShowSubCompany = value; }
        }
        /// <summary>
        ///  Gets or sets ShowCriteria
        /// </summary>
        public bool ShowCriteria
        {
            // Backed by myShowCriteria, a field inherited from ReportCriteria.
            get { return myShowCriteria; }
            set { myShowCriteria = value; }
        }
        /// <summary>
        ///  Gets or sets IncludePDCheque
        /// </summary>
        public bool IncludePDCheque
        {
            get { return myIncludePDCheque; }
            set { myIncludePDCheque = value; }
        }
        /// <summary>
        /// Gets or sets AdvancedOptions
        /// </summary>
        public bool AdvancedOptions
        {
            get { return myAdvancedOptions; }
            set { myAdvancedOptions = value; }
        }

        /// <summary>
        /// Sets LocalCurrencyReadableTextArray
        /// </summary>
        public string [] LocalCurrencyReadableTextArray
        {
            // Write-only, with no getter. The array holds ready-made text lines printed under the
            // user-defined local currency heading.
            set { myLocalCurrencyReadableTextArray = value; }
        }

        /// <summary>
        /// Gets filter option prompt text array
        /// </summary>
        /// <returns>Prompt text array</returns>
        protected override ArrayList GetFilterOptionsText()
        {
            // Base entries come first, then the report date, then one line per non-empty filter in
            // fixed order, and finally the due type line.
            ArrayList reportOption = base.GetFilterOptionsText();
            reportOption.Add(Localizer.GetString(ARAPStringId.ReportDate, myReportDate.ToLongDateString()));
            // BuildReadableText(false) gives empty text for a filter that yields nothing, and the
            // Length check skips it, so unused filters add no line.
            string readableStr = myCreditorFilter.BuildReadableText(false);
            if (readableStr.Length > 0)
                reportOption.Add(readableStr);
            readableStr = myPurchaseAgentFilter.BuildReadableText(false);
            if (readableStr.Length > 0)
                reportOption.Add(readableStr);
            // The second purchase agent filter is checked on its own. When both agent filters hold
            // conditions, two agent lines appear.
            readableStr = myPurchaseAgentFilter2.BuildReadableText(false);
            if (readableStr.Length > 0)
                reportOption.Add(readableStr);

            readableStr = myAreaFilter.BuildReadableText(false);
            if (readableStr.Length > 0)
                reportOption.Add(readableStr);
            readableStr = myCurrencyFilter.BuildReadableText(false);
            if (readableStr.Length > 0)
                reportOption.Add(readableStr);

            readableStr = myCreditorTypeFilter.BuildReadableText(false);
            if (readableStr.Length > 0)
                reportOption.Add(readableStr);

            // Exactly one due type line is always added. Any value besides the three tested here,
            // including OnDueDateInvoiceDebitNotes, prints the on-due-date label.
            if (myDueType == OutstandingInvoiceDueType.OutstandingInvoiceDebitNotes)
                reportOption.Add(Localizer.GetString(ARAPStringId.DueType, Localizer.GetString(OutstandingInvoiceDueType.OutstandingInvoiceDebitNotes)));
            else if (myDueType == OutstandingInvoiceDueType.UndueInvoiceDebitNotes)
                reportOption.Add(Localizer.GetString(ARAPStringId.DueType, Localizer.GetString(OutstandingInvoiceDueType.UndueInvoiceDebitNotes)));
            else if (myDueType == OutstandingInvoiceDueType.OverdueInvoiceDebitNotes)
                reportOption.Add(Localizer.GetString(ARAPStringId.DueType, Localizer.GetString(OutstandingInvoiceDueType.OverdueInvoiceDebitNotes)));
            else
                reportOption.Add(Localizer.GetString(ARAPStringId.DueType, Localizer.GetString(OutstandingInvoiceDueType.OnDueDateInvoiceDebitNotes)));
            // Returns the base list with the report date, filter and due type lines appended.
            return reportOption;
        }

        /// <summary>
        /// Gets report optionprompt text array
        /// </summary>
        /// <returns>Prompt text array</returns>
        protected override ArrayList GetReportOptionsText()
        {
            // The sort line is chosen from myGroupBy and mySortBy together, so the printed label
            // can differ from the stored sort option.
            ArrayList reportOption = base.GetReportOptionsText();

            // Without grouping, the stored sort option's own label is printed.
            if (myGroupBy == OutstandingAPInvoiceGroupOption.None)
                reportOption.Add(this.GetSortByText(Localizer.GetString(mySortBy)));
            else if (myGroupBy == OutstandingAPInvoiceGroupOption.CreditorCode)
            {
                // When grouped by creditor, DocumentNo prints the CreditorCode label, DocumentDate
                // the CompanyName label, and any other sort the PurchaseAgent label.
                if (mySortBy == OutstandingAPInvoiceSortOption.DocumentNo)
                    reportOption.Add(this.GetSortByText(Localizer.GetString(OutstandingAPInvoiceSortOption.CreditorCode)));
                else if (mySortBy == OutstandingAPInvoiceSortOption.DocumentDate)
                    reportOption.Add(this.GetSortByText(Localizer.GetString(OutstandingAPInvoiceSortOption.CompanyName)));
                else
                    reportOption.Add(this.GetSortByText(Localizer.GetString(OutstandingAPInvoiceSortOption.PurchaseAgent)));
            }
            else
            {
                // For any grouping other than None or CreditorCode, the PurchaseAgent sort label
                // is printed whatever mySortBy holds.
                reportOption.Add(this.GetSortByText(Localizer.GetString(OutstandingAPInvoiceSortOption.PurchaseAgent)));
            }

            // The detail sort line appears only when grouping is active. It is prefixed with the
            // localized Code_Detail text and a space.
            if (myGroupBy != OutstandingAPInvoiceGroupOption.None)
                reportOption.Add(Localizer.GetString(ARAPStringId.Code_Detail) + " " + this.GetSortByText(Localizer.GetString(myDetailSortBy)));

            // Exactly one group-by line is added. Every value other than None and CreditorCode
            // prints the PurchaseAgent label.
            if (myGroupBy == OutstandingAPInvoiceGroupOption.None)
                reportOption.Add(this.GetGroupByText(Localizer.GetString(OutstandingAPInvoiceGroupOption.None)));
            else if (myGroupBy == OutstandingAPInvoiceGroupOption.CreditorCode)
                reportOption.Add(this.GetGroupByText(Localizer.GetString(OutstandingAPInvoiceGroupOption.CreditorCode)));
            else
            {
                reportOption.Add(this.GetGroupByText(Localizer.GetString(OutstandingAPInvoiceGroupOption.PurchaseAgent)));
            }

            // The result holds the base entries, a sort line, an optional detail sort line and a
            // group-by line.
            return reportOption;
        }
        /// <summary>
        /// Gets other options prompt text array
        /// </summary>
        /// <returns>Prompt text array</returns>
        protected override ArrayList GetOtherOptionsText()
        {
            ArrayList reportOption = base.GetOtherOptionsText();
            // These three yes/no lines are always added, in this order: group company, sub
            // company, post-dated cheques.
            reportOption.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.ShowGroupCompany), myShowGroupCompany));
            reportOption.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.ShowSubCompany), myShowSubCompany));
            reportOption.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.IncludePostDatedCheque), myIncludePDCheque));
            // Currency lines appear only when the multi-currency module is enabled for the
            // database in myDBSetting, so that setting must be assigned before this runs.
            if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable == true)
            {
                // For home currency, a null or empty text array adds nothing. Otherwise a heading
                // is added, followed by each supplied line in array order. Any other method adds
                // only the by-document label.
                if (myMultiCurrencyMethod == CYDETOR.TelroNex.ARAP.Report.MultiCurrencyMethod.HomeCurrency)
                {
                    if (myLocalCurrencyReadableTextArray != null && myLocalCurrencyReadableTextArray.Length > 0)
                    {
                        reportOption.Add(Localizer.GetString(ARAPStringId.LocalCurrencyByUserDefined));
                        foreach (string strText in myLocalCurrencyReadableTextArray)
                            reportOption.Add(strText);                        
                    }
                }
                else
                    reportOption.Add(Localizer.GetString(ARAPStringId.LocalCurrencyByDocument));
            }
            // Returns the base entries plus the yes/no flags and any currency lines.
            return reportOption;
        }
    }
}
