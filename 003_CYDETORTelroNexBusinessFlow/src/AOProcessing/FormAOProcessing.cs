/*
 * Part of the assembly order processing form that handles three processing grids: purchase request
 * rows (gvPRP), assembly order request rows (gvAORP) and assembly request rows (gvARP), all
 * working on the data held in myAOPEntities. For each grid, the Add and Delete buttons change the
 * in-memory entities. The Request buttons validate the rows and save them through myAOPDataAccess,
 * and the Cancel buttons delete one row and then save at once. The Toggle methods recompute which
 * buttons are enabled after each action and on focus changes, and the ShowingEditor handlers lock
 * rows already linked to a document. The static RecordUpdated walks the open instances in
 * myInstance and merges saved processing rows into each form's entities to refresh their Summary
 * column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.Controls;

namespace CYDETOR.TelroNex.BusinessFlow.AOProcessing
{
    public partial class FormAOProcessing : XtraForm
    {
        private void sbtnPRPCancel_Click(object sender, EventArgs e)
        {
            AcceptEdit();

            DataRow dataRow = gvAOProcessing.GetDataRow(gvAOProcessing.FocusedRowHandle);
            DataRow dataRowPRP = gvPRP.GetDataRow(gvPRP.FocusedRowHandle);

            // The confirmation is asked only when both an assembly order detail row and a purchase
            // request row are focused. Otherwise nothing is deleted, but the buttons are still
            // refreshed below.
            if (dataRow != null && dataRowPRP != null)
                if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(BusinessFlowStringId.ConfirmMsg_CancelPurchaseRequest)))
                {
                    // A fresh AsmOrderDtlEntity is built for this one deletion from the focused
                    // detail row, the entities' data set and the database settings.
                    AsmOrderDtlEntity aop = new AsmOrderDtlEntity(dataRow, myAOPEntities.Data, myDBSetting);
                    try
                    {
                        // Cancelling is a delete followed at once by a save, unlike the Delete
                        // button. Only BusinessFlowException is caught, so any other exception
                        // from the delete or the save propagates out of the handler.
                        aop.DeletePRDetail(CYDETOR.Data.Convert.ToInt64(dataRowPRP["DocKey"]));
                        SavePurchaseRequest();
                    }
                    catch (BusinessFlowException err)
                    {
                        AppMessage.ShowErrorMessage(this, err.Message);
                    }
                }

            // Runs whether or not the user confirmed, so the buttons reflect the grid state after
            // every click.
            TogglePRPButton();
        }

        /// <summary>
        /// The request button stays enabled while the grid has at least one row or purchase request
        /// changes are pending. With zero rows and no changes it is disabled.
        /// </summary>
        private void TogglePRPButton()
        {
            if (gvPRP.RowCount >= 1 || myAOPEntities.HasPRProcessingChanged)
                sbtnPurchaseRequest.Enabled = true;
            else
                sbtnPurchaseRequest.Enabled = false;

            // A handle of 0 or more means a data row is focused. Negative handles, such as no
            // focus or a group row, disable both row buttons.
            if (gvPRP.FocusedRowHandle >= 0)
            {
                sbtnPRPDel.Enabled = true;
                // Cancel is offered only for rows not in Added state, meaning rows already loaded
                // or saved. A row added in this session can only be removed with Delete.
                sbtnPRPCancel.Enabled = gvPRP.GetDataRow(gvPRP.FocusedRowHandle).RowState != DataRowState.Added;
            }
            else
            {
                sbtnPRPDel.Enabled = false;
                sbtnPRPCancel.Enabled = false;
            }
        }

        private void gvPRP_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Editing is refused unless the focused row's IsAllowOPEdit cell converts to true. The
            // value is read through the sender grid at the moment the editor is about to open.
            if (!CYDETOR.Data.Convert.TextToBoolean(((GridView)sender).GetRowCellValue(((GridView)sender).FocusedRowHandle, this.colIsAllowOPEdit)))
                e.Cancel = true;
        }

        private void gvPRP_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // Each focus change refreshes the buttons first, then SetSummaryStatus and SetViewMode
            // update the rest of the form.
            TogglePRPButton();
            SetSummaryStatus();
            SetViewMode();
        }

        private void sbtnAORPRequest_Click(object sender, EventArgs e)
        {
            // If the user declines, nothing is validated or saved. The boolean result of the save
            // is not used here.
            if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(BusinessFlowStringId.ConfirmMsg_DoAssemblyOrderRequest)))
                return;

            SaveAssemblyOrderRequest();
        }

        /// <summary>
        /// Validates and saves the assembly order request rows of the focused detail, returning
        /// false on the first failed check or save error and true otherwise. The checks run in
        /// order: a focused detail row, then pending changes, then a positive quantity on every
        /// row.
        /// </summary>
        private bool SaveAssemblyOrderRequest()
        {
            AcceptEdit();

            if (gvAOProcessing.FocusedRowHandle < 0)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(BusinessFlowStringId.ErrorMsg_SelectRow));
                return false;
            }

            if (!myAOPEntities.HasAORProcessingChanged)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(BusinessFlowStringId.ErrorMsg_DontHaveAssemblyRequest));
                return false;
            }

            // Every row needs a request quantity above zero: 0 or -1 fail, while 0.5 passes. The
            // first failing row is selected and its quantity cell focused so the user can correct
            // it, and the save stops there.
            for (int i = 0; i < gvAORP.RowCount; i++)
            {
                if (CYDETOR.Data.Convert.ToDecimal(gvAORP.GetRowCellValue(i, colASMRequestQty)) <= 0)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(BusinessFlowStringId.ErrorMsg_EnterRequestQtyLargerThanZero));
                    gvAORP.ClearSelection();
                    gvAORP.FocusedRowHandle = i;
                    gvAORP.SelectRow(i);
                    gvAORP.FocusedColumn = this.colASMRequestQty;
                    gridctrAORP.Focus();
                    return false;
                }
            }

            DataRow dataRow = gvAOProcessing.GetDataRow(gvAOProcessing.FocusedRowHandle);

            // If the focused handle yields no data row, the save is skipped, but the buttons are
            // still refreshed and true is returned.
            if (dataRow != null)
            {
                Cursor originalCursor = this.Cursor;
                this.Cursor = Cursors.WaitCursor;
                try
                {
                    // Only the detail entity whose DtlKey matches the focused row is saved, not
                    // the whole entity set as in SaveAssemblyRequest.
                    myAOPDataAccess.SaveAssemblyOrderRequest(myAOPEntities.GetDetail(CYDETOR.Data.Convert.ToInt64(dataRow["DtlKey"])));
                    taskbarNotifier1.Show(Localizer.GetString(BusinessFlowStringId.ShowMsg_AssemblyOrderRequestProcessingSavedSuccessfully));
                }
                catch (DBConcurrencyException)
                {
                    // A concurrency conflict means the stored rows no longer match what was
                    // loaded. The user is told to reopen the record, and nothing is retried.
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(BusinessFlowStringId.ErrorMsg_ReopenRecord));
                    return false;
                }
                catch (StandardApplicationException err)
                {
                    AppMessage.ShowErrorMessage(this, err.Message);
                    return false;
                }
                catch (DataAccessException err)
                {
                    AppMessage.ShowErrorMessage(this, err.Message);
                    return false;
                }
                finally
                {
                    // The wait cursor is restored in every outcome, including the early returns
                    // from the catch blocks.
                    this.Cursor = originalCursor;
                }
            }

            // Reached only after a successful save or when no data row was found. Failures return
            // before the buttons are refreshed.
            ToggleAORPButton();
            return true;
        }

        private void sbtnAORPAdd_Click(object sender, EventArgs e)
        {
            AcceptEdit();

            if (gvAOProcessing.FocusedRowHandle < 0)
                return;

            DataRow dataRow = gvAOProcessing.GetDataRow(gvAOProcessing.FocusedRowHandle);

            if (dataRow != null)
            {
                Cursor originalCursor = this.Cursor;
                this.Cursor = Cursors.WaitCursor;
                try
                {
                    // The new assembly order request row is created under the detail matching the
                    // focused row's DtlKey. It is stored only when SaveAssemblyOrderRequest later
                    // runs.
                    myAOPEntities.GetDetail(CYDETOR.Data.Convert.ToInt64(dataRow["DtlKey"])).NewAORDetail();
                }
                finally
                {
                    this.Cursor = originalCursor;
                }
            }
        }

        private void sbtnAORPDel_Click(object sender, EventArgs e)
        {
            AcceptEdit();

            DataRow dataRow = gvAOProcessing.GetDataRow(gvAOProcessing.FocusedRowHandle);
            DataRow dataRowAORP = gvAORP.GetDataRow(gvAORP.FocusedRowHandle);

            // Delete asks for no confirmation and does not save. The removal stays pending in
            // memory until a later request save.
            if (dataRow != null && dataRowAORP != null)
            {
                AsmOrderDtlEntity aop = new AsmOrderDtlEntity(dataRow, myAOPEntities.Data, myDBSetting);
                try
                {
                    aop.DeleteAORDetail(CYDETOR.Data.Convert.ToInt64(dataRowAORP["DocKey"]));
                }
                catch (BusinessFlowException err)
                {
                    AppMessage.ShowErrorMessage(this, err.Message);
                }
            }

            ToggleAORPButton();
        }

        private void sbtnAORPCancel_Click(object sender, EventArgs e)
        {
            AcceptEdit();

            DataRow dataRow = gvAOProcessing.GetDataRow(gvAOProcessing.FocusedRowHandle);
            DataRow dataRowAORP = gvAORP.GetDataRow(gvAORP.FocusedRowHandle);

            // This is the same delete as the Delete button, but confirmed and followed by
            // SaveAssemblyOrderRequest. That save still applies all its checks, so a remaining row
            // with a zero quantity stops the save after the row has already been deleted in
            // memory.
            if (dataRow != null && dataRowAORP != null)
                if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(BusinessFlowStringId.ConfirmMsg_CancelPurchaseRequest)))
                {
                    AsmOrderDtlEntity aop = new AsmOrderDtlEntity(dataRow, myAOPEntities.Data, myDBSetting);
                    try
                    {
                        aop.DeleteAORDetail(CYDETOR.Data.Convert.ToInt64(dataRowAORP["DocKey"]));
                        SaveAssemblyOrderRequest();
                    }

                    catch (BusinessFlowException err)
                    {
                        AppMessage.ShowErrorMessage(this, err.Message);
                    }
                }

            ToggleAORPButton();
        }

        /// <summary>
        /// Applies the same rules as TogglePRPButton to the assembly order request grid and its
        /// buttons.
        /// </summary>
        private void ToggleAORPButton()
        {
            if (gvAORP.RowCount >= 1 || myAOPEntities.HasAORProcessingChanged)
                sbtnAORPRequest.Enabled = true;
            else
                sbtnAORPRequest.Enabled = false;

            if (gvAORP.FocusedRowHandle >= 0)
            {
                sbtnAORPDel.Enabled = true;
                sbtnAORPCancel.Enabled = gvAORP.GetDataRow(gvAORP.FocusedRowHandle).RowState != DataRowState.Added;
            }
            else
            {
                sbtnAORPDel.Enabled = false;
                sbtnAORPCancel.Enabled = false;
            }
        }

        private void gvAORP_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            ToggleAORPButton();
            SetSummaryStatus();
            SetViewMode();
        }

        private void gvAORP_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            DataRow dataRow = ((GridView)sender).GetDataRow(((GridView)sender).FocusedRowHandle);


            // Rows that already carry an AODocKey cannot be edited. Rows whose AODocKey is DBNull
            // stay editable.
            if (dataRow != null && dataRow["AODocKey"] != DBNull.Value)
                e.Cancel = true;
        }

        private void sbtnARPAdd_Click(object sender, EventArgs e)
        {
            AcceptEdit();
            Cursor originalCursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;
            try
            {
                // Unlike the assembly order request Add, the new row is created on myAOPEntities
                // itself and does not need a focused detail row.
                myAOPEntities.NewAODetail();
            }
            finally
            {
                this.Cursor = originalCursor;
            }
        }

        private void sbtnARPDel_Click(object sender, EventArgs e)
        {
            AcceptEdit();

            DataRow dataRow = gvARP.GetDataRow(gvARP.FocusedRowHandle);

            if (dataRow != null)
            {
                try
                {
                    // The row is removed by its DocKey from the in-memory entities only. Saving
                    // happens through the Request or Cancel buttons.
                    myAOPEntities.DeleteAsmRDetail(CYDETOR.Data.Convert.ToInt64(dataRow["DocKey"]));
                }
                catch (BusinessFlowException err)
                {
                    AppMessage.ShowErrorMessage(this, err.Message);
                }
            }
            ToggleARPButton();
        }

        private void sbtnARPRequest_Click(object sender, EventArgs e)
        {
            if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(BusinessFlowStringId.ConfirmMsg_DoAssemblyRequest)))
                return;
            SaveAssemblyRequest();
        }

        /// <summary>
        /// Saves all assembly request rows of myAOPEntities in one call, without needing a focused
        /// detail row. It checks for pending changes, then positive quantities, then sub-item
        /// availability.
        /// </summary>
        private bool SaveAssemblyRequest()
        {
            AcceptEdit();

            if (!myAOPEntities.HasAsmRProcessingChanged)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(BusinessFlowStringId.ErrorMsg_DontHaveAssemblyOrderProcessing));
                return false;
            }

            for (int i = 0; i < gvARP.RowCount; i++)
            {
                // Same quantity rule as in SaveAssemblyOrderRequest: the first row at or below
                // zero is focused on its quantity cell and the save stops.
                if (CYDETOR.Data.Convert.ToDecimal(gvARP.GetRowCellValue(i, colAsmOPRequestQty)) <= 0)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(BusinessFlowStringId.ErrorMsg_EnterRequestQtyLargerThanZero));
                    gvARP.ClearSelection();
                    gvARP.FocusedRowHandle = i;
                    gvARP.SelectRow(i);
                    gvARP.FocusedColumn = this.colAsmOPRequestQty;
                    gridctrARP.Focus();
                    return false;
                }
            }

            // A shortage of sub-items is only a warning. If IsEnoughSubItemToAssembly reports
            // false, the user may confirm and the save goes ahead, or decline and false is
            // returned.
            if (!myAOPEntities.IsEnoughSubItemToAssembly())
            {
                if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(BusinessFlowStringId.ConfirmMsg_AssemblyRequestQtyLargerThanSubItemAvailableQty)))
                {
                    return false;
                }
            }


            Cursor originalCursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;
            try
            {
                // The whole entity set is passed to the data access layer, so all pending assembly
                // request changes are saved together.
                myAOPDataAccess.SaveAssemblyRequest(myAOPEntities);
                taskbarNotifier1.Show(Localizer.GetString(BusinessFlowStringId.ShowMsg_AssemblyOrderProcessingSavedSuccessfully));
            }
            catch (DBConcurrencyException)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(BusinessFlowStringId.ErrorMsg_ReopenRecord));
                return false;
            }
            catch (StandardApplicationException err)
            {
                AppMessage.ShowErrorMessage(this, err.Message);
                return false;
            }
            catch (DataAccessException err)
            {
                AppMessage.ShowErrorMessage(this, err.Message);
                return false;
            }
            finally
            {
                this.Cursor = originalCursor;
            }

            // Reached only after a successful save, because every catch block returns first.
            ToggleARPButton();
            return true;
        }

        /// <summary>
        /// Follows the same rules as the other Toggle methods for the assembly request grid, but
        /// the buttons it drives are sbtnAOPRequest, sbtnAOPDel and sbtnAOPCancel.
        /// </summary>
        private void ToggleARPButton()
        {
            if (gvARP.RowCount >= 1 || myAOPEntities.HasAsmRProcessingChanged)
                sbtnAOPRequest.Enabled = true;
            else
                sbtnAOPRequest.Enabled = false;

            if (gvARP.FocusedRowHandle >= 0)
            {
                sbtnAOPDel.Enabled = true;
                sbtnAOPCancel.Enabled = gvARP.GetDataRow(gvARP.FocusedRowHandle).RowState != DataRowState.Added;
            }
            else
            {
                sbtnAOPDel.Enabled = false;
                sbtnAOPCancel.Enabled = false;
            }
        }

        private void gvARP_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            ToggleARPButton();
            SetSummaryStatus();
            SetViewMode();
        }

        private void gvARP_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            DataRow dataRow = ((GridView)sender).GetDataRow(((GridView)sender).FocusedRowHandle);

            // An assembly request row with an ASMDocKey is locked from editing.
            if (dataRow != null && dataRow["ASMDocKey"] != DBNull.Value)
                e.Cancel = true;
        }

        private void sbtnAOPCancel_Click(object sender, EventArgs e)
        {
            AcceptEdit();

            DataRow dataRow = gvARP.GetDataRow(gvARP.FocusedRowHandle);

            // Only the focused assembly request row is needed here. Unlike the other Cancel
            // handlers, no row from gvAOProcessing is required.
            if (dataRow != null)
            {
                if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(BusinessFlowStringId.ConfirmMsg_CancelAssemblyRequest)))
                {
                    try
                    {
                        myAOPEntities.DeleteAsmRDetail(CYDETOR.Data.Convert.ToInt64(dataRow["DocKey"]));
                        // The row is deleted and then saved straight away. If the save's checks
                        // fail, SaveAssemblyRequest shows its own message and the row stays
                        // deleted in memory.
                        SaveAssemblyRequest();
                    }
                    catch (BusinessFlowException err)
                    {
                        AppMessage.ShowErrorMessage(this, err.Message);
                    }
                }
            }
            ToggleARPButton();
        }

        #region RecordLinker Handler
        /// <summary>
        /// Pushes a saved data set to each open instance of this form, skipping forms that are
        /// hidden or have no entities loaded. When called off the UI thread, Invoke runs the merge
        /// on the form's own thread and waits for it to finish, because controls may only be
        /// touched from that thread.
        /// </summary>
        public static void RecordUpdated(DataSet dataset, UpdateType updateType)
        {
            for (int i = 0; i < myInstance.Count; i++) 
            {
                FormAOProcessing frm = (FormAOProcessing)myInstance[i];
                if (frm.AOPEntities != null && frm.Visible)
                {
                    if (frm.InvokeRequired)
                        frm.Invoke(new OnRecordUpdatedDelegate(OnRecordUpdated), new object[] { dataset, frm.AOPEntities, updateType });
                    else
                        OnRecordUpdated(dataset, frm.AOPEntities, updateType);
                }
            }
        }

        /// <summary>
        /// Merges incoming rows that belong to this form's DocKey into copies of the matching
        /// tables and recomputes Summary on those copies. Only Summary is then written back to the
        /// live rows found by DocKey, so other incoming columns and unmatched rows never reach the
        /// live tables. Update types other than the three handled are ignored.
        /// </summary>
        private static void OnRecordUpdated(DataSet dataSet, AOProcessingEntities aopEntities, UpdateType updateType)
        {
            if (updateType == UpdateType.PRProcessing)
            {
                // DataTable.Copy keeps the schema, including the primary key that the Rows.Find
                // calls below depend on.
                System.Data.DataTable existingPRP = aopEntities.Data.Tables["PurchaseRequestProcessing"].Copy();
                System.Data.DataTable existingPRDetail = aopEntities.Data.Tables["PurchaseRequestProcessingPO"].Copy();

                //Refresh existing PRP and PRDetail
                foreach (System.Data.DataRow dataRow in dataSet.Tables["PurchaseRequestProcessing"].Rows)
                if (CYDETOR.Data.Convert.ToInt64(dataRow["FromDocKey"]) == aopEntities.DocKey)
                {
                    // Rows.Find looks the row up by the primary key value DocKey. An unmatched key
                    // yields a new row of the copied table.
                    System.Data.DataRow existingRow = existingPRP.Rows.Find(dataRow["DocKey"]);
                    if (existingRow == null)
                        existingRow = existingPRP.NewRow();

                    existingRow.BeginEdit();
                    // Every incoming column is copied, so each column of the incoming table must
                    // also exist in the copied table.
                    foreach (DataColumn dataColumn in dataSet.Tables["PurchaseRequestProcessing"].Columns)
                        existingRow[dataColumn.ColumnName] = dataRow[dataColumn.ColumnName];
                    existingRow.EndEdit();
                }

                foreach (System.Data.DataRow dataRow in dataSet.Tables["PurchaseRequestProcessingPO"].Rows)
                if (CYDETOR.Data.Convert.ToInt64(dataRow["FromDocKey"]) == aopEntities.DocKey)
                {
                    System.Data.DataRow existingRow = existingPRDetail.Rows.Find(dataRow["DocKey"]);
                    if (existingRow == null)
                        existingRow = existingPRDetail.NewRow();

                    existingRow.BeginEdit();
                    // Here the columns of the copied detail table drive the copy, so each of them
                    // must exist in the incoming table.
                    foreach (DataColumn dataColumn in existingPRDetail.Columns)
                        existingRow[dataColumn.ColumnName] = dataRow[dataColumn.ColumnName];
                    existingRow.EndEdit();
                    // A new row stays Detached after EndEdit until it is added, so only unmatched
                    // detail rows are appended to the copy here.
                    if (existingRow.RowState == DataRowState.Detached)
                        existingPRDetail.Rows.Add(existingRow);
                }

                //Regenerate for summary
                AOProcessingDataAccess.GeneratePRPSummary(existingPRP, existingPRDetail);

                //Update summary to PRP grid
                foreach (System.Data.DataRow dataRow in existingPRP.Rows)
                {
                    // The summary computed on the copy is written back only to rows already in the
                    // live table. Rows that exist only in the copy are discarded.
                    System.Data.DataRow existingRow = aopEntities.Data.Tables["PurchaseRequestProcessing"].Rows.Find(dataRow["DocKey"]);
                    if (existingRow != null)
                    {
                        // For an Unchanged row, the summary update is accepted at once so the
                        // refresh alone does not leave the row Modified. Rows with pending edits
                        // keep their existing state.
                        if (existingRow.RowState == DataRowState.Unchanged)
                        {
                            existingRow.BeginEdit();
                            existingRow["Summary"] = dataRow["Summary"];
                            existingRow.EndEdit();
                            existingRow.AcceptChanges();
                        }
                        else
                        {
                            existingRow.BeginEdit();
                            existingRow["Summary"] = dataRow["Summary"];
                            existingRow.EndEdit();
                        }
                    }
                }
            }
            else if (updateType == UpdateType.ARProcessing)
            {
                // Assembly request rows are matched on AODocKey instead of FromDocKey, and only
                // columns present in both tables are copied.
                System.Data.DataTable existingAOP = aopEntities.Data.Tables["AssemblyRequestProcessing"].Copy();
                foreach (System.Data.DataRow dataRow in dataSet.Tables["AssemblyRequestProcessing"].Rows)
                if (CYDETOR.Data.Convert.ToInt64(dataRow["AODocKey"]) == aopEntities.DocKey)
                {
                    System.Data.DataRow existingRow = existingAOP.Rows.Find(dataRow["DocKey"]);
                    if (existingRow == null)
                        existingRow = existingAOP.NewRow();

                    existingRow.BeginEdit();
                    foreach (DataColumn dataColumn in existingAOP.Columns)
                    {
                        if (dataRow.Table.Columns.Contains(dataColumn.ColumnName))
                            existingRow[dataColumn.ColumnName] = dataRow[dataColumn.ColumnName];
                    }
                    existingRow.EndEdit();
                }

                // This summary is recomputed from the one copied table alone, with no second
                // detail table as in the purchase request case.
                AOProcessingDataAccess.GenerateARPSummary(existingAOP);
                foreach (System.Data.DataRow dataRow in existingAOP.Rows)
                {
                    System.Data.DataRow existingRow = aopEntities.Data.Tables["AssemblyRequestProcessing"].Rows.Find(dataRow["DocKey"]);
                    if (existingRow != null)
                    {
                        // As above, the summary refresh is accepted on Unchanged rows so only real
                        // user edits remain pending.
                        if (existingRow.RowState == DataRowState.Unchanged)
                        {
                            existingRow.BeginEdit();
                            existingRow["Summary"] = dataRow["Summary"];
                            existingRow.EndEdit();
                            existingRow.AcceptChanges();
                        }
                        else
                        {
                            existingRow.BeginEdit();
                            existingRow["Summary"] = dataRow["Summary"];
                            existingRow.EndEdit();
                        }
                    }
                }
            }
            else if (updateType == UpdateType.AORProcessing)
            {
                // Assembly order request rows are matched on FromDocKey, and incoming columns
                // missing from the copied table are skipped.
                System.Data.DataTable existingAORP = aopEntities.Data.Tables["AssemblyOrderRequestProcessing"].Copy();
                //Refresh existing Assembly Order Request assigned by AOProcessing
                foreach (System.Data.DataRow dataRow in dataSet.Tables["AssemblyOrderRequestProcessing"].Rows)
                if (CYDETOR.Data.Convert.ToInt64(dataRow["FromDocKey"]) == aopEntities.DocKey)
                {
                    System.Data.DataRow existingRow = existingAORP.Rows.Find(dataRow["DocKey"]);
                    if (existingRow == null)
                        existingRow = existingAORP.NewRow();

                    existingRow.BeginEdit();
                    foreach (DataColumn dataColumn in dataSet.Tables["AssemblyOrderRequestProcessing"].Columns)
                    {
                        if (existingRow.Table.Columns.Contains(dataColumn.ColumnName))
                            existingRow[dataColumn.ColumnName] = dataRow[dataColumn.ColumnName];
                    }
                    existingRow.EndEdit();
                }

                // Rows found only in the copy after this summary pass are again ignored when
                // writing back.
                AOProcessingDataAccess.GenerateAORPSummary(existingAORP);
                //Update summary to AORP grid
                foreach (System.Data.DataRow dataRow in existingAORP.Rows)
                {
                    System.Data.DataRow existingRow = aopEntities.Data.Tables["AssemblyOrderRequestProcessing"].Rows.Find(dataRow["DocKey"]);
                    if (existingRow != null)
                    {
                        // Unchanged rows have the new summary accepted immediately, while rows
                        // with pending edits keep their state.
                        if (existingRow.RowState == DataRowState.Unchanged)
                        {
                            existingRow.BeginEdit();
                            existingRow["Summary"] = dataRow["Summary"];
                            existingRow.EndEdit();
                            existingRow.AcceptChanges();
                        }
                        else
                        {
                            existingRow.BeginEdit();
                            existingRow["Summary"] = dataRow["Summary"];
                            existingRow.EndEdit();
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// The taskbar notifier is closed and released on every call, whether or not disposing is
        /// true. Removing the form from myInstance happens only on an explicit dispose, after which
        /// RecordUpdated no longer visits this form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (taskbarNotifier1 != null)
            {
                taskbarNotifier1.Close();
                taskbarNotifier1.Dispose();
                taskbarNotifier1 = null;
            }
            if (disposing)
            {
                myInstance.Remove(this);
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
