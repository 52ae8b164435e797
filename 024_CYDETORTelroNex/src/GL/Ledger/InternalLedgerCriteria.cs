/*
 * Holds the options for a ledger inquiry in two forms. LedgerCriteria is a plain public holder
 * whose filters are ReportFilter.StringFilter objects. InternalLedgerCriteria uses Filter objects
 * tied to table alias A and can render its options as readable text. Ledger.Inquire copies a
 * LedgerCriteria into a new InternalLedgerCriteria through AssignFrom before running. Both
 * constructors give the same defaults, with the date range running from the first of the current
 * month to today. The readable text needs the DBSetting to look up the short date format, and that
 * setting is not serialized.
 */
using System;
using System.Data;
using System.Text;
using System.Collections;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.GL;

namespace CYDETOR.TelroNex.GL.Ledger
{
    /// <summary>
    /// Marked Serializable so every field except myDBSetting is kept; on a deserialized instance,
    /// DBSetting must be assigned again before ReadableText or ReadableTextArray is read.
    /// </summary>
    [Serializable]
    public class InternalLedgerCriteria : CustomSetting
    {
        private DateTime myFromDate;
        private DateTime myToDate;
        /// <summary>
        /// The constructor never sets this, so a new instance holds the enum's default value until
        /// the LedgerType setter or AssignFrom changes it.
        /// </summary>
        private LedgerType myLedgerType;
        private Filter myAccountFilter;
        /// <summary>
        /// ReadableTextArray reads this through the ControlAccountFilter property, whose getter
        /// replaces a null value with a fresh default filter.
        /// </summary>
        private Filter myControlAccountFilter;
        private Filter myProjectFilter;
        private Filter myDeptFilter;
        private bool myShowProject;
        private bool myShowDepartment;
        private bool myShowCriteria;
        private bool myStartNewPageForNewAccount;
        private bool myShowTransactionDescription;
        private bool myShowDEAccDescription;
        private bool myShowRefNo2;
        private bool myShowZeroBalance;
        private bool myAddProfitToRetainedEarning;
        /// <summary>
        /// Excluded from serialization, so it is null on a deserialized instance until the
        /// DBSetting property is assigned.
        /// </summary>
        [NonSerialized]
        private DBSetting myDBSetting;

        public InternalLedgerCriteria(DBSetting dbSetting)
        {
            // Default Date From = 1st day of current month and Date To = Current Date
            DateTime now = DateTime.Today;
            // DateTime.Today is already midnight, so both fields carry no time part. On the 17th
            // of a month, FromDate is the 1st and ToDate the 17th of that month.
            myFromDate = new DateTime(now.Year, now.Month, 1);
            myToDate = now;

            // All four filters use alias A, which is the GLDTL alias in the ledger SQL, plus the
            // column each one filters on. The control account filter reuses AccNo with a different
            // caption.
            myAccountFilter = new Filter("A", "AccNo", Localizer.GetString(GLStringId.AccountNo), FilterControlType.ctAccountCombo);
            myControlAccountFilter = new Filter("A", "AccNo", Localizer.GetString(GLStringId.ControlAccountNo), FilterControlType.ctAccountCombo);
            myProjectFilter = new Filter("A", "ProjNo", Localizer.GetString(GLStringId.Project), FilterControlType.ctProjectCombo);
            myDeptFilter = new Filter("A", "DeptNo", Localizer.GetString(GLStringId.Department), FilterControlType.ctDeptCombo);

            // Project columns, department columns, page breaks per account, zero balances and
            // retained-earnings profit start off. Criteria, transaction description, DEAcc
            // description and RefNo2 start on.
            myShowProject = false;
            myShowDepartment = false;
            myShowCriteria = true;
            myStartNewPageForNewAccount = false;
            myShowTransactionDescription = true;
            myShowDEAccDescription = true;
            myShowRefNo2 = true;
            myShowZeroBalance = false;
            myAddProfitToRetainedEarning = false;

            myDBSetting = dbSetting;
        }

