/*
 * Drives a tab-page wizard for global price changes and the smaller pieces of state on its pages.
 * Back and Next skip hidden tab pages. When the page changes, the handler resets the Back, Next
 * and Update buttons, so the last visible page offers Update instead of Next. The "Show ... Price"
 * check boxes show or hide their sub-option boxes and re-run those boxes' handlers. The grid views
 * stop the user from leaving a row whose MarkupRatio is not positive. SetMarkupValue copies
 * ToBeUpdate and MarkupRatio between tables by a key column, and a rounding preview runs three
 * fixed amounts through GetRounding.
 */
#region Imported Namespaces
using System;
using System.Data;
using System.Windows.Forms;
using System.Linq;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraTab;

using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using DecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting;
#endregion

namespace CYDETOR.TelroNex.Stock.GlobalPriceChange{
    public partial class FormGlobalPriceChange:XtraForm {
        /// <summary>
        /// Check state lives in myGlobalPriceChange; the form only forwards the request, and the
        /// member buttons below do the same.
        /// </summary>
        private void sbtnUncheckAllLocationPrice_Click(object sender, EventArgs e) {
            myGlobalPriceChange.UncheckAllforLocation();
        }

        private void sbtnCheckAllMemberPrice_Click(object sender, EventArgs e) {
            myGlobalPriceChange.CheckAllforMember();
        }

        private void sbtnUncheckAllMemberPrice_Click(object sender, EventArgs e) {
            myGlobalPriceChange.UncheckAllforMember();
        }

