/*
 * Drives a tabbed price-change wizard: it moves between up to five tab pages and switches the
 * Back, Next and Update buttons to fit the page shown, where pages 3 and 4 can be hidden.
 * Show-price check boxes reveal or hide their sub-options and then re-run those sub-options'
 * handlers. Key filters limit typing to digits, backspace and '.'. Row-leave handlers on the
 * markup grids block leaving a row whose MarkupRatio is not above zero. SetMarkupValue copies
 * ToBeUpdate and MarkupRatio from one table to another by matching a key column chosen from the
 * source table's name.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Application;
using CYDETOR.Localization;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;

namespace CYDETOR.TelroNex.Stock.GlobalPriceChange
{
    public partial class FormGlobalPriceChange : DevExpress.XtraEditors.XtraForm
    {
        #region Event

        /// <summary>
        /// Clears the location-price selection by handing the work to the shared
        /// myGlobalPriceChange object; this form holds no selection state of its own for it.
        /// </summary>
        void sbtnUncheckAllLocationPrice_Click(object sender, EventArgs e)
        {
            myGlobalPriceChange.UncheckAllforLocation();
        }

        /// <summary>
        /// Marks every member-price entry through myGlobalPriceChange; the partner handler below
        /// clears them again.
        /// </summary>
        void sbtnCheckAllMemberPrice_Click(object sender, EventArgs e)
        {
            myGlobalPriceChange.CheckAllforMember();
        }

        void sbtnUncheckAllMemberPrice_Click(object sender, EventArgs e)
        {
            myGlobalPriceChange.UncheckAllforMember();
        }

        /// <summary>
        /// Lets through only numeric characters, backspace (char 8) and '.'; setting Handled drops
        /// any other key before it reaches the box. Each key is judged on its own, so the text as a
        /// whole is not checked here.
        /// </summary>
        private void txtCents_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsNumber(e.KeyChar) && e.KeyChar != (char)8 && e.KeyChar != '.')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Steps one page back, but never below page 0. The button states are then set by
        /// SelectedPage, which runs from the SelectedPageChanged handler.
        /// </summary>
        private void sbtnBack_Click(object sender, EventArgs e)
        {
            if (xtraTabControl1.SelectedTabPageIndex > 0)
                xtraTabControl1.SelectedTabPageIndex = xtraTabControl1.SelectedTabPageIndex - 1;
        }

        /// <summary>
        /// Moves one page forward and relies on the page-changed event to reset the buttons through
        /// SelectedPage.
        /// </summary>
        private void sbtnNext_Click(object sender, EventArgs e)
        {
            if (xtraTabControl1.SelectedTabPageIndex < xtraTabControl1.TabPages.Count)
                xtraTabControl1.SelectedTabPageIndex = xtraTabControl1.SelectedTabPageIndex + 1;
        }

        /// <summary>
        /// Sets the wizard buttons for the current page index 0 to 4, where Update takes Next's
        /// place on the last visible page. For example, with page 3 visible and page 4 hidden, page
        /// 2 shows Next, and page 3 hides Next and shows Update. Each branch returns at once, so
        /// only one state applies. Any other index leaves the buttons as they were.
        /// </summary>
        private void SelectedPage()
        {
            // The first page has nothing before it, so Back is off, and Update stays hidden until
            // the last page.
            if (xtraTabControl1.SelectedTabPageIndex == 0)
            {                
                sbtnBack.Enabled = false;
                sbtnNext.Enabled = true;
                sbtnNext.Visible = true;
                sbtnUpdate.Enabled = false;
                sbtnUpdate.Visible = false;
                return;
            }

            // Page 1 is never the last page, so it always offers both Back and Next.
            if (xtraTabControl1.SelectedTabPageIndex == 1)
            {
                sbtnBack.Enabled = true;
                sbtnNext.Enabled = true;
                sbtnNext.Visible = true;
                sbtnUpdate.Enabled = false;
                sbtnUpdate.Visible = false;
                return;
            }

            // Page 2 is the last page only when both optional pages 3 and 4 are hidden.
            if (xtraTabControl1.SelectedTabPageIndex == 2)
            {
                // If either later page is visible there is still somewhere to go, so Next stays
                // and Update stays hidden.
                if (xtraTabControl1.TabPages[3].PageVisible || xtraTabControl1.TabPages[4].PageVisible)
                {
                    sbtnBack.Enabled = true;
                    sbtnNext.Enabled = true;
                    sbtnNext.Visible = true;
                    sbtnUpdate.Enabled = false;
                    sbtnUpdate.Visible = false;
                    return;
                }
                else
                {
                    // No later page is visible, so Next is hidden and Update is shown in its
                    // place.
                    sbtnBack.Enabled = true;
                    sbtnNext.Enabled = false;
                    sbtnNext.Visible = false;
                    sbtnUpdate.Enabled = true;
                    sbtnUpdate.Visible = true;
                    return;
                }
            }

            // Page 3 is last unless page 4 is visible.
            if (xtraTabControl1.SelectedTabPageIndex == 3)
            {
                if (xtraTabControl1.TabPages[4].PageVisible)
                {
                    sbtnBack.Enabled = true;
                    sbtnNext.Enabled = true;
                    sbtnNext.Visible = true;
                    sbtnUpdate.Enabled = false;
                    sbtnUpdate.Visible = false;
                    return;
                }
                else
                {
                    sbtnBack.Enabled = true;
                    sbtnNext.Enabled = false;
                    sbtnNext.Visible = false;
                    sbtnUpdate.Enabled = true;
                    sbtnUpdate.Visible = true;
                    return;
                }
            }

            // Page 4 is always the final page, so only Back and Update are offered.
            if (xtraTabControl1.SelectedTabPageIndex == 4)
            {
                sbtnBack.Enabled = true;
                sbtnNext.Enabled = false;
                sbtnNext.Visible = false;
                sbtnUpdate.Enabled = true;
                sbtnUpdate.Visible = true;
            }
        }

        /// <summary>
        /// Keeps the button states in step with the page, whether it was changed by Back/Next or by
        /// clicking a tab.
        /// </summary>
        private void xtraTabControl1_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            SelectedPage();
        }

        /// <summary>
        /// Shows the cents editor and its label only for rounding choices 1 and 2, and hides them
        /// for choice 0. Any other index, such as -1 with nothing selected, leaves the visibility
        /// unchanged.
        /// </summary>
        private void cbRound_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbRound.SelectedIndex == 0)
            {
                spinEditCents.Visible = false;
                lblCents.Visible = false;
                return;
            }

            if (cbRound.SelectedIndex == 1)
            {
                spinEditCents.Visible = true;
                lblCents.Visible = true;
                return;
            }

            if (cbRound.SelectedIndex == 2)
            {
                spinEditCents.Visible = true;
                lblCents.Visible = true;
                return;
            }
        }

        /// <summary>
        /// Shows or hides the four standard-price sub-options to match the check box.
        /// </summary>
        private void chkedtShowStandardItemPrice_CheckedChanged(object sender, EventArgs e)
        {
            if (chkedtShowStandardItemPrice.Checked)
            {
                chkedtBySamePercentageStandardPrice.Visible = true;
                chkedtByItemCode.Visible = true;
                chkedtByItemType.Visible = true;
                chkedtByItemGroup.Visible = true;

                // The four sub-handlers run after the visibility change, in both branches, so they
                // act on the controls' new visibility.
                chkedtBySamePercentageStandardPrice_CheckedChanged(this, EventArgs.Empty);
                chkedtByItemCode_CheckedChanged(this, EventArgs.Empty);
                chkedtByItemType_CheckedChanged(this, EventArgs.Empty);
                chkedtByItemGroup_CheckedChanged(this, EventArgs.Empty);
            }
            else
            {
                chkedtBySamePercentageStandardPrice.Visible = false;
                chkedtByItemCode.Visible = false;
                chkedtByItemType.Visible = false;
                chkedtByItemGroup.Visible = false;

                chkedtBySamePercentageStandardPrice_CheckedChanged(this, EventArgs.Empty);
                chkedtByItemCode_CheckedChanged(this, EventArgs.Empty);
                chkedtByItemType_CheckedChanged(this, EventArgs.Empty);
                chkedtByItemGroup_CheckedChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Same pattern as the standard-price box, for the two price-book sub-options.
        /// </summary>
        private void chkedtShowPriceBook_CheckedChanged(object sender, EventArgs e)
        {
            if (chkedtShowPriceBook.Checked)
            {
                chkedtBySamePercentagePriceBook.Visible = true;
                chkedtByPriceBook.Visible = true;

                // Re-run after the visibility change so the sub-options' own handlers see it.
                chkedtBySamePercentagePriceBook_CheckedChanged(this, EventArgs.Empty);
                chkedtByPriceBook_CheckedChanged(this, EventArgs.Empty);
            }
            else
            {
                chkedtBySamePercentagePriceBook.Visible = false;
                chkedtByPriceBook.Visible = false;

                chkedtBySamePercentagePriceBook_CheckedChanged(this, EventArgs.Empty);
                chkedtByPriceBook_CheckedChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Shows or hides the two customer-price sub-options, then re-runs their handlers in both
        /// branches.
        /// </summary>
        private void chkedtShowCustomerPrice_CheckedChanged(object sender, EventArgs e)
        {
            if (chkedtShowCustomerPrice.Checked)
            {
                chkedtBySamePercentageCustomerPrice.Visible = true;
                chkedtByCustomerPrice.Visible = true;

                chkedtBySamePercentageCustomerPrice_CheckedChanged(this, EventArgs.Empty);
                chkedtByCustomerPrice_CheckedChanged(this, EventArgs.Empty);
            }
            else
            {
                chkedtBySamePercentageCustomerPrice.Visible = false;
                chkedtByCustomerPrice.Visible = false;

                chkedtBySamePercentageCustomerPrice_CheckedChanged(this, EventArgs.Empty);
                chkedtByCustomerPrice_CheckedChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Shows or hides the two supplier-price sub-options, then re-runs their handlers.
        /// </summary>
        private void chkedtShowSupplierPrice_CheckedChanged(object sender, EventArgs e)
        {
            if (chkedtShowSupplierPrice.Checked)
            {
                chkedtBySamePercentageSupplierPrice.Visible = true;
                chkedtBySupplierPrice.Visible = true;

                chkedtBySamePercentageSupplierPrice_CheckedChanged(this, EventArgs.Empty);
                chkedtBySupplierPrice_CheckedChanged(this, EventArgs.Empty);
            }
            else
            {
                chkedtBySamePercentageSupplierPrice.Visible = false;
                chkedtBySupplierPrice.Visible = false;

                chkedtBySamePercentageSupplierPrice_CheckedChanged(this, EventArgs.Empty);
                chkedtBySupplierPrice_CheckedChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Shows or hides the two currency-price sub-options, then re-runs their handlers.
        /// </summary>
        private void chkedtShowCurrencyPrice_CheckedChanged(object sender, EventArgs e)
        {
            if (chkedtShowCurrencyPrice.Checked)
            {
                chkedtBySamePercentageCurrencyPrice.Visible = true;
                chkedtByCurrencyPrice.Visible = true;

                chkedtBySamePercentageCurrencyPrice_CheckedChanged(this, EventArgs.Empty);
                chkedtByCurrencyPrice_CheckedChanged(this, EventArgs.Empty);
            }
            else
            {
                chkedtBySamePercentageCurrencyPrice.Visible = false;
                chkedtByCurrencyPrice.Visible = false;

                chkedtBySamePercentageCurrencyPrice_CheckedChanged(this, EventArgs.Empty);
                chkedtByCurrencyPrice_CheckedChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Shows or hides the two location-price sub-options, then re-runs their handlers.
        /// </summary>
        private void chkedtShowLocationPrice_CheckedChanged(object sender, EventArgs e)
        {
            if (chkedtShowLocationPrice.Checked)
            {
                chkedtBySamePercentageLocationPrice.Visible = true;
                chkedtByLocationPrice.Visible = true;

                chkedtBySamePercentageLocationPrice_CheckedChanged(this, EventArgs.Empty);
                chkedtByLocationPrice_CheckedChanged(this, EventArgs.Empty);
            }
            else
            {
                chkedtBySamePercentageLocationPrice.Visible = false;
                chkedtByLocationPrice.Visible = false;

                chkedtBySamePercentageLocationPrice_CheckedChanged(this, EventArgs.Empty);
                chkedtByLocationPrice_CheckedChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Shows or hides the two member-price sub-options, then re-runs their handlers.
        /// </summary>
        private void chkedtShowMemberPrice_CheckedChanged(object sender, EventArgs e)
        {
            if (chkedtShowMemberPrice.Checked)
            {
                chkedtBySamePercentageMemberPrice.Visible = true;
                chkedtByMemberPrice.Visible = true;

                chkedtBySamePercentageMemberPrice_CheckedChanged(this, EventArgs.Empty);
                chkedtByMemberPrice_CheckedChanged(this, EventArgs.Empty);
            }
            else
            {
                chkedtBySamePercentageMemberPrice.Visible = false;
                chkedtByMemberPrice.Visible = false;

                chkedtBySamePercentageMemberPrice_CheckedChanged(this, EventArgs.Empty);
                chkedtByMemberPrice_CheckedChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Stops the user leaving a grid row whose MarkupRatio is zero or negative: a ratio of 0 or
        /// -1.5 shows the localized error and sets Allow to false, while 1.2 passes. gridView2 to
        /// gridView9 repeat this check on their own grids.
        /// </summary>
        private void gridView1_BeforeLeaveRow(object sender, DevExpress.XtraGrid.Views.Base.RowAllowEventArgs e)
        {
            DataRow row = gridView1.GetDataRow(e.RowHandle);
            // A handle with no data row behind it has nothing to check, so leaving it is always
            // allowed.
            if (row == null) return;

            if (CYDETOR.Data.Convert.ToDecimal(row["MarkupRatio"]) <= 0)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(GlobalPriceChangeStringId.ErrorMessage_MarkupRatio));
                e.Allow = false;
            }
        }

        /// <summary>
        /// Same markup-ratio check as gridView1, applied to gridView2's rows.
        /// </summary>
        private void gridView2_BeforeLeaveRow(object sender, DevExpress.XtraGrid.Views.Base.RowAllowEventArgs e)
        {
            DataRow row = gridView2.GetDataRow(e.RowHandle);
            if (row == null) return;

            if (CYDETOR.Data.Convert.ToDecimal(row["MarkupRatio"]) <= 0)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(GlobalPriceChangeStringId.ErrorMessage_MarkupRatio));
                e.Allow = false;
            }
        }

        /// <summary>
        /// Same markup-ratio check, applied to gridView3's rows.
        /// </summary>
        private void gridView3_BeforeLeaveRow(object sender, DevExpress.XtraGrid.Views.Base.RowAllowEventArgs e)
        {
            DataRow row = gridView3.GetDataRow(e.RowHandle);
            if (row == null) return;

            if (CYDETOR.Data.Convert.ToDecimal(row["MarkupRatio"]) <= 0)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(GlobalPriceChangeStringId.ErrorMessage_MarkupRatio));
                e.Allow = false;
            }
        }

        /// <summary>
        /// Same markup-ratio check, applied to gridView4's rows.
        /// </summary>
        private void gridView4_BeforeLeaveRow(object sender, DevExpress.XtraGrid.Views.Base.RowAllowEventArgs e)
        {
            DataRow row = gridView4.GetDataRow(e.RowHandle);
            if (row == null) return;

            if (CYDETOR.Data.Convert.ToDecimal(row["MarkupRatio"]) <= 0)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(GlobalPriceChangeStringId.ErrorMessage_MarkupRatio));
                e.Allow = false;
            }
        }

        /// <summary>
        /// Same markup-ratio check, applied to gridView5's rows.
        /// </summary>
        private void gridView5_BeforeLeaveRow(object sender, DevExpress.XtraGrid.Views.Base.RowAllowEventArgs e)
        {
            DataRow row = gridView5.GetDataRow(e.RowHandle);
            if (row == null) return;

            if (CYDETOR.Data.Convert.ToDecimal(row["MarkupRatio"]) <= 0)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(GlobalPriceChangeStringId.ErrorMessage_MarkupRatio));
                e.Allow = false;
            }
        }

        /// <summary>
        /// Same markup-ratio check, applied to gridView7's rows.
        /// </summary>
        private void gridView7_BeforeLeaveRow(object sender, DevExpress.XtraGrid.Views.Base.RowAllowEventArgs e)
        {
            DataRow row = gridView7.GetDataRow(e.RowHandle);
            if (row == null) return;

            if (CYDETOR.Data.Convert.ToDecimal(row["MarkupRatio"]) <= 0)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(GlobalPriceChangeStringId.ErrorMessage_MarkupRatio));
                e.Allow = false;
            }
        }

        /// <summary>
        /// Same markup-ratio check, applied to gridView8's rows.
        /// </summary>
        private void gridView8_BeforeLeaveRow(object sender, DevExpress.XtraGrid.Views.Base.RowAllowEventArgs e)
        {
            DataRow row = gridView8.GetDataRow(e.RowHandle);
            if (row == null) return;

            if (CYDETOR.Data.Convert.ToDecimal(row["MarkupRatio"]) <= 0)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(GlobalPriceChangeStringId.ErrorMessage_MarkupRatio));
                e.Allow = false;
            }
        }

        /// <summary>
        /// Same markup-ratio check, applied to gridView9's rows.
        /// </summary>
        private void gridView9_BeforeLeaveRow(object sender, DevExpress.XtraGrid.Views.Base.RowAllowEventArgs e)
        {
            DataRow row = gridView9.GetDataRow(e.RowHandle);
            if (row == null) return;

            if (CYDETOR.Data.Convert.ToDecimal(row["MarkupRatio"]) <= 0)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(GlobalPriceChangeStringId.ErrorMessage_MarkupRatio));
                e.Allow = false;
            }
        }

        /// <summary>
        /// Same markup-ratio check, applied to gridView6's rows.
        /// </summary>
        private void gridView6_BeforeLeaveRow(object sender, DevExpress.XtraGrid.Views.Base.RowAllowEventArgs e)
        {
            DataRow row = gridView6.GetDataRow(e.RowHandle);
            if (row == null) return;

            if (CYDETOR.Data.Convert.ToDecimal(row["MarkupRatio"]) <= 0)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(GlobalPriceChangeStringId.ErrorMessage_MarkupRatio));
                e.Allow = false;
            }
        }

        /// <summary>
        /// Same key filter as the cents box: digits, backspace and '.' only. The per-price-type
        /// variants below repeat it.
        /// </summary>
        private void txtBySamePercentage_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsNumber(e.KeyChar) && e.KeyChar != (char)8 && e.KeyChar != '.')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Key filter for the price-book percentage box.
        /// </summary>
        private void txtBySamePercentagePriceBook_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsNumber(e.KeyChar) && e.KeyChar != (char)8 && e.KeyChar != '.')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Key filter for the customer-price percentage box.
        /// </summary>
        private void txtBySamePercentageCustomerPrice_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsNumber(e.KeyChar) && e.KeyChar != (char)8 && e.KeyChar != '.')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Key filter for the supplier-price percentage box.
        /// </summary>
        private void txtBySamePercentageSupplierPrice_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsNumber(e.KeyChar) && e.KeyChar != (char)8 && e.KeyChar != '.')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Key filter for the currency-price percentage box.
        /// </summary>
        private void txtBySamePercentageCurrencyPrice_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsNumber(e.KeyChar) && e.KeyChar != (char)8 && e.KeyChar != '.')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Key filter for the location-price percentage box.
        /// </summary>
        private void txtBySamePercentageLocationPrice_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsNumber(e.KeyChar) && e.KeyChar != (char)8 && e.KeyChar != '.')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Key filter for the member-price percentage box.
        /// </summary>
        private void txtBySamePercentageMemberPrice_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsNumber(e.KeyChar) && e.KeyChar != (char)8 && e.KeyChar != '.')
            {
                e.Handled = true;
            }
        }

        #endregion

        /// <summary>
        /// Turns the price-range panel on or off with the check box and resets both bounds to 0 on
        /// every toggle, so a range typed earlier is dropped whichever way the box is switched.
        /// </summary>
        private void chkedtUnitPrice_CheckedChanged(object sender, EventArgs e)
        {
            this.panelPriceRange.Enabled = this.chkedtUnitPrice.Checked;
            this.txtFromPrice.Value = 0;
            this.txtToPrice.Value = 0;
        }

        /// <summary>
        /// Copies the user's ToBeUpdate and MarkupRatio choices from sourceTable into the matching
        /// rows of destinationTable. The match key comes from the source table's name; for example,
        /// "DebtorTable" and "CreditorTable" both match on AccNo. A table name not in the list
        /// yields no key, and the method returns without copying anything.
        /// </summary>
        private void SetMarkupValue(DataTable sourceTable, DataTable destinationTable)
        {
            // A missing destination means there is nothing to copy into, so the method returns
            // before it reads the source.
            if (destinationTable == null) return;

            string columnName = string.Empty;
            if (sourceTable.TableName == "ItemTable")
                columnName = "ItemCode";
            else if (sourceTable.TableName == "ItemGroupTable")
                columnName = "ItemGroup";
            else if (sourceTable.TableName == "ItemTypeTable")
                columnName = "ItemType";
            else if (sourceTable.TableName == "PriceCategoryTable")
                columnName = "PriceCategory";
            else if (sourceTable.TableName == "DebtorTable" || sourceTable.TableName == "CreditorTable")
                columnName = "AccNo";
            else if (sourceTable.TableName == "CurrencyTable")
                columnName = "CurrencyCode";
            else if (sourceTable.TableName == "LocationTable")
                columnName = "Location";
            else if (sourceTable.TableName == "MemberTable")
                columnName = "MemberNo";
            
            // Unrecognised source table: no key column, so nothing is copied.
            if (columnName == string.Empty) return;

            foreach (DataRow row in sourceTable.Rows)
            {
                // Finds the first destination row whose key string equals the source key; later
                // duplicates in the destination are never updated. A DBNull source key becomes an
                // empty string here and so cannot match a DBNull destination key, which
                // Field<string> reads as null.
                DataRow destinationRow = destinationTable.AsEnumerable().Where(r => r.Field<string>(columnName) == row[columnName].ToString()).FirstOrDefault();
                // Source rows with no match in the destination are skipped without error.
                if (destinationRow != null)
                {
                    // Each column is copied only if the destination has it, so a destination with
                    // just one of the two columns still gets that one.
                    if (destinationTable.Columns.Contains("ToBeUpdate"))
                        destinationRow["ToBeUpdate"] = row["ToBeUpdate"];
                    if (destinationTable.Columns.Contains("MarkupRatio"))
                        destinationRow["MarkupRatio"] = row["MarkupRatio"];
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose; base.Dispose runs in
            // every case so the form's own handles are still freed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
