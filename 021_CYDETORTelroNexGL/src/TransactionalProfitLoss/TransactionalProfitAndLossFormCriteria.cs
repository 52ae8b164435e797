/*
 * Holds the serializable criteria for the transactional profit and loss report: title, date range,
 * project and department filters, and two description flags. The constructor sets the defaults and
 * the version number. GetFilterOptionsText turns the current values into readable lines after
 * those from the base class.
 */
using System;
using System.Collections;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.GL.TransactionalProfitLoss
{
    [Serializable]
    public class TransactionalProfitAndLossFormCriteria : ReportCriteria
    {
        private string myReportTitle;
        private DateTime myFromDate;
        private DateTime myToDate;
        private Filter myProjectNoFilter;
        private Filter myDepartmentNoFilter;
        private bool myShowTransactionDescription;
        private bool myShowDEAccDescription;
        

        /// <summary>
        /// Both flags start on, show-criteria starts on, and the version is 2. The filters are
        /// created here once and are never replaced.
        /// </summary>
        public TransactionalProfitAndLossFormCriteria()
        {
            myProjectNoFilter = new Filter("A", "ProjNo", Localizer.GetString(CommonStringId.ProjectNo), FilterControlType.ProjectNo);
            myDepartmentNoFilter = new Filter("A", "DeptNo", Localizer.GetString(CommonStringId.DepartmentNo), FilterControlType.Department);
            myShowTransactionDescription = true;
            myShowDEAccDescription = true;
            myShowCriteria = true;
            myVersion = 2;

        }

        /// <summary>
        /// The current version matches the version set in the constructor.
        /// </summary>
        public override void InitCurrentVersion()
        {
            myCurrentVersion = 2;
        }

        public string ReportTitle
        {
            get { return myReportTitle; }
            set { myReportTitle = value; }
        }


        /// <summary>
        /// The setter drops the time of day, so 14:30 on a given day is stored as midnight of that
        /// day. ToDate works the same way.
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

        /// <summary>
        /// There is no setter. Callers change the returned Filter in place, and those changes are
        /// what gets saved and used for the inquiry.
        /// </summary>
        public Filter ProjectNoFilter
        {
            get { return myProjectNoFilter; }
        }

        public Filter DepartmentNoFilter
        {
            get { return myDepartmentNoFilter; }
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
        


        /// <summary>
        /// Adds the from and to dates as long date strings. Each filter's text is added only when
        /// it is non-empty, so an unset filter adds no line. Both description flags are always
        /// added as readable on/off text.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList retValue = base.GetFilterOptionsText();
            string s = string.Empty;
            retValue.Add(Localizer.GetString(CommonStringId.FromDate, myFromDate.ToLongDateString()));
            retValue.Add(Localizer.GetString(CommonStringId.ToDate, myToDate.ToLongDateString()));

            s = myProjectNoFilter.BuildReadableText(false);
            if (s.Length > 0) retValue.Add(s);

            s = myDepartmentNoFilter.BuildReadableText(false);
            if (s.Length > 0) retValue.Add(s);
                       
            retValue.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(CommonStringId.ShowTransactionDescription), myShowTransactionDescription));
            retValue.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(CommonStringId.ShowDoubleEntryAccoutDescription), myShowDEAccDescription));
            return retValue;
        }
    }

}
