// Stand-in for DevExpress ColumnView: a view with columns over the bound rows: focused row/column, selection, cell values, navigation, and in-place editing (the cell's editor control shown over the cell, posted to the row).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraExport;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    public abstract class ColumnView : BaseView
    {
        private readonly GridColumnCollection myColumns;
        private readonly ColumnViewOptionsBehavior myOptionsBehavior;
        private readonly SortedSet<int> mySelection = new SortedSet<int>();
        private int myFocusedRowHandle = GridControl.InvalidRowHandle;
        private GridColumn myFocusedColumn;
        private bool myIsEditing;
        private object myEditingValue;
        private DevExpress.XtraEditors.BaseEdit myActiveEditor;
        private readonly GridColumnSortInfoCollection mySortInfo;
        private readonly StyleFormatConditionCollection myFormatConditions;
        private int mySortUpdateCount;

        protected ColumnView()
        {
            myColumns = CreateColumnCollection();
            myOptionsBehavior = CreateOptionsBehavior();
            mySortInfo = new GridColumnSortInfoCollection(this);
            myFormatConditions = new StyleFormatConditionCollection(this);
        }

        /// <summary>Sorted columns in priority order; the rows follow it.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GridColumnSortInfoCollection SortInfo
        {
            get { return mySortInfo; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public StyleFormatConditionCollection FormatConditions
        {
            get { return myFormatConditions; }
        }

        /// <summary>Caption shown above the view (detail tabs, printing).</summary>
        public string ViewCaption { get; set; }

        public void BeginSort() { mySortUpdateCount++; }

        public void EndSort()
        {
            if (mySortUpdateCount > 0 && --mySortUpdateCount == 0) ApplySort();
        }

        public void ClearSorting()
        {
            mySortInfo.Clear();
        }

        /// <summary>Called when SortInfo changes: re-sorts the rows, keeping the focused row focused.</summary>
        protected internal virtual void OnSortInfoChanged()
        {
            if (mySortUpdateCount == 0) ApplySort();
        }

        private void ApplySort()
        {
            object focused = GetRow(myFocusedRowHandle);
            List<KeyValuePair<string, bool>> fields = new List<KeyValuePair<string, bool>>();
            foreach (GridColumnSortInfo info in mySortInfo)
            {
                if (info.Column == null || info.SortOrder == ColumnSortOrder.None || string.IsNullOrEmpty(info.Column.FieldName)) continue;
                fields.Add(new KeyValuePair<string, bool>(info.Column.FieldName, info.SortOrder == ColumnSortOrder.Descending));
            }
            DataController.SetSort(fields);
            if (focused != null)
            {
                int h = DataController.FindRowHandle(focused);
                if (h >= 0) SetFocusedRowHandleCore(h);
            }
        }

        /// <summary>Index in the bound list (e.g. the DataView) of the row at a handle, or -1.</summary>
        public int GetDataSourceRowIndex(int rowHandle)
        {
            return DataController.GetListSourceRowIndex(rowHandle);
        }

        /// <summary>Handle of the row at an index of the bound list, or GridControl.InvalidRowHandle.</summary>
        public int GetRowHandle(int dataSourceRowIndex)
        {
            int h = DataController.GetRowHandleByListIndex(dataSourceRowIndex);
            return h < 0 ? GridControl.InvalidRowHandle : h;
        }

        /// <summary>Count of data rows shown.</summary>
        public int DataRowCount
        {
            get { return DataController.RowCount; }
        }

        protected virtual ColumnViewOptionsBehavior CreateOptionsBehavior()
        {
            return new ColumnViewOptionsBehavior();
        }

        protected virtual GridColumnCollection CreateColumnCollection()
        {
            return new GridColumnCollection(this);
        }

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        /// <summary>Raised by the real grid to format a cell's text when it paints; the stand-in paints no cells and does not raise it.</summary>
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
        /// <summary>Raised after AddNewRow adds a row, for its initial values.</summary>
        public event DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler InitNewRow;
        public event FocusedColumnChangedEventHandler FocusedColumnChanged;
        /// <summary>Raised when the grid binds the view to another data source.</summary>
        public event EventHandler DataSourceChanged;
        /// <summary>Raised before the focused row moves to another row; Allow = false keeps it.</summary>
        public event RowAllowEventHandler BeforeLeaveRow;
        /// <summary>Raised when the focused cell's edit value is posted; Valid = false keeps it out of the row.</summary>
        public event DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler ValidatingEditor;
        public event CellValueChangedEventHandler CellValueChanged;
        /// <summary>Raised when ValidatingEditor rejects the edited value (its ErrorText and value).</summary>
        public event DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler InvalidValueException;
        /// <summary>Raised when the view's row count may have changed (the stand-in raises it when the data source changes).</summary>
        public event EventHandler RowCountChanged;
        public event SelectionChangedEventHandler SelectionChanged;
        /// <summary>Raised after the focused cell's editor has opened (ActiveEditor is set when the view shows it over the cell).</summary>
        public event EventHandler ShownEditor;
        /// <summary>Raised before a cell editor opens; a handler may cancel it.</summary>
        public event System.ComponentModel.CancelEventHandler ShowingEditor;
        /// <summary>The in-place editor control over the focused cell while it is edited, else null.</summary>
        public DevExpress.XtraEditors.BaseEdit ActiveEditor { get { return myActiveEditor; } }

        /// <summary>Asks whether the focused cell may be edited (raises ShowingEditor).</summary>
        public bool RaiseShowingEditor()
        {
            System.ComponentModel.CancelEventArgs e = new System.ComponentModel.CancelEventArgs();
            if (ShowingEditor != null) ShowingEditor(this, e);
            return !e.Cancel;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GridColumnCollection Columns
        {
            get { return myColumns; }
        }

        public ColumnViewOptionsBehavior OptionsBehavior
        {
            get { return myOptionsBehavior; }
        }

        /// <summary>Visible columns ordered by VisibleIndex.</summary>
        public ReadOnlyCollection<GridColumn> VisibleColumns
        {
            get
            {
                List<GridColumn> list = new List<GridColumn>();
                foreach (GridColumn c in myColumns) if (c.VisibleIndex >= 0) list.Add(c);
                list.Sort(delegate (GridColumn a, GridColumn b) { return a.VisibleIndex.CompareTo(b.VisibleIndex); });
                return list.AsReadOnly();
            }
        }

        /// <summary>Moves a column to a position among the visible columns (or hides it for a negative index) and renumbers the rest.</summary>
        protected internal void SetColumnVisibleIndex(GridColumn column, int index)
        {
            List<GridColumn> visible = new List<GridColumn>(VisibleColumns);
            visible.Remove(column);
            if (index >= 0) visible.Insert(Math.Min(index, visible.Count), column);
            else column.SetVisibleIndexCore(-1);
            for (int i = 0; i < visible.Count; i++) visible[i].SetVisibleIndexCore(i);
            if (index < 0 && myFocusedColumn == column) FocusedColumn = null;
            LayoutChanged();
        }

        /// <summary>Replaces the columns by copies of another view's columns (field, caption, position, width, editor, format, sorting).</summary>
        protected internal void CopyColumnsFrom(ColumnView source)
        {
            myColumns.Clear();
            foreach (GridColumn sc in source.Columns)
            {
                GridColumn c = myColumns.AddField(sc.FieldName);
                c.Name = sc.Name;
                c.Caption = sc.Caption;
                c.Width = sc.Width;
                c.ColumnEdit = sc.ColumnEdit;
                c.DisplayFormat.Assign(sc.DisplayFormat);
                c.OptionsColumn.AllowEdit = sc.OptionsColumn.AllowEdit;
                c.OptionsColumn.ReadOnly = sc.OptionsColumn.ReadOnly;
                c.VisibleIndex = sc.VisibleIndex;
            }
            foreach (GridColumnSortInfo info in source.SortInfo)
            {
                GridColumn c = myColumns.ColumnByName(info.Column.Name) ?? myColumns.ColumnByFieldName(info.Column.FieldName);
                if (c != null) mySortInfo.Add(c, info.SortOrder);
            }
        }

        /// <summary>Creates one visible column per field of the data source, replacing existing columns.</summary>
        public virtual void PopulateColumns()
        {
            myColumns.Clear();
            foreach (PropertyDescriptor pd in DataController.Columns)
            {
                if (typeof(System.Collections.IList).IsAssignableFrom(pd.PropertyType) && pd.PropertyType != typeof(byte[])) continue;
                GridColumn c = myColumns.AddField(pd.Name);
                c.Caption = pd.DisplayName;
                c.Visible = true;
            }
        }

        protected internal override void SetDataSource(object dataSource, string dataMember)
        {
            base.SetDataSource(dataSource, dataMember);
            if (myColumns.Count == 0 && dataSource != null) PopulateColumns();
            if (DataSourceChanged != null) DataSourceChanged(this, EventArgs.Empty);
            if (RowCountChanged != null) RowCountChanged(this, EventArgs.Empty);
        }

        protected override void OnDataListChanged(ListChangedEventArgs e)
        {
            if (myIsEditing && (e.ListChangedType == ListChangedType.Reset || e.ListChangedType == ListChangedType.ItemDeleted)) HideEditor();
            int count = RowCount;
            mySelection.RemoveWhere(delegate (int h) { return h >= count; });
            if (count == 0)
                SetFocusedRowHandleCore(GridControl.InvalidRowHandle);
            else if (myFocusedRowHandle < 0)
                SetFocusedRowHandleCore(0);
            else if (myFocusedRowHandle >= count)
                SetFocusedRowHandleCore(count - 1);
            base.OnDataListChanged(e);
        }

        #region Focus and navigation

        /// <summary>Handle (index in the bound list) of the focused row; GridControl.InvalidRowHandle when there are no rows.</summary>
        public int FocusedRowHandle
        {
            get { return myFocusedRowHandle; }
            set
            {
                int count = RowCount;
                if (count == 0) value = GridControl.InvalidRowHandle;
                else if (value < 0) value = value == GridControl.InvalidRowHandle ? myFocusedRowHandle : 0;
                else if (value >= count) value = count - 1;
                if (value == myFocusedRowHandle) return;
                if (myIsEditing) CloseEditor();
                if (BeforeLeaveRow != null && IsValidRowHandle(myFocusedRowHandle))
                {
                    RowAllowEventArgs leave = new RowAllowEventArgs(myFocusedRowHandle, GetRow(myFocusedRowHandle));
                    BeforeLeaveRow(this, leave);
                    if (!leave.Allow) return;
                }
                SetFocusedRowHandleCore(value);
            }
        }

        private void SetFocusedRowHandleCore(int value)
        {
            if (value == myFocusedRowHandle) return;
            int prev = myFocusedRowHandle;
            myFocusedRowHandle = value;
            if (FocusedRowChanged != null) FocusedRowChanged(this, new FocusedRowChangedEventArgs(prev, value));
            Invalidate();
        }

        public GridColumn FocusedColumn
        {
            get { return myFocusedColumn; }
            set
            {
                if (myFocusedColumn == value) return;
                if (myIsEditing) CloseEditor();
                GridColumn prev = myFocusedColumn;
                myFocusedColumn = value;
                if (FocusedColumnChanged != null) FocusedColumnChanged(this, new FocusedColumnChangedEventArgs(prev, value));
                Invalidate();
            }
        }

        public bool IsValidRowHandle(int rowHandle)
        {
            return DataController.IsValidRowHandle(rowHandle);
        }

        public bool IsFirstRow { get { return RowCount > 0 && myFocusedRowHandle == 0; } }
        public bool IsLastRow { get { return RowCount > 0 && myFocusedRowHandle == RowCount - 1; } }

        public void MoveFirst() { FocusedRowHandle = 0; }
        public void MoveLast() { FocusedRowHandle = RowCount - 1; }
        public void MoveNext() { if (myFocusedRowHandle < RowCount - 1) FocusedRowHandle = myFocusedRowHandle + 1; }
        public void MovePrev() { if (myFocusedRowHandle > 0) FocusedRowHandle = myFocusedRowHandle - 1; }

        public void MoveBy(int delta)
        {
            if (RowCount > 0) FocusedRowHandle = Math.Max(0, Math.Min(RowCount - 1, myFocusedRowHandle + delta));
        }

        #endregion

        #region Rows and cells

        /// <summary>The row object (a DataRowView for tables), or null.</summary>
        public object GetRow(int rowHandle)
        {
            return DataController.GetRow(rowHandle);
        }

        public DataRow GetDataRow(int rowHandle)
        {
            return DataController.GetDataRow(rowHandle);
        }

        public object GetFocusedRow()
        {
            return GetRow(myFocusedRowHandle);
        }

        public DataRow GetFocusedDataRow()
        {
            return GetDataRow(myFocusedRowHandle);
        }

        /// <summary>Handle of the row holding a row object or DataRow, or GridControl.InvalidRowHandle.</summary>
        public int GetRowHandle(object row)
        {
            int h = DataController.FindRowHandle(row);
            return h < 0 ? GridControl.InvalidRowHandle : h;
        }

        /// <summary>Handle of the first row whose field equals value, or GridControl.InvalidRowHandle.</summary>
        public int LocateByValue(string fieldName, object value)
        {
            int h = DataController.FindRowByValue(fieldName, value);
            return h < 0 ? GridControl.InvalidRowHandle : h;
        }

        /// <summary>Handle of the first row from startRowHandle on whose column equals value, or GridControl.InvalidRowHandle.</summary>
        public int LocateByValue(int startRowHandle, GridColumn column, object value)
        {
            for (int h = System.Math.Max(startRowHandle, 0); h < DataRowCount; h++)
                if (object.Equals(GetRowCellValue(h, column), value))
                    return h;
            return GridControl.InvalidRowHandle;
        }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            if (column == null) return null;
            return GetRowCellValue(rowHandle, column.FieldName);
        }

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            if (myIsEditing && rowHandle == myFocusedRowHandle && myFocusedColumn != null && myFocusedColumn.FieldName == fieldName)
                return myEditingValue;
            return DataController.GetRowValue(rowHandle, fieldName);
        }

        public object GetFocusedRowCellValue(GridColumn column)
        {
            return GetRowCellValue(myFocusedRowHandle, column);
        }

        public object GetFocusedRowCellValue(string fieldName)
        {
            return GetRowCellValue(myFocusedRowHandle, fieldName);
        }

        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            if (column == null) return;
            DataController.SetRowValue(rowHandle, column.FieldName, value);
            OnCellValueChanged(rowHandle, column, value);
        }

        public void SetRowCellValue(int rowHandle, string fieldName, object value)
        {
            GridColumn column = myColumns.ColumnByFieldName(fieldName);
            DataController.SetRowValue(rowHandle, fieldName, value);
            if (column != null) OnCellValueChanged(rowHandle, column, value);
            else Invalidate();
        }

        public void SetFocusedRowCellValue(GridColumn column, object value)
        {
            SetRowCellValue(myFocusedRowHandle, column, value);
        }

        public void SetFocusedRowCellValue(string fieldName, object value)
        {
            SetRowCellValue(myFocusedRowHandle, fieldName, value);
        }

        protected virtual void OnCellValueChanged(int rowHandle, GridColumn column, object value)
        {
            if (CellValueChanged != null) CellValueChanged(this, new CellValueChangedEventArgs(rowHandle, column, value));
            Invalidate();
        }

        /// <summary>Cell text as shown: through the column's ColumnEdit (e.g. a lookup) when set, else the value's string.</summary>
        public string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            if (column == null) return string.Empty;
            object v = GetRowCellValue(rowHandle, column);
            if (column.ColumnEdit != null) return column.ColumnEdit.GetDisplayText(v);
            return column.GetDisplayText(v);
        }

        public string GetRowCellDisplayText(int rowHandle, string fieldName)
        {
            GridColumn column = myColumns.ColumnByFieldName(fieldName);
            if (column != null) return GetRowCellDisplayText(rowHandle, column);
            object v = GetRowCellValue(rowHandle, fieldName);
            return v == null || v is DBNull ? string.Empty : Convert.ToString(v);
        }

        public virtual void DeleteRow(int rowHandle)
        {
            if (myIsEditing && rowHandle == myFocusedRowHandle) HideEditor();
            DataController.DeleteRow(rowHandle);
        }

        public void DeleteSelectedRows()
        {
            int[] rows = GetSelectedRows();
            for (int i = rows.Length - 1; i >= 0; i--) DataController.DeleteRow(rows[i]);
            ClearSelection();
        }

        /// <summary>Adds a row through the bound list and focuses it.</summary>
        public virtual void AddNewRow()
        {
            int h = DataController.AddNewRow();
            if (h >= 0) FocusedRowHandle = h;
            if (h >= 0 && InitNewRow != null) InitNewRow(this, new DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs(h));
        }

        /// <summary>Posts the editor and commits the focused row's pending edit.</summary>
        public override bool UpdateCurrentRow()
        {
            if (!PostEditor()) return false;
            DataController.EndEdit(myFocusedRowHandle);
            return true;
        }

        public void CancelUpdateCurrentRow()
        {
            HideEditor();
            DataController.CancelEdit(myFocusedRowHandle);
        }

        #endregion

        #region Selection

        /// <summary>Selected row handles in ascending order; the focused row when nothing is explicitly selected.</summary>
        public int[] GetSelectedRows()
        {
            if (mySelection.Count == 0)
                return IsValidRowHandle(myFocusedRowHandle) ? new int[] { myFocusedRowHandle } : new int[0];
            int[] result = new int[mySelection.Count];
            mySelection.CopyTo(result);
            return result;
        }

        public int SelectedRowsCount
        {
            get { return GetSelectedRows().Length; }
        }

        public bool IsRowSelected(int rowHandle)
        {
            return mySelection.Count == 0 ? rowHandle == myFocusedRowHandle && IsValidRowHandle(rowHandle) : mySelection.Contains(rowHandle);
        }

        public void SelectRow(int rowHandle)
        {
            if (IsValidRowHandle(rowHandle) && mySelection.Add(rowHandle)) OnSelectionChanged();
        }

        public void UnselectRow(int rowHandle)
        {
            if (mySelection.Remove(rowHandle)) OnSelectionChanged();
        }

        /// <summary>Selects every row between two handles, inclusive, in either order.</summary>
        public void SelectRange(int startRowHandle, int endRowHandle)
        {
            int from = Math.Max(0, Math.Min(startRowHandle, endRowHandle));
            int to = Math.Min(RowCount - 1, Math.Max(startRowHandle, endRowHandle));
            for (int h = from; h <= to; h++) mySelection.Add(h);
            OnSelectionChanged();
        }

        public void SelectAll()
        {
            SelectRange(0, RowCount - 1);
        }

        public void ClearSelection()
        {
            if (mySelection.Count == 0) return;
            mySelection.Clear();
            OnSelectionChanged();
        }

        protected virtual void OnSelectionChanged()
        {
            if (SelectionChanged != null) SelectionChanged(this, new SelectionChangedEventArgs());
            Invalidate();
        }

        #endregion

        #region Editing

        public override bool Editable
        {
            get { return OptionsBehavior.Editable; }
        }

        public override bool IsEditing
        {
            get { return myIsEditing; }
        }

        /// <summary>The value being edited in the focused cell (written to the row by PostEditor).</summary>
        public object EditingValue
        {
            get { return myEditingValue; }
            set
            {
                if (!myIsEditing) return;
                myEditingValue = value;
                if (CellValueChanging != null) CellValueChanging(this, new CellValueChangedEventArgs(myFocusedRowHandle, myFocusedColumn, value));
            }
        }

        /// <summary>Starts editing the focused cell when the view and column allow it and ShowingEditor does not cancel:
        /// the cell's editor (GetEditorItem, else a text editor) is shown over the cell when the view lays cells out, then ShownEditor.</summary>
        public override void ShowEditor()
        {
            if (myIsEditing) return;
            if (!OptionsBehavior.Editable || OptionsBehavior.ReadOnly) return;
            if (myFocusedColumn == null || !IsValidRowHandle(myFocusedRowHandle)) return;
            if (!myFocusedColumn.OptionsColumn.AllowEdit || myFocusedColumn.OptionsColumn.ReadOnly) return;
            if (!RaiseShowingEditor()) return;
            myEditingValue = DataController.GetRowValue(myFocusedRowHandle, myFocusedColumn.FieldName);
            myIsEditing = true;
            Rectangle bounds = GetEditorBounds(myFocusedRowHandle, myFocusedColumn);
            if (GridControl != null && !bounds.IsEmpty) CreateActiveEditor(bounds);
            Invalidate();
            if (ShownEditor != null) ShownEditor(this, EventArgs.Empty);
        }

        /// <summary>The editor settings a cell is edited with: the column's ColumnEdit (views may let handlers choose another).</summary>
        protected virtual DevExpress.XtraEditors.Repository.RepositoryItem GetEditorItem(int rowHandle, GridColumn column)
        {
            return column.ColumnEdit;
        }

        /// <summary>Where a cell's editor goes, in GridControl client coordinates; empty when the view shows no cell there.</summary>
        protected virtual Rectangle GetEditorBounds(int rowHandle, GridColumn column)
        {
            return Rectangle.Empty;
        }

        private void CreateActiveEditor(Rectangle bounds)
        {
            DevExpress.XtraEditors.Repository.RepositoryItem item = GetEditorItem(myFocusedRowHandle, myFocusedColumn) ?? new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            DevExpress.XtraEditors.BaseEdit edit = item.CreateInPlaceEditor(myEditingValue, bounds);
            edit.EditValueChanged += ActiveEditor_EditValueChanged;
            edit.KeyDown += ActiveEditor_KeyDown;
            edit.Leave += ActiveEditor_Leave;
            DevExpress.XtraEditors.PopupBaseEdit popupEdit = edit as DevExpress.XtraEditors.PopupBaseEdit;
            if (popupEdit != null) popupEdit.Closed += ActiveEditor_Closed;
            myActiveEditor = edit;
            GridControl.Controls.Add(edit);
            edit.BringToFront();
            if (GridControl.ContainsFocus || GridControl.Focused) edit.Focus();
        }

        private void ActiveEditor_EditValueChanged(object sender, EventArgs e)
        {
            if (sender == myActiveEditor) EditingValue = ToColumnValue(myActiveEditor.EditValue);
        }

        /// <summary>Enter posts the value and closes the editor, Escape closes it without posting (an open drop-down takes them first).</summary>
        private void ActiveEditor_KeyDown(object sender, KeyEventArgs e)
        {
            if (sender != myActiveEditor || e.Handled || IsPopupOpen) return;
            if (e.KeyCode == Keys.Enter && e.Modifiers == Keys.None) e.Handled = CloseEditorAndFocusGrid(true);
            else if (e.KeyCode == Keys.Escape && e.Modifiers == Keys.None) e.Handled = CloseEditorAndFocusGrid(false);
        }

        /// <summary>A click in the drop-down window may have taken the focus there; once it closes the editor has it again.</summary>
        private void ActiveEditor_Closed(object sender, DevExpress.XtraEditors.Controls.ClosedEventArgs e)
        {
            if (sender != myActiveEditor || myActiveEditor.ContainsFocus) return;
            Form form = myActiveEditor.FindForm();
            if (form != null && Form.ActiveForm != form) form.Activate();
            myActiveEditor.Focus();
        }

        /// <summary>Leaving the editor for another control posts it (not while its drop-down is open).</summary>
        private void ActiveEditor_Leave(object sender, EventArgs e)
        {
            if (sender == myActiveEditor && !IsPopupOpen) CloseEditor();
        }

        private bool IsPopupOpen
        {
            get
            {
                DevExpress.XtraEditors.PopupBaseEdit popup = myActiveEditor as DevExpress.XtraEditors.PopupBaseEdit;
                return popup != null && popup.IsPopupOpen;
            }
        }

        /// <summary>Closes the editor as Enter (posting) or Escape (cancelling) does and gives the focus back to the grid; false when the value is refused.</summary>
        protected internal bool CloseEditorAndFocusGrid(bool post)
        {
            if (!myIsEditing) return false;
            if (post && !PostEditor()) return true;
            HideEditor();
            return true;
        }

        /// <summary>The editor's value as the column stores it: typed text is converted to the column's type (empty text to no value).</summary>
        private object ToColumnValue(object value)
        {
            string text = value as string;
            if (text == null || myFocusedColumn == null) return value;
            PropertyDescriptor pd = DataController.Columns.Find(myFocusedColumn.FieldName, true);
            Type type = pd == null ? null : Nullable.GetUnderlyingType(pd.PropertyType) ?? pd.PropertyType;
            if (type == null || type == typeof(string) || type == typeof(object)) return value;
            if (text.Trim().Length == 0) return DBNull.Value;
            try { return Convert.ChangeType(text, type, System.Globalization.CultureInfo.CurrentCulture); }
            catch (FormatException) { return value; }
            catch (InvalidCastException) { return value; }
            catch (OverflowException) { return value; }
        }

        public override void HideEditor()
        {
            if (!myIsEditing) return;
            myIsEditing = false;
            myEditingValue = null;
            DevExpress.XtraEditors.BaseEdit edit = myActiveEditor;
            myActiveEditor = null;
            if (edit != null)
            {
                edit.EditValueChanged -= ActiveEditor_EditValueChanged;
                edit.KeyDown -= ActiveEditor_KeyDown;
                edit.Leave -= ActiveEditor_Leave;
                DevExpress.XtraEditors.PopupBaseEdit popup = edit as DevExpress.XtraEditors.PopupBaseEdit;
                if (popup != null) popup.Closed -= ActiveEditor_Closed;
                if (popup != null && popup.IsPopupOpen) popup.CancelPopup();
                if (edit.ContainsFocus && GridControl != null) GridControl.Focus();
                if (edit.Parent != null) edit.Parent.Controls.Remove(edit);
                edit.Dispose();
            }
            Invalidate();
        }

        /// <summary>Writes the edited value to the row: the editor control validates its text first, then ValidatingEditor,
        /// then SetRowCellValue (CellValueChanged) when the value differs. False when the value is refused; editing goes on.</summary>
        public override bool PostEditor()
        {
            if (!myIsEditing) return true;
            if (myActiveEditor != null)
            {
                if (!myActiveEditor.DoValidate()) return false;
                myEditingValue = ToColumnValue(myActiveEditor.EditValue);
            }
            if (!ValidateEditor()) return false;
            object current = DataController.GetRowValue(myFocusedRowHandle, myFocusedColumn.FieldName);
            if (!object.Equals(current ?? DBNull.Value, myEditingValue ?? DBNull.Value))
            {
                myIsEditing = false;
                try { SetRowCellValue(myFocusedRowHandle, myFocusedColumn, myEditingValue); }
                catch (ArgumentException ex) { return RefuseValue(ex.Message); }
                catch (FormatException ex) { return RefuseValue(ex.Message); }
                finally { myIsEditing = true; }
            }
            return true;
        }

        private bool RefuseValue(string message)
        {
            if (InvalidValueException != null)
                InvalidValueException(this, new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs(message, myEditingValue));
            return false;
        }

        public override void CloseEditor()
        {
            if (!myIsEditing) return;
            PostEditor();
            HideEditor();
        }

        /// <summary>Raises ValidatingEditor on the value being edited; a handler may change it or refuse it.</summary>
        public override bool ValidateEditor()
        {
            if (!myIsEditing || ValidatingEditor == null) return true;
            var e = new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs(myEditingValue);
            ValidatingEditor(this, e);
            if (e.Valid) myEditingValue = e.Value;
            else if (InvalidValueException != null)
                InvalidValueException(this, new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs(e.ErrorText, e.Value));
            return e.Valid;
        }

        #endregion

        public override ExportTable CreateExportTable()
        {
            ExportTable table = new ExportTable();
            table.Title = Name;
            ReadOnlyCollection<GridColumn> cols = VisibleColumns;
            foreach (GridColumn c in cols)
            {
                table.Headers.Add(c.GetTextCaption());
                table.Fields.Add(string.IsNullOrEmpty(c.FieldName) ? c.Name : c.FieldName);
            }
            for (int h = 0; h < RowCount; h++)
            {
                string[] row = new string[cols.Count];
                for (int i = 0; i < cols.Count; i++) row[i] = GetRowCellDisplayText(h, cols[i]);
                table.Rows.Add(row);
            }
            return table;
        }

        /// <summary>The display text of the focused cell (focused row, focused column); empty when none is focused.</summary>
        public string GetFocusedDisplayText()
        {
            if (FocusedColumn == null) return string.Empty;
            return GetRowCellDisplayText(FocusedRowHandle, FocusedColumn);
        }

        /// <summary>Creates one visible column per column (or property) of the given data source, replacing existing columns.</summary>
        public virtual void PopulateColumns(object dataSource)
        {
            object list = dataSource;
            if (list is DataSet && ((DataSet)list).Tables.Count > 0) list = ((DataSet)list).Tables[0];
            if (list is IListSource) list = ((IListSource)list).GetList();
            PropertyDescriptorCollection props = list is ITypedList ? ((ITypedList)list).GetItemProperties(null) : null;
            if (props == null) { PopulateColumns(); return; }
            myColumns.Clear();
            foreach (PropertyDescriptor pd in props)
            {
                if (typeof(System.Collections.IList).IsAssignableFrom(pd.PropertyType) && pd.PropertyType != typeof(byte[])) continue;
                GridColumn c = myColumns.AddField(pd.Name);
                c.Caption = pd.DisplayName;
                c.Visible = true;
            }
        }

        private readonly ViewFilter myActiveFilter = new ViewFilter();

        /// <summary>The column filters in force: the stand-in's views filter no column, so none.</summary>
        public ViewFilter ActiveFilter
        {
            get { return myActiveFilter; }
        }

        /// <summary>Raised when a column filter changes; the stand-in sets none, so it is never raised.</summary>
#pragma warning disable 67
        public event EventHandler ColumnFilterChanged;
#pragma warning restore 67

        /// <summary>Raised while the focused cell's value is being edited (EditingValue set), before it is posted to the row.</summary>
        public event CellValueChangedEventHandler CellValueChanging;

        private RowFilterEventHandler myCustomRowFilter;

        /// <summary>Asks a handler about each data source row the view shows: a handler that sets
        /// Handled decides the row's visibility by Visible; other rows stay shown.</summary>
        public event RowFilterEventHandler CustomRowFilter
        {
            add { myCustomRowFilter += value; ApplyCustomRowFilter(); }
            remove { myCustomRowFilter -= value; ApplyCustomRowFilter(); }
        }

        private void ApplyCustomRowFilter()
        {
            RowFilterEventHandler handler = myCustomRowFilter;
            if (handler == null)
            {
                DataController.SetFilter(null);
                return;
            }
            DataController.SetFilter(delegate (int listIndex)
            {
                RowFilterEventArgs e = new RowFilterEventArgs(listIndex, true);
                handler(this, e);
                return !e.Handled || e.Visible;
            });
        }
    }
}
