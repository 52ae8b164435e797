/*
 * Keeps the invoice edit form's detail grid, undo history and save flow in step with each other.
 * Each detail row's ToAccountRate is derived from the currency of its account, looked up by a
 * linear scan of the normal-account table, and is checked again whenever the user edits that cell.
 * The grid buttons change detail rows inside a BeginGridUpdate/EndGridUpdate pair, so those
 * programmatic edits are not captured as user changes and a new undo state is saved afterwards.
 * Saving runs ValidateData, an optional tax-date prompt and the database save, then either closes
 * the form or starts a new invoice. The edit and cancel handlers check access rights, the
 * document's source and fiscal-year rules first.
 */
namespace CYDETOR.TelroNex.ARAP.ARInvoice {
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using DevExpress.XtraPrinting;
    using DevExpress.Utils;
    using DevExpress.XtraGrid;
    using CYDETOR.Data;
    using CYDETOR.Application;
    using CYDETOR.Localization;
    using CYDETOR.TelroNex.XtraUtils;
    using DevExpress.XtraReports.UI;
    using DevExpress.XtraBars;
    using DevExpress.XtraGrid.Views.Card;

    public partial class FormARInvoiceEdit : DevExpress.XtraEditors.XtraForm {

        /// <summary>
        /// Recomputes ToAccountRate for every non-deleted detail row. Rows whose account is not
        /// found in the normal-account table end up with an empty currency code and are skipped. A
        /// matching currency gives 1, the local currency gives the invoice's CurrencyRate, and any
        /// other currency gives a bank rate for DocDate. For example, a USD invoice at rate 4.5
        /// with a local-currency account gives 4.5, and a USD account gives 1.
        /// </summary>
        private void SetToAccountRate()
        {
            System.Data.DataTable normalAccountDT = DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.GetDataTable();
            foreach (DataRow dtlRow in myInvoice.ARInvoiceDTLTable.Rows)
            {
                // Deleted rows would throw on field access, so they are skipped.
                if (dtlRow.RowState != DataRowState.Deleted)
                {
                    string accno = dtlRow["AccNo"].ToString();
                    string salesAccCurrencyCode = "";
                    foreach (DataRow salesAccRow in normalAccountDT.Rows)
                    {
                        if (salesAccRow["AccNo"].Equals(accno))
                        {
                            salesAccCurrencyCode = salesAccRow["CurrencyCode"].ToString();
                            break;
                        }
                    }

                    if (salesAccCurrencyCode.Length > 0)
                    {
                        string toCurrencyCode = myInvoice.CurrencyCode;
                        // This stays at 1 if the bank-rate lookup below throws, because the
                        // exception is swallowed and rate is never reassigned.
                        decimal rate = 1m;
                        if (salesAccCurrencyCode == toCurrencyCode)
                            rate = 1m;
                        else if (salesAccCurrencyCode == myInvoice.GeneralSetting.LocalCurrencyCode)
                            rate = myInvoice.CurrencyRate;
                        else
                        {
                            try
                            {
                                // An empty registry value falls back to the local currency. Only
                                // the exact code "MYR" selects the bank-sell rate, and every other
                                // code selects the bank-buy rate. In both cases the rate goes from
                                // the invoice currency to the account currency.
                                string taxBaseCurrencyCode = DBRegistry.Create(myDBSetting).GetString(new RegistryID.Misc.TaxBaseCurrencyCode());
                                if (taxBaseCurrencyCode.Length == 0)
                                    taxBaseCurrencyCode = myInvoice.GeneralSetting.LocalCurrencyCode;
                                rate = taxBaseCurrencyCode == "MYR" ? Common.Currency.Create(myDBSetting).GetBankSellCurrencyToCurrency(toCurrencyCode, salesAccCurrencyCode, myInvoice.DocDate) : Common.Currency.Create(myDBSetting).GetBankBuyCurrencyToCurrency(toCurrencyCode, salesAccCurrencyCode, myInvoice.DocDate);
                            }
                            catch (Exception) { }
                        }

                        dtlRow["ToAccountRate"] = rate;
                        // Commits the row edit so bound views and totals see the new rate.
                        dtlRow.EndEdit();
                    }
                }
            }
        }

