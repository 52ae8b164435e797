/*
 * Holds the user's choices for a multi-dimensional ledger analysis as a serializable setting: a
 * layout name, a date range, a ledger type, four filters and six flags for which amount, debit and
 * credit columns appear. The constructor fills in usable defaults. Every property then reads or
 * replaces its field directly, except that the dates lose their time part and the project and
 * department filters cannot be replaced.
 */
using System;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.GL.Ledger;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL.MultiDimensionalLedgerAnalysis
{
    /// <summary>
    /// The attribute lets serializers that require it, such as BinaryFormatter, persist instances.
    /// </summary>
    [Serializable]
    public class MultiDimensionalLedgerAnalysisCriteria : CustomSetting
    {
        string myLayout;
        DateTime myFromDate;
        DateTime myToDate;
        /// <summary>
        /// The constructor never assigns this, so it starts as the enum member whose value is zero.
        /// </summary>
        LedgerType myLedgerType;

        Filter myAccountFilter;
        Filter myControlAccountFilter;
        Filter myProjectFilter;
        Filter myDeptFilter;

        bool myShowAmount;
        bool myShowDebit;
        bool myShowCredit;

        bool myShowLocalAmount;
        bool myShowLocalDebit;
        bool myShowLocalCredit;

        public MultiDimensionalLedgerAnalysisCriteria()
            : base()
        {
            DateTime dt = DateTime.Today;

            // The default range runs from the first of the current month through today; if today
            // is the 17th, it covers the 1st through the 17th.
            myFromDate = new DateTime(dt.Year, dt.Month, 1);
            myToDate = dt;
            // An empty layout name rather than null.
            myLayout = "";
            // The account and control-account filters are built with the same first two arguments
            // and control type; they differ only in their localized caption.
            myAccountFilter = new Filter("A", "AccNo", Localizer.GetString(CommonStringId.AccountNo), FilterControlType.Account);
            myControlAccountFilter = new Filter("A", "AccNo", Localizer.GetString(CommonStringId.ControlAccountNo), FilterControlType.Account);
            myProjectFilter = new Filter("A", "ProjNo", Localizer.GetString(CommonStringId.Project), FilterControlType.Project);
            myDeptFilter = new Filter("A", "DeptNo", Localizer.GetString(CommonStringId.Department), FilterControlType.Department);
            // By default only the plain amount column is shown; the debit, credit and
            // local-currency columns start off.
            myShowAmount = true;
            myShowDebit = false;
            myShowCredit = false;
            myShowLocalAmount = false;
            myShowLocalDebit = false;
            myShowLocalCredit = false;
        }

        public string Layout
        {
            get { return myLayout; }
            set { myLayout = value; }
        }

        public Filter AccountFilter
        {
            get { return myAccountFilter; }
            set { myAccountFilter = value; }
        }

        public Filter ControlAccountFilter
        {
            get { return myControlAccountFilter; }
            set { myControlAccountFilter = value; }
        }

        /// <summary>
        /// There is no setter, so callers can change this filter only through the object returned,
        /// and the instance built in the constructor stays in place.
        /// </summary>
        public Filter ProjectFilter
        {
            get { return myProjectFilter; }
        }

        public Filter DeptFilter
        {
            get { return myDeptFilter; }
        }

        public bool ShowAmount
        {
            get
            {
                return myShowAmount;
            }
            set
            {
                myShowAmount = value;
            }
        }

        public bool ShowDebit
        {
            get
            {
                return myShowDebit;
            }
            set
            {
                myShowDebit = value;
            }
        }

        public bool ShowCredit
        {
            get
            {
                return myShowCredit;
            }
            set
            {
                myShowCredit = value;
            }
        }

        public bool ShowLocalAmount
        {
            get
            {
                return myShowLocalAmount;
            }
            set
            {
                myShowLocalAmount = value;
            }
        }

        public bool ShowLocalDebit
        {
            get
            {
                return myShowLocalDebit;
            }
            set
            {
                myShowLocalDebit = value;
            }
        }

        public bool ShowLocalCredit
        {
            get
            {
                return myShowLocalCredit;
            }
            set
            {
                myShowLocalCredit = value;
            }
        }

        public DateTime FromDate
        {
            get
            {
                return myFromDate;
            }
            set
            {
                // Only the date part is kept, so stored dates are always at midnight, matching the
                // DateTime.Today default.
                myFromDate = value.Date;
            }
        }

        public DateTime ToDate
        {
            get
            {
                return myToDate;
            }
            set
            {
                // Truncated like FromDate.
                myToDate = value.Date;
            }
        }

        public LedgerType LedgerType
        {
            get
            {
                return myLedgerType;
            }
            set
            {
                myLedgerType = value;
            }
        }
    }
}
