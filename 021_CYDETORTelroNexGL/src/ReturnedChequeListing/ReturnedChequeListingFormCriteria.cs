/*
 * Holds the user's choices for the returned cheque listing: date range, sort order and which
 * cancelled documents to include. It is serializable so it can be saved and reloaded. It also
 * produces the text lines that describe its filter and report options. By default it shows
 * criteria, sorts by document number, includes only uncancelled documents and carries version 2.
 */
using System;
using System.Collections;
using System.Text;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.GL.ReturnedChequeListing
{
    [Serializable]
    public class ReturnedChequeListingFormCriteria : ReportCriteria
    {
        private DateTime myFromDate;
        private DateTime myToDate;
        private SortByOption mySortBy;
        protected CancelledDocumentOption myIsPrintCancelled;
        /// <summary>
        /// Defaults used whenever no saved criteria can be loaded.
        /// </summary>
        public ReturnedChequeListingFormCriteria()
        {
            this.myShowCriteria = true;
            this.mySortBy = SortByOption.DocumentNo;
            
            //change this when Criteria Version is change
            this.myIsPrintCancelled = CancelledDocumentOption.Uncancelled;
            this.myVersion = 2;


        }

        public override void InitCurrentVersion()
        {
            // The current version must equal the myVersion the constructor writes, both 2 here.
            this.myCurrentVersion = 2;
        }

        public DateTime FromDate
        {
            get
            {
                return this.myFromDate;
            }
            set
            {
                // Only the date part is kept, so a value of 14:30 on some day is stored as
                // midnight of that day.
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
                // The time is dropped here too, so ToDate always holds midnight.
                this.myToDate = value.Date;
            }
        }

        public SortByOption SortBy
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

        public CancelledDocumentOption IsPrintCancelled
        {
            get
            {
                return myIsPrintCancelled;
            }
            set
            {
                myIsPrintCancelled = value;
            }
        }

        /// <summary>
        /// The base lines come first, then the from and to dates as long date text, then the
        /// cancelled option text.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {                       
            ArrayList filterOptions = base.GetFilterOptionsText();
           
            filterOptions.Add(Localizer.GetString(CommonStringId.FromDate, this.myFromDate.ToLongDateString()));
            filterOptions.Add(Localizer.GetString(CommonStringId.ToDate, this.myToDate.ToLongDateString()));
            filterOptions.Add(GetCancelledDocumentOptionText(myIsPrintCancelled));
            return filterOptions;            
        }

        protected override ArrayList GetReportOptionsText()
        {
            ArrayList reportOptions = base.GetReportOptionsText();
            // The sort option is turned into localized text before it is wrapped as the sort line.
            reportOptions.Add(GetSortByText(Localizer.GetString(this.mySortBy)));
            return reportOptions;
        }  

    }
}
