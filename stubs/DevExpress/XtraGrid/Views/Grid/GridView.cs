// Stand-in for DevExpress GridView: tabular column view; simple row layout for painting and hit tests, header/row popup menus, keyboard navigation.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridView : ColumnView
    {
        private const int HeaderHeight = 20;
        private const int RowHeight = 18;
        private const int IndicatorWidth = 12;

        private readonly GridOptionsView myOptionsView = new GridOptionsView();
        private readonly GridViewAppearances myAppearance = new GridViewAppearances();
        private int myTopRowIndex;

        public GridView() { }

        public GridView(GridControl grid) : this()
        {
            GridControl = grid;
        }

        public event PopupMenuShowingEventHandler PopupMenuShowing;

        public GridOptionsView OptionsView { get { return myOptionsView; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GridViewAppearances Appearance { get { return myAppearance; } }

        /// <summary>Index of the first row shown at the top.</summary>
        public int TopRowIndex
        {
            get { return myTopRowIndex; }
            set { myTopRowIndex = Math.Max(0, Math.Min(value, Math.Max(0, RowCount - 1))); Invalidate(); }
        }

        /// <summary>Detail views are not expanded in this stand-in, so there is never a visible detail view.</summary>
        public BaseView GetVisibleDetailView(int rowHandle)
        {
            return null;
        }

        private Rectangle ViewBounds
        {
            get { return GridControl == null ? Rectangle.Empty : GridControl.ClientRectangle; }
        }

        private int IndicatorOffset
        {
            get { return myOptionsView.ShowIndicator ? IndicatorWidth : 0; }
        }

        /// <summary>Left edge and width of each visible column for the given total width.</summary>
        private int[] GetColumnWidths(ReadOnlyCollection<GridColumn> cols, int totalWidth)
        {
            int[] widths = new int[cols.Count];
            int sum = 0;
            for (int i = 0; i < cols.Count; i++) { widths[i] = cols[i].Width; sum += widths[i]; }
            if (myOptionsView.ColumnAutoWidth && sum > 0 && totalWidth > 0)
            {
                int used = 0;
                for (int i = 0; i < cols.Count; i++)
                {
                    widths[i] = i == cols.Count - 1 ? Math.Max(1, totalWidth - used) : Math.Max(1, widths[i] * totalWidth / sum);
                    used += widths[i];
                }
            }
            return widths;
        }

        public GridHitInfo CalcHitInfo(int x, int y)
        {
            return CalcHitInfo(new Point(x, y));
        }

        /// <summary>What lies at a point in GridControl client coordinates.</summary>
        public GridHitInfo CalcHitInfo(Point pt)
        {
            GridHitInfo info = new GridHitInfo();
            info.View = this;
            info.HitPoint = pt;
            Rectangle bounds = ViewBounds;
            if (!bounds.Contains(pt)) return info;
            ReadOnlyCollection<GridColumn> cols = VisibleColumns;
            int left = bounds.Left + IndicatorOffset;
            int[] widths = GetColumnWidths(cols, bounds.Width - IndicatorOffset);
            GridColumn column = null;
            int x = left;
            for (int i = 0; i < cols.Count; i++)
            {
                if (pt.X >= x && pt.X < x + widths[i]) { column = cols[i]; break; }
                x += widths[i];
            }
            info.Column = column;
            if (pt.Y < bounds.Top + HeaderHeight)
            {
                info.HitTest = column != null ? GridHitTest.Column : GridHitTest.None;
                return info;
            }
            int row = myTopRowIndex + (pt.Y - bounds.Top - HeaderHeight) / RowHeight;
            if (row < RowCount)
            {
                info.RowHandle = row;
                info.HitTest = pt.X < left ? GridHitTest.RowIndicator : column != null ? GridHitTest.RowCell : GridHitTest.Row;
            }
            else
            {
                info.HitTest = GridHitTest.EmptyRow;
            }
            return info;
        }

        protected internal override void Draw(Graphics g, Rectangle bounds)
        {
            Font font = GridControl != null ? GridControl.Font : SystemFonts.DefaultFont;
            ReadOnlyCollection<GridColumn> cols = VisibleColumns;
            int left = bounds.Left + IndicatorOffset;
            int[] widths = GetColumnWidths(cols, bounds.Width - IndicatorOffset);
            Font headerFont = myAppearance.HeaderPanel.GetFont(font);
            g.FillRectangle(SystemBrushes.Control, bounds.Left, bounds.Top, bounds.Width, HeaderHeight);
            int x = left;
            for (int i = 0; i < cols.Count; i++)
            {
                Rectangle cell = new Rectangle(x, bounds.Top, widths[i], HeaderHeight);
                TextRenderer.DrawText(g, cols[i].GetTextCaption(), cols[i].AppearanceHeader.GetFont(headerFont), cell, SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.Left);
                g.DrawLine(SystemPens.ControlDark, cell.Right - 1, cell.Top, cell.Right - 1, cell.Bottom - 1);
                x += widths[i];
            }
            g.DrawLine(SystemPens.ControlDark, bounds.Left, bounds.Top + HeaderHeight - 1, bounds.Right, bounds.Top + HeaderHeight - 1);
            Font rowFont = myAppearance.Row.GetFont(font);
            int y = bounds.Top + HeaderHeight;
            for (int row = myTopRowIndex; row < RowCount && y < bounds.Bottom; row++, y += RowHeight)
            {
                bool focused = row == FocusedRowHandle;
                bool selected = IsRowSelected(row);
                if (selected || focused)
                    g.FillRectangle(focused ? SystemBrushes.Highlight : SystemBrushes.ControlLight, left, y, bounds.Width - IndicatorOffset, RowHeight);
                if (focused && IndicatorOffset > 0)
                    g.FillPolygon(SystemBrushes.ControlText, new Point[] { new Point(bounds.Left + 3, y + 5), new Point(bounds.Left + 3, y + 13), new Point(bounds.Left + 8, y + 9) });
                Color textColor = focused ? SystemColors.HighlightText : SystemColors.WindowText;
                x = left;
                for (int i = 0; i < cols.Count; i++)
                {
                    Rectangle cell = new Rectangle(x, y, widths[i], RowHeight);
                    TextRenderer.DrawText(g, GetRowCellDisplayText(row, cols[i]), cols[i].AppearanceCell.GetFont(rowFont), cell, textColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.Left);
                    if (focused && IsEditing && cols[i] == FocusedColumn) g.DrawRectangle(SystemPens.WindowText, cell.X, cell.Y, cell.Width - 1, cell.Height - 1);
                    x += widths[i];
                }
                g.DrawLine(SystemPens.ControlLight, left, y + RowHeight - 1, bounds.Right, y + RowHeight - 1);
            }
        }

        private void EnsureFocusedRowVisible()
        {
            Rectangle bounds = ViewBounds;
            int visibleRows = Math.Max(1, (bounds.Height - HeaderHeight) / RowHeight);
            if (FocusedRowHandle < myTopRowIndex) myTopRowIndex = Math.Max(0, FocusedRowHandle);
            else if (FocusedRowHandle >= myTopRowIndex + visibleRows) myTopRowIndex = FocusedRowHandle - visibleRows + 1;
        }

        protected internal override void ProcessMouseDown(MouseEventArgs e)
        {
            GridHitInfo hit = CalcHitInfo(e.Location);
            if (!hit.InRow || e.Button != MouseButtons.Left) return;
            int previous = FocusedRowHandle;
            FocusedRowHandle = hit.RowHandle;
            if (hit.Column != null && hit.Column.OptionsColumn.AllowFocus) FocusedColumn = hit.Column;
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
            {
                if (IsRowSelected(hit.RowHandle)) UnselectRow(hit.RowHandle); else SelectRow(hit.RowHandle);
            }
            else if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift && previous >= 0)
            {
                ClearSelection();
                SelectRange(previous, hit.RowHandle);
            }
            else
            {
                ClearSelection();
            }
        }

        protected internal override void ProcessMouseUp(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right) return;
            GridHitInfo hit = CalcHitInfo(e.Location);
            GridViewMenu menu;
            GridMenuType type;
            if (hit.InColumn)
            {
                menu = new GridViewColumnMenu(this, hit.Column);
                type = GridMenuType.Column;
            }
            else if (hit.InRow)
            {
                menu = new GridViewMenu(this);
                type = GridMenuType.Row;
            }
            else
            {
                menu = new GridViewMenu(this);
                type = GridMenuType.User;
            }
            ShowPopupMenu(new PopupMenuShowingEventArgs(type, menu, hit, e.Location));
        }

        /// <summary>Raises PopupMenuShowing and shows the menu when it is allowed and has items.</summary>
        protected virtual void ShowPopupMenu(PopupMenuShowingEventArgs e)
        {
            if (PopupMenuShowing != null) PopupMenuShowing(this, e);
            if (e.Allow && e.Menu != null && e.Menu.Items.Count > 0 && GridControl != null)
                e.Menu.ShowPopup(GridControl, e.Point);
        }

        protected internal override void ProcessKeyDown(KeyEventArgs e)
        {
            Rectangle bounds = ViewBounds;
            int page = Math.Max(1, (bounds.Height - HeaderHeight) / RowHeight - 1);
            switch (e.KeyCode)
            {
                case Keys.Up: MovePrev(); break;
                case Keys.Down: MoveNext(); break;
                case Keys.PageUp: MoveBy(-page); break;
                case Keys.PageDown: MoveBy(page); break;
                case Keys.Home: if (e.Control) MoveFirst(); else return; break;
                case Keys.End: if (e.Control) MoveLast(); else return; break;
                case Keys.F2: ShowEditor(); break;
                case Keys.Escape: HideEditor(); break;
                default: return;
            }
            EnsureFocusedRowVisible();
            Invalidate();
            e.Handled = true;
        }

        public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
        public string ViewCaption { get; set; }
        public DevExpress.XtraGrid.Columns.GridColumnSortInfoCollection SortInfo { get; } = new DevExpress.XtraGrid.Columns.GridColumnSortInfoCollection();

        /// <summary>Raised before a cell editor opens; a handler may cancel it.</summary>
        public event System.ComponentModel.CancelEventHandler ShowingEditor;
        /// <summary>Raised for each cell about to be drawn.</summary>
        public event DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler CustomDrawCell;

        /// <summary>Asks whether the focused cell may be edited (raises ShowingEditor).</summary>
        public bool RaiseShowingEditor()
        {
            System.ComponentModel.CancelEventArgs e = new System.ComponentModel.CancelEventArgs();
            if (ShowingEditor != null) ShowingEditor(this, e);
            return !e.Cancel;
        }

        /// <summary>Lets handlers style one cell (raises CustomDrawCell) and returns the arguments they changed.</summary>
        public DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs RaiseCustomDrawCell(System.Drawing.Graphics g, int rowHandle, DevExpress.XtraGrid.Columns.GridColumn column)
        {
            var e = new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs(g, rowHandle, column, GetRowCellValue(rowHandle, column), new DevExpress.XtraGrid.Views.Grid.ViewInfo.GridCellInfo(column, rowHandle));
            if (CustomDrawCell != null) CustomDrawCell(this, e);
            return e;
        }

        /// <summary>Column widths are not measured by the stand-in; nothing to do.</summary>
        public void BestFitColumns() { }
    }
}
