/*
 * Holds the filter and report options a user picks for the bonus point adjustment detail listing,
 * and turns them into the readable text lists the ReportCriteria base class uses.
 * BonusPointAdjustmentReportCommand reads the three filters and the cancelled option to build its
 * WHERE clause. It also copies the readable text, group-by and sort-by into the report's option
 * table. The Filter objects are created once per instance and exposed read-only, so callers change
 * their settings in place rather than replacing them.
 */
using System;
using System.Collections;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;

using CYDETOR.TelroNex.Invoicing.Sales.BonusPointAdjustment;

namespace CYDETOR.TelroNex.Invoicing.Sales.BonusPointAdjustment {
	/// <summary>
	/// Marked serializable, so every field, including the three Filter objects, has to stay
	/// serializable for instances to be serialized.
	/// </summary>
	[Serializable]
    public class BonusPointAdjustmentDetailReportingCriteria : ReportCriteria {
        #region Filter Fields Variable

        /// <summary>
        /// The document and date filters sit on DocNo and DocDate under the A prefix, the same
        /// prefix GetWhereSQL puts on the Cancelled column; only the member filter uses B.
        /// </summary>
        private Filter myDocumentFilter = new Filter("A", "DocNo", Localizer.GetString(BonusPointAdjustmentStringId.DocumentNo), FilterControlType.BonusPointAdjustment);
        private Filter myDateFilter = new Filter("A", "DocDate", Localizer.GetString(BonusPointAdjustmentStringId.Date), FilterControlType.Date);
		private Filter myMemberFilter = new Filter("B", "MemberNo", Localizer.GetString(BonusPointAdjustmentStringId.MemberNo), FilterControlType.Member);        
		/// <summary>
		/// Defaults to UnCancelled, so unless a caller changes it the report command restricts rows
		/// to A.Cancelled = 'F'.
		/// </summary>
		private CancelledDocumentOption myIsPrintCancelled = CancelledDocumentOption.UnCancelled;
		private bool myAdvancedOptions;

        #endregion Filter Fields Variable

        #region Filter Fields

		public Filter DocumentFilter {
			get { return myDocumentFilter; }
		}
		
        public Filter DateFilter {
			get { return myDateFilter; }
		}
		
		public Filter MemberFilter {
			get { return myMemberFilter; }
		}
		
		public CancelledDocumentOption IsPrintCancelled {
			get { return myIsPrintCancelled; }
			set { myIsPrintCancelled = value; }
		}
		
		public bool AdvancedOptions {
			get { return myAdvancedOptions; }
			set { myAdvancedOptions = value; }
		}
		
        #endregion Filter Fields
        #region Report Option Fields Variable
		
		protected BonusPointAdjustmentDetailGroupBy myGroupBy;
        /// <summary>
        /// Sort defaults to Date, while group-by keeps the enum's default value.
        /// </summary>
        protected BonusPointAdjustmentDetailSortBy mySortBy = BonusPointAdjustmentDetailSortBy.Date;

        #endregion Report Option Fields Variable

        #region Report Option Fields
		
        public BonusPointAdjustmentDetailGroupBy GroupBy {
            get { return myGroupBy; }
            set { myGroupBy = value; }
        }

		public BonusPointAdjustmentDetailSortBy SortBy {
            get { return mySortBy; }
            set { mySortBy = value; }
        }

        #endregion Report Option Fields

        #region Filter Option Readable Text

        /// <summary>
        /// Builds the readable filter list in this order: base text, document, date, member, then
        /// cancelled status. Filters with empty readable text are skipped, but the cancelled status
        /// is always listed.
        /// </summary>
        protected override ArrayList GetFilterOptionsText() {
            ArrayList result = base.GetFilterOptionsText();
			string readableText = myDocumentFilter.BuildReadableText(false);
			if (readableText.Length > 0) {
				result.Add(readableText);
			}
			readableText = myDateFilter.BuildReadableText(false);
			if (readableText.Length > 0) {
				result.Add(readableText);
			}
			
			readableText = myMemberFilter.BuildReadableText(false);
			if (readableText.Length > 0) {
				result.Add(readableText);
			}
			// Because this line runs unconditionally, the returned list always holds at least this
			// entry.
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

            // The enum values are localized before the base helpers wrap them, so the report shows
            // translated names; sort is listed before group.
            result.Add(GetSortByText(Localizer.GetString(mySortBy)));
            result.Add(GetGroupByText(Localizer.GetString(myGroupBy)));

            return result;
        }

        #endregion Report Option Readable Text
    }
    
}
