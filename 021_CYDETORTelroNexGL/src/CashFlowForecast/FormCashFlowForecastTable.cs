/*
 * Provides a grid window that subclasses fill by overriding LoadTable and SaveTable, and
 * optionally AddRow, FindInvalidRow and SetupColumns. On Load, Reload binds the loaded table and
 * only then runs SetupColumns, because SetLookup and SetReadOnly skip columns the grid does not
 * have yet. Save commits the open cell editor and checks for an invalid row. It then saves and
 * sets DialogResult to OK, which closes the window when it is shown as a dialog. A
 * DataAccessException leaves the window open with the edits. New and Delete are visible only when
 * canAddRows is true.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace CYDETOR.TelroNex.GL.CashFlowForecast
{
    /// <summary>
    /// The editing window the cash flow forecast opens for its adjustments, expenses and forecast
    /// due dates: a grid over the table its command loads, Save and Close (and, where the
    /// command adds rows, New and Delete). A save error keeps the window open with the edits.
    /// The four windows (FormAdjustment, FormExpenses, FormARForecastDueDate,
    /// FormAPForecastDueDate) are written from FormCashFlowForecast's calls.
    /// </summary>
    public abstract class FormCashFlowForecastTable : XtraForm
    {
        protected readonly DBSetting myDBSetting;
        protected GridControl gridControl1;
        protected GridView gridView1;
        /// <summary>
        /// The top panel stays hidden until a subclass adds controls to it and sets it visible, as
        /// the due-date windows do.
        /// </summary>
        protected FlowLayoutPanel panelTop;
        private SimpleButton btnNew;
        private SimpleButton btnDelete;

        protected FormCashFlowForecastTable(DBSetting dbSetting, string caption, bool canAddRows)
        {
            myDBSetting = dbSetting;
            InitializeComponent(caption, canAddRows);
            Load += new EventHandler(FormCashFlowForecastTable_Load);
        }

        /// <summary>Loads the command's table (the grid shows it).</summary>
        protected abstract DataTable LoadTable();

        /// <summary>Writes the edited table back.</summary>
        protected abstract void SaveTable();

        /// <summary>Adds a new row to the command's table.</summary>
        protected virtual void AddRow()
        {
        }

        /// <summary>The first row failing the command's checks: its position and column, or false.</summary>
        protected virtual bool FindInvalidRow(out int row, out string column)
        {
            // The default does no validation: row -1, a null column, and false, so Save always
            // proceeds.
            row = -1;
            column = null;
            return false;
        }

        /// <summary>Sets the columns' editors once the table is bound.</summary>
        protected virtual void SetupColumns()
        {
        }

        /// <summary>
        /// Only DataAccessException is caught. When it is, the grid keeps its former source and
        /// SetupColumns is skipped.
        /// </summary>
        protected void Reload()
        {
            try
            {
                gridControl1.DataSource = LoadTable();
                SetupColumns();
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// Does nothing for a field the bound table lacks. Otherwise the builder delegate
        /// configures a new lookup item, which is registered with the grid's RepositoryItems and
        /// set as that column's editor.
        /// </summary>
        protected void SetLookup(string fieldName, Action<RepositoryItemLookUpEdit> build)
        {
            if (gridView1.Columns[fieldName] == null)
                return;
            RepositoryItemLookUpEdit edit = new RepositoryItemLookUpEdit();
            build(edit);
            gridControl1.RepositoryItems.Add(edit);
            gridView1.Columns[fieldName].ColumnEdit = edit;
        }

        protected void SetReadOnly(params string[] fieldNames)
        {
            foreach (string name in fieldNames)
                if (gridView1.Columns[name] != null)
                    gridView1.Columns[name].OptionsColumn.AllowEdit = false;
        }

        private void FormCashFlowForecastTable_Load(object sender, EventArgs e)
        {
            Reload();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Pushes the value in the cell being edited into its row, so the check and the save
            // both see it.
            gridView1.CloseEditor();
            int row;
            string column;
            if (FindInvalidRow(out row, out column))
            {
                // Row is zero-based and shown one-based, so row 0 reports "Row 1". The same value
                // is then used as the focused row handle.
                AppMessage.ShowErrorMessage(this, string.Format("Row {0}: {1} cannot be empty.", row + 1, column));
                gridView1.FocusedRowHandle = row;
                return;
            }
            try
            {
                SaveTable();
                DialogResult = DialogResult.OK;
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // GetDataRow returns null when no data row is focused, so Delete on an empty grid does
            // nothing. DataRow.Delete marks the row deleted, or removes a row that was only added,
            // and it is written only when Save runs SaveTable.
            DataRow row = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            if (row != null)
                row.Delete();
        }

        /// <summary>
        /// The grid is added first, then the top panel and the button bar, so both edges are docked
        /// before the grid fills the rest. Close carries DialogResult.Cancel and is the
        /// CancelButton, so Esc closes without saving.
        /// </summary>
        private void InitializeComponent(string caption, bool canAddRows)
        {
            gridControl1 = new GridControl();
            gridView1 = new GridView();
            gridControl1.MainView = gridView1;
            gridView1.GridControl = gridControl1;
            gridControl1.Dock = DockStyle.Fill;

            panelTop = new FlowLayoutPanel();
            panelTop.Dock = DockStyle.Top;
            panelTop.Height = 30;
            panelTop.Visible = false;

            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 32;
            btnNew = new SimpleButton();
            btnNew.Text = "New";
            btnNew.Visible = canAddRows;
            btnNew.Click += delegate { AddRow(); };
            btnDelete = new SimpleButton();
            btnDelete.Text = "Delete";
            btnDelete.Visible = canAddRows;
            btnDelete.Click += new EventHandler(btnDelete_Click);
            SimpleButton btnSave = new SimpleButton();
            btnSave.Text = "Save";
            btnSave.Click += new EventHandler(btnSave_Click);
            SimpleButton btnClose = new SimpleButton();
            btnClose.Text = "Close";
            btnClose.DialogResult = DialogResult.Cancel;
            buttons.Controls.Add(btnNew);
            buttons.Controls.Add(btnDelete);
            buttons.Controls.Add(btnSave);
            buttons.Controls.Add(btnClose);

            Controls.Add(gridControl1);
            Controls.Add(panelTop);
            Controls.Add(buttons);
            CancelButton = btnClose;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(760, 420);
            Text = caption;
            if (TelroNex.Application.Icon != null)
                Icon = TelroNex.Application.Icon;
        }
    }
}