        /// <summary>
        /// Copies a public LedgerCriteria into this instance. The filters are copied into the
        /// existing Filter objects with AssignFrom, not replaced, so references already held to
        /// them stay valid. A null criteria throws NullReferenceException. ShowCriteria
        /// and StartNewPageForNewAccount are not copied here and keep their current values.
        /// </summary>
        public void AssignFrom(LedgerCriteria criteria)
        {
            myFromDate = criteria.FromDate;
            myToDate = criteria.ToDate;
            myLedgerType = criteria.LedgerType;
            myAccountFilter.AssignFrom(criteria.AccountFilter);
            myControlAccountFilter.AssignFrom(criteria.ControlAccountFilter);
            myProjectFilter.AssignFrom(criteria.ProjectFilter);
            myDeptFilter.AssignFrom(criteria.DeptFilter);
            myShowProject = criteria.ShowProject;
            myShowDepartment = criteria.ShowDepartment;
            myShowTransactionDescription = criteria.ShowTransactionDescription;
            myShowDEAccDescription = criteria.ShowDEAccDescription;
            myShowRefNo2 = criteria.ShowRefNo2;
            myShowZeroBalance = criteria.ShowZeroBalance;
            myAddProfitToRetainedEarning = criteria.AddProfitToRetainedEarning;
        }
        /// <summary>
        /// The setter lets a caller restore the setting that serialization drops.
        /// </summary>
        public DBSetting DBSetting
        {
            get { return myDBSetting; }
            set { myDBSetting = value; }
        }

        public Filter AccountFilter
        {
            get { return myAccountFilter; }
            set { myAccountFilter = value; }
        }

        /// <summary>
        /// The getter never returns null. If the field is null, for instance after the setter was
        /// given null, it builds the same default filter the constructor makes.
        /// </summary>
        public Filter ControlAccountFilter
        {
            get
            {
                if (myControlAccountFilter == null)
                {
                    myControlAccountFilter = new Filter("A", "AccNo", Localizer.GetString(GLStringId.ControlAccountNo), FilterControlType.ctAccountCombo);
                }
                return myControlAccountFilter;
            }
            set { myControlAccountFilter = value; }
        }

        /// <summary>
        /// There is no setter; callers change the project and department filters in place, as
        /// AssignFrom does.
        /// </summary>
        public Filter ProjectFilter
        {
            get { return myProjectFilter; }
        }

        public Filter DeptFilter
        {
            get { return myDeptFilter; }
        }

        public bool ShowProject
        {
            get { return myShowProject; }
            set { myShowProject = value; }
        }

        public bool ShowDepartment
        {
            get { return myShowDepartment; }
            set { myShowDepartment = value; }
        }

        public bool ShowTransactionDescription
        {
            get { return myShowTransactionDescription; }
            set { myShowTransactionDescription = value; }
        }

        public bool ShowDEAccDescription
        {
            get { return myShowDEAccDescription; }
            set { myShowDEAccDescription = value; }
        }

        public bool ShowRefNo2
        {
            get { return myShowRefNo2; }
            set { myShowRefNo2 = value; }
        }

        public bool ShowZeroBalance
        {
            get { return myShowZeroBalance; }
            set { myShowZeroBalance = value; }
        }

        public bool AddProfitToRetainedEarning
        {
            get { return myAddProfitToRetainedEarning; }
            set { myAddProfitToRetainedEarning = value; }
        }

        public bool ShowCriteria
        {
            get { return myShowCriteria; }
            set { myShowCriteria = value; }
        }

        public bool StartNewPageForNewAccount
        {
            get { return myStartNewPageForNewAccount; }
            set { myStartNewPageForNewAccount = value; }
        }

        /// <summary>
        /// The setter keeps only the date part, so 15:30 on some day is stored as midnight of that
        /// day. The constructor writes the field directly with values already at midnight.
        /// </summary>
        public DateTime FromDate
        {
            get { return myFromDate; }
            set { myFromDate = value.Date; }
        }

