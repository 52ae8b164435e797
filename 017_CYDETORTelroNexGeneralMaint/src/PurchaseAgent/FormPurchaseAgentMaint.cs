/*
 * Shows the purchase agent browse table in a grid and routes add, edit, delete and print actions
 * to a PurchaseAgentCommand and a maintenance dialog. The constructor subscribes UpdateDataSet to
 * PurchaseAgentCommand.DataSetUpdate for this DBSetting, and FormClosed removes it. The click
 * handlers never change the grid themselves; rows change only when UpdateDataSet is called with a
 * saved or deleted record. UpdateDataSet finds rows through the primary key that the Load handler
 * sets.
 */
using System;
using System.Collections.Generic;
using System.Text;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using System.Data;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Controller;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ActivityStream;

namespace CYDETOR.TelroNex.GeneralMaint.PurchaseAgent {
    [SingleInstanceThreadForm]
    public partial class FormPurchaseAgentMaint : DevExpress.XtraEditors.XtraForm {
        private PurchaseAgentCommand myPurchaseAgentCommand;
        private DBSetting myDBSetting;
        /// <summary>
        /// Holds the exact delegate instance passed to DataSetUpdate.Add, so that FormClosed can
        /// pass the same instance to Remove.
        /// </summary>
        private AsyncDataSetUpdateDelegate myUpdateDataSetDelegate;
        protected UserAuthentication myUserAuthentication;

        public FormPurchaseAgentMaint(DBSetting dbSetting) {
            InitializeComponent();
            this.AfterInitializeComponent();

            myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            myPurchaseAgentCommand = PurchaseAgentCommand.Create(dbSetting);

            // Assigning the field inside the call keeps a reference to the subscribed delegate for
            // removal when the form closes.
            PurchaseAgentCommand.DataSetUpdate.Add(myDBSetting, myUpdateDataSetDelegate = new AsyncDataSetUpdateDelegate(UpdateDataSet));
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Purchase_Agent_Maintenance.htm");
            Activity.Log(myDBSetting, "", 0, 0, CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.OpenedPurchaseAgentMaintenanceWindow, myUserAuthentication.LoginUserID), "");
        }

        private void UpdateDataSet(DataSet ds, AsyncDataSetUpdateAction action) {
            DataTable table = (DataTable)myGridControl.DataSource;
            // With no primary key, Rows.Find cannot be used. This is the case when the Load
            // handler did not finish setting the key, so the update is ignored.
            if (table.PrimaryKey.Length == 0) return;

            DataTable masterTable = ds.Tables[0];
            // Only the first row of the first table is read. For a row that is not newly added,
            // the original PurchaseAgent value is used. A record whose code was changed from A1 to
            // A2 is therefore still found under A1 in the browse table.
            string key = masterTable.Rows[0].RowState == DataRowState.Added ? masterTable.Rows[0]["PurchaseAgent"].ToString() : masterTable.Rows[0]["PurchaseAgent", DataRowVersion.Original].ToString();
            DataRow row = table.Rows.Find(key);
            if (action == AsyncDataSetUpdateAction.Update) {
                // A key not yet in the browse table gets a new detached row. It is filled below
                // and added only after its values are copied.
                if (row == null)
                    row = table.NewRow();
                foreach (DataColumn column in row.Table.Columns) {
                    // Columns are matched by name, so browse columns with no counterpart in the
                    // master table keep their current values.
                    int index = masterTable.Columns.IndexOf(column.ColumnName);
                    if (index >= 0) row[column] = masterTable.Rows[0][index];
                }
                row.EndEdit();
                if (row.RowState == DataRowState.Detached)
                    table.Rows.Add(row);

                // Scans the visible rows to focus the saved record. Rows hidden by filtering are
                // not found, and focus stays where it was.
                for (int i = 0; i < this.gridView1.RowCount; i++) {
                    DataRow r = this.gridView1.GetDataRow(i);
                    if (r != null && r["PurchaseAgent"].ToString() == key) {
                        this.gridView1.FocusedRowHandle = i;
                        break;
                    }
                }
            }
            else {
                if (row != null) row.Delete();
                // AcceptChanges turns the Deleted row into a removed row, so it leaves the table
                // instead of staying marked for deletion.
                table.AcceptChanges();
            }
        }

