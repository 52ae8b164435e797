/*
 * Holds the full set of report settings for the creditor aging report and turns them into readable
 * text lines for the printed criteria summary. The filters are Filter objects bound to columns of
 * the Creditor table. AssignFrom copies the filters, date, flags and currency method from a
 * CreditorAgingCriteria. The three overridden text methods extend the base class lists with
 * filter, layout and display-option lines. The DBSetting is not serialized, so it must be set
 * again after deserialization before GetOtherOptionsText runs, because that method reads module
 * settings through it.
 */
using System;
using System.Collections;
using System.Text;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Misc;
using CYDETOR.TelroNex.ARAP.Report;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.GL;
using System.Diagnostics.CodeAnalysis;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.ReportFilter;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex;
using System.Windows.Forms;
using DevExpress.XtraEditors;


namespace CYDETOR.TelroNex.ARAP.CreditorAging
{
    [Serializable]
    public class InternalCreditorAgingCriteria : ReportCriteria
    {
        private DateTime myReportDate;
        /// <summary>
        /// Unlike the plain StringFilter in CreditorAgingCriteria, each Filter here knows its
        /// table, column, caption and picker type.
        /// </summary>
        private Filter myCreditorFilter;
        private Filter myPurchaseAgentFilter;
        private Filter myAreaFilter;
        private Filter myCurrencyFilter;
        private Filter myCreditorTypeFilter;
        protected CreditorSortByOption2 mySortBy;
        protected ListingSortByOption myDetailSorting;
        private bool myIncludeZeroBalance;
        private bool myShowGroupCompany;
        private bool myShowSubCompany;
        private bool myUseDocDate2;
        private bool myShowMultiCurrencyByUserDefine;
        private bool myShowCreditorCurrency;
        private bool myShowLocalCurrency;
        //separate local currency in document level
        private MultiCurrencyMethod myMultiCurrencyMethod;
        /// <summary>
        /// Extra lines for the summary when amounts use user-defined local currencies. It stays
        /// null until a caller sets it, and null simply adds no lines.
        /// </summary>
        private string[] myLocalCurrencyReadableTextArray = null;
        protected AlignmentStringID myAlignment;
        protected CreditorGroupByOption2 myGroupBy;
        private bool myWithDetails;
        private bool myWithPDCheque;
        private bool myWithPurchaseAnalysis;
        private bool myAdvancedOptions;
        /// <summary>
        /// This value is only stored and returned here. No method in this class reads it.
        /// </summary>
        private int myAgingMonth;

        /// <summary>
        /// It is excluded from serialization, so after deserialization this field is null until the
        /// DBSetting property assigns it.
        /// </summary>
        [NonSerialized]
        private DBSetting myDBSetting;

        /// <summary>
        /// Binds each filter to a column of the Creditor table, with a localized caption and the
        /// control type used to pick its values. Only ShowCreditorCurrency is set to true; the
        /// other flags keep their language default of false, and AgingMonth keeps 0.
        /// </summary>
        public InternalCreditorAgingCriteria(DBSetting dbSetting)
        {
            myCreditorFilter = new Filter("Creditor", "AccNo", Localizer.GetString(ARAPStringId2.AccNo),
                    FilterControlType.Creditor);

            myPurchaseAgentFilter = new Filter("Creditor", "PurchaseAgent", Localizer.GetString(ARAPStringId2.PurchaseAgent),
                 FilterControlType.PurchaseAgent);
            myAreaFilter = new Filter("Creditor", "AreaCode", Localizer.GetString(ARAPStringId2.AreaCode),
                FilterControlType.Area);
            myCurrencyFilter = new Filter("Creditor", "CurrencyCode", Localizer.GetString(ARAPStringId2.CurrencyCode),
                FilterControlType.Currency);
            myCreditorTypeFilter = new Filter("Creditor", "CreditorType", Localizer.GetString(ARAPStringId2.CreditorType),
                FilterControlType.CreditorType);

            myShowCreditorCurrency = true;

            // The version number is set here, and InitCurrentVersion sets the matching current
            // version. Both are 3, so the two values are kept equal.
            myVersion = 3;
            myDBSetting = dbSetting;
        }

        public override void InitCurrentVersion()
        {
            // This must agree with the myVersion value set in the constructor.
            myCurrentVersion = 3;
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
            set { myDBSetting = value; }
        }

        public DateTime ReportDate
        {
            get { return myReportDate; }
            // The time part is stripped, matching CreditorAgingCriteria.ReportDate.
            set { myReportDate = value.Date; }
        }

        public Filter CreditorFilter
        {
            get { return myCreditorFilter; }
            set { myCreditorFilter = value; }
        }

