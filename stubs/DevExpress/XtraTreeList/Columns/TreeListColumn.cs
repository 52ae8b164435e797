// Stand-in for DevExpress TreeListColumn: a tree list column bound to a field, with caption, position and options.
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumn
    {
        private readonly TreeListOptionsColumn myOptionsColumn = new TreeListOptionsColumn();
        private readonly AppearanceObject myAppearanceCell = new AppearanceObject();
        private readonly AppearanceObject myAppearanceHeader = new AppearanceObject();
        private int myVisibleIndex = -1;

        public TreeListColumn()
        {
            FieldName = string.Empty;
            Caption = string.Empty;
            Name = string.Empty;
            Width = 75;
        }

        public string Name { get; set; }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; }
        public object Tag { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        public TreeList TreeList { get; internal set; }

        /// <summary>Position among visible columns; -1 when hidden.</summary>
        public int VisibleIndex
        {
            get { return myVisibleIndex; }
            set { myVisibleIndex = value < 0 ? -1 : value; }
        }

        public bool Visible
        {
            get { return myVisibleIndex >= 0; }
            set
            {
                if (value == Visible) return;
                if (!value) { myVisibleIndex = -1; return; }
                int max = -1;
                if (TreeList != null)
                    foreach (TreeListColumn c in TreeList.Columns) if (c.VisibleIndex > max) max = c.VisibleIndex;
                myVisibleIndex = max + 1;
            }
        }

        public int AbsoluteIndex
        {
            get { return TreeList == null ? -1 : TreeList.Columns.IndexOf(this); }
        }

        public TreeListOptionsColumn OptionsColumn { get { return myOptionsColumn; } }
        private readonly TreeListOptionsColumnFilter myOptionsFilter = new TreeListOptionsColumnFilter();
        public TreeListOptionsColumnFilter OptionsFilter { get { return myOptionsFilter; } }
        public AppearanceObject AppearanceCell { get { return myAppearanceCell; } }
        public AppearanceObject AppearanceHeader { get { return myAppearanceHeader; } }

        private readonly FormatInfo myFormat = new FormatInfo();

        /// <summary>Display format of the column's cells.</summary>
        public FormatInfo Format { get { return myFormat; } }

        /// <summary>Aggregate shown in each group (row) footer under this column, and its format string ("{0}" is the value).</summary>
        public DevExpress.XtraTreeList.SummaryItemType RowFooterSummary { get; set; } = DevExpress.XtraTreeList.SummaryItemType.None;
        public string RowFooterSummaryStrFormat { get; set; } = string.Empty;

        /// <summary>Aggregate shown in the tree list's total footer under this column, and its format string.</summary>
        public DevExpress.XtraTreeList.SummaryItemType SummaryFooter { get; set; } = DevExpress.XtraTreeList.SummaryItemType.None;
        public string SummaryFooterStrFormat { get; set; } = string.Empty;
    }
}
