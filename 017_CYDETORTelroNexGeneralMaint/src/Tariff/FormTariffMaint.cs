/*
 * Maintains tariff records through a grid that is changed only by a callback, never directly by
 * the buttons. Load fills the grid from LoadBrowseTable; a failed load shows the error and closes
 * the form. Add and Edit open an in-place dialog bound to the entity's table, and Delete calls
 * DeleteTariff. The constructor registers UpdateDataSet with TariffCommand.DataSetUpdate for this
 * DBSetting, and saved or deleted records reach the grid only through that callback. FormClosed
 * removes the registration. Insert, Delete, F2 and a grid double-click all route to the matching
 * buttons.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.GeneralMaint.Tariff
{
    /// <summary>
    /// Tariff maintenance: lists the records TariffCommand.LoadBrowseTable returns, and adds, edits and
    /// deletes them through TariffCommand (each change reaches the grid through
    /// TariffCommand.DataSetUpdate, as in the debtor type maintenance beside it).
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormTariffMaint : DevExpress.XtraEditors.XtraForm
    {
        private DBSetting myDBSetting;
        private TariffCommand myCommand;
        /// <summary>
        /// Holds the exact delegate that was registered, so the same instance can be passed to
        /// Remove on close. Clearing the field makes that removal run at most once.
        /// </summary>
        private AsyncDataSetUpdateDelegate myUpdateDataSetDelegate;

        private DevExpress.XtraEditors.PanelControl panelButtons;
        private DevExpress.XtraEditors.SimpleButton btnAdd;
        private DevExpress.XtraEditors.SimpleButton btnEdit;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraGrid.GridControl myGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

        public FormTariffMaint(DBSetting dbSetting)
        {
            // The callback is registered right after the controls are built but before Load binds
            // the grid. A callback arriving in that gap is ignored, because the grid has no
            // DataTable yet.
            InitializeComponent();
            myDBSetting = dbSetting;
            myCommand = TariffCommand.Create(dbSetting);
            TariffCommand.DataSetUpdate.Add(myDBSetting, myUpdateDataSetDelegate = UpdateDataSet);
        }

        private void InitializeComponent()
        {
            panelButtons = new DevExpress.XtraEditors.PanelControl();
            btnAdd = NewButton("&New", 8, new EventHandler(btnAdd_Click));
            btnEdit = NewButton("&Edit", 96, new EventHandler(btnEdit_Click));
            btnDelete = NewButton("&Delete", 184, new EventHandler(btnDelete_Click));
            btnClose = NewButton("&Close", 272, new EventHandler(btnClose_Click));
            myGridControl = new DevExpress.XtraGrid.GridControl();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();

            panelButtons.Dock = DockStyle.Bottom;
            panelButtons.Height = 40;
            panelButtons.Controls.AddRange(new Control[] { btnAdd, btnEdit, btnDelete, btnClose });
            gridView1.GridControl = myGridControl;
            gridView1.OptionsBehavior.Editable = false;
            myGridControl.MainView = gridView1;
            myGridControl.Dock = DockStyle.Fill;
            myGridControl.DoubleClick += new EventHandler(myGridControl_DoubleClick);

            Controls.Add(myGridControl);
            Controls.Add(panelButtons);
            CancelButton = btnClose;
            KeyPreview = true;
            Name = "FormTariffMaint";
            Text = "Tariff Maintenance";
            ClientSize = new System.Drawing.Size(560, 400);
            Load += new EventHandler(FormTariffMaint_Load);
            KeyDown += new KeyEventHandler(FormTariffMaint_KeyDown);
            FormClosed += new FormClosedEventHandler(FormTariffMaint_FormClosed);
        }

        private DevExpress.XtraEditors.SimpleButton NewButton(string text, int left, EventHandler click)
        {
            DevExpress.XtraEditors.SimpleButton button = new DevExpress.XtraEditors.SimpleButton();
            button.Text = text;
            button.SetBounds(left, 8, 80, 24);
            button.Click += click;
            return button;
        }

        /// <summary>
        /// Applies a saved or deleted record (first row of the first table) to the grid's table,
        /// matched on TariffCode.
        /// </summary>
        private void UpdateDataSet(DataSet ds, AsyncDataSetUpdateAction action)
        {
            // Nothing happens while the grid is unbound (before Load, or after a failed load) or
            // when the incoming set has no row.
            DataTable dt = myGridControl.DataSource as DataTable;
            if (dt == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
                return;
            DataRow inRow = ds.Tables[0].Rows[0];
            // Added and detached rows have no Original version, so their current code is used.
            // Other rows use the original code, so a record renamed from T1 to T2 still finds grid
            // row T1, which then gets T2 copied over it.
            string code = inRow.RowState == DataRowState.Added || inRow.RowState == DataRowState.Detached
                ? inRow["TariffCode"].ToString() : inRow["TariffCode", DataRowVersion.Original].ToString();
            // Single quotes are doubled so the code stays a valid string literal inside the Select
            // filter.
            DataRow[] found = dt.Select("TariffCode = '" + code.Replace("'", "''") + "'");
            DataRow dr = found.Length > 0 ? found[0] : null;
            if (action == AsyncDataSetUpdateAction.Delete)
            {
                // Deleting a record the grid does not show is a no-op.
                if (dr != null)
                    dr.Delete();
            }
            else
            {
                if (dr == null)
                    dr = dt.NewRow();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Only columns present in both tables (matched by name) are copied. Grid
                    // columns the incoming table lacks keep their value, or their default on a new
                    // row.
                    int index = inRow.Table.Columns.IndexOf(dc.ColumnName);
                    if (index >= 0)
                        dr[dc] = inRow[index];
                }
                // A new row is added only after all its columns are filled.
                if (dr.RowState == DataRowState.Detached)
                    dt.Rows.Add(dr);
            }
            // Accepting changes removes the deleted row from the table and leaves no pending edits
            // in the grid's source.
            dt.AcceptChanges();
        }

        private void FormTariffMaint_Load(object sender, EventArgs e)
        {
            try
            {
                myGridControl.DataSource = myCommand.LoadBrowseTable();
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                Close();
            }
        }

        private void FormTariffMaint_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview lets the form see these keys before the focused grid. Each key acts only
            // while its button is enabled, so it follows the same rules as a click.
            if (e.KeyCode == Keys.Insert && btnAdd.Enabled)
                btnAdd.PerformClick();
            else if (e.KeyCode == Keys.Delete && btnDelete.Enabled)
                btnDelete.PerformClick();
            else if (e.KeyCode == Keys.F2 && btnEdit.Enabled)
                btnEdit.PerformClick();
        }

        private string FocusedCode()
        {
            // Returns null when no data row is focused, for example on an empty grid; Edit and
            // Delete then do nothing.
            DataRow row = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            return row == null ? null : row["TariffCode"].ToString();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            TariffEntity entity;
            try
            {
                // If creating the new entity fails, the message is shown and no dialog opens.
                entity = myCommand.NewTariff();
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return;
            }
            ShowEditDialog(entity);
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            string code = FocusedCode();
            if (code == null)
                return;
            TariffEntity entity;
            try
            {
                entity = myCommand.GetTariff(code);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return;
            }
            // A null entity means no record came back for the code, so no dialog is shown.
            if (entity != null)
                ShowEditDialog(entity);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            string code = FocusedCode();
            if (code == null)
                return;
            if (!AppMessage.ShowConfirmMessage("Delete Tariff " + code + "?"))
                return;
            try
            {
                // The grid row is removed only when the DataSetUpdate callback reports the delete.
                myCommand.DeleteTariff(code);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// A small dialog with one editor a field (TariffCode, Description, Desc2) bound to the entity's row; OK saves
        /// the entity, and a refused save keeps the dialog open with the error shown.
        /// </summary>
        private void ShowEditDialog(TariffEntity entity)
        {
            // Each name serves both as the label caption and as the column the editor binds to.
            string[] fields = new string[] { "TariffCode", "Description", "Desc2" };
            using (Form dialog = new Form())
            {
                dialog.Text = Text;
                dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
                dialog.StartPosition = FormStartPosition.CenterParent;
                dialog.MinimizeBox = false;
                dialog.MaximizeBox = false;
                // The height grows by 28 per field: three fields give 48 + 84 = 132. The buttons
                // sit at 14 + 84 = 98 and end at 122.
                dialog.ClientSize = new System.Drawing.Size(380, 48 + 28 * fields.Length);
                for (int i = 0; i < fields.Length; i++)
                {
                    Label label = new Label();
                    label.Text = fields[i];
                    label.SetBounds(8, 12 + 28 * i, 100, 20);
                    DevExpress.XtraEditors.TextEdit edit = new DevExpress.XtraEditors.TextEdit();
                    edit.SetBounds(112, 8 + 28 * i, 256, 20);
                    edit.DataBindings.Add(new Binding("EditValue", entity.TariffTable, fields[i]));
                    dialog.Controls.Add(label);
                    dialog.Controls.Add(edit);
                }
                Button ok = new Button();
                ok.Text = "OK";
                ok.SetBounds(212, 14 + 28 * fields.Length, 75, 24);
                Button cancel = new Button();
                cancel.Text = "Cancel";
                cancel.DialogResult = DialogResult.Cancel;
                cancel.SetBounds(293, 14 + 28 * fields.Length, 75, 24);
                // The OK button has no DialogResult, so clicking it does not close the dialog by
                // itself. Only a successful Save sets DialogResult to OK, which closes it.
                ok.Click += delegate
                {
                    // Validate pushes the focused editor's value into its binding, and EndEdit
                    // commits the row's pending edit. Without these, the last typed value could be
                    // missing from what Save sees.
                    dialog.Validate();
                    entity.Row.EndEdit();
                    try
                    {
                        entity.Save();
                        dialog.DialogResult = DialogResult.OK;
                    }
                    catch (AppException ex)
                    {
                        AppMessage.ShowErrorMessage(ex.Message);
                    }
                };
                dialog.Controls.Add(ok);
                dialog.Controls.Add(cancel);
                dialog.AcceptButton = ok;
                dialog.CancelButton = cancel;
                // Disposing at the end of the using block also disposes the labels, editors and
                // buttons added to the dialog.
                dialog.ShowDialog(this);
            }
        }

        private void myGridControl_DoubleClick(object sender, EventArgs e)
        {
            if (btnEdit.Enabled)
                btnEdit.PerformClick();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FormTariffMaint_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (myUpdateDataSetDelegate != null)
            {
                // Without this removal, the command would keep calling UpdateDataSet on a closed
                // form.
                TariffCommand.DataSetUpdate.Remove(myDBSetting, myUpdateDataSetDelegate);
                myUpdateDataSetDelegate = null;
            }
        }
    }
}
