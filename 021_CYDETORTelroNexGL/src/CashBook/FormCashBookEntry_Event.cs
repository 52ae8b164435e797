/*
 * Handles keyboard shortcuts and several form-level events for the cash book entry form. KeyDown
 * dispatches on the modifier combination and the document mode. Ctrl+Shift tab shortcuts work in
 * both modes, edit mode adds save, insert, navigation and detail commands, and view mode allows
 * only Edit and Delete. Most shortcuts press an existing button through PerformClick, so each
 * command's guards and enabled state stay in its click handler. Cancel works as a toggle with
 * access and reconciliation guards, and it writes an activity log entry. The Further Description
 * editor opens a rich-text dialog on the focused detail row. The keep-after-save check box is
 * saved as a user setting on every change.
 */
using System;
using System.Text;


namespace CYDETOR.TelroNex.GL.CashBook
{
    using System;
    using System.Windows.Forms;
	using DevExpress.XtraGrid.Columns;
    using CYDETOR.TelroNex.GL;
    using CYDETOR.TelroNex.Stock;
    using CYDETOR.Localization;
    using CYDETOR.XtraUtils;   
    using CYDETOR.Application;
    using CYDETOR.TelroNex.DragDrop;
    using CYDETOR.TelroNex.ActivityStream;
    using CYDETOR.TelroNex.Document;
    using System.Data;
    using DevExpress.XtraEditors.Controls;
    using TelroNex.Controls;
    using CYDETOR.TelroNex.Data;
    using System.Data.SqlClient;

    partial class FormCashBookEntry
    {
        // Form event
        private void chkedtNextRecord_CheckedChanged(object sender, EventArgs e)
        {
            // The check box state is written to the "CashBookCondition.setting" user setting each
            // time it changes, so the choice carries over to later sessions.
            PersistenceUtil.SaveUserSetting(new CashBookKeepAfterSave()
            {
                CheckKeepAfterSave = chkedtNextRecord.Checked
            }, "CashBookCondition.setting");
        }

