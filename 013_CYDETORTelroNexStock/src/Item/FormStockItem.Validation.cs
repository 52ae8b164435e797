/*
 * Validates a stock item form before it is saved, and keeps some of its buttons and panels enabled
 * or disabled to match the current state. The validators cover the item header, the UOM rows and
 * their cost, price and stock-level fields, the batch rows and the replacement rows. Each one
 * reads the tables of myItemEntity or the UOM grid view and stops at the first problem it finds.
 * On a problem it shows a localized message, switches to the tab page that holds the bad value,
 * focuses the grid row or editor for it and returns false. When nothing is wrong it returns true.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
//
using DevExpress.XtraGrid;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraReports.UI;
using DevExpress.XtraGrid.Columns;
//
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.XtraUtils;
using CYDETOR.Application;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Stock;
//
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace CYDETOR.TelroNex.Stock.Item
{
	public partial class FormStockItem : XtraForm
	{
        #region Control Event
        /// <summary>
        /// Validating handler for a date editor; it casts sender with as, so it relies on being
        /// attached only to DateEdit controls. A date before Properties.MinValue or after
        /// Properties.MaxValue sets Cancel, which in WinForms keeps focus in the editor. A date
        /// equal to either bound is accepted.
        /// </summary>
        void repositoryItemDateEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if ((sender as DevExpress.XtraEditors.DateEdit).DateTime < (sender as DevExpress.XtraEditors.DateEdit).Properties.MinValue)
                e.Cancel = true;
            if ((sender as DevExpress.XtraEditors.DateEdit).DateTime > (sender as DevExpress.XtraEditors.DateEdit).Properties.MaxValue)
                e.Cancel = true;
        }

        #endregion

        #region Private Procedure		
        /// <summary>
        /// Hands each of the four grid views (UOM, batch, replacement, sub code) to
        /// GridViewUtils.UpdateData in turn; it returns nothing and checks nothing itself.
        /// </summary>
        void AcceptGridEdit()
        {
            GridViewUtils.UpdateData(gvItemUom);
            GridViewUtils.UpdateData(gvItemBatch);
            GridViewUtils.UpdateData(gvReplacement);
            GridViewUtils.UpdateData(gvSubCode);
        }

        /// <summary>
        /// Handles a grid's invalid-value event. When the error text is exactly "Invalid Value",
        /// the mode is set to Ignore and no message is shown. Any other text is shown in an error
        /// box, and ExceptionMode is left as the event supplied it.
        /// </summary>
        void HandleInvalidValidation(InvalidValueExceptionEventArgs e)
        {
            if (e.ErrorText == "Invalid Value")
            {
                e.ExceptionMode = ExceptionMode.Ignore;
                return;
            }
            
            AppMessage.ShowErrorMessage(e.ErrorText);
        }

        /// <summary>
        /// Enables the button only when currentCount is strictly greater than requireCount. For
        /// example, with requireCount 1 a currentCount of 1 disables it and a currentCount of 2
        /// enables it.
        /// </summary>
        private void SetButtonControlState(SimpleButton sbutton, int requireCount, int currentCount)
        {
            if (requireCount < currentCount)
                sbutton.Enabled = true;
            else
                sbutton.Enabled = false;
        }

        /// <summary>
        /// Mirrors the CanUndo flag of the batch, replacement and sub code undo objects onto their
        /// undo buttons, so it must run again after any of those objects changes.
        /// </summary>
        void UndoButtonControlState()
        {
            sbtnItemBatchUndo.Enabled = myItemBatchUndo.CanUndo;
            sbtnReplamentUndo.Enabled = myItemReplacementUndo.CanUndo;
            sbtnSubCodeUndo.Enabled = myItemSubCodeUndo.CanUndo;
        }

        /// <summary>
        /// The batch controls follow the has-batch-number checkbox: clearing it disables both the
        /// upper batch panel and the batch grid.
        /// </summary>
        void SetItemBatchState()
        {
            pnItemBatchUp.Enabled = chkedtHasBatchNo.Checked;
            gridctrItemBatch.Enabled = chkedtHasBatchNo.Checked;
        }
		#endregion

		#region Private Function
        /// <summary>
        /// Checks the item header: the item code must not be empty and the duty rate must not be
        /// negative, with zero accepted. The code is checked first, so at most one message is
        /// shown. It calls ToString on EditValue, so EditValue must not be null.
        /// </summary>
        private Boolean ValidateItemTable()
        {
            if (txtItemCode.EditValue.ToString() == "")
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_ItemCodeName));
                txtItemCode.Focus();
                return false;
            }
            if (myItemEntity.DutyRate < 0)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_InvalidDutyRate));
                txtDutyRate.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks the UOM data in four stages and returns false at the first failure. First each
        /// grid row must have a UOM name and a rate above zero. Then a live row with rate 1 must
        /// exist. Then no two live rows may share a UOM name. Last, the base, sales, purchase and
        /// report UOM fields must pass ItemDataAccess.ValidateItemTableUomField.
        /// </summary>
        private Boolean ValidateItemUomTable()
        {
            Boolean isMissingRate1 = false;
            // Walks the rows as the grid view presents them, using the handles 0 to RowCount - 1,
            // so the index i can be used directly to focus the row.
            for (Int32 i = 0; i < gvItemUom.RowCount; i++)
            {
                // gc holds the column to send the user back to; while it stays null the row counts
                // as valid.
                GridColumn gc = null;
                Object uom = gvItemUom.GetRowCellValue(i, colUOM);
                // DBNull.ToString() returns an empty string, so a null UOM and an empty UOM both
                // reach this branch. If the user accepts the empty name, a DBNull cell is replaced
                // with "" and the row passes. If the user refuses, the row is marked for
                // correction on the UOM column.
                if (uom.ToString().Length == 0)
                {
                    if (AppMessage.ShowConfirmMessage(Localizer.GetString(OldItemStringId.ConfirmMessage_EmptyUOMName)))
                    {
                        if (uom == DBNull.Value)
                        {
                            gvItemUom.SetRowCellValue(i, colUOM, "");
                        }
                    }
                    else
                        gc = colUOM;
                }

                // A rate of zero or less produces only a plain message. It then points gc at the
                // rate column, which replaces the UOM column if both were wrong, so focus lands on
                // the rate.
                if (CYDETOR.Data.Convert.ToDecimal(gvItemUom.GetRowCellValue(i, colRate)) <= 0)
                {
                    AppMessage.ShowMessage(this, Localizer.GetString(OldItemStringId.ShowMessage_FillUOMRate));
                    gc = colRate;
                }

                // Navigation depends on the MultiUOM module switch. With it enabled, the grid cell
                // of the bad row is selected and focused. Without it, focus goes to the single
                // txtUom editor. The method returns at the first bad row either way.
                if (gc != null)
                {
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    if (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiUOM.Enable)
                    {
                        gvItemUom.ClearSelection();
                        gvItemUom.FocusedRowHandle = i;
                        gvItemUom.SelectRow(i);
                        gvItemUom.FocusedColumn = gc;
                        gridctrItemUom.Focus();
                    }
                    else
                        txtUom.Focus();
                    return false;
                }
            }

            //check rate 1
            isMissingRate1 = true;
            // Looks for a live, non-deleted row whose Rate converts to 1. For example, rows with
            // rates 12 and 24 only produce the no-rate-one error, while adding a row with rate 1
            // clears it.
            foreach (DataRow d in myItemEntity.ItemUomTable.Rows)
			{
                if ((d.RowState != DataRowState.Deleted) && (CYDETOR.Data.Convert.ToInt32(d["Rate"]) == 1))
                {
                    isMissingRate1 = false;
                    break;
                }
			}
            if (isMissingRate1)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_NoUomRateOne));
                gridctrItemUom.Focus();
                return false;
            }

            // A pairwise scan that skips deleted rows and the pairing of a row with itself, and
            // compares names after ToUpper. This makes the check case-insensitive: "box" and "BOX"
            // count as the same UOM and are rejected.
            for (int i = 0; i < myItemEntity.ItemUomTable.Rows.Count; i++)
			{
				DataRow da = myItemEntity.ItemUomTable.Rows[i];
                for (int j = 0; j < myItemEntity.ItemUomTable.Rows.Count; j++)
                {
                    DataRow db = myItemEntity.ItemUomTable.Rows[j];
                    if (da.RowState != DataRowState.Deleted && db.RowState != DataRowState.Deleted && i != j && da["UOM"].ToString().ToUpper() == db["UOM"].ToString().ToUpper())
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_NotAllowSameUOMName));
                        gridctrItemUom.Focus();
                        return false;
                    }
                }
			}

            // The four UOM fields are checked in a fixed order: base, sales, purchase, then
            // report. Each failure focuses its own lookup editor and stops at once.
            if (!ItemDataAccess.ValidateItemTableUomField(myItemEntity, "BaseUOM"))
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_InvalidBaseUOM));
                luedtBaseUom.Focus();
                return false;
            }
            if (!ItemDataAccess.ValidateItemTableUomField(myItemEntity, "SalesUOM"))
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_InvalidSalesUOM));
                luedtSalesUom.Focus();
                return false;
            }
            if (!ItemDataAccess.ValidateItemTableUomField(myItemEntity, "PurchaseUOM"))
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_InvalidPurchaseUOM));
                luedtPurchaseUom.Focus();
                return false;
            }
            if (!ItemDataAccess.ValidateItemTableUomField(myItemEntity, "ReportUOM"))
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_InvalidPurchaseUOM));
                luedtPurchaseUom.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs two passes over the UOM rows. The first rejects any negative numeric field. The
        /// second applies the optional cost-versus-price rule and the optional stock-level
        /// reminder, each controlled by a registry setting.
        /// </summary>
        private Boolean ValidateItemUomPart2()
        {
            // DataTable.Select() with no arguments returns the current rows, so deleted rows are
            // left out. Twelve columns are checked per row in a fixed order and the first negative
            // one stops the method.
            foreach (DataRow dr in myItemEntity.ItemUomTable.Select())
            {
                // Each failure follows the same order: message, outer tab, inner tab, focus the
                // grid row, then focus the editor. SwitchUOMFocusRow itself focuses the grid, so
                // the editor's Focus call must come last for the cursor to end up on the field.
                if (CYDETOR.Data.Convert.ToDecimal(dr["Cost"]) < 0)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_StandardCostCannotLessThan0));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabctrDetailUom.SelectedTabPage = tabCostAndPrice;
                    SwitchUOMFocusRow(dr["UOM"].ToString());
                    txtStandardCost.Focus();
                    return false;
                }
                if (CYDETOR.Data.Convert.ToDecimal(dr["MinQty"]) < 0)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_MinQtyCannotLessThan0));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabctrDetailUom.SelectedTabPage = tabCostAndPrice;
                    SwitchUOMFocusRow(dr["UOM"].ToString());
                    txtMinQty.Focus();
                    return false;
                }
                if (CYDETOR.Data.Convert.ToDecimal(dr["MaxQty"]) < 0)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_MaxQtyCannotLessThan0));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabctrDetailUom.SelectedTabPage = tabCostAndPrice;
                    SwitchUOMFocusRow(dr["UOM"].ToString());
                    txtMaxQty.Focus();
                    return false;
                }
                if (CYDETOR.Data.Convert.ToDecimal(dr["NormalLevel"]) < 0)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_NormalLevelCannotLessThan0));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabctrDetailUom.SelectedTabPage = tabCostAndPrice;
                    SwitchUOMFocusRow(dr["UOM"].ToString());
                    txtNormalLevel.Focus();
                    return false;
                }
                if (CYDETOR.Data.Convert.ToDecimal(dr["ReOLevel"]) < 0)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_ReorderLevelCannotLessThan0));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabctrDetailUom.SelectedTabPage = tabCostAndPrice;
                    SwitchUOMFocusRow(dr["UOM"].ToString());
                    txtReOLevel.Focus();
                    return false;
                }
                if (CYDETOR.Data.Convert.ToDecimal(dr["ReOQty"]) < 0)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_ReorderQtyCannotLessThan0));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabctrDetailUom.SelectedTabPage = tabCostAndPrice;
                    SwitchUOMFocusRow(dr["UOM"].ToString());
                    txtReOQty.Focus();
                    return false;
                }
                if (CYDETOR.Data.Convert.ToDecimal(dr["FOCLevel"]) < 0)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_FOCLevelCannotLessThan0));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabctrDetailUom.SelectedTabPage = tabCostAndPrice;
                    SwitchUOMFocusRow(dr["UOM"].ToString());
                    txtUomFOCLevel.Focus();
                    return false;
                }
                if (CYDETOR.Data.Convert.ToDecimal(dr["FOCQty"]) < 0)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_FOCQtyCannotLessThan0));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabctrDetailUom.SelectedTabPage = tabCostAndPrice;
                    SwitchUOMFocusRow(dr["UOM"].ToString());
                    txtUomFOCQty.Focus();
                    return false;
                }
                // The bonus point, weight and volume checks switch to the Others inner tab instead
                // of Cost and Price, because their editors sit there.
                if (CYDETOR.Data.Convert.ToDecimal(dr["BonusPointQty"]) < 0)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_BonusPointQtyCannotLessThan0));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabctrDetailUom.SelectedTabPage = tabOthers;
                    SwitchUOMFocusRow(dr["UOM"].ToString());
                    txtUomBonusPointQty.Focus();
                    return false;
                }
                if (CYDETOR.Data.Convert.ToDecimal(dr["BonusPoint"]) < 0)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_BonusPointCannotLessThan0));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabctrDetailUom.SelectedTabPage = tabOthers;
                    SwitchUOMFocusRow(dr["UOM"].ToString());
                    txtUomBonusPoint.Focus();
                    return false;
                }
                if (CYDETOR.Data.Convert.ToDecimal(dr["Weight"]) < 0)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_WeightCannotLessThan0));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabctrDetailUom.SelectedTabPage = tabOthers;
                    SwitchUOMFocusRow(dr["UOM"].ToString());
                    txtWeight.Focus();
                    return false;
                }
                if (CYDETOR.Data.Convert.ToDecimal(dr["Volume"]) < 0)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_VolumeCannotLessThan0));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabctrDetailUom.SelectedTabPage = tabOthers;
                    SwitchUOMFocusRow(dr["UOM"].ToString());
                    txtVolume.Focus();
                    return false;
                }
            }

            // The second pass reads Rows directly, so it skips deleted rows by hand.
            foreach (DataRow dr in myItemEntity.ItemUomTable.Rows)
            {
                if (dr.RowState != DataRowState.Deleted)
                {
                    decimal cost = CYDETOR.Data.Convert.ToDecimal(dr["Cost"]);
                    decimal price = CYDETOR.Data.Convert.ToDecimal(dr["Price"]);
                    decimal price2 = CYDETOR.Data.Convert.ToDecimal(dr["Price2"]);

                    // The cost-versus-price rule applies only when the entity is stock-controlled
                    // and the EnforceItemCostPriceConstraint registry option is on.
                    if (myItemEntity.StockControl)//stock item
                    {
                        if (DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.EnforceItemCostPriceConstraint()))
                        {
                            // A DBNull price is skipped, and a price of -1 is also exempt.
                            // Otherwise cost must not exceed price, and an equal price is
                            // accepted. For example, cost 10 with price 8 fails, while price 10 or
                            // price -1 passes.
                            if (dr["Price"] != DBNull.Value)
                            {
                                if ((price != -1) && (cost > price))
                                {
                                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_SellingPriceLargerOrEqualThanCost));
                                    SwitchUOMFocusRow(dr["UOM"].ToString());
                                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                                    tabctrDetailUom.SelectedTabPage = tabCostAndPrice;
                                    txtStandardSellingPrice.Focus();
                                    return false;
                                }
                            }

                            // The second selling price is held to the same rule as the first, with
                            // its own message and editor.
                            if (dr["Price2"] != DBNull.Value)
                            {
                                if ((price2 != -1) && (cost > price2))
                                {
                                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_SellingPriceLargerOrEqualThanCost2));
                                    SwitchUOMFocusRow(dr["UOM"].ToString());
                                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                                    tabctrDetailUom.SelectedTabPage = tabCostAndPrice;
                                    txtStandardSellingPrice2.Focus();
                                    return false;
                                }
                            }

                            // The maximum sale price uses the same DBNull and -1 exemptions and
                            // the same cost comparison.
                            decimal maxSalePrice = CYDETOR.Data.Convert.ToDecimal(dr["MaxSalePrice"]);
                            if (dr["MaxSalePrice"] != DBNull.Value)
                            {
                                if ((maxSalePrice != -1) && (cost > maxSalePrice))
                                {
                                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_MaxSellingPriceLargerOrEqualThanCost));
                                    SwitchUOMFocusRow(dr["UOM"].ToString());
                                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                                    tabctrDetailUom.SelectedTabPage = tabCostAndPrice;
                                    txtMaxSalePrice.Focus();
                                    return false;
                                }
                            }
                        }
                    }
                    // The stock-level reminder depends on the on-screen stock-control checkbox and
                    // the RemindInvalidStockLevelWhenSaveStockItem option. The registry is read
                    // again for each row.
                    DBRegistry dbReg = DBRegistry.Create(myDBSetting);
                    if (chkedtStockCtrl.Checked && dbReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.RemindInvalidStockLevelWhenSaveStockItem()))
                    {
                        // The reminder runs only when at least one of MinQty, ReOLevel,
                        // NormalLevel or MaxQty is non-zero. A row with all four at zero is left
                        // alone.
                        if (CYDETOR.Data.Convert.ToDecimal(dr["MinQty"]) != 0 || CYDETOR.Data.Convert.ToDecimal(dr["ReOLevel"]) != 0 || CYDETOR.Data.Convert.ToDecimal(dr["NormalLevel"]) != 0 || CYDETOR.Data.Convert.ToDecimal(dr["MaxQty"]) != 0)
                        {
                            // A shared localized suffix that is appended to each of the four
                            // stock-level questions below.
                            String showMessage = Localizer.GetString(OldItemStringId.ErrorMessage_ShareMessage);
                            // The levels are expected to satisfy MaxQty > NormalLevel > ReOLevel >
                            // MinQty > 0. The else-if chain reports only the first broken link per
                            // row. For example, 100/50/20/10 passes, while MaxQty 50 with
                            // NormalLevel 50 stops at this first test.
                            if (CYDETOR.Data.Convert.ToDecimal(dr["MaxQty"]) <= CYDETOR.Data.Convert.ToDecimal(dr["NormalLevel"]))
                            {
                                // Answering no to the question accepts this row as it is and moves
                                // on to the next row. Answering yes sends the user to the field
                                // and blocks the save.
                                if (!AppMessage.ShowConfirmMessage(Localizer.GetString(OldItemStringId.ErrorMessage_MaxQtyLargerThanNormalLevel, dr["UOM"].ToString()) + showMessage))
                                    continue;
                                tabCtrDtlItem.SelectedTabPage = tabUOM;
                                tabctrDetailUom.SelectedTabPage = tabCostAndPrice;
                                SwitchUOMFocusRow(dr["UOM"].ToString());
                                txtNormalLevel.Focus();
                                return false;
                            }
                            else if (CYDETOR.Data.Convert.ToDecimal(dr["NormalLevel"]) <= CYDETOR.Data.Convert.ToDecimal(dr["ReOLevel"]))
                            {
                                if (!AppMessage.ShowConfirmMessage(Localizer.GetString(OldItemStringId.ErrorMessage_NormalLevelLargerThanReorderLevel, dr["UOM"].ToString()) + showMessage))
                                    continue;
                                tabCtrDtlItem.SelectedTabPage = tabUOM;
                                tabctrDetailUom.SelectedTabPage = tabCostAndPrice;
                                SwitchUOMFocusRow(dr["UOM"].ToString());
                                txtReOLevel.Focus();
                                return false;
                            }
                            else if (CYDETOR.Data.Convert.ToDecimal(dr["ReOLevel"]) <= CYDETOR.Data.Convert.ToDecimal(dr["MinQty"]))
                            {
                                if (!AppMessage.ShowConfirmMessage(Localizer.GetString(OldItemStringId.ErrorMessage_ReorderLevelLargerThanMinQty, dr["UOM"].ToString()) + showMessage))
                                    continue;
                                tabCtrDtlItem.SelectedTabPage = tabUOM;
                                tabctrDetailUom.SelectedTabPage = tabCostAndPrice;
                                SwitchUOMFocusRow(dr["UOM"].ToString());
                                txtMinQty.Focus();
                                return false;
                            }
                            else if (CYDETOR.Data.Convert.ToDecimal(dr["MinQty"]) <= 0)
                            {
                                // This branch is written the other way round from the three above.
                                // It returns false only when the question is confirmed, and
                                // otherwise falls through to the next row.
                                if (AppMessage.ShowConfirmMessage(Localizer.GetString(OldItemStringId.ErrorMessage_MinQtyLargerThan0, dr["UOM"].ToString())+showMessage))
                                {
                                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                                    tabctrDetailUom.SelectedTabPage = tabCostAndPrice;
                                    SwitchUOMFocusRow(dr["UOM"].ToString());
                                    txtMinQty.Focus();
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
            // Reached when no row failed a check and every stock-level question was declined.
            return true;
        }

        /// <summary>
        /// Selects and focuses the first grid row whose UOM text matches uom exactly, including
        /// case. If no row matches, the grid is left untouched.
        /// </summary>
        private void SwitchUOMFocusRow(String uom)
        {
            for (int i = 0; i < gvItemUom.RowCount; i++)
            {
                GridColumn gc = null;
                if (gvItemUom.GetRowCellValue(i, colUOM).ToString() == uom)
                {
                    gvItemUom.ClearSelection();
                    gvItemUom.FocusedRowHandle = i;
                    gvItemUom.SelectRow(i);
                    gvItemUom.FocusedColumn = gc;
                    gridctrItemUom.Focus();
                    return;
                }
            }
        }

        /// <summary>
        /// Validates the batch rows. Every live row needs a batch number, and no two live rows may
        /// share one when compared after ToUpper. Blank numbers are checked first, so two empty
        /// numbers are reported as missing rather than duplicated.
        /// </summary>
        private Boolean ValidateItemBatch()
        {
            foreach (DataRow dr in myItemEntity.ItemBatchTable.Rows)
            {
                if ((dr.RowState != DataRowState.Deleted) && (dr["BatchNo"].ToString() == ""))
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_FillBatchNo));
                    tabCtrDtlItem.SelectedTabPage = tabItemBatch;
                    gridctrItemBatch.Focus();
                    return false;
                }
            }

            // The same pairwise scan as for UOM names: deleted rows and i equal to j are skipped,
            // and "b01" and "B01" count as duplicates.
            for (int i = 0; i < myItemEntity.ItemBatchTable.Rows.Count; i++)
            {
                DataRow da = myItemEntity.ItemBatchTable.Rows[i];
                for (int j = 0; j < myItemEntity.ItemBatchTable.Rows.Count; j++)
                {
                    DataRow db = myItemEntity.ItemBatchTable.Rows[j];
                    if (da.RowState != DataRowState.Deleted && db.RowState != DataRowState.Deleted && i != j && da["BatchNo"].ToString().ToUpper() == db["BatchNo"].ToString().ToUpper())
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_NotAllowSameBatchNo));
                        tabCtrDtlItem.SelectedTabPage = tabItemBatch;
                        gridctrItemBatch.Focus();
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Validates the replacement rows in three passes, stopping at the first failure. A row
        /// must have a replacement code, no two live rows may repeat a code, and no row may name
        /// its own item code. Every failure opens the replacement tab and focuses its grid.
        /// </summary>
        private Boolean ValidateItemReplacement()
        {
            foreach (DataRow dr in myItemEntity.ItemReplacementTable.Rows)
            {
                if ((dr.RowState != DataRowState.Deleted) && (dr["ReplacementItemCode"].ToString() == ""))
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_FillReplacementItemCode));
                    tabCtrDtlItem.SelectedTabPage = tabReplacementItem;
                    gridctrReplacementItem.Focus();
                    return false;
                }
            }

            // Replacement codes are compared after ToUpper, so "abc" and "ABC" are rejected as the
            // same code.
            for (int i = 0; i < myItemEntity.ItemReplacementTable.Rows.Count; i++)
            {
                DataRow da = myItemEntity.ItemReplacementTable.Rows[i];
                for (int j = 0; j < myItemEntity.ItemReplacementTable.Rows.Count; j++)
                {
                    DataRow db = myItemEntity.ItemReplacementTable.Rows[j];
                    if (da.RowState != DataRowState.Deleted && db.RowState != DataRowState.Deleted && i != j && da["ReplacementItemCode"].ToString().ToUpper() == db["ReplacementItemCode"].ToString().ToUpper())
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_NotAllowSameReplacementItemCode));
                        tabCtrDtlItem.SelectedTabPage = tabReplacementItem;
                        gridctrReplacementItem.Focus();
                        return false;
                    }
                }
            }
            
            // Compares each live row's ReplacementItemCode with the ItemCode in that same row,
            // ignoring case. An item listed as its own replacement is rejected.
            foreach (DataRow dr in myItemEntity.ItemReplacementTable.Rows)
            {
                if (dr.RowState != DataRowState.Deleted && dr["ReplacementItemCode"].ToString().ToUpper() == dr["ItemCode"].ToString().ToUpper())
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_NotAllowReplacementItemCodeItself));
                    tabCtrDtlItem.SelectedTabPage = tabReplacementItem;
                    gridctrReplacementItem.Focus();
                    return false;
                }
            }
            return true;
        }
		#endregion
	}
}
