// Stand-in for DevExpress GridView: tabular column view; simple row layout for painting and hit tests, header/row popup menus, keyboard navigation, and the cell editor opened by a click, F2 or typing (check cells toggle on click and Space).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.Drawing;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridView : ColumnView
    {
        private const int HeaderHeight = 20;
        private const int DefaultRowHeight = 18;
        private const int DefaultIndicatorWidth = 12;

        private const int FooterHeight = 20;

        private readonly GridOptionsView myOptionsView = new GridOptionsView();
        private readonly GridOptionsNavigation myOptionsNavigation = new GridOptionsNavigation();
        private readonly GridViewAppearances myAppearance = new GridViewAppearances();
        private readonly GridOptionsPrint myOptionsPrint = new GridOptionsPrint();
        private readonly GridOptionsCustomization myOptionsCustomization = new GridOptionsCustomization();
        private readonly GridOptionsDetail myOptionsDetail = new GridOptionsDetail();
        private readonly GridOptionsSelection myOptionsSelection = new GridOptionsSelection();
        private readonly GridOptionsMenu myOptionsMenu = new GridOptionsMenu();
        private readonly GridGroupSummaryItemCollection myGroupSummary;
        private readonly Dictionary<object, BaseView> myDetailViews = new Dictionary<object, BaseView>();
        private readonly GridPainter myPainter;
        // Read by callers through reflection (GridViewUtils); kept up to date by Draw.
        private GridViewInfo fViewInfo;
        private int myTopRowIndex;
        private int mySummaryUpdateCount;

        public GridView()
        {
            myGroupSummary = new GridGroupSummaryItemCollection(this);
            myPainter = new GridPainter(this);
            fViewInfo = new GridViewInfo(this);
        }

        public GridView(GridControl grid) : this()
        {
            GridControl = grid;
        }

        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event RowCellStyleEventHandler RowCellStyle;
        public event RowStyleEventHandler RowStyle;
        public event RowCellCustomDrawEventHandler CustomDrawCell;
        public event FooterCellCustomDrawEventHandler CustomDrawFooterCell;
        public event FooterCellCustomDrawEventHandler CustomDrawRowFooterCell;
        public event CustomDrawEventHandler CustomDrawGroupPanel;
        public event CustomDrawEventHandler CustomDrawEmptyForeground;
        public event CustomSummaryEventHandler CustomSummaryCalculate;
        public event DragObjectDropEventHandler DragObjectDrop;
        public event EventHandler EndSorting;
        public event EventHandler StartSorting;
        /// <summary>Raised when the view's layout changes; the stand-in keeps no layout, so never.</summary>
        public event EventHandler Layout;
        /// <summary>Raised when the view's grid control takes the focus.</summary>
        public event EventHandler GotFocus;
        /// <summary>When the horizontal scroll bar shows (stored; the stand-in draws none).</summary>
        public DevExpress.XtraGrid.Views.Base.ScrollVisibility HorzScrollVisibility { get; set; } = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Auto;

        internal void RaiseGotFocus()
        {
            if (GotFocus != null) GotFocus(this, EventArgs.Empty);
        }

        protected override ColumnViewOptionsBehavior CreateOptionsBehavior()
        {
            return new GridOptionsBehavior();
        }

        public new GridOptionsBehavior OptionsBehavior { get { return (GridOptionsBehavior)base.OptionsBehavior; } }
        public GridOptionsView OptionsView { get { return myOptionsView; } }
        public GridOptionsPrint OptionsPrint { get { return myOptionsPrint; } }
        public GridOptionsCustomization OptionsCustomization { get { return myOptionsCustomization; } }
        public GridOptionsDetail OptionsDetail { get { return myOptionsDetail; } }
        public GridOptionsNavigation OptionsNavigation { get { return myOptionsNavigation; } }
        public GridOptionsSelection OptionsSelection { get { return myOptionsSelection; } }
        public GridOptionsMenu OptionsMenu { get { return myOptionsMenu; } }

        /// <summary>Summaries calculated per group of rows.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GridGroupSummaryItemCollection GroupSummary { get { return myGroupSummary; } }

        public DrawFocusRectStyle FocusRectStyle { get; set; }

        /// <summary>Height of the column header panel; 0 means the default.</summary>
        /// <summary>Width of the row indicator column (-1: default).</summary>
        public int IndicatorWidth { get; set; } = -1;

        /// <summary>The first data row of a group row; rows are not grouped here, so a data row handle comes back as it is.</summary>
        public int GetDataRowHandleByGroupRowHandle(int groupRowHandle)
        {
            return groupRowHandle;
        }

        public int ColumnPanelRowHeight { get; set; }
        public int RowHeight { get; set; }
        public int GroupRowHeight { get; set; }

        /// <summary>Where the column customization form opens (the form itself is not provided: CustomizationForm stays null).</summary>
        public Rectangle CustomizationFormBounds { get; set; }
        public Form CustomizationForm { get { return null; } }
        public void ShowCustomization() { }
        public void HideCustomization() { }

        /// <summary>The painter of this view; non-public as callers read it by reflection.</summary>
        protected GridPainter Painter { get { return myPainter; } }

        /// <summary>Columns grouped (GroupIndex >= 0), in group order. Setting it (as designer code
        /// does before SortInfo.AddRange) groups that many of the first sorted columns.</summary>
        public int GroupCount
        {
            get
            {
                int n = 0;
                foreach (GridColumn c in Columns) if (c.GroupIndex >= 0) n++;
                return n;
            }
            set
            {
                myGroupCountToApply = value < 0 ? 0 : value;
                ApplyGroupCount();
            }
        }

        private int myGroupCountToApply = -1;

        /// <summary>Gives the first GroupCount sorted columns group indexes 0.., the rest -1.</summary>
        private void ApplyGroupCount()
        {
            if (myGroupCountToApply < 0) return;
            foreach (GridColumn c in Columns) c.GroupIndex = -1;
            int i = 0;
            foreach (GridColumnSortInfo info in SortInfo)
            {
                if (i >= myGroupCountToApply) break;
                if (info.Column != null) info.Column.GroupIndex = i++;
            }
        }

        // Rows are shown ungrouped by this stand-in, so every group is "expanded".
        public void ExpandAllGroups() { }
        public void CollapseAllGroups() { }

        /// <summary>The visible column at a position, or null.</summary>
        public GridColumn GetVisibleColumn(int visibleIndex)
        {
            ReadOnlyCollection<GridColumn> cols = VisibleColumns;
            return visibleIndex >= 0 && visibleIndex < cols.Count ? cols[visibleIndex] : null;
        }

        /// <summary>The first selected row's object (or the focused row when nothing is selected).</summary>
        public object GetSelectedRow()
        {
            int[] rows = GetSelectedRows();
            return rows.Length == 0 ? null : GetRow(rows[0]);
        }

        /// <summary>Handle of the first row at or after startRowHandle whose cell text equals the given text, or GridControl.InvalidRowHandle.</summary>
        public int LocateByDisplayText(int startRowHandle, GridColumn column, string text)
        {
            for (int h = Math.Max(0, startRowHandle); h < RowCount; h++)
                if (string.Equals(GetRowCellDisplayText(h, column), text, StringComparison.CurrentCulture)) return h;
            return GridControl.InvalidRowHandle;
        }

        public void BeginDataUpdate() { BeginUpdate(); }
        public void EndDataUpdate() { RefreshData(); EndUpdate(); }

        public void BeginSummaryUpdate() { mySummaryUpdateCount++; }

        public void EndSummaryUpdate()
        {
            if (mySummaryUpdateCount > 0 && --mySummaryUpdateCount == 0) Invalidate();
        }

        protected internal override void OnSortInfoChanged()
        {
            ApplyGroupCount();
            // A level's pattern view (neither the main view nor a detail view made from it) holds no rows and raises no sorting events.
            bool pattern = ParentView == null && GridControl != null && GridControl.MainView != this;
            if (StartSorting != null && !pattern) StartSorting(this, EventArgs.Empty);
            base.OnSortInfoChanged();
            if (EndSorting != null && !pattern) EndSorting(this, EventArgs.Empty);
        }

        #region Summaries

        /// <summary>Calculates a summary over the rows from..to (handles, inclusive); groupLevel -1 for a total summary.</summary>
        protected internal object CalcSummary(GridSummaryItem item, int fromHandle, int toHandle, int groupLevel)
        {
            if (item == null) return null;
            switch (item.SummaryType)
            {
                case SummaryItemType.None:
                    return null;
                case SummaryItemType.Count:
                    {
                        int n = 0;
                        for (int h = fromHandle; h <= toHandle; h++)
                        {
                            if (item.FieldName.Length == 0) { n++; continue; }
                            object v = GetRowCellValue(h, item.FieldName);
                            if (v != null && !(v is DBNull)) n++;
                        }
                        return n;
                    }
                case SummaryItemType.Custom:
                    {
                        CustomSummaryEventArgs e = new CustomSummaryEventArgs(0, null, null, groupLevel < 0 ? 0 : fromHandle, CustomSummaryProcess.Start, item, groupLevel);
                        RaiseCustomSummary(e);
                        object total = e.TotalValue;
                        for (int h = fromHandle; h <= toHandle; h++)
                        {
                            e = new CustomSummaryEventArgs(h, total, GetRowCellValue(h, item.FieldName), groupLevel < 0 ? 0 : fromHandle, CustomSummaryProcess.Calculate, item, groupLevel);
                            RaiseCustomSummary(e);
                            total = e.TotalValue;
                        }
                        e = new CustomSummaryEventArgs(0, total, null, groupLevel < 0 ? 0 : fromHandle, CustomSummaryProcess.Finalize, item, groupLevel);
                        RaiseCustomSummary(e);
                        return e.TotalValue;
                    }
            }
            decimal sum = 0;
            int count = 0;
            object min = null, max = null;
            for (int h = fromHandle; h <= toHandle; h++)
            {
                object v = GetRowCellValue(h, item.FieldName);
                if (v == null || v is DBNull) continue;
                if (item.SummaryType == SummaryItemType.Min || item.SummaryType == SummaryItemType.Max)
                {
                    if (min == null || DataController.CompareValues(v, min) < 0) min = v;
                    if (max == null || DataController.CompareValues(v, max) > 0) max = v;
                    continue;
                }
                try { sum += System.Convert.ToDecimal(v); count++; }
                catch (FormatException) { }
                catch (InvalidCastException) { }
            }
            switch (item.SummaryType)
            {
                case SummaryItemType.Sum: return sum;
                case SummaryItemType.Average: return count == 0 ? (object)null : sum / count;
                case SummaryItemType.Min: return min;
                case SummaryItemType.Max: return max;
            }
            return null;
        }

        private void RaiseCustomSummary(CustomSummaryEventArgs e)
        {
            if (CustomSummaryCalculate != null) CustomSummaryCalculate(this, e);
        }

        /// <summary>Footer text of a column: its summaries over all rows, formatted.</summary>
        public string GetColumnSummaryText(GridColumn column)
        {
            if (column == null) return string.Empty;
            List<string> parts = new List<string>();
            foreach (GridSummaryItem item in column.Summary)
            {
                if (item.SummaryType == SummaryItemType.None) continue;
                parts.Add(item.GetDisplayText(CalcSummary(item, 0, RowCount - 1, -1)));
            }
            return string.Join(" ", parts.ToArray());
        }

        #endregion

        #region Master-detail

        /// <summary>Index of a child relation of the row's table by name, or -1.</summary>
        public int GetRelationIndex(int rowHandle, string relationName)
        {
            DataRow row = GetDataRow(rowHandle);
            if (row == null) return -1;
            DataRelationCollection relations = row.Table.ChildRelations;
            for (int i = 0; i < relations.Count; i++)
                if (string.Equals(relations[i].RelationName, relationName, StringComparison.OrdinalIgnoreCase)) return i;
            return -1;
        }

        public int GetRelationCount(int rowHandle)
        {
            DataRow row = GetDataRow(rowHandle);
            return row == null ? 0 : row.Table.ChildRelations.Count;
        }

        public string GetRelationName(int rowHandle, int relationIndex)
        {
            DataRow row = GetDataRow(rowHandle);
            if (row == null || relationIndex < 0 || relationIndex >= row.Table.ChildRelations.Count) return null;
            return row.Table.ChildRelations[relationIndex].RelationName;
        }

        public bool GetMasterRowExpanded(int rowHandle)
        {
            object row = GetRow(rowHandle);
            if (row == null) return false;
            foreach (object key in myDetailViews.Keys)
                if (object.ReferenceEquals(((object[])key)[0], row)) return true;
            return false;
        }

        public void ExpandMasterRow(int rowHandle)
        {
            SetMasterRowExpanded(rowHandle, true);
        }

        public void CollapseMasterRow(int rowHandle)
        {
            SetMasterRowExpanded(rowHandle, false);
        }

        /// <summary>Expands the master row's detail of the relation of that name (none when the row has no such relation).</summary>
        public void ExpandMasterRow(int rowHandle, string relationName)
        {
            int index = GetRelationIndex(rowHandle, relationName);
            if (index >= 0) SetMasterRowExpanded(rowHandle, index, true);
        }

        /// <summary>Collapses the master row's details (the stand-in keeps them per row, so every relation closes).</summary>
        public void CollapseMasterRow(int rowHandle, string relationName)
        {
            SetMasterRowExpanded(rowHandle, false);
        }

        /// <summary>Expands the master row's detail of the relation at that index.</summary>
        public void ExpandMasterRow(int rowHandle, int relationIndex)
        {
            SetMasterRowExpanded(rowHandle, relationIndex, true);
        }

        /// <summary>Collapses the master row's details (the stand-in keeps them per row, so every relation closes).</summary>
        public void CollapseMasterRow(int rowHandle, int relationIndex)
        {
            SetMasterRowExpanded(rowHandle, false);
        }

        public void SetMasterRowExpanded(int rowHandle, bool expanded)
        {
            SetMasterRowExpanded(rowHandle, 0, expanded);
        }

        /// <summary>Expands a master row: creates its detail view (a copy of the level template) over the row's child rows.</summary>
        public void SetMasterRowExpanded(int rowHandle, int relationIndex, bool expanded)
        {
            object row = GetRow(rowHandle);
            if (row == null) return;
            if (!expanded)
            {
                List<object> remove = new List<object>();
                foreach (KeyValuePair<object, BaseView> kv in myDetailViews)
                    if (object.ReferenceEquals(((object[])kv.Key)[0], row)) remove.Add(kv.Key);
                foreach (object key in remove) { myDetailViews[key].Dispose(); myDetailViews.Remove(key); }
                Invalidate();
                if (remove.Count > 0 && MasterRowCollapsed != null) MasterRowCollapsed(this, new CustomMasterRowEventArgs(rowHandle, relationIndex));
                return;
            }
            GetOrCreateDetailView(rowHandle, relationIndex);
            Invalidate();
            if (MasterRowExpanded != null) MasterRowExpanded(this, new CustomMasterRowEventArgs(rowHandle, relationIndex));
        }

        /// <summary>Raised after SetMasterRowExpanded collapses an expanded master row.</summary>
        public event CustomMasterRowEventHandler MasterRowCollapsed;
        /// <summary>Raised after SetMasterRowExpanded expands a master row.</summary>
        public event CustomMasterRowEventHandler MasterRowExpanded;

        public void CollapseAllDetails()
        {
            foreach (BaseView v in myDetailViews.Values) v.Dispose();
            myDetailViews.Clear();
            Invalidate();
        }

        public void ExpandAllDetails()
        {
            for (int h = 0; h < RowCount; h++) SetMasterRowExpanded(h, true);
        }

        /// <summary>The detail view of an expanded master row, or null.</summary>
        public BaseView GetDetailView(int rowHandle, int relationIndex)
        {
            object row = GetRow(rowHandle);
            if (row == null) return null;
            foreach (KeyValuePair<object, BaseView> kv in myDetailViews)
            {
                object[] key = (object[])kv.Key;
                if (object.ReferenceEquals(key[0], row) && (int)key[1] == relationIndex) return kv.Value;
            }
            return null;
        }

        private BaseView GetOrCreateDetailView(int rowHandle, int relationIndex)
        {
            BaseView existing = GetDetailView(rowHandle, relationIndex);
            if (existing != null) return existing;
            DataRowView row = GetRow(rowHandle) as DataRowView;
            if (row == null || relationIndex < 0 || relationIndex >= row.Row.Table.ChildRelations.Count) return null;
            DataRelation relation = row.Row.Table.ChildRelations[relationIndex];
            BaseView template = null;
            if (GridControl != null)
            {
                GridLevelNode node = GridControl.LevelTree.Nodes[relation.RelationName];
                if (node != null) template = node.LevelTemplate;
            }
            BaseView detail = template != null ? (BaseView)Activator.CreateInstance(template.GetType()) : new GridView();
            detail.GridControl = GridControl;
            detail.ParentView = this;
            detail.SourceRowHandle = rowHandle;
            detail.SourceView = template;
            detail.LevelName = relation.RelationName;
            detail.Name = template != null ? template.Name : relation.RelationName;
            ColumnView columnTemplate = template as ColumnView;
            ColumnView columnDetail = detail as ColumnView;
            if (columnTemplate != null && columnDetail != null) columnDetail.CopyColumnsFrom(columnTemplate);
            detail.SetDataSource(row.CreateChildView(relation), string.Empty);
            myDetailViews.Add(new object[] { row, relationIndex }, detail);
            return detail;
        }

        /// <summary>Detail views are not drawn inside the grid by this stand-in; the view of an expanded row is returned.</summary>
        public BaseView GetVisibleDetailView(int rowHandle)
        {
            return GetDetailView(rowHandle, 0);
        }

        #endregion


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GridViewAppearances Appearance { get { return myAppearance; } }

        /// <summary>Index of the first row shown at the top.</summary>
        public int TopRowIndex
        {
            get { return myTopRowIndex; }
            set { myTopRowIndex = Math.Max(0, Math.Min(value, Math.Max(0, RowCount - 1))); Invalidate(); }
        }


        private Rectangle ViewBounds
        {
            get { return GridControl == null ? Rectangle.Empty : GridControl.ClientRectangle; }
        }

        private int IndicatorOffset
        {
            get { return myOptionsView.ShowIndicator ? (IndicatorWidth >= 0 ? IndicatorWidth : DefaultIndicatorWidth) : 0; }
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
            if (pt.Y < bounds.Top + ColumnPanelHeight)
            {
                info.HitTest = column != null ? GridHitTest.Column : GridHitTest.ColumnPanel;
                return info;
            }
            int row = myTopRowIndex + (pt.Y - bounds.Top - ColumnPanelHeight) / RowHeightValue;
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
            fViewInfo.Update(bounds, left, ColumnPanelHeight, RowHeightValue, cols, widths, myTopRowIndex);
            int headerHeight = ColumnPanelHeight;
            Font headerFont = myAppearance.HeaderPanel.GetFont(font);
            g.FillRectangle(SystemBrushes.Control, bounds.Left, bounds.Top, bounds.Width, headerHeight);
            int x = left;
            for (int i = 0; i < cols.Count; i++)
            {
                Rectangle cell = new Rectangle(x, bounds.Top, widths[i], headerHeight);
                TextRenderer.DrawText(g, cols[i].GetTextCaption(), cols[i].AppearanceHeader.GetFont(headerFont), cell, SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.Left);
                g.DrawLine(SystemPens.ControlDark, cell.Right - 1, cell.Top, cell.Right - 1, cell.Bottom - 1);
                x += widths[i];
            }
            g.DrawLine(SystemPens.ControlDark, bounds.Left, bounds.Top + headerHeight - 1, bounds.Right, bounds.Top + headerHeight - 1);
            int footer = myOptionsView.ShowFooter ? FooterHeight : 0;
            Rectangle rowsArea = new Rectangle(bounds.Left, bounds.Top + headerHeight, bounds.Width, Math.Max(0, bounds.Height - headerHeight - footer));
            if (RowCount == 0 && CustomDrawEmptyForeground != null)
            {
                CustomDrawEventArgs empty = new CustomDrawEventArgs(g, rowsArea, myAppearance.Empty);
                CustomDrawEmptyForeground(this, empty);
            }
            Font rowFont = myAppearance.Row.GetFont(font);
            int rowHeight = RowHeightValue;
            int y = rowsArea.Top;
            for (int row = myTopRowIndex; row < RowCount && y < rowsArea.Bottom; row++, y += rowHeight)
            {
                bool focused = row == FocusedRowHandle;
                bool selected = IsRowSelected(row);
                if (selected || focused)
                    g.FillRectangle(focused ? SystemBrushes.Highlight : SystemBrushes.ControlLight, left, y, bounds.Width - IndicatorOffset, rowHeight);
                if (focused && IndicatorOffset > 0)
                    g.FillPolygon(SystemBrushes.ControlText, new Point[] { new Point(bounds.Left + 3, y + 5), new Point(bounds.Left + 3, y + 13), new Point(bounds.Left + 8, y + 9) });
                x = left;
                for (int i = 0; i < cols.Count; i++)
                {
                    Rectangle cell = new Rectangle(x, y, widths[i], rowHeight);
                    x += widths[i];
                    AppearanceObject appearance = GetCellAppearance(row, cols[i]);
                    Color textColor = focused ? SystemColors.HighlightText : appearance.ForeColor.IsEmpty ? SystemColors.WindowText : appearance.ForeColor;
                    if (!focused && !selected && !appearance.BackColor.IsEmpty)
                        using (Brush b = new SolidBrush(appearance.BackColor)) g.FillRectangle(b, cell);
                    string text = GetRowCellDisplayText(row, cols[i]);
                    if (CustomDrawCell != null)
                    {
                        RowCellCustomDrawEventArgs e = new RowCellCustomDrawEventArgs(g, cell, appearance, row, cols[i], GetRowCellValue(row, cols[i]), text);
                        CustomDrawCell(this, e);
                        if (e.Handled) continue;
                        text = e.DisplayText;
                    }
                    DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit check = GetRowCellRepositoryItem(row, cols[i]) as DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit;
                    if (check != null)
                        ControlPaint.DrawCheckBox(g, cell.X + 2, cell.Y + (rowHeight - 13) / 2, 13, 13, check.GetCheckState(GetRowCellValue(row, cols[i])) == CheckState.Checked ? ButtonState.Checked | ButtonState.Flat : ButtonState.Flat);
                    else
                        TextRenderer.DrawText(g, text, appearance.GetFont(cols[i].AppearanceCell.GetFont(rowFont)), cell, textColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.Left);
                    if (focused && IsEditing && cols[i] == FocusedColumn) g.DrawRectangle(SystemPens.WindowText, cell.X, cell.Y, cell.Width - 1, cell.Height - 1);
                }
                g.DrawLine(SystemPens.ControlLight, left, y + rowHeight - 1, bounds.Right, y + rowHeight - 1);
            }
            if (footer > 0)
            {
                int fy = bounds.Bottom - footer;
                g.FillRectangle(SystemBrushes.Control, bounds.Left, fy, bounds.Width, footer);
                x = left;
                for (int i = 0; i < cols.Count; i++)
                {
                    Rectangle cell = new Rectangle(x, fy, widths[i], footer);
                    x += widths[i];
                    string text = GetColumnSummaryText(cols[i]);
                    if (CustomDrawFooterCell != null)
                    {
                        FooterCellCustomDrawEventArgs e = new FooterCellCustomDrawEventArgs(g, cell, myAppearance.FooterPanel, GridControl.InvalidRowHandle, cols[i], text);
                        CustomDrawFooterCell(this, e);
                        if (e.Handled) continue;
                        text = e.DisplayText;
                    }
                    TextRenderer.DrawText(g, text, rowFont, cell, SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.Right);
                }
            }
        }

        private int ColumnPanelHeight
        {
            get { return ColumnPanelRowHeight > 0 ? ColumnPanelRowHeight : HeaderHeight; }
        }

        private int RowHeightValue
        {
            get { return RowHeight > 0 ? RowHeight : DefaultRowHeight; }
        }

        /// <summary>The appearance a cell is painted with: the row appearance, matching format conditions, then RowStyle and RowCellStyle handlers.</summary>
        public AppearanceObject GetCellAppearance(int rowHandle, GridColumn column)
        {
            AppearanceObject a = new AppearanceObject();
            AppearanceObject rowAppearance = myOptionsView.EnableAppearanceEvenRow && rowHandle % 2 == 0 ? myAppearance.EvenRow
                : myOptionsView.EnableAppearanceOddRow && rowHandle % 2 == 1 ? myAppearance.OddRow : myAppearance.Row;
            a.ForeColor = rowAppearance.ForeColor;
            a.BackColor = rowAppearance.BackColor;
            a.Font = rowAppearance.Font;
            foreach (StyleFormatCondition condition in FormatConditions)
            {
                if (condition.Column == null || !(condition.ApplyToRow || condition.Column == column)) continue;
                if (!condition.Check(GetRowCellValue(rowHandle, condition.Column))) continue;
                if (!condition.Appearance.BackColor.IsEmpty) a.BackColor = condition.Appearance.BackColor;
                if (!condition.Appearance.ForeColor.IsEmpty) a.ForeColor = condition.Appearance.ForeColor;
                if (condition.Appearance.Font != null) a.Font = condition.Appearance.Font;
            }
            if (RowStyle != null) RowStyle(this, new RowStyleEventArgs(rowHandle, a));
            if (RowCellStyle != null) RowCellStyle(this, new RowCellStyleEventArgs(rowHandle, column, GetRowCellValue(rowHandle, column), a));
            return a;
        }

        /// <summary>Raises DragObjectDrop for an element dropped by the user (e.g. a column header).</summary>
        protected virtual void OnDragObjectDrop(object dragObject, object dropInfo)
        {
            if (DragObjectDrop != null) DragObjectDrop(this, new DragObjectDropEventArgs(dragObject, dropInfo));
        }

        /// <summary>Raises CustomDrawGroupPanel; returns true when a handler painted the panel.</summary>
        protected bool RaiseCustomDrawGroupPanel(Graphics g, Rectangle bounds)
        {
            if (CustomDrawGroupPanel == null) return false;
            CustomDrawEventArgs e = new CustomDrawEventArgs(g, bounds, myAppearance.GroupPanel);
            CustomDrawGroupPanel(this, e);
            return e.Handled;
        }

        private void EnsureFocusedRowVisible()
        {
            Rectangle bounds = ViewBounds;
            int visibleRows = Math.Max(1, (bounds.Height - HeaderHeight) / RowHeightValue);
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
                if (hit.InRowCell && FocusedRowHandle == hit.RowHandle && FocusedColumn == hit.Column) ShowEditorAndToggleCheck();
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
            int page = Math.Max(1, (bounds.Height - HeaderHeight) / RowHeightValue - 1);
            switch (e.KeyCode)
            {
                case Keys.Up: MovePrev(); break;
                case Keys.Down: MoveNext(); break;
                case Keys.PageUp: MoveBy(-page); break;
                case Keys.PageDown: MoveBy(page); break;
                case Keys.Home: if (e.Control) MoveFirst(); else return; break;
                case Keys.End: if (e.Control) MoveLast(); else return; break;
                case Keys.Left:
                case Keys.Right:
                    {
                        ReadOnlyCollection<GridColumn> cols = VisibleColumns;
                        int index = cols.IndexOf(FocusedColumn) + (e.KeyCode == Keys.Right ? 1 : -1);
                        if (index >= 0 && index < cols.Count) FocusedColumn = cols[index];
                        break;
                    }
                case Keys.F2: ShowEditor(); break;
                case Keys.Escape: HideEditor(); break;
                case Keys.Space: if (e.Modifiers == Keys.None && IsCheckCell(FocusedRowHandle, FocusedColumn)) ShowEditorAndToggleCheck(); else return; break;
                default: return;
            }
            EnsureFocusedRowVisible();
            Invalidate();
            e.Handled = true;
        }


        /// <summary>Column widths are not measured by the stand-in; nothing to do.</summary>
        public void BestFitColumns() { }

        /// <summary>Asks handlers for a row's height; the stand-in paints rows at one height, so it is never raised.</summary>
        public event RowHeightEventHandler CalcRowHeight;

        /// <summary>Raised to pick a cell's editor: handlers may put another in e.RepositoryItem.</summary>
        public event CustomRowCellEditEventHandler CustomRowCellEdit;

        /// <summary>The editor a cell is edited and shown with: the column's ColumnEdit, or the one CustomRowCellEdit handlers choose.</summary>
        public DevExpress.XtraEditors.Repository.RepositoryItem GetRowCellRepositoryItem(int rowHandle, GridColumn column)
        {
            CustomRowCellEditEventArgs e = new CustomRowCellEditEventArgs(rowHandle, column, GetRowCellValue(rowHandle, column), column.ColumnEdit);
            if (CustomRowCellEdit != null) CustomRowCellEdit(this, e);
            return e.RepositoryItem;
        }

        protected override DevExpress.XtraEditors.Repository.RepositoryItem GetEditorItem(int rowHandle, GridColumn column)
        {
            return GetRowCellRepositoryItem(rowHandle, column);
        }

        /// <summary>The cell's rectangle in the grid (scrolled to the focused row first); empty when the column is not shown.</summary>
        protected override Rectangle GetEditorBounds(int rowHandle, GridColumn column)
        {
            EnsureFocusedRowVisible();
            Rectangle bounds = ViewBounds;
            ReadOnlyCollection<GridColumn> cols = VisibleColumns;
            int index = cols.IndexOf(column);
            if (index < 0 || rowHandle < myTopRowIndex) return Rectangle.Empty;
            int[] widths = GetColumnWidths(cols, bounds.Width - IndicatorOffset);
            int x = bounds.Left + IndicatorOffset;
            for (int i = 0; i < index; i++) x += widths[i];
            int y = bounds.Top + ColumnPanelHeight + (rowHandle - myTopRowIndex) * RowHeightValue;
            return y >= bounds.Bottom ? Rectangle.Empty : new Rectangle(x, y, widths[index], RowHeightValue);
        }

        /// <summary>Whether the cell's editor is a check box (toggled by a click or Space).</summary>
        private bool IsCheckCell(int rowHandle, GridColumn column)
        {
            return column != null && GetRowCellRepositoryItem(rowHandle, column) is DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit;
        }

        /// <summary>Opens the focused cell's editor; a check box is toggled at once.</summary>
        private void ShowEditorAndToggleCheck()
        {
            ShowEditor();
            DevExpress.XtraEditors.CheckEdit check = ActiveEditor as DevExpress.XtraEditors.CheckEdit;
            if (check != null && !check.Properties.ReadOnly) check.Toggle();
        }

        /// <summary>A typed character opens the focused cell's editor and goes into it (replacing a text editor's text).</summary>
        protected internal override void ProcessKeyPress(KeyPressEventArgs e)
        {
            if (e.Handled || IsEditing || char.IsControl(e.KeyChar) || FocusedColumn == null) return;
            if (e.KeyChar == ' ' && IsCheckCell(FocusedRowHandle, FocusedColumn)) return;
            ShowEditor();
            if (!IsEditing) return;
            e.Handled = true;
            if (ActiveEditor != null) ActiveEditor.SendFirstKey(e);
        }

        /// <summary>Tab and Shift+Tab while editing post the cell and move to the next or previous column (the next or previous row at the ends).</summary>
        protected internal override bool ProcessTabKey(bool forward)
        {
            if (!IsEditing) return false;
            CloseEditorAndFocusGrid(true);
            if (IsEditing) return true;
            ReadOnlyCollection<GridColumn> cols = VisibleColumns;
            int index = cols.IndexOf(FocusedColumn) + (forward ? 1 : -1);
            if (index >= cols.Count && FocusedRowHandle < RowCount - 1) { MoveNext(); index = 0; }
            else if (index < 0 && FocusedRowHandle > 0) { MovePrev(); index = cols.Count - 1; }
            if (index >= 0 && index < cols.Count) FocusedColumn = cols[index];
            EnsureFocusedRowVisible();
            Invalidate();
            return true;
        }

        /// <summary>Raised when the column customization form opens; that form is not provided (CustomizationForm stays null), so never raised.</summary>
        public event EventHandler ShowCustomizationForm;

        /// <summary>Raised when the column customization form closes; never raised, as it never opens.</summary>
        public event EventHandler HideCustomizationForm;

        /// <summary>When cells show their editor buttons; kept, buttons are not painted.</summary>
        public ShowButtonModeEnum ShowButtonMode { get; set; }

        /// <summary>The appearances rows are painted with: the view's own appearances here.</summary>
        public GridViewAppearances PaintAppearance { get { return myAppearance; } }

        /// <summary>Moves the focused line one place up in the entry's line order: swaps its "Seq" value with the line above (rows of a DataTable with a Seq column), then keeps the focus on it.</summary>
        public void MoveUp() { MoveFocusedLineBy(-1); }

        /// <summary>Moves the focused line one place down in the entry's line order (see MoveUp).</summary>
        public void MoveDown() { MoveFocusedLineBy(1); }

        private void MoveFocusedLineBy(int delta)
        {
            int handle = FocusedRowHandle;
            int other = handle + delta;
            if (handle < 0 || other < 0 || other >= RowCount) return;
            DataRow row = GetDataRow(handle);
            DataRow otherRow = GetDataRow(other);
            if (row == null || otherRow == null || !row.Table.Columns.Contains("Seq")) return;
            object seq = row["Seq"];
            row["Seq"] = otherRow["Seq"];
            otherRow["Seq"] = seq;
            FocusedRowHandle = other;
        }

        /// <summary>The row's position among the shown rows: rows are not grouped here, so a valid handle is its own index; -1 otherwise.</summary>
        public int GetVisibleIndex(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < RowCount ? rowHandle : -1;
        }
    }
}
