/*
 * Validates the price rows in myItemMaint before they are accepted. There are three tables: price
 * book rows keyed by PriceCategory, and supplier and customer rows keyed by AccNo, each also split
 * by UOM. ValidateItemPrice runs its checks in a fixed order: missing keys in all three tables,
 * then quantity order through CheckPriceByQty, then duplicate key and UOM pairs, then each row's
 * discount text and non-negative numbers. The first broken rule stops the run: a localized error
 * is shown, the UOM tab and the matching sub-tab are selected, and false is returned. Only when
 * every row passes does it return true.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraTab;
using CYDETOR.Application;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Parser;

namespace CYDETOR.TelroNex.Stock.OldItem {
    public partial class FormItemMaintenance : XtraForm {
        #region Validation

        /// <summary>
        /// Returns true when all three price tables pass and false on the first failure. Rows
        /// marked Deleted are skipped everywhere. The loops over Rows test RowState explicitly,
        /// while the loops over Select() rely on DataTable.Select() with no arguments returning
        /// only current rows, which leaves out deleted ones. Because checking stops at the first
        /// problem, a user with several mistakes sees them one at a time, in the order the blocks
        /// appear below. Moving a block changes which message comes first.
        /// </summary>
        private bool ValidateItemPrice() {
            // Enumerating Rows directly still yields deleted rows. The RowState test below filters
            // them out before any column is read, because reading a Deleted row's current values
            // throws DeletedRowInaccessibleException.
            foreach (DataRow r in myItemMaint.ItemPriceTable.Rows) {
                if (r.RowState != DataRowState.Deleted) {
                    // ToString() of DBNull is an empty string, so both a null and an empty
                    // category fail this test. A category holding only spaces passes, because the
                    // comparison is exact.
                    if (r["PriceCategory"].ToString() == "") {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_SelectPriceCategory));
                        // The row's UOM text is handed to SwitchUOMFocusRow, then the outer tab is
                        // set to tabUOM and the inner tab to tabPriceBook. The message is
                        // therefore shown with the sub-tab where the rejected row lives already
                        // open.
                        SwitchUOMFocusRow(r["UOM"].ToString());
                        tabCtrDtlItem.SelectedTabPage = tabUOM;
                        tabCtrDtlUOM.SelectedTabPage = tabPriceBook;
                        gridctrPriceBook.Focus();
                        return false;
                    }
                }
            }

            // Same missing-key rule for supplier rows, but the key is AccNo and the failure lands
            // on the supplier sub-tab and its grid.
            foreach (DataRow r in myItemMaint.ItemPriceSuppTable.Rows) {
                if (r.RowState != DataRowState.Deleted) {
                    // AccNo is read as text, so a DBNull account number fails just as an empty one
                    // does.
                    if (r["AccNo"].ToString() == "") {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_SelectSupplierCode));
                        SwitchUOMFocusRow(r["UOM"].ToString());
                        tabCtrDtlItem.SelectedTabPage = tabUOM;
                        tabCtrDtlUOM.SelectedTabPage = tabSupplier;
                        gridctrSupplier.Focus();
                        return false;
                    }
                }
            }

            // Customer rows follow the supplier pattern, with AccNo as key and tabCustomer and
            // gridctrCust as the place shown on failure.
            foreach (DataRow r in myItemMaint.ItemPriceCustTable.Rows) {
                if (r.RowState != DataRowState.Deleted) {
                    if (r["AccNo"].ToString() == "") {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_SelectCustomerCode));
                        SwitchUOMFocusRow(r["UOM"].ToString());
                        tabCtrDtlItem.SelectedTabPage = tabUOM;
                        tabCtrDtlUOM.SelectedTabPage = tabCustomer;
                        gridctrCust.Focus();
                        return false;
                    }
                }
            }
            // Second pass over the price book, now through Select(), which yields only non-deleted
            // rows, so no RowState test is needed. These loops run only once every live row in all
            // three tables has a key, since a missing key would already have returned false.
            foreach (DataRow r in myItemMaint.ItemPriceTable.Select()) {
                // CheckPriceByQty returns -1 when the row passes. Any other value counts as a
                // failure and also decides which quantity editor gets focus below.
                int iResult = CheckPriceByQty(r);
                // On failure the order message is shown and the tabs are switched before the
                // editor is chosen.
                if (iResult != -1) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_MakeSureCorrectOrderInPriceBook));
                    SwitchUOMFocusRow(r["UOM"].ToString());
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabPriceBook;
                    // Result 1 focuses txtQty2 and 2 focuses txtQty3. Every other value that is
                    // not -1, for example 3 or 0, falls through to txtQty4.
                    if (iResult == 1) {
                        txtQty2.Focus();
                    } else if (iResult == 2) {
                        txtQty3.Focus();
                    } else {
                        txtQty4.Focus();
                    }
                    // After the editor gets focus, the price book grid view is passed to
                    // SwitchItemPriceFocusRow. This call is the last step before returning false.
                    SwitchItemPriceFocusRow(gvItemPrice);
                    return false;
                }
            }

            // Same quantity order check for supplier rows, with the supplier message, the editors
            // txtSuppQty2 to txtSuppQty4 and gvSupplier as the view handed on.
            foreach (DataRow r in myItemMaint.ItemPriceSuppTable.Select()) {
                int iResult = CheckPriceByQty(r);
                if (iResult != -1) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_MakeSureCorrectOrderInSupplierPriceBook));
                    SwitchUOMFocusRow(r["UOM"].ToString());
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabSupplier;
                    if (iResult == 1) {
                        txtSuppQty2.Focus();
                    } else if (iResult == 2) {
                        txtSuppQty3.Focus();
                    } else {
                        txtSuppQty4.Focus();
                    }
                    SwitchItemPriceFocusRow(gvSupplier);
                    return false;
                }
            }

            // Customer version of the quantity order check. A result of 1, 2 or any other failing
            // value focuses txtCustQty2, txtCustQty3 or txtCustQty4 respectively, then gvCust is
            // passed on.
            foreach (DataRow r in myItemMaint.ItemPriceCustTable.Select()) {
                int iResult = CheckPriceByQty(r);
                if (iResult != -1) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_MakeSureCorrectOrderInCustomerPriceBook));
                    SwitchUOMFocusRow(r["UOM"].ToString());
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabCustomer;
                    if (iResult == 1) {
                        txtCustQty2.Focus();
                    } else if (iResult == 2) {
                        txtCustQty3.Focus();
                    } else {
                        txtCustQty4.Focus();
                    }
                    SwitchItemPriceFocusRow(gvCust);
                    return false;
                }

            }

            // Duplicate check for the price book: every ordered pair of rows is visited, so the
            // cost grows with the square of the row count. For 20 rows that is 400 inner
            // iterations. Indexing Rows by position keeps deleted rows in the count, which is why
            // both RowState tests sit inside the inner loop.
            for (int iRow1 = 0; iRow1 < myItemMaint.ItemPriceTable.Rows.Count; iRow1++) {
                DataRow priceRow = myItemMaint.ItemPriceTable.Rows[iRow1];

                for (int iRow2 = 0; iRow2 < myItemMaint.ItemPriceTable.Rows.Count; iRow2++) {
                    DataRow otherPriceRow = myItemMaint.ItemPriceTable.Rows[iRow2];
                    // Both rows must be live before their columns are read. A Deleted row would
                    // throw on column access, and a deleted row is never counted as a duplicate of
                    // a live one.
                    if (priceRow.RowState != DataRowState.Deleted) {
                        if (otherPriceRow.RowState != DataRowState.Deleted) {
                            // A pair is a duplicate only when both PriceCategory and UOM match
                            // under plain case-sensitive string comparison. Example: rows 0 (A,
                            // PCS), 1 (B, PCS) and 2 (A, PCS) fail when iRow1 is 0 and iRow2 is 2.
                            // (A, PCS) against (A, BOX), or against (a, PCS), passes. The iRow1 !=
                            // iRow2 test stops a row from matching itself.
                            if ((iRow1 != iRow2) && (priceRow["PriceCategory"].ToString() == otherPriceRow["PriceCategory"].ToString()) && (priceRow["UOM"].ToString() == otherPriceRow["UOM"].ToString())) {
                                AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_NotAllowSamePriceCategoryName));
                                // The reported UOM comes from the lower-indexed row of the pair,
                                // since iRow1 reaches it first. Only the tabs are switched in this
                                // branch; no Focus() call is made.
                                SwitchUOMFocusRow(priceRow["UOM"].ToString());
                                tabCtrDtlItem.SelectedTabPage = tabUOM;
                                tabCtrDtlUOM.SelectedTabPage = tabPriceBook;
                                return false;
                            }
                        }
                    }
                }
            }
            // Supplier duplicates use AccNo plus UOM as the pair key. The same supplier may appear
            // once per unit of measure, but not twice for the same unit.
            for (int iRow1 = 0; iRow1 < myItemMaint.ItemPriceSuppTable.Rows.Count; iRow1++) {
                DataRow priceRow = myItemMaint.ItemPriceSuppTable.Rows[iRow1];

                for (int iRow2 = 0; iRow2 < myItemMaint.ItemPriceSuppTable.Rows.Count; iRow2++) {
                    DataRow otherPriceRow = myItemMaint.ItemPriceSuppTable.Rows[iRow2];
                    if (priceRow.RowState != DataRowState.Deleted) {
                        if (otherPriceRow.RowState != DataRowState.Deleted) {
                            // Case matters, so AccNo values that differ only in letter case are
                            // not treated as the same supplier.
                            if ((iRow1 != iRow2) && (priceRow["AccNo"].ToString() == otherPriceRow["AccNo"].ToString()) && (priceRow["UOM"].ToString() == otherPriceRow["UOM"].ToString())) {
                                AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_NotAllowSameAccNoNameForSupplier));
                                SwitchUOMFocusRow(priceRow["UOM"].ToString());
                                tabCtrDtlItem.SelectedTabPage = tabUOM;
                                tabCtrDtlUOM.SelectedTabPage = tabSupplier;
                                return false;
                            }
                        }
                    }
                }
            }
            // Customer duplicates follow the same AccNo plus UOM rule and are reported on the
            // customer sub-tab.
            for (int iRow1 = 0; iRow1 < myItemMaint.ItemPriceCustTable.Rows.Count; iRow1++) {
                DataRow priceRow = myItemMaint.ItemPriceCustTable.Rows[iRow1];

                for (int iRow2 = 0; iRow2 < myItemMaint.ItemPriceCustTable.Rows.Count; iRow2++) {
                    DataRow otherPriceRow = myItemMaint.ItemPriceCustTable.Rows[iRow2];
                    if (priceRow.RowState != DataRowState.Deleted) {
                        if (otherPriceRow.RowState != DataRowState.Deleted) {
                            if ((iRow1 != iRow2) && (priceRow["AccNo"].ToString() == otherPriceRow["AccNo"].ToString()) && (priceRow["UOM"].ToString() == otherPriceRow["UOM"].ToString())) {
                                AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_NotAllowSameAccNoNameForCustomer));
                                SwitchUOMFocusRow(priceRow["UOM"].ToString());
                                tabCtrDtlItem.SelectedTabPage = tabUOM;
                                tabCtrDtlUOM.SelectedTabPage = tabCustomer;
                                return false;
                            }
                        }
                    }
                }
            }

            // Field-level checks for supplier rows, reached only after the key, order and
            // duplicate checks have passed for all three tables. Within a row, the discount texts
            // are tested first, then the numeric fields. The first bad field in the first bad row
            // ends the method.
            foreach (DataRow r in myItemMaint.ItemPriceSuppTable.Select()) {
                try {
                    // CalcDiscount is called against a zero amount only to see whether the
                    // discount text parses. Its result is discarded, and only an AppException
                    // counts as a failure. Any other exception type is not caught here and leaves
                    // the method.
                    MarkupDiscountParser.CalcDiscount(0M, r["FixedDetailDiscount"].ToString());
                } catch (AppException) {
                    // Supplier messages name the row by its AccNo, so the user can tell which
                    // supplier line holds the bad text. Here the tabs are set before
                    // SwitchUOMFocusRow is called, the reverse of the order used in the key
                    // checks.
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_EnterCorrectFixedDiscount, r["AccNo"].ToString()));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabSupplier;
                    SwitchUOMFocusRow(r["UOM"].ToString());
                    txtSuppFixedDiscount.Focus();
                    return false;
                }

                // DetailDiscount1 to DetailDiscount4 repeat the same parse test, and each failure
                // focuses its own supplier discount editor.
                try {
                    MarkupDiscountParser.CalcDiscount(0M, r["DetailDiscount1"].ToString());
                } catch (AppException) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_EnterCorrectDiscount1, r["AccNo"].ToString()));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabSupplier;
                    SwitchUOMFocusRow(r["UOM"].ToString());
                    txtSuppDiscount1.Focus();
                    return false;
                }

                try {
                    MarkupDiscountParser.CalcDiscount(0M, r["DetailDiscount2"].ToString());
                } catch (AppException) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_EnterCorrectDiscount2, r["AccNo"].ToString()));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabSupplier;
                    SwitchUOMFocusRow(r["UOM"].ToString());
                    txtSuppDiscount2.Focus();
                    return false;
                }

                try {
                    MarkupDiscountParser.CalcDiscount(0M, r["DetailDiscount3"].ToString());
                } catch (AppException) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_EnterCorrectDiscount3, r["AccNo"].ToString()));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabSupplier;
                    SwitchUOMFocusRow(r["UOM"].ToString());
                    txtSuppDiscount3.Focus();
                    return false;
                }

                try {
                    MarkupDiscountParser.CalcDiscount(0M, r["DetailDiscount4"].ToString());
                } catch (AppException) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_EnterCorrectDiscount4, r["AccNo"].ToString()));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabSupplier;
                    SwitchUOMFocusRow(r["UOM"].ToString());
                    txtSuppDiscount4.Focus();
                    return false;
                }

                // Numeric checks reject only values below zero, so zero passes: a FixedPrice of 0
                // is accepted and -0.01 is refused. The value goes through
                // CYDETOR.Data.Convert.ToDecimal rather than System.Convert.
                if (CYDETOR.Data.Convert.ToDecimal(r["FixedPrice"]) < 0) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_FixedPriceLessThan0, r["AccNo"].ToString()));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabSupplier;
                    SwitchUOMFocusRow(r["UOM"].ToString());
                    txtSuppFixedPrice.Focus();
                    return false;
                }

                // Qty1 to Qty4 are each checked on their own for sign. The order check through
                // CheckPriceByQty already ran for this row earlier.
                if (CYDETOR.Data.Convert.ToDecimal(r["Qty1"]) < 0) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_Qty1LessThan0, r["AccNo"].ToString()));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabSupplier;
                    SwitchUOMFocusRow(r["UOM"].ToString());
                    txtSuppQty1.Focus();
                    return false;
                }

                if (CYDETOR.Data.Convert.ToDecimal(r["Qty2"]) < 0) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_Qty2LessThan0, r["AccNo"].ToString()));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabSupplier;
                    SwitchUOMFocusRow(r["UOM"].ToString());
                    txtSuppQty2.Focus();
                    return false;
                }

                if (CYDETOR.Data.Convert.ToDecimal(r["Qty3"]) < 0) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_Qty3LessThan0, r["AccNo"].ToString()));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabSupplier;
                    SwitchUOMFocusRow(r["UOM"].ToString());
                    txtSuppQty3.Focus();
                    return false;
                }

                if (CYDETOR.Data.Convert.ToDecimal(r["Qty4"]) < 0) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_Qty4LessThan0, r["AccNo"].ToString()));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabSupplier;
                    SwitchUOMFocusRow(r["UOM"].ToString());
                    txtSuppQty4.Focus();
                    return false;
                }

                // Price1 to Price4 get the same below-zero test, each with its own message and
                // editor.
                if (CYDETOR.Data.Convert.ToDecimal(r["Price1"]) < 0) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_Price1LessThan0, r["AccNo"].ToString()));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabSupplier;
                    SwitchUOMFocusRow(r["UOM"].ToString());
                    txtSuppPrice1.Focus();
                    return false;
                }

                if (CYDETOR.Data.Convert.ToDecimal(r["Price2"]) < 0) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_Price2LessThan0, r["AccNo"].ToString()));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabSupplier;
                    SwitchUOMFocusRow(r["UOM"].ToString());
                    txtSuppPrice2.Focus();
                    return false;
                }

                if (CYDETOR.Data.Convert.ToDecimal(r["Price3"]) < 0) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_Price3LessThan0, r["AccNo"].ToString()));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabSupplier;
                    SwitchUOMFocusRow(r["UOM"].ToString());
                    txtSuppPrice3.Focus();
                    return false;
                }

                if (CYDETOR.Data.Convert.ToDecimal(r["Price4"]) < 0) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_Price4LessThan0, r["AccNo"].ToString()));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabSupplier;
                    SwitchUOMFocusRow(r["UOM"].ToString());
                    txtSuppPrice4.Focus();
                    return false;
                }

                // The FOC level and quantity, then the bonus point quantity and points, close the
                // supplier row checks under the same sign rule.
                if (CYDETOR.Data.Convert.ToDecimal(r["FOCLevel"]) < 0) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_FOCLevelLessThan0, r["AccNo"].ToString()));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabSupplier;
                    SwitchUOMFocusRow(r["UOM"].ToString());
                    txtSuppFOCLevel.Focus();
                    return false;
                }

                if (CYDETOR.Data.Convert.ToDecimal(r["FOCQty"]) < 0) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_FOCQtyLessThan0, r["AccNo"].ToString()));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabSupplier;
                    SwitchUOMFocusRow(r["UOM"].ToString());
                    txtSuppFOCQty.Focus();
                    return false;
                }

                // BonusPointQty is tested before BonusPoint, so a row with both negative reports
                // only the quantity.
                if (CYDETOR.Data.Convert.ToDecimal(r["BonusPointQty"]) < 0) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_BonusPointQtyLessThan0, r["AccNo"].ToString()));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabSupplier;
                    SwitchUOMFocusRow(r["UOM"].ToString());
                    txtSuppBonusPointQty.Focus();
                    return false;
                }

                if (CYDETOR.Data.Convert.ToDecimal(r["BonusPoint"]) < 0) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_BonusPointLessThan0, r["AccNo"].ToString()));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabSupplier;
                    SwitchUOMFocusRow(r["UOM"].ToString());
                    txtSuppBonusPoint.Focus();
                    return false;
                }

            }

            // Customer rows repeat the supplier field checks in the same order. They name the row
            // by AccNo and focus the txtCust editors on the customer sub-tab.
            foreach (DataRow r in myItemMaint.ItemPriceCustTable.Select()) {
                try {
                    // As for suppliers, a zero base amount is used, so only whether
                    // FixedDetailDiscount parses matters; an AppException marks the text as
                    // invalid.
                    MarkupDiscountParser.CalcDiscount(0M, r["FixedDetailDiscount"].ToString());
                } catch (AppException) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_EnterCorrectFixedDiscount, r["AccNo"].ToString()));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabCustomer;
                    SwitchUOMFocusRow(r["UOM"].ToString());
                    txtCustFixedDiscount.Focus();
                    return false;
                }

                try {
                    MarkupDiscountParser.CalcDiscount(0M, r["DetailDiscount1"].ToString());
                } catch (AppException) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_EnterCorrectDiscount1, r["AccNo"].ToString()));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabCustomer;
                    SwitchUOMFocusRow(r["UOM"].ToString());
                    txtCustDiscount1.Focus();
                    return false;
                }

                try {
                    MarkupDiscountParser.CalcDiscount(0M, r["DetailDiscount2"].ToString());
                } catch (AppException) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_EnterCorrectDiscount2, r["AccNo"].ToString()));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabCustomer;
                    SwitchUOMFocusRow(r["UOM"].ToString());
                    txtCustDiscount2.Focus();
                    return false;
                }

                try {
                    MarkupDiscountParser.CalcDiscount(0M, r["DetailDiscount3"].ToString());
                } catch (AppException) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_EnterCorrectDiscount3, r["AccNo"].ToString()));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabCustomer;
                    SwitchUOMFocusRow(r["UOM"].ToString());
                    txtCustDiscount3.Focus();
                    return false;
                }

                try {
                    MarkupDiscountParser.CalcDiscount(0M, r["DetailDiscount4"].ToString());
                } catch (AppException) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_EnterCorrectDiscount4, r["AccNo"].ToString()));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabCustomer;
                    SwitchUOMFocusRow(r["UOM"].ToString());
                    txtCustDiscount4.Focus();
                    return false;
                }

                // From here on the customer checks are the same below-zero tests, with zero
                // accepted.
                if (CYDETOR.Data.Convert.ToDecimal(r["FixedPrice"]) < 0) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_FixedPriceLessThan0, r["AccNo"].ToString()));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabCustomer;
                    SwitchUOMFocusRow(r["UOM"].ToString());
                    txtCustFixedPrice.Focus();
                    return false;
                }

                if (CYDETOR.Data.Convert.ToDecimal(r["Qty1"]) < 0) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_Qty1LessThan0, r["AccNo"].ToString()));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabCustomer;
                    SwitchUOMFocusRow(r["UOM"].ToString());
                    txtCustQty1.Focus();
                    return false;
                }

                if (CYDETOR.Data.Convert.ToDecimal(r["Qty2"]) < 0) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_Qty2LessThan0, r["AccNo"].ToString()));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabCustomer;
                    SwitchUOMFocusRow(r["UOM"].ToString());
                    txtCustQty2.Focus();
                    return false;
                }

                if (CYDETOR.Data.Convert.ToDecimal(r["Qty3"]) < 0) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_Qty3LessThan0, r["AccNo"].ToString()));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabCustomer;
                    SwitchUOMFocusRow(r["UOM"].ToString());
                    txtCustQty3.Focus();
                    return false;
                }

                if (CYDETOR.Data.Convert.ToDecimal(r["Qty4"]) < 0) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_Qty4LessThan0, r["AccNo"].ToString()));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabCustomer;
                    SwitchUOMFocusRow(r["UOM"].ToString());
                    txtCustQty4.Focus();
                    return false;
                }

                if (CYDETOR.Data.Convert.ToDecimal(r["Price1"]) < 0) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_Price1LessThan0, r["AccNo"].ToString()));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabCustomer;
                    SwitchUOMFocusRow(r["UOM"].ToString());
                    txtCustPrice1.Focus();
                    return false;
                }

                if (CYDETOR.Data.Convert.ToDecimal(r["Price2"]) < 0) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_Price2LessThan0, r["AccNo"].ToString()));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabCustomer;
                    SwitchUOMFocusRow(r["UOM"].ToString());
                    txtCustPrice2.Focus();
                    return false;
                }

                if (CYDETOR.Data.Convert.ToDecimal(r["Price3"]) < 0) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_Price3LessThan0, r["AccNo"].ToString()));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabCustomer;
                    SwitchUOMFocusRow(r["UOM"].ToString());
                    txtCustPrice3.Focus();
                    return false;
                }

                if (CYDETOR.Data.Convert.ToDecimal(r["Price4"]) < 0) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_Price4LessThan0, r["AccNo"].ToString()));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabCustomer;
                    SwitchUOMFocusRow(r["UOM"].ToString());
                    txtCustPrice4.Focus();
                    return false;
                }

                if (CYDETOR.Data.Convert.ToDecimal(r["FOCLevel"]) < 0) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_FOCLevelLessThan0, r["AccNo"].ToString()));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabCustomer;
                    SwitchUOMFocusRow(r["UOM"].ToString());
                    txtCustFOCLevel.Focus();
                    return false;
                }

                if (CYDETOR.Data.Convert.ToDecimal(r["FOCQty"]) < 0) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_FOCQtyLessThan0, r["AccNo"].ToString()));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabCustomer;
                    SwitchUOMFocusRow(r["UOM"].ToString());
                    txtCustFOCQty.Focus();
                    return false;
                }

                if (CYDETOR.Data.Convert.ToDecimal(r["BonusPointQty"]) < 0) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_BonusPointQtyLessThan0, r["AccNo"].ToString()));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabCustomer;
                    SwitchUOMFocusRow(r["UOM"].ToString());
                    txtCustBonusPointQty.Focus();
                    return false;
                }

                if (CYDETOR.Data.Convert.ToDecimal(r["BonusPoint"]) < 0) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_BonusPointLessThan0, r["AccNo"].ToString()));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabCustomer;
                    SwitchUOMFocusRow(r["UOM"].ToString());
                    txtCustBonusPoint.Focus();
                    return false;
                }

            }

            // Price book rows are checked last, after both supplier and customer rows. Their
            // messages name the row by PriceCategory instead of AccNo, and they focus the
            // unprefixed editors such as txtFixedDiscount and txtQty1.
            foreach (DataRow r in myItemMaint.ItemPriceTable.Select()) {
                try {
                    // FixedDetailDiscount is tried before DetailDiscount1 to DetailDiscount4, so
                    // when two texts are bad only the fixed discount is reported.
                    MarkupDiscountParser.CalcDiscount(0M, r["FixedDetailDiscount"].ToString());
                } catch (AppException) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_EnterCorrectFixedDiscount, r["PriceCategory"].ToString()));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabPriceBook;
                    SwitchUOMFocusRow(r["UOM"].ToString());
                    txtFixedDiscount.Focus();
                    return false;
                }

                try {
                    MarkupDiscountParser.CalcDiscount(0M, r["DetailDiscount1"].ToString());
                } catch (AppException) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_EnterCorrectDiscount1, r["PriceCategory"].ToString()));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabPriceBook;
                    SwitchUOMFocusRow(r["UOM"].ToString());
                    txtDiscount1.Focus();
                    return false;
                }

                try {
                    MarkupDiscountParser.CalcDiscount(0M, r["DetailDiscount2"].ToString());
                } catch (AppException) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_EnterCorrectDiscount2, r["PriceCategory"].ToString()));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabPriceBook;
                    SwitchUOMFocusRow(r["UOM"].ToString());
                    txtDiscount2.Focus();
                    return false;
                }

                try {
                    MarkupDiscountParser.CalcDiscount(0M, r["DetailDiscount3"].ToString());
                } catch (AppException) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_EnterCorrectDiscount3, r["PriceCategory"].ToString()));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabPriceBook;
                    SwitchUOMFocusRow(r["UOM"].ToString());
                    txtDiscount3.Focus();
                    return false;
                }

                try {
                    MarkupDiscountParser.CalcDiscount(0M, r["DetailDiscount4"].ToString());
                } catch (AppException) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_EnterCorrectDiscount4, r["PriceCategory"].ToString()));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabPriceBook;
                    SwitchUOMFocusRow(r["UOM"].ToString());
                    txtDiscount4.Focus();
                    return false;
                }

                // The remaining price book checks apply the below-zero rule to FixedPrice, Qty1 to
                // Qty4, Price1 to Price4, FOCLevel, FOCQty, BonusPointQty and BonusPoint, in that
                // order.
                if (CYDETOR.Data.Convert.ToDecimal(r["FixedPrice"]) < 0) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_FixedPriceLessThan0, r["PriceCategory"].ToString()));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabPriceBook;
                    SwitchUOMFocusRow(r["UOM"].ToString());
                    txtFixedPrice.Focus();
                    return false;
                }

                if (CYDETOR.Data.Convert.ToDecimal(r["Qty1"]) < 0) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_Qty1LessThan0, r["PriceCategory"].ToString()));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabPriceBook;
                    SwitchUOMFocusRow(r["UOM"].ToString());
                    txtQty1.Focus();
                    return false;
                }

                if (CYDETOR.Data.Convert.ToDecimal(r["Qty2"]) < 0) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_Qty2LessThan0, r["PriceCategory"].ToString()));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabPriceBook;
                    SwitchUOMFocusRow(r["UOM"].ToString());
                    txtQty2.Focus();
                    return false;
                }

                if (CYDETOR.Data.Convert.ToDecimal(r["Qty3"]) < 0) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_Qty3LessThan0, r["PriceCategory"].ToString()));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabPriceBook;
                    SwitchUOMFocusRow(r["UOM"].ToString());
                    txtQty3.Focus();
                    return false;
                }

                if (CYDETOR.Data.Convert.ToDecimal(r["Qty4"]) < 0) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_Qty4LessThan0, r["PriceCategory"].ToString()));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabPriceBook;
                    SwitchUOMFocusRow(r["UOM"].ToString());
                    txtQty4.Focus();
                    return false;
                }

                if (CYDETOR.Data.Convert.ToDecimal(r["Price1"]) < 0) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_Price1LessThan0, r["PriceCategory"].ToString()));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabPriceBook;
                    SwitchUOMFocusRow(r["UOM"].ToString());
                    txtPrice1.Focus();
                    return false;
                }

                if (CYDETOR.Data.Convert.ToDecimal(r["Price2"]) < 0) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_Price2LessThan0, r["PriceCategory"].ToString()));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabPriceBook;
                    SwitchUOMFocusRow(r["UOM"].ToString());
                    txtPrice2.Focus();
                    return false;
                }

                if (CYDETOR.Data.Convert.ToDecimal(r["Price3"]) < 0) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_Price3LessThan0, r["PriceCategory"].ToString()));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabPriceBook;
                    SwitchUOMFocusRow(r["UOM"].ToString());
                    txtPrice3.Focus();
                    return false;
                }

                if (CYDETOR.Data.Convert.ToDecimal(r["Price4"]) < 0) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_Price4LessThan0, r["PriceCategory"].ToString()));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabPriceBook;
                    SwitchUOMFocusRow(r["UOM"].ToString());
                    txtPrice4.Focus();
                    return false;
                }

                if (CYDETOR.Data.Convert.ToDecimal(r["FOCLevel"]) < 0) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_FOCLevelLessThan0, r["PriceCategory"].ToString()));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabPriceBook;
                    SwitchUOMFocusRow(r["UOM"].ToString());
                    txtFOCLevel.Focus();
                    return false;
                }

                if (CYDETOR.Data.Convert.ToDecimal(r["FOCQty"]) < 0) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_FOCQtyLessThan0, r["PriceCategory"].ToString()));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabPriceBook;
                    SwitchUOMFocusRow(r["UOM"].ToString());
                    txtFOCQty.Focus();
                    return false;
                }

                if (CYDETOR.Data.Convert.ToDecimal(r["BonusPointQty"]) < 0) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_BonusPointQtyLessThan0, r["PriceCategory"].ToString()));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabPriceBook;
                    SwitchUOMFocusRow(r["UOM"].ToString());
                    txtBonusPointQty.Focus();
                    return false;
                }

                // BonusPoint is the last field tested for a price book row. If it passes, the loop
                // moves on to the next row.
                if (CYDETOR.Data.Convert.ToDecimal(r["BonusPoint"]) < 0) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_BonusPointLessThan0, r["PriceCategory"].ToString()));
                    tabCtrDtlItem.SelectedTabPage = tabUOM;
                    tabCtrDtlUOM.SelectedTabPage = tabPriceBook;
                    SwitchUOMFocusRow(r["UOM"].ToString());
                    txtBonusPoint.Focus();
                    return false;
                }

            }
            // Reached only when no check returned false. In that case no message has been shown
            // and this method has not changed the tabs.
            return true;
        }

        #endregion
    }
}
