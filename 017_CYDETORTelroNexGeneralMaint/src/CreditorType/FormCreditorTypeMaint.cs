using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.GeneralMaint.CreditorType
{
    /// <summary>
    /// Creditor Type maintenance: lists the records CreditorTypeCommand.LoadBrowseTable returns, and adds, edits and
    /// deletes them through CreditorTypeCommand (each change reaches the grid through
    /// CreditorTypeCommand.DataSetUpdate, as in the debtor type maintenance beside it).
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormCreditorTypeMaint : DevExpress.XtraEditors.XtraForm
    {
        private DBSetting myDBSetting;
        private CreditorTypeCommand myCommand;
        private AsyncDataSetUpdateDelegate myUpdateDataSetDelegate;

        private DevExpress.XtraEditors.PanelControl panelButtons;
        private DevExpress.XtraEditors.SimpleButton btnAdd;
        private DevExpress.XtraEditors.SimpleButton btnEdit;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraGrid.GridControl myGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

        public FormCreditorTypeMaint(DBSetting dbSetting)
        {
            InitializeComponent();
            myDBSetting = dbSetting;
            myCommand = CreditorTypeCommand.Create(dbSetting);
            // The same delegate instance is kept in myUpdateDataSetDelegate so that FormClosed can
            // remove exactly this registration for this DBSetting.
            CreditorTypeCommand.DataSetUpdate.Add(myDBSetting, myUpdateDataSetDelegate = UpdateDataSet);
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
            Name = "FormCreditorTypeMaint";
            Text = "Creditor Type Maintenance";
            ClientSize = new System.Drawing.Size(560, 400);
            Load += new EventHandler(FormCreditorTypeMaint_Load);
            KeyDown += new KeyEventHandler(FormCreditorTypeMaint_KeyDown);
            FormClosed += new FormClosedEventHandler(FormCreditorTypeMaint_FormClosed);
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
        /// matched on CreditorType.
        /// </summary>
        private void UpdateDataSet(DataSet ds, AsyncDataSetUpdateAction action)
        {
            DataTable dt = myGridControl.DataSource as DataTable;
            // Updates are ignored until the browse table is loaded, and always if loading failed.
            // A dataset with no table or no row is also ignored.
            if (dt == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
                return;
            DataRow inRow = ds.Tables[0].Rows[0];
            // Added and Detached rows have no Original version, so they are read by current value.
            // Other rows are read by Original, which finds the grid row by its key from before an
            // edit.
            string code = inRow.RowState == DataRowState.Added || inRow.RowState == DataRowState.Detached
                ? inRow["CreditorType"].ToString() : inRow["CreditorType", DataRowVersion.Original].ToString();
            // Single quotes are doubled for the Select filter, so a code A'B becomes 'A''B'.
            DataRow[] found = dt.Select("CreditorType = '" + code.Replace("'", "''") + "'");
            DataRow dr = found.Length > 0 ? found[0] : null;
            if (action == AsyncDataSetUpdateAction.Delete)
            {
                if (dr != null)
                    dr.Delete();
            }
            else
            {
                // A code not yet listed gets a new row, added to the table only after its values
                // are copied.
                if (dr == null)
                    dr = dt.NewRow();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Only columns present in both tables are copied. Other grid columns keep
                    // their values, or their defaults in a new row.
                    int index = inRow.Table.Columns.IndexOf(dc.ColumnName);
                    if (index >= 0)
                        dr[dc] = inRow[index];
                }
                if (dr.RowState == DataRowState.Detached)
                    dt.Rows.Add(dr);
            }
            // AcceptChanges drops a deleted row from the table entirely and leaves every row
            // Unchanged.
            dt.AcceptChanges();
        }

        private void FormCreditorTypeMaint_Load(object sender, EventArgs e)
        {
            try
            {
                // On failure the form closes and DataSource stays null, so UpdateDataSet ignores
                // later updates.
                myGridControl.DataSource = myCommand.LoadBrowseTable();
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                Close();
            }
        }

        private void FormCreditorTypeMaint_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview routes these keys to the form before the grid. A key does nothing while
            // its button is disabled.
            if (e.KeyCode == Keys.Insert && btnAdd.Enabled)
                btnAdd.PerformClick();
            else if (e.KeyCode == Keys.Delete && btnDelete.Enabled)
                btnDelete.PerformClick();
            else if (e.KeyCode == Keys.F2 && btnEdit.Enabled)
                btnEdit.PerformClick();
        }

        private string FocusedCode()
        {
            DataRow row = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            // Null when no data row is focused, for example in an empty grid; Edit and Delete then
            // do nothing.
            return row == null ? null : row["CreditorType"].ToString();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            CreditorTypeEntity entity;
            try
            {
                entity = myCommand.NewCreditorType();
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return;
            }
            // The grid is not touched here. A saved record reaches it only through UpdateDataSet.
            ShowEditDialog(entity);
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            string code = FocusedCode();
            if (code == null)
                return;
            CreditorTypeEntity entity;
            try
            {
                entity = myCommand.GetCreditorType(code);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return;
            }
            // A null entity opens no dialog.
            if (entity != null)
                ShowEditDialog(entity);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            string code = FocusedCode();
            if (code == null)
                return;
            if (!AppMessage.ShowConfirmMessage("Delete Creditor Type " + code + "?"))
                return;
            try
            {
                // The grid row is removed through UpdateDataSet, not here.
                myCommand.DeleteCreditorType(code);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        private void ShowEditDialog(CreditorTypeEntity entity)
        {
            using (DialogCreditorTypeMaintenance maint = new DialogCreditorTypeMaintenance(entity))
            {
                maint.ShowDialog(this);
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

        private void FormCreditorTypeMaint_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (myUpdateDataSetDelegate != null)
            {
                CreditorTypeCommand.DataSetUpdate.Remove(myDBSetting, myUpdateDataSetDelegate);
                myUpdateDataSetDelegate = null;
            }
        }
    }
}
