/*
 * Drives the detail and save side of the AR debit note edit form. Choosing a debtor refreshes the
 * address labels, the foreign-currency panels and the currency filters, and then pushes the code
 * into myDN. Grid events keep account rates, amounts and tax values consistent and swap the
 * tax-type lookup between supply and purchase lists. Row buttons change the detail table inside
 * BeginGridUpdate/EndGridUpdate, so undo capture is paused and a single undo state is saved
 * afterward. SaveRecord runs ValidateData, stores last-used values, saves, can print or preview
 * through CheckBeforePrint/CheckBeforeExport, and then either loads a new note or closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.Application;
using CYDETOR.Localization;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.RegistryID.LastSavedID;
using CYDETOR.TelroNex.RegistryID.LastSavedDescriptionID;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.Data;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ARAP.ARDN
{
    public partial class FormARDNEdit : DevExpress.XtraEditors.XtraForm
    {
        #region Sub-Routine

        /// <summary>
        /// Fires on every debtor change, including during form load. The visible labels and filters
        /// are always refreshed, but myDN.DebtorCode is only assigned once loading has finished.
        /// </summary>
        private void lookUpEditDebtorCode_EditValueChanged(object sender, EventArgs e)
        {
            SetPanelToTaxCurrency();

            // An empty string means the debtor was cleared; any other value is looked up as a
            // debtor code.
            string editValue = lookUpEditDebtorCode.EditValue.ToString();

            if (editValue.Length > 0)
            {
                try
                {
			        // Debtor details are read for the document date, not the current date.
			        ARDNDebtorData dr = ARDNDataAccess.Create(myDBSetting).GetDebtorData(editValue, myDN.DocDate);

			        labelCompanyName.Text = dr.CompanyName;
			        // Four address lines are read by index, so DeliveryAddress must hold at least
			        // four entries.
			        labelAddress1.Text = dr.DeliveryAddress[0];
				    labelAddress2.Text = dr.DeliveryAddress[1];
				    labelAddress3.Text = dr.DeliveryAddress[2];
				    labelAddress4.Text = dr.DeliveryAddress[3];

				    // Both panels are shown only for a foreign-currency debtor; for example, a USD
				    // debtor with local currency MYR shows them, while an MYR debtor hides them.
				    panelCurrency.Visible = dr.CurrencyCode != myDN.GeneralSetting.LocalCurrencyCode;
                    panelLocalFigures.Visible = dr.CurrencyCode != myDN.GeneralSetting.LocalCurrencyCode;

                    // Either currency lookup edit may be null, so each is filtered only if it
                    // exists.
                    if (myPurchaseCurrencyLookupEdit != null)
                    {
                        myPurchaseCurrencyLookupEdit.FilterCurrency(dr.CurrencyCode);
                    }

                    if (mySalesCurrencyLookupEdit != null)
                    {
                        mySalesCurrencyLookupEdit.FilterCurrency(dr.CurrencyCode);
                    }

                    // While the form is loading, the handler stops after refreshing the display,
                    // so an opened note keeps its stored debtor and its dependent values.
                    if (myFormLoading) return;

                    // The debtor code is assigned while ApplyCapitalGoodsTaxCode is disabled and
                    // re-enabled right after. Keep the three calls together and in this order.
                    myDN.DisableApplyCapitalGoodsTaxCode();
                    myDN.DebtorCode = editValue;
                    myDN.EnableApplyCapitalGoodsTaxCode();
                }
                catch (Exception ex)
                {
                    // A failed lookup or assignment only shows the message; the labels may already
                    // hold the new debtor's values.
                    AppMessage.ShowErrorMessage(this, ex.Message);
                }
            }
            else
            {
                // Clearing the debtor blanks the labels, hides both currency panels and filters
                // the currency lookups back to the local currency.
                labelCompanyName.Text = "";
                labelAddress1.Text = "";
                labelAddress2.Text = "";
                labelAddress3.Text = "";
                labelAddress4.Text = "";

                panelCurrency.Visible = false;
                panelLocalFigures.Visible = false;

                if (myPurchaseCurrencyLookupEdit != null)
                {
                    myPurchaseCurrencyLookupEdit.FilterCurrency(myDN.GeneralSetting.LocalCurrencyCode);
                }

                if (mySalesCurrencyLookupEdit != null)
                {
                    mySalesCurrencyLookupEdit.FilterCurrency(myDN.GeneralSetting.LocalCurrencyCode);
                }
            }
        }

        /// <summary>
        /// Runs after the document date passes validation and refreshes every date-dependent
        /// display.
        /// </summary>
        private void dateEditDocDate_Validated(object sender, EventArgs e)
        {
            // A past note takes priority over a year-to-date note; at most one label text is
            // shown.
            if (myDN.IsPastDN)
            {
                labelPastDN.Text = Localizer.GetString(ARAPStringId.Code_PastDN);
                labelPastDN.Visible = true;
            }
            else if (myDN.IsYTDDN)
            {
                labelPastDN.Text = Localizer.GetString(ARAPStringId.Code_YTDDN);
                labelPastDN.Visible = true;
            }
            else
            {
                labelPastDN.Visible = false;
            }

            if (myDN != null)
            {
                // The tax type column is editable only when the document allows tax types and the
                // user also holds the UseTaxType access right; either one missing locks it.
                bool allowEditTaxType = myDN.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.UseTaxType.ToString());
                gridColumnTaxType.OptionsColumn.AllowEdit = myDN.IsAllowRunTaxType && allowEditTaxType;
                string taxDisplayName = myReg.GetString(new TaxTypeDisplayName());
                // The tax date label appears only when myDN.TaxDate has a value, in dd/MM/yyyy
                // form using invariant culture, so the layout does not depend on the user's
                // regional settings.
                lblTaxDateDisplay.Visible = myDN.TaxDate.HasValue;
                if (myDN.TaxDate.HasValue)
                {
                    lblTaxDateDisplay.Text = Localizer.GetString(ARAPStringId.Code_TaxDateDisplay,
                        taxDisplayName,
                        myDN.TaxDate.Value.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
                }
            }
            SetWindowCaption();
        }

        /// <summary>
        /// Opens the editor for the most-recently-used description list.
        /// </summary>
        private void barButtonItem4_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMRUHelperDescription.EditMRUItems();
        }


        /// <summary>
        /// Handles three kinds of edits. A ToAccountRate edit is replaced by a rate derived from
        /// the credit account's currency. On a row without a credit account, an Amount is forced to
        /// zero from the actual data start date onward. On a row with an account, a Tax value
        /// without a tax type is zeroed, and an Amount below the knocked-off total only raises a
        /// warning.
        /// </summary>
        private void gridView1_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (e.Column.FieldName == "ToAccountRate")
            {
                string creditAccNo = gridView1.GetRowCellValue(e.RowHandle, gridColumnCreditAcc).ToString();
                // No credit account means there is no currency to compare against, so the entered
                // rate is kept.
                if (creditAccNo.Length == 0) return;

                string accountCurrencyCode = "";

                // A linear search of the account lookup table. If the account is not found,
                // accountCurrencyCode stays empty and takes neither of the branches below.
                foreach (DataRow acc in DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.GetDataTable().Rows)
                {
                    if (acc["AccNo"].Equals(creditAccNo))
                    {
                        accountCurrencyCode = acc["CurrencyCode"].ToString();
                        break;
                    }
                }

                string dnCurrencyCode = myDN.CurrencyCode;
                decimal newValue = Convert.ToDecimal(e.Value);
                // Example: with a USD note and a USD account, the rate becomes 1. With a USD note
                // at rate 4.2 and an account in local currency, it becomes 4.2. With any other
                // currency, the rate the user typed is kept.
                decimal systemRate = newValue;
                if (accountCurrencyCode == dnCurrencyCode)
                {
                    systemRate = 1;
                }
                else if (accountCurrencyCode == myDN.GeneralSetting.LocalCurrencyCode)
                {
                    systemRate = myDN.CurrencyRate;
                }
                // A zero or negative rate falls back to a bank rate for the document date: the
                // bank-sell rate when the tax base currency (local currency if not set) is "MYR",
                // otherwise the bank-buy rate. A failed lookup is swallowed and leaves the
                // nonpositive rate as it was.
                if (systemRate <= 0)
                {
                    try
                    {
                        string taxCurrency = myReg.GetString(new TaxBaseCurrencyCode());
                        if (taxCurrency.Length == 0)
                        {
                            taxCurrency = myDN.GeneralSetting.LocalCurrencyCode;
                        }
                        systemRate = taxCurrency == "MYR" ? CYDETOR.TelroNex.Common.Currency.Create(myDBSetting).GetBankSellCurrencyToCurrency(dnCurrencyCode, accountCurrencyCode, myDN.DocDate)
                        : CYDETOR.TelroNex.Common.Currency.Create(myDBSetting).GetBankBuyCurrencyToCurrency(dnCurrencyCode, accountCurrencyCode, myDN.DocDate);
                    }
                    catch (Exception) { }
                }

                // The value is written back only when it differs. A re-entry for the same column
                // therefore computes the same rate and makes no further write.
                if (newValue != systemRate)
                {
                    gridView1.SetRowCellValue(e.RowHandle, gridColumnToAccountRate, systemRate);
                }
            }
            else
            {
                if (gridView1.GetRowCellValue(e.RowHandle, gridColumnCreditAcc).ToString().Length == 0)
                {
                    // Before ActualDataStartDate, amounts without an account are allowed. From
                    // that date on, a nonzero Amount on such a row is reset to 0 with a message.
                    if (myDN.DocDate.CompareTo(myFiscalYear.ActualDataStartDate) >= 0 && e.Column.FieldName == "Amount")
                    {
                        if (!gridView1.GetRowCellValue(e.RowHandle, gridColumnAmount).Equals(0m))
                        {
                            gridView1.SetRowCellValue(e.RowHandle, gridColumnAmount, 0m);

                            AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_AmountResetToZero));
                        }
                    }
                }
                else
                {
                    if (e.Column.FieldName == "Tax")
                    {
                        // Tax is zeroed only when the row has no tax type and the tax is not
                        // already 0, so the reset does not trigger the message again.
                        if (gridView1.GetRowCellValue(e.RowHandle, gridColumnTaxType).ToString().Length == 0 && !gridView1.GetRowCellValue(e.RowHandle, gridColumnTax).Equals(0m))
                        {
                            gridView1.SetRowCellValue(e.RowHandle, gridColumnTax, 0m);

                            AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_SelectTaxType));
                        }
                    }
                    else if (e.Column.FieldName == "Amount")
                    {
                        DataRow drv = gridView1.GetDataRow(e.RowHandle);
                        decimal knockOffAmount = Convert.ToDecimal(drv["KnockOffAmount"]);
                        // Only a warning: an Amount that leaves NetAmount below KnockOffAmount
                        // stays in the grid, and ValidateData later rejects a negative
                        // Outstanding.
                        if (Convert.ToDecimal(drv["NetAmount"]) < knockOffAmount)
                        {
                            AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_NetAmountLessThanKnockoffAmount));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Project and department cannot be edited on a row that already has a knocked-off amount
        /// above zero.
        /// </summary>
        private void gridView1_ShowingEditor(object sender, CancelEventArgs e)
        {
            if (gridView1.FocusedColumn == gridColumnProjNo || gridView1.FocusedColumn == gridColumnDeptNo)
            {
                if (Convert.ToDecimal(gridView1.GetDataRow(gridView1.FocusedRowHandle)["KnockOffAmount"]) > 0)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Moving between columns can leave the row unchanged, and ChangeTaxTypeLookupEdit returns
        /// at once when the row's supply/purchase flag is unchanged.
        /// </summary>
        private void gridView1_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
        {
            ChangeTaxTypeLookupEdit();
        }

        private void gridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // The row buttons are enabled only while the grid has at least one row, so they turn
            // off once the last row is deleted.
            bool enable = gridView1.RowCount > 0;
            simpleButtonDelete.Enabled = enable;
            simpleButtonUp.Enabled = enable;
            simpleButtonDown.Enabled = enable;
            simpleButtonInsertBefore.Enabled = enable;
            simpleButtonSelectAll.Enabled = enable;
            simpleButtonRangeSet.Enabled = enable;

            ChangeTaxTypeLookupEdit();
        }

        /// <summary>
        /// One shared repository lookup serves the tax type column, so its data source must match
        /// the focused row's SupplyPurchase value. "S" selects the supply list, and every other
        /// value, including empty, selects the purchase list. myLastSupplyPurchase records which
        /// builder is attached, so rebuilding happens only when the flag changes.
        /// </summary>
        private void ChangeTaxTypeLookupEdit()
        {
            DataRow drv = gridView1.GetDataRow(gridView1.FocusedRowHandle);

            // There is no data row when nothing is focused, such as in an empty grid.
            if (drv == null) return;

            string newSupplyPurchase = drv["SupplyPurchase"].ToString();

            if (newSupplyPurchase == myLastSupplyPurchase) return;

            // The previous builder's event handlers are unlinked before the new one builds, so
            // handlers from both lists are never attached at once.
            if (myLastSupplyPurchase == "S")
            {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder.UnlinkEventHandlers(repositoryItemLookUpEditTaxType);
            }
            else
            {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.UnlinkEventHandlers(repositoryItemLookUpEditTaxType);
            }


            if (newSupplyPurchase == "S")
            {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditTaxType, myDBSetting);
            }
            else
            {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditTaxType, myDBSetting);
            }

            myLastSupplyPurchase = newSupplyPurchase;
        }

        private void simpleButtonAdd_Click(object sender, EventArgs e)
        {
            // Commits any value still in the active cell editor, so it is not lost when the new
            // row is added.
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView1);

            BeginGridUpdate();
            // The detail is created while undo capture is paused, so the new row becomes a single
            // undo state.
            ARDNDTLEntity detail = myDN.NewDetail();
            EndGridUpdate();
            
            // Focus is found by DtlKey rather than row position, since the new row's position
            // depends on its sequence.
            SelectRecord(detail.DtlKey);
        }

        private void simpleButtonDelete_Click(object sender, EventArgs e)
        {
            // Deletion is all or nothing: if any selected row has a knocked-off amount above zero,
            // a message is shown and no row is deleted.
            int[] index = gridView1.GetSelectedRows();

            for (int i = 0; i < index.Length; i++)
            {
                if (Convert.ToDecimal(gridView1.GetDataRow(index[i])["KnockOffAmount"]) > 0)
                {
                    AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_CannotDeleteDetailRecordCauseKnockoffAmount));
                    return;
                }
            }

            BeginGridUpdate();
            GridViewUtils.DeleteSelectedRows(gridView1);
            EndGridUpdate();

            // Reselects whichever row takes focus after the deletion, so a later delete has a
            // selection to act on.
            gridView1.SelectRow(gridView1.FocusedRowHandle);
            gridControl1.Focus();
        }

        private void simpleButtonUp_Click(object sender, EventArgs e)
        {
            BeginGridUpdate();
            // AutoValue is false only for the move and is then set to true, not restored to its
            // earlier value.
            myDN.AutoValue = false;
            CYDETOR.XtraUtils.GridViewUtils.MoveUp(gridView1);
            myDN.AutoValue = true;
            EndGridUpdate();
            gridControl1.Focus();
        }

        private void simpleButtonDown_Click(object sender, EventArgs e)
        {
            BeginGridUpdate();
            myDN.AutoValue = false;
            CYDETOR.XtraUtils.GridViewUtils.MoveDown(gridView1);
            myDN.AutoValue = true;
            EndGridUpdate();
            gridControl1.Focus();
        }

        /// <summary>
        /// Adds a detail, then places it at the focused row when there is one.
        /// </summary>
        private void simpleButtonInsertBefore_Click(object sender, EventArgs e)
        {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView1);

            // The focused handle is read before NewDetail runs, so the new row is placed relative
            // to the row focused before insertion.
            int rowHandle = gridView1.FocusedRowHandle;

            bool focusedRowVaild = rowHandle != GridControl.InvalidRowHandle && gridView1.RowCount > 0;

            BeginGridUpdate();

            ARDNDTLEntity newDetail = myDN.NewDetail();
            if (focusedRowVaild)
            {
                // Row handles start at 0 and Seq values at 1, so with row handle 2 focused the new
                // detail gets Seq 3. With no valid focused row, Seq keeps the value NewDetail gave
                // it.
                newDetail.Seq = rowHandle + 1;
            }

            EndGridUpdate();

            SelectRecord(newDetail.DtlKey);
        }

        private void simpleButtonSelectAll_Click(object sender, EventArgs e)
        {
            gridView1.SelectAll();
            gridControl1.Focus();
        }

        private void simpleButtonRangeSet_Click(object sender, EventArgs e)
        {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView1);

            // The dialog opens only when rows are selected. Grid painting and undo capture are
            // both suspended while it edits them, and both are resumed afterward.
            if (gridView1.SelectedRowsCount > 0)
            {
                gridView1.BeginUpdate();
                BeginGridUpdate();
                using (FormARDNRangeSet formARDNRangeSet = new FormARDNRangeSet(myDN, gridView1, myDBSetting))
                {
                    formARDNRangeSet.ShowDialog(this);
                }
                gridView1.EndUpdate();
                EndGridUpdate();
            }

            gridControl1.Focus();
        }

        #endregion

        #region Common Function

        /// <summary>
        /// Focuses the first visible column and the row whose DtlKey matches, then leaves that row
        /// as the only one selected. If no row matches, the focused row stays where it was.
        /// </summary>
        private void SelectRecord(long dtlKey)
        {
            if (gridView1.VisibleColumns.Count > 0)
            {
                gridView1.FocusedColumn = gridView1.GetVisibleColumn(0);
            }

            for (int rowIndex = 0; rowIndex < gridView1.RowCount; rowIndex++)
            {
                // Data row handles are scanned in order from 0 up to RowCount, so the first
                // matching handle wins.
                if (System.Convert.ToInt64(gridView1.GetDataRow(rowIndex)["DtlKey"]) == dtlKey)
                {
                    gridView1.FocusedRowHandle = rowIndex;
                    break;
                }
            }

            gridView1.ClearSelection();
            gridView1.SelectRow(gridView1.FocusedRowHandle);

            gridControl1.Focus();
        }

        /// <summary>
        /// Pauses undo capture so programmatic grid changes are not recorded one by one. Every call
        /// must be followed by EndGridUpdate, which resumes capture and saves one combined state.
        /// </summary>
        private void BeginGridUpdate()
        {
            if (myMasterRecordUndo != null) myMasterRecordUndo.PauseCapture();
            if (myDetailRecordUndo != null) myDetailRecordUndo.PauseCapture();
        }

        private void EndGridUpdate()
        {
            myMasterRecordUndo.ResumeCapture();
            myDetailRecordUndo.ResumeCapture();
            myMasterRecordUndo.SaveState();
            myDetailRecordUndo.SaveState();
        }


        /// <summary>
        /// Checks run in a fixed order and stop at the first failure, which focuses the offending
        /// editor and returns false. Later checks are confirmations that the user can accept to
        /// continue.
        /// </summary>
        private bool ValidateData()
        {
            bool useTaxType = myReg.GetBoolean(new UseTaxType());

            if (gridView1.RowCount > 0)
            {
                DataRow row;
                // Only the last row is examined: a trailing row with no account, no description
                // and a zero amount is removed, so a blank row left for typing does not block the
                // save.
                row = gridView1.GetDataRow(gridView1.RowCount - 1);
                if (row["AccNo"] == DBNull.Value)
                {
                    if (row["Description"].ToString().Length == 0 && (decimal)row["Amount"] == 0)
                    {
                        gridView1.DeleteRow(gridView1.RowCount - 1);
                    }
                }
            }

            if (lookUpEditDebtorCode.Text.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_SelectDebtor));
                lookUpEditDebtorCode.Focus();
                return false;
            }

            if (lookUpEditJournalType.Text.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_SelectJournalType));
                lookUpEditJournalType.Focus();
                return false;
            }

            if (textEditDocNo.Text.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_EnterDNNumber));
                textEditDocNo.Focus();
                return false;
            }

            if (lookUpEditDisplayTerm.Text.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_SelectCreditTerm));
                lookUpEditDisplayTerm.Focus();
                return false;
            }

            // A negative outstanding balance blocks the save outright, with no confirmation.
            if (myDN.Outstanding < 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_OutstandingLessThan0));
                return false;
            }

            if (myEnableTaxDocumentNumber)
            {
                // When editing, the header row's original TaxDocNo is compared with its current
                // value, and a changed tax document number needs confirmation.
                if (myFormAction == ARDNFormAction.Edit &&
                    myDN.ARDNTable.Rows[0]["TaxDocNo", DataRowVersion.Original].ToString() != myDN.ARDNTable.Rows[0]["TaxDocNo"].ToString() &&
                    !AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMessage_ChangeTaxDocumentNo)))
                {
                    return false;
                }
            }
            else
            {
                // Without tax document numbering, a blank reason with tax types in use asks for
                // confirmation; declining focuses the reason box.
                if (useTaxType && textEditReason.Text.Length == 0)
                {
                    if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_Reason)))
                    {
                        textEditReason.Focus();
                        return false;
                    }
                }
            }

            if (useTaxType)
            {
                string ourInvoiceNo = myDN.OurInvoiceNo;

                if (ourInvoiceNo != string.Empty)
                {
                    string invoiceNoNotExisted = "";
                    // Returns each Item that the query finds in List(?), built from OurInvoiceNo,
                    // with no matching ARInvoice DocNo for this debtor.
                    string pattern = "Select Item From List(?) Where Item Not IN (Select DocNo From ARInvoice Where DebtorCode = ?)";
                    DataTable notExistedInvoiceNoList = myDBSetting.GetDataTable(pattern, false, ourInvoiceNo, myDN.DebtorCode);
                    foreach (DataRow row in notExistedInvoiceNoList.Rows)
                    {
                        invoiceNoNotExisted += row["Item"].ToString() + ",";
                    }
                    if (invoiceNoNotExisted.Length > 0)
                    {
                        // Items are joined with commas and the trailing comma is dropped; for
                        // example, items A and B give "A,B" in the confirmation message.
                        invoiceNoNotExisted = invoiceNoNotExisted.Substring(0, invoiceNoNotExisted.Length - 1);
                        if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_OurIVNoDoesNotExist, invoiceNoNotExisted)))
                        {
                            textEditOurInvoiceNo.Focus();
                            return false;
                        }
                    }
                }
                else
                {
                    // With tax types in use, an empty our-invoice number also needs confirmation.
                    if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_OurIVNoCannotBeEmpty)))
                    {
                        textEditOurInvoiceNo.Focus();
                        return false;
                    }
                }
            }

            return true;
        }

        #endregion

        /// <summary>
        /// mode 1 prints after saving, mode 2 previews, and any other value does neither.
        /// DialogResult starts as OK and is reset to None on every path that keeps the form open.
        /// </summary>
        private void SaveRecord(int mode)
        {
            DialogResult = DialogResult.OK;

            // The record counts as modified if either undo history has entries, the note is KIV,
            // or the header table has pending changes. Unmodified records skip validation and
            // saving but can still be printed or previewed.
            bool isModified = myMasterRecordUndo.CanUndo || myDetailRecordUndo.CanUndo 
                           || myDN.IsKIV
                           || myDN.ARDNTable.GetChanges() != null;

            if (isModified)
            {
                if (!ValidateData())
                {
                    DialogResult = DialogResult.None;
                    return;
                }

                ARDebitNoteJournalTypeID regLastSavedJournalType;
                ARDebitNoteDescriptionID regLastSavedDescription;

                // The last-used journal type is remembered only when the journal checkbox is
                // clear; the description is always remembered.
                if (!(checkEditIsJournal.Checked))
                {
                    regLastSavedJournalType = new ARDebitNoteJournalTypeID();
                    regLastSavedJournalType.NewValue = lookUpEditJournalType.EditValue;
                    DBRegistry.Create(myDBSetting).SetValue(regLastSavedJournalType);
                }

                regLastSavedDescription = new ARDebitNoteDescriptionID();
                regLastSavedDescription.NewValue = textEditDescription.EditValue;
                DBRegistry.Create(myDBSetting).SetValue(regLastSavedDescription);
            }

            try
            {
                if (isModified)
                {
                    // Pushes pending values from the header binding and the grid editor into the
                    // data before anything is saved.
                    textEditDocNo.BindingManager.EndCurrentEdit();
                    CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView1);

                    DBRegistry reg = DBRegistry.Create(myDBSetting);

                    // A past note cannot be saved while the LockOpeningBalance registry option is
                    // on.
                    if (myDN.IsPastDN && reg.GetBoolean(new LockOpeningBalanceID()))
                    {
                        AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_CannotSavePastDocument));
                        DialogResult = DialogResult.None;
                        return;
                    }

                    ARDNDB myARDN = new ARDNDB(myDBSetting);

                    // Paired with the EndGridUpdate at the end of the method. The tax-date cancel
                    // path calls its own EndGridUpdate before returning.
                    BeginGridUpdate();

                    if (myFormAction == ARDNFormAction.New)
                    {
                        if (iSetTaxDate.Visibility == DevExpress.XtraBars.BarItemVisibility.Always)
                        {
                            // This applies only to new notes that show the tax date option, have
                            // no tax date yet, and have a document date inside the GST processor
                            // period. They must get a tax date when any remaining detail has a tax
                            // type. Cancelling that form aborts the save.
                            if (myDN.TaxDate == null && GSTHelper.DocDateInGSTProcessorPeriod(myDBSetting, myDN.DocDate))
                            {
                                bool hasTaxCode = false;
                                foreach (DataRow row in myDN.ARDNDTLTable.Rows)
                                {
                                    // Deleted rows are skipped, because reading their current
                                    // values throws in ADO.NET.
                                    if (row.RowState != DataRowState.Deleted)
                                    {
                                        if (row["TaxType"].ToString().Length > 0)
                                        {
                                            hasTaxCode = true;
                                            break;
                                        }
                                    }
                                }

                                if (hasTaxCode &&
                                    !SetTaxDateForm())
                                {
                                    EndGridUpdate();
                                    DialogResult = DialogResult.None;
                                    return;
                                }
                            }
                        }
                    }
                    myDN.DocNoFormat = lookUpEditDocNoFormat.Text;
                    // The confirmation handler is attached before CheckChangeTaxTrans so that the
                    // check can ask the user. The save then runs with tax-transaction severity
                    // bypass enabled.
                    ARDNDataAccess dataAccess = ARDNDataAccess.Create(myDBSetting);
                    (dataAccess as ARDNDataAccess).ConfirmChangeTaxTransFormEvent += new ConfirmChangeTaxTransFormEventHandler(FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm);
                    (dataAccess as ARDNDataAccess).CheckChangeTaxTrans(myDN);
                    myARDN.AllowByPassTaxTransSeverity = true;
                    myARDN.Save(myDN);

                    myMRUHelperDescription.SaveMRUItems();
                    myMRUHelperReason.SaveMRUItems();

                    // A CompanyName column is added on demand and filled from the label, so the
                    // row passed to ARDNGrid.RecordUpdated carries the debtor name.
                    if (!myDN.ARDNTable.Columns.Contains("CompanyName"))
                    {
                        myDN.ARDNTable.Columns.Add("CompanyName");
                    }
                    myDN.ARDNTable.Rows[0]["CompanyName"] = labelCompanyName.Text;

                    ARDNGrid.RecordUpdated(myDN.ARDNTable.Rows[0]);

                    // After a successful save the form is in View mode, so a later save of the
                    // same instance is no longer treated as new.
                    myFormAction = ARDNFormAction.View;
                }

                // Report info is built for every mode but used only by modes 1 and 2, with
                // document type "RD" and this note's key.
                ReportInfo reportInfo = new ReportInfo(Localizer.GetString(ARDNString.ARDN, myDN.DocNo), "AR_DN_DOC_REPORT_PRINT", "AR_DN_DOC_REPORT_EXPORT", "");
                reportInfo.DocType = "RD";
                reportInfo.DocKey = myDN.DocKey;

                if (mode == 1)
                {
                    ARDebitNoteReportCommand reportCommand = ARDebitNoteReportCommand.Create(myDBSetting);
                    ReportTool.PrintReport("AR Debit Note Document", reportCommand.GetReportDataSource(myDN.DocKey), myDBSetting, true, reportCommand.ReportOption, reportInfo);
                }
                else if (mode == 2)
                {
                    ARDebitNoteReportCommand reportCommand = ARDebitNoteReportCommand.Create(myDBSetting);
                    reportInfo.EmailAndFaxInfo = ARDebitNoteReportCommand.GetEmailAndFaxInfo(myDN.DocKey, myDBSetting);
                    reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
                    reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);

                    BeforePreviewDocumentEventArgs beforePreviewEvent = new BeforePreviewDocumentEventArgs(
                        reportInfo.EmailAndFaxInfo, reportInfo.DocKey
                        );
                    // The document script's BeforePreviewDocument receives the event args. Its
                    // AllowPreview gates the preview, and Tag keeps the args for CheckBeforePrint
                    // and CheckBeforeExport.
                    myDN.ScriptObject.RunMethod("BeforePreviewDocument", new Type[] { beforePreviewEvent.GetType() }, new object[] { beforePreviewEvent });
                    reportInfo.Tag = beforePreviewEvent;

                    if (beforePreviewEvent.AllowPreview)
                    {
                        ReportTool.PreviewReport("AR Debit Note Document", reportCommand.GetReportDataSource(myDN.DocKey), myDBSetting, true, false, reportCommand.ReportOption, reportInfo);
                    }
                }

                // When proceed-new applies, a fresh note is loaded into the same form and
                // DialogResult is set to None, so the form stays open instead of closing.
                if (checkEditAfterSave.Visible && checkEditAfterSave.Checked && myEditOption.ShowProceedNewDN)
                {                    
                    ARDNDataAccess dataAccess = ARDNDataAccess.Create(myDBSetting);

                    ProceedNewRecord(dataAccess.NewARDN());
                    DialogResult = DialogResult.None;
                    return;
                }
                else
                {
                    Close();
                }
            }
            catch (DuplicateDocumentNoException)
            {
                DialogResult = DialogResult.None;
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_DNNoExist_EnterOtherValue));
                textEditDocNo.Focus();
            }
            catch (DBConcurrencyException)
            {
                DialogResult = DialogResult.None;
                HandleDBConcurrencyException();
            }
            catch (Exception ex)
            {
                DialogResult = DialogResult.None;
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            EndGridUpdate();
        }

        /// <summary>
        /// Tag must hold the BeforePreviewDocumentEventArgs set up in mode 2. Printing is refused
        /// if the script disallowed it. It is also refused when printed-document access rights are
        /// enabled, the note has been printed at least once, and the user lacks
        /// AR_DN_DOC_REPORT_PRINT.
        /// </summary>
        private bool CheckBeforePrint(ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint)
            {
                return false;
            }

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
DocumentHelper.GetDocumentPrintCount(myDBSetting, "ARDN", reportInfo.DocKey) > 0
&& !myDN.UserAuthentication.AccessRight.IsAccessible("AR_DN_DOC_REPORT_PRINT", Localizer.GetString(BaseStringId.ErrorAccessDeniedPrintPrintedDocument)))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same rule as CheckBeforePrint, using AllowExport and the AR_DN_DOC_REPORT_EXPORT right.
        /// </summary>
        private bool CheckBeforeExport(ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport)
            {
                return false;
            }

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
    DocumentHelper.GetDocumentPrintCount(myDBSetting, "ARDN", reportInfo.DocKey) > 0
    && !myDN.UserAuthentication.AccessRight.IsAccessible("AR_DN_DOC_REPORT_EXPORT", Localizer.GetString(BaseStringId.ErrorAccessDeniedExportPrintedDocument)))
            {
                return false;
            }

            return true;
        }


    }
}