        /// <summary>
        /// Lighter version of SetToAccountRate that touches only rows whose account is in the local
        /// currency. It copies the invoice's CurrencyRate into those rows, writing only when the
        /// stored rate differs. For example, changing the invoice rate from 4.5 to 4.6 updates
        /// local-currency rows holding 4.5 and leaves foreign-currency rows and rows already at 4.6
        /// untouched.
        /// </summary>
        private void SetLocalToAccountRate()
        {
            DataTable normalAccountDT = DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.GetDataTable();
            foreach (DataRow dtlRow in myInvoice.ARInvoiceDTLTable.Rows)
            {
                if (dtlRow.RowState != DataRowState.Deleted)
                {
                    string accno = dtlRow["AccNo"].ToString();
                    string salesAccCurrencyCode = "";
                    foreach (DataRow salesAccRow in normalAccountDT.Rows)
                    {
                        if (salesAccRow["AccNo"].Equals(accno))
                        {
                            salesAccCurrencyCode = salesAccRow["CurrencyCode"].ToString();
                            break;
                        }
                    }

                    // A row whose account is not found has an empty currency code, so it can only
                    // match here if LocalCurrencyCode is also empty.
                    if ((salesAccCurrencyCode == myInvoice.GeneralSetting.LocalCurrencyCode) && (CYDETOR.Data.Convert.ToDecimal(dtlRow["ToAccountRate"]) != myInvoice.CurrencyRate))
                    {
                        dtlRow["ToAccountRate"] = myInvoice.CurrencyRate;
                        dtlRow.EndEdit();
                    }
                }
            }
        }

        private void iEditMRUItems_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMRUHelper.EditMRUItems();
        }