        public Filter PurchaseAgentFilter
        {
            get { return myPurchaseAgentFilter; }
            set { myPurchaseAgentFilter = value; }
        }

        public Filter AreaFilter
        {
            get { return myAreaFilter; }
            set { myAreaFilter = value; }
        }

        public Filter CurrencyFilter
        {
            get { return myCurrencyFilter; }
            set { myCurrencyFilter = value; }
        }

        public Filter CreditorTypeFilter
        {
            get { return myCreditorTypeFilter; }
            set { myCreditorTypeFilter = value; }
        }

        public CreditorSortByOption2 SortBy
        {
            get { return mySortBy; }
            set { mySortBy = value; }
        }

        public ListingSortByOption DetailSorting
        {
            get { return myDetailSorting; }
            set { myDetailSorting = value; }
        }

        public bool IncludeZeroBalance
        {
            get { return myIncludeZeroBalance; }
            set { myIncludeZeroBalance = value; }
        }

        public bool ShowGroupCompany
        {
            get { return myShowGroupCompany; }
            set { myShowGroupCompany = value; }
        }

        public bool ShowSubCompany
        {
            get { return myShowSubCompany; }
            set { myShowSubCompany = value; }
        }

        public bool UseDocDate2
        {
            get { return myUseDocDate2; }
            set { myUseDocDate2 = value; }
        }
        public bool ShowMultiCurrencyByUserDefine
        {
            get { return myShowMultiCurrencyByUserDefine; }
            set { myShowMultiCurrencyByUserDefine = value; }
        }

        public bool ShowCreditorCurrency
        {
            get { return myShowCreditorCurrency; }
            set { myShowCreditorCurrency = value; }
        }

        
        //local currency in creditor level (similar design to statement builder)
        public bool ShowLocalCurrency
        {
            get { return myShowLocalCurrency; }
            set { myShowLocalCurrency = value; }
        }

        public MultiCurrencyMethod ShowMultiCurrencyMethod
        {
            get { return myMultiCurrencyMethod; }
            set { myMultiCurrencyMethod = value; }
        }

        public AlignmentStringID Alignment
        {
            get { return myAlignment; }
            set { myAlignment = value; }
        }

        public CreditorGroupByOption2 GroupBy
        {
            get { return myGroupBy; }
            set { myGroupBy = value; }
        }

        public bool WithDetails
        {
            get { return myWithDetails; }
            set { myWithDetails = value; }
        }

        public bool WithPDCheque
        {
            get { return myWithPDCheque; }
            set { myWithPDCheque = value; }
        }

        public bool WithPurchaseAnalysis
        {
            get { return myWithPurchaseAnalysis; }
            set { myWithPurchaseAnalysis = value; }
        }

        public bool AdvancedOptions
        {
            get { return myAdvancedOptions; }
            set { myAdvancedOptions = value; }
        }

        public int AgingMonth
        {
            get { return myAgingMonth; }
            set { myAgingMonth = value; }
        }

        /// <summary>
        /// The summary copies these strings as they are; nothing in this class builds them from a
        /// local currency table.
        /// </summary>
        public string[] LocalCurrencyReadableTextArray
        {
            get { return myLocalCurrencyReadableTextArray; }
            set { myLocalCurrencyReadableTextArray = value; }
        }

        /// <summary>
        /// Copies the user's choices into the existing Filter objects instead of replacing them, so
        /// each filter keeps the table, column and caption set in the constructor. Sort, grouping,
        /// alignment, detail flags, aging month and the local currency text lines are not touched
        /// here.
        /// </summary>
        public void AssignFrom(CreditorAgingCriteria criteria)
        {
            myCreditorFilter.AssignFrom(criteria.CreditorFilter);
            myPurchaseAgentFilter.AssignFrom(criteria.PurchaseAgentFilter);
            myAreaFilter.AssignFrom(criteria.AreaFilter);
            myCurrencyFilter.AssignFrom(criteria.CurrencyFilter);
            myCreditorTypeFilter.AssignFrom(criteria.CreditorTypeFilter);
            myReportDate = criteria.ReportDate;
            myIncludeZeroBalance = criteria.IncludeZeroBalance;
            myShowGroupCompany = criteria.ShowGroupCompany;
            myShowSubCompany = criteria.ShowSubCompany;
            myUseDocDate2 = criteria.UseDocDate2;
            myShowMultiCurrencyByUserDefine = criteria.ShowMultiCurrencyByUserDefine;
            myMultiCurrencyMethod = criteria.ShowMultiCurrencyMethod;
            myShowCreditorCurrency = criteria.ShowCreditorCurrency;
            myShowLocalCurrency = criteria.ShowLocalCurrency;
        }

