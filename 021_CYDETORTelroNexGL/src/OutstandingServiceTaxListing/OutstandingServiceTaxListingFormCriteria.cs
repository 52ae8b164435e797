/*
 * Holds the report's criteria, a date-only report date and a debtor filter, and adds the date to
 * the filter option text of the report.
 */
using System;
using System.Text;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;
using System.Collections;

namespace CYDETOR.TelroNex.GL.OutstandingServiceTaxListing
{
    [Serializable]
    public class OutstandingServiceTaxListingFormCriteria : ReportCriteria
    {
        private DateTime myReportDate;
        private Filter myDebtorFilter;

        public OutstandingServiceTaxListingFormCriteria()
        {
            // The "G" and "DebtorCode" arguments match the G.DebtorCode column of the SQL master
            // query.
            myDebtorFilter = new Filter("G", "DebtorCode", Localizer.GetString(CommonStringId.AccountNo), FilterControlType.Debtor);
            myVersion = 2;
        }

        public override void InitCurrentVersion()
        {
            myCurrentVersion = 2;
        }

        public DateTime ReportDate
        {
            get { return myReportDate; }
            // Keeps only the date, so 14:30 on a day becomes midnight of that day; the master
            // query compares TaxDate <= this value.
            set { myReportDate = value.Date; }
        }

        public Filter DebtorFilter
        {
            get { return myDebtorFilter; }
        }

        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList optionTextArray = base.GetFilterOptionsText();

            optionTextArray.Add(Localizer.GetString(CommonStringId.ReportDate, myReportDate.ToLongDateString()));

            return optionTextArray;
        }
    }
}