        /// <summary>
        /// Allow to use shortcuts.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormCashBookEntry_KeyDown(object sender, KeyEventArgs e)
        {
            // After Cleanup the document is null and no shortcut applies.
            if (myCashBook == null)
                return;

            // Ctrl+Shift is tested before the document mode, so these tab shortcuts work in view
            // mode too. Ctrl+Shift with any key other than M, E or N does nothing, because the
            // else-if chain skips the edit-mode branch.
            if (e.Shift && e.Control)
            {
                if (e.KeyCode == Keys.M)
                {
                    if (tabControl1.SelectedTabPage != this.tabPageMain)
                    {
                        tabControl1.SelectedTabPage = this.tabPageMain;
                    }

                    myGridControl.Focus();
                    // Setting Handled stops the focused control from also processing the key.
                    e.Handled = true;
                    return;
                }
                else if (e.KeyCode == Keys.E)
                {
                    if (tabControl1.SelectedTabPage != this.tabPageExternalLink)
                    {
                        tabControl1.SelectedTabPage = this.tabPageExternalLink;
                    }

                    this.externalLinkBox1.Focus();
                    e.Handled = true;
                    return;
                }
                else if (e.KeyCode == Keys.N)
                {
                    if (tabControl1.SelectedTabPage != this.tabPageNote)
                    {
                        tabControl1.SelectedTabPage = this.tabPageNote;
                    }

                    this.memoEdtNote.Focus();
                    e.Handled = true;
                    return;
                }
            }
            else if (myCashBook.Action != CashBookAction.View)
            {
                // Keys pressed without any modifier: Insert, F3, F8, F7, F6 and F12.
                if (!e.Shift && !e.Control && !e.Alt)
                {
                    //Insert New Detail
                    if (e.KeyCode == Keys.Insert)
                    {
                       
                        // Insert appends a detail through AddNewDetail and then moves focus to the
                        // grid so typing can start.
                        AddNewDetail();                       
                        
                      myGridControl.Focus();
                        e.Handled = true;
                        return;
                    }
                    else if (e.KeyCode == Keys.F3)
                    {
                        // F3, F8 and F7 go through the Save, Save-Preview and Save-Print buttons
                        // so each keeps its button's own checks.
                        this.sbtnSave.PerformClick();

                        e.Handled = true;
                        return;
                    }
                    else if (e.KeyCode == Keys.F8)
                    {
                        this.sbtnSavePreview.PerformClick();

                        e.Handled = true;
                        return;
                    }
                    else if (e.KeyCode == Keys.F7)
                    {
                        this.sbtnSavePrint.PerformClick();

                        e.Handled = true;
                        return;
                    }
                    else if (e.KeyCode == Keys.F6)
                    {
                        // F6 cycles focus by walking up the parents of the active control to find
                        // an enclosing tab page. From tab-page content it goes to the header's
                        // mruEditDealWith. From the payment grid it goes to the selected tab's
                        // main control. From anywhere else it goes to the payment grid. If the
                        // target cannot take focus, nothing moves.
                        Control control = ActiveControl;

                        while (control != null && !(control is DevExpress.XtraTab.XtraTabPage))
                        {
                            control = control.Parent;
                        }

                        if (control == null)
                        {
                            if (this.ActiveControl == myPaymentGridControl)
                            {
                                if (this.tabControl1.SelectedTabPage == this.tabPageMain) // Press F6 when main
                                {
                                    if (myGridControl.CanFocus)
                                    {
                                        myGridControl.Focus();
                                        return;
                                    }
                                }
                                else if (this.tabControl1.SelectedTabPage == this.tabPageExternalLink)
                                {
                                    if (this.externalLinkBox1.CanFocus)
                                    {
                                        this.externalLinkBox1.Focus();
                                        return;
                                    }
                                }
                                else
                                {
                                    if (this.memoEdtNote.CanFocus)
                                    {
                                        this.memoEdtNote.Focus();
                                        return;
                                    }
                                }
                            }
                            else
                            {
                                if (myPaymentGridControl.CanFocus)
                                {
                                    myPaymentGridControl.Focus();
                                    return;
                                }
                            }
                        }
                        else
                        {
                            if ((this.mruEditDealWith.CanFocus))
                            {
                                this.mruEditDealWith.Focus();
                                return;
                            }
                        }
                    }
                    else if (e.KeyCode == Keys.F12 && sbtnRangeSet.Enabled)
                    {
                        //Call code...
                        sbtnRangeSet.PerformClick();
                        // F12 is acted on only while the range-set button is enabled.
                        e.Handled = true;
                        return;
                    }
                }
                else if (e.Control && e.Alt)
                {
                    // Ctrl+Alt is tested before Ctrl alone, so Ctrl+Alt combinations never reach
                    // the Ctrl branch below. Ctrl+Alt+A selects every detail row.
                    if (e.KeyCode == Keys.A)
                    {
                        this.gridViewCashBookDetail.SelectAll();
                        myGridControl.Focus();
                        e.Handled = true;                        
                        return;
                    }
                }
                else if (e.Alt && e.Shift)
                {
                    // Move cursor to previous row
                    if (e.KeyCode == Keys.Up && this.sbtnUp.Enabled)
                    {
                        // Call code...                        
                        this.sbtnUp.PerformClick();

                        // When the up or down button is disabled, the key is left unhandled.
                        e.Handled = true;
                        return;
                    }
                    // Move cursor to next row
                    if (e.KeyCode == Keys.Down && this.sbtnDown.Enabled)
                    {
                        // Call code...
                        this.sbtnDown.PerformClick();

                        e.Handled = true;
                        return;
                    }
                }
                else if (e.Control)
                {
                    //Delete Detail
                    if (e.KeyCode == Keys.Delete)
                    {
                        //Call code...
                        //if btnDeleteDTL binding enable is set to false, this keydown event still fire. so we need check the enable value.
                        if (sbtnDeleteDTL.Enabled)
                        {
                            this.sbtnDeleteDTL.PerformClick();

                            e.Handled = true;
                        }
                        // Ctrl+Delete returns whether or not the button was enabled, so no later
                        // Ctrl branch sees it.
                        return;
                    }
                    //Insert Detail
                    else if (e.KeyCode == Keys.Insert)
                    {
                        //Call code...
                        InsertDetailBefore();
                        
                        // Ctrl+Insert adds a row through InsertDetailBefore and then refocuses the
                        // grid.
                        myGridControl.Focus();
                        e.Handled = true;
                        return;
                    }
                    //Undo
                    else if (e.KeyCode == Keys.Z)
                    {
                        if (sbtnUndo.Enabled)
                        {
                            //Call code...
                            this.sbtnUndo.PerformClick();

                            e.Handled = true;
                        }
                        // With undo disabled, Ctrl+Z is not marked handled, so the focused control
                        // still receives it.
                        return;
                    }
                    else if (e.KeyCode == Keys.F)
                    {
                        // The handler is called directly with null event args, which it does not
                        // read; Ctrl+F opens the rich-text editor for the focused row.
                        this.repositoryItemButtonEditLongDescription_ButtonPressed(this.repositoryItemButtonEditFurtherDescription, null); //Note! myCashBook.DataTableDetai.Rows.Count == 0 checked in this method.
                        e.Handled = true;
                        return;
                    }
                    else if (e.KeyCode == Keys.G)
                    {
                        // Ctrl+G opens the tax detail editor the same way, with null args.
                        this.repositoryItemButtonEditTaxDetail_ButtonPressed(this.repositoryItemButtonEditTaxDetail, null); //Note! myCashBook.DataTableDetai.Rows.Count == 0 checked in this method.
                        e.Handled = true;
                        return;
                    }
                }
            }
            else
            {
                // In view mode only F2 and Delete act, each only while its button is enabled.
                // Delete goes through sbtnDelete_Click, so all of its guards still run.
                if (e.KeyCode == Keys.F2 && sbtnEdit.Enabled)
                {
                    this.sbtnEdit.PerformClick();
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.Delete && sbtnDelete.Enabled)
                {
                    this.sbtnDelete.PerformClick();
                    e.Handled = true;
                }
            }
        }



