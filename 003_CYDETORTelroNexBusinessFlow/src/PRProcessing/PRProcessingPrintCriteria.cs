/*
 * Holds the options for printing purchase request processing. These are three filters on item,
 * creditor and debtor codes, a group-by choice, a sort-by choice and a flag limiting output to
 * unfinished processing. The two overrides extend the base class's text lists, so the printed
 * criteria list each filter that has text, then the flag, then the sort and group choices.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;

using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.BusinessFlow.PRProcessing
{
    /// <summary>
    /// Marked serializable, so the filter objects and option fields travel with the criteria when
    /// it is stored or passed on.
    /// </summary>
    [Serializable]
    public class PRProcessingPrintCriteria : ReportCriteria
    {
        #region Public Declaration
        public Filter ItemCodeFilter
        {
            get
            {
                return myItemCodeFilter;
            }
        }

        public Filter CreditorFilter
        {
            get
            {
                return myCreditorFilter;
            }
        }

        public Filter DebtorFilter
        {
            get
            {
                return myDebtorFilter;
            }
        }
        #endregion

        public PRProcessingPrintCriteria()
        {

        }

        #region Private Properties
        /// <summary>
        /// Created with each instance, and the read-only properties expose these same objects, so
        /// callers set filter values on them directly rather than replacing them.
        /// </summary>
        Filter myItemCodeFilter = new Filter("A", "ItemCode", Localizer.GetString(BusinessFlowStringId.ItemCode), FilterControlType.ItemCode);
        Filter myCreditorFilter = new Filter("A", "CreditorCode", Localizer.GetString(BusinessFlowStringId.CreditorCode), FilterControlType.Creditor);
        Filter myDebtorFilter = new Filter("B", "DebtorCode", Localizer.GetString(BusinessFlowStringId.CreditorCode), FilterControlType.Debtor);
        
        #endregion

        #region Public Properties
        protected DebtorCreditorGroupByOption myGroupBy;
        public DebtorCreditorGroupByOption GroupBy
        {
            get
            {
                return myGroupBy;
            }
            set
            {
                myGroupBy = value;
            }
        }

        protected DebtorCreditorSortByOption mySortBy;
        public DebtorCreditorSortByOption SortBy
        {
            get
            {
                return mySortBy;
            }
            set
            {
                mySortBy = value;
            }
        }

        /// <summary>
        /// Starts true, so a new criteria object reports only unfinished processing until the
        /// caller clears the flag.
        /// </summary>
        bool myShowUnfinishProcessingOnly = true;
        public Boolean ShowUnfinishProcessing
        {
            get
            {
                return myShowUnfinishProcessingOnly;
            }
            set
            {
                myShowUnfinishProcessingOnly = value;
            }
        }
        #endregion

        #region Overrides *******************************************************
        /// <summary>
        /// Filter lines are appended after the base entries, and a filter whose readable text is
        /// empty adds nothing.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList aList = base.GetFilterOptionsText();

            string text = myItemCodeFilter.BuildReadableText(false);
            if (text.Length > 0)
                aList.Add(text);

            text = myCreditorFilter.BuildReadableText(false);
            if (text.Length > 0)
                aList.Add(text);

            text = myDebtorFilter.BuildReadableText(false);
            if (text.Length > 0)
                aList.Add(text);

            // The count includes the base entries, so the all-items line appears only when neither
            // the base nor any of the three filters produced text.
            if (aList.Count == 0)
                aList.Add(Localizer.GetString(ReportCriteriaStringId.AllItems));

            // Added after the all-items check, so the flag line is always present and never stops
            // the all-items line from appearing.
            aList.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(BusinessFlowStringId.ShowUnfinishProcessingOnly), myShowUnfinishProcessingOnly));
            
            return aList;
        }

        protected override ArrayList GetReportOptionsText()
        {
            ArrayList aList = base.GetReportOptionsText();

            aList.Add(GetSortByText(Localizer.GetString(mySortBy)));
            aList.Add(GetGroupByText(Localizer.GetString(myGroupBy)));
           
            return aList;
        }

        /// <summary>
        /// Each entry is followed by a line break, including the last one, so two entries give two
        /// lines that each end in a break, and an empty array gives an empty string.
        /// </summary>
        public string ToReadableText
        {
            get
            {
                string readableText = "";
                foreach (string text in this.ReadableTextArray)
                    readableText += text + Environment.NewLine;

                return readableText;
            }
        }
        #endregion
       
    }
}
