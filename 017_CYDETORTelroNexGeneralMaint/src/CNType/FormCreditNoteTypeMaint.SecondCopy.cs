/*
 * Lists credit note types in a read-only grid and edits them through CreditNoteTypeCommand and a
 * modal dialog. Load fills the grid with the browse table and keys it by CNType. The constructor
 * registers UpdateDataSet with CreditNoteTypeCommand.DataSetUpdate, and FormClosed removes it.
 * Add, Edit and Delete each check an access right first and never change the grid themselves; its
 * rows change only in UpdateDataSet. Keys and double-click go through the buttons, so a disabled
 * button blocks its shortcut too.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.UDF;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using CYDETOR.TelroNex.Help;


namespace CYDETOR.TelroNex.GeneralMaint.CNType
{
    [SingleInstanceThreadForm]
    public partial class FormCreditNoteTypeMaint : DevExpress.XtraEditors.XtraForm
    {
        private DBSetting myDBSetting;
        private CreditNoteTypeCommand myCNTypeCommand;
        /// <summary>
        /// Keeps the exact delegate that was registered so FormClosed can pass the same instance to
        /// Remove and then clear it.
        /// </summary>
        private AsyncDataSetUpdateDelegate myUpdateDataSetDelegate;
        protected UserAuthentication myUserAuthentication;

        public FormCreditNoteTypeMaint(DBSetting dbSetting)
        {
            InitializeComponent();
            this.AfterInitializeComponent();
            myCNTypeCommand = CreditNoteTypeCommand.Create(dbSetting);
            myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            // Registered per DBSetting; this must be undone in FormClosed.
            CreditNoteTypeCommand.DataSetUpdate.Add(myDBSetting, myUpdateDataSetDelegate = new AsyncDataSetUpdateDelegate(UpdateDataSet));
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "C_N_Type_Maintenance.htm");
            Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.OpenedCreditNoteTypeMaintenanceWindow, myUserAuthentication.LoginUserID), "");
        }

        private void UpdateDataSet(DataSet ds, AsyncDataSetUpdateAction action)
        {
            DataTable dt = (DataTable) myGridControl.DataSource;
            // DataRowCollection.Find needs a primary key, and Load sets one only after the table
            // is bound. Until then, updates are ignored.
            if (dt.PrimaryKey.Length == 0)
                return;

            DataTable table = ds.Tables[0];
            // A deleted or modified row is found by its original key. If type "A" is renamed to
            // "B", the grid row is still found under "A". A deleted row has no current version to
            // read.
            String key = table.Rows[0].RowState == DataRowState.Added ? table.Rows[0]["CNType"].ToString() : table.Rows[0]["CNType", DataRowVersion.Original].ToString();
            DataRow row = dt.Rows.Find(key);

            if (action == AsyncDataSetUpdateAction.Update)
            {
                // An update for a key the grid lacks becomes a new row. It stays detached until
                // the Add below.
                if (row == null)
                    row = dt.NewRow();

                // Copies only the columns that exist in both tables by name. Browse columns
                // missing from the update keep their old or default values.
                foreach (DataColumn column in row.Table.Columns)
                {
                    int i = table.Columns.IndexOf(column.ColumnName);
                    if (i >= 0)
                        row[column] = table.Rows[0][i];
                }
                row.EndEdit();
                if (row.RowState == DataRowState.Detached)
                    dt.Rows.Add(row);

                // Scans by view index rather than table order so the focused row is correct under
                // the grid's current sort and filter.
                for (int i = 0; i < gridView1.RowCount; i++)
                {
                    DataRow gridRow = gridView1.GetDataRow(i);
                    if (gridRow != null && gridRow["CNType"].ToString() == key)
                    {
                        gridView1.FocusedRowHandle = i;
                        break;
                    }
                }
            }
            else
            {
                // Every action other than Update is handled as a delete. AcceptChanges removes the
                // Deleted row from the table instead of leaving it marked Deleted. It also commits
                // any other pending edits.
                if (row != null)
                    row.Delete();
                dt.AcceptChanges();
            }
        }

        private void FormCreditNoteTypeMaint_Load(object sender, EventArgs e)
        {
            try
            {
                myGridControl.DataSource = myCNTypeCommand.LoadBrowseTable();
                DataTable browseTable = (DataTable)myGridControl.DataSource;
                // The key lets UpdateDataSet find rows. Setting it throws if the loaded table has
                // duplicate CNType values.
                browseTable.PrimaryKey = new DataColumn[] { browseTable.Columns["CNType"] };
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                // A failed load closes the window, because there is no table to show.
                this.Close();
                return;
            }
            UDFUtil udfUtil = new UDFUtil(myDBSetting);
            udfUtil.SetupGrid(gridView1, "CNType", false);

            CustomizeGridLayout gridCustomizeLayout = new CustomizeGridLayout(myDBSetting, this.Name, gridView1);
        }

        private void FormCreditNoteTypeMaint_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so these keys reach the form even while the grid has focus.
            if (e.KeyCode == Keys.Insert && btnAdd.Enabled)
                btnAdd.PerformClick();
            else if (e.KeyCode == Keys.Delete && btnDelete.Enabled)
                btnDelete.PerformClick();
            else if (e.KeyCode == Keys.F2 && btnEdit.Enabled)
                btnEdit.PerformClick();
            else if (e.KeyCode == Keys.Escape)
                this.Close();
        }

        private void FormCreditNoteTypeMaint_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (myUpdateDataSetDelegate != null)
            {
                CreditNoteTypeCommand.DataSetUpdate.Remove(myDBSetting, myUpdateDataSetDelegate);
                myUpdateDataSetDelegate = null;
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("GM_CNTYPE_NEW", true))
                return;
            CreditNoteTypeEntity entity;
            try
            {
                entity = myCNTypeCommand.NewCreditNoteType();
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return;
            }
            using (DialogCreditNoteTypeMaintenance form = new DialogCreditNoteTypeMaintenance(entity))
                form.ShowDialog();
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("GM_CNTYPE_EDIT", true))
                return;
            // FocusedRowHandle may not point to a data row, for example on an empty grid. In that
            // case GetDataRow returns null and nothing happens.
            DataRow row = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            if (row != null)
            {
                CreditNoteTypeEntity entity;
                try
                {
                    // Reloads the entity by its key instead of using the grid row's values, which
                    // may be stale.
                    entity = myCNTypeCommand.GetCreditNoteType(row["CNType"].ToString());
                }
                catch (AppException ex)
                {
                    AppMessage.ShowErrorMessage(ex.Message);
                    return;
                }

                using (DialogCreditNoteTypeMaintenance form = new DialogCreditNoteTypeMaintenance(entity))
                    form.ShowDialog();
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("GM_CNTYPE_DELETE", true))
                return;
            DataRow row = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            if (row != null)
            {
                String f = row["CNType"].ToString();

                if (AppMessage.ShowConfirmMessage(Localizer.GetString(CYDETORStringId.DeleteConfirmation, myCNTypeCommand.DisplayName, f)))
                {
                    try
                    {
                        // The grid row is not removed here. Only UpdateDataSet removes rows.
                        myCNTypeCommand.DeleteCreditNoteType(f);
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
            // Goes through the Edit button so double-click follows the same enabled state and
            // access check as Edit.
            if (btnEdit.Enabled)
                btnEdit.PerformClick();
        }
    }
}
