/*
 * Serializable report criteria for the tax transaction listing: a date range and a tax type
 * filter, plus the readable lines that describe them on the printed report.
 */
using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL.TaxTransListing
{
    [Serializable()]
    public class TaxTransactionListingFormCriteria : ReportCriteria
    {
        private DateTime myFromDate;
        private DateTime myToDate;
        private Filter myTaxTypeFilter;

        public TaxTransactionListingFormCriteria()
        {
            myTaxTypeFilter = new Filter("A", "TaxType", Localizer.GetString(CommonStringId.TaxType), FilterControlType.TaxType);
            // The constructor and InitCurrentVersion both use 2, so change them together.
            myVersion = 2;
        }

        public override void InitCurrentVersion()
        {
            myCurrentVersion = 2;
        }
        /// <summary>
        /// The setters drop the time of day, so the range always holds whole dates.
        /// </summary>
        public DateTime FromDate { get { return myFromDate; } set { myFromDate = value.Date; } }
        public DateTime ToDate { get { return myToDate; } set { myToDate = value.Date; } }
        public Filter TaxTypeFilter { get { return myTaxTypeFilter; } }

        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList reportFilterOptionTextList = base.GetFilterOptionsText();

            reportFilterOptionTextList.Add(Localizer.GetString(CommonStringId.FromDate, myFromDate.ToLongDateString()));
            reportFilterOptionTextList.Add(Localizer.GetString(CommonStringId.ToDate, myToDate.ToLongDateString()));

            // An empty tax type filter adds no line, which leaves only the two date lines after
            // the base text.
            string filterText = myTaxTypeFilter.BuildReadableText(false);
            if (filterText.Length > 0)
                reportFilterOptionTextList.Add(filterText);

            return reportFilterOptionTextList;
        }
    }
}
