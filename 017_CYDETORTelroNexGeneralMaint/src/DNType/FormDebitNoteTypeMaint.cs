/*
 * A single-instance browse window for debit note types. Load fills the grid from the command's
 * browse table and keys it by DNType. Add, Edit and Delete each check an access right, then open a
 * modal dialog on an entity or call the command's delete. None of them touches the grid
 * afterwards. After Load, the grid changes only through UpdateDataSet, which the constructor
 * registers for this DBSetting and FormClosed unregisters.
 */
using System;
using System.Windows.Forms;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Application;
using CYDETOR.Data;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Localization;
using System.Data;

namespace CYDETOR.TelroNex.GeneralMaint.DNType
{
    [SingleInstanceThreadForm]
    public partial class FormDebitNoteTypeMaint : DevExpress.XtraEditors.XtraForm
    {
        private DebitNoteTypeCommand myDNTypeCommand;
        /// <summary>
        /// Kept so FormClosed can hand the same delegate instance to Remove. It is cleared there so
        /// the removal happens only once.
        /// </summary>
        private AsyncDataSetUpdateDelegate myUpdateDataSetDelegate;
        protected UserAuthentication myUserAuthentication;
        private DBSetting myDBSetting;


        public FormDebitNoteTypeMaint(DBSetting dbSetting)
        {
            InitializeComponent();
            this.AfterInitializeComponent();

            myDNTypeCommand = DebitNoteTypeCommand.Create(dbSetting);
            myDBSetting = dbSetting;
            this.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);

