/*
 * Report criteria for delivery-request processing printouts. It holds an item-code filter, a
 * debtor filter, sort and group options, and a flag for showing only unfinished processing. The
 * two overrides extend the base class's option lists with readable lines for these settings, and
 * ToReadableText joins the base's ReadableTextArray into one string.
 */
using System;
using System.Collections;
using System.Text;

using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.BusinessFlow.DRProcessing
{
    [Serializable]
    public class DRProcessingPrintCriteria : ReportCriteria
    {
        protected DebtorGroupByOption myGroupBy;
        protected DebtorSortByOption mySortBy;
        /// <summary>
        /// Defaults to true, so a new criteria object limits the report to unfinished processing
        /// unless the caller clears it.
        /// </summary>
        private bool myShowUnfinishProcessingOnly = true;

        private Filter myItemCodeFilter = new Filter("A", "ItemCode", Localizer.GetString(BusinessFlowStringId.ItemCode), FilterControlType.ItemCode);
        private Filter myDebtorFilter = new Filter("B", "DebtorCode", Localizer.GetString(BusinessFlowStringId.CreditorCode), FilterControlType.Debtor);

        public Filter ItemCodeFilter
        {
            get { return myItemCodeFilter; }
        }
        public Filter DebtorFilter
        {
            get { return myDebtorFilter; }
        }

        public DebtorGroupByOption GroupBy
        {
            set { myGroupBy = value; }
            get { return myGroupBy; }
        }

        public DebtorSortByOption SortBy
        {
            set { mySortBy = value; }
            get { return mySortBy; }
        }

        public bool ShowUnfinishProcessing
        {
            set { myShowUnfinishProcessingOnly = value; }
            get { return myShowUnfinishProcessingOnly; }
        }

        public string ToReadableText
        {
            get
            {
                // Each entry is followed by a newline, including the last, so entries "A" and "B"
                // give "A", newline, "B", newline.
                string retVal= "";	
                foreach (string readText in ReadableTextArray)
			    {
                     retVal += readText + Environment.NewLine ;
                }
                return retVal;
            }

        }

        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList filterOptions = base.GetFilterOptionsText();

            string text;

            // A filter left unset yields empty text and adds no line.
            text = myItemCodeFilter.BuildReadableText(false);
            if (text.Length > 0)
            {
                filterOptions.Add(text);
            }

            text = myDebtorFilter.BuildReadableText(false);
            if (text.Length > 0)
            {
                filterOptions.Add(text);
            }

            // ShowAll is added only when neither the base nor the two filters produced a line; the
            // unfinished-processing line below is appended after it in every case.
            if (filterOptions.Count == 0)
            {
                filterOptions.Add(Localizer.GetString(ReportCriteriaStringId.ShowAll));
            }

            filterOptions.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(BusinessFlowStringId.ShowUnfinishProcessingOnly), myShowUnfinishProcessingOnly));

            return filterOptions;
        }

        protected override ArrayList GetReportOptionsText()
        {
            ArrayList list = base.GetReportOptionsText();
            // Sort text is added before group text.
            list.Add(base.GetSortByText(Localizer.GetString(mySortBy)));
            list.Add(base.GetGroupByText(Localizer.GetString(myGroupBy)));
            return list;
        }
    }
}
