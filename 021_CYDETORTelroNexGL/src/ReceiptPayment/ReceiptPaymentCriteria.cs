/*
 * Holds the user's choices for the receipt and payment report and turns them into the readable
 * option lines listed with the report. The constructor sets the defaults: sort by account number,
 * totals on, trade debtor and creditor details off, local currency on, and empty project and
 * department filters. Properties expose each choice, and the two overrides add to the filter and
 * sort text lists built by the base class.
 */
using System;
using System.Collections;
using CYDETOR.Misc;
using CYDETOR.TelroNex.SearchFilter;
using System.Security.Permissions;
using System.Runtime.Serialization.Formatters;
using CYDETOR.Data;
using System.Data.SqlClient;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL.ReceiptPayment{        
    #region Report Criteria
    [Serializable()]
    public class ReceiptPaymentCriteria : ReportCriteria {
        private AccountOptions mySortBy;
     
        private DateTime myFromDate;
        private DateTime myToDate;
        private bool myShowTotal;
        private bool myShowTradeDebtorDetails;
        private bool myShowTradeCreditorDetails;
        private bool myShowInLocalCurrency;
        /// <summary>
        /// Column 0 of each row holds an account code and a blank code marks an unused slot; only
        /// the checked array is read here, to build the filter text.
        /// </summary>
        private string[,] myArrBankCashAccValue;
        private string[,] myArrCheckedBankCashAccValue;
        private Filter myProjectFilter;
        private Filter myDepartmentFilter;

        public ReceiptPaymentCriteria() : base() {
            mySortBy = AccountOptions.AccountNo;
            myShowTotal = true;
            myShowTradeDebtorDetails = false;
            myShowTradeCreditorDetails = false;
            myShowInLocalCurrency = true;
            // Both filters start with no criteria on the ProjNo and DeptNo fields and have
            // localized captions. Their properties have no setter, so callers change the filter
            // objects instead of replacing them.
            myProjectFilter = new Filter("", "ProjNo",Localizer.GetString(CommonStringId.ProjectNo), FilterControlType.ProjectSelectControl); 
            myDepartmentFilter = new Filter("", "DeptNo", Localizer.GetString(CommonStringId.DepartmentNo), FilterControlType.DepartmentSelectControl); 
            myVersion = 4;
        }

        public override void InitCurrentVersion() {
            myCurrentVersion = 4;
        }

        #region Properties
   
        public DateTime FromDate {
            get {
                return myFromDate;
            }
            set {
                // Dropping the time means a value at 14:30 is stored as midnight of the same day,
                // so it compares equal to date-only values.
                myFromDate = value.Date;
            }
        }

        public DateTime ToDate {
            get {
                return myToDate;
            }
            set {
                // Same truncation as FromDate.
                myToDate = value.Date;
            }
        }

        public AccountOptions SortBy {
            get {
                return mySortBy;
            }
            set {
                mySortBy = value;
            }
        }

        public bool ShowTotal {
            get { 
                return myShowTotal;
            }
            set { 
                myShowTotal = value;
            }
        }

        public bool ShowTradeDebtorDetails {
            get {
                return myShowTradeDebtorDetails;
            }
            set {
                myShowTradeDebtorDetails = value;
            }
        }

        public bool ShowTradeCreditorDetails {
            get {
                return myShowTradeCreditorDetails;
            }
            set {
                myShowTradeCreditorDetails = value;
            }
        }

        public bool ShowInLocalCurrency {
            get {
                return myShowInLocalCurrency;
            }
            set {
                myShowInLocalCurrency = value;
            }
        }

        public string[,] ArrBankCashAccValue {
            get {
                return myArrBankCashAccValue;
            }
            set {
                myArrBankCashAccValue = value;
            }
        }

        public string[,] ArrCheckedBankCashAccValue {
            get {
                return myArrCheckedBankCashAccValue;
            }
            set {
                myArrCheckedBankCashAccValue = value;
            }
        }
		
        public Filter ProjectFilter {
            get { return myProjectFilter; }
        }

        public Filter DepartmentFilter {
            get { return myDepartmentFilter; }
        }

        #endregion

        /// <summary>
        /// The two dates come first, then the checked accounts, the three show flags and any
        /// non-empty project or department text. The currency option is not listed, and the sort
        /// order goes in GetReportOptionsText instead.
        /// </summary>
        protected override ArrayList GetFilterOptionsText(){
            ArrayList filterOps = base.GetFilterOptionsText();
            filterOps.Add(Localizer.GetString(CommonStringId.FromDate, myFromDate.ToShortDateString()));
            filterOps.Add(Localizer.GetString(CommonStringId.ToDate, myToDate.ToShortDateString()));
            string strAcc = "";
            // Needs myArrCheckedBankCashAccValue to be set, since GetLength is called on it. Codes
            // A and B become "('A','B')"; with no codes the text stays empty.
            for (int i = 0; i < myArrCheckedBankCashAccValue.GetLength(0); i++) {
                if (myArrCheckedBankCashAccValue[i, 0].ToString() != string.Empty) {
                    strAcc = strAcc + "'" + myArrCheckedBankCashAccValue[i, 0].ToString() + "',";
                }
            }
            if (strAcc != "") {
                // Substring removes the trailing comma left by the loop.
                strAcc = "(" + strAcc.Substring(0, strAcc.Length - 1) + ")";
            }
            filterOps.Add(Localizer.GetString(CommonStringId.BankCashAccounts, strAcc));
            filterOps.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(CommonStringId.ShowTotal),myShowTotal));
            filterOps.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(CommonStringId.DisplayTradeDebtorInDetails), myShowTradeDebtorDetails));
            filterOps.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(CommonStringId.DisplayTradeCreditorInDetails), myShowTradeCreditorDetails));
            string filterString;

            // The cast reaches BuildReadableText, and empty text (no criteria) adds no line.
            filterString = ((SearchElement)myProjectFilter).BuildReadableText(false);
            if (filterString.Length > 0) {
                filterOps.Add(filterString);
            }
            filterString = ((SearchElement)myDepartmentFilter).BuildReadableText(false);
            if (filterString.Length > 0) {
                filterOps.Add(filterString);
            }
            return filterOps;
        }

        protected override ArrayList GetReportOptionsText() {
            ArrayList sortingOps = base.GetReportOptionsText();
            // The sort option is turned into localized text before it is added.
            sortingOps.Add(GetSortByText(Localizer.GetString(mySortBy)));
            return sortingOps;
        }

      

    }
    #endregion
}
