// Stand-in for DevExpress FooterCellCustomDrawEventArgs: a footer (or group footer) cell about to be painted.
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class FooterCellCustomDrawEventArgs : CustomDrawEventArgs
    {
        public FooterCellCustomDrawEventArgs(Graphics graphics, Rectangle bounds, AppearanceObject appearance, int rowHandle, GridColumn column, string displayText)
            : base(graphics, bounds, appearance)
        {
            RowHandle = rowHandle;
            Column = column;
            DisplayText = displayText;
        }

        /// <summary>The group row of a group footer; GridControl.InvalidRowHandle for the view footer.</summary>
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public string DisplayText { get; set; }

        private DevExpress.Utils.Drawing.StyleObjectInfoArgs myInfo;
        /// <summary>The cell's painting info (bounds and appearance on Cache), for Painter.DrawObject.</summary>
        public DevExpress.Utils.Drawing.StyleObjectInfoArgs Info
        {
            get { return myInfo ?? (myInfo = new DevExpress.Utils.Drawing.StyleObjectInfoArgs(Cache, Bounds, Appearance)); }
        }

        /// <summary>The default footer cell painter (a plain fill, as every stand-in painter).</summary>
        public DevExpress.Utils.Drawing.ObjectPainter Painter
        {
            get { return new DevExpress.Utils.Drawing.ObjectPainter(); }
        }
    }
}
