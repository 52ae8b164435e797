/*
 * Runs the journal entry form's delete and cancel commands, its show and close lifecycle, keyboard
 * shortcuts, drag and drop of detail rows, clipboard copy and paste, copying from or to other
 * journal entries, print and export permission checks, and undo. Almost every handler reads the
 * shared myJournalEntry, and the Action value decides whether editing paths run. On close, the
 * script hooks run first and Cleanup then sets myJournalEntry to null, which is why several
 * handlers check it for null first. Drag sources record myLastDragDataSet so that a drop coming
 * from the same form is ignored. Pasting, dropping and copy-from go through ExecuteWithPauseUndo
 * via parameterless wrappers.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Document;

namespace CYDETOR.TelroNex.GL.JournalEntry
{
    public partial class FormJournalEntry : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Gates run in this order: the delete access right, the printed-document delete right, a
        /// refusal when the entry came from POS posting, CheckForDelete, and then the user's
        /// confirmation. Only after all of them does Delete run and the form close. If any
        /// exception is caught below, the form stays open.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            #region check AccessRight
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_JE_DELETE", this))
                return;
            // The extra printed-delete right is checked only when the system option is on and the
            // entry has been printed at least once; with PrintCount 0 this whole condition is
            // false and deletion continues.
            if (
                SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                myJournalEntry.PrintCount > 0 &&
                !myUserAuthentication.AccessRight.IsAccessible("GL_JE_PRINTED_DELETE", this, Localizer.GetString(BaseStringId.DeleteDisabled))
            )
                return;
            #endregion

            // A non-empty REF means this entry was generated by a POS posting document, so
            // deletion is refused and the message names that document.
            string REF = POSHelper.GetPosPostingDocumentNo(myDBSetting, "JE", myJournalEntry.DocKey);
            if (REF.Length > 0)
            {
                AppMessage.ShowErrorMessage(this,
                    Localizer.GetString(JournalEntryStringId.ErrorMessage_PostedFromPosPosting_GoPosPosting, REF)
                );
                return;
            }

            try
            {
                // CheckForDelete signals a refusal by throwing AppException. Its message is shown
                // and nothing is deleted.
                myJournalEntry.CheckForDelete();
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return;
            }

            if (AppMessage.ShowConfirmMessage(Localizer.GetString(JournalEntryStringId.ConfirmMessage_DeleteJournalEntry, myJournalEntry.DocNo)))
            {
                try
                {
                    CYDETOR.Data.Convert.ToInt64(myJournalEntry.DataTableMaster.Rows[0]["DocKey"]);
                    myJournalEntry.Delete();
                    // Only a successful Delete reaches this message and the Close call; Close then
                    // runs FormJournalEntry_Closing and Cleanup.
                    AppMessage.ShowMessage(this, Localizer.GetString(JournalEntryStringId.ShowMessage_DeleteSuccessfully));
                    this.Close();
                }
                catch (DBConcurrencyException)
                {
                    // Reached when the stored record no longer matches the one loaded, for example
                    // after another user changed it; the helper takes no document arguments here,
                    // unlike the cancel path.
                    CYDETOR.TelroNex.Document.DocumentEditHelper.HandleDBConcurrencyExceptionWhenDeleteDocument();
                }
                catch (AppException ex)
                {
                    AppMessage.ShowErrorMessage(ex.Message);
                }
            }
        }

        /// <summary>
        /// Runs only when the form becomes visible and a document is loaded. The OnFormShow hook is
        /// raised on the form's script object first and then on the document's script object.
        /// </summary>
        private void FormJournalEntry_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                if (myJournalEntry == null)
                    return;
                AdjustBottomButtons();

                FormShowEventArgs args = new FormShowEventArgs(this, myJournalEntry);
                myScriptObject.RunMethod("OnFormShow", new Type[] { args.GetType() }, new object[] { args });
                myJournalEntry.ScriptObject.RunMethod("OnFormShow", new Type[] { args.GetType() }, new object[] { args });
            }
        }

        /// <summary>
        /// While editing (not View), visible and not saved in KIV, a modified entry triggers a save
        /// prompt. Yes saves and keeps the form open if Save returns false, No closes without
        /// saving, and any other answer cancels the close. If the close is not cancelled, the
        /// OnFormClosed hooks run and then Cleanup.
        /// </summary>
        private void FormJournalEntry_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (myJournalEntry == null)
                return;

            if (myJournalEntry.Action != JournalEntryAction.View && Visible && !mySaveInKIV)
            {
                // Pending edits in the description box and the grid row are committed first, so
                // IsModified also sees a change the user has not yet left.
                AcceptEdit();
                if (myJournalEntry.IsModified())
                {
                    this.Activate();
                    DialogResult result = AppMessage.ShowConfirmSaveChangesMessage();
                    if (result == DialogResult.Yes)
                        e.Cancel = !Save(CYDETOR.TelroNex.Document.SaveDocumentAction.Default);
                    else
                        e.Cancel = !(result == DialogResult.No);
                }
            }

            if (!e.Cancel)
            {
                // Three hook calls follow. The nested FormClosedEventArgs goes to both script
                // objects with a one-argument signature. The namespace-level FormClosedEventArgs,
                // which carries the header panel, grid and tab control, goes only to the document
                // script with a (sender, args) signature. They run before Cleanup, so the document
                // and controls still exist.
                FormJournalEntry.FormClosedEventArgs args = new FormJournalEntry.FormClosedEventArgs(this, myJournalEntry);
                myScriptObject.RunMethod("OnFormClosed", new Type[] { args.GetType() }, new object[] { args });
                myJournalEntry.ScriptObject.RunMethod("OnFormClosed", new Type[] { args.GetType() }, new object[] { args });

                CYDETOR.TelroNex.GL.JournalEntry.FormClosedEventArgs e2 = 
                    new CYDETOR.TelroNex.GL.JournalEntry.FormClosedEventArgs(myJournalEntry, panelHeader, myGridControl, tabControl1);
                myJournalEntry.ScriptObject.RunMethod("OnFormClosed", new Type[] { typeof(object), e2.GetType() }, new object[] { this, e2 });

                Cleanup();
            }
        }

        private void Cleanup()
        {
            // The timer is stopped before the document reference is released below.
            timer1.Enabled = false;

            // The temporary document is deleted under the same conditions that trigger the
            // close-time save prompt: visible, not saved in KIV and not in View mode.
            if (Visible && !mySaveInKIV && myJournalEntry.Action != JournalEntryAction.View)
            {
                DeleteTempDocument();
            }

            // The filter option's Document is cleared before the field itself is set to null.
            if (myFilterOption != null) { myFilterOption.Document = null; myFilterOption = null; }
            if (myJournalEntry != null)
            {
                // The delegates and the ColumnChanged handler are removed before
                // PrepareForDispose, so the detail table no longer calls
                // DataTableDetail_ColumnChanged on this form.
                UnlinkDelegate();
                myJournalEntry.DataTableDetail.ColumnChanged -= new DataColumnChangeEventHandler(DataTableDetail_ColumnChanged);
                myJournalEntry.PrepareForDispose();
                myJournalEntry = null;
            }
            myGridControl.DataSource = null;
            CYDETOR.TelroNex.Controls.ControlsHelper.ClearAllDataBinding(this.Controls);
            // Each undo object has its CanUndoChanged handler removed before Dispose and is then
            // set to null, so a second Cleanup call skips it.
            if (myMasterRecordUndo != null)
            {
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

        private void chkedtNextRecord_CheckedChanged(object sender, EventArgs e)
        {
            // Every toggle of the keep-after-save checkbox is written straight to the user setting
            // file, with no separate save step.
            PersistenceUtil.SaveUserSetting(
                new JournalEntryKeepAfterSave { CheckKeepAfterSave = chkedtNextRecord.Checked },
                "JournalEntryCondition.setting"
            );
        }

        /// <summary>
        /// Maps shortcut keys onto form commands. Every shortcut that acts sets e.Handled and
        /// returns at once; keys that match nothing, or whose button is disabled, are left
        /// unhandled.
        /// </summary>
        private void FormJournalEntry_KeyDown(object sender, KeyEventArgs e)
        {
            if (myJournalEntry == null)
                return;

            // Ctrl+Shift is tested before Action, so the M (main grid), E (external link) and N
            // (note) tab jumps also work in View mode. Other Ctrl+Shift keys do nothing.
            if (e.Shift && e.Control)
            {
                if (e.KeyCode == Keys.M)
                {
                    if (tabControl1.SelectedTabPage != tabPageMain)
                        tabControl1.SelectedTabPage = tabPageMain;
                    myGridControl.Focus();
                    e.Handled = true;
                    return;
                }
                else if (e.KeyCode == Keys.E)
                {
                    if (tabControl1.SelectedTabPage != tabPageExternalLink)
                        tabControl1.SelectedTabPage = tabPageExternalLink;
                    externalLinkBox1.Focus();
                    e.Handled = true;
                    return;
                }
                else if (e.KeyCode == Keys.N)
                {
                    if (tabControl1.SelectedTabPage != tabPageNote)
                        tabControl1.SelectedTabPage = tabPageNote;
                    memoEdtNote.Focus();
                    e.Handled = true;
                    return;
                }
            }
            else if (myJournalEntry.Action != JournalEntryAction.View)
            {
                // Unmodified keys in edit mode: Insert appends a detail row, F3 saves, F8 saves
                // and previews, F7 saves and prints, F12 runs range set only when its button is
                // enabled, and F6 moves focus.
                if (!e.Shift && !e.Control && !e.Alt)
                {
                    if (e.KeyCode == Keys.Insert)
                    {
                        // Insert alone calls AddNewDetail, whereas Ctrl+Insert further down calls
                        // InsertDetailBefore.
                        AddNewDetail();
                        myGridControl.Focus();
                        e.Handled = true;
                        return;
                    }
                    if (e.KeyCode == Keys.F3)
                    {
                        // PerformClick sends the shortcut through the button's own Click handler,
                        // so the same checks apply as for a mouse click.
                        sbtnSave.PerformClick();
                        e.Handled = true;
                        return;
                    }
                    if (e.KeyCode == Keys.F8)
                    {
                        sbtnSavePreview.PerformClick();
                        e.Handled = true;
                        return;
                    }
                    if (e.KeyCode == Keys.F7)
                    {
                        sbtnSavePrint.PerformClick();
                        e.Handled = true;
                        return;
                    }
                    if (e.KeyCode == Keys.F12 && sbtnRangeSet.Enabled)
                    {
                        sbtnRangeSet.PerformClick();
                        e.Handled = true;
                        return;
                    }
                    // F6 walks up from the active control until it reaches an XtraTabPage. If none
                    // is found (focus is outside the tab control), focus goes to the grid, the
                    // external link box or the note, depending on the selected tab. If one is
                    // found, focus goes back to mruEdtDescription. F6 never sets e.Handled.
                    if (e.KeyCode == Keys.F6)
                    {
                        Control ctrl = this.ActiveControl;
                        while (ctrl != null && !(ctrl is DevExpress.XtraTab.XtraTabPage))
                            ctrl = ctrl.Parent;

                        if (ctrl == null)
                        {   // controls outside the tabcontrol
                            if (tabControl1.SelectedTabPage == tabPageMain)
                            {
                                if (myGridControl.CanFocus)
                                {
                                    myGridControl.Focus();
                                    return;
                                }
                            }
                            else if (tabControl1.SelectedTabPage == tabPageExternalLink)
                            {
                                if (externalLinkBox1.CanFocus)
                                {
                                    externalLinkBox1.Focus();
                                    return;
                                }
                            }
                            else if (memoEdtNote.CanFocus)
                            {
                                memoEdtNote.Focus();
                                return;
                            }
                        }
                        else if (mruEdtDescription.CanFocus)
                        {
                            mruEdtDescription.Focus();
                            return;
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
                        return;
                    }
                }
                else if (e.Alt && e.Shift)
                {
                    if (e.KeyCode == Keys.Up)
                    {
                        // The move-up and move-down shortcuts act only when their buttons are
                        // enabled; otherwise the key falls through unhandled.
                        if (sbtnUp.Enabled){
                            sbtnUp.PerformClick();
                            e.Handled = true;
                            return;
                        }
                    }
                    else if (e.KeyCode == Keys.Down)
                    {
                        if (sbtnDown.Enabled)
                        {
                            sbtnDown.PerformClick();
                            e.Handled = true;
                            return;
                        }
                    }
                }
                else if (e.Control)
                {
                    // Ctrl shortcuts in edit mode: Delete removes detail rows, Insert inserts a
                    // row before the current one, Z undoes detail changes, F opens the
                    // further-description editor and G opens the tax detail.
                    if (e.KeyCode == Keys.Delete && sbtnDeleteDTL.Enabled)
                    {
                        sbtnDeleteDTL.PerformClick();
                        e.Handled = true;
                        return;
                    }
                    if (e.KeyCode == Keys.Insert)
                    {
                        InsertDetailBefore();
                        myGridControl.Focus();
                        e.Handled = true;
                        return;
                    }
                    if (e.KeyCode == Keys.Z && sbtnUndo.Enabled)
                    {
                        sbtnUndo.PerformClick();
                        e.Handled = true;
                        return;
                    }
                    if (e.KeyCode == Keys.F)
                    {
                        // The handler is called directly with null event args;
                        // repositoryItemButtonEdit1_ButtonClick never reads e.
                        this.repositoryItemButtonEdit1_ButtonClick(this.repositoryItemButtonEditFurtherDescription, null);
                        e.Handled = true;
                        return;
                    }

                    if (e.KeyCode == Keys.G)
                    {
                        this.repositoryItemButtonEditTaxDetail_ButtonPressed(this.repositoryItemButtonEditTaxDetail, null);
                        e.Handled = true;
                        return;
                    }
                }
            }
            else
            {   // action is view
                // View mode checks no modifier keys, so for example Shift+F2 also triggers Edit.
                // Each key acts only when its button is enabled.
                if (e.KeyCode == Keys.F2 && sbtnEdit.Enabled)
                {
                    sbtnEdit.PerformClick();
                    e.Handled = true;
                    return;
                }
                if (e.KeyCode == Keys.F8 && btnPreview.Enabled)
                {
                    btnPreview.PerformClick();
                    e.Handled = true;
                    return;
                }
                if (e.KeyCode == Keys.F7 && btnPrint.Enabled)
                {
                    btnPrint.PerformClick();
                    e.Handled = true;
                    return;
                }
                if (e.KeyCode == Keys.Delete && sbtnDelete.Enabled)
                {
                    sbtnDelete.PerformClick();
                    e.Handled = true;
                    return;
                }
            }
        }

        private void FormJournalEntry_Activated(object sender, EventArgs e)
        {
            // The lookup editors are refreshed only when myHasDeactivated is set; otherwise
            // activation does nothing.
            if (myHasDeactivated)
            {
                RefreshLookupEdit();
            }
        }

        private void gridViewJournalEntryDetail_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            // For the AccNo column, the cell shows the raw AccNo value from the data row in place
            // of the editor's display text. Rows for which GetDataRow returns null keep their
            // default text.
            if (e.Column.FieldName == "AccNo")
            {
                DataRow row = gridViewJournalEntryDetail.GetDataRow(e.RowHandle);
                if (row != null)
                {
                    e.DisplayText = row["AccNo"].ToString();
                }
            }
        }

        #region Cancel Document

        /// <summary>
        /// Toggles the cancelled state. It applies the same two-step access check as delete, using
        /// the cancel rights, then CheckForCancel. The confirmation wording is picked from the
        /// current Cancelled value, and the chosen action then uncancels or cancels.
        /// </summary>
        private void btnCancelDoc_Click(object sender, EventArgs e)
        {
            #region check AccessRight
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_JE_CANCEL", this))
                return;
            if (
                SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                myJournalEntry.PrintCount > 0 &&
                !myUserAuthentication.AccessRight.IsAccessible("GL_JE_PRINTED_CANCEL", this, Localizer.GetString(BaseStringId.CancelDisabled))
            )
                return;
            #endregion

            try
            {
                myJournalEntry.CheckForCancel();
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return;
            }
            string msg;
            if (myJournalEntry.Cancelled)
                msg = Localizer.GetString(JournalEntryStringId.ConfirmMessage_UncancelJournalEntryAction, myJournalEntry.DocNo);
            else
                msg = Localizer.GetString(JournalEntryStringId.ConfirmMessage_CancelJournalEntryAction, myJournalEntry.DocNo);

            if (AppMessage.ShowConfirmMessage(msg))
            {
                try
                {
                    // The activity log entry is written only after the state change returns,
                    // because an exception from Uncancel or Cancel jumps straight to the catch
                    // blocks.
                    if (myJournalEntry.Cancelled)
                    {
                        myJournalEntry.UncancelDocument(myUserAuthentication.LoginUserID);
                        ActivityStream.Activity.Log(myDBSetting, "JE", myJournalEntry.DocKey, 0, Localizer.GetString(JournalEntryString.UncancelJournalEntry, myUserAuthentication.LoginUserID, myJournalEntry.DocNo.ToString()), "");
                    }
                    else
                    {
                        myJournalEntry.CancelDocument(myUserAuthentication.LoginUserID);
                        ActivityStream.Activity.Log(myDBSetting, "JE", myJournalEntry.DocKey, 0, Localizer.GetString(JournalEntryString.CancelJournalEntry, myUserAuthentication.LoginUserID, myJournalEntry.DocNo.ToString()), "");
                    }
                    // Control state is re-evaluated after either branch, because the Cancelled
                    // value has just flipped.
                    SetControlState();
                }
                catch (DBConcurrencyException)
                {
                    // Unlike the delete path, the concurrency helper receives the document type
                    // and key here.
                    DocumentEditHelper.HandleDBConcurrencyException(myDBSetting, "JE", myJournalEntry.DocKey);
                }
                catch (AppException ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                }
            }
        }
        #endregion

        /// <summary>
        /// Commits the pending edit in the bound header editor and the grid's current row into the
        /// data tables. A DataException is shown but not rethrown, so callers carry on with
        /// whatever data was committed.
        /// </summary>
        private void AcceptEdit()
        {
            try
            {
                if (mruEdtDescription != null && mruEdtDescription.BindingManager != null)
                    mruEdtDescription.BindingManager.EndCurrentEdit();
                myGridControl.MainView.UpdateCurrentRow();
            }
            catch (DataException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        #region Drag and drop

        private string GetSelectedDetailsXml()
        {
            // The dataset is written with its schema so the importing side can rebuild the tables.
            // With no selection the result is an empty string, and that is what the clipboard then
            // receives.
            DataSet ds = GetSelectedDetailsDataSet();
            if (ds != null)
            {
                System.IO.StringWriter stringWriter = new System.IO.StringWriter();
                ds.WriteXml(stringWriter, XmlWriteMode.WriteSchema);
                return stringWriter.ToString();
            }
            return "";
        }

        /// <summary>
        /// Returns null when no rows are selected. Otherwise it returns a schema-only Clone of the
        /// document's dataset, with the selected rows imported in selection order into Tables[1],
        /// the second table, which is filled as the detail table.
        /// </summary>
        private DataSet GetSelectedDetailsDataSet()
        {
            AcceptEdit();
            int[] selectedRows = gridViewJournalEntryDetail.GetSelectedRows();
            if (selectedRows == null || selectedRows.Length == 0)
                return null;

            DataSet newDataSet = myJournalEntry.JournalEntryDataSet.Clone();
            DataTable dtblDetailCloned = newDataSet.Tables[1];
            for (int i = 0; i < selectedRows.Length; i++)
            {
                DataRow row = gridViewJournalEntryDetail.GetDataRow(selectedRows[i]);
                // ImportRow copies the row's values and state into the cloned table, so the grid's
                // own rows are left attached to the document.
                if (row != null)
                    dtblDetailCloned.ImportRow(row);
            }
            return newDataSet;
        }

        /// <summary>
        /// Dragging the header always carries the whole document dataset with the whole-document
        /// flag set to true. Recording it in myLastDragDataSet lets FormJournalEntry_DragDrop
        /// ignore a drop back onto this same form.
        /// </summary>
        private void panelHeader_MouseDown(object sender, MouseEventArgs e)
        {
            if (myJournalEntry == null)
                return;
            AcceptEdit();
            myLastDragDataSet = myJournalEntry.JournalEntryDataSet;
            DoDragDrop(new CYDETOR.TelroNex.DragDrop.DocumentCarrier(myLastDragDataSet, true), DragDropEffects.Copy);
        }

        private void gridViewJournalEntryDetail_MouseDown(object sender, MouseEventArgs e)
        {
            // A drag is armed only when the press lands on a row. MouseUp and ShowingEditor disarm
            // it, so clicking into a cell editor does not start a drag.
            if (gridViewJournalEntryDetail.CalcHitInfo(new System.Drawing.Point(e.X, e.Y)).InRow)
                myCanDrag = true;
        }

        private void gridViewJournalEntryDetail_MouseMove(object sender, MouseEventArgs e)
        {
            // Runs only while the left button is held and a drag is armed. With no selection, the
            // whole dataset is carried, but with the whole-document flag false (unlike a header
            // drag). Otherwise only the selected rows are carried.
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left && myCanDrag)
            {
                if (myJournalEntry == null)
                    return;
                AcceptEdit();
                if (gridViewJournalEntryDetail.SelectedRowsCount == 0)
                {
                    myLastDragDataSet = myJournalEntry.JournalEntryDataSet;
                }
                else
                {
                    myLastDragDataSet = GetSelectedDetailsDataSet();
                }
                if (myLastDragDataSet != null)
                    DoDragDrop(new CYDETOR.TelroNex.DragDrop.DocumentCarrier(myLastDragDataSet, false), DragDropEffects.Copy);
            }
        }

        private void gridViewJournalEntryDetail_MouseUp(object sender, MouseEventArgs e)
        {
            myCanDrag = false;
        }
        
        private void gridViewJournalEntryDetail_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            myCanDrag = false;
        }

        private void FormJournalEntry_DragOver(object sender, DragEventArgs e)
        {
            // Drops are refused in View mode; otherwise only DocumentCarrier data is accepted, and
            // only as a copy.
            if (myJournalEntry.Action == JournalEntryAction.View)
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            if (e.Data.GetDataPresent(typeof(CYDETOR.TelroNex.DragDrop.DocumentCarrier)))
            {                
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Imports the carrier that FormJournalEntry_DragDrop stored in myDropDocCarrier; Drop
        /// takes no parameters so it can be passed to ExecuteWithPauseUndo. Grid redraws are
        /// suspended during the import and resumed in finally, even if the import throws.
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
            if (e.Data.GetDataPresent(typeof(CYDETOR.TelroNex.DragDrop.DocumentCarrier)))
            {
                // The carrier is kept in a field because Drop receives no arguments. The
                // comparison below is by reference, so only a dataset from another form triggers
                // an import.
                myDropDocCarrier = (CYDETOR.TelroNex.DragDrop.DocumentCarrier)e.Data.GetData(typeof(CYDETOR.TelroNex.DragDrop.DocumentCarrier));
                if (myLastDragDataSet != myDropDocCarrier.CarriedDataSet)   // DataSet different, meaning from another document
                {
                    ExecuteWithPauseUndo(Drop);
                }
            }
        }
        #endregion

        #region Copy/Paste Popup Menu
        private void barSubItem1_Popup(object sender, EventArgs e)
        {
            // Copying selected details needs at least one selected row. Both paste items and Save
            // in KIV are disabled in View mode.
            barItemCopySelectedDetails.Enabled = gridViewJournalEntryDetail.SelectedRowsCount > 0;
            barItemPasteItemDetailOnly.Enabled = !(myJournalEntry.Action == JournalEntryAction.View);
            barItemPasteWholeDocument.Enabled = !(myJournalEntry.Action == JournalEntryAction.View);
            barBtnSaveInKIV.Enabled = !(myJournalEntry.Action == JournalEntryAction.View);
		}

		private void barItemCopyWholeDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// The whole document is placed on the clipboard as the XML returned by ExportAsXml.
			CYDETOR.TelroNex.WinForms.ClipboardHelper.SetDataObject(myJournalEntry.ExportAsXml());
		}

        private void barItemCopySelectedDetails_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CYDETOR.TelroNex.WinForms.ClipboardHelper.SetDataObject(GetSelectedDetailsXml());
        }

        /// <summary>
        /// Reads text from the clipboard and tries an XML import first. An XmlException means the
        /// text is not XML, so a tab-delimited import is tried next; a false return from that shows
        /// an invalid-format message. Clipboard content that is not Unicode text is ignored with no
        /// message.
        /// </summary>
        private void PasteFromClipboard(bool wholeDocument)
        {
            IDataObject clipboard;
            try
            {
                // Reading the clipboard can fail, for example while another process holds it open,
                // so the error text is followed by a please-try-again message.
                clipboard = Clipboard.GetDataObject();
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message + Localizer.GetString(JournalEntryStringId.ErrorMessage_PleaseTryAgain));
                return;
            }
            if (clipboard.GetDataPresent(DataFormats.UnicodeText))
            {
                string text = (string)clipboard.GetData(DataFormats.UnicodeText);
				try
				{
					myJournalEntry.ImportFromXml(text, wholeDocument);
				}
				catch (System.Xml.XmlException)
				{
                    try
                    {
                        if (!myJournalEntry.ImportFromTabDelimitedText(text))
                            AppMessage.ShowMessage(this, Localizer.GetString(JournalEntryStringId.ShowMessage_InvalidTextFormat));
                    }
                    catch (CYDETOR.Data.DataAccessException ex)
                    {
                        AppMessage.ShowErrorMessage(this, ex.Message);
                    }
				}
			}
        }

        private void PasteWholeDocument()
        {
            // This parameterless wrapper fits the delegate that ExecuteWithPauseUndo takes; the
            // item-detail wrapper below does the same with false.
            PasteFromClipboard(true);
        }

        private void barItemPasteWholeDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ExecuteWithPauseUndo(PasteWholeDocument);
        }

        private void PasteItemDetailOnly()
        {
            PasteFromClipboard(false);
        }

        private void barItemPasteItemDetailOnly_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ExecuteWithPauseUndo(PasteItemDetailOnly);
        }

        private void barSubItem2_Popup(object sender, EventArgs e)
        {
            barItemCopyFrom.Enabled = !(myJournalEntry.Action == JournalEntryAction.View);
        }

        /// <summary>
        /// Shows a journal entry search dialog. On OK, only the first selected key is used: that
        /// entry is loaded through Command.View and imported as a whole document. The
        /// AfterCopyFromOtherDocument hook then runs on the form script and then on the document
        /// script, with both the target and the source entries.
        /// </summary>
        private void CopyFrom()
        {
            using (FormJournalEntrySearch dlg =
                new FormJournalEntrySearch(myJournalEntry.Command, myDBSetting, Localizer.GetString(JEStringId.CopyFromOtherJE), false)
            )
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    long docKey = dlg.SelectedDocKeys[0];
                    JournalEntry source = myJournalEntry.Command.View(docKey);
                    myJournalEntry.ImportFromDataSet(source.JournalEntryDataSet, true);

                    AfterCopyFromOtherDocumentEventArgs args = new AfterCopyFromOtherDocumentEventArgs(myJournalEntry, source);
                    myScriptObject.RunMethod("AfterCopyFromOtherDocument", new Type[] { args.GetType() }, new object[] { args });
                    myJournalEntry.ScriptObject.RunMethod("AfterCopyFromOtherDocument", new Type[] { args.GetType() }, new object[] { args });
                }
            }
        }
        #endregion

        /// <returns>if true, allow print</returns>
        bool CheckBeforePrint(CYDETOR.TelroNex.Report.ReportInfo reportInfo)
        {
            // Tag is cast to BeforePreviewDocumentEventArgs, and AllowPrint false stops printing
            // at once. The printed-document right is then checked against the print count read for
            // reportInfo.DocKey through DocumentHelper, not against the in-memory PrintCount.
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint)
                return false;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "JE", reportInfo.DocKey) > 0 &&
                !myUserAuthentication.AccessRight.IsAccessible("GL_JE_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.PreviewPrintDisabled))
            )
                return false;

            return true;
        }

        bool CheckBeforeExport(CYDETOR.TelroNex.Report.ReportInfo reportInfo)
        {
            // Mirrors CheckBeforePrint, but uses AllowExport and the GL_JE_PRINTED_EXPORT right.
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport)
                return false;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "JE", reportInfo.DocKey) > 0 &&
                !myUserAuthentication.AccessRight.IsAccessible("GL_JE_PRINTED_EXPORT", this, Localizer.GetString(BaseStringId.ExportDisabled))
            )
                return false;

            return true;
        }

		private void barItemCopyFrom_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
            ExecuteWithPauseUndo(CopyFrom);
		}

		/// <summary>
		/// Needs the new-entry right. When AddNew returns an entry, the current dataset is imported
		/// into it as a whole document, the AfterCopyToNewDocument hooks run with the new and
		/// source entries, and the new entry opens in its own form. When AddNew returns null,
		/// nothing happens. This form's document is only read, and undo is not paused.
		/// </summary>
		private void barItemCopyTo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("GL_JE_NEW", this))
                    return;

                JournalEntry newJE = myJournalEntry.Command.AddNew();
                if (newJE != null)
                {
                    newJE.ImportFromDataSet(myJournalEntry.JournalEntryDataSet, true);
                    AfterCopyToNewDocumentEventArgs args = new AfterCopyToNewDocumentEventArgs(newJE, myJournalEntry);
                    myScriptObject.RunMethod("AfterCopyToNewDocument", new Type[] { args.GetType() }, new object[] { args });
                    myJournalEntry.ScriptObject.RunMethod("AfterCopyToNewDocument", new Type[] { args.GetType() }, new object[] { args });
                    FormJournalEntryCmd.StartEntryForm(newJE);
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        private void repositoryItemButtonEdit1_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Grid edits are flushed first, so the editor sees the current cell values. The
            // focused row handle is then turned into a data source index; a negative index, such
            // as when no row is focused, returns without opening anything.
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridViewJournalEntryDetail);
            int currentRow = gridViewJournalEntryDetail.GetDataSourceRowIndex(gridViewJournalEntryDetail.FocusedRowHandle);
            if (currentRow < 0)
                return;

            bool allowEdit = !(myJournalEntry.Action == JournalEntryAction.View);
            // The rich text editor works on the FurtherDescription column of that detail row and
            // is read-only when the entry is in View mode.
            using (CYDETOR.TelroNex.CommonForms.FormRichTextEditor dlgEdit =
                new CYDETOR.TelroNex.CommonForms.FormRichTextEditor(
                    myDBSetting, myJournalEntry.DataTableDetail,
                    currentRow, "FurtherDescription", Localizer.GetString(JEStringId.FurtherDescription), allowEdit
                    )
                )
            {
                dlgEdit.ShowDialog();
            }
        }

        private void gridViewJournalEntryDetail_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // Both the detail button states and the tax type lookup depend on the focused row, so
            // both are refreshed whenever it changes.
            SetDetailButtonState();
            ChangeTaxTypeLookupEdit();
        }

        #region Undo
        private void iUndoMaster_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // In View mode the undo request is ignored.
            if (myJournalEntry.Action == JournalEntryAction.View)
                return;
            myMasterRecordUndo.Undo();
        }

        private void sbtnUndo_Click(object sender, EventArgs e)
        {
            if (myJournalEntry.Action == JournalEntryAction.View)
                return;

            // A wait cursor is shown and grid redraws are suspended during the detail undo. The
            // previous cursor is restored in finally.
            Cursor curCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                gridViewJournalEntryDetail.BeginUpdate();
                myDetailRecordUndo.Undo();
                gridViewJournalEntryDetail.EndUpdate();
            }
            finally
            {
                Cursor.Current = curCursor;
            }

        }
        #endregion

        #region Select All
        private void sbtnSelectAll_Click(object sender, EventArgs e)
        {
            // The grid is focused after selecting, so keyboard actions then apply to the selected
            // rows.
            gridViewJournalEntryDetail.SelectAll();
            myGridControl.Focus();
        }
        #endregion

    }
}
