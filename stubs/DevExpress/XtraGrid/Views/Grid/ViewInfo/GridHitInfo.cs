// Stand-in for DevExpress GridHitInfo: what lies at a point of a GridView (row handle, column, element).
using System.Drawing;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridHitInfo
    {
        public GridHitInfo()
        {
            RowHandle = GridControl.InvalidRowHandle;
        }

        public GridHitTest HitTest { get; set; }
        public int RowHandle { get; set; }
        public GridColumn Column { get; set; }
        public Point HitPoint { get; set; }
        public GridView View { get; set; }

        public bool InRow
        {
            get { return RowHandle != GridControl.InvalidRowHandle && (HitTest == GridHitTest.Row || HitTest == GridHitTest.RowCell || HitTest == GridHitTest.RowIndicator); }
        }

        public bool InRowCell
        {
            get { return HitTest == GridHitTest.RowCell; }
        }

        /// <summary>Over the column header panel (a header or the empty panel right of them).</summary>
        public bool InColumnPanel
        {
            get { return HitTest == GridHitTest.Column || HitTest == GridHitTest.ColumnPanel; }
        }

        /// <summary>Over the group panel above the headers.</summary>
        public bool InGroupPanel
        {
            get { return HitTest == GridHitTest.GroupPanel; }
        }

        public bool InColumn
        {
            get { return HitTest == GridHitTest.Column; }
        }

        public bool IsValid
        {
            get { return View != null; }
        }
    }
}
