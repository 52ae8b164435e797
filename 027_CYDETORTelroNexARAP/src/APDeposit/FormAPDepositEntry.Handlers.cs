/*
 * Handles the events of the A/P deposit entry form. It ties the form's lookup editors and the
 * lookup editors inside the grid columns to lookup builders obtained for this database setting,
 * refreshing and unlinking them there. The handlers edit the shared myAPDeposit object: forfeit
 * and refund check boxes, payment and refund grids, bank balance labels, navigation, saving,
 * printing and preview. Master, detail and refund undo records take snapshots of edits, and
 * capture is paused around bulk changes. The myInProcessTempDocument counter keeps the auto-save
 * timer, the K.I.V. save and temp-document deletion from overlapping.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Reflection;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraBars;

using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.Controls;
using CYDETOR.Data;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Common;
using DevExpress.XtraGrid.Columns;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.ARAP.Creditor;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.ARAP.APDeposit
{
	/// <summary>
	/// A/P Deposit Details
	/// </summary>
	public partial class FormAPDepositEntry : XtraForm
	{
        #region Private Methods

        /// <summary>
        /// Detaches the handlers that each builder attached to its editors. The form-level editors
        /// are checked for null first, while the grid repository items are unlinked directly.
        /// Dispose calls this before the components are disposed.
        /// </summary>
        private void UnlinkLookupEditEventHandlers()
        {
            if (leCreditorCode != null)
            {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CreditorLookupEditBuilder.UnlinkEventHandlers(leCreditorCode.Properties);
            }
            if (leProjNo != null)
            {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.UnlinkEventHandlers(leProjNo.Properties);
            }
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.UnlinkEventHandlers(repositoryItemLookUpEditBankChargeProjNo);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.UnlinkEventHandlers(repositoryItemLookUpEditBankChargeProjNo1);
            if (leDeptNo != null)
            {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.UnlinkEventHandlers(leDeptNo.Properties);
            }
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.UnlinkEventHandlers(repositoryItemLookUpEditBankChargeDeptNo);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.UnlinkEventHandlers(repositoryItemLookUpEditBankChargeDeptNo1);
            if (leCurrencyCode != null)
            {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CurrencyLookupEditBuilder.UnlinkEventHandlers(leCurrencyCode.Properties);
            }
            if (lePaymentMethod != null)
            {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepositPaymentMethodLookupEditBuilder.UnlinkEventHandlers(lePaymentMethod.Properties);
            }
            if (leForfeitAcc != null)
            {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.UnlinkEventHandlers(leForfeitAcc.Properties);
            }
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).BankCashPaymentMethodLookupEditBuilder.UnlinkEventHandlers(repositoryItemBankCashLookUpEdit);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).BankCashPaymentMethodLookupEditBuilder.UnlinkEventHandlers(repositoryItemBankCashLookUpEdit2);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.UnlinkEventHandlers(repositoryItemLookUpEditBankChargeTaxType);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.UnlinkEventHandlers(repositoryItemLookUpEditBankChargeTaxType1);
        }

        /// <summary>
        /// Reloads the lookup data of every editor from the shared builders. The project,
        /// department, bank/cash and tax type builders take arrays, so one call refreshes the
        /// header editor and the matching repository items of both grids together.
        /// </summary>
        private void RefreshLookupEdit()
        {
            try
            {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CreditorLookupEditBuilder.Refresh(leCreditorCode.Properties);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.Refresh(new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit[] { leProjNo.Properties, 
                    repositoryItemLookUpEditBankChargeProjNo, repositoryItemLookUpEditBankChargeProjNo1});
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.Refresh(new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit[] { leDeptNo.Properties, 
                    repositoryItemLookUpEditBankChargeDeptNo, repositoryItemLookUpEditBankChargeDeptNo1 });
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CurrencyLookupEditBuilder.Refresh(leCurrencyCode.Properties);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepositPaymentMethodLookupEditBuilder.Refresh(lePaymentMethod.Properties);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.Refresh(leForfeitAcc.Properties);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).BankCashPaymentMethodLookupEditBuilder.Refresh(new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit[] { repositoryItemBankCashLookUpEdit, repositoryItemBankCashLookUpEdit2 });
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.Refresh(new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit[] { repositoryItemLookUpEditBankChargeTaxType, repositoryItemLookUpEditBankChargeTaxType1 });
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        #endregion

        private void FormAPDepositEntry_VisibleChanged(object sender, EventArgs e)
        {
            // VisibleChanged also fires when the form is hidden, so the bottom buttons are laid
            // out again only when it becomes visible.
            if (this.Visible)
                AdjustBottomButtons();
        }

        private void sbtnAddRefund_Click(object sender, EventArgs e)
        {
            AddNewRefund();
        }

        private void sbtnDeleteRefund_Click(object sender, EventArgs e)
        {
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.DeleteSelectedRows(this.gridViewRefund);
            // Recalculates the refund details after the rows are removed, so the computed values
            // reflect the remaining rows.
            myAPDeposit.CalculateRefundDetails();
        }

        private void btnInsertBefore_Click(object sender, EventArgs e)
        {
            // The insert runs with master and detail undo capture paused, so it ends up as a
            // single undo snapshot.
            this.ExecuteWithPauseUndo(this.InsertDetailBefore);
        }

        private void chkboxForfeited_CheckStateChanged(object sender, EventArgs e)
        {
            // Checking keeps any forfeited date already stored and only defaults an empty (DBNull)
            // date to today. Unchecking clears the date and disables the forfeit panel.
            if (chkboxForfeited.Checked)
            {
                myAPDeposit.HasForfeited = true;
                if (myAPDeposit.ForfeitedDate == DBNull.Value)
                    myAPDeposit.ForfeitedDate = DateTime.Today;
                this.panelForfeited.Enabled = true;
            }
            else
            {
                myAPDeposit.HasForfeited = false;
                myAPDeposit.ForfeitedDate = DBNull.Value;
                this.panelForfeited.Enabled = false;
            }
        }

        private void chkboxRefund_CheckStateChanged(object sender, EventArgs e)
        {
            // Checking defaults an empty refund date to today and builds the refund name from a
            // localized template plus the creditor name. Unchecking clears only the flag and the
            // date; it leaves RefundName as it is and does not recalculate.
            if (chkboxRefund.Checked)
            {
                myAPDeposit.HasRefund = true;
                if (myAPDeposit.RefundDate == DBNull.Value)
                    myAPDeposit.RefundDate = DateTime.Today;
                string refundName = Localizer.GetString(ARAPStringId.Code_RefundFrom, myAPDeposit.CreditorName);
                // The name is cut to its first 80 characters; for example, a 95-character result
                // keeps characters 0 to 79.
                if (refundName.Length > 80)
                    refundName = refundName.Substring(0, 80);
                myAPDeposit.RefundName = refundName;
                this.panelRefund.Enabled = true;
                // Runs after the refund flag and fields are set, so the calculation sees the
                // refund as enabled.
                myAPDeposit.CalculateRefundDetails();
            }
            else
            {
                myAPDeposit.HasRefund = false;
                myAPDeposit.RefundDate = DBNull.Value;
                this.panelRefund.Enabled = false;
            }
        }

        private void iUndoDetail_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Undo does nothing when the document is only being viewed.
            if (myAPDeposit.Action == APDepositAction.View)
                return;
            // BeginUpdate and EndUpdate suppress repainting while the undo restores the detail
            // rows.
            this.gridViewPayment.BeginUpdate();
            myDetailRecordUndo.Undo();
            this.gridViewPayment.EndUpdate();
        }

        private void iUndoMaster_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (myAPDeposit.Action == APDepositAction.View)
                return;
            // The wait cursor is put back in the finally block, so a failing Undo still restores
            // the previous cursor.
            System.Windows.Forms.Cursor originalCursor = Cursor.Current;
            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            try
            {
                myMasterRecordUndo.Undo();
            }
            finally
            {
                Cursor.Current = originalCursor;
            }
        }

        private void sbtnUndo_Click(object sender, EventArgs e)
        {
            // Does the same as the detail undo menu item, but also shows a wait cursor while it
            // runs.
            if (myAPDeposit.Action == APDepositAction.View)
                return;
            System.Windows.Forms.Cursor originalCursor = Cursor.Current;
            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            try
            {
                this.gridViewPayment.BeginUpdate();
                myDetailRecordUndo.Undo();
                this.gridViewPayment.EndUpdate();
            }
            finally
            {
                Cursor.Current = originalCursor;
            }
        }

        private void sbtnUndoRefund_Click(object sender, EventArgs e)
        {
            if (myAPDeposit.Action == APDepositAction.View)
                return;
            // The refund grid uses its own undo record, separate from the payment detail undo.
            System.Windows.Forms.Cursor originalCursor = Cursor.Current;
            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            try
            {
                this.gridViewRefund.BeginUpdate();
                myRefundRecordUndo.Undo();
                this.gridViewRefund.EndUpdate();
            }
            finally
            {
                Cursor.Current = originalCursor;
            }
        }

        private void gridViewRefund_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // Updates the refund buttons first. It then shows the balance for the focused row's
            // payment method; when GetDataRow returns null, the balance label is left untouched.
            this.SetRefundButtonState();

            DataRow dr = this.gridViewRefund.GetDataRow(e.FocusedRowHandle);
            if (dr != null)
            {
                string paymentMethod = dr["PaymentMethod"].ToString();
                ShowRefundBankAccountBalance(paymentMethod);
            }
        }

        private void gridViewPayment_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // Updates the detail buttons first, then shows the bank balance for the payment method
            // of the focused payment row.
            this.SetDetailButtonState();

            DataRow dr = this.gridViewPayment.GetDataRow(e.FocusedRowHandle);
            if (dr != null)
            {
                string paymentMethod = dr["PaymentMethod"].ToString();
                ShowCurrentBankAccountBalance(paymentMethod);
            }
        }

        private void ShowCurrentBankAccountBalance(string paymentMethod)
        {
            // An empty payment method hides the balance label right away.
            if (paymentMethod.Length == 0)
            {
                labelBankBalance.Visible = false;
                return;
            }

            // Without the bank-balance view right, the method returns and the label keeps whatever
            // text and visibility it already had.
            if (!myAPDeposit.Command.UserAuthentication.AccessRight.IsAccessible("SYS_BHV_VIEW_BANK_BALANCE", false))
                return;

            string balanceDesc = AccountBalanceHelper.GetCurrentBankAccountBalance(myDBSetting, paymentMethod);
            // A null description from the helper hides the label; any other value is shown as the
            // label's text.
            if (balanceDesc == null)
            {
                labelBankBalance.Visible = false;
            }
            else
            {
                labelBankBalance.Text = balanceDesc;
                labelBankBalance.Visible = true;
            }
        }

        private void ShowRefundBankAccountBalance(string paymentMethod)
        {
            // Mirrors ShowCurrentBankAccountBalance for the refund grid's label; it uses the same
            // access right and the same helper.
            if (paymentMethod.Length == 0)
            {
                labelRefundBankBalance.Visible = false;
                return;
            }

            if (!myAPDeposit.Command.UserAuthentication.AccessRight.IsAccessible("SYS_BHV_VIEW_BANK_BALANCE", false))
                return;

            string balanceDesc = AccountBalanceHelper.GetCurrentBankAccountBalance(myDBSetting, paymentMethod);
            if (balanceDesc == null)
            {
                labelRefundBankBalance.Visible = false;
            }
            else
            {
                labelRefundBankBalance.Text = balanceDesc;
                labelRefundBankBalance.Visible = true;
            }
        }

        private void iEditMRU_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMRUHelper.EditMRUItems();
        }

        #region Pause Undo and Record

        /// <summary>
        /// Pause Undo and Record's capture, and resume back when it is outside (regardless it has exception or not)
        /// </summary>
        private void ExecuteWithPauseUndo(MethodInvoker sDelegate)
        {
            System.Windows.Forms.Cursor originalCursor = Cursor.Current;
            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            // Both master and detail capture are paused, so the intermediate changes the delegate
            // makes are not recorded one by one.
            myMasterRecordUndo.PauseCapture();
            myDetailRecordUndo.PauseCapture();
            try
            {
                sDelegate();
            }
            catch (AppException ex)
            {
                // Only an AppException is shown as a message. Other exceptions propagate, but the
                // finally block still resumes capture and restores the cursor.
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            finally
            {
                // SaveState runs only when the record no longer reports itself paused, so
                // everything the delegate changed becomes one snapshot.
                myMasterRecordUndo.ResumeCapture();
                if (!myMasterRecordUndo.IsPauseCapture())
                    myMasterRecordUndo.SaveState();
                myDetailRecordUndo.ResumeCapture();
                if (!myDetailRecordUndo.IsPauseCapture())
                    myDetailRecordUndo.SaveState();
                Cursor.Current = originalCursor;
            }
        }

        #endregion

        private void dateEdtDate_Validated(object sender, EventArgs e)
        {
            if (myAPDeposit != null)
            {
                // The non-short-circuit & evaluates both booleans. The bank charge tax type column
                // is editable only when the deposit allows tax type for this date and the user
                // holds the edit-tax-type right. The window caption is refreshed afterwards.
                bool hasTaxTypeAccessRight = myAPDeposit.Command.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.SYS_BHV_EDIT_TAX_TYPE.ToString());
                this.colBankChargeTaxType.OptionsColumn.AllowEdit = myAPDeposit.IsAllowRunTaxType & hasTaxTypeAccessRight;
            }
            this.SetWindowCaption();
        }

        private void repositoryItemBankCashLookUpEdit2_EditValueChanged(object sender, EventArgs e)
        {
            // The flag is set only by the CloseUp handler of the same editor when a popup value is
            // accepted. Here the value is committed straight to the payment grid, and the flag is
            // reset so that later value changes do not commit again.
            if (this.myFromPaymentMethod2Popup)
            {
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gridViewPayment);
                myFromPaymentMethod2Popup = false;
            }
        }

        private void repositoryItemBankCashLookUpEdit_EditValueChanged(object sender, EventArgs e)
        {
            // Same pattern as above: an accepted popup choice is committed at once to the refund
            // grid's data, and then the flag is cleared.
            if (this.myFromPaymentMethodPopup)
            {
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gridViewRefund);
                myFromPaymentMethodPopup = false;
            }
        }

        private void repositoryItemBankCashLookUpEdit_CloseUp(object sender, CloseUpEventArgs e)
        {
            // CloseUp sets the flag only when the popup value is accepted; the EditValueChanged
            // handler then reads the flag and clears it.
            if (e.AcceptValue)
            {
                myFromPaymentMethodPopup = true;
            }
        }

        private void repositoryItemBankCashLookUpEdit2_CloseUp(object sender, CloseUpEventArgs e)
        {
            if (e.AcceptValue)
            {
                myFromPaymentMethod2Popup = true;
            }
        }

        private void FormAPDepositEntry_Deactivate(object sender, EventArgs e)
        {
            // Records that the form lost activation; nothing in this handler clears the flag
            // again.
            myHasDeactivated = true;
        }

        private void sbtnSave_Click(object sender, EventArgs e)
        {
            // The form closes only when the save succeeds. On failure, DialogResult is set to None
            // so that the button's dialog result does not close the form.
            if (Save(true, SaveDocumentAction.Normal))
                this.Close();
            else
                this.DialogResult = DialogResult.None;
        }

        private void sbtnSavePreview_Click(object sender, EventArgs e)
        {
            // Same as Save, but passes the Preview action to Save.
            if (Save(true, SaveDocumentAction.Preview))
                this.Close();
            else
                this.DialogResult = DialogResult.None;
        }

        private void sbtnSavePrint_Click(object sender, EventArgs e)
        {
            // Same as Save, but passes the Print action to Save.
            if (Save(true, SaveDocumentAction.Print))
                this.Close();
            else
                this.DialogResult = DialogResult.None;
        }

        private void gridViewPayment_CustomDrawEmptyForeground(object sender, CustomDrawEventArgs e)
        {
            // Draws the localized A/P deposit caption on the payment grid when it has no rows.
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.DefaultDrawEmptyForeground(e, Localizer.GetString(ARAPStringId.Code_APDeposit));
        }

        private void barShowRCHQCols_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            // The menu check state decides whether all four RCHQ columns, across both grids, are
            // shown or hidden.
            ShowRCHQCols(barShowRCHQCols.Checked);
        }

        private void ShowRCHQCols(bool show)
        {
            colRCHQDate.Visible = show;
            colRCHQDate1.Visible = show;
            colIsRCHQ.Visible = show;
            colIsRCHQ1.Visible = show;
        }

        private bool SaveTempDocument(string saveReason)
        {
            // Acts as a re-entry guard. If a temp save or delete is already counted as running,
            // for example a timer tick during a K.I.V. save, it returns false without saving.
            if (myInProcessTempDocument > 0)
                return false;
            lock (this)
            {
                myInProcessTempDocument++;
                try
                {
                    // An exception from SaveToTempDocument propagates to the caller, but the
                    // finally block still decrements the counter first.
                    myAPDeposit.SaveToTempDocument(saveReason);
                    return true;
                }
                finally
                {
                    if (myInProcessTempDocument > 0)
                        myInProcessTempDocument--;
                }
            }
        }

        private void DeleteTempDocument()
        {
            // Deletion also raises the counter, so a SaveTempDocument call made while it runs
            // returns false. Unlike a save, it has no early-exit check of its own.
            lock (this)
            {
                myInProcessTempDocument++;
                try
                {
                    TempDocument.Delete(this.myDBSetting, this.myAPDeposit.DocKey);
                }
                finally
                {
                    if (myInProcessTempDocument > 0)
                        myInProcessTempDocument--;
                }
            }
        }

        private void barBtnSaveInKIV_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Pending editor values are committed before the temp copy is written.
            AcceptEdit();
            try
            {
                // The form closes only when the temp save actually ran, and mySaveInKIV is set
                // before Close. A save skipped by the guard leaves the form open without a
                // message.
                if (SaveTempDocument("K.I.V."))
                {
                    mySaveInKIV = true;
                    this.Close();
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Auto-save runs only while the form is visible, the document is not opened for
            // viewing, and auto-save is turned on in the temp document settings.
            if (this.Visible && myAPDeposit.Action != APDepositAction.View
                    && TempDocumentSetting.Default.EnableAutoSave)
            {
                try
                {
                    SaveTempDocument("Auto-save");
                }
                catch (Exception ex)
                {
                    // Failures are written to the error log instead of being shown, so later ticks
                    // carry on without interrupting the user.
                    StandardExceptionHandler.WriteExceptionToErrorLog(ex);
                }
            }
        }

        private void navigator_ButtonClick(object sender, CYDETOR.Controls.NavigatorButtonClickEventArgs e)
        {
            APDeposit newAPDeposit = null;
            try
            {
                // First and Last need no current document number, while Previous and Next move
                // relative to the current DocNo.
                if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.First)
                    newAPDeposit = myAPDeposit.Command.ViewFirst();
                else if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.Previous)
                    newAPDeposit = myAPDeposit.Command.ViewPrev(myAPDeposit.DocNo);
                else if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.Next)
                    newAPDeposit = myAPDeposit.Command.ViewNext(myAPDeposit.DocNo);
                else if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.Last)
                    newAPDeposit = myAPDeposit.Command.ViewLast();
            }
            catch (AppException further)
            {
                // On an AppException the message is shown and the current deposit stays loaded.
                AppMessage.ShowErrorMessage(further.Message);
                return;
            }

            // A null result, such as from a button type not handled above, leaves the form
            // unchanged.
            if (newAPDeposit != null)
                this.SetAPDeposit(newAPDeposit);
        }

        private void sbtnFindCreditor_Click(object sender, EventArgs e)
        {
            // A null key means no creditor was chosen, and the code stays as it was.
            string selectedKey = FormFindCreditor.ShowFindCreditorDialog(this.myDBSetting);
            if (selectedKey != null)
            {
                this.leCreditorCode.EditValue = selectedKey;
                // EndCurrentEdit pushes the chosen code into the bound data at once instead of
                // waiting for the editor to lose focus.
                this.leCreditorCode.BindingManager.EndCurrentEdit();
            }
        }

        private void gridViewPayment_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Only a change to the payment method column updates the bank balance label; other
            // columns are ignored.
            if (e.Column.FieldName == "PaymentMethod")
            {
                this.ShowCurrentBankAccountBalance(e.Value.ToString());
            }
        }

        private void gridViewRefund_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Same as the payment grid, but updates the refund balance label.
            if (e.Column.FieldName == "PaymentMethod")
            {
                this.ShowRefundBankAccountBalance(e.Value.ToString());
            }
        }

        private void barBtnViewPostingDetails_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Commits pending edits so the posting built below includes them.
            this.AcceptEdit();
            string paymentCode = Localizer.GetString(ARAPStringId.Code_APDepositDocNo, myAPDeposit.DocNo);
            string accountCode = String.Empty;
            CYDETOR.TelroNex.GL.AccountBalanceInquiry.FormTransactionDetails formTransactionDetails;
            // In view mode the dialog loads the posting stored for DocKey, with an empty account
            // code. Otherwise it shows GL transactions built from the in-memory dataset, so
            // unsaved edits are included.
            if (myAPDeposit.Action == APDepositAction.View)
            {
                formTransactionDetails = new CYDETOR.TelroNex.GL.AccountBalanceInquiry.FormTransactionDetails(myDBSetting, paymentCode, accountCode, myAPDeposit.DocKey);
            }
            else
            {
                formTransactionDetails = new CYDETOR.TelroNex.GL.AccountBalanceInquiry.FormTransactionDetails(myDBSetting, paymentCode, myAPDeposit.Command.GetGLTrans(myAPDeposit.APDepositDataSet, myDBSetting));
            }
            try
            {
                formTransactionDetails.ShowDialog(this);
            }
            finally
            {
                // The dialog is disposed in finally, even if ShowDialog throws.
                formTransactionDetails.Dispose();
            }
        }

        private void txtEdtAPDepositNo_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Down or F4 opens the document number format popup, but only when that editor is
            // visible. Handled stops the text box from processing the key further.
            if ((e.Control && e.KeyCode == Keys.Down) || e.KeyCode == Keys.F4)
            {
                if (this.lookUpEditDocNoFormat.Visible)
                {
                    this.lookUpEditDocNoFormat.ShowPopup();
                    this.lookUpEditDocNoFormat.Focus();
                    e.Handled = true;
                }

            }
        }

        private void lookUpEditDocNoFormat_EditValueChanged(object sender, EventArgs e)
        {
            this.SetWindowCaption();
        }

        private void btnPreview_Preview(object sender, PrintEventArgs e)
        {
            // Requires the preview right. When the printed-document access policy is on and the
            // document has been printed before (PrintCount greater than 0), it also needs the
            // printed-preview right, confirmed through a localized message.
            if (!myAPDeposit.Command.UserAuthentication.AccessRight.IsAccessible("AP_DP_DOC_REPORT_PREVIEW", this))
                return;

            if (SystemOptionPolicy.GetOrCreate(this.myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                myAPDeposit.PrintCount > 0)
            {
                if (!myAPDeposit.Command.UserAuthentication.AccessRight.IsAccessible("AP_DP_PRINTED_PREVIEW", this,
                        Localizer.GetString(TelroNex.BaseStringId.ConfirmMessage_PreviewPrintedDocument)))
                {
                    return;
                }
            }

            // Passes the print and export right names, so actions started from the preview window
            // are checked against them.
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(APDepositString.APDeposit, this.myAPDeposit.DocNo),
                "AP_DP_DOC_REPORT_PRINT", "AP_DP_DOC_REPORT_EXPORT", "");
            reportInfo.DocType = "PS";
            reportInfo.DocKey = myAPDeposit.DocKey;
            // Names the table whose print count is updated for this DocKey.
            reportInfo.UpdatePrintCountTableName = "APDeposit";
            reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
            reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);
            reportInfo.EmailAndFaxInfo = APDepositCommand.GetEmailAndFaxInfo(myAPDeposit.DocKey, this.myDBSetting);

            BeforePreviewDocumentEventArgs eventArgs = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey);
            // Runs the BeforePreviewDocument script method with the event args. The args are then
            // stored in Tag, so whatever the script set on them travels with the report info.
            myAPDeposit.myScriptObject.RunMethod("BeforePreviewDocument", new System.Type[] { eventArgs.GetType() }, new object[] { eventArgs });
            reportInfo.Tag = eventArgs;

            ReportTool.PreviewReport("A/P Deposit Document",
                myAPDeposit.Command.GetReportDataSource(myAPDeposit.DocKey), this.myDBSetting, e.DefaultReport, true,
                myAPDeposit.Command.ReportOption, reportInfo);
        }

        private void btnPrint_Print(object sender, PrintEventArgs e)
        {
            // Applies the same two-step access check as preview, using the print rights. It builds
            // the same report info, but has no script hook and no before-print or before-export
            // checks.
            if (!myAPDeposit.Command.UserAuthentication.AccessRight.IsAccessible("AP_DP_DOC_REPORT_PRINT", this))
                return;

            if (SystemOptionPolicy.GetOrCreate(this.myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                myAPDeposit.PrintCount > 0)
            {
                if (!myAPDeposit.Command.UserAuthentication.AccessRight.IsAccessible("AP_DP_PRINTED_PRINT", this,
                        Localizer.GetString(TelroNex.BaseStringId.ConfirmMessage_PrintPrintedDocument)))
                {
                    return;
                }
            }

            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(APDepositString.APDeposit, this.myAPDeposit.DocNo),
                "AP_DP_DOC_REPORT_PRINT", "AP_DP_DOC_REPORT_EXPORT", "");
            reportInfo.DocType = "PS";
            reportInfo.DocKey = myAPDeposit.DocKey;
            reportInfo.UpdatePrintCountTableName = "APDeposit";
            reportInfo.EmailAndFaxInfo = APDepositCommand.GetEmailAndFaxInfo(myAPDeposit.DocKey, this.myDBSetting);
            ReportTool.PrintReport("A/P Deposit Document",
                    myAPDeposit.Command.GetReportDataSource(myAPDeposit.DocKey), this.myDBSetting, e.DefaultReport,
                    myAPDeposit.Command.ReportOption, reportInfo);
        }

        protected override void Dispose(bool disposing)
        {
            // The module listener is removed and the field set to null, so a second Dispose call
            // skips the removal.
            if (myModuleDelegate != null)
            {
                ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.RemoveListener(this.myModuleDelegate);
                myModuleDelegate = null;
            }

            // Lookup handlers are unlinked whether or not disposing is true, but components are
            // disposed only when disposing.
            UnlinkLookupEditEventHandlers();

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void dtedtRefundDate_Validated(object sender, EventArgs e)
        {
            // The refund counterpart of the deposit date check: the refund bank charge tax type
            // column is editable only when refund tax type is allowed and the user holds the
            // edit-tax-type right. Unlike the deposit date handler, it does not refresh the window
            // caption.
            if (myAPDeposit != null)
            {
                bool hasTaxTypeAccessRight = myAPDeposit.Command.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.SYS_BHV_EDIT_TAX_TYPE.ToString());
                this.colBankChargeTaxType1.OptionsColumn.AllowEdit = myAPDeposit.IsAllowRunRefundTaxType & hasTaxTypeAccessRight;
            }
        }
    }
}
