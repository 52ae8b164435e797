/*
 * Shows journal types in a read-only grid and lets the user add, edit or delete them through
 * dialogs and the command object. The grid is kept in step by UpdateDataSet, which the constructor
 * registers with JournalTypeCommand.DataSetUpdate for this DBSetting and FormClosed removes again.
 * Load fills the grid and sets its primary key, which UpdateDataSet needs to find rows. The
 * Insert, Delete and F2 keys and a grid double-click all go through the buttons' PerformClick, so
 * the access-right checks in the click handlers apply to every path.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.GeneralMaint.JournalType
{
    [SingleInstanceThreadForm]
    public partial class FormJournalMaint : DevExpress.XtraEditors.XtraForm
    {
        JournalTypeCommand myJournalTypeCommand;
        DBSetting myDBSetting;
        /// <summary>
        /// Kept in a field so the same delegate instance that was added can be passed to Remove
        /// when the form closes.
        /// </summary>
        AsyncDataSetUpdateDelegate myUpdateDataSetDelegate;
        protected UserAuthentication myUserAuthentication;

        public FormJournalMaint(DBSetting dbSetting)
        {
            InitializeComponent();

            this.AfterInitializeComponent();

            myJournalTypeCommand = JournalTypeCommand.Create(dbSetting);
            myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            JournalTypeCommand.DataSetUpdate.Add(myDBSetting, myUpdateDataSetDelegate = new AsyncDataSetUpdateDelegate(UpdateDataSet));

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Journal_Type_Maintenance.htm");

            CYDETOR.TelroNex.ActivityStream.Activity.Log(dbSetting, "", 0L, 0L, Localizer.GetString(GeneralMaintStringId.OpenedJournalTypeMaintenanceWindow, this.myUserAuthentication.LoginUserID), "");
        }

        /// <summary>
        /// Applies one entity change to the browse table: the entity is the first row of the first
        /// table in ds. For Update it copies the values into the matching grid row, adding the row
        /// if absent, and then focuses it; any other action deletes the row.
        /// </summary>
        void UpdateDataSet(System.Data.DataSet ds, AsyncDataSetUpdateAction action)
        {
            System.Data.DataTable dtJournalType = (System.Data.DataTable)myGridControl.DataSource;
            // Load sets the primary key only after the browse table loads, and Rows.Find below
            // needs that key, so without one the update is ignored.
            if (dtJournalType.PrimaryKey.Length == 0)
                return;
            System.Data.DataTable dtEntityTable = ds.Tables[0];
            // A row that is not Added is looked up by its Original key, so a renamed entity still
            // finds its old grid row; e.g. renaming "JV" to "GJ" finds "JV" and overwrites its key
            // with "GJ".
            string currID = (dtEntityTable.Rows[0].RowState == System.Data.DataRowState.Added) ? dtEntityTable.Rows[0]["JournalType"].ToString() : dtEntityTable.Rows[0]["JournalType", System.Data.DataRowVersion.Original].ToString();
            System.Data.DataRow rowEntity = dtJournalType.Rows.Find(currID);

            if (action == AsyncDataSetUpdateAction.Update)
            {
                if (rowEntity == null)
                    rowEntity = dtJournalType.NewRow();
                // Only columns present in both tables are copied; browse columns the entity lacks
                // keep their old value, or their default on a new row.
                foreach (System.Data.DataColumn column in rowEntity.Table.Columns)
                {
                    int index = dtEntityTable.Columns.IndexOf(column.ColumnName);
                    if (index >= 0)
                        rowEntity[column] = dtEntityTable.Rows[0][index];
                }
                rowEntity.EndEdit();
                // A row from NewRow stays Detached until it is added, which is how a new entity is
                // told apart from an existing one.
                if (rowEntity.RowState == System.Data.DataRowState.Detached)
                    dtJournalType.Rows.Add(rowEntity);

                // Scans the view's row handles, so a row hidden by the current filter is not found
                // and focus stays where it was.
                for (int i = 0; i < gridView1.RowCount; i++)
                {
                    System.Data.DataRow row = (System.Data.DataRow)gridView1.GetDataRow(i);
                    if (row != null && row["JournalType"].ToString() == currID)
                    {
                        gridView1.FocusedRowHandle = i;
                        break;
                    }
                }
            }
            else
            {
                if (rowEntity != null)
                    rowEntity.Delete();
                // Commits the delete so the row leaves the table instead of lingering as Deleted;
                // this also commits any other pending edits in the browse table.
                dtJournalType.AcceptChanges();
            }
        }

        private void FormJournalMaint_Load(object sender, EventArgs e)
        {
            try
            {
                this.myGridControl.DataSource = this.myJournalTypeCommand.LoadBrowseTable();
                System.Data.DataTable browseTable = (System.Data.DataTable)this.myGridControl.DataSource;
                // The key on JournalType is what lets UpdateDataSet call Rows.Find.
                browseTable.PrimaryKey = new System.Data.DataColumn[] { browseTable.Columns["JournalType"] };
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                // On a load failure the form closes and the UDF and layout setup below is skipped.
                this.Close();
                return;
            }

            TelroNex.UDF.UDFUtil udfUtil = new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting);
            udfUtil.SetupGrid(gridView1, "Journal", false);

            new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(this.myDBSetting, this.Name, gridView1);
        }

        /// <summary>
        /// KeyPreview is on, so the form sees these keys before the grid; each shortcut fires only
        /// while its button is enabled, but Escape always closes.
        /// </summary>
        private void FormJournalMaint_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Insert && this.btnAdd.Enabled)
            {
                this.btnAdd.PerformClick();
            }
            else if (e.KeyCode == Keys.Delete && this.btnDelete.Enabled)
            {
                this.btnDelete.PerformClick();
            }
            else if (e.KeyCode == Keys.F2 && this.btnEdit.Enabled)
            {
                this.btnEdit.PerformClick();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Turns the stored EntryType code into a localized label, e.g. "2" shows the AR-or-sales
        /// entry text; unmapped values stay as they are, and Handled is set in every non-null case.
        /// </summary>
        private void repositoryItemTextEdit1_FormatEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
        {
            if (e.Value == null)
                return;
            if (e.Value.ToString() == "0")
                e.Value = CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.PaymentMethod);
            else if (e.Value.ToString() == "1")
                e.Value = CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.JournalEntryOnly);
            else if (e.Value.ToString() == "2")
                e.Value = CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.AREntryOrSalesEntry);
            else if (e.Value.ToString() == "3")
                e.Value = CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.APEntryOrPuchaseEntry);
            e.Handled = true;
        }

        /// <summary>
        /// Only creates a new entity and opens the dialog; the grid changes only if UpdateDataSet
        /// is later called for it.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {           
            if(!myUserAuthentication.AccessRight.IsAccessible("GM_JETYPE_NEW",this))
                return;
            JournalTypeEntity journalType;
            try
            {
                journalType = myJournalTypeCommand.NewJournalType();
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return;
            }
            using (DialogJournalTypeMaintenance myDialog = new DialogJournalTypeMaintenance(journalType))
            {
                myDialog.ShowDialog();
            }

        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("GM_JETYPE_EDIT", this))
                return;
            // GetDataRow returns null when no row is focused, e.g. on an empty grid, and then
            // nothing happens.
            System.Data.DataRow row = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            if (row != null)
            {
                JournalTypeEntity journalType;
                try
                {
                    // Reloads the full entity by key instead of using the browse row, so the
                    // dialog gets current data.
                    journalType = myJournalTypeCommand.GetJournalType(row["JournalType"].ToString());
                }
                catch (AppException ex)
                {
                    AppMessage.ShowErrorMessage(ex.Message);
                    return;
                }
                using (DialogJournalTypeMaintenance myDialog = new DialogJournalTypeMaintenance(journalType))
                {
                    myDialog.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Refuses the delete if any REGISTRY entry with IDs 400 to 410 names this journal type,
        /// reporting the matching document kind from mySourceTable; otherwise it asks for
        /// confirmation and deletes through the command.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("GM_JETYPE_DELETE", this))
                return;
            System.Data.DataRow row = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            if (row != null)
            {
                string journalType = row["JournalType"].ToString();
                System.Collections.Hashtable mySourceTable = new System.Collections.Hashtable();
                mySourceTable.Add(400, Localizer.GetString(GeneralMaintStringId.Invoice));
                mySourceTable.Add(402, Localizer.GetString(GeneralMaintStringId.CashSale));
                mySourceTable.Add(403, Localizer.GetString(GeneralMaintStringId.CreditNote));
                mySourceTable.Add(404, Localizer.GetString(GeneralMaintStringId.DebitNote));
                mySourceTable.Add(405, Localizer.GetString(GeneralMaintStringId.APInvoice));
                mySourceTable.Add(408, Localizer.GetString(GeneralMaintStringId.APCreditNote));
                mySourceTable.Add(409, Localizer.GetString(GeneralMaintStringId.APDebitNote));
                mySourceTable.Add(410, Localizer.GetString(GeneralMaintStringId.JournalEntry));
                foreach (System.Data.DataRow sourceRow in myDBSetting.GetDataTable("SELECT RegID, RegValue FROM REGISTRY WHERE RegID IN (400, 402, 403, 404, 405, 408, 409, 410)", true).Rows)
                {
                    if (sourceRow["RegValue"].ToString() == journalType)
                    {
                        string sourceName = "";
                        // Hashtable keys are boxed ints, so RegID must become an Int32 to match; a
                        // boxed long or decimal 400 would not equal them and the name would stay
                        // empty.
                        object obj = mySourceTable[CYDETOR.Data.Convert.ToInt32(sourceRow["RegID"])];
                        if (obj != null)
                            sourceName = obj.ToString();
                        AppMessage.ShowErrorMessage(Localizer.GetString(GeneralMaintStringId.ErrorMsg_UnableDeleteJournalType, journalType, sourceName));
                        // Stops at the first matching registry entry, so only one document kind is
                        // reported.
                        return;
                    }
                }

                if (AppMessage.ShowConfirmMessage(Localizer.GetString(CYDETORStringId.ConfirmDeleteEntity, myJournalTypeCommand.DisplayName, journalType)))
                {
                    try
                    {
                        // The row is not removed from the grid here; removal comes only through
                        // UpdateDataSet.
                        myJournalTypeCommand.DeleteJournalType(journalType);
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
            // Routed through btnEdit so the same access check and focused-row lookup apply.
            if (this.btnEdit.Enabled)
                this.btnEdit.PerformClick();
        }

        private void FormJournalMaint_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (myUpdateDataSetDelegate != null)
            {
                JournalTypeCommand.DataSetUpdate.Remove(myDBSetting, myUpdateDataSetDelegate);
                // Cleared so a second FormClosed cannot try to remove the delegate again.
                myUpdateDataSetDelegate = null;
            }
        }


    }
}
