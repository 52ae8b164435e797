/*
 * Drives the journal entry form's closing and teardown, its keyboard shortcuts, cancelling and
 * uncancelling the document, and copying detail rows between documents. Closing commits pending
 * edits through AcceptEdit, may ask to save, runs the OnFormClosed script hooks and then Cleanup,
 * which detaches handlers, disposes the undo helpers and sets myJournalEntry to null; many
 * handlers therefore return early when it is null. Outgoing copies are either a clone of
 * JournalEntryDataSet holding the selected grid rows, or the whole dataset; these travel in a
 * DocumentCarrier for drag-drop or as XML text on the clipboard. Incoming data goes through
 * ImportFromDataSet, ImportFromXml or ImportFromTabDelimitedText, and the drop, paste and
 * copy-from actions run through ExecuteWithPauseUndo. The myCanDrag and myLastDragDataSet fields
 * link the grid mouse handlers to the drop handler.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.DragDrop;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.XtraUtils;
using CYDETOR.Localization;
using DevExpress.XtraGrid.Views.Base;
using System.Xml;
using System.IO;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using CYDETOR.Data;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.Controls;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Document;
using DevExpress.XtraTab;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.WinForms;

namespace CYDETOR.TelroNex.GL.JournalEntry
{
    public partial class FormJournalEntry : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// The save prompt appears only when the document is not in View mode, the form is visible
        /// and mySaveInKIV is false. Yes saves and keeps the form open if Save returns false, No
        /// closes without saving, and any other answer such as Cancel keeps the form open.
        /// </summary>
        private void FormJournalEntry_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cleanup sets myJournalEntry to null, so a Closing event that arrives after cleanup
            // returns here.
            if (myJournalEntry == null)
            {
                return;
            }
            if (myJournalEntry.Action != JournalEntryAction.View && this.Visible && !mySaveInKIV)
            {
                // Pending edits in the description editor and the grid's current row are committed
                // first, so IsModified also sees the last value typed.
                this.AcceptEdit();

                if (myJournalEntry.IsModified())
                {
                    this.Activate();

                    DialogResult result = AppMessage.ShowConfirmSaveChangesMessage();

                    if (result == DialogResult.Yes)
                    {
                        // Save returns false on failure, so the close is cancelled and the unsaved
                        // edits stay on screen.
                        e.Cancel = !Save(SaveDocumentAction.Save);
                    }
                    else if (result == DialogResult.No)
                    {
                        e.Cancel = false;
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
            }

            // The script hooks and the teardown run only when the close goes ahead, whether or not
            // a prompt was shown.
            if (!e.Cancel)
            {
                // Run script
                FormClosedEventArgs args1 = new FormClosedEventArgs(this, myJournalEntry);
                // OnFormClosed is raised three times: on the form's script object and on the
                // document's script object with args1, then on the document's script object with a
                // (sender, args2) signature. The second signature also exposes the header panel,
                // the grid and the tab control. Each call passes its parameter types next to its
                // arguments.
                myScriptObject.RunMethod("OnFormClosed", new Type[] { args1.GetType() }, new object[] { args1 });
                myJournalEntry.ScriptObject.RunMethod("OnFormClosed", new Type[] { args1.GetType() }, new object[] { args1 });
                CYDETOR.TelroNex.GL.JournalEntry.FormClosedEventArgs args2 = new CYDETOR.TelroNex.GL.JournalEntry.FormClosedEventArgs(myJournalEntry, this.panelHeader, this.myGridControl, this.tabControl1);
                myJournalEntry.ScriptObject.RunMethod("OnFormClosed", new Type[] { typeof(object), args2.GetType() }, new object[] { this, args2 });

                // Cleanup comes last because it releases myJournalEntry and clears the bindings
                // that the scripts above can still read.
                this.Cleanup();
            }
        }

        /// <summary>
        /// Releases what the form holds, in this order: the timer, the temporary document for an
        /// editing form, the filter option, the journal entry with its event links, the grid and
        /// control bindings, and the two undo helpers. Each released field is set to null, and the
        /// other handlers test myJournalEntry for null.
        /// </summary>
        private void Cleanup()
        {
            // The timer is stopped first so no further ticks fire while the fields below are being
            // released.
            timer1.Enabled = false;

            // Uses the same condition as the save prompt in the Closing handler, so the temporary
            // document is removed only for a visible, editing form that is not in mySaveInKIV
            // mode.
            if (this.Visible && !this.mySaveInKIV && myJournalEntry.Action != JournalEntryAction.View)
            {
                try
                {
                    DeleteTempDocument();
                }
                catch (Exception ex)
                {
                    // A failed delete is only logged, so the rest of the teardown and the close
                    // still go ahead.
                    StandardExceptionHandler.WriteExceptionToErrorLog(ex);
                }
            }


            if (myFilterOption != null)
            {
                // The filter option's back reference to the document is cleared before this form
                // lets go of it.
                myFilterOption.Document = null;
                myFilterOption = null;
            }

            if (myJournalEntry != null)
            {
                // Delegates and the ColumnChanged handler are detached before PrepareForDispose,
                // so no later event from the document reaches this form.
                this.UnlinkDelegate();
                this.myJournalEntry.DataTableDetail.ColumnChanged -= new DataColumnChangeEventHandler(DataTableDetail_ColumnChanged);
                this.myJournalEntry.PrepareForDispose();
                this.myJournalEntry = null;
            }

            // The grid and all control bindings are cut loose so no control still points at tables
            // of the released document.
            myGridControl.DataSource = null;

            CYDETOR.TelroNex.Controls.ControlsHelper.ClearAllDataBinding(this.Controls);

            if (myMasterRecordUndo != null)
            {
                // The CanUndoChanged handler is removed before Dispose; the detail undo helper
                // below is released the same way.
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

        /// <summary>
        /// Each toggle of the checkbox writes its state to the user setting file
        /// "JournalEntryCondition.setting" straight away.
        /// </summary>
        private void chkedtNextRecord_CheckedChanged(object sender, System.EventArgs e)
        {
            TelroNex.PersistenceUtil.SaveUserSetting(new JournalEntryKeepAfterSave
            {
                CheckKeepAfterSave = chkedtNextRecord.Checked
            }, "JournalEntryCondition.setting");
        }

        /// <summary>
        /// Form-level shortcuts. Ctrl+Shift+M, E and N move to the grid, the external link box and
        /// the note in every mode. The other keys depend on Action: edit shortcuts outside View
        /// mode, and edit, preview, print and delete shortcuts in View mode.
        /// </summary>
        private void FormJournalEntry_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (myJournalEntry == null)
            {
                return;
            }
            // This test comes before the Action test, so the Ctrl+Shift navigation keys also work
            // on a document opened only for viewing.
            if (e.Shift && e.Control)
            {
                // Navigate to grid.
                if (e.KeyCode == System.Windows.Forms.Keys.M)
                {
                    // The target page is selected first, because a control on an unselected tab
                    // page is not visible and cannot take focus.
                    if (tabControl1.SelectedTabPage != tabPageMain)
                    {
                        tabControl1.SelectedTabPage = tabPageMain;
                    }
                    myGridControl.Focus();
                    e.Handled = true;
                }
                // Navigate to External Link.
                else if (e.KeyCode == System.Windows.Forms.Keys.E)
                {
                    if (tabControl1.SelectedTabPage != tabPageExternalLink)
                    {
                        tabControl1.SelectedTabPage = tabPageExternalLink;
                    }
                    externalLinkBox1.Focus();
                    e.Handled = true;
                }
                // Navigate to Note.
                else if (e.KeyCode == System.Windows.Forms.Keys.N)
                {
                    if (tabControl1.SelectedTabPage != tabPageNote)
                    {
                        tabControl1.SelectedTabPage = tabPageNote;
                    }
                    memoEdtNote.Focus();
                    e.Handled = true;
                }
            }
            else if (myJournalEntry.Action != JournalEntryAction.View)
            {
                // Keys without modifiers: Insert adds a detail row, F3, F8 and F7 click Save, Save
                // and Preview, and Save and Print, F12 opens range set, and F6 toggles focus
                // between header and tabs.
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
                    else if (e.KeyCode == Keys.F12 && sbtnRangeSet.Enabled)
                    {
                        sbtnRangeSet.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.F6)
                    {
                        Control c = ActiveControl;
                        while (c != null)
                        {
                            if (c is XtraTabPage)
                            {
                                break;
                            }
                            c = c.Parent;
                        }
                        if (c == null)
                        {
                            if (tabControl1.SelectedTabPage == tabPageMain)
                            {
                                if (this.myGridControl.CanFocus)
                                {
                                    this.myGridControl.Focus();
                                    return;
                                }
                            }
                            else if (tabControl1.SelectedTabPage == tabPageExternalLink)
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
                            if (this.mruEdtDescription.CanFocus)
                            {
                                this.mruEdtDescription.Focus();
                                return;
                            }
                        }

                    }
                }
                else if (e.Control && e.Alt)
                {
                    if (e.KeyCode == Keys.A)
                    {
                        gridViewJournalEntryDetail.SelectAll();
                        myGridControl.Focus();
                        e.Handled = true;
                    }
                }
                else if (e.Alt && e.Shift)
                {
                    if (e.KeyCode == Keys.Up)
                    {
                        if (this.sbtnUp.Enabled)
                        {
                            this.sbtnUp.PerformClick();
                            e.Handled = true;
                        }
                    }
                    else if (e.KeyCode == Keys.Down)
                    {
                        if (this.sbtnDown.Enabled)
                        {
                            this.sbtnDown.PerformClick();
                            e.Handled = true;
                        }
                    }
                }
                else if (e.Control)
                {
                    if (e.KeyCode == Keys.Delete)
                    {
                        if (this.sbtnDeleteDTL.Enabled)
                        {
                            this.sbtnDeleteDTL.PerformClick();
                            e.Handled = true;
                        }
                    }
                    else if (e.KeyCode == Keys.Insert)
                    {
                        InsertDetailBefore();
                        myGridControl.Focus();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.Z)
                    {
                        if (this.sbtnUndo.Enabled)
                        {
                            this.sbtnUndo.PerformClick();
                            e.Handled = true;
                        }
                    }
                    else if (e.KeyCode == Keys.F)
                    {
                        // The button handler is called directly with null event args; the further
                        // description handler below does not read its event args.
                        repositoryItemButtonEdit1_ButtonClick(repositoryItemButtonEditFurtherDescription, null);
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.G)
                    {
                        repositoryItemButtonEditTaxDetail_ButtonPressed(repositoryItemButtonEditTaxDetail, null);
                        e.Handled = true;
                    }
                }
            }
            else // Action == View
            {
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

        /// <summary>
        /// Lookup editors are refreshed on reactivation only once myHasDeactivated has been set.
        /// </summary>
        private void FormJournalEntry_Activated(object sender, System.EventArgs e)
        {
            if (myHasDeactivated)
            {
                this.RefreshLookupEdit();
            }
        }

        /// <summary>
        /// For the AccNo column the cell text is replaced with the row's AccNo value as a string;
        /// rows with no DataRow keep the default text.
        /// </summary>
        private void gridViewJournalEntryDetail_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            if (e.Column.FieldName == "AccNo")
            {
                DataRow dr = (DataRow)gridViewJournalEntryDetail.GetDataRow(e.RowHandle);
                if (dr != null)
                {
                    e.DisplayText = dr["AccNo"].ToString();
                }
            }
        }

        /// <summary>
        /// The same button cancels or uncancels depending on Cancelled. It needs GL_JE_CANCEL, plus
        /// GL_JE_PRINTED_CANCEL when the printed-document right option is on and the document has
        /// been printed. CheckForCancel can veto by throwing AppException, and each change that
        /// succeeds is written to the activity log.
        /// </summary>
        private void btnCancelDoc_Click(object sender, System.EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_JE_CANCEL", this))
            {
                return;
            }
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && myJournalEntry.PrintCount > 0)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("GL_JE_PRINTED_CANCEL", this, Localizer.GetString(BaseStringId.Journal_Entry)))
                {
                    return;
                }
            }
            try
            {
                // An AppException here shows its message and stops before any confirmation is
                // asked.
                myJournalEntry.CheckForCancel();
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return;
            }

            string msg;

            if (myJournalEntry.Cancelled)
            {
                msg = Localizer.GetString(JournalEntryStringId.ConfirmMessage_UncancelJournalEntryAction, myJournalEntry.DocNo);
            }
            else
            {
                msg = Localizer.GetString(JournalEntryStringId.ConfirmMessage_CancelJournalEntryAction, myJournalEntry.DocNo);
            }
            if (AppMessage.ShowConfirmMessage(msg))
            {
                try
                {
                    if (myJournalEntry.Cancelled)
                    {
                        myJournalEntry.UncancelDocument(myUserAuthentication.LoginUserID);
                        Activity.Log(myDBSetting, "JE", myJournalEntry.DocKey, 0, Localizer.GetString(JournalEntryString.UncancelJournalEntry, myUserAuthentication.LoginUserID, myJournalEntry.DocNo.ToString()), "");
                    }
                    else
                    {
                        myJournalEntry.CancelDocument(myUserAuthentication.LoginUserID);
                        Activity.Log(myDBSetting, "JE", myJournalEntry.DocKey, 0, Localizer.GetString(JournalEntryString.CancelJournalEntry, myUserAuthentication.LoginUserID, myJournalEntry.DocNo.ToString()), "");
                    }
                    // Control state is refreshed only when the cancel or uncancel succeeded; both
                    // catch branches skip it.
                    SetControlState();
                }
                catch (System.Data.DBConcurrencyException)
                {
                    // A concurrency clash goes to the shared helper for this document key instead
                    // of to a plain error message.
                    DocumentEditHelper.HandleDBConcurrencyException(myDBSetting, "JE", myJournalEntry.DocKey);
                }
                catch (AppException ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                }
            }
        }

        /// <summary>
        /// Commits the header binding's current edit through the description editor's binding
        /// manager, then the grid's current row. A DataException is shown as a message and not
        /// rethrown, so callers carry on with whatever was committed.
        /// </summary>
        private void AcceptEdit()
        {
            try
            {
                if (mruEdtDescription != null)
                {
                    if (mruEdtDescription.BindingManager != null)
                    {
                        mruEdtDescription.BindingManager.EndCurrentEdit();
                    }
                }
                myGridControl.MainView.UpdateCurrentRow();
            }
            catch (DataException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// The schema is written with the data so an XML paste can rebuild the tables. With no
        /// selected rows the result is an empty string.
        /// </summary>
        private string GetSelectedDetailsXml()
        {
            DataSet dataSet = GetSelectedDetailsDataSet();
            if (dataSet != null)
            {
                StringWriter sw = new StringWriter();
                dataSet.WriteXml(sw, XmlWriteMode.WriteSchema);
                return sw.ToString();
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Clone copies the structure of JournalEntryDataSet but no rows, so only Tables[1] is
        /// filled and the detail table must stay at index 1. Example: selected handles {0, 2} give
        /// a dataset whose table at index 1 holds those two rows and whose other tables are empty.
        /// Handles with no DataRow are skipped, and null is returned when nothing is selected.
        /// </summary>
        private DataSet GetSelectedDetailsDataSet()
        {
            AcceptEdit();

            int[] rows = gridViewJournalEntryDetail.GetSelectedRows();
            if (rows == null || rows.Length == 0)
            {
                return null;
            }

            DataSet dataSet = myJournalEntry.JournalEntryDataSet.Clone();
            DataTable dtDetail = dataSet.Tables[1];

            for (int i = 0; i < rows.Length; i++)
            {
                DataRow row = gridViewJournalEntryDetail.GetDataRow(rows[i]);
                if (row != null)
                {
                    dtDetail.ImportRow(row);
                }
            }
            return dataSet;
        }

        /// <summary>
        /// Pressing the mouse on the header starts a drag of the whole live dataset, flagged to be
        /// accepted as a whole document. myLastDragDataSet records it so a drop back onto this form
        /// is ignored.
        /// </summary>
        private void panelHeader_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (myJournalEntry == null)
            {
                return;
            }
            AcceptEdit();
            this.myLastDragDataSet = myJournalEntry.JournalEntryDataSet;
            DocumentCarrier documentCarrier = new DocumentCarrier(myLastDragDataSet, true);
            this.DoDragDrop(documentCarrier, DragDropEffects.Copy);
        }

        /// <summary>
        /// Only a press inside a data row arms a drag; presses on headers or empty grid space do
        /// not.
        /// </summary>
        private void gridViewJournalEntryDetail_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (gridViewJournalEntryDetail.CalcHitInfo(new Point(e.X, e.Y)).InRow)
            {
                myCanDrag = true;
            }
        }

        /// <summary>
        /// With the left button held and a drag armed, a selection drags a clone of the selected
        /// rows. With no selection the whole dataset is dragged, but the carrier is flagged false,
        /// so the receiver does not take it as a whole document.
        /// </summary>
        private void gridViewJournalEntryDetail_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left && myCanDrag)
            {
                if (myJournalEntry == null)
                {
                    return;
                }
                this.AcceptEdit();
                if (gridViewJournalEntryDetail.SelectedRowsCount == 0)
                {
                    this.myLastDragDataSet = myJournalEntry.JournalEntryDataSet;
                }
                else
                {
                    this.myLastDragDataSet = GetSelectedDetailsDataSet();
                }

                if (myLastDragDataSet != null)
                {
                    DocumentCarrier documentCarrier = new DocumentCarrier(myLastDragDataSet, false);
                    this.DoDragDrop(documentCarrier, DragDropEffects.Copy);
                }
            }
        }

        /// <summary>
        /// Releasing the button disarms the drag that a press on a row armed.
        /// </summary>
        private void gridViewJournalEntryDetail_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            myCanDrag = false;
        }

        /// <summary>
        /// Opening a cell editor disarms the drag, so dragging the mouse inside the editor does not
        /// start a document drag.
        /// </summary>
        private void gridViewJournalEntryDetail_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            myCanDrag = false;
        }

        /// <summary>
        /// Documents in View mode refuse every drop, and otherwise only DocumentCarrier data is
        /// accepted.
        /// </summary>
        private void FormJournalEntry_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if (myJournalEntry.Action == JournalEntryAction.View)
            {
                e.Effect = DragDropEffects.None;
                return;
            }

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
        /// Needs myDropDocCarrier to have been set by the DragDrop handler. The grid is held in
        /// BeginUpdate during the import, and the finally block always reaches EndUpdate, even when
        /// the import throws.
        /// </summary>
        private void Drop()
        {
            gridViewJournalEntryDetail.BeginUpdate();
            try
            {
                myJournalEntry.ImportFromDataSet(myDropDocCarrier.CarriedDataSet, myDropDocCarrier.AcceptWholeDocument);
            }
            finally
            {
                gridViewJournalEntryDetail.EndUpdate();
            }
        }

        private void FormJournalEntry_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(DocumentCarrier)))
            {
                myDropDocCarrier = (DocumentCarrier)e.Data.GetData(typeof(DocumentCarrier));
                // A reference comparison with the last dataset dragged from this form skips
                // self-drops. Both the whole-document drag and the selected-row clone are caught
                // this way.
                if (myLastDragDataSet != myDropDocCarrier.CarriedDataSet)
                {
                    ExecuteWithPauseUndo(new System.Windows.Forms.MethodInvoker(Drop));
                }
            }
        }

        /// <summary>
        /// Copying selected details needs at least one selected row, and the paste items and
        /// barBtnSaveInKIV are enabled only outside View mode.
        /// </summary>
        private void barSubItem1_Popup(object sender, EventArgs e)
        {
            barItemCopySelectedDetails.Enabled = gridViewJournalEntryDetail.SelectedRowsCount > 0;
            barItemPasteItemDetailOnly.Enabled = myJournalEntry.Action != JournalEntryAction.View;
            barItemPasteWholeDocument.Enabled = myJournalEntry.Action != JournalEntryAction.View;
            barBtnSaveInKIV.Enabled = myJournalEntry.Action != JournalEntryAction.View;
        }

        private void barItemCopyWholeDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ClipboardHelper.SetDataObject(myJournalEntry.ExportAsXml());
        }

        private void barItemCopySelectedDetails_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // With nothing selected this places an empty string on the clipboard.
            ClipboardHelper.SetDataObject(GetSelectedDetailsXml());
        }

        /// <summary>
        /// Reading the clipboard can throw, for example while another process holds it, so the
        /// error is shown with a try-again hint. Text is first parsed as XML; on XmlException it is
        /// read as tab-delimited text, and a false result from that shows an invalid-format
        /// message. Non-text clipboard content is ignored without a message.
        /// </summary>
        private void PasteFromClipboard(bool wholeDocument)
        {
            IDataObject dataObject;

            try
            {
                dataObject = Clipboard.GetDataObject();
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message + Localizer.GetString(JournalEntryStringId.ErrorMessage_PleaseTryAgain));
                return;
            }

            if (dataObject.GetDataPresent(DataFormats.UnicodeText))
            {
                string s = (string)dataObject.GetData(DataFormats.UnicodeText);

                try
                {
                    // wholeDocument only affects the XML path; the tab-delimited import does not
                    // receive it.
                    myJournalEntry.ImportFromXml(s, wholeDocument);
                }
                catch (XmlException)
                {
                    try
                    {
                        if (!myJournalEntry.ImportFromTabDelimitedText(s))
                        {
                            AppMessage.ShowMessage(this, Localizer.GetString(JournalEntryStringId.ShowMessage_InvalidTextFormat));
                        }
                    }
                    catch (DataAccessException ex)
                    {
                        AppMessage.ShowErrorMessage(this, ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// These parameterless wrappers exist because MethodInvoker takes no arguments, so each
        /// paste mode gets its own method.
        /// </summary>
        private void PasteWholeDocument()
        {
            PasteFromClipboard(true);
        }

        private void barItemPasteWholeDocument_ItemClick(object sender, ItemClickEventArgs e)
        {
            ExecuteWithPauseUndo(new System.Windows.Forms.MethodInvoker(PasteWholeDocument));
        }

        private void PasteItemDetailOnly()
        {
            PasteFromClipboard(false);
        }

        private void barItemPasteItemDetailOnly_ItemClick(object sender, ItemClickEventArgs e)
        {
            ExecuteWithPauseUndo(new System.Windows.Forms.MethodInvoker(PasteItemDetailOnly));
        }

        private void barSubItem2_Popup(object sender, EventArgs e)
        {
            this.barItemCopyFrom.Enabled = myJournalEntry.Action != JournalEntryAction.View;
        }

        /// <summary>
        /// Only the first selected document key is used; that document is loaded through
        /// Command.View and imported as a whole document. The AfterCopyFromOtherDocument hook then
        /// runs on the form's script object and on the document's script object. The dialog is
        /// disposed when the using block ends.
        /// </summary>
        private void CopyFrom()
        {
            using (FormJournalEntrySearch frm = new FormJournalEntrySearch(myJournalEntry.Command, myDBSetting,
                Localizer.GetString(JEStringId.CopyFromOtherJE), false))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    long docKey = frm.SelectedDocKeys[0];
                    JournalEntry journalEntry = (JournalEntry)myJournalEntry.Command.View(docKey);
                    myJournalEntry.ImportFromDataSet(journalEntry.JournalEntryDataSet, true);

                    FormJournalEntry.AfterCopyFromOtherDocumentEventArgs args = new FormJournalEntry.AfterCopyFromOtherDocumentEventArgs(myJournalEntry, journalEntry);
                    myScriptObject.RunMethod("AfterCopyFromOtherDocument", new Type[] { args.GetType() }, new object[] { args });
                    myJournalEntry.ScriptObject.RunMethod("AfterCopyFromOtherDocument", new Type[] { args.GetType() }, new object[] { args });
                }
            }
        }

        /// <summary>
        /// reportInfo.Tag must hold a BeforePreviewDocumentEventArgs, otherwise the cast throws.
        /// The printed-document check reads the stored print count for reportInfo.DocKey from the
        /// database, not the in-memory PrintCount.
        /// </summary>
        private bool CheckBeforePrint(CYDETOR.TelroNex.Report.ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint)
            {
                return false;
            }

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && DocumentHelper.GetDocumentPrintCount(myDBSetting, "JE", reportInfo.DocKey) > 0)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("GL_JE_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.Document)))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Mirrors CheckBeforePrint, but tests AllowExport and the GL_JE_PRINTED_EXPORT right.
        /// </summary>
        private bool CheckBeforeExport(CYDETOR.TelroNex.Report.ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport)
            {
                return false;
            }

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && DocumentHelper.GetDocumentPrintCount(myDBSetting, "JE", reportInfo.DocKey) > 0)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("GL_JE_PRINTED_EXPORT", this, Localizer.GetString(BaseStringId.EditedDocument)))
                {
                    return false;
                }
            }

            return true;
        }

        private void barItemCopyFrom_ItemClick(object sender, ItemClickEventArgs e)
        {
            ExecuteWithPauseUndo(new System.Windows.Forms.MethodInvoker(CopyFrom));
        }

        /// <summary>
        /// Needs GL_JE_NEW. AddNew can return null, and then nothing happens. The new document
        /// receives this document's dataset as a whole document, the AfterCopyToNewDocument hooks
        /// run with the new document first and this one second, and the new document opens in its
        /// own entry form.
        /// </summary>
        private void barItemCopyTo_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("GL_JE_NEW", this))
                {
                    return;
                }
                JournalEntry journalEntry = (JournalEntry)myJournalEntry.Command.AddNew();
                if (journalEntry != null)
                {
                    journalEntry.ImportFromDataSet(myJournalEntry.JournalEntryDataSet, true);

                    FormJournalEntry.AfterCopyToNewDocumentEventArgs args = new FormJournalEntry.AfterCopyToNewDocumentEventArgs(journalEntry, myJournalEntry);
                    myScriptObject.RunMethod("AfterCopyToNewDocument", new Type[] { args.GetType() }, new object[] { args });
                    myJournalEntry.ScriptObject.RunMethod("AfterCopyToNewDocument", new Type[] { args.GetType() }, new object[] { args });

                    FormJournalEntryCmd.StartEntryForm(journalEntry);
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        #region HandleEvent
        /// <summary>
        /// UpdateData commits the grid edits first. The focused row handle is turned into a data
        /// source index, because the editor addresses the DataTable row directly. A negative index,
        /// as when no data row has focus, returns without opening the editor. The text is editable
        /// only outside View mode, and the event args are not read, which lets Ctrl+F pass null.
        /// </summary>
        private void repositoryItemButtonEdit1_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            GridViewUtils.UpdateData(gridViewJournalEntryDetail);
            int rowDSIndex = gridViewJournalEntryDetail.GetDataSourceRowIndex(gridViewJournalEntryDetail.FocusedRowHandle);
            if (rowDSIndex < 0)
            {
                return;
            }
            bool isEditable = (myJournalEntry.Action != JournalEntryAction.View);
            using (FormRichTextEditor frm = new FormRichTextEditor(myDBSetting, myJournalEntry.DataTableDetail, rowDSIndex, "FurtherDescription", Localizer.GetString(JEStringId.FurtherDescription), isEditable))
            {
                frm.ShowDialog();
            }
        }
        /// <summary>
        /// A new focused row updates the detail button states and the tax type lookup for that row.
        /// </summary>
        private void gridViewJournalEntryDetail_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            SetDetailButtonState();
            ChangeTaxTypeLookupEdit();
        }
        private void iUndoMaster_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (myJournalEntry.Action == JournalEntryAction.View)
            {
                return;
            }
            myMasterRecordUndo.Undo();
        }
        /// <summary>
        /// The wait cursor is restored in the finally block even when the undo throws; undo is
        /// ignored in View mode as it is for the master record.
        /// </summary>
        private void sbtnUndo_Click(object sender, System.EventArgs e)
        {
            if (myJournalEntry.Action == JournalEntryAction.View)
            {
                return;
            }
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                gridViewJournalEntryDetail.BeginUpdate();
                myDetailRecordUndo.Undo();
                gridViewJournalEntryDetail.EndUpdate();
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
        }
        private void sbtnSelectAll_Click(object sender, System.EventArgs e)
        {
            this.gridViewJournalEntryDetail.SelectAll();
            myGridControl.Focus();
        }
        /// <summary>
        /// IsAllowRunTaxType is passed on so the range set dialog can limit tax type changes to
        /// what the document allows.
        /// </summary>
        private void sbtnRangeSet_Click(object sender, System.EventArgs e)
        {
            FormJournalEntryRangeSet.RangeSet(this, gridViewJournalEntryDetail, myDBSetting,
                myJournalEntry.IsAllowRunTaxType);
        }
        private void gridViewJournalEntryDetail_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            if (myJournalEntry == null)
            {
                return;
            }
            // Range set is enabled only while editing with at least one selected row; the F12
            // shortcut relies on this state.
            bool isView = (myJournalEntry.Action == JournalEntryAction.View);
            this.sbtnRangeSet.Enabled = !isView && gridViewJournalEntryDetail.SelectedRowsCount > 0;
        }
        /// <summary>
        /// Two separate MRU helpers exist: this one for the header description and the next for the
        /// grid description column.
        /// </summary>
        private void iEditMRU_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMRUHelper.EditMRUItems();
        }
        private void iEditGridDescriptionMRU_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myGridDescriptionMRUHelper.EditMRUItems();
        }
        /// <summary>
        /// The window caption is rebuilt after the document number passes validation, so it shows
        /// the new number.
        /// </summary>
        private void txtEdtDocNo_Validated(object sender, EventArgs e)
        {
            if (myJournalEntry == null)
            {
                return;
            }
            SetWindowCaption();
        }
        #endregion
    }
}
