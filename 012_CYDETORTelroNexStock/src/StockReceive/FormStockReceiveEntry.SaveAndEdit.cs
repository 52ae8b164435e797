/*
 * Partial form code that saves, edits, deletes, cancels and closes a stock receive document, and
 * maps the form's keyboard shortcuts. Save is the central path: it runs guard checks, suspends
 * auto-save, runs the BeforeSave script hooks, drops a trailing blank detail row, validates,
 * writes the document and then may preview or print it through PrintPreviewAfterSave and
 * CheckPrintedDocument. The Closing handler can call Save with no print action. It then runs the
 * OnFormClosed hooks and Cleanup, which releases myStockReceive, the undo objects, the timers and
 * the cached item search form. Save, delete and cancel each bracket their work with
 * DisableAutoSave and EnableAutoSave. The detail-grid buttons route their work through
 * ExecuteWithPauseUndo.
 */
#region Imports

using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Diagnostics;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Data;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.ActivityStream;

using CYDETOR.TelroNex.Stock;


#endregion

namespace CYDETOR.TelroNex.Stock.StockReceive
{
    public partial class FormStockReceiveEntry : DevExpress.XtraEditors.XtraForm
    {

        #region Save

        /// <summary>
        /// Returns true when the document was written, and also when it had no changes. In both
        /// cases the requested preview or print runs first. It returns false on any guard,
        /// validation or user refusal, and when a handled exception occurs. Example: an unmodified
        /// document saved with SaveDocumentAction.Preview skips the write, opens the preview and
        /// returns true.
        /// </summary>
        private bool Save(CYDETOR.TelroNex.Document.SaveDocumentAction saveAction)
        {
            // Stays false on every early return and on each caught exception. Only the end of the
            // try block sets it to true.
            bool result = false;

            // With no document loaded there is nothing to save, so the method returns false.
            if (myStockReceive == null)
            {
                return result;
            }

            // Documents opened in View mode are never written from here.
            if (myStockReceive.Action == StockReceiveAction.View)
            {
                return result;
            }

            // Save, delete and cancel each call DisableAutoSave for their duration. This returns
            // false without doing anything when IsAutoSaveDisabled reports true.
            if (this.IsAutoSaveDisabled())
            {
                return result;
            }

            // If ending the current edit fails, the document is not saved and the caller sees
            // false.
            if (this.EndDocumentEdit() == false)
            {
                return result;
            }


            // Processes pending window messages before the save continues.
            System.Windows.Forms.Application.DoEvents();


            // Paired with EnableAutoSave in the finally block. The early returns inside the try
            // block still pass through the finally, so auto-save is restored on those paths too.
            this.DisableAutoSave();
            // For documents flagged as before the start date, the serial-number mismatch
            // confirmation handler is detached for the duration of the save. The finally block
            // reattaches it.
            if (myIsBeforeStartDate)
            {
                myStockReceive.ConfirmSerialNumberQuantityNotMatchEvent -= new ConfirmSerialNumberQuantityNotMatchEventHandler(CYDETOR.TelroNex.SerialNumber2.FormSerialNumberNotMatch.ConfirmSerialNumberQuantityNotMatchEvent);
            }
            try
            {
                // The same argument object goes first to the form's script and then to the
                // document's script, so the document script sees anything the form script changed
                // on it.
                FormBeforeSaveEventArgs beforeEventArgs = new FormBeforeSaveEventArgs(this, myStockReceive);
                this.myScriptObject.RunMethod("BeforeSave", new Type[] { beforeEventArgs.GetType() }, new object[] { beforeEventArgs });
                myStockReceive.ScriptObject.RunMethod("BeforeSave", new Type[] { beforeEventArgs.GetType() }, new object[] { beforeEventArgs });
                // Only a modified document is validated and written. An unmodified one skips
                // straight to the preview or print step.
                if (myStockReceive.IsModified())
                {
                    // The last grid row is treated as the blank entry row. It is deleted only when
                    // ItemCode is DB null, Description is empty and SubTotal is zero.
                    if (gridViewStockDetail.RowCount > 0)
                    {
                        DataRow emptyRow = gridViewStockDetail.GetDataRow(this.gridViewStockDetail.RowCount - 1);
                        if (emptyRow != null)
                        {
                            // Example: a last row with null ItemCode, empty Description and
                            // SubTotal 0 is deleted. A last row with Description "Freight" and no
                            // item code is kept. A DBNull Description converts to an empty string
                            // here.
                            if (emptyRow["ItemCode"] == DBNull.Value && emptyRow["Description"].ToString().Length == 0 && CYDETOR.Data.Convert.ToDecimal(emptyRow["SubTotal"]) == decimal.Zero)
                            {
                                emptyRow.Delete();
                            }
                        }
                    }

                    // Checks required user-defined fields on the master ("RCV") and detail
                    // ("RCVDTL") tables, using only the valid detail rows. A failure aborts the
                    // save with false.
                    if (!CYDETOR.TelroNex.WinForms.FormHelper.ValidateUDFRequiredPropertyForItemCodeBase(myDBSetting, myStockReceive.DataTableMaster, myStockReceive.DataTableDetail, "RCV", "RCVDTL", this.tabControl1, myStockReceive.GetValidDetailRows(), gridViewStockDetail))
                    {
                        return result;
                    }

                    // The count is read after the blank row may have been removed. A document
                    // whose only row was blank therefore reaches this prompt, and declining it
                    // cancels the save.
                    if (gridViewStockDetail.RowCount == 0)
                    {
                        if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(StockReceiveStringId.Code_Confirm), Localizer.GetString(StockReceiveStringId.ConfirmMessage_NoDetailItemWasSpecified)))
                        {
                            return result;
                        }
                    }

                    // The batch check on the detail table must pass before anything is written.
                    if (ItemBatchHelper.CheckEmptyItemBatch(myDBSetting, myStockReceive.DataTableDetail) == false)
                    {
                        return result;
                    }
                    // SaveMRUHelper runs only after Save returns normally. An exception from Save
                    // skips it and goes to the catch blocks.
                    myStockReceive.Save();
                    this.SaveMRUHelper();
                }

