// Stand-in for DevExpress GridSummaryItem: a summary (sum, count, min, max, average or custom) of a field over a view's rows, with its display format.
using System;
using DevExpress.Data;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public class GridSummaryItem
    {
        private string myFieldName = string.Empty;
        private string myDisplayFormat = string.Empty;

        public GridSummaryItem() : this(SummaryItemType.None, string.Empty, string.Empty) { }

        public GridSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat)
        {
            SummaryType = summaryType;
            FieldName = fieldName;
            DisplayFormat = displayFormat;
        }

        public SummaryItemType SummaryType { get; set; }

        public string FieldName
        {
            get { return myFieldName; }
            set { myFieldName = value ?? string.Empty; }
        }

        /// <summary>Composite format for the value, e.g. "{0:n2}" or "Total={0}".</summary>
        public string DisplayFormat
        {
            get { return myDisplayFormat; }
            set { myDisplayFormat = value ?? string.Empty; }
        }

        public object Tag { get; set; }

        /// <summary>The view whose rows this item summarises (set by the owning collection).</summary>
        protected internal GridView View { get; internal set; }

        /// <summary>The summary over all rows of the view (null when unbound or the type is None).</summary>
        public virtual object SummaryValue
        {
            get { return View == null ? null : View.CalcSummary(this, 0, View.DataRowCount - 1, -1); }
        }

        /// <summary>A value formatted with DisplayFormat.</summary>
        public string GetDisplayText(object value)
        {
            if (value == null || value is DBNull) return string.Empty;
            if (myDisplayFormat.Length == 0) return Convert.ToString(value);
            try
            {
                if (myDisplayFormat.IndexOf('{') >= 0) return string.Format(myDisplayFormat, value);
                return string.Format("{0:" + myDisplayFormat + "}", value);
            }
            catch (FormatException)
            {
                return Convert.ToString(value);
            }
        }

        public override string ToString()
        {
            return SummaryType == SummaryItemType.None ? string.Empty : SummaryType + " " + myFieldName;
        }
    }
}
