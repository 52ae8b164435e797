/*
 * Holds the filters and options shared by stock transfer report criteria: document date, document
 * number and from/to location filters on columns of the XFER alias, the cancelled-document choice
 * and a report type number. Each filter is created once per instance and exposed only through a
 * getter, so callers change its settings in place. GetFilterOptionsText extends the base list of
 * readable filter lines with each of these filters that has text.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Collections;

using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Report;
using CYDETOR.Data;
using CYDETOR.TelroNex.Invoicing;
namespace CYDETOR.TelroNex.Stock.StockTransfer
{
    [Serializable]
    public class StockTransferReportCommonCriteria : ReportCriteria
    {
        /// <summary>
        /// All four filters name the XFER alias, the same alias the report command's
        /// cancelled-status test uses.
        /// </summary>
        protected Filter myDateFilter = new Filter("XFER", "DocDate", Localizer.GetString(StockStringId.DocDate), FilterControlType.Date);
		protected Filter myDocumentNoFilter = new Filter("XFER", "DocNo", Localizer.GetString(StockStringId.DocNo), FilterControlType.StockTransfer);
		protected Filter myFromLocation = new Filter("XFER", "FromLocation", Localizer.GetString(StockStringId.FromLocation), FilterControlType.Location);
		protected Filter myToLocation = new Filter("XFER", "ToLocation", Localizer.GetString(StockStringId.ToLocation), FilterControlType.Location);

		/// <summary>
		/// Defaults to Uncancelled, so a caller must set Cancelled or All to include cancelled
		/// documents.
		/// </summary>
		protected CancelledDocumentOption myIsPrintCancelled = CancelledDocumentOption.Uncancelled;
		protected int myReportTypeOption;

        public Filter DateFilter
        {
            get
            {
                return myDateFilter;
            }
        }

        

		public Filter DocumentFilter
		{
			get
			{
				return myDocumentNoFilter;
			}
		}

		public Filter FromLocationFilter
		{
			get
			{
				return myFromLocation;
			}
		}

		public Filter ToLocationFilter
		{
			get
			{
				return myToLocation;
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

		public int ReportTypeOption
		{
			get
			{
				return myReportTypeOption;
			}
			set
			{
				myReportTypeOption = value;
			}
		}

        /// <summary>
        /// After the base lines, appends one line per filter whose readable text is non-empty, in
        /// the order date, document number, from location, to location. Only the date text is
        /// wrapped in the localized report-date phrase. Empty filters add nothing, so an unset
        /// criteria returns just the base list.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList options = base.GetFilterOptionsText();

            string s = myDateFilter.BuildReadableText(false);
            if (s.Length > 0)
            {
                options.Add(Localizer.GetString(StockStringId.ReportDate, s));
            }

           
            s = myDocumentNoFilter.BuildReadableText(false);
            if (s.Length > 0)
            {
                options.Add(s);
            }

			s = myFromLocation.BuildReadableText(false);
			if (s.Length > 0)
			{
				options.Add(s);
			}

			s = myToLocation.BuildReadableText(false);
			if (s.Length > 0)
			{
				options.Add(s);
			}

            return options;
        }
        
    }
}
