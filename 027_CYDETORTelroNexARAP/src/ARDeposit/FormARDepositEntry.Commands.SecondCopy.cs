/*
 * Drives the command side of the AR deposit entry form: the buttons, shortcuts, clipboard,
 * drag-and-drop and menu handlers that act on the shared myARDeposit document and its payment and
 * refund grids. Most handlers first call AcceptEdit so that values still open in editors reach the
 * bound rows before anything reads or exports the document. Document actions (edit, cancel,
 * delete, forfeit/refund) are gated by access-right codes, with an extra right required once the
 * document has been printed and the printed-document option is on. Closing runs the save prompt, a
 * script hook and Cleanup, which releases the document, data bindings and both undo helpers.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Reflection;

using CYDETOR.Application;
using DevExpress.XtraReports.UI;
using CYDETOR.Data;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid;
using CYDETOR.Localization;
using System.IO;
using CYDETOR.TelroNex.WinForms;
using DevExpress.XtraGrid.Columns;
using CYDETOR.TelroNex.ARAP.Report;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.ARAP.ARPayment;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.DragDrop;

namespace CYDETOR.TelroNex.ARAP.ARDeposit
{
    public partial class FormARDepositEntry : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Returns true unless the printed-document option is on and the deposit has been printed
        /// at least once; in that case the user must hold the preview right for a Review action, or
        /// the print right for any other action. Example: PrintCount 0 returns true at once, while
        /// PrintCount 2 with Save asks for AR_DP_PRINTED_PRINT.
        /// </summary>
        private bool CheckPrintedDocument(SaveDocumentAction saveAction)
        {
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                && myARDeposit.PrintCount > 0)
            {
                // Review is the only action that maps to the preview right; every other
                // SaveDocumentAction falls to the print right in the else branch.
                if (saveAction == SaveDocumentAction.Review)
                {

                    if (!myARDeposit.Command.UserAuthentication.AccessRight.IsAccessible("AR_DP_PRINTED_PREVIEW", this, Localizer.GetString(BaseStringId.Code_Printed_Preview)))
                    {
                        return false;
                    }
                }
                else
                {
                    if (!myARDeposit.Command.UserAuthentication.AccessRight.IsAccessible("AR_DP_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.Code_Printed_Print)))
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Commits pending edits before closing so the Closing handler's IsModified check sees
            // them and can offer to save.
            AcceptEdit();
            this.Close();
        }

        #region Grid
        private void DeleteSelectedRows()
        {
            // Removes every selected payment row from the grid's data source, not only the focused
            // row.
            GridViewUtils.DeleteSelectedRows(gridViewPayment);
        }


        private void sbtnDeleteDTL_Click(object sender, EventArgs e)
        {
            // Goes through ExecuteWithPauseUndo, as the other detail edits in this file do.
            this.ExecuteWithPauseUndo(new MethodInvoker(DeleteSelectedRows));
            // Payment totals depend on the remaining detail rows, so they are recomputed once the
            // rows are gone.
            myARDeposit.CalculatePaymentDetails();
        }



        private void MoveUp()
        {
            // Moves the focused payment row one position up, which changes the detail order.
            CYDETOR.XtraUtils.GridViewUtils.MoveUp(gridViewPayment);
        }

        private void sbtnUp_Click(object sender, EventArgs e)
        {
            // Alt+Shift+Up reaches this handler through PerformClick, so the keyboard path and the
            // button share the same code.
            ExecuteWithPauseUndo(new MethodInvoker(MoveUp));
        }

        private void MoveDown()
        {
            CYDETOR.XtraUtils.GridViewUtils.MoveDown(gridViewPayment);
        }

        private void sbtnDown_Click(object sender, EventArgs e)
        {
            ExecuteWithPauseUndo(new MethodInvoker(MoveDown));
        }
        #endregion Grid

        #region Form Initialization, Size and Data Binding
        // -------------------------------------------------------------
        //  Form Initialization
        // -------------------------------------------------------------

        private void FormARDepositEntry_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // A form whose document is already released has nothing to save or clean up.
            if (myARDeposit == null)
            {
                return;
            }
            // View mode never holds unsaved edits, so it skips the save prompt.
            if (myARDeposit.Action != ARDepositAction.View)
            {
                // The prompt is skipped while hidden or when the document is being kept through
                // mySaveInKIV.
                if (Visible && !mySaveInKIV)
                {
                    // Flushes open editors first; without this a value still being typed would not
                    // count as a modification.
                    AcceptEdit();
                    // The form is activated before the prompt so the question appears over this
                    // document's window.
                    if (myARDeposit.IsModified())
                    {
                        this.Activate();
                        DialogResult result = CYDETOR.Application.AppMessage.ShowConfirmSaveChangesMessage();
                        if (result == DialogResult.Yes)
                        {
                            // Yes saves; a failed save cancels the close so the user keeps the
                            // unsaved data.
                            e.Cancel = !Save(false, SaveDocumentAction.Save);
                        }
                        else
                        {
                            // No closes without saving; any other answer, such as Cancel, keeps
                            // the form open.
                            e.Cancel = (result == DialogResult.No) ? false : true;
                        }
                    }
                }
            }

            // The script hook and Cleanup run only when the close is going ahead, because Cleanup
            // releases the document.
            if (e.Cancel == false)
            {
                FormClosedEventArgs formClosedEventArgs = new FormClosedEventArgs(myARDeposit, panelHeader, myGridControl, tabControl1);
                // Calls the document script's OnFormClosed(object, FormClosedEventArgs) by
                // reflection, passing the form plus its header panel, grid and tab control.
                myARDeposit.ScriptObject.RunMethod("OnFormClosed", new Type[] { typeof(object), formClosedEventArgs.GetType() }, new object[] { this, formClosedEventArgs });
                Cleanup();
            }
        }

        /// <summary>
        /// Tears down the form's state after a confirmed close; it reads myARDeposit before
        /// releasing it, so it must run while the document is still set.
        /// </summary>
        private void Cleanup()
        {
            // Stops the timer first so its tick cannot touch the document while it is being
            // released.
            timer1.Enabled = false;
            if (Visible && 
                !mySaveInKIV &&
                myARDeposit.Action != ARDepositAction.View)
            {
                try
                {
                    // Errors in DeleteTempDocument are written to the error log instead of shown,
                    // so a failure here does not stop the form from closing.
                    DeleteTempDocument();
                }
                catch (Exception ex)
                {
                    StandardExceptionHandler.WriteExceptionToErrorLog(ex);
                }
            }
            if (myARDeposit != null)
            {
                // The document is prepared for disposal and the field set to null; later handlers
                // then see null and return early.
                myARDeposit.PrepareForDispose();
                myARDeposit = null;
            }
            // Unbinding the grid and every control stops the UI from reading the released data.
            myGridControl.DataSource = null;
            CYDETOR.TelroNex.Controls.ControlsHelper.ClearAllDataBinding(Controls);
            if (myMasterRecordUndo != null)
            {
                // The event handler is detached before Dispose so the undo helper no longer calls
                // back into this form.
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
        #endregion Form Initialization, Size and Data Binding

        #region Form Keyboard Event
        /// <summary>
        /// Handles form shortcuts: Ctrl+Shift+letter switches tabs in any mode, then edit-only and
        /// view-only keys follow; buttons are triggered through PerformClick and only when enabled,
        /// so a shortcut cannot bypass a disabled button.
        /// </summary>
        private void myGridControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (myARDeposit == null)
            {
                return;
            }
            // Tab switching is tested before the mode check, so it also works in View mode.
            if (e.Shift && e.Control)
            {
                ////Navigate among tabpages
                if (e.KeyCode == Keys.M)
                {
                    // Each tab key selects the page only if it is not already current and then
                    // focuses a control on it.
                    if (tabControl1.SelectedTabPage != tabPageMain)
                    {
                        tabControl1.SelectedTabPage = tabPageMain;
                    }
                    myGridControl.Focus();
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.E)
                {
                    if (tabControl1.SelectedTabPage != tabPageExternalLink)
                    {
                        tabControl1.SelectedTabPage = tabPageExternalLink;
                    }
                    externalLinkBox1.Focus();
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.N)
                {
                    if (tabControl1.SelectedTabPage != tabPageNote)
                    {
                        tabControl1.SelectedTabPage = tabPageNote;
                    }
                    memoEdtNote.Focus();
                    e.Handled = true;
                }
                if (e.KeyCode == Keys.D)
                {
                    if (tabControl1.SelectedTabPage != tabPageDebtor)
                    {
                        tabControl1.SelectedTabPage = tabPageDebtor;
                    }
                    txtedtPhone.Focus();
                    e.Handled = true;
                }
                // The refund/forfeited tab is reachable only after it has been made visible, as
                // btnForfeitedRefund_Click does.
                if (e.KeyCode == Keys.F && tabPageRefundForfeited.PageVisible)
                {
                    if (tabControl1.SelectedTabPage != tabPageRefundForfeited)
                    {
                        tabControl1.SelectedTabPage = tabPageRefundForfeited;
                    }
                    txtedtPhone.Focus();
                    e.Handled = true;
                }

            }
            else if (myARDeposit.Action != ARDepositAction.View)
            { ////Action in Insert and Edit mode
                // Plain keys with no modifier: Insert adds a detail row, F3/F8/F7 click save,
                // save-preview and save-print, and F6 moves focus.
                if (!e.Shift && !e.Control && !e.Alt)
                {
                    if (e.KeyCode == Keys.Insert)
                    {
                        AddNewDetail();
                        myGridControl.Focus();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.F3)
                    {
                        sbtnSave.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.F8)
                    {
                        sbtnSavePreview.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.F7)
                    {
                        sbtnSavePrint.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.F6)
                    {
                        // F6 toggles focus between the payment grid and the payment method lookup;
                        // from any other control it returns to the grid on the main tab.
                        if (ActiveControl == myGridControl)
                        {
                            if (lePaymentMethod.CanFocus)
                            {
                                lePaymentMethod.Focus();
                            }
                        }
                        else
                        {
                            if (tabControl1.SelectedTabPage != tabPageMain)
                            {
                                tabControl1.SelectedTabPage = tabPageMain;
                            }
                            if (myGridControl.CanFocus)
                            {
                                myGridControl.Focus();
                            }
                        }
                    }
                }
                else if (e.Control && e.Alt)
                {
                    // Ctrl+Alt+A selects every payment row and leaves focus in the grid.
                    if (e.KeyCode == Keys.A)
                    {
                        gridViewPayment.SelectAll();
                        myGridControl.Focus();
                        e.Handled = true;
                    }
                }
                else if (e.Alt && e.Shift)
                {
                    if (e.KeyCode == Keys.Up)
                    {
                        if (sbtnUp.Enabled)
                        {
                            sbtnUp.PerformClick();
                            e.Handled = true;
                        }
                    }
                    else if (e.KeyCode == Keys.Down)
                    {
                        if (sbtnDown.Enabled)
                        {
                            sbtnDown.PerformClick();
                            e.Handled = true;
                        }
                    }
                }
                else if (e.Control)
                {
                    // Ctrl+Delete deletes selected rows through the delete button, so its Enabled
                    // state still applies.
                    if (e.KeyCode == Keys.Delete)
                    {
                        if (sbtnDeleteDTL.Enabled)
                        {
                            sbtnDeleteDTL.PerformClick();
                            e.Handled = true;
                        }
                    }
                    else if (e.KeyCode == Keys.Insert)
                    {
                        // Ctrl+Insert inserts a new row before the focused one.
                        InsertDetailBefore();
                        myGridControl.Focus();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.Z)
                    {
                        if (sbtnUndo.Enabled)
                        {
                            sbtnUndo.PerformClick();
                            e.Handled = true;
                        }
                    }
                    else if (e.KeyCode == Keys.F9)
                    {
                        if (sbtnFindDebtor.Enabled)
                        {
                            sbtnFindDebtor.PerformClick();
                            e.Handled = true;
                        }
                    }
                }
            }
            else
            { ////Action in View mode
                // In View mode the keys map to edit, preview, print and delete, each only when its
                // button is enabled.
                if (e.KeyCode == Keys.F2)
                {
                    if (sbtnEdit.Enabled)
                    {
                        sbtnEdit.PerformClick();
                        e.Handled = true;
                    }
                }
                else if (e.KeyCode == Keys.F8)
                {
                    if (btnPreview.Enabled)
                    {
                        btnPreview.PerformClick();
                        e.Handled = true;
                    }
                }
                else if (e.KeyCode == Keys.F7)
                {
                    if (btnPrint.Enabled)
                    {
                        btnPrint.PerformClick();
                        e.Handled = true;
                    }
                }
                else if (e.KeyCode == Keys.Delete)
                {
                    if (sbtnDelete.Enabled)
                    {
                        sbtnDelete.PerformClick();
                        e.Handled = true;
                    }
                }
            }
        }
        #endregion Form Keyboard Event

        #region Edit
        /// <summary>
        /// Pushes pending values into the data: EndCurrentEdit on the header binding, UpdateData on
        /// the refund view, then UpdateCurrentRow on both grids' main views.
        /// </summary>
        private void AcceptEdit()
        {
            try
            {
                if (txtEdtARDepositNo != null && txtEdtARDepositNo.BindingManager != null)
                {
                    // The binding manager check guards against the header control being gone or
                    // unbound, so EndCurrentEdit is only called when there is a binding to end.
                    txtEdtARDepositNo.BindingManager.EndCurrentEdit();
                }
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridViewRefund);
                this.myGridControl.MainView.UpdateCurrentRow();
                this.gridControlRefund.MainView.UpdateCurrentRow();

            }
            catch (DataException ex)
            {
                // A DataException, such as a constraint failing on commit, is shown as a message
                // and not rethrown, so the caller carries on afterwards.
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        #endregion Edit

        #region Copy & Paste
        /// <summary>
        /// Serialises the selected detail rows to XML with the schema embedded, for the clipboard;
        /// returns an empty string when nothing is selected.
        /// </summary>
        private string GetSelectedDetailsXml()
        {
            DataSet selectedDataSet = GetSelectedDetailsDataSet();
            if (selectedDataSet != null)
            {
                StringWriter stream = new StringWriter();
                selectedDataSet.WriteXml(stream, XmlWriteMode.WriteSchema);
                return stream.ToString();
            }
            return "";
        }

        /// <summary>
        /// Builds a DataSet holding only the selected payment rows: Clone copies the document's
        /// table structure without rows, then each selected row is imported into the second table.
        /// </summary>
        private DataSet GetSelectedDetailsDataSet()
        {
            AcceptEdit();
            int[] rows;
            rows = gridViewPayment.GetSelectedRows();
            // No selection returns null, which callers treat as nothing to copy or drag.
            if (rows == null || rows.Length == 0)
            {
                return null;
            }
            DataSet selectedDataSet = myARDeposit.ARDepositDataSet.Clone();
            DataTable dtlTable = selectedDataSet.Tables[1];
            for (int i = 0; i < rows.Length; i++)
            {
                // GetDataRow returns null for handles that are not data rows, such as group rows,
                // so those are skipped.
                System.Data.DataRow dr = gridViewPayment.GetDataRow(rows[i]);
                if (dr != null)
                {
                    // ImportRow copies the row's values into the cloned table, leaving the live
                    // document rows untouched.
                    dtlTable.ImportRow(dr);
                }
            }

            return selectedDataSet;
        }
        #endregion Copy & Paste

        #region Drag & Drop
        private void panelHeader_MouseDown(object sender, MouseEventArgs e)
        {
            if (myARDeposit == null)
            {
                return;
            }            
            AcceptEdit();
            // Remembering the dragged DataSet lets the drop handler recognise and ignore a drop
            // back onto this same form.
            myLastDragDataSet = myARDeposit.ARDepositDataSet;
            // The true flag marks the carrier as a whole document, so a drop imports the header as
            // well as the details.
            this.DoDragDrop(new DocumentCarrier(myLastDragDataSet, true), DragDropEffects.Copy);
        }

        private void gridViewPayment_MouseDown(object sender, MouseEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = gridViewPayment.CalcHitInfo(new System.Drawing.Point(e.X, e.Y));
            // Dragging is armed only when the press lands on a data row; a press on headers or
            // empty space never starts a drag.
            if (hitInfo.InRow)
                myCanDrag = true;
        }

        private void gridViewPayment_MouseUp(object sender, MouseEventArgs e)
        {
            myCanDrag = false;
        }

        private void gridViewPayment_MouseMove(object sender, MouseEventArgs e)
        {
            // A drag starts only while the left button is held after an armed press; myCanDrag is
            // cleared on mouse up and when a cell editor opens.
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left && myCanDrag)
            {
                if (myARDeposit == null)
                {
                    return;
                }
                AcceptEdit();
                if (gridViewPayment.SelectedRowsCount == 0)
                {
                    // With no selection the whole document is dragged, but the carrier below is
                    // still marked details-only.
                    myLastDragDataSet = myARDeposit.ARDepositDataSet;
                }
                else
                {
                    // Each drag builds a new DataSet of the selected rows and stores that same
                    // reference for the self-drop check.
                    myLastDragDataSet = GetSelectedDetailsDataSet();
                }
                if (myLastDragDataSet != null)
                {
                    this.DoDragDrop(new DocumentCarrier(myLastDragDataSet, false), DragDropEffects.Copy);
                }
            }
        }

        private void gridViewPayment_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Opening a cell editor cancels the armed drag so mouse moves during editing do not
            // start a drag.
            myCanDrag = false;
        }

        private void FormARDepositEntry_DragOver(object sender, DragEventArgs e)
        {
            // A document in View mode refuses every drop.
            if (myARDeposit.Action == ARDepositAction.View)
            {
                e.Effect = DragDropEffects.None;
                return;
            }
            // Only DocumentCarrier payloads are accepted, and always as a copy.
            if (e.Data.GetDataPresent(typeof(DocumentCarrier)))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Imports the carried data while both grids suspend redrawing; the finally block ends the
        /// updates even if the import throws.
        /// </summary>
        private void Drop()
        {
            gridViewPayment.BeginUpdate();
            gridViewRefund.BeginUpdate();
            try
            {
                // AcceptWholeDocument decides whether the header is imported or only the detail
                // rows.
                myARDeposit.ImportFromDataSet(myDropDocCarrier.CarriedDataSet, myDropDocCarrier.AcceptWholeDocument);
            }
            finally
            {
                gridViewRefund.EndUpdate();
                gridViewPayment.EndUpdate();
            }
        }

        private void FormARDepositEntry_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(DocumentCarrier)))
            {
                myDropDocCarrier = (DocumentCarrier)e.Data.GetData(typeof(DocumentCarrier));
                // Reference comparison with the last dragged DataSet skips a drop that started in
                // this form, so dragging rows onto their own form adds nothing.
                if (myLastDragDataSet != myDropDocCarrier.CarriedDataSet)
                {
                    ExecuteWithPauseUndo(new MethodInvoker(Drop));
                }
            }
        }
        #endregion Drag & Drop

        private void barSubItem1_Popup(object sender, EventArgs e)
        {
            // Enables copy only with a selection, and the paste and KIV items only when the
            // document is editable.
            barItemCopySelectedDetails.Enabled = gridViewPayment.SelectedRowsCount > 0;
            barItemPasteItemDetailOnly.Enabled = myARDeposit.Action != ARDepositAction.View;
            barItemPasteWholeDocument.Enabled = myARDeposit.Action != ARDepositAction.View;
            barBtnSaveInKIV.Enabled = myARDeposit.Action != ARDepositAction.View;
        }

        private void barItemCopyWholeDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Copies the whole document as XML text, the format PasteFromClipboard reads back.
            ClipboardHelper.SetDataObject(myARDeposit.ExportAsXml());
        }

        private void barItemCopySelectedDetails_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ClipboardHelper.SetDataObject(GetSelectedDetailsXml());
        }

        private void PasteFromClipboard(bool wholeDocument)
        {
            IDataObject data;
            try
            {
                // Opening the clipboard can fail while another process holds it, so the error is
                // shown with a try-again message and the paste stops.
                data = Clipboard.GetDataObject();
            }
            catch (Exception exc)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_PleaseTryAgain, exc.Message));
                return;
            }
			// Only Unicode text is read, expected to be XML produced by ExportAsXml or
			// GetSelectedDetailsXml.
			if (data.GetDataPresent(DataFormats.UnicodeText))
            {
                string xml = (string)data.GetData(DataFormats.UnicodeText);
                try
                {
                    // wholeDocument true imports the header and details, false only the detail
                    // rows.
                    myARDeposit.ImportFromXml(xml, wholeDocument);
                }
                catch (System.Xml.XmlException)
                {

                }
            }

        }

        private void PasteWholeDocument()
        {
            PasteFromClipboard(true);
        }

        private void barItemPasteWholeDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.ExecuteWithPauseUndo(new MethodInvoker(PasteWholeDocument));
        }

        private void PasteItemDetailOnly()
        {
            PasteFromClipboard(false);
        }

        private void barItemPasteItemDetailOnly_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.ExecuteWithPauseUndo(new MethodInvoker(PasteItemDetailOnly));
            // Payment totals are recomputed after a details-only paste because new rows change
            // them.
            myARDeposit.CalculatePaymentDetails();
        }

        private void barSubItem2_Popup(object sender, EventArgs e)
        {
            barItemCopyFrom.Enabled = myARDeposit.Action != ARDepositAction.View;
        }

        private void CopyFrom()
        {
            // Opens the deposit search dialog in a using block so it is disposed once the choice
            // is read.
            using (FormARDepositSearch formSearch = new FormARDepositSearch(myARDeposit.Command, myDBSetting, Localizer.GetString(ARAPStringId.Code_CopyFromOtherARDeposit), false))
            {
                if (formSearch.ShowDialog() == DialogResult.OK)
                {
                    // Only the first selected document key is used, even if the dialog returned
                    // several.
                    long dockey = formSearch.SelectedDocKeys[0];
                    ARDeposit arDeposit = myARDeposit.Command.View(dockey);
                    // The chosen deposit is loaded and imported as a whole document into the one
                    // being edited.
                    myARDeposit.ImportFromDataSet(arDeposit.ARDepositDataSet, true);
                }
            }
        }

        private void barItemCopyFrom_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.ExecuteWithPauseUndo(new MethodInvoker(CopyFrom));
        }

        private void barItemCopyTo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // Copy-to creates a new deposit, so the new-document right is checked before
                // anything is built.
                if (!myARDeposit.Command.UserAuthentication.AccessRight.IsAccessible("AR_DP_NEW", this)) return;

                // AddNew may return null, in which case nothing is imported and no form opens.
                ARDeposit uo = (ARDeposit)myARDeposit.Command.AddNew();
                if (uo != null)
                {
                    // The current document's data is imported whole into the new deposit, which
                    // opens in its own entry form.
                    uo.ImportFromDataSet(myARDeposit.ARDepositDataSet, true);
                    FormARDepositCmd.StartEntryForm(uo, myDBSetting);
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }
        #region Refund
        /// <summary>
        /// Adds a refund row and puts the cursor on it: pending refund edits are committed first,
        /// then the new row is found by its Seq.
        /// </summary>
        private void AddNewRefund()
        {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridViewRefund);
            ARDepositRefundDetail newDetail = myARDeposit.AddRefundDetail();
            for (int i = 0; i < gridViewRefund.RowCount; i++)
            {
                // Rows are matched by Seq because the view may be sorted; for example, a new
                // detail with Seq 4 shown at row 0 gets focused at row 0.
                if (CYDETOR.Data.Convert.ToInt32(gridViewRefund.GetDataRow(i)["Seq"]) == newDetail.Seq)
                {
                    gridViewRefund.FocusedRowHandle = i;
                    gridViewRefund.ClearSelection();
                    gridViewRefund.SelectRow(i);
                    break;
                }
            }
            // Focusing the first visible column lets the user type into the new row straight away.
            if (gridViewRefund.VisibleColumns.Count > 0)
            {
                gridViewRefund.FocusedColumn = gridViewRefund.VisibleColumns[0];
            }
        }
        #endregion
        private void FormARDepositEntry_Activated(object sender, EventArgs e)
        {
            // The first activation focuses the first control; later activations, after
            // myHasDeactivated is set, call RefreshLookupEdit.
            if (myHasDeactivated)
            {
                RefreshLookupEdit();
            }
            else
            {
                FocusFirstControl();
            }
        }

        private void btnForfeitedRefund_Click(object sender, EventArgs e)
        {
            // The forfeit/refund right is checked before the document is switched to edit.
            if (!myARDeposit.Command.UserAuthentication.AccessRight.IsAccessible("AR_DP_FORFEIT_REFUND", this)) return;
            try
            {
                // If Edit fails, the message is shown and no forfeit/refund controls are revealed.
                myARDeposit.Edit();
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                return;
            }
            panelAmount.Visible = true;
            IsForfeitedRefundClick = true;
            // An empty forfeited account is filled from the registry's default AR forfeited
            // account.
            if (myARDeposit.ForFeitedAccNo == "")
            {
                DBRegistry registry = DBRegistry.Create(myDBSetting);
                myARDeposit.ForFeitedAccNo = registry.GetString(new CYDETOR.TelroNex.RegistryID.DefaultAccount.ARForfeitedAccountID());
            }
            if (myARDeposit.RefundDocNo == "")
            {
                // "<<New>>" is placed in an empty refund document number.
                myARDeposit.RefundDocNo = "<<New>>";
            }
            if (!tabPageRefundForfeited.PageVisible)
            {
                tabPageRefundForfeited.PageVisible = true;
            }
            // Shows and selects the refund/forfeited tab, then refreshes control state and the
            // form controls to match the new mode.
            tabControl1.SelectedTabPage = tabPageRefundForfeited;
            this.SetControlState();
            this.InitFormControls();
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (!myARDeposit.Command.UserAuthentication.AccessRight.IsAccessible("AR_DP_EDIT", this)) return;
            // Once printed, editing also needs the printed-edit right when the printed-document
            // option is on.
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                && myARDeposit.PrintCount > 0
                && !myARDeposit.Command.UserAuthentication.AccessRight.IsAccessible("AR_DP_PRINTED_EDIT", this, Localizer.GetString(BaseStringId.Code_Editing)))
            {
                return;
            }

            try
            {
                // Edit switches the document out of View mode; control state, the script hook and
                // the activity log follow only if it succeeds.
                myARDeposit.Edit();
                SetControlState();
                SwitchToEditMode();
                // Logs the edit against the document key, with the login user ID and document
                // number in the message.
                ActivityStream.Activity.Log(myDBSetting, "RS", myARDeposit.DocKey, 0, Localizer.GetString(ARDepositString.EditedARDeposit,
                        myARDeposit.Command.UserAuthentication.LoginUserID, myARDeposit.DocNo), "");
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// Runs the document script's OnSwitchToEditMode with the form and its main controls,
        /// unless the document has been released.
        /// </summary>
        private void SwitchToEditMode()
        {
            if (myARDeposit != null)
            {
                FormEventArgs formClosedEventArgs = new FormEventArgs(myARDeposit, panelHeader, myGridControl, tabControl1);
                myARDeposit.ScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { typeof(object), formClosedEventArgs.GetType() }, new object[] { this, formClosedEventArgs });
            }
        }

        /// <summary>
        /// Toggles cancellation: a cancelled deposit is uncancelled, any other is cancelled, after
        /// rights and bank reconciliation checks.
        /// </summary>
        private void btnCancelDoc_Click(object sender, EventArgs e)
        {
            if (!myARDeposit.Command.UserAuthentication.AccessRight.IsAccessible("AR_DP_CANCEL", this)) return;
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                && myARDeposit.PrintCount > 0
                && !myARDeposit.Command.UserAuthentication.AccessRight.IsAccessible("AR_DP_PRINTED_CANCEL", this, Localizer.GetString(BaseStringId.Code_CancellingDocument)))
            {
                return;
            }
            // The reconciliation check gets true when cancelling and false when uncancelling, and
            // runs for both the payment and the refund tables.
            if (!GL.BankTransCommand.CheckPaymentTableReconciliationStatus(myDBSetting, !myARDeposit.Cancelled, myARDeposit.DataTableDetail)) return;
            if (!GL.BankTransCommand.CheckPaymentTableReconciliationStatus(myDBSetting, !myARDeposit.Cancelled, myARDeposit.DataTableRefund)) return;
            string confirmMsg;
            if (myARDeposit.Cancelled)
            {
                confirmMsg = Localizer.GetString(ARAPStringId.ConfirmMsg_UncanceledARDeposit, myARDeposit.DocNo);
            }
            else
            {
                confirmMsg = Localizer.GetString(ARAPStringId.ConfirmMsg_CancelARDeposit, myARDeposit.DocNo);
            }
            // The confirm text names the action that will happen, chosen from the current
            // Cancelled state.
            if (AppMessage.ShowConfirmMessage(confirmMsg))
            {
                try
                {
                    if (myARDeposit.Cancelled)
                    {
                        myARDeposit.UncancelDocument(myARDeposit.Command.UserAuthentication.LoginUserID);
                        ActivityStream.Activity.Log(myDBSetting, "RS", myARDeposit.DocKey, 0, Localizer.GetString(ARDepositString.UncancelARDeposit,
                            myARDeposit.Command.UserAuthentication.LoginUserID, myARDeposit.DocNo), "");
                    }
                    else
                    {
                        myARDeposit.CancelDocument(myARDeposit.Command.UserAuthentication.LoginUserID);
                        ActivityStream.Activity.Log(myDBSetting, "RS", myARDeposit.DocKey, 0, Localizer.GetString(ARDepositString.CancelARDeposit,
                            myARDeposit.Command.UserAuthentication.LoginUserID, myARDeposit.DocNo), "");
                    }
                    SetControlState();
                }
                catch (DBConcurrencyException)
                {
                    // A concurrency conflict means the saved record changed since it was loaded;
                    // the shared helper handles it for this document key.
                    DocumentEditHelper.HandleDBConcurrencyException(myDBSetting, "ARDeposit", myARDeposit.DocKey);
                }
                catch (AppException ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                }
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (!myARDeposit.Command.UserAuthentication.AccessRight.IsAccessible("AR_DP_DELETE", this)) return;
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                && myARDeposit.PrintCount > 0
                && !myARDeposit.Command.UserAuthentication.AccessRight.IsAccessible("AR_DP_PRINTED_DELETE", this, Localizer.GetString(BaseStringId.Code_DeletingDocument)))
            {
                return;
            }
            // Deletion is blocked if either the payment or the refund table fails the delete
            // reconciliation check.
            if (!GL.BankTransCommand.CheckDeletePaymentTableReconciliationStatus(myDBSetting, myARDeposit.DataTableDetail)) return;
            if (!GL.BankTransCommand.CheckDeletePaymentTableReconciliationStatus(myDBSetting, myARDeposit.DataTableRefund)) return;
            if (AppMessage.ShowConfirmMessage(Localizer.GetString(ARAPStringId.ConfirmMsg_DeleteARDeposit, myARDeposit.DocNo)))
            {
                try
                {
                    myARDeposit.Delete();
                    AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_RecordSuccessfullyDeleted));
                    // The form closes only after a successful delete; on an exception it stays
                    // open.
                    this.Close();
                }
                catch (DBConcurrencyException)
                {
                    DocumentEditHelper.HandleDBConcurrencyExceptionWhenDeleteDocument();
                }
                catch (AppException ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                }
            }
        }

        private void chkedtNextRecord_CheckedChanged(object sender, EventArgs e)
        {
            // Saves the keep-after-save choice to the user setting file at each toggle, so it
            // lasts between sessions.
            ARDepositKeepAfterSave keepAfterSave = new ARDepositKeepAfterSave() { CheckKeepAfterSave = chkedtNextRecord.Checked };
            PersistenceUtil.SaveUserSetting(keepAfterSave, "ARDepositCondition.setting");
        }



        private void sbtnAddRefund_Click(object sender, EventArgs e)
        {
            AddNewRefund();
        }

        private void sbtnDeleteRefund_Click(object sender, EventArgs e)
        {
            // Removes the selected refund rows and recomputes the refund totals from those that
            // remain.
            GridViewUtils.DeleteSelectedRows(gridViewRefund);
            myARDeposit.CalculateRefundDetails();
        }

        private void btnInsertBefore_Click(object sender, EventArgs e)
        {
            // The button runs InsertDetailBefore through ExecuteWithPauseUndo, unlike the
            // Ctrl+Insert shortcut, which calls it directly.
            this.ExecuteWithPauseUndo(new MethodInvoker(InsertDetailBefore));
        }

    }
}
