/*
 * Edits the column list of a BaseReportOption as rows of a DataTable shown in a grid, then writes
 * the rows back as new CustomColumn objects when OK is clicked. On load the budget combo is filled
 * from DataHelper and each column becomes one row: Type holds "Expression" or the PeriodType name,
 * Param1 and Param2 hold whatever that type needs, and the project or department list is packed
 * into newline-joined text. Grid event handlers pick an editor per row and reset the parameters
 * when Type changes. Buttons and shortcut keys add, delete and reorder rows by swapping their
 * values.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using CYDETOR.TelroNex.ConsolidateFR.Util;
using CYDETOR.TelroNex.GL.FinancialReport.Util;
using CYDETOR.Data;
using CYDETOR.TelroNex.GL.FinancialReport;

namespace CYDETOR.TelroNex.ConsolidateFR
{
    public partial class FormEditColumns : XtraForm
    {
        /// <summary>
        /// The option is edited in place: okButton_Click replaces its Columns content, so the
        /// caller sees the change even if the dialog result is ignored.
        /// </summary>
        BaseReportOption myOption;
        /// <summary>
        /// Both settings go to DataHelper.Create for the budget names; only the first is passed to
        /// FormSelectProjDept.
        /// </summary>
        DBSetting myDBSetting, myDBSetting2;

        public FormEditColumns(BaseReportOption option, DBSetting dbSetting, DBSetting dbSetting2)
        {
            myOption = option;
            myDBSetting = dbSetting;
            myDBSetting2 = dbSetting2;

            InitializeComponent();

            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
        }

        /// <summary>
        /// Joins the entries with "\n", writing null or DBNull as "(null)", so ["A", null, "B"]
        /// gives "A\n(null)\nB" and an empty list gives "". Any other entry is cast to string, so
        /// non-string entries throw InvalidCastException. The parsing loops further down reverse
        /// this format.
        /// </summary>
        string GetString(ArrayList ary)
        {
            string str = "";
            for (int i = 0; i < ary.Count; i++)
            {
                if (ary[i] == DBNull.Value || ary[i] == null)
                {
                    str += "(null)";
                }
                else
                {
                    str += (string)ary[i];
                }

                if (i != ary.Count - 1)
                {
                    str += "\n";
                }
            }
            return str;
        }

        private void FormEditColumns_Load(object sender, EventArgs e)
        {
            try
            {
                string []budgetNames = DataHelper.Create(myDBSetting, myDBSetting2).GetBudgetNames();
                // A blank first item lets a column have no budget; okButton_Click turns that blank
                // back into an unset Budget.
                repositoryItemComboBox1.Items.Add("");
                foreach (string budgetName in budgetNames )
                {
                    repositoryItemComboBox1.Items.Add(budgetName);
                }

            }
            catch (DataAccessException x)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, x.Message);
                this.Close();
            }

            // Param1 and Param2 are typed object because, depending on Type, they hold expression
            // text, dates or an int period value. Project has no grid column; it is read and
            // written only through the data row.
            DataTable myTable = new DataTable();
            myTable.Columns.Add("Header", typeof(string));
            myTable.Columns.Add("Type", typeof(string));
            myTable.Columns.Add("Param1", typeof(object));
            myTable.Columns.Add("Param2", typeof(object));
            myTable.Columns.Add("Percent", typeof(bool));
            myTable.Columns.Add("Project", typeof(bool));
            myTable.Columns.Add("ProjOrDeptList", typeof(string));
            myTable.Columns.Add("Budget", typeof(string));

            foreach (CustomColumn col in myOption.Columns)
            {
                if (col.ExpressionColumn)
                {
                    // Expression rows keep the expression text in Param1 and leave Param2 null.
                    myTable.Rows.Add(col.Header, "Expression", col.Expression, null, col.Percent, col.Project, GetString(col.ProjOrDeptList), col.Budget == null ? "" : col.Budget);
                }
                else if (col.PeriodType == CYDETOR.TelroNex.GL.FinancialReport.Model.PeriodType.FixedDate)
                {
                    // FixedDate rows are the only ones that use both parameters, holding FromDate
                    // and ToDate.
                    myTable.Rows.Add(col.Header, col.PeriodType.ToString(), col.FromDate, col.ToDate, col.Percent, col.Project, GetString(col.ProjOrDeptList), col.Budget == null ? "" : col.Budget);
                }
                else
                {
                    // Every other period type stores its PeriodValue in Param1, the cell that gets
                    // the spin editor.
                    myTable.Rows.Add(col.Header, col.PeriodType.ToString(), col.PeriodValue, null, col.Percent, col.Project, GetString(col.ProjOrDeptList), col.Budget == null ? "" : col.Budget);
                }
            }

            // Marking the loaded rows Unchanged means a later delete only flags them as Deleted
            // and leaves them in Rows, which is why okButton_Click skips rows in that state.
            myTable.AcceptChanges();
            gridControl1.DataSource = myTable;
        }

        /// <summary>
        /// KeyPreview is set on the form, so these shortcuts work while the grid has focus: Insert
        /// alone adds, Ctrl+Delete removes, and Alt+Shift+Up or Down moves the focused row.
        /// </summary>
        private void FormEditColumns_KeyDown(object sender, KeyEventArgs e)
        {
            if (!e.Control && !e.Alt && !e.Shift && e.KeyCode == Keys.Insert)
            {
                addButton.PerformClick();
            }
            else if (e.Control && e.KeyCode == Keys.Delete)
            {
                removeButton.PerformClick();
            }
            else if (e.Alt && e.Shift && e.KeyCode == Keys.Up)
            {
                upButton.PerformClick();
            }
            else if (e.Alt && e.Shift && e.KeyCode == Keys.Down)
            {
                downButton.PerformClick();
            }
        }

        /// <summary>
        /// New rows start as MTD with Param1 = 0, which matches the spin-editor branch of
        /// gridView1_CustomRowCellEdit and what okButton_Click parses as an int.
        /// </summary>
        private void gridView1_InitNewRow(object sender, DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs e)
        {
            gridView1.SetRowCellValue(e.RowHandle, "Header", "");
            gridView1.SetRowCellValue(e.RowHandle, "Type", "MTD");
            gridView1.SetRowCellValue(e.RowHandle, "Param1", 0);
            gridView1.SetRowCellValue(e.RowHandle, "Param2", null);
            gridView1.SetRowCellValue(e.RowHandle, "Percent", false);
            gridView1.SetRowCellValue(e.RowHandle, "ProjOrDeptList", "");
			gridView1.SetRowCellValue(e.RowHandle, "Budget", "");
			// Project is set on the DataRow directly because no grid column is bound to that
			// field.
			gridView1.GetDataRow(e.RowHandle)["Project"] = true;
		}

        /// <summary>
        /// Runs as the user picks a new Type (e.Value is the new choice) and reshapes Param1 and
        /// Param2 for it, working on the focused row. For example, changing a FixedDate row to MTD
        /// turns its date in Param1 into 0 and clears Param2. A switch to Expression keeps existing
        /// text, and FixedDate always resets both dates to today.
        /// </summary>
        private void gridView1_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            if (e.Column == gridColumnType)
            {
                string value = e.Value.ToString();
                if (value == "Expression")
                {
                    if (gridView1.GetRowCellValue(gridView1.FocusedRowHandle, "Param1") is DateTime ||
                        gridView1.GetRowCellValue(gridView1.FocusedRowHandle, "Param1") is int)
                    {
                        gridView1.SetRowCellValue(gridView1.FocusedRowHandle, "Param1", "");
                    }

                    gridView1.SetRowCellValue(gridView1.FocusedRowHandle, "Param2", null);
                }
                else if (value == "FixedDate")
                {
                    gridView1.SetRowCellValue(gridView1.FocusedRowHandle, "Param1", DateTime.Today);
                    gridView1.SetRowCellValue(gridView1.FocusedRowHandle, "Param2", DateTime.Today);
                }
                else
                {
                    if (gridView1.GetRowCellValue(gridView1.FocusedRowHandle, "Param1") is DateTime ||
                        gridView1.GetRowCellValue(gridView1.FocusedRowHandle, "Param1") is string)
                    {
                        gridView1.SetRowCellValue(gridView1.FocusedRowHandle, "Param1", 0);
                    }

                    gridView1.SetRowCellValue(gridView1.FocusedRowHandle, "Param2", null);
                }
            }
        }

        /// <summary>
        /// Any DateTime cell in any column is shown with day and month without leading zeros,
        /// followed by the four-digit year.
        /// </summary>
        private void gridView1_CustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
        {
            if (e.Value is DateTime)
            {
                e.DisplayText = ((DateTime)e.Value).ToString("d/M/yyyy");
            }
        }

        /// <summary>
        /// Runs for each cell, so the editor follows the row's current Type. FixedDate gets the
        /// date editor in both parameter cells. Other types make Param2 read-only, with a free text
        /// editor in Param1 for Expression and a spin editor for period values.
        /// </summary>
        private void gridView1_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            if (e.Column == gridColumnParam1 || e.Column == gridColumnParam2)
            {
                string type = gridView1.GetRowCellValue(e.RowHandle, "Type").ToString();
                if (type == "FixedDate")
                {
                    e.RepositoryItem = repositoryItemDateEdit;
                }
                else if (type == "Expression")
                {
                    if (e.Column == gridColumnParam2)
                    {
                        e.RepositoryItem = repositoryItemReadonlyTextEdit;
                    }
                    else
                    {
                        e.RepositoryItem = repositoryItemTextEdit;
                    }
                }
                else
                {
                    if (e.Column == gridColumnParam2)
                    {
                        e.RepositoryItem = repositoryItemReadonlyTextEdit;
                    }
                    else
                    {
                        e.RepositoryItem = repositoryItemSpinEdit;
                    }
                }
            }
        }

        private void addButton_Click(object sender, EventArgs e)
        {
            // AddNewRow raises InitNewRow, which fills the defaults; focus then goes to the Header
            // cell so the new column can be named first.
            gridView1.AddNewRow();
            gridView1.FocusedColumn = gridColumnHeader;
			gridControl1.Focus();
		}

        private void removeButton_Click(object sender, EventArgs e)
        {
            // Skips the delete on an empty grid, where there is no focused data row.
            if (gridView1.RowCount > 0)
            {
                gridView1.DeleteRow(gridView1.FocusedRowHandle);
            }
			gridControl1.Focus();
		}

        private void upButton_Click(object sender, EventArgs e)
        {
            if (gridView1.RowCount > 0)
            {
                // The visible index is used directly as a DataView index. This holds because
                // sorting, grouping and filtering are switched off for users, so both orders
                // match.
                int i = gridView1.GetVisibleIndex(gridView1.FocusedRowHandle);
                if (i > 0)
                {
                    DataView dataView = (DataView)gridView1.DataSource;
                    DataRowView focusedRow = dataView[i];
                    DataRowView previousRow = dataView[i - 1];
                    // Values are swapped rather than rows moved, so the focus is then moved as
                    // well to stay on the data the user selected.
                    Swap(focusedRow, previousRow);
                    gridView1.MovePrev();
                }
            }
			gridControl1.Focus();
		}

        private void downButton_Click(object sender, EventArgs e)
        {
            if (gridView1.RowCount > 0)
            {
                int i = gridView1.GetVisibleIndex(gridView1.FocusedRowHandle);
                // The last row has visible index RowCount - 1 and cannot move further down.
                if (i < gridView1.RowCount - 1)
                {
                    DataView dataView = (DataView)gridView1.DataSource;
                    DataRowView focusedRow = dataView[i];
                    DataRowView nextRow = dataView[i + 1];
                    Swap(focusedRow, nextRow);
                    gridView1.MoveNext();
                }
            }
			gridControl1.Focus();
		}

        /// <summary>
        /// Exchanges every column value between two rows inside one edit on each, so both rows keep
        /// their positions in the table. As a result, table order always equals the order shown,
        /// which okButton_Click relies on. Both rows here come from the same table, so the Contains
        /// check always passes.
        /// </summary>
        void Swap(DataRowView row1, DataRowView row2)
        {
            row1.BeginEdit();
            row2.BeginEdit();
            foreach (DataColumn column in row1.DataView.Table.Columns)
            {
                if (row2.DataView.Table.Columns.Contains(column.ColumnName))
                {
                    object temp = row1[column.ColumnName];
                    row1[column.ColumnName] = row2[column.ColumnName];
                    row2[column.ColumnName] = temp;
                }
            }
            row1.EndEdit();
            row2.EndEdit();
        }

        /// <summary>
        /// Preloads the selection dialog with the row's Project flag and its newline-joined list,
        /// turning "(null)" back into DBNull.Value and skipping blank entries. The row is only
        /// changed if the dialog returns OK.
        /// </summary>
        private void repositoryItemButtonEdit1_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            using (FormSelectProjDept frm = new FormSelectProjDept(myDBSetting))
            {
                DataRow row = gridView1.GetDataRow(gridView1.FocusedRowHandle);
                frm.Project = (bool)row["Project"];
                string[] strAry = row["ProjOrDeptList"].ToString().Split(new char[] { '\n' });
                foreach (string s in strAry)
                {
                    string str = s.Trim();
                    if (str.Length > 0)
                    {
                        if (str == "(null)")
                        {
                            frm.ProjOrDeptList.Add(DBNull.Value);
                        }
                        else
                        {
                            frm.ProjOrDeptList.Add(str);
                        }
                    }
                }
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    row["Project"] = frm.Project;
                    row["ProjOrDeptList"] = GetString(frm.ProjOrDeptList);
                }
            }
        }

        /// <summary>
        /// Rebuilds the option's column list from the grid rows, in table order, which follows the
        /// Up and Down moves. The list is cleared after every row has been read, so it ends up
        /// holding exactly the remaining rows.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            ArrayList newColumns = new ArrayList();
            foreach (DataRow row in ((DataTable)gridControl1.DataSource).Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    CustomColumn cuscol = new CustomColumn();
                    cuscol.Header = row["Header"].ToString();
                    if (row["Type"].ToString() == "Expression")
                    {
                        cuscol.ExpressionColumn = true;
                    }
                    else
                    {
                        // Any Type other than "Expression" must be a PeriodType member name, as
                        // written by ToString at load and by InitNewRow; otherwise Enum.Parse
                        // throws.
                        cuscol.PeriodType = (CYDETOR.TelroNex.GL.FinancialReport.Model.PeriodType)Enum.Parse(typeof(CYDETOR.TelroNex.GL.FinancialReport.Model.PeriodType), row["Type"].ToString());
                    }
                    if (cuscol.ExpressionColumn)
                    {
                        cuscol.Expression = row["Param1"].ToString();
                    }
                    else if (cuscol.PeriodType == CYDETOR.TelroNex.GL.FinancialReport.Model.PeriodType.FixedDate)
                    {
                        // Both casts depend on gridView1_CellValueChanging having put dates in
                        // both parameters when the row became FixedDate.
                        cuscol.FromDate = (DateTime)row["Param1"];
                        cuscol.ToDate = (DateTime)row["Param2"];
                    }
                    else
                    {
                        // Param1 goes through its text form because the cell may hold an int or a
                        // decimal from the editor; the spin editor is set to whole numbers, so the
                        // text parses as an int.
                        cuscol.PeriodValue = int.Parse(row["Param1"].ToString());
                    }
                    cuscol.Percent = (bool)row["Percent"];
                    cuscol.Project = (bool)row["Project"];
                    string[] strAry = row["ProjOrDeptList"].ToString().Split(new char[] { '\n' });
                    foreach (string s in strAry)
                    {
                        string str = s.Trim();
                        if (str.Length > 0)
                        {
                            if (str == "(null)")
                            {
                                // Here "(null)" becomes a plain null, while the selection dialog
                                // path adds DBNull.Value; GetString writes both as "(null)".
                                cuscol.ProjOrDeptList.Add(null);
                            }
                            else
                            {
                                cuscol.ProjOrDeptList.Add(str);
                            }
                        }
                    }
					// The blank budget entry leaves Budget at whatever a new CustomColumn holds by
					// default.
					if (row["Budget"].ToString().Length > 0)
					{
						cuscol.Budget = row["Budget"].ToString();
					}
                    newColumns.Add(cuscol);
                }
            }
            myOption.Columns.Clear();
            myOption.Columns.AddRange(newColumns);
        }
    }
}
