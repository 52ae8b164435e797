/*
 * Edits a report option's custom columns as rows of a grid. BuildColumnTable copies option.Columns
 * into a separate table, so the option stays untouched until OK. Add, Remove, Up and Down change
 * only that table. OK commits the open cell and calls ApplyColumnTable, which converts every row
 * that is not deleted into a new CustomColumn and replaces the option's list only once all rows
 * have converted.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.GL.FinancialReport.Model;
using CYDETOR.TelroNex.GL.FinancialReport.Util;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace CYDETOR.TelroNex.GL.FinancialReport
{
    /// <summary>
    /// Edits the custom columns of a financial report option (header, period type and value or
    /// dates, expression, percent, budget, project/department list), one grid row a column, in
    /// report order. Written from the report windows' calls on the pattern of the consolidated
    /// report's column editor (016), for one account book. Only OK writes the rows back to the
    /// option.
    /// </summary>
    public class FormEditColumns : XtraForm
    {
        /// <summary>
        /// The Type text that marks an expression column; any other Type must be a PeriodType name.
        /// </summary>
        public const string ExpressionType = "Expression";

        private readonly BaseReportOption myOption;
        private readonly DBSetting myDBSetting;
        /// <summary>
        /// Built once in the constructor from the option; Cancel discards it.
        /// </summary>
        private readonly DataTable myTable;
        private GridControl gridControl1;
        private GridView gridView1;

        public FormEditColumns(BaseReportOption option, DBSetting dbSetting)
        {
            myOption = option;
            myDBSetting = dbSetting;
            myTable = BuildColumnTable(option);
            InitializeComponent();
            gridControl1.DataSource = myTable;
        }

        /// <summary>The rows the grid edits.</summary>
        public DataTable ColumnTable
        {
            get { return myTable; }
        }

        /// <summary>
        /// One row a custom column: Header, Header2, Type ("Expression" or a PeriodType name),
        /// Param1 (the expression, the period value or the from-date), Param2 (the to-date of a
        /// FixedDate column), Percent, Project, ProjOrDeptList ("\n" between entries, "(null)" for
        /// the no-project/department entry) and Budget ("" for none).
        /// </summary>
        public static DataTable BuildColumnTable(BaseReportOption option)
        {
            DataTable table = new DataTable("Columns");
            table.Columns.Add("Header", typeof(string));
            table.Columns.Add("Header2", typeof(string));
            table.Columns.Add("Type", typeof(string));
            // Param1 and Param2 are object-typed because they hold an expression string, a period
            // number or a date, depending on Type.
            table.Columns.Add("Param1", typeof(object));
            table.Columns.Add("Param2", typeof(object));
            table.Columns.Add("Percent", typeof(bool));
            table.Columns.Add("Project", typeof(bool));
            table.Columns.Add("ProjOrDeptList", typeof(string));
            table.Columns.Add("Budget", typeof(string));
            foreach (CustomColumn col in option.Columns)
            {
                // Param2 stays DBNull for every type except FixedDate.
                object param1, param2 = DBNull.Value;
                string type;
                // ExpressionColumn is checked first, so an expression column's PeriodType is not
                // shown.
                if (col.ExpressionColumn)
                {
                    type = ExpressionType;
                    param1 = col.Expression;
                }
                else if (col.PeriodType == PeriodType.FixedDate)
                {
                    type = col.PeriodType.ToString();
                    param1 = col.FromDate;
                    param2 = col.ToDate;
                }
                else
                {
                    type = col.PeriodType.ToString();
                    param1 = col.PeriodValue;
                }
                // A null Budget is stored as "" so the grid shows an empty cell.
                table.Rows.Add(col.Header, col.Header2, type, param1, param2, col.Percent, col.Project, JoinList(col.ProjOrDeptList), col.Budget ?? "");
            }
            table.AcceptChanges();
            return table;
        }

        /// <summary>
        /// Replaces the option's columns with the table's rows (deleted rows left out), in table
        /// order. A Type that is neither "Expression" nor a PeriodType name throws.
        /// </summary>
        public static void ApplyColumnTable(BaseReportOption option, DataTable table)
        {
            ArrayList columns = new ArrayList();
            foreach (DataRow row in table.Rows)
            {
                // Reading a deleted row's values throws, so deleted rows are skipped.
                if (row.RowState == DataRowState.Deleted)
                    continue;
                CustomColumn col = new CustomColumn();
                col.Header = row["Header"].ToString();
                col.Header2 = row["Header2"].ToString();
                string type = row["Type"].ToString();
                if (type == ExpressionType)
                {
                    col.ExpressionColumn = true;
                    col.Expression = row["Param1"].ToString();
                }
                else
                {
                    // Enum.Parse is case-sensitive here and throws for an unknown name, so a Type
                    // of "mtd" fails while "MTD" works.
                    col.PeriodType = (PeriodType)Enum.Parse(typeof(PeriodType), type);
                    if (col.PeriodType == PeriodType.FixedDate)
                    {
                        col.FromDate = CYDETOR.Data.Convert.ToDateTime(row["Param1"]);
                        col.ToDate = CYDETOR.Data.Convert.ToDateTime(row["Param2"]);
                    }
                    else
                        col.PeriodValue = CYDETOR.Data.Convert.ToInt32(row["Param1"]);
                }
                // A null Percent counts as false, and a null Project counts as true, which matches
                // the default AddRow gives.
                col.Percent = row["Percent"] != DBNull.Value && (bool)row["Percent"];
                col.Project = row["Project"] == DBNull.Value || (bool)row["Project"];
                // Entries are split on "\n" and trimmed, blank ones are dropped, and "(null)"
                // becomes a null entry. For example, "A\n(null)\n\n B" gives A, null and B.
                foreach (string s in row["ProjOrDeptList"].ToString().Split('\n'))
                {
                    string str = s.Trim();
                    if (str.Length > 0)
                        col.ProjOrDeptList.Add(str == "(null)" ? null : str);
                }
                // An empty Budget leaves the column's default value.
                if (row["Budget"].ToString().Length > 0)
                    col.Budget = row["Budget"].ToString();
                columns.Add(col);
            }
            // The list is cleared only after every row has converted, so a throwing row leaves the
            // option's existing columns unchanged.
            option.Columns.Clear();
            option.Columns.AddRange(columns);
        }

        private static string JoinList(ArrayList list)
        {
            string[] parts = new string[list.Count];
            for (int i = 0; i < list.Count; i++)
                parts[i] = list[i] == null || list[i] == DBNull.Value ? "(null)" : list[i].ToString();
            return string.Join("\n", parts);
        }

        private void AddRow()
        {
            // A new row is an MTD column with value 0, included in project totals, appended at the
            // end.
            myTable.Rows.Add("", "", PeriodType.MTD.ToString(), 0, DBNull.Value, false, true, "", "");
        }

        private void RemoveRow()
        {
            DataRow row = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            if (row != null)
                row.Delete();
        }

        /// <summary>Swaps the focused row's values with its neighbour's (offset -1 or +1).</summary>
        private void MoveRow(int offset)
        {
            DataRow row = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            if (row == null)
                return;
            // Deleted rows are left out so the neighbour is the next visible row; this assumes the
            // grid shows rows in table order.
            System.Collections.Generic.List<DataRow> rows = new System.Collections.Generic.List<DataRow>();
            foreach (DataRow r in myTable.Rows)
                if (r.RowState != DataRowState.Deleted)
                    rows.Add(r);
            int i = rows.IndexOf(row);
            int j = i + offset;
            // Nothing moves when no row is focused, the row is not found, or it is already first
            // (up) or last (down).
            if (i < 0 || j < 0 || j >= rows.Count)
                return;
            // The two rows' values are exchanged rather than the rows themselves. Moving the
            // second row up swaps its values with the first, and focus follows to the first.
            object[] values = rows[i].ItemArray;
            rows[i].ItemArray = rows[j].ItemArray;
            rows[j].ItemArray = values;
            gridView1.FocusedRowHandle = gridView1.FocusedRowHandle + offset;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Commits the cell being typed into so its value is in the table before
                // conversion.
                gridView1.CloseEditor();
                ApplyColumnTable(myOption, myTable);
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                // Any conversion error is shown and the dialog stays open, with the option's
                // columns as they were.
                DialogResult = DialogResult.None;
            }
        }

        private void InitializeComponent()
        {
            gridControl1 = new GridControl();
            gridView1 = new GridView();
            gridControl1.MainView = gridView1;
            gridView1.GridControl = gridControl1;
            gridControl1.Dock = DockStyle.Fill;

            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 32;
            AddButton(buttons, "Add", delegate { AddRow(); });
            AddButton(buttons, "Remove", delegate { RemoveRow(); });
            AddButton(buttons, "Up", delegate { MoveRow(-1); });
            AddButton(buttons, "Down", delegate { MoveRow(1); });
            SimpleButton ok = AddButton(buttons, "OK", okButton_Click);
            SimpleButton cancel = AddButton(buttons, "Cancel", null);
            cancel.DialogResult = DialogResult.Cancel;

            Controls.Add(gridControl1);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(720, 360);
            Text = "Edit Columns";
        }

        private static SimpleButton AddButton(FlowLayoutPanel panel, string text, EventHandler click)
        {
            SimpleButton button = new SimpleButton();
            button.Text = text;
            // Cancel is created without a handler and closes through its DialogResult.
            if (click != null)
                button.Click += click;
            panel.Controls.Add(button);
            return button;
        }
    }
}
