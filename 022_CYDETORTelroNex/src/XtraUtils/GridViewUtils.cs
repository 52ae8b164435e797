/*
 * Static helpers for DevExpress grid views. They collect the selected DataRows (falling back to
 * the focused row), delete those rows after the user confirms, and focus a row by its Seq value.
 * They also move the mouse cursor to a cell corner, draw centered placeholder text in an empty
 * grid, and apply a fixed even/odd row colour scheme. DeleteSelectedRows builds on
 * GetSelectedRows; the other helpers stand alone. Two helpers read non-public GridView members
 * through reflection, so they depend on those members existing in the DevExpress version in use.
 */
using System;
using System.Data;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Views.Grid.Drawing;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraPivotGrid;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.XtraUtils
{
    /// <summary>
    /// Utilities for working with DevExpress' GridControl.
    /// </summary>
	public class GridViewUtils
	{
		/// <summary>
		/// The constructor is internal because every member is static and no instances are needed
		/// outside the assembly.
		/// </summary>
		internal GridViewUtils()
		{
		}

        /// <summary>
        /// Returns an array of selected rows inside the specified grid view.
        /// </summary>
		public static DataRow[] GetSelectedRows(GridView gridView)
		{
            // An empty grid returns an empty array. The method never returns null, so callers can
            // check Length directly.
            if (gridView.RowCount > 0)
            {
                int[] rowIndices = gridView.GetSelectedRows();
                // When nothing is reported as selected, the focused row stands in for the
                // selection. If that handle has no DataRow, the method falls through to the empty
                // array.
                if ((rowIndices == null) || (rowIndices.Length == 0))
                {
                    DataRow row = gridView.GetDataRow(gridView.FocusedRowHandle);
                    if (row != null)
                    {
                        return new DataRow[] { row };
                    }
                }
                else
                {
                    // The array starts at the full selection size. Handles that map to no DataRow
                    // are skipped, and the array is then trimmed. For example, with 3 selected
                    // handles of which one has no row, count ends at 2 and the array is resized to
                    // 2.
                    DataRow[] result = new DataRow[rowIndices.Length];
                    int count = 0;
                    for (int i = 0; i < rowIndices.Length; i++)
                    {
                        DataRow dataRow = gridView.GetDataRow(rowIndices[i]);
                        if (dataRow != null)
                        {
                            result[count++] = dataRow;
                        }
                    }
                    Array.Resize(ref result, count);
                    return result;
                }
            }
			return new DataRow[0];
		}

		public static void DeleteSelectedRows(GridView gridView)
		{
			// An empty result means no confirmation prompt is shown and nothing is deleted.
			DataRow[] rows = GetSelectedRows(gridView);
            if (rows.Length == 0)
            {
                return;
            }
			if (CYDETOR.Application.AppMessage.ShowConfirmMessage(Localizer.GetString(GridViewUtilsStringId.Confirm_DeleteSelectedItems)))
			{
				foreach (DataRow row in rows)
				{
					// DataRow.Delete removes rows that were only added since the last
					// AcceptChanges. Other rows are marked Deleted and stay in the table until
					// changes are accepted or saved.
					row.Delete();
				}			
			}
		}   
    
        /// <summary>
        /// Scans row handles 0 to RowCount-1 and compares each row's Seq column as an integer. The
        /// first match becomes both the focused row and the only selected row. The column focus and
        /// the editor opening below run even when no row matches, and they apply to whichever row
        /// is focused.
        /// </summary>
        public static void SelectRowBySeq(GridView gridView, int seq)
        {
            for (int i = 0; i < gridView.RowCount; i++)
            {
                DataRow row = gridView.GetDataRow(i);
                if (row != null)
                {
                    if (CYDETOR.Data.Convert.ToInt32(row["Seq"]) == seq)
                    {
                        gridView.FocusedRowHandle = i;
                        gridView.ClearSelection();
                        gridView.SelectRow(i);
                        break;
                    }
                }
            }
            // The guard avoids indexing an empty VisibleColumns collection when every column is
            // hidden.
            if (gridView.VisibleColumns.Count > 0)
            {
                gridView.FocusedColumn = gridView.VisibleColumns[0];
            }
            gridView.ShowEditor();
        }

        private static GridViewInfo GetGridViewInfo(GridView view)
        {
            // Reads the view's private fViewInfo field through reflection. The result is null if
            // the field holds something other than a GridViewInfo. GetField's result is used
            // directly, so the field must exist on GridView.
            return typeof(GridView).GetField("fViewInfo", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view) as GridViewInfo;
        }

        public static void MoveMouseCursorToCellBottomRightCorner(GridView view, int rowHandle, GridColumn column)
        {
            GridViewInfo info = GetGridViewInfo(view);
            if (info != null)
            {
                // The cell is looked up for the view's currently focused row and the given column.
                GridCellInfo cell = info.GetGridCellInfo(view.FocusedRowHandle, column);
                if (cell != null)
                {
                    // The point sits 8 pixels in from the cell's right and bottom edges and is
                    // converted from grid to screen coordinates. For example, cell bounds at (100,
                    // 40) with size 80x20 give the point (172, 52).
                    Cursor.Position = view.GridControl.PointToScreen(new Point(cell.Bounds.Location.X + cell.Bounds.Width - 8, cell.Bounds.Location.Y + cell.Bounds.Height - 8));
                }
            }
        }

        public static void DefaultDrawEmptyForeground(CustomDrawEventArgs e, string text)
        {
            Font myFont;
            // Chinese UI cultures get SimSun and all others get Verdana. Both are 36 point bold.
            if (System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "zh")
            {
                myFont = new Font("SimSun", 36, FontStyle.Bold);
            }
            else
            {
                myFont = new System.Drawing.Font("Verdana", 36, System.Drawing.FontStyle.Bold);
            }
            System.Drawing.SizeF mySizeF = e.Graphics.MeasureString(text, myFont);
            // Centers the text horizontally and puts it 14 pixels below vertical center, measured
            // from the bounds' size rather than its origin. For example, a height of 200 and a
            // text height of 55 give y = 72.5 + 14 = 86.5. A height of 20 gives -17.5 + 14 = -3.5,
            // which is then raised to 14.
            float x = (e.Bounds.Width - mySizeF.Width) / 2;
            float y = (e.Bounds.Height - mySizeF.Height) / 2 + 14;
            // The clamp keeps the text at least 14 pixels from the top when the area is shorter
            // than the text. x is not clamped and goes negative when the text is wider than the
            // bounds.
            if (y < 14)
            {
                y = 14;
            }
            PointF myPointF = new PointF(x, y);
            e.Graphics.DrawString(text, myFont, Brushes.DarkGray, myPointF);
            // The font is created on every call, so it is disposed here once drawing is done.
            myFont.Dispose();
        }

        /// <summary>
        /// Overwrites the view's row, focus, selection, preview, separator and vertical line
        /// appearances with fixed colours. Each colour is paired with its Use flag; without that
        /// flag, the colour is ignored in favour of the default.
        /// </summary>
        public static void SetEvenOddRowAppearance(GridView gridView)
        {
            if (gridView == null)
                throw new ArgumentNullException("gridView");

            gridView.Appearance.EvenRow.BackColor = Color.White;
            gridView.Appearance.EvenRow.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            gridView.Appearance.EvenRow.Options.UseBackColor = true;
            gridView.Appearance.FocusedRow.BackColor = Color.FromArgb(195, 197, 205);
            gridView.Appearance.FocusedRow.BackColor2 = Color.White;
            gridView.Appearance.FocusedRow.ForeColor = Color.FromArgb(56, 115, 250);
            gridView.Appearance.FocusedRow.Options.UseBackColor = true;
            gridView.Appearance.FocusedRow.Options.UseForeColor = true;
            gridView.Appearance.OddRow.BackColor = Color.FromArgb(243, 244, 250);
            gridView.Appearance.OddRow.ForeColor = Color.Black;
            gridView.Appearance.OddRow.Options.UseBackColor = true;
            gridView.Appearance.OddRow.Options.UseForeColor = true;
            gridView.Appearance.Preview.BackColor = Color.FromArgb(255, 255, 247);
            gridView.Appearance.Preview.BackColor2 = Color.White;
            // A new Tahoma font object is created and assigned on every call.
            gridView.Appearance.Preview.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            gridView.Appearance.Preview.ForeColor = Color.DodgerBlue;
            gridView.Appearance.Preview.Options.UseBackColor = true;
            gridView.Appearance.Preview.Options.UseFont = true;
            gridView.Appearance.Preview.Options.UseForeColor = true;
            gridView.Appearance.Row.BackColor = Color.FromArgb(243, 244, 250);
            gridView.Appearance.Row.ForeColor = Color.Black;
            gridView.Appearance.Row.Options.UseBackColor = true;
            gridView.Appearance.Row.Options.UseForeColor = true;
            gridView.Appearance.RowSeparator.BackColor = Color.White;
            gridView.Appearance.RowSeparator.ForeColor = Color.Gray;
            gridView.Appearance.RowSeparator.Options.UseBackColor = true;
            gridView.Appearance.RowSeparator.Options.UseForeColor = true;
            gridView.Appearance.SelectedRow.BackColor = Color.FromArgb(195, 197, 205);
            gridView.Appearance.SelectedRow.ForeColor = Color.White;
            gridView.Appearance.SelectedRow.Options.UseBackColor = true;
            gridView.Appearance.SelectedRow.Options.UseForeColor = true;
            gridView.Appearance.VertLine.BackColor = Color.FromArgb(164, 164, 188);
            gridView.Appearance.VertLine.ForeColor = Color.White;
            gridView.Appearance.VertLine.Options.UseBackColor = true;
            gridView.Appearance.VertLine.Options.UseForeColor = true;
            gridView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            // The EvenRow and OddRow appearances take effect only when these two view options are
            // on.
            gridView.OptionsView.EnableAppearanceEvenRow = true;
            gridView.OptionsView.EnableAppearanceOddRow = true;
        }

        /// <summary>
        /// Identical to SetEvenOddRowAppearance except that OddRow and Row use a different
        /// background colour. This version also sets OddRow.BackColor2 to that same colour. Changes
        /// to the shared settings need to be made in both methods.
        /// </summary>
        public static void SetEvenOddRowAppearanceForDetailView(GridView gridView)
        {
            if (gridView == null)
                throw new ArgumentNullException("gridView");

            gridView.Appearance.EvenRow.BackColor = Color.White;
            gridView.Appearance.EvenRow.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            gridView.Appearance.EvenRow.Options.UseBackColor = true;
            gridView.Appearance.FocusedRow.BackColor = Color.FromArgb(195, 197, 205);
            gridView.Appearance.FocusedRow.BackColor2 = Color.White;
            gridView.Appearance.FocusedRow.ForeColor = Color.FromArgb(56, 115, 250);
            gridView.Appearance.FocusedRow.Options.UseBackColor = true;
            gridView.Appearance.FocusedRow.Options.UseForeColor = true;
            gridView.Appearance.OddRow.BackColor = Color.FromArgb(242, 244, 236);
            gridView.Appearance.OddRow.BackColor2 = Color.FromArgb(242, 244, 236);
            gridView.Appearance.OddRow.ForeColor = Color.Black;
            gridView.Appearance.OddRow.Options.UseBackColor = true;
            gridView.Appearance.OddRow.Options.UseForeColor = true;
            gridView.Appearance.Preview.BackColor = Color.FromArgb(255, 255, 247);
            gridView.Appearance.Preview.BackColor2 = Color.White;
            gridView.Appearance.Preview.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            gridView.Appearance.Preview.ForeColor = Color.DodgerBlue;
            gridView.Appearance.Preview.Options.UseBackColor = true;
            gridView.Appearance.Preview.Options.UseFont = true;
            gridView.Appearance.Preview.Options.UseForeColor = true;
            gridView.Appearance.Row.BackColor = Color.FromArgb(242, 244, 236);
            gridView.Appearance.Row.ForeColor = Color.Black;
            gridView.Appearance.Row.Options.UseBackColor = true;
            gridView.Appearance.Row.Options.UseForeColor = true;
            gridView.Appearance.RowSeparator.BackColor = Color.White;
            gridView.Appearance.RowSeparator.ForeColor = Color.Gray;
            gridView.Appearance.RowSeparator.Options.UseBackColor = true;
            gridView.Appearance.RowSeparator.Options.UseForeColor = true;
            gridView.Appearance.SelectedRow.BackColor = Color.FromArgb(195, 197, 205);
            gridView.Appearance.SelectedRow.ForeColor = Color.White;
            gridView.Appearance.SelectedRow.Options.UseBackColor = true;
            gridView.Appearance.SelectedRow.Options.UseForeColor = true;
            gridView.Appearance.VertLine.BackColor = Color.FromArgb(164, 164, 188);
            gridView.Appearance.VertLine.ForeColor = Color.White;
            gridView.Appearance.VertLine.Options.UseBackColor = true;
            gridView.Appearance.VertLine.Options.UseForeColor = true;
            gridView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            gridView.OptionsView.EnableAppearanceEvenRow = true;
            gridView.OptionsView.EnableAppearanceOddRow = true;
        }

	}
}