        public DateTime ToDate
        {
            get { return myToDate; }
            set { myToDate = value.Date; }
        }

        public LedgerType LedgerType
        {
            get { return myLedgerType; }
            set { myLedgerType = value; }
        }

        /// <summary>
        /// Appends Environment.NewLine after every line of ReadableTextArray, including the last.
        /// Three lines therefore give a string with three line breaks.
        /// </summary>
        public string ReadableText
        {
            get
            {
                string[] lines = ReadableTextArray;
                StringBuilder builder = new StringBuilder();
                foreach (string line in lines)
                {
                    builder.Append(line + Environment.NewLine);
                }
                return builder.ToString();
            }
        }

        /// <summary>
        /// Builds one string per option in a fixed order: date range, then ledger type, then the
        /// account and control account filter texts when not empty. Next come the project flag with
        /// its filter text when projects are shown, and the department flag likewise. The first
        /// string is wrapped in the FilterOptions label and the rest are indented by 16 spaces to
        /// sit under it.
        /// </summary>
        public string[] ReadableTextArray
        {
            get
            {
                // Looked up on each read from myDBSetting, only to format both dates with the
                // configured short date format.
                GeneralSetting setting = GeneralSetting.GetOrCreate(myDBSetting);

                ArrayList options = new ArrayList();
                options.Add(Localizer.GetString(GLStringId.DateFromTo, myFromDate.ToString(setting.ShortDateFormat), myToDate.ToString(setting.ShortDateFormat)));

                string typeName;
                // Any value other than the four checked here falls through to the general ledger
                // label.
                if (myLedgerType == LedgerType.AllLedger)
                {
                    typeName = Localizer.GetString(GLStringId.AllLedger);
                }
                else if (myLedgerType == LedgerType.AllLedger_DebitCreditControlOnly)
                {
                    typeName = Localizer.GetString(GLStringId.AllLedgerShowDebtorCreditorControlAccount);
                }
                else if (myLedgerType == LedgerType.CreditorLedger)
                {
                    typeName = Localizer.GetString(GLStringId.PurchaseLedger);
                }
                else if (myLedgerType == LedgerType.DebtorLedger)
                {
                    typeName = Localizer.GetString(GLStringId.SalesLedger);
                }
                else
                {
                    typeName = Localizer.GetString(GLStringId.GeneralLedger);
                }
                options.Add(Localizer.GetString(GLStringId.LedgerType, typeName));

                string readableText = myAccountFilter.BuildReadableText(false);
                // A filter whose readable text is empty adds no line.
                if (readableText.Length > 0) options.Add(readableText);

                readableText = ControlAccountFilter.BuildReadableText(false);
                if (readableText.Length > 0) options.Add(readableText);

                options.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(GLStringId.ShowProject), myShowProject));
                // The project filter text is listed only when project columns are shown, though
                // the flag line itself always appears.
                if (myShowProject)
                {
                    readableText = myProjectFilter.BuildReadableText(false);
                    if (readableText.Length > 0) options.Add(readableText);
                }

