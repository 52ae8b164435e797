/*
 * Extends the base report criteria for assembly request processing with an item code filter, an
 * unfinished-only flag, and grouping and sorting choices. The two overrides add lines for these
 * settings to the base lists of readable text, and ToReadableText joins the entries of
 * ReadableTextArray into a single block. The class is marked Serializable, so every field it adds
 * must be serializable too.
 */
using System;
using System.Text;
using CYDETOR.TelroNex.SearchFilter;
using System.Collections;
using CYDETOR.Localization;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.BusinessFlow.ARProcessing
{
    [Serializable()]
    public class ARProcessingPrintCriteria : ReportCriteria
    {
        /// <summary>
        /// Filters on the ItemCode column under table alias "A" and uses the item text box control.
        /// </summary>
        private Filter myItemCodeFilter = new Filter("A", "ItemCode", Localizer.GetString(BusinessFlowStringId.ItemCode), FilterControlType.ItemTextBox);
        /// <summary>
        /// Starts as true, so a fresh criteria shows only unfinished processing until it is
        /// changed.
        /// </summary>
        private bool myShowUnfinishProcessingOnly = true;

        protected ARProcessingGroupByOption myGroupBy;
        protected ARProcessingSortByOption mySortBy;

        public Filter ItemCodeFilter
        {
            get { return myItemCodeFilter; }
        }

        public ARProcessingGroupByOption GroupBy
        {
            get { return myGroupBy; }
            set { myGroupBy = value; }
        }

        public ARProcessingSortByOption SortBy
        {
            get { return mySortBy; }
            set { mySortBy = value; }
        }

        /// <summary>
        /// Wraps myShowCriteria, which this class does not declare.
        /// </summary>
        public bool ShowCriteria
        {
            get { return myShowCriteria; }
            set { myShowCriteria = value; }
        }

        public bool ShowUnfinishProcessing
        {
            get { return myShowUnfinishProcessingOnly; }
            set { myShowUnfinishProcessingOnly = value; }
        }

		/// <summary>
		/// Every entry, the last one included, is followed by a newline; an empty array gives an
		/// empty string.
		/// </summary>
		public String ToReadableText
        {
			get{
				String st="";
				foreach (String antext in ReadableTextArray)
					st = st + antext + Environment.NewLine;
				return st;
			}
		}
		
		/// <summary>
		/// Entries keep this order: the base entries, then the item code text if it is non-empty,
		/// then a no-limit line if the list is still empty, then the unfinished-only line last.
		/// </summary>
		protected override ArrayList GetFilterOptionsText()
        {
            ArrayList list = base.GetFilterOptionsText();
            string fromText = myItemCodeFilter.BuildReadableText(false);
            if (fromText.Length > 0) { list.Add(fromText); } 
            // For example, with no base entries and a blank item code, the list holds the no-limit
            // text followed by the unfinished-only line.
            if (list.Count == 0) { list.Add(Localizer.GetString(ReportCriteriaStringId.DateNoLimit)); }
            list.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(BusinessFlowStringId.ShowUnfinishProcessingOnly), myShowUnfinishProcessingOnly));

            return list;
        }

        protected override ArrayList GetReportOptionsText()
        {
            ArrayList list = base.GetReportOptionsText();
            // Sort text comes before group text, and both are added after the base report options.
            list.Add(GetSortByText(Localizer.GetString(mySortBy)));
            list.Add(GetGroupByText(Localizer.GetString(myGroupBy)));

            return list;
        }
    }
}