        /// <summary>
        /// Focus first control.
        /// </summary>
        /// <remarks>
        /// <para>Used to focus first control only when opened, but focus nothing when activated from other forms.</para>
        /// </remarks>
        private void FormCashBookEntry_Activated(object sender, EventArgs e)
        {
            // On a later activation, such as returning from another form, lookups are refreshed
            // and focus is left where it was. Only the first activation focuses the first control.
            if (myHasDeactivated)
            {
                RefreshLookupEdit();
            }
            else
            {
                FocusFirstControl();
            }
        }

        /// <summary>
        /// Cancel this document.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>
        /// <para>After cancellation, this form will be closed.</para>
        /// <para>If CNL check box is checked, it act as the uncancel function.</para>
        /// </remarks>
        private void btnCancelDoc_Click(object sender, EventArgs e)
        {
            // These guards mirror delete, using the cancel rights.
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_CB_CANCEL", this))
            {
                return;
            }

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && myCashBook.PrintCount > 0 && !myUserAuthentication.AccessRight.IsAccessible("GL_CB_PRINTED_CANCEL", this, Localizer.GetString(BaseStringId.ActionOnPrintedDocument_Cancel)))
            {
                return;
            }

            try
            {
                // CheckForCancel refuses by throwing AppException.
                myCashBook.CheckForCancel();
            }
            catch (AppException ae)
            {
                AppMessage.ShowErrorMessage(this, ae.Message);
                return;
            }