            DebitNoteTypeCommand.DataSetUpdate.Add(myDBSetting, myUpdateDataSetDelegate = new AsyncDataSetUpdateDelegate(UpdateDataSet));
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "D_N_Type_Maintenance.htm");
            CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.OpenedDebitNoteTypeMaintenanceWindow, myUserAuthentication.LoginUserID), "");
        }

        private void UpdateDataSet(DataSet ds, AsyncDataSetUpdateAction action)
        {
            DataTable gridTable = (DataTable)myGridControl.DataSource;
            // The key is set only at the end of a successful Load. Without it, Rows.Find would
            // throw, so the update is skipped instead.
            if (gridTable.PrimaryKey.Length == 0)
                return;
            DataTable table = ds.Tables[0];
            string key;
            // Only the first row of the first table is read. An added row has no Original version,
            // so its current DNType is used. Modified and deleted rows use the Original value, so
            // a changed code still finds the old grid row.
            if (table.Rows[0].RowState == DataRowState.Added)
                key = table.Rows[0]["DNType"].ToString();
            else
                key = table.Rows[0]["DNType", DataRowVersion.Original].ToString();
            DataRow row = gridTable.Rows.Find(key);
            if (action == AsyncDataSetUpdateAction.Update)
            {
                if (row == null)
                    row = gridTable.NewRow();

                // Values are copied by column name. Grid columns that are missing from the
                // incoming table keep their old value, or stay empty in a new row.
                foreach (DataColumn column in row.Table.Columns)
                {
                    int iColumn = table.Columns.IndexOf(column.ColumnName);
                    if (iColumn >= 0)
                        row[column] = table.Rows[0][iColumn];
                }
                row.EndEdit();
                // NewRow gives a detached row, so it is added only when no existing row was found.
                // A found row is updated in place.
                if (row.RowState == DataRowState.Detached)
                    gridTable.Rows.Add(row);

                // Walks the view's row handles and focuses the first data row with this key.
                // Handles with no data row return null and are passed over.
                for (int i = 0; i < this.gridView1.RowCount; i++)
                {
                    DataRow dataRow = this.gridView1.GetDataRow(i);
                    if (dataRow != null && dataRow["DNType"].ToString() == key)
                    {
                        this.gridView1.FocusedRowHandle = i;
                        return;
                    }
                }
            }
            else
            {
                if (row != null)
                    row.Delete();
                // Commits the Deleted row so it leaves the table. This runs for any non-Update
                // action, even when no matching row was found.
                gridTable.AcceptChanges();
            }
        }

        private void FormDebitNoteTypeMaint_Load(object sender, EventArgs e)
        {
            try
            {
                myGridControl.DataSource = myDNTypeCommand.LoadBrowseTable();
                DataTable browseTable = (DataTable)myGridControl.DataSource;
                // Sets the key that UpdateDataSet relies on for Rows.Find.
                browseTable.PrimaryKey = new DataColumn[] { browseTable.Columns["DNType"] };
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                // A failed load closes the window, and grid setup and layout are skipped.
                this.Close();
                return;
            }

            new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting).SetupGrid(this.gridView1, "DNType", false);
            new CustomizeGridLayout(myDBSetting, this.Name, this.gridView1);
        }

        /// <summary>
        /// KeyPreview lets the form see keys before child controls. Each shortcut fires only while
        /// its button is enabled.
        /// </summary>
        private void FormDebitNoteTypeMaint_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Insert && btnAdd.Enabled)
            {
                btnAdd.PerformClick();
                return;
            }

            if (e.KeyCode == Keys.Delete && btnDelete.Enabled)
            {
                btnDelete.PerformClick();
                return;
            }

            if (e.KeyCode == Keys.F2 && btnEdit.Enabled)
            {
                btnEdit.PerformClick();
                return;
            }

            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
                return;
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (!this.myUserAuthentication.AccessRight.IsAccessible("GM_DNTYPE_NEW", this))
                return;
            DebitNoteTypeEntity entity;
            try
            {
                entity = myDNTypeCommand.NewDebitNoteType();
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return;
            }
            using (DialogDebitNoteTypeMaintenance form = new DialogDebitNoteTypeMaintenance(entity))
            {
                // The dialog result is ignored. The grid itself is left unchanged here.
                form.ShowDialog();
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (!this.myUserAuthentication.AccessRight.IsAccessible("GM_DNTYPE_EDIT", this))
                return;
            // GetDataRow returns null when no data row is focused, for example on an empty grid,
            // and then nothing happens.
            DataRow row = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            if (row != null)
            {
                DebitNoteTypeEntity entity;
                try
                {
                    entity = myDNTypeCommand.GetDebitNoteType(row["DNType"].ToString());
                }
                catch (AppException ex)
                {
                    AppMessage.ShowErrorMessage(ex.Message);
                    return;
                }
                using (DialogDebitNoteTypeMaintenance form = new DialogDebitNoteTypeMaintenance(entity))
                {
                    form.ShowDialog();
                }
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (!this.myUserAuthentication.AccessRight.IsAccessible("GM_DNTYPE_DELETE", this))
                return;
            DataRow row = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            if (row != null)
            {
                string code = row["DNType"].ToString();
                // The confirmation text is built from the command's DisplayName and the code. The
                // grid row is not removed here.
                if (AppMessage.ShowConfirmMessage(Localizer.GetString(CYDETORStringId.TheItemIdQuestionDelete, myDNTypeCommand.DisplayName, code)))
                {
                    try
                    {
                        myDNTypeCommand.DeleteDebitNoteType(code);
                    }
                    catch (AppException ex)
                    {
                        AppMessage.ShowErrorMessage(ex.Message);
                    }
                }
            }
        }

        private void myGridControl_DoubleClick(object sender, EventArgs e)
        {
            // Goes through btnEdit so the same access check and focused-row lookup apply.
            if (btnEdit.Enabled)
                btnEdit.PerformClick();
        }

        private void FormDebitNoteTypeMaint_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The null check makes a second call harmless.
            if (myUpdateDataSetDelegate != null)
            {
                DebitNoteTypeCommand.DataSetUpdate.Remove(myDBSetting, myUpdateDataSetDelegate);
                myUpdateDataSetDelegate = null;
            }
        }
    }
}
