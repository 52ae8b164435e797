/*
 * Handles deleting, showing and closing the cash book entry form. Delete passes through a chain of
 * guards before anything changes: the access right, the printed-document right, a POS posting
 * link, the document's own CheckForDelete, and the bank reconciliation status. Only after the user
 * confirms does it delete the document and close the form. Showing the form adjusts the bottom
 * buttons and runs OnFormShow on both the form script and the document script. Closing may ask the
 * user to save, then runs OnFormClosed and calls Cleanup, which detaches handlers and drops the
 * form's references to the document, the data bindings and the undo recorders.
 */
using System;
using System.Text;

namespace CYDETOR.TelroNex.GL.CashBook
{
    using System;
    using CYDETOR.Application;
    using CYDETOR.TelroNex.Document;
    using CYDETOR.TelroNex.GL;
    using CYDETOR.Data;
    using CYDETOR.Localization;
    using CYDETOR.TelroNex.SearchFilter;
    using System.Windows.Forms;
    using System.Data;
	
	// Form event
    partial class FormCashBookEntry
    {
        /// <summary>
        /// Mark this document as deleted.
        /// </summary>
        /// <remarks>
        /// <para>After deletion, this form will be closed.</para>
        /// </remarks>
        private void sbtnDelete_Click(object sender, EventArgs e)
        {
            // Each guard below returns early and leaves the document untouched, so a failed check
            // never reaches the confirmation prompt.
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_CB_DELETE", this))
            {
                return;
            }

            // The printed-document right is asked for only when the system option is on and the
            // document has been printed at least once; a PrintCount of 0 skips it.
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && myCashBook.PrintCount > 0 && !myUserAuthentication.AccessRight.IsAccessible("GL_CB_PRINTED_DELETE", this, Localizer.GetString(BaseStringId.ActionOnPrintedDocument_Delete)))
            {
                return;
            }

