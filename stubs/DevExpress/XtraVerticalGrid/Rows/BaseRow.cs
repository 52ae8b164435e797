// Stand-in for DevExpress BaseRow: a row of a vertical grid (one field shown across records), with child rows.
namespace DevExpress.XtraVerticalGrid.Rows
{
    public abstract class BaseRow
    {
        private readonly VGridRows myChildRows;
        private readonly VGridOptionsRow myOptionsRow = new VGridOptionsRow();

        protected BaseRow()
        {
            myChildRows = new VGridRows(this);
            Visible = true;
            TabStop = true;
            Expanded = true;
            Name = string.Empty;
        }

        public string Name { get; set; }
        public bool Visible { get; set; }
        public bool TabStop { get; set; }
        public bool Expanded { get; set; }
        public int Height { get; set; } = -1;
        public object Tag { get; set; }

        public VGridRows ChildRows { get { return myChildRows; } }
        public VGridOptionsRow OptionsRow { get { return myOptionsRow; } }
        public BaseRow ParentRow { get; internal set; }
        public VGridControl Grid { get; internal set; }

        public bool HasChildren { get { return myChildRows.Count > 0; } }

        /// <summary>The cell settings of the first (or only) cell of the row.</summary>
        public abstract RowProperties Properties { get; }
    }
}