                // SaveDocumentAction.None means save only. Preview and Print are handed to
                // PrintPreviewAfterSave, and only after the write succeeded.
                if (saveAction != SaveDocumentAction.None)
                {
                    this.PrintPreviewAfterSave(saveAction);
                }

                result = true;

            }
            catch (DBConcurrencyException)
            {
                // A concurrency conflict is passed to the shared helper with the "RCV" table and
                // the document key. The result stays false, so a close that triggered this save is
                // cancelled.
                CYDETOR.TelroNex.Document.DocumentEditHelper.HandleDBConcurrencyException(myDBSetting, "RCV", myStockReceive.DocKey);
            }
            catch (AppException ex)
            {
                // Business errors are shown to the user. The document stays in its edited state
                // and the method returns false.
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            finally
            {
                // Reattaches the handler removed before the try block, so it is restored even when
                // the save failed.
                if (myIsBeforeStartDate)
                {
                    myStockReceive.ConfirmSerialNumberQuantityNotMatchEvent += new ConfirmSerialNumberQuantityNotMatchEventHandler(CYDETOR.TelroNex.SerialNumber2.FormSerialNumberNotMatch.ConfirmSerialNumberQuantityNotMatchEvent);
                }

                this.EnableAutoSave();
            }

            return result;
        }

        #endregion

        #region PrintPreviewAfterSave

        /// <summary>
        /// Builds the report descriptor for this document: the title comes from the document
        /// number, print and export access-right codes are set, the document type is "SR" and the
        /// print count is updated against "RCV". Preview and Print then take different paths. Only
        /// Preview attaches the print and export checks and runs the BeforePreviewDocument script
        /// hooks.
        /// </summary>
        private void PrintPreviewAfterSave(CYDETOR.TelroNex.Document.SaveDocumentAction saveAction)
        {
            CYDETOR.TelroNex.Report.ReportInfo reportInfo;
            
            reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(Localizer.GetString(StockReceiveString.StockReceive, myStockReceive.DocNo), "STK_RCV_DOC_REPORT_PRINT", "STK_RCV_DOC_REPORT_EXPORT", "");
            reportInfo.DocType = "SR";
            reportInfo.DocKey = myStockReceive.DocKey;
            reportInfo.UpdatePrintCountTableName = "RCV";

            // Preview needs the preview access right and, for a document that was already printed,
            // the printed-preview right checked by CheckPrintedDocument.
            if (saveAction == SaveDocumentAction.Preview)
            {
                if (myUserAuthentication.AccessRight.IsAccessible("STK_RCV_DOC_REPORT_PREVIEW", this))
                {
                    if (this.CheckPrintedDocument(saveAction))
                    {
                        // These checks run from inside the preview window when the user prints or
                        // exports from it.
                        reportInfo.CheckBeforePrintEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforePrint);
                        reportInfo.CheckBeforeExportEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforeExport);

                        // Both scripts receive the same argument object. Either one can clear
                        // AllowPreview to stop the preview window from opening.
                        BeforePreviewDocumentEventArgs myArg = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, myDBSetting);
                        this.myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { myArg.GetType() }, new object[] { myArg });
                        myStockReceive.ScriptObject.RunMethod("BeforePreviewDocument", new Type[] { myArg.GetType() }, new object[] { myArg });

