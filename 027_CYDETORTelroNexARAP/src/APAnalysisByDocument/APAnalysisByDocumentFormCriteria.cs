/*
 * Holds the settings a user picks for the A/P analysis by document report: a date range, five
 * creditor filters, a sort and a group option, and several yes/no display flags. The helper loads,
 * edits, saves and reads one instance through these properties. The date setters keep only the day
 * part. The three text builders override the base report criteria to turn the settings into
 * readable lines for the printed report header. The connection setting is not serialized, so it
 * must be set again after a saved copy is loaded, before the other-options text is built.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;
using CYDETOR.Localization;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.ARAP.APAnalysisByDocument
{
    /// <summary>
    /// Every field except the connection setting is serialized, so a saved instance brings back
    /// filters, dates, sort, group and flags.
    /// </summary>
    [Serializable]
    public class APAnalysisByDocumentFormCriteria : ReportCriteria
    {
        private DateTime myFromDate;
        private DateTime myEndDate;

        /// <summary>
        /// All five filters name table alias "A", which is the alias the SQL helper gives the
        /// Creditor table in its account-number query.
        /// </summary>
        private Filter myCreditorFilter = new Filter("A", "AccNo", Localizer.GetString(ARAPStringId.AccNo), FilterControlType.Creditor);
        private Filter myPurchaseAgentFilter = new Filter("A", "PurchaseAgent", Localizer.GetString(ARAPStringId.PurchaseAgent), FilterControlType.PurchaseAgent);
        private Filter myAreaFilter = new Filter("A", "AreaCode", Localizer.GetString(ARAPStringId.AreaCode), FilterControlType.Area);
        private Filter myCurrencyFilter = new Filter("A", "CurrencyCode", Localizer.GetString(ARAPStringId.CurrencyCode), FilterControlType.Currency);
        private Filter myCreditorTypeFilter = new Filter("A", "CreditorType", Localizer.GetString(ARAPStringId.CreditorType), FilterControlType.CreditorType);

        /// <summary>
        /// Marked non-serialized, so this is null after loading until the DBSetting property is
        /// assigned; GetOtherOptionsText needs it to check the multi-currency module.
        /// </summary>
        [NonSerialized]
        private DBSetting myDBSetting;
        /// <summary>
        /// Defaults when nothing has been saved: no grouping, sorted by creditor code.
        /// </summary>
        protected CreditorGroupByOption2 myAPAnalysisByDocumentGroupByOption = CreditorGroupByOption2.NoGroup;
        protected CreditorSortByOption2 myAPAnalysisByDocumentSortByOption = CreditorSortByOption2.CreditorCode;

        private bool myIncludeZeroBalance = false;
        private bool myShowGroupCompany = false;
        private bool myShowSubCompany = false;
        private bool myShowInLocalCurrency = false;
        private bool myAdvancedOptions = false;

        /// <summary>
        /// The version is set to 3 here, and InitCurrentVersion also reports 3 as the current
        /// version.
        /// </summary>
        public APAnalysisByDocumentFormCriteria(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myVersion = 3;
        }

        public override void InitCurrentVersion()
        {
            myCurrentVersion = 3;
        }

        public DBSetting DBSetting { get { return myDBSetting; } set { myDBSetting = value; } }

        #region Filter Properties

        public Filter CreditorFilter
        {
            get { return myCreditorFilter; }
        }

        public Filter PurchaseAgentFilter
        {
            get { return myPurchaseAgentFilter; }
        }

        public Filter AreaFilter
        {
            get { return myAreaFilter; }
        }

        public Filter CurrencyFilter
        {
            get { return myCurrencyFilter; }
        }

        public Filter CreditorTypeFilter
        {
            get { return myCreditorTypeFilter; }
        }

        #endregion

        #region Report Option Properties

        public CreditorGroupByOption2 GroupBy
        {
            get { return myAPAnalysisByDocumentGroupByOption; }
            set { myAPAnalysisByDocumentGroupByOption = value; }
        }

        public CreditorSortByOption2 SortBy
        {
            get { return myAPAnalysisByDocumentSortByOption; }
            set { myAPAnalysisByDocumentSortByOption = value; }
        }

        #endregion

        /// <summary>
        /// The setter drops the time of day. A value of 15:30 on some day is stored as midnight of
        /// that day, so the range always covers whole days.
        /// </summary>
        public DateTime FromDate
        {
            get { return myFromDate; }
            set { myFromDate = value.Date; }
        }

        /// <summary>
        /// Stored with the time removed in the same way as FromDate.
        /// </summary>
        public DateTime ToDate
        {
            get { return myEndDate; }
            set { myEndDate = value.Date; }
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

        public bool ShowInLocalCurrency
        {
            get { return myShowInLocalCurrency; }
            set { myShowInLocalCurrency = value; }
        }

        public bool AdvancedOptions
        {
            get { return myAdvancedOptions; }
            set { myAdvancedOptions = value; }
        }

        /// <summary>
        /// Adds the two dates first, then the filters in this order: creditor, purchase agent,
        /// currency, area, creditor type. A filter whose readable text is empty adds no line.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList filterOptionsText = base.GetFilterOptionsText();

            filterOptionsText.Add(Localizer.GetString(ARAPStringId.Code_FromDate, myFromDate.ToLongDateString()));
            filterOptionsText.Add(Localizer.GetString(ARAPStringId.Code_ToDate, myEndDate.ToLongDateString()));

            string txt = myCreditorFilter.BuildReadableText(false);
            if (txt.Length > 0)
            {
                filterOptionsText.Add(txt);
            }
            txt = myPurchaseAgentFilter.BuildReadableText(false);
            if (txt.Length > 0)
            {
                filterOptionsText.Add(txt);
            }
            txt = myCurrencyFilter.BuildReadableText(false);
            if (txt.Length > 0)
            {
                filterOptionsText.Add(txt);
            }
            txt = myAreaFilter.BuildReadableText(false);
            if (txt.Length > 0)
            {
                filterOptionsText.Add(txt);
            }
            txt = myCreditorTypeFilter.BuildReadableText(false);
            if (txt.Length > 0)
            {
                filterOptionsText.Add(txt);
            }

            return filterOptionsText;
        }

        /// <summary>
        /// Adds the sort line before the group line, each from the localized name of the chosen
        /// option.
        /// </summary>
        protected override ArrayList GetReportOptionsText()
        {
            ArrayList reportOptionsText = base.GetReportOptionsText();

            reportOptionsText.Add(GetSortByText(Localizer.GetString(myAPAnalysisByDocumentSortByOption)));
            reportOptionsText.Add(GetGroupByText(Localizer.GetString(myAPAnalysisByDocumentGroupByOption)));

            return reportOptionsText;
        }

        /// <summary>
        /// The local-currency line appears only when the multi-currency module is enabled for this
        /// database. The other three flags are always listed.
        /// </summary>
        protected override ArrayList GetOtherOptionsText()
        {
            ArrayList otherOptionsText = base.GetOtherOptionsText();

            otherOptionsText.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.IncludeZeroBalance), myIncludeZeroBalance));
            otherOptionsText.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.ShowGroupCompany), myShowGroupCompany));
            otherOptionsText.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.ShowSubCompany), myShowSubCompany));
            if (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
                otherOptionsText.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.ShowInLocalCurrency), myShowInLocalCurrency));

            return otherOptionsText;
        }
    }
}
