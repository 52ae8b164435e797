/*
 * Handles editing of one AP invoice and its detail grid. Grid events keep rows consistent: they
 * correct account rates, zero amounts or tax that are not allowed, and protect rows that have
 * knock-offs. Buttons add, delete, move and range-set rows. The OK, Cancel and Edit handlers
 * validate, save and switch modes. Programmatic grid changes are wrapped in
 * BeginGridUpdate/EndGridUpdate so the master and detail undo recorders pause and then store one
 * new state. Saving runs okButton_Click, then ValidateData, registry writes, the tax date prompt,
 * journal-entry number dialogs, the tax transaction check, db.Save, the grid refresh, and finally
 * either a new record or Close.
 */
#region using

using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ARAP.APPayment;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.RegistryID.LastSavedID;
using CYDETOR.TelroNex.RegistryID.LastSavedDescriptionID;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.Data;
using CYDETOR.TelroNex.ActivityStream;

using DevExpress.XtraGrid.Views.Base;
using System.ComponentModel;
using CYDETOR.Localization;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.ContextException;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex.Report;

#endregion using

namespace CYDETOR.TelroNex.ARAP.APInvoice
{
    public partial class FormAPInvoiceEdit : DevExpress.XtraEditors.XtraForm
    {
        #region View Related Event Handler
        #region gridView1_CellValueChanged
        /// <summary>
        /// Handles three cases. An edit to ToAccountRate re-derives the rate. On a row with no
        /// purchase account, Amount may be forced to zero. On other rows, tax without a tax type is
        /// zeroed and an Amount below the knock-off triggers a warning. If writing a cell raises
        /// this handler again, the second pass sees the value it just wrote and changes nothing
        /// more.
        /// </summary>
        private void gridView1_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (e.Column.FieldName == "ToAccountRate")
            {
                // An empty account number means no account is chosen, so there is no currency to
                // compare the rate against.
                string accNo = gridView1.GetRowCellValue(e.RowHandle, gridColumnPurchaseAcc).ToString();

                if (accNo.Length == 0)
                {
                    return;
                }

                //Get Acc Currency then compare with currency rate
                string accCurrency = "";
                // Scans the cached account lookup table linearly for the account's currency. If no
                // row matches, accCurrency stays empty.
                DataTable accTable = DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.GetDataTable();
                foreach (DataRow dr in accTable.Rows)
                {
                    if (dr["AccNo"].Equals(accNo))
                    {
                        accCurrency = dr["CurrencyCode"].ToString();
                        break;
                    }
                }

                string invoiceCurrency = myInvoice.CurrencyCode;
                decimal currentCurRate = CYDETOR.Data.Convert.ToDecimal(e.Value);
                // curRate starts as the typed rate and stays that way unless a rule below replaces
                // it.
                decimal curRate = currentCurRate;

                // Example: with a USD invoice and a USD account, the rate is 1. With a USD
                // invoice, an account in the local currency, and an invoice CurrencyRate of 4.20,
                // the rate is 4.20. For any other account currency, the typed rate is kept.
                if (accCurrency == invoiceCurrency)
                {
                    curRate = decimal.One;
                }
                else
                    if (accCurrency == myInvoice.GeneralSetting.LocalCurrencyCode)
                    {
                        curRate = myInvoice.CurrencyRate;
                    }

                // The bank sell rate for the invoice date is used only when the result is zero or
                // negative. A failed lookup is swallowed, so curRate keeps that non-positive
                // value.
                if (curRate <= decimal.Zero)
                {
                    try
                    {
                        curRate = Currency.Create(myDBSetting).GetBankSellCurrencyToCurrency(invoiceCurrency, accCurrency, myInvoice.DocDate);
                    }
                    catch (Exception)
                    {
                    }
                }

                // The cell is written back only when the derived rate differs from the typed one.
                // A typed rate that is already correct causes no extra write.
                if (currentCurRate != curRate)
                {
                    gridView1.SetRowCellValue(e.RowHandle, gridColumnToAccountRate, curRate);
                }
            }
            else if (gridView1.GetRowCellValue(e.RowHandle, gridColumnPurchaseAcc).ToString().Length == 0)
            {
                // This branch covers rows with no purchase account. When DocDate is on or after
                // ActualDataStartDate, a non-zero Amount is reset to zero and the user is told
                // why. For earlier dates, the amount is accepted.
                if (myInvoice.DocDate.CompareTo(myFiscalYear.ActualDataStartDate) >= 0)
                {
                    if (e.Column.FieldName == "Amount" && !gridView1.GetRowCellValue(e.RowHandle, gridColumnAmount).Equals(decimal.Zero))
                    {
                        gridView1.SetRowCellValue(e.RowHandle, gridColumnAmount, decimal.Zero);
                        AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_AmountResetToZero));
                    }                       
                }
            }
            else
            {
                // Tax entered on a row with no tax type is zeroed, and the user is asked to pick a
                // tax type. A tax of zero passes silently.
                if (e.Column.FieldName == "Tax" && gridView1.GetRowCellValue(e.RowHandle, gridColumnTaxType).ToString().Length == 0)
                {
                    if (!gridView1.GetRowCellValue(e.RowHandle, gridColumnTax).Equals(decimal.Zero))
                    {
                        gridView1.SetRowCellValue(e.RowHandle, gridColumnTax, decimal.Zero);
                        AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_SelectTaxType));
                    }
                }
                else if (e.Column.FieldName == "Amount")
                {
                    // KnockOffAmount is the part of the row already knocked off. If NetAmount
                    // drops below it, the user is only warned and the edit is kept. Example: with
                    // 300 knocked off and NetAmount edited to 250, the message shows and 250
                    // stays.
                    DataRow drCurrentRow = gridView1.GetDataRow(e.RowHandle);
                    decimal curKnockOffAmount = CYDETOR.Data.Convert.ToDecimal(drCurrentRow["KnockOffAmount"]);

                    if (CYDETOR.Data.Convert.ToDecimal(drCurrentRow["NetAmount"]) < curKnockOffAmount)
                    {
                        AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_NetAmountLessThanKnockoffAmount));
                    }
                }
            }
        }
        #endregion gridView1_CellValueChanged

        #region gridView1_ShowingEditor
        /// <summary>
        /// Project and department cells cannot be edited on rows that have a positive knock-off
        /// amount. Other columns on those rows stay editable.
        /// </summary>
        private void gridView1_ShowingEditor(object sender, CancelEventArgs e)
        {
            if (gridView1.FocusedColumn == gridColumnProjNo || gridView1.FocusedColumn == gridColumnDeptNo)
            {
                DataRow dr = gridView1.GetDataRow(gridView1.FocusedRowHandle);
                decimal knockOffAmount = CYDETOR.Data.Convert.ToDecimal(dr["KnockOffAmount"]);
                if (knockOffAmount > decimal.Zero)
                {
                    e.Cancel = true;
                }
            }
        }
        #endregion gridView1_ShowingEditor

        #region gridView1_FocusedRowChanged
        /// <summary>
        /// The enabled state depends only on whether the grid has any rows, not on which row has
        /// focus.
        /// </summary>
        void gridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            bool buttonEnabled = gridView1.RowCount > 0;

            simpleButtonDelete.Enabled = buttonEnabled;
            simpleButtonUp.Enabled = buttonEnabled;
            simpleButtonDown.Enabled = buttonEnabled;
            simpleButtonInsertBefore.Enabled = buttonEnabled;
            simpleButtonSelectAll.Enabled = buttonEnabled;
            simpleButtonRangeSet.Enabled = buttonEnabled;
        }
        #endregion gridView1_FocusedRowChanged
        #endregion View Related Event Handler

        #region Grid Related Event Handler
        #region simpleButtonAdd_Click
        /// <summary>
        /// UpdateData posts any cell edit in progress before the detail table changes. The new
        /// detail is created inside Begin/EndGridUpdate so undo records it as one step. The row is
        /// then found again by DtlKey because its grid position is not known here.
        /// </summary>
        private void simpleButtonAdd_Click(object sender, EventArgs e)
        {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView1);

            BeginGridUpdate();
            APInvoiceDTLEntity newItem = myInvoice.NewDetail();
            EndGridUpdate();
            SelectRecord(newItem.DtlKey);
        }
        #endregion simpleButtonAdd_Click

        #region simpleButtonDelete_Click
        /// <summary>
        /// Deletion is all or nothing. If any selected row has a positive knock-off, a message is
        /// shown and no row is removed. Example: rows 0 and 2 are selected and row 2 has 50 knocked
        /// off, so both rows are kept.
        /// </summary>
        private void simpleButtonDelete_Click(object sender, EventArgs e)
        {
            int[] rowHandles = gridView1.GetSelectedRows();

            for (int i = 0; i < rowHandles.Length; i++)
            {
                DataRow dr = gridView1.GetDataRow(rowHandles[i]);
                decimal knockOffAmount = CYDETOR.Data.Convert.ToDecimal(dr["KnockOffAmount"]);
                if (knockOffAmount > decimal.Zero)
                {
                    AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_CannotDeleteDetailRecordCauseKnockoffAmount));
                    return;
                }
            }

            BeginGridUpdate();
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.DeleteSelectedRows(gridView1);
            EndGridUpdate();
            // After deleting, the row that now has focus is selected so the delete and move
            // buttons act on it.
            gridView1.SelectRow(gridView1.FocusedRowHandle);
            gridControl1.Focus();
        }
        #endregion simpleButtonDelete_Click

        #region simpleButtonUp_Click
        /// <summary>
        /// The row moves while myInvoice.AutoValue is false. AutoValue is set back to true
        /// afterwards whatever its earlier value was, and the same applies to moving down.
        /// </summary>
        private void simpleButtonUp_Click(object sender, EventArgs e)
        {
            BeginGridUpdate();
            myInvoice.AutoValue = false;
            CYDETOR.XtraUtils.GridViewUtils.MoveUp(gridView1);
            myInvoice.AutoValue = true;
            EndGridUpdate();
            gridControl1.Focus();
        }
        #endregion simpleButtonUp_Click

        #region simpleButtonDown_Click
        private void simpleButtonDown_Click(object sender, EventArgs e)
        {
            BeginGridUpdate();
            myInvoice.AutoValue = false;
            CYDETOR.XtraUtils.GridViewUtils.MoveDown(gridView1);
            myInvoice.AutoValue = true;
            EndGridUpdate();
            gridControl1.Focus();
        }
        #endregion simpleButtonDown_Click

        #region simpleButtonInsertBefore_Click
        /// <summary>
        /// The new detail is created the same way as with Add, then its Seq is set from the focused
        /// row. Example: focus on the third row (handle 2) gives Seq 3. With no focused row or an
        /// empty grid, Seq keeps the value NewDetail gave it.
        /// </summary>
        private void simpleButtonInsertBefore_Click(object sender, EventArgs e)
        {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView1);

            int focusedRowHandle = gridView1.FocusedRowHandle;
            bool positionChanged = focusedRowHandle != DevExpress.XtraGrid.GridControl.InvalidRowHandle && gridView1.RowCount > 0;

            BeginGridUpdate();
            APInvoiceDTLEntity newItem = myInvoice.NewDetail();

            if (positionChanged)
            {
                newItem.Seq = focusedRowHandle + 1;
            }
            EndGridUpdate();
            SelectRecord(newItem.DtlKey);
        }
        #endregion simpleButtonInsertBefore_Click

        #region simpleButtonSelectAll_Click
        private void simpleButtonSelectAll_Click(object sender, EventArgs e)
        {
            gridView1.SelectAll();
            gridControl1.Focus();
        }
        #endregion simpleButtonSelectAll_Click

        #region simpleButtonRangeSet_Click
        /// <summary>
        /// Does nothing unless at least one row is selected. Grid redraw and undo capture are both
        /// suspended while the modal range-set dialog changes the selected rows. Both are then
        /// resumed, so undo stores one state for the whole range set.
        /// </summary>
        private void simpleButtonRangeSet_Click(object sender, EventArgs e)
        {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView1);

            if (gridView1.SelectedRowsCount > 0)
            {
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
        #endregion simpleButtonRangeSet_Click

        #region Select Newly Added Record
        /// <summary>
        /// Focuses the first visible column, then the row whose DtlKey matches. If no row matches,
        /// focus stays where it was. Either way, the selection is reduced to the focused row only.
        /// </summary>
        void SelectRecord(long dtlKey)
        {
            if (gridView1.VisibleColumns.Count > 0)
            {
                gridView1.FocusedColumn = gridView1.GetVisibleColumn(0);
            }

            for (int i = 0; i < gridView1.RowCount; i++)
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
        #endregion Select Newly Added Record

        #region BeginGridUpdate, EndGridUpdate
        /// <summary>
        /// Each recorder is paused only if it exists, so this can run before both are created.
        /// </summary>
        void BeginGridUpdate()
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

        /// <summary>
        /// Resumes capture, then saves the current state, so everything done since BeginGridUpdate
        /// becomes a single undo step. Unlike BeginGridUpdate, this calls both recorders directly,
        /// so both must be set.
        /// </summary>
        void EndGridUpdate()
        {
            myMasterRecordUndo.ResumeCapture();
            myDetailRecordUndo.ResumeCapture();
            myMasterRecordUndo.SaveState();
            myDetailRecordUndo.SaveState();
        }
        #endregion BeginGridUpdate, EndGridUpdate

        #region ValidateData
        /// <summary>
        /// Returns false at the first failed check and focuses the matching editor where there is
        /// one. Header fields are checked in order: creditor, journal type, doc no, credit term.
        /// Then Outstanding must not be negative, and finally the detail rows pass the GST item
        /// check.
        /// </summary>
        bool ValidateData()
        {
            //Remove Empty Item
            if (gridView1.RowCount > 0)
            {
                // Only the last grid row is examined. It is removed only when it has no AccNo, an
                // empty Description and a zero Amount together.
                DataRow dr = gridView1.GetDataRow(gridView1.RowCount - 1);
                if (dr["AccNo"] == DBNull.Value &&
                    dr["Description"].ToString().Length == 0 &&
                    (decimal)dr["Amount"] == decimal.Zero)
                {
                    gridView1.DeleteRow(gridView1.RowCount - 1);
                }
            }

            //Creditor Must Not Empty
            if (lookUpEditCreditorCode.Text.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_SelectCreditor));
                lookUpEditCreditorCode.Focus();
                return false;
            }

            //Journal Type Must Not Empty
            if (lookUpEditJournalType.Text.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_SelectJournalType));
                lookUpEditJournalType.Focus();
                return false;
            }

            //Doc No Must Not Empty
            if (textEditDocNo.Text.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_EnterInvoiceNo));
                textEditDocNo.Focus();
                return false;
            }

            //Credit Term Must Not Empty
            if (lookUpEditDisplayTerm.Text.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_SelectCreditTerm));
                lookUpEditDisplayTerm.Focus();
                return false;
            }

            //Outstanding must not be negative
            if (myInvoice.Outstanding < decimal.Zero)
            {
                // A negative outstanding balance blocks the save, with no editor focused.
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_OutstandingLessThan0));
                return false;
            }

            // The GST check uses TaxDate when the invoice has one, otherwise DocDate.
            if (!GSTHelper.ValidateItemWithTax(this, myDBSetting, myInvoice.TaxDate.HasValue ? (DateTime)myInvoice.TaxDate : myInvoice.DocDate, myInvoice.APInvoiceDTLTable))
            {
                return false;
            }

            return true;
        }
        #endregion ValidateData

        #region okButton_Click/ cancelButton_Click/ editButton_Click
        /// <summary>
        /// Closes without saving when nothing changed: no undo history on either recorder, not KIV,
        /// and no pending changes in the master table.
        /// </summary>
        void okButton_Click(object sender, EventArgs e)
        {
            if (!myMasterRecordUndo.CanUndo &&
                !myDetailRecordUndo.CanUndo &&
                !myInvoice.IsKIV &&
                myInvoice.APInvoiceTable.GetChanges() == null)
            {
                this.Close();
                return;
            }

            if (!ValidateData())
            {
                // DialogResult None keeps the form open so the user can correct the field that
                // failed.
                this.DialogResult = DialogResult.None;
                return;
            }

            // The chosen journal type and description are stored in the registry before the save
            // is attempted, so they are kept even if the save fails later.
            DBRegistry reg = DBRegistry.Create(myDBSetting);
            APInvoiceJournalTypeID journalTypeID = new APInvoiceJournalTypeID();
            journalTypeID.NewValue = lookUpEditJournalType.EditValue;
            reg.SetValue(journalTypeID);

            APInvoiceDescriptionID descriptionID = new APInvoiceDescriptionID();
            descriptionID.NewValue = textEditDescription.EditValue;
            reg.SetValue(descriptionID);

            try
            {
                // Pushes bound editor and grid cell values into the data before the checks and the
                // save read them.
                textEditDocNo.BindingManager.EndCurrentEdit();
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView1);
                // A past invoice cannot be saved while LockOpeningBalanceID is set in the
                // registry. This return happens before BeginGridUpdate, so undo capture is left
                // untouched.
                if (myInvoice.IsPastInvoice && reg.GetBoolean(new LockOpeningBalanceID()))
                {
                    AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_CannotSavePastDocument));
                    return;
                }

                APInvoiceDB db = new APInvoiceDB(myDBSetting);

                BeginGridUpdate();

                #region SetTaxDate
                // The tax date prompt only applies when creating, when the set-tax-date item is
                // visible, and when no TaxDate is set. The distinct tax types of non-deleted rows
                // decide whether DocDate falls in the tax processor period. If it does, cancelling
                // SetTaxDateForm aborts the save.
                if (myFormAction == APInvoiceFormAction.Create && iSetTaxDate.Visibility == DevExpress.XtraBars.BarItemVisibility.Always)
                {
                    DBDateTime taxDate = myInvoice.TaxDate;
                    if (!taxDate.HasValue)
                    {
                        List<string> taxTypes = new List<string>();
                        foreach (DataRow dr in myInvoice.APInvoiceDTLTable.Rows)
                        {
                            if (dr.RowState != DataRowState.Deleted)
                            {
                                if (dr["TaxType"].ToString().Length > 0 && !taxTypes.Contains(dr["TaxType"].ToString()))
                                {
                                    taxTypes.Add(dr["TaxType"].ToString());
                                }
                            }
                        }
                        if (GSTHelper.DocDateInTaxProcessorPeriod(myDBSetting, myInvoice.DocDate, taxTypes))
                        {
                            if (!SetTaxDateForm())
                            {
                                this.DialogResult = DialogResult.None;
                                EndGridUpdate();
                                return;
                            }
                        }
                    }
                }
                #endregion SetTaxDate

                #region JE DocNo
                // Each flag becomes true when some non-deleted detail row has the matching tax
                // type and a non-zero Amount. All five checks run only when openingBalance and
                // useTaxType are both true.
                Boolean ProcessISJE, ProcessSSTISJE, ProcessCAJE, ProcessSSTSDJE, ProcessATMSJE;

                String taxCurrency = myInvoice.GeneralSetting.LocalCurrencyCode;
                // The tax base currency comes from the registry and falls back to the local
                // currency when it is empty. It gates every JE check below except the first one.
                String paymentCurrency = DBRegistry.Create(myDBSetting).GetString(new TaxBaseCurrencyCode());
                if (paymentCurrency.Length == 0)
                    paymentCurrency = taxCurrency;
                // openingBalance is true when DocDate is on or after ActualDataStartDate, the same
                // test that zeroes amounts in gridView1_CellValueChanged.
                Boolean openingBalance = myInvoice.DocDate.CompareTo(myFiscalYear.ActualDataStartDate) >= 0;
                Boolean useTaxType = DBRegistry.Create(myDBSetting).GetBoolean(new UseTaxType());
                ProcessISJE = false;
                ProcessSSTISJE = false;
                ProcessCAJE = false;
                ProcessSSTSDJE = false;
                ProcessATMSJE = false;

                if (openingBalance && useTaxType)
                {
                    foreach (DataRow dr in myInvoice.APInvoiceDTLTable.Rows)
                    { 
                        if (dr.RowState != DataRowState.Deleted)
                        {
                            // Tax types are compared case-insensitively. The first matching row
                            // with a non-zero Amount is enough to need the JE.
                            if (String.Compare(dr["TaxType"].ToString(), "IS-ATMS", true) == 0)
                            {
                                if (CYDETOR.Data.Convert.ToDecimal(dr["Amount"]) != Decimal.Zero)
                                {
                                    ProcessATMSJE = true;
                                    break;
                                }
                            }
                        }
                    }
                    if (ProcessATMSJE)
                    {
                        // The dialog opens in new-number mode when creating, or when no JE doc no
                        // is stored yet. JEDocNo then shows "<<New>>"; otherwise it shows the
                        // stored number. OK copies the number, the non-taxable flag and the doc no
                        // format back to the invoice. Cancel resumes undo and aborts the save with
                        // nothing written.
                        using (FormSetATMSJEDocNo frm = new FormSetATMSJEDocNo(myDBSetting, myFormAction == APInvoiceFormAction.Create || myInvoice.ReferATMSJEDocNo.Length == 0))
                        {
                            frm.JEDate = myInvoice.DocDate;
                            frm.JEDocNo = (myFormAction == APInvoiceFormAction.Create || (myInvoice.ReferATMSJEDocNo.Length == 0)) ? "<<New>>" : myInvoice.ReferATMSJEDocNo;
                            frm.ReferATMSJEIsNonTaxableSupply = myInvoice.ReferATMSJEIsNonTaxableSupply;
                            if (frm.ShowDialog(this) == DialogResult.OK)
                            {
                                myInvoice.ReferATMSJEDocNo = frm.JEDocNo;
                                myInvoice.ReferATMSJEIsNonTaxableSupply = frm.ReferATMSJEIsNonTaxableSupply;
                                myInvoice.ATMSJEDocNoFormat = frm.DocNoFormat;
                            }
                            else
                            {
                                EndGridUpdate();
                                return;
                            }
                        }
                    }

                    // Checked only when ReferISJEIsPayment is false and the tax base currency is
                    // "MYR". It follows the same dialog pattern as the check above.
                    if (!myInvoice.ReferISJEIsPayment && paymentCurrency == "MYR")
                    {
                        foreach (DataRow dr in myInvoice.APInvoiceDTLTable.Rows)
                        {
                            if (dr.RowState != DataRowState.Deleted)
                            {
                                if (String.Compare(dr["TaxType"].ToString(), "IM-SVC", true) == 0)
                                {
                                    if (CYDETOR.Data.Convert.ToDecimal(dr["Amount"]) != Decimal.Zero)
                                    {
                                        ProcessISJE = true;
                                        break;
                                    }
                                }
                            }
                        }
                        if (ProcessISJE)
                        {
                            using (FormSetISJEDocNo frm = new FormSetISJEDocNo(myDBSetting, myFormAction == APInvoiceFormAction.Create || myInvoice.ReferISJEDocNo.Length == 0))
                            {
                                frm.JEDate = myInvoice.DocDate;
                                frm.JEDocNo = (myFormAction == APInvoiceFormAction.Create || (myInvoice.ReferISJEDocNo.Length == 0)) ? "<<New>>" : myInvoice.ReferISJEDocNo;
                                frm.ReferISJEIsNonTaxableSupply = myInvoice.ReferISJEIsNonTaxableSupply;
                                if (frm.ShowDialog(this) == DialogResult.OK)
                                {
                                    myInvoice.ReferISJEDocNo = frm.JEDocNo;
                                    myInvoice.ReferISJEIsNonTaxableSupply = frm.ReferISJEIsNonTaxableSupply;
                                    myInvoice.ISJEDocNoFormat = frm.DocNoFormat;
                                }
                                else
                                {
                                    EndGridUpdate();
                                    return;
                                }
                            }
                        }
                    }

                    // With "MYR" as the tax base currency, an IMSV-6 row asks for the SST IS JE
                    // number. This dialog carries only the number and the doc no format.
                    if (paymentCurrency == "MYR")
                    {
                        foreach (DataRow dr in myInvoice.APInvoiceDTLTable.Rows)
                        {
                            if (dr.RowState != DataRowState.Deleted)
                            {
                                if (String.Compare(dr["TaxType"].ToString(), "IMSV-6", true) == 0)
                                {
                                    if (CYDETOR.Data.Convert.ToDecimal(dr["Amount"]) != Decimal.Zero)
                                    {
                                        ProcessSSTISJE = true;
                                        break;
                                    }
                                }
                            }
                        }
                        if (ProcessSSTISJE)
                        {
                            using (FormSetSSTISJEDocNo frm = new FormSetSSTISJEDocNo(myDBSetting, myFormAction == APInvoiceFormAction.Create || myInvoice.ReferSSTISJEDocNo.Length == 0))
                            {
                                frm.JEDate = myInvoice.DocDate;
                                frm.JEDocNo = (myFormAction == APInvoiceFormAction.Create || (myInvoice.ReferSSTISJEDocNo.Length == 0)) ? "<<New>>" : myInvoice.ReferSSTISJEDocNo;
                                if (frm.ShowDialog(this) == DialogResult.OK)
                                {
                                    myInvoice.ReferSSTISJEDocNo = frm.JEDocNo;
                                    myInvoice.SSTISJEDocNoFormat = frm.DocNoFormat;
                                }
                                else
                                {
                                    EndGridUpdate();
                                    return;
                                }
                            }
                        }
                    }

                    // Still under "MYR", either PSD-2 or PSD-4 with a non-zero Amount triggers the
                    // SST SD JE dialog.
                    if (paymentCurrency == "MYR")
                    {
                        foreach (DataRow dr in myInvoice.APInvoiceDTLTable.Rows)
                        {
                            if (dr.RowState != DataRowState.Deleted)
                            {
                                if (String.Compare(dr["TaxType"].ToString(), "PSD-2", true) == 0 || String.Compare(dr["TaxType"].ToString(), "PSD-4", true) == 0)
                                {
                                    if (CYDETOR.Data.Convert.ToDecimal(dr["Amount"]) != Decimal.Zero)
                                    {
                                        ProcessSSTSDJE = true;
                                        break;
                                    }
                                }
                            }
                        }
                        if (ProcessSSTSDJE)
                        {
                            using (FormSetSSTSDJEDocNo frm = new FormSetSSTSDJEDocNo(myDBSetting, myFormAction == APInvoiceFormAction.Create || myInvoice.ReferSSTSDJEDocNo.Length == 0))
                            {
                                frm.JEDate = myInvoice.DocDate;
                                frm.JEDocNo = (myFormAction == APInvoiceFormAction.Create || (myInvoice.ReferSSTSDJEDocNo.Length == 0)) ? "<<New>>" : myInvoice.ReferSSTSDJEDocNo;
                                if (frm.ShowDialog(this) == DialogResult.OK)
                                {
                                    myInvoice.ReferSSTSDJEDocNo = frm.JEDocNo;
                                    myInvoice.SSTSDJEDocNoFormat = frm.DocNoFormat;
                                }
                                else
                                {
                                    EndGridUpdate();
                                    return;
                                }
                            }
                        }
                    }

                    // Runs only when the tax base currency is "SGD" and ReferCAJEIsPayment is
                    // false. An SRCA row with a non-zero Amount opens the CA JE dialog. The
                    // dialogs always run in this order: ATMS, IS, SST IS, SST SD, CA.
                    if (!myInvoice.ReferCAJEIsPayment && paymentCurrency == "SGD")
                    {
                        foreach (DataRow dr in myInvoice.APInvoiceDTLTable.Rows)
                        {
                            if (dr.RowState != DataRowState.Deleted)
                            {
                                if (String.Compare(dr["TaxType"].ToString(), "SRCA", true) == 0)
                                {
                                    if (CYDETOR.Data.Convert.ToDecimal(dr["Amount"]) != Decimal.Zero)
                                    {
                                        ProcessCAJE = true;
                                        break;
                                    }
                                }
                            }
                        }
                        if (ProcessCAJE)
                        {
                            using (APPayment.FormSetCAJEDocNo frm = new APPayment.FormSetCAJEDocNo(myDBSetting, myFormAction == APInvoiceFormAction.Create || myInvoice.ReferCAJEDocNo.Length == 0))
                            {
                                frm.JEDate = myInvoice.DocDate;
                                frm.JEDocNo = (myFormAction == APInvoiceFormAction.Create || (myInvoice.ReferCAJEDocNo.Length == 0)) ? "<<New>>" : myInvoice.ReferCAJEDocNo;
                                if (frm.ShowDialog(this) == DialogResult.OK)
                                {
                                    myInvoice.ReferCAJEDocNo = frm.JEDocNo;
                                    myInvoice.ISJEDocNoFormat = frm.DocNoFormat;
                                }
                                else
                                {
                                    EndGridUpdate();
                                    return;
                                }
                            }
                        }
                    }
                }
                #endregion JE DocNo

                // The doc no format is taken from the lookup's display text at save time.
                myInvoice.DocNoFormat = lookUpEditDocNoFormat.Text;

                APInvoiceDataAccess invoiceDataAccess = APInvoiceDataAccess.Create(myDBSetting);
                // The confirmation handler must be subscribed before CheckChangeTaxTrans runs, so
                // the user can be asked about tax transaction changes. The bypass flag is set on
                // db before Save.
                invoiceDataAccess.ConfirmChangeTaxTransFormEvent += new ConfirmChangeTaxTransFormEventHandler(FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm);
                invoiceDataAccess.CheckChangeTaxTrans(myInvoice);
                db.AllowByPassTaxTransSeverity = true;

                // A duplicate doc no or a concurrency conflict during Save is handled by the catch
                // blocks below. Any other exception is shown as a plain message.
                db.Save(myInvoice);

                myMRUHelper.SaveMRUItems();

                //Simulated Image
                if (!myInvoice.APInvoiceTable.Columns.Contains("CompanyName"))
                {
                    // Adds a CompanyName column to the master table if it is missing, and fills
                    // the first row from the label. The row handed to APInvoiceGrid.RecordUpdated
                    // then carries the company name.
                    myInvoice.APInvoiceTable.Columns.Add("CompanyName");
                }
                myInvoice.APInvoiceTable.Rows[0]["CompanyName"] = labelCompanyName.Text;

                APInvoiceGrid.RecordUpdated(myInvoice.APInvoiceTable.Rows[0]);

                // After a successful save, the form is in View mode whichever branch follows.
                myFormAction = APInvoiceFormAction.View;

                // When "proceed after save" is visible, checked and allowed, undo is resumed and a
                // fresh invoice is loaded. DialogResult None then keeps the form open.
                if (checkEditAfterSave.Visible && checkEditAfterSave.Checked && myEditOption.ShowProceedNewInvoice)
                {
                    EndGridUpdate();
                    APInvoiceDataAccess invDataAccess = APInvoiceDataAccess.Create(myDBSetting);
                    ProceedNewRecord(invDataAccess.NewAPInvoice());
                    this.DialogResult = DialogResult.None;
                    return;
                }
                else
                {
                    // After Close, execution continues to the EndGridUpdate call at the end of the
                    // method.
                    Close();
                }
            }
            catch (DuplicateDocumentNoException)
            {
                // The form stays open with the doc no field focused so a new number can be
                // entered. Every catch falls through to EndGridUpdate.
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
        /// Pending bound and grid edits are committed first so CanUndo reflects any typing in
        /// progress. If changes remain, Yes runs the save handler through sbtnSave, No closes and
        /// discards them, and Cancel keeps the form open.
        /// </summary>
        void cancelButton_Click(object sender, EventArgs e)
        {
            textEditDocNo.BindingManager.EndCurrentEdit();
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView1);

            if (myMasterRecordUndo.CanUndo ||
                myDetailRecordUndo.CanUndo ||
                myInvoice.IsKIV)
            {
                Activate();
                DialogResult result = DevExpress.XtraEditors.XtraMessageBox.Show(this, Localizer.GetString(ARAPStringId.ConfirmMsg_DataHasChanged_SaveConfirmation),
                    Localizer.GetString(ARAPStringId.Code_Confirm), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                if (result == DialogResult.Yes)
                {
                    sbtnSave.PerformClick();
                }
                else if (result == DialogResult.No)
                {
                    Close();
                }
                else
                {
                    this.DialogResult = DialogResult.None;
                }
            }
            else
            {
                Close();
            }
        }

        /// <summary>
        /// Requires the "AP_IV_EDIT" access right. Documents with a non-empty SourceType can also
        /// be edited only when the registry allows editing ARAP documents from other sources.
        /// </summary>
        void editButton_Click(object sender, EventArgs e)
        {
            #region Validate Authentication
            if (!myInvoice.UserAuthentication.AccessRight.IsAccessible("AP_IV_EDIT", true))
            {
                return;
            }
            if (myInvoice.SourceType.Length != 0 && !DBRegistry.Create(myDBSetting).GetBoolean(new AllowEditAndDeleteARAPDocumentsFromOtherSource()))
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(ARAPStringId.ErrorMsg_NotAllowToEditDocFromOtherSource));
                return;
            }
            #endregion Validate Authentication

            try
            {
                // The transaction date check runs before the mode changes. If it throws, the
                // message is shown and the form stays in its current mode.
                myFiscalYear.CheckTransactionDate(myInvoice.DocDate, "APInvoice", myDBSetting);
                myFormAction = APInvoiceFormAction.Edit;
                SwitchFormMode(FormEditMode.Edit);
                SetWindowCaption();
                this.CancelButton = sbtnCancel;
                // The edit is logged after the switch to Edit mode, with the login user and the
                // doc no in the localized text.
                Activity.Log(myDBSetting, "PB", myInvoice.DocKey, 0L, Localizer.GetString(APInvoiceString.EditedAPInvoice, myInvoice.UserAuthentication.LoginUserID, myInvoice.DocNo.ToString()), "");

                #region RunScript
                // Runs the invoice script's OnSwitchToEditMode hook with this form and a
                // FormEventArgs built from the current panels, grid and mode. An exception from
                // the script is shown by the catch below, but the form is already in Edit mode by
                // then.
                if (myInvoice != null)
                {
                    FormAPInvoiceEdit.FormEventArgs e1 = new FormEventArgs(this, myInvoice, panelControl1, gridControl1, tabControl1, myFormAction);
                    myInvoice.ScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { typeof(object), e1.GetType() }, new object[] { this, e1 });
                }
                #endregion RunScript
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }
        #endregion okButton_Click/ cancelButton_Click/ editButton_Click
        #endregion Grid Related Event Handler
    }
}