        /// <summary>
        /// Reacts to one edited cell, and the branches are exclusive. A ToAccountRate edit is
        /// normalised. Otherwise a row with no sales account cannot keep a non-zero Amount.
        /// Otherwise a Tax edit needs a tax type, and an Amount edit warns when NetAmount falls
        /// below KnockOffAmount.
        /// </summary>
        private void gridView1_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            #region Update Sales Rate to Local Currency Rate whenever Rate is changed
            if (e.Column.FieldName == "ToAccountRate")
            {
                // A row without an account gets no rate correction at all, and the user's value
                // stays as typed.
                string accountNo = gridView1.GetRowCellValue(e.RowHandle, this.gridColumnSalesAcc).ToString();
                if (accountNo.Length == 0)
                {
                    return;
                }
                string accountCurrencyCode = "";
                foreach (DataRow salesAccRow in DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.GetDataTable().Rows)
                {
                    if (salesAccRow["AccNo"].Equals(accountNo))
                    {
                        accountCurrencyCode = salesAccRow["CurrencyCode"].ToString();
                        break;
                    }
                }

                string toCurrencyCode = myInvoice.CurrencyCode;
                decimal inputRate = CYDETOR.Data.Convert.ToDecimal(e.Value);
                // For a foreign account currency the typed rate is accepted as is, unless it is
                // zero or negative.
                decimal rate = inputRate;
                if (accountCurrencyCode == toCurrencyCode)
                {
                    rate = 1m;
                }
                else if (accountCurrencyCode == myInvoice.GeneralSetting.LocalCurrencyCode)
                {
                    rate = myInvoice.CurrencyRate;
                }
                // This also catches a zero or negative invoice CurrencyRate in the local-currency
                // case. If the bank lookup throws, rate keeps that non-positive value.
                if (rate <= 0m)
                {
                    try
                    {
                        string taxBaseCurrencyCode = DBRegistry.Create(myDBSetting).GetString(new RegistryID.Misc.TaxBaseCurrencyCode());
                        if (taxBaseCurrencyCode.Length == 0)
                            taxBaseCurrencyCode = myInvoice.GeneralSetting.LocalCurrencyCode;
                        rate = taxBaseCurrencyCode == "MYR" ? Common.Currency.Create(myDBSetting).GetBankSellCurrencyToCurrency(toCurrencyCode, accountCurrencyCode, myInvoice.DocDate) : Common.Currency.Create(myDBSetting).GetBankBuyCurrencyToCurrency(toCurrencyCode, accountCurrencyCode, myInvoice.DocDate);
                    }
                    catch (Exception) { }
                }

                // Writing the corrected value raises this handler again with the new value. There
                // inputRate equals rate, so the recursion stops after one round. For example,
                // typing 4.2 on an account in the invoice's own currency is written back as 1.
                if (inputRate != rate)
                {
                    this.gridView1.SetRowCellValue(e.RowHandle, this.gridColumnToAccountRate, rate);
                }
            }
            #endregion
            #region Check empty Sales Acc
            else if (gridView1.GetRowCellValue(e.RowHandle, this.gridColumnSalesAcc).ToString().Length == 0)
            {
                // The reset applies only to documents dated on or after the fiscal year's actual
                // data start date and only to a non-zero Amount. Earlier-dated documents may keep
                // an amount without an account.
                if ((myInvoice.DocDate.CompareTo(myFiscalYear.ActualDataStartDate) >= 0) && e.Column.FieldName == "Amount" && !gridView1.GetRowCellValue(e.RowHandle, this.gridColumnAmount).Equals(0m))
                {
                    this.gridView1.SetRowCellValue(e.RowHandle, this.gridColumnAmount, 0m);

                    AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_AmountResetToZero));
                }
            }
            #endregion
            #region Check empty Tax Type when Tax Amt input by user
            else
            {
                // The tax-type check runs only for rows that have a sales account, because rows
                // without one are handled by the previous branch.
                if (e.Column.FieldName == "Tax" && gridView1.GetRowCellValue(e.RowHandle, this.gridColumnTaxType).ToString().Length == 0 && !this.gridView1.GetRowCellValue(e.RowHandle, this.gridColumnTax).Equals(0m))
                {
                    this.gridView1.SetRowCellValue(e.RowHandle, this.gridColumnTax, 0m);

                    AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_SelectTaxType));
                }
                else if (e.Column.FieldName == "Amount")
                {
                    // This is only a warning: the amount is not reverted, so the row can stay
                    // below its knock-off amount.
                    DataRow dataRow = gridView1.GetDataRow(e.RowHandle);
                    decimal knockOffAmount = CYDETOR.Data.Convert.ToDecimal(dataRow["KnockOffAmount"]);
                    if (CYDETOR.Data.Convert.ToDecimal(dataRow["NetAmount"]) < knockOffAmount)
                    {
                        AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_NetAmountLessThanKnockoffAmount));
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Blocks editing of the project and department cells on any row that already has a
        /// knock-off amount above zero. Other columns stay editable.
        /// </summary>
        private void gridView1_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (gridView1.FocusedColumn == this.gridColumnProjNo || gridView1.FocusedColumn == this.gridColumnDeptNo)
            {
                if (CYDETOR.Data.Convert.ToDecimal(gridView1.GetDataRow(this.gridView1.FocusedRowHandle)["KnockOffAmount"]) > 0m)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// The row-dependent buttons are enabled only while the grid shows at least one row. Add
        /// stays available so an empty grid can get its first row.
        /// </summary>
        private void gridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            bool moreThanZero = this.gridView1.RowCount > 0;
            this.simpleButtonDelete.Enabled = moreThanZero;
            this.simpleButtonUp.Enabled = moreThanZero;
            this.simpleButtonDown.Enabled = moreThanZero;
            this.simpleButtonInsertBefore.Enabled = moreThanZero;
            this.simpleButtonSelectAll.Enabled = moreThanZero;
            this.simpleButtonRangeSet.Enabled = moreThanZero;
        }

        /// <summary>
        /// Pending editor input is committed first so the current row is complete before NewDetail
        /// adds a row. The insertion happens while undo capture is paused, and the new row is then
        /// focused by its DtlKey.
        /// </summary>
        private void simpleButtonAdd_Click(object sender, System.EventArgs e)
        {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView1);

            BeginGridUpdate();

            ARInvoiceDTLEntity newDtlRec = myInvoice.NewDetail();

            EndGridUpdate();

            SelectRecord(newDtlRec.DtlKey);
        }

        private void simpleButtonDelete_Click(object sender, System.EventArgs e)
        {
            // Every selected row is checked before anything is removed. A single knocked-off row
            // cancels the whole delete, so no partial deletion happens.
            int[] selectedRows = gridView1.GetSelectedRows();
            for (int i = 0; i < selectedRows.Length; i++)
            {
                if (CYDETOR.Data.Convert.ToDecimal(gridView1.GetDataRow(selectedRows[i])["KnockOffAmount"]) > 0)
                {
                    AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_CannotDeleteDetailRecordCauseKnockoffAmount));
                    return;
                }
            }

            BeginGridUpdate();

            XtraUtils.GridViewUtils.DeleteSelectedRows(gridView1);

            EndGridUpdate();

            // Re-selects whichever row the grid focused after the delete, so the grid keeps a
            // visible selection.
            gridView1.SelectRow(gridView1.FocusedRowHandle);
            gridControl1.Focus();
        }

        private void simpleButtonUp_Click(object sender, System.EventArgs e)
        {
            BeginGridUpdate();

            // AutoValue is off only for the duration of the move. It is set back to true
            // afterwards, not restored to whatever it was before.
            myInvoice.AutoValue = false;

            CYDETOR.XtraUtils.GridViewUtils.MoveUp(gridView1);

            myInvoice.AutoValue = true;

            EndGridUpdate();

            gridControl1.Focus();
        }

        private void simpleButtonDown_Click(object sender, System.EventArgs e)
        {
            BeginGridUpdate();

            myInvoice.AutoValue = false;

            CYDETOR.XtraUtils.GridViewUtils.MoveDown(gridView1);

            myInvoice.AutoValue = true;

            EndGridUpdate();

            gridControl1.Focus();
        }

        /// <summary>
        /// Adds a detail whose Seq is derived from the focused row handle. For example, with handle
        /// 2 focused the new row gets Seq 3. With no valid focused row or an empty grid, Seq is
        /// left as NewDetail assigned it.
        /// </summary>
        private void simpleButtonInsertBefore_Click(object sender, System.EventArgs e)
        {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView1);

            int focusedRowHandle = gridView1.FocusedRowHandle;
            // int.MinValue is the handle the grid reports when no row is focused.
            bool needSetSeq = focusedRowHandle != int.MinValue && gridView1.RowCount > 0;

            BeginGridUpdate();

            ARInvoiceDTLEntity newDtlRec = myInvoice.NewDetail();
            if (needSetSeq)
                newDtlRec.Seq = focusedRowHandle + 1;

            EndGridUpdate();

            SelectRecord(newDtlRec.DtlKey);
        }

        private void simpleButtonSelectAll_Click(object sender, System.EventArgs e)
        {
            gridView1.SelectAll();
            gridControl1.Focus();
        }

        private void simpleButtonRangeSet_Click(object sender, System.EventArgs e)
        {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView1);

            // The range-set dialog is opened only when rows are selected. Grid repainting and undo
            // capture are both suspended while the dialog may change those rows, and both resume
            // after it closes.
            if (gridView1.SelectedRowsCount > 0)
            {
                gridView1.BeginUpdate();
                BeginGridUpdate();
                using (FormARInvoiceRangeSet childForm = new FormARInvoiceRangeSet(myInvoice, gridView1, myDBSetting))
                {
                    childForm.ShowDialog(this);
                }
                gridView1.EndUpdate();
                EndGridUpdate();
            }
            gridControl1.Focus();
        }

        /// <summary>
        /// Focuses the first visible column and the row whose DtlKey matches, found by a linear
        /// scan over visible rows. If no row matches, the focus stays where it was. In either case
        /// the selection is reduced to the focused row alone.
        /// </summary>
        private void SelectRecord(long dtlKey)
        {
            if (gridView1.VisibleColumns.Count > 0)
                gridView1.FocusedColumn = gridView1.GetVisibleColumn(0);

            for (int i = 0; i < gridView1.RowCount; ++i)
            {
                if (System.Convert.ToInt64(gridView1.GetDataRow(i)["DtlKey"]) == dtlKey)
                {
                    gridView1.FocusedRowHandle = i;
                    break;
                }
            }

            gridView1.ClearSelection();
            gridView1.SelectRow(gridView1.FocusedRowHandle);
            gridControl1.Focus();
        }

        /// <summary>
        /// Pauses undo capture on both recorders so grid changes made by code are not recorded as
        /// user edits. Each call needs a matching EndGridUpdate.
        /// </summary>
        private void BeginGridUpdate()
        {
            if (myMasterRecordUndo != null)
                myMasterRecordUndo.PauseCapture();

            if (myDetailRecordUndo != null)
                myDetailRecordUndo.PauseCapture();
        }

        /// <summary>
        /// Resumes capture and then calls SaveState on both recorders, so the state after the
        /// code-made change is stored. Unlike BeginGridUpdate, it assumes both recorders exist.
        /// </summary>
        private void EndGridUpdate()
        {
            myMasterRecordUndo.ResumeCapture();
            myDetailRecordUndo.ResumeCapture();

            myMasterRecordUndo.SaveState();
            myDetailRecordUndo.SaveState();
        }

        /// <summary>
        /// Runs the pre-save checks in order and stops at the first failure, after showing a
        /// message and focusing the offending control. A trailing blank row is dropped first so it
        /// does not count as a detail.
        /// </summary>
        private bool ValidateData()
        {
            if (gridView1.RowCount > 0)
            {

                // Only the last visible row is considered blank, and only when it has a null
                // AccNo, an empty description and a zero Amount.
                DataRow newDataRow = gridView1.GetDataRow(gridView1.RowCount - 1);
                if (newDataRow["AccNo"] == System.DBNull.Value &&
                    newDataRow["Description"].ToString().Length == 0 &&
                    (decimal)newDataRow["Amount"] == 0m)
                {
                    gridView1.DeleteRow(gridView1.RowCount - 1);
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

            // A negative outstanding balance is rejected, for example when payments exceed the
            // invoice total.
            if (myInvoice.Outstanding < 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_OutstandingLessThan0));
                return false;
            }

            if (myEnableTaxDocumentNumber && myFormAction == ARInvoiceFormAction.Edit)
            {
                // For an edited document, the TaxDocNo in the first master row is compared with
                // its original DataRow version. Any change must be confirmed, and declining
                // cancels the save.
                if (myInvoice.ARInvoiceTable.Rows[0]["TaxDocNo", DataRowVersion.Original].ToString() != myInvoice.ARInvoiceTable.Rows[0]["TaxDocNo"].ToString())
                {
                    if (false == AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMessage_ChangeTaxDocumentNo)))
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Handles the save. It closes without saving when nothing changed, keeps the form open on
        /// validation or save failure, and after a successful save either starts a new invoice or
        /// closes.
        /// </summary>
        private void okButton_Click(object sender, System.EventArgs e)
        {
            // Nothing to save means: neither undo recorder has a change, the document is not KIV,
            // and GetChanges returns null for the master table.
            if ((!myMasterRecordUndo.CanUndo) && (!myDetailRecordUndo.CanUndo) && (myInvoice.IsKIV == false) && (myInvoice.ARInvoiceTable.GetChanges() == null))
            {
                this.Close();
                return;
            }

            if (!ValidateData())
            {
                // DialogResult None keeps the dialog open after a failed check.
                this.DialogResult = DialogResult.None;
                return;
            }

            // The journal type and description are stored as last-used values before the save is
            // attempted, so they are kept even if the save later fails.
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            RegistryID.LastSavedID.ARInvoiceJournalTypeID journalRegistryID = new RegistryID.LastSavedID.ARInvoiceJournalTypeID();
            journalRegistryID.NewValue = this.lookUpEditJournalType.EditValue;
            registry.SetValue(journalRegistryID);

            RegistryID.LastSavedDescriptionID.ARInvoiceDescriptionID descriptionRegistryID = new RegistryID.LastSavedDescriptionID.ARInvoiceDescriptionID();
            descriptionRegistryID.NewValue = this.textEditDescription.EditValue;
            registry.SetValue(descriptionRegistryID);
            try
            {
                // Pushes the bound doc-number editor and the grid's pending cell edit into the
                // data before anything reads them.
                textEditDocNo.BindingManager.EndCurrentEdit();
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView1); 

                // Past invoices cannot be saved while the opening-balance lock is set. This return
                // comes before capture is paused, so EndGridUpdate still runs.
                if (myInvoice.IsPastInvoice && registry.GetBoolean(new RegistryID.Misc.LockOpeningBalanceID()))
                {
                    AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_CannotSavePastDocument));
                    return;
                }

                ARInvoiceDB arInvoiceDb = new ARInvoiceDB(myDBSetting);
                // Undo capture is paused for the whole save. This stops the save-time writes, such
                // as DocNoFormat and CompanyName, from being recorded as user edits. It resumes
                // after the catch blocks, and before the early return inside the try.
                BeginGridUpdate();

                #region Check whether to call set tax date form
                // The tax-date prompt is only for new documents with the Set Tax Date item shown,
                // no tax date yet, a document date inside the GST processing period, and at least
                // one live detail row with a tax type.
                if (myFormAction == ARInvoiceFormAction.New && this.iSetTaxDate.Visibility == BarItemVisibility.Always)
                {
                    if (myInvoice.TaxDate == null && TelroNex.GSTHelper.DocDateInGSTProcessorPeriod(myDBSetting, myInvoice.DocDate))
                    {
                        //Check Whether have Tax
                        bool haveTax = false;
                        foreach (System.Data.DataRow dr in myInvoice.ARInvoiceDTLTable.Rows)
                        {
                            if (dr.RowState != DataRowState.Deleted && dr["TaxType"].ToString().Length > 0)
                            {
                                haveTax = true;
                                break;
                            }
                        }
                        if (haveTax)
                        {
                            // Declining the tax-date form aborts the save. Capture is resumed here
                            // because this return skips the EndGridUpdate at the end.
                            if (!SetTaxDateForm())
                            {
                                EndGridUpdate();
                                this.DialogResult = DialogResult.None;
                                return;
                            }
                        }
                    }
                }
                #endregion

                myInvoice.DocNoFormat = this.lookUpEditDocNoFormat.Text;
                ARInvoiceDataAccess arInvoiceDataAccess = ARInvoiceDataAccess.Create(myDBSetting);
                // The handler lets CheckChangeTaxTrans ask the user through the shared
                // confirmation form before the save continues.
                arInvoiceDataAccess.ConfirmChangeTaxTransFormEvent += new ConfirmChangeTaxTransFormEventHandler(CYDETOR.TelroNex.CommonForms.FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm);
                arInvoiceDataAccess.CheckChangeTaxTrans(myInvoice);
                arInvoiceDb.AllowByPassTaxTransSeverity = true;
                arInvoiceDb.Save(myInvoice);

                myMRUHelper.SaveMRUItems();

                // CompanyName is added to the master table when missing so that RecordUpdated
                // receives the label's company name with the saved row.
                if (!myInvoice.ARInvoiceTable.Columns.Contains("CompanyName"))
                    myInvoice.ARInvoiceTable.Columns.Add("CompanyName");
                myInvoice.ARInvoiceTable.Rows[0]["CompanyName"] = this.labelCompanyName.Text;

                ARInvoiceGrid.RecordUpdated(myInvoice.ARInvoiceTable.Rows[0]);
                
                // From here the form treats the saved document as viewed, whether it closes or
                // moves on to a new invoice.
                myFormAction = ARInvoiceFormAction.View;
                // The new-invoice path applies only when the after-save checkbox is visible and
                // checked and the edit option allows it. The form stays open with a fresh record.
                if (checkEditAfterSave.Visible && checkEditAfterSave.Checked && myEditOption.ShowProceedNewInvoice)
                {
                    ARInvoiceDataAccess dataAccess = ARInvoiceDataAccess.Create(myDBSetting);
                    ARInvoiceEntity newInvoice = dataAccess.NewARInvoice();
                    ProceedNewRecord(newInvoice);
                    this.DialogResult = DialogResult.None;
                }
                else
                    this.Close();
            }
            catch (CYDETOR.TelroNex.ContextException.DuplicateDocumentNoException)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_InvoiceNoExist));
                textEditDocNo.Focus();
            }
            catch (DBConcurrencyException)
            {
                HandleDBConcurrencyException();
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            EndGridUpdate();
        }

        /// <summary>
        /// Commits pending edits first so the undo recorders reflect them. If anything changed or
        /// the document is KIV, the user chooses: Yes clicks the save button, No closes without
        /// saving, and Cancel keeps the form open.
        /// </summary>
        private void cancelButton_Click(object sender, System.EventArgs e)
        {
            textEditDocNo.BindingManager.EndCurrentEdit();
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView1);
            if (myMasterRecordUndo.CanUndo || myDetailRecordUndo.CanUndo || myInvoice.IsKIV)
            {
                this.Activate();
                DialogResult result = XtraMessageBox.Show(this, Localizer.GetString(ARAPStringId.ConfirmMsg_DataHasChanged_SaveConfirmation), Localizer.GetString(ARAPStringId.Code_Confirm), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    sbtnSave.PerformClick();
                }
                else if (result == DialogResult.No)
                {
                    this.Close();
                }
                else
                    this.DialogResult = DialogResult.None;
            }
            else
                this.Close();
        }

        /// <summary>
        /// Switches a viewed invoice into edit mode. It requires the AR_IV_EDIT right and, for
        /// documents with a source type, the registry setting that allows editing them. It also
        /// requires the fiscal-year check on DocDate to pass.
        /// </summary>
        private void editButton_Click(object sender, System.EventArgs e)
        {
            if (!this.myInvoice.UserAuthentication.AccessRight.IsAccessible("AR_IV_EDIT", true))
                return;
            #region Check Entity Source Type
            if (this.myInvoice.SourceType.Length != 0 && !DBRegistry.Create(this.myDBSetting).GetBoolean(new RegistryID.Misc.AllowEditAndDeleteARAPDocumentsFromOtherSource()))
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(ARAPStringId.ErrorMsg_NotAllowToEditDocFromOtherSource));
                return;
            }
            #endregion
            try
            {
                // If this throws, the mode is not changed and the message is shown by the catch
                // below.
                myFiscalYear.CheckTransactionDate(myInvoice.DocDate, "ARInvoice", myDBSetting);
                myFormAction = ARInvoiceFormAction.Edit;
                SwitchFormMode(0);
                SetWindowCaption();
                // After the switch, the form's cancel key goes to the cancel button.
                base.CancelButton = sbtnCancel;
                ActivityStream.Activity.Log(myDBSetting, "RI", myInvoice.DocKey, 0, CYDETOR.Localization.Localizer.GetString(ARInvoiceString.EditedARInvoice, this.myInvoice.UserAuthentication.LoginUserID, this.myInvoice.DocNo.ToString()), "");
                #region Script on Form Edit
                if (this.myInvoice != null)
                {
                    // The script hook receives this form and the form's main containers, and then
                    // runs OnSwitchToEditMode with an object and FormEventArgs signature.
                    var formEventArgs = new FormARInvoiceEdit.FormEventArgs(this.myInvoice, panelControl1,
                    gridControl1, tabControl1, this.myFormAction);
                    this.myInvoice.ScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { typeof(object), formEventArgs.GetType() }, new object[] { this, formEventArgs });
                }
                #endregion
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// Flips the Cancelled flag and saves it right away. Invoices with any payment are blocked.
        /// The same button both cancels and uncancels, depending on the current state.
        /// </summary>
        private void setCancelButton_Click(object sender, System.EventArgs e)
        {
            if (!this.myInvoice.UserAuthentication.AccessRight.IsAccessible("AR_IV_CANCEL", true))
                return;

            #region Check Entity Source Type
            if (this.myInvoice.SourceType.Length != 0 && !DBRegistry.Create(this.myDBSetting).GetBoolean(new RegistryID.Misc.AllowEditAndDeleteARAPDocumentsFromOtherSource()))
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(ARAPStringId.ErrorMsg_NotAllowToCancelDocFromOtherSource));
                return;
            }
            #endregion
            if (myInvoice.PaymentAmt > 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_CannotCancelInvoiceThatHasPayment));
                return;
            }

            // The confirmation text uses the uncancel word when the document is already cancelled
            // and the cancel word otherwise.
            if (false == AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_Cancel_UncancelDocument_Invoice,
                (myInvoice.Cancelled) ? Localizer.GetString(ARAPStringId.Code_uncancel) : Localizer.GetString(ARAPStringId.Code_cancel))))
                return;

            bool saved = false;
            try
            {
                // Cancelled is stored as text, so the current value is negated and converted back
                // with BooleanToText.
                myInvoice.ARInvoiceTable.Rows[0]["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(!myInvoice.Cancelled);

                ARInvoiceDataAccess bpDa = ARInvoiceDataAccess.Create(myDBSetting);
                bpDa.ConfirmChangeTaxTransFormEvent += new ConfirmChangeTaxTransFormEventHandler(CYDETOR.TelroNex.CommonForms.FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm);
                bpDa.SaveARInvoice(myInvoice, myInvoice.UserAuthentication.LoginUserID);
                saved = true;
                // The button caption and the cancelled label follow the new state only when the
                // save succeeded.
                sbtnCancelDoc.Text = (myInvoice.Cancelled) ? Localizer.GetString(ARAPStringId.Code_UncancelDocument) : Localizer.GetString(ARAPStringId.Code_CancelDocument);
                labelCancelled.Visible = (myInvoice.Cancelled) ? true : false;
                ARInvoiceGrid.RecordUpdated(myInvoice.ARInvoiceTable.Rows[0]);
            }
            catch (DBConcurrencyException)
            {
                HandleDBConcurrencyException();
                // Flips the flag again to undo the toggle made before the failed save.
                myInvoice.ARInvoiceTable.Rows[0]["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(!myInvoice.Cancelled);
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                myInvoice.ARInvoiceTable.Rows[0]["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(!myInvoice.Cancelled);
            }

            // This logs only when the save succeeded. It reads Cancelled
            // as it stands at this point.
            if (saved && myInvoice.Cancelled)
            {
                ActivityStream.Activity.Log(myDBSetting, "RI", myInvoice.DocKey, 0, CYDETOR.Localization.Localizer.GetString(ARInvoiceString.CancelARInvoice, this.myInvoice.UserAuthentication.LoginUserID, this.myInvoice.DocNo.ToString()), "");
            }
            else if (saved)
            {
                ActivityStream.Activity.Log(myDBSetting, "RI", myInvoice.DocKey, 0, CYDETOR.Localization.Localizer.GetString(ARInvoiceString.UncancelARInvoice, this.myInvoice.UserAuthentication.LoginUserID, this.myInvoice.DocNo.ToString()), "");
            }
            // Runs whether or not the save succeeded. This makes the current master row values the
            // new original values, and Reset then clears the master undo history.
            myInvoice.ARInvoiceTable.AcceptChanges();
            myMasterRecordUndo.Reset();
        }

    }
}
