/*
 * Checks an item's unit-of-measure (UOM) rows, its header UOM fields and its opening-balance rows
 * on the item maintenance form. Each check stops at the first problem: it shows a localized
 * message, switches to the tab holding the bad value, puts focus on the grid row or editor
 * involved, and returns false. The checks share myItemMaint.ItemTable, whose row 0 is the item,
 * and ItemUOMTable, which backs the gvItemUOM grid. ValidateItemUOMTable relies on
 * ValidateItemTableUomField, which can also fill an empty header UOM. SwitchUOMFocusRow finds a
 * grid row by UOM name, and SwitchItemPriceFocusRow uses CheckPriceByQty to find the first row
 * whose quantity tiers do not increase.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using DevExpress.XtraEditors.Controls;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.Data;
using CYDETOR.TelroNex.Invoicing;

namespace CYDETOR.TelroNex.Stock.OldItem
{
    public partial class FormItemMaintenance : XtraForm
    {
        #region Private Method...

        /// <summary>
        /// Runs the structural UOM checks in a fixed order: per-row name and rate in the grid, then
        /// at least one rate-1 row, then unique names, then the header Base, Sales, Purchase and
        /// Report UOM fields. Returns true only when every stage passes.
        /// </summary>
        private bool ValidateItemUOMTable()
        {
            // Walks the grid's visible rows rather than the DataTable, so the row index i can be
            // used directly to focus the offending grid cell.
            for (int i = 0; i < gvItemUOM.RowCount; i++)
            {
                GridColumn errorColumn = null;

                object errorValue = gvItemUOM.GetRowCellValue(i, colUOM);
                // A blank UOM name is not rejected outright. The user is asked whether to accept
                // it, and errorColumn is set to colUOM only when they decline.
                if (errorValue.ToString().Length == 0)
                {
                    if (AppMessage.ShowConfirmMessage(Localizer.GetString(OldItemStringId.ConfirmMessage_EmptyUOMName)))
                    {
                        // When the user accepts a blank name, a DBNull cell is replaced with an
                        // empty string, so the stored value is a real empty name rather than null.
                        if (errorValue == DBNull.Value)
                            gvItemUOM.SetRowCellValue(i, colUOM, "");
                    }
                    else
                        errorColumn = colUOM;    
                }

                // A zero or negative rate is always an error. If the same row also had a declined
                // blank name, errorColumn ends up as colRate, so the rate cell is the one focused.
                if (CYDETOR.Data.Convert.ToDecimal(gvItemUOM.GetRowCellValue(i, colRate)) <= 0)
                {
                    AppMessage.ShowMessage(this, Localizer.GetString(OldItemStringId.ShowMessage_FillUOMRate));
                    errorColumn = colRate;
                }

                // Focus handling depends on the MultiUOM module setting. With it on, the grid cell
                // in error is selected and focused; with it off, only the single txtUOM editor is
                // focused.
                if (errorColumn != null)
                {
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiUOM.Enable == true)
                    {
                        gvItemUOM.ClearSelection();
                        gvItemUOM.FocusedRowHandle = i;
                        gvItemUOM.SelectRow(i);
                        gvItemUOM.FocusedColumn = errorColumn;
                        gridctrItemUOM.Focus();
                    }
                    else
                        txtUOM.Focus();
                    return false;
                }
            }
            // Check Rate = 1 Exist?
            bool rateIsOne = true;
            // Iterates the DataTable itself, so deleted rows are present and must be skipped
            // explicitly. rateIsOne stays true only when no live row has a rate of 1, and that is
            // the failing case.
            foreach (DataRow row in myItemMaint.ItemUOMTable.Rows)
            {
                // System.Convert.ToInt32 rounds before comparing, so a rate of 1.4 rounds to 1 and
                // passes this test.
                if (row.RowState != DataRowState.Deleted && System.Convert.ToInt32(row["Rate"]) == 1)
                {
                    rateIsOne = false;
                    break;
                }
            }
            // Reached when every live row has a rate other than 1. Example: rows PCS=12 and BOX=24
            // produce the "no rate one" error.
            if (rateIsOne == true)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_NoUomRateOne));
                gridctrItemUOM.Focus();
                return false;
            }

            // Check if got multiple UOM name
            for (int i = 0; i < myItemMaint.ItemUOMTable.Rows.Count; i++)
            {
                DataRow uomRow = myItemMaint.ItemUOMTable.Rows[i];
                // Compares every pair of rows in both orders. The first match found stops
                // validation.
                for (int j = 0; j < myItemMaint.ItemUOMTable.Rows.Count; j++)
                {
                    DataRow otherUomRow = myItemMaint.ItemUOMTable.Rows[j];
                    // The name comparison ignores case and skips deleted rows. Example: live rows
                    // "pcs" and "PCS" are rejected, but a deleted "PCS" next to a live "pcs" is
                    // allowed.
                    if ((uomRow.RowState != DataRowState.Deleted && otherUomRow.RowState != DataRowState.Deleted) && i != j && uomRow["UOM"].ToString().ToUpper() == otherUomRow["UOM"].ToString().ToUpper())
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_NotAllowSameUOMName));
                        gridctrItemUOM.Focus();
                        return false;
                    }
                }
            }

            // Validate Item Table's UOM fields
            bool uomRateIsOne;
            // Only BaseUOM is also required to point at a rate-1 row. The Sales, Purchase and
            // Report fields below are checked for existence only, and their returned rate flag is
            // ignored.
            if (!ValidateItemTableUomField("BaseUOM", out uomRateIsOne))
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_InvalidBaseUOM));
                luEdtBaseUOM.Focus();
                return false;
            }
            
            // Example: BaseUOM is BOX while BOX has rate 12. The field lookup succeeds but returns
            // uomRateIsOne false, so this error names the base UOM text shown in luEdtBaseUOM.
            if (!uomRateIsOne)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_BaseUomRateNotEqualOne, luEdtBaseUOM.Text));
                luEdtBaseUOM.Focus();
                return false;
            }

            if (!ValidateItemTableUomField("SalesUOM", out uomRateIsOne))
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_InvalidSalesUOM));
                luEdtSalesUOM.Focus();
                return false;
            }

            if (!ValidateItemTableUomField("PurchaseUOM", out uomRateIsOne))
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_InvalidPurchaseUOM));
                luEdtPurchaseUOM.Focus();
                return false;
            }
            if (!ValidateItemTableUomField("ReportUOM", out uomRateIsOne))
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_InvalidReportUOM));
                luEdtReportUOM.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks one UOM column of the item row against ItemUOMTable. The out flag is true only
        /// when the matched UOM row has a rate of exactly 1.
        /// </summary>
        private bool ValidateItemTableUomField(string columnName, out bool uomRateIsOne)
        {
            // An empty header field is not an error by itself. The method tries to fill it from
            // the single rate-1 UOM row.
            if (myItemMaint.ItemTable.Rows[0][columnName] == DBNull.Value)
            {
                // The filtered DataTable.Select returns current rows only, so deleted rows are
                // excluded. Example: PCS=1, BOX=12 gives one row, and the column becomes PCS. If
                // two differently named rows both have rate 1, the filter returns two rows and the
                // field is reported invalid.
                DataRow[] rows = myItemMaint.ItemUOMTable.Select("Rate = 1");
                if (rows.Length == 1)
                {
                    // This writes into the item row, so a successful check can change the data
                    // being validated.
                    myItemMaint.ItemTable.Rows[0][columnName] = rows[0]["UOM"];
                    uomRateIsOne = true;
                    return true;
                }
                else
                {
                    uomRateIsOne = false;
                    return false;
                } 
            }

            // Defaults the flag to false, so a name not found in the UOM rows reports both "not
            // found" and "rate not 1".
            uomRateIsOne = false;
            string uom = myItemMaint.ItemTable.Rows[0][columnName].ToString();

            bool uomFound = false;
            DataRow[] itemUomRows = myItemMaint.ItemUOMTable.Select();
            foreach (DataRow row in itemUomRows)
            {
                // Unlike the duplicate check, this match is case-sensitive. A header value "pcs"
                // does not match a UOM row "PCS".
                if (row["UOM"].ToString() == uom)
                {
                    uomFound = true;
                    // Only the first row with a matching name is used. Duplicates are already
                    // rejected before this is called from ValidateItemUOMTable.
                    uomRateIsOne = CYDETOR.Data.Convert.ToDecimal(row["Rate"]) == 1;
                    break;
                }
            }

            return uomFound;
        }

        /// <summary>
        /// Runs the numeric checks on the UOM rows. First it rejects negative values field by
        /// field. Then, per live row, it applies the optional cost-versus-price rule and the
        /// optional stock-level ordering reminder.
        /// </summary>
        private bool ValidateItemUOMTablePart2()
        {
            // Select() with no filter returns current rows only, so deleted UOM rows are never
            // checked for negative values.
            DataRow[] itemUomRows = myItemMaint.ItemUOMTable.Select();
            foreach (DataRow row in itemUomRows)
            {
                // The checks run in a fixed field order for each row. The first negative field
                // found decides which message, tab and editor are shown. Each branch moves the
                // grid to that row before focusing the field editor.
                if (CYDETOR.Data.Convert.ToDecimal(row["Cost"]) < 0)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_NotAllowNegativeStandardCost));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabCostAndPrice;
                    this.SwitchUOMFocusRow(row["UOM"].ToString());
                    txtStandardCost.Focus();
                    return false;
                }
                if (CYDETOR.Data.Convert.ToDecimal(row["MinQty"]) < 0)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_NotAllowNegativeMinQuantity));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabStockLevel;
                    this.SwitchUOMFocusRow(row["UOM"].ToString());
                    txtMinQty.Focus();
                    return false;
                }
                if (CYDETOR.Data.Convert.ToDecimal(row["MaxQty"]) < 0)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_NotAllowNegativeMaxQuantity));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabStockLevel;
                    this.SwitchUOMFocusRow(row["UOM"].ToString());
                    txtMaxQty.Focus();
                    return false;
                }
                if (CYDETOR.Data.Convert.ToDecimal(row["NormalLevel"]) < 0)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_NotAllowNegativeNormalLevel));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabStockLevel;
                    this.SwitchUOMFocusRow(row["UOM"].ToString());
                    txtNormLvl.Focus();
                    return false;
                }
                if (CYDETOR.Data.Convert.ToDecimal(row["ReOLevel"]) < 0)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_NotAllowNegativeReorderLevel));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabStockLevel;
                    this.SwitchUOMFocusRow(row["UOM"].ToString());
                    txtReOLvl.Focus();
                    return false;
                }
                if (CYDETOR.Data.Convert.ToDecimal(row["ReOQty"]) < 0)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_NotAllowNegativeReorderQuantity));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabStockLevel;
                    this.SwitchUOMFocusRow(row["UOM"].ToString());
                    txtReOQty.Focus();
                    return false;
                }
                if (CYDETOR.Data.Convert.ToDecimal(row["FOCLevel"]) < 0)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_NotAllowNegativeFOCLevel));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabStockLevel;
                    this.SwitchUOMFocusRow(row["UOM"].ToString());
                    txtFOCLevel.Focus();
                    return false;
                }
                if (CYDETOR.Data.Convert.ToDecimal(row["FOCQty"]) < 0)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_NotAllowNegativeFOCQuantity));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabStockLevel;
                    this.SwitchUOMFocusRow(row["UOM"].ToString());
                    txtFOCQty.Focus();
                    return false;
                }
                if (CYDETOR.Data.Convert.ToDecimal(row["BonusPointQty"]) < 0)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_NotAllowNegativeBonusPointQuantity));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabStockLevel;
                    this.SwitchUOMFocusRow(row["UOM"].ToString());
                    txtBonusPointQty.Focus();
                    return false;
                }
                if (CYDETOR.Data.Convert.ToDecimal(row["BonusPoint"]) < 0)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_NotAllowNegativeBonusPoint));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabStockLevel;
                    this.SwitchUOMFocusRow(row["UOM"].ToString());
                    txtBonusPoint.Focus();
                    return false;
                }
                if (CYDETOR.Data.Convert.ToDecimal(row["Weight"]) < 0)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_NotAllowNegativeWeight));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabOthers;
                    this.SwitchUOMFocusRow(row["UOM"].ToString());
                    txtWeight.Focus();
                    return false;
                }
                if (CYDETOR.Data.Convert.ToDecimal(row["Volume"]) < 0)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_NotAllowNegativeVolume));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabOthers;
                    this.SwitchUOMFocusRow(row["UOM"].ToString());
                    txtVolume.Focus();
                    return false;
                }
            }
            // This second pass iterates Rows directly, so it has to skip deleted rows by their
            // RowState.
            foreach (DataRow row in myItemMaint.ItemUOMTable.Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    decimal itemCost = CYDETOR.Data.Convert.ToDecimal(row["Cost"]);
                    decimal sellPrice = CYDETOR.Data.Convert.ToDecimal(row["Price"]);
                    decimal sellPrice2 = CYDETOR.Data.Convert.ToDecimal(row["Price2"]);
                    // The cost-versus-price rule applies only when the item row's StockControl
                    // flag is true and the registry setting enforcing the constraint is on. The
                    // setting is read once for each row.
                    if (CYDETOR.Data.Convert.TextToBoolean(myItemMaint.ItemTable.Rows[0]["StockControl"])
                        && DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.EnforceItemCostPriceConstraint()))
                    {
                        // A null price, or a price of -1, skips the comparison. A cost equal to
                        // the price passes. Example: cost 10 with price 8 fails, while cost 10
                        // with price 10 passes.
                        if (row["Price"] != DBNull.Value && sellPrice != -1 && itemCost > sellPrice)
                        {
                            AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_SellingPriceLargerOrEqualThanCost));
                            this.SwitchUOMFocusRow(row["UOM"].ToString());
                            tabCtrDtlItem.SelectedTabPage = tabUOM;
                            tabCtrDtlUOM.SelectedTabPage = tabCostAndPrice;
                            txtUOMPrice.Focus();
                            return false;
                        }
                        if (row["Price2"] != DBNull.Value && sellPrice2 != -1 && itemCost > sellPrice2)
                        {
                            AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_SellingPriceLargerOrEqualThanCost2));
                            this.SwitchUOMFocusRow(row["UOM"].ToString());
                            tabCtrDtlItem.SelectedTabPage = tabUOM;
                            tabCtrDtlUOM.SelectedTabPage = tabCostAndPrice;
                            txtStandardSellingPrice2.Focus();
                            return false;
                        }
                        // MaxSalePrice follows the same rule as the two prices: DBNull or -1 means
                        // no check, and the cost must not exceed it.
                        decimal maxSalesPrice = CYDETOR.Data.Convert.ToDecimal(row["MaxSalePrice"]);
                        if (row["MaxSalePrice"] != DBNull.Value && maxSalesPrice != -1 && itemCost > maxSalesPrice)
                        {
                            AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_MaxSellingPriceLargerOrEqualThanCost));
                            this.SwitchUOMFocusRow(row["UOM"].ToString());
                            tabCtrDtlItem.SelectedTabPage = tabUOM;
                            tabCtrDtlUOM.SelectedTabPage = tabCostAndPrice;
                            txtMaxSalePrice.Focus();
                            return false;
                        }
                    }
                    // The try covers only the stock-level reminder. A DataAccessException raised
                    // there shows its message and fails validation.
                    try
                    {
                        DBRegistry registry = DBRegistry.Create(myDBSetting);
                        // This reminder is governed by the form's stock-control checkbox, not the
                        // item row's StockControl value, and by a separate registry setting.
                        if (chkEdtStkCtl.Checked == true && registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.RemindInvalidStockLevelWhenSaveStockItem()))
                        {
                            // Rows whose four stock levels are all zero are skipped, so leaving
                            // the levels unset never prompts.
                            if (CYDETOR.Data.Convert.ToDecimal(row["MinQty"]) != 0 || CYDETOR.Data.Convert.ToDecimal(row["ReOLevel"]) != 0 || CYDETOR.Data.Convert.ToDecimal(row["NormalLevel"]) != 0 || CYDETOR.Data.Convert.ToDecimal(row["MaxQty"]) != 0)
                            {
                                string shareMessage = Localizer.GetString(OldItemStringId.ErrorMessage_ShareMessage);
                                // The expected order is MaxQty > NormalLevel > ReOLevel > MinQty >
                                // 0. Only the first violated pair is raised for a row. Example:
                                // Min 5, ReO 10, Normal 20, Max 15 asks about Max versus Normal
                                // only.
                                if (CYDETOR.Data.Convert.ToDecimal(row["MaxQty"]) <= CYDETOR.Data.Convert.ToDecimal(row["NormalLevel"]))
                                {
                                    // These are confirmations, not hard errors. Answering yes
                                    // returns false and focuses the field to correct. Answering no
                                    // accepts the row as it is and moves on to the next row.
                                    if (AppMessage.ShowConfirmMessage(Localizer.GetString(OldItemStringId.ErrorMessage_MaxQtyLargerThanNormalLevel, row["UOM"].ToString()) + shareMessage))
                                    {
                                        tabCtrDtlItem.SelectedTabPage = tabUOM;
                                        tabCtrDtlUOM.SelectedTabPage = tabStockLevel;
                                        this.SwitchUOMFocusRow(row["UOM"].ToString());
                                        txtNormLvl.Focus();
                                        return false;
                                    }
                                }
                                else if (CYDETOR.Data.Convert.ToDecimal(row["NormalLevel"]) <= CYDETOR.Data.Convert.ToDecimal(row["ReOLevel"]))
                                {
                                    if (AppMessage.ShowConfirmMessage(Localizer.GetString(OldItemStringId.ErrorMessage_NormalLevelLargerThanReorderLevel, row["UOM"].ToString()) + shareMessage))
                                    {
                                        tabCtrDtlItem.SelectedTabPage = tabUOM;
                                        tabCtrDtlUOM.SelectedTabPage = tabStockLevel;
                                        this.SwitchUOMFocusRow(row["UOM"].ToString());
                                        txtReOLvl.Focus();
                                        return false;
                                    }
                                }
                                else if (CYDETOR.Data.Convert.ToDecimal(row["ReOLevel"]) <= CYDETOR.Data.Convert.ToDecimal(row["MinQty"]))
                                {
                                    if (AppMessage.ShowConfirmMessage(Localizer.GetString(OldItemStringId.ErrorMessage_ReorderLevelLargerThanMinQty, row["UOM"].ToString()) + shareMessage))
                                    {
                                        tabCtrDtlItem.SelectedTabPage = tabUOM;
                                        tabCtrDtlUOM.SelectedTabPage = tabStockLevel;
                                        this.SwitchUOMFocusRow(row["UOM"].ToString());
                                        txtMinQty.Focus();
                                        return false;
                                    }
                                }
                                else if (CYDETOR.Data.Convert.ToDecimal(row["MinQty"]) <= 0)
                                {
                                    if (AppMessage.ShowConfirmMessage(Localizer.GetString(OldItemStringId.ErrorMessage_MinQtyLargerThan0, row["UOM"].ToString()) + shareMessage))
                                    {
                                        tabCtrDtlItem.SelectedTabPage = tabUOM;
                                        tabCtrDtlUOM.SelectedTabPage = tabStockLevel;
                                        this.SwitchUOMFocusRow(row["UOM"].ToString());
                                        txtMinQty.Focus();
                                        return false;
                                    }
                                }
                            }
                        }
                    }
                    catch (DataAccessException ex)
                    {
                        // A registry read failure blocks validation instead of skipping the
                        // reminder.
                        AppMessage.ShowErrorMessage(this, ex.Message);
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Selects and focuses the first grid row whose UOM text equals uom exactly, including
        /// case. If no row matches, the grid selection and focus are left unchanged.
        /// </summary>
        private void SwitchUOMFocusRow(string uom)
        {
            for (int i = 0; i < gvItemUOM.RowCount; i++)
            {
                GridColumn errorColumn = null;
                // GetRowCellValue is compared as a string against the DataRow value converted the
                // same way. This matches the way callers pass row["UOM"].ToString().
                if (gvItemUOM.GetRowCellValue(i, colUOM).ToString() == uom)
                {
                    gvItemUOM.ClearSelection();
                    gvItemUOM.FocusedRowHandle = i;
                    gvItemUOM.SelectRow(i);
                    gvItemUOM.FocusedColumn = errorColumn;
                    gridctrItemUOM.Focus();
                    break;
                }
            }
        }

        /// <summary>
        /// Requires every opening-balance row that has a document date to be dated strictly before
        /// the fiscal year's actual data start date. Rows with an empty DocDate are ignored, and an
        /// empty table passes.
        /// </summary>
        private bool ValidateOpeningBalance()
        {
            CYDETOR.TelroNex.Common.FiscalYear fiscalY = CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting);
            DateTime backDate = fiscalY.ActualDataStartDate;
            foreach (DataRow row in myItemMaint.ItemOpeningTable.Select())
            {
                if (row["DocDate"].ToString().Length > 0)
                {
                    // A date on the start date itself is rejected. Example: with a start of the
                    // 1st, a DocDate of the 1st fails and the last day of the previous month
                    // passes.
                    if (CYDETOR.Data.Convert.ToDateTime(row["DocDate"]) >= backDate)
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_EnterDocDateBeforeStartPeriod, backDate.ToString("dd/MM/yyy")));
                        SwitchUOMFocusRow(row["UOM"].ToString());
                        tabCtrDtlItem.SelectedTabPage = tabUOM;
                        tabCtrDtlUOM.SelectedTabPage = tabOpenBal;
                        gridctrOBal.Focus();
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Looks for quantity price tiers that do not increase. It compares only adjacent pairs
        /// where both quantities are non-zero, checking from the top tier down. It returns the
        /// lower tier's number of the first bad pair, or -1 when none is found.
        /// </summary>
        private int CheckPriceByQty(DataRow dtRow)
        {
            // A zero quantity marks an unused tier, and any pair containing one is skipped.
            // Example: Qty1=10, Qty2=5, Qty3=0, Qty4=0 skips the first two tests and returns 1,
            // because 5 <= 10.
            if (CYDETOR.Data.Convert.ToDecimal(dtRow["Qty4"]) != 0 && CYDETOR.Data.Convert.ToDecimal(dtRow["Qty3"]) != 0 && CYDETOR.Data.Convert.ToDecimal(dtRow["Qty4"]) <= CYDETOR.Data.Convert.ToDecimal(dtRow["Qty3"]))
            {
                return 3;
            }
            else if (CYDETOR.Data.Convert.ToDecimal(dtRow["Qty3"]) != 0 && CYDETOR.Data.Convert.ToDecimal(dtRow["Qty2"]) != 0 && CYDETOR.Data.Convert.ToDecimal(dtRow["Qty3"]) <= CYDETOR.Data.Convert.ToDecimal(dtRow["Qty2"]))
            {
                return 2;
            }
            else if (CYDETOR.Data.Convert.ToDecimal(dtRow["Qty2"]) != 0 && CYDETOR.Data.Convert.ToDecimal(dtRow["Qty1"]) != 0 && CYDETOR.Data.Convert.ToDecimal(dtRow["Qty2"]) <= CYDETOR.Data.Convert.ToDecimal(dtRow["Qty1"]))
            {
                return 1;
            }
            // Because only neighbours are compared, Qty1=10, Qty2=0, Qty3=5 returns -1: the zero
            // in Qty2 hides the 5-versus-10 comparison.
            return -1;
        }

        /// <summary>
        /// Moves focus to the first row of the given price grid whose quantity tiers fail
        /// CheckPriceByQty. The view must be bound to DataRows that have Qty1 to Qty4 columns.
        /// </summary>
        private void SwitchItemPriceFocusRow(GridView gv)
        {
            for (int i = 0; i < gv.RowCount; i++)
            {
                DataRow row = gv.GetDataRow(i);
                // Only the first failing row is focused and selected. Earlier selections are not
                // cleared here, unlike in SwitchUOMFocusRow.
                if (CheckPriceByQty(row) != -1)
                {
                    gv.FocusedRowHandle = i;
                    gv.SelectRow(i);
                    break;
                }
            }
        }
        #endregion
    }
}
