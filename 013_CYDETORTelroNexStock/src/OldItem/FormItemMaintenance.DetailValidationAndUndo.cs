/*
 * Validates the item form's detail tables, commits pending edits from bound editors and grids,
 * asks whether to save when the form closes, and handles the per-tab undo buttons and the
 * copy-from-another-item command. Each Validate method checks its rules in a fixed order and stops
 * at the first failure: it shows a message, switches to the tab holding the bad row, focuses its
 * grid and returns false, so a caller can stop at the first false result. AcceptEdit and
 * AcceptGridEdit write values still being edited into the tables of myItemMaint, and CheckClose
 * and the copy command call them before reading those tables. Every undo handler does nothing in
 * View mode and otherwise wraps its undo object's Undo in BeginUpdate/EndUpdate on the matching
 * grid view. The batch undo also repairs opening-balance rows and rebuilds the shared batch lookup
 * table, and the copy command detaches the item table's ColumnChanged handler while it pastes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.XtraBars;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Localization;
using CYDETOR.XtraUtils;

namespace CYDETOR.TelroNex.Stock.OldItem
{
    public partial class FormItemMaintenance : DevExpress.XtraEditors.XtraForm
	{
        // The form's fields and ItemCode are declared in FormItemMaintenance.Fields.cs and .Init.cs.

        private bool ValidateItemBatch()
        {
            // First rule: every batch row that is not deleted needs a BatchNo. Deleted rows are
            // skipped in all loops because reading a column of a deleted DataRow throws
            // DeletedRowInaccessibleException.
            foreach (DataRow row in myItemMaint.ItemBatchTable.Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    // DBNull.Value.ToString() returns an empty string, so both a null BatchNo and
                    // an empty text fail this test.
                    if (row["BatchNo"].ToString() == "")
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_FillBatchNo));
                        tabCtrDtlItem.SelectedTabPage = tabItemBatch;
                        grdctrItemBatch.Focus();
                        return false;
                    }
                }
            }

            // Second rule: each opening-balance row that names a batch must name one that exists
            // in ItemBatchTable.
            foreach (DataRow row in myItemMaint.ItemOpeningTable.Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    // Opening rows with a null BatchNo are allowed and skip the lookup; only
                    // non-null values must match a batch row.
                    if (row["BatchNo"] != DBNull.Value)
                    {
                        string batchno = row["BatchNo"].ToString();
                        bool found = false;
                        // Select() with no filter returns only current rows, so deleted batch rows
                        // cannot satisfy the match. This comparison is case-sensitive, unlike the
                        // duplicate check further down.
                        foreach (DataRow batchRow in myItemMaint.ItemBatchTable.Select())
                        {
                            if (batchRow["BatchNo"].ToString() == batchno)
                            {
                                found = true;
                            }
                        }

                        if (!found)
                        {
                            // The unknown value is cleared before the message is shown, so the row
                            // is left with no batch and validation still fails. For example, an
                            // opening row holding "B02" while the batch table only has "B01"
                            // becomes null, and the message reports "B02".
                            row.BeginEdit();
                            row["BatchNo"] = DBNull.Value;
                            row.EndEdit();

                            AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_InvalidBatchNo, batchno));
                            // Before the opening-balance tab is selected, the failing row's UOM is
                            // passed to SwitchUOMFocusRow, and the detail UOM tab control gets
                            // focus.
                            SwitchUOMFocusRow(row["UOM"].ToString());
                            tabCtrDtlUOM.Focus();
                            tabCtrDtlUOM.SelectedTabPage = tabOpenBal;
                            return false;
                        }
                    }
                }
            }

            // Third rule: a pairwise scan over all row indexes, where i != y keeps a row from
            // matching itself. Values are compared in upper case, so "b01" and "B01" count as
            // duplicates. Rows are read by index, which includes deleted rows, so the RowState
            // tests guard the column reads.
            for (int i = 0; i < myItemMaint.ItemBatchTable.Rows.Count; i++)
            {
                DataRow row = myItemMaint.ItemBatchTable.Rows[i];
                for (int y = 0; y < myItemMaint.ItemBatchTable.Rows.Count; y++)
                {
                    DataRow otherBatchRow = myItemMaint.ItemBatchTable.Rows[y];
                    if (row.RowState != DataRowState.Deleted && otherBatchRow.RowState != DataRowState.Deleted &&
                        i != y && row["BatchNo"].ToString().ToUpper() == otherBatchRow["BatchNo"].ToString().ToUpper())
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_NotAllowSameBatchNo));
                        tabCtrDtlItem.SelectedTabPage = tabItemBatch;
                        grdctrItemBatch.Focus();
                        return false;
                    }
                }
            }

            return true;
        }

        private bool ValidateItemReplacement()
        {
            // The same three-step pattern as the batch check: require a code, forbid duplicates
            // ignoring case, and forbid an item replacing itself.
            foreach (DataRow row in myItemMaint.ItemReplacementTable.Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    if (row["ReplacementItemCode"].ToString() == "")
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_FillReplacementItemCode));
                        tabCtrDtlItem.SelectedTabPage = tabReplacementItem;
                        grdctrReplacementItem.Focus();
                        return false;
                    }
                }
            }

            // The nested loop visits every ordered pair, so any duplicate is found at its lower
            // index first, and the method returns at once.
            for (int i = 0; i < myItemMaint.ItemReplacementTable.Rows.Count; i++)
            {
                DataRow row = myItemMaint.ItemReplacementTable.Rows[i];
                for (int y = 0; y < myItemMaint.ItemReplacementTable.Rows.Count; y++)
                {
                    DataRow otherReplacementRow = myItemMaint.ItemReplacementTable.Rows[y];
                    if (row.RowState != DataRowState.Deleted && otherReplacementRow.RowState != DataRowState.Deleted &&
                        i != y && row["ReplacementItemCode"].ToString().ToUpper() == otherReplacementRow["ReplacementItemCode"].ToString().ToUpper())
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_NotAllowSameReplacementItemCode));
                        tabCtrDtlItem.SelectedTabPage = tabReplacementItem;
                        grdctrReplacementItem.Focus();
                        return false;
                    }
                }
            }


            foreach (DataRow row in myItemMaint.ItemReplacementTable.Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    // The self-reference test compares against the row's own ItemCode column, not
                    // the form's item code editor, and ignores case.
                    if (row["ReplacementItemCode"].ToString().ToUpper() == row["ItemCode"].ToString().ToUpper())
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_NotAllowReplacementItemCodeItself));
                        tabCtrDtlItem.SelectedTabPage = tabReplacementItem;
                        grdctrReplacementItem.Focus();
                        return false;
                    }
                }
            }

            return true;
        }

        private bool ValidateItemSubCode()
        {
            // Sub codes follow the same rules as replacement items: non-empty, unique ignoring
            // case, and not equal to the row's ItemCode.
            foreach (DataRow row in myItemMaint.ItemSubCodeTable.Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    if (row["SubCode"].ToString() == "")
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_FillSubCode));
                        tabCtrDtlItem.SelectedTabPage = tabSubCode;
                        gridctrSubCode.Focus();
                        return false;
                    }
                }
            }

            for (int i = 0; i < myItemMaint.ItemSubCodeTable.Rows.Count; i++)
            {
                DataRow row = myItemMaint.ItemSubCodeTable.Rows[i];
                for (int y = 0; y < myItemMaint.ItemSubCodeTable.Rows.Count; y++)
                {
                    DataRow otherSubCodeRow = myItemMaint.ItemSubCodeTable.Rows[y];
                    // For example, sub codes "abc" and "ABC" on two live rows trip this test at
                    // the first of the two rows.
                    if (row.RowState != DataRowState.Deleted && otherSubCodeRow.RowState != DataRowState.Deleted &&
                        i != y && row["SubCode"].ToString().ToUpper() == otherSubCodeRow["SubCode"].ToString().ToUpper())
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_NotAllowSameSubItemCode));
                        tabCtrDtlItem.SelectedTabPage = tabSubCode;
                        gridctrSubCode.Focus();
                        return false;
                    }
                }
            }

            foreach (DataRow row in myItemMaint.ItemSubCodeTable.Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    // A sub code equal to the item's own code, ignoring case, is rejected here
                    // after the uniqueness scan has passed.
                    if (row["SubCode"].ToString().ToUpper() == row["ItemCode"].ToString().ToUpper())
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_NotAllowSubCodeItself));
                        tabCtrDtlItem.SelectedTabPage = tabSubCode;
                        gridctrSubCode.Focus();
                        return false;
                    }
                }
            }

            return true;
        }

        private bool ValidateItemBOM()
        {
            // Unlike the other checks, BOM rows are read through the grid view gvItemBOM and not
            // through ItemBOMTable, so positions are view row indexes. For each row only the first
            // failing check is reported, and fcol records which column to focus.
            for (int i = 0; i < gvItemBOM.RowCount; i++)
            {
                DevExpress.XtraGrid.Columns.GridColumn fcol = null;

                if (gvItemBOM.GetRowCellValue(i, this.colSubItemCode).ToString().Length == 0)
                {
                    AppMessage.ShowMessage(this, Localizer.GetString(OldItemStringId.ShowMessage_FillSubItemCode));
                    fcol = this.colSubItemCode;
                }
                else if ((CYDETOR.Data.Convert.ToDecimal(gvItemBOM.GetRowCellValue(i, this.colQty)) <= 0))
                {
                    // A quantity of zero or below is rejected; a sub item code must already be
                    // present before this check is reached.
                    AppMessage.ShowMessage(this, Localizer.GetString(OldItemStringId.ShowMessage_QuantityLargerThan0));
                    fcol = this.colQty;
                }
                else if (gvItemBOM.GetRowCellValue(i, this.colSubItemCode).ToString().ToUpper() == txtItemCode.EditValue.ToString().ToString().ToUpper())
                {
                    // A BOM line may not list the item being edited, compared with the text in
                    // txtItemCode ignoring case.
                    AppMessage.ShowMessage(this, Localizer.GetString(OldItemStringId.ShowMessage_ItemCodeCannotHaveSubItemCode));
                    fcol = this.colSubItemCode;
                }

                // A non-null fcol means one of the three checks failed on row i. The row is
                // selected and fcol is focused before the BOM tab is shown, so the user lands on
                // the bad cell.
                if (fcol != null)
                {
                    gvItemBOM.ClearSelection();
                    gvItemBOM.FocusedRowHandle = i;
                    gvItemBOM.SelectRow(i);
                    gvItemBOM.FocusedColumn = fcol;
                    tabCtrDtlItem.SelectedTabPage = tabBOM;
                    grdctrItemBOM.Focus();
                    return false;
                }
            }

            // Duplicate sub item codes are found by comparing every ordered pair of view rows. The
            // message gets 1-based positions: indexes 0 and 2 are reported as "1" and "3".
            for (int i = 0; i < gvItemBOM.RowCount; i++)
            {
                for (int x = 0; x < gvItemBOM.RowCount; x++)
                {
                    if (i != x)
                    {
                        if (gvItemBOM.GetRowCellValue(i, this.colSubItemCode).ToString().ToUpper() == gvItemBOM.GetRowCellValue(x, this.colSubItemCode).ToString().ToUpper())
                        {
                            AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_NotAllowSameSubItemCode, (i + 1).ToString(), (x + 1).ToString()));
                            gvItemBOM.ClearSelection();
                            gvItemBOM.FocusedRowHandle = i;
                            gvItemBOM.SelectRow(i);
                            gvItemBOM.FocusedColumn = this.colSubItemCode;
                            tabCtrDtlItem.SelectedTabPage = tabBOM;
                            grdctrItemBOM.Focus();
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        private void AcceptEdit()
        {
            // EndCurrentEdit on each table's binding manager writes pending edits from bound
            // editors into the current row. The ten tables are skipped when myItemMaint is null,
            // but AcceptGridEdit still runs in every case.
            if (myItemMaint != null)
            {
                BindingContext[myItemMaint.ItemTable].EndCurrentEdit();
                BindingContext[myItemMaint.ItemBatchTable].EndCurrentEdit();
                BindingContext[myItemMaint.ItemBOMTable].EndCurrentEdit();
                BindingContext[myItemMaint.ItemPriceTable].EndCurrentEdit();
                BindingContext[myItemMaint.ItemPriceCustTable].EndCurrentEdit();
                BindingContext[myItemMaint.ItemPriceSuppTable].EndCurrentEdit();
                BindingContext[myItemMaint.ItemUOMTable].EndCurrentEdit();
                BindingContext[myItemMaint.ItemOpeningTable].EndCurrentEdit();
                BindingContext[myItemMaint.ItemReplacementTable].EndCurrentEdit();
                BindingContext[myItemMaint.ItemSubCodeTable].EndCurrentEdit();
            }

            AcceptGridEdit();
        }

        private void AcceptGridEdit()
        {
            // Passes every detail grid view on the form, nine in all, to GridViewUtils.UpdateData.
            // It is called at the end of AcceptEdit and separately before the copy command opens
            // its search dialog.
            GridViewUtils.UpdateData(gvItemUOM);
            GridViewUtils.UpdateData(gvOBal);
            GridViewUtils.UpdateData(gvItemPrice);
            GridViewUtils.UpdateData(gvSupplier);
            GridViewUtils.UpdateData(gvCust);
            GridViewUtils.UpdateData(gvItemBatch);
            GridViewUtils.UpdateData(gvReplacement);
            GridViewUtils.UpdateData(gvSubCode);
            GridViewUtils.UpdateData(gvItemBOM);
        }

        private void CheckClose(CancelEventArgs e)
        {
            // Once myIsSaved is set, the close goes ahead with no prompt and no modification
            // checks.
            if (myIsSaved)
                return;

            // Edits are committed first so the modification checks below see values the user is
            // still typing.
            AcceptEdit();

            try
            {
                // The item and UOM tables use their own checks that also take myIsNew; the other
                // detail tables use IsModified. Since && binds tighter than ||, the POS price plan
                // table is only checked when the POS plug-ins are installed.
                if (myItemMaint.IsItemModified(myItemMaint.ItemTable, myIsNew) ||
                    myItemMaint.IsModified(myItemMaint.ItemPriceTable) ||
                    myItemMaint.IsModified(myItemMaint.ItemPriceCustTable) ||
                    myItemMaint.IsModified(myItemMaint.ItemPriceSuppTable) ||
                    myItemMaint.IsUOMModified(myItemMaint.ItemUOMTable, myIsNew) ||
                    myItemMaint.IsModified(myItemMaint.ItemOpeningTable) ||
                    myItemMaint.IsModified(myItemMaint.ItemBatchTable) ||
                    myItemMaint.IsModified(myItemMaint.ItemReplacementTable) ||
                    myItemMaint.IsModified(myItemMaint.ItemSubCodeTable) ||
                    myItemMaint.IsModified(myItemMaint.ItemBOMTable) ||
                    POSHelper.IsPOSPlugInsInstalled() && myItemMaint.IsModified(this.ucposPricePlan1.PricePlanTable)
                    )
                {
                    // The form is activated before the prompt is shown.
                    base.Activate();

                    DialogResult dr = AppMessage.ShowConfirmSaveChangesMessage(this);

                    // Yes keeps the form open if Save returns false and clears DialogResult to
                    // None so the dialog does not close; a successful save sets DialogResult to
                    // OK.
                    if (dr == DialogResult.Yes)
                    {
                        e.Cancel = !Save();
                        if (e.Cancel)
                            base.DialogResult = DialogResult.None;
                        else
                            base.DialogResult = DialogResult.OK;
                    }
                    else if (dr == DialogResult.No)
                    {
                        // No discards the changes by marking the form as saved, so a later call to
                        // CheckClose returns at once.
                        this.myIsSaved = true;
                        e.Cancel = false;
                    }
                    else
                    {
                        // Any other answer, such as Cancel, keeps the form open.
                        e.Cancel = true;
                        base.DialogResult = DialogResult.None;
                    }
                }
                else
                    e.Cancel = false;
            }
            catch (AppException ex)
            {
                // An AppException from the checks or from Save is shown, and the close is
                // cancelled.
                AppMessage.ShowErrorMessage(this, ex.Message);
                e.Cancel = true;
            }
        }

        private void barbtnItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The item undo does no grid BeginUpdate/EndUpdate pairing, unlike the detail undo
            // handlers below.
            if (myAction == FormEntryAction.View)
                return;

            myItemUndo.Undo();
        }

        private void barbtnOpeningBalance_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (myAction == FormEntryAction.View)
                return;

            // BeginUpdate and EndUpdate bracket the undo so the grid redraws once after the table
            // is restored.
            gvOBal.BeginUpdate();
            myOpeningBalanceUndo.Undo();
            gvOBal.EndUpdate();
        }

        private void barbtnPriceBook_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (myAction == FormEntryAction.View)
                return;

            gvItemPrice.BeginUpdate();
            myPriceBookUndo.Undo();
            gvItemPrice.EndUpdate();

            // After undoing price book rows, DisableEditingForGrid is called again; the customer
            // and supplier undos do the same.
            DisableEditingForGrid();
        }

        private void barbtnCustomer_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (myAction == FormEntryAction.View)
                return;

            gvCust.BeginUpdate();
            myCustomerUndo.Undo();
            gvCust.EndUpdate();

            DisableEditingForGrid();
        }

        private void barbtnSupplier_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (myAction == FormEntryAction.View)
                return;

            gvSupplier.BeginUpdate();
            mySupplierUndo.Undo();
            gvSupplier.EndUpdate();

            DisableEditingForGrid();
        }

        private void barbtnItemReplacement_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (myAction == FormEntryAction.View)
                return;

            gvReplacement.BeginUpdate();
            myItemReplacementUndo.Undo();
            gvReplacement.EndUpdate();
        }

        private void barbtnItemSubCode_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (myAction == FormEntryAction.View)
                return;

            gvSubCode.BeginUpdate();
            myItemSubCodeUndo.Undo();
            gvSubCode.EndUpdate();
        }

        private void barbtnItemBatch_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (myAction == FormEntryAction.View)
                return;

            gvItemBatch.BeginUpdate();
            myItemBatchUndo.Undo();
            gvItemBatch.EndUpdate();

            // After batch rows are undone, each opening-balance row whose BatchNo no longer
            // matches a batch row is cleared to DBNull. The value is passed through
            // StringHelper.ToSingleQuoteString before being placed inside the quoted filter. A
            // null BatchNo becomes '' in the filter and, when no batch row matches that, is set to
            // DBNull again.
            foreach (DataRow row in myItemMaint.ItemOpeningTable.Select())
            {
                if (myItemMaint.ItemBatchTable.Select("BatchNo = '" + StringHelper.ToSingleQuoteString(row["BatchNo"].ToString()) + "'").Length == 0)
                {
                    row.BeginEdit();
                    row["BatchNo"] = DBNull.Value;
                    row.EndEdit();
                }
            }

            // The batch lookup builder comes from
            // DefaultLookupEditBuilder.GetOrCreate(myDBSetting) and is locked while its table is
            // cleared and refilled.
            lock (TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemBatchLookupEditBuilder)
            {
                DataTable table = ((TelroNex.XtraUtils.LookupEditBuilder.LookupEditBuilderEx)TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemBatchLookupEditBuilder).GetDataTable();
                table.Clear();

                // Only batch rows that are not deleted and have a non-empty BatchNo are copied,
                // with their description, dates and balance quantity.
                foreach (DataRow parentRow in myItemMaint.ItemBatchTable.Rows)
                {
                    if (parentRow.RowState != DataRowState.Deleted)
                    {
                        if (parentRow["BatchNo"].ToString().Length != 0)
                        {
                            DataRow row = table.NewRow();
                            row.BeginEdit();
                            row["BatchNo"] = parentRow["BatchNo"];
                            row["Description"] = parentRow["Description"];
                            row["ManufacturedDate"] = parentRow["ManufacturedDate"];
                            row["ExpiryDate"] = parentRow["ExpiryDate"];
                            row["BalQty"] = parentRow["BalQty"];
                            row.EndEdit();

                            table.Rows.Add(row);
                        }
                    }
                }

                // One extra row with a DBNull BatchNo and the description text "null" is always
                // appended after the real batches.
                DataRow noBatchRow = table.NewRow();
                noBatchRow.BeginEdit();
                noBatchRow["BatchNo"] = DBNull.Value;
                noBatchRow["Description"] = "null";
                noBatchRow.EndEdit();
                table.Rows.Add(noBatchRow);

                // The refilled lookup table is sorted by BatchNo through its default view.
                table.DefaultView.Sort = "BatchNo";
            }

            // The opening-balance grid is passed to GridViewUtils.UpdateData last, after its
            // BatchNo values may have been cleared above.
            GridViewUtils.UpdateData(gvOBal);
        }

        private void barbtnItemBOM_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (myAction == FormEntryAction.View)
                return;

            gvItemBOM.BeginUpdate();
            myItemBOMUndo.Undo();
            gvItemBOM.EndUpdate();
        }

        private void sbtnOpenBalUndo_Click(object sender, EventArgs e)
        {
            // The button handlers reuse the toolbar handlers with null arguments, which they never
            // read. Afterwards the related buttons are passed the grid's new DataRowCount to
            // re-evaluate their state.
            barbtnOpeningBalance_ItemClick(null, null);
            DisableButton(sbtnUp, gvOBal.DataRowCount, 2);
            DisableButton(sbtnDown, gvOBal.DataRowCount, 2);
        }

        private void sbtnPriceBookUndo_Click(object sender, EventArgs e)
        {
            // Pending values in the item code, UOM and fixed price editors and in the UOM and
            // price grids are committed before Undo runs. txtUOM and txtFixedPrice may have no
            // BindingManager, so they are checked for null; txtItemCode is not.
            txtItemCode.BindingManager.EndCurrentEdit();
            if (txtUOM.BindingManager != null)
                txtUOM.BindingManager.EndCurrentEdit();
            if (txtFixedPrice.BindingManager != null)
                txtFixedPrice.BindingManager.EndCurrentEdit();
            GridViewUtils.UpdateData(gvItemUOM);
            GridViewUtils.UpdateData(gvItemPrice);
            barbtnPriceBook_ItemClick(null, null);
        }

        private void sbtncustUndo_Click(object sender, EventArgs e)
        {
            // Same commit sequence as the price book undo, with the customer grid in place of the
            // price grid.
            txtItemCode.BindingManager.EndCurrentEdit();
            if (txtUOM.BindingManager != null)
                txtUOM.BindingManager.EndCurrentEdit();
            if (txtFixedPrice.BindingManager != null)
                txtFixedPrice.BindingManager.EndCurrentEdit();
            GridViewUtils.UpdateData(gvItemUOM);
            GridViewUtils.UpdateData(gvCust);
            barbtnCustomer_ItemClick(null, null);
        }

        private void sbtnSuppUndo_Click(object sender, EventArgs e)
        {
            // Same commit sequence again, with the supplier grid.
            txtItemCode.BindingManager.EndCurrentEdit();
            if (txtUOM.BindingManager != null)
                txtUOM.BindingManager.EndCurrentEdit();
            if (txtFixedPrice.BindingManager != null)
                txtFixedPrice.BindingManager.EndCurrentEdit();
            GridViewUtils.UpdateData(gvItemUOM);
            GridViewUtils.UpdateData(gvSupplier);
            barbtnSupplier_ItemClick(null, null);
        }

        private void sbtnReplamentUndo_Click(object sender, EventArgs e)
        {
            // The delete button is re-evaluated from the number of replacement rows left after the
            // undo.
            barbtnItemReplacement_ItemClick(null, null);
            DisableButton(sbtnReplacementDel, gvReplacement.DataRowCount, 1);
        }

        private void sbtnSubCodeUndo_Click(object sender, EventArgs e)
        {
            barbtnItemSubCode_ItemClick(null, null);
            DisableButton(sbtnSubCodeDel, gvSubCode.DataRowCount, 1);
        }

        private void sbtnItemBatchUndo_Click(object sender, EventArgs e)
        {
            // Runs the full batch undo, including the opening-balance cleanup and lookup rebuild,
            // before the delete button is re-evaluated.
            barbtnItemBatch_ItemClick(null, null);
            DisableButton(sbtnItemBatchDel, gvItemBatch.DataRowCount, 1);
        }

        private void sbtnBOMUndo_Click(object sender, EventArgs e)
        {
            barbtnItemBOM_ItemClick(null, null);
            DisableButton(sbtnBOMDel, gvItemBOM.DataRowCount, 1);
            // The BOM cost is recalculated because the undo may have restored different quantities
            // or sub items.
            UpdateBOMCost();
        }

        private void barbtnCopyFromOtherItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // All bound editors, including the customer and supplier fixed price editors, and all
            // grids are committed before the search dialog opens, so no half-finished edit is
            // overwritten by the paste.
            this.txtItemCode.BindingManager.EndCurrentEdit();
            if (this.txtUOM.BindingManager != null)
                this.txtUOM.BindingManager.EndCurrentEdit();
            if (this.txtFixedPrice.BindingManager != null)
                this.txtFixedPrice.BindingManager.EndCurrentEdit();
            if (this.txtCustFixedPrice.BindingManager != null)
                this.txtCustFixedPrice.BindingManager.EndCurrentEdit();
            if (this.txtSuppFixedPrice.BindingManager != null)
                this.txtSuppFixedPrice.BindingManager.EndCurrentEdit();

            AcceptGridEdit();
            using (TelroNex.Stock.Item.FormItemSearch f = new TelroNex.Stock.Item.FormItemSearch(myDBSetting, TelroNex.Stock.Item.Action.GeneralSearch))
            {
                if (f.ShowDialog() == DialogResult.OK)
                {
                    // Binding is suspended and dtblItem_ColumnChanged is detached so pasting many
                    // columns does not fire that handler for each change. Both are restored after
                    // the paste, even when no source item could be loaded.
                    this.txtItemCode.BindingManager.SuspendBinding();
                    myItemMaint.ItemTable.ColumnChanged -= new DataColumnChangeEventHandler(dtblItem_ColumnChanged);

                    // If the chosen item has no row or loading throws, a message is shown and
                    // source is set to null, so nothing is pasted.
                    StockItemMaintenance source = StockItemMaintenance.Create(myDBSetting);
                    try
                    {
                        source.EditItem(f.ItemCode);
                        if (source.ItemTable.Rows.Count < 1)
                        {
                            AppMessage.ShowMessage(this, Localizer.GetString(OldItemStringId.ShowMessage_RecordDoesNotExist));
                            source = null;
                        }
                    }
                    catch (Exception ex)
                    {
                        AppMessage.ShowErrorMessage(this, ex.Message);
                        source = null;
                    }
                    if (source != null)
                        myItemMaint.PasteFromItem(source.ItemDataSet);

                    // When multi-UOM is not enabled, the undo objects for the opening balance,
                    // price book, customer and supplier tabs are called with KeepCurrentChanges
                    // after the paste.
                    if (!TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiUOM.Enable)
                    {
                        this.myOpeningBalanceUndo.KeepCurrentChanges();
                        this.myPriceBookUndo.KeepCurrentChanges();
                        this.myCustomerUndo.KeepCurrentChanges();
                        this.mySupplierUndo.KeepCurrentChanges();
                    }

                    this.txtItemCode.BindingManager.ResumeBinding();
                    myItemMaint.ItemTable.ColumnChanged += new DataColumnChangeEventHandler(dtblItem_ColumnChanged);

                    // The UOM-filtered detail data is reset to the first UOM row, which requires
                    // ItemUOMTable to have at least one row.
                    myItemMaint.SubSubTabFilter(myItemMaint.ItemUOMTable.Rows[0]["UOM"].ToString());
                    UpdateBOMCost();
                }

                // This check runs whether or not the search dialog returned OK. If batch numbers
                // are turned off but QueryBatchRestriction reports a restriction for "OB" and the
                // current code, the batch option is forced back on; when stock control is also
                // off, it is forced on too, with a different message.
                if (!this.chkedtHasBatchNo.Checked && this.myItemMaint.QueryBatchRestriction("OB", this.txtItemCode.EditValue.ToString()))
                {
                    if (this.chkEdtStkCtl.Checked)
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_CannotDisableBatchNo));
                        this.chkedtHasBatchNo.Checked = true;
                    }
                    else
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_CannotDisableBatchNoAndStockControl));
                        this.chkedtHasBatchNo.Checked = true;
                        this.chkEdtStkCtl.Checked = true;
                    }
                }

                // Delete buttons, grid editing and the batch lookup are refreshed after the dialog
                // closes, whatever its result.
                DisableDelButton();
                DisableEditingForGrid();
                this.RefreshItemBatchLookupEdit();
            }
        }

    }
}
