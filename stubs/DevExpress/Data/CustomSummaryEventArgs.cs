// Stand-in for DevExpress CustomSummaryEventArgs: one step of a custom summary (start, each row, finalize); the handler sets TotalValue.
using System;

namespace DevExpress.Data
{
    /// <summary>
    /// Holds one custom summary step; a total summary only when GroupRowHandle is 0 and GroupLevel
    /// negative, otherwise a group summary.
    /// </summary>
    public class CustomSummaryEventArgs : EventArgs
    {
        public CustomSummaryEventArgs() { }

        public CustomSummaryEventArgs(int rowHandle, object totalValue, object fieldValue, int groupRowHandle, CustomSummaryProcess summaryProcess, object item, int groupLevel)
        {
            RowHandle = rowHandle;
            TotalValue = totalValue;
            FieldValue = fieldValue;
            GroupRowHandle = groupRowHandle;
            SummaryProcess = summaryProcess;
            Item = item;
            GroupLevel = groupLevel;
        }

        public int RowHandle { get; set; }
        public object TotalValue { get; set; }
        public bool TotalValueReady { get; set; }
        public object FieldValue { get; set; }
        public int GroupRowHandle { get; set; }
        public int GroupLevel { get; set; }
        public CustomSummaryProcess SummaryProcess { get; set; }
        /// <summary>The summary item being calculated.</summary>
        public object Item { get; set; }

        public bool IsTotalSummary
        {
            get { return GroupRowHandle == 0 && GroupLevel < 0; }
        }

        public bool IsGroupSummary
        {
            get { return !IsTotalSummary; }
        }
    }
}
