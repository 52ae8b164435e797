/*
 * Turns the Enter key into forward navigation across a WinForms form with DevExpress editors.
 * PreFilterMessage sees each message before dispatch and acts only on an Enter key-down. It finds
 * the focused control and checks the FilterOption stored in the active form's Tag to decide
 * whether to leave Enter alone. Grid, vertical-grid and tree-list focus is passed to a dedicated
 * Process method that steps between cells, rows and detail views; if that method declines, focus
 * moves to the next control in tab order. Returning true swallows the key, and returning false
 * lets the focused control receive it. The static InsertFirstRow and NoFilter are shared by all
 * filter instances.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList.Columns;

namespace CYDETOR.Application
{
    public class EnterKeyMessageFilter : IMessageFilter
	{
		/// <summary>
		/// Win32 message id for a key press and the virtual-key code of Enter, compared against
		/// Message.Msg and WParam.
		/// </summary>
		private const int WM_KEYDOWN = 0x100;
		private const int VK_ENTER = 0x0d;

		// Lop danh sach cac tabcontrol, gridcontrol ... ma khong su dung su kien enter
		public class FilterOption
		{
			/// <summary>
			/// Can only be set through the internal constructor; when true, PreFilterMessage passes
			/// every Enter on the form straight to the control.
			/// </summary>
			private bool myDisabledAll;
			/// <summary>
			/// Control names where Enter keeps its normal meaning; an unnamed control is matched by
			/// its parent's name.
			/// </summary>
			private List<string> myDisabledList = new List<string>();
            /// <summary>
            /// Names of tab pages that the tab-order walk must not switch to when it meets a hidden
            /// control on them.
            /// </summary>
            private List<string> myTabPages = new List<string>();
			/// <summary>
			/// Names of grids that get row handling: inserting a first row, appending a row after
			/// the last, and deleting the last row when CanDelete allows it.
			/// </summary>
			private List<string> myGridControls = new List<string>();

			public FilterOption() {}
			/// <summary>
			/// Used by NoFilter to build an option that disables the filter for the whole form.
			/// </summary>
			internal FilterOption(bool bNoFilterAll) 
			{
				myDisabledAll = bNoFilterAll;
			}
			/// <summary>
			/// Duplicates are kept and do no harm, because lookups stop at the first match; a null
			/// array throws.
			/// </summary>
			public void SetNoFilter(string[] names)
			{
				for (int i = 0; i < names.Length; i++)
					myDisabledList.Add(names[i]);
			}
			public void SetNoFilter(string name)
			{
				myDisabledList.Add(name);
			}
			/// <summary>
			/// Linear, case-sensitive ordinal comparison, so the name must match the control's Name
			/// exactly.
			/// </summary>
			internal bool IsNoFilter(string name)
			{
				for (int i = 0; i < myDisabledList.Count; i++) 
				{
					if (myDisabledList[i] == name)
						return true;
				}
				return false;
			}
			internal bool IsNoFilterAll()
			{
				return myDisabledAll;
			}

			/// <summary>
			/// Returns false here, so deletion never happens unless a subclass overrides this to
			/// approve the focused DataRow.
			/// </summary>
			protected internal virtual bool CanDelete(DataRow row)
			{
				return false;
			}
            public void SetNoFilterTabPage(string name)
            {
                myTabPages.Add(name);
            }
            /// <summary>
            /// Linear scan of myTabPages, matching names case-sensitively, with the same logic as
            /// IsNoFilter.
            /// </summary>
            internal bool CheckTabPage(string name)
            {
                for (int i = 0; i < myTabPages.Count; i++)
                {
                    if (myTabPages[i] == name)
                        return true;
                }
                return false;
            }
			/// <summary>
			/// Enables the insert and delete behaviour in ProcessGridControl and the post-focus
			/// Insert in PreFilterMessage for a grid with this name.
			/// </summary>
			public void AddGridControl(string name)
			{
				myGridControls.Add(name);
			}
			internal bool CheckGridControl(string name)
			{
				for (int i = 0; i < myGridControls.Count; i++) 
				{
					if (myGridControls[i] == name)
						return true;
				}
				return false;
			}
		}
		// Danh sach khong su dung phim Enter
		public static readonly FilterOption NoFilter = new FilterOption(true);
		// Neu true thi khi nhan phim Enter trong luoi khi khong co dong du lieu se tu dong tao dong du lieu
		public static bool InsertFirstRow = true;

		/// <summary>
		/// Depth-first search for the focused control. It does not descend into a control that is
		/// itself focused, and the last match found wins. If nothing is focused, control keeps its
		/// incoming value.
		/// </summary>
		private void FindActiveControl(IEnumerable controls, ref Control control)
		{
			foreach (Control ctrl in controls) 
			{
				if (ctrl.Focused)
					control = ctrl;
				else
					FindActiveControl(ctrl.Controls, ref control);
			}
		}

		#region IMessageFilter Members

		/// <summary>
		/// Order matters: cheap message checks, then opt-outs, then controls that need Enter
		/// themselves, then grid-like handling, and last the tab-order walk.
		/// </summary>
		public bool PreFilterMessage(ref Message m)
		{
			if (m.Msg != WM_KEYDOWN)
				return false;
			if (m.WParam.ToInt32() != VK_ENTER)
				return false;
			
			// ActiveForm is null when the application is not in the foreground, and ActiveControl
			// is null on a form with nothing focused; in both cases Enter is passed through.
			Form frm = Form.ActiveForm;
			if (frm == null)
				return false;
			Control ctrl = frm.ActiveControl;
			if (ctrl == null)
				return false;
			// For a UserControl the form's ActiveControl is the UserControl itself, so the focused
			// child is searched for inside it.
			if (ctrl is UserControl) 
				FindActiveControl(ctrl.Controls, ref ctrl);
            FilterOption filter;
            string name;
            Control parentControl;
            if (frm.Tag is FilterOption)
            {
                filter = (FilterOption)frm.Tag;
                // Inner editor parts often have an empty Name, so the parent's name is used for
                // the opt-out lookup instead.
                name = ctrl.Name.ToString();
                if (name.Length == 0)
                {
                    parentControl = ctrl.Parent;
                    if (parentControl != null)
                        name = parentControl.Name.ToString();
                }
                if (filter.IsNoFilterAll() || filter.IsNoFilter(name))
                    return false;
            }
			// Buttons with a DialogResult keep Enter so that pressing it still closes the dialog.
			if (ctrl is SimpleButton && ((SimpleButton)ctrl).DialogResult != DialogResult.None)
				return false;
			// Multi-line editors need Enter to insert line breaks; the TextBoxMaskBox check
			// catches the inner box of a MemoEdit.
			if ((ctrl is TextBoxMaskBox && ctrl.Parent is MemoEdit) || ctrl is RichTextBox)
				return false;
			// The focused inner box's parent is normally the popup editor, so both ctrl and its
			// parent are checked. An open dropdown keeps Enter so it can accept the choice.
			Control popupCtrl = ctrl.Parent;
			if (ctrl is PopupBaseEdit)
				popupCtrl = ctrl;
			if (popupCtrl != null)
			{
				if (popupCtrl is PopupBaseEdit)
				{
					if (((PopupBaseEdit)popupCtrl).IsPopupOpen)
					{
						return false;
					}
				}
			}
			// Neu focus thuoc grid control th xu ly rieng
			Control gridControl = GetGridControl(ctrl);
			// The focused control may be an in-place editor inside a grid, so processing switches
			// to the enclosing grid-like control.
			if (gridControl != null)
			{
				ctrl = gridControl;
			}
			if (ctrl is GridControl)
			{
				// When the grid handler returns false, control falls through to move focus to the
				// next control on the form.
				if (ProcessGridControl((GridControl) ctrl))
					return true;
			}
			else if (ctrl is DevExpress.XtraVerticalGrid.VGridControl)
			{
				if (ProcessVGridControl((DevExpress.XtraVerticalGrid.VGridControl)ctrl))
					return true;
			}
				// Tree list
			else if (ctrl is DevExpress.XtraTreeList.TreeList)
			{
				if (ProcessTreeList((DevExpress.XtraTreeList.TreeList) ctrl))
					return true;
			}

			// c marks the starting point: reaching it again means the walk went all the way round
			// with nothing eligible, and focus stays put. A null result restarts from the first
			// control in tab order, so the walk wraps.
			Control c = ctrl; 
			Control pageCtrl;
			while (true) 
			{
				ctrl = frm.GetNextControl(ctrl, true);
				// Khong thi nhay ve dieu khien bat dau
				if (ctrl == c)
					break;
				// Neu khong co dieu khien
				if (ctrl == null)
					continue;
				// Neu dieu khien co TabStop
				if (!ctrl.TabStop)
					continue;
				// Neu la TabControl
                if (ctrl is TabControl)
                    continue;
                // Tab containers themselves are skipped; only controls inside them are targets.
                if (ctrl is XtraTabControl)
                    continue;
                // Neu dieu khien co hien thi va duoc phep su dung
                if (!ctrl.Enabled)
                    continue;
				// Neu dieu khien khong hien thi
				if (!ctrl.Visible)
				{
					// To TabPage
                    pageCtrl = GetTabPage(ctrl);
                    // An invisible control not on any tab page cannot be revealed, so it is
                    // skipped.
                    if (pageCtrl == null)
                        continue;
                    // TabPage khong su dung
                    if (frm.Tag is FilterOption && ((FilterOption)frm.Tag).CheckTabPage(pageCtrl.Name))
                        continue;
					// Neu la Tab thuong
                    if (pageCtrl.Parent is TabControl)
                    {
                        TabControl tabCtrl = (TabControl)pageCtrl.Parent;
                        // Neu da duoc chon
                        if (tabCtrl.SelectedTab == pageCtrl)
                            continue;
                        // Chon TabPage
                        tabCtrl.SelectedTab = (TabPage)pageCtrl;
                        break;
                    }
                    if (pageCtrl.Parent is XtraTabControl)
                    {
                        // Hidden or disabled XtraTabPages are never switched to.
                        if (!((XtraTabPage)pageCtrl).PageVisible)
                            continue;
                        if (!((XtraTabPage)pageCtrl).PageEnabled)
                            continue;
                        XtraTabControl xtraTabCtrl = (XtraTabControl)pageCtrl.Parent;
                        // Neu da duoc chon
                        if (xtraTabCtrl.SelectedTabPage == pageCtrl)
                            continue;
                        // Chon TabPage
                        xtraTabCtrl.SelectedTabPage = (XtraTabPage)pageCtrl;
                        break;
                    }
                    continue;
				}
				break;
			} 
            // After focus lands on a registered grid whose GridView has no rows, an Insert key
            // press is simulated so that a first row exists to type into.
            ctrl.Focus();
            if (ctrl is GridControl && frm.Tag is FilterOption)
                if (((FilterOption)frm.Tag).CheckGridControl(ctrl.Name))
                {
                    GridControl grid = (GridControl)ctrl;
                    if (grid.FocusedView is GridView && ((GridView)grid.FocusedView).RowCount == 0)
                    {
                        if (InsertFirstRow)
                            SendKeys.SendWait("{INSERT}");
                    }
                }

			// The containing TextEdit is searched up the parent chain, so selecting all its text
			// lets typing replace the old value.
			TextEdit te = GetTextEdit(ctrl);
			if (te != null)
			{
				te.SelectAll();
			}
			return true;
		}

		/// <summary>
		/// Returns true when Enter was handled inside the grid, and false to let PreFilterMessage
		/// move to the next form control. Steps in order: empty grid, deleting the last row, next
		/// column, entering the detail view, next row, returning to the parent view, appending a
		/// row. Example: focusable columns at VisibleIndex 0, 2 and 3 with focus on 2 give nextCol
		/// 3 and firstCol 0; with focus on 3, nextCol stays null and row movement follows.
		/// </summary>
		private bool ProcessGridControl(GridControl grid)
		{
			if (grid.FocusedView is GridView)
			{
				GridView view = (GridView) grid.FocusedView;
				if (!view.OptionsBehavior.Editable)
					return false;
				Form frm = Form.ActiveForm;
				if (view.RowCount == 0)
				{
                    // Neu tu dong tao dong du lieu dau tien trong luoi
                    if (InsertFirstRow && frm.Tag is FilterOption && ((FilterOption)frm.Tag).CheckGridControl(view.GridControl.Name))
                    {
                        int rowCount = view.RowCount;
                        // Relies on the grid reacting to Insert by adding a row; the RowCount
                        // comparison tells whether a row was actually added.
                        SendKeys.SendWait("{INSERT}");
                        if (view.RowCount != rowCount)
                        {
                            view.ShowEditor();
                            return true;
                        }
                    }
					return false;
				}
				GridColumn col = view.FocusedColumn;
				GridColumn firstCol = null;
				GridColumn nextCol = null;
				foreach (GridColumn c in view.VisibleColumns)
				{
					if (c.OptionsColumn.AllowFocus)
					{
						if (firstCol == null)
							firstCol = c;
						if (c.VisibleIndex < firstCol.VisibleIndex)
							firstCol = c;
						if (col != null)
						{
							if (nextCol != null)
							{
								if (c.VisibleIndex > col.VisibleIndex
									&& c.VisibleIndex <= nextCol.VisibleIndex)
									nextCol = c;
							}
							else if (c.VisibleIndex > col.VisibleIndex)
								nextCol = c;
						}
					}
				}
                // Enter on the first column of the last row (such as a fresh empty row) deletes it
                // if CanDelete agrees, then returns false so focus leaves the grid.
                if (view.IsLastRow && view.FocusedColumn == firstCol)
                {
                    // Xoa dong cuoi neu duoc phep
                    if (frm.Tag is FilterOption)
                    {
                        FilterOption filter = (FilterOption)frm.Tag;
                        if (filter.CheckGridControl(view.GridControl.Name))
                        {
                            // An editor that fails validation blocks the move, and false is
                            // returned instead of moving to another cell.
                            if (view.IsEditing && !view.ValidateEditor())
                                return false;
                            view.CloseEditor();
                            DataRow row = view.GetDataRow(view.FocusedRowHandle);
                            if (row != null && filter.CanDelete(row))
                            {
                                view.DeleteRow(view.FocusedRowHandle);
                                return false;
                            }
                        }
                    }
                }
				if (nextCol != null)
				{
                    if (view.IsEditing && !view.ValidateEditor())
                        return false;
					view.FocusedColumn = nextCol;
                    view.ShowEditor();
					return true;
				}
				// An expanded detail view under the focused row is entered at its first row and
				// first focusable column, after the parent row is reset to its first column.
				DevExpress.XtraGrid.Views.Base.BaseView detailView = view.GetVisibleDetailView(view.FocusedRowHandle);
				if (detailView is GridView)
				{
					// Quay ve first column cua grid cha
					if (firstCol != null)
					{
                        if (view.IsEditing && !view.ValidateEditor())
                            return false;
                        view.FocusedColumn = firstCol;
					}
					// Chuyen toi detail view
					GridView detailGrid = (GridView) detailView;
                    grid.FocusedView = detailGrid;
					// Tim first column
					GridColumn detailFirstCol = null;
					foreach (GridColumn c in detailGrid.VisibleColumns)
					{
						if (c.OptionsColumn.AllowFocus)
						{
							if (detailFirstCol == null)
								detailFirstCol = c;
							if (c.VisibleIndex < detailFirstCol.VisibleIndex)
								detailFirstCol = c;
						}
					}

                    if (detailGrid.IsEditing && !detailGrid.ValidateEditor())
                        return false;
                    if (detailFirstCol != null)
                    {
                        detailGrid.FocusedColumn = detailFirstCol;
                    }
                    detailGrid.MoveFirst();
                    detailGrid.ShowEditor();
					return true;
				}
				if (firstCol != null)
				{
					if (view.IsEditing && !view.ValidateEditor())
						return false;
					view.FocusedColumn = firstCol;
				}
				// With no column to the right, focus wraps to the first column of the next row.
				if (!view.IsLastRow)
				{
					view.MoveNext();
					view.ShowEditor();
					return true;
				}
				// neu ko phai grid ma la detail thi quay ve first column cua grid cha
				if (view.ParentView is GridView)
				{
					view.MoveFirst();
					// Tro ve grid cha
					GridView parentGrid = (GridView)view.ParentView;
					grid.FocusedView = parentGrid;

					// Tim first column
					GridColumn detailFirstCol = null;
					foreach (GridColumn c in parentGrid.VisibleColumns)
					{
						if (c.OptionsColumn.AllowFocus)
						{
							if (detailFirstCol == null)
								detailFirstCol = c;
							if (c.VisibleIndex < detailFirstCol.VisibleIndex)
								detailFirstCol = c;
						}
					}
					if (parentGrid.IsEditing && !parentGrid.ValidateEditor())
						return false;
					if (detailFirstCol != null)
					{
						parentGrid.FocusedColumn = detailFirstCol;
					}

					if (!parentGrid.IsLastRow)
					{
						parentGrid.MoveNext();
						parentGrid.ShowEditor();
						return true;
					}
					else
					{
						parentGrid.MoveFirst();
						return false;
					}
				}
                // At the last row of a top-level view, a registered grid gets a new row through a
                // simulated Insert.
                if (frm.Tag is FilterOption && ((FilterOption)frm.Tag).CheckGridControl(view.GridControl.Name))
                {
                    int rowCount = view.RowCount;
                    SendKeys.SendWait("{INSERT}");
                    if (view.RowCount != rowCount)
                    {
                        view.ShowEditor();
                        return true;
                    }
                }
                return false;
			}
			return false;
		}
		/// <summary>
		/// In a vertical grid, rows are fields and records are the other axis. Enter first steps
		/// across the cells of a MultiEditorRow, then down to the next focusable row. Past the last
		/// row it wraps to the first focusable row of the next record. On the last record it resets
		/// to record 0 and returns false.
		/// </summary>
		private  bool ProcessVGridControl(DevExpress.XtraVerticalGrid.VGridControl grid)
		{
			if (!grid.OptionsBehavior.Editable)
				return false;
			if (grid.RecordCount == 0)
				return false;
			DevExpress.XtraVerticalGrid.Rows.BaseRow row = grid.FocusedRow;
            // MultiEditor Row
            if (row is DevExpress.XtraVerticalGrid.Rows.MultiEditorRow)
            {
                DevExpress.XtraVerticalGrid.Rows.MultiEditorRow meRow = (DevExpress.XtraVerticalGrid.Rows.MultiEditorRow)row;
                // Example: cell index 0 in a MultiEditorRow with 3 properties moves to cell 1;
                // from cell 2, nextIndex 3 is out of range, so the row changes.
                int nextIndex = grid.FocusedRecordCellIndex + 1;
                if (nextIndex < meRow.PropertiesCollection.Count)
                {
                    grid.FocusedRecordCellIndex = nextIndex;
                    return true;
                }
            }
            DevExpress.XtraVerticalGrid.Rows.BaseRow begin = null;
			while ((row = grid.GetNext(row)) != null)
			{
				if (row.TabStop && row.Visible && row.OptionsRow.AllowFocus)
				{
					begin = row;
					break;
				}
			}
			if (begin != null)
			{
				// Resetting the cell index makes a newly focused multi-editor row start at its
				// first cell.
				grid.FocusedRecordCellIndex = 0;
				grid.FocusedRow = begin;
				return true;
			}
			row = grid.GetFirst();
			while (row != null)
			{
				if (row.TabStop && row.Visible && row.OptionsRow.AllowFocus)
				{
					break;
				}
				row = grid.GetNext(row);
			}
			if (row != null)
				grid.FocusedRow = row;
			int record = grid.FocusedRecord + 1;
			if (record < grid.RecordCount)
			{
				grid.FocusedRecord = record;
				return true;
			}
			if (grid.RecordCount > 0)
				grid.FocusedRecord = 0;
			return false;
		}

		/// <summary>
		/// Follows the same column-then-row order as ProcessGridControl; columns with VisibleIndex
		/// -1 are hidden and ignored. Before the column changes, a pending edit is posted while
		/// InvalidValueException is briefly subscribed. If the value is rejected, true is returned
		/// so Enter stays in the tree list.
		/// </summary>
		private bool ProcessTreeList(DevExpress.XtraTreeList.TreeList treeList)
		{
			if (!treeList.OptionsBehavior.Editable)
				return false;
			if (treeList.VisibleNodesCount == 0)
				return false;
			TreeListColumn col = treeList.FocusedColumn;
			TreeListColumn firstCol = null;
			TreeListColumn nextCol = null;
			foreach (TreeListColumn column in treeList.Columns)
			{
				if (column.OptionsColumn.AllowFocus && column.VisibleIndex != -1)
				{
					if (firstCol == null)
						firstCol = column;
					if (column.VisibleIndex < firstCol.VisibleIndex)
						firstCol = column;
					if (col != null)
					{
						if (nextCol != null)
						{
							if (column.VisibleIndex > col.VisibleIndex
								&& column.VisibleIndex <= nextCol.VisibleIndex)
								nextCol = column;
						}
						else if (column.VisibleIndex > col.VisibleIndex)
							nextCol = column;
					}
				}
			}
			if (nextCol != null)
			{
                if (treeList.ActiveEditor != null)
                {
                    myErrorInTreeList = false;
                    treeList.InvalidValueException += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(treeList_InvalidValueException);
                    treeList.PostEditor();
                    treeList.InvalidValueException -= new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(treeList_InvalidValueException);
                    if (myErrorInTreeList)
                        return true;
                }
				treeList.FocusedColumn = nextCol;
				return true;
			} 
			if (firstCol != null)
			{
                if (treeList.ActiveEditor != null)
                {
                    myErrorInTreeList = false;
                    treeList.InvalidValueException += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(treeList_InvalidValueException);
                    treeList.PostEditor();
                    treeList.InvalidValueException -= new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(treeList_InvalidValueException);
                    if (myErrorInTreeList)
                        return true;
                }
				treeList.FocusedColumn = firstCol;
			} 
			// MoveNext returns the focused node after the move; if it is unchanged, the last node
			// was reached, so focus wraps to the first node and leaves the control.
			if (treeList.FocusedNode != treeList.MoveNext())
				return true;
			treeList.MoveFirst();
			return false;
		}
        /// <summary>
        /// Only records that posting failed; it is attached around each PostEditor call so other
        /// failures do not set the flag.
        /// </summary>
        private void treeList_InvalidValueException(object sender, InvalidValueExceptionEventArgs e)
        {
            myErrorInTreeList = true;
        }
        /// <summary>
        /// Reset to false before each PostEditor and read right after it, so it reflects only that
        /// one post.
        /// </summary>
        bool myErrorInTreeList;

        /// <summary>
        /// Climbs parents to the nearest TabPage or XtraTabPage; returns null once it reaches the
        /// form or runs out of parents.
        /// </summary>
        private Control GetTabPage(Control ctrl)
        {
            while (!(ctrl is Form))
            {
                if (ctrl is TabPage || ctrl is XtraTabPage)
                    return ctrl;

                ctrl = ctrl.Parent;
                if (ctrl == null)
                    return null;
            }
            return null;
        }
		/// <summary>
		/// Climbs parents from a possibly nested editor to the enclosing GridControl, VGridControl
		/// or TreeList, or returns null if it reaches the form first.
		/// </summary>
		private Control GetGridControl(Control ctrl)
		{
			while (!(ctrl is Form))
			{
				if (ctrl is GridControl 
					|| ctrl is DevExpress.XtraVerticalGrid.VGridControl
					|| ctrl is DevExpress.XtraTreeList.TreeList)
					return ctrl;
				ctrl = ctrl.Parent;
				if (ctrl == null)
					return null;
			}
			return null;
		}
		/// <summary>
		/// Climbs parents so that a focused inner part of a TextEdit still resolves to the editor;
		/// returns null at the form.
		/// </summary>
		private TextEdit GetTextEdit(Control ctrl)
		{
			while (!(ctrl is Form))
			{
				if (ctrl is TextEdit)
					return ((TextEdit)ctrl);
				ctrl = ctrl.Parent;
				if (ctrl == null)
					return null;
			}
			return null;
		}

		#endregion
	}
}
