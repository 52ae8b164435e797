/*
 * Adds editing, row-reordering and mouse hit-testing helpers for DevExpress grid views. MoveUp and
 * MoveDown first commit any pending edit. They then gather the selected rows, or the focused row,
 * together with the neighbouring row, and ExchangeMultiSelectedRow rotates their Seq values. Once
 * RefreshData re-sorts the view, the block has shifted one position, and selection and focus are
 * set again on the new handles. The hit-info helpers turn the screen mouse position into grid
 * coordinates, and the right-click hook uses them to select the row under the cursor.
 */
using System;
using System.Drawing;
using DevExpress.XtraGrid.Views.Grid;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid;
using System.Data;

namespace CYDETOR.XtraUtils
{
	/// <summary>
	/// Static helpers for DevExpress grid views; moves rotate the "Seq" column values, so the bound
	/// DataTable must have a "Seq" column and be sorted by it. GetGridHitInfo also reads as an
	/// extension of GridView.
	/// </summary>
	public static class GridViewUtils
	{
		/// <summary>
		/// Commits the active editor and the current row, and any exception thrown while committing
		/// is discarded.
		/// </summary>
		public static void UpdateData(this GridView view)
		{
			try
			{
				view.CloseEditor();
				view.UpdateCurrentRow();
			}
			catch
			{ }
		}

		/// <summary>
		/// Returns false, leaving the editor open, when the editor value fails validation or when
		/// committing throws. The move methods stop on false.
		/// </summary>
		public static bool EndGridViewEdit(GridView view)
		{
			try
			{
				if (view.IsEditing)
				{
					if (!view.ValidateEditor())
						return false;
					view.CloseEditor();
				}
				view.UpdateCurrentRow();
				return true;
			}
			catch
			{
				return false;
			}
		}

		public static void MoveUp(GridView gridView)
		{
			if (!EndGridViewEdit(gridView))
			{
				return;
			}
			if (gridView.RowCount == 0)
			{
				return;
			}
			int[] rowList = gridView.GetSelectedRows();
			if (rowList == null || rowList.Length == 0)
			{
				rowList = new int[1];
				rowList[0] = gridView.FocusedRowHandle;
			}
			// Sorting and then reversing puts the handles in descending order, so
			// rowList[maxIndex] is the topmost selected row. A top row of 0 has nothing above it.
			Array.Sort<int>(rowList);
			Array.Reverse(rowList);
			int maxIndex = rowList.Length - 1;
			if (rowList[maxIndex] == 0)
				return;
			int aFocusedRowHandle = gridView.FocusedRowHandle;
			int newAnchor = rowList[maxIndex] - 1;
			int newRange = newAnchor + maxIndex;
			// Slot 0 holds the row just above the block, followed by the selected rows from top to
			// bottom. Take selected rows 3 and 4, and Seq values 10, 20 and 30 on rows 2, 3 and 4.
			// After the rotation row 3 has 10, row 4 has 20 and row 2 has 30, so the view order
			// becomes 3, 4, 2 and the range 2..3 is selected.
			DataRow[] MultiSelectRows = new DataRow[rowList.Length + 1];
			MultiSelectRows[0] = gridView.GetDataRow(rowList[maxIndex] - 1);
			int indexChangeFocused = rowList.Length - 1;
			for (int i = 1; i <= rowList.Length; i++)
			{
				if (rowList[indexChangeFocused] == aFocusedRowHandle)
					aFocusedRowHandle = rowList[maxIndex] + maxIndex - indexChangeFocused - 1;
				MultiSelectRows[i] = gridView.GetDataRow(rowList[indexChangeFocused]);
				indexChangeFocused -= 1;
			}
			ExchangeMultiSelectedRow(MultiSelectRows);
			gridView.RefreshData();
			gridView.ClearSelection();
			gridView.SelectRange(newAnchor, newRange);
			if (aFocusedRowHandle != gridView.FocusedRowHandle)
				gridView.FocusedRowHandle = aFocusedRowHandle;
		}

