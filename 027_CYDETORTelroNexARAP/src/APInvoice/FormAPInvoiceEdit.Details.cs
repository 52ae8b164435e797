/*
 * Handles the AP invoice edit form's header and detail events, from creditor and date changes and
 * grid cell edits to the row buttons and the save and cancel flow. Edits go to the shared
 * myInvoice object; the grid rows are read back through their DataRows. Every batch change to the
 * grid is wrapped in BeginGridUpdate and EndGridUpdate. These pause the master and detail undo
 * recorders and then save one new state. okButton_Click validates, asks for any journal document
 * numbers it needs, checks tax transaction changes and saves through APInvoiceDB.
 * cancelButton_Click either closes the form or hands the work back to the save button.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.XtraUtils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using ISJE = CYDETOR.TelroNex.ARAP.APPayment;
using CAJE = CYDETOR.TelroNex.ARAP.APPayment;
using CYDETOR.TelroNex.ContextException;
using Localizer = CYDETOR.Localization.Localizer;
using DBConvert = CYDETOR.Data.Convert;
using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;
using CYDETOR.TelroNex.CommonForms;

namespace CYDETOR.TelroNex.ARAP.APInvoice
{
	public partial class FormAPInvoiceEdit : DevExpress.XtraEditors.XtraForm
	{
        #region Form Event
		/// <summary>
		/// Refreshes the creditor's name and address labels and the currency panels from the
		/// selected creditor code, and copies the code into the invoice unless the form is still
		/// loading.
		/// </summary>
		private void lookUpEditCreditorCode_EditValueChanged(object sender, EventArgs e)
		{
            // Runs before any creditor lookup, so it happens on both branches and even when the
            // lookup below throws.
            SetPanelToTaxCurrency();

            String creditorCode = lookUpEditCreditorCode.EditValue.ToString();
            if (creditorCode.Length > 0)
            {
                try
                {
                    // The creditor data is fetched as of the invoice's DocDate, so a change of
                    // date followed by a change of creditor reads the data for the new date.
                    APInvoiceCreditorData creditorData = APInvoiceDataAccess.Create(myDBSetting).GetCreditorData(creditorCode, myInvoice.DocDate);
                    this.labelCompanyName.Text = creditorData.CompanyName;
                    // Address is read as four fixed entries, indexes 0 to 3, one for each address
                    // label.
                    this.labelAddress1.Text = creditorData.Address[0];
                    this.labelAddress2.Text = creditorData.Address[1];
                    this.labelAddress3.Text = creditorData.Address[2];
                    this.labelAddress4.Text = creditorData.Address[3];
                    // Both panels are shown only when the creditor's currency differs from the
                    // local currency. For example, a foreign-currency creditor shows them, and a
                    // local-currency creditor hides them.
                    panelCurrency.Visible = (creditorData.CurrencyCode != myInvoice.GeneralSetting.LocalCurrencyCode);
                    panelLocalFigures.Visible = (creditorData.CurrencyCode != myInvoice.GeneralSetting.LocalCurrencyCode);
                    // The currency lookup is narrowed to the creditor's currency, so the user can
                    // only pick the creditor's own currency for this invoice.
                    myCurrencyLookupEdit.FilterCurrency(creditorData.CurrencyCode);
                    // While the form is loading, the labels and panels are still filled in, but
                    // the creditor code is not written back into the invoice, so opening a record
                    // does not change it.
                    if (myFormLoading)
                    {
                        return;
                    }
                    // The CreditorCode assignment is bracketed by DisableApplyCapitalGoodsTaxCode
                    // and EnableApplyCapitalGoodsTaxCode on the invoice, so the setting is
                    // switched back on right after the new code is stored.
                    myInvoice.DisableApplyCapitalGoodsTaxCode();
                    myInvoice.CreditorCode = creditorCode;
                    myInvoice.EnableApplyCapitalGoodsTaxCode();
                }
                catch (Exception ex)
                {
                    // A failed lookup shows only the message, and any labels already set stay as
                    // they are.
                    AppMessage.ShowErrorMessage(this, ex.Message);
                }
            }
            else
            {
                // With no creditor selected, the labels are cleared, the foreign-currency panels
                // are hidden and the currency lookup falls back to the local currency.
                this.labelCompanyName.Text = "";
                this.labelAddress1.Text = "";
                this.labelAddress2.Text = "";
                this.labelAddress3.Text = "";
                this.labelAddress4.Text = "";
                panelCurrency.Visible = false;
                panelLocalFigures.Visible = false;
                myCurrencyLookupEdit.FilterCurrency(myInvoice.GeneralSetting.LocalCurrencyCode);
            }
		}

        /// <summary>
        /// After the document date is validated, this updates the past or year-to-date label, the
        /// second-date and tax-date labels, the edit rights of the tax type column and the window
        /// caption.
        /// </summary>
        private void dateEditDocDate_Validated(object sender, EventArgs e)
        {
            // The past-invoice check is tested first, so an invoice that is both past and YTD
            // shows the past-invoice text.
            if (myInvoice.IsPastInvoice)
            {
                labelPastInvoice.Text = CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_PastInvoice);
                labelPastInvoice.Visible = true;
            }
            else if(myInvoice.IsYTDInvoice)
            {
                labelPastInvoice.Text = CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_YTDInvoice);
                labelPastInvoice.Visible = true;
            }
            else
            {
                labelPastInvoice.Visible = false;
            }

            if (myInvoice != null)
            {
                // The label is shown only when DocDate2 has a value. The date is formatted as
                // day/month/four-digit year with the invariant culture, so the text does not
                // change with the user's locale.
                lblDocDate2Display.Visible = myInvoice.DocDate2.HasValue;
                if (myInvoice.DocDate2.HasValue)
                {
                    lblDocDate2Display.Text = Localizer.GetString(ARAPStringId.Code_DocDate2Display, ((DateTime)myInvoice.DocDate2).ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
                }

                // The non-short-circuit & evaluates both operands, so the access-right check
                // always runs. The column is editable only when the invoice allows running the tax
                // type and the user holds that menu right.
                this.gridColumnTaxType.OptionsColumn.AllowEdit = myInvoice.IsAllowRunTaxType & myInvoice.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.Menu_ARAP_IsAllowRunAPInvoice_TaxType.ToString());

                // The tax type's display name comes from the registry and is passed as the first
                // argument of the tax-date label text, ahead of the formatted tax date.
                string sTaxTypeDisplayName = DBRegistry.Create(this.myDBSetting).GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxTypeDisplayName());
                this.lblTaxDateDisplay.Visible = myInvoice.TaxDate.HasValue;
                if (myInvoice.TaxDate.HasValue)
                {
                    this.lblTaxDateDisplay.Text = Localizer.GetString(ARAPStringId.Code_TaxDateDisplay, new object[] { sTaxTypeDisplayName, ((DateTime)myInvoice.TaxDate).ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture) });    
                }
            }

            // Called last, so the caption reflects the date state just applied.
            SetWindowCaption();
        }
        #endregion

        private void iEditMRUItems_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Opens the editor for the most-recently-used items kept by myMRUHelper. Those items
            // are saved after a successful save in okButton_Click.
            myMRUHelper.EditMRUItems();
        }

        /// <summary>
        /// Reacts to a detail cell edit. A ToAccountRate change is corrected to the rate implied by
        /// the account's currency, and other edits enforce amount and tax rules on the row.
        /// </summary>
        private void gridView1_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (e.Column.FieldName == "ToAccountRate")
            {
                // A row with no purchase account has no account currency to compare, so a rate
                // edit there is left as typed.
                string sAccNo = gridView1.GetRowCellValue(e.RowHandle, gridColumnPurchaseAcc).ToString();
                if (sAccNo.Length == 0)
                {
                    return;
                }
                string accountCurrencyCode = "";
                // The account's currency is found by a linear scan of the shared normal-account
                // lookup table. If no row matches, accountCurrencyCode stays empty and neither
                // currency comparison below matches.
                foreach (DataRow dataRow in DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.GetDataTable().Rows)
                {
                    if (dataRow["AccNo"].Equals(sAccNo))
                    {
                        accountCurrencyCode = dataRow["CurrencyCode"].ToString();
                        break;
                    }
                }
                string sMyCurrencyCode = myInvoice.CurrencyCode;

                decimal toAccountRate = DBConvert.ToDecimal(e.Value);
                decimal defaultToAccountRate = toAccountRate;
                // For example, a USD invoice posted to a USD account gets rate 1. If the account
                // is in local currency, it gets the invoice's CurrencyRate, such as 4.2. For any
                // other account currency the typed rate is kept.
                if (accountCurrencyCode == sMyCurrencyCode)
                {
                    defaultToAccountRate = 1;
                }
                else if (accountCurrencyCode == myInvoice.GeneralSetting.LocalCurrencyCode)
                {
                    defaultToAccountRate = myInvoice.CurrencyRate;
                }
                // Only a zero or negative rate triggers the bank-sell lookup from the invoice
                // currency to the account currency at the document date. If the lookup throws, the
                // rate stays at that value.
                if (defaultToAccountRate <= 0)
                {
                    try
                    {
                        defaultToAccountRate = Currency.Create(myDBSetting).GetBankSellCurrencyToCurrency(sMyCurrencyCode, accountCurrencyCode, myInvoice.DocDate);
                    }
                    catch (Exception)
                    {
                    }
                }

                // Writing the corrected rate raises this event again for ToAccountRate. On that
                // second pass the value already equals the computed default, so nothing more is
                // written and the handler does not recurse further.
                if (toAccountRate != defaultToAccountRate)
                {
                    gridView1.SetRowCellValue(e.RowHandle, gridColumnToAccountRate, defaultToAccountRate);
                }
            }
            else 
            {
                string sAccNo = gridView1.GetRowCellValue(e.RowHandle, gridColumnPurchaseAcc).ToString();
                // A row without an account may carry no amount, but only for invoices dated on or
                // after the fiscal year's actual data start date. Earlier-dated invoices can keep
                // amounts on such rows.
                if (sAccNo.Length == 0) //'Post to No A/C row
                {
                    if (myInvoice.DocDate.CompareTo(myFiscalYear.ActualDataStartDate) >= 0)
                    {
                        // amount restriction should only valid for invoice date with actual year
                        if (e.Column.FieldName == "Amount" && !gridView1.GetRowCellValue(e.RowHandle, gridColumnAmount).Equals(decimal.Zero))
                        {
                            // Resetting to zero raises this event again. The second pass sees zero
                            // and skips the reset and the message.
                            gridView1.SetRowCellValue(e.RowHandle, gridColumnAmount, decimal.Zero);
                            AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_AmountResetToZero));
                        }
                    }
                }
                else 
                {
                    // Tax entered on a row with no tax type is reset to zero and the user is told
                    // to pick a tax type first. The reset re-enters this handler with zero, which
                    // ends the check.
                    if (e.Column.FieldName == "Tax" && gridView1.GetRowCellValue(e.RowHandle, gridColumnTaxType).ToString().Length == 0 && 
                        !gridView1.GetRowCellValue(e.RowHandle, gridColumnTax).Equals(decimal.Zero))
                    {
                        gridView1.SetRowCellValue(e.RowHandle, gridColumnTax, decimal.Zero);
                        AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_SelectTaxType));
                    }
                    else if (e.Column.FieldName == "Amount")
                    {
                        // An amount change only warns when the row's NetAmount drops below its
                        // KnockOffAmount. The value is not changed, so the user still has to
                        // correct it.
                        DataRow gridRow = gridView1.GetDataRow(e.RowHandle);
                        decimal knockOffAmount = DBConvert.ToDecimal(gridRow["KnockOffAmount"]);
                        if (DBConvert.ToDecimal(gridRow["NetAmount"]) < knockOffAmount)
                        {
                            AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_NetAmountLessThanKnockoffAmount));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Blocks editing of the project and department cells on rows that already have a knock-off
        /// amount above zero.
        /// </summary>
        private void gridView1_ShowingEditor(object sender, CancelEventArgs e)
        {
            if (gridView1.FocusedColumn == gridColumnProjNo || gridView1.FocusedColumn == gridColumnDeptNo)
            {
                DataRow row = gridView1.GetDataRow(gridView1.FocusedRowHandle);
                decimal knockOffAmount = DBConvert.ToDecimal(row["KnockOffAmount"]);
                if (knockOffAmount > 0)
                {
                    // Cancelling here stops the editor from opening, so the cell stays read-only
                    // for that row.
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// The row-based buttons are enabled only while the grid has at least one row. The add
        /// button is not touched and stays available when the grid is empty.
        /// </summary>
        private void gridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            bool hasRow = gridView1.RowCount > 0;
            this.simpleButtonDelete.Enabled = hasRow;
            this.simpleButtonUp.Enabled = hasRow;
            this.simpleButtonDown.Enabled = hasRow;
            this.simpleButtonInsertBefore.Enabled = hasRow;
            this.simpleButtonSelectAll.Enabled = hasRow;
            this.simpleButtonRangeSet.Enabled = hasRow;
        }

        #region Form Control Button
        private void simpleButtonAdd_Click(object sender, EventArgs e)
        {
            // UpdateData is called first so that a cell still being edited is committed before the
            // new detail is added.
            GridViewUtils.UpdateData(gridView1);
            BeginGridUpdate();
            // NewDetail runs between the undo pause and resume, so the added row is recorded in
            // the undo state saved by EndGridUpdate.
            APInvoiceDTLEntity newDetail = myInvoice.NewDetail();
            EndGridUpdate();
            // The new row is found by its DtlKey rather than by position and is then focused and
            // selected.
            SelectRecord(newDetail.DtlKey);
        }

        private void simpleButtonDelete_Click(object sender, EventArgs e)
        {
            int[] selectedRows = gridView1.GetSelectedRows();
            // If any selected row has a knock-off amount above zero, the whole delete is refused
            // and the message is shown once. No row is removed, not even the others in the
            // selection.
            for (int i = 0; i < selectedRows.Length; ++i)
            {
                DataRow row = gridView1.GetDataRow(selectedRows[i]);
                decimal knockOffAmount = DBConvert.ToDecimal(row["KnockOffAmount"]);
                if (knockOffAmount > 0)
                {
                    AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_CannotDeleteDetailRecordCauseKnockoffAmount));
                    return;
                }
            }
            BeginGridUpdate();
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.DeleteSelectedRows(gridView1);
            EndGridUpdate();

            // After the delete, the row the grid now focuses is selected again so that a selection
            // remains.
            gridView1.SelectRow(gridView1.FocusedRowHandle);
            gridControl1.Focus();
        }

        private void simpleButtonUp_Click(object sender, EventArgs e)
        {
            BeginGridUpdate();
            // AutoValue is held false only while the row is moved and is set back to true before
            // the undo state is saved.
            myInvoice.AutoValue = false;
            GridViewUtils.MoveUp(gridView1);
            myInvoice.AutoValue = true;
            EndGridUpdate();
            gridControl1.Focus();
        }

        private void simpleButtonDown_Click(object sender, EventArgs e)
        {
            BeginGridUpdate();
            // Same order as the move up: undo is paused and AutoValue is held false around the
            // move, then undo is resumed and its state saved.
            myInvoice.AutoValue = false;
            GridViewUtils.MoveDown(gridView1);
            myInvoice.AutoValue = true;
            EndGridUpdate();
            gridControl1.Focus();
        }

        private void simpleButtonInsertBefore_Click(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData(gridView1);
            int focusedRowHandle = gridView1.FocusedRowHandle;
            // itemsFound is true only when the grid has rows and a valid focused row handle, so an
            // empty grid gets a plain NewDetail with the Seq it assigns.
            bool itemsFound = focusedRowHandle != DevExpress.XtraGrid.GridControl.InvalidRowHandle && (gridView1.RowCount > 0);
            BeginGridUpdate();
            APInvoiceDTLEntity invoiceDetail = myInvoice.NewDetail();
            if (itemsFound)
            {
                // The new detail's Seq is set to one more than the focused row handle. For
                // example, with the third row focused (handle 2), Seq becomes 3.
                invoiceDetail.Seq = focusedRowHandle + 1;
            }
            EndGridUpdate();

            SelectRecord(invoiceDetail.DtlKey);
        }

        private void simpleButtonSelectAll_Click(object sender, EventArgs e)
        {
            gridView1.SelectAll();
            gridControl1.Focus();
        }

        private void simpleButtonRangeSet_Click(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData(gridView1);
            // The range-set dialog opens only when at least one row is selected. With no
            // selection, the button only returns focus to the grid.
            if (gridView1.SelectedRowsCount > 0)
            {
                // The grid's BeginUpdate and EndUpdate bracket the dialog, so the grid is not
                // redrawn while the dialog changes many rows. The undo pause and the single saved
                // state cover all of those changes together.
                gridView1.BeginUpdate();
                BeginGridUpdate();
                using (FormAPInvoiceRangeSet frm = new FormAPInvoiceRangeSet(myInvoice, gridView1, myDBSetting))
                {
                    frm.ShowDialog(this);
                }
                gridView1.EndUpdate();
                EndGridUpdate();
            }
            gridControl1.Focus();
        }
        #endregion

        /// <summary>
        /// Focuses and selects the row whose DtlKey matches, and moves focus to the first visible
        /// column.
        /// </summary>
        private void SelectRecord(long dtlKey)
        {
            if (gridView1.VisibleColumns.Count > 0)
            {
                gridView1.FocusedColumn = gridView1.GetVisibleColumn(0);
            }

            // A linear scan over row handles. If no row matches, the focused row is left
            // unchanged, and that row is what gets selected below.
            for (int rowHandle = 0; rowHandle < gridView1.RowCount; ++rowHandle)
            {
                if (System.Convert.ToInt64(gridView1.GetDataRow(rowHandle)["DtlKey"]) == dtlKey)
                {
                    gridView1.FocusedRowHandle = rowHandle;
                    break;
                }
            }
            // The selection is cleared first, so only the focused row ends up selected.
            gridView1.ClearSelection();
            gridView1.SelectRow(gridView1.FocusedRowHandle);
            gridControl1.Focus();
        }

        /// <summary>
        /// Pauses capture on whichever undo recorders exist. The null checks let it run before the
        /// recorders are created.
        /// </summary>
        private void BeginGridUpdate()
        {
            if (myMasterRecordUndo != null)
            {
                myMasterRecordUndo.PauseCapture();
            }
            if (myDetailRecordUndo != null)
            {
                myDetailRecordUndo.PauseCapture();
            }
        }

        private void EndGridUpdate()
        {
            // Capture is resumed before SaveState, so the state saved is the data after the whole
            // batch of changes.
            myMasterRecordUndo.ResumeCapture();
            myDetailRecordUndo.ResumeCapture();
            myMasterRecordUndo.SaveState();
            myDetailRecordUndo.SaveState();
        }

        /// <summary>
        /// Returns false at the first failed check, after showing its message and, for header
        /// fields, focusing the control concerned. Before the checks, a trailing empty grid row is
        /// removed.
        /// </summary>
        private bool ValidateData()
        {
            //If there is an empty row, we delete it.
            if (gridView1.RowCount > 0)
            {
                // Only the last row is tested. It counts as empty when it has no account, an empty
                // description and a zero amount, and empty rows elsewhere in the grid are kept.
                DataRow row = gridView1.GetDataRow(gridView1.RowCount - 1);
                if ((row["AccNo"] == DBNull.Value) && (row["Description"].ToString().Length == 0) && ((decimal)(row["Amount"]) == 0.0M))
                {
                    gridView1.DeleteRow(gridView1.RowCount - 1);
                }
            }

            // Header fields are checked in a fixed order: creditor, journal type, invoice number,
            // then credit term. The first empty one decides which message is shown.
            if (lookUpEditCreditorCode.Text.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_SelectCreditor));
                lookUpEditCreditorCode.Focus();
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
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_EnterInvoiceNo));
                textEditDocNo.Focus();
                return false;
            }
            if (lookUpEditDisplayTerm.Text.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_SelectCreditTerm));
                lookUpEditDisplayTerm.Focus();
                return false;
            }
            // A negative outstanding balance blocks the save. There is no control to focus for it,
            // so only the message is shown.
            if (myInvoice.Outstanding < 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_OutstandingLessThan0));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Saves the invoice and either closes the form or starts a new invoice in the same form.
        /// Any refusal sets DialogResult to None so the form stays open.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            // Nothing changed means both undo recorders have nothing to undo, the invoice is not
            // KIV and the header table reports no changes. In that case the form closes without
            // validating or saving.
            if (!myMasterRecordUndo.CanUndo && !myDetailRecordUndo.CanUndo && !myInvoice.IsKIV && myInvoice.APInvoiceTable.GetChanges() == null)//handle adding records, but does not save anything
            {
                this.Close();
                return;
            }
            if (!ValidateData())
            {
                // DialogResult None keeps the form open after a failed validation.
                this.DialogResult = DialogResult.None;
                return;
            }
            #region Save Last used description & Journal type
            // The journal type and description are written to the registry here, before the try
            // block. They stay stored even if a later check cancels the save or the save throws.
            DBRegistry registry = DBRegistry.Create(myDBSetting);

            RegistryID.LastSavedID.APInvoiceJournalTypeID apInvoiceJournalTypeID = new RegistryID.LastSavedID.APInvoiceJournalTypeID();
            apInvoiceJournalTypeID.NewValue = this.lookUpEditJournalType.EditValue;
            registry.SetValue(apInvoiceJournalTypeID);

            RegistryID.LastSavedDescriptionID.APInvoiceDescriptionID apInvoiceDescriptionID = new RegistryID.LastSavedDescriptionID.APInvoiceDescriptionID();
            apInvoiceDescriptionID.NewValue = this.textEditDescription.EditValue;
            registry.SetValue(apInvoiceDescriptionID);
            #endregion
            try
            {
                // Ends the pending edit on the header binding and commits the grid, so unfinished
                // typing reaches myInvoice before the checks and the save.
                textEditDocNo.BindingManager.EndCurrentEdit();

                GridViewUtils.UpdateData(gridView1);

                // A past invoice cannot be saved while the opening-balance lock is set in the
                // registry. This return happens before undo capture is paused, so no EndGridUpdate
                // is needed.
                if (myInvoice.IsPastInvoice && registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.LockOpeningBalanceID()))
                {
                    AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_CannotSavePastDocument));
                    return;
                }

                APInvoiceDB db = new APInvoiceDB(myDBSetting);

                // Undo capture stays paused until the EndGridUpdate at the end of the method. That
                // call runs after the try/catch, on success and on every caught exception; the
                // early returns inside the try that follow call it themselves.
                BeginGridUpdate();

                // The tax-date check applies only to new invoices with the set-tax-date item
                // visible, and only when no tax date is set yet.
                if (myFormAction == APInvoiceFormAction.New && this.iSetTaxDate.Visibility == DevExpress.XtraBars.BarItemVisibility.Always)
                {
                    // check the tax date condition
                    DBDateTime taxDateForSaving = myInvoice.TaxDate;
                    if (!taxDateForSaving.HasValue)
                    {
                        if (GSTHelper.DocDateInGSTProcessorPeriod(myDBSetting, myInvoice.DocDate))
                        {
                            bool needToResetTaxDate = false;
                            // Deleted rows are skipped. Any live row with a tax type means a tax
                            // date must be chosen through SetTaxDateForm, which has to return true
                            // for the save to go on.
                            foreach (DataRow row in myInvoice.APInvoiceDTLTable.Rows)
                            {
                                if (row.RowState != DataRowState.Deleted && row["TaxType"].ToString().Length > 0)
                                {
                                    needToResetTaxDate = true;
                                    break;
                                }
                            }
                            // Cancelling the tax date dialog leaves the form open without saving.
                            // Undo capture is resumed before the early return.
                            if (needToResetTaxDate && !SetTaxDateForm())
                            {
                                EndGridUpdate();
                                this.DialogResult = DialogResult.None;
                                return;
                            }
                        }
                    }
                }

                string sLocalCurrencyCode = myInvoice.GeneralSetting.LocalCurrencyCode;
                string sTaxBaseCurrencyCode = DBRegistry.Create(myDBSetting).GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
                // An empty tax base currency in the registry falls back to the local currency. The
                // later MYR and SGD checks then compare against the local code.
                if (sTaxBaseCurrencyCode.Length == 0)
                {
                    sTaxBaseCurrencyCode = sLocalCurrencyCode;
                }

                // The journal checks below run only when the invoice is dated on or after the
                // actual data start date and the registry enables tax types.
                bool isCurrentYear = myInvoice.DocDate.CompareTo(myFiscalYear.ActualDataStartDate) >= 0;
                bool useTaxType = DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());

                #region Check if need ATMS
                bool hasATMSTrans = false;
                bool hasISTrans = false;
                bool hasCATrans = false;
                if (isCurrentYear && useTaxType)
                {
                    // Check if there is any Malaysia Input Tax before Save (To determine whether to process ATMS journal)
                    foreach (DataRow dataRow in myInvoice.APInvoiceDTLTable.Rows)
                    {
                        // The tax code match ignores case, deleted rows are skipped and
                        // zero-amount rows do not count, so a single non-zero IS-ATMS row is
                        // enough to open the dialog.
                        if (dataRow.RowState != DataRowState.Deleted && String.Compare(dataRow["TaxType"].ToString(), "IS-ATMS", true) == 0
                            && DBConvert.ToDecimal(dataRow["Amount"]) != Decimal.Zero)
                        {
                            hasATMSTrans = true;
                            break;
                        }
                    }
                    if (hasATMSTrans)
                    {
                        // The constructor flag and the "<<New>>" text both mean a new number is
                        // wanted. That applies to a new invoice, or to one without an existing
                        // ATMS journal reference.
                        using (FormSetATMSJEDocNo form = new FormSetATMSJEDocNo(myDBSetting, this.myFormAction == APInvoiceFormAction.New || this.myInvoice.ReferATMSJEDocNo.Length == 0))
                        {
                            form.JEDate = myInvoice.DocDate;
                            form.JEDocNo = (this.myFormAction == APInvoiceFormAction.New || this.myInvoice.ReferATMSJEDocNo.Length == 0 ? "<<New>>" : myInvoice.ReferATMSJEDocNo);
                            form.ReferATMSJEIsNonTaxableSupply = myInvoice.ReferATMSJEIsNonTaxableSupply;
                            // OK stores the chosen document number, the non-taxable-supply flag
                            // and the number format on the invoice. Any other result aborts the
                            // save and keeps the form open.
                            if (form.ShowDialog(this) == DialogResult.OK)
                            {
                                myInvoice.ReferATMSJEDocNo = form.JEDocNo;
                                myInvoice.ReferATMSJEIsNonTaxableSupply = form.ReferATMSJEIsNonTaxableSupply;
                                myInvoice.ATMSJEDocNoFormat = form.DocNoFormat;
                            }
                            else
                            {
                                EndGridUpdate();
                                this.DialogResult = DialogResult.None;
                                return;
                            }
                        }
                    }

                    //'ISJE
                    if (!myInvoice.ReferISJEIsPayment && sTaxBaseCurrencyCode == "MYR")
                    {
                        // Check if there is any imported service (To determine whether to process IS Journal)
                        foreach (DataRow dataRow in myInvoice.APInvoiceDTLTable.Rows)
                        {
                            // Checked only when the invoice's IS journal is not marked as a
                            // payment and the tax base currency code is MYR. The search is for a
                            // non-deleted IM-SVC row with a non-zero amount, ignoring case.
                            if (dataRow.RowState != DataRowState.Deleted && String.Compare(dataRow["TaxType"].ToString(), "IM-SVC", true) == 0
                                && DBConvert.ToDecimal(dataRow["Amount"]) != Decimal.Zero)
                            {
                                hasISTrans = true;
                                break;
                            }
                        }
                        if (hasISTrans)
                        {
                            // Same flow as the ATMS dialog: a new number is asked for when the
                            // invoice is new or has no IS journal reference, otherwise the
                            // existing number is shown.
                            using (ISJE.FormSetISJEDocNo form = new ISJE.FormSetISJEDocNo(myDBSetting, this.myFormAction == APInvoiceFormAction.New || this.myInvoice.ReferISJEDocNo.Length == 0))
                            {
                                form.JEDate = myInvoice.DocDate;
                                form.JEDocNo = (this.myFormAction == APInvoiceFormAction.New || this.myInvoice.ReferISJEDocNo.Length == 0 ? "<<New>>" : myInvoice.ReferISJEDocNo);
                                form.ReferISJEIsNonTaxableSupply = myInvoice.ReferISJEIsNonTaxableSupply;
                                if (form.ShowDialog(this) == DialogResult.OK)
                                {
                                    myInvoice.ReferISJEDocNo = form.JEDocNo;
                                    myInvoice.ReferISJEIsNonTaxableSupply = form.ReferISJEIsNonTaxableSupply;
                                    myInvoice.ISJEDocNoFormat = form.DocNoFormat;
                                }
                                else
                                {
                                    EndGridUpdate();
                                    this.DialogResult = DialogResult.None;
                                    return;
                                }
                            }
                        }
                    }

                    //'CAJE
                    if (!myInvoice.ReferCAJEIsPayment && sTaxBaseCurrencyCode == "SGD")
                    {
                        // Check if there is any raw material or consumables purchase from company under Suspended GST Scheme (To determine whether to process CA Journal)
                        foreach (DataRow dataRow in myInvoice.APInvoiceDTLTable.Rows)
                        {
                            // Checked only when the CA journal is not marked as a payment and the
                            // tax base currency code is SGD. The search is for a non-deleted SRCA
                            // row with a non-zero amount, ignoring case.
                            if (dataRow.RowState != DataRowState.Deleted && String.Compare(dataRow["TaxType"].ToString(), "SRCA", true) == 0
                                && DBConvert.ToDecimal(dataRow["Amount"]) != Decimal.Zero)
                            {
                                hasCATrans = true;
                                break;
                            }
                        }
                        if (hasCATrans)
                        {
                            // Same flow as the other journal dialogs, except that no
                            // non-taxable-supply flag is passed in or read back.
                            using (CAJE.FormSetCAJEDocNo form = new CAJE.FormSetCAJEDocNo(myDBSetting, this.myFormAction == APInvoiceFormAction.New || this.myInvoice.ReferCAJEDocNo.Length == 0))
                            {
                                form.JEDate = myInvoice.DocDate;
                                form.JEDocNo = (this.myFormAction == APInvoiceFormAction.New || this.myInvoice.ReferCAJEDocNo.Length == 0 ? "<<New>>" : myInvoice.ReferCAJEDocNo);
                                if (form.ShowDialog(this) == DialogResult.OK)
                                {
                                    myInvoice.ReferCAJEDocNo = form.JEDocNo;
                                    myInvoice.ISJEDocNoFormat = form.DocNoFormat;
                                }
                                else
                                {
                                    EndGridUpdate();
                                    this.DialogResult = DialogResult.None;
                                    return;
                                }
                            }
                        }
                    }
                }
                #endregion

                // The document number format is taken from the lookup's displayed text at save
                // time.
                myInvoice.DocNoFormat = this.lookUpEditDocNoFormat.Text;

                APInvoiceDataAccess dataAccess = APInvoiceDataAccess.Create(myDBSetting);
                // The handler is attached before CheckChangeTaxTrans, so that check can show the
                // confirmation form when it finds changed tax transactions.
                dataAccess.ConfirmChangeTaxTransFormEvent += new ConfirmChangeTaxTransFormEventHandler(FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm);
                dataAccess.CheckChangeTaxTrans(myInvoice);

                // The save is made with the tax-transaction severity bypass switched on.
                db.AllowByPassTaxTransSeverity = true;
                db.Save(myInvoice);
                myMRUHelper.SaveMRUItems();
                // A CompanyName column is added to the header table if it is missing and filled
                // from the label. RecordUpdated then receives a row that carries the name, and
                // Rows[0] expects the header table to have a row.
                if (!myInvoice.APInvoiceTable.Columns.Contains("CompanyName"))
                {
                    myInvoice.APInvoiceTable.Columns.Add("CompanyName");
                }
                myInvoice.APInvoiceTable.Rows[0]["CompanyName"] = this.labelCompanyName.Text;
                APInvoiceGrid.RecordUpdated(myInvoice.APInvoiceTable.Rows[0]);
                // After a save the form counts as viewing a stored record, so a following
                // new-record check no longer treats it as new.
                myFormAction = APInvoiceFormAction.View;

                // A new invoice is loaded into this form only when the after-save checkbox is
                // visible and checked and the edit option allows it. DialogResult None then keeps
                // the form open.
                if (checkEditAfterSave.Visible && checkEditAfterSave.Checked && myEditOption.ShowProceedNewInvoice)
                {
                    APInvoiceDataAccess apInvoiceDataAccess = APInvoiceDataAccess.Create(this.myDBSetting);
                    this.ProceedNewRecord(apInvoiceDataAccess.NewAPInvoice());
                    this.DialogResult = DialogResult.None;
                }
                else
                {
                    this.Close();
                }
            }
            catch (DuplicateDocumentNoException)
            {
                // A duplicate invoice number shows its message and puts focus on the number field
                // so it can be changed.
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_InvoiceNoExist));
                this.textEditDocNo.Focus();
            }
            catch (DBConcurrencyException)
            {
                HandleDBConcurrencyException();
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            // Reached after a successful save and after every caught exception, so undo capture is
            // resumed and its state saved in all of these cases.
            EndGridUpdate();
        }

        /// <summary>
        /// Asks whether to save pending changes. Yes runs the save button's click, No closes
        /// without saving, and Cancel keeps the form open.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            // Pending edits are committed first so CanUndo also counts changes still being typed.
            textEditDocNo.BindingManager.EndCurrentEdit();
            GridViewUtils.UpdateData(gridView1);

            // A KIV invoice always gets the prompt, even when the undo recorders show no changes.
            if (myMasterRecordUndo.CanUndo || myDetailRecordUndo.CanUndo || myInvoice.IsKIV)
            {
                this.Activate();
                DialogResult result = XtraMessageBox.Show(
                    this,
                    Localizer.GetString(ARAPStringId.ConfirmMsg_DataHasChanged_SaveConfirmation),
                    Localizer.GetString(ARAPStringId.Code_Confirm),
                    MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    // PerformClick runs the save button's own handlers, so the save's checks and
                    // dialogs apply as if the user had clicked it.
                    this.sbtnSave.PerformClick();
                }
                else if (result == DialogResult.No)
                {
                    this.Close();
                }
                else
                {
                    this.DialogResult = DialogResult.None;
                }
            }
            else
            {
                // With no undoable change and no KIV flag, the form closes without asking.
                this.Close();
            }
        }
	}
}
