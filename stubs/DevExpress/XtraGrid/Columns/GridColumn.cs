// Stand-in for DevExpress GridColumn: a view column bound to a data field, with caption, visibility/position, options and in-place editor.
using System.ComponentModel;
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

        public GridColumn()
        {
            Name = string.Empty;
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

        /// <summary>.NET format string for the cell text, e.g. "n2" or "d".</summary>
        public string DisplayFormatString { get; set; }

        /// <summary>In-place editor for the cells; its GetDisplayText formats them (e.g. a lookup's display value).</summary>
        public RepositoryItem ColumnEdit { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public OptionsColumn OptionsColumn { get { return myOptionsColumn; } }

        public AppearanceObject AppearanceCell { get { return myAppearanceCell; } }
        public AppearanceObject AppearanceHeader { get { return myAppearanceHeader; } }

        private void Invalidate()
        {
            if (View != null) View.Invalidate();
        }

        public override string ToString()
        {
            return GetTextCaption();
        }

        public DevExpress.Utils.FormatInfo DisplayFormat { get; } = new DevExpress.Utils.FormatInfo();
        public DevExpress.Data.UnboundColumnType UnboundType { get; set; }
    }
}
