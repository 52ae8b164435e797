using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.GL.ChequeListing
{
    /// <summary>
    /// This class represents the Cheque Listing Form search criteria
    /// </summary>
    [Serializable]
    public class ChequeListingFormCriteria : ReportCriteria
    {
        /// <summary>
        /// Start date of the period.
        /// </summary>
        private DateTime myFromDate;
        /// <summary>
        /// End date of the period.
        /// </summary>
        private DateTime myToDate;
        
        /// <summary>
        /// The sort by option for the report.
        /// </summary>
        protected SortByOption mySortBy;      

        /// <summary>
        /// Cheque Option
        /// </summary>
        protected ChequeOptions myChequeOption;
       
        /// <summary>
        /// Is Print Cancelled - Yes or No
        /// </summary>
        protected CancelledDocumentOption myIsPrintCancelled;

        /// <summary>
        /// Show Cash Account - Yes or No
        /// </summary>
        private bool myShowCashAccount;

        /// <summary>
        /// Initializes a new instance of the ChequeListingFormCriteria class.
        /// </summary>
        public ChequeListingFormCriteria()
        {
            // Defaults used when no saved criteria can be loaded: issued cheques, uncancelled
            // only, bank accounts only, sorted by document number.
            myShowCriteria = true;
            mySortBy = SortByOption.DocumentNo;
            myChequeOption = ChequeOptions.ChequeIssued;
            myIsPrintCancelled = CancelledDocumentOption.UnCancelledDocumentOny;
            myShowCashAccount = false;

            // Version and current version are kept at the same value, so they must be changed
            // together when the saved layout changes.
            myVersion = 3;
        }

        /// <summary>
        /// Initialize the current version.
        /// </summary>
        public override void InitCurrentVersion()
        {
            myCurrentVersion = 3;
        }

        #region Public Properties
        /// <summary>
        /// Gets or sets the start date of the period for the report.
        /// </summary>
        public DateTime FromDate
        {
            get { return myFromDate; }
            // Only the date part is kept, so a value of 14:30 on a day is stored as midnight of
            // that day.
            set { myFromDate = value.Date; }
        }

        /// <summary>
        /// Gets or sets the end date of the period for the report.
        /// </summary>
        public DateTime ToDate
        {
            get { return myToDate; }
            // The time is cut off here too, so the report's upper bound is midnight of the end
            // day.
            set { myToDate = value.Date; }
        }

        /// <summary>
        /// Gets or sets the sort by option for the report.
        /// </summary>
        public SortByOption SortBy
        {
            get { return mySortBy; }
            set { mySortBy = value; }
        }

        /// <summary>
        /// Gets or sets the cheque option
        /// </summary>
        public ChequeOptions ChequeOption
        {
            get { return myChequeOption; }
            set { myChequeOption = value; }
        }

        /// <summary>
        /// Gets or sets whether include Cancelled
        /// </summary>
        public CancelledDocumentOption IsPrintCancelled
        {
            get { return myIsPrintCancelled; }
            set { myIsPrintCancelled = value; }
        }

        /// <summary>
        /// Gets or sets if show Cash Account
        /// </summary>
        public bool ShowCashAccount
        {
            get { return myShowCashAccount; }
            set { myShowCashAccount = value; }
        }
         #endregion Public Properties

        #region Protected Method
        /// <summary>
        /// Gets the readable text of all the filter options
        /// </summary>
        /// <returns></returns>
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList optionsText = base.GetFilterOptionsText();
            optionsText.Add(Localizer.GetString(CommonStringId.FromDate , myFromDate.ToLongDateString()));
            optionsText.Add(Localizer.GetString(CommonStringId.ToDate , myToDate.ToLongDateString()));
            // Any option other than ChequeIssued is shown as received, to match how the query
            // picks document types.
            if (myChequeOption == ChequeOptions.ChequeIssued)
            {
                optionsText.Add(Localizer.GetString(CommonStringId.ChequeOptions, Localizer.GetString(CommonStringId.ChequeIssued)));
            }
            else
            {
                optionsText.Add(Localizer.GetString(CommonStringId.ChequeOptions, Localizer.GetString(CommonStringId.ChequeReceived)));
            }
            optionsText.Add(GetCancelledDocumentOptionText(myIsPrintCancelled));
            optionsText.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(CommonStringId.ShowCashAccount), myShowCashAccount));
            return optionsText;
        }

        /// <summary>
        /// Gets the readable text of other non-filtering options
        /// </summary>
        protected override ArrayList GetReportOptionsText()
        {
            ArrayList optionsText = base.GetReportOptionsText();
            optionsText.Add(GetSortByText(Localizer.GetString(mySortBy)));
            return optionsText;
        }
        #endregion
    }
}
