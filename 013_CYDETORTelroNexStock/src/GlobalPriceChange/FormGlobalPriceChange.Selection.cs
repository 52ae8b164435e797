/*
 * Handles the filter and update controls of the global price change form; every handler works on
 * the shared myGlobalPriceChange object and its tables, and the update button also uses
 * myCriteria. Each "By..." checkbox shows or hides its grid and buttons, binds the grid to the
 * matching table on myGlobalPriceChange, and checks or unchecks every row of that table. The
 * update button first calls SaveCriteria, then runs a fixed chain of checks; the first one that
 * fails shows a localized error, switches the tab control to the page involved and returns. If
 * every check passes, ProcessMain runs, a FormConfirmChange dialog is shown, and SaveData is
 * called only when the user confirms.
 */
using System;
using System.Data;

using System.Text;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraReports.UI;

using CYDETOR;
using CYDETOR.TelroNex;
using CYDETOR.Application;
using CYDETOR.XtraUtils;
using CYDETOR.Data;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Stock;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock.GlobalPriceChange
{
    public partial class FormGlobalPriceChange : DevExpress.XtraEditors.XtraForm
    {
       
        /// <summary>
        /// Shows the item type selection when the box is ticked and visible, and hides it
        /// otherwise; the update click later reads this table's rows only when
        /// myCriteria.ByItemType is set.
        /// </summary>
        private void chkedtByItemType_CheckedChanged(object sender, EventArgs e)
        {
            // In WinForms, Visible reads false while any parent is hidden, so a change raised
            // before the form is on screen takes the hide branch even when Checked is true.
            if (chkedtByItemType.Checked && chkedtByItemType.Visible)
            {
                // Item type shows panelItemType here, where the other filters show a "New..."
                // checkbox.
                panelItemType.Visible = true;
                sbtnCheckAllItemType.Visible = true;
                sbtnUncheckAllItemType.Visible = true;
                gctrItemType.Visible = true;

                // Binds the grid to ItemTypeTable; the update click scans this table's ToBeUpdate
                // and MarkupRatio columns.
                gctrItemType.DataSource = myGlobalPriceChange.ItemTypeTable;
                // Makes the grid finish initializing against the new data source before the rows
                // are marked.
                gctrItemType.ForceInitialize();
                // Every item type starts selected once the filter is turned on.
                myGlobalPriceChange.CheckAllforItemType();
            }
            else
            {
                panelItemType.Visible = false;
                sbtnCheckAllItemType.Visible = false;
                sbtnUncheckAllItemType.Visible = false;
                gctrItemType.Visible = false;
                // Clears the selection when the filter is hidden or unticked, so rows checked
                // earlier stay unmarked until the filter is shown again.
                myGlobalPriceChange.UncheckAllforItemType();
            }
        }

        /// <summary>
        /// Same show, bind and check pattern as item type, but for price books; the checkbox
        /// chkedtNewPriceBook is toggled along with the grid.
        /// </summary>
        private void chkedtByPriceBook_CheckedChanged(object sender, EventArgs e)
        {
            if (chkedtByPriceBook.Checked && chkedtByPriceBook.Visible)
            {
                chkedtNewPriceBook.Visible = true;
                sbtnCheckAllPriceBook.Visible = true;
                sbtnUncheckAllPriceBook.Visible = true;
                gctrPriceBook.Visible = true;

                // Binds PriceCategoryTable; its PriceCategory column names the row in the update
                // click's markup error.
                gctrPriceBook.DataSource = myGlobalPriceChange.PriceCategoryTable;
                gctrPriceBook.ForceInitialize();
                myGlobalPriceChange.CheckAllforPriceBook();
            }
            else
            {
                chkedtNewPriceBook.Visible = false;
                sbtnCheckAllPriceBook.Visible = false;
                sbtnUncheckAllPriceBook.Visible = false;
                gctrPriceBook.Visible = false;
                // Hiding the price book filter unchecks all price category rows.
                myGlobalPriceChange.UncheckAllforPriceBook();
            }
        }

        /// <summary>
        /// Customer price filter, bound to DebtorTable and following the same pattern.
        /// </summary>
        private void chkedtByCustomerPrice_CheckedChanged(object sender, EventArgs e)
        {
            if (chkedtByCustomerPrice.Checked && chkedtByCustomerPrice.Visible)
            {
                chkedtNewCustomerPrice.Visible = true;
                sbtnCheckAllCustomerPrice.Visible = true;
                sbtnUncheckAllCustomerPrice.Visible = true;
                gctrCustomerPrice.Visible = true;

                // DebtorTable rows are reported by their AccNo value when a checked row has a
                // markup ratio of zero or less.
                gctrCustomerPrice.DataSource = myGlobalPriceChange.DebtorTable;
                gctrCustomerPrice.ForceInitialize();
                myGlobalPriceChange.CheckAllforCustomerPrice();
            }
            else
            {
                chkedtNewCustomerPrice.Visible = false;
                sbtnCheckAllCustomerPrice.Visible = false;
                sbtnUncheckAllCustomerPrice.Visible = false;
                gctrCustomerPrice.Visible = false;
                myGlobalPriceChange.UncheckAllforCustomerPrice();
            }
        }

        /// <summary>
        /// Supplier price filter, bound to CreditorTable; its update-click errors also name rows by
        /// AccNo.
        /// </summary>
        private void chkedtBySupplierPrice_CheckedChanged(object sender, EventArgs e)
        {
            if (chkedtBySupplierPrice.Checked && chkedtBySupplierPrice.Visible)
            {
                chkedtNewSupplierPrice.Visible = true;
                sbtnCheckAllSupplierPrice.Visible = true;
                sbtnUncheckAllSupplierPrice.Visible = true;
                gctrSupplierPrice.Visible = true;

                // Binding comes before ForceInitialize and CheckAllforSupplierPrice, as in the
                // other filters.
                gctrSupplierPrice.DataSource = myGlobalPriceChange.CreditorTable;
                gctrSupplierPrice.ForceInitialize();
                myGlobalPriceChange.CheckAllforSupplierPrice();
            }
            else
            {
                chkedtNewSupplierPrice.Visible = false;
                sbtnCheckAllSupplierPrice.Visible = false;
                sbtnUncheckAllSupplierPrice.Visible = false;
                gctrSupplierPrice.Visible = false;
                myGlobalPriceChange.UncheckAllforSupplierPrice();
            }
        }

        /// <summary>
        /// Currency price filter, bound to CurrencyTable; its rows are identified by CurrencyCode
        /// in errors.
        /// </summary>
        private void chkedtByCurrencyPrice_CheckedChanged(object sender, EventArgs e)
        {
            if (chkedtByCurrencyPrice.Checked && chkedtByCurrencyPrice.Visible)
            {
                chkedtNewCurrencyPrice.Visible = true;
                sbtnCheckAllCurrencyPrice.Visible = true;
                sbtnUncheckAllCurrencyPrice.Visible = true;
                gctrCurrencyPrice.Visible = true;

                // Binds CurrencyTable so CheckAllforCurrency and the later markup check act on the
                // rows shown.
                gctrCurrencyPrice.DataSource = myGlobalPriceChange.CurrencyTable;
                gctrCurrencyPrice.ForceInitialize();
                myGlobalPriceChange.CheckAllforCurrency();
            }
            else
            {
                chkedtNewCurrencyPrice.Visible = false;
                sbtnCheckAllCurrencyPrice.Visible = false;
                sbtnUncheckAllCurrencyPrice.Visible = false;
                gctrCurrencyPrice.Visible = false;
                myGlobalPriceChange.UncheckAllforCurrency();
            }
        }

        /// <summary>
        /// Location price filter, bound to LocationTable; errors name rows by the Location column.
        /// </summary>
        private void chkedtByLocationPrice_CheckedChanged(object sender, EventArgs e)
        {
            if (chkedtByLocationPrice.Checked && chkedtByLocationPrice.Visible)
            {
                chkedtNewLocationPrice.Visible = true;
                sbtnCheckAllLocationPrice.Visible = true;
                sbtnUncheckAllLocationPrice.Visible = true;
                gctrLocationPrice.Visible = true;

                // Binds LocationTable before it is initialized and checked.
                gctrLocationPrice.DataSource = myGlobalPriceChange.LocationTable;
                gctrLocationPrice.ForceInitialize();
                myGlobalPriceChange.CheckAllforLocation();
            }
            else
            {
                chkedtNewLocationPrice.Visible = false;
                sbtnCheckAllLocationPrice.Visible = false;
                sbtnUncheckAllLocationPrice.Visible = false;
                gctrLocationPrice.Visible = false;
                myGlobalPriceChange.UncheckAllforLocation();
            }
        }

        /// <summary>
        /// Member price filter, bound to MemberTable; errors name rows by the Member column.
        /// </summary>
        private void chkedtByMemberPrice_CheckedChanged(object sender, EventArgs e)
        {
            if (chkedtByMemberPrice.Checked && chkedtByMemberPrice.Visible)
            {
                chkedtNewMemberPrice.Visible = true;
                sbtnCheckAllMemberPrice.Visible = true;
                sbtnUncheckAllMemberPrice.Visible = true;
                gctrMemberPrice.Visible = true;

                // Binds MemberTable before it is initialized and checked.
                gctrMemberPrice.DataSource = myGlobalPriceChange.MemberTable;
                gctrMemberPrice.ForceInitialize();
                myGlobalPriceChange.CheckAllforMember();
            }
            else
            {
                chkedtNewMemberPrice.Visible = false;
                sbtnCheckAllMemberPrice.Visible = false;
                sbtnUncheckAllMemberPrice.Visible = false;
                gctrMemberPrice.Visible = false;
                // Hiding the member filter clears every member row's selection.
                myGlobalPriceChange.UncheckAllforMember();
            }
        }

        /// <summary>
        /// Checks the form input in a fixed order before anything changes, and stops at the first
        /// failure. The order is: price range, empty same-percentage boxes, rounding cents, at
        /// least one price section, at least one standard price field, per-row markup ratios, then
        /// same-percentage values above zero. Only after all of these pass are the changes
        /// computed, confirmed and saved.
        /// </summary>
        private void sbtnUpdate_Click(object sender, EventArgs e) //saveData here
        {
            // Keeps the current cursor so it can be put back once the update finishes.
            Cursor temp = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            // Called before any check below that reads myCriteria.
            SaveCriteria();

            // The range is only checked when the unit price filter is on. For example, from 10 to
            // 5 fails and returns to tab 0, while equal values such as 5 to 5 pass.
            if (myCriteria.UnitPriceFilter && txtFromPrice.Value > txtToPrice.Value)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(GlobalPriceChangeStringId.ErrorMessage_PriceRange));
                xtraTabControl1.SelectedTabPageIndex = 0;
                return;
            }

            // Only a completely empty box is caught here; non-empty text that is not a positive
            // number is handled by the later same-percentage checks.
            if (myCriteria.ShowStandardItemPrice && myCriteria.BySamePercentageStandardPrice && txtBySamePercentageStandardPrice.Text == "")
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(GlobalPriceChangeStringId.ErrorMessage_SameMarkupRatioForStandardItemPrice));
                xtraTabControl1.SelectedTabPageIndex = 1;
                return;
            }
            if (myCriteria.ShowPriceBook && myCriteria.BySamePercentagePriceBook && txtBySamePercentagePriceBook.Text == "")
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(GlobalPriceChangeStringId.ErrorMessage_SameMarkupRatioForPriceBook));
                xtraTabControl1.SelectedTabPageIndex = 1;
                return;
            }
            // Customer and supplier errors switch to tab 2, matching their per-row and value
            // checks further down.
            if (myCriteria.ShowCustomerPrice && myCriteria.BySamePercentageCustomerPrice && txtBySamePercentageCustomerPrice.Text == "")
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(GlobalPriceChangeStringId.ErrorMessage_SameMarkupRatioForCustomerPrice));
                xtraTabControl1.SelectedTabPageIndex = 2;
                return;
            }
            if (myCriteria.ShowSupplierPrice && myCriteria.BySamePercentageSupplierPrice && txtBySamePercentageSupplierPrice.Text == "")
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(GlobalPriceChangeStringId.ErrorMessage_SameMarkupRatioForSupplierPrice));
                xtraTabControl1.SelectedTabPageIndex = 2;
                return;
            }
            // Currency and location use tab 3, and member uses tab 4.
            if (myCriteria.ShowCurrencyPrice && myCriteria.BySamePercentageCurrencyPrice && txtBySamePercentageCurrencyPrice.Text == "")
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(GlobalPriceChangeStringId.ErrorMessage_SameMarkupRatioForCurrencyPrice));
                xtraTabControl1.SelectedTabPageIndex = 3;
                return;
            }
            if (myCriteria.ShowLocationPrice && myCriteria.BySamePercentageLocationPrice && txtBySamePercentageLocationPrice.Text == "")
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(GlobalPriceChangeStringId.ErrorMessage_SameMarkupRatioForLocationPrice));
                xtraTabControl1.SelectedTabPageIndex = 3;
                return;
            }
            if (myCriteria.ShowMemberPrice && myCriteria.BySamePercentageMemberPrice && txtBySamePercentageMemberPrice.Text == "")
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(GlobalPriceChangeStringId.ErrorMessage_SameMarkupRatioForMemberPrice));
                xtraTabControl1.SelectedTabPageIndex = 4;
                return;
            }

            // Rounding choices at index 1 or 2 need a cents value; index 0 and any other index
            // skip this check.
            if (cbRound.SelectedIndex == 1 || cbRound.SelectedIndex == 2)
            {
                // A cents value of 0 or below, such as "0" or "-5", is rejected and the user is
                // sent back to tab 0.
                if (CYDETOR.Data.Convert.ToInt32(spinEditCents.Text) <= 0)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(GlobalPriceChangeStringId.ErrorMessage_Rounding));
                    xtraTabControl1.SelectedTabPageIndex = 0;
                    return;
                }
            }

            // All seven "Show..." boxes unticked means there is no price section to update.
            if (!chkedtShowStandardItemPrice.Checked && !chkedtShowPriceBook.Checked && !chkedtShowCustomerPrice.Checked
                && !chkedtShowSupplierPrice.Checked && !chkedtShowCurrencyPrice.Checked && !chkedtShowLocationPrice.Checked
                && !chkedtShowMemberPrice.Checked)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(GlobalPriceChangeStringId.ErrorMessage_SelectRange));
                xtraTabControl1.SelectedTabPageIndex = 1;
                // After the error, standard item price is ticked as a default so the next attempt
                // has a section selected.
                chkedtShowStandardItemPrice.Checked = true;
                return;
            }

            // With standard item price shown, at least one of the six update targets (two
            // standard, min/max sale, min/max purchase) must be ticked.
            if (chkedtShowStandardItemPrice.Checked && !ckEdtUpdateStandardPrice.Checked && !ckEdtUpdateStandardPrice2.Checked && !ckEdtUpdateMinSalePrice.Checked && !ckEdtUpdateMaxSalePrice.Checked && !ckEdtUpdateMinPurchasePrice.Checked && !ckEdtUpdateMaxPurchasePrice.Checked )
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(GlobalPriceChangeStringId.ErrorMessage_SelectUpdatePrice));
                xtraTabControl1.SelectedTabPageIndex = 1;
                // Ticks the first standard price option and moves focus to it, for the user to
                // adjust before retrying.
                ckEdtUpdateStandardPrice.Checked = true;
                ckEdtUpdateStandardPrice.Focus();
                
                return;
            }

            // Each grid view goes to GridViewUtils.UpdateData before the loops below read
            // ToBeUpdate and MarkupRatio from the bound tables, so these calls must stay ahead of
            // them.
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView1);
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView2);
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView3);
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView4);
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView5);
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView7);
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView8);
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView9);
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView6);

            // The item code table is only scanned when selection by item code and the standard
            // item price section are both on.
            if (myCriteria.ByItemCode && myCriteria.ShowStandardItemPrice)
            {
                foreach (DataRow tempRow in myGlobalPriceChange.ItemTable.Rows)
                {
                    // ToBeUpdate is compared as the text "True", so a boolean true matches while
                    // false or DBNull does not. For example, a checked row with MarkupRatio 0
                    // fails and is named by its ItemCode; unchecked rows are never looked at.
                    if (tempRow["ToBeUpdate"].ToString() == "True" && CYDETOR.Data.Convert.ToDecimal(tempRow["MarkupRatio"]) <= 0)
                    {
                        AppMessage.ShowErrorMessage(Localizer.GetString(GlobalPriceChangeStringId.ErrorMessage_StandardItemPriceForItemCode, tempRow["ItemCode"].ToString()));
                        xtraTabControl1.SelectedTabPageIndex = 1;
                        return;
                    }
                }
            }

            // The same rule applies to item groups, with the ItemGroup value named in the error.
            if (myCriteria.ByItemGroup && myCriteria.ShowStandardItemPrice)
            {
                foreach (DataRow tempRow in myGlobalPriceChange.ItemGroupTable.Rows)
                {
                    if (tempRow["ToBeUpdate"].ToString() == "True" && CYDETOR.Data.Convert.ToDecimal(tempRow["MarkupRatio"]) <= 0)
                    {
                        AppMessage.ShowErrorMessage(Localizer.GetString(GlobalPriceChangeStringId.ErrorMessage_StandardItemPriceForItemGroup, tempRow["ItemGroup"].ToString()));
                        xtraTabControl1.SelectedTabPageIndex = 1;
                        return;
                    }
                }
            }

            // The same rule applies to item types, with the ItemType value named in the error.
            if (myCriteria.ByItemType && myCriteria.ShowStandardItemPrice)
            {
                foreach (DataRow tempRow in myGlobalPriceChange.ItemTypeTable.Rows)
                {
                    if (tempRow["ToBeUpdate"].ToString() == "True" && CYDETOR.Data.Convert.ToDecimal(tempRow["MarkupRatio"]) <= 0)
                    {
                        AppMessage.ShowErrorMessage(Localizer.GetString(GlobalPriceChangeStringId.ErrorMessage_StandardItemPriceForItemType, tempRow["ItemType"].ToString()));
                        xtraTabControl1.SelectedTabPageIndex = 1;
                        return;
                    }
                }
            }

            // Price category rows are checked when price book selection is on and the price book
            // section is shown.
            if (myCriteria.ByPriceBook && myCriteria.ShowPriceBook)
            {
                foreach (DataRow tempRow in myGlobalPriceChange.PriceCategoryTable.Rows)
                {
                    if (tempRow["ToBeUpdate"].ToString() == "True" && CYDETOR.Data.Convert.ToDecimal(tempRow["MarkupRatio"]) <= 0)
                    {
                        AppMessage.ShowErrorMessage(Localizer.GetString(GlobalPriceChangeStringId.ErrorMessage_StandardPriceBookForPriceCategory, tempRow["PriceCategory"].ToString()));
                        xtraTabControl1.SelectedTabPageIndex = 1;
                        return;
                    }
                }
            }

            // Debtor rows with a non-positive markup are reported by AccNo on tab 2.
            if (myCriteria.ByCustomerPrice && myCriteria.ShowCustomerPrice)
            {
                foreach (DataRow tempRow in myGlobalPriceChange.DebtorTable.Rows)
                {
                    if (tempRow["ToBeUpdate"].ToString() == "True" && CYDETOR.Data.Convert.ToDecimal(tempRow["MarkupRatio"]) <= 0)
                    {
                        AppMessage.ShowErrorMessage(Localizer.GetString(GlobalPriceChangeStringId.ErrorMessage_StandardCustomerPriceForDebtorCode, tempRow["AccNo"].ToString()));
                        xtraTabControl1.SelectedTabPageIndex = 2;
                        return;
                    }
                }
            }

            // Creditor rows use the same AccNo column and tab 2 as debtors.
            if (myCriteria.BySupplierPrice && myCriteria.ShowSupplierPrice)
            {
                foreach (DataRow tempRow in myGlobalPriceChange.CreditorTable.Rows)
                {
                    if (tempRow["ToBeUpdate"].ToString() == "True" && CYDETOR.Data.Convert.ToDecimal(tempRow["MarkupRatio"]) <= 0)
                    {
                        AppMessage.ShowErrorMessage(Localizer.GetString(GlobalPriceChangeStringId.ErrorMessage_StandardSupplierPriceForCreditorCode, tempRow["AccNo"].ToString()));
                        xtraTabControl1.SelectedTabPageIndex = 2;
                        return;
                    }
                }
            }

            // Currency rows are reported by CurrencyCode on tab 3.
            if (myCriteria.ByCurrencyPrice && myCriteria.ShowCurrencyPrice)
            {
                foreach (DataRow tempRow in myGlobalPriceChange.CurrencyTable.Rows)
                {
                    if (tempRow["ToBeUpdate"].ToString() == "True" && CYDETOR.Data.Convert.ToDecimal(tempRow["MarkupRatio"]) <= 0)
                    {
                        AppMessage.ShowErrorMessage(Localizer.GetString(GlobalPriceChangeStringId.ErrorMessage_StandardCurrencyPriceForCurrency, tempRow["CurrencyCode"].ToString()));
                        xtraTabControl1.SelectedTabPageIndex = 3;
                        return;
                    }
                }
            }

            // Location rows are reported by Location on tab 3.
            if (myCriteria.ByLocationPrice && myCriteria.ShowLocationPrice)
            {
                foreach (DataRow tempRow in myGlobalPriceChange.LocationTable.Rows)
                {
                    if (tempRow["ToBeUpdate"].ToString() == "True" && CYDETOR.Data.Convert.ToDecimal(tempRow["MarkupRatio"]) <= 0)
                    {
                        AppMessage.ShowErrorMessage(Localizer.GetString(GlobalPriceChangeStringId.ErrorMessage_StandardLocationPriceForLocation, tempRow["Location"].ToString()));
                        xtraTabControl1.SelectedTabPageIndex = 3;
                        return;
                    }
                }
            }

            // Member rows are reported by Member on tab 4, which is the last per-row check.
            if (myCriteria.ByMemberPrice && myCriteria.ShowMemberPrice)
            {
                foreach (DataRow tempRow in myGlobalPriceChange.MemberTable.Rows)
                {
                    if (tempRow["ToBeUpdate"].ToString() == "True" && CYDETOR.Data.Convert.ToDecimal(tempRow["MarkupRatio"]) <= 0)
                    {
                        AppMessage.ShowErrorMessage(Localizer.GetString(GlobalPriceChangeStringId.ErrorMessage_StandardMemberPriceForMember, tempRow["Member"].ToString()));
                        xtraTabControl1.SelectedTabPageIndex = 4;
                        return;
                    }
                }
            }

            // This runs after the empty-text check above, so a value is present here; it must
            // convert to a decimal above zero, meaning 0 and negative values fail.
            if (myCriteria.BySamePercentageStandardPrice && myCriteria.ShowStandardItemPrice)
            {
                try
                {
                    if (CYDETOR.Data.Convert.ToDecimal(txtBySamePercentageStandardPrice.EditValue) <= 0)
                    {
                        AppMessage.ShowErrorMessage(Localizer.GetString(GlobalPriceChangeStringId.ErrorMessage_StandardItemPrice));
                        xtraTabControl1.SelectedTabPageIndex = 1;
                        return;
                    }
                }
                catch (ArithmeticException)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(GlobalPriceChangeStringId.ErrorMessage_InvalidNumberingStandardItemPrice));
                    xtraTabControl1.SelectedTabPageIndex = 1;
                    return;
                }
            }

            if (myCriteria.BySamePercentagePriceBook && myCriteria.ShowPriceBook)
            {
                try
                {
                    if (CYDETOR.Data.Convert.ToDecimal(txtBySamePercentagePriceBook.EditValue) <= 0)
                    {
                        AppMessage.ShowErrorMessage(Localizer.GetString(GlobalPriceChangeStringId.ErrorMessage_PriceBook));
                        xtraTabControl1.SelectedTabPageIndex = 1;
                        return;
                    }
                }
                catch (Exception)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(GlobalPriceChangeStringId.ErrorMessage_InvalidNumberingPriceBook));
                    xtraTabControl1.SelectedTabPageIndex = 1;
                    return;
                }
            }

            // The same positive-value rule applies to the customer price percentage, reported on
            // tab 2.
            if (myCriteria.BySamePercentageCustomerPrice && myCriteria.ShowCustomerPrice)
            {
                try
                {
                    if (CYDETOR.Data.Convert.ToDecimal(txtBySamePercentageCustomerPrice.EditValue) <= 0)
                    {
                        AppMessage.ShowErrorMessage(Localizer.GetString(GlobalPriceChangeStringId.ErrorMessage_CustomerPrice));
                        xtraTabControl1.SelectedTabPageIndex = 2;
                        return;
                    }
                }
                catch (Exception)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(GlobalPriceChangeStringId.ErrorMessage_InvalidNumberingCustomerPrice));
                    xtraTabControl1.SelectedTabPageIndex = 2;
                    return;
                }
            }

            // The same positive-value rule applies to the supplier price percentage, reported on
            // tab 2.
            if (myCriteria.BySamePercentageSupplierPrice && myCriteria.ShowSupplierPrice)
            {
                try
                {
                    if (CYDETOR.Data.Convert.ToDecimal(txtBySamePercentageSupplierPrice.EditValue) <= 0)
                    {
                        AppMessage.ShowErrorMessage(Localizer.GetString(GlobalPriceChangeStringId.ErrorMessage_SupplierPrice));
                        xtraTabControl1.SelectedTabPageIndex = 2;
                        return;
                    }
                }
                catch (Exception)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(GlobalPriceChangeStringId.ErrorMessage_InvalidNumberingSupplierPrice));
                    xtraTabControl1.SelectedTabPageIndex = 2;
                    return;
                }
            }

            // The same positive-value rule applies to the currency price percentage, reported on
            // tab 3.
            if (myCriteria.BySamePercentageCurrencyPrice && myCriteria.ShowCurrencyPrice)
            {
                try
                {
                    if (CYDETOR.Data.Convert.ToDecimal(txtBySamePercentageCurrencyPrice.EditValue) <= 0)
                    {
                        AppMessage.ShowErrorMessage(Localizer.GetString(GlobalPriceChangeStringId.ErrorMessage_CurrencyPrice));
                        xtraTabControl1.SelectedTabPageIndex = 3;
                        return;
                    }
                }
                catch (Exception)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(GlobalPriceChangeStringId.ErrorMessage_InvalidNumberingCurrencyPrice));
                    xtraTabControl1.SelectedTabPageIndex = 3;
                    return;
                }
            }

            // The same positive-value rule applies to the location price percentage, reported on
            // tab 3.
            if (myCriteria.BySamePercentageLocationPrice && myCriteria.ShowLocationPrice)
            {
                try
                {
                    if (CYDETOR.Data.Convert.ToDecimal(txtBySamePercentageLocationPrice.EditValue) <= 0)
                    {
                        AppMessage.ShowErrorMessage(Localizer.GetString(GlobalPriceChangeStringId.ErrorMessage_LocationPrice));
                        xtraTabControl1.SelectedTabPageIndex = 3;
                        return;
                    }
                }
                catch (Exception)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(GlobalPriceChangeStringId.ErrorMessage_InvalidNumberingLocationPrice));
                    xtraTabControl1.SelectedTabPageIndex = 3;
                    return;
                }
            }

            // The same positive-value rule applies to the member price percentage, reported on tab
            // 4.
            if (myCriteria.BySamePercentageMemberPrice && myCriteria.ShowMemberPrice)
            {
                try
                {
                    if (CYDETOR.Data.Convert.ToDecimal(txtBySamePercentageMemberPrice.EditValue) <= 0)
                    {
                        AppMessage.ShowErrorMessage(Localizer.GetString(GlobalPriceChangeStringId.ErrorMessage_MemberPrice));
                        xtraTabControl1.SelectedTabPageIndex = 4;
                        return;
                    }
                }
                catch (Exception)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(GlobalPriceChangeStringId.ErrorMessage_InvalidNumberingMemberPrice));
                    xtraTabControl1.SelectedTabPageIndex = 4;
                    return;
                }
            }

            // Runs only after every check has passed; it works on the same myGlobalPriceChange
            // object that the confirm form receives next.
            myGlobalPriceChange.ProcessMain(myCriteria);
            // The using block disposes the confirm form whether or not the change is accepted.
            using (FormConfirmChange frm = new FormConfirmChange(myDBSetting, myCmd, myEntity, myGlobalPriceChange, myCriteria, true))
            {
                // Any result other than OK leaves everything unsaved, and the handler just falls
                // through to the cursor reset.
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // The save uses the same myCriteria that was checked and processed above.
                    myGlobalPriceChange.SaveData(myCriteria);
                    // The entity is marked as updated, and its DocKey is reported to myCmd only
                    // after SaveData has returned.
                    myEntity.Updated = true;
                    myCmd.SetUpdated(myEntity.DocKey);
                    AppMessage.ShowInformationMessage(Localizer.GetString(GlobalPriceChangeStringId.ShowMessage_ChangeCompleted));
                }
            }

            // Puts back the cursor kept at the start of the handler.
            Cursor.Current = temp;
        }

        /// <summary>
        /// Closes the form without running any of the update checks.
        /// </summary>
        private void sbtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The check and uncheck buttons only change row selection in myGlobalPriceChange; they
        /// leave grid visibility and data binding as they are.
        /// </summary>
        private void sbtnCheckAllItem_Click(object sender, EventArgs e)
        {
            myGlobalPriceChange.CheckAllforItem();
        }

        /// <summary>
        /// Clears every item row's selection, so a later update with selection by item code has no
        /// rows to check.
        /// </summary>
        private void sbtnUncheckAllItem_Click(object sender, EventArgs e)
        {
            myGlobalPriceChange.UncheckAllforItem();
        }

        /// <summary>
        /// Marks every item group row as selected.
        /// </summary>
        private void sbtnCheckAllItemGroup_Click(object sender, EventArgs e)
        {
            myGlobalPriceChange.CheckAllforItemGroup();
        }

        private void sbtnUncheckAllItemGroup_Click(object sender, EventArgs e)
        {
            myGlobalPriceChange.UncheckAllforItemGroup();
        }

        /// <summary>
        /// Marks every item type row as selected, the same as ticking the item type filter.
        /// </summary>
        private void sbtnCheckAllItemType_Click(object sender, EventArgs e)
        {
            myGlobalPriceChange.CheckAllforItemType();
        }

        private void sbtnUncheckAllItemType_Click(object sender, EventArgs e)
        {
            myGlobalPriceChange.UncheckAllforItemType();
        }

        /// <summary>
        /// Marks every price category row as selected.
        /// </summary>
        private void sbtnCheckAllPriceBook_Click(object sender, EventArgs e)
        {
            myGlobalPriceChange.CheckAllforPriceBook();
        }

        private void sbtnUncheckAllPriceBook_Click(object sender, EventArgs e)
        {
            myGlobalPriceChange.UncheckAllforPriceBook();
        }

        /// <summary>
        /// Marks every debtor row as selected.
        /// </summary>
        private void sbtnCheckAllCustomerPrice_Click(object sender, EventArgs e)
        {
            myGlobalPriceChange.CheckAllforCustomerPrice();
        }

        private void sbtnUncheckAllCustomerPrice_Click(object sender, EventArgs e)
        {
            myGlobalPriceChange.UncheckAllforCustomerPrice();
        }

        /// <summary>
        /// Marks every creditor row as selected.
        /// </summary>
        private void sbtnCheckAllSupplierPrice_Click(object sender, EventArgs e)
        {
            myGlobalPriceChange.CheckAllforSupplierPrice();
        }

        private void sbtnUncheckAllSupplierPrice_Click(object sender, EventArgs e)
        {
            myGlobalPriceChange.UncheckAllforSupplierPrice();
        }

        /// <summary>
        /// Marks every currency row as selected.
        /// </summary>
        private void sbtnCheckAllCurrencyPrice_Click(object sender, EventArgs e)
        {
            myGlobalPriceChange.CheckAllforCurrency();
        }

        private void sbtnUncheckAllCurrencyPrice_Click(object sender, EventArgs e)
        {
            myGlobalPriceChange.UncheckAllforCurrency();
        }

        private void sbtnCheckAllLocationPrice_Click(object sender, EventArgs e)
        {
            // Marks every location row as selected, the same call made when the location filter is
            // shown.
            myGlobalPriceChange.CheckAllforLocation();
        }

    }
}