        /// <summary>
        /// Adds the report date in the current culture's long date format. Each filter then adds
        /// its readable text only when that text is non-empty, so filters left blank produce no
        /// line.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList list = base.GetFilterOptionsText();
            list.Add(Localizer.GetString(ARAPStringId2.ReportDate, myReportDate.ToLongDateString()));
            string readableText = myCreditorFilter.BuildReadableText(false);
            if (readableText.Length > 0)
                list.Add(readableText);
            readableText = myPurchaseAgentFilter.BuildReadableText(false);
            if (readableText.Length > 0)
                list.Add(readableText);
            readableText = myAreaFilter.BuildReadableText(false);
            if (readableText.Length > 0)
                list.Add(readableText);
            readableText = myCurrencyFilter.BuildReadableText(false);
            if (readableText.Length > 0)
                list.Add(readableText);
            readableText = myCreditorTypeFilter.BuildReadableText(false);
            if (readableText.Length > 0)
                list.Add(readableText);
            return list;
        }

        /// <summary>
        /// Adds the grouping, the sorting, the detail sorting and three yes/no lines, in that
        /// order.
        /// </summary>
        protected override ArrayList GetReportOptionsText()
        {
            ArrayList list = base.GetReportOptionsText();
            list.Add(GetGroupByText(Localizer.GetString(myGroupBy)));
            list.Add(GetSortByText(Localizer.GetString(mySortBy)));
            // Detail sorting is marked by the localized Code_Detail prefix so it is not confused
            // with the main sort line.
            list.Add(Localizer.GetString(ARAPStringId2.Code_Detail) + " " + GetSortByText(Localizer.GetString(myDetailSorting)));
            list.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId2.WithDetails), myWithDetails));
            list.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId2.WithPDCheque), myWithPDCheque));
            list.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId2.WithPurchaseAnalysis), myWithPurchaseAnalysis));
            // Only LeftToRight prints as left-to-right. Every other alignment value prints as
            // right-to-left.
            if (myAlignment == AlignmentStringID.LeftToRight)
            {
                list.Add(Localizer.GetString(ARAPStringId2.Alignment, Localizer.GetString(AlignmentStringID.LeftToRight)));
            }
            else
            {
                list.Add(Localizer.GetString(ARAPStringId2.Alignment, Localizer.GetString(AlignmentStringID.RightToLeft)));
            }
            return list;
        }

        /// <summary>
        /// Always adds the four balance and date flags. Currency lines are added only when the
        /// multi-currency module is enabled for this database, which needs myDBSetting to be set.
        /// </summary>
        protected override ArrayList GetOtherOptionsText()
        {
            ArrayList list = base.GetOtherOptionsText();
            list.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId2.IncludeZeroBalance), myIncludeZeroBalance));
            list.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId2.ShowGroupCompany), myShowGroupCompany));
            list.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId2.ShowSubCompany), myShowSubCompany));
            list.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId2.UseDocDate2), myUseDocDate2));            
            if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
            {
                // For user-defined local currencies, ShowMultiCurrencyByUserDefine picks the
                // wording: false prints the local-currency text and true prints the multi-currency
                // text, each followed by the by-user-defined text.
                if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByUser)
                {
                    if (!myShowMultiCurrencyByUserDefine)
                    {
                        // The localized parts are joined with no separator, so any spacing must
                        // come from the localized strings themselves.
                        list.Add(Localizer.GetString(ARAPStringId2.ShowInLocalCurrency)
                                + Localizer.GetString(ARAPStringId2.ByUserDefined));
                    }
                    else
                    {
                        list.Add(Localizer.GetString(ARAPStringId2.ShowInMultiCurrency)
                                + Localizer.GetString(ARAPStringId2.ByUserDefined));
                    }
                    // The per-currency lines appear only in the user-defined case. They are
                    // skipped when the array is null.
                    if (myLocalCurrencyReadableTextArray != null)
                    {
                        foreach (string text in myLocalCurrencyReadableTextArray)
                        {
                            list.Add(text);
                        }
                    }
                }
                else if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
                {
                    list.Add(Localizer.GetString(ARAPStringId2.ShowInLocalCurrency) + Localizer.GetString(ARAPStringId2.ByDocument));
                }
                else
                {
                    // Any other method, including the AccountCurrency default set in
                    // CreditorAgingCriteria, is reported as showing amounts in the creditor
                    // currency.
                    list.Add(Localizer.GetString(ARAPStringId2.ShowInCreditorCurrency));
                }
            }

            return list;
        }
    }
}