        private void FormAgentMaint_Load(object sender, EventArgs e) {
            try {
                myGridControl.DataSource = myPurchaseAgentCommand.LoadBrowseTable();
                DataTable browseTable = (DataTable)myGridControl.DataSource;
                // Setting PurchaseAgent as the primary key is what lets UpdateDataSet locate rows
                // with Rows.Find.
                browseTable.PrimaryKey = new DataColumn[] { browseTable.Columns["PurchaseAgent"] };
            }
            catch (AppException ex) {
                AppMessage.ShowErrorMessage(ex.Message);
                // A failed load closes the form before grid setup runs.
                this.Close();
                return;
            }

            InitFormControls();
            new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting).SetupGrid(this.gridView1, "PurchaseAgent", false);
            new CustomizeGridLayout(myDBSetting, this.Name, this.gridView1);
        }

        private void InitFormControls() {
            FormControlUtil formControlUtil = new FormControlUtil(this.myDBSetting);
            formControlUtil.SetAllTextEdit();
            formControlUtil.InitControls(this);
        }

        /// <summary>
        /// The designer sets KeyPreview, so these shortcuts fire even while the grid has focus.
        /// Each shortcut acts only when its button is enabled, except Escape.
        /// </summary>
        private void FormAgentMaint_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Insert && btnAdd.Enabled) {
                btnAdd.PerformClick();
            }
            else if (e.KeyCode == Keys.Delete && btnDelete.Enabled) {
                btnDelete.PerformClick();
            }
            else if (e.KeyCode == Keys.F2 && btnEdit.Enabled) {
                btnEdit.PerformClick();
            }
            else if (e.KeyCode == Keys.Escape) {
                this.Close();
            }
        }

        private void btnAdd_Click(object sender, EventArgs e) {
            // Without the new right the handler returns quietly; IsAccessible receives the form,
            // presumably for any message it shows.
            if (!this.myUserAuthentication.AccessRight.IsAccessible("GM_PURCHASE_AGENT_NEW", this)) return;

            PurchaseAgentEntity entity;
            try {
                entity = myPurchaseAgentCommand.NewPurchaseAgent();
            }
            catch (AppException ex) {
                AppMessage.ShowErrorMessage(ex.Message);
                return;
            }
            // The dialog is modal and disposed on return. The grid is not refreshed here.
            using (DialogPurchaseAgentMaintenance dlg = new DialogPurchaseAgentMaintenance(entity)) {
                dlg.ShowDialog();
            }
        }

        private void btnEdit_Click(object sender, EventArgs e) {
            if (!this.myUserAuthentication.AccessRight.IsAccessible("GM_PURCHASE_AGENT_EDIT", this)) return;

            // FocusedRowHandle may point at no data row, for example on an empty grid, so a null
            // row means nothing happens.
            DataRow row = this.gridView1.GetDataRow(gridView1.FocusedRowHandle);
            if (row != null) {
                PurchaseAgentEntity entity;
                try {
                    entity = myPurchaseAgentCommand.GetPurchaseAgent(row["PurchaseAgent"].ToString());
                }
                catch (AppException ex) {
                    AppMessage.ShowErrorMessage(ex.Message);
                    return;
                }
                using (DialogPurchaseAgentMaintenance dlg = new DialogPurchaseAgentMaintenance(entity)) {
                    dlg.ShowDialog();
                }
            }
        }

        private void btnDelete_Click(object sender, EventArgs e) {
            if (!this.myUserAuthentication.AccessRight.IsAccessible("GM_PURCHASE_AGENT_DELETE", this)) return;

            DataRow row = this.gridView1.GetDataRow(gridView1.FocusedRowHandle);
            if (row != null) {
                string purchaseAgent = row["PurchaseAgent"].ToString();
                if (AppMessage.ShowConfirmMessage(Localizer.GetString(CYDETORStringId.ConfirmToDelete, myPurchaseAgentCommand.DisplayName, purchaseAgent))) {
                    try {
                        // The row stays in the grid until an update with a delete action reaches
                        // UpdateDataSet.
                        this.myPurchaseAgentCommand.DeletePurchaseAgent(purchaseAgent);
                    }
                    catch (AppException ex) {
                        AppMessage.ShowErrorMessage(ex.Message);
                    }
                }
            }
        }

        private void myGridControl_DoubleClick(object sender, EventArgs e) {
            if (this.btnEdit.Enabled) {
                btnEdit.PerformClick();
            }
        }

        private void sbtnPrint_Click(object sender, EventArgs e) {
            CommandCenter.PrintPurchaseAgent();
        }

        private void FormPurchaseAgentMaint_FormClosed(object sender, FormClosedEventArgs e) {
            // The null check and reset make a second close event a no-op rather than a second
            // Remove.
            if (myUpdateDataSetDelegate != null) {
                PurchaseAgentCommand.DataSetUpdate.Remove(myDBSetting, myUpdateDataSetDelegate);
                myUpdateDataSetDelegate = null;
            }
        }
    }
}
