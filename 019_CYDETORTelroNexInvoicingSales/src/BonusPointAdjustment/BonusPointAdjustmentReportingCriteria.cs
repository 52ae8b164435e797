/*
 * Holds the filter and report options for the bonus point adjustment listing and turns them into
 * readable filter and report-option text for the ReportCriteria base class. It follows the detail
 * criteria class but has no member filter, uses different group-by and sort-by types, and carries
 * an integer ReportTypeOption. The document and date filters are created once and exposed
 * read-only, so callers adjust them in place.
 */
using System.Collections;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;

using CYDETOR.TelroNex.Invoicing.Sales.BonusPointAdjustment;

namespace CYDETOR.TelroNex.Invoicing.Sales.BonusPointAdjustment {
    public class BonusPointAdjustmentReportingCriteria : ReportCriteria {
        #region Filter Fields Variable

		/// <summary>
		/// The document and date filters use the A prefix with DocNo and DocDate, matching the
		/// prefix the detail report's WHERE clause uses.
		/// </summary>
		private Filter myDocumentFilter = new Filter("A", "DocNo", Localizer.GetString(BonusPointAdjustmentStringId.DocumentNo), FilterControlType.BonusPointAdjustment);
		private Filter myDateFilter = new Filter("A", "DocDate", Localizer.GetString(BonusPointAdjustmentStringId.Date), FilterControlType.Date);        
		/// <summary>
		/// Starts at UnCancelled, so the readable text reports uncancelled documents until a caller
		/// changes it.
		/// </summary>
		private CancelledDocumentOption myIsPrintCancelled = CancelledDocumentOption.UnCancelled;
        
        #endregion Filter Fields Variable

        #region Filter Fields

		public Filter DocumentFilter {
			get { return myDocumentFilter; }
		}
		
        public Filter DateFilter {
			get { return myDateFilter; }
		}
		
		public CancelledDocumentOption IsPrintCancelled {
			get { return myIsPrintCancelled; }
			set { myIsPrintCancelled = value; }
		}

        #endregion Filter Fields
        #region Report Option Fields Variable

        private BonusPointAdjustmentGroupBy myGroupBy;
        /// <summary>
        /// Sort defaults to Date, while group-by keeps the enum's default value.
        /// </summary>
        private ListingSortByOption mySortBy = ListingSortByOption.Date;
        private int myReportTypeOption = 0;
        
        #endregion Report Option Fields Variable
        
        #region Report Option Fields

        public  BonusPointAdjustmentGroupBy GroupBy {
            get { return myGroupBy; }
            set { myGroupBy = value; }
        }

        public ListingSortByOption SortBy {
            get { return mySortBy; }
            set { mySortBy = value; }
        }
        
        public int ReportTypeOption {
            get { return myReportTypeOption; }
            set { myReportTypeOption = value; }
        }

        #endregion Report Option Fields
        
        #region Filter Option Readable Text

        protected override ArrayList GetFilterOptionsText() {
            ArrayList result = base.GetFilterOptionsText();
			// The document and date filter texts are appended to the
			// base text.
			string readableText = myDocumentFilter.BuildReadableText(false);
			if (readableText.Length > 0) {
				result.Add(readableText);
			}
			readableText = myDateFilter.BuildReadableText(false);
			if (readableText.Length > 0) {
				result.Add(readableText);
			}
            // Added whether or not any filter is set, so the list returned here always has at
            // least this entry.
            result.Add(GetCancelledDocumentOptionText(myIsPrintCancelled));
            
            if (result.Count == 0) {
				result.Add(Localizer.GetString(ReportCriteriaStringId.NoFilter));
			}
            
            return result;
        }

        #endregion Filter Option Readable Text

        #region Report Option Readable Text

        protected override ArrayList GetReportOptionsText() {
            ArrayList result = base.GetReportOptionsText();

            // Sort and group enums are localized before the base helpers wrap them, with sort
            // listed first.
            result.Add(GetSortByText(Localizer.GetString(mySortBy)));
            result.Add(GetGroupByText(Localizer.GetString(myGroupBy)));

            return result;
        }

        #endregion Report Option Readable Text
    }
}
