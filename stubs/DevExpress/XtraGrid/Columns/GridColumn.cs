// Stand-in for DevExpress GridColumn: a view column bound to a data field, with caption, visibility/position, options and in-place editor.
using System;
using System.ComponentModel;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn
    {
        private string myFieldName = string.Empty;
        private string myCaption = string.Empty;
        private int myVisibleIndex = -1;
        private int myWidth = 75;
        private readonly OptionsColumn myOptionsColumn = new OptionsColumn();
        private readonly AppearanceObject myAppearanceCell = new AppearanceObject();
        private readonly AppearanceObject myAppearanceHeader = new AppearanceObject();
        private readonly OptionsColumnFilter myOptionsFilter = new OptionsColumnFilter();
        private readonly FormatInfo myDisplayFormat = new FormatInfo();
        private readonly FormatInfo myGroupFormat = new FormatInfo();

        /// <summary>Whether the column's filter compares values or display texts.</summary>
        public ColumnFilterMode FilterMode { get; set; }

        /// <summary>Format of the group row text when the view groups by this column.</summary>
        public FormatInfo GroupFormat
        {
            get { return myGroupFormat; }
        }
        private readonly GridColumnSummaryItemCollection mySummary;
        private ColumnSortOrder myPendingSortOrder;
        private int myGroupIndex = -1;

        public GridColumn()
        {
            Name = string.Empty;
            mySummary = new GridColumnSummaryItemCollection(this);
        }

        public string Name { get; set; }
        public object Tag { get; set; }

        /// <summary>The view owning this column (set when added to its Columns).</summary>
        public ColumnView View { get; internal set; }

        public string FieldName
        {
            get { return myFieldName; }
            set { myFieldName = value ?? string.Empty; Invalidate(); }
        }

        public string Caption
        {
            get { return myCaption; }
            set { myCaption = value ?? string.Empty; Invalidate(); }
        }

        /// <summary>The caption, or the field name when no caption is set.</summary>
        public string GetTextCaption()
        {
            return myCaption.Length > 0 ? myCaption : myFieldName;
        }

        /// <summary>Position among visible columns; -1 when hidden. Setting a position shows the column.</summary>
        public int VisibleIndex
        {
            get { return myVisibleIndex; }
            set
            {
                if (View != null) View.SetColumnVisibleIndex(this, value);
                else myVisibleIndex = value < 0 ? -1 : value;
            }
        }

        internal void SetVisibleIndexCore(int index)
        {
            myVisibleIndex = index;
        }

        public bool Visible
        {
            get { return myVisibleIndex >= 0; }
            set
            {
                if (value == Visible) return;
                if (!value) VisibleIndex = -1;
                else if (View != null) VisibleIndex = View.VisibleColumns.Count;
                else myVisibleIndex = int.MaxValue;
            }
        }

        public int Width
        {
            get { return myWidth; }
            set { myWidth = value < 1 ? 1 : value; Invalidate(); }
        }

        /// <summary>Index of the column in its view's Columns, or -1.</summary>
        public int AbsoluteIndex
        {
            get { return View == null ? -1 : View.Columns.IndexOf(this); }
        }

        /// <summary>.NET format string for the cell text, e.g. "n2" or "d" (the same as DisplayFormat.FormatString).</summary>
        public string DisplayFormatString
        {
            get { return myDisplayFormat.FormatString; }
            set { myDisplayFormat.FormatString = value; if (!string.IsNullOrEmpty(value) && myDisplayFormat.FormatType == FormatType.None) myDisplayFormat.FormatType = FormatType.Custom; }
        }

        /// <summary>How cell values are turned into text when no ColumnEdit formats them.</summary>
        public FormatInfo DisplayFormat { get { return myDisplayFormat; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public OptionsColumnFilter OptionsFilter { get { return myOptionsFilter; } }

        /// <summary>Takes off the column's filter; the stand-in's views keep no column filters, so there is none to take off.</summary>
        public void ClearFilter() { }

        /// <summary>Footer summaries of the column.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GridColumnSummaryItemCollection Summary { get { return mySummary; } }

        /// <summary>The column's first footer summary (created, of type None, when there is none).</summary>
        public GridColumnSummaryItem SummaryItem
        {
            get
            {
                if (mySummary.Count == 0) mySummary.Add(new GridColumnSummaryItem(SummaryItemType.None, myFieldName, string.Empty));
                return mySummary[0];
            }
        }

        /// <summary>Sort direction; setting it adds the column to (or removes it from) the view's SortInfo.</summary>
        /// <summary>The footer's text: the first summary item's value over the view's rows, formatted (empty without one).</summary>
        public string SummaryText
        {
            get
            {
                if (mySummary.Count == 0) return string.Empty;
                GridColumnSummaryItem item = mySummary[0];
                return item.SummaryType == SummaryItemType.None ? string.Empty : item.GetDisplayText(item.SummaryValue);
            }
        }

        /// <summary>How rows are grouped by this column; grouping here is by value whatever the setting.</summary>
        public ColumnGroupInterval GroupInterval { get; set; }

        public ColumnSortOrder SortOrder
        {
            get
            {
                if (View == null) return myPendingSortOrder;
                GridColumnSortInfo info = View.SortInfo[this];
                return info == null ? ColumnSortOrder.None : info.SortOrder;
            }
            set
            {
                if (View == null) { myPendingSortOrder = value; return; }
                if (value == ColumnSortOrder.None) View.SortInfo.Remove(this);
                else
                {
                    int index = View.SortInfo.IndexOf(this);
                    if (index >= 0) { View.SortInfo.RemoveAt(index); View.SortInfo.List_Insert(index, new GridColumnSortInfo(this, value)); }
                    else View.SortInfo.Add(this, value);
                }
            }
        }

        /// <summary>Position of the column among the sorted columns; -1 when not sorted.</summary>
        public int SortIndex
        {
            get { return View == null ? -1 : View.SortInfo.IndexOf(this); }
            set
            {
                if (View == null) return;
                ColumnSortOrder order = SortOrder;
                View.SortInfo.Remove(this);
                if (value < 0) return;
                View.SortInfo.List_Insert(System.Math.Min(value, View.SortInfo.Count), new GridColumnSortInfo(this, order == ColumnSortOrder.None ? ColumnSortOrder.Ascending : order));
            }
        }

        /// <summary>Grouping level; rows are not shown in groups by this stand-in, grouped columns sort first.</summary>
        public int GroupIndex
        {
            get { return myGroupIndex; }
            set { myGroupIndex = value < 0 ? -1 : value; }
        }

        /// <summary>Applies a sort order set before the column joined a view.</summary>
        internal void ApplyPendingSort()
        {
            if (myPendingSortOrder != ColumnSortOrder.None && View != null)
            {
                ColumnSortOrder order = myPendingSortOrder;
                myPendingSortOrder = ColumnSortOrder.None;
                SortOrder = order;
            }
        }

        public string ToolTip { get; set; }
        public int MinWidth { get; set; }
        public int MaxWidth { get; set; }
        public object UnboundExpression { get; set; }

        /// <summary>Formats a cell value: through DisplayFormat, else its plain text.</summary>
        public string GetDisplayText(object value)
        {
            if (value == null || value is System.DBNull) return string.Empty;
            if (!myDisplayFormat.IsEmpty) return myDisplayFormat.GetDisplayText(value);
            return System.Convert.ToString(value);
        }

        /// <summary>In-place editor for the cells; its GetDisplayText formats them (e.g. a lookup's display value).</summary>
        public RepositoryItem ColumnEdit { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public OptionsColumn OptionsColumn { get { return myOptionsColumn; } }

        public AppearanceObject AppearanceCell { get { return myAppearanceCell; } }
        public AppearanceObject AppearanceHeader { get { return myAppearanceHeader; } }

        /// <summary>True when the cells can't be changed: the column's own ReadOnly option or the view's.</summary>
        public bool ReadOnly
        {
            get { return OptionsColumn.ReadOnly || (View != null && View.OptionsBehavior.ReadOnly); }
        }

        private void Invalidate()
        {
            if (View != null) View.Invalidate();
        }

        public override string ToString()
        {
            return GetTextCaption();
        }

        public DevExpress.Data.UnboundColumnType UnboundType { get; set; }


        /// <summary>The type of the values in the column: the bound field's type, or the unbound type; object when unknown.</summary>
        public Type ColumnType
        {
            get
            {
                if (View != null && !string.IsNullOrEmpty(FieldName))
                {
                    PropertyDescriptor pd = View.DataController.Columns[FieldName];
                    if (pd != null) return pd.PropertyType;
                }
                switch (UnboundType)
                {
                    case DevExpress.Data.UnboundColumnType.Integer: return typeof(int);
                    case DevExpress.Data.UnboundColumnType.Decimal: return typeof(decimal);
                    case DevExpress.Data.UnboundColumnType.DateTime: return typeof(DateTime);
                    case DevExpress.Data.UnboundColumnType.String: return typeof(string);
                    case DevExpress.Data.UnboundColumnType.Boolean: return typeof(bool);
                    default: return typeof(object);
                }
            }
        }
    }
}
