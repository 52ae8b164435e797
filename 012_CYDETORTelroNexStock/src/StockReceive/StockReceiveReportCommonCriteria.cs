/*
 * Supplies the criteria shared by the Stock Receive reports. It sets up a document date range
 * filter and a document number filter on the RCV alias, together with a cancelled option that
 * defaults to showing uncancelled documents. It adds readable text for whichever of those filters
 * are set to the base filter description.
 */
#region Class Imports
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Report;
using CYDETOR.Data;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Stock.StockReceive;
using CYDETOR.Localization;
#endregion

namespace CYDETOR.TelroNex.Stock.StockReceive {
	[Serializable]
	public class StockReceiveReportCommonCriteria : ReportCriteria {
		protected Filter myDateFilter = new Filter("RCV", "DocDate", Localizer.GetString(StockStringId.DocDate), FilterControlType.DateRange);
		public Filter DateFilter {
			get { return myDateFilter; }
		}
		protected Filter myDocumentNoFilter = new Filter("RCV", "DocNo", Localizer.GetString(StockStringId.DocNo), FilterControlType.StockReceive);
		public Filter DocumentFilter {
			get { return myDocumentNoFilter; }
		}

		protected CancelledDocumentOption myIsPrintCancelled = CancelledDocumentOption.ShowUncancelled;
		public CancelledDocumentOption IsPrintCancelled {
			get { return myIsPrintCancelled; }
			set { myIsPrintCancelled = value; }
		}

		protected override System.Collections.ArrayList GetFilterOptionsText() {
			System.Collections.ArrayList options = base.GetFilterOptionsText();
			// Each filter contributes text only when it yields a non-empty description, so unset
			// filters leave no entry.
			string date = myDateFilter.BuildReadableText(false);
			if (date.Length > 0) {
				options.Add(Localizer.GetString(StockStringId.ReportDate, date));
			}
			string docNo = myDocumentNoFilter.BuildReadableText(false);
			if (docNo.Length > 0) {
				options.Add(docNo);
			}
			return options;
		}

		/// <summary>
		/// This integer is only stored and exposed here; nothing in these classes reads it.
		/// </summary>
		protected int myReportTypeOption;

		public int ReportTypeOption {
			get { return myReportTypeOption; }
			set { myReportTypeOption = value; }
		}
	}
}
