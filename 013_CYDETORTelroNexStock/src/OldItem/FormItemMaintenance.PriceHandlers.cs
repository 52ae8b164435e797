/*
 * Handles the events for the item maintenance form: BOM cost calculation, the opening balance
 * grid, the price book grid, and the supplier and customer price grids with their detail editors.
 * Before a handler reads or changes rows, it calls GridViewUtils.UpdateData on the grid views
 * involved. The add handlers end pending edits on every grid and on the item code and UOM
 * bindings. They then take the UOM from the focused UOM row, have myItemMaint create a row for
 * that item code and UOM, focus that row and call SubSubTabFilter with the UOM. The BOM cost
 * follows cbAutoUpdateBOM: index 1 hands the work to myItemMaint.UpdateBOMCost, and index 2 sums
 * the sub-item costs in this file.
 */
using System;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using DevExpress.XtraEditors;
using DevExpress.Data;


using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.SearchFilter;
//CFIF-Manufacturing-BEGIN
//CFIF-Manufacturing-END
using CYDETOR.XtraUtils;


namespace CYDETOR.TelroNex.Stock.OldItem
{
    public partial class FormItemMaintenance : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Recomputes the BOM cost for the mode chosen in cbAutoUpdateBOM; any index other than 1
        /// or 2 does nothing. Mode 2 example: AssemblyCost 5 and one BOM row with Qty 2, looked-up
        /// unit cost 3 and OverheadCost 1 give 5 + 3*2 + 1 = 12. txtBOMCost shows 12 after
        /// rounding, and a UOM row with Rate 12 gets Cost 144.
        /// </summary>
        private void UpdateBOMCost()
        {
            if (cbAutoUpdateBOM.SelectedIndex == 1)
            {
                decimal costVal;
                try
                {
                    // The text box only decides whether the stored cost or zero is passed. The
                    // value passed comes from the AssemblyCost column of the first item row, not
                    // from the text typed in the box.
                    if (txtAssemblyCost.Text.Length != 0)
                    {
                        costVal = myItemMaint.UpdateBOMCost(CYDETOR.Data.Convert.ToDecimal(myItemMaint.ItemTable.Rows[0]["AssemblyCost"]));
                    }
                    else
                    {
                        costVal = myItemMaint.UpdateBOMCost(0);
                    }
                }
                catch (DataAccessException ex)
                {
                    CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
                    return;
                }
                txtBOMCost.Text = costVal.ToString();
            }
            else if (cbAutoUpdateBOM.SelectedIndex == 2)
            {
                // Mode 2 starts the total from the item's own stored assembly cost and then adds
                // each sub-item on top.
                decimal totalCost = CYDETOR.Data.Convert.ToDecimal(myItemMaint.ItemTable.Rows[0]["AssemblyCost"]);
                try
                {
                    foreach (DataRow dtRow in myItemMaint.ItemBOMTable.Select())
                    {
                        // BOM rows with an empty SubItemCode are skipped entirely, including their
                        // OverheadCost.
                        if (dtRow["SubItemCode"].ToString().Length != 0)
                        {
                            // Qty is used twice: once as the quantity argument of the cost lookup
                            // for today's date, and once as the multiplier of the unit cost it
                            // returns.
                            totalCost += myStockHelper.GetUpToDateUnitCost(dtRow["SubItemCode"].ToString(), CYDETOR.Data.Convert.ToDecimal(dtRow["Qty"].ToString()), System.DateTime.Now.Date) * CYDETOR.Data.Convert.ToDecimal(dtRow["Qty"].ToString());
                            totalCost += CYDETOR.Data.Convert.ToDecimal(dtRow["OverheadCost"]);
                        }
                    }
                }
                catch (DataAccessException ex)
                {
                    CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
                    return;
                }

                // Rounding with the database's cost decimal setting applies only to the displayed
                // BOM cost.
                DecimalSetting ds = DecimalSetting.GetOrCreate(myDBSetting);
                txtBOMCost.Text = ds.RoundCost(totalCost).ToString();

                //Update ItemUOM cost
                foreach (DataRow dtRow in myItemMaint.ItemUOMTable.Select())
                {
                    // Each UOM cost is the UOM Rate times the unrounded total, so it can carry
                    // more decimals than txtBOMCost shows.
                    dtRow["Cost"] = CYDETOR.Data.Convert.ToDecimal(dtRow["Rate"]) * totalCost;
                }
            }
        }