            // Check if document has been posted from POS posting...
            string posDocKey = myCashBook.DocType == CashBookType.CashReceipt ? "OR" : "PV";
            // Cash receipts are looked up under "OR" and every other type under "PV". A non-empty
            // posting number means the document came from POS posting, so deletion stops and the
            // message names that posting.
            string posPostingDocNo = POSHelper.GetPosPostingDocumentNo(myDBSetting, posDocKey, myCashBook.DocKey);
            if (posPostingDocNo.Length > 0)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(CashBookStringId.ErrorMessage_PostedFromPosPosting_GoPosPosting, posPostingDocNo));
                return;
            }

            try
            {
                // CheckForDelete refuses by throwing AppException; its message is shown and the
                // delete is abandoned.
                myCashBook.CheckForDelete();
            }
            catch (AppException ae)
            {
                AppMessage.ShowErrorMessage(this, ae.Message);
                return;
            }

            // A false result from the reconciliation check on the payment rows aborts the delete.
            if (!BankTransCommand.CheckDeletePaymentTableReconciliationStatus(myDBSetting, myCashBook.DataTablePayment))
            {
                return;
            }

            if (AppMessage.ShowConfirmMessage(Localizer.GetString(CashBookStringId.ConfirmMessage_DeleteCashTransaction, myCashBook.DocNo)))
            {
                try
                {
                    CYDETOR.Data.Convert.ToInt64(myCashBook.DataTableMaster.Rows[0]["DocKey"]);
                    // The success message and Close are reached only if Delete does not throw, so
                    // on failure the form stays open with the document still loaded.
                    myCashBook.Delete();
                    AppMessage.ShowMessage(this, Localizer.GetString(CashBookStringId.ShowMessage_DeleteSuccessfully));
                    this.Close();
                }
                catch (DBConcurrencyException)
                {
                    // DBConcurrencyException means the stored row no longer matches what was
                    // loaded; the helper deals with it and the form stays open.
                    DocumentEditHelper.HandleDBConcurrencyExceptionWhenDeleteDocument();
                }
                catch (AppException ae)
                {
                    AppMessage.ShowErrorMessage(this, ae.Message);
                }
            }
        }

        /// <summary>
        /// Adjust bottom buttons visibility.
        /// </summary>
        /// <remarks>
        /// <para>Adjust them when visible changed.</para>
        /// <para>Run the OnFormShow script methods.</para>
        /// </remarks>
        private void FormCashBookEntry_VisibleChanged(object sender, EventArgs e)
        {
            // VisibleChanged also fires when the form is hidden, so only the transition to visible
            // does any work.
            if (Visible)
            {
                // myCashBook is null once Cleanup has run.
                if (myCashBook == null) // disposed
                    return;
                AdjustBottomButtons();
                FormShowEventArgs ae = new FormShowEventArgs(this, myCashBook);

                // The same event args go first to the form script and then to the document script.
                myScriptObject.RunMethod("OnFormShow", new Type[] { ae.GetType() }, new object[] { ae });
                myCashBook.ScriptObject.RunMethod("OnFormShow", new Type[] { ae.GetType() }, new object[] { ae });
            }
        }

        /// <summary>
        /// Check whether allow to close the form.
        /// </summary>
        /// <remarks>
        /// <para>Ask for saving if the document has been modified.</para>
        /// <para>Run the OnFormClosed script methods.</para>
        /// </remarks>
        private void FormCashBookEntry_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The null check makes a repeated Closing after Cleanup do nothing.
            if (myCashBook == null)
                return;

            // The save prompt applies only to a visible form in edit mode that is not saving in
            // KIV.
            if (myCashBook.Action != CashBookAction.View && Visible && !mySaveInKIV) // Only when current form is visible and in edit mode
            {
                // Pending editor values are committed first so IsModified sees them.
                AcceptEdit();

                if (myCashBook.IsModified())
                {
                    this.Activate(); //this prevent the error "The FormCashBookEntry's FormClosing event handler signaled to cancel the operation, but an Application.ExitThread() was executed.  Do not use exit thread calls, then cancel the close."
                    DialogResult dr = AppMessage.ShowConfirmSaveChangesMessage();
                    if (dr == DialogResult.Yes)
                    {
                        // When the save fails, closing is cancelled so the user's changes stay on
                        // screen.
                        e.Cancel = !this.Save(SaveDocumentAction.Normal);
                    }
                    else
                    {
                        // No closes without saving; any other answer, such as Cancel, keeps the
                        // form open.
                        e.Cancel = !(dr == DialogResult.No);
                    }
                }
            }

            if (!e.Cancel)
            {
                FormClosedEventArgs ae = new FormClosedEventArgs(this, myCashBook);

                myScriptObject.RunMethod("OnFormClosed", new Type[] { ae.GetType() }, new object[] { ae });
                myCashBook.ScriptObject.RunMethod("OnFormClosed", new Type[] { ae.GetType() }, new object[] { ae });


                // A second OnFormClosed overload receives the form as sender, plus args exposing
                // the header panel, the grid and the tab control.
                CYDETOR.TelroNex.GL.CashBook.FormClosedEventArgs ae2 = new CYDETOR.TelroNex.GL.CashBook.FormClosedEventArgs(myCashBook, this.panelHeader, this.myGridControl, this.tabControl1);
                myCashBook.ScriptObject.RunMethod("OnFormClosed", new Type[] { typeof(object), ae2.GetType() }, new object[] { this, ae2 });


                // Cleanup runs after the scripts so they still see a live document.
                Cleanup();
            }
        }

        /// <summary>
        /// Clean up objects to release memory.
        /// </summary>
        /// <remarks>
        /// <para>Release the RecordUndo and BindingManager objects.</para>
        /// </remarks>
        private void Cleanup()
        {
            // The timer is stopped first so a tick cannot touch the document after it is released.
            this.timer1.Enabled = false;// Ensure the timer will not fire any more
            // This uses the same visible, edit-mode and non-KIV condition as the close prompt, so
            // the temporary document is discarded only for edits being abandoned or already saved.
            if (Visible && !mySaveInKIV && myCashBook.Action != CashBookAction.View)
            {
                DeleteTempDocument();
            }
            if (myFilterOption != null)
            {
                myFilterOption.Document = null;
                myFilterOption = null;
            }
            if (myCashBook != null)
            {
                // Delegates and the column handler are removed before PrepareForDispose so the
                // document cannot call back into this form.
                this.UnlinkDelegate();
                myCashBook.DataTableDetail.ColumnChanged -= DataTableDetail_ColumnChanged;
                myCashBook.PrepareForDispose();
                myCashBook = null;
            }            
            // Clearing the grid source and all control bindings stops controls from holding the
            // released tables.
            myGridControl.DataSource = null;
            CYDETOR.TelroNex.Controls.ControlsHelper.ClearAllDataBinding(this.Controls);

            if (myMasterRecordUndo != null)
            {
                // Each recorder is unsubscribed before Dispose so no CanUndoChanged reaches the
                // form during teardown.
                myMasterRecordUndo.CanUndoChanged -= new EventHandler(myMasterRecordUndo_CanUndoChanged);
                myMasterRecordUndo.Dispose();
                myMasterRecordUndo = null;
            }

            if (myDetailRecordUndo != null)
            {
                myDetailRecordUndo.CanUndoChanged -= new EventHandler(myDetailRecordUndo_CanUndoChanged);
                myDetailRecordUndo.Dispose();
                myDetailRecordUndo = null;
            }
        }
    }
}