                options.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(GLStringId.ShowDepartment), myShowDepartment));
                if (myShowDepartment)
                {
                    readableText = myDeptFilter.BuildReadableText(false);
                    if (readableText.Length > 0) options.Add(readableText);
                }

                ArrayList texts = new ArrayList();
                if (options.Count == 0)
                {
                    texts.Add(Localizer.GetString(GLStringId.NoFilter));
                }
                else
                {
                    for (int i = 0; i < options.Count; i++)
                    {
                        string line = options[i].ToString();
                        // With five options, the first becomes the labelled line and the other
                        // four are each prefixed with 16 spaces.
                        if (i == 0)
                        {
                            texts.Add(Localizer.GetString(GLStringId.FilterOptions, line));
                        }
                        else
                        {
                            texts.Add("                " + line);
                        }
                    }
                }

                return (string[])texts.ToArray(typeof(string));
            }
        }
    }

    /// <summary>
    /// Public, serializable form of the inquiry options, with no DBSetting and no readable text. It
    /// has no ShowCriteria or StartNewPageForNewAccount, so after conversion those keep the
    /// internal constructor's defaults.
    /// </summary>
    [Serializable]
    public class LedgerCriteria
    {
        private DateTime myFromDate;
        private DateTime myToDate;
        /// <summary>
        /// The constructor never sets this, so it starts at the enum's default value.
        /// </summary>
        private LedgerType myLedgerType;
        private ReportFilter.StringFilter myAccountFilter;
        private ReportFilter.StringFilter myControlAccountFilter;
        private ReportFilter.StringFilter myProjectFilter;
        private ReportFilter.StringFilter myDeptFilter;
        private bool myShowProject;
        private bool myShowDepartment;
        private bool myShowTransactionDescription;
        private bool myShowDEAccDescription;
        private bool myShowRefNo2;
        private bool myShowZeroBalance;
        private bool myAddProfitToRetainedEarning;

        public LedgerCriteria()
        {
            // Default Date From = 1st day of current month and Date To = Current Date
            DateTime now = DateTime.Today;
            myFromDate = new DateTime(now.Year, now.Month, 1);
            myToDate = now;

            // The filters are created once and exposed without setters, so callers fill them in
            // place and AssignFrom copies from these same objects.
            myAccountFilter = new ReportFilter.StringFilter();
            myControlAccountFilter = new ReportFilter.StringFilter();
            myProjectFilter = new ReportFilter.StringFilter();
            myDeptFilter = new ReportFilter.StringFilter();

            myShowProject = false;
            myShowDepartment = false;
            myShowTransactionDescription = true;
            myShowDEAccDescription = true;
            myShowRefNo2 = true;
            myShowZeroBalance = false;
            myAddProfitToRetainedEarning = false;
        }

        public ReportFilter.StringFilter AccountFilter
        {
            get { return myAccountFilter; }
        }

        public ReportFilter.StringFilter ControlAccountFilter
        {
            get { return myControlAccountFilter; }
        }

        public ReportFilter.StringFilter ProjectFilter
        {
            get { return myProjectFilter; }
        }

        public ReportFilter.StringFilter DeptFilter
        {
            get { return myDeptFilter; }
        }

        public bool ShowProject
        {
            get { return myShowProject; }
            set { myShowProject = value; }
        }

        public bool ShowDepartment
        {
            get { return myShowDepartment; }
            set { myShowDepartment = value; }
        }

        public bool ShowTransactionDescription
        {
            get { return myShowTransactionDescription; }
            set { myShowTransactionDescription = value; }
        }

        public bool ShowDEAccDescription
        {
            get { return myShowDEAccDescription; }
            set { myShowDEAccDescription = value; }
        }

        public bool ShowRefNo2
        {
            get { return myShowRefNo2; }
            set { myShowRefNo2 = value; }
        }

        public bool ShowZeroBalance
        {
            get { return myShowZeroBalance; }
            set { myShowZeroBalance = value; }
        }

        public bool AddProfitToRetainedEarning
        {
            get { return myAddProfitToRetainedEarning; }
            set { myAddProfitToRetainedEarning = value; }
        }

        private bool myShowCashTransaction;
        /// <summary>
        /// Set by the cash-flow drill-down; AssignFrom does not carry it into the ledger inquiry.
        /// </summary>
        public bool ShowCashTransaction
        {
            get { return myShowCashTransaction; }
            set { myShowCashTransaction = value; }
        }

        /// <summary>
        /// Same date-only rule as the internal criteria, so AssignFrom copies dates that are
        /// already at midnight.
        /// </summary>
        public DateTime FromDate
        {
            get { return myFromDate; }
            set { myFromDate = value.Date; }
        }

        public DateTime ToDate
        {
            get { return myToDate; }
            set { myToDate = value.Date; }
        }

        public LedgerType LedgerType
        {
            get { return myLedgerType; }
            set { myLedgerType = value; }
        }
    }
}
