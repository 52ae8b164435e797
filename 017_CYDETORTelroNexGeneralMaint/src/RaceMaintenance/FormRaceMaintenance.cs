/*
 * Maintains race records from a read-only grid. Load fills the grid from
 * RaceCommand.LoadBrowseTable. New, Edit and Delete first check the user's access right, then go
 * through RaceCommand, and add and edit open a small bound dialog that saves the entity. The grid
 * is not edited directly: UpdateDataSet, registered on RaceCommand.DataSetUpdate for this
 * DBSetting in the constructor and removed in FormClosed, applies each reported save or delete to
 * the grid's table.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.GeneralMaint.RaceMaintenance
{
    /// <summary>
    /// Race maintenance: lists the records RaceCommand.LoadBrowseTable returns, and adds, edits and
    /// deletes them through RaceCommand (each change reaches the grid through
    /// RaceCommand.DataSetUpdate, as in the debtor type maintenance beside it).
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormRaceMaintenance : DevExpress.XtraEditors.XtraForm
    {
        private DBSetting myDBSetting;
        private RaceCommand myCommand;
        private UserAuthentication myUserAuthentication;
        /// <summary>
        /// The delegate is kept so the exact same instance can be removed from DataSetUpdate on
        /// close.
        /// </summary>
        private AsyncDataSetUpdateDelegate myUpdateDataSetDelegate;

        private DevExpress.XtraEditors.PanelControl panelButtons;
        private DevExpress.XtraEditors.SimpleButton btnAdd;
        private DevExpress.XtraEditors.SimpleButton btnEdit;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraGrid.GridControl myGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

        public FormRaceMaintenance(DBSetting dbSetting)
        {
            InitializeComponent();
            myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            myCommand = RaceCommand.Create(dbSetting);
            // The registration is keyed by myDBSetting, and the same pair is passed to Remove in
            // FormClosed.
            RaceCommand.DataSetUpdate.Add(myDBSetting, myUpdateDataSetDelegate = UpdateDataSet);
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
            Name = "FormRaceMaintenance";
            Text = "Race Maintenance";
            ClientSize = new System.Drawing.Size(560, 400);
            Load += new EventHandler(FormRaceMaintenance_Load);
            KeyDown += new KeyEventHandler(FormRaceMaintenance_KeyDown);
            FormClosed += new FormClosedEventHandler(FormRaceMaintenance_FormClosed);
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
        /// matched on Race.
        /// </summary>
        private void UpdateDataSet(DataSet ds, AsyncDataSetUpdateAction action)
        {
            // Until Load has set a DataTable as the grid's source, notifications are ignored, as
            // are empty data sets.
            DataTable dt = myGridControl.DataSource as DataTable;
            if (dt == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
                return;
            DataRow inRow = ds.Tables[0].Rows[0];
            // Added and Detached rows have no Original version, so their current code is used.
            // Other rows use the original code, so a rename still finds the old grid row. For
            // example, A renamed to B matches grid row A, whose columns are then overwritten with
            // B.
            string code = inRow.RowState == DataRowState.Added || inRow.RowState == DataRowState.Detached
                ? inRow["Race"].ToString() : inRow["Race", DataRowVersion.Original].ToString();
            // Quotes are doubled so a code containing ' still forms a valid Select filter.
            DataRow[] found = dt.Select("Race = '" + code.Replace("'", "''") + "'");
            DataRow dr = found.Length > 0 ? found[0] : null;
            if (action == AsyncDataSetUpdateAction.Delete)
            {
                if (dr != null)
                    dr.Delete();
            }
            else
            {
                // With no match, a new row is created, filled, and then added.
                if (dr == null)
                    dr = dt.NewRow();
                // Only columns present in both tables are copied; extra columns on either side are
                // left alone.
                foreach (DataColumn dc in dt.Columns)
                {
                    int index = inRow.Table.Columns.IndexOf(dc.ColumnName);
                    if (index >= 0)
                        dr[dc] = inRow[index];
                }
                if (dr.RowState == DataRowState.Detached)
                    dt.Rows.Add(dr);
            }
            // AcceptChanges removes a deleted row outright and leaves the grid table with no
            // pending changes.
            dt.AcceptChanges();
        }

        /// <summary>
        /// If loading fails, the error is shown and the form closes.
        /// </summary>
        private void FormRaceMaintenance_Load(object sender, EventArgs e)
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

        /// <summary>
        /// Insert, Delete and F2 act like the buttons, but only while the matching button is
        /// enabled.
        /// </summary>
        private void FormRaceMaintenance_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Insert && btnAdd.Enabled)
                btnAdd.PerformClick();
            else if (e.KeyCode == Keys.Delete && btnDelete.Enabled)
                btnDelete.PerformClick();
            else if (e.KeyCode == Keys.F2 && btnEdit.Enabled)
                btnEdit.PerformClick();
        }

        private string FocusedCode()
        {
            // row is null when the focused handle has no data row, for example in an empty grid.
            // Callers then do nothing.
            DataRow row = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            return row == null ? null : row["Race"].ToString();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The access right is checked before a new entity is created.
            if (!myUserAuthentication.AccessRight.IsAccessible("GM_RACE_NEW", this))
                return;
            RaceEntity entity;
            try
            {
                entity = myCommand.NewRace();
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
            if (!myUserAuthentication.AccessRight.IsAccessible("GM_RACE_EDIT", this))
                return;
            string code = FocusedCode();
            if (code == null)
                return;
            RaceEntity entity;
            try
            {
                // GetRace may return null; in that case no dialog is shown.
                entity = myCommand.GetRace(code);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return;
            }
            if (entity != null)
                ShowEditDialog(entity);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("GM_RACE_DELETE", this))
                return;
            string code = FocusedCode();
            if (code == null)
                return;
            if (!AppMessage.ShowConfirmMessage("Delete Race " + code + "?"))
                return;
            try
            {
                // Nothing here changes the grid. The row goes away only when UpdateDataSet
                // receives a Delete action.
                myCommand.DeleteRace(code);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// A small dialog with one editor a field (Race, Description) bound to the entity's row; OK saves
        /// the entity, and a refused save keeps the dialog open with the error shown.
        /// </summary>
        private void ShowEditDialog(RaceEntity entity)
        {
            // The array drives both the label texts and the bound column names. With two fields,
            // the client height is 48+28*2=104 and the buttons sit at y=70.
            string[] fields = new string[] { "Race", "Description" };
            using (Form dialog = new Form())
            {
                dialog.Text = Text;
                dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
                dialog.StartPosition = FormStartPosition.CenterParent;
                dialog.MinimizeBox = false;
                dialog.MaximizeBox = false;
                dialog.ClientSize = new System.Drawing.Size(380, 48 + 28 * fields.Length);
                for (int i = 0; i < fields.Length; i++)
                {
                    Label label = new Label();
                    label.Text = fields[i];
                    label.SetBounds(8, 12 + 28 * i, 100, 20);
                    DevExpress.XtraEditors.TextEdit edit = new DevExpress.XtraEditors.TextEdit();
                    edit.SetBounds(112, 8 + 28 * i, 256, 20);
                    edit.DataBindings.Add(new Binding("EditValue", entity.RaceTable, fields[i]));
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
                // ok has no DialogResult, so the dialog closes only when Save succeeds. Validate
                // pushes the focused editor's text through its binding, and EndEdit commits the
                // row before Save reads it.
                ok.Click += delegate
                {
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
                // The using block disposes the dialog after it closes, whether it ended with OK or
                // Cancel.
                dialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// A double-click opens the focused row the same way as Edit or F2.
        /// </summary>
        private void myGridControl_DoubleClick(object sender, EventArgs e)
        {
            if (btnEdit.Enabled)
                btnEdit.PerformClick();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FormRaceMaintenance_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The field is cleared after removal, so a repeated close does not try to remove the
            // delegate again.
            if (myUpdateDataSetDelegate != null)
            {
                RaceCommand.DataSetUpdate.Remove(myDBSetting, myUpdateDataSetDelegate);
                myUpdateDataSetDelegate = null;
            }
        }
    }
}