            // The second argument is true when cancelling and false when uncancelling, so the
            // reconciliation check knows which direction is intended.
            if (!BankTransCommand.CheckPaymentTableReconciliationStatus(myDBSetting, !myCashBook.Cancelled, myCashBook.DataTablePayment))
            {
                return;
            }
            string s;
            // One button toggles the state; a cancelled document gets the uncancel prompt.
            if (myCashBook.Cancelled)
            {
                s = Localizer.GetString(CashBookStringId.ConfirmMessage_UncancelCashTransactionAction, myCashBook.DocNo);
            }
            else
            {
                s = Localizer.GetString(CashBookStringId.ConfirmMessage_CancelCashTransactionAction, myCashBook.DocNo);
            }
            if (AppMessage.ShowConfirmMessage(s))
            {
                try
                {
                    string strActivMSg = "";
                    string strperfKey = "";
                    // "PV" for payments and "OR" for everything else is the same key mapping
                    // delete uses, and here it keys the activity log entry.
                    if (myCashBook.DocType == CashBookType.CashPayment)
                    {
                        strperfKey = "PV";
                        strActivMSg = Localizer.GetString(CashBookString.PaymentVoucher, myCashBook.DocNo.ToString());
                    }
                    else
                    {
                        strperfKey = "OR";
                        strActivMSg = Localizer.GetString(CashBookString.ReceiptVoucher, myCashBook.DocNo.ToString());
                    }

                    // The log entry is written only after the state change returns without
                    // throwing.
                    if (myCashBook.Cancelled)
                    {
                        myCashBook.UncancelDocument(myUserAuthentication.LoginUserID);
                        Activity.Log(myDBSetting, strperfKey, myCashBook.DocKey, 0, Localizer.GetString(CashBookString.Uncancel, myUserAuthentication.LoginUserID,strActivMSg), "");
                    }
                    else
                    {
                        myCashBook.CancelDocument(myUserAuthentication.LoginUserID);
                        Activity.Log(myDBSetting, strperfKey, myCashBook.DocKey, 0, Localizer.GetString(CashBookString.Cancel, myUserAuthentication.LoginUserID, strActivMSg), "");
                    }
                    // The form stays open and its controls are refreshed for the new cancelled
                    // state.
                    SetControlState();
                }
                catch (DBConcurrencyException)
                {
                    // Concurrency conflicts are handed to the helper with the "CB" type and this
                    // DocKey.
                    DocumentEditHelper.HandleDBConcurrencyException(myDBSetting, "CB", myCashBook.DocKey);
                }
                catch (AppException ae)
                {
                    AppMessage.ShowErrorMessage(this, ae.Message);
                }
            }
        }

        /// <summary>
        /// Edit long description with rich-text editor.
        /// </summary>
        /// <remarks>
        /// <para>Allow the user to edit rich-text with a visualized rich-text tool.</para>
        /// </remarks>
        private void repositoryItemButtonEditLongDescription_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            // Ensure cell is updated
            GridViewUtils.UpdateData(gridViewCashBookDetail);

            // The row handle is mapped to a data-source index because the editor addresses
            // DataTableDetail by row position. A negative index means no data row is focused, for
            // example in an empty grid, so no editor opens.
            int dataSourceRowIndex = gridViewCashBookDetail.GetDataSourceRowIndex(gridViewCashBookDetail.FocusedRowHandle);
            if (dataSourceRowIndex < 0)
            {
                return;
            }

            // In view mode the editor opens read-only.
            bool allowEdit = !(myCashBook.Action == CashBookAction.View);
            // The dialog edits the FurtherDescription column of that row in place, and the using
            // block disposes it after it closes.
            using (CYDETOR.TelroNex.CommonForms.FormRichTextEditor formRichTextEditor = new CYDETOR.TelroNex.CommonForms.FormRichTextEditor(myDBSetting, myCashBook.DataTableDetail, dataSourceRowIndex, "FurtherDescription", Localizer.GetString(CashBookEntryStringId.FurtherDescription), allowEdit))
            {
                formRichTextEditor.ShowDialog();
            }
        }
    }
}