		public static void MoveDown(GridView gridView)
		{
			if (!EndGridViewEdit(gridView))
			{
				return;
			}
			if (gridView.RowCount == 0)
			{
				return;
			}
			int[] rowList = gridView.GetSelectedRows();
			if (rowList == null || rowList.Length == 0)
			{
				rowList = new int[1];
				rowList[0] = gridView.FocusedRowHandle;
			}
			Array.Sort<int>(rowList);
			Array.Reverse(rowList);
			// rowList[0] is the bottom selected row. If it is already the last row, there is
			// nothing below to swap with.
			if (rowList[0] == gridView.RowCount - 1)
				return;
			int aFocusedRowHandle = gridView.FocusedRowHandle;
			int newAnchor;
			// For a contiguous block, the second-smallest handle equals the new position of the
			// top selected row.
			if (rowList.Length > 1)
				newAnchor = rowList[rowList.Length - 2];
			else
				newAnchor = rowList[0] + 1;
			int newRange = newAnchor + rowList.Length - 1;
			DataRow[] MultiSelectRows = new DataRow[rowList.Length + 1];
			// Slot 0 holds the row just below the block, followed by the selected rows from bottom
			// to top. The rotation therefore gives the lower row the top row's Seq and moves each
			// selected row's Seq down by one.
			MultiSelectRows[0] = gridView.GetDataRow(rowList[0] + 1);
			for (int i = 0; i <= rowList.Length - 1; i++)
			{
				if (rowList[i] == aFocusedRowHandle)
				{
					if (i == 0)
						aFocusedRowHandle = rowList[0] + 1;
					else
						aFocusedRowHandle = rowList[i - 1];
				}
				MultiSelectRows[i + 1] = gridView.GetDataRow(rowList[i]);
			}
			ExchangeMultiSelectedRow(MultiSelectRows);
			gridView.RefreshData();
			gridView.ClearSelection();
			gridView.SelectRange(newAnchor, newRange);
			if (aFocusedRowHandle != gridView.FocusedRowHandle)
				gridView.FocusedRowHandle = aFocusedRowHandle;
		}

		/// <summary>
		/// Each row from the last down to index 1 takes the Seq of the row before it. Row 0 takes
		/// the last row's Seq, which is saved first because the loop overwrites it on its first
		/// pass.
		/// </summary>
		private static void ExchangeMultiSelectedRow(DataRow[] MultiSelectRows)
		{
			int maxIndex = MultiSelectRows.Length - 1;
			object tmpSeq = MultiSelectRows[maxIndex]["Seq"];
			for (int i = maxIndex; i > 0; i--)
			{
				MultiSelectRows[i].BeginEdit();
				MultiSelectRows[i]["Seq"] = MultiSelectRows[i - 1]["Seq"];
				MultiSelectRows[i].EndEdit();
			}
			MultiSelectRows[0].BeginEdit();
			MultiSelectRows[0]["Seq"] = tmpSeq;
			MultiSelectRows[0].EndEdit();
		}

		public static GridHitInfo GetGridHitInfo(this GridView gridView)
		{
			Point clientPos = Control.MousePosition;
			clientPos = gridView.GridControl.PointToClient(clientPos);
			return gridView.CalcHitInfo(clientPos);
		}

		/// <summary>
		/// Returns through view the view under the cursor, which may be a detail view. When no
		/// GridView is there, view is set to null and null is returned.
		/// </summary>
		public static GridHitInfo GetGridHitInfo(GridControl gridCtrl, ref GridView view)
		{
			Point clientPos = Control.MousePosition;
			clientPos = gridCtrl.PointToClient(clientPos);
			view = gridCtrl.GetViewAt(clientPos) as GridView;
			if (view != null)
				return view.CalcHitInfo(clientPos);
			else
				return null;
		}

		// Cannot use RightMouseDown because it will cause problems in grid's right-mouse pop-up menu.
		// You will not see the focused rule indicator, anchor rectangle and the focused rectangle...
		// It is suggested to use MouseDown event and check for e.Button == Right instead.

		// Based on
		// http://www.devexpress.com/Support/Center/e/E928.aspx
		public static void EnableRightMouseDownAsRowSelect(this GridView gridView)
		{
			gridView.MouseDown += new MouseEventHandler(GridView_MouseDown);
		}

		/// <summary>
		/// A right-click inside a row focuses that row and makes it the only selected row. Clicks
		/// elsewhere leave the selection unchanged.
		/// </summary>
		private static void GridView_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				GridView view = (GridView)sender;
				GridHitInfo hitInfo = GetGridHitInfo(view);
				if (hitInfo.InRow)
				{
					view.FocusedRowHandle = hitInfo.RowHandle;
					view.ClearSelection();
					view.SelectRow(hitInfo.RowHandle);
				}
			}
		}
	}
}