        /// <summary>
        /// Lets through only keystrokes that are a digit, backspace (char 8) or '.'; setting
        /// Handled stops any other character from reaching the box. Text that is pasted in is not
        /// filtered here.
        /// </summary>
        private void txtCents_KeyPress(object sender, KeyPressEventArgs e) {
            if (!Char.IsNumber(e.KeyChar) && e.KeyChar != (char)8 && e.KeyChar != '.') {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Only sets the index. The button refresh runs from xtraTabControl1_SelectedPageChanged
        /// when the selected page actually changes.
        /// </summary>
        private void sbtnBack_Click(object sender, EventArgs e) {
            xtraTabControl1.SelectedTabPageIndex = GetPreviousPageIndex(xtraTabControl1.SelectedTabPageIndex);
        }

        private void sbtnNext_Click(object sender, EventArgs e) {
            xtraTabControl1.SelectedTabPageIndex = GetNextPageIndex(xtraTabControl1.SelectedTabPageIndex);
        }

        /// <summary>
        /// Walks backwards one page at a time, for up to Count-1 steps, and returns the first page
        /// with PageVisible set. If the walk would go below 0 it returns 0, even when page 0 is
        /// hidden. Example with five pages: current 4, page 3 hidden, page 2 visible gives i=1 → 3
        /// (hidden), then i=2 → 2 (returned).
        /// </summary>
        private int GetPreviousPageIndex(int currentPageIndex) {
            for (int i = 1; i < xtraTabControl1.TabPages.Count; i++) {
                int pageIndex = currentPageIndex - i;
                if (pageIndex < 0) {
                    return 0;
                } else {
                    if (((DevExpress.XtraTab.XtraTabPage)xtraTabControl1.TabPages[pageIndex]).PageVisible == true) {
                        return pageIndex;
                    }
                }
            }
            // Reached only when the current page is the last one (or there is at most one page)
            // and every earlier page is hidden, so the selection stays where it is.
            return currentPageIndex;
        }

        /// <summary>
        /// Mirror of GetPreviousPageIndex going forwards. If the walk runs past the end it returns
        /// the last index even when that page is hidden. Example with five pages, current 2, pages
        /// 3 and 4 hidden: 3 is hidden, 4 is hidden, then 5 &gt;= 5 returns 4. SelectedPage hides
        /// Next on page 2 in that case, so the button does not normally reach this path.
        /// </summary>
        private int GetNextPageIndex(int currentPageIndex) {
            for (int i = 1; i < xtraTabControl1.TabPages.Count; i++) {
                int pageIndex = currentPageIndex + i;
                if (pageIndex >= xtraTabControl1.TabPages.Count) {
                    return xtraTabControl1.TabPages.Count - 1;
                } else {
                    if (((DevExpress.XtraTab.XtraTabPage)xtraTabControl1.TabPages[pageIndex]).PageVisible == true) {
                        return pageIndex;
                    }
                }
            }
            // Reached only when the current page is 0 (or there is at most one page) and every
            // later page is hidden.
            return currentPageIndex;
        }

        /// <summary>
        /// Sets the three buttons from the selected index, assuming a fixed order of five pages.
        /// Page 0 disables Back. Pages 0 and 1 always offer Next. On pages 2 and 3, Next is shown
        /// only if a later optional page (3 or 4) is visible; otherwise Update takes its place.
        /// Page 4 always shows Update. Any other index leaves the buttons as they were.
        /// </summary>
        private void SelectedPage() {
            if (xtraTabControl1.SelectedTabPageIndex == 0) {
                this.sbtnBack.Enabled = false;
                this.sbtnNext.Enabled = true;
                this.sbtnNext.Visible = true;
                this.sbtnUpdate.Enabled = false;
                this.sbtnUpdate.Visible = false;
            } else if (xtraTabControl1.SelectedTabPageIndex == 1) {
                this.sbtnBack.Enabled = true;
                this.sbtnNext.Enabled = true;
                this.sbtnNext.Visible = true;
                this.sbtnUpdate.Enabled = false;
                this.sbtnUpdate.Visible = false;
            } else if (xtraTabControl1.SelectedTabPageIndex == 2) {
                // Reads TabPages[3] and [4] directly by index, so this branch needs at least five
                // pages to exist.
                if (((DevExpress.XtraTab.XtraTabPage)xtraTabControl1.TabPages[3]).PageVisible || ((DevExpress.XtraTab.XtraTabPage)xtraTabControl1.TabPages[4]).PageVisible) {
                    this.sbtnBack.Enabled = true;
                    this.sbtnNext.Enabled = true;
                    this.sbtnNext.Visible = true;
                    this.sbtnUpdate.Enabled = false;
                    this.sbtnUpdate.Visible = false;
                }else {
                    this.sbtnBack.Enabled = true;
                    this.sbtnNext.Enabled = false;
                    this.sbtnNext.Visible = false;
                    this.sbtnUpdate.Enabled = true;
                    this.sbtnUpdate.Visible = true;
                }
            } else if (xtraTabControl1.SelectedTabPageIndex == 3) {
                // When page 4 is hidden, page 3 is the last step and gets Update.
                if (((DevExpress.XtraTab.XtraTabPage)xtraTabControl1.TabPages[4]).PageVisible) {
                    this.sbtnBack.Enabled = true;
                    this.sbtnNext.Enabled = true;
                    this.sbtnNext.Visible = true;
                    this.sbtnUpdate.Enabled = false;
                    this.sbtnUpdate.Visible = false;
                }else {
                    this.sbtnBack.Enabled = true;
                    this.sbtnNext.Enabled = false;
                    this.sbtnNext.Visible = false;
                    this.sbtnUpdate.Enabled = true;
                    this.sbtnUpdate.Visible = true;
                }
            } else if (xtraTabControl1.SelectedTabPageIndex == 4) {
                this.sbtnBack.Enabled = true;
                this.sbtnNext.Enabled = false;
                this.sbtnNext.Visible = false;
                this.sbtnUpdate.Enabled = true;
                this.sbtnUpdate.Visible = true;
            }
        }

        /// <summary>
        /// Runs on every page change, including those caused by Back and Next, so the button state
        /// always matches the page shown.
        /// </summary>
        private void xtraTabControl1_SelectedPageChanged(object sender, TabPageChangedEventArgs e) {
            SelectedPage();
        }

        /// <summary>
        /// Index 0 hides the cents editor, since standard rounding uses no cents value; indices 1
        /// and 2 show it. Any other index leaves visibility unchanged, but the preview is still
        /// refreshed.
        /// </summary>
        private void cbRound_SelectedIndexChanged(object sender, EventArgs e) {
            if (cbRound.SelectedIndex == 0) {
                this.spinEditCents.Visible = false;
                this.lblCents.Visible = false;
            } else if (cbRound.SelectedIndex == 1) {
                this.spinEditCents.Visible = true;
                this.lblCents.Visible = true;
            } else if (cbRound.SelectedIndex == 2) {
                this.spinEditCents.Visible = true;
                this.lblCents.Visible = true;
            }
            SetRoundingExampleResult();
        }

        /// <summary>
        /// Both branches re-run the same four sub-option handlers with this form as sender and
        /// EventArgs.Empty. Only the visibility differs, so whatever those handlers work out from
        /// their check boxes is recomputed after the boxes are shown or hidden.
        /// </summary>
        private void chkedtShowStandardItemPrice_CheckedChanged(object sender, EventArgs e) {
            if (chkedtShowStandardItemPrice.Checked) {
                this.chkedtBySamePercentageStandardPrice.Visible = true;
                this.chkedtByItemCode.Visible = true;
                this.chkedtByItemType.Visible = true;
                this.chkedtByItemGroup.Visible = true;
                chkedtBySamePercentageStandardPrice_CheckedChanged(this, EventArgs.Empty);
                chkedtByItemCode_CheckedChanged(this, EventArgs.Empty);
                chkedtByItemType_CheckedChanged(this, EventArgs.Empty);
                chkedtByItemGroup_CheckedChanged(this, EventArgs.Empty);
            } else {
                this.chkedtBySamePercentageStandardPrice.Visible = false;
                this.chkedtByItemCode.Visible = false;
                this.chkedtByItemType.Visible = false;
                this.chkedtByItemGroup.Visible = false;
                chkedtBySamePercentageStandardPrice_CheckedChanged(this, EventArgs.Empty);
                chkedtByItemCode_CheckedChanged(this, EventArgs.Empty);
                chkedtByItemType_CheckedChanged(this, EventArgs.Empty);
                chkedtByItemGroup_CheckedChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Same show/hide-then-re-run pattern as the standard item price box, with two sub-options.
        /// </summary>
        private void chkedtShowPriceBook_CheckedChanged(object sender, EventArgs e) {
            if (chkedtShowPriceBook.Checked) {
                this.chkedtBySamePercentagePriceBook.Visible = true;
                this.chkedtByPriceBook.Visible = true;
                chkedtBySamePercentagePriceBook_CheckedChanged(this, EventArgs.Empty);
                chkedtByPriceBook_CheckedChanged(this, EventArgs.Empty);
            } else {
                this.chkedtBySamePercentagePriceBook.Visible = false;
                this.chkedtByPriceBook.Visible = false;
                chkedtBySamePercentagePriceBook_CheckedChanged(this, EventArgs.Empty);
                chkedtByPriceBook_CheckedChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Same pattern for the customer price sub-options.
        /// </summary>
        private void chkedtShowCustomerPrice_CheckedChanged(object sender, EventArgs e) {
            if (chkedtShowCustomerPrice.Checked) {
                this.chkedtBySamePercentageCustomerPrice.Visible = true;
                this.chkedtByCustomerPrice.Visible = true;
                chkedtBySamePercentageCustomerPrice_CheckedChanged(this, EventArgs.Empty);
                chkedtByCustomerPrice_CheckedChanged(this, EventArgs.Empty);
            } else {
                this.chkedtBySamePercentageCustomerPrice.Visible = false;
                this.chkedtByCustomerPrice.Visible = false;
                chkedtBySamePercentageCustomerPrice_CheckedChanged(this, EventArgs.Empty);
                chkedtByCustomerPrice_CheckedChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Same pattern for the supplier price sub-options.
        /// </summary>
        private void chkedtShowSupplierPrice_CheckedChanged(object sender, EventArgs e) {
            if (chkedtShowSupplierPrice.Checked) {
                this.chkedtBySamePercentageSupplierPrice.Visible = true;
                this.chkedtBySupplierPrice.Visible = true;
                chkedtBySamePercentageSupplierPrice_CheckedChanged(this, EventArgs.Empty);
                chkedtBySupplierPrice_CheckedChanged(this, EventArgs.Empty);
            } else {
                this.chkedtBySamePercentageSupplierPrice.Visible = false;
                this.chkedtBySupplierPrice.Visible = false;
                chkedtBySamePercentageSupplierPrice_CheckedChanged(this, EventArgs.Empty);
                chkedtBySupplierPrice_CheckedChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Same pattern for the currency price sub-options.
        /// </summary>
        private void chkedtShowCurrencyPrice_CheckedChanged(object sender, EventArgs e) {
            if (chkedtShowCurrencyPrice.Checked) {
                this.chkedtBySamePercentageCurrencyPrice.Visible = true;
                this.chkedtByCurrencyPrice.Visible = true;
                chkedtBySamePercentageCurrencyPrice_CheckedChanged(this, EventArgs.Empty);
                chkedtByCurrencyPrice_CheckedChanged(this, EventArgs.Empty);
            }else {
                this.chkedtBySamePercentageCurrencyPrice.Visible = false;
                this.chkedtByCurrencyPrice.Visible = false;
                chkedtBySamePercentageCurrencyPrice_CheckedChanged(this, EventArgs.Empty);
                chkedtByCurrencyPrice_CheckedChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Same pattern for the location price sub-options.
        /// </summary>
        private void chkedtShowLocationPrice_CheckedChanged(object sender, EventArgs e) {
            if (chkedtShowLocationPrice.Checked) {
                this.chkedtBySamePercentageLocationPrice.Visible = true;
                this.chkedtByLocationPrice.Visible = true;
                chkedtBySamePercentageLocationPrice_CheckedChanged(this, EventArgs.Empty);
                chkedtByLocationPrice_CheckedChanged(this, EventArgs.Empty);
            } else {
                this.chkedtBySamePercentageLocationPrice.Visible = false;
                this.chkedtByLocationPrice.Visible = false;
                chkedtBySamePercentageLocationPrice_CheckedChanged(this, EventArgs.Empty);
                chkedtByLocationPrice_CheckedChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Same pattern for the member price sub-options.
        /// </summary>
        private void chkedtShowMemberPrice_CheckedChanged(object sender, EventArgs e) {
            if (chkedtShowMemberPrice.Checked) {
                this.chkedtBySamePercentageMemberPrice.Visible = true;
                this.chkedtByMemberPrice.Visible = true;
                chkedtBySamePercentageMemberPrice_CheckedChanged(this, EventArgs.Empty);
                chkedtByMemberPrice_CheckedChanged(this, EventArgs.Empty);
            } else {
                this.chkedtBySamePercentageMemberPrice.Visible = false;
                this.chkedtByMemberPrice.Visible = false;
                chkedtBySamePercentageMemberPrice_CheckedChanged(this, EventArgs.Empty);
                chkedtByMemberPrice_CheckedChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Keeps focus on a row whose MarkupRatio converts to zero or less and shows the localized
        /// error. Example: 0 or -1.5 is held back, while 0.01 may be left. A handle with no DataRow
        /// behind it is let through unchecked.
        /// </summary>
        private void gridView1_BeforeLeaveRow(object sender, RowAllowEventArgs e) {
            DataRow row = gridView1.GetDataRow(e.RowHandle);

            if (row == null) {
                return;
            }

            if (CYDETOR.Data.Convert.ToDecimal(row["MarkupRatio"]) <= 0) {
                AppMessage.ShowErrorMessage(Localizer.GetString(GlobalPriceChangeStringId.ErrorMessage_MarkupRatio));
                // Setting Allow to false cancels the row change, so the user must correct the
                // ratio before moving on.
                e.Allow = false;
            }
        }

        /// <summary>
        /// Same MarkupRatio rule as gridView1, applied to gridView2's rows.
        /// </summary>
        private void gridView2_BeforeLeaveRow(object sender, RowAllowEventArgs e) {
            DataRow row = gridView2.GetDataRow(e.RowHandle);

            if (row == null) {
                return;
            }

            if (CYDETOR.Data.Convert.ToDecimal(row["MarkupRatio"]) <= 0) {
                AppMessage.ShowErrorMessage(Localizer.GetString(GlobalPriceChangeStringId.ErrorMessage_MarkupRatio));
                e.Allow = false;
            }
        }

        /// <summary>
        /// Same MarkupRatio rule, applied to gridView3.
        /// </summary>
        private void gridView3_BeforeLeaveRow(object sender, RowAllowEventArgs e) {
            DataRow row = gridView3.GetDataRow(e.RowHandle);

            if (row == null) {
                return;
            }

            if (CYDETOR.Data.Convert.ToDecimal(row["MarkupRatio"]) <= 0) {
                AppMessage.ShowErrorMessage(Localizer.GetString(GlobalPriceChangeStringId.ErrorMessage_MarkupRatio));
                e.Allow = false;
            }
        }

        /// <summary>
        /// Same MarkupRatio rule, applied to gridView4.
        /// </summary>
        private void gridView4_BeforeLeaveRow(object sender, RowAllowEventArgs e) {
            DataRow row = gridView4.GetDataRow(e.RowHandle);

            if (row == null) {
                return;
            }

            if (CYDETOR.Data.Convert.ToDecimal(row["MarkupRatio"]) <= 0) {
                AppMessage.ShowErrorMessage(Localizer.GetString(GlobalPriceChangeStringId.ErrorMessage_MarkupRatio));
                e.Allow = false;
            }
        }

        /// <summary>
        /// Same MarkupRatio rule, applied to gridView5.
        /// </summary>
        private void gridView5_BeforeLeaveRow(object sender, RowAllowEventArgs e) {
            DataRow row = gridView5.GetDataRow(e.RowHandle);

            if (row == null) {
                return;
            }

            if (CYDETOR.Data.Convert.ToDecimal(row["MarkupRatio"]) <= 0) {
                AppMessage.ShowErrorMessage(Localizer.GetString(GlobalPriceChangeStringId.ErrorMessage_MarkupRatio));
                e.Allow = false;
            }
        }

        /// <summary>
        /// Same MarkupRatio rule, applied to gridView7.
        /// </summary>
        private void gridView7_BeforeLeaveRow(object sender, RowAllowEventArgs e) {
            DataRow row = gridView7.GetDataRow(e.RowHandle);

            if (row == null) {
                return;
            }

            if (CYDETOR.Data.Convert.ToDecimal(row["MarkupRatio"]) <= 0) {
                AppMessage.ShowErrorMessage(Localizer.GetString(GlobalPriceChangeStringId.ErrorMessage_MarkupRatio));
                e.Allow = false;
            }
        }

        /// <summary>
        /// Same MarkupRatio rule, applied to gridView8.
        /// </summary>
        private void gridView8_BeforeLeaveRow(object sender, RowAllowEventArgs e) {
            DataRow row = gridView8.GetDataRow(e.RowHandle);

            if (row == null) {
                return;
            }

            if (CYDETOR.Data.Convert.ToDecimal(row["MarkupRatio"]) <= 0) {
                AppMessage.ShowErrorMessage(Localizer.GetString(GlobalPriceChangeStringId.ErrorMessage_MarkupRatio));
                e.Allow = false;
            }
        }

        /// <summary>
        /// Same MarkupRatio rule, applied to gridView9.
        /// </summary>
        private void gridView9_BeforeLeaveRow(object sender, RowAllowEventArgs e) {
            DataRow row = gridView9.GetDataRow(e.RowHandle);

            if (row == null) {
                return;
            }

            if (CYDETOR.Data.Convert.ToDecimal(row["MarkupRatio"]) <= 0) {
                AppMessage.ShowErrorMessage(Localizer.GetString(GlobalPriceChangeStringId.ErrorMessage_MarkupRatio));
                e.Allow = false;
            }
        }

        /// <summary>
        /// Same MarkupRatio rule, applied to gridView6.
        /// </summary>
        private void gridView6_BeforeLeaveRow(object sender, RowAllowEventArgs e) {
            DataRow row = gridView6.GetDataRow(e.RowHandle);

            if (row == null) {
                return;
            }

            if (CYDETOR.Data.Convert.ToDecimal(row["MarkupRatio"]) <= 0) {
                AppMessage.ShowErrorMessage(Localizer.GetString(GlobalPriceChangeStringId.ErrorMessage_MarkupRatio));
                e.Allow = false;
            }
        }

        /// <summary>
        /// Same keystroke filter as txtCents: digits, backspace and '.' only. The six handlers
        /// below repeat it for the other percentage boxes.
        /// </summary>
        private void txtBySamePercentage_KeyPress(object sender, KeyPressEventArgs e) {
            if (!Char.IsNumber(e.KeyChar) && e.KeyChar != (char)8 && e.KeyChar != '.') {
                e.Handled = true;
            }
        }

        private void txtBySamePercentagePriceBook_KeyPress(object sender, KeyPressEventArgs e) {
            if (!Char.IsNumber(e.KeyChar) && e.KeyChar != (char)8 && e.KeyChar != '.') {
                e.Handled = true;
            }
        }

        private void txtBySamePercentageCustomerPrice_KeyPress(object sender, KeyPressEventArgs e) {
            if (!Char.IsNumber(e.KeyChar) && e.KeyChar != (char)8 && e.KeyChar != '.') {
                e.Handled = true;
            }
        }

        private void txtBySamePercentageSupplierPrice_KeyPress(object sender, KeyPressEventArgs e) {
            if (!Char.IsNumber(e.KeyChar) && e.KeyChar != (char)8 && e.KeyChar != '.') {
                e.Handled = true;
            }
        }

        private void txtBySamePercentageCurrencyPrice_KeyPress(object sender, KeyPressEventArgs e) {
            if (!Char.IsNumber(e.KeyChar) && e.KeyChar != (char)8 && e.KeyChar != '.') {
                e.Handled = true;
            }
        }

        private void txtBySamePercentageLocationPrice_KeyPress(object sender, KeyPressEventArgs e) {
            if (!Char.IsNumber(e.KeyChar) && e.KeyChar != (char)8 && e.KeyChar != '.') {
                e.Handled = true;
            }
        }

        private void txtBySamePercentageMemberPrice_KeyPress(object sender, KeyPressEventArgs e) {
            if (!Char.IsNumber(e.KeyChar) && e.KeyChar != (char)8 && e.KeyChar != '.') {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Both checking and unchecking reset the two bounds to 0, so any range entered earlier is
        /// cleared whenever the filter is toggled.
        /// </summary>
        private void chkedtUnitPrice_CheckedChanged(object sender, EventArgs e) {
            panelPriceRange.Enabled = chkedtUnitPrice.Checked;
            txtFromPrice.Value = 0;
            txtToPrice.Value = 0;
        }

        /// <summary>
        /// For each source row, finds the first destination row with the same key and copies
        /// ToBeUpdate and MarkupRatio into it, but only for the columns the destination has. The
        /// key column is chosen from the source table's name. A null destination, or a table name
        /// not in the list, leaves everything unchanged. Source rows with no match are skipped.
        /// </summary>
        private void SetMarkupValue(DataTable sourceTable, DataTable destinationTable) {
            if (destinationTable == null) {
                return;
            }

            string columnName = string.Empty;

            if (sourceTable.TableName == "ItemTable") {
                columnName = "ItemCode";
            }else if (sourceTable.TableName == "ItemGroupTable") {
                columnName = "ItemGroup";
            }else if (sourceTable.TableName == "ItemTypeTable") {
                columnName = "ItemType";
            }else if (sourceTable.TableName == "PriceCategoryTable") {
                columnName = "PriceCategory";
            }else if (sourceTable.TableName == "DebtorTable" || sourceTable.TableName == "CreditorTable") {
                columnName = "AccNo";
            }else if (sourceTable.TableName == "CurrencyTable") {
                columnName = "CurrencyCode";
            }else if (sourceTable.TableName == "LocationTable") {
                columnName = "Location";
            }else if (sourceTable.TableName == "MemberTable") {
                columnName = "MemberNo";
            }

            if (columnName == string.Empty) {
                return;
            }
            
            foreach (DataRow dr in sourceTable.Rows) {
                // The destination key is read with Field<string>, so that column must be typed as
                // string. The source key goes through ToString, which turns DBNull into an empty
                // string, and a null destination key never equals it. Each source row scans the
                // whole destination table.
                DataRow row = destinationTable.AsEnumerable().Where(r => r.Field<string>(columnName) == dr[columnName].ToString()).FirstOrDefault();
                if (row != null) {
                    if (destinationTable.Columns.Contains("ToBeUpdate")) {
                        row["ToBeUpdate"] = dr["ToBeUpdate"];
                    }

                    if (destinationTable.Columns.Contains("MarkupRatio")) {
                        row["MarkupRatio"] = dr["MarkupRatio"];
                    }
                }
            }
        }

        /// <summary>
        /// Builds the preview from cbRound. Index 1 rounds up, index 2 rounds down, and anything
        /// else uses standard rounding. Three fixed sample amounts and their rounded results are
        /// shown. The result labels use the "n" format with SalesPriceDecimal digits, so the shown
        /// digits can differ from the rounding precision: a result of 7.9 prints as 7.90 with 2
        /// digits or 7.9000 with 4.
        /// </summary>
        private void SetRoundingExampleResult() {
            Roundings roundingMethod = Roundings.StandardRounding;

            if (cbRound.SelectedIndex == 1) {
                roundingMethod = Roundings.RoundUpto;
            } else if (cbRound.SelectedIndex == 2) {
                roundingMethod = Roundings.RoundDownto;
            }

            Decimal orgAmount1 = 7.889M;
            Decimal orgAmount2 = 7.882M;
            Decimal orgAmount3 = 7.815M;

            lblExample1.Text = orgAmount1.ToString();
            lblExample2.Text = orgAmount2.ToString();
            lblExample3.Text = orgAmount3.ToString();

            // Decimal places are used for display only; GetRounding itself works in cents or, for
            // standard rounding, to 2 places.
            int printDigits = DecimalSetting.GetOrCreate(myDBSetting).SalesPriceDecimal;

            lblResult1.Text = GetRounding(roundingMethod, orgAmount1, this.spinEditCents.Value).ToString((string.Format("n{0}", printDigits)));
            lblResult2.Text = GetRounding(roundingMethod, orgAmount2, this.spinEditCents.Value).ToString((string.Format("n{0}", printDigits)));
            lblResult3.Text = GetRounding(roundingMethod, orgAmount3, this.spinEditCents.Value).ToString((string.Format("n{0}", printDigits)));
        }

        /// <summary>
        /// Standard rounding ignores cent and uses Math.Round to 2 places with its default
        /// midpoint-to-even rule. So 7.889 → 7.89, 7.882 → 7.88 and 7.815 → 7.82. A cent of 0
        /// returns the amount unchanged, which also prevents a division by zero when the remainder
        /// is taken.
        /// </summary>
        private Decimal GetRounding(Roundings roundingMethod, Decimal amount, Decimal cent) {
            if (roundingMethod == Roundings.StandardRounding) {
                return Math.Round(amount, 2);
            }

            if (cent == 0) {
                return amount;
            }

            // The step is cent expressed in currency units, and the remainder is how far the
            // amount sits above the last whole step. Example with cent 5: step 0.05, and 7.889 %
            // 0.05 = 0.039.
            Decimal roundingValue = cent / 100;
            Decimal remainingCents = amount % roundingValue;

            if (roundingMethod == Roundings.RoundUpto) {
                // Drops back to the step below, then adds one step unless the amount was already
                // on a step. Example with cent 5: 7.889 → 7.85 + 0.05 = 7.90, 7.815 → 7.80 + 0.05
                // = 7.85, and 7.85 stays 7.85.
                return (amount - remainingCents) + ((remainingCents == 0) ? 0 : roundingValue);
            }else {
                // Drops to the step at or below. Example with cent 5: 7.889 → 7.85 and 7.882 →
                // 7.85. Decimal % keeps the sign of the amount, so for negative amounts this moves
                // toward zero: -7.889 → -7.85.
                return (amount - remainingCents);
            }
        }

        /// <summary>
        /// Keeps the preview in step with the cents value, as cbRound_SelectedIndexChanged does for
        /// the method.
        /// </summary>
        private void spinEditCents_ValueChanged(object sender, EventArgs e) {
            SetRoundingExampleResult();
        }

        /// <summary>
        /// Disposes the designer's components container only on an explicit dispose, then lets the
        /// base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