        /// <summary>
        /// Manual counterpart of mode 1, run only if CheckBOMBeforeUpdateCost passes. It passes the
        /// number typed in txtAssemblyCost, not the AssemblyCost column that UpdateBOMCost reads.
        /// </summary>
        private void sbtnUpdateCost_Click(object sender, EventArgs e)
        {
            if (!CheckBOMBeforeUpdateCost())
                return;

            decimal costVal;
            if (txtAssemblyCost.Text.Length != 0)
            {                
                costVal = myItemMaint.UpdateBOMCost(CYDETOR.Data.Convert.ToDecimal(txtAssemblyCost.Text));
            }
            else
            {
                costVal = myItemMaint.UpdateBOMCost(0);
            }
            txtBOMCost.Text = costVal.ToString();
        }

        /// <summary>
        /// Manual counterpart of mode 2, run only if CheckBOMBeforeUpdateCost passes. It starts
        /// from the typed assembly cost and, unlike UpdateBOMCost, includes BOM rows whatever their
        /// SubItemCode. Example: typed cost 2 and rows (Qty 1, unit cost 4, overhead 0) and (Qty 3,
        /// unit cost 1, overhead 0.5) give 2 + 4 + 3 + 0.5 = 9.5.
        /// </summary>
        private void sbtnUpToDateCost_Click(object sender, EventArgs e)
        {
            if (!CheckBOMBeforeUpdateCost())
                return;

            try
            {
                decimal totalCost = CYDETOR.Data.Convert.ToDecimal(txtAssemblyCost.Text);
                foreach (DataRow dtRow in myItemMaint.ItemBOMTable.Select())
                {
                    // As in the mode-2 recalculation in UpdateBOMCost, this adds the unit cost
                    // returned for the sub-item multiplied by Qty. Qty is also passed as the
                    // quantity argument of the lookup.
                    totalCost += myStockHelper.GetUpToDateUnitCost(dtRow["SubItemCode"].ToString(), CYDETOR.Data.Convert.ToDecimal(dtRow["Qty"].ToString()), System.DateTime.Now.Date) * CYDETOR.Data.Convert.ToDecimal(dtRow["Qty"].ToString());
                    // Overhead is added once per BOM row and is not multiplied by Qty.
                    totalCost += CYDETOR.Data.Convert.ToDecimal(dtRow["OverheadCost"]);
                }

                DecimalSetting ds = DecimalSetting.GetOrCreate(myDBSetting);
                txtBOMCost.Text = ds.RoundCost(totalCost).ToString();

                //Update ItemUOM cost
                foreach (DataRow dtRow in myItemMaint.ItemUOMTable.Select())
                {
                    // As in UpdateBOMCost, UOM costs use the unrounded total scaled by each row's
                    // Rate.
                    dtRow["Cost"] = CYDETOR.Data.Convert.ToDecimal(dtRow["Rate"]) * totalCost;
                }
            }
            catch (DataAccessException ex)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
                return;
            }
        }

        /// <summary>
        /// Changing the mode recalculates the cost right away under the new mode, then updates
        /// which BOM controls are shown.
        /// </summary>
        private void cbAutoUpdateBOM_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateBOMCost();
            SetVisibilityBOMControl();
        }

        /// <summary>
        /// Reruns the same mode-driven calculation as a mode change, without touching control
        /// visibility.
        /// </summary>
        private void sbtnRecalculate_Click(object sender, EventArgs e)
        {
            UpdateBOMCost();
        }

        /// <summary>
        /// For the SubItemCode column, the cell shows the raw code stored in the data row,
        /// replacing the display text the column's editor would produce.
        /// </summary>
        private void gvItemBOM_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            DataRow dtRow = this.gvItemBOM.GetDataRow(e.RowHandle);
            if (dtRow != null && e.Column.FieldName == "SubItemCode")
            {
                e.DisplayText = dtRow["SubItemCode"].ToString();
            }
        }

        /// <summary>
        /// While the BOM item lookup is being filtered by the code of the item being edited, a wait
        /// cursor is shown. The finally block puts back the previous cursor even when the filter
        /// throws.
        /// </summary>
        private void repositoryluedtBOMItemCode_Enter(object sender, EventArgs e)
        {
            System.Windows.Forms.Cursor oldCursor = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            try
            {
                // Nothing is filtered until both the lookup helper and the maintenance object
                // exist.
                if (myItemBOMLookupEdit != null && myItemMaint != null)
                    myItemBOMLookupEdit.FilterItemCode(myItemMaint.ItemTable.Rows[0]["ItemCode"].ToString());
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = oldCursor;
            }
        }

        #region Item BOM event handler
        /// <summary>
        /// Moves the focused BOM row up one position; sbtnBomDown does the reverse.
        /// </summary>
        private void sbtnBomUp_Click(object sender, EventArgs e)
        {
            GridViewUtils.MoveUp(this.gvItemBOM);
        }

        private void sbtnBomDown_Click(object sender, EventArgs e)
        {
            GridViewUtils.MoveDown(this.gvItemBOM);
        }
        #endregion

        #region Opening Balance event handler

        /// <summary>
        /// Deletes the focused opening balance row after confirmation. Negative row handles are not
        /// data rows, so no prompt is shown for them.
        /// </summary>
        private void sbtnOpenBalDel_Click(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData((GridView)this.gvOBal);
            int iRow = this.gvOBal.FocusedRowHandle;

            if (iRow >= 0)
            {
                if (AppMessage.ShowConfirmMessage(Localizer.GetString((Enum)OldItemStringId.ConfirmMessage_DeleteOpeningBalance)))
                {
                    this.gvOBal.DeleteRow(iRow);
                }
            }
            // The up/down buttons are refreshed from the remaining row count whether or not the
            // user confirmed the delete.
            DisableButton(this.sbtnUp, this.gvOBal.DataRowCount, 2);
            DisableButton(this.sbtnDown, this.gvOBal.DataRowCount, 2);
        }

        /// <summary>
        /// Adds an opening balance row for the focused UOM. Edits in all five grids and in the item
        /// code and UOM bindings are ended first, so the new row is built on values already written
        /// to the data rows.
        /// </summary>
        private void sbtnOpenBalAdd_Click(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData((GridView)this.gvOBal);
            GridViewUtils.UpdateData((GridView)this.gvItemUOM);
            GridViewUtils.UpdateData((GridView)this.gvCust);
            GridViewUtils.UpdateData((GridView)this.gvItemPrice);
            GridViewUtils.UpdateData((GridView)this.gvSupplier);

            this.txtItemCode.BindingManager.EndCurrentEdit();
            // txtUOM may have no binding manager, so its edit is ended only when one exists.
            if (this.txtUOM.BindingManager != null)
            { this.txtUOM.BindingManager.EndCurrentEdit(); }

            // The UOM of the new row comes from whichever UOM row is focused in gvItemUOM.
            DataRow dtRow = this.gvItemUOM.GetDataRow(this.gvItemUOM.FocusedRowHandle);

            myItemMaint.InitialOBalNewRow(this.txtItemCode.EditValue.ToString(), dtRow["UOM"]);

            // Focusing the last row and opening the editor on its first visible column assumes
            // InitialOBalNewRow appended the new row at the end.
            this.gvOBal.FocusedRowHandle = this.gvOBal.RowCount - 1;
            if (this.gvOBal.VisibleColumns.Count > 0) this.gvOBal.FocusedColumn = this.gvOBal.VisibleColumns[0];
            this.gvOBal.ShowEditor();

            // Narrows the sub-tab grids to the UOM just used, so the new row stays visible.
            myItemMaint.SubSubTabFilter(dtRow["UOM"].ToString());

            DisableButton(this.sbtnUp, this.gvOBal.DataRowCount, 2);
            DisableButton(this.sbtnDown, this.gvOBal.DataRowCount, 2);
        }

        /// <summary>
        /// Keeps the state of the delete button in step with the focused row; the price book,
        /// supplier and customer grids do the same.
        /// </summary>
        private void gvOBal_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            DisableDelButton();
        }

        private void sbtnUp_Click(object sender, EventArgs e)
        {
            GridViewUtils.MoveUp(this.gvOBal);
        }

        private void sbtnDown_Click(object sender, EventArgs e)
        {
            GridViewUtils.MoveDown(this.gvOBal);
        }

        /// <summary>
        /// Same display override as the BOM grid, applied to the Location column.
        /// </summary>
        private void gvOBal_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            DataRow dtRow = this.gvOBal.GetDataRow(e.RowHandle);
            if (dtRow != null && e.Column.FieldName == "Location")
            {
                e.DisplayText = dtRow["Location"].ToString();
            }
        }
        #endregion

        #region Price Book Event Handler
        private void gvItemPrice_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            DisableDelButton();
        }

        /// <summary>
        /// The price book grid is updated before ItemPriceUseFixedPriceChanged runs, so the changed
        /// checkbox is handled against the current price row.
        /// </summary>
        private void chkedtUseFixedPrice_CheckedChanged(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData((GridView)this.gvItemPrice);
            ItemPriceUseFixedPriceChanged();
        }

        /// <summary>
        /// Deletes the focused price book row after confirmation, then resets grid editing through
        /// DisableEditingForGrid whether or not the row was deleted.
        /// </summary>
        private void sbtnPriceBookDel_Click(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData((GridView)this.gvItemPrice);
            int iRow = this.gvItemPrice.FocusedRowHandle;
            if (AppMessage.ShowConfirmMessage(Localizer.GetString((Enum)OldItemStringId.ConfirmMessage_DeletePriceBook)))
            {
                this.gvItemPrice.DeleteRow(iRow);
            }
            DisableEditingForGrid();
        }

        /// <summary>
        /// Adds a price book entry for the focused UOM in the same sequence as the opening balance
        /// add, then moves focus to the price category lookup so the user can fill in the new
        /// entry.
        /// </summary>
        private void sbtnPriceBookAdd_Click(object sender, EventArgs e)
        {
            this.txtItemCode.BindingManager.EndCurrentEdit();
            if (this.txtUOM.BindingManager != null)
            { this.txtUOM.BindingManager.EndCurrentEdit(); }

            GridViewUtils.UpdateData((GridView)this.gvItemUOM);
            GridViewUtils.UpdateData((GridView)this.gvItemPrice);
            GridViewUtils.UpdateData((GridView)this.gvCust);
            GridViewUtils.UpdateData((GridView)this.gvOBal);
            GridViewUtils.UpdateData((GridView)this.gvSupplier);

            DataRow dtRow = this.gvItemUOM.GetDataRow(this.gvItemUOM.FocusedRowHandle);

            myItemMaint.InitialPriceBookNewRow(this.txtItemCode.EditValue.ToString(), dtRow["UOM"]);
            this.gvItemPrice.FocusedRowHandle = this.gvItemPrice.RowCount - 1;

            myItemMaint.SubSubTabFilter(dtRow["UOM"].ToString());

            this.luEdtPriceCategory.Focus();

            DisableEditingForGrid();
        }

        /// <summary>
        /// Supplier counterpart of the price book add: it creates a supplier price row for the item
        /// and focused UOM, then focuses the supplier account lookup.
        /// </summary>
        private void sbtnSuppAdd_Click(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData((GridView)this.gvSupplier);
            GridViewUtils.UpdateData((GridView)this.gvCust);
            GridViewUtils.UpdateData((GridView)this.gvItemUOM);
            GridViewUtils.UpdateData((GridView)this.gvOBal);
            GridViewUtils.UpdateData((GridView)this.gvItemPrice);

            this.txtItemCode.BindingManager.EndCurrentEdit();
            if (this.txtUOM.BindingManager != null)
            { this.txtUOM.BindingManager.EndCurrentEdit(); }

            DataRow dtRow = this.gvItemUOM.GetDataRow(this.gvItemUOM.FocusedRowHandle);

            myItemMaint.InitialItemPriceSupp(this.txtItemCode.EditValue.ToString(), dtRow["UOM"]);
            this.gvSupplier.FocusedRowHandle = this.gvSupplier.RowCount - 1;
            myItemMaint.SubSubTabFilter(dtRow["UOM"].ToString());

            this.luedtSuppAccNo.Focus();

            DisableEditingForGrid();
        }

        /// <summary>
        /// Deletes the focused supplier price row after confirmation and resets grid editing either
        /// way.
        /// </summary>
        private void sbtnSuppDel_Click(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData((GridView)this.gvSupplier);
            int iRow = this.gvSupplier.FocusedRowHandle;
            if (AppMessage.ShowConfirmMessage(Localizer.GetString((Enum)OldItemStringId.ConfirmMessage_DeleteSupplierItemPrice)))
            {
                this.gvSupplier.DeleteRow(iRow);
            }
            DisableEditingForGrid();
        }

        /// <summary>
        /// Customer counterpart of the price book add: it creates a customer price row for the item
        /// and focused UOM, then focuses the customer account lookup.
        /// </summary>
        private void sbtnCustAdd_Click(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData((GridView)this.gvCust);
            GridViewUtils.UpdateData((GridView)this.gvItemUOM);
            GridViewUtils.UpdateData((GridView)this.gvOBal);
            GridViewUtils.UpdateData((GridView)this.gvItemPrice);
            GridViewUtils.UpdateData((GridView)this.gvSupplier);


            this.txtItemCode.BindingManager.EndCurrentEdit();
            if (this.txtUOM.BindingManager != null)
            { this.txtUOM.BindingManager.EndCurrentEdit(); }

            DataRow dtRow = this.gvItemUOM.GetDataRow(this.gvItemUOM.FocusedRowHandle);

            myItemMaint.InitialItemPriceCust(this.txtItemCode.EditValue.ToString(), dtRow["UOM"]);
            this.gvCust.FocusedRowHandle = this.gvCust.RowCount - 1;
            myItemMaint.SubSubTabFilter(dtRow["UOM"].ToString());

            this.luedtCustAccNo.Focus();

            DisableEditingForGrid();
        }

        /// <summary>
        /// Deletes the focused customer price row after confirmation and resets grid editing either
        /// way.
        /// </summary>
        private void sbtnCustDel_Click(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData((GridView)this.gvCust);
            int iRow = this.gvCust.FocusedRowHandle;
            if (AppMessage.ShowConfirmMessage(Localizer.GetString((Enum)OldItemStringId.ConfirmMessage_DeleteCustomerItemPrice)))
            {
                this.gvCust.DeleteRow(iRow);
            }
            DisableEditingForGrid();
        }

        /// <summary>
        /// The supplier item code and reference are written to the grid on every edit-value change,
        /// not only when the editor is validated.
        /// </summary>
        private void txtSuppItemCode_EditValueChanged(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData((GridView)this.gvSupplier);
        }

        private void txtSuppRef_EditValueChanged(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData((GridView)this.gvSupplier);
        }

        private void gvSupplier_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            DisableDelButton();
        }

        private void gvCust_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            DisableDelButton();
        }
        #endregion

        #region ItemPrice UOM Change Event Handler

        /// <summary>
        /// Keeps quantity breaks strictly rising between two adjacent columns. If qty2 is set and
        /// qty1 is set and not below it, the error is shown, qty2 is cleared to DBNull and its
        /// editor gets focus again. Example: Qty1 10 with Qty2 10 clears Qty2, while Qty2 11 is
        /// kept. The check returns early if the row is null or qty2 is empty, and skips the
        /// comparison if qty1 is empty. Only the adjacent pair is compared, so Qty3 is checked
        /// against Qty2 alone.
        /// </summary>
        private void CheckTextEditPriceByQty(DataRow dtRow, string qty1, string qty2, DevExpress.XtraEditors.TextEdit txtEdt)
        {
            if (dtRow == null) return;
            if (dtRow[qty2] is DBNull) return;
            if (!(dtRow[qty1] is DBNull) && CYDETOR.Data.Convert.ToDecimal(dtRow[qty1]) >= CYDETOR.Data.Convert.ToDecimal(dtRow[qty2]))
            {
                // The column names passed in fill the error message, for example "Qty1" and
                // "Qty2".
                AppMessage.ShowErrorMessage(this, Localizer.GetString((Enum)OldItemStringId.ErrorMessage_Qty1CannotLessThanQty2, qty1, qty2));
                dtRow.BeginEdit();
                dtRow[qty2] = System.DBNull.Value;
                dtRow.EndEdit();
                txtEdt.Focus();
            }
        }

        /// <summary>
        /// The price, fixed-price and plain quantity editors only write their value to the focused
        /// price book row when they are validated.
        /// </summary>
        private void txtFixedPrice_Validated(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData((GridView)this.gvItemPrice);
        }

        private void txtPrice1_Validated(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData((GridView)this.gvItemPrice);
        }

        private void txtPrice2_Validated(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData((GridView)this.gvItemPrice);
        }

        private void txtPrice3_Validated(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData((GridView)this.gvItemPrice);
        }

        private void txtPrice4_Validated(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData((GridView)this.gvItemPrice);
        }

        /// <summary>
        /// Qty1 is the first break, so there is nothing below it to compare with and only the write
        /// happens.
        /// </summary>
        private void txtQty1_Validated(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData((GridView)this.gvItemPrice);
        }

        /// <summary>
        /// Each later break is written first and then checked against the break before it; the
        /// check runs only when a data row is focused.
        /// </summary>
        private void txtQty2_Validated(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData((GridView)this.gvItemPrice);
            if (gvItemPrice.FocusedRowHandle >= 0)
            {
                DataRow dtRow = this.gvItemPrice.GetDataRow(gvItemPrice.FocusedRowHandle);

                CheckTextEditPriceByQty(dtRow, "Qty1", "Qty2", txtQty2);
            }
        }

        private void txtQty3_Validated(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData((GridView)this.gvItemPrice);
            if (gvItemPrice.FocusedRowHandle >= 0)
            {
                DataRow dtRow = this.gvItemPrice.GetDataRow(gvItemPrice.FocusedRowHandle);

                CheckTextEditPriceByQty(dtRow, "Qty2", "Qty3", txtQty3);
            }
        }

        private void txtQty4_Validated(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData((GridView)this.gvItemPrice);
            if (gvItemPrice.FocusedRowHandle >= 0)
            {
                DataRow dtRow = this.gvItemPrice.GetDataRow(gvItemPrice.FocusedRowHandle);

                CheckTextEditPriceByQty(dtRow, "Qty3", "Qty4", txtQty4);
            }
        }

        /// <summary>
        /// The customer editors mirror the price book ones against gvCust, and the Qty2 to Qty4
        /// validators run the same adjacent-break check.
        /// </summary>
        private void txtCustItemCode_Validated(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData((GridView)this.gvCust);
        }

        private void txtCustRef_Validated(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData((GridView)this.gvCust);
        }

        private void txtCustQty1_Validated(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData((GridView)this.gvCust);
        }

        /// <summary>
        /// Customer Qty2 must be greater than customer Qty1, otherwise Qty2 is cleared.
        /// </summary>
        private void txtCustQty2_Validated(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData((GridView)this.gvCust);

            if (gvCust.FocusedRowHandle >= 0)
            {
                DataRow dtRow = this.gvCust.GetDataRow(gvCust.FocusedRowHandle);

                CheckTextEditPriceByQty(dtRow, "Qty1", "Qty2", txtCustQty2);
            }
        }

        private void txtCustQty3_Validated(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData((GridView)this.gvCust);
            if (gvCust.FocusedRowHandle >= 0)
            {
                DataRow dtRow = this.gvCust.GetDataRow(gvCust.FocusedRowHandle);

                CheckTextEditPriceByQty(dtRow, "Qty2", "Qty3", txtCustQty3);
            }
        }

        private void txtCustQty4_Validated(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData((GridView)this.gvCust);
            if (gvCust.FocusedRowHandle >= 0)
            {
                DataRow dtRow = this.gvCust.GetDataRow(gvCust.FocusedRowHandle);

                CheckTextEditPriceByQty(dtRow, "Qty3", "Qty4", txtCustQty4);
            }
        }

        private void txtCustPrice1_Validated(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData((GridView)this.gvCust);
        }

        private void txtCustPrice2_Validated(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData((GridView)this.gvCust);
        }

        private void txtCustPrice3_Validated(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData((GridView)this.gvCust);
        }

        private void txtCustPrice4_Validated(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData((GridView)this.gvCust);
        }

        /// <summary>
        /// The supplier quantity validators run the same adjacent-break check against gvSupplier
        /// rows.
        /// </summary>
        private void txtSuppQty2_Validated(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData((GridView)this.gvSupplier);
            if (gvSupplier.FocusedRowHandle >= 0)
            {
                DataRow dtRow = this.gvSupplier.GetDataRow(gvSupplier.FocusedRowHandle);

                CheckTextEditPriceByQty(dtRow, "Qty1", "Qty2", txtSuppQty2);
            }
        }

        private void txtSuppQty3_Validated(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData((GridView)this.gvSupplier);
            if (gvSupplier.FocusedRowHandle >= 0)
            {
                DataRow dtRow = this.gvSupplier.GetDataRow(gvSupplier.FocusedRowHandle);

                CheckTextEditPriceByQty(dtRow, "Qty2", "Qty3", txtSuppQty3);
            }
        }

        private void txtSuppQty4_Validated(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData((GridView)this.gvSupplier);
            if (gvSupplier.FocusedRowHandle >= 0)
            {
                DataRow dtRow = this.gvSupplier.GetDataRow(gvSupplier.FocusedRowHandle);

                CheckTextEditPriceByQty(dtRow, "Qty3", "Qty4", txtSuppQty4);
            }
        }

        /// <summary>
        /// Supplier Qty1 has no break below it, so it is only written to the row.
        /// </summary>
        private void txtSuppQty1_Validated(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData((GridView)this.gvSupplier);
        }

        private void txtSuppPrice1_Validated(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData((GridView)this.gvSupplier);
        }

        private void txtSuppPrice2_Validated(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData((GridView)this.gvSupplier);
        }

        private void txtSuppPrice3_Validated(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData((GridView)this.gvSupplier);
        }

        private void txtSuppPrice4_Validated(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData((GridView)this.gvSupplier);
        }
        #endregion

        #region ItemPrice FOC Handler
        /// <summary>
        /// The FOC level and quantity fields of a price book entry are written on validation and
        /// not checked here.
        /// </summary>
        private void txtFOCLevel_Validated(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData((GridView)this.gvItemPrice);
        }

        private void txtFOCQty_Validated(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData((GridView)this.gvItemPrice);
        }
        #endregion

        #region ItemPriceBookEntry Bonus

        /// <summary>
        /// The bonus point fields of a price book entry are written on validation and not checked
        /// here.
        /// </summary>
        private void txtBonusPointQty_Validated(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData((GridView)this.gvItemPrice);
        }

        private void txtBonusPoint_Validated(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData((GridView)this.gvItemPrice);
        }
        #endregion

        #region ItemPriceBookEntry Discount handler

        /// <summary>
        /// The fixed discount and the four tiered discounts are written to the price book row on
        /// validation, with no range checks in this file.
        /// </summary>
        private void txtFixedDiscount_Validated(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData((GridView)this.gvItemPrice);
        }

        private void txtDiscount1_Validated(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData((GridView)this.gvItemPrice);
        }

        private void txtDiscount2_Validated(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData((GridView)this.gvItemPrice);
        }

        private void txtDiscount3_Validated(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData((GridView)this.gvItemPrice);
        }

        private void txtDiscount4_Validated(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData((GridView)this.gvItemPrice);
        }
        #endregion

        #region Supp/Cust FOC handler

        /// <summary>
        /// The supplier FOC fields are written to the supplier price row on validation.
        /// </summary>
        private void txtSuppFOCLevel_Validated(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData((GridView)this.gvSupplier);
        }

        private void txtSuppFOCQty_Validated(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData((GridView)this.gvSupplier);
        }
        #endregion

        #region Supp/Cust bonus handler

        /// <summary>
        /// The supplier bonus fields are written to the supplier price row on validation.
        /// </summary>
        private void txtSuppBonusPointQty_Validated(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData((GridView)this.gvSupplier);
        }

        private void txtSuppBonusPoint_Validated(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData((GridView)this.gvSupplier);
        }
        #endregion

        #region Supp/Cust fixed price handler
        /// <summary>
        /// The supplier grid is updated before ItemPriceSuppUseFixedPriceChanged runs, matching the
        /// price book handler.
        /// </summary>
        private void chkedtSuppUseFixedPrice_CheckedChanged(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData((GridView)this.gvSupplier);
            ItemPriceSuppUseFixedPriceChanged();
        }

        private void txtSuppFixedPrice_Validated(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData((GridView)this.gvSupplier);
        }
        #endregion

        #region Supp/Cust Discount Handler

        /// <summary>
        /// The supplier discount fields are written on validation and not range-checked here.
        /// </summary>
        private void txtSuppFixedDiscount_Validated(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData((GridView)this.gvSupplier);
        }

        private void txtSuppDiscount1_Validated(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData((GridView)this.gvSupplier);
        }

        private void txtSuppDiscount2_Validated(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData((GridView)this.gvSupplier);
        }

        private void txtSuppDiscount3_Validated(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData((GridView)this.gvSupplier);
        }

        private void txtSuppDiscount4_Validated(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData((GridView)this.gvSupplier);
        }
        #endregion

        #region Customer FOC and Qty Bal handler
        /// <summary>
        /// The customer FOC fields are written to the customer price row on validation.
        /// </summary>
        private void txtCustFOCLevel_Validated(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData((GridView)this.gvCust);
        }

        private void txtCustFOCQty_Validated(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData((GridView)this.gvCust);
        }
        #endregion

        #region Customer bonus point handler

        /// <summary>
        /// The customer bonus fields are written to the customer price row on validation.
        /// </summary>
        private void txtCustBonusPointQty_Validated(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData((GridView)this.gvCust);
        }

        private void txtCustBonusPoint_Validated(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData((GridView)this.gvCust);
        }
        #endregion

        #region Customer item price entry fixed price handler

        /// <summary>
        /// The customer grid is updated before ItemPriceCustUseFixedPriceChanged runs, matching the
        /// price book and supplier handlers.
        /// </summary>
        private void chkedtCustUseFixedPrice_CheckedChanged(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData((GridView)this.gvCust);
            ItemPriceCustUseFixedPriceChanged();
        }
        #endregion
    }
}