                        // Keeps the script arguments on the report descriptor's Tag.
                        reportInfo.Tag = myArg;
                        if (myArg.AllowPreview)
                        {
                            CYDETOR.TelroNex.Report.ReportTool.PreviewReport("Stock Receive Document", myStockReceive.Command.GetReportDataSource(myStockReceive.DocKey), myDBSetting, true, true, myStockReceive.Command.ReportOption, reportInfo);
                        }
                    }
                }
            }
            else if (saveAction == SaveDocumentAction.Print)
            {
                // The print path runs no script hook and attaches no checks. It sends the report
                // straight to PrintReport once both access checks pass.
                if (myUserAuthentication.AccessRight.IsAccessible("STK_RCV_DOC_REPORT_PRINT", this))
                {
                    if (this.CheckPrintedDocument(saveAction))
                    {
                        CYDETOR.TelroNex.Report.ReportTool.PrintReport("Stock Receive Document", myStockReceive.Command.GetReportDataSource(myStockReceive.DocKey), myDBSetting, true, myStockReceive.Command.ReportOption, reportInfo);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true unless the printed-document access option is on and the document has been
        /// printed at least once. In that case Preview requires STK_RCV_PRINTED_PREVIEW, and every
        /// other action requires STK_RCV_PRINTED_PRINT. Example: with PrintCount 0 it returns true
        /// whatever the option says. With PrintCount 2 and Print, the result depends on the
        /// printed-print right.
        /// </summary>
        private bool CheckPrintedDocument(CYDETOR.TelroNex.Document.SaveDocumentAction saveAction)
        {

            if (CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                //do checking for printed document access right
                if (myStockReceive.PrintCount > 0)
                {
                    if (saveAction == SaveDocumentAction.Preview)
                    {
                        if (!myUserAuthentication.AccessRight.IsAccessible("STK_RCV_PRINTED_PREVIEW", this, Localizer.GetString(BaseStringId.AccessDeniedTitle_Preview)))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (!myUserAuthentication.AccessRight.IsAccessible("STK_RCV_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.AccessDeniedTitle_Print)))
                        {
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        #endregion

        // Start: Button Operations

        #region btnCancel_Click

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // A failed end-edit keeps the form open. Otherwise Close raises the Closing handler,
            // which may still prompt to save changes.
            if (this.EndDocumentEdit() == false)
            {
                return;
            }

            this.Close();
        }

        #endregion

        #region btnEdit_Click

        /// <summary>
        /// Switching to edit mode needs the edit right and, for a printed document when the option
        /// is enabled, the printed-edit right. An AppException from Edit is shown and leaves the
        /// control state and script hooks untouched.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_RCV_EDIT", this))
            {
                return;
            }

            if (CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (myStockReceive.PrintCount > 0)
                {
                    if (!myUserAuthentication.AccessRight.IsAccessible("STK_RCV_PRINTED_EDIT", this, Localizer.GetString(BaseStringId.AccessDeniedTitle_EditPrintedDocument)))
                    {
                        return;
                    }
                }
            }

            try
            {
                myStockReceive.Edit();
                // The activity entry is written only after Edit returned without throwing.
                Activity.Log(myDBSetting, "SR", myStockReceive.DocKey, 0, Localizer.GetString(StockReceiveString.EditedStockReceive, myUserAuthentication.LoginUserID, myStockReceive.DocNo.ToString()), "");
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                return;
            }

            // The control state is refreshed before the OnSwitchToEditMode hooks run.
            this.SetControlState();

            SwitchToEditMode();

        }

        /// <summary>
        /// Runs OnSwitchToEditMode three times: on the form script with form arguments, on the
        /// document script with the same arguments, and on the document script through a
        /// two-parameter overload. That last call passes the form as sender plus arguments carrying
        /// the header panel, grid and tab control. Nothing runs when no document is loaded.
        /// </summary>
        private void SwitchToEditMode()
        {
            if (this.myStockReceive != null)
            {
                CYDETOR.TelroNex.Stock.StockReceive.FormEventArgs myArg = new CYDETOR.TelroNex.Stock.StockReceive.FormEventArgs(myStockReceive, this.panelHeader, this.myGridControl, this.tabControl1);

                FormEventArgs myFormArg = new FormEventArgs(this, myStockReceive);
                myScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { myFormArg.GetType() }, new object[] { myFormArg });

                myStockReceive.ScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { myFormArg.GetType() }, new object[] { myFormArg });
                myStockReceive.ScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { typeof(object), myArg.GetType() }, new object[] { this, myArg });

            }
        }

        #endregion

        #region btnDelete_Click

        #region DeleteSelectedRows

        private void DeleteSelectedRows()
        {

            // Removes the rows currently selected in the detail grid.
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.DeleteSelectedRows(gridViewStockDetail);

        }
        #endregion


        private void sbtnDeleteDTL_Click(object sender, EventArgs e)
        {
            // Detail deletion, row moves and item search all run through ExecuteWithPauseUndo.
            ExecuteWithPauseUndo(delegate { this.DeleteSelectedRows(); });
        }

        #region MoveUp

        private void MoveUp()
        {
            // Moves the focused detail row one position up within the grid.
            CYDETOR.XtraUtils.GridViewUtils.MoveUp(gridViewStockDetail);
        }

        private void sbtnUp_Click(object sender, EventArgs e)
        {
            ExecuteWithPauseUndo(delegate { this.MoveUp(); });
        }
        #endregion

        #region MoveDown

        private void MoveDown()
        {
            // Moves the focused detail row one position down within the grid.
            CYDETOR.XtraUtils.GridViewUtils.MoveDown(gridViewStockDetail);
        }


        private void sbtnDown_Click(object sender, EventArgs e)
        {
            ExecuteWithPauseUndo(delegate { this.MoveDown(); });
        }
        #endregion


        /// <summary>
        /// Deletion needs the delete right and, for a printed document when the option is enabled,
        /// the printed-delete right. It then asks for confirmation with the document number before
        /// anything is removed.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_RCV_DELETE", this))
            {
                return;
            }

            if (CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (myStockReceive.PrintCount > 0)
                {
                    if (!myUserAuthentication.AccessRight.IsAccessible("STK_RCV_PRINTED_DELETE", this, Localizer.GetString(BaseStringId.AccessDeniedTitle_DeletePrintedDocument)))
                    {
                        return;
                    }
                }
            }

            if (AppMessage.ShowConfirmMessage(Localizer.GetString(StockReceiveStringId.ConfirmMessage_DeleteStockReceive, myStockReceive.DocNo)))
            {
                // Auto-save stays disabled while the delete runs and is restored in the finally
                // block, whether the delete succeeded or failed.
                this.DisableAutoSave();
                try
                {
                    System.Int64 original_DocKey = CYDETOR.Data.Convert.ToInt64(myStockReceive.DataTableMaster.Rows[0]["DocKey"]);
                    myStockReceive.Delete();
                    AppMessage.ShowMessage(this, Localizer.GetString(StockReceiveStringId.ShowMessage_DeleteSuccessfully));
                    // The form closes only after a successful delete and the success message.
                    this.Close();
                }
                catch (DBConcurrencyException)
                {
                    // Delete conflicts use a separate helper that takes no table name or key.
                    DocumentEditHelper.HandleDBConcurrencyExceptionWhenDeleteDocument();
                }
                catch (AppException ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                }
                finally
                {
                    this.EnableAutoSave();
                }
            }
        }

        #endregion

        #region FormStockReceiveEntry_Closing

        /// <summary>
        /// Decides whether the form may close. A loaded, editable and visible document that is not
        /// saved in KIV gets an end-edit, then a Yes, No or Cancel prompt if it was modified. When
        /// the close goes ahead, the OnFormClosed hooks run and Cleanup releases the document.
        /// </summary>
        private void FormStockReceiveEntry_Closing(object sender, CancelEventArgs e)
        {
            // With no document loaded, the hooks and Cleanup are skipped entirely.
            if (myStockReceive == null) return;

            if (myStockReceive.Action != StockReceiveAction.View && this.Visible && mySaveInKIV == false)
            {
                // A failed end-edit cancels the close, so the form stays open with its document
                // and undo state.
                if (this.EndDocumentEdit() == false)
                {
                    e.Cancel = true;
                    return;
                }

                if (myStockReceive.IsModified())
                {
                    // Activates the form before the save-changes prompt is shown.
                    this.Activate();

                    DialogResult result = AppMessage.ShowConfirmSaveChangesMessage();

                    if (result == DialogResult.Yes)
                    {
                        // Yes closes only if the save succeeds. Example: a save refused by
                        // validation returns false, so e.Cancel becomes true and the form stays
                        // open.
                        e.Cancel = !Save(SaveDocumentAction.None);
                    }
                    else if (result == DialogResult.No)
                    {
                        e.Cancel = false;
                    }
                    else
                    {
                        // Any answer other than Yes or No, such as Cancel, keeps the form open.
                        e.Cancel = true;
                    }
                }
            }


            // The hooks and Cleanup run only when no step above, or another handler, cancelled the
            // close.
            if (!e.Cancel)
            {
                CYDETOR.TelroNex.Stock.StockReceive.FormClosedEventArgs myArg = new CYDETOR.TelroNex.Stock.StockReceive.FormClosedEventArgs(myStockReceive, this.panelHeader, this.myGridControl, this.tabControl1);

                FormClosedEventArgs myFormArg = new FormClosedEventArgs(this, myStockReceive);
                // The same three-call pattern as SwitchToEditMode: form script, then document
                // script, then the document script's two-parameter overload with the form as
                // sender.
                myScriptObject.RunMethod("OnFormClosed", new Type[] { myFormArg.GetType() }, new object[] { myFormArg });
                myStockReceive.ScriptObject.RunMethod("OnFormClosed", new Type[] { myFormArg.GetType() }, new object[] { myFormArg });
                myStockReceive.ScriptObject.RunMethod("OnFormClosed", new Type[] { typeof(object), myArg.GetType() }, new object[] { this, myArg });

                this.Cleanup();
            }
        }

        #endregion


        #region Cleanup

        /// <summary>
        /// Releases everything the form holds for the document. It sets myStockReceive to null,
        /// which the null checks in KeyDown and Closing rely on afterwards.
        /// </summary>
        private void Cleanup()
        {
            // Both timers are stopped first, so they raise no further ticks while the document and
            // bindings are torn down.
            this.timer1.Enabled = false;
            this.timer2.Enabled = false;

            // Local settings are saved and the temporary document removed only while the form is
            // still visible.
            if (this.Visible)
            {
                this.SaveLocalSetting();

                // The temporary document is kept when the work was saved in KIV, and it is not
                // touched in View mode.
                if (mySaveInKIV == false && myStockReceive.Action != StockReceiveAction.View)
                {
                    try
                    {
                        this.DeleteTempDocument();
                    }
                    catch (Exception ex)
                    {
                        // A failure here is only logged, so the rest of the teardown still runs.
                        StandardExceptionHandler.WriteExceptionToErrorLog(ex);
                    }
                }

            }


            if (myStockReceive != null)
            {
                // Delegates are unlinked before the document is prepared for disposal and the
                // reference is cleared.
                this.UnlinkDelegate();
                myStockReceive.PrepareForDispose();
                myStockReceive = null;
            }

            // Detaching the grid data source and all bindings stops the controls from holding on
            // to the released document's tables.
            myGridControl.DataSource = null;
            ControlsHelper.ClearAllDataBinding(this.Controls);

            if (myMasterRecordUndo != null)
            {
                // Each undo object is unsubscribed before disposal and then set to null, so a
                // repeated Cleanup skips it.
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
            if (timer1 != null)
            {
                // The timers are disposed but their fields are not cleared.
                timer1.Dispose();
            }
            if (timer2 != null)
            {
                timer2.Dispose();
            }
            if (myFormItemSearch != null)
            {
                // The search form is cached by ItemSearch, so it is disposed and cleared here.
                myFormItemSearch.Dispose();
                myFormItemSearch = null;
            }
        }

        #endregion


        private void chkedtNextRecord_CheckedChanged(object sender, EventArgs e)
        {
            // The next-record checkbox state is written to local settings as soon as it changes.
            SaveLocalSetting();
        }

        #region FormStockReceiveEntry_KeyDown

        /// <summary>
        /// Shortcut handling is checked in a fixed order. Ctrl+1 and the Ctrl+Shift tab shortcuts
        /// work in every mode, then edit-mode keys apply, then View-mode keys. Because Ctrl+Shift
        /// is tested first, a Ctrl+Shift combination never reaches the edit-mode Ctrl branch.
        /// Example: Ctrl+Shift+Z does nothing, while Ctrl+Z triggers undo.
        /// </summary>
        private void FormStockReceiveEntry_KeyDown(object sender, KeyEventArgs e)
        {
            if (myStockReceive == null)
            {
                return;
            }

            // The instant info shortcut fires only while its button is both visible and enabled.
            if (e.Control && e.KeyCode == Keys.D1 && this.sbtnShowInstantInfo.Visible && this.sbtnShowInstantInfo.Enabled)
            {
                this.sbtnShowInstantInfo.PerformClick();
                e.Handled = true;
            }
            else if (e.Shift && e.Control)
            {
                // Each Ctrl+Shift letter selects its tab page, if it is not already selected, and
                // focuses that page's main control.
                if (e.KeyCode == Keys.M)
                {
                    if (this.tabControl1.SelectedTabPage != this.tabPageMain)
                    {
                        tabControl1.SelectedTabPage = tabPageMain;
                    }
                    this.myGridControl.Focus();
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.H)
                {
                    if (this.tabControl1.SelectedTabPage != this.tabPageMoreHeader)
                    {
                        tabControl1.SelectedTabPage = tabPageMoreHeader;
                    }
                    this.mruEdtRemark1.Focus();
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.E)
                {
                    if (this.tabControl1.SelectedTabPage != this.tabPageExternalLink)
                    {
                        tabControl1.SelectedTabPage = tabPageExternalLink;
                    }
                    this.externalLinkBox1.Focus();
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.N)
                {
                    if (this.tabControl1.SelectedTabPage != this.tabPageNote)
                    {
                        tabControl1.SelectedTabPage = tabPageNote;
                    }
                    this.memoEdtNote.Focus();
                    e.Handled = true;
                }

            }
            else if (myStockReceive.Action != StockReceiveAction.View)
            {
                // Only unmodified keys are handled here. F3, F8 and F7 click the save buttons
                // without checking their Enabled state, while F9 and F12 require their buttons to
                // be enabled.
                if (!e.Shift && !e.Control && !e.Alt)
                {
                    if (e.KeyCode == Keys.Insert)
                    {
                        this.AddNewDetail();
                        this.myGridControl.Focus();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.F3)
                    {
                        this.sbtnSave.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.F8)
                    {
                        this.sbtnSavePreview.PerformClick();
                        e.Handled = true;
                    }
                    else if ((e.KeyCode == Keys.F7))
                    {
                        this.sbtnSavePrint.PerformClick();
                        e.Handled = true;
                    }
                    else if ((e.KeyCode == Keys.F9 && this.sbtnItemSearch.Enabled))
                    {
                        this.sbtnItemSearch.PerformClick();
                        e.Handled = true;
                    }
                    else if ((e.KeyCode == Keys.F12 && this.sbtnRangeSet.Enabled))
                    {
                        this.sbtnRangeSet.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.F6)
                    {
                        // Walks up the parent chain from the focused control, stopping at the
                        // first XtraTabPage. It reaches null when focus lies outside every tab
                        // page.
                        Control ctrl = this.ActiveControl;
                        while (ctrl != null)
                        {
                            if (ctrl is XtraTabPage) break;
                            ctrl = ctrl.Parent;
                        }

                        // F6 toggles focus. From outside the tab pages it moves into the selected
                        // page's main control. From inside a page it moves to mruEdtDescription.
                        // Example: with the grid focused on the main tab, the walk finds
                        // tabPageMain and focus goes to mruEdtDescription.
                        if (ctrl == null)
                        {
                            if (this.tabControl1.SelectedTabPage == this.tabPageMain)
                            {
                                if (this.myGridControl.CanFocus)
                                {
                                    this.myGridControl.Focus();
                                }
                            }
                            else if (this.tabControl1.SelectedTabPage == this.tabPageMoreHeader)
                            {
                                if (this.mruEdtRemark1.CanFocus)
                                {
                                    this.mruEdtRemark1.Focus();
                                }
                            }
                            else if (this.tabControl1.SelectedTabPage == this.tabPageExternalLink)
                            {
                                if (this.externalLinkBox1.CanFocus)
                                {
                                    this.externalLinkBox1.Focus();
                                }
                            }
                            else
                            {
                                if (this.memoEdtNote.CanFocus)
                                {
                                    this.memoEdtNote.Focus();
                                }
                            }
                        }
                        else
                        {
                            if (this.mruEdtDescription.CanFocus)
                            {
                                this.mruEdtDescription.Focus();
                            }
                        }

                    }
                }
                else if (e.Control && e.Alt)
                {
                    if (e.KeyCode == Keys.A)
                    {
                        // Selects every detail row and focuses the grid, so a following
                        // Ctrl+Delete acts on the whole selection.
                        this.gridViewStockDetail.SelectAll();
                        this.myGridControl.Focus();
                        e.Handled = true;
                    }
                }
                else if (e.Alt && e.Shift)
                {
                    // Row moves by keyboard respect the Enabled state of the up and down buttons.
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
                        // Ctrl+Insert inserts a detail row before the current one, whereas plain
                        // Insert adds one.
                        this.InsertDetailBefore();
                        this.myGridControl.Focus();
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
                        // Opens the further-description editor with null event arguments, so that
                        // handler must accept null.
                        this.repositoryItemButtonEditFurtherDescription_ButtonPressed(this.repItemBtnEdt_FurtherDescription, null);
                        e.Handled = true;
                    }
                }
            }
            else
            {
                // View-mode keys do not check modifiers, so for example Ctrl+F2 also triggers
                // Edit. Each key acts only when its button is enabled.
                if (e.KeyCode == Keys.F2)
                {
                    if (this.sbtnEdit.Enabled)
                    {
                        this.sbtnEdit.PerformClick();
                        e.Handled = true;
                    }
                }
                else if (e.KeyCode == Keys.F8)
                {
                    if (this.btnPreview.Enabled)
                    {
                        this.btnPreview.PerformClick();
                        e.Handled = true;
                    }
                }
                else if (e.KeyCode == Keys.F7)
                {
                    if (this.btnPrint.Enabled)
                    {
                        this.btnPrint.PerformClick();
                        e.Handled = true;
                    }
                }
                else if (e.KeyCode == Keys.Delete)
                {
                    if (this.sbtnDelete.Enabled)
                    {
                        this.sbtnDelete.PerformClick();
                        e.Handled = true;
                    }
                }
            }
        }
        #endregion


        #region FormStockReceiveEntry_Activated

        /// <summary>
        /// Lookup editors are refreshed when the form is reactivated after losing activation.
        /// Otherwise the first control gets focus.
        /// </summary>
        private void FormStockReceiveEntry_Activated(object sender, EventArgs e)
        {
            if (myHasDeactivated)
            {
                this.RefreshLookupEdit();
            }
            else
            {
                this.FocusFirstControl();
            }
        }
        #endregion


        #region gridViewStockDetail_CustomDrawCell

        /// <summary>
        /// For these six columns the cell shows the raw value stored in the data row instead of the
        /// editor's display text. Example: the ItemCode cell shows the row's ItemCode string, and a
        /// DBNull value shows empty.
        /// </summary>
        private void gridViewStockDetail_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            DataRow myDR = gridViewStockDetail.GetDataRow(e.RowHandle);
            if (myDR != null)
            {
                string[] myStringList = { "ItemCode", "UOM", "Location", "ProjNo", "DeptNo", "BatchNo" };
                foreach (string s in myStringList)
                {
                    if (e.Column.FieldName == s)
                    {
                        e.DisplayText = myDR[s].ToString();
                        return;
                    }
                }
            }
        }

        #endregion


        /// <summary>
        /// Toggles the document between cancelled and uncancelled. This needs the cancel right and,
        /// for a printed document when the option is enabled, the printed-cancel right. The
        /// confirmation text follows the current Cancelled state, which is read again inside the
        /// try block to choose the action.
        /// </summary>
        private void btnCancelDoc_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_RCV_CANCEL", this))
            {
                return;
            }

            if (CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (myStockReceive.PrintCount > 0)
                {
                    if (!myUserAuthentication.AccessRight.IsAccessible("STK_RCV_PRINTED_CANCEL", this, Localizer.GetString(BaseStringId.AccessDeniedTitle_CancelPrintedDocument)))
                    {
                        return;
                    }
                }
            }

            string confirmMessage;
            if (myStockReceive.Cancelled)
            {
                confirmMessage = Localizer.GetString(StockReceiveStringId.ConfirmMessage_UncancelStockReceiveAction, myStockReceive.DocNo);
            }
            else
            {
                confirmMessage = Localizer.GetString(StockReceiveStringId.ConfirmMessage_CancelStockReceiveAction, myStockReceive.DocNo);
            }

            if (AppMessage.ShowConfirmMessage(confirmMessage))
            {
                // As in Save and delete, auto-save is suspended for the change and restored in the
                // finally block.
                this.DisableAutoSave();
                try
                {
                    if (myStockReceive.Cancelled)
                    {
                        myStockReceive.UncancelDocument(myUserAuthentication.LoginUserID);
                        Activity.Log(myDBSetting, "SR", myStockReceive.DocKey, 0, Localizer.GetString(StockReceiveString.UncancelStockReceive, myUserAuthentication.LoginUserID, myStockReceive.DocNo.ToString()), "");
                    }
                    else
                    {
                        myStockReceive.CancelDocument(myUserAuthentication.LoginUserID);
                        Activity.Log(myDBSetting, "SR", myStockReceive.DocKey, 0, Localizer.GetString(StockReceiveString.CancelStockReceive, myUserAuthentication.LoginUserID, myStockReceive.DocNo.ToString()), "");
                    }
                    // The buttons are refreshed only after a successful cancel or uncancel. A
                    // caught exception leaves them as they were.
                    SetControlState();
                }
                catch (DBConcurrencyException)
                {
                    DocumentEditHelper.HandleDBConcurrencyException(myDBSetting, "RCV", myStockReceive.DocKey);
                }
                catch (AppException ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                }
                finally
                {
                    this.EnableAutoSave();
                }
            }
        }
        #region ItemSearch

        /// <summary>
        /// Adds one detail row for each item picked in the search dialog and selects the last one
        /// added. timer2 is stopped while the dialog is open and restarted afterwards. The search
        /// form is created once and reused until Cleanup disposes it.
        /// </summary>
        private void ItemSearch()
        {
            timer2.Stop();
            if (myFormItemSearch == null)
            {
                myFormItemSearch = new CYDETOR.TelroNex.Stock.Item.FormItemSearch(myDBSetting, CYDETOR.TelroNex.Stock.Item.Action.Find);
            }
            myFormItemSearch.ShowDialog(this);
            if (myFormItemSearch.DialogResult == DialogResult.OK)
            {
                int lastSeq = -1;
                // Grid updates and detail loading are suspended for the batch add. The finally
                // block ends both, even if adding a row throws.
                gridViewStockDetail.BeginUpdate();
                myStockReceive.BeginLoadDetailData();
                try
                {
                    foreach (CYDETOR.TelroNex.Stock.Item.StockItemListElement myStockItemListElement in myFormItemSearch.ResultList)
                    {
                        StockReceiveDetail myStockReceiveDetail;
                        myStockReceiveDetail = myStockReceive.AddDetail();
                        myStockReceiveDetail.ItemCode = myStockItemListElement.ItemCode;
                        myStockReceiveDetail.UOM = myStockItemListElement.UOM;
                        // Description, further description and cost are copied only when the
                        // search result has a value. Otherwise the new row keeps its defaults.
                        if (myStockItemListElement.Description != DBNull.Value)
                        {
                            myStockReceiveDetail.Description = myStockItemListElement.Description.ToString();
                        }
                        if (myStockItemListElement.FurtherDescription != DBNull.Value)
                        {
                            myStockReceiveDetail.FurtherDescription = myStockItemListElement.FurtherDescription.ToString();
                        }
                        if (myStockItemListElement.Cost != DBNull.Value)
                        {
                            myStockReceiveDetail.UnitCost = myStockItemListElement.Cost;
                        }
                        // Every added row takes the logged-in user's main location.
                        myStockReceiveDetail.Location = myUserAuthentication.MainLocation;
                        StockReceiveRecalculateDetailEventArgs eventArgs = new StockReceiveRecalculateDetailEventArgs(this.myDBSetting, myStockReceiveDetail.Row);
                        // The document script's OnRecalculateDetail hook runs for each new row as
                        // it is added.
                        myStockReceive.ScriptObject.RunMethod("OnRecalculateDetail", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
                        lastSeq = myStockReceiveDetail.Seq;
                    }
                }
                finally
                {
                    myStockReceive.EndLoadDetailData();
                    gridViewStockDetail.EndUpdate();
                }
                // Example: three picked items select the third new row. An empty result keeps
                // lastSeq at -1 and leaves the selection unchanged.
                if (lastSeq > -1)
                {
                    GridViewUtils.SelectRowBySeq(gridViewStockDetail, lastSeq);
                }
            }
            timer2.Start();
        }
        #endregion

        private void sbtnItemSearch_Click(object sender, EventArgs e)
        {
            // The item search runs through the same ExecuteWithPauseUndo wrapper as the other
            // detail-grid buttons.
            ExecuteWithPauseUndo(delegate { this.ItemSearch(); });
        }

        // End: Button Operations

    }
}
