/*
 * Merges processing rows that arrive in an outside DataSet into the current sales order's tables
 * and manages the auto-generate request forms that this form owns. OnRecordUpdated takes the rows
 * that belong to this sales order, merges them into copies of the entity tables, has the data
 * access layer regenerate summaries on those copies, and writes back only the Summary column to
 * the live rows. The two auto-generate handlers first resolve unsaved edits, then open one owned
 * form per kind and disable the request buttons through DisableControlForAutoGenerate.
 * FinishAutoGenerate re-enables them and refreshes filters and button states. Dispose tears down
 * the owned forms, the notifier and the module listener, and saves the user settings.
 */
#region Imports
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraTab;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
#endregion

namespace CYDETOR.TelroNex.BusinessFlow.SOProcessing {
	public partial class FormSOProcessing : DevExpress.XtraEditors.XtraForm {

        #region Constructors
        /// <summary>
        /// The branch is chosen by updateType: PRProcessing, then DRProcessing, and any other value
        /// falls to the assembly order branch. Each branch works the same way: it copies the live
        /// tables, overlays the incoming rows for this DocKey, builds summaries on the copies, then
        /// copies only Summary back to live rows with the same DocKey.
        /// </summary>
        static void OnRecordUpdated(DataSet dataSet, SOProcessingEntities sopEntities, UpdateType updateType) {
            //Update current object monitor data which belong to current SO
            if (updateType == UpdateType.PRProcessing)
            {
                //Update Purchase Request
                DataTable newPrpTable = sopEntities.Data.Tables["PurchaseRequestProcessing"].Copy();
                // The copies act as a scratch area, so the merged incoming values never reach the
                // live tables; only the regenerated Summary does.
                DataTable newPrpPOTable = sopEntities.Data.Tables["PurchaseRequestProcessingPO"].Copy();

                foreach (DataRow row in dataSet.Tables["PurchaseRequestProcessing"].Rows)
                {
                    // Incoming rows whose FromDocKey is not this sales order's DocKey are skipped.
                    // For example, with DocKey 120, a row with FromDocKey 98 is ignored.
                    if (CYDETOR.Data.Convert.ToInt64(row["FromDocKey"]) == sopEntities.DocKey)
                    {
                        // Find looks up by the primary key of the copied table, which Copy carries
                        // over with the schema. An incoming DocKey that is not present falls back
                        // to a fresh row.
                        DataRow newRow = newPrpTable.Rows.Find(row["DocKey"]);
                        if (newRow == null)
                        {
                            newRow = newPrpTable.NewRow();
                        }
                        newRow.BeginEdit();
                        // This loop walks the incoming table's columns, so every one of them must
                        // also exist in the copy, or the assignment throws.
                        foreach (DataColumn column in dataSet.Tables["PurchaseRequestProcessing"].Columns)
                        {
                            newRow[column.ColumnName] = row[column.ColumnName];
                        }
                        newRow.EndEdit();
                    }
                }

                foreach (DataRow row in dataSet.Tables["PurchaseRequestProcessingPO"].Rows)
                {
                    if (CYDETOR.Data.Convert.ToInt64(row["FromDocKey"]) == sopEntities.DocKey)
                    {
                        DataRow newRow = newPrpPOTable.Rows.Find(row["DocKey"]);
                        if (newRow == null)
                        {
                            newRow = newPrpPOTable.NewRow();
                        }
                        newRow.BeginEdit();
                        // Unlike the header loop, this one walks the copy's columns, so each of
                        // them must exist in the incoming PO table.
                        foreach (DataColumn column in newPrpPOTable.Columns)
                        {
                            newRow[column.ColumnName] = row[column.ColumnName];
                        }
                        newRow.EndEdit();
                    }
                }

                // Receives both merged copies; the loop below reads only the Summary column that
                // ends up on the header copy.
                SOProcessingDataAccess.GenerateOPSummary(newPrpTable, newPrpPOTable);

                foreach (DataRow row in newPrpTable.Rows) //Monitor data
                {
                    // Live rows are matched by DocKey; a copy row with no live counterpart gets no
                    // update.
                    DataRow dataRow = sopEntities.Data.Tables["PurchaseRequestProcessing"].Rows.Find(row["DocKey"]);
                    if (dataRow != null)
                    {
                        // AcceptChanges after the write leaves an untouched row Unchanged, so a
                        // refreshed summary alone does not count as a user edit. A row already
                        // Added or Modified keeps its pending state, and the new Summary joins
                        // those pending edits.
                        if (dataRow.RowState == DataRowState.Unchanged)
                        {
                            dataRow.BeginEdit();
                            dataRow["Summary"] = row["Summary"];
                            dataRow.EndEdit();
                            dataRow.AcceptChanges();
                        }
                        else
                        {
                            dataRow.BeginEdit();
                            dataRow["Summary"] = row["Summary"];
                            dataRow.EndEdit();
                        }
                    }
                }
            }
            else if (updateType == UpdateType.DRProcessing)
            {
                //Update Delivery Request
                DataTable newDrpTable = sopEntities.Data.Tables["DeliveryRequestProcessing"].Copy();
                DataTable newDrpDOTable = sopEntities.Data.Tables["DeliveryRequestProcessingDO"].Copy();

                foreach (DataRow row in dataSet.Tables["DeliveryRequestProcessing"].Rows)
                {
                    // Delivery rows are tied to the sales order through SODocKey rather than
                    // FromDocKey.
                    if (CYDETOR.Data.Convert.ToInt64(row["SODocKey"]) == sopEntities.DocKey)
                    {
                        DataRow newRow = newDrpTable.Rows.Find(row["DocKey"]);
                        if (newRow == null)
                        {
                            newRow = newDrpTable.NewRow();
                        }
                        newRow.BeginEdit();
                        foreach (DataColumn column in dataSet.Tables["DeliveryRequestProcessing"].Columns)
                        {
                            newRow[column.ColumnName] = row[column.ColumnName];
                        }
                        newRow.EndEdit();
                    }
                }

                foreach (DataRow row in dataSet.Tables["DeliveryRequestProcessingDO"].Rows)
                {
                    if (CYDETOR.Data.Convert.ToInt64(row["SODocKey"]) == sopEntities.DocKey)
                    {
                        DataRow newRow = newDrpDOTable.Rows.Find(row["DocKey"]);
                        if (newRow == null)
                        {
                            newRow = newDrpDOTable.NewRow();
                        }
                        newRow.BeginEdit();
                        foreach (DataColumn column in newDrpDOTable.Columns)
                        {
                            newRow[column.ColumnName] = row[column.ColumnName];
                        }
                        newRow.EndEdit();
                    }
                }

                // Same role as GenerateOPSummary, fed with the delivery header and DO copies.
                SOProcessingDataAccess.GenerateDRPSummary(newDrpTable, newDrpDOTable);

                foreach (DataRow row in newDrpTable.Rows) //Monitor data
                {
                    DataRow dataRow = sopEntities.Data.Tables["DeliveryRequestProcessing"].Rows.Find(row["DocKey"]);
                    if (dataRow != null)
                    {
                        // Same state rule as the purchase branch: only rows that were Unchanged
                        // are committed after the Summary write.
                        if (dataRow.RowState == DataRowState.Unchanged)
                        {
                            dataRow.BeginEdit();
                            dataRow["Summary"] = row["Summary"];
                            dataRow.EndEdit();
                            dataRow.AcceptChanges();
                        }
                        else
                        {
                            dataRow.BeginEdit();
                            dataRow["Summary"] = row["Summary"];
                            dataRow.EndEdit();
                        }
                    }
                }
            }
            else
            {
                //Update Assembly Order Request
                DataTable newAorpTable = sopEntities.Data.Tables["AssemblyOrderRequestProcessing"].Copy();

                foreach (DataRow row in dataSet.Tables["AssemblyOrderRequestProcessing"].Rows)
                {
                    // Assembly order rows are matched on FromDocKey like purchase rows, and this
                    // branch has no child table.
                    if (CYDETOR.Data.Convert.ToInt64(row["FromDocKey"]) == sopEntities.DocKey)
                    {
                        DataRow newRow = newAorpTable.Rows.Find(row["DocKey"]);
                        if (newRow == null)
                        {
                            newRow = newAorpTable.NewRow();
                        }
                        newRow.BeginEdit();
                        foreach (DataColumn column in dataSet.Tables["AssemblyOrderRequestProcessing"].Columns)
                        {
                            // Columns that exist only in the incoming table are skipped here, so a
                            // wider incoming schema does not throw in this branch.
                            if (newRow.Table.Columns.Contains(column.ColumnName))
                            {
                                newRow[column.ColumnName] = row[column.ColumnName];
                            }
                        }
                        newRow.EndEdit();
                    }
                }

                // Only the header copy is passed, because there is no child table to summarise
                // from.
                SOProcessingDataAccess.GenerateAORPSummary(newAorpTable);
                
                foreach (DataRow row in newAorpTable.Rows) // Monitor data
                {
                    DataRow dataRow = sopEntities.Data.Tables["AssemblyOrderRequestProcessing"].Rows.Find(row["DocKey"]);
                    if (dataRow != null) {
                        // Same rule as the other branches: a clean row stays clean after Summary
                        // is refreshed.
                        if (dataRow.RowState == DataRowState.Unchanged) {
                            dataRow.BeginEdit();
                            dataRow["Summary"] = row["Summary"];
                            dataRow.EndEdit();
                            dataRow.AcceptChanges();
                        }
                        else {
                            dataRow.BeginEdit();
                            dataRow["Summary"] = row["Summary"];
                            dataRow.EndEdit();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Searches colSODtlKey from row 0 for dtlKey. If nothing matches, LocateByValue returns an
        /// invalid handle and no row ends up focused. The form that is then activated must already
        /// exist; isActivatePrp picks the purchase one, otherwise the delivery one.
        /// </summary>
        public void SopGridViewFocusRow(long dtlKey, bool isActivatePrp) {
            int rowHandle = gvSalesOrderProcessing.LocateByValue(0, colSODtlKey, dtlKey);
            // The selection is cleared first so that only the located row stays selected.
            gvSalesOrderProcessing.ClearSelection();
            gvSalesOrderProcessing.FocusedRowHandle = rowHandle;
            gvSalesOrderProcessing.SelectRow(rowHandle);
            if (isActivatePrp) {
                myAutoGenPrpForm.Activate();
            }
            else {
                myAutoGenDrpForm.Activate();
            }
        }

        /// <summary>
        /// Counterpart of DisableControlForAutoGenerate. It reapplies the detail and stock status
        /// filters, recomputes the OP, PRP, DRP and AORP button states and the summary status, then
        /// explicitly re-enables the three request buttons.
        /// </summary>
        public void FinishAutoGenerate() {
            FilterDetail();
            FilterStockStatusItemCode();

            ToggleOPButton();
            TogglePRPButton();
            ToggleDRPButton();
            ToggleAORPButton();
            SetSummaryStatus();
            
            sbtnPurchaseRequest.Enabled = true;
            sbtnDeliveryRequest.Enabled = true;
            sbtnAORPRequest.Enabled = true;
        }

        /// <summary>
        /// Turns off add, delete, cancel and request for all three processing tabs. Within this
        /// file it is called only when a new auto-generate form is created.
        /// </summary>
        private void DisableControlForAutoGenerate() {
            sbtnPRPAdd.Enabled = false;
            sbtnPRPDel.Enabled = false;
            sbtnPRPCancel.Enabled = false;
            sbtnPurchaseRequest.Enabled = false;

            sbtnDRPAdd.Enabled = false;
            sbtnDRPDel.Enabled = false;
            sbtnDRPCancel.Enabled = false;
            sbtnDeliveryRequest.Enabled = false;

            sbtnAORPAdd.Enabled = false;
            sbtnAORPDel.Enabled = false;
            sbtnAORPCancel.Enabled = false;
            sbtnAORPRequest.Enabled = false;
        }
        #endregion

        private void barbtnAutoGenPrp_ItemClick(object sender, ItemClickEventArgs e) {
            // Commits any in-progress grid edit into the entities, so the change flags below see
            // it.
            AcceptEdit();
            
            if (mySopEntities.HasPRProcessingChanged || mySopEntities.HasDRProcessingChanged || mySopEntities.HasAORProcessingChanged) {
                // Cancel aborts the open, No discards every pending change across all three
                // sections, and any other answer saves each section that has changes.
                DialogResult result = AppMessage.ShowConfirmSaveChangesMessage(this);
                if (result == DialogResult.Cancel) {
                    return;
                }
                if (result == DialogResult.No) {
                    mySopEntities.RejectChanges();
                }
                else {
                    // Each save first switches to its tab. Whether the handler continues depends
                    // on saveResult after the last save that ran.
                    bool saveResult = false;
                    if (mySopEntities.HasPRProcessingChanged) {
                        xtraTabControl1.SelectedTabPage = xtratabPRP;
                        saveResult = SavePurchaseRequest();
                    }

                    if (mySopEntities.HasDRProcessingChanged) {
                        xtraTabControl1.SelectedTabPage = xtratabDRP;
                        saveResult = SaveDeliveryRequest();
                    }

                    if (mySopEntities.HasAORProcessingChanged) {
                        xtraTabControl1.SelectedTabPage = xtratabAORP;
                        saveResult = SaveAssemblyOrderRequest();
                    }

                    // A false result returns before any form is created.
                    if (saveResult == false) {
                        return;
                    }
                }
            }

            // The original cursor is restored in finally, even if creating or showing the form
            // throws.
            Cursor tempCursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;
            try {
                // At most one purchase auto-generate form is kept. A closed, and therefore
                // disposed, instance is recreated, while a live one is only brought to the front
                // without disabling controls again.
                if ((myAutoGenPrpForm == null) || myAutoGenPrpForm.IsDisposed) {
                    myAutoGenPrpForm = new FormAutoGeneratePrp(this, mySopDataAccess, myDBSetting);
                    // As an owned form it stays above this form and is minimised and closed along
                    // with it.
                    this.AddOwnedForm(myAutoGenPrpForm);
                    DisableControlForAutoGenerate();
                    myAutoGenPrpForm.Show();
                }
                else {
                    myAutoGenPrpForm.Activate();
                }
            }
            finally {
                this.Cursor = tempCursor;
            }
        }

        /// <summary>
        /// Same flow as the purchase handler: all three change flags are checked, and pending edits
        /// are saved or discarded before the delivery auto-generate form opens.
        /// </summary>
        private void barbtnAutoGenDrp_ItemClick(object sender, ItemClickEventArgs e) {
            AcceptEdit();

            if (mySopEntities.HasPRProcessingChanged || mySopEntities.HasDRProcessingChanged || mySopEntities.HasAORProcessingChanged) {
                DialogResult result = AppMessage.ShowConfirmSaveChangesMessage(this);
                if (result == DialogResult.Cancel) {
                    return;
                }
                if (result == DialogResult.No) {
                    mySopEntities.RejectChanges();
                }
                else {
                    bool saveResult = false;
                    if (mySopEntities.HasPRProcessingChanged) {
                        xtraTabControl1.SelectedTabPage = xtratabPRP;
                        saveResult = SavePurchaseRequest();
                    }

                    if (mySopEntities.HasDRProcessingChanged) {
                        xtraTabControl1.SelectedTabPage = xtratabDRP;
                        saveResult = SaveDeliveryRequest();
                    }

                    if (mySopEntities.HasAORProcessingChanged) {
                        xtraTabControl1.SelectedTabPage = xtratabAORP;
                        saveResult = SaveAssemblyOrderRequest();
                    }

                    if (saveResult == false) {
                        return;
                    }
                }
            }

            Cursor tempCursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;
            try {
                // Only one delivery form is kept. It is recreated after disposal and otherwise
                // just activated.
                if ((myAutoGenDrpForm == null) || myAutoGenDrpForm.IsDisposed) {
                    myAutoGenDrpForm = new FormAutoGenerateDrp(this, mySopDataAccess, myDBSetting);
                    this.AddOwnedForm(myAutoGenDrpForm);
                    DisableControlForAutoGenerate();
                    myAutoGenDrpForm.Show();
                }
                else {
                    myAutoGenDrpForm.Activate();
                }
            }
            finally {
                this.Cursor = tempCursor;
            }
        }

        /// <summary>
        /// When disposing is true, owned resources are released before the base class runs.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                #region Close auto generate form
                // The auto-generate forms are disposed whether or not they are still open.
                if (myAutoGenPrpForm != null) {
                    myAutoGenPrpForm.Dispose();
                }
                if (myAutoGenDrpForm != null) {
                    myAutoGenDrpForm.Dispose();
                }
                #endregion

                #region Close taskbar notifier
                // The notifier is closed before it is disposed, and the field is cleared so a
                // repeated call skips this block.
                if (taskbarNotifier1 != null) {
                    taskbarNotifier1.Close();
                    taskbarNotifier1.Dispose();
                    taskbarNotifier1 = null;
                }
                #endregion

                // Unregisters myModuleDelegate, so the module controller for this DBSetting no
                // longer calls into the disposed form.
                ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);

                // The current states of the two check boxes are copied into the settings object
                // and written to the user setting named SOProcessing.setting.
                mySOProcessingSetting.ShowOutstanding = chkedtShowOutstandingOnly.Checked;
                mySOProcessingSetting.ShowNotEnoughBalance = chkedtShowNotEnoughBalance.Checked;
                PersistenceUtil.SaveUserSetting(mySOProcessingSetting, "SOProcessing.setting");
                // Drops this form from myInstance, before the designer components are released.
                myInstance.Remove(this);
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
